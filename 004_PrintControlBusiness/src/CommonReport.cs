/*
 * Builds print, copy, scan and fax usage reports from print-log summaries. CommonReport asks
 * PrintLogsDal for summary rows using the filter properties already set on the report (dates,
 * printers, status, output flag, grouping columns and filter string). It then pivots those rows
 * into one row per MainName, SubID and SubName combination, holding page or cost totals.
 * UsersReport and ProjecstReport change only the grouping columns, which their constructors set
 * before any summary is requested.
 */
using PrintControl.Common;
using PrintControl.Dal;
using PrintControl.Business.ReportTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrintControl.Business
{
    /// <summary>
    /// Shared report logic: subclasses supply GroupBy, and callers set the date, printer and filter
    /// properties before calling either method.
    /// </summary>
    public class CommonReport : IReportType
    {
        #region Public Method ---

        /// <summary>
        /// Ambil Hasil Sumarry untuk berbagai keperluan
        /// </summary>
        /// <returns></returns>
        public override List<Common.DataStructure.SummaryTyped> GetSummary()
        {
            // The result depends entirely on the properties at call time, so a caller that changes
            // a filter and calls again gets a new query rather than a cached list.
            return PrintLogsDal.GetSumPrintLogs(StartDate, EndDate, PrinterIDs, this.Status, this.JustOutPut, this.GroupBy, this.FilterStr);
        }

        /// <summary>
        /// Ambil sumbary typed yang sudah di group
        /// </summary>
        /// <returns></returns>
        public override List<Common.DataStructure.SummaryTypeGrouped> GetTypedSummary()
        {
            // Each call queries the DAL again through GetSummary; nothing is kept between calls.
            List<Common.DataStructure.SummaryTyped> dataResult = GetSummary();

            //grouping data hasil

            var groups =
                from q in dataResult
                group q by new { q.MainName, q.SubID, q.SubName };


            // Each field sums one LogType ("P", "C", "S" or "F"), one colour mode and one paper
            // bucket; for example, two P/A4 rows with TotalMonoPages 10 and 5 give PrintMonoA4 =
            // 15 when DataType is exactly "page", otherwise their MonoCost values are summed. The
            // DataType test is case-sensitive, so "Page" yields costs. Any size other than "A3" or
            // "A4", null included, lands in Other, and rows with other LogType values feed no
            // usage column but still count toward PaperCost, which sums every row in the group and
            // is 0 in page mode. SubID is part of the key but not copied out, so two groups that
            // differ only by SubID produce rows that look the same.
            var query = groups.Select(q => new Common.DataStructure.SummaryTypeGrouped
            {
                MainName = q.Key.MainName,
                SubName = q.Key.SubName,
                PrintMonoA3 = Convert.ToDecimal(q.Where(x => x.LogType == "P" && x.PaperSize == "A3").Sum(x => (this.DataType == "page" ? x.TotalMonoPages : x.MonoCost))),
                PrintMonoA4 = Convert.ToDecimal(q.Where(x => x.LogType == "P" && x.PaperSize == "A4").Sum(x => (this.DataType == "page" ? x.TotalMonoPages : x.MonoCost))),
                PrintMonoOther = Convert.ToDecimal(q.Where(x => x.LogType == "P" && (x.PaperSize != "A4" && x.PaperSize != "A3")).Sum(x => (this.DataType == "page" ? x.TotalMonoPages : x.MonoCost))),

                PrintColorA3 = Convert.ToDecimal(q.Where(x => x.LogType == "P" && x.PaperSize == "A3").Sum(x => (this.DataType == "page" ? x.TotalColorPages : x.ColorCost))),
                PrintColorA4 = Convert.ToDecimal(q.Where(x => x.LogType == "P" && x.PaperSize == "A4").Sum(x => (this.DataType == "page" ? x.TotalColorPages : x.ColorCost))),
                PrintColorOther = Convert.ToDecimal(q.Where(x => x.LogType == "P" && (x.PaperSize != "A4" && x.PaperSize != "A3")).Sum(x => (this.DataType == "page" ? x.TotalColorPages : x.ColorCost))),

                CopyMonoA3 = Convert.ToDecimal(q.Where(x => x.LogType == "C" && x.PaperSize == "A3").Sum(x => (this.DataType == "page" ? x.TotalMonoPages : x.MonoCost))),
                CopyMonoA4 = Convert.ToDecimal(q.Where(x => x.LogType == "C" && x.PaperSize == "A4").Sum(x => (this.DataType == "page" ? x.TotalMonoPages : x.MonoCost))),
                CopyMonoOther = Convert.ToDecimal(q.Where(x => x.LogType == "C" && (x.PaperSize != "A4" && x.PaperSize != "A3")).Sum(x => (this.DataType == "page" ? x.TotalMonoPages : x.MonoCost))),

                CopyColorA3 = Convert.ToDecimal(q.Where(x => x.LogType == "C" && x.PaperSize == "A3").Sum(x => (this.DataType == "page" ? x.TotalColorPages : x.ColorCost))),
                CopyColorA4 = Convert.ToDecimal(q.Where(x => x.LogType == "C" && x.PaperSize == "A4").Sum(x => (this.DataType == "page" ? x.TotalColorPages : x.ColorCost))),
                CopyColorOther = Convert.ToDecimal(q.Where(x => x.LogType == "C" && (x.PaperSize != "A4" && x.PaperSize != "A3")).Sum(x => (this.DataType == "page" ? x.TotalColorPages : x.ColorCost))),

                ScanMonoA3 = Convert.ToDecimal(q.Where(x => x.LogType == "S" && x.PaperSize == "A3").Sum(x => (this.DataType == "page" ? x.TotalMonoPages : x.MonoCost))),
                ScanMonoA4 = Convert.ToDecimal(q.Where(x => x.LogType == "S" && x.PaperSize == "A4").Sum(x => (this.DataType == "page" ? x.TotalMonoPages : x.MonoCost))),
                ScanMonoOther = Convert.ToDecimal(q.Where(x => x.LogType == "S" && (x.PaperSize != "A4" && x.PaperSize != "A3")).Sum(x => (this.DataType == "page" ? x.TotalMonoPages : x.MonoCost))),

                ScanColorA3 = Convert.ToDecimal(q.Where(x => x.LogType == "S" && x.PaperSize == "A3").Sum(x => (this.DataType == "page" ? x.TotalColorPages : x.ColorCost))),
                ScanColorA4 = Convert.ToDecimal(q.Where(x => x.LogType == "S" && x.PaperSize == "A4").Sum(x => (this.DataType == "page" ? x.TotalColorPages : x.ColorCost))),
                ScanColorOther = Convert.ToDecimal(q.Where(x => x.LogType == "S" && (x.PaperSize != "A4" && x.PaperSize != "A3")).Sum(x => (this.DataType == "page" ? x.TotalColorPages : x.ColorCost))),

                FaxMonoA3 = Convert.ToDecimal(q.Where(x => x.LogType == "F" && x.PaperSize == "A3").Sum(x => (this.DataType == "page" ? x.TotalMonoPages : x.MonoCost))),
                FaxMonoA4 = Convert.ToDecimal(q.Where(x => x.LogType == "F" && x.PaperSize == "A4").Sum(x => (this.DataType == "page" ? x.TotalMonoPages : x.MonoCost))),
                FaxMonoOther = Convert.ToDecimal(q.Where(x => x.LogType == "F" && (x.PaperSize != "A4" && x.PaperSize != "A3")).Sum(x => (this.DataType == "page" ? x.TotalMonoPages : x.MonoCost))),

                FaxColorA3 = Convert.ToDecimal(q.Where(x => x.LogType == "F" && x.PaperSize == "A3").Sum(x => (this.DataType == "page" ? x.TotalColorPages : x.ColorCost))),
                FaxColorA4 = Convert.ToDecimal(q.Where(x => x.LogType == "F" && x.PaperSize == "A4").Sum(x => (this.DataType == "page" ? x.TotalColorPages : x.ColorCost))),
                FaxColorOther = Convert.ToDecimal(q.Where(x => x.LogType == "F" && (x.PaperSize != "A4" && x.PaperSize != "A3")).Sum(x => (this.DataType == "page" ? x.TotalColorPages : x.ColorCost))),

                PaperCost = Convert.ToDecimal(q.Sum(x => (this.DataType == "page" ? 0 : x.PaperCost))),
            });

            // Only MainName sets the order; rows with equal MainName keep the order in which their
            // groups first appeared in the DAL result.
            return query.OrderBy(q => q.MainName).ToList();
        }

        #endregion
    }


    /// <summary>
    /// Summary for all users
    /// </summary>
    public class UsersReport : CommonReport
    {
        /// <summary>
        /// Default konstruktor
        /// </summary>
        public UsersReport()
        {
            //ambil setting untuk full nama
            IsFullName = OptionBLL.ReportIsFullName();

            // IsFullName must be assigned first because the list initializer reads it to pick
            // between the full-name and short user column; rows are keyed by user group and user,
            // then split by log type, colour and paper size.
            GroupBy = new List<string> { "Pu_GroupID", "Pu_GroupName", "Pu_UserID", 
                        IsFullName ? "Pu_UserFullName" : "Pu_User",
                        "Pu_LogType", "Pu_Color", "Pu_PaperSize"};
        } 
    }

    /// <summary>
    /// Same pattern as UsersReport, but rows are keyed by project and then user, so a user who
    /// prints under two projects appears once per project.
    /// </summary>
    public class ProjecstReport : CommonReport
    {
        /// <summary>
        /// Default konstruktor
        /// </summary>
        public ProjecstReport()
        {
            //ambil setting untuk full nama
            IsFullName = OptionBLL.ReportIsFullName();

            // The name column is chosen from IsFullName, which is loaded from the report option above.
            GroupBy = new List<string> { "Pu_ProjectID", "Pu_ProjectName", "Pu_UserID" , 
                                        IsFullName ? "Pu_UserFullName" : "Pu_User", 
                                        "Pu_LogType", "Pu_Color", "Pu_PaperSize"};
        } 
    }
}
