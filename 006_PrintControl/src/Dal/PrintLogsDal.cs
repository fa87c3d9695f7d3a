/*
 * Reads print-log rows from the PrintLogs table through NHibernate and totals them, and one method
 * blanks the stored image file name for a server's rows. Each query method opens a session from
 * the shared SessionFactory field, runs its query (one per group in the per-group summaries),
 * reads the results into lists and then closes the session. Most queries are built as SQL text in
 * a StringBuilder. A List<Param> filter list becomes AND clauses, and the Pu_SubmitTimeS /
 * Pu_SubmitTimeE names are rewritten into >= and <= bounds. The factory's DbType string picks the
 * date-literal syntax, the quoting and the paging method. The summary methods declare result
 * columns with AddScalar and read the returned object arrays by position, so the select list, the
 * AddScalar calls and the array indices must stay in step.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using NHibernate;
using NHibernate.Linq;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using NHibernate.SqlCommand;
using NHibernate.Criterion;
using System;


namespace PrintControl.Dal
{
    /// <summary>
    /// Holds no state except the session factory. Each method builds its query text in local
    /// variables and reads DbType from the factory inside the method, so the SQL dialect is chosen
    /// call by call.
    /// </summary>
    public class PrintLogsDal : IPrintLogsDal
    {
        /// <summary>
        /// Supplies the sessions and the DbType string that every dialect branch in this class
        /// tests. Each query method pairs OpenSession with CloseSession on this same factory.
        /// </summary>
        SessionFactory sessionFactory = new SessionFactory();

        /// <summary>
        /// Prepares a value to sit between single quotes. The value goes through Convert.ToString
        /// and each single quote is doubled; for DbType "4000" each backslash is doubled as well.
        /// Example: it's becomes it''s, and under "4000" a\b'c becomes a\\b''c. Neither replacement
        /// produces the other character, so their order does not matter. The caller still writes
        /// the surrounding quotes.
        /// </summary>
        private string EscapeSqlLiteral(object value)
        {
            string text = Convert.ToString(value).Replace("'", "''");
            // MySQL/MariaDB also read a backslash in a literal as an escape.
            return sessionFactory.DbType == "4000" ? text.Replace("\\", "\\\\") : text;
        }

        /// <summary>
        /// Check for text that is formatted straight into ORDER BY. The column must be non-empty
        /// and made only of letters, digits or underscores; char.IsLetterOrDigit also accepts
        /// non-Latin letters. The direction must be null, empty, ASC or DESC, in any casing.
        /// Example: ("Pu_JobID", "desc") passes, ("Pu_JobID desc", null) fails on the space, and
        /// ("Pu_JobID", "DESCENDING") fails on the direction.
        /// </summary>
        private static bool IsSafeSort(string sortColumn, string sortDirection)
        {
            return !string.IsNullOrEmpty(sortColumn) && sortColumn.All(c => char.IsLetterOrDigit(c) || c == '_')
                && (string.IsNullOrEmpty(sortDirection) || sortDirection.Equals("ASC", StringComparison.OrdinalIgnoreCase) || sortDirection.Equals("DESC", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 以年作为条件查询对应年份的数据
        /// </summary>
        /// <param name="curYear"></param>
        /// <returns></returns>
        public List<PrintLogsEntity> GetCurYearPrintLogs(int curYear,string status)
        {
            // Opens one session for this call. The results are copied into a List with ToList
            // before CloseSession, so the caller gets a filled list rather than a pending query.
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();
            cmd.Append("select * ");
            cmd.Append("from PrintLogs p ");
            // The year is formatted into a quoted literal, so Pu_LogYear is compared as text. An
            // int formats to digits only, with a minus sign if negative. The status goes through
            // the single positional ? instead and is bound at index 0 below.
            cmd.Append(string.Format("where 1=1 and p.Pu_LogYear = '{0}' and p.Pu_Status = ?",curYear));
            string strCmd = cmd.ToString();
            // AddEntity maps each row of select * onto PrintLogsEntity, so the table's columns
            // must satisfy the entity mapping. Every select * query in this class uses this same
            // pattern.
            ISQLQuery query = session.CreateSQLQuery(strCmd)
                .AddEntity(typeof(PrintLogsEntity));
            // A null status is bound as an empty string. The query therefore filters on Pu_Status
            // equal to the empty string; it does not drop the status condition.
            query.SetParameter(0, status ?? string.Empty, NHibernate.NHibernateUtil.String);
            List<PrintLogsEntity> results = query.List<PrintLogsEntity>().ToList();
            sessionFactory.CloseSession(session);

            return results;
        }

        /// <summary>
        /// Uses the LINQ provider rather than SQL text, so no dialect branch is needed. Both bounds
        /// are inclusive and keep their time of day. The string-built overload below differs: it
        /// cuts both bounds to midnight and leaves out the end day.
        /// </summary>
        public List<PrintLogsEntity> GetPrintLogs(DateTime start, DateTime end)
        {
            ISession session = sessionFactory.OpenSession();
            List<PrintLogsEntity> results = session.Linq<PrintLogsEntity>()
                .Where(q => q.SubmitTime >= start && q.SubmitTime <= end).ToList();
            sessionFactory.CloseSession(session);
            return results;
        }

        /// <summary>
        /// 根据条件查询数据
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="strFlag"></param>
        /// <returns></returns>
        public List<PrintLogsEntity> GetPrintLogs(DateTime start, DateTime end,string strFlag)
        {
            ISession session = sessionFactory.OpenSession();
            // Both bounds are formatted with a fixed 00:00:00 time, so the time of day of start
            // and end is dropped. A start at 14:30 becomes midnight of the same day. The strict <
            // on end leaves out every row from the end day itself, so a caller who wants that day
            // included must pass the following day.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("select * ");
            cmd.Append("from PrintLogs p ");
            cmd.Append("where 1=1 ");
            // For DbType "1000" the dates go between # delimiters. Replace(":", ".") then rewrites
            // every colon in the whole builder so far, not just in this clause, so 00:00:00
            // becomes 00.00.00. The ':' in the format string is the culture's time separator, so
            // the rewrite only acts when that separator comes out as a colon.
            if (sessionFactory.DbType == "1000")
            {
                cmd.Append("AND p.Pu_SubmitTime >= #").Append(start.ToString("yyyy-MM-dd 00:00:00"))
                    .Append("# ").Replace(":", ".");
                cmd.Append("AND p.Pu_SubmitTime < #").Append(end.ToString("yyyy-MM-dd 00:00:00"))
                    .Append("# ").Replace(":", ".");
            }
            else
            {
                // Other DbType values get the same midnight-cut text as a quoted literal, and the
                // database converts it to a date.
                cmd.Append("AND p.Pu_SubmitTime>='").Append(start.ToString("yyyy-MM-dd 00:00:00")).Append("' ");
                cmd.Append("AND p.Pu_SubmitTime<'").Append(end.ToString("yyyy-MM-dd 00:00:00")).Append("' ");
            }
            // The status clause and its SetParameter call are guarded by the same test, so the
            // single ? and parameter index 0 stay paired. Adding another ? earlier in the text
            // would shift that index.
            if (!string.IsNullOrEmpty(strFlag))
            {
                cmd.Append("AND p.Pu_Status = ? ");
            }
            string strCmd=cmd.ToString();
            ISQLQuery query = session.CreateSQLQuery(strCmd)
                .AddEntity(typeof(PrintLogsEntity));
            if (!string.IsNullOrEmpty(strFlag))
            {
                query.SetParameter(0, strFlag, NHibernate.NHibernateUtil.String);
            }
            List<PrintLogsEntity> results = query.List<PrintLogsEntity>().ToList();
            sessionFactory.CloseSession(session);
            return results;
        }

        /// <summary>
        /// Picks a paging method by DbType. "2000" pages inside SQL with nested TOP queries. "4000"
        /// and every other value load all matching rows and cut the page out in memory. All three
        /// paths treat pageIndex as 1-based.
        /// </summary>
        public List<PrintLogsEntity> GetPrintLogs(int pageSize, int pageIndex, List<Param> filters, string sortColumn, string sortDirection)
        {
            if (sessionFactory.DbType == "2000")
            {
                return GetPrintLogs_SQL(pageSize, pageIndex, filters, sortColumn, sortDirection);
            }
            else if (sessionFactory.DbType == "4000")
            {
                return GetPrintLogs_MySQL(pageSize, pageIndex, filters, sortColumn, sortDirection);
            }
            else
            {
                return GetPrintLogs_Access(pageSize, pageIndex, filters, sortColumn, sortDirection);
            }
        }

        /// <summary>
        /// 根据条件集合查询日志--2012-12-20
        /// </summary>
        /// <param name="filters"></param>
        /// <returns></returns>
        public List<PrintLogsEntity> GetPrintLogs(List<Param> filters)
        {
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();
            cmd.Append("select * ");
            cmd.Append("from PrintLogs p ");
            // Each Param becomes one AND clause on column p.<Name>, and the 1=1 seed lets every
            // clause start with AND. Name is written as given, so it must be a real PrintLogs
            // column or one of the Pu_SubmitTimeS / Pu_SubmitTimeE names rewritten further down.
            cmd.Append("where 1=1 ");
            // Type selects the clause form. Null or empty gives = 'value'. "IN" appends Value
            // verbatim after IN, so Value must already carry its parentheses, for example (1,2,3).
            // "Like" gives LIKE '%value%', a contains match. Any other Type adds nothing, so that
            // filter is dropped. The Type tests are case-sensitive, so "in" or "like" are dropped
            // too.
            foreach (Param param in filters)
            {
                // Under DbType "1000", both Pu_SubmitTimeS and Pu_SubmitTimeE take this branch. In
                // this method it keeps the value in escaped single quotes. The other filter-list
                // methods wrap the value in # and turn its colons into dots.
                if (sessionFactory.DbType == "1000" && param.Name.StartsWith("Pu_SubmitTime"))
                {
                    //特殊作业时间处理
                    cmd.Append("AND p.").Append(param.Name).Append("='").Append(EscapeSqlLiteral(param.Value)).Append("' ");
                    continue;
                }
                else if (sessionFactory.DbType == "1000")
                {
                    //PrinterID则不需要引号
                    if (param.Name.StartsWith("Pu_PrinterID") || param.Name.StartsWith("Pu_GroupID"))
                    {
                        // Only a plain equality is written unquoted here. With Type IN or Like,
                        // these ID columns fall through to the generic forms below. The unquoted
                        // Value goes in as given, so it must be numeric text for the comparison to
                        // parse.
                        if (string.IsNullOrEmpty(param.Type))
                        {
                            cmd.Append("AND p").Append(".").Append(param.Name).Append("=").Append(param.Value).Append(" ");
                            continue;
                        }
                    }
                }
                if (string.IsNullOrEmpty(param.Type))
                {
                    cmd.Append("AND p.").Append(param.Name).Append("='").Append(EscapeSqlLiteral(param.Value)).Append("' ");
                }
                else if (param.Type == "IN")
                {
                    cmd.Append("AND p.").Append(param.Name)
                        .Append(" IN ").Append(param.Value).Append(" ");
                }
                else if (param.Type == "Like")
                {
                    cmd.Append("AND p.").Append(param.Name)
                        .Append(" LIKE '%").Append(EscapeSqlLiteral(param.Value)).Append("%' ");
                }
            }
            // Equality clauses on the pseudo-columns become range bounds by text replacement. A
            // Param Pu_SubmitTimeS with value v yields p.Pu_SubmitTimeS='v', which becomes
            // p.Pu_SubmitTime>='v'; Pu_SubmitTimeE turns into <= the same way. Both bounds end up
            // inclusive, and only the = form is rewritten.
            string strCmd = cmd.ToString().Replace("Pu_SubmitTimeS=", "Pu_SubmitTime>=").Replace("Pu_SubmitTimeE=", "Pu_SubmitTime<=");
            ISQLQuery query = session.CreateSQLQuery(strCmd)
                .AddEntity(typeof(PrintLogsEntity));
            List<PrintLogsEntity> results = query.List<PrintLogsEntity>().ToList();
            sessionFactory.CloseSession(session);
            return results;
        }

        /// <summary>
        /// 获取50条jobid大于传入值的日志
        /// </summary>
        /// <param name="filters"></param>
        /// <param name="maxJobID"></param>
        /// <returns></returns>
        public List<PrintLogsEntity> GetPrintLogs(List<Param> filters, ref int maxJobID)
        {
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();
            // TOP 50 caps each batch. With the JobID lower bound and the ascending ORDER BY below,
            // each call returns the next 50 jobs after maxJobID, so the ref parameter works as a
            // cursor for incremental reading.
            cmd.Append("select top 50 * ");
            cmd.Append("from PrintLogs p ");
            cmd.Append("where 1=1 ");
            foreach (Param param in filters)
            {
                if (sessionFactory.DbType == "1000" && param.Name.StartsWith("Pu_SubmitTime"))
                {
                    //特殊作业时间处理
                    cmd.Append("AND p.").Append(param.Name).Append("=#").Append(param.Value).Append("# ").Replace(":", ".");
                    continue;
                }
                else if (sessionFactory.DbType == "1000")
                {
                    //PrinterID则不需要引号
                    if (param.Name.StartsWith("Pu_PrinterID") || param.Name.StartsWith("Pu_GroupID"))
                    {
                        if (string.IsNullOrEmpty(param.Type))
                        {
                            cmd.Append("AND p").Append(".").Append(param.Name).Append("=").Append(param.Value).Append(" ");
                            continue;
                        }
                    }
                }
                if (string.IsNullOrEmpty(param.Type))
                {
                    cmd.Append("AND p.").Append(param.Name).Append("='").Append(param.Value).Append("' ");
                }
                else if (param.Type == "IN")
                {
                    cmd.Append("AND p.").Append(param.Name)
                        .Append(" IN ").Append(param.Value).Append(" ");
                }
                else if (param.Type == "Like")
                {
                    cmd.Append("AND p.").Append(param.Name)
                        .Append(" LIKE '%").Append(param.Value).Append("%' ");
                }
            }
            // A maxJobID of 0 or below adds no lower bound, so the first call starts from the
            // lowest JobIDs. The bound is written as a quoted literal and compared with > against
            // Pu_JobID.
            if (maxJobID > 0)
            {
                cmd.Append("AND p.").Append("Pu_JobID").Append(" >'")
                          .Append(maxJobID.ToString()).Append("' ");
            }
            // Ascending order makes TOP 50 take the lowest JobIDs above the cursor. Without it,
            // the 50 rows taken could be any matching rows, and jobs between the cursor and the
            // batch could be skipped.
            cmd.Append("order by p.Pu_JobID ");
            string strCmd = cmd.ToString().Replace("Pu_SubmitTimeS=", "Pu_SubmitTime>=").Replace("Pu_SubmitTimeE=", "Pu_SubmitTime<=");
            ISQLQuery query = session.CreateSQLQuery(strCmd)
                .AddEntity(typeof(PrintLogsEntity));
            List<PrintLogsEntity> results = query.List<PrintLogsEntity>().ToList();
            if (results != null && results.Count > 0)
            {
                // Moves the cursor to the largest JobID in this batch; an empty batch leaves it
                // unchanged. Example: maxJobID 100 with rows 101 to 150 sets it to 150, so the
                // next call asks for Pu_JobID > 150.
                maxJobID = results.OrderByDescending(p => p.JobID).FirstOrDefault().JobID;
            }
            sessionFactory.CloseSession(session);
            return results;
        }

        /// <summary>
        /// 获取jobid大于传入值的日志
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public List<PrintLogsEntity> GetPrintLogsByMinJobID( int jobID)
        {
            // Matches JobIDs strictly greater than jobID, with no row limit and no ordering. Every
            // such row is loaded into one list.
            ISession session = sessionFactory.OpenSession();
            List<PrintLogsEntity> results = session.Linq<PrintLogsEntity>()
                .Where(q => q.JobID > jobID).ToList();
            sessionFactory.CloseSession(session);
            return results;
        }

        /// <summary>
        /// 获取对应USERID， PRINTERID或者GROUPID的最后一笔日志信息
        /// </summary>
        /// <param name="objID"></param>
        /// <param name="objType"></param>
        /// <returns></returns>
        public PrintLogsEntity GetPrintLogsLatestByObjectID(int objID, string objType)
        {
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();
            // This is HQL, not SQL: the from clause names the entity, and the where clause names a
            // mapped property. objType is formatted in as the property name, so it must be a
            // property of PrintLogsEntity; objID is quoted. Sorting by SubmitTime descending and
            // taking the first element returns the latest log, or null when none match. The whole
            // matching list is loaded to get that one row.
            cmd.Append("from PrintLogsEntity p ");
            cmd.Append(string.Format("where p.{0}='{1}' ", objType, objID));
            cmd.Append("order by p.SubmitTime desc ");
            IQuery query = session.CreateQuery(cmd.ToString());
            IList<PrintLogsEntity> list = query.List<PrintLogsEntity>();
            PrintLogsEntity entity = list.Count > 0 ? list.First() : null;
            sessionFactory.CloseSession(session);
            return entity;
        }
        /// <summary>
        /// 添加起始时间
        /// </summary>
        /// <param name="objID"></param>
        /// <param name="objType"></param>
        /// <returns></returns>
        public PrintLogsEntity GetPrintLogsLatestByObjectID(int objID, string objType,DateTime start,DateTime end)
        {
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();
            cmd.Append("from PrintLogsEntity p ");
            cmd.Append(string.Format("where p.{0}='{1}' ", objType, objID));
            // Both bounds drop the time of day, and the upper bound moves to the day after end and
            // is inclusive. Example: start at 09:00 on day D and end at 17:00 on day E cover
            // midnight of D through midnight at the close of E, including that midnight instant.
            // Under DbType "1000" the dates go between #, elsewhere in quotes. The '/' in the
            // format is the culture's date separator.
            if (sessionFactory.DbType == "1000")
            {
                cmd.Append(string.Format("and p.SubmitTime>=#{0}# and p.SubmitTime<=#{1}# ", start.Date.ToString("yyyy/MM/dd"), end.Date.AddDays(1).ToString("yyyy/MM/dd")));
            }
            else
            {
                cmd.Append(string.Format("and p.SubmitTime>='{0}' and p.SubmitTime<='{1}' ", start.Date.ToString("yyyy/MM/dd"), end.Date.AddDays(1).ToString("yyyy/MM/dd")));
            }
            
            cmd.Append("order by p.SubmitTime desc ");
            IQuery query = session.CreateQuery(cmd.ToString());
            IList<PrintLogsEntity> list = query.List<PrintLogsEntity>();
            PrintLogsEntity entity = list.Count > 0 ? list.First() : null;
            sessionFactory.CloseSession(session);
            return entity;
        }

        /// <summary>
        /// 打印任务回报时查询日志（AccessControl）
        /// </summary>
        /// <param name="functionGuid"></param>
        /// <returns></returns>
        public PrintLogsEntity GetPrintLogByFunctonGuid(string functionGuid)
        {
            ISession session = sessionFactory.OpenSession();
            // FunctionGuid is matched by prefix, so any stored value that begins with the given
            // text qualifies. Only rows with one of the three literal ResultCode values are
            // accepted.
            IQueryable<PrintLogsEntity> result = session.Linq<PrintLogsEntity>()
                .Where(q => q.FunctionGuid.StartsWith(functionGuid) &&
                (q.ResultCode == "WAITMFP" || q.ResultCode == "Follow Me Print Success" || q.ResultCode == "Card Release Success"));
            // Count() and FirstOrDefault() each run a query while the session is open. With no
            // ORDER BY, which of several matches comes back is up to the database. Zero matches
            // give null.
            PrintLogsEntity entity = result.Count() > 0 ? result.FirstOrDefault() : null;
            sessionFactory.CloseSession(session);
            return entity;
        }
        /// <summary>
        /// 打印任务回报时查询日志
        /// </summary>
        /// <param name="functionGuid"></param>
        /// <returns></returns>
        public PrintLogsEntity GetPrintLogByFunctonGuidPurely(string functionGuid)
        {
            ISession session = sessionFactory.OpenSession();
            // Same prefix lookup without the ResultCode restriction, so it returns a row whatever
            // its result state.
            IQueryable<PrintLogsEntity> result = session.Linq<PrintLogsEntity>()
                .Where(q => q.FunctionGuid.StartsWith(functionGuid));
            PrintLogsEntity entity = result.Count() > 0 ? result.FirstOrDefault() : null;
            sessionFactory.CloseSession(session);
            return entity;
        }

        /// <summary>
        /// Returns the highest-JobID log that matches whichever of functionGuid, userName and
        /// printerId are non-empty. An empty or null argument removes its condition; it does not
        /// match empty values. Each condition uses a named HQL parameter, set below under the same
        /// test, so placeholders and SetString calls stay paired. With all three empty, only the
        /// time window filters.
        /// </summary>
        public PrintLogsEntity GetPrintLogForKonicaMinoltaContent(string printerId, string functionGuid, string userName, DateTime submitTime)
        {
            ISession session = sessionFactory.OpenSession();

            StringBuilder cmd = new StringBuilder();
            cmd.Append("from PrintLogsEntity p where 1=1 ");
            if (!string.IsNullOrEmpty(functionGuid))
            {
                cmd.Append(" and p.FunctionGuid = :functionGuid ");
            }
            if (!string.IsNullOrEmpty(userName))
            {
                cmd.Append(" and p.User = :userName  ");
            }
            if (!string.IsNullOrEmpty(printerId))
            {
                cmd.Append(" and p.PrinterID = :printerId  ");
            }
            // The two bounds use DateTime's default ToString, so their text follows the current
            // culture. Example: a submitTime at noon gives a window from noon the day before to
            // noon the day after, both inclusive.
            cmd.Append(string.Format(" and p.SubmitTime>= '{0}' and p.SubmitTime <= '{1}'  ", submitTime.AddDays(-1), submitTime.AddDays(1)));
            cmd.Append(" order by p.JobID desc");
            IQuery query = session.CreateQuery(cmd.ToString());
            if (!string.IsNullOrEmpty(functionGuid))
            {
                query.SetString("functionGuid", functionGuid);
            }
            if (!string.IsNullOrEmpty(userName))
            {
                query.SetString("userName", userName);
            }
            if (!string.IsNullOrEmpty(printerId))
            {
                query.SetString("printerId", printerId);
            }
            IList<PrintLogsEntity> list = query.List<PrintLogsEntity>();
            PrintLogsEntity entity = list.Count > 0 ? list.First() : null;

            sessionFactory.CloseSession(session);
            return entity;
        }


        //根据打印任务ID查询日志
        public PrintLogsEntity GetPrintLogByFunctonJobID(string jobID, DateTime submitTime, string printerName)
        {
            ISession session = sessionFactory.OpenSession();
            // All three conditions are exact. SubmitTime must equal the stored value to the full
            // precision the database compares, and PrinterName must match exactly.
            IQueryable<PrintLogsEntity> result = session.Linq<PrintLogsEntity>()
                .Where(q => q.FunctionJobId.Equals(jobID) && q.SubmitTime.Equals(submitTime) && q.PrinterName.Equals(printerName));
            PrintLogsEntity entity = result.Count() > 0 ? result.FirstOrDefault() : null;
            sessionFactory.CloseSession(session);
            return entity;
        }


        /// <summary>
        /// 打印任务回报时查询日志
        /// </summary>
        /// <param name="documentname"></param>
        /// <returns></returns>
        public PrintLogsEntity GetPrintLogByDocumentName(string documentname)
        {
            ISession session = sessionFactory.OpenSession();
            // Exact match on the document name. When several rows match, no order is given, so
            // which one is returned depends on the database.
            IQueryable<PrintLogsEntity> result = session.Linq<PrintLogsEntity>()
                .Where(q => q.Document == documentname);
            PrintLogsEntity entity = result.Count() > 0 ? result.FirstOrDefault() : null;
            sessionFactory.CloseSession(session);
            return entity;
        }

        /// <summary>
        /// 根据传入的参数集合，获取日志记录数量
        /// </summary>
        /// <param name="filters"></param>
        /// <returns></returns>
        public int GetPrintLogsCount(List<Param> filters)
        {
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();
            // count(p.Pu_JobID) counts rows whose Pu_JobID is non-null. The filter list is turned
            // into clauses by the same Type rules (=, IN, Like) used by the list-returning
            // methods.
            cmd.Append("select count(p.Pu_JobID) ");
            cmd.Append("from PrintLogs p ");
            cmd.Append("where 1=1 ");
            foreach (Param param in filters)
            {
                if (sessionFactory.DbType == "1000" && param.Name.StartsWith("Pu_SubmitTime"))
                {
                    //特殊作业时间处理
                    cmd.Append("AND p.").Append(param.Name).Append("=#").Append(param.Value).Append("# ").Replace(":", ".");
                    continue;
                }
                else if (sessionFactory.DbType == "1000")
                {
                    //PrinterID则不需要引号
                    if (param.Name.StartsWith("Pu_PrinterID") || param.Name.StartsWith("Pu_GroupID")|| param.Name.StartsWith("Pu_UserID") || param.Name.StartsWith("Pu_ServerID"))
                    {
                        if (string.IsNullOrEmpty(param.Type))
                        {
                            if (string.IsNullOrEmpty(param.Type))
                            {
                                cmd.Append("AND p.").Append(param.Name).Append("=").Append(param.Value).Append(" ");
                                continue;
                            }
                            else if (param.Type == "IN")
                            {
                                cmd.Append("AND p.").Append(param.Name)
                                    .Append(" IN ").Append(param.Value).Append(" ");
                                continue;
                            }
                            else if (param.Type == "Like")
                            {
                                cmd.Append("AND p.").Append(param.Name)
                                    .Append(" LIKE '%").Append(param.Value).Append("%' ");
                                continue;
                            }
                        }
                    }
                }
               
                if (string.IsNullOrEmpty(param.Type))
                {
                    cmd.Append("AND p.").Append(param.Name).Append("='").Append(EscapeSqlLiteral(param.Value)).Append("' ");
                }
                else if (param.Type == "IN")
                {
                    cmd.Append("AND p.").Append(param.Name)
                        .Append(" IN ").Append(param.Value).Append(" ");
                }
                else if (param.Type == "Like")
                {
                    cmd.Append("AND p.").Append(param.Name)
                        .Append(" LIKE '%").Append(EscapeSqlLiteral(param.Value)).Append("%' ");
                }
            }
            // Same pseudo-column rewrite as in the list queries: Pu_SubmitTimeS= becomes >= and
            // Pu_SubmitTimeE= becomes <=.
            string strCmd = cmd.ToString().Replace("Pu_SubmitTimeS=", "Pu_SubmitTime>=").Replace("Pu_SubmitTimeE=", "Pu_SubmitTime<=");
            ISQLQuery query = session.CreateSQLQuery(strCmd);
            // An aggregate without GROUP BY returns one row, so First() always has an element.
            // Convert.ToInt32 accepts whichever numeric type the provider boxes the count in.
            int count = Convert.ToInt32(query.List<object>().First());
            sessionFactory.CloseSession(session);
            return count;
        }

        /// <summary>
        /// 清除指定服务器的任务内容，该操作主要用于周期清理
        /// </summary>
        /// <param name="serverId"></param>
        public void CleanPrintContent(int serverId)
        {
            ISession session = sessionFactory.OpenSession();

            // Blanks Pu_ImgFileName for every log row of the server but keeps the rows. The two ?
            // placeholders are bound by position: index 0 is the new value and index 1 the server
            // id. The affected-row count from ExecuteUpdate is not returned.
            string sql = "UPDATE PrintLogs SET Pu_ImgFileName=? WHERE Pu_ServerID=?";
            ISQLQuery query = session.CreateSQLQuery(sql);
            query.SetParameter(0, string.Empty, NHibernate.NHibernateUtil.String);
            query.SetParameter(1, serverId, NHibernate.NHibernateUtil.Int32);

            query.ExecuteUpdate();

            sessionFactory.CloseSession(session);
        }

        /// <summary>
        /// 获取用户打印量
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public decimal GetTotalPages(int userId, string logtype, string color)
        {
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();
            // The three sums for one user and log type come from a single query; the color
            // argument then picks which one is returned.
            cmd.Append("select sum(pu_monopages) as MonoPages, ");
            cmd.Append(" sum(pu_colorpages) as ColorPages,");
            cmd.Append(" sum(pu_pagesprinted) as PagesPrinted");
            cmd.Append(" from PrintLogs where pu_userid=? and pu_logtype=?");
            ISQLQuery query = session.CreateSQLQuery(cmd.ToString());
            query.SetParameter(0, userId, NHibernate.NHibernateUtil.Int32);
            query.SetParameter(1, logtype, NHibernate.NHibernateUtil.String);
            // With no GROUP BY the query returns exactly one row even when nothing matches. In
            // that case the sums come back empty, and the null checks below turn them into 0.
            object[] ssList = query.List<object[]>().First();
            sessionFactory.CloseSession(session);
            // color "M" returns the mono sum (index 0). A null color returns the sum of
            // pu_pagesprinted (index 2). Any other value returns the colour sum (index 1); for
            // example, "C" returns sum(pu_colorpages).
            switch (color)
            {
                case "M":
                    return ssList[0] == null ? 0 : Convert.ToDecimal(ssList[0].ToString());
                case null:
                    return ssList[2] == null ? 0 : Convert.ToDecimal(ssList[2].ToString());
                default:
                    return ssList[1] == null ? 0 : Convert.ToDecimal(ssList[1].ToString());
            }
        }


        /// <summary>
        /// Runs one summary query per dictionary key. Each key's list holds the groups to total:
        /// its first entry supplies the GroupID and GroupName reported for the key, and every
        /// entry's GroupID goes into the IN filter. Each query opens and closes its own session.
        /// After the loop, the whole result list is sorted in memory.
        /// </summary>
        public List<Summary> GetSumPrintLogs(DateTime start, DateTime end, List<string> logTypes, List<string> status, Dictionary<string, List<GroupsEntity>> groups, string orderby, string orderDirection, string filterStr)
        {
            var results = new List<Summary>();

            foreach (var key in groups.Keys)
            {
                ISession session = sessionFactory.OpenSession();
                StringBuilder cmd = new StringBuilder();
                cmd.Append("select ");
                // GroupID and GroupName are written in as literal select columns, but no AddScalar
                // names them, so they do not appear in the returned rows. The Summary fields take
                // them from the dictionary instead. The name goes through EscapeSqlLiteral because
                // it sits in quotes.
                cmd.Append("'").Append(groups[key].FirstOrDefault().GroupID).Append("'").Append(" as Pu_GroupID, ");
                cmd.Append("'" + EscapeSqlLiteral(groups[key].FirstOrDefault().GroupName) + "'").Append(" as Pu_GroupName, ");
                cmd.Append("sum(p.Pu_TotalBytes) as Pu_TotalBytes ,");
                cmd.Append("sum(p.Pu_TotalPages) as Pu_TotalPages ,");
                cmd.Append("sum(p.Pu_MonoPages) as Pu_MonoPages ,");
                cmd.Append("sum(p.Pu_ColorPages) as Pu_ColorPages ,");
                cmd.Append("sum(p.Pu_TotalCost) as Pu_TotalCost ,");
                cmd.Append("count(p.Pu_JobID) as Pu_TotalJobs ");
                cmd.Append("from PrintLogs p ");
                // The two ? are bound below to start and end at full DateTime precision, inclusive
                // at both ends. The string-built overloads differ: they cut times to midnight.
                cmd.Append(string.Format("where p.Pu_SubmitTime>=? and p.Pu_SubmitTime<=? "));
                var childrenGrps = groups[key];
                if (childrenGrps.Count > 0)
                {
                    cmd.Append(" and p.Pu_GroupID in(");
                    childrenGrps.ForEach(q => cmd.Append(q.GroupID).Append(","));
                    // Swaps the trailing comma for ") " to close the IN list. Example: GroupIDs 3
                    // and 7 give in(3,7, which becomes in(3,7) followed by a space. That trailing
                    // space keeps the next appended clause apart.
                    cmd.Replace(",", ") ", cmd.Length - 1, 1);
                }

                // An empty logTypes list does not drop the filter; it restricts to the literal
                // 'X'. Otherwise each entry is quoted and joined: A and B become in ('A','B') .
                if (logTypes.Count > 0)
                {
                    cmd.Append(" and p.Pu_LogType in (");
                    logTypes.ForEach(q => cmd.Append("'").Append(q).Append("',"));
                    cmd.Replace(",", ") ", cmd.Length - 1, 1);
                }
                else
                {
                    cmd.Append("and p.Pu_LogType = 'X' ");
                }
                // Status follows the same rule: the entries become a quoted IN list, and an empty
                // list restricts to 'X'.
                if (status.Count > 0)
                {
                    cmd.Append("and p.Pu_Status in (");
                    status.ForEach(q => cmd.Append("'").Append(q).Append("',"));
                    cmd.Replace(",", ") ", cmd.Length - 1, 1);
                }
                else
                {
                    cmd.Append("and p.Pu_Status = 'X' ");
                }
                // filterStr is appended verbatim after the status clause, so any text it holds
                // must begin with its own AND. A null or empty filterStr adds nothing.
                cmd.Append(filterStr);
                ISQLQuery query = session.CreateSQLQuery(cmd.ToString());
                // Only these six columns are returned, in this order, so row indices 0 to 5 below
                // mean bytes, pages, mono, colour, cost and jobs. Pu_TotalJobs is typed Decimal
                // although it holds a count.
                query.AddScalar("Pu_TotalBytes", NHibernate.NHibernateUtil.Decimal);
                query.AddScalar("Pu_TotalPages", NHibernate.NHibernateUtil.Decimal);
                query.AddScalar("Pu_MonoPages", NHibernate.NHibernateUtil.Int32);
                query.AddScalar("Pu_ColorPages", NHibernate.NHibernateUtil.Int32);
                query.AddScalar("Pu_TotalCost", NHibernate.NHibernateUtil.Decimal);
                query.AddScalar("Pu_TotalJobs", NHibernate.NHibernateUtil.Decimal);

                query.SetParameter(0, start, NHibernate.NHibernateUtil.DateTime);
                query.SetParameter(1, end, NHibernate.NHibernateUtil.DateTime);
                IList<object[]> result = query.List<object[]>();
                foreach (var row in result)
                {
                    // A group with no matching logs still yields one row, with NULL sums and a
                    // count of 0. Convert.ToDecimal and Convert.ToInt32 turn null into 0, so this
                    // all-zero test leaves such groups out of the result.
                    if (!(Convert.ToDecimal(row[0]) == 0 && Convert.ToInt32(row[1]) == 0 && Convert.ToInt32(row[2]) == 0 && Convert.ToInt32(row[3]) == 0 && Convert.ToDecimal(row[4]) == 0 && Convert.ToDecimal(row[5]) == 0))
                    {
                        results.Add(new Summary() { ID = groups[key].FirstOrDefault().GroupID, Criteria = groups[key].FirstOrDefault().GroupName, TotalBytes = Convert.ToDecimal(row[0]), TotalPages = Convert.ToInt32(row[1]), TotalMonoPages = Convert.ToInt32(row[2]), TotalColorPages = Convert.ToInt32(row[3]), TotalCost = Convert.ToDecimal(row[4]), TotalJobs = Convert.ToDecimal(row[5]) });
                    }
                }
                sessionFactory.CloseSession(session);
            }
            // Sorting happens in memory once all groups are collected, and only the five listed
            // names sort. orderDirection exactly "ASC" sorts ascending; any other value sorts
            // descending. Any other orderby, such as Pu_TotalBytes, keeps the order in which the
            // dictionary keys were enumerated.
            switch (orderby)
            {
                case "Pu_TotalPages":
                    if (orderDirection == "ASC")
                    {
                        results = results.OrderBy(q => q.TotalPages).ToList();
                    }
                    else
                    {
                        results = results.OrderByDescending(q => q.TotalPages).ToList();
                    }
                    break;
                case "Pu_TotalMonoPages":
                    if (orderDirection == "ASC")
                    {
                        results = results.OrderBy(q => q.TotalMonoPages).ToList();
                    }
                    else
                    {
                        results = results.OrderByDescending(q => q.TotalMonoPages).ToList();
                    }
                    break;
                case "Pu_TotalColorPages":
                    if (orderDirection == "ASC")
                    {
                        results = results.OrderBy(q => q.TotalColorPages).ToList();
                    }
                    else
                    {
                        results = results.OrderByDescending(q => q.TotalColorPages).ToList();
                    }
                    break;
                case "Pu_TotalCost":
                    if (orderDirection == "ASC")
                    {
                        results = results.OrderBy(q => q.TotalCost).ToList();
                    }
                    else
                    {
                        results = results.OrderByDescending(q => q.TotalCost).ToList();
                    }
                    break;
                case "Pu_TotalJobs":
                    if (orderDirection == "ASC")
                    {
                        results = results.OrderBy(q => q.TotalJobs).ToList();
                    }
                    else
                    {
                        results = results.OrderByDescending(q => q.TotalJobs).ToList();
                    }
                    break;
            }
            return results;
        }

        /// <summary>
        /// 初次修改--2012-11-19--根据条件分组汇总
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="logTypes"></param>
        /// <param name="status"></param>
        /// <param name="groupBy"></param>
        /// <param name="orderby"></param>
        /// <param name="orderDirection"></param>
        /// <returns></returns>
        public List<Summary> GetSumPrintLogs(DateTime start, DateTime end, List<string> logTypes, List<string> status, List<string> groupBy, string orderby, string orderDirection, string filterStr)
        {
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();

            cmd.Append("select ");

            // Each groupBy name becomes a select column aliased to itself and, further down, a
            // GROUP BY term, so the names must be real PrintLogs columns. The AddScalar calls
            // declare these columns first and then the six totals, which fixes the row layout the
            // mapping loop reads.
            groupBy.ForEach(q => cmd.Append("p.").Append(q).Append(string.Format(" as {0},", q)));

            cmd.Append("sum(p.Pu_TotalBytes) as Pu_TotalBytes ,");
            cmd.Append("sum(p.Pu_TotalPages) as Pu_TotalPages ,");
            cmd.Append("sum(p.Pu_MonoPages) as Pu_MonoPages ,");
            cmd.Append("sum(p.Pu_ColorPages) as Pu_ColorPages ,");
            cmd.Append("sum(p.Pu_TotalCost) as Pu_TotalCost ,");
            cmd.Append("count(p.Pu_JobID) as Pu_TotalJobs ");
            cmd.Append("from PrintLogs p ");
            cmd.Append(string.Format("where p.Pu_SubmitTime>=? and p.Pu_SubmitTime<=? "));
            if (logTypes.Count > 0)
            {
                cmd.Append("and p.Pu_LogType in (");
                logTypes.ForEach(q => cmd.Append("'").Append(q).Append("',"));
                cmd.Replace(",", ") ", cmd.Length - 1, 1);
            }
            else
            {
                cmd.Append("and p.Pu_LogType = 'X' ");
            }
            if (status.Count > 0)
            {
                cmd.Append("and p.Pu_Status in (");
                status.ForEach(q => cmd.Append("'").Append(q).Append("',"));
                cmd.Replace(",", ") ", cmd.Length - 1, 1);
            }
            else
            {
                cmd.Append("and p.Pu_Status = 'X' ");
            }
            // filterStr lands just before GROUP BY, so it must begin with AND and end with a space
            // to keep "group by" apart from it.
            cmd.Append(filterStr);
            cmd.Append("group by ");
            groupBy.ForEach(q => cmd.Append("p.").Append(q).Append(","));
            // Turns the trailing comma of the GROUP BY list into a space.
            cmd.Replace(",", " ", cmd.Length - 1, 1);
            // ORDER BY repeats the aggregate rather than using the alias. It uses sum(p.<orderby>)
            // for any name except Pu_TotalJobs, which uses count(p.Pu_JobID), so orderby must name
            // a column that can be summed. Example: Pu_TotalCost with DESC gives order by
            // sum(p.Pu_TotalCost) DESC.
            if (orderby != "Pu_TotalJobs")
            {
                cmd.Append("order by sum(p.").Append(orderby).Append(") ").Append(orderDirection).Append(" ");
            }
            else
            {
                cmd.Append("order by count(p.Pu_JobID) ").Append(orderDirection).Append(" ");
            }
            ISQLQuery query = session.CreateSQLQuery(cmd.ToString());
            groupBy.ForEach(q =>
                {
                    query.AddScalar(q, NHibernate.NHibernateUtil.String);
                });
            query.AddScalar("Pu_TotalBytes", NHibernate.NHibernateUtil.Decimal);
            query.AddScalar("Pu_TotalPages", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("Pu_MonoPages", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("Pu_ColorPages", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("Pu_TotalCost", NHibernate.NHibernateUtil.Decimal);
            query.AddScalar("Pu_TotalJobs", NHibernate.NHibernateUtil.Decimal);

            query.SetParameter(0, start, NHibernate.NHibernateUtil.DateTime);
            query.SetParameter(1, end, NHibernate.NHibernateUtil.DateTime);
            IList<object[]> result = query.List<object[]>();
            List<Summary> results = new List<Summary>();
            foreach (var row in result)
            {
                int id = 0;
                // TryParse leaves id at 0 when the first column does not parse as an integer.
                Int32.TryParse(row[0].ToString(), out id);
                // The layout depends on how many groupBy columns were asked for. Eight values mean
                // two columns, read as an ID in row[0] and a label in row[1]. Otherwise one column
                // is assumed: it serves as the ID when it parses as an integer and always as the
                // label, and an empty label shows as UNKNOWN. Example: grouping by a single text
                // column gives seven values and ID 0.
                if (row.Length == 8)
                {
                    results.Add(new Summary() { ID = id, Criteria = row[1].ToString(), TotalBytes = Convert.ToDecimal(row[2]), TotalPages = Convert.ToInt32(row[3]), TotalMonoPages = Convert.ToInt32(row[4]), TotalColorPages = Convert.ToInt32(row[5]), TotalCost = Convert.ToDecimal(row[6]), TotalJobs = Convert.ToDecimal(row[7]) });
                }
                else
                {
                    results.Add(new Summary() { ID = id, Criteria = row[0].ToString() == string.Empty ? "UNKNOWN" : row[0].ToString(), TotalBytes = Convert.ToDecimal(row[1]), TotalPages = Convert.ToInt32(row[2]), TotalMonoPages = Convert.ToInt32(row[3]), TotalColorPages = Convert.ToInt32(row[4]), TotalCost = Convert.ToDecimal(row[5]), TotalJobs = Convert.ToDecimal(row[6]) });
                }
            }
            sessionFactory.CloseSession(session);
            return results;
        }

        /// <summary>
        /// Per-key form of the typed summary: one query per dictionary key. The key's first group
        /// supplies MainID and MainName, and all listed GroupIDs filter the rows. The mapping reads
        /// five grouped values at indices 0 to 4 (SubID, SubName, LogType, Color, PaperSize) and
        /// then eight totals. groupBy must therefore list exactly five columns in that order, with
        /// an integer-valued first column.
        /// </summary>
        public List<SummaryTyped> GetSumPrintLogs(DateTime start, DateTime end, List<string> printerIDs, List<string> status, bool justOut, List<string> groupBy, Dictionary<string, List<GroupsEntity>> groups, string filterStr)
        {
            List<SummaryTyped> results = new List<SummaryTyped>();
            foreach (var key in groups.Keys)
            {
                ISession session = sessionFactory.OpenSession();
                StringBuilder cmd = new StringBuilder();

                cmd.Append("select ");
                // As in the Summary variant, these literal columns have no AddScalar and so are
                // absent from each row; MainID and MainName come from the dictionary.
                cmd.Append("'").Append(groups[key].FirstOrDefault().GroupID).Append("'").Append(" as Pu_GroupID, ");
                cmd.Append("'" + groups[key].FirstOrDefault().GroupName + "'").Append(" as Pu_GroupName, ");

                groupBy.ForEach(q => cmd.Append("p.").Append(q).Append(string.Format(" as {0},", q)));

                cmd.Append("sum(p.Pu_TotalPages) as Pu_TotalPages ,");
                cmd.Append("sum(p.Pu_TotalCost) as Pu_TotalCost ,");
                cmd.Append("sum(p.Pu_MonoPages) as Pu_MonoPages ,");
                cmd.Append("sum(p.Pu_ColorPages) as Pu_ColorPages ,");
                cmd.Append("count(p.Pu_JobID) as Pu_TotalJobs,");
                cmd.Append("sum(p.Pu_MonoCost) as Pu_MonoCost,");
                cmd.Append("sum(p.Pu_ColorCost) as Pu_ColorCost,");
                cmd.Append("sum(p.Pu_PaperCost) as Pu_PaperCost");
                cmd.Append(" from PrintLogs p ");
                cmd.Append(string.Format("where p.Pu_SubmitTime>=? and p.Pu_SubmitTime<=? "));
                var childrenGrps = groups[key];
                if (childrenGrps.Count > 0)
                {
                    cmd.Append(" and p.Pu_GroupID in(");
                    childrenGrps.ForEach(q => cmd.Append(q.GroupID).Append(","));
                    cmd.Replace(",", ") ", cmd.Length - 1, 1);
                }
                // A null printerIDs list adds no printer filter. Otherwise each id is quoted into
                // an IN list, closed by the trailing-comma swap.
                if (printerIDs != null)
                {
                    cmd.Append("and p.Pu_PrinterID in(");
                    printerIDs.ForEach(q => cmd.Append("'").Append(q).Append("',"));
                    cmd.Replace(",", ") ", cmd.Length - 1, 1);
                }
                // justOut keeps only rows with more than zero pages and a log type other than 'S'.
                // DbType "1000" compares against an unquoted 0; every other DbType compares
                // against the quoted '0'.
                if (justOut)
                {
                    cmd.Append(sessionFactory.DbType == "1000" ? "and p.Pu_TotalPages>0 " : "and p.Pu_TotalPages>'0' ");
                    cmd.Append("and p.Pu_LogType<>'S' ");
                }
                if (status.Count > 0)
                {
                    cmd.Append("and p.Pu_Status in (");
                    status.ForEach(q => cmd.Append("'").Append(q).Append("',"));
                    cmd.Replace(",", ") ", cmd.Length - 1, 1);
                }
                else
                {
                    cmd.Append("and p.Pu_Status = 'X' ");
                }
                cmd.Append(filterStr);
                cmd.Append("group by ");
                groupBy.ForEach(q => cmd.Append("p.").Append(q).Append(","));
                // Closes the GROUP BY list. The grouped columns are also the first values of each
                // row, and the positional mapping below depends on that.
                cmd.Replace(",", " ", cmd.Length - 1, 1);
                ISQLQuery query = session.CreateSQLQuery(cmd.ToString());
                groupBy.ForEach(q =>
                {
                    query.AddScalar(q, NHibernate.NHibernateUtil.String);
                });
                query.AddScalar("Pu_TotalPages", NHibernate.NHibernateUtil.Decimal);
                query.AddScalar("Pu_TotalCost", NHibernate.NHibernateUtil.Decimal);
                query.AddScalar("Pu_MonoPages", NHibernate.NHibernateUtil.Int32);
                query.AddScalar("Pu_ColorPages", NHibernate.NHibernateUtil.Int32);
                query.AddScalar("Pu_TotalJobs", NHibernate.NHibernateUtil.Decimal);
                query.AddScalar("Pu_MonoCost", NHibernate.NHibernateUtil.Decimal);
                query.AddScalar("Pu_ColorCost", NHibernate.NHibernateUtil.Decimal);
                query.AddScalar("Pu_PaperCost", NHibernate.NHibernateUtil.Decimal);

                query.SetParameter(0, start, NHibernate.NHibernateUtil.DateTime);
                query.SetParameter(1, end, NHibernate.NHibernateUtil.DateTime);
                IList<object[]> result = query.List<object[]>();
                // Indices 5 to 12 follow the AddScalar order: pages, cost, mono, colour, jobs,
                // mono cost, colour cost, paper cost. row[0] must convert to an int for SubID.
                foreach (var row in result)
                {
                    results.Add(new SummaryTyped()
                    {
                        MainID = groups[key].FirstOrDefault().GroupID.ToString(),
                        MainName = groups[key].FirstOrDefault().GroupName,
                        SubID = Convert.ToInt32(row[0]),
                        SubName = row[1].ToString(),
                        LogType = row[2].ToString(),
                        Color = row[3].ToString(),
                        PaperSize = row[4].ToString(),
                        TotalPages = Convert.ToDecimal(row[5]),
                        TotalCost = Convert.ToDecimal(row[6]),
                        TotalMonoPages = Convert.ToInt32(row[7]),
                        TotalColorPages = Convert.ToInt32(row[8]),
                        TotalJobs = Convert.ToDecimal(row[9]),
                        MonoCost = Convert.ToDecimal(row[10]),
                        ColorCost = Convert.ToDecimal(row[11]),
                        PaperCost = Convert.ToDecimal(row[12])
                    });
                }
                //获取费用后数据库连接关闭
                sessionFactory.CloseSession(session);
            }
            return results;
        }

        /// <summary>
        /// 按指定的打印机分组读取统计资料
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="printerIDs"></param>
        /// <param name="status"></param>
        /// <param name="justOut"></param>
        /// <param name="groupBy"></param>
        /// <returns></returns>
        public List<SummaryTyped> GetSumPrintLogs(DateTime start, DateTime end, List<string> printerIDs, List<string> status, bool justOut, List<string> groupBy, string filterStr)
        {
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();

            cmd.Append("select ");

            // With no groups dictionary, every identifying value comes from groupBy. The mapping
            // below reads seven grouped columns (MainID, MainName, SubID, SubName, LogType, Color,
            // PaperSize) and then eight totals at indices 7 to 14, so groupBy must list exactly
            // seven columns in that order.
            groupBy.ForEach(q => cmd.Append("p.").Append(q).Append(string.Format(" as {0},", q)));

            cmd.Append("sum(p.Pu_TotalPages) as Pu_TotalPages ,");
            cmd.Append("sum(p.Pu_TotalCost) as Pu_TotalCost ,");
            cmd.Append("sum(p.Pu_MonoPages) as Pu_MonoPages ,");
            cmd.Append("sum(p.Pu_ColorPages) as Pu_ColorPages ,");
            cmd.Append("count(p.Pu_JobID) as Pu_TotalJobs,");
            cmd.Append("sum(p.Pu_MonoCost) as Pu_MonoCost,");
            cmd.Append("sum(p.Pu_ColorCost) as Pu_ColorCost,");
            cmd.Append("sum(p.Pu_PaperCost) as Pu_PaperCost");
            cmd.Append(" from PrintLogs p ");
            cmd.Append(string.Format("where p.Pu_SubmitTime>=? and p.Pu_SubmitTime<=? "));
            if (printerIDs != null)
            {
                cmd.Append("and p.Pu_PrinterID in(");
                printerIDs.ForEach(q => cmd.Append("'").Append(q).Append("',"));
                cmd.Replace(",", ") ", cmd.Length - 1, 1);
            }
            // Same justOut rule as the per-key variant: more than zero pages, log type other than
            // 'S', with an unquoted 0 only under DbType "1000".
            if (justOut)
            {
                cmd.Append(sessionFactory.DbType == "1000" ? "and p.Pu_TotalPages>0 " : "and p.Pu_TotalPages>'0' ");
                cmd.Append("and p.Pu_LogType<>'S' ");
            }
            if (status.Count > 0)
            {
                cmd.Append("and p.Pu_Status in (");
                status.ForEach(q => cmd.Append("'").Append(q).Append("',"));
                cmd.Replace(",", ") ", cmd.Length - 1, 1);
            }
            else
            {
                cmd.Append("and p.Pu_Status = 'X' ");
            }
            cmd.Append(filterStr);
            cmd.Append("group by ");
            groupBy.ForEach(q => cmd.Append("p.").Append(q).Append(","));
            cmd.Replace(",", " ", cmd.Length - 1, 1);
            ISQLQuery query = session.CreateSQLQuery(cmd.ToString());
            groupBy.ForEach(q =>
            {
                query.AddScalar(q, NHibernate.NHibernateUtil.String);
            });
            query.AddScalar("Pu_TotalPages", NHibernate.NHibernateUtil.Decimal);
            query.AddScalar("Pu_TotalCost", NHibernate.NHibernateUtil.Decimal);
            query.AddScalar("Pu_MonoPages", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("Pu_ColorPages", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("Pu_TotalJobs", NHibernate.NHibernateUtil.Decimal);
            query.AddScalar("Pu_MonoCost", NHibernate.NHibernateUtil.Decimal);
            query.AddScalar("Pu_ColorCost", NHibernate.NHibernateUtil.Decimal);
            query.AddScalar("Pu_PaperCost", NHibernate.NHibernateUtil.Decimal);

            query.SetParameter(0, start, NHibernate.NHibernateUtil.DateTime);
            query.SetParameter(1, end, NHibernate.NHibernateUtil.DateTime);
            IList<object[]> result = query.List<object[]>();
            List<SummaryTyped> results = new List<SummaryTyped>();
            // MainID is kept as text, while row[2] must convert to an int for SubID.
            foreach (var row in result)
            {
                results.Add(new SummaryTyped()
                {
                    MainID = row[0].ToString(),
                    MainName = row[1].ToString(),
                    SubID = Convert.ToInt32(row[2]),
                    SubName = row[3].ToString(),
                    LogType = row[4].ToString(),
                    Color = row[5].ToString(),
                    PaperSize = row[6].ToString(),
                    TotalPages = Convert.ToDecimal(row[7]),
                    TotalCost = Convert.ToDecimal(row[8]),
                    TotalMonoPages = Convert.ToInt32(row[9]),
                    TotalColorPages = Convert.ToInt32(row[10]),
                    TotalJobs = Convert.ToDecimal(row[11]),
                    MonoCost = Convert.ToDecimal(row[12]),
                    ColorCost = Convert.ToDecimal(row[13]),
                    PaperCost = Convert.ToDecimal(row[14])
                });
            }
            sessionFactory.CloseSession(session);
            return results;
        }


        /// <summary>
        /// SQL Server分页查询日志记录
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="filters"></param>
        /// <param name="sortColumn"></param>
        /// <param name="sortDirection"></param>
        /// <returns></returns>
        public List<PrintLogsEntity> GetPrintLogs_SQL(int pageSize, int pageIndex, List<Param> filters, string sortColumn, string sortDirection)
        {
            // The filter text has its own builder because it is used twice: once in the outer
            // query and once inside the NOT IN subquery.
            StringBuilder filterCmd = new StringBuilder();
            foreach (Param param in filters)
            {
                if (sessionFactory.DbType == "1000" && param.Name.StartsWith("Pu_SubmitTime"))
                {
                    //特殊作业时间处理
                    filterCmd.Append("AND p.").Append(param.Name).Append("=#").Append(param.Value).Append("# ").Replace(":", ".");
                    continue;
                }
                else if (sessionFactory.DbType == "1000")
                {
                    //PrinterID则不需要引号
                    if (param.Name.StartsWith("Pu_PrinterID") || param.Name.StartsWith("Pu_GroupID") || param.Name.StartsWith("Pu_UserID") || param.Name.StartsWith("Pu_ServerID"))
                    {
                        if (string.IsNullOrEmpty(param.Type))
                        {
                            if (string.IsNullOrEmpty(param.Type))
                            {
                                filterCmd.Append("AND p.").Append(param.Name).Append("=").Append(param.Value).Append(" ");
                                continue;
                            }
                            else if (param.Type == "IN")
                            {
                                filterCmd.Append("AND p.").Append(param.Name)
                                    .Append(" IN ").Append(param.Value).Append(" ");
                                continue;
                            }
                            else if (param.Type == "Like")
                            {
                                filterCmd.Append("AND p.").Append(param.Name)
                                    .Append(" LIKE '%").Append(param.Value).Append("%' ");
                                continue;
                            }
                        }
                    }
                }
               
                if (string.IsNullOrEmpty(param.Type))
                {
                    filterCmd.Append("AND p.").Append(param.Name).Append("='").Append(EscapeSqlLiteral(param.Value)).Append("' ");
                }
                else if (param.Type == "IN")
                {
                    filterCmd.Append("AND p.").Append(param.Name)
                        .Append(" IN ").Append(param.Value).Append(" ");
                }
                else if (param.Type == "Like")
                {
                    filterCmd.Append("AND p.").Append(param.Name)
                        .Append(" LIKE '%").Append(EscapeSqlLiteral(param.Value)).Append("%' ");
                }
            }
            // The sort text is checked before any session opens. A failed check throws
            // ArgumentException, and no query runs.
            if (!IsSafeSort(sortColumn, sortDirection))
            {
                throw new ArgumentException("sortColumn");
            }
            string sortCmd = string.Format(" order by p.{0} {1} ", sortColumn, sortDirection);
            string strBaseSql = filterCmd.ToString().Replace("Pu_SubmitTimeS=", "Pu_SubmitTime>=").Replace("Pu_SubmitTimeE=", "Pu_SubmitTime<=");

            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();
            // {0} and {1} stay as placeholders until the string.Format call below fills them with
            // the page size and the number of rows to skip.
            cmd.Append(" select top {0} * from PrintLogs p\r\n");
            cmd.Append("    where 1=1 ").Append(strBaseSql);
            // Pages by exclusion: the outer TOP takes pageSize rows whose Pu_JobID is not among
            // the first (pageIndex - 1) * pageSize rows of the same filtered, sorted set. Example:
            // pageSize 20 and pageIndex 3 give top 20 not in (top 40), that is rows 41 to 60.
            // pageIndex 1 gives top 0 in the subquery, so nothing is excluded. Pages stay disjoint
            // only while Pu_JobID is unique.
            cmd.Append("        and Pu_JobID not in (")
                .Append("select top {1} Pu_JobID from PrintLogs p where 1=1")
                .Append(strBaseSql).Append(sortCmd).Append(")");
            cmd.Append(sortCmd);
            //传入的SQL语句没有带?的参数--频繁的QUERY 数据库没有缓存执行计划
            string cmdStr = string.Format(cmd.ToString(), pageSize, (pageIndex - 1) * (pageSize));

            // The alias "p" given to AddEntity matches the outer query's table alias; NHibernate
            // uses it to map the row's columns onto PrintLogsEntity.
            ISQLQuery query = session.CreateSQLQuery(cmdStr).AddEntity("p", typeof(PrintLogsEntity));
            List<PrintLogsEntity> results = query.List<PrintLogsEntity>().ToList();

            sessionFactory.CloseSession(session);

            return results;
        }
        /// <summary>
        /// AccessSQL分页问题由于不支持top,只能用MYSQL分页--2013-02-01
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="filters"></param>
        /// <param name="sortColumn"></param>
        /// <param name="sortDirection"></param>
        /// <returns></returns>
        public List<PrintLogsEntity> GetPrintLogs_MySQL(int pageSize, int pageIndex, List<Param> filters, string sortColumn, string sortDirection)
        {
            // Loads every row that matches the filters, sorted, and then cuts the requested page
            // out in memory. The cost therefore grows with the size of the filtered set, not with
            // the page size.
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();
            cmd.Append("select * ");
            cmd.Append("from PrintLogs p ");
            cmd.Append("where 1=1 ");
            foreach (Param param in filters)
            {
                if (sessionFactory.DbType == "1000" && param.Name.StartsWith("Pu_SubmitTime"))
                {
                    //特殊作业时间处理
                    cmd.Append("AND p.").Append(param.Name).Append("=#").Append(param.Value).Append("# ").Replace(":", ".");
                    continue;
                }
                else if (sessionFactory.DbType == "1000")
                {
                    //PrinterID则不需要引号
                    if (param.Name.StartsWith("Pu_PrinterID") || param.Name.StartsWith("Pu_GroupID") || param.Name.StartsWith("Pu_UserID") || param.Name.StartsWith("Pu_ServerID"))
                    {
                        if (string.IsNullOrEmpty(param.Type))
                        {
                            if (string.IsNullOrEmpty(param.Type))
                            {
                                cmd.Append("AND p.").Append(param.Name).Append("=").Append(param.Value).Append(" ");
                                continue;
                            }
                            else if (param.Type == "IN")
                            {
                                cmd.Append("AND p.").Append(param.Name)
                                    .Append(" IN ").Append(param.Value).Append(" ");
                                continue;
                            }
                            else if (param.Type == "Like")
                            {
                                cmd.Append("AND p.").Append(param.Name)
                                    .Append(" LIKE '%").Append(param.Value).Append("%' ");
                                continue;
                            }
                        }
                    }
                }
               
                if (string.IsNullOrEmpty(param.Type))
                {
                    cmd.Append("AND p.").Append(param.Name).Append("='").Append(EscapeSqlLiteral(param.Value)).Append("' ");
                }
                else if (param.Type == "IN")
                {
                    cmd.Append("AND p.").Append(param.Name)
                        .Append(" IN ").Append(param.Value).Append(" ");
                }
                else if (param.Type == "Like")
                {
                    cmd.Append("AND p.").Append(param.Name)
                        .Append(" LIKE '%").Append(EscapeSqlLiteral(param.Value)).Append("%' ");
                }
            }
            // The sort text is checked before it is formatted into ORDER BY; a failed check throws
            // ArgumentException.
            if (!IsSafeSort(sortColumn, sortDirection))
            {
                throw new ArgumentException("sortColumn");
            }
            cmd.Append(string.Format("order by p.{0} {1} ", sortColumn, sortDirection));
            //此时传入的参数为查询条件+排序列
            string strCmd = cmd.ToString().Replace("Pu_SubmitTimeS=", "Pu_SubmitTime>=").Replace("Pu_SubmitTimeE=", "Pu_SubmitTime<=");
            ISQLQuery query = session.CreateSQLQuery(strCmd)
                .AddEntity("p", typeof(PrintLogsEntity));
            List<PrintLogsEntity> results = query.List<PrintLogsEntity>().ToList();
            int pageSum = results.Count;
            int itemsCount = pageSize;
            // Clamps the page to the rows loaded. Example with 45 rows and pageSize 20: pageIndex
            // 3 starts at 40 and is cut to 5 rows. pageIndex 4 starts past the end, so Math.Min
            // moves the start to 45 and the count becomes 0, giving an empty list. pageIndex must
            // be at least 1, because a negative start makes GetRange throw.
            if ((pageIndex - 1) * pageSize + pageSize > pageSum)
            {
                itemsCount = Math.Max(0, pageSum - ((pageIndex - 1) * pageSize));
            }
            results = results.GetRange(Math.Min((pageIndex - 1) * pageSize, pageSum), itemsCount);
            sessionFactory.CloseSession(session);

            return results;
        }
        /// <summary>
        /// AccessSQL分页问题由于不支持top,只能用MYSQL分页--2013-02-01
        /// ACCESS时间函数有专门要求
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="filters"></param>
        /// <param name="sortColumn"></param>
        /// <param name="sortDirection"></param>
        /// <returns></returns>
        public List<PrintLogsEntity> GetPrintLogs_Access(int pageSize, int pageIndex, List<Param> filters, string sortColumn, string sortDirection)
        {
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();
            cmd.Append("select * ");
            cmd.Append("from PrintLogs p ");
            cmd.Append("where 1=1 ");
            foreach (Param param in filters)
            {
                if (sessionFactory.DbType == "1000" && param.Name.StartsWith("Pu_SubmitTime"))
                {
                    //特殊作业时间处理
                    cmd.Append("AND p.").Append(param.Name).Append("=#").Append(param.Value).Append("# ").Replace(":", ".");
                    continue;
                }
                else if (sessionFactory.DbType == "1000")
                {
                    //PrinterID则不需要引号
                    if (param.Name.StartsWith("Pu_PrinterID") || param.Name.StartsWith("Pu_GroupID") || param.Name.StartsWith("Pu_UserID") || param.Name.StartsWith("Pu_ServerID"))
                    {
                        if (string.IsNullOrEmpty(param.Type))
                        {
                            if (string.IsNullOrEmpty(param.Type))
                            {
                                cmd.Append("AND p.").Append(param.Name).Append("=").Append(param.Value).Append(" ");
                                continue;
                            }
                            else if (param.Type == "IN")
                            {
                                cmd.Append("AND p.").Append(param.Name)
                                    .Append(" IN ").Append(param.Value).Append(" ");
                                continue;
                            }
                            else if (param.Type == "Like")
                            {
                                cmd.Append("AND p.").Append(param.Name)
                                    .Append(" LIKE '%").Append(param.Value).Append("%' ");
                                continue;
                            }
                        }
                    }
                }
               
                if (string.IsNullOrEmpty(param.Type))
                {
                    cmd.Append("AND p.").Append(param.Name).Append("='").Append(param.Value).Append("' ");
                }
                else if (param.Type == "IN")
                {
                    cmd.Append("AND p.").Append(param.Name)
                        .Append(" IN ").Append(param.Value).Append(" ");
                }
                else if (param.Type == "Like")
                {
                    cmd.Append("AND p.").Append(param.Name)
                        .Append(" LIKE '%").Append(param.Value).Append("%' ");
                }
            }
            cmd.Append(string.Format("order by p.{0} {1} ", sortColumn, sortDirection));
            //此时传入的参数为查询条件+排序列
            string strCmd = cmd.ToString().Replace("Pu_SubmitTimeS=", "Pu_SubmitTime>=").Replace("Pu_SubmitTimeE=", "Pu_SubmitTime<=").Replace(":", ".");
            ISQLQuery query = session.CreateSQLQuery(strCmd).AddEntity("p", typeof(PrintLogsEntity));
            List<PrintLogsEntity> results = query.List<PrintLogsEntity>().ToList();
            int pageSum = results.Count;
            int itemsCount = pageSize;
            // Same slicing as the in-memory paging above, but without clamping, so the start must
            // lie within the loaded rows. With 45 rows and pageSize 20, pageIndex 3 gives rows 40
            // to 44. pageIndex 4 gives start 60 and count -15, and GetRange throws
            // ArgumentOutOfRangeException.
            if ((pageIndex - 1) * pageSize + pageSize > pageSum)
            {
                itemsCount = pageSum - ((pageIndex - 1) * pageSize);
            }
            results = results.GetRange((pageIndex - 1) * pageSize, itemsCount);
            sessionFactory.CloseSession(session);

            return results;
        }


        /// <summary>
        /// 查询交叉报表汇总记录拼写汇总SQL
        /// </summary>
        /// <param name="filters"></param>
        /// <param name="groupByLst"></param>
        /// <returns></returns>
        public List<CrossReportSummary> GetCrossReportSumPrintLogs(List<Param> filters, List<String> groupByLst, string strAppendFilter)
        {
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();
            
            //拼FROM
            cmd.Append("select ");
            // Group columns are selected under their own names, followed by pages, cost and job
            // count. AddScalar below declares them in this same order, which is the order the
            // mapping loop reads.
            groupByLst.ForEach(q => cmd.Append("p.").Append(q).Append(string.Format(" as {0},", q)));
            cmd.Append("sum(p.Pu_TotalPages) as Pu_TotalPages ,");
            cmd.Append("sum(p.Pu_TotalCost) as Pu_TotalCost ,");
            cmd.Append("count(p.Pu_JobID) as Pu_TotalJobs ");
            cmd.Append("from PrintLogs p ");
            cmd.Append("where 1=1 ");

            // Grouping by submit time is cut to the calendar day: the select expression is
            // replaced with convert(char(10), ..., 120), whose first ten characters are the
            // yyyy-mm-dd date. Example: "p.Pu_SubmitTime as Pu_SubmitTime," becomes
            // "convert(char(10),p.Pu_SubmitTime,120) as Pu_SubmitTime,". The alias keeps its name
            // because it has no p. prefix, and the WHERE filters are appended later, so they still
            // use the raw column.
            if (groupByLst.Contains("Pu_SubmitTime"))
            {

                cmd.Replace("p.Pu_SubmitTime", "convert(char(10),p.Pu_SubmitTime,120)");
            }

            StringBuilder filterCmd = new StringBuilder();
            foreach (Param param in filters)
            {
                if (sessionFactory.DbType == "1000" && param.Name.StartsWith("Pu_SubmitTime"))
                {
                    //特殊作业时间处理
                    filterCmd.Append("AND p.").Append(param.Name).Append("=#").Append(param.Value).Append("# ").Replace(":", ".");
                    continue;
                }
                else if (sessionFactory.DbType == "1000")
                {
                    //PrinterID则不需要引号
                    if (param.Name.StartsWith("Pu_PrinterID") || param.Name.StartsWith("Pu_GroupID") || param.Name.StartsWith("Pu_UserID") || param.Name.StartsWith("Pu_ServerID") )
                    {
                        if (string.IsNullOrEmpty(param.Type))
                        {
                            if (string.IsNullOrEmpty(param.Type))
                            {
                                filterCmd.Append("AND p.").Append(param.Name).Append("=").Append(param.Value).Append(" ");
                                continue;
                            }
                            else if (param.Type == "IN")
                            {
                                filterCmd.Append("AND p.").Append(param.Name)
                                    .Append(" IN ").Append(param.Value).Append(" ");
                                continue;
                            }
                            else if (param.Type == "Like")
                            {
                                filterCmd.Append("AND p.").Append(param.Name)
                                    .Append(" LIKE '%").Append(param.Value).Append("%' ");
                                continue;
                            }
                        }
                    }
                }
               
                if (string.IsNullOrEmpty(param.Type))
                {
                    filterCmd.Append("AND p.").Append(param.Name).Append("='").Append(param.Value).Append("' ");
                }
                else if (param.Type == "IN")
                {
                    filterCmd.Append("AND p.").Append(param.Name)
                        .Append(" IN ").Append(param.Value).Append(" ");
                }
                else if (param.Type == "Like")
                {
                    filterCmd.Append("AND p.").Append(param.Name)
                        .Append(" LIKE '%").Append(param.Value).Append("%' ");
                }
            }
            string strCmd = filterCmd.ToString().Replace("Pu_SubmitTimeS=", "Pu_SubmitTime>=").Replace("Pu_SubmitTimeE=", "Pu_SubmitTime<=");
            cmd.Append(strCmd);
            cmd.Append("group by ");
            foreach (var name in groupByLst)
            {
                if (name != "Pu_SubmitTime")
                {
                    cmd.Append("p.").Append(name).Append(",");
                }
                else
                {
                    // Grouping by the same convert expression merges all jobs of one day into one
                    // row; grouping by the raw column would give one row per distinct timestamp.
                    cmd.Append("convert(char(10),p.Pu_SubmitTime,120),");
                }
            }
            // Turns the trailing comma of the GROUP BY list into a space.
            cmd.Replace(",", " ", cmd.Length - 1, 1);
            ISQLQuery query = session.CreateSQLQuery(cmd.ToString());
            groupByLst.ForEach(q => query.AddScalar(q, NHibernate.NHibernateUtil.String));
            query.AddScalar("Pu_TotalPages", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("Pu_TotalCost", NHibernate.NHibernateUtil.Decimal);
            query.AddScalar("Pu_TotalJobs", NHibernate.NHibernateUtil.Decimal);
            IList<object[]> result = query.List<object[]>();
            List<CrossReportSummary> results = new List<CrossReportSummary>();
            foreach (var row in result)
            {
                int id = 0;
                // A non-integer first column leaves ID at 0.
                Int32.TryParse(row[0].ToString(), out id);
                // Each row holds the group columns plus three totals, so six values mean exactly
                // three group columns, read as ID, date text and name in that order. With any
                // other number of group columns every row is skipped and the result list is empty.
                if (row.Length == 6)
                {
                    results.Add(new CrossReportSummary()
                    {
                        ID = id,
                        CrDate = row[1].ToString(),
                        Name = row[2].ToString(),
                        TotalPages = Convert.ToInt32(row[3]),
                        TotalCost = Convert.ToDecimal(row[4]),
                        TotalJobs = Convert.ToDecimal(row[5])
                    });

                }
            }
            sessionFactory.CloseSession(session);
            return results;

        }

        /// <summary>
        /// 查询欢迎界面，固定的汇总统计记录--2013-3-25
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="strFlag"></param>
        /// <returns></returns>
       public List<WelcomSummary> GetWelcomSummary(DateTime start, DateTime end,string strFlag)
        {
            ISession session = sessionFactory.OpenSession();
            StringBuilder cmd = new StringBuilder();
            cmd.Append("select ");
            cmd.Append("sum(p.Pu_TotalPages) as Pu_TotalPages ,");
            cmd.Append("sum(p.Pu_TotalCost) as Pu_TotalCost ,");
            cmd.Append("count(p.Pu_JobID) as Pu_TotalJobs ");
            cmd.Append("from PrintLogs p ");
            cmd.Append("where 1=1 ");
            // Uses the same midnight-cut, end-exclusive window and DbType "1000" # syntax as the
            // date-range GetPrintLogs overload.
            if (sessionFactory.DbType == "1000")
            {
                cmd.Append("AND p.Pu_SubmitTime >= #").Append(start.ToString("yyyy-MM-dd 00:00:00"))
                    .Append("# ").Replace(":", ".");
                cmd.Append("AND p.Pu_SubmitTime < #").Append(end.ToString("yyyy-MM-dd 00:00:00"))
                    .Append("# ").Replace(":", ".");
            }
            else
            {
          
                cmd.Append("AND p.Pu_SubmitTime>='").Append(start.ToString("yyyy-MM-dd 00:00:00")).Append("' ");
                cmd.Append("AND p.Pu_SubmitTime<'").Append(end.ToString("yyyy-MM-dd 00:00:00")).Append("' ");
            }
            if (!string.IsNullOrEmpty(strFlag))
            {
                // The ? is added and bound under the same test, so parameter index 0 always refers
                // to this status.
                cmd.Append("AND p.Pu_Status = ? ");
            }
            string strCmd=cmd.ToString();
           
            ISQLQuery query = session.CreateSQLQuery(strCmd);
            if (!string.IsNullOrEmpty(strFlag))
            {
                query.SetParameter(0, strFlag, NHibernate.NHibernateUtil.String);
            }
            query.AddScalar("Pu_TotalPages", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("Pu_TotalCost", NHibernate.NHibernateUtil.Decimal);
            query.AddScalar("Pu_TotalJobs", NHibernate.NHibernateUtil.Decimal);
            IList<object[]> result = query.List<object[]>();
            List<WelcomSummary> results = new List<WelcomSummary>();
            // An aggregate without GROUP BY returns one row, so the list holds a single
            // WelcomSummary. When nothing matches, the sums are NULL and the Convert calls turn
            // them into 0.
            foreach (var row in result)
            {                
                if (row.Length == 3)
                {
                    results.Add(new WelcomSummary()
                    {                     
                        TotalPages = Convert.ToInt32(row[0]),
                        TotalCost = Convert.ToDecimal(row[1]),
                        TotalJobs = Convert.ToDecimal(row[2])
                    });

                }
            }
            sessionFactory.CloseSession(session);
            return results;
        }

        /// <summary>
        /// 查询交叉报表汇总记录返回自定义集合类
        /// </summary>
       /// <param name="filters"></param>
        /// <param name="groupByLst"></param>
        /// <returns></returns>
       public List<PrintLogsEntity> GetPrintLogs(List<Param> filters, List<String> groupByLst,string strAppendFilter)
       {
           ISession session = sessionFactory.OpenSession();
           StringBuilder cmd = new StringBuilder();

          
           cmd.Append("select * ");
           cmd.Append("from PrintLogs p ");
           cmd.Append("where 1=1 ");

           
           // Turns the filter list into clauses as GetPrintLogs(filters) does, except that DbType
           // "1000" date filters go between # and the Replace turns every colon appended so far
           // into a dot.
           foreach (Param param in filters)
           {
               if (sessionFactory.DbType == "1000" && param.Name.StartsWith("Pu_SubmitTime"))
               {
                   //特殊作业时间处理
                   cmd.Append("AND p.").Append(param.Name).Append("=#").Append(param.Value).Append("# ").Replace(":", ".");
                   continue;
               }
               else if (sessionFactory.DbType == "1000")
               {
                   //PrinterID则不需要引号
                   if (param.Name.StartsWith("Pu_PrinterID") || param.Name.StartsWith("Pu_GroupID"))
                   {
                       if (string.IsNullOrEmpty(param.Type))
                       {
                           cmd.Append("AND p").Append(".").Append(param.Name).Append("=").Append(param.Value).Append(" ");
                           continue;
                       }
                   }
               }
               if (string.IsNullOrEmpty(param.Type))
               {
                   cmd.Append("AND p.").Append(param.Name).Append("='").Append(param.Value).Append("' ");
               }
               else if (param.Type == "IN")
               {
                   cmd.Append("AND p.").Append(param.Name)
                       .Append(" IN ").Append(param.Value).Append(" ");
               }
               else if (param.Type == "Like")
               {
                   cmd.Append("AND p.").Append(param.Name)
                       .Append(" LIKE '%").Append(param.Value).Append("%' ");
               }
           }
           // The same pseudo-column rewrite turns Pu_SubmitTimeS= and Pu_SubmitTimeE= into >= and
           // <=. The result is every matching row, with no sorting or paging.
           string strCmd = cmd.ToString().Replace("Pu_SubmitTimeS=", "Pu_SubmitTime>=").Replace("Pu_SubmitTimeE=", "Pu_SubmitTime<=");
           ISQLQuery query = session.CreateSQLQuery(strCmd)
               .AddEntity(typeof(PrintLogsEntity));
           List<PrintLogsEntity> results = query.List<PrintLogsEntity>().ToList();
           sessionFactory.CloseSession(session);
           return results;
       }

    }
}
