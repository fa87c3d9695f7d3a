/*
 * Second step of adding a print server: it lists the printers reported by the server named in the
 * query string and lets the user tick which to monitor and capture. On submit it checks the
 * licensed printer limit, builds one PrintersEntity per ticked row and writes system log entries.
 * It then saves the server and printers through ServersBLL, appends a client-service URL to a
 * downloadable CabClient.exe and redirects to the server list. The server's details travel only in
 * the query string, so submit reads them from there again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using PrintControl.Entity;
using PrintControl.Common;
using PrintControl.Web.Common;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Threading;
namespace PrintControl.Web.Server
{
    public partial class ServerAddNext : BasePage
    {
        /// <summary>
        /// The master page depends on the multiple-group option and must be set in PreInit.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (PrintControl.Business.OptionBLL.EnableMultipleGroup() == false)
            {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
            else
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is filled only on first load. On postback it is not rebound, so the submit
            // handler reads the rows the page restored with their checkbox states.
            if (IsPostBack)
                return;

            string serverName = Request.QueryString["serverName"];
            string httpPort = Request.QueryString["httpPort"];
            // A null list leaves the grid empty, and submit then finds no printer rows to add.
            BO.PrinterList printerList = PrintControl.Business.PrintersBLL.GetPrinterListByServerName(serverName, httpPort);
            if (printerList != null)
            {
                gvPrinters.DataSource = printerList.Printers;
                gvPrinters.DataBind();
            }
        }

        protected void gvPrinters_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Professional registrations hide the capture column in the header and in every row
            // and clear each capture box, so every printer is saved with IsSaveImg N.
            if (e.Row.RowType == DataControlRowType.Header && ProductInfo.RegInfo.IsProfessional == "Y")
            {
                e.Row.Cells[1].Visible = false;
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                CheckBox chkCapture = (CheckBox)e.Row.Cells[1].FindControl("chkCapture");
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    chkCapture.Checked = false;
                    e.Row.Cells[1].Visible = false;
                }
            }
        }

        protected void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // The header checkbox state is copied to every row's monitor checkbox; capture and
            // virtual boxes are left alone.
            CheckBox chk = (CheckBox)sender;
            foreach (GridViewRow row in gvPrinters.Rows)
            {
                CheckBox cksub = (CheckBox)row.Cells[0].FindControl("chkMonitor");
                cksub.Checked = chk.Checked;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // MaxPrinters 0 skips the licence check. Otherwise the remaining allowance is the
            // maximum minus the printers already stored, and only ticked, non-virtual rows count
            // against it. With a maximum of 20 and 18 stored, 3 such rows show the alert with 2
            // and save nothing. A negative allowance is shown as 0.
            int maxPrinter = ProductInfo.RegInfo.MaxPrinters;
            if (maxPrinter != 0)
            {
                maxPrinter -= PrintControl.Business.PrintersBLL.GetPrintersCount();
                int monitorPrinterCount = 0;
                foreach (GridViewRow row in gvPrinters.Rows)
                {
                    CheckBox chkMonitor = (CheckBox)row.Cells[0].FindControl("chkMonitor");
                    CheckBox chkIsVirtual = (CheckBox)row.Cells[2].FindControl("chkIsVirtual");
                    if (chkMonitor.Checked && !chkIsVirtual.Checked)
                    {
                        monitorPrinterCount++;
                    }
                }
                if (monitorPrinterCount > maxPrinter)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", string.Format(Resources.Server.ServerAdd_MaxPrinter, maxPrinter < 0 ? 0 : maxPrinter)), true);
                    return;
                }
            }
            List<PrintersEntity> list = new List<PrintersEntity>();
            int iCount = 0;
            int i = 0;
            foreach (GridViewRow row in gvPrinters.Rows)
            {
                // i counts every row and becomes InstalledPrinters. iCount counts ticked rows,
                // virtual ones included, and becomes MonitoredPrinters.
                i++;
                CheckBox ckEnable = (CheckBox)row.Cells[0].FindControl("chkMonitor");
                if (ckEnable.Checked)
                {
                    iCount++;
                    CheckBox ckIsSaveImg = (CheckBox)row.Cells[1].FindControl("chkCapture");
                    CheckBox chkIsVirtual = (CheckBox)row.Cells[2].FindControl("chkIsVirtual");
                    // Cells 3 and 5 hold the printer name and description. GridView renders an
                    // empty cell as &nbsp;, which is stored as an empty description. All other
                    // fields take fixed defaults; only capture and virtual come from the row.
                    PrintersEntity printer = new PrintersEntity()
                    {
                        PrinterName = row.Cells[3].Text,
                        PrinterModel = string.Empty,
                        PrinterDesc = (row.Cells[5].Text == "&nbsp;") ? "" : row.Cells[5].Text,
                        AddDate = DateTime.Now,
                        UpdateDate = DateTime.Now,
                        BeginDate = DateTime.Now,
                        TotalJobs = 0,
                        TotalPages = 0,
                        TotalCost = 0,

                        Color = "A",
                        IsMonitored = "Y",
                        IsDeleted = "N",
                        ConfigID = 0,
                        IsSaveImg = (ckIsSaveImg.Checked ? "Y" : "N"),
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
                        Uda01 = "Y",
                        Uda02 = "N",
                        Uda03 = "N",
                        Uda04 = "",
                        Uda05 = "",
                        Uda06 = "N",
                        IsVirtualPrinter = (chkIsVirtual.Checked ? "Y" : "N"),
                        IsUniversalDriverUserAudit = "N"
                    };
                    list.Add(printer);
                }
            }

            string serverName = Request.QueryString["serverName"];
            string serverIP = Request.QueryString["serverIP"];
            string serverDesc = Request.QueryString["serverDesc"];
            string httpPort = Request.QueryString["httpPort"];
            string uservicePort = Request.QueryString["uservicePort"];
            string lpdPort = Request.QueryString["lpdPort"];
            // Ports from the query string are stored in Uda02 (uservicePort), Uda03 (lpdPort) and
            // Uda04 (httpPort).
            ServersEntity server = new ServersEntity()
            {
                ServerName = serverName,
                ServerIP = serverIP,
                ServerMAC = string.Empty,
                ServerDesc = serverDesc,
                AddDate = DateTime.Now,
                UpdateDate = DateTime.Now,
                InstalledPrinters = i,
                MonitoredPrinters = iCount,
                TotalJobs = 0,
                TotalPages = 0,
                TotalCost = 0,
                IsMonitored = "Y",
                IsDeleted = "N",
                Uda02 = uservicePort,
                Uda03 = lpdPort,
                Uda04 = httpPort
            };

            // Log entries for the server and each printer are written before the save, so they
            // exist even if SaveServersAndPrinters throws.
            PrintControl.Business.OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_ServerAdd, serverName, LoginUserName));
            list.ForEach(q => PrintControl.Business.OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_PrinterAdd, q.PrinterName, LoginUserName)));

            PrintControl.Business.ServersBLL.SaveServersAndPrinters(server, list);

            bool enableClient = PrintControl.Business.OptionBLL.EnableClient();
            bool enableClientReminder = PrintControl.Business.OptionBLL.EnableClientReminder();
            string clientRemindURL = string.Empty;
            // The URL ends in ;0 only when the client is enabled and its reminder disabled; every
            // other combination ends in ;1.
            if (enableClient && enableClientReminder)
            {
                clientRemindURL = "http://{0}:{1}/ClientService/;1";
            }
            else if (enableClient && !enableClientReminder)
            {
                clientRemindURL = "http://{0}:{1}/ClientService/;0";
            }
            else
            {
                clientRemindURL = "http://{0}:{1}/ClientService/;1";
            }
            //modify CabClient file
            try
            {
                string filePath = string.Format(@"{0}\Avalon\Download\CabClient.exe", PrintControl.Common.Utility.GetInstallPath());
                if (File.Exists(filePath))
                {
                    // The URL, filled with the server IP and port 8300, is copied into a
                    // 250-character buffer whose unused tail stays as null characters. The whole
                    // buffer is appended to the end of CabClient.exe, so each submit adds another
                    // 250-character block. An unrecognised host name or a URL longer than 250
                    // characters skips the write.
                    char[] data = new char[250];
                    string url = string.Format(clientRemindURL, serverIP, 8300);
                    if (Uri.CheckHostName(serverIP) == UriHostNameType.Unknown || url.Length > data.Length)
                    {
                        log.Error("Invalid server address, CabClient not updated.");
                    }
                    else
                    {
                        using (FileStream fs = new FileStream(filePath, FileMode.Append, FileAccess.Write))
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            char[] chars = url.ToCharArray();
                            for (int j = 0; j < chars.Length; j++)
                            {
                                data[j] = chars[j];
                            }
                            sw.Write(data, 0, data.Length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any file error is only logged, so the redirect below still happens.
                log.Error("Read or write CabClient error, ", ex);
            }
            Response.Redirect("~/Server/ServerList.aspx");
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel returns to the first add page without saving anything.
            Response.Redirect("~/Server/ServerAdd.aspx");
        }
        protected void BtnSubmitClick(object sender, EventArgs e)
        {
            // Only blocks the request thread for one second and does nothing else.
            Thread.Sleep(1000);
        }
    }


}
