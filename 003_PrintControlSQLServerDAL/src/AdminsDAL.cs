/*
 * Reads and writes administrator rows in the Admins table and admin-to-role links in the
 * AdminsRole table. Each method builds a parameterized SQL string, creates its own SqlConnection
 * from SqlHelper.ConnStr inside a using block, and passes it to SqlHelper. Read methods map reader
 * columns to entities by position, so the SELECT column order and the mapping must change
 * together. Calls share no state other than the connection string, so they can be made in any
 * order. Deleting an admin and deleting that admin's role links are separate calls, and each one
 * touches only its own table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrintControl.DAL;
using PrintControl.Entity;
using System.Data;
using System.Data.SqlClient;

namespace PrintControl.SQLServerDAL
{
   /// <summary>
   /// Implements IAdminsDAL for SQL Server; the class has no fields, because every method opens and
   /// disposes its own connection.
   /// </summary>
   public class AdminsDAL:IAdminsDAL
    {
       /// <summary>
       /// 获取管理员
       /// </summary>
       /// <returns></returns>
       public List<AdminsEntity> GetAdmins()
       {
           // No WHERE clause is used, so every Admins row is returned, disabled ones included, in
           // whatever order the server produces them.
           StringBuilder sb = new StringBuilder();
           sb.Append("SELECT AdminName,AdminPWD,RealName,IsDisabled,IsAdmin,LastLoginDttm ");
           sb.Append("FROM Admins ");

           List<AdminsEntity> adminsEntities = new List<AdminsEntity>();

           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(conn, CommandType.Text, sb.ToString(),
                   null);

               while (sqlDataReader.Read())
               {
                   // Columns are read by ordinal in the order name, password, real name,
                   // IsDisabled, IsAdmin, last login. The typed getters throw on a NULL value or
                   // on a column of a different type, so one NULL in any of these six columns
                   // makes the whole call throw.
                   AdminsEntity adminsEntity = new AdminsEntity
                       (sqlDataReader.GetString(0),
                       sqlDataReader.GetString(1),
                       sqlDataReader.GetString(2),
                       sqlDataReader.GetInt32(3),
                       sqlDataReader.GetInt32(4),
                       sqlDataReader.GetDateTime(5)
                       );
                   adminsEntities.Add(adminsEntity);
               }
           }

           // An empty table yields an empty list, never null.
           return adminsEntities;
       }

       /// <summary>
       /// 根据登录名获取管理员信息
       /// </summary>
       /// <param name="name"></param>
       /// <returns></returns>
       public AdminsEntity GetAdminsByName(string name)
       {
           StringBuilder sb = new StringBuilder();
           sb.Append("SELECT AdminName,AdminPWD,RealName,IsDisabled,IsAdmin,LastLoginDttm ");
           sb.Append("FROM Admins ");
           sb.Append("WHERE AdminName=@AdminName ");

           // The login name is bound as a parameter rather than concatenated into the SQL text.
           SqlParameter adminName = new SqlParameter("@AdminName", name);

           // This default instance is only a placeholder: it is replaced when a row is found, and
           // a miss returns null rather than this object.
           AdminsEntity adminsEntity = new AdminsEntity();
           using (SqlConnection conn=new SqlConnection(SqlHelper.ConnStr))
           {
               SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(conn, CommandType.Text, sb.ToString(), adminName);

               // Only the first matching row is read; if several rows share an AdminName, the
               // others are ignored.
               if (sqlDataReader.Read())
               {
                   adminsEntity = new AdminsEntity
                       (sqlDataReader.GetString(0),
                       sqlDataReader.GetString(1),
                       sqlDataReader.GetString(2),
                       sqlDataReader.GetInt32(3),
                       sqlDataReader.GetInt32(4),
                       sqlDataReader.GetDateTime(5)
                       );
               }
               else
               {
                   return null;
               }
           }

           return adminsEntity;
       }

        /// <summary>
        /// 根据登录名，修改密码
        /// </summary>
        /// <param name="adminName"></param>
        /// <param name="newPassword"></param>
       public void UpdatePassword(string adminName,string newPassword)
       {
           // The affected-row count is discarded, so an unknown admin name changes nothing and
           // raises no error.
           StringBuilder sb = new StringBuilder();
           sb.Append("Update Admins Set ");
           sb.Append("AdminPWD=@AdminPWD ");
           sb.Append("WHERE AdminName=@AdminName ");

           List<SqlParameter> parameters = new List<SqlParameter>
           {
               new SqlParameter("@AdminPWD",newPassword),
               new SqlParameter("@AdminName",adminName)
           };

           using (SqlConnection conn=new SqlConnection(SqlHelper.ConnStr))
           {
             SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parameters.ToArray())  ;
           }
       }

        /// <summary>
        /// 删除管理员
        /// </summary>
        /// <param name="adminName"></param>
       public void DeleteAdmin(string adminName)
       {
           // Only the Admins row is removed; AdminsRole rows with the same name stay unless
           // DeleteAdminsRoleByAdminName is also called.
           StringBuilder sb = new StringBuilder();
           sb.Append("Delete FROM Admins ");
           sb.Append("WHERE AdminName=@AdminName ");



           List<SqlParameter> parameters = new List<SqlParameter>
           {
               new SqlParameter("@AdminName",adminName)
           };

           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parameters.ToArray());
           }
       }

       /// <summary>
       /// 添加管理员
       /// </summary>
       /// <param name="adminName"></param>
       /// <param name="password"></param>
       /// <param name="realName"></param>
       /// <param name="IsAdmin"></param>
       public void InsertAdmin(string adminName,string password,string realName,int IsAdmin)
       {
           StringBuilder sb = new StringBuilder();
           // A new admin always starts with IsDisabled "0" and LastLoginDttm set to the local
           // current time. As a result, an admin who has never logged in shows the creation time
           // as the last login.
           sb.Append("Insert into Admins(AdminName,AdminPWD,RealName,IsDisabled,IsAdmin,LastLoginDttm)VALUES");
           sb.Append("(@AdminName,@AdminPWD,@RealName,@IsDisabled,@IsAdmin,@LastLoginDttm)");



           List<SqlParameter> parameters = new List<SqlParameter>
           {
               new SqlParameter("@AdminPWD",password),
               new SqlParameter("@AdminName",adminName),
               new SqlParameter("@RealName",realName),
               new SqlParameter("@IsAdmin",IsAdmin.ToString()),
               new SqlParameter("@IsDisabled","0"),
               new SqlParameter("@LastLoginDttm",DateTime.Now)
           };

           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parameters.ToArray());
           }
       }

       /// <summary>
       /// Overwrites every column except AdminName, which selects the row. Pass a fully populated
       /// entity, such as one from GetAdminsByName with some fields changed; any field left at its
       /// default is written as-is, including the password and last-login time.
       /// </summary>
       public void UpdateAdmin(AdminsEntity adminsEntity)
       {
           //更新管理员
           StringBuilder sb = new StringBuilder();
           sb.Append("UPDATE Admins SET ");
           sb.Append("AdminPWD=@AdminPWD, ");
           sb.Append("RealName=@RealName, ");
           sb.Append("IsDisabled=@IsDisabled, ");
           sb.Append("IsAdmin=@IsAdmin, ");
           sb.Append("LastLoginDttm=@LastLoginDttm ");
           sb.Append("WHERE ");
           sb.Append("AdminName=@AdminName ");

           List<SqlParameter> parameters =
               new List<SqlParameter>
               {
                   new SqlParameter("@AdminName", adminsEntity.AdminName),
                   new SqlParameter("@AdminPWD", adminsEntity.AdminPWD),
                   new SqlParameter("@RealName", adminsEntity.RealName),
                   new SqlParameter("@IsDisabled", adminsEntity.IsDisabled),
                   new SqlParameter("@IsAdmin", adminsEntity.IsAdmin),
                   new SqlParameter("@LastLoginDttm", adminsEntity.LastLoginDttm)                  
               };

           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parameters.ToArray());
           }
       }

        /// <summary>
        /// 获取管理员角色关系表
        /// </summary>
        /// <returns></returns>
       public List<AdminsRoleEntity> GetAdminsRole()
       {
           // Returns every admin-role link row; an admin with three roles appears in three
           // entries.
           StringBuilder sb = new StringBuilder();
           sb.Append("SELECT AdminRoleID,AdminName,RoleID ");
           sb.Append("FROM AdminsRole ");


            List<AdminsRoleEntity> result=new List<AdminsRoleEntity>();
           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               // This call passes no parameter because the query has no placeholders.
               SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(conn, CommandType.Text, sb.ToString());
               while (sqlDataReader.Read())
               {
                   // All three columns are read without NULL checks, so a NULL AdminName, RoleID
                   // or AdminRoleID makes the read throw.
                   result.Add(new AdminsRoleEntity
                   {
                       AdminRoleID = sqlDataReader.GetInt32(0),
                       AdminName = sqlDataReader.GetString(1),
                       RoleID = sqlDataReader.GetInt32(2)
                       
                   });
               }
                   
           }
           return result;

       }

        /// <summary>
        /// 根据登陆名获取管理员角色信息
        /// </summary>
        /// <param name="adminName"></param>
        /// <returns></returns>
       public List<AdminsRoleEntity> GetAdminsRoleByAdminName(string adminName)
       {
           StringBuilder sb = new StringBuilder();
           sb.Append("SELECT AdminRoleID,AdminName,RoleID ");
           sb.Append("FROM AdminsRole ");
           sb.Append("WHERE AdminName=@AdminName ");

           // Matches only links whose AdminName equals the given name; an unknown name returns an
           // empty list.
           SqlParameter parameter = new SqlParameter("@AdminName", adminName);


           List<AdminsRoleEntity> result = new List<AdminsRoleEntity>();
           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(conn, CommandType.Text,
                   sb.ToString(),parameter);
               while (sqlDataReader.Read())
               {
                   result.Add(new AdminsRoleEntity
                   {
                       AdminRoleID = sqlDataReader.GetInt32(0),
                       AdminName = sqlDataReader.GetString(1),
                       RoleID = sqlDataReader.GetInt32(2)

                   });
               }

           }
           return result;

       }

        /// <summary>
        /// 添加管理员角色关系
        /// </summary>
        /// <param name="adminsRoleEntity"></param>
       public void InsertAdminsRole(AdminsRoleEntity adminsRoleEntity)
       {
           // AdminRoleID is not inserted, so the database supplies it and the entity's AdminRoleID
           // is ignored. Inserting the same name and role twice adds two rows unless the table
           // itself forbids it.
           StringBuilder sb = new StringBuilder();
           sb.Append("INSERT INTO AdminsRole ");
           sb.Append("(AdminName,RoleID) ");
           sb.Append("VALUES ");
           sb.Append("(@AdminName,@RoleID) ");

           List<SqlParameter> parameters =
               new List<SqlParameter>
               {
                   new SqlParameter("@AdminName",adminsRoleEntity.AdminName),
                   new SqlParameter("@RoleID",adminsRoleEntity.RoleID)
               };

           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parameters.ToArray());
           }
       }

        /// <summary>
        /// 根据登录名删除管理员角色关系
        /// </summary>
        /// <param name="adminName"></param>
       public void DeleteAdminsRoleByAdminName(string adminName)
       {
           // Removes all role links for the name in one statement. Followed by one
           // InsertAdminsRole call per role, it replaces an admin's whole role set.
           StringBuilder sb = new StringBuilder();
           sb.Append("DELETE FROM AdminsRole ");
           sb.Append("WHERE AdminName=@AdminName ");

           SqlParameter parameter = new SqlParameter("@AdminName", adminName);
           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parameter);
           }
       }
    }
}
