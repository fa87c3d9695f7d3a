/*
 * Holds one report row per main and sub item, with one decimal for each log type, colour and paper
 * size (24 in all) plus paper cost. Whether those figures are pages or cost is decided by the code
 * that fills the row. Total, the only derived member, adds all 25 values on every read, so it
 * always matches the current fields.
 */
namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// One report row per main and sub item: pages or cost per log type (print, copy, scan, fax), colour and paper size (A3, A4, other)
    /// </summary>
    public class SummaryTypeGrouped
    {
        public string MainName { get; set; }

        public string SubName { get; set; }

        /// <summary>
        /// Columns run log type, then colour, then size, which is the same order the Total getter
        /// adds them in.
        /// </summary>
        public decimal PrintMonoA3 { get; set; }

        public decimal PrintMonoA4 { get; set; }

        public decimal PrintMonoOther { get; set; }

        public decimal PrintColorA3 { get; set; }

        public decimal PrintColorA4 { get; set; }

        public decimal PrintColorOther { get; set; }

        public decimal CopyMonoA3 { get; set; }

        public decimal CopyMonoA4 { get; set; }

        public decimal CopyMonoOther { get; set; }

        public decimal CopyColorA3 { get; set; }

        public decimal CopyColorA4 { get; set; }

        public decimal CopyColorOther { get; set; }

        public decimal ScanMonoA3 { get; set; }

        public decimal ScanMonoA4 { get; set; }

        public decimal ScanMonoOther { get; set; }

        public decimal ScanColorA3 { get; set; }

        public decimal ScanColorA4 { get; set; }

        public decimal ScanColorOther { get; set; }

        public decimal FaxMonoA3 { get; set; }

        public decimal FaxMonoA4 { get; set; }

        public decimal FaxMonoOther { get; set; }

        public decimal FaxColorA3 { get; set; }

        public decimal FaxColorA4 { get; set; }

        public decimal FaxColorOther { get; set; }

        /// <summary>
        /// PaperCost is added into Total along with the 24 columns; a row that leaves it at 0 adds
        /// nothing.
        /// </summary>
        public decimal PaperCost { get; set; }

        /// <summary>
        /// Sum of the 24 columns and the paper cost
        /// </summary>
        public decimal Total
        {
            get
            {
                // For example, PrintMonoA4 = 10, CopyColorA3 = 2 and PaperCost = 0.5, with every
                // other value 0, gives a Total of 12.5, and decimal addition keeps the digits
                // exact.
                return PrintMonoA3 + PrintMonoA4 + PrintMonoOther
                    + PrintColorA3 + PrintColorA4 + PrintColorOther
                    + CopyMonoA3 + CopyMonoA4 + CopyMonoOther
                    + CopyColorA3 + CopyColorA4 + CopyColorOther
                    + ScanMonoA3 + ScanMonoA4 + ScanMonoOther
                    + ScanColorA3 + ScanColorA4 + ScanColorOther
                    + FaxMonoA3 + FaxMonoA4 + FaxMonoOther
                    + FaxColorA3 + FaxColorA4 + FaxColorOther
                    + PaperCost;
            }
        }
    }
}
