/*
 * Sets a new password for the account named in the AdminName query parameter, looking in the
 * admins store first and the users store second. Page_Load shows the name, or redirects back to
 * OptionManager.aspx when the name is missing or found in neither store. btnSubmit_Click writes
 * the password to whichever store holds the name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PrintControl.Common;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Option
{
    public partial class OptionManagerPWD : BasePage
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page may only be set during PreInit or earlier.
            if (OptionBLL.EnableMultipleGroup())
                this.Page.MasterPageFile = "~/Site.Master";
            else
                this.Page.MasterPageFile = "~/OldSite.Master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (!IsPostBack)
            {
                if (Request.Params["AdminName"] != null)
                {
                    string adminName = Convert.ToString(Request.Params["AdminName"]);
                    // OptionManager lists the administrators of the Users table; the Admins table holds the others.
                    if (AdminsBLL.GetAdminsByName(adminName) == null && UsersBLL.GetUserByName(adminName) == null)
                    {
                        // Response.Redirect with only a URL ends the request, so the label below
                        // is never filled for an unknown name.
                        Response.Redirect("OptionManager.aspx");
                    }
                    // The name is encoded for display and btnSubmit_Click decodes it back. A name
                    // like a&b sits in the markup as a&amp;b and is read back as a&b.
                    this.lbUserName.Text = HttpUtility.HtmlEncode(adminName);
                }
                else
                {
                    Response.Redirect("OptionManager.aspx");
                }
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("OptionManager.aspx");
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string password = this.TextBox1.Text;
            string pwd = this.TextBox2.Text;
            // The two entries must match exactly. On a mismatch the message is shown and nothing
            // is saved.
            if (password != pwd)
            {
                this.Label5.Text = Resources.Option.OptionManager_PasswordNotSame;
                return;
            }

            // The name is read from the label rather than the query string, so it must stay
            // decoded to match the stored admin name. A name with no Admins row is a user's.
            string adminName = HttpUtility.HtmlDecode(this.lbUserName.Text);
            if (AdminsBLL.GetAdminsByName(adminName) != null)
            {
                AdminsBLL.UpdatePassword(adminName, password);
            }
            else
            {
                // This branch runs when no Admins row has the name. Page_Load only shows names
                // that exist in one of the two stores.
                UsersEntity user = UsersBLL.GetUserByName(adminName);
                user.UserPassword = password;
                UsersBLL.UpdateUser(user);
            }

            Response.Redirect("OptionManager.aspx");
        }
    }
}
