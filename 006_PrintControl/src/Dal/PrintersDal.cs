/*
 * Reads printer rows through NHibernate sessions, either as LINQ lookups on PrintersEntity or as
 * raw SQL built at run time, sometimes joined with the Servers table. Every public method opens a
 * session from the shared sessionFactory field, runs its query, closes the session through the
 * same factory and returns the materialized results. The two filter methods turn a list of Param
 * into AND clauses. Column names pass FormatColumnName, most values become named parameters
 * collected by AddParameter, and IN lists are parsed by BuildInList. Parameters are bound only
 * after the SQL text is final. The DbType code from the factory picks the SQL syntax for row caps,
 * date literals and null tests.
 */
namespace PrintControl.Dal {
    using Common.DataStructure;
    using Entity;
    using NHibernate;
    using NHibernate.Linq;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    public class PrintersDal : IPrintersDal {
        /// <summary>
        /// This one factory instance supplies every session and the DbType code that the query
        /// builders branch on.
        /// </summary>
        private readonly SessionFactory sessionFactory = new SessionFactory();

        /// <summary>
        /// Returns one object[] per printer joined to its server, with columns in select-list
        /// order, from PrinterID at index 0 to IsVirtualPrinter at index 13. No IsDeleted condition
        /// is applied, so deleted printers appear too.
        /// </summary>
        public List<object[]> GetPrinterWithServerInfo() {
            var session = this.sessionFactory.OpenSession();
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append("select p.PrinterID,p.IsSaveImg,p.IsSaveRaw,p.Color,p.DPI,p.PrinterName,s.ServerID,s.ServerName,p.TotalJobs,p.TotalPages,p.TotalCost,p.PrinterIP,p.Uda03,p.IsVirtualPrinter ");
            sqlBuilder.Append("from Printers p inner join Servers s on p.ServerID=s.ServerID");
            var sqlString = sqlBuilder.ToString();
            // Callers read these untyped rows by position, so reordering the select list changes
            // the meaning of every index.
            var list = session.CreateSQLQuery(sqlString).List<object[]>().ToList();
            this.sessionFactory.CloseSession(session);
            return list;
        }

        /// <summary>
        /// Returns the same joined rows minus IsVirtualPrinter (13 columns), limited to non-deleted
        /// printers matching all filters. A topnum of 0 returns every match, and a positive topnum
        /// caps the row count.
        /// </summary>
        public List<object[]> GetPrinterWithServerInfoByFilter(List<Param> filters, int topnum) {
            var session = this.sessionFactory.OpenSession();
            var sqlBuilder = new StringBuilder();
            // Maps generated names (f0, f1, ...) to string values. The SQL text refers to them as
            // :f0, :f1, and they are bound once the text is complete.
            var parameters = new Dictionary<string, string>();
            if (topnum == 0) {
                sqlBuilder.Append("select p.PrinterID,p.IsSaveImg,p.IsSaveRaw,p.Color,p.DPI,p.PrinterName,s.ServerID,s.ServerName,p.TotalJobs,p.TotalPages,p.TotalCost,p.PrinterIP,p.Uda03 ");
                sqlBuilder.Append("from Printers p inner join Servers s on p.ServerID=s.ServerID ");
            } else if (topnum > 0) {
                // For DbType "4000" no top clause is written. The cap is appended as LIMIT after
                // the filters instead.
                if (this.sessionFactory.DbType == "4000") {
                    sqlBuilder.Append("select p.PrinterID,p.IsSaveImg,p.IsSaveRaw,p.Color,p.DPI,p.PrinterName,s.ServerID,s.ServerName,p.TotalJobs,p.TotalPages,p.TotalCost,p.PrinterIP,p.Uda03 ");
                } else {
                    sqlBuilder.Append(string.Format("select top {0} p.PrinterID,p.IsSaveImg,p.IsSaveRaw,p.Color,p.DPI,p.PrinterName,s.ServerID,s.ServerName,p.TotalJobs,p.TotalPages,p.TotalCost,p.PrinterIP,p.Uda03 ", topnum));
                }

                sqlBuilder.Append("from Printers p inner join Servers s on p.ServerID=s.ServerID ");
            }

            // The constant 1=1 is not strictly needed here, but it keeps the WHERE valid on its
            // own and lets every filter start with AND.
            sqlBuilder.Append("where 1=1 and p.IsDeleted = 'N' ");
            foreach (var p in filters) {
                // For DbType "1000", any filter whose name starts with Pu_SubmitTime is written as
                // a literal between # marks instead of a parameter. The name keeps its S or E
                // suffix, so the Replace below can turn "Pu_SubmitTimeS=#...#" into
                // "Pu_SubmitTime>=#...#".
                if (this.sessionFactory.DbType == "1000" && p.Name.StartsWith("Pu_SubmitTime")) {
                    sqlBuilder.Append("AND p.").Append(FormatColumnName(p.Name)).Append("=#").Append(FormatAccessDate(p.Value)).Append("# ");
                    continue;
                }

                if (this.sessionFactory.DbType == "1000") {
                    // For DbType "1000", an untyped PrinterID or ServerID filter is written as an
                    // integer literal through FormatInteger, which throws when the value does not
                    // convert to Int64. Filters with a Type fall through to the general handling
                    // below.
                    if (p.Name.StartsWith("PrinterID") || p.Name.StartsWith("ServerID")) {
                        if (string.IsNullOrEmpty(p.Type)) {
                            if (string.IsNullOrEmpty(p.Type)) {
                                sqlBuilder.Append("AND p.").Append(FormatColumnName(p.Name)).Append("=").Append(FormatInteger(p.Value)).Append(" ");
                            } else if (p.Type == "IN") {
                                sqlBuilder.Append("AND p.").Append(FormatColumnName(p.Name)).Append(" IN ").Append(BuildInList(parameters, p.Value)).Append(" ");
                            } else if (p.Type == "Like") {
                                sqlBuilder.Append("AND p.").Append(FormatColumnName(p.Name)).Append(" LIKE ").Append(AddParameter(parameters, "%" + (Convert.ToString(p.Value) ?? string.Empty) + "%")).Append(" ");
                            }

                            // Skipping the general handling keeps the filter from being appended a
                            // second time.
                            continue;
                        }
                    }
                }

                // General case: an empty Type gives equality, "IN" gives a parsed list and "Like"
                // gives a contains-match. Any other Type string adds no clause at all. A null
                // Value binds as an empty string.
                if (string.IsNullOrEmpty(p.Type)) {
                    sqlBuilder.Append("AND p.").Append(FormatColumnName(p.Name)).Append("=").Append(AddParameter(parameters, Convert.ToString(p.Value) ?? string.Empty)).Append(" ");
                } else if (p.Type == "IN") {
                    sqlBuilder.Append("AND p.").Append(FormatColumnName(p.Name)).Append(" IN ").Append(BuildInList(parameters, p.Value)).Append(" ");
                } else if (p.Type == "Like") {
                    // Example: Value "HP" adds "AND p.PrinterName LIKE :f0" with f0 bound to
                    // "%HP%".
                    sqlBuilder.Append("AND p.").Append(FormatColumnName(p.Name)).Append(" LIKE ").Append(AddParameter(parameters, "%" + (Convert.ToString(p.Value) ?? string.Empty) + "%")).Append(" ");
                }
            }

            // LIMIT has to close the whole statement, so it is appended after every filter.
            if (this.sessionFactory.DbType == "4000" && topnum > 0) {
                sqlBuilder.Append(string.Format(" LIMIT {0}", topnum));
            }

            // Start and end bounds arrive as filters named Pu_SubmitTimeS and Pu_SubmitTimeE
            // written as equalities, then are rewritten into a range on Pu_SubmitTime. For
            // example, "p.Pu_SubmitTimeS=:f0" becomes "p.Pu_SubmitTime>=:f0". The Replace runs
            // over the entire SQL text.
            var filterStr = sqlBuilder.ToString().Replace("Pu_SubmitTimeS=", "Pu_SubmitTime>=").Replace("Pu_SubmitTimeE=", "Pu_SubmitTime<=");

            var query = session.CreateSQLQuery(filterStr);
            // Every generated parameter is bound as a string, including values compared against
            // numeric columns.
            foreach (var parameter in parameters) {
                query.SetString(parameter.Key, parameter.Value);
            }

            var list = query.List<object[]>().ToList();
            this.sessionFactory.CloseSession(session);
            return list;
        }

        /// <summary>
        /// Matches the exact group name among groups whose IsDeleted is anything but "Y". Returns
        /// null rather than an empty list when nothing matches, so callers must check for null.
        /// </summary>
        public List<PrinterGroupsEntity> GetPrinterGroupByPrinterGroupName(string pGroupname) {
            var session = this.sessionFactory.OpenSession();
            var result = (from q in session.Linq<PrinterGroupsEntity>()
                          where q.PrinterGroupName == pGroupname && q.IsDeleted != "Y"
                          select q).ToList();
            this.sessionFactory.CloseSession(session);

            if (result == null || result.Count <= 0) {
                return null;
            } else {
                return result;
            }
        }

        /// <summary>
        /// XpsBanner holds text, so the integer ID is compared by its ToString form. For example,
        /// bannerID 7 matches "7" but not "07". Returns an empty list when nothing matches.
        /// </summary>
        public List<PrintersEntity> GetPrintersByBannerConfigID(int bannerID) {
            var session = this.sessionFactory.OpenSession();
            var result = (from q in session.Linq<PrintersEntity>()
                          where q.XpsBanner == bannerID.ToString() && q.IsDeleted == "N"
                          select q).ToList();
            this.sessionFactory.CloseSession(session);
            return result;
        }

        /// <summary>
        /// Same string comparison as the banner lookup, applied to XpsWaterMark.
        /// </summary>
        public List<PrintersEntity> GetPrintersByWatermarkConfigID(int watermarkID) {
            var session = this.sessionFactory.OpenSession();
            var result = (from q in session.Linq<PrintersEntity>()
                          where q.XpsWaterMark == watermarkID.ToString() && q.IsDeleted == "N"
                          select q).ToList();
            this.sessionFactory.CloseSession(session);
            return result;
        }

        /// <summary>
        /// Only non-deleted printers are returned, and an empty list stands for no match.
        /// </summary>
        public List<PrintersEntity> GetPrintersByConfigID(int configID) {
            var session = this.sessionFactory.OpenSession();
            var result = (from q in session.Linq<PrintersEntity>()
                          where q.ConfigID == configID && q.IsDeleted == "N"
                          select q).ToList();
            this.sessionFactory.CloseSession(session);
            return result;
        }

        public List<PrintersEntity> GetPrintersByServerID(int serverID) {
            var session = this.sessionFactory.OpenSession();
            var result = (from q in session.Linq<PrintersEntity>()
                          where q.ServerID == serverID && q.IsDeleted == "N"
                          select q).ToList();
            this.sessionFactory.CloseSession(session);
            return result;
        }

        /// <summary>
        /// Returns monitored, non-deleted printers with both MFPSN and PrinterIP non-empty. Rows
        /// where either column is NULL are excluded too, because NULL != '' is not true in SQL.
        /// </summary>
        public List<PrintersEntity> GetMFPPrinters() {
            var session = this.sessionFactory.OpenSession();
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append("select * ");
            sqlBuilder.Append("from Printers p ");
            sqlBuilder.Append("where p.IsDeleted = 'N' and p.IsMonitored = 'Y' and p.MFPSN != '' and p.PrinterIP != '' ");
            var sqlString = sqlBuilder.ToString();

            // AddEntity maps the select * columns onto PrintersEntity, so the Printers columns
            // must fit that mapping.
            var query = session.CreateSQLQuery(sqlString).AddEntity(typeof(PrintersEntity));
            var list = query.List<PrintersEntity>().ToList();
            this.sessionFactory.CloseSession(session);
            return list;
        }

        /// <summary>
        /// Uses the same filter rules as GetPrinterWithServerInfoByFilter but queries Printers
        /// alone and returns mapped entities. Filters are collected in a separate builder and
        /// appended after the base select, which already holds the IsDeleted condition, so each
        /// filter can start with AND.
        /// </summary>
        public List<PrintersEntity> GetPrintersByFilter(List<Param> filters, int topNum) {
            IList<PrintersEntity> list;
            var session = this.sessionFactory.OpenSession();
            var sqlBuilder = new StringBuilder();
            var parameters = new Dictionary<string, string>();
            if (topNum == 0) {
                sqlBuilder.Append("select * from Printers p where p.IsDeleted = 'N' ");
            } else if (topNum > 0) {
                if (this.sessionFactory.DbType == "4000") {
                    sqlBuilder.Append(string.Format("select * from Printers p where p.IsDeleted = 'N' ", topNum));
                } else {
                    sqlBuilder.Append(string.Format("select top {0} * from Printers p where p.IsDeleted = 'N' ", topNum));
                }
            }

            StringBuilder whereClause = new StringBuilder();
            foreach (Param p in filters) {
                if (this.sessionFactory.DbType == "1000" && p.Name.StartsWith("Pu_SubmitTime")) {
                    whereClause.Append("AND p.").Append(FormatColumnName(p.Name)).Append("=#").Append(FormatAccessDate(p.Value)).Append("# ");
                    continue;
                }

                if (this.sessionFactory.DbType == "1000") {
                    if (p.Name.StartsWith("PrinterID") || p.Name.StartsWith("ServerID")) {
                        if (string.IsNullOrEmpty(p.Type)) {
                            if (string.IsNullOrEmpty(p.Type)) {
                                whereClause.Append("AND p.").Append(FormatColumnName(p.Name)).Append("=").Append(FormatInteger(p.Value)).Append(" ");
                            } else if (p.Type == "IN") {
                                whereClause.Append("AND p.").Append(FormatColumnName(p.Name)).Append(" IN ").Append(BuildInList(parameters, p.Value)).Append(" ");
                            } else if (p.Type == "Like") {
                                whereClause.Append("AND p.").Append(FormatColumnName(p.Name)).Append(" LIKE ").Append(AddParameter(parameters, "%" + (Convert.ToString(p.Value) ?? string.Empty) + "%")).Append(" ");
                            }

                            continue;
                        }
                    }
                }

                if (string.IsNullOrEmpty(p.Type)) {
                    whereClause.Append("AND p.").Append(FormatColumnName(p.Name)).Append("=").Append(AddParameter(parameters, Convert.ToString(p.Value) ?? string.Empty)).Append(" ");
                } else if (p.Type == "IN") {
                    whereClause.Append("AND p.").Append(FormatColumnName(p.Name)).Append(" IN ").Append(BuildInList(parameters, p.Value)).Append(" ");
                } else if (p.Type == "Like") {
                    whereClause.Append("AND p.").Append(FormatColumnName(p.Name)).Append(" LIKE ").Append(AddParameter(parameters, "%" + (Convert.ToString(p.Value) ?? string.Empty) + "%")).Append(" ");
                }
            }

            if (this.sessionFactory.DbType == "4000" && topNum > 0) {
                // LIMIT is placed at the end of the filter text, which is also the end of the
                // final statement.
                whereClause.Append(string.Format(" LIMIT {0}", topNum));
            }

            // The start/end rewrite runs only over the filter text before it is joined to the base
            // select.
            var filterStr = whereClause.ToString().Replace("Pu_SubmitTimeS=", "Pu_SubmitTime>=").Replace("Pu_SubmitTimeE=", "Pu_SubmitTime<=");
            sqlBuilder.Append(filterStr);
            var query = session.CreateSQLQuery(sqlBuilder.ToString()).AddEntity(typeof(PrintersEntity));
            foreach (var parameter in parameters) {
                query.SetString(parameter.Key, parameter.Value);
            }

            list = query.List<PrintersEntity>().ToList();
            this.sessionFactory.CloseSession(session);
            return list.ToList();
        }

        /// <summary>
        /// Returns the first printer with exactly this name, or null. Deleted printers are not
        /// excluded. Count and First run as separate queries, and with duplicate names the row
        /// returned is whichever the database yields first, since no order is given.
        /// </summary>
        public PrintersEntity GetPrinterByPrinterName(string printerName) {
            var session = this.sessionFactory.OpenSession();
            var query = from q in session.Linq<PrintersEntity>()
                        where q.PrinterName == printerName
                        select q;

            var result = query.Count() > 0 ? query.First() : null;

            this.sessionFactory.CloseSession(session);

            return result;
        }

        /// <summary>
        /// Both name and ServerID must match, so printers sharing a name on different servers are
        /// told apart. Returns null when no row matches.
        /// </summary>
        public PrintersEntity GetPrinterByServerIdAndName(int serverid, string printerName) {
            var session = this.sessionFactory.OpenSession();
            var query = from q in session.Linq<PrintersEntity>()
                        where q.PrinterName == printerName && q.ServerID == serverid
                        select q;

            var result = query.Count() > 0 ? query.First() : null;

            this.sessionFactory.CloseSession(session);

            return result;
        }

        /// <summary>
        /// Exact match on PrinterIP, including deleted printers. Returns null when absent.
        /// </summary>
        public PrintersEntity GetPrinterByPrinterIP(string printerIP) {
            var session = this.sessionFactory.OpenSession();
            var query = from q in session.Linq<PrintersEntity>()
                        where q.PrinterIP == printerIP
                        select q;

            var result = query.Count() > 0 ? query.First() : null;

            this.sessionFactory.CloseSession(session);

            return result;
        }

        /// <summary>
        /// The host name is looked up in the Uda04 column.
        /// </summary>
        public PrintersEntity GetPrinterByHostName(string hostName) {
            var session = this.sessionFactory.OpenSession();
            var query = from q in session.Linq<PrintersEntity>()
                        where q.Uda04 == hostName
                        select q;

            var result = query.Count() > 0 ? query.First() : null;

            this.sessionFactory.CloseSession(session);

            return result;
        }

        /// <summary>
        /// Exact match on MFPSN. Returns null when no printer carries that serial.
        /// </summary>
        public PrintersEntity GetPrinterByMfpSn(string mfpSn) {
            var session = this.sessionFactory.OpenSession();
            var query = from q in session.Linq<PrintersEntity>()
                        where q.MFPSN == mfpSn
                        select q;

            var result = query.Count() > 0 ? query.First() : null;

            this.sessionFactory.CloseSession(session);

            return result;
        }

        /// <summary>
        /// Exact match on CardReaderURI. Returns null when absent.
        /// </summary>
        public PrintersEntity GetPrinterByCardReaderUri(string cardReaderUri) {
            var session = this.sessionFactory.OpenSession();
            var query = from q in session.Linq<PrintersEntity>()
                        where q.CardReaderURI == cardReaderUri
                        select q;

            var result = query.Count() > 0 ? query.First() : null;

            this.sessionFactory.CloseSession(session);

            return result;
        }

        /// <summary>
        /// The queue name is looked up in the Uda05 column.
        /// </summary>
        public PrintersEntity GetPrinterByQueueName(string queueName) {
            var session = this.sessionFactory.OpenSession();
            var query = from q in session.Linq<PrintersEntity>()
                        where q.Uda05 == queueName
                        select q;

            var result = query.Count() > 0 ? query.First() : null;

            this.sessionFactory.CloseSession(session);

            return result;
        }

        /// <summary>
        /// Counts non-deleted printers that are not virtual, treating a NULL IsVirtualPrinter as
        /// not virtual. Each DbType spells that null test in its own SQL syntax.
        /// </summary>
        public int GetPrintersCount() {
            var session = this.sessionFactory.OpenSession();
            var sqlBuilder = new StringBuilder();

            if (this.sessionFactory.DbType == "2000") {
                sqlBuilder.Append("select COUNT(PrinterID) from Printers where IsDeleted='N' and isnull(IsVirtualPrinter,'N')='N'");
            } else if (this.sessionFactory.DbType == "1000") {
                sqlBuilder.Append("select COUNT(PrinterID) from Printers where IsDeleted='N' and (IsVirtualPrinter = 'N' or IsVirtualPrinter is null)");
            } else if (this.sessionFactory.DbType == "4000") {
                sqlBuilder.Append("select COUNT(PrinterID) from Printers where IsDeleted='N' and (ISNULL(IsVirtualPrinter) or IsVirtualPrinter='N')");
            }

            var sqlString = sqlBuilder.ToString();
            var query = session.CreateSQLQuery(sqlString);
            var list = query.List<object>();
            // The numeric type of the single COUNT value depends on the provider, so
            // Convert.ToInt32 normalizes it. For example, a long 12 becomes 12.
            var count = Convert.ToInt32(list.First());
            this.sessionFactory.CloseSession(session);
            return count;
        }

        /// <summary>
        /// Returns the ServerID of the printer with this ID, deleted or not, or 0 when no such
        /// printer exists.
        /// </summary>
        public int GetServerIdByPrinterId(int printerId) {
            var session = this.sessionFactory.OpenSession();
            var query = from q in session.Linq<PrintersEntity>()
                        where q.PrinterID == printerId
                        select q;

            var result = query.Count() > 0 ? query.First() : null;

            this.sessionFactory.CloseSession(session);

            if (result != null) {
                return result.ServerID;
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Names follow the dictionary's size, so the first call yields f0 and the second f1.
        /// Entries are only ever added, so names stay unique. The ":" prefix is NHibernate's
        /// named-parameter syntax.
        /// </summary>
        private static string AddParameter(Dictionary<string, string> parameters, string value) {
            var name = "f" + parameters.Count;
            parameters.Add(name, value);
            return ":" + name;
        }

        /// <summary>
        /// Column names go straight into the SQL text, so only letters, digits and underscores are
        /// accepted; null or empty throws ArgumentException. For example, "PrinterName" passes and
        /// "Name;x" throws. char.IsLetterOrDigit also admits non-ASCII letters.
        /// </summary>
        private static string FormatColumnName(string name) {
            if (string.IsNullOrEmpty(name) || !name.All(c => char.IsLetterOrDigit(c) || c == '_')) {
                throw new ArgumentException("Invalid filter column name: " + name);
            }

            return name;
        }

        /// <summary>
        /// Parses with the invariant culture and writes a fixed 24-hour format. Unparseable input
        /// throws, and a null value converts to DateTime.MinValue, giving "0001-01-01 00:00:00".
        /// </summary>
        private static string FormatAccessDate(object value) {
            var date = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converting through Int64 yields canonical digits, so "007" becomes "7". Text such as
        /// "3.5" throws instead of producing a literal.
        /// </summary>
        private static string FormatInteger(object value) {
            return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses a comma-separated list that may be wrapped in parentheses. Quoted items become
        /// bound parameters, and unquoted items must parse as decimals and are inlined. With an
        /// empty dictionary, "('a','b''c', 3)" returns "(:f0,:f1,3)" with f0 = a and f1 = b'c. An
        /// empty list or a trailing comma throws, because the empty item fails to parse.
        /// </summary>
        private static string BuildInList(Dictionary<string, string> parameters, object value) {
            var text = (Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty).Trim();
            // Only one outer pair of parentheses is removed.
            if (text.StartsWith("(") && text.EndsWith(")")) {
                text = text.Substring(1, text.Length - 2);
            }

            var items = new List<string>();
            var i = 0;
            while (true) {
                while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                if (i < text.Length && text[i] == '\'') {
                    var item = new StringBuilder();
                    i++;
                    while (true) {
                        // Reaching the end of the text before a closing quote throws
                        // ArgumentException.
                        if (i >= text.Length) throw new ArgumentException("Invalid IN filter value: " + text);
                        if (text[i] == '\'') {
                            // Two quotes in a row inside a quoted item stand for one literal
                            // quote, and both are consumed.
                            if (i + 1 < text.Length && text[i + 1] == '\'') { item.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }

                        item.Append(text[i++]);
                    }

                    items.Add(AddParameter(parameters, item.ToString()));
                } else {
                    var end = text.IndexOf(',', i);
                    if (end < 0) end = text.Length;
                    decimal number;
                    // Only a sign and a decimal point are allowed, so "1e3" throws. Decimal keeps
                    // its scale, so "-2.50" is inlined as -2.50.
                    if (!decimal.TryParse(text.Substring(i, end - i).Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number)) {
                        throw new ArgumentException("Invalid IN filter value: " + text);
                    }

                    items.Add(number.ToString(CultureInfo.InvariantCulture));
                    i = end;
                }

                while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                if (i >= text.Length) break;
                // After an item, anything but a comma throws. For example, "'a' 'b'" is rejected.
                if (text[i] != ',') throw new ArgumentException("Invalid IN filter value: " + text);
                i++;
            }

            return "(" + string.Join(",", items) + ")";
        }
    }
}
