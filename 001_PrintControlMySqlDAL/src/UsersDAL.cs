/*
 * Reads and writes rows of the Users table over ODBC, turning each row into a UsersEntity and each
 * entity back into statement parameters. The four readers share one 39-column SELECT list and map
 * it by ordinal. They replace SQL NULLs with 0, an empty string or 1 January 1900, and they return
 * only rows whose IsDeleted flag is 'N'. Most methods open their own connection from
 * OdbcHelper.ConnStr and dispose it before returning, while one GetUserByName overload runs on a
 * connection the caller owns. Every statement uses positional ? placeholders, so each parameter
 * list must follow its column order exactly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Linq;
using System.Text;
using PrintControl.DAL;
using PrintControl.Entity;
using PrintControl.Common;

namespace PrintControl.MySqlDAL
{
    /// <summary>
    /// 数据访问类:UsersDAL
    /// </summary>
    public class UsersDAL : IUsersDAL
    {
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <returns></returns>
        public List<UsersEntity> GetUsers()
        {
            // The query is built in pieces, and the pieces must join with a space or comma between
            // them, because each Append ends with the separator the next keyword needs.
            StringBuilder strSql = new StringBuilder();
            // The column order of this SELECT list fixes the ordinals 0 to 37 read below, so a new
            // column has to go at the end of the list, or every later ordinal in the mapping has
            // to shift with it.
            strSql.Append("SELECT UserID,GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe ");
            // IsAudit is appended after IsFollowMe, which gives it ordinal 38, the last index the
            // mapping reads; the list therefore has 39 columns.
            strSql.Append(",IsAudit ");
            // The leading comma on the previous piece and the trailing space here keep the column
            // list and the FROM clause apart in the final text.
            strSql.Append("From Users ");
            // Only rows whose IsDeleted is exactly 'N' come back; a row flagged with any other
            // value, or with IsDeleted NULL, fails the comparison and is left out of the list.
            strSql.Append("WHERE IsDeleted='N' ");

            // The list starts empty, so a table with no undeleted rows yields an empty list rather
            // than null, and callers can iterate the result without a null check.
            List<UsersEntity> UsersEntities = new List<UsersEntity>();
            // The using block disposes the connection when the loop finishes, and also when a read
            // or a conversion throws partway through.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // No parameters are passed because this statement has no placeholders; the filter
                // value 'N' is part of the SQL text itself.
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                // Each Read moves to the next row and returns false once the rows run out, which
                // ends the loop; with no rows the body never runs.
                while (dr.Read())
                {
                    UsersEntity usersEntity = new UsersEntity
                    {
                        UserID = (dr.IsDBNull(0) ? 0 : dr.GetInt32(0)),
                        GroupID = (dr.IsDBNull(1) ? 0 : dr.GetInt32(1)),
                        UserName = (dr.IsDBNull(2) ? (string.Empty) : dr.GetString(2)),
                        UserType = (dr.IsDBNull(3) ? (string.Empty) : dr.GetString(3)),
                        UserEmail = (dr.IsDBNull(4) ? (string.Empty) : dr.GetString(4)),
                        AddDate = (dr.IsDBNull(5) ? new DateTime(1900, 1, 1) : dr.GetDateTime(5)),
                        UpdateDate = (dr.IsDBNull(6) ? new DateTime(1900, 1, 1) : dr.GetDateTime(6)),
                        TotalJobs = (dr.IsDBNull(7) ? 0 : Convert.ToDouble(dr.GetValue(7))),
                        TotalPages = (dr.IsDBNull(8) ? 0 : Convert.ToDouble(dr.GetValue(8))),
                        TotalCost = (dr.IsDBNull(9) ? 0 : Convert.ToDouble(dr.GetValue(9))),
                        CurrentQuota = (dr.IsDBNull(10) ? 0 : Convert.ToDouble(dr.GetValue(10))),
                        QuotaLastUpdate = (dr.IsDBNull(11) ? new DateTime(1900, 1, 1) : dr.GetDateTime(11)),
                        IsDeleted = (dr.IsDBNull(12) ? (string.Empty) : dr.GetString(12)),
                        IsMonitored = (dr.IsDBNull(13) ? (string.Empty) : dr.GetString(13)),
                        ConfigID = (dr.IsDBNull(14) ? 0 : dr.GetInt32(14)),
                        UserFullName = (dr.IsDBNull(15) ? (string.Empty) : dr.GetString(15)),
                        IsSaveImg = (dr.IsDBNull(16) ? (string.Empty) : dr.GetString(16)),
                        IsManualAudit = (dr.IsDBNull(17) ? (string.Empty) : dr.GetString(17)),
                        ClientLanguage = (dr.IsDBNull(18) ? (string.Empty) : dr.GetString(18)),
                        UserPassword = (dr.IsDBNull(19) ? (string.Empty) : dr.GetString(19)),
                        IsClientAudit = (dr.IsDBNull(20) ? (string.Empty) : dr.GetString(20)),
                        LoginTimes = (dr.IsDBNull(21) ? 0 : dr.GetInt32(21)),
                        LoginIP = (dr.IsDBNull(22) ? (string.Empty) : dr.GetString(22)),
                        LoginDttm = (dr.IsDBNull(23) ? new DateTime(1900, 1, 1) : dr.GetDateTime(23)),
                        SiteID = (dr.IsDBNull(24) ? (string.Empty) : dr.GetString(24)),
                        UpdateBy = (dr.IsDBNull(25) ? (string.Empty) : dr.GetString(25)),
                        UpdateIP = (dr.IsDBNull(26) ? (string.Empty) : dr.GetString(26)),
                        UpdateDttm = (dr.IsDBNull(27) ? new DateTime(1900, 1, 1) : dr.GetDateTime(27)),
                        CardID = (dr.IsDBNull(28) ? (string.Empty) : dr.GetString(28)),
                        IDNumber = (dr.IsDBNull(29) ? 0 : dr.GetInt32(29)),
                        MFPLoginID = (dr.IsDBNull(30) ? (string.Empty) : dr.GetString(30)),
                        CurrentColorPrintQuota = (dr.IsDBNull(31) ? 0 : Convert.ToDouble(dr.GetValue(31))),
                        CurrentMonoPrintQuota = (dr.IsDBNull(32) ? 0 : Convert.ToDouble(dr.GetValue(32))),
                        CurrentColorCopyQuota = (dr.IsDBNull(33) ? 0 : Convert.ToDouble(dr.GetValue(33))),
                        CurrentMonoCopyQuota = (dr.IsDBNull(34) ? 0 : Convert.ToDouble(dr.GetValue(34))),
                        IsReceiveNotify = (dr.IsDBNull(35) ? (string.Empty) : dr.GetString(35)),
                        IsCardAudit = (dr.IsDBNull(36) ? (string.Empty) : dr.GetString(36)),
                        IsFollowMe = (dr.IsDBNull(37) ? (string.Empty) : dr.GetString(37)),
                        IsAudit = (dr.IsDBNull(38) ? (string.Empty) : dr.GetString(38)),
                    };
                    // Rows are added in the order the database returns them; the query has no
                    // ORDER BY, so that order is not fixed between calls.
                    UsersEntities.Add(usersEntity);
                }
            }
            // The entities carry values already read out of the reader, so they stay usable after
            // the connection has been disposed.
            return UsersEntities;
        }

        /// <summary>
        /// 根据ID获取用户信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public UsersEntity GetUserByID(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // This is the same 39-column list as GetUsers, and the ordinal mapping below depends
            // on it, so a change to the columns must be made in all four readers together.
            strSql.Append("SELECT UserID,GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe ");
            strSql.Append(",IsAudit ");
            strSql.Append("From Users ");
            // The single ? is bound from parm. IsDeleted='N' still applies, so an id whose row is
            // flagged deleted gives null exactly as an unknown id does.
            strSql.Append("WHERE IsDeleted='N' AND UserID=? ");

            // ODBC binds ? placeholders by position, not by name; "?UserID" is only a label, and
            // the id argument is the value sent.
            OdbcParameter parm = new OdbcParameter("?UserID", id);
            // Stays null unless a row is read, which is how the method reports that no user was
            // found.
            UsersEntity usersEntity = null;
            // The connection is opened for this lookup only and disposed when the block ends.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The id travels as a parameter value rather than being joined into the SQL text,
                // so the statement text is the same for every id.
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), parm);
                // An if rather than a while: at most one row is mapped, and any further rows the
                // reader holds are ignored.
                if (dr.Read())
                {
                    // The mapping is ordinal for ordinal the same as in GetUsers, with the same
                    // NULL defaults and the same type rules.
                    usersEntity = new UsersEntity
                    {

                        UserID = (dr.IsDBNull(0) ? 0 : dr.GetInt32(0)),
                        GroupID = (dr.IsDBNull(1) ? 0 : dr.GetInt32(1)),
                        UserName = (dr.IsDBNull(2) ? (string.Empty) : dr.GetString(2)),
                        UserType = (dr.IsDBNull(3) ? (string.Empty) : dr.GetString(3)),
                        UserEmail = (dr.IsDBNull(4) ? (string.Empty) : dr.GetString(4)),
                        AddDate = (dr.IsDBNull(5) ? new DateTime(1900, 1, 1) : dr.GetDateTime(5)),
                        UpdateDate = (dr.IsDBNull(6) ? new DateTime(1900, 1, 1) : dr.GetDateTime(6)),
                        TotalJobs = (dr.IsDBNull(7) ? 0 : Convert.ToDouble(dr.GetValue(7))),
                        TotalPages = (dr.IsDBNull(8) ? 0 : Convert.ToDouble(dr.GetValue(8))),
                        TotalCost = (dr.IsDBNull(9) ? 0 : Convert.ToDouble(dr.GetValue(9))),
                        CurrentQuota = (dr.IsDBNull(10) ? 0 : Convert.ToDouble(dr.GetValue(10))),
                        QuotaLastUpdate = (dr.IsDBNull(11) ? new DateTime(1900, 1, 1) : dr.GetDateTime(11)),
                        IsDeleted = (dr.IsDBNull(12) ? (string.Empty) : dr.GetString(12)),
                        IsMonitored = (dr.IsDBNull(13) ? (string.Empty) : dr.GetString(13)),
                        ConfigID = (dr.IsDBNull(14) ? 0 : dr.GetInt32(14)),
                        UserFullName = (dr.IsDBNull(15) ? (string.Empty) : dr.GetString(15)),
                        IsSaveImg = (dr.IsDBNull(16) ? (string.Empty) : dr.GetString(16)),
                        IsManualAudit = (dr.IsDBNull(17) ? (string.Empty) : dr.GetString(17)),
                        ClientLanguage = (dr.IsDBNull(18) ? (string.Empty) : dr.GetString(18)),
                        UserPassword = (dr.IsDBNull(19) ? (string.Empty) : dr.GetString(19)),
                        IsClientAudit = (dr.IsDBNull(20) ? (string.Empty) : dr.GetString(20)),
                        LoginTimes = (dr.IsDBNull(21) ? 0 : dr.GetInt32(21)),
                        LoginIP = (dr.IsDBNull(22) ? (string.Empty) : dr.GetString(22)),
                        LoginDttm = (dr.IsDBNull(23) ? new DateTime(1900, 1, 1) : dr.GetDateTime(23)),
                        SiteID = (dr.IsDBNull(24) ? (string.Empty) : dr.GetString(24)),
                        UpdateBy = (dr.IsDBNull(25) ? (string.Empty) : dr.GetString(25)),
                        UpdateIP = (dr.IsDBNull(26) ? (string.Empty) : dr.GetString(26)),
                        UpdateDttm = (dr.IsDBNull(27) ? new DateTime(1900, 1, 1) : dr.GetDateTime(27)),
                        CardID = (dr.IsDBNull(28) ? (string.Empty) : dr.GetString(28)),
                        IDNumber = (dr.IsDBNull(29) ? 0 : dr.GetInt32(29)),
                        MFPLoginID = (dr.IsDBNull(30) ? (string.Empty) : dr.GetString(30)),
                        CurrentColorPrintQuota = (dr.IsDBNull(31) ? 0 : Convert.ToDouble(dr.GetValue(31))),
                        CurrentMonoPrintQuota = (dr.IsDBNull(32) ? 0 : Convert.ToDouble(dr.GetValue(32))),
                        CurrentColorCopyQuota = (dr.IsDBNull(33) ? 0 : Convert.ToDouble(dr.GetValue(33))),
                        CurrentMonoCopyQuota = (dr.IsDBNull(34) ? 0 : Convert.ToDouble(dr.GetValue(34))),
                        IsReceiveNotify = (dr.IsDBNull(35) ? (string.Empty) : dr.GetString(35)),
                        IsCardAudit = (dr.IsDBNull(36) ? (string.Empty) : dr.GetString(36)),
                        IsFollowMe = (dr.IsDBNull(37) ? (string.Empty) : dr.GetString(37)),
                        IsAudit = (dr.IsDBNull(38) ? (string.Empty) : dr.GetString(38)),
                    };
                }
            }
            // The result is either a fully mapped entity or null; no partly filled entity is ever
            // returned.
            return usersEntity;
        }

        /// <summary>
        /// 根据Name获取用户信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public UsersEntity GetUserByName(string name)
        {
            StringBuilder strSql = new StringBuilder();
            // This is the shared 39-column list again; the ordinals read below match its
            // positions.
            strSql.Append("SELECT UserID,GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe ");
            strSql.Append(",IsAudit ");
            strSql.Append("From Users ");
            // Matches on UserName with the same deleted-flag filter. Whether the match ignores
            // letter case is decided by the column's collation in the database, not by this code.
            strSql.Append("WHERE IsDeleted='N' AND UserName=? ");

            // The name is bound as a parameter, so quotes or other SQL characters inside it are
            // sent as data and do not change the statement.
            OdbcParameter parm = new OdbcParameter("?UserName", name);
            // Stays null when no undeleted user has this name.
            UsersEntity usersEntity = null;
            // The connection is opened for this lookup only and disposed when the block ends.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), parm);
                // If several undeleted rows share the name, only the first row returned is mapped,
                // and with no ORDER BY which row comes first is not fixed.
                if (dr.Read())
                {
                    // The mapping is identical to the other readers, so the ordinals here must
                    // change together with theirs.
                    usersEntity = new UsersEntity
                    {

                        UserID = (dr.IsDBNull(0) ? 0 : dr.GetInt32(0)),
                        GroupID = (dr.IsDBNull(1) ? 0 : dr.GetInt32(1)),
                        UserName = (dr.IsDBNull(2) ? (string.Empty) : dr.GetString(2)),
                        UserType = (dr.IsDBNull(3) ? (string.Empty) : dr.GetString(3)),
                        UserEmail = (dr.IsDBNull(4) ? (string.Empty) : dr.GetString(4)),
                        AddDate = (dr.IsDBNull(5) ? new DateTime(1900, 1, 1) : dr.GetDateTime(5)),
                        UpdateDate = (dr.IsDBNull(6) ? new DateTime(1900, 1, 1) : dr.GetDateTime(6)),
                        TotalJobs = (dr.IsDBNull(7) ? 0 : Convert.ToDouble(dr.GetValue(7))),
                        TotalPages = (dr.IsDBNull(8) ? 0 : Convert.ToDouble(dr.GetValue(8))),
                        TotalCost = (dr.IsDBNull(9) ? 0 : Convert.ToDouble(dr.GetValue(9))),
                        CurrentQuota = (dr.IsDBNull(10) ? 0 : Convert.ToDouble(dr.GetValue(10))),
                        QuotaLastUpdate = (dr.IsDBNull(11) ? new DateTime(1900, 1, 1) : dr.GetDateTime(11)),
                        IsDeleted = (dr.IsDBNull(12) ? (string.Empty) : dr.GetString(12)),
                        IsMonitored = (dr.IsDBNull(13) ? (string.Empty) : dr.GetString(13)),
                        ConfigID = (dr.IsDBNull(14) ? 0 : dr.GetInt32(14)),
                        UserFullName = (dr.IsDBNull(15) ? (string.Empty) : dr.GetString(15)),
                        IsSaveImg = (dr.IsDBNull(16) ? (string.Empty) : dr.GetString(16)),
                        IsManualAudit = (dr.IsDBNull(17) ? (string.Empty) : dr.GetString(17)),
                        ClientLanguage = (dr.IsDBNull(18) ? (string.Empty) : dr.GetString(18)),
                        UserPassword = (dr.IsDBNull(19) ? (string.Empty) : dr.GetString(19)),
                        IsClientAudit = (dr.IsDBNull(20) ? (string.Empty) : dr.GetString(20)),
                        LoginTimes = (dr.IsDBNull(21) ? 0 : dr.GetInt32(21)),
                        LoginIP = (dr.IsDBNull(22) ? (string.Empty) : dr.GetString(22)),
                        LoginDttm = (dr.IsDBNull(23) ? new DateTime(1900, 1, 1) : dr.GetDateTime(23)),
                        SiteID = (dr.IsDBNull(24) ? (string.Empty) : dr.GetString(24)),
                        UpdateBy = (dr.IsDBNull(25) ? (string.Empty) : dr.GetString(25)),
                        UpdateIP = (dr.IsDBNull(26) ? (string.Empty) : dr.GetString(26)),
                        UpdateDttm = (dr.IsDBNull(27) ? new DateTime(1900, 1, 1) : dr.GetDateTime(27)),
                        CardID = (dr.IsDBNull(28) ? (string.Empty) : dr.GetString(28)),
                        IDNumber = (dr.IsDBNull(29) ? 0 : dr.GetInt32(29)),
                        MFPLoginID = (dr.IsDBNull(30) ? (string.Empty) : dr.GetString(30)),
                        CurrentColorPrintQuota = (dr.IsDBNull(31) ? 0 : Convert.ToDouble(dr.GetValue(31))),
                        CurrentMonoPrintQuota = (dr.IsDBNull(32) ? 0 : Convert.ToDouble(dr.GetValue(32))),
                        CurrentColorCopyQuota = (dr.IsDBNull(33) ? 0 : Convert.ToDouble(dr.GetValue(33))),
                        CurrentMonoCopyQuota = (dr.IsDBNull(34) ? 0 : Convert.ToDouble(dr.GetValue(34))),
                        IsReceiveNotify = (dr.IsDBNull(35) ? (string.Empty) : dr.GetString(35)),
                        IsCardAudit = (dr.IsDBNull(36) ? (string.Empty) : dr.GetString(36)),
                        IsFollowMe = (dr.IsDBNull(37) ? (string.Empty) : dr.GetString(37)),
                        IsAudit = (dr.IsDBNull(38) ? (string.Empty) : dr.GetString(38)),
                    };
                }
            }
            // Returns null when nothing matched and an entity otherwise, the same contract as
            // GetUserByID.
            return usersEntity;
        }

        /// <summary>
        /// 根据Name获取用户信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public UsersEntity GetUserByName(string name,DbConnection conn)
        {
            StringBuilder strSql = new StringBuilder();
            // This overload uses the same query and mapping as the other GetUserByName, but it
            // runs on the caller's connection, so the lookup can sit among the caller's other
            // statements on that one connection.
            strSql.Append("SELECT UserID,GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe ");
            strSql.Append(",IsAudit ");
            strSql.Append("From Users ");
            strSql.Append("WHERE IsDeleted='N' AND UserName=? ");

            // The binding is positional, exactly as in the other overload.
            OdbcParameter parm = new OdbcParameter("?UserName", name);
            UsersEntity usersEntity = null;
            // The DbConnection is cast to OdbcConnection, so passing another provider's connection
            // throws InvalidCastException before any query runs. There is no using block here: the
            // connection belongs to the caller and is not disposed by this method.
            OdbcDataReader dr = OdbcHelper.ExecuteReader((OdbcConnection)conn, CommandType.Text, strSql.ToString(), parm);
            // Only the first matching row is mapped, as in the other overload.
            if (dr.Read())
            {
                // The mapping is identical to the other readers.
                usersEntity = new UsersEntity
                {

                    UserID = (dr.IsDBNull(0) ? 0 : dr.GetInt32(0)),
                    GroupID = (dr.IsDBNull(1) ? 0 : dr.GetInt32(1)),
                    UserName = (dr.IsDBNull(2) ? (string.Empty) : dr.GetString(2)),
                    UserType = (dr.IsDBNull(3) ? (string.Empty) : dr.GetString(3)),
                    UserEmail = (dr.IsDBNull(4) ? (string.Empty) : dr.GetString(4)),
                    AddDate = (dr.IsDBNull(5) ? new DateTime(1900, 1, 1) : dr.GetDateTime(5)),
                    UpdateDate = (dr.IsDBNull(6) ? new DateTime(1900, 1, 1) : dr.GetDateTime(6)),
                    TotalJobs = (dr.IsDBNull(7) ? 0 : Convert.ToDouble(dr.GetValue(7))),
                    TotalPages = (dr.IsDBNull(8) ? 0 : Convert.ToDouble(dr.GetValue(8))),
                    TotalCost = (dr.IsDBNull(9) ? 0 : Convert.ToDouble(dr.GetValue(9))),
                    CurrentQuota = (dr.IsDBNull(10) ? 0 : Convert.ToDouble(dr.GetValue(10))),
                    QuotaLastUpdate = (dr.IsDBNull(11) ? new DateTime(1900, 1, 1) : dr.GetDateTime(11)),
                    IsDeleted = (dr.IsDBNull(12) ? (string.Empty) : dr.GetString(12)),
                    IsMonitored = (dr.IsDBNull(13) ? (string.Empty) : dr.GetString(13)),
                    ConfigID = (dr.IsDBNull(14) ? 0 : dr.GetInt32(14)),
                    UserFullName = (dr.IsDBNull(15) ? (string.Empty) : dr.GetString(15)),
                    IsSaveImg = (dr.IsDBNull(16) ? (string.Empty) : dr.GetString(16)),
                    IsManualAudit = (dr.IsDBNull(17) ? (string.Empty) : dr.GetString(17)),
                    ClientLanguage = (dr.IsDBNull(18) ? (string.Empty) : dr.GetString(18)),
                    UserPassword = (dr.IsDBNull(19) ? (string.Empty) : dr.GetString(19)),
                    IsClientAudit = (dr.IsDBNull(20) ? (string.Empty) : dr.GetString(20)),
                    LoginTimes = (dr.IsDBNull(21) ? 0 : dr.GetInt32(21)),
                    LoginIP = (dr.IsDBNull(22) ? (string.Empty) : dr.GetString(22)),
                    LoginDttm = (dr.IsDBNull(23) ? new DateTime(1900, 1, 1) : dr.GetDateTime(23)),
                    SiteID = (dr.IsDBNull(24) ? (string.Empty) : dr.GetString(24)),
                    UpdateBy = (dr.IsDBNull(25) ? (string.Empty) : dr.GetString(25)),
                    UpdateIP = (dr.IsDBNull(26) ? (string.Empty) : dr.GetString(26)),
                    UpdateDttm = (dr.IsDBNull(27) ? new DateTime(1900, 1, 1) : dr.GetDateTime(27)),
                    CardID = (dr.IsDBNull(28) ? (string.Empty) : dr.GetString(28)),
                    IDNumber = (dr.IsDBNull(29) ? 0 : dr.GetInt32(29)),
                    MFPLoginID = (dr.IsDBNull(30) ? (string.Empty) : dr.GetString(30)),
                    CurrentColorPrintQuota = (dr.IsDBNull(31) ? 0 : Convert.ToDouble(dr.GetValue(31))),
                    CurrentMonoPrintQuota = (dr.IsDBNull(32) ? 0 : Convert.ToDouble(dr.GetValue(32))),
                    CurrentColorCopyQuota = (dr.IsDBNull(33) ? 0 : Convert.ToDouble(dr.GetValue(33))),
                    CurrentMonoCopyQuota = (dr.IsDBNull(34) ? 0 : Convert.ToDouble(dr.GetValue(34))),
                    IsReceiveNotify = (dr.IsDBNull(35) ? (string.Empty) : dr.GetString(35)),
                    IsCardAudit = (dr.IsDBNull(36) ? (string.Empty) : dr.GetString(36)),
                    IsFollowMe = (dr.IsDBNull(37) ? (string.Empty) : dr.GetString(37)),
                    IsAudit = (dr.IsDBNull(38) ? (string.Empty) : dr.GetString(38)),
                };
            }
            // The reader is closed explicitly because nothing here disposes the connection;
            // closing it frees the caller's connection for the next command the caller sends.
            dr.Close();
            // Returns null when no undeleted user has the name, as the other overload does.
            return usersEntity;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="usersEntity"></param>
        /// <returns></returns>
        public int InsertUser(UsersEntity usersEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO Users ");
            // UserID is absent from the column list. The database assigns it, and the method reads
            // it back after the insert. The 38 columns listed here, the placeholders in VALUES and
            // the entries in parms below must all stay in the same order and the same count.
            strSql.Append("(GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe,IsAudit) ");
            strSql.Append("VALUES ");
            // Each placeholder is bound by position to the entry of parms at the same index.
            strSql.Append("(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ");

            // The list is built in the exact column order of the INSERT, and the names are labels
            // only. Swapping two entries would write each value into the other's column whenever
            // the types convert. Every property is sent as it stands on the entity, so a date left
            // at 1900-01-01 or a string left empty is stored as that value and is not turned into
            // NULL.
            List<OdbcParameter> parms = new List<OdbcParameter>{
										new OdbcParameter("?GroupID"                                               ,usersEntity.GroupID),
										new OdbcParameter("?UserName"                                              ,usersEntity.UserName),
										new OdbcParameter("?UserType"                                              ,usersEntity.UserType),
										new OdbcParameter("?UserEmail"                                             ,usersEntity.UserEmail),
										new OdbcParameter("?AddDate"                                               ,usersEntity.AddDate),
										new OdbcParameter("?UpdateDate"                                            ,usersEntity.UpdateDate),
										new OdbcParameter("?TotalJobs"                                             ,usersEntity.TotalJobs),
										new OdbcParameter("?TotalPages"                                            ,usersEntity.TotalPages),
										new OdbcParameter("?TotalCost"                                             ,usersEntity.TotalCost),
										new OdbcParameter("?CurrentQuota"                                          ,usersEntity.CurrentQuota),
										new OdbcParameter("?QuotaLastUpdate"                                       ,usersEntity.QuotaLastUpdate),
										new OdbcParameter("?IsDeleted"                                             ,usersEntity.IsDeleted),
										new OdbcParameter("?IsMonitored"                                           ,usersEntity.IsMonitored),
										new OdbcParameter("?ConfigID"                                              ,usersEntity.ConfigID),
										new OdbcParameter("?UserFullName"                                          ,usersEntity.UserFullName),
										new OdbcParameter("?IsSaveImg"                                             ,usersEntity.IsSaveImg),
										new OdbcParameter("?IsManualAudit"                                         ,usersEntity.IsManualAudit),
										new OdbcParameter("?ClientLanguage"                                        ,usersEntity.ClientLanguage),
										new OdbcParameter("?UserPassword"                                          ,usersEntity.UserPassword),
										new OdbcParameter("?IsClientAudit"                                         ,usersEntity.IsClientAudit),
										new OdbcParameter("?LoginTimes"                                            ,usersEntity.LoginTimes),
										new OdbcParameter("?LoginIP"                                               ,usersEntity.LoginIP),
										new OdbcParameter("?LoginDttm"                                             ,usersEntity.LoginDttm),
										new OdbcParameter("?SiteID"                                                ,usersEntity.SiteID),
										new OdbcParameter("?UpdateBy"                                              ,usersEntity.UpdateBy),
										new OdbcParameter("?UpdateIP"                                              ,usersEntity.UpdateIP),
										new OdbcParameter("?UpdateDttm"                                            ,usersEntity.UpdateDttm),
										new OdbcParameter("?CardID"                                                ,usersEntity.CardID),
										new OdbcParameter("?IDNumber"                                              ,usersEntity.IDNumber),
										new OdbcParameter("?MFPLoginID"                                            ,usersEntity.MFPLoginID),
										new OdbcParameter("?CurrentColorPrintQuota"                                ,usersEntity.CurrentColorPrintQuota),
										new OdbcParameter("?CurrentMonoPrintQuota"                                 ,usersEntity.CurrentMonoPrintQuota),
										new OdbcParameter("?CurrentColorCopyQuota"                                 ,usersEntity.CurrentColorCopyQuota),
										new OdbcParameter("?CurrentMonoCopyQuota"                                  ,usersEntity.CurrentMonoCopyQuota),
										new OdbcParameter("?IsReceiveNotify"                                       ,usersEntity.IsReceiveNotify),
                                        new OdbcParameter("?IsCardAudit"                                           ,usersEntity.IsCardAudit),
										new OdbcParameter("?IsFollowMe"                                            ,usersEntity.IsFollowMe),
										new OdbcParameter("?IsAudit"                                               ,usersEntity.IsAudit)
										};

            // Both statements must run on this one connection, because MySQL's LAST_INSERT_ID
            // reports the id generated on the current connection; read through a new connection,
            // it would not give this row's id.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The insert runs first, then the UserID assigned in this same session is read
                // back and converted with Convert.ToInt32.
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(),parms.ToArray());
                // Convert.ToInt32 accepts whatever numeric type the driver returns for the scalar,
                // but an id above Int32.MaxValue would throw OverflowException here even though
                // the row has already been inserted.
                int obj = Convert.ToInt32(OdbcHelper.ExecuteScalar(conn, CommandType.Text, "SELECT LAST_INSERT_ID()"));
                // The value is returned from inside the using block, and the connection is still
                // disposed on the way out.
                return obj;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="usersEntity"></param>
        /// <returns></returns>
        public int UpdateUser(UsersEntity usersEntity)
        {
            StringBuilder strSql = new StringBuilder();
            // Every column except UserID is overwritten, so the entity passed in must carry
            // complete current values, such as one loaded by GetUserByID. For example, a user
            // whose AddDate was NULL is loaded with 1900-01-01 on the entity, and this update
            // writes that date back in place of the NULL.
            strSql.Append("UPDATE Users SET ");
            strSql.Append("GroupID=?,");
            strSql.Append("UserName=?,");
            strSql.Append("UserType=?,");
            strSql.Append("UserEmail=?,");
            strSql.Append("AddDate=?,");
            strSql.Append("UpdateDate=?,");
            strSql.Append("TotalJobs=?,");
            strSql.Append("TotalPages=?,");
            strSql.Append("TotalCost=?,");
            strSql.Append("CurrentQuota=?,");
            strSql.Append("QuotaLastUpdate=?,");
            strSql.Append("IsDeleted=?,");
            strSql.Append("IsMonitored=?,");
            strSql.Append("ConfigID=?,");
            strSql.Append("UserFullName=?,");
            strSql.Append("IsSaveImg=?,");
            strSql.Append("IsManualAudit=?,");
            strSql.Append("ClientLanguage=?,");
            strSql.Append("UserPassword=?,");
            strSql.Append("IsClientAudit=?,");
            strSql.Append("LoginTimes=?,");
            strSql.Append("LoginIP=?,");
            strSql.Append("LoginDttm=?,");
            strSql.Append("SiteID=?,");
            strSql.Append("UpdateBy=?,");
            strSql.Append("UpdateIP=?,");
            strSql.Append("UpdateDttm=?,");
            strSql.Append("CardID=?,");
            strSql.Append("IDNumber=?,");
            strSql.Append("MFPLoginID=?,");
            strSql.Append("CurrentColorPrintQuota=?,");
            strSql.Append("CurrentMonoPrintQuota=?,");
            strSql.Append("CurrentColorCopyQuota=?,");
            strSql.Append("CurrentMonoCopyQuota=?,");
            // The trailing space after the comma here and on the next line is harmless inside the
            // SET list.
            strSql.Append("IsReceiveNotify=?, ");
            strSql.Append("IsCardAudit=?, ");
            strSql.Append("IsFollowMe=?,");
            // IsAudit is the last SET column, so its placeholder is the 38th, and the WHERE
            // placeholder after it is the 39th.
            strSql.Append("IsAudit=? ");
            // There is no IsDeleted filter here, so a row flagged deleted is still updated when
            // its UserID matches. Setting IsDeleted to anything other than 'N' through this method
            // hides the row from all four readers.
            strSql.Append("WHERE UserID=? ");
            // The entries follow the order of the SET list, with UserID appended last because the
            // WHERE placeholder comes after all 38 SET placeholders. If UserID were moved to the
            // front, the id would be bound to GroupID and every other value would shift one
            // column.
            List<OdbcParameter> parms = new List<OdbcParameter>{
										new OdbcParameter("?GroupID"                                               ,usersEntity.GroupID),
										new OdbcParameter("?UserName"                                              ,usersEntity.UserName),
										new OdbcParameter("?UserType"                                              ,usersEntity.UserType),
										new OdbcParameter("?UserEmail"                                             ,usersEntity.UserEmail),
										new OdbcParameter("?AddDate"                                               ,usersEntity.AddDate),
										new OdbcParameter("?UpdateDate"                                            ,usersEntity.UpdateDate),
										new OdbcParameter("?TotalJobs"                                             ,usersEntity.TotalJobs),
										new OdbcParameter("?TotalPages"                                            ,usersEntity.TotalPages),
										new OdbcParameter("?TotalCost"                                             ,usersEntity.TotalCost),
										new OdbcParameter("?CurrentQuota"                                          ,usersEntity.CurrentQuota),
										new OdbcParameter("?QuotaLastUpdate"                                       ,usersEntity.QuotaLastUpdate),
										new OdbcParameter("?IsDeleted"                                             ,usersEntity.IsDeleted),
										new OdbcParameter("?IsMonitored"                                           ,usersEntity.IsMonitored),
										new OdbcParameter("?ConfigID"                                              ,usersEntity.ConfigID),
										new OdbcParameter("?UserFullName"                                          ,usersEntity.UserFullName),
										new OdbcParameter("?IsSaveImg"                                             ,usersEntity.IsSaveImg),
										new OdbcParameter("?IsManualAudit"                                         ,usersEntity.IsManualAudit),
										new OdbcParameter("?ClientLanguage"                                        ,usersEntity.ClientLanguage),
										new OdbcParameter("?UserPassword"                                          ,usersEntity.UserPassword),
										new OdbcParameter("?IsClientAudit"                                         ,usersEntity.IsClientAudit),
										new OdbcParameter("?LoginTimes"                                            ,usersEntity.LoginTimes),
										new OdbcParameter("?LoginIP"                                               ,usersEntity.LoginIP),
										new OdbcParameter("?LoginDttm"                                             ,usersEntity.LoginDttm),
										new OdbcParameter("?SiteID"                                                ,usersEntity.SiteID),
										new OdbcParameter("?UpdateBy"                                              ,usersEntity.UpdateBy),
										new OdbcParameter("?UpdateIP"                                              ,usersEntity.UpdateIP),
										new OdbcParameter("?UpdateDttm"                                            ,usersEntity.UpdateDttm),
										new OdbcParameter("?CardID"                                                ,usersEntity.CardID),
										new OdbcParameter("?IDNumber"                                              ,usersEntity.IDNumber),
										new OdbcParameter("?MFPLoginID"                                            ,usersEntity.MFPLoginID),
										new OdbcParameter("?CurrentColorPrintQuota"                                ,usersEntity.CurrentColorPrintQuota),
										new OdbcParameter("?CurrentMonoPrintQuota"                                 ,usersEntity.CurrentMonoPrintQuota),
										new OdbcParameter("?CurrentColorCopyQuota"                                 ,usersEntity.CurrentColorCopyQuota),
										new OdbcParameter("?CurrentMonoCopyQuota"                                  ,usersEntity.CurrentMonoCopyQuota),
										new OdbcParameter("?IsReceiveNotify"                                       ,usersEntity.IsReceiveNotify),
                                        new OdbcParameter("?IsCardAudit"                                           ,usersEntity.IsCardAudit),
										new OdbcParameter("?IsFollowMe"                                            ,usersEntity.IsFollowMe),
										new OdbcParameter("?IsAudit"                                               ,usersEntity.IsAudit),
										new OdbcParameter("?UserID"                                                ,usersEntity.UserID)};

            // The connection is opened for this single statement and disposed when the block ends.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The value returned comes from Convert.ToInt32 applied to the affected-row count,
                // so 0 means no row matched.
                int obj = Convert.ToInt32(OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parms.ToArray()));
                return obj;
            }
        }

        /// <summary>
        ///删除一条数据
        /// </summary>
        /// <param name="id"></param>
        public void DeleteUser(int id)
        {

            // This removes the row itself rather than setting IsDeleted, so the user is gone from
            // every query in this class, including UpdateUser, which ignores the flag.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM Users ");
            // The filter has no IsDeleted condition, so rows flagged deleted are removed as well.
            strSql.Append("WHERE UserID=? ");
            // The value is bound by position to the single placeholder in the WHERE clause.
            OdbcParameter parm = new OdbcParameter("?UserID", id);
            // The connection is opened for this single statement and disposed when the block ends.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The affected-row count is discarded, so deleting an id that does not exist
                // completes without any signal to the caller.
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parm);
            }
        }
    }
}
