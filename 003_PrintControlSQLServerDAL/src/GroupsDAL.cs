/*
 * Stores department records in the Groups table. The three lookups share one 16-column SELECT and
 * one mapping, which turns NULLs into defaults: empty strings for text, 1900-01-01 for dates and 0
 * for numbers. Reads see only rows whose IsDeleted is 'N'. InsertGroup returns the new identity,
 * UpdateGroup returns ExecuteNonQuery's result, and DeleteGroup removes the row outright. One
 * GetGroupByID overload runs on a connection supplied by the caller and leaves that connection
 * open, while every other method creates and disposes its own connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using PrintControl.DAL;
using PrintControl.Entity;
using System.Data;

namespace PrintControl.SQLServerDAL
{
   /// <summary>
   /// Implements IGroupsDAL for SQL Server; the class has no fields, so all data travels through
   /// parameters and return values.
   /// </summary>
   public class GroupsDAL:IGroupsDAL
    {
       /// <summary>
       /// 获取部门信息
       /// </summary>
       /// <returns></returns>
       public List<GroupsEntity> GetGroups()
       {
           StringBuilder sb = new StringBuilder();
           // The mapping reads these columns by ordinal, with IsAudit appended last at index 15.
           // Adding or reordering a column means updating the same index in all three mapping
           // blocks.
           sb.Append("SELECT GroupID,GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe ");
           sb.Append(",IsAudit ");
           sb.Append("FROM Groups ");
           // Rows whose IsDeleted is 'Y', anything else, or NULL are excluded, because only the
           // exact value 'N' passes this filter.
           sb.Append("WHERE IsDeleted='N' ");

           List<GroupsEntity> groupsEntities = new List<GroupsEntity>();
           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(conn, CommandType.Text,
                   sb.ToString());

               while (sqlDataReader.Read())
               {
                   // GroupID is read without a NULL check, since it is the row key; every other
                   // column falls back to a default when NULL. Counters and cost are read as
                   // decimal and converted to double, so 12.50 becomes 12.5; GetDecimal throws if
                   // the column is not a decimal or numeric type.
                   GroupsEntity groupsEntity = new GroupsEntity
                   {
                       GroupID = sqlDataReader.GetInt32(0),
                       GroupName = sqlDataReader.IsDBNull(1) ? string.Empty : sqlDataReader.GetString(1),
                       GroupType = sqlDataReader.IsDBNull(2) ? string.Empty : sqlDataReader.GetString(2),
                       GroupDesc = sqlDataReader.IsDBNull(3) ? string.Empty : sqlDataReader.GetString(3),
                       AddDate = sqlDataReader.IsDBNull(4)?new DateTime(1900,1,1):sqlDataReader.GetDateTime(4),
                       UpdateDate =sqlDataReader.IsDBNull(5)? new DateTime(1900,1,1):sqlDataReader.GetDateTime(5),
                       TotalJobs = sqlDataReader.IsDBNull(6)?0:Convert.ToDouble(sqlDataReader.GetDecimal(6)),
                       TotalPages = sqlDataReader.IsDBNull(7)?0:Convert.ToDouble(sqlDataReader.GetDecimal(7)),
                       TotalCost =sqlDataReader.IsDBNull(8)?0:Convert.ToDouble(sqlDataReader.GetDecimal(8)),
                       IsDeleted =sqlDataReader.IsDBNull(9)? string.Empty:sqlDataReader.GetString(9),
                       ConfigID = sqlDataReader.IsDBNull(10)?0:sqlDataReader.GetInt32(10),
                       IsManualAudit = sqlDataReader.IsDBNull(11)? string.Empty:sqlDataReader.GetString(11),
                       IsCardAudit = sqlDataReader.IsDBNull(12)? string.Empty:sqlDataReader.GetString(12),
                       IsClientAudit = sqlDataReader.IsDBNull(13)? string.Empty:sqlDataReader.GetString(13),
                       IsFollowMe = sqlDataReader.IsDBNull(14)? string.Empty:sqlDataReader.GetString(14),
                       IsAudit = sqlDataReader.IsDBNull(15)? string.Empty:sqlDataReader.GetString(15)

                   };
                   groupsEntities.Add(groupsEntity);
               }

           }
           // Returns an empty list when no group is marked 'N', never null.
           return groupsEntities;
       }

        /// <summary>
        /// 根据部门ID获取部门信息
        /// </summary>
        /// <param name="id">部门ID</param>
        /// <returns></returns>
       public GroupsEntity GetGroupByID(int id)
       {
           StringBuilder sb = new StringBuilder();
           sb.Append("SELECT GroupID,GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe ");
           sb.Append(",IsAudit ");
           sb.Append("FROM Groups ");
           // The IsDeleted filter also applies here, so a row that exists but is marked 'Y' is
           // reported as not found.
           sb.Append("WHERE IsDeleted='N' AND GroupID=@GroupID ");

           SqlParameter parameter = new SqlParameter("@GroupID", id);


           // Stays null unless a row is read, so callers get null for a missing or soft-deleted
           // ID.
           GroupsEntity groupsEntity = null;
           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(conn, CommandType.Text,
                   sb.ToString(), parameter);

               if (sqlDataReader.Read())
               {
                    groupsEntity = new GroupsEntity
                   {
                       GroupID = sqlDataReader.GetInt32(0),
                       GroupName = sqlDataReader.IsDBNull(1) ? string.Empty : sqlDataReader.GetString(1),
                       GroupType = sqlDataReader.IsDBNull(2) ? string.Empty : sqlDataReader.GetString(2),
                       GroupDesc = sqlDataReader.IsDBNull(3) ? string.Empty : sqlDataReader.GetString(3),
                       AddDate = sqlDataReader.IsDBNull(4)?new DateTime(1900,1,1):sqlDataReader.GetDateTime(4),
                       UpdateDate =sqlDataReader.IsDBNull(5)? new DateTime(1900,1,1):sqlDataReader.GetDateTime(5),
                       TotalJobs = sqlDataReader.IsDBNull(6)?0:Convert.ToDouble(sqlDataReader.GetDecimal(6)),
                       TotalPages = sqlDataReader.IsDBNull(7)?0:Convert.ToDouble(sqlDataReader.GetDecimal(7)),
                       TotalCost =sqlDataReader.IsDBNull(8)?0:Convert.ToDouble(sqlDataReader.GetDecimal(8)),
                       IsDeleted =sqlDataReader.IsDBNull(9)? string.Empty:sqlDataReader.GetString(9),
                       ConfigID = sqlDataReader.IsDBNull(10)?0:sqlDataReader.GetInt32(10),
                       IsManualAudit = sqlDataReader.IsDBNull(11)? string.Empty:sqlDataReader.GetString(11),
                       IsCardAudit = sqlDataReader.IsDBNull(12)? string.Empty:sqlDataReader.GetString(12),
                       IsClientAudit = sqlDataReader.IsDBNull(13)? string.Empty:sqlDataReader.GetString(13),
                       IsFollowMe = sqlDataReader.IsDBNull(14)? string.Empty:sqlDataReader.GetString(14),
                       IsAudit = sqlDataReader.IsDBNull(15)? string.Empty:sqlDataReader.GetString(15)

                   };
                  
               }

           }
           return groupsEntity;
       }

       /// <summary>
       /// 根据部门ID获取部门信息
       /// </summary>
       /// <param name="id">部门ID</param>
       /// <returns></returns>
       public GroupsEntity GetGroupByID(int id, System.Data.Common.DbConnection conn)
       {
           // Runs on the caller's connection instead of creating one. Passing a DbConnection from
           // another provider throws at the SqlConnection cast. The connection is not disposed
           // here; the caller owns it and can keep using it afterwards.
           StringBuilder sb = new StringBuilder();
           sb.Append("SELECT GroupID,GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe ");
           sb.Append(",IsAudit ");
           sb.Append("FROM Groups ");
           sb.Append("WHERE IsDeleted='N' AND GroupID=@GroupID ");

           SqlParameter parameter = new SqlParameter("@GroupID", id);


           GroupsEntity groupsEntity = null;
           
               SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(((SqlConnection)(object)conn), CommandType.Text,
                   sb.ToString(), parameter);

               if (sqlDataReader.Read())
               {
                    groupsEntity = new GroupsEntity
                   {
                       GroupID = sqlDataReader.GetInt32(0),
                       GroupName = sqlDataReader.IsDBNull(1) ? string.Empty : sqlDataReader.GetString(1),
                       GroupType = sqlDataReader.IsDBNull(2) ? string.Empty : sqlDataReader.GetString(2),
                       GroupDesc = sqlDataReader.IsDBNull(3) ? string.Empty : sqlDataReader.GetString(3),
                       AddDate = sqlDataReader.IsDBNull(4)?new DateTime(1900,1,1):sqlDataReader.GetDateTime(4),
                       UpdateDate =sqlDataReader.IsDBNull(5)? new DateTime(1900,1,1):sqlDataReader.GetDateTime(5),
                       TotalJobs = sqlDataReader.IsDBNull(6)?0:Convert.ToDouble(sqlDataReader.GetDecimal(6)),
                       TotalPages = sqlDataReader.IsDBNull(7)?0:Convert.ToDouble(sqlDataReader.GetDecimal(7)),
                       TotalCost =sqlDataReader.IsDBNull(8)?0:Convert.ToDouble(sqlDataReader.GetDecimal(8)),
                       IsDeleted =sqlDataReader.IsDBNull(9)? string.Empty:sqlDataReader.GetString(9),
                       ConfigID = sqlDataReader.IsDBNull(10)?0:sqlDataReader.GetInt32(10),
                       IsManualAudit = sqlDataReader.IsDBNull(11)? string.Empty:sqlDataReader.GetString(11),
                       IsCardAudit = sqlDataReader.IsDBNull(12)? string.Empty:sqlDataReader.GetString(12),
                       IsClientAudit = sqlDataReader.IsDBNull(13)? string.Empty:sqlDataReader.GetString(13),
                       IsFollowMe = sqlDataReader.IsDBNull(14)? string.Empty:sqlDataReader.GetString(14),
                       IsAudit = sqlDataReader.IsDBNull(15)? string.Empty:sqlDataReader.GetString(15)

                   };
                  
               }
// Closing the reader frees the caller's connection for its next command, since a SqlConnection
// without multiple active result sets allows only one open reader at a time.
sqlDataReader.Close();
           return groupsEntity;
       }

        /// <summary>
        /// 根据部门名称获取部门信息
        /// </summary>
        /// <param name="name">部门名称</param>
        /// <returns></returns>
       public GroupsEntity GetGroupByName(string name)
       {
           StringBuilder sb = new StringBuilder();
           sb.Append("SELECT GroupID,GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe ");
           sb.Append(",IsAudit ");
           sb.Append("FROM Groups ");
           // The name must match exactly and the group must not be soft-deleted; if several active
           // groups share a name, only the first row read is returned.
           sb.Append("WHERE IsDeleted='N' AND GroupName=@GroupName ");

           SqlParameter parameter = new SqlParameter("@GroupName", name);


           GroupsEntity groupsEntity = null;
           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(conn, CommandType.Text,
                   sb.ToString(), parameter);

               if (sqlDataReader.Read())
               {
                   groupsEntity = new GroupsEntity
                   {
                       GroupID = sqlDataReader.GetInt32(0),
                       GroupName = sqlDataReader.IsDBNull(1) ? string.Empty : sqlDataReader.GetString(1),
                       GroupType = sqlDataReader.IsDBNull(2) ? string.Empty : sqlDataReader.GetString(2),
                       GroupDesc = sqlDataReader.IsDBNull(3) ? string.Empty : sqlDataReader.GetString(3),
                       AddDate = sqlDataReader.IsDBNull(4) ? new DateTime(1900, 1, 1) : sqlDataReader.GetDateTime(4),
                       UpdateDate = sqlDataReader.IsDBNull(5) ? new DateTime(1900, 1, 1) : sqlDataReader.GetDateTime(5),
                       TotalJobs = sqlDataReader.IsDBNull(6) ? 0 : Convert.ToDouble(sqlDataReader.GetDecimal(6)),
                       TotalPages = sqlDataReader.IsDBNull(7) ? 0 : Convert.ToDouble(sqlDataReader.GetDecimal(7)),
                       TotalCost = sqlDataReader.IsDBNull(8) ? 0 : Convert.ToDouble(sqlDataReader.GetDecimal(8)),
                       IsDeleted = sqlDataReader.IsDBNull(9) ? string.Empty : sqlDataReader.GetString(9),
                       ConfigID = sqlDataReader.IsDBNull(10) ? 0 : sqlDataReader.GetInt32(10),
                       IsManualAudit = sqlDataReader.IsDBNull(11) ? string.Empty : sqlDataReader.GetString(11),
                       IsCardAudit = sqlDataReader.IsDBNull(12) ? string.Empty : sqlDataReader.GetString(12),
                       IsClientAudit = sqlDataReader.IsDBNull(13) ? string.Empty : sqlDataReader.GetString(13),
                       IsFollowMe = sqlDataReader.IsDBNull(14) ? string.Empty : sqlDataReader.GetString(14),
                       IsAudit = sqlDataReader.IsDBNull(15) ? string.Empty : sqlDataReader.GetString(15)

                   };

               }

           }
           return groupsEntity;
       }

       /// <summary>
       /// 添加部门信息
       /// </summary>
       /// <param name="groupsEntity"></param>
       /// <returns></returns>
       public int InsertGroup(GroupsEntity groupsEntity)
       {
           // Batches the INSERT with SELECT SCOPE_IDENTITY() in one command, so the returned value
           // is the identity generated by this insert's scope. The entity's own GroupID is not
           // sent.
           StringBuilder sb = new StringBuilder();
           sb.Append("INSERT INTO Groups ");
           sb.Append("(GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe,IsAudit) ");
           sb.Append("VALUES ");
           sb.Append("(@GroupName,@GroupType,@GroupDesc,@AddDate,@UpdateDate,@TotalJobs,@TotalPages,@TotalCost,@IsDeleted,@ConfigID,@IsManualAudit,@IsCardAudit,@IsClientAudit,@IsFollowMe,@IsAudit) ");
           sb.Append("SELECT SCOPE_IDENTITY() ");

           // String properties must be non-null, because ADO.NET treats a parameter whose Value is
           // null as not supplied and the command fails. Totals are sent as doubles and dates
           // exactly as given, so the caller must set AddDate and UpdateDate.
           List<SqlParameter> parameters = new List<SqlParameter>
           {
               new SqlParameter("@GroupName",groupsEntity.GroupName),
               new SqlParameter("@GroupType",groupsEntity.GroupType),
               new SqlParameter("@GroupDesc",groupsEntity.GroupDesc),
               new SqlParameter("@AddDate",groupsEntity.AddDate),
               new SqlParameter("@UpdateDate",groupsEntity.UpdateDate),
               new SqlParameter("@TotalJobs",groupsEntity.TotalJobs),
               new SqlParameter("@TotalPages",groupsEntity.TotalPages),
               new SqlParameter("@TotalCost",groupsEntity.TotalCost),
               new SqlParameter("@IsDeleted",groupsEntity.IsDeleted),
               new SqlParameter("@ConfigID",groupsEntity.ConfigID),
               new SqlParameter("@IsManualAudit",groupsEntity.IsManualAudit),
               new SqlParameter("@IsCardAudit",groupsEntity.IsCardAudit),
               new SqlParameter("@IsClientAudit",groupsEntity.IsClientAudit),
               new SqlParameter("@IsFollowMe",groupsEntity.IsFollowMe),
               new SqlParameter("@IsAudit",groupsEntity.IsAudit)
           };

           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               // The returned value comes from ExecuteScalar, which reads the SCOPE_IDENTITY()
               // selected after the INSERT; Convert.ToInt32(null) would give 0.
               int id = Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.Text, sb.ToString(), parameters.ToArray()));
               return id;
           }
       }

        /// <summary>
        /// 修改部门信息
        /// </summary>
        /// <param name="groupsEntity"></param>
        /// <returns></returns>
       public int UpdateGroup(GroupsEntity groupsEntity)
       {
           // Rewrites every column, including AddDate, the totals and IsDeleted, for the row named
           // by GroupID. Start from an entity loaded by GetGroupByID, or the defaults will
           // overwrite stored values. Setting IsDeleted to anything other than 'N' hides the group
           // from every read in this class.
           StringBuilder sb = new StringBuilder();
           sb.Append("UPDATE Groups SET ");
           sb.Append("GroupName=@GroupName,");
           sb.Append("GroupType=@GroupType,");
           sb.Append("GroupDesc=@GroupDesc,");
           sb.Append("AddDate=@AddDate,");
           sb.Append("UpdateDate=@UpdateDate,");
           sb.Append("TotalJobs=@TotalJobs,");
           sb.Append("TotalPages=@TotalPages,");
           sb.Append("TotalCost=@TotalCost,");
           sb.Append("IsDeleted=@IsDeleted,");
           sb.Append("ConfigID=@ConfigID,");
           sb.Append("IsManualAudit=@IsManualAudit, ");
           sb.Append("IsCardAudit=@IsCardAudit, ");
           sb.Append("IsClientAudit=@IsClientAudit, ");
           sb.Append("IsFollowMe=@IsFollowMe,");
           sb.Append("IsAudit=@IsAudit ");
           sb.Append("WHERE GroupID=@GroupID ");

           List<SqlParameter> parameters = new List<SqlParameter>
           {
               new SqlParameter("@GroupName",groupsEntity.GroupName),
               new SqlParameter("@GroupType",groupsEntity.GroupType),
               new SqlParameter("@GroupDesc",groupsEntity.GroupDesc),
               new SqlParameter("@AddDate",groupsEntity.AddDate),
               new SqlParameter("@UpdateDate",groupsEntity.UpdateDate),
               new SqlParameter("@TotalJobs",groupsEntity.TotalJobs),
               new SqlParameter("@TotalPages",groupsEntity.TotalPages),
               new SqlParameter("@TotalCost",groupsEntity.TotalCost),
               new SqlParameter("@IsDeleted",groupsEntity.IsDeleted),
               new SqlParameter("@ConfigID",groupsEntity.ConfigID),
               new SqlParameter("@IsManualAudit",groupsEntity.IsManualAudit),
               new SqlParameter("@IsCardAudit",groupsEntity.IsCardAudit),
               new SqlParameter("@IsClientAudit",groupsEntity.IsClientAudit),
               new SqlParameter("@IsFollowMe",groupsEntity.IsFollowMe),
               new SqlParameter("@IsAudit",groupsEntity.IsAudit),
               new SqlParameter("@GroupID",groupsEntity.GroupID)
           };

           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               // The value comes from ExecuteNonQuery rather than from the Groups table, so it
               // reports the outcome of the UPDATE and does not identify a group.
               int id = Convert.ToInt32(SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parameters.ToArray()));
               return id;
           }
       }

        /// <summary>
        /// 删除部门
        /// </summary>
        /// <param name="id"></param>
       public void DeleteGroup(int id)
       {
           // Deletes the row physically instead of setting IsDeleted, and does so whatever its
           // current flag is. An ID that matches no row deletes nothing and raises no error,
           // because the result is discarded.
           StringBuilder sb = new StringBuilder();
           sb.Append("DELETE FROM Groups ");
           sb.Append("WHERE GroupID=@GroupID ");

           SqlParameter parameters = new SqlParameter("@GroupID", id);


           using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
           {
               SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parameters);

           }
       }
    }
}
