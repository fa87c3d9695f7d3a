/*
 * Builds a print-usage summary over a date range, grouped by the time unit picked in ddlSumType,
 * and shows it as a sortable grid and as a chart. CreateReport reads the filters, calls
 * ReportBLL.GetSummary, keeps the resulting list in Session and binds the grid and chart to it.
 * Each postback first rebinds both from that Session list. Binding the grid runs
 * gvData_RowDataBound, which turns each row into a drill-down link to PrintLogReport.aspx and
 * writes totals into the footer. Chart style, sort column and sort direction are kept in
 * ViewState.
 */
using System;
using System.Configuration;
using PrintControl.Entity;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using System.Collections.Generic;
using PrintControl.Web.Common;
using System.Linq;
using System.Web.UI.WebControls;
using System.Text;
using System.Web;

namespace PrintControl.Web.Report
{
    public partial class TimeAnalysis : BasePage
    {
        #region 属性
        /// <summary>
        /// Rows of the last report, shared by the grid, the chart, the export and postback
        /// rebinding. With no Session entry the getter returns a new empty list that is not stored,
        /// so items added to it are lost.
        /// </summary>
        private List<Summary> _summary
        {
            get { return Session["TimeAnalysis_Summary"] as List<Summary> ?? new List<Summary>(); }
            set { Session["TimeAnalysis_Summary"] = value; }
        }

        private string _curChartStyle
        {
            get { return ViewState["CurChartStyle"] as string ?? "Bar"; }
            set { ViewState["CurChartStyle"] = value; }
        }

        /// <summary>
        /// 表格排序的方式
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            get
            {
                if (ViewState["sort"] != null)
                    return (SortDirection)ViewState["sort"];

                // Descending until a value is first stored. CreateReport reads this as the
                // direction of the next sort query and then flips it.
                return SortDirection.Descending;
            }
            set
            {
                ViewState["sort"] = value;
            }
        }
        /// <summary>
        /// 排序的列名
        /// </summary>
        public string SortColumn
        {
            get
            {
                if (ViewState["SortColumn"] != null)
                    return ViewState["SortColumn"].ToString();
                // Sort column sent to GetSummary until a header click replaces it with that
                // column's SortExpression.
                return "Pu_TotalCost";
            }
            set { ViewState["SortColumn"] = value; }
        }
        #endregion

        #region 页面加载
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page is chosen by the multiple-group option. PreInit is the last stage
            // where it may be set.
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
            if (!IsPostBack)
            {
                // The default range is the current month. Today formatted as yyyy-MM-01 and parsed
                // gives the first day, and one month later minus one day gives the last, e.g. the
                // 30th for a 30-day month.
                txtStart.Text = DateTime.Parse(DateTime.Today.ToString("yyyy-MM-01")).ToString("d");
                txtEnd.Text = DateTime.Parse(txtStart.Text).AddMonths(1).AddDays(-1).ToString("d");
                string type = Request.QueryString["Type"];
                if (!string.IsNullOrEmpty(type))
                {
                    ddlSumType.SelectedValue = type;
                }
                CreateReport(false);
            }
            else
            {
                // Postbacks rebind the grid and chart from the Session list so the last report
                // stays visible; Submit or a sort then rebuilds them through CreateReport. An
                // expired Session yields an empty grid.
                gvData.DataSource = _summary;
                gvData.DataBind();
                this.SetChartStyle(_curChartStyle);
            }
            Master.Page.Form.DefaultButton = btnSubmit.UniqueID;
            this.Form.DefaultFocus = ddlStyle.ClientID;
        }
        #endregion

        #region private函数

        private void SetChartStyle(string chartStyle)
        {
            // MaxColumm from appSettings caps the rows sent to the chart, and a missing or
            // non-numeric value makes int.Parse throw. The cap is clamped to the row count so
            // GetRange stays in bounds: with a cap of 10, 4 rows chart all 4 and 25 rows chart the
            // first 10.
            int maxColumm = int.Parse(ConfigurationManager.AppSettings["MaxColumm"]);
            maxColumm = _summary.Count > maxColumm ? maxColumm : _summary.Count;
            chart.DataSource = _summary.GetRange(0, maxColumm);
            chart.DataBind();

            chart.ChartAreas["chartArea"].AxisX.MajorGrid.LineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.NotSet;
            chart.ChartAreas["chartArea"].AxisY.MajorGrid.LineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;
            chart.ChartAreas["chartArea"].AxisX.Interval = 1;
            chart.ChartAreas["chartArea"].AxisX.IntervalOffset = 1;
            chart.ChartAreas["chartArea"].AxisX.LabelStyle.IsStaggered = true;

            // All three series get the same type, and a style name outside the five cases falls
            // through to Area.
            switch (chartStyle)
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

                    // A pie chart area draws one series, so all three are disabled and only the
                    // second is turned back on. No other case changes Enabled.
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
        #endregion

        #region 控件事件
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            CreateReport(false);
        }
        protected void btnExport_Click(object sender, EventArgs e)
        {
            // Exports the Session list, so the file matches the last report shown rather than the
            // current filters. The sum-type value drops its Pu_ prefix, so Pu_X is passed as X,
            // and the time boxes are ignored.
            WebUtility.ExportReport(_summary, ddlSumType.SelectedItem.Value.Replace("Pu_", ""), DateTime.Parse(txtStart.Text),
                DateTime.Parse(txtEnd.Text), ddlSumType.SelectedItem.Text);
        }
        #endregion

        #region 绑定事件

        /// <summary>
        /// isSort false is a fresh run from first load or Submit. isSort true comes from a header
        /// click: the query uses the stored direction, and the stored direction is then flipped for
        /// the next click.
        /// </summary>
        private void CreateReport(bool isSort)
        {
            lblDate.Text = txtStart.Text + "--" + txtEnd.Text;
            _curChartStyle = ddlStyle.SelectedValue;
            string sumType = ddlSumType.SelectedValue;

            List<string> listStatus = new List<string>();
            foreach (ListItem item in chkStatus.Items)
            {
                if (item.Selected)
                    listStatus.Add(item.Value);
            }

            List<string> listJobType = new List<string>();
            foreach (ListItem item in chkJobType.Items)
            {
                if (item.Selected)
                    listJobType.Add(item.Value);
            }

            // The date and time boxes are joined before parsing. A blank time gives midnight, and
            // an unparsable value throws FormatException.
            DateTime startDate = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
            DateTime endDate = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);
            //权限控制
            string filter = GetFilterByLoginUserName(Session["LoginUser"].ToString());
            // Fresh runs always query DESC, while sort runs use the stored direction. Session must
            // hold LoginUser, or the ToString call for the filter throws.
            _summary = ReportBLL.GetSummary(startDate, endDate, sumType, listJobType, listStatus, SortColumn,
                isSort ? (GridViewSortDirection == SortDirection.Ascending ? "ASC" : "DESC") : "DESC", filter);

            // Trace: after Submit the stored direction is Ascending. The first header click
            // queries ASC and stores Descending, and the next click queries DESC and stores
            // Ascending.
            GridViewSortDirection = isSort ? ((GridViewSortDirection == SortDirection.Ascending) ? SortDirection.Descending : SortDirection.Ascending) : SortDirection.Ascending;

            if (!isSort)
            {
                // Fresh runs are reordered in memory by Criteria read as an integer, so every
                // Criteria must be numeric here or int.Parse throws. Sort runs keep the order the
                // query returned.
                _summary = _summary.OrderBy(a => int.Parse(a.Criteria)).ToList();
            }
            // Index 2 is the weekday grouping: IDs 0 to 6 become localized Sunday to Saturday, and
            // other IDs keep their Criteria. This comes after the numeric ordering, which could
            // not parse day names.
            if (ddlSumType.SelectedIndex == 2)
            {
                foreach (var item in _summary)
                {
                    switch (item.ID.ToString())
                    {
                        case "0":
                            item.Criteria = Resources.Common.Sunday;
                            break;
                        case "1":
                            item.Criteria = Resources.Common.Monday;
                            break;
                        case "2":
                            item.Criteria = Resources.Common.Tuesday;
                            break;
                        case "3":
                            item.Criteria = Resources.Common.Wednesday;
                            break;
                        case "4":
                            item.Criteria = Resources.Common.Thursday;
                            break;
                        case "5":
                            item.Criteria = Resources.Common.Friday;
                            break;
                        case "6":
                            item.Criteria = Resources.Common.Saturday;
                            break;
                    }
                }
            }
            gvData.DataSource = _summary;
            gvData.DataBind();
            this.SetChartStyle(_curChartStyle);
        }
        protected void gvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Cells[0].Text = ddlSumType.SelectedItem.Text;
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                StringBuilder sb = new StringBuilder();
                // Each row's hyperlink drills down to PrintLogReport.aspx with the date range, the
                // ticked statuses and job types as comma-separated lists, and the row's period.
                // Ticked values A and B give status=A,B, and none gives an empty status.
                HyperLink hlk = (HyperLink)e.Row.Cells[0].FindControl("hylName");
                sb.Append("~/Report/PrintLogReport.aspx?");
                string status = "";
                string jobType = "";
                foreach (ListItem item in chkStatus.Items)
                {
                    if (item.Selected)
                    {
                        status += item.Value + ",";
                    }
                }
                foreach (ListItem item in chkJobType.Items)
                {
                    if (item.Selected)
                    {
                        jobType += item.Value + ",";
                    }
                }
                status = status.TrimEnd(',');
                jobType = jobType.TrimEnd(',');
                sb.Append("startDate=" + Server.HtmlEncode(txtStart.Text) + "&endDate=" + Server.HtmlEncode(txtEnd.Text) + "&status=" + status + "&jobType=" + jobType);
                // The period parameter follows ddlSumType's index: 0 hour, 1 day, 2 weekday, 3
                // month, 4 quarter, 5 year; other indexes add none.
                switch (ddlSumType.SelectedIndex)
                {
                    case 0: sb.Append("&hour=" + hlk.Text); break;
                    case 1: sb.Append("&day=" + hlk.Text); break;
                    case 2:
                        // Weekday links use the numeric ID because CreateReport may already have
                        // replaced the text with a day name. The text is mapped only while it is
                        // still a digit.
                        sb.Append("&weekday=" + ((Summary)e.Row.DataItem).ID);
                        switch (hlk.Text.Trim())
                        {
                            case "0":
                                hlk.Text = Resources.Common.Sunday;
                                break;
                            case "1":
                                hlk.Text = Resources.Common.Monday;
                                break;
                            case "2":
                                hlk.Text = Resources.Common.Tuesday;
                                break;
                            case "3":
                                hlk.Text = Resources.Common.Wednesday;
                                break;
                            case "4":
                                hlk.Text = Resources.Common.Thursday;
                                break;
                            case "5":
                                hlk.Text = Resources.Common.Friday;
                                break;
                            case "6":
                                hlk.Text = Resources.Common.Saturday;
                                break;
                        };
                        break;
                    case 3: sb.Append("&month=" + hlk.Text); break;
                    case 4: sb.Append("&quarter=" + hlk.Text); break;
                    case 5: sb.Append("&year=" + hlk.Text); break;
                }
                hlk.NavigateUrl = sb.ToString();
            }

            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // Totals are summed over gvData.DataSource, so the grid must be bound to a
                // List<Summary>, as in CreateReport and Page_Load, or the cast throws.
                List<Summary> lst = (List<Summary>)gvData.DataSource;
                //写汇总
                Summary sum = new Summary()
                {
                    TotalPages = lst.Sum(q => q.TotalPages),
                    TotalMonoPages = lst.Sum(q => q.TotalMonoPages),
                    TotalColorPages = lst.Sum(q => q.TotalColorPages),
                    TotalCost = lst.Sum(q => q.TotalCost),
                    TotalJobs = lst.Sum(q => q.TotalJobs)
                };
                e.Row.Cells[0].Text = Resources.Report.Sum_Sum;
                e.Row.Cells[1].Text = sum.TotalPages.ToString();
                e.Row.Cells[2].Text = sum.TotalMonoPages.ToString();
                e.Row.Cells[3].Text = sum.TotalColorPages.ToString();
                e.Row.Cells[4].Text = PrintControl.Business.OptionBLL.GetCurrencySymbol() + sum.TotalCost.ToString();
                e.Row.Cells[5].Text = sum.TotalJobs.ToString();
            }
        }
        protected void gvData_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Stores the clicked column and rebuilds the report from the database with isSort
            // true.
            SortColumn = e.SortExpression;
            CreateReport(true);
        }
        protected void gvData_DataBound(object sender, EventArgs e)
        {
            // With detail records off, columns 2 and 3 are hidden after every bind; their footer
            // cells hold the mono and colour page totals.
            if (PrintControl.Business.OptionBLL.IsDetailRecord() == false)
            {
                gvData.Columns[2].Visible = false;
                gvData.Columns[3].Visible = false;
            }
        }
        #endregion
    }
}
