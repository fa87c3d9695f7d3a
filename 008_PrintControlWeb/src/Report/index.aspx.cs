/*
 * Report index page whose only logic picks the master layout before the page is built: Site.Master
 * when multiple groups are enabled and OldSite.Master otherwise; Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using PrintControl.Business;
using PrintControl.BO;
using PrintControl.Common;

namespace PrintControl.Web.Report
{
    public partial class ReportIndex : System.Web.UI.Page
    {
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
            
        }
    }
}
