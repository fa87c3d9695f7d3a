namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// A user together with one of the agents who may release that user's jobs
    /// </summary>
    public class UserAgentsData
    {
        public int AgentId { get; set; }

        public int UserId { get; set; }

        public int AgentUserId { get; set; }

        public string UserName { get; set; }

        public string UserFullName { get; set; }

        public string UserCardId { get; set; }

        public string AgentName { get; set; }

        public string AgentFullName { get; set; }

        public string AgentCardId { get; set; }
    }
}
