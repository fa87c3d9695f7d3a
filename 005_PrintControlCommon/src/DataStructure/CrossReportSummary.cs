namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// One cell row of the cross-tab report: a name and its totals for one date column
    /// </summary>
    public class CrossReportSummary
    {
        public int ID { get; set; }

        public string CrDate { get; set; }

        public string Name { get; set; }

        public int TotalPages { get; set; }

        public decimal TotalCost { get; set; }

        public decimal TotalJobs { get; set; }
    }
}
