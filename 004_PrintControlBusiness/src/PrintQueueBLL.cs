/*
 * Business logic for the print-queue table. Static queries read pending jobs through the DAL and
 * narrow them by status letter, user, printer, printer group, printer mode and the printer's
 * colour/mono function config. Helpers decide whether a job needs audit, card release or Follow
 * Me. Deny, card release and Follow Me actions, and audit rejection, all end in
 * ReleasePrintServerQueues or its Shared twin: these write a print log, delete the queue row and
 * POST a JSON message to the print server's service, marking the logs "N" when the reply is not
 * "Y". The class shares no state except two static DAL instances and one logger.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using log4net;
using PrintControl.Common;
using PrintControl.Dal;
using PrintControl.Entity;
using System.DirectoryServices;
using PrintControl.BO;
using PrintControl.ResStrings;
using PrintControl.KonicaMinolta;

namespace PrintControl.Business
{
    /// <summary>
    /// PrintQueue业务逻辑类
    /// </summary>
    public class PrintQueueBLL : AbstractBLL
    {
        /// <summary>
        /// Status-filtered and name-based queries go through PrintQueueDal, while generic list, key
        /// lookup, save and delete go through CommonDal. Both are single static instances used by
        /// every call of this class, so the class holds no other state between calls.
        /// </summary>
        private static readonly IPrintQueueDal PrintQueueDal = new PrintQueueDal();
        private static readonly ICommonDal CommonDal = new CommonDal();

        /// <summary>
        /// Every trace in this class goes to the logger named DataServerLog. Queue filtering
        /// decisions, release messages and request failures from all the release paths can
        /// therefore be read together in that one log.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("DataServerLog");

        #region Common

        /// <summary>
        /// 获得打印队列
        /// </summary>
        /// <returns></returns>
        public static List<PrintQueueEntity> GetPrintQueue()
        {
            // Returns every row of the print-queue table with no filter. The by-user, by-printer,
            // card-release and Follow Me queries below filter this full list in memory, so each of
            // them loads the whole table first.
            return CommonDal.GetEntityList<PrintQueueEntity>();
        }

        /// <summary>
        /// 删除打印队列
        /// </summary>
        /// <param name="delPrintQueueEn">要删除的PrintQueue</param>
        public static void DeletePrintQueue(PrintQueueEntity delPrintQueueEn)
        {
            // Removes the row only. Unlike DenyPrintQueues, it writes no print log and sends
            // nothing to the print server, so the job may still be held on the server side.
            CommonDal.DeleteEntity(delPrintQueueEn);
        }

        /// <summary>
        /// 根据PrintQueueID批量删除
        /// </summary>
        /// <param name="printQueueIds">List of PrintQueueID</param>
        public static void DeletePrintQueues(List<string> printQueueIds)
        {
            List<PrintQueueEntity> printQueues = new List<PrintQueueEntity>();

            // Each ID is looked up by key one at a time, and every lookup finishes before the
            // first delete runs.
            printQueueIds.ForEach(q => printQueues.Add(GetPrintQueueByID(q)));

            foreach (var p in printQueues)
            {
                // A plain row delete through CommonDal: no print log is written and no delete_job
                // message is posted, which is the difference from DenyPrintQueues(List<string>,
                // string).
                CommonDal.DeleteEntity(p);
            }
        }
        #endregion Common

        #region GetPrintQueue
        /// <summary>
        /// 获得等待审计的打印队列
        /// </summary>
        public static List<PrintQueueEntity> GetAuditPrintQueue()
        {
            // Asks the DAL for status "A". That is the same letter CheckAudit tests for keyword
            // audit and the one AuditJob treats as ready to release on approval.
            return PrintQueueDal.GetPrintQueue("A");
        }

        /// <summary>
        /// 获得等待审计的打印队列(by user name)
        /// </summary>
        /// <param name="userName">user name</param>
        /// <returns>List of PrintQueue</returns>
        public static List<PrintQueueEntity> GetAuditPrintQueueByUserName(string userName)
        {
            // Loads every "A" job and then keeps those whose USER_NAME equals userName exactly.
            // The comparison is ordinal and case-sensitive, so "Bob" and "bob" do not match.
            return PrintQueueDal.GetPrintQueue("A").Where(q => q.USER_NAME == userName).ToList();

        }

        /// <summary>
        /// 获得等待审计的打印队列（By Audit User）
        /// </summary>
        public static List<PrintQueueEntity> GetAuditPrintQueue(string auditUser, out bool isEditable)
        {
            // Stays false unless the audit right is exactly RightsDetail.Edit, so a caller that
            // may only view the jobs can list them but not act on them.
            isEditable = false;

            // An audit user name with no user record gives an empty list rather than an exception,
            // and isEditable stays false.
            UsersEntity ue = UsersBLL.GetUserByName(auditUser);
            if (ue == null)
            {
                return new List<PrintQueueEntity>();
            }

            RightsInfo rightsInfo = UsersBLL.GetRightsInfoByUser(ue);
            // A None audit right ends here with an empty list. Any other right continues, and the
            // next line sets isEditable only for Edit.
            if (rightsInfo.Audit == RightsDetail.None)
            {
                return new List<PrintQueueEntity>();
            }

            isEditable = rightsInfo.Audit == RightsDetail.Edit;
            List<int> groupIds = rightsInfo.GroupView;
            // The visible users are those whose GroupID is in the rights' GroupView list. The
            // query is lazy, so it is evaluated again inside the job filter below, once for each
            // candidate job.
            var users = from q in UsersBLL.GetUsers()
                        where groupIds.Contains(q.GroupID)
                        select q;

            List<int> printerIds = rightsInfo.PrinterView;
            // A job is kept only when both tests pass: its user name belongs to a visible-group
            // user, and its PRINTERID is in PrinterView. For example, with groups [1] and printers
            // [7], a group-1 user's job on printer 7 is kept and the same user's job on printer 8
            // is dropped.
            List<PrintQueueEntity> printQueues =
                (from q in GetAuditPrintQueue()
                 where users.Select(x => x.UserName).Contains(q.USER_NAME)
                 where printerIds.Contains(q.PRINTERID)
                 select q).ToList();

            return printQueues;
        }

        /// <summary>
        /// 获得等待审计的打印队列
        /// </summary>
        /// <returns></returns>
        public static List<PrintQueueEntity> GetClientAuditPrintQueue()
        {
            // Asks the DAL for status "W". ReleaseClientJob sends exactly-"W" jobs to the print
            // server, and for any other status it strips the letter "W" through CheckPrintQueue.
            return PrintQueueDal.GetPrintQueue("W");
        }

        /// <summary>
        /// 获得等待审计的打印队列
        /// </summary>
        /// <returns></returns>
        public static List<PrintQueueEntity> GetClientAuditPrintQueueByUserName(string userName)
        {
            // Loads every "W" job and keeps those whose USER_NAME matches userName exactly and
            // case-sensitively.
            return PrintQueueDal.GetPrintQueue("W").Where(q => q.USER_NAME == userName).ToList();

        }

        /// <summary>
        /// 获得等待客户端确认的打印队列: the job the desktop client was told about, found by the print
        /// server name and the job id it was sent (QUEUE_ID).
        /// </summary>
        /// <param name="serverName">打印服务器名称</param>
        /// <param name="jobID">QUEUE_ID</param>
        /// <returns>打印队列实体, or null</returns>
        public static PrintQueueEntity GetClientAuditPrintQueueByServerNameAndJobID(string serverName, string jobID)
        {
            // The server name is compared ignoring case, while QUEUE_ID must match jobID exactly.
            // The first match in the loaded "W" list wins, and null means no "W" job has that
            // server and ID.
            return GetClientAuditPrintQueue().FirstOrDefault(q => string.Equals(q.PRINT_SERVER, serverName, StringComparison.OrdinalIgnoreCase) && q.QUEUE_ID == jobID);
        }

        /// <summary>
        /// Whether the job needs an administrator's audit, by the same printer, user and group
        /// flags as CommonBLL.CheckJobDetail. On a printer with audit keywords, only a job that was
        /// queued for audit (its keyword was found) needs it.
        /// </summary>
        public static bool CheckAudit(PrintQueueEntity printQueue)
        {
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(printQueue.PRINTERID);
            UsersEntity user = UsersBLL.GetUserByID(printQueue.USERID);
            // A missing printer, a missing user, or a printer whose IsAudit is not exactly "Y"
            // means no audit. The user and group flags are not consulted in that case.
            if (printer == null || user == null || printer.IsAudit != "Y")
            {
                return false;
            }
            // When the printer has audit keywords that are not blank after trimming, the job's
            // status string must contain the letter "A"; otherwise audit is skipped. A printer
            // with null or blank keywords goes straight to the user/group rule.
            if (printer.KeywordAudit != null && !string.IsNullOrEmpty(printer.KeywordAudit.Trim()) && !printQueue.QUEUE_STATUS.Contains("A"))
            {
                return false;
            }
            // A user flag of "Y" forces audit and "N" forbids it; any other value, such as empty,
            // defers to the group setting. For example, a user with IsAudit empty in a group set
            // to "Y" gives true, while a user set to "N" in that same group gives false.
            return user.IsAudit == "Y" || (user.IsAudit != "N" && CommonBLL.GetGroupIsAuditSetting(user.GroupID) == "Y");
        }

        /// <summary>
        /// Whether the job waits for the user's card at the printer (printer, user and group flags).
        /// </summary>
        public static bool CheckCardRelease(PrintQueueEntity printQueue)
        {
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(printQueue.PRINTERID);
            UsersEntity user = UsersBLL.GetUserByID(printQueue.USERID);
            // Uses the same three-level rule as CheckAudit, without the keyword step. The
            // printer's IsCardAudit must be "Y"; then a user "Y" wins, a user "N" loses, and
            // anything else takes the group's card-audit setting.
            return printer != null && user != null && printer.IsCardAudit == "Y" &&
                   (user.IsCardAudit == "Y" || (user.IsCardAudit != "N" && CommonBLL.GetGroupCardAuditSetting(user.GroupID) == "Y"));
        }

        /// <summary>
        /// Whether the job is held for Follow Me (printer, user and group flags).
        /// </summary>
        public static bool CheckFollowMe(PrintQueueEntity printQueue)
        {
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(printQueue.PRINTERID);
            UsersEntity user = UsersBLL.GetUserByID(printQueue.USERID);
            // Uses the same rule with the Follow Me flags. The printer must be "Y"; then the
            // user's "Y" or "N" decides, and any other user value falls back to the group's Follow
            // Me setting.
            return printer != null && user != null && printer.IsFollowMe == "Y" &&
                   (user.IsFollowMe == "Y" || (user.IsFollowMe != "N" && CommonBLL.GetGroupFollowMeSetting(user.GroupID) == "Y"));
        }

        /// <summary>
        /// 根据用户名得到相应的打印队列
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns>打印队列实体列表</returns>
        public static List<PrintQueueEntity> GetPrintQueueByUserName(string userName)
        {
            // Status is not filtered here. The result is whatever rows the DAL returns for the
            // user name.
            return PrintQueueDal.GetPrintQueueByUserName(userName);
        }

        /// <summary>
        /// 根据userID得到相应的打印队列
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static List<PrintQueueEntity> GetPrintQueueByUserID(int userID)
        {
            // Filters the full table in memory on USERID, so jobs in every status are included.
            return GetPrintQueue().Where(q => q.USERID == userID).ToList();
        }

        /// <summary>
        /// 根据PrinterID得到相应的打印队列
        /// </summary>
        /// <param name="printerID"></param>
        /// <returns></returns>
        public static List<PrintQueueEntity> GetPrintQueueByPrinterID(int printerID)
        {
            // Filters the full table in memory on PRINTERID, so jobs in every status are included.
            return GetPrintQueue().Where(q => q.PRINTERID == printerID).ToList();
        }

        /// <summary>
        /// 获得等待刷卡释放的打印队列
        /// </summary>
        /// <returns></returns>
        public static List<PrintQueueEntity> GetCardReleaseQueue()
        {
            // This is an exact match on "C", so compound statuses such as "CF" are not included.
            // Those are reached through GetFollowMeAndCardReleasePrintJobs instead.
            return GetPrintQueue().Where(q => q.QUEUE_STATUS == "C").ToList();
        }

        /// <summary>
        /// 获得指定用户等待刷卡释放的打印队列
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public static List<PrintQueueEntity> GetCardReleaseQueue(string userName)
        {
            // Narrows the "C" list to one user, with an exact, case-sensitive name comparison.
            return GetCardReleaseQueue().Where(q => q.USER_NAME == userName).ToList();
        }

        /// <summary>
        /// 获得指定打印机指定用户刷卡释放的打印队列
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="printerID">打印机ID</param>
        /// <returns>打印队列列表</returns>
        public static List<PrintQueueEntity> GetCardReleaseQueue(string userName, int printerID)
        {
            // Unlike the two overloads above, the status, user and printer filtering is done by
            // the DAL query rather than by loading and filtering the whole table.
            return PrintQueueDal.GetPrintQueuebyStatus("C", userName, printerID);
        }

        /// <summary>
        /// 获得等待刷卡释放或是FollowMe的打印队列
        /// </summary>
        /// <returns></returns>
        public static List<PrintQueueEntity> GetFollowMeQueue()
        {
            // This is an exact match on "F". Jobs with "CF" are reached through the queueStatus
            // argument of GetFollowMeQueueWithGroup or through GetFollowMeAndCardReleasePrintJobs.
            return GetPrintQueue().Where(q => q.QUEUE_STATUS == "F").ToList();
        }

        /// <summary>
        /// 获得指定用户等待FollowMe的打印队列，等待时间越久，越靠前
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns>打印队列列表</returns>
        public static List<PrintQueueEntity> GetFollowMeQueue(string userName)
        {
            // Sorting by SUBMIT_TIME descending puts the most recently submitted job first.
            // GetJobListByUser(string) shows the jobs in this order.
            return GetFollowMeQueue().Where(q => q.USER_NAME == userName).OrderByDescending(c => c.SUBMIT_TIME).ToList();
        }

        /// <summary>
        /// 获得特定打印机指定用户等待FollowMe的打印队列，等待时间越久，越靠前
        /// 要考虑打印机的黑白彩色设定
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="printerIp">打印机IP</param>
        /// <returns>打印队列列表</returns>
        public static List<PrintQueueEntity> GetFollowMeQueueWithCheck(string userName, string printerIp)
        {
            // Builds the same list as GetFollowMeQueue(userName) and then applies only the
            // colour/mono function filter of the printer at printerIp. No group, mode or
            // virtual-printer rule applies in this method.
            List<PrintQueueEntity> printQueuesSrc = GetFollowMeQueue().Where(q => q.USER_NAME == userName).OrderByDescending(c => c.SUBMIT_TIME).ToList();
            return GetValidQueue(printQueuesSrc, printerIp);
        }

        /// <summary>
        /// 获得指定打印机指定用户、等待FollowMe、未被虚拟，或同组中等待FollowMe、中已被虚拟的打印队列，等待时间越久，越靠前
        /// 特别地，若虚拟打印机上无FollowMe的任务，则同组中其他打印机上的FollowMe任务亦可出现
        /// 要考虑打印机的黑白彩色设定
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="printerIp">打印机IP</param>
        /// <param name="queueStatus">QueueStatus</param>
        /// <returns>打印队列列表</returns>
        public static List<PrintQueueEntity> GetFollowMeQueueWithGroup(string userName, string printerIp, string queueStatus = "F")
        {
            // Starts empty. Any branch that finds no printer, no matching printers or an
            // unrecognised mode falls through to the final filters with no jobs.
            List<PrintQueueEntity> printQueues = new List<PrintQueueEntity>();

            // 1.获取打印机信息
            PrintersEntity printerEntity = PrintersBLL.GetPrinterByPrinterIP(printerIp);
            // An unknown printer IP returns the empty list at once, so neither the mode filter nor
            // the colour filter runs.
            if (printerEntity == null)
            {
                log.Info("GetFollowMeQueueWithGroup\t can not find this printer ip: " + printerIp);
                return printQueues;
            }
            // The printer's Uda03 selects the mode: empty counts as "N", and "F" takes the Follow
            // Me branch. Any other value matches neither branch, so an empty list goes through the
            // final filters.
            string gloabalModel = string.IsNullOrEmpty(printerEntity.Uda03) ? "N" : printerEntity.Uda03;

            // 2.全局模式下，获取打印队列
            if (gloabalModel == "F")
            {
                log.Info("GetFollowMeQueueWithGroup\t this printer is Follow Me model");

                // 1.Follow Me模式打印机列表
                List<string> followMePgroupIdLst = GetPrinterGroupsByPropPgroupid(printerEntity.PrinterGroupID);

                // 2.是否ajax打印机见有组这一概念，假定不属于任何组
                //   则获得所有虚拟打印机对应的FollowMe任务
                if (followMePgroupIdLst == null || followMePgroupIdLst.Count == 0)
                {
                    log.Info("GetFollowMeQueueWithGroup\tFollow Me Model\t this printer does not include any groups. will release all the vp jobs");

                    // Fetches this user's jobs in queueStatus, which is "F" by default and "CF"
                    // from the card and job-list callers. Only jobs queued on a virtual printer
                    // are then kept, from any group.
                    printQueues = PrintQueueDal.GetPrintQueue(queueStatus, userName);

                    var vps = PrintersBLL.GetVirtualPrinters();
                    var vpids = from vp in vps
                                select vp.PrinterID;

                    // vpids is a lazy projection, so Contains walks the virtual-printer list once
                    // for each job. With no virtual printers configured, the result is empty.
                    printQueues = (from p in printQueues
                                   where vpids.Contains(p.PRINTERID)
                                   select p).ToList();
                }
                else
                {
                    // 3.是否为ajax
                    //   获得属于相同的组中，所有虚拟打印机对应的FollowMe任务
                    log.Info("GetFollowMeQueueWithGroup\tFollow Me Model\t this printer is included in groups. will release those groups vp jobs");

                    // Only virtual printers belonging to the listed groups count. When there are
                    // none, nothing is fetched and printQueues stays empty.
                    List<PrintersEntity> vps = PrintersBLL.GetVirtualPrintersByPgroupIDlst(followMePgroupIdLst);
                    if (vps.Count == 0)
                    {
                        log.Info("GetFollowMeQueueWithGroup\tFollow Me Model\t this printer is included in groups. but can not find the vps");
                    }
                    else
                    {
                        log.Info("GetFollowMeQueueWithGroup\tFollow Me Model\t this printer is included in groups. find the vps");
                        // The user's jobs in queueStatus are fetched only when the groups hold at
                        // least one virtual printer, and they are then narrowed to those printers'
                        // IDs.
                        printQueues = PrintQueueDal.GetPrintQueue(queueStatus, userName);

                        var vpids = from vp in vps
                                    select vp.PrinterID;

                        printQueues = (from p in printQueues
                                       where vpids.Contains(p.PRINTERID)
                                       select p).ToList();
                    }
                }
            }

            // 3.Normal模式下
            if (gloabalModel == "N")
            {
                log.Info("GetFollowMeQueueWithGroup\t this printer is Normal model");

                // 这台机器是不是虚拟打印机
                bool isvp = !string.IsNullOrEmpty(printerEntity.IsVirtualPrinter) &&
                            printerEntity.IsVirtualPrinter == "Y";
                // A virtual printer in Normal mode gets no jobs: neither branch below runs for it,
                // and FilterFollowMeQueueWithModel also returns an empty list for a virtual
                // printer in this mode.
                if (isvp)
                {
                    log.Info("GetFollowMeQueueWithGroup\t this printer is Normal model, and it is a vp");
                }
                if (!isvp)
                {
                    log.Info("GetFollowMeQueueWithGroup\t this printer is Normal model, and it is a real printer");
                    // 这台机器是不是Monitor模式或者NoMonitor模式
                    List<string> followMePgroupIdLst = GetPrinterGroupsByPropPgroupid(printerEntity.PrinterGroupID);
                    // Without groups, jobs on every Normal-monitor printer that is not virtual are
                    // eligible. With groups, only the non-virtual Normal printers inside those
                    // groups count.
                    if (followMePgroupIdLst == null || followMePgroupIdLst.Count == 0)
                    {
                        log.Info("GetFollowMeQueueWithGroup\tNormal model\t this printer does not include any groups. will release all normal model printer and do not include vp print jobs");
                        // Fetches the user's jobs in queueStatus and keeps those on any
                        // non-virtual Normal-monitor printer in the whole system.
                        printQueues = PrintQueueDal.GetPrintQueue(queueStatus, userName);

                        var vps = PrintersBLL.GetNormalMonitorModelNotIncludeVirtualPrinters();
                        var vpids = from vp in vps
                                    select vp.PrinterID;

                        printQueues = (from p in printQueues
                                       where vpids.Contains(p.PRINTERID)
                                       select p).ToList();
                    }
                    else
                    {
                        log.Info("GetFollowMeQueueWithGroup\tNormal model\t this printer is included groups. will release in those groups all normal model printer and do not include vp print jobs");

                        // Looks up the non-virtual Normal printers of the listed groups. An empty
                        // result leaves printQueues empty.
                        List<PrintersEntity> vps = PrintersBLL.GetNormalPrintersNotIncludeVirtualPrinterByPgroupIDlst(followMePgroupIdLst);
                        if (vps.Count == 0)
                        {
                            log.Info("GetFollowMeQueueWithGroup\tNormal model\t this printer is included groups. but can not find any printers");
                        }
                        else
                        {
                            log.Info("GetFollowMeQueueWithGroup\tNormal model\t this printer is included groups and find some printers");

                            // Jobs are fetched only after printers were found, and then only those
                            // on the found printers are kept.
                            printQueues = PrintQueueDal.GetPrintQueue(queueStatus, userName);

                            var vpids = from vp in vps
                                        select vp.PrinterID;

                            printQueues = (from p in printQueues
                                           where vpids.Contains(p.PRINTERID)
                                           select p).ToList();
                        }
                    }
                }
            }

            // 4.根据打印机设置过滤打印队列
            printQueues = FilterFollowMeQueueWithModel(printQueues, printerIp);

            // 5.过滤黑白彩色打印队列
            return GetValidQueue(printQueues, printerIp);
        }

        /// <summary>
        /// 根据打印机模式过滤打印队列
        /// </summary>
        /// <param name="printQueuesSrc"></param>
        /// <param name="printerIp"></param>
        /// <returns></returns>
        private static List<PrintQueueEntity> FilterFollowMeQueueWithModel(List<PrintQueueEntity> printQueuesSrc, string printerIp)
        {
            // Re-reads the printer and its mode, so this is a second, independent filter on the
            // list from GetFollowMeQueueWithGroup. An "F" printer keeps only virtual-printer jobs,
            // and a non-virtual "N" printer keeps only jobs on non-virtual Normal-monitor
            // printers.
            List<PrintQueueEntity> printQueues = new List<PrintQueueEntity>();
            // 取打印机
            PrintersEntity printerEntity = PrintersBLL.GetPrinterByPrinterIP(printerIp);
            if (printerEntity == null)
            {
                // An unknown printer IP returns the empty list, dropping every job passed in.
                return printQueues;
            }
            // Uses the same mode rule as the caller: empty Uda03 counts as "N".
            string gloabalModel = string.IsNullOrEmpty(printerEntity.Uda03) ? "N" : printerEntity.Uda03;

            // 确定当前打印机的有效打印队列
            // FollowMe模式的打印机
            if (gloabalModel == "F")
            {
                List<PrintersEntity> vps = PrintersBLL.GetVirtualPrinters();
                var vpids = from vp in vps
                            select vp.PrinterID;

                // Every virtual printer counts here, not just those of the printer's groups. A
                // list already built from group virtual printers therefore passes through
                // unchanged.
                printQueues = (from p in printQueuesSrc
                               where vpids.Contains(p.PRINTERID)
                               select p).ToList();
                return printQueues;

            }
            // Normal模式的打印机
            if (gloabalModel == "N")
            {
                bool isVp = !string.IsNullOrEmpty(printerEntity.IsVirtualPrinter) &&
                            printerEntity.IsVirtualPrinter == "Y";
                // 虚拟打印机
                if (isVp)
                {
                    // A virtual printer in "N" mode always yields an empty list, whatever was
                    // passed in.
                    return printQueues;
                }
                else
                {
                    List<PrintersEntity> vps = PrintersBLL.GetNormalMonitorModelNotIncludeVirtualPrinters();
                    var vpids = from vp in vps
                                select vp.PrinterID;

                    // Keeps jobs on any non-virtual Normal-monitor printer, the same set the
                    // caller used when the printer has no groups.
                    printQueues = (from p in printQueuesSrc
                                   where vpids.Contains(p.PRINTERID)
                                   select p).ToList();
                }
                return printQueues;
            }
            // A mode other than "F" or "N" returns the empty list.
            return printQueues;
        }

        /// <summary>
        /// 获取有效打印队列
        /// </summary>
        /// <param name="printQueues">PrintQueue list</param>
        /// <param name="printerIp">printer ip</param>
        /// <returns>List of PrintQueue</returns>
        private static List<PrintQueueEntity> GetValidQueue(List<PrintQueueEntity> printQueues, string printerIp)
        {
            // Looks the printer up again by IP, and its server by the printer's ServerID. The
            // server is needed as the config fallback on the next step.
            PrintersEntity printerEntity = PrintersBLL.GetPrinterByPrinterIP(printerIp);
            ServersEntity se = ServersBLL.GetServerByServerID(printerEntity.ServerID);
            List<PrintQueueEntity> temp = new List<PrintQueueEntity>();

            // The printer's own ConfigID is tried first. The server's ConfigID is used only when
            // the printer's lookup returns null.
            ConfigFunctionEntity config = ConfigsBLL.GetConfigFunctionByConfigID(printerEntity.ConfigID) ??
                                          ConfigsBLL.GetConfigFunctionByConfigID(se.ConfigID);
            // With no config at either level, the input list is returned unchanged and nothing is
            // logged.
            if (config != null)
            {
                foreach (PrintQueueEntity pq in printQueues)
                {
                    // A COLOR of "C" counts as colour and any other value counts as mono. For
                    // example, ColorPrint "N" and MonoPrint "Y" applied to jobs [C, M, M] keep the
                    // two M jobs and log 1 dropped job.
                    if (config.ColorPrint == "N" && pq.COLOR == "C")
                        continue;
                    if (config.MonoPrint == "N" && pq.COLOR != "C")
                        continue;
                    temp.Add(pq);
                }
                // The number of dropped jobs is logged only when it is above zero.
                int drop = printQueues.Count - temp.Count;
                if (drop > 0)
                {
                    log.Info(String.Format("{0} jobs have been filtered by printer function, printer IP {1}", drop.ToString(), printerIp));
                }
                // The filtered result is a new list; the list passed in is not changed.
                return temp;
            }

            return printQueues;
        }

        /// <summary>
        /// 获取跟随打印和刷卡打印的任务
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns>打印队列列表</returns>
        public static List<PrintQueueEntity> GetFollowMeAndCardReleasePrintJobs(string userName)
        {
            // Passes "CF" to the DAL as a single status together with the user name. This is the
            // same string GetFollowMeQueueWithGroup receives from the card callers.
            return PrintQueueDal.GetPrintQueue("CF", userName);
        }

        /// <summary>
        /// 获取跟随打印和刷卡打印的任务
        /// </summary>
        /// <returns></returns>
        public static List<PrintQueueEntity> GetFollowMeAndCardReleasePrintJobs()
        {
            // The same "CF" query for all users.
            return PrintQueueDal.GetPrintQueue("CF");
        }

        /// <summary>
        /// 根据打印队列ID获得打印队列
        /// </summary>
        /// <param name="queueID">打印队列ID</param>
        /// <returns>打印队列实体</returns>
        public static PrintQueueEntity GetPrintQueueByID(string queueID)
        {
            // A primary-key lookup on QUEUE_ID through CommonDal. DeletePrintQueues,
            // ReleaseClientJob, AuditJobs, DenyPrintQueues and the Follow Me ID overloads all
            // resolve IDs through this lookup.
            return CommonDal.GetEntityByKey<PrintQueueEntity>(queueID);
        }

        /// <summary>
        /// 根据打印服务器名称和打印任务ID获得打印队列
        /// </summary>
        /// <param name="serverName">打印服务器名称</param>
        /// <param name="jobID">打印作业ID</param>
        /// <returns>打印队列实体</returns>
        public static PrintQueueEntity GetPrintQueueByServerNameAndJobID(string serverName, string jobID)
        {
            // The DAL may return several rows. The first one is taken, and an empty result gives
            // null.
            List<PrintQueueEntity> printQueues = PrintQueueDal.GetPrintQueueByServerNameAndJobID(serverName, jobID);
            if (printQueues.Count() > 0)
            {
                return printQueues.First();
            }
            return null;
        }

        /// <summary>
        /// 根据打印服务器名称和GUID获得打印队列
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="strGuid"></param>
        /// <returns></returns>
        public static PrintQueueEntity GetPrintQueueByServerNameAndGUID(string serverName, string strGuid)
        {
            // Scans the whole table in memory. The server names are compared after lowercasing
            // both sides, and QUEUE_ID is compared as a string against strGuid.
            var result = from printQueue in GetPrintQueue()
                         where printQueue.PRINT_SERVER.ToLower() == serverName.ToLower()
                         && printQueue.QUEUE_ID.ToString() == strGuid
                         select printQueue;

            // Count() and then First() enumerate the query twice over the loaded list; null is
            // returned when nothing matches.
            if (result.Count() > 0)
            {
                return result.First();
            }
            return null;
        }

        /// <summary>
        /// 根据打印服务器名称, 打印任务ID，提交时间（用户本地时间）获得打印队列
        /// </summary>
        /// <param name="serverName">打印服务器名称</param>
        /// <param name="jobID">打印作业ID</param>
        /// <returns>打印队列实体</returns>
        public static PrintQueueEntity GetPrintQueueByServerNameAndJobIDSubmitTime(string serverName, string jobID, DateTime submitTime)
        {
            // Matching also uses the submit time; as above, the first row wins and an empty result
            // gives null.
            List<PrintQueueEntity> printQueues = PrintQueueDal.GetPrintQueueByServerNameAndJobIDSubmitTime(serverName, jobID, submitTime);
            if (printQueues.Count() > 0)
            {
                return printQueues.First();
            }
            return null;
        }

        /// <summary>
        /// 修改打印队列
        /// </summary>
        /// <param name="printQueueEntity">要修改的打印队列</param>
        public static void UpdatePrintQueue(PrintQueueEntity printQueueEntity)
        {
            // Updating and inserting both call SaveEntity, so the two methods behave the same
            // here.
            CommonDal.SaveEntity(printQueueEntity);
        }

        /// <summary>
        /// 增加打印队列
        /// </summary>
        /// <param name="printQueueEntity">要增加的打印队列</param>
        public static void InsertPrintQueue(PrintQueueEntity printQueueEntity)
        {
            // SavePrintQueue calls this with a newly built entity whose QUEUE_ID is the job's own
            // ID.
            CommonDal.SaveEntity(printQueueEntity);
        }
        #endregion GetPrintQueue

        /// <summary>
        ///     得到User下的JobList
        /// </summary>
        /// <param name="userId">user.userId</param>
        /// <returns>xml数据</returns>
        public static string GetJobListByUser(string userId)
        {
            // userId must parse as an int. The list holds only the user's "F" jobs, newest first,
            // with no printer, group or colour filtering.
            UsersEntity user = UsersBLL.GetUserByID(int.Parse(userId));
            List<PrintQueueEntity> printQueues = GetFollowMeQueue(user.UserName);
            ConfigQuotaEntity quota = ConfigsBLL.GetConfigQuotaByUserId(user.UserID);
            FileList jobList;
            // Money is "U" when the quota type is "U"; otherwise it is the user's CurrentQuota as
            // text.
            jobList = new FileList
            {
                Money = (quota.QuotaType == "U") ? "U" : user.CurrentQuota.ToString(),
            };
            List<JobInfo> jobInfos = new List<JobInfo>();
            foreach (PrintQueueEntity printQueue in printQueues)
            {
                // Each job maps to a JobInfo for the XML. Pages is per copy: for example,
                // TOTAL_PAGES 12 with COPIES 3 gives "4", and COPIES 0 divides by 1. Duplex is
                // "-1" when the paper size does not support duplex, "0" for DUPLEX "S" and "1"
                // otherwise. An empty title becomes "Blank".
                jobInfos.Add(new JobInfo
                {
                    QueueId = printQueue.QUEUE_ID,
                    UserId = printQueue.USERID.ToString(),
                    FileName = (printQueue.DOCUMENT_TITLE == "") ? "Blank" : printQueue.DOCUMENT_TITLE,
                    PrintTime = printQueue.SUBMIT_TIME.ToString("yyyy/MM/dd HH:mm:ss"),
                    Pages = (printQueue.TOTAL_PAGES / ((printQueue.COPIES == 0) ? 1 : printQueue.COPIES)).ToString(),
                    Sets = printQueue.COPIES.ToString(),
                    EcoPrint = (printQueue.Uda01 == "Y") ? "1" : "0",
                    Duplex = (!CheckDuplex(printQueue.PAPER_SIZE)) ? "-1" : (printQueue.DUPLEX == "S") ? "0" : "1",
                    Save = "0"
                });
            }
            jobList.JobInfos = jobInfos;
            // The FileList, with Money and the jobs, is returned as serialized XML.
            return Utility.GetSerializerXml(jobList);
        }

        /// <summary>
        /// 得到User下的JobList
        /// </summary>
        /// <param name="userId">user.userId</param>
        /// <param name="printerIp">printer ip</param>
        /// <returns>xml数据</returns>
        public static string GetJobListByUser(string userId, string printerIp)
        {
            // Concatenates two filtered lists for the same printer: first the user's "F" jobs,
            // then the "CF" jobs. Both have gone through the group, mode and colour filters of
            // GetFollowMeQueueWithGroup.
            UsersEntity user = UsersBLL.GetUserByID(int.Parse(userId));
            List<PrintQueueEntity> printQueues = GetFollowMeQueueWithGroup(user.UserName, printerIp, "F");
            log.Info("GetJobListByUser: FollowMeQueue: " + printQueues.Count);
            var printQueues2 = GetFollowMeQueueWithGroup(user.UserName, printerIp, "CF");
            log.Info("GetJobListByUser: CardAndFollowMeQueue: " + printQueues2.Count);
            printQueues.AddRange(printQueues2);
            log.Info("GetJobListByUser: TotalQueue: " + printQueues.Count);

            // Builds Money by the same quota rule as the one-argument overload.
            ConfigQuotaEntity quota = ConfigsBLL.GetConfigQuotaByUserId(user.UserID);
            FileList jobList;
            jobList = new FileList
            {
                Money = (quota.QuotaType == "U") ? "U" : user.CurrentQuota.ToString(),
            };
            List<JobInfo> jobInfos = new List<JobInfo>();
            foreach (PrintQueueEntity printQueue in printQueues)
            {
                // Uses the same mapping as the one-argument overload, except that backslashes in
                // the title are doubled: for example, a title a\b is sent as a\\b.
                jobInfos.Add(new JobInfo
                {
                    QueueId = printQueue.QUEUE_ID,
                    UserId = printQueue.USERID.ToString(),
                    FileName = (printQueue.DOCUMENT_TITLE == "") ? "Blank" : printQueue.DOCUMENT_TITLE.Replace("\\", "\\\\"),
                    PrintTime = printQueue.SUBMIT_TIME.ToString("yyyy/MM/dd HH:mm:ss"),
                    Pages = (printQueue.TOTAL_PAGES / ((printQueue.COPIES == 0) ? 1 : printQueue.COPIES)).ToString(),
                    Sets = printQueue.COPIES.ToString(),
                    EcoPrint = (printQueue.Uda01 == "Y") ? "1" : "0",
                    Duplex = (!CheckDuplex(printQueue.PAPER_SIZE)) ? "-1" : (printQueue.DUPLEX == "S") ? "0" : "1",
                    Save = "0"
                });
            }
            jobList.JobInfos = jobInfos;
            return Utility.GetSerializerXml(jobList);
        }

        /// <summary>
        /// 检查对应的纸张是否支持双面打印
        /// </summary>
        /// <param name="paperType">纸张类型</param>
        /// <returns>True/False</returns>
        private static bool CheckDuplex(string paperType)
        {
            PaperTypes paperTypes = new PaperTypes();
            // A new PaperTypes is built for each call, and the paper type's SupportDuplex flag
            // decides the "-1" value in the job list.
            return paperTypes[paperType].SupportDuplex;
        }

        /// <summary>
        /// 获得SmartPad传递的JobList
        /// </summary>
        /// <param name="jobList">SmartPad传递的数据</param>
        /// <returns>FileList</returns>
        public static FileList SendJobList(string jobList)
        {
            try
            {
                // Parses the XML sent by the device into a FileList. Any parse exception reaches
                // the caller.
                return Utility.DeSerializerFromXml<FileList>(jobList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 设置打印队列的打印状态
        /// </summary>
        /// <param name="jobID">QUEUE_ID</param>
        /// <param name="userID">USER_ID</param>
        /// <param name="printerIP">打印机IP</param>
        public static void SetJobSendingStatus(string jobID, int userID, string printerIP)
        {
            Hashtable args = new Hashtable
            {
                { "queueId", jobID },
                { "userId", userID }
            };
            // Sends the SOAP operation setJobSendingStatus, with queueId and userId, to the
            // endpoint made by formatting Constant.EndPoint with the printer IP, under
            // Constant.NameSpace.
            WebSvcCall.QuerySoapWebService(string.Format(Constant.EndPoint, printerIP), "setJobSendingStatus", args, Constant.NameSpace);
        }

        /// <summary>
        /// 删除相应的打印队列
        /// </summary>
        /// <param name="queueIds">PrintQueueID</param>
        /// <param name="userId">User.UserID</param>
        /// <returns>XML数据</returns>
        public static string DeleteJob(string queueIds, string userId)
        {
            // An empty string skips the delete. Otherwise the IDs are split on ';' with empty
            // pieces dropped: for example, "a;;b;" gives a and b. They are denied with the note
            // "Manual Delete", and the user's refreshed Follow Me list is returned as XML.
            if (queueIds != string.Empty)
            {
                string[] strIds = queueIds.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                DenyPrintQueues(strIds.ToList(), "Manual Delete");
            }
            return GetJobListByUser(userId);
        }

        /// <summary>
        /// 得到第一个print job。
        /// 以Uda05排序
        /// </summary>
        /// <param name="printerIP"></param>
        /// <returns></returns>
        public static PrintQueueEntity GetFollowMeFirstJob(string printerIP)
        {
            // Picks status "N" jobs whose Uda03 equals the printer IP and orders them by Uda05
            // parsed as a decimal, ascending, so the smallest value comes first. Every matching
            // Uda05 must parse as a decimal.
            var printQueues = from q in GetPrintQueue()
                              where q.Uda03 == printerIP && q.QUEUE_STATUS == "N"
                              orderby decimal.Parse(q.Uda05)
                              select q;
            // null when no job in status "N" waits for this printer.
            PrintQueueEntity pq = printQueues.FirstOrDefault();
            return pq;
        }

        /// <summary>
        /// 保存打印队列
        /// </summary>
        /// <param name="printer">PrinterEntity</param>
        /// <param name="server">ServerEntity</param>
        /// <param name="group">GroupEntity</param>
        /// <param name="user">UserEntity</param>
        /// <param name="jobDetail">JobDetail</param>
        /// <param name="queueStatus">THE_QUEUE_STATUS</param>
        public static void SavePrintQueue(PrintersEntity printer, ServersEntity server, GroupsEntity group, UsersEntity user, JobDetail jobDetail, string queueStatus)
        {
            // XPS drivers get "@" as the image suffix and other drivers get "$". For example,
            // JobID "J1" gives ImgFileName "J1@.tiff" for XPS and "J1$.tiff" otherwise, while
            // RawFileName is always "J1$.prn".
            string ImgFileSuffix = jobDetail.DriverType == "XPS" ? "@" : "$";
            // True only for a Kyocera printer when the printer, the user, or the group (if the
            // user is not "N") has Follow Me on. The value is stored in Uda04, which release
            // messages send as EnableAdv.
            bool isFollowMeKyocera = printer.PrinterType == Constant.PrinterModelKyocera &&
                                     (printer.IsFollowMe == "Y" || (user.IsFollowMe == "Y" ||
                                     (user.IsFollowMe != "N" &&
                                      CommonBLL.GetGroupFollowMeSetting(group.GroupID) == "Y")));
            DateTime submitTime;
            // A submit time that does not parse falls back to the current local time.
            if (!DateTime.TryParse(jobDetail.SubmitTime, out submitTime))
            {
                submitTime = DateTime.Now;
            }
            string validClientIP = string.Empty;
            // Client IP resolution runs in this order: the job's ClientIP if it is given; else the
            // IP stored for the host name through UsersBLL; else Utility.GetIPbyHostName on the
            // host name. With no host name, the client IP stays empty.
            if (string.IsNullOrEmpty(jobDetail.ClientIP))
            {
                // 无可用的ClientIP参数
                log.Info(string.Format("[SavePrintQueue]jobid:{0}, jobDetail.HostName:{1} ->jobDetail.ClientIP is null or empty!",
                                        jobDetail.JobID,
                                        jobDetail.HostName));
                if (!string.IsNullOrEmpty(jobDetail.HostName))
                {
                    validClientIP = UsersBLL.GetClientIPByHostname(jobDetail.HostName);
                    log.Info(string.Format("[SavePrintQueue]jobid:{0},UsersBLL.GetClientIPByHostname returns ip:{1}",
                                           jobDetail.JobID,
                                            validClientIP));
                }

                // UsersBLL GetClientIPByHostname返回空的情况下
                // 再通过主机名解析获取一次
                if (string.IsNullOrEmpty(validClientIP) && !string.IsNullOrEmpty(jobDetail.HostName))
                {
                    validClientIP = Utility.GetIPbyHostName(jobDetail.HostName);
                }
            }
            else
            {
                validClientIP = jobDetail.ClientIP;
            }


            // TOTAL_PAGES stores pages times copies and Uda06 stores colour pages times copies:
            // for example, 5 pages, 3 of them colour, and 2 copies give 10 and "6". Readers divide
            // by COPIES to get back per-copy counts. Uda08 and Uda09 copy the printer's Uda03 and
            // Uda05.
            PrintQueueEntity printQueue = new PrintQueueEntity
            {
                QUEUE_ID = jobDetail.JobID,
                PRINT_SERVER = server.ServerName,
                JOB_ID = jobDetail.JobIDWindows,
                PRINTER_INDEX = 0,
                PRINTERID = printer.PrinterID,
                PRINTER_NAME = printer.PrinterName,
                COMPUTER = jobDetail.HostName,
                USERID = user.UserID,
                USER_NAME = user.UserName,
                IP = jobDetail.HostIPAddress,
                CLIENT_IP = validClientIP,
                MAC = string.Empty,
                DOCUMENT_TITLE = jobDetail.DocName,
                TOTAL_PAGES = jobDetail.Pages * jobDetail.Copies,
                COPIES = jobDetail.Copies,
                NOTIFY_NAME = string.Empty,
                PRINT_PROCESSOR = string.Empty,
                DATA_TYPE = jobDetail.DataType,
                DRIVER_NAME = string.Empty,
                SUBMIT_TIME = submitTime,
                ORIENTATION = string.Empty,
                PAPER_SIZE = jobDetail.PageSize,
                COLOR = jobDetail.Color == PageColor.Color ? "C" : "M",
                DUPLEX = jobDetail.Duplex == DuplexStatus.SimplexOrTumble ? "S" : "D",
                QUEUE_STATUS = queueStatus,
                ImgFileName = string.Format("{0}{1}.tiff", jobDetail.JobID, ImgFileSuffix),
                RawFileName = string.Format("{0}$.prn", jobDetail.JobID),
                AUDIT_BY = string.Empty,
                AUDIT_IP = string.Empty,
                AUDIT_NOTES = string.Empty,
                AUDIT_DTTM = DateTime.Now,
                Uda04 = isFollowMeKyocera ? "Y" : "N",
                Uda06 = Convert.ToString(jobDetail.ColorPages * jobDetail.Copies),
                Uda07 = jobDetail.JobType,
                Uda08 = printer.Uda03,
                Uda09 = printer.Uda05,
                Uda10 = jobDetail.DriverType,
                HasNInOne = jobDetail.HasNInOne,
                PaperSource = jobDetail.PaperSource,
                NInOne = jobDetail.NInOne,
                PageHeight = jobDetail.PageHeight,
                PageWidth = jobDetail.PageWidth,
                ActualCopies = jobDetail.Copies,
                ActualDuplex = jobDetail.Duplex,
                Orientation = jobDetail.Orientation
            };
            // The row is inserted before the lookup below, which searches by the client host name
            // used as a server name.
            InsertPrintQueue(printQueue);

            // 当使用Kyocera FollowMe功能时，若获取到的打印机对应的ServerName为localhost
            // 则需要进行也需要进行处理。
            PrintQueueEntity pqTemp = GetPrintQueueByServerNameAndJobID(jobDetail.HostName, jobDetail.JobID);
            // A row filed with the client's host name as PRINT_SERVER and the same job ID is
            // deleted after the insert.
            if (pqTemp != null)
            {
                CommonDal.DeleteEntity(pqTemp);
            }
        }

        /// <summary>
        /// 客户端的手动释放
        /// </summary>
        /// <param name="queueIds">PrintQueueID</param>
        public static void ReleaseClientJob(List<string> queueIds)
        {
            List<PrintQueueEntity> printQueues = new List<PrintQueueEntity>();

            // Each ID is resolved by key, and then every job goes through the single-job overload
            // in the same order as the IDs.
            queueIds.ForEach(q => printQueues.Add(GetPrintQueueByID(q)));

            printQueues.ForEach(ReleaseClientJob);
        }

        /// <summary>
        /// 客户端的手动释
        /// 释放不需要审核的等待打印任务，只是更改状态即可以打印
        /// </summary>
        /// <param name="printQueue">打印队列</param>
        public static void ReleaseClientJob(PrintQueueEntity printQueue)
        {
            // A status of exactly "W" sends the job as release_job, logged "P" with the note
            // "Client Release Success", and deletes its row. Any other status goes to
            // CheckPrintQueue, which removes "W" from the status, saves the row and notifies the
            // client about the next hold.
            if (printQueue.QUEUE_STATUS == "W")
            {
                string serverName = printQueue.PRINT_SERVER;
                ServersEntity auditServer = ServersBLL.GetServerByServerName(serverName);
                // Port choice: Uda08 "A" uses the server's Uda03 and anything else uses Uda02.
                // Both values must parse as int.
                int port = printQueue.Uda08 == "A" ? int.Parse(auditServer.Uda03) : int.Parse(auditServer.Uda02);
                List<PrintQueueEntity> queues = new List<PrintQueueEntity>();
                queues.Add(printQueue);
                ReleasePrintServerQueues(serverName, port, queues, "release_job", "P", "Client Release Success");
            }
            else
            {
                CheckPrintQueue(new List<PrintQueueEntity>{printQueue}, "W");
            }
        }
        #region Audit
        /// <summary>
        /// 审计任务
        /// </summary>
        /// <param name="queueIds">PrintQueueID</param>
        /// <param name="auditUser">管理员用户名</param>
        /// <param name="auditIp">管理员IP</param>
        /// <param name="auditNote">批注</param>
        /// <param name="auditFlg">任务状态 D/R by Audit, P by Print screen</param>
        /// <param name="keyWordsAudit"></param>
        public static void AuditJobs(List<string> queueIds, string auditUser, string auditusrname, string auditIp, string auditNote, string auditFlg, bool keyWordsAudit = false)
        {
            List<PrintQueueEntity> printQueues = new List<PrintQueueEntity>();
            // IDs that do not resolve add null entries, which the q != null filters below leave
            // out of both groups.
            queueIds.ForEach(q => printQueues.Add(GetPrintQueueByID(q)));

            IEnumerable<PrintQueueEntity> printQueuesLpr = from q in printQueues
                                                           where q != null && q.Uda08 == "A"
                                                           select q;

            // Jobs are split by Uda08: "A" jobs use their server's Uda03 port, and the others use
            // Uda02. Within each split there is one AuditJob call per distinct PRINT_SERVER; for
            // example, jobs on S1, S1 and S2 give two calls.
            printQueuesLpr.Select(q => q.PRINT_SERVER).Distinct().ToList().
                ForEach(q => AuditJob(from x in printQueuesLpr where x.PRINT_SERVER == q
                                      select x, q, int.Parse(ServersBLL.GetServerByServerName(q).Uda03), auditUser,auditusrname, auditIp, auditNote, auditFlg, keyWordsAudit));

            IEnumerable<PrintQueueEntity> printQueuesNormal = from q in printQueues
                                                              where q != null && q.Uda08 != "A"
                                                              select q;

            // The same grouping for jobs whose Uda08 is not "A", with the port read from each
            // server's Uda02.
            printQueuesNormal.Select(q => q.PRINT_SERVER).Distinct().ToList().
                ForEach(q => AuditJob(from x in printQueuesNormal
                                      where x.PRINT_SERVER == q
                                      select x, q, int.Parse(ServersBLL.GetServerByServerName(q).Uda02), auditUser, auditusrname, auditIp, auditNote, auditFlg, keyWordsAudit));
        }

        /// <summary>
        /// 对打印文件进行审计并通知打印服务器
        /// </summary>
        /// <param name="printQueues">打印队列</param>
        /// <param name="serverName">打印服务器名称</param>
        /// <param name="port">端口</param>
        /// <param name="auditUser">管理员名称</param>
        /// <param name="auditIp">管理员IP</param>
        /// <param name="auditNote">批注</param>
        /// <param name="auditFlg">审计结果（D为拒绝）</param>
        private static void AuditJob(IEnumerable<PrintQueueEntity> printQueues, string serverName, int port, string auditUser,string auditusrname, string auditIp, string auditNote, string auditFlg, bool keyWordsAudit = false)
        {
            if (auditFlg == "D")
            {
                // Rejection sends every job as delete_job, logged "D" with the audit note and the
                // auditor's name and IP, and deletes the rows.
                ReleasePrintServerQueues(serverName, port, printQueues, "delete_job", "D", auditNote, null, auditUser, auditIp);
            }
            else
            {
                UsersBLL.GetUserByName(auditUser);
                // Approval sends only jobs whose status is exactly "A" as release_job. Jobs with a
                // compound status go to CheckPrintQueue, which removes the "A", saves the row and
                // starts the next hold's notices.
                var temp = from q in printQueues
                            where q.QUEUE_STATUS == "A"
                            select q;
                if (temp.Count() > 0)
                {
                    ReleasePrintServerQueues(serverName, port, temp, "release_job", "P", auditNote, null, auditUser, auditIp);
                }
                CheckPrintQueue(from q in printQueues
                                where q.QUEUE_STATUS != "A"
                                select q, "A", auditUser, auditIp, false);
            }

            string message = string.Empty;
            string clientMessage = string.Empty;
            // English is only the starting language; each message below is formatted in its
            // recipient's ClientLanguage.
            ResHelper res = new ResHelper("ENG");
            Dictionary<string, string> ClientIPList = new Dictionary<string, string>();
            Dictionary<string, List<ClientAuditResultMsg>> ClientMsgList = new Dictionary<string, List<ClientAuditResultMsg>>();
            #region 通知客户端比较多次，需要先获取客户端IP等信息
            List<string> userNameList = printQueues.Select(q => q.USER_NAME).Distinct().ToList();
            foreach (var qitem in userNameList)
            {
                ClientMsgList.Add(qitem, new List<ClientAuditResultMsg>());
                // Each distinct user gets one client IP: the first non-empty CLIENT_IP among that
                // user's jobs, otherwise the ClientIP on the user record. A user name with no
                // record gets no entry.
                List<string> ipList = printQueues.Where(q => q.USER_NAME == qitem && !String.IsNullOrEmpty(q.CLIENT_IP)).Select(p => p.CLIENT_IP).Distinct().ToList();
                if (ipList == null || ipList.Count == 0)
                {
                    UsersEntity userTemp = UsersBLL.GetUserByName(qitem);
                    if (userTemp != null)
                    {
                        ClientIPList.Add(qitem, userTemp.ClientIP);
                    }
                }
                else
                {
                    ClientIPList.Add(qitem, ipList[0]);
                }
            }

            Dictionary<string, List<ClientAuditResultMsg>> ClientMsgListAdmin = new Dictionary<string, List<ClientAuditResultMsg>>();
            ResHelper resAdmin = new ResHelper("ENG");
            #endregion

            foreach (var q in printQueues)
            {
                // Builds one message for the owner of each job and one for each admin returned for
                // that owner. A job whose user name has no record gets no messages.
                UsersEntity user = UsersBLL.GetUserByName(q.USER_NAME);
                if (user != null)
                {
                    if (auditFlg == "D")
                    {
                        res = new ResHelper(user.ClientLanguage);
                        // Message 19 is filled with the document title, the auditor's display name
                        // and the audit note.
                        message = string.Format(res.GetString("ClientMsg_Message19"), q.DOCUMENT_TITLE, auditusrname, auditNote);
                        ClientAuditResultMsg carm = new ClientAuditResultMsg();
                        carm.Title = res.GetString("ClientMsg_PrintError");
                        carm.Body = message;
                        carm.AuditBy = auditUser;
                        carm.PrintBy = q.USER_NAME;
                        carm.FunctionGuid = q.QUEUE_ID;
                        ClientMsgList[q.USER_NAME].Add(carm);
                        var userAdminList = CommonBLL.GetAllAdminUserByCurUser(q.USER_NAME);
                        // The auditor is taken out of the admin list, so the person who made the
                        // decision is not sent a copy of it.
                        if (userAdminList.ContainsKey(auditUser))
                        {
                            userAdminList.Remove(auditUser);
                        }
                        if (userAdminList != null && userAdminList.Count > 0)
                        {
                            //通知管理员：任务审批被拒绝。
                            foreach (var itemAdmin in userAdminList)
                            {
                                resAdmin = new ResHelper(itemAdmin.Value.ToString());
                                // The admin text names the owner by full name when one is set,
                                // otherwise by user name, followed by the title, auditor and note.
                                clientMessage = string.Format(resAdmin.GetString("ClientMsg_Message20"), string.IsNullOrEmpty(user.UserFullName) ? q.USER_NAME : user.UserFullName, q.DOCUMENT_TITLE, auditusrname, auditNote);
                                ClientAuditResultMsg carmAdmin = new ClientAuditResultMsg();
                                carmAdmin.Title = string.Empty;
                                carmAdmin.Body = clientMessage;
                                carmAdmin.AuditBy = auditUser;
                                carmAdmin.PrintBy = q.USER_NAME;
                                carmAdmin.FunctionGuid = q.QUEUE_ID;
                                // Admin messages are collected under each admin's key, so an admin
                                // over several owners gets all of them in one later call.
                                if (ClientMsgListAdmin.ContainsKey(itemAdmin.Key))
                                {
                                    ClientMsgListAdmin[itemAdmin.Key].Add(carmAdmin);
                                }
                                else
                                {
                                    ClientMsgListAdmin.Add(itemAdmin.Key, new List<ClientAuditResultMsg>());
                                    ClientMsgListAdmin[itemAdmin.Key].Add(carmAdmin);
                                }
                            }
                        }
                    }
                    else
                    {
                        res = new ResHelper(user.ClientLanguage);
                        // Message 17 for approval takes only the title and the auditor's display
                        // name.
                        message = string.Format(res.GetString("ClientMsg_Message17"), q.DOCUMENT_TITLE, auditusrname);
                        ClientAuditResultMsg carm = new ClientAuditResultMsg();
                        carm.Title = string.Empty;
                        carm.Body = message;
                        carm.AuditBy = auditUser;
                        carm.PrintBy = q.USER_NAME;
                        carm.FunctionGuid = q.QUEUE_ID;
                        ClientMsgList[q.USER_NAME].Add(carm);
                        var userAdminList = CommonBLL.GetAllAdminUserByCurUser(q.USER_NAME);
                        if (userAdminList.ContainsKey(auditUser))
                        {
                            userAdminList.Remove(auditUser);
                        }
                        if (userAdminList != null && userAdminList.Count > 0)
                        {
                            //通知管理员：任务审批被接受
                            foreach (var itemAdmin in userAdminList)
                            {
                                resAdmin = new ResHelper(itemAdmin.Value.ToString());
                                // The approval text for admins is message 18, with the owner's
                                // full or user name, the title and the auditor.
                                clientMessage = string.Format(resAdmin.GetString("ClientMsg_Message18"), string.IsNullOrEmpty(user.UserFullName) ? q.USER_NAME : user.UserFullName, q.DOCUMENT_TITLE, auditusrname);
                                ClientAuditResultMsg carmAdmin = new ClientAuditResultMsg();
                                carmAdmin.Title = string.Empty;
                                carmAdmin.Body = clientMessage;
                                carmAdmin.AuditBy = auditUser;
                                carmAdmin.PrintBy = q.USER_NAME;
                                carmAdmin.FunctionGuid = q.QUEUE_ID;
                                if (ClientMsgListAdmin.ContainsKey(itemAdmin.Key))
                                {
                                    ClientMsgListAdmin[itemAdmin.Key].Add(carmAdmin);
                                }
                                else
                                {
                                    ClientMsgListAdmin.Add(itemAdmin.Key, new List<ClientAuditResultMsg>());
                                    ClientMsgListAdmin[itemAdmin.Key].Add(carmAdmin);
                                }
                            }
                        }
                    }
                }
            }

            #region 通知客户端
            // One call per user sends all of that user's messages together, to the client IP
            // chosen above, with port 8083.
            foreach (var item in ClientMsgList)
            {
                //客户端消息,发送所有与该用户有关的审批消息，不能有使用量info
                CommonBLL.ShowClientAuditResultMsg(item.Key, ClientIPList[item.Key], item.Value, 8083);
            }

            // One call per admin key sends that admin's collected messages, with port 8083.
            foreach (var item in ClientMsgListAdmin)
            {
                //客户端消息,发送所有与该用户有关的审批消息，不能有使用量info,发送给该用户的所有Group里的管理员
                CommonBLL.ShowClientAuditResultMsgToAdmin(item.Key, ClientMsgListAdmin[item.Key], 8083);
            }
            #endregion 通知客户端
            ClientMsgList.Clear();
            ClientMsgListAdmin.Clear();

            #region 发送邮件
            foreach (var q in printQueues)
            {
                // COPIES 0 is set to 1 on the entity itself before the page counts are taken. For
                // example, TOTAL_PAGES 8, COPIES 2 and COLOR "M" give 4 black pages and 0 colour
                // pages.
                if (q.COPIES == 0) q.COPIES = 1;
                int blackPages = (q.COLOR == "C" ? 0 : q.TOTAL_PAGES / ((q.COPIES == 0) ? 1 : q.COPIES));
                int colorPages = (q.COLOR != "C" ? 0 : q.TOTAL_PAGES / ((q.COPIES == 0) ? 1 : q.COPIES));
                NotifyHelper notifyHelper = new NotifyHelper("5", q.PRINTER_NAME, q.COMPUTER, q.USER_NAME,
                                                       q.DOCUMENT_TITLE, q.SUBMIT_TIME,
                                                       q.PAPER_SIZE, q.DUPLEX, blackPages, colorPages, q.COPIES, auditNote, auditusrname, auditNote);

                //重置邮件内容，使其能够邮件通知管理员对某一个打印任务的提交者进行了拒绝
                var optionNotify = OptionBLL.GetOptionNotifyByNotifyAt("5");
                // For every job, the stored notify template for "5" is rewritten so that the
                // generic and the opposite placeholders both become the one matching this
                // decision. The template is saved back before the send thread starts.
                string notifyText = optionNotify.NofityText;
                if (auditFlg == "D")
                {
                    //管理员拒绝打印
                    notifyText = notifyText.Replace("%ManualAuditResult%", "%AuditResultRefused%");
                    notifyText = notifyText.Replace("%AuditResultAllowed%", "%AuditResultRefused%");
                }
                else
                {
                    notifyText = notifyText.Replace("%ManualAuditResult%", "%AuditResultAllowed%");
                    notifyText = notifyText.Replace("%AuditResultRefused%", "%AuditResultAllowed%");
                }
                optionNotify.NofityText = notifyText;
                OptionBLL.UpdateOptionNotify(optionNotify);

                // Each mail goes out on its own new thread and is not awaited. An approval also
                // starts a second mail of kind "2".
                Thread thread2 = new Thread(notifyHelper.Send);
                thread2.Start();

                //审计通过
                if (auditFlg != "D")
                {
                    NotifyHelper notifyHelper2 = new NotifyHelper("2", q.PRINTER_NAME, q.COMPUTER, q.USER_NAME,
                   q.DOCUMENT_TITLE, q.SUBMIT_TIME,
                   q.PAPER_SIZE, q.DUPLEX, blackPages, colorPages, q.COPIES, auditNote, auditusrname, auditNote);

                    Thread thread3 = new Thread(notifyHelper2.Send);
                    thread3.Start();
                }
            }
            #endregion 发送邮件
        }
        #endregion Audit

        #region HighAvailability
        /// <summary>
        /// 发送请求到Print服务以获取某台机器上等待Card Audit和Follow Me的打印队列并进行刷卡释放
        /// </summary>
        /// <param name="user">刷卡的用户</param>
        /// <param name="printer">刷卡的打印机</param>
        /// <summary>
        /// 刷卡释放: releases the card user's Card Audit jobs on the printer of the card reader.
        /// </summary>
        /// <param name="cardID">卡号</param>
        /// <param name="cardReaderIp">读卡器IP</param>
        public static void ReleaseCardAuditPrintQueue(string cardID, string cardReaderIp)
        {
            UsersEntity user = UsersBLL.GetUserByCardId(cardID);
            PrintersEntity printer = PrintersBLL.GetPrinterByCardReaderIP(cardReaderIp);
            // An unknown card, or a card reader IP that matches no printer, is logged and nothing
            // is released.
            if (user == null || printer == null)
            {
                log.Info(string.Format("ReleaseCardAuditPrintQueue: no user for card {0} or no printer for card reader {1}.", cardID, cardReaderIp));
                return;
            }
            ReleaseCardAuditJob(user, printer);
        }

        public static void ReleaseCardAuditJob(UsersEntity user, PrintersEntity printer)
        {
            log.Debug(string.Format("ReleaseCardAuditJob. user {0}, printer{1}", user.UserName, printer.PrinterIP));
            // Fetches only the user's "C" jobs on this printer, drops those the printer's
            // colour/mono config forbids, and releases the rest.
            List<PrintQueueEntity> printQueues = PrintQueueDal.GetPrintQueue("C", user.UserName, printer.PrinterID);
            printQueues = GetValidQueue(printQueues, printer.PrinterIP);
            ReleaseCardAuditJob(printQueues);
        }

        /// <summary>
        /// 根据打印队列Id进行Card Release
        /// 发送请求到Print服务以获取某台机器上等待Card Audit和Follow Me的打印队列并进行刷卡释放
        /// </summary>
        /// <param name="queuesIds">打印队列ID</param>
        public static void ReleaseCardAuditJob(List<string> queuesIds)
        {
            List<PrintQueueEntity> printQueues = new List<PrintQueueEntity>();

            // IDs are resolved by key and released together through the IEnumerable overload.
            queuesIds.ForEach(q => printQueues.Add(GetPrintQueueByID(q)));
            ReleaseCardAuditJob(printQueues);
        }

        /// <summary>
        /// 根据打印队列Id进行Card Release
        /// 发送请求到Print服务以获取某台机器上等待Card Audit和Follow Me的打印队列并进行刷卡释放
        /// </summary>
        /// <param name="printQueues">刷卡的打印队列</param>
        public static void ReleaseCardAuditJob(IEnumerable<PrintQueueEntity> printQueues)
        {
            // Empty or null input does nothing. All jobs are sent to the first job's server, with
            // the port chosen from the first job's Uda08, so one call expects jobs from one
            // server.
            if (printQueues == null || printQueues.Count() == 0)
            {
                return;
            }
            string serverName = printQueues.First().PRINT_SERVER;

            ServersEntity auditServer = ServersBLL.GetServerByServerName(serverName);

            int port = printQueues.First().Uda08 == "A" ? int.Parse(auditServer.Uda03) : int.Parse(auditServer.Uda02);

            // Sent as release_job, logged "P" with the note "Card Release Success", and the rows
            // are deleted.
            ReleasePrintServerQueues(serverName, port, printQueues, "release_job", "P", "Card Release Success");
        }

        /// <summary>
        /// 发送请求到Print服务以获取某台机器上等待Follow Me的打印队列并进行刷卡释放
        /// </summary>
        /// <param name="user">刷卡的用户</param>
        /// <param name="printer">刷卡的打印机</param>
        public static void ReleaseCardFollowMeJob(UsersEntity user, PrintersEntity printer)
        {
            log.Info(string.Format("ReleaseCardFollowMeJob. user {0}, printer{1}", user.UserName, printer.PrinterIP));
            List<PrintQueueEntity> printQueues = new List<PrintQueueEntity>();

            // Card Follow Me uses status "CF" through GetFollowMeQueueWithGroup, so the group,
            // mode and colour filters all apply before release.
            printQueues = GetFollowMeQueueWithGroup(user.UserName, printer.PrinterIP, "CF");
            if (printQueues == null || printQueues.Count == 0)
            {
                return;
            }

            // server is the first job's print server. It is named as the shared server in the move
            // messages and is compared by IsSameServer.
            ServersEntity server = ServersBLL.GetServerByServerName(printQueues.First().PRINT_SERVER);

            // With HA on, jobs are always moved in two steps. Each job is first deleted on its own
            // server without a print log (delete_job with notSavePrintLog true), then sent as
            // followme_job_HA to the card printer's server, which writes the log.
            if (OptionBLL.EnableHA())
            {
                ServersEntity printServer = ServersBLL.GetServerByServerID(printer.ServerID);

                // The Uda08 "A" jobs, ordered by submit time, use their own server's Uda03 port
                // for the delete step.
                IOrderedEnumerable<PrintQueueEntity> printQueuesLpr = from q in printQueues
                                                                      where q.Uda08 == "A"
                                                                      orderby q.SUBMIT_TIME
                                                                      select q;
                printQueuesLpr.Select(q => q.PRINT_SERVER).Distinct().ToList().
                    ForEach(q => ReleasePrintServerQueues(q, int.Parse(ServersBLL.GetServerByServerName(q).Uda03),
                    from x in printQueuesLpr where x.PRINT_SERVER == q select x,
                    "delete_job", "P", "Follow Me Print Success", printer.PrinterIP, string.Empty, string.Empty, true));

                // Runs after the delete pass, which rewrote each entity's PRINT_SERVER to the card
                // printer's server when that printer was found. The distinct names and the where
                // filter here therefore see the rewritten values. The shared message goes to
                // printServer's Uda03 port.
                printQueuesLpr.Select(q => q.PRINT_SERVER).Distinct().ToList().
                    ForEach(q => ReleasePrintServerQueuesShared(
                        server.ServerName,
                        printServer.ServerName,
                        int.Parse(printServer.Uda03),
                        from x in printQueuesLpr where x.PRINT_SERVER == q select x,
                    "followme_job_HA", "P", "Follow Me Print Success", printer.PrinterIP
                        ));

                // The non-"A" jobs repeat both steps with the Uda02 ports of their own server and
                // of the card printer's server.
                IOrderedEnumerable<PrintQueueEntity> printQueuesNormal = from q in printQueues
                                                                         where q.Uda08 != "A"
                                                                         orderby q.SUBMIT_TIME
                                                                         select q;
                printQueuesNormal.Select(q => q.PRINT_SERVER).Distinct().ToList().
                    ForEach(q => ReleasePrintServerQueues(q, int.Parse(ServersBLL.GetServerByServerName(q).Uda02),
                    from x in printQueuesNormal where x.PRINT_SERVER == q select x,
                    "delete_job", "P", "Follow Me Print Success", printer.PrinterIP, string.Empty, string.Empty, true
                    ));

                printQueuesNormal.Select(q => q.PRINT_SERVER).Distinct().ToList().
                    ForEach(q => ReleasePrintServerQueuesShared(
                        server.ServerName,
                        printServer.ServerName,
                        int.Parse(printServer.Uda02),
                        from x in printQueuesNormal where x.PRINT_SERVER == q select x,
                    "followme_job_HA", "P", "Follow Me Print Success", printer.PrinterIP
                        ));

                return;
            }
            else
            {
                // Without HA, a card printer on a different server gets the same delete-then-send
                // move, but with followme_job_shared as the message type.
                if (!IsSameServer(printer.PrinterIP, server))
                {
                    ServersEntity printServer = ServersBLL.GetServerByServerID(printer.ServerID);

                    IOrderedEnumerable<PrintQueueEntity> printQueuesLpr = from q in printQueues
                                                                          where q.Uda08 == "A"
                                                                          orderby q.SUBMIT_TIME
                                                                          select q;
                    printQueuesLpr.Select(q => q.PRINT_SERVER).Distinct().ToList().
                        ForEach(q => ReleasePrintServerQueues(q, int.Parse(ServersBLL.GetServerByServerName(q).Uda03),
                        from x in printQueuesLpr where x.PRINT_SERVER == q select x,
                        "delete_job", "P", "Follow Me Print Success", printer.PrinterIP, string.Empty, string.Empty, true));

                    printQueuesLpr.Select(q => q.PRINT_SERVER).Distinct().ToList().
                ForEach(q => ReleasePrintServerQueuesShared(
                        server.ServerName,
                        printServer.ServerName,
                        int.Parse(printServer.Uda03),
                        from x in printQueuesLpr where x.PRINT_SERVER == q select x,
                "followme_job_shared", "P", "Follow Me Print Success", printer.PrinterIP
                        ));

                    IOrderedEnumerable<PrintQueueEntity> printQueuesNormal = from q in printQueues
                                                                             where q.Uda08 != "A"
                                                                             orderby q.SUBMIT_TIME
                                                                             select q;
                    printQueuesNormal.Select(q => q.PRINT_SERVER).Distinct().ToList().
                        ForEach(q => ReleasePrintServerQueues(q, int.Parse(ServersBLL.GetServerByServerName(q).Uda02),
                        from x in printQueuesNormal where x.PRINT_SERVER == q select x,
                        "delete_job", "P", "Follow Me Print Success", printer.PrinterIP, string.Empty, string.Empty, true
                        ));

                    printQueuesNormal.Select(q => q.PRINT_SERVER).Distinct().ToList().
                        ForEach(q => ReleasePrintServerQueuesShared(
                        server.ServerName,
                        printServer.ServerName,
                        int.Parse(printServer.Uda02),
                        from x in printQueuesNormal where x.PRINT_SERVER == q select x,
                        "followme_job_shared", "P", "Follow Me Print Success", printer.PrinterIP
                        ));
                    return;

                }
                else
                {
                    // The same server needs no move: each split sends one followme_job message per
                    // distinct server, and the log is written in that single pass.
                    IOrderedEnumerable<PrintQueueEntity> printQueuesLpr = from q in printQueues
                                                                          where q.Uda08 == "A"
                                                                          orderby q.SUBMIT_TIME
                                                                          select q;
                    printQueuesLpr.Select(q => q.PRINT_SERVER).Distinct().ToList().
                        ForEach(q => ReleasePrintServerQueues(q, int.Parse(ServersBLL.GetServerByServerName(q).Uda03),
                        from x in printQueuesLpr where x.PRINT_SERVER == q select x,
                        "followme_job", "P", "Follow Me Print Success", printer.PrinterIP
                        ));

                    IOrderedEnumerable<PrintQueueEntity> printQueuesNormal = from q in printQueues
                                                                             where q.Uda08 != "A"
                                                                             orderby q.SUBMIT_TIME
                                                                             select q;
                    printQueuesNormal.Select(q => q.PRINT_SERVER).Distinct().ToList().
                        ForEach(q => ReleasePrintServerQueues(q, int.Parse(ServersBLL.GetServerByServerName(q).Uda02),
                        from x in printQueuesNormal where x.PRINT_SERVER == q select x,
                        "followme_job", "P", "Follow Me Print Success", printer.PrinterIP
                        ));
                }
            }
        }

        /// <summary>
        /// 释放用户在指定打印机下可释放的FollowMe任务，可按项目ID过滤
        /// </summary>
        /// <param name="user">UserEntity</param>
        /// <param name="printer">PrinterEntity</param>
        /// <param name="projectId">项目ID</param>
        public static void ReleaseFollowMeJob(UsersEntity user, PrintersEntity printer, string projectId = null)
        {
            List<PrintQueueEntity> printQueues = new List<PrintQueueEntity>();
            // A non-empty projectId narrows the releasable jobs to that PROJECT_ID. Null or empty
            // releases all of them.
            if (!string.IsNullOrEmpty(projectId))
            {
                log.Info(string.Format("[ReleaseFollowMeJob] projectId:{0}", projectId));
                List<PrintQueueEntity> releaseJobs = GetReleaseFollowMeJobs(user, printer);
                printQueues = releaseJobs.Where(p => p.PROJECT_ID == projectId).ToList();
            }
            else
            {
                printQueues = GetReleaseFollowMeJobs(user, printer);
            }
            if (printQueues == null || printQueues.Count == 0)
            {
                return;
            }

            // The first job's server is compared by IsSameServer and named as the shared server in
            // the move messages.
            ServersEntity server = ServersBLL.GetServerByServerName(printQueues.First().PRINT_SERVER);

            // The HA branch moves the jobs with the same delete-then-followme_job_HA steps as
            // ReleaseCardFollowMeJob and then returns.
            if (OptionBLL.EnableHA())
            {
                ServersEntity printServer = ServersBLL.GetServerByServerID(printer.ServerID);

                IOrderedEnumerable<PrintQueueEntity> printQueuesLpr = from q in printQueues
                                                                      where q.Uda08 == "A"
                                                                      orderby q.SUBMIT_TIME
                                                                      select q;
                printQueuesLpr.Select(q => q.PRINT_SERVER).Distinct().ToList().
                    ForEach(q => ReleasePrintServerQueues(q, int.Parse(ServersBLL.GetServerByServerName(q).Uda03),
                    from x in printQueuesLpr where x.PRINT_SERVER == q select x,
                    "delete_job", "P", "Follow Me Print Success", printer.PrinterIP, string.Empty, string.Empty, true));

                printQueuesLpr.Select(q => q.PRINT_SERVER).Distinct().ToList().
                    ForEach(q => ReleasePrintServerQueuesShared(
                        server.ServerName,
                        printServer.ServerName,
                        int.Parse(printServer.Uda03),
                        from x in printQueuesLpr where x.PRINT_SERVER == q select x,
                        "followme_job_HA", "P", "Follow Me Print Success", printer.PrinterIP));

                IOrderedEnumerable<PrintQueueEntity> printQueuesNormal = from q in printQueues
                                                                         where q.Uda08 != "A"
                                                                         orderby q.SUBMIT_TIME
                                                                         select q;
                printQueuesNormal.Select(q => q.PRINT_SERVER).Distinct().ToList().
                    ForEach(q => ReleasePrintServerQueues(q, int.Parse(ServersBLL.GetServerByServerName(q).Uda02),
                    from x in printQueuesNormal where x.PRINT_SERVER == q select x,
                    "delete_job", "P", "Follow Me Print Success", printer.PrinterIP, string.Empty, string.Empty, true));

                printQueuesNormal.Select(q => q.PRINT_SERVER).Distinct().ToList().
                    ForEach(q => ReleasePrintServerQueuesShared(
                        server.ServerName,
                        printServer.ServerName,
                        int.Parse(printServer.Uda02),
                        from x in printQueuesNormal where x.PRINT_SERVER == q select x,
                        "followme_job_HA", "P", "Follow Me Print Success", printer.PrinterIP));

                return;
            }

            // Without HA, a printer on a different server gets the same two steps with
            // followme_job_shared.
            if (!IsSameServer(printer.PrinterIP, server))
            {
                ServersEntity printServer = ServersBLL.GetServerByServerID(printer.ServerID);

                IOrderedEnumerable<PrintQueueEntity> printQueuesLpr = from q in printQueues
                                                                      where q.Uda08 == "A"
                                                                      orderby q.SUBMIT_TIME
                                                                      select q;
                printQueuesLpr.Select(q => q.PRINT_SERVER).Distinct().ToList().
                    ForEach(q => ReleasePrintServerQueues(q, int.Parse(ServersBLL.GetServerByServerName(q).Uda03),
                    from x in printQueuesLpr where x.PRINT_SERVER == q select x,
                    "delete_job", "P", "Follow Me Print Success", printer.PrinterIP, string.Empty, string.Empty, true));

                printQueuesLpr.Select(q => q.PRINT_SERVER).Distinct().ToList().
                    ForEach(q => ReleasePrintServerQueuesShared(
                        server.ServerName,
                        printServer.ServerName,
                        int.Parse(printServer.Uda03),
                        from x in printQueuesLpr where x.PRINT_SERVER == q select x,
                        "followme_job_shared", "P", "Follow Me Print Success", printer.PrinterIP));

                IOrderedEnumerable<PrintQueueEntity> printQueuesNormal = from q in printQueues
                                                                         where q.Uda08 != "A"
                                                                         orderby q.SUBMIT_TIME
                                                                         select q;
                printQueuesNormal.Select(q => q.PRINT_SERVER).Distinct().ToList().
                    ForEach(q => ReleasePrintServerQueues(q, int.Parse(ServersBLL.GetServerByServerName(q).Uda02),
                    from x in printQueuesNormal where x.PRINT_SERVER == q select x,
                    "delete_job", "P", "Follow Me Print Success", printer.PrinterIP, string.Empty, string.Empty, true));

                printQueuesNormal.Select(q => q.PRINT_SERVER).Distinct().ToList().
                    ForEach(q => ReleasePrintServerQueuesShared(
                        server.ServerName,
                        printServer.ServerName,
                        int.Parse(printServer.Uda02),
                        from x in printQueuesNormal where x.PRINT_SERVER == q select x,
                        "followme_job_shared", "P", "Follow Me Print Success", printer.PrinterIP));

                return;
            }

            // The same server sends one followme_job message per server and split, ordered by
            // submit time, with the print log written in that pass.
            IOrderedEnumerable<PrintQueueEntity> sameServerLpr = from q in printQueues
                                                                 where q.Uda08 == "A"
                                                                 orderby q.SUBMIT_TIME
                                                                 select q;
            sameServerLpr.Select(q => q.PRINT_SERVER).Distinct().ToList().
                ForEach(q => ReleasePrintServerQueues(q, int.Parse(ServersBLL.GetServerByServerName(q).Uda03),
                from x in sameServerLpr where x.PRINT_SERVER == q select x,
                "followme_job", "P", "Follow Me Print Success", printer.PrinterIP));

            IOrderedEnumerable<PrintQueueEntity> sameServerNormal = from q in printQueues
                                                                    where q.Uda08 != "A"
                                                                    orderby q.SUBMIT_TIME
                                                                    select q;
            sameServerNormal.Select(q => q.PRINT_SERVER).Distinct().ToList().
                ForEach(q => ReleasePrintServerQueues(q, int.Parse(ServersBLL.GetServerByServerName(q).Uda02),
                from x in sameServerNormal where x.PRINT_SERVER == q select x,
                "followme_job", "P", "Follow Me Print Success", printer.PrinterIP));
        }

        /// <summary>
        /// 刷卡登录MFP，并记录刷卡的读卡器及时间
        /// </summary>
        /// <param name="user">刷卡的用户</param>
        /// <param name="printer">刷卡的打印机</param>
        public static void LoginMfp(UsersEntity user, PrintersEntity printer)
        {
            // A null user or printer is logged and nothing is recorded.
            if (user == null || printer == null)
            {
                log.Info("LoginMfp: User or Printer is null.");
                return;
            }
            string cardId = user.CardID;
            string cardReaderUri = printer.CardReaderURI;
            // Only printers with IsCardLogin "Y" get a device login, chosen by PrinterType. The
            // card reader and time are recorded on the user afterwards, for every printer type.
            if (printer.IsCardLogin == "Y")
            {
                log.Info("LoginMfp: Printer was setted to Login.");
                if (printer.PrinterType == Constant.PrinterModelKyocera)
                {
                    UsersBLL.LoginByCardReader(cardId, cardReaderUri);
                }
                else if (printer.PrinterType == Constant.PrinterModelToshibaEb2 || printer.PrinterType == Constant.PrinterModelToshibaEb3)
                {
                    // The Toshiba login is sent to a web service URL built from the master
                    // server's primary IP. When that IP is empty, this machine's host name
                    // resolved to an IP is used instead.
                    string serverIp = OptionBLL.GetMasterServerPrimaryIp();
                    if (string.IsNullOrEmpty(serverIp))
                    {
                        serverIp = Utility.GetIPbyHostName(Dns.GetHostName());
                    }
                    string webServiceUrl = string.Format(OptionBLL.GetRegInfoEWBPath(), serverIp) + "/mdswebservice.asmx";
                    UsersBLL.LoginToshibaByCardReader(cardId, cardReaderUri, webServiceUrl);
                }
                else if (printer.PrinterType == Constant.PrinterModelKonicaMinolta)
                {
                    log.Info("LoginMfp: KonicaMinolta card login");
                    KMHelper kmHelper = new KMHelper(printer.PrinterIP, printer.KMPassword);
                    kmHelper.LoginKonicaMinoltaByCardReader(cardReaderUri, cardId);
                }
                else if (printer.PrinterType == Constant.PrinterModelSharp)
                {
                    try
                    {
                        log.Info("LoginMfp: UsersBLL.Sharp.LoginByTcpIpCardReader(cardReaderIp:" + cardReaderUri + ")");
                        // Sharp login errors are logged and swallowed here, so the user record is
                        // still updated. Exceptions from the other printer types reach the caller
                        // before that update.
                        UsersBLL.Sharp.LoginByTcpIpCardReader(cardId, cardReaderUri);
                        log.Info("LoginMfp: UsersBLL.Sharp.LoginByTcpIpCardReader End");
                    }
                    catch (Exception ex)
                    {
                        log.Error("LoginMfp: UsersBLL.Sharp.LoginByTcpIpCardReader", ex);
                    }
                }
            }
            log.Info(string.Format("LoginMfp: Card user name {0}", user.UserName));
            // Uda01 holds the card reader URI and Uda02 the time, formatted yyyy/MM/dd HH:mm:ss.
            // Both are saved through UpdateUser.
            user.Uda01 = cardReaderUri;
            user.Uda02 = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            UsersBLL.UpdateUser(user);
        }

        /// <summary>
        /// 刷卡释放用户及其代理用户的Card Audit和Follow Me任务
        /// </summary>
        /// <param name="user">刷卡的用户</param>
        /// <param name="printer">刷卡的打印机</param>
        public static void ReleaseCardAuditAndFollowMeJobs(UsersEntity user, PrintersEntity printer)
        {
            // ToUpper lets "y" count as "Y". Any other value stops both the card audit release and
            // the Follow Me release.
            if (printer.IsCardAudit.ToUpper() != "Y")
            {
                log.Info("ReleaseCardAuditAndFollowMeJobs printer:" + printer.PrinterName + "," + printer.PrinterIP + ", IsCardAudit is" + printer.IsCardAudit + " , can not card release.");
                return;
            }
            try
            {
                // Card Audit jobs are released for the user first, then for each user returned by
                // UserAgentsBLL for this user's ID. An exception stops the remaining users in this
                // step, but it is logged and the Follow Me step still runs.
                ReleaseCardAuditJob(user, printer);
                List<UsersEntity> agentUsers = UserAgentsBLL.GetUsersEntitiesWithAgentsByAgentUserId(user.UserID);
                log.Info(string.Format("ReleaseCardAuditAndFollowMeJobs for agents begin. user {0}, printer{1}", user.UserName, printer.PrinterIP));
                foreach (UsersEntity agentUser in agentUsers)
                {
                    log.Info(string.Format("ReleaseCardAuditAndFollowMeJobs for agents. user {0}, printer{1}", agentUser.UserName, printer.PrinterIP));
                    ReleaseCardAuditJob(agentUser, printer);
                }
                log.Info(string.Format("ReleaseCardAuditAndFollowMeJobs for agents end. user {0}, printer{1}", user.UserName, printer.PrinterIP));
            }
            catch (Exception ex)
            {
                log.Info("ReleaseCardAuditAndFollowMeJobs release card audit job Execute Error!", ex);
            }

            // Follow Me release runs only when the printer's IsFollowMe is exactly "Y", in the
            // same user-then-agents order, with its own catch.
            if (printer.IsFollowMe == "Y")
            {
                try
                {
                    ReleaseCardFollowMeJob(user, printer);
                    List<UsersEntity> agentUsers = UserAgentsBLL.GetUsersEntitiesWithAgentsByAgentUserId(user.UserID);
                    log.Info(string.Format("ReleaseCardAuditAndFollowMeJobs for agents begin. user {0}, printer{1}", user.UserName, printer.PrinterIP));
                    foreach (UsersEntity agentUser in agentUsers)
                    {
                        log.Info(string.Format("ReleaseCardAuditAndFollowMeJobs for agents. user {0}, printer{1}", agentUser.UserName, printer.PrinterIP));
                        ReleaseCardFollowMeJob(agentUser, printer);
                    }
                    log.Info(string.Format("ReleaseCardAuditAndFollowMeJobs for agents end. user {0}, printer{1}", user.UserName, printer.PrinterIP));
                }
                catch (Exception ex)
                {
                    log.Info("ReleaseCardAuditAndFollowMeJobs release card follow me Execute Error!", ex);
                }
            }
        }

        /// <summary>
        /// 根据用户名、打印机获取用户在打印机下的可释放打印队列
        /// 当前逻辑只支持Follow Me 及 FollowMe And Card Release
        /// </summary>
        /// <param name="user">UserEntity</param>
        /// <param name="printer">PrinterEntity</param>
        /// <returns>符合要求的打印队列</returns>
        public static List<PrintQueueEntity> GetReleaseFollowMeJobs(UsersEntity user, PrintersEntity printer)
        {
            log.Info(string.Format("[GetReleaseFollowMeJobs] user:{0}, printer:{1}", user.UserName, printer.PrinterName));

            // Unlike GetFollowMeQueueWithGroup, this looks only at status "F", ignores the
            // printer's mode, and checks no Follow Me flag on the user.
            List<PrintQueueEntity> printQueues = new List<PrintQueueEntity>();
            // 在此方法的代码逻辑中不验证用户是否开启了FollowMe
            {
                // 1.Follow Me模式打印机列表
                List<string> followMePgroupIdLst = GetPrinterGroupsByPropPgroupid(printer.PrinterGroupID);

                // 2.是否ajax打印机见有组这一概念，假定不属于任何组
                //   则获得所有虚拟打印机对应的FollowMe任务
                if (followMePgroupIdLst == null || followMePgroupIdLst.Count == 0)
                {
                    log.Info("[GetReleaseFollowMeJobs] printer group list count is 0");

                    // With no groups, every one of the user's "F" jobs, on any printer, can be
                    // released here.
                    printQueues = PrintQueueDal.GetPrintQueue("F", user.UserName);

                    if (printQueues != null)
                    {
                        log.Info("[GetReleaseFollowMeJobs] printQueues.count :" + printQueues.Count);
                    }
                }
                else
                {
                    log.Info("[GetReleaseFollowMeJobs] printer group list count:" + followMePgroupIdLst.Count);

                    // 3.是否为ajax
                    //   获得属于相同的组中，所有虚拟打印机对应的FollowMe任务
                    List<PrintersEntity> vps = PrintersBLL.GetVirtualPrintersByPgroupIDlst(followMePgroupIdLst)
                                                            .Where(p => p.ServerID == printer.ServerID)
                                                            .ToList();
                    // Only virtual printers of the listed groups that are on this printer's server
                    // count. When there are none, jobs on any printer of those groups are taken
                    // instead.
                    if (vps == null || vps.Count == 0)
                    {
                        log.Info("[GetReleaseFollowMeJobs] virtual printer list count is 0");

                        List<PrintersEntity> printersByPropGrppid = new List<PrintersEntity>();
                        foreach (string propGrppid in followMePgroupIdLst)
                        {
                            // Each group ID must parse as an int. Groups without printers add
                            // nothing.
                            List<PrintersEntity> printersBygrppid = PrintersBLL.GetPrintersByPgroupID(int.Parse(propGrppid));
                            if (printersBygrppid != null && printersBygrppid.Count > 0)
                            {
                                printersByPropGrppid.AddRange(printersBygrppid);
                            }
                        }

                        if (printersByPropGrppid == null || printersByPropGrppid.Count == 0)
                        {
                            log.Info("[GetReleaseFollowMeJobs] same printer groupid printers count is 0, returns printQueues.count :" + printQueues.Count);
                            // With no printers in any listed group, the empty list is returned
                            // before the colour filter.
                            return printQueues;
                        }

                        List<PrintQueueEntity> printQueuesTmp = PrintQueueDal.GetPrintQueue("F", user.UserName);
                        // Distinct on the printers keeps a printer listed under two groups from
                        // adding its jobs twice, when the two entities compare equal.
                        printersByPropGrppid = printersByPropGrppid.Distinct().ToList();

                        foreach (PrintersEntity pitem in printersByPropGrppid)
                        {
                            List<PrintQueueEntity> printQueuesPitem = printQueuesTmp.Where(p => p.PRINTERID == pitem.PrinterID).ToList();
                            if (printQueuesPitem != null && printQueuesPitem.Count > 0)
                            {
                                printQueues.AddRange(printQueuesPitem);
                            }
                        }
                        if (printQueues != null)
                        {
                            log.Info("[GetReleaseFollowMeJobs] printQueues.count :" + printQueues.Count);
                        }
                    }
                    else
                    {
                        log.Info("[GetReleaseFollowMeJobs] virtual printer list count:" + vps.Count);

                        foreach (var vitem in vps)
                        {
                            // The "F" list is fetched again for each virtual printer, and each
                            // pass keeps only that printer's jobs. The result is grouped by
                            // virtual printer, in the order of vps.
                            List<PrintQueueEntity> printQueuesTmp = PrintQueueDal.GetPrintQueue("F", user.UserName);
                            List<PrintQueueEntity> printQueuesVitem = printQueuesTmp.Where(p => p.PRINTERID == vitem.PrinterID).ToList();
                            if (printQueuesVitem != null && printQueuesVitem.Count > 0)
                            {
                                printQueues.AddRange(printQueuesVitem);
                            }
                        }

                        if (printQueues != null)
                        {
                            log.Info("[GetReleaseFollowMeJobs] printQueues.count :" + printQueues.Count);
                        }
                    }
                }
            }

            // The printer's colour/mono config is applied last, to whichever list was built.
            printQueues = GetValidQueue(printQueues, printer.PrinterIP);
            if (printQueues != null)
            {
                log.Info("[GetReleaseFollowMeJobs] returns printQueues.count :" + printQueues.Count);
            }
            return printQueues;
        }

        /// <summary>
        /// 特定字符串切割为list
        /// </summary>
        /// <param name="pgid">1,2,3</param>
        /// <returns>list(1,2,3)</returns>
        public static List<string> GetPrinterGroupsByPropPgroupid(string pgid)
        {
            List<string> spilitLst = new List<string>();
            // Splits on commas and skips empty pieces: for example, "1,,2," gives ["1","2"]. Null
            // or empty gives an empty list, which callers read as no groups. The pieces are not
            // trimmed, so "1, 2" keeps " 2".
            if (string.IsNullOrEmpty(pgid))
            {
                return spilitLst;
            }
            string[] spilit = pgid.Split(new char[] { ',' });
            foreach (string sitem in spilit)
            {
                if (string.IsNullOrEmpty(sitem) || sitem == ",") continue;
                spilitLst.Add(sitem);
            }
            return spilitLst;
        }

        /// <summary>
        /// 根据打印队列ID和打印机ID进行FollowMe
        /// 不需要控制前一菜单
        /// </summary>
        /// <param name="jobId">打印队列ID</param>
        /// <param name="printerIp">打印机IP</param>
        public static void ReleaseFollowMeJob(string jobId, string printerIp)
        {
            log.Info(string.Format("ReleaseFollowMeJob. jobID={0}, printerIP={1}", jobId, printerIp));

            PrintQueueEntity printQueue = GetPrintQueueByID(jobId);
            // The target printer IP is written into Uda03 on the entity. The same-server branch
            // passes it on as printerIp, and the release then deletes the row.
            printQueue.Uda03 = printerIp;
            ServersEntity server = ServersBLL.GetServerByServerName(printQueue.PRINT_SERVER);

            // Port choice: Uda08 "A" uses the job's server Uda03 and anything else Uda02.
            int port = printQueue.Uda08 == "A" ? int.Parse(server.Uda03) : int.Parse(server.Uda02);

            if (OptionBLL.EnableHA())
            {
                PrintersEntity printServer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                ServersEntity sharedServer = ServersBLL.GetServerByServerID(printServer.ServerID);
                // HA: the job is deleted on its own server with status "D" and no log, then sent
                // as followme_job_HA to the server of the printer at printerIp. This overload uses
                // that server's Uda02 port for every job, logged "P" with the note WAITMFP.
                ReleasePrintServerQueues(server.ServerName, port, new List<PrintQueueEntity> { printQueue }, "delete_job", "D", "", printerIp, string.Empty, string.Empty, true);
                ReleasePrintServerQueuesShared(server.ServerName, sharedServer.ServerName, int.Parse(sharedServer.Uda02), new List<PrintQueueEntity> { printQueue }, "followme_job_HA", "P", "WAITMFP", printerIp);
                return;
            }
            else
            {
                if (!IsSameServer(printerIp, server))
                {
                    PrintersEntity printServer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                    ServersEntity sharedServer = ServersBLL.GetServerByServerID(printServer.ServerID);
                    // Without HA and on a different server, the job takes the same two steps with
                    // followme_job_shared.
                    ReleasePrintServerQueues(server.ServerName, port, new List<PrintQueueEntity> { printQueue }, "delete_job", "D", "", printerIp, string.Empty, string.Empty, true);
                    ReleasePrintServerQueuesShared(server.ServerName, sharedServer.ServerName, int.Parse(sharedServer.Uda02), new List<PrintQueueEntity> { printQueue }, "followme_job_shared", "P", "WAITMFP", printerIp);
                }
                else
                {
                    // On the same server, one followme_job message is sent to the job's own server
                    // and port, and the log is written as "P" with WAITMFP.
                    ReleasePrintServerQueues(server.ServerName, port,
                                             new List<PrintQueueEntity> { printQueue }, "followme_job",
                                             "P", "WAITMFP", printQueue.Uda03);
                }
            }
        }

        /// <summary>
        /// 根据打印队列ID和打印机ID进行FollowMe
        /// 不需要控制前一菜单
        /// </summary>
        /// <param name="jobIds">打印队列ID</param>
        /// <param name="printerIp">打印机IP</param>
        public static void ReleaseFollowMeJob(List<string> jobIds, string printerIp)
        {
            // The lookups run once here, so the delete and shared passes work on the same
            // entities.
            IEnumerable<PrintQueueEntity> printQueues = jobIds.Select(GetPrintQueueByID).ToList();
            // No IDs means nothing is sent.
            if (printQueues.Count() == 0)
            {
                return;
            }
            string printServerName = printQueues.First().PRINT_SERVER;

            ServersEntity server = ServersBLL.GetServerByServerName(printServerName);

            // The server and port come from the first job only, so all the IDs should belong to
            // one print server.
            int port = printQueues.First().Uda08 == "A" ? int.Parse(server.Uda03) : int.Parse(server.Uda02);

            if (OptionBLL.EnableHA())
            {
                PrintersEntity printServer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                ServersEntity sharedServer = ServersBLL.GetServerByServerID(printServer.ServerID);
                // HA delete-then-move for the whole list, with the shared message sent to the
                // Uda02 port of the target printer's server.
                ReleasePrintServerQueues(server.ServerName, port, printQueues, "delete_job", "D", "", printerIp, string.Empty, string.Empty, true);
                ReleasePrintServerQueuesShared(server.ServerName, sharedServer.ServerName, int.Parse(sharedServer.Uda02), printQueues, "followme_job_HA", "P", "WAITMFP", printerIp);
                return;
            }
            else
            {
                if (!IsSameServer(printerIp, server))
                {
                    PrintersEntity printServer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                    ServersEntity sharedServer = ServersBLL.GetServerByServerID(printServer.ServerID);
                    // Without HA and on a different server, the list takes the same two steps with
                    // followme_job_shared.
                    ReleasePrintServerQueues(server.ServerName, port, printQueues, "delete_job", "D", "", printerIp, string.Empty, string.Empty, true);
                    ReleasePrintServerQueuesShared(server.ServerName, sharedServer.ServerName, int.Parse(sharedServer.Uda02), printQueues, "followme_job_shared", "P", "WAITMFP", printerIp);
                }
                else
                {
                    // Same server: a single followme_job message for all the jobs.
                    ReleasePrintServerQueues(server.ServerName, port, printQueues, "followme_job", "P", "WAITMFP", printerIp);
                }
            }
        }

        /// <summary>
        /// 判断打印机是不是与Server在相同的一个服务器上
        /// 如果为带显示器的MFP则会在MFP上安装Server，依此判断其是否在一台服务器上
        /// </summary>
        /// <param name="printerIp"></param>
        /// <param name="server"></param>
        /// <returns></returns>
        private static bool IsSameServer(string printerIp, ServersEntity server)
        {
            bool sameServer = false;
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
            // Compares the ServerID of the server that owns the printer at printerIp with the
            // given server's ID. The printer and its server must both be found.
            ServersEntity serverFollowMe = ServersBLL.GetServerByServerID(printer.ServerID);
            if (serverFollowMe.ServerID == server.ServerID)
            {
                sameServer = true;
            }
            log.DebugFormat("IsSameServer {0}", sameServer.ToString());
            return sameServer;
        }

        /// <summary>
        /// 根据打印队列ID和打印机ID进行FollowMe
        /// 需要控制前一菜单
        /// </summary>
        /// <param name="printQueue">打印队列ID</param>
        /// <param name="printerIp">打印机IP</param>
        public static void ReleaseFollowMeJob(PrintQueueEntity printQueue, string printerIp)
        {
            log.DebugFormat("ReleaseFollowMeJob. printqueue {0}, printerIP {1}", printQueue.QUEUE_ID, printerIp);
            ServersEntity server = ServersBLL.GetServerByServerName(printQueue.PRINT_SERVER);

            // The port is chosen from this job's Uda08, as in the other overloads.
            int port = printQueue.Uda08 == "A" ? int.Parse(server.Uda03) : int.Parse(server.Uda02);

            if (OptionBLL.EnableHA())
            {
                PrintersEntity printServer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                ServersEntity sharedServer = ServersBLL.GetServerByServerID(printServer.ServerID);
                // HA: a delete without a log, then followme_job_HA to the target printer's server
                // on its Uda02 port.
                ReleasePrintServerQueues(server.ServerName, port, new List<PrintQueueEntity> { printQueue }, "delete_job", "D", "", printerIp, string.Empty, string.Empty, true);
                ReleasePrintServerQueuesShared(server.ServerName, sharedServer.ServerName, int.Parse(sharedServer.Uda02), new List<PrintQueueEntity> { printQueue }, "followme_job_HA", "P", "WAITMFP", printerIp);
                return;
            }
            else
            {
                if (!IsSameServer(printerIp, server))
                {
                    PrintersEntity printServer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                    ServersEntity sharedServer = ServersBLL.GetServerByServerID(printServer.ServerID);
                    // A different server without HA: the same two steps with followme_job_shared.
                    ReleasePrintServerQueues(server.ServerName, port, new List<PrintQueueEntity> { printQueue }, "delete_job", "D", "", printerIp, string.Empty, string.Empty, true);
                    ReleasePrintServerQueuesShared(server.ServerName, sharedServer.ServerName, int.Parse(sharedServer.Uda02), new List<PrintQueueEntity> { printQueue }, "followme_job_shared", "P", "WAITMFP", printerIp);
                }
                else
                {
                    // The same server sends one followme_job message to the job's own server.
                    ReleasePrintServerQueues(server.ServerName, port, new List<PrintQueueEntity> { printQueue }, "followme_job", "P", "WAITMFP", printerIp);
                }
            }
        }

        /// <summary>
        /// 根据打印队列ID和打印机ID进行FollowMe
        /// 需要控制前一菜单
        /// </summary>
        /// <param name="printQueue">打印队列ID</param>
        public static void ReleaseFollowMeJob(PrintQueueEntity printQueue)
        {
            ServersEntity server = ServersBLL.GetServerByServerName(printQueue.PRINT_SERVER);

            int port = printQueue.Uda08 == "A" ? int.Parse(server.Uda03) : int.Parse(server.Uda02);

            // Sends followme_job straight to the job's own server, with the printer IP taken from
            // the entity's Uda03. There is no HA or same-server check.
            ReleasePrintServerQueues(server.ServerName, port, new List<PrintQueueEntity> { printQueue }, "followme_job", "P", "WAITMFP", printQueue.Uda03);
        }

        /// <summary>
        /// 删除打印队列（功能同ManualDeletePrintQueues但是不保存日志记录）
        /// </summary>
        /// <param name="printQueueIds">打印队列ID</param>
        /// <param name="resultDesc">Result描述</param>
        public static void DenyPrintQueues(List<string> printQueueIds, string resultDesc)
        {
            List<PrintQueueEntity> printQueues = new List<PrintQueueEntity>();

            // IDs are resolved by key before the whole list is denied together.
            printQueueIds.ForEach(q => printQueues.Add(GetPrintQueueByID(q)));

            DenyPrintQueues(printQueues, resultDesc);
        }

        /// <summary>
        /// 删除打印队列（功能同ManualDeletePrintQueues但是不保存日志记录）
        /// </summary>
        /// <param name="printQueues">打印队列ID</param>
        /// <param name="resultDesc">Result描述</param>
        public static void DenyPrintQueues(IEnumerable<PrintQueueEntity> printQueues, string resultDesc)
        {
            // An empty list does nothing. Otherwise all jobs go to the first job's server and
            // port, are logged "D" through the manual-delete log, are posted as delete_job and
            // have their rows deleted.
            if (printQueues.Count() == 0)
            {
                return;
            }
            string printServerName = printQueues.First().PRINT_SERVER;

            ServersEntity server = ServersBLL.GetServerByServerName(printServerName);

            int port = printQueues.First().Uda08 == "A" ? int.Parse(server.Uda03) : int.Parse(server.Uda02);

            ReleasePrintServerQueues(server.ServerName, port, printQueues, "delete_job", "D", resultDesc);
        }

        /// <summary>
        /// 通知LPR并将Release消息传送到打印服务器（将打印队列记入打印日志）
        /// </summary>
        /// <param name="serverName">the server name</param>
        /// <param name="serverPort">the server port</param>
        /// <param name="printQueues">the printqueues</param>
        /// <param name="msgType">delete_job/release_job</param>
        /// <param name="status">printlog result</param>
        /// <param name="resultDesc">printlog result</param>
        /// <param name="printerIp"></param>
        /// <param name="auditUser"></param>
        /// <param name="auditIp"></param>
        /// <param name="notSavePrintLog">delete_job时不保存打印日志</param>
        private static void ReleasePrintServerQueues(string serverName, int serverPort, IEnumerable<PrintQueueEntity> printQueues, string msgType, string status, string resultDesc, string printerIp = null, string auditUser = null, string auditIp = null, bool notSavePrintLog = false)
        {
            // The connection is tested first. When the service cannot be reached, nothing else
            // happens: no log, no row delete and no message.
            if (!HttpSvcBLL.TestConnectUService(serverName, serverPort.ToString()))
            {
                log.Error(string.Format("ReleasePrintServerQueues Error.Can not connect uservice,server name is {0},port is {1}", serverName, serverPort.ToString()));
                return;
            }
            log.DebugFormat("ReleasePrintServerQueues.serverName:{0}, printerIP:{1},msgType:{2},queueStatus:{3}", serverName, printerIp, msgType, status);

            //如果非共享加载数据的情况下，且MFP有MFPSN属性，则根据Card或Office Audit完成后的MFP上的打印
            //需要处理printQueue的相应属性为D,同时FollowMe能顺利完成而能发送printlog数据
            //这个加载过程是：打印作业到client--》资源需求模式被写入打印队列--》排队等待由获得
            //（SP-CE/FM-CE/Card-CE/Card-FM-CE）--》Follow Me 释放（SP-FM/FM-FM/Card-FM-FM）--》当作业
            //分派给DataServer时（即用户发送指令到达DMFP时）FollowMe Done（SP-FM-Done/FM-FM-Done/Card-FM-FM-Done）
            //需要注意的是：只在SP-FM/FM-FM/Card-FM-FM的情况进行上述处理
            if (!string.IsNullOrEmpty(printerIp))
            {
                PrintersEntity printerEntity = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                // For followme_job to a printer that has an MFPSN, the log status becomes "D" and
                // the note "Follow Me Print Success", whatever values were passed in.
                if (printerEntity != null && !string.IsNullOrEmpty(printerEntity.MFPSN) &&
                    msgType == "followme_job")
                {
                    status = "D";
                    resultDesc = resultDesc == "Follow Me Print Success" ? resultDesc : "Follow Me Print Success";
                }
            }

            List<PQueue> queues = new List<PQueue>();
            // An empty list posts nothing.
            if (printQueues != null && printQueues.ToList().Count > 0)
            {
                // Jobs are processed oldest first by SUBMIT_TIME, and the message lists keep that
                // order.
                foreach (PrintQueueEntity printQueue in printQueues.OrderBy(p => p.SUBMIT_TIME).ToList())
                {
                    // A non-empty auditUser is stamped on each job. Otherwise the first job with
                    // an AUDIT_BY supplies it, and that value then carries over to the later jobs
                    // in the loop. auditIp follows the same rule below.
                    if (!string.IsNullOrEmpty(auditUser))
                    {
                        printQueue.AUDIT_BY = (auditUser ?? string.Empty);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(printQueue.AUDIT_BY))
                        {
                            auditUser = printQueue.AUDIT_BY;
                        }
                    }
                    if (!string.IsNullOrEmpty(auditIp))
                    {
                        printQueue.AUDIT_IP = (auditIp ?? string.Empty);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(printQueue.AUDIT_IP))
                        {
                            auditIp = printQueue.AUDIT_IP;
                        }
                    }
                    printQueue.AUDIT_NOTES = resultDesc;
                    // oldPrinterName is taken before the retarget, so the message names the
                    // printer the job was spooled on, while the log and the entity carry the
                    // target printer.
                    string oldPrinterName = printQueue.PRINTER_NAME;

                    //保存XpsBannerConfPrinterID属性，用于标准页配置文件的检索
                    printQueue.XpsBannerConfPrinterID = printQueue.PRINTERID;
                    // With a printerIp, the job is retargeted to that printer's ID, name and
                    // server. An unknown IP leaves it as spooled. The line above keeps the
                    // original printer ID in XpsBannerConfPrinterID.
                    if (!string.IsNullOrEmpty(printerIp))
                    {
                        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                        if (printer != null)
                        {
                            printQueue.PRINTERID = printer.PrinterID;
                            printQueue.PRINTER_NAME = printer.PrinterName;

                            ServersEntity printServer = ServersBLL.GetServerByServerID(printer.ServerID);
                            if (printServer != null)
                            {
                                printQueue.PRINT_SERVER = printServer.ServerName;
                            }
                        }
                    }

                    if (printQueue != null)
                    {
                        try
                        {
                            // delete_job writes its log through SavePrintLogByManualDelete unless
                            // notSavePrintLog is set. Every other type logs through SavePrintLog
                            // with 0 as the last argument.
                            if (msgType == "delete_job")
                            {
                                if (!notSavePrintLog)
                                {
                                    PrintLogsBLL.SavePrintLogByManualDelete(printQueue, status, msgType, auditUser, auditIp);
                                }
                            }
                            else
                            {
                                PrintLogsBLL.SavePrintLog(printQueue, status, auditUser, auditIp, 0);
                            }

                            PQueue pQueue = new PQueue();
                            PrintersEntity printerBasic = PrintersBLL.GetPrinterByPrinterName(printQueue.PRINTER_NAME);
                            // QueueName comes from Uda09. EnableAdv and IsSave default to "N" when
                            // Uda04 or Uda02 is empty, and PrinterIp defaults to empty.
                            pQueue = new PQueue
                            {
                                QueueName = printQueue.Uda09,
                                JobId = printQueue.QUEUE_ID,
                                JobNum = printQueue.JOB_ID,
                                FunctionGuid = printQueue.QUEUE_ID,
                                PrinterIp = printerIp ?? string.Empty,
                                PrinterName = oldPrinterName,
                                EnableAdv = string.IsNullOrEmpty(printQueue.Uda04) ? "N" : printQueue.Uda04,
                                Copies = printQueue.COPIES,
                                Duplex = printQueue.DUPLEX,
                                EcoPrint = printQueue.Uda01,
                                IsSave = string.IsNullOrEmpty(printQueue.Uda02) ? "N" : printQueue.Uda02
                            };
                            queues.Add(pQueue);

                        }
                        catch (Exception ex)
                        {
                            // A failure while logging or building the message is logged and leaves
                            // that job out of the message.
                            log.Error(string.Format("PrinterName:{0},JobID:{1},Exception:{2}", printQueue.PRINTER_NAME, printQueue.JOB_ID, ex.ToString()));
                        }
                        // The row is deleted whether or not the try block succeeded.
                        CommonDal.DeleteEntity(printQueue);
                    }
                    else
                    {
                        log.Error("PrintQueue is null.");
                    }
                }

                string json = string.Empty;
                // The message body depends on msgType. delete_job and release_job carry only the
                // job number, GUID and original printer name. An msgType matching no branch leaves
                // json empty and still posts it.
                if (msgType == "delete_job")
                {
                    log.Debug("DeleteJobs");
                    DeleteJobs deleteQueues = new DeleteJobs
                    {
                        MsgType = msgType,
                        Queues = queues.Select(q => new PDeleteQueue
                        {
                            JobNum = q.JobNum,
                            FunctionGuid = q.FunctionGuid,
                            PrinterName = q.PrinterName
                        }).ToList()
                    };
                    json = Utility.GetSerializerJson(deleteQueues);
                }
                else if (msgType == "release_job")
                {
                    log.Debug("ReleaseJobs");
                    ReleaseJobs releaseQueues = new ReleaseJobs
                    {
                        MsgType = msgType,
                        Queues = queues.Select(q => new PReleaseQueue
                        {
                            JobNum = q.JobNum,
                            FunctionGuid = q.FunctionGuid,
                            PrinterName = q.PrinterName
                        }).ToList()
                    };
                    json = Utility.GetSerializerJson(releaseQueues);
                }
                else if (msgType == "followme_job")
                {
                    log.Debug("FollowMeJobs");
                    // followme_job adds the copies, duplex, eco and save options.
                    // TargetPrinterName is the target printer's Uda10 when it is set, else its
                    // PrinterName, looked up by PrinterIp.
                    FollowMeJobs followmeQueues = new FollowMeJobs
                    {
                        MsgType = msgType,
                        Queues = queues.Select(q => new PFollowMeJobs
                        {
                            JobNum = q.JobNum,
                            FunctionGuid = q.FunctionGuid,
                            PrinterName = q.PrinterName,
                            EnableAdv = q.EnableAdv,
                            Copies = q.Copies,
                            Duplex = q.Duplex,
                            EcoPrint = q.EcoPrint,
                            PrinterIp = q.PrinterIp,
                            IsSave = q.IsSave,
                            TargetPrinterName = string.IsNullOrEmpty(PrintersBLL.GetPrinterByPrinterIP(q.PrinterIp).Uda10) ? PrintersBLL.GetPrinterByPrinterIP(q.PrinterIp).PrinterName : PrintersBLL.GetPrinterByPrinterIP(q.PrinterIp).Uda10
                        }).ToList()
                    };
                    json = Utility.GetSerializerJson(followmeQueues);
                }
                else if (msgType == "followme_job_shared" || msgType == "followme_job_HA")
                {
                    log.Debug("FollowMeJobsShared");
                    // The shared and HA types use the shared message class, but here they get only
                    // the fields PQueue holds, plus the target name.
                    FollowMeJobsShared followmeQueues = new FollowMeJobsShared
                    {
                        MsgType = msgType,
                        Queues = queues.Select(q => new PFollowMeJobsShared
                        {
                            JobNum = q.JobNum,
                            FunctionGuid = q.FunctionGuid,
                            PrinterName = q.PrinterName,
                            EnableAdv = q.EnableAdv,
                            Copies = q.Copies,
                            Duplex = q.Duplex,
                            EcoPrint = q.EcoPrint,
                            PrinterIp = q.PrinterIp,
                            IsSave = q.IsSave,
                            TargetPrinterName = string.IsNullOrEmpty(PrintersBLL.GetPrinterByPrinterIP(q.PrinterIp).Uda10) ? PrintersBLL.GetPrinterByPrinterIP(q.PrinterIp).PrinterName : PrintersBLL.GetPrinterByPrinterIP(q.PrinterIp).Uda10
                        }).ToList()
                    };
                    json = Utility.GetSerializerJson(followmeQueues);
                }
                log.DebugFormat("ReleasePrintServerQueues. {0}", json);

                HttpHelper httpHelper = new HttpHelper
                {
                    HttpUrl = string.Format(@"http://{0}:{1}/", serverName, serverPort),
                    Method = "POST",
                    Data = json
                };
                string result;
                try
                {
                    result = httpHelper.Request();
                    // The service answers with a JSON string, so success is the quoted text "Y".
                    // Any other reply marks every job's log as failed ("N"). The rows are already
                    // deleted either way.
                    if (result != "\"Y\"")
                    {
                        printQueues.Select(q => q.QUEUE_ID).ToList()
                            .ForEach(q => PrintLogsBLL.UpdatePrintLogResult(new PrintResult { JobId = q, Result = "N" }));
                    }
                }
                catch (Exception ex)
                {
                    // A request failure is logged and every job's log result is set to "N", the
                    // same as a negative reply.
                    log.Error(string.Format("ReleasePrintServerQueues request failed,server name is {0},port is {1}", serverName, serverPort), ex);
                    printQueues.Select(q => q.QUEUE_ID).ToList()
                        .ForEach(q => PrintLogsBLL.UpdatePrintLogResult(new PrintResult { JobId = q, Result = "N" }));
                }
            }
        }

        /// <summary>
        /// 通知LPR并将Release消息传送到打印服务器（将打印队列记入打印日志)
        /// </summary>
        /// <param name="sharedServerName">the shared server name</param>
        /// <param name="printServerName">the print server name</param>
        /// <param name="printServerPort">the print server port</param>
        /// <param name="printQueues">the printqueues</param>
        /// <param name="msgType">delete_job/release_job</param>
        /// <param name="status">printlog result</param>
        /// <param name="resultDesc">printlog result</param>
        /// <param name="printerIp"></param>
        /// <param name="auditUser"></param>
        /// <param name="auditIp"></param>
        private static void ReleasePrintServerQueuesShared(string sharedServerName, string printServerName, int printServerPort, IEnumerable<PrintQueueEntity> printQueues, string msgType, string status, string resultDesc, string printerIp = null, string auditUser = null, string auditIp = null)
        {
            // The connection is tested on the target print server. When it cannot be reached,
            // nothing is logged, deleted or sent.
            if (!HttpSvcBLL.TestConnectUService(printServerName, printServerPort.ToString()))
            {
                log.Error(string.Format("ReleasePrintServerQueues Error.Can not connect uservice,server name is {0},port is {1}", printServerName, printServerPort.ToString()));
                return;
            }
            log.DebugFormat("ReleasePrintServerQueues.serverName:{0}, sharedServerName:{1},printServerName:{2} ,msgType:{3},queueStatus:{4}", sharedServerName, printServerName, printerIp, msgType, status);

            //如果非共享加载数据的情况下，且MFP有MFPSN属性，则根据Card或Office Audit完成后的MFP上的打印
            //需要处理printQueue的相应属性为D,同时FollowMe能顺利完成而能发送printlog数据
            //这个加载过程是：打印作业到client--》资源需求模式被写入打印队列--》排队等待由获得
            //（SP-CE/FM-CE/Card-CE/Card-FM-CE）--》Follow Me 释放（SP-FM/FM-FM/Card-FM-FM）--》当作业
            //分派给DataServer时（即用户发送指令到达DMFP时）FollowMe Done（SP-FM-Done/FM-FM-Done/Card-FM-FM-Done）
            //需要注意的是：只在SP-FM/FM-FM/Card-FM-FM的情况进行上述处理
            if (!string.IsNullOrEmpty(printerIp))
            {
                PrintersEntity printerEntity = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                if (printerEntity != null && !string.IsNullOrEmpty(printerEntity.MFPSN) &&
                    msgType == "followme_job")
                {
                    status = "D";
                    resultDesc = resultDesc == "Follow Me Print Success" ? resultDesc : "Follow Me Print Success";
                }
            }

            List<PQueueShared> queues = new List<PQueueShared>();
            if (printQueues != null && printQueues.ToList().Count > 0)
            {
                // As in ReleasePrintServerQueues, jobs are processed oldest first, with the same
                // rule for carrying over the audit user and IP.
                foreach (PrintQueueEntity printQueue in printQueues.OrderBy(p => p.SUBMIT_TIME).ToList())
                {
                    if (!string.IsNullOrEmpty(auditUser))
                    {
                        printQueue.AUDIT_BY = (auditUser ?? string.Empty);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(printQueue.AUDIT_BY))
                        {
                            auditUser = printQueue.AUDIT_BY;
                        }
                    }
                    if (!string.IsNullOrEmpty(auditIp))
                    {
                        printQueue.AUDIT_IP = (auditIp ?? string.Empty);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(printQueue.AUDIT_IP))
                        {
                            auditIp = printQueue.AUDIT_IP;
                        }
                    }
                    printQueue.AUDIT_NOTES = resultDesc;
                    string oldPrinterName = printQueue.PRINTER_NAME;

                    // The shared server is looked up by name once for each job. Its share path and
                    // access user and password go into every job's message.
                    ServersEntity sharedServer = ServersBLL.GetServerByServerName(sharedServerName);

                    if (!string.IsNullOrEmpty(printerIp))
                    {
                        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                        if (printer != null)
                        {
                            printQueue.PRINTERID = printer.PrinterID;
                            printQueue.PRINTER_NAME = printer.PrinterName;

                            ServersEntity printServer = ServersBLL.GetServerByServerID(printer.ServerID);
                            if (printServer != null)
                            {
                                printQueue.PRINT_SERVER = printServer.ServerName;
                            }
                        }
                    }

                    if (printQueue != null)
                    {
                        string sharePath = sharedServer.SharePath;
                        try
                        {
                            if (msgType == "delete_job")
                            {
                                // delete_job here always writes the manual-delete log; this method
                                // has no notSavePrintLog option.
                                PrintLogsBLL.SavePrintLogByManualDelete(printQueue, status, msgType, auditUser, auditIp);
                            }
                            else
                            {
                                // XpsBannerConfPrinterID holds the spooling printer's ID when a
                                // delete pass already ran on the same entity, as in the HA and
                                // shared moves.
                                PrintLogsBLL.SavePrintLog(printQueue, status, auditUser, auditIp, printQueue.XpsBannerConfPrinterID);
                            }

                            PQueueShared pQueue = new PQueueShared();
                            PrintersEntity printerBasic = PrintersBLL.GetPrinterByPrinterName(printQueue.PRINTER_NAME);
                            // ShareFile is SharePath, then the first two characters of
                            // ImgFileName, then ImgFileName: for example, "S" and "AB9$.tiff" give
                            // "S\AB\AB9$.tiff". HostName is PRINT_SERVER after the retarget above.
                            pQueue = new PQueueShared
                            {
                                QueueName = printQueue.Uda09,
                                JobId = printQueue.QUEUE_ID,
                                JobNum = printQueue.JOB_ID,
                                FunctionGuid = printQueue.QUEUE_ID,
                                PrinterIp = printerIp ?? string.Empty,
                                PrinterName = oldPrinterName,
                                EnableAdv = string.IsNullOrEmpty(printQueue.Uda04) ? "N" : printQueue.Uda04,
                                Copies = printQueue.COPIES,
                                Duplex = printQueue.DUPLEX,
                                EcoPrint = printQueue.Uda01,
                                IsSave = string.IsNullOrEmpty(printQueue.Uda02) ? "N" : printQueue.Uda02,
                                SharePath = sharedServer.SharePath,
                                ShareFile = string.Format("{0}\\{1}\\{2}", sharePath, printQueue.ImgFileName.Substring(0, 2), printQueue.ImgFileName),
                                AccessUser = sharedServer.AccessUser,
                                Password = sharedServer.AccessPassword,
                                PageSize = printQueue.PAPER_SIZE,
                                Color = printQueue.COLOR,
                                Orientation = printQueue.Orientation,
                                NInOne = printQueue.NInOne,
                                HasNInOne = printQueue.HasNInOne,
                                PaperSource = printQueue.PaperSource,
                                PageHeight = printQueue.PageHeight,
                                PageWidth = printQueue.PageWidth,
                                HostName = printQueue.PRINT_SERVER,
                                DocName = printQueue.DOCUMENT_TITLE,
                                UserName = printQueue.USER_NAME,
                                ActualCopies = printQueue.ActualCopies,
                                ActualDuplex = printQueue.ActualDuplex
                            };
                            queues.Add(pQueue);

                        }
                        catch (Exception ex)
                        {
                            log.Error(string.Format("PrinterName:{0},JobID:{1},Exception:{2}", printQueue.PRINTER_NAME, printQueue.JOB_ID, ex.ToString()));
                        }
                        // The row is deleted even when logging or building the message failed.
                        CommonDal.DeleteEntity(printQueue);
                    }
                    else
                    {
                        log.Error("PrintQueue is null.");
                    }
                }

                string json = string.Empty;
                if (msgType == "delete_job")
                {
                    log.Debug("DeleteJobs");
                    DeleteJobs deleteQueues = new DeleteJobs
                    {
                        MsgType = msgType,
                        Queues = queues.Select(q => new PDeleteQueue
                        {
                            JobNum = q.JobNum,
                            FunctionGuid = q.FunctionGuid,
                            PrinterName = q.PrinterName
                        }).ToList()
                    };
                    json = Utility.GetSerializerJson(deleteQueues);
                }
                else if (msgType == "release_job")
                {
                    log.Debug("ReleaseJobs");
                    ReleaseJobs releaseQueues = new ReleaseJobs
                    {
                        MsgType = msgType,
                        Queues = queues.Select(q => new PReleaseQueue
                        {
                            JobNum = q.JobNum,
                            FunctionGuid = q.FunctionGuid,
                            PrinterName = q.PrinterName
                        }).ToList()
                    };
                    json = Utility.GetSerializerJson(releaseQueues);
                }
                else if (msgType == "followme_job")
                {
                    log.Debug("FollowMeJobs");
                    FollowMeJobs followmeQueues = new FollowMeJobs
                    {
                        MsgType = msgType,
                        Queues = queues.Select(q => new PFollowMeJobs
                        {
                            JobNum = q.JobNum,
                            FunctionGuid = q.FunctionGuid,
                            PrinterName = q.PrinterName,
                            EnableAdv = q.EnableAdv,
                            Copies = q.Copies,
                            Duplex = q.Duplex,
                            EcoPrint = q.EcoPrint,
                            PrinterIp = q.PrinterIp,
                            IsSave = q.IsSave,
                            TargetPrinterName = string.IsNullOrEmpty(PrintersBLL.GetPrinterByPrinterIP(q.PrinterIp).Uda10) ? PrintersBLL.GetPrinterByPrinterIP(q.PrinterIp).PrinterName : PrintersBLL.GetPrinterByPrinterIP(q.PrinterIp).Uda10
                        }).ToList()
                    };
                    json = Utility.GetSerializerJson(followmeQueues);
                }
                else if (msgType == "followme_job_shared" || msgType == "followme_job_HA")
                {
                    log.Debug("FollowMeJobsShared");
                    // For the shared and HA types, every PQueueShared field is copied: share path
                    // and credentials, page size, colour, orientation, N-in-one, paper source,
                    // page dimensions, host, document and user, plus the target printer name.
                    FollowMeJobsShared followmeQueues = new FollowMeJobsShared
                    {
                        MsgType = msgType,
                        Queues = queues.Select(q => new PFollowMeJobsShared
                        {
                            JobNum = q.JobNum,
                            FunctionGuid = q.FunctionGuid,
                            PrinterName = q.PrinterName,
                            EnableAdv = q.EnableAdv,
                            Copies = q.Copies,
                            Duplex = q.Duplex,
                            EcoPrint = q.EcoPrint,
                            PrinterIp = q.PrinterIp,
                            IsSave = q.IsSave,
                            SharePath = q.SharePath,
                            ShareFile = q.ShareFile,
                            AccessUser = q.AccessUser,
                            Password = q.Password,
                            PageSize = q.PageSize,
                            Color = q.Color,
                            Orientation = q.Orientation,
                            NInOne = q.NInOne,
                            HasNInOne = q.HasNInOne,
                            PaperSource = q.PaperSource,
                            PageHeight = q.PageHeight,
                            PageWidth = q.PageWidth,
                            HostName = q.HostName,
                            DocName = q.DocName,
                            UserName = q.UserName,
                            ActualCopies = q.ActualCopies,
                            ActualDuplex = q.ActualDuplex,
                            TargetPrinterName = string.IsNullOrEmpty(PrintersBLL.GetPrinterByPrinterIP(q.PrinterIp).Uda10) ? PrintersBLL.GetPrinterByPrinterIP(q.PrinterIp).PrinterName : PrintersBLL.GetPrinterByPrinterIP(q.PrinterIp).Uda10
                        }).ToList()
                    };
                    json = Utility.GetSerializerJson(followmeQueues);
                }
                log.DebugFormat("ReleasePrintServerQueues. {0}", json);

                // Posts to the target print server, not to the shared server named in the
                // messages.
                HttpHelper httpHelper = new HttpHelper
                {
                    HttpUrl = string.Format(@"http://{0}:{1}/", printServerName, printServerPort),
                    Method = "POST",
                    Data = json
                };
                string result;
                try
                {
                    result = httpHelper.Request();
                    // Any reply other than the quoted "Y" marks the jobs' logs "N". The rows are
                    // already deleted either way.
                    if (result != "\"Y\"")
                    {
                        printQueues.Select(q => q.QUEUE_ID).ToList()
                            .ForEach(q => PrintLogsBLL.UpdatePrintLogResult(new PrintResult { JobId = q, Result = "N" }));
                    }
                }
                catch (Exception ex)
                {
                    // A request failure is logged and every job's log is marked "N".
                    log.Error(string.Format("ReleasePrintServerQueuesShared request failed,server name is {0},port is {1}", printServerName, printServerPort), ex);
                    printQueues.Select(q => q.QUEUE_ID).ToList()
                        .ForEach(q => PrintLogsBLL.UpdatePrintLogResult(new PrintResult { JobId = q, Result = "N" }));
                }
            }
        }
        #endregion HighAvailability

        #region CommonMethods

        /// <summary>
        /// 对打印队列的打印状态进行控制
        /// 当值为NA[NotApply]及W及A时，根据显示位置向前显示菜单
        /// 其他值的情况在CommonBLL进行处理
        /// </summary>
        /// <param name="printQueues">打印队列</param>
        /// <param name="currentStatus">目前的打印队列状态</param>
        private static void CheckPrintQueue(IEnumerable<PrintQueueEntity> printQueues, string currentStatus, string auditUser = null, string auditIp = null, bool enableKeyWords = false)
        {
            // English is only the default; each client message below uses the job owner's
            // ClientLanguage.
            ResHelper res = new ResHelper("ENG");
            foreach (PrintQueueEntity p in printQueues)
            {
                // Every occurrence of currentStatus is removed from the status string: for
                // example, "WAC" with "W" gives "AC". The new first letter decides which notices
                // follow.
                p.QUEUE_STATUS = p.QUEUE_STATUS.Replace(currentStatus, string.Empty);
                // The audit user and IP are overwritten on each job, with null becoming empty, and
                // the audit time is set to now.
                p.AUDIT_BY = (auditUser ?? string.Empty);
                p.AUDIT_IP = (auditIp ?? string.Empty);
                p.AUDIT_DTTM = DateTime.Now;
                
                // The row is saved before any notices, so the stored status already reflects the
                // removed letter.
                UpdatePrintQueue(p);
                log.DebugFormat("CheckPrintQueue. {0},user:{1},status:{2}", p.QUEUE_ID, p.USER_NAME, p.QUEUE_STATUS);

                // The job's user must exist; its language and full name are read below.
                UsersEntity qUser = UsersBLL.GetUserByID(p.USERID);
                string strStatus = p.QUEUE_STATUS;

                #region the enhanced validation in client

                // A leading "A" sends the owner message 13 and the audit-needed notice, then sends
                // a mail of kind "4" on the calling thread.
                if (strStatus.StartsWith("A"))
                {
                    res = new ResHelper(qUser.ClientLanguage);
                    CommonBLL.ShowClientsMsgFromClientValidate(res.GetString("ClientMsg_Message13"), qUser, p.QUEUE_ID, 8083);

                    CommonBLL.ShowClientNeedAuditMsg(p.QUEUE_ID, p.USER_NAME, p.DOCUMENT_TITLE, qUser.UserFullName);

                    // Per-copy page counts, for example TOTAL_PAGES 6 with COPIES 2 and COLOR "C",
                    // give 0 black pages and 3 colour pages; COPIES 0 divides by 1.
                    int blackPages = (p.COLOR == "C" ? 0 : p.TOTAL_PAGES / ((p.COPIES == 0) ? 1 : p.COPIES));
                    int colorPages = (p.COLOR != "C" ? 0 : p.TOTAL_PAGES / ((p.COPIES == 0) ? 1 : p.COPIES));

                    NotifyHelper notifyHelper = new NotifyHelper("4", p.PRINTER_NAME, p.COMPUTER, p.USER_NAME,
                                                       p.DOCUMENT_TITLE, p.SUBMIT_TIME,
                                                       p.PAPER_SIZE, p.DUPLEX, blackPages, colorPages, p.COPIES, string.Empty);
                    notifyHelper.Send();
                }

                if ((strStatus.StartsWith("C") || strStatus.StartsWith("F")))
                {
                    // A leading "C" or "F" tells the owner the hold time. The option is read in
                    // seconds and shown as h:m:s: for example, 3725 gives "1:2:5". The option must
                    // parse as an int.
                    int over_time = int.Parse(OptionBLL.GetPauseJobOverTime());
                    string pause_job_over_time_desc = string.Format("{0}:{1}:{2}", over_time / 3600, over_time % 3600 / 60, over_time % 3600 % 60);
                    res = new ResHelper(qUser.ClientLanguage);
                    CommonBLL.ShowClientsMsgFromClientValidate(string.Format(res.GetString("ClientMsg_Message15"), pause_job_over_time_desc), qUser, p.QUEUE_ID, 8083);
                }
                #endregion
            }
        }
        #endregion CommonMethods
    }
}
