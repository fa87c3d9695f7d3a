/*
 * Lets the user named in Session["LoginUser"] set a new password. Page_Load loads that user into
 * ViewState, or sends sessions without a login name to Default.aspx. Submit compares the two
 * fields, updates the stored user and returns to the printing job page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.UserEntrance
{
    public partial class ChangePwd : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string strUsername = Session["LoginUser"] as string;
                if (!string.IsNullOrEmpty(strUsername))
                {
                    UsersEntity curObj = UsersBLL.GetUserByName(strUsername);
                    // The entity is kept in ViewState so the submit postback updates this same
                    // object without looking the user up again.
                    ViewState["user"] = curObj;
                    lblUserName.Text = curObj.UserName;
                }
                else
                {
                    Response.Redirect("~/Default.aspx");
                }
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string pass = txtPassword.Text;
            string confirmPass = txtConfirmPassword.Text;
            // On a mismatch only an alert is shown; the stored password is not changed.
            if (pass != confirmPass)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", string.Format("alert('{0}');", Resources.Common.Msg_ComparePassword), true);
                return;
            }
            UsersEntity obj = (UsersEntity)ViewState["user"];
            obj.UserPassword = txtPassword.Text;
            UsersBLL.UpdateUser(obj);
            Response.Redirect("~/UserEntrance/PrintingJob.aspx");
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/UserEntrance/PrintingJob.aspx");
        }
    }
}
