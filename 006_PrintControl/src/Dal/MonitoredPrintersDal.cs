/*
 * Tracks which printers are monitored, keyed by printer IP, and computes per-printer page counts,
 * duplex counts and critical-alert figures for a time range. Each method opens its own session
 * from sessionFactory and closes it before returning, while writes go through the static
 * CommonDal. A printer counts as unmonitored only when IsMinitored is "N", and the first lookup of
 * an unknown IP inserts it that way. The counting methods build raw SQL against PrintCountInfo and
 * AlertInfo and run it only when sessionFactory.DbType equals "2000"; for any other type they
 * return 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NHibernate;
using NHibernate.Cfg;
using PrintControl.Entity;
using NHibernate.Linq;

namespace PrintControl.Dal
{
    public class MonitoredPrintersDal : IMonitoredPrintersDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        /// <summary>
        /// Static, so every MonitoredPrintersDal instance saves through the same CommonDal.
        /// </summary>
        private static readonly ICommonDal CommonDal = new CommonDal();

        /// <summary>
        /// Returns whether the printer with this IP is monitored. The name is not used in the
        /// lookup and only fills PrinterName when a new row is created.
        /// </summary>
        public bool GetMinitoredByIPandName(string ip, string name)
        {
            // An IP of "&nbsp;" is mapped to the empty string, so a blank IP always becomes the
            // same lookup key for reads and saves.
            if (ip == "&nbsp;")
            {
                ip = "";
            }

            ISession session = sessionFactory.OpenSession();

            // The match is on IP alone, so a different name with an IP that is already known finds
            // the existing row and creates no new one.
            var q = session.Linq<MonitoredPrintersEntity>().Where(p => p.PrinterIP == ip);

            // Only the first matching row is used, and Count() and First() run as two separate
            // queries.
            MonitoredPrintersEntity em = q.Count() > 0 ? q.First() : null;

            sessionFactory.CloseSession(session);

            // An IP seen for the first time is registered as unmonitored, so later calls find the
            // row and SaveMinitoredPrinter can update it.
            if (em == null)
            {
                var monitoredPrintersEntity =
                    new MonitoredPrintersEntity()
                        {
                            PrinterName = name,
                            PrinterIP = ip,
                            IsMinitored = "N"
                        };

                CommonDal.SaveEntity(monitoredPrintersEntity);
                return false;
            }

            // Any IsMinitored value other than "N", null included, counts as monitored.
            if (em.IsMinitored == "N")
            {
                return false;
            }

            return true;
        }

        public List<MonitoredPrintersEntity> GetMonitoredPrinters()
        {
            ISession session = sessionFactory.OpenSession();

            List<MonitoredPrintersEntity> list = session.Linq<MonitoredPrintersEntity>().ToList();

            sessionFactory.CloseSession(session);

            return list;
        }

        public void SetAllPrintersUnMonitored()
        {
            ISession session = sessionFactory.OpenSession();
            // All rows are read in one session, which is closed before the loop, so each entity is
            // changed outside a session and saved one at a time through CommonDal.
            List<MonitoredPrintersEntity> list = session.Linq<MonitoredPrintersEntity>().ToList();
            sessionFactory.CloseSession(session);

            foreach (var entity in list)
            {
                entity.IsMinitored = "N";

                CommonDal.SaveEntity(entity);
            }
        }

        /// <summary>
        /// Sets the monitoring flag of the printer with this IP, and the name argument is not used.
        /// A row for the IP must already exist, such as the one GetMinitoredByIPandName inserts on
        /// first lookup.
        /// </summary>
        public void SaveMinitoredPrinter(string ip, string name, string isMonitored)
        {
            if (ip == "&nbsp;")
            {
                ip = "";
            }

            ISession session = sessionFactory.OpenSession();

            var q = session.Linq<MonitoredPrintersEntity>().Where(p => p.PrinterIP == ip);

            MonitoredPrintersEntity em = q.Count() > 0 ? q.First() : null;

            sessionFactory.CloseSession(session);

            // The flag is stored exactly as given; only the value "N" reads back as unmonitored.
            em.IsMinitored = isMonitored;

            CommonDal.SaveEntity(em);
        }

        /// <summary>
        /// Returns pages printed between start and end as the rise of the PtrTotalCount counter:
        /// the reading at the latest HistoryTime in the range minus the reading at the earliest
        /// one. Both start and end must be set; if either is DateTime.MinValue, or DbType is not
        /// "2000", the result is 0.
        /// </summary>
        public int GetPrintCount(string ip, DateTime start, DateTime end)
        {
            int startValue = 0;
            int endValue = 0;

            ISession session = sessionFactory.OpenSession();

            var sql = new StringBuilder();
            var startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

            if (sessionFactory.DbType == "2000")
            {
                if (start != DateTime.MinValue && end != DateTime.MinValue)
                {
                    // Both bounds are exclusive. The times are formatted into the SQL text, while
                    // the IP is bound as the :ip parameter. When no row falls in the range, max()
                    // yields a single NULL, so startResult is null and endValue stays 0.
                    sql.Append(string.Format("select max(HistoryTime) AS C from PrintCountInfo where PrinterIP = :ip " +
                        "and HistoryTime < convert(datetime,'{0}')" +
                        "and HistoryTime > convert(datetime,'{1}')",
                    end.ToString("yyyy-MM-dd HH:mm:ss"), start.ToString("yyyy-MM-dd HH:mm:ss")));

                    var queryResult = session.CreateSQLQuery(sql.ToString()).SetString("ip", ip).List<object>().ToList();
                    object startResult = queryResult.Count() > 0 ? queryResult.First() : null;

                    if (startResult != null)
                    {
                        DateTime maxTime = (DateTime)startResult;
                        // The reading is fetched with a window that runs strictly from one second
                        // before to one second after maxTime. The format drops fractions, so a
                        // maxTime of 10:00:05.700 gives the bounds 10:00:04 and 10:00:06, which
                        // still enclose the row. If several rows fall in the window, the first one
                        // returned is used.
                        DateTime minTime = maxTime.AddSeconds(-1);
                        DateTime maxTime1 = maxTime.AddSeconds(1);

                        sql.Clear();
                        sql.Append(string.Format("select PtrTotalCount AS C from PrintCountInfo" +
                            " where HistoryTime < convert(datetime,'{0}')" +
                            "and HistoryTime > convert(datetime,'{1}')" +
                            "and PrinterIP = :ip",
                            maxTime1.ToString("yyyy-MM-dd HH:mm:ss"), minTime.ToString("yyyy-MM-dd HH:mm:ss")));

                        var pageListsing = session.CreateSQLQuery(sql.ToString()).SetString("ip", ip).List<object>().ToList();
                        object pageresultsing = pageListsing.Count() > 0 ? pageListsing.First() : null;

                        if (pageresultsing != null)
                        {
                            // The cast requires PtrTotalCount to come back from the database as an
                            // int.
                            endValue = (int)pageresultsing;
                        }
                    }

                    // The same two steps, this time with min(), find the earliest reading in the
                    // range, and that reading becomes startValue.
                    sql.Clear();
                    sql.Append(string.Format("select min(HistoryTime) AS C from PrintCountInfo where PrinterIP = :ip " +
                        "and HistoryTime < convert(datetime,'{0}')" +
                        "and HistoryTime > convert(datetime,'{1}')",
                    end.ToString("yyyy-MM-dd HH:mm:ss"), start.ToString("yyyy-MM-dd HH:mm:ss")));

                    queryResult = session.CreateSQLQuery(sql.ToString()).SetString("ip", ip).List<object>().ToList();
                    startResult = queryResult.Count() > 0 ? queryResult.First() : null;

                    if (startResult != null)
                    {
                        DateTime maxTime = (DateTime)startResult;
                        DateTime minTime = maxTime.AddSeconds(-1);
                        DateTime maxTime1 = maxTime.AddSeconds(1);

                        sql.Clear();
                        sql.Append(string.Format("select PtrTotalCount AS C from PrintCountInfo" +
                            " where HistoryTime < convert(datetime,'{0}')" +
                            "and HistoryTime > convert(datetime,'{1}')" +
                            "and PrinterIP = :ip",
                            maxTime1.ToString("yyyy-MM-dd HH:mm:ss"), minTime.ToString("yyyy-MM-dd HH:mm:ss")));

                        var pageListsing = session.CreateSQLQuery(sql.ToString()).SetString("ip", ip).List<object>().ToList();
                        object pageresultsing = pageListsing.Count() > 0 ? pageListsing.First() : null;

                        if (pageresultsing != null)
                        {
                            startValue = (int)pageresultsing;
                        }
                    }
                }
            }
            sessionFactory.CloseSession(session);
            // A negative difference, as when the counter reads lower at the end than at the start,
            // is returned as 0. For example, readings of 1200 then 1500 give 300, while 1500 then
            // 200 give 0.
            if (endValue - startValue < 0)
                return 0;
            return endValue - startValue;
        }

        /// <summary>
        /// Counts the AlertInfo rows for the IP that have PtrAlertSeverityLevel 3 and a
        /// PtrAlertTime strictly inside the range. A bound equal to DateTime.MinValue counts as
        /// missing.
        /// </summary>
        public int GetCritiacalCount(string ip, DateTime start, DateTime end)
        {
            int value = 0;

            ISession session = sessionFactory.OpenSession();

            var sql = new StringBuilder();
            
            if (sessionFactory.DbType == "2000")
            {
                if (start == DateTime.MinValue && end == DateTime.MinValue)
                {
                    // With neither bound set, the range is the current calendar month in local
                    // time, from midnight on its first day to one second before the next month
                    // starts. In a 30-day month the two bounds are 2591999 seconds apart.
                    var nowTime = DateTime.Now;
                    var monthStart = new DateTime(nowTime.Year, nowTime.Month,1);
                    var monthEnd = monthStart.AddMonths(1).AddSeconds(-1);

                    // PtrAlertTime is compared as a number of seconds. The 1970-01-01 epoch is
                    // converted from UTC to local time and subtracted from a local time, which
                    // gives seconds since the Unix epoch. In a zone at UTC+8 the epoch becomes
                    // 08:00 local, so 08:00:10 local on that day maps to 10.
                    var startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

                    // The cast to int drops fractions of a second.
                    int start1 = (int)(monthStart - startTime).TotalSeconds;
                    int end1 = (int)(monthEnd - startTime).TotalSeconds;

                    // The second counts are written into the SQL text as integers; only the IP is
                    // a bound parameter.
                    sql.Append(string.Format("select COUNT(* ) AS C from AlertInfo where PrinterIP = :ip " +
                        "and PtrAlertSeverityLevel = 3 " +
                        "and PtrAlertTime > {0} " +
                        "and PtrAlertTime < {1}",
                    start1, end1));
                }
                else if (start != DateTime.MinValue && end != DateTime.MinValue)
                {
                    var startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

                    int start1 = (int)(start - startTime).TotalSeconds;
                    int end1 = (int)(end - startTime).TotalSeconds;

                    sql.Append(string.Format("select COUNT(* ) AS C from AlertInfo where PrinterIP = :ip " +
                        "and PtrAlertSeverityLevel = 3 " +
                        "and PtrAlertTime > {0} " +
                        "and PtrAlertTime < {1}",
                    start1, end1));
                }
                else if (end == DateTime.MinValue)
                {
                    // Reached when end is MinValue but start is set, so the range has no upper
                    // bound.
                    var startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

                    int start1 = (int)(start - startTime).TotalSeconds;

                    sql.Append(string.Format("select COUNT(* ) AS C from AlertInfo where PrinterIP = :ip " +
                        "and PtrAlertSeverityLevel = 3 " +
                        "and PtrAlertTime > {0}",
                    start1));
                }
                else
                {
                    // Reached when start is MinValue and end is set, so only alerts before end are
                    // counted.
                    var startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

                    int end1 = (int)(end - startTime).TotalSeconds;

                    sql.Append(string.Format("select COUNT(* ) AS C from AlertInfo where PrinterIP = :ip " +
                        "and PtrAlertSeverityLevel = 3 " +
                        "and PtrAlertTime < {0}",
                    end1));
                }
            }
            string sqlString = sql.ToString();
            // The query is empty when DbType is not "2000", and in that case the method returns 0
            // without querying the database.
            if (sqlString.Length == 0)
            {
                sessionFactory.CloseSession(session);
                return value;
            }
            // AddScalar types the C column as Int32, and UniqueResult expects the single row that
            // COUNT returns.
            NHibernate.ISQLQuery qur=session.CreateSQLQuery(sqlString).AddScalar("C", NHibernate.NHibernateUtil.Int32);
            qur.SetString("ip", ip);

            value = Convert.ToInt32(qur.UniqueResult());
            sessionFactory.CloseSession(session);

            return value;
        }

        /// <summary>
        /// Finds the earliest severity-3 alert for the IP in the range, using the same four bound
        /// cases as GetCritiacalCount. Returns how many seconds have passed from that alert to now,
        /// or 0 when there is no such alert.
        /// </summary>
        public int GetAlertTime(string ip, DateTime start, DateTime end)
        {
            int value = 0;

            ISession session = sessionFactory.OpenSession();

            var sql = new StringBuilder();
            // Computed once and used both for the query bounds and for turning the result into
            // elapsed seconds.
            var startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

            if (sessionFactory.DbType == "2000")
            {
                if (start == DateTime.MinValue && end == DateTime.MinValue)
                {
                    var nowTime = DateTime.Now;
                    var monthStart = new DateTime(nowTime.Year, nowTime.Month, 1);
                    var monthEnd = monthStart.AddMonths(1).AddSeconds(-1);

                    int start1 = (int)(monthStart - startTime).TotalSeconds;
                    int end1 = (int)(monthEnd - startTime).TotalSeconds;

                    sql.Append(string.Format("select min(PtrAlertTime) AS C from AlertInfo where PrinterIP = :ip " +
                        "and PtrAlertSeverityLevel = 3 " +
                        " and PtrAlertTime > {0} " +
                        "and PtrAlertTime < {1}",
                    start1, end1));
                }
                else if (start != DateTime.MinValue && end != DateTime.MinValue)
                {
                    int start1 = (int)(start - startTime).TotalSeconds;
                    int end1 = (int)(end - startTime).TotalSeconds;

                    sql.Append(string.Format("select min(PtrAlertTime) AS C from AlertInfo where PrinterIP = :ip " +
                        "and PtrAlertSeverityLevel = 3 " +
                        "and PtrAlertTime > {0} " +
                        "and PtrAlertTime < {1}",
                    start1, end1));
                }
                else if (end == DateTime.MinValue)
                {
                    int start1 = (int)(start - startTime).TotalSeconds;

                    sql.Append(string.Format("select min(PtrAlertTime) AS C from AlertInfo where PrinterIP = :ip " +
                        "and PtrAlertSeverityLevel = 3 " +
                        "and PtrAlertTime > {0}",
                    start1));
                }
                else
                {
                    int end1 = (int)(end - startTime).TotalSeconds;

                    sql.Append(string.Format("select min(PtrAlertTime) AS C from AlertInfo where PrinterIP = :ip " +
                        "and PtrAlertSeverityLevel = 3 " +
                        "and PtrAlertTime < {0}",
                    end1));
                }
            }
            string sqlString = sql.ToString();
            if (sqlString.Length == 0)
            {
                sessionFactory.CloseSession(session);
                return value;
            }
            NHibernate.ISQLQuery qur = session.CreateSQLQuery(sqlString).AddScalar("C", NHibernate.NHibernateUtil.Int32);
            qur.SetString("ip", ip);

            // With no matching alert, min() gives NULL, UniqueResult returns null and
            // Convert.ToInt32 turns that into 0.
            value = Convert.ToInt32(qur.UniqueResult());
            sessionFactory.CloseSession(session);

            if (value != 0)
            {
                // Subtracts the alert's epoch seconds from the current time in epoch seconds; an
                // alert at 1000 with now at 4600 gives 3600.
                value = (int)(DateTime.Now - startTime).TotalSeconds - value;
            }

            return value;
        }

        /// <summary>
        /// Follows the same steps as GetPrintCount on PtrDuplexCount: the duplex counter at the
        /// latest reading in the range minus the one at the earliest, floored at 0. It returns 0
        /// unless both bounds are set and DbType is "2000".
        /// </summary>
        public int GetDuplexCount(string ip, DateTime start, DateTime end)
        {
            int startValue = 0;
            int endValue = 0;

            ISession session = sessionFactory.OpenSession();

            var sql = new StringBuilder();
            var startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

            if (sessionFactory.DbType == "2000")
            {
                if (start != DateTime.MinValue && end != DateTime.MinValue)
                {
                    sql.Append(string.Format("select max(HistoryTime) AS C from PrintCountInfo where PrinterIP = :ip " +
                        "and HistoryTime < convert(datetime,'{0}')" +
                        "and HistoryTime > convert(datetime,'{1}')",
                    end.ToString("yyyy-MM-dd HH:mm:ss"), start.ToString("yyyy-MM-dd HH:mm:ss")));

                    // SetString binds the IP, and List<object> returns the single aggregate value,
                    // which is NULL when no row matches.
                    var queryResult = session.CreateSQLQuery(sql.ToString()).SetString("ip", ip).List<object>().ToList();
                    object startResult = queryResult.Count() > 0 ? queryResult.First() : null;

                    if (startResult != null)
                    {
                        DateTime maxTime = (DateTime)startResult;
                        DateTime minTime = maxTime.AddSeconds(-1);
                        DateTime maxTime1 = maxTime.AddSeconds(1);

                        sql.Clear();
                        sql.Append(string.Format("select PtrDuplexCount AS C from PrintCountInfo" +
                            " where HistoryTime < convert(datetime,'{0}')" +
                            "and HistoryTime > convert(datetime,'{1}')" +
                            "and PrinterIP = :ip",
                            maxTime1.ToString("yyyy-MM-dd HH:mm:ss"), minTime.ToString("yyyy-MM-dd HH:mm:ss")));

                        var pageListsing = session.CreateSQLQuery(sql.ToString()).SetString("ip", ip).List<object>().ToList();
                        object pageresultsing = pageListsing.Count() > 0 ? pageListsing.First() : null;

                        if (pageresultsing != null)
                        {
                            // The cast requires PtrDuplexCount to come back from the database as
                            // an int.
                            endValue = (int)pageresultsing;
                        }
                    }

                    // Repeats the lookup with min() to find the earliest reading in the range,
                    // which becomes startValue.
                    sql.Clear();
                    sql.Append(string.Format("select min(HistoryTime) AS C from PrintCountInfo where PrinterIP = :ip " +
                        "and HistoryTime < convert(datetime,'{0}')" +
                        "and HistoryTime > convert(datetime,'{1}')",
                    end.ToString("yyyy-MM-dd HH:mm:ss"), start.ToString("yyyy-MM-dd HH:mm:ss")));

                    queryResult = session.CreateSQLQuery(sql.ToString()).SetString("ip", ip).List<object>().ToList();
                    startResult = queryResult.Count() > 0 ? queryResult.First() : null;

                    if (startResult != null)
                    {
                        DateTime maxTime = (DateTime)startResult;
                        DateTime minTime = maxTime.AddSeconds(-1);
                        DateTime maxTime1 = maxTime.AddSeconds(1);

                        sql.Clear();
                        sql.Append(string.Format("select PtrDuplexCount AS C from PrintCountInfo" +
                            " where HistoryTime < convert(datetime,'{0}')" +
                            "and HistoryTime > convert(datetime,'{1}')" +
                            "and PrinterIP = :ip",
                            maxTime1.ToString("yyyy-MM-dd HH:mm:ss"), minTime.ToString("yyyy-MM-dd HH:mm:ss")));

                        var pageListsing = session.CreateSQLQuery(sql.ToString()).SetString("ip", ip).List<object>().ToList();
                        object pageresultsing = pageListsing.Count() > 0 ? pageListsing.First() : null;

                        if (pageresultsing != null)
                        {
                            startValue = (int)pageresultsing;
                        }
                    }
                }
            }
            sessionFactory.CloseSession(session);
            // A counter that is lower at the end than at the start yields 0 instead of a negative
            // count.
            if (endValue - startValue < 0)
                return 0;
            return endValue - startValue;
        }

    }
}
