/*
 * Reads and writes rows of the Servers table in SQL Server through ADO.NET, with all SQL built
 * inline. Each method opens a connection from SqlHelper.ConnStr in a using block and runs one
 * statement through SqlHelper. The three readers select the same fifteen columns in the same
 * order. They map them by ordinal into the ServersEntity constructor, substituting empty strings,
 * 1900-01-01 or 0 for NULLs. They also filter on IsDeleted='N', which DeleteServer's soft delete
 * sets to 'Y'. InsertServer returns the new ServerID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrintControl.Entity;
using PrintControl.DAL;
using System.Data;
using System.Data.SqlClient;

namespace PrintControl.SQLServerDAL
{

    /// <summary>
    /// The class has no fields, so each call builds its own SQL, parameters and connection, and
    /// calls do not share state.
    /// </summary>
    public class ServersDAL : IServersDAL
    {
       

        public List<ServersEntity> GetServers()
        {
            // The column order fixes the ordinals 0 to 14 read below. Any change here must be
            // mirrored in all three readers and in the ServersEntity constructor argument order.
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT ServerID,ServerName,ServerIP,ServerMAC,ServerDesc,AddDate,UpdateDate,InstalledPrinters,MonitoredPrinters,TotalJobs,TotalPages,TotalCost,IsMonitored,IsDeleted,ConfigID ");
            builder.Append("FROM Servers ");
            builder.Append("WHERE IsDeleted='N' ");
            // The list is created up front, so no live servers gives an empty list rather than
            // null.
            List<ServersEntity> serversEntities = new List<ServersEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, builder.ToString());

                while (reader.Read())
                {
                    ServersEntity serverEntity = new ServersEntity(
                        reader.GetInt32(0),
                        reader.IsDBNull(1)? string.Empty: reader.GetString(1),
                        reader.IsDBNull(2)? string.Empty: reader.GetString(2),
                        reader.IsDBNull(3)?string.Empty: reader.GetString(3),
                        reader.IsDBNull(4)?string.Empty: reader.GetString(4),
                        reader.IsDBNull(5)?new DateTime(1900,1,1): reader.GetDateTime(5),
                        reader.IsDBNull(6)?new DateTime(1900,1,1): reader.GetDateTime(6), 
                        reader.IsDBNull(7)?0: reader.GetInt32(7), 
                        reader.IsDBNull(8)?0: reader.GetInt32(8), 
                        reader.IsDBNull(9)?0: Convert.ToDouble(reader.GetValue(9)), 
                        reader.IsDBNull(10)?0: Convert.ToDouble(reader.GetValue(10)), 
                        reader.IsDBNull(11)?0: Convert.ToDouble(reader.GetValue(11)), 
                        reader.IsDBNull(12)?string.Empty: reader.GetString(12),
                        reader.IsDBNull(13)?string.Empty: reader.GetString(13), 
                        reader.IsDBNull(14)?0: reader.GetInt32(14));

                    serversEntities.Add(serverEntity);
                }
            }

            // The returned list holds fully built entities, so it stays usable after the
            // connection is disposed.
            return serversEntities;
        }
        /// <summary>
        /// 根据打印服务器ID获取打印服务器信息
        /// </summary>
        /// <param name="id">打印服务器ID</param>
        /// <returns></returns>
        public ServersEntity GetServerByServerId(int id)
        {
            // This repeats the fifteen-column SELECT from GetServers and narrows it to one live
            // ServerID.
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT ServerID,ServerName,ServerIP,ServerMAC,ServerDesc,AddDate,UpdateDate,InstalledPrinters,MonitoredPrinters,TotalJobs,TotalPages,TotalCost,IsMonitored,IsDeleted,ConfigID ");
            builder.Append("FROM Servers ");
            builder.Append("WHERE IsDeleted='N' AND ServerID=@ServerID ");

            SqlParameter param = new SqlParameter("@ServerID",id);
            // Stays null when no live row matches, and that null is what the caller receives.
            ServersEntity serversEntity = null;

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
               SqlDataReader reader =  SqlHelper.ExecuteReader(conn, CommandType.Text, builder.ToString(),param);

               // Only the first row is read. The NULL substitutions are the same as in GetServers,
               // so a stored NULL and an actual default value cannot be told apart.
               if (reader.Read())
               {
                   serversEntity = new ServersEntity(
                       reader.GetInt32(0),
                       reader.IsDBNull(1)? string.Empty:reader.GetString(1),

                       reader.IsDBNull(2)?string.Empty:reader.GetString(2),
                       reader.IsDBNull(3)?string.Empty:reader.GetString(3),
                       reader.IsDBNull(4)?string.Empty:reader.GetString(4),
                       reader.IsDBNull(5)?new DateTime(1900,1,1):reader.GetDateTime(5),
                       reader.IsDBNull(6)?new DateTime(1900,1,1):reader.GetDateTime(6),
                       reader.IsDBNull(7)?0: reader.GetInt32(7),
                       reader.IsDBNull(8)?0:reader.GetInt32(8),
                       reader.IsDBNull(9)?0: Convert.ToDouble(reader.GetValue(9)),
                       reader.IsDBNull(10)?0: Convert.ToDouble(reader.GetValue(10)),
                       reader.IsDBNull(11)?0:Convert.ToDouble(reader.GetValue(11)),
                       reader.IsDBNull(12)?string.Empty:reader.GetString(12), 
                       reader.IsDBNull(13)?string.Empty:reader.GetString(13), 
                       reader.IsDBNull(14)?0: reader.GetInt32(14));
               }
            }
            return serversEntity;
        }

        /// <summary>
        /// Looks up a live server by exact ServerName using the same column mapping as
        /// GetServerByServerId, and returns null when none matches.
        /// </summary>
        public ServersEntity GetServerByServerName(string name)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT ServerID,ServerName,ServerIP,ServerMAC,ServerDesc,AddDate,UpdateDate,InstalledPrinters,MonitoredPrinters,TotalJobs,TotalPages,TotalCost,IsMonitored,IsDeleted,ConfigID ");
            builder.Append("FROM Servers ");
            builder.Append("WHERE IsDeleted='N' AND ServerName=@ServerName ");

            // The object cast selects the value constructor of SqlParameter, binding the name as
            // the parameter's value.
            SqlParameter param = new SqlParameter("@ServerName",(object)name);
            ServersEntity serversEntity = null;

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader reader =  SqlHelper.ExecuteReader(conn, CommandType.Text, builder.ToString(),param);

                // If several live servers share the name, only the first row the reader yields is
                // mapped.
                if (reader.Read())
                {
                    serversEntity = new ServersEntity(
                        reader.GetInt32(0),
                        reader.IsDBNull(1)?string.Empty:reader.GetString(1),

                        reader.IsDBNull(2)?string.Empty:reader.GetString(2),
                        reader.IsDBNull(3)?string.Empty:reader.GetString(3),
                        reader.IsDBNull(4)?string.Empty:reader.GetString(4),
                        reader.IsDBNull(5)?new DateTime(1900,1,1):reader.GetDateTime(5),
                        reader.IsDBNull(6)?new DateTime(1900,1,1):reader.GetDateTime(6),
                        reader.IsDBNull(7)?0: reader.GetInt32(7),
                        reader.IsDBNull(8)?0:reader.GetInt32(8),
                        reader.IsDBNull(9)?0: Convert.ToDouble(reader.GetValue(9)),
                        reader.IsDBNull(10)?0: Convert.ToDouble(reader.GetValue(10)),
                        reader.IsDBNull(11)?0:Convert.ToDouble(reader.GetValue(11)),
                        reader.IsDBNull(12)?string.Empty:reader.GetString(12), 
                        reader.IsDBNull(13)?string.Empty:reader.GetString(13),
                        reader.IsDBNull(14)?0: reader.GetInt32(14));
                }
            }
            return serversEntity;
        }

        /// <summary>
        /// 删除打印机服务器
        /// </summary>
        /// <param name="serverId">打印服务器ID</param>
        public void DeleteServer(int serverId)
        {
            // Soft delete: the row stays in the table with IsDeleted='Y', and every reader above
            // then skips it.
            StringBuilder builder = new StringBuilder();
            builder.Append("UPDATE Servers SET ");
            builder.Append("IsDeleted='Y' ");
            builder.Append("WHERE ServerID=@ServerID ");


            SqlParameter param = new SqlParameter("@ServerID",serverId);

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Because only the flag changes, an UpdateServer call with IsDeleted='N' for the
                // same ServerID makes the row visible again.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, builder.ToString(), param);
            }
        }

        /// <summary>
        /// 更新打印机服务器信息
        /// </summary>
        /// <param name="serversEntity">打印机服务器实体</param>
        public void UpdateServer(ServersEntity serversEntity)
        {
            // Every column except ServerID is overwritten, including AddDate and IsDeleted. The
            // entity must therefore carry their current values, or they are replaced.
            StringBuilder builder = new StringBuilder();
            builder.Append("UPDATE Servers SET ");
            builder.Append("ServerName=@ServerName,");
            builder.Append("ServerIP=@ServerIP,");
            builder.Append("ServerMAC=@ServerMAC,");
            builder.Append("ServerDesc=@ServerDesc,");
            builder.Append("AddDate=@AddDate,");
            builder.Append("UpdateDate=@UpdateDate,");
            builder.Append("InstalledPrinters=@InstalledPrinters,");
            builder.Append("MonitoredPrinters=@MonitoredPrinters,");
            builder.Append("TotalJobs=@TotalJobs,");
            builder.Append("TotalPages=@TotalPages,");
            builder.Append("TotalCost=@TotalCost,");
            builder.Append("IsMonitored=@IsMonitored,");
            builder.Append("IsDeleted=@IsDeleted,");
            builder.Append("ConfigID=@ConfigID ");
            builder.Append("WHERE ServerID=@ServerID ");

            // Parameters are bound by name, so the order they are added in does not have to follow
            // the SET list.
            List<SqlParameter> serverParameters = new List<SqlParameter>();
            serverParameters.Add(new SqlParameter("@ServerID",serversEntity.ServerID));
            serverParameters.Add(new SqlParameter("@ServerName",serversEntity.ServerName));
            serverParameters.Add(new SqlParameter("@ServerIP",serversEntity.ServerIP));
            serverParameters.Add(new SqlParameter("@ServerMAC",serversEntity.ServerMAC));
            serverParameters.Add(new SqlParameter("@ServerDesc",serversEntity.ServerDesc));
            serverParameters.Add(new SqlParameter("@AddDate",serversEntity.AddDate));
            serverParameters.Add(new SqlParameter("@UpdateDate",serversEntity.UpdateDate));
            serverParameters.Add(new SqlParameter("@InstalledPrinters",serversEntity.InstalledPrinters));
            serverParameters.Add(new SqlParameter("@MonitoredPrinters",serversEntity.MonitoredPrinters));
            serverParameters.Add(new SqlParameter("@TotalJobs",serversEntity.TotalJobs));
            serverParameters.Add(new SqlParameter("@TotalPages",serversEntity.TotalPages));
            serverParameters.Add(new SqlParameter("@TotalCost",serversEntity.TotalCost));
            serverParameters.Add(new SqlParameter("@IsMonitored",serversEntity.IsMonitored));
            serverParameters.Add(new SqlParameter("@IsDeleted",serversEntity.IsDeleted));
            serverParameters.Add(new SqlParameter("@ConfigID",serversEntity.ConfigID));

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The row is matched only by ServerID. An ID with no row changes nothing, and no
                // error is raised here.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, builder.ToString(), serverParameters.ToArray());
            }
           
        }

        /// <summary>
        /// 插入打印机服务器
        /// </summary>
        /// <param name="serversEntity">打印机服务器实体</param>
        /// <returns>成功则返回插入打印机服务器ID,否则返回0</returns>
        public int InsertServer(ServersEntity serversEntity)
        {
            // Stays 0 when the ID query returns no row or NULL.
            int ServerID = 0;
            // The column list leaves out ServerID; its value comes back from the identity query
            // added below.
            StringBuilder builder = new StringBuilder();
            builder.Append("INSERT INTO Servers ");
            builder.Append("(ServerName,ServerIP,ServerMAC,ServerDesc,AddDate,UpdateDate,InstalledPrinters,MonitoredPrinters,TotalJobs,TotalPages,TotalCost,IsMonitored,IsDeleted,ConfigID) ");
            builder.Append("VALUES ");
            builder.Append("(@ServerName,@ServerIP,@ServerMAC,@ServerDesc,@AddDate,@UpdateDate,@InstalledPrinters,@MonitoredPrinters,@TotalJobs,@TotalPages,@TotalCost,@IsMonitored,@IsDeleted,@ConfigID) ");

            // These are the same fourteen values UpdateServer binds, without @ServerID.
            List<SqlParameter> serverParameters = new List<SqlParameter>();
            serverParameters.Add(new SqlParameter("@ServerName",serversEntity.ServerName));
            serverParameters.Add(new SqlParameter("@ServerIP",serversEntity.ServerIP));
            serverParameters.Add(new SqlParameter("@ServerMAC",serversEntity.ServerMAC));
            serverParameters.Add(new SqlParameter("@ServerDesc",serversEntity.ServerDesc));
            serverParameters.Add(new SqlParameter("@AddDate",serversEntity.AddDate));
            serverParameters.Add(new SqlParameter("@UpdateDate",serversEntity.UpdateDate));
            serverParameters.Add(new SqlParameter("@InstalledPrinters",serversEntity.InstalledPrinters));
            serverParameters.Add(new SqlParameter("@MonitoredPrinters",serversEntity.MonitoredPrinters));
            serverParameters.Add(new SqlParameter("@TotalJobs",serversEntity.TotalJobs));
            serverParameters.Add(new SqlParameter("@TotalPages",serversEntity.TotalPages));
            serverParameters.Add(new SqlParameter("@TotalCost",serversEntity.TotalCost));
            serverParameters.Add(new SqlParameter("@IsMonitored",serversEntity.IsMonitored));
            serverParameters.Add(new SqlParameter("@IsDeleted",serversEntity.IsDeleted));
            serverParameters.Add(new SqlParameter("@ConfigID",serversEntity.ConfigID));


            // The new ID is taken from SCOPE_IDENTITY() in the same batch as the insert, so
            // inserts from other connections do not affect it.
            StringBuilder select = new StringBuilder();
            select.Append(builder.ToString());
            select.Append("; SELECT CAST(SCOPE_IDENTITY() AS int)") ;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The INSERT and the ID query run as one batch on this connection.
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, select.ToString(), serverParameters.ToArray());
                // The INSERT returns no result set, so the first row the reader sees belongs to
                // the SELECT.
                if (reader.Read())
                {
                    // The ID query casts the identity to int, so GetInt32 reads it.
                    ServerID = (  reader.IsDBNull(0)?0: reader.GetInt32(0));
                }
            }

            // A positive value is the new row's ID; 0 means no ID was read back.
            return ServerID;
        }
    }
}
