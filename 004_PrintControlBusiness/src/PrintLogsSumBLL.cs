/*
 * Rolls raw print log records into monthly summary rows and answers report queries from those
 * rows. CountPrintLogs reads a job-ID watermark from settings and passes it as the minimum job ID
 * when fetching logs. It groups the logs by user, group, printer, color, log type, paper size and
 * calendar month, merges each group into the stored summary table, and then saves the highest job
 * ID it fetched. The report methods load the summary rows, filter them by month range and pivot
 * their totals by log type or by color, with dataType choosing pages or cost. The GetSummary
 * overloads fold a report's rows into one grand-total row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Entity;
using PrintControl.DAL;
using PrintControl.Common;
using PrintControl.Common.DataStructure;

namespace PrintControl.Business
{
    /// <summary>
    /// 打印数据摘要业务逻辑
    /// </summary>
    public class PrintLogsSumBLL
    {
        /// <summary>
        /// One static DAL instance, created when the type is initialised and shared by every method
        /// here.
        /// </summary>
        private static readonly IPrintLogsSumDAL PrintLogsSumDal = DALFactory.CreatePrintLogsSum();

        /// <summary>
        /// Returns 0 when no setting exists, so the first run passes 0 as the minimum job ID;
        /// int.Parse throws if the stored F1 text is not an integer.
        /// </summary>
        private static int GetJobIDCounted()
        {
            SettingsEntity setting = OptionBLL.GetSettingByF0(Constant.SettingJobidCounted);
            if (setting != null)
            {
                return int.Parse(setting.F1);
            }
            return 0;
        }

        /// <summary>
        /// Writes the watermark under the same setting key that GetJobIDCounted reads, with F1
        /// holding the job ID as decimal text.
        /// </summary>
        private static void SetJobIDCounted(int jobID)
        {
            SettingsEntity setting = new SettingsEntity
            {
                F0 = Constant.SettingJobidCounted, 
                F1 = jobID.ToString()
            };
            OptionBLL.SaveSetting(setting);
        }

        /// <summary>
        /// 统计打印日志
        /// </summary>
        public static void CountPrintLogs()
        {
            int minJobID = GetJobIDCounted();
            List<PrintLogsEntity> printLogs = PrintLogsBLL.GetPrintLogsByMinJobID(minJobID);
            // Every log submitted in a given month maps to the same month key, because the day is
            // forced to 01; the "/" in the format is the current culture's date separator, and
            // DateTime.Parse below reads the key back under that same culture.
            var data = from printlog in printLogs
                group printlog by new
                {
                    printlog.UserID,
                    printlog.User,
                    printlog.UserFullName, 
                    printlog.GroupID,
                    printlog.GroupName,
                    printlog.PrinterID,
                    printlog.PrinterName,
                    printlog.Color,
                    printlog.LogType,
                    printlog.PaperSize,
                    SubmitMonth = printlog.SubmitTime.ToString("yyyy/MM/01")
                } into q
                select new PrintLogsSumEntity
                {
                    // A fresh GUID is only kept when the group is inserted; on the update path the
                    // stored row keeps its own id.
                    PrintLogSumid = Guid.NewGuid().ToString(),
                    Userid = q.Key.UserID,
                    UserName = q.Key.User,
                    UserFullName = q.Key.UserFullName, 
                    Groupid = q.Key.GroupID,
                    GroupName = q.Key.GroupName,
                    Printerid = q.Key.PrinterID,
                    PrinterName = q.Key.PrinterName,
                    Color = q.Key.Color,
                    LogType = q.Key.LogType,
                    PaperSize = q.Key.PaperSize,
                    SubmitMonth = DateTime.Parse(q.Key.SubmitMonth),
                    TotalPages = Convert.ToDecimal(q.Sum(x => x.TotalPages)),
                    TotalCost = Convert.ToDecimal(q.Sum(x => x.TotalCost))
                };
            // The query is deferred, so the grouping runs here. Each group is then matched against
            // stored rows by user id, group id, printer id, color, log type, paper size and month;
            // the name fields take no part in the lookup.
            foreach (PrintLogsSumEntity printlogSum in data)
            {
                PrintLogsSumEntity q = PrintLogsSumDal.GetPrintLogsSum(printlogSum.Userid, printlogSum.Groupid, printlogSum.Printerid, printlogSum.Color,
                                                         printlogSum.LogType, printlogSum.PaperSize, printlogSum.SubmitMonth);
                if (q == null)
                {
                    PrintLogsSumDal.InsertPrintLogsSum(printlogSum);
                }
                else
                {
                    // Adds the new counts to the stored ones, e.g. a stored row of 100 pages and a
                    // group of 20 pages becomes 120.
                    q.TotalPages += printlogSum.TotalPages;
                    q.TotalCost += printlogSum.TotalCost;
                    PrintLogsSumDal.UpdatePrintLogsSum(q);
                }
            }
            // Runs only after every group has been merged, so an exception inside the loop leaves
            // the watermark unchanged. When no logs were fetched, the watermark also stays where
            // it was.
            if (printLogs.Count > 0)
            {
                SetJobIDCounted(printLogs.Max(q => q.JobID));
            }
        }

        /// <summary>
        /// 创建摘要表
        /// </summary>
        public static void CreatePrintLogsSumTable()
        {
            // Delegates table creation entirely to the DAL.
            PrintLogsSumDal.CreatePrintLogsSumTable();
        }

        /// <summary>
        /// 获取打印机统计
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="dataType">统计类型[Pages、Cost]</param>
        /// <returns>统计结果集</returns>
        public static List<PrinterSummary> GetPrinterSummary(DateTime start, DateTime end, string dataType)
        {
            // SubmitMonth always holds the first day of a month, so both bounds are inclusive and
            // a start date later than day 1 excludes that month. For example, a start on the 15th
            // drops that month's rows. Rows are grouped by printer name, not id. Only log types P,
            // C, S and F are counted, and rows with any other type fall out of every sum. A
            // dataType of exactly "Pages" sums pages, and any other value sums cost.
            var summaries = from printlogSum in PrintLogsSumDal.GetPrintLogsSum()
                    where printlogSum.SubmitMonth >= start && printlogSum.SubmitMonth <= end
                    group printlogSum by printlogSum.PrinterName into q
                    select new PrinterSummary
                    {
                        PrinterName = q.Key,
                        PrintSum = q.Where(x => x.LogType == "P").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                        CopySum = q.Where(x => x.LogType == "C").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                        ScanSum = q.Where(x => x.LogType == "S").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                        FaxSum = q.Where(x => x.LogType == "F").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost)
                    };
            // Sorted descending by the Total property of PrinterSummary.
            return summaries.OrderByDescending(q1 => q1.Total).ToList();
        }

        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="printerSummaries">打印机统计</param>
        /// <returns>统计结果集</returns>
        public static PrinterSummary GetSummary(List<PrinterSummary> printerSummaries)
        {
            // Builds a grand-total row with an empty printer name by adding each column over all
            // rows; an empty list yields zeros.
            PrinterSummary printerSummary = new PrinterSummary
            {
                PrinterName = String.Empty,
                PrintSum = printerSummaries.Sum(q => q.PrintSum),
                CopySum = printerSummaries.Sum(q => q.CopySum),
                ScanSum = printerSummaries.Sum(q => q.ScanSum),
                FaxSum = printerSummaries.Sum(q => q.FaxSum)
            };
            return printerSummary;
        }

        /// <summary>
        /// 获取费用中心统计
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="dataType">统计类型[Pages、Cost]</param>
        /// <returns>统计结果集</returns>
        public static List<CostCenterSummary> GetCostCenterSummary(DateTime start, DateTime end, string dataType)
        {
            // Joins summary rows to cost centers by user name, ignoring case through ToUpper.
            // Users with no cost-center entry are dropped, and a user with several entries is
            // counted once per entry.
            var q = from printlogsSum in PrintLogsSumDal.GetPrintLogsSum()
                    join userCostCenter in AgentBLL.GetUserCostCenter() on printlogsSum.UserName.ToUpper() equals userCostCenter.UserName.ToUpper()
                    select new {
                        printlogsSum.Userid, 
                        printlogsSum.UserName, 
                        CostCenter = userCostCenter.CostCenter,
                        printlogsSum.Printerid, 
                        printlogsSum.PrinterName, 
                        printlogsSum.Groupid, 
                        printlogsSum.GroupName, 
                        printlogsSum.Color, 
                        printlogsSum.LogType, 
                        printlogsSum.PaperSize, 
                        printlogsSum.SubmitMonth, 
                        printlogsSum.TotalPages, 
                        printlogsSum.TotalCost
                    } into q1
                    where q1.SubmitMonth >= start && q1.SubmitMonth <= end
                    group q1 by q1.CostCenter into q2
                    select new CostCenterSummary
                    {
                        // One result row per cost center, with its P, C, S and F totals taken from
                        // the joined rows inside the month range.
                        CostCenter = q2.Key,
                        PrintSum = q2.Where(x => x.LogType == "P").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                        CopySum = q2.Where(x => x.LogType == "C").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                        ScanSum = q2.Where(x => x.LogType == "S").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                        FaxSum = q2.Where(x => x.LogType == "F").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost)
                    };
            return q.OrderByDescending(q1 => q1.Total).ToList();
        }

        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="costCenterSummaries">费用中心统计</param>
        /// <returns>统计结果集</returns>
        public static CostCenterSummary GetSummary(List<CostCenterSummary> costCenterSummaries)
        {
            // Same folding as the printer overload, with an empty cost-center name on the total
            // row.
            CostCenterSummary printerSummary = new CostCenterSummary
            {
                    CostCenter = String.Empty,
                    PrintSum = costCenterSummaries.Sum(q => q.PrintSum),
                    CopySum = costCenterSummaries.Sum(q => q.CopySum),
                    ScanSum = costCenterSummaries.Sum(q => q.ScanSum),
                    FaxSum = costCenterSummaries.Sum(q => q.FaxSum)
                };
            return printerSummary;
        }

        /// <summary>
        /// 获取费用中心明细
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="dataType">统计类型[Pages、Cost]</param>
        /// <param name="costCenter">费用中心</param>
        /// <returns>统计结果集</returns>
        public static List<CostCenterDetail> GetCostCenterDetail(DateTime start, DateTime end, string dataType, string costCenter)
        {
            // Uses the same case-insensitive join as GetCostCenterSummary, so the same rules for
            // dropped and repeated users apply.
            var q = from printlogsSum in PrintLogsSumDal.GetPrintLogsSum()
                    join userCostCenter in AgentBLL.GetUserCostCenter() on printlogsSum.UserName.ToUpper() equals userCostCenter.UserName.ToUpper()
                    select new {
                        // A null or empty costCenter disables the center filter, so every center
                        // is returned. Rows are then grouped per user, center, group name and log
                        // type.
                        userCostCenter.CostCenter,
                        printlogsSum.Userid,
                        printlogsSum.UserName,
                        printlogsSum.UserFullName, 
                        printlogsSum.Printerid,
                        printlogsSum.PrinterName,
                        printlogsSum.Groupid,
                        printlogsSum.GroupName,
                        printlogsSum.Color,
                        printlogsSum.LogType,
                        printlogsSum.PaperSize,
                        printlogsSum.SubmitMonth,
                        printlogsSum.TotalPages,
                        printlogsSum.TotalCost
                    } into q1
                    where q1.SubmitMonth >= start && q1.SubmitMonth <= end &&
                          (String.IsNullOrEmpty(costCenter) || q1.CostCenter == costCenter)
                    group q1 by new {q1.UserName, q1.UserFullName, q1.CostCenter, q1.GroupName, q1.LogType} into q2
                    select new CostCenterDetail
                    {
                        // Each detail row splits totals by color rather than by log type. Color
                        // "M" goes to MonoSum, and every other value, including null, goes to
                        // ColorSum.
                        UserName = q2.Key.UserName,
                        UserFullName = q2.Key.UserFullName, 
                        GroupName = q2.Key.GroupName,
                        CostCenter = q2.Key.CostCenter,
                        LogType = q2.Key.LogType,
                        MonoSum = q2.Where(x => x.Color == "M").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                        ColorSum = q2.Where(x => x.Color != "M").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost)
                    };
            // Sorted descending by the Total property of CostCenterDetail.
            return q.OrderByDescending(q1 => q1.Total).ToList();
        }

        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="costCenterDetails">费用中心明细</param>
        /// <returns>统计结果集</returns>
        public static CostCenterDetail GetSummary(List<CostCenterDetail> costCenterDetails)
        {
            // Only MonoSum and ColorSum are filled on the total row; the name and type fields keep
            // their defaults.
            CostCenterDetail printerSummary = new CostCenterDetail
            {
                MonoSum = costCenterDetails.Sum(q => q.MonoSum),
                ColorSum = costCenterDetails.Sum(q => q.ColorSum)
            };
            return printerSummary;
        }
    }
}
