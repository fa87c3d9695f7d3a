/*
 * Reads and writes rows of the Access Servers table through OLE DB and maps them to and from
 * ServersEntity. Each method builds its SQL text, binds values as OleDbParameter objects and runs
 * the statement on a new connection through OleDbHelper. Insert, update and delete write rows,
 * while the three queries read back only rows whose IsDeleted is 'N'. DeleteServer marks a row
 * rather than removing it, so deleted servers stay in the table but stop showing up in every query
 * here.
 */
using System;
using System.Collections.Generic;
using PrintControl.DAL;
using PrintControl.Entity;
using System.Data;
using PrintControl.AccessDAL;
using System.Data.OleDb;
using System.Text;

namespace PrintControl.AccessDAL
{
    /// <summary>
    /// Implements IServersDAL for an Access database; it holds no fields, so each call stands alone
    /// and shares nothing but the connection string from OleDbHelper.
    /// </summary>
    public class ServersDAL : IServersDAL
    {
        #region IServersDAL 成员

        #region 2009.07.16

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="serversEntity"></param>
        /// <returns>主键值</returns>
        public int InsertServer(ServersEntity serversEntity)
        {
            // Stays 0 when the MAX query gives no row or a NULL, which happens when the table is
            // empty.
            int id = 0;
            StringBuilder sql1 = new StringBuilder();
            sql1.Append("INSERT INTO Servers ");
            sql1.Append("(ServerName,ServerIP,ServerMAC,ServerDesc,AddDate,UpdateDate,InstalledPrinters,MonitoredPrinters,TotalJobs,TotalPages,TotalCost,IsMonitored,IsDeleted,ConfigID) ");
            sql1.Append("VALUES ");
            // OLE DB binds parameters by position, not by name, so the Add calls below must follow
            // this placeholder order exactly.
            sql1.Append("(@ServerName,@ServerIP,@ServerMAC,@ServerDesc,@AddDate,@UpdateDate,@InstalledPrinters,@MonitoredPrinters,@TotalJobs,@TotalPages,@TotalCost,@IsMonitored,@IsDeleted,@ConfigID) ");

            List<OleDbParameter> parameters = new List<OleDbParameter>();
            parameters.Add(new OleDbParameter("@ServerName", serversEntity.ServerName));
            parameters.Add(new OleDbParameter("@ServerIP", serversEntity.ServerIP));
            parameters.Add(new OleDbParameter("@ServerMAC", serversEntity.ServerMAC));
            parameters.Add(new OleDbParameter("@ServerDesc", serversEntity.ServerDesc));
            parameters.Add(new OleDbParameter("@AddDate", serversEntity.AddDate));
            parameters.Add(new OleDbParameter("@UpdateDate", serversEntity.UpdateDate));
            parameters.Add(new OleDbParameter("@InstalledPrinters", serversEntity.InstalledPrinters));
            parameters.Add(new OleDbParameter("@MonitoredPrinters", serversEntity.MonitoredPrinters));
            parameters.Add(new OleDbParameter("@TotalJobs", serversEntity.TotalJobs));
            parameters.Add(new OleDbParameter("@TotalPages", serversEntity.TotalPages));
            parameters.Add(new OleDbParameter("@TotalCost", serversEntity.TotalCost));
            parameters.Add(new OleDbParameter("@IsMonitored", serversEntity.IsMonitored));
            parameters.Add(new OleDbParameter("@IsDeleted", serversEntity.IsDeleted));
            parameters.Add(new OleDbParameter("@ConfigID", serversEntity.ConfigID));

            // These indexes refer to positions in the Add order above: 0–3 are the four text
            // columns, so reordering the Add calls means renumbering these lines too.
            parameters[0].OleDbType = OleDbType.VarWChar;
            parameters[1].OleDbType = OleDbType.VarWChar;
            parameters[2].OleDbType = OleDbType.VarWChar;
            parameters[3].OleDbType = OleDbType.VarWChar;

            // Positions 4 and 5 are AddDate and UpdateDate.
            parameters[4].OleDbType = OleDbType.Date;
            parameters[5].OleDbType = OleDbType.Date;

            // Positions 6–10 are the printer counts and the job, page and cost totals, all bound
            // as Numeric here.
            parameters[6].OleDbType = OleDbType.Numeric;
            parameters[7].OleDbType = OleDbType.Numeric;
            parameters[8].OleDbType = OleDbType.Numeric;
            parameters[9].OleDbType = OleDbType.Numeric;
            parameters[10].OleDbType = OleDbType.Numeric;

            // IsMonitored and IsDeleted go in as text, matching the 'Y' and 'N' strings that
            // DeleteServer writes and the queries compare against.
            parameters[11].OleDbType = OleDbType.VarWChar;
            parameters[12].OleDbType = OleDbType.VarWChar;

            // Position 13 is ConfigID, the last placeholder.
            parameters[13].OleDbType = OleDbType.Numeric;

            //取出 ServersEntity 中自动生成的主键值
            StringBuilder sql2 = new StringBuilder();
            // The key is taken as the largest ServerID once the insert is done; for example, with
            // rows 3 and 5 present and the new row stored as 6, the method returns 6.
            sql2.Append("SELECT MAX(ServerID) FROM Servers");

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The insert runs first and the MAX query second on the same connection, so the
                // maximum read already includes the new row.
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, sql1.ToString(), parameters.ToArray());
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, sql2.ToString());
                if (reader.Read())
                {
                    // MAX over an empty table yields NULL, which is turned into 0 here rather than
                    // making GetInt32 throw.
                    id = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                }
            }
            return id;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="serversEntity"></param>
        public void UpdateServer(ServersEntity serversEntity)
        {
            ///仅需修改实体的属性
            StringBuilder sql = new StringBuilder();
            // Every column but ServerID is overwritten, AddDate and IsDeleted included, so the
            // caller must pass a fully filled entity, for example one loaded by
            // GetServerByServerId, or the unset values replace what is stored.
            sql.Append("UPDATE Servers SET ");
            sql.Append("ServerName=@ServerName,");
            sql.Append("ServerIP=@ServerIP,");
            sql.Append("ServerMAC=@ServerMAC,");
            sql.Append("ServerDesc=@ServerDesc,");
            sql.Append("AddDate=@AddDate,");
            sql.Append("UpdateDate=@UpdateDate,");
            sql.Append("InstalledPrinters=@InstalledPrinters,");
            sql.Append("MonitoredPrinters=@MonitoredPrinters,");
            sql.Append("TotalJobs=@TotalJobs,");
            sql.Append("TotalPages=@TotalPages,");
            sql.Append("TotalCost=@TotalCost,");
            sql.Append("IsMonitored=@IsMonitored,");
            sql.Append("IsDeleted=@IsDeleted,");
            sql.Append("ConfigID=@ConfigID ");
            // There is no IsDeleted filter, so a row marked deleted is still updated, and an
            // entity carrying IsDeleted 'N' brings it back into the queries.
            sql.Append("WHERE ServerID=@ServerID ");

            List<OleDbParameter> parameters = new List<OleDbParameter>();
            // Parameters are listed in placeholder order because OLE DB matches them by position;
            // @ServerID comes last because its placeholder is in the WHERE clause.
            parameters.Add(new OleDbParameter("@ServerName", serversEntity.ServerName) { OleDbType = OleDbType.VarWChar });
            parameters.Add(new OleDbParameter("@ServerIP", serversEntity.ServerIP) { OleDbType = OleDbType.VarWChar });
            parameters.Add(new OleDbParameter("@ServerMAC", serversEntity.ServerMAC) { OleDbType = OleDbType.VarWChar });
            parameters.Add(new OleDbParameter("@ServerDesc", serversEntity.ServerDesc) { OleDbType = OleDbType.VarWChar });
            parameters.Add(new OleDbParameter("@AddDate", serversEntity.AddDate) { OleDbType = OleDbType.Date });
            parameters.Add(new OleDbParameter("@UpdateDate", serversEntity.UpdateDate) { OleDbType = OleDbType.Date });
            parameters.Add(new OleDbParameter("@InstalledPrinters", serversEntity.InstalledPrinters) { OleDbType = OleDbType.Numeric });
            parameters.Add(new OleDbParameter("@MonitoredPrinters", serversEntity.MonitoredPrinters) { OleDbType = OleDbType.Numeric });
            // TotalJobs, TotalPages and TotalCost are bound as Double here, while InsertServer
            // binds the same columns as Numeric.
            parameters.Add(new OleDbParameter("@TotalJobs", serversEntity.TotalJobs) { OleDbType = OleDbType.Double });
            parameters.Add(new OleDbParameter("@TotalPages", serversEntity.TotalPages) { OleDbType = OleDbType.Double });
            parameters.Add(new OleDbParameter("@TotalCost", serversEntity.TotalCost) { OleDbType = OleDbType.Double });
            parameters.Add(new OleDbParameter("@IsMonitored", serversEntity.IsMonitored) { OleDbType = OleDbType.VarWChar });
            parameters.Add(new OleDbParameter("@IsDeleted", serversEntity.IsDeleted) { OleDbType = OleDbType.VarWChar });
            parameters.Add(new OleDbParameter("@ConfigID", serversEntity.ConfigID) { OleDbType = OleDbType.Numeric });
            // An id that matches no row makes the UPDATE change nothing.
            parameters.Add(new OleDbParameter("@ServerID", serversEntity.ServerID) { OleDbType = OleDbType.Numeric });

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
               // A single statement and no reader, so nothing is read back after the update.
               OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, sql.ToString(), parameters.ToArray());
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="serverId">主键</param>
        public void DeleteServer(int serverId)
        {
            ///仅需修改“IsDeleted”的属性为“Y”
            StringBuilder sql = new StringBuilder();
            // This is a soft delete: the row stays in the table with IsDeleted 'Y', and the three
            // queries below skip it because they require 'N'.
            sql.Append("UPDATE Servers SET ");
            sql.Append("IsDeleted='Y' ");
            sql.Append("WHERE ServerID=@ServerID ");

            // Calling it again on a row already marked, or with an id that matches no row, leaves
            // the table as it was.
            OleDbParameter paramServerID = new OleDbParameter("@ServerID", serverId);

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The only placeholder is @ServerID, so a one-element array is enough.
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, sql.ToString(), new OleDbParameter[] { paramServerID });
            }
        }

        /// <summary>
        /// 查询所有数据，“IsDeleted”的属性用以区分是否有效
        /// </summary>
        /// <returns>List<ServersEntity></returns>
        public List<ServersEntity> GetServers()
        {
            StringBuilder sql = new StringBuilder();
            // The column order here fixes the ordinals 0–14 read below, so adding or moving a
            // column means changing every reader index in the three query methods.
            sql.Append("SELECT ServerID,ServerName,ServerIP,ServerMAC,ServerDesc,AddDate,UpdateDate,InstalledPrinters,MonitoredPrinters,TotalJobs,TotalPages,TotalCost,IsMonitored,IsDeleted,ConfigID ");
            sql.Append("FROM Servers ");
            // Only rows with exactly 'N' come back; an IsDeleted that is empty or holds any other
            // value is left out as well.
            sql.Append("WHERE IsDeleted='N' ");

            List<ServersEntity> serversList = new List<ServersEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // Rows are read forward one at a time and each becomes one entity, in whatever
                // order the database returns them, since there is no ORDER BY.
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, sql.ToString());
                while (reader.Read())
                {
                    // NULLs become defaults: text becomes an empty string, dates become 1 January
                    // 1900 and numbers become 0. ServerID at ordinal 0 is read without a NULL
                    // check.
                    ServersEntity serversEntity = new ServersEntity(
                        reader.GetInt32(0),
                        reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                        reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                        reader.IsDBNull(4) ? string.Empty : reader.GetString(4),
                        reader.IsDBNull(5) ? new DateTime(1900, 1, 1) : reader.GetDateTime(5),
                        reader.IsDBNull(6) ? new DateTime(1900, 1, 1) : reader.GetDateTime(6),
                        reader.IsDBNull(7) ? 0 : reader.GetInt32(7),
                        reader.IsDBNull(8) ? 0 : reader.GetInt32(8),
                        reader.IsDBNull(9) ? 0 : Convert.ToDouble(reader.GetValue(9)),
                        reader.IsDBNull(10) ? 0 : Convert.ToDouble(reader.GetValue(10)),
                        reader.IsDBNull(11) ? 0 : Convert.ToDouble(reader.GetValue(11)),
                        reader.IsDBNull(12) ? string.Empty : reader.GetString(12),
                        reader.IsDBNull(13) ? string.Empty : reader.GetString(13),
                        reader.IsDBNull(14) ? 0 : reader.GetInt32(14));

                    // The list is empty, not null, when no undeleted rows exist.
                    serversList.Add(serversEntity);
                }
            }
            return serversList;
        }

        /// <summary>
        /// 按ID查询
        /// </summary>
        /// <returns>ServersEntity</returns>
        public ServersEntity GetServerByServerId(int id)
        {
            StringBuilder sql = new StringBuilder();
            // Same column list and ordinals as GetServers, so the mapping below must change along
            // with it.
            sql.Append("SELECT ServerID,ServerName,ServerIP,ServerMAC,ServerDesc,AddDate,UpdateDate,InstalledPrinters,MonitoredPrinters,TotalJobs,TotalPages,TotalCost,IsMonitored,IsDeleted,ConfigID ");
            sql.Append("FROM Servers ");
            // Both conditions must hold, so asking for a deleted server's id gives the same result
            // as asking for an id that does not exist.
            sql.Append("WHERE IsDeleted='N' AND ServerID=@ServerID ");

            OleDbParameter paramServerID = new OleDbParameter("@ServerID", id);

            // Stays null unless a row is read, and null is what the caller gets for a missing or
            // deleted server.
            ServersEntity serversEntity = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, sql.ToString(), new OleDbParameter[] { paramServerID });
                // Only the first row is read; since ServerID is expected to pick one row, any
                // later rows are ignored.
                if (reader.Read())
                {
                    serversEntity = new ServersEntity(
                        reader.GetInt32(0),
                        reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                        reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                        reader.IsDBNull(4) ? string.Empty : reader.GetString(4),
                        reader.IsDBNull(5) ? new DateTime(1900, 1, 1) : reader.GetDateTime(5),
                        reader.IsDBNull(6) ? new DateTime(1900, 1, 1) : reader.GetDateTime(6),
                        reader.IsDBNull(7) ? 0 : reader.GetInt32(7),
                        reader.IsDBNull(8) ? 0 : reader.GetInt32(8),
                        reader.IsDBNull(9) ? 0 : Convert.ToDouble(reader.GetValue(9)),
                        reader.IsDBNull(10) ? 0 : Convert.ToDouble(reader.GetValue(10)),
                        reader.IsDBNull(11) ? 0 : Convert.ToDouble(reader.GetValue(11)),
                        reader.IsDBNull(12) ? string.Empty : reader.GetString(12),
                        reader.IsDBNull(13) ? string.Empty : reader.GetString(13),
                        reader.IsDBNull(14) ? 0 : reader.GetInt32(14));
                }
            }
            return serversEntity;
        }

        /// <summary>
        /// 按名称查询
        /// </summary>
        /// <returns>ServersEntity</returns>
        public ServersEntity GetServerByServerName(string name)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ServerID,ServerName,ServerIP,ServerMAC,ServerDesc,AddDate,UpdateDate,InstalledPrinters,MonitoredPrinters,TotalJobs,TotalPages,TotalCost,IsMonitored,IsDeleted,ConfigID ");
            sql.Append("FROM Servers ");
            // The name must match exactly through the parameter, and deleted servers are skipped
            // as in the other queries.
            sql.Append("WHERE IsDeleted='N' AND ServerName=@ServerName ");

            // The name is passed as a parameter instead of being joined into the SQL text, so
            // quotes in it do not change the statement.
            OleDbParameter paramServerName = new OleDbParameter("@ServerName", name);

            ServersEntity serversEntity = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, sql.ToString(), new OleDbParameter[] { paramServerName });
                // If several undeleted rows share the name, only the first one returned is mapped,
                // and without ORDER BY which one that is depends on the database.
                if (reader.Read())
                {
                    serversEntity = new ServersEntity(
                        reader.GetInt32(0),
                        reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                        reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                        reader.IsDBNull(4) ? string.Empty : reader.GetString(4),
                        reader.IsDBNull(5) ? new DateTime(1900, 1, 1) : reader.GetDateTime(5),
                        reader.IsDBNull(6) ? new DateTime(1900, 1, 1) : reader.GetDateTime(6),
                        reader.IsDBNull(7) ? 0 : reader.GetInt32(7),
                        reader.IsDBNull(8) ? 0 : reader.GetInt32(8),
                        reader.IsDBNull(9) ? 0 : Convert.ToDouble(reader.GetValue(9)),
                        reader.IsDBNull(10) ? 0 : Convert.ToDouble(reader.GetValue(10)),
                        reader.IsDBNull(11) ? 0 : Convert.ToDouble(reader.GetValue(11)),
                        reader.IsDBNull(12) ? string.Empty : reader.GetString(12),
                        reader.IsDBNull(13) ? string.Empty : reader.GetString(13),
                        reader.IsDBNull(14) ? 0 : reader.GetInt32(14));
                }
            }
            // Null when no undeleted server has this name.
            return serversEntity;
        }

        #endregion

        #endregion
    }
}
