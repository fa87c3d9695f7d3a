/*
 * Reads printer counter snapshots from the PrintCountInfo table, where each row is identified by
 * PrinterIP and HistoryTime. The snapshot methods first run raw SQL grouped by printerIP to get
 * each printer's newest or oldest HistoryTime. They then fetch the row stored at that time for
 * each printer, all inside one session opened at the start and closed at the end.
 * GetPrintCountFromTimeToTime pairs the newest and oldest rows in a range to produce per-printer
 * counter differences. The grouping SQL text is only added when sessionFactory.DbType equals
 * "2000".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NHibernate;
using NHibernate.SqlCommand;
using NHibernate.Criterion;
using PrintControl.Entity;
using NHibernate.Transform;
using NHibernate.Linq;

namespace PrintControl.Dal
{
    public class PrintCountInfoDal : IPrintCountInfoDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        private static readonly ICommonDal CommonDal = new CommonDal();

        /// <summary>
        /// Count() and First() each run a query against the open session; returns null when no row
        /// has the IP.
        /// </summary>
        public PrintCountInfoEntity GetPrintCountInfoByIP(string ip)
        {
            var session = sessionFactory.OpenSession();
            var qry = session.Linq<PrintCountInfoEntity>().Where(q => q.PrinterIP == ip);

            var pc = (qry.Count() > 0) ? qry.First() : null;

            sessionFactory.CloseSession(session);

            return pc;
        }

        /// <summary>
        /// 获取打印机的当前读数
        /// </summary>
        /// <returns></returns>
        public List<PrintCountInfoEntity> GetPrintCountInfos()
        {
            var session = sessionFactory.OpenSession();
            var sb = new StringBuilder();
            if (sessionFactory.DbType == "2000")
            {
                // Yields one row per printer as object[], with the latest HistoryTime at index 0
                // and the IP at index 1.
                sb.Append("select max(HistoryTime) as HistoryTime,printerIP from PrintCountInfo group by printerIP");
            }

            var sql = sb.ToString();
            var sqlr = session.CreateSQLQuery(sql)
                .List<object[]>().ToList();

            var list = new List<PrintCountInfoEntity>();
            foreach (var item in sqlr)
            {

                var printTime = (DateTime)item[0];
                var ip = item[1];
                // Widens the match to one second on each side so the whole-second text still
                // brackets the stored time; e.g. 10:15:30.500 gives bounds formatted as 10:15:29
                // and 10:15:31.
                var min = printTime.AddSeconds(-1) ;
                var max = printTime.AddSeconds(1);
                // Reuses the builder; clearing it drops the grouping query text before the
                // per-printer query is written.
                sb.Clear();
                sb.Append(string.Format(@"select* from PrintCountInfo where HistoryTime < convert(datetime,'{0}')" +
                    "and HistoryTime > convert(datetime,'{1}')and PrinterIP = :ip", max.ToString("yyyy-MM-dd HH:mm:ss"), min.ToString("yyyy-MM-dd HH:mm:ss")));
                var squery = session.CreateSQLQuery(sb.ToString()).AddEntity(typeof(PrintCountInfoEntity));
                // The IP is bound as a named parameter, while the times are written into the SQL
                // text.
                squery.SetString("ip", Convert.ToString(ip));

                var query = squery.List<PrintCountInfoEntity>().ToList();
                // If the re-fetch finds nothing, null is still added, so the result has one entry
                // per grouped printer and may contain nulls.
                var qry = (query.Count() > 0) ? query.First() : null;
                list.Add(qry);
            }

            sessionFactory.CloseSession(session);

            return list;
        }

        /// <summary>
        /// For each printer that has any row, returns its newest row with HistoryTime strictly
        /// between start and end; DateTime.MinValue for end means only the lower bound is applied,
        /// and DateTime.MinValue for start with a real end means only the upper bound.
        /// </summary>
        public List<PrintCountInfoEntity> GetPrintCountInfosFromTimeToTime(DateTime start, DateTime end)
        {
            var session = sessionFactory.OpenSession();
            var sb = new StringBuilder();
            if (sessionFactory.DbType == "2000")
            {
                sb.Append("select max(HistoryTime) as HistoryTime,printerIP from PrintCountInfo group by printerIP");
            }

            var sql = sb.ToString();
            var sqlr = session.CreateSQLQuery(sql)
                .List<object[]>().ToList();

            var list = new List<PrintCountInfoEntity>();
            foreach (var item in sqlr)
            {


                // The grouped time is discarded; only the list of printer IPs from the grouping
                // query is used.
                _ = (DateTime)item[0];
                var ip = item[1];
                var min =  start ;
                var max = end;
                sb.Clear();
                if(min != DateTime.MinValue && max != DateTime.MinValue)
                {
                    sb.Append(string.Format(@"select* from PrintCountInfo where HistoryTime < convert(datetime,'{0}')" +
                    "and HistoryTime > convert(datetime,'{1}')and PrinterIP = :ip", max.ToString("yyyy-MM-dd HH:mm:ss"), min.ToString("yyyy-MM-dd HH:mm:ss")));
                }
                else if(max == DateTime.MinValue)
                {
                    sb.Append(string.Format(@"select* from PrintCountInfo where " +
                    " HistoryTime > convert(datetime,'{0}')and PrinterIP = :ip", min.ToString("yyyy-MM-dd HH:mm:ss")));
                }
                else
                {
                    sb.Append(string.Format(@"select* from PrintCountInfo where " +
                    " HistoryTime < convert(datetime,'{0}')and PrinterIP = :ip", max.ToString("yyyy-MM-dd HH:mm:ss")));
                }

                var squery = session.CreateSQLQuery(sb.ToString()).AddEntity(typeof(PrintCountInfoEntity));
                squery.SetString("ip", Convert.ToString(ip));

                var query = squery.List<PrintCountInfoEntity>().ToList();
                //选取时间段内最新的一条数据
                PrintCountInfoEntity qry = null;
                // Linear scan for the largest HistoryTime starting from MinValue; on ties the
                // earlier row in the result is kept.
                DateTime str = DateTime.MinValue;
                foreach (var i in query)
                {
                    var istr = i.HistoryTime;
                    if (istr > str)
                    {
                        str = istr;
                        qry = i;
                    }
                }
                // Printers with no row in the range are left out of the result.
                if(qry != null)
                {
                    list.Add(qry);
                }
            }
            sessionFactory.CloseSession(session);

            return list;
        }

        /// <summary>
        /// Returns, per printer, the oldest snapshot in the range with each counter replaced by
        /// newest minus oldest; e.g. PtrTotalCount 1500 at the newest time and 1200 at the oldest
        /// gives 300.
        /// </summary>
        public List<PrintCountInfoEntity> GetPrintCountFromTimeToTime(DateTime start, DateTime end)
        {

            var sb = new StringBuilder();

            var session = sessionFactory.OpenSession();


            if (sessionFactory.DbType == "2000")
            {
                // First pass: newest HistoryTime per printer, strictly inside the range.
                sb.Append(string.Format("select max(HistoryTime) as HistoryTime,printerIP from PrintCountInfo where " +
                    "HistoryTime < convert(datetime,'{0}')and HistoryTime > convert(datetime,'{1}') group by printerIP"
                    , end.ToString("yyyy-MM-dd HH:mm:ss"), start.ToString("yyyy-MM-dd HH:mm:ss")));
            }

            var sql = sb.ToString();
            var sqlr = session.CreateSQLQuery(sql)
                .List<object[]>().ToList();
            var tqList = new List<PrintCountInfoEntity>();
            var list = new List<PrintCountInfoEntity>();
            foreach (var item in sqlr)
            {
                var printTime = (DateTime)item[0];
                var ip = (string)item[1];
                var min = printTime.AddSeconds(-1);
                var max = printTime.AddSeconds(1);


                // Re-fetches through LINQ with the same one-second window; the first match, or
                // null, is added to list.
                tqList = (from q in session.Linq<PrintCountInfoEntity>()
                   where q.PrinterIP == ip && q.HistoryTime > min && q.HistoryTime < max
                   select q).ToList();

                var tq = (tqList.Count() > 0) ? tqList.First() : null;
                list.Add(tq);
            }

            sb = new StringBuilder();
            if (sessionFactory.DbType == "2000")
            {
                // Second pass: oldest HistoryTime per printer over the same range.
                sb.Append(string.Format("select min(HistoryTime) as HistoryTime,printerIP from PrintCountInfo where " +
                    "HistoryTime < convert(datetime,'{0}')and HistoryTime > convert(datetime,'{1}') group by printerIP"
                    ,end.ToString("yyyy-MM-dd HH:mm:ss") , start.ToString("yyyy-MM-dd HH:mm:ss")));
            }

            sql = sb.ToString();
            sqlr = session.CreateSQLQuery(sql)
                .List<object[]>().ToList();
            var qrList = new List<PrintCountInfoEntity>();
            var returnList = new List<PrintCountInfoEntity>();
            foreach (var item in sqlr)
            {

                var printTime = (DateTime)item[0];
                var ip = (string)item[1];
                var min = printTime.AddSeconds(-1) ;
                var max = printTime.AddSeconds(1);


                qrList = (from q in session.Linq<PrintCountInfoEntity>()
                          where q.PrinterIP == ip && q.HistoryTime > min && q.HistoryTime < max
                          select q).ToList();

                var qr = (qrList.Count() > 0) ? qrList.First() : null;
                if(qr != null)
                {
                    // Looks up that printer's newest snapshot from the first pass by IP.
                    var tq = list.Where(q => q.PrinterIP == ip).ToList();
                    var latest = (tq.Count() > 0) ? tq.First() : null;
                    if (latest != null)
                    {
                        // Each counter is overwritten on qr with latest minus oldest; if no newest
                        // row was found for the IP, qr keeps its raw counts.
                        qr.PtrTotalCount = latest.PtrTotalCount - qr.PtrTotalCount;
                        qr.PtrMonoTotalCount = latest.PtrMonoTotalCount - qr.PtrMonoTotalCount;
                        qr.PtrMonoPrintCount = latest.PtrMonoPrintCount - qr.PtrMonoPrintCount;
                        qr.PtrMonoCopyCount = latest.PtrMonoCopyCount - qr.PtrMonoCopyCount;
                        qr.PtrColorTotalCount = latest.PtrColorTotalCount - qr.PtrColorTotalCount;
                        qr.PtrColorCopyCount = latest.PtrColorCopyCount - qr.PtrColorCopyCount;
                        qr.PtrColorPrintCount = latest.PtrColorPrintCount - qr.PtrColorPrintCount;
                        qr.PtrDuplexCount = latest.PtrDuplexCount - qr.PtrDuplexCount;
                        qr.PtrScanCount = latest.PtrScanCount - qr.PtrScanCount;
                        qr.PtrFaxCount = latest.PtrFaxCount - qr.PtrFaxCount;
                    }
                    // Only printers whose oldest row was re-fetched are returned.
                    returnList.Add(qr);
                }
                
            }
            sessionFactory.CloseSession(session);

            return returnList;
        }
    }
}
