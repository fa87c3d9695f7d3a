/*
 * Builds a report of each printer's cumulative page counters, read from stored count records
 * through PrintCountInfoBLL and shown in a grid or exported as an Excel download. FillPrinterList
 * fetches the records up to the chosen end time, narrows them by IP text and by the model that
 * each printer reports live over SNMP, sorts them by the column held in ViewState and binds only
 * the printers that answer a network check. Every postback handler rebuilds the grid by calling
 * FillPrinterList again, because Page_Load returns early on postbacks. btnExport_Click repeats the
 * same fetch and filter steps without sorting or paging and writes the result as an HTML table. An
 * ip query string switches the page to a single-printer view with the search, control and title
 * areas hidden.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using PrintControl.Web.Common;
using PrintControl.Business;
using PrintControl.Entity;
using AjaxControlToolkit;
using PrintControl.Common;
using System.Reflection;

namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class TotalPageCount : BasePage
    {
        /// <summary>
        /// Kept in ViewState under "sort" so the direction survives postbacks; with nothing stored
        /// yet it reads as Ascending.
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            get
            {
                if (ViewState["sort"] != null)
                    return (SortDirection)ViewState["sort"];

                return SortDirection.Ascending;
            }
            set
            {
                ViewState["sort"] = value;
            }
        }

        /// <summary>
        /// The value must name a public property of PrintCountInfoEntity, because FillPrinterList
        /// looks it up by reflection to choose the key type; with nothing stored it reads as
        /// "PrinterIP".
        /// </summary>
        private string SortColumn
        {
            get
            {
                if (ViewState["sortColumn"] != null)
                    return (string)ViewState["sortColumn"];

                return "PrinterIP";
            }
            set
            {
                ViewState["sortColumn"] = value;
            }
        }

        /// <summary>
        /// The master page is chosen in PreInit because ASP.NET allows MasterPageFile to be set
        /// only before the page initialises.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
                this.Page.MasterPageFile = "~/Site.Master";
            else
                this.Page.MasterPageFile = "~/OldSite.Master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string ip = Request.QueryString["ip"];
            // On postbacks the event handlers rebuild the grid, and the text boxes keep their
            // posted values, so the defaults below are applied only on the first request.
            if (IsPostBack)
            {
                return;
            }

            if (string.IsNullOrEmpty(ip))
            {
                // Takes the first day of next month and steps back one day, giving the last day of
                // the current month, then formats it as a short date in the current culture.
                this.txtEnd.Text = DateTime.Parse(DateTime.Today.AddMonths(1).ToString("yyyy/MM/01")).AddDays(-1).ToString("d");
                txtEnd.Attributes.Add("readonly", "true");
                searchDiv.Style.Add("display", "block");
                controlDiv.Style.Add("display", "block");
                titleDiv.Style.Add("display", "block");
            }
            else
            {
                // In the single-printer view the end date is today, and the IP box is filled from
                // the query string so FillPrinterList narrows the records to that address.
                this.txtEnd.Text = DateTime.Today.ToString("d");
                txtEnd.Attributes.Add("readonly", "true");
                this.txtPrinterIp.Text = ip;
                searchDiv.Style.Add("display", "none");
                controlDiv.Style.Add("display", "none");
                titleDiv.Style.Add("display", "none");
            }
            // Expects the master page to contain an Accordion with the id accMenu; index 6 opens
            // the seventh pane, counting from zero.
            Accordion accMenu = (Accordion)Master.FindControl("accMenu");
            accMenu.SelectedIndex = 6;
            this.FillPrinterList();
        }

        private void FillPrinterList()
        {
            // Without registration info or with the IsPrinterStatus flag not "Y", the method
            // returns before binding, so the grid keeps whatever it last showed, which is nothing
            // on a first load.
            if (ProductInfo.RegInfo == null || ProductInfo.RegInfo.IsPrinterStatus != "Y")
            {
                return;
            }
            PrinterInforHelper PIF = new PrinterInforHelper();

            // begin is never reassigned, so the unbounded GetPrintCountInfos query runs only when
            // txtEnd is empty; otherwise the range query runs from DateTime.MinValue to the chosen
            // end.
            DateTime begin = DateTime.MinValue;
            DateTime end = DateTime.MinValue;
            if (txtEnd.Text != string.Empty)
            {
                // The end time joins the date text and the time text with a space; text that
                // DateTime.Parse cannot read throws FormatException.
                end = DateTime.Parse(txtEnd.Text +" "+txtEndtime.Text);
            }
            List<PrintCountInfoEntity> printCountInfos = new List<PrintCountInfoEntity>();
            if (begin == DateTime.MinValue && end == DateTime.MinValue)
            {
                printCountInfos = PrintCountInfoBLL.GetPrintCountInfos();
            }
            else
            {
                printCountInfos = PrintCountInfoBLL.GetPrintCountInfosFromTimeToTime(begin,end);
            }

            var printerIp = this.txtPrinterIp.Text;
            if (!string.IsNullOrEmpty(printerIp))
            {
                // Plain substring match, case-sensitive: typing 12 keeps every record whose
                // address contains 12 anywhere.
                printCountInfos = printCountInfos.Where(q => q.PrinterIP.Contains(printerIp)).ToList();
            }

            var printerName = this.txtPrinterName.Text;
            if (!string.IsNullOrEmpty(printerName))
            {
                // The model filter keeps every reachable printer whose model contains the
                // text, ignoring case. If none match, or none answer on the network, the list is
                // emptied, so the grid shows no rows.
                var matchedIps = new List<string>();
                for (int i = 0; i < printCountInfos.Count; i++)
                {
                    var status = PIF.CheckNetworkStatus(printCountInfos[i].PrinterIP);
                    if (status)
                    {
                        // The model is read live over SNMP from each printer, so this loop makes
                        // network calls for every reachable printer. A
                        // printer that does not answer is skipped and can never match.
                        var printerModel = PIF.getOidValueStringBySNMP(printCountInfos[i].PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                        if (printerModel.ToLower().Contains(printerName.ToLower()))
                        {
                            // The address of every matching printer is collected, and rows for
                            // all of them are kept after the loop.
                            matchedIps.Add(printCountInfos[i].PrinterIP);
                        }
                    }
                }
                // Every record whose address is in the matched list stays, so several records for
                // one printer all stay when that printer matches.
                printCountInfos = printCountInfos.Where(q => matchedIps.Contains(q.PrinterIP)).ToList();
            }

            Type type = typeof(PrintCountInfoEntity);
            // GetProperty returns null when SortColumn does not name a public property, so the
            // sort expressions the grid sends must equal property names.
            Type ptype = type.GetProperty(SortColumn).PropertyType;
            // The property type chooses the key type passed to Utility.DynamicLambda, so OrderBy
            // receives a typed key; any type other than string or int goes to the decimal branch.
            if (GridViewSortDirection == SortDirection.Ascending)
            {
                if (ptype == typeof(string))
                {
                    printCountInfos = printCountInfos.OrderBy(Utility.DynamicLambda<PrintCountInfoEntity, string>(SortColumn)).ToList();
                }
                else if (ptype == typeof(int))
                {
                    printCountInfos = printCountInfos.OrderBy(Utility.DynamicLambda<PrintCountInfoEntity, int>(SortColumn)).ToList();
                }
                else
                {
                    printCountInfos = printCountInfos.OrderBy(Utility.DynamicLambda<PrintCountInfoEntity, decimal>(SortColumn)).ToList();
                }
            }
            else
            {
                // Same three key types as the ascending branch, sorted in descending order.
                if (ptype == typeof(string))
                {
                    printCountInfos = printCountInfos.OrderByDescending(Utility.DynamicLambda<PrintCountInfoEntity, string>(SortColumn)).ToList();
                }
                else if (ptype == typeof(int))
                {
                    printCountInfos = printCountInfos.OrderByDescending(Utility.DynamicLambda<PrintCountInfoEntity, int>(SortColumn)).ToList();
                }
                else
                {
                    printCountInfos = printCountInfos.OrderByDescending(Utility.DynamicLambda<PrintCountInfoEntity, decimal>(SortColumn)).ToList();
                }
            }

            // Columns added by name alone hold strings, and the names must match the fields the
            // grid binds to.
            DataTable dt = new DataTable();
            dt.Columns.Add("temple_id");
            dt.Columns.Add("PtrModel");
            dt.Columns.Add("ip");
            dt.Columns.Add("PtrTotalCount");
            dt.Columns.Add("PtrMonoTotalCount");
            dt.Columns.Add("PtrMonoPrintCount");
            dt.Columns.Add("PtrMonoCopyCount");
            dt.Columns.Add("PtrColorTotalCount");
            dt.Columns.Add("PtrColorPrintCount");
            dt.Columns.Add("PtrColorCopyCount");
            dt.Columns.Add("PtrDuplexCount");
            dt.Columns.Add("PtrDuplexRatio");
            dt.Columns.Add("PtrScanCount");
            dt.Columns.Add("PtrFaxCount");

            // Each printer is checked for reachability again here, so the grid can show fewer rows
            // than there are records; rows are added in list order, which keeps the sort above.
            foreach (var item in printCountInfos)
            {
                bool status = PIF.CheckNetworkStatus(item.PrinterIP);

                if (status)
                {
                    var dr = dt.NewRow();
                    // The model shown is read live over SNMP for each row, separate from the read
                    // made by the model filter.
                    dr["PtrModel"] = PIF.getOidValueStringBySNMP(item.PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                    dr["ip"] = item.PrinterIP;
                    dr["PtrTotalCount"] = item.PtrTotalCount;
                    dr["PtrMonoTotalCount"] = item.PtrMonoTotalCount;
                    dr["PtrMonoPrintCount"] = item.PtrMonoPrintCount;
                    dr["PtrMonoCopyCount"] = item.PtrMonoCopyCount;
                    dr["PtrColorTotalCount"] = item.PtrColorTotalCount;
                    dr["PtrColorPrintCount"] = item.PtrColorPrintCount;
                    dr["PtrColorCopyCount"] = item.PtrColorCopyCount;
                    dr["PtrDuplexCount"] = item.PtrDuplexCount;
                    // A total of zero or less gives "0.00%", which prevents a division by zero.
                    if (item.PtrTotalCount <= 0)
                    {
                        dr["PtrDuplexRatio"] = "0.00%";
                    }
                    else
                    {
                        // The percent format multiplies by 100, so a duplex count of 250 against a
                        // total of 1000 gives 0.25, shown as "25.00%".
                        var duplexRatio = Convert.ToDouble(item.PtrDuplexCount) / Convert.ToDouble(item.PtrTotalCount);
                        dr["PtrDuplexRatio"] = string.Format("{0:0.00%}", duplexRatio);
                    }
                    dr["PtrScanCount"] = item.PtrScanCount;
                    dr["PtrFaxCount"] = item.PtrFaxCount;
                    dt.Rows.Add(dr);
                }
            }

            // The whole table is bound, and the grid shows the slice set by its PageIndex.
            this.GridViewEmptyDataTest.DataSource = dt;
            this.GridViewEmptyDataTest.DataBind();

        }

        /// <summary>
        /// The new page index only takes effect once the data is bound again, and Page_Load skips
        /// binding on postbacks, so the list is rebuilt here.
        /// </summary>
        protected void GridViewEmptyDataTest_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            this.GridViewEmptyDataTest.PageIndex = e.NewPageIndex;
            this.FillPrinterList();
        }

        /// <summary>
        /// Rebuilds the list with the filters currently in the text boxes and the stored sort.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.FillPrinterList();
        }

        /// <summary>
        /// Does the same as search, reloading counters and reachability with the current filters.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            this.FillPrinterList();
        }

        /// <summary>
        /// Writes every matching reachable printer with no paging and no sorting, so row order
        /// follows the order of the business query after filtering.
        /// </summary>
        protected void btnExport_Click(object sender, EventArgs e)
        {
        StringBuilder content = new StringBuilder();
       content.Append("<table border='1' style='border-collapse: collapse;'>");
                    content.Append("<tr>");

                    // Header cell texts come from the PrinterStatusMonitor global resource file,
                    // in the same column order as the rows below.
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterModel") + "</td>");
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "IPAddress") + "</td>");
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "TotalCount") + "</td>");
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "MonoTotalCount") + "</td>");
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "MonoPrintCount") + "</td>");
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "MonoCopyCount") + "</td>");
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "ColorTotalCount") + "</td>");
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "ColorPrintCount") + "</td>");
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "ColorCopyCount") + "</td>");
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "DuplexCount") + "</td>");
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "DuplexRatio") + "</td>");
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "ScanCount") + "</td>");
                    content.Append("<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "FaxCount") + "</td>");
                    
                    content.Append("</tr>");

                    // A separate helper instance is used for the export's own network checks and
                    // SNMP reads.
                    PrinterInforHelper PIF = new PrinterInforHelper();

                    DateTime begin = DateTime.MinValue;
                    DateTime end = DateTime.MinValue;
                    // The end time is built the same way as in FillPrinterList, so the export
                    // covers the same period as the grid.
                    if (txtEnd.Text != string.Empty)
                    {
                        end = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);
                    }
                    List<PrintCountInfoEntity> printCountInfos = new List<PrintCountInfoEntity>();
                    if (begin == DateTime.MinValue && end == DateTime.MinValue)
                    {
                        printCountInfos = PrintCountInfoBLL.GetPrintCountInfos();
                    }
                    else
                    {
                        printCountInfos = PrintCountInfoBLL.GetPrintCountInfosFromTimeToTime(begin, end);
                    }

                    var printerIp = this.txtPrinterIp.Text;
                    if (!string.IsNullOrEmpty(printerIp))
                    {
                        // Same case-sensitive substring match on the address as in
                        // FillPrinterList.
                        printCountInfos = printCountInfos.Where(q => q.PrinterIP.Contains(printerIp)).ToList();
                    }

                    var printerName = this.txtPrinterName.Text;
                    if (!string.IsNullOrEmpty(printerName))
                    {
                        var matchedIps = new List<string>();
                        // Same live model filter as in FillPrinterList: unreachable printers are
                        // skipped, and matching addresses keep all their rows.
                        for (int i = 0; i < printCountInfos.Count; i++)
                        {
                            var status = PIF.CheckNetworkStatus(printCountInfos[i].PrinterIP);
                            if (status)
                            {
                                var printerModel = PIF.getOidValueStringBySNMP(printCountInfos[i].PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                                if (printerModel.ToLower().Contains(printerName.ToLower()))
                                {
                                    matchedIps.Add(printCountInfos[i].PrinterIP);
                                }
                            }
                        }
                        printCountInfos = printCountInfos.Where(q => matchedIps.Contains(q.PrinterIP)).ToList();
                    }

                    foreach (var item in printCountInfos)
                    {
                        // Unreachable printers are left out of the file, as they are left out of
                        // the grid.
                        bool status = PIF.CheckNetworkStatus(item.PrinterIP);
                        if (status)
                        {
                            content.Append("<tr>");

                            var printerModel = PIF.getOidValueStringBySNMP(item.PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                            // Cell values are appended as they come, without HTML encoding.
                            content.Append("<td>").Append(printerModel).Append("</td>");
                            content.Append("<td>").Append(item.PrinterIP).Append("</td>");
                            content.Append("<td>").Append(item.PtrTotalCount).Append("</td>");
                            content.Append("<td>").Append(item.PtrMonoTotalCount).Append("</td>");
                            content.Append("<td>").Append(item.PtrMonoPrintCount).Append("</td>");
                            content.Append("<td>").Append(item.PtrMonoCopyCount).Append("</td>");
                            content.Append("<td>").Append(item.PtrColorTotalCount).Append("</td>");
                            content.Append("<td>").Append(item.PtrColorPrintCount).Append("</td>");
                            content.Append("<td>").Append(item.PtrColorCopyCount).Append("</td>");
                            content.Append("<td>").Append(item.PtrDuplexCount).Append("</td>");
                            // Same duplex ratio rule as the grid: a total of zero or less gives
                            // "0.00%", otherwise duplex count divided by total with two decimals.
                            if (item.PtrTotalCount <= 0)
                            {
                                content.Append("<td>").Append("0.00%").Append("</td>");
                            }
                            else
                            {
                                var duplexRatio = Convert.ToDouble(item.PtrDuplexCount) / Convert.ToDouble(item.PtrTotalCount);
                                content.Append("<td>").Append(string.Format("{0:0.00%}", duplexRatio)).Append("</td>");
                            }
                            content.Append("<td>").Append(item.PtrScanCount).Append("</td>");
                            content.Append("<td>").Append(item.PtrFaxCount).Append("</td>");

                            content.Append("</tr>");

                        }
                    }

                    content.Append("</table>");
                    // Clearing the response drops any page output already buffered, so the
                    // download holds only the table written below.
                    Response.Clear();
                    Response.Buffer = true;
                    Response.Charset = "GB2312";

                    // The Excel content type together with an HTML table lets Excel open the file
                    // as a worksheet.
                    System.Web.HttpContext.Current.Response.ContentType = "application/ms-excel";
                    // The file name carries the current local time in the form yyyy-MM-dd
                    // HH:mm:ss.
                    System.Web.HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename=TotalPageCount_{0}.xls", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                    // The body encoding and the meta charset written next are both GB2312, so
                    // Excel reads the resource texts and models the way they were encoded.
                    Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Response.Write("<html><head><meta http-equiv=Content-Type content=\"text/html; charset=GB2312\">");                    
                    Response.Write(content);
                    Response.Write("</body></html>");
                    // Ends the request so the normal page rendering is not appended to the
                    // downloaded file.
                    Response.End();
        }
        /// <summary>
        /// Clicking the current column again flips the direction; clicking another column switches
        /// to it in ascending order. For example, two clicks on PtrTotalCount sort ascending and
        /// then descending.
        /// </summary>
        protected void GridViewEmptyDataTest_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (SortColumn == e.SortExpression)
            {
                GridViewSortDirection = GridViewSortDirection == SortDirection.Ascending
                        ? SortDirection.Descending
                        : SortDirection.Ascending;
            }
            else
            {
                SortColumn = e.SortExpression;
                GridViewSortDirection = SortDirection.Ascending;
            }
            this.FillPrinterList();
        }
    }
}
