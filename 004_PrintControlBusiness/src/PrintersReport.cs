/*
 * Builds a printer-level usage report. The constructor sets the GroupBy columns, and
 * GetTypedSummary calls GetSummary and pivots its rows into one SummaryTypeGrouped record per
 * MainName and SubName pair. Each record splits totals four ways: by log type code (P, C, S, F),
 * by mono or color, and by paper size (A3, A4 or any other size). DataType chooses whether page
 * counts or costs are summed. The records come back ordered by MainName.
 */
using System;
using System.Linq;
using PrintControl.Common.DataStructure;
using System.Collections.Generic;


namespace PrintControl.Business
{
    /// <summary>
    /// Business logical class for generate printers report.
    /// </summary>
    public class PrintersReport : CommonReport
    {
        /// <summary>
        /// Only GroupBy is set here. It keeps Pu_LogType, Pu_Color and Pu_PaperSize next to the
        /// server and printer columns, which matches the LogType and PaperSize fields that
        /// GetTypedSummary filters on.
        /// </summary>
        public PrintersReport()
        {
            GroupBy = new List<string>() 
            { "Pu_ServerID", "Pu_PrinterServer", "Pu_PrinterID", "Pu_PrinterName", 
              "Pu_LogType", "Pu_Color", "Pu_PaperSize" };
        }

        /// <summary>
        /// Get summary from table printlogs + printlogsext and also table printlogsprv by groupby condition.
        /// At last split the column log type into count value by log type.
        /// </summary>
        /// <returns>paging generic list of summary model class</returns>
        public override List<SummaryTypeGrouped> GetTypedSummary()
        {
            // An empty list gives no groups below, so the method then returns an empty list.
            List<SummaryTyped> data = GetSummary();

            // Rows sharing MainName and SubName collapse into one record. Example with DataType
            // "page": rows (P, A4, mono 10), (P, A4, mono 5) and (P, Letter, mono 3) give
            // PrintMonoA4 = 15 and PrintMonoOther = 3. With any other DataType, MonoCost and
            // ColorCost are summed instead. A row whose LogType is none of P, C, S or F adds to no
            // count column, but still adds to PaperCost when costs are selected.
            var GroupingData = from q in data
                               group q by new { q.MainName, q.SubName }
                                   into g
                                   select new SummaryTypeGrouped()
                                   {
                                       // Each column filters the group by exact, case-sensitive
                                       // matches on LogType and PaperSize, so "a4" or a null size
                                       // counts as Other. Convert.ToDecimal turns each sum into
                                       // decimal. PaperCost is 0 in page mode; otherwise it is the
                                       // PaperCost total of the whole group, whatever the log
                                       // type.
                                       MainName = g.Key.MainName,
                                       SubName = g.Key.SubName,
                                       PrintMonoA3 = Convert.ToDecimal(g.Where(x => x.LogType == "P" && x.PaperSize == "A3").Sum(x => (DataType == "page") ? x.TotalMonoPages : x.MonoCost)),
                                       PrintMonoA4 = Convert.ToDecimal(g.Where(x => x.LogType == "P" && x.PaperSize == "A4").Sum(x => (DataType == "page") ? x.TotalMonoPages : x.MonoCost)),
                                       PrintMonoOther = Convert.ToDecimal(g.Where(x => x.LogType == "P" && x.PaperSize != "A4" && x.PaperSize != "A3").Sum(x => (DataType == "page") ? x.TotalMonoPages : x.MonoCost)),
                                       PrintColorA3 = Convert.ToDecimal(g.Where(x => x.LogType == "P" && x.PaperSize == "A3").Sum(x => (DataType == "page") ? x.TotalColorPages : x.ColorCost)),
                                       PrintColorA4 = Convert.ToDecimal(g.Where(x => x.LogType == "P" && x.PaperSize == "A4").Sum(x => (DataType == "page") ? x.TotalColorPages : x.ColorCost)),
                                       PrintColorOther = Convert.ToDecimal(g.Where(x => x.LogType == "P" && x.PaperSize != "A4" && x.PaperSize != "A3").Sum(x => (DataType == "page") ? x.TotalColorPages : x.ColorCost)),
                                       CopyMonoA3 = Convert.ToDecimal(g.Where(x => x.LogType == "C" && x.PaperSize == "A3").Sum(x => (DataType == "page") ? x.TotalMonoPages : x.MonoCost)),
                                       CopyMonoA4 = Convert.ToDecimal(g.Where(x => x.LogType == "C" && x.PaperSize == "A4").Sum(x => (DataType == "page") ? x.TotalMonoPages : x.MonoCost)),
                                       CopyMonoOther = Convert.ToDecimal(g.Where(x => x.LogType == "C" && x.PaperSize != "A4" && x.PaperSize != "A3").Sum(x => (DataType == "page") ? x.TotalMonoPages : x.MonoCost)),
                                       CopyColorA3 = Convert.ToDecimal(g.Where(x => x.LogType == "C" && x.PaperSize == "A3").Sum(x => (DataType == "page") ? x.TotalColorPages : x.ColorCost)),
                                       CopyColorA4 = Convert.ToDecimal(g.Where(x => x.LogType == "C" && x.PaperSize == "A4").Sum(x => (DataType == "page") ? x.TotalColorPages : x.ColorCost)),
                                       CopyColorOther = Convert.ToDecimal(g.Where(x => x.LogType == "C" && x.PaperSize != "A4" && x.PaperSize != "A3").Sum(x => (DataType == "page") ? x.TotalColorPages : x.ColorCost)),
                                       ScanMonoA3 = Convert.ToDecimal(g.Where(x => x.LogType == "S" && x.PaperSize == "A3").Sum(x => (DataType == "page") ? x.TotalMonoPages : x.MonoCost)),
                                       ScanMonoA4 = Convert.ToDecimal(g.Where(x => x.LogType == "S" && x.PaperSize == "A4").Sum(x => (DataType == "page") ? x.TotalMonoPages : x.MonoCost)),
                                       ScanMonoOther = Convert.ToDecimal(g.Where(x => x.LogType == "S" && x.PaperSize != "A4" && x.PaperSize != "A3").Sum(x => (DataType == "page") ? x.TotalMonoPages : x.MonoCost)),
                                       ScanColorA3 = Convert.ToDecimal(g.Where(x => x.LogType == "S" && x.PaperSize == "A3").Sum(x => (DataType == "page") ? x.TotalColorPages : x.ColorCost)),
                                       ScanColorA4 = Convert.ToDecimal(g.Where(x => x.LogType == "S" && x.PaperSize == "A4").Sum(x => (DataType == "page") ? x.TotalColorPages : x.ColorCost)),
                                       ScanColorOther = Convert.ToDecimal(g.Where(x => x.LogType == "S" && x.PaperSize != "A4" && x.PaperSize != "A3").Sum(x => (DataType == "page") ? x.TotalColorPages : x.ColorCost)),
                                       FaxMonoA3 = Convert.ToDecimal(g.Where(x => x.LogType == "F" && x.PaperSize == "A3").Sum(x => (DataType == "page") ? x.TotalMonoPages : x.MonoCost)),
                                       FaxMonoA4 = Convert.ToDecimal(g.Where(x => x.LogType == "F" && x.PaperSize == "A4").Sum(x => (DataType == "page") ? x.TotalMonoPages : x.MonoCost)),
                                       FaxMonoOther = Convert.ToDecimal(g.Where(x => x.LogType == "F" && x.PaperSize != "A4" && x.PaperSize != "A3").Sum(x => (DataType == "page") ? x.TotalMonoPages : x.MonoCost)),
                                       FaxColorA3 = Convert.ToDecimal(g.Where(x => x.LogType == "F" && x.PaperSize == "A3").Sum(x => (DataType == "page") ? x.TotalColorPages : x.ColorCost)),
                                       FaxColorA4 = Convert.ToDecimal(g.Where(x => x.LogType == "F" && x.PaperSize == "A4").Sum(x => (DataType == "page") ? x.TotalColorPages : x.ColorCost)),
                                       FaxColorOther = Convert.ToDecimal(g.Where(x => x.LogType == "F" && x.PaperSize != "A4" && x.PaperSize != "A3").Sum(x => (DataType == "page") ? x.TotalColorPages : x.ColorCost)),
                                       PaperCost = Convert.ToDecimal(g.Sum(x => (DataType == "page") ? 0 : x.PaperCost))
                                   };

            // Sorting uses MainName alone. OrderBy is stable, so records with equal MainName keep
            // the group order, which for LINQ to Objects is the order in which each key first
            // appears in data.
            return GroupingData.OrderBy(q => q.MainName).ToList();
        }
    }
}
