/*
 * Lists the logged-in user's own print jobs for a chosen date and time range and chosen job types,
 * and lets them reprint a job. FillPrintLogsList queries the logs, filters and sorts them, and
 * binds the grid. RowDataBound then shapes each row and DataBound sets column visibility. The
 * reprint command sends a stored job back to its server through HttpSvcBLL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;

using PrintControl.Business;
using PrintControl.Web.Common;
using PrintControl.Common;
using PrintControl.Entity;

namespace PrintControl.Web.UserEntrance
{
    public partial class PrintedJob : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;

            // Both dates default to today in the current culture's short date format, which
            // DateTime.Parse later reads back in the same culture. The readonly attribute stops
            // typing in the browser.
            txtStart.Text = DateTime.Now.ToString("d");
            txtEnd.Text = DateTime.Now.ToString("d");
            txtStart.Attributes.Add("readonly", "true");
            txtEnd.Attributes.Add("readonly", "true");

            FillPrintLogsList();
        }
        
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            FillPrintLogsList();
        }

        private void FillPrintLogsList()
        {
            List<string> logTypes = new List<string>();
            foreach (ListItem item in chkJobType.Items)
                if (item.Selected)
                    logTypes.Add(item.Value);

            // Start and end join each date box with its time box. Both must form text that
            // DateTime.Parse accepts, or the search throws.
            DateTime start = DateTime.Parse(txtStart.Text+" "+txtStartTime.Text);
            DateTime end = DateTime.Parse(txtEnd.Text+" "+txtEndtime.Text);
            // Matches the user case-insensitively against the session's LoginUser. With no job
            // type checked the list is empty. Newest submissions come first.
            string userName = Session["LoginUser"] as string;
            gvPrintLogs.DataSource =
            PrintLogsBLL.GetPrintLogs(start, end).Where(printlog => printlog.User.ToLower() == userName.ToLower()).Where(printlog => logTypes.Contains(printlog.LogType)).OrderByDescending(printlog => printlog.SubmitTime).ToList();
            gvPrintLogs.DataBind();
        }

        protected void gvPrintLogs_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                // Column 6 holds the content link and the stored image file name. Professional
                // registrations hide it in the header and in every row.
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    e.Row.Cells[6].Visible = false;
                }
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                PrintLogsEntity printlog = e.Row.DataItem as PrintLogsEntity;
                HtmlAnchor anchorContent = (HtmlAnchor)(e.Row.Cells[6].FindControl("anchorContent"));
                HiddenField hfImgFileName = (HiddenField)(e.Row.Cells[6].FindControl("hfImgFileName"));
                // A job without an image file has neither a content link nor a reprint button in
                // column 7.
                if (hfImgFileName.Value == string.Empty)
                {
                    anchorContent.Visible = false;
                    ImageButton ib1 = (ImageButton)(e.Row.Cells[7].FindControl("ImageButton1"));
                    ib1.Visible = false;
                }
                else
                {
                    PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(printlog.PrinterID);
                    if (printer != null)
                    {
                        UsersEntity user = UsersBLL.GetUserByID(printlog.UserID);
                        // The content link is hidden only when both the printer and the user are
                        // found and the user does not keep images.
                        if (user != null && user.IsSaveImg != "Y")
                        {
                            anchorContent.Visible = false;
                        }
                    }
                }
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    e.Row.Cells[6].Visible = false;
                }

                HyperLink hylDocument = (HyperLink)(e.Row.Cells[5].FindControl("hylDocument"));
                if (string.IsNullOrEmpty(hylDocument.Text))
                {
                    hylDocument.Text = "...";
                }
                // Long document names are cut to 15 characters plus '...', so a 20-character name
                // shows only its first 15.
                if (hylDocument.Text.Length > 15)
                {
                    hylDocument.Text = hylDocument.Text.Substring(0, 15) + "...";
                }
                // Raw codes are replaced by localized text looked up by prefix, for example
                // Status_ plus the status code in the cell.
                e.Row.Cells[8].Text = Resources.Common.ResourceManager.GetString("Status_" + e.Row.Cells[8].Text);
                e.Row.Cells[12].Text = Resources.Common.ResourceManager.GetString("Color_" + e.Row.Cells[12].Text);
                e.Row.Cells[13].Text = Resources.Common.ResourceManager.GetString("Duplex_" + e.Row.Cells[13].Text);
                e.Row.Cells[15].Text = Resources.Common.ResourceManager.GetString("LogType_" + e.Row.Cells[15].Text);
               
            }
        }
        protected void gvPrintLogs_DataBound(object sender, EventArgs e)
        {
            if (ProductInfo.RegInfo.IsProfessional == "Y")
            {
                gvPrintLogs.Columns[6].Visible = false;
            }
            // The reprint column follows the reprint option on every bind.
            gvPrintLogs.Columns[7].Visible = Business.OptionBLL.EnableRePrint();
        }

        protected void gvPrintLogs_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index is set before rebinding, otherwise the grid would show the old
            // page.
            gvPrintLogs.PageIndex = e.NewPageIndex;
            FillPrintLogsList();
        }

        protected void gvNewFiles_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "RePrint":
                    // The command argument is the job ID. The reprint is sent only when the log's
                    // server is found, and it passes the log's printer, image file, document and
                    // data type.
                    int jobid = Int32.Parse(e.CommandArgument.ToString());
                    PrintLogsEntity log = PrintLogsBLL.GetPrintLogByJobID(jobid);
                    ServersEntity server = ServersBLL.GetServerByServerID(log.ServerID);
                    if (server != null)
                    {
                        string errorMsg = string.Empty;
                        HttpSvcBLL.RePrint(server.ServerName, server.Uda04, log.PrinterName, log.ImgFileName, log.Document, log.DataType, out errorMsg);
                    }
                    break;

            }
        }

        
    }
}
