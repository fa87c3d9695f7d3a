/*
 * Edits which users are allowed or denied on an object or template: a default allow-or-deny choice
 * plus a list of exception users. The list lives in ViewState["users"] between postbacks, and
 * adding, deleting and the search popup change only that copy. Nothing reaches storage until
 * btnSave_Click hands the list to ConfigsBLL.SaveConfigUser. Ticked rows are tracked as user-id
 * lists in ViewState, SelectIds for the main grid and SelectFilterIds for the search grid, so
 * ticks survive paging, and the RowDataBound handlers re-tick rows from them. Page_Load reads
 * ObjectType, ObjectID and IsTemplateSetting once, on the first request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Entity;
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Common;

namespace PrintControl.Web.Control
{
    /// <summary>
    /// The users allowed or denied on a server or printer (or in a server/printer template):
    /// allow or deny everyone by default, except the users in the list.
    /// </summary>
    public partial class PropUsers : System.Web.UI.UserControl
    {
        public int ConfigID
        {
            get
            {
                if (ViewState["configID"] != null)
                {
                    return Convert.ToInt32(ViewState["configID"]);
                }
                return 0;
            }
            set
            {
                ViewState["configID"] = value;
            }
        }

        public int ObjectID
        {
            get
            {
                if (ViewState["objectID"] != null)
                {
                    return Convert.ToInt32(ViewState["objectID"]);
                }
                return 0;
            }
            set
            {
                ViewState["objectID"] = value;
            }
        }

        public string ObjectType
        {
            get
            {
                if (ViewState["objectType"] != null)
                {
                    return Convert.ToString(ViewState["objectType"]);
                }
                return string.Empty;
            }
            set
            {
                ViewState["objectType"] = value;
            }
        }

        public bool IsTemplateSetting
        {
            get
            {
                return ViewState["isTemplate"] != null && Convert.ToBoolean(ViewState["isTemplate"]);
            }
            set
            {
                ViewState["isTemplate"] = value;
            }
        }

        /// <summary>
        /// When unset, the getter returns a new empty list that is not stored, so a caller that
        /// adds to it must assign it back, as chkSelect_CheckedChanged does.
        /// </summary>
        private List<int> SelectIds
        {
            get
            {
                if (ViewState["SelectIds"] != null)
                {
                    return (List<int>)ViewState["SelectIds"];
                }
                return new List<int>();
            }
            set
            {
                ViewState["SelectIds"] = value;
            }
        }

        /// <summary>
        /// Same pattern as SelectIds, but for the search grid; every search clears it.
        /// </summary>
        private List<int> SelectFilterIds
        {
            get
            {
                if (ViewState["SelectFilterIds"] != null)
                {
                    return (List<int>)ViewState["SelectFilterIds"];
                }
                return new List<int>();
            }
            set
            {
                ViewState["SelectFilterIds"] = value;
            }
        }

        public bool Edit
        {
            set
            {
                btnSave.Enabled = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }

            // Stays 0 for a template, so a template without its own section falls back to config
            // 0.
            int ix = 0;

            if (!IsTemplateSetting)
            {
                // Gives the object's own config id and passes a fallback id back through ix.
                ConfigID = ConfigsBLL.GetConfigID(ObjectType, ObjectID, out ix);
            }

            // A printer without a user section of its own shows its server's (ix), marked as
            // inherited when the server has one.
            ConfigUserEntity configUser = ConfigsBLL.GetConfigUserByConfigID(ConfigID);
            if (configUser == null)
            {
                ConfigID = ix;
                configUser = ConfigsBLL.GetConfigUserByConfigID(ConfigID);
                // Inherit is ticked only when the fallback config has a user section; otherwise
                // the box stays clear and Allow is chosen below.
                chkInherit.Checked = configUser != null;
            }
            else
            {
                ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(ConfigID);
                if (config == null)
                {
                    ConfigID = ix;
                    config = ConfigsBLL.GetConfigByConfigID(ConfigID);
                }
                // Only a template config shows its name, formatted into the Prop_Template
                // resource.
                if (config != null && config.IsTemplate == "Y")
                {
                    lblTemplateName.Text = string.Format(Resources.Control.Prop_Template, config.ConfigName);
                }
            }

            // With no user section anywhere up the chain, everyone is allowed.
            radioAllow.Checked = configUser == null || configUser.AllowOrDenyAllUser == "A";
            // The radios are kept opposite, so exactly one is on.
            radioDeny.Checked = !radioAllow.Checked;

            // After a fallback, ConfigID is the ix config, so the list shown is that config's
            // list.
            gvUsers.DataSource = ConfigsBLL.GetConfigUserItemsByConfigId(ConfigID);
            gvUsers.DataBind();
            // Keeps the bound list; later handlers cast it back to List<UsersWithGroupInfo> and
            // edit it instead of querying again.
            ViewState["users"] = gvUsers.DataSource;

            ddlGroups.DataTextField = "GroupName";
            ddlGroups.DataValueField = "GroupID";
            ddlGroups.DataSource = GroupsBLL.GetGroups();
            ddlGroups.DataBind();

            // "0" stands for every group in the search.
            ddlGroups.Items.Insert(0, new ListItem("", "0"));

            // Only a printer inherits (from its server), and never while editing a template.
            chkInherit.Visible = ObjectType == "P" && !IsTemplateSetting;
            // Runs after visibility and the inherit tick are final, so the controls start locked
            // or unlocked to match.
            InheritSetting();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            pnlUsers.Visible = true;
            // Searches at once with the current text and group, so the popup opens with fresh
            // results and no ticks.
            btnSearch_Click(null, null);
            Page.Form.DefaultFocus = txtUserName.ClientID;
        }

        protected void btnClose_Click(object sender, ImageClickEventArgs e)
        {
            // Only hides the panel; the results and their ticks stay in ViewState until the next
            // search.
            pnlUsers.Visible = false;
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            List<UsersWithGroupInfo> ls = (List<UsersWithGroupInfo>)ViewState["users"];
            List<int> userIDs = SelectIds;
            // Drops every ticked user, on any page, because SelectIds holds ids and not rows.
            // Example: a list of 4, 7 and 9 with 7 and 9 ticked leaves only 4.
            var result = ls.Where(q =>
            {
                return !userIDs.Contains(q.UserID);
            });
            gvUsers.DataSource = result.ToList();
            gvUsers.DataBind();
            ViewState["users"] = gvUsers.DataSource;

            // Cleared because the removed ids no longer have rows.
            SelectIds = new List<int>();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            ConfigUserEntity configUser = new ConfigUserEntity()
            {
                AllowOrDenyAllUser = radioAllow.Checked ? "A" : "D",
                ConfigID = ConfigID
            };

            // Saves the edited ViewState list rather than a fresh read, so unsaved adds and
            // deletes are committed here.
            List<UsersWithGroupInfo> ls = (List<UsersWithGroupInfo>)ViewState["users"];

            ConfigsBLL.SaveConfigUser(configUser, ls, ObjectType, ObjectID, chkInherit.Checked, IsTemplateSetting);

            // Reloads the same URL, adding the success flag only when it is not already there.
            Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success") ? "" : "&result=success"));
        }

        /// <summary>
        /// Lists the users not yet in the list whose name contains the text, in the chosen group
        /// (with its sub-groups in multiple-group mode). With no text and every group, the list
        /// stays empty.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // A new result set starts with no ticks, so ids ticked in an earlier search cannot be
            // added from it.
            SelectFilterIds = new List<int>();

            List<UsersWithGroupInfo> users = (List<UsersWithGroupInfo>)ViewState["users"];
            // Passes the current list so users already in it are left out; the blank item's "0"
            // means every group.
            gvFilterUsers.DataSource = UsersBLL.GetUsersWithOutCurrent(users, txtUserName.Text.Trim(), ddlGroups.SelectedValue);
            gvFilterUsers.DataBind();
            ViewState["allUsers"] = gvFilterUsers.DataSource;

            Page.Form.DefaultFocus = txtUserName.ClientID;
        }

        protected void btnAddUser_Click(object sender, EventArgs e)
        {
            List<int> userIDs = SelectFilterIds;
            List<UsersWithGroupInfo> allUsers = (List<UsersWithGroupInfo>)ViewState["allUsers"];
            List<UsersWithGroupInfo> users = (List<UsersWithGroupInfo>)ViewState["users"];

            // Only users ticked in the last result set are added, and an id already in the list is
            // skipped, so repeated adds never create duplicates.
            foreach (UsersWithGroupInfo user in allUsers.Where(q => userIDs.Contains(q.UserID)))
            {
                if (!users.Select(q => q.UserID).Contains(user.UserID))
                {
                    users.Add(user);
                }
            }

            // The list taken from ViewState was changed in place and is stored back through the
            // rebind.
            gvUsers.DataSource = users;
            gvUsers.DataBind();
            ViewState["users"] = gvUsers.DataSource;

            pnlUsers.Visible = false;
        }

        protected void gvUsers_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Rebinds from ViewState because the grid keeps no data source across postbacks;
            // gvUsers_RowDataBound restores the ticks.
            gvUsers.PageIndex = e.NewPageIndex;
            gvUsers.DataSource = ViewState["users"];
            gvUsers.DataBind();
        }

        protected void gvFilterUsers_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvFilterUsers.PageIndex = e.NewPageIndex;
            gvFilterUsers.DataSource = ViewState["allUsers"];
            gvFilterUsers.DataBind();
        }

        protected void chkInherit_CheckedChanged(object sender, EventArgs e)
        {
            InheritSetting();
        }

        private void InheritSetting()
        {
            // Inheriting locks the list edits and the radios; Save stays as Edit left it.
            btnAdd.Enabled = btnDelete.Enabled = radioAllow.Enabled = radioDeny.Enabled = !chkInherit.Checked;
        }

        protected void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // The header box acts only on the rows of the page being shown.
            SelectIds = CheckRows(gvUsers, ((CheckBox)sender).Checked, SelectIds);
        }

        protected void chkFilterAll_CheckedChanged(object sender, EventArgs e)
        {
            SelectFilterIds = CheckRows(gvFilterUsers, ((CheckBox)sender).Checked, SelectFilterIds);
        }

        /// <summary>
        /// Ticks or clears every row's box on the grid's page and adds or removes their user IDs.
        /// </summary>
        private static List<int> CheckRows(GridView grid, bool isChecked, List<int> userIDs)
        {
            // grid.Rows holds only the current page, so with ten rows per page, "all" on page 2
            // adds at most those ten ids.
            foreach (GridViewRow row in grid.Rows)
            {
                CheckBox chk = (CheckBox)row.Cells[0].FindControl("chkSelect");
                chk.Checked = isChecked;
                SelectUser(chk, userIDs);
            }
            // Returns the same list it was given, which the caller assigns back to ViewState.
            return userIDs;
        }

        protected void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            List<int> userIDs = SelectIds;
            SelectUser((CheckBox)sender, userIDs);
            // Assigned back because the getter may have returned a new list that was never stored.
            SelectIds = userIDs;
        }

        protected void chkFilterSelect_CheckedChanged(object sender, EventArgs e)
        {
            List<int> userIDs = SelectFilterIds;
            SelectUser((CheckBox)sender, userIDs);
            SelectFilterIds = userIDs;
        }

        /// <summary>
        /// Adds or removes the user ID held in the row's lblUserID, as the box is ticked or not.
        /// </summary>
        private static void SelectUser(CheckBox chk, List<int> userIDs)
        {
            // Reads the id from the row's label rather than the data item, which is not bound on a
            // postback.
            Label lb = chk.Parent.FindControl("lblUserID") as Label;
            int userId;
            // A label that does not parse as a number leaves the list unchanged.
            if (int.TryParse(lb.Text, out userId))
            {
                // The Contains check keeps ids unique, and Remove on an absent id does nothing.
                if (chk.Checked && !userIDs.Contains(userId))
                {
                    userIDs.Add(userId);
                }
                else if (!chk.Checked)
                {
                    userIDs.Remove(userId);
                }
            }
        }

        protected void gvUsers_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                UsersWithGroupInfo user = e.Row.DataItem as UsersWithGroupInfo;
                CheckBox chk = (CheckBox)e.Row.Cells[0].FindControl("chkSelect");
                // Re-ticks the row from the saved ids, so a tick made on one page shows again
                // after paging back.
                chk.Checked = SelectIds.Contains(user.UserID);
            }
        }

        protected void gvFilterUsers_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                UsersWithGroupInfo user = e.Row.DataItem as UsersWithGroupInfo;
                CheckBox chk = (CheckBox)e.Row.Cells[0].FindControl("chkSelect");
                // Same restore for the search grid, from SelectFilterIds.
                chk.Checked = SelectFilterIds.Contains(user.UserID);
            }
        }
    }
}
