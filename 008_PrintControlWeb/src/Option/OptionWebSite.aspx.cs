/*
 * Lists the configured web sites, links each one to its description editor, and deletes the
 * checked ones. The grid is bound from WebSitesBLL.GetWebSites only on the first load. The delete
 * handler redirects back here, so the reloaded page shows the current list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PrintControl.Common;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;
using System.Web.Configuration;

namespace PrintControl.Web.Option
{
    public partial class OptionWebSite : BasePage
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
                this.Page.MasterPageFile = "~/Site.Master";
            else
                this.Page.MasterPageFile = "~/OldSite.Master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
                if (!IsPostBack)
                {
                    List<WebSitesEntity> lstWeb = WebSitesBLL.GetWebSites();
                    gvWebSite.DataSource = lstWeb;
                    gvWebSite.DataBind();
                    // Shows a browser confirm dialog before the delete postback, and cancelling it
                    // stops the postback.
                    btnDelete.Attributes.Add("onclick", "javascript:return(confirm('" + Resources.Option.OptionWebSite_SureDeleteWebSite + "'))");
                }
        }

        protected void gvWebSite_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                WebSitesEntity entity = (WebSitesEntity)e.Row.DataItem;
                Label lb = e.Row.Cells[2].FindControl("lbChangeDes") as Label;
                // The link passes the row's WebID as a query parameter to
                // OptionWebSiteDescription.aspx. It is written as raw markup into the label in the
                // third cell.
                lb.Text = "<a href='OptionWebSiteDescription.aspx?WebID=" + entity.WebID + "'>" + Resources.Option.OptionWebSite_EditDescription + "</a>";
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("OptionWebSiteAdd.aspx");
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // Each checked row is deleted by its own call, using the ID read from the lblWebID
            // label in the first cell.
            for (int i = 0; i < gvWebSite.Rows.Count; i++)
            {
                CheckBox ckb = gvWebSite.Rows[i].Cells[0].FindControl("chkSelect") as CheckBox;
                if (ckb.Checked)
                {
                    string webid = ((Label)gvWebSite.Rows[i].Cells[0].FindControl("lblWebID")).Text;
                    WebSitesBLL.DeleteWebSite(int.Parse(webid));
                }
            }
            // Redirecting reloads the page as a first request, so the grid is rebound without the
            // deleted sites.
            Response.Redirect("OptionWebSite.aspx");
        }
    }
}
