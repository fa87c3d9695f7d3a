namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// A group in multiple-group mode, with its parent group
    /// </summary>
    public class MultiGroupsItemInfo
    {
        public int GroupID { get; set; }

        public string GroupName { get; set; }

        public string NickGroupName { get; set; }

        /// <summary>
        /// 0 for a root group
        /// </summary>
        public int ParentGroupID { get; set; }

        public string Uda03 { get; set; }
    }
}
