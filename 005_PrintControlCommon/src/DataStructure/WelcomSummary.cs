namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// Totals shown on the welcome page
    /// </summary>
    public class WelcomSummary
    {
        public int TotalPages { get; set; }

        public decimal TotalCost { get; set; }

        public decimal TotalJobs { get; set; }
    }
}
