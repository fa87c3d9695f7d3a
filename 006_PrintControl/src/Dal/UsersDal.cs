/*
 * Reads and clears rows of the Users table through NHibernate sessions. Each method opens a
 * session from the shared factory, runs its query, turns the result into a list or single entity
 * while the session is open, then closes the session. Most lookups keep only rows whose IsDeleted
 * is "N". GetUsersByFilter builds native SQL from a list of Param filters using numbered
 * placeholders :p0, :p1 and so on, and BuildInList adds to the same parameter list so placeholder
 * numbers and parameter positions stay matched. GetUserByFunctionGuid looks in print logs first
 * and falls back to print queue rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using NHibernate.Linq;

namespace PrintControl.Dal
{
    /// <summary> 
    /// Users表操作类。 
    /// </summary> 
    public class UsersDal : IUsersDal
    {
        /// <summary>
        /// Each UsersDal instance owns one factory; every method gets a fresh session from it, and
        /// its DbType string decides how GetUsersByFilter writes row limits and binds some filters.
        /// </summary>
        private readonly SessionFactory sessionFactory = new SessionFactory();

        public void EmptyMfpid()
        {
            var mySession = sessionFactory.OpenSession();
            // There is no WHERE clause, so MFPLoginID is blanked on every row, deleted ones
            // included.
            var sql = mySession.CreateSQLQuery("UPDATE Users SET MFPLoginID=''");
            sql.ExecuteUpdate();
            sessionFactory.CloseSession(mySession);
        }

        /// <summary>
        /// 通过卡片机IP地址获取用户
        /// </summary>
        /// <param name="cardReaderIp">卡片机IP地址</param>
        /// <returns></returns>
        public List<UsersEntity> GetUsersByCardReaderIp(string cardReaderIp)
        {
            var mySession = sessionFactory.OpenSession();
            // ToList runs the query before the session closes; the card reader IP is matched
            // against the Uda01 column.
            var userss = mySession.Linq<UsersEntity>().Where(q => q.Uda01 == cardReaderIp && q.IsDeleted == "N").ToList();
            sessionFactory.CloseSession(mySession);
            return userss;
        }

        /// <summary>
        /// 通过用户组获取用户
        /// </summary>
        /// <param name="groupID">用户组ID</param>
        /// <returns></returns>
        public List<UsersEntity> GetUsersByGroupID(int groupID)
        {
            var mySession = sessionFactory.OpenSession();
            var userss = mySession.Linq<UsersEntity>().Where(q => q.GroupID == groupID && q.IsDeleted == "N").ToList();
            sessionFactory.CloseSession(mySession);
            return userss;
        }

        /// <summary>
        /// 通过用户属性组获取用户
        /// </summary>
        /// <param name="configID">用户属性组ID</param>
        /// <returns></returns>
        public List<UsersEntity> GetUsersByConfigID(int configID)
        {
            var mySession = sessionFactory.OpenSession();
            var userss = mySession.Linq<UsersEntity>().Where(q => q.ConfigID == configID && q.IsDeleted == "N").ToList();
            sessionFactory.CloseSession(mySession);
            return userss;
        }

        /// <summary>
        /// 通过用户名获取用户
        /// </summary>
        /// <param name="name">用户名</param>
        /// <returns></returns>
        public UsersEntity GetUserByName(string name)
        {
            var mySession = sessionFactory.OpenSession();
            var userss = mySession.Linq<UsersEntity>().Where(q => q.UserName == name && q.IsDeleted == "N").ToList();
            sessionFactory.CloseSession(mySession);
            // An empty result gives null; if several live rows share the name, the first row the
            // database returns is used.
            return (userss != null && userss.Count > 0) ? userss.FirstOrDefault() : null;
        }

        /// <summary>
        /// 通过全名获取用户
        /// </summary>
        /// <param name="userFullName">全名</param>
        /// <returns></returns>
        public UsersEntity GetUserByUserFullName(string userFullName)
        {
            var mySession = sessionFactory.OpenSession();
            var userss = mySession.Linq<UsersEntity>().Where(q => q.UserFullName == userFullName && q.IsDeleted == "N").ToList();
            sessionFactory.CloseSession(mySession);
            return (userss != null && userss.Count > 0) ? userss.FirstOrDefault() : null;
        }

        /// <summary>
        /// 通过卡号获取用户
        /// </summary>
        /// <param name="cardID">卡号</param>
        /// <returns></returns>
        public UsersEntity GetUserByCardID(string cardID)
        {
            var mySession = sessionFactory.OpenSession();
            var userss = mySession.Linq<UsersEntity>().Where(q => q.CardID == cardID && q.IsDeleted == "N").ToList();
            sessionFactory.CloseSession(mySession);
            return (userss != null && userss.Count > 0) ? userss.FirstOrDefault() : null;
        }

        /// <summary>
        /// 通过mfp登陆ID获取用户
        /// </summary>
        /// <param name="mfpLoginID">mfp登陆ID</param>
        /// <returns></returns>
        public UsersEntity GetUserByMfpLoginID(string mfpLoginID)
        {
            var mySession = sessionFactory.OpenSession();
            var userss = mySession.Linq<UsersEntity>().Where(q => q.MFPLoginID == mfpLoginID && q.IsDeleted == "N").ToList();
            sessionFactory.CloseSession(mySession);
            return (userss != null && userss.Count > 0) ? userss.FirstOrDefault() : null;
        }

        /// <summary>
        /// The argument is matched against the Uda04 column, not MFPLoginID.
        /// </summary>
        public UsersEntity GetUserByMfpLoginIdUda04(string uda04)
        {
            var mySession = sessionFactory.OpenSession();
            var userss = mySession.Linq<UsersEntity>().Where(q => q.Uda04 == uda04 && q.IsDeleted == "N").ToList();
            sessionFactory.CloseSession(mySession);
            return (userss != null && userss.Count > 0) ? userss.FirstOrDefault() : null;
        }

        /// <summary>
        /// 用户数
        /// </summary>
        /// <returns></returns>
        public int GetUsersCount()
        {
            // The count is taken by loading every non-deleted user into memory through GetUsers,
            // not by a COUNT query.
            return GetUsers().Count;
        }

        public List<UsersEntity> GetUsers()
        {
            var mySession = sessionFactory.OpenSession();
            List<UsersEntity> userss = mySession.Linq<UsersEntity>().Where(q => q.IsDeleted == "N").ToList();
            sessionFactory.CloseSession(mySession);
            return userss;
        }

        /// <summary>
        /// 通过打印流水记录获取用户
        /// </summary>
        /// <param name="functionGuid">打印流水ID</param>
        /// <returns></returns>
        public List<UsersEntity> GetUserByFunctionGuid(string functionGuid)
        {
            // Print log FunctionGuid values are prefix-matched, and print queues are searched only
            // when no log matched at all. Each matching row costs one extra user query, those user
            // queries ignore IsDeleted, and a user linked to several rows appears once per row.
            List<UsersEntity> userss = new List<UsersEntity>();
            var mySession = sessionFactory.OpenSession();
            var printLogs = mySession.Linq<PrintLogsEntity>().Where(q => q.FunctionGuid.StartsWith(functionGuid)).ToList();
            if (printLogs.Count() > 0)
            {
                foreach (var pl in printLogs)
                {
                    var users = mySession.Linq<UsersEntity>().Where(q => q.UserID == pl.UserID).ToList();
                    if (users.Count() > 0)
                    {
                        userss.Add(users.First());
                    }
                }
            }
            else
            {
                var printQueues = mySession.Linq<PrintQueueEntity>().Where(q => q.QUEUE_ID.StartsWith(functionGuid)).ToList();
                if (printQueues.Count() > 0)
                {
                    foreach (var pq in printQueues)
                    {
                        var users = mySession.Linq<UsersEntity>().Where(q => q.UserID == pq.USERID).ToList();
                        if (users.Count() > 0)
                        {
                            userss.Add(users.First());
                        }
                    }
                }
            }
            sessionFactory.CloseSession(mySession);
            return userss;
        }

        /// <summary>
        /// topNum 0 selects every matching row; a positive topNum caps the rows with TOP n, or with
        /// LIMIT n added after the filters when DbType is "4000". When strFlag is non-empty, a
        /// UserName filter opens a bracket that a later UserFullName filter closes, so the UserName
        /// filter must come first.
        /// </summary>
        public List<UsersEntity> GetUsersByFilter(List<Param> filters, int topNum, string strFlag)
        {
            var mySession = sessionFactory.OpenSession();

            var sbSql = new StringBuilder();
            if (topNum == 0)
            {
                sbSql.Append("select * from Users p where p.IsDeleted = 'N' ");
            }
            else if (topNum > 0)
            {
                if (sessionFactory.DbType == "4000")
                {
                    // DbType "4000" gets no TOP here because its limit is appended as LIMIT at the
                    // end of the filter text.
                    sbSql.Append(string.Format("select * from Users p where p.IsDeleted = 'N' ", topNum));
                }
                else
                {
                    sbSql.Append(string.Format("select top {0} * from Users p where p.IsDeleted = 'N' ", topNum));
                }
            }

            var sbSqlFilter = new StringBuilder();
            var parameters = new List<object>();
            foreach (var filter in filters)
            {
                // For DbType "1000", names starting with Pu_SubmitTime bind a DateTime parameter.
                // The "=" written here is later turned into a range test: Pu_SubmitTimeS becomes
                // >= and Pu_SubmitTimeE becomes <=.
                if (sessionFactory.DbType == "1000" && filter.Name.StartsWith("Pu_SubmitTime"))
                {
                    sbSqlFilter.Append("AND p.").Append(filter.Name).Append("=:p").Append(parameters.Count).Append(" ");
                    parameters.Add(Convert.ToDateTime(filter.Value));
                }
                else
                {
                    // GroupID and UserID values are written into the SQL as Int64 literals;
                    // Convert.ToInt64 throws on non-numeric text, so only a number reaches the
                    // statement.
                    if (sessionFactory.DbType == "1000" && (filter.Name.StartsWith("GroupID") || filter.Name.StartsWith("UserID")) && string.IsNullOrEmpty(filter.Type))
                    {
                        sbSqlFilter.Append("AND p.").Append(filter.Name).Append("=").Append(Convert.ToInt64(filter.Value).ToString(CultureInfo.InvariantCulture)).Append(" ");
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(strFlag))
                        {
                            if (filter.Name.StartsWith("UserName"))
                            {
                                // Example with strFlag "OR" and filters UserName then
                                // UserFullName: this writes "AND (p.UserName LIKE :p0 ", and the
                                // next branch adds "OR p.UserFullName LIKE :p1) ".
                                sbSqlFilter.Append("AND (p.").Append(filter.Name).Append(" LIKE :p").Append(parameters.Count).Append(" ");
                                parameters.Add("%" + Convert.ToString(filter.Value) + "%");
                                continue;
                            }
                            else if (filter.Name.StartsWith("UserFullName"))
                            {
                                // strFlag is inserted word for word as the connector between the
                                // two LIKE tests.
                                sbSqlFilter.Append(strFlag).Append(" p.").Append(filter.Name).Append(" LIKE :p").Append(parameters.Count).Append(") ");
                                parameters.Add("%" + Convert.ToString(filter.Value) + "%");
                                continue;
                            }
                        }

                        // Empty Type means equality with a string parameter; a Type other than
                        // "IN" or "Like" adds no condition, so that filter is dropped.
                        if (string.IsNullOrEmpty(filter.Type))
                        {
                            sbSqlFilter.Append("AND p.").Append(filter.Name).Append("=:p").Append(parameters.Count).Append(" ");
                            parameters.Add(Convert.ToString(filter.Value));
                        }
                        else if (filter.Type == "IN")
                        {
                            // BuildInList returns the bracketed list and pushes its quoted items
                            // onto the shared parameters list.
                            sbSqlFilter.Append("AND p.").Append(filter.Name).Append(" IN ").Append(BuildInList(Convert.ToString(filter.Value), parameters)).Append(" ");
                        }
                        else if (filter.Type == "Like")
                        {
                            sbSqlFilter.Append("AND p.").Append(filter.Name).Append(" LIKE :p").Append(parameters.Count).Append(" ");
                            // The value is wrapped in % so it matches anywhere in the column.
                            parameters.Add("%" + Convert.ToString(filter.Value) + "%");
                        }
                    }
                }
            }
            // LIMIT has to come after every AND condition, so it is added only after the loop.
            if (sessionFactory.DbType == "4000" && topNum > 0)
            {
                sbSqlFilter.Append(string.Format(" LIMIT {0}", topNum));
            }
            // Example: "AND p.Pu_SubmitTimeS=:p0 AND p.Pu_SubmitTimeE=:p1 " becomes "AND
            // p.Pu_SubmitTime>=:p0 AND p.Pu_SubmitTime<=:p1 ".
            var resultFilter = sbSqlFilter.ToString().Replace("Pu_SubmitTimeS=", "Pu_SubmitTime>=").Replace("Pu_SubmitTimeE=", "Pu_SubmitTime<=");

            sbSql.Append(resultFilter);
            // AddEntity maps the columns from select * onto UsersEntity.
            var sql = mySession.CreateSQLQuery(sbSql.ToString()).AddEntity(typeof(UsersEntity));
            // Parameter i is bound as "p" + i. This matches the SQL because each placeholder took
            // parameters.Count as its number just before its value was added. Every stored value
            // is either a DateTime or a string, so only these two setters are needed.
            for (int i = 0; i < parameters.Count; i++)
            {
                if (parameters[i] is DateTime)
                {
                    sql.SetDateTime("p" + i, (DateTime)parameters[i]);
                }
                else
                {
                    sql.SetString("p" + i, (string)parameters[i]);
                }
            }
            var users = sql.List<UsersEntity>().ToList();
            sessionFactory.CloseSession(mySession);
            return users;
        }

        /// <summary>
        /// Strips one pair of outer brackets and splits on commas. Quoted items become parameters
        /// with doubled quotes turned back into single ones. Unquoted items are parsed as decimals
        /// with the invariant culture and written inline, so a non-numeric item throws. Example:
        /// "('a','b''c',5)" with two parameters already stored returns "(:p2,:p3,5)" and adds "a"
        /// and "b'c".
        /// </summary>
        private static string BuildInList(string value, List<object> parameters)
        {
            var items = value.Trim().TrimStart('(').TrimEnd(')').Split(',');
            var names = new List<string>();
            foreach (var raw in items)
            {
                var item = raw.Trim();
                // Length of at least 2 keeps a lone "'" from counting as a quoted empty string.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    names.Add(":p" + parameters.Count);
                    parameters.Add(item.Substring(1, item.Length - 2).Replace("''", "'"));
                }
                else
                {
                    names.Add(Convert.ToDecimal(item, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                }
            }
            return "(" + string.Join(",", names.ToArray()) + ")";
        }

        public UsersEntity GetUserByPIN(string pinCode)
        {
            var mySession = sessionFactory.OpenSession();
            // This lookup does not filter on IsDeleted, so deleted users can match a PIN.
            var messageBoards = mySession.Linq<UsersEntity>().Where(q => q.PINCode == pinCode);
            // Count and First each send a query, and both run before the session closes; no match
            // gives null.
            var result = messageBoards.Count() > 0 ? messageBoards.First() : null;
            sessionFactory.CloseSession(mySession);
            return result;
        }
    }
}
