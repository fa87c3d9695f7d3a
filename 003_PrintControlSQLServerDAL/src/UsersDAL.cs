/*
 * Reads and writes rows of the Users table in SQL Server, mapping each row to a UsersEntity and
 * back. The read methods share one 39-column SELECT and keep only rows whose IsDeleted is 'N'.
 * They turn each NULL column into a fixed default (0, string.Empty or 1 Jan 1900), so the entity
 * never carries DBNull, and they convert decimal columns to double. Insert and update bind every
 * entity property as a named parameter, while delete removes the row outright. Every method except
 * one GetUserByName overload opens its own connection from SqlHelper.ConnStr inside a using block,
 * so calls share no connection or state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using PrintControl.Entity;

namespace PrintControl.SQLServerDAL {
    /// <summary>
    /// Declares no fields, so nothing carries over between calls; each method builds its SQL text,
    /// parameters and connection afresh.
    /// </summary>
    public class UsersDAL : PrintControl.DAL.IUsersDAL {
        #region IUsersDAL Members
         /// <summary>
         /// Returns every row not marked deleted, one entity per row, in the order the server sends
         /// them; with no ORDER BY that order isn't fixed. An empty table, or one where every row
         /// is deleted, gives an empty list rather than null.
         /// </summary>
         public List<UsersEntity> GetUsers() {

            StringBuilder strSql = new StringBuilder();
            // Created before the query runs, so a query that finds nothing still returns this
            // empty list.
            List<UsersEntity> list = new List<UsersEntity>();
            // The order of this column list fixes the ordinals used in the mapping below: UserID
            // is 0 and IsAudit is 38. If a column is added or moved, the GetXxx indexes in all
            // three readers must be renumbered. Otherwise values land in the wrong properties, or
            // a typed getter throws on a column of another type.
            strSql.Append("SELECT UserID,GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe ");
               
             // IsAudit is appended with its own leading comma so it stays at ordinal 38, right
             // after IsFollowMe. The trailing space on each fragment keeps the keywords from
             // running together.
             strSql.Append(",IsAudit ");
             strSql.Append("From Users ");
            // Only the exact value 'N' counts as live; a NULL IsDeleted fails the comparison too,
            // so such rows are skipped as well.
            strSql.Append("WHERE IsDeleted='N' ");
            // The connection lives only for this block. All rows are read inside it because
            // disposing the connection closes it, and a reader cannot be read after that.
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr)) {
                // The assembled string runs as plain SQL text with no parameters, since the only
                // filter is the fixed 'N'.
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                // Read moves forward one row per call and returns false after the last row, ending
                // the loop; a result with zero rows skips the body entirely.
                while (dr.Read()) {
                    UsersEntity usersEntity = new UsersEntity() {
                    UserID=dr.IsDBNull(0)?0:dr.GetInt32(0),
                    GroupID=dr.IsDBNull(1)?0:dr.GetInt32(1),
                    UserName=dr.IsDBNull(2)?string.Empty:dr.GetString(2),
                    UserType=dr.IsDBNull(3)?string.Empty:dr.GetString(3),
                    UserEmail=dr.IsDBNull(4)?string.Empty:dr.GetString(4),
                    AddDate=dr.IsDBNull(5)?new DateTime(1900,1,1):dr.GetDateTime(5),
                    UpdateDate=dr.IsDBNull(6)?new DateTime(1900,1,1):dr.GetDateTime(6),
                    TotalJobs=dr.IsDBNull(7)?0:Convert.ToDouble(dr.GetDecimal(7)),
                    TotalPages=dr.IsDBNull(8)?0:Convert.ToDouble(dr.GetDecimal(8)),
                    TotalCost=dr.IsDBNull(9)?0:Convert.ToDouble(dr.GetDecimal(9)),
                    CurrentQuota=dr.IsDBNull(10)?0:Convert.ToDouble(dr.GetDecimal(10)),
                    QuotaLastUpdate=dr.IsDBNull(11)?new DateTime(1900,1,1):dr.GetDateTime(11),
                    IsDeleted=dr.IsDBNull(12)?string.Empty:dr.GetString(12),
                    IsMonitored=dr.IsDBNull(13)?string.Empty:dr.GetString(13),
                    ConfigID=dr.IsDBNull(14)?0:dr.GetInt32(14),
                    UserFullName=dr.IsDBNull(15)?string.Empty:dr.GetString(15),
                    IsSaveImg=dr.IsDBNull(16)?string.Empty:dr.GetString(16),
                    IsManualAudit=dr.IsDBNull(17)?string.Empty:dr.GetString(17),
                    ClientLanguage=dr.IsDBNull(18)?string.Empty:dr.GetString(18),
                    UserPassword=dr.IsDBNull(19)?string.Empty:dr.GetString(19),
                    IsClientAudit=dr.IsDBNull(20)?string.Empty:dr.GetString(20),
                    LoginTimes=dr.IsDBNull(21)?0:dr.GetInt32(21),
                    LoginIP=dr.IsDBNull(22)?string.Empty:dr.GetString(22),
                    LoginDttm=dr.IsDBNull(23)?new DateTime(1900,1,1):dr.GetDateTime(23),
                    SiteID=dr.IsDBNull(24)?string.Empty:dr.GetString(24),
                    UpdateBy=dr.IsDBNull(25)?string.Empty:dr.GetString(25),
                    UpdateIP=dr.IsDBNull(26)?string.Empty:dr.GetString(26),
                    UpdateDttm=dr.IsDBNull(27)?new DateTime(1900,1,1):dr.GetDateTime(27),
                    CardID=dr.IsDBNull(28)?string.Empty:dr.GetString(28),
                    IDNumber=dr.IsDBNull(29)?0:dr.GetInt32(29),
                    MFPLoginID=dr.IsDBNull(30)?string.Empty:dr.GetString(30),
                    CurrentColorPrintQuota=dr.IsDBNull(31)?0:Convert.ToDouble(dr.GetDecimal(31)),
                    CurrentMonoPrintQuota=dr.IsDBNull(32)?0:Convert.ToDouble(dr.GetDecimal(32)),
                    CurrentColorCopyQuota=dr.IsDBNull(33)?0:Convert.ToDouble(dr.GetDecimal(33)),
                    CurrentMonoCopyQuota=dr.IsDBNull(34)?0:Convert.ToDouble(dr.GetDecimal(34)),
                    IsReceiveNotify=dr.IsDBNull(35)?string.Empty:dr.GetString(35),
                    IsCardAudit=dr.IsDBNull(36)?string.Empty:dr.GetString(36),
                    IsFollowMe=dr.IsDBNull(37)?string.Empty:dr.GetString(37),
					IsAudit=dr.IsDBNull(38)?string.Empty:dr.GetString(38)
                    };

                    list.Add(usersEntity);
                }               
            }
            // The entities hold plain copied values, so the list stays usable after the using
            // block has closed the connection.
            return list;
            
        }

        /// <summary>
        /// Looks up one live user by UserID and returns null when no row matches. That includes a
        /// row that exists but whose IsDeleted is not 'N'.
        /// </summary>
        public UsersEntity GetUserByID(int id) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT UserID,GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe ");
               
             strSql.Append(",IsAudit ");
             strSql.Append("From Users ");
            // Both conditions must hold, so the ID of a soft-deleted user finds nothing here even
            // though the row is still in the table.
            strSql.Append("WHERE IsDeleted='N' AND UserID=@UserID ");
            // The id is bound as a parameter rather than concatenated into the text, and
            // SqlParameter infers an int type from the int value.
            SqlParameter param = new SqlParameter("@UserID", id);
            // Stays null unless a row is read; that null is how a miss reaches the caller.
            UsersEntity entity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr)) {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), param);
                // Reads at most one row; if several rows matched, only the first one the server
                // sends is used.
                if (dr.Read()) {
                    // Uses the same ordinal-to-property mapping as GetUsers; the three copies must
                    // stay in step with the SELECT list.
                    entity = new UsersEntity() {
                    UserID=dr.IsDBNull(0)?0:dr.GetInt32(0),
                    GroupID=dr.IsDBNull(1)?0:dr.GetInt32(1),
                    UserName=dr.IsDBNull(2)?string.Empty:dr.GetString(2),
                    UserType=dr.IsDBNull(3)?string.Empty:dr.GetString(3),
                    UserEmail=dr.IsDBNull(4)?string.Empty:dr.GetString(4),
                    AddDate=dr.IsDBNull(5)?new DateTime(1900,1,1):dr.GetDateTime(5),
                    UpdateDate=dr.IsDBNull(6)?new DateTime(1900,1,1):dr.GetDateTime(6),
                    TotalJobs=dr.IsDBNull(7)?0:Convert.ToDouble(dr.GetDecimal(7)),
                    TotalPages=dr.IsDBNull(8)?0:Convert.ToDouble(dr.GetDecimal(8)),
                    TotalCost=dr.IsDBNull(9)?0:Convert.ToDouble(dr.GetDecimal(9)),
                    CurrentQuota=dr.IsDBNull(10)?0:Convert.ToDouble(dr.GetDecimal(10)),
                    QuotaLastUpdate=dr.IsDBNull(11)?new DateTime(1900,1,1):dr.GetDateTime(11),
                    IsDeleted=dr.IsDBNull(12)?string.Empty:dr.GetString(12),
                    IsMonitored=dr.IsDBNull(13)?string.Empty:dr.GetString(13),
                    ConfigID=dr.IsDBNull(14)?0:dr.GetInt32(14),
                    UserFullName=dr.IsDBNull(15)?string.Empty:dr.GetString(15),
                    IsSaveImg=dr.IsDBNull(16)?string.Empty:dr.GetString(16),
                    IsManualAudit=dr.IsDBNull(17)?string.Empty:dr.GetString(17),
                    ClientLanguage=dr.IsDBNull(18)?string.Empty:dr.GetString(18),
                    UserPassword=dr.IsDBNull(19)?string.Empty:dr.GetString(19),
                    IsClientAudit=dr.IsDBNull(20)?string.Empty:dr.GetString(20),
                    LoginTimes=dr.IsDBNull(21)?0:dr.GetInt32(21),
                    LoginIP=dr.IsDBNull(22)?string.Empty:dr.GetString(22),
                    LoginDttm=dr.IsDBNull(23)?new DateTime(1900,1,1):dr.GetDateTime(23),
                    SiteID=dr.IsDBNull(24)?string.Empty:dr.GetString(24),
                    UpdateBy=dr.IsDBNull(25)?string.Empty:dr.GetString(25),
                    UpdateIP=dr.IsDBNull(26)?string.Empty:dr.GetString(26),
                    UpdateDttm=dr.IsDBNull(27)?new DateTime(1900,1,1):dr.GetDateTime(27),
                    CardID=dr.IsDBNull(28)?string.Empty:dr.GetString(28),
                    IDNumber=dr.IsDBNull(29)?0:dr.GetInt32(29),
                    MFPLoginID=dr.IsDBNull(30)?string.Empty:dr.GetString(30),
                    CurrentColorPrintQuota=dr.IsDBNull(31)?0:Convert.ToDouble(dr.GetDecimal(31)),
                    CurrentMonoPrintQuota=dr.IsDBNull(32)?0:Convert.ToDouble(dr.GetDecimal(32)),
                    CurrentColorCopyQuota=dr.IsDBNull(33)?0:Convert.ToDouble(dr.GetDecimal(33)),
                    CurrentMonoCopyQuota=dr.IsDBNull(34)?0:Convert.ToDouble(dr.GetDecimal(34)),
                    IsReceiveNotify=dr.IsDBNull(35)?string.Empty:dr.GetString(35),
                    IsCardAudit=dr.IsDBNull(36)?string.Empty:dr.GetString(36),
                    IsFollowMe=dr.IsDBNull(37)?string.Empty:dr.GetString(37),
					IsAudit=dr.IsDBNull(38)?string.Empty:dr.GetString(38)
                    };
                }
            }
            return entity;
        }

        /// <summary>
        /// Looks up a live user by UserName on a connection of its own. With no ORDER BY, if two
        /// live rows share a name, the server decides which one comes back.
        /// </summary>
        public UsersEntity GetUserByName(string name) {
            
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT UserID,GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe ");
               
             strSql.Append(",IsAudit ");
             strSql.Append("From Users ");
            // Whether this match ignores letter case depends on the column's collation in the
            // database, not on anything in this code.
            strSql.Append("WHERE IsDeleted='N' AND UserName=@UserName ");
            SqlParameter param = new SqlParameter("@UserName", name);
            UsersEntity entity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr)) {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), param);
                // If no live user has this name, entity stays null and null is returned.
                if (dr.Read()) {
                    // Same 39-ordinal mapping as the other readers; any change to the SELECT list
                    // applies here too.
                    entity = new UsersEntity() {
                    UserID=dr.IsDBNull(0)?0:dr.GetInt32(0),
                    GroupID=dr.IsDBNull(1)?0:dr.GetInt32(1),
                    UserName=dr.IsDBNull(2)?string.Empty:dr.GetString(2),
                    UserType=dr.IsDBNull(3)?string.Empty:dr.GetString(3),
                    UserEmail=dr.IsDBNull(4)?string.Empty:dr.GetString(4),
                    AddDate=dr.IsDBNull(5)?new DateTime(1900,1,1):dr.GetDateTime(5),
                    UpdateDate=dr.IsDBNull(6)?new DateTime(1900,1,1):dr.GetDateTime(6),
                    TotalJobs=dr.IsDBNull(7)?0:Convert.ToDouble(dr.GetDecimal(7)),
                    TotalPages=dr.IsDBNull(8)?0:Convert.ToDouble(dr.GetDecimal(8)),
                    TotalCost=dr.IsDBNull(9)?0:Convert.ToDouble(dr.GetDecimal(9)),
                    CurrentQuota=dr.IsDBNull(10)?0:Convert.ToDouble(dr.GetDecimal(10)),
                    QuotaLastUpdate=dr.IsDBNull(11)?new DateTime(1900,1,1):dr.GetDateTime(11),
                    IsDeleted=dr.IsDBNull(12)?string.Empty:dr.GetString(12),
                    IsMonitored=dr.IsDBNull(13)?string.Empty:dr.GetString(13),
                    ConfigID=dr.IsDBNull(14)?0:dr.GetInt32(14),
                    UserFullName=dr.IsDBNull(15)?string.Empty:dr.GetString(15),
                    IsSaveImg=dr.IsDBNull(16)?string.Empty:dr.GetString(16),
                    IsManualAudit=dr.IsDBNull(17)?string.Empty:dr.GetString(17),
                    ClientLanguage=dr.IsDBNull(18)?string.Empty:dr.GetString(18),
                    UserPassword=dr.IsDBNull(19)?string.Empty:dr.GetString(19),
                    IsClientAudit=dr.IsDBNull(20)?string.Empty:dr.GetString(20),
                    LoginTimes=dr.IsDBNull(21)?0:dr.GetInt32(21),
                    LoginIP=dr.IsDBNull(22)?string.Empty:dr.GetString(22),
                    LoginDttm=dr.IsDBNull(23)?new DateTime(1900,1,1):dr.GetDateTime(23),
                    SiteID=dr.IsDBNull(24)?string.Empty:dr.GetString(24),
                    UpdateBy=dr.IsDBNull(25)?string.Empty:dr.GetString(25),
                    UpdateIP=dr.IsDBNull(26)?string.Empty:dr.GetString(26),
                    UpdateDttm=dr.IsDBNull(27)?new DateTime(1900,1,1):dr.GetDateTime(27),
                    CardID=dr.IsDBNull(28)?string.Empty:dr.GetString(28),
                    IDNumber=dr.IsDBNull(29)?0:dr.GetInt32(29),
                    MFPLoginID=dr.IsDBNull(30)?string.Empty:dr.GetString(30),
                    CurrentColorPrintQuota=dr.IsDBNull(31)?0:Convert.ToDouble(dr.GetDecimal(31)),
                    CurrentMonoPrintQuota=dr.IsDBNull(32)?0:Convert.ToDouble(dr.GetDecimal(32)),
                    CurrentColorCopyQuota=dr.IsDBNull(33)?0:Convert.ToDouble(dr.GetDecimal(33)),
                    CurrentMonoCopyQuota=dr.IsDBNull(34)?0:Convert.ToDouble(dr.GetDecimal(34)),
                    IsReceiveNotify=dr.IsDBNull(35)?string.Empty:dr.GetString(35),
                    IsCardAudit=dr.IsDBNull(36)?string.Empty:dr.GetString(36),
                    IsFollowMe=dr.IsDBNull(37)?string.Empty:dr.GetString(37),
					IsAudit=dr.IsDBNull(38)?string.Empty:dr.GetString(38)
                    };
                }
            }
            return entity;            
        }

        /// <summary>
        /// Variant of the name lookup that runs on a connection the caller supplies, so it can take
        /// part in work the caller already has open on that connection. The argument must really be
        /// a SqlConnection, because the cast below throws InvalidCastException for any other
        /// DbConnection type.
        /// </summary>
        public UsersEntity GetUserByName(string name,System.Data.Common.DbConnection conn)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT UserID,GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe ");

            strSql.Append(",IsAudit ");
            strSql.Append("From Users ");
            strSql.Append("WHERE IsDeleted='N' AND UserName=@UserName ");
            SqlParameter param = new SqlParameter("@UserName", name);
            UsersEntity entity = null;

            // No using block here: the connection belongs to the caller, and this method does not
            // dispose it.
            SqlDataReader dr = SqlHelper.ExecuteReader((SqlConnection)conn, CommandType.Text, strSql.ToString(), param);
            if (dr.Read())
            {
                // Formatted differently, but it maps the same 39 ordinals to the same properties
                // as the other readers.
                entity = new UsersEntity()
                {
                    UserID = dr.IsDBNull(0) ? 0 : dr.GetInt32(0),
                    GroupID = dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
                    UserName = dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                    UserType = dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                    UserEmail = dr.IsDBNull(4) ? string.Empty : dr.GetString(4),
                    AddDate = dr.IsDBNull(5) ? new DateTime(1900, 1, 1) : dr.GetDateTime(5),
                    UpdateDate = dr.IsDBNull(6) ? new DateTime(1900, 1, 1) : dr.GetDateTime(6),
                    TotalJobs = dr.IsDBNull(7) ? 0 : Convert.ToDouble(dr.GetDecimal(7)),
                    TotalPages = dr.IsDBNull(8) ? 0 : Convert.ToDouble(dr.GetDecimal(8)),
                    TotalCost = dr.IsDBNull(9) ? 0 : Convert.ToDouble(dr.GetDecimal(9)),
                    CurrentQuota = dr.IsDBNull(10) ? 0 : Convert.ToDouble(dr.GetDecimal(10)),
                    QuotaLastUpdate = dr.IsDBNull(11) ? new DateTime(1900, 1, 1) : dr.GetDateTime(11),
                    IsDeleted = dr.IsDBNull(12) ? string.Empty : dr.GetString(12),
                    IsMonitored = dr.IsDBNull(13) ? string.Empty : dr.GetString(13),
                    ConfigID = dr.IsDBNull(14) ? 0 : dr.GetInt32(14),
                    UserFullName = dr.IsDBNull(15) ? string.Empty : dr.GetString(15),
                    IsSaveImg = dr.IsDBNull(16) ? string.Empty : dr.GetString(16),
                    IsManualAudit = dr.IsDBNull(17) ? string.Empty : dr.GetString(17),
                    ClientLanguage = dr.IsDBNull(18) ? string.Empty : dr.GetString(18),
                    UserPassword = dr.IsDBNull(19) ? string.Empty : dr.GetString(19),
                    IsClientAudit = dr.IsDBNull(20) ? string.Empty : dr.GetString(20),
                    LoginTimes = dr.IsDBNull(21) ? 0 : dr.GetInt32(21),
                    LoginIP = dr.IsDBNull(22) ? string.Empty : dr.GetString(22),
                    LoginDttm = dr.IsDBNull(23) ? new DateTime(1900, 1, 1) : dr.GetDateTime(23),
                    SiteID = dr.IsDBNull(24) ? string.Empty : dr.GetString(24),
                    UpdateBy = dr.IsDBNull(25) ? string.Empty : dr.GetString(25),
                    UpdateIP = dr.IsDBNull(26) ? string.Empty : dr.GetString(26),
                    UpdateDttm = dr.IsDBNull(27) ? new DateTime(1900, 1, 1) : dr.GetDateTime(27),
                    CardID = dr.IsDBNull(28) ? string.Empty : dr.GetString(28),
                    IDNumber = dr.IsDBNull(29) ? 0 : dr.GetInt32(29),
                    MFPLoginID = dr.IsDBNull(30) ? string.Empty : dr.GetString(30),
                    CurrentColorPrintQuota = dr.IsDBNull(31) ? 0 : Convert.ToDouble(dr.GetDecimal(31)),
                    CurrentMonoPrintQuota = dr.IsDBNull(32) ? 0 : Convert.ToDouble(dr.GetDecimal(32)),
                    CurrentColorCopyQuota = dr.IsDBNull(33) ? 0 : Convert.ToDouble(dr.GetDecimal(33)),
                    CurrentMonoCopyQuota = dr.IsDBNull(34) ? 0 : Convert.ToDouble(dr.GetDecimal(34)),
                    IsReceiveNotify = dr.IsDBNull(35) ? string.Empty : dr.GetString(35),
                    IsCardAudit = dr.IsDBNull(36) ? string.Empty : dr.GetString(36),
                    IsFollowMe = dr.IsDBNull(37) ? string.Empty : dr.GetString(37),
                    IsAudit = dr.IsDBNull(38) ? string.Empty : dr.GetString(38)
                };
            }
            // The reader is closed before returning. While it stays open, the caller's connection
            // cannot run another command unless multiple active result sets are enabled.
            dr.Close();
            // Null when the name matched no live row.
            return entity;
        }
        /// <summary>
        /// Adds a user and returns the new UserID. UserID is left out of the column list so the
        /// database assigns it. SCOPE_IDENTITY in the same batch returns the value made by this
        /// insert, not one made by a trigger or by another session.
        /// </summary>
        public int InsertUser(UsersEntity usersEntity) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO Users ");
            // The column list, the VALUES list and the parameter list all name the same 38
            // columns. Order only has to match between the two SQL lists, since parameters bind by
            // name.
            strSql.Append("(GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe,IsAudit) ");
            strSql.Append("VALUES ");
            strSql.Append("(@GroupID,@UserName,@UserType,@UserEmail,@AddDate,@UpdateDate,@TotalJobs,@TotalPages,@TotalCost,@CurrentQuota,@QuotaLastUpdate,@IsDeleted,@IsMonitored,@ConfigID,@UserFullName,@IsSaveImg,@IsManualAudit,@ClientLanguage,@UserPassword,@IsClientAudit,@LoginTimes,@LoginIP,@LoginDttm,@SiteID,@UpdateBy,@UpdateIP,@UpdateDttm,@CardID,@IDNumber,@MFPLoginID,@CurrentColorPrintQuota,@CurrentMonoPrintQuota,@CurrentColorCopyQuota,@CurrentMonoCopyQuota,@IsReceiveNotify,@IsCardAudit,@IsFollowMe,@IsAudit) ");
            // The leading semicolon starts a second statement in the same batch; its single value
            // comes back through ExecuteScalar.
            strSql.Append(";SELECT SCOPE_IDENTITY()");
            // Every property is sent as it stands, including IsDeleted and the counters, so the
            // caller sets the starting state. A row inserted with IsDeleted other than 'N' is
            // invisible to all the read methods. Double properties are sent as float parameters
            // and converted to the column types by the server.
            List<SqlParameter> parm = new List<SqlParameter>(){
                new SqlParameter("@GroupID",usersEntity.GroupID),
                new SqlParameter("@UserName",usersEntity.UserName),
                new SqlParameter("@UserType",usersEntity.UserType),
                new SqlParameter("@UserEmail",usersEntity.UserEmail),
                new SqlParameter("@AddDate",usersEntity.AddDate),
                new SqlParameter("@UpdateDate",usersEntity.UpdateDate),
                new SqlParameter("@TotalJobs",usersEntity.TotalJobs),
                new SqlParameter("@TotalPages",usersEntity.TotalPages),
                new SqlParameter("@TotalCost",usersEntity.TotalCost),
                new SqlParameter("@CurrentQuota",usersEntity.CurrentQuota),
                new SqlParameter("@QuotaLastUpdate",usersEntity.QuotaLastUpdate),
                new SqlParameter("@IsDeleted",usersEntity.IsDeleted),
                new SqlParameter("@IsMonitored",usersEntity.IsMonitored),
                new SqlParameter("@ConfigID",usersEntity.ConfigID),
                new SqlParameter("@UserFullName",usersEntity.UserFullName),
                new SqlParameter("@IsSaveImg",usersEntity.IsSaveImg),
                new SqlParameter("@IsManualAudit",usersEntity.IsManualAudit),
                new SqlParameter("@ClientLanguage",usersEntity.ClientLanguage),
                new SqlParameter("@UserPassword",usersEntity.UserPassword),
                new SqlParameter("@IsClientAudit",usersEntity.IsClientAudit),
                new SqlParameter("@LoginTimes",usersEntity.LoginTimes),
                new SqlParameter("@LoginIP",usersEntity.LoginIP),
                new SqlParameter("@LoginDttm",usersEntity.LoginDttm),
                new SqlParameter("@SiteID",usersEntity.SiteID),
                new SqlParameter("@UpdateBy",usersEntity.UpdateBy),
                new SqlParameter("@UpdateIP",usersEntity.UpdateIP),
                new SqlParameter("@UpdateDttm",usersEntity.UpdateDttm),
                new SqlParameter("@CardID",usersEntity.CardID),
                new SqlParameter("@IDNumber",usersEntity.IDNumber),
                new SqlParameter("@MFPLoginID",usersEntity.MFPLoginID),
                new SqlParameter("@CurrentColorPrintQuota",usersEntity.CurrentColorPrintQuota),
                new SqlParameter("@CurrentMonoPrintQuota",usersEntity.CurrentMonoPrintQuota),
                new SqlParameter("@CurrentColorCopyQuota",usersEntity.CurrentColorCopyQuota),
                new SqlParameter("@CurrentMonoCopyQuota",usersEntity.CurrentMonoCopyQuota),
                new SqlParameter("@IsReceiveNotify",usersEntity.IsReceiveNotify),
                new SqlParameter("@IsCardAudit",usersEntity.IsCardAudit),
                new SqlParameter("@IsFollowMe",usersEntity.IsFollowMe),
                 new SqlParameter("@IsAudit",usersEntity.IsAudit) };

            // The insert and the identity query travel as one batch on one connection, which
            // SCOPE_IDENTITY needs in order to see this insert's value.
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr)) {

                // SCOPE_IDENTITY returns a numeric value, which Convert.ToInt32 turns into an int;
                // for example, decimal 1042 becomes 1042.
                return Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.Text, strSql.ToString(), parm.ToArray()));

            }
        }

        /// <summary>
        /// Overwrites every column of the row whose UserID equals usersEntity.UserID and returns
        /// the number of affected rows, which is 0 when no row has that ID. Because all 38 columns
        /// are written, load the current entity first and change only what is needed. Any property
        /// not filled in replaces the stored value with whatever that property holds.
        /// </summary>
        public int UpdateUser(UsersEntity usersEntity) {
            
            StringBuilder strSql = new StringBuilder();
            // Every SET fragment ends with a comma except IsAudit's, whose trailing space leads
            // into the WHERE clause. A new column needs a comma added to the fragment before it.
            strSql.Append("UPDATE Users SET ");
            strSql.Append("GroupID=@GroupID,");
            strSql.Append("UserName=@UserName,");
            strSql.Append("UserType=@UserType,");
            strSql.Append("UserEmail=@UserEmail,");
            strSql.Append("AddDate=@AddDate,");
            strSql.Append("UpdateDate=@UpdateDate,");
            strSql.Append("TotalJobs=@TotalJobs,");
            strSql.Append("TotalPages=@TotalPages,");
            strSql.Append("TotalCost=@TotalCost,");
            strSql.Append("CurrentQuota=@CurrentQuota,");
            strSql.Append("QuotaLastUpdate=@QuotaLastUpdate,");
            strSql.Append("IsDeleted=@IsDeleted,");
            strSql.Append("IsMonitored=@IsMonitored,");
            strSql.Append("ConfigID=@ConfigID,");
            strSql.Append("UserFullName=@UserFullName,");
            strSql.Append("IsSaveImg=@IsSaveImg,");
            strSql.Append("IsManualAudit=@IsManualAudit,");
            strSql.Append("ClientLanguage=@ClientLanguage,");
            strSql.Append("UserPassword=@UserPassword,");
            strSql.Append("IsClientAudit=@IsClientAudit,");
            strSql.Append("LoginTimes=@LoginTimes,");
            strSql.Append("LoginIP=@LoginIP,");
            strSql.Append("LoginDttm=@LoginDttm,");
            strSql.Append("SiteID=@SiteID,");
            strSql.Append("UpdateBy=@UpdateBy,");
            strSql.Append("UpdateIP=@UpdateIP,");
            strSql.Append("UpdateDttm=@UpdateDttm,");
            strSql.Append("CardID=@CardID,");
            strSql.Append("IDNumber=@IDNumber,");
            strSql.Append("MFPLoginID=@MFPLoginID,");
            strSql.Append("CurrentColorPrintQuota=@CurrentColorPrintQuota,");
            strSql.Append("CurrentMonoPrintQuota=@CurrentMonoPrintQuota,");
            strSql.Append("CurrentColorCopyQuota=@CurrentColorCopyQuota,");
            strSql.Append("CurrentMonoCopyQuota=@CurrentMonoCopyQuota,");
            strSql.Append("IsReceiveNotify=@IsReceiveNotify,");
            strSql.Append("IsCardAudit=@IsCardAudit,");
            strSql.Append("IsFollowMe=@IsFollowMe,");
strSql.Append("IsAudit=@IsAudit ");
            // Unlike the readers, this has no IsDeleted filter, so a soft-deleted row can still be
            // updated. Setting IsDeleted to anything but 'N' hides the user from the read methods
            // while keeping the row.
            strSql.Append("WHERE UserID=@UserID");
            // @UserID is bound only for the WHERE clause; UserID is not in the SET list, so the
            // key itself never changes.
            List<SqlParameter> parm = new List<SqlParameter>(){
                new SqlParameter("@UserID",usersEntity.UserID),
                new SqlParameter("@GroupID",usersEntity.GroupID),
                new SqlParameter("@UserName",usersEntity.UserName),
                new SqlParameter("@UserType",usersEntity.UserType),
                new SqlParameter("@UserEmail",usersEntity.UserEmail),
                new SqlParameter("@AddDate",usersEntity.AddDate),
                new SqlParameter("@UpdateDate",usersEntity.UpdateDate),
                new SqlParameter("@TotalJobs",usersEntity.TotalJobs),
                new SqlParameter("@TotalPages",usersEntity.TotalPages),
                new SqlParameter("@TotalCost",usersEntity.TotalCost),
                new SqlParameter("@CurrentQuota",usersEntity.CurrentQuota),
                new SqlParameter("@QuotaLastUpdate",usersEntity.QuotaLastUpdate),
                new SqlParameter("@IsDeleted",usersEntity.IsDeleted),
                new SqlParameter("@IsMonitored",usersEntity.IsMonitored),
                new SqlParameter("@ConfigID",usersEntity.ConfigID),
                new SqlParameter("@UserFullName",usersEntity.UserFullName),
                new SqlParameter("@IsSaveImg",usersEntity.IsSaveImg),
                new SqlParameter("@IsManualAudit",usersEntity.IsManualAudit),
                new SqlParameter("@ClientLanguage",usersEntity.ClientLanguage),
                new SqlParameter("@UserPassword",usersEntity.UserPassword),
                new SqlParameter("@IsClientAudit",usersEntity.IsClientAudit),
                new SqlParameter("@LoginTimes",usersEntity.LoginTimes),
                new SqlParameter("@LoginIP",usersEntity.LoginIP),
                new SqlParameter("@LoginDttm",usersEntity.LoginDttm),
                new SqlParameter("@SiteID",usersEntity.SiteID),
                new SqlParameter("@UpdateBy",usersEntity.UpdateBy),
                new SqlParameter("@UpdateIP",usersEntity.UpdateIP),
                new SqlParameter("@UpdateDttm",usersEntity.UpdateDttm),
                new SqlParameter("@CardID",usersEntity.CardID),
                new SqlParameter("@IDNumber",usersEntity.IDNumber),
                new SqlParameter("@MFPLoginID",usersEntity.MFPLoginID),
                new SqlParameter("@CurrentColorPrintQuota",usersEntity.CurrentColorPrintQuota),
                new SqlParameter("@CurrentMonoPrintQuota",usersEntity.CurrentMonoPrintQuota),
                new SqlParameter("@CurrentColorCopyQuota",usersEntity.CurrentColorCopyQuota),
                new SqlParameter("@CurrentMonoCopyQuota",usersEntity.CurrentMonoCopyQuota),
                new SqlParameter("@IsReceiveNotify",usersEntity.IsReceiveNotify),
                new SqlParameter("@IsCardAudit",usersEntity.IsCardAudit),
                new SqlParameter("@IsFollowMe",usersEntity.IsFollowMe),
                 new SqlParameter("@IsAudit",usersEntity.IsAudit) };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr)) {
                // The affected-row count from ExecuteNonQuery is passed through Convert.ToInt32
                // and returned to the caller.
                return Convert.ToInt32( SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parm.ToArray()));
            }

        }

        /// <summary>
        /// Removes the row permanently rather than marking IsDeleted, so the user cannot be brought
        /// back through this class. The affected-row count is discarded, so deleting an ID that
        /// does not exist finishes without any signal.
        /// </summary>
        public void DeleteUser(int id) {
            
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM Users ");
            // There is no IsDeleted condition, so rows already marked deleted are removed as well.
            strSql.Append("WHERE UserID=@UserID ");

            SqlParameter param = new SqlParameter("@UserID", id);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr)) {
                // Only the single @UserID parameter is bound, matching the one placeholder in the
                // DELETE text.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), param);
            }
        }
        #endregion
    }

}
