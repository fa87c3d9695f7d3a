/*
 * Reads and writes administrator accounts in the Admins table, and their role links in AdminsRole,
 * over ODBC. Every method builds its SQL text with ? placeholders and opens a fresh connection
 * from OdbcHelper.ConnStr inside a using block. It then hands the text and parameters to
 * OdbcHelper's ExecuteReader or ExecuteNonQuery. Reads turn each row into an AdminsEntity or
 * AdminsRoleEntity by column position, so the SELECT column order and the getter indices must stay
 * in step. No state is shared between calls beyond the connection string, so the methods can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using PrintControl.Entity;
using PrintControl.DAL;

namespace PrintControl.MySqlDAL
{
    /// <summary>
    /// 数据访问类:AdminsEntity
    /// </summary>
    public class AdminsDAL : IAdminsDAL
    {
        /// <summary>
        /// 从Admins获取List
        /// </summary>
        public  List<AdminsEntity> GetAdmins()
        {
            StringBuilder strSql = new StringBuilder();
            // The six columns are read back by index 0 to 5 below, so adding or reordering a
            // column here means changing every GetString, GetInt32 and GetDateTime index in the
            // loop.
            strSql.Append("SELECT AdminName,AdminPWD,RealName,IsDisabled,IsAdmin,LastLoginDttm ");
            strSql.Append("FROM Admins ");
            List<AdminsEntity> adminsEntityList = new List<AdminsEntity>();
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader odr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(),null);
                // Each row becomes one entity; with no rows the loop never runs and the caller
                // gets an empty list, not null.
                while (odr.Read())
                {
                    // No IsDBNull checks are made, so all six columns must hold a value for the
                    // typed getters to succeed; IsDisabled and IsAdmin must read as Int32 and
                    // LastLoginDttm as DateTime.
                    AdminsEntity adminsEntity = new AdminsEntity(odr.GetString(0), odr.GetString(1), odr.GetString(2), odr.GetInt32(3), odr.GetInt32(4), odr.GetDateTime(5));
                    adminsEntityList.Add(adminsEntity);
                }
            }
            return adminsEntityList;
        }
        /// <summary>
        /// 从Admins获取By adminName
        /// </summary>
        public  AdminsEntity GetAdminsByName(string name)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT AdminName,AdminPWD,RealName,IsDisabled,IsAdmin,LastLoginDttm ");
            strSql.Append("FROM Admins ");
            strSql.Append("WHERE AdminName=? ");
            // ODBC binds ? placeholders by position, not by the names given to OdbcParameter, so
            // "?AdminName" is only a label.
            OdbcParameter op_AdminName = new OdbcParameter("?AdminName", name);
            AdminsEntity adminsEntity = new AdminsEntity();
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader odr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(),op_AdminName);
                // Only the first row is mapped; returning null on no match is how callers learn
                // that the name does not exist.
                if (odr.Read())
                {
                    adminsEntity = new AdminsEntity(odr.GetString(0), odr.GetString(1), odr.GetString(2), odr.GetInt32(3), odr.GetInt32(4), odr.GetDateTime(5));
                }
                else
                {
                    return null;
                }
            }            
            return adminsEntity;
        }
        /// <summary>
        /// 根据AdminName 更新密码
        /// </summary>
        /// <param name="adminName">要更新的管理员名称</param>
        /// <param name="newPassword">密码</param>
        public  void UpdatePassword(string adminName, string newPassword)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update Admins Set ");
            strSql.Append("AdminPWD=? ");
            strSql.Append("WHERE AdminName=? ");
            // Parameter order mirrors placeholder order: the new password first for SET, the admin
            // name second for WHERE. Swapped, the name would be written into AdminPWD of whichever
            // row's name equalled the password.
            OdbcParameter[] sqlParams = new OdbcParameter[] {
                    new OdbcParameter("?AdminPWD",newPassword), new OdbcParameter("?AdminName",adminName)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams);
            }
        }
        /// <summary>
        /// 根据AdminName 删除记录
        /// </summary>
        /// <param name="adminName">要删除的管理员名称</param>
        public  void DeleteAdmin(string adminName)
        {
            StringBuilder strSql = new StringBuilder();
            // This statement touches only Admins; rows in AdminsRole are removed through the
            // separate DeleteAdminsRoleByAdminName call.
            strSql.Append("Delete FROM Admins ");
            strSql.Append("WHERE AdminName=? ");
            OdbcParameter[] sqlParams = new OdbcParameter[] {
                    new OdbcParameter("?AdminName",adminName)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams);
            }
        }
        /// <summary>
        /// Stores the new row with IsDisabled as "0" and LastLoginDttm as the current local time,
        /// so a fresh account's login time equals its creation time. IsAdmin is sent as text, e.g.
        /// 1 becomes "1".
        /// </summary>
        public  void InsertAdmin(string adminName, string password, string realName, int IsAdmin)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert into Admins(AdminName,AdminPWD,RealName,IsDisabled,IsAdmin,LastLoginDttm)VALUES");
            strSql.Append("(?,?,?,?,?,?)");
            // Six parameters for six placeholders, in the same order as the column list.
            OdbcParameter[] sqlParams = new OdbcParameter[] {
                    new OdbcParameter("?AdminName",adminName), new OdbcParameter("?AdminPWD",password),new OdbcParameter("?RealName",realName),
                    new OdbcParameter("?IsDisabled","0"),new OdbcParameter("?IsAdmin",IsAdmin.ToString()),new OdbcParameter("?LastLoginDttm",DateTime.Now)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams);
            }
        }
        /// <summary>
        /// 更新Admins
        /// </summary>
        public  void UpdateAdmin(AdminsEntity adminsEntity)
        {
            // All five non-key columns are overwritten from the entity. A caller changing one
            // field must pass an entity already filled, e.g. from GetAdminsByName, or the other
            // columns take whatever the entity holds.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE Admins SET ");
            strSql.Append("AdminPWD=?, ");
            strSql.Append("RealName=?, ");
            strSql.Append("IsDisabled=?, ");
            strSql.Append("IsAdmin=?, ");
            strSql.Append("LastLoginDttm=? ");
            strSql.Append("WHERE ");
            strSql.Append("AdminName=? ");
            // AdminName comes last because it fills the WHERE placeholder that follows the five
            // SET placeholders.
            OdbcParameter[] sqlParams = new OdbcParameter[] {
                    new OdbcParameter("?AdminPWD",adminsEntity.AdminPWD), new OdbcParameter("?RealName",adminsEntity.RealName),new OdbcParameter("?IsDisabled",adminsEntity.IsDisabled),
                    new OdbcParameter("?IsAdmin",adminsEntity.IsAdmin),new OdbcParameter("?LastLoginDttm",adminsEntity.LastLoginDttm),new OdbcParameter("?AdminName",adminsEntity.AdminName)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams);
            }
        }
        #region AdminsRole
        /// <summary>
        /// 从AdminsRole获取List
        /// </summary>
        public  List<AdminsRoleEntity> GetAdminsRole()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT AdminRoleID,AdminName,RoleID ");
            strSql.Append("FROM AdminsRole ");
            List<AdminsRoleEntity> adminsRoleEntityList = new List<AdminsRoleEntity> ();
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // This ExecuteReader overload is called without a parameter argument because the
                // query has no placeholders.
                OdbcDataReader odr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                while (odr.Read())
                {
                    // AdminRoleID and RoleID are read with GetInt32 and AdminName with GetString,
                    // with no DBNull checks, so these columns must be non-NULL.
                    AdminsRoleEntity adminsRoleEntity = new AdminsRoleEntity { AdminRoleID = odr.GetInt32(0), AdminName = odr.GetString(1), RoleID = odr.GetInt32(2) };
                    adminsRoleEntityList.Add(adminsRoleEntity);
                }
            }
            return adminsRoleEntityList;
        }
        /// <summary>
        /// 从AdminsRole获取By AdminName
        /// </summary>
        public  List<AdminsRoleEntity> GetAdminsRoleByAdminName(string adminName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT AdminRoleID,AdminName,RoleID ");
            strSql.Append("FROM AdminsRole ");
            strSql.Append("WHERE AdminName=? ");
            OdbcParameter op_AdminName = new OdbcParameter("?AdminName", adminName);
            List<AdminsRoleEntity> adminsRoleEntityList = new List<AdminsRoleEntity>();
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader odr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), op_AdminName);
                // An admin may have several role rows and all are collected; an unknown name
                // yields an empty list.
                while (odr.Read())
                {
                    AdminsRoleEntity adminsRoleEntity = new AdminsRoleEntity { AdminRoleID = odr.GetInt32(0), AdminName = odr.GetString(1), RoleID = odr.GetInt32(2) };
                    adminsRoleEntityList.Add(adminsRoleEntity);
                }
            }
            return adminsRoleEntityList;
        }
        /// <summary>
        /// 添加数据到AdminsRole
        /// </summary>
        public  void InsertAdminsRole(AdminsRoleEntity adminsRoleEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO AdminsRole ");
            // AdminRoleID is not in the column list, so its value comes from the table definition
            // and any AdminRoleID set on the entity is ignored.
            strSql.Append("(AdminName,RoleID) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?) ");
            OdbcParameter[] sqlParams = new OdbcParameter[] {
                    new OdbcParameter("?AdminName",adminsRoleEntity.AdminName), new OdbcParameter("?RoleID",adminsRoleEntity.RoleID)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams);
            }
        }
        /// <summary>
        /// 根据AdminName 删除数据从AdminsRole 
        /// </summary>
        public  void DeleteAdminsRoleByAdminName(string adminName)
        {
            StringBuilder strSql = new StringBuilder();
            // Removes every AdminsRole row for the name in one statement; zero matching rows is
            // not an error.
            strSql.Append("DELETE FROM AdminsRole ");
            strSql.Append("WHERE AdminName=? ");
            OdbcParameter op_adminName = new OdbcParameter("?AdminName", adminName);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(),op_adminName);
            }

        }
        #endregion
    }
}
