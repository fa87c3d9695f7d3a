/*
 * Changes a user's password: each load shows the user named by the userID query string, and submit
 * compares both entries and saves through the business layer, alerting on mismatch or success.
 */
using System;

using System.Web.UI;
using PrintControl.Entity;
using PrintControl.Business;
using System.Web.UI.WebControls;
using PrintControl.Common;

namespace PrintControl.Web.Control
{
    public partial class PropChangeUserPwd : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string userId = Request.QueryString["userID"];
            if (!string.IsNullOrEmpty(userId))
            {
                // int.Parse throws FormatException on a non-numeric userID; the label filled here
                // is what btnSubmit uses to find the user.
                UsersEntity user = UsersBLL.GetUserByID(int.Parse(userId));
                ViewState["userId"] = userId;
                lbUserName.Text = user.UserName;
            }
        }

        /// <summary>
        /// 更改用户密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string pwd = txtPwd.Text;
            string pwdc = txtPwdC.Text;
            if (pwd != pwdc)
            {            
                ScriptManager.RegisterStartupScript(this, GetType(), "btnSubmit", string.Format("alert('{0}');", Resources.Common.Msg_ComparePassword), true);                
                return;
            }

            // "admin" in any letter case updates both AdminsBLL and UsersBLL; any other name is
            // loaded by name and saved.
            if (this.lbUserName.Text.ToUpper() == "ADMIN")
            {
                AdminsBLL.UpdatePassword(this.lbUserName.Text, pwd);
                UsersBLL.ChangePassword(pwd);
            }
            else
            {
                UsersEntity user = UsersBLL.GetUserByName(this.lbUserName.Text);
                user.UserPassword = pwd;
                UsersBLL.UpdateUser(user);
            }

             ScriptManager.RegisterStartupScript(this, GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
            
         
        }
    }
}
