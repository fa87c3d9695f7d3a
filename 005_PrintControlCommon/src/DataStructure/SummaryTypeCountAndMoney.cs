/*
 * Carries one report row for a main and sub item over one period. For each of print, copy, scan
 * and fax, in mono and colour, it holds the A3, A4 and other figures together with a money summary
 * and a count summary, followed by paper cost and grand totals. Every figure is a settable
 * decimal, and the class computes none of them.
 */
namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// One summary row with both the page counts and the money of each log type, colour and paper size
    /// </summary>
    public class SummaryTypeCountAndMoney
    {
        /// <summary>
        /// The name fields only label the row; nothing here checks or fills them.
        /// </summary>
        public string MainName { get; set; }

        public string SubName { get; set; }

        /// <summary>
        /// The period, "start~end"
        /// </summary>
        public string SummaryTime { get; set; }

        public decimal PrintMonoA3 { get; set; }

        public decimal PrintMonoA4 { get; set; }

        public decimal PrintMonoOther { get; set; }

        /// <summary>
        /// Each money summary and count summary is stored apart from its A3, A4 and Other values
        /// rather than derived from them, so code that changes a size figure must also set the
        /// matching summaries.
        /// </summary>
        public decimal PrintMonoMoneySummary { get; set; }

        public decimal PrintMonoCountSummary { get; set; }

        public decimal PrintColorA3 { get; set; }

        public decimal PrintColorA4 { get; set; }

        public decimal PrintColorOther { get; set; }

        public decimal PrintColorMoneySummary { get; set; }

        public decimal PrintColorCountSummary { get; set; }

        public decimal CopyMonoA3 { get; set; }

        public decimal CopyMonoA4 { get; set; }

        public decimal CopyMonoOther { get; set; }

        public decimal CopyMonoMoneySummary { get; set; }

        public decimal CopyMonoCountSummary { get; set; }

        public decimal CopyColorA3 { get; set; }

        public decimal CopyColorA4 { get; set; }

        public decimal CopyColorOther { get; set; }

        public decimal CopyColorMoneySummary { get; set; }

        public decimal CopyColorCountSummary { get; set; }

        public decimal ScanMonoA3 { get; set; }

        public decimal ScanMonoA4 { get; set; }

        public decimal ScanMonoOther { get; set; }

        public decimal ScanMonoMoneySummary { get; set; }

        public decimal ScanMonoCountSummary { get; set; }

        public decimal ScanColorA3 { get; set; }

        public decimal ScanColorA4 { get; set; }

        public decimal ScanColorOther { get; set; }

        public decimal ScanColorMoneySummary { get; set; }

        public decimal ScanColorCountSummary { get; set; }

        public decimal FaxMonoA3 { get; set; }

        public decimal FaxMonoA4 { get; set; }

        public decimal FaxMonoOther { get; set; }

        public decimal FaxMonoMoneySummary { get; set; }

        public decimal FaxMonoCountSummary { get; set; }

        public decimal FaxColorA3 { get; set; }

        public decimal FaxColorA4 { get; set; }

        public decimal FaxColorOther { get; set; }

        public decimal FaxColorMoneySummary { get; set; }

        public decimal FaxColorCountSummary { get; set; }

        /// <summary>
        /// Paper cost belongs to no log type or colour, so it stands outside the eight groups of
        /// five figures above.
        /// </summary>
        public decimal PaperCostSummary { get; set; }

        /// <summary>
        /// MoneyTotal and CountTotal are plain settable values like the rest, unlike
        /// SummaryTypeGrouped.Total, which is recomputed on each read.
        /// </summary>
        public decimal MoneyTotal { get; set; }

        public decimal CountTotal { get; set; }
    }
}
