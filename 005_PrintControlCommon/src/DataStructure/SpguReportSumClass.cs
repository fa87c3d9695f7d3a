namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// One row of a summary report file (ReportSummary/*.xml): a user, group, server or printer
    /// with its totals and the server that wrote it
    /// </summary>
    public class SpguReportSumClass
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public int TotalPages { get; set; }

        public decimal TotalCost { get; set; }

        public int TotalJobs { get; set; }

        public string FromServerIP { get; set; }
    }
}
