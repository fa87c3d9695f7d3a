namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// One report row: the totals of one criteria value (group, user, printer, hour, ...)
    /// </summary>
    public class Summary
    {
        public int ID { get; set; }

        public string Criteria { get; set; }

        public decimal TotalBytes { get; set; }

        public int TotalPages { get; set; }

        public int TotalMonoPages { get; set; }

        public int TotalColorPages { get; set; }

        public decimal TotalCost { get; set; }

        public decimal TotalJobs { get; set; }
    }
}
