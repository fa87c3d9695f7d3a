namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// Pages or cost of one cost center per log type (agent report)
    /// </summary>
    public class CostCenterSummary
    {
        public string CostCenter { get; set; }

        public decimal PrintSum { get; set; }

        public decimal CopySum { get; set; }

        public decimal ScanSum { get; set; }

        public decimal FaxSum { get; set; }

        /// <summary>
        /// Print + copy + scan + fax
        /// </summary>
        public decimal Total
        {
            get { return PrintSum + CopySum + ScanSum + FaxSum; }
        }
    }
}
