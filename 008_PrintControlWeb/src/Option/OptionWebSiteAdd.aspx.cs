/*
 * Adds a web site and its description if neither value is already in use, then returns to the web
 * site list. It derives directly from Page but still picks its master page from the multiple-group
 * setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Business;
using PrintControl.Entity;

namespace PrintControl.Web.Option
{
    public partial class OptionWebSiteAdd : System.Web.UI.Page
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

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string strWebSite = txtWebSite.Text.Trim();
            string strWebSiteDesc = txtWebSiteDesc.Text.Trim();

            List<WebSitesEntity> websites = WebSitesBLL.GetWebSites();
            // A null or empty list skips the check. Both comparisons are exact, case-sensitive
            // matches on the trimmed input, so "Site" and "site" differ. A match on the address or
            // the description alone is enough to reject.
            if (websites != null && websites.Count > 0)
            {
                List<string> lstWebSites = websites.Select(q => q.WebSite).ToList();
                List<string> lstWebSitesDesc = websites.Select(q => q.WebDescription).ToList();
                if (lstWebSites.Contains(strWebSite) || lstWebSitesDesc.Contains(strWebSiteDesc))
                {
                    // The message appears in Label5 and nothing is saved.
                    Label5.Text = Resources.Option.OptionWebSite_AlreadyExistWeb;
                    return;
                }
            }

            WebSitesBLL.InsertWebSite(strWebSite, strWebSiteDesc);
            Response.Redirect("~/Option/OptionWebSite.aspx");

        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionWebSite.aspx");
        }
    }
}
