/*
 * Picks this page's master layout before the page is built: one layout when multiple groups are
 * enabled, another otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PrintControl.Web.User
{
    public partial class UserSetting : System.Web.UI.Page
    {
        /// <summary>
        /// MasterPageFile has to be set here, because ASP.NET rejects changes to it after PreInit.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (PrintControl.Business.OptionBLL.EnableMultipleGroup())
                Page.MasterPageFile = "~/Site.Master";
            else
                Page.MasterPageFile = "~/OldSite.Master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
