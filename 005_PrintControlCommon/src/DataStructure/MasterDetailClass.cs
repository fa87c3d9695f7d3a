namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// One master or detail row of the master/detail report
    /// </summary>
    public class MasterDetailClass
    {
        public string Key { get; set; }

        public string Name { get; set; }

        public int TotalPages { get; set; }

        public int TotalMonoPages { get; set; }

        public int TotalColorPages { get; set; }

        public decimal TotalCost { get; set; }

        public int TotalJobs { get; set; }
    }
}
