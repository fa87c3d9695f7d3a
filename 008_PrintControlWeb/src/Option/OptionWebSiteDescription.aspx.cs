/*
 * Lets a user edit the description of one web-site record, found by the WEBID request parameter,
 * after PreInit picks a master page from the multiple-group option. On first load it shows the
 * site name and current description from WebSitesBLL. Without a valid id it sends the user back to
 * OptionWebSite.aspx. Submit saves the text only when no site already has exactly that
 * description, and otherwise shows an alert. Save and cancel both return to the list page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PrintControl.Entity;
using PrintControl.Business;

namespace PrintControl.Web.Option
{
    public class OptionWebSiteDescription : PrintControl.Web.Common.BasePage
    {
        protected Label Label1;
        protected Label Lable2;
        protected Label Label2;
        protected Label lblWebSite;
        protected Label Label3;
        protected TextBox txtWebSiteDesc;
        protected Button btnSubmit;
        protected Button btnCancel;
        protected Label Label5;

        /// <summary>
        /// The master page can only be changed in PreInit, before the page builds its control tree.
        /// </summary>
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

        /// <summary>
        /// Reads WEBID from Request.Params, which covers query string, form, cookies and server
        /// variables, and parses it again on every access. For example "12" gives 12, while a
        /// missing value or "abc" gives null.
        /// </summary>
        private int? WebID
        {
            get
            {
                int intWebID = 0;

                if (Request.Params["WEBID"] != null && int.TryParse(Request.Params["WEBID"].ToString(), out intWebID))
                {
                    return intWebID;
                }

                return null;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Any non-null id is loaded here as it stands, with no check on what
                // GetWebSitesByID returns.
                if (WebID != null)
                {
                    WebSitesEntity info = WebSitesBLL.GetWebSitesByID(int.Parse(WebID.ToString()));
                    lblWebSite.Text = info.WebSite;
                    this.txtWebSiteDesc.Text = info.WebDescription;
                }
                else
                {
                    Response.Redirect("OptionWebSite.aspx");
                }
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // When the id has gone missing by postback time, the click does nothing and the page
            // stays as it is.
            if (WebID != null)
            {

                List<WebSitesEntity> list = WebSitesBLL.GetWebSites();
                // The check is an exact, case-sensitive match against every site's description,
                // including this site's own. Submitting the unchanged description therefore raises
                // the duplicate alert instead of saving.
                if (!list.Select(q => q.WebDescription).ToList().Contains(txtWebSiteDesc.Text))
                {
                    WebSitesBLL.UpdateDescription(int.Parse(WebID.ToString()), txtWebSiteDesc.Text);
                    Response.Redirect("OptionWebSite.aspx");
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "same", "alert('" + Resources.Option.OptionWebSite_AlreadyExistWeb + "');", true);
                }
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("OptionWebSite.aspx");
        }
    }
}
