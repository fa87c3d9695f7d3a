/*
 * Reads, inserts, updates and soft-deletes rows of the Servers table through ODBC, opening a fresh
 * connection for each call. The three reads share one fifteen-column SELECT, map it by ordinal
 * into the ServersEntity constructor with fixed defaults for NULLs, and see only rows whose
 * IsDeleted is 'N'. DeleteServer only flips IsDeleted to 'Y', so a deleted server disappears from
 * the reads but keeps its row. InsertServer runs the INSERT and then LAST_INSERT_ID() on the same
 * connection to return the new ServerID.
 */
using System;
using System.Data.Odbc;
using System.Collections.Generic;
using System.Text;
using PrintControl.Common;
using PrintControl.DAL;
using PrintControl.Entity;

namespace PrintControl.MySqlDAL
{
    /// <summary>
    /// 服务器数据访问。
    /// 实现IServersDAL接口。
    /// </summary>
    public class ServersDAL : IServersDAL
    {      
        /// <summary>
        /// 获取未被删除的服务器列表
        /// </summary>
        public List<ServersEntity> GetServers()
        {
            StringBuilder strSql = new StringBuilder();
            // The column order fixes ordinals 0 to 14 used by the constructor call below; the same
            // list is repeated in all three reads, so any change must be made in each one and in
            // the index arguments.
            strSql.Append("SELECT ServerID,ServerName,ServerIP,ServerMAC,ServerDesc,AddDate,UpdateDate,InstalledPrinters,MonitoredPrinters,TotalJobs,TotalPages,TotalCost,IsMonitored,IsDeleted,ConfigID ");
            strSql.Append("FROM Servers ");
            strSql.Append("WHERE IsDeleted='N' ");

            List<ServersEntity> serversList = new List<ServersEntity>();
            
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sqlDR = OdbcHelper.ExecuteReader(conn, System.Data.CommandType.Text, strSql.ToString());

                // Each live server becomes one entity; when no rows match, the loop never runs and
                // the list stays empty.
                while (sqlDR.Read())
                {
                    // NULL handling by ordinal: ServerID (0) is read without a check and would
                    // throw on NULL, the text columns become string.Empty, AddDate and UpdateDate
                    // become 1900-01-01 00:00, the two printer counts and ConfigID become 0, and
                    // the three totals become 0.0.
                    ServersEntity serversEntity = new ServersEntity(
                        sqlDR.GetInt32(0),
                        sqlDR.IsDBNull(1) ? string.Empty : sqlDR.GetString(1),
                        sqlDR.IsDBNull(2) ? string.Empty : sqlDR.GetString(2),
                        sqlDR.IsDBNull(3) ? string.Empty : sqlDR.GetString(3),
                        sqlDR.IsDBNull(4) ? string.Empty : sqlDR.GetString(4),
                        sqlDR.IsDBNull(5) ? Convert.ToDateTime("1900-01-01 00:00:00.000") : sqlDR.GetDateTime(5),
                        sqlDR.IsDBNull(6) ? Convert.ToDateTime("1900-01-01 00:00:00.000") : sqlDR.GetDateTime(6),
                        sqlDR.IsDBNull(7) ? 0 : sqlDR.GetInt32(7),
                        sqlDR.IsDBNull(8) ? 0 : sqlDR.GetInt32(8),
                        sqlDR.IsDBNull(9) ? 0.0 : Convert.ToDouble(sqlDR.GetValue(9)),
                        sqlDR.IsDBNull(10) ? 0.0 : Convert.ToDouble(sqlDR.GetValue(10)),
                        sqlDR.IsDBNull(11) ? 0.0 : Convert.ToDouble(sqlDR.GetValue(11)),
                        sqlDR.IsDBNull(12) ? string.Empty : sqlDR.GetString(12),
                        sqlDR.IsDBNull(13) ? string.Empty : sqlDR.GetString(13),
                        sqlDR.IsDBNull(14) ? 0 : sqlDR.GetInt32(14));

                    serversList.Add(serversEntity);
                }
            }

            // The list is created in this method, so an empty list rather than null comes back
            // when no server is live.
            return serversList;
        }

        /// <summary>
        /// 根据id获取未被删除的服务器
        /// </summary>
        public ServersEntity GetServerByServerId(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ServerID,ServerName,ServerIP,ServerMAC,ServerDesc,AddDate,UpdateDate,InstalledPrinters,MonitoredPrinters,TotalJobs,TotalPages,TotalCost,IsMonitored,IsDeleted,ConfigID ");
            strSql.Append("FROM Servers ");
            // Only live rows are searched, so a server removed by DeleteServer is not found here
            // even though its row still exists.
            strSql.Append("WHERE IsDeleted='N' AND ServerID=? ");
            
            OdbcParameter sParam1 = new OdbcParameter("?ServerID",id);
            ServersEntity serversEntity = null;
           
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sqlDR = OdbcHelper.ExecuteReader(conn, System.Data.CommandType.Text, strSql.ToString(), sParam1);

                // Only the first row is read; serversEntity stays null when no live server has
                // this id.
                if (sqlDR.Read())
                {
                    serversEntity = new ServersEntity(
                        sqlDR.GetInt32(0),
                        sqlDR.IsDBNull(1) ? string.Empty : sqlDR.GetString(1),
                        sqlDR.IsDBNull(2) ? string.Empty : sqlDR.GetString(2),
                        sqlDR.IsDBNull(3) ? string.Empty : sqlDR.GetString(3),
                        sqlDR.IsDBNull(4) ? string.Empty : sqlDR.GetString(4),
                        sqlDR.IsDBNull(5) ? Convert.ToDateTime("1900-01-01 00:00:00.000") : sqlDR.GetDateTime(5),
                        sqlDR.IsDBNull(6) ? Convert.ToDateTime("1900-01-01 00:00:00.000") : sqlDR.GetDateTime(6),
                        sqlDR.IsDBNull(7) ? 0 : sqlDR.GetInt32(7),
                        sqlDR.IsDBNull(8) ? 0 : sqlDR.GetInt32(8),
                        sqlDR.IsDBNull(9) ? 0.0 : Convert.ToDouble(sqlDR.GetValue(9)),
                        sqlDR.IsDBNull(10) ? 0.0 : Convert.ToDouble(sqlDR.GetValue(10)),
                        sqlDR.IsDBNull(11) ? 0.0 : Convert.ToDouble(sqlDR.GetValue(11)),
                        sqlDR.IsDBNull(12) ? string.Empty : sqlDR.GetString(12),
                        sqlDR.IsDBNull(13) ? string.Empty : sqlDR.GetString(13),
                        sqlDR.IsDBNull(14) ? 0 : sqlDR.GetInt32(14));
                }
            }

            // Callers must handle null for a missing or soft-deleted server.
            return serversEntity;
        }

        /// <summary>
        /// 根据服务器名获取未被删除的服务器
        /// </summary>
        public ServersEntity GetServerByServerName(string name)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ServerID,ServerName,ServerIP,ServerMAC,ServerDesc,AddDate,UpdateDate,InstalledPrinters,MonitoredPrinters,TotalJobs,TotalPages,TotalCost,IsMonitored,IsDeleted,ConfigID ");
            strSql.Append("FROM Servers ");
            // If several live servers share the name, the query has no ORDER BY, so which one is
            // read first is not fixed.
            strSql.Append("WHERE IsDeleted='N' AND ServerName=? ");

            OdbcParameter sParam1 = new OdbcParameter("?ServerName", name);
            ServersEntity serversEntity = null;
       
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sqlDR = OdbcHelper.ExecuteReader(conn, System.Data.CommandType.Text, strSql.ToString(), sParam1);

                // Only the first row is read, and null results when no live server has this name.
                if (sqlDR.Read())
                {
                    serversEntity = new ServersEntity(
                        sqlDR.GetInt32(0),
                        sqlDR.IsDBNull(1) ? string.Empty : sqlDR.GetString(1),
                        sqlDR.IsDBNull(2) ? string.Empty : sqlDR.GetString(2),
                        sqlDR.IsDBNull(3) ? string.Empty : sqlDR.GetString(3),
                        sqlDR.IsDBNull(4) ? string.Empty : sqlDR.GetString(4),
                        sqlDR.IsDBNull(5) ? Convert.ToDateTime("1900-01-01 00:00:00.000") : sqlDR.GetDateTime(5),
                        sqlDR.IsDBNull(6) ? Convert.ToDateTime("1900-01-01 00:00:00.000") : sqlDR.GetDateTime(6),
                        sqlDR.IsDBNull(7) ? 0 : sqlDR.GetInt32(7),
                        sqlDR.IsDBNull(8) ? 0 : sqlDR.GetInt32(8),
                        sqlDR.IsDBNull(9) ? 0.0 : Convert.ToDouble(sqlDR.GetValue(9)),
                        sqlDR.IsDBNull(10) ? 0.0 : Convert.ToDouble(sqlDR.GetValue(10)),
                        sqlDR.IsDBNull(11) ? 0.0 : Convert.ToDouble(sqlDR.GetValue(11)),
                        sqlDR.IsDBNull(12) ? string.Empty : sqlDR.GetString(12),
                        sqlDR.IsDBNull(13) ? string.Empty : sqlDR.GetString(13),
                        sqlDR.IsDBNull(14) ? 0 : sqlDR.GetInt32(14));
                }
            }

            return serversEntity;
        }

        /// <summary>
        /// 根据serverId删除服务器(更改IsDeleted为Y)
        /// </summary>
        public void DeleteServer(int serverId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE Servers SET ");
            // Only IsDeleted changes; the other columns keep their values, and GetServers and both
            // lookups stop returning the row.
            strSql.Append("IsDeleted='Y' ");
            strSql.Append("WHERE ServerID=? ");

            OdbcParameter sParam1 = new OdbcParameter("?ServerID",serverId);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The method returns nothing and the affected-row count is not inspected, so the
                // caller cannot tell from it whether any row matched serverId.
                OdbcHelper.ExecuteNonQuery(conn, System.Data.CommandType.Text, strSql.ToString(), sParam1);
            }
        }

        /// <summary>
        /// 根据servers实体更改服务器
        /// </summary>
        public void UpdateServer(ServersEntity serversEntity)
        {
            StringBuilder strSql = new StringBuilder();
            // Every column except ServerID is overwritten, including AddDate and IsDeleted, so the
            // entity should hold the current values of fields that are not meant to change, or
            // they are replaced by whatever it carries.
            strSql.Append("UPDATE Servers SET ");
            strSql.Append("ServerName=?,");
            strSql.Append("ServerIP=?,");
            strSql.Append("ServerMAC=?,");
            strSql.Append("ServerDesc=?,");
            strSql.Append("AddDate=?,");
            strSql.Append("UpdateDate=?,");
            strSql.Append("InstalledPrinters=?,");
            strSql.Append("MonitoredPrinters=?,");
            strSql.Append("TotalJobs=?,");
            strSql.Append("TotalPages=?,");
            strSql.Append("TotalCost=?,");
            strSql.Append("IsMonitored=?,");
            strSql.Append("IsDeleted=?,");
            strSql.Append("ConfigID=? ");
            // ServerID fills the fifteenth and last marker, which is why its parameter is added
            // last below.
            strSql.Append("WHERE ServerID=? ");

            List<OdbcParameter> sParams = new List<OdbcParameter>();
            // The fifteen parameters are added in exactly the order of the SET list; swapping two
            // adds writes each value into the other's column without any error.
            sParams.Add(new OdbcParameter("?ServerName",serversEntity.ServerName));
            sParams.Add(new OdbcParameter("?ServerIP",serversEntity.ServerIP));
            sParams.Add(new OdbcParameter("?ServerMAC",serversEntity.ServerMAC));
            sParams.Add(new OdbcParameter("?ServerDesc",serversEntity.ServerDesc));
            sParams.Add(new OdbcParameter("?AddDate",serversEntity.AddDate));
            sParams.Add(new OdbcParameter("?UpdateDate",serversEntity.UpdateDate));
            sParams.Add(new OdbcParameter("?InstalledPrinters",serversEntity.InstalledPrinters));
            sParams.Add(new OdbcParameter("?MonitoredPrinters",serversEntity.MonitoredPrinters));
            sParams.Add(new OdbcParameter("?TotalJobs",serversEntity.TotalJobs));
            sParams.Add(new OdbcParameter("?TotalPages",serversEntity.TotalPages));
            sParams.Add(new OdbcParameter("?TotalCost",serversEntity.TotalCost));
            sParams.Add(new OdbcParameter("?IsMonitored", serversEntity.IsMonitored));
            sParams.Add(new OdbcParameter("?IsDeleted", serversEntity.IsDeleted));
            sParams.Add(new OdbcParameter("?ConfigID", serversEntity.ConfigID));
            sParams.Add(new OdbcParameter("?ServerID", serversEntity.ServerID));

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, System.Data.CommandType.Text, strSql.ToString(), sParams.ToArray());
            }

        }

        /// <summary>
        /// 插入服务器，并返回服务器ID
        /// </summary>
        public int InsertServer(ServersEntity serversEntity)
        {
            // Stays 0 when the id query returns no row or NULL, so 0 is the result that signals no
            // id was obtained.
            int serverId = 0;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO Servers ");
            // ServerID is left out of the column list and not bound, so the database assigns it;
            // the fourteen columns match the fourteen markers and the fourteen parameters below in
            // order.
            strSql.Append("(ServerName,ServerIP,ServerMAC,ServerDesc,AddDate,UpdateDate,InstalledPrinters,MonitoredPrinters,TotalJobs,TotalPages,TotalCost,IsMonitored,IsDeleted,ConfigID) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?,?,?,?,?,?,?,?,?,?,?,?,?) ");

            List<OdbcParameter> sParams = new List<OdbcParameter>();
            sParams.Add(new OdbcParameter("?ServerName", serversEntity.ServerName));
            sParams.Add(new OdbcParameter("?ServerIP", serversEntity.ServerIP));
            sParams.Add(new OdbcParameter("?ServerMAC", serversEntity.ServerMAC));
            sParams.Add(new OdbcParameter("?ServerDesc", serversEntity.ServerDesc));
            sParams.Add(new OdbcParameter("?AddDate", serversEntity.AddDate));
            sParams.Add(new OdbcParameter("?UpdateDate", serversEntity.UpdateDate));
            sParams.Add(new OdbcParameter("?InstalledPrinters", serversEntity.InstalledPrinters));
            sParams.Add(new OdbcParameter("?MonitoredPrinters", serversEntity.MonitoredPrinters));
            sParams.Add(new OdbcParameter("?TotalJobs", serversEntity.TotalJobs));
            sParams.Add(new OdbcParameter("?TotalPages", serversEntity.TotalPages));
            sParams.Add(new OdbcParameter("?TotalCost", serversEntity.TotalCost));
            sParams.Add(new OdbcParameter("?IsMonitored", serversEntity.IsMonitored));
            sParams.Add(new OdbcParameter("?IsDeleted", serversEntity.IsDeleted));
            sParams.Add(new OdbcParameter("?ConfigID", serversEntity.ConfigID));

            //获取本次插入的ServerID
            StringBuilder strSql2 = new StringBuilder();
            // The new id is the one generated by this insert on this connection, so inserts
            // committed by other clients in between do not change it.
            strSql2.Append("SELECT LAST_INSERT_ID()");

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // Both statements run on the same connection. The INSERT must finish before the
                // id query, or the new id is not yet available.
                OdbcHelper.ExecuteNonQuery(conn, System.Data.CommandType.Text, strSql.ToString(), sParams.ToArray());

                OdbcDataReader sqlDR = OdbcHelper.ExecuteReader(conn, System.Data.CommandType.Text, strSql2.ToString());

                // If the id query returns no row, this branch is skipped and serverId keeps its
                // initial 0.
                if (sqlDR.Read())
                {
                    // A NULL result is mapped to 0 here.
                    serverId = sqlDR.IsDBNull(0) ? 0 : Convert.ToInt32(sqlDR.GetValue(0));
                }
            }

            return serverId;
        }

        
    }
}
