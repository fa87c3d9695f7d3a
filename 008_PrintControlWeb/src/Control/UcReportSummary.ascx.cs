/*
 * Builds a printing summary for one period: it reads XML files from a ReportSummary folder under
 * the install path, then fills a grid and a chart and lets the user change the year, cycle, chart
 * style and sort order. On the first request Page_Load reads the setting. FillFilterSettings then
 * works out the default period and, through DefaultYcSettings, fills the year and cycle lists, and
 * CreateChart loads the rows. The cycle flag F3 of the setting picks month, week, quarter or year
 * periods. btnSubmit_Click rebuilds the period from the lists, and sorting and paging reload
 * through CreateChart. The session holds the period strings and the rows, which feed the chart,
 * the export and the per-row links.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Web.Common;
using PrintControl.Business;

namespace PrintControl.Web.Control
{
    public partial class UcReportSummary : System.Web.UI.UserControl
    {
        /// <summary>
        /// The rows and the period are kept in the session, so they last between postbacks of
        /// one user. The chart style and the setting are static, shared by all users.
        /// </summary>
        private List<SpguReportSumClass> _summary
        {
            // The getter returns a fresh empty list when nothing is stored, so readers never get
            // null, but that list is not saved back to the session.
            get { return Session["UcReportSummary_Summary"] as List<SpguReportSumClass> ?? new List<SpguReportSumClass>(); }
            set { Session["UcReportSummary_Summary"] = value; }
        }
        /// <summary>
        /// CreateChart overwrites this from ddlStyle each time, just before SetChartStyle reads it.
        /// </summary>
        private static string _curChartStyle = "Bar";
        private string strDtstart
        {
            // An empty string means no period: export then does nothing, and CreateChart's folder
            // path ends at the ReportSummary folder itself.
            get { return Session["UcReportSummary_Start"] as string ?? ""; }
            set { Session["UcReportSummary_Start"] = value; }
        }
        private string strDtend
        {
            get { return Session["UcReportSummary_End"] as string ?? ""; }
            set { Session["UcReportSummary_End"] = value; }
        }
        /// <summary>
        /// Only Page_Load sets this, on a first request. Null makes FillFilterSettings fall back to
        /// the current month and makes btnSubmit_Click return at once.
        /// </summary>
        private static SettingsEntity _reportSumSetting;
        /// <summary>
        /// ViewState keeps the value across postbacks of this page. CreateChart recognizes only
        /// TotalCost, TotalPages and TotalJobs; any other value leaves the rows in file order.
        /// </summary>
        public string SortColumn
        {
            get
            {
                if (ViewState["SortColumn"] != null)
                {
                    return ViewState["SortColumn"].ToString();
                }
                return "TotalCost";
            }
            set { ViewState["SortColumn"] = value; }
        }

        /// <summary>
        /// This single direction is shared by every column and flips after each sort, so with the
        /// default the first click sorts descending and the next ascending.
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            get
            {
                if (ViewState["sort"] != null)
                    return (SortDirection)ViewState["sort"];
                return SortDirection.Descending;
            }
            set { ViewState["sort"] = value; }
        }
        /// <summary>
        /// Only the first request sets up the setting, the lists and the period; postbacks rely on
        /// the session and ViewState to keep them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                _reportSumSetting = OptionBLL.GetSettingByF0(Constant.SettingReportSummary);
                DateTime curDt = DateTime.Now;
                FillFilterSettings(curDt.Year);
                CreateChart(false);
            }
        }
        /// <summary>
        /// startDt is today's month and day moved into dtYear. With a setting, the period depends
        /// on where startDt falls against the dates in F6 and F5: before F6 both strings stay
        /// empty, from F6 up to F5 the start is the first day of the previous cycle and the end is
        /// the day before F6, and from F5 on the range runs from F6 to the day before F5.
        /// blnIsdefault is only passed on to DefaultYcSettings.
        /// </summary>
        private void FillFilterSettings(int dtYear, bool blnIsdefault = true)
        {
            DateTime curDt = DateTime.Now;
            DateTime startDt = new DateTime(dtYear, curDt.Month, curDt.Day);
            if (_reportSumSetting == null)
            {
                DefaultYcSettings(dtYear, "M", blnIsdefault);
                // With no setting, the range is the current month, the start as a date and the end
                // as a full timestamp. For example, a run in May 2024 gives 2024-05-01 to
                // 2024-05-31 23:59:59 (next month's first day minus one second).
                strDtstart = DateTime.Parse(startDt.ToString("yyyy-MM-01")).ToString("yyyy-MM-dd");
                strDtend = DateTime.Parse(startDt.AddMonths(1).ToString("yyyy-MM-01")).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"); ;
                return;
            }
            // The lists are filled with the raw flag before the switch below, so an unknown flag
            // loads the month list through DefaultYcSettings' default case.
            DefaultYcSettings(dtYear, _reportSumSetting.F3, blnIsdefault);
            var strStart = string.Empty;
            var strEnd = string.Empty;
            if (startDt.Date >= DateTime.Parse(_reportSumSetting.F6).Date)
            {
                if (startDt.Date < DateTime.Parse(_reportSumSetting.F5).Date)
                {
                    switch (_reportSumSetting.F3)
                    {
                        case "M":
                            {
                                // Previous month's first day. For example, 17 May minus one month
                                // is 17 April, and the format forces day 01, giving 1 April.
                                strStart = startDt.AddMonths(-1).ToString("yyyy-MM-01");
                            }
                            break;
                        case "W":
                            {
                                // The Monday of startDt's week, one week back. A Wednesday goes
                                // back two days to its Monday, then seven more.
                                var monday = GetMondayDate(startDt);
                                strStart = monday.AddDays(-7).ToString("yyyy-MM-dd");
                            }
                            break;
                        case "Q":
                            {
                                // First day of the previous quarter. For example, 17 May: (5-1)%3
                                // is 1, so the date moves back 4 months to 17 January, then back
                                // 16 days to 1 January.
                                strStart = startDt.AddMonths(-3 - (startDt.Month - 1)%3).AddDays(1 - startDt.Day).ToString("yyyy-MM-dd");
                            }
                            break;
                        case "Y":
                            {
                                // 1 January of the year before startDt.
                                strStart = new DateTime(startDt.AddYears(-1).Year, 1, 1).ToString("yyyy-MM-dd");
                            }
                            break;
                        default:
                            {
                                // The unknown flag is replaced with "M" on the shared setting, so
                                // btnSubmit_Click and ddlYearsLst_SelectedIndexChanged treat later
                                // requests as monthly.
                                _reportSumSetting.F3 = "M";
                                strStart = startDt.AddMonths(-1).ToString("yyyy-MM-01");
                            }
                            break;
                    }
                    // Whatever start the cycle gives, the end is the day before F6.
                    strEnd = DateTime.Parse(_reportSumSetting.F6).Date.AddDays(-1).ToString("yyyy-MM-dd");
                }
            }
            // This range is exclusive of the branch above (that one needs startDt before F5), so
            // at most one of them sets the strings.
            if (startDt.Date >= DateTime.Parse(_reportSumSetting.F5).Date)
            {
                strStart = DateTime.Parse(_reportSumSetting.F6).Date.ToString("yyyy-MM-dd");
                strEnd = DateTime.Parse(_reportSumSetting.F5).Date.AddDays(-1).ToString("yyyy-MM-dd");
            }
            strDtstart = strStart;
            strDtend = strEnd;
        }
        /// <summary>
        /// Fills the year list with dtYear selected, then the cycle list for the flag. Month, week
        /// and quarter preselect the cycle before the current one. The yearly case selects the
        /// previous year and clears and hides the cycle list.
        /// </summary>
        private void DefaultYcSettings(int dtYear, string strCycleFlag = "M", bool blnIsdefault = true)
        {
            LoadYearslstDatasourceY(dtYear);
            DateTime curDt = DateTime.Now;
            DateTime startDt = new DateTime(dtYear, curDt.Month, curDt.Day);
            switch (strCycleFlag)
            {
                case "M":
                    // The month is passed minus one so the previous month is preselected; in
                    // January the value 0 matches no item and IndexOf returns -1.
                    LoadCyclelstDatasourceM(startDt.Month - 1);
                    break;
                case "W":
                    LoadCyclelstDatasourceW(startDt);
                    break;
                case "Q":
                    LoadCyclelstDatasourceQ(Utility.Quarter(startDt.Month));
                    // Index 3 is the fourth quarter, chosen when the current quarter is the first,
                    // so the previous year is reselected; the year-change handler passes false to
                    // keep the year the user picked.
                    if (ddlCyclesLst.SelectedIndex == 3 && blnIsdefault)
                        LoadYearslstDatasourceY(dtYear - 1);
                    break;
                case "Y":
                    // ListItem equality compares both text and value, so the probe item must be
                    // built with the same resource text as LoadYearslstDatasourceY uses.
                    ddlYearsLst.SelectedIndex = ddlYearsLst.Items.IndexOf(new ListItem((dtYear - 1) + Resources.Report.Report_Sum_ColYear, (dtYear - 1).ToString()));
                    if (ddlCyclesLst.Items != null && ddlCyclesLst.Items.Count > 0)
                    {
                        ddlCyclesLst.Items.Clear();
                    }
                    ddlCyclesLst.Visible = false;
                    break;
                default:
                    LoadCyclelstDatasourceM(DateTime.Now.Month - 1);
                    break;
            }
        }
        /// <summary>
        /// Item values are each quarter's first month (1, 4, 7, 10), which btnSubmit_Click uses
        /// directly as the month. The switch preselects the previous quarter: 4 selects the third
        /// item, 3 the second, 2 the first, and any other number the fourth.
        /// </summary>
        private void LoadCyclelstDatasourceQ(int curQuarter)
        {
            if (ddlCyclesLst.Items != null && ddlCyclesLst.Items.Count > 0)
            {
                ddlCyclesLst.Items.Clear();
            }
            ddlCyclesLst.Items.Add(new ListItem(string.Format(Resources.Report.Report_Sum_ColQuarter, 1), "1"));
            ddlCyclesLst.Items.Add(new ListItem(string.Format(Resources.Report.Report_Sum_ColQuarter, 2), "4"));
            ddlCyclesLst.Items.Add(new ListItem(string.Format(Resources.Report.Report_Sum_ColQuarter, 3), "7"));
            ddlCyclesLst.Items.Add(new ListItem(string.Format(Resources.Report.Report_Sum_ColQuarter, 4), "10"));
            switch (curQuarter)
            {
                case 4:
                    ddlCyclesLst.SelectedIndex = 2;
                    break;
                case 3:
                    ddlCyclesLst.SelectedIndex = 1;
                    break;
                case 2:
                    ddlCyclesLst.SelectedIndex = 0;
                    break;
                default:
                    ddlCyclesLst.SelectedIndex = 3;
                    break;
            }
        }
        /// <summary>
        /// Lists weeks 1 to N and preselects the week holding the Monday one week before someDt.
        /// Week 1 starts on the year's first Monday: 1 January if that is a Monday, 2 January if it
        /// is a Sunday, otherwise 1 January plus (8 - weekday) days. btnSubmit_Click uses the same
        /// rule to turn an index back into dates.
        /// </summary>
        private void LoadCyclelstDatasourceW(DateTime someDt)
        {
            var intCountWeeks = GetWeekNumByYear(someDt.Year);
            if (ddlCyclesLst.Items != null && ddlCyclesLst.Items.Count > 0)
            {
                ddlCyclesLst.Items.Clear();
            }
            for (var sort = 1; sort <= intCountWeeks; sort++)
            {
                var liTem = new ListItem(string.Format(Resources.Report.Report_Sum_ColWeek, sort), sort.ToString());
                ddlCyclesLst.Items.Add(liTem);
            }
            var monday = GetMondayDate(someDt).AddDays(-7);
            var startYear = new DateTime(someDt.Year, 1, 1);
            // DayOfWeek counts Sunday as 0 and Monday as 1.
            var week = Convert.ToInt32(startYear.DayOfWeek);
            var index = 1;
            if (week == 1)
                index = (monday.DayOfYear - 1) / 7 + 1;
            else if (week == 0)
                index = (monday.DayOfYear - 2) / 7 + 1;
            else
                index = (monday.DayOfYear - startYear.AddDays(8 - week).DayOfYear) / 7 + 1;
            ddlCyclesLst.SelectedIndex = ddlCyclesLst.Items.IndexOf(new ListItem(string.Format(Resources.Report.Report_Sum_ColWeek, index), index.ToString()));
        }
        /// <summary>
        /// Returns 53 when 1 January is a Monday and 52 otherwise. Years outside 1900 to 9999 give
        /// 0, which leaves the week list empty.
        /// </summary>
        private int GetWeekNumByYear(int year)
        {
            if (year < 1900 || year > 9999)
            {
                return 0;
            }
            var dtTime = DateTime.Parse(year + "-01-01");
            var week = Convert.ToInt32(dtTime.DayOfWeek);
            if (week == 1) return 53;
            return 52;
        }
        private void LoadCyclelstDatasourceM(int intCurmonth)
        {
            if (ddlCyclesLst.Items != null && ddlCyclesLst.Items.Count > 0)
            {
                ddlCyclesLst.Items.Clear();
            }
            for (int i = 1; i <= 12; i++)
            {
                // The value is the month number and the text is culture-dependent, so the lookup
                // below must build its probe with the same helper.
                var liTem = new ListItem(ConvertIntToEnglishMonth(i), i.ToString());
                ddlCyclesLst.Items.Add(liTem);
            }
            ddlCyclesLst.SelectedIndex = ddlCyclesLst.Items.IndexOf(new ListItem(ConvertIntToEnglishMonth(intCurmonth), intCurmonth.ToString()));
        }
        /// <summary>
        /// Cultures whose name contains "en-US" get English names, and under them numbers outside 1
        /// to 12 give "". Every other culture gets the number followed by the month resource text.
        /// </summary>
        private string ConvertIntToEnglishMonth(int month)
        {
            var dtinfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            if (dtinfo.Name.Contains("en-US"))
            {
                switch (month)
                {
                    case 1:
                        return "January";
                    case 2:
                        return "February";
                    case 3:
                        return "March";
                    case 4:
                        return "April";
                    case 5:
                        return "May";
                    case 6:
                        return "June";
                    case 7:
                        return "July";
                    case 8:
                        return "August";
                    case 9:
                        return "September";
                    case 10:
                        return "October";
                    case 11:
                        return "November";
                    case 12:
                        return "December";
                    default:
                        return "";
                }
            }
            return month + " " + Resources.Report.Report_Sum_ColMonth;
        }

        /// <summary>
        /// Lists every year from the current one down to 1, newest first. A year later than the
        /// current one matches no item.
        /// </summary>
        private void LoadYearslstDatasourceY(int intCuryear)
        {
            if (ddlYearsLst.Items != null && ddlYearsLst.Items.Count > 0)
            {
                ddlYearsLst.Items.Clear();
            }
            for (int i = DateTime.Now.Year; i > 0; i--)
            {
                var liTem = new ListItem(i + Resources.Report.Report_Sum_ColYear, i.ToString());
                ddlYearsLst.Items.Add(liTem);
            }
            ddlYearsLst.SelectedIndex = ddlYearsLst.Items.IndexOf(new ListItem(intCuryear + Resources.Report.Report_Sum_ColYear, intCuryear.ToString()));
        }
        /// <summary>
        /// Sunday maps to 6 so that weeks run Monday to Sunday: a Sunday goes back six days, a
        /// Monday stays put. The time of day is kept.
        /// </summary>
        private DateTime GetMondayDate(DateTime someDate)
        {
            var dayOfWeek = (int)someDate.DayOfWeek - 1;
            if (dayOfWeek == -1)
            {
                dayOfWeek = 6;
            }
            var ts = new TimeSpan(dayOfWeek, 0, 0, 0);
            return someDate.Subtract(ts);
        }
        private DateTime GetLastQuarterDate(DateTime someDate)
        {
            // First day of the date's own quarter. For example, 17 May goes back one month to 17
            // April, then back 16 days to 1 April.
            var theQuarter = someDate.AddMonths(-(someDate.Month - 1) % 3).AddDays(1 - someDate.Day);
            return theQuarter;
        }
        /// <summary>
        /// Loads the rows for strDtstart and optionally sorts them. For the Group sum type it
        /// shortens the names, then stores the rows in the session, binds the grid and draws the
        /// chart from the same list.
        /// </summary>
        private void CreateChart(bool isSort)
        {
            lblDate.Text = strDtstart + "--" + strDtend;
            _curChartStyle = ddlStyle.SelectedValue;
            var sumType = ddlSumType.SelectedValue;
            var blnIsFullName = false;
            if (sumType == "User")
            {
                blnIsFullName = OptionBLL.ReportIsFullName();
            }
            var lstSpgu = new List<SpguReportSumClass>();
            // The folder name is the trimmed start string itself, so the files for a period sit in
            // a folder named like the yyyy-MM-dd start.
            var installPath = Utility.GetInstallPath() + "\\ReportSummary\\" + strDtstart.Trim();
            var dirInfo = new DirectoryInfo(installPath);
            if (dirInfo != null && dirInfo.Exists)
            {
                if (dirInfo.GetFiles().Length > 0)
                {
                    FileInfo[] rgFiles = dirInfo.GetFiles();
                    foreach (FileInfo fi in rgFiles)
                    {
                        // Any file whose name ends in "xml" is read, and the rows of all files are
                        // appended in the order GetFiles returns them.
                        if (fi.Name.EndsWith("xml"))
                        {
                            var lstSpguTemp = ReadXmlFileInfo(sumType, fi, blnIsFullName);
                            // ReadXmlFileInfo returns null for a file with no matching elements;
                            // such files add nothing.
                            if (lstSpguTemp != null && lstSpguTemp.Count > 0)
                            {
                                lstSpgu.AddRange(lstSpguTemp);
                            }
                        }
                    }
                }
            }
            if (isSort && lstSpgu.Count > 0)
            {
                if (GridViewSortDirection == SortDirection.Ascending)
                {
                    if (SortColumn == "TotalCost")
                        lstSpgu = lstSpgu.OrderBy(p => p.TotalCost).ToList();
                    else if (SortColumn == "TotalPages")
                        lstSpgu = lstSpgu.OrderBy(p => p.TotalPages).ToList();
                    else if (SortColumn == "TotalJobs")
                        lstSpgu = lstSpgu.OrderBy(p => p.TotalJobs).ToList();
                }
                else if (GridViewSortDirection == SortDirection.Descending)
                {
                    if (SortColumn == "TotalCost")
                        lstSpgu = lstSpgu.OrderByDescending(p => p.TotalCost).ToList();
                    else if (SortColumn == "TotalPages")
                        lstSpgu = lstSpgu.OrderByDescending(p => p.TotalPages).ToList();
                    else if (SortColumn == "TotalJobs")
                        lstSpgu = lstSpgu.OrderByDescending(p => p.TotalJobs).ToList();
                }
                // The flip happens after the sort, so the next sort request reverses the order
                // just shown.
                GridViewSortDirection = GridViewSortDirection == SortDirection.Descending ? SortDirection.Ascending : SortDirection.Descending;
            }
            // Group names keep only their last two backslash-separated parts. For example, "A\B\C"
            // becomes "B\C". A name with one backslash stays unchanged, and so does a backslash at
            // position 0, because the checks need an index above 0.
            if (sumType == "Group")
            {
                foreach (var temp in lstSpgu)
                {
                    if (temp.Name.LastIndexOf("\\") > 0)
                    {
                        int intPrintIndex = temp.Name.LastIndexOf("\\");
                        int intTempindex = 0;
                        var strTempNme = temp.Name.Substring(0, intPrintIndex);
                        var strNameString = "";
                        if (strTempNme.LastIndexOf("\\") > 0)
                        {
                            var strUserName = "";
                            if (strTempNme.LastIndexOf("\\") > 0)
                            {
                                intTempindex = strTempNme.LastIndexOf("\\");
                                strNameString = strTempNme.Substring(intTempindex + 1, strTempNme.Length - intTempindex - 1);
                                strUserName = temp.Name.Substring(intPrintIndex + 1, temp.Name.Length - intPrintIndex - 1);
                                temp.Name = strNameString + "\\" + strUserName;
                            }

                        }
                    }
                }
            }

            // The session copy keeps the rows in the order shown, which SetChartStyle and the
            // export read.
            gvData.DataSource = _summary = lstSpgu;
            gvData.DataBind();
            SetChartStyle(_curChartStyle);
        }
        /// <summary>
        /// Selects every element named after the sum type anywhere in the file. Each must have the
        /// child elements ID, Name or FullName, TotalPages, TotalCost, TotalJobs and ServerIP; a
        /// missing child makes SelectSingleNode return null and the InnerText read throw. The
        /// numbers are converted with the current culture.
        /// </summary>
        private List<SpguReportSumClass> ReadXmlFileInfo(string sumType, FileInfo xmlFile, bool isFullName = false)
        {
            if (xmlFile == null || !xmlFile.Exists)
            {
                return null;
            }
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the file are not fetched.
            xDoc.XmlResolver = null;
            xDoc.Load(xmlFile.FullName);
            XmlNodeList xNodeList = xDoc.SelectNodes("//" + sumType);
            if (xNodeList == null || xNodeList.Count <= 0)
            {
                return null;
            }
            List<SpguReportSumClass> lstSpgu = new List<SpguReportSumClass>();
            SpguReportSumClass spgu;
            foreach (XmlNode xNode in xNodeList)
            {
                spgu = new SpguReportSumClass();
                spgu.ID = xNode.SelectSingleNode("ID").InnerText;
                spgu.Name = !isFullName ? xNode.SelectSingleNode("Name").InnerText : xNode.SelectSingleNode("FullName").InnerText;
                spgu.TotalPages = Convert.ToInt32(xNode.SelectSingleNode("TotalPages").InnerText);
                spgu.TotalCost = Convert.ToDecimal(xNode.SelectSingleNode("TotalCost").InnerText);
                spgu.TotalJobs = Convert.ToInt32(xNode.SelectSingleNode("TotalJobs").InnerText);
                spgu.FromServerIP = xNode.SelectSingleNode("ServerIP").InnerText;
                lstSpgu.Add(spgu);
            }
            return lstSpgu;
        }
        /// <summary>
        /// Draws at most MaxColumm rows from the session list, taken from the front, so after a
        /// sort the chart shows the top rows. The chart needs an area named "chartArea" and at
        /// least three series. An unknown style falls back to Area.
        /// </summary>
        private void SetChartStyle(string type)
        {
            // The MaxColumm app setting must hold an integer, or int.Parse throws.
            int maxcolumn = int.Parse(System.Configuration.ConfigurationManager.AppSettings["MaxColumm"]);
            // For example, 30 rows with MaxColumm 10 chart the first 10, and 4 rows chart all 4.
            maxcolumn = _summary.Count > maxcolumn ? maxcolumn : _summary.Count;
            chart.DataSource = _summary.GetRange(0, maxcolumn);
            chart.DataBind();
            chart.ChartAreas["chartArea"].AxisX.MajorGrid.LineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.NotSet;
            chart.ChartAreas["chartArea"].AxisY.MajorGrid.LineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;
            chart.ChartAreas["chartArea"].AxisX.Interval = 1;
            chart.ChartAreas["chartArea"].AxisX.IntervalOffset = 1;
            chart.ChartAreas["chartArea"].AxisX.LabelStyle.IsStaggered = true;
            switch (type)
            {
                case "Bar":
                    chart.Series[0].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Bar;
                    chart.Series[1].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Bar;
                    chart.Series[2].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Bar;
                    break;
                case "Column":
                    chart.Series[0].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Column;
                    chart.Series[1].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Column;
                    chart.Series[2].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Column;
                    break;
                case "Line":
                    chart.Series[0].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
                    chart.Series[1].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
                    chart.Series[2].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
                    break;
                case "Pie":
                    chart.Series[0].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Pie;
                    chart.Series[1].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Pie;
                    chart.Series[2].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Pie;
                    // A pie draws one series at a time, so only the second series stays enabled.
                    chart.Series[0].Enabled = chart.Series[1].Enabled = chart.Series[2].Enabled = false;
                    chart.Series[1].Enabled = true;
                    break;
                case "Point":
                    chart.Series[0].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Point;
                    chart.Series[1].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Point;
                    chart.Series[2].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Point;
                    break;
                default:
                    chart.Series[0].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Area;
                    chart.Series[1].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Area;
                    chart.Series[2].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Area;
                    break;
            }
        }
        /// <summary>
        /// Rebuilds the period from the selected year and cycle according to F3. The ends here are
        /// dates only, unlike the no-setting default, which carries a time.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            var strStart = "";
            var strEnd = "";
            if (_reportSumSetting == null) return;
            DateTime dt;
            switch (_reportSumSetting.F3)
            {
                case "M":
                    {
                        dt = new DateTime(Convert.ToInt32(ddlYearsLst.SelectedValue), Convert.ToInt32(ddlCyclesLst.SelectedValue), 1);
                        strStart = dt.ToString("yyyy-MM-01");
                        // The first day of the next month minus one second lands on this month's
                        // last day, and only the date part is formatted.
                        strEnd = dt.AddMonths(1).AddSeconds(-1).ToString("yyyy-MM-dd");
                        break;
                    }
                case "W":
                    {
                        var weekIndex = Convert.ToInt32(ddlCyclesLst.SelectedValue);
                        var first = new DateTime(Convert.ToInt32(ddlYearsLst.SelectedValue), 1, 1);
                        var firstWeek = Convert.ToInt32(first.DayOfWeek);
                        if (firstWeek == 1)
                        {
                            // Example: when 1 January is a Monday, week 3 starts 15 January and
                            // ends 21 January.
                            strStart = first.AddDays((weekIndex - 1) * 7).ToString("yyyy-MM-dd");
                            strEnd = DateTime.Parse(strStart).Date.AddDays(6).ToString("yyyy-MM-dd");
                        }
                        else if (firstWeek == 0)
                        {
                            var fisrtMon = first.AddDays(1).AddDays((weekIndex - 1) * 7);
                            strStart = fisrtMon.ToString("yyyy-MM-dd");
                            strEnd = DateTime.Parse(strStart).Date.AddDays(6).ToString("yyyy-MM-dd");
                        }
                        else
                        {
                            // Example: when 1 January is a Wednesday (3), the first Monday is 6
                            // January, so week 3 runs from 20 January to 26 January.
                            var fisrtMon = first.AddDays(8 - firstWeek).AddDays((weekIndex - 1) * 7);
                            strStart = fisrtMon.ToString("yyyy-MM-dd");
                            strEnd = DateTime.Parse(strStart).Date.AddDays(6).ToString("yyyy-MM-dd");
                        }
                        break;
                    }
                case "Q":
                    {
                        dt = new DateTime(Convert.ToInt32(ddlYearsLst.SelectedValue), Convert.ToInt32(ddlCyclesLst.SelectedValue), 1);
                        strStart = dt.ToString("yyyy-MM-dd");
                        // For a quarter starting in April, (4-1)%3 is 0, so three months ahead
                        // gives 1 July, and minus one day gives 30 June.
                        strEnd =
                            dt.AddMonths(3 - (dt.Month - 1) % 3).AddDays(1 - dt.Day).AddDays(-1).
                                ToString("yyyy-MM-dd");
                        break;
                    }
                case "Y":
                    {
                        var strFirst = new DateTime(Convert.ToInt32(ddlYearsLst.SelectedValue), 1, 1);
                        strStart = strFirst.ToString("yyyy-MM-dd");
                        strEnd = strFirst.AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
                        break;
                    }
                default:
                    {
                        dt = new DateTime(Convert.ToInt32(ddlYearsLst.SelectedValue), Convert.ToInt32(ddlCyclesLst.SelectedValue), 1);
                        strStart = dt.ToString("yyyy-MM-01");
                        strEnd = dt.AddMonths(1).AddSeconds(-1).ToString("yyyy-MM-dd");
                        break;
                    }
            }
            // These session values drive CreateChart, the export and the row links.
            strDtstart = strStart;
            strDtend = strEnd;
            CreateChart(false);
        }
        protected void btnExport_Click(object sender, EventArgs e)
        {
            // The report label comes from the sum-type value with "Pu_" and "ID" removed.
            // Nothing is exported when the range is empty.
            if (string.IsNullOrEmpty(strDtstart) || string.IsNullOrEmpty(strDtend)) return;
            // The rows are exported in the order last shown in the grid.
            WebUtility.ExportReport(_summary, "Top " + ddlSumType.SelectedItem.Value.Replace("Pu_", "").Replace("ID", ""), DateTime.Parse(strDtstart), DateTime.Parse(strDtend), ddlSumType.SelectedItem.Text);
        }
        /// <summary>
        /// Puts the sum-type text in the header. Each data row's name becomes a link to a report
        /// page on the row's server, or on localhost when no server IP is set. The link carries the
        /// period and a filter: the ID label for User, Group and Server, or the name text for
        /// Printer. Group rows go to a different page than the other sum types.
        /// </summary>
        protected void gvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Cells[0].Text = ddlSumType.SelectedItem.Text;
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                var hyl = (HyperLink)e.Row.Cells[0].FindControl("hylName");
                // FindControl runs before this check, but a row without a data item gets no link.
                if (e.Row.DataItem == null) return;
                var ip = (e.Row.DataItem as SpguReportSumClass).FromServerIP;
                ip = string.IsNullOrEmpty(ip) ? "localhost" : ip;
                var buildUrl = new System.Text.StringBuilder();
                var strPage = "";
                if (ddlSumType.SelectedValue != "Group")
                {
                    strPage = "http://" + ip + ":8090/Report/PrintLogReport.aspx?startDate={0}&endDate={1}&status=P&jobType=P,C,S,F";
                }
                else
                {
                    strPage = "http://" + ip + ":8090/Report/RankInGroup.aspx?startDate={0}&endDate={1}&status=P&jobType=P,C,S,F";
                }
                buildUrl.Append(string.Format(strPage, Server.HtmlEncode(strDtstart), Server.HtmlEncode(strDtend)));
                switch (ddlSumType.SelectedValue)
                {
                    case "User":
                        buildUrl.Append("&userID=" + ((Label)e.Row.Cells[0].FindControl("lblID")).Text);
                        break;
                    case "Group":
                        buildUrl.Append("&groupID=" + ((Label)e.Row.Cells[0].FindControl("lblID")).Text);
                        break;
                    case "Server":
                        buildUrl.Append("&serverID=" + ((Label)e.Row.Cells[0].FindControl("lblID")).Text);
                        break;
                    case "Printer":
                        buildUrl.Append("&printerName=" + hyl.Text);
                        break;
                }
                buildUrl.Append("&isAutologon=true");
                hyl.NavigateUrl = buildUrl.ToString();
            }

        }

        /// <summary>
        /// Reloads the files and sorts them by the clicked column; the direction toggles on every
        /// call, even when the column changes.
        /// </summary>
        protected void gvData_Sorting(object sender, GridViewSortEventArgs e)
        {
            SortColumn = e.SortExpression;
            CreateChart(true);
        }


        protected void gvData_DataBound(object sender, EventArgs e)
        {

        }

        protected void gvData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // CreateChart runs with isSort false, so the rebound page follows file order, not the
            // last sort.
            gvData.PageIndex = e.NewPageIndex;
            CreateChart(false);
        }

        /// <summary>
        /// For a yearly setting it only reselects the chosen year. Otherwise it rebuilds the lists
        /// and the period for that year, with blnIsdefault false so the quarter case keeps the
        /// year. The chart is not redrawn until submit, but the stored period already changes.
        /// </summary>
        protected void ddlYearsLst_SelectedIndexChanged(object sender, EventArgs e)
        {
            var currDt = DateTime.Now;
            int selYear = Convert.ToInt32(ddlYearsLst.SelectedValue);
            if (_reportSumSetting != null && _reportSumSetting.F3 == "Y")
            {
                ddlYearsLst.SelectedIndex = ddlYearsLst.Items.IndexOf(new ListItem(selYear + Resources.Report.Report_Sum_ColYear, (selYear).ToString()));
            }
            else
            {
                FillFilterSettings(selYear, blnIsdefault: false);
            }
            if (ddlCyclesLst.Visible)
            {
                // This overrides the cycle FillFilterSettings preselected, so a new year starts at
                // its first cycle.
                ddlCyclesLst.SelectedIndex = 0;
            }
        }
    }
}
