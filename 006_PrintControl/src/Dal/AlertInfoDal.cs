/*
 * Reads printer alert and print-count records through NHibernate, each public method opening its
 * own session from the sessionFactory field and closing it before returning. Alert times are
 * stored as whole seconds counted from the epoch, so the range methods convert DateTime bounds to
 * those seconds against a local-time rendering of 1970-01-01 before filtering. The counting,
 * earliest-alert and print-count methods build raw SQL only when sessionFactory.DbType is "2000"
 * and otherwise return 0 without querying. In the alert methods, DateTime.MinValue marks a missing
 * bound, and when both bounds are missing the current calendar month is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using PrintControl.Entity;
using System.Text;

namespace PrintControl.Dal
{
    public class AlertInfoDal : IAlertInfoDal
    {
        /// <summary>
        /// Each instance keeps its own factory; every method opens a session from it on entry and
        /// closes it before each return.
        /// </summary>
        private readonly SessionFactory sessionFactory = new SessionFactory();
        private static readonly ICommonDal CommonDal = new CommonDal();
        public AlertInfoEntity GetAlertInfoByIP(string ip)
        {
            var session = sessionFactory.OpenSession();

            // The query is deferred, so Count() and First() each run against the database; the
            // method returns the first row whose PrinterIP equals ip, or null when none match.
            var deviceSessionEntityList = session.Linq<AlertInfoEntity>().Where(q => q.PrinterIP == ip);
            var deviceSessionEntity = deviceSessionEntityList.Count() > 0 ? deviceSessionEntityList.First() : null;
            sessionFactory.CloseSession(session);


            return deviceSessionEntity;
        }

        public List<AlertInfoEntity> GetAlertInfos()
        {
            var session = sessionFactory.OpenSession();
            var alertInfoList = session.Linq<AlertInfoEntity>().ToList();
            sessionFactory.CloseSession(session);
            return alertInfoList;
        }

        public List<AlertInfoEntity> GetAlertInfosFromTimeToTime(DateTime start, DateTime end)
        {
             // ToLocalTime treats the unspecified-kind epoch as UTC, giving the local wall-clock
             // time of the epoch, so subtracting it from a local time yields Unix seconds.
             // Example: in a UTC+8 zone beginTime is 08:00 on 1970-01-01, so a start of 08:00 on
             // the following day gives iStart 86400.
             DateTime beginTime =   TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

            int iEnd = 0;
            int iStart = (int)(start - beginTime).TotalSeconds;
            iEnd = (int)(end - beginTime).TotalSeconds;
            var session = sessionFactory.OpenSession();
            // Both bounds are inclusive here, unlike the strict comparisons in the raw SQL methods
            // below.
            var alertInfoList = session.Linq<AlertInfoEntity>().Where(q=>q.PtrAlertTime >= iStart && q.PtrAlertTime <= iEnd).ToList();
            sessionFactory.CloseSession(session);
            return alertInfoList;
        }

        public List<string> GetAlertInfosIPList()
        {
            var session = sessionFactory.OpenSession();
            StringBuilder queryString = new StringBuilder();
            // Query text is built only when DbType is "2000". For any other value the string stays
            // empty and an empty list is returned.
            if (sessionFactory.DbType == "2000")
            {
                queryString.Append("select printerIP from AlertInfo group by printerIP");
            }
            string sqlString = queryString.ToString();
            if (sqlString.Length == 0)
            {
                sessionFactory.CloseSession(session);
                return new List<string>();
            }
            var query = session.CreateSQLQuery(sqlString);
            // Each row of the grouped query is one distinct printerIP, read as a string and copied
            // into the returned list.
            var alertInfoList = query.List<string>().ToList();
            List<string> retStringList = new List<string>();
            foreach (string alertInfo in alertInfoList)
            {
                var tmp = alertInfo;
                retStringList.Add(tmp);
            }
            sessionFactory.CloseSession(session);
            return retStringList;
        }

        /// <summary>
        /// Counts alerts with PtrAlertSeverityLevel 4 for ip inside the chosen window. The ip is
        /// bound as the named parameter :ip, while the second-count bounds are formatted into the
        /// text as integers, and every bound is exclusive.
        /// </summary>
        public int GetWariningCount(string ip, DateTime start, DateTime end)
        {
            int count = 0;
            var session = sessionFactory.OpenSession();
            StringBuilder queryString = new StringBuilder();
            if (sessionFactory.DbType == "2000")
            {
                // Both bounds missing: the window runs from day 1 of the current month at 00:00:00
                // to one second before the next month starts, for example day 30 at 23:59:59 in a
                // 30-day month.
                if (start == DateTime.MinValue && end == DateTime.MinValue)
                {
                    DateTime now = DateTime.Now;
                    DateTime monthBegin = new DateTime(now.Year, now.Month, 1);
                    DateTime monthEnd = monthBegin.AddMonths(1).AddSeconds(-1);
                    DateTime beginTime =    TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    int iStart = (int)(monthBegin - beginTime).TotalSeconds;
                    int iEnd = (int)(monthEnd - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select COUNT(* ) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 4 and PtrAlertTime > {0} and PtrAlertTime < {1}", iStart, iEnd));
                }
                else if (start != DateTime.MinValue && end != DateTime.MinValue)
                {
                    // Both bounds set: each is converted to epoch seconds the same way as in
                    // GetAlertInfosFromTimeToTime.
                    DateTime beginTime =  TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    int iStart = (int)(start - beginTime).TotalSeconds;
                    int iEnd = (int)(end - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select COUNT(* ) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 4 and PtrAlertTime > {0} and PtrAlertTime < {1}", iStart, iEnd));
                }
                else if (end == DateTime.MinValue)
                {
                    // Only end missing: counts every matching alert after start, with no upper
                    // limit.
                    DateTime beginTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    int iStart = (int)(start - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select COUNT(* ) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 4 and PtrAlertTime > {0}", iStart));
                }
                else
                {
                    // Only start missing: counts every matching alert before end.
                    DateTime beginTime =   TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    int iEnd = (int)(end - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select COUNT(* ) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 4 and PtrAlertTime < {0}", iEnd));
                }
            }
            string sqlString = queryString.ToString();
            // The string is empty only when DbType is not "2000", in which case the count stays 0.
            if (sqlString.Length == 0)
            {
                sessionFactory.CloseSession(session);
                return count;
            }
            // AddScalar types column C as Int32 so UniqueResult yields a single integer count.
            var query = session.CreateSQLQuery(sqlString).AddScalar("C", NHibernateUtil.Int32).SetString("ip", ip);
            count = Convert.ToInt32(query.UniqueResult());
            sessionFactory.CloseSession(session);
            return count;
        }


        /// <summary>
        /// Same window selection and query shape as GetWariningCount, but for PtrAlertSeverityLevel
        /// 3.
        /// </summary>
        public int GetCritiacalCount(string ip, DateTime start, DateTime end)
        {
            int count = 0;
            var session = sessionFactory.OpenSession();

            StringBuilder queryString = new StringBuilder();
            if (sessionFactory.DbType == "2000")
            {
                if (start == DateTime.MinValue && end == DateTime.MinValue)
                {
                    DateTime now = DateTime.Now;
                    DateTime monthBegin = new DateTime(now.Year, now.Month, 1);
                    DateTime monthEnd = monthBegin.AddMonths(1).AddSeconds(-1);
                     DateTime beginTime =   TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); 
                    int iStart = (int)(monthBegin - beginTime).TotalSeconds;
                    int iEnd = (int)(monthEnd - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select COUNT(* ) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 3 and PtrAlertTime > {0} and PtrAlertTime < {1}", iStart, iEnd));
                }
                else if (start != DateTime.MinValue && end != DateTime.MinValue)
                {
                    DateTime beginTime =   TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    int iStart = (int)(start - beginTime).TotalSeconds;
                    int iEnd = (int)(end - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select COUNT(* ) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 3 and PtrAlertTime > {0} and PtrAlertTime < {1}", iStart, iEnd));
                }
                else if (end == DateTime.MinValue)
                {
                    DateTime beginTime =    TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    int iStart = (int)(start - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select COUNT(* ) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 3 and PtrAlertTime > {0}", iStart));
                }
                else
                {
                    DateTime beginTime =     TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); 
                    int iEnd = (int)(end - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select COUNT(* ) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 3 and PtrAlertTime < {0}", iEnd));
                }
            }
            string sqlString = queryString.ToString();
            if (sqlString.Length == 0)
            {
                sessionFactory.CloseSession(session);
                return count;
            }
            var query = session.CreateSQLQuery(sqlString).AddScalar("C", NHibernateUtil.Int32).SetString("ip", ip);
            count = Convert.ToInt32(query.UniqueResult());
            sessionFactory.CloseSession(session);
            return count;
        }

        /// <summary>
        /// Finds the earliest level-4 alert time for ip in the window chosen as in GetWariningCount
        /// and turns it into the seconds elapsed from that alert until now.
        /// </summary>
        public int GetWariningTime(string ip, DateTime start, DateTime end)
        {
            int time = 0;
            var session = sessionFactory.OpenSession();
            StringBuilder queryString = new StringBuilder();
            // Computed once here because it serves both the window bounds and the final
            // elapsed-time subtraction.
            DateTime beginTime =    TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); 
            if (sessionFactory.DbType == "2000")
            {
                if (start == DateTime.MinValue && end == DateTime.MinValue)
                {
                    DateTime now = DateTime.Now;
                    DateTime monthBegin = new DateTime(now.Year, now.Month, 1);
                    DateTime monthEnd = monthBegin.AddMonths(1).AddSeconds(-1);
                    int iStart = (int)(monthBegin - beginTime).TotalSeconds;
                    int iEnd = (int)(monthEnd - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select min(PtrAlertTime) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 4  and PtrAlertTime > {0} and PtrAlertTime < {1}", iStart, iEnd));
                }
                else if (start != DateTime.MinValue && end != DateTime.MinValue)
                {
                    int iStart = (int)(start - beginTime).TotalSeconds;
                    int iEnd = (int)(end - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select min(PtrAlertTime) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 4 and PtrAlertTime > {0} and PtrAlertTime < {1}", iStart, iEnd));
                }
                else if (end == DateTime.MinValue)
                {
                    int iStart = (int)(start - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select min(PtrAlertTime) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 4 and PtrAlertTime > {0}", iStart));
                }
                else
                {
                    int iEnd = (int)(end - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select min(PtrAlertTime) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 4 and PtrAlertTime < {0}", iEnd));
                }
            }
            string sqlString = queryString.ToString();
            if (sqlString.Length == 0)
            {
                sessionFactory.CloseSession(session);
                return time;
            }
            var query = session.CreateSQLQuery(sqlString).AddScalar("C", NHibernateUtil.Int32).SetString("ip", ip);
            // If min() finds no rows and the result comes back null, Convert.ToInt32 returns 0,
            // and that 0 is returned unchanged below.
            time = Convert.ToInt32(query.UniqueResult());
            sessionFactory.CloseSession(session);
            if (time != 0)
            {
                // Example: an earliest alert at 1000 epoch seconds with now at 4600 epoch seconds
                // returns 3600.
                time = (int)(DateTime.Now - beginTime).TotalSeconds - time;
            }
            return time;
        }


        /// <summary>
        /// Same as GetWariningTime but for PtrAlertSeverityLevel 3: seconds since the earliest
        /// matching alert, or 0 when none is found or DbType is not "2000".
        /// </summary>
        public int GetAlertTime(string ip, DateTime start, DateTime end)
        {
            int time = 0;
            var session = sessionFactory.OpenSession();
            StringBuilder queryString = new StringBuilder();
            DateTime beginTime =    TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            if (sessionFactory.DbType == "2000")
            {
                if (start == DateTime.MinValue && end == DateTime.MinValue)
                {
                    DateTime now = DateTime.Now;
                    DateTime monthBegin = new DateTime(now.Year, now.Month, 1);
                    DateTime monthEnd = monthBegin.AddMonths(1).AddSeconds(-1);
                    int iStart = (int)(monthBegin - beginTime).TotalSeconds;
                    int iEnd = (int)(monthEnd - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select min(PtrAlertTime) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 3  and PtrAlertTime > {0} and PtrAlertTime < {1}", iStart, iEnd));
                }
                else if (start != DateTime.MinValue && end != DateTime.MinValue)
                {
                    int iStart = (int)(start - beginTime).TotalSeconds;
                    int iEnd = (int)(end - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select min(PtrAlertTime) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 3 and PtrAlertTime > {0} and PtrAlertTime < {1}", iStart, iEnd));
                }
                else if (end == DateTime.MinValue)
                {
                    int iStart = (int)(start - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select min(PtrAlertTime) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 3 and PtrAlertTime > {0}", iStart));
                }
                else
                {
                    int iEnd = (int)(end - beginTime).TotalSeconds;
                    queryString.Append(string.Format("select min(PtrAlertTime) AS C from AlertInfo where PrinterIP = :ip and PtrAlertSeverityLevel = 3 and PtrAlertTime < {0}", iEnd));
                }
            }
            string sqlString = queryString.ToString();
            if (sqlString.Length == 0)
            {
                sessionFactory.CloseSession(session);
                return time;
            }
            var query = session.CreateSQLQuery(sqlString).AddScalar("C", NHibernateUtil.Int32).SetString("ip", ip);
            time = Convert.ToInt32(query.UniqueResult());
            sessionFactory.CloseSession(session);
            if (time != 0)
            {
                time = (int)(DateTime.Now - beginTime).TotalSeconds - time;
            }
            return time;
        }

        /// <summary>
        /// Estimates pages printed between start and end as the PtrTotalCount at the latest history
        /// row minus the one at the earliest, both strictly inside the range. It runs only when
        /// DbType is "2000" and both bounds are set; otherwise it returns 0.
        /// </summary>
        public int GetPrintCount(string ip, DateTime start, DateTime end)
        {
            int endCount = 0;
            int startCount = 0;
            var session = sessionFactory.OpenSession();
            if (sessionFactory.DbType == "2000")
            {
                if (start != DateTime.MinValue && end != DateTime.MinValue)
                {
                    // Dates go into the SQL as yyyy-MM-dd HH:mm:ss text for convert(datetime,
                    // ...), which drops any fractional seconds of start and end.
                    var queryMax = session.CreateSQLQuery(string.Format("select max(HistoryTime) AS C from PrintCountInfo where PrinterIP = :ip and HistoryTime < convert(datetime,'{0}')and HistoryTime > convert(datetime,'{1}')", end.ToString("yyyy-MM-dd HH:mm:ss"), start.ToString("yyyy-MM-dd HH:mm:ss"))).SetString("ip", ip);
                    var listMax = queryMax.List<object>().ToList();
                    var maxTime = listMax.Count() > 0 ? listMax.First() : null;
                    if (maxTime != null)
                    {
                        // The unboxing casts here and on the counter value require the driver to
                        // return DateTime and Int32 values.
                        DateTime historyTime = (DateTime)maxTime;
                        DateTime historyTime10 = historyTime.AddSeconds(-1);
                        DateTime historyTime20 = historyTime.AddSeconds(1);
                        // The counter row is found again through a window strictly between one
                        // second before and one second after historyTime, because the seconds-only
                        // text could not exactly match a stored value with a fractional part; the
                        // first row in that window is used.
                        var queryMaxCount = session.CreateSQLQuery(string.Format("select PtrTotalCount AS C from PrintCountInfo where HistoryTime < convert(datetime,'{0}')and HistoryTime > convert(datetime,'{1}')and PrinterIP = :ip", historyTime20.ToString("yyyy-MM-dd HH:mm:ss"), historyTime10.ToString("yyyy-MM-dd HH:mm:ss"))).SetString("ip", ip);
                        var listQueryMaxCount = queryMaxCount.List<object>().ToList();
                        var maxCountTime = listQueryMaxCount.Count() > 0 ? listQueryMaxCount.First() : null;
                        if (maxCountTime != null)
                        {
                            endCount = (int)maxCountTime;
                        }
                    }
                    // The earliest row supplies the starting counter in the same way.
                    var queryMin = session.CreateSQLQuery(string.Format("select min(HistoryTime) AS C from PrintCountInfo where PrinterIP = :ip and HistoryTime < convert(datetime,'{0}')and HistoryTime > convert(datetime,'{1}')", end.ToString("yyyy-MM-dd HH:mm:ss"), start.ToString("yyyy-MM-dd HH:mm:ss"))).SetString("ip", ip);
                    var listMin = queryMin.List<object>().ToList();
                    var minTime = listMin.Count() > 0 ? listMin.First() : null;
                    if (minTime != null)
                    {
                        DateTime historyTime = (DateTime)minTime;
                        DateTime historyTime10 = historyTime.AddSeconds(-1);
                        DateTime historyTime20 = historyTime.AddSeconds(1);
                        var queryMinCount = session.CreateSQLQuery(string.Format("select PtrTotalCount AS C from PrintCountInfo where HistoryTime < convert(datetime,'{0}')and HistoryTime > convert(datetime,'{1}')and PrinterIP = :ip", historyTime20.ToString("yyyy-MM-dd HH:mm:ss"), historyTime10.ToString("yyyy-MM-dd HH:mm:ss"))).SetString("ip", ip);
                        var listQueryMinCount = queryMinCount.List<object>().ToList();
                        var minCountTime = listQueryMinCount.Count() > 0 ? listQueryMinCount.First() : null;
                        if (minCountTime != null)
                        {
                            startCount = (int)minCountTime;
                        }
                    }
                }
            }
            sessionFactory.CloseSession(session);
            // A negative difference, for example a counter that went from 1500 down to 100, is
            // clamped to 0; normal readings of 1200 then 1500 give 300.
            if (endCount - startCount < 0)
            {
                return 0;
            }
            return endCount - startCount;
        }
    }
}
