/*
 * Reads and writes print groups in the Groups table over ODBC, treating a row as live only while
 * IsDeleted is 'N'. Every read selects the same sixteen columns and maps them with the same null
 * rules: text becomes String.Empty, dates become 1 January 1900 and numbers become 0. Most methods
 * open their own connection from OdbcHelper.ConnStr inside a using block, but one GetGroupByID
 * overload runs on a connection the caller owns. Inserts return the new GroupID, updates return
 * the affected-row count, and DeleteGroup removes the row outright.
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
    /// 数据访问类:GroupsEntity
    /// </summary>
    public class GroupsDAL : IGroupsDAL
    {
        #region Groups
        /// <summary>
        /// 从Groups获取List
        /// </summary>
        public  List<GroupsEntity> GetGroups()
        {
            StringBuilder strSql = new StringBuilder();
            // This column order fixes the reader indices 0 to 15 used in the mapping below. The
            // other three reads repeat the same list, so a change must be made in all four.
            strSql.Append("SELECT GroupID,GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe ");
            strSql.Append(",IsAudit ");
            strSql.Append("FROM Groups ");
            // Rows whose IsDeleted is anything other than 'N', including NULL, are left out of the
            // result.
            strSql.Append("WHERE IsDeleted='N' ");
            List<GroupsEntity> groupsEntityList = new List<GroupsEntity>();
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader odr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                while (odr.Read())
                {
                    GroupsEntity groupsEntity = new GroupsEntity
                    {
                        GroupID = odr.GetInt32(0), GroupName = odr.IsDBNull(1) ? String.Empty : odr.GetString(1), GroupType = odr.IsDBNull(2) ? String.Empty : odr.GetString(2), GroupDesc = odr.IsDBNull(3) ? String.Empty : odr.GetString(3), AddDate = odr.IsDBNull(4) ? new DateTime(1900, 1, 1) : odr.GetDateTime(4), UpdateDate = odr.IsDBNull(5) ? new DateTime(1900, 1, 1) : odr.GetDateTime(5), TotalJobs = odr.IsDBNull(6) ? 0 : Convert.ToDouble(odr.GetValue(6)), TotalPages = odr.IsDBNull(7) ? 0 : Convert.ToDouble(odr.GetValue(7)), TotalCost = odr.IsDBNull(8) ? 0 : Convert.ToDouble(odr.GetValue(8)), IsDeleted = odr.IsDBNull(9) ? String.Empty : odr.GetString(9), ConfigID = odr.IsDBNull(10) ? 0 : odr.GetInt32(10), IsManualAudit = odr.IsDBNull(11) ? String.Empty : odr.GetString(11), IsCardAudit = odr.IsDBNull(12) ? String.Empty : odr.GetString(12), IsClientAudit = odr.IsDBNull(13) ? String.Empty : odr.GetString(13), IsFollowMe = odr.IsDBNull(14) ? String.Empty : odr.GetString(14), IsAudit = odr.IsDBNull(15) ? String.Empty : odr.GetString(15)
                    };
                    // Each live row adds one entity; if there are none the caller gets an empty
                    // list.
                    groupsEntityList.Add(groupsEntity);
                }
            }
            return groupsEntityList;
        }

        /// <summary>
        /// Returns null when no row has this GroupID or when that row's IsDeleted is not 'N', so a
        /// soft-deleted group looks the same as a missing one.
        /// </summary>
        public  GroupsEntity GetGroupByID(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT GroupID,GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe ");
            strSql.Append(",IsAudit ");
            strSql.Append("FROM Groups ");
            strSql.Append("WHERE IsDeleted='N' AND GroupID=? ");
            OdbcParameter op_GroupID = new OdbcParameter("?GroupID",id);
            GroupsEntity groupsEntity = null;
            using (OdbcConnection conn =new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader odr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), op_GroupID);
                // Only the first returned row is mapped; any further rows are not read.
                if (odr.Read())
                {
                    groupsEntity = new GroupsEntity
                    {
                        GroupID = odr.GetInt32(0), GroupName = odr.IsDBNull(1) ? String.Empty : odr.GetString(1), GroupType = odr.IsDBNull(2) ? String.Empty : odr.GetString(2), GroupDesc = odr.IsDBNull(3) ? String.Empty : odr.GetString(3), AddDate = odr.IsDBNull(4) ? new DateTime(1900, 1, 1) : odr.GetDateTime(4), UpdateDate = odr.IsDBNull(5) ? new DateTime(1900, 1, 1) : odr.GetDateTime(5), TotalJobs = odr.IsDBNull(6) ? 0 : Convert.ToDouble(odr.GetValue(6)), TotalPages = odr.IsDBNull(7) ? 0 : Convert.ToDouble(odr.GetValue(7)), TotalCost = odr.IsDBNull(8) ? 0 : Convert.ToDouble(odr.GetValue(8)), IsDeleted = odr.IsDBNull(9) ? String.Empty : odr.GetString(9), ConfigID = odr.IsDBNull(10) ? 0 : odr.GetInt32(10), IsManualAudit = odr.IsDBNull(11) ? String.Empty : odr.GetString(11), IsCardAudit = odr.IsDBNull(12) ? String.Empty : odr.GetString(12), IsClientAudit = odr.IsDBNull(13) ? String.Empty : odr.GetString(13), IsFollowMe = odr.IsDBNull(14) ? String.Empty : odr.GetString(14), IsAudit = odr.IsDBNull(15) ? String.Empty : odr.GetString(15)
                    };
                }
            }            
            return groupsEntity;
        }

        /// <summary>
        /// 从Groups获取By groupID
        /// </summary>
        public  GroupsEntity GetGroupByID(int id, System.Data.Common.DbConnection conn)
        {
            // Same query, mapping and null result as the other overload, but the connection is
            // neither created nor disposed here, so its lifetime and open state belong to the
            // caller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT GroupID,GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe ");
            strSql.Append(",IsAudit ");
            strSql.Append("FROM Groups ");
            strSql.Append("WHERE IsDeleted='N' AND GroupID=? ");
            OdbcParameter op_GroupID = new OdbcParameter("?GroupID",id);
            GroupsEntity groupsEntity = null;
            // The cast means conn must really be an OdbcConnection; any other DbConnection
            // subclass throws InvalidCastException here.
            OdbcDataReader odr = OdbcHelper.ExecuteReader((OdbcConnection)conn, CommandType.Text, strSql.ToString(), op_GroupID);
            if (odr.Read())
            {
                groupsEntity = new GroupsEntity
                {
                    GroupID = odr.GetInt32(0), GroupName = odr.IsDBNull(1) ? String.Empty : odr.GetString(1), GroupType = odr.IsDBNull(2) ? String.Empty : odr.GetString(2), GroupDesc = odr.IsDBNull(3) ? String.Empty : odr.GetString(3), AddDate = odr.IsDBNull(4) ? new DateTime(1900, 1, 1) : odr.GetDateTime(4), UpdateDate = odr.IsDBNull(5) ? new DateTime(1900, 1, 1) : odr.GetDateTime(5), TotalJobs = odr.IsDBNull(6) ? 0 : Convert.ToDouble(odr.GetValue(6)), TotalPages = odr.IsDBNull(7) ? 0 : Convert.ToDouble(odr.GetValue(7)), TotalCost = odr.IsDBNull(8) ? 0 : Convert.ToDouble(odr.GetValue(8)), IsDeleted = odr.IsDBNull(9) ? String.Empty : odr.GetString(9), ConfigID = odr.IsDBNull(10) ? 0 : odr.GetInt32(10), IsManualAudit = odr.IsDBNull(11) ? String.Empty : odr.GetString(11), IsCardAudit = odr.IsDBNull(12) ? String.Empty : odr.GetString(12), IsClientAudit = odr.IsDBNull(13) ? String.Empty : odr.GetString(13), IsFollowMe = odr.IsDBNull(14) ? String.Empty : odr.GetString(14), IsAudit = odr.IsDBNull(15) ? String.Empty : odr.GetString(15)
                };
            }
            // With no using block around this reader, this explicit Close is what frees the
            // caller's connection. While an OdbcDataReader is open, its connection can serve no
            // other command, so the caller's next query on conn depends on this line.
            odr.Close();
            return groupsEntity;
        }
        /// <summary>
        /// 从Groups获取By groupName
        /// </summary>
        public  GroupsEntity GetGroupByName(string name)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT GroupID,GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe ");
            strSql.Append(",IsAudit ");
            strSql.Append("FROM Groups ");
            strSql.Append("WHERE IsDeleted='N' AND GroupName=? ");
            OdbcParameter op_GroupName = new OdbcParameter("?GroupName",name);
            GroupsEntity groupsEntity = null;
            using (OdbcConnection conn =new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader odr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), op_GroupName);
                // If several live groups share the name, only the first row returned is mapped,
                // and with no ORDER BY which row comes first is not fixed.
                if (odr.Read())
                {
                    groupsEntity = new GroupsEntity
                    {
                        GroupID = odr.GetInt32(0), GroupName = odr.IsDBNull(1) ? String.Empty : odr.GetString(1), GroupType = odr.IsDBNull(2) ? String.Empty : odr.GetString(2), GroupDesc = odr.IsDBNull(3) ? String.Empty : odr.GetString(3), AddDate = odr.IsDBNull(4) ? new DateTime(1900, 1, 1) : odr.GetDateTime(4), UpdateDate = odr.IsDBNull(5) ? new DateTime(1900, 1, 1) : odr.GetDateTime(5), TotalJobs = odr.IsDBNull(6) ? 0 : Convert.ToDouble(odr.GetValue(6)), TotalPages = odr.IsDBNull(7) ? 0 : Convert.ToDouble(odr.GetValue(7)), TotalCost = odr.IsDBNull(8) ? 0 : Convert.ToDouble(odr.GetValue(8)), IsDeleted = odr.IsDBNull(9) ? String.Empty : odr.GetString(9), ConfigID = odr.IsDBNull(10) ? 0 : odr.GetInt32(10), IsManualAudit = odr.IsDBNull(11) ? String.Empty : odr.GetString(11), IsCardAudit = odr.IsDBNull(12) ? String.Empty : odr.GetString(12), IsClientAudit = odr.IsDBNull(13) ? String.Empty : odr.GetString(13), IsFollowMe = odr.IsDBNull(14) ? String.Empty : odr.GetString(14), IsAudit = odr.IsDBNull(15) ? String.Empty : odr.GetString(15)
                    };
                }
            }
            return groupsEntity;
        }
        /// <summary>
        /// 添加数据到Groups
        /// </summary>
        public  int InsertGroup(GroupsEntity groupsEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO Groups ");
            // GroupID is absent from the column list, so its value comes from the table and the
            // entity's GroupID is ignored.
            strSql.Append("(GroupName,GroupType,GroupDesc,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,IsDeleted,ConfigID,IsManualAudit,IsCardAudit,IsClientAudit,IsFollowMe,IsAudit) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ");
            // Fifteen parameters fill the fifteen placeholders by position, so their order must
            // match the column list exactly, including IsCardAudit before IsClientAudit.
            OdbcParameter[] sqlParams = new []
                {
                    new OdbcParameter("?GroupName", groupsEntity.GroupName), new OdbcParameter("?GroupType", groupsEntity.GroupType), 
                    new OdbcParameter("?GroupDesc",groupsEntity.GroupDesc), new OdbcParameter("?AddDate", groupsEntity.AddDate), new OdbcParameter("?UpdateDate", groupsEntity.UpdateDate),
                    new OdbcParameter("?TotalJobs", groupsEntity.TotalJobs), new OdbcParameter("?TotalPages", groupsEntity.TotalPages), new OdbcParameter("?TotalCost", groupsEntity.TotalCost),
                    new OdbcParameter("?IsDeleted", groupsEntity.IsDeleted), new OdbcParameter("?ConfigID", groupsEntity.ConfigID), new OdbcParameter("?IsManualAudit", groupsEntity.IsManualAudit),
                    new OdbcParameter("?IsCardAudit", groupsEntity.IsCardAudit),new OdbcParameter("?IsClientAudit", groupsEntity.IsClientAudit), new OdbcParameter("?IsFollowMe", groupsEntity.IsFollowMe),
                    new OdbcParameter("?IsAudit", groupsEntity.IsAudit)
                };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The insert runs first, then the ID assigned in this same session is read back.
                // Convert.ToInt32 turns a null scalar into 0.
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams);
                return  Convert.ToInt32(OdbcHelper.ExecuteScalar(conn, CommandType.Text, "SELECT LAST_INSERT_ID()"));
            }
        }
        /// <summary>
        /// 更新Groups
        /// </summary>
        public  int UpdateGroup(GroupsEntity groupsEntity)
        {
            StringBuilder strSql = new StringBuilder();
            // Every column except GroupID is overwritten, including AddDate and the three totals,
            // so the entity should come from a prior read. For example, a group whose AddDate was
            // NULL loads as 1900-01-01, and that date is then written back.
            strSql.Append("UPDATE Groups SET ");
            strSql.Append("GroupName=?,");
            strSql.Append("GroupType=?,");
            strSql.Append("GroupDesc=?,");
            strSql.Append("AddDate=?,");
            strSql.Append("UpdateDate=?,");
            strSql.Append("TotalJobs=?,");
            strSql.Append("TotalPages=?,");
            strSql.Append("TotalCost=?,");
            // Writing anything but 'N' into IsDeleted hides the group from every read method in
            // this class without removing the row.
            strSql.Append("IsDeleted=?,");
            strSql.Append("ConfigID=?,");
            // Here IsClientAudit precedes IsCardAudit, the reverse of the INSERT. The parameter
            // array below follows this same reversed order, so the SET list and the array must be
            // changed together.
            strSql.Append("IsManualAudit=?, ");
            strSql.Append("IsClientAudit=?, ");
            strSql.Append("IsCardAudit=?, ");
            strSql.Append("IsFollowMe=?,");
            strSql.Append("IsAudit=? ");
            strSql.Append("WHERE GroupID=? ");
            // GroupID is the sixteenth and last parameter because it fills the WHERE placeholder.
            OdbcParameter[] sqlParams = new[]
                {
                    new OdbcParameter("?GroupName", groupsEntity.GroupName), new OdbcParameter("?GroupType", groupsEntity.GroupType), 
                    new OdbcParameter("?GroupDesc",groupsEntity.GroupDesc), new OdbcParameter("?AddDate", groupsEntity.AddDate), new OdbcParameter("?UpdateDate", groupsEntity.UpdateDate),
                    new OdbcParameter("?TotalJobs", groupsEntity.TotalJobs), new OdbcParameter("?TotalPages", groupsEntity.TotalPages), new OdbcParameter("?TotalCost", groupsEntity.TotalCost),
                    new OdbcParameter("?IsDeleted", groupsEntity.IsDeleted), new OdbcParameter("?ConfigID", groupsEntity.ConfigID), new OdbcParameter("?IsManualAudit", groupsEntity.IsManualAudit),
                    new OdbcParameter("?IsClientAudit", groupsEntity.IsClientAudit), new OdbcParameter("?IsCardAudit", groupsEntity.IsCardAudit), new OdbcParameter("?IsFollowMe", groupsEntity.IsFollowMe),
                    new OdbcParameter("?IsAudit", groupsEntity.IsAudit), new OdbcParameter("?GroupID",groupsEntity.GroupID)
                };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The result is the affected-row count of the UPDATE, so 0 means no row matched.
                return Convert.ToInt32(OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams));
            }
        }
        /// <summary>
        /// 删除一条数据Groups
        /// </summary>
        public  void DeleteGroup(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // Removes the row itself whatever its IsDeleted value, whereas UpdateGroup with
            // IsDeleted other than 'N' only hides it from the reads.
            strSql.Append("DELETE FROM Groups ");
            strSql.Append("WHERE GroupID=? ");
            OdbcParameter op_GroupID = new OdbcParameter("?GroupID", id);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                 // Zero matching rows is not an error, and the affected-row count is discarded.
                 OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), op_GroupID);
            }
        }
        #endregion
    }
}
