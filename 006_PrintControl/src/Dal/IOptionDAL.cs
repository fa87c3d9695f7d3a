/*
 * Declares data access for general options: registration info, file types, paper types,
 * notification options and settings, generic settings, roles, rights and their links, system logs
 * and file-type folders. Most areas offer list, lookup, insert, update and delete. System logs are
 * only listed and saved.
 */
namespace PrintControl.DAL
{
    using PrintControl.Entity;
    using System.Collections.Generic;

    public interface IOptionDAL
    {
        RegInfoEntity GetRegInfo();
        /// <summary>
        /// Registration data is read as a whole, but only its code can be changed.
        /// </summary>
        void UpdateRegCode(string regCode);

        List<FileTypesEntity> GetFileTypes();
        void InsertFileType(FileTypesEntity fileTypeEntity);
        FileTypesEntity GetFileTypeByName(string fileTypeName);
        FileTypesEntity GetFileType(int fileTypeId);
        void UpdateFileType(FileTypesEntity fileTypeEntity);
        void DeleteFileType(int fileTypeId);

        List<PaperTypesEntity> GetPaperTypes();
        PaperTypesEntity GetPaperTypeByID(int id);
        PaperTypesEntity GetPaperTypeByName(string name);
        PaperTypesEntity GetPaperType(int paperTypeId);
        void UpdatePaperType(PaperTypesEntity paperTypeEntity);
        void InsertPaperType(PaperTypesEntity paperTypeEntity);
        void DeletePaperType(int paperTypeId);

        List<OptionNotifyEntity> GetOptionNotifies();
        /// <summary>
        /// Notification settings use the general SettingsEntity, next to the per-item
        /// OptionNotifyEntity list.
        /// </summary>
        SettingsEntity GetNotifySetting();
        void UpdateOptionNotify(OptionNotifyEntity optionNotifyEntity);
        void UpdateNotifySetting(SettingsEntity settingEntity);
        void InsertNotifySetting(SettingsEntity settingEntity);

        /// <summary>
        /// Looks up a generic setting by its f0 value.
        /// </summary>
        SettingsEntity GetSettingByF0(string f0);
        void UpdateSetting(SettingsEntity settingsEntity);
        void InsertSetting(SettingsEntity settingsEntity);

        List<RoleInfoEntity> GetRoleInfo();
        RoleInfoEntity GetRoleInfoByRoleID(int roleID);
        void DeleteRoleInfoByRoleID(int roleID);
        void UpdateRoleInfo(RoleInfoEntity roleInfoEntity);
        void InsertRoleInfo(RoleInfoEntity roleInfoEntity);

        List<RightsInfoEntity> GetRightsInfo();
        RightsInfoEntity GetRightsInfoByRightsName(string rightsName);
        void InsertRightsInfo(RightsInfoEntity rightsInfoEntity);
        void DeleteRightsInfoByRightsName(string rightsName);

        /// <summary>
        /// Role rights link roles to rights. They can be cleared by role ID or by rights ID, and
        /// the rights ID is typed long.
        /// </summary>
        List<RoleRightsEntity> GetRoleRightsByRoleID(int roleID);
        void DeleteRoleRightsByRoleID(int roleID);
        void DeleteRoleRightsByRightsID(long rightsID);
        void InsertRoleRights(RoleRightsEntity roleRightsEntity);

        List<SysLogsEntity> GetSysLogs();
        void SaveSysLog(SysLogsEntity sysLogsEntity);

        List<FileTypeFolderEntity> GetFileTypeFolders();
        void InsertFileTypeFolders(FileTypeFolderEntity fileTypeFolderEntity);
        /// <summary>
        /// The folder ID is passed as a string here.
        /// </summary>
        void DeleteFileTypeFolderByID(string fileTypeFolderId);
    }
}
