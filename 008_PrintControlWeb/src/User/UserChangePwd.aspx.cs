/*
 * Password reset form for one user. Page_Load reads the user ID from the query string, shows the
 * user name and keeps the ID in ViewState. On submit, if the two entries match, the user is
 * reloaded, given the new password and saved through UsersBLL, and a success alert is shown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.User
{
    public partial class UserChangePwd : BasePage
    {
        /// <summary>
        /// The master page can only be set in PreInit. Multiple-group mode uses Site.Master;
        /// otherwise OldSite.Master is used.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            #region 多组模式
            if (OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
            #endregion
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string userID = Request.QueryString["userID"];
                if (!string.IsNullOrEmpty(userID))
                {
                    // int.Parse throws on a non-numeric userID. Without a userID nothing is
                    // stored, and the submit handler then converts the missing ViewState value to
                    // 0.
                    UsersEntity user= UsersBLL.GetUserByID(int.Parse(userID));
                    ViewState["userId"] = userID;
                    this.lblUserName.Text = user.UserName;
                }
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string newPassWord = txtPassword.Text;
            string newConfirmPWord = txtConfirmPassword.Text;

            // On a mismatch the user is alerted and nothing is saved.
            if (newPassWord != newConfirmPWord)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", string.Format("alert('{0}');", Resources.Common.Msg_ComparePassword), true);
                return;
            }

            UsersEntity user = UsersBLL.GetUserByID(Convert.ToInt32(this.ViewState["userId"]));
            user.UserPassword = txtPassword.Text;
            UsersBLL.UpdateUser(user);
            lblMsg.Text = Resources.Common.Msg_Save_Success;
            ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/User/UserList.aspx");
        }
    }
}
