/*
 * Ranks print usage by a chosen dimension over a date and time range, and shows the result as a
 * paged, sortable grid and a chart. CreateChart runs the query, keeps the list in session and
 * binds both. On other postbacks Page_Load binds them again from that session list before the
 * event handler runs. Sort column, sort direction and chart style persist in view state. Each grid
 * row links to a detail report filtered by the same range, statuses and job types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using PrintControl.Entity;
using PrintControl.Business;
using PrintControl.Web.Common;
using Resources;
using PrintControl.Common.DataStructure;

namespace PrintControl.Web.Report
{
    public partial class RankOld : BasePage
    {
        /// <summary>
        /// The result list is kept in session under one key. When it is missing, the getter returns
        /// a new empty list without storing it, so binding gets an empty list and never null.
        /// </summary>
        private List<Summary> _summary
        {
            get
            {
                List<Summary> summary = Session["RankOld_Summary"] as List<Summary>;
                return summary ?? new List<Summary>();
            }
            set { Session["RankOld_Summary"] = value; }
        }

        /// <summary>
        /// Style applied by the last CreateChart. Postbacks reuse this stored value rather than
        /// ddlStyle, so a new pick takes effect at the next CreateChart. The default is Bar.
        /// </summary>
        private string _curChartStyle
        {
            get
            {
                string style = ViewState["CurChartStyle"] as string;
                return style ?? "Bar";
            }
            set { ViewState["CurChartStyle"] = value; }
        }

        #region Events

        /// <summary>
        /// Direction that the next header click will request. It is Descending when nothing is
        /// stored, and CreateChart flips or resets it after each query.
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
        /// Sort key passed to the query. It stays Pu_TotalPages until a header is clicked.
        /// </summary>
        public string SortColumn
        {
            get
            {
                if (ViewState["SortColumn"] != null)
                {
                    return ViewState["SortColumn"].ToString();
                }
                return "Pu_TotalPages";
            }
            set { ViewState["SortColumn"] = value; }
        }

        #endregion

        #region Protected

        /// <summary>
        /// The master page must be chosen in PreInit, so the layout follows the multiple-group
        /// option.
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

        protected void Page_Load(object sender, EventArgs e)
        {
            Accordion accMenu = (Accordion) Master.FindControl("accMenu");
            accMenu.SelectedIndex = 3;

            if (!IsPostBack)
            {
                // The start box defaults to the first day of the current month, in the server
                // culture's short date format.
                txtStart.Text = DateTime.Parse(DateTime.Now.ToString("yyyy/MM/01")).ToString("d");
                // Taking the first of next month and stepping back one day gives the last day of
                // this month, e.g. day 30 for a 30-day month.
                txtEnd.Text = DateTime.Parse(DateTime.Today.AddMonths(1).ToString("yyyy/MM/01")).AddDays(-1).ToString("d");
                // Setting readonly as an HTML attribute, not the ReadOnly property, stops typing
                // in the browser while the posted value is still loaded into Text on postback.
                txtStart.Attributes.Add("readonly", "true");
                txtEnd.Attributes.Add("readonly", "true");

                // A Type query value preselects the ranking dimension.
                string sType = Request.QueryString["Type"];
                if (!string.IsNullOrEmpty(sType))
                    ddlSumType.SelectedValue = sType;

                CreateChart(false);

                Master.Page.Form.DefaultButton = btnSubmit.UniqueID;

                Form.DefaultFocus = ddlStyle.ClientID;

                BindCheckBoxContainSubSector();
            } 
            else
            {
                // Rebinding from the session list lets the grid and chart render the last results
                // even when the postback's handler runs no query, as with Export. Submit, sorting
                // and paging then bind again with fresh data.
                gvData.DataSource = _summary;
                gvData.DataBind();
                SetChartStyle(_curChartStyle);
            }
        }

        private void CreateChart(bool isSort)
        {
            lblDate.Text = txtStart.Text + "--" + txtEnd.Text;
            _curChartStyle = ddlStyle.SelectedValue;

            string sType = ddlSumType.SelectedValue;
            List<string> status = new List<string>();
            foreach (ListItem s in chkStatus.Items)
            {
                if (s.Selected)
                {
                    status.Add(s.Value);
                }
            }
            List<string> jobType = new List<string>();
            foreach (ListItem s in chkJobType.Items)
            {
                if (s.Selected)
                {
                    jobType.Add(s.Value);
                }
            }
            // The date box and time box are joined with a space, so together they must form text
            // that DateTime.Parse accepts.
            DateTime start = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
            DateTime end = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);
            
            // The login user name, as returned by GetFilterByLoginUserName, goes to both queries
            // as a filter.
            string userName = GetFilterByLoginUserName(Session["LoginUser"].ToString());

            List<Summary> summarys = new List<Summary>();

            // When groups are ranked with the sub-group box checked, the overload that takes each
            // group with all its sub-groups is used. Every other case ranks by the selected column
            // name.
            if (ddlSumType.SelectedValue == "Pu_GroupID" && chkIsAdvGroup.Checked)
            {
                Dictionary<string, List<GroupsEntity>> dictGroups = GroupsBLL.GetGroupsWithAllSubGroups();
                // Only a sort call uses the stored direction; other calls ask for DESC.
                summarys = ReportBLL.GetSummary(start, end, jobType, status, dictGroups, SortColumn, isSort ? GridViewSortDirection == SortDirection.Ascending ? "ASC" : "DESC" : "DESC", userName);
            }
            else
            {
                summarys = ReportBLL.GetSummary(start, end, sType, jobType, status, SortColumn, isSort ? GridViewSortDirection == SortDirection.Ascending ? "ASC" : "DESC" : "DESC", userName);
            }

            // The direction toggles only on sorting. From the default Descending, the first header
            // click queries DESC and stores Ascending, and the next click queries ASC and stores
            // Descending. Submit and paging query DESC and store Ascending, so the header click
            // after them sorts ascending.
            GridViewSortDirection = isSort ? GridViewSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending : SortDirection.Ascending;

            // Storing the list in session in the same step lets later postbacks, the chart and the
            // footer totals work from one list.
            gvData.DataSource = _summary = summarys;
            gvData.DataBind();
            SetChartStyle(_curChartStyle);
        }

        private void SetChartStyle(string type)
        {
            //MaxColumm最大限制數量為int32
            int maxColumn=int.Parse(System.Configuration.ConfigurationManager.AppSettings["MaxColumm"]);
            // The chart shows at most MaxColumm rows from the top of the sorted list. With a limit
            // of 10, a list of 25 rows plots the first 10, and a list of 4 rows plots all 4.
            maxColumn= _summary.Count > maxColumn ? maxColumn : _summary.Count;
            chart.DataSource = _summary.GetRange(0, maxColumn);
            chart.DataBind();

            //style table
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
                    // For Pie, all three series are disabled and then only Series[1] is enabled,
                    // so one pie is drawn.
                    chart.Series[0].Enabled = chart.Series[1].Enabled = chart.Series[2].Enabled = false;
                    chart.Series[1].Enabled = true;
                    break;
                case "Point":
                    chart.Series[0].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Point;
                    chart.Series[1].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Point;
                    chart.Series[2].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Point;
                    break;
                case "Area":
                // Area and any unrecognised style share this branch.
                default:
                    chart.Series[0].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Area;
                    chart.Series[1].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Area;
                    chart.Series[2].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Area;
                    break;
            }

            //set to no vertical lines
            chart.ChartAreas["chartArea"].AxisX.MajorGrid.LineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.NotSet;
            chart.ChartAreas["chartArea"].AxisY.MajorGrid.LineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;

            // An interval of 1 labels every category on the X axis, and staggering spreads the
            // labels over two rows so long names overlap less.
            chart.ChartAreas["chartArea"].AxisX.Interval = 1;
            chart.ChartAreas["chartArea"].AxisX.IntervalOffset = 1;
            //綁斜
            chart.ChartAreas["chartArea"].AxisX.LabelStyle.IsStaggered = true;
        }

        #endregion

        #region Button

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            CreateChart(false);
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            // The title drops the Pu_ prefix and the ID text from the dimension value, so
            // Pu_UserID becomes "Top User".
            WebUtility.ExportReport(_summary, "Top " + ddlSumType.SelectedItem.Value.Replace("Pu_", "").Replace("ID", ""),
                                DateTime.Parse(txtStart.Text), DateTime.Parse(txtEnd.Text), ddlSumType.SelectedItem.Text);
        }

        #endregion

        #region GridView
        protected void gvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                // The first header shows the selected dimension's display text.
                e.Row.Cells[0].Text = ddlSumType.SelectedItem.Text;
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Checked statuses and job types become comma lists for the link. Checked values A
                // and B give "A,B" once the trailing comma is trimmed.
                string status = "";
                string jobType = "";
                foreach (ListItem s in chkStatus.Items)
                {
                    if (s.Selected)
                    {
                        status = status + s.Value + ",";
                    }
                }
                foreach (ListItem s in chkJobType.Items)
                {
                    if (s.Selected)
                    {
                        jobType = jobType + s.Value + ",";
                    }
                }

                // 如dataRowType為dataRow時，在設檔時需設定其參數值
                HyperLink hylName = (HyperLink)e.Row.Cells[0].FindControl("hylName");
                StringBuilder url = new StringBuilder();

                // Group rows link to the in-group ranking; every other dimension links to the
                // print log report.
                if (ddlSumType.SelectedValue == "Pu_GroupID")
                {
                    url.Append("~/Report/RankInGroup.aspx?");
                } else
                {
                    url.Append("~/Report/PrintLogReport.aspx?");
                }

                url.Append("startDate=" + Server.HtmlEncode(txtStart.Text) + "&endDate=" + txtEnd.Text)
                    .Append("&status=" + status.TrimEnd(','))
                    .Append("&jobType=" + jobType.TrimEnd(','));

                // User, group and server rows pass the row's lblID text, and printer rows pass the
                // link's own text. Any other value adds no row filter.
                switch (ddlSumType.SelectedValue)
                {
                    case "Pu_UserID":
                        url.Append("&userID=" + ((Label)e.Row.Cells[0].FindControl("lblID")).Text);
                        break;
                    case "Pu_GroupID":
                        url.Append("&groupID=" + ((Label)e.Row.Cells[0].FindControl("lblID")).Text);
                        break;
                    case "Pu_ServerID":
                        url.Append("&serverID=" + ((Label)e.Row.Cells[0].FindControl("lblID")).Text);
                        break;
                    case "Pu_PrinterID":
                        url.Append("&printerName=" + hylName.Text);
                        break;
                    default:
                        break;
                }

                hylName.NavigateUrl = url.ToString();
            }

            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // In sub-group mode the footer is hidden and no totals are built.
                if (ddlSumType.SelectedValue == "Pu_GroupID" && chkIsAdvGroup.Checked)
                {
                    e.Row.Visible = false;
                    return;
                }

                // DataSource is set before every DataBind on this page, so it holds the whole
                // result list, and the totals cover all rows, not only the visible page.
                List<Summary> sm = (List<Summary>)gvData.DataSource;
                Summary s = new Summary();
                s.TotalPages = sm.Sum(q => q.TotalPages);
                s.TotalMonoPages = sm.Sum(q => q.TotalMonoPages);
                s.TotalColorPages = sm.Sum(q => q.TotalColorPages);
                s.TotalCost = sm.Sum(q => q.TotalCost);
                s.TotalJobs = sm.Sum(q => q.TotalJobs);
                e.Row.Cells[0].Text = Resources.Report.Sum_Sum;
                e.Row.Cells[1].Text = s.TotalPages.ToString();
                e.Row.Cells[2].Text = s.TotalMonoPages.ToString();
                e.Row.Cells[3].Text = s.TotalColorPages.ToString();
                // The cost total is prefixed with the configured currency symbol.
                e.Row.Cells[4].Text = OptionBLL.GetCurrencySymbol() + s.TotalCost.ToString();
                e.Row.Cells[5].Text = s.TotalJobs.ToString();
            }
        }

        protected void gvData_Sorting(object sender, GridViewSortEventArgs e)
        {
            SortColumn = e.SortExpression;
            // Queries again with the new column and the stored direction.
            CreateChart(true);
        }

        protected void gvData_DataBound(object sender, EventArgs e)
        {
            // Without detail records, the grid columns at positions 2 and 3 are hidden; the footer
            // fills those cells with the mono and color page totals.
            if (!OptionBLL.IsDetailRecord())
            {
                gvData.Columns[2].Visible = false;
                gvData.Columns[3].Visible = false;
            }
        }


        #endregion
        protected void gvData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvData.PageIndex = e.NewPageIndex;
            // Paging runs the query again with the current filters. Like every call that isn't a
            // sort, it resets the stored direction to Ascending.
            CreateChart(false);
        }
        protected void ddlSumType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the dimension updates whether the sub-group box shows.
            BindCheckBoxContainSubSector();
        }

        private void BindCheckBoxContainSubSector()
        {
            //是否含下層部門checkbox需要不同產品版本顯示來設定
            chkIsAdvGroup.Visible = false;
            // The sub-group box is hidden first, so it shows only when multiple groups are enabled
            // and groups are being ranked.
            if (OptionBLL.EnableMultipleGroup() && ddlSumType.SelectedValue == "Pu_GroupID")
            {
                chkIsAdvGroup.Visible = true;
            }
        }
    }
}
