/*
 * Declares data access for administrator accounts and their role links: listing, lookup by name,
 * password change, insert, update and delete, plus role rows that are read, added and cleared by
 * admin name.
 */
namespace PrintControl.DAL
{
    using PrintControl.Entity;
    using System.Collections.Generic;

    public interface IAdminsDAL
    {
        List<AdminsEntity> GetAdmins();
        AdminsEntity GetAdminsByName(string name);
        void UpdatePassword(string adminName, string newPassword);
        void DeleteAdmin(string adminName);
        void InsertAdmin(string adminName, string password, string realName, int IsAdmin);
        void UpdateAdmin(AdminsEntity adminsEntity);

        List<AdminsRoleEntity> GetAdminsRole();
        List<AdminsRoleEntity> GetAdminsRoleByAdminName(string adminName);
        void InsertAdminsRole(AdminsRoleEntity adminsRoleEntity);
        void DeleteAdminsRoleByAdminName(string adminName);
    }
}
