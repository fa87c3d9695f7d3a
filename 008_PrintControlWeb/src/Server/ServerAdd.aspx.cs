/*
 * Collects a new print server's name, IP address, description and three port numbers, then passes
 * them to the ServerAddNext.aspx step in the query string. Before it redirects, btnNext_Click
 * looks up the name through ServersBLL and stops with an alert if that name is already taken.
 * Page_PreInit chooses the master page from the multiple-group option on every request. Page_Load
 * adds nothing beyond its postback check.
 */
namespace PrintControl.Web.Server
{
    using PrintControl.Business;
    using System;
    using System.Net;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using PrintControl.Web.Common;
    using PrintControl.Common;
    using System.Web.UI.WebControls;

    public partial class ServerAdd : BasePage
    {
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Server/ServerList.aspx");
        }

        protected void btnCurrentServer_Click(object sender, EventArgs e)
        {
            // Fills the name box with the host name of the machine running this web application,
            // not the browser's machine.
            txtServerName.Text = Dns.GetHostName();
        }

        protected void btnNext_Click(object sender, EventArgs e)
        {
            string serverName = txtServerName.Text;
            string serverIP = txtServerIP.Text;
            string serverDesc = txtServerDesc.Text;

            // A name counts as taken only when the lookup returns an entity whose ServerID is not
            // 0, so a returned entity with ServerID 0 lets the add go ahead.
            if (ServersBLL.GetServerByServerName(serverName) != null && ServersBLL.GetServerByServerName(serverName).ServerID != 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "same", "alert('" + Resources.Server.ServerAdd_Same + "')", true);
                // Returning here keeps the user on this page with everything they typed.
                return;
            }

            StringBuilder sbParams = new StringBuilder();

            sbParams.Append("~/Server/ServerAddNext.aspx?");
            // Name, IP and description are free text, so they are URL-encoded; the port fields are
            // appended exactly as entered.
            sbParams.Append("serverName=").Append(HttpUtility.UrlEncode(serverName));
            sbParams.Append("&serverIP=").Append(HttpUtility.UrlEncode(serverIP));
            sbParams.Append("&serverDesc=").Append(HttpUtility.UrlEncode(serverDesc));
            sbParams.Append("&httpPort=").Append(txtHttpPort.Text);
            sbParams.Append("&uservicePort=").Append(txtUservicePort.Text);
            sbParams.Append("&lpdPort=").Append(txtLpdPort.Text);

            Response.Redirect(sbParams.ToString());
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page has to be set in PreInit, because ASP.NET throws if MasterPageFile
            // is changed later in the page life cycle.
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
            if (IsPostBack)
            {
                return ;
            }
        }
    }
}
