/*
 * Manages configuration records and the sections hung off each one: user lists, printer lists,
 * weekly time grids, allowed file types, fee tables, quotas and function switches, all keyed by a
 * single ConfigID. Thin getters and savers wrap the one shared CommonDal instance. The Save*
 * methods decide, per object type and per inherit flag, whether to create a config, copy a
 * template into a private config, replace a section, or delete it so values come from a parent.
 * Group ancestry is walked through the Uda01 value of each group. GetUnitCost and GetUserRole turn
 * the stored settings into prices and role codes.
 */
using PrintControl.Dal;
using PrintControl.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Common.DataStructure;
using PrintControl.Common;

namespace PrintControl.Business
{
    /// <summary>
    /// 配置模板BLL
    /// </summary>
    public partial class ConfigsBLL : AbstractBLL
    {
        /// <summary>
        /// Static log4net logger, fetched once under a fixed logger name and shared by every static
        /// method of this class.
        /// </summary>
        protected static log4net.ILog logAvalon = log4net.LogManager.GetLogger("AvalonLog");
        /// <summary>
        /// Single data-access object shared by every static method. All reads, saves and deletes
        /// below go through it, and this class keeps no other state between calls.
        /// </summary>
        private static readonly ICommonDal CommonDal = new CommonDal();

        #region Configs

        /// <summary>
        /// 得到所有的配置
        /// </summary>
        /// <returns>配置集合</returns>
        public static List<ConfigsEntity> GetConfigs()
        {
            // GetEntityList is called with no filter here. Every lookup in this class that
            // searches configs by type, name or ID range does its filtering in memory on this
            // list.
            return CommonDal.GetEntityList<ConfigsEntity>();
        }
        /// <summary>
        /// 根据配置ID得到配置
        /// </summary>
        /// <returns>配置</returns>
        public static ConfigsEntity GetConfigByConfigID(int configID)
        {
            // Key lookup. The Save* methods below read IsTemplate from the result without a null
            // check, so the ID they pass must point at an existing Configs row.
            return CommonDal.GetEntityByKey<ConfigsEntity>(configID);
        }
        /// <summary>
        /// 根据配置Type取得模板
        /// </summary>
        /// <param name="configType">配置类型</param>
        /// <returns></returns>
        public static List<ConfigsEntity> GetTemplateByConfigType(string configType)
        {
            // Loads every config and filters in memory rather than asking the data layer for one
            // type.
            List<ConfigsEntity> configsList = GetConfigs();
            // Both tests are exact, case-sensitive string comparisons: ConfigType must equal the
            // argument and IsTemplate must be exactly "Y". When nothing matches, the result is an
            // empty list, not null.
            IEnumerable<ConfigsEntity> templates =
                    from configsEntity in configsList
                    where configsEntity.ConfigType == configType
                            && (configsEntity.IsTemplate == "Y")
                    select configsEntity;
            return templates.ToList();
        }
        /// <summary>
        /// 增加配置
        /// </summary>
        /// <param name="configsEntity">ConfigsEntity</param>
        /// <returns>新的模板ID</returns>
        public static int InsertConfig(ConfigsEntity configsEntity)
        {
            // SaveEntity hands no new ID back to this method, so the ID is recovered afterwards
            // from the full list of configs.
            CommonDal.SaveEntity(configsEntity);
            // Takes the largest ConfigID present after the save and returns it as the ID of the
            // new row. For example, with stored IDs 3, 7 and 12 and the new row saved as 13, Max
            // returns 13. The Save* methods store this value on the printer, user or group before
            // they insert any section under it.
            var newConfigIdQueryResult =
                from config in GetConfigs()
                select config.ConfigID;
            return newConfigIdQueryResult.Max();
        }
        /// <summary>
        /// 更新配置
        /// </summary>
        /// <param name="configsEntity"></param>
        public static void UpdateConfig(ConfigsEntity configsEntity)
        {
            // Same DAL call as InsertConfig. The only difference between the two is the ID lookup
            // that InsertConfig performs afterwards.
            CommonDal.SaveEntity(configsEntity);
        }
        /// <summary>
        /// 得到新模板的默认模板名称(查询是否有同名模板存在，有的话在后面＋数字)
        /// </summary>
        /// <returns>新建模板的默认模板名称</returns>
        public static string GetNewTemplateName(string templateName)
        {
            // Builds the next numbered name for a new template from the highest number already
            // used after the given prefix.
            var configList = GetConfigs();
            if (configList == null || configList.Count == 0)
            {
                // With no configs at all, numbering starts at 1. For example, "Tpl" gives "Tpl1".
                return templateName + "1";
            }
            // Matching is a case-insensitive prefix test over configs of every type, template or
            // not. For the prefix "Tpl", the names "Tpl1", "tpl3", "TplX" and "Tpl" itself all
            // qualify.
            var templateNameResult =
                from q in configList
                where q.ConfigName.ToLower().StartsWith(templateName.ToLower())
                select q;
            List<ConfigsEntity> templateList = templateNameResult.ToList();
            if (templateList == null || templateList.Count == 0)
            {
                // Nothing shares the prefix, so the same starting number 1 is used.
                return templateName + "1";
            }
            int maxInt = 0;
            for (int index = 0; index < templateList.Count; index++)
            {
                int templateNo = 0;
                // Parses whatever follows the prefix as an integer. A suffix that does not parse,
                // or an empty one, leaves templateNo at 0. Tracing "Tpl1", "tpl3" and "TplX": the
                // suffixes "1", "3" and "X" give 1, 3 and 0, so maxInt ends at 3.
                int.TryParse(templateList[index].ConfigName.Substring(templateName.Length), out templateNo);
                if (templateNo > maxInt)
                {
                    maxInt = templateNo;
                }
            }
            // The result is one past the highest number found, so the example above yields "Tpl4".
            // Gaps below the maximum are never reused.
            maxInt++;
            return templateName + maxInt.ToString();
        }

        /// <summary>
        /// 根据templateName得到Config
        /// </summary>
        /// <param name="templateName">模板名称</param>
        /// <returns>ConfigsEntity</returns>
        private static List<ConfigsEntity> GetTemplateByName(string templateName)
        {
            // Returns null when there are no configs at all, but an empty list when configs exist
            // and none match. A caller must handle both results.
            var configList = GetConfigs();
            if (configList == null || configList.Count == 0)
            {
                return null;
            }
            // Case-insensitive substring match, looser than the prefix test in GetNewTemplateName.
            // For example, "Tpl" also finds "MyTpl2".
            var templateSearchResult =
                from q in configList
                where q.ConfigName.ToLower().Contains(templateName.ToLower())
                select q;
            return templateSearchResult.ToList();
        }
        /// <summary>
        /// 删除配置根据配置ID
        /// </summary>
        /// <param name="configID">配置类型</param>
        public static void DeleteConfigByID(int configID)
        {
            // Clears every section tied to the config before its Configs row. The header and item
            // rows go first for user, printer, time, file and fee, then quota and function, all
            // keyed by the same configID.
            DeleteConfigUserByID(configID);
            DeleteConfigUserItemsByID(configID);
            DeleteConfigPrinterByConfigID(configID);
            DeleteConfigPrinterItemsByConfigID(configID);

            DeleteConfigTimeByConfigID(configID);
            DeleteConfigTimeItemsByConfigID(configID);

            DeleteConfigFileByConfigID(configID);
            DeleteConfigFileItemsByConfigID(configID);

            DeleteConfigFeeByConfigID(configID);
            DeleteConfigFeeItemsByConfigID(configID);

            DeleteConfigQuotaByConfigID(configID);

            DeleteConfigFunctionByCongfigID(configID);

            // The Configs row is fetched and removed last, after every section row carrying the
            // same ID has been passed to DeleteEntity.
            var config = GetConfigByConfigID(configID);
            CommonDal.DeleteEntity(config);
        }
        #endregion
        #region ConfigUser
        /// <summary>
        /// 通过ConfigId获取ConfigUserEntity
        /// </summary>
        /// <param name="configID"></param>
        /// <returns>ConfigUserEntity</returns>
        public static ConfigUserEntity GetConfigUserByConfigID(int configID)
        {
            // Section headers are looked up by key with the ConfigID, so a config has at most one
            // user section header.
            return CommonDal.GetEntityByKey<ConfigUserEntity>(configID);
        }
        /// <summary>
        /// 通过ConfigId获取USER集合
        /// </summary>
        /// <param name="configID"></param>
        /// <returns>USER集合</returns>
        public static List<UsersWithGroupInfo> GetConfigUserItemsByConfigId(int configID)
        {
            // Turns the user item rows of a config into full user records carrying group
            // information, for display or editing.
            var usersWithGroupInfoList = UsersBLL.GetUsersWithGroupInfo();
            var configUserList = GetConfigUserItems(configID);
            // Gathers the UserID of each item row. A user listed in several item rows still
            // appears in the result only as often as in UsersBLL's list, because the output below
            // is filtered from that list and not built from the item rows.
            var userIDs = new List<int>();
            foreach (var configUser in configUserList)
            {
                userIDs.Add(configUser.UserID);
            }
            // Item rows whose UserID matches no current user drop out silently. The output order
            // follows UsersBLL.GetUsersWithGroupInfo, not the order of the item rows.
            var resultList =
                    from usersWithGroupInfo in usersWithGroupInfoList
                    where userIDs.Contains(usersWithGroupInfo.UserID)
                    select usersWithGroupInfo;
            return resultList.ToList();
        }
        /// <summary>
        /// 通过ConfigId获取ConfigUserItemEntity集合
        /// </summary>
        /// <param name="configID"></param>
        /// <returns>ConfigUserItemEntity集合</returns>
        public static List<ConfigUserItemEntity> GetConfigUserItems(int configID)
        {
            // Reads every user item row and keeps those whose ConfigID matches. An ID with no
            // items gives an empty list, which the delete and copy loops below treat as nothing to
            // do.
            List<ConfigUserItemEntity> returnList =
                    (from q in CommonDal.GetEntityList<ConfigUserItemEntity>()
                     where q.ConfigID == configID
                     select q).ToList();
            return returnList;
        }

        /// <summary>
        /// 更新ConfigUser
        /// </summary>
        /// <param name="configUserEntity"></param>
        public static void UpdateConfigUser(ConfigUserEntity configUserEntity)
        {
            // Update and insert are the same SaveEntity call. The Save* methods pick one name or
            // the other, but the data layer decides what is actually written.
            CommonDal.SaveEntity(configUserEntity);
        }
        /// <summary>
        /// 新建ConfigUser
        /// </summary>
        /// <param name="configUserEntity"></param>
        public static void InsertConfigUser(ConfigUserEntity configUserEntity)
        {
            CommonDal.SaveEntity(configUserEntity);
        }
        /// <summary>
        /// 通过ConfigID删除configUser
        /// </summary>
        /// <param name="configID">configID</param>
        public static void DeleteConfigUserByID(int configID)
        {
            // Fetches the header by key and passes the result straight to DeleteEntity. When no
            // header exists, the null lookup result is what gets passed.
            ConfigUserEntity configUserEntity = CommonDal.GetEntityByKey<ConfigUserEntity>(configID);
            CommonDal.DeleteEntity(configUserEntity);
        }
        /// <summary>
        /// 更新配置User集合
        /// </summary>
        /// <param name="userList">User集合</param>
        /// <param name="configID">configID</param>
        public static void UpdateConfiguserItems(List<UsersWithGroupInfo> userList, int configID)
        {
            // Replace-all update: the config's existing items are removed first, then one row is
            // saved per list entry. An empty list clears the config's user set, and a user listed
            // twice yields two rows.
            DeleteConfigUserItemsByID(configID);
            foreach (var user in userList)
            {
                // Only UserID is kept from each UsersWithGroupInfo. Group details are rebuilt on
                // read by GetConfigUserItemsByConfigId.
                var configUserItemEntity = new ConfigUserItemEntity
                                               {
                                                   ConfigID = configID,
                                                   UserID = user.UserID
                                               };
                CommonDal.SaveEntity(configUserItemEntity);
            }
        }
        /// <summary>
        /// 通过ConfigID 删除集合
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public static void DeleteConfigUserItemsByID(int configID)
        {
            // Removes each item row with its own DeleteEntity call. The list comes from the same
            // in-memory filter used for reading, so an ID with no items issues no deletes.
            var configUserItemEntityList = GetConfigUserItems(configID);
            configUserItemEntityList.ForEach(q =>
            {
                CommonDal.DeleteEntity(q);
            });
        }
        #endregion
        #region ConfigPrinter
        /// <summary>
        /// 通过ConfigId获取ConfigPrinterEntity
        /// </summary>
        /// <param name="configID"></param>
        /// <returns>ConfigPrinterEntity</returns>
        public static ConfigPrinterEntity GetConfigPrinterByConfigID(int configID)
        {
            // Printer section header, keyed by ConfigID in the same way as the user section.
            return CommonDal.GetEntityByKey<ConfigPrinterEntity>(configID);
        }
        /// <summary>
        /// 通过configID获取PrinterWithServerInfo集合
        /// </summary>
        /// <param name="configID">configID</param>
        /// <returns>PrinterWithServerInfo集合</returns>
        public static List<PrinterWithServerInfo> GetConfigPrinterItemsByConfigID(int configID)
        {
            // Mirrors GetConfigUserItemsByConfigId. The PrinterID of each item row filters the
            // full printer-with-server list, so rows for printers that no longer exist drop out,
            // and the order follows PrintersBLL.
            var printerWithServerInfoList = PrintersBLL.GetPrintersWithServer();
            var configPrinterList = GetConfigPrinterItems(configID);
            var printerIDs = new List<int>();
            foreach (var configPrinter in configPrinterList)
            {
                printerIDs.Add(configPrinter.PrinterID);
            }
            var resultList =
                    from printerWithServerInfo in printerWithServerInfoList
                    where printerIDs.Contains(printerWithServerInfo.PrinterID)
                    select printerWithServerInfo;
            return resultList.ToList();
        }
        /// <summary>
        /// 通过ConfigId获取ConfigPrinterItemEntity集合
        /// </summary>
        /// <param name="configID">configID</param>
        /// <returns>ConfigPrinterItemEntity集合</returns>
        public static List<ConfigPrinterItemEntity> GetConfigPrinterItems(int configID)
        {
            // In-memory filter over every printer item row. An unknown ID gives an empty list.
            List<ConfigPrinterItemEntity> returnList =
                    (from q in CommonDal.GetEntityList<ConfigPrinterItemEntity>()
                     where q.ConfigID == configID
                     select q).ToList();
            return returnList;
        }
        /// <summary>
        /// 更新confitPrinterEntity
        /// </summary>
        /// <param name="configPrinterEntity">ConfigPrinterEntity</param>
        public static void UpdateConfigPrinter(ConfigPrinterEntity configPrinterEntity)
        {
            CommonDal.SaveEntity(configPrinterEntity);
        }
        /// <summary>
        /// 更新ConfigPrinterItem集合
        /// </summary>
        /// <param name="printerList">PrinterWithServerInfo集合</param>
        /// <param name="configID">configID</param>
        public static void UpdateConfigPrinterItems(List<PrinterWithServerInfo> printerList, int configID)
        {
            // Replace-all in the same way as UpdateConfiguserItems. Each new row stores both
            // ServerID and PrinterID copied from the given printer record, so the server link is
            // taken from the caller's data and not looked up again.
            DeleteConfigPrinterItemsByConfigID(configID);
            foreach (var printer in printerList)
            {
                var configPrinterItemEntity = new ConfigPrinterItemEntity
                {
                    ConfigID = configID,
                    ServerID = printer.ServerID,
                    PrinterID = printer.PrinterID
                };
                CommonDal.SaveEntity(configPrinterItemEntity);
            }
        }
        /// <summary>
        /// 新建ConfigPrinter
        /// </summary>
        /// <param name="configPrinterEntity"></param>
        public static void InsertConfigPrinter(ConfigPrinterEntity configPrinterEntity)
        {
            CommonDal.SaveEntity(configPrinterEntity);
        }
        /// <summary>
        /// 通过configID删除configPrinter
        /// </summary>
        /// <param name="configID">configID</param>
        public static void DeleteConfigPrinterByConfigID(int configID)
        {
            // Header delete by key. As with the user section, a missing header leaves DeleteEntity
            // with the null lookup result.
            var configPrinter = CommonDal.GetEntityByKey<ConfigPrinterEntity>(configID);
            CommonDal.DeleteEntity(configPrinter);
        }
        #endregion
        #region ConfigFee
        /// <summary>
        /// 通过ConfigID获取ConfigFeeEntity
        /// </summary>
        /// <param name="configID"></param>
        /// <returns>ConfigFeeEntity</returns>
        public static ConfigFeeEntity GetConfigFeeByConfigID(int configID)
        {
            // Fee header keyed by ConfigID. It holds the mode flags and flat defaults that
            // GetUnitCost reads.
            return CommonDal.GetEntityByKey<ConfigFeeEntity>(configID);
        }
        /// <summary>
        /// 通过configId获取ConfigFeeItemEntity集合
        /// </summary>
        /// <param name="configID"></param>
        /// <returns>ConfigFeeItemEntity集合</returns>
        public static List<ConfigFeeItemEntity> GetConfigFeeItemEntitiesByConfigID(int configID)
        {
            // In-memory filter over every fee item row. This list includes the default row with
            // PaperTypeID 0 when one is stored, which GetUnitCost uses for paper sizes without
            // their own row.
            List<ConfigFeeItemEntity> returnList =
                    (from q in CommonDal.GetEntityList<ConfigFeeItemEntity>()
                     where q.ConfigID == configID
                     select q).ToList();
            return returnList;
        }
        /// <summary>
        /// 通过GetPaperTypeWithConfigFeeItem获取PaperTypeWithConfigFeeItem集合
        /// </summary>
        /// <param name="configID"></param>
        /// <returns>PaperTypeWithConfigFeeItem集合</returns>
        public static List<PaperTypeWithConfigFeeItem> GetConfigFeeItemsByConfigID(int configID)
        {
            // Produces one editable row per known paper type. Each row is filled from the stored
            // fee item for that paper type, or from Constant defaults when there is none.
            List<PaperTypesEntity> paperTypes = OptionBLL.GetPaperTypes();
            List<ConfigFeeItemEntity> configFeeItems = GetConfigFeeItemEntitiesByConfigID(configID);
            ConfigFeeEntity configFee = GetConfigFeeByConfigID(configID);

            // Left outer join: DefaultIfEmpty yields a null c for paper types with no stored item.
            // Such a type still appears once, and a type with several stored items appears once
            // per item.
            var queryConfigFeeList = from
                                                 paperTypesEntity in paperTypes
                                             join
                                                 configFeeItemEntity in configFeeItems
                                             on paperTypesEntity.PaperTypeID equals configFeeItemEntity.PaperTypeID
                                             into pro
                                             from c in pro.DefaultIfEmpty()
                                             select new PaperTypeWithConfigFeeItem
                                                 {
                                                     // ConfigID 0 marks a row built from Constant
                                                     // defaults rather than from storage.
                                                     // UpdateConfigFeeItems only saves rows whose
                                                     // ConfigID is nonzero, so a default row is stored
                                                     // only after the caller sets its ConfigID.
                                                     ConfigID = c == null ? 0 : c.ConfigID,
                                                     PaperTypeID = paperTypesEntity.PaperTypeID,
                                                     ColorFee = c == null ? Constant.ChargingColorDefault : c.ColorFee,
                                                     GrayFee = c == null ? Constant.ChargingGrayDefault : c.GrayFee,
                                                     PageFee = c == null ? Constant.ChargingPaperDefault : c.PageFee,
                                                     ScanFee = c == null ? Constant.ChargingScanGrayDefault : c.ScanFee,
                                                     FaxRFee = c == null ? Constant.ChargingFaxReceiveDefault : c.FaxrFee,
                                                     FaxSFee = c == null ? Constant.ChargingFaxSendDefault : c.FaxsFee,
                                                     PrintGrayFee = c == null ? Constant.ChargingPrintGrayDefault : c.PrintGrayFee,
                                                     PrintColorFee = c == null ? Constant.ChargingPrintColorDefault : c.PrintColorFee,
                                                     CopyGrayFee = c == null ? Constant.ChargingCopyGrayDefault : c.CopyGrayFee,
                                                     CopyColorFee = c == null ? Constant.ChargingCopyColorDefault : c.CopyColorFee,
                                                     ScanGrayFee = c == null ? Constant.ChargingScanGrayDefault : c.ScanGrayFee,
                                                     ScanColorFee = c == null ? Constant.ChargingScanColorDefault : c.ScanColorFee,
                                                     PaperHeight = paperTypesEntity.PaperHeight,
                                                     PaperTypeName = paperTypesEntity.PaperTypeName,
                                                     PaperWith = paperTypesEntity.PaperWidth
                                                 };
            return queryConfigFeeList.ToList();
        }
        /// <summary>
        /// 更新configFee
        /// </summary>
        /// <param name="configFeeEntity">configFeeEntity</param>
        public static void UpdateConfigFee(ConfigFeeEntity configFeeEntity)
        {
            CommonDal.SaveEntity(configFeeEntity);
        }
        /// <summary>
        /// 通过configItems设置ConfigFeeEntity集合
        /// </summary>
        /// <param name="paperTypeWithConfigFeeItems">PaperTypeWithConfigFeeItem集合</param>
        /// <param name="configID">configID</param>
        public static void UpdateConfigFeeItems(List<PaperTypeWithConfigFeeItem> paperTypeWithConfigFeeItems, int configID)
        {
            // The config's fee items are cleared first. Only rows marked below are written back,
            // so a paper type that is left unmarked loses any price it had.
            DeleteConfigFeeItemsByConfigID(configID);
            foreach (var paperTypeWithConfigFeeItem in paperTypeWithConfigFeeItems)
            {
                // Rows with ConfigID 0 are skipped. The saved row always takes the configID
                // parameter, not the row's own ConfigID, so the marker only needs to be nonzero.
                if (paperTypeWithConfigFeeItem.ConfigID != 0)
                {
                    // Copies every per-paper fee column across. The FaxRFee and FaxSFee properties
                    // of the edit row feed FaxrFee and FaxsFee on the entity.
                    var configFeeItemEntity = new ConfigFeeItemEntity
                    {
                        ConfigID = configID,
                        PaperTypeID = paperTypeWithConfigFeeItem.PaperTypeID,
                        ColorFee = paperTypeWithConfigFeeItem.ColorFee,
                        GrayFee = paperTypeWithConfigFeeItem.GrayFee,
                        PageFee = paperTypeWithConfigFeeItem.PageFee,
                        ScanFee = paperTypeWithConfigFeeItem.ScanFee,
                        FaxrFee = paperTypeWithConfigFeeItem.FaxRFee,
                        FaxsFee = paperTypeWithConfigFeeItem.FaxSFee,

                        PrintGrayFee = paperTypeWithConfigFeeItem.PrintGrayFee,
                        PrintColorFee = paperTypeWithConfigFeeItem.PrintColorFee,
                        CopyGrayFee = paperTypeWithConfigFeeItem.CopyGrayFee,
                        CopyColorFee = paperTypeWithConfigFeeItem.CopyColorFee,
                        ScanGrayFee = paperTypeWithConfigFeeItem.ScanGrayFee,
                        ScanColorFee = paperTypeWithConfigFeeItem.ScanColorFee
                    };
                    CommonDal.SaveEntity(configFeeItemEntity);
                }
            }
        }

        /// <summary>
        /// 新建configFeeEntity
        /// </summary>
        /// <param name="configfeeEntity">configfeeEntity</param>
        public static void InsertConfigFee(ConfigFeeEntity configfeeEntity)
        {
            CommonDal.SaveEntity(configfeeEntity);
        }
        /// <summary>
        /// 通过configID删除configFee
        /// </summary>
        /// <param name="configID">configID</param>
        public static void DeleteConfigFeeByConfigID(int configID)
        {
            // Key lookup through the getter above, then delete. A config without a fee header
            // passes the null lookup result on.
            var configPrinter = GetConfigFeeByConfigID(configID);
            CommonDal.DeleteEntity(configPrinter);
        }
        #endregion
        #region ConfigFile
        /// <summary>
        /// 通过ConfigID获取ConfigFileEntity
        /// </summary>
        /// <param name="configID"></param>
        /// <returns>ConfigFileEntity</returns>
        public static ConfigFileEntity GetConfigFileByConfigID(int configID)
        {
            // File section header keyed by ConfigID.
            return CommonDal.GetEntityByKey<ConfigFileEntity>(configID);
        }
        /// <summary>
        /// 通过configID获取ConfigFileItemWithFileInfo集合
        /// </summary>
        /// <param name="configID">configID</param>
        /// <returns>ConfigFileItemWithFileInfo集合</returns>
        public static List<ConfigFileItemWithFileInfo> GetConfigFileItemWithFileInfoByConfigID(int configID)
        {
            // Combines the stored file-type IDs of a config with the file-type descriptions from
            // OptionBLL.
            List<ConfigFileItemEntity> configFileItems = GetConfigFileItemsByConfigID(configID);
            List<FileTypesEntity> fileTypes = OptionBLL.GetFileTypes();
            // Inner join: an item whose FileTypeID is not among OptionBLL's file types is left
            // out, and types without an item never appear. The SaveAsTemplate copy relies on this
            // list, so dropped items are not copied either.
            var getFileTypes =
                    from configFileItemEntity in configFileItems
                    join fileTypesEntity in fileTypes
                    on configFileItemEntity.FileTypeID equals fileTypesEntity.FileTypeID
                    select new ConfigFileItemWithFileInfo
                    {
                        // ConfigID comes from the item row, and every descriptive field comes from
                        // the matching file type.
                        ConfigID = configFileItemEntity.ConfigID,
                        FileTypeID = fileTypesEntity.FileTypeID,
                        FileTypeSuffix = fileTypesEntity.FileTypeSuffix,
                        FileTypeName = fileTypesEntity.FileTypeName,
                        FileTypeDesc = fileTypesEntity.FileTypeDesc,
                        FileTypeIcon = fileTypesEntity.FileTypeIcon
                    };
            return getFileTypes.ToList();
        }
        /// <summary>
        /// 通过configId获取fileItemEnity
        /// </summary>
        /// <param name="configId"></param>
        /// <returns></returns>
        public static List<ConfigFileItemEntity> GetConfigFileItemsByConfigID(int configId)
        {
            // In-memory filter over every file item row. An ID with no items gives an empty list.
            List<ConfigFileItemEntity> returnList =
                    (from q in CommonDal.GetEntityList<ConfigFileItemEntity>()
                     where q.ConfigID == configId
                     select q).ToList();
            return returnList;
        }
        /// <summary>
        /// 更新configFile
        /// </summary>
        /// <param name="configFileEntity">configFileEntity</param>
        public static void UpdateConfigFile(ConfigFileEntity configFileEntity)
        {
            CommonDal.SaveEntity(configFileEntity);
        }
        /// <summary>
        /// 通过configItems设置ConfigFileItem集合
        /// </summary>
        /// <param name="configFileItemWithFileInfos">ConfigFileItemWithFileInfo集合</param>
        /// <param name="configID">configID</param>
        public static void UpdateConfigFileItems(List<ConfigFileItemWithFileInfo> configFileItemWithFileInfos, int configID)
        {
            // Replace-all: existing items go first, then one row per entry keeps only its
            // FileTypeID. An empty list removes every allowed type of the config.
            DeleteConfigFileItemsByConfigID(configID);
            foreach (var configFileItemWithFileInfo in configFileItemWithFileInfos)
            {
                var configFileItemEntity = new ConfigFileItemEntity
                {
                    ConfigID = configID,
                    FileTypeID = configFileItemWithFileInfo.FileTypeID
                };
                CommonDal.SaveEntity(configFileItemEntity);
            }
        }
        /// <summary>
        /// 新建ConfigFile
        /// </summary>
        /// <param name="configFileEntity">configFileEntity</param>
        public static void InsertConfigFile(ConfigFileEntity configFileEntity)
        {
            CommonDal.SaveEntity(configFileEntity);
        }
        /// <summary>
        /// 通过configID删除
        /// </summary>
        /// <param name="configID">configID</param>
        public static void DeleteConfigFileByConfigID(int configID)
        {
            // Key lookup through the getter, then delete. A missing header passes the null lookup
            // result on.
            var configFileEntity = GetConfigFileByConfigID(configID);
            CommonDal.DeleteEntity(configFileEntity);
        }
        #endregion
        #region ConfigTime
        /// <summary>
        /// 通过ConfigID获取ConfigTimeEntity
        /// </summary>
        /// <param name="configID"></param>
        /// <returns>ConfigTimeEntity</returns>
        public static ConfigTimeEntity GetConfigTimeByConfigID(int configID)
        {
            // Time section header keyed by ConfigID. The weekly detail lives in the item rows
            // below.
            return CommonDal.GetEntityByKey<ConfigTimeEntity>(configID);
        }
        /// <summary>
        /// 通过configID获取ConfigtimeItemEntity集合
        /// </summary>
        /// <param name="configID">configID</param>
        /// <returns>ConfigtimeItemEntity集合</returns>
        public static List<ConfigTimeItemEntity> GetConfigTimeItemsByConfigID(int configID)
        {
            // Each time item row describes one hour of one weekday for the config.
            List<ConfigTimeItemEntity> returnList =
                    (from q in CommonDal.GetEntityList<ConfigTimeItemEntity>()
                     where q.ConfigID == configID
                     select q).ToList();
            return returnList;
        }
        /// <summary>
        /// 通过itemsTransfer ConfigTime集合
        /// </summary>
        /// <param name="configID"></param>
        /// <returns>ConfigTime集合</returns>
        public static List<ConfigTime> GetConfigTimeListByItems(int configID)
        {
            // Seven day slots with Week "1" through "7", in that order, so index WeekDay - 1
            // selects the slot for a stored row.
            var configTimesList = new List<ConfigTime>()
                                  {
                                      new ConfigTime
                                      {
                                          Week = "1"
                                      },
                                      new ConfigTime
                                      {
                                          Week = "2"
                                      },
                                      new ConfigTime
                                      {
                                          Week = "3"
                                      },
                                      new ConfigTime
                                      {
                                          Week = "4"
                                      },
                                      new ConfigTime
                                      {
                                          Week = "5"
                                      },
                                      new ConfigTime
                                      {
                                          Week = "6"
                                      },
                                      new ConfigTime
                                      {
                                          Week = "7"
                                      },
                                  };
            // Each stored row sets a single hour of one day. Hours without a stored row keep
            // whatever value a new ConfigTime starts with.
            var configTimeItemEntityList = GetConfigTimeItemsByConfigID(configID);
            foreach (var configTimeItemEntity in configTimeItemEntityList)
            {
                // WeekDay must lie in 1 to 7; any other value indexes outside the list and throws
                // ArgumentOutOfRangeException. For example, WeekDay 3, ItemTime 14 and IsMonitored
                // "N" set hour 14 of the slot at index 2, whose Week is "3".
                configTimesList[configTimeItemEntity.WeekDay - 1].SetValue(configTimeItemEntity.ItemTime,
                                                                  configTimeItemEntity.IsMonitored);
            }
            return configTimesList;
        }

        /// <summary>
        /// 更新configTimeEntity
        /// </summary>
        /// <param name="configTimeEntity">configTimeEntity</param>
        public static void UpdateConfigTime(ConfigTimeEntity configTimeEntity)
        {
            CommonDal.SaveEntity(configTimeEntity);
        }
        /// <summary>
        /// 通过configTimessList更新configTimeItems
        /// </summary>
        /// <param name="configTimes">configTimes集合</param>
        /// <param name="configID">configID</param>
        public static void UpdateConfigTimeItem(List<ConfigTime> configTimes, int configID)
        {
            // Replace-all: the old items of the config are removed before the new rows are
            // generated. UpdateConfigTimeItem and InsertConfigTimeItem differ only in this step.
            DeleteConfigTimeItemsByConfigID(configID);
            foreach (var configTime in configTimes)
            {
                // Days for which IsActive() returns true write no rows at all.
                if (!configTime.IsActive())
                {
                    // Walks the hours 0 to 23 of each remaining day, reading each hour through
                    // GetValue.
                    for (int time = 0; time < 24; time++)
                    {
                        // WeekDay is parsed from Week, so Week must be a numeric string or
                        // int.Parse throws FormatException.
                        var configTimeItemEntity = new ConfigTimeItemEntity
                                                       {
                                                           ConfigID = configID,
                                                           ItemTime = time,
                                                           IsMonitored = configTime.GetValue(time),
                                                           WeekDay = int.Parse(configTime.Week)
                                                       };

                        //We only save the 'Not'
                        if (configTimeItemEntity.IsMonitored == "N")
                        {
                            // Hours with any value other than "N" leave no row. A day with hours 9
                            // and 10 set to "N" stores exactly two rows, and reading back through
                            // GetConfigTimeListByItems sets only those two hours.
                            CommonDal.SaveEntity(configTimeItemEntity);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 通过configTimessList新建configTimeItem
        /// </summary>
        /// <param name="configTimes">configTime集合</param>
        /// <param name="configID">configID</param>
        public static void InsertConfigTimeItem(List<ConfigTime> configTimes, int configID)
        {
            // Same row generation as UpdateConfigTimeItem, but existing items are not removed
            // first. Calling it for a config that already has items adds rows beside them.
            foreach (var configTime in configTimes)
            {
                if (!configTime.IsActive())
                {
                    for (int time = 0; time < 24; time++)
                    {
                        var configTimeItemEntity = new ConfigTimeItemEntity
                        {
                            ConfigID = configID,
                            ItemTime = time,
                            IsMonitored = configTime.GetValue(time),
                            WeekDay = int.Parse(configTime.Week)
                        };

                        //We only save the 'Not'
                        if (configTimeItemEntity.IsMonitored == "N")
                        {
                            CommonDal.SaveEntity(configTimeItemEntity);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 通过configID删除ConfigTime
        /// </summary>
        /// <param name="configID">configID</param>
        public static void DeleteConfigTimeByConfigID(int configID)
        {
            // Key lookup through the getter, then delete. A config without a time header passes
            // the null lookup result on.
            var configTimeEntity = GetConfigTimeByConfigID(configID);
            CommonDal.DeleteEntity(configTimeEntity);
        }

        /// <summary>
        /// 新建ConfigTime
        /// </summary>
        /// <param name="configTimeEntity">configTimeEntity</param>
        public static void InsertConfigTime(ConfigTimeEntity configTimeEntity)
        {
            CommonDal.SaveEntity(configTimeEntity);
        }
        #endregion
        #region ConfigFunction
        /// <summary>
        /// 通过configID获取ConfigFunctionEntity
        /// </summary>
        /// <param name="configID">configID</param>
        /// <returns>ConfigFunctionEntity</returns>
        public static ConfigFunctionEntity GetConfigFunctionByConfigID(int configID)
        {
            // Function switches header keyed by ConfigID. It holds the per-feature "Y" or "N"
            // flags.
            return CommonDal.GetEntityByKey<ConfigFunctionEntity>(configID);
        }
        /// <summary>
        /// 通过userID获取configFunctionEntity
        /// </summary>
        /// <param name="userID">userID</param>
        /// <returns>志ConfigFunctionEntity</returns>
        public static ConfigFunctionEntity GetConfigFunctionByUserID(int userID)
        {
            // Resolves the function switches that apply to a user, trying the most specific source
            // first.
            UsersEntity userEntity = UsersBLL.GetUserByID(userID);
            // Can't find the User
            if (userEntity == null)
            {
                // An unknown user gives null, not the all-"Y" default built further down.
                return null;
            }

            // First choice is the user's own config. A user with ConfigID 0 reaches the fallbacks
            // unless some function row happens to be keyed 0.
            ConfigFunctionEntity configFunctionEntity = GetConfigFunctionByConfigID(userEntity.ConfigID);
            if (configFunctionEntity == null)
            {
                // Second choice is the nearest group up the Uda01 chain whose ConfigID is nonzero,
                // or config 2 when a parent is missing; see GetParentGroupConfigIDInfo.
                configFunctionEntity = GetConfigFunctionByConfigID(GetParentGroupConfigIDInfo(userEntity.GroupID));
            }
            if (configFunctionEntity == null)
            {
                // Third choice is the user's group config, then its nearest configured ancestor.
                // The group lookup result is used without a null check, so the user's GroupID must
                // exist.
                GroupsEntity groupEntity = GroupsBLL.GetGroupByID(userEntity.GroupID);
                configFunctionEntity = GetConfigFunctionByConfigID(groupEntity.ConfigID);
                if (configFunctionEntity == null)
                {
                    configFunctionEntity = GetConfigFunctionByConfigID(GetParentGroupConfigIDInfo(groupEntity.GroupID));
                }
                if (configFunctionEntity == null)
                {
                    // Last resort: every switch "Y", carrying the group's ConfigID. This object is
                    // returned but never saved, so the next call builds it again.
                    configFunctionEntity = new ConfigFunctionEntity
                    {
                        ConfigID = groupEntity.ConfigID,
                        ColorPrint = "Y",
                        MonoPrint = "Y",
                        ColorCopy = "Y",
                        MonoCopy = "Y",
                        Scan = "Y",
                        Fax = "Y"
                    };
                }
            }

            return configFunctionEntity;
        }
        /// <summary>
        /// 通过printerID获取configFunctionEntity
        /// </summary>
        /// <param name="printerID">printerID</param>
        /// <returns>志ConfigFunctionEntity</returns>
        public static ConfigFunctionEntity GetConfigFunctionByPrinterID(int printerID)
        {
            // Printer first, then its server, then an unsaved all-"Y" default that carries the
            // server's ConfigID. The printer and its server must both exist, because both lookup
            // results are dereferenced.
            PrintersEntity printerEntity = PrintersBLL.GetPrinterByPrinterID(printerID);

            ConfigFunctionEntity configFunctionEntity = GetConfigFunctionByConfigID(printerEntity.ConfigID);
            if (configFunctionEntity == null)
            {
                ServersEntity serverEntity = ServersBLL.GetServerByServerID(printerEntity.ServerID);
                configFunctionEntity = GetConfigFunctionByConfigID(serverEntity.ConfigID);
                if (configFunctionEntity == null)
                {
                    configFunctionEntity = new ConfigFunctionEntity
                    {
                        ConfigID = serverEntity.ConfigID,
                        ColorPrint = "Y",
                        MonoPrint = "Y",
                        ColorCopy = "Y",
                        MonoCopy = "Y",
                        Scan = "Y",
                        Fax = "Y"
                    };
                }
            }

            return configFunctionEntity;
        }
        /// <summary>
        /// 更新ConfigFunctionEntity
        /// </summary>
        /// <param name="configFunctionEntity">configFunctionEntity</param>
        public static void UpdateConfigFunction(ConfigFunctionEntity configFunctionEntity)
        {
            CommonDal.SaveEntity(configFunctionEntity);
        }
        /// <summary>
        /// 新建ConfigFunctionEntity
        /// </summary>
        /// <param name="configFunctionEntity">configFunctionEntity</param>
        public static void InsertConfigFunction(ConfigFunctionEntity configFunctionEntity)
        {
            CommonDal.SaveEntity(configFunctionEntity);
        }
        /// <summary>
        /// 通过configID删除ConfigFuncntion
        /// </summary>
        /// <param name="configID">configID</param>
        public static void DeleteConfigFunctionByCongfigID(int configID)
        {
            ConfigFunctionEntity configFunctionEntity = GetConfigFunctionByConfigID(configID);
            CommonDal.DeleteEntity(configFunctionEntity);
        }
        #endregion
        #region ConfigQuota
        /// <summary>
        /// 通过confogID获取ConfigQuotaEntity
        /// </summary>
        /// <param name="configID"></param>
        /// <returns>ConfigQuotaEntity</returns>
        public static ConfigQuotaEntity GetConfigQuotaByConfigID(int configID)
        {
            // Quota header keyed by ConfigID. It has no item rows, so this header is the whole
            // section.
            return CommonDal.GetEntityByKey<ConfigQuotaEntity>(configID);
        }
        /// <summary>
        /// 更新ConfigQuotaEntity
        /// </summary>
        /// <param name="configQuotaEntity">configQuotaEntity</param>
        public static void UpdateConfigQuota(ConfigQuotaEntity configQuotaEntity)
        {
            CommonDal.SaveEntity(configQuotaEntity);
        }
        /// <summary>
        /// 新建ConfigQuotaEntity
        /// </summary>
        /// <param name="configQuotaEntity">configQuotaEntity</param>
        public static void InsertConfigQuota(ConfigQuotaEntity configQuotaEntity)
        {
            CommonDal.SaveEntity(configQuotaEntity);
        }
        /// <summary>
        /// 通过configID删除ConfigQuota
        /// </summary>
        /// <param name="configID">configID</param>
        public static void DeleteConfigQuotaByConfigID(int configID)
        {
            // Fetches the quota header by key and deletes it in one step. A missing header passes
            // the null lookup result on.
            CommonDal.DeleteEntity(GetConfigQuotaByConfigID(configID));
        }
        #endregion
        /// <summary>
        /// 通过userId获取ConfigQuotaEntity
        /// </summary>
        /// <param name="userId">userId</param>
        /// <returns>ConfigQuotaEntity</returns>
        public static ConfigQuotaEntity GetConfigQuotaByUserId(int userId)
        {
            // Resolves a user's quota from the user's own config first, then from the nearest
            // group up the Uda01 chain that has a quota row.
            UsersEntity userEntity = UsersBLL.GetUserByID(userId);
            if (userEntity == null)
            {
                // Each missing link throws NullReferenceException with a message naming the ID, so
                // callers never receive null from this method.
                throw new NullReferenceException("Can not Get User By User ID:" + userId);
            }

            ConfigQuotaEntity configQuotaEntity = GetConfigQuotaByConfigID(userEntity.ConfigID);
            if (configQuotaEntity == null)
            {
                GroupsEntity groupEntity = GroupsBLL.GetGroupByID(userEntity.GroupID);
                // This lookup only checks that the group exists. The quota search below starts
                // again from the GroupID.
                if (groupEntity == null)
                {
                    throw new NullReferenceException("Can not Get Group By Group ID:" + userEntity.GroupID);
                }
                // Walks from the user's group through its parents until a quota row turns up. A
                // root group's lookup is returned even when it is null, and that null triggers the
                // throw below.
                configQuotaEntity = GetNotNullQuotaConfigEntity(userEntity.GroupID);
                if (configQuotaEntity == null)
                {
                    throw new NullReferenceException("Can not Get Config Quota By Group ID:" + userEntity.GroupID);
                }
            }

            return configQuotaEntity;
        }

        /// <summary>
        /// 根据文档尺寸获取相应的价格
        /// </summary>
        /// <param name="configFeeEntity">configFeeEntity</param>
        /// <param name="paperSize">papersize</param>
        /// <param name="colorUnitCost">colorUnitCost</param>
        /// <param name="monoUnitCost">monoUnitCost</param>
        /// <param name="paperUnitCost">paperUnitCost</param>
        /// <param name="scanUnitCost">scanUnitCost</param>
        /// <param name="faxRUnitCost">faxRUnitCost</param>
        /// <param name="faxSUnitCost">faxSUnitCost</param>
        /// <param name="printGrayUnitCost">printGrayUnitCost</param>
        /// <param name="copyGrayUnitCost">copyGrayUnitCost</param>
        /// <param name="scanGrayUnitCost">scanGrayUnitCost</param>
        /// <param name="printColorUnitCost">printColorUnitCost</param>
        /// <param name="copyColorUnitCost">copyColorUnitCost</param>
        /// <param name="scanColorUnitCost">scanColorUnitCost</param>
        /// <param name="duplexDown">duplexDown</param>
        /// <param name="isPercent">isPercent</param>
        public static void GetUnitCost(ConfigFeeEntity configFeeEntity, string paperSize
                                        , out decimal colorUnitCost, out decimal monoUnitCost, out decimal paperUnitCost
                                        , out decimal scanUnitCost, out decimal faxRUnitCost, out decimal faxSUnitCost
                                        , out decimal printGrayUnitCost, out decimal printColorUnitCost
                                        , out decimal copyGrayUnitCost, out decimal copyColorUnitCost
                                        , out decimal scanGrayUnitCost, out decimal scanColorUnitCost
                                        , out decimal duplexDown, out bool isPercent)
        {
            // SimpMode "Y" is flat pricing: all twelve unit costs are copied from the header
            // defaults, and the paper size is ignored.
            if (configFeeEntity.SimpMode == "Y")
            {
                colorUnitCost = configFeeEntity.ColorDefault;
                monoUnitCost = configFeeEntity.GrayDefault;
                paperUnitCost = configFeeEntity.FeePerPage;
                scanUnitCost = configFeeEntity.ScanFee;
                faxRUnitCost = configFeeEntity.FaxrFee;
                faxSUnitCost = configFeeEntity.FaxsFee;

                printGrayUnitCost = configFeeEntity.PrintGrayDefault;
                printColorUnitCost = configFeeEntity.PrintColorDefault;
                copyGrayUnitCost = configFeeEntity.CopyGrayDefault;
                copyColorUnitCost = configFeeEntity.CopyColorDefault;
                scanGrayUnitCost = configFeeEntity.ScanGrayDefault;
                scanColorUnitCost = configFeeEntity.ScanColorDefault;
            }
            else if (configFeeEntity.SimpMode == "A")
            {
                // SimpMode "A" scales every fee by paper area. An unknown paper name falls back to
                // Constant.DefaultPaperType, which must exist because its width and height are
                // read without a check.
                PaperTypesEntity paperType = OptionBLL.GetPaperTypeByName(paperSize);
                if (paperType == null)
                {
                    paperType = OptionBLL.GetPaperTypeByName(Constant.DefaultPaperType);
                }

                // The area factor is width times height divided by 10000. For example, width 210
                // and height 297 give 62370 / 10000 = 6.237, so a ColorDefault of 0.1 gives a
                // color unit cost of 0.6237.
                decimal perPaperPrice = paperType.PaperWidth * paperType.PaperHeight / 10000M;
                colorUnitCost = configFeeEntity.ColorDefault * perPaperPrice;
                monoUnitCost = configFeeEntity.GrayDefault * perPaperPrice;
                // In area mode the per-page paper charge is always 0; only the scaled fees apply.
                paperUnitCost = 0;
                scanUnitCost = configFeeEntity.ScanFee * perPaperPrice;
                faxRUnitCost = configFeeEntity.FaxrFee * perPaperPrice;
                faxSUnitCost = configFeeEntity.FaxsFee * perPaperPrice;

                printGrayUnitCost = configFeeEntity.PrintGrayDefault * perPaperPrice;
                printColorUnitCost = configFeeEntity.PrintColorDefault * perPaperPrice;
                copyGrayUnitCost = configFeeEntity.CopyGrayDefault * perPaperPrice;
                copyColorUnitCost = configFeeEntity.CopyColorDefault * perPaperPrice;
                scanGrayUnitCost = configFeeEntity.ScanGrayDefault * perPaperPrice;
                scanColorUnitCost = configFeeEntity.ScanColorDefault * perPaperPrice;
            }
            else  // Advance Mode
            {
                // Any other SimpMode value lands here. AdvMode "Y" takes prices from the
                // per-paper-type fee items; any other AdvMode uses the flat header defaults,
                // exactly as SimpMode "Y" does.
                if (configFeeEntity.AdvMode == "Y")
                {
                    var configFeeItems = GetConfigFeeItemEntitiesByConfigID(configFeeEntity.ConfigID);
                    // An unknown paper name becomes an entity with PaperTypeID 0, the ID of the
                    // default fee row, so unknown sizes are priced by that default row.
                    PaperTypesEntity paperTypesEntity = OptionBLL.GetPaperTypeByName(paperSize) ?? new PaperTypesEntity { PaperTypeID = 0 };
                    // All defaults start at zero, so a config with neither a matching row nor a
                    // default row prices every activity at 0.
                    decimal defaultColorUnitCost = 0, defaultMonoUnitCost = 0, defaultPaperUnitCost = 0
                            , defaultScanUnitCost = 0, defaultFaxRUnitCost = 0, defaultFaxSUnitCost = 0
                            , defaultPrintGrayUnitCost = 0, defaultPrintColorUnitCost = 0
                            , defaultCopyGrayUnitCost = 0, defaultCopyColorUnitCost = 0
                            , defaultScanGrayUnitCost = 0, defaultScanColorUnitCost = 0;
                    decimal paperColorUnitCost = 0, paperMonoUnitCost = 0, paperPaperUnitCost = 0
                            , paperScanUnitCost = 0, paperFaxRUnitCost = 0, paperFaxSUnitCost = 0
                            , paperPrintGrayUnitCost = 0, paperPrintColorUnitCost = 0
                            , paperCopyGrayUnitCost = 0, paperCopyColorUnitCost = 0
                            , paperScanGrayUnitCost = 0, paperScanColorUnitCost = 0;
                    //Find Default
                    foreach (var configFeeItem in configFeeItems)
                    {
                        // The row with PaperTypeID 0 supplies the default prices used when the
                        // requested size has no row of its own.
                        if (configFeeItem.PaperTypeID == 0)
                        {
                            defaultMonoUnitCost = configFeeItem.GrayFee;
                            defaultColorUnitCost = configFeeItem.ColorFee;
                            defaultPaperUnitCost = configFeeItem.PageFee;
                            defaultScanUnitCost = configFeeItem.ScanFee;
                            defaultFaxRUnitCost = configFeeItem.FaxrFee;
                            defaultFaxSUnitCost = configFeeItem.FaxsFee;
                            defaultPrintGrayUnitCost = configFeeItem.PrintGrayFee;
                            defaultPrintColorUnitCost = configFeeItem.PrintColorFee;
                            defaultCopyGrayUnitCost = configFeeItem.CopyGrayFee;
                            defaultCopyColorUnitCost = configFeeItem.CopyColorFee;
                            defaultScanGrayUnitCost = configFeeItem.ScanGrayFee;
                            defaultScanColorUnitCost = configFeeItem.ScanColorFee;
                        }
                        // The first row matching the paper type supplies the prices and ends the
                        // loop. A default row listed after it is never read, which does not matter
                        // because a match exists; for an unknown size the default row itself is
                        // the match.
                        if (configFeeItem.PaperTypeID == paperTypesEntity.PaperTypeID)
                        {
                            paperMonoUnitCost = configFeeItem.GrayFee;
                            paperColorUnitCost = configFeeItem.ColorFee;
                            paperPaperUnitCost = configFeeItem.PageFee;
                            paperScanUnitCost = configFeeItem.ScanFee;
                            paperFaxRUnitCost = configFeeItem.FaxrFee;
                            paperFaxSUnitCost = configFeeItem.FaxsFee;
                            paperPrintGrayUnitCost = configFeeItem.PrintGrayFee;
                            paperPrintColorUnitCost = configFeeItem.PrintColorFee;
                            paperCopyGrayUnitCost = configFeeItem.CopyGrayFee;
                            paperCopyColorUnitCost = configFeeItem.CopyColorFee;
                            paperScanGrayUnitCost = configFeeItem.ScanGrayFee;
                            paperScanColorUnitCost = configFeeItem.ScanColorFee;
                            break;
                        }
                    }
                    // Checks again whether any row matched. If none did, the default values, or
                    // zeros, are copied in. For example, with rows for IDs 0 (color 1.0) and 5
                    // (color 2.0), paper type 5 costs 2.0 and paper type 7 costs 1.0.
                    var configFeeItem1 = configFeeItems.Where(
                            configFeeItemEntity => configFeeItemEntity.PaperTypeID == paperTypesEntity.PaperTypeID);
                    if (configFeeItem1.ToList().Count == 0)
                    {
                        paperMonoUnitCost = defaultMonoUnitCost;
                        paperColorUnitCost = defaultColorUnitCost;
                        paperPaperUnitCost = defaultPaperUnitCost;
                        paperScanUnitCost = defaultScanUnitCost;
                        paperFaxRUnitCost = defaultFaxRUnitCost;
                        paperFaxSUnitCost = defaultFaxSUnitCost;
                        paperPrintGrayUnitCost = defaultPrintGrayUnitCost;
                        paperPrintColorUnitCost = defaultPrintColorUnitCost;
                        paperCopyGrayUnitCost = defaultCopyGrayUnitCost;
                        paperCopyColorUnitCost = defaultCopyColorUnitCost;
                        paperScanGrayUnitCost = defaultScanGrayUnitCost;
                        paperScanColorUnitCost = defaultScanColorUnitCost;
                    }

                    // Publishes the chosen per-paper values through the out parameters.
                    colorUnitCost = paperColorUnitCost;
                    monoUnitCost = paperMonoUnitCost;
                    paperUnitCost = paperPaperUnitCost;
                    scanUnitCost = paperScanUnitCost;
                    faxRUnitCost = paperFaxRUnitCost;
                    faxSUnitCost = paperFaxSUnitCost;
                    printGrayUnitCost = paperPrintGrayUnitCost;
                    printColorUnitCost = paperPrintColorUnitCost;
                    copyGrayUnitCost = paperCopyGrayUnitCost;
                    copyColorUnitCost = paperCopyColorUnitCost;
                    scanGrayUnitCost = paperScanGrayUnitCost;
                    scanColorUnitCost = paperScanColorUnitCost;
                }
                else
                {
                    // Advanced mode without per-paper items: the same flat header values as
                    // SimpMode "Y".
                    colorUnitCost = configFeeEntity.ColorDefault;
                    monoUnitCost = configFeeEntity.GrayDefault;
                    paperUnitCost = configFeeEntity.FeePerPage;
                    scanUnitCost = configFeeEntity.ScanFee;
                    faxRUnitCost = configFeeEntity.FaxrFee;
                    faxSUnitCost = configFeeEntity.FaxsFee;

                    printGrayUnitCost = configFeeEntity.PrintGrayDefault;
                    printColorUnitCost = configFeeEntity.PrintColorDefault;
                    copyGrayUnitCost = configFeeEntity.CopyGrayDefault;
                    copyColorUnitCost = configFeeEntity.CopyColorDefault;
                    scanGrayUnitCost = configFeeEntity.ScanGrayDefault;
                    scanColorUnitCost = configFeeEntity.ScanColorDefault;
                }
            }
            // The duplex values come from the header in every mode. isPercent is true only when
            // DuplexDownType is exactly "%"; how duplexDown is applied is left to the caller.
            duplexDown = configFeeEntity.DuplexDown;
            isPercent = configFeeEntity.DuplexDownType == "%";
        }

        /// <summary>
        /// 保存ConfigUser设置
        /// </summary>
        /// <param name="configUser"></param>
        /// <param name="userList"></param>
        /// <param name="objType"></param>
        /// <param name="objID"></param>
        /// <param name="isInherit"></param>
        /// <param name="isTemplateSetting"></param>
        public static void SaveConfigUser(ConfigUserEntity configUser, List<UsersWithGroupInfo> userList, string objType, int objID, bool isInherit, bool isTemplateSetting)
        {
            // Template editing writes the given header and items straight under
            // configUser.ConfigID, without touching any printer or server.
            if (isTemplateSetting)
            {
                UpdateConfigUser(configUser);
                UpdateConfiguserItems(userList, configUser.ConfigID);
                return;
            }
            // "P" handles printers. Every other objType, users and groups included, is treated as
            // a server ID here.
            switch (objType)
            {
                case "P":
                    {
                        // A printer ConfigID of 0 means the printer has no config of its own and
                        // takes its values from elsewhere.
                        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(objID);
                        if (isInherit)
                        {
                            // Inheriting while the printer has no private config leaves nothing to
                            // remove, so the method returns.
                            if (printer.ConfigID == 0)
                            {
                                return;
                            }
                            ConfigsEntity printerConfig = GetConfigByConfigID(printer.ConfigID);
                            // A printer that points at a template must not change the shared
                            // template. PrintersBLL makes a private copy, and the printer is
                            // repointed to it before the deletes below.
                            if (printerConfig.IsTemplate == "Y")
                            {
                                int newPrinterConfigId = PrintersBLL.SavePrinterConfigByTemplate(printer.PrinterName
                                                                                        , printerConfig.ConfigID
                                                                                        , "P");
                                printer.ConfigID = newPrinterConfigId;
                                PrintersBLL.UpdatePrinter(printer, null, null);
                            }
                            // Removing only the user section and its items makes the printer fall
                            // back to inherited user settings, while its other sections stay in
                            // place.
                            DeleteConfigUserByID(printer.ConfigID);
                            DeleteConfigUserItemsByID(printer.ConfigID);
                            return;
                        }
                        else
                        {
                            // No config yet: a non-template config named after the printer is
                            // created, the printer is linked to it, and then the user section is
                            // inserted. This order is required because the new ID only exists
                            // after InsertConfig returns.
                            if (printer.ConfigID == 0)
                            {
                                // New private config: type "P", not a template, TargetID 0, empty
                                // description and origin fields, and the current local time as its
                                // add time.
                                ConfigsEntity printerConfig = new ConfigsEntity
                                {
                                    ConfigName = printer.PrinterName,
                                    ConfigType = "P",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(printerConfig);
                                printer.ConfigID = newConfigid;
                                PrintersBLL.UpdatePrinter(printer, null, null);
                                configUser.ConfigID = printer.ConfigID;
                                InsertConfigUser(configUser);
                            }
                            else
                            {
                                // Existing config: copy on write when it is a template, then
                                // replace the header by deleting and reinserting it under the
                                // printer's current ConfigID.
                                ConfigsEntity printerConfig = GetConfigByConfigID(printer.ConfigID);
                                if (printerConfig.IsTemplate == "Y")
                                {
                                    int newPrinterConfigId = PrintersBLL.SavePrinterConfigByTemplate(printer.PrinterName
                                                                                            , printerConfig.ConfigID
                                                                                            , "P");
                                    printer.ConfigID = newPrinterConfigId;
                                    PrintersBLL.UpdatePrinter(printer, null, null);
                                }
                                configUser.ConfigID = printer.ConfigID;
                                DeleteConfigUserByID(printer.ConfigID);
                                InsertConfigUser(configUser);
                            }
                        }
                        // Items are replaced last, under the printer's final ConfigID, after any
                        // new config or template copy has been made.
                        UpdateConfiguserItems(userList, printer.ConfigID);
                    }
                    break;
                default:
                {
                    // The server branch has no inherit handling. The server's config must exist
                    // because IsTemplate is read from it directly; a template is first copied into
                    // a new server config.
                    ServersEntity server = ServersBLL.GetServerByServerID(objID);
                    ConfigsEntity serverConfig = GetConfigByConfigID(server.ConfigID);
                    if (serverConfig.IsTemplate == "Y")
                    {
                        int newServerConfigId = ServersBLL.SaveServerConfigByTemplate(server.ServerName
                                , serverConfig.ConfigID);
                        server.ConfigID = newServerConfigId;
                        ServersBLL.UpdateServer(server);
                    }
                    configUser.ConfigID = server.ConfigID;
                    // Unlike the printer branch, the server header is saved through
                    // UpdateConfigUser rather than deleted and reinserted.
                    UpdateConfigUser(configUser);
                    UpdateConfiguserItems(userList, server.ConfigID);
                }
                    break;
            }
        }
        /// <summary>
        /// 保存ConfigTime设置
        /// </summary>
        /// <param name="configTime"></param>
        /// <param name="configTimesList"></param>
        /// <param name="objType"></param>
        /// <param name="objID"></param>
        /// <param name="isInherit"></param>
        /// <param name="isTemplateSetting"></param>
        public static void SaveConfigTime(ConfigTimeEntity configTime, List<ConfigTime> configTimesList, string objType, int objID, bool isInherit, bool isTemplateSetting)
        {
            // Template editing writes the header and the weekly grid straight under
            // configTime.ConfigID, with no object lookup.
            if (isTemplateSetting)
            {
                UpdateConfigTime(configTime);
                UpdateConfigTimeItem(configTimesList, configTime.ConfigID);
                return;
            }
            // Handles "P", "S", "U" and "G". Any other objType falls through the switch and writes
            // nothing.
            switch (objType)
            {
                case "P":
                    {
                        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(objID);
                        // Printer inherit path, as in SaveConfigUser: no private config means
                        // nothing to do; otherwise copy a template if needed, then drop the time
                        // header and items.
                        if (isInherit)
                        {
                            if (printer.ConfigID == 0)
                            {
                                return;
                            }
                            ConfigsEntity printerConfig = GetConfigByConfigID(printer.ConfigID);
                            if (printerConfig.IsTemplate == "Y")
                            {
                                int newPrinterConfigId = PrintersBLL.SavePrinterConfigByTemplate(printer.PrinterName
                                                                                        , printerConfig.ConfigID
                                                                                        , "P");
                                printer.ConfigID = newPrinterConfigId;
                                PrintersBLL.UpdatePrinter(printer, null, null);
                            }
                            DeleteConfigTimeByConfigID(printer.ConfigID);
                            DeleteConfigTimeItemsByConfigID(printer.ConfigID);
                            return;
                        }
                        else
                        {
                            // Printer without a config: create one named after the printer, link
                            // it, and insert the time header under the new ID.
                            if (printer.ConfigID == 0)
                            {
                                ConfigsEntity printerConfig = new ConfigsEntity
                                {
                                    ConfigName = printer.PrinterName,
                                    ConfigType = "P",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(printerConfig);
                                printer.ConfigID = newConfigid;
                                PrintersBLL.UpdatePrinter(printer, null, null);
                                configTime.ConfigID = printer.ConfigID;
                                InsertConfigTime(configTime);
                            }
                            else
                            {
                                // Printer with a config: copy on write when it is a template, then
                                // delete and reinsert the header under the printer's current ID.
                                ConfigsEntity printerConfig = GetConfigByConfigID(printer.ConfigID);
                                if (printerConfig.IsTemplate == "Y")
                                {
                                    int newPrinterConfigId = PrintersBLL.SavePrinterConfigByTemplate(printer.PrinterName
                                                                                            , printerConfig.ConfigID
                                                                                            , "P");
                                    printer.ConfigID = newPrinterConfigId;
                                    PrintersBLL.UpdatePrinter(printer, null, null);
                                }
                                configTime.ConfigID = printer.ConfigID;
                                DeleteConfigTimeByConfigID(printer.ConfigID);
                                InsertConfigTime(configTime);
                            }
                        }
                        // The weekly grid is rewritten under the printer's final ConfigID. Only
                        // "N" hours of days that are not active become rows.
                        UpdateConfigTimeItem(configTimesList, printer.ConfigID);
                    }
                    break;
                case "S":
                    {
                        // Servers always save in place after an optional template copy.
                        // Inheritance is not considered, and the server config must exist.
                        ServersEntity server = ServersBLL.GetServerByServerID(objID);
                        ConfigsEntity serverConfig = GetConfigByConfigID(server.ConfigID);
                        if (serverConfig.IsTemplate == "Y")
                        {
                            int newServerConfigId = ServersBLL.SaveServerConfigByTemplate(server.ServerName
                                    , serverConfig.ConfigID);
                            server.ConfigID = newServerConfigId;
                            ServersBLL.UpdateServer(server);
                        }
                        configTime.ConfigID = server.ConfigID;
                        UpdateConfigTime(configTime);
                        UpdateConfigTimeItem(configTimesList, server.ConfigID);

                    }
                    break;
                case "U":
                    {
                        // User branch. The user must exist, because its ConfigID is read without a
                        // check.
                        UsersEntity user = UsersBLL.GetUserByID(objID);
                        if (isInherit)
                        {
                            if (user.ConfigID == 0)
                            {
                                return;
                            }
                            // When the user's own config row is missing, the config of the nearest
                            // configured ancestor group decides whether a copy is needed. If that
                            // config is a template, the user gets a private copy made from it.
                            ConfigsEntity userConfig = GetConfigByConfigID(user.ConfigID) ??
                                       GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
                            if (userConfig.IsTemplate == "Y")
                            {
                                int newUserConfigId = UsersBLL.SaveUserConfigByTemplate(user.UserName
                                        , userConfig.ConfigID);
                                user.ConfigID = newUserConfigId;
                                UsersBLL.UpdateUser(user);
                            }
                            // Dropping the time header and items makes the user fall back to a
                            // group's schedule.
                            DeleteConfigTimeByConfigID(user.ConfigID);
                            DeleteConfigTimeItemsByConfigID(user.ConfigID);
                            return;
                        }
                        else
                        {
                            // User without a config: a "U" config named after the user is created,
                            // then stored on the user through UsersBLL.UpdateUser before the
                            // header is inserted.
                            if (user.ConfigID == 0)
                            {
                                ConfigsEntity userConfig = new ConfigsEntity
                                {
                                    ConfigName = user.UserName,
                                    ConfigType = "U",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(userConfig);
                                user.ConfigID = newConfigid;
                                UsersBLL.UpdateUser(user);
                                configTime.ConfigID = user.ConfigID;
                                InsertConfigTime(configTime);
                            }
                            else
                            {
                                // Same fallback and copy-on-write check as the inherit path,
                                // followed by a header replace under the user's current ID.
                                ConfigsEntity userConfig = GetConfigByConfigID(user.ConfigID) ??
                                           GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
                                if (userConfig.IsTemplate == "Y")
                                {
                                    int newUserConfigId = UsersBLL.SaveUserConfigByTemplate(user.UserName
                                                                                            , userConfig.ConfigID);
                                    user.ConfigID = newUserConfigId;
                                    UsersBLL.UpdateUser(user);
                                }
                                configTime.ConfigID = user.ConfigID;
                                DeleteConfigTimeByConfigID(user.ConfigID);
                                InsertConfigTime(configTime);
                            }
                        }
                        UpdateConfigTimeItem(configTimesList, user.ConfigID);
                    }
                    break;
                case "G":
                    {
                        // Group branch: the same pattern using GroupsBLL and the group's own
                        // parents via GetParentGroupConfigIDInfo.
                        GroupsEntity group = GroupsBLL.GetGroupByID(objID);
                        if (isInherit)
                        {
                            if (group.ConfigID == 0)
                            {
                                return;
                            }
                            ConfigsEntity groupConfig = GetConfigByConfigID(group.ConfigID) ??
                                        GetConfigByConfigID(GetParentGroupConfigIDInfo(group.GroupID));
                            if (groupConfig.IsTemplate == "Y")
                            {
                                int newGroupConfigId = GroupsBLL.SaveGroupConfigByTemplate(group.GroupName
                                                                                           , groupConfig.ConfigID);
                                group.ConfigID = newGroupConfigId;
                                GroupsBLL.UpdateGroup(group);
                            }
                            // Clearing the group's time section leaves the group to inherit from
                            // its parents.
                            DeleteConfigTimeByConfigID(group.ConfigID);
                            DeleteConfigTimeItemsByConfigID(group.ConfigID);
                            return;
                        }
                        else
                        {
                            // Group without a config: a "G" config named after the group is
                            // created and linked before the header is inserted.
                            if (group.ConfigID == 0)
                            {
                                ConfigsEntity groupConfig = new ConfigsEntity
                                {
                                    ConfigName = group.GroupName,
                                    ConfigType = "G",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(groupConfig);
                                group.ConfigID = newConfigid;
                                GroupsBLL.UpdateGroup(group);
                                configTime.ConfigID = group.ConfigID;
                                InsertConfigTime(configTime);
                            }
                            else
                            {
                                ConfigsEntity groupConfig = GetConfigByConfigID(group.ConfigID) ??
                                            GetConfigByConfigID(GetParentGroupConfigIDInfo(group.GroupID));
                                if (groupConfig.IsTemplate == "Y")
                                {
                                    int newGroupConfigId = GroupsBLL.SaveGroupConfigByTemplate(group.GroupName
                                            , groupConfig.ConfigID);
                                    group.ConfigID = newGroupConfigId;
                                    GroupsBLL.UpdateGroup(group);
                                }
                                configTime.ConfigID = group.ConfigID;
                                DeleteConfigTimeByConfigID(group.ConfigID);
                                InsertConfigTime(configTime);
                            }
                        }
                        // The grid is rewritten under the group's final ConfigID.
                        UpdateConfigTimeItem(configTimesList, group.ConfigID);
                    }
                    break;
            }
        }
        /// <summary>
        /// 通过objType保存configFile
        /// </summary>
        /// <param name="configFile"></param>
        /// <param name="fileTypes"></param>
        /// <param name="objType"></param>
        /// <param name="objID"></param>
        /// <param name="isInherit"></param>
        /// <param name="isTemplateSetting"></param>
        public static void SaveConfigFile(ConfigFileEntity configFile, List<ConfigFileItemWithFileInfo> fileTypes, string objType, int objID, bool isInherit, bool isTemplateSetting)
        {
            // Template editing writes the file header and the allowed types straight under
            // configFile.ConfigID.
            if (isTemplateSetting)
            {
                UpdateConfigFile(configFile);
                UpdateConfigFileItems(fileTypes, configFile.ConfigID);
                return;
            }
            // Covers "P", "S", "U" and "G"; other objType values write nothing.
            switch (objType)
            {
                case "P":
                    {
                        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(objID);
                        // Printer inherit path: it returns early when no private config exists;
                        // otherwise it makes a template copy if needed, then removes the file
                        // header and items.
                        if (isInherit)
                        {
                            if (printer.ConfigID == 0)
                            {
                                return;
                            }
                            ConfigsEntity printerConfig = GetConfigByConfigID(printer.ConfigID);
                            if (printerConfig.IsTemplate == "Y")
                            {
                                int newPrinterConfigId = PrintersBLL.SavePrinterConfigByTemplate(printer.PrinterName
                                                                                        , printerConfig.ConfigID
                                                                                        , "P");
                                printer.ConfigID = newPrinterConfigId;
                                PrintersBLL.UpdatePrinter(printer, null, null);
                            }
                            DeleteConfigFileByConfigID(printer.ConfigID);
                            DeleteConfigFileItemsByConfigID(printer.ConfigID);
                            return;
                        }
                        else
                        {
                            // New printer config, built the same way as in SaveConfigUser, with
                            // the file header inserted only after the printer has been repointed.
                            if (printer.ConfigID == 0)
                            {
                                ConfigsEntity printerConfig = new ConfigsEntity
                                {
                                    ConfigName = printer.PrinterName,
                                    ConfigType = "P",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                int newConfigid = InsertConfig(printerConfig);
                                printer.ConfigID = newConfigid;
                                PrintersBLL.UpdatePrinter(printer, null, null);
                                configFile.ConfigID = printer.ConfigID;
                                InsertConfigFile(configFile);

                            }
                            else
                            {
                                // Existing printer config: copy on write for a template, then
                                // delete and reinsert the header.
                                ConfigsEntity printerConfig = GetConfigByConfigID(printer.ConfigID);
                                if (printerConfig.IsTemplate == "Y")
                                {
                                    int newPrinterConfigId = PrintersBLL.SavePrinterConfigByTemplate(printer.PrinterName
                                                                                            , printerConfig.ConfigID
                                                                                            , "P");
                                    printer.ConfigID = newPrinterConfigId;
                                    PrintersBLL.UpdatePrinter(printer, null, null);
                                }
                                configFile.ConfigID = printer.ConfigID;
                                DeleteConfigFileByConfigID(printer.ConfigID);
                                InsertConfigFile(configFile);                                
                            }
                        }
                        // The allowed file types are replaced under the printer's final ConfigID.
                        UpdateConfigFileItems(fileTypes, printer.ConfigID);
                    }
                    break;
                case "S":
                    {
                        // Server: optional template copy, then an in-place header save and item
                        // replace. The server config must exist.
                        ServersEntity server = ServersBLL.GetServerByServerID(objID);
                        ConfigsEntity serverConfig = GetConfigByConfigID(server.ConfigID);
                        if (serverConfig.IsTemplate == "Y" && !isTemplateSetting)
                        {
                            int newServerConfigId = ServersBLL.SaveServerConfigByTemplate(server.ServerName
                                    , serverConfig.ConfigID);
                            server.ConfigID = newServerConfigId;
                            ServersBLL.UpdateServer(server);
                        }
                        configFile.ConfigID = server.ConfigID;
                        UpdateConfigFile(configFile);
                        UpdateConfigFileItems(fileTypes, server.ConfigID);

                    }
                    break;
                case "U":
                    {
                        // User branch. It falls back to an ancestor group's config when the user's
                        // own row is missing, as in SaveConfigTime.
                        UsersEntity user = UsersBLL.GetUserByID(objID);
                        if (isInherit)
                        {
                            if (user.ConfigID == 0)
                            {
                                return;
                            }
                            ConfigsEntity userConfig = GetConfigByConfigID(user.ConfigID) ??
                                        GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
                            if (userConfig.IsTemplate == "Y")
                            {
                                int newUserConfigId = UsersBLL.SaveUserConfigByTemplate(user.UserName
                                        , userConfig.ConfigID);
                                user.ConfigID = newUserConfigId;
                                UsersBLL.UpdateUser(user);
                            }
                            // Removing the user's file section lets it inherit a group's allowed
                            // types.
                            DeleteConfigFileByConfigID(user.ConfigID);
                            DeleteConfigFileItemsByConfigID(user.ConfigID);
                            return;
                        }
                        else
                        {
                            // No config: create a "U" config, store it on the user, then insert
                            // the file header.
                            if (user.ConfigID == 0)
                            {
                                ConfigsEntity userConfig = new ConfigsEntity
                                {
                                    ConfigName = user.UserName,
                                    ConfigType = "U",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(userConfig);
                                user.ConfigID = newConfigid;
                                UsersBLL.UpdateUser(user);
                                configFile.ConfigID = user.ConfigID;
                                InsertConfigFile(configFile);
                            }
                            else
                            {
                                // Existing config: copy on write when needed, then delete and
                                // reinsert the header under the user's current ID.
                                ConfigsEntity userConfig = GetConfigByConfigID(user.ConfigID) ??
                                        GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
                                if (userConfig.IsTemplate == "Y" && !isTemplateSetting)
                                {
                                    int newUserConfigId = UsersBLL.SaveUserConfigByTemplate(user.UserName
                                                                                            , userConfig.ConfigID);
                                    user.ConfigID = newUserConfigId;
                                    UsersBLL.UpdateUser(user);
                                }
                                configFile.ConfigID = user.ConfigID;
                                DeleteConfigFileByConfigID(user.ConfigID);
                                InsertConfigFile(configFile);
                            }
                        }
                        // Items are replaced under the user's final ConfigID.
                        UpdateConfigFileItems(fileTypes, user.ConfigID);
                    }
                    break;
                case "G":
                    {
                        // Group branch, the same pattern with GroupsBLL.
                        GroupsEntity group = GroupsBLL.GetGroupByID(objID);
                        if (isInherit)
                        {
                            if (group.ConfigID == 0)
                            {
                                return;
                            }
                            ConfigsEntity groupConfig = GetConfigByConfigID(group.ConfigID) ??
                                        GetConfigByConfigID(GetParentGroupConfigIDInfo(group.GroupID));
                            if (groupConfig.IsTemplate == "Y")
                            {
                                int newGroupConfigId = GroupsBLL.SaveGroupConfigByTemplate(group.GroupName
                                                                                           , groupConfig.ConfigID);
                                group.ConfigID = newGroupConfigId;
                                GroupsBLL.UpdateGroup(group);
                            }
                            // Clearing the group's file section hands the setting back to its
                            // parents.
                            DeleteConfigFileByConfigID(group.ConfigID);
                            DeleteConfigFileItemsByConfigID(group.ConfigID);
                            return;
                        }
                        else
                        {
                            // No config: create a "G" config, link the group, then insert the
                            // header.
                            if (group.ConfigID == 0)
                            {
                                ConfigsEntity groupConfig = new ConfigsEntity
                                {
                                    ConfigName = group.GroupName,
                                    ConfigType = "G",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(groupConfig);
                                group.ConfigID = newConfigid;
                                GroupsBLL.UpdateGroup(group);
                                configFile.ConfigID = group.ConfigID;
                                InsertConfigFile(configFile);
                            }
                            else
                            {
                                ConfigsEntity groupConfig = GetConfigByConfigID(group.ConfigID) ??
                                        GetConfigByConfigID(GetParentGroupConfigIDInfo(group.GroupID));
                                if (groupConfig.IsTemplate == "Y")
                                {
                                    int newGroupConfigId = GroupsBLL.SaveGroupConfigByTemplate(group.GroupName
                                            , groupConfig.ConfigID);
                                    group.ConfigID = newGroupConfigId;
                                    GroupsBLL.UpdateGroup(group);
                                }
                                configFile.ConfigID = group.ConfigID;
                                DeleteConfigFileByConfigID(group.ConfigID);
                                InsertConfigFile(configFile);
                            }
                        }
                        // Items are replaced under the group's final ConfigID.
                        UpdateConfigFileItems(fileTypes, group.ConfigID);
                    }
                    break;
            }
        }
        /// <summary>
        /// 通过objType保存ConfigFee
        /// </summary>
        /// <param name="configFee"></param>
        /// <param name="configFeeItems"></param>
        /// <param name="objType"></param>
        /// <param name="objID"></param>
        /// <param name="isInherit"></param>
        /// <param name="isTemplateSetting"></param>
        public static void SaveConfigFee(ConfigFeeEntity configFee, List<PaperTypeWithConfigFeeItem> configFeeItems, string objType, int objID, bool isInherit, bool isTemplateSetting)
        {
            // Template editing writes the fee header and the marked fee rows straight under
            // configFee.ConfigID.
            if (isTemplateSetting)
            {
                UpdateConfigFee(configFee);
                UpdateConfigFeeItems(configFeeItems, configFee.ConfigID);
                return;
            }
            // "P" handles printers, and every other objType is read as a server ID.
            switch (objType)
            {
                case "P":
                    {
                        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(objID);
                        // Printer inherit path: nothing to do without a private config; otherwise
                        // copy a template if needed and remove the fee header and items.
                        if (isInherit)
                        {
                            if (printer.ConfigID == 0)
                            {
                                return;
                            }
                            ConfigsEntity printerConfig = GetConfigByConfigID(printer.ConfigID);
                            if (printerConfig.IsTemplate == "Y")
                            {
                                int newPrinterConfigId = PrintersBLL.SavePrinterConfigByTemplate(printer.PrinterName
                                                                                        , printerConfig.ConfigID
                                                                                        , "P");
                                printer.ConfigID = newPrinterConfigId;
                                PrintersBLL.UpdatePrinter(printer, null, null);
                            }
                            DeleteConfigFeeByConfigID(printer.ConfigID);
                            DeleteConfigFeeItemsByConfigID(printer.ConfigID);
                            return;
                        }
                        else
                        {
                            // Printer without a config: create one, link it, then insert the fee
                            // header under the new ID.
                            if (printer.ConfigID == 0)
                            {
                                ConfigsEntity printerConfig = new ConfigsEntity
                                {
                                    ConfigName = printer.PrinterName,
                                    ConfigType = "P",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };
                                var newConfigid = InsertConfig(printerConfig);
                                printer.ConfigID = newConfigid;
                                PrintersBLL.UpdatePrinter(printer, null, null);
                                configFee.ConfigID = printer.ConfigID;
                                InsertConfigFee(configFee);
                            }
                            else
                            {
                                // Printer with a config: copy on write, then delete and reinsert
                                // the fee header.
                                ConfigsEntity printerConfig = GetConfigByConfigID(printer.ConfigID);
                                if (printerConfig.IsTemplate == "Y")
                                {
                                    int newPrinterConfigId = PrintersBLL.SavePrinterConfigByTemplate(printer.PrinterName
                                                                                            , printerConfig.ConfigID
                                                                                            , "P");
                                    printer.ConfigID = newPrinterConfigId;
                                    PrintersBLL.UpdatePrinter(printer, null, null);
                                }
                                configFee.ConfigID = printer.ConfigID;
                                DeleteConfigFeeByConfigID(printer.ConfigID);
                                InsertConfigFee(configFee);
                            }
                        }
                        // Fee items are replaced under the printer's final ConfigID. Only rows
                        // with a nonzero ConfigID are stored, as UpdateConfigFeeItems shows.
                        UpdateConfigFeeItems(configFeeItems, printer.ConfigID);
                    }
                    break;
                default:
                    {
                        // Server path: optional template copy, then an in-place header update and
                        // item replace. The server config must exist.
                        ServersEntity server = ServersBLL.GetServerByServerID(objID);
                        ConfigsEntity serverConfig = GetConfigByConfigID(server.ConfigID);
                        if (serverConfig.IsTemplate == "Y")
                        {
                            int newServerConfigId = ServersBLL.SaveServerConfigByTemplate(server.ServerName
                                    , serverConfig.ConfigID);
                            server.ConfigID = newServerConfigId;
                            ServersBLL.UpdateServer(server);
                        }
                        configFee.ConfigID = server.ConfigID;
                        UpdateConfigFee(configFee);
                        UpdateConfigFeeItems(configFeeItems, server.ConfigID);

                    }
                    break;
            }
        }
        /// <summary>
        /// 通过objType保存ConfigPrinter
        /// </summary>
        /// <param name="configPrinter"></param>
        /// <param name="configPrinterItems"></param>
        /// <param name="objType"></param>
        /// <param name="objID"></param>
        /// <param name="isInherit"></param>
        /// <param name="isTemplateSetting"></param>
        public static void SaveConfigPrinter(ConfigPrinterEntity configPrinter, List<PrinterWithServerInfo> configPrinterItems, string objType, int objID, bool isInherit, bool isTemplateSetting)
        {
            // Template editing writes the printer section header and its printer list directly.
            if (isTemplateSetting)
            {
                UpdateConfigPrinter(configPrinter);
                UpdateConfigPrinterItems(configPrinterItems, configPrinter.ConfigID);
                return;
            }
            // Only users and groups carry a printer section here; any other objType writes
            // nothing.
            switch (objType)
            {
                case "U":
                    {
                        UsersEntity user = UsersBLL.GetUserByID(objID);
                        if (isInherit)
                        {
                            if (user.ConfigID == 0)
                            {
                                return;
                            }
                            // Falls back to the config of the nearest configured ancestor group
                            // when the user's own Configs row is missing. A template there causes
                            // a private copy for the user.
                            ConfigsEntity userConfig = GetConfigByConfigID(user.ConfigID);
                            if (userConfig == null)
                            {
                                userConfig = GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
                            }
                            if (userConfig.IsTemplate == "Y")
                            {
                                int newUserConfigId = UsersBLL.SaveUserConfigByTemplate(user.UserName
                                        , userConfig.ConfigID);
                                user.ConfigID = newUserConfigId;
                                UsersBLL.UpdateUser(user);
                            }
                            // Dropping the printer header and items makes the user inherit the
                            // group's printer list.
                            DeleteConfigPrinterByConfigID(user.ConfigID);
                            DeleteConfigPrinterItemsByConfigID(user.ConfigID);
                            return;
                        }
                        else
                        {
                            // User without a config: create a "U" config, save it on the user,
                            // then insert the printer header under it.
                            if (user.ConfigID == 0)
                            {
                                ConfigsEntity userConfig = new ConfigsEntity
                                {
                                    ConfigName = user.UserName,
                                    ConfigType = "U",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(userConfig);
                                user.ConfigID = newConfigid;
                                UsersBLL.UpdateUser(user);
                                configPrinter.ConfigID = user.ConfigID;
                                InsertConfigPrinter(configPrinter);
                            }
                            else
                            {
                                // Existing config: same fallback and copy-on-write check, then the
                                // header is deleted and reinserted under the user's current ID.
                                ConfigsEntity userConfig = GetConfigByConfigID(user.ConfigID);
                                if (userConfig == null)
                                {
                                    userConfig = GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
                                }
                                if (userConfig.IsTemplate == "Y")
                                {
                                    int newUserConfigId = UsersBLL.SaveUserConfigByTemplate(user.UserName
                                                                                            , userConfig.ConfigID);
                                    user.ConfigID = newUserConfigId;
                                    UsersBLL.UpdateUser(user);
                                }
                                configPrinter.ConfigID = user.ConfigID;
                                DeleteConfigPrinterByConfigID(user.ConfigID);
                                InsertConfigPrinter(configPrinter);
                            }
                        }
                        // The printer list is replaced under the user's final ConfigID.
                        UpdateConfigPrinterItems(configPrinterItems, user.ConfigID);
                    }
                    break;
                case "G":
                    {
                        GroupsEntity group = GroupsBLL.GetGroupByID(objID);
                        if (isInherit)
                        {
                            if (group.ConfigID == 0)
                            {
                                return;
                            }
                            // Group inherit path. This branch reads IsTemplate from the group's
                            // own config, so the row must exist.
                            ConfigsEntity groupConfig = GetConfigByConfigID(group.ConfigID);
                            if (groupConfig.IsTemplate == "Y")
                            {
                                int newGroupConfigId = GroupsBLL.SaveGroupConfigByTemplate(group.GroupName
                                                                                           , groupConfig.ConfigID);
                                group.ConfigID = newGroupConfigId;
                                GroupsBLL.UpdateGroup(group);
                            }
                            // Removing the group's printer section lets it inherit from its
                            // parents.
                            DeleteConfigPrinterByConfigID(group.ConfigID);
                            DeleteConfigPrinterItemsByConfigID(group.ConfigID);
                            return;
                        }
                        else
                        {
                            if (group.ConfigID == 0)
                            {
                                ConfigsEntity groupConfig = new ConfigsEntity
                                {
                                    ConfigName = group.GroupName,
                                    ConfigType = "G",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };
                                // New group config: configPrinter already carries the new ID, so
                                // inserting the header before UpdateGroup stores it under the
                                // right config.
                                var newConfigid = InsertConfig(groupConfig);
                                group.ConfigID = newConfigid;
                                configPrinter.ConfigID = group.ConfigID;
                                InsertConfigPrinter(configPrinter);
                                GroupsBLL.UpdateGroup(group);
                            }
                            else
                            {
                                ConfigsEntity groupConfig = GetConfigByConfigID(group.ConfigID);
                                if (groupConfig == null)
                                {
                                    // A group whose Configs row is missing uses the nearest
                                    // ancestor with a Configs row. Uda01 is parsed with
                                    // Convert.ToInt32, which returns 0 for null and throws
                                    // FormatException for non-numeric text.
                                    groupConfig = GetNotNullParentConfigEntity(Convert.ToInt32(group.Uda01));
                                }
                                if (groupConfig.IsTemplate == "Y")
                                {
                                    int newGroupConfigId = GroupsBLL.SaveGroupConfigByTemplate(group.GroupName
                                            , groupConfig.ConfigID);
                                    group.ConfigID = newGroupConfigId;
                                    GroupsBLL.UpdateGroup(group);
                                }
                                configPrinter.ConfigID = group.ConfigID;
                                DeleteConfigPrinterByConfigID(group.ConfigID);
                                InsertConfigPrinter(configPrinter);
                            }
                        }
                        // The printer list is replaced under the group's final ConfigID.
                        UpdateConfigPrinterItems(configPrinterItems, group.ConfigID);

                    }
                    break;
            }
        }
        /// <summary>
        /// 得到有效的父配置
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public static ConfigsEntity GetNotNullParentConfigEntity(int groupid)
        {
            // Recursive walk: Uda01 "0" marks a root, whose own Configs row is returned even when
            // it is null. Otherwise the group's own row is returned, or the search continues with
            // the parent. For example, group 9 with Uda01 "4" and no row resolves to group 4's
            // row, and group 4 is a root.
            GroupsEntity group = GroupsBLL.GetGroupByID(groupid);
            if (group.Uda01 == "0")
            {
                return GetConfigByConfigID(group.ConfigID);
            }
            ConfigsEntity configs = GetConfigByConfigID(group.ConfigID);
            if (configs == null)
            {
                configs = GetNotNullParentConfigEntity(Convert.ToInt32(group.Uda01));
            }
            return configs;
        }
        /// <summary>
        /// 得到有效的打印机
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public static ConfigPrinterEntity GetNotNullPrinterConfigEntity(int groupid)
        {
            // Same recursion, but it looks for a printer section header, so a group with a Configs
            // row and no printer section still climbs to its parent.
            GroupsEntity group = GroupsBLL.GetGroupByID(groupid);
            if (group.Uda01 == "0")
            {
                return GetConfigPrinterByConfigID(group.ConfigID);
            }
            ConfigPrinterEntity configs = GetConfigPrinterByConfigID(group.ConfigID);
            if (configs == null)
            {
                configs = GetNotNullPrinterConfigEntity(Convert.ToInt32(group.Uda01));
            }
            return configs;
        }
        /// <summary>
        /// 得到有效的文件
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public static ConfigFileEntity GetNotNullFileConfigEntity(int groupid)
        {
            // Same recursion, looking for a file section header. A root's missing header returns
            // null.
            GroupsEntity group = GroupsBLL.GetGroupByID(groupid);
            if (group.Uda01 == "0")
            {
                return GetConfigFileByConfigID(group.ConfigID);
            }
            ConfigFileEntity configs = GetConfigFileByConfigID(group.ConfigID);
            if (configs == null)
            {
                configs = GetNotNullFileConfigEntity(Convert.ToInt32(group.Uda01));
            }
            return configs;
        }
        /// <summary>
        /// 得到有效的额度
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public static ConfigQuotaEntity GetNotNullQuotaConfigEntity(int groupid)
        {
            // Same recursion for the quota header. GetConfigQuotaByUserId and SaveAsTemplate rely
            // on it to find a group quota.
            GroupsEntity group = GroupsBLL.GetGroupByID(groupid);
            if (group.Uda01 == "0")
            {
                return GetConfigQuotaByConfigID(group.ConfigID);
            }
            ConfigQuotaEntity configs = GetConfigQuotaByConfigID(group.ConfigID);
            if (configs == null)
            {
                configs = GetNotNullQuotaConfigEntity(Convert.ToInt32(group.Uda01));
            }
            return configs;
        }
        /// <summary>
        /// 得到有效的时间
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public static ConfigTimeEntity GetNotNullTimeConfigEntity(int groupid)
        {
            // Same recursion for the time header. SaveAsTemplate copies whatever it returns to a
            // user.
            GroupsEntity group = GroupsBLL.GetGroupByID(groupid);
            if (group.Uda01 == "0")
            {
                return GetConfigTimeByConfigID(group.ConfigID);
            }
            ConfigTimeEntity configs = GetConfigTimeByConfigID(group.ConfigID);
            if (configs == null)
            {
                configs = GetNotNullTimeConfigEntity(Convert.ToInt32(group.Uda01));
            }
            return configs;
        }
        /// <summary>
        /// 得到有效的设置功能
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public static ConfigFunctionEntity GetNotNullFunctionConfigEntity(int groupid)
        {
            GroupsEntity group = GroupsBLL.GetGroupByID(groupid);
            // Unlike the other walks, a null or empty Uda01 also counts as a root, so
            // Convert.ToInt32 is only reached with a non-empty value.
            if (group.Uda01 == "0" || string.IsNullOrEmpty(group.Uda01))
            {
                return GetConfigFunctionByConfigID(group.ConfigID);
            }
            ConfigFunctionEntity configs = GetConfigFunctionByConfigID(group.ConfigID);
            if (configs == null)
            {
                configs = GetNotNullFunctionConfigEntity(Convert.ToInt32(group.Uda01));
            }
            return configs;
        }
        /// <summary>
        /// 获取所属组有效得到ConfigID
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public static int GetParentGroupConfigIDInfo(int groupid)
        {
            // Iterative walk over ConfigID values only: it starts with the group's own ConfigID
            // and climbs through Uda01 parents until a nonzero ID turns up. Whether that config
            // has any particular section is not checked.
            GroupsEntity group = GroupsBLL.GetGroupByID(groupid);
            string preparent = group.Uda01;
            int configid = group.ConfigID;
            while (configid == 0)
            {
                // Each step parses the current Uda01 and reads that group. Uda01 must hold an
                // integer, or Convert.ToInt32 throws FormatException.
                GroupsEntity parentInfo = GroupsBLL.GetGroupByID(Convert.ToInt32(preparent));
                if (parentInfo != null)
                {
                    configid = parentInfo.ConfigID;
                    preparent = parentInfo.Uda01;
                }
                else
                {
                    // A missing parent ends the walk with config ID 2. For example, group 7
                    // (ConfigID 0, Uda01 "3") with group 3 (ConfigID 0, Uda01 "1") and group 1
                    // (ConfigID 15) gives 15; if group 3 did not exist, the result would be 2.
                    configid = 2;
                    break;
                }
            }
            return configid;
        }
        /// <summary>
        /// 通过objType保存configQuota
        /// </summary>
        /// <param name="configQuota"></param>
        /// <param name="objType"></param>
        /// <param name="objID"></param>
        /// <param name="isInherit"></param>
        /// <param name="isTemplateSetting"></param>
        public static void SaveConfigQuota(ConfigQuotaEntity configQuota, string objType, int objID, bool isInherit, bool isTemplateSetting)
        {
            // Quota has no item rows, so template editing is just a header update.
            if (isTemplateSetting)
            {
                UpdateConfigQuota(configQuota);
                return;
            }
            // Only users and groups carry quotas here; other objType values write nothing.
            switch (objType)
            {
                case "U":
                    {
                        UsersEntity user = UsersBLL.GetUserByID(objID);
                        if (isInherit)
                        {
                            if (user.ConfigID == 0)
                            {
                                return;
                            }
                            // Uses the user's own Configs row, or the nearest configured ancestor
                            // group's row, to decide whether a template copy is needed.
                            ConfigsEntity userConfig = GetConfigByConfigID(user.ConfigID);
                            if (userConfig == null)
                            {
                                userConfig = GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
                            }
                            if (userConfig.IsTemplate == "Y")
                            {
                                int newUserConfigId = UsersBLL.SaveUserConfigByTemplate(user.UserName
                                        , userConfig.ConfigID);
                                user.ConfigID = newUserConfigId;
                                UsersBLL.UpdateUser(user);
                            }
                            // Unlike most Save* methods, this inherit branch does not return, so
                            // the sync step below also runs after the quota row is removed.
                            DeleteConfigQuotaByConfigID(user.ConfigID);
                        }
                        else
                        {
                            // User without a config: create a "U" config, store it on the user,
                            // then insert the quota under it.
                            if (user.ConfigID == 0)
                            {
                                ConfigsEntity userConfig = new ConfigsEntity
                                {
                                    ConfigName = user.UserName,
                                    ConfigType = "U",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(userConfig);
                                user.ConfigID = newConfigid;
                                UsersBLL.UpdateUser(user);
                                configQuota.ConfigID = user.ConfigID;
                                InsertConfigQuota(configQuota);
                            }
                            else
                            {
                                // Existing config: copy on write for a template, then delete and
                                // reinsert the quota under the user's current ID.
                                ConfigsEntity userConfig = GetConfigByConfigID(user.ConfigID);
                                if (userConfig == null)
                                {
                                    userConfig = GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
                                }
                                if (userConfig.IsTemplate == "Y")
                                {
                                    int newUserConfigId = UsersBLL.SaveUserConfigByTemplate(user.UserName
                                                                                            , userConfig.ConfigID);
                                    user.ConfigID = newUserConfigId;
                                    UsersBLL.UpdateUser(user);
                                }
                                configQuota.ConfigID = user.ConfigID;
                                DeleteConfigQuotaByConfigID(user.ConfigID);
                                InsertConfigQuota(configQuota);
                            }
                        }
                        // When Utility's enable flag is on and OptionBLL returns a non-empty
                        // directory address, the user record is saved again through UsersBLL's
                        // sync call.
                        bool isToshiba = Utility.EnableToshiba() && !string.IsNullOrEmpty(OptionBLL.GetOpenLdapAddress());
                        if (isToshiba)
                        {
                            UsersBLL.ToshibaSaveUser(user);
                        }
                    }
                    break;
                case "G":
                    {
                        GroupsEntity group = GroupsBLL.GetGroupByID(objID);
                        if (isInherit)
                        {
                            if (group.ConfigID == 0)
                            {
                                return;
                            }
                            // Group inherit path with the same ancestor fallback; the quota row is
                            // then removed so the group inherits.
                            ConfigsEntity groupConfig = GetConfigByConfigID(group.ConfigID);
                            if (groupConfig == null)
                            {
                                groupConfig = GetConfigByConfigID(GetParentGroupConfigIDInfo(group.GroupID));
                            }
                            if (groupConfig.IsTemplate == "Y")
                            {
                                int newGroupConfigId = GroupsBLL.SaveGroupConfigByTemplate(group.GroupName
                                                                                           , groupConfig.ConfigID);
                                group.ConfigID = newGroupConfigId;
                                GroupsBLL.UpdateGroup(group);
                            }
                            DeleteConfigQuotaByConfigID(group.ConfigID);
                        }
                        else
                        {
                            // Group without a config: create a "G" config, link the group, then
                            // insert the quota.
                            if (group.ConfigID == 0)
                            {
                                ConfigsEntity groupConfig = new ConfigsEntity
                                {
                                    ConfigName = group.GroupName,
                                    ConfigType = "G",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(groupConfig);
                                group.ConfigID = newConfigid;
                                GroupsBLL.UpdateGroup(group);
                                configQuota.ConfigID = group.ConfigID;
                                InsertConfigQuota(configQuota);
                            }
                            else
                            {
                                // Existing group config: ancestor fallback and copy on write, then
                                // the quota is replaced.
                                ConfigsEntity groupConfig = GetConfigByConfigID(group.ConfigID);
                                if (groupConfig == null)
                                {
                                    groupConfig = GetConfigByConfigID(GetParentGroupConfigIDInfo(group.GroupID));
                                }
                                if (groupConfig.IsTemplate == "Y")
                                {
                                    int newGroupConfigId = GroupsBLL.SaveGroupConfigByTemplate(group.GroupName
                                            , groupConfig.ConfigID);
                                    group.ConfigID = newGroupConfigId;
                                    GroupsBLL.UpdateGroup(group);
                                }
                                configQuota.ConfigID = group.ConfigID;
                                DeleteConfigQuotaByConfigID(group.ConfigID);
                                InsertConfigQuota(configQuota);
                            }
                            // After either insert path, the same quota entity goes through
                            // SaveEntity once more.
                            UpdateConfigQuota(configQuota);
                        }        
                        bool isToshiba = Utility.EnableToshiba() && !string.IsNullOrEmpty(OptionBLL.GetOpenLdapAddress());
                        if (isToshiba)
                        {
                            // Under the same flag, only users in the group with ConfigID 0, who
                            // take their settings from the group, are synced again. Users with
                            // their own config are left untouched.
                            List<UsersEntity> allUsers = UsersBLL.GetUsersByGroupID(objID);
                            foreach (var item in allUsers)
                            {
                                if (item.ConfigID == 0)
                                {
                                    UsersBLL.ToshibaSaveUser(item);
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 通过objType保存configFunction
        /// </summary>
        /// <param name="configFunction"></param>
        /// <param name="objType"></param>
        /// <param name="objID"></param>
        /// <param name="isInherit"></param>
        /// <param name="isTemplateSetting"></param>
        public static void SaveConfigFunction(ConfigFunctionEntity configFunction, string objType, int objID, bool isInherit, bool isTemplateSetting)
        {
            // Function switches have no item rows, so template editing is a single header update.
            if (isTemplateSetting)
            {
                UpdateConfigFunction(configFunction);
                return;
            }

            switch (objType)
            {
                // Handles "S", "P", "G" and "U". Any other objType writes nothing.
                case "S":
                    {
                        ServersEntity server = ServersBLL.GetServerByServerID(objID);
                        ConfigsEntity serverConfig = GetConfigByConfigID(server.ConfigID);
                        if (serverConfig.IsTemplate == "Y") //当前是模版时，将保存为新的模版
                        {
                            int newServerConfigId = ServersBLL.SaveServerConfigByTemplate(server.ServerName
                                    , serverConfig.ConfigID);
                            server.ConfigID = newServerConfigId;
                            ServersBLL.UpdateServer(server);
                        }
                        // The server's final ConfigID, possibly a new copy, is stamped on the
                        // entity before the in-place save.
                        configFunction.ConfigID = server.ConfigID;
                        UpdateConfigFunction(configFunction);
                    }
                    break;
                case "P":
                    {
                        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(objID);
                        if (isInherit)
                        {
                            if (printer.ConfigID == 0)
                            {
                                return;
                            }
                            // Printer inherit path: copy a template if needed, then delete the
                            // function row so the printer falls back to its server.
                            ConfigsEntity printerConfig = GetConfigByConfigID(printer.ConfigID);
                            if (printerConfig.IsTemplate == "Y")
                            {
                                int newPrinterConfigId = PrintersBLL.SavePrinterConfigByTemplate(printer.PrinterName
                                        , printerConfig.ConfigID, "P");
                                printer.ConfigID = newPrinterConfigId;
                                PrintersBLL.UpdatePrinter(printer, null, null);
                            }
                            DeleteConfigFunctionByCongfigID(printer.ConfigID);
                        }
                        else
                        {
                            // Printer without a config: create and link one, then insert the
                            // switches under the new ID.
                            if (printer.ConfigID == 0)
                            {
                                ConfigsEntity printerConfig = new ConfigsEntity
                                {
                                    ConfigName = printer.PrinterName,
                                    ConfigType = "P",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(printerConfig);
                                printer.ConfigID = newConfigid;
                                PrintersBLL.UpdatePrinter(printer, null, null);
                                configFunction.ConfigID = printer.ConfigID;
                                InsertConfigFunction(configFunction);
                            }
                            else
                            {
                                // Existing printer config: copy on write, then delete and reinsert
                                // the switches.
                                ConfigsEntity printerConfig = GetConfigByConfigID(printer.ConfigID);
                                if (printerConfig.IsTemplate == "Y")
                                {
                                    int newPrinterConfigId = PrintersBLL.SavePrinterConfigByTemplate(printer.PrinterName
                                                                                            , printerConfig.ConfigID
                                                                                            , "P");
                                    printer.ConfigID = newPrinterConfigId;
                                    PrintersBLL.UpdatePrinter(printer, null, null);
                                }
                                configFunction.ConfigID = printer.ConfigID;
                                DeleteConfigFunctionByCongfigID(printer.ConfigID);
                                InsertConfigFunction(configFunction);
                            }
                        }
                    }
                    break;
                case "G":
                    {
                        GroupsEntity group = GroupsBLL.GetGroupByID(objID);
                        if (isInherit)
                        {
                            if (group.ConfigID == 0)
                            {
                                return;
                            }
                            // Group inherit path: use the group's own Configs row, or the nearest
                            // configured ancestor's, to decide on a copy, then remove the function
                            // row.
                            ConfigsEntity groupConfig = GetConfigByConfigID(group.ConfigID) ??
                                        GetConfigByConfigID(GetParentGroupConfigIDInfo(group.GroupID));
                            if (groupConfig.IsTemplate == "Y")
                            {
                                int newGroupConfigId = GroupsBLL.SaveGroupConfigByTemplate(group.GroupName
                                                                                           , groupConfig.ConfigID);
                                group.ConfigID = newGroupConfigId;
                                GroupsBLL.UpdateGroup(group);
                            }
                            DeleteConfigFunctionByCongfigID(group.ConfigID);
                        }
                        else
                        {
                            // Group without a config: create a "G" config, link it, then insert
                            // the switches.
                            if (group.ConfigID == 0)
                            {
                                ConfigsEntity groupConfig = new ConfigsEntity
                                {
                                    ConfigName = group.GroupName,
                                    ConfigType = "G",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(groupConfig);
                                group.ConfigID = newConfigid;
                                GroupsBLL.UpdateGroup(group);
                                configFunction.ConfigID = group.ConfigID;
                                InsertConfigFunction(configFunction);
                            }
                            else
                            {
                                // Existing group config: ancestor fallback, copy on write, then
                                // replace the switches.
                                ConfigsEntity groupConfig = GetConfigByConfigID(group.ConfigID) ??
                                        GetConfigByConfigID(GetParentGroupConfigIDInfo(group.GroupID));
                                if (groupConfig.IsTemplate == "Y")
                                {
                                    int newGroupConfigId = GroupsBLL.SaveGroupConfigByTemplate(group.GroupName
                                            , groupConfig.ConfigID);
                                    group.ConfigID = newGroupConfigId;
                                    GroupsBLL.UpdateGroup(group);
                                }
                                configFunction.ConfigID = group.ConfigID;
                                DeleteConfigFunctionByCongfigID(group.ConfigID);
                                InsertConfigFunction(configFunction);
                            }
                        }
                        // When the enable flag and the directory address both hold, group members
                        // with ConfigID 0 are synced again because they inherit these switches.
                        bool isToshiba = Utility.EnableToshiba() &&
                                         !string.IsNullOrEmpty(OptionBLL.GetOpenLdapAddress());
                        if (isToshiba)
                        {
                            List<UsersEntity> allUsers = UsersBLL.GetUsersByGroupID(objID);
                            foreach (var item in allUsers)
                            {
                                if (item.ConfigID == 0)
                                {
                                    UsersBLL.ToshibaSaveUser(item);
                                }
                            }
                        }
                    }
                    break;
                case "U":
                    {
                        // User branch: inherit removes the user's row; otherwise a new or existing
                        // config receives the switches.
                        UsersEntity user = UsersBLL.GetUserByID(objID);
                        if (isInherit)
                        {
                            if (user.ConfigID == 0)
                            {
                                return;
                            }
                            ConfigsEntity userConfig = GetConfigByConfigID(user.ConfigID) ??
                                           GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
                            if (userConfig.IsTemplate == "Y")
                            {
                                int newUserConfigId = UsersBLL.SaveUserConfigByTemplate(user.UserName
                                        , userConfig.ConfigID);
                                user.ConfigID = newUserConfigId;
                                UsersBLL.UpdateUser(user);
                            }
                            DeleteConfigFunctionByCongfigID(user.ConfigID);
                        }
                        else
                        {
                            // User without a config: create a "U" config, save it on the user,
                            // then insert the switches.
                            if (user.ConfigID == 0)
                            {
                                ConfigsEntity userConfig = new ConfigsEntity
                                {
                                    ConfigName = user.UserName,
                                    ConfigType = "U",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(userConfig);
                                user.ConfigID = newConfigid;
                                UsersBLL.UpdateUser(user);
                                configFunction.ConfigID = user.ConfigID;
                                InsertConfigFunction(configFunction);
                            }
                            else
                            {
                                // Existing user config, with fallback to the ancestor group's row,
                                // followed by a delete and reinsert of the switches.
                                ConfigsEntity userConfig = GetConfigByConfigID(user.ConfigID) ??
                                           GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
                                if (userConfig.IsTemplate == "Y")
                                {
                                    int newUserConfigId = PrintersBLL.SavePrinterConfigByTemplate(user.UserName
                                                                                            , userConfig.ConfigID
                                                                                            , "U");
                                    user.ConfigID = newUserConfigId;
                                    UsersBLL.UpdateUser(user);
                                }
                                configFunction.ConfigID = user.ConfigID;
                                DeleteConfigFunctionByCongfigID(user.ConfigID);
                                InsertConfigFunction(configFunction);
                            }
                        }
                        // The same flag check then syncs this user once.
                        bool isToshiba = Utility.EnableToshiba() &&
                                         !string.IsNullOrEmpty(OptionBLL.GetOpenLdapAddress());
                        if (isToshiba)
                        {
                            UsersBLL.ToshibaSaveUser(user);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Same flow as SaveConfigFunction with two differences. The group case ignores isInherit
        /// and always replaces the row, and the sync calls for group members and users run without
        /// checking the enable flag or the directory address.
        /// </summary>
        public static void SaveConfigFunctionToshiba(ConfigFunctionEntity configFunction, string objType, int objID, bool isInherit, bool isTemplateSetting)
        {
            if (isTemplateSetting)
            {
                UpdateConfigFunction(configFunction);
                return;
            }

            switch (objType)
            {
                case "S":
                    {
                        // Server: optional template copy, then an in-place save under the server's
                        // final ConfigID.
                        ServersEntity server = ServersBLL.GetServerByServerID(objID);
                        ConfigsEntity serverConfig = GetConfigByConfigID(server.ConfigID);
                        if (serverConfig.IsTemplate == "Y") //当前是模版时，将保存为新的模版
                        {
                            int newServerConfigId = ServersBLL.SaveServerConfigByTemplate(server.ServerName
                                    , serverConfig.ConfigID);
                            server.ConfigID = newServerConfigId;
                            ServersBLL.UpdateServer(server);
                        }
                        configFunction.ConfigID = server.ConfigID;
                        UpdateConfigFunction(configFunction);
                    }
                    break;
                case "P":
                    {
                        // Printer handling matches SaveConfigFunction: inherit deletes the row,
                        // otherwise the switches are created or replaced.
                        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(objID);
                        if (isInherit)
                        {
                            if (printer.ConfigID == 0)
                            {
                                return;
                            }
                            ConfigsEntity printerConfig = GetConfigByConfigID(printer.ConfigID);
                            if (printerConfig.IsTemplate == "Y")
                            {
                                int newPrinterConfigId = PrintersBLL.SavePrinterConfigByTemplate(printer.PrinterName
                                        , printerConfig.ConfigID, "P");
                                printer.ConfigID = newPrinterConfigId;
                                PrintersBLL.UpdatePrinter(printer, null, null);
                            }
                            DeleteConfigFunctionByCongfigID(printer.ConfigID);
                        }
                        else
                        {
                            if (printer.ConfigID == 0)
                            {
                                ConfigsEntity printerConfig = new ConfigsEntity
                                {
                                    ConfigName = printer.PrinterName,
                                    ConfigType = "P",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(printerConfig);
                                printer.ConfigID = newConfigid;
                                PrintersBLL.UpdatePrinter(printer, null, null);
                                configFunction.ConfigID = printer.ConfigID;
                                InsertConfigFunction(configFunction);
                            }
                            else
                            {
                                ConfigsEntity printerConfig = GetConfigByConfigID(printer.ConfigID);
                                if (printerConfig.IsTemplate == "Y")
                                {
                                    int newPrinterConfigId = PrintersBLL.SavePrinterConfigByTemplate(printer.PrinterName
                                                                                            , printerConfig.ConfigID
                                                                                            , "P");
                                    printer.ConfigID = newPrinterConfigId;
                                    PrintersBLL.UpdatePrinter(printer, null, null);
                                }
                                configFunction.ConfigID = printer.ConfigID;
                                DeleteConfigFunctionByCongfigID(printer.ConfigID);
                                InsertConfigFunction(configFunction);
                            }
                        }
                    }
                    break;
                case "G":
                    {
                        GroupsEntity group = GroupsBLL.GetGroupByID(objID);
                        // Group: its own Configs row or the nearest configured ancestor's decides
                        // on a template copy, then the function row is deleted and reinserted
                        // under the group's ID.
                        ConfigsEntity groupConfig = GetConfigByConfigID(group.ConfigID) ??
                            GetConfigByConfigID(GetParentGroupConfigIDInfo(group.GroupID));
                        if (groupConfig.IsTemplate == "Y")
                        {
                            int newGroupConfigId = GroupsBLL.SaveGroupConfigByTemplate(group.GroupName
                                                                                       , groupConfig.ConfigID);
                            group.ConfigID = newGroupConfigId;
                            GroupsBLL.UpdateGroup(group);
                        }
                        configFunction.ConfigID = group.ConfigID;
                        DeleteConfigFunctionByCongfigID(group.ConfigID);
                        InsertConfigFunction(configFunction);
                        // Every group member with ConfigID 0 is synced through UsersBLL,
                        // unconditionally in this variant.
                        List<UsersEntity> allUsers = UsersBLL.GetUsersByGroupID(objID);
                        foreach (var item in allUsers)
                        {
                            if (item.ConfigID == 0)
                            {
                                UsersBLL.ToshibaSaveUser(item);
                            }
                        }
                    }
                    break;
                case "U":
                    {
                        UsersEntity user = UsersBLL.GetUserByID(objID);
                        if (isInherit)
                        {
                            if (user.ConfigID == 0)
                            {
                                return;
                            }
                            // User inherit path: copy a template if needed, then delete the row so
                            // the user inherits.
                            ConfigsEntity userConfig = GetConfigByConfigID(user.ConfigID) ??
                                      GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
                            if (userConfig.IsTemplate == "Y")
                            {
                                int newUserConfigId = UsersBLL.SaveUserConfigByTemplate(user.UserName
                                        , userConfig.ConfigID);
                                user.ConfigID = newUserConfigId;
                                UsersBLL.UpdateUser(user);
                            }
                            DeleteConfigFunctionByCongfigID(user.ConfigID);
                        }
                        else
                        {
                            // User without a config: create and link a "U" config, then insert the
                            // switches.
                            if (user.ConfigID == 0)
                            {
                                ConfigsEntity userConfig = new ConfigsEntity
                                {
                                    ConfigName = user.UserName,
                                    ConfigType = "U",
                                    IsTemplate = "N",
                                    TargetID = 0,
                                    ConfigDesc = string.Empty,
                                    AddBy = string.Empty,
                                    AddDttm = DateTime.Now,
                                    AddIP = string.Empty
                                };

                                var newConfigid = InsertConfig(userConfig);
                                user.ConfigID = newConfigid;
                                UsersBLL.UpdateUser(user);
                                configFunction.ConfigID = user.ConfigID;
                                InsertConfigFunction(configFunction);
                            }
                            else
                            {
                                // Existing user config: fallback, copy on write, then delete and
                                // reinsert the switches.
                                ConfigsEntity userConfig = GetConfigByConfigID(user.ConfigID) ??
                                          GetConfigByConfigID(GetParentGroupConfigIDInfo(user.GroupID));
                                if (userConfig.IsTemplate == "Y")
                                {
                                    int newUserConfigId = PrintersBLL.SavePrinterConfigByTemplate(user.UserName, userConfig.ConfigID, "U");
                                    user.ConfigID = newUserConfigId;
                                    UsersBLL.UpdateUser(user);
                                }
                                configFunction.ConfigID = user.ConfigID;
                                DeleteConfigFunctionByCongfigID(user.ConfigID);
                                InsertConfigFunction(configFunction);
                            }
                        }
                        // The user is synced after every path of this branch, inherit included.
                        UsersBLL.ToshibaSaveUser(user);
                    }
                    break;
            }
        }
        /// <summary>
        /// 当前配置保存为模步
        /// </summary>
        /// <param name="configID"></param>
        /// <param name="name"></param>
        /// <param name="objID"></param>
        public static void SaveAsTemplate(int configID, string name, int objID)
        {
            // Before a config is flagged as a template, every section it lacks is filled in from
            // where it currently inherits, so the template holds a full set. The config must
            // exist, because its type is read directly.
            ConfigsEntity config = GetConfigByConfigID(configID);
            switch (config.ConfigType)
            {
                // Server and group configs copy nothing here; only the flag and the name change
                // below.
                case "S":
                case "G":
                    break;
                case "P":
                    //新建打印机配置页面时配置页面时，默认为服务器配置，这里保存为模版后需设置成自己的配置
                    {
                        // For a printer, the source of each missing section is its server's
                        // config. The printer and server must exist, and for user, time, file and
                        // fee the server must hold the section, because the fetched header is used
                        // without a check.
                        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(objID);
                        ServersEntity server = ServersBLL.GetServerByServerID(printer.ServerID);
                        ConfigUserEntity configUser = GetConfigUserByConfigID(configID);
                        if (configUser == null)
                        {
                            configUser = GetConfigUserByConfigID(server.ConfigID);
                            // The fetched server header is repointed in memory to the printer's
                            // ConfigID and inserted as a new row. The server's stored header is
                            // not saved again here.
                            configUser.ConfigID = printer.ConfigID;
                            InsertConfigUser(configUser);
                            // Items are read under server.ConfigID, which this code leaves
                            // unchanged, and rewritten under the printer's config.
                            List<UsersWithGroupInfo> configUserItems = GetConfigUserItemsByConfigId(server.ConfigID);
                            configUserItems.ForEach(userItem =>
                            {
                                CommonDal.SaveEntity(new ConfigUserItemEntity
                                {
                                    ConfigID = printer.ConfigID,
                                    UserID = userItem.UserID
                                });
                            });
                        }

                        ConfigTimeEntity configTime = GetConfigTimeByConfigID(configID);
                        if (configTime == null)
                        {
                            configTime = GetConfigTimeByConfigID(server.ConfigID);
                            configTime.ConfigID = printer.ConfigID;
                            InsertConfigTime(configTime);
                            // Rebuilds the server's schedule into seven ConfigTime slots and
                            // writes them under the printer. Only "N" hours of days that are not
                            // active become rows, matching how they were stored.
                            List<ConfigTime> configTimesList = GetConfigTimeListByItems(server.ConfigID);
                            InsertConfigTimeItem(configTimesList, printer.ConfigID);
                        }
                        ConfigFileEntity configFile = GetConfigFileByConfigID(configID);
                        if (configFile == null)
                        {
                            configFile = GetConfigFileByConfigID(server.ConfigID);
                            configFile.ConfigID = printer.ConfigID;
                            InsertConfigFile(configFile);
                            // File types are copied by FileTypeID. Items unknown to OptionBLL are
                            // dropped by the join in GetConfigFileItemWithFileInfoByConfigID and
                            // so are not copied.
                            List<ConfigFileItemWithFileInfo> configFileItemWithFileInfos = GetConfigFileItemWithFileInfoByConfigID(server.ConfigID);
                            configFileItemWithFileInfos.ForEach(file =>
                            {
                                CommonDal.SaveEntity(new ConfigFileItemEntity
                                {
                                    ConfigID = printer.ConfigID,
                                    FileTypeID = file.FileTypeID
                                });
                            });
                        }
                        ConfigFeeEntity configFee = GetConfigFeeByConfigID(configID);
                        if (configFee == null)
                        {
                            configFee = GetConfigFeeByConfigID(server.ConfigID);
                            configFee.ConfigID = printer.ConfigID;
                            InsertConfigFee(configFee);
                            List<ConfigFeeItemEntity> configFeeItems = GetConfigFeeItemEntitiesByConfigID(server.ConfigID);
                            configFeeItems.ForEach(fee =>
                            {
                                // Each new fee item gets PaperTypeID, GrayFee and ColorFee from
                                // the server row; no other fee property is set in this
                                // initializer.
                                CommonDal.SaveEntity(new ConfigFeeItemEntity
                                {
                                    ConfigID = printer.ConfigID,
                                    PaperTypeID = fee.PaperTypeID,
                                    GrayFee = fee.GrayFee,
                                    ColorFee = fee.ColorFee
                                });
                            });
                        }
                        ConfigFunctionEntity configFunction = GetConfigFunctionByConfigID(configID);
                        if (configFunction == null)
                        {
                            // Function switches come from the server's row or, failing that, from
                            // an all-"Y" default. Both paths end with the printer's ConfigID
                            // before the insert.
                            configFunction = GetConfigFunctionByConfigID(server.ConfigID);
                            if (configFunction == null)
                            {
                                configFunction = new ConfigFunctionEntity
                                {
                                    ConfigID = printer.ConfigID,
                                    ColorCopy = "Y",
                                    ColorPrint = "Y",
                                    Fax = "Y",
                                    MonoCopy = "Y",
                                    MonoPrint = "Y",
                                    Scan = "Y",
                                };
                            }
                            else
                            {
                                configFunction.ConfigID = printer.ConfigID;
                            }
                            InsertConfigFunction(configFunction);
                        }
                    }
                    break;
                case "U":
                    {
                        // For a user, the source of each missing section is the nearest group up
                        // the Uda01 chain that has it, found by the GetNotNull* walks. The user
                        // and group must exist.
                        UsersEntity user = UsersBLL.GetUserByID(objID);
                        GroupsEntity groupEntity = GroupsBLL.GetGroupByID(user.GroupID);

                        ConfigPrinterEntity configPrinter = GetConfigPrinterByConfigID(configID);
                        if (configPrinter == null)
                        {
                            configPrinter = GetNotNullPrinterConfigEntity(groupEntity.GroupID);
                            // The fetched section object is repointed to the user's ConfigID and
                            // inserted as the user's own row, so its original ID is captured
                            // first.
                            int sourcePrinterConfigID = configPrinter.ConfigID;
                            configPrinter.ConfigID = user.ConfigID;
                            InsertConfigPrinter(configPrinter);
                            // The items are read from the config the section came from.
                            List<PrinterWithServerInfo> configPrinterItems = GetConfigPrinterItemsByConfigID(sourcePrinterConfigID);
                            configPrinterItems.ForEach(printerItem =>
                            {
                                CommonDal.SaveEntity(new
                                ConfigPrinterItemEntity
                                {
                                    ConfigID = user.ConfigID,
                                    PrinterID = printerItem.PrinterID,
                                    ServerID = printerItem.ServerID
                                });
                            });
                        }

                        ConfigTimeEntity configTime = GetConfigTimeByConfigID(configID);
                        if (configTime == null)
                        {
                            configTime = GetNotNullTimeConfigEntity(groupEntity.GroupID);
                            // The same capture for time: without it, GetConfigTimeListByItems
                            // would read the user's own schedule, which is still empty.
                            int sourceTimeConfigID = configTime.ConfigID;
                            configTime.ConfigID = user.ConfigID;
                            InsertConfigTime(configTime);
                            List<ConfigTime> configTimesList = GetConfigTimeListByItems(sourceTimeConfigID);
                            InsertConfigTimeItem(configTimesList, user.ConfigID);
                        }

                        ConfigFileEntity configFile = GetConfigFileByConfigID(configID);
                        if (configFile == null)
                        {
                            configFile = GetNotNullFileConfigEntity(groupEntity.GroupID);
                            // The same capture for the file section, so the allowed types are read
                            // from the group that supplied the header.
                            int sourceFileConfigID = configFile.ConfigID;
                            configFile.ConfigID = user.ConfigID;
                            InsertConfigFile(configFile);
                            List<ConfigFileItemWithFileInfo> configFileItemWithFileInfos = GetConfigFileItemWithFileInfoByConfigID(sourceFileConfigID);
                            configFileItemWithFileInfos.ForEach(file =>
                            {
                                CommonDal.SaveEntity(new ConfigFileItemEntity
                                {
                                    ConfigID = user.ConfigID,
                                    FileTypeID = file.FileTypeID
                                });
                            });
                        }

                        ConfigQuotaEntity configQuota = GetConfigQuotaByConfigID(configID);
                        if (configQuota == null)
                        {
                            // Quota has no items, so only the header is copied. The walk must find
                            // a group quota, because its result is dereferenced.
                            configQuota = GetNotNullQuotaConfigEntity(groupEntity.GroupID);
                            configQuota.ConfigID = user.ConfigID;
                            InsertConfigQuota(configQuota);
                        }
                        ConfigFunctionEntity configFunction = GetConfigFunctionByConfigID(configID);
                        if (configFunction == null)
                        {
                            // When no group up the chain has function switches, an all-"Y" default
                            // keyed to the user's config is inserted instead.
                            configFunction = GetNotNullFunctionConfigEntity(groupEntity.GroupID);
                            if (configFunction == null)
                            {
                                configFunction = GetConfigFunctionByConfigID(GetParentGroupConfigIDInfo(groupEntity.GroupID));
                                configFunction = new ConfigFunctionEntity
                                {
                                    ConfigID = user.ConfigID,
                                    ColorCopy = "Y",
                                    ColorPrint = "Y",
                                    Fax = "Y",
                                    MonoCopy = "Y",
                                    MonoPrint = "Y",
                                    Scan = "Y",
                                };
                            }
                            else
                            {
                                configFunction.ConfigID = user.ConfigID;
                            }
                            InsertConfigFunction(configFunction);
                        }
                    }
                    break;
            }
            // Finally the config is flagged as a template and renamed. From then on, the Save*
            // methods make a private copy before editing any object that points at it.
            config.IsTemplate = "Y";
            config.ConfigName = name;
            UpdateConfig(config);
        }
        /// <summary>
        /// 获取配置ID
        /// </summary>
        /// <param name="objType">类型</param>
        /// <param name="objID">对象ID</param>
        /// <param name="parentConfigID">所属模版ID</param>
        /// <returns></returns>
        public static int GetConfigID(string objType, int objID, out int parentConfigID)
        {
            // Returns the object's own ConfigID and, through parentConfigID, the config it
            // inherits from.
            switch (objType)
            {
                case "S":
                    ServersEntity serverEntity = ServersBLL.GetServerByServerID(objID);
                    // Servers have no parent, reported as 0.
                    parentConfigID = 0;
                    return serverEntity.ConfigID;
                case "P":
                    PrintersEntity printerEntity = PrintersBLL.GetPrinterByPrinterID(objID);
                    ServersEntity serverEntity2 = ServersBLL.GetServerByServerID(printerEntity.ServerID);
                    // A printer's parent is always its server's config, whether or not the printer
                    // has a config of its own.
                    parentConfigID = serverEntity2.ConfigID;
                    return printerEntity.ConfigID;
                case "G":
                    GroupsEntity groupsEntity = GroupsBLL.GetGroupByID(objID);
                    // The multiple-group option changes how a group's parent config is found.
                    bool enableMultiple = OptionBLL.EnableMultipleGroup();
                    if (enableMultiple)
                    {
                        // A group without its own config climbs Uda01 parents to the first nonzero
                        // ConfigID, or 2 when a parent is missing. The value returned for the
                        // group itself stays 0.
                        if (groupsEntity.ConfigID == 0)
                        {
                            string nextParent = groupsEntity.Uda01;
                            int groupConfig = groupsEntity.ConfigID;
                            while (groupConfig == 0)
                            {
                                GroupsEntity tempInfo = GroupsBLL.GetGroupByID(Convert.ToInt32(nextParent));
                                if (tempInfo != null)
                                {
                                    groupConfig = tempInfo.ConfigID;
                                    nextParent = tempInfo.Uda01;
                                }
                                else
                                {
                                    groupConfig = 2;
                                    break;
                                }
                            }
                            parentConfigID = groupConfig;
                        }
                        else
                        {
                            // A group with its own config counts as its own parent when a printer
                            // section exists under that ID.
                            ConfigPrinterEntity printerConfig = GetConfigPrinterByConfigID(groupsEntity.ConfigID);
                            if (printerConfig != null)
                            {
                                parentConfigID = groupsEntity.ConfigID;
                            }
                            else
                            {
                                string parentNow = groupsEntity.Uda01;
                                int parentConfig = groupsEntity.ConfigID;
                                while (parentConfig == 0)
                                {
                                    GroupsEntity tempInfo2 = GroupsBLL.GetGroupByID(Convert.ToInt32(parentNow));
                                    if (tempInfo2 != null)
                                    {
                                        parentConfig = tempInfo2.ConfigID;
                                        parentNow = tempInfo2.Uda01;
                                    }
                                    else
                                    {
                                        parentConfig = 2;
                                        break;
                                    }
                                }
                                parentConfigID = parentConfig;
                            }
                        }
                    }
                    else
                    {
                        // Single-group mode: a group without a config, or whose config has no
                        // quota row, is reported as config 2 both as return value and parent. The
                        // change to groupsEntity stays in memory. For example, ConfigID 8 with a
                        // quota row gives 8 and 8; without one, 2 and 2.
                        if (groupsEntity.ConfigID == 0)
                        {
                            groupsEntity.ConfigID = 2;
                            parentConfigID = 2;
                        }
                        else
                        {
                            ConfigQuotaEntity quotaConfig = GetConfigQuotaByConfigID(groupsEntity.ConfigID);
                            if (quotaConfig != null)
                            {
                                parentConfigID = groupsEntity.ConfigID;
                            }
                            else
                            {
                                groupsEntity.ConfigID = 2;
                                parentConfigID = 2;
                            }
                        }
                    }
                    return groupsEntity.ConfigID;
                default: //"U"
                    // The user branch always returns the user's own ConfigID, possibly 0; only the
                    // parent varies. The user and group lookups must succeed.
                    UsersEntity userEntity = UsersBLL.GetUserByID(objID);
                    GroupsEntity groupEntity = GroupsBLL.GetGroupByID(userEntity.GroupID);
                    bool enableMultipl = OptionBLL.EnableMultipleGroup();
                    if (enableMultipl)
                    {
                        // Multi-group with a real parent: the walk starts from the group's
                        // ConfigID, so a group with a nonzero ConfigID becomes the parent at once,
                        // and only a group with 0 climbs upward.
                        if (!string.IsNullOrEmpty(groupEntity.Uda01) && groupEntity.Uda01 != "0")
                        {
                            string nextParent = groupEntity.Uda01;
                            int groupConfig = groupEntity.ConfigID;
                            while (groupConfig == 0)
                            {
                                GroupsEntity tempInfo = GroupsBLL.GetGroupByID(Convert.ToInt32(nextParent));
                                if (tempInfo != null)
                                {
                                    groupConfig = tempInfo.ConfigID;
                                    nextParent = tempInfo.Uda01;
                                }
                                else
                                {
                                    groupConfig = 2;
                                    break;
                                }
                            }
                            parentConfigID = groupConfig;
                        }
                        else
                        {
                            // Root group: the parent is the group's ConfigID as stored, possibly
                            // 0.
                            parentConfigID = groupEntity.ConfigID;
                        }
                    }
                    else
                    {
                        // Single-group mode: a user with its own quota row is its own parent.
                        // Otherwise the group config is used, with 0 or a group lacking a quota
                        // row replaced by 2. For example, user ConfigID 0 and group ConfigID 6
                        // without a quota row give parent 2.
                        ConfigQuotaEntity quotaEntity = GetConfigQuotaByConfigID(userEntity.ConfigID);
                        if (quotaEntity == null)
                        {
                            groupEntity.ConfigID = groupEntity.ConfigID == 0 ? 2 : groupEntity.ConfigID;
                            ConfigQuotaEntity tempConfig = GetConfigQuotaByConfigID(groupEntity.ConfigID);
                            if (tempConfig == null)
                            {
                                groupEntity.ConfigID = 2;
                            }
                            parentConfigID = groupEntity.ConfigID;
                        }
                        else
                        {
                            parentConfigID = userEntity.ConfigID;
                        }
                    }
                    return userEntity.ConfigID;
            }
        }

        /// <summary>
        /// Looks the user up by name. A name with no matching user passes a null user on to
        /// GetUserRoleBase.
        /// </summary>
        public static string GetUserRoleBaseByName(string userName)
        {
            UsersEntity user = UsersBLL.GetUserByName(userName);
            return GetUserRoleBase(user);
        }
        public static string GetUserRoleBase(UsersEntity user)
        {
            // The balance check overrides the function-based role: a user without balance gets
            // "NN" whatever the copy switches say.
            string userRole = GetUserRole(user);
            if (!UsersBLL.HaveBalance(user))
            {
                userRole = "NN";
            }
            return userRole;
        }

        /// <summary>
        /// Maps the copy switches of a user to a two-letter role code.
        /// </summary>
        public static string GetUserRole(UsersEntity user)
        {
            if (user == null)
            {
                // No user gives "CC", the same code as full copy rights.
                return "CC";
            }
            // Uses the cascaded lookup, so the role reflects the user's own, a group's, or the
            // unsaved all-"Y" default switches.
            ConfigFunctionEntity functionEntity = GetConfigFunctionByUserID(user.UserID);
            string userRole = "CC";
            if (functionEntity != null)
            {
                // ColorCopy "Y" with MonoCopy "Y" gives "CC", and ColorCopy "N" with MonoCopy "Y"
                // gives "CN". Every other combination, such as ColorCopy "Y" with MonoCopy "N", or
                // any value other than "Y" or "N", gives "NN".
                if (functionEntity.ColorCopy == "Y" && functionEntity.MonoCopy == "Y")
                {
                    userRole = "CC";
                }
                else if (functionEntity.ColorCopy == "N" && functionEntity.MonoCopy == "Y")
                {
                    userRole = "CN";
                }
                else
                {
                    userRole = "NN";
                }
            }
            return userRole;
        }
    }
}
