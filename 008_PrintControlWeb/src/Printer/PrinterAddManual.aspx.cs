/*
 * Adds a single printer from a typed-in name, IP, server, description and virtual flag. Page_Load
 * fills the server list on the first request. btnSubmit_Click then runs three checks in order: the
 * licence quota for non-virtual printers, a duplicate name and a duplicate IP. It stops at the
 * first failure with a browser alert. When all three pass, it logs the addition, inserts the
 * record and returns to the printer list.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;

namespace PrintControl.Web.Printer
{
    /// <summary>
    /// 功能描述:新增打印机
    /// </summary>
    public partial class PrinterAddManual : Common.BasePage
    {
        /// <summary>
        /// The master page must be set in PreInit; the multiple-group option picks the layout.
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
            // Bound only once; view state restores the list and the selected server on postback.
            if (!this.IsPostBack)
            {
                List<ServersEntity> servers = ServersBLL.GetServers();

                this.ddlServerName.DataTextField = "ServerName";
                this.ddlServerName.DataValueField = "ServerID";
                this.ddlServerName.DataSource = servers;
                this.ddlServerName.DataBind();
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The quota is consulted only when the virtual box is unticked, so virtual printers
            // are never limited by it.
            if (!this.chkIsVirtual.Checked && !CanCreateNotVirtualPrinter())
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning"
                    , string.Format("alert('{0}');", Resources.Printer.Printer_Msg_CannotCreateNotVirtualPrinter), true);
                return;
            }

            // The name is passed exactly as typed, without trimming.
            if (PrintersBLL.GetPrinterByPrinterName(this.txtPrinterName.Text) != null)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "SameName"
                    , string.Format("alert('{0}');", Resources.Printer.Printer_Msg_SameName), true);
                // Returns the cursor to the field that caused the rejection, as the IP check does
                // below.
                this.txtPrinterName.Focus();
                return;
            }
            if (PrintersBLL.GetPrinterByPrinterIP(this.txtPrinterIP.Text) != null)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "SameIP"
                    , string.Format("alert('{0}');", Resources.Printer.Printer_Msg_SameIP), true);
                this.txtPrinterIP.Focus();
                return;
            }

            // Image capture is fixed on here, and the IP comes from the form.
            PrintersEntity p = new PrintersEntity()
            {
                ServerID = int.Parse(ddlServerName.SelectedValue),
                PrinterName = this.txtPrinterName.Text,
                PrinterModel = string.Empty,
                PrinterDesc = this.txtDesc.Text,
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
                IsSaveImg = "Y",
                IsSaveRaw = "N",
                DPI = 100,
                IsManualAudit = "N",
                MFPSN = string.Empty,
                IsCopyConfigFee = "N",
                PrinterType = string.Empty,
                PrinterIP = this.txtPrinterIP.Text,
                CardReaderURI = string.Empty,
                CardReaderType = string.Empty,
                IsClientAudit = "N",
                IsCardAudit = "N",
                IsCardLogin = "N",
                IsFollowMe = "N",
                IsAudit = "N",
                IsVirtualPrinter = this.chkIsVirtual.Checked ? "Y" : "N",
                IsUniversalDriverUserAudit = "N"
            };

            // Logged before the insert, so a failing insert still leaves the log entry.
            OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_PrinterAdd, p.PrinterName, LoginUserName));
            PrintersBLL.InsertPrinter(p);

            Response.Redirect("~/Printer/PrinterList.aspx");
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Printer/PrinterList.aspx");
        }

        /// <summary>
        /// Returns true only when the licence sets a nonzero limit above the current printer count:
        /// a limit of 5 with 4 printers allows one more, with 5 it does not, and a limit of 0 never
        /// allows a non-virtual printer.
        /// </summary>
        private bool CanCreateNotVirtualPrinter()
        {
            bool canCreate = false;

            RegInfoEntity info = OptionBLL.GetRegInfo();
            RegInfo regInfo = PrintControl.Common.Utility.GetRegInfo(info.RegCode);

            int maxPrinters = regInfo.MaxPrinters;
            if (maxPrinters != 0 && maxPrinters > PrintersBLL.GetPrintersCount())
            {
                canCreate = true;
            }

            return canCreate;
        }
    }
}
