/*
 * Shows and edits the properties of one group, chosen by the groupID query-string value. On the
 * first request, FillGroupInfo loads the group and fills the page: name, usage links, audit
 * dropdowns, quota and the embedded property controls. In single-group mode it can first reassign
 * and save the group's ConfigID. It keeps the group ID in ViewState for the save postback. The
 * multiple-group option selects the master page, shows the parent-group picker and adds an "A"
 * choice to each audit dropdown for non-main groups. btnSave_Click reloads the group, builds its
 * full name as parent name plus backslash plus the typed name, and rejects duplicate names. When
 * the parent changes, it updates the old and new parent records and then the child groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Group
{
    public partial class GroupProp : BasePage
    {
        /// <summary>
        /// Reads the option once per page and caches it in ViewState, so later postbacks of the
        /// same page reuse the first value instead of querying OptionBLL again.
        /// </summary>
        private bool EnableMultipleGroup
        {
            get
            {
                if (ViewState["EnableMultipleGroup"] == null)
                {
                    ViewState["EnableMultipleGroup"] = OptionBLL.EnableMultipleGroup();
                    return (Boolean)ViewState["EnableMultipleGroup"];
                }
                else
                {
                    return (Boolean)ViewState["EnableMultipleGroup"];
                }
            }
        }

        /// <summary>
        /// The master page can only be chosen in PreInit, before ViewState is loaded, so this reads
        /// the option directly rather than through the cached property.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                Page.MasterPageFile = "~/OldSite.Master";
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are filled only on the first request; on postbacks they keep their posted
            // and ViewState values. Without a groupID nothing is filled, and a non-numeric groupID
            // makes int.Parse throw.
            if (!IsPostBack)
            {
                string strGroupId = Request.QueryString["groupID"];
                if (!String.IsNullOrEmpty(strGroupId))
                {
                    FillGroupInfo(int.Parse(strGroupId));
                }

                //show message when save success
                string result = Request.QueryString["result"];
                // Any non-empty value shows the message; for example, result=1 and result=x both
                // do.
                if (!String.IsNullOrEmpty(result))
                {
                    lblMsg.Text = Resources.Common.Msg_Save_Success;
                }

            }

            // Row visibility is recomputed on every request, including postbacks, from the
            // registration flags, which are compared with "Y".
            divAudit.Visible = ProductInfo.RegInfo.IsManualAudit == "Y";
            divFollowMe.Visible = ProductInfo.RegInfo.IsFollowMe == "Y";
            divCardAudit.Visible = ProductInfo.RegInfo.IsCard == "Y";
            divClientAudit.Visible = (ProductInfo.RegInfo.IsClient == "Y") && WebUtility.EnableClient();
            divUniversalDriverUserAudit.Visible = WebUtility.EnableUniversalDriverUserAudit();
            // For professional registrations, the client row depends only on EnableClient and
            // overrides the check above. For example, IsClient "N" with EnableClient true still
            // shows the row.
            if (ProductInfo.RegInfo.IsProfessional == "Y")
            {
                divClientAudit.Visible = WebUtility.EnableClient();
            }

        }

        /// <summary>
        /// Returns true only when a quota config with this ID can be loaded.
        /// </summary>
        private bool CheckConfig(int curConfigId)
        {
            ConfigQuotaEntity curConfig = ConfigsBLL.GetConfigQuotaByConfigID(curConfigId);
            if (curConfig == null)
            {
                return false;
            }

            return true;
        }

        private void FillGroupInfo(int groupID)
        {

            //get the entity information by the given role id
            GroupsEntity curGroup = GroupsBLL.GetGroupByID(groupID);
            // btnSave_Click reads this value to know which group to reload and save.
            ViewState["groupID"] = groupID;

            // In single-group mode, a ConfigID of 0, or one whose quota config cannot be found, is
            // replaced and saved immediately. The change therefore happens just by viewing the
            // page, before any Save.
            if (EnableMultipleGroup == false && curGroup.ConfigID == 0)
            {
                //Default config is 2
                curGroup.ConfigID = 2;
                GroupsBLL.SaveGroup(curGroup);
            }
            else if (EnableMultipleGroup == false)
            {
                bool configExists = CheckConfig(curGroup.ConfigID);
                if (configExists == false)
                {
                    //Default config is 2
                    curGroup.ConfigID = 2;
                    GroupsBLL.SaveGroup(curGroup);
                }
            }

            // In multi-group mode the parent row is hidden only when Uda01 is exactly "0"; an
            // empty Uda01 still shows it.
            if (EnableMultipleGroup)
            {
                FillParentGroupList(curGroup);

                //Not Main Group
                if (curGroup.Uda01 == "0")
                {
                    divParentGroup.Visible = false;
                }
                else
                {
                    divParentGroup.Visible = true;
                }
            }
            else
            {

                divParentGroup.Visible = EnableMultipleGroup;
            }

            // Multi-group mode shows Uda02, the last segment that btnSave_Click stores. For
            // example, GroupName "Sales\East" is shown as "East".
            txtGroupName.Text = EnableMultipleGroup ? curGroup.Uda02 : curGroup.GroupName;
            //actived users
            hylTotalUsers.Text = GroupsBLL.GetUserCountByGroupID(groupID).ToString();
            //print jobs
            hylTotalJobs.Text = Convert.ToInt32(curGroup.TotalJobs).ToString();
            // All three usage links open the same print log report filtered by this group.
            hylTotalJobs.NavigateUrl = "~/Report/PrintLogReport.aspx?groupID=" + groupID;

            //print pages
            hylTotalPages.Text = Convert.ToInt32(curGroup.TotalPages).ToString();
            hylTotalPages.NavigateUrl = "~/Report/PrintLogReport.aspx?groupID=" + groupID;

            //total cost
            hylTotalCost.Text = WebUtility.GetCurrency() + curGroup.TotalCost.ToString("F3");
            hylTotalCost.NavigateUrl = "~/Report/PrintLogReport.aspx?groupID=" + groupID;

            // This condition marks a group whose Uda01 holds a parent ID, neither empty nor "0".
            // Only such groups get the extra "A" choice, and it is inserted at the top of each
            // dropdown.
            if (EnableMultipleGroup == true && string.IsNullOrEmpty(curGroup.Uda01) == false && (curGroup.Uda01 != "0"))
            {

                // The FindByValue checks keep "A" from being inserted a second time if the
                // dropdowns already contain it.
                if (ddlAudit.Items.FindByValue("A") == null)
                {
                    ListItem item = new ListItem(Resources.Common.Audit_A, "A");
                    ddlAudit.Items.Insert(0, item);
                }

                if (ddlCard.Items.FindByValue("A") == null)
                {
                    ListItem itemCard = new ListItem(Resources.Common.Audit_A, "A");
                    ddlCard.Items.Insert(0, itemCard);
                }
                if (ddlClient.Items.FindByValue("A") == null)
                {
                    ListItem itemClient = new ListItem(Resources.Common.Audit_A, "A");
                    ddlClient.Items.Insert(0, itemClient);
                }
                if (ddlFollowMe.Items.FindByValue("A") == null)
                {
                    ListItem itemFollowMe = new ListItem(Resources.Common.Audit_A, "A");
                    ddlFollowMe.Items.Insert(0, itemFollowMe);
                }
                if (ddlUniversalDriverUserAudit.Items.FindByValue("A") == null)
                {
                    ddlUniversalDriverUserAudit.Items.Insert(0, new ListItem(Resources.Common.Audit_A, "A"));
                }
                // Any stored value other than "Y" or "N" selects "A"; for example, a null IsAudit
                // shows "A".
                ddlAudit.SelectedValue = (curGroup.IsAudit != "Y" && curGroup.IsAudit != "N") ? "A" : curGroup.IsAudit;
                ddlCard.SelectedValue = (curGroup.IsCardAudit != "Y" && curGroup.IsCardAudit != "N") ? "A" : curGroup.IsCardAudit;
                ddlClient.SelectedValue = (curGroup.IsClientAudit != "Y" && curGroup.IsClientAudit != "N") ? "A" : curGroup.IsClientAudit;
                ddlFollowMe.SelectedValue = (curGroup.IsFollowMe != "Y" && curGroup.IsFollowMe != "N") ? "A" : curGroup.IsFollowMe;
                ddlUniversalDriverUserAudit.SelectedValue = (curGroup.IsUniversalDriverUserAudit != "Y" && curGroup.IsUniversalDriverUserAudit != "N") ? "A" : curGroup.IsUniversalDriverUserAudit;
            }
            else
            {
                //manual audit
                ddlAudit.SelectedValue = curGroup.IsAudit == "Y" ? "Y" : "N";

                //card audit.
                ddlCard.SelectedValue = curGroup.IsCardAudit == "Y" ? "Y" : "N";

                //client audit
                ddlClient.SelectedValue = curGroup.IsClientAudit == "Y" ? "Y" : "N";

                //followme
                ddlFollowMe.SelectedValue = curGroup.IsFollowMe == "Y" ? "Y" : "N";

                //UniversalDriverUserAudit
                ddlUniversalDriverUserAudit.SelectedValue = curGroup.IsUniversalDriverUserAudit == "Y" ? "Y" : "N";
            }


            //group description
            txtDesc.Text = curGroup.GroupDesc;
            hylTotalUsers.NavigateUrl = "~/User/UserList.aspx?groupID=" + groupID;

            txtDesc.Text = curGroup.GroupDesc;
            hylTotalUsers.NavigateUrl = "~/User/UserList.aspx?groupID=" + groupID;


            //User Type
            ConfigQuotaEntity curConfig = null;
            //Not the main group
            if (EnableMultipleGroup == true && string.IsNullOrEmpty(curGroup.Uda01) == false && (curGroup.Uda01 != "0"))
            {
                //1.get the config's quota limit by configid
                curConfig = ConfigsBLL.GetConfigQuotaByConfigID(curGroup.ConfigID);
                //2 if exists , return it, if not exists must get the parent maingroup's configid
                if (curConfig == null)
                {
                    // A subgroup without its own quota config falls back to
                    // GetNotNullQuotaConfigEntity, called with the parent ID parsed from Uda01.
                    curConfig = ConfigsBLL.GetNotNullQuotaConfigEntity(Convert.ToInt32(curGroup.Uda01));
                }
            }
            else
            {
                if (EnableMultipleGroup == true)
                {
                    // A main group uses only its own config, so curConfig stays null when that
                    // config is missing and the quota label is left unset.
                    if (string.IsNullOrEmpty(curGroup.Uda01) || (curGroup.Uda01 == "0"))
                    {
                        curConfig = ConfigsBLL.GetConfigQuotaByConfigID(curGroup.ConfigID);
                    }
                }

                if (EnableMultipleGroup == false)
                {
                    // This replacement of 0 is only in memory; the group is saved below only when
                    // the config lookup returns null.
                    if (curGroup.ConfigID == 0)
                    {
                        curGroup.ConfigID = 2; //Default config is 2
                    }
                    curConfig = ConfigsBLL.GetConfigQuotaByConfigID(curGroup.ConfigID);
                    if (curConfig == null)
                    {
                        curGroup.ConfigID = 2; //Default config is 2
                        GroupsBLL.SaveGroup(curGroup);
                        curConfig = ConfigsBLL.GetConfigQuotaByConfigID(curGroup.ConfigID);
                    }
                }
            }
            // When no config was found, lblQuota keeps its markup text.
            if (curConfig != null)
            {
                lblQuota.Text = WebUtility.GetCurrency() + curConfig.QuotaValue.ToString("F3");
            }

            //sets the properties ,used to filltemplate
            this.propFileType.ObjectID = this.propMFP.ObjectID = this.propQuota.ObjectID = this.propPrinter.ObjectID = this.propTime.ObjectID = curGroup.GroupID;
            this.propFileType.ObjectType = this.propMFP.ObjectType = this.propQuota.ObjectType = this.propPrinter.ObjectType = this.propTime.ObjectType = "G";

            // The template bar receives the ConfigID after any reassignment above, so it sees the
            // same value that may have just been saved.
            this.tempBar.ConfigID = curGroup.ConfigID;
            this.tempBar.ConfigType = "G";
            this.tempBar.ObjectID = curGroup.GroupID;
            // System admins skip this block, so the property controls keep their own Edit default.
            // Other users can edit only when this group's ID is in RightsInfo.GroupEdit; otherwise
            // Save is disabled and the template bar is hidden.
            if (!IsSysAdmin)
            {
                //not admin

                //is admin of this group
                bool isAdmin = RightsInfo.GroupEdit.Contains(groupID);

                //disable the edit function
                this.propFileType.Edit = propMFP.Edit = this.propQuota.Edit = this.propPrinter.Edit = this.propTime.Edit = isAdmin;


                if (!isAdmin)
                {
                    btnSave.Enabled = false;
                    tempBar.Visible = false;
                }
            }
        }

        /// <summary>
        /// Fills the parent dropdown with every group except this group and its subgroups, so a
        /// group cannot be made its own parent or its descendant's child.
        /// </summary>
        private void FillParentGroupList(GroupsEntity group)
        {
            List<GroupsEntity> allGroup = GroupsBLL.GetGroups();

            IEnumerable<int> ids = from q in GroupsBLL.GetSubGroups(@group) select q.GroupID;
            // The loop runs backwards so RemoveAt does not shift items that are still to be
            // checked.
            for (int i = allGroup.Count - 1; i >= 0; i--)
            {
                if (ids.Contains(allGroup[i].GroupID) || allGroup[i].GroupID == group.GroupID)
                {
                    allGroup.RemoveAt(i);
                }

            }

            // Non-admins see only groups in RightsInfo.GroupView, and the dropdown is disabled, so
            // they cannot change the parent.
            if (!IsSysAdmin)
            {
                var groupIds = this.RightsInfo.GroupView;
                allGroup = (from p in allGroup where groupIds.Contains(p.GroupID) select p).ToList();
                ddlParentGroup.Enabled = false;
            }


            // Distinct on anonymous objects compares GroupID and GroupName by value, which removes
            // repeated pairs.
            ddlParentGroup.DataSource = (from q in allGroup
                                         select new
                                         {
                                             GroupID = q.GroupID,
                                             GroupName = q.GroupName
                                         }).Distinct();
            ddlParentGroup.DataTextField = "GroupName";
            ddlParentGroup.DataValueField = "GroupID";
            ddlParentGroup.DataBind();
            // The blank item with value "0" stands for no parent; btnSave_Click treats its empty
            // text as a top-level name.
            ddlParentGroup.Items.Insert(0, new ListItem("", "0"));

            // An empty Uda01 is mapped to "0", so the blank item is selected.
            string parentId = String.IsNullOrEmpty(group.Uda01) ? "0" : group.Uda01;
            ddlParentGroup.SelectedValue = parentId;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The option and the group are re-read here instead of coming from the cached property
            // or the form. Only fields taken from the form change; totals and other columns keep
            // their stored values.
            bool enableMultipleGroup = OptionBLL.EnableMultipleGroup();
            GroupsEntity curGroup = GroupsBLL.GetGroupByID(Convert.ToInt32(this.ViewState["groupID"]));
            // In single-group mode, a ConfigID of 0 becomes 2 and is persisted by the UpdateGroup
            // call below.
            if (enableMultipleGroup == false && curGroup.ConfigID == 0)
            {
                //Default config is 2
                curGroup.ConfigID = 2;
            }

            // With no parent, or the blank "0" item, the name is just the trimmed text. Otherwise
            // the parent's full name is prefixed: parent "Corp\Sales" plus typed " East " gives
            // "Corp\Sales\East".
            if (ddlParentGroup.SelectedItem == null ||
                string.IsNullOrEmpty(ddlParentGroup.SelectedItem.Text)
                )
            {
                curGroup.GroupName = txtGroupName.Text.Trim();
            }
            else
            {
                curGroup.GroupName = ddlParentGroup.SelectedItem.Text + "\\" + txtGroupName.Text.Trim();
            }

            //Check whether same group exists
            GroupsEntity existGroup = GroupsBLL.GetGroupByName(curGroup.GroupName);
            // Finding the same ID lets a group be resaved under its unchanged name. A clash with
            // another group shows an alert and saves nothing.
            if (existGroup != null && existGroup.GroupID != curGroup.GroupID)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "same", "alert('" + Resources.Group.GroupAdd_Same + "')", true);
                return;
            }

            curGroup.GroupDesc = txtDesc.Text;

            //manul audit
            curGroup.IsAudit = ddlAudit.SelectedValue;

            //card audit
            curGroup.IsCardAudit = ddlCard.SelectedValue;

            //client audit
            curGroup.IsClientAudit = ddlClient.SelectedValue;

            //universal driver user audit
            curGroup.IsUniversalDriverUserAudit = ddlUniversalDriverUserAudit.SelectedValue;

            //followme
            curGroup.IsFollowMe = ddlFollowMe.SelectedValue;

            // Uda05 keeps the full path, and Uda02 gets the text after the last backslash;
            // "Corp\Sales\East" gives "East".
            curGroup.Uda05 = curGroup.GroupName;
            if (curGroup.GroupName.Contains("\\"))
            {
                curGroup.Uda02 = curGroup.GroupName.Substring(curGroup.GroupName.LastIndexOf("\\") + 1, curGroup.GroupName.Length - curGroup.GroupName.LastIndexOf("\\") - 1);
            }
            else
            {
                curGroup.Uda02 = txtGroupName.Text.Trim();
            }

            // The old value is captured before Uda01 is overwritten, because the old parent must
            // be updated below. A stored "" against the selected "0" also counts as a change.
            string oldParentId = curGroup.Uda01;
            if (ddlParentGroup.SelectedItem != null && oldParentId != ddlParentGroup.SelectedItem.Value)
            {
                curGroup.Uda01 = ddlParentGroup.SelectedItem.Value;

                //update new parent group's Uda03 and Uda04

                GroupsEntity parentGroup = GroupsBLL.GetGroupByID(int.Parse(curGroup.Uda01));
                // The moved group's Uda03 becomes the parent's Uda03 plus one, for example "2"
                // becomes "3". When the parent's value is not numeric, the group keeps its old
                // Uda03. The new parent's Uda04 is set to "1".
                if (parentGroup != null)
                {
                    int oldSonNum = 1;
                    if (int.TryParse(parentGroup.Uda03, out oldSonNum))
                    {
                        curGroup.Uda03 = (oldSonNum + 1).ToString();
                    }
                    parentGroup.Uda04 = "1";
                    GroupsBLL.UpdateGroup(parentGroup);
                }

                //update old parent group's uda04
                if (!string.IsNullOrEmpty(oldParentId) && oldParentId != "0")
                {
                    GroupsEntity oldParentGroup = GroupsBLL.GetGroupByID(int.Parse(oldParentId));
                    List<GroupsEntity> oldSonGroupsList = GroupsBLL.GetGroupsByParentGroup(oldParentGroup);
                    // The child list is read before curGroup is saved, so it still contains this
                    // group. A count of 1 or less means it was the old parent's only child, and
                    // the old parent's Uda04 becomes "0".
                    if (oldSonGroupsList.Count <= 1)
                    {
                        oldParentGroup.Uda04 = "0";
                        GroupsBLL.UpdateGroup(oldParentGroup);
                    }
                }
            }

            // Only the four dropdowns listed are checked; the universal-driver choice and "A" do
            // not count. For example, all "A" gives "N".
            if (ddlAudit.SelectedValue == "Y" || ddlCard.SelectedValue == "Y" || ddlClient.SelectedValue == "Y" || ddlFollowMe.SelectedValue == "Y")
            {
                curGroup.IsManualAudit = "Y";
            }
            else
            {
                curGroup.IsManualAudit = "N";
            }

            //SysLog
            OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_GroupUpdate, curGroup.GroupName, this.LoginUserName));

            GroupsBLL.UpdateGroup(curGroup);

            //update child group 's parentgroup name
            if (ddlParentGroup.SelectedItem != null && oldParentId != ddlParentGroup.SelectedItem.Value)
            {
                // Runs only when the parent changed, and only after curGroup has been saved with
                // its new name and Uda01.
                GroupsBLL.RecursionChangeSonName(curGroup);
            }

            ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
        }
    }
}
