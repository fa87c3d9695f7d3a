/*
 * Lists user-agent pairings in a sortable, paged grid filtered by four text boxes, and lets system
 * administrators delete the checked pairings or all of them. Sort column, sort direction and the
 * checked agent ids are kept in ViewState so they survive postbacks. Paging, sorting, searching
 * and deleting all end in FillUserAgentList, which reloads, filters, sorts and rebinds the grid.
 * During binding, RowDataBound re-checks the rows whose ids are in SelectIds, so checkbox state
 * carries across pages and sorts; the checkbox handlers fill SelectIds and the delete handler uses
 * and clears it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Web.Common;

namespace PrintControl.Web.User
{
    public partial class UserPropUserAgentsSetting : BasePage
    {
        /// <summary>
        /// Kept in ViewState so gvAgents_Sorting can see the previous direction on the next
        /// postback; with no stored entry the direction is ascending.
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            get
            {
                if (ViewState["sort"] != null)
                    return (SortDirection)ViewState["sort"];

                return SortDirection.Ascending;
            }
            set { ViewState["sort"] = value; }
        }

        /// <summary>
        /// Must name a public property of UserAgentsData, because FillUserAgentList looks it up by
        /// reflection; with no stored value the grid is ordered by UserName.
        /// </summary>
        private string SortColumn
        {
            get
            {
                if (ViewState["sortColumn"] != null)
                    return (string)ViewState["sortColumn"];
                return "UserName";
            }
            set { ViewState["sortColumn"] = value; }
        }

        /// <summary>
        /// Maps each listed AgentId to its UserName and is rebuilt on every fill from only the rows
        /// that pass the filters.
        /// </summary>
        private Dictionary<int, string> UsersDisplay
        {
            get
            {
                if (ViewState["UsersDisplay"] != null)
                    return (Dictionary<int, string>)ViewState["UsersDisplay"];
                return new Dictionary<int, string>();
            }
            set { ViewState["UsersDisplay"] = value; }
        }

        /// <summary>
        /// Ids of checked rows on all grid pages. When ViewState holds nothing, the getter returns
        /// a fresh list that is not stored, so any caller that changes it must assign it back
        /// through the setter.
        /// </summary>
        private List<int> SelectIds
        {
            get
            {
                if (ViewState["SelectIds"] != null)
                    return (List<int>)ViewState["SelectIds"];
                return new List<int>();
            }
            set { ViewState["SelectIds"] = value; }
        }

        /// <summary>
        /// The master page can only be chosen in PreInit; ASP.NET rejects a change to
        /// MasterPageFile after this stage.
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
            // Setup runs only on the first request; later postbacks keep grid and button state
            // through ViewState.
            if (!IsPostBack)
            {
                // Hiding the buttons only changes the page; the delete handlers check IsSysAdmin
                // again on the server.
                if (!IsSysAdmin)
                {
                    btnAdd.Visible = false;
                    btnDelete.Visible = false;

                    btnDeleteAll.Visible = false;
                }

                FillUserAgentList();

                // If the confirm script returns false, the postback is cancelled and the click
                // handler never runs.
                btnDelete.OnClientClick = string.Format("javascript:return NewConfirm('{0}');", Resources.Common.Msg_Confirm);
                btnDeleteAll.OnClientClick = string.Format("javascript:return confirm('{0}');", Resources.Common.Msg_Confirm);

                // Pressing Enter in any filter box posts back through btnSearch instead of another
                // button.
                Master.Page.Form.DefaultButton = btnSearch.UniqueID;
                Form.DefaultFocus = txtUserName.ClientID;
            }
        }

        #region 公用方法
        private void FillUserAgentList()
        {
            List<UserAgentsData> userAgents = GetUserAgents();

            Type dataType = typeof(UserAgentsData);
            // The property's declared type picks the key type below, because OrderBy needs one
            // fixed key type.
            Type columnType = dataType.GetProperty(SortColumn).PropertyType;

            List<UserAgentsData> list;
            if (GridViewSortDirection == SortDirection.Ascending)
            {
                // String columns sort as strings; every other column type goes through the decimal
                // key overload.
                if (columnType == typeof(string))
                    list = userAgents.OrderBy(PrintControl.Common.Utility.DynamicLambda<UserAgentsData, string>(SortColumn)).ToList();
                else
                    list = userAgents.OrderBy(PrintControl.Common.Utility.DynamicLambda<UserAgentsData, decimal>(SortColumn)).ToList();
            }
            else
            {
                if (columnType == typeof(string))
                    list = userAgents.OrderByDescending(PrintControl.Common.Utility.DynamicLambda<UserAgentsData, string>(SortColumn)).ToList();
                else
                    list = userAgents.OrderByDescending(PrintControl.Common.Utility.DynamicLambda<UserAgentsData, decimal>(SortColumn)).ToList();
            }

            Dictionary<int, string> usersDisplay = new Dictionary<int, string>();
            // Dictionary.Add throws if two listed rows share an AgentId, so ids must be unique
            // within the filtered list.
            list.ForEach(q => { usersDisplay.Add(q.AgentId, q.UserName); });
            UsersDisplay = usersDisplay;

            gvAgents.DataSource = list;
            gvAgents.DataBind();
        }

        private List<UserAgentsData> GetUserAgents()
        {
            // Each filter is a case-insensitive substring test, and an empty box matches every row
            // because any string contains "". For example, "ab" in the user box keeps the users
            // "ABC" and "Tab".
            List<UserAgentsData> userAgents = UserAgentsBLL.GetAllUserAgentsDatas()
                                                    .Where(q => q.UserName.ToUpper().Contains(txtUserName.Text.Trim().ToUpper()))
                                                    .Where(q => q.UserFullName.ToUpper().Contains(txtUserFullName.Text.Trim().ToUpper()))
                                                    .Where(q => q.AgentName.ToUpper().Contains(txtAgent.Text.Trim().ToUpper()))
                                                    .Where(q => q.AgentFullName.ToUpper().Contains(txtAgentFullName.Text.Trim().ToUpper()))
                                                    .ToList();

            return userAgents;
        }

        #endregion

        protected void gvAgents_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index must be set before rebinding, or the grid shows the old page
            // again.
            gvAgents.PageIndex = e.NewPageIndex;
            FillUserAgentList();
        }

        protected void gvAgents_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                UserAgentsData userData = e.Row.DataItem as UserAgentsData;

                CheckBox chk = (CheckBox)e.Row.Cells[0].FindControl("chkSelect");
                // Restores the check mark from SelectIds, because rebinding creates new checkboxes
                // that do not remember their state.
                chk.Checked = SelectIds.Contains(userData.AgentId);
            }
        }

        protected void gvAgents_DataBound(object sender, EventArgs e)
        {

        }

        protected void gvAgents_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Clicking the current sort column toggles its direction. For example, clicking
            // UserName on first load gives descending, and clicking it again gives ascending. A
            // different column always starts ascending.
            if (SortColumn == e.SortExpression)
                GridViewSortDirection = GridViewSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            else
            {
                SortColumn = e.SortExpression;
                GridViewSortDirection = SortDirection.Ascending;
            }

            FillUserAgentList();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            FillUserAgentList();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/User/UserAgentAdd.aspx");
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            if (!IsSysAdmin)
            {
                return;
            }

            if (SelectIds.Count == 0)
            {
                // A startup script registered through ScriptManager also runs after partial
                // postbacks inside UpdatePanel1.
                ScriptManager.RegisterStartupScript(this, GetType(), "btnDelete", string.Format("alert('{0}')", Resources.Common.Msg_Delete_AtLeastOneUser), true);
                return;
            }

            UserAgentsBLL.DeleteUserAgents(SelectIds);
            FillUserAgentList();
            // The selection is cleared after deleting, so ids of removed rows are not kept for the
            // next delete.
            SelectIds = new List<int>();
            hiddenField_Msg.Value = "";
        }

        protected void btnDeleteAll_Click(object sender, EventArgs e)
        {
            if (!IsSysAdmin)
            {
                return;
            }

            UserAgentsBLL.DeleteAllUserAgents();
            FillUserAgentList();
            SelectIds = new List<int>();
            hiddenField_Msg.Value = "";
        }

        protected void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            // The agent id is read from the label in the same row as the checkbox that was
            // clicked.
            Label lbl = chk.Parent.FindControl("lblAgentId") as Label;
            int id = 0;
            List<int> ids = SelectIds;
            if (int.TryParse(lbl.Text, out id))
            {
                if (chk.Checked)
                {
                    if (!ids.Contains(id))
                        ids.Add(id);
                }
                else
                {
                    if (ids.Contains(id))
                        ids.Remove(id);
                }
            }
            // The list is written back so that a newly created list (when ViewState held none) is
            // saved.
            SelectIds = ids;
            // The hidden field is set to a non-empty value only while at least one row is checked.
            hiddenField_Msg.Value = SelectIds.Count > 0 ? "yao yao,check nao" : "";
        }

        protected void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            bool isChanked = chk.Checked;
            List<int> ids = SelectIds;
            // gvAgents.Rows holds only the rows of the page being shown, so only those ids are
            // added or removed. For example, if the selection is {3, 9} and this page shows ids 3
            // and 5, checking all gives {3, 9, 5} and unchecking all gives {9}.
            foreach (GridViewRow row in gvAgents.Rows)
            {
                CheckBox chkSelect = (CheckBox)row.Cells[0].FindControl("chkSelect");
                chkSelect.Checked = isChanked;
                Label lbl = chkSelect.Parent.FindControl("lblAgentId") as Label;
                int id = 0;
                if (int.TryParse(lbl.Text, out id))
                {
                    if (isChanked)
                    {
                        if (!ids.Contains(id))
                            ids.Add(id);
                    }
                    else
                    {
                        if (ids.Contains(id))
                            ids.Remove(id);
                    }
                }
            }
            SelectIds = ids;
            hiddenField_Msg.Value = SelectIds.Count > 0 ? "yao yao,check nao" : "";
        }

    }
}
