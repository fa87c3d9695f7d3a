/*
 * Lets an operator pick a print server, load its printers into a grid, tick the ones to monitor
 * and save them as new printer records. Page_PreInit chooses the master page, and Page_Load opens
 * the menu and fills the server list once. btnSearch_Click binds the grid, and btnSubmit_Click
 * reads the ticked rows back out of it. On submit it first checks the licensed printer quota,
 * counting only monitored rows not flagged virtual, then logs each printer and saves them all
 * together. Grid cells are read by fixed index, so the markup's column order must not change.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using PrintControl.BO;
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;

namespace PrintControl.Web.Printer
{
    /// <summary>
    /// 功能描述:新增打印机
    /// </summary>
    public partial class PrinterAdd : Common.BasePage
    {
        /// <summary>
        /// The master page can only be switched in PreInit, before the control tree is built; the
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
            // Opens the second pane of the master's accordion menu on every request, so whichever
            // master was chosen is expected to contain a control named accMenu.
            Accordion acc = (Accordion)Master.FindControl("accMenu");
            acc.SelectedIndex = 1;
            if (!this.IsPostBack)
            {
                // Bound only on the first request; on postbacks view state restores the list and
                // the user's selection, and rebinding here would reset the choice before the click
                // handlers read it.
                FillServerList();
            }
        }

        private void FillServerList()
        {
            ddlServers.DataValueField = "ServerID";
            ddlServers.DataTextField = "ServerName";
            ddlServers.DataSource = ServersBLL.GetServers();
            ddlServers.DataBind();
        }

        protected void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // sender is the header checkbox; its state is copied to the chkMonitor box in the
            // first cell of every row.
            CheckBox chk = (CheckBox)sender;

            CheckBox chkMonitor;
            foreach (GridViewRow row in gvPrinters.Rows)
            {
                chkMonitor = (CheckBox)row.Cells[0].FindControl("chkMonitor");
                chkMonitor.Checked = chk.Checked;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string serverName = this.ddlServers.SelectedItem.Text;
            // Both the text and the value are read: the displayed server name drives the printer
            // lookup, and the ID is used for the lookup of the server record.
            int serverID = int.Parse(this.ddlServers.SelectedValue);
            ServersEntity se = ServersBLL.GetServerByServerID(serverID);

            BO.PrinterList list = PrintersBLL.GetPrinterListByServerName(serverName, se.Uda04);

            // When there is no result the grid is not rebound, so it keeps the rows it showed
            // before.
            if (list == null || list.Printers == null)
            {
                return;
            }

            gvPrinters.DataSource = PrintersBLL.GetNotExistPrinterObjs(list, serverID);
            gvPrinters.DataBind();
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The server is looked up again by its displayed name; if none matches, nothing is
            // saved and no message is shown.
            ServersEntity se = ServersBLL.GetServerByServerName(this.ddlServers.SelectedItem.Text);
            if (se == null)
            {
                return;
            }

            RegInfoEntity info = OptionBLL.GetRegInfo();
            RegInfo regInfo = PrintControl.Common.Utility.GetRegInfo(info.RegCode);

            int maxPrinters = regInfo.MaxPrinters;
            // A MaxPrinters of 0 skips the quota check entirely.
            if (maxPrinters != 0)
            {
                // maxPrinters now holds the remaining slots: a limit of 10 with 8 saved printers
                // leaves 2, and it goes negative when more are saved than licensed.
                maxPrinters -= PrintersBLL.GetPrintersCount();

                int count = 0;
                foreach (GridViewRow row in gvPrinters.Rows)
                {
                    CheckBox chkMonitor = (CheckBox)row.Cells[0].FindControl("chkMonitor");
                    CheckBox chkIsVirtual = (CheckBox)row.Cells[2].FindControl("chkIsVirtual");
                    // Rows ticked as virtual do not count against the limit.
                    if (chkMonitor.Checked && !chkIsVirtual.Checked)
                    {
                        count++;
                    }
                }
                // With 2 slots left and 3 ticked non-virtual rows, 3 > 2 refuses the whole save; a
                // negative remainder is shown to the user as 0.
                if (count > maxPrinters)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning"
                        , string.Format("alert('{0}');", string.Format(Resources.Server.ServerAdd_MaxPrinter, maxPrinters < 0 ? 0 : maxPrinters)), true);
                    return;
                }

            }

            List<PrintersEntity> printers = new List<PrintersEntity>();
            foreach (GridViewRow row in gvPrinters.Rows)
            {
                // Only ticked rows become records; the capture and virtual flags come from cells 1
                // and 2, the name from cell 3 and the description from cell 5.
                CheckBox chkMonitor = (CheckBox)row.Cells[0].FindControl("chkMonitor");

                if (chkMonitor.Checked)
                {
                    CheckBox chkCapture = (CheckBox)row.Cells[1].FindControl("chkCapture");
                    CheckBox chkIsVirtual = (CheckBox)row.Cells[2].FindControl("chkIsVirtual");

                    // GridView renders an empty bound cell as "&nbsp;", which is mapped back to an
                    // empty description; Uda05 gets a fresh GUID as 32 uppercase hex digits
                    // without hyphens, and all counters start at zero.
                    PrintersEntity p = new PrintersEntity()
                    {
                        ServerID = se.ServerID,
                        PrinterName = row.Cells[3].Text.Trim(),
                        PrinterModel = string.Empty,
                        PrinterDesc = row.Cells[5].Text == "&nbsp;" ? "" : row.Cells[5].Text,
                        AddDate = DateTime.Now,
                        UpdateDate = DateTime.Now,
                        BeginDate = DateTime.Now,
                        TotalJobs = 0M,
                        TotalPages = 0M,
                        TotalCost = 0M,
                        Color = "A",
                        IsMonitored = "Y",
                        IsDeleted = "N",
                        ConfigID = 0,
                        IsSaveImg = chkCapture.Checked ? "Y" : "N",
                        IsSaveRaw = "N",
                        DPI = 100,
                        IsManualAudit = "N",
                        MFPSN = string.Empty,
                        IsCopyConfigFee = "N",
                        PrinterType = string.Empty,
                        PrinterIP = string.Empty,
                        CardReaderURI = string.Empty,
                        CardReaderType = string.Empty,
                        IsClientAudit = "N",
                        IsCardAudit = "N",
                        IsCardLogin = "N",
                        IsFollowMe = "N",
                        IsAudit = "N",
                        Uda05 = Guid.NewGuid().ToString("N").ToUpper(),
                        Uda03 = "N",
                        IsVirtualPrinter = chkIsVirtual.Checked ? "Y" : "N",
                        IsUniversalDriverUserAudit = "N"
                    };
                    printers.Add(p);
                }
            }

            // One log entry per printer, naming it and the logged-in user, is written before the
            // batch save.
            printers.ForEach(o =>
            {
                OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_PrinterAdd, o.PrinterName, LoginUserName));
            });
            PrintersBLL.SavePrinters(printers);

            // Redirect ends the request, so nothing after it runs.
            Response.Redirect("~/Printer/PrinterList.aspx");
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Printer/PrinterList.aspx");
        }
    }
}
