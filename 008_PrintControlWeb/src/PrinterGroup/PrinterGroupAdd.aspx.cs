/*
 * Adds a printer group. On first load it fills the server list with a placeholder followed by each
 * server name. On submit it checks the trimmed name against existing groups and checks that a real
 * server was picked, then inserts the group and returns to the group list. The master page is
 * chosen in PreInit from the multiple-group option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;

namespace PrintControl.Web.PrinterGroup
{
    public partial class PrinterGroupAdd : System.Web.UI.Page
    {
        /// <summary>
        /// ASP.NET allows the master page to be set only this early in the page life cycle; the
        /// multiple-group option picks between the two layouts.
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
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                LoadAllServers();
                // Pressing Enter in the form submits through the add button, and the cursor starts
                // in the name box; both are set only on the first request.
                Master.Page.Form.DefaultButton = btnAdd.UniqueID;
                Form.DefaultFocus = txtPrintGroupName.ClientID;
                lblIsExist.Visible = false;
            }
        }
        
        private void LoadAllServers()
        {
            List<string> serverNames = new List<string>();
            // The placeholder takes index 0, which btnAdd_Click treats as no server chosen.
            serverNames.Add(Resources.Common.Choose);
            List<ServersEntity> servers = ServersBLL.GetServers();
            if (servers != null && servers.Count > 0)
            {
                serverNames.AddRange(servers.Select(p => p.ServerName).ToList());
            }
            ddlServers.DataSource = serverNames;
            ddlServers.DataBind();
        }
        
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string printGroupName = txtPrintGroupName.Text.Trim();
            // A name counts as taken if the lookup returns any group; a null or empty list lets
            // the add go ahead.
            List<PrinterGroupsEntity> printerGroups = PrintersBLL.GetPrinterGroupByPrinterGroupName(printGroupName);
            if (printerGroups != null && 
                printerGroups.Count > 0)
            {
                lblIsExist.Visible = true;
                return;
            }
            lblIsExist.Visible = false;
            string serverName = string.Empty;
            if (ddlServers.SelectedIndex != 0)
            {
                lblIsExist0.Visible = false;
                serverName = ddlServers.SelectedValue;
            }
            else
            {
                lblIsExist0.Visible = true;
                return;
            }
            // New groups are stored as not deleted.
            PrinterGroupsEntity printerGroup = new PrinterGroupsEntity
                                                   {
                                                       PrinterGroupName = printGroupName,
                                                       ServerName = serverName,
                                                       IsDeleted = "N"
                                                   };
            PrintersBLL.InsertPrinterGroup(printerGroup);
            Response.Redirect("~/PrinterGroup/PrinterGroupList.aspx");
        }
        
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/PrinterGroup/PrinterGroupList.aspx");
        }
    }
}
