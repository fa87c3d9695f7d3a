/*
 * Reads and writes the Admins and AdminsRole tables of an Access database through OLE DB, and maps
 * rows to AdminsEntity and AdminsRoleEntity. Each method builds its SQL text and opens a fresh
 * OleDbConnection from OleDbHelper.ConnStr in a using block. It then hands that connection to
 * OleDbHelper.ExecuteReader or ExecuteNonQuery, so no connection or state is shared between calls.
 * The OLE DB provider binds parameters by position, not by name, so each parameter list is built
 * in the same order as the @ placeholders in its SQL. Admin rows and their role rows are written
 * by separate methods, each on its own connection.
 */
using PrintControl.DAL;
using PrintControl.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;

namespace PrintControl.AccessDAL
{
    /// <summary>
    /// 管理员信息数据访问类ACCESS实现
    /// </summary>
    public class AdminsDAL : IAdminsDAL
    {
        #region 公共
        /// <summary>
        /// 获得用户信息
        /// </summary>
        public List<AdminsEntity> GetAdmins()
        {
            // The column order in this SELECT fixes the reader ordinals used below: 0 AdminName, 1
            // AdminPWD, 2 RealName, 3 IsDisabled, 4 IsAdmin, 5 LastLoginDttm.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT AdminName,AdminPWD,RealName,IsDisabled,IsAdmin,LastLoginDttm ");
            sb.Append("FROM Admins ");
            List<AdminsEntity> adminsList = new List<AdminsEntity>();

            // All rows are read inside the using block, because the reader depends on the
            // connection that is disposed when the block ends.
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, sb.ToString());
                while (reader.Read())
                {
                    // The typed getters need a non-null value of the matching type in every
                    // column. A DBNull in any of the six makes the getter throw, which fails the
                    // whole call instead of skipping the row.
                    AdminsEntity userinfo = new AdminsEntity(reader.GetString(0), reader.GetString(1),
                        reader.GetString(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetDateTime(5));
                    adminsList.Add(userinfo);
                }
            }
            // An empty Admins table yields an empty list, not null.
            return adminsList;
        }

        /// <summary>
        /// 根据管理员名称获得管理员实体类 AdminsEntity
        /// </summary>
        /// <param name="name">用户名</param>
        public AdminsEntity GetAdminsByName(string name)
        {
            // The name travels as a parameter, not as part of the SQL text, so quotes inside it
            // are treated as data.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT AdminName,AdminPWD,RealName,IsDisabled,IsAdmin,LastLoginDttm ");
            sb.Append("FROM Admins ");
            sb.Append("WHERE AdminName=@AdminName ");

            OleDbParameter parm = new OleDbParameter("@AdminName", name);

            // This default entity is replaced when a row is found and is never returned when none
            // is.
            AdminsEntity userinfo = new AdminsEntity();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, sb.ToString(), parm);
                // Only the first row is read. If several rows share the name, the rest are
                // ignored.
                if (reader.Read())
                {
                    userinfo = new AdminsEntity(reader.GetString(0), reader.GetString(1),
                        reader.GetString(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetDateTime(5));
                }
                else
                {
                    // Returning from inside the using block still disposes the connection. Callers
                    // must test for null, which signals that no admin has this name.
                    return null;
                }
            }
            return userinfo;
        }

        /// <summary>
        /// 更改登录用户的密码
        /// </summary>
        public void UpdatePassword(string adminName, string newPassword)
        {
            // Only AdminPWD changes, and the value is stored exactly as given, with no
            // transformation here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update Admins Set ");
            strSql.Append("AdminPWD=@AdminPWD ");
            strSql.Append("WHERE AdminName=@AdminName ");
            // @AdminPWD comes first and @AdminName second because binding is by position: the
            // first value goes to SET and the second to WHERE. Swapping them would write the name
            // as the password and match rows on the password.
            List<OleDbParameter> parameters = new List<OleDbParameter>(){
                new OleDbParameter("@AdminPWD",newPassword),
                new OleDbParameter("@AdminName",adminName),
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // An unknown adminName affects zero rows and raises no error here, because the
                // result of ExecuteNonQuery is discarded.
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameters.ToArray());
            }
        }

        /// <summary>
        /// 根据指定的管理员名称，删除管理员
        /// </summary>
        public void DeleteAdmin(string adminName)
        {
            // Only the Admins row is removed. Its AdminsRole rows stay until
            // DeleteAdminsRoleByAdminName is called for the same name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete FROM Admins ");
            strSql.Append("WHERE AdminName=@AdminName ");
            List<OleDbParameter> parameters = new List<OleDbParameter>(){
                new OleDbParameter("@AdminName", adminName),
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameters.ToArray());
            }
        }
        #endregion

        #region 用户管理使用
        /// <summary>
        /// 添加管理员的信息
        /// </summary>
        /// <param name="adminName">用户名称</param>
        /// <param name="password">密码</param>
        /// <param name="realName">真实姓名</param>

        public void InsertAdmin(string adminName, string password, string realName, int IsAdmin)
        {
            // A new admin starts with IsDisabled 0 and a LastLoginDttm equal to the local time of
            // the insert. The caller supplies only the name, password, real name and IsAdmin.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert into Admins(AdminName,AdminPWD,RealName,IsDisabled,IsAdmin,LastLoginDttm)VALUES");
            strSql.Append("(@AdminName,@AdminPWD,@RealName,@IsDisabled,@IsAdmin,@LastLoginDttm)");
            // The six parameters follow the column list exactly, because binding is positional.
            // Their OleDbType is set explicitly, so the provider does not infer it from the .NET
            // value.
            List<OleDbParameter> parameters = new List<OleDbParameter>(){
                new OleDbParameter("@AdminName", adminName){
                    OleDbType = OleDbType.VarWChar
                },
                new OleDbParameter("@AdminPWD", password){
                    OleDbType = OleDbType.VarWChar
                },
                new OleDbParameter("@RealName", realName){
                    OleDbType = OleDbType.VarWChar
                },
                new OleDbParameter("@IsDisabled", "0"){
                    OleDbType = OleDbType.Numeric
                },
                new OleDbParameter("@IsAdmin", IsAdmin){
                    OleDbType = OleDbType.Numeric
                },
                new OleDbParameter("@LastLoginDttm", DateTime.Now){
                    OleDbType = OleDbType.Date
                },
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameters.ToArray());
            }
        }

        /// <summary>
        /// 更新管理员信息
        /// </summary>
        public void UpdateAdmin(AdminsEntity adminsEntity)
        {
            // Every non-key column is overwritten from the entity, including LastLoginDttm, so the
            // caller must pass a fully populated entity. AdminName serves only as the key and
            // cannot be changed through this method.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE Admins SET ");
            strSql.Append("AdminPWD=@AdminPWD, ");
            strSql.Append("RealName=@RealName, ");
            strSql.Append("IsDisabled=@IsDisabled, ");
            strSql.Append("IsAdmin=@IsAdmin, ");
            strSql.Append("LastLoginDttm=@LastLoginDttm ");
            strSql.Append("WHERE ");
            strSql.Append("AdminName=@AdminName ");
            // The five SET values come first in statement order, and AdminName is last so it lines
            // up with the WHERE placeholder. For example, the first value binds to AdminPWD and
            // the sixth to AdminName.
            List<OleDbParameter> parameters = new List<OleDbParameter>(){
                new OleDbParameter("@AdminPWD", adminsEntity.AdminPWD){
                    OleDbType = OleDbType.VarWChar
                },
                new OleDbParameter("@RealName", adminsEntity.RealName){
                    OleDbType = OleDbType.VarWChar
                },
                new OleDbParameter("@IsDisabled", adminsEntity.IsDisabled){
                    OleDbType = OleDbType.Numeric
                },
                new OleDbParameter("@IsAdmin", adminsEntity.IsAdmin){
                    OleDbType = OleDbType.Numeric
                },
                new OleDbParameter("@LastLoginDttm", adminsEntity.LastLoginDttm){
                    OleDbType = OleDbType.Date
                },
                new OleDbParameter("@AdminName", adminsEntity.AdminName){
                    OleDbType = OleDbType.VarWChar
                }
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameters.ToArray());
            }
        }
        #endregion

        #region 权限管理使用
        /// <summary>
        /// 获得所有权限
        /// </summary>
        public List<AdminsRoleEntity> GetAdminsRole()
        {
            // Returns every AdminsRole row with no filter. The reader ordinals are 0 AdminRoleID,
            // 1 AdminName and 2 RoleID.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT AdminRoleID,AdminName,RoleID ");
            sb.Append("FROM AdminsRole ");
            List<AdminsRoleEntity> adminsRoleList = new List<AdminsRoleEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, sb.ToString());
                while (reader.Read())
                {
                    AdminsRoleEntity adminsRoleEntity = new AdminsRoleEntity()
                    {
                        AdminRoleID=reader.GetInt32(0),
                        AdminName = reader.GetString(1),
                        RoleID = reader.GetInt32(2)
                    };
                    adminsRoleList.Add(adminsRoleEntity);
                }
            }
            return adminsRoleList;
        }

        /// <summary>
        /// 指定管理员名字得到权限
        /// </summary>
        public List<AdminsRoleEntity> GetAdminsRoleByAdminName(string adminName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT AdminRoleID,AdminName,RoleID ");
            sb.Append("FROM AdminsRole ");
            sb.Append("WHERE AdminName=@AdminName ");
            OleDbParameter parameter = new OleDbParameter("@AdminName",adminName);
            // Unlike GetAdminsByName, an admin with no matching rows yields an empty list here,
            // never null.
            List<AdminsRoleEntity> adminsRoleList = new List<AdminsRoleEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, sb.ToString(), parameter);
                while (reader.Read())
                {
                    AdminsRoleEntity adminsRoleEntity = new AdminsRoleEntity()
                    {
                        AdminRoleID = reader.GetInt32(0),
                        AdminName = reader.GetString(1),
                        RoleID = reader.GetInt32(2)
                    };
                    adminsRoleList.Add(adminsRoleEntity);
                }
            }
            return adminsRoleList;
        }

        /// <summary>
        /// 添加权限
        /// </summary>
        public void InsertAdminsRole(AdminsRoleEntity adminsRoleEntity)
        {
            // AdminRoleID is not in the column list, so the entity's AdminRoleID value is never
            // written.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO AdminsRole ");
            strSql.Append("(AdminName,RoleID) ");
            strSql.Append("VALUES ");
            strSql.Append("(@AdminName,@RoleID) ");
            // Nothing here checks for duplicates. Inserting the same AdminName and RoleID twice
            // adds a second row unless the table itself rejects it.
            List<OleDbParameter> parameters = new List<OleDbParameter>(){
                new OleDbParameter("@AdminName", adminsRoleEntity.AdminName),
                new OleDbParameter("@RoleID", adminsRoleEntity.RoleID)
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameters.ToArray());
            }
        }

        /// <summary>
        /// 删除权限
        /// </summary>
        public void DeleteAdminsRoleByAdminName(string adminName)
        {
            // Removes all role rows for the name in one statement. Replacing an admin's roles with
            // this class takes this call followed by one InsertAdminsRole per role, each on its
            // own connection, with no transaction tying them together.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM AdminsRole ");
            strSql.Append("WHERE AdminName=@AdminName ");
            OleDbParameter parameter = new OleDbParameter("@AdminName", adminName);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameter);
            }
        }
        #endregion
    }
}
