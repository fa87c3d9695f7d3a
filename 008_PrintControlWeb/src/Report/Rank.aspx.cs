/*
 * Builds a print-usage ranking report: print summaries are grouped by the criterion chosen in
 * ddlSumType (user, group, server or printer), shown in a grid and in a chart capped at a
 * configured number of points. On the first request the page sets filter defaults and runs
 * CreateChart. CreateChart gathers the filters, calls ReportBLL.GetSummary, shortens group paths,
 * stores the result in session and binds the grid and chart. On later postbacks the grid and chart
 * are first rebound from that session list; event handlers may then query again. Session keys hold
 * the summary, chart style and advanced-group flag, while ViewState holds sort column and
 * direction. Each grid row links to a detail page whose query string repeats the current filters.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.DataVisualization.Charting;
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Web.Common;
using PrintControl.Web.Report;

namespace PrintControl.Web.Report
{
    public partial class Rank : BasePage
    {
        #region  参数
        /// <summary>
        /// Session-backed result of the last query, shared by postback rebinding, the chart, export
        /// and the grid footer. It never returns null; when the session entry is missing, an
        /// unsaved empty list comes back, so adding to it changes nothing. Static, but it reads
        /// HttpContext.Current, so it is per user and only usable during a request.
        /// </summary>
        private static List<Summary> _summary
        {
            get
            {
                List<Summary> value = HttpContext.Current.Session["Rank_Summary"] as List<Summary>;
                return value ?? new List<Summary>();
            }
            set { HttpContext.Current.Session["Rank_Summary"] = value; }
        }

        /// <summary>
        /// Chart type saved by CreateChart so postbacks redraw with the same style; falls back to
        /// "Bar" when nothing is stored.
        /// </summary>
        private static string _curChartStyle
        {
            get
            {
                string value = HttpContext.Current.Session["Rank_ChartStyle"] as string;
                return value ?? "Bar";
            }
            set { HttpContext.Current.Session["Rank_ChartStyle"] = value; }
        }

        #region GridView 控件属性
        /// <summary>
        /// Kept in ViewState, so it survives postbacks of this page only. CreateChart flips or
        /// resets it after each query, so it holds the direction the next header click will
        /// request.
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
        /// Column name passed to ReportBLL.GetSummary for server-side ordering; "Pu_TotalPages"
        /// until a header is clicked.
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
        /// <summary>
        /// Whether the last group query used the parent-plus-subgroups mode. A missing or non-bool
        /// session value reads as false. RowDataBound copies it into group detail links.
        /// </summary>
        private static bool blnIsCheckAdvGroup
        {
            get
            {
                object value = HttpContext.Current.Session["Rank_IsCheckAdvGroup"];
                return value is bool && (bool)value;
            }
            set { HttpContext.Current.Session["Rank_IsCheckAdvGroup"] = value; }
        }
        #endregion

        #region Events

        /// <summary>
        /// The master page can only be switched in PreInit; the choice follows the same multi-group
        /// option that Page_Load uses to redirect.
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
            if (!OptionBLL.EnableMultipleGroup())
            {
                // Forwards the original query string so a Type value reaches the other page.
                Response.Redirect("~/Report/RankOld.aspx" + Request.Url.Query);
                return;
            }

            // Assumes the master contains an accordion named accMenu; a missing control makes the
            // next line throw.
            AjaxControlToolkit.Accordion acc = (AjaxControlToolkit.Accordion)Master.FindControl("accMenu");
            acc.SelectedIndex = 3;

            if (!IsPostBack)
            {
                // Passing false only hides the group label and tree; BindCheckBoxContainSubSector
                // below shows and fills them when the group type is selected.
                this.BindDepartmentTree(false);

                // Start is the first day of the current month; end is the first of next month
                // minus one day, the last day of this month (the 30th for any day in a 30-day
                // month). Both use the short date pattern.
                txtStart.Text = DateTime.Parse(DateTime.Now.ToString("yyyy/MM/01")).ToString("d");
                txtEnd.Text = DateTime.Parse(DateTime.Today.AddMonths(1).ToString("yyyy/MM/01")).AddDays(-1).ToString("d");
                txtStart.Attributes.Add("readonly", "true");
                txtEnd.Attributes.Add("readonly", "true");

                // A Type value must match an item of ddlSumType to preselect it.
                string t = Request.QueryString["Type"];

                if (!string.IsNullOrEmpty(t))
                {
                    ddlSumType.SelectedValue = t;
                }

                // Runs before the tree is bound, so with the group type preselected the first
                // query sees no checked groups.
                CreateChart(false);
                Master.Page.Form.DefaultButton = btnSubmit.UniqueID;
                Form.DefaultFocus = ddlSumType.ClientID;

                BindCheckBoxContainSubSector();
            }
            else
            {
                // Rebinds from the session on every postback so the grid and chart render even
                // when no handler queries again; the footer total also depends on this data
                // source.
                gvData.DataSource = _summary;
                gvData.DataBind();

                SetChartStyle(_curChartStyle);
            }
        }

        /// <summary>
        /// 设置报表样式
        /// </summary>
        /// <param name="chartStyle"></param>
        private void SetChartStyle(string chartStyle)
        {
            // Caps chart points at the MaxColumm app setting (int.Parse throws if it is absent).
            // With a cap of 10 and 25 rows the chart takes rows 0–9 in the current sort order;
            // with 4 rows it takes all 4. The grid still shows every row.
            int maxCloumm = int.Parse(ConfigurationManager.AppSettings["MaxColumm"]);
            maxCloumm = _summary.Count > maxCloumm ? maxCloumm : _summary.Count;

            chart.DataSource = _summary.GetRange(0, maxCloumm);
            chart.DataBind();

            chart.ChartAreas["chartArea"].AxisX.MajorGrid.LineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.NotSet;
            chart.ChartAreas["chartArea"].AxisY.MajorGrid.LineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;

            // An interval of 1 forces a label for every category, and staggering alternates label
            // rows so long names overlap less.
            chart.ChartAreas["chartArea"].AxisX.Interval = 1;
            chart.ChartAreas["chartArea"].AxisX.IntervalOffset = 1;
            chart.ChartAreas["chartArea"].AxisX.LabelStyle.IsStaggered = true;

            // All three series get the same type; any value other than the five named styles draws
            // areas.
            switch (chartStyle)
            {
                case "Bar":
                    chart.Series[0].ChartType = SeriesChartType.Bar;
                    chart.Series[1].ChartType = SeriesChartType.Bar;
                    chart.Series[2].ChartType = SeriesChartType.Bar;
                    break;
                case "Column":
                    chart.Series[0].ChartType = SeriesChartType.Column;
                    chart.Series[1].ChartType = SeriesChartType.Column;
                    chart.Series[2].ChartType = SeriesChartType.Column;
                    break;
                case "Line":
                    chart.Series[0].ChartType = SeriesChartType.Line;
                    chart.Series[1].ChartType = SeriesChartType.Line;
                    chart.Series[2].ChartType = SeriesChartType.Line;
                    break;
                case "Pie":
                    chart.Series[0].ChartType = SeriesChartType.Pie;
                    chart.Series[1].ChartType = SeriesChartType.Pie;
                    chart.Series[2].ChartType = SeriesChartType.Pie;

                    // A pie shows a single series, so only series 1 stays enabled. The other
                    // branches leave Enabled as they find it.
                    chart.Series[0].Enabled = chart.Series[1].Enabled = chart.Series[2].Enabled = false;
                    chart.Series[1].Enabled = true;

                    break;
                case "Point":
                    chart.Series[0].ChartType = SeriesChartType.Point;
                    chart.Series[1].ChartType = SeriesChartType.Point;
                    chart.Series[2].ChartType = SeriesChartType.Point;
                    break;
                default:
                    chart.Series[0].ChartType = SeriesChartType.Area;
                    chart.Series[1].ChartType = SeriesChartType.Area;
                    chart.Series[2].ChartType = SeriesChartType.Area;
                    break;
            }
        }


        /// <summary>
        /// With true, rebuilds the group tree limited to the groups the user may see; with false,
        /// only hides the label and tree.
        /// </summary>
        private void BindDepartmentTree(bool blnFlag)
        {
            if (blnFlag)
            {
                // Clears old nodes first so rebuilding on each type change does not duplicate
                // them.
                ddlGroups.ClearNode();

                ddlGroups.TreeviewLoaded.Attributes.Add("onclick", "CheckEvent(event)");
                ddlGroups.TreeviewShowDiv.Attributes.Add("onclick", "MakeResizable(event)");

                List<GroupsEntity> listGroup = new List<GroupsEntity>();
                List<Param> listParam = new List<Param>();

                // Non-admins are filtered to RightsInfo.GroupView. One id gives an equality
                // parameter, several give an IN list, and a null or empty list gives a single
                // parameter with value -1. Admins pass no parameters.
                if (!IsSysAdmin)
                {
                    List<int> groupIds = RightsInfo.GroupView;
                    if (groupIds != null && groupIds.Count() == 1)
                    {
                        listParam.Add(new Param()
                        {
                            Name = "GroupID",
                            Value = groupIds[0]
                        });
                    }
                    else if (groupIds != null && groupIds.Count() > 1)
                    {
                        // For ids 3, 7, 9 this builds "(3," "7," "9,", drops the last comma and
                        // closes it, giving "(3,7,9) ". The value passed is the StringBuilder
                        // itself.
                        StringBuilder sb_groupid = new StringBuilder("(");
                        groupIds.ToList().ForEach(q => sb_groupid.Append("").Append(q).Append(","));
                        sb_groupid.Remove(sb_groupid.Length - 1, 1);
                        sb_groupid.Append(") ");

                        listParam.Add(new Param()
                        {
                            Name = "GroupID",
                            Value = sb_groupid,
                            Type = "IN"
                        });
                    }
                    else
                    {
                        listParam.Add(new Param()
                        {
                            Name = "GroupID",
                            Value = -1
                        });
                    }
                }

                listGroup = GroupsBLL.GetGroupsByFilter(listParam,0);

                if (!IsSysAdmin)
                {
                    if (listGroup.Count > 0)
                    {
                        // The group with the lowest Uda03 becomes the tree root; the nodes are
                        // passed ordered by GroupID.
                        GroupsEntity topGroup = listGroup.OrderBy(q => q.Uda03).FirstOrDefault();
                        ddlGroups.GeneratePartGroupTreeRoleRights(listGroup.OrderBy(p => p.GroupID).ToList(), null, topGroup.GroupID);
                    }

                }
                else
                {
                    if (listGroup.Count > 0)
                    {
                        // Admins get the full tree hung from root id 0.
                        ddlGroups.AddGroupTreeNodes(listGroup, null, 0);
                    }
                }
            }
            else
            {
                // blnFlag is false here, so both controls are hidden.
                Label7.Visible = blnFlag;
                ddlGroups.Visible = blnFlag;
            }
        }

        /// <summary>
        /// 创建图表
        /// </summary>
        /// <param name="isSort">是否重新绑定排序列,true:是,false:否</param>
        private void CreateChart(bool isSort)
        {
            // Shows the date part of the range only; the time boxes are not included.
            lblDate.Text = txtStart.Text + "--" + txtEnd.Text;

            _curChartStyle = ddlStyle.SelectedValue;
            string selectValue = ddlSumType.SelectedValue;

            // Values of the ticked status and job-type boxes; an empty list is passed unchanged
            // when none are ticked.
            List<string> status = new List<string>();
            foreach (ListItem item in chkStatus.Items)
            {
                if (item.Selected)
                    status.Add(item.Value);
            }

            List<string> jobtype = new List<string>();
            foreach (ListItem item in chkJobType.Items)
            {
                if (item.Selected)
                    jobtype.Add(item.Value);
            }

            // Date and time boxes are joined and parsed with the current culture; unparseable text
            // throws FormatException.
            DateTime startDate = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
            DateTime endDate = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);

            // Requires Session["LoginUser"] to be set; a null entry throws here.
            string userName = GetFilterByLoginUserName(Session["LoginUser"].ToString());

            List<Summary> sum = new List<Summary>();

            // Stored in session so grid row links built on later requests carry the mode used for
            // this query.
            blnIsCheckAdvGroup = chkIsAdvGroup.Checked;

            // For group summaries the query takes a dictionary from row label to the groups summed
            // into that row.
            if (ddlSumType.SelectedValue == "Pu_GroupID")
            {
                Dictionary<string, List<GroupsEntity>> dicGroups = new Dictionary<string, List<GroupsEntity>>();

                // Advanced mode: keyed by group id string, each entry holds the checked group plus
                // its subgroups. Non-admins skip checked groups outside GroupView and see only
                // visible subgroups.
                if (chkIsAdvGroup.Checked)
                {
                    foreach (TreeNode node in ddlGroups.HasCheckedNodes)
                    {
                        // Placeholder "virtual node" entries and empty values are not real groups.
                        if (node.Value != "virtual node" && !string.IsNullOrEmpty(node.Value))
                        {
                            List<GroupsEntity> listGroupByParentID = new List<GroupsEntity>();

                            if (!IsSysAdmin)
                            {
                                List<int> groupIdsPre = RightsInfo.GroupView;
                                if (!groupIdsPre.Contains(int.Parse(node.Value)))
                                {
                                    continue;
                                }
                            }

                            GroupsEntity group = GroupsBLL.GetGroupByID(Convert.ToInt32(node.Value));
                            listGroupByParentID.Add(group);

                            List<GroupsEntity> groups = GroupsBLL.GetSubGroups(group);

                            if (!IsSysAdmin)
                            {
                                List<int> groupIds = RightsInfo.GroupView;
                                groups = groups.Where(p => groupIds.Contains(p.GroupID)).ToList();
                            }

                            foreach (var g in groups)
                            {
                                listGroupByParentID.Add(g);
                            }

                            dicGroups.Add(node.Value, listGroupByParentID);
                        }
                    }

                    // Only a header click (isSort true) uses the stored direction; every other
                    // query is ordered DESC.
                    sum = ReportBLL.GetSummary(startDate, endDate, jobtype, status, dicGroups, SortColumn,
                        isSort ? (GridViewSortDirection == SortDirection.Ascending ? "ASC" : "DESC") : "DESC", userName);
                }
                else
                {
                    // Plain mode: one group per row, keyed by group name, so two checked groups
                    // with the same name make Dictionary.Add throw.
                    foreach (TreeNode g in ddlGroups.HasCheckedNodes)
                    {
                        if (!string.IsNullOrEmpty(g.Value) && g.Value != "virtual node")
                        {
                            GroupsEntity group = GroupsBLL.GetGroupByID(Convert.ToInt32(g.Value));
                            dicGroups.Add(group.GroupName, new List<GroupsEntity>() { group });
                        }
                    }

                    sum = ReportBLL.GetSummary(startDate, endDate, jobtype, status, dicGroups, SortColumn,
                        isSort ? (GridViewSortDirection == SortDirection.Ascending ? "ASC" : "DESC") : "DESC", userName);


                }
            }
            else
            {
                sum = ReportBLL.GetSummary(startDate, endDate, selectValue, jobtype, status, SortColumn,
                    isSort ? (GridViewSortDirection == SortDirection.Ascending ? "ASC" : "DESC") : "DESC", userName);
            }

            // After a sort query the direction flips; after any other query it resets to
            // Ascending. Clicks after a submit therefore request ASC, DESC, ASC…, even if the
            // clicked column changes.
            GridViewSortDirection = isSort ? (GridViewSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending) : SortDirection.Ascending;

            if (ddlSumType.SelectedValue == "Pu_GroupID")
            {

                // Group paths are cut to their last two backslash-separated parts. "A\B\C\D" gives
                // index of the last "\", firstStr "A\B\C", firstAfterStr "C", tail "D", so "C\D".
                // "A\B" and "\A\B" stay as they are because firstStr has no backslash after
                // position 0.
                foreach (var s in sum)
                {
                    if (s.Criteria.LastIndexOf("\\") > 0)
                    {
                        int index = s.Criteria.LastIndexOf("\\");
                        int secondIndex = 0;
                        string firstStr = s.Criteria.Substring(0, index);


                        string firstAfterStr = "";

                        if (firstStr.LastIndexOf("\\") > 0)
                        {
                            string sencondAfterStr = "";
                            if (firstStr.LastIndexOf("\\") > 0)
                            {
                                secondIndex = firstStr.LastIndexOf("\\");
                                firstAfterStr = firstStr.Substring(secondIndex + 1, firstStr.Length - secondIndex - 1);

                                sencondAfterStr = s.Criteria.Substring(index + 1, s.Criteria.Length - index - 1);

                                s.Criteria = firstAfterStr + "\\" + sencondAfterStr;
                            }


                        }
                    }
                }
            }

            // The session must be updated before SetChartStyle, which reads _summary rather than
            // the local list.
            gvData.DataSource = _summary = sum;
            gvData.DataBind();

            SetChartStyle(_curChartStyle);
        }
        #endregion

        #region CTRL Events

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // A group report needs at least one checked group; otherwise a resource message is
            // alerted and the previous session result stays in place.
            if (ddlSumType.SelectedValue == "Pu_GroupID" && ddlGroups.HasCheckedNodes.Count == 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", string.Format("alert('{0}')", Resources.Common.Msg_Delete_AtLeastOneGroup), true);
                return;
            }

            CreateChart(false);
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            // Exports the last queried list from session, not a fresh query. The title strips
            // "Pu_" and every "ID", so "Pu_UserID" becomes "Top User". Dates come from the date
            // boxes without times.
            WebUtility.ExportReport(_summary, "Top " + ddlSumType.SelectedItem.Value.Replace("Pu_", "").Replace("ID", ""),
                DateTime.Parse(txtStart.Text), DateTime.Parse(txtEnd.Text), ddlSumType.SelectedItem.Text);
        }

        protected void gvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Cells[0].Text = ddlSumType.SelectedItem.Text;
            }
            else if (e.Row.RowType == DataControlRowType.DataRow)
            {
                string strStatus = "";
                string strJobType = "";

                // Builds comma lists such as "1,3," from the ticked boxes; the trailing comma is
                // trimmed when appended to the URL.
                foreach (ListItem item in chkStatus.Items)
                {
                    if (item.Selected)
                        strStatus += item.Value + ",";
                }
                foreach (ListItem item in chkJobType.Items)
                {
                    if (item.Selected)
                        strJobType += item.Value + ",";
                }

                HyperLink hylName = (HyperLink)e.Row.Cells[0].FindControl("hylName");
                StringBuilder sbUrl = new StringBuilder();
                // Group rows link to the in-group ranking; every other type links to the print log
                // report.
                if (ddlSumType.SelectedValue == "Pu_GroupID")
                {
                    sbUrl.Append("~/Report/RankInGroup.aspx?");
                }
                else
                {
                    sbUrl.Append("~/Report/PrintLogReport.aspx?");
                }

                sbUrl.Append("startDate=" + this.Server.HtmlEncode(txtStart.Text)).Append("&endDate=" + txtEnd.Text).Append("&status=" + strStatus.TrimEnd(','));
                sbUrl.Append("&jobType=" + strJobType.TrimEnd(','));

                // The row's id comes from the lblID label in cell 0. Printers are identified by
                // their displayed name. Types not listed add no id parameter.
                switch (ddlSumType.SelectedValue)
                {
                    case "Pu_UserID":
                        sbUrl.Append("&userID=" + ((Label)(e.Row.Cells[0].FindControl("lblID"))).Text);
                        break;
                    case "Pu_GroupID":
                        sbUrl.Append("&groupID=" + ((Label)(e.Row.Cells[0].FindControl("lblID"))).Text);
                        sbUrl.Append("&isCheckAdvGroup=" + blnIsCheckAdvGroup.ToString());
                        break;
                    case "Pu_ServerID":
                        sbUrl.Append("&serverID=" + ((Label)(e.Row.Cells[0].FindControl("lblID"))).Text);
                        break;
                    case "Pu_PrinterID":
                        sbUrl.Append("&printerName=" + hylName.Text);
                        break;
                }

                hylName.NavigateUrl = sbUrl.ToString();
            }
            else if (e.Row.RowType == DataControlRowType.Footer)
            {
                // In advanced group mode the footer row is hidden and no totals are computed.
                if (ddlSumType.SelectedValue == "Pu_GroupID" && chkIsAdvGroup.Checked)
                {
                    e.Row.Visible = false;
                    return;
                }
                // Totals cover the whole bound list, across all grid pages, and rely on DataSource
                // having been set during this request.
                List<Summary> sourceTable = (List<Summary>)gvData.DataSource;
                Summary sum = new Summary()
                {
                    TotalPages = sourceTable.Sum(q => q.TotalPages),
                    TotalMonoPages = sourceTable.Sum(q => q.TotalMonoPages),
                    TotalColorPages = sourceTable.Sum(q => q.TotalColorPages),
                    TotalCost = sourceTable.Sum(q => q.TotalCost),
                    TotalJobs = sourceTable.Sum(q => q.TotalJobs)
                };

                e.Row.Cells[0].Text = Resources.Report.Sum_Sum;
                e.Row.Cells[1].Text = sum.TotalPages.ToString();
                e.Row.Cells[2].Text = sum.TotalMonoPages.ToString();
                e.Row.Cells[3].Text = sum.TotalColorPages.ToString();
                //币种
                e.Row.Cells[4].Text = OptionBLL.GetCurrencySymbol() + sum.TotalCost.ToString();
                e.Row.Cells[5].Text = sum.TotalJobs.ToString();
            }
        }

        protected void gvData_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The new column is sorted by the query itself; CreateChart(true) queries again and
            // flips the direction.
            SortColumn = e.SortExpression;
            CreateChart(true);
        }

        protected void gvData_DataBound(object sender, EventArgs e)
        {
            // Without detail records, the columns whose footer cells hold mono and colour page
            // totals are hidden.
            if (!OptionBLL.IsDetailRecord())
            {
                gvData.Columns[2].Visible = false;
                gvData.Columns[3].Visible = false;
            }
        }

        protected void gvData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Paging queries again with isSort false, so the order returns to DESC and the next
            // header click requests ASC.
            this.gvData.PageIndex = e.NewPageIndex;
            this.CreateChart(false);
        }

        protected void ddlSumType_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindCheckBoxContainSubSector();
        }

        private void BindCheckBoxContainSubSector()
        {
            // Everything starts hidden. The advanced checkbox appears only with multi-group
            // enabled and the group type selected. The tree is shown and rebuilt for the group
            // type.
            chkIsAdvGroup.Visible = false;

            Label7.Visible = false;
            ddlGroups.Visible = false;

            if (OptionBLL.EnableMultipleGroup())
            {
                if (ddlSumType.SelectedValue == "Pu_GroupID")
                {
                    chkIsAdvGroup.Visible = true;
                }
            }

            if (ddlSumType.SelectedValue == "Pu_GroupID")
            {
                Label7.Visible = true;
                ddlGroups.Visible = true;

                BindDepartmentTree(true);
            }
            else
            {
                Label7.Visible = false;
                ddlGroups.Visible = false;
            }
        }
        #endregion

    }
}
