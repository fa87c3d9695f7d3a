/*
 * Reads and writes rows of the Groups table through OleDb, mapping each row to and from a
 * GroupsEntity. Every read method issues the same sixteen-column SELECT, keeps only rows whose
 * IsDeleted is 'N', and copies columns by ordinal position, substituting empty strings, 1 January
 * 1900 or zero for database nulls. Inserts and updates send all fifteen writable columns as typed
 * parameters whose order mirrors the placeholders, because OleDb binds by position. The delete
 * removes the row outright. Every method except the GetGroupByID overload that takes a connection
 * creates its own connection from OleDbHelper.ConnStr inside a using block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;
using PrintControl.Entity;
using PrintControl.DAL;
using System.Data.Common;

namespace PrintControl.AccessDAL
{
    /// <summary>
    /// Keeps no fields; each call builds its own SQL text and parameters, and all but one overload
    /// also build their own connection.
    /// </summary>
    public class GroupsDAL : IGroupsDAL
    {
        /// <summary>
        /// 获取组列表
        /// </summary>
        public List<GroupsEntity> GetGroups()
        {
            // Returns only groups whose IsDeleted is exactly 'N'. A row flagged otherwise, or
            // holding null in that column, fails the comparison and is left out. An empty table
            // yields an empty list, not null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT GroupID,GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe ");
            strSql.Append(",IsAudit ");
            strSql.Append("FROM Groups ");
            strSql.Append("WHERE IsDeleted='N' ");

            List<GroupsEntity> list = new List<GroupsEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The ordinals read below follow the column order of this SELECT, so adding or
                // reordering a column means shifting every index from that point on.
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                while (dr.Read())
                {
                    GroupsEntity model = new GroupsEntity();
                    // GroupID has no null check and must come back as a 32-bit integer, because
                    // GetInt32 throws if the provider returns another type.
                    model.GroupID = dr.GetInt32(0);
                    model.GroupName = dr.IsDBNull(1) ? string.Empty : dr.GetString(1);
                    model.GroupType = dr.IsDBNull(2) ? string.Empty : dr.GetString(2);
                    model.GroupDesc = dr.IsDBNull(3) ? string.Empty : dr.GetString(3);
                    // A null date becomes 1 January 1900 rather than DateTime.MinValue, so code
                    // that looks for a missing date has to compare against that value.
                    model.AddDate = dr.IsDBNull(4) ? new DateTime(1900, 1, 1) : dr.GetDateTime(4);
                    model.UpdateDate = dr.IsDBNull(5) ? new DateTime(1900, 1, 1) : dr.GetDateTime(5);
                    model.TotalJobs = dr.IsDBNull(6) ? 0 : Convert.ToDouble(dr.GetValue(6));
                    model.TotalPages = dr.IsDBNull(7) ? 0 : Convert.ToDouble(dr.GetValue(7));
                    model.TotalCost = dr.IsDBNull(8) ? 0 : Convert.ToDouble(dr.GetValue(8));
                    model.IsDeleted = dr.IsDBNull(9) ? string.Empty : dr.GetString(9);
                    // Unlike the totals, ConfigID uses GetInt32 and so requires an integer column;
                    // null maps to 0.
                    model.ConfigID = dr.IsDBNull(10) ? 0 : dr.GetInt32(10);
                    model.IsManualAudit = dr.IsDBNull(11) ? string.Empty : dr.GetString(11);
                    model.IsCardAudit = dr.IsDBNull(12) ? string.Empty : dr.GetString(12);
                    model.IsClientAudit = dr.IsDBNull(13) ? string.Empty : dr.GetString(13);
                    model.IsFollowMe = dr.IsDBNull(14) ? string.Empty : dr.GetString(14);
                    model.IsAudit = dr.IsDBNull(15) ? string.Empty : dr.GetString(15);
                    list.Add(model);
                }
            }
            // The order of the list is whatever the database returns, since the query has no ORDER
            // BY.
            return list;
        }

        /// <summary>
        /// 根据GroupID获取一条记录
        /// </summary>
        public GroupsEntity GetGroupByID(int id)
        {
            // Yields null when no row has this GroupID or when that row is soft-deleted, because
            // the IsDeleted='N' filter applies here as well.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT GroupID,GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe ");
            strSql.Append(",IsAudit ");
            strSql.Append("FROM Groups ");
            strSql.Append("WHERE IsDeleted='N' AND GroupID=@GroupID ");

            // The name carries no meaning for OleDb; the value binds to the only placeholder by
            // position.
            OleDbParameter parameter = new OleDbParameter("@GroupID", id);

            GroupsEntity model = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), parameter);
                // Only the first row is read, so any further rows with the same GroupID are
                // ignored.
                if (dr.Read())
                {
                    model = new GroupsEntity();
                    model.GroupID = dr.GetInt32(0);
                    model.GroupName = dr.IsDBNull(1) ? string.Empty : dr.GetString(1);
                    model.GroupType = dr.IsDBNull(2) ? string.Empty : dr.GetString(2);
                    model.GroupDesc = dr.IsDBNull(3) ? string.Empty : dr.GetString(3);
                    model.AddDate = dr.IsDBNull(4) ? new DateTime(1900, 1, 1) : dr.GetDateTime(4);
                    model.UpdateDate = dr.IsDBNull(5) ? new DateTime(1900, 1, 1) : dr.GetDateTime(5);
                    model.TotalJobs = dr.IsDBNull(6) ? 0 : Convert.ToDouble(dr.GetValue(6));
                    model.TotalPages = dr.IsDBNull(7) ? 0 : Convert.ToDouble(dr.GetValue(7));
                    model.TotalCost = dr.IsDBNull(8) ? 0 : Convert.ToDouble(dr.GetValue(8));
                    model.IsDeleted = dr.IsDBNull(9) ? string.Empty : dr.GetString(9);
                    model.ConfigID = dr.IsDBNull(10) ? 0 : dr.GetInt32(10);
                    model.IsManualAudit = dr.IsDBNull(11) ? string.Empty : dr.GetString(11);
                    model.IsCardAudit = dr.IsDBNull(12) ? string.Empty : dr.GetString(12);
                    model.IsClientAudit = dr.IsDBNull(13) ? string.Empty : dr.GetString(13);
                    model.IsFollowMe = dr.IsDBNull(14) ? string.Empty : dr.GetString(14);
                    model.IsAudit = dr.IsDBNull(15) ? string.Empty : dr.GetString(15);
                }
            }

            return model;
        }

        /// <summary>
        /// 根据GroupID获取一条记录重载，使用链接
        /// </summary>
        public GroupsEntity GetGroupByID(int id, DbConnection conn)
        {
            // Runs on a connection owned by the caller, so the lookup can share a connection with
            // other work. The method never disposes that connection.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT GroupID,GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe ");
            strSql.Append(",IsAudit ");
            strSql.Append("FROM Groups ");
            strSql.Append("WHERE IsDeleted='N' AND GroupID=@GroupID ");

            OleDbParameter parameter = new OleDbParameter("@GroupID", id);

            GroupsEntity model = null;
            // The cast requires the caller to pass an OleDbConnection; any other DbConnection
            // subclass throws InvalidCastException here.
            OleDbDataReader dr = OleDbHelper.ExecuteReader((OleDbConnection)conn, CommandType.Text, strSql.ToString(), parameter);
            if (dr.Read())
            {
                model = new GroupsEntity();
                model.GroupID = dr.GetInt32(0);
                model.GroupName = dr.IsDBNull(1) ? string.Empty : dr.GetString(1);
                model.GroupType = dr.IsDBNull(2) ? string.Empty : dr.GetString(2);
                model.GroupDesc = dr.IsDBNull(3) ? string.Empty : dr.GetString(3);
                model.AddDate = dr.IsDBNull(4) ? new DateTime(1900, 1, 1) : dr.GetDateTime(4);
                model.UpdateDate = dr.IsDBNull(5) ? new DateTime(1900, 1, 1) : dr.GetDateTime(5);
                model.TotalJobs = dr.IsDBNull(6) ? 0 : Convert.ToDouble(dr.GetValue(6));
                model.TotalPages = dr.IsDBNull(7) ? 0 : Convert.ToDouble(dr.GetValue(7));
                model.TotalCost = dr.IsDBNull(8) ? 0 : Convert.ToDouble(dr.GetValue(8));
                model.IsDeleted = dr.IsDBNull(9) ? string.Empty : dr.GetString(9);
                model.ConfigID = dr.IsDBNull(10) ? 0 : dr.GetInt32(10);
                model.IsManualAudit = dr.IsDBNull(11) ? string.Empty : dr.GetString(11);
                model.IsCardAudit = dr.IsDBNull(12) ? string.Empty : dr.GetString(12);
                model.IsClientAudit = dr.IsDBNull(13) ? string.Empty : dr.GetString(13);
                model.IsFollowMe = dr.IsDBNull(14) ? string.Empty : dr.GetString(14);
                model.IsAudit = dr.IsDBNull(15) ? string.Empty : dr.GetString(15);
            }

            // Closing the reader releases the caller's connection for further commands; the
            // connection itself is left as it was.
            dr.Close();
            return model;
        }

        /// <summary>
        /// 按名称获取记录
        /// </summary>
        public GroupsEntity GetGroupByName(string name)
        {
            // Matching follows the database's own comparison rules for GroupName. If several live
            // groups share the name, the first row returned wins, and no match yields null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT GroupID,GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe ");
            strSql.Append(",IsAudit ");
            strSql.Append("FROM Groups ");
            strSql.Append("WHERE IsDeleted='N' AND GroupName=@GroupName ");

            OleDbParameter parameter = new OleDbParameter("@GroupName", name);

            GroupsEntity model = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), parameter);
                if (dr.Read())
                {
                    model = new GroupsEntity();
                    model.GroupID = dr.GetInt32(0);
                    model.GroupName = dr.IsDBNull(1) ? string.Empty : dr.GetString(1);
                    model.GroupType = dr.IsDBNull(2) ? string.Empty : dr.GetString(2);
                    model.GroupDesc = dr.IsDBNull(3) ? string.Empty : dr.GetString(3);
                    model.AddDate = dr.IsDBNull(4) ? new DateTime(1900, 1, 1) : dr.GetDateTime(4);
                    model.UpdateDate = dr.IsDBNull(5) ? new DateTime(1900, 1, 1) : dr.GetDateTime(5);
                    model.TotalJobs = dr.IsDBNull(6) ? 0 : Convert.ToDouble(dr.GetValue(6));
                    model.TotalPages = dr.IsDBNull(7) ? 0 : Convert.ToDouble(dr.GetValue(7));
                    model.TotalCost = dr.IsDBNull(8) ? 0 : Convert.ToDouble(dr.GetValue(8));
                    model.IsDeleted = dr.IsDBNull(9) ? string.Empty : dr.GetString(9);
                    model.ConfigID = dr.IsDBNull(10) ? 0 : dr.GetInt32(10);
                    model.IsManualAudit = dr.IsDBNull(11) ? string.Empty : dr.GetString(11);
                    model.IsCardAudit = dr.IsDBNull(12) ? string.Empty : dr.GetString(12);
                    model.IsClientAudit = dr.IsDBNull(13) ? string.Empty : dr.GetString(13);
                    model.IsFollowMe = dr.IsDBNull(14) ? string.Empty : dr.GetString(14);
                    model.IsAudit = dr.IsDBNull(15) ? string.Empty : dr.GetString(15);
                }
            }

            return model;
        }

        /// <summary>
        /// 创建记录，返回自增ID
        /// </summary>
        public int InsertGroup(GroupsEntity groupsEntity)
        {
            // GroupID is absent from the column list because the database assigns it; its value
            // comes back through the identity query below.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO Groups ");
            strSql.Append("(GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe,IsAudit) ");
            strSql.Append("VALUES ");
            strSql.Append("(@GroupName,@GroupType,@GroupDesc,@AddDate,@UpdateDate,@TotalJobs,@TotalPages,@TotalCost,@IsDeleted,@ConfigID,@IsManualAudit,@IsCardAudit,@IsClientAudit,@IsFollowMe,@IsAudit) ");

            // The list order must match the VALUES placeholders one for one, because OleDb binds
            // parameters by position, not by name. String properties must be non-null: a parameter
            // whose Value is null counts as having no value, whereas string.Empty is stored as an
            // empty string.
            List<OleDbParameter> parameterList = new List<OleDbParameter>()
            {
                new OleDbParameter("@GroupName",groupsEntity.GroupName){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@GroupType",groupsEntity.GroupType){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@GroupDesc",groupsEntity.GroupDesc){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@AddDate",groupsEntity.AddDate){OleDbType=OleDbType.Date},
                new OleDbParameter("@UpdateDate",groupsEntity.UpdateDate){OleDbType=OleDbType.Date},
                new OleDbParameter("@TotalJobs",groupsEntity.TotalJobs){OleDbType=OleDbType.Double},
                new OleDbParameter("@TotalPages",groupsEntity.TotalPages){OleDbType=OleDbType.Double},
                new OleDbParameter("@TotalCost",groupsEntity.TotalCost){OleDbType=OleDbType.Double},
                new OleDbParameter("@IsDeleted",groupsEntity.IsDeleted){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@ConfigID",groupsEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@IsManualAudit",groupsEntity.IsManualAudit){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@IsCardAudit",groupsEntity.IsCardAudit){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@IsClientAudit",groupsEntity.IsClientAudit){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@IsFollowMe",groupsEntity.IsFollowMe){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@IsAudit",groupsEntity.IsAudit){OleDbType=OleDbType.VarWChar},
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The identity of the inserted row is read on the same connection and converted
                // with Convert.ToInt32. A null result becomes 0.
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(strSql.ToString(), conn);
                cmd.Parameters.AddRange(parameterList.ToArray());
                cmd.ExecuteNonQuery();
                // Clearing the fifteen bound parameters lets the same command object run the
                // parameterless identity query.
                cmd.Parameters.Clear();
                cmd.CommandText = "SELECT @@IDENTITY";
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        public int UpdateGroup(GroupsEntity groupsEntity)
        {
            // Overwrites every writable column, including AddDate and the three totals. The entity
            // should therefore be a fully loaded copy, such as one from GetGroupByID, or its unset
            // properties will replace stored values. The WHERE clause ignores IsDeleted, so a
            // soft-deleted row can be updated and brought back by passing 'N'.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE Groups SET ");
            strSql.Append("GroupName=@GroupName,");
            strSql.Append("GroupType=@GroupType,");
            strSql.Append("GroupDesc=@GroupDesc,");
            strSql.Append("AddDate=@AddDate,");
            strSql.Append("UpdateDate=@UpdateDate,");
            strSql.Append("TotalJobs=@TotalJobs,");
            strSql.Append("TotalPages=@TotalPages,");
            strSql.Append("TotalCost=@TotalCost,");
            strSql.Append("IsDeleted=@IsDeleted,");
            strSql.Append("ConfigID=@ConfigID,");
            strSql.Append("IsManualAudit=@IsManualAudit,");
            strSql.Append("IsCardAudit=@IsCardAudit,");
            strSql.Append("IsClientAudit=@IsClientAudit,");
            strSql.Append("IsFollowMe=@IsFollowMe,");
            strSql.Append("IsAudit=@IsAudit ");
            strSql.Append("WHERE GroupID=@GroupID ");

            // @GroupID sits last because it is the last placeholder in the statement; moving it up
            // would bind the ID into one of the SET columns.
            List<OleDbParameter> parameterList = new List<OleDbParameter>()
            {
                new OleDbParameter("@GroupName",groupsEntity.GroupName){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@GroupType",groupsEntity.GroupType){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@GroupDesc",groupsEntity.GroupDesc){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@AddDate",groupsEntity.AddDate){OleDbType=OleDbType.Date},
                new OleDbParameter("@UpdateDate",groupsEntity.UpdateDate){OleDbType=OleDbType.Date},
                new OleDbParameter("@TotalJobs",groupsEntity.TotalJobs){OleDbType=OleDbType.Double},
                new OleDbParameter("@TotalPages",groupsEntity.TotalPages){OleDbType=OleDbType.Double},
                new OleDbParameter("@TotalCost",groupsEntity.TotalCost){OleDbType=OleDbType.Double},
                new OleDbParameter("@IsDeleted",groupsEntity.IsDeleted){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@ConfigID",groupsEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@IsManualAudit",groupsEntity.IsManualAudit){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@IsCardAudit",groupsEntity.IsCardAudit){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@IsClientAudit",groupsEntity.IsClientAudit){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@IsFollowMe",groupsEntity.IsFollowMe){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@IsAudit",groupsEntity.IsAudit){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@GroupID",groupsEntity.GroupID){OleDbType=OleDbType.Numeric},
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The returned number is the count of rows affected by the update.
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(strSql.ToString(), conn);
                cmd.Parameters.AddRange(parameterList.ToArray());
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public void DeleteGroup(int id)
        {
            // Removes the row physically instead of setting IsDeleted, so the group disappears
            // from every read method. An unknown ID deletes nothing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM Groups ");
            strSql.Append("WHERE GroupID=@GroupID ");
            OleDbParameter parameter = new OleDbParameter("@GroupID", id);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // Any count the helper returns is discarded, so callers cannot tell whether a row
                // was removed.
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameter);
            }
        }

    }
}
