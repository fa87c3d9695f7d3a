using System;
using System.Collections.Generic;
using System.Linq;

namespace PrintControl.BO
{
    /// <summary>
    /// What a delegated administrator may see and change, built from the RoleRights rows of the
    /// roles given to him (UsersBLL.GetRightsInfoByUser). The site keeps it in the session.
    /// </summary>
    [Serializable]
    public class RightsInfo
    {
        /// <summary>
        /// RoleRights.RightsType codes.
        /// </summary>
        public enum Classes
        {
            /// <summary>
            /// Group rights.
            /// </summary>
            G
        }

        public RightsDetail GroupManager { get; set; }

        public RightsDetail Audit { get; set; }

        public RightsDetail Content { get; set; }

        public RightsDetail Report { get; set; }

        public List<RightsServer> RightsServers { get; set; }

        public List<RightsGroup> RightsGroups { get; set; }

        /// <summary>
        /// Groups the administrator may view (view or edit right).
        /// </summary>
        public List<int> GroupView
        {
            get { return (RightsGroups ?? new List<RightsGroup>()).Where(q => q.RightsDetail != RightsDetail.None).Select(q => q.GroupId).ToList(); }
        }

        /// <summary>
        /// Groups the administrator may edit.
        /// </summary>
        public List<int> GroupEdit
        {
            get { return (RightsGroups ?? new List<RightsGroup>()).Where(q => q.RightsDetail == RightsDetail.Edit).Select(q => q.GroupId).ToList(); }
        }

        public List<int> ServerView
        {
            get { return (RightsServers ?? new List<RightsServer>()).Where(q => q.RightsDetail != RightsDetail.None).Select(q => q.ServerId).ToList(); }
        }

        public List<int> ServerEdit
        {
            get { return (RightsServers ?? new List<RightsServer>()).Where(q => q.RightsDetail == RightsDetail.Edit).Select(q => q.ServerId).ToList(); }
        }

        public List<int> PrinterView
        {
            get { return Printers.Where(q => q.RightsDetail != RightsDetail.None).Select(q => q.PrinterId).ToList(); }
        }

        public List<int> PrinterEdit
        {
            get { return Printers.Where(q => q.RightsDetail == RightsDetail.Edit).Select(q => q.PrinterId).ToList(); }
        }

        private IEnumerable<RightsPrinter> Printers
        {
            get { return (RightsServers ?? new List<RightsServer>()).SelectMany(q => q.RightsPrinters ?? new List<RightsPrinter>()); }
        }
    }

    /// <summary>
    /// One right: none, view or edit (RoleRights.RightsDetail "", "V", "E"). The site reads the
    /// same values under the names NoAccess, null_Rights and view_Only.
    /// </summary>
    public enum RightsDetail
    {
        None = 0,
        View = 1,
        Edit = 2,
        NoAccess = None,
        null_Rights = None,
        view_Only = View
    }

    [Serializable]
    public class RightsServer
    {
        public int ServerId { get; set; }

        public RightsDetail RightsDetail { get; set; }

        public List<RightsPrinter> RightsPrinters { get; set; }
    }

    [Serializable]
    public class RightsPrinter
    {
        public int PrinterId { get; set; }

        public RightsDetail RightsDetail { get; set; }
    }

    [Serializable]
    public class RightsGroup
    {
        public int GroupId { get; set; }

        public RightsDetail RightsDetail { get; set; }
    }
}
