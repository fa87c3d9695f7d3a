using System;
using System.Linq;
using System.Collections.Generic;
using PrintControl.Entity;
using PrintControl.Common.DataStructure;

namespace PrintControl.Business
{
    /// <summary>
    /// Business logical class for generate groups(with subgroups) report
    /// </summary>
    public class GroupsWithSubGroupsReport : CommonReport
    {
        #region Member variables

        /// <summary>
        /// C# dictionary for each selected group with corresponding subgroup list as dictionary.
        /// Dictionary is:
        /// [key1] = [selected_group1], [value1] = [List of subgroups of group1]
        /// [key2] = [selected_group2], [value2] = [List of subgroups of group2]
        /// .........
        /// </summary>
        private Dictionary<string, List<GroupsEntity>> Groups;

        #endregion


        #region Constructor method

        /// <summary>
        /// Constructor for initialize class variable.
        /// </summary>
        public GroupsWithSubGroupsReport(List<int> selectedGroupIdLst,
                                         bool blnIsSysAdmin = true,
                                         List<int> groupIdsWithRoleRights = null)
        {
            // Groups is a new instance field at this point, so it is always null here. It becomes
            // an empty dictionary, and the Clear below never runs.
            if (Groups == null)
            {
                Groups = new Dictionary<string, List<GroupsEntity>>();
            }
            if (Groups != null && Groups.Count > 0)
            {
                Groups.Clear();
            }

            // With a null or empty selection the report covers every group with all its subgroups,
            // and a non-admin sees only the groups that the role rights allow.
            if (selectedGroupIdLst != null && selectedGroupIdLst.Count > 0)
            {
                foreach (int groupId in selectedGroupIdLst)
                {
                    // A group id of 0 is skipped.
                    if (groupId != 0)
                    {
                        // A non-admin caller must pass groupIdsWithRoleRights, because Contains is
                        // called on it directly.
                        if (blnIsSysAdmin ||
                            groupIdsWithRoleRights.Contains(groupId))
                        {
                            GroupsEntity parentGroup =
                                GroupsBLL.GetGroupByID(groupId);
                            // The parent group is stored first in its list, and its subgroups
                            // follow it.
                            List<GroupsEntity> curGroupWithSubGroupList =
                                new List<GroupsEntity>();
                            curGroupWithSubGroupList.Add(parentGroup);
                            List<GroupsEntity> subGroups =
                                GroupsBLL.GetSubGroups(parentGroup);
                            // A non-admin sees only the subgroups that the role rights allow, even
                            // when the parent group itself is allowed.
                            if (!blnIsSysAdmin)
                            {
                                subGroups = subGroups
                                            .Where(p => groupIdsWithRoleRights
                                                       .Contains(p.GroupID)
                                                  )
                                            .ToList();
                            }
                            foreach (GroupsEntity subGroup in subGroups)
                            {
                                curGroupWithSubGroupList.Add(subGroup);
                            }
                            // The key is the group id as text. A duplicate id in the selection
                            // makes Add throw.
                            Groups.Add(groupId.ToString(),
                                       curGroupWithSubGroupList);
                        }
                    }
                }
            }
            else
            {
                Groups = GroupsBLL.GetGroupsWithAllSubGroups();
                if (!blnIsSysAdmin)
                {
                    Groups = Groups
                             .Select(p => new KeyValuePair<string, List<GroupsEntity>>(
                                          p.Key,
                                          p.Value.Where(g => groupIdsWithRoleRights
                                                             .Contains(g.GroupID))
                                                 .ToList()))
                             .Where(p => p.Value.Count > 0)
                             .ToDictionary(p => p.Key, p => p.Value);
                }
            }

            // Rows are grouped per user, log type, colour and paper size. IsFullName decides
            // whether the user's full name or the plain user name is used.
            GroupBy = new List<string>()
                      {  
                          "Pu_UserID", IsFullName ? "Pu_UserFullName" : "Pu_User", 
                          "Pu_LogType", "Pu_Color" , "Pu_PaperSize"
                      };
        }
        #endregion

        #region Member methods



        /// <summary>
        /// Get summary from table printlogs and also table printlogsprv by groupby condition
        /// </summary>
        /// <returns>paging generic list of summary model class</returns>
        public override List<SummaryTyped> GetSummary()
        {
            return PrintLogsDal.GetSumPrintLogs(StartDate, EndDate, PrinterIDs,
                                                Status, JustOutPut, GroupBy, 
                                                Groups, FilterStr);
        }


        #endregion

    }
}
