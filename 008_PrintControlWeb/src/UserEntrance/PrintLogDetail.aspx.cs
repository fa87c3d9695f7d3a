/*
 * Shows the details of one print job and serves its captured print data as downloads. On the first
 * request, Page_Load loads the job named by the jobID query value, fills the labels and stores the
 * entity in ViewState, so the three link-button handlers can read it again on postback. Each
 * handler picks a route from a marker in the part of ImgFileName before its first dot. Names
 * containing "$" go to WebUtility.DownLoadPrintContent with a kind of "Content", "Shd" or "Spl".
 * Names containing "@" (handled only for Content and Spl) are rendered by
 * ShowContent.GetPrintContentImage, and the first page image is then streamed from
 * Export/PrintImage. Page_Load also turns download buttons off to match these markers.
 */
namespace PrintControl.Web.UserEntrance
{
    using PrintControl.Business;
    using PrintControl.Common;
    using PrintControl.Entity;
    using PrintControl.Web.Common;
    using System;
    using System.Data;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public partial class PrintLogDetail : BasePage
    {
        protected void lbtnContent_Click(object sender, EventArgs e)
        {
            // The entity comes only from Page_Load's first, non-postback run, so this depends on
            // the page having been opened with a jobID.
            PrintLogsEntity printLog = (PrintLogsEntity)ViewState["printLog"];
            ServersEntity serverInfo = ServersBLL.GetServerByServerID(printLog.ServerID);
            PrintersEntity printerInfo = PrintersBLL.GetPrinterByPrinterID(printLog.PrinterID);

            // The base name is the text before the first dot, for example "ab$12.spl" gives
            // "ab$12".
            string fileName = printLog.ImgFileName.Substring(0, printLog.ImgFileName.IndexOf("."));

            if (fileName.Contains("$"))
            {
                // For content, the printer's DPI is passed along with the "Content" kind; a false
                // result shows the content-not-found alert.
                if (!WebUtility.DownLoadPrintContent(fileName, printLog.PrinterServer, serverInfo.Uda04, "Content", printerInfo.DPI, "M"))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
                }
            }
            else if (fileName.Contains("@"))
            {
                int splTotalImgPages = 0;
                string newImgFile = "";
                if (ShowContent.GetPrintContentImage(serverInfo.ServerName, serverInfo.Uda04, printLog.ImgFileName,
                    printLog.Color, printerInfo.DPI, out splTotalImgPages, ref newImgFile, ""))
                {
                    // The first page image is named from the first 32 characters of the base name
                    // plus "0.jpg". It sits in a subfolder named by its first two characters, so a
                    // name starting "ab" is read from Export/PrintImage/ab/.
                    string imgFileName = fileName.Substring(0, 32) + "0" + ".jpg";
                    string img = Server.MapPath("~/Export/PrintImage/") + imgFileName.Substring(0, 2) + "\\" + imgFileName;

                    if (imgFileName != " ")
                    {
                        FileInfo file = new FileInfo(img);
                        if (file.Exists)
                        {
                            // The whole image is read into memory and the stream is closed before
                            // anything is written to the response.
                            FileStream fs = new FileStream(img, FileMode.Open);

                            byte[] bytes = new byte[fs.Length];

                            fs.Read(bytes, 0, bytes.Length);

                            fs.Close();

                            HttpContext.Current.Response.ContentType = "application/octet-stream";

                            HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + imgFileName);

                            HttpContext.Current.Response.BinaryWrite(bytes);

                            // Response.End ends the request right away, so after a successful send
                            // the file-not-found alert below is never registered.
                            HttpContext.Current.Response.End();
                        }
                    }
                }
            }

            // Reached whenever the request was not ended above: no marker in the name, the image
            // could not be produced, or the expected jpg does not exist.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_FileNotFound), true);
        }

        protected void lbtnDownloadShd_Click(object sender, EventArgs e)
        {
            PrintLogsEntity printLog = (PrintLogsEntity)ViewState["printLog"];
            ServersEntity serverInfo = ServersBLL.GetServerByServerID(printLog.ServerID);

            string fileName = printLog.ImgFileName.Substring(0, printLog.ImgFileName.IndexOf("."));
            if(fileName.Contains("$"))
            {
                // Shadow data uses the "Shd" kind and a DPI of 0. Page_Load disables this button
                // for "@" names, so only the "$" route is handled here.
                if(!WebUtility.DownLoadPrintContent(fileName, printLog.PrinterServer, serverInfo.Uda04, "Shd", 0, "M"))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
                }
            }

            ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_FileNotFound), true);
        }

        protected void lbtnDownloadSpl_Click(object sender, EventArgs e)
        {
            PrintLogsEntity printLog = (PrintLogsEntity)ViewState["printLog"];
            string fileName = printLog.ImgFileName.Substring(0, printLog.ImgFileName.IndexOf("."));
            ServersEntity serverInfo = ServersBLL.GetServerByServerID(printLog.ServerID);
            if (fileName.Contains("$"))
            {
                // Same route as the content download, but with the "Spl" kind and a DPI of 0.
                if(!WebUtility.DownLoadPrintContent(fileName,printLog.PrinterServer,serverInfo.Uda04,"Spl", 0, "M"))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
                }
            }
            else if (fileName.Contains("@"))
            {
                int splTotalImgPages = 0;
                string newImgFile = "";
                // The printer is looked up only on this route, because only image rendering needs
                // its DPI.
                PrintersEntity printerInfo = PrintersBLL.GetPrinterByPrinterID(printLog.PrinterID);
                if(ShowContent.GetPrintContentImage(serverInfo.ServerName, serverInfo.Uda04, printLog.ImgFileName,
                    printLog.Color, printerInfo.DPI, out splTotalImgPages, ref newImgFile, ""))
                {
                    string imgFileName = fileName.Substring(0, 32) + "0" + ".jpg";
                    string img = Server.MapPath("~/Export/PrintImage/") + imgFileName.Substring(0, 2) + "\\" + imgFileName;

                    if (imgFileName != " ")
                    {
                        FileInfo file = new FileInfo(img);
                        if (file.Exists)
                        {
                            FileStream fs = new FileStream(img, FileMode.Open);

                            byte[] bytes = new byte[fs.Length];

                            fs.Read(bytes, 0, bytes.Length);

                            fs.Close();

                            HttpContext.Current.Response.ContentType = "application/octet-stream";

                            HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + imgFileName);

                            HttpContext.Current.Response.BinaryWrite(bytes);

                            HttpContext.Current.Response.End();
                        }
                    }
                }
            }

            ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_FileNotFound), true);            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }

            // Without a jobID nothing is loaded, the labels stay empty and ViewState holds no
            // print log for the handlers.
            string jobID = Request.QueryString["jobID"];

            if (string.IsNullOrEmpty(jobID))
            {
                return;
            }

            PrintLogsEntity printLog = PrintLogsBLL.GetPrintLogByJobID(int.Parse(jobID));

            // The entity is kept in ViewState so the download postbacks can use it without loading
            // it again. Anything stored there has to be serializable.
            ViewState["printLog"] = printLog;
            
            lblJobID.Text = printLog.JobID.ToString();
            lblIndex.Text = printLog.PrinterIndex.ToString();
            lblPrinter.Text = printLog.PrinterName;
            lblPrinterPort.Text = printLog.PrinterPort;
            lblPrinterServerName.Text = printLog.PrinterServer;
            lblPrinterShareName.Text = printLog.PrinterShare;
            lblComputer.Text = printLog.Computer;
            lblUser.Text = printLog.User;
            lblUserFullName.Text = printLog.UserFullName;
            lblGroupName.Text = printLog.GroupName;
            lblProject.Text = printLog.ProjectName;
            lblIP.Text = printLog.IP;
            lblMAC.Text = printLog.MAC;
            lblDocument.Text = printLog.Document;
            lblFileType.Text = printLog.FileType;
            lbtnContent.Text = printLog.ImgFileName;
            lblDriverType.Text = printLog.Uda01;
            lblTotalBytes.Text = printLog.TotalBytes.ToString();
            lblTotalPages.Text = Convert.ToInt32(printLog.TotalPages).ToString();
            lblBytes.Text = printLog.BytesPrinted.ToString();
            lblPages.Text = Convert.ToInt32(printLog.PagesPrinted).ToString();
            lblCopies.Text = Convert.ToInt32(printLog.Copies).ToString();
            lblNotify.Text = printLog.NotifyName;
            lblDataType.Text = printLog.DataType;
            lblProcessor.Text = printLog.PrintProcessor;
            lblParameters.Text = printLog.Parameters;
            lblDriver.Text = printLog.DriverName;
            lblPriority.Text = printLog.Priority.ToString();
            lblPosition.Text = printLog.Position.ToString();
            lblStartTime.Text = printLog.StartTime.ToString();
            lblUntilTime.Text = printLog.UntilTime.ToString();
            lblSubmitTime.Text = printLog.SubmitTime.ToString();
            lblOrientation.Text = printLog.Orientation;
            lblPaper.Text = printLog.PaperSize;
            // Resource keys are built from a prefix and the stored value, for example Color 1
            // looks up "Color_1". ResourceManager.GetString returns null for a missing key, which
            // leaves the label empty.
            lblColor.Text = Resources.Common.ResourceManager.GetString("Color_" + printLog.Color);
            lblDuplex.Text = Resources.Common.ResourceManager.GetString("Duplex_" + printLog.Duplex);
            lblStatus.Text = Resources.Common.ResourceManager.GetString("Status_" + printLog.Status);
            // Percent signs are removed before the lookup, so "50%" becomes the key "PrintLog_50".
            // If no resource exists, the raw ResultDesc is shown instead.
            string resultDesc = Resources.Log.ResourceManager.GetString("PrintLog_" + printLog.ResultDesc.Replace("%",""));
            lblResult.Text = string.IsNullOrEmpty(resultDesc) ? printLog.ResultDesc : resultDesc;
            lblUnitCost.Text = printLog.UnitCost.ToString();
            lblTotalCost.Text = printLog.TotalCost.ToString();
            lblAuditBy.Text = printLog.AuditBy;
            lblAuditTime.Text = printLog.AuditTime.ToString();
            lblAuditIP.Text = printLog.AuditIP;

            // With no captured file there is nothing to download, so both file buttons are
            // disabled. The content link stays enabled and its handler shows the not-found alert.
            if (printLog.ImgFileName == string.Empty)
            { 
                lbtnDownloadSpl.Enabled = false;
                lbtnDownloadShd.Enabled = false;
            }
            else if (printLog.ImgFileName.Contains("@"))
            {
                // "@" names have no shadow-file route, so only the Shd button is turned off; Spl
                // can still render the image.
                lbtnDownloadShd.Enabled = false;
            }

            // The project row is shown only when the project option is enabled.
            divProject.Visible = OptionBLL.EnableProject();
        }
    }
}
