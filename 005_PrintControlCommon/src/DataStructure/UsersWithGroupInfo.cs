namespace PrintControl.Common.DataStructure
{
    using System;

    /// <summary>
    /// A user with the name of the group the user belongs to
    /// Serializable: pages keep lists of it in ViewState.
    /// </summary>
    [Serializable]
    public class UsersWithGroupInfo
    {
        public int UserID { get; set; }

        public string UserName { get; set; }

        public string UserFullName { get; set; }

        public string CardID { get; set; }

        public string MFPLoginID { get; set; }

        public decimal CurrentQuota { get; set; }

        public decimal TotalJobs { get; set; }

        public decimal TotalPages { get; set; }

        public decimal TotalCost { get; set; }

        public int GroupID { get; set; }

        public string GroupName { get; set; }

        public string ClientLanguage { get; set; }
    }
}
