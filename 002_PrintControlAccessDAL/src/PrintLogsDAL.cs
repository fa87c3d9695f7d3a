/*
 * Reads, writes and totals rows of the PrintLogs table through OleDb, in Access SQL (TOP,
 * bracketed names, #date# literals, positional parameters). Every reader sends the same 81-column
 * select list and builds a PrintLogsEntity from ordinals 0 to 80, so the select text and the
 * mapping must change together in every copy. Readers that take List<Param> turn each Param into
 * an AND clause after a WHERE 1=1 anchor, and bound values are matched to placeholders only by
 * their order. Most methods create their own OleDbConnection from OleDbHelper.ConnStr inside a
 * using block. One insert overload runs on a connection the caller owns, and the two summary
 * queries hand the connection string itself to OleDbHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using PrintControl.DAL;
using PrintControl.Entity;
using PrintControl.Common.DataStructure;
using System.Data.Common;
using System.Globalization;

namespace PrintControl.AccessDAL
{
    /// <summary>
    /// PrintLogs数据访问
    /// </summary>
    public class PrintLogsDAL : IPrintLogsDAL
    {
        /// <summary>
        /// 获取PrintLogs
        /// </summary>
        /// <returns>PrintLogsEntity集合</returns>
        public List<PrintLogsEntity> GetPrintLogs()
        {
            // Builds the shared select list with no WHERE clause, so the whole table is loaded
            // into memory as one list. The column order in these appends sets the ordinals 0 to 80
            // read below. A column added, removed or moved here must be changed in the same place
            // in the mapping, and in every other copy of this list in the file, or values land in
            // the wrong properties or the typed getters throw.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT [JobID],[PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],");
            cmd.Append("[Copies],[NotifyName],[DataType],[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],[PaperSize],[Color],[Duplex],[Status],[UnitCost],");
            cmd.Append("[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],[GroupID],");
            cmd.Append("[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            cmd.Append("[MonoPages],[ColorPages],[PapersPrinted] ");
            // The ten Uda text columns come last, at ordinals 71 to 80. The leading comma joins
            // them to PapersPrinted at ordinal 70, and the trailing space keeps FROM apart from
            // the last name.
            cmd.Append(",[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10] ");
            cmd.Append("FROM [PrintLogs] ");
            // The list is created before the query runs, so an empty table returns an empty list
            // and not null.
            List<PrintLogsEntity> printLogsEntityList = new List<PrintLogsEntity>();
            // The connection is disposed when this block ends, and a reader cannot be read after
            // its connection is closed. Every row is therefore turned into an entity inside the
            // block. The finished entities are plain objects and keep working after the connection
            // is gone.
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // OleDbHelper runs the text command on this connection and returns a forward-only
                // reader, so each row is seen once. With no ORDER BY, rows come in whatever order
                // the provider yields them.
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString());
                while (reader.Read())
                {
                    // Each property is read by ordinal, not by column name. Every column except
                    // JobID is first tested with IsDBNull and falls back to string.Empty, 0 or the
                    // fixed default date. JobID at ordinal 0 is read with no null check and is
                    // taken as always present. The five count columns and the two costs are read
                    // with GetDouble and converted to decimal, so these columns must hold Double
                    // values, because a typed getter throws InvalidCastException for another
                    // stored type. Integer columns likewise must suit GetInt32.
                    PrintLogsEntity printLogsEntity = new PrintLogsEntity
                    {
                        JobID = reader.GetInt32(0),
                        PrinterIndex = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1)),
                        PrinterName = (reader.IsDBNull(2) ? string.Empty : reader.GetString(2)),
                        PrinterPort = (reader.IsDBNull(3) ? string.Empty : reader.GetString(3)),
                        PrinterServer = (reader.IsDBNull(4) ? string.Empty : reader.GetString(4)),
                        PrinterShare = (reader.IsDBNull(5) ? string.Empty : reader.GetString(5)),
                        Computer = (reader.IsDBNull(6) ? string.Empty : reader.GetString(6)),
                        User = (reader.IsDBNull(7) ? string.Empty : reader.GetString(7)),
                        GroupName = (reader.IsDBNull(8) ? string.Empty : reader.GetString(8)),
                        IP = (reader.IsDBNull(9) ? string.Empty : reader.GetString(9)),
                        MAC = (reader.IsDBNull(10) ? string.Empty : reader.GetString(10)),
                        Document = (reader.IsDBNull(11) ? string.Empty : reader.GetString(11)),
                        TotalBytes = (reader.IsDBNull(12) ? 0 : Convert.ToDecimal(reader.GetDouble(12))),
                        TotalPages = (reader.IsDBNull(13) ? 0 : Convert.ToDecimal(reader.GetDouble(13))),
                        BytesPrinted = (reader.IsDBNull(14) ? 0 : Convert.ToDecimal(reader.GetDouble(14))),
                        PagesPrinted = (reader.IsDBNull(15) ? 0 : Convert.ToDecimal(reader.GetDouble(15))),
                        Copies = (reader.IsDBNull(16) ? 0 : Convert.ToDecimal(reader.GetDouble(16))),
                        NotifyName = (reader.IsDBNull(17) ? string.Empty : reader.GetString(17)),
                        DataType = (reader.IsDBNull(18) ? string.Empty : reader.GetString(18)),
                        PrintProcessor = (reader.IsDBNull(19) ? string.Empty : reader.GetString(19)),
                        Parameters = (reader.IsDBNull(20) ? string.Empty : reader.GetString(20)),
                        DriverName = (reader.IsDBNull(21) ? string.Empty : reader.GetString(21)),
                        Priority = (reader.IsDBNull(22) ? 0 : reader.GetInt32(22)),
                        Position = (reader.IsDBNull(23) ? 0 : reader.GetInt32(23)),
                        StartTime = (reader.IsDBNull(24) ? 0 : reader.GetInt32(24)),
                        UntilTime = (reader.IsDBNull(25) ? 0 : reader.GetInt32(25)),
                        SubmitTime = (reader.IsDBNull(26) ? new DateTime(1900, 1, 1) : reader.GetDateTime(26)),
                        Orientation = (reader.IsDBNull(27) ? string.Empty : reader.GetString(27)),
                        PaperSize = (reader.IsDBNull(28) ? string.Empty : reader.GetString(28)),
                        Color = (reader.IsDBNull(29) ? string.Empty : reader.GetString(29)),
                        Duplex = (reader.IsDBNull(30) ? string.Empty : reader.GetString(30)),
                        Status = (reader.IsDBNull(31) ? string.Empty : reader.GetString(31)),
                        UnitCost = (reader.IsDBNull(32) ? 0 : Convert.ToDecimal(reader.GetDouble(32))),
                        TotalCost = (reader.IsDBNull(33) ? 0 : Convert.ToDecimal(reader.GetDouble(33))),
                        ResultCode = (reader.IsDBNull(34) ? string.Empty : reader.GetString(34)),
                        ResultDesc = (reader.IsDBNull(35) ? string.Empty : reader.GetString(35)),
                        FileType = (reader.IsDBNull(36) ? string.Empty : reader.GetString(36)),
                        AppType = (reader.IsDBNull(37) ? string.Empty : reader.GetString(37)),
                        LogYear = (reader.IsDBNull(38) ? 0 : reader.GetInt32(38)),
                        LogQuarter = (reader.IsDBNull(39) ? 0 : reader.GetInt32(39)),
                        LogMonth = (reader.IsDBNull(40) ? 0 : reader.GetInt32(40)),
                        LogDay = (reader.IsDBNull(41) ? 0 : reader.GetInt32(41)),
                        LogHour = (reader.IsDBNull(42) ? 0 : reader.GetInt32(42)),
                        LogMinute = (reader.IsDBNull(43) ? 0 : reader.GetInt32(43)),
                        LogSecond = (reader.IsDBNull(44) ? 0 : reader.GetInt32(44)),
                        WeekOfYear = (reader.IsDBNull(45) ? 0 : reader.GetInt32(45)),
                        DayOfYear = (reader.IsDBNull(46) ? 0 : reader.GetInt32(46)),
                        WeekDay = (reader.IsDBNull(47) ? 0 : reader.GetInt32(47)),
                        ServerID = (reader.IsDBNull(48) ? 0 : reader.GetInt32(48)),
                        PrinterID = (reader.IsDBNull(49) ? 0 : reader.GetInt32(49)),
                        GroupID = (reader.IsDBNull(50) ? 0 : reader.GetInt32(50)),
                        UserID = (reader.IsDBNull(51) ? 0 : reader.GetInt32(51)),
                        ImgFileName = (reader.IsDBNull(52) ? string.Empty : reader.GetString(52)),
                        RawFileName = (reader.IsDBNull(53) ? string.Empty : reader.GetString(53)),
                        UserFullName = (reader.IsDBNull(54) ? string.Empty : reader.GetString(54)),
                        SiteCode = (reader.IsDBNull(55) ? string.Empty : reader.GetString(55)),
                        TransFlag = (reader.IsDBNull(56) ? string.Empty : reader.GetString(56)),
                        TransDttm = (reader.IsDBNull(57) ? new DateTime(1900, 1, 1) : reader.GetDateTime(57)),
                        AuditBy = (reader.IsDBNull(58) ? string.Empty : reader.GetString(58)),
                        AuditIP = (reader.IsDBNull(59) ? string.Empty : reader.GetString(59)),
                        AuditTime = (reader.IsDBNull(60) ? new DateTime(1900, 1, 1) : reader.GetDateTime(60)),
                        ProjectID = (reader.IsDBNull(61) ? string.Empty : reader.GetString(61)),
                        ProjectName = (reader.IsDBNull(62) ? string.Empty : reader.GetString(62)),
                        VirtualGroupID = (reader.IsDBNull(63) ? string.Empty : reader.GetString(63)),
                        VirtualGroupName = (reader.IsDBNull(64) ? string.Empty : reader.GetString(64)),
                        LogType = (reader.IsDBNull(65) ? string.Empty : reader.GetString(65)),
                        FunctionJobId = (reader.IsDBNull(66) ? string.Empty : reader.GetString(66)),
                        FunctionGuid = (reader.IsDBNull(67) ? string.Empty : reader.GetString(67)),
                        MonoPages = (reader.IsDBNull(68) ? 0 : reader.GetInt32(68)),
                        ColorPages = (reader.IsDBNull(69) ? 0 : reader.GetInt32(69)),
                        PapersPrinted = (reader.IsDBNull(70) ? 0 : reader.GetInt32(70)),
                        Uda01 = (reader.IsDBNull(71) ? string.Empty : reader.GetString(71)),
                        Uda02 = (reader.IsDBNull(72) ? string.Empty : reader.GetString(72)),
                        Uda03 = (reader.IsDBNull(73) ? string.Empty : reader.GetString(73)),
                        Uda04 = (reader.IsDBNull(74) ? string.Empty : reader.GetString(74)),
                        Uda05 = (reader.IsDBNull(75) ? string.Empty : reader.GetString(75)),
                        Uda06 = (reader.IsDBNull(76) ? string.Empty : reader.GetString(76)),
                        Uda07 = (reader.IsDBNull(77) ? string.Empty : reader.GetString(77)),
                        Uda08 = (reader.IsDBNull(78) ? string.Empty : reader.GetString(78)),
                        Uda09 = (reader.IsDBNull(79) ? string.Empty : reader.GetString(79)),
                        Uda10 = (reader.IsDBNull(80) ? string.Empty : reader.GetString(80))
                    };
                    // Rows are added in reader order. Nothing here removes duplicates, so each row
                    // read becomes one entity.
                    printLogsEntityList.Add(printLogsEntity);
                }
            }
            // Returned after the using block has disposed the connection. The entities hold only
            // copied values, so the list stays usable.
            return (printLogsEntityList);
        }

        /// <summary>
        /// 获取PrintLogs
        /// </summary>
        /// <returns>PrintLogsEntity集合</returns>
        public List<PrintLogsEntity> GetPrintLogs(DateTime start, DateTime end)
        {
            // Uses the same select list as the unfiltered reader, with a SubmitTime window added.
            // Both bounds are inclusive, so a row stamped exactly at end is returned. The time
            // parts of start and end are used as passed, unlike the ranged
            // GetPrintLogsLatestByObjectID, which widens its bounds to whole days.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT [JobID],[PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],");
            cmd.Append("[Copies],[NotifyName],[DataType],[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],[PaperSize],[Color],[Duplex],[Status],[UnitCost],");
            cmd.Append("[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],[GroupID],");
            cmd.Append("[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            cmd.Append("[MonoPages],[ColorPages],[PapersPrinted] ");
            cmd.Append(",[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10] ");
            cmd.Append("FROM [PrintLogs] ");
            // @Start comes before @End in the text, and the parameter list below keeps that order.
            // OleDb text commands bind values by position and do not match them by name.
            cmd.Append("WHERE [SubmitTime]>=@Start AND [SubmitTime]<=@End ");
            // Both values are sent as OleDbType.Date. If start is later than end no row can
            // satisfy both tests, and an empty list comes back without an error.
            List<OleDbParameter> paras = new List<OleDbParameter>()
            {
                new OleDbParameter("@Start",start){ OleDbType=OleDbType.Date},
                new OleDbParameter("@End",end){ OleDbType=OleDbType.Date}
            };

            List<PrintLogsEntity> printLogsEntityList = new List<PrintLogsEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The two parameters are passed as an array in list order, which is the order
                // their placeholders appear in the text.
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(),paras.ToArray());
                while (reader.Read())
                {
                    // The mapping is the same as in the unfiltered reader. SubmitTime at ordinal
                    // 26 is the column the WHERE clause tests. A row with a null SubmitTime cannot
                    // appear here, because a null compared with >= or <= is unknown in SQL and the
                    // row is filtered out, so the null fallback never applies in this method.
                    PrintLogsEntity printLogsEntity = new PrintLogsEntity
                    {
                        JobID = reader.GetInt32(0),
                        PrinterIndex = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1)),
                        PrinterName = (reader.IsDBNull(2) ? string.Empty : reader.GetString(2)),
                        PrinterPort = (reader.IsDBNull(3) ? string.Empty : reader.GetString(3)),
                        PrinterServer = (reader.IsDBNull(4) ? string.Empty : reader.GetString(4)),
                        PrinterShare = (reader.IsDBNull(5) ? string.Empty : reader.GetString(5)),
                        Computer = (reader.IsDBNull(6) ? string.Empty : reader.GetString(6)),
                        User = (reader.IsDBNull(7) ? string.Empty : reader.GetString(7)),
                        GroupName = (reader.IsDBNull(8) ? string.Empty : reader.GetString(8)),
                        IP = (reader.IsDBNull(9) ? string.Empty : reader.GetString(9)),
                        MAC = (reader.IsDBNull(10) ? string.Empty : reader.GetString(10)),
                        Document = (reader.IsDBNull(11) ? string.Empty : reader.GetString(11)),
                        TotalBytes = (reader.IsDBNull(12) ? 0 : Convert.ToDecimal(reader.GetDouble(12))),
                        TotalPages = (reader.IsDBNull(13) ? 0 : Convert.ToDecimal(reader.GetDouble(13))),
                        BytesPrinted = (reader.IsDBNull(14) ? 0 : Convert.ToDecimal(reader.GetDouble(14))),
                        PagesPrinted = (reader.IsDBNull(15) ? 0 : Convert.ToDecimal(reader.GetDouble(15))),
                        Copies = (reader.IsDBNull(16) ? 0 : Convert.ToDecimal(reader.GetDouble(16))),
                        NotifyName = (reader.IsDBNull(17) ? string.Empty : reader.GetString(17)),
                        DataType = (reader.IsDBNull(18) ? string.Empty : reader.GetString(18)),
                        PrintProcessor = (reader.IsDBNull(19) ? string.Empty : reader.GetString(19)),
                        Parameters = (reader.IsDBNull(20) ? string.Empty : reader.GetString(20)),
                        DriverName = (reader.IsDBNull(21) ? string.Empty : reader.GetString(21)),
                        Priority = (reader.IsDBNull(22) ? 0 : reader.GetInt32(22)),
                        Position = (reader.IsDBNull(23) ? 0 : reader.GetInt32(23)),
                        StartTime = (reader.IsDBNull(24) ? 0 : reader.GetInt32(24)),
                        UntilTime = (reader.IsDBNull(25) ? 0 : reader.GetInt32(25)),
                        SubmitTime = (reader.IsDBNull(26) ? new DateTime(1900, 1, 1) : reader.GetDateTime(26)),
                        Orientation = (reader.IsDBNull(27) ? string.Empty : reader.GetString(27)),
                        PaperSize = (reader.IsDBNull(28) ? string.Empty : reader.GetString(28)),
                        Color = (reader.IsDBNull(29) ? string.Empty : reader.GetString(29)),
                        Duplex = (reader.IsDBNull(30) ? string.Empty : reader.GetString(30)),
                        Status = (reader.IsDBNull(31) ? string.Empty : reader.GetString(31)),
                        UnitCost = (reader.IsDBNull(32) ? 0 : Convert.ToDecimal(reader.GetDouble(32))),
                        TotalCost = (reader.IsDBNull(33) ? 0 : Convert.ToDecimal(reader.GetDouble(33))),
                        ResultCode = (reader.IsDBNull(34) ? string.Empty : reader.GetString(34)),
                        ResultDesc = (reader.IsDBNull(35) ? string.Empty : reader.GetString(35)),
                        FileType = (reader.IsDBNull(36) ? string.Empty : reader.GetString(36)),
                        AppType = (reader.IsDBNull(37) ? string.Empty : reader.GetString(37)),
                        LogYear = (reader.IsDBNull(38) ? 0 : reader.GetInt32(38)),
                        LogQuarter = (reader.IsDBNull(39) ? 0 : reader.GetInt32(39)),
                        LogMonth = (reader.IsDBNull(40) ? 0 : reader.GetInt32(40)),
                        LogDay = (reader.IsDBNull(41) ? 0 : reader.GetInt32(41)),
                        LogHour = (reader.IsDBNull(42) ? 0 : reader.GetInt32(42)),
                        LogMinute = (reader.IsDBNull(43) ? 0 : reader.GetInt32(43)),
                        LogSecond = (reader.IsDBNull(44) ? 0 : reader.GetInt32(44)),
                        WeekOfYear = (reader.IsDBNull(45) ? 0 : reader.GetInt32(45)),
                        DayOfYear = (reader.IsDBNull(46) ? 0 : reader.GetInt32(46)),
                        WeekDay = (reader.IsDBNull(47) ? 0 : reader.GetInt32(47)),
                        ServerID = (reader.IsDBNull(48) ? 0 : reader.GetInt32(48)),
                        PrinterID = (reader.IsDBNull(49) ? 0 : reader.GetInt32(49)),
                        GroupID = (reader.IsDBNull(50) ? 0 : reader.GetInt32(50)),
                        UserID = (reader.IsDBNull(51) ? 0 : reader.GetInt32(51)),
                        ImgFileName = (reader.IsDBNull(52) ? string.Empty : reader.GetString(52)),
                        RawFileName = (reader.IsDBNull(53) ? string.Empty : reader.GetString(53)),
                        UserFullName = (reader.IsDBNull(54) ? string.Empty : reader.GetString(54)),
                        SiteCode = (reader.IsDBNull(55) ? string.Empty : reader.GetString(55)),
                        TransFlag = (reader.IsDBNull(56) ? string.Empty : reader.GetString(56)),
                        TransDttm = (reader.IsDBNull(57) ? new DateTime(1900, 1, 1) : reader.GetDateTime(57)),
                        AuditBy = (reader.IsDBNull(58) ? string.Empty : reader.GetString(58)),
                        AuditIP = (reader.IsDBNull(59) ? string.Empty : reader.GetString(59)),
                        AuditTime = (reader.IsDBNull(60) ? new DateTime(1900, 1, 1) : reader.GetDateTime(60)),
                        ProjectID = (reader.IsDBNull(61) ? string.Empty : reader.GetString(61)),
                        ProjectName = (reader.IsDBNull(62) ? string.Empty : reader.GetString(62)),
                        VirtualGroupID = (reader.IsDBNull(63) ? string.Empty : reader.GetString(63)),
                        VirtualGroupName = (reader.IsDBNull(64) ? string.Empty : reader.GetString(64)),
                        LogType = (reader.IsDBNull(65) ? string.Empty : reader.GetString(65)),
                        FunctionJobId = (reader.IsDBNull(66) ? string.Empty : reader.GetString(66)),
                        FunctionGuid = (reader.IsDBNull(67) ? string.Empty : reader.GetString(67)),
                        MonoPages = (reader.IsDBNull(68) ? 0 : reader.GetInt32(68)),
                        ColorPages = (reader.IsDBNull(69) ? 0 : reader.GetInt32(69)),
                        PapersPrinted = (reader.IsDBNull(70) ? 0 : reader.GetInt32(70)),
                        Uda01 = (reader.IsDBNull(71) ? string.Empty : reader.GetString(71)),
                        Uda02 = (reader.IsDBNull(72) ? string.Empty : reader.GetString(72)),
                        Uda03 = (reader.IsDBNull(73) ? string.Empty : reader.GetString(73)),
                        Uda04 = (reader.IsDBNull(74) ? string.Empty : reader.GetString(74)),
                        Uda05 = (reader.IsDBNull(75) ? string.Empty : reader.GetString(75)),
                        Uda06 = (reader.IsDBNull(76) ? string.Empty : reader.GetString(76)),
                        Uda07 = (reader.IsDBNull(77) ? string.Empty : reader.GetString(77)),
                        Uda08 = (reader.IsDBNull(78) ? string.Empty : reader.GetString(78)),
                        Uda09 = (reader.IsDBNull(79) ? string.Empty : reader.GetString(79)),
                        Uda10 = (reader.IsDBNull(80) ? string.Empty : reader.GetString(80))
                    };
                    printLogsEntityList.Add(printLogsEntity);
                }
            }
            // An empty list means no row was submitted inside the window.
            return (printLogsEntityList);
        }
        /// <summary>
        /// 获取PrintLogs
        /// </summary>
        /// <returns>PrintLogsEntity集合</returns>
        public List<PrintLogsEntity> GetPrintLogsByMinJobID(int jobID)
        {
            // Returns every row whose JobID is strictly greater than jobID, so passing the highest
            // JobID already handled yields only rows added since then. For example, jobID 100
            // returns 101 and above but not 100. There is no TOP and no ORDER BY, so the result
            // can be the whole remaining table and its order is not fixed.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT [JobID],[PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],");
            cmd.Append("[Copies],[NotifyName],[DataType],[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],[PaperSize],[Color],[Duplex],[Status],[UnitCost],");
            cmd.Append("[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],[GroupID],");
            cmd.Append("[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            cmd.Append("[MonoPages],[ColorPages],[PapersPrinted] ");
            cmd.Append(",[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10] ");
            cmd.Append("FROM [PrintLogs] ");
            cmd.Append("WHERE [JobID]>@JobID ");
            // The one parameter matches the one @JobID placeholder. It is sent as
            // OleDbType.Numeric, so a jobID of 0 or below returns every row with a positive JobID.
            List<OleDbParameter> paras = new List<OleDbParameter>()
            {
                new OleDbParameter("@JobID",jobID){ OleDbType=OleDbType.Numeric}
            };

            List<PrintLogsEntity> printLogsEntityList = new List<PrintLogsEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // Executed with the single bound value. The reader is consumed inside the using
                // block, before the connection is disposed.
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), paras.ToArray());
                while (reader.Read())
                {
                    // The mapping is the same as in the other readers. Because this query has no
                    // ORDER BY, the last entity in the list need not hold the highest JobID. A
                    // caller that keeps a lower bound for its next call must take the maximum
                    // JobID over the whole list, not the last one.
                    PrintLogsEntity printLogsEntity = new PrintLogsEntity
                    {
                        JobID = reader.GetInt32(0),
                        PrinterIndex = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1)),
                        PrinterName = (reader.IsDBNull(2) ? string.Empty : reader.GetString(2)),
                        PrinterPort = (reader.IsDBNull(3) ? string.Empty : reader.GetString(3)),
                        PrinterServer = (reader.IsDBNull(4) ? string.Empty : reader.GetString(4)),
                        PrinterShare = (reader.IsDBNull(5) ? string.Empty : reader.GetString(5)),
                        Computer = (reader.IsDBNull(6) ? string.Empty : reader.GetString(6)),
                        User = (reader.IsDBNull(7) ? string.Empty : reader.GetString(7)),
                        GroupName = (reader.IsDBNull(8) ? string.Empty : reader.GetString(8)),
                        IP = (reader.IsDBNull(9) ? string.Empty : reader.GetString(9)),
                        MAC = (reader.IsDBNull(10) ? string.Empty : reader.GetString(10)),
                        Document = (reader.IsDBNull(11) ? string.Empty : reader.GetString(11)),
                        TotalBytes = (reader.IsDBNull(12) ? 0 : Convert.ToDecimal(reader.GetDouble(12))),
                        TotalPages = (reader.IsDBNull(13) ? 0 : Convert.ToDecimal(reader.GetDouble(13))),
                        BytesPrinted = (reader.IsDBNull(14) ? 0 : Convert.ToDecimal(reader.GetDouble(14))),
                        PagesPrinted = (reader.IsDBNull(15) ? 0 : Convert.ToDecimal(reader.GetDouble(15))),
                        Copies = (reader.IsDBNull(16) ? 0 : Convert.ToDecimal(reader.GetDouble(16))),
                        NotifyName = (reader.IsDBNull(17) ? string.Empty : reader.GetString(17)),
                        DataType = (reader.IsDBNull(18) ? string.Empty : reader.GetString(18)),
                        PrintProcessor = (reader.IsDBNull(19) ? string.Empty : reader.GetString(19)),
                        Parameters = (reader.IsDBNull(20) ? string.Empty : reader.GetString(20)),
                        DriverName = (reader.IsDBNull(21) ? string.Empty : reader.GetString(21)),
                        Priority = (reader.IsDBNull(22) ? 0 : reader.GetInt32(22)),
                        Position = (reader.IsDBNull(23) ? 0 : reader.GetInt32(23)),
                        StartTime = (reader.IsDBNull(24) ? 0 : reader.GetInt32(24)),
                        UntilTime = (reader.IsDBNull(25) ? 0 : reader.GetInt32(25)),
                        SubmitTime = (reader.IsDBNull(26) ? new DateTime(1900, 1, 1) : reader.GetDateTime(26)),
                        Orientation = (reader.IsDBNull(27) ? string.Empty : reader.GetString(27)),
                        PaperSize = (reader.IsDBNull(28) ? string.Empty : reader.GetString(28)),
                        Color = (reader.IsDBNull(29) ? string.Empty : reader.GetString(29)),
                        Duplex = (reader.IsDBNull(30) ? string.Empty : reader.GetString(30)),
                        Status = (reader.IsDBNull(31) ? string.Empty : reader.GetString(31)),
                        UnitCost = (reader.IsDBNull(32) ? 0 : Convert.ToDecimal(reader.GetDouble(32))),
                        TotalCost = (reader.IsDBNull(33) ? 0 : Convert.ToDecimal(reader.GetDouble(33))),
                        ResultCode = (reader.IsDBNull(34) ? string.Empty : reader.GetString(34)),
                        ResultDesc = (reader.IsDBNull(35) ? string.Empty : reader.GetString(35)),
                        FileType = (reader.IsDBNull(36) ? string.Empty : reader.GetString(36)),
                        AppType = (reader.IsDBNull(37) ? string.Empty : reader.GetString(37)),
                        LogYear = (reader.IsDBNull(38) ? 0 : reader.GetInt32(38)),
                        LogQuarter = (reader.IsDBNull(39) ? 0 : reader.GetInt32(39)),
                        LogMonth = (reader.IsDBNull(40) ? 0 : reader.GetInt32(40)),
                        LogDay = (reader.IsDBNull(41) ? 0 : reader.GetInt32(41)),
                        LogHour = (reader.IsDBNull(42) ? 0 : reader.GetInt32(42)),
                        LogMinute = (reader.IsDBNull(43) ? 0 : reader.GetInt32(43)),
                        LogSecond = (reader.IsDBNull(44) ? 0 : reader.GetInt32(44)),
                        WeekOfYear = (reader.IsDBNull(45) ? 0 : reader.GetInt32(45)),
                        DayOfYear = (reader.IsDBNull(46) ? 0 : reader.GetInt32(46)),
                        WeekDay = (reader.IsDBNull(47) ? 0 : reader.GetInt32(47)),
                        ServerID = (reader.IsDBNull(48) ? 0 : reader.GetInt32(48)),
                        PrinterID = (reader.IsDBNull(49) ? 0 : reader.GetInt32(49)),
                        GroupID = (reader.IsDBNull(50) ? 0 : reader.GetInt32(50)),
                        UserID = (reader.IsDBNull(51) ? 0 : reader.GetInt32(51)),
                        ImgFileName = (reader.IsDBNull(52) ? string.Empty : reader.GetString(52)),
                        RawFileName = (reader.IsDBNull(53) ? string.Empty : reader.GetString(53)),
                        UserFullName = (reader.IsDBNull(54) ? string.Empty : reader.GetString(54)),
                        SiteCode = (reader.IsDBNull(55) ? string.Empty : reader.GetString(55)),
                        TransFlag = (reader.IsDBNull(56) ? string.Empty : reader.GetString(56)),
                        TransDttm = (reader.IsDBNull(57) ? new DateTime(1900, 1, 1) : reader.GetDateTime(57)),
                        AuditBy = (reader.IsDBNull(58) ? string.Empty : reader.GetString(58)),
                        AuditIP = (reader.IsDBNull(59) ? string.Empty : reader.GetString(59)),
                        AuditTime = (reader.IsDBNull(60) ? new DateTime(1900, 1, 1) : reader.GetDateTime(60)),
                        ProjectID = (reader.IsDBNull(61) ? string.Empty : reader.GetString(61)),
                        ProjectName = (reader.IsDBNull(62) ? string.Empty : reader.GetString(62)),
                        VirtualGroupID = (reader.IsDBNull(63) ? string.Empty : reader.GetString(63)),
                        VirtualGroupName = (reader.IsDBNull(64) ? string.Empty : reader.GetString(64)),
                        LogType = (reader.IsDBNull(65) ? string.Empty : reader.GetString(65)),
                        FunctionJobId = (reader.IsDBNull(66) ? string.Empty : reader.GetString(66)),
                        FunctionGuid = (reader.IsDBNull(67) ? string.Empty : reader.GetString(67)),
                        MonoPages = (reader.IsDBNull(68) ? 0 : reader.GetInt32(68)),
                        ColorPages = (reader.IsDBNull(69) ? 0 : reader.GetInt32(69)),
                        PapersPrinted = (reader.IsDBNull(70) ? 0 : reader.GetInt32(70)),
                        Uda01 = (reader.IsDBNull(71) ? string.Empty : reader.GetString(71)),
                        Uda02 = (reader.IsDBNull(72) ? string.Empty : reader.GetString(72)),
                        Uda03 = (reader.IsDBNull(73) ? string.Empty : reader.GetString(73)),
                        Uda04 = (reader.IsDBNull(74) ? string.Empty : reader.GetString(74)),
                        Uda05 = (reader.IsDBNull(75) ? string.Empty : reader.GetString(75)),
                        Uda06 = (reader.IsDBNull(76) ? string.Empty : reader.GetString(76)),
                        Uda07 = (reader.IsDBNull(77) ? string.Empty : reader.GetString(77)),
                        Uda08 = (reader.IsDBNull(78) ? string.Empty : reader.GetString(78)),
                        Uda09 = (reader.IsDBNull(79) ? string.Empty : reader.GetString(79)),
                        Uda10 = (reader.IsDBNull(80) ? string.Empty : reader.GetString(80))
                    };
                    printLogsEntityList.Add(printLogsEntity);
                }
            }
            // An empty list means no row has a JobID above the bound.
            return (printLogsEntityList);
        }

        /// <summary>
        /// 获取PrintLogs
        /// </summary>
        /// <returns>PrintLogsEntity集合</returns>
        public List<PrintLogsEntity> GetPrintLogsByMinJobID(int jobID,int count)
        {
            // The batched form returns at most count rows with JobID above jobID, in ascending
            // JobID order. The last entity therefore holds the highest JobID of the batch and can
            // be passed back as jobID for the next call. For example, with JobIDs 101 to 300
            // present, jobID 100 and count 50 return 101 to 150. The next call with 150 returns
            // 151 to 200, and a call past 300 returns an empty list.
            StringBuilder cmd = new StringBuilder();
            // count is an int, so only its digits are formatted into the TOP clause; the JobID
            // bound is bound as a parameter. count is expected to be a positive number of rows.
            cmd.Append(string.Format("SELECT TOP {0} ",count));
            cmd.Append("[JobID],[PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],");
            cmd.Append("[Copies],[NotifyName],[DataType],[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],[PaperSize],[Color],[Duplex],[Status],[UnitCost],");
            cmd.Append("[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],[GroupID],");
            cmd.Append("[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            cmd.Append("[MonoPages],[ColorPages],[PapersPrinted] ");
            cmd.Append(",[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10] ");
            cmd.Append("FROM [PrintLogs] ");
            // The bound is strict: the row whose JobID equals jobID is not returned again, so the
            // same batch is never read twice when the last JobID is passed back.
            cmd.Append("WHERE [JobID]>@JobID ");
            // ORDER BY is applied before TOP picks its rows. The batch is therefore the lowest
            // JobIDs above the bound, with none skipped between batches.
            cmd.Append("ORDER BY [JobID] ");
            // The one parameter is matched to the one @JobID placeholder by position and sent as
            // OleDbType.Numeric.
            List<OleDbParameter> paras = new List<OleDbParameter>()
            {
                new OleDbParameter("@JobID",jobID){ OleDbType=OleDbType.Numeric}
            };

            List<PrintLogsEntity> printLogsEntityList = new List<PrintLogsEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), paras.ToArray());
                while (reader.Read())
                {
                    // Entities come out in ascending JobID order, so index 0 holds the lowest
                    // JobID of the batch and the last index the highest. Null columns still
                    // receive the same defaults as in the other readers.
                    PrintLogsEntity printLogsEntity = new PrintLogsEntity
                    {
                        JobID = reader.GetInt32(0),
                        PrinterIndex = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1)),
                        PrinterName = (reader.IsDBNull(2) ? string.Empty : reader.GetString(2)),
                        PrinterPort = (reader.IsDBNull(3) ? string.Empty : reader.GetString(3)),
                        PrinterServer = (reader.IsDBNull(4) ? string.Empty : reader.GetString(4)),
                        PrinterShare = (reader.IsDBNull(5) ? string.Empty : reader.GetString(5)),
                        Computer = (reader.IsDBNull(6) ? string.Empty : reader.GetString(6)),
                        User = (reader.IsDBNull(7) ? string.Empty : reader.GetString(7)),
                        GroupName = (reader.IsDBNull(8) ? string.Empty : reader.GetString(8)),
                        IP = (reader.IsDBNull(9) ? string.Empty : reader.GetString(9)),
                        MAC = (reader.IsDBNull(10) ? string.Empty : reader.GetString(10)),
                        Document = (reader.IsDBNull(11) ? string.Empty : reader.GetString(11)),
                        TotalBytes = (reader.IsDBNull(12) ? 0 : Convert.ToDecimal(reader.GetDouble(12))),
                        TotalPages = (reader.IsDBNull(13) ? 0 : Convert.ToDecimal(reader.GetDouble(13))),
                        BytesPrinted = (reader.IsDBNull(14) ? 0 : Convert.ToDecimal(reader.GetDouble(14))),
                        PagesPrinted = (reader.IsDBNull(15) ? 0 : Convert.ToDecimal(reader.GetDouble(15))),
                        Copies = (reader.IsDBNull(16) ? 0 : Convert.ToDecimal(reader.GetDouble(16))),
                        NotifyName = (reader.IsDBNull(17) ? string.Empty : reader.GetString(17)),
                        DataType = (reader.IsDBNull(18) ? string.Empty : reader.GetString(18)),
                        PrintProcessor = (reader.IsDBNull(19) ? string.Empty : reader.GetString(19)),
                        Parameters = (reader.IsDBNull(20) ? string.Empty : reader.GetString(20)),
                        DriverName = (reader.IsDBNull(21) ? string.Empty : reader.GetString(21)),
                        Priority = (reader.IsDBNull(22) ? 0 : reader.GetInt32(22)),
                        Position = (reader.IsDBNull(23) ? 0 : reader.GetInt32(23)),
                        StartTime = (reader.IsDBNull(24) ? 0 : reader.GetInt32(24)),
                        UntilTime = (reader.IsDBNull(25) ? 0 : reader.GetInt32(25)),
                        SubmitTime = (reader.IsDBNull(26) ? new DateTime(1900, 1, 1) : reader.GetDateTime(26)),
                        Orientation = (reader.IsDBNull(27) ? string.Empty : reader.GetString(27)),
                        PaperSize = (reader.IsDBNull(28) ? string.Empty : reader.GetString(28)),
                        Color = (reader.IsDBNull(29) ? string.Empty : reader.GetString(29)),
                        Duplex = (reader.IsDBNull(30) ? string.Empty : reader.GetString(30)),
                        Status = (reader.IsDBNull(31) ? string.Empty : reader.GetString(31)),
                        UnitCost = (reader.IsDBNull(32) ? 0 : Convert.ToDecimal(reader.GetDouble(32))),
                        TotalCost = (reader.IsDBNull(33) ? 0 : Convert.ToDecimal(reader.GetDouble(33))),
                        ResultCode = (reader.IsDBNull(34) ? string.Empty : reader.GetString(34)),
                        ResultDesc = (reader.IsDBNull(35) ? string.Empty : reader.GetString(35)),
                        FileType = (reader.IsDBNull(36) ? string.Empty : reader.GetString(36)),
                        AppType = (reader.IsDBNull(37) ? string.Empty : reader.GetString(37)),
                        LogYear = (reader.IsDBNull(38) ? 0 : reader.GetInt32(38)),
                        LogQuarter = (reader.IsDBNull(39) ? 0 : reader.GetInt32(39)),
                        LogMonth = (reader.IsDBNull(40) ? 0 : reader.GetInt32(40)),
                        LogDay = (reader.IsDBNull(41) ? 0 : reader.GetInt32(41)),
                        LogHour = (reader.IsDBNull(42) ? 0 : reader.GetInt32(42)),
                        LogMinute = (reader.IsDBNull(43) ? 0 : reader.GetInt32(43)),
                        LogSecond = (reader.IsDBNull(44) ? 0 : reader.GetInt32(44)),
                        WeekOfYear = (reader.IsDBNull(45) ? 0 : reader.GetInt32(45)),
                        DayOfYear = (reader.IsDBNull(46) ? 0 : reader.GetInt32(46)),
                        WeekDay = (reader.IsDBNull(47) ? 0 : reader.GetInt32(47)),
                        ServerID = (reader.IsDBNull(48) ? 0 : reader.GetInt32(48)),
                        PrinterID = (reader.IsDBNull(49) ? 0 : reader.GetInt32(49)),
                        GroupID = (reader.IsDBNull(50) ? 0 : reader.GetInt32(50)),
                        UserID = (reader.IsDBNull(51) ? 0 : reader.GetInt32(51)),
                        ImgFileName = (reader.IsDBNull(52) ? string.Empty : reader.GetString(52)),
                        RawFileName = (reader.IsDBNull(53) ? string.Empty : reader.GetString(53)),
                        UserFullName = (reader.IsDBNull(54) ? string.Empty : reader.GetString(54)),
                        SiteCode = (reader.IsDBNull(55) ? string.Empty : reader.GetString(55)),
                        TransFlag = (reader.IsDBNull(56) ? string.Empty : reader.GetString(56)),
                        TransDttm = (reader.IsDBNull(57) ? new DateTime(1900, 1, 1) : reader.GetDateTime(57)),
                        AuditBy = (reader.IsDBNull(58) ? string.Empty : reader.GetString(58)),
                        AuditIP = (reader.IsDBNull(59) ? string.Empty : reader.GetString(59)),
                        AuditTime = (reader.IsDBNull(60) ? new DateTime(1900, 1, 1) : reader.GetDateTime(60)),
                        ProjectID = (reader.IsDBNull(61) ? string.Empty : reader.GetString(61)),
                        ProjectName = (reader.IsDBNull(62) ? string.Empty : reader.GetString(62)),
                        VirtualGroupID = (reader.IsDBNull(63) ? string.Empty : reader.GetString(63)),
                        VirtualGroupName = (reader.IsDBNull(64) ? string.Empty : reader.GetString(64)),
                        LogType = (reader.IsDBNull(65) ? string.Empty : reader.GetString(65)),
                        FunctionJobId = (reader.IsDBNull(66) ? string.Empty : reader.GetString(66)),
                        FunctionGuid = (reader.IsDBNull(67) ? string.Empty : reader.GetString(67)),
                        MonoPages = (reader.IsDBNull(68) ? 0 : reader.GetInt32(68)),
                        ColorPages = (reader.IsDBNull(69) ? 0 : reader.GetInt32(69)),
                        PapersPrinted = (reader.IsDBNull(70) ? 0 : reader.GetInt32(70)),
                        Uda01 = (reader.IsDBNull(71) ? string.Empty : reader.GetString(71)),
                        Uda02 = (reader.IsDBNull(72) ? string.Empty : reader.GetString(72)),
                        Uda03 = (reader.IsDBNull(73) ? string.Empty : reader.GetString(73)),
                        Uda04 = (reader.IsDBNull(74) ? string.Empty : reader.GetString(74)),
                        Uda05 = (reader.IsDBNull(75) ? string.Empty : reader.GetString(75)),
                        Uda06 = (reader.IsDBNull(76) ? string.Empty : reader.GetString(76)),
                        Uda07 = (reader.IsDBNull(77) ? string.Empty : reader.GetString(77)),
                        Uda08 = (reader.IsDBNull(78) ? string.Empty : reader.GetString(78)),
                        Uda09 = (reader.IsDBNull(79) ? string.Empty : reader.GetString(79)),
                        Uda10 = (reader.IsDBNull(80) ? string.Empty : reader.GetString(80))
                    };
                    printLogsEntityList.Add(printLogsEntity);
                }
            }
            // Holds fewer than count entities when fewer rows remain above the bound, and is empty
            // when none do.
            return (printLogsEntityList);
        }

        /// <summary>
        /// 获取PrintLogs
        /// </summary>
        /// <param name="filter">筛选条件</param>
        /// <returns>PrintLogsEntity集合</returns>
        public List<PrintLogsEntity> GetPrintLogs(List<Param> filters)
        {
            // Builds the select with a format slot after WHERE 1=1. Each filter can then start
            // with AND, and an empty filter list still gives valid SQL that returns every row.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT ");
            cmd.Append("[JobID],[PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],");
            cmd.Append("[Copies],[NotifyName],[DataType],[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],[PaperSize],[Color],[Duplex],[Status],[UnitCost],");
            cmd.Append("[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],[GroupID],");
            cmd.Append("[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            cmd.Append("[MonoPages],[ColorPages],[PapersPrinted] ");
            cmd.Append(",[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10] ");
            cmd.Append("FROM PrintLogs ");
            cmd.Append("WHERE 1=1 {0} ");

            // sbFilter gathers the AND clauses in list order, and paraList gathers values for
            // equality filters only. Their order must match the order in which the @name
            // placeholders appear, because the values are bound by position.
            StringBuilder sbFilter = new StringBuilder();
            List<OleDbParameter> paraList = new List<OleDbParameter>();
            // filters must not be null, since foreach over a null list throws
            // NullReferenceException before any SQL is built. An empty list adds no condition.
            foreach (Param p in filters)
            {
                // An empty or null Type means a plain equality test on the column named by p.Name,
                // with the value bound as a parameter. For example, Name UserID and Value 7 give
                // AND [UserID]=@UserID plus one parameter holding 7. No OleDbType is set, so the
                // type is inferred from the value's runtime type.
                if (string.IsNullOrEmpty(p.Type))
                {
                    sbFilter.Append("AND [").Append(p.Name).Append("]=@").Append(p.Name).Append(" ");
                    paraList.Add(new OleDbParameter("@" + p.Name, p.Value));
                }
                else if (p.Type == "IN")
                {
                    // The IN form writes p.Value into the text unchanged, so the value must
                    // already be a parenthesised list such as (1,2,3). p.Name goes in without
                    // brackets, so it must be a plain column name or expression.
                    sbFilter.Append("AND ").Append(p.Name).Append(" IN ").Append(p.Value).Append(" ");
                }
                else if (p.Type == "LIKE")
                {
                    // The LIKE form wraps the value in % on both sides for a contains match and
                    // doubles every single quote so the literal stays closed. For example, ab'c
                    // becomes LIKE '%ab''c%'. Convert.ToString of a null value gives an empty
                    // string, so the pattern becomes '%%' and matches any non-null value.
                    sbFilter.Append("AND ").Append(p.Name).Append(" LIKE '%").Append(Convert.ToString((object)p.Value).Replace("'", "''")).Append("%' ");
                }
                else if (p.Type == "BETWEEN" && p.Name == "TimeSpan")
                {
                    // The TimeSpan range compares time of day in seconds, built from LogHour,
                    // LogMinute and LogSecond, with Value and Value2, both inclusive. For example,
                    // 01:02:03 is 3600 + 120 + 3 = 3723, so Value 3600 and Value2 7199 keep the
                    // jobs logged from 01:00:00 to 01:59:59. Both bounds are formatted into the
                    // text, not bound. Any other Type, or BETWEEN with a different Name, adds
                    // nothing.
                    sbFilter.Append(string.Format("AND {0}>={1} AND {0}<={2} ", "(LogHour * 60 * 60 + LogMinute * 60 + LogSecond)", p.Value, p.Value2));
                }
            }

            // Filters named SubmitTimeS and SubmitTimeE start as equality clauses and are turned
            // into range bounds here. AND [SubmitTimeS]=@SubmitTimeS becomes AND
            // [SubmitTime]>=@SubmitTimeS, and the E form becomes a <= test, both inclusive. The
            // placeholder keeps its original name, which is fine because binding is by position.
            string filterStr = sbFilter.ToString().Replace("[SubmitTimeS]=", "[SubmitTime]>=").Replace("[SubmitTimeE]=", "SubmitTime<=");
            // The filter text is passed as a format argument, so braces inside it are not read as
            // format items. Only the {0} in cmd is replaced.
            string sql = string.Format(cmd.ToString(), filterStr);

            List<PrintLogsEntity> printLogsEntityList = new List<PrintLogsEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // Runs with paraList in the order the equality placeholders were appended. IN,
                // LIKE and BETWEEN clauses add text but no parameters, so they do not shift those
                // positions.
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, sql, paraList.ToArray());
                while (reader.Read())
                {
                    // Priority, Position, StartTime and UntilTime at ordinals 22 to 25 are read as
                    // integers, not as times. SubmitTime, TransDttm and AuditTime at 26, 57 and 60
                    // are the only DateTime columns, and each falls back to the same fixed default
                    // date when null.
                    PrintLogsEntity printLogsEntity = new PrintLogsEntity
                    {
                        JobID = reader.GetInt32(0),
                        PrinterIndex = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1)),
                        PrinterName = (reader.IsDBNull(2) ? string.Empty : reader.GetString(2)),
                        PrinterPort = (reader.IsDBNull(3) ? string.Empty : reader.GetString(3)),
                        PrinterServer = (reader.IsDBNull(4) ? string.Empty : reader.GetString(4)),
                        PrinterShare = (reader.IsDBNull(5) ? string.Empty : reader.GetString(5)),
                        Computer = (reader.IsDBNull(6) ? string.Empty : reader.GetString(6)),
                        User = (reader.IsDBNull(7) ? string.Empty : reader.GetString(7)),
                        GroupName = (reader.IsDBNull(8) ? string.Empty : reader.GetString(8)),
                        IP = (reader.IsDBNull(9) ? string.Empty : reader.GetString(9)),
                        MAC = (reader.IsDBNull(10) ? string.Empty : reader.GetString(10)),
                        Document = (reader.IsDBNull(11) ? string.Empty : reader.GetString(11)),
                        TotalBytes = (reader.IsDBNull(12) ? 0 : Convert.ToDecimal(reader.GetDouble(12))),
                        TotalPages = (reader.IsDBNull(13) ? 0 : Convert.ToDecimal(reader.GetDouble(13))),
                        BytesPrinted = (reader.IsDBNull(14) ? 0 : Convert.ToDecimal(reader.GetDouble(14))),
                        PagesPrinted = (reader.IsDBNull(15) ? 0 : Convert.ToDecimal(reader.GetDouble(15))),
                        Copies = (reader.IsDBNull(16) ? 0 : Convert.ToDecimal(reader.GetDouble(16))),
                        NotifyName = (reader.IsDBNull(17) ? string.Empty : reader.GetString(17)),
                        DataType = (reader.IsDBNull(18) ? string.Empty : reader.GetString(18)),
                        PrintProcessor = (reader.IsDBNull(19) ? string.Empty : reader.GetString(19)),
                        Parameters = (reader.IsDBNull(20) ? string.Empty : reader.GetString(20)),
                        DriverName = (reader.IsDBNull(21) ? string.Empty : reader.GetString(21)),
                        Priority = (reader.IsDBNull(22) ? 0 : reader.GetInt32(22)),
                        Position = (reader.IsDBNull(23) ? 0 : reader.GetInt32(23)),
                        StartTime = (reader.IsDBNull(24) ? 0 : reader.GetInt32(24)),
                        UntilTime = (reader.IsDBNull(25) ? 0 : reader.GetInt32(25)),
                        SubmitTime = (reader.IsDBNull(26) ? new DateTime(1900, 1, 1) : reader.GetDateTime(26)),
                        Orientation = (reader.IsDBNull(27) ? string.Empty : reader.GetString(27)),
                        PaperSize = (reader.IsDBNull(28) ? string.Empty : reader.GetString(28)),
                        Color = (reader.IsDBNull(29) ? string.Empty : reader.GetString(29)),
                        Duplex = (reader.IsDBNull(30) ? string.Empty : reader.GetString(30)),
                        Status = (reader.IsDBNull(31) ? string.Empty : reader.GetString(31)),
                        UnitCost = (reader.IsDBNull(32) ? 0 : Convert.ToDecimal(reader.GetDouble(32))),
                        TotalCost = (reader.IsDBNull(33) ? 0 : Convert.ToDecimal(reader.GetDouble(33))),
                        ResultCode = (reader.IsDBNull(34) ? string.Empty : reader.GetString(34)),
                        ResultDesc = (reader.IsDBNull(35) ? string.Empty : reader.GetString(35)),
                        FileType = (reader.IsDBNull(36) ? string.Empty : reader.GetString(36)),
                        AppType = (reader.IsDBNull(37) ? string.Empty : reader.GetString(37)),
                        LogYear = (reader.IsDBNull(38) ? 0 : reader.GetInt32(38)),
                        LogQuarter = (reader.IsDBNull(39) ? 0 : reader.GetInt32(39)),
                        LogMonth = (reader.IsDBNull(40) ? 0 : reader.GetInt32(40)),
                        LogDay = (reader.IsDBNull(41) ? 0 : reader.GetInt32(41)),
                        LogHour = (reader.IsDBNull(42) ? 0 : reader.GetInt32(42)),
                        LogMinute = (reader.IsDBNull(43) ? 0 : reader.GetInt32(43)),
                        LogSecond = (reader.IsDBNull(44) ? 0 : reader.GetInt32(44)),
                        WeekOfYear = (reader.IsDBNull(45) ? 0 : reader.GetInt32(45)),
                        DayOfYear = (reader.IsDBNull(46) ? 0 : reader.GetInt32(46)),
                        WeekDay = (reader.IsDBNull(47) ? 0 : reader.GetInt32(47)),
                        ServerID = (reader.IsDBNull(48) ? 0 : reader.GetInt32(48)),
                        PrinterID = (reader.IsDBNull(49) ? 0 : reader.GetInt32(49)),
                        GroupID = (reader.IsDBNull(50) ? 0 : reader.GetInt32(50)),
                        UserID = (reader.IsDBNull(51) ? 0 : reader.GetInt32(51)),
                        ImgFileName = (reader.IsDBNull(52) ? string.Empty : reader.GetString(52)),
                        RawFileName = (reader.IsDBNull(53) ? string.Empty : reader.GetString(53)),
                        UserFullName = (reader.IsDBNull(54) ? string.Empty : reader.GetString(54)),
                        SiteCode = (reader.IsDBNull(55) ? string.Empty : reader.GetString(55)),
                        TransFlag = (reader.IsDBNull(56) ? string.Empty : reader.GetString(56)),
                        TransDttm = (reader.IsDBNull(57) ? new DateTime(1900, 1, 1) : reader.GetDateTime(57)),
                        AuditBy = (reader.IsDBNull(58) ? string.Empty : reader.GetString(58)),
                        AuditIP = (reader.IsDBNull(59) ? string.Empty : reader.GetString(59)),
                        AuditTime = (reader.IsDBNull(60) ? new DateTime(1900, 1, 1) : reader.GetDateTime(60)),
                        ProjectID = (reader.IsDBNull(61) ? string.Empty : reader.GetString(61)),
                        ProjectName = (reader.IsDBNull(62) ? string.Empty : reader.GetString(62)),
                        VirtualGroupID = (reader.IsDBNull(63) ? string.Empty : reader.GetString(63)),
                        VirtualGroupName = (reader.IsDBNull(64) ? string.Empty : reader.GetString(64)),
                        LogType = (reader.IsDBNull(65) ? string.Empty : reader.GetString(65)),
                        FunctionJobId = (reader.IsDBNull(66) ? string.Empty : reader.GetString(66)),
                        FunctionGuid = (reader.IsDBNull(67) ? string.Empty : reader.GetString(67)),
                        MonoPages = (reader.IsDBNull(68) ? 0 : reader.GetInt32(68)),
                        ColorPages = (reader.IsDBNull(69) ? 0 : reader.GetInt32(69)),
                        PapersPrinted = (reader.IsDBNull(70) ? 0 : reader.GetInt32(70)),
                        Uda01 = (reader.IsDBNull(71) ? string.Empty : reader.GetString(71)),
                        Uda02 = (reader.IsDBNull(72) ? string.Empty : reader.GetString(72)),
                        Uda03 = (reader.IsDBNull(73) ? string.Empty : reader.GetString(73)),
                        Uda04 = (reader.IsDBNull(74) ? string.Empty : reader.GetString(74)),
                        Uda05 = (reader.IsDBNull(75) ? string.Empty : reader.GetString(75)),
                        Uda06 = (reader.IsDBNull(76) ? string.Empty : reader.GetString(76)),
                        Uda07 = (reader.IsDBNull(77) ? string.Empty : reader.GetString(77)),
                        Uda08 = (reader.IsDBNull(78) ? string.Empty : reader.GetString(78)),
                        Uda09 = (reader.IsDBNull(79) ? string.Empty : reader.GetString(79)),
                        Uda10 = (reader.IsDBNull(80) ? string.Empty : reader.GetString(80))
                    };
                    printLogsEntityList.Add(printLogsEntity);
                }
            }
            // An empty list comes back when no row passes every filter.
            return (printLogsEntityList);
        }


        /// <summary>
        /// 获取PrintLogs
        /// </summary>
        /// <param name="PageSize">每页显示多少</param>
        /// <param name="PageIndex">第几页</param>
        /// <param name="filter">筛选条件</param>
        /// <returns>PrintLogsEntity集合</returns>
        public List<PrintLogsEntity> GetPrintLogs(int pageSize, int pageIndex, List<Param> filters, string sortColumn, string sortDirection)
        {
            // Returns one page of filtered rows, sorted by sortColumn. cmd1 skips earlier pages
            // with a NOT IN subquery: it takes the first pageSize rows in sort order whose JobID
            // is not among the first (pageIndex - 1) * pageSize JobIDs under the same filter and
            // sort. cmd2 is the plain form used for the first page, where nothing is skipped.
            StringBuilder cmd1 = new StringBuilder();
            StringBuilder cmd2 = new StringBuilder();
            cmd1.Append("SELECT TOP {0} ");
            cmd1.Append("[JobID],[PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],");
            cmd1.Append("[Copies],[NotifyName],[DataType],[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],[PaperSize],[Color],[Duplex],[Status],[UnitCost],");
            cmd1.Append("[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],[GroupID],");
            cmd1.Append("[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            cmd1.Append("[MonoPages],[ColorPages],[PapersPrinted] ");
            cmd1.Append(",[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10] ");
            cmd1.Append("FROM [PrintLogs] ");
            // The slots are {0} page size, {1} outer filter, {2} rows to skip, {3} subquery
            // filter, {4} and {5} subquery sort, {6} and {7} outer sort. Both filters and both
            // sorts must agree, or the skipped JobIDs would not be the rows shown on earlier
            // pages.
            cmd1.Append("WHERE 1=1 {1} AND [JobID] NOT IN (SELECT TOP {2} [JobID] FROM [PrintLogs] WHERE 1=1 {3} ORDER BY {4} {5}) ");
            cmd1.Append("ORDER BY {6} {7} ");

            cmd2.Append("SELECT TOP {0} ");
            cmd2.Append("[JobID],[PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],");
            cmd2.Append("[Copies],[NotifyName],[DataType],[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],[PaperSize],[Color],[Duplex],[Status],[UnitCost],");
            cmd2.Append("[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],[GroupID],");
            cmd2.Append("[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            cmd2.Append("[MonoPages],[ColorPages],[PapersPrinted] ");
            cmd2.Append(",[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10] ");
            cmd2.Append("FROM [PrintLogs] ");
            cmd2.Append("WHERE 1=1 {1} ");
            // The slots are {0} page size, {1} filter, {2} sort column and {3} direction. No
            // subquery is used, so the filter text appears only once.
            cmd2.Append("ORDER BY {2} {3} ");

            StringBuilder sbFilter = new StringBuilder();
            List<OleDbParameter> paraList = new List<OleDbParameter>();
            // Filters are translated the same way as in the unpaged GetPrintLogs(filters). Only
            // equality filters add parameters, and each adds exactly one here.
            foreach (Param p in filters)
            {
                if (string.IsNullOrEmpty(p.Type))
                {
                    sbFilter.Append("AND [").Append(p.Name).Append("]=@").Append(p.Name).Append(" ");
                    paraList.Add(new OleDbParameter("@" + p.Name, p.Value));
                }
                else if (p.Type == "IN")
                {
                    sbFilter.Append("AND ").Append(p.Name).Append(" IN ").Append(p.Value).Append(" ");
                }
                else if (p.Type == "LIKE")
                {
                    sbFilter.Append("AND ").Append(p.Name).Append(" LIKE '%").Append(Convert.ToString((object)p.Value).Replace("'", "''")).Append("%' ");
                }
                else if (p.Type == "BETWEEN" && p.Name == "TimeSpan")
                {
                    sbFilter.Append(string.Format("AND {0}>={1} AND {0}<={2} ", "(LogHour * 60 * 60 + LogMinute * 60 + LogSecond)", p.Value, p.Value2));
                }
            }

            // Example: pageSize 20 and pageIndex 3 give TOP 20 outside and TOP 40 in the subquery,
            // so rows 41 to 60 in sort order come back. An empty sortColumn falls back to
            // SubmitTime, and any other name is wrapped in brackets. The direction is ASC only
            // when sortDirection equals ASC ignoring case; anything else, null included, gives
            // DESC. The SubmitTimeS and SubmitTimeE renaming is applied to both copies of the
            // filter.
            string sql = string.Format(cmd1.ToString(), pageSize, sbFilter.ToString().Replace("[SubmitTimeS]=", "[SubmitTime]>=").Replace("[SubmitTimeE]=", "[SubmitTime]<=")
                , ((pageIndex - 1) * pageSize), sbFilter.ToString().Replace("[SubmitTimeS]=", "[SubmitTime]>=").Replace("[SubmitTimeE]=", "[SubmitTime]<=")
                , (string.IsNullOrEmpty(sortColumn) ? "SubmitTime" : "[" + sortColumn + "]"), (string.Equals(sortDirection, "ASC", StringComparison.OrdinalIgnoreCase) ? "ASC" : "DESC"),
                (string.IsNullOrEmpty(sortColumn) ? "SubmitTime" : "[" + sortColumn + "]"), (string.Equals(sortDirection, "ASC", StringComparison.OrdinalIgnoreCase) ? "ASC" : "DESC"));
            // The first page needs no skipping, so the cmd1 text is replaced by cmd2. The filter
            // then appears once, matching paraList as it was built.
            if (pageIndex == 1)
            {
                // pageIndex is taken as 1-based. Values of 2 and up keep the cmd1 text, and cmd2
                // gets the same sort fallback and direction rule as cmd1.
                sql = string.Format(cmd2.ToString(), pageSize, sbFilter.ToString().Replace("[SubmitTimeS]=", "[SubmitTime]>=").Replace("[SubmitTimeE]=", "[SubmitTime]<=")
                    , (string.IsNullOrEmpty(sortColumn) ? "SubmitTime" : "[" + sortColumn + "]"), (string.Equals(sortDirection, "ASC", StringComparison.OrdinalIgnoreCase) ? "ASC" : "DESC"));
            }
            else
            {
                // The filter stands twice (this page and the rows before it), and OleDb binds by position.
                paraList.AddRange(paraList.Select(q => new OleDbParameter(q.ParameterName, q.Value)).ToList());
            }

            List<PrintLogsEntity> printLogsEntityList = new List<PrintLogsEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // After page 1, paraList holds each equality value twice: first the copies for the
                // outer filter, then those for the subquery, in the order the placeholders appear
                // in the text. The second set was built from new OleDbParameter objects because
                // one instance cannot belong to a command's parameter collection twice.
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, sql, paraList.ToArray());
                while (reader.Read())
                {
                    // LogHour, LogMinute and LogSecond at ordinals 42 to 44 are the columns the
                    // TimeSpan filter combines. A null in any of them reads as 0 here, but in SQL
                    // the combined expression is null, so such a row never passes that filter.
                    PrintLogsEntity printLogsEntity = new PrintLogsEntity
                    {
                        JobID = reader.GetInt32(0),
                        PrinterIndex = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1)),
                        PrinterName = (reader.IsDBNull(2) ? string.Empty : reader.GetString(2)),
                        PrinterPort = (reader.IsDBNull(3) ? string.Empty : reader.GetString(3)),
                        PrinterServer = (reader.IsDBNull(4) ? string.Empty : reader.GetString(4)),
                        PrinterShare = (reader.IsDBNull(5) ? string.Empty : reader.GetString(5)),
                        Computer = (reader.IsDBNull(6) ? string.Empty : reader.GetString(6)),
                        User = (reader.IsDBNull(7) ? string.Empty : reader.GetString(7)),
                        GroupName = (reader.IsDBNull(8) ? string.Empty : reader.GetString(8)),
                        IP = (reader.IsDBNull(9) ? string.Empty : reader.GetString(9)),
                        MAC = (reader.IsDBNull(10) ? string.Empty : reader.GetString(10)),
                        Document = (reader.IsDBNull(11) ? string.Empty : reader.GetString(11)),
                        TotalBytes = (reader.IsDBNull(12) ? 0 : Convert.ToDecimal(reader.GetDouble(12))),
                        TotalPages = (reader.IsDBNull(13) ? 0 : Convert.ToDecimal(reader.GetDouble(13))),
                        BytesPrinted = (reader.IsDBNull(14) ? 0 : Convert.ToDecimal(reader.GetDouble(14))),
                        PagesPrinted = (reader.IsDBNull(15) ? 0 : Convert.ToDecimal(reader.GetDouble(15))),
                        Copies = (reader.IsDBNull(16) ? 0 : Convert.ToDecimal(reader.GetDouble(16))),
                        NotifyName = (reader.IsDBNull(17) ? string.Empty : reader.GetString(17)),
                        DataType = (reader.IsDBNull(18) ? string.Empty : reader.GetString(18)),
                        PrintProcessor = (reader.IsDBNull(19) ? string.Empty : reader.GetString(19)),
                        Parameters = (reader.IsDBNull(20) ? string.Empty : reader.GetString(20)),
                        DriverName = (reader.IsDBNull(21) ? string.Empty : reader.GetString(21)),
                        Priority = (reader.IsDBNull(22) ? 0 : reader.GetInt32(22)),
                        Position = (reader.IsDBNull(23) ? 0 : reader.GetInt32(23)),
                        StartTime = (reader.IsDBNull(24) ? 0 : reader.GetInt32(24)),
                        UntilTime = (reader.IsDBNull(25) ? 0 : reader.GetInt32(25)),
                        SubmitTime = (reader.IsDBNull(26) ? new DateTime(1900, 1, 1) : reader.GetDateTime(26)),
                        Orientation = (reader.IsDBNull(27) ? string.Empty : reader.GetString(27)),
                        PaperSize = (reader.IsDBNull(28) ? string.Empty : reader.GetString(28)),
                        Color = (reader.IsDBNull(29) ? string.Empty : reader.GetString(29)),
                        Duplex = (reader.IsDBNull(30) ? string.Empty : reader.GetString(30)),
                        Status = (reader.IsDBNull(31) ? string.Empty : reader.GetString(31)),
                        UnitCost = (reader.IsDBNull(32) ? 0 : Convert.ToDecimal(reader.GetDouble(32))),
                        TotalCost = (reader.IsDBNull(33) ? 0 : Convert.ToDecimal(reader.GetDouble(33))),
                        ResultCode = (reader.IsDBNull(34) ? string.Empty : reader.GetString(34)),
                        ResultDesc = (reader.IsDBNull(35) ? string.Empty : reader.GetString(35)),
                        FileType = (reader.IsDBNull(36) ? string.Empty : reader.GetString(36)),
                        AppType = (reader.IsDBNull(37) ? string.Empty : reader.GetString(37)),
                        LogYear = (reader.IsDBNull(38) ? 0 : reader.GetInt32(38)),
                        LogQuarter = (reader.IsDBNull(39) ? 0 : reader.GetInt32(39)),
                        LogMonth = (reader.IsDBNull(40) ? 0 : reader.GetInt32(40)),
                        LogDay = (reader.IsDBNull(41) ? 0 : reader.GetInt32(41)),
                        LogHour = (reader.IsDBNull(42) ? 0 : reader.GetInt32(42)),
                        LogMinute = (reader.IsDBNull(43) ? 0 : reader.GetInt32(43)),
                        LogSecond = (reader.IsDBNull(44) ? 0 : reader.GetInt32(44)),
                        WeekOfYear = (reader.IsDBNull(45) ? 0 : reader.GetInt32(45)),
                        DayOfYear = (reader.IsDBNull(46) ? 0 : reader.GetInt32(46)),
                        WeekDay = (reader.IsDBNull(47) ? 0 : reader.GetInt32(47)),
                        ServerID = (reader.IsDBNull(48) ? 0 : reader.GetInt32(48)),
                        PrinterID = (reader.IsDBNull(49) ? 0 : reader.GetInt32(49)),
                        GroupID = (reader.IsDBNull(50) ? 0 : reader.GetInt32(50)),
                        UserID = (reader.IsDBNull(51) ? 0 : reader.GetInt32(51)),
                        ImgFileName = (reader.IsDBNull(52) ? string.Empty : reader.GetString(52)),
                        RawFileName = (reader.IsDBNull(53) ? string.Empty : reader.GetString(53)),
                        UserFullName = (reader.IsDBNull(54) ? string.Empty : reader.GetString(54)),
                        SiteCode = (reader.IsDBNull(55) ? string.Empty : reader.GetString(55)),
                        TransFlag = (reader.IsDBNull(56) ? string.Empty : reader.GetString(56)),
                        TransDttm = (reader.IsDBNull(57) ? new DateTime(1900, 1, 1) : reader.GetDateTime(57)),
                        AuditBy = (reader.IsDBNull(58) ? string.Empty : reader.GetString(58)),
                        AuditIP = (reader.IsDBNull(59) ? string.Empty : reader.GetString(59)),
                        AuditTime = (reader.IsDBNull(60) ? new DateTime(1900, 1, 1) : reader.GetDateTime(60)),
                        ProjectID = (reader.IsDBNull(61) ? string.Empty : reader.GetString(61)),
                        ProjectName = (reader.IsDBNull(62) ? string.Empty : reader.GetString(62)),
                        VirtualGroupID = (reader.IsDBNull(63) ? string.Empty : reader.GetString(63)),
                        VirtualGroupName = (reader.IsDBNull(64) ? string.Empty : reader.GetString(64)),
                        LogType = (reader.IsDBNull(65) ? string.Empty : reader.GetString(65)),
                        FunctionJobId = (reader.IsDBNull(66) ? string.Empty : reader.GetString(66)),
                        FunctionGuid = (reader.IsDBNull(67) ? string.Empty : reader.GetString(67)),
                        MonoPages = (reader.IsDBNull(68) ? 0 : reader.GetInt32(68)),
                        ColorPages = (reader.IsDBNull(69) ? 0 : reader.GetInt32(69)),
                        PapersPrinted = (reader.IsDBNull(70) ? 0 : reader.GetInt32(70)),
                        Uda01 = (reader.IsDBNull(71) ? string.Empty : reader.GetString(71)),
                        Uda02 = (reader.IsDBNull(72) ? string.Empty : reader.GetString(72)),
                        Uda03 = (reader.IsDBNull(73) ? string.Empty : reader.GetString(73)),
                        Uda04 = (reader.IsDBNull(74) ? string.Empty : reader.GetString(74)),
                        Uda05 = (reader.IsDBNull(75) ? string.Empty : reader.GetString(75)),
                        Uda06 = (reader.IsDBNull(76) ? string.Empty : reader.GetString(76)),
                        Uda07 = (reader.IsDBNull(77) ? string.Empty : reader.GetString(77)),
                        Uda08 = (reader.IsDBNull(78) ? string.Empty : reader.GetString(78)),
                        Uda09 = (reader.IsDBNull(79) ? string.Empty : reader.GetString(79)),
                        Uda10 = (reader.IsDBNull(80) ? string.Empty : reader.GetString(80))
                    };
                    printLogsEntityList.Add(printLogsEntity);
                }
            }
            // Holds at most pageSize entities, and none when the page lies past the last matching
            // row.
            return (printLogsEntityList);
        }

        public PrintLogsEntity GetPrintLogsLatestByObjectID(int objID, string objType)
        {
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT TOP 1 [JobID],[PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],");
            cmd.Append("[Copies],[NotifyName],[DataType],[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],[PaperSize],[Color],[Duplex],[Status],[UnitCost],");
            cmd.Append("[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],[GroupID],");
            cmd.Append("[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            cmd.Append("[MonoPages],[ColorPages],[PapersPrinted] ");
            cmd.Append(",[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10] ");
            cmd.Append("FROM [PrintLogs] ");
            // objType fills both {0} slots, so the bracketed column and the placeholder name
            // always match. objID is the only bound value.
            cmd.Append(string.Format("WHERE [{0}]=@{0} ",objType));
            // When rows tie on SubmitTime, Access TOP 1 can return all of the tied rows. Only the
            // first row read is used, and the ORDER BY does not fix which of the tied rows comes
            // first.
            cmd.Append("ORDER BY [SubmitTime] DESC ");
            PrintLogsEntity printLogsEntity = null;
            // No OleDbType is set, so the parameter type is inferred from the int objID.
            OleDbParameter para = new OleDbParameter(string.Format("@{0}", objType), objID);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), new OleDbParameter[] { para });
                // if, not while, is used, so at most one row becomes an entity. When the reader is
                // empty, printLogsEntity keeps its null start value.
                if (reader.Read())
                {
                    // The five Double-stored counts and the two costs go through
                    // Convert.ToDecimal(double), which keeps at most 15 significant digits. That
                    // is ample for page and byte counts, but it is the precision the decimals
                    // carry.
                    printLogsEntity = new PrintLogsEntity
                    {
                        JobID = reader.GetInt32(0),
                        PrinterIndex = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1)),
                        PrinterName = (reader.IsDBNull(2) ? string.Empty : reader.GetString(2)),
                        PrinterPort = (reader.IsDBNull(3) ? string.Empty : reader.GetString(3)),
                        PrinterServer = (reader.IsDBNull(4) ? string.Empty : reader.GetString(4)),
                        PrinterShare = (reader.IsDBNull(5) ? string.Empty : reader.GetString(5)),
                        Computer = (reader.IsDBNull(6) ? string.Empty : reader.GetString(6)),
                        User = (reader.IsDBNull(7) ? string.Empty : reader.GetString(7)),
                        GroupName = (reader.IsDBNull(8) ? string.Empty : reader.GetString(8)),
                        IP = (reader.IsDBNull(9) ? string.Empty : reader.GetString(9)),
                        MAC = (reader.IsDBNull(10) ? string.Empty : reader.GetString(10)),
                        Document = (reader.IsDBNull(11) ? string.Empty : reader.GetString(11)),
                        TotalBytes = (reader.IsDBNull(12) ? 0 : Convert.ToDecimal(reader.GetDouble(12))),
                        TotalPages = (reader.IsDBNull(13) ? 0 : Convert.ToDecimal(reader.GetDouble(13))),
                        BytesPrinted = (reader.IsDBNull(14) ? 0 : Convert.ToDecimal(reader.GetDouble(14))),
                        PagesPrinted = (reader.IsDBNull(15) ? 0 : Convert.ToDecimal(reader.GetDouble(15))),
                        Copies = (reader.IsDBNull(16) ? 0 : Convert.ToDecimal(reader.GetDouble(16))),
                        NotifyName = (reader.IsDBNull(17) ? string.Empty : reader.GetString(17)),
                        DataType = (reader.IsDBNull(18) ? string.Empty : reader.GetString(18)),
                        PrintProcessor = (reader.IsDBNull(19) ? string.Empty : reader.GetString(19)),
                        Parameters = (reader.IsDBNull(20) ? string.Empty : reader.GetString(20)),
                        DriverName = (reader.IsDBNull(21) ? string.Empty : reader.GetString(21)),
                        Priority = (reader.IsDBNull(22) ? 0 : reader.GetInt32(22)),
                        Position = (reader.IsDBNull(23) ? 0 : reader.GetInt32(23)),
                        StartTime = (reader.IsDBNull(24) ? 0 : reader.GetInt32(24)),
                        UntilTime = (reader.IsDBNull(25) ? 0 : reader.GetInt32(25)),
                        SubmitTime = (reader.IsDBNull(26) ? new DateTime(1900, 1, 1) : reader.GetDateTime(26)),
                        Orientation = (reader.IsDBNull(27) ? string.Empty : reader.GetString(27)),
                        PaperSize = (reader.IsDBNull(28) ? string.Empty : reader.GetString(28)),
                        Color = (reader.IsDBNull(29) ? string.Empty : reader.GetString(29)),
                        Duplex = (reader.IsDBNull(30) ? string.Empty : reader.GetString(30)),
                        Status = (reader.IsDBNull(31) ? string.Empty : reader.GetString(31)),
                        UnitCost = (reader.IsDBNull(32) ? 0 : Convert.ToDecimal(reader.GetDouble(32))),
                        TotalCost = (reader.IsDBNull(33) ? 0 : Convert.ToDecimal(reader.GetDouble(33))),
                        ResultCode = (reader.IsDBNull(34) ? string.Empty : reader.GetString(34)),
                        ResultDesc = (reader.IsDBNull(35) ? string.Empty : reader.GetString(35)),
                        FileType = (reader.IsDBNull(36) ? string.Empty : reader.GetString(36)),
                        AppType = (reader.IsDBNull(37) ? string.Empty : reader.GetString(37)),
                        LogYear = (reader.IsDBNull(38) ? 0 : reader.GetInt32(38)),
                        LogQuarter = (reader.IsDBNull(39) ? 0 : reader.GetInt32(39)),
                        LogMonth = (reader.IsDBNull(40) ? 0 : reader.GetInt32(40)),
                        LogDay = (reader.IsDBNull(41) ? 0 : reader.GetInt32(41)),
                        LogHour = (reader.IsDBNull(42) ? 0 : reader.GetInt32(42)),
                        LogMinute = (reader.IsDBNull(43) ? 0 : reader.GetInt32(43)),
                        LogSecond = (reader.IsDBNull(44) ? 0 : reader.GetInt32(44)),
                        WeekOfYear = (reader.IsDBNull(45) ? 0 : reader.GetInt32(45)),
                        DayOfYear = (reader.IsDBNull(46) ? 0 : reader.GetInt32(46)),
                        WeekDay = (reader.IsDBNull(47) ? 0 : reader.GetInt32(47)),
                        ServerID = (reader.IsDBNull(48) ? 0 : reader.GetInt32(48)),
                        PrinterID = (reader.IsDBNull(49) ? 0 : reader.GetInt32(49)),
                        GroupID = (reader.IsDBNull(50) ? 0 : reader.GetInt32(50)),
                        UserID = (reader.IsDBNull(51) ? 0 : reader.GetInt32(51)),
                        ImgFileName = (reader.IsDBNull(52) ? string.Empty : reader.GetString(52)),
                        RawFileName = (reader.IsDBNull(53) ? string.Empty : reader.GetString(53)),
                        UserFullName = (reader.IsDBNull(54) ? string.Empty : reader.GetString(54)),
                        SiteCode = (reader.IsDBNull(55) ? string.Empty : reader.GetString(55)),
                        TransFlag = (reader.IsDBNull(56) ? string.Empty : reader.GetString(56)),
                        TransDttm = (reader.IsDBNull(57) ? new DateTime(1900, 1, 1) : reader.GetDateTime(57)),
                        AuditBy = (reader.IsDBNull(58) ? string.Empty : reader.GetString(58)),
                        AuditIP = (reader.IsDBNull(59) ? string.Empty : reader.GetString(59)),
                        AuditTime = (reader.IsDBNull(60) ? new DateTime(1900, 1, 1) : reader.GetDateTime(60)),
                        ProjectID = (reader.IsDBNull(61) ? string.Empty : reader.GetString(61)),
                        ProjectName = (reader.IsDBNull(62) ? string.Empty : reader.GetString(62)),
                        VirtualGroupID = (reader.IsDBNull(63) ? string.Empty : reader.GetString(63)),
                        VirtualGroupName = (reader.IsDBNull(64) ? string.Empty : reader.GetString(64)),
                        LogType = (reader.IsDBNull(65) ? string.Empty : reader.GetString(65)),
                        FunctionJobId = (reader.IsDBNull(66) ? string.Empty : reader.GetString(66)),
                        FunctionGuid = (reader.IsDBNull(67) ? string.Empty : reader.GetString(67)),
                        MonoPages = (reader.IsDBNull(68) ? 0 : reader.GetInt32(68)),
                        ColorPages = (reader.IsDBNull(69) ? 0 : reader.GetInt32(69)),
                        PapersPrinted = (reader.IsDBNull(70) ? 0 : reader.GetInt32(70)),
                        Uda01 = (reader.IsDBNull(71) ? string.Empty : reader.GetString(71)),
                        Uda02 = (reader.IsDBNull(72) ? string.Empty : reader.GetString(72)),
                        Uda03 = (reader.IsDBNull(73) ? string.Empty : reader.GetString(73)),
                        Uda04 = (reader.IsDBNull(74) ? string.Empty : reader.GetString(74)),
                        Uda05 = (reader.IsDBNull(75) ? string.Empty : reader.GetString(75)),
                        Uda06 = (reader.IsDBNull(76) ? string.Empty : reader.GetString(76)),
                        Uda07 = (reader.IsDBNull(77) ? string.Empty : reader.GetString(77)),
                        Uda08 = (reader.IsDBNull(78) ? string.Empty : reader.GetString(78)),
                        Uda09 = (reader.IsDBNull(79) ? string.Empty : reader.GetString(79)),
                        Uda10 = (reader.IsDBNull(80) ? string.Empty : reader.GetString(80))
                    };
                }
            }
            // Null means the object has no log row at all.
            return (printLogsEntity);
        }

        /// <summary>
        /// Does the same lookup, limited to whole days. start is cut to midnight, and end is moved
        /// to midnight of the following day. Both bounds are inclusive, so a row stamped exactly at
        /// that following midnight also matches. Example: start at 10:30 on day D and end at 08:00
        /// on day E give the window from D 00:00 to E+1 00:00.
        /// </summary>
        public PrintLogsEntity GetPrintLogsLatestByObjectID(int objID, string objType,DateTime start,DateTime end)
        {
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT TOP 1 [JobID],[PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],");
            cmd.Append("[Copies],[NotifyName],[DataType],[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],[PaperSize],[Color],[Duplex],[Status],[UnitCost],");
            cmd.Append("[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],[GroupID],");
            cmd.Append("[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            cmd.Append("[MonoPages],[ColorPages],[PapersPrinted] ");
            cmd.Append(",[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10] ");
            cmd.Append("FROM [PrintLogs] ");
            cmd.Append(string.Format("WHERE [{0}]=@{0} ", objType));
            // The placeholder order is the objType column, then @SubmitTimeS, then @SubmitTimeE.
            // The parameter list below keeps that order.
            cmd.Append("AND [SubmitTime]>=@SubmitTimeS AND [SubmitTime]<=@SubmitTimeE ");
            cmd.Append("ORDER BY [SubmitTime] DESC ");
            PrintLogsEntity printLogsEntity = null;
            // objID is sent here as OleDbType.Integer, while the overload without a range lets its
            // type be inferred. The two date bounds are sent as Date.
            List<OleDbParameter> paras = new List<OleDbParameter>()
            {
                new OleDbParameter(string.Format("@{0}", objType), objID){ OleDbType=OleDbType.Integer},
                new OleDbParameter("@SubmitTimeS",start.Date){ OleDbType=OleDbType.Date},
                new OleDbParameter("@SubmitTimeE",end.Date.AddDays(1)){ OleDbType=OleDbType.Date}
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), paras.ToArray());
                // When no row for the object falls in the window, null comes back even if older
                // rows exist for it.
                if (reader.Read())
                {
                    // MonoPages, ColorPages and PapersPrinted at ordinals 68 to 70 are read with
                    // GetInt32, matching the Integer parameters used for them on insert and
                    // update. The other counts are stored as Double.
                    printLogsEntity = new PrintLogsEntity
                    {
                        JobID = reader.GetInt32(0),
                        PrinterIndex = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1)),
                        PrinterName = (reader.IsDBNull(2) ? string.Empty : reader.GetString(2)),
                        PrinterPort = (reader.IsDBNull(3) ? string.Empty : reader.GetString(3)),
                        PrinterServer = (reader.IsDBNull(4) ? string.Empty : reader.GetString(4)),
                        PrinterShare = (reader.IsDBNull(5) ? string.Empty : reader.GetString(5)),
                        Computer = (reader.IsDBNull(6) ? string.Empty : reader.GetString(6)),
                        User = (reader.IsDBNull(7) ? string.Empty : reader.GetString(7)),
                        GroupName = (reader.IsDBNull(8) ? string.Empty : reader.GetString(8)),
                        IP = (reader.IsDBNull(9) ? string.Empty : reader.GetString(9)),
                        MAC = (reader.IsDBNull(10) ? string.Empty : reader.GetString(10)),
                        Document = (reader.IsDBNull(11) ? string.Empty : reader.GetString(11)),
                        TotalBytes = (reader.IsDBNull(12) ? 0 : Convert.ToDecimal(reader.GetDouble(12))),
                        TotalPages = (reader.IsDBNull(13) ? 0 : Convert.ToDecimal(reader.GetDouble(13))),
                        BytesPrinted = (reader.IsDBNull(14) ? 0 : Convert.ToDecimal(reader.GetDouble(14))),
                        PagesPrinted = (reader.IsDBNull(15) ? 0 : Convert.ToDecimal(reader.GetDouble(15))),
                        Copies = (reader.IsDBNull(16) ? 0 : Convert.ToDecimal(reader.GetDouble(16))),
                        NotifyName = (reader.IsDBNull(17) ? string.Empty : reader.GetString(17)),
                        DataType = (reader.IsDBNull(18) ? string.Empty : reader.GetString(18)),
                        PrintProcessor = (reader.IsDBNull(19) ? string.Empty : reader.GetString(19)),
                        Parameters = (reader.IsDBNull(20) ? string.Empty : reader.GetString(20)),
                        DriverName = (reader.IsDBNull(21) ? string.Empty : reader.GetString(21)),
                        Priority = (reader.IsDBNull(22) ? 0 : reader.GetInt32(22)),
                        Position = (reader.IsDBNull(23) ? 0 : reader.GetInt32(23)),
                        StartTime = (reader.IsDBNull(24) ? 0 : reader.GetInt32(24)),
                        UntilTime = (reader.IsDBNull(25) ? 0 : reader.GetInt32(25)),
                        SubmitTime = (reader.IsDBNull(26) ? new DateTime(1900, 1, 1) : reader.GetDateTime(26)),
                        Orientation = (reader.IsDBNull(27) ? string.Empty : reader.GetString(27)),
                        PaperSize = (reader.IsDBNull(28) ? string.Empty : reader.GetString(28)),
                        Color = (reader.IsDBNull(29) ? string.Empty : reader.GetString(29)),
                        Duplex = (reader.IsDBNull(30) ? string.Empty : reader.GetString(30)),
                        Status = (reader.IsDBNull(31) ? string.Empty : reader.GetString(31)),
                        UnitCost = (reader.IsDBNull(32) ? 0 : Convert.ToDecimal(reader.GetDouble(32))),
                        TotalCost = (reader.IsDBNull(33) ? 0 : Convert.ToDecimal(reader.GetDouble(33))),
                        ResultCode = (reader.IsDBNull(34) ? string.Empty : reader.GetString(34)),
                        ResultDesc = (reader.IsDBNull(35) ? string.Empty : reader.GetString(35)),
                        FileType = (reader.IsDBNull(36) ? string.Empty : reader.GetString(36)),
                        AppType = (reader.IsDBNull(37) ? string.Empty : reader.GetString(37)),
                        LogYear = (reader.IsDBNull(38) ? 0 : reader.GetInt32(38)),
                        LogQuarter = (reader.IsDBNull(39) ? 0 : reader.GetInt32(39)),
                        LogMonth = (reader.IsDBNull(40) ? 0 : reader.GetInt32(40)),
                        LogDay = (reader.IsDBNull(41) ? 0 : reader.GetInt32(41)),
                        LogHour = (reader.IsDBNull(42) ? 0 : reader.GetInt32(42)),
                        LogMinute = (reader.IsDBNull(43) ? 0 : reader.GetInt32(43)),
                        LogSecond = (reader.IsDBNull(44) ? 0 : reader.GetInt32(44)),
                        WeekOfYear = (reader.IsDBNull(45) ? 0 : reader.GetInt32(45)),
                        DayOfYear = (reader.IsDBNull(46) ? 0 : reader.GetInt32(46)),
                        WeekDay = (reader.IsDBNull(47) ? 0 : reader.GetInt32(47)),
                        ServerID = (reader.IsDBNull(48) ? 0 : reader.GetInt32(48)),
                        PrinterID = (reader.IsDBNull(49) ? 0 : reader.GetInt32(49)),
                        GroupID = (reader.IsDBNull(50) ? 0 : reader.GetInt32(50)),
                        UserID = (reader.IsDBNull(51) ? 0 : reader.GetInt32(51)),
                        ImgFileName = (reader.IsDBNull(52) ? string.Empty : reader.GetString(52)),
                        RawFileName = (reader.IsDBNull(53) ? string.Empty : reader.GetString(53)),
                        UserFullName = (reader.IsDBNull(54) ? string.Empty : reader.GetString(54)),
                        SiteCode = (reader.IsDBNull(55) ? string.Empty : reader.GetString(55)),
                        TransFlag = (reader.IsDBNull(56) ? string.Empty : reader.GetString(56)),
                        TransDttm = (reader.IsDBNull(57) ? new DateTime(1900, 1, 1) : reader.GetDateTime(57)),
                        AuditBy = (reader.IsDBNull(58) ? string.Empty : reader.GetString(58)),
                        AuditIP = (reader.IsDBNull(59) ? string.Empty : reader.GetString(59)),
                        AuditTime = (reader.IsDBNull(60) ? new DateTime(1900, 1, 1) : reader.GetDateTime(60)),
                        ProjectID = (reader.IsDBNull(61) ? string.Empty : reader.GetString(61)),
                        ProjectName = (reader.IsDBNull(62) ? string.Empty : reader.GetString(62)),
                        VirtualGroupID = (reader.IsDBNull(63) ? string.Empty : reader.GetString(63)),
                        VirtualGroupName = (reader.IsDBNull(64) ? string.Empty : reader.GetString(64)),
                        LogType = (reader.IsDBNull(65) ? string.Empty : reader.GetString(65)),
                        FunctionJobId = (reader.IsDBNull(66) ? string.Empty : reader.GetString(66)),
                        FunctionGuid = (reader.IsDBNull(67) ? string.Empty : reader.GetString(67)),
                        MonoPages = (reader.IsDBNull(68) ? 0 : reader.GetInt32(68)),
                        ColorPages = (reader.IsDBNull(69) ? 0 : reader.GetInt32(69)),
                        PapersPrinted = (reader.IsDBNull(70) ? 0 : reader.GetInt32(70)),
                        Uda01 = (reader.IsDBNull(71) ? string.Empty : reader.GetString(71)),
                        Uda02 = (reader.IsDBNull(72) ? string.Empty : reader.GetString(72)),
                        Uda03 = (reader.IsDBNull(73) ? string.Empty : reader.GetString(73)),
                        Uda04 = (reader.IsDBNull(74) ? string.Empty : reader.GetString(74)),
                        Uda05 = (reader.IsDBNull(75) ? string.Empty : reader.GetString(75)),
                        Uda06 = (reader.IsDBNull(76) ? string.Empty : reader.GetString(76)),
                        Uda07 = (reader.IsDBNull(77) ? string.Empty : reader.GetString(77)),
                        Uda08 = (reader.IsDBNull(78) ? string.Empty : reader.GetString(78)),
                        Uda09 = (reader.IsDBNull(79) ? string.Empty : reader.GetString(79)),
                        Uda10 = (reader.IsDBNull(80) ? string.Empty : reader.GetString(80))
                    };
                }
            }
            // Null means no match inside the widened window.
            return (printLogsEntity);
        }


        /// <summary>
        /// 通过JobID获取PrintLog
        /// </summary>
        /// <param name="jobID">JobID</param>
        /// <returns>PrintLogsEntity实例</returns>
        public PrintLogsEntity GetPrintLogByJobID(int jobID)
        {
            // Looks up a single row by JobID. Null comes back when no row has that JobID.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT [JobID],[PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],");
            cmd.Append("[Copies],[NotifyName],[DataType],[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],[PaperSize],[Color],[Duplex],[Status],[UnitCost],");
            cmd.Append("[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],[GroupID],");
            cmd.Append("[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            cmd.Append("[MonoPages],[ColorPages],[PapersPrinted] ");
            cmd.Append(",[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10] ");
            cmd.Append("FROM [PrintLogs] ");
            cmd.Append("WHERE [JobID]=@JobID ");
            PrintLogsEntity printLogsEntity = null;
            // No OleDbType is set, so the type is inferred from the int value. The one parameter
            // matches the one placeholder.
            OleDbParameter para = new OleDbParameter("@JobID", jobID);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), new OleDbParameter[] { para });
                // Only the first row is read. Because JobID is compared by equality, a second row
                // would need a duplicate JobID.
                if (reader.Read())
                {
                    // The entity carries the defaults wherever the row had nulls. Passing it
                    // unchanged to UpdatePrintLog writes string.Empty, 0 and the fixed default
                    // date into those columns, so the nulls do not survive a read-then-update
                    // round trip.
                    printLogsEntity = new PrintLogsEntity
                    {
                        JobID = reader.GetInt32(0),
                        PrinterIndex = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1)),
                        PrinterName = (reader.IsDBNull(2) ? string.Empty : reader.GetString(2)),
                        PrinterPort = (reader.IsDBNull(3) ? string.Empty : reader.GetString(3)),
                        PrinterServer = (reader.IsDBNull(4) ? string.Empty : reader.GetString(4)),
                        PrinterShare = (reader.IsDBNull(5) ? string.Empty : reader.GetString(5)),
                        Computer = (reader.IsDBNull(6) ? string.Empty : reader.GetString(6)),
                        User = (reader.IsDBNull(7) ? string.Empty : reader.GetString(7)),
                        GroupName = (reader.IsDBNull(8) ? string.Empty : reader.GetString(8)),
                        IP = (reader.IsDBNull(9) ? string.Empty : reader.GetString(9)),
                        MAC = (reader.IsDBNull(10) ? string.Empty : reader.GetString(10)),
                        Document = (reader.IsDBNull(11) ? string.Empty : reader.GetString(11)),
                        TotalBytes = (reader.IsDBNull(12) ? 0 : Convert.ToDecimal(reader.GetDouble(12))),
                        TotalPages = (reader.IsDBNull(13) ? 0 : Convert.ToDecimal(reader.GetDouble(13))),
                        BytesPrinted = (reader.IsDBNull(14) ? 0 : Convert.ToDecimal(reader.GetDouble(14))),
                        PagesPrinted = (reader.IsDBNull(15) ? 0 : Convert.ToDecimal(reader.GetDouble(15))),
                        Copies = (reader.IsDBNull(16) ? 0 : Convert.ToDecimal(reader.GetDouble(16))),
                        NotifyName = (reader.IsDBNull(17) ? string.Empty : reader.GetString(17)),
                        DataType = (reader.IsDBNull(18) ? string.Empty : reader.GetString(18)),
                        PrintProcessor = (reader.IsDBNull(19) ? string.Empty : reader.GetString(19)),
                        Parameters = (reader.IsDBNull(20) ? string.Empty : reader.GetString(20)),
                        DriverName = (reader.IsDBNull(21) ? string.Empty : reader.GetString(21)),
                        Priority = (reader.IsDBNull(22) ? 0 : reader.GetInt32(22)),
                        Position = (reader.IsDBNull(23) ? 0 : reader.GetInt32(23)),
                        StartTime = (reader.IsDBNull(24) ? 0 : reader.GetInt32(24)),
                        UntilTime = (reader.IsDBNull(25) ? 0 : reader.GetInt32(25)),
                        SubmitTime = (reader.IsDBNull(26) ? new DateTime(1900, 1, 1) : reader.GetDateTime(26)),
                        Orientation = (reader.IsDBNull(27) ? string.Empty : reader.GetString(27)),
                        PaperSize = (reader.IsDBNull(28) ? string.Empty : reader.GetString(28)),
                        Color = (reader.IsDBNull(29) ? string.Empty : reader.GetString(29)),
                        Duplex = (reader.IsDBNull(30) ? string.Empty : reader.GetString(30)),
                        Status = (reader.IsDBNull(31) ? string.Empty : reader.GetString(31)),
                        UnitCost = (reader.IsDBNull(32) ? 0 : Convert.ToDecimal(reader.GetDouble(32))),
                        TotalCost = (reader.IsDBNull(33) ? 0 : Convert.ToDecimal(reader.GetDouble(33))),
                        ResultCode = (reader.IsDBNull(34) ? string.Empty : reader.GetString(34)),
                        ResultDesc = (reader.IsDBNull(35) ? string.Empty : reader.GetString(35)),
                        FileType = (reader.IsDBNull(36) ? string.Empty : reader.GetString(36)),
                        AppType = (reader.IsDBNull(37) ? string.Empty : reader.GetString(37)),
                        LogYear = (reader.IsDBNull(38) ? 0 : reader.GetInt32(38)),
                        LogQuarter = (reader.IsDBNull(39) ? 0 : reader.GetInt32(39)),
                        LogMonth = (reader.IsDBNull(40) ? 0 : reader.GetInt32(40)),
                        LogDay = (reader.IsDBNull(41) ? 0 : reader.GetInt32(41)),
                        LogHour = (reader.IsDBNull(42) ? 0 : reader.GetInt32(42)),
                        LogMinute = (reader.IsDBNull(43) ? 0 : reader.GetInt32(43)),
                        LogSecond = (reader.IsDBNull(44) ? 0 : reader.GetInt32(44)),
                        WeekOfYear = (reader.IsDBNull(45) ? 0 : reader.GetInt32(45)),
                        DayOfYear = (reader.IsDBNull(46) ? 0 : reader.GetInt32(46)),
                        WeekDay = (reader.IsDBNull(47) ? 0 : reader.GetInt32(47)),
                        ServerID = (reader.IsDBNull(48) ? 0 : reader.GetInt32(48)),
                        PrinterID = (reader.IsDBNull(49) ? 0 : reader.GetInt32(49)),
                        GroupID = (reader.IsDBNull(50) ? 0 : reader.GetInt32(50)),
                        UserID = (reader.IsDBNull(51) ? 0 : reader.GetInt32(51)),
                        ImgFileName = (reader.IsDBNull(52) ? string.Empty : reader.GetString(52)),
                        RawFileName = (reader.IsDBNull(53) ? string.Empty : reader.GetString(53)),
                        UserFullName = (reader.IsDBNull(54) ? string.Empty : reader.GetString(54)),
                        SiteCode = (reader.IsDBNull(55) ? string.Empty : reader.GetString(55)),
                        TransFlag = (reader.IsDBNull(56) ? string.Empty : reader.GetString(56)),
                        TransDttm = (reader.IsDBNull(57) ? new DateTime(1900, 1, 1) : reader.GetDateTime(57)),
                        AuditBy = (reader.IsDBNull(58) ? string.Empty : reader.GetString(58)),
                        AuditIP = (reader.IsDBNull(59) ? string.Empty : reader.GetString(59)),
                        AuditTime = (reader.IsDBNull(60) ? new DateTime(1900, 1, 1) : reader.GetDateTime(60)),
                        ProjectID = (reader.IsDBNull(61) ? string.Empty : reader.GetString(61)),
                        ProjectName = (reader.IsDBNull(62) ? string.Empty : reader.GetString(62)),
                        VirtualGroupID = (reader.IsDBNull(63) ? string.Empty : reader.GetString(63)),
                        VirtualGroupName = (reader.IsDBNull(64) ? string.Empty : reader.GetString(64)),
                        LogType = (reader.IsDBNull(65) ? string.Empty : reader.GetString(65)),
                        FunctionJobId = (reader.IsDBNull(66) ? string.Empty : reader.GetString(66)),
                        FunctionGuid = (reader.IsDBNull(67) ? string.Empty : reader.GetString(67)),
                        MonoPages = (reader.IsDBNull(68) ? 0 : reader.GetInt32(68)),
                        ColorPages = (reader.IsDBNull(69) ? 0 : reader.GetInt32(69)),
                        PapersPrinted = (reader.IsDBNull(70) ? 0 : reader.GetInt32(70)),
                        Uda01 = (reader.IsDBNull(71) ? string.Empty : reader.GetString(71)),
                        Uda02 = (reader.IsDBNull(72) ? string.Empty : reader.GetString(72)),
                        Uda03 = (reader.IsDBNull(73) ? string.Empty : reader.GetString(73)),
                        Uda04 = (reader.IsDBNull(74) ? string.Empty : reader.GetString(74)),
                        Uda05 = (reader.IsDBNull(75) ? string.Empty : reader.GetString(75)),
                        Uda06 = (reader.IsDBNull(76) ? string.Empty : reader.GetString(76)),
                        Uda07 = (reader.IsDBNull(77) ? string.Empty : reader.GetString(77)),
                        Uda08 = (reader.IsDBNull(78) ? string.Empty : reader.GetString(78)),
                        Uda09 = (reader.IsDBNull(79) ? string.Empty : reader.GetString(79)),
                        Uda10 = (reader.IsDBNull(80) ? string.Empty : reader.GetString(80))
                    };
                }
            }
            // Null means no row has that JobID.
            return (printLogsEntity);
        }

        /// <summary>
        /// 通过FunctonGuid获取PrintLog
        /// </summary>
        /// <param name="functionGuid">FunctonGuid</param>
        /// <returns>PrintLogsEntity实例</returns>
        public PrintLogsEntity GetPrintLogByFunctonGuid(string functionGuid)
        {
            // Finds a row by its FunctionGuid text. With no ORDER BY, when several rows share a
            // FunctionGuid, the one returned is whichever the provider yields first.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT [JobID],[PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],");
            cmd.Append("[Copies],[NotifyName],[DataType],[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],[PaperSize],[Color],[Duplex],[Status],[UnitCost],");
            cmd.Append("[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],[GroupID],");
            cmd.Append("[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            cmd.Append("[MonoPages],[ColorPages],[PapersPrinted] ");
            cmd.Append(",[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10] ");
            cmd.Append("FROM [PrintLogs] ");
            cmd.Append("WHERE [FunctionGuid]=@FunctionGuid ");
            PrintLogsEntity printLogsEntity = null;
            // The GUID string is bound as a parameter, so quotes inside it need no escaping in the
            // SQL text. Its type is inferred from the string.
            OleDbParameter para = new OleDbParameter("@FunctionGuid",functionGuid);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), new OleDbParameter[] { para });
                // Only the first matching row is mapped. With no match, the method returns null.
                if (reader.Read())
                {
                    // The Uda01 to Uda10 text columns at ordinals 71 to 80 are mapped like every
                    // other string, with null becoming string.Empty. The entity is filled
                    // completely, so it has the same shape as one from the list readers.
                    printLogsEntity = new PrintLogsEntity
                    {
                        JobID = reader.GetInt32(0),
                        PrinterIndex = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1)),
                        PrinterName = (reader.IsDBNull(2) ? string.Empty : reader.GetString(2)),
                        PrinterPort = (reader.IsDBNull(3) ? string.Empty : reader.GetString(3)),
                        PrinterServer = (reader.IsDBNull(4) ? string.Empty : reader.GetString(4)),
                        PrinterShare = (reader.IsDBNull(5) ? string.Empty : reader.GetString(5)),
                        Computer = (reader.IsDBNull(6) ? string.Empty : reader.GetString(6)),
                        User = (reader.IsDBNull(7) ? string.Empty : reader.GetString(7)),
                        GroupName = (reader.IsDBNull(8) ? string.Empty : reader.GetString(8)),
                        IP = (reader.IsDBNull(9) ? string.Empty : reader.GetString(9)),
                        MAC = (reader.IsDBNull(10) ? string.Empty : reader.GetString(10)),
                        Document = (reader.IsDBNull(11) ? string.Empty : reader.GetString(11)),
                        TotalBytes = (reader.IsDBNull(12) ? 0 : Convert.ToDecimal(reader.GetDouble(12))),
                        TotalPages = (reader.IsDBNull(13) ? 0 : Convert.ToDecimal(reader.GetDouble(13))),
                        BytesPrinted = (reader.IsDBNull(14) ? 0 : Convert.ToDecimal(reader.GetDouble(14))),
                        PagesPrinted = (reader.IsDBNull(15) ? 0 : Convert.ToDecimal(reader.GetDouble(15))),
                        Copies = (reader.IsDBNull(16) ? 0 : Convert.ToDecimal(reader.GetDouble(16))),
                        NotifyName = (reader.IsDBNull(17) ? string.Empty : reader.GetString(17)),
                        DataType = (reader.IsDBNull(18) ? string.Empty : reader.GetString(18)),
                        PrintProcessor = (reader.IsDBNull(19) ? string.Empty : reader.GetString(19)),
                        Parameters = (reader.IsDBNull(20) ? string.Empty : reader.GetString(20)),
                        DriverName = (reader.IsDBNull(21) ? string.Empty : reader.GetString(21)),
                        Priority = (reader.IsDBNull(22) ? 0 : reader.GetInt32(22)),
                        Position = (reader.IsDBNull(23) ? 0 : reader.GetInt32(23)),
                        StartTime = (reader.IsDBNull(24) ? 0 : reader.GetInt32(24)),
                        UntilTime = (reader.IsDBNull(25) ? 0 : reader.GetInt32(25)),
                        SubmitTime = (reader.IsDBNull(26) ? new DateTime(1900, 1, 1) : reader.GetDateTime(26)),
                        Orientation = (reader.IsDBNull(27) ? string.Empty : reader.GetString(27)),
                        PaperSize = (reader.IsDBNull(28) ? string.Empty : reader.GetString(28)),
                        Color = (reader.IsDBNull(29) ? string.Empty : reader.GetString(29)),
                        Duplex = (reader.IsDBNull(30) ? string.Empty : reader.GetString(30)),
                        Status = (reader.IsDBNull(31) ? string.Empty : reader.GetString(31)),
                        UnitCost = (reader.IsDBNull(32) ? 0 : Convert.ToDecimal(reader.GetDouble(32))),
                        TotalCost = (reader.IsDBNull(33) ? 0 : Convert.ToDecimal(reader.GetDouble(33))),
                        ResultCode = (reader.IsDBNull(34) ? string.Empty : reader.GetString(34)),
                        ResultDesc = (reader.IsDBNull(35) ? string.Empty : reader.GetString(35)),
                        FileType = (reader.IsDBNull(36) ? string.Empty : reader.GetString(36)),
                        AppType = (reader.IsDBNull(37) ? string.Empty : reader.GetString(37)),
                        LogYear = (reader.IsDBNull(38) ? 0 : reader.GetInt32(38)),
                        LogQuarter = (reader.IsDBNull(39) ? 0 : reader.GetInt32(39)),
                        LogMonth = (reader.IsDBNull(40) ? 0 : reader.GetInt32(40)),
                        LogDay = (reader.IsDBNull(41) ? 0 : reader.GetInt32(41)),
                        LogHour = (reader.IsDBNull(42) ? 0 : reader.GetInt32(42)),
                        LogMinute = (reader.IsDBNull(43) ? 0 : reader.GetInt32(43)),
                        LogSecond = (reader.IsDBNull(44) ? 0 : reader.GetInt32(44)),
                        WeekOfYear = (reader.IsDBNull(45) ? 0 : reader.GetInt32(45)),
                        DayOfYear = (reader.IsDBNull(46) ? 0 : reader.GetInt32(46)),
                        WeekDay = (reader.IsDBNull(47) ? 0 : reader.GetInt32(47)),
                        ServerID = (reader.IsDBNull(48) ? 0 : reader.GetInt32(48)),
                        PrinterID = (reader.IsDBNull(49) ? 0 : reader.GetInt32(49)),
                        GroupID = (reader.IsDBNull(50) ? 0 : reader.GetInt32(50)),
                        UserID = (reader.IsDBNull(51) ? 0 : reader.GetInt32(51)),
                        ImgFileName = (reader.IsDBNull(52) ? string.Empty : reader.GetString(52)),
                        RawFileName = (reader.IsDBNull(53) ? string.Empty : reader.GetString(53)),
                        UserFullName = (reader.IsDBNull(54) ? string.Empty : reader.GetString(54)),
                        SiteCode = (reader.IsDBNull(55) ? string.Empty : reader.GetString(55)),
                        TransFlag = (reader.IsDBNull(56) ? string.Empty : reader.GetString(56)),
                        TransDttm = (reader.IsDBNull(57) ? new DateTime(1900, 1, 1) : reader.GetDateTime(57)),
                        AuditBy = (reader.IsDBNull(58) ? string.Empty : reader.GetString(58)),
                        AuditIP = (reader.IsDBNull(59) ? string.Empty : reader.GetString(59)),
                        AuditTime = (reader.IsDBNull(60) ? new DateTime(1900, 1, 1) : reader.GetDateTime(60)),
                        ProjectID = (reader.IsDBNull(61) ? string.Empty : reader.GetString(61)),
                        ProjectName = (reader.IsDBNull(62) ? string.Empty : reader.GetString(62)),
                        VirtualGroupID = (reader.IsDBNull(63) ? string.Empty : reader.GetString(63)),
                        VirtualGroupName = (reader.IsDBNull(64) ? string.Empty : reader.GetString(64)),
                        LogType = (reader.IsDBNull(65) ? string.Empty : reader.GetString(65)),
                        FunctionJobId = (reader.IsDBNull(66) ? string.Empty : reader.GetString(66)),
                        FunctionGuid = (reader.IsDBNull(67) ? string.Empty : reader.GetString(67)),
                        MonoPages = (reader.IsDBNull(68) ? 0 : reader.GetInt32(68)),
                        ColorPages = (reader.IsDBNull(69) ? 0 : reader.GetInt32(69)),
                        PapersPrinted = (reader.IsDBNull(70) ? 0 : reader.GetInt32(70)),
                        Uda01 = (reader.IsDBNull(71) ? string.Empty : reader.GetString(71)),
                        Uda02 = (reader.IsDBNull(72) ? string.Empty : reader.GetString(72)),
                        Uda03 = (reader.IsDBNull(73) ? string.Empty : reader.GetString(73)),
                        Uda04 = (reader.IsDBNull(74) ? string.Empty : reader.GetString(74)),
                        Uda05 = (reader.IsDBNull(75) ? string.Empty : reader.GetString(75)),
                        Uda06 = (reader.IsDBNull(76) ? string.Empty : reader.GetString(76)),
                        Uda07 = (reader.IsDBNull(77) ? string.Empty : reader.GetString(77)),
                        Uda08 = (reader.IsDBNull(78) ? string.Empty : reader.GetString(78)),
                        Uda09 = (reader.IsDBNull(79) ? string.Empty : reader.GetString(79)),
                        Uda10 = (reader.IsDBNull(80) ? string.Empty : reader.GetString(80))
                    };
                }
            }
            // Null means no row carries that FunctionGuid.
            return (printLogsEntity);
        }

        /// <summary>
        /// 插入PrintLog
        /// </summary>
        /// <param name="printLogsEntity">PrintLogsEntity实例</param>
        /// <returns></returns>
        public void InsertPrintLog(PrintLogsEntity printLogsEntity)
        {
            // Inserts one row from every PrintLogsEntity property except JobID. JobID is left out
            // of both the column list and the VALUES list, so the table supplies it and the
            // entity's JobID is ignored. The new JobID is not read back here, so a caller that
            // needs it must query for the row afterwards.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("INSERT INTO PrintLogs ");
            cmd.Append("([PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],");
            cmd.Append("[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],[Copies],[NotifyName],[DataType],");
            cmd.Append("[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],");
            cmd.Append("[PaperSize],[Color],[Duplex],[Status],[UnitCost],[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],");
            cmd.Append("[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],");
            cmd.Append("[GroupID],[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],");
            cmd.Append("[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            // The column list and the VALUES list below must keep the same 80 entries in the same
            // order. A column added to one and not the other makes the statement fail or shifts
            // values into the wrong columns.
            cmd.Append("[MonoPages],[ColorPages],[PapersPrinted],[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10])");
            cmd.Append("VALUES ");
            cmd.Append("(@PrinterIndex,@PrinterName,@PrinterPort,@PrinterServer,@PrinterShare,@Computer,@User,@GroupName,");
            cmd.Append("@IP,@MAC,@Document,@TotalBytes,@TotalPages,@BytesPrinted,@PagesPrinted,@Copies,@NotifyName,@DataType,");
            cmd.Append("@PrintProcessor,@Parameters,@DriverName,@Priority,@Position,@StartTime,@UntilTime,@SubmitTime,@Orientation,");
            cmd.Append("@PaperSize,@Color,@Duplex,@Status,@UnitCost,@TotalCost,@ResultCode,@ResultDesc,@FileType,@AppType,@LogYear,");
            cmd.Append("@LogQuarter,@LogMonth,@LogDay,@LogHour,@LogMinute,@LogSecond,@WeekOfYear,@DayOfYear,@WeekDay,@ServerID,@PrinterID,");
            cmd.Append("@GroupID,@UserID,@ImgFileName,@RawFileName,@UserFullName,@SiteCode,@TransFlag,@TransDttm,@AuditBy,@AuditIP,");
            cmd.Append("@AuditTime,@ProjectID,@ProjectName,@VirtualGroupID,@VirtualGroupName,@LogType,@FunctionJobId,@FunctionGuid,");
            cmd.Append("@MonoPages,@ColorPages,@PapersPrinted,@Uda01,@Uda02,@Uda03,@Uda04,@Uda05,@Uda06,@Uda07,@Uda08,@Uda09,@Uda10)");

            // Parameters are added in exactly the order of the VALUES placeholders. OleDb binds by
            // position, so reordering either list silently puts values into the wrong columns, or
            // fails when the types do not fit.
            List<OleDbParameter> paras = new List<OleDbParameter>();
            // Integer properties are sent as OleDbType.Numeric, the counts and costs as Double,
            // the timestamps as Date and the text as VarWChar. MonoPages, ColorPages and
            // PapersPrinted use Integer instead.
            paras.Add(new OleDbParameter("@PrinterIndex", printLogsEntity.PrinterIndex) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@PrinterName", printLogsEntity.PrinterName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PrinterPort", printLogsEntity.PrinterPort) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PrinterServer", printLogsEntity.PrinterServer) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PrinterShare", printLogsEntity.PrinterShare) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Computer", printLogsEntity.Computer) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@User", printLogsEntity.User) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@GroupName", printLogsEntity.GroupName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@IP", printLogsEntity.IP) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@MAC", printLogsEntity.MAC) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Document", printLogsEntity.Document) { OleDbType = OleDbType.VarWChar });
            // The five decimal counts are sent as OleDbType.Double, matching the Double storage
            // the readers expect through GetDouble. A decimal with more significant digits than a
            // double holds is rounded on the way in.
            paras.Add(new OleDbParameter("@TotalBytes", printLogsEntity.TotalBytes) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@TotalPages", printLogsEntity.TotalPages) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@BytesPrinted", printLogsEntity.BytesPrinted) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@PagesPrinted", printLogsEntity.PagesPrinted) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@Copies", printLogsEntity.Copies) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@NotifyName", printLogsEntity.NotifyName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@DataType", printLogsEntity.DataType) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PrintProcessor", printLogsEntity.PrintProcessor) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Parameters", printLogsEntity.Parameters) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@DriverName", printLogsEntity.DriverName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Priority", printLogsEntity.Priority) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@Position", printLogsEntity.Position) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@StartTime", printLogsEntity.StartTime) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@UntilTime", printLogsEntity.UntilTime) { OleDbType = OleDbType.Numeric });
            // SubmitTime is stored exactly as given. An entity read from a row whose SubmitTime
            // was null carries the fixed default date, and that date is written as a real value,
            // not as null.
            paras.Add(new OleDbParameter("@SubmitTime", printLogsEntity.SubmitTime) { OleDbType = OleDbType.Date });
            paras.Add(new OleDbParameter("@Orientation", printLogsEntity.Orientation) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PaperSize", printLogsEntity.PaperSize) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Color", printLogsEntity.Color) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Duplex", printLogsEntity.Duplex) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Status", printLogsEntity.Status) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@UnitCost", printLogsEntity.UnitCost) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@TotalCost", printLogsEntity.TotalCost) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@ResultCode", printLogsEntity.ResultCode) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@ResultDesc", printLogsEntity.ResultDesc) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@FileType", printLogsEntity.FileType) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@AppType", printLogsEntity.AppType) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@LogYear", printLogsEntity.LogYear) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogQuarter", printLogsEntity.LogQuarter) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogMonth", printLogsEntity.LogMonth) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogDay", printLogsEntity.LogDay) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogHour", printLogsEntity.LogHour) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogMinute", printLogsEntity.LogMinute) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogSecond", printLogsEntity.LogSecond) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@WeekOfYear", printLogsEntity.WeekOfYear) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@DayOfYear", printLogsEntity.DayOfYear) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@WeekDay", printLogsEntity.WeekDay) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@ServerID", printLogsEntity.ServerID) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@PrinterID", printLogsEntity.PrinterID) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@GroupID", printLogsEntity.GroupID) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@UserID", printLogsEntity.UserID) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@ImgFileName", printLogsEntity.ImgFileName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@RawFileName", printLogsEntity.RawFileName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@UserFullName", printLogsEntity.UserFullName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@SiteCode", printLogsEntity.SiteCode) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@TransFlag", printLogsEntity.TransFlag) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@TransDttm", printLogsEntity.TransDttm) { OleDbType = OleDbType.Date });
            paras.Add(new OleDbParameter("@AuditBy", printLogsEntity.AuditBy) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@AuditIP", printLogsEntity.AuditIP) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@AuditTime", printLogsEntity.AuditTime) { OleDbType = OleDbType.Date });
            paras.Add(new OleDbParameter("@ProjectID", printLogsEntity.ProjectID) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@ProjectName", printLogsEntity.ProjectName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@VirtualGroupID", printLogsEntity.VirtualGroupID) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@VirtualGroupName", printLogsEntity.VirtualGroupName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@LogType", printLogsEntity.LogType) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@FunctionJobId", printLogsEntity.FunctionJobId) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@FunctionGuid", printLogsEntity.FunctionGuid) { OleDbType = OleDbType.VarWChar });
            // These three counts are sent as Integer, which matches the GetInt32 reads at ordinals
            // 68 to 70.
            paras.Add(new OleDbParameter("@MonoPages", printLogsEntity.MonoPages) { OleDbType = OleDbType.Integer });
            paras.Add(new OleDbParameter("@ColorPages", printLogsEntity.ColorPages) { OleDbType = OleDbType.Integer });
            paras.Add(new OleDbParameter("@PapersPrinted", printLogsEntity.PapersPrinted) { OleDbType = OleDbType.Integer });
            paras.Add(new OleDbParameter("@Uda01", printLogsEntity.Uda01) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda02", printLogsEntity.Uda02) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda03", printLogsEntity.Uda03) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda04", printLogsEntity.Uda04) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda05", printLogsEntity.Uda05) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda06", printLogsEntity.Uda06) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda07", printLogsEntity.Uda07) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda08", printLogsEntity.Uda08) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda09", printLogsEntity.Uda09) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda10", printLogsEntity.Uda10) { OleDbType = OleDbType.VarWChar });

            // Creates a connection just for this insert and disposes it at the end of the block.
            // The overload below takes a caller's connection so that several inserts can share
            // one.
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The affected-row count is not used, so nothing is returned to the caller.
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), paras.ToArray());
            }
        }


        /// <summary>
        /// 插入PrintLog
        /// </summary>
        /// <param name="printLogsEntity">PrintLogsEntity实例</param>
        /// <param name="conn">数据库连接</param>
        /// <returns></returns>
        public void InsertPrintLog(PrintLogsEntity printLogsEntity,DbConnection conn)
        {
            // Uses the same INSERT text and parameter list as the overload above, run on a
            // connection the caller supplies and keeps. Nothing here disposes that connection, so
            // the caller can run several inserts on it and must close it itself. Any change to one
            // insert overload must be made to the other.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("INSERT INTO PrintLogs ");
            cmd.Append("([PrinterIndex],[PrinterName],[PrinterPort],[PrinterServer],[PrinterShare],[Computer],[User],[GroupName],");
            cmd.Append("[IP],[MAC],[Document],[TotalBytes],[TotalPages],[BytesPrinted],[PagesPrinted],[Copies],[NotifyName],[DataType],");
            cmd.Append("[PrintProcessor],[Parameters],[DriverName],[Priority],[Position],[StartTime],[UntilTime],[SubmitTime],[Orientation],");
            cmd.Append("[PaperSize],[Color],[Duplex],[Status],[UnitCost],[TotalCost],[ResultCode],[ResultDesc],[FileType],[AppType],[LogYear],");
            cmd.Append("[LogQuarter],[LogMonth],[LogDay],[LogHour],[LogMinute],[LogSecond],[WeekOfYear],[DayOfYear],[WeekDay],[ServerID],[PrinterID],");
            cmd.Append("[GroupID],[UserID],[ImgFileName],[RawFileName],[UserFullName],[SiteCode],[TransFlag],[TransDttm],[AuditBy],[AuditIP],");
            cmd.Append("[AuditTime],[ProjectID],[ProjectName],[VirtualGroupID],[VirtualGroupName],[LogType],[FunctionJobId],[FunctionGuid],");
            cmd.Append("[MonoPages],[ColorPages],[PapersPrinted],[Uda01],[Uda02],[Uda03],[Uda04],[Uda05],[Uda06],[Uda07],[Uda08],[Uda09],[Uda10])");
            cmd.Append("VALUES ");
            cmd.Append("(@PrinterIndex,@PrinterName,@PrinterPort,@PrinterServer,@PrinterShare,@Computer,@User,@GroupName,");
            cmd.Append("@IP,@MAC,@Document,@TotalBytes,@TotalPages,@BytesPrinted,@PagesPrinted,@Copies,@NotifyName,@DataType,");
            cmd.Append("@PrintProcessor,@Parameters,@DriverName,@Priority,@Position,@StartTime,@UntilTime,@SubmitTime,@Orientation,");
            cmd.Append("@PaperSize,@Color,@Duplex,@Status,@UnitCost,@TotalCost,@ResultCode,@ResultDesc,@FileType,@AppType,@LogYear,");
            cmd.Append("@LogQuarter,@LogMonth,@LogDay,@LogHour,@LogMinute,@LogSecond,@WeekOfYear,@DayOfYear,@WeekDay,@ServerID,@PrinterID,");
            cmd.Append("@GroupID,@UserID,@ImgFileName,@RawFileName,@UserFullName,@SiteCode,@TransFlag,@TransDttm,@AuditBy,@AuditIP,");
            cmd.Append("@AuditTime,@ProjectID,@ProjectName,@VirtualGroupID,@VirtualGroupName,@LogType,@FunctionJobId,@FunctionGuid,");
            cmd.Append("@MonoPages,@ColorPages,@PapersPrinted,@Uda01,@Uda02,@Uda03,@Uda04,@Uda05,@Uda06,@Uda07,@Uda08,@Uda09,@Uda10)");

            // Parameter order again follows the VALUES list one for one. JobID is absent here too,
            // so the table assigns it.
            List<OleDbParameter> paras = new List<OleDbParameter>();
            paras.Add(new OleDbParameter("@PrinterIndex", printLogsEntity.PrinterIndex) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@PrinterName", printLogsEntity.PrinterName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PrinterPort", printLogsEntity.PrinterPort) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PrinterServer", printLogsEntity.PrinterServer) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PrinterShare", printLogsEntity.PrinterShare) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Computer", printLogsEntity.Computer) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@User", printLogsEntity.User) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@GroupName", printLogsEntity.GroupName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@IP", printLogsEntity.IP) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@MAC", printLogsEntity.MAC) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Document", printLogsEntity.Document) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@TotalBytes", printLogsEntity.TotalBytes) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@TotalPages", printLogsEntity.TotalPages) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@BytesPrinted", printLogsEntity.BytesPrinted) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@PagesPrinted", printLogsEntity.PagesPrinted) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@Copies", printLogsEntity.Copies) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@NotifyName", printLogsEntity.NotifyName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@DataType", printLogsEntity.DataType) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PrintProcessor", printLogsEntity.PrintProcessor) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Parameters", printLogsEntity.Parameters) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@DriverName", printLogsEntity.DriverName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Priority", printLogsEntity.Priority) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@Position", printLogsEntity.Position) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@StartTime", printLogsEntity.StartTime) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@UntilTime", printLogsEntity.UntilTime) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@SubmitTime", printLogsEntity.SubmitTime) { OleDbType = OleDbType.Date });
            paras.Add(new OleDbParameter("@Orientation", printLogsEntity.Orientation) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PaperSize", printLogsEntity.PaperSize) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Color", printLogsEntity.Color) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Duplex", printLogsEntity.Duplex) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Status", printLogsEntity.Status) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@UnitCost", printLogsEntity.UnitCost) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@TotalCost", printLogsEntity.TotalCost) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@ResultCode", printLogsEntity.ResultCode) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@ResultDesc", printLogsEntity.ResultDesc) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@FileType", printLogsEntity.FileType) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@AppType", printLogsEntity.AppType) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@LogYear", printLogsEntity.LogYear) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogQuarter", printLogsEntity.LogQuarter) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogMonth", printLogsEntity.LogMonth) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogDay", printLogsEntity.LogDay) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogHour", printLogsEntity.LogHour) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogMinute", printLogsEntity.LogMinute) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogSecond", printLogsEntity.LogSecond) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@WeekOfYear", printLogsEntity.WeekOfYear) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@DayOfYear", printLogsEntity.DayOfYear) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@WeekDay", printLogsEntity.WeekDay) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@ServerID", printLogsEntity.ServerID) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@PrinterID", printLogsEntity.PrinterID) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@GroupID", printLogsEntity.GroupID) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@UserID", printLogsEntity.UserID) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@ImgFileName", printLogsEntity.ImgFileName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@RawFileName", printLogsEntity.RawFileName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@UserFullName", printLogsEntity.UserFullName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@SiteCode", printLogsEntity.SiteCode) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@TransFlag", printLogsEntity.TransFlag) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@TransDttm", printLogsEntity.TransDttm) { OleDbType = OleDbType.Date });
            paras.Add(new OleDbParameter("@AuditBy", printLogsEntity.AuditBy) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@AuditIP", printLogsEntity.AuditIP) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@AuditTime", printLogsEntity.AuditTime) { OleDbType = OleDbType.Date });
            paras.Add(new OleDbParameter("@ProjectID", printLogsEntity.ProjectID) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@ProjectName", printLogsEntity.ProjectName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@VirtualGroupID", printLogsEntity.VirtualGroupID) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@VirtualGroupName", printLogsEntity.VirtualGroupName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@LogType", printLogsEntity.LogType) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@FunctionJobId", printLogsEntity.FunctionJobId) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@FunctionGuid", printLogsEntity.FunctionGuid) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@MonoPages", printLogsEntity.MonoPages) { OleDbType = OleDbType.Integer });
            paras.Add(new OleDbParameter("@ColorPages", printLogsEntity.ColorPages) { OleDbType = OleDbType.Integer });
            paras.Add(new OleDbParameter("@PapersPrinted", printLogsEntity.PapersPrinted) { OleDbType = OleDbType.Integer });
            paras.Add(new OleDbParameter("@Uda01", printLogsEntity.Uda01) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda02", printLogsEntity.Uda02) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda03", printLogsEntity.Uda03) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda04", printLogsEntity.Uda04) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda05", printLogsEntity.Uda05) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda06", printLogsEntity.Uda06) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda07", printLogsEntity.Uda07) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda08", printLogsEntity.Uda08) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda09", printLogsEntity.Uda09) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda10", printLogsEntity.Uda10) { OleDbType = OleDbType.VarWChar });

            // The cast needs an OleDbConnection at run time. A DbConnection from any other
            // provider throws InvalidCastException here, after all the parameters have been built.
            OleDbHelper.ExecuteNonQuery((OleDbConnection)conn, CommandType.Text, cmd.ToString(), paras.ToArray());
        }

        /// <summary>
        /// 更新PrintLog
        /// </summary>
        /// <param name="printLogsEntity">PrintLogsEntity实例</param>
        /// <returns></returns>
        public void UpdatePrintLog(PrintLogsEntity printLogsEntity)
        {
            // Overwrites every column of the row whose JobID matches the entity's JobID. There is
            // no partial update: every property, defaults included, is written as it currently
            // stands. Read the row first and change only the wanted properties when the other
            // columns must keep their values.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("UPDATE PrintLogs SET ");
            cmd.Append("[PrinterIndex]=@PrinterIndex,");
            cmd.Append("[PrinterName]=@PrinterName,");
            cmd.Append("[PrinterPort]=@PrinterPort,");
            cmd.Append("[PrinterServer]=@PrinterServer,");
            cmd.Append("[PrinterShare]=@PrinterShare,");
            cmd.Append("[Computer]=@Computer,");
            cmd.Append("[User]=@User,");
            cmd.Append("[GroupName]=@GroupName,");
            cmd.Append("[IP]=@IP,");
            cmd.Append("[MAC]=@MAC,");
            cmd.Append("[Document]=@Document,");
            cmd.Append("[TotalBytes]=@TotalBytes,");
            cmd.Append("[TotalPages]=@TotalPages,");
            cmd.Append("[BytesPrinted]=@BytesPrinted,");
            cmd.Append("[PagesPrinted]=@PagesPrinted,");
            cmd.Append("[Copies]=@Copies,");
            cmd.Append("[NotifyName]=@NotifyName,");
            cmd.Append("[DataType]=@DataType,");
            cmd.Append("[PrintProcessor]=@PrintProcessor,");
            cmd.Append("[Parameters]=@Parameters,");
            cmd.Append("[DriverName]=@DriverName,");
            cmd.Append("[Priority]=@Priority,");
            cmd.Append("[Position]=@Position,");
            cmd.Append("[StartTime]=@StartTime,");
            cmd.Append("[UntilTime]=@UntilTime,");
            cmd.Append("[SubmitTime]=@SubmitTime,");
            cmd.Append("[Orientation]=@Orientation,");
            cmd.Append("[PaperSize]=@PaperSize,");
            cmd.Append("[Color]=@Color,");
            cmd.Append("[Duplex]=@Duplex,");
            cmd.Append("[Status]=@Status,");
            cmd.Append("[UnitCost]=@UnitCost,");
            cmd.Append("[TotalCost]=@TotalCost,");
            cmd.Append("[ResultCode]=@ResultCode,");
            cmd.Append("[ResultDesc]=@ResultDesc,");
            cmd.Append("[FileType]=@FileType,");
            cmd.Append("[AppType]=@AppType,");
            cmd.Append("[LogYear]=@LogYear,");
            cmd.Append("[LogQuarter]=@LogQuarter,");
            cmd.Append("[LogMonth]=@LogMonth,");
            cmd.Append("[LogDay]=@LogDay,");
            cmd.Append("[LogHour]=@LogHour,");
            cmd.Append("[LogMinute]=@LogMinute,");
            cmd.Append("[LogSecond]=@LogSecond,");
            cmd.Append("[WeekOfYear]=@WeekOfYear,");
            cmd.Append("[DayOfYear]=@DayOfYear,");
            cmd.Append("[WeekDay]=@WeekDay,");
            cmd.Append("[ServerID]=@ServerID,");
            cmd.Append("[PrinterID]=@PrinterID,");
            cmd.Append("[GroupID]=@GroupID,");
            cmd.Append("[UserID]=@UserID,");
            cmd.Append("[ImgFileName]=@ImgFileName,");
            cmd.Append("[RawFileName]=@RawFileName,");
            cmd.Append("[UserFullName]=@UserFullName,");
            cmd.Append("[SiteCode]=@SiteCode,");
            cmd.Append("[TransFlag]=@TransFlag,");
            cmd.Append("[TransDttm]=@TransDttm,");
            cmd.Append("[AuditBy]=@AuditBy,");
            cmd.Append("[AuditIP]=@AuditIP,");
            cmd.Append("[AuditTime]=@AuditTime,");
            cmd.Append("[ProjectID]=@ProjectID,");
            cmd.Append("[ProjectName]=@ProjectName,");
            cmd.Append("[VirtualGroupID]=@VirtualGroupID,");
            cmd.Append("[VirtualGroupName]=@VirtualGroupName,");
            cmd.Append("[LogType]=@LogType,");
            cmd.Append("[FunctionJobId]=@FunctionJobId,");
            cmd.Append("[FunctionGuid]=@FunctionGuid,");
            cmd.Append("[MonoPages]=@MonoPages,");
            cmd.Append("[ColorPages]=@ColorPages,");
            cmd.Append("[PapersPrinted]=@PapersPrinted,");
            cmd.Append("[Uda01]=@Uda01,");
            cmd.Append("[Uda02]=@Uda02,");
            cmd.Append("[Uda03]=@Uda03,");
            cmd.Append("[Uda04]=@Uda04,");
            cmd.Append("[Uda05]=@Uda05,");
            cmd.Append("[Uda06]=@Uda06,");
            cmd.Append("[Uda07]=@Uda07,");
            cmd.Append("[Uda08]=@Uda08,");
            cmd.Append("[Uda09]=@Uda09,");
            // The last SET item has no comma, and the trailing space keeps WHERE apart from it.
            cmd.Append("[Uda10]=@Uda10 ");
            // @JobID is the last placeholder in the text, which is why its parameter is added last
            // below.
            cmd.Append("WHERE [JobID]=@JobID ");

            // The parameters follow the SET list and then JobID. A new column must be placed at
            // the same position in both the SET text and this list.
            List<OleDbParameter> paras = new List<OleDbParameter>();
            paras.Add(new OleDbParameter("@PrinterIndex", printLogsEntity.PrinterIndex) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@PrinterName", printLogsEntity.PrinterName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PrinterPort", printLogsEntity.PrinterPort) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PrinterServer", printLogsEntity.PrinterServer) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PrinterShare", printLogsEntity.PrinterShare) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Computer", printLogsEntity.Computer) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@User", printLogsEntity.User) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@GroupName", printLogsEntity.GroupName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@IP", printLogsEntity.IP) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@MAC", printLogsEntity.MAC) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Document", printLogsEntity.Document) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@TotalBytes", printLogsEntity.TotalBytes) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@TotalPages", printLogsEntity.TotalPages) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@BytesPrinted", printLogsEntity.BytesPrinted) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@PagesPrinted", printLogsEntity.PagesPrinted) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@Copies", printLogsEntity.Copies) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@NotifyName", printLogsEntity.NotifyName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@DataType", printLogsEntity.DataType) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PrintProcessor", printLogsEntity.PrintProcessor) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Parameters", printLogsEntity.Parameters) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@DriverName", printLogsEntity.DriverName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Priority", printLogsEntity.Priority) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@Position", printLogsEntity.Position) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@StartTime", printLogsEntity.StartTime) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@UntilTime", printLogsEntity.UntilTime) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@SubmitTime", printLogsEntity.SubmitTime) { OleDbType = OleDbType.Date });
            paras.Add(new OleDbParameter("@Orientation", printLogsEntity.Orientation) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@PaperSize", printLogsEntity.PaperSize) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Color", printLogsEntity.Color) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Duplex", printLogsEntity.Duplex) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Status", printLogsEntity.Status) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@UnitCost", printLogsEntity.UnitCost) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@TotalCost", printLogsEntity.TotalCost) { OleDbType = OleDbType.Double });
            paras.Add(new OleDbParameter("@ResultCode", printLogsEntity.ResultCode) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@ResultDesc", printLogsEntity.ResultDesc) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@FileType", printLogsEntity.FileType) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@AppType", printLogsEntity.AppType) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@LogYear", printLogsEntity.LogYear) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogQuarter", printLogsEntity.LogQuarter) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogMonth", printLogsEntity.LogMonth) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogDay", printLogsEntity.LogDay) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogHour", printLogsEntity.LogHour) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogMinute", printLogsEntity.LogMinute) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@LogSecond", printLogsEntity.LogSecond) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@WeekOfYear", printLogsEntity.WeekOfYear) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@DayOfYear", printLogsEntity.DayOfYear) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@WeekDay", printLogsEntity.WeekDay) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@ServerID", printLogsEntity.ServerID) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@PrinterID", printLogsEntity.PrinterID) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@GroupID", printLogsEntity.GroupID) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@UserID", printLogsEntity.UserID) { OleDbType = OleDbType.Numeric });
            paras.Add(new OleDbParameter("@ImgFileName", printLogsEntity.ImgFileName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@RawFileName", printLogsEntity.RawFileName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@UserFullName", printLogsEntity.UserFullName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@SiteCode", printLogsEntity.SiteCode) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@TransFlag", printLogsEntity.TransFlag) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@TransDttm", printLogsEntity.TransDttm) { OleDbType = OleDbType.Date });
            paras.Add(new OleDbParameter("@AuditBy", printLogsEntity.AuditBy) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@AuditIP", printLogsEntity.AuditIP) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@AuditTime", printLogsEntity.AuditTime) { OleDbType = OleDbType.Date });
            paras.Add(new OleDbParameter("@ProjectID", printLogsEntity.ProjectID) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@ProjectName", printLogsEntity.ProjectName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@VirtualGroupID", printLogsEntity.VirtualGroupID) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@VirtualGroupName", printLogsEntity.VirtualGroupName) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@LogType", printLogsEntity.LogType) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@FunctionJobId", printLogsEntity.FunctionJobId) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@FunctionGuid", printLogsEntity.FunctionGuid) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@MonoPages", printLogsEntity.MonoPages) { OleDbType = OleDbType.Integer });
            paras.Add(new OleDbParameter("@ColorPages", printLogsEntity.ColorPages) { OleDbType = OleDbType.Integer });
            paras.Add(new OleDbParameter("@PapersPrinted", printLogsEntity.PapersPrinted) { OleDbType = OleDbType.Integer });
            paras.Add(new OleDbParameter("@Uda01", printLogsEntity.Uda01) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda02", printLogsEntity.Uda02) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda03", printLogsEntity.Uda03) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda04", printLogsEntity.Uda04) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda05", printLogsEntity.Uda05) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda06", printLogsEntity.Uda06) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda07", printLogsEntity.Uda07) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda08", printLogsEntity.Uda08) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda09", printLogsEntity.Uda09) { OleDbType = OleDbType.VarWChar });
            paras.Add(new OleDbParameter("@Uda10", printLogsEntity.Uda10) { OleDbType = OleDbType.VarWChar });
            // Added last to match WHERE [JobID]=@JobID at the end of the statement. Moving it
            // earlier would shift every value after it by one column.
            paras.Add(new OleDbParameter("@JobID", printLogsEntity.JobID) { OleDbType = OleDbType.Numeric });

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The affected-row count is not used. An entity whose JobID matches no row leaves
                // the table unchanged, and nothing here reports it.
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), paras.ToArray());
            }
        }

        /// <summary>
        /// 删除PrintLog
        /// </summary>
        /// <param name="jobID">JobID</param>
        /// <returns></returns>
        public void DeletePrintLogByJobID(int jobID)
        {
            // Removes the row with the given JobID. A JobID with no row deletes nothing.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("DELETE FROM PrintLogs ");
            cmd.Append("WHERE JobID=@JobID ");

            // Sent as OleDbType.Numeric, as JobID is in UpdatePrintLog. It is the single
            // positional value.
            OleDbParameter para = new OleDbParameter("@JobID", jobID){ OleDbType=OleDbType.Numeric};

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), new OleDbParameter[] { para });
            }
        }

        /// <summary>
        /// 删除PrintLog
        /// </summary>
        /// <returns></returns>
        public void DelelePrintLog()
        {
            // DELETE with no WHERE clause removes every row of PrintLogs in one statement. It
            // takes no parameters.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("DELETE FROM PrintLogs ");

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // Uses the ExecuteNonQuery overload without parameters, on a connection created
                // and disposed in this block.
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString());
            }
        }


        /// <summary>
        /// 通过筛选条件和分组条件获取汇总数据
        /// </summary>
        /// <param name="start">开始日期</param>
        /// <param name="end">结束日期</param>
        /// <param name="logTypes">日志类型</param>
        /// <param name="status">打印状态</param>
        /// <param name="groupBy">分组条件（要求类型为文本类型）</param>
        /// <param name="orderby">排序字段(TotalBytes，TotalPages，TotalMonoPages,TotalColorPages,TotalCost,TotalJobs)</param>
        /// <param name="orderDirection">排序方向</param>
        /// <param name="filterStr">过滤条件</param>
        /// <returns>分组后的数据</returns>
        public List<Summary> GetSumPrintLogs(DateTime start, DateTime end, List<string> logTypes, List<string> status, List<string> groupBy, string orderby, string orderDirection,string filterStr)
        {
            // Groups the logs in a time window by the groupBy columns and totals bytes, pages,
            // mono pages, colour pages, cost and job count for each group. The mapping below reads
            // fixed ordinals 0 to 7, so groupBy must hold exactly two columns: an ID column first
            // and a name column second. The six aggregates then sit at ordinals 2 to 7.
            StringBuilder cmd = new StringBuilder();

            cmd.Append("select ");
            // Each groupBy entry becomes p.<name>, in list order, both here and in the GROUP BY
            // clause. Using the same order in both keeps the select ordinals in step with the
            // mapping. The names are written without brackets.
            groupBy.ForEach(q => cmd.Append("p." + string.Format("{0}", q) + ","));
            cmd.Append("sum(p.TotalBytes) ,");
            cmd.Append("sum(p.TotalPages) ,");
            // Mono and colour pages are multiplied by Copies on each row before summing. For
            // example, a job with 3 mono pages and 2 copies adds 6, while TotalPages and
            // TotalBytes are summed as stored.
            cmd.Append("sum(p.MonoPages*p.Copies) ,");
            cmd.Append("sum(p.ColorPages*p.Copies) ,");
            cmd.Append("sum(p.TotalCost) ,");
            // count(p.JobID) counts rows with a non-null JobID, so it gives the number of jobs in
            // each group.
            cmd.Append("count(p.JobID)  ");
            cmd.Append("from PrintLogs p ");
            // The window is written as #...# date literals, both ends inclusive. The custom format
            // with InvariantCulture gives / as the date separator and a 24-hour clock whatever the
            // current culture is, so the literal keeps one fixed shape.
            cmd.Append(string.Format("where p.SubmitTime>=#{0}# and p.SubmitTime<=#{1}# ", start.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture), end.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)));
            cmd.Append("and p.LogType in (");
            // Each log type is quoted with its single quotes doubled, and a null entry becomes ''.
            // Each value is followed by a comma.
            logTypes.ForEach(q => cmd.Append("'" + (q ?? string.Empty).Replace("'", "''") + "'" + ","));
            // Replaces the last character, the trailing comma, with ") " to close the list. For
            // example, types A and B give in ('A','B') . logTypes must hold at least one entry so
            // that the last character is that comma.
            cmd.Replace(",", ") ", cmd.Length - 1, 1);
            cmd.Append("and p.Status in (");
            // The status list uses the same quoting and closing, and it too needs at least one
            // entry.
            status.ForEach(q => cmd.Append("'" + (q ?? string.Empty).Replace("'", "''") + "'" + ","));
            cmd.Replace(",", ") ", cmd.Length - 1, 1);

            // filterStr is added as raw SQL after the status test. It must begin with a connective
            // such as AND and end with a space, because group by is appended directly after it.
            if (!string.IsNullOrEmpty(filterStr))
            {
                cmd.Append(filterStr);
            }

            cmd.Append("group by ");
            groupBy.ForEach(q => cmd.Append("p." + string.Format("{0}", q) + ","));
            // The trailing comma after the last group column becomes the space before ORDER BY.
            cmd.Replace(",", " ", cmd.Length - 1, 1);
            // Only DESC, ignoring case, sorts descending. Any other value, null included, sorts
            // ascending, which is the opposite default from the paged GetPrintLogs.
            string direction = string.Equals(orderDirection, "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
            // TotalJobs maps to count(p.JobID). Any other orderby value is placed inside sum() as
            // a PrintLogs column, so it must name such a column; for example, TotalBytes gives
            // order by sum(p.TotalBytes).
            if (orderby == "TotalJobs")
            {
                cmd.Append("order by count(p.JobID) " + direction + " ");
            }
            else
            {
                cmd.Append("order by sum(p." + orderby + ") " + direction + " ");
            }
            // This ExecuteReader overload takes the connection string itself, so this method
            // creates no OleDbConnection and disposes none.
            OleDbDataReader reader=OleDbHelper.ExecuteReader(OleDbHelper.ConnStr,CommandType.Text,cmd.ToString());

            // Raw values are buffered first, so the reader can be closed before any Summary is
            // built or any conversion runs.
            List<object[]> sumDataList = new List<object[]>();
            while(reader.Read())
            {
                // A null group key becomes an empty string, and a null aggregate becomes the int
                // 0. A SUM over only null values is null, so every total needs the check.
                sumDataList.Add(new object[] {
                    reader.IsDBNull(0)? "":reader.GetValue(0),
                    reader.IsDBNull(1)? 0:reader.GetValue(1),
                    reader.IsDBNull(2)? 0:reader.GetValue(2),
                    reader.IsDBNull(3)? 0:reader.GetValue(3),
                    reader.IsDBNull(4)? 0:reader.GetValue(4),
                    reader.IsDBNull(5)? 0:reader.GetValue(5),
                    reader.IsDBNull(6)? 0:reader.GetValue(6),
                    reader.IsDBNull(7)? 0:reader.GetValue(7)
                });
            }
            // Closes the reader once every row is buffered. Conversions below no longer depend on
            // it.
            reader.Close();

            List<Summary> sumList = new List<Summary>();
            foreach (object[] s in sumDataList)
            {
                // ID is parsed from the first group column with int.TryParse. A non-numeric or
                // empty key leaves it 0 instead of throwing.
                int id = 0;
                int.TryParse(s[0].ToString(), out id);
                // Criteria is the second group column, or [UNKNOWN] when that value was null or
                // empty. Ordinals 2 to 7 follow the select order, from TotalBytes to TotalJobs.
                // Convert.ToInt32 rounds a fractional mono or colour sum to the nearest integer,
                // with halves going to even.
                sumList.Add(new Summary()
                {
                    ID = id,
                    Criteria = s[1].ToString() == string.Empty ? "[UNKNOWN]" : s[1].ToString(),
                    TotalBytes = Convert.ToDecimal(s[2]),
                    TotalPages = Convert.ToDecimal(s[3]),
                    TotalMonoPages = Convert.ToInt32(s[4]),
                    TotalColorPages = Convert.ToInt32(s[5]),
                    TotalCost = Convert.ToDecimal(s[6]),
                    TotalJobs = Convert.ToDecimal(s[7])
                });
            }

            // Rows keep the ORDER BY sequence chosen above.
            return sumList;
        }


        /// <summary>
        /// 通过筛选条件和分组条件获取汇总数据
        /// </summary>
        /// <param name="start">开始日期</param>
        /// <param name="end">结束日期</param>
        /// <param name="printerIDs">打印机ID集合</param>
        /// <param name="justOut">仅输出性质的作业</param>
        /// <param name="groupBy">分组条件（要求类型为文本类型）</param>
        /// <param name="filterStr">过滤条件</param>
        /// <returns>分组后的数据</returns>
        public List<SummaryTyped> GetSumPrintLogs(DateTime start,DateTime end,List<string> printerIDs,bool justOut,List<string> groupBy,string filterStr)
        {
            // A second grouping query, counting only rows with Status P. The mapping reads
            // ordinals 0 to 12, so groupBy must name eight columns in this order: main ID, main
            // name, sub ID, sub name, log type, colour, paper size and duplex. The five aggregates
            // (pages, cost, mono pages, colour pages, job count) follow at ordinals 8 to 12.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("select ");
            groupBy.ForEach(q => cmd.Append("p." + string.Format("{0}", q) + ","));
            cmd.Append("sum(p.TotalPages) ,");
            cmd.Append("sum(p.TotalCost) ,");
            // Mono and colour pages are again multiplied by Copies per row, while pages and cost
            // are summed as stored.
            cmd.Append("sum(p.MonoPages*p.Copies) ,");
            cmd.Append("sum(p.ColorPages*p.Copies) ,");
            cmd.Append("count(p.JobID)  ");
            cmd.Append("from PrintLogs p ");
            // Uses the same inclusive #...# window, in the culture-independent format, as the
            // other overload.
            cmd.Append(string.Format("where p.SubmitTime>=#{0}# and p.SubmitTime<=#{1}# ", start.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture), end.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)));
            // A null printerIDs list skips the printer filter, so every printer is included. A
            // non-null list must hold at least one ID, so that the trailing comma can become the
            // closing parenthesis.
            if(printerIDs!=null)
            {
                cmd.Append("and p.PrinterID in(");
                // Each ID goes through Convert.ToInt32, so only its integer form reaches the text.
                // A non-numeric string throws FormatException before the query runs.
                printerIDs.ForEach(q => cmd.Append(Convert.ToInt32(q) + ","));
                cmd.Replace(",", ") ", cmd.Length - 1, 1);
            }
            if (justOut)
            {
                // justOut keeps only rows with a positive TotalCost, so zero-cost jobs drop out of
                // every total.
                cmd.Append("and p.TotalCost>0 ");
            }
            // Status is fixed to P here, where the other overload takes a list of status values.
            cmd.Append("and p.Status='P' ");
            // filterStr is raw SQL added before group by. It must start with a connective and end
            // with a space.
            if(!string.IsNullOrEmpty(filterStr))
            {
                cmd.Append(filterStr);
            }
            cmd.Append("group by ");
            groupBy.ForEach(q => cmd.Append("p." + string.Format("{0}", q) + ","));
            // The trailing comma after the last group column becomes a space. No ORDER BY follows,
            // so the row order is not fixed.
            cmd.Replace(",", " ", cmd.Length - 1, 1);

            // Passes the connection string to the helper, as the other summary query does, and
            // closes the reader after buffering.
            OleDbDataReader reader = OleDbHelper.ExecuteReader(OleDbHelper.ConnStr, CommandType.Text, cmd.ToString());

            List<object[]> sumDataList = new List<object[]>();
            while (reader.Read())
            {
                // The first two values fall back to an empty string when null, and the rest fall
                // back to 0.
                sumDataList.Add(new object[] {
                    reader.IsDBNull(0)? "":reader.GetValue(0),
                    reader.IsDBNull(1)? "":reader.GetValue(1),
                    reader.IsDBNull(2)? 0:reader.GetValue(2),
                    reader.IsDBNull(3)? 0:reader.GetValue(3),
                    reader.IsDBNull(4)? 0:reader.GetValue(4),
                    reader.IsDBNull(5)? 0:reader.GetValue(5),
                    reader.IsDBNull(6)? 0:reader.GetValue(6),
                    reader.IsDBNull(7)? 0:reader.GetValue(7),
                    reader.IsDBNull(8)? 0:reader.GetValue(8),
                    reader.IsDBNull(9)? 0:reader.GetValue(9),
                    reader.IsDBNull(10)? 0:reader.GetValue(10),
                    reader.IsDBNull(11)? 0:reader.GetValue(11),
                    reader.IsDBNull(12)? 0:reader.GetValue(12),
                });
            }
            reader.Close();

            List<SummaryTyped> sumList = new List<SummaryTyped>();
            foreach (object[] s in sumDataList)
            {
                // Ordinals 0 and 2 become int IDs, and ordinals 1 and 3 to 7 become strings.
                // TotalMonoPages and TotalColorPages are rounded to int by Convert.ToInt32, while
                // pages, cost and job count stay decimal.
                sumList.Add(new SummaryTyped()
                {
                    MainID = Convert.ToInt32(s[0]),
                    MainName = s[1].ToString(),
                    SubID = Convert.ToInt32(s[2]),
                    SubName = s[3].ToString(),
                    LogType = s[4].ToString(),
                    Color = s[5].ToString(),
                    PaperSize = s[6].ToString(),
                    Duplex = s[7].ToString(),
                    TotalPages = Convert.ToDecimal(s[8]),
                    TotalCost = Convert.ToDecimal(s[9]),
                    TotalMonoPages = Convert.ToInt32(s[10]),
                    TotalColorPages = Convert.ToInt32(s[11]),
                    TotalJobs = Convert.ToDecimal(s[12])
                });
            }

            return sumList;

        }

        /// <summary>
        /// 获取PrintLogs记录数
        /// </summary>
        /// <param name="filter"></param>
        /// <returns>记录数</returns>
        public int GetPrintLogsCount(List<Param> filters)
        {
            // Counts the rows that pass the List<Param> filters. The filter translation is the
            // same as in the filtered readers, so the same list gives the total behind the paged
            // GetPrintLogs. For example, 45 rows at pageSize 20 fill pages 1 to 3, with 5 rows on
            // the last page.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT COUNT(JobID) ");
            cmd.Append("FROM PrintLogs ");
            cmd.Append("WHERE 1=1 {0} ");

            StringBuilder sbFilter = new StringBuilder();
            List<OleDbParameter> paraList = new List<OleDbParameter>();
            // Each Param produces the same clause as in the readers: equality filters are bound,
            // and IN, LIKE and TimeSpan filters are written as text.
            foreach (Param p in filters)
            {
                if (string.IsNullOrEmpty(p.Type))
                {
                    sbFilter.Append("AND [").Append(p.Name).Append("]=@").Append(p.Name).Append(" ");
                    paraList.Add(new OleDbParameter("@" + p.Name, p.Value));
                }
                else if (p.Type == "IN")
                {
                    sbFilter.Append("AND ").Append(p.Name).Append(" IN ").Append(p.Value).Append(" ");
                }
                else if (p.Type == "LIKE")
                {
                    sbFilter.Append("AND ").Append(p.Name).Append(" LIKE '%").Append(Convert.ToString((object)p.Value).Replace("'", "''")).Append("%' ");
                }
                else if (p.Type == "BETWEEN" && p.Name == "TimeSpan")
                {
                    sbFilter.Append(string.Format("AND {0}>={1} AND {0}<={2} ", "(LogHour * 60 * 60 + LogMinute * 60 + LogSecond)", p.Value, p.Value2));
                }
            }

            // The SubmitTimeS and SubmitTimeE renaming here writes SubmitTime without brackets on
            // both bounds. The effect is the same inclusive range as in the readers.
            string sql = string.Format(cmd.ToString(), sbFilter.ToString().Replace("[SubmitTimeS]=", "SubmitTime>=").Replace("[SubmitTimeE]=", "SubmitTime<="));

            int result = 0;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // COUNT returns 0, not null, when nothing matches, so the scalar is converted
                // directly.
                result = Convert.ToInt32(OleDbHelper.ExecuteScalar(conn, CommandType.Text, sql, paraList.ToArray()));
            }
            return (result);
        }

        /// <summary>
        /// 获取PrintLogs总页数
        /// </summary>
        /// <param name="filter"></param>
        /// <returns>总页数</returns>
        public int GetTotalPages(List<Param> filters)
        {
            // Sums TotalPages over the rows with Status P that pass the filters. The result is 0
            // when nothing matches.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT SUM(TotalPages) ");
            cmd.Append("FROM PrintLogs ");
            // status='P' comes before the caller's filters, so it always applies whatever filters
            // are passed.
            cmd.Append("WHERE 1=1 and status='P' {0} ");

            StringBuilder sbFilter = new StringBuilder();
            List<OleDbParameter> paraList = new List<OleDbParameter>();
            foreach (Param p in filters)
            {
                if (string.IsNullOrEmpty(p.Type))
                {
                    sbFilter.Append("AND [").Append(p.Name).Append("]=@").Append(p.Name).Append(" ");
                    paraList.Add(new OleDbParameter("@" + p.Name, p.Value));
                }
                else if (p.Type == "IN")
                {
                    sbFilter.Append("AND ").Append(p.Name).Append(" IN ").Append(p.Value).Append(" ");
                }
                else if (p.Type == "LIKE")
                {
                    sbFilter.Append("AND ").Append(p.Name).Append(" LIKE '%").Append(Convert.ToString((object)p.Value).Replace("'", "''")).Append("%' ");
                }
                else if (p.Type == "BETWEEN" && p.Name == "TimeSpan")
                {
                    sbFilter.Append(string.Format("AND {0}>={1} AND {0}<={2} ", "(LogHour * 60 * 60 + LogMinute * 60 + LogSecond)", p.Value, p.Value2));
                }
            }

            string sql = string.Format(cmd.ToString(), sbFilter.ToString().Replace("[SubmitTimeS]=", "SubmitTime>=").Replace("[SubmitTimeE]=", "SubmitTime<="));

            int result = 0;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                object obj = OleDbHelper.ExecuteScalar(conn, CommandType.Text, sql, paraList.ToArray());
                // SUM over no rows returns DBNull. Both DBNull and a null scalar leave result at
                // 0.
                if (obj != null && obj != DBNull.Value)
                {
                    // TotalPages is read elsewhere as Double, so a fractional sum is rounded to
                    // the nearest integer, with halves going to even; for example, 12.5 becomes
                    // 12.
                    result = Convert.ToInt32(obj);
                }
            }
            return (result);
        }


    }
}
