/*
 * Lists non-virtual printers that have an IP in a sortable, pageable grid, and exports the same
 * filtered printers as an HTML table sent as an Excel download. FillPrinterList and
 * btnExport_Click each load the printer list themselves. Each filters it by IP and name
 * substrings, then by vendor and by device status read over SNMP, and adds last-month print, alert
 * and duplex figures from MonitoredPrintersBLL. The grid leaves model, status and colour as
 * loading placeholders and registers client scripts, while the export reads those values over SNMP
 * for each row. Sort column and direction live in ViewState, so they survive postbacks, and
 * sorting, paging and searching each rebuild the grid from scratch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Web.Common;
using PrintControl.Common;
using PrintControl.Entity;
using System.Data;

namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class PrintersBaseInfo : BasePage
    {
        /// <summary>
        /// Static field, so one list is shared by every request and user of this page; the fill and
        /// the export each work on their own list loaded per request.
        /// </summary>
        public static List<PrinterWithServerInfo> _psinfoLst = new List<PrinterWithServerInfo>();
        /// <summary>
        /// 排序方向
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            // Falls back to Ascending when nothing is stored yet, so the first load and the first
            // sort on a new column are both ascending.
            get
            {
                if (ViewState["sort"] != null)
                    return (SortDirection)ViewState["sort"];

                return SortDirection.Ascending;
            }
            set { ViewState["sort"] = value; }
        }

        /// <summary>
        /// 排序字段
        /// </summary>
        private string SortColumn
        {
            // With no stored value the grid sorts by PrinterName. Any value must name a property
            // of MonitoredPrintersEntity, because FillPrinterList looks up its type there.
            get
            {
                if (ViewState["sortColumn"] != null)
                    return (string)ViewState["sortColumn"];

                return "PrinterName";
            }
            set { ViewState["sortColumn"] = value; }
        }

        /// <summary>
        /// The master page can only be assigned in PreInit. The multiple-group option chooses
        /// between the two layouts.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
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
            // Runs on every request, postbacks included, so the menu stays on entry 6. The chosen
            // master must contain a control named accMenu.
            Accordion acc = (Accordion)Master.FindControl("accMenu");
            acc.SelectedIndex = 6;
            // Only the first load fills the grid here. On postbacks the search, paging and sorting
            // handlers call FillPrinterList themselves, and otherwise the grid is restored from
            // view state.
            if (IsPostBack) return;
            FillPrinterList();
            
        }

        /// <summary>
        /// Rebuilds the grid on every call. It loads, filters and sorts the list, then makes one
        /// DataTable row per printer it keeps, holding that printer's last-month figures.
        /// </summary>
        private void FillPrinterList()
        {

            #region Init
            // Without registration info, or with the printer-status flag not set to "Y", it
            // returns before binding, so the grid keeps what it showed before (nothing on first
            // load).
            if (ProductInfo.RegInfo == null || ProductInfo.RegInfo.IsPrinterStatus != "Y")
                return;
            PrinterInforHelper printerInfo = new PrinterInforHelper();
            // Loaded fresh on each call. The IP and name filters below are case-sensitive
            // substring matches on the text boxes, and an empty box skips its filter.
            List<PrinterWithServerInfo> _psinfoLst = PrintersBLL.GetPrintersWithServer();
            string sPrinterIp = txtPrinterIp.Text;
            if (!string.IsNullOrEmpty(sPrinterIp))
            {
                _psinfoLst = _psinfoLst.Where(q => q.PrinterIp.Contains(sPrinterIp)).ToList();
            }
            string sPrinterName = txtPrinterName.Text;
            if (!string.IsNullOrEmpty(sPrinterName))
            {
                _psinfoLst = _psinfoLst.Where(q => q.PrinterName.Contains(sPrinterName)).ToList();
            }

            #endregion

            #region Combin additional information

            // The property type is read from MonitoredPrintersEntity and sets the key type of the
            // generated accessor. Strings and ints map directly, and any other type is sorted as
            // decimal.
            Type type = typeof(MonitoredPrintersEntity);
            Type v = type.GetProperty(SortColumn).PropertyType;

            if (GridViewSortDirection == SortDirection.Ascending)
            {
                if (v == typeof(string))
                {
                    _psinfoLst = _psinfoLst.OrderBy(Utility.DynamicLambda<PrinterWithServerInfo, string>(SortColumn)).ToList();
                }
                else if (v == typeof(int))
                {
                    _psinfoLst = _psinfoLst.OrderBy(Utility.DynamicLambda<PrinterWithServerInfo, int>(SortColumn)).ToList();
                }
                else
                {
                    _psinfoLst = _psinfoLst.OrderBy(Utility.DynamicLambda<PrinterWithServerInfo, decimal>(SortColumn)).ToList();
                }
            }
            else
            {
                if (v == typeof(string))
                {
                    _psinfoLst = _psinfoLst.OrderByDescending(Utility.DynamicLambda<PrinterWithServerInfo, string>(SortColumn)).ToList();
                }
                else if (v == typeof(int))
                {
                    _psinfoLst = _psinfoLst.OrderByDescending(Utility.DynamicLambda<PrinterWithServerInfo, int>(SortColumn)).ToList();
                }
                else
                {
                    _psinfoLst = _psinfoLst.OrderByDescending(Utility.DynamicLambda<PrinterWithServerInfo, decimal>(SortColumn)).ToList();
                }
            }

            // Column names don't all match their content. PtrColorTotalCount holds the print
            // count, PtrColorPrintCount the alert count, PtrColorCopyCount the alert time,
            // PtrDuplexCount the alert rate and PtrDuplexRatio the duplex ratio. temple_id is
            // never filled.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("temple_id");
            dataTable.Columns.Add("printer_name");
            dataTable.Columns.Add("ip");
            dataTable.Columns.Add("PtrVendor");
            dataTable.Columns.Add("PtrModel");
            dataTable.Columns.Add("PtrDeviceStatus");
            dataTable.Columns.Add("PtrIsColorful");
            dataTable.Columns.Add("PtrColorTotalCount");
            dataTable.Columns.Add("PtrColorPrintCount");
            dataTable.Columns.Add("PtrColorCopyCount");
            dataTable.Columns.Add("PtrDuplexCount");
            dataTable.Columns.Add("PtrDuplexRatio");
            foreach (PrinterWithServerInfo collectInfo in _psinfoLst)
            {
                // Only printers with a non-empty IP and isVirtual exactly "N" get a row. Every
                // SNMP and statistics call below is keyed on that IP.
                if (collectInfo.PrinterIp != string.Empty && collectInfo.isVirtual == "N")
                {
                    DataRow dr = dataTable.NewRow();
                    string PrinterName = collectInfo.PrinterName;
                    dr["printer_name"] = PrinterName;
                    dr["ip"] = collectInfo.PrinterIp;

                    // One lookup per printer by IP. Its PrinterType supplies both the vendor cell
                    // and the vendor filter.
                    PrintersEntity prEntity = PrintersBLL.GetPrinterByPrinterIP(collectInfo.PrinterIp);
                    dr["PtrVendor"] = prEntity.PrinterType;
                    //根据打印机厂家筛选
                    string isExist = DropDownList1.SelectedValue;
                    // The grid and the export both match the vendor filter as a case-insensitive
                    // substring.
                    if (!string.IsNullOrEmpty(isExist) && prEntity.PrinterType.ToLower().Contains(isExist.ToLower()) == false) continue;
                    // Model, status and colour are left as loading placeholders on the server. The
                    // startup scripts registered after binding are named for these three fields.
                    dr["PtrModel"] = "正在加载中...";
                    dr["PtrDeviceStatus"] = "正在加载中...";
                    //根据打印机状态筛选
                    string deviceStateFilter = ddlDeviceState.SelectedItem.Text;
                    if (!string.IsNullOrEmpty(deviceStateFilter))
                    {
                        // Codes 2 to 5 map to their named resources, and any other reply,
                        // including 1, falls to Unknown.
                        int PrinterStatus = printerInfo.getOidValueIntBySNMP(collectInfo.PrinterIp, "1.3.6.1.2.1.25.3.2.1.5.1");
                        string getPrinterStatus;
                        switch (PrinterStatus)
                        {
                            case 2:
                                getPrinterStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Running").ToString();
                                break;
                            case 3:
                                getPrinterStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Warning").ToString();
                                break;
                            case 4:
                                getPrinterStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Testing").ToString();
                                break;
                            case 5:
                                getPrinterStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Closed").ToString();
                                break;
                            default:
                                getPrinterStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                                break;
                        }
                        if (getPrinterStatus != deviceStateFilter) continue;
                    }
                    dr["PtrIsColorful"] = "正在加载中...";

                    // Covers the whole previous calendar month. In any month M, start is day 1 of
                    // M-1 at 00:00:00 and end is one second before day 1 of M. In January,
                    // AddMonths rolls start back into December of the prior year.
                    DateTime now = DateTime.Now;
                    DateTime startTime = new DateTime(now.Year, now.Month, 1);
                    startTime = startTime.AddMonths(-1);
                    DateTime endTime = startTime.AddMonths(1).AddSeconds(-1);

                    // 统计打印量:月
                    int printCount = MonitoredPrintersBLL.GetPrintCount(collectInfo.PrinterIp, startTime, endTime);
                    dr["PtrColorTotalCount"] = printCount;

                    // 统计报警量:月
                    int criticalCount = MonitoredPrintersBLL.GetCritiacalCount(collectInfo.PrinterIp, startTime, endTime);
                    dr["PtrColorPrintCount"] = criticalCount;

                    // 统计报警时间:月
                    int pl = MonitoredPrintersBLL.GetAlertTime(collectInfo.PrinterIp, startTime, endTime);

                    // Appending seven zeros multiplies pl by 10,000,000, the number of ticks in
                    // one second, so pl is read as seconds. For example, 3725 gives 37,250,000,000
                    // ticks and the cell shows 01:02:05.
                    long ticks = long.Parse(pl + "0000000");
                    TimeSpan ts = new TimeSpan(ticks);
                    dr["PtrColorCopyCount"] = ts.ToString();

                    // 报警率
                    if (printCount <= 0 || criticalCount <= 0)
                    {
                        dr["PtrDuplexCount"] = "0.00%";
                    }
                    else
                    {
                        double noRate = Convert.ToDouble(criticalCount) / Convert.ToDouble(printCount);
                        dr["PtrDuplexCount"] = string.Format("{0:0.00%}", noRate);
                    }

                    // 利用率
                    int duplexCount = MonitoredPrintersBLL.GetDuplexCount(collectInfo.PrinterIp, startTime, endTime);
                    // Same guard for the duplex share: 45 duplex jobs over 120 prints gives 0.375,
                    // shown as 37.50%.
                    if (printCount <= 0 || duplexCount <= 0)
                    {
                        dr["PtrDuplexRatio"] = "0.00%";
                    }
                    else
                    {
                        double yesRate = Convert.ToDouble(duplexCount) / Convert.ToDouble(printCount);
                        dr["PtrDuplexRatio"] = string.Format("{0:0.00%}", yesRate);
                    }
                    dataTable.Rows.Add(dr);
                }
            }
            #endregion

            // The table is stored in view state so it round-trips with the page, and the grid
            // binds to that stored object.
            ViewState["ViewDT"] = dataTable;
            GridViewEmptyDataTest.DataSource = ViewState["ViewDT"] as DataTable;
            GridViewEmptyDataTest.DataBind();
            // Registered after binding so these client functions run when the page renders. The
            // fixed keys keep each script to one registration per response.
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "getPrinterModel", "getPrinterModel();", true);
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "getColorful", "getColorful();", true);
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "getPrinterStatus", "getPrinterStatus();", true);
        }

        protected void GridViewEmptyDataTest_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new index is set before refilling, so the data is queried again and rebound at
            // that page.
            this.GridViewEmptyDataTest.PageIndex = e.NewPageIndex;
            this.FillPrinterList();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.FillPrinterList();
        }

        /// <summary>
        /// Builds the whole file in memory, then replaces the page response with it. Filters match
        /// the grid's, but every field is read on the server and the rows are not sorted.
        /// </summary>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            // The header order must match the cell order appended per row below: name, IP, vendor,
            // model, status, colour, then the five last-month figures.
            StringBuilder sb = new StringBuilder();
            sb.Append("<table border='1' style='border-collapse: collapse;'>");
            sb.Append("<tr>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterName").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "IPAddress").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterVendor").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterModel").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "DeviceStatus").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterColor").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "LastMonthPrintCount").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "LastMonthAlertCount").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "LastMonthAlertTime").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "AlertRate").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "UtilizationRatio").ToString()).Append("</td>");
            sb.Append("</tr>");
            
            PrinterInforHelper printerInfo = new PrinterInforHelper();

            #region Init
            // Filters apply to a fresh load of the printer list for this request.
            List<PrinterWithServerInfo> _psinfoLst = (ProductInfo.RegInfo == null || ProductInfo.RegInfo.IsPrinterStatus != "Y") ? new List<PrinterWithServerInfo>() : PrintersBLL.GetPrintersWithServer();
            // Without the printer-status registration the list is empty, and the file holds only
            // the header row. Rows follow the order in which the list was loaded.
            string sPrinterIp = txtPrinterIp.Text;
            if (!string.IsNullOrEmpty(sPrinterIp))
            {
                _psinfoLst = _psinfoLst.Where(q => q.PrinterIp.Contains(sPrinterIp)).ToList();
            }
            string sPrinterName = txtPrinterName.Text;
            if (!string.IsNullOrEmpty(sPrinterName))
            {
                _psinfoLst = _psinfoLst.Where(q => q.PrinterName.Contains(sPrinterName)).ToList();
            }
            #endregion

            foreach (PrinterWithServerInfo collectInfo in _psinfoLst)
            {
                if (collectInfo.PrinterIp != string.Empty && collectInfo.isVirtual == "N")
                {
                    string PrinterName = collectInfo.PrinterName;
                    PrintersEntity prEntity = PrintersBLL.GetPrinterByPrinterIP(collectInfo.PrinterIp);
                    string PtrVendor = "";
                    // The vendor stays empty when PrinterType is empty. An empty vendor never
                    // contains a non-empty filter, so such printers drop out whenever a vendor is
                    // chosen.
                    if (collectInfo != null && prEntity.PrinterType != string.Empty)
                    {
                        PtrVendor = prEntity.PrinterType;
                    }
                    //根据打印机厂家筛选
                    string isExist = DropDownList1.SelectedValue;
                    if (!string.IsNullOrEmpty(isExist) && PtrVendor.ToLower().Contains(isExist.ToLower()) == false) continue;

                    // Model and status are queried for every printer that passes the vendor
                    // filter, before the status filter runs. Each kept row then adds one more SNMP
                    // walk for colour.
                    string PtrModel = printerInfo.getOidValueStringBySNMP(collectInfo.PrinterIp, "1.3.6.1.2.1.25.3.2.1.3.1");
                    int PrinterStatus = printerInfo.getOidValueIntBySNMP(collectInfo.PrinterIp, "1.3.6.1.2.1.25.3.2.1.5.1");
                    string getPrinterStatus;
                    switch (PrinterStatus)
                    {
                        case 2:
                            getPrinterStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Running").ToString();
                            break;
                        case 3:
                            getPrinterStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Warning").ToString();
                            break;
                        case 4:
                            getPrinterStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Testing").ToString();
                            break;
                        case 5:
                            getPrinterStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Closed").ToString();
                            break;
                        default:
                            getPrinterStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                            break;
                    }
                    //根据打印机状态筛选
                    string deviceStateFilter = ddlDeviceState.SelectedItem.Text;
                    // Same text-to-resource match as in the grid. An item with empty text keeps
                    // every status.
                    if (!string.IsNullOrEmpty(deviceStateFilter) && getPrinterStatus != deviceStateFilter) continue;

                    sb.Append("<tr>");
                    // Text taken from data is HTML-encoded. The status and colour cells come from
                    // resource strings and are appended as they are.
                    sb.Append("<td>").Append(HttpUtility.HtmlEncode(PrinterName)).Append("</td>");
                    sb.Append("<td>").Append(HttpUtility.HtmlEncode(collectInfo.PrinterIp)).Append("</td>");
                    sb.Append("<td>").Append(HttpUtility.HtmlEncode(PtrVendor)).Append("</td>");
                    sb.Append("<td>").Append(HttpUtility.HtmlEncode(PtrModel)).Append("</td>");
                    sb.Append("<td>").Append(getPrinterStatus).Append("</td>");
                    bool isColor = false;
                    List<string> lstPrinterActiveColors = new List<string>();
                    // Any colorant entry other than exactly "black" (case-sensitive) marks the
                    // printer as colour. An empty list gives Mono, and a null result gives
                    // Unknown.
                    lstPrinterActiveColors = printerInfo.getWalkStringValue(collectInfo.PrinterIp, "1.3.6.1.2.1.43.12.1.1.4");
                    if (lstPrinterActiveColors != null)
                    {
                        for (int i = 0; i < lstPrinterActiveColors.Count; i++)
                        {
                            if (lstPrinterActiveColors[i] != "black")
                            {
                                isColor = true;
                                break;
                            }
                        }
                        if (isColor)
                        {
                            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Colorful").ToString()).Append("</td>");
                        }
                        else
                        {
                            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Mono").ToString()).Append("</td>");
                        }
                    }
                    else
                    {
                        sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString()).Append("</td>");
                    }

                    // Same previous-month window and formulas as the grid, written in the header's
                    // column order.
                    DateTime now = DateTime.Now;
                    DateTime startTime = new DateTime(now.Year, now.Month, 1);
                    startTime = startTime.AddMonths(-1);
                    DateTime endTime = startTime.AddMonths(1).AddSeconds(-1);

                    // 统计打印量:月
                    int printCount = MonitoredPrintersBLL.GetPrintCount(collectInfo.PrinterIp, startTime, endTime);
                    sb.Append("<td>").Append(printCount.ToString()).Append("</td>");
                    // 统计报警量:月
                    int criticalCount = MonitoredPrintersBLL.GetCritiacalCount(collectInfo.PrinterIp, startTime, endTime);
                    sb.Append("<td>").Append(criticalCount.ToString()).Append("</td>");
                    // 统计报警时间:月
                    int pl = MonitoredPrintersBLL.GetAlertTime(collectInfo.PrinterIp, startTime, endTime);
                    long ticks = long.Parse(pl + "0000000");
                    TimeSpan ts = new TimeSpan(ticks);
                    sb.Append("<td>").Append(ts.ToString()).Append("</td>");
                    // 报警率
                    if (printCount <= 0 || criticalCount <= 0)
                    {
                        sb.Append("<td>").Append("0.00%").Append("</td>");
                    }
                    else
                    {
                        double noRate = Convert.ToDouble(criticalCount) / Convert.ToDouble(printCount);
                        sb.Append("<td>").Append(string.Format("{0:0.00%}", noRate)).Append("</td>");
                    }
                    // 利用率
                    int duplexCount = MonitoredPrintersBLL.GetDuplexCount(collectInfo.PrinterIp, startTime, endTime);
                    if (printCount <= 0 || duplexCount <= 0)
                    {
                        sb.Append("<td>").Append("0.00%").Append("</td>");
                    }
                    else
                    {
                        double yesRate = Convert.ToDouble(duplexCount) / Convert.ToDouble(printCount);
                        sb.Append("<td>").Append(string.Format("{0:0.00%}", yesRate)).Append("</td>");
                    }

                    sb.Append("</tr>");

                }

            }

            sb.Append("</table>");



            // Clearing first drops any page markup already buffered, so the download holds only
            // this document.
            Response.Clear();
            Response.Buffer = true;
            // The charset, the content encoding and the meta tag all name GB2312, so non-ASCII
            // text decodes the same way it was written.
            Response.Charset = "GB2312";
            HttpContext.Current.Response.ContentType = "application/ms-excel";

            DateTime n = DateTime.Now;
            // The timestamp makes each download name distinct to the second.
            string sNow = n.ToString("yyyy-MM-dd HH:mm:ss");
            HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename=PrintersBaseInfos_{0}.xls", sNow));

            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            Response.Write("<html><head><meta http-equiv=Content-Type content=\"text/html; charset=GB2312\">");
            Response.Write(sb);
            Response.Write("</body></html>");
            // Response.End stops the request here, so no further page output is appended to the
            // file.
            Response.End();

        }

        protected void GridViewEmptyDataTest_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Clicking the current column flips the direction, and a new column starts ascending.
            // Because SortColumn defaults to PrinterName, the first click on that header sorts
            // descending.
            if (SortColumn == e.SortExpression)
            {
                GridViewSortDirection = (GridViewSortDirection == SortDirection.Ascending) ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                SortColumn = e.SortExpression;
                GridViewSortDirection = SortDirection.Ascending;
            }
            // Refills from a fresh load, so the new order applies across all pages, not only the
            // rows on screen.
            FillPrinterList();
        }

    }
}
