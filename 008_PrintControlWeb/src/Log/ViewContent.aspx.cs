/*
 * Shows the printed pages of one job in the tiffViewer control and lets the user download its
 * content. The job comes either from a print log entry (jobID in the query string) or from a print
 * queue entry (QueueId); jobID wins when both are present. Page_Load runs once per visit. It
 * resolves the record, the server that holds its images and the printer whose DPI is needed, then
 * fetches the images through ShowContent and points the viewer at them. Any missing record goes
 * through ShowError. lbtnDownload_Click repeats the same lookups from the query string on postback
 * instead of relying on state kept by Page_Load.
 */
using System;
using PrintControl.Entity;
using PrintControl.Business;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Common;
using PrintControl.Web.Common;

namespace PrintControl.Web.Log
{
    public partial class ViewContent : BasePage
    {
        /// <summary>
        /// Each lookup that comes back null ends the method through ShowError. The viewer is only
        /// configured after the log, server and printer have all been found.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The lookups and the image fetch run only on the first request, so a postback from
            // the download link does not repeat them.
            if (!IsPostBack)
            {
                this.Page.Title = ProductInfo.PageTitle;

                string jobID = Request.QueryString["jobID"];
                // A missing keyword becomes "", so the image calls below receive an empty string
                // rather than null.
                string keyword = string.IsNullOrEmpty(Request.QueryString["keyword"]) ? "" : Request.QueryString["keyword"];
                if (!string.IsNullOrEmpty(jobID))
                {
                    // jobID must be numeric, because int.Parse throws on any other text.
                    PrintLogsEntity log = PrintLogsBLL.GetPrintLogByJobID(int.Parse(jobID));
                    if (log == null)
                    {
                        ShowError(Resources.Common.Msg_ContentNotFound + "(" + Resources.Common.Msg_PrintlogNotFound + ")");
                        return;
                    }
                    // When the job has a banner printer whose server id is 0 or less, server stays
                    // this empty, non-null entity. The null check below then lets the page
                    // continue.
                    ServersEntity server = new ServersEntity();
                    // A job with a positive XpsBannerConfPrinterID takes its server from that
                    // banner printer's server; any other job uses the log's own ServerID.
                    if (log != null && log.XpsBannerConfPrinterID > 0)
                    {
                        int serverID = PrintersBLL.GetServerIdByPrinterId(log.XpsBannerConfPrinterID);
                        if (serverID > 0)
                        {
                            server = ServersBLL.GetServerByServerID(serverID);
                        }
                    }
                    else
                    {
                        server = ServersBLL.GetServerByServerID(log.ServerID);
                    }

                    if (server == null)
                    {
                        ShowError(Resources.Common.Msg_ContentNotFound + "(" + Resources.Common.Msg_ServerNotFound + ")");
                        return;
                    }
                    // The printer is needed for its DPI, which the image fetch receives.
                    PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(log.PrinterID);
                    if (printer == null)
                    {
                        ShowError(Resources.Common.Msg_ContentNotFound + "(" + Resources.Common.Msg_PrinterNotFound + ")");
                        return;
                    }

                    // The link text is the document name, and clicking it raises
                    // lbtnDownload_Click.
                    lbtnDownload.Text = log.Document;

                    int imagePages = 0;
                    // A random 32-hex-digit GUID plus "@.xps"; it is passed by ref, so the value
                    // the viewer finally gets is whatever GetPrintContentImage leaves in it.
                    string tempPath = Guid.NewGuid().ToString("N") + "@.xps";

                    // IndexOf > 0 means the character is present but not first. An underscore is
                    // checked before an ampersand, so a name holding both takes this branch.
                    if (log.ImgFileName.IndexOf("_") > 0)
                    {

                        PrintersEntity curPrinterInfo = PrintersBLL.GetPrinterByPrinterID(log.PrinterID);
                        string mfpsn = curPrinterInfo.MFPSN;
                        DateTime jobSTime = log.SubmitTime;
                        string formatstring = "yyyyMMddHHmmss";
                        // The job id is the text before the first underscore, so "1234_x.png"
                        // gives "1234". t_param is then "1234-" followed by the 14 digits of
                        // SubmitTime in yyyyMMddHHmmss.
                        string jobIDStr = log.ImgFileName.Substring(0, log.ImgFileName.IndexOf("_"));
                        int totalCount = log.PapersPrinted;
                        // Only page 1 is requested here; PapersPrinted is handed to the viewer as
                        // the page count.
                        int scpage = 1;
                        string t_param = jobIDStr + "-" + jobSTime.ToString(formatstring);

                        BasePage.log.Info(String.Format("View image from Server: {0}, param:{1}, MFPSN:{2}, jobID:{3}, current page:{4}", server.ServerName, t_param, mfpsn, jobIDStr, scpage));

                        if (ShowContent.GetPrintContentImageForCopy(server.ServerName, server.Uda04, t_param, mfpsn, scpage))
                        {
                            tiffViewer.CurrentPage = 1;
                            tiffViewer.ServerName = server.ServerName;
                            tiffViewer.HttpPort = server.Uda04;
                            // The viewer path is the device serial and the job id joined by a
                            // backslash, e.g. "<MFPSN>\1234".
                            var imageUrl = string.Format(@"{0}\{1}", mfpsn, jobIDStr);
                            tiffViewer.SetImageUrl(imageUrl, t_param, totalCount, "png");
                        }
                        else
                        {
                            ShowError(Resources.Common.Msg_FileNotFound);
                        }
                    }
                    else if (log.ImgFileName.IndexOf("&") > 0)
                    {
                        // This branch ignores the server resolved above and reads from the master
                        // server on its configured HTTP port.
                        string sertverName = Utility.GetMasterServer();
                        string port = Utility.GetHttpServerPort().ToString();
                        BasePage.log.Info(String.Format("This is PDF file, view image from Server: {0}, port:{1}, image:{2},", sertverName, port, log.ImgFileName));

                        if (ShowContent.GetPrintContentImage(sertverName, port, log.ImgFileName, log.Color, printer.DPI, out imagePages, ref tempPath, keyword))
                        {
                            tiffViewer.CurrentPage = 1;

                            // Substring(0, 2) needs at least two characters, which holds here
                            // because the ampersand sits at index 1 or later.
                            tiffViewer.SetImageUrl(log.ImgFileName.Substring(0, 2), tempPath, imagePages, "jpg");

                        }
                        else
                        {
                            ShowError(Resources.Common.Msg_ContentNotFound);
                        }
                    }
                    else
                    {
                        if (ShowContent.GetPrintContentImage(server.ServerName, server.Uda04, log.ImgFileName, log.Color, printer.DPI, out imagePages, ref tempPath, keyword))
                        {
                            tiffViewer.CurrentPage = 1;

                            tiffViewer.SetImageUrl(log.ImgFileName.Substring(0, 2), tempPath, imagePages, "jpg");

                        }
                        else
                        {
                            ShowError(Resources.Common.Msg_ContentNotFound);
                        }
                    }
                }
                else
                {
                    // The queue path is used only when no jobID was given; with neither parameter
                    // the page shows nothing.
                    string queueId = Request.QueryString["QueueId"];
                    if (!string.IsNullOrEmpty(queueId))
                    {
                        PrintQueueEntity queueO = PrintQueueBLL.GetPrintQueueByID(queueId);
                        if (queueO == null)
                        {
                            ShowError(Resources.Common.Msg_ContentNotFound);
                            return;
                        }
                        lbtnDownload.Text = queueO.DOCUMENT_TITLE;
                        ServersEntity printerServer = ServersBLL.GetServerByServerName(queueO.PRINT_SERVER);

                        if (printerServer == null)
                        {
                            ShowError(Resources.Common.Msg_ContentNotFound + "(" + Resources.Common.Msg_ServerNotFound + ")");
                            return;
                        }
                        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(queueO.PRINTERID);
                        if (printer == null)
                        {
                            ShowError(Resources.Common.Msg_ContentNotFound + "(" + Resources.Common.Msg_PrinterNotFound + ")");
                            return;
                        }

                        int imagePages = 0;
                        // The queue path starts with an empty tempPath and uses the two-argument
                        // SetImageUrl overload with the image file name itself.
                        string tempPath = "";

                        if (ShowContent.GetPrintContentImage(printerServer.ServerName, printerServer.Uda04, queueO.ImgFileName, queueO.COLOR, printer.DPI, out imagePages, ref tempPath, keyword))
                        {
                            tiffViewer.CurrentPage = 1;
                            tiffViewer.SetImageUrl(queueO.ImgFileName, imagePages);
                        }
                        else
                        {
                            ShowError(Resources.Common.Msg_ContentNotFound);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downloads the job content, choosing the record by the same query parameters and server
        /// rule as Page_Load.
        /// </summary>
        protected void lbtnDownload_Click(object sender, EventArgs e)
        {
            string jobID = Request.QueryString["jobID"];

            string imgFile = "", color = "";
            ServersEntity server;
            PrintersEntity printer;
            // An empty jobID selects the queue path, and with no QueueId either the click does
            // nothing.
            if (string.IsNullOrEmpty(jobID))/*Brower*/
            {
                string queueId = Request.QueryString["QueueId"];
                if (string.IsNullOrEmpty(queueId))
                    return;
                PrintQueueEntity queue = PrintQueueBLL.GetPrintQueueByID(queueId);
                // The image name is cut at its first '.', e.g. "ab123.xps" becomes "ab123", so
                // ImgFileName must contain a dot.
                imgFile = queue.ImgFileName.Substring(0, queue.ImgFileName.IndexOf("."));
                server = ServersBLL.GetServerByServerName(queue.PRINT_SERVER);
                printer = PrintersBLL.GetPrinterByPrinterID(queue.PRINTERID);
                color = queue.COLOR;
            }
            else
            {
                PrintLogsEntity log = PrintLogsBLL.GetPrintLogByJobID(int.Parse(jobID));
                imgFile = log.ImgFileName.Substring(0, log.ImgFileName.IndexOf("."));
                if (log.XpsBannerConfPrinterID > 0)
                {
                    int serverID = PrintersBLL.GetServerIdByPrinterId(log.XpsBannerConfPrinterID);
                    // This is the same server rule as Page_Load: an empty entity when the banner
                    // printer's server id is 0 or less.
                    server = serverID > 0 ? ServersBLL.GetServerByServerID(serverID) : new ServersEntity();
                }
                else
                {
                    server = ServersBLL.GetServerByServerID(log.ServerID);
                }
                printer = PrintersBLL.GetPrinterByPrinterID(log.PrinterID);
                color = log.Color;
            }

            // A failed download shows a browser alert through a startup script that runs after the
            // response loads.
            if (!WebUtility.DownLoadPrintContent(imgFile, server.ServerName, server.Uda04, "Content", printer.DPI, color))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", String.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
            }
        }

        /// <summary>
        /// Disables the download link, hides the viewer and shows the message; callers return right
        /// after it.
        /// </summary>
        private void ShowError(String errorMessage)
        {
            lbtnDownload.Enabled = false;
            tiffViewer.Visible = false;
            ltMsg.Text = errorMessage;
        }
    }
}
