/*
 * Adds a user group in one of two modes chosen by OptionBLL.EnableMultipleGroup. In multi-group
 * mode the page uses Site.Master and shows a parent list. The new name becomes "parent\child", and
 * the Uda fields record the parent id, level and full name; the parent is marked as having a
 * child. In flat mode the page uses OldSite.Master, hides the list and builds a plain top-level
 * group. The mode is read in PreInit and cached in ViewState on first load, and the list filler,
 * the submit handler and both redirects read that cached copy.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PrintControl.Business;
using PrintControl.Entity;

namespace PrintControl.Web.Group
{
    public partial class GroupAdd : PrintControl.Web.Common.BasePage
    {
        /// <summary>
        /// MasterPageFile can only be set during PreInit, before the master page is applied, so the
        /// mode is checked here on every request.
        /// </summary>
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
                // Caches the mode on first load, so postbacks use the value that was in force when
                // the form was rendered.
                ViewState["enableMultipleGroup"] = OptionBLL.EnableMultipleGroup();
                FillParentGroupList();
            }

            // Set on every request, postbacks included, so the name box keeps focus whenever the
            // page is re-rendered.
            Form.DefaultFocus = txtGroupName.ClientID;
        }

        /// <summary>
        /// In multi-group mode the list is filled from all groups sorted by name. Non-admins see
        /// only the groups whose ids are in RightsInfo.GroupEdit. In flat mode the row is hidden
        /// and the list holds just a blank item with value "0", so the submit handler still has a
        /// selected item.
        /// </summary>
        private void FillParentGroupList()
        {
            if ((bool)ViewState["enableMultipleGroup"])
            {
                divParentGroup.Style.Add(HtmlTextWriterStyle.Display, "block");
                var parentGroups = GroupsBLL.GetGroups().OrderBy(q => q.GroupName).ToList();

                if (!IsSysAdmin)
                {
                    var groupIds = RightsInfo.GroupEdit;
                    parentGroups = parentGroups.Where(p => groupIds.Contains(p.GroupID)).ToList();
                }

                // Anonymous types compare by value, so Distinct drops repeated GroupID/GroupName
                // pairs.
                var result = parentGroups.Select(q => new { q.GroupID, q.GroupName }).Distinct();
                ddlParentGroup.DataSource = result;
                ddlParentGroup.DataTextField = "GroupName";
                ddlParentGroup.DataValueField = "GroupID";

                ddlParentGroup.DataBind();
                if (IsSysAdmin)
                {
                    // Only sysadmins get the blank item with value "0", which creates a top-level
                    // group; other users must pick one of their editable groups as the parent.
                    ddlParentGroup.Items.Insert(0, new ListItem("", "0"));
                }
                ddlParentGroup.SelectedIndex = 0;
            }
            else
            {
                divParentGroup.Style.Add(HtmlTextWriterStyle.Display, "none");
                ddlParentGroup.Items.Insert(0, new ListItem("", "0"));
                ddlParentGroup.SelectedIndex = 0;
            }
        }
        
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            GroupsEntity newGroup = null;

            bool isMultipleGroupEnabled = OptionBLL.EnableMultipleGroup();
            if (isMultipleGroupEnabled)
            {
                // Backslash separates the parent and child parts of the full name, so slashes in
                // the short name are refused with an alert.
                if (txtGroupName.Text.Contains("\\") || txtGroupName.Text.Contains("/"))
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "btnSubmit", string.Format("alert('{0}')", Resources.Common.Msg_Warning_TextFormatWrong), true);
                    return;
                }

                // Example: parent "Sales" and name " East " give "Sales\East"; with the blank
                // parent the result is just "East". The duplicate check below uses this full name.
                string groupName = string.IsNullOrEmpty(ddlParentGroup.SelectedItem.Text) ? txtGroupName.Text.Trim() : ddlParentGroup.SelectedItem.Text + "\\" + txtGroupName.Text.Trim();
                if (GroupsBLL.GetGroupByName(groupName) != null)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "same", "alert('" + Resources.Group.GroupAdd_Same + "')", true);
                    return;
                }

                // Groups created under a parent get "A" in all six audit flags, while top-level
                // groups get "N".
                string isAudit = string.IsNullOrEmpty(ddlParentGroup.SelectedItem.Text) ? "N" : "A";

                newGroup = new GroupsEntity()
                    {
                        GroupName = groupName,
                        GroupType = "USER",
                        GroupDesc = this.txtGroupDesc.Text,
                        AddDate = DateTime.Now,
                        UpdateDate = DateTime.Now,
                        TotalJobs = 0,
                        TotalPages = 0,
                        TotalCost = 0,
                        IsDeleted = "N",
                        IsAudit = isAudit,
                        IsCardAudit = isAudit,
                        IsFollowMe = isAudit,
                        IsClientAudit = isAudit,
                        IsManualAudit = isAudit,
                        IsUniversalDriverUserAudit = isAudit
                    };

                // Uda01 holds the parent id ("0" for top level), Uda02 the short name, Uda03 the
                // level (starting at "1") and Uda05 the full name. Uda04 starts at "0".
                if ((bool)ViewState["enableMultipleGroup"])
                {
                    newGroup.Uda01 = ddlParentGroup.SelectedItem.Value;
                    newGroup.Uda02 = txtGroupName.Text.Trim();
                    newGroup.Uda03 = "1";
                    newGroup.Uda04 = "0";
                    newGroup.Uda05 = newGroup.GroupName;

                    if (string.IsNullOrEmpty(ddlParentGroup.SelectedItem.Text))
                    {
                        // Only top-level groups get ConfigID 2 here; child groups leave ConfigID
                        // unset.
                        newGroup.ConfigID = 2;
                    }

                    if (!string.IsNullOrEmpty(newGroup.Uda01) && newGroup.Uda01 != "0")
                    {
                        GroupsEntity parentGroup = GroupsBLL.GetGroupByID(int.Parse(newGroup.Uda01));
                        if (parentGroup != null)
                        {
                            int udaLastLi = 1;
                            // The level is the parent's Uda03 plus one, e.g. parent "2" gives "3".
                            // If the parent's value is not a number, the child stays at "1".
                            if (int.TryParse(parentGroup.Uda03, out udaLastLi))
                            {
                                newGroup.Uda03 = (udaLastLi + 1).ToString();
                            }

                            // The parent is marked with Uda04 "1" and written back at once, ahead
                            // of saving the child.
                            parentGroup.Uda04 = "1";
                            GroupsBLL.UpdateGroup(parentGroup);
                        }
                    }

                }
            }
            else
            {
                // Flat mode fills ConfigID and the Uda fields the same way as a top-level group in
                // multi-group mode, with every audit flag "N".
                string groupName = this.txtGroupName.Text.Trim();

                if (GroupsBLL.GetGroupByName(groupName) != null)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "same", "alert('" + Resources.Group.GroupAdd_Same + "')", true);
                    return;
                }

                newGroup = new GroupsEntity()
                {
                    GroupName = groupName,
                    GroupType = "USER",
                    GroupDesc = this.txtGroupDesc.Text,
                    AddDate = DateTime.Now,
                    UpdateDate = DateTime.Now,
                    TotalJobs = 0,
                    TotalPages = 0,
                    TotalCost = 0,
                    IsDeleted = "N",
                    ConfigID = 2,
                    Uda01 = "0",
                    Uda02 = groupName,
                    Uda03 = "1",
                    Uda04 = "0",
                    Uda05 = groupName,
                    IsAudit = "N",
                    IsCardAudit = "N",
                    IsFollowMe = "N",
                    IsClientAudit = "N",
                    IsManualAudit = "N",
                    IsUniversalDriverUserAudit = "N"
                };
            }
            // The log entry, holding the full group name and the login name, is written before the
            // group is saved.
            OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_GroupAdd, newGroup.GroupName, LoginUserName));
            GroupsBLL.SaveGroup(newGroup);

            // The cached mode picks the target: the user list in multi-group mode, the group list
            // otherwise.
            if ((bool)ViewState["enableMultipleGroup"])
            {
                Response.Redirect("~/User/UserList.aspx");
            }
            else
            {
                Response.Redirect("~/Group/GroupList.aspx");
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            if ((bool)ViewState["enableMultipleGroup"])
            {
                Response.Redirect("~/User/UserList.aspx");
            }
            else
            {
                Response.Redirect("~/Group/GroupList.aspx");
            }
        }
    }
}
