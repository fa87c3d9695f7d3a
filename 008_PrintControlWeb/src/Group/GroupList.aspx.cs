using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;

namespace PrintControl.Web.Group
{
    /// <summary>
    /// The group list: each group with its parent, its number of users and its print totals,
    /// linking to its GroupProp page.
    /// </summary>
    public partial class GroupList : PrintControl.Web.Common.BasePage
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                FillGroupList();
                btnDelete.OnClientClick = string.Format("javascript:return confirm('{0}');", Resources.Common.Msg_Confirm);
            }
        }

        /// <summary>
        /// Lists the groups by name; a non-system administrator sees only the groups he may view.
        /// The parent is the group whose GroupID is in Uda01 ("0", none, for a root group).
        /// </summary>
        private void FillGroupList()
        {
            List<GroupsEntity> groups = GroupsBLL.GetGroups();
            gvGroups.DataSource = from q in GroupsBLL.GetGroupsWithUserCount()
                                  join g in groups on q.GroupID equals g.GroupID
                                  join p in groups on g.Uda01 equals p.GroupID.ToString() into parents
                                  from p in parents.DefaultIfEmpty()
                                  where IsSysAdmin || RightsInfo.GroupView.Contains(q.GroupID)
                                  orderby q.GroupName
                                  select new { q.GroupID, q.GroupName, ParentGroupName = p == null ? string.Empty : p.GroupName, q.TotalUser, q.TotalJobs, q.TotalPages, q.TotalCost };
            gvGroups.DataBind();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Group/GroupAdd.aspx");
        }

        /// <summary>
        /// Deletes the ticked groups with their subgroups, users and own configs; a non-system
        /// administrator deletes only the groups he may edit.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            List<int> groupIds = new List<int>();
            foreach (GridViewRow row in gvGroups.Rows)
            {
                if (((CheckBox)row.FindControl("chkSelect")).Checked)
                {
                    groupIds.Add(int.Parse(((HiddenField)row.FindControl("hfGroupID")).Value));
                }
            }
            groupIds = groupIds.Where(id => IsSysAdmin || RightsInfo.GroupEdit.Contains(id)).ToList();

            if (groupIds.Count == 0)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "btnDelete", string.Format("alert('{0}')", Resources.Common.Msg_Delete_AtLeastOneGroup), true);
                return;
            }

            foreach (int groupId in groupIds)
            {
                GroupsEntity group = GroupsBLL.GetGroupByID(groupId);
                if (group != null)
                {
                    OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_GroupDelete, group.GroupName, LoginUserName));
                    GroupsBLL.RecursionDeleteGroups(group);
                }
            }
            GroupsBLL.DeleteGroups(groupIds);

            FillGroupList();
        }
    }
}
