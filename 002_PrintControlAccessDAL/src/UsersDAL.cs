/*
 * Reads and writes rows of the Users table in an OLE DB database, turning each row into a
 * UsersEntity and back. The three read methods share one 39-column SELECT, and the order of its
 * columns fixes the reader ordinals 0 to 38 used in their mapping blocks. All three read methods
 * only see rows whose IsDeleted is 'N'. Insert and update bind one parameter per column from a
 * list whose order must match the placeholders in the SQL text, because OLE DB binds parameters by
 * position and not by name. Every method except the GetUserByName overload that takes a connection
 * creates its own connection from OleDbHelper.ConnStr and disposes it when it is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;
using PrintControl.Entity;

namespace PrintControl.AccessDAL
{
    /// <summary>
    /// Has no fields, so each call stands on its own and all state lives in the database; the
    /// public methods implement PrintControl.DAL.IUsersDAL.
    /// </summary>
    public class UsersDAL : PrintControl.DAL.IUsersDAL
    {
        /// <summary>
        /// 取得User Profile
        /// </summary>
        /// <returns></returns>
        public List<UsersEntity> GetUsers()
        {
            // The query is built from fixed pieces only; no caller data is ever appended to the
            // text, so the only input reaches the database through parameters in the other
            // methods.
            StringBuilder strSql = new StringBuilder();

            // The order of this column list is a contract with the mapping block below: UserID is
            // ordinal 0, CardID 28, MFPLoginID 30 and IsFollowMe 37. Adding or moving a column
            // here without shifting every index in the mapping reads the wrong field or throws
            // InvalidCastException. The same list is repeated in the other two read methods, so
            // all three copies must change together.
            strSql.Append("SELECT UserID,GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe ");

            // The leading comma joins IsAudit onto the list as ordinal 38. The trailing space at
            // the end of each piece keeps the keywords apart when the pieces are concatenated.
            strSql.Append(",IsAudit ");
            strSql.Append("From Users ");

            // Keeps only rows explicitly flagged 'N'. A row whose IsDeleted is NULL is also left
            // out, because comparing NULL with 'N' is never true in SQL.
            strSql.Append("WHERE IsDeleted='N' ");

            // Starts empty and is returned as is when no row matches, so callers get an empty list
            // rather than null.
            List<UsersEntity> list_UsersModel = new List<UsersEntity>();

            // The connection lives only for this block. Every row is read and mapped before the
            // block ends and disposes the connection.
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // No parameters are passed because this query has no placeholders.
                OleDbDataReader rdr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());

                // Each Read moves to the next row and returns false once the rows run out, which
                // ends the loop.
                while (rdr.Read())
                {
                    UsersEntity usersEntity = new UsersEntity()
                    {
                        UserID = rdr.IsDBNull(0) ? 0 : rdr.GetInt32(0),
                        GroupID = rdr.IsDBNull(1) ? 0 : rdr.GetInt32(1),
                        UserName = rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                        UserType = rdr.IsDBNull(3) ? string.Empty : rdr.GetString(3),
                        UserEmail = rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4),
                        AddDate = rdr.IsDBNull(5) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(5),
                        UpdateDate = rdr.IsDBNull(6) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(6),
                        TotalJobs = rdr.IsDBNull(7) ? 0 : Convert.ToDouble(rdr.GetValue(7)),
                        TotalPages = rdr.IsDBNull(8) ? 0 : Convert.ToDouble(rdr.GetValue(8)),
                        TotalCost = rdr.IsDBNull(9) ? 0 : Convert.ToDouble(rdr.GetValue(9)),
                        CurrentQuota = rdr.IsDBNull(10) ? 0 : Convert.ToDouble(rdr.GetValue(10)),
                        QuotaLastUpdate = rdr.IsDBNull(11) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(11),
                        IsDeleted = rdr.IsDBNull(12) ? string.Empty : rdr.GetString(12),
                        IsMonitored = rdr.IsDBNull(13) ? string.Empty : rdr.GetString(13),
                        ConfigID = rdr.IsDBNull(14) ? 0 : rdr.GetInt32(14),
                        UserFullName = rdr.IsDBNull(15) ? string.Empty : rdr.GetString(15),
                        IsSaveImg = rdr.IsDBNull(16) ? string.Empty : rdr.GetString(16),
                        IsManualAudit = rdr.IsDBNull(17) ? string.Empty : rdr.GetString(17),
                        ClientLanguage = rdr.IsDBNull(18) ? string.Empty : rdr.GetString(18),
                        UserPassword = rdr.IsDBNull(19) ? string.Empty : rdr.GetString(19),
                        IsClientAudit = rdr.IsDBNull(20) ? string.Empty : rdr.GetString(20),

                        LoginTimes = rdr.IsDBNull(21) ? 0 : rdr.GetInt32(21),
                        LoginIP = rdr.IsDBNull(22) ? string.Empty : rdr.GetString(22),
                        LoginDttm = rdr.IsDBNull(23) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(23),
                        SiteID = rdr.IsDBNull(24) ? string.Empty : rdr.GetString(24),
                        UpdateBy = rdr.IsDBNull(25) ? string.Empty : rdr.GetString(25),
                        UpdateIP = rdr.IsDBNull(26) ? string.Empty : rdr.GetString(26),
                        UpdateDttm = rdr.IsDBNull(27) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(27),
                        CardID = rdr.IsDBNull(28) ? string.Empty : rdr.GetString(28),
                        IDNumber = rdr.IsDBNull(29) ? 0 : rdr.GetInt32(29),
                        MFPLoginID = rdr.IsDBNull(30) ? string.Empty : rdr.GetString(30),
                        
                        CurrentColorPrintQuota = rdr.IsDBNull(31) ? 0 : Convert.ToDouble(rdr.GetValue(31)),
                        CurrentMonoPrintQuota = rdr.IsDBNull(32) ? 0 : Convert.ToDouble(rdr.GetValue(32)),
                        CurrentColorCopyQuota = rdr.IsDBNull(33) ? 0 : Convert.ToDouble(rdr.GetValue(33)),
                        CurrentMonoCopyQuota = rdr.IsDBNull(34) ? 0 : Convert.ToDouble(rdr.GetValue(34)),
                        IsReceiveNotify = rdr.IsDBNull(35) ? string.Empty: rdr.GetString(35),
                        IsCardAudit = rdr.IsDBNull(36) ? string.Empty: rdr.GetString(36),
                        IsFollowMe = rdr.IsDBNull(37) ? string.Empty: rdr.GetString(37),
                        
                        IsAudit = rdr.IsDBNull(38) ? string.Empty : rdr.GetString(38),
                    };

                    // Rows are added in the order the reader returns them. The query has no ORDER
                    // BY, so that order is not fixed by this code.
                    list_UsersModel.Add(usersEntity);
                }

            }

            return list_UsersModel;
        }

        /// <summary>
        /// 根据Key值，单笔取得User Profile
        /// </summary>
        /// <returns></returns>
        public UsersEntity GetUserByID(int id)
        {
            // Uses the same SELECT as GetUsers but narrows it to one UserID among the active rows.
            StringBuilder strSql = new StringBuilder();

            // This is the same column list as in GetUsers. The mapping block below uses the same
            // ordinals, so the list and the mapping must be kept in step.
            strSql.Append("SELECT UserID,GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe ");

            strSql.Append(",IsAudit ");

            strSql.Append("From Users ");

            // Both conditions must hold. A user whose ID matches but whose IsDeleted is not 'N'
            // yields null, exactly like an ID that does not exist.
            strSql.Append("WHERE IsDeleted='N' AND UserID=@UserID ");

            // The name @UserID is only a label. OLE DB fills placeholders by position, and this
            // parameter fills the only one in the query.
            OleDbParameter param1 = new OleDbParameter("@UserID", id);
            // Stays null unless a row is read below.
            UsersEntity usersModel = null;

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The single parameter is passed as the trailing argument to the helper.
                OleDbDataReader rdr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), param1);

                // Uses if rather than while, so at most the first returned row is mapped.
                if (rdr.Read())
                {
                    // The mapping is identical to the one in GetUsers, so the same fallbacks for
                    // NULL and the same type rules apply.
                    usersModel = new UsersEntity()
                    {
                        UserID = rdr.IsDBNull(0) ? 0 : rdr.GetInt32(0),
                        GroupID = rdr.IsDBNull(1) ? 0 : rdr.GetInt32(1),
                        UserName = rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                        UserType = rdr.IsDBNull(3) ? string.Empty : rdr.GetString(3),
                        UserEmail = rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4),
                        AddDate = rdr.IsDBNull(5) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(5),
                        UpdateDate = rdr.IsDBNull(6) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(6),
                        TotalJobs = rdr.IsDBNull(7) ? 0 : Convert.ToDouble(rdr.GetValue(7)),
                        TotalPages = rdr.IsDBNull(8) ? 0 : Convert.ToDouble(rdr.GetValue(8)),
                        TotalCost = rdr.IsDBNull(9) ? 0 : Convert.ToDouble(rdr.GetValue(9)),
                        CurrentQuota = rdr.IsDBNull(10) ? 0 : Convert.ToDouble(rdr.GetValue(10)),
                        QuotaLastUpdate = rdr.IsDBNull(11) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(11),
                        IsDeleted = rdr.IsDBNull(12) ? string.Empty : rdr.GetString(12),
                        IsMonitored = rdr.IsDBNull(13) ? string.Empty : rdr.GetString(13),
                        ConfigID = rdr.IsDBNull(14) ? 0 : rdr.GetInt32(14),
                        UserFullName = rdr.IsDBNull(15) ? string.Empty : rdr.GetString(15),
                        IsSaveImg = rdr.IsDBNull(16) ? string.Empty : rdr.GetString(16),
                        IsManualAudit = rdr.IsDBNull(17) ? string.Empty : rdr.GetString(17),
                        ClientLanguage = rdr.IsDBNull(18) ? string.Empty : rdr.GetString(18),
                        UserPassword = rdr.IsDBNull(19) ? string.Empty : rdr.GetString(19),
                        IsClientAudit = rdr.IsDBNull(20) ? string.Empty : rdr.GetString(20),

                        LoginTimes = rdr.IsDBNull(21) ? 0 : rdr.GetInt32(21),
                        LoginIP = rdr.IsDBNull(22) ? string.Empty : rdr.GetString(22),
                        LoginDttm = rdr.IsDBNull(23) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(23),
                        SiteID = rdr.IsDBNull(24) ? string.Empty : rdr.GetString(24),
                        UpdateBy = rdr.IsDBNull(25) ? string.Empty : rdr.GetString(25),
                        UpdateIP = rdr.IsDBNull(26) ? string.Empty : rdr.GetString(26),
                        UpdateDttm = rdr.IsDBNull(27) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(27),
                        CardID = rdr.IsDBNull(28) ? string.Empty : rdr.GetString(28),
                        IDNumber = rdr.IsDBNull(29)?0:rdr.GetInt32(29),
                        MFPLoginID = rdr.IsDBNull(30) ? string.Empty : rdr.GetString(30),
                        
                        CurrentColorPrintQuota = rdr.IsDBNull(31) ? 0 : Convert.ToDouble(rdr.GetValue(31)),
                        CurrentMonoPrintQuota = rdr.IsDBNull(32) ? 0 : Convert.ToDouble(rdr.GetValue(32)),
                        CurrentColorCopyQuota = rdr.IsDBNull(33) ? 0 : Convert.ToDouble(rdr.GetValue(33)),
                        CurrentMonoCopyQuota = rdr.IsDBNull(34) ? 0 : Convert.ToDouble(rdr.GetValue(34)),
                        IsReceiveNotify = rdr.IsDBNull(35) ? string.Empty : rdr.GetString(35),
                        IsCardAudit = rdr.IsDBNull(36) ? string.Empty : rdr.GetString(36),
                        IsFollowMe = rdr.IsDBNull(37) ? string.Empty : rdr.GetString(37),
                        
                        IsAudit = rdr.IsDBNull(38) ? string.Empty : rdr.GetString(38),
                    };
                }
            }

            // Returns null when no active user has this ID, so callers must check for null before
            // using the result.
            return usersModel;
        }

        /// <summary>
        ///  根据Key值，单笔取得User Profile
        /// </summary>
        /// <returns></returns>
        public UsersEntity GetUserByName(string name)
        {
            // Uses the same SELECT, but looks the user up by UserName among the active rows and
            // opens its own connection.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("SELECT UserID,GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe ");

            strSql.Append(",IsAudit ");

            strSql.Append("From Users ");

            // Matches on plain equality, not LIKE, so characters in the name are not treated as
            // wildcards.
            strSql.Append("WHERE IsDeleted='N' AND UserName=@UserName ");

            // This is the only parameter. It binds by position to the single placeholder in the
            // WHERE clause.
            OleDbParameter param1 = new OleDbParameter("@UserName", name);

            UsersEntity usersModel = null;

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader rdr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), param1);

                // If several active rows share the name, only the first one the database returns
                // is mapped. Without an ORDER BY, this query does not fix which row that is.
                if (rdr.Read())
                {
                    usersModel = new UsersEntity()
                    {
                        UserID = rdr.IsDBNull(0) ? 0 : rdr.GetInt32(0),
                        GroupID = rdr.IsDBNull(1) ? 0 : rdr.GetInt32(1),
                        UserName = rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                        UserType = rdr.IsDBNull(3) ? string.Empty : rdr.GetString(3),
                        UserEmail = rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4),
                        AddDate = rdr.IsDBNull(5) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(5),
                        UpdateDate = rdr.IsDBNull(6) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(6),
                        TotalJobs = rdr.IsDBNull(7) ? 0 : Convert.ToDouble(rdr.GetValue(7)),
                        TotalPages = rdr.IsDBNull(8) ? 0 : Convert.ToDouble(rdr.GetValue(8)),
                        TotalCost = rdr.IsDBNull(9) ? 0 : Convert.ToDouble(rdr.GetValue(9)),
                        CurrentQuota = rdr.IsDBNull(10) ? 0 : Convert.ToDouble(rdr.GetValue(10)),
                        QuotaLastUpdate = rdr.IsDBNull(11) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(11),
                        IsDeleted = rdr.IsDBNull(12) ? string.Empty : rdr.GetString(12),
                        IsMonitored = rdr.IsDBNull(13) ? string.Empty : rdr.GetString(13),
                        ConfigID = rdr.IsDBNull(14) ? 0 : rdr.GetInt32(14),
                        UserFullName = rdr.IsDBNull(15) ? string.Empty : rdr.GetString(15),
                        IsSaveImg = rdr.IsDBNull(16) ? string.Empty : rdr.GetString(16),
                        IsManualAudit = rdr.IsDBNull(17) ? string.Empty : rdr.GetString(17),
                        ClientLanguage = rdr.IsDBNull(18) ? string.Empty : rdr.GetString(18),
                        UserPassword = rdr.IsDBNull(19) ? string.Empty : rdr.GetString(19),
                        IsClientAudit = rdr.IsDBNull(20) ? string.Empty : rdr.GetString(20),

                        LoginTimes = rdr.IsDBNull(21) ? 0 : rdr.GetInt32(21),
                        LoginIP = rdr.IsDBNull(22) ? string.Empty : rdr.GetString(22),
                        LoginDttm = rdr.IsDBNull(23) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(23),
                        SiteID = rdr.IsDBNull(24) ? string.Empty : rdr.GetString(24),
                        UpdateBy = rdr.IsDBNull(25) ? string.Empty : rdr.GetString(25),
                        UpdateIP = rdr.IsDBNull(26) ? string.Empty : rdr.GetString(26),
                        UpdateDttm = rdr.IsDBNull(27) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(27),
                        CardID = rdr.IsDBNull(28) ? string.Empty : rdr.GetString(28),
                        IDNumber = rdr.IsDBNull(29)?0:rdr.GetInt32(29),
                        MFPLoginID = rdr.IsDBNull(30) ? string.Empty : rdr.GetString(30),
                        
                        CurrentColorPrintQuota = rdr.IsDBNull(31) ? 0 : Convert.ToDouble(rdr.GetValue(31)),
                        CurrentMonoPrintQuota = rdr.IsDBNull(32) ? 0 : Convert.ToDouble(rdr.GetValue(32)),
                        CurrentColorCopyQuota = rdr.IsDBNull(33) ? 0 : Convert.ToDouble(rdr.GetValue(33)),
                        CurrentMonoCopyQuota = rdr.IsDBNull(34) ? 0 : Convert.ToDouble(rdr.GetValue(34)),
                        IsReceiveNotify = rdr.IsDBNull(35) ? string.Empty : rdr.GetString(35),
                        IsCardAudit = rdr.IsDBNull(36) ? string.Empty : rdr.GetString(36),
                        IsFollowMe = rdr.IsDBNull(37) ? string.Empty : rdr.GetString(37),
                        
                        IsAudit = rdr.IsDBNull(38) ? string.Empty : rdr.GetString(38),
                    };
                }
            }

            // Returns null when no active user has this name.
            return usersModel;
        }

        /// <summary>
        ///  根据Key值，单笔取得User Profile
        /// </summary>
        /// <returns></returns>
        public UsersEntity GetUserByName(string name, System.Data.Common.DbConnection conn)
        {
            // Does the same lookup as the other overload, but runs on a connection the caller
            // supplies. This method neither creates nor disposes that connection, so the caller
            // keeps ownership of it.
            StringBuilder strSql = new StringBuilder();

            // This is the third copy of the shared column list. Its ordinals must stay aligned
            // with the mapping block below.
            strSql.Append("SELECT UserID,GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe ");

            strSql.Append(",IsAudit ");

            strSql.Append("From Users ");

            strSql.Append("WHERE IsDeleted='N' AND UserName=@UserName ");

            // The parameter binds by position to the one placeholder in the WHERE clause.
            OleDbParameter param1 = new OleDbParameter("@UserName", name);

            UsersEntity usersModel = null;

            // The cast throws InvalidCastException before any query runs if the caller passes a
            // DbConnection that is not an OleDbConnection.
            OleDbDataReader rdr = OleDbHelper.ExecuteReader((OleDbConnection)conn, CommandType.Text, strSql.ToString(), param1);

            // Only the first matching row is mapped, as in the other overload.
            if (rdr.Read())
            {
                // Uses the same fallbacks for NULL and the same ordinals as the other read
                // methods.
                usersModel = new UsersEntity()
                {
                    UserID = rdr.IsDBNull(0) ? 0 : rdr.GetInt32(0),
                    GroupID = rdr.IsDBNull(1) ? 0 : rdr.GetInt32(1),
                    UserName = rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                    UserType = rdr.IsDBNull(3) ? string.Empty : rdr.GetString(3),
                    UserEmail = rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4),
                    AddDate = rdr.IsDBNull(5) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(5),
                    UpdateDate = rdr.IsDBNull(6) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(6),
                    TotalJobs = rdr.IsDBNull(7) ? 0 : Convert.ToDouble(rdr.GetValue(7)),
                    TotalPages = rdr.IsDBNull(8) ? 0 : Convert.ToDouble(rdr.GetValue(8)),
                    TotalCost = rdr.IsDBNull(9) ? 0 : Convert.ToDouble(rdr.GetValue(9)),
                    CurrentQuota = rdr.IsDBNull(10) ? 0 : Convert.ToDouble(rdr.GetValue(10)),
                    QuotaLastUpdate = rdr.IsDBNull(11) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(11),
                    IsDeleted = rdr.IsDBNull(12) ? string.Empty : rdr.GetString(12),
                    IsMonitored = rdr.IsDBNull(13) ? string.Empty : rdr.GetString(13),
                    ConfigID = rdr.IsDBNull(14) ? 0 : rdr.GetInt32(14),
                    UserFullName = rdr.IsDBNull(15) ? string.Empty : rdr.GetString(15),
                    IsSaveImg = rdr.IsDBNull(16) ? string.Empty : rdr.GetString(16),
                    IsManualAudit = rdr.IsDBNull(17) ? string.Empty : rdr.GetString(17),
                    ClientLanguage = rdr.IsDBNull(18) ? string.Empty : rdr.GetString(18),
                    UserPassword = rdr.IsDBNull(19) ? string.Empty : rdr.GetString(19),
                    IsClientAudit = rdr.IsDBNull(20) ? string.Empty : rdr.GetString(20),

                    LoginTimes = rdr.IsDBNull(21) ? 0 : rdr.GetInt32(21),
                    LoginIP = rdr.IsDBNull(22) ? string.Empty : rdr.GetString(22),
                    LoginDttm = rdr.IsDBNull(23) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(23),
                    SiteID = rdr.IsDBNull(24) ? string.Empty : rdr.GetString(24),
                    UpdateBy = rdr.IsDBNull(25) ? string.Empty : rdr.GetString(25),
                    UpdateIP = rdr.IsDBNull(26) ? string.Empty : rdr.GetString(26),
                    UpdateDttm = rdr.IsDBNull(27) ? new DateTime(1900, 1, 1) : rdr.GetDateTime(27),
                    CardID = rdr.IsDBNull(28) ? string.Empty : rdr.GetString(28),
                    IDNumber = rdr.IsDBNull(29)?0:rdr.GetInt32(29),
                    MFPLoginID = rdr.IsDBNull(30) ? string.Empty : rdr.GetString(30),
                    
                    CurrentColorPrintQuota = rdr.IsDBNull(31) ? 0 : Convert.ToDouble(rdr.GetValue(31)),
                    CurrentMonoPrintQuota = rdr.IsDBNull(32) ? 0 : Convert.ToDouble(rdr.GetValue(32)),
                    CurrentColorCopyQuota = rdr.IsDBNull(33) ? 0 : Convert.ToDouble(rdr.GetValue(33)),
                    CurrentMonoCopyQuota = rdr.IsDBNull(34) ? 0 : Convert.ToDouble(rdr.GetValue(34)),
                    IsReceiveNotify = rdr.IsDBNull(35) ? string.Empty : rdr.GetString(35),
                    IsCardAudit = rdr.IsDBNull(36) ? string.Empty : rdr.GetString(36),
                    IsFollowMe = rdr.IsDBNull(37) ? string.Empty : rdr.GetString(37),
                    
                    IsAudit = rdr.IsDBNull(38) ? string.Empty : rdr.GetString(38),
                };
            }
            // Closing the reader releases the caller's connection for its next command, because an
            // ADO.NET connection can serve only one open data reader at a time. The connection
            // itself is left for the caller to manage.
            rdr.Close();

            // Returns null when no active user has this name.
            return usersModel;
        }

        /// <summary>
        /// 新增User Profile
        /// </summary>
        /// <param name="usersEntity"></param>
        /// <returns>新增的UserID</returns>
        public int InsertUser(UsersEntity usersEntity)
        {
            // Adds a new row and returns the UserID the database assigned to it.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO Users ");
            // UserID is left out of the column list, so the database supplies it; it is read back
            // after the insert. That leaves 38 columns, one for each entry in the parameter list
            // below.
            strSql.Append("(GroupID,UserName,UserType,UserEmail,AddDate,UpdateDate,TotalJobs,TotalPages,TotalCost,CurrentQuota,QuotaLastUpdate,IsDeleted,IsMonitored,ConfigID,UserFullName,IsSaveImg,IsManualAudit,ClientLanguage,UserPassword,IsClientAudit,LoginTimes,LoginIP,LoginDttm,SiteID,UpdateBy,UpdateIP,UpdateDttm,CardID,IDNumber,MFPLoginID,CurrentColorPrintQuota,CurrentMonoPrintQuota,CurrentColorCopyQuota,CurrentMonoCopyQuota,IsReceiveNotify,IsCardAudit,IsFollowMe,IsAudit) ");
            strSql.Append("VALUES ");
            // The placeholders appear in the same order as the columns above. Their names only
            // help a reader, because binding follows position.
            strSql.Append("(@GroupID,@UserName,@UserType,@UserEmail,@AddDate,@UpdateDate,@TotalJobs,@TotalPages,@TotalCost,@CurrentQuota,@QuotaLastUpdate,@IsDeleted,@IsMonitored,@ConfigID,@UserFullName,@IsSaveImg,@IsManualAudit,@ClientLanguage,@UserPassword,@IsClientAudit,@LoginTimes,@LoginIP,@LoginDttm,@SiteID,@UpdateBy,@UpdateIP,@UpdateDttm,@CardID,@IDNumber,@MFPLoginID,@CurrentColorPrintQuota,@CurrentMonoPrintQuota,@CurrentColorCopyQuota,@CurrentMonoCopyQuota,@IsReceiveNotify,@IsCardAudit,@IsFollowMe,@IsAudit) ");

            // The order of this list must match the VALUES placeholders one for one. Swapping two
            // entries writes each value into the other's column, or fails if the types clash. Each
            // OleDbType is set explicitly, so dates go in as Date, counters and IDs as Numeric,
            // quotas and totals as Double, and text as VarWChar. For example, a 1900-01-01
            // fallback from a read is stored as a real date, not as NULL.
            List<OleDbParameter> list_params = new List<OleDbParameter>
            {
                new OleDbParameter("@GroupID", usersEntity.GroupID) { OleDbType = OleDbType.Numeric},
                new OleDbParameter("@UserName", usersEntity.UserName) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@UserType", usersEntity.UserType) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@UserEmail", usersEntity.UserEmail){ OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@AddDate", usersEntity.AddDate) { OleDbType = OleDbType.Date },
                new OleDbParameter("@UpdateDate", usersEntity.UpdateDate) { OleDbType = OleDbType.Date },
                new OleDbParameter("@TotalJobs", usersEntity.TotalJobs) { OleDbType = OleDbType.Double },
                new OleDbParameter("@TotalPages", usersEntity.TotalPages) { OleDbType = OleDbType.Double },
                new OleDbParameter("@TotalCost", usersEntity.TotalCost) { OleDbType = OleDbType.Double },
                new OleDbParameter("@CurrentQuota", usersEntity.CurrentQuota) { OleDbType = OleDbType.Double },
                new OleDbParameter("@QuotaLastUpdate", usersEntity.QuotaLastUpdate) { OleDbType = OleDbType.Date },
                new OleDbParameter("@IsDeleted", usersEntity.IsDeleted) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@IsMonitored", usersEntity.IsMonitored) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@ConfigID", usersEntity.ConfigID) { OleDbType = OleDbType.Numeric },
                new OleDbParameter("@UserFullName", usersEntity.UserFullName) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@IsSaveImg", usersEntity.IsSaveImg) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@IsManualAudit", usersEntity.IsManualAudit) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@ClientLanguage", usersEntity.ClientLanguage) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@UserPassword", usersEntity.UserPassword) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@IsClientAudit", usersEntity.IsClientAudit) { OleDbType = OleDbType.VarWChar },

                new OleDbParameter("@LoginTimes", usersEntity.LoginTimes) { OleDbType = OleDbType.Numeric },
                new OleDbParameter("@LoginIP", usersEntity.LoginIP) { OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@LoginDttm", usersEntity.LoginDttm) { OleDbType = OleDbType.Date },
                new OleDbParameter("@SiteID", usersEntity.SiteID) { OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@UpdateBy", usersEntity.UpdateBy) { OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@UpdateIP", usersEntity.UpdateIP){ OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@UpdateDttm",usersEntity.UpdateDttm) { OleDbType = OleDbType.Date },
                new OleDbParameter("@CardID", usersEntity.CardID) { OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@IDNumber", usersEntity.IDNumber) { OleDbType = OleDbType.Numeric },
                new OleDbParameter("@MFPLoginID", usersEntity.MFPLoginID) { OleDbType = OleDbType.VarWChar},
                
                new OleDbParameter("@CurrentColorPrintQuota", usersEntity.CurrentColorPrintQuota) { OleDbType = OleDbType.Double },
                new OleDbParameter("@CurrentMonoPrintQuota", usersEntity.CurrentMonoPrintQuota) { OleDbType = OleDbType.Double },
                new OleDbParameter("@CurrentColorCopyQuota", usersEntity.CurrentColorCopyQuota) { OleDbType = OleDbType.Double },
                new OleDbParameter("@CurrentMonoCopyQuota", usersEntity.CurrentMonoCopyQuota) { OleDbType = OleDbType.Double },
                new OleDbParameter("@IsReceiveNotify", usersEntity.IsReceiveNotify) { OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@IsCardAudit", usersEntity.IsCardAudit) { OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@IsFollowMe", usersEntity.IsFollowMe){ OleDbType = OleDbType.VarWChar},
                
                new OleDbParameter("@IsAudit", usersEntity.IsAudit) { OleDbType = OleDbType.VarWChar},
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The new UserID is read with @@IDENTITY on the same open connection as the insert,
                // and passed through Convert.ToInt32.
                conn.Open();
                // The command is disposed after both statements run. The connection is still open
                // when @@IDENTITY is queried.
                using (OleDbCommand cmd = new OleDbCommand(strSql.ToString(), conn))
                {
                    // Attaches the 38 parameters in list order, which is the order the
                    // placeholders are filled.
                    cmd.Parameters.AddRange(list_params.ToArray());
                    // The count of affected rows is not used here; only the new ID is returned.
                    cmd.ExecuteNonQuery();
                    // The identity query has no placeholders, so the insert's parameters are
                    // removed before the same command object is reused.
                    cmd.Parameters.Clear();
                    cmd.CommandText = "SELECT @@IDENTITY";
                    // ExecuteScalar returns the first column of the first row as an object, and
                    // Convert.ToInt32 turns it into an int. For example, a new row numbered 57
                    // comes back as 57.
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
        }

        /// <summary>
        /// 更新User Profile
        /// </summary>
        /// <param name="usersEntity"></param>
        /// <returns></returns>
        public int UpdateUser(UsersEntity usersEntity)
        {
            // Overwrites every column except UserID with the entity's values. Any property the
            // caller did not set is written as it stands, so the safe pattern is to load the
            // entity through GetUserByID, change it, and pass it back. A round trip also keeps the
            // read fallbacks: a NULL AddDate read as 1900-01-01 is written back as that date, not
            // as NULL.
            StringBuilder strSql = new StringBuilder();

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
            // IsDeleted is written like any other column. Setting it to anything other than 'N'
            // hides the row from all three read methods. This UPDATE does not check IsDeleted
            // itself, so rows that are already hidden can still be changed.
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
            strSql.Append("IsReceiveNotify=@IsReceiveNotify, ");
            strSql.Append("IsCardAudit=@IsCardAudit, ");
            strSql.Append("IsFollowMe=@IsFollowMe,");
            
            // IsAudit is the last SET item, so it has no trailing comma. A comma here would make
            // the SQL invalid before WHERE.
            strSql.Append("IsAudit=@IsAudit ");
            // WHERE comes last, so @UserID is the 39th placeholder. That is why the UserID
            // parameter sits at the end of the list below.
            strSql.Append("WHERE UserID=@UserID");

            // Holds 38 parameters in SET order, with UserID appended last to match the WHERE
            // clause. Moving @UserID earlier in the list would shift every positional binding by
            // one. The key would then fill the first shifted SET placeholder, and the WHERE clause
            // would receive the last SET value instead.
            List<OleDbParameter> list_params = new List<OleDbParameter>
            {
                new OleDbParameter("@GroupID", usersEntity.GroupID) { OleDbType = OleDbType.Numeric},
                new OleDbParameter("@UserName", usersEntity.UserName) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@UserType", usersEntity.UserType) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@UserEmail", usersEntity.UserEmail){ OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@AddDate", usersEntity.AddDate) { OleDbType = OleDbType.Date },
                new OleDbParameter("@UpdateDate", usersEntity.UpdateDate) { OleDbType = OleDbType.Date },
                new OleDbParameter("@TotalJobs", usersEntity.TotalJobs) { OleDbType = OleDbType.Double },
                new OleDbParameter("@TotalPages", usersEntity.TotalPages) { OleDbType = OleDbType.Double },
                new OleDbParameter("@TotalCost", usersEntity.TotalCost) { OleDbType = OleDbType.Double },
                new OleDbParameter("@CurrentQuota", usersEntity.CurrentQuota) { OleDbType = OleDbType.Double },
                new OleDbParameter("@QuotaLastUpdate", usersEntity.QuotaLastUpdate) { OleDbType = OleDbType.Date },
                new OleDbParameter("@IsDeleted", usersEntity.IsDeleted) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@IsMonitored", usersEntity.IsMonitored) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@ConfigID", usersEntity.ConfigID) { OleDbType = OleDbType.Numeric },
                new OleDbParameter("@UserFullName", usersEntity.UserFullName) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@IsSaveImg", usersEntity.IsSaveImg) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@IsManualAudit", usersEntity.IsManualAudit) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@ClientLanguage", usersEntity.ClientLanguage) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@UserPassword", usersEntity.UserPassword) { OleDbType = OleDbType.VarWChar },
                new OleDbParameter("@IsClientAudit", usersEntity.IsClientAudit) { OleDbType = OleDbType.VarWChar },

                new OleDbParameter("@LoginTimes", usersEntity.LoginTimes) { OleDbType = OleDbType.Numeric },
                new OleDbParameter("@LoginIP", usersEntity.LoginIP) { OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@LoginDttm", usersEntity.LoginDttm) { OleDbType = OleDbType.Date },
                new OleDbParameter("@SiteID", usersEntity.SiteID) { OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@UpdateBy", usersEntity.UpdateBy) { OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@UpdateIP", usersEntity.UpdateIP){ OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@UpdateDttm",usersEntity.UpdateDttm) { OleDbType = OleDbType.Date },
                new OleDbParameter("@CardID", usersEntity.CardID) { OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@IDNumber", usersEntity.IDNumber) { OleDbType = OleDbType.Numeric },
                new OleDbParameter("@MFPLoginID", usersEntity.MFPLoginID) { OleDbType = OleDbType.VarWChar},
                
                new OleDbParameter("@CurrentColorPrintQuota", usersEntity.CurrentColorPrintQuota) { OleDbType = OleDbType.Double },
                new OleDbParameter("@CurrentMonoPrintQuota", usersEntity.CurrentMonoPrintQuota) { OleDbType = OleDbType.Double },
                new OleDbParameter("@CurrentColorCopyQuota", usersEntity.CurrentColorCopyQuota) { OleDbType = OleDbType.Double },
                new OleDbParameter("@CurrentMonoCopyQuota", usersEntity.CurrentMonoCopyQuota) { OleDbType = OleDbType.Double },
                new OleDbParameter("@IsReceiveNotify", usersEntity.IsReceiveNotify) { OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@IsCardAudit", usersEntity.IsCardAudit) { OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@IsFollowMe", usersEntity.IsFollowMe){ OleDbType = OleDbType.VarWChar},
                
                new OleDbParameter("@IsAudit", usersEntity.IsAudit){ OleDbType = OleDbType.VarWChar},
                new OleDbParameter("@UserID", usersEntity.UserID) { OleDbType = OleDbType.Numeric },
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The returned number is the count of rows affected by the update.
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(strSql.ToString(), conn);
                // Parameters are attached in list order, which is the order OLE DB uses to fill
                // the placeholders.
                cmd.Parameters.AddRange(list_params.ToArray());
                // Returns the number of rows changed: 1 when the UserID exists, and 0 when no row
                // matches, in which case nothing is written.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 根据UserID刪除User Profile − 刪除整笔资料
        /// </summary>
        public void DeleteUser(int id)
        {
            // Removes the row outright, whatever its IsDeleted value. This differs from the read
            // methods, which only hide rows through that flag.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("DELETE FROM Users ");
            // A DELETE that matches no row is not an error in SQL. No count is returned here, so
            // the caller cannot tell whether a row was removed.
            strSql.Append("WHERE UserID=@UserID ");

            // Uses the same Numeric type as the UserID parameter in UpdateUser.
            OleDbParameter param1 = new OleDbParameter("@UserID", id) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The helper runs the statement, and the connection is disposed when the using
                // block ends.
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), param1);
            }
        }
    }
}
