/*
 * Static business operations for printers, printer groups, XPS banner and watermark settings and
 * printer consumables, all running over three shared data-access objects. Most reads load entity
 * lists and filter them in memory. Group membership is kept as comma-wrapped ID tokens such as
 * ",5," inside the PrinterGroupID and VPrinterGroupID strings. Inserting, deleting and updating
 * printers can announce the change to the owning print server as a JSON message through
 * PrinterCtl, which reports success only when the reply is "Y". GetPrinters(ServerInfo) builds the
 * same message objects in bulk for a server asking for its printers, and
 * SavePrinterConfigByTemplate clones a template configuration for a new printer.
 */
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.BO;
using PrintControl.Entity;
using PrintControl.Dal;


namespace PrintControl.Business
{
    /// <summary>
    /// Every member shown here is static and works only through the shared data-access fields
    /// below, so no per-instance state is involved even though the class derives from AbstractBLL.
    /// </summary>
    public class PrintersBLL : AbstractBLL
    {
        /// <summary>
        /// Created once, during type initialization, and shared by every call in the process. It
        /// handles printer-specific queries such as lookups by name, IP, server, config or group
        /// settings, while generic saves and key lookups go through CommonDal.
        /// </summary>
        private static readonly IPrintersDal PrintersDal = new PrintersDal();
        /// <summary>
        /// Generic persistence used for SaveEntity, DeleteEntity, GetEntityByKey and GetEntityList
        /// across printers, groups, XPS settings and consumables.
        /// </summary>
        private static readonly ICommonDal CommonDal = new CommonDal();
        /// <summary>
        /// Used here only for the name lookups of banner and watermark settings.
        /// </summary>
        private static readonly IPrinterXpsConfigsDal PrinterXpsConfigsDal = new PrinterXpsConfigsDal();
        /// <summary>
        /// Define Log for save and trace log
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("DataServerLog");

        #region XPS banner
        /// <summary>
        /// Save banner config
        /// </summary>
        /// <param name="bannerEn"></param>
        public static void SavePrinterXpsBannerConfig(XpsBannerConfigEntity bannerEn)
        {
            // No name uniqueness check happens here; GetPrinterXpsBannerByName is the lookup
            // available for that before saving.
            CommonDal.SaveEntity<XpsBannerConfigEntity>(bannerEn);
        }
        /// <summary>
        /// Delete banner config
        /// </summary>
        /// <param name="bannerID"></param>
        public static void DeletePrinterXpsBannerConfig(int bannerID)
        {
            // The row is loaded first because DeleteEntity takes an entity, not a key; an unknown
            // ID makes the method return without error.
            XpsBannerConfigEntity xpsBannerConfigEntity = GetPrinterXpsBannerByID(bannerID);
            if (xpsBannerConfigEntity == null)
                return;
            CommonDal.DeleteEntity<XpsBannerConfigEntity>(xpsBannerConfigEntity);
        }
        /// <summary>
        /// Get banner config by ID
        /// </summary>
        /// <param name="bannerID"></param>
        /// <returns></returns>
        public static XpsBannerConfigEntity GetPrinterXpsBannerByID(int bannerID)
        {
            // Returns whatever the key lookup yields for a missing ID;
            // DeletePrinterXpsBannerConfig treats a null result as nothing to delete.
            return CommonDal.GetEntityByKey<XpsBannerConfigEntity>(bannerID);
        }
        /// <summary>
        /// Get banner config by name
        /// </summary>
        /// <param name="bannerName"></param>
        /// <returns></returns>
        public static XpsBannerConfigEntity GetPrinterXpsBannerByName(string bannerName)
        {
            // Name matching is done in the data layer.
            return PrinterXpsConfigsDal.GetPrinterXpsBannerByName(bannerName);
        }
        /// <summary>
        /// Get banners
        /// </summary>
        /// <returns></returns>
        public static List<XpsBannerConfigEntity> GetPrinterXpsBannerLst()
        {
            // Returns every banner row, template rows included, since no IsTemplate filter is
            // applied; ToList hands the caller a separate list.
            return CommonDal.GetEntityList<XpsBannerConfigEntity>().ToList();
        }
        #endregion

        #region XPS watermark

        /// <summary>
        /// Save watermark config
        /// </summary>
        /// <param name="watermarkEn"></param>
        public static void SavePrinterXpsWatermarkConfig(XpsWaterMarkConfigEntity watermarkEn)
        {
            // Same generic save as banners; no duplicate-name check is made here either.
            CommonDal.SaveEntity<XpsWaterMarkConfigEntity>(watermarkEn);
        }
        /// <summary>
        /// Delete watermark config
        /// </summary>
        /// <param name="watermarkID"></param>
        public static void DeletePrinterXpsWatermarkConfig(int watermarkID)
        {
            // Loads before deleting because DeleteEntity needs the entity; an unknown ID is a
            // silent no-op.
            XpsWaterMarkConfigEntity xpsWaterMarkConfigEntity = GetPrinterXpsWatermarkByID(watermarkID);
            if (xpsWaterMarkConfigEntity == null)
                return;
            CommonDal.DeleteEntity<XpsWaterMarkConfigEntity>(xpsWaterMarkConfigEntity);
        }
        /// <summary>
        /// Get watermark config by ID
        /// </summary>
        /// <param name="watermarkID"></param>
        /// <returns></returns>
        public static XpsWaterMarkConfigEntity GetPrinterXpsWatermarkByID(int watermarkID)
        {
            // A missing ID yields the key lookup's empty result, which
            // DeletePrinterXpsWatermarkConfig checks for null.
            return CommonDal.GetEntityByKey<XpsWaterMarkConfigEntity>(watermarkID);
        }
        /// <summary>
        /// Get watermark config by name
        /// </summary>
        /// <param name="watermarkName"></param>
        /// <returns></returns>
        public static XpsWaterMarkConfigEntity GetPrinterXpsWatermarkByName(string watermarkName)
        {
            // Name matching is done in the data layer.
            return PrinterXpsConfigsDal.GetPrinterXpsWatermarkByName(watermarkName);
        }
        /// <summary>
        /// Get watermarks
        /// </summary>
        /// <returns></returns>
        public static List<XpsWaterMarkConfigEntity> GetPrinterXpsWatermarkLst()
        {
            // Returns all watermark rows, templates included, as a separate list.
            return CommonDal.GetEntityList<XpsWaterMarkConfigEntity>().ToList();
        }
        #endregion

        #region Printer config banner and watermark
        /// <summary>
        /// Get printers by banner config Id
        /// </summary>
        /// <param name="bannerID"></param>
        /// <returns></returns>
        public static List<PrintersEntity> GetPrintersByBannerConfigId(int bannerID)
        {
            // Lets callers see which printers reference a banner ID, for example before
            // DeletePrinterXpsBannerConfig removes it.
            return PrintersDal.GetPrintersByBannerConfigID(bannerID);
        }
        /// <summary>
        /// Get printers by watermark config Id
        /// </summary>
        /// <param name="watermarkID"></param>
        /// <returns></returns>
        public static List<PrintersEntity> GetPrintersByWatermarkConfigId(int watermarkID)
        {
            // The watermark counterpart of GetPrintersByBannerConfigId.
            return PrintersDal.GetPrintersByWatermarkConfigID(watermarkID);
        }
        /// <summary>
        /// Update printers group id
        /// </summary>
        /// <param name="pids"></param>
        /// <param name="pgid"></param>
        /// <param name="blnFlag"></param>
        public static void UpdatePrintersPgroupid(List<int> pids, int pgid, bool blnFlag)
        {
            // Null or empty ID lists are a no-op.
            if (pids == null || pids.Count == 0)
            {
                return;
            }
            // True binds each printer to the group and false unbinds it; each printer is loaded
            // and saved separately, one SaveEntity per printer that actually changes.
            if (blnFlag)
            {
                pids.ForEach(q => UpdatePrinterColPgid(q, pgid));
            }
            else
            {
                pids.ForEach(q => UnbindPrinterColPgid(q, pgid));
            }
        }
        /// <summary>
        /// Unbind printer collection to printer group
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="pgid"></param>
        public static void UnbindPrinterColPgid(int pid, int pgid)
        {
            // Unknown printer IDs are skipped silently.
            PrintersEntity pe = GetPrinterByPrinterID(pid);
            if (pe == null)
            {
                return;
            }
            // Normalises null to empty so the Contains and Replace calls below cannot hit a null
            // string.
            pe.PrinterGroupID = string.IsNullOrEmpty(pe.PrinterGroupID) ? string.Empty : pe.PrinterGroupID;
            // Group IDs are stored as comma-wrapped tokens, so ",5," matches group 5 but never
            // group 15 or 51, whose tokens are ",15," and ",51,".
            string str = ("," + pgid + ",");
            if (pe.PrinterGroupID.Contains(str))
            {
                // Removing the whole token leaves the others intact: ",3,,5," without group 3
                // becomes ",5,". The save only happens when the token was present.
                pe.PrinterGroupID = pe.PrinterGroupID.Replace(str, "");
                CommonDal.SaveEntity<PrintersEntity>(pe);
            }
        }
        /// <summary>
        /// Update printer collection to printer group
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="pgid"></param>
        public static void UpdatePrinterColPgid(int pid, int pgid)
        {
            PrintersEntity pe = GetPrinterByPrinterID(pid);
            if (pe == null)
            {
                return;
            }
            // Null is normalised to empty so the token can be appended.
            pe.PrinterGroupID = string.IsNullOrEmpty(pe.PrinterGroupID) ? string.Empty : pe.PrinterGroupID;
            string str = ("," + pgid + ",");
            // Appending only when the token is absent keeps binding idempotent: starting from an
            // empty value, binding 5 then 7 gives ",5,,7,", and binding 5 again changes nothing
            // and saves nothing.
            if (!pe.PrinterGroupID.Contains(str))
            {
                pe.PrinterGroupID += str;
                CommonDal.SaveEntity<PrintersEntity>(pe);
            }
        }
        #endregion

        #region Printers
        /// <summary>
        ///  Get All normal monitor model printer
        /// </summary>
        /// <returns></returns>
        public static List<PrintersEntity> GetAllNormalMonitorModelPrinters()
        {
            List<PrintersEntity> printersEntities = GetPrinters();
            // Normal monitor mode means Uda03 is empty or exactly "N"; printers with any other
            // Uda03 value, such as the "A" mode used elsewhere in this file, are left out.
            // GetPrinters has already dropped rows whose IsDeleted is not "N".
            return printersEntities.Where(p => string.IsNullOrEmpty(p.Uda03) || p.Uda03 == "N").ToList();
        }
        /// <summary>
        /// Get all noraml monitor model not include virtual printers
        /// </summary>
        /// <returns></returns>
        public static List<PrintersEntity> GetNormalMonitorModelNotIncludeVirtualPrinters()
        {
            List<PrintersEntity> printersEntities = GetPrinters();
            // Adds a second filter: anything whose IsVirtualPrinter is not exactly "Y", including
            // null or empty, counts as a physical printer.
            return printersEntities.Where(p => string.IsNullOrEmpty(p.Uda03) || p.Uda03 == "N").Where(p => string.IsNullOrEmpty(p.IsVirtualPrinter) || p.IsVirtualPrinter != "Y").ToList();
        }
        /// <summary>
        /// Get virtual printers
        /// </summary>
        /// <returns></returns>
        public static List<PrintersEntity> GetVirtualPrinters()
        {
            List<PrintersEntity> printersEntities = GetPrinters();
            // Virtual printers are those with IsVirtualPrinter exactly "Y"; the comparison is
            // case-sensitive, so "y" does not count.
            return printersEntities.Where(p => !string.IsNullOrEmpty(p.IsVirtualPrinter) && p.IsVirtualPrinter == "Y").ToList();
        }
        /// <summary>
        /// Get virtual printers by printer group id list
        /// </summary>
        /// <param name="pgidlst"></param>
        /// <returns></returns>
        public static List<PrintersEntity> GetVirtualPrintersByPgroupIDlst(List<string> pgidlst)
        {
            List<PrintersEntity> lst = new List<PrintersEntity>();
            // Null or empty group lists yield an empty list rather than null.
            if (pgidlst == null || pgidlst.Count == 0)
            {
                return lst;
            }
            // Printers are loaded once and then filtered per group ID in memory.
            List<PrintersEntity> tempList = GetPrinters();
            List<PrintersEntity> res;
            foreach (string pgid in pgidlst)
            {
                // A virtual printer with no VPrinterGroupID at all matches every group ID, so
                // unassigned virtual printers are always returned when the list is non-empty.
                res = tempList.Where(p => !string.IsNullOrEmpty(p.IsVirtualPrinter) && p.IsVirtualPrinter == "Y" && (string.IsNullOrEmpty(p.VPrinterGroupID) || p.VPrinterGroupID.Contains("," + pgid + ","))).ToList();
                foreach(var pr in res)
                {
                    // The same entity objects come from tempList on every pass, so a printer
                    // matched under two group IDs is added once and keeps the position of its
                    // first match.
                    if(!lst.Contains(pr))
                    {
                        lst.Add(pr);
                    }
                }
            }
            return lst;
        }
        /// <summary>
        /// Get normal printers not include virtualP by pgroupIDlst
        /// </summary>
        /// <param name="pgidlst"></param>
        /// <returns></returns>
        public static List<PrintersEntity> GetNormalPrintersNotIncludeVirtualPrinterByPgroupIDlst(List<string> pgidlst)
        {
            List<PrintersEntity> lst = new List<PrintersEntity>();
            if (pgidlst == null || pgidlst.Count == 0)
            {
                return lst;
            }
            List<PrintersEntity> tempList = GetPrinters();
            List<PrintersEntity> res;
            foreach (var pgid in pgidlst)
            {
                // Same shape as the virtual variant, but it uses PrinterGroupID and also requires
                // normal monitor mode and a non-virtual flag; printers with no PrinterGroupID
                // match every group.
                res = tempList.Where(p => string.IsNullOrEmpty(p.Uda03) || p.Uda03 == "N")
                            .Where(p => string.IsNullOrEmpty(p.IsVirtualPrinter) || p.IsVirtualPrinter != "Y")
                            .Where(p => string.IsNullOrEmpty(p.PrinterGroupID) || p.PrinterGroupID.Contains("," + pgid + ",")).ToList();
                foreach (var pr in res)
                {
                    // Dedupes across group IDs; the result order follows first appearance.
                    if (!lst.Contains(pr))
                    {
                        lst.Add(pr);
                    }
                }
            }
            return lst;
        }
        /// <summary>
        /// Get virtual printers by printer group id
        /// </summary>
        /// <param name="pGroupID"></param>
        /// <returns></returns>
        public static List<PrintersEntity> GetVirtualPrintersByPgroupID(int pGroupID)
        {
            // Unlike the list variant, a virtual printer must name the group in VPrinterGroupID,
            // so empty values do not match. The rows come straight from CommonDal, so no IsDeleted
            // filter is applied here.
            return CommonDal.GetEntityList<PrintersEntity>().Where(p => !string.IsNullOrEmpty(p.IsVirtualPrinter) && p.IsVirtualPrinter == "Y" && !string.IsNullOrEmpty(p.VPrinterGroupID) && p.VPrinterGroupID.Contains("," + pGroupID + ",")).ToList();
        }
        /// <summary>
        ///Get printers by printer group id
        /// </summary>
        /// <param name="pGroupID"></param>
        /// <returns></returns>
        public static List<PrintersEntity> GetPrintersByPgroupID(int pGroupID)
        {
            // Reads all printer rows without the IsDeleted filter of GetPrinters and keeps those
            // whose PrinterGroupID contains the group's token; DeletePrinterGroupByID uses this to
            // find members to unbind.
            return CommonDal.GetEntityList<PrintersEntity>().Where(p => !string.IsNullOrEmpty(p.PrinterGroupID) && p.PrinterGroupID.Contains("," + pGroupID + ",")).ToList();
        }
        /// <summary>
        /// Get printer group by printer group id
        /// </summary>
        /// <param name="pGroupID"></param>
        /// <returns></returns>
        public static PrinterGroupsEntity GetPrinterGroupByPgroupID(int pGroupID)
        {
            // Plain key lookup; a group flagged IsDeleted "Y" is still returned because no flag is
            // checked here.
            return CommonDal.GetEntityByKey<PrinterGroupsEntity>(pGroupID);
        }
        /// <summary>
        /// Get printer groups by server name
        /// </summary>
        /// <param name="srName"></param>
        /// <returns></returns>
        public static List<PrinterGroupsEntity> GetPrinterGroupsByServerName(string srName)
        {
            // Exact, case-sensitive match on ServerName among groups not flagged deleted.
            return GetPrinterGroups().Where(q => q.ServerName == srName).ToList();
        }
        /// <summary>
        /// Get printer groups
        /// </summary>
        /// <returns></returns>
        public static List<PrinterGroupsEntity> GetPrinterGroups()
        {
            // Only groups with IsDeleted exactly "N" are returned; DeletePrinterGroupByID sets the
            // flag to "Y" instead of removing the row.
            return CommonDal.GetEntityList<PrinterGroupsEntity>().Where(q => q.IsDeleted == "N").ToList();
        }
        /// <summary>
        /// Get printer groups by printer group name
        /// </summary>
        /// <param name="pGroupname"></param>
        /// <returns></returns>
        public static List<PrinterGroupsEntity> GetPrinterGroupByPrinterGroupName(string pGroupname)
        {
            // Name matching happens in the data layer, which returns a list rather than a single
            // group.
            return PrintersDal.GetPrinterGroupByPrinterGroupName(pGroupname);
        }
       /// <summary>
       /// Insert printer group
       /// </summary>
       /// <param name="pGroupEn"></param>
        public static void InsertPrinterGroup(PrinterGroupsEntity pGroupEn)
        {
            // Insert and update both call the same SaveEntity; the two methods differ only in
            // name.
            CommonDal.SaveEntity<PrinterGroupsEntity>(pGroupEn);
        }
        /// <summary>
        /// Update printer group
        /// </summary>
        /// <param name="pGroupEn"></param>
        public static void UpdatePrinterGroup(PrinterGroupsEntity pGroupEn)
        {
            // Identical to InsertPrinterGroup.
            CommonDal.SaveEntity<PrinterGroupsEntity>(pGroupEn);
        }
        /// <summary>
        /// Delete printer groups
        /// </summary>
        /// <param name="delPgids"></param>
        public static void DeletePrinterGroups(List<int> delPgids)
        {
            // Null or empty lists are a no-op.
            if (delPgids == null || delPgids.Count == 0)
            {
                return;
            }
            // Each ID goes through DeletePrinterGroupByID in order; missing IDs are skipped there.
            delPgids.ForEach(DeletePrinterGroupByID);
        }
        /// <summary>
        /// Delete printer group by printer group id
        /// </summary>
        /// <param name="pgid"></param>
        public static void DeletePrinterGroupByID(int pgid)
        {
            // Unknown group IDs end the call without touching any printer.
            PrinterGroupsEntity pg = GetPrinterGroupByPgroupID(pgid);
            if (pg == null)
            {
                return;
            }
            // The group is flagged deleted rather than removed, and saved before any printer is
            // touched.
            pg.IsDeleted = "Y";
            CommonDal.SaveEntity<PrinterGroupsEntity>(pg);
            // Finds every printer that still carries the group token, rows flagged deleted
            // included, and strips the token through the unbind path.
            List<PrintersEntity> lst = GetPrintersByPgroupID(pgid);
            if (lst != null && lst.Count > 0)
            {
                List<int> lids = lst.Select(p => p.PrinterID).ToList();
                UpdatePrintersPgroupid(lids, pgid, false);
                // Virtual printers are cleaned only inside this branch, so their VPrinterGroupID
                // tokens are removed only when at least one printer listed the group in
                // PrinterGroupID.
                List<PrintersEntity> vlst = GetVirtualPrintersByPgroupID(pgid);
                if (vlst != null && vlst.Count > 0)
                {
                    vlst.ForEach(p => UpdateVPrintersVPgid(p, pgid));
                }
            }
        }
        /// <summary>
        /// Update virtual printers virtual pgid
        /// </summary>
        /// <param name="pe"></param>
        /// <param name="pgid"></param>
        public static void UpdateVPrintersVPgid(PrintersEntity pe, int pgid)
        {
            // Returns quietly for a null entity or when the token is absent, so it can be run over
            // any printer list.
            if (pe == null || string.IsNullOrEmpty(pe.VPrinterGroupID) || !pe.VPrinterGroupID.Contains("," + pgid + ","))
            {
                return;
            }
            // The token is removed from the entity and the entity is saved.
            pe.VPrinterGroupID = pe.VPrinterGroupID.Replace("," + pgid + ",", "");
            CommonDal.SaveEntity<PrintersEntity>(pe);
        }
        /// <summary>
        /// Get printers
        /// </summary>
        /// <returns></returns>
        public static List<PrintersEntity> GetPrinters()
        {
            // The base printer list for most queries in this file: every row with IsDeleted
            // exactly "N"; rows with null or any other value are excluded.
            return CommonDal.GetEntityList<PrintersEntity>().Where(q => q.IsDeleted == "N").ToList();
        }
        /// <summary>
        /// Get printers by filter
        /// </summary>
        /// <param name="filters"></param>
        /// <param name="topNum"></param>
        /// <returns></returns>
        public static List<PrintersEntity> GetPrintersByFilter(List<Param> filters, int topNum = 0)
        {
            // Filtering and the optional row cap are both handled in the data layer.
            return PrintersDal.GetPrintersByFilter(filters, topNum);
        }
        /// <summary>
        /// Get card reader printers
        /// </summary>
        /// <returns></returns>
        public static List<PrintersEntity> GetCardReaderPrinters()
        {
            // Card-reader printers are identified only by a non-empty CardReaderURI; deleted
            // printers are already gone via GetPrinters.
            return GetPrinters().Where(q => !string.IsNullOrEmpty(q.CardReaderURI)).ToList();
        }
        /// <summary>
        /// Get printers by config id
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public static List<PrintersEntity> GetPrintersByConfigID(int configID)
        {
            // Selection by configuration ID happens in the data layer.
            return PrintersDal.GetPrintersByConfigID(configID);
        }
        /// <summary>
        /// Get mfp printers
        /// </summary>
        /// <returns></returns>
        public static List<PrintersEntity> GetMFPPrinters()
        {
            return PrintersDal.GetMFPPrinters();
        }
        /// <summary>
        /// Get printers by server id
        /// </summary>
        /// <param name="serverID"></param>
        /// <returns></returns>
        public static List<PrintersEntity> GetPrintersByServerID(int serverID)
        {
            // Used by GetPrinters(ServerInfo) and GetNotExistPrinterObjs to get a server's stored
            // printers.
            return PrintersDal.GetPrintersByServerID(serverID);
        }
        /// <summary>
        /// Get printer by server id and printer name
        /// </summary>
        /// <param name="serverid"></param>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public static PrintersEntity GetPrinterByServerIdAndName(int serverid, string printerName)
        {
            return PrintersDal.GetPrinterByServerIdAndName(serverid, printerName);
        }
        /// <summary>
        /// Get printer by printer id
        /// </summary>
        /// <param name="printerID"></param>
        /// <returns></returns>
        public static PrintersEntity GetPrinterByPrinterID(int printerID)
        {
            // Key lookup with no IsDeleted check, so DeletePrinterByID, UpdatePrinter and the
            // group binding methods reach a row regardless of that flag.
            return CommonDal.GetEntityByKey<PrintersEntity>(printerID);
        }
        /// <summary>
        /// Get printer by printer name
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public static PrintersEntity GetPrinterByPrinterName(string printerName)
        {
            return PrintersDal.GetPrinterByPrinterName(printerName);
        }
        /// <summary>
        /// Get printer by printer ip
        /// </summary>
        /// <param name="printerIP"></param>
        /// <returns></returns>
        public static PrintersEntity GetPrinterByPrinterIP(string printerIP)
        {
            return PrintersDal.GetPrinterByPrinterIP(printerIP);
        }
        /// <summary>
        /// Get printer by host name
        /// </summary>
        /// <param name="hostName"></param>
        /// <returns></returns>
        public static PrintersEntity GetPrinterByHostName(string hostName)
        {
            return PrintersDal.GetPrinterByHostName(hostName);
        }
        /// <summary>
        /// Get printer by mfp serial number
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static PrintersEntity GetPrinterByMfpSerialNumber(string serialNumber)
        {
            return PrintersDal.GetPrinterByMfpSn(serialNumber);
        }
        /// <summary>
        /// Get printer by card reader ip
        /// </summary>
        /// <param name="cardReaderIP"></param>
        /// <returns></returns>
        public static PrintersEntity GetPrinterByCardReaderIP(string cardReaderIP)
        {
            // The argument is handed to the card-reader URI lookup, so it has to match how
            // CardReaderURI is stored.
            return PrintersDal.GetPrinterByCardReaderUri(cardReaderIP);
        }
        /// <summary>
        /// Get printer by queue name
        /// </summary>
        /// <param name="queueName"></param>
        /// <returns></returns>
        public static PrintersEntity GetPrinterByQueueName(string queueName)
        {
            return PrintersDal.GetPrinterByQueueName(queueName);
        }
        /// <summary>
        /// Get PrinterObjs
        /// </summary>
        /// <param name="serverInfo"></param>
        /// <returns></returns>
        public static List<PrinterObj> GetPrinters(ServerInfo serverInfo)
        {
            try
            {
                // Looks up the server that asked for its printers and passes on the type and port
                // it reported. A null server makes the ServerID access on the next line throw,
                // which the catch turns into a null result.
                ServersEntity serversEntity = ServersBLL.GetServerByServerName(serverInfo.ServerName);
                ServersBLL.SaveServerPort(serversEntity, serverInfo.ServerType, serverInfo.ServerPort);
                //Get the printers of the server that match its monitor mode
                List<PrintersEntity> lstPrinters = GetPrintersByServerID(serversEntity.ServerID).Where(q => serverInfo.ServerType == "A" ? q.Uda03 == "A" : q.Uda03 != "A" && q.IsMonitored == "Y").ToList();
                List<PrinterObj> lstPrinterObjs = new List<PrinterObj>();
                foreach (PrintersEntity printersEntity in lstPrinters)
                {
                    XpsBannerConfigEntity bannerConfig = null;
                    XpsWaterMarkConfigEntity waterMarkConfig = null;
                    // Banner and watermark settings are attached only to virtual printers;
                    // physical printers always end up with ConfigSettings "0".
                    if (!string.IsNullOrEmpty(printersEntity.IsVirtualPrinter) && !string.IsNullOrEmpty(printersEntity.IsVirtualPrinter.Trim()) && printersEntity.IsVirtualPrinter == "Y")
                    {
                        if (!string.IsNullOrEmpty(printersEntity.XpsBannerEnabled) && printersEntity.XpsBannerEnabled == "Y" && !string.IsNullOrEmpty(printersEntity.XpsBanner) &&
                            !string.IsNullOrEmpty(printersEntity.XpsBanner.Trim()))
                        {
                            // XpsBanner holds the banner row's ID as text; a value that does not
                            // parse as an integer throws, and the whole call then returns null
                            // through the catch.
                            bannerConfig = GetPrinterXpsBannerByID(int.Parse(printersEntity.XpsBanner.Trim()));
                        }
                        if (!string.IsNullOrEmpty(printersEntity.XpsWaterMarkEnabled) && printersEntity.XpsWaterMarkEnabled == "Y" && !string.IsNullOrEmpty(printersEntity.XpsWaterMark) &&
                        !string.IsNullOrEmpty(printersEntity.XpsWaterMark.Trim()))
                        {
                            // Same rule for XpsWaterMark: the trimmed text must parse as an
                            // integer ID.
                            waterMarkConfig = GetPrinterXpsWatermarkByID(int.Parse(printersEntity.XpsWaterMark.Trim()));
                        }
                    }
                    // ConfigSettings encodes which XPS parts are present: "0" none, "1" banner
                    // only, "2" watermark only, "3" both. A virtual printer with the banner
                    // enabled and the watermark disabled yields "1". A banner ID that matches no
                    // row also leaves bannerConfig null, so it counts as absent.
                    string configSetting = "0";
                    if (bannerConfig == null && waterMarkConfig == null)
                    {
                        configSetting = "0";
                    }
                    else if (bannerConfig != null && waterMarkConfig != null)
                    {
                        configSetting = "3";
                    }
                    else if (bannerConfig == null && waterMarkConfig != null)
                    {
                        configSetting = "2";
                    }
                    else if (waterMarkConfig == null && bannerConfig != null)
                    {
                        configSetting = "1";
                    }
                    BannerConfigObj banner = null;
                    WatermarkConfigObj watermark = null;
                    // Banner fields are copied one to one, with the banner's Uda02 used as the
                    // picture path. The same mapping appears again for setting "3" and in
                    // PrinterCtl, so a change to it has to be made in every copy.
                    if (configSetting == "1")
                    {
                        banner = new BannerConfigObj
                        {
                            Type = bannerConfig.BannerType,
                            Position = bannerConfig.BannerPosition,
                            ShowPage = new ShowPageObj
                            {
                                ShowType = bannerConfig.Showpage,
                                ShowRule = bannerConfig.ShowpageDes
                            },
                            TextConfig = new TextConfigObj
                            {
                                TextContent = bannerConfig.Textcontent,
                                Transparency = bannerConfig.TextTransparency,
                                Font = bannerConfig.TextFont,
                                FontSize = bannerConfig.TextFontsize,
                                Bold = bannerConfig.TextBold,
                                Italic = bannerConfig.TextItalic,
                                Underline = bannerConfig.TextUnderline,
                                FontColor = bannerConfig.TextFontcolor
                            },
                            PictureConfig = new PictureConfigObj
                            {
                                PicturePath = bannerConfig.Uda02,
                                Transparency = bannerConfig.ImageTransparency
                            },
                            BarcodeConfig = new BarcodeConfigObj
                            {
                                BarcodeContent = bannerConfig.Barcodecontent,
                                BarcodeType = bannerConfig.Barcodetype
                            },
                            QRcodeConfig = new QRcodeConfigObj
                            {
                                QRcodeContent = bannerConfig.QRcodecontent,
                                QRcodeSize = bannerConfig.QRcodesize
                            }
                        };
                    }
                    // Watermark text settings add Loop, which is "N" for an empty Uda03 or one
                    // that trims and upper-cases to "N", and "Y" for anything else: " n " gives
                    // "N", while "yes" gives "Y".
                    if (configSetting == "2")
                    {
                        watermark = new WatermarkConfigObj
                        {
                            Type = waterMarkConfig.WaterMarkType,
                            Direction = waterMarkConfig.Direction,
                            Transparency = waterMarkConfig.Transparency,
                            ShowPage = new ShowPageObj
                            {
                                ShowType = waterMarkConfig.Showpage,
                                ShowRule = waterMarkConfig.ShowpageDes
                            },
                            TextConfig = new TextConfigWatermarkObj
                            {
                                TextContent = waterMarkConfig.Textcontent,
                                Font = waterMarkConfig.TextFont,
                                FontSize = waterMarkConfig.TextFontsize,
                                Bold = waterMarkConfig.TextBold,
                                Italic = waterMarkConfig.TextItalic,
                                Underline = waterMarkConfig.TextUnderline,
                                FontColor = waterMarkConfig.TextFontcolor,
                                Loop = (string.IsNullOrEmpty(waterMarkConfig.Uda03) || waterMarkConfig.Uda03.Trim().ToUpper() == "N") ? "N" : "Y",
                                //if textspace is null,  default value is 20pix
                                TextSpace = (string.IsNullOrEmpty(waterMarkConfig.Uda04) ? "20" : waterMarkConfig.Uda04),
                                //if rowspace is null,  default value is 40pix
                                RowSpace = (string.IsNullOrEmpty(waterMarkConfig.Uda05) ? "40" : waterMarkConfig.Uda05)
                            },
                            PictureConfig = new PictureConfigWatermarkObj { PicturePath = waterMarkConfig.Uda02 }
                        };
                    }
                    // Both parts are present, so the banner and the watermark are built exactly as
                    // in cases "1" and "2".
                    if (configSetting == "3")
                    {
                        banner = new BannerConfigObj
                        {
                            Type = bannerConfig.BannerType,
                            Position = bannerConfig.BannerPosition,
                            ShowPage = new ShowPageObj
                            {
                                ShowType = bannerConfig.Showpage,
                                ShowRule = bannerConfig.ShowpageDes
                            },
                            TextConfig = new TextConfigObj
                            {
                                TextContent = bannerConfig.Textcontent,
                                Transparency = bannerConfig.TextTransparency,
                                Font = bannerConfig.TextFont,
                                FontSize = bannerConfig.TextFontsize,
                                Bold = bannerConfig.TextBold,
                                Italic = bannerConfig.TextItalic,
                                Underline = bannerConfig.TextUnderline,
                                FontColor = bannerConfig.TextFontcolor
                            },
                            PictureConfig = new PictureConfigObj
                            {
                                PicturePath = bannerConfig.Uda02,
                                Transparency = bannerConfig.ImageTransparency
                            },
                            BarcodeConfig = new BarcodeConfigObj
                            {
                                BarcodeContent = bannerConfig.Barcodecontent,
                                BarcodeType = bannerConfig.Barcodetype
                            },
                            QRcodeConfig = new QRcodeConfigObj
                            {
                                QRcodeContent = bannerConfig.QRcodecontent,
                                QRcodeSize = bannerConfig.QRcodesize
                            }
                        };
                        watermark = new WatermarkConfigObj
                        {
                            Type = waterMarkConfig.WaterMarkType,
                            Direction = waterMarkConfig.Direction,
                            Transparency = waterMarkConfig.Transparency,
                            ShowPage = new ShowPageObj
                            {
                                ShowType = waterMarkConfig.Showpage,
                                ShowRule = waterMarkConfig.ShowpageDes
                            },
                            TextConfig = new TextConfigWatermarkObj
                            {
                                TextContent = waterMarkConfig.Textcontent,
                                Font = waterMarkConfig.TextFont,
                                FontSize = waterMarkConfig.TextFontsize,
                                Bold = waterMarkConfig.TextBold,
                                Italic = waterMarkConfig.TextItalic,
                                Underline = waterMarkConfig.TextUnderline,
                                FontColor = waterMarkConfig.TextFontcolor,
                                Loop = (string.IsNullOrEmpty(waterMarkConfig.Uda03) || waterMarkConfig.Uda03.Trim().ToUpper() == "N") ? "N" : "Y",
                                //if textspace is null,  default value is 20pix
                                TextSpace = (string.IsNullOrEmpty(waterMarkConfig.Uda04) ? "20" : waterMarkConfig.Uda04),
                                //if rowspace is null,  default value is 40pix
                                RowSpace = (string.IsNullOrEmpty(waterMarkConfig.Uda05) ? "40" : waterMarkConfig.Uda05)
                            },
                            PictureConfig = new PictureConfigWatermarkObj { PicturePath = waterMarkConfig.Uda02 }
                        };
                    }

                    // Keyword-audit and deny-keyword lists are sent only for virtual printers,
                    // trimmed; all other printers get empty strings.
                    string tempKeyWord = string.Empty;
                    string tempFilterKeyWord = string.Empty;
                    if (!string.IsNullOrEmpty(printersEntity.IsVirtualPrinter) && !string.IsNullOrEmpty(printersEntity.IsVirtualPrinter.Trim()) && printersEntity.IsVirtualPrinter == "Y")
                    {
                        tempKeyWord = string.IsNullOrEmpty(printersEntity.KeywordAudit) ? string.Empty : printersEntity.KeywordAudit.Trim();
                        tempFilterKeyWord = string.IsNullOrEmpty(printersEntity.CtDenyKeywords) ? string.Empty : printersEntity.CtDenyKeywords.Trim();
                    }
                    // Defaults for empty columns: EnableAdv "Y", KeepPrintedDoc "N", MonitorMode
                    // "N", EnableDetailAnalysis "N"; IsMFP is "Y" whenever an MFP serial is
                    // present. Unlike PrinterCtl, SaveContentForAudit mirrors IsSaveImg here and
                    // QueueName is passed through without an empty-string default.
                    PrinterObj printerObj = new PrinterObj
                    {
                        PrinterName = printersEntity.PrinterName,
                        PrinterIp = printersEntity.PrinterIP,
                        IsMFP = string.IsNullOrEmpty(printersEntity.MFPSN) ? "N" : "Y",
                        Banner = printersEntity.PrinterModel,
                        PrinterColor = printersEntity.Color,
                        EnableDetailAnalysis = string.IsNullOrEmpty(printersEntity.Uda06) ? "N" : printersEntity.Uda06,
                        SaveContent = printersEntity.IsSaveImg,
                        SaveContentForAudit = printersEntity.IsSaveImg,
                        EnableAdv = string.IsNullOrEmpty(printersEntity.Uda01) ? "Y" : printersEntity.Uda01,
                        KeepPrintedDoc = string.IsNullOrEmpty(printersEntity.Uda02) ? "N" : printersEntity.Uda02,
                        MonitorMode = string.IsNullOrEmpty(printersEntity.Uda03) ? "N" : printersEntity.Uda03,
                        DestPrinter = printersEntity.Uda10,
                        QueueName = printersEntity.Uda05,
                        Bookmark = "",
                        BookmarkInsert = 0,
                        BookmarkType = 0,
                        KeyWord = tempKeyWord,
                        FilterKeyWord = tempFilterKeyWord,
                        ConfigSettings = configSetting,
                        XpsBanner = banner,
                        XpsWatermark = watermark,
                        IsVirtual = printersEntity.IsVirtualPrinter
                    };
                    lstPrinterObjs.Add(printerObj);
                }
                // The list is empty when the server has no matching printers; null only signals
                // that an exception was logged.
                return lstPrinterObjs;
            }
            catch (Exception ex)
            {
                // Any failure, including a bad XPS ID or a missing server, is logged and reported
                // to the caller as null rather than thrown.
                log.Error("GetPrinters error! ", ex);
                return null;
            }
        }

        /// <summary>
        /// Get count of printers
        /// </summary>
        /// <returns></returns>
        public static int GetPrintersCount()
        {
            return PrintersDal.GetPrintersCount();
        }

        /// <summary>
        /// Get the server id of printer
        /// </summary>
        /// <param name="printerId"></param>
        /// <returns></returns>
        public static int GetServerIdByPrinterId(int printerId)
        {
            return PrintersDal.GetServerIdByPrinterId(printerId);
        }

        /// <summary>
        /// Get printers with server, has query totalJobs,totalPages and Costs of per printer
        /// </summary>
        /// <returns></returns>
        public static List<PrinterWithServerInfo> GetPrintersWithServer()
        {
            List<PrinterWithServerInfo> lstRes = new List<PrinterWithServerInfo>();
            // Each row is a positional object array from the data layer; the index order below
            // must match the column order of that query.
            List<Object[]> temp = PrintersDal.GetPrinterWithServerInfo();
            if (temp == null || temp.Count == 0)
            {
                return lstRes;
            }
            foreach (Object[] obj in temp)
            {
                // Columns 0 to 10 are converted through ToString, so a null there throws and an
                // empty value fails Convert; columns 11 to 13 may be null or empty and then
                // default to "", "N" and "N". A column 4 value of "300" becomes DPI 300, and a
                // total of "12.50" becomes 12.50m.
                lstRes.Add(new PrinterWithServerInfo
                {
                    PrinterID = System.Convert.ToInt32(obj[0].ToString()),
                    IsSaveImg = obj[1].ToString(),
                    IsSaveRaw = obj[2].ToString(),
                    Color = obj[3].ToString(),
                    DPI = System.Convert.ToInt32(obj[4].ToString()),
                    PrinterName = obj[5].ToString(),
                    ServerID = System.Convert.ToInt32(obj[6].ToString()),
                    ServerName = obj[7].ToString(),
                    TotalJobs = System.Convert.ToDecimal(obj[8].ToString()),
                    TotalPages = System.Convert.ToDecimal(obj[9].ToString()),
                    TotalCost = System.Convert.ToDecimal(obj[10].ToString()),
                    PrinterIp = obj[11] == null || string.IsNullOrEmpty(obj[11].ToString()) ? "" : obj[11].ToString(),
                    MonitorMode = obj[12] == null || string.IsNullOrEmpty(obj[12].ToString()) ? "N" : obj[12].ToString(),
                    isVirtual = obj[13] == null || string.IsNullOrEmpty(obj[13].ToString()) ? "N" : obj[13].ToString()
                });
            }
            return lstRes;
        }

        /// <summary>
        /// Get printers with server, has query totalJobs,totalPages and Costs of per printer by filters
        /// </summary>
        /// <returns></returns>
        public static List<PrinterWithServerInfo> GetPrintersWithServerByFilter(List<Param> filters, int topnum = 0)
        {
            List<PrinterWithServerInfo> lstRes = new List<PrinterWithServerInfo>();
            // The same positional mapping as GetPrintersWithServer, with the filters and the
            // optional row cap applied in the data layer; this mapping stops at column 12 and does
            // not set isVirtual.
            List<Object[]> temp = PrintersDal.GetPrinterWithServerInfoByFilter(filters, topnum);
            if (temp == null || temp.Count == 0)
            {
                return lstRes;
            }
            foreach (Object[] obj in temp)
            {
                lstRes.Add(new PrinterWithServerInfo
                {
                    PrinterID = System.Convert.ToInt32(obj[0].ToString()),
                    IsSaveImg = obj[1].ToString(),
                    IsSaveRaw = obj[2].ToString(),
                    Color = obj[3].ToString(),
                    DPI = System.Convert.ToInt32(obj[4].ToString()),
                    PrinterName = obj[5].ToString(),
                    ServerID = System.Convert.ToInt32(obj[6].ToString()),
                    ServerName = obj[7].ToString(),
                    TotalJobs = System.Convert.ToDecimal(obj[8].ToString()),
                    TotalPages = System.Convert.ToDecimal(obj[9].ToString()),
                    TotalCost = System.Convert.ToDecimal(obj[10].ToString()),
                    PrinterIp = obj[11] == null || string.IsNullOrEmpty(obj[11].ToString()) ? "" : obj[11].ToString(),
                    MonitorMode = obj[12] == null || string.IsNullOrEmpty(obj[12].ToString()) ? "N" : obj[12].ToString()
                });
            }
            return lstRes;
        }

        /// <summary>
        /// Check the printer is contained in server
        /// </summary>
        /// <param name="printerInfos"></param>
        /// <param name="serverID"></param>
        public static void CheckPrinterIsContain(List<PrinterInfo> printerInfos, int serverID)
        {
            // Only non-deleted printers of the given server are considered.
            List<PrintersEntity> printersEntities = GetPrinters();
            IEnumerable<PrintersEntity> printersEntity = printersEntities.Where(printersEntity1 => printersEntity1.ServerID == serverID);
            List<string> tempPrinterNames = new List<string>();
            foreach (PrintersEntity printersEntity1 in printersEntity)
            {
                tempPrinterNames.Add(printersEntity1.PrinterName);
            }
            // Removes from the caller's list, in place, every printer whose name is already stored
            // for the server; walking backwards keeps RemoveAt from shifting indexes still to be
            // visited. Name comparison is exact and case-sensitive.
            for (int i = printerInfos.Count - 1; i >= 0; i--)
            {
                if (tempPrinterNames.Contains(printerInfos[i].PrinterName))
                {
                    printerInfos.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Get printer objects that do not exist in server
        /// </summary>
        /// <param name="printerList"></param>
        /// <param name="serverId"></param>
        /// <returns></returns>
        public static List<PrinterObj> GetNotExistPrinterObjs(PrinterList printerList, int serverId)
        {
            // The Select is deferred but runs over a list already loaded, so the data layer is
            // called once; each incoming printer is then checked against the stored names with
            // case-sensitive string equality.
            var existPrinters = GetPrintersByServerID(serverId).Select(q => q.PrinterName);
            // Unlike CheckPrinterIsContain, this returns a new list and leaves
            // printerList.Printers unchanged.
            return printerList.Printers.Where(q => !existPrinters.Contains(q.PrinterName)).ToList();
        }

        /// <summary>
        /// Insert printer entity
        /// </summary>
        /// <param name="printer"></param>
        public static void InsertPrinter(PrintersEntity printer)
        {
            // The row is saved first and the server told afterwards. PrinterCtl is called without
            // banner or watermark settings, so ConfigSettings is "0", and its boolean result is
            // not checked here.
            CommonDal.SaveEntity<PrintersEntity>(printer);
            PrinterCtl(printer, "New");
        }
        /// <summary>
        /// Save printer in database only
        /// </summary>
        /// <param name="printer"></param>
        /// <returns></returns>
        public static void SavePrinterOnlyInDB(PrintersEntity printer)
        {
            // Saves without contacting the print server.
            CommonDal.SaveEntity<PrintersEntity>(printer);
        }
        /// <summary>
        /// Delete printers
        /// </summary>
        /// <param name="printerIDs"></param>
        public static void DeletePrinters(List<int> printerIDs)
        {
            // Each ID is deleted fully, notification included, before the next one starts.
            printerIDs.ForEach(DeletePrinterByID);
        }

        /// <summary>
        /// Delete printer by id
        /// </summary>
        /// <param name="printerID"></param>
        public static void DeletePrinterByID(int printerID)
        {
            // The entity is read before anything is deleted so its ServerID, ConfigID and XPS IDs
            // stay available for the later steps and for the final notification.
            PrintersEntity printer = GetPrinterByPrinterID(printerID);
            if (printer == null)
                return;
            // Print queue entries found for this printer are denied first, with the text "Delete
            // Printer".
            PrintQueueBLL.DenyPrintQueues(PrintQueueBLL.GetPrintQueueByPrinterID(printerID), "Delete Printer");
            // 删除Config表中的记录
            ConfigsEntity configEntity = ConfigsBLL.GetConfigByConfigID(printer.ConfigID);
            if (configEntity != null)
            {
                // Only the printer's own configuration is removed: it must have type "P" and not
                // be a template, which is what SavePrinterConfigByTemplate creates by default.
                if (configEntity.ConfigType == "P" && configEntity.IsTemplate != "Y")
                {
                    ConfigsBLL.DeleteConfigByID(printer.ConfigID);
                }
            }
            OptionBLL.DeleteRoleRights("P", printerID);
            // Uses DeleteEntity for the printer row, whereas printer groups are only flagged
            // IsDeleted "Y".
            CommonDal.DeleteEntity<PrintersEntity>(printer);
            // Consumables are deleted one by one by their ConsumIndex key.
            List<PrinterConsumableEntity> lstPrinterConsumableEntity = GetConsumables(printerID);
            foreach (PrinterConsumableEntity printerConsumableEntity in lstPrinterConsumableEntity)
            {
                DeleteConsumable(printerConsumableEntity.ConsumIndex);
            }
            //delete banner and watermark config
            if (!string.IsNullOrEmpty(printer.XpsBanner))
            {
                // Banner and watermark rows are removed only when IsTemplate is "N", so a shared
                // template survives the deletion of a printer that used it.
                if (GetPrinterXpsBannerByID(int.Parse(printer.XpsBanner)).IsTemplate == "N")
                    DeletePrinterXpsBannerConfig(int.Parse(printer.XpsBanner));
            }
            if (!string.IsNullOrEmpty(printer.XpsWaterMark))
            {
                if (GetPrinterXpsWatermarkByID(int.Parse(printer.XpsWaterMark)).IsTemplate == "N")
                    DeletePrinterXpsWatermarkConfig(int.Parse(printer.XpsWaterMark));
            }
            // The server is told last, using the entity loaded at the start; the result is not
            // checked.
            PrinterCtl(printer, "Delete");
        }

        /// <summary>
        /// Update printer entity and notify priner control client
        /// </summary>
        /// <param name="printersEntity"> </param>
        /// <param name="bannerconfig"> </param>
        /// <param name="watermarkconfig"> </param>
        /// <returns></returns>
        public static bool UpdatePrinter(PrintersEntity printersEntity, XpsBannerConfigEntity bannerconfig = null, XpsWaterMarkConfigEntity watermarkconfig = null)
        {
            // The stored row is compared with the incoming one to decide whether the print server
            // needs a new definition.
            PrintersEntity oldPrinter = GetPrinterByPrinterID(printersEntity.PrinterID);
            // Only printers already monitored get notifications; otherwise the new values are just
            // saved.
            if (oldPrinter.IsMonitored == "Y")
            {
                // Only these fields trigger a resend; changing others, such as PrinterName or the
                // XPS setting IDs, saves without contacting the server.
                if (oldPrinter.Uda03 != printersEntity.Uda03 ||
                    oldPrinter.Uda01 != printersEntity.Uda01 ||
                    oldPrinter.Uda02 != printersEntity.Uda02 ||
                    oldPrinter.IsSaveImg != printersEntity.IsSaveImg ||
                    oldPrinter.MFPSN != printersEntity.MFPSN ||
                    oldPrinter.PrinterModel != printersEntity.PrinterModel ||
                    oldPrinter.PrinterIP != printersEntity.PrinterIP ||
                    oldPrinter.Color != printersEntity.Color ||
                    oldPrinter.Uda06 != printersEntity.Uda06 ||
                    oldPrinter.Uda05 != printersEntity.Uda05 ||
                    oldPrinter.Uda07 != printersEntity.Uda07 ||
                    oldPrinter.Uda08 != printersEntity.Uda08 ||
                    oldPrinter.Uda09 != printersEntity.Uda09 ||
                    oldPrinter.Uda10 != printersEntity.Uda10 ||
                    oldPrinter.KeywordAudit != printersEntity.KeywordAudit ||
                    oldPrinter.CtDenyKeywords != printersEntity.CtDenyKeywords)
                {
                    //modified query current bannerconfig and watermarkcofig
                    bool sendMessageResult = PrinterCtl(oldPrinter, "Delete", bannerconfig, watermarkconfig);
                    // The old definition is withdrawn first; if the server does not confirm it,
                    // nothing is saved and false is returned.
                    if (!sendMessageResult)
                    {
                        return false;
                    }
                    // For the new definition, banner and watermark rows are reloaded from the old
                    // printer's enabled XPS settings when present, replacing any passed-in values;
                    // otherwise the arguments are used as given.
                    if (!string.IsNullOrEmpty(oldPrinter.XpsBannerEnabled) && oldPrinter.XpsBannerEnabled == "Y" && !string.IsNullOrEmpty(oldPrinter.XpsBanner) &&
                            !string.IsNullOrEmpty(oldPrinter.XpsBanner.Trim()))
                    {
                        bannerconfig = GetPrinterXpsBannerByID(int.Parse(oldPrinter.XpsBanner.Trim()));
                    }
                    if (!string.IsNullOrEmpty(oldPrinter.XpsWaterMarkEnabled) && oldPrinter.XpsWaterMarkEnabled == "Y" && !string.IsNullOrEmpty(oldPrinter.XpsWaterMark) &&
                    !string.IsNullOrEmpty(oldPrinter.XpsWaterMark.Trim()))
                    {
                        watermarkconfig = GetPrinterXpsWatermarkByID(int.Parse(oldPrinter.XpsWaterMark.Trim()));

                    }
                    // Sends the updated printer; a refusal here also skips the save, after the
                    // Delete has already been accepted.
                    sendMessageResult = PrinterCtl(printersEntity, "New", bannerconfig, watermarkconfig);
                    if (!sendMessageResult)
                    {
                        return false;
                    }
                }
            }
            
            // The database is written only after every needed notification succeeded, or when none
            // was needed.
            CommonDal.SaveEntity<PrintersEntity>(printersEntity);
            return true;
        }
        /// <summary>
        /// Update printer and control client
        /// </summary>
        /// <param name="printersEntity"></param>
        /// <param name="isMonitored"></param>
        /// <param name="bannerconfig"></param>
        /// <param name="watermarkconfig"></param>
        /// <returns></returns>
        public static bool UpdatePrinter(PrintersEntity printersEntity, bool isMonitored,XpsBannerConfigEntity bannerconfig = null, XpsWaterMarkConfigEntity watermarkconfig = null)
        {
            // Three paths: turning monitoring off sends only Delete, a monitored-to-monitored
            // change may resend, and a newly monitored printer always gets Delete followed by New.
            PrintersEntity oldPrinter = GetPrinterByPrinterID(printersEntity.PrinterID);
            // When monitoring is turned off, the old definition is withdrawn and the entity is
            // then saved; no New message is sent.
            if (!isMonitored)
            {
                bool sendMessageResult = PrinterCtl(oldPrinter, "Delete", bannerconfig, watermarkconfig);
                if (!sendMessageResult)
                {
                    return false;
                }
            }
            //is monitored and oldprinter is monitored too
            else if (oldPrinter.IsMonitored == "Y")
            {
                // Same watched fields as the other overload, plus a virtual-printer rule: an old
                // printer whose IsVirtualPrinter is "Y" always resends, as does one whose
                // non-empty flag differs from the new value. Old "N" and new "Y" therefore resends
                // even when no other field changed.
                if (oldPrinter.Uda03 != printersEntity.Uda03 ||
                    oldPrinter.Uda01 != printersEntity.Uda01 ||
                    oldPrinter.Uda02 != printersEntity.Uda02 ||
                    oldPrinter.IsSaveImg != printersEntity.IsSaveImg ||
                    oldPrinter.MFPSN != printersEntity.MFPSN ||
                    oldPrinter.PrinterModel != printersEntity.PrinterModel ||
                    oldPrinter.PrinterIP != printersEntity.PrinterIP ||
                    oldPrinter.Color != printersEntity.Color ||
                    oldPrinter.Uda06 != printersEntity.Uda06 ||
                    oldPrinter.Uda05 != printersEntity.Uda05 ||
                    oldPrinter.Uda07 != printersEntity.Uda07 ||
                    oldPrinter.Uda08 != printersEntity.Uda08 ||
                    oldPrinter.Uda09 != printersEntity.Uda09 ||
                    oldPrinter.Uda10 != printersEntity.Uda10 ||
                    oldPrinter.KeywordAudit != printersEntity.KeywordAudit ||
                    oldPrinter.CtDenyKeywords != printersEntity.CtDenyKeywords ||
                    ((!string.IsNullOrEmpty(oldPrinter.IsVirtualPrinter) && oldPrinter.IsVirtualPrinter == "Y") || (!string.IsNullOrEmpty(oldPrinter.IsVirtualPrinter) && oldPrinter.IsVirtualPrinter != printersEntity.IsVirtualPrinter)))
                {
                    //delete current config and message to printer control
                    bool sendMessageResult = PrinterCtl(oldPrinter, "Delete", bannerconfig, watermarkconfig);
                    // Unlike the other overload, the passed-in banner and watermark are used for
                    // both messages without being reloaded.
                    if (!sendMessageResult)
                    {
                        return false;
                    }
                    //send new message to printer control 
                    sendMessageResult = PrinterCtl(printersEntity, "New", bannerconfig, watermarkconfig);
                    if (!sendMessageResult)
                    {
                        return false;
                    }
                }
            }
            else
            {
                //monitored now but old printer is not monitored
                bool sendMessageResult = PrinterCtl(oldPrinter, "Delete", bannerconfig, watermarkconfig);
                if (!sendMessageResult)
                {
                    return false;
                }
                sendMessageResult = PrinterCtl(printersEntity, "New", bannerconfig, watermarkconfig);
                if (!sendMessageResult)
                {
                    return false;
                }
            }
            // Reached only when every message sent on the chosen path was confirmed.
            CommonDal.SaveEntity<PrintersEntity>(printersEntity);
            return true;
        }

        /// <summary>
        /// Inserts each printer in turn through InsertPrinter, so every printer is saved and
        /// announced to its server separately.
        /// </summary>
        public static void SavePrinters(List<PrintersEntity> printersEntities)
        {
            foreach (PrintersEntity printersEntity in printersEntities)
            {
                InsertPrinter(printersEntity);
            }
        }

        /// <summary>
        /// Creates a non-template config named after the printer, copies into it the user, time,
        /// file, fee and function rules of the template config, and returns the new config ID. Each
        /// rule group is copied only when the template has it.
        /// </summary>
        public static int SavePrinterConfigByTemplate(string printerName, int templateConfigID, string tmplateType = "P")
        {
            // 1. Save config info
            ConfigsEntity tempConfig = ConfigsBLL.GetConfigByConfigID(templateConfigID);

            // The new config is linked to no target yet (TargetID 0) and stamped with local time;
            // tmplateType defaults to "P", the type that DeletePrinterByID later removes.
            ConfigsEntity configEntity = new ConfigsEntity
            {
                ConfigName = printerName,
                ConfigType = tmplateType,
                IsTemplate = "N",
                TargetID = 0,
                ConfigDesc = string.Empty,
                AddBy = string.Empty,
                AddDttm = DateTime.Now,
                AddIP = string.Empty
            };

            // The returned ID becomes the ConfigID of every copied rule below.
            int newConfgiID = ConfigsBLL.InsertConfig(configEntity);

            // 2. Save config user info
            ConfigUserEntity tempConfigUser = ConfigsBLL.GetConfigUserByConfigID(tempConfig.ConfigID);
            // User rules: the allow or deny-all flag is copied first, then the per-user items are
            // written against the new config.
            if (tempConfigUser != null)
            {
                ConfigsBLL.InsertConfigUser(new ConfigUserEntity
                {
                    ConfigID = newConfgiID,
                    AllowOrDenyAllUser = tempConfigUser.AllowOrDenyAllUser
                });
                List<UsersWithGroupInfo> tempConfigUserItems = ConfigsBLL.GetConfigUserItemsByConfigId(tempConfig.ConfigID);
                if (tempConfigUserItems != null && tempConfigUserItems.Count > 0)
                {
                    if (tempConfigUserItems.Count > 0)
                    {
                        ConfigsBLL.UpdateConfiguserItems(tempConfigUserItems, newConfgiID);
                    }
                }
            }
            // 3. Save config time info
            ConfigTimeEntity tempConfigTime = ConfigsBLL.GetConfigTimeByConfigID(tempConfig.ConfigID);
            // Time rules follow the same pattern: the header flag first, then the items.
            if (tempConfigTime != null)
            {
                ConfigsBLL.InsertConfigTime(new ConfigTimeEntity
                {
                    ConfigID = newConfgiID,
                    NoPrintFlag = tempConfigTime.NoPrintFlag
                });
                List<ConfigTime> tempConfigTiemItems = ConfigsBLL.GetConfigTimeListByItems(tempConfig.ConfigID);
                if (tempConfigTiemItems != null && tempConfigTiemItems.Count > 0)
                {
                    if (tempConfigTiemItems.Count > 0)
                    {
                        ConfigsBLL.UpdateConfigTimeItem(tempConfigTiemItems, newConfgiID);
                    }
                }
            }

            //4. Save file rule for printer config
            ConfigFileEntity tempFileRule = ConfigsBLL.GetConfigFileByConfigID(tempConfig.ConfigID);
            // File rules copy the allow or deny-all flag, the deny keywords and the limits on
            // cost, file size and pages.
            if (tempFileRule != null)
            {
                ConfigsBLL.InsertConfigFile(new ConfigFileEntity
                {
                    ConfigID = newConfgiID,
                    AllowOrDenyAllFile = tempFileRule.AllowOrDenyAllFile,
                    DenyKeywords = tempFileRule.DenyKeywords,
                    MaxCost = tempFileRule.MaxCost,
                    MaxFileSize = tempFileRule.MaxFileSize,
                    MaxPages = tempFileRule.MaxPages
                });

                List<ConfigFileItemWithFileInfo> tempFileRuleItems = ConfigsBLL.GetConfigFileItemWithFileInfoByConfigID(tempConfig.ConfigID);
                if (tempFileRuleItems != null && tempFileRuleItems.Count > 0)
                {
                    if (tempFileRuleItems.Count > 0)
                    {
                        ConfigsBLL.UpdateConfigFileItems(tempFileRuleItems, newConfgiID);
                    }
                }
            }

            //5. Save fee rule for printer config
            
            ConfigFeeEntity tempFeeRule = ConfigsBLL.GetConfigFeeByConfigID(tempConfig.ConfigID);
            // Fee rules copy every mode and default field of the template's fee header.
            if (tempFeeRule != null)
            {
                ConfigsBLL.InsertConfigFee(new ConfigFeeEntity
                {
                    ConfigID = newConfgiID,
                    AdvMode = tempFeeRule.AdvMode,
                    ColorDefault = tempFeeRule.ColorDefault,
                    CopyColorDefault = tempFeeRule.CopyColorDefault,
                    CopyGrayDefault = tempFeeRule.CopyGrayDefault,
                    DuplexDown = tempFeeRule.DuplexDown,
                    DuplexDownType = tempFeeRule.DuplexDownType,
                    FaxrFee = tempFeeRule.FaxrFee,
                    FaxsFee = tempFeeRule.FaxsFee,
                    FeePerPage = tempFeeRule.FeePerPage,
                    GrayDefault = tempFeeRule.GrayDefault,
                    PrintColorDefault = tempFeeRule.PrintColorDefault,
                    PrintGrayDefault = tempFeeRule.PrintGrayDefault,
                    ScanColorDefault = tempFeeRule.ScanColorDefault,
                    ScanFee = tempFeeRule.ScanFee,
                    ScanGrayDefault = tempFeeRule.ScanGrayDefault,
                    SimpMode = tempFeeRule.SimpMode
                });
                List<PaperTypeWithConfigFeeItem> tempFeeRuleItems =
                    ConfigsBLL.GetConfigFeeItemsByConfigID(tempConfig.ConfigID);
                //Insert default fee item config info
                ConfigFeeItemEntity tempConfigFeeItem = ConfigsBLL.GetConfigFeeItemEntitiesByConfigID(tempConfig.ConfigID).Where(q => q.PaperTypeID == 0).FirstOrDefault();
                // The template's item with PaperTypeID 0 is appended to the paper-type items so
                // its default per-page fees are copied too; it gets an empty paper name and zero
                // width and height.
                if (tempConfigFeeItem != null)
                {
                    tempFeeRuleItems.Add(new PaperTypeWithConfigFeeItem
                    {
                        ConfigID = tempConfigFeeItem.ConfigID,
                        PaperTypeID = tempConfigFeeItem.PaperTypeID,
                        PaperTypeName = string.Empty,
                        PageFee = tempConfigFeeItem == null ? Constant.ChargingPaperDefault : tempConfigFeeItem.PageFee,
                        PrintGrayFee = tempConfigFeeItem == null ? Constant.ChargingPrintGrayDefault : tempConfigFeeItem.PrintGrayFee,
                        PrintColorFee = tempConfigFeeItem == null ? Constant.ChargingPrintColorDefault : tempConfigFeeItem.PrintColorFee,
                        CopyGrayFee = tempConfigFeeItem == null ? Constant.ChargingCopyGrayDefault : tempConfigFeeItem.CopyGrayFee,
                        CopyColorFee = tempConfigFeeItem == null ? Constant.ChargingCopyColorDefault : tempConfigFeeItem.CopyColorFee,
                        ScanGrayFee = tempConfigFeeItem == null ? Constant.ChargingScanGrayDefault : tempConfigFeeItem.ScanGrayFee,
                        ScanColorFee = tempConfigFeeItem == null ? Constant.ChargingScanColorDefault : tempConfigFeeItem.ScanColorFee,
                        FaxRFee = tempConfigFeeItem == null ? Constant.ChargingFaxReceiveDefault : tempConfigFeeItem.FaxrFee,
                        FaxSFee = tempConfigFeeItem == null ? Constant.ChargingFaxSendDefault : tempConfigFeeItem.FaxsFee,
                        PaperWith = 0,
                        PaperHeight = 0
                    });
                }
                // All fee items, that default one included, are written against the new config in
                // one call.
                if (tempFeeRuleItems != null && tempFeeRuleItems.Count > 0)
                {
                    if (tempFeeRuleItems.Count > 0)
                    {
                        ConfigsBLL.UpdateConfigFeeItems(tempFeeRuleItems, newConfgiID);
                    }
                }
            }

            // 6. Save function rule for printer config
            ConfigFunctionEntity tempFuncRule = ConfigsBLL.GetConfigFunctionByConfigID(tempConfig.ConfigID);
            if (tempFuncRule == null)
            {
                //Default function rule allows all functions
                tempFuncRule = new ConfigFunctionEntity
                {
                    ConfigID = newConfgiID,
                    ColorCopy = "Y",
                    ColorPrint = "Y",
                    Fax = "Y",
                    Scan = "Y",
                    MonoCopy = "Y",
                    MonoPrint = "Y"
                };
            }
            else
            {
                // The template's six function flags are copied onto a rule for the new config,
                // which is then inserted.
                tempFuncRule = new ConfigFunctionEntity
                {
                    ConfigID = newConfgiID,
                    ColorCopy = tempFuncRule.ColorCopy,
                    MonoCopy = tempFuncRule.MonoCopy,
                    ColorPrint = tempFuncRule.ColorPrint,
                    MonoPrint = tempFuncRule.MonoPrint,
                    Scan = tempFuncRule.Scan,
                    Fax = tempFuncRule.Fax
                };
                ConfigsBLL.InsertConfigFunction(tempFuncRule);
            }
            // Returns the ID created in step 1, whichever rule groups were copied.
            return newConfgiID;
        }


        /// <summary>
        /// Send message to printer control client
        /// </summary>
        /// <param name="printer"></param>
        /// <param name="type"></param>
        /// <param name="bannerconfig"></param>
        /// <param name="watermarkconfig"></param>
        /// <returns></returns>
        private static bool PrinterCtl(PrintersEntity printer, string type, XpsBannerConfigEntity bannerconfig = null, XpsWaterMarkConfigEntity watermarkconfig = null)
        {
            // Same encoding as in GetPrinters(ServerInfo): "0" none, "1" banner only, "2"
            // watermark only, "3" both, chosen here only by which arguments are non-null.
            string configSetting = "0";
            if (bannerconfig == null && watermarkconfig == null)
            {
                configSetting = "0";
            }
            else if (bannerconfig != null && watermarkconfig != null)
            {
                configSetting = "3";
            }
            else if (bannerconfig == null && watermarkconfig != null)
            {
                configSetting = "2";
            }
            else if (watermarkconfig == null && bannerconfig != null)
            {
                configSetting = "1";
            }
            BannerConfigObj banner = null;
            WatermarkConfigObj watermark = null;

            // Banner mapping identical to the bulk builder; the banner's Uda02 becomes the picture
            // path.
            if (configSetting == "1")
            {
                banner = new BannerConfigObj
                {
                    Type = bannerconfig.BannerType,
                    Position = bannerconfig.BannerPosition,
                    ShowPage = new ShowPageObj
                    {
                        ShowType = bannerconfig.Showpage,
                        ShowRule = bannerconfig.ShowpageDes
                    },
                    TextConfig = new TextConfigObj
                    {
                        TextContent = bannerconfig.Textcontent,
                        Transparency = bannerconfig.TextTransparency,
                        Font = bannerconfig.TextFont,
                        FontSize = bannerconfig.TextFontsize,
                        Bold = bannerconfig.TextBold,
                        Italic = bannerconfig.TextItalic,
                        Underline = bannerconfig.TextUnderline,
                        FontColor = bannerconfig.TextFontcolor
                    },
                    PictureConfig = new PictureConfigObj
                    {
                        PicturePath = bannerconfig.Uda02,
                        Transparency = bannerconfig.ImageTransparency
                    },
                    BarcodeConfig = new BarcodeConfigObj
                    {
                        BarcodeContent = bannerconfig.Barcodecontent,
                        BarcodeType = bannerconfig.Barcodetype
                    },
                    QRcodeConfig = new QRcodeConfigObj
                    {
                        QRcodeContent = bannerconfig.QRcodecontent,
                        QRcodeSize = bannerconfig.QRcodesize
                    }
                };
            }
            // Watermark mapping identical to the bulk builder, including the Loop rule and the
            // "20" and "40" spacing defaults.
            if (configSetting == "2")
            {
                watermark = new WatermarkConfigObj
                {
                    Type = watermarkconfig.WaterMarkType,
                    Direction = watermarkconfig.Direction,
                    Transparency = watermarkconfig.Transparency,
                    ShowPage = new ShowPageObj
                    {
                        ShowType = watermarkconfig.Showpage,
                        ShowRule = watermarkconfig.ShowpageDes
                    },
                    TextConfig = new TextConfigWatermarkObj
                    {
                        TextContent = watermarkconfig.Textcontent,
                        Font = watermarkconfig.TextFont,
                        FontSize = watermarkconfig.TextFontsize,
                        Bold = watermarkconfig.TextBold,
                        Italic = watermarkconfig.TextItalic,
                        Underline = watermarkconfig.TextUnderline,
                        FontColor = watermarkconfig.TextFontcolor,
                        Loop = (string.IsNullOrEmpty(watermarkconfig.Uda03) || watermarkconfig.Uda03.Trim().ToUpper() == "N") ? "N" : "Y",
                        TextSpace = (string.IsNullOrEmpty(watermarkconfig.Uda04) ? "20" : watermarkconfig.Uda04),
                        RowSpace = (string.IsNullOrEmpty(watermarkconfig.Uda05) ? "40" : watermarkconfig.Uda05)
                    },
                    PictureConfig = new PictureConfigWatermarkObj { PicturePath = watermarkconfig.Uda02 }
                };
            }
            // Both parts present: the banner and the watermark are built as in cases "1" and "2".
            if (configSetting == "3")
            {
                banner = new BannerConfigObj
                {
                    Type = bannerconfig.BannerType,
                    Position = bannerconfig.BannerPosition,
                    ShowPage = new ShowPageObj
                    {
                        ShowType = bannerconfig.Showpage,
                        ShowRule = bannerconfig.ShowpageDes
                    },
                    TextConfig = new TextConfigObj
                    {
                        TextContent = bannerconfig.Textcontent,
                        Transparency = bannerconfig.TextTransparency,
                        Font = bannerconfig.TextFont,
                        FontSize = bannerconfig.TextFontsize,
                        Bold = bannerconfig.TextBold,
                        Italic = bannerconfig.TextItalic,
                        Underline = bannerconfig.TextUnderline,
                        FontColor = bannerconfig.TextFontcolor
                    },
                    PictureConfig = new PictureConfigObj
                    {
                        PicturePath = bannerconfig.Uda02,
                        Transparency = bannerconfig.ImageTransparency
                    },
                    BarcodeConfig = new BarcodeConfigObj
                    {
                        BarcodeContent = bannerconfig.Barcodecontent,
                        BarcodeType = bannerconfig.Barcodetype
                    },
                    QRcodeConfig = new QRcodeConfigObj
                    {
                        QRcodeContent = bannerconfig.QRcodecontent,
                        QRcodeSize = bannerconfig.QRcodesize
                    }
                };
                watermark = new WatermarkConfigObj
                {
                    Type = watermarkconfig.WaterMarkType,
                    Direction = watermarkconfig.Direction,
                    Transparency = watermarkconfig.Transparency,
                    ShowPage = new ShowPageObj
                    {
                        ShowType = watermarkconfig.Showpage,
                        ShowRule = watermarkconfig.ShowpageDes
                    },
                    TextConfig = new TextConfigWatermarkObj
                    {
                        TextContent = watermarkconfig.Textcontent,
                        Font = watermarkconfig.TextFont,
                        FontSize = watermarkconfig.TextFontsize,
                        Bold = watermarkconfig.TextBold,
                        Italic = watermarkconfig.TextItalic,
                        Underline = watermarkconfig.TextUnderline,
                        FontColor = watermarkconfig.TextFontcolor,
                        Loop = (string.IsNullOrEmpty(watermarkconfig.Uda03) || watermarkconfig.Uda03.Trim().ToUpper() == "N") ? "N" : "Y",
                        TextSpace = (string.IsNullOrEmpty(watermarkconfig.Uda04) ? "20" : watermarkconfig.Uda04),
                        RowSpace = (string.IsNullOrEmpty(watermarkconfig.Uda05) ? "40" : watermarkconfig.Uda05)
                    },
                    PictureConfig = new PictureConfigWatermarkObj { PicturePath = watermarkconfig.Uda02 }
                };
            }
            // Differs from the bulk builder in three places: SaveContentForAudit is always "Y",
            // QueueName defaults to an empty string, and keywords are sent for every printer, not
            // only virtual ones.
            PrinterObj printerObj = new PrinterObj
            {
                PrinterName = printer.PrinterName,
                PrinterIp = printer.PrinterIP,
                IsMFP = string.IsNullOrEmpty(printer.MFPSN) ? "N" : "Y",
                Banner = printer.PrinterModel,
                PrinterColor = printer.Color,
                EnableDetailAnalysis = string.IsNullOrEmpty(printer.Uda06) ? "N" : printer.Uda06,
                SaveContent = printer.IsSaveImg,
                SaveContentForAudit = "Y",
                EnableAdv = string.IsNullOrEmpty(printer.Uda01) ? "Y" : printer.Uda01,
                KeepPrintedDoc = string.IsNullOrEmpty(printer.Uda02) ? "N" : printer.Uda02,
                MonitorMode = string.IsNullOrEmpty(printer.Uda03) ? "N" : printer.Uda03,
                DestPrinter = printer.Uda10,
                QueueName = string.IsNullOrEmpty(printer.Uda05) ? string.Empty : printer.Uda05,
                Bookmark = "",
                BookmarkInsert = 0,
                BookmarkType = 0,
                KeyWord = string.IsNullOrEmpty(printer.KeywordAudit) ? string.Empty : printer.KeywordAudit.Trim(),
                FilterKeyWord = string.IsNullOrEmpty(printer.CtDenyKeywords) ? string.Empty : printer.CtDenyKeywords.Trim(),
                ConfigSettings = configSetting,
                XpsBanner = banner,
                XpsWatermark = watermark,
                IsVirtual = printer.IsVirtualPrinter
            };
            // The message always wraps exactly one printer, with MsgType carrying the action; this
            // file sends "New" and "Delete".
            PrinterList printerList = new PrinterList
            {
                MsgType = type,
                Printers = new List<PrinterObj>
                {
                    printerObj
                }
            };
            // The whole list, action included, is serialized to JSON and sent as the POST body.
            string message = Utility.GetSerializerJson(printerList);
            // The owning server supplies host name and port; a missing server throws while the
            // request is built, outside the try, so that exception reaches the caller instead of
            // becoming false.
            ServersEntity serversEntity = ServersBLL.GetServerByServerID(printer.ServerID);
            // The port follows the printer's monitor mode: Uda03 "A" uses the server's Uda03
            // column, anything else its Uda02 column. Server name ps01 with Uda02 "8080" and a
            // normal printer targets host ps01 on port 8080.
            HttpHelper httpHelper = new HttpHelper
            {
                HttpUrl = string.Format("http://{0}:{1}/", serversEntity.ServerName, (printer.Uda03 == "A") ? serversEntity.Uda03 : serversEntity.Uda02),
                Method = "POST",
                Data = message
            };
            try
            {
                // Success means the response body is exactly the JSON string "Y", quotes included;
                // any other reply or any request exception yields false.
                return httpHelper.Request() == "\"Y\"";
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Get PrinterList by serverName and httpPort
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="httpPort"></param>
        /// <returns></returns>
        public static PrinterList GetPrinterListByServerName(string serverName, string httpPort)
        {
            // The list created here is replaced by the result of HttpSvcBLL, so the method returns
            // exactly what that call returns for the server and port.
            PrinterList printerList = new PrinterList();
            printerList = HttpSvcBLL.GetPrintersByServer(serverName, httpPort);
            return printerList;
        }

        #endregion

        #region Consumable

        /// <summary>
        /// Get consumables by printerId
        /// </summary>
        /// <param name="printerId"></param>
        /// <returns></returns>
        public static List<PrinterConsumableEntity> GetConsumables(int printerId)
        {
            // Consumables of one printer, filtered in memory over all consumable rows; no deleted
            // flag is checked.
            return CommonDal.GetEntityList<PrinterConsumableEntity>().Where(q => q.Printerid == printerId).ToList();
        }

        /// <summary>
        /// Get consumables
        /// </summary>
        /// <returns></returns>
        public static List<PrinterConsumableEntity> GetConsumables()
        {
            // Returns the data-layer list directly, without filtering.
            return CommonDal.GetEntityList<PrinterConsumableEntity>();
        }

        /// <summary>
        /// Save consumable
        /// </summary>
        /// <param name="printerConsumableEntity"></param>
        public static void SaveConsumable(PrinterConsumableEntity printerConsumableEntity)
        {
            CommonDal.SaveEntity<PrinterConsumableEntity>(printerConsumableEntity);
        }

        /// <summary>
        /// Delete consumable
        /// </summary>
        /// <param name="consumableIndex"></param>
        public static void DeleteConsumable(int consumableIndex)
        {
            // Missing indexes are ignored, so DeletePrinterByID can call this for each consumable
            // without checks.
            PrinterConsumableEntity consumableEntity = CommonDal.GetEntityByKey<PrinterConsumableEntity>(consumableIndex);
            if (consumableEntity != null)
            {
                CommonDal.DeleteEntity<PrinterConsumableEntity>(consumableEntity);
            }
        }

        #endregion

        /// <summary>
        /// Get all mfp printer names and ips
        /// </summary>
        /// <returns></returns>
        public static Hashtable GetMFPPrinterNameAndIp()
        {
            // Keys are printer IPs and values printer names. Hashtable.Add throws
            // ArgumentException when two MFP printers share an IP and ArgumentNullException for a
            // null IP.
            List<PrintersEntity> list = GetMFPPrinters();
            Hashtable NameAndIp = new Hashtable();
            foreach (PrintersEntity p in list)
            {
                NameAndIp.Add(p.PrinterIP, p.PrinterName);
            }
            return NameAndIp;
        }

        /// <summary>
        /// Get all printers that have card reader ip
        /// </summary>
        /// <returns></returns>
        public static List<PrintersEntity> GetAllPrintersHaveCardReaderIP()
        {
            // Same filter as GetCardReaderPrinters.
            return GetPrinters().Where(q => !string.IsNullOrEmpty(q.CardReaderURI)).ToList();
        }


        /// <summary>
        /// Non-deleted, monitored printers whose PrinterType equals the model constant used here,
        /// filtered in memory over all printer rows.
        /// </summary>
        public static List<PrintersEntity> GetMonitoredKonicaMinoltaPrinters()
        {
            try
            {
                return CommonDal.GetEntityList<PrintersEntity>().Where(q => q.IsDeleted == "N" && q.PrinterType == Constant.PrinterModelKonicaMinolta && q.IsMonitored == "Y").ToList();
            }
            catch(Exception ex)
            {
                // The caught exception is thrown again, so callers see every failure of the query.
                throw ex;
            }
            
        }

        /// <summary>
        /// Returns the printer's CardIdParser, or an empty string, never null, when the printer is
        /// missing or has no value set.
        /// </summary>
        public static string GetCardIdParserByPrinterId(int printerId)
        {
            string ret = string.Empty;
            PrintersEntity printer = GetPrinterByPrinterID(printerId);
            if (printer != null && !string.IsNullOrEmpty(printer.CardIdParser))
            {
                ret = printer.CardIdParser;
            }
            return ret;
        }

        /// <summary>
        /// Looks the printer up by IP through the data layer and returns its stored KMPassword, or
        /// an empty string when there is no such printer or no value.
        /// </summary>
        public static string GetKMAdminPasswordByPrinterIP(string printerIP)
        {
            string ret = string.Empty;
            PrintersEntity printer = PrintersDal.GetPrinterByPrinterIP(printerIP);
            if (printer != null && !string.IsNullOrEmpty(printer.KMPassword))
            {
                ret = printer.KMPassword;
            }
            return ret;
        }

    }
}
