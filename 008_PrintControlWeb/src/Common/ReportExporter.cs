/*
 * Builds print-usage reports as complete HTML pages, each holding one bordered table. Each
 * constructor stores one data list plus the title, date range and layout settings. The matching
 * Get method then turns each list item into a table row. The Header and Line templates give four
 * columns, and HeaderDetail and LineDetail give six. The two summary methods instead take their
 * header markup from the caller and build each row's cells from the selected log types.
 */
#region


using System;
using System.Collections.Generic;
using System.Text;
using PrintControl.Common.DataStructure;
using PrintControl.Business;
using Resources;

#endregion

namespace PrintControl.Web.Common
{
    public class ReportExporter
    {
        #region Table Header

        /// <summary>
        /// Four-column table template: {0} is the title, {1} and {2} are the start and end dates,
        /// {3} is the first column's heading, {4} to {6} are the figure headings, and {7} takes the
        /// rows built from Line.
        /// </summary>
        private const string Header =
        "<table border='1' style='border-collapse: collapse;'><tr><td colspan='4' style='fontSize:16px;font-weight:bold;text-align:center;'>{0}</td><tr><tr><td colspan='4' style='text-align:right;'>Time:{1}---{2}</td><tr><tr style='font-weight:bold;'><td style='width:200px;'>{3}</td><td style='width:200px;text-align:right;'>{4}</td><td style='width:200px;text-align:right;'>{5}</td><td style='width:200px;text-align:right;'>{6}</td></tr>{7}</table>";
        /// <summary>
        /// Six-column version of Header: {3} to {8} are the six headings and {9} takes the rows
        /// built from LineDetail, so it must be paired with LineDetail rows.
        /// </summary>
        private const string HeaderDetail =
      "<table border='1' style='border-collapse: collapse;'><tr><td colspan='6' style='fontSize:16px;font-weight:bold;text-align:center;'>{0}</td><tr><tr><td colspan='6' style='text-align:right;'>Time:{1}---{2}</td><tr><tr style='font-weight:bold;'><td style='width:200px;'>{3}</td><td style='width:200px;text-align:right;'>{4}</td><td style='width:200px;text-align:right;'>{5}</td><td style='width:200px;text-align:right;'>{6}</td><td style='width:200px;text-align:right;'>{7}</td><td style='width:200px;text-align:right;'>{8}</td></tr>{9}</table>";
        /// <summary>
        /// One row of four cells, matching the four headings in Header.
        /// </summary>
        private const string Line = "<tr ><td >{0}</td><td >{1}</td><td >{2}</td><td >{3}</td></tr>";
        private const string LineDetail = "<tr ><td >{0}</td><td >{1}</td><td >{2}</td><td >{3}</td><td >{4}</td><td >{5}</td></tr>";
        /// <summary>
        /// These lists start empty, so calling a Get method whose list the constructor did not set
        /// produces a table with no data rows.
        /// </summary>
        private List<Summary> summary = new List<Summary>();
        private List<SummaryTypeGrouped> summaryTypeGroupeds =
      new List<SummaryTypeGrouped>();
        private List<SummaryTypeCountAndMoney> summaryTypeCountAndMoneys =
      new List<SummaryTypeCountAndMoney>();
        private List<SpguReportSumClass> summarySolmemexReport = new List<SpguReportSumClass>();
        /// <summary>
        /// Wraps the table markup in a page whose meta tag declares UTF-8, so localized headings
        /// and names keep their encoding.
        /// </summary>
        private const string HtmlStr = "<html><head><meta content='text/html; charset=UTF-8' http-equiv='content-type' /></head><body>{0}</body></html>";
        private string reportName;
        private DateTime start;
        private DateTime end;
        /// <summary>
        /// Heading for the first column; only the first two constructors set it.
        /// </summary>
        private string criteria;
        /// <summary>
        /// Caller-built markup placed before the data rows in the two summary reports; its columns
        /// must line up with the cells those methods emit.
        /// </summary>
        private string tableHeader;
        /// <summary>
        /// Codes checked by exact, case-sensitive match: "P", "C", "S" and "F" each switch on one
        /// block of cells.
        /// </summary>
        private List<string> logTypes;
        /// <summary>
        /// Set only by the SummaryTypeGrouped constructor and read only by GetSummaryReportText.
        /// </summary>
        private bool showPaperCost;

        #endregion

        /// <summary>
        /// Stores the list reference for GetSummarySolmemexReportText; the parameter named summary
        /// fills summarySolmemexReport, not the summary field.
        /// </summary>
        public ReportExporter(List<SpguReportSumClass> summary, string reportName, DateTime start, DateTime end, string criteria)
        {
            this.summarySolmemexReport = summary;
            this.reportName = reportName;
            this.start = start;
            this.end = end;
            this.criteria = criteria;
        }
        /// <summary>
        /// Prepares data for GetReportText; logTypes, tableHeader and showPaperCost stay unset.
        /// </summary>
        public ReportExporter(List<Summary> summary, string reportName, DateTime start, DateTime end, string criteria)
        {
            this.summary = summary;
            this.reportName = reportName;
            this.start = start;
            this.end = end;
            this.criteria = criteria;
        }

        /// <summary>
        /// Prepares data for GetSummaryReportText; criteria stays null because that report gets its
        /// headings from tableHeader instead.
        /// </summary>
        public ReportExporter(List<SummaryTypeGrouped> summaryTypeGroupeds,
      string reportName, DateTime start, DateTime end, List<string> logTypes, string tableHeader,
      bool showPaperCost)
        {
            this.summaryTypeGroupeds = summaryTypeGroupeds;
            this.reportName = reportName;
            this.start = start;
            this.end = end;
            this.logTypes = logTypes;
            this.tableHeader = tableHeader;
            this.showPaperCost = showPaperCost;
        }

        /// <summary>
        /// Prepares data for GetSummaryCountAndMoneyReportText; no paper-cost flag is taken because
        /// that method always writes the paper-cost cell.
        /// </summary>
        public ReportExporter(List<SummaryTypeCountAndMoney> summaryTypeCountAndMoneys,
      string reportName, DateTime start, DateTime end, List<string> logTypes, string tableHeader)
        {
            this.summaryTypeCountAndMoneys = summaryTypeCountAndMoneys;
            this.reportName = reportName;
            this.start = start;
            this.end = end;
            this.logTypes = logTypes;
            this.tableHeader = tableHeader;
        }

        /// <summary>
        /// 报表导出
        /// </summary>
        /// <returns></returns>
        public string GetSummarySolmemexReportText()
        {
            var reportList = new StringBuilder();
            // Both branches append the same four cells per item, so this report has the same
            // layout whatever IsDetailRecord returns.
            if (OptionBLL.IsDetailRecord())
            {
                this.summarySolmemexReport.ForEach(q =>
                {
                    reportList.Append(string.Format(ReportExporter.Line, q.Name, q.TotalPages, q.TotalCost, q.TotalJobs));
                });
            }
            else
            {
                this.summarySolmemexReport.ForEach(q =>
                {
                    reportList.Append(string.Format(ReportExporter.Line, q.Name, q.TotalPages, q.TotalCost, q.TotalJobs));
                });

            }
            var tableData = new StringBuilder();
            if (OptionBLL.IsDetailRecord())
            {
                // Dates use the "d" format, which is the current culture's short date pattern;
                // reportList is passed as a StringBuilder, and string.Format writes its ToString()
                // text into {7}.
                tableData.Append(string.Format(ReportExporter.Header, this.reportName, this.start.ToString("d"), this.end.ToString("d"), this.criteria, Resources.Report.Rank_List_TotalPages, Resources.Report.Rank_List_TotalCost, Resources.Report.Rank_List_TotalJobs, reportList));
            }
            else
            {

                tableData.Append(string.Format(ReportExporter.Header, this.reportName, this.start.ToString("d"), this.end.ToString("d"), this.criteria, Resources.Report.Rank_List_TotalPages, Resources.Report.Rank_List_TotalCost, Resources.Report.Rank_List_TotalJobs, reportList));
            }
            // An empty list still yields a page with the title, dates and heading row.
            return string.Format(ReportExporter.HtmlStr, tableData.ToString());


        }
        public string GetReportText()
        {
            var reportList = new StringBuilder();
            // Detail mode writes six cells per row, splitting total pages into mono and color;
            // otherwise four cells are written. The header chosen further down must take the same
            // branch, or rows and headings would differ in column count.
            if (OptionBLL.IsDetailRecord())
            {
                this.summary.ForEach(q =>
                {
                    reportList.Append(string.Format(ReportExporter.LineDetail, q.Criteria, q.TotalPages, q.TotalMonoPages, q.TotalColorPages, q.TotalCost, q.TotalJobs));
                });
            }
            else
            {
                this.summary.ForEach(q =>
                {
                    reportList.Append(string.Format(ReportExporter.Line, q.Criteria, q.TotalPages, q.TotalCost, q.TotalJobs));
                });

            }
            var tableData = new StringBuilder();
            // IsDetailRecord is called again here, so row and header layouts agree only while both
            // calls return the same value.
            if (OptionBLL.IsDetailRecord())
            {
                // HeaderDetail's six headings follow LineDetail's order: criteria, total, mono,
                // color, cost, jobs.
                tableData.Append(string.Format(ReportExporter.HeaderDetail, this.reportName, this.start.ToString("d"), this.end.ToString("d"), this.criteria, Resources.Report.Rank_List_TotalPages, Resources.Report.Report_List_TotalMonoPages, Resources.Report.Report_List_TotalColorPages, Resources.Report.Rank_List_TotalCost, Resources.Report.Rank_List_TotalJobs, reportList));
            }
            else
            {

                tableData.Append(string.Format(ReportExporter.Header, this.reportName, this.start.ToString("d"), this.end.ToString("d"), this.criteria, Resources.Report.Rank_List_TotalPages, Resources.Report.Rank_List_TotalCost, Resources.Report.Rank_List_TotalJobs, reportList));
            }
            return string.Format(ReportExporter.HtmlStr, tableData.ToString());

            
        }

        /// <summary>
        /// 汇总报表
        /// </summary>
        /// <returns></returns>
        public string GetSummaryReportText()
        {

            // The caller's header goes first, then one row per item, all inside one table.
            var sb = new StringBuilder();
            sb.Append(this.tableHeader);
            foreach (var t in this.summaryTypeGroupeds)
            {
                sb.Append("<tr>");
                // Rows with no SubName get one name cell and the others get two. The header in
                // tableHeader must account for this, since items in one list can differ here.
                if (string.IsNullOrEmpty(t.SubName))
                {
                    sb.Append(string.Format("<td>{0}</td>", t.MainName));
                }
                else
                {
                    sb.Append(string.Format("<td>{0}</td><td>{1}</td>", t.MainName, t.SubName));
                }

                // Log-type blocks are always written in P, C, S, F order whatever order logTypes
                // has, and a repeated code still adds its block once. Example: logTypes {"P","C"},
                // empty SubName and showPaperCost true give 1 + 6 + 6 + 1 + 1 = 15 cells.
                if (this.logTypes.Contains("P"))
                {
                    // Each block has six cells: mono A3, A4 and other, then color A3, A4 and
                    // other.
                    sb.Append(string.Format(
                      "<td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td>",
                      t.PrintMonoA3, t.PrintMonoA4, t.PrintMonoOther, t.PrintColorA3, t.PrintColorA4,
                      t.PrintColorOther));
                }
                if (this.logTypes.Contains("C"))
                {
                    sb.Append(string.Format(
                      "<td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td>", t.CopyMonoA3,
                      t.CopyMonoA4, t.CopyMonoOther, t.CopyColorA3, t.CopyColorA4, t.CopyColorOther));
                }
                if (this.logTypes.Contains("S"))
                {
                    sb.Append(string.Format(
                      "<td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td>", t.ScanMonoA3,
                      t.ScanMonoA4, t.ScanMonoOther, t.ScanColorA3, t.ScanColorA4, t.ScanColorOther));
                }
                if (this.logTypes.Contains("F"))
                {
                    sb.Append(string.Format("<td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td>",
                      t.FaxMonoA3, t.FaxMonoA4, t.FaxMonoOther, t.FaxColorA3, t.FaxColorA4, t.FaxColorOther));
                }

                // The paper-cost cell is written only when the flag is set, and it sits just
                // before the total.
                if (this.showPaperCost)
                {
                    sb.Append(string.Format("<td>{0}</td>", t.PaperCost));
                }

                sb.Append(string.Format("<td>{0}</td>", t.Total));
                sb.Append("</tr>");
            }
            // The rows are wrapped here in a bordered table rather than in the Header template, so
            // no title or date line is added.
            var temp = string.Format("<table border='1' style='border-collapse: collapse;'>{0}</table>", sb.ToString());
            return string.Format(ReportExporter.HtmlStr, temp.ToString());


        }
        /// <summary>
        /// 汇总报表
        /// </summary>
        /// <returns></returns>
        public string GetSummaryCountAndMoneyReportText()
        {

            var sb = new StringBuilder();
            sb.Append(this.tableHeader);

            // Same row layout as GetSummaryReportText, but each log-type block has ten cells and
            // the paper-cost cell is always present.
            foreach (var t in this.summaryTypeCountAndMoneys)
            {
                sb.Append("<tr>");
                // Example: SubName "x" with logTypes {"S"} gives 2 + 10 + 1 + 1 = 14 cells.
                if (string.IsNullOrEmpty(t.SubName))
                {
                    sb.Append(string.Format("<td>{0}</td>", t.MainName));
                }
                else
                {
                    sb.Append(string.Format("<td>{0}</td><td>{1}</td>", t.MainName, t.SubName));
                }

                if (this.logTypes.Contains("P"))
                {
                    // Order within a block: mono A3, A4, other, money summary, count summary, then
                    // the same five for color.
                    sb.Append(string.Format("<td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td>", t.PrintMonoA3, t.PrintMonoA4, t.PrintMonoOther,
                    t.PrintMonoMoneySummary, t.PrintMonoCountSummary,
                    t.PrintColorA3, t.PrintColorA4, t.PrintColorOther, t.PrintColorMoneySummary, t.PrintColorCountSummary));
                }
                if (this.logTypes.Contains("C"))
                {
                    sb.Append(string.Format("<td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td>",
                      t.CopyMonoA3,
                      t.CopyMonoA4, t.CopyMonoOther, t.CopyMonoMoneySummary, t.CopyMonoCountSummary, t.CopyColorA3, t.CopyColorA4, t.CopyColorOther,
                      t.CopyColorMoneySummary, t.CopyColorCountSummary));
                }
                if (this.logTypes.Contains("S"))
                {
                    sb.Append(string.Format("<td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td>",
                      t.ScanMonoA3, t.ScanMonoA4, t.ScanMonoOther, t.ScanMonoMoneySummary, t.ScanMonoCountSummary, 
                      t.ScanColorA3, t.ScanColorA4, t.ScanColorOther, t.ScanColorMoneySummary, t.ScanColorCountSummary));
                }
                if (this.logTypes.Contains("F"))
                {
                    sb.Append(string.Format("<td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td>",
                      t.FaxMonoA3, t.FaxMonoA4, t.FaxMonoOther, t.FaxMonoMoneySummary, t.FaxMonoCountSummary,
                      t.FaxColorA3, t.FaxColorA4, t.FaxColorOther, t.FaxColorMoneySummary, t.FaxColorCountSummary));
                }

                // Paper cost and then MoneyTotal close every row, so tableHeader must always end
                // with those two headings.
                sb.Append(string.Format("<td>{0}</td>", t.PaperCostSummary));

                sb.Append(string.Format("<td>{0}</td>", t.MoneyTotal));
                sb.Append("</tr>");
            }
            var temp = string.Format("<table border='1' style='border-collapse: collapse;'>{0}</table>", sb.ToString());
            // Returns the full HTML page containing the caller's header and these rows.
            return string.Format(ReportExporter.HtmlStr, temp.ToString());
        }

    }
}
