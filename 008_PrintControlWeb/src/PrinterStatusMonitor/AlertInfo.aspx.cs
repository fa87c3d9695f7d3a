/*
 * Lists printer alerts for a time range in a sortable, pageable grid, and exports the same
 * filtered alerts as an HTML table served as an Excel file. On the first request, query values
 * (ip, AlertSeverityLevel, startTime, endTime) preset the filters. After that, FillPrinterList
 * rebuilds the grid on search, page change and sort. Alerts from AlertInfoBLL are narrowed by IP
 * substring and by printer model read live over SNMP. Only printers that answer a network check
 * get rows. Sort column and direction are kept in ViewState. btnExport_Click repeats the filtering
 * without sorting and writes the file straight to the response.
 */
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;

namespace PrintControl.Web.PrinterStatusMonitor
{
    public class AlertInfo : Common.BasePage
    {
        // Controls
        protected HtmlGenericControl titleDiv;
        protected Label Label1;
        protected HtmlGenericControl searchDiv;
        protected Label Label4;
        protected TextBox txtPrinterIp;
        protected Label Label2;
        protected TextBox txtStart;
        protected TextBox txtStartTime;
        protected TextBox txtEnd;
        protected TextBox txtEndtime;
        protected CalendarExtender calStart;
        protected CalendarExtender calEnd;
        protected MaskedEditExtender maskStart;
        protected MaskedEditExtender maskEnd;
        protected Label Label5;
        protected TextBox txtPrinterName;
        protected Label Label3;
        protected DropDownList ddlStyle;
        protected Label Label6;
        protected DropDownList DropDownList3;
        protected Label Label7;
        protected DropDownList DropDownList2;
        protected Label Label8;
        protected DropDownList DropDownListResovled;
        protected HtmlGenericControl controlDiv;
        protected Button btnSubmit;
        protected Button btnExport;
        protected UpdatePanel UpdatePanel2;
        protected GridView GridViewEmptyDataTest;

        // Properties
        /// <summary>
        /// GridView Save GridViewSortDirection
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            // Kept in ViewState so the direction survives postbacks; GridViewEmptyDataTest_Sorting
            // flips it.
            get
            {
                if (ViewState["sort"] != null)
                    return (SortDirection)ViewState["sort"];
                // With no stored entry, as on the first request, the direction is ascending.
                return SortDirection.Ascending;
            }
            set { ViewState["sort"] = value; }
        }

        /// <summary>
        /// GridView save sortColumn
        /// </summary>
        private string SortColumn
        {
            get
            {
                if (ViewState["sortColumn"] != null)
                    return (string)ViewState["sortColumn"];
                // The default must name a property of AlertInfoEntity, because FillPrinterList
                // looks the column up by reflection.
                return "PrinterIP";
            }
            set { ViewState["sortColumn"] = value; }
        }

        // Methods
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // Same master selection as the option pages, made in PreInit because the master page
            // cannot be changed later in the lifecycle.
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
            // These values are read on every request but used only on the first load, to preset
            // the filters.
            string printerIP = Request.QueryString["ip"];
            string kind = Request.QueryString["AlertSeverityLevel"];
            string start = Request.QueryString["startTime"];
            string end = Request.QueryString["endTime"];

            if (!IsPostBack)
            {
                // The master page must contain an Accordion with ID accMenu; otherwise the cast or
                // the property assignment throws.
                Accordion masterAcc = (Accordion)Master.FindControl("accMenu");
                masterAcc.SelectedIndex = 6;
                // Without an ip value the page opens as a full search form over the current month.
                // The end date is the first day of next month minus one day, so in a 30-day month
                // the range runs from day 1 to day 30.
                if (string.IsNullOrEmpty(printerIP))
                {
                    // Formatting as "yyyy/MM/01" and parsing back truncates to the first of the
                    // month. The "d" format writes the current culture's short date, which
                    // FillPrinterList parses back under the same culture.
                    txtStart.Text = DateTime.Parse(DateTime.Now.ToString("yyyy/MM/01")).ToString("d");
                    txtEnd.Text = DateTime.Parse(DateTime.Today.AddMonths(1).ToString("yyyy/MM/01")).AddDays(-1).ToString("d");
                    // The readonly attribute stops typing into the date boxes in the browser.
                    txtStart.Attributes.Add("readonly", "true");
                    txtEnd.Attributes.Add("readonly", "true");
                    searchDiv.Style.Add("display", "block");
                    controlDiv.Style.Add("display", "block");
                    titleDiv.Style.Add("display", "block");
                }
                else
                {
                    // The "crital" and "warning" kinds take the dates from the query string and
                    // preselect ddlStyle item 3 or 4. ddlStyle must hold items with values 0, 1, 3
                    // and 4, or FindByValue returns null and setting Selected throws.
                    if (!string.IsNullOrEmpty(printerIP) && kind == "crital")
                    {
                        txtStart.Text = start;
                        txtEnd.Text = end;
                        txtStart.Attributes.Add("readonly", "true");
                        txtEnd.Attributes.Add("readonly", "true");
                        searchDiv.Style.Add("display", "block");
                        controlDiv.Style.Add("display", "block");
                        titleDiv.Style.Add("display", "block");
                        this.txtPrinterIp.Text = printerIP;
                        ddlStyle.Items.FindByValue("0").Selected = false;
                        ddlStyle.Items.FindByValue("1").Selected = false;
                        ddlStyle.Items.FindByValue("3").Selected = true;
                        ddlStyle.Items.FindByValue("4").Selected = false;
                    }
                    else if (!string.IsNullOrEmpty(printerIP) && kind == "warning")
                    {
                        txtStart.Text = start;
                        txtEnd.Text = end;
                        txtStart.Attributes.Add("readonly", "true");
                        txtEnd.Attributes.Add("readonly", "true");
                        searchDiv.Style.Add("display", "block");
                        controlDiv.Style.Add("display", "block");
                        titleDiv.Style.Add("display", "block");
                        this.txtPrinterIp.Text = printerIP;
                        ddlStyle.Items.FindByValue("0").Selected = false;
                        ddlStyle.Items.FindByValue("1").Selected = false;
                        ddlStyle.Items.FindByValue("3").Selected = false;
                        ddlStyle.Items.FindByValue("4").Selected = true;
                    }
                    else
                    {
                        // Any other kind hides the search, control and title sections and covers
                        // the previous month for the given IP. The start is the first of last
                        // month, and the end is the day before the first of this month.
                        txtStart.Text = DateTime.Parse(DateTime.Now.AddMonths(-1).ToString("yyyy/MM/01")).ToString("d");
                        txtEnd.Text = DateTime.Parse(DateTime.Today.ToString("yyyy/MM/01")).AddDays(-1).ToString("d");
                        txtStart.Attributes.Add("readonly", "true");
                        txtEnd.Attributes.Add("readonly", "true");
                        this.txtPrinterIp.Text = printerIP;
                        searchDiv.Style.Add("display", "none");
                        controlDiv.Style.Add("display", "none");
                        titleDiv.Style.Add("display", "none");
                    }
                }
                // Only the first load fills the grid here; later fills come from the event
                // handlers.
                this.FillPrinterList();
            }
        }

        protected void GridViewEmptyDataTest_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid is rebuilt from the data source for the new page, since no alert data is
            // cached between requests.
            GridViewEmptyDataTest.PageIndex = e.NewPageIndex;
            FillPrinterList();
        }

        /// <summary>
        /// Builds the grid's table in these steps: fetch alerts by time range, filter by IP and
        /// model, sort, then, for each reachable printer, map codes to dropdown labels, apply the
        /// four dropdown filters and compute the date and elapsed time. Each alert costs one
        /// reachability check and one SNMP query for its model. A model filter adds one more SNMP
        /// query per alert.
        /// </summary>
        void FillPrinterList()
        {
            PrinterInforHelper st = new PrinterInforHelper();
            DateTime start = DateTime.MinValue;
            // An empty date box leaves DateTime.MinValue as that bound. The time box text follows
            // a space, so an empty time still parses, as midnight of that date.
            if (this.txtStart.Text != string.Empty)
                start = DateTime.Parse(this.txtStart.Text + " " + this.txtStartTime.Text);
            DateTime end = DateTime.MinValue;
            if (this.txtEnd.Text != string.Empty)
                end = DateTime.Parse(this.txtEnd.Text + " " + this.txtEndtime.Text);


            List<AlertInfoEntity> alertInfos = AlertInfoBLL.GetAlertInfosFromTimeToTime(start, end);
            string printerIp = this.txtPrinterIp.Text;
            if (!string.IsNullOrEmpty(printerIp))
            {
                alertInfos = alertInfos.Where(q => q.PrinterIP.Contains(printerIp)).ToList();
            }
            string printerName = this.txtPrinterName.Text;
            if (!string.IsNullOrEmpty(printerName))
            {
                string tempPrinterName;
                List<AlertInfoEntity> matched = new List<AlertInfoEntity>();
                for (int i = 0; i < alertInfos.Count; i++)
                {
                    // Queries each printer live over SNMP for its model string. Every alert of
                    // every matching printer is kept. If none match, the list is emptied.
                    tempPrinterName = st.getOidValueStringBySNMP(alertInfos[i].PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                    // Both sides are lowercased, so "hp" matches a model string containing "HP".
                    if (tempPrinterName.ToLower().Contains(printerName.ToLower()))
                    {
                        // The alert is collected and the scan goes on to the remaining alerts.
                        matched.Add(alertInfos[i]);
                    }
                }
                alertInfos = matched;
            }
            Type modelType = typeof(AlertInfoEntity);
            // GetProperty returns null for a name that is not a property of AlertInfoEntity. The
            // SortExpression values coming from the grid must therefore match property names.
            Type sortType = modelType.GetProperty(this.SortColumn).PropertyType;
            List<AlertInfoEntity> list;
            if (this.GridViewSortDirection == SortDirection.Ascending)
            {
                // Any property type other than string or int takes the decimal key branch.
                if (sortType == typeof(string))
                    list = alertInfos.OrderBy(Utility.DynamicLambda<AlertInfoEntity, string>(SortColumn)).ToList();
                else if (sortType == typeof(int))
                    list = alertInfos.OrderBy(Utility.DynamicLambda<AlertInfoEntity, int>(SortColumn)).ToList();
                else
                    list = alertInfos.OrderBy(Utility.DynamicLambda<AlertInfoEntity, decimal>(SortColumn)).ToList();
            }
            else
            {
                if (sortType == typeof(string))
                    list = alertInfos.OrderByDescending(Utility.DynamicLambda<AlertInfoEntity, string>(SortColumn)).ToList();
                else if (sortType == typeof(int))
                    list = alertInfos.OrderByDescending(Utility.DynamicLambda<AlertInfoEntity, int>(SortColumn)).ToList();
                else
                    list = alertInfos.OrderByDescending(Utility.DynamicLambda<AlertInfoEntity, decimal>(SortColumn)).ToList();
            }
            // All columns are untyped. temple_id is added but never set, so it stays DBNull in
            // every row.
            DataTable temp = new DataTable();
            temp.Columns.Add("temple_id");
            temp.Columns.Add("PtrModel");
            temp.Columns.Add("ip");
            temp.Columns.Add("PtrAlertSeverityLevel");
            temp.Columns.Add("PtrAlertGroup");
            temp.Columns.Add("PtrAlertCode");
            temp.Columns.Add("PtrAlertDescription");
            temp.Columns.Add("PtrAlertDate");
            temp.Columns.Add("PtrAlertTime");
            temp.Columns.Add("PtrAlertSolved");
            foreach (AlertInfoEntity alertInfo in list)
            {
                // Alerts from printers that fail the network check are dropped, even when they
                // match every filter.
                bool canPing = st.CheckNetworkStatus(alertInfo.PrinterIP);
                if (canPing)
                {
                    DataRow ptrRow = temp.NewRow();
                    // The model is queried again here, even when the name filter already read it
                    // for this alert.
                    string printerModel = st.getOidValueStringBySNMP(alertInfo.PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                    ptrRow["PtrModel"] = printerModel;

                    ptrRow["ip"] = alertInfo.PrinterIP;

                    // A code becomes a label by finding the dropdown item with the same value. A
                    // code with no such item shows the Unknown resource text.
                    int s1 = alertInfo.PtrAlertSeverityLevel;
                    string SC_Name = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                    if (this.ddlStyle.Items.FindByValue(s1.ToString()) != null)
                        SC_Name = this.ddlStyle.Items.FindByValue(s1.ToString()).Text;
                    // The filter compares display text, not values, and an empty selected text
                    // means no filter. Example: with the level-3 item selected, a level-4 alert
                    // gets item 4's text, the texts differ, and the row is skipped. An unknown
                    // level passes only when no filter is set or the selected text equals the
                    // Unknown text.
                    string where = this.ddlStyle.SelectedItem.Text;
                    bool checkok = true;
                    if (string.IsNullOrEmpty(where) == false)
                        if (SC_Name.Equals(where) == false)
                            checkok = false;
                    // continue skips the alert before its row is added, so the row created by
                    // NewRow is simply dropped.
                    if (!checkok)
                        continue;
                    ptrRow["PtrAlertSeverityLevel"] = SC_Name;

                    // Same label lookup and text filter as the severity, using DropDownList2 for
                    // the alert group.
                    int s2 = alertInfo.PtrAlertGroup;
                    string g_Name = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                    if (DropDownList2.Items.FindByValue(s2.ToString()) != null)
                        g_Name = DropDownList2.Items.FindByValue(s2.ToString()).Text;
                    string where1 = DropDownList2.SelectedItem.Text;
                    bool checkok1 = true;
                    if (string.IsNullOrEmpty(where1) == false)
                        if (g_Name.Equals(where1) == false)
                            checkok1 = false;
                    if (!checkok1)
                        continue;
                    ptrRow["PtrAlertGroup"] = g_Name;

                    // Same again with DropDownList3 for the alert code.
                    int s3 = alertInfo.PtrAlertCode;
                    string C_Name = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                    if (DropDownList3.Items.FindByValue(s3.ToString()) != null)
                        C_Name = DropDownList3.Items.FindByValue(s3.ToString()).Text;
                    string where2 = DropDownList3.SelectedItem.Text;
                    bool checkok2 = true;
                    if (string.IsNullOrEmpty(where2) == false)
                        if (C_Name.Equals(where2) == false)
                            checkok2 = false;
                    if (!checkok2)
                        continue;
                    ptrRow["PtrAlertCode"] = C_Name;

                    ptrRow["PtrAlertDescription"] = alertInfo.PtrAlertDescription;

                    // The 1970 epoch is passed through the current time zone so that the alert
                    // date comes out as local time.
                    DateTime systemtime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                    // PtrAlertTime holds seconds since the epoch. Appending seven zeros multiplies
                    // it by 10,000,000, the number of ticks in a second. Example: 90 becomes
                    // 900000000 ticks, a 90-second TimeSpan.
                    long lTime = long.Parse(alertInfo.PtrAlertTime + "0000000");
                    TimeSpan toNow = new TimeSpan(lTime);
                    string alertdate = systemtime.Add(toNow).ToString();
                    ptrRow["PtrAlertDate"] = alertdate;

                    // Elapsed seconds since the alert: now minus the epoch, minus the alert's
                    // seconds. Example: 3700 seconds is shown as "01:01:40"; past one day the
                    // TimeSpan text becomes "d.hh:mm:ss".
                    int seconds = (int)(DateTime.Now - systemtime).TotalSeconds - alertInfo.PtrAlertTime;

                    long lTime2 = long.Parse(seconds + "0000000");
                    TimeSpan toNow2 = new TimeSpan(lTime2);
                    string alerttime = toNow2.ToString();
                    ptrRow["PtrAlertTime"] = alerttime;

                    // An alert counts as resolved when ResolvedTime holds any value other than
                    // DateTime.MinValue.
                    string s4 = alertInfo.ResolvedTime == DateTime.MinValue ? this.GetGlobalResourceObject("PrinterStatusMonitor", "UnResolved").ToString() : this.GetGlobalResourceObject("PrinterStatusMonitor", "Resolved").ToString();
                    string where3 = this.DropDownListResovled.SelectedItem.Text;
                    bool checkok3 = true;
                    if (string.IsNullOrEmpty(where3) == false)
                        if (s4.Equals(where3) == false)
                            checkok3 = false;
                    if (!checkok3)
                        continue;
                    ptrRow["PtrAlertSolved"] = s4;
                    // A row is added only after all four dropdown filters pass.
                    temp.Rows.Add(ptrRow);
                }
            }

            // Binding a freshly built table makes the grid show the current filters, sort and
            // PageIndex.
            this.GridViewEmptyDataTest.DataSource = temp;
            GridViewEmptyDataTest.DataBind();
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            this.FillPrinterList();
        }

        protected void GridViewEmptyDataTest_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Clicking the current column flips the direction, and a new column starts ascending.
            // Example: with PrinterIP ascending, clicking PrinterIP gives descending, and clicking
            // another column gives that column ascending.
            if (SortColumn == e.SortExpression)
            {
                GridViewSortDirection = GridViewSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                SortColumn = e.SortExpression;
                GridViewSortDirection = SortDirection.Ascending;
            }
            FillPrinterList();
        }
        protected void btnExport_Click(object sender, EventArgs e)
        {
            // Export runs only when registration info exists and IsPrinterStatus is "Y". Otherwise
            // the click returns and the page renders normally.
            if (ProductInfo.RegInfo == null)
                return;
            if (ProductInfo.RegInfo.IsPrinterStatus != "Y")
                return;

            // The header row uses the same resource labels as the grid columns, in the same order
            // as the data cells below.
            StringBuilder strHTMLContent = new StringBuilder();//页面内容保存为字符串，最后再转换为*.xls
            strHTMLContent.Append("<table border='1' style='border-collapse: collapse;'>");
            strHTMLContent.Append("<tr>");
            strHTMLContent.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterModel").ToString()).Append("</td>");
            strHTMLContent.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "IPAddress").ToString()).Append("</td>");
            strHTMLContent.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PtrAlertSeverityLevel").ToString()).Append("</td>");
            strHTMLContent.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PtrAlertGroup").ToString()).Append("</td>");
            strHTMLContent.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PtrAlertCode").ToString()).Append("</td>");
            strHTMLContent.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PtrAlertDescription").ToString()).Append("</td>");
            strHTMLContent.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PtrAlertDate").ToString()).Append("</td>");
            strHTMLContent.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PtrAlertTime").ToString()).Append("</td>");
            strHTMLContent.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PtrAlertSolved").ToString()).Append("</td>");
            strHTMLContent.Append("</tr>");


            // Repeats FillPrinterList's fetching and filtering but not its sort, so rows follow
            // the order AlertInfoBLL returns.
            PrinterInforHelper st = new PrinterInforHelper();
            DateTime start = DateTime.MinValue;
            if (this.txtStart.Text != string.Empty)
                start = DateTime.Parse(this.txtStart.Text + " " + this.txtStartTime.Text);
            DateTime end = DateTime.MinValue;
            if (this.txtEnd.Text != string.Empty)
                end = DateTime.Parse(this.txtEnd.Text + " " + this.txtEndtime.Text);

            List<AlertInfoEntity> alertInfos = AlertInfoBLL.GetAlertInfosFromTimeToTime(start, end);
            string printerIp = this.txtPrinterIp.Text;
            if (!string.IsNullOrEmpty(printerIp))
            {
                alertInfos = alertInfos.Where(q => q.PrinterIP.Contains(printerIp)).ToList();
            }
            string g_Name = this.txtPrinterName.Text;
            if (!string.IsNullOrEmpty(g_Name))
            {
                string tempPrinterName;
                List<AlertInfoEntity> matched = new List<AlertInfoEntity>();
                for (int i = 0; i < alertInfos.Count; i++)
                {
                    tempPrinterName = st.getOidValueStringBySNMP(alertInfos[i].PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                    if (tempPrinterName.ToLower().Contains(g_Name.ToLower()))
                    {
                        matched.Add(alertInfos[i]);
                    }
                }
                alertInfos = matched;
            }
            // Unlike the grid path, every label and time is computed before the four filters are
            // checked.
            foreach (AlertInfoEntity alertInfo in alertInfos)
            {
                bool canPing = st.CheckNetworkStatus(alertInfo.PrinterIP);
                if (canPing)
                {
                    string printerModel = st.getOidValueStringBySNMP(alertInfo.PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");

                    int s1 = alertInfo.PtrAlertSeverityLevel;
                    string SC_Name = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                    if (this.ddlStyle.Items.FindByValue(s1.ToString()) != null)
                        SC_Name = this.ddlStyle.Items.FindByValue(s1.ToString()).Text;

                    int s2 = alertInfo.PtrAlertGroup;
                    string g_Name_1 = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                    if (DropDownList2.Items.FindByValue(s2.ToString()) != null)
                        g_Name_1 = DropDownList2.Items.FindByValue(s2.ToString()).Text;

                    int s3 = alertInfo.PtrAlertCode;
                    string C_Name = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                    if (DropDownList3.Items.FindByValue(s3.ToString()) != null)
                        C_Name = DropDownList3.Items.FindByValue(s3.ToString()).Text;

                    DateTime systemtime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                    long lTime = long.Parse(alertInfo.PtrAlertTime + "0000000");
                    TimeSpan toNow = new TimeSpan(lTime);
                    string alertdate = systemtime.Add(toNow).ToString();

                    int seconds = (int)(DateTime.Now - systemtime).TotalSeconds - alertInfo.PtrAlertTime;

                    long lTime2 = long.Parse(seconds + "0000000");
                    TimeSpan toNow2 = new TimeSpan(lTime2);
                    string alerttime = toNow2.ToString();

                    string s4 = alertInfo.ResolvedTime == DateTime.MinValue ? this.GetGlobalResourceObject("PrinterStatusMonitor", "UnResolved").ToString() : this.GetGlobalResourceObject("PrinterStatusMonitor", "Resolved").ToString();

                    // Same text-based filters as the grid: an empty selection passes everything.
                    string where = this.ddlStyle.SelectedItem.Text;
                    bool checkok = true;
                    if (string.IsNullOrEmpty(where) == false)
                        if (SC_Name.Equals(where) == false)
                            checkok = false;
                    if (!checkok)
                        continue;
                    string where1 = this.DropDownList2.SelectedItem.Text;
                    bool checkok1 = true;
                    if (string.IsNullOrEmpty(where1) == false)
                        if (g_Name_1.Equals(where1) == false)
                            checkok1 = false;
                    if (!checkok1)
                        continue;
                    string where2 = this.DropDownList3.SelectedItem.Text;
                    bool checkok2 = true;
                    if (string.IsNullOrEmpty(where2) == false)
                        if (C_Name.Equals(where2) == false)
                            checkok2 = false;
                    if (!checkok2)
                        continue;
                    string where3 = this.DropDownListResovled.SelectedItem.Text;
                    bool checkok3 = true;
                    if (string.IsNullOrEmpty(where3) == false)
                        if (s4.Equals(where3) == false)
                            checkok3 = false;
                    if (!checkok3)
                        continue;

                    strHTMLContent.Append("<tr>");
                    // Every cell is HTML-encoded, so markup characters in SNMP or database text
                    // appear as literal text in the spreadsheet.
                    strHTMLContent.Append("<td>").Append(Server.HtmlEncode(printerModel)).Append("</td>");
                    strHTMLContent.Append("<td>").Append(Server.HtmlEncode(alertInfo.PrinterIP)).Append("</td>");
                    strHTMLContent.Append("<td>").Append(Server.HtmlEncode(SC_Name)).Append("</td>");
                    strHTMLContent.Append("<td>").Append(Server.HtmlEncode(g_Name_1)).Append("</td>");
                    strHTMLContent.Append("<td>").Append(Server.HtmlEncode(C_Name)).Append("</td>");
                    strHTMLContent.Append("<td>").Append(Server.HtmlEncode(alertInfo.PtrAlertDescription)).Append("</td>");
                    strHTMLContent.Append("<td>").Append(Server.HtmlEncode(alertdate)).Append("</td>");
                    strHTMLContent.Append("<td>").Append(Server.HtmlEncode(alerttime)).Append("</td>");
                    strHTMLContent.Append("<td>").Append(Server.HtmlEncode(s4)).Append("</td>");
                    strHTMLContent.Append("</tr>");
                }
            }
            strHTMLContent.Append("</table>");
            // Clear drops any page output buffered so far, so only the table is sent. Buffer holds
            // all output until End.
            Response.Clear();
            Response.Buffer = true;
            // Charset, ContentEncoding and the meta tag all declare GB2312, so the spreadsheet
            // decodes the resource text the same way it was written.
            Response.Charset = "GB2312";
            // The ms-excel content type and the .xls attachment name make the browser hand the
            // HTML table to a spreadsheet program.
            System.Web.HttpContext.Current.Response.ContentType = "application/ms-excel";//image/JPEG;text/HTML;image/GIF;vnd.ms-excel/msword
            // The timestamp includes seconds, so each download gets its own file name.
            string fileNameExt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            System.Web.HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename=AlertInfos_{0}.xls", fileNameExt));
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            Response.Write("<html><head><meta http-equiv=Content-Type content=\"text/html; charset=GB2312\">");
            Response.Write(strHTMLContent);
            Response.Write("</body></html>");
            // Response.End flushes the buffer and stops the page so that no page markup follows;
            // in ASP.NET it does this by raising ThreadAbortException.
            Response.End();
        }
    }
}
