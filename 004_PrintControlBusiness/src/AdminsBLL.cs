/*
 * Business rules for administrator accounts, all resting on one shared data-access object.
 * Passwords are stored as a random five-character prefix followed by the uppercase MD5 of that
 * prefix joined with the plain password. Validate rebuilds that form from the stored prefix to
 * check a login, and UpdateAdmin creates it when a new password is saved. Role levels come from
 * the admin's role links, each resolved through OptionBLL. UpdateAdminsRole replaces an admin's
 * role links by deleting them all and then inserting the new ones.
 */
using System;
using System.Collections.Generic;
using PrintControl.Entity;
using PrintControl.Dal;
using PrintControl.Common;
using PrintControl.ResStrings;


namespace PrintControl.Business
{
    /// <summary>
    /// 管理员操作类
    /// </summary>
    public class AdminsBLL : AbstractBLL
    {
        /// <summary>
        /// One data-access instance, created once and used by every method here.
        /// </summary>
        private static readonly IAdminsDal AdminsDal = new AdminsDal();
        public static AdminsEntity GetAdminsByName(string name)
        {
            return AdminsDal.GetAdminsByName( name);
        }
        /// <summary>
        /// 验证用户登陆
        /// </summary>
        public static bool Validate(string userName, string password)
        {
            AdminsEntity adminsEntity = AdminsDal.GetAdminsByName(userName);

            if (adminsEntity == null)
            {
                return false;
            }
            // A record with a blank name, or with IsDisabled equal to 1, fails even before the
            // password is checked.
            if (string.IsNullOrEmpty(adminsEntity.AdminName) || adminsEntity.IsDisabled == 1)
            {
                return false;
            }
            // Takes the salt from the first five characters of the stored value and hashes it with
            // the entered password in the same way UpdateAdmin does, so the two strings match only
            // when the password is correct.
            string keyPassword = adminsEntity.AdminPWD.Substring(0, 5) + Utility.GetMD5(adminsEntity.AdminPWD.Substring(0, 5) + password).ToUpper();
            if (keyPassword == adminsEntity.AdminPWD)
            {
                adminsEntity.LastLoginDttm = DateTime.Now;
                // Calls the data layer directly, not this class's UpdateAdmin, so the stored hash
                // is saved as it is and is not hashed again.
                AdminsDal.UpdateAdmin(adminsEntity);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Expects AdminPWD to hold the plain password and replaces it with a new salted hash, so
        /// passing an already-stored hash would hash it a second time.
        /// </summary>
        public static void UpdateAdmin(AdminsEntity adminsEntity) 
        {
            // A fresh salt from a new GUID each time, so saving the same password twice gives
            // different stored values.
            string radomKey = Guid.NewGuid().ToString().ToUpper().Substring(0, 5);
            string keyPassword = radomKey + Utility.GetMD5(radomKey + adminsEntity.AdminPWD).ToUpper();
            adminsEntity.AdminPWD = keyPassword;
            AdminsDal.UpdateAdmin(adminsEntity);
        }
        /// <summary>
        /// 修改界面修改密码专用
        /// </summary>
        public static void UpdatePassword(string adminName, string newPassword )
        {
            // An unknown admin name gives null here, and the next line then throws a
            // NullReferenceException.
            AdminsEntity adminsEntity = GetAdminsByName(adminName);
            adminsEntity.AdminPWD = newPassword;
            UpdateAdmin(adminsEntity);
        }
        public static List<AdminsRoleEntity> GetAdminsRoleByAdminName(string adminName)
        {
            return AdminsDal.GetAdminsRoleByAdminName(adminName);
        }
        public static List<AdminsRoleEntity> GetAdminsRoleByRoleId(int roleId)
        {
            return AdminsDal.GetAdminsRoleByRoleId(roleId);
        }
        /// <summary>
        /// 获取指定管理员所属角色的管理级别
        /// </summary>
        public static List<int> GetRoleLevels(string adminName)
        {
            List<int> roleLevels = new List<int>();
            int level;
            List<AdminsRoleEntity> adminRoles = GetAdminsRoleByAdminName(adminName);
            RoleInfoEntity role;
            foreach (AdminsRoleEntity adminRole in adminRoles)
            {
                role = OptionBLL.GetRoleInfoByRoleID(adminRole.RoleID);
                try
                {
                    // The catch turns a null role into level 0.
                    level = role.RoleLevel;
                }
                catch
                {
                    level = 0;
                }
                roleLevels.Add(level);
            }
            return roleLevels;
        }
        /// <summary>
        /// 获取指定管理员所属角色的最大管理级别
        /// </summary>
        public static int GetMaxRoleLevel(string adminName)
        {
            List<int> roleLevels = GetRoleLevels(adminName);
            // Starting from 0 means an admin with no roles, or with only lower levels, gets 0;
            // levels 2, 5 and 3 give 5.
            int maxRoleLevel = 0;
            foreach (int roleLevel in roleLevels)
            {
                if (roleLevel > maxRoleLevel)
                {
                    maxRoleLevel = roleLevel;
                }
            }
            return maxRoleLevel;
        }
        public static void UpdateAdminsRole( List<AdminsRoleEntity> adminsRoleEntities,string adminName)
        {
            //删除该用户的所有角色
            AdminsDal.DeleteAdminsRoleByAdminName(adminName);

            //插入新的角色
            foreach (AdminsRoleEntity adminsRoleEntity in adminsRoleEntities)
            {
                
                // With an empty list, the admin keeps no roles after the delete above.
                AdminsDal.InsertAdminsRole(adminsRoleEntity);
                
            }
        }
        /// <summary>
        /// 功能测试专用
        /// </summary>
        public static bool SystemTest()
        {
            // Only checks that the lookup runs; it returns true whether or not the admin is found,
            // and any exception from the data layer goes to the caller.
            GetAdminsByName("admin");
            return true;
        }
    }
}
