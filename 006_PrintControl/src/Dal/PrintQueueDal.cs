/*
 * Reads print-queue records through NHibernate sessions and returns them as lists of
 * PrintQueueEntity, or as a count. Each method opens its own session from the factory field, runs
 * either a LINQ filter or a raw SQL string, materializes the results, then closes the session. The
 * LINQ filter methods sort results by SUBMIT_TIME, oldest first. The paged query picks its SQL
 * form from the factory's DbType and passes its order field and direction through the two private
 * helpers before placing them in the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using PrintControl.Entity;
using System.Text;

namespace PrintControl.Dal
{
    public class PrintQueueDal : IPrintQueueDal
    {
        /// <summary>
        /// Each DAL instance owns one factory. Every method opens a session from it and passes that
        /// session back to CloseSession. GetPrintQueueByParam also reads its DbType to choose the
        /// paging syntax.
        /// </summary>
        private readonly SessionFactory sessionFactory = new SessionFactory();



        /// <summary>
        /// 按状态查询打印队列
        /// </summary>
        /// <param name="queueStatus">任务状态</param>
        /// <returns>打印队列清单</returns>
        public List<PrintQueueEntity> GetPrintQueue(string queueStatus)
        {
            var session = sessionFactory.OpenSession();
            // StartsWith makes the status a prefix match: a queueStatus of "X" returns rows whose
            // status is "X" or any longer value beginning with "X".
            var list = session.Linq<PrintQueueEntity>().Where(q => q.QUEUE_STATUS.StartsWith(queueStatus)).OrderBy(p => p.SUBMIT_TIME).ToList();
            // ToList has already run the query, so the list is fully loaded before the session is
            // closed.
            sessionFactory.CloseSession(session);
            return list;
        }

        /// <summary>
        /// 按状态及创建人查询打印队列
        /// </summary>
        /// <param name="queueStatus">任务状态</param>
        /// <param name="userName">用户名</param>
        /// <returns>打印队列清单</returns>
        public List<PrintQueueEntity> GetPrintQueue(string queueStatus, string userName)
        {
            var session = sessionFactory.OpenSession();
            // Uses the same prefix match on status, plus an exact match on the user name.
            var list = session.Linq<PrintQueueEntity>().Where(q => q.QUEUE_STATUS.StartsWith(queueStatus)
                && q.USER_NAME == userName).OrderBy(p => p.SUBMIT_TIME).ToList();
            sessionFactory.CloseSession(session);
            return list;
        }

        /// <summary>
        /// 按状态、创建人及打印机编号查询打印队列
        /// </summary>
        /// <param name="queueStatus">任务状态</param>
        /// <param name="userName">用户名</param>
        /// <param name="printerID">打印机编号</param>
        /// <returns>打印队列清单</returns>
        public List<PrintQueueEntity> GetPrintQueue(string queueStatus, string userName,int printerID)
        {
            var session = sessionFactory.OpenSession();
            // Uses the prefix match on status plus exact equality on both user name and printer
            // ID.
            var list = session.Linq<PrintQueueEntity>().Where(q => q.QUEUE_STATUS.StartsWith(queueStatus)
                && q.USER_NAME == userName && q.PRINTERID == printerID).OrderBy(p => p.SUBMIT_TIME).ToList();
            sessionFactory.CloseSession(session);
            return list;
        }
        /// <summary>
        /// 按状态查询打印队列
        /// </summary>
        /// <param name="queueStatus">任务状态</param>
        /// <returns>打印队列清单</returns>
        public List<PrintQueueEntity> GetPrintQueuebyStatus(string queueStatus)
        {
            var session = sessionFactory.OpenSession();
            try
            {
                // Unlike GetPrintQueue, the status must equal queueStatus exactly, so "X" does not
                // return rows whose status is "XY".
                var list = session.Linq<PrintQueueEntity>().Where(q => q.QUEUE_STATUS == queueStatus)
                    .OrderBy(p => p.SUBMIT_TIME).ToList();
                return list;
            }
            catch
            {
                // Any exception from the query yields an empty list, so the caller sees the same
                // result as when no rows match.
                return new List<PrintQueueEntity>
                {
                };
            }
            finally
            {
                // The finally block runs after either return, so the session is closed whether the
                // query succeeded or threw.
                sessionFactory.CloseSession(session);
            }
        }

        /// <summary>
        /// 按状态及创建人查询打印队列
        /// </summary>
        /// <param name="queueStatus">任务状态</param>
        /// <param name="userName">用户名</param>
        /// <returns>打印队列清单</returns>
        public List<PrintQueueEntity> GetPrintQueuebyStatus(string queueStatus, string userName)
        {
            var session = sessionFactory.OpenSession();
            try
            {
                // Matches status and user name exactly. Failures return an empty list as in the
                // single-argument overload.
                var list = session.Linq<PrintQueueEntity>().Where(q => q.QUEUE_STATUS == queueStatus
                    && q.USER_NAME == userName).OrderBy(p => p.SUBMIT_TIME).ToList();
                return list;

            }
            catch
            {
                return new List<PrintQueueEntity>
                {
                };
            }
            finally
            {
                sessionFactory.CloseSession(session);
            }
        }

        /// <summary>
        /// 按状态、创建人及打印机编号查询打印队列
        /// </summary>
        /// <param name="queueStatus">任务状态</param>
        /// <param name="userName">用户名</param>
        /// <param name="printerID">打印机编号</param>
        /// <returns>打印队列清单</returns>
        public List<PrintQueueEntity> GetPrintQueuebyStatus(string queueStatus, string userName, int printerID)
        {
            var session = sessionFactory.OpenSession();
            try
            {
                // Matches status, user name and printer ID exactly.
                var list = session.Linq<PrintQueueEntity>().Where(q => q.QUEUE_STATUS == queueStatus
                    && q.USER_NAME == userName && q.PRINTERID == printerID).OrderBy(p => p.SUBMIT_TIME).ToList();
                return list;
            }
            catch
            {
                return new List<PrintQueueEntity>
                {
                };
            }
            finally
            {
                sessionFactory.CloseSession(session);
            }
        }

        /// <summary>
        /// 按状态查询打印队列(根据用户角色)
        /// </summary>
        /// <param name="queueStatus">任务状态</param>
        /// <param name="roleLevel">角色编号</param>
        /// <returns>打印队列清单</returns>
        public List<PrintQueueEntity> GetPrintQueueByRoleLevel(string queueStatus, int roleLevel)
        {
            var session = sessionFactory.OpenSession();
            // Combines a prefix match on status with CURRENT_AUDIT_LEVEL equal to roleLevel.
            var list = session.Linq<PrintQueueEntity>()
                .Where(q => q.QUEUE_STATUS.StartsWith(queueStatus) && q.CURRENT_AUDIT_LEVEL == roleLevel)
                .OrderBy(p => p.SUBMIT_TIME).ToList();
            sessionFactory.CloseSession(session);
            return list;
        }

        /// <summary>
        /// 按用户名称查询打印队列
        /// </summary>
        /// <param name="userName">用户名称</param>
        /// <returns>打印队列清单</returns>
        public List<PrintQueueEntity> GetPrintQueueByUserName(string userName)
        {
            var session = sessionFactory.OpenSession();
            // Matches the user name only, with no status filter, so it returns every queue row for
            // that user.
            var list = session.Linq<PrintQueueEntity>().Where(q => q.USER_NAME == userName)
                .OrderBy(p => p.SUBMIT_TIME).ToList();
            sessionFactory.CloseSession(session);
            return list;
        }

        /// <summary>
        /// 按查询条件查询打印队列
        /// </summary>
        /// <param name="userId">当前用户名</param>
        /// <param name="jobName">作业名称</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="numberPerPage">每页显示作业数量</param>
        /// <param name="orderField">排序字段</param>
        /// <param name="sort">排序方式</param>
        /// <returns>控制中心作业清单</returns>
        public List<PrintQueueEntity> GetPrintQueueByParam(string userId, string jobName, string pageIndex,
            string numberPerPage, string orderField, string sort)
        {
            var session = sessionFactory.OpenSession();

            var sb = new StringBuilder();
            // Computes the number of rows to skip. For example, pageIndex "3" and numberPerPage
            // "10" give (3 - 1) * 10 = 20, so the page starts at row 21.
            var startIndex = ((Convert.ToInt32(pageIndex) - 1)*Convert.ToInt32((numberPerPage))).ToString();
            var safeOrderField = SafeOrderField(orderField);
            var safeSort = SafeSort(sort);
            // These two DbType codes get TOP with NOT IN paging. Every other value gets LIMIT
            // offset,count.
            if (sessionFactory.DbType == "1000" || sessionFactory.DbType == "2000")
            {
                // The outer TOP limits the page to numberPerPage rows.
                sb.Append(string.Format("SELECT TOP {0} * ", Convert.ToInt32(numberPerPage)));
                sb.Append("FROM PrintQueue ");
                // The inner TOP takes the first startIndex rows in the same order, and the outer
                // query returns the next page by excluding those QUEUE_IDs.
                // The inner select uses the same user and job filters, so the rows it skips are
                // counted within the current user's matching rows.
                sb.Append(string.Format("where QUEUE_ID NOT IN(SELECT TOP {0} QUEUE_ID FROM PrintQueue where QUEUE_ID Like :jobName and UserId = :userId order by {1} {2}) ",
                    startIndex, safeOrderField, safeSort));
                // On page 1 startIndex is "0", so the inner TOP 0 returns no IDs and NOT IN
                // excludes nothing.
                sb.Append("and QUEUE_ID Like :jobName ");
                sb.Append("and UserId = :userId ");
                // The outer ORDER BY repeats the inner one, so the skipped rows and the returned
                // rows come from the same sequence.
                sb.Append(string.Format("order by {0} {1} ", safeOrderField, safeSort));
            }
            else
            {
                sb.Append("Select * from PrintQueue ");
                sb.Append("where QUEUE_ID Like :jobName ");
                sb.Append("and UserId = :userId ");
                sb.Append("and UserId = :userId ");
                sb.Append(string.Format("order by {0} {1} ", safeOrderField, safeSort));
                // Uses LIMIT offset,count. With the example above this becomes "limit 20,10",
                // returning rows 21 through 30.
                sb.Append(string.Format("limit {0},{1} ", startIndex, Convert.ToInt32(numberPerPage)));
            }

            var queryString = sb.ToString();
            // AddEntity maps each result row onto PrintQueueEntity. Only jobName and userId are
            // bound as parameters; the order field, sort direction and numbers are written into
            // the SQL text after being filtered or converted to int.
            var query = session.CreateSQLQuery(queryString)
                .AddEntity(typeof (PrintQueueEntity))
                .SetString("jobName", "%" + jobName + "%")
                .SetString("userId", userId);
            var list = query.List<PrintQueueEntity>().ToList();
            sessionFactory.CloseSession(session);
            return list;
        }

        /// <summary>
        /// 按查询条件查询打印队列
        /// </summary>
        /// <param name="serverName">打印服务器名称</param>
        /// <param name="jobID">作业编号</param>
        /// <returns>打印队列清单</returns>
        public List<PrintQueueEntity> GetPrintQueueByServerNameAndJobID(string serverName, string jobID)
        {
            var session = sessionFactory.OpenSession();
            try
            {
                    // jobID is converted with Convert.ToInt32 for comparison with JOB_ID. An
                    // exception raised while running the query ends in the empty list below.
                    var list =
                    session.Linq<PrintQueueEntity>()
                        .Where(q => q.PRINT_SERVER == serverName && q.JOB_ID == Convert.ToInt32(jobID)).ToList();
                return list;
            }
            catch
            {
                return new List<PrintQueueEntity>
                {
                };
            }
            finally
            {
                sessionFactory.CloseSession(session);
            }
             
        }

        /// <summary>
        /// 按查询条件查询打印队列
        /// </summary>
        /// <param name="serverName">打印服务器名称</param>
        /// <param name="jobID">作业编号</param>
        /// <param name="submitTime">提交时间</param>
        /// <returns>打印队列清单</returns>
        public List<PrintQueueEntity> GetPrintQueueByServerNameAndJobIDSubmitTime(string serverName, string jobID, DateTime submitTime)
        {
            var session = sessionFactory.OpenSession();
            try
            {
                    // submitTime must equal the stored SUBMIT_TIME exactly, since there is no
                    // range around it. Server name and job ID are matched as in the method above.
                    var list =
                    session.Linq<PrintQueueEntity>()
                        .Where(
                            q =>
                                q.PRINT_SERVER == serverName && q.JOB_ID == Convert.ToInt32(jobID) &&
                                q.SUBMIT_TIME == submitTime).ToList();
                return list;
            }
            catch
            {
                return new List<PrintQueueEntity>
                {
                };
            }
            finally
            {
                sessionFactory.CloseSession(session);
            }

        }


        /// <summary>
        /// 获取打印队列（当前队列）数量
        /// </summary>
        /// <param name="userId">当前用户名</param>
        /// <param name="jobName">作业名称</param>
        /// <returns>打印队列数量</returns>
        public int GetPrintQueueCount(string userId,string jobName)
        {
            var session = sessionFactory.OpenSession();
            var sb = new StringBuilder();
            // Uses the same QUEUE_ID and UserId filters as GetPrintQueueByParam, so this count is
            // the total number of rows that method pages through.
            sb.Append("SELECT COUNT(QUEUE_ID) " +
                      "FROM PrintQueue " +
                      "WHERE QUEUE_ID Like :jobName and UserId = :userId");
            var queryString = sb.ToString();
            var query = session.CreateSQLQuery(queryString)
                .SetString("jobName", "%" + jobName + "%")
                .SetString("userId", userId);
            // COUNT yields a single row holding one scalar. First takes that value, and
            // Convert.ToInt32 converts whichever numeric type the driver returns.
            int a = Convert.ToInt32(query.List<object>().First());
            sessionFactory.CloseSession(session);
            return a;
        }

        /// <summary>
        /// 排序字段只保留字母、数字及下划线
        /// </summary>
        private static string SafeOrderField(string orderField)
        {
            // Keeps only letters, digits and underscores. For example, "SUBMIT_TIME desc" becomes
            // "SUBMIT_TIMEdesc", and null becomes an empty string.
            return new string((orderField ?? string.Empty).Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
        }

        /// <summary>
        /// 排序方式只允许 ASC 或 DESC
        /// </summary>
        private static string SafeSort(string sort)
        {
            // After trimming, only a case-insensitive "desc" gives DESC. For example, " Desc "
            // gives DESC, while "descending", an empty string or null all give ASC.
            return string.Equals((sort ?? string.Empty).Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }
    }
}
