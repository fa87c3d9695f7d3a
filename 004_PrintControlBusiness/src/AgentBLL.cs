/*
 * Business logic behind the print agent and its reports. Agents call ValidateKey to check a
 * numeric key, and CheckJob to get a permission string for a job's user and printer, resolved
 * through user, group, printer and server configs. CountPrintLogs rolls raw print logs into
 * monthly summary rows and keeps a JobID watermark in settings to choose which logs to read next
 * time. The report methods read those summary rows back, filter them by month range, and total
 * pages or cost per printer, per cost center, or per user within a cost center. The GetSummary
 * overloads then add each report list into one total row.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Dal;
using PrintControl.Entity;
using PrintControl.BO;
using PrintControl.Business;
using PrintControl.Common.DataStructure;

namespace PrintControl.Business
{
    public class AgentBLL
    {
        /// <summary>
        /// Shared logger, taken from the log4net logger named "DataServerLog".
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("DataServerLog");

        /// <summary>
        /// One static data-access instance, shared by the summary counting and by every report
        /// query below.
        /// </summary>
        private static readonly ICommonDal CommonDal = new CommonDal();

        /// <summary>
        /// Check user agent key
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool ValidateKey(string val)
        {
            try
            {
                // The first three characters form the prefix; Substring throws on strings shorter
                // than three characters, and the catch turns that into false.
                int prefixValue = Int32.Parse(val.Substring(0, 3));
                // Everything after the prefix must parse as a single int. Non-digits, an empty
                // remainder or an overflowing value throw, and the catch turns each of these into
                // false.
                int keyValue = int.Parse(val.Remove(0, 3));
                // Example: for "100313" the prefix is 100 and the rest is 313, and 100 * 3 + 13 =
                // 313, so the key is valid. For "100314" the check fails.
                if ((prefixValue * 3 + 13) == keyValue)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Get agent version
        /// </summary>
        /// <returns></returns>
        public static string GetAgentVersion()
        {
            // Fixed value; it is not read from any assembly or setting.
            return "V1.0";
        }

        /// <summary>
        /// Check job
        /// </summary>
        /// <param name="printLog"></param>
        /// <returns></returns>
        public static string CheckJob(PrintLog printLog)
        {
            string config;
            // Source of the "YY" fallback pairs used when the user or the printer is not found.
            string configYYYY = "YYYY";
            // The first pair of flags comes from the user side. An unknown user gets "YY".
            UsersEntity newUser = UsersBLL.GetUserByName(printLog.User);
            if (newUser == null)
            {
                config = configYYYY.Substring(0, 2);
            }
            else
            {
                // Config lookup falls back from the user's own config to the group's config, and
                // then to an all-"Y" default.
                ConfigFunctionEntity configFunction = ConfigsBLL.GetConfigFunctionByConfigID(newUser.ConfigID);
                if (configFunction == null)
                {
                    GroupsEntity group = GroupsBLL.GetGroupByID(newUser.GroupID);
                    configFunction = ConfigsBLL.GetConfigFunctionByConfigID(group.ConfigID);
                    if (configFunction == null)
                    {
                        configFunction = new ConfigFunctionEntity()
                        {
                            ColorPrint = "Y",
                            MonoPrint = "Y",
                            ColorCopy = "Y",
                            MonoCopy = "Y",
                            Scan = "Y",
                            Fax = "Y"
                        };
                    }
                }
                // The user side adds ColorPrint then MonoPrint. Example: ColorPrint "N" and
                // MonoPrint "Y" give "NY".
                config = configFunction.ColorPrint + configFunction.MonoPrint;
            }
            // The printer is looked up by IP using the log's PrinterName value. An unknown printer
            // appends "YY".
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(printLog.PrinterName);
            if (printer == null)
            {
                config += configYYYY.Substring(2, 2);
            }
            else
            {
                // Same fallback chain as the user side: printer config, then the server's config,
                // then the all-"Y" default.
                ConfigFunctionEntity configFunction = ConfigsBLL.GetConfigFunctionByConfigID(printer.ConfigID);
                if (configFunction == null)
                {
                    ServersEntity server = ServersBLL.GetServerByServerID(printer.ServerID);
                    configFunction = ConfigsBLL.GetConfigFunctionByConfigID(server.ConfigID);
                    if (configFunction == null)
                    {
                        configFunction = new ConfigFunctionEntity()
                        {
                            ColorPrint = "Y",
                            MonoPrint = "Y",
                            ColorCopy = "Y",
                            MonoCopy = "Y",
                            Scan = "Y",
                            Fax = "Y"
                        };
                    }
                }
                // The printer pair is appended after the user pair. Example: user "NY" and an
                // unknown printer give "NYYY".
                config = config + configFunction.ColorPrint + configFunction.MonoPrint;
            }
            return config;
        }

        /// <summary>
        /// Get JobID had been counted
        /// </summary>
        /// <returns></returns>
        private static int GetJobIDCounted()
        {
            // The watermark is stored as text in setting F1, keyed by the SettingJobidCounted
            // constant.
            var jobIDSetting = OptionBLL.GetSettingByF0(Common.Constant.SettingJobidCounted);
            if (jobIDSetting != null)
            {
                // A non-numeric F1 throws here. Inside CountPrintLogs that exception reaches its
                // catch, so nothing is counted.
                return int.Parse(jobIDSetting.F1);
            }
            // With no stored setting, counting starts from JobID 0.
            return 0;
        }

        /// <summary>
        /// Set JobID had been counted
        /// </summary>
        /// <param name="jobID"></param>
        private static void SetJobIDCounted(int jobID)
        {
            // Saving under the same F0 key as GetJobIDCounted reads, so the next run sees this
            // value.
            var jobIDSetting = new SettingsEntity()
            {
                F0 = Common.Constant.SettingJobidCounted,
                F1 = jobID.ToString()
            };
            OptionBLL.SaveSetting(jobIDSetting);
        }

        /// <summary>
        /// Count PrintLogs
        /// </summary>
        /// <param name="obj"></param>
        public static void CountPrintLogs(object obj)
        {
            try
            {
                // The query below is deferred; it runs once, when the foreach enumerates it.
                log.Debug("public static void CountPrintLogs(object obj)");
                //Get maximum JobID which had been counted
                int jobIDCounted = GetJobIDCounted();
                //Get printlogs by JobID is greater than jobIDCounted value
                List<PrintLogsEntity> printLogList = PrintLogsBLL.GetPrintLogsByMinJobID(jobIDCounted);
                // İlgili import edilen printlogları gruplayalım
                var print = from printlog in printLogList
                            group printlog by new
                            {
                                // Grouping uses both ids and names, the log type, color and paper
                                // size, plus the submit month.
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
                                SubmitMonth = printlog.SubmitTime.ToString("yyyy/MM/01"),
                            } into g
                            select new PrintLogsSumEntity()
                            {
                                // Each group gets a fresh GUID. The GUID is only kept when no
                                // matching summary row exists yet.
                                PrintLogSumid = Guid.NewGuid().ToString(),
                                Userid = g.Key.UserID,
                                UserName = g.Key.User,
                                UserFullName = g.Key.UserFullName,
                                Groupid = g.Key.GroupID,
                                GroupName = g.Key.GroupName,
                                Printerid = g.Key.PrinterID,
                                PrinterName = g.Key.PrinterName,
                                Color = g.Key.Color,
                                LogType = g.Key.LogType,
                                PaperSize = g.Key.PaperSize,
                                SubmitMonth = DateTime.Parse(g.Key.SubmitMonth),
                                TotalPages = Convert.ToDecimal(g.Sum(x => x.TotalPages)),
                                TotalCost = Convert.ToDecimal(g.Sum(x => x.TotalCost))
                            };
                // Yeni tire sayımı yapalım
                foreach (PrintLogsSumEntity printLogsSumEntity in print)
                {
                    // The whole summary table is reloaded on every pass, so rows saved earlier in
                    // this same loop are found by later groups.
                    List<PrintLogsSumEntity> list = CommonDal.GetEntityList<PrintLogsSumEntity>();
                    // An existing row matches on user, group and printer ids, color, log type,
                    // paper size and month only; the name fields are not compared.
                    PrintLogsSumEntity ple = list.Where(q => q.Userid == printLogsSumEntity.Userid).Where(q => q.Groupid == printLogsSumEntity.Groupid).Where(q => q.Printerid == printLogsSumEntity.Printerid).Where(q => q.Color == printLogsSumEntity.Color).Where(q => q.LogType == printLogsSumEntity.LogType).Where(q => q.PaperSize == printLogsSumEntity.PaperSize).Where(q => q.SubmitMonth == printLogsSumEntity.SubmitMonth).FirstOrDefault();
                    if (ple == null)
                    {
                        // No row yet for this key: the new aggregate is stored as it is.
                        CommonDal.SaveEntity<PrintLogsSumEntity>(printLogsSumEntity);
                    }
                    else
                    {
                        // An existing row keeps its id and names and takes the new pages and cost
                        // on top of its totals.
                        ple.TotalPages += printLogsSumEntity.TotalPages;
                        ple.TotalCost += printLogsSumEntity.TotalCost;
                        CommonDal.SaveEntity<PrintLogsSumEntity>(ple);
                    }
                }

                // Save max JobID of PrintLogs
                if (printLogList.Count > 0)
                {
                    // The watermark moves to the highest JobID read, and only after every group
                    // has been saved. An empty batch leaves it unchanged, and an exception inside
                    // the loop skips this step.
                    SetJobIDCounted(printLogList.Max(q => q.JobID));
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the caller does not see them.
                log.Error("CountPrintLogs Error.", ex);
            }
        }

        #region Report
        /// <summary>
        /// Get printers summary
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="dataType">Unit ($ or Pages)</param>
        /// <returns></returns>
        public static List<PrinterSummary> GetPrinterSummary(DateTime start, DateTime end, string dataType)
        {
            // The range is inclusive on both ends. Because SubmitMonth always holds the first day
            // of a month, a start date later than the 1st leaves that month out. Rows are grouped
            // by printer name, not by printer id.
            var list = CommonDal.GetEntityList<PrintLogsSumEntity>().Where(printlogSum => printlogSum.SubmitMonth >= start && printlogSum.SubmitMonth <= end).GroupBy(printlogSum => printlogSum.PrinterName);
            // dataType "Pages" sums TotalPages; any other value sums TotalCost. Only the log types
            // P, C, S and F are summed into these columns, and printers are ordered by their
            // Total, highest first.
            var printerSummaries = list.Select(
                q => new PrinterSummary
                {
                    PrinterName = q.Key,
                    PrintSum = q.Where(x => x.LogType == "P").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                    CopySum = q.Where(x => x.LogType == "C").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                    ScanSum = q.Where(x => x.LogType == "S").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                    FaxSum = q.Where(x => x.LogType == "F").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                }).OrderByDescending(q => q.Total).ToList();
            return printerSummaries;
        }

        /// <summary>
        /// Get printers summary
        /// </summary>
        /// <param name="printerSummaries"></param>
        /// <returns></returns>
        public static PrinterSummary GetSummary(List<PrinterSummary> printerSummaries)
        {
            // Column-wise totals across all printers. An empty list yields zeros and an empty
            // name.
            var printerSummaryTotal = new PrinterSummary()
            {
                PrinterName = string.Empty,
                PrintSum = printerSummaries.Sum(q => q.PrintSum),
                CopySum = printerSummaries.Sum(q => q.CopySum),
                ScanSum = printerSummaries.Sum(q => q.ScanSum),
                FaxSum = printerSummaries.Sum(q => q.FaxSum),
            };
            return printerSummaryTotal;
        }

        /// <summary>
        /// Get the cost centers of users
        /// </summary>
        /// <returns></returns>
        public static List<UserCostCenterEntity> GetUserCostCenter()
        {
            // Returns every mapping row, with no filter applied.
            return CommonDal.GetEntityList<UserCostCenterEntity>();
        }

        /// <summary>
        /// Get cost centers summary
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="dataType">Unit ($ or Pages)</param>
        /// <returns></returns>
        public static List<CostCenterSummary> GetCostCenterSummary(DateTime start, DateTime end, string dataType)
        {
            // Both tables are loaded whole and joined in memory.
            var printLogsSums = CommonDal.GetEntityList<PrintLogsSumEntity>();
            var userCostCenters = CommonDal.GetEntityList<UserCostCenterEntity>();
            // An inner join on upper-cased user names. Summary rows whose user has no cost-center
            // mapping are dropped, and a user mapped to two cost centers is counted under each.
            var joined = printLogsSums.Join(userCostCenters, printlogsSum => printlogsSum.UserName.ToUpper(), userCostCenter => userCostCenter.UserName.ToUpper(), (printlogsSum, userCostCenter) => new
            {
                CostCenter = userCostCenter.CostCenter,
                Userid = printlogsSum.Userid,
                UserName = printlogsSum.UserName,
                Printerid = printlogsSum.Printerid,
                PrinterName = printlogsSum.PrinterName,
                Groupid = printlogsSum.Groupid,
                GroupName = printlogsSum.GroupName,
                Color = printlogsSum.Color,
                LogType = printlogsSum.LogType,
                PaperSize = printlogsSum.PaperSize,
                SubmitMonth = printlogsSum.SubmitMonth,
                TotalPages = printlogsSum.TotalPages,
                TotalCost = printlogsSum.TotalCost
            });
            // After the join, rows are filtered by the same inclusive month range as the printer
            // report and grouped by cost center.
            var list = joined.Where(q => q.SubmitMonth >= start && q.SubmitMonth <= end).GroupBy(q => q.CostCenter);
            // The per-type columns and the Pages/cost choice work as in GetPrinterSummary, and
            // cost centers are ordered by Total, highest first.
            var costCenterSummaries = list.Select(
                q => new CostCenterSummary
                {
                    CostCenter = q.Key,
                    PrintSum = q.Where(x => x.LogType == "P").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                    CopySum = q.Where(x => x.LogType == "C").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                    ScanSum = q.Where(x => x.LogType == "S").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                    FaxSum = q.Where(x => x.LogType == "F").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                }).OrderByDescending(q => q.Total).ToList();
            return costCenterSummaries;
        }

        /// <summary>
        /// Get cost centers summary
        /// </summary>
        /// <param name="costCenterSummaries"></param>
        /// <returns></returns>
        public static CostCenterSummary GetSummary(List<CostCenterSummary> costCenterSummaries)
        {
            // Adds the four columns over all cost centers. An empty list gives zeros.
            var summary = new CostCenterSummary()
            {
                CostCenter = string.Empty,
                PrintSum = costCenterSummaries.Sum(q => q.PrintSum),
                CopySum = costCenterSummaries.Sum(q => q.CopySum),
                ScanSum = costCenterSummaries.Sum(q => q.ScanSum),
                FaxSum = costCenterSummaries.Sum(q => q.FaxSum),
            };
            return summary;
        }

        /// <summary>
        /// Get cost centers detail
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="dataType">Unit ($ or Pages)</param>
        /// <param name="costCenter"></param>
        /// <returns></returns>
        public static List<CostCenterDetail> GetCostCenterDetail(DateTime start, DateTime end, string dataType, string costCenter)
        {
            // Same join as GetCostCenterSummary, with UserFullName carried through for the detail
            // rows.
            var printLogsSums = CommonDal.GetEntityList<PrintLogsSumEntity>();
            var userCostCenters = CommonDal.GetEntityList<UserCostCenterEntity>();
            var joined = printLogsSums.Join(userCostCenters, printlogsSum => printlogsSum.UserName.ToUpper(), userCostCenter => userCostCenter.UserName.ToUpper(), (printlogsSum, userCostCenter) => new
            {
                CostCenter = userCostCenter.CostCenter,
                Userid = printlogsSum.Userid,
                UserName = printlogsSum.UserName,
                UserFullName = printlogsSum.UserFullName,
                Printerid = printlogsSum.Printerid,
                PrinterName = printlogsSum.PrinterName,
                Groupid = printlogsSum.Groupid,
                GroupName = printlogsSum.GroupName,
                Color = printlogsSum.Color,
                LogType = printlogsSum.LogType,
                PaperSize = printlogsSum.PaperSize,
                SubmitMonth = printlogsSum.SubmitMonth,
                TotalPages = printlogsSum.TotalPages,
                TotalCost = printlogsSum.TotalCost
            });
            // A null or empty costCenter keeps every cost center. Each output row covers one user,
            // group and cost center for one log type.
            var list = joined.Where(q => q.SubmitMonth >= start && q.SubmitMonth <= end).Where(q => string.IsNullOrEmpty(costCenter) || q.CostCenter == costCenter).GroupBy(q => new { q.UserName, q.UserFullName, q.CostCenter, q.GroupName, q.LogType });
            // Color "M" counts as mono. Every other color code, including null, counts toward
            // ColorSum.
            var costCenterDetails = list.Select(
                q => new CostCenterDetail
                {
                    UserName = q.Key.UserName,
                    UserFullName = q.Key.UserFullName,
                    GroupName = q.Key.GroupName,
                    CostCenter = q.Key.CostCenter,
                    LogType = q.Key.LogType,
                    MonoSum = q.Where(x => x.Color == "M").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                    ColorSum = q.Where(x => x.Color != "M").Sum(x => dataType == "Pages" ? x.TotalPages : x.TotalCost),
                }).OrderByDescending(q => q.Total).ToList();
            return costCenterDetails;
        }

        /// <summary>
        /// Get summary
        /// </summary>
        /// <param name="costCenterDetails"></param>
        /// <returns></returns>
        public static CostCenterDetail GetSummary(List<CostCenterDetail> costCenterDetails)
        {
            // Only the two sum columns are totaled. The name and type fields keep their defaults.
            var costCenterDetailTotal = new CostCenterDetail()
            {
                MonoSum = costCenterDetails.Sum(q => q.MonoSum),
                ColorSum = costCenterDetails.Sum(q => q.ColorSum),
            };
            return costCenterDetailTotal;
        }
        #endregion
    }
}
