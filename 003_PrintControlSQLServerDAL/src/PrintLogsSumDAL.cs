/*
 * Reads and writes rows of the PrintLogsSum table on SQL Server, mapping each row to a
 * PrintLogsSumEntity. The class can list every row, fetch one row by its string ID, or fetch one
 * row by a seven-column combination of user, group, printer, colour, log type, paper size and
 * month. It can also insert a row, update a row by ID, and create the table if it is absent. Each
 * method builds its SQL text in a StringBuilder and passes values as named SqlParameters. Each
 * call uses its own SqlConnection from SqlHelper.ConnStr inside a using block, so methods share no
 * state and can be called in any order.
 */
using PrintControl.Common;
using PrintControl.DAL;
using PrintControl.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PrintControl.SQLServerDAL
{
    /// <summary>
    /// 打印统计表
    /// </summary>
    public class PrintLogsSumDAL : IPrintLogsSumDAL
    {
        #region IPrintLogsSumDAL 接口成员

        /// <summary>
        /// 取得打印统计表数据
        /// </summary>
        /// <returns></returns>
        public List<PrintLogsSumEntity> GetPrintLogsSum()
        {
            StringBuilder sbSql = new StringBuilder();

            // No WHERE clause, so every row of the table is returned in whatever order the server
            // yields.
            sbSql.Append("SELECT ");
            // The reader below reads columns by position, so this list fixes the ordinals: here
            // SubmitMonth is 10, TotalPages is 11 and TotalCost is 12. The other two SELECTs place
            // SubmitMonth last but one, at 12, so mappings cannot be copied between methods
            // without renumbering.
            sbSql.Append("PrintLogSumID,UserID,UserName,GroupID,GroupName,PrinterID,PrinterName,Color,LogType,PaperSize,SubmitMonth,TotalPages,TotalCost,UserFullName ");
            sbSql.Append("FROM ");
            sbSql.Append("PrintLogsSum ");            

            // Created before the query runs, so an empty table yields an empty list, never null.
            List<PrintLogsSumEntity> printLogsSumList = new List<PrintLogsSumEntity>();

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sbSql.ToString());

                while (reader.Read())
                {
                    // Typed getters throw if a column holds DBNull or a different SQL type. The
                    // CREATE script below declares every column NOT NULL, with int, nvarchar or
                    // char, datetime and numeric types that match these getters.
                    printLogsSumList.Add(new PrintLogsSumEntity
                    {
                        PrintLogSumID = reader.GetString(0),
                        UserID = reader.GetInt32(1),
                        UserName = reader.GetString(2),
                        GroupID = reader.GetInt32(3),
                        GroupName = reader.GetString(4),
                        PrinterID = reader.GetInt32(5),
                        PrinterName = reader.GetString(6),
                        Color = reader.GetString(7),
                        LogType = reader.GetString(8),
                        PaperSize = reader.GetString(9),
                        SubmitMonth = reader.GetDateTime(10),
                        TotalPages = reader.GetDecimal(11),
                        TotalCost = reader.GetDecimal(12),
                        UserFullName=reader.GetString(13)
                    });
                }
            }

            return printLogsSumList;
        }

        /// <summary>
        /// 依打印统计IDGUID取得打印统计表数据
        /// </summary>
        /// <param name="printLogsSumID">打印统计IDGUID</param>
        /// <returns>打印统计表数据</returns>
        public PrintLogsSumEntity GetPrintLogsSum(string printLogsSumID)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append("SELECT ");
            // Ordinals for this SELECT: TotalPages 10, TotalCost 11, SubmitMonth 12, UserFullName
            // 13, matching the indices read below.
            sbSql.Append("PrintLogSumID,UserID,UserName,GroupID,GroupName,PrinterID,PrinterName,Color,LogType,PaperSize,TotalPages,TotalCost,SubmitMonth,UserFullName ");
            sbSql.Append("FROM ");
            sbSql.Append("PrintLogsSum ");
            sbSql.Append("WHERE ");
            sbSql.Append("PrintLogSumID=@PrintLogSumID ");

            // The ID is bound as a parameter rather than concatenated into the SQL text, so any
            // string value is compared literally.
            SqlParameter parameter = new SqlParameter("@PrintLogSumID", printLogsSumID);

            // Stays null when no row has this ID, so callers must null-check the result.
            PrintLogsSumEntity printLogsSumEntity = null;

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sbSql.ToString(), parameter);

                // Only the first row is read; the table as created below has no key on
                // PrintLogSumID, so if duplicates exist the extra rows are ignored.
                if (reader.Read())
                {
                    printLogsSumEntity = new PrintLogsSumEntity
                    {
                        PrintLogSumID = reader.GetString(0),
                        UserID = reader.GetInt32(1),
                        UserName = reader.GetString(2),
                        GroupID = reader.GetInt32(3),
                        GroupName = reader.GetString(4),
                        PrinterID = reader.GetInt32(5),
                        PrinterName = reader.GetString(6),
                        Color = reader.GetString(7),
                        LogType = reader.GetString(8),
                        PaperSize = reader.GetString(9),
                        TotalPages = reader.GetDecimal(10),
                        TotalCost = reader.GetDecimal(11),
                        SubmitMonth = reader.GetDateTime(12),
                        UserFullName=reader.GetString(13)
                    };
                }
            }

            return printLogsSumEntity;
        }

        /// <summary>
        /// 依查询条件查询打印统计表数据
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="groupID">组ID</param>
        /// <param name="printerID">打印机ID</param>
        /// <param name="color">颜色</param>
        /// <param name="logType">记录类型</param>
        /// <param name="paperSize">纸张大小</param>
        /// <param name="submitMonth">统计月份</param>
        /// <returns>打印统计表数据</returns>
        public PrintLogsSumEntity GetPrintLogsSum(int userID, int groupID, int printerID, string color, string logType, string paperSize,DateTime submitMonth)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append("SELECT ");
            sbSql.Append("PrintLogSumID,UserID,UserName,GroupID,GroupName,PrinterID,PrinterName,Color,LogType,PaperSize,TotalPages,TotalCost,SubmitMonth,UserFullName ");
            sbSql.Append("FROM ");
            sbSql.Append("PrintLogsSum ");
            sbSql.Append("WHERE ");
            // All seven conditions must match exactly. SubmitMonth is a datetime compared with =,
            // so a caller's value must carry the same time component as the stored one to match.
            sbSql.Append("UserID=@UserID AND GroupID=@GroupID  AND PrinterID=@PrinterID AND Color=@Color AND LogType=@LogType AND PaperSize=@PaperSize AND SubmitMonth=@SubmitMonth ");

            // Names here must match the @ placeholders in the WHERE clause; binding is by name, so
            // list order is irrelevant.
            List<SqlParameter> parmList = new List<SqlParameter>(){
                new SqlParameter("@UserID",userID),
                new SqlParameter("@GroupID",groupID),
                new SqlParameter("@PrinterID",printerID),
                new SqlParameter("@Color",color),
                new SqlParameter("@LogType",logType),
                new SqlParameter("@PaperSize",paperSize),
                new SqlParameter("@SubmitMonth",submitMonth)
            };

            // Null means no row matched all seven values. If several rows match, the one read
            // first is returned; with no ORDER BY, which one that is is not fixed.
            PrintLogsSumEntity printLogsSumEntity = null;


            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sbSql.ToString(), parmList.ToArray());

                if (reader.Read())
                {
                    printLogsSumEntity = new PrintLogsSumEntity
                    {
                        PrintLogSumID = reader.GetString(0),
                        UserID = reader.GetInt32(1),
                        UserName = reader.GetString(2),
                        GroupID = reader.GetInt32(3),
                        GroupName = reader.GetString(4),
                        PrinterID = reader.GetInt32(5),
                        PrinterName = reader.GetString(6),
                        Color = reader.GetString(7),
                        LogType = reader.GetString(8),
                        PaperSize = reader.GetString(9),
                        TotalPages = reader.GetDecimal(10),
                        TotalCost = reader.GetDecimal(11),
                        SubmitMonth = reader.GetDateTime(12),
                        UserFullName = reader.GetString(13)
                    };
                }
            }

            return printLogsSumEntity;
        }

        /// <summary>
        /// 新增打印统计数据
        /// </summary>
        /// <param name="printLogsSumEntity">打印统计数据</param>
        public void InsertPrintLogsSum(PrintLogsSumEntity printLogsSumEntity)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append("INSERT INTO ");
            // The column list and VALUES list are paired by position, so adding a column means
            // inserting it at the same place in both.
            sbSql.Append("PrintLogsSum(PrintLogSumID,UserID,UserName,GroupID,GroupName,PrinterID,PrinterName,Color,LogType,PaperSize,TotalPages,TotalCost,SubmitMonth,UserFullName) ");
            sbSql.Append("VALUES ");
            sbSql.Append("(@PrintLogSumID,@UserID,@UserName,@GroupID,@GroupName,@PrinterID,@PrinterName,@Color,@LogType,@PaperSize,@TotalPages,@TotalCost,@SubmitMonth,@UserFullName) ");

            // A null entity throws NullReferenceException here, before any connection is opened.
            // No uniqueness check is made; the CREATE script below declares no key, so a repeated
            // PrintLogSumID is stored as a second row under that schema.
            List<SqlParameter> parmList = new List<SqlParameter>(){
                new SqlParameter("@PrintLogSumID",printLogsSumEntity.PrintLogSumID),
                new SqlParameter("@UserID",printLogsSumEntity.UserID),
                new SqlParameter("@UserName",printLogsSumEntity.UserName),
                new SqlParameter("@GroupID",printLogsSumEntity.GroupID),
                new SqlParameter("@GroupName",printLogsSumEntity.GroupName),
                new SqlParameter("@PrinterID",printLogsSumEntity.PrinterID),
                new SqlParameter("@PrinterName",printLogsSumEntity.PrinterName),
                new SqlParameter("@Color",printLogsSumEntity.Color),
                new SqlParameter("@LogType",printLogsSumEntity.LogType),
                new SqlParameter("@PaperSize",printLogsSumEntity.PaperSize),
                new SqlParameter("@TotalPages",printLogsSumEntity.TotalPages),
                new SqlParameter("@TotalCost",printLogsSumEntity.TotalCost),
                new SqlParameter("@SubmitMonth",printLogsSumEntity.SubmitMonth),
                new SqlParameter("@UserFullName",printLogsSumEntity.UserFullName)
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The method returns nothing and does not inspect how many rows were affected.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sbSql.ToString(), parmList.ToArray());
            }
        }

        /// <summary>
        /// 更新打印统计数据
        /// </summary>
        /// <param name="printLogsSumEntity">打印统计数据</param>
        public void UpdatePrintLogsSum(PrintLogsSumEntity printLogsSumEntity)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append("UPDATE ");
            sbSql.Append("PrintLogsSum ");
            // Every column except PrintLogSumID is overwritten; the ID is only the match key, so
            // an entity's ID cannot be changed through this method.
            sbSql.Append("SET ");
            sbSql.Append("UserID=@UserID, ");
            sbSql.Append("UserName=@UserName, ");
            sbSql.Append("GroupID=@GroupID, ");
            sbSql.Append("GroupName=@GroupName, ");
            sbSql.Append("PrinterID=@PrinterID, ");
            sbSql.Append("PrinterName=@PrinterName, ");
            sbSql.Append("Color=@Color, ");
            sbSql.Append("LogType=@LogType, ");
            sbSql.Append("PaperSize=@PaperSize, ");
            sbSql.Append("TotalPages=@TotalPages, ");
            sbSql.Append("TotalCost=@TotalCost, ");
            sbSql.Append("SubmitMonth=@SubmitMonth, ");
            sbSql.Append("UserFullName=@UserFullName ");
            sbSql.Append("WHERE ");
            // If no row has this ID, the statement updates zero rows and the method still
            // completes without signalling it.
            sbSql.Append("PrintLogSumID=@PrintLogSumID ");

            // @PrintLogSumID sits mid-list but feeds the WHERE clause; parameters bind by name, so
            // the order of this list has no effect.
            List<SqlParameter> parmList = new List<SqlParameter>(){
                new SqlParameter("@UserID",printLogsSumEntity.UserID),
                new SqlParameter("@UserName",printLogsSumEntity.UserName),
                new SqlParameter("@GroupID",printLogsSumEntity.GroupID),
                new SqlParameter("@GroupName",printLogsSumEntity.GroupName),
                new SqlParameter("@PrinterID",printLogsSumEntity.PrinterID),
                new SqlParameter("@PrinterName",printLogsSumEntity.PrinterName),
                new SqlParameter("@Color",printLogsSumEntity.Color),
                new SqlParameter("@LogType",printLogsSumEntity.LogType),
                new SqlParameter("@PaperSize",printLogsSumEntity.PaperSize),
                new SqlParameter("@TotalPages",printLogsSumEntity.TotalPages),
                new SqlParameter("@TotalCost",printLogsSumEntity.TotalCost),
                new SqlParameter("@PrintLogSumID",printLogsSumEntity.PrintLogSumID),
                new SqlParameter("@SubmitMonth",printLogsSumEntity.SubmitMonth),
                new SqlParameter("@UserFullName",printLogsSumEntity.UserFullName)
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // All rows sharing the ID are updated together when duplicates exist.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sbSql.ToString(), parmList.ToArray());
            }
        }

        /// <summary>
        /// 建立PrintLogsSum表格(临时功能)
        /// </summary>
        public void CreatePrintLogsSumTable()
        {
            StringBuilder sbSql = new StringBuilder();

            // The OBJECT_ID guard skips creation when the table already exists, so repeated calls
            // do nothing and never alter an existing table's columns.
            sbSql.Append("IF OBJECT_ID('[dbo].[PrintLogsSum]') IS NULL ");
            sbSql.Append("CREATE TABLE [dbo].[PrintLogsSum](");
            sbSql.Append("[PrintLogSumID] [nvarchar](50) NOT NULL,");
            sbSql.Append("[UserID] [int] NOT NULL,");
            sbSql.Append("[UserName] [nvarchar](50) NOT NULL,");
            sbSql.Append("[UserFullName] [nvarchar](255) NOT NULL,");
            sbSql.Append("[GroupID] [int] NOT NULL,");
            sbSql.Append("[GroupName] [nvarchar](50) NOT NULL,");
            sbSql.Append("[PrinterID] [int] NOT NULL,");
            sbSql.Append("[PrinterName] [nvarchar](50) NOT NULL,");
            // Color and LogType are single fixed-width characters, while the entity side reads and
            // writes them as strings.
            sbSql.Append("[Color] [char](1) NOT NULL,");
            sbSql.Append("[LogType] [char](1) NOT NULL,");
            sbSql.Append("[PaperSize] [nvarchar](50) NOT NULL,");
            sbSql.Append("[SubmitMonth] [datetime] NOT NULL,");
            // TotalPages has no fractional digits and TotalCost keeps three; both come back as
            // decimal through GetDecimal in the readers above.
            sbSql.Append("[TotalPages] [numeric](18, 0) NOT NULL,");
            sbSql.Append("[TotalCost] [numeric](18, 3) NOT NULL");
            sbSql.Append(") ON [PRIMARY];");

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Sent as one batch with no parameters, since all of its text is fixed.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sbSql.ToString());
            }
        }

        #endregion
    }
}
