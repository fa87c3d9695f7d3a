/*
 * Shows every stored field of one print job, chosen by the jobID query string, and lets the user
 * fetch that job's captured content, spool file or shadow file. On the first request the page
 * loads the job record, fills the labels and caches the record in ViewState. The three download
 * handlers read the record back from ViewState on postback instead of querying again, so they rely
 * on Page_Load having run first. Which server and port a download uses depends on the marker
 * character ($, & or @) in the stored image file name before its extension. Whether a button is
 * enabled depends on the view-content option, whether an image file name exists and the user's
 * content right.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Common;
using PrintControl.Web.Common;
using PrintControl.BO;

namespace PrintControl.Web.Log
{
    public partial class PrintLogDetail : PrintControl.Web.Common.BasePage
    {
        #region 页面初始化
        /// <summary>
        /// This runs before the master page is applied, the stage at which MasterPageFile can still
        /// be set; the multiple-group option picks between the two site layouts.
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
        #endregion

        #region Event
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postback the labels and the cached record persist through view state, so nothing
            // is loaded again.
            if (IsPostBack)
            {
                return;
            }

            // With no jobID the method stops here, so every label stays empty and ViewState holds
            // no record.
            string id = Request.QueryString["jobID"];
            if (string.IsNullOrEmpty(id))
            {
                return;
            }

            PrintLogsEntity PrintLog = PrintLogsBLL.GetPrintLogByJobID(int.Parse(id));
            // The click handlers reuse this cached record, so the entity must be serializable for
            // ViewState to store it.
            ViewState["printLog"] = PrintLog;

            // The global option sets all three content buttons first; the checks below can only
            // disable them, never enable them again.
            bool isEnableContent = OptionBLL.EnableViewContent();
            lbtnDownloadShd.Enabled = isEnableContent;
            lbtnDownloadSpl.Enabled = isEnableContent;
            lbtnContent.Enabled = isEnableContent;

            lblJobID.Text = PrintLog.JobID.ToString();
            lblIndex.Text = PrintLog.PrinterIndex.ToString();
            lblPrinter.Text = PrintLog.PrinterName;
            lblPrinterPort.Text = PrintLog.PrinterPort;
            lblPrinterServerName.Text = PrintLog.PrinterServer;
            lblPrinterShareName.Text = PrintLog.PrinterShare;
            lblComputer.Text = PrintLog.Computer;
            lblUser.Text = PrintLog.User;
            lblUserFullName.Text = PrintLog.UserFullName;
            lblGroupName.Text = PrintLog.GroupName;

            lblProject.Text = PrintLog.ProjectName;

            lblIP.Text = PrintLog.IP;
            lblMAC.Text = PrintLog.MAC;
            lblDocument.Text = PrintLog.Document;
            lblFileType.Text = PrintLog.FileType;
            lbtnContent.Text = PrintLog.ImgFileName;
            lblDriverType.Text = PrintLog.Uda01;

            lblTotalBytes.Text = PrintLog.TotalBytes.ToString();
            // Convert.ToInt32 shows these counts as whole numbers; if a stored value is
            // fractional, a tie rounds to even, so 2.5 shows as 2.
            lblTotalPages.Text = Convert.ToInt32(PrintLog.TotalPages).ToString();
            lblBytes.Text = PrintLog.BytesPrinted.ToString();
            lblPages.Text = Convert.ToInt32(PrintLog.PagesPrinted).ToString();
            lblCopies.Text = Convert.ToInt32(PrintLog.Copies).ToString();
            
            lblNotify.Text = PrintLog.NotifyName;
            lblDataType.Text = PrintLog.DataType;
            lblProcessor.Text = PrintLog.PrintProcessor;
            lblParameters.Text = PrintLog.Parameters;
            lblDriver.Text = PrintLog.DriverName;
            lblPriority.Text = PrintLog.Priority.ToString();
            lblPosition.Text = PrintLog.Position.ToString();
            lblStartTime.Text = PrintLog.StartTime.ToString();
            lblUntilTime.Text = PrintLog.UntilTime.ToString();
            lblSubmitTime.Text = PrintLog.SubmitTime.ToString();
            lblOrientation.Text = PrintLog.Orientation;
            lblPaper.Text = PrintLog.PaperSize;
            // Colour, duplex and status codes become display text through a resource key made of a
            // prefix plus the raw code; a key with no entry makes GetString return null, which
            // leaves the label empty.
            lblColor.Text = Resources.Common.ResourceManager.GetString("Color_" + PrintLog.Color);
            lblDuplex.Text = Resources.Common.ResourceManager.GetString("Duplex_" + PrintLog.Duplex);
            lblStatus.Text = Resources.Common.ResourceManager.GetString("Status_" + PrintLog.Status);
            // The result description is localized the same way after its '%' characters are
            // removed, e.g. "Printed 50%" looks up "PrintLog_Printed 50"; with no entry the raw
            // description is shown.
            string res = Resources.Log.ResourceManager.GetString("PrintLog_" + PrintLog.ResultDesc.Replace("%", ""));
            // "Manual Delete" is matched exactly before the lookup result is used, and its text
            // comes from the common resources instead.
            if (PrintLog.ResultDesc == "Manual Delete")
            {
                lblResult.Text = Resources.Common.ResourceManager.GetString("ManualDelete");
            }
            else
            {
                lblResult.Text = string.IsNullOrEmpty(res) ? PrintLog.ResultDesc : res;
            }
            
            lblUnitCost.Text = PrintLog.UnitCost.ToString();
            lblTotalCost.Text = PrintLog.TotalCost.ToString();
            lblAuditBy.Text = PrintLog.AuditBy;
            lblAuditTime.Text = PrintLog.AuditTime.ToString();
            lblAuditIP.Text = PrintLog.AuditIP;

            // With no captured file name there is nothing to download, so the spool and shadow
            // buttons are disabled; the content button keeps its earlier state.
            if (PrintLog.ImgFileName == string.Empty)
            {
                lbtnDownloadSpl.Enabled = false;
                lbtnDownloadShd.Enabled = false;
            }

            this.divProject.Visible = OptionBLL.EnableProject();

            // Non-admins with no content right lose all three buttons whatever the option says;
            // system admins skip this check.
            if (!IsSysAdmin && RightsInfo.Content == RightsDetail.None)
            {
                this.lbtnContent.Enabled = false;
                this.lbtnDownloadSpl.Enabled = false;
                this.lbtnDownloadShd.Enabled = false;
            }
        }

        /// <summary>
        /// Fetches the rendered content of the job. The name is the stored image file name cut at
        /// its first '.', e.g. "abc$12.shd" becomes "abc$12", so the stored name must contain a '.'
        /// or Substring throws. Names with $ or @ are fetched from the job's printer server with
        /// server.Uda04 in the argument position where the &amp; branch passes the HTTP server
        /// port.
        /// </summary>
        protected void lbtnContent_Click(object sender, EventArgs e)
        {
            PrintLogsEntity PrintLog = (PrintLogsEntity)ViewState["printLog"];
            ServersEntity server = ServersBLL.GetServerByServerID(PrintLog.ServerID);
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(PrintLog.PrinterID);
            string fileName = PrintLog.ImgFileName.Substring(0, PrintLog.ImgFileName.IndexOf("."));

            // The three marker checks are separate ifs, so a name that holds more than one marker
            // starts more than one download attempt.
            if (fileName.Contains("$"))
            {
                if (!WebUtility.DownLoadPrintContent(fileName, PrintLog.PrinterServer, server.Uda04, "Content", printer.DPI, PrintLog.Color))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
                }
            }
            if (fileName.Contains("&"))
            {
                // & content comes from the master server instead of the job's printer server, and
                // is requested as PdfContent.
                if (!WebUtility.DownLoadPrintContent(fileName, Utility.GetMasterServer(), Utility.GetHttpServerPort().ToString(), "PdfContent", printer.DPI, PrintLog.Color))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
                }
            }
            if (fileName.Contains("@"))
            {
                if (!WebUtility.DownLoadPrintContent(fileName, PrintLog.PrinterServer, server.Uda04, "XpsContent", printer.DPI, PrintLog.Color))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
                }
            }

            ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_FileNotFound), true);
            
        }

        /// <summary>
        /// Spool download: names with $ or @ share one branch against the printer server, and &amp;
        /// names go to the master server. DPI and colour are fixed at 0 and "M" here, while the
        /// content handler passes the printer's DPI and the job's colour.
        /// </summary>
        protected void lbtnDownloadSpl_Click(object sender, EventArgs e)
        {
            PrintLogsEntity PrintLog = (PrintLogsEntity)ViewState["printLog"];
            string fileName = PrintLog.ImgFileName.Substring(0, PrintLog.ImgFileName.IndexOf("."));
            ServersEntity server = ServersBLL.GetServerByServerID(PrintLog.ServerID);

            if (fileName.Contains("$") || fileName.Contains("@"))
            {
                if (!WebUtility.DownLoadPrintContent(fileName, PrintLog.PrinterServer, server.Uda04, "Spl", 0, "M"))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
                }                
            }
            if (fileName.Contains("&"))
            {
                if (!WebUtility.DownLoadPrintContent(fileName, Utility.GetMasterServer(), Utility.GetHttpServerPort().ToString(), "Spl", 0, "M"))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
                }
            }

            ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_FileNotFound), true);    
        }

        /// <summary>
        /// Shadow-file download, which matches the spool handler except that it requests the Shd
        /// kind.
        /// </summary>
        protected void lbtnDownloadShd_Click(object sender, EventArgs e)
        {
            PrintLogsEntity PrintLog = (PrintLogsEntity)ViewState["printLog"];
            string fileName = PrintLog.ImgFileName.Substring(0, PrintLog.ImgFileName.IndexOf("."));
            ServersEntity server = ServersBLL.GetServerByServerID(PrintLog.ServerID); 

            if (fileName.Contains("$") || fileName.Contains("@"))
            {
                if (!WebUtility.DownLoadPrintContent(fileName, PrintLog.PrinterServer, server.Uda04, "Shd", 0, "M"))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
                }
            }
            if (fileName.Contains("&"))
            {
                if (!WebUtility.DownLoadPrintContent(fileName, Utility.GetMasterServer(), Utility.GetHttpServerPort().ToString(), "Shd", 0, "M"))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
                }
            }

            ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_FileNotFound), true);
        }
        #endregion
    }
}
