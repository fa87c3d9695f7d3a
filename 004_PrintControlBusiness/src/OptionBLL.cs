/*
 * Reads and writes the print-control configuration through one shared data-access object: file
 * types and the folders that group them, the single registration row and the license check, paper
 * types, notifications, roles and their rights, and many single-value settings. Most single-value
 * settings live in rows keyed by F0, with the value in F1 and sometimes a second value in F2.
 * Writers build a fresh entity with the key and save it. Readers fetch by key and choose their own
 * default when the row is missing. Most list queries load the whole table and filter in memory
 * with LINQ. A nested class keeps a numeric counter in the same settings table and either reads it
 * or advances it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;
using PrintControl.Entity;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Dal;
using System.Data;
using PrintControl.BO;

namespace PrintControl.Business
{
    /// <summary>
    /// Every member is static, so callers use the class name. The only shared state is the
    /// data-access object below, and each method makes its own calls through it.
    /// </summary>
    public class OptionBLL : AbstractBLL
    {
        /// <summary>
        /// Created once when the type initializes and shared by every method. Multi-step operations
        /// such as delete-then-insert run as separate calls on it, and no grouping of those calls
        /// is shown here.
        /// </summary>
        private static readonly ICommonDal CommonDal = new CommonDal();

        #region 配置文件类型
        /// <summary>
        /// 设置文件类型
        /// </summary>
        /// <returns>返回所有的文件类型</returns>
        public static List<FileTypesEntity> GetFileTypes()
        {
            // Returns the whole file-type table. The filter and lookup methods below start from
            // this list and select in memory, so each of them reads every file-type row on every
            // call.
            return CommonDal.GetEntityList<FileTypesEntity>();
        }

        /// <summary>
        /// 获取文件类型列表
        /// </summary>
        /// <param name="fileTypeIds">排除的文件类型ID</param>
        /// <param name="name">文件类型名称</param>
        /// <returns>文件类型列表</returns>
        public static List<FileTypesEntity> GetFileTypesByFilter(List<int> fileTypeIds, string name)
        {
            // Both sides are lower-cased, so this is a case-insensitive substring match. An empty
            // name matches every type, because any string contains "". Neither name nor
            // fileTypeIds may be null. Example: name "doc" with excluded IDs [3] returns every
            // type whose name contains "doc" in any case, except the one with ID 3.
            var result = from fileType in GetFileTypes()
                         where fileType.FileTypeName.ToLower().Contains(name.ToLower())
                         && !fileTypeIds.Contains(fileType.FileTypeID)
                         select fileType;
            return result.ToList();
        }

        public static List<FileTypesEntity> GetFileTypesByFileTypeIDs(List<int> fileTypeIDs)
        {
            // Keeps the types whose ID appears in the list. IDs with no matching row are ignored,
            // and a repeated ID does not repeat a result because each row is tested once.
            return (from fileType in GetFileTypes()
                    where fileTypeIDs.Contains(fileType.FileTypeID)
                    select fileType).ToList();
        }

        /// <summary>
        /// 根据文件类型名称查询对应的文件类型
        /// </summary>
        /// <param name="fileTypeName">文件类型名称</param>
        /// <returns>文件类型</returns>
        public static FileTypesEntity GetFileTypeByName(string fileTypeName)
        {
            // Only the argument is trimmed; stored names are lower-cased but not trimmed. " PDF "
            // therefore matches a stored "pdf", but a stored "pdf " does not match. When names
            // repeat the first match wins, and the result is null when nothing matches.
            return GetFileTypes().Where(q => q.FileTypeName.ToLower() == fileTypeName.Trim().ToLower()).FirstOrDefault();
        }

        /// <summary>
        /// 根据文件类型后缀查询对应的文件类型
        /// </summary>
        /// <param name="suffix">文件类型后缀</param>
        /// <returns>文件类型</returns>
        public static FileTypesEntity GetFileTypeBySuffix(string suffix)
        {
            // Upper-cases both sides and trims the argument, so "docx " equals a stored "DOCX".
            // The first match wins and the result is null when nothing matches; a null suffix
            // argument throws.
            return GetFileTypes().Where(q => q.FileTypeSuffix.ToUpper() == suffix.Trim().ToUpper()).FirstOrDefault();
        }

        /// <summary>
        /// 根据文件类型ID查询对应的文件类型
        /// </summary>
        /// <param name="fileTypeId">文件类型ID</param>
        /// <returns>文件类型</returns>
        public static FileTypesEntity GetFileType(int fileTypeId)
        {
            // Looks up the row by its key instead of scanning the list as the lookups above do.
            return CommonDal.GetEntityByKey<FileTypesEntity>(fileTypeId);
        }

        /// <summary>
        /// 修改文件类型
        /// </summary>
        /// <param name="fileTypeEntity">文件类型</param>
        public static void UpdateFileType(FileTypesEntity fileTypeEntity)
        {
            // Update and insert both hand the entity to SaveEntity. Whether a row is added or
            // changed is decided inside the data layer, not here.
            CommonDal.SaveEntity(fileTypeEntity);
        }

        /// <summary>
        /// 删除文件类型
        /// </summary>
        /// <param name="fileTypeId">文件类型ID</param>
        public static void DeleteFileType(int fileTypeId)
        {
            // Loads the row first because DeleteEntity takes an entity rather than an ID. For an
            // ID with no row, whatever GetFileType returned is what gets passed on.
            CommonDal.DeleteEntity(GetFileType(fileTypeId));
        }

        /// <summary>
        /// 插入文件类型
        /// </summary>
        /// <param name="fileTypeEntity">文件类型</param>
        public static void InsertFileType(FileTypesEntity fileTypeEntity)
        {
            // Same SaveEntity call as UpdateFileType.
            CommonDal.SaveEntity(fileTypeEntity);
        }

        /// <summary>
        /// 获取文件类型目录
        /// </summary>
        /// <returns>文件类型目录（一个目录一个文件类型一行）</returns>
        public static List<FileTypeFolderEntity> GetFileTypeFolders()
        {
            // Each row pairs one folder name with one file type, so a folder that covers three
            // types is stored as three rows.
            return CommonDal.GetEntityList<FileTypeFolderEntity>();
        }

        /// <summary>
        /// 保存文件类型目录: the rows of the old folder name are replaced by one row per file type
        /// under the new name.
        /// </summary>
        /// <param name="oldFolderName">原目录名，新增时为空</param>
        /// <param name="folderName">目录名</param>
        /// <param name="fileTypeIds">文件类型ID</param>
        public static void SaveFileTypeFolder(string oldFolderName, string folderName, IEnumerable<int> fileTypeIds)
        {
            // Removes every row under the old name before inserting, so a rename or a change of
            // the type set leaves no stale pairs. When adding, oldFolderName is empty, and only
            // rows whose folder name equals that value are removed. Passing the same name for both
            // arguments replaces that folder's type set.
            DeleteFileTypeFolder(new List<string> { oldFolderName });
            // Writes one row per ID. A repeated ID produces two rows for the same pair. An empty
            // sequence leaves the folder with no rows, which amounts to deleting it.
            foreach (int fileTypeId in fileTypeIds)
            {
                // Uses InsertEntity because every row here is new. The key is a fresh GUID in "N"
                // format (32 hex digits, no hyphens), upper-cased.
                CommonDal.InsertEntity(new FileTypeFolderEntity
                {
                    FileTypeFolderID = Guid.NewGuid().ToString("N").ToUpper(),
                    FolderName = folderName,
                    FileTypeID = fileTypeId
                });
            }
        }

        /// <summary>
        /// 删除文件类型目录
        /// </summary>
        /// <param name="folderNames">目录名</param>
        public static void DeleteFileTypeFolder(List<string> folderNames)
        {
            // Reads all folder rows and matches names exactly and case-sensitively through
            // List.Contains. It then deletes each match one at a time. ToList runs the query to
            // the end first, so the deletes do not run while the query is still being enumerated.
            GetFileTypeFolders().Where(q => folderNames.Contains(q.FolderName)).ToList().ForEach(q => CommonDal.DeleteEntity(q));
        }

        #endregion

        #region 配置注册

        /// <summary>
        /// 获取注册信息
        /// </summary>
        /// <returns>唯一的注册信息</returns>
        public static RegInfoEntity GetRegInfo()
        {
            // Treats the registration table as holding one row. First throws
            // InvalidOperationException when the table is empty, and any extra rows are ignored.
            return CommonDal.GetEntityList<RegInfoEntity>().First();
        }

        /// <summary>
        /// 更新注册码
        /// </summary>
        /// <param name="regCode">新的注册码</param>
        public static void UpdateRegCode(string regCode)
        {
            // Reads the single row, replaces its code and saves it back; the new code is not
            // checked here.
            var regInfoEntity = GetRegInfo();
            regInfoEntity.RegCode = regCode;
            CommonDal.SaveEntity(regInfoEntity);
        }

        /// <summary>
        /// 检查授权信息
        /// </summary>
        /// <param name="regCode">授权码</param>
        /// <returns>系统合法注册使用</returns>
        public static string CheckRegInfo(string regCode = null)
        {
            // Returns "N" when the code has expired and the decoded company name otherwise;
            // callers tell the two cases apart by that string.
            RegInfoEntity registerInfoEntity = GetRegInfo();
            // With no code passed, the stored code is checked. With a code passed, it is saved
            // first and checked afterwards, so the new code replaces the stored one even if it
            // turns out to be expired.
            if (string.IsNullOrEmpty(regCode))
            {
                regCode = registerInfoEntity.RegCode;
            }
            else
            {
                registerInfoEntity.RegCode = regCode;
                CommonDal.SaveEntity(registerInfoEntity);
            }

            // Utility.GetRegInfo does the decoding; this method only reads the ExpDate and
            // CompanyName it returns.
            RegInfo registerInfo = Utility.GetRegInfo(regCode);
            DateTime expTime;
            // An ExpDate that does not parse never counts as expired here. Only a parsed date on
            // or before today gives "N". Example: an expiry of today returns "N", and an expiry of
            // tomorrow returns the company name.
            if (DateTime.TryParse(registerInfo.ExpDate, out expTime))
            {
                if (expTime <= DateTime.Now.Date)
                {
                    return "N";
                }
            }
            // The decoded company name can be empty, and callers receive it unchanged.
            return registerInfo.CompanyName;
        }

        /// <summary>
        /// 检查授权信息
        /// </summary>
        /// <returns>0 合法；1 过期；2 无服务器；3 机器码不符</returns>
        public static int CheckReg()
        {
            // The registration-type setting picks the path. A missing row or an F1 of "0" runs the
            // local check against the stored code in the else branch. Any other value runs the
            // server branch.
            SettingsEntity settings = OptionBLL.GetSettingByF0(Constant.SettingRegType);
            bool isClient = settings == null || settings.F1 == "0";
            if (!isClient)
            {
                HttpMsg msg = new HttpMsg
                {
                    MsgType = "RegCode",
                    Value = string.Empty
                };

                string str = Utility.GetSerializerJson(msg);
                // With no servers configured the result is 2, returned before any code is read.
                List<ServersEntity> servers = ServersBLL.GetServers();
                if (servers == null || servers.Count == 0)
                {
                    return 2;
                }

                // Starts at 0, and the outer catch leaves it unchanged, so an exception anywhere
                // in the block below makes the method return 0.
                int result = 0;
                try
                {
                    // A builder with capacity 500 is passed by ref for Utility.GetRegCode to fill.
                    // If that call throws, the empty catch keeps the builder empty and decoding
                    // goes on with an empty string.
                    StringBuilder regCodeBuilder = new StringBuilder(500);
                    try
                    {
                        Utility.GetRegCode(ref regCodeBuilder);
                    }
                    catch
                    {
                    }

                    RegInfo serverRegInfo = Utility.GetRegInfo(regCodeBuilder.ToString());

                    DateTime serverExpTime;
                    // An empty company name, or the literal "NULL", sets expiry to yesterday,
                    // which leads to result 1.
                    if (string.IsNullOrEmpty(serverRegInfo.CompanyName) || serverRegInfo.CompanyName == "NULL")
                    {
                        serverExpTime = DateTime.Now.AddDays(-1);
                    }
                    else if (!DateTime.TryParse(serverRegInfo.ExpDate, out serverExpTime))
                    {
                        serverExpTime = DateTime.Now.AddDays(1);
                    }

                    DateTime serverDeadLineTime;
                    // A missing deadline means no deadline and is set to tomorrow. A deadline that
                    // is present but cannot be parsed counts as already passed.
                    if (string.IsNullOrEmpty(serverRegInfo.DeadLineDate))
                    {
                        serverDeadLineTime = DateTime.Now.AddDays(1);
                    }
                    else if (!DateTime.TryParse(serverRegInfo.DeadLineDate, out serverDeadLineTime))
                    {
                        serverDeadLineTime = DateTime.Now.AddDays(-1);
                    }

                    // Only the dates are compared, so limits equal to today still pass. Example:
                    // expiry today with an empty deadline gives 0; expiry yesterday gives 1.
                    if (serverExpTime.Date >= DateTime.Now.Date && serverDeadLineTime.Date >= DateTime.Now.Date)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 1;
                    }
                }
                catch
                {
                }
                return result;
            }
            else
            {
                // Local path: decodes the code stored in the single registration row. GetRegInfo
                // throws if that row is missing.
                RegInfoEntity registerInfoEntity = GetRegInfo();
                RegInfo registerInfo = Utility.GetRegInfo(registerInfoEntity.RegCode);

                // The machine-code comparison runs only when a code is stored.
                // Utility.CheckMachineCode returning "1" ends the method with 3 before any date is
                // examined; any other return value goes on to the date checks.
                if (!string.IsNullOrEmpty(registerInfoEntity.RegCode))
                {
                    string macInfo = Utility.CheckMachineCode(registerInfo.MachineCode);
                    if (macInfo == "1")
                    {
                        return 3;
                    }
                }

                DateTime expTime;
                // An empty company name or "NULL" counts as expired, as on the server path. Here
                // an ExpDate that cannot be parsed also counts as expired.
                if (string.IsNullOrEmpty(registerInfo.CompanyName) || registerInfo.CompanyName == "NULL")
                {
                    expTime = DateTime.Now.AddDays(-1);
                }
                else if (!DateTime.TryParse(registerInfo.ExpDate, out expTime))
                {
                    expTime = DateTime.Now.AddDays(-1);
                }

                DateTime deadLineTime;
                // Deadline rules match the server path: an empty deadline means none, and one that
                // cannot be parsed counts as passed.
                if (string.IsNullOrEmpty(registerInfo.DeadLineDate))
                {
                    deadLineTime = DateTime.Now.AddDays(1);
                }
                else if (!DateTime.TryParse(registerInfo.DeadLineDate, out deadLineTime))
                {
                    deadLineTime = DateTime.Now.AddDays(-1);
                }

                // Example: a code with a company set, ExpDate two days ahead and DeadLineDate
                // "abc" gets a deadline of yesterday and returns 1. The same code with an empty
                // DeadLineDate returns 0.
                if (expTime.Date >= DateTime.Now.Date && deadLineTime.Date >= DateTime.Now.Date)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// 更新机器码
        /// </summary>
        /// <param name="machineCode">新的机器码</param>
        public static void UpdateMachineCode(string machineCode)
        {
            // Uses the literal key "MACHINECODE" instead of a Constant member and goes through the
            // general settings writer, so the row is addressed by that key.
            SettingsEntity settingsEntity = new SettingsEntity { F0 = "MACHINECODE", F1 = machineCode };
            SaveSetting(settingsEntity);
        }
        #endregion

        #region 配置纸张类型
        /// <summary>
        /// 设置纸张类型
        /// </summary>
        /// <returns>返回所有的纸张类型</returns>
        public static List<PaperTypesEntity> GetPaperTypes()
        {
            // Whole paper-type table; the lookups below filter it in memory.
            return CommonDal.GetEntityList<PaperTypesEntity>();
        }

        /// <summary>
        /// 根据纸张的长、宽查询对应的纸张类型
        /// </summary>
        /// <param name="width">纸张的宽</param>
        /// <param name="height">纸张的长</param>
        /// <returns>纸张类型</returns>
        public static PaperTypesEntity GetPaperTypeByWidthHeight(decimal width, decimal height)
        {
            // The stored width and height, each multiplied by 1000, must equal the arguments
            // exactly as decimals. A stored 0.21 therefore matches 210 but not 210.5. Width is
            // compared with width only, so a size passed in the other orientation does not match.
            return GetPaperTypes().Where(q => q.PaperWidth * 1000 == width && q.PaperHeight * 1000 == height).FirstOrDefault();
        }
        /// <summary>
        /// 根据纸张名称查询对应的纸张类型
        /// </summary>      
        /// <returns>纸张类型</returns>
        public static PaperTypesEntity GetPaperTypeByName(string name)
        {
            // Case-insensitive exact name match. The first match wins, the result is null when
            // none matches, and a null name throws.
            return GetPaperTypes().Where(q => q.PaperTypeName.ToUpper() == name.ToUpper()).FirstOrDefault();
        }

        /// <summary>
        /// 根据id查询对应的纸张类型
        /// </summary>
        /// <param name="paperTypeId">纸张类型ID</param>
        /// <returns>纸张类型</returns>
        public static PaperTypesEntity GetPaperType(int paperTypeId)
        {
            // Looks up the row by key instead of scanning the list.
            return CommonDal.GetEntityByKey<PaperTypesEntity>(paperTypeId);
        }

        /// <summary>
        /// 更新纸张类型
        /// </summary>
        /// <param name="paperTypeEntity">纸张类型</param>
        public static void UpdatePaperType(PaperTypesEntity paperTypeEntity)
        {
            // Same SaveEntity path as InsertPaperType; the data layer decides whether a row is
            // added or changed.
            CommonDal.SaveEntity(paperTypeEntity);
        }

        /// <summary>
        /// 插入纸张类型
        /// </summary>
        /// <param name="paperTypeEntity">纸张类型</param>
        public static void InsertPaperType(PaperTypesEntity paperTypeEntity)
        {
            // Same call as UpdatePaperType.
            CommonDal.SaveEntity(paperTypeEntity);
        }

        /// <summary>
        /// 删除纸张类型
        /// </summary>
        /// <param name="paperTypeId">纸张类型ID</param>
        public static void DeletePaperType(int paperTypeId)
        {
            // Loads the entity by ID, then deletes it, the same pattern as DeleteFileType.
            CommonDal.DeleteEntity(GetPaperType(paperTypeId));
        }

        public static bool IsLargePaper(string paperSize)
        {
            // An unknown size name counts as "not large" instead of raising an error.
            PaperTypesEntity paperEntity = GetPaperTypeByName(paperSize);
            if (paperEntity == null)
            {
                return false;
            }

            // Only a SizeLevel of exactly "L" counts as large; any other value, in any case, does
            // not.
            return paperEntity.SizeLevel == "L";
        }

        #endregion

        #region 系统通知

        public static List<OptionNotifyEntity> GetOptionNotifies()
        {
            // Returns every notification row without filtering.
            return CommonDal.GetEntityList<OptionNotifyEntity>();
        }

        public static OptionNotifyEntity GetOptionNotifyByNotifyAt(string notifyAt)
        {
            // Notification rows are keyed by a string, the notifyAt value, rather than by a
            // number.
            return CommonDal.GetEntityByKey<OptionNotifyEntity>(notifyAt);
        }

        public static void UpdateOptionNotify(OptionNotifyEntity optionNotifyEntity)
        {
            // Saves the given entity through the shared SaveEntity path.
            CommonDal.SaveEntity(optionNotifyEntity);
        }

        #endregion

        #region 角色权限设置

        /// <summary>
        /// 获取所有的角色信息
        /// </summary>
        /// <returns>所有的角色</returns>
        public static List<RoleInfoEntity> GetRoleInfo()
        {
            // Returns every role; nothing is filtered or sorted.
            return CommonDal.GetEntityList<RoleInfoEntity>();
        }

        /// <summary>
        /// 插入角色信息
        /// </summary>
        /// <param name="roleInfoEntity">角色信息</param>
        public static void InsertRoleInfo(RoleInfoEntity roleInfoEntity)
        {
            // Same SaveEntity call that UpdateRoleInfo uses.
            CommonDal.SaveEntity(roleInfoEntity);
        }

        /// <summary>
        /// 删除角色信息
        /// </summary>
        /// <param name="roleID">角色ID</param>
        public static void DeleteRoleInfoByRoleID(int roleID)
        {
            // Loads the role by ID and passes it to DeleteEntity.
            CommonDal.DeleteEntity(GetRoleInfoByRoleID(roleID));
        }

        /// <summary>
        /// 根据角色ID查询角色
        /// </summary>
        /// <param name="roleID">角色ID</param>
        /// <returns>角色</returns>
        public static RoleInfoEntity GetRoleInfoByRoleID(int roleID)
        {
            return CommonDal.GetEntityByKey<RoleInfoEntity>(roleID);
        }

        /// <summary>
        /// 更新角色权限
        /// </summary>
        /// <param name="roleInfoEntity">角色权限</param>
        public static void UpdateRoleInfo(RoleInfoEntity roleInfoEntity)
        {
            CommonDal.SaveEntity(roleInfoEntity);
        }

        /// <summary>
        /// Finds the lowest RoleLevel in one pass over all roles.
        /// </summary>
        public static int GetMinRoleLevel()
        {
            List<RoleInfoEntity> roleInfos = CommonDal.GetEntityList<RoleInfoEntity>();
            int minLevel = 0;
            // The first role seeds the minimum and each later lower level replaces it. Levels [3,
            // 1, 2] give 1. With no roles the result stays 0, which looks the same as a role at
            // level 0.
            for (int i = 0; i < roleInfos.Count; i++)
            {
                if (i == 0)
                {
                    minLevel = roleInfos[i].RoleLevel;
                    continue;
                }

                if (minLevel > roleInfos[i].RoleLevel)
                {
                    minLevel = roleInfos[i].RoleLevel;
                }
            }
            return minLevel;
        }

        /// <summary>
        /// 根据角色ID查询权限信息
        /// </summary>
        /// <param name="roleID">角色ID</param>
        /// <returns>返回角色对应的权限信息</returns>
        public static List<RoleRightsEntity> GetRoleRightsByRoleID(int roleID)
        {
            // Loads every rights row and keeps those of the given role in memory.
            return (from q in CommonDal.GetEntityList<RoleRightsEntity>()
                    where q.Roleid == roleID
                    select q).ToList();
        }
        /// <summary>
        /// 删除角色权限信息
        /// </summary>
        /// <param name="rightsType">权限类型</param>
        /// <param name="rightsId">权限ID</param>
        public static void DeleteRoleRights(string rightsType, int rightsId)
        {
            // Matches rights type and rights ID across all roles rather than one role, and deletes
            // only the first match. Any further rows with the same pair stay in place.
            var roleRights = (from q in CommonDal.GetEntityList<RoleRightsEntity>()
                              where q.RightsType == rightsType
                              && q.Rightsid == rightsId
                              select q).FirstOrDefault();
            if (roleRights != null)
            {
                CommonDal.DeleteEntity(roleRights);
            }
        }

        /// <summary>
        /// 更新角色权限信息: the role's rights are replaced by the given ones.
        /// </summary>
        /// <param name="roleRightsEntities">权限信息</param>
        /// <param name="roleID">角色ID</param>
        public static void UpdateRoleRights(List<RoleRightsEntity> roleRightsEntities, int roleID)
        {
            // Full replacement: all of the role's rights are deleted first, then each given entity
            // is inserted as it is. roleID only selects what gets deleted, so the new entities
            // must already carry their role. An empty list leaves the role with no rights.
            DeleteRoleRights(roleID);
            roleRightsEntities.ForEach(q => CommonDal.InsertEntity(q));
        }

        /// <summary>
        /// 删除角色的全部权限信息
        /// </summary>
        /// <param name="roleID">角色ID</param>
        public static void DeleteRoleRights(int roleID)
        {
            // Deletes the role's rights one row at a time.
            GetRoleRightsByRoleID(roleID).ForEach(q => CommonDal.DeleteEntity(q));
        }
        #endregion

        #region 配置其他信息
        /// <summary>
        /// Every settings writer in this class goes through here with a fresh entity, so the row is
        /// identified by F0. Fields a writer leaves unassigned keep their defaults in the entity it
        /// passes.
        /// </summary>
        public static void SaveSetting(SettingsEntity settingsEntity)
        {
            CommonDal.SaveEntity(settingsEntity);
        }

        public static SettingsEntity GetSettingByF0(string f0)
        {
            // The readers below treat a null result as "not configured" and each chooses its own
            // default, which differs from setting to setting.
            return CommonDal.GetEntityByKey<SettingsEntity>(f0);
        }

        /// <summary>
        /// 获取刷新卡卡号
        /// </summary>
        /// <returns>卡号</returns>
        public static string GetRefreshCardID()
        {
            // Returns an empty string when no refresh card number is stored.
            var setting = GetSettingByF0(Constant.SettingCardRefresh);
            if (setting != null)
            {
                return setting.F1;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取原始刷新卡卡号
        /// </summary>
        /// <returns>卡号</returns>
        public static string GetOriginalRefreshCardID()
        {
            // Uses a separate key from the current refresh card, so the original and current
            // numbers are stored side by side.
            var setting = GetSettingByF0(Constant.SettingOriginalCardRefresh);
            if (setting != null)
            {
                return setting.F1;
            }
            return string.Empty;
        }

        /// <summary>
        /// 保存刷新卡卡号
        /// </summary>
        /// <param name="cardId">卡号</param>
        public static void SaveRefreshCardID(string cardId)
        {
            // The card number is stored as given; it is not validated or trimmed.
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingCardRefresh,
                F1 = cardId
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 保存原始刷新卡卡号
        /// </summary>
        /// <param name="cardId">卡号</param>
        public static void SaveOriginalRefreshCardID(string cardId)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingOriginalCardRefresh,
                F1 = cardId
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 保存卡号用户属性名称设置
        /// </summary>
        /// <param name="PropNameOFCardId">卡号用户属性名称</param>
        public static void SavePropNameOFCardId(string PropNameOFCardId)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.Impt_PropNameOfCardID,
                F1 = PropNameOFCardId
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 获取卡号用户属性名称设置
        /// </summary>
        /// <returns>卡号用户属性名称</returns>
        public static string GetPropNameOFCardId()
        {
            var setting = GetSettingByF0(Constant.Impt_PropNameOfCardID);
            // An empty stored value becomes null, so callers need only one check for "not set".
            if (setting == null || string.IsNullOrEmpty(setting.F1))
            {
                return null;
            }

            return setting.F1;
        }

        /// <summary>
        /// 获取挂起任务超时时间（单位：分钟）
        /// </summary>
        /// <returns>超时时间</returns>
        public static string GetPauseJobOverTime()
        {
            // When the row is missing, the fixed text "43200" is returned. The stored value is
            // returned as text and is never parsed or range-checked here.
            var setting = GetSettingByF0(Constant.SettingPauseJobOverTime);
            if (setting != null)
            {
                return setting.F1;
            }
            return "43200";
        }

        /// <summary>
        /// 保存挂起任务超时时间（单位：分钟）
        /// </summary>
        /// <param name="second">超时时间</param>
        public static void SavePauseJobOverTime(string second)
        {
            // The argument is stored unchanged as F1.
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingPauseJobOverTime,
                F1 = second
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 是否按明细统计
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool IsDetailCharging()
        {
            var setting = GetSettingByF0(Constant.SettingDetailCharging);
            // Off when unset, but any stored value other than exactly "N", including an empty
            // string, counts as on. Only the writer below guarantees "Y" or "N".
            return setting != null && setting.F1 != "N";
        }

        /// <summary>
        /// 保存是否按明细统计
        /// </summary>
        /// <param name="isDetailCharging">是否明细</param>
        public static void SaveDetailCharging(bool isDetailCharging)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingDetailCharging,
                F1 = isDetailCharging ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 是否按明细记录日志
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool IsDetailRecord()
        {
            var setting = GetSettingByF0(Constant.SettingDetailRecord);
            // Same rule as IsDetailCharging: off when unset, on for anything except "N".
            return setting != null && setting.F1 != "N";
        }

        /// <summary>
        /// 保存是否按明细记录日志
        /// </summary>
        /// <param name="isDetailRecord">是否明细</param>
        public static void SaveDetailRecord(bool isDetailRecord)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingDetailRecord,
                F1 = isDetailRecord ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 获取货币符号
        /// </summary>
        /// <returns>货币符号</returns>
        public static string GetCurrencySymbol()
        {
            // The database setting takes precedence over the configuration file.
            var setting = GetSettingByF0(Constant.SettingCurrencySymbols);
            if (setting != null)
            {
                return setting.F1;
            }
            // Falls back to the CurrencySymbols key in the application's appSettings. When the key
            // is missing there as well, AppSettings returns null and so does this method.
            string cur = ConfigurationManager.AppSettings["CurrencySymbols"];
            return cur;
        }

        /// <summary>
        /// 保存货币符号
        /// </summary>
        /// <param name="currency">货币符号</param>
        public static void SaveCurrencySymbol(string currency)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingCurrencySymbols,
                F1 = currency
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 是否启用C/S端
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableClient()
        {
            var setting = GetSettingByF0(Constant.SettingEnableClient);

            // The license type decides the rule. For a professional license the stored flag alone
            // decides. Otherwise the decoded code must also have IsClient "Y". This path decodes
            // the stored code a second time, and GetRegInfo throws if the registration row is
            // missing.
            if (Utility.GetRegInfo(GetRegInfo().RegCode).IsProfessional == "Y")
            {
                return setting != null && setting.F1 == "Y";
            }
            else
            {
                return setting != null && setting.F1 == "Y" && Utility.GetRegInfo(GetRegInfo().RegCode).IsClient == "Y";
            }
        }

        /// <summary>
        /// 是否启用C/S端报警
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableClientReminder()
        {
            var setting = GetSettingByF0(Constant.SettingEnableClientReminder);
            // Requires both the stored flag and IsClient "Y"; there is no professional exemption
            // here, unlike EnableClient.
            return setting != null && setting.F1 == "Y" && Utility.GetRegInfo(GetRegInfo().RegCode).IsClient == "Y";
        }

        /// <summary>
        /// 是否启用通用驱动审计
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableUniversalDriverUserAudit()
        {
            var setting = GetSettingByF0(Constant.SettingEnableUniversalDriverUserAudit);
            // Off unless the stored value is exactly "Y".
            return setting != null && setting.F1 == "Y";
        }

        /// <summary>
        /// 保存是否启用C/S端
        /// </summary>
        /// <param name="isEnable">是否启用C/S端</param>
        public static void SaveClient(bool isEnable)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingEnableClient,
                F1 = isEnable ? "Y" : "N"
            };
            // The flag is stored as "Y" or "N", the form that EnableClient checks for.
            SaveSetting(setting);
        }

        /// <summary>
        /// 保存是否启用C/S端报警
        /// </summary>
        /// <param name="isEnable">是否启用C/S端报警</param>
        public static void SaveClientReminder(bool isEnable)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingEnableClientReminder,
                F1 = isEnable ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 保存是否启用通用驱动审计
        /// </summary>
        /// <param name="isEnable">是否启用通用驱动审计</param>
        public static void SaveUniversalDriverUserAudit(bool isEnable)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingEnableUniversalDriverUserAudit,
                F1 = isEnable ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 是否启用项目设置
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableProject()
        {
            var setting = GetSettingByF0(Constant.SettingEnableProject);
            // Off when unset; on only for exactly "Y".
            return setting != null && setting.F1 == "Y";
        }

        /// <summary>
        /// 保存是否启用项目设置
        /// </summary>
        /// <param name="isEnable">是否启用项目设置</param>
        public static void SaveProject(bool isEnable)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingEnableProject,
                F1 = isEnable ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 是否启用仅项目使用
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableChargeOnlyOnProject()
        {
            var setting = GetSettingByF0(Constant.SettingEnableChargeOnlyOnProject);
            // Off when unset; on only for exactly "Y".
            return setting != null && setting.F1 == "Y";
        }

        /// <summary>
        /// 保存是否启用仅项目使用
        /// </summary>
        /// <param name="chargeOnlyOnProject">是否启用仅项目使用</param>
        public static void SaveChargeOnlyOnProject(bool chargeOnlyOnProject)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingEnableChargeOnlyOnProject,
                F1 = chargeOnlyOnProject ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 是否启用代理
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableAgent()
        {
            var setting = GetSettingByF0(Constant.SettingEnableAgent);
            // Off when unset; on only for exactly "Y".
            return setting != null && setting.F1 == "Y";
        }

        /// <summary>
        /// 保存是否启用代理
        /// </summary>
        /// <param name="isEnable">是否启用</param>
        public static void SaveAgent(bool isEnable)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingEnableAgent,
                F1 = isEnable ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 是否启用费用中心
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableCostCenter()
        {
            var setting = GetSettingByF0(Constant.SettingEnableCostCenter);
            // Off when unset; on only for exactly "Y".
            return setting != null && setting.F1 == "Y";
        }

        /// <summary>
        /// 保存是否启用费用中心
        /// </summary>
        /// <param name="isEnable">是否启用</param>
        public static void SaveCostCenter(bool isEnable)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingEnableCostCenter,
                F1 = isEnable ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 是否自动域认证
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool IsDomainAuth()
        {
            var setting = GetSettingByF0(Constant.SettingDomainAuth);
            // Off when unset; on only for exactly "Y".
            return setting != null && setting.F1 == "Y";
        }

        /// <summary>
        /// 保存是否自动域认证
        /// </summary>
        /// <param name="isDomainAuth">是否启用自动域认证</param>
        public static void SaveDomainAuth(bool isDomainAuth)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingDomainAuth,
                F1 = isDomainAuth ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 是否系统认证
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool IsSystemAuth()
        {
            // Unlike most flags here, this one defaults to on when no row exists. Once a row is
            // stored, only "Y" is on.
            var setting = GetSettingByF0(Constant.SettingSystemAuth);
            if (setting == null)
            {
                return true;
            }
            return setting != null && setting.F1 == "Y";
        }

        /// <summary>
        /// 保存是否系统认证
        /// </summary>
        /// <param name="isDomainAuth">是否启用系统认证</param>
        public static void SaveSystemAuth(bool isDomainAuth)
        {
            // The parameter name reuses the domain wording, but the value is written under the
            // system-auth key.
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingSystemAuth,
                F1 = isDomainAuth ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 保存客户标识码
        /// </summary>
        /// <param name="code">客户标识码</param>
        public static void SaveCustomerCode(string code)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingCustomerCode,
                F1 = code
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 获取客户标识码
        /// </summary>
        /// <returns>客户标识码</returns>
        public static string GetCustomerCode()
        {
            // Returns an empty string when no customer code is stored.
            var setting = GetSettingByF0(Constant.SettingCustomerCode);
            if (setting != null)
            {
                return setting.F1;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取域名
        /// </summary>
        /// <returns>域名</returns>
        public static string GetDomain()
        {
            // Returns an empty string when no domain is stored.
            var setting = GetSettingByF0(Constant.SettingDomain);
            if (setting != null)
            {
                return setting.F1;
            }
            return "";
        }

        /// <summary>
        /// 保存域名
        /// </summary>
        /// <param name="domainName">域名</param>
        public static void SaveDomain(string domainName)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingDomain,
                F1 = domainName
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 获取LDAP地址
        /// </summary>
        /// <returns>LDAP地址</returns>
        public static string GetOpenLdapAddress()
        {
            // Falls back to the loopback address when no row exists. An empty stored value is
            // returned as it is.
            var setting = GetSettingByF0(Constant.SettingOpenLdapAddress);
            if (setting != null)
            {
                return setting.F1;
            }
            return "127.0.0.1";
        }

        /// <summary>
        /// 保存LDAP地址
        /// </summary>
        /// <param name="address">LDAP地址</param>
        /// <param name="changeCard">是否启用卡号变更功能</param>
        public static void SaveOpenLdapAddress(string address, bool changeCard)
        {
            // F2 of the same row holds the card-change flag that NeedChangeCardID reads, so this
            // single save writes both the address and the flag.
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingOpenLdapAddress,
                F1 = address,
                F2 = changeCard ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 东芝Web Service地址（不做任何保存）
        /// </summary>
        /// <param name="address">东芝Web Service地址</param>
        public static void SaveToshibaWebAddress(string address)
        {
        }

        /// <summary>
        /// 获取充值读卡器数据
        /// </summary>
        /// <returns>充值读卡器数据</returns>
        public static string GetCardReaderForCharge()
        {
            // Returns an empty string when nothing is stored.
            var setting = GetSettingByF0(Constant.SettingCardReaderForCharge);
            if (setting != null)
            {
                return setting.F1;
            }

            return string.Empty;
        }

        /// <summary>
        /// 保存充值读卡器数据
        /// </summary>
        /// <param name="address">充值读卡器数据</param>
        public static void SaveCardReaderForCharge(string address)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingCardReaderForCharge,
                F1 = address
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 报表是否显示全名
        /// </summary>
        /// <returns>报表是否显示全名</returns>
        public static bool ReportIsFullName()
        {
            var setting = GetSettingByF0(Constant.SettingReportIsFullName);
            // Off when unset; on only for exactly "Y".
            return setting != null && setting.F1 == "Y";
        }

        /// <summary>
        /// 保存报表是否显示全名
        /// </summary>
        /// <param name="isFullName">是否全名</param>
        public static void SaveReportIsFullName(bool isFullName)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingReportIsFullName,
                F1 = isFullName ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 获取读卡器端口
        /// </summary>
        /// <returns>读卡器端口</returns>
        public static int GetCardReaderPort()
        {
            // Falls back to 8600 when no row exists.
            var setting = GetSettingByF0(Constant.SettingCardReaderPort);
            if (setting == null)
            {
                return 8600;
            }

            int port;
            // A stored value that is not an integer also falls back to 8600. Example: "abc" gives
            // 8600, and "9100" gives 9100.
            if (!int.TryParse(setting.F1, out port))
            {
                return 8600;
            }

            return port;
        }

        /// <summary>
        /// 保存读卡器端口
        /// </summary>
        /// <param name="port">读卡器端口</param>
        public static void SaveCardReaderPort(int port)
        {
            // Only the upper bound is checked before the port is stored as decimal text.
            if (port > 65535)
            {
                throw new ArgumentOutOfRangeException("Port Number must less of 65535!");
            }

            var setting = new SettingsEntity
            {
                F0 = Constant.SettingCardReaderPort,
                F1 = port.ToString()
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 保存是否启用自动同步
        /// </summary>
        /// <param name="autoSyncOn">是否启用自动同步</param>
        public static void SaveAutoSyncStatus(bool autoSyncOn)
        {
            // Converts the flag to "N" or "Y" before storing it.
            string strAutoSyncOn = "N";
            if (autoSyncOn)
            {
                strAutoSyncOn = "Y";
            }
            var setting = new SettingsEntity
            {
                F0 = Constant.Impt_AutoSyncOn,
                F1 = strAutoSyncOn
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 获取是否启用自动同步
        /// </summary>
        /// <returns>自动同步状态</returns>
        public static bool GetAutoSyncStatus()
        {
            var setting = GetSettingByF0(Constant.Impt_AutoSyncOn);
            // Unset or exactly "N" reads as false; any other stored text reads as true.
            if (setting == null || setting.F1.Equals("N"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 保存是否更新已经存在的用户
        /// </summary>
        /// <param name="updateExistsUsers">是否更新已经存在的用户</param>
        public static void SaveUpdateExistsUser(bool updateExistsUsers)
        {
            string strUpdateExistsUser = "N";
            if (updateExistsUsers)
            {
                strUpdateExistsUser = "Y";
            }
            var setting = new SettingsEntity
            {
                F0 = Constant.Imp_UpdateExistsUser,
                F1 = strUpdateExistsUser
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 获取是否更新已经存在的用户
        /// </summary>
        /// <returns>是否更新已经存在的用户</returns>
        public static bool GetUpdateExistsUser()
        {
            var setting = GetSettingByF0(Constant.Imp_UpdateExistsUser);
            // Same rule: unset or exactly "N" is false, and everything else is true.
            if (setting == null || setting.F1.Equals("N"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public static bool GetIsImportSubdomainData()
        {
            var setting = GetSettingByF0(Constant.Imp_ImportSubdomainData);
            // Same rule: unset or exactly "N" is false, and everything else is true.
            if (setting == null || setting.F1.Equals("N"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public static void SaveIsImportSubdomainData(bool blnIsImportSubdomainData)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.Imp_ImportSubdomainData,
                F1 = blnIsImportSubdomainData ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        public static string GetImportSubdomainNames()
        {
            // The subdomain names are returned as one string, exactly as stored; any splitting is
            // left to the caller.
            var setting = GetSettingByF0(Constant.Imp_ImportSubdomainNames);
            if (setting != null)
            {
                return setting.F1;
            }

            return string.Empty;
        }

        public static void SaveImportSubdomainNames(string importSubdomainNames)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.Imp_ImportSubdomainNames,
                F1 = importSubdomainNames
            };
            SaveSetting(setting);
        }

        public static string GetImportSubdomainUsername()
        {
            // Returns an empty string when nothing is stored.
            var setting = GetSettingByF0(Constant.Imp_ImportSubdomainUsername);
            if (setting != null)
            {
                return setting.F1;
            }

            return string.Empty;
        }

        public static void SaveImportSubdomainUsername(string importSubdomainUsername)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.Imp_ImportSubdomainUsername,
                F1 = importSubdomainUsername
            };
            SaveSetting(setting);
        }

        public static string GetImportSubdomainUserpwd()
        {
            // Returns an empty string when nothing is stored.
            var setting = GetSettingByF0(Constant.Imp_ImportSubdomainUserpwd);
            if (setting != null)
            {
                return setting.F1;
            }

            return string.Empty;
        }

        public static void SaveImportSubdomainUserpwd(string importSubdomainUserpwd)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.Imp_ImportSubdomainUserpwd,
                F1 = importSubdomainUserpwd
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 获取自动同步设置
        /// </summary>
        /// <returns>自动同步设置</returns>
        public static string GetAutoSyncSetting(string settingf0)
        {
            // Generic reader: the caller's string is the key itself, so any setting can be read
            // through this method, with an empty string when it is unset.
            var setting = GetSettingByF0(settingf0);
            if (setting != null)
            {
                return setting.F1;
            }
            return string.Empty;
        }

        /// <summary>
        /// 保存自动同步设置
        /// </summary>
        /// <param name="settingf0">设置项</param>
        /// <param name="settingf1">设置值</param>
        public static void SaveAutoSyncSetting(string settingf0, string settingf1)
        {
            // Generic writer that stores the caller's key and value without any check; it pairs
            // with GetAutoSyncSetting.
            var setting = new SettingsEntity
            {
                F0 = settingf0,
                F1 = settingf1
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 获取卡号转换策略算法
        /// </summary>
        /// <returns>卡号转换策略算法ID</returns>
        public static string CardNeedExchange()
        {
            // Despite the name, this returns the stored algorithm ID string rather than a flag,
            // and an empty string when unset.
            var setting = GetSettingByF0(Constant.SettingCardExchange);
            if (setting != null)
            {
                return setting.F1;
            }

            return string.Empty;
        }

        /// <summary>
        /// 是否启用预览内容
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableViewContent()
        {
            // Defaults to on when no row exists; a stored row must hold exactly "Y" to stay on.
            var setting = GetSettingByF0(Constant.SettingEnableViewContent);
            if (setting == null)
            {
                return true;
            }
            return setting.F1 == "Y";
        }

        /// <summary>
        /// 是否启用缩略图
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableThumbnailContent()
        {
            // Defaults to off when no row exists.
            var setting = GetSettingByF0(Constant.SettingEnableThumbnailContent);
            if (setting == null)
            {
                return false;
            }
            return setting.F1 == "Y";
        }

        /// <summary>
        /// 是否启用热备
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableHA()
        {
            // Defaults to off when no row exists.
            var setting = GetSettingByF0(Constant.SettingEnableHA);
            if (setting == null)
            {
                return false;
            }
            return setting.F1 == "Y";
        }
        
        /// <summary>
        /// 是否启用SSL
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableSsl()
        {
            var setting = GetSettingByF0(Constant.SettingEnableSsl);
            // Off when unset; on only for exactly "Y".
            return setting != null && setting.F1 == "Y";
        }

        /// <summary>
        /// 保存是否启用SSL
        /// </summary>
        /// <param name="isEnable">是否启用</param>
        public static void SaveEnableSsl(bool isEnable)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingEnableSsl,
                F1 = isEnable ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 保存卡号转换策略算法
        /// </summary>
        /// <param name="cardAlgorithm">卡号转换策略ID</param>
        public static void SaveCardExchange(string cardAlgorithm)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingCardExchange,
                F1 = cardAlgorithm
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 保存是否启用热备
        /// </summary>
        /// <param name="isEnable">是否启用热备</param>
        public static void SaveEnableHA(bool isEnable)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingEnableHA,
                F1 = isEnable ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 保存是否启用预览内容
        /// </summary>
        /// <param name="isEnable">是否启用预览内容</param>
        public static void SaveEnableViewContent(bool isEnable)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingEnableViewContent,
                F1 = isEnable ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 保存是否启用缩略图
        /// </summary>
        /// <param name="isEnable">是否启用缩略图</param>
        public static void SaveEnableThumbnailContent(bool isEnable)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingEnableThumbnailContent,
                F1 = isEnable ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 是否启用分组打印支持
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableMultipleGroup()
        {
            var setting = GetSettingByF0(Constant.SettingMultipleGroup);
            // Off when unset; on only for exactly "Y".
            return setting != null && setting.F1 == "Y";
        }

        /// <summary>
        /// 保存是否启用分组打印支持
        /// </summary>
        /// <param name="enableMultipleGroup">是否启用分组打印支持</param>
        public static void SaveMultipleGroup(bool enableMultipleGroup)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingMultipleGroup,
                F1 = enableMultipleGroup ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 是否启用重新打印
        /// </summary>
        /// <returns>是真；否则，假</returns>
        public static bool EnableRePrint()
        {
            var setting = GetSettingByF0(Constant.SettingEnableRePrint);
            // Off when unset; on only for exactly "Y".
            return setting != null && setting.F1 == "Y";
        }

        /// <summary>
        /// 保存是否启用重新打印
        /// </summary>
        /// <param name="isEnable">是否启用重新打印</param>
        public static void SaveRePrint(bool isEnable)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingEnableRePrint,
                F1 = isEnable ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 根据KeyWordsId获取关键字
        /// </summary>
        /// <param name="KeyWordsID">关键字ID</param>
        /// <returns>关键字</returns>
        public static ConfigKeyWordsEntity GetKeyWordsByID(int KeyWordsID)
        {
            // Looks up the keyword by key rather than scanning the list.
            return CommonDal.GetEntityByKey<ConfigKeyWordsEntity>(KeyWordsID);
        }

        /// <summary>
        /// 获取关键字列表
        /// </summary>
        /// <param name="KeyWordsType">关键字类型</param>
        /// <param name="KeyWordsLevel">关键字级别</param>
        /// <returns>列表</returns>
        public static List<ConfigKeyWordsEntity> GetKeyWords(int KeyWordsType = 0, int KeyWordsLevel = 0)
        {
            // A value of 0 in either argument means "do not filter on this". Each of the four
            // combinations reads the full table and filters in memory. Example: (1, 0) returns
            // every type-1 keyword at any level.
            if (KeyWordsType != 0)
            {
                if (KeyWordsLevel != 0)
                {
                    return CommonDal.GetEntityList<ConfigKeyWordsEntity>().Where(q => q.KeyWordsType == KeyWordsType && q.KeyWordsLevel == KeyWordsLevel).ToList();
                }

                return CommonDal.GetEntityList<ConfigKeyWordsEntity>().Where(q => q.KeyWordsType == KeyWordsType).ToList();
            }

            if (KeyWordsLevel != 0)
            {
                return CommonDal.GetEntityList<ConfigKeyWordsEntity>().Where(q => q.KeyWordsLevel == KeyWordsLevel).ToList();
            }

            return CommonDal.GetEntityList<ConfigKeyWordsEntity>();
        }

        /// <summary>
        /// 根据指定条件查询关键字列表
        /// </summary>
        /// <param name="KeyWordsType">关键字类型</param>
        /// <param name="KeyWordsLevel">关键字级别</param>
        /// <param name="KeyWordsValue">关键字</param>
        /// <returns>列表</returns>
        public static ConfigKeyWordsEntity GetKeyWords(int KeyWordsType, int KeyWordsLevel, string KeyWordsValue)
        {
            // Type and level must match exactly, and the keyword value must match as a whole
            // string, ignoring case. The first match wins and the result is null when none
            // matches. A null value argument throws.
            return CommonDal.GetEntityList<ConfigKeyWordsEntity>().Where(q => q.KeyWordsType == KeyWordsType && q.KeyWordsLevel == KeyWordsLevel && q.KeyWordsValue.ToUpper() == KeyWordsValue.ToUpper()).FirstOrDefault();
        }

        /// <summary>
        /// 插入关键字
        /// </summary>
        /// <param name="kwEntity">关键字</param>
        public static void InsertKeyWords(ConfigKeyWordsEntity kwEntity)
        {
            // Same SaveEntity call that UpdateKeyWords uses.
            CommonDal.SaveEntity(kwEntity);
        }

        /// <summary>
        /// 更新关键字
        /// </summary>
        /// <param name="kwEntity">关键字</param>
        public static void UpdateKeyWords(ConfigKeyWordsEntity kwEntity)
        {
            CommonDal.SaveEntity(kwEntity);
        }

        /// <summary>
        /// 删除关键字
        /// </summary>
        /// <param name="KeyWordsID">关键字ID</param>
        public static void DeleteKeyWords(int KeyWordsID)
        {
            // Loads the keyword, then deletes it, the same pattern as the other delete-by-ID
            // methods.
            ConfigKeyWordsEntity kwEntity = GetKeyWordsByID(KeyWordsID);
            CommonDal.DeleteEntity(kwEntity);
        }

        /// <summary>
        /// 删除关键字
        /// </summary>
        /// <param name="KeyWordsIDs">关键字ID列表</param>
        public static void DeleteKeyWords(List<int> KeyWordsIDs)
        {
            // Deletes one ID at a time, with a separate lookup for each.
            foreach (int item in KeyWordsIDs)
            {
                DeleteKeyWords(item);
            }
        }

        /// <summary>
        /// 查询是否存在关键字
        /// </summary>
        /// <param name="KeyWordsType">关键字类型</param>
        /// <returns>存在为真；否则，假</returns>
        public static bool KeyWordsExist(int KeyWordsType)
        {
            // True when any keyword of that type exists, at any level.
            return GetKeyWords(KeyWordsType, 0).Count > 0;
        }

        /// <summary>
        /// 审计关键字
        /// </summary>
        /// <param name="vSource">审计的字符串</param>
        /// <param name="KeyWordsType">关键字类型</param>
        /// <returns>关键字级别</returns>
        public static int GetKeyWordsAuditLevel(string vSource, int KeyWordsType)
        {
            // All keywords of the type are loaded once and reused by every branch below.
            List<ConfigKeyWordsEntity> kwList = GetKeyWords(KeyWordsType, 0);
            if (kwList.Count == 0)
            {
                // With no keywords of the type, the result is 0 whatever the source text contains.
                return 0;
            }

            //作业名称
            if (KeyWordsType == 2)
            {
                // Job-name keywords: any case-insensitive substring hit returns -1 whatever the
                // keyword's level.
                foreach (ConfigKeyWordsEntity kw in kwList)
                {
                    if (vSource.ToUpper().Contains(kw.KeyWordsValue.ToUpper()))
                    {
                        return -1;
                    }
                }

                return 0;
            }

            //文档内容
            if (KeyWordsType == 1)
            {

                // Document-content keywords are checked from level 3 down, so the highest matching
                // level wins. Example: for the source "Q3 salary report", with "SALARY" at level 2
                // and "report" at level 1, the result is 2. Keywords at levels other than 1, 2 or
                // 3 never produce a match.
                foreach (ConfigKeyWordsEntity kw in kwList.Where(q => q.KeyWordsLevel == 3).ToList())
                {
                    if (vSource.ToUpper().Contains(kw.KeyWordsValue.ToUpper()))
                    {
                        return 3;
                    }
                }
                foreach (ConfigKeyWordsEntity kw in kwList.Where(q => q.KeyWordsLevel == 2).ToList())
                {
                    if (vSource.ToUpper().Contains(kw.KeyWordsValue.ToUpper()))
                    {
                        return 2;
                    }
                }
                foreach (ConfigKeyWordsEntity kw in kwList.Where(q => q.KeyWordsLevel == 1).ToList())
                {
                    if (vSource.ToUpper().Contains(kw.KeyWordsValue.ToUpper()))
                    {
                        return 1;
                    }
                }

                // No content keyword found in the source gives 0.
                return 0;
            }

            // A type other than 1 or 2 gives 0, even when keywords of that type exist.
            return 0;
        }

        #endregion

        #region 佳能读卡器

        /// <summary>
        /// 是否需要卡号变更
        /// </summary>
        /// <returns>是否需要卡号变更</returns>
        public static bool NeedChangeCardID()
        {
            // Reads F2 from the row keyed by the LDAP-address constant, the row that
            // SaveOpenLdapAddress writes.
            var setting = GetSettingByF0(Constant.SettingOpenLdapAddress);
            return setting != null && setting.F2 == "Y";
        }

        /// <summary>
        /// 保存是否需要卡号变更
        /// </summary>
        /// <param name="needChangeCardID">否需要卡号变更</param>
        public static void SaveChangeCardID(bool needChangeCardID)
        {
            // Writes F2 on the LDAP-address key. F1 is not assigned in this entity, so what stays
            // in the stored address depends on how SaveEntity handles unset fields.
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingOpenLdapAddress,
                F2 = needChangeCardID ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        #endregion

        #region 二维码个人登录

        /// <summary>
        /// 推送认证方式 false为login  true为userId
        /// </summary>
        /// <returns>推送认证方式</returns>
        public static bool UserNameBaseOnMFP()
        {
            // "Y" selects the user-ID form; anything else, including an unset row, selects the
            // login form.
            var setting = GetSettingByF0(Constant.SettingUserNameBaseOnMFP);
            return setting != null && setting.F1 == "Y";
        }

        /// <summary>
        /// 保存推送认证方式  "Y"为userId "N"为login
        /// </summary>
        /// <param name="userNameBaseOnMFP">推送认证方式 Y为userId N为login</param>
        public static void SaveUserNameBaseOnMFP(bool userNameBaseOnMFP)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingUserNameBaseOnMFP,
                F1 = userNameBaseOnMFP ? "Y" : "N"
            };
            SaveSetting(setting);
        }

        #endregion

        #region 主备服务器设置

        public static void SaveMasterServerPrimaryIp(string ipAddress)
        {
            // The address is stored as given; it is not validated.
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingMasterServerPrimaryIp,
                F1 = ipAddress
            };
            SaveSetting(setting);
        }

        public static string GetMasterServerPrimaryIp()
        {
            // Returns an empty string when the primary address is not set.
            var setting = GetSettingByF0(Constant.SettingMasterServerPrimaryIp);

            if (setting != null)
            {
                return setting.F1;
            }
            return "";
        }

        public static void SaveMasterServerSecondaryIp(string ipAddress)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.SettingMasterServerSecondaryIp,
                F1 = ipAddress
            };
            SaveSetting(setting);
        }

        public static string GetMasterServerSecondaryIp()
        {
            // Returns an empty string when the secondary address is not set.
            var setting = GetSettingByF0(Constant.SettingMasterServerSecondaryIp);
            if (setting != null)
            {
                return setting.F1;
            }
            return "";
        }

        #endregion

        #region 系统日志

        public static void SaveSysLog(SysLogsEntity sysLogsEntity)
        {
            // Saves a fully built log entity as passed.
            CommonDal.SaveEntity(sysLogsEntity);
        }

        public static void SaveSysLog(string logDesc)
        {
            // Stamps the current local time and the description; every other log field keeps its
            // default.
            SysLogsEntity sysLogsEntity = new SysLogsEntity { LogDate = DateTime.Now, ActionDesc = logDesc };
            CommonDal.SaveEntity(sysLogsEntity);
        }

        public static List<SysLogsEntity> GetSysLog(string keyWord, DateTime start, DateTime end)
        {
            // Reads the whole log table. It keeps entries whose description contains the keyword
            // in any case, within a range inclusive at both ends, and sorts them newest first. An
            // empty keyword matches every entry, and a null description or keyword throws.
            var result = from q in CommonDal.GetEntityList<SysLogsEntity>()
                         where q.ActionDesc.ToUpper().Contains(keyWord.ToUpper())
                         && q.LogDate >= start
                         && q.LogDate <= end
                         orderby q.LogDate descending
                         select q;
            return result.ToList();
        }

        #endregion

        #region 导入模式

        public static void SaveImptMode(int iMode)
        {
            // The mode is stored as decimal text.
            var setting = new SettingsEntity
            {
                F0 = Constant.Impt_Mode,
                F1 = iMode.ToString()
            };
            SaveSetting(setting);
        }
        public static int GetImptMode()
        {
            var setting = GetSettingByF0(Constant.Impt_Mode);
            // Unset or "0" reads as 0, and any other text reads as 1, so a stored "2" comes back
            // as 1.
            if (setting == null || setting.F1.Equals("0"))
            {
                return 0;
            }
            return 1;
        }

        #endregion

        #region 验证方式

        public static void SaveAuthMode(string strAuthMode)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.Imp_AuthMode,
                F1 = strAuthMode
            };
            SaveSetting(setting);
        }

        public static string GetAuthMode()
        {
            var setting = GetSettingByF0(Constant.Imp_AuthMode);
            // Unset or exactly "USER" gives "USER". Anything else, including "user" in lower case,
            // gives "COMP".
            if (setting == null || setting.F1.Equals("USER"))
            {
                return "USER";
            }
            return "COMP";
        }

        #endregion

        #region EWB设置

        /// <summary>
        /// 获取EWB首页的目录
        /// </summary>
        /// <returns>EWB首页的目录</returns>
        public static string GetRegInfoEWBPath()
        {
            var setting = GetSettingByF0(Constant.TopAccessEWBMainPage);
            // Returns null when the value is unset or empty, never an empty string.
            if (setting != null && !string.IsNullOrEmpty(setting.F1))
            {
                return setting.F1;
            }
            return null;
        }
        #endregion

        #region 审计打印设置
        /// <summary>
        /// 更改端口
        /// </summary>
        /// <param name="portType">端口类型</param>
        /// <param name="portNum">端口号</param>
        public static void SetKonicaMinoltaPort(string portType, string portNum)
        {
            // The caller's port type is the settings key itself, so reads must pass exactly the
            // same string.
            var setting = new SettingsEntity
            {
                F0 = portType,
                F1 = portNum
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 获取端口
        /// </summary>
        /// <param name="portType">端口类型</param>
        /// <returns>端口号</returns>
        public static string GetKonicaMinoltaPort(string portType)
        {
            // Returns null when the value is unset or empty.
            var setting = GetSettingByF0(portType);
            if (setting != null && !string.IsNullOrEmpty(setting.F1))
            {
                return setting.F1;
            }
            return null;
        }
        #endregion

        #region 域属性
        /// <summary>
        /// 保存员工属性
        /// </summary>
        /// <param name="PropNameOFEmployeeId">员工属性名称</param>
        public static void SavePropNameOFEmployeeID(string PropNameOFEmployeeId)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.Impt_PropNameOfEmployeeID,
                F1 = PropNameOFEmployeeId
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 获取员工属性
        /// </summary>
        /// <returns>员工属性名称</returns>
        public static string GetPropNameOFEmployeeID()
        {
            var setting = GetSettingByF0(Constant.Impt_PropNameOfEmployeeID);
            // An empty stored value becomes null, the same normalization as GetPropNameOFCardId.
            if (setting == null || string.IsNullOrEmpty(setting.F1))
            {
                return null;
            }

            return setting.F1;
        }

        /// <summary>
        /// 保存部门属性
        /// </summary>
        /// <param name="PropNameOFDepartment">部门属性名称</param>
        public static void SavePropNameOFDepartment(string PropNameOFDepartment)
        {
            var setting = new SettingsEntity
            {
                F0 = Constant.Impt_PropNameOfDepartment,
                F1 = PropNameOFDepartment
            };
            SaveSetting(setting);
        }

        /// <summary>
        /// 获取部门属性
        /// </summary>
        /// <returns>部门属性名称</returns>
        public static string GetPropNameOFDepartment()
        {
            var setting = GetSettingByF0(Constant.Impt_PropNameOfDepartment);
            // An empty stored value becomes null.
            if (setting == null || string.IsNullOrEmpty(setting.F1))
            {
                return null;
            }

            return setting.F1;
        }

        #endregion

        #region Sharp
        /// <summary>
        /// The nested class keeps a numeric counter in the settings table under a fixed literal
        /// key, plus a URL setting. It calls the outer class's GetSettingByF0 and SaveSetting
        /// directly as static members of the containing type.
        /// </summary>
        public class Sharp
        {
            #region MFPID
            public static string GetCurrentValidSharpMfpid()
            {
                // Read-only: returns the stored counter only when it is an integer from 1 to 32766
                // inclusive. Anything else gives null, and nothing is written.
                var setting = GetSettingByF0("SharpMaxMfpid");
                if (setting == null)
                {
                    return null;
                }
                string strMfpid = setting.F1;
                if (string.IsNullOrEmpty(strMfpid))
                {
                    return null;
                }
                int mfpid;
                if (!int.TryParse(strMfpid, out mfpid))
                {
                    return null;
                }
                if (mfpid < 1 || mfpid > 32766)
                {
                    return null;
                }
                return mfpid.ToString();
            }

            /// <summary>
            /// Issues the next value. A valid stored n below 32766 becomes n + 1, which is saved
            /// and returned. A missing, empty or non-integer value, a value below 1, or one at or
            /// above 32766 resets the counter to 1. Example: 41 gives 42, 32765 gives 32766, and
            /// the next call sees 32766 and resets to 1.
            /// </summary>
            public static string GetNewValidSharpMfpid()
            {
                var setting = GetSettingByF0("SharpMaxMfpid");
                if (setting == null)
                {
                    // A missing row gets a new entity so that the reset below has something to
                    // save.
                    setting = new SettingsEntity
                    {
                        F0 = "SharpMaxMfpid",
                        F1 = 1.ToString()
                    };
                    EmptyUserMfpidAndInitMfpid(setting);
                    return 1.ToString();
                }
                string strMfpid = setting.F1;
                if (string.IsNullOrEmpty(strMfpid))
                {
                    EmptyUserMfpidAndInitMfpid(setting);
                    return 1.ToString();
                }
                int mfpid;
                if (!int.TryParse(strMfpid, out mfpid))
                {
                    EmptyUserMfpidAndInitMfpid(setting);
                    return 1.ToString();
                }
                // The bound uses >=, so 32766 triggers a reset here even though
                // GetCurrentValidSharpMfpid still accepts 32766 as the current value.
                if (mfpid < 1 || mfpid >= 32766)
                {
                    EmptyUserMfpidAndInitMfpid(setting);
                    return 1.ToString();
                }
                // The incremented value is saved before it is returned, so the caller gets the
                // number that is now stored.
                mfpid++;
                strMfpid = mfpid.ToString();
                setting.F1 = strMfpid;
                SaveSetting(setting);
                return strMfpid;
            }

            /// <summary>
            /// Calls UsersBLL.Sharp.EmptyMfpid first, then sets the passed entity's F1 to "1" and
            /// saves it. The user-side call therefore runs before the counter restarts.
            /// </summary>
            private static void EmptyUserMfpidAndInitMfpid(SettingsEntity sharpmfpidSettings)
            {
                UsersBLL.Sharp.EmptyMfpid();
                sharpmfpidSettings.F1 = 1.ToString();
                OptionBLL.SaveSetting(sharpmfpidSettings);
            }
            #endregion

            public static string GetSharpOsaUrl()
            {
                // Falls back to a fixed local default address when no row exists.
                var setting = GetSettingByF0(Constant.SettingSharpOsaUrl);
                if (setting != null)
                {
                    return setting.F1;
                }
                return "http://localhost/puosa/";
            }
            public static void SaveSharpOsaUrl(string url)
            {
                // The URL is stored as given, with no format check.
                var setting = new SettingsEntity
                {
                    F0 = Constant.SettingSharpOsaUrl,
                    F1 = url
                };
                SaveSetting(setting);
            }
        }

        #endregion

    }
}
