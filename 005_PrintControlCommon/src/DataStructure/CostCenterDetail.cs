namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// Mono and colour pages or cost of one user, group, cost center and log type (agent report)
    /// </summary>
    public class CostCenterDetail
    {
        public string UserName { get; set; }

        public string UserFullName { get; set; }

        public string GroupName { get; set; }

        public string CostCenter { get; set; }

        public string LogType { get; set; }

        public decimal MonoSum { get; set; }

        public decimal ColorSum { get; set; }

        /// <summary>
        /// Mono + colour
        /// </summary>
        public decimal Total
        {
            get { return MonoSum + ColorSum; }
        }
    }
}
