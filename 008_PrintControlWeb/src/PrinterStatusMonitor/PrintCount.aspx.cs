/*
 * Shows printer counter totals for a date range in a sortable, paged grid, and can download the
 * same rows as an HTML table served as an Excel file. Page_Load sets the default date range. When
 * an ip query value is present, it also pre-fills the IP filter and hides the search controls.
 * FillPrinterList loads records from PrintCountInfoBLL, filters them by IP text and by the
 * SNMP-reported model, sorts them by the column and direction kept in ViewState, and binds them.
 * Search, refresh, paging and sorting all call it again. btnExport_Click repeats the loading and
 * filtering itself and writes the result straight to the response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;


namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class PrintCount : Common.BasePage
    {
        /// <summary>
        /// The direction is stored in ViewState so it survives postbacks; when nothing is stored
        /// yet, ascending is assumed.
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            get
            {
                if (this.ViewState["sort"] != null)
                {
                    return (SortDirection)this.ViewState["sort"];
                }

                return SortDirection.Ascending;
            }
            set
            {
                this.ViewState["sort"] = value;
            }
        }
        /// <summary>
        /// Holds the name of the PrintCountInfoEntity property to sort by, kept in ViewState. It
        /// defaults to PrinterIP, so the first bind is ordered by IP.
        /// </summary>
        private string SortColumn
        {
            get
            {
                if (this.ViewState["sortColumn"] != null)
                {
                    return (string)this.ViewState["sortColumn"];
                }

                return "PrinterIP";
            }

            set
            {
                this.ViewState["sortColumn"] = value;
            }
        }

        /// <summary>
        /// MasterPageFile may only be changed during PreInit, so the layout is chosen here from the
        /// multiple-group option.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)//母版选择
        {
            if(OptionBLL.EnableMultipleGroup())
                this.Page.MasterPageFile = "~/Site.Master";
            else
                this.Page.MasterPageFile = "~/OldSite.Master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string ip = Request.QueryString["ip"];
            if (!IsPostBack)
            {
                // Without ip, the page opens in normal search mode over the current month. With
                // ip, it shows one printer's figures for the previous month and hides the search
                // UI.
                if (string.IsNullOrEmpty(ip))
                {
                    //默认的开始日期为当前月第一天和结束日期为当前月底
                    txtStart.Text = DateTime.Parse(DateTime.Now.ToString("yyyy/MM/01")).ToString("d");
                    // Day 1 of next month minus one day is the last day of this month, whether the
                    // month has 28, 30 or 31 days.
                    txtEnd.Text = DateTime.Parse(DateTime.Today.AddMonths(1).ToString("yyyy/MM/01")).AddDays(-1).ToString("d");
                    // readonly stops users from typing into the date boxes in the browser, yet the
                    // values still post back and are parsed by FillPrinterList.
                    txtStart.Attributes.Add("readonly", "true");
                    txtEnd.Attributes.Add("readonly", "true");

                    searchDiv.Style.Add("display", "block");
                    controlDiv.Style.Add("display", "block");
                    titleDiv.Style.Add("display", "block");
                }
                else//带ip参数查询，默认为上个月
                {
                    // Start is day 1 of last month, and end is day 1 of this month minus one day,
                    // which is the last day of last month.
                    txtStart.Text = DateTime.Parse(DateTime.Now.AddMonths(-1).ToString("yyyy/MM/01")).ToString("d");
                    txtEnd.Text = DateTime.Parse(DateTime.Today.ToString("yyyy/MM/01")).AddDays(-1).ToString("d");
                    txtStart.Attributes.Add("readonly", "true");
                    txtEnd.Attributes.Add("readonly", "true");
                    // Putting the ip into the filter box makes FillPrinterList keep only IPs
                    // containing it, even though the box itself is hidden.
                    txtPrinterIp.Text = ip;

                    searchDiv.Style.Add("display", "none");
                    controlDiv.Style.Add("display", "none");
                    titleDiv.Style.Add("display", "none");
                }
                
                // The chosen master page must contain an Accordion with ID accMenu, otherwise this
                // cast or the next line fails.
                AjaxControlToolkit.Accordion a = (AjaxControlToolkit.Accordion)Master.FindControl("accMenu");
                a.SelectedIndex = 6;
                
                FillPrinterList();
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch on every call. Nothing is cached, so each search, page
        /// change or sort reloads the records and probes every printer over the network again.
        /// </summary>
        private void FillPrinterList()
        {
            // Unless the registration info flags the printer-status feature as Y, nothing is
            // loaded or bound, and the grid keeps its previous content.
            if (ProductInfo.RegInfo == null || (ProductInfo.RegInfo != null && ProductInfo.RegInfo.IsPrinterStatus != "Y"))
            {
                return;
            }

            PrinterInforHelper helper = new PrinterInforHelper();
            // MinValue marks an empty date box. DateTime.Parse throws if the date and time texts
            // together do not form a readable date.
            DateTime timStart = DateTime.MinValue;
            if (txtStart.Text != string.Empty)
            {
                // The time text is appended after a space, so a date plus 08:00 gives that moment
                // on that day; an empty time box leaves midnight.
                timStart = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
            }
            DateTime timEnd = DateTime.MinValue;
            if (txtEnd.Text != string.Empty)
            {
                timEnd = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);
            }

            List<PrintCountInfoEntity> printCountInfos = new List<PrintCountInfoEntity>();
            // All records are loaded only when both date boxes are empty. If just one is empty,
            // the range query receives MinValue for that side.
            if (timStart == DateTime.MinValue && timEnd == DateTime.MinValue)
            {
                printCountInfos = PrintCountInfoBLL.GetPrintCountInfos();
            }
            else
            {
                printCountInfos = PrintCountInfoBLL.GetPrintCountFromTimeToTime(timStart, timEnd);
            }

            string printerIp = txtPrinterIp.Text;
            if (!string.IsNullOrEmpty(printerIp))
            {
                // This is a plain, case-sensitive substring match, so a partial IP such as a
                // prefix keeps every printer whose IP contains it.
                printCountInfos = printCountInfos.Where(q => q.PrinterIP.Contains(printerIp)).ToList();
            }

            string printerName = txtPrinterName.Text;
            if (!string.IsNullOrEmpty(printerName))
            {
                // Records carry no model name, so each remaining printer is checked for
                // reachability and asked for its model over SNMP. Unreachable printers never
                // match, and case is ignored by lowering both sides.
                var matchedIps = new List<string>();

                for (int i = 0; i < printCountInfos.Count; i++)
                {
                    bool isOnline = helper.CheckNetworkStatus(printCountInfos[i].PrinterIP);
                    if (isOnline)
                    {
                        string model = helper.getOidValueStringBySNMP(printCountInfos[i].PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                        //取得的打印机型号包含输入的打印机型号，则保留该打印机
                        if (model.ToLower().Contains(printerName.ToLower()))
                        {
                            // Every printer whose model contains the text is kept; the rows are
                            // filtered after the loop.
                            matchedIps.Add(printCountInfos[i].PrinterIP);

                        }
                    }
                }
                // If nothing matched, the list ends up empty, so the grid shows its empty-data view
                // instead of unfiltered rows.
                printCountInfos = printCountInfos.Where(q => matchedIps.Contains(q.PrinterIP)).ToList();
            }

            #region 自定义属性名称排序
            Type type = typeof(PrintCountInfoEntity);
            // SortColumn must be the exact name of a public property of PrintCountInfoEntity, so
            // the grid's SortExpression values have to match property names or GetProperty finds
            // nothing.
            Type PropertyType = type.GetProperty(SortColumn).PropertyType;
            // The lambda's key type must match the property type. String and int get their own
            // lambdas, and every other type is sorted through a decimal key.
            if (GridViewSortDirection == SortDirection.Ascending)
            {
                if (PropertyType == typeof(string))
                {
                    printCountInfos = printCountInfos.OrderBy(Utility.DynamicLambda<PrintCountInfoEntity, string>(SortColumn)).ToList();
                }
                else if (PropertyType == typeof(int))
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
                if (PropertyType == typeof(string))
                {
                    printCountInfos = printCountInfos.OrderByDescending(Utility.DynamicLambda<PrintCountInfoEntity, string>(SortColumn)).ToList();
                }
                else if (PropertyType == typeof(int))
                {
                    printCountInfos = printCountInfos.OrderByDescending(Utility.DynamicLambda<PrintCountInfoEntity, int>(SortColumn)).ToList();
                }
                else
                {
                    printCountInfos = printCountInfos.OrderByDescending(Utility.DynamicLambda<PrintCountInfoEntity, decimal>(SortColumn)).ToList();
                }
            }
            #endregion

            // Columns are created without a data type. Rows are added in list order, so the order
            // set by the sort above carries into the grid.
            DataTable dtPrinter = new DataTable();
            dtPrinter.Columns.Add("temple_id");
            dtPrinter.Columns.Add("PtrModel");
            dtPrinter.Columns.Add("ip");
            dtPrinter.Columns.Add("PtrTotalCount");
            dtPrinter.Columns.Add("PtrMonoTotalCount");
            dtPrinter.Columns.Add("PtrMonoPrintCount");
            dtPrinter.Columns.Add("PtrMonoCopyCount");
            dtPrinter.Columns.Add("PtrColorTotalCount");
            dtPrinter.Columns.Add("PtrColorPrintCount");
            dtPrinter.Columns.Add("PtrColorCopyCount");
            dtPrinter.Columns.Add("PtrDuplexCount");
            dtPrinter.Columns.Add("PtrDuplexRatio");
            dtPrinter.Columns.Add("PtrScanCount");
            dtPrinter.Columns.Add("PtrFaxCount");

            foreach (PrintCountInfoEntity data in printCountInfos)
            {
                // Reachability is checked again here, so a printer that does not respond is left
                // out of the grid even if it passed every filter. The model is also read a second
                // time for display.
                bool isOnline = helper.CheckNetworkStatus(data.PrinterIP);
                if (isOnline)
                {
                    DataRow dr = dtPrinter.NewRow();
                    dr["PtrModel"] = helper.getOidValueStringBySNMP(data.PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                    dr["ip"] = data.PrinterIP;
                    dr["PtrTotalCount"] = data.PtrTotalCount;
                    dr["PtrMonoTotalCount"] = data.PtrMonoTotalCount;
                    dr["PtrMonoPrintCount"] = data.PtrMonoPrintCount;
                    dr["PtrMonoCopyCount"] = data.PtrMonoCopyCount;
                    dr["PtrColorTotalCount"] = data.PtrColorTotalCount;
                    dr["PtrColorPrintCount"] = data.PtrColorPrintCount;
                    dr["PtrColorCopyCount"] = data.PtrColorCopyCount;
                    dr["PtrDuplexCount"] = data.PtrDuplexCount;
                    // A zero or negative total shows 0.00% instead of dividing by zero. Otherwise,
                    // for example, 250 duplex out of 1000 total gives 0.25, formatted as 25.00%.
                    if (data.PtrTotalCount <= 0)
                        dr["PtrDuplexRatio"] = "0.00%";
                    else
                    {
                        double dDuplexRate = Convert.ToDouble(data.PtrDuplexCount) / Convert.ToDouble(data.PtrTotalCount);
                        dr["PtrDuplexRatio"] = string.Format("{0:0.00%}", dDuplexRate);
                    }
                    dr["PtrScanCount"] = data.PtrScanCount;
                    dr["PtrFaxCount"] = data.PtrFaxCount;
                    dtPrinter.Rows.Add(dr);
                }
            }

            // The GridView pages the whole table itself using PageIndex, so the full list is
            // rebuilt even to show one page.
            GridViewEmptyDataTest.DataSource = dtPrinter;
            GridViewEmptyDataTest.DataBind();
        }

        protected void GridViewEmptyDataTest_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // PageIndex must be set before FillPrinterList rebinds, or the grid would redraw the
            // old page.
            GridViewEmptyDataTest.PageIndex = e.NewPageIndex;

            FillPrinterList();
        }

        /// <summary>
        /// Search and refresh both rebuild the grid from the current filter boxes and the stored
        /// sort.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            FillPrinterList();
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            FillPrinterList();
        }

        /// <summary>
        /// Repeats FillPrinterList's loading and filtering, but without the registration check and
        /// without sorting, so rows come out in the order the BLL returned them. It writes them as
        /// an HTML table that the browser saves as an .xls file.
        /// </summary>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            //取得表格中的数据 
            StringBuilder sb = new StringBuilder();

            sb.Append("<table border='1' style='border-collapse: collapse;'>");
            sb.Append("<tr>");
            // Header texts come from the PrinterStatusMonitor global resources, in the same order
            // as the data cells written below.
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "PrinterModel").ToString()).Append("</td>");
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "IPAddress").ToString()).Append("</td>");
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "TotalCount").ToString()).Append("</td>");
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "MonoTotalCount").ToString()).Append("</td>");
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "MonoPrintCount").ToString()).Append("</td>");
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "MonoCopyCount").ToString()).Append("</td>");
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "ColorTotalCount").ToString()).Append("</td>");
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "ColorPrintCount").ToString()).Append("</td>");
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "ColorCopyCount").ToString()).Append("</td>");
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "DuplexCount").ToString()).Append("</td>");
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "DuplexRatio").ToString()).Append("</td>");
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "ScanCount").ToString()).Append("</td>");
            sb.Append("<td>").Append(GetGlobalResourceObject("PrinterStatusMonitor", "FaxCount").ToString()).Append("</td>");
            sb.Append("</tr>");

            PrinterInforHelper helper = new PrinterInforHelper();
            DateTime timStart = DateTime.MinValue;
            if (txtStart.Text != string.Empty)
            {
                timStart = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
            }
            DateTime timEnd = DateTime.MinValue;
            if (txtEnd.Text != string.Empty)
            {
                timEnd = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);
            }
            List<PrintCountInfoEntity> printCountInfos = new List<PrintCountInfoEntity>();

            if (timStart == DateTime.MinValue && timEnd == DateTime.MinValue)
            {
                printCountInfos = PrintCountInfoBLL.GetPrintCountInfos();
            }
            else
            {
                printCountInfos = PrintCountInfoBLL.GetPrintCountFromTimeToTime(timStart, timEnd);
            }

            string printerIp = txtPrinterIp.Text;
            if (!string.IsNullOrEmpty(printerIp))
            {
                printCountInfos = printCountInfos.Where(q => q.PrinterIP.Contains(printerIp)).ToList();
            }

            string printerName = txtPrinterName.Text;
            if (!string.IsNullOrEmpty(printerName))
            {
                var matchedIps = new List<string>();

                for (int i = 0; i < printCountInfos.Count; i++)
                {
                    bool isOnline = helper.CheckNetworkStatus(printCountInfos[i].PrinterIP);
                    if (isOnline)
                    {
                        string model = helper.getOidValueStringBySNMP(printCountInfos[i].PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                        //取得的打印机型号包含输入的打印机型号，则保留该打印机
                        if (model.ToLower().Contains(printerName.ToLower()))
                        {
                            matchedIps.Add(printCountInfos[i].PrinterIP);

                        }
                    }
                }
                printCountInfos = printCountInfos.Where(q => matchedIps.Contains(q.PrinterIP)).ToList();

            }

            foreach (PrintCountInfoEntity data in printCountInfos)
            {
                bool isOnline = helper.CheckNetworkStatus(data.PrinterIP);
                if (isOnline)
                {
                    sb.Append("<tr>");
                    string printerModel = helper.getOidValueStringBySNMP(data.PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                    sb.Append("<td>").Append(printerModel).Append("</td>");
                    sb.Append("<td>").Append(data.PrinterIP).Append("</td>");
                    sb.Append("<td>").Append(data.PtrTotalCount).Append("</td>");
                    sb.Append("<td>").Append(data.PtrMonoTotalCount).Append("</td>");
                    sb.Append("<td>").Append(data.PtrMonoPrintCount).Append("</td>");
                    sb.Append("<td>").Append(data.PtrMonoCopyCount).Append("</td>");
                    sb.Append("<td>").Append(data.PtrColorTotalCount).Append("</td>");
                    sb.Append("<td>").Append(data.PtrColorPrintCount).Append("</td>");
                    sb.Append("<td>").Append(data.PtrColorCopyCount).Append("</td>");
                    sb.Append("<td>").Append(data.PtrDuplexCount).Append("</td>");

                    // Uses the same duplex-ratio rule as the grid: 0.00% for a zero or negative
                    // total, otherwise the ratio formatted as a percentage.
                    if (data.PtrTotalCount <= 0)
                        sb.Append("<td>").Append("0.00%").Append("</td>");
                    else
                    {
                        double dDuplexRate = Convert.ToDouble(data.PtrDuplexCount) / Convert.ToDouble(data.PtrTotalCount);
                        sb.Append("<td>").Append(string.Format("{0:0.00%}", dDuplexRate)).Append("</td>");
                    }

                    sb.Append("<td>").Append(data.PtrScanCount).Append("</td>");
                    sb.Append("<td>").Append(data.PtrFaxCount).Append("</td>");
                    sb.Append("</tr>");
                }
            }
            sb.Append("</table>");

            //以字符流的形式下载文件 
            Response.Clear();
            // Buffering holds the output until Response.End. The GB2312 charset, content encoding
            // and meta tag all name the same encoding, so Excel reads non-ASCII text consistently.
            Response.Buffer = true;
            Response.Charset = "GB2312";
            HttpContext.Current.Response.ContentType = "application/ms-excel";
            //通知浏览器下载文件而不是打开 
            DateTime dtc = DateTime.Now;
            string strTimeStart = dtc.ToString("yyyy-MM-dd HH:mm:ss");
            // The attachment disposition makes the browser download the file rather than display
            // it; the file name carries the current time.
            HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename=PrintCount_{0}.xls", strTimeStart));
            Response.ContentEncoding = Encoding.GetEncoding("GB2312");
            Response.Write("<html><head><meta http-equiv=Content-Type content=\"text/html; charset=GB2312\">");
            Response.Write(sb);
            Response.Write("</body></html>");
            // Ending the response stops the page from rendering its own markup after the table.
            Response.End();
        }

        /// <summary>
        /// Clicking the current sort column flips the direction, while clicking another column
        /// switches to it in ascending order. Example: with PrinterIP ascending, clicking PrinterIP
        /// gives descending, and then clicking a different column sorts that column ascending.
        /// </summary>
        protected void GridViewEmptyDataTest_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (SortColumn == e.SortExpression)
            {
                GridViewSortDirection = this.GridViewSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                SortColumn = e.SortExpression;
                GridViewSortDirection = SortDirection.Ascending;
            }
            FillPrinterList();
        }
    }
}
