/*
 * Applies one set of print settings to many users at once. The user IDs come from the session via
 * selectIds. InitialDisplayUI lists those users in lstApplyList, and the add and remove buttons
 * move entries between lstSubSelect and lstApplyList. Save reloads every listed user by ID and
 * overwrites language, quota, notification and audit fields. It writes a system log entry for each
 * user, updates each user on its own, and ends with a single success or failure alert. Which
 * setting rows appear depends on the licence flags in ProductInfo.RegInfo.
 */
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace PrintControl.Web.User
{
    public partial class UserPropBatchSetting : BasePage
    {
        /// <summary>
        /// The users ticked in UserList, kept in the session so each administrator sees their own.
        /// </summary>
        public static List<int> selectIds
        {
            // A missing entry yields a fresh empty list that is not written back, so changes
            // persist only through the setter.
            get { return HttpContext.Current.Session["UserPropBatchSetting_SelectIds"] as List<int> ?? new List<int>(); }
            set { HttpContext.Current.Session["UserPropBatchSetting_SelectIds"] = value; }
        }
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
                Page.MasterPageFile = "~/Site.Master";
            else
                Page.MasterPageFile = "~/OldSite.Master";
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Image and notification rows appear only for non-professional editions ("N").
            divImage.Visible = divNotifyLan.Visible = divAcceptNotify.Visible = ProductInfo.RegInfo.IsProfessional == "N";
            divAudit.Visible = ProductInfo.RegInfo.IsManualAudit == "Y";
            divCardAudit.Visible = ProductInfo.RegInfo.IsCard == "Y";
            divClientAudit.Visible = ProductInfo.RegInfo.IsClient == "Y" && WebUtility.EnableClient();
            divUniversalDriverUserAudit.Visible = WebUtility.EnableUniversalDriverUserAudit();
            divFollowMe.Visible = ProductInfo.RegInfo.IsFollowMe == "Y";
            // For professional editions client audit depends only on WebUtility.EnableClient. For
            // example, IsClient "N" with the client enabled still shows the row.
            if (ProductInfo.RegInfo.IsProfessional == "Y")
            {
                divClientAudit.Visible = WebUtility.EnableClient();
            }

            if (!IsPostBack)
            {
                // Any non-empty "result" value shows the save-success message.
                string result = Request.QueryString["result"];

                if (!string.IsNullOrEmpty(result))
                {
                    lblMsg.Text = Resources.Common.Msg_Save_Success;
                }

                InitialDisplayUI();
            }
        }

        /// <summary>
        /// IDs whose user is no longer found are skipped.
        /// </summary>
        private void InitialDisplayUI()
        {
            List<UsersEntity> lstUser = new List<UsersEntity>();
            foreach (var id in selectIds)
            {
                UsersEntity user = UsersBLL.GetUserByID(id);
                if (user != null)
                {
                    lstUser.Add(user);
                }
            }
            foreach (UsersEntity user in lstUser)
            {
                // Shows "name (full name)" only when a full name exists. These entities are used
                // only for binding here, never saved.
                user.UserName = string.IsNullOrEmpty(user.UserFullName) ? user.UserName : 
                    user.UserName + " (" + user.UserFullName + ")";
            }
            lstApplyList.DataValueField = "UserID";
            lstApplyList.DataTextField = "UserName";
            lstApplyList.DataSource = lstUser;
            lstApplyList.DataBind();
            // Starting at 0 means a save with no edit leaves every quota unchanged.
            txtBalanceIncrement.Text = "0";
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                List<UsersEntity> lstUser = new List<UsersEntity>();
                // Users are reloaded by ID, so the display text built in InitialDisplayUI never
                // reaches storage. The backward loop processes the list in reverse order.
                for (int i = lstApplyList.Items.Count - 1; i >= 0; i--)
                {
                    var user = UsersBLL.GetUserByID(Convert.ToInt32(lstApplyList.Items[i].Value));
                    if (user != null)
                    {
                        lstUser.Add(user);
                    }
                }
                List<string> NotSaveUsers = new List<string>();

                // A non-numeric or empty value throws before any user is touched, and the outer
                // catch reports it.
                decimal balanceIncrement = decimal.Parse(txtBalanceIncrement.Text);
                foreach (UsersEntity user in lstUser)
                {
                    user.ClientLanguage = ddlLng.SelectedValue;
                    // The increment is added to the current quota: 10 plus 5 gives 15, and a
                    // negative value lowers it.
                    user.CurrentQuota = user.CurrentQuota + balanceIncrement;
                    user.IsSaveImg = chkCaptureContent.Checked ? "Y" : "N";
                    // Professional editions always get "N".
                    user.IsReceiveNotify = ProductInfo.RegInfo.IsProfessional == "N" ? (chkReceiveNotify.Checked ? "Y" : "N") : "N";
                    user.IsAudit = ddlAudit.SelectedValue;
                    user.IsCardAudit = ddlCard.SelectedValue;
                    user.IsClientAudit = ddlClient.SelectedValue;
                    user.IsFollowMe = ddlFollowMe.SelectedValue;
                    user.IsUniversalDriverUserAudit = ddlUniversalDriverUserAudit.SelectedValue;

                    // Manual audit is "Y" if any of the four audit dropdowns is "Y". For example,
                    // only ddlCard at "Y" still gives "Y". The universal-driver setting is not
                    // counted.
                    var isManualAudit = ddlAudit.SelectedValue == "Y" ||
                                        ddlCard.SelectedValue == "Y" ||
                                        ddlClient.SelectedValue == "Y" ||
                                        ddlFollowMe.SelectedValue == "Y";
                    user.IsManualAudit = isManualAudit ? "Y" : "N";
                    user.UpdateDate = DateTime.Now;
                    user.UpdateDttm = DateTime.Now;
                    user.UpdateBy = Session["LoginUser"].ToString();
                    user.UpdateIP = System.Web.HttpContext.Current.Request.UserHostAddress;

                    // Logged before the update, so the entry exists even if that update fails.
                    OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_UserUpdate, user.UserName, LoginUserName));

                    // Each user is updated in its own try, so one failure does not stop the rest.
                    try
                    {
                        UsersBLL.UpdateUser(user);
                    }
                    catch (Exception ex)
                    {

                        NotSaveUsers.Add(user.UserName + " (" + user.UserFullName + ")");
                        log.Error(string.Format("Save User Failed.", ""), ex);
                        // OpenLDAP errors also get an immediate alert that carries the raw
                        // message.
                        if (ex.Message.Contains("OpenLDAP"))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "error", string.Format("alert('{0}--{1}');", HttpUtility.JavaScriptStringEncode(Resources.Common.Msg_OpenldapError), HttpUtility.JavaScriptStringEncode(ex.Message)), true);
                        }
                    }
                }

                if (NotSaveUsers.Count > 0)
                {
                    string showMsg = string.Empty;
                    foreach (string item in NotSaveUsers)
                    {
                        showMsg += item + ",";
                    }
                    // Joins the failed names with commas and drops the last comma. Count > 0
                    // guarantees the string is not empty.
                    string msg = string.Format(Resources.Common.Msg_BatchSetting_UserSaveError, showMsg.Substring(0, showMsg.Length - 1));
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "failed", string.Format("alert('{0}');", HttpUtility.JavaScriptStringEncode(msg)), true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
                }
            }
            catch (Exception ex)
            {
                log.Error("Save User Failed.", ex);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "error", string.Format("alert('{0}');", HttpUtility.JavaScriptStringEncode(ex.Message)), true);
            }
        }

        /// <summary>
        /// Removes sub-list entries already present in the apply list. The backward loop keeps
        /// RemoveAt from shifting entries not yet visited. The first remaining entry is then
        /// preselected.
        /// </summary>
        protected void lstSubSelect_DataBound(object sender, EventArgs e)
        {
            for (int i = lstSubSelect.Items.Count - 1; i >= 0; i--)
            {
                if (lstApplyList.Items.FindByValue(lstSubSelect.Items[i].Value) != null)
                {
                    lstSubSelect.Items.RemoveAt(i);
                }
            }
            if (lstSubSelect.Items.Count > 0)
            {
                lstSubSelect.SelectedIndex = 0;
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Going backwards and inserting each item at index 0 keeps the original order.
            // Selected A at index 1 and B at index 3 end up as A, B at the top.
            if (lstSubSelect.Visible)
            {
                for (int i = lstSubSelect.Items.Count - 1; i >= 0; i--)
                {
                    if (lstSubSelect.Items[i].Selected)
                    {
                        lstApplyList.Items.Insert(0, new System.Web.UI.WebControls.ListItem(lstSubSelect.Items[i].Text, lstSubSelect.Items[i].Value));
                        lstSubSelect.Items.RemoveAt(i);
                    }
                }
                // The title attribute shows the full text as a tooltip when it is too wide for the
                // box.
                foreach (System.Web.UI.WebControls.ListItem item in lstApplyList.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
            }
        }

        protected void btnRemove_Click(object sender, EventArgs e)
        {
            // Selected apply-list entries are moved to the sub list. The backward loop keeps the
            // removal indices valid.
            for (int i = lstApplyList.Items.Count - 1; i >= 0; i--)
            {
                if (lstApplyList.Items[i].Selected)
                {
                    lstSubSelect.Items.Add(new System.Web.UI.WebControls.ListItem(lstApplyList.Items[i].Text, lstApplyList.Items[i].Value));
                    lstApplyList.Items.RemoveAt(i);
                }
            }
            // Rebuilds the sub list from every user in the session selection, with the same "name
            // (full name)" text as the apply list.
            List<UsersEntity> lstUser = new List<UsersEntity>();
            foreach (var id in selectIds)
            {
                UsersEntity user = UsersBLL.GetUserByID(id);
                if (user != null)
                {
                    lstUser.Add(user);
                }
            }
            foreach (UsersEntity user in lstUser)
            {
                user.UserName = string.IsNullOrEmpty(user.UserFullName) ? user.UserName :
                    user.UserName + " (" + user.UserFullName + ")";
            }
            lstSubSelect.DataValueField = "UserID";
            lstSubSelect.DataTextField = "UserName";
            lstSubSelect.DataSource = lstUser;
            lstSubSelect.DataBind();
        }
    }
}
