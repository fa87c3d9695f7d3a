namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// A group with the number of its users and its totals
    /// </summary>
    public class GroupsWithUserCount
    {
        public int GroupID { get; set; }

        public string GroupName { get; set; }

        public int TotalUser { get; set; }

        public decimal TotalJobs { get; set; }

        public decimal TotalPages { get; set; }

        public decimal TotalCost { get; set; }
    }
}
