/*
 * Shows a searchable, sortable, paged list of users with their group and quota, and lets
 * administrators tick users for deletion or batch setting. Every search, sort, page change and
 * delete calls FillUserList, which fetches users through GetFilterUsers, sorts them by the column
 * kept in view state and binds the grid. The sort column and direction, the displayed
 * UserID-to-name map and the ticked UserIDs are all stored in ViewState, so they survive
 * postbacks. Ticks are kept in SelectIds rather than read from the grid, so a selection spans
 * pages and re-sorts and is restored on each row as it binds.
 */
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Business;
using PrintControl.Web.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace PrintControl.Web.User
{
    public partial class UserList : BasePage
    {
        /// <summary>
        /// 排序方式。
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            // With nothing stored yet, the list sorts ascending.
            get
            {
                if (ViewState["sort"] != null)
                    return (SortDirection)ViewState["sort"];
                else
                    return SortDirection.Ascending;
            }
            set { ViewState["sort"] = value; }
        }

        /// <summary>
        /// 排序欄位名
        /// </summary>
        private string SortColumn
        {
            // With nothing stored yet, the list sorts by UserName. The value must name a property
            // of UsersWithGroupInfo, because FillUserList looks it up by reflection.
            get
            {
                if (ViewState["sortColumn"] != null)
                    return (string)ViewState["sortColumn"];
                else
                    return "UserName";
            }
            set { ViewState["sortColumn"] = value; }
        }

        /// <summary>
        /// 顯示用的用戶名列表
        /// </summary>
        private Dictionary<int, string> UsersDisplay
        {
            // Maps UserID to UserName for every user in the last filtered and sorted list, on all
            // pages. btnDeleteAll_Click deletes exactly these keys.
            get
            {
                if (ViewState["UsersDisplay"] != null)
                    return (Dictionary<int, string>)ViewState["UsersDisplay"];
                else
                    return new Dictionary<int, string>();
            }
            set { ViewState["UsersDisplay"] = value; }
        }

        /// <summary>
        /// 已勾選的UserID列表
        /// </summary>
        private List<int> SelectIds
        {
            // The getter hands out a new empty list when nothing is stored, so changes to that
            // list are lost unless they are assigned back through the setter.
            get
            {
                if (ViewState["SelectIds"] != null)
                    return (List<int>)ViewState["SelectIds"];
                else
                    return new List<int>();
            }
            set { ViewState["SelectIds"] = value; }
        }

        /// <summary>
        /// PreInit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page may only be set during PreInit; setting it in a later event throws.
            if (OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        /// <summary>
        /// 加載時。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request; later postbacks keep the drop-down items and grid
            // through view state and rebind only in the event handlers.
            if (!IsPostBack)
            {
                List<GroupsEntity> groups = GroupsBLL.GetGroups();

                Session["LoginUser"].ToString();
                if (!IsSysAdmin)
                {
                    //群組修改權限
                    List<int> groupIds = RightsInfo.GroupView;
                    // A user who is not a system administrator sees only the groups listed in
                    // RightsInfo.GroupView, and the add and delete buttons are hidden from them.
                    groups = groups.Where(group => groupIds.Contains(group.GroupID)).ToList();

                    btnAdd.Visible = false;
                    btnDelete.Visible = false;
                    btnDeleteAll.Visible = false;
                }

                ddlGroupName.DataTextField = "GroupName";
                ddlGroupName.DataValueField = "GroupID";
                ddlGroupName.DataSource = groups;
                ddlGroupName.DataBind();
                // The blank item at index 0 means any group; GetFilterUsers skips the group filter
                // when it is selected.
                ddlGroupName.Items.Insert(0, new ListItem("", ""));

                string groupIDString = Request.QueryString["groupID"];
                if (!String.IsNullOrEmpty(groupIDString))
                {
                    // After the DataBind above, setting a groupID that is not among the listed
                    // groups makes the DropDownList setter throw.
                    ddlGroupName.SelectedValue = groupIDString;
                }

                FillUserList();

                // Returning false from either confirm dialog cancels the postback, so the delete
                // handlers never run.
                btnDelete.OnClientClick = string.Format("javascript:return NewConfirm('{0}');", Resources.Common.Msg_Confirm);
                btnDeleteAll.OnClientClick = string.Format("javascript:return confirm('{0}');", Resources.Common.Msg_Confirm);

                // Pressing Enter anywhere in the form fires the search button.
                this.Master.Page.Form.DefaultButton = btnSearch.UniqueID;

                this.Form.DefaultFocus = txtUserName.ClientID;
            }
        }

        /// <summary>
        /// 填充使用者列表。
        /// </summary>
        private void FillUserList()
        {
            List<UsersWithGroupInfo> users = GetFilterUsers();

            //排序
            Type type = typeof(UsersWithGroupInfo);
            // A sort expression that is not a property name gives null here, and the next line
            // then throws. String properties use the string lambda; every other type goes through
            // the decimal overload.
            var propertyInfo = type.GetProperty(SortColumn);
            Type myProperyType = null;
            myProperyType = propertyInfo.PropertyType;
            List<UsersWithGroupInfo> filterUsers;
            if (GridViewSortDirection == SortDirection.Ascending)
            {
                if (myProperyType == typeof(string))
                    filterUsers = users.OrderBy(Utility.DynamicLambda<UsersWithGroupInfo, string>(SortColumn)).ToList();
                else
                    filterUsers = users.OrderBy(Utility.DynamicLambda<UsersWithGroupInfo, decimal>(SortColumn)).ToList();
            }
            else
            {
                if (myProperyType == typeof(string))
                    filterUsers = users.OrderByDescending(Utility.DynamicLambda<UsersWithGroupInfo, string>(SortColumn)).ToList();
                else
                    filterUsers = users.OrderByDescending(Utility.DynamicLambda<UsersWithGroupInfo, decimal>(SortColumn)).ToList();
            }

            Dictionary<int, string> usersDisplay = new Dictionary<int, string>();
            // Dictionary.Add throws on a repeated key, so each UserID may appear only once in the
            // list.
            filterUsers.ForEach(q => { usersDisplay.Add(q.UserID, q.UserName); });
            UsersDisplay = usersDisplay;

            gvUsers.DataSource = filterUsers;
            gvUsers.DataBind();
        }

        /// <summary>
        /// 獲取篩選后的使用者列表。
        /// </summary>
        /// <returns></returns>
        protected List<UsersWithGroupInfo> GetFilterUsers()
        {
            // Every text match compares ToUpper copies as substrings, and an empty box matches
            // everything. For example, "ab" matches the user name "TabLe". Card ID and MFP login
            // filters apply only when their boxes are filled, and then users with no value there
            // drop out. Only the full-name box is trimmed.
            List<UsersWithGroupInfo> users = UsersBLL.GetUsersWithGroupInfo()
                    .Where(q => q.UserName.ToUpper().Contains(this.txtUserName.Text.ToUpper()))
                    .Where(q => (this.txtCardID.Text == string.Empty) || (!string.IsNullOrEmpty(q.CardID) && q.CardID.ToUpper().Contains(this.txtCardID.Text.ToUpper())))
                    .Where(q => (this.txtMFPLoginID.Text == string.Empty) || (!string.IsNullOrEmpty(q.MFPLoginID) && q.MFPLoginID.ToUpper().Contains(this.txtMFPLoginID.Text.ToUpper())))
                    .Where(q => (this.ddlGroupName.SelectedIndex == 0) || (q.GroupID.ToString() == ddlGroupName.SelectedValue))
                    .Where(q => q.UserFullName.ToUpper().Contains(this.txtUserFullName.Text.Trim().ToUpper()))
                    .ToList();

            Session["LoginUser"].ToString();
            if (!IsSysAdmin)
            {
                //群組修改權限
                List<int> groupIds = RightsInfo.GroupView;
                // Non-administrators are limited again to their viewable groups, even when no
                // group is chosen in the drop-down.
                users = users.Where(user => groupIds.Contains(user.GroupID)).ToList();
            }

            return users;
        }

        /// <summary>
        /// 使用者列表页面转换时。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvUsers_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid is bound by hand, so it must be rebound after the page index changes or the
            // new page would not show.
            gvUsers.PageIndex = e.NewPageIndex;

            this.FillUserList();
        }

        /// <summary>
        /// 使用者列表行数据绑定。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvUsers_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // 如果行類型是數據行。
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                UsersWithGroupInfo user = e.Row.DataItem as UsersWithGroupInfo;

                String strQuotaCycle;
                decimal decQuotaLimit;
                UsersBLL.GetUserQuota(user.UserID, out strQuotaCycle, out decQuotaLimit);
                // Column 7 holds quota. Cycle "U" shows its resource text alone. Otherwise the
                // cell shows the limit, a slash and the resource for that cycle code; a limit of
                // 100 with code X reads "100/" followed by PropQuota_QuotaCycle_X. GetUserQuota
                // runs once per data row.
                e.Row.Cells[7].Text = strQuotaCycle == "U" ? Resources.Control.PropQuota_QuotaCycle_U
                    : (decQuotaLimit.ToString() + "/" + Resources.Control.ResourceManager.GetString("PropQuota_QuotaCycle_" + strQuotaCycle));

                CheckBox chkSelect = (CheckBox)e.Row.Cells[0].FindControl("chkSelect");
                // Restores each tick from SelectIds, so ticked users stay ticked after paging,
                // sorting or searching.
                chkSelect.Checked = SelectIds.Contains(user.UserID);
            }
        }

        /// <summary>
        /// 資料顯示完畢時，顯示或隱藏欄位。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvUsers_DataBound(object sender, EventArgs e)
        {
            // Column positions follow the grid markup. Column 4 shows only when the registration
            // says IsCard is "Y", and column 5 is always hidden.
            if (ProductInfo.RegInfo.IsCard != "Y")
            {
                gvUsers.Columns[4].Visible = false;
            }
            
            // Hide Local User Account by default
            gvUsers.Columns[5].Visible = false;
        }

        /// <summary>
        /// 使用者列表排序。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvUsers_Sorting(object sender, GridViewSortEventArgs e)
        {
            #region 切换排序方式及欄位

            // Clicking the current sort column flips the direction, for example from ascending to
            // descending on UserName. Clicking any other column sorts it ascending.
            if (SortColumn == e.SortExpression)
            {
                // 切換排序方式。
                GridViewSortDirection = (GridViewSortDirection == SortDirection.Ascending) ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                //重新排序
                SortColumn = e.SortExpression;
                GridViewSortDirection = SortDirection.Ascending;
            }

            #endregion

            #region 绑定

            this.FillUserList();

            #endregion
        }

        /// <summary>
        /// 点击使用者相关操作按钮。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUserAgentSetting_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/User/UserPropUserAgentsSetting.aspx");
        }

        /// <summary>
        /// 点击批次设定按钮，
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnBatchSetting_Click(object sender, EventArgs e)
        {
            // Nothing happens when no user is ticked. The list is handed over through
            // UserPropBatchSetting.selectIds, which keeps it in this session, before the redirect.
            if (SelectIds == null || SelectIds.Count == 0)
                return;

            UserPropBatchSetting.selectIds = SelectIds;
            // Response.Redirect ends the current response, so nothing after it in this request
            // runs.
            Response.Redirect("~/User/UserPropBatchSetting.aspx");
        }

        /// <summary>
        /// 點擊搜索按鈕。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.FillUserList();
        }

        /// <summary>
        /// 點擊添加按鈕。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/User/UserAdd.aspx");
        }

        /// <summary>
        /// 刪除user，點擊刪除按鈕。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // The server checks the role again, because hiding the button only affects what is
            // rendered.
            if (!IsSysAdmin)
                return;

            if (SelectIds.Count == 0)
            {
                // Shows an alert and deletes nothing when no user is ticked.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnDelete", string.Format("alert('{0}')", Resources.Common.Msg_Delete_AtLeastOneUser), true);
                return;
            }

            //写日志
            SelectIds.Select(q => UsersBLL.GetUserByID(q).UserName).ToList().ForEach(q => OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_UserDelete, q, LoginUserName)));

            //执行
            UsersBLL.DeleteUsers(SelectIds);

            //与專案解除關係
            SelectIds.ForEach(q => ProjectBLL.DeleteProjectUsersByUserID(q));

            // By this point each ticked user has been logged by name, deleted and detached from
            // projects. The names are looked up before DeleteUsers, while the users still exist.
            // The list is then rebuilt without them.
            this.FillUserList();

            // Clears the selection and the hidden marker, so no deleted ID stays ticked.
            SelectIds = new List<int>();
            hiddenField_Msg.Value = "";
        }

        /// <summary>
        /// 刪除全部user，點擊刪除按鈕。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // Deletes every user in UsersDisplay: the whole filtered list from the last
            // FillUserList, on all pages, whether ticked or not.
            if (!IsSysAdmin)
                return;

            //執行
            UsersBLL.DeleteUsers(UsersDisplay.ToList().Select(q => q.Key).ToList());

            this.FillUserList();

            SelectIds = new List<int>();
            hiddenField_Msg.Value = "";
        }

        /// <summary>
        /// 匯出使用者列表。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            // A non-system administrator exports only the groups they may view. When RightsInfo is
            // null, nothing is exported for them.
            if (!IsSysAdmin)
            {
                if (RightsInfo == null)
                    return;

                //群組查看權限
                List<int> _groupIds = RightsInfo.GroupView;
                UsersBLL.ExportByAdminRoleRights(_groupIds);
            }
            else
            {
                UsersBLL.Export();
            }
        }

        /// <summary>
        /// 複選框變化時，否則修改勾選的UserID列表。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            // The lblUserID label sits in the same container as the checkbox and holds that row's
            // UserID. Text that is not a number leaves the selection unchanged.
            CheckBox chkSelect = (CheckBox)sender;
            Label lblUserID = chkSelect.Parent.FindControl("lblUserID") as Label;

            int userID = 0;
            List<int> keys = SelectIds;
            if (int.TryParse(lblUserID.Text, out userID))
            {
                if (chkSelect.Checked)//加入集合
                {
                    // The Contains checks keep each UserID in the list only once.
                    if (!keys.Contains(userID))
                    { keys.Add(userID); }
                }
                else//移除
                {
                    if (keys.Contains(userID))
                    { keys.Remove(userID); }
                }
            }

            // Writing the list back stores it in ViewState, which matters the first time, when the
            // getter gave a fresh list.
            SelectIds = keys;
            // The hidden field holds a non-empty marker while at least one user is ticked and is
            // empty otherwise.
            hiddenField_Msg.Value = SelectIds.Count > 0 ? "yao yao,check nao" : "";
        }

        /// <summary>
        /// 全選變化時。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkAll = (CheckBox)sender;
            bool isCheck = chkAll.Checked;
            List<int> keys = SelectIds;
            // Only rows on the current grid page are touched. Ticks for users on other pages stay
            // as they were in SelectIds.
            foreach (GridViewRow row in gvUsers.Rows)
            {
                CheckBox chkSelect = (CheckBox)row.Cells[0].FindControl("chkSelect");
                chkSelect.Checked = isCheck;
                Label lblUserID = chkSelect.Parent.FindControl("lblUserID") as Label;

                int userID = 0;
                if (int.TryParse(lblUserID.Text, out userID))
                {
                    if (isCheck)//加入集合
                    {
                        if (!keys.Contains(userID))
                        { keys.Add(userID); }
                    }
                    else//移除
                    {
                        if (keys.Contains(userID))
                        { keys.Remove(userID); }
                    }
                }
            }

            // Written back for the same reason as in chkSelect_CheckedChanged, and the hidden
            // marker follows the same rule.
            SelectIds = keys;
            hiddenField_Msg.Value = SelectIds.Count > 0 ? "yao yao,check nao" : "";
        }
    }
}
