namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// One report row grouped by main item, sub item, log type, colour and paper size
    /// </summary>
    public class SummaryTyped
    {
        public string MainID { get; set; }

        public string MainName { get; set; }

        public int SubID { get; set; }

        public string SubName { get; set; }

        public string LogType { get; set; }

        public string Color { get; set; }

        public string PaperSize { get; set; }

        public decimal TotalPages { get; set; }

        public decimal TotalCost { get; set; }

        public int TotalMonoPages { get; set; }

        public int TotalColorPages { get; set; }

        public decimal TotalJobs { get; set; }

        public decimal MonoCost { get; set; }

        public decimal ColorCost { get; set; }

        public decimal PaperCost { get; set; }
    }
}
