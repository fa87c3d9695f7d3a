namespace PrintControl.Common.DataStructure
{
    using System;

    /// <summary>
    /// A printer group with the id of its server
    /// Serializable: pages keep lists of it in ViewState.
    /// </summary>
    [Serializable]
    public class PrinterGroupsInfo
    {
        public int PrinterGroupID { get; set; }

        public string PrinterGroupName { get; set; }

        public string ServerName { get; set; }

        /// <summary>
        /// 0 when no server has that name
        /// </summary>
        public int ServerID { get; set; }
    }
}
