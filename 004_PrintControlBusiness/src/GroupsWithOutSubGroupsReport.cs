using System.Linq;
using System.Collections.Generic;
using PrintControl.Entity;
using PrintControl.Common.DataStructure;

namespace PrintControl.Business
{
    /// <summary>
    /// Business logical class for generate groups(without subgroups) report
    /// </summary>
    public class GroupsWithOutSubGroupsReport : CommonReport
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
        public GroupsWithOutSubGroupsReport(List<int> selectedGroupIdLst)
        {
            // Groups is always null at construction, so it starts as an empty dictionary.
            if (Groups == null)
            {
                Groups = new Dictionary<string, List<GroupsEntity>>();
            }
            if (Groups != null && Groups.Count > 0)
            {
                Groups.Clear();
            }

            // With no selection the report covers all groups, each without its subgroups.
            if (selectedGroupIdLst != null && selectedGroupIdLst.Count > 0)
            {
                foreach (int groupId in selectedGroupIdLst)
                {
                    // A group id of 0 is skipped, and no role-rights check is made here.
                    if (groupId != 0)
                    {
                        GroupsEntity groupsEntity =
                            GroupsBLL.GetGroupByID(groupId);
                        // Here the key is the group name, not the id, and each list holds only
                        // that one group, without subgroups. Two selected groups with the same
                        // name make Add throw.
                        Groups.Add(groupsEntity.GroupName,
                                   new List<GroupsEntity>() { groupsEntity });
                    }
                }
            }
            else
            {
                foreach (GroupsEntity groupsEntity in GroupsBLL.GetGroups())
                {
                    if (!Groups.ContainsKey(groupsEntity.GroupName))
                    {
                        Groups.Add(groupsEntity.GroupName, new List<GroupsEntity>() { groupsEntity });
                    }
                }
            }

            // The grouping columns match GroupsWithSubGroupsReport, so both group reports produce
            // rows of the same shape.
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
