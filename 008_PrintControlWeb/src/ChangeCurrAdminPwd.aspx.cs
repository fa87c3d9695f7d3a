/*
 * Lets the signed-in user set a new password. Page_PreInit picks the master page from the
 * multiple-group option. Page_Load shows the session's login name in lbUserName, or redirects to
 * the start page when there is no session user. btnSubmit_Click reads that label back, checks that
 * the two password boxes match, and writes the password either to the admin records or to that
 * user's own record.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Web.Common;
using PrintControl.Business;
using PrintControl.Entity;

namespace PrintControl.Web
{
    public partial class ChangeCurrAdminPwd : PrintControl.Web.Common.BasePage
    {
        /// <summary>
        /// The master page can only be set during or before PreInit, so it cannot move to
        /// Page_Load.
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
            if (!IsPostBack)
            {
                // This runs on the first request only. On postbacks the label keeps the user name
                // through view state, and btnSubmit_Click relies on that.
                if (Session["LoginUser"] != null)
                {
                    string userName = Convert.ToString(Session["LoginUser"]);
                    lbUserName.Text = userName;
                }
                else
                {
                    Response.Redirect("~/default.aspx");
                }
            }
            // Set on every request, postbacks included, so pressing Enter always submits and the
            // caret starts in the first password box.
            Master.Page.Form.DefaultButton = btnSubmit.UniqueID;
            Form.DefaultFocus = txtPwd.ClientID;
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string password = txtPwd.Text;
            string confirmPassword = txtPwdC.Text;

            // On a mismatch an alert is shown and the method returns before any store is touched.
            if (password != confirmPassword)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "btnSubmit", string.Format("alert('{0}');", Resources.Common.Msg_ComparePassword), true);
                return;
            }

            // ToUpper makes the match case-insensitive, so "admin" and "Admin" also take this
            // branch, which updates both AdminsBLL and UsersBLL.
            if (lbUserName.Text.ToUpper() == "ADMIN") //更新管理员密码
            {
                AdminsBLL.UpdatePassword(lbUserName.Text, password);
                UsersBLL.ChangePassword(password);
            }
            else
            {
                // A regular user's record is loaded, only its password is replaced, and the whole
                // entity is saved back.
                UsersEntity usersEntity = UsersBLL.GetUserByName(lbUserName.Text);
                usersEntity.UserPassword = password;
                UsersBLL.UpdateUser(usersEntity);
            }
            ScriptManager.RegisterStartupScript(this, GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);

        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Home/Welcome.aspx");
        }
    }
}
