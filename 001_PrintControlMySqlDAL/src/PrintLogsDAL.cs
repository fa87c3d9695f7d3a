/*
 * Reads, writes, deletes and sums rows of the PrintLogs table over ODBC, turning each row into a
 * PrintLogsEntity or into Summary and SummaryTyped totals. Each method builds its SQL in a
 * StringBuilder, creates a fresh OdbcConnection from OdbcHelper.ConnStr inside a using block (one
 * insert overload uses the caller's connection), and runs the statement through OdbcHelper. The
 * row readers copy columns by ordinal 0 to 80, so the SELECT list and the reader indexes must stay
 * in the same order in every method. Values travel as positional ? parameters. Sort, group and
 * object-type column names written into the SQL text first pass through CheckColumnName and
 * CheckSortDirection. The filtered queries share one pattern that turns a list of Param objects
 * into AND clauses, and null columns come back as empty strings, 0 or 1 Jan 1900 instead of null.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Collections.Generic;
using System.Text;
using PrintControl.DAL;
using PrintControl.Entity;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using System.Linq;
using System.Globalization;

namespace PrintControl.MySqlDAL
{
    /// <summary>
    /// Implements IPrintLogsDAL for a SQL dialect that accepts LIMIT offset,count. The class holds
    /// no fields, so calls do not share state. Every method except the InsertPrintLog overload that
    /// takes a connection creates and disposes its own connection, so concurrent calls do not touch
    /// each other's connection objects.
    /// </summary>
    public class PrintLogsDAL : IPrintLogsDAL
    {
        /// <summary>
        /// Get All PrintLog
        /// </summary>
        /// <returns></returns>
        public List<PrintLogsEntity> GetPrintLogs()
        {
            #region SQL

            // Names the 81 columns explicitly, JobID at ordinal 0 through Uda10 at ordinal 80. The
            // object initializer below reads them by position, not by name. Adding, removing or
            // reordering a name here shifts every later index and silently fills the wrong
            // properties, or throws on a type mismatch.
            StringBuilder strSql01 = new StringBuilder();
            // Each fragment ends in a comma or a space because StringBuilder joins fragments with
            // nothing between them. Dropping that trailing character would fuse two names, for
            // example PagesPrinted and Copies into PagesPrintedCopies.
            strSql01.Append("SELECT JobID,PrinterIndex,PrinterName,PrinterPort,PrinterServer,PrinterShare,Computer,User,GroupName,IP,MAC,Document,TotalBytes,TotalPages,BytesPrinted,PagesPrinted,");
            strSql01.Append("Copies,NotifyName,DataType,PrintProcessor,Parameters,DriverName,Priority,Position,StartTime,UntilTime,SubmitTime,Orientation,PaperSize,Color,Duplex,Status,UnitCost,");
            strSql01.Append("TotalCost,ResultCode,ResultDesc,FileType,AppType,LogYear,LogQuarter,LogMonth,LogDay,LogHour,LogMinute,LogSecond,WeekOfYear,DayOfYear,WeekDay,ServerID,PrinterID,GroupID,");
            strSql01.Append("UserID,ImgFileName,RawFileName,UserFullName,SiteCode,TransFlag,TransDttm,AuditBy,AuditIP,AuditTime,ProjectID,ProjectName,VirtualGroupID,VirtualGroupName,LogType,FunctionJobId,FunctionGuid, ");
            // PapersPrinted ends without a comma because the next fragment opens with its own
            // leading comma before Uda01.
            strSql01.Append("MonoPages,ColorPages,PapersPrinted ");
            // The ten Uda columns sit at ordinals 71 to 80 and are always read back as strings.
            strSql01.Append(",Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            // There is no WHERE and no ORDER BY, so every row of the table is loaded into memory
            // in whatever order the database returns it.
            strSql01.Append("FROM PrintLogs ");

            #endregion

            // Starts empty, so a table with no rows yields an empty list rather than null, and
            // callers can iterate without a null check.
            List<PrintLogsEntity> result = new List<PrintLogsEntity>();

            // The using block disposes the connection on exit, and the reader cannot be used after
            // that. Every row must therefore be copied into entities inside this block, which is
            // why the loop sits here.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The connection is created but not opened in this method, so opening it is left
                // to OdbcHelper. No parameter array is passed because the statement contains no ?
                // markers.
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql01.ToString());
                // Each Read moves to the next row and returns false once the rows are exhausted,
                // so the loop yields exactly one entity per row.
                while (dr.Read())
                {
                    // JobID is read with GetInt32 and no null check, so that column must never be
                    // null. Every other column falls back to string.Empty, 0, or 1 Jan 1900 when
                    // null. Byte, page, copy and cost columns go through
                    // Convert.ToDecimal(GetValue), so whatever numeric type the driver reports is
                    // accepted. StartTime and UntilTime are read as Int32, not DateTime.
                    PrintLogsEntity table = new PrintLogsEntity()
                    {
                        JobID = dr.GetInt32(0),
                        PrinterIndex = dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
                        PrinterName = dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                        PrinterPort = dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        PrinterServer = dr.IsDBNull(4) ? string.Empty : dr.GetString(4),
                        PrinterShare = dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        Computer = dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
                        User = dr.IsDBNull(7) ? string.Empty : dr.GetString(7),
                        GroupName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8),
                        IP = dr.IsDBNull(9) ? string.Empty : dr.GetString(9),
                        MAC = dr.IsDBNull(10) ? string.Empty : dr.GetString(10),
                        Document = dr.IsDBNull(11) ? string.Empty : dr.GetString(11),
                        TotalBytes = dr.IsDBNull(12) ? 0 : Convert.ToDecimal(dr.GetValue(12)),
                        TotalPages = dr.IsDBNull(13) ? 0 : Convert.ToDecimal(dr.GetValue(13)),
                        BytesPrinted = dr.IsDBNull(14) ? 0 : Convert.ToDecimal(dr.GetValue(14)),
                        PagesPrinted = dr.IsDBNull(15) ? 0 : Convert.ToDecimal(dr.GetValue(15)),
                        Copies = dr.IsDBNull(16) ? 0 : Convert.ToDecimal(dr.GetValue(16)),
                        NotifyName = dr.IsDBNull(17) ? string.Empty : dr.GetString(17),
                        DataType = dr.IsDBNull(18) ? string.Empty : dr.GetString(18),
                        PrintProcessor = dr.IsDBNull(19) ? string.Empty : dr.GetString(19),
                        Parameters = dr.IsDBNull(20) ? string.Empty : dr.GetString(20),
                        DriverName = dr.IsDBNull(21) ? string.Empty : dr.GetString(21),
                        Priority = dr.IsDBNull(22) ? 0 : dr.GetInt32(22),
                        Position = dr.IsDBNull(23) ? 0 : dr.GetInt32(23),
                        StartTime = dr.IsDBNull(24) ? 0 : dr.GetInt32(24),
                        UntilTime = dr.IsDBNull(25) ? 0 : dr.GetInt32(25),
                        SubmitTime = dr.IsDBNull(26) ? new DateTime(1900, 1, 1) : dr.GetDateTime(26),
                        Orientation = dr.IsDBNull(27) ? string.Empty : dr.GetString(27),
                        PaperSize = dr.IsDBNull(28) ? string.Empty : dr.GetString(28),
                        Color = dr.IsDBNull(29) ? string.Empty : dr.GetString(29),
                        Duplex = dr.IsDBNull(30) ? string.Empty : dr.GetString(30),
                        Status = dr.IsDBNull(31) ? string.Empty : dr.GetString(31),
                        UnitCost = dr.IsDBNull(32) ? 0 : Convert.ToDecimal(dr.GetValue(32)),
                        TotalCost = dr.IsDBNull(33) ? 0 : Convert.ToDecimal(dr.GetValue(33)),
                        ResultCode = dr.IsDBNull(34) ? string.Empty : dr.GetString(34),
                        ResultDesc = dr.IsDBNull(35) ? string.Empty : dr.GetString(35),
                        FileType = dr.IsDBNull(36) ? string.Empty : dr.GetString(36),
                        AppType = dr.IsDBNull(37) ? string.Empty : dr.GetString(37),
                        LogYear = dr.IsDBNull(38) ? 0 : dr.GetInt32(38),
                        LogQuarter = dr.IsDBNull(39) ? 0 : dr.GetInt32(39),
                        LogMonth = dr.IsDBNull(40) ? 0 : dr.GetInt32(40),
                        LogDay = dr.IsDBNull(41) ? 0 : dr.GetInt32(41),
                        LogHour = dr.IsDBNull(42) ? 0 : dr.GetInt32(42),
                        LogMinute = dr.IsDBNull(43) ? 0 : dr.GetInt32(43),
                        LogSecond = dr.IsDBNull(44) ? 0 : dr.GetInt32(44),
                        WeekOfYear = dr.IsDBNull(45) ? 0 : dr.GetInt32(45),
                        DayOfYear = dr.IsDBNull(46) ? 0 : dr.GetInt32(46),
                        WeekDay = dr.IsDBNull(47) ? 0 : dr.GetInt32(47),
                        ServerID = dr.IsDBNull(48) ? 0 : dr.GetInt32(48),
                        PrinterID = dr.IsDBNull(49) ? 0 : dr.GetInt32(49),
                        GroupID = dr.IsDBNull(50) ? 0 : dr.GetInt32(50),
                        UserID = dr.IsDBNull(51) ? 0 : dr.GetInt32(51),
                        ImgFileName = dr.IsDBNull(52) ? string.Empty : dr.GetString(52),
                        RawFileName = dr.IsDBNull(53) ? string.Empty : dr.GetString(53),
                        UserFullName = dr.IsDBNull(54) ? string.Empty : dr.GetString(54),
                        SiteCode = dr.IsDBNull(55) ? string.Empty : dr.GetString(55),
                        TransFlag = dr.IsDBNull(56) ? string.Empty : dr.GetString(56),
                        TransDttm = dr.IsDBNull(57) ? new DateTime(1900, 1, 1) : dr.GetDateTime(57),
                        AuditBy = dr.IsDBNull(58) ? string.Empty : dr.GetString(58),
                        AuditIP = dr.IsDBNull(59) ? string.Empty : dr.GetString(59),
                        AuditTime = dr.IsDBNull(60) ? new DateTime(1900, 1, 1) : dr.GetDateTime(60),
                        ProjectID = dr.IsDBNull(61) ? string.Empty : dr.GetString(61),
                        ProjectName = dr.IsDBNull(62) ? string.Empty : dr.GetString(62),
                        VirtualGroupID = dr.IsDBNull(63) ? string.Empty : dr.GetString(63),
                        VirtualGroupName = dr.IsDBNull(64) ? string.Empty : dr.GetString(64),
                        LogType = dr.IsDBNull(65) ? string.Empty : dr.GetString(65),
                        FunctionJobId = dr.IsDBNull(66) ? string.Empty : dr.GetString(66),
                        FunctionGuid = dr.IsDBNull(67) ? string.Empty : dr.GetString(67),
                        MonoPages = dr.IsDBNull(68) ? 0 : dr.GetInt32(68),
                        ColorPages = dr.IsDBNull(69) ? 0 : dr.GetInt32(69),
                        PapersPrinted = dr.IsDBNull(70) ? 0 : dr.GetInt32(70),
                        Uda01 = dr.IsDBNull(71) ? string.Empty : dr.GetString(71),
                        Uda02 = dr.IsDBNull(72) ? string.Empty : dr.GetString(72),
                        Uda03 = dr.IsDBNull(73) ? string.Empty : dr.GetString(73),
                        Uda04 = dr.IsDBNull(74) ? string.Empty : dr.GetString(74),
                        Uda05 = dr.IsDBNull(75) ? string.Empty : dr.GetString(75),
                        Uda06 = dr.IsDBNull(76) ? string.Empty : dr.GetString(76),
                        Uda07 = dr.IsDBNull(77) ? string.Empty : dr.GetString(77),
                        Uda08 = dr.IsDBNull(78) ? string.Empty : dr.GetString(78),
                        Uda09 = dr.IsDBNull(79) ? string.Empty : dr.GetString(79),
                        Uda10 = dr.IsDBNull(80) ? string.Empty : dr.GetString(80)
                    };

                    // Entities are appended in the order the reader returns rows.
                    result.Add(table);
                }
            }

            // May be empty but is never null.
            return result;
        }

        /// <summary>
        /// Returns every log whose SubmitTime lies between start and end, both ends inclusive, so a
        /// row stamped exactly at end is included. If start is later than end, no row can satisfy
        /// both comparisons and the list comes back empty.
        /// </summary>
        public List<PrintLogsEntity> GetPrintLogs(DateTime start, DateTime end)
        {
            #region SQL

            // Uses the same 81-column list in the same order as the unfiltered overload, because
            // the mapping below repeats the same ordinals.
            StringBuilder strSql01 = new StringBuilder();
            strSql01.Append("SELECT JobID,PrinterIndex,PrinterName,PrinterPort,PrinterServer,PrinterShare,Computer,User,GroupName,IP,MAC,Document,TotalBytes,TotalPages,BytesPrinted,PagesPrinted,");
            strSql01.Append("Copies,NotifyName,DataType,PrintProcessor,Parameters,DriverName,Priority,Position,StartTime,UntilTime,SubmitTime,Orientation,PaperSize,Color,Duplex,Status,UnitCost,");
            strSql01.Append("TotalCost,ResultCode,ResultDesc,FileType,AppType,LogYear,LogQuarter,LogMonth,LogDay,LogHour,LogMinute,LogSecond,WeekOfYear,DayOfYear,WeekDay,ServerID,PrinterID,GroupID,");
            strSql01.Append("UserID,ImgFileName,RawFileName,UserFullName,SiteCode,TransFlag,TransDttm,AuditBy,AuditIP,AuditTime,ProjectID,ProjectName,VirtualGroupID,VirtualGroupName,LogType,FunctionJobId,FunctionGuid, ");
            strSql01.Append("MonoPages,ColorPages,PapersPrinted ");
            strSql01.Append(",Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            strSql01.Append("FROM PrintLogs ");
            // Two positional markers: the first compares against start, the second against end.
            strSql01.Append("WHERE SubmitTime>=? AND SubmitTime<=? ");
            // The ODBC provider binds ? markers by position, so the order of this list decides
            // which value each marker gets; the ?Start and ?End names play no part. Swapping the
            // two entries would reverse the range and, for start earlier than end, return nothing.
            List<OdbcParameter> paras01 = new List<OdbcParameter>()
            {
                new OdbcParameter("?Start",start),
                new OdbcParameter("?End",end)
            };

            #endregion

            // Empty when no row falls inside the range.
            List<PrintLogsEntity> result = new List<PrintLogsEntity>();

            // Each call opens its own connection and disposes it when the block ends.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The list is turned into an array in its existing order, which matches the order
                // of the markers in the WHERE clause.
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql01.ToString(),paras01.ToArray());
                while (dr.Read())
                {
                    // The mapping is the same as in GetPrintLogs(). A null SubmitTime would map to
                    // 1 Jan 1900, but such a row never reaches here, because a SQL comparison with
                    // NULL is not true and the row fails the range test.
                    PrintLogsEntity table = new PrintLogsEntity()
                    {
                        JobID = dr.GetInt32(0),
                        PrinterIndex = dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
                        PrinterName = dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                        PrinterPort = dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        PrinterServer = dr.IsDBNull(4) ? string.Empty : dr.GetString(4),
                        PrinterShare = dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        Computer = dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
                        User = dr.IsDBNull(7) ? string.Empty : dr.GetString(7),
                        GroupName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8),
                        IP = dr.IsDBNull(9) ? string.Empty : dr.GetString(9),
                        MAC = dr.IsDBNull(10) ? string.Empty : dr.GetString(10),
                        Document = dr.IsDBNull(11) ? string.Empty : dr.GetString(11),
                        TotalBytes = dr.IsDBNull(12) ? 0 : Convert.ToDecimal(dr.GetValue(12)),
                        TotalPages = dr.IsDBNull(13) ? 0 : Convert.ToDecimal(dr.GetValue(13)),
                        BytesPrinted = dr.IsDBNull(14) ? 0 : Convert.ToDecimal(dr.GetValue(14)),
                        PagesPrinted = dr.IsDBNull(15) ? 0 : Convert.ToDecimal(dr.GetValue(15)),
                        Copies = dr.IsDBNull(16) ? 0 : Convert.ToDecimal(dr.GetValue(16)),
                        NotifyName = dr.IsDBNull(17) ? string.Empty : dr.GetString(17),
                        DataType = dr.IsDBNull(18) ? string.Empty : dr.GetString(18),
                        PrintProcessor = dr.IsDBNull(19) ? string.Empty : dr.GetString(19),
                        Parameters = dr.IsDBNull(20) ? string.Empty : dr.GetString(20),
                        DriverName = dr.IsDBNull(21) ? string.Empty : dr.GetString(21),
                        Priority = dr.IsDBNull(22) ? 0 : dr.GetInt32(22),
                        Position = dr.IsDBNull(23) ? 0 : dr.GetInt32(23),
                        StartTime = dr.IsDBNull(24) ? 0 : dr.GetInt32(24),
                        UntilTime = dr.IsDBNull(25) ? 0 : dr.GetInt32(25),
                        SubmitTime = dr.IsDBNull(26) ? new DateTime(1900, 1, 1) : dr.GetDateTime(26),
                        Orientation = dr.IsDBNull(27) ? string.Empty : dr.GetString(27),
                        PaperSize = dr.IsDBNull(28) ? string.Empty : dr.GetString(28),
                        Color = dr.IsDBNull(29) ? string.Empty : dr.GetString(29),
                        Duplex = dr.IsDBNull(30) ? string.Empty : dr.GetString(30),
                        Status = dr.IsDBNull(31) ? string.Empty : dr.GetString(31),
                        UnitCost = dr.IsDBNull(32) ? 0 : Convert.ToDecimal(dr.GetValue(32)),
                        TotalCost = dr.IsDBNull(33) ? 0 : Convert.ToDecimal(dr.GetValue(33)),
                        ResultCode = dr.IsDBNull(34) ? string.Empty : dr.GetString(34),
                        ResultDesc = dr.IsDBNull(35) ? string.Empty : dr.GetString(35),
                        FileType = dr.IsDBNull(36) ? string.Empty : dr.GetString(36),
                        AppType = dr.IsDBNull(37) ? string.Empty : dr.GetString(37),
                        LogYear = dr.IsDBNull(38) ? 0 : dr.GetInt32(38),
                        LogQuarter = dr.IsDBNull(39) ? 0 : dr.GetInt32(39),
                        LogMonth = dr.IsDBNull(40) ? 0 : dr.GetInt32(40),
                        LogDay = dr.IsDBNull(41) ? 0 : dr.GetInt32(41),
                        LogHour = dr.IsDBNull(42) ? 0 : dr.GetInt32(42),
                        LogMinute = dr.IsDBNull(43) ? 0 : dr.GetInt32(43),
                        LogSecond = dr.IsDBNull(44) ? 0 : dr.GetInt32(44),
                        WeekOfYear = dr.IsDBNull(45) ? 0 : dr.GetInt32(45),
                        DayOfYear = dr.IsDBNull(46) ? 0 : dr.GetInt32(46),
                        WeekDay = dr.IsDBNull(47) ? 0 : dr.GetInt32(47),
                        ServerID = dr.IsDBNull(48) ? 0 : dr.GetInt32(48),
                        PrinterID = dr.IsDBNull(49) ? 0 : dr.GetInt32(49),
                        GroupID = dr.IsDBNull(50) ? 0 : dr.GetInt32(50),
                        UserID = dr.IsDBNull(51) ? 0 : dr.GetInt32(51),
                        ImgFileName = dr.IsDBNull(52) ? string.Empty : dr.GetString(52),
                        RawFileName = dr.IsDBNull(53) ? string.Empty : dr.GetString(53),
                        UserFullName = dr.IsDBNull(54) ? string.Empty : dr.GetString(54),
                        SiteCode = dr.IsDBNull(55) ? string.Empty : dr.GetString(55),
                        TransFlag = dr.IsDBNull(56) ? string.Empty : dr.GetString(56),
                        TransDttm = dr.IsDBNull(57) ? new DateTime(1900, 1, 1) : dr.GetDateTime(57),
                        AuditBy = dr.IsDBNull(58) ? string.Empty : dr.GetString(58),
                        AuditIP = dr.IsDBNull(59) ? string.Empty : dr.GetString(59),
                        AuditTime = dr.IsDBNull(60) ? new DateTime(1900, 1, 1) : dr.GetDateTime(60),
                        ProjectID = dr.IsDBNull(61) ? string.Empty : dr.GetString(61),
                        ProjectName = dr.IsDBNull(62) ? string.Empty : dr.GetString(62),
                        VirtualGroupID = dr.IsDBNull(63) ? string.Empty : dr.GetString(63),
                        VirtualGroupName = dr.IsDBNull(64) ? string.Empty : dr.GetString(64),
                        LogType = dr.IsDBNull(65) ? string.Empty : dr.GetString(65),
                        FunctionJobId = dr.IsDBNull(66) ? string.Empty : dr.GetString(66),
                        FunctionGuid = dr.IsDBNull(67) ? string.Empty : dr.GetString(67),
                        MonoPages = dr.IsDBNull(68) ? 0 : dr.GetInt32(68),
                        ColorPages = dr.IsDBNull(69) ? 0 : dr.GetInt32(69),
                        PapersPrinted = dr.IsDBNull(70) ? 0 : dr.GetInt32(70),
                        Uda01 = dr.IsDBNull(71) ? string.Empty : dr.GetString(71),
                        Uda02 = dr.IsDBNull(72) ? string.Empty : dr.GetString(72),
                        Uda03 = dr.IsDBNull(73) ? string.Empty : dr.GetString(73),
                        Uda04 = dr.IsDBNull(74) ? string.Empty : dr.GetString(74),
                        Uda05 = dr.IsDBNull(75) ? string.Empty : dr.GetString(75),
                        Uda06 = dr.IsDBNull(76) ? string.Empty : dr.GetString(76),
                        Uda07 = dr.IsDBNull(77) ? string.Empty : dr.GetString(77),
                        Uda08 = dr.IsDBNull(78) ? string.Empty : dr.GetString(78),
                        Uda09 = dr.IsDBNull(79) ? string.Empty : dr.GetString(79),
                        Uda10 = dr.IsDBNull(80) ? string.Empty : dr.GetString(80)
                    };

                    // There is no ORDER BY, so the list order is whatever the database yields.
                    result.Add(table);
                }
            }

            return result;
        }

        /// <summary>
        /// Get All PrintLog By JobID
        /// </summary>
        /// <returns></returns>
        public List<PrintLogsEntity> GetPrintLogsByMinJobID(int jobID)
        {
            #region SQL

            // Keep this list identical to the one the mapping below reads by ordinal.
            StringBuilder strSql01 = new StringBuilder();
            strSql01.Append("SELECT JobID,PrinterIndex,PrinterName,PrinterPort,PrinterServer,PrinterShare,Computer,User,GroupName,IP,MAC,Document,TotalBytes,TotalPages,BytesPrinted,PagesPrinted,");
            strSql01.Append("Copies,NotifyName,DataType,PrintProcessor,Parameters,DriverName,Priority,Position,StartTime,UntilTime,SubmitTime,Orientation,PaperSize,Color,Duplex,Status,UnitCost,");
            strSql01.Append("TotalCost,ResultCode,ResultDesc,FileType,AppType,LogYear,LogQuarter,LogMonth,LogDay,LogHour,LogMinute,LogSecond,WeekOfYear,DayOfYear,WeekDay,ServerID,PrinterID,GroupID,");
            strSql01.Append("UserID,ImgFileName,RawFileName,UserFullName,SiteCode,TransFlag,TransDttm,AuditBy,AuditIP,AuditTime,ProjectID,ProjectName,VirtualGroupID,VirtualGroupName,LogType,FunctionJobId,FunctionGuid, ");
            strSql01.Append("MonoPages,ColorPages,PapersPrinted ");
            strSql01.Append(",Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            strSql01.Append("FROM PrintLogs ");
            // Uses a strict greater-than, so passing the last JobID already handled returns only
            // later IDs. For example, jobID 100 returns 101, 102 and so on, never 100 itself.
            strSql01.Append("WHERE JobID>? ");
            // The single value binds to the single ? marker by position.
            OdbcParameter paras01 = new OdbcParameter("?JobID", jobID);

            #endregion

            // Empty when no JobID exceeds the given value.
            List<PrintLogsEntity> result = new List<PrintLogsEntity>();

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // ExecuteReader takes an array, so the lone parameter is wrapped in a one-element
                // array.
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql01.ToString(),
                    new OdbcParameter[]{paras01});
                // There is no ORDER BY and no LIMIT, so every matching row comes back in database
                // order. This differs from the (jobID, count) overload, which returns sorted
                // batches.
                while (dr.Read())
                {
                    // Same ordinal mapping as the other readers. Because nulls turn into 0 or
                    // string.Empty, a stored 0 or empty string cannot be told apart from a null
                    // after this point.
                    PrintLogsEntity table = new PrintLogsEntity()
                    {
                        JobID = dr.GetInt32(0),
                        PrinterIndex = dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
                        PrinterName = dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                        PrinterPort = dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        PrinterServer = dr.IsDBNull(4) ? string.Empty : dr.GetString(4),
                        PrinterShare = dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        Computer = dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
                        User = dr.IsDBNull(7) ? string.Empty : dr.GetString(7),
                        GroupName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8),
                        IP = dr.IsDBNull(9) ? string.Empty : dr.GetString(9),
                        MAC = dr.IsDBNull(10) ? string.Empty : dr.GetString(10),
                        Document = dr.IsDBNull(11) ? string.Empty : dr.GetString(11),
                        TotalBytes = dr.IsDBNull(12) ? 0 : Convert.ToDecimal(dr.GetValue(12)),
                        TotalPages = dr.IsDBNull(13) ? 0 : Convert.ToDecimal(dr.GetValue(13)),
                        BytesPrinted = dr.IsDBNull(14) ? 0 : Convert.ToDecimal(dr.GetValue(14)),
                        PagesPrinted = dr.IsDBNull(15) ? 0 : Convert.ToDecimal(dr.GetValue(15)),
                        Copies = dr.IsDBNull(16) ? 0 : Convert.ToDecimal(dr.GetValue(16)),
                        NotifyName = dr.IsDBNull(17) ? string.Empty : dr.GetString(17),
                        DataType = dr.IsDBNull(18) ? string.Empty : dr.GetString(18),
                        PrintProcessor = dr.IsDBNull(19) ? string.Empty : dr.GetString(19),
                        Parameters = dr.IsDBNull(20) ? string.Empty : dr.GetString(20),
                        DriverName = dr.IsDBNull(21) ? string.Empty : dr.GetString(21),
                        Priority = dr.IsDBNull(22) ? 0 : dr.GetInt32(22),
                        Position = dr.IsDBNull(23) ? 0 : dr.GetInt32(23),
                        StartTime = dr.IsDBNull(24) ? 0 : dr.GetInt32(24),
                        UntilTime = dr.IsDBNull(25) ? 0 : dr.GetInt32(25),
                        SubmitTime = dr.IsDBNull(26) ? new DateTime(1900, 1, 1) : dr.GetDateTime(26),
                        Orientation = dr.IsDBNull(27) ? string.Empty : dr.GetString(27),
                        PaperSize = dr.IsDBNull(28) ? string.Empty : dr.GetString(28),
                        Color = dr.IsDBNull(29) ? string.Empty : dr.GetString(29),
                        Duplex = dr.IsDBNull(30) ? string.Empty : dr.GetString(30),
                        Status = dr.IsDBNull(31) ? string.Empty : dr.GetString(31),
                        UnitCost = dr.IsDBNull(32) ? 0 : Convert.ToDecimal(dr.GetValue(32)),
                        TotalCost = dr.IsDBNull(33) ? 0 : Convert.ToDecimal(dr.GetValue(33)),
                        ResultCode = dr.IsDBNull(34) ? string.Empty : dr.GetString(34),
                        ResultDesc = dr.IsDBNull(35) ? string.Empty : dr.GetString(35),
                        FileType = dr.IsDBNull(36) ? string.Empty : dr.GetString(36),
                        AppType = dr.IsDBNull(37) ? string.Empty : dr.GetString(37),
                        LogYear = dr.IsDBNull(38) ? 0 : dr.GetInt32(38),
                        LogQuarter = dr.IsDBNull(39) ? 0 : dr.GetInt32(39),
                        LogMonth = dr.IsDBNull(40) ? 0 : dr.GetInt32(40),
                        LogDay = dr.IsDBNull(41) ? 0 : dr.GetInt32(41),
                        LogHour = dr.IsDBNull(42) ? 0 : dr.GetInt32(42),
                        LogMinute = dr.IsDBNull(43) ? 0 : dr.GetInt32(43),
                        LogSecond = dr.IsDBNull(44) ? 0 : dr.GetInt32(44),
                        WeekOfYear = dr.IsDBNull(45) ? 0 : dr.GetInt32(45),
                        DayOfYear = dr.IsDBNull(46) ? 0 : dr.GetInt32(46),
                        WeekDay = dr.IsDBNull(47) ? 0 : dr.GetInt32(47),
                        ServerID = dr.IsDBNull(48) ? 0 : dr.GetInt32(48),
                        PrinterID = dr.IsDBNull(49) ? 0 : dr.GetInt32(49),
                        GroupID = dr.IsDBNull(50) ? 0 : dr.GetInt32(50),
                        UserID = dr.IsDBNull(51) ? 0 : dr.GetInt32(51),
                        ImgFileName = dr.IsDBNull(52) ? string.Empty : dr.GetString(52),
                        RawFileName = dr.IsDBNull(53) ? string.Empty : dr.GetString(53),
                        UserFullName = dr.IsDBNull(54) ? string.Empty : dr.GetString(54),
                        SiteCode = dr.IsDBNull(55) ? string.Empty : dr.GetString(55),
                        TransFlag = dr.IsDBNull(56) ? string.Empty : dr.GetString(56),
                        TransDttm = dr.IsDBNull(57) ? new DateTime(1900, 1, 1) : dr.GetDateTime(57),
                        AuditBy = dr.IsDBNull(58) ? string.Empty : dr.GetString(58),
                        AuditIP = dr.IsDBNull(59) ? string.Empty : dr.GetString(59),
                        AuditTime = dr.IsDBNull(60) ? new DateTime(1900, 1, 1) : dr.GetDateTime(60),
                        ProjectID = dr.IsDBNull(61) ? string.Empty : dr.GetString(61),
                        ProjectName = dr.IsDBNull(62) ? string.Empty : dr.GetString(62),
                        VirtualGroupID = dr.IsDBNull(63) ? string.Empty : dr.GetString(63),
                        VirtualGroupName = dr.IsDBNull(64) ? string.Empty : dr.GetString(64),
                        LogType = dr.IsDBNull(65) ? string.Empty : dr.GetString(65),
                        FunctionJobId = dr.IsDBNull(66) ? string.Empty : dr.GetString(66),
                        FunctionGuid = dr.IsDBNull(67) ? string.Empty : dr.GetString(67),
                        MonoPages = dr.IsDBNull(68) ? 0 : dr.GetInt32(68),
                        ColorPages = dr.IsDBNull(69) ? 0 : dr.GetInt32(69),
                        PapersPrinted = dr.IsDBNull(70) ? 0 : dr.GetInt32(70),
                        Uda01 = dr.IsDBNull(71) ? string.Empty : dr.GetString(71),
                        Uda02 = dr.IsDBNull(72) ? string.Empty : dr.GetString(72),
                        Uda03 = dr.IsDBNull(73) ? string.Empty : dr.GetString(73),
                        Uda04 = dr.IsDBNull(74) ? string.Empty : dr.GetString(74),
                        Uda05 = dr.IsDBNull(75) ? string.Empty : dr.GetString(75),
                        Uda06 = dr.IsDBNull(76) ? string.Empty : dr.GetString(76),
                        Uda07 = dr.IsDBNull(77) ? string.Empty : dr.GetString(77),
                        Uda08 = dr.IsDBNull(78) ? string.Empty : dr.GetString(78),
                        Uda09 = dr.IsDBNull(79) ? string.Empty : dr.GetString(79),
                        Uda10 = dr.IsDBNull(80) ? string.Empty : dr.GetString(80)
                    };

                    result.Add(table);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns at most count logs with JobID above jobID, lowest IDs first. Calling it again
        /// with the largest JobID from the previous batch walks the table in order without skipping
        /// or repeating rows. For example, jobID 0 with count 500 gives the 500 lowest IDs above 0;
        /// passing the last of those as jobID fetches the next 500.
        /// </summary>
        public List<PrintLogsEntity> GetPrintLogsByMinJobID(int jobID, int count)
        {
            #region SQL

            // SELECT is appended on its own here, so the column-list fragment that follows must
            // not start with SELECT again.
            StringBuilder strSql01 = new StringBuilder();
            strSql01.Append("SELECT ");
            strSql01.Append("JobID,PrinterIndex,PrinterName,PrinterPort,PrinterServer,PrinterShare,Computer,User,GroupName,IP,MAC,Document,TotalBytes,TotalPages,BytesPrinted,PagesPrinted,");
            strSql01.Append("Copies,NotifyName,DataType,PrintProcessor,Parameters,DriverName,Priority,Position,StartTime,UntilTime,SubmitTime,Orientation,PaperSize,Color,Duplex,Status,UnitCost,");
            strSql01.Append("TotalCost,ResultCode,ResultDesc,FileType,AppType,LogYear,LogQuarter,LogMonth,LogDay,LogHour,LogMinute,LogSecond,WeekOfYear,DayOfYear,WeekDay,ServerID,PrinterID,GroupID,");
            strSql01.Append("UserID,ImgFileName,RawFileName,UserFullName,SiteCode,TransFlag,TransDttm,AuditBy,AuditIP,AuditTime,ProjectID,ProjectName,VirtualGroupID,VirtualGroupName,LogType,FunctionJobId,FunctionGuid, ");
            strSql01.Append("MonoPages,ColorPages,PapersPrinted ");
            strSql01.Append(",Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            strSql01.Append("FROM PrintLogs ");
            // Strictly greater, as in the unbounded overload, so the cursor row itself is not
            // returned twice.
            strSql01.Append("WHERE JobID>? ");
            // Ascending order is what lets LIMIT pick the lowest IDs. Without it, each batch would
            // be an arbitrary subset and a later call could miss rows lying between batches.
            strSql01.Append("ORDER BY JobID ");
            // count is formatted into the SQL text as an integer, not bound as a parameter. A
            // count of 0 returns no rows.
            strSql01.Append(string.Format("LIMIT {0} ", count));
            // Only the JobID threshold is a parameter; the LIMIT value is already literal in the
            // text.
            OdbcParameter paras01 = new OdbcParameter("?JobID", jobID);

            #endregion

            List<PrintLogsEntity> result = new List<PrintLogsEntity>();

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The single parameter fills the one marker in the WHERE clause.
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql01.ToString(),
                    new OdbcParameter[] { paras01 });
                while (dr.Read())
                {
                    // Same ordinal mapping. The JobID of the last entity in the result is the
                    // value to pass as jobID for the next batch.
                    PrintLogsEntity table = new PrintLogsEntity()
                    {
                        JobID = dr.GetInt32(0),
                        PrinterIndex = dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
                        PrinterName = dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                        PrinterPort = dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        PrinterServer = dr.IsDBNull(4) ? string.Empty : dr.GetString(4),
                        PrinterShare = dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        Computer = dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
                        User = dr.IsDBNull(7) ? string.Empty : dr.GetString(7),
                        GroupName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8),
                        IP = dr.IsDBNull(9) ? string.Empty : dr.GetString(9),
                        MAC = dr.IsDBNull(10) ? string.Empty : dr.GetString(10),
                        Document = dr.IsDBNull(11) ? string.Empty : dr.GetString(11),
                        TotalBytes = dr.IsDBNull(12) ? 0 : Convert.ToDecimal(dr.GetValue(12)),
                        TotalPages = dr.IsDBNull(13) ? 0 : Convert.ToDecimal(dr.GetValue(13)),
                        BytesPrinted = dr.IsDBNull(14) ? 0 : Convert.ToDecimal(dr.GetValue(14)),
                        PagesPrinted = dr.IsDBNull(15) ? 0 : Convert.ToDecimal(dr.GetValue(15)),
                        Copies = dr.IsDBNull(16) ? 0 : Convert.ToDecimal(dr.GetValue(16)),
                        NotifyName = dr.IsDBNull(17) ? string.Empty : dr.GetString(17),
                        DataType = dr.IsDBNull(18) ? string.Empty : dr.GetString(18),
                        PrintProcessor = dr.IsDBNull(19) ? string.Empty : dr.GetString(19),
                        Parameters = dr.IsDBNull(20) ? string.Empty : dr.GetString(20),
                        DriverName = dr.IsDBNull(21) ? string.Empty : dr.GetString(21),
                        Priority = dr.IsDBNull(22) ? 0 : dr.GetInt32(22),
                        Position = dr.IsDBNull(23) ? 0 : dr.GetInt32(23),
                        StartTime = dr.IsDBNull(24) ? 0 : dr.GetInt32(24),
                        UntilTime = dr.IsDBNull(25) ? 0 : dr.GetInt32(25),
                        SubmitTime = dr.IsDBNull(26) ? new DateTime(1900, 1, 1) : dr.GetDateTime(26),
                        Orientation = dr.IsDBNull(27) ? string.Empty : dr.GetString(27),
                        PaperSize = dr.IsDBNull(28) ? string.Empty : dr.GetString(28),
                        Color = dr.IsDBNull(29) ? string.Empty : dr.GetString(29),
                        Duplex = dr.IsDBNull(30) ? string.Empty : dr.GetString(30),
                        Status = dr.IsDBNull(31) ? string.Empty : dr.GetString(31),
                        UnitCost = dr.IsDBNull(32) ? 0 : Convert.ToDecimal(dr.GetValue(32)),
                        TotalCost = dr.IsDBNull(33) ? 0 : Convert.ToDecimal(dr.GetValue(33)),
                        ResultCode = dr.IsDBNull(34) ? string.Empty : dr.GetString(34),
                        ResultDesc = dr.IsDBNull(35) ? string.Empty : dr.GetString(35),
                        FileType = dr.IsDBNull(36) ? string.Empty : dr.GetString(36),
                        AppType = dr.IsDBNull(37) ? string.Empty : dr.GetString(37),
                        LogYear = dr.IsDBNull(38) ? 0 : dr.GetInt32(38),
                        LogQuarter = dr.IsDBNull(39) ? 0 : dr.GetInt32(39),
                        LogMonth = dr.IsDBNull(40) ? 0 : dr.GetInt32(40),
                        LogDay = dr.IsDBNull(41) ? 0 : dr.GetInt32(41),
                        LogHour = dr.IsDBNull(42) ? 0 : dr.GetInt32(42),
                        LogMinute = dr.IsDBNull(43) ? 0 : dr.GetInt32(43),
                        LogSecond = dr.IsDBNull(44) ? 0 : dr.GetInt32(44),
                        WeekOfYear = dr.IsDBNull(45) ? 0 : dr.GetInt32(45),
                        DayOfYear = dr.IsDBNull(46) ? 0 : dr.GetInt32(46),
                        WeekDay = dr.IsDBNull(47) ? 0 : dr.GetInt32(47),
                        ServerID = dr.IsDBNull(48) ? 0 : dr.GetInt32(48),
                        PrinterID = dr.IsDBNull(49) ? 0 : dr.GetInt32(49),
                        GroupID = dr.IsDBNull(50) ? 0 : dr.GetInt32(50),
                        UserID = dr.IsDBNull(51) ? 0 : dr.GetInt32(51),
                        ImgFileName = dr.IsDBNull(52) ? string.Empty : dr.GetString(52),
                        RawFileName = dr.IsDBNull(53) ? string.Empty : dr.GetString(53),
                        UserFullName = dr.IsDBNull(54) ? string.Empty : dr.GetString(54),
                        SiteCode = dr.IsDBNull(55) ? string.Empty : dr.GetString(55),
                        TransFlag = dr.IsDBNull(56) ? string.Empty : dr.GetString(56),
                        TransDttm = dr.IsDBNull(57) ? new DateTime(1900, 1, 1) : dr.GetDateTime(57),
                        AuditBy = dr.IsDBNull(58) ? string.Empty : dr.GetString(58),
                        AuditIP = dr.IsDBNull(59) ? string.Empty : dr.GetString(59),
                        AuditTime = dr.IsDBNull(60) ? new DateTime(1900, 1, 1) : dr.GetDateTime(60),
                        ProjectID = dr.IsDBNull(61) ? string.Empty : dr.GetString(61),
                        ProjectName = dr.IsDBNull(62) ? string.Empty : dr.GetString(62),
                        VirtualGroupID = dr.IsDBNull(63) ? string.Empty : dr.GetString(63),
                        VirtualGroupName = dr.IsDBNull(64) ? string.Empty : dr.GetString(64),
                        LogType = dr.IsDBNull(65) ? string.Empty : dr.GetString(65),
                        FunctionJobId = dr.IsDBNull(66) ? string.Empty : dr.GetString(66),
                        FunctionGuid = dr.IsDBNull(67) ? string.Empty : dr.GetString(67),
                        MonoPages = dr.IsDBNull(68) ? 0 : dr.GetInt32(68),
                        ColorPages = dr.IsDBNull(69) ? 0 : dr.GetInt32(69),
                        PapersPrinted = dr.IsDBNull(70) ? 0 : dr.GetInt32(70),
                        Uda01 = dr.IsDBNull(71) ? string.Empty : dr.GetString(71),
                        Uda02 = dr.IsDBNull(72) ? string.Empty : dr.GetString(72),
                        Uda03 = dr.IsDBNull(73) ? string.Empty : dr.GetString(73),
                        Uda04 = dr.IsDBNull(74) ? string.Empty : dr.GetString(74),
                        Uda05 = dr.IsDBNull(75) ? string.Empty : dr.GetString(75),
                        Uda06 = dr.IsDBNull(76) ? string.Empty : dr.GetString(76),
                        Uda07 = dr.IsDBNull(77) ? string.Empty : dr.GetString(77),
                        Uda08 = dr.IsDBNull(78) ? string.Empty : dr.GetString(78),
                        Uda09 = dr.IsDBNull(79) ? string.Empty : dr.GetString(79),
                        Uda10 = dr.IsDBNull(80) ? string.Empty : dr.GetString(80)
                    };

                    // Rows arrive in ascending JobID order, so the list is sorted as well.
                    result.Add(table);
                }
            }

            // Holds between 0 and count entries.
            return result;
        }

        /// <summary>
        /// Get All PrintLogs By Filters
        /// </summary>
        /// <param name="filters"></param>
        /// <returns></returns>
        public List<PrintLogsEntity> GetPrintLogs(List<Param> filters)
        {
            #region SQL

            // The select list matches the other readers. The WHERE slot {0} is filled later by
            // string.Format, after the filter clauses are built.
            StringBuilder strSql01 = new StringBuilder();
            strSql01.Append("SELECT ");
            strSql01.Append("JobID,PrinterIndex,PrinterName,PrinterPort,PrinterServer,PrinterShare,Computer,User,GroupName,IP,MAC,Document,TotalBytes,TotalPages,BytesPrinted,PagesPrinted,");
            strSql01.Append("Copies,NotifyName,DataType,PrintProcessor,Parameters,DriverName,Priority,Position,StartTime,UntilTime,SubmitTime,Orientation,PaperSize,Color,Duplex,Status,UnitCost,");
            strSql01.Append("TotalCost,ResultCode,ResultDesc,FileType,AppType,LogYear,LogQuarter,LogMonth,LogDay,LogHour,LogMinute,LogSecond,WeekOfYear,DayOfYear,WeekDay,ServerID,PrinterID,GroupID,");
            strSql01.Append("UserID,ImgFileName,RawFileName,UserFullName,SiteCode,TransFlag,TransDttm,AuditBy,AuditIP,AuditTime,ProjectID,ProjectName,VirtualGroupID,VirtualGroupName,LogType,FunctionJobId,FunctionGuid, ");
            strSql01.Append("MonoPages,ColorPages,PapersPrinted ");
            strSql01.Append(",Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            strSql01.Append("FROM PrintLogs ");
            // 1=1 lets every filter clause begin uniformly with AND. An empty filter list leaves
            // only WHERE 1=1 and returns all rows.
            strSql01.Append("WHERE 1=1 {0} ");

            // Collects one clause per recognized filter. Its ? markers and the entries in paras01
            // must advance together so that the nth marker matches the nth parameter.
            StringBuilder strWhere01 = new StringBuilder();
            // Positional parameter list, in the same order as the ? markers written into
            // strWhere01.
            List<OdbcParameter> paras01 = new List<OdbcParameter>();
            // Filters are applied in list order. A Type that matches no branch, such as BETWEEN
            // with a Name other than TimeSpan, is skipped without error and adds neither a clause
            // nor a parameter.
            foreach (Param f in filters)
            {
                // A null or empty Type means a plain equality test.
                if (string.IsNullOrEmpty(f.Type))
                {
                    // Name goes into the SQL text as written, so it must be a PrintLogs column or
                    // one of the SubmitTimeS and SubmitTimeE aliases rewritten after the loop. For
                    // example, Name UserID gives AND UserID=? .
                    strWhere01.Append("AND ").Append(f.Name).Append("=?").Append(" ");
                    // The ? plus Name label is for reading only; the value binds by position.
                    paras01.Add(new OdbcParameter("?" + f.Name, f.Value));
                }
                else if (f.Type == "IN")
                {
                    // IN adds no parameter, because Value is appended verbatim. It must already be
                    // a parenthesized list such as (1,2,3), which gives AND PrinterID IN (1,2,3) .
                    strWhere01.Append("AND ").Append(f.Name).Append(" IN ").Append(f.Value).Append(" ");
                }
                else if (f.Type == "LIKE")
                {
                    // LIKE binds its value as a parameter instead of placing it in the text.
                    strWhere01.Append("AND ").Append(f.Name).Append(" LIKE ? ");
                    // Wraps the value in % on both sides for a contains match. For example, Value
                    // report becomes %report% and matches a document named Q3 report.pdf. Any % or
                    // _ already inside Value keeps its wildcard meaning.
                    paras01.Add(new OdbcParameter("?" + f.Name, "%" + f.Value + "%"));
                }
                else if (f.Type == "BETWEEN" && f.Name == "TimeSpan")
                {
                    //Tricky! TimeSpan query
                    strWhere01.Append(string.Format("AND {0}>=? AND {0}<=? ", "(LogHour * 60 * 60 + LogMinute * 60 + LogSecond)"));
                    // The shared expression turns a row's hour, minute and second into seconds
                    // since midnight; for example, 13:05:30 becomes 13*3600 + 5*60 + 30 = 47130.
                    // Value and Value2 must therefore be seconds of the day, such as 28800 and
                    // 64800 for 08:00 to 18:00. A null Value is bound as an empty string instead.
                    paras01.Add(new OdbcParameter("?TimeSpanS", (object)f.Value ?? string.Empty));
                    // Value2 is the inclusive upper bound and is added second to match the second
                    // marker. A window that crosses midnight, such as 22:00 to 02:00 (79200 to
                    // 7200), matches no rows because the lower bound exceeds the upper.
                    paras01.Add(new OdbcParameter("?TimeSpanE", (object)f.Value2 ?? string.Empty));
                }
            }

            //Support Between
            string strSql02 = string.Format(strSql01.ToString(), strWhere01.ToString().Replace("SubmitTimeS=", "SubmitTime>=").Replace("SubmitTimeE=", "SubmitTime<="));

            #endregion

            // Empty when nothing satisfies the filters.
            List<PrintLogsEntity> result = new List<PrintLogsEntity>();

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // strSql02 is the template with {0} replaced by the clauses. During that step, an
                // equality on SubmitTimeS becomes SubmitTime>=? and one on SubmitTimeE becomes
                // SubmitTime<=?. A caller therefore expresses a date range as two untyped filters
                // with those names, and their values stay in marker order.
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql02, paras01.ToArray());
                while (dr.Read())
                {
                    // Same mapping as the other readers; the Uda fields come from ordinals 71 to
                    // 80.
                    PrintLogsEntity table = new PrintLogsEntity()
                    {
                        JobID = dr.GetInt32(0),
                        PrinterIndex = dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
                        PrinterName = dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                        PrinterPort = dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        PrinterServer = dr.IsDBNull(4) ? string.Empty : dr.GetString(4),
                        PrinterShare = dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        Computer = dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
                        User = dr.IsDBNull(7) ? string.Empty : dr.GetString(7),
                        GroupName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8),
                        IP = dr.IsDBNull(9) ? string.Empty : dr.GetString(9),
                        MAC = dr.IsDBNull(10) ? string.Empty : dr.GetString(10),
                        Document = dr.IsDBNull(11) ? string.Empty : dr.GetString(11),
                        TotalBytes = dr.IsDBNull(12) ? 0 : Convert.ToDecimal(dr.GetValue(12)),
                        TotalPages = dr.IsDBNull(13) ? 0 : Convert.ToDecimal(dr.GetValue(13)),
                        BytesPrinted = dr.IsDBNull(14) ? 0 : Convert.ToDecimal(dr.GetValue(14)),
                        PagesPrinted = dr.IsDBNull(15) ? 0 : Convert.ToDecimal(dr.GetValue(15)),
                        Copies = dr.IsDBNull(16) ? 0 : Convert.ToDecimal(dr.GetValue(16)),
                        NotifyName = dr.IsDBNull(17) ? string.Empty : dr.GetString(17),
                        DataType = dr.IsDBNull(18) ? string.Empty : dr.GetString(18),
                        PrintProcessor = dr.IsDBNull(19) ? string.Empty : dr.GetString(19),
                        Parameters = dr.IsDBNull(20) ? string.Empty : dr.GetString(20),
                        DriverName = dr.IsDBNull(21) ? string.Empty : dr.GetString(21),
                        Priority = dr.IsDBNull(22) ? 0 : dr.GetInt32(22),
                        Position = dr.IsDBNull(23) ? 0 : dr.GetInt32(23),
                        StartTime = dr.IsDBNull(24) ? 0 : dr.GetInt32(24),
                        UntilTime = dr.IsDBNull(25) ? 0 : dr.GetInt32(25),
                        SubmitTime = dr.IsDBNull(26) ? new DateTime(1900, 1, 1) : dr.GetDateTime(26),
                        Orientation = dr.IsDBNull(27) ? string.Empty : dr.GetString(27),
                        PaperSize = dr.IsDBNull(28) ? string.Empty : dr.GetString(28),
                        Color = dr.IsDBNull(29) ? string.Empty : dr.GetString(29),
                        Duplex = dr.IsDBNull(30) ? string.Empty : dr.GetString(30),
                        Status = dr.IsDBNull(31) ? string.Empty : dr.GetString(31),
                        UnitCost = dr.IsDBNull(32) ? 0 : Convert.ToDecimal(dr.GetValue(32)),
                        TotalCost = dr.IsDBNull(33) ? 0 : Convert.ToDecimal(dr.GetValue(33)),
                        ResultCode = dr.IsDBNull(34) ? string.Empty : dr.GetString(34),
                        ResultDesc = dr.IsDBNull(35) ? string.Empty : dr.GetString(35),
                        FileType = dr.IsDBNull(36) ? string.Empty : dr.GetString(36),
                        AppType = dr.IsDBNull(37) ? string.Empty : dr.GetString(37),
                        LogYear = dr.IsDBNull(38) ? 0 : dr.GetInt32(38),
                        LogQuarter = dr.IsDBNull(39) ? 0 : dr.GetInt32(39),
                        LogMonth = dr.IsDBNull(40) ? 0 : dr.GetInt32(40),
                        LogDay = dr.IsDBNull(41) ? 0 : dr.GetInt32(41),
                        LogHour = dr.IsDBNull(42) ? 0 : dr.GetInt32(42),
                        LogMinute = dr.IsDBNull(43) ? 0 : dr.GetInt32(43),
                        LogSecond = dr.IsDBNull(44) ? 0 : dr.GetInt32(44),
                        WeekOfYear = dr.IsDBNull(45) ? 0 : dr.GetInt32(45),
                        DayOfYear = dr.IsDBNull(46) ? 0 : dr.GetInt32(46),
                        WeekDay = dr.IsDBNull(47) ? 0 : dr.GetInt32(47),
                        ServerID = dr.IsDBNull(48) ? 0 : dr.GetInt32(48),
                        PrinterID = dr.IsDBNull(49) ? 0 : dr.GetInt32(49),
                        GroupID = dr.IsDBNull(50) ? 0 : dr.GetInt32(50),
                        UserID = dr.IsDBNull(51) ? 0 : dr.GetInt32(51),
                        ImgFileName = dr.IsDBNull(52) ? string.Empty : dr.GetString(52),
                        RawFileName = dr.IsDBNull(53) ? string.Empty : dr.GetString(53),
                        UserFullName = dr.IsDBNull(54) ? string.Empty : dr.GetString(54),
                        SiteCode = dr.IsDBNull(55) ? string.Empty : dr.GetString(55),
                        TransFlag = dr.IsDBNull(56) ? string.Empty : dr.GetString(56),
                        TransDttm = dr.IsDBNull(57) ? new DateTime(1900, 1, 1) : dr.GetDateTime(57),
                        AuditBy = dr.IsDBNull(58) ? string.Empty : dr.GetString(58),
                        AuditIP = dr.IsDBNull(59) ? string.Empty : dr.GetString(59),
                        AuditTime = dr.IsDBNull(60) ? new DateTime(1900, 1, 1) : dr.GetDateTime(60),
                        ProjectID = dr.IsDBNull(61) ? string.Empty : dr.GetString(61),
                        ProjectName = dr.IsDBNull(62) ? string.Empty : dr.GetString(62),
                        VirtualGroupID = dr.IsDBNull(63) ? string.Empty : dr.GetString(63),
                        VirtualGroupName = dr.IsDBNull(64) ? string.Empty : dr.GetString(64),
                        LogType = dr.IsDBNull(65) ? string.Empty : dr.GetString(65),
                        FunctionJobId = dr.IsDBNull(66) ? string.Empty : dr.GetString(66),
                        FunctionGuid = dr.IsDBNull(67) ? string.Empty : dr.GetString(67),
                        MonoPages = dr.IsDBNull(68) ? 0 : dr.GetInt32(68),
                        ColorPages = dr.IsDBNull(69) ? 0 : dr.GetInt32(69),
                        PapersPrinted = dr.IsDBNull(70) ? 0 : dr.GetInt32(70),
                        Uda01 = dr.IsDBNull(71) ? string.Empty : dr.GetString(71),
                        Uda02 = dr.IsDBNull(72) ? string.Empty : dr.GetString(72),
                        Uda03 = dr.IsDBNull(73) ? string.Empty : dr.GetString(73),
                        Uda04 = dr.IsDBNull(74) ? string.Empty : dr.GetString(74),
                        Uda05 = dr.IsDBNull(75) ? string.Empty : dr.GetString(75),
                        Uda06 = dr.IsDBNull(76) ? string.Empty : dr.GetString(76),
                        Uda07 = dr.IsDBNull(77) ? string.Empty : dr.GetString(77),
                        Uda08 = dr.IsDBNull(78) ? string.Empty : dr.GetString(78),
                        Uda09 = dr.IsDBNull(79) ? string.Empty : dr.GetString(79),
                        Uda10 = dr.IsDBNull(80) ? string.Empty : dr.GetString(80)
                    };

                    // No ORDER BY is used here, so rows keep database order.
                    result.Add(table);
                }
            }

            // Returns every matching row, with no paging.
            return result;
        }

        /// <summary>
        /// Returns one page of filtered logs, with pageIndex counted from 1. The offset is
        /// pageSize*(pageIndex-1); for example, pageSize 20 and pageIndex 3 give LIMIT 40,20, which
        /// is rows 41 to 60 of the sorted result. An empty sortColumn sorts by SubmitTime and an
        /// empty sortDirection by DESC, so the default is newest first.
        /// </summary>
        public List<PrintLogsEntity> GetPrintLogs(int pageSize, int pageIndex, List<Param> filters, string sortColumn, string sortDirection)
        {
            #region SQL

            // SELECT is appended on its own, and the column list that follows keeps the ordinals
            // the mapping reads.
            StringBuilder strSql01 = new StringBuilder();
            strSql01.Append("SELECT ");
            strSql01.Append("JobID,PrinterIndex,PrinterName,PrinterPort,PrinterServer,PrinterShare,Computer,User,GroupName,IP,MAC,Document,TotalBytes,TotalPages,BytesPrinted,PagesPrinted,");
            strSql01.Append("Copies,NotifyName,DataType,PrintProcessor,Parameters,DriverName,Priority,Position,StartTime,UntilTime,SubmitTime,Orientation,PaperSize,Color,Duplex,Status,UnitCost,");
            strSql01.Append("TotalCost,ResultCode,ResultDesc,FileType,AppType,LogYear,LogQuarter,LogMonth,LogDay,LogHour,LogMinute,LogSecond,WeekOfYear,DayOfYear,WeekDay,ServerID,PrinterID,GroupID,");
            strSql01.Append("UserID,ImgFileName,RawFileName,UserFullName,SiteCode,TransFlag,TransDttm,AuditBy,AuditIP,AuditTime,ProjectID,ProjectName,VirtualGroupID,VirtualGroupName,LogType,FunctionJobId,FunctionGuid,");
            strSql01.Append("MonoPages,ColorPages,PapersPrinted ");
            strSql01.Append(",Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            strSql01.Append("FROM PrintLogs ");
            // {0} receives the AND clauses built from filters, as in the unpaged overload.
            strSql01.Append("WHERE 1=1 {0} ");
            // {1} and {2} are an identifier and a keyword written straight into the text, because
            // a ? marker can only stand for a value. That is why they go through CheckColumnName
            // and CheckSortDirection.
            strSql01.Append("ORDER BY {1} {2} ");
            // {3} is the row offset and {4} the page size, both integers formatted into the text.
            // A pageIndex below 1 gives a negative offset, for example -20 for pageIndex 0 with
            // pageSize 20.
            strSql01.Append("LIMIT {3},{4} ");

            // Built exactly as in GetPrintLogs(filters) and GetPrintLogsCount, so a count and a
            // page for the same filters describe the same rows.
            StringBuilder strWhere01 = new StringBuilder();
            List<OdbcParameter> paras01 = new List<OdbcParameter>();
            // The filters are walked in order, and each branch keeps its clause text and its
            // parameters in step.
            foreach (Param f in filters)
            {
                // Null or empty Type gives an equality on Name.
                if (string.IsNullOrEmpty(f.Type))
                {
                    // For example, Name SiteCode gives AND SiteCode=? with Value bound to that
                    // marker.
                    strWhere01.Append("AND ").Append(f.Name).Append("=?").Append(" ");
                    paras01.Add(new OdbcParameter("?" + f.Name, f.Value));
                }
                else if (f.Type == "IN")
                {
                    // Value is spliced in as a ready-made list such as ('A','B'), so no parameter
                    // is added.
                    strWhere01.Append("AND ").Append(f.Name).Append(" IN ").Append(f.Value).Append(" ");
                }
                else if (f.Type == "LIKE")
                {
                    // A contains-match on Name, with the pattern bound as a parameter.
                    strWhere01.Append("AND ").Append(f.Name).Append(" LIKE ? ");
                    // For example, Value abc is bound as %abc%.
                    paras01.Add(new OdbcParameter("?" + f.Name, "%" + f.Value + "%"));
                }
                else if (f.Type == "BETWEEN" && f.Name == "TimeSpan")
                {
                    //Tricky! TimeSpan query
                    strWhere01.Append(string.Format("AND {0}>=? AND {0}<=? ", "(LogHour * 60 * 60 + LogMinute * 60 + LogSecond)"));
                    // Start of the seconds-since-midnight window. For example, 09:30 is 9*3600 +
                    // 30*60 = 34200.
                    paras01.Add(new OdbcParameter("?TimeSpanS", (object)f.Value ?? string.Empty));
                    // End of the window, inclusive. Both bounds fall back to an empty string when
                    // null.
                    paras01.Add(new OdbcParameter("?TimeSpanE", (object)f.Value2 ?? string.Empty));
                }
            }

            //Support Between
            string strSql02 = string.Format(strSql01.ToString(),
                strWhere01.ToString().Replace("SubmitTimeS=", "SubmitTime>=").Replace("SubmitTimeE=", "SubmitTime<="),
                sortColumn==string.Empty?"SubmitTime":CheckColumnName(sortColumn),
                sortDirection==string.Empty?"DESC":CheckSortDirection(sortDirection),
                pageSize * (pageIndex - 1),
                pageSize);

            #endregion

            // Holds at most pageSize entities.
            List<PrintLogsEntity> result = new List<PrintLogsEntity>();

            // Each page request opens and disposes its own connection.
            using (OdbcConnection conn = new OdbcConnection((OdbcHelper.ConnStr)))
            {
                // The ? markers appear only in the WHERE text, so the literal ORDER BY and LIMIT
                // do not affect the parameter order. A null sortColumn is not equal to
                // string.Empty, so it reaches CheckColumnName and throws ArgumentException. A null
                // sortDirection passes the check and is written as nothing, which leaves the
                // database's ascending default.
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql02, paras01.ToArray());
                while (dr.Read())
                {
                    // Same mapping; StartTime and UntilTime are read as integers, not dates.
                    PrintLogsEntity table = new PrintLogsEntity()
                    {
                        JobID = dr.GetInt32(0),
                        PrinterIndex = dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
                        PrinterName = dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                        PrinterPort = dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        PrinterServer = dr.IsDBNull(4) ? string.Empty : dr.GetString(4),
                        PrinterShare = dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        Computer = dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
                        User = dr.IsDBNull(7) ? string.Empty : dr.GetString(7),
                        GroupName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8),
                        IP = dr.IsDBNull(9) ? string.Empty : dr.GetString(9),
                        MAC = dr.IsDBNull(10) ? string.Empty : dr.GetString(10),
                        Document = dr.IsDBNull(11) ? string.Empty : dr.GetString(11),
                        TotalBytes = dr.IsDBNull(12) ? 0 : Convert.ToDecimal(dr.GetValue(12)),
                        TotalPages = dr.IsDBNull(13) ? 0 : Convert.ToDecimal(dr.GetValue(13)),
                        BytesPrinted = dr.IsDBNull(14) ? 0 : Convert.ToDecimal(dr.GetValue(14)),
                        PagesPrinted = dr.IsDBNull(15) ? 0 : Convert.ToDecimal(dr.GetValue(15)),
                        Copies = dr.IsDBNull(16) ? 0 : Convert.ToDecimal(dr.GetValue(16)),
                        NotifyName = dr.IsDBNull(17) ? string.Empty : dr.GetString(17),
                        DataType = dr.IsDBNull(18) ? string.Empty : dr.GetString(18),
                        PrintProcessor = dr.IsDBNull(19) ? string.Empty : dr.GetString(19),
                        Parameters = dr.IsDBNull(20) ? string.Empty : dr.GetString(20),
                        DriverName = dr.IsDBNull(21) ? string.Empty : dr.GetString(21),
                        Priority = dr.IsDBNull(22) ? 0 : dr.GetInt32(22),
                        Position = dr.IsDBNull(23) ? 0 : dr.GetInt32(23),
                        StartTime = dr.IsDBNull(24) ? 0 : dr.GetInt32(24),
                        UntilTime = dr.IsDBNull(25) ? 0 : dr.GetInt32(25),
                        SubmitTime = dr.IsDBNull(26) ? new DateTime(1900, 1, 1) : dr.GetDateTime(26),
                        Orientation = dr.IsDBNull(27) ? string.Empty : dr.GetString(27),
                        PaperSize = dr.IsDBNull(28) ? string.Empty : dr.GetString(28),
                        Color = dr.IsDBNull(29) ? string.Empty : dr.GetString(29),
                        Duplex = dr.IsDBNull(30) ? string.Empty : dr.GetString(30),
                        Status = dr.IsDBNull(31) ? string.Empty : dr.GetString(31),
                        UnitCost = dr.IsDBNull(32) ? 0 : Convert.ToDecimal(dr.GetValue(32)),
                        TotalCost = dr.IsDBNull(33) ? 0 : Convert.ToDecimal(dr.GetValue(33)),
                        ResultCode = dr.IsDBNull(34) ? string.Empty : dr.GetString(34),
                        ResultDesc = dr.IsDBNull(35) ? string.Empty : dr.GetString(35),
                        FileType = dr.IsDBNull(36) ? string.Empty : dr.GetString(36),
                        AppType = dr.IsDBNull(37) ? string.Empty : dr.GetString(37),
                        LogYear = dr.IsDBNull(38) ? 0 : dr.GetInt32(38),
                        LogQuarter = dr.IsDBNull(39) ? 0 : dr.GetInt32(39),
                        LogMonth = dr.IsDBNull(40) ? 0 : dr.GetInt32(40),
                        LogDay = dr.IsDBNull(41) ? 0 : dr.GetInt32(41),
                        LogHour = dr.IsDBNull(42) ? 0 : dr.GetInt32(42),
                        LogMinute = dr.IsDBNull(43) ? 0 : dr.GetInt32(43),
                        LogSecond = dr.IsDBNull(44) ? 0 : dr.GetInt32(44),
                        WeekOfYear = dr.IsDBNull(45) ? 0 : dr.GetInt32(45),
                        DayOfYear = dr.IsDBNull(46) ? 0 : dr.GetInt32(46),
                        WeekDay = dr.IsDBNull(47) ? 0 : dr.GetInt32(47),
                        ServerID = dr.IsDBNull(48) ? 0 : dr.GetInt32(48),
                        PrinterID = dr.IsDBNull(49) ? 0 : dr.GetInt32(49),
                        GroupID = dr.IsDBNull(50) ? 0 : dr.GetInt32(50),
                        UserID = dr.IsDBNull(51) ? 0 : dr.GetInt32(51),
                        ImgFileName = dr.IsDBNull(52) ? string.Empty : dr.GetString(52),
                        RawFileName = dr.IsDBNull(53) ? string.Empty : dr.GetString(53),
                        UserFullName = dr.IsDBNull(54) ? string.Empty : dr.GetString(54),
                        SiteCode = dr.IsDBNull(55) ? string.Empty : dr.GetString(55),
                        TransFlag = dr.IsDBNull(56) ? string.Empty : dr.GetString(56),
                        TransDttm = dr.IsDBNull(57) ? new DateTime(1900, 1, 1) : dr.GetDateTime(57),
                        AuditBy = dr.IsDBNull(58) ? string.Empty : dr.GetString(58),
                        AuditIP = dr.IsDBNull(59) ? string.Empty : dr.GetString(59),
                        AuditTime = dr.IsDBNull(60) ? new DateTime(1900, 1, 1) : dr.GetDateTime(60),
                        ProjectID = dr.IsDBNull(61) ? string.Empty : dr.GetString(61),
                        ProjectName = dr.IsDBNull(62) ? string.Empty : dr.GetString(62),
                        VirtualGroupID = dr.IsDBNull(63) ? string.Empty : dr.GetString(63),
                        VirtualGroupName = dr.IsDBNull(64) ? string.Empty : dr.GetString(64),
                        LogType = dr.IsDBNull(65) ? string.Empty : dr.GetString(65),
                        FunctionJobId = dr.IsDBNull(66) ? string.Empty : dr.GetString(66),
                        FunctionGuid = dr.IsDBNull(67) ? string.Empty : dr.GetString(67),
                        MonoPages = dr.IsDBNull(68) ? 0 : dr.GetInt32(68),
                        ColorPages = dr.IsDBNull(69) ? 0 : dr.GetInt32(69),
                        PapersPrinted = dr.IsDBNull(70) ? 0 : dr.GetInt32(70),
                        Uda01 = dr.IsDBNull(71) ? string.Empty : dr.GetString(71),
                        Uda02 = dr.IsDBNull(72) ? string.Empty : dr.GetString(72),
                        Uda03 = dr.IsDBNull(73) ? string.Empty : dr.GetString(73),
                        Uda04 = dr.IsDBNull(74) ? string.Empty : dr.GetString(74),
                        Uda05 = dr.IsDBNull(75) ? string.Empty : dr.GetString(75),
                        Uda06 = dr.IsDBNull(76) ? string.Empty : dr.GetString(76),
                        Uda07 = dr.IsDBNull(77) ? string.Empty : dr.GetString(77),
                        Uda08 = dr.IsDBNull(78) ? string.Empty : dr.GetString(78),
                        Uda09 = dr.IsDBNull(79) ? string.Empty : dr.GetString(79),
                        Uda10 = dr.IsDBNull(80) ? string.Empty : dr.GetString(80)
                    };

                    // Rows are appended in the sorted order the query produced.
                    result.Add(table);
                }
            }

            // Holds one page, or fewer rows on the last page.
            return result;
        }

        /// <summary>
        /// Get PrintLogs
        /// </summary>
        /// <param name="objID"></param>
        /// <param name="objType"></param>
        /// <returns></returns>
        public PrintLogsEntity GetPrintLogsLatestByObjectID(int objID,string objType)
        {
            #region SQL

            // Same 81-column list, read by ordinal below.
            StringBuilder strSql01 = new StringBuilder();
            strSql01.Append("SELECT JobID,PrinterIndex,PrinterName,PrinterPort,PrinterServer,PrinterShare,Computer,User,GroupName,IP,MAC,Document,TotalBytes,TotalPages,BytesPrinted,PagesPrinted,");
            strSql01.Append("Copies,NotifyName,DataType,PrintProcessor,Parameters,DriverName,Priority,Position,StartTime,UntilTime,SubmitTime,Orientation,PaperSize,Color,Duplex,Status,UnitCost,");
            strSql01.Append("TotalCost,ResultCode,ResultDesc,FileType,AppType,LogYear,LogQuarter,LogMonth,LogDay,LogHour,LogMinute,LogSecond,WeekOfYear,DayOfYear,WeekDay,ServerID,PrinterID,GroupID,");
            strSql01.Append("UserID,ImgFileName,RawFileName,UserFullName,SiteCode,TransFlag,TransDttm,AuditBy,AuditIP,AuditTime,ProjectID,ProjectName,VirtualGroupID,VirtualGroupName,LogType,FunctionJobId,FunctionGuid,");
            strSql01.Append("MonoPages,ColorPages,PapersPrinted ");
            strSql01.Append(",Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            strSql01.Append("FROM PrintLogs ");
            // objType names the column to match, such as PrinterID or UserID. It is written into
            // the SQL text, so CheckColumnName validates it, and an invalid name throws
            // ArgumentException before any connection is made.
            strSql01.Append(string.Format("WHERE {0}=? ",CheckColumnName(objType)));
            // Sorts newest first so that the single row kept is the latest submission.
            strSql01.Append("ORDER BY SubmitTime DESC ");
            // LIMIT 0,1 keeps one row. If two rows share the latest SubmitTime, the query does not
            // decide which of them comes back.
            strSql01.Append("LIMIT 0,1 ");
            // The parameter is named after objType only as a label; objID binds to the single ?
            // marker by position.
            OdbcParameter paras01 = new OdbcParameter(string.Format("?{0}",objType), objID);

            #endregion

            // Stays null when no row matches, and null is what the caller receives in that case.
            PrintLogsEntity result = null ;

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // One parameter for the one marker.
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql01.ToString(),
                    new OdbcParameter[] { paras01 });
                // Uses if rather than while, so at most one row is read, in line with LIMIT 0,1.
                if (dr.Read())
                {
                    // Same mapping; null TransDttm and AuditTime become 1 Jan 1900, just as
                    // SubmitTime does.
                    PrintLogsEntity table = new PrintLogsEntity()
                    {
                        JobID = dr.GetInt32(0),
                        PrinterIndex = dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
                        PrinterName = dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                        PrinterPort = dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        PrinterServer = dr.IsDBNull(4) ? string.Empty : dr.GetString(4),
                        PrinterShare = dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        Computer = dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
                        User = dr.IsDBNull(7) ? string.Empty : dr.GetString(7),
                        GroupName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8),
                        IP = dr.IsDBNull(9) ? string.Empty : dr.GetString(9),
                        MAC = dr.IsDBNull(10) ? string.Empty : dr.GetString(10),
                        Document = dr.IsDBNull(11) ? string.Empty : dr.GetString(11),
                        TotalBytes = dr.IsDBNull(12) ? 0 : Convert.ToDecimal(dr.GetValue(12)),
                        TotalPages = dr.IsDBNull(13) ? 0 : Convert.ToDecimal(dr.GetValue(13)),
                        BytesPrinted = dr.IsDBNull(14) ? 0 : Convert.ToDecimal(dr.GetValue(14)),
                        PagesPrinted = dr.IsDBNull(15) ? 0 : Convert.ToDecimal(dr.GetValue(15)),
                        Copies = dr.IsDBNull(16) ? 0 : Convert.ToDecimal(dr.GetValue(16)),
                        NotifyName = dr.IsDBNull(17) ? string.Empty : dr.GetString(17),
                        DataType = dr.IsDBNull(18) ? string.Empty : dr.GetString(18),
                        PrintProcessor = dr.IsDBNull(19) ? string.Empty : dr.GetString(19),
                        Parameters = dr.IsDBNull(20) ? string.Empty : dr.GetString(20),
                        DriverName = dr.IsDBNull(21) ? string.Empty : dr.GetString(21),
                        Priority = dr.IsDBNull(22) ? 0 : dr.GetInt32(22),
                        Position = dr.IsDBNull(23) ? 0 : dr.GetInt32(23),
                        StartTime = dr.IsDBNull(24) ? 0 : dr.GetInt32(24),
                        UntilTime = dr.IsDBNull(25) ? 0 : dr.GetInt32(25),
                        SubmitTime = dr.IsDBNull(26) ? new DateTime(1900, 1, 1) : dr.GetDateTime(26),
                        Orientation = dr.IsDBNull(27) ? string.Empty : dr.GetString(27),
                        PaperSize = dr.IsDBNull(28) ? string.Empty : dr.GetString(28),
                        Color = dr.IsDBNull(29) ? string.Empty : dr.GetString(29),
                        Duplex = dr.IsDBNull(30) ? string.Empty : dr.GetString(30),
                        Status = dr.IsDBNull(31) ? string.Empty : dr.GetString(31),
                        UnitCost = dr.IsDBNull(32) ? 0 : Convert.ToDecimal(dr.GetValue(32)),
                        TotalCost = dr.IsDBNull(33) ? 0 : Convert.ToDecimal(dr.GetValue(33)),
                        ResultCode = dr.IsDBNull(34) ? string.Empty : dr.GetString(34),
                        ResultDesc = dr.IsDBNull(35) ? string.Empty : dr.GetString(35),
                        FileType = dr.IsDBNull(36) ? string.Empty : dr.GetString(36),
                        AppType = dr.IsDBNull(37) ? string.Empty : dr.GetString(37),
                        LogYear = dr.IsDBNull(38) ? 0 : dr.GetInt32(38),
                        LogQuarter = dr.IsDBNull(39) ? 0 : dr.GetInt32(39),
                        LogMonth = dr.IsDBNull(40) ? 0 : dr.GetInt32(40),
                        LogDay = dr.IsDBNull(41) ? 0 : dr.GetInt32(41),
                        LogHour = dr.IsDBNull(42) ? 0 : dr.GetInt32(42),
                        LogMinute = dr.IsDBNull(43) ? 0 : dr.GetInt32(43),
                        LogSecond = dr.IsDBNull(44) ? 0 : dr.GetInt32(44),
                        WeekOfYear = dr.IsDBNull(45) ? 0 : dr.GetInt32(45),
                        DayOfYear = dr.IsDBNull(46) ? 0 : dr.GetInt32(46),
                        WeekDay = dr.IsDBNull(47) ? 0 : dr.GetInt32(47),
                        ServerID = dr.IsDBNull(48) ? 0 : dr.GetInt32(48),
                        PrinterID = dr.IsDBNull(49) ? 0 : dr.GetInt32(49),
                        GroupID = dr.IsDBNull(50) ? 0 : dr.GetInt32(50),
                        UserID = dr.IsDBNull(51) ? 0 : dr.GetInt32(51),
                        ImgFileName = dr.IsDBNull(52) ? string.Empty : dr.GetString(52),
                        RawFileName = dr.IsDBNull(53) ? string.Empty : dr.GetString(53),
                        UserFullName = dr.IsDBNull(54) ? string.Empty : dr.GetString(54),
                        SiteCode = dr.IsDBNull(55) ? string.Empty : dr.GetString(55),
                        TransFlag = dr.IsDBNull(56) ? string.Empty : dr.GetString(56),
                        TransDttm = dr.IsDBNull(57) ? new DateTime(1900, 1, 1) : dr.GetDateTime(57),
                        AuditBy = dr.IsDBNull(58) ? string.Empty : dr.GetString(58),
                        AuditIP = dr.IsDBNull(59) ? string.Empty : dr.GetString(59),
                        AuditTime = dr.IsDBNull(60) ? new DateTime(1900, 1, 1) : dr.GetDateTime(60),
                        ProjectID = dr.IsDBNull(61) ? string.Empty : dr.GetString(61),
                        ProjectName = dr.IsDBNull(62) ? string.Empty : dr.GetString(62),
                        VirtualGroupID = dr.IsDBNull(63) ? string.Empty : dr.GetString(63),
                        VirtualGroupName = dr.IsDBNull(64) ? string.Empty : dr.GetString(64),
                        LogType = dr.IsDBNull(65) ? string.Empty : dr.GetString(65),
                        FunctionJobId = dr.IsDBNull(66) ? string.Empty : dr.GetString(66),
                        FunctionGuid = dr.IsDBNull(67) ? string.Empty : dr.GetString(67),
                        MonoPages = dr.IsDBNull(68) ? 0 : dr.GetInt32(68),
                        ColorPages = dr.IsDBNull(69) ? 0 : dr.GetInt32(69),
                        PapersPrinted = dr.IsDBNull(70) ? 0 : dr.GetInt32(70),
                        Uda01 = dr.IsDBNull(71) ? string.Empty : dr.GetString(71),
                        Uda02 = dr.IsDBNull(72) ? string.Empty : dr.GetString(72),
                        Uda03 = dr.IsDBNull(73) ? string.Empty : dr.GetString(73),
                        Uda04 = dr.IsDBNull(74) ? string.Empty : dr.GetString(74),
                        Uda05 = dr.IsDBNull(75) ? string.Empty : dr.GetString(75),
                        Uda06 = dr.IsDBNull(76) ? string.Empty : dr.GetString(76),
                        Uda07 = dr.IsDBNull(77) ? string.Empty : dr.GetString(77),
                        Uda08 = dr.IsDBNull(78) ? string.Empty : dr.GetString(78),
                        Uda09 = dr.IsDBNull(79) ? string.Empty : dr.GetString(79),
                        Uda10 = dr.IsDBNull(80) ? string.Empty : dr.GetString(80)
                    };

                    // Only set when a row was read.
                    result = table;
                }
            }

            // Null means no log exists for that object.
            return result;
        }

        /// <summary>
        /// Get PrintLog By JobID
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public PrintLogsEntity GetPrintLogByJobID(int jobID)
        {
            #region SQL

            // Same column list; the mapping reads it by position.
            StringBuilder strSql01 = new StringBuilder();
            strSql01.Append("SELECT JobID,PrinterIndex,PrinterName,PrinterPort,PrinterServer,PrinterShare,Computer,User,GroupName,IP,MAC,Document,TotalBytes,TotalPages,BytesPrinted,PagesPrinted,");
            strSql01.Append("Copies,NotifyName,DataType,PrintProcessor,Parameters,DriverName,Priority,Position,StartTime,UntilTime,SubmitTime,Orientation,PaperSize,Color,Duplex,Status,UnitCost,");
            strSql01.Append("TotalCost,ResultCode,ResultDesc,FileType,AppType,LogYear,LogQuarter,LogMonth,LogDay,LogHour,LogMinute,LogSecond,WeekOfYear,DayOfYear,WeekDay,ServerID,PrinterID,GroupID,");
            strSql01.Append("UserID,ImgFileName,RawFileName,UserFullName,SiteCode,TransFlag,TransDttm,AuditBy,AuditIP,AuditTime,ProjectID,ProjectName,VirtualGroupID,VirtualGroupName,LogType,FunctionJobId,FunctionGuid,");
            strSql01.Append("MonoPages,ColorPages,PapersPrinted ");
            strSql01.Append(",Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            strSql01.Append("FROM PrintLogs ");
            // Equality on JobID. If more than one row ever matched, only the first one read would
            // be returned.
            strSql01.Append("WHERE JobID=? ");
            // The single value for the JobID marker.
            OdbcParameter paras01 = new OdbcParameter("?JobID", jobID);

            #endregion

            // Stays null when the JobID does not exist.
            PrintLogsEntity result = null;

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql01.ToString(),
                    new OdbcParameter[] { paras01 });
                // Reads at most one row.
                if (dr.Read())
                {
                    // Same ordinal mapping as the list readers.
                    PrintLogsEntity table = new PrintLogsEntity()
                    {
                        JobID = dr.GetInt32(0),
                        PrinterIndex = dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
                        PrinterName = dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                        PrinterPort = dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        PrinterServer = dr.IsDBNull(4) ? string.Empty : dr.GetString(4),
                        PrinterShare = dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        Computer = dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
                        User = dr.IsDBNull(7) ? string.Empty : dr.GetString(7),
                        GroupName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8),
                        IP = dr.IsDBNull(9) ? string.Empty : dr.GetString(9),
                        MAC = dr.IsDBNull(10) ? string.Empty : dr.GetString(10),
                        Document = dr.IsDBNull(11) ? string.Empty : dr.GetString(11),
                        TotalBytes = dr.IsDBNull(12) ? 0 : Convert.ToDecimal(dr.GetValue(12)),
                        TotalPages = dr.IsDBNull(13) ? 0 : Convert.ToDecimal(dr.GetValue(13)),
                        BytesPrinted = dr.IsDBNull(14) ? 0 : Convert.ToDecimal(dr.GetValue(14)),
                        PagesPrinted = dr.IsDBNull(15) ? 0 : Convert.ToDecimal(dr.GetValue(15)),
                        Copies = dr.IsDBNull(16) ? 0 : Convert.ToDecimal(dr.GetValue(16)),
                        NotifyName = dr.IsDBNull(17) ? string.Empty : dr.GetString(17),
                        DataType = dr.IsDBNull(18) ? string.Empty : dr.GetString(18),
                        PrintProcessor = dr.IsDBNull(19) ? string.Empty : dr.GetString(19),
                        Parameters = dr.IsDBNull(20) ? string.Empty : dr.GetString(20),
                        DriverName = dr.IsDBNull(21) ? string.Empty : dr.GetString(21),
                        Priority = dr.IsDBNull(22) ? 0 : dr.GetInt32(22),
                        Position = dr.IsDBNull(23) ? 0 : dr.GetInt32(23),
                        StartTime = dr.IsDBNull(24) ? 0 : dr.GetInt32(24),
                        UntilTime = dr.IsDBNull(25) ? 0 : dr.GetInt32(25),
                        SubmitTime = dr.IsDBNull(26) ? new DateTime(1900, 1, 1) : dr.GetDateTime(26),
                        Orientation = dr.IsDBNull(27) ? string.Empty : dr.GetString(27),
                        PaperSize = dr.IsDBNull(28) ? string.Empty : dr.GetString(28),
                        Color = dr.IsDBNull(29) ? string.Empty : dr.GetString(29),
                        Duplex = dr.IsDBNull(30) ? string.Empty : dr.GetString(30),
                        Status = dr.IsDBNull(31) ? string.Empty : dr.GetString(31),
                        UnitCost = dr.IsDBNull(32) ? 0 : Convert.ToDecimal(dr.GetValue(32)),
                        TotalCost = dr.IsDBNull(33) ? 0 : Convert.ToDecimal(dr.GetValue(33)),
                        ResultCode = dr.IsDBNull(34) ? string.Empty : dr.GetString(34),
                        ResultDesc = dr.IsDBNull(35) ? string.Empty : dr.GetString(35),
                        FileType = dr.IsDBNull(36) ? string.Empty : dr.GetString(36),
                        AppType = dr.IsDBNull(37) ? string.Empty : dr.GetString(37),
                        LogYear = dr.IsDBNull(38) ? 0 : dr.GetInt32(38),
                        LogQuarter = dr.IsDBNull(39) ? 0 : dr.GetInt32(39),
                        LogMonth = dr.IsDBNull(40) ? 0 : dr.GetInt32(40),
                        LogDay = dr.IsDBNull(41) ? 0 : dr.GetInt32(41),
                        LogHour = dr.IsDBNull(42) ? 0 : dr.GetInt32(42),
                        LogMinute = dr.IsDBNull(43) ? 0 : dr.GetInt32(43),
                        LogSecond = dr.IsDBNull(44) ? 0 : dr.GetInt32(44),
                        WeekOfYear = dr.IsDBNull(45) ? 0 : dr.GetInt32(45),
                        DayOfYear = dr.IsDBNull(46) ? 0 : dr.GetInt32(46),
                        WeekDay = dr.IsDBNull(47) ? 0 : dr.GetInt32(47),
                        ServerID = dr.IsDBNull(48) ? 0 : dr.GetInt32(48),
                        PrinterID = dr.IsDBNull(49) ? 0 : dr.GetInt32(49),
                        GroupID = dr.IsDBNull(50) ? 0 : dr.GetInt32(50),
                        UserID = dr.IsDBNull(51) ? 0 : dr.GetInt32(51),
                        ImgFileName = dr.IsDBNull(52) ? string.Empty : dr.GetString(52),
                        RawFileName = dr.IsDBNull(53) ? string.Empty : dr.GetString(53),
                        UserFullName = dr.IsDBNull(54) ? string.Empty : dr.GetString(54),
                        SiteCode = dr.IsDBNull(55) ? string.Empty : dr.GetString(55),
                        TransFlag = dr.IsDBNull(56) ? string.Empty : dr.GetString(56),
                        TransDttm = dr.IsDBNull(57) ? new DateTime(1900, 1, 1) : dr.GetDateTime(57),
                        AuditBy = dr.IsDBNull(58) ? string.Empty : dr.GetString(58),
                        AuditIP = dr.IsDBNull(59) ? string.Empty : dr.GetString(59),
                        AuditTime = dr.IsDBNull(60) ? new DateTime(1900, 1, 1) : dr.GetDateTime(60),
                        ProjectID = dr.IsDBNull(61) ? string.Empty : dr.GetString(61),
                        ProjectName = dr.IsDBNull(62) ? string.Empty : dr.GetString(62),
                        VirtualGroupID = dr.IsDBNull(63) ? string.Empty : dr.GetString(63),
                        VirtualGroupName = dr.IsDBNull(64) ? string.Empty : dr.GetString(64),
                        LogType = dr.IsDBNull(65) ? string.Empty : dr.GetString(65),
                        FunctionJobId = dr.IsDBNull(66) ? string.Empty : dr.GetString(66),
                        FunctionGuid = dr.IsDBNull(67) ? string.Empty : dr.GetString(67),
                        MonoPages = dr.IsDBNull(68) ? 0 : dr.GetInt32(68),
                        ColorPages = dr.IsDBNull(69) ? 0 : dr.GetInt32(69),
                        PapersPrinted = dr.IsDBNull(70) ? 0 : dr.GetInt32(70),
                        Uda01 = dr.IsDBNull(71) ? string.Empty : dr.GetString(71),
                        Uda02 = dr.IsDBNull(72) ? string.Empty : dr.GetString(72),
                        Uda03 = dr.IsDBNull(73) ? string.Empty : dr.GetString(73),
                        Uda04 = dr.IsDBNull(74) ? string.Empty : dr.GetString(74),
                        Uda05 = dr.IsDBNull(75) ? string.Empty : dr.GetString(75),
                        Uda06 = dr.IsDBNull(76) ? string.Empty : dr.GetString(76),
                        Uda07 = dr.IsDBNull(77) ? string.Empty : dr.GetString(77),
                        Uda08 = dr.IsDBNull(78) ? string.Empty : dr.GetString(78),
                        Uda09 = dr.IsDBNull(79) ? string.Empty : dr.GetString(79),
                        Uda10 = dr.IsDBNull(80) ? string.Empty : dr.GetString(80)
                    };

                    // Set only when a row was found.
                    result = table;
                }
            }

            // Null when no log has that JobID.
            return result;
        }

        /// <summary>
        /// Get PrintLog By FunctonGuid
        /// </summary>
        /// <param name="functionGuid"></param>
        /// <returns></returns>
        public PrintLogsEntity GetPrintLogByFunctonGuid(string functionGuid)
        {
            #region SQL

            // Same 81-column list as every other reader.
            StringBuilder strSql01 = new StringBuilder();
            strSql01.Append("SELECT JobID,PrinterIndex,PrinterName,PrinterPort,PrinterServer,PrinterShare,Computer,User,GroupName,IP,MAC,Document,TotalBytes,TotalPages,BytesPrinted,PagesPrinted,");
            strSql01.Append("Copies,NotifyName,DataType,PrintProcessor,Parameters,DriverName,Priority,Position,StartTime,UntilTime,SubmitTime,Orientation,PaperSize,Color,Duplex,Status,UnitCost,");
            strSql01.Append("TotalCost,ResultCode,ResultDesc,FileType,AppType,LogYear,LogQuarter,LogMonth,LogDay,LogHour,LogMinute,LogSecond,WeekOfYear,DayOfYear,WeekDay,ServerID,PrinterID,GroupID,");
            strSql01.Append("UserID,ImgFileName,RawFileName,UserFullName,SiteCode,TransFlag,TransDttm,AuditBy,AuditIP,AuditTime,ProjectID,ProjectName,VirtualGroupID,VirtualGroupName,LogType,FunctionJobId,FunctionGuid,");
            strSql01.Append("MonoPages,ColorPages,PapersPrinted ");
            strSql01.Append(",Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            strSql01.Append("FROM PrintLogs ");
            // Equality on FunctionGuid with no ORDER BY. When several rows share a guid, the one
            // returned is whichever the database yields first.
            strSql01.Append("WHERE FunctionGuid=? ");
            // The guid is bound as a string, so it is compared with the stored text rather than
            // parsed.
            OdbcParameter paras01 = new OdbcParameter("?FunctionGuid", functionGuid);

            #endregion

            // Null when no row carries that guid.
            PrintLogsEntity result = null;

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql01.ToString(),
                    new OdbcParameter[] { paras01 });
                // Only the first matching row is read.
                if (dr.Read())
                {
                    // Same mapping; FunctionGuid itself comes back from ordinal 67.
                    PrintLogsEntity table = new PrintLogsEntity()
                    {
                        JobID = dr.GetInt32(0),
                        PrinterIndex = dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
                        PrinterName = dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                        PrinterPort = dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        PrinterServer = dr.IsDBNull(4) ? string.Empty : dr.GetString(4),
                        PrinterShare = dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        Computer = dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
                        User = dr.IsDBNull(7) ? string.Empty : dr.GetString(7),
                        GroupName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8),
                        IP = dr.IsDBNull(9) ? string.Empty : dr.GetString(9),
                        MAC = dr.IsDBNull(10) ? string.Empty : dr.GetString(10),
                        Document = dr.IsDBNull(11) ? string.Empty : dr.GetString(11),
                        TotalBytes = dr.IsDBNull(12) ? 0 : Convert.ToDecimal(dr.GetValue(12)),
                        TotalPages = dr.IsDBNull(13) ? 0 : Convert.ToDecimal(dr.GetValue(13)),
                        BytesPrinted = dr.IsDBNull(14) ? 0 : Convert.ToDecimal(dr.GetValue(14)),
                        PagesPrinted = dr.IsDBNull(15) ? 0 : Convert.ToDecimal(dr.GetValue(15)),
                        Copies = dr.IsDBNull(16) ? 0 : Convert.ToDecimal(dr.GetValue(16)),
                        NotifyName = dr.IsDBNull(17) ? string.Empty : dr.GetString(17),
                        DataType = dr.IsDBNull(18) ? string.Empty : dr.GetString(18),
                        PrintProcessor = dr.IsDBNull(19) ? string.Empty : dr.GetString(19),
                        Parameters = dr.IsDBNull(20) ? string.Empty : dr.GetString(20),
                        DriverName = dr.IsDBNull(21) ? string.Empty : dr.GetString(21),
                        Priority = dr.IsDBNull(22) ? 0 : dr.GetInt32(22),
                        Position = dr.IsDBNull(23) ? 0 : dr.GetInt32(23),
                        StartTime = dr.IsDBNull(24) ? 0 : dr.GetInt32(24),
                        UntilTime = dr.IsDBNull(25) ? 0 : dr.GetInt32(25),
                        SubmitTime = dr.IsDBNull(26) ? new DateTime(1900, 1, 1) : dr.GetDateTime(26),
                        Orientation = dr.IsDBNull(27) ? string.Empty : dr.GetString(27),
                        PaperSize = dr.IsDBNull(28) ? string.Empty : dr.GetString(28),
                        Color = dr.IsDBNull(29) ? string.Empty : dr.GetString(29),
                        Duplex = dr.IsDBNull(30) ? string.Empty : dr.GetString(30),
                        Status = dr.IsDBNull(31) ? string.Empty : dr.GetString(31),
                        UnitCost = dr.IsDBNull(32) ? 0 : Convert.ToDecimal(dr.GetValue(32)),
                        TotalCost = dr.IsDBNull(33) ? 0 : Convert.ToDecimal(dr.GetValue(33)),
                        ResultCode = dr.IsDBNull(34) ? string.Empty : dr.GetString(34),
                        ResultDesc = dr.IsDBNull(35) ? string.Empty : dr.GetString(35),
                        FileType = dr.IsDBNull(36) ? string.Empty : dr.GetString(36),
                        AppType = dr.IsDBNull(37) ? string.Empty : dr.GetString(37),
                        LogYear = dr.IsDBNull(38) ? 0 : dr.GetInt32(38),
                        LogQuarter = dr.IsDBNull(39) ? 0 : dr.GetInt32(39),
                        LogMonth = dr.IsDBNull(40) ? 0 : dr.GetInt32(40),
                        LogDay = dr.IsDBNull(41) ? 0 : dr.GetInt32(41),
                        LogHour = dr.IsDBNull(42) ? 0 : dr.GetInt32(42),
                        LogMinute = dr.IsDBNull(43) ? 0 : dr.GetInt32(43),
                        LogSecond = dr.IsDBNull(44) ? 0 : dr.GetInt32(44),
                        WeekOfYear = dr.IsDBNull(45) ? 0 : dr.GetInt32(45),
                        DayOfYear = dr.IsDBNull(46) ? 0 : dr.GetInt32(46),
                        WeekDay = dr.IsDBNull(47) ? 0 : dr.GetInt32(47),
                        ServerID = dr.IsDBNull(48) ? 0 : dr.GetInt32(48),
                        PrinterID = dr.IsDBNull(49) ? 0 : dr.GetInt32(49),
                        GroupID = dr.IsDBNull(50) ? 0 : dr.GetInt32(50),
                        UserID = dr.IsDBNull(51) ? 0 : dr.GetInt32(51),
                        ImgFileName = dr.IsDBNull(52) ? string.Empty : dr.GetString(52),
                        RawFileName = dr.IsDBNull(53) ? string.Empty : dr.GetString(53),
                        UserFullName = dr.IsDBNull(54) ? string.Empty : dr.GetString(54),
                        SiteCode = dr.IsDBNull(55) ? string.Empty : dr.GetString(55),
                        TransFlag = dr.IsDBNull(56) ? string.Empty : dr.GetString(56),
                        TransDttm = dr.IsDBNull(57) ? new DateTime(1900, 1, 1) : dr.GetDateTime(57),
                        AuditBy = dr.IsDBNull(58) ? string.Empty : dr.GetString(58),
                        AuditIP = dr.IsDBNull(59) ? string.Empty : dr.GetString(59),
                        AuditTime = dr.IsDBNull(60) ? new DateTime(1900, 1, 1) : dr.GetDateTime(60),
                        ProjectID = dr.IsDBNull(61) ? string.Empty : dr.GetString(61),
                        ProjectName = dr.IsDBNull(62) ? string.Empty : dr.GetString(62),
                        VirtualGroupID = dr.IsDBNull(63) ? string.Empty : dr.GetString(63),
                        VirtualGroupName = dr.IsDBNull(64) ? string.Empty : dr.GetString(64),
                        LogType = dr.IsDBNull(65) ? string.Empty : dr.GetString(65),
                        FunctionJobId = dr.IsDBNull(66) ? string.Empty : dr.GetString(66),
                        FunctionGuid = dr.IsDBNull(67) ? string.Empty : dr.GetString(67),
                        MonoPages = dr.IsDBNull(68) ? 0 : dr.GetInt32(68),
                        ColorPages = dr.IsDBNull(69) ? 0 : dr.GetInt32(69),
                        PapersPrinted = dr.IsDBNull(70) ? 0 : dr.GetInt32(70),
                        Uda01 = dr.IsDBNull(71) ? string.Empty : dr.GetString(71),
                        Uda02 = dr.IsDBNull(72) ? string.Empty : dr.GetString(72),
                        Uda03 = dr.IsDBNull(73) ? string.Empty : dr.GetString(73),
                        Uda04 = dr.IsDBNull(74) ? string.Empty : dr.GetString(74),
                        Uda05 = dr.IsDBNull(75) ? string.Empty : dr.GetString(75),
                        Uda06 = dr.IsDBNull(76) ? string.Empty : dr.GetString(76),
                        Uda07 = dr.IsDBNull(77) ? string.Empty : dr.GetString(77),
                        Uda08 = dr.IsDBNull(78) ? string.Empty : dr.GetString(78),
                        Uda09 = dr.IsDBNull(79) ? string.Empty : dr.GetString(79),
                        Uda10 = dr.IsDBNull(80) ? string.Empty : dr.GetString(80)
                    };

                    // Set only when a row was read.
                    result = table;
                }
            }

            // Null means no log carries that guid.
            return result;
        }

        /// <summary>
        /// Insert PrintLog
        /// </summary>
        /// <param name="printLogsEntity"></param>
        public void InsertPrintLog(PrintLogsEntity printLogsEntity)
        {
            #region SQL

            // JobID is not in the column list, so the entity's JobID plays no part in the insert;
            // the new row's JobID is whatever the table supplies.
            StringBuilder strSql01 = new StringBuilder();
            // Inserts one row per call.
            strSql01.Append("INSERT INTO PrintLogs ");
            // These fragments list 80 columns, which are ordinals 1 to 80 of the read list, in the
            // same order.
            strSql01.Append("(PrinterIndex,PrinterName,PrinterPort,PrinterServer,PrinterShare,Computer,User,GroupName,");
            strSql01.Append("IP,MAC,Document,TotalBytes,TotalPages,BytesPrinted,PagesPrinted,Copies,NotifyName,DataType,");
            strSql01.Append("PrintProcessor,Parameters,DriverName,Priority,Position,StartTime,UntilTime,SubmitTime,Orientation,");
            strSql01.Append("PaperSize,Color,Duplex,Status,UnitCost,TotalCost,ResultCode,ResultDesc,FileType,AppType,LogYear,");
            strSql01.Append("LogQuarter,LogMonth,LogDay,LogHour,LogMinute,LogSecond,WeekOfYear,DayOfYear,WeekDay,ServerID,PrinterID,");
            strSql01.Append("GroupID,UserID,ImgFileName,RawFileName,UserFullName,SiteCode,TransFlag,TransDttm,AuditBy,AuditIP,");
            strSql01.Append("AuditTime,ProjectID,ProjectName,VirtualGroupID,VirtualGroupName,LogType,FunctionJobId,FunctionGuid,");
            strSql01.Append("MonoPages,ColorPages,PapersPrinted ");
            // The column list closes here, after Uda10.
            strSql01.Append(",Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10) ");
            strSql01.Append("VALUES ");
            // One ? per column. The count of markers, columns and parameters added below must all
            // agree, or the statement fails.
            strSql01.Append("(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)");

            // Filled in the same order as the column list. ODBC binds markers by position, so each
            // Add must stay aligned with its column.
            List<OdbcParameter> paras01 = new List<OdbcParameter>();

            // PrinterIndex comes first, matching the first column after the opening parenthesis.
            paras01.Add(new OdbcParameter("?PrinterIndex", printLogsEntity.PrinterIndex));
            paras01.Add(new OdbcParameter("?PrinterName", printLogsEntity.PrinterName));
            paras01.Add(new OdbcParameter("?PrinterPort", printLogsEntity.PrinterPort));
            paras01.Add(new OdbcParameter("?PrinterServer", printLogsEntity.PrinterServer));
            paras01.Add(new OdbcParameter("?PrinterShare", printLogsEntity.PrinterShare));
            paras01.Add(new OdbcParameter("?Computer", printLogsEntity.Computer));
            paras01.Add(new OdbcParameter("?User", printLogsEntity.User));
            paras01.Add(new OdbcParameter("?GroupName", printLogsEntity.GroupName));
            paras01.Add(new OdbcParameter("?IP", printLogsEntity.IP));
            paras01.Add(new OdbcParameter("?MAC", printLogsEntity.MAC));
            paras01.Add(new OdbcParameter("?Document", printLogsEntity.Document));
            // Decimal properties such as TotalBytes are bound as decimals, the same type the
            // readers convert them back into.
            paras01.Add(new OdbcParameter("?TotalBytes", printLogsEntity.TotalBytes));
            paras01.Add(new OdbcParameter("?TotalPages", printLogsEntity.TotalPages));
            paras01.Add(new OdbcParameter("?BytesPrinted", printLogsEntity.BytesPrinted));
            paras01.Add(new OdbcParameter("?PagesPrinted", printLogsEntity.PagesPrinted));
            paras01.Add(new OdbcParameter("?Copies", printLogsEntity.Copies));
            paras01.Add(new OdbcParameter("?NotifyName", printLogsEntity.NotifyName));
            paras01.Add(new OdbcParameter("?DataType", printLogsEntity.DataType));
            paras01.Add(new OdbcParameter("?PrintProcessor", printLogsEntity.PrintProcessor));
            paras01.Add(new OdbcParameter("?Parameters", printLogsEntity.Parameters));
            paras01.Add(new OdbcParameter("?DriverName", printLogsEntity.DriverName));
            paras01.Add(new OdbcParameter("?Priority", printLogsEntity.Priority));
            paras01.Add(new OdbcParameter("?Position", printLogsEntity.Position));
            paras01.Add(new OdbcParameter("?StartTime", printLogsEntity.StartTime));
            paras01.Add(new OdbcParameter("?UntilTime", printLogsEntity.UntilTime));
            // SubmitTime is bound as a DateTime. An entity whose SubmitTime was defaulted to 1 Jan
            // 1900 by a reader is written back with that date.
            paras01.Add(new OdbcParameter("?SubmitTime", printLogsEntity.SubmitTime));
            paras01.Add(new OdbcParameter("?Orientation", printLogsEntity.Orientation));
            paras01.Add(new OdbcParameter("?PaperSize", printLogsEntity.PaperSize));
            paras01.Add(new OdbcParameter("?Color", printLogsEntity.Color));
            paras01.Add(new OdbcParameter("?Duplex", printLogsEntity.Duplex));
            paras01.Add(new OdbcParameter("?Status", printLogsEntity.Status));
            paras01.Add(new OdbcParameter("?UnitCost", printLogsEntity.UnitCost));
            paras01.Add(new OdbcParameter("?TotalCost", printLogsEntity.TotalCost));
            paras01.Add(new OdbcParameter("?ResultCode", printLogsEntity.ResultCode));
            paras01.Add(new OdbcParameter("?ResultDesc", printLogsEntity.ResultDesc));
            paras01.Add(new OdbcParameter("?FileType", printLogsEntity.FileType));
            paras01.Add(new OdbcParameter("?AppType", printLogsEntity.AppType));
            paras01.Add(new OdbcParameter("?LogYear", printLogsEntity.LogYear));
            paras01.Add(new OdbcParameter("?LogQuarter", printLogsEntity.LogQuarter));
            paras01.Add(new OdbcParameter("?LogMonth", printLogsEntity.LogMonth));
            paras01.Add(new OdbcParameter("?LogDay", printLogsEntity.LogDay));
            paras01.Add(new OdbcParameter("?LogHour", printLogsEntity.LogHour));
            paras01.Add(new OdbcParameter("?LogMinute", printLogsEntity.LogMinute));
            paras01.Add(new OdbcParameter("?LogSecond", printLogsEntity.LogSecond));
            paras01.Add(new OdbcParameter("?WeekOfYear", printLogsEntity.WeekOfYear));
            paras01.Add(new OdbcParameter("?DayOfYear", printLogsEntity.DayOfYear));
            paras01.Add(new OdbcParameter("?WeekDay", printLogsEntity.WeekDay));
            paras01.Add(new OdbcParameter("?ServerID", printLogsEntity.ServerID));
            paras01.Add(new OdbcParameter("?PrinterID", printLogsEntity.PrinterID));
            paras01.Add(new OdbcParameter("?GroupID", printLogsEntity.GroupID));
            paras01.Add(new OdbcParameter("?UserID", printLogsEntity.UserID));
            paras01.Add(new OdbcParameter("?ImgFileName", printLogsEntity.ImgFileName));
            paras01.Add(new OdbcParameter("?RawFileName", printLogsEntity.RawFileName));
            paras01.Add(new OdbcParameter("?UserFullName", printLogsEntity.UserFullName));
            paras01.Add(new OdbcParameter("?SiteCode", printLogsEntity.SiteCode));
            paras01.Add(new OdbcParameter("?TransFlag", printLogsEntity.TransFlag));
            // TransDttm is bound the same way; a reader's 1900 default is stored as that date, not
            // as null.
            paras01.Add(new OdbcParameter("?TransDttm", printLogsEntity.TransDttm));
            paras01.Add(new OdbcParameter("?AuditBy", printLogsEntity.AuditBy));
            paras01.Add(new OdbcParameter("?AuditIP", printLogsEntity.AuditIP));
            paras01.Add(new OdbcParameter("?AuditTime", printLogsEntity.AuditTime));
            paras01.Add(new OdbcParameter("?ProjectID", printLogsEntity.ProjectID));
            paras01.Add(new OdbcParameter("?ProjectName", printLogsEntity.ProjectName));
            paras01.Add(new OdbcParameter("?VirtualGroupID", printLogsEntity.VirtualGroupID));
            paras01.Add(new OdbcParameter("?VirtualGroupName", printLogsEntity.VirtualGroupName));
            paras01.Add(new OdbcParameter("?LogType", printLogsEntity.LogType));
            paras01.Add(new OdbcParameter("?FunctionJobId", printLogsEntity.FunctionJobId));
            paras01.Add(new OdbcParameter("?FunctionGuid", printLogsEntity.FunctionGuid));
            paras01.Add(new OdbcParameter("?MonoPages", printLogsEntity.MonoPages));
            paras01.Add(new OdbcParameter("?ColorPages", printLogsEntity.ColorPages));
            paras01.Add(new OdbcParameter("?PapersPrinted", printLogsEntity.PapersPrinted));
            // The @ prefix on the Uda names differs from the ? prefix above. This makes no
            // difference, because binding is by position, not by name.
            paras01.Add(new OdbcParameter("@Uda01", printLogsEntity.Uda01));
            paras01.Add(new OdbcParameter("@Uda02", printLogsEntity.Uda02));
            paras01.Add(new OdbcParameter("@Uda03", printLogsEntity.Uda03));
            paras01.Add(new OdbcParameter("@Uda04", printLogsEntity.Uda04));
            paras01.Add(new OdbcParameter("@Uda05", printLogsEntity.Uda05));
            paras01.Add(new OdbcParameter("@Uda06", printLogsEntity.Uda06));
            paras01.Add(new OdbcParameter("@Uda07", printLogsEntity.Uda07));
            paras01.Add(new OdbcParameter("@Uda08", printLogsEntity.Uda08));
            paras01.Add(new OdbcParameter("@Uda09", printLogsEntity.Uda09));
            paras01.Add(new OdbcParameter("@Uda10", printLogsEntity.Uda10));

            #endregion

            // Uses its own connection, which is disposed after the single statement.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // Nothing is returned, so the caller does not learn the new row's JobID from this
                // method.
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql01.ToString(), paras01.ToArray());
            }
        }

        /// <summary>
        /// Runs the same insert on a connection the caller supplies, which lets several inserts
        /// share one connection. It must be an OdbcConnection, since the cast below throws
        /// InvalidCastException for any other DbConnection type.
        /// </summary>
        public void InsertPrintLog(PrintLogsEntity printLogsEntity, System.Data.Common.DbConnection conn)
        {
            #region SQL

            // The statement text is identical to the other overload, column for column.
            StringBuilder strSql01 = new StringBuilder();
            strSql01.Append("INSERT INTO PrintLogs ");
            strSql01.Append("(PrinterIndex,PrinterName,PrinterPort,PrinterServer,PrinterShare,Computer,User,GroupName,");
            strSql01.Append("IP,MAC,Document,TotalBytes,TotalPages,BytesPrinted,PagesPrinted,Copies,NotifyName,DataType,");
            strSql01.Append("PrintProcessor,Parameters,DriverName,Priority,Position,StartTime,UntilTime,SubmitTime,Orientation,");
            strSql01.Append("PaperSize,Color,Duplex,Status,UnitCost,TotalCost,ResultCode,ResultDesc,FileType,AppType,LogYear,");
            strSql01.Append("LogQuarter,LogMonth,LogDay,LogHour,LogMinute,LogSecond,WeekOfYear,DayOfYear,WeekDay,ServerID,PrinterID,");
            strSql01.Append("GroupID,UserID,ImgFileName,RawFileName,UserFullName,SiteCode,TransFlag,TransDttm,AuditBy,AuditIP,");
            strSql01.Append("AuditTime,ProjectID,ProjectName,VirtualGroupID,VirtualGroupName,LogType,FunctionJobId,FunctionGuid,");
            strSql01.Append("MonoPages,ColorPages,PapersPrinted ");
            strSql01.Append(",Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10) ");
            strSql01.Append("VALUES ");
            // One marker per listed column, as in the other overload.
            strSql01.Append("(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)");

            // Filled in column order; the positional binding rule is the same.
            List<OdbcParameter> paras01 = new List<OdbcParameter>();

            // The first value matches PrinterIndex, the first column listed.
            paras01.Add(new OdbcParameter("?PrinterIndex", printLogsEntity.PrinterIndex));
            paras01.Add(new OdbcParameter("?PrinterName", printLogsEntity.PrinterName));
            paras01.Add(new OdbcParameter("?PrinterPort", printLogsEntity.PrinterPort));
            paras01.Add(new OdbcParameter("?PrinterServer", printLogsEntity.PrinterServer));
            paras01.Add(new OdbcParameter("?PrinterShare", printLogsEntity.PrinterShare));
            paras01.Add(new OdbcParameter("?Computer", printLogsEntity.Computer));
            paras01.Add(new OdbcParameter("?User", printLogsEntity.User));
            paras01.Add(new OdbcParameter("?GroupName", printLogsEntity.GroupName));
            paras01.Add(new OdbcParameter("?IP", printLogsEntity.IP));
            paras01.Add(new OdbcParameter("?MAC", printLogsEntity.MAC));
            paras01.Add(new OdbcParameter("?Document", printLogsEntity.Document));
            paras01.Add(new OdbcParameter("?TotalBytes", printLogsEntity.TotalBytes));
            paras01.Add(new OdbcParameter("?TotalPages", printLogsEntity.TotalPages));
            paras01.Add(new OdbcParameter("?BytesPrinted", printLogsEntity.BytesPrinted));
            paras01.Add(new OdbcParameter("?PagesPrinted", printLogsEntity.PagesPrinted));
            paras01.Add(new OdbcParameter("?Copies", printLogsEntity.Copies));
            paras01.Add(new OdbcParameter("?NotifyName", printLogsEntity.NotifyName));
            paras01.Add(new OdbcParameter("?DataType", printLogsEntity.DataType));
            paras01.Add(new OdbcParameter("?PrintProcessor", printLogsEntity.PrintProcessor));
            paras01.Add(new OdbcParameter("?Parameters", printLogsEntity.Parameters));
            paras01.Add(new OdbcParameter("?DriverName", printLogsEntity.DriverName));
            paras01.Add(new OdbcParameter("?Priority", printLogsEntity.Priority));
            paras01.Add(new OdbcParameter("?Position", printLogsEntity.Position));
            paras01.Add(new OdbcParameter("?StartTime", printLogsEntity.StartTime));
            paras01.Add(new OdbcParameter("?UntilTime", printLogsEntity.UntilTime));
            paras01.Add(new OdbcParameter("?SubmitTime", printLogsEntity.SubmitTime));
            paras01.Add(new OdbcParameter("?Orientation", printLogsEntity.Orientation));
            paras01.Add(new OdbcParameter("?PaperSize", printLogsEntity.PaperSize));
            paras01.Add(new OdbcParameter("?Color", printLogsEntity.Color));
            paras01.Add(new OdbcParameter("?Duplex", printLogsEntity.Duplex));
            paras01.Add(new OdbcParameter("?Status", printLogsEntity.Status));
            paras01.Add(new OdbcParameter("?UnitCost", printLogsEntity.UnitCost));
            paras01.Add(new OdbcParameter("?TotalCost", printLogsEntity.TotalCost));
            paras01.Add(new OdbcParameter("?ResultCode", printLogsEntity.ResultCode));
            paras01.Add(new OdbcParameter("?ResultDesc", printLogsEntity.ResultDesc));
            paras01.Add(new OdbcParameter("?FileType", printLogsEntity.FileType));
            paras01.Add(new OdbcParameter("?AppType", printLogsEntity.AppType));
            paras01.Add(new OdbcParameter("?LogYear", printLogsEntity.LogYear));
            paras01.Add(new OdbcParameter("?LogQuarter", printLogsEntity.LogQuarter));
            paras01.Add(new OdbcParameter("?LogMonth", printLogsEntity.LogMonth));
            paras01.Add(new OdbcParameter("?LogDay", printLogsEntity.LogDay));
            paras01.Add(new OdbcParameter("?LogHour", printLogsEntity.LogHour));
            paras01.Add(new OdbcParameter("?LogMinute", printLogsEntity.LogMinute));
            paras01.Add(new OdbcParameter("?LogSecond", printLogsEntity.LogSecond));
            paras01.Add(new OdbcParameter("?WeekOfYear", printLogsEntity.WeekOfYear));
            paras01.Add(new OdbcParameter("?DayOfYear", printLogsEntity.DayOfYear));
            paras01.Add(new OdbcParameter("?WeekDay", printLogsEntity.WeekDay));
            paras01.Add(new OdbcParameter("?ServerID", printLogsEntity.ServerID));
            paras01.Add(new OdbcParameter("?PrinterID", printLogsEntity.PrinterID));
            paras01.Add(new OdbcParameter("?GroupID", printLogsEntity.GroupID));
            paras01.Add(new OdbcParameter("?UserID", printLogsEntity.UserID));
            paras01.Add(new OdbcParameter("?ImgFileName", printLogsEntity.ImgFileName));
            paras01.Add(new OdbcParameter("?RawFileName", printLogsEntity.RawFileName));
            paras01.Add(new OdbcParameter("?UserFullName", printLogsEntity.UserFullName));
            paras01.Add(new OdbcParameter("?SiteCode", printLogsEntity.SiteCode));
            paras01.Add(new OdbcParameter("?TransFlag", printLogsEntity.TransFlag));
            paras01.Add(new OdbcParameter("?TransDttm", printLogsEntity.TransDttm));
            paras01.Add(new OdbcParameter("?AuditBy", printLogsEntity.AuditBy));
            paras01.Add(new OdbcParameter("?AuditIP", printLogsEntity.AuditIP));
            paras01.Add(new OdbcParameter("?AuditTime", printLogsEntity.AuditTime));
            paras01.Add(new OdbcParameter("?ProjectID", printLogsEntity.ProjectID));
            paras01.Add(new OdbcParameter("?ProjectName", printLogsEntity.ProjectName));
            paras01.Add(new OdbcParameter("?VirtualGroupID", printLogsEntity.VirtualGroupID));
            paras01.Add(new OdbcParameter("?VirtualGroupName", printLogsEntity.VirtualGroupName));
            paras01.Add(new OdbcParameter("?LogType", printLogsEntity.LogType));
            paras01.Add(new OdbcParameter("?FunctionJobId", printLogsEntity.FunctionJobId));
            paras01.Add(new OdbcParameter("?FunctionGuid", printLogsEntity.FunctionGuid));
            paras01.Add(new OdbcParameter("?MonoPages", printLogsEntity.MonoPages));
            paras01.Add(new OdbcParameter("?ColorPages", printLogsEntity.ColorPages));
            paras01.Add(new OdbcParameter("?PapersPrinted", printLogsEntity.PapersPrinted));
            // The Uda values fill the last ten markers.
            paras01.Add(new OdbcParameter("@Uda01", printLogsEntity.Uda01));
            paras01.Add(new OdbcParameter("@Uda02", printLogsEntity.Uda02));
            paras01.Add(new OdbcParameter("@Uda03", printLogsEntity.Uda03));
            paras01.Add(new OdbcParameter("@Uda04", printLogsEntity.Uda04));
            paras01.Add(new OdbcParameter("@Uda05", printLogsEntity.Uda05));
            paras01.Add(new OdbcParameter("@Uda06", printLogsEntity.Uda06));
            paras01.Add(new OdbcParameter("@Uda07", printLogsEntity.Uda07));
            paras01.Add(new OdbcParameter("@Uda08", printLogsEntity.Uda08));
            paras01.Add(new OdbcParameter("@Uda09", printLogsEntity.Uda09));
            paras01.Add(new OdbcParameter("@Uda10", printLogsEntity.Uda10));

            #endregion
            // There is no using block here, so disposing the connection remains the caller's job.
            OdbcHelper.ExecuteNonQuery((OdbcConnection)conn, CommandType.Text, strSql01.ToString(), paras01.ToArray());


        }
        /// <summary>
        /// Update PrintLog
        /// </summary>
        /// <param name="printLogsEntity"></param>
        public void UpdatePrintLog(PrintLogsEntity printLogsEntity)
        {
            #region SQL

            // Overwrites every column except JobID on the row whose JobID matches the entity.
            // Properties left at their defaults replace whatever is stored, so load the row first
            // when only some fields should change.
            StringBuilder strSql01 = new StringBuilder();
            // Builds one assignment per column, each bound to a marker.
            strSql01.Append("UPDATE PrintLogs SET ");
            // The SET assignments follow the insert's column order, and the parameter list below
            // repeats that order.
            strSql01.Append("PrinterIndex=?,");
            strSql01.Append("PrinterName=?,");
            strSql01.Append("PrinterPort=?,");
            strSql01.Append("PrinterServer=?,");
            strSql01.Append("PrinterShare=?,");
            strSql01.Append("Computer=?,");
            strSql01.Append("User=?,");
            strSql01.Append("GroupName=?,");
            strSql01.Append("IP=?,");
            strSql01.Append("MAC=?,");
            strSql01.Append("Document=?,");
            strSql01.Append("TotalBytes=?,");
            strSql01.Append("TotalPages=?,");
            strSql01.Append("BytesPrinted=?,");
            strSql01.Append("PagesPrinted=?,");
            strSql01.Append("Copies=?,");
            strSql01.Append("NotifyName=?,");
            strSql01.Append("DataType=?,");
            strSql01.Append("PrintProcessor=?,");
            strSql01.Append("Parameters=?,");
            strSql01.Append("DriverName=?,");
            strSql01.Append("Priority=?,");
            strSql01.Append("Position=?,");
            strSql01.Append("StartTime=?,");
            strSql01.Append("UntilTime=?,");
            strSql01.Append("SubmitTime=?,");
            strSql01.Append("Orientation=?,");
            strSql01.Append("PaperSize=?,");
            strSql01.Append("Color=?,");
            strSql01.Append("Duplex=?,");
            strSql01.Append("Status=?,");
            strSql01.Append("UnitCost=?,");
            strSql01.Append("TotalCost=?,");
            strSql01.Append("ResultCode=?,");
            strSql01.Append("ResultDesc=?,");
            strSql01.Append("FileType=?,");
            strSql01.Append("AppType=?,");
            strSql01.Append("LogYear=?,");
            strSql01.Append("LogQuarter=?,");
            strSql01.Append("LogMonth=?,");
            strSql01.Append("LogDay=?,");
            strSql01.Append("LogHour=?,");
            strSql01.Append("LogMinute=?,");
            strSql01.Append("LogSecond=?,");
            strSql01.Append("WeekOfYear=?,");
            strSql01.Append("DayOfYear=?,");
            strSql01.Append("WeekDay=?,");
            strSql01.Append("ServerID=?,");
            strSql01.Append("PrinterID=?,");
            strSql01.Append("GroupID=?,");
            strSql01.Append("UserID=?,");
            strSql01.Append("ImgFileName=?,");
            strSql01.Append("RawFileName=?,");
            strSql01.Append("UserFullName=?,");
            strSql01.Append("SiteCode=?,");
            strSql01.Append("TransFlag=?,");
            strSql01.Append("TransDttm=?,");
            strSql01.Append("AuditBy=?,");
            strSql01.Append("AuditIP=?,");
            strSql01.Append("AuditTime=?,");
            strSql01.Append("ProjectID=?,");
            strSql01.Append("ProjectName=?,");
            strSql01.Append("VirtualGroupID=?,");
            strSql01.Append("VirtualGroupName=?,");
            strSql01.Append("LogType=?,");
            strSql01.Append("FunctionJobId=?,");
            strSql01.Append("FunctionGuid=?,");
            strSql01.Append("MonoPages=?,");
            strSql01.Append("ColorPages=?,");
            // PapersPrinted is followed by the ten Uda assignments, still in read order.
            strSql01.Append("PapersPrinted=?, ");
            strSql01.Append("Uda01=?, ");
            strSql01.Append("Uda02=?, ");
            strSql01.Append("Uda03=?, ");
            strSql01.Append("Uda04=?, ");
            strSql01.Append("Uda05=?, ");
            strSql01.Append("Uda06=?, ");
            strSql01.Append("Uda07=?, ");
            strSql01.Append("Uda08=?, ");
            strSql01.Append("Uda09=?, ");
            strSql01.Append("Uda10=? ");
            // JobID is the last marker, so it must be the last parameter. If no row has that
            // JobID, nothing changes and this method raises no error.
            strSql01.Append("WHERE JobID=? ");

            // Positional list: 80 values for the SET clause, then JobID for the WHERE clause.
            List<OdbcParameter> paras01 = new List<OdbcParameter>() 
            {
                new OdbcParameter("?PrinterIndex", printLogsEntity.PrinterIndex),
                new OdbcParameter("?PrinterName", printLogsEntity.PrinterName),
                new OdbcParameter("?PrinterPort", printLogsEntity.PrinterPort),
                new OdbcParameter("?PrinterServer", printLogsEntity.PrinterServer),
                new OdbcParameter("?PrinterShare", printLogsEntity.PrinterShare),
                new OdbcParameter("?Computer", printLogsEntity.Computer),
                new OdbcParameter("?User", printLogsEntity.User),
                new OdbcParameter("?GroupName", printLogsEntity.GroupName),
                new OdbcParameter("?IP", printLogsEntity.IP),
                new OdbcParameter("?MAC", printLogsEntity.MAC),
                new OdbcParameter("?Document", printLogsEntity.Document),
                new OdbcParameter("?TotalBytes", printLogsEntity.TotalBytes),
                new OdbcParameter("?TotalPages", printLogsEntity.TotalPages),
                new OdbcParameter("?BytesPrinted", printLogsEntity.BytesPrinted),
                new OdbcParameter("?PagesPrinted", printLogsEntity.PagesPrinted),
                new OdbcParameter("?Copies", printLogsEntity.Copies),
                new OdbcParameter("?NotifyName", printLogsEntity.NotifyName),
                new OdbcParameter("?DataType", printLogsEntity.DataType),
                new OdbcParameter("?PrintProcessor", printLogsEntity.PrintProcessor),
                new OdbcParameter("?Parameters", printLogsEntity.Parameters),
                new OdbcParameter("?DriverName", printLogsEntity.DriverName),
                new OdbcParameter("?Priority", printLogsEntity.Priority),
                new OdbcParameter("?Position", printLogsEntity.Position),
                new OdbcParameter("?StartTime", printLogsEntity.StartTime),
                new OdbcParameter("?UntilTime", printLogsEntity.UntilTime),
                new OdbcParameter("?SubmitTime", printLogsEntity.SubmitTime),
                new OdbcParameter("?Orientation", printLogsEntity.Orientation),
                new OdbcParameter("?PaperSize", printLogsEntity.PaperSize),
                new OdbcParameter("?Color", printLogsEntity.Color),
                new OdbcParameter("?Duplex", printLogsEntity.Duplex),
                new OdbcParameter("?Status", printLogsEntity.Status),
                new OdbcParameter("?UnitCost", printLogsEntity.UnitCost),
                new OdbcParameter("?TotalCost", printLogsEntity.TotalCost),
                new OdbcParameter("?ResultCode", printLogsEntity.ResultCode),
                new OdbcParameter("?ResultDesc", printLogsEntity.ResultDesc),
                new OdbcParameter("?FileType", printLogsEntity.FileType),
                new OdbcParameter("?AppType", printLogsEntity.AppType),
                new OdbcParameter("?LogYear", printLogsEntity.LogYear),
                new OdbcParameter("?LogQuarter", printLogsEntity.LogQuarter),
                new OdbcParameter("?LogMonth", printLogsEntity.LogMonth),
                new OdbcParameter("?LogDay", printLogsEntity.LogDay),
                new OdbcParameter("?LogHour", printLogsEntity.LogHour),
                new OdbcParameter("?LogMinute", printLogsEntity.LogMinute),
                new OdbcParameter("?LogSecond", printLogsEntity.LogSecond),
                new OdbcParameter("?WeekOfYear", printLogsEntity.WeekOfYear),
                new OdbcParameter("?DayOfYear", printLogsEntity.DayOfYear),
                new OdbcParameter("?WeekDay", printLogsEntity.WeekDay),
                new OdbcParameter("?ServerID", printLogsEntity.ServerID),
                new OdbcParameter("?PrinterID", printLogsEntity.PrinterID),
                new OdbcParameter("?GroupID", printLogsEntity.GroupID),
                new OdbcParameter("?UserID", printLogsEntity.UserID),
                new OdbcParameter("?ImgFileName", printLogsEntity.ImgFileName),
                new OdbcParameter("?RawFileName", printLogsEntity.RawFileName),
                new OdbcParameter("?UserFullName", printLogsEntity.UserFullName),
                new OdbcParameter("?SiteCode", printLogsEntity.SiteCode),
                new OdbcParameter("?TransFlag", printLogsEntity.TransFlag),
                new OdbcParameter("?TransDttm", printLogsEntity.TransDttm),
                new OdbcParameter("?AuditBy", printLogsEntity.AuditBy),
                new OdbcParameter("?AuditIP", printLogsEntity.AuditIP),
                new OdbcParameter("?AuditTime", printLogsEntity.AuditTime),
                new OdbcParameter("?ProjectID", printLogsEntity.ProjectID),
                new OdbcParameter("?ProjectName", printLogsEntity.ProjectName),
                new OdbcParameter("?VirtualGroupID", printLogsEntity.VirtualGroupID),
                new OdbcParameter("?VirtualGroupName", printLogsEntity.VirtualGroupName),
                new OdbcParameter("?LogType", printLogsEntity.LogType),
                new OdbcParameter("?FunctionJobId", printLogsEntity.FunctionJobId),
                new OdbcParameter("?FunctionGuid", printLogsEntity.FunctionGuid),
                new OdbcParameter("?MonoPages", printLogsEntity.MonoPages),
                new OdbcParameter("?ColorPages", printLogsEntity.ColorPages),
                new OdbcParameter("?PapersPrinted", printLogsEntity.PapersPrinted),
                new OdbcParameter("?Uda01", printLogsEntity.Uda01),
                new OdbcParameter("?Uda02", printLogsEntity.Uda02),
                new OdbcParameter("?Uda03", printLogsEntity.Uda03),
                new OdbcParameter("?Uda04", printLogsEntity.Uda04),
                new OdbcParameter("?Uda05", printLogsEntity.Uda05),
                new OdbcParameter("?Uda06", printLogsEntity.Uda06),
                new OdbcParameter("?Uda07", printLogsEntity.Uda07),
                new OdbcParameter("?Uda08", printLogsEntity.Uda08),
                new OdbcParameter("?Uda09", printLogsEntity.Uda09),
                new OdbcParameter("?Uda10", printLogsEntity.Uda10),
                new OdbcParameter("?JobID", printLogsEntity.JobID)

            };

            #endregion

            // Uses a dedicated connection for the single update.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The affected-row count, if any, is not used, so callers cannot tell from here
                // whether a row existed.
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql01.ToString(), paras01.ToArray());
            }
        }

        /// <summary>
        /// Delete PrintLog
        /// </summary>
        /// <param name="jobID"></param>
        public void DeletePrintLogByJobID(int jobID)
        {
            #region SQL

            // Deletes only by JobID.
            StringBuilder strSql01 = new StringBuilder();
            strSql01.Append("DELETE FROM PrintLogs ");
            // A JobID with no row deletes nothing, and the method returns normally.
            strSql01.Append("WHERE JobID=? ");

            // The single value for the JobID marker.
            OdbcParameter paras01 = new OdbcParameter("?JobID", jobID);

            #endregion

            // Uses a dedicated connection, disposed after the delete.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The parameter is wrapped in an array for the helper.
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql01.ToString(), new OdbcParameter[] { paras01 });
            }
        }

        /// <summary>
        /// Deletes every row in PrintLogs, with no filter and no confirmation, so call it only when
        /// clearing the whole table is intended.
        /// </summary>
        public void DelelePrintLog()
        {
            #region SQL

            // The statement is complete after one fragment.
            StringBuilder strSql01 = new StringBuilder();
            // There is deliberately no WHERE clause here; the statement affects the entire table.
            strSql01.Append("DELETE FROM PrintLogs ");

            #endregion

            // Uses its own connection for the one statement.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // No parameter array is passed, because the statement has no markers.
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql01.ToString());
            }
        }
        /// <summary>
        /// 查询打印日志 指定几个字段求和
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="logTypes"></param>
        /// <param name="status"></param>
        /// <param name="groupBy"></param>
        /// <param name="orderby"></param>
        /// <param name="orderDirection"></param>
        /// <param name="filterStr"></param>
        /// <returns></returns>
        public List<Summary> GetSumPrintLogs(DateTime start, DateTime end, List<string> logTypes, List<string> status, List<string> groupBy, string orderby, string orderDirection, string filterStr)
        {
            // Builds a grouped aggregate query. The groupBy columns come first, then six
            // aggregates in a fixed order: bytes, pages, mono pages times copies, color pages
            // times copies, cost and job count. The reader assumes exactly two group columns, an
            // ID then a label, since it maps ordinal 0 to ID, 1 to Criteria and 2 to 7 to the
            // totals.
            System.Text.StringBuilder cmd = new System.Text.StringBuilder();
            // Receives one parameter per log type and then one per status value, matching the
            // order of the two IN lists.
            List<OdbcParameter> paras = new List<OdbcParameter>();
            // Group columns are written first so that their ordinals come before the aggregates.
            cmd.Append("select ");
            // Each group column is validated and prefixed with the p alias. For example, groupBy
            // [UserID, User] writes p.UserID,p.User, ahead of the sums, and the trailing comma
            // leads straight into the first sum.
            groupBy.ForEach(q => cmd.Append("p.").Append(CheckColumnName(q)).Append(","));
            // Ordinal 2 once two group columns precede it.
            cmd.Append("sum(p.TotalBytes) ,");
            cmd.Append("sum(p.TotalPages) ,");
            // Mono and color pages are multiplied by Copies per row before summing, so a 3-page
            // mono job printed twice adds 6 to the mono total, while TotalPages is summed as
            // stored.
            cmd.Append("sum(p.MonoPages*p.Copies) ,");
            cmd.Append("sum(p.ColorPages*p.Copies) ,");
            cmd.Append("sum(p.TotalCost) ,");
            // COUNT of JobID gives the number of jobs per group; it is also what orderby TotalJobs
            // sorts on.
            cmd.Append("count(p.JobID)  ");
            // The p alias lets the group, sum and filter fragments all refer to the same table.
            cmd.Append("from PrintLogs p ");
            // start and end are embedded as quoted text in yyyy/MM/dd HH:mm:ss using the invariant
            // culture, so regional settings cannot change the format. Fractions of a second are
            // dropped; for example, an end of 23:59:59.900 is written as 23:59:59. Both ends are
            // inclusive.
            cmd.Append(string.Format("where p.SubmitTime>='{0}' and p.SubmitTime<='{1}' ", start.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture), end.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)));
            // The IN list is opened here and closed by the Replace after the markers are written.
            cmd.Append("and p.LogType in (");
            // Writes one marker per log type and binds each value, so two types produce in (?,?
            // followed by a trailing comma.
            logTypes.ForEach(q => { cmd.Append("?,"); paras.Add(new OdbcParameter("?LogType", q)); });
            // Replaces only the final character, and only if it is a comma, turning in (?,?, into
            // in (?,?) . logTypes must hold at least one entry: with none, the last character is
            // the opening parenthesis, which is left as it is, and the list is never closed.
            cmd.Replace(",", ") ", cmd.Length - 1, 1);
            // The status list is built the same way, and its parameters follow the log-type
            // parameters.
            cmd.Append("and p.Status in (");
            status.ForEach(q => { cmd.Append("?,"); paras.Add(new OdbcParameter("?Status", q)); });
            // Closes the status list, so status must also hold at least one entry.
            cmd.Replace(",", ") ", cmd.Length - 1, 1);

            // An empty or null filterStr adds nothing.
            if (!string.IsNullOrEmpty(filterStr))
            {
                // filterStr is appended as raw SQL right after the status list. It must start with
                // its own and, end with a space (for example, and p.UserID=5 followed by a space),
                // and carry no ? markers, since no parameters are added for it.
                cmd.Append(filterStr);
            }

            // GROUP BY must list the same columns as the SELECT.
            cmd.Append("group by ");
            // Repeats the validated group columns in the same order as the select list.
            groupBy.ForEach(q => cmd.Append("p.").Append(CheckColumnName(q)).Append(","));
            // Swaps the trailing comma of the group list for a space.
            cmd.Replace(",", " ", cmd.Length - 1, 1);
            // TotalJobs is not a column, so it sorts by count(p.JobID). Any other orderby must be
            // a real column, and the rows sort by its sum; for example, TotalCost with DESC gives
            // order by sum(p.TotalCost) DESC. An empty orderDirection passes CheckSortDirection
            // and leaves the ascending default.
            if(orderby!="TotalJobs")
                cmd.Append("order by sum(p.").Append(CheckColumnName(orderby)).Append(") ").Append(CheckSortDirection(orderDirection)).Append(" ");
            else
                cmd.Append("order by count(p.JobID) ").Append(CheckSortDirection(orderDirection)).Append(" ");

            // Raw values are collected while the reader is open. Converting them into Summary
            // objects happens after the using block has released the connection.
            List<object[]> rTemp = new List<object[]>();
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // Parameters are passed in marker order: log types first, then statuses.
                OdbcDataReader reader = OdbcHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), paras.ToArray());
                while (reader.Read())
                {
                    // Reads exactly eight ordinals. A null group column becomes an empty string
                    // and a null aggregate becomes 0, so the Convert calls below never meet
                    // DBNull.
                    rTemp.Add(new object[]
                            {
                                reader.IsDBNull(0) ? "" : reader.GetValue(0),
                                reader.IsDBNull(1) ?0 : reader.GetValue(1),
                                reader.IsDBNull(2) ?0 : reader.GetValue(2),
                                reader.IsDBNull(3) ?0 : reader.GetValue(3), 
                                reader.IsDBNull(4) ?0 : reader.GetValue(4),                            
                                reader.IsDBNull(5) ?0 : reader.GetValue(5),
                                reader.IsDBNull(6) ?0 : reader.GetValue(6),
                                reader.IsDBNull(7) ?0 : reader.GetValue(7)
                                
                            });
                }
            }
            // One Summary per group row, in query order.
            List<Summary> result = new List<Summary>();
            foreach (object[] val in rTemp)
            {
                // Defaults to 0 when the first group column is not an integer.
                int id = 0;
                // TryParse works on the text form, so an empty string from a null ID or a
                // non-numeric value leaves id at 0 instead of throwing.
                int.TryParse(val[0].ToString(), out id);
                // Criteria falls back to [UNKNOWN] when the label column was null or empty. Mono
                // and color totals use Convert.ToInt32, which throws OverflowException above
                // 2,147,483,647; bytes, pages, cost and job count stay decimal.
                result.Add(new Summary()
                {
                     ID= id,
                     Criteria = val[1].ToString() == string.Empty ? "[UNKNOWN]" : val[1].ToString(),
                     TotalBytes = Convert.ToDecimal(val[2]),
                     TotalPages = Convert.ToDecimal(val[3]),
                     TotalMonoPages = Convert.ToInt32(val[4]),
                     TotalColorPages = Convert.ToInt32(val[5]),
                     TotalCost = Convert.ToDecimal(val[6]),
                     TotalJobs=Convert.ToDecimal(val[7])
                    
                
                });
            }
        
            // Groups arrive in the requested sort order.
            return result;


           
        }
        /// <summary>
        /// 查询打印日志 指定几个字段求和
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="printerIDs"></param>
        /// <param name="justOut"></param>
        /// <param name="groupBy"></param>
        /// <param name="filterStr"></param>
        /// <returns></returns>
        public List<SummaryTyped> GetSumPrintLogs(DateTime start, DateTime end, List<string> printerIDs, bool justOut, List<string> groupBy, string filterStr)
        {
            // Builds the grouped query behind SummaryTyped. The reader expects eight group columns
            // followed by five aggregates, thirteen ordinals in all, mapped as MainID, MainName,
            // SubID, SubName, LogType, Color, PaperSize and Duplex, then pages, cost, mono pages,
            // color pages and job count. groupBy must supply its eight columns in that order.
            System.Text.StringBuilder cmd = new System.Text.StringBuilder();
            List<OdbcParameter> paras = new List<OdbcParameter>();
            // Group columns are written before the aggregates, so their ordinals start at 0.
            cmd.Append("select ");
            // Each group column is validated and prefixed with p.
            groupBy.ForEach(q => cmd.Append("p.").Append(CheckColumnName(q)).Append(","));
            // The aggregate order differs from the Summary overload: pages and cost come before
            // the mono and color sums, and there is no byte total.
            cmd.Append("sum(p.TotalPages) ,");
            cmd.Append("sum(p.TotalCost) ,");
            // Mono and color pages are again multiplied by Copies per row before summing.
            cmd.Append("sum(p.MonoPages*p.Copies) ,");
            cmd.Append("sum(p.ColorPages*p.Copies) ,");
            // The job count is the last of the five aggregates, at ordinal 12.
            cmd.Append("count(p.JobID)  ");
            cmd.Append("from PrintLogs p ");
            // The date range is embedded as invariant-culture text with seconds precision, both
            // ends inclusive.
            cmd.Append(string.Format("where p.SubmitTime>='{0}' and p.SubmitTime<='{1}' ", start.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture), end.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)));
            // A null printerIDs means no printer filter. An empty non-null list writes in( with
            // nothing to close, because the Replace below only swaps a trailing comma.
            if (printerIDs != null)
            {
                cmd.Append("and p.PrinterID in(");
                // Each ID is bound as a string parameter, one marker per entry, in list order.
                printerIDs.ForEach(q => { cmd.Append("?,"); paras.Add(new OdbcParameter("?PrinterID", q)); });
                // Turns the trailing comma into the closing parenthesis.
                cmd.Replace(",", ") ", cmd.Length - 1, 1);
            }
            // When justOut is set, only rows whose TotalCost is above zero are kept.
            if (justOut)
            {
                // The comparison value is written as a quoted literal rather than a parameter.
                cmd.Append("and p.TotalCost>'0' ");
            }
            // Only rows with Status P are ever summed here, whatever the other arguments are.
            cmd.Append("and p.Status='P' ");
            // filterStr is appended as raw SQL, so it must carry its own leading and, a trailing
            // space, and no markers.
            if (!string.IsNullOrEmpty(filterStr))
            {
                cmd.Append(filterStr);
            }
            // GROUP BY repeats the select's group columns.
            cmd.Append("group by ");
            groupBy.ForEach(q=>cmd.Append("p.").Append(CheckColumnName(q)).Append(","));
            // Swaps the trailing comma of the group list for a space. There is no ORDER BY, so
            // group order is up to the database.
            cmd.Replace(",", " ", cmd.Length - 1, 1);

            // Raw rows are held here until the connection is released.
            List<object[]> rTemp = new List<object[]>();
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader reader = OdbcHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), paras.ToArray());
                while(reader.Read())
                {
                    // Reads thirteen ordinals; 0 and 1 turn null into an empty string and the rest
                    // into 0. A null MainID therefore reaches Convert.ToInt32 as an empty string
                    // and throws FormatException, while a null SubName at ordinal 3 comes out as
                    // the text 0.
                    rTemp.Add(new object[]
                            {
                                reader.IsDBNull(0) ? "" : reader.GetValue(0),
                                reader.IsDBNull(1) ? "" : reader.GetValue(1),
                                reader.IsDBNull(2) ?0 : reader.GetValue(2),
                                reader.IsDBNull(3) ?0 : reader.GetValue(3), 
                                reader.IsDBNull(4) ?0 : reader.GetValue(4),                            
                                reader.IsDBNull(5) ?0 : reader.GetValue(5),
                                reader.IsDBNull(6) ?0 : reader.GetValue(6),
                                reader.IsDBNull(7) ?0 : reader.GetValue(7),
                                reader.IsDBNull(8) ?0 : reader.GetValue(8),
                                reader.IsDBNull(9) ?0 : reader.GetValue(9),
                                reader.IsDBNull(10) ?0 : reader.GetValue(10),
                                reader.IsDBNull(11) ?0 : reader.GetValue(11),
                                reader.IsDBNull(12) ?0 : reader.GetValue(12)
                            });
                }
            }
            // One SummaryTyped per group row.
            List<SummaryTyped> result = new List<SummaryTyped>();
            foreach (object[] val in rTemp)
            {
                // Ordinals 0 and 2 must hold integer values. Ordinals 1 and 3 to 7 are taken as
                // text through ToString. Mono and color totals are narrowed to int, and the rest
                // stay decimal.
                result.Add(new SummaryTyped()
                {
                     MainID= Convert.ToInt32(val[0]),
                     MainName = val[1].ToString(),
                     SubID = Convert.ToInt32(val[2]),
                     SubName = val[3].ToString(),
                     LogType = val[4].ToString(),
                     Color = val[5].ToString(),
                     PaperSize = val[6].ToString(),
                     Duplex = val[7].ToString(),
                     TotalPages = Convert.ToDecimal(val[8]),
                     TotalCost = Convert.ToDecimal(val[9]),
                     TotalMonoPages = Convert.ToInt32(val[10]),
                     TotalColorPages = Convert.ToInt32(val[11]),
                     TotalJobs=Convert.ToDecimal(val[12])
                    
                
                });
            }
        
            // Groups are returned in database order.
            return result;


           
        }

        /// <summary>
        /// Counts the rows that the same filters select in GetPrintLogs(filters) and in the paged
        /// overload, which lets a caller size a pager. For example, 95 rows with pageSize 20 make 5
        /// pages.
        /// </summary>
        public int GetPrintLogsCount(List<Param> filters)
        {
            #region SQL

            StringBuilder strSql01 = new StringBuilder();
            // COUNT(JobID) skips rows with a null JobID and returns 0, not NULL, when nothing
            // matches.
            strSql01.Append("SELECT COUNT(JobID) ");
            strSql01.Append("FROM PrintLogs ");
            // 1=1 lets each filter clause start with AND, and an empty list counts every row.
            strSql01.Append("WHERE 1=1 {0} ");

            StringBuilder strWhere01 = new StringBuilder();
            List<OdbcParameter> paras01 = new List<OdbcParameter>();
            // Uses the same filter translation as the list queries, so the counts line up with
            // them.
            foreach (Param f in filters)
            {
                // A null or empty Type gives an equality on Name, bound by position.
                if (string.IsNullOrEmpty(f.Type))
                {
                    // Name is written into the text as given.
                    strWhere01.Append("AND ").Append(f.Name).Append("=?").Append(" ");
                    paras01.Add(new OdbcParameter("?" + f.Name, f.Value));
                }
                else if (f.Type == "IN")
                {
                    // Value is spliced in as a ready-made parenthesized list, and no parameter is
                    // added.
                    strWhere01.Append("AND ").Append(f.Name).Append(" IN ").Append(f.Value).Append(" ");
                }
                else if (f.Type == "LIKE")
                {
                    // Contains-match, with the pattern bound as a parameter.
                    strWhere01.Append("AND ").Append(f.Name).Append(" LIKE ? ");
                    // The value is wrapped in % on both sides.
                    paras01.Add(new OdbcParameter("?" + f.Name, "%" + f.Value + "%"));
                }
                else if (f.Type == "BETWEEN" && f.Name == "TimeSpan")
                {
                    //Tricky! TimeSpan query
                    strWhere01.Append(string.Format("AND {0}>=? AND {0}<=? ", "(LogHour * 60 * 60 + LogMinute * 60 + LogSecond)"));
                    // Lower bound in seconds since midnight; null becomes an empty string.
                    paras01.Add(new OdbcParameter("?TimeSpanS", (object)f.Value ?? string.Empty));
                    // Upper bound, inclusive, bound second.
                    paras01.Add(new OdbcParameter("?TimeSpanE", (object)f.Value2 ?? string.Empty));
                }
            }

            //Support Between
            string strSql02 = string.Format(strSql01.ToString(), strWhere01.ToString().Replace("SubmitTimeS=", "SubmitTime>=").Replace("SubmitTimeE=", "SubmitTime<="));

            #endregion

            // Stays 0 if the helper returns nothing convertible to a count.
            int result = 0;

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // ExecuteScalar returns the single count, and Convert.ToInt32 narrows it from the
                // driver's numeric type. The SubmitTimeS and SubmitTimeE aliases have already been
                // rewritten into a range in strSql02.
                result = Convert.ToInt32(OdbcHelper.ExecuteScalar(conn, CommandType.Text, strSql02, paras01.ToArray()));
            }

            // The number of matching rows.
            return result;
        }

        /// <summary>
        /// Get Total Pages
        /// </summary>
        /// <param name="filters"></param>
        /// <returns></returns>
        public int GetTotalPages(List<Param> filters)
        {
            #region SQL

            // Sums TotalPages over matching rows with status P. Unlike the count and list queries,
            // that status test is always applied.
            StringBuilder strSql01 = new StringBuilder();
            // A single aggregate, so only one value comes back.
            strSql01.Append("SELECT SUM(TotalPages) ");
            strSql01.Append("FROM PrintLogs ");
            // status='P' comes before {0}, so the caller's filters are added after it with AND.
            strSql01.Append("WHERE 1=1 and status='P' {0} ");

            StringBuilder strWhere01 = new StringBuilder();
            List<OdbcParameter> paras01 = new List<OdbcParameter>();
            // Same filter translation as the other filtered queries.
            foreach (Param f in filters)
            {
                // A null or empty Type means equality on Name.
                if (string.IsNullOrEmpty(f.Type))
                {
                    // Name is written as given; its value binds by position.
                    strWhere01.Append("AND ").Append(f.Name).Append("=?").Append(" ");
                    paras01.Add(new OdbcParameter("?" + f.Name, f.Value));
                }
                else if (f.Type == "IN")
                {
                    // Value is spliced in as a ready-made list.
                    strWhere01.Append("AND ").Append(f.Name).Append(" IN ").Append(f.Value).Append(" ");
                }
                else if (f.Type == "LIKE")
                {
                    // Contains-match with a bound pattern.
                    strWhere01.Append("AND ").Append(f.Name).Append(" LIKE ? ");
                    paras01.Add(new OdbcParameter("?" + f.Name, "%" + f.Value + "%"));
                }
                else if (f.Type == "BETWEEN" && f.Name == "TimeSpan")
                {
                    //Tricky! TimeSpan query
                    strWhere01.Append(string.Format("AND {0}>=? AND {0}<=? ", "(LogHour * 60 * 60 + LogMinute * 60 + LogSecond)"));
                    // Lower bound of the seconds-of-day window.
                    paras01.Add(new OdbcParameter("?TimeSpanS", (object)f.Value ?? string.Empty));
                    // Upper bound, inclusive.
                    paras01.Add(new OdbcParameter("?TimeSpanE", (object)f.Value2 ?? string.Empty));
                }
            }

            //Support Between
            string strSql02 = string.Format(strSql01.ToString(), strWhere01.ToString().Replace("SubmitTimeS=", "SubmitTime>=").Replace("SubmitTimeE=", "SubmitTime<="));

            #endregion

            // 0 is what the caller gets when no row matches.
            int result = 0;

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // SUM over no rows yields SQL NULL, which arrives as DBNull.Value; the check below
                // turns that into 0.
                object val = OdbcHelper.ExecuteScalar(conn, CommandType.Text, strSql02, paras01.ToArray());
                // Tests both null and DBNull, so an empty result never reaches Convert.
                if (val != null && val != DBNull.Value)
                {
                    // Convert.ToInt32 rounds a fractional sum to the nearest integer and throws
                    // OverflowException above 2,147,483,647.
                    result = Convert.ToInt32(val);
                }
            }

            // The page total, or 0 when nothing matched.
            return result;
        }
        /// <summary>
        /// Get PrintLogs
        /// </summary>
        /// <param name="objID"></param>
        /// <param name="objType"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public PrintLogsEntity GetPrintLogsLatestByObjectID(int objID, string objType,DateTime start, DateTime end)
        {
            #region SQL

            // Same 81-column list, read by ordinal below.
            StringBuilder strSql01 = new StringBuilder();
            strSql01.Append("SELECT JobID,PrinterIndex,PrinterName,PrinterPort,PrinterServer,PrinterShare,Computer,User,GroupName,IP,MAC,Document,TotalBytes,TotalPages,BytesPrinted,PagesPrinted,");
            strSql01.Append("Copies,NotifyName,DataType,PrintProcessor,Parameters,DriverName,Priority,Position,StartTime,UntilTime,SubmitTime,Orientation,PaperSize,Color,Duplex,Status,UnitCost,");
            strSql01.Append("TotalCost,ResultCode,ResultDesc,FileType,AppType,LogYear,LogQuarter,LogMonth,LogDay,LogHour,LogMinute,LogSecond,WeekOfYear,DayOfYear,WeekDay,ServerID,PrinterID,GroupID,");
            strSql01.Append("UserID,ImgFileName,RawFileName,UserFullName,SiteCode,TransFlag,TransDttm,AuditBy,AuditIP,AuditTime,ProjectID,ProjectName,VirtualGroupID,VirtualGroupName,LogType,FunctionJobId,FunctionGuid,");
            strSql01.Append("MonoPages,ColorPages,PapersPrinted ");
            strSql01.Append(",Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            strSql01.Append("FROM PrintLogs ");
            // objType is validated because it becomes a column name in the text; an invalid name
            // throws ArgumentException before any query runs.
            strSql01.Append(string.Format("WHERE {0}=? ", CheckColumnName(objType)));
            // Inclusive range on SubmitTime, placed after the object-ID test, so its two values
            // are bound after objID.
            strSql01.Append("AND SubmitTime>=? AND SubmitTime<=? ");
            // Newest first, so the one row kept is the latest submission inside the range.
            strSql01.Append("ORDER BY SubmitTime DESC ");
            // LIMIT 0,1 keeps one row; ties on SubmitTime are not ordered further.
            strSql01.Append("LIMIT 0,1 ");
            // Three positional parameters in marker order: the object ID, then start, then end.
            // Reordering the WHERE conditions would require reordering this list.
            List<OdbcParameter> paras01 = new List<OdbcParameter>(){
                  new OdbcParameter(string.Format("?{0}", objType), objID) ,
                new OdbcParameter("?SubmitTimeS", start) ,
                  new OdbcParameter("?SubmitTimeE", end)
            };

            #endregion

            // Stays null when no row matches within the range.
            PrintLogsEntity result = null;

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The parameter array follows marker order.
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql01.ToString(),
                    paras01.ToArray());
                // Reads at most one row.
                if (dr.Read())
                {
                    // Assigns straight to result, with the same ordinal mapping as the other
                    // readers.
                    result = new PrintLogsEntity()
                    {
                        JobID = dr.GetInt32(0),
                        PrinterIndex = dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
                        PrinterName = dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                        PrinterPort = dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        PrinterServer = dr.IsDBNull(4) ? string.Empty : dr.GetString(4),
                        PrinterShare = dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        Computer = dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
                        User = dr.IsDBNull(7) ? string.Empty : dr.GetString(7),
                        GroupName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8),
                        IP = dr.IsDBNull(9) ? string.Empty : dr.GetString(9),
                        MAC = dr.IsDBNull(10) ? string.Empty : dr.GetString(10),
                        Document = dr.IsDBNull(11) ? string.Empty : dr.GetString(11),
                        TotalBytes = dr.IsDBNull(12) ? 0 : Convert.ToDecimal(dr.GetValue(12)),
                        TotalPages = dr.IsDBNull(13) ? 0 : Convert.ToDecimal(dr.GetValue(13)),
                        BytesPrinted = dr.IsDBNull(14) ? 0 : Convert.ToDecimal(dr.GetValue(14)),
                        PagesPrinted = dr.IsDBNull(15) ? 0 : Convert.ToDecimal(dr.GetValue(15)),
                        Copies = dr.IsDBNull(16) ? 0 : Convert.ToDecimal(dr.GetValue(16)),
                        NotifyName = dr.IsDBNull(17) ? string.Empty : dr.GetString(17),
                        DataType = dr.IsDBNull(18) ? string.Empty : dr.GetString(18),
                        PrintProcessor = dr.IsDBNull(19) ? string.Empty : dr.GetString(19),
                        Parameters = dr.IsDBNull(20) ? string.Empty : dr.GetString(20),
                        DriverName = dr.IsDBNull(21) ? string.Empty : dr.GetString(21),
                        Priority = dr.IsDBNull(22) ? 0 : dr.GetInt32(22),
                        Position = dr.IsDBNull(23) ? 0 : dr.GetInt32(23),
                        StartTime = dr.IsDBNull(24) ? 0 : dr.GetInt32(24),
                        UntilTime = dr.IsDBNull(25) ? 0 : dr.GetInt32(25),
                        SubmitTime = dr.IsDBNull(26) ? new DateTime(1900, 1, 1) : dr.GetDateTime(26),
                        Orientation = dr.IsDBNull(27) ? string.Empty : dr.GetString(27),
                        PaperSize = dr.IsDBNull(28) ? string.Empty : dr.GetString(28),
                        Color = dr.IsDBNull(29) ? string.Empty : dr.GetString(29),
                        Duplex = dr.IsDBNull(30) ? string.Empty : dr.GetString(30),
                        Status = dr.IsDBNull(31) ? string.Empty : dr.GetString(31),
                        UnitCost = dr.IsDBNull(32) ? 0 : Convert.ToDecimal(dr.GetValue(32)),
                        TotalCost = dr.IsDBNull(33) ? 0 : Convert.ToDecimal(dr.GetValue(33)),
                        ResultCode = dr.IsDBNull(34) ? string.Empty : dr.GetString(34),
                        ResultDesc = dr.IsDBNull(35) ? string.Empty : dr.GetString(35),
                        FileType = dr.IsDBNull(36) ? string.Empty : dr.GetString(36),
                        AppType = dr.IsDBNull(37) ? string.Empty : dr.GetString(37),
                        LogYear = dr.IsDBNull(38) ? 0 : dr.GetInt32(38),
                        LogQuarter = dr.IsDBNull(39) ? 0 : dr.GetInt32(39),
                        LogMonth = dr.IsDBNull(40) ? 0 : dr.GetInt32(40),
                        LogDay = dr.IsDBNull(41) ? 0 : dr.GetInt32(41),
                        LogHour = dr.IsDBNull(42) ? 0 : dr.GetInt32(42),
                        LogMinute = dr.IsDBNull(43) ? 0 : dr.GetInt32(43),
                        LogSecond = dr.IsDBNull(44) ? 0 : dr.GetInt32(44),
                        WeekOfYear = dr.IsDBNull(45) ? 0 : dr.GetInt32(45),
                        DayOfYear = dr.IsDBNull(46) ? 0 : dr.GetInt32(46),
                        WeekDay = dr.IsDBNull(47) ? 0 : dr.GetInt32(47),
                        ServerID = dr.IsDBNull(48) ? 0 : dr.GetInt32(48),
                        PrinterID = dr.IsDBNull(49) ? 0 : dr.GetInt32(49),
                        GroupID = dr.IsDBNull(50) ? 0 : dr.GetInt32(50),
                        UserID = dr.IsDBNull(51) ? 0 : dr.GetInt32(51),
                        ImgFileName = dr.IsDBNull(52) ? string.Empty : dr.GetString(52),
                        RawFileName = dr.IsDBNull(53) ? string.Empty : dr.GetString(53),
                        UserFullName = dr.IsDBNull(54) ? string.Empty : dr.GetString(54),
                        SiteCode = dr.IsDBNull(55) ? string.Empty : dr.GetString(55),
                        TransFlag = dr.IsDBNull(56) ? string.Empty : dr.GetString(56),
                        TransDttm = dr.IsDBNull(57) ? new DateTime(1900, 1, 1) : dr.GetDateTime(57),
                        AuditBy = dr.IsDBNull(58) ? string.Empty : dr.GetString(58),
                        AuditIP = dr.IsDBNull(59) ? string.Empty : dr.GetString(59),
                        AuditTime = dr.IsDBNull(60) ? new DateTime(1900, 1, 1) : dr.GetDateTime(60),
                        ProjectID = dr.IsDBNull(61) ? string.Empty : dr.GetString(61),
                        ProjectName = dr.IsDBNull(62) ? string.Empty : dr.GetString(62),
                        VirtualGroupID = dr.IsDBNull(63) ? string.Empty : dr.GetString(63),
                        VirtualGroupName = dr.IsDBNull(64) ? string.Empty : dr.GetString(64),
                        LogType = dr.IsDBNull(65) ? string.Empty : dr.GetString(65),
                        FunctionJobId = dr.IsDBNull(66) ? string.Empty : dr.GetString(66),
                        FunctionGuid = dr.IsDBNull(67) ? string.Empty : dr.GetString(67),
                        MonoPages = dr.IsDBNull(68) ? 0 : dr.GetInt32(68),
                        ColorPages = dr.IsDBNull(69) ? 0 : dr.GetInt32(69),
                        PapersPrinted = dr.IsDBNull(70) ? 0 : dr.GetInt32(70),
                        Uda01 = dr.IsDBNull(71) ? string.Empty : dr.GetString(71),
                        Uda02 = dr.IsDBNull(72) ? string.Empty : dr.GetString(72),
                        Uda03 = dr.IsDBNull(73) ? string.Empty : dr.GetString(73),
                        Uda04 = dr.IsDBNull(74) ? string.Empty : dr.GetString(74),
                        Uda05 = dr.IsDBNull(75) ? string.Empty : dr.GetString(75),
                        Uda06 = dr.IsDBNull(76) ? string.Empty : dr.GetString(76),
                        Uda07 = dr.IsDBNull(77) ? string.Empty : dr.GetString(77),
                        Uda08 = dr.IsDBNull(78) ? string.Empty : dr.GetString(78),
                        Uda09 = dr.IsDBNull(79) ? string.Empty : dr.GetString(79),
                        Uda10 = dr.IsDBNull(80) ? string.Empty : dr.GetString(80)
                    };
                }
            }

            // Null means no log for that object within the range.
            return result;
        }

        /// <summary>
        /// Guards names that are written into SQL text, where a parameter cannot stand in. It
        /// accepts a non-empty string made only of letters, digits and underscores; for example,
        /// PrinterID and Uda01 pass, while p.UserID or Total Cost throw. The name is returned
        /// unchanged, so its spelling must already match the table.
        /// </summary>
        private static string CheckColumnName(string name)
        {
            // Checks null and empty first, because All would throw on null and would return true
            // for an empty string. char.IsLetterOrDigit also accepts non-Latin letters and digits.
            if (string.IsNullOrEmpty(name) || !name.All(c => char.IsLetterOrDigit(c) || c == '_'))
            {
                // Callers do not catch this, so the whole call fails with ArgumentException before
                // its query is sent.
                throw new ArgumentException("Invalid column name: " + name);
            }
            // Returned as given, with no quoting or case change.
            return name;
        }

        /// <summary>
        /// Accepts ASC or DESC in any letter case and also lets null and empty through. The
        /// original string is returned, so asc stays asc in the SQL, which means the same as ASC
        /// because SQL keywords are case-insensitive.
        /// </summary>
        private static string CheckSortDirection(string direction)
        {
            // Only a non-empty value that is neither ASC nor DESC fails; surrounding spaces, as in
            // ' DESC', count as invalid.
            if (!string.IsNullOrEmpty(direction)
                && !string.Equals(direction, "ASC", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(direction, "DESC", StringComparison.OrdinalIgnoreCase))
            {
                // Thrown before any connection is created, since callers validate while building
                // the SQL.
                throw new ArgumentException("Invalid sort direction: " + direction);
            }
            // A null direction comes back as null, which string.Format and StringBuilder.Append
            // write as nothing, leaving the database's ascending default.
            return direction;
        }
    }
}
