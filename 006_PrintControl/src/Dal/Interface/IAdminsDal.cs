using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for administrator accounts and their role links; implemented by AdminsDal.
    /// </summary>
    public interface IAdminsDal
    {
        AdminsEntity GetAdminsByName(string name);
        void UpdateAdmin(AdminsEntity adminsEntity);
        List<AdminsRoleEntity> GetAdminsRoleByAdminName(string adminName);
        List<AdminsRoleEntity> GetAdminsRoleByRoleId(int roleId);
        void InsertAdminsRole(AdminsRoleEntity adminsRoleEntity);
        void DeleteAdminsRoleByAdminName(string adminName);
    }
}
