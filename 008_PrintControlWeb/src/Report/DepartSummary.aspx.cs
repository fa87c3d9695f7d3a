/*
 * Builds a usage summary page for print, copy, scan and fax logs. The user picks a summary kind, a
 * data kind, a date range, a printer, statuses and, for group summaries, a set of groups; the page
 * then queries ReportBLL.GetTypedSummary and shows the rows in a grid, a chart and an export.
 * FillLogData fills gvLogData and chart with page or cost figures. FillLogData2 runs a page query
 * and a cost query, joins them row by row into SummaryTypeCountAndMoney rows, and fills gvLogData2
 * and chart2. Each query stores its rows, kinds, dates and printer text in session-backed
 * properties and its log types in ViewState, so postbacks rebind from that data instead of
 * querying again. The header row handlers build the grouped table header and save its HTML in the
 * session, where the export methods pick it up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.DataVisualization.Charting;
using PrintControl.Common.DataStructure;
using System.Data;
using PrintControl.Web.Common;
using log4net;
using System.Configuration;
using Color = System.Drawing.Color;
using System.Web.UI;
using PrintControl.Entity;
using PrintControl.Common;
using PrintControl.Business;

namespace PrintControl.Web.Report
{
    public partial class UserSum : BasePage
    {
        /// <summary>
        /// Rows of the last page or cost query. Although the property is static, it reads and
        /// writes HttpContext.Current.Session, so the value belongs to one user session and any
        /// access needs a request with session state.
        /// </summary>
        private static List<SummaryTypeGrouped> curSummary
        {
            get { return GetSessionValue("UserSum.curSummary", () => new List<SummaryTypeGrouped>()); }
            set { SetSessionValue("UserSum.curSummary", value); }
        }
        /// <summary>
        /// Rows of the last summary query, built by GetSummaryTypeCountAndMoney and rebound to
        /// gvLogData2 and chart2 on postback.
        /// </summary>
        private static List<SummaryTypeCountAndMoney> curSummary2
        {
            get { return GetSessionValue("UserSum.curSummary2", () => new List<SummaryTypeCountAndMoney>()); }
            set { SetSessionValue("UserSum.curSummary2", value); }
        }
        /// <summary>
        /// Summary kind of the last query. The chart and export code read this instead of the
        /// dropdown, so they follow the query that produced the stored rows.
        /// </summary>
        private static string curCharType
        {
            get { return GetSessionValue("UserSum.curCharType", () => "ProjectSum"); }
            set { SetSessionValue("UserSum.curCharType", value); }
        }
        /// <summary>
        /// Data kind of the last query. Page_Load and btnExport_Click use it to choose which stored
        /// list and grid to work with.
        /// </summary>
        private static string curDataType
        {
            get { return GetSessionValue("UserSum.curDataType", () => "page"); }
            set { SetSessionValue("UserSum.curDataType", value); }
        }
        /// <summary>
        /// Status values that were checked for the last query, kept in the order of the chkStatus
        /// items.
        /// </summary>
        private static List<string> curCheckedStatus
        {
            get { return GetSessionValue("UserSum.curCheckedStatus", () => new List<string>()); }
            set { SetSessionValue("UserSum.curCheckedStatus", value); }
        }
        /// <summary>
        /// Start of the last queried range, used in the export file name. When nothing is stored,
        /// each read returns the current time afresh.
        /// </summary>
        private static DateTime curStartDtime
        {
            get { return GetSessionValue("UserSum.curStartDtime", () => DateTime.Now); }
            set { SetSessionValue("UserSum.curStartDtime", value); }
        }
        private static DateTime curEndDtime
        {
            get { return GetSessionValue("UserSum.curEndDtime", () => DateTime.Now); }
            set { SetSessionValue("UserSum.curEndDtime", value); }
        }
        /// <summary>
        /// Display text of the printer chosen for the last query. Its spaces are stripped before it
        /// goes into the export file name.
        /// </summary>
        private static string curSelectedPrinters
        {
            get { return GetSessionValue("UserSum.curSelectedPrinters", () => Resources.Report.Sum_AllPrinter); }
            set { SetSessionValue("UserSum.curSelectedPrinters", value); }
        }

        /// <summary>
        /// Returns the session value when it exists and is of type T; otherwise it calls
        /// defaultValue. The default is not stored, so a missing key yields a new default on every
        /// read, for example a fresh empty list each time. A stored value of another type is
        /// treated like a missing one.
        /// </summary>
        private static T GetSessionValue<T>(string key, Func<T> defaultValue)
        {
            object value = HttpContext.Current.Session[key];
            return value is T ? (T)value : defaultValue();
        }

        /// <summary>
        /// Overwrites any earlier value under the key. A null stored here makes later reads fall
        /// back to their default.
        /// </summary>
        private static void SetSessionValue(string key, object value)
        {
            HttpContext.Current.Session[key] = value;
        }

        /// <summary>
        /// The master page has to be chosen in PreInit, before the master is applied. The choice
        /// follows the same option that Page_Load checks, so Site.Master is used only when multiple
        /// groups are enabled.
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
         
        /// <summary>
        /// On first load it fills the filter controls and runs an initial query. On postback it
        /// only rebinds the grid and chart from the session data of the last query, so events such
        /// as export see the same rows.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // With multiple groups disabled, the request is sent to the older page. The redirect
            // ends the response, and the return stops this method in any case.
            if (!OptionBLL.EnableMultipleGroup())
            {
                Response.Redirect("~/Report/UserSumOld.aspx");
                return;
            }
            // Selects pane 3 of the master page's accMenu accordion, so both master pages must
            // contain a control with that ID.
            var acc = (AjaxControlToolkit.Accordion)this.Master.FindControl("accMenu");
            acc.SelectedIndex = 3;

            if (!IsPostBack)
            {
                // Passing false only hides the group label and tree. BindCheckBoxContainSubSector
                // then shows and fills them if the default summary kind is GroupSum.
                BindDepartmentTree(false);
                BindCheckBoxContainSubSector();
                // The default range is the whole current month. The start is day 1 of this month;
                // the end is day 1 of next month minus one day, so a 30-day month gives day 1 to
                // day 30. Both dates are shown in the current culture's short date pattern.
                txtStart.Text = DateTime.Parse(DateTime.Now.ToString("yyyy/MM/01")).ToString("d");
                txtEnd.Text = DateTime.Parse(DateTime.Today.AddMonths(1).ToString("yyyy/MM/01")).AddDays(-1).ToString("d");
                chkJustOutput.Checked = true;
                // Printers are bound with PrinterID as the value. The all-printers entry is
                // inserted at index 0 after binding, so it comes first, and its empty value is
                // what reaches GetTypedSummary as the printer argument.
                ddlPrinters.DataSource = PrintersBLL.GetPrinters();
                ddlPrinters.DataTextField = "PrinterName";
                ddlPrinters.DataValueField = "PrinterID";
                ddlPrinters.DataBind();
                ddlPrinters.Items.Insert(0, new ListItem(Resources.Report.Sum_AllPrinter, ""));
                // When ProductInfo.RegInfo reports at least one MFP and the WebUtility check
                // passes, an entry with value S is placed right after the all-printers entry.
                if (ProductInfo.RegInfo.MFPCount > 0 && WebUtility.IsSharpMFP())
                {
                    ddlPrinters.Items.Insert(1, new ListItem(Resources.Report.Sum_AllSharpMFP, "S"));
                }
                // Item 1 of the data kind list is disabled under this option. The indexes used
                // here and below depend on the item order in the markup.
                if (OptionBLL.IsDetailRecord())
                {
                    ddlDataType.Items[1].Enabled = false;
                }
                if (!OptionBLL.EnableProject())
                {
                    //選択可能集計種別のうち、物件およびグループ/物件を禁止
                    ddlCharType.Items[2].Enabled = false;
                    ddlCharType.Items[3].Enabled = false;
                    //ユーザーサマリは集計データ種別で集計量のみ
                    ddlDataType.Items[2].Enabled = false;
                }
                // UniqueID is needed because the form belongs to the master page. Pressing Enter
                // then submits the query, and focus starts on the summary kind list.
                Master.Page.Form.DefaultButton = btnSubmit.UniqueID;
                Form.DefaultFocus = ddlCharType.ClientID;
                // Runs the first query with the default selections, so the page opens with data
                // already shown.
                if (ddlDataType.SelectedValue == "summary")
                {
                    FillLogData2();
                }
                else
                {
                    FillLogData();
                }
            }
            else
            {
                // The branch follows the data kind of the last query, not the current dropdown, so
                // the grid that was filled is the one rebound. Rebinding fires the header handler
                // again, which refreshes Session["headerStr"] before an export handler runs. The
                // header handlers also need ViewState["logtypes"], which is carried over from the
                // query request.
                if (curDataType == "summary")
                {
                    gvLogData2.DataSource = curSummary2;
                    gvLogData2.DataBind();
                    SetChart2Style();
                }
                else
                {
                    gvLogData.DataSource = curSummary;
                    gvLogData.DataBind();
                    SetChartStyle();
                }
            }
        }

        /// <summary>
        /// Charts at most MaxColumm rows of curSummary, with Total as the bar height. It must run
        /// after curSummary is set, as both FillLogData and the postback path do.
        /// </summary>
        private void SetChartStyle()
        {
            // Set y value.- 
            this.chart.Series[0].YValueMembers = "Total";
            // UserSum and ProjectSum rows keep their SubName, so that name labels the bars. The
            // other kinds were merged by MainName, which leaves SubName unset, so they are
            // labelled by MainName.
            if (curCharType == "UserSum" || curCharType == "ProjectSum")
            {
                // Set x value.- 
                this.chart.Series[0].XValueMember = "SubName";
            }
            else
            {
                this.chart.Series[0].XValueMember = "MainName";
            }
            // The MaxColumm app setting caps the number of bars, and int.Parse throws when the
            // setting is missing or not a number. With a cap of 20, 35 rows chart the first 20 and
            // 5 rows chart all 5. GetRange needs the count clamped this way or it throws.
            int maxNum = int.Parse(ConfigurationManager.AppSettings["MaxColumm"]);
            maxNum = curSummary.Count > maxNum ? maxNum : curSummary.Count;
            this.chart.DataSource = curSummary.GetRange(0, maxNum);
            this.chart.DataBind();

            // Interval 1 puts a label under every bar, and staggering alternates the labels over
            // two lines so long names overlap less. Only the horizontal grid lines are drawn,
            // dotted.
            this.chart.ChartAreas["chartArea"].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            this.chart.ChartAreas["chartArea"].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            this.chart.ChartAreas["chartArea"].AxisX.Interval = 1;
            this.chart.ChartAreas["chartArea"].AxisX.IntervalOffset = 1;
            this.chart.ChartAreas["chartArea"].AxisX.LabelStyle.IsStaggered = true;

        }
        /// <summary>
        /// Applies the same capping and label layout as SetChartStyle to curSummary2 and chart2.
        /// Both series are drawn as columns, so chart2 must have at least two series.
        /// </summary>
        private void SetChart2Style()
        {
            if (curCharType == "UserSum" || curCharType == "ProjectSum")
            {
                this.chart2.Series[0].XValueMember = "SubName";
            }
            else
            {
                this.chart2.Series[0].XValueMember = "MainName";
            }
            int maxNum = int.Parse(ConfigurationManager.AppSettings["MaxColumm"]);
            maxNum = curSummary2.Count > maxNum ? maxNum : curSummary2.Count;
            this.chart2.DataSource = curSummary2.GetRange(0, maxNum);
            this.chart2.DataBind();
            this.chart2.ChartAreas["chartArea"].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            this.chart2.ChartAreas["chartArea"].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            this.chart2.ChartAreas["chartArea"].AxisX.Interval = 1;
            this.chart2.ChartAreas["chartArea"].AxisX.IntervalOffset = 1;
            this.chart2.ChartAreas["chartArea"].AxisX.LabelStyle.IsStaggered = true;
            this.chart2.Series[0].ChartType = SeriesChartType.Column;
            this.chart2.Series[1].ChartType = SeriesChartType.Column;
        }

        /// <summary>
        /// Reads the filter controls, stores them in the session properties, queries
        /// GetTypedSummary, merges rows for grouped kinds and binds gvLogData and chart. The
        /// session and ViewState writes must come before DataBind, because the row handlers and
        /// later postbacks read them.
        /// </summary>
        private void FillLogData()
        {
            // Shows the first grid and chart and hides the summary ones. This overrides the div
            // settings made by btnSubmit_Click.
            div3.Visible = div4.Visible = false;
            div1.Visible = div2.Visible = true;
            // Both kinds are stored before the group check below, so they change even when that
            // check stops the query.
            curDataType = ddlDataType.SelectedValue;
            var charType = curCharType = ddlCharType.SelectedValue;

            // A group summary with no checked tree nodes binds empty lists to the grid and chart,
            // shows an alert and returns. curSummary then still holds the rows of the previous
            // query.
            if (ddlCharType.SelectedValue == "GroupSum" && ddlGroups.HasCheckedNodes.Count == 0)
            {
                List<SummaryTypeGrouped> lstR = new List<SummaryTypeGrouped>();
                gvLogData.DataSource = lstR;
                gvLogData.DataBind();
                this.chart.DataSource = lstR;
                this.chart.DataBind();
                // The startup script key btnSubmit lets the page register this alert only once per
                // response.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", String.Format("alert('{0}')", Resources.Common.Msg_Delete_AtLeastOneGroup), true);
                return;
            }

            // Collects the values of the checked status boxes in list order. When none are
            // checked, an empty list goes to the query.
            var status = new List<string>();
            for (int i = 0; i < chkStatus.Items.Count; i++)
            {
                if (chkStatus.Items[i].Selected)
                {
                    status.Add(chkStatus.Items[i].Value);
                }
            }
            curCheckedStatus = status;
            bool justOutput = chkJustOutput.Checked;
            // The date and time boxes are joined with a space and parsed with the current culture.
            // DateTime.Parse throws FormatException on text it cannot read.
            DateTime startDtime = curStartDtime = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
            DateTime endDtime = curEndDtime = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);
            // The label shows only the dates, not the times.
            lblDate.Text = txtStart.Text + "--" + txtEnd.Text;
            // The printer's display text is kept for the file name. The printer ID goes straight
            // from the dropdown to the query.
            curSelectedPrinters = ddlPrinters.SelectedItem.Text;

            List<string> logtypes;
            // The filter for the logged-in user is built first, then GetFilterByProject amends it
            // by ref according to the summary kind.
            string filterStr = GetFilterByLoginUserName(Session["LoginUser"].ToString());
            PrintLogsBLL.GetFilterByProject(charType, ref filterStr);

            // Maps the summary kind to the grouping key that GetTypedSummary expects. UserSum and
            // unknown values give User, and both project kinds give Project. GroupSum gives
            // GroupWithSubGroup or GroupWithOutSubGroup, depending on CheckMultipleGroups.
            string ckindex = string.Empty;
            switch (ddlCharType.SelectedItem.Value)
            {
                case "UserSum":
                    {
                        ckindex = "User";
                        break;
                    }

                case "GroupSum":
                    {
                        ckindex = CheckMultipleGroups() ? "GroupWithSubGroup" : "GroupWithOutSubGroup";
                        break;
                    }

                case "ProjectSum":
                    {
                        ckindex = "Project";
                        break;
                    }

                case "ProjectGroupSum":
                    {
                        ckindex = "Project";
                        break;
                    }
                default:
                    {
                        ckindex = "User";
                        break;
                    }
            }



            // Group IDs are gathered only for the two group keys. For the other kinds, an empty
            // list goes to the query.
            List<Int32> checkedGroup = new List<int>();

            if (ckindex == "GroupWithSubGroup" || ckindex == "GroupWithOutSubGroup")
            {
                foreach (TreeNode node in ddlGroups.HasCheckedNodes)
                {
                    // Nodes with an empty value or the placeholder value virtual node are skipped.
                    // Every other value must be an integer, because Convert.ToInt32 throws on
                    // other text.
                    if (!string.IsNullOrEmpty(node.Value) && node.Value != "virtual node")
                    {
                        checkedGroup.Add(Convert.ToInt32(node.Value));
                    }
                }
            }

            //between right Groups
            List<int> rightGroups = new List<int>();

            // System administrators pass an empty rights list. Other users pass
            // RightsInfo.GroupView together with IsSysAdmin set to false.
            if (!IsSysAdmin)
            {
                rightGroups = RightsInfo.GroupView;
            }

            // The query returns logtypes, which decides which type columns and header groups
            // appear. logtypes goes into ViewState before binding because the header and DataBound
            // handlers read it from there.
            var q = ReportBLL.GetTypedSummary(startDtime, endDtime, ckindex, curDataType, status, justOutput, ddlPrinters.SelectedValue, out logtypes, filterStr, checkedGroup,IsSysAdmin, rightGroups);
            this.ViewState["logtypes"] = logtypes;
            // For group and project-group kinds, rows are merged per MainName by summing every
            // count and cost field. SubName is not copied, so merged rows have none. For example,
            // two rows named A with PrintMonoA4 values 3 and 4 become one row A with 7.
            if (charType != "UserSum" && charType != "ProjectSum")
            {
                q = q.GroupBy(p => p.MainName).Select(g => new SummaryTypeGrouped()
                {
                    MainName = g.Key,
                    PrintMonoA3 = g.Sum(x => x.PrintMonoA3),
                    PrintMonoA4 = g.Sum(x => x.PrintMonoA4),
                    PrintMonoOther = g.Sum(x => x.PrintMonoOther),
                    PrintColorA3 = g.Sum(x => x.PrintColorA3),
                    PrintColorA4 = g.Sum(x => x.PrintColorA4),
                    PrintColorOther = g.Sum(x => x.PrintColorOther),
                    CopyMonoA3 = g.Sum(x => x.CopyMonoA3),
                    CopyMonoA4 = g.Sum(x => x.CopyMonoA4),
                    CopyMonoOther = g.Sum(x => x.CopyMonoOther),
                    CopyColorA3 = g.Sum(x => x.CopyColorA3),
                    CopyColorA4 = g.Sum(x => x.CopyColorA4),
                    CopyColorOther = g.Sum(x => x.CopyColorOther),
                    ScanMonoA3 = g.Sum(x => x.ScanMonoA3),
                    ScanMonoA4 = g.Sum(x => x.ScanMonoA4),
                    ScanMonoOther = g.Sum(x => x.ScanMonoOther),
                    ScanColorA3 = g.Sum(x => x.ScanColorA3),
                    ScanColorA4 = g.Sum(x => x.ScanColorA4),
                    ScanColorOther = g.Sum(x => x.ScanColorOther),
                    FaxMonoA3 = g.Sum(x => x.FaxMonoA3),
                    FaxMonoA4 = g.Sum(x => x.FaxMonoA4),
                    FaxMonoOther = g.Sum(x => x.FaxMonoOther),
                    FaxColorA3 = g.Sum(x => x.FaxColorA3),
                    FaxColorA4 = g.Sum(x => x.FaxColorA4),
                    FaxColorOther = g.Sum(x => x.FaxColorOther),
                    PaperCost = g.Sum(x => x.PaperCost)
                }).ToList();
            }
            // Shortens hierarchical group names to their last two levels, in both the table and
            // the chart. For A\B\C\D, the part before the last backslash is A\B\C, whose last
            // level is C, so the result is C\D. A\B and \B stay unchanged, because no backslash is
            // found past index 0 where one is needed.
            if (ddlCharType.SelectedValue == "GroupSum")
            {
                foreach (var r in q)
                {
                    if (r.MainName.LastIndexOf("\\") > 0)
                    {
                        int index = r.MainName.LastIndexOf("\\");
                        int index2 = 0;
                        string substr = r.MainName.Substring(0, index);
                        string newstr = "";
                        if (substr.LastIndexOf("\\") > 0)
                        {
                            string sub = "";
                            if (substr.LastIndexOf("\\") > 0)
                            {
                                index2 = substr.LastIndexOf("\\");
                                newstr = substr.Substring(index2 + 1, substr.Length - index2 - 1);
                                sub = r.MainName.Substring(index + 1, r.MainName.Length - index - 1);
                                r.MainName = newstr + "\\" + sub;
                            }
                        }
                    }
                }
            }
            // Stores the rows for postbacks and export before binding. Binding fires RowDataBound,
            // which writes the header HTML to the session.
            curSummary = q;
            gvLogData.DataSource = q;
            gvLogData.DataBind();
            SetChartStyle();
        }

        /// <summary>
        /// Rebuilds the header as three HTML rows, writes the column totals into the footer, and
        /// formats the numeric cells by data kind. The header cells form one flat collection;
        /// closing tags embedded in some cell texts split them into rows when the HTML is rendered.
        /// </summary>
        protected void gvLogData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                var logtypes = (List<string>)this.ViewState["logtypes"];
                TableCellCollection cells = e.Row.Cells;
                // The header cells made from the column definitions are removed and replaced by
                // hand-built ones.
                cells.Clear();

                // The first row starts with a name column spanning three rows. It is labelled
                // group name for UserSum and GroupSum and project name otherwise; UserSum and
                // ProjectSum also get a user column.
                if (ddlCharType.SelectedValue == "UserSum" || ddlCharType.SelectedValue == "GroupSum")
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Report.Sum_GroupName, RowSpan = 3, CssClass = "string" });
                }
                else
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Report.Sum_ProjectName, RowSpan = 3, CssClass = "string" });
                }
                if (ddlCharType.SelectedValue == "UserSum" || ddlCharType.SelectedValue == "ProjectSum")
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Report.Sum_UserFullName, RowSpan = 3, CssClass = "string" });
                }
                // Each log type present gets one header of six columns: mono and color, each with
                // A3, A4 and Other. Types missing from logtypes get no header, matching the
                // columns hidden in gvLogData_DataBound.
                if (logtypes.Contains("P"))
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Common.LogType_P, ColumnSpan = 6 });
                }
                if (logtypes.Contains("C"))
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Common.LogType_C, ColumnSpan = 6 });
                }
                if (logtypes.Contains("S"))
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Common.LogType_S, ColumnSpan = 6 });
                }
                if (logtypes.Contains("F"))
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Common.LogType_F, ColumnSpan = 6 });
                }
                // The paper header appears only for cost data, just as column 26 is visible only
                // then.
                if (ddlDataType.SelectedValue == "cost")
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Report.Sum_Paper, RowSpan = 3 });
                }
                // The closing tags in this cell's text end the first header row and open the
                // second.
                cells.Add(new TableHeaderCell { Text = Resources.Report.Sum_Sum + "</th></tr><tr>", RowSpan = 3 });
                // The second row holds mono and color headers of three columns for each log type;
                // the last one closes the row and opens the third. With P and C present, this adds
                // four cells.
                for (int i = 0; i < logtypes.Count; i++)
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Common.Color_M, ColumnSpan = 3 });
                    cells.Add(new TableHeaderCell { Text = Resources.Common.Color_C + (i == logtypes.Count - 1 ? "</th></tr><tr>" : ""), ColumnSpan = 3 });
                }
                // The third row holds A3, A4 and Other for each type and color. Two types give
                // four triples, which is twelve cells.
                for (int i = 0; i < logtypes.Count * 2; i++)
                {
                    cells.Add(new TableHeaderCell { Text = "A3" });
                    cells.Add(new TableHeaderCell { Text = "A4" });
                    cells.Add(new TableHeaderCell { Text = "Other" });
                }
                // The rendered cells are joined into one header string and kept in
                // Session["headerStr"], which ExportSummary and ExportSummary2 pass on to
                // WebUtility.ExportReport.
                IEnumerator ie = cells.GetEnumerator();
                StringBuilder sb = new StringBuilder("<tr>");
                while (ie.MoveNext())
                {
                    sb.Append(WebUtility.GetControlInnerHtml((System.Web.UI.Control)ie.Current));
                }
                sb.Append("</tr>");
                Session["headerStr"] = sb.ToString();
            }
            // Totals every field over the bound list and writes the totals into cells 2 to 27 in
            // the fixed column order. This runs before the formatting block below, so the totals
            // are formatted too.
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // The footer is hidden for group summaries with subgroups, but the totals are
                // still computed.
                if (CheckMultipleGroups())
                {
                    e.Row.Visible = false;
                }
                // DataSource is the whole list bound by FillLogData or Page_Load, so the totals
                // cover all of its rows, not only the rows on the current grid page.
                List<SummaryTypeGrouped> lst = (List<SummaryTypeGrouped>)gvLogData.DataSource;
                SummaryTypeGrouped r = new SummaryTypeGrouped();
                foreach (var item in lst)
                {
                    r.PrintMonoA3 += item.PrintMonoA3;
                    r.PrintMonoA4 += item.PrintMonoA4;
                    r.PrintMonoOther += item.PrintMonoOther;
                    r.PrintColorA3 += item.PrintColorA3;
                    r.PrintColorA4 += item.PrintColorA4;
                    r.PrintColorOther += item.PrintColorOther;
                    r.CopyMonoA3 += item.CopyMonoA3;
                    r.CopyMonoA4 += item.CopyMonoA4;
                    r.CopyMonoOther += item.CopyMonoOther;
                    r.CopyColorA3 += item.CopyColorA3;
                    r.CopyColorA4 += item.CopyColorA4;
                    r.CopyColorOther += item.CopyColorOther;
                    r.ScanMonoA3 += item.ScanMonoA3;
                    r.ScanMonoA4 += item.ScanMonoA4;
                    r.ScanMonoOther += item.ScanMonoOther;
                    r.ScanColorA3 += item.ScanColorA3;
                    r.ScanColorA4 += item.ScanColorA4;
                    r.ScanColorOther += item.ScanColorOther;
                    r.FaxMonoA3 += item.FaxMonoA3;
                    r.FaxMonoA4 += item.FaxMonoA4;
                    r.FaxMonoOther += item.FaxMonoOther;
                    r.FaxColorA3 += item.FaxColorA3;
                    r.FaxColorA4 += item.FaxColorA4;
                    r.FaxColorOther += item.FaxColorOther;
                    r.PaperCost += item.PaperCost;
                }
                // For UserSum and ProjectSum, the label spans the name and user columns. Cell 1 is
                // hidden in every case, which for the group kinds matches the hidden column 1.
                e.Row.Cells[0].Text = Resources.Report.Sum_Sum;

                if (ddlCharType.SelectedValue == "UserSum" || ddlCharType.SelectedValue == "ProjectSum")
                {
                    e.Row.Cells[0].ColumnSpan = 2;
                }
                e.Row.Cells[1].Visible = false;
                e.Row.Cells[2].Text = r.PrintMonoA3.ToString();
                e.Row.Cells[3].Text = r.PrintMonoA4.ToString();
                e.Row.Cells[4].Text = r.PrintMonoOther.ToString();
                e.Row.Cells[5].Text = r.PrintColorA3.ToString();
                e.Row.Cells[6].Text = r.PrintColorA4.ToString();
                e.Row.Cells[7].Text = r.PrintColorOther.ToString();
                e.Row.Cells[8].Text = r.CopyMonoA3.ToString();
                e.Row.Cells[9].Text = r.CopyMonoA4.ToString();
                e.Row.Cells[10].Text = r.CopyMonoOther.ToString();
                e.Row.Cells[11].Text = r.CopyColorA3.ToString();
                e.Row.Cells[12].Text = r.CopyColorA4.ToString();
                e.Row.Cells[13].Text = r.CopyColorOther.ToString();
                e.Row.Cells[14].Text = r.ScanMonoA3.ToString();
                e.Row.Cells[15].Text = r.ScanMonoA4.ToString();
                e.Row.Cells[16].Text = r.ScanMonoOther.ToString();
                e.Row.Cells[17].Text = r.ScanColorA3.ToString();
                e.Row.Cells[18].Text = r.ScanColorA4.ToString();
                e.Row.Cells[19].Text = r.ScanColorOther.ToString();
                e.Row.Cells[20].Text = r.FaxMonoA3.ToString();
                e.Row.Cells[21].Text = r.FaxMonoA4.ToString();
                e.Row.Cells[22].Text = r.FaxMonoOther.ToString();
                e.Row.Cells[23].Text = r.FaxColorA3.ToString();
                e.Row.Cells[24].Text = r.FaxColorA4.ToString();
                e.Row.Cells[25].Text = r.FaxColorOther.ToString();
                e.Row.Cells[26].Text = r.PaperCost.ToString();
                // Total is read from the summed row instead of being added up here.
                e.Row.Cells[27].Text = r.Total.ToString();
            }
            // Cells 2 to 27 hold numbers as text. Page data is shown without decimals; cost data
            // is shown with three decimals, with zero shown as 0, so a cost of 1.5 becomes 1.500.
            // The format follows the current dropdown value.
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Footer)
            {
                if (ddlDataType.SelectedValue == "page")
                {
                    for (int i = 2; i <= 27; i++)
                    {
                        e.Row.Cells[i].Text = Convert.ToDecimal(e.Row.Cells[i].Text).ToString("F0");
                    }
                }
                else if (ddlDataType.SelectedValue == "cost")
                {
                    for (int i = 2; i <= 27; i++)
                    {
                        string str = Convert.ToDecimal(e.Row.Cells[i].Text).ToString("F3");
                        e.Row.Cells[i].Text = str == "0.000" ? "0" : str;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after all rows are bound. It shows each type's column block by logtypes and the
        /// paper column only for cost, merges equal adjacent names into one spanning cell, and
        /// hides the user column for grouped kinds.
        /// </summary>
        protected void gvLogData_DataBound(object sender, EventArgs e)
        {
            var logtypes = (List<string>)this.ViewState["logtypes"];
            // Columns 2 to 7, 8 to 13, 14 to 19 and 20 to 25 are the six cells of P, C, S and F.
            // This layout must match the footer indexes and the header spans.
            gvLogData.Columns[2].Visible = gvLogData.Columns[3].Visible = gvLogData.Columns[4].Visible = gvLogData.Columns[5].Visible = gvLogData.Columns[6].Visible = gvLogData.Columns[7].Visible = logtypes.Contains("P");
            gvLogData.Columns[8].Visible = gvLogData.Columns[9].Visible = gvLogData.Columns[10].Visible = gvLogData.Columns[11].Visible = gvLogData.Columns[12].Visible = gvLogData.Columns[13].Visible = logtypes.Contains("C");
            gvLogData.Columns[14].Visible = gvLogData.Columns[15].Visible = gvLogData.Columns[16].Visible = gvLogData.Columns[17].Visible = gvLogData.Columns[18].Visible = gvLogData.Columns[19].Visible = logtypes.Contains("S");
            gvLogData.Columns[20].Visible = gvLogData.Columns[21].Visible = gvLogData.Columns[22].Visible = gvLogData.Columns[23].Visible = gvLogData.Columns[24].Visible = gvLogData.Columns[25].Visible = logtypes.Contains("F");
            gvLogData.Columns[26].Visible = ddlDataType.SelectedValue == "cost";

            // Walks up from the last row, hiding a name cell equal to the one above and letting
            // the first row of a run span the run. For names X, X, Y: row 2 keeps span 1, row 1 is
            // hidden and the count becomes 2, and row 0 gets span 2. Only adjacent equal names
            // merge, so the row order from the query decides the grouping.
            int spanRow = 1;
            for (int l = gvLogData.Rows.Count - 1; l >= 0; l--)
            {
                if (l == 0)
                {
                    gvLogData.Rows[l].Cells[0].RowSpan = spanRow;
                    break;
                }
                if (gvLogData.Rows[l].Cells[0].Text == gvLogData.Rows[l - 1].Cells[0].Text)
                {
                    gvLogData.Rows[l].Cells[0].Visible = false;
                    spanRow++;
                }
                else
                {
                    gvLogData.Rows[l].Cells[0].RowSpan = spanRow;
                    spanRow = 1;
                }
            }
            if (ddlCharType.SelectedValue == "GroupSum" || ddlCharType.SelectedValue == "ProjectGroupSum")
            {
                gvLogData.Columns[1].Visible = false;
            }
        }

        /// <summary>
        /// Makes every column visible before each bind, so the hiding done in DataBound always
        /// starts from a full grid.
        /// </summary>
        protected void gvLogData_DataBinding(object sender, EventArgs e)
        {
            for (int i = 0; i < gvLogData.Columns.Count; i++)
            {
                gvLogData.Columns[i].Visible = true;
            }
        }

        /// <summary>
        /// Paging queries again from the current filter controls instead of rebinding the stored
        /// rows.
        /// </summary>
        protected void gvLogData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvLogData.PageIndex = e.NewPageIndex;
            FillLogData();
        }

        /// <summary>
        /// Runs a new query for the selected data kind. Both Fill methods also set all four panel
        /// divs, so their settings are the ones that remain.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (ddlDataType.SelectedValue == "summary")
            {
                div2.Visible = true;
                div1.Visible = false;
                FillLogData2();
            }
            else
            {
                div2.Visible = false;
                div1.Visible = true;
                FillLogData();
            }
        }

        /// <summary>
        /// Page_Load has already rebound the stored rows before this handler runs, which refreshes
        /// the header HTML used by the export.
        /// </summary>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            // The export is of the last query, whose data type is kept in the session.
            if (curDataType == "summary")
            {
                ExportSummary2();
            }
            else
            {
                ExportSummary();
            }
        }

        /// <summary>
        /// Exports curSummary with the header HTML saved by gvLogData_RowDataBound. If no header
        /// has been saved yet, it returns without exporting.
        /// </summary>
        private void ExportSummary()
        {
            var headerStr = (string)Session["headerStr"];
            if (headerStr == null)
            {
                return;
            }
            var logtypes = (List<string>)this.ViewState["logtypes"];
            // The name starts with ProjectSum for the project kinds and UserSum otherwise,
            // followed by the start, the end and the printer text without spaces. The last
            // argument of the export call is true for cost data and false for page data.
            string fileName = "UserSum_{0}_{1}_{2}.xls";
            if (curCharType == "ProjectSum" || curCharType == "ProjectGroupSum")
            {
                fileName = "ProjectSum_{0}_{1}_{2}.xls";
            }
            WebUtility.ExportReport(curSummary, string.Format(fileName, curStartDtime.ToString("yyyy-MM-dd HH:mm:ss"), curEndDtime.ToString("yyyy-MM-dd HH:mm:ss"), curSelectedPrinters.Replace(" ", string.Empty)), curStartDtime, curEndDtime, logtypes, headerStr,curDataType != "page");
        }

        /// <summary>
        /// 判断格式化的表头是否适合当前集计种类
        /// </summary>
        /// <param name="strFormatedHeader">格式化的表头字符串</param>
        /// <param name="curCharType">当前集计种类</param>
        /// <returns>true:适合当前集计种类; false:不适合当前集计种类</returns>
        private bool IsHeaderStrFitForCurCharType(string strFormatedHeader, string curCharType)
        {
            // Counts the string-class header cells that span three rows. It removes the first
            // match and looks for another: none gives false, exactly one gives true, and two or
            // more give false. A UserSum header has both a name cell and a user cell, so it gives
            // false; a GroupSum header has only the name cell, so it gives true.
            bool retVal = true;
            string strFormat = "<th class=\"string\" rowspan=\"3\">";
            if (strFormatedHeader.IndexOf(strFormat) != -1)
            {
                string str2 = strFormatedHeader.Remove(strFormatedHeader.IndexOf(strFormat), strFormat.Length);
                if (str2.IndexOf(strFormat) != -1)
                {
                    retVal = false;
                }
                else
                {
                    retVal = true;
                }
            }
            else
            {
                return false;
            }
            return retVal;
        }

        /// <summary>
        /// Works like ExportSummary but exports curSummary2 and passes no data kind flag.
        /// </summary>
        private void ExportSummary2()
        {
            var headerStr = (string)Session["headerStr"];
            if (headerStr == null)
            {
                return;
            }
            var logtypes = (List<string>)this.ViewState["logtypes"];
            string fileName = "UserSum_{0}_{1}_{2}.xls";
            if (curCharType == "ProjectSum" || curCharType == "ProjectGroupSum")
            {
                fileName = "ProjectSum_{0}_{1}_{2}.xls";
            }
            WebUtility.ExportReport(curSummary2, string.Format(fileName, curStartDtime.ToString("yyyy-MM-dd HH:mm:ss"), curEndDtime.ToString("yyyy-MM-dd HH:mm:ss"), curSelectedPrinters.Replace(" ", string.Empty)), curStartDtime, curEndDtime, logtypes, headerStr);
        }

        /// <summary>
        /// Runs the page and cost queries through GetSummaryTypeCountAndMoney and binds gvLogData2
        /// and chart2. Unlike FillLogData, it has no empty-group check and passes no checked
        /// groups.
        /// </summary>
        private void FillLogData2()
        {
            // Shows the summary grid and chart and hides the divs of the first grid and chart.
            div3.Visible = div4.Visible = true;
            div1.Visible = div2.Visible = false;
            // curDataType takes the dropdown value, which is summary on the paths from first load
            // and btnSubmit_Click.
            curDataType = ddlDataType.SelectedValue;
            var charType = curCharType = ddlCharType.SelectedValue;

            var status = new List<string>();
            for (int i = 0; i < chkStatus.Items.Count; i++)
            {
                if (chkStatus.Items[i].Selected)
                {
                    status.Add(chkStatus.Items[i].Value);
                }
            }
            curCheckedStatus = status;
            bool justOutput = chkJustOutput.Checked;
            DateTime startDtime = curStartDtime = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
            DateTime endDtime = curEndDtime = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);
            lblDate.Text = txtStart.Text + "--" + txtEnd.Text;
            curSelectedPrinters = ddlPrinters.SelectedItem.Text;
            List<string> logtypes;
            string filterStr = GetFilterByLoginUserName(Session["LoginUser"].ToString());
            PrintLogsBLL.GetFilterByProject(charType, ref filterStr);
            // GetSummaryTypeCountAndMoney fills logtypes and also stores it in ViewState before
            // this method binds the grid.
            var q = GetSummaryTypeCountAndMoney(startDtime, endDtime, charType, status, justOutput, out logtypes, filterStr);
            curSummary2 = q;
            gvLogData2.DataSource = q;
            gvLogData2.DataBind();
            SetChart2Style();
            return;
        }

        /// <summary>
        /// Queries the same range twice with the same filters, once for page counts and once for
        /// costs. It then joins row i of both results into one row holding the counts, per-type
        /// cost and page sums, and grand totals.
        /// </summary>
        private List<SummaryTypeCountAndMoney> GetSummaryTypeCountAndMoney(DateTime startDate, DateTime endDate, string charType, List<string> status, bool justOutput, out List<string> logtypes, string filterStr)
        {
            DateTime dtStart = startDate;
            DateTime dtEnd = endDate;
            string gt;
            // UserSum and GroupSum query by User and the other kinds by Project. GroupSum rows are
            // then merged below by MainName.
            if (!(new string[] { "UserSum", "GroupSum" }.Contains(charType)))
            {
                gt = "Project";
            }
            else
            {
                gt = "User";
            }
            // The group list and rights arguments are null and the admin flag is true, whatever
            // the current user's role.
            List<SummaryTypeGrouped> q = ReportBLL.GetTypedSummary(dtStart, dtEnd, gt, "page", status, justOutput, ddlPrinters.SelectedValue, out logtypes, filterStr, null, true, null);

            DateTime dtStart2 = startDate;
            DateTime dtEnd2 = endDate;
            string gt2;
            if (!(new string[] { "UserSum", "GroupSum" }.Contains(charType)))
            {
                gt2 = "Project";
            }
            else
            {
                gt2 = "User";
            }
            // This second call overwrites logtypes from the first, so the value stored below comes
            // from the cost query.
            List<SummaryTypeGrouped> q2 = ReportBLL.GetTypedSummary(dtStart2, dtEnd2, gt2, "cost", status, justOutput, ddlPrinters.SelectedValue, out logtypes, filterStr, null, true, null);

            this.ViewState["logtypes"] = logtypes;
            // The join below matches rows by index, so q2 must have a row for every index of q, in
            // the same order. Merging both lists the same way keeps that true when the two queries
            // return names in the same order.
            if (charType != "UserSum" && charType != "ProjectSum")
            {
                q = q.GroupBy(p => p.MainName).Select(g => new SummaryTypeGrouped()
                {
                    MainName = g.Key,
                    PrintMonoA3 = g.Sum(x => x.PrintMonoA3),
                    PrintMonoA4 = g.Sum(x => x.PrintMonoA4),
                    PrintMonoOther = g.Sum(x => x.PrintMonoOther),
                    PrintColorA3 = g.Sum(x => x.PrintColorA3),
                    PrintColorA4 = g.Sum(x => x.PrintColorA4),
                    PrintColorOther = g.Sum(x => x.PrintColorOther),
                    CopyMonoA3 = g.Sum(x => x.CopyMonoA3),
                    CopyMonoA4 = g.Sum(x => x.CopyMonoA4),
                    CopyMonoOther = g.Sum(x => x.CopyMonoOther),
                    CopyColorA3 = g.Sum(x => x.CopyColorA3),
                    CopyColorA4 = g.Sum(x => x.CopyColorA4),
                    CopyColorOther = g.Sum(x => x.CopyColorOther),
                    ScanMonoA3 = g.Sum(x => x.ScanMonoA3),
                    ScanMonoA4 = g.Sum(x => x.ScanMonoA4),
                    ScanMonoOther = g.Sum(x => x.ScanMonoOther),
                    ScanColorA3 = g.Sum(x => x.ScanColorA3),
                    ScanColorA4 = g.Sum(x => x.ScanColorA4),
                    ScanColorOther = g.Sum(x => x.ScanColorOther),
                    FaxMonoA3 = g.Sum(x => x.FaxMonoA3),
                    FaxMonoA4 = g.Sum(x => x.FaxMonoA4),
                    FaxMonoOther = g.Sum(x => x.FaxMonoOther),
                    FaxColorA3 = g.Sum(x => x.FaxColorA3),
                    FaxColorA4 = g.Sum(x => x.FaxColorA4),
                    FaxColorOther = g.Sum(x => x.FaxColorOther),
                    PaperCost = g.Sum(x => x.PaperCost),

                }).ToList();

                q2 = q2.GroupBy(p => p.MainName).Select(g => new SummaryTypeGrouped()
                {
                    MainName = g.Key,
                    PrintMonoA3 = g.Sum(x => x.PrintMonoA3),
                    PrintMonoA4 = g.Sum(x => x.PrintMonoA4),
                    PrintMonoOther = g.Sum(x => x.PrintMonoOther),
                    PrintColorA3 = g.Sum(x => x.PrintColorA3),
                    PrintColorA4 = g.Sum(x => x.PrintColorA4),
                    PrintColorOther = g.Sum(x => x.PrintColorOther),
                    CopyMonoA3 = g.Sum(x => x.CopyMonoA3),
                    CopyMonoA4 = g.Sum(x => x.CopyMonoA4),
                    CopyMonoOther = g.Sum(x => x.CopyMonoOther),
                    CopyColorA3 = g.Sum(x => x.CopyColorA3),
                    CopyColorA4 = g.Sum(x => x.CopyColorA4),
                    CopyColorOther = g.Sum(x => x.CopyColorOther),
                    ScanMonoA3 = g.Sum(x => x.ScanMonoA3),
                    ScanMonoA4 = g.Sum(x => x.ScanMonoA4),
                    ScanMonoOther = g.Sum(x => x.ScanMonoOther),
                    ScanColorA3 = g.Sum(x => x.ScanColorA3),
                    ScanColorA4 = g.Sum(x => x.ScanColorA4),
                    ScanColorOther = g.Sum(x => x.ScanColorOther),
                    FaxMonoA3 = g.Sum(x => x.FaxMonoA3),
                    FaxMonoA4 = g.Sum(x => x.FaxMonoA4),
                    FaxMonoOther = g.Sum(x => x.FaxMonoOther),
                    FaxColorA3 = g.Sum(x => x.FaxColorA3),
                    FaxColorA4 = g.Sum(x => x.FaxColorA4),
                    FaxColorOther = g.Sum(x => x.FaxColorOther),
                    PaperCost = g.Sum(x => x.PaperCost),

                }).ToList();


            }


            var summaryTypeCountAndMoney = new List<SummaryTypeCountAndMoney>();
            // Page sums with the option on: A3 5, A4 10 and Other 1 give 21, and 16 with it off.
            // Cost sums add the three cost values as they are.
            bool IsA3two = OptionBLL.IsLargePaper("A3");//每一张A3纸都集计为2张
            for (int i = 0; i < q.Count; i++)
            {
                var r = new SummaryTypeCountAndMoney();
                r.MainName = q[i].MainName;
                r.SubName = q[i].SubName;
                // SummaryTime is the raw text of the two date boxes at query time, without the
                // times.
                r.SummaryTime = this.txtStart.Text + "~" + this.txtEnd.Text;
                r.PrintMonoA3 = q[i].PrintMonoA3;
                r.PrintMonoA4 = q[i].PrintMonoA4;
                r.PrintMonoOther = q[i].PrintMonoOther;
                r.PrintMonoMoneySummary = q2[i].PrintMonoA3 + q2[i].PrintMonoA4 + q2[i].PrintMonoOther;
                r.PrintMonoCountSummary = (IsA3two == true ? 2 * q[i].PrintMonoA3 : q[i].PrintMonoA3) + q[i].PrintMonoA4 + q[i].PrintMonoOther;
                r.PrintColorA3 = q[i].PrintColorA3;
                r.PrintColorA4 = q[i].PrintColorA4;
                r.PrintColorOther = q[i].PrintColorOther;
                r.PrintColorMoneySummary = q2[i].PrintColorA3 + q2[i].PrintColorA4 + q2[i].PrintColorOther;
                r.PrintColorCountSummary = (IsA3two == true ? 2 * q[i].PrintColorA3 : q[i].PrintColorA3) + q[i].PrintColorA4 + q[i].PrintColorOther;
                r.CopyMonoA3 = q[i].CopyMonoA3;
                r.CopyMonoA4 = q[i].CopyMonoA4;
                r.CopyMonoOther = q[i].CopyMonoOther;
                r.CopyMonoMoneySummary = q2[i].CopyMonoA3 + q2[i].CopyMonoA4 + q2[i].CopyMonoOther;
                r.CopyMonoCountSummary = (IsA3two == true ? 2 * q[i].CopyMonoA3 : q[i].CopyMonoA3) + q[i].CopyMonoA4 + q[i].CopyMonoOther;
                r.CopyColorA3 = q[i].CopyColorA3;
                r.CopyColorA4 = q[i].CopyColorA4;
                r.CopyColorOther = q[i].CopyColorOther;
                r.CopyColorMoneySummary = q2[i].CopyColorA3 + q2[i].CopyColorA4 + q2[i].CopyColorOther;
                r.CopyColorCountSummary = (IsA3two == true ? 2 * q[i].CopyColorA3 : q[i].CopyColorA3) + q[i].CopyColorA4 + q[i].CopyColorOther;
                r.ScanMonoA3 = q[i].ScanMonoA3;
                r.ScanMonoA4 = q[i].ScanMonoA4;
                r.ScanMonoOther = q[i].ScanMonoOther;
                r.ScanMonoMoneySummary = q2[i].ScanMonoA3 + q2[i].ScanMonoA4 + q2[i].ScanMonoOther;
                r.ScanMonoCountSummary = (IsA3two == true ? 2 * q[i].ScanMonoA3 : q[i].ScanMonoA3) + q[i].ScanMonoA4 + q[i].ScanMonoOther;
                r.ScanColorA3 = q[i].ScanColorA3;
                r.ScanColorA4 = q[i].ScanColorA4;
                r.ScanColorOther = q[i].ScanColorOther;
                r.ScanColorMoneySummary = q2[i].ScanColorA3 + q2[i].ScanColorA4 + q2[i].ScanColorOther;
                r.ScanColorCountSummary = (IsA3two == true ? 2 * q[i].ScanColorA3 : q[i].ScanColorA3) + q[i].ScanColorA4 + q[i].ScanColorOther;
                r.FaxMonoA3 = q[i].FaxMonoA3;
                r.FaxMonoA4 = q[i].FaxMonoA4;
                r.FaxMonoOther = q[i].FaxMonoOther;
                r.FaxMonoMoneySummary = q2[i].FaxMonoA3 + q2[i].FaxMonoA4 + q2[i].FaxMonoOther;
                r.FaxMonoCountSummary = (IsA3two == true ? 2 * q[i].FaxMonoA3 : q[i].FaxMonoA3) + q[i].FaxMonoA4 + q[i].FaxMonoOther;
                r.FaxColorA3 = q[i].FaxColorA3;
                r.FaxColorA4 = q[i].FaxColorA4;
                r.FaxColorOther = q[i].FaxColorOther;
                r.FaxColorMoneySummary = q2[i].FaxColorA3 + q2[i].FaxColorA4 + q2[i].FaxColorOther;
                r.FaxColorCountSummary = (IsA3two == true ? 2 * q[i].FaxColorA3 : q[i].FaxColorA3) + q[i].FaxColorA4 + q[i].FaxColorOther;
                // MoneyTotal adds the 24 cost fields and the paper cost of the cost row.
                // CountTotal adds the eight page sums with the same A3 doubling and has no paper
                // term.
                r.PaperCostSummary = q2[i].PaperCost;
                r.MoneyTotal = q2[i].PrintMonoA3 + q2[i].PrintMonoA4 + q2[i].PrintMonoOther +
                              q2[i].PrintColorA3 + q2[i].PrintColorA4 + q2[i].PrintColorOther +
                              q2[i].CopyMonoA3 + q2[i].CopyMonoA4 + q2[i].CopyMonoOther +
                              q2[i].CopyColorA3 + q2[i].CopyColorA4 + q2[i].CopyColorOther +
                              q2[i].ScanMonoA3 + q2[i].ScanMonoA4 + q2[i].ScanMonoOther +
                              q2[i].ScanColorA3 + q2[i].ScanColorA4 + q2[i].ScanColorOther +
                              q2[i].FaxMonoA3 + q2[i].FaxMonoA4 + q2[i].FaxMonoOther +
                              q2[i].FaxColorA3 + q2[i].FaxColorA4 + q2[i].FaxColorOther +
                              q2[i].PaperCost;
                r.CountTotal = (IsA3two == true ? 2 * q[i].PrintMonoA3 : q[i].PrintMonoA3) + q[i].PrintMonoA4 + q[i].PrintMonoOther +
                              (IsA3two == true ? 2 * q[i].PrintColorA3 : q[i].PrintColorA3) + q[i].PrintColorA4 + q[i].PrintColorOther +
                              (IsA3two == true ? 2 * q[i].CopyMonoA3 : q[i].CopyMonoA3) + q[i].CopyMonoA4 + q[i].CopyMonoOther +
                              (IsA3two == true ? 2 * q[i].CopyColorA3 : q[i].CopyColorA3) + q[i].CopyColorA4 + q[i].CopyColorOther +
                              (IsA3two == true ? 2 * q[i].ScanMonoA3 : q[i].ScanMonoA3) + q[i].ScanMonoA4 + q[i].ScanMonoOther +
                              (IsA3two == true ? 2 * q[i].ScanColorA3 : q[i].ScanColorA3) + q[i].ScanColorA4 + q[i].ScanColorOther +
                              (IsA3two == true ? 2 * q[i].FaxMonoA3 : q[i].FaxMonoA3) + q[i].FaxMonoA4 + q[i].FaxMonoOther +
                              (IsA3two == true ? 2 * q[i].FaxColorA3 : q[i].FaxColorA3) + q[i].FaxColorA4 + q[i].FaxColorOther;
                summaryTypeCountAndMoney.Add(r);
            }
            return summaryTypeCountAndMoney;
        }

        /// <summary>
        /// Plays the same role as gvLogData_DataBound for the wider layout. Each log type has ten
        /// columns: 2 to 11 for P, 12 to 21 for C, 22 to 31 for S and 32 to 41 for F. The paper
        /// column is always shown.
        /// </summary>
        protected void gvLogData2_DataBound(object sender, EventArgs e)
        {
            var logtypes = (List<string>)this.ViewState["logtypes"];
            gvLogData2.Columns[2].Visible = gvLogData2.Columns[3].Visible = gvLogData2.Columns[4].Visible =
                gvLogData2.Columns[5].Visible = gvLogData2.Columns[6].Visible = gvLogData2.Columns[7].Visible =
                gvLogData2.Columns[8].Visible = gvLogData2.Columns[9].Visible = gvLogData2.Columns[10].Visible =
                gvLogData2.Columns[11].Visible = logtypes.Contains("P");
            gvLogData2.Columns[12].Visible = gvLogData2.Columns[13].Visible = gvLogData2.Columns[14].Visible =
                gvLogData2.Columns[15].Visible = gvLogData2.Columns[16].Visible = gvLogData2.Columns[17].Visible =
                gvLogData2.Columns[18].Visible = gvLogData2.Columns[19].Visible = gvLogData2.Columns[20].Visible =
                gvLogData2.Columns[21].Visible = logtypes.Contains("C");
            gvLogData2.Columns[22].Visible = gvLogData2.Columns[23].Visible = gvLogData2.Columns[24].Visible =
                gvLogData2.Columns[25].Visible = gvLogData2.Columns[26].Visible = gvLogData2.Columns[27].Visible =
                gvLogData2.Columns[28].Visible = gvLogData2.Columns[29].Visible = gvLogData2.Columns[30].Visible =
                gvLogData2.Columns[31].Visible = logtypes.Contains("S");
            gvLogData2.Columns[32].Visible = gvLogData2.Columns[33].Visible = gvLogData2.Columns[34].Visible =
                gvLogData2.Columns[35].Visible = gvLogData2.Columns[36].Visible = gvLogData2.Columns[37].Visible =
                gvLogData2.Columns[38].Visible = gvLogData2.Columns[39].Visible = gvLogData2.Columns[40].Visible =
                gvLogData2.Columns[41].Visible = logtypes.Contains("F");

            // Merges equal adjacent names in the same way as gvLogData_DataBound.
            int spanRow = 1;
            for (int l = gvLogData2.Rows.Count - 1; l >= 0; l--)
            {
                if (l == 0)
                {
                    gvLogData2.Rows[l].Cells[0].RowSpan = spanRow;
                    break;
                }
                if (gvLogData2.Rows[l].Cells[0].Text == gvLogData2.Rows[l - 1].Cells[0].Text)
                {
                    gvLogData2.Rows[l].Cells[0].Visible = false;
                    spanRow++;
                }
                else
                {
                    gvLogData2.Rows[l].Cells[0].RowSpan = spanRow;
                    spanRow = 1;
                }
            }
            if (ddlCharType.SelectedValue == "GroupSum" || ddlCharType.SelectedValue == "ProjectGroupSum")
            {
                gvLogData2.Columns[1].Visible = false;
            }
        }

        /// <summary>
        /// Resets all columns to visible before each bind, as is done for gvLogData.
        /// </summary>
        protected void gvLogData2_DataBinding(object sender, EventArgs e)
        {
            for (int i = 0; i < gvLogData2.Columns.Count; i++)
            {
                gvLogData2.Columns[i].Visible = true;
            }
        }

        /// <summary>
        /// Builds the same three-row header as gvLogData, but with ten columns per log type and
        /// five per color: A3, A4, Other, cost sum and page sum. The paper column is always
        /// present, and the header HTML is saved for ExportSummary2.
        /// </summary>
        protected void gvLogData2_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                var logtypes = (List<string>)this.ViewState["logtypes"];
                TableCellCollection cells = e.Row.Cells;
                cells.Clear();

                if (ddlCharType.SelectedValue == "UserSum" || ddlCharType.SelectedValue == "GroupSum")
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Report.Sum_GroupName, RowSpan = 3, CssClass = "string" });
                }
                else
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Report.Sum_ProjectName, RowSpan = 3, CssClass = "string" });
                }
                if (ddlCharType.SelectedValue == "UserSum" || ddlCharType.SelectedValue == "ProjectSum")
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Report.Sum_UserFullName, RowSpan = 3, CssClass = "string" });
                }
                if (logtypes.Contains("P"))
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Common.LogType_P, ColumnSpan = 10 });
                }
                if (logtypes.Contains("C"))
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Common.LogType_C, ColumnSpan = 10 });
                }
                if (logtypes.Contains("S"))
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Common.LogType_S, ColumnSpan = 10 });
                }
                if (logtypes.Contains("F"))
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Common.LogType_F, ColumnSpan = 10 });
                }
                // The paper and sum headers come next; the sum cell's text closes the first header
                // row.
                cells.Add(new TableHeaderCell { Text = Resources.Report.Sum_Paper, RowSpan = 3 });
                cells.Add(new TableHeaderCell { Text = Resources.Report.Sum_Sum + "</th></tr><tr>", RowSpan = 3 });
                for (int i = 0; i < logtypes.Count; i++)
                {
                    cells.Add(new TableHeaderCell { Text = Resources.Common.Color_M, ColumnSpan = 5 });
                    cells.Add(new TableHeaderCell { Text = Resources.Common.Color_C + (i == logtypes.Count - 1 ? "</th></tr><tr>" : ""), ColumnSpan = 5 });
                }
                // Each type has two colors with five headers each, so P and C together give twenty
                // cells.
                for (int i = 0; i < logtypes.Count * 2; i++)
                {
                    cells.Add(new TableHeaderCell { Text = "A3" });
                    cells.Add(new TableHeaderCell { Text = "A4" });
                    cells.Add(new TableHeaderCell { Text = "Other" });
                    cells.Add(new TableHeaderCell { Text = "Total cost" });
                    cells.Add(new TableHeaderCell { Text = "Total pages" });
                }
                IEnumerator ie = cells.GetEnumerator();
                StringBuilder sb = new StringBuilder("<tr>");
                while (ie.MoveNext())
                {
                    sb.Append(WebUtility.GetControlInnerHtml((System.Web.UI.Control)ie.Current));
                }
                sb.Append("</tr>");
                Session["headerStr"] = sb.ToString();
            }

            // Cells 2 to 42 are rounded to whole numbers only when the stored data kind is page.
            // This runs before the footer totals are written, so the totals keep their default
            // formatting.
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Footer)
            {
                if (curDataType == "page")
                {
                    for (int i = 2; i <= 42; i++)
                    {
                        e.Row.Cells[i].Text = Convert.ToDecimal(e.Row.Cells[i].Text).ToString("F0");
                    }
                }
            }
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // Totals every field over the bound list, including CountTotal. Counts and sums go
                // into cells 2 to 41, paper cost into cell 42 and MoneyTotal into cell 43.
                List<SummaryTypeCountAndMoney> lst = (List<SummaryTypeCountAndMoney>)gvLogData2.DataSource;
                SummaryTypeCountAndMoney r = new SummaryTypeCountAndMoney();
                foreach (var item in lst)
                {
                    r.PrintMonoA3 += item.PrintMonoA3;
                    r.PrintMonoA4 += item.PrintMonoA4;
                    r.PrintMonoOther += item.PrintMonoOther;
                    r.PrintMonoCountSummary += item.PrintMonoCountSummary;
                    r.PrintMonoMoneySummary += item.PrintMonoMoneySummary;
                    r.PrintColorA3 += item.PrintColorA3;
                    r.PrintColorA4 += item.PrintColorA4;
                    r.PrintColorOther += item.PrintColorOther;
                    r.PrintColorCountSummary += item.PrintColorCountSummary;
                    r.PrintColorMoneySummary += item.PrintColorMoneySummary;
                    r.CopyMonoA3 += item.CopyMonoA3;
                    r.CopyMonoA4 += item.CopyMonoA4;
                    r.CopyMonoOther += item.CopyMonoOther;
                    r.CopyMonoCountSummary += item.CopyMonoCountSummary;
                    r.CopyMonoMoneySummary += item.CopyMonoMoneySummary;
                    r.CopyColorA3 += item.CopyColorA3;
                    r.CopyColorA4 += item.CopyColorA4;
                    r.CopyColorOther += item.CopyColorOther;
                    r.CopyColorCountSummary += item.CopyColorCountSummary;
                    r.CopyColorMoneySummary += item.CopyColorMoneySummary;
                    r.ScanMonoA3 += item.ScanMonoA3;
                    r.ScanMonoA4 += item.ScanMonoA4;
                    r.ScanMonoOther += item.ScanMonoOther;
                    r.ScanMonoCountSummary += item.ScanMonoCountSummary;
                    r.ScanMonoMoneySummary += item.ScanMonoMoneySummary;
                    r.ScanColorA3 += item.ScanColorA3;
                    r.ScanColorA4 += item.ScanColorA4;
                    r.ScanColorOther += item.ScanColorOther;
                    r.ScanColorCountSummary += item.ScanColorCountSummary;
                    r.ScanColorMoneySummary += item.ScanColorMoneySummary;
                    r.FaxMonoA3 += item.FaxMonoA3;
                    r.FaxMonoA4 += item.FaxMonoA4;
                    r.FaxMonoOther += item.FaxMonoOther;
                    r.FaxMonoCountSummary += item.FaxMonoCountSummary;
                    r.FaxMonoMoneySummary += item.FaxMonoMoneySummary;
                    r.FaxColorA3 += item.FaxColorA3;
                    r.FaxColorA4 += item.FaxColorA4;
                    r.FaxColorOther += item.FaxColorOther;
                    r.FaxColorCountSummary += item.FaxColorCountSummary;
                    r.FaxColorMoneySummary += item.FaxColorMoneySummary;
                    r.PaperCostSummary += item.PaperCostSummary;
                    r.CountTotal += item.CountTotal;
                    r.MoneyTotal += item.MoneyTotal;
                }
                e.Row.Cells[0].Text = Resources.Report.Sum_Sum;

                // As in the first grid, the label spans two columns for UserSum and ProjectSum,
                // and cell 1 is hidden.
                if (ddlCharType.SelectedValue == "UserSum" || ddlCharType.SelectedValue == "ProjectSum")
                {
                    e.Row.Cells[0].ColumnSpan = 2;
                }
                e.Row.Cells[1].Visible = false;
                e.Row.Cells[2].Text = r.PrintMonoA3.ToString();
                e.Row.Cells[3].Text = r.PrintMonoA4.ToString();
                e.Row.Cells[4].Text = r.PrintMonoOther.ToString();
                e.Row.Cells[5].Text = r.PrintMonoMoneySummary.ToString();
                e.Row.Cells[6].Text = r.PrintMonoCountSummary.ToString();
                e.Row.Cells[7].Text = r.PrintColorA3.ToString();
                e.Row.Cells[8].Text = r.PrintColorA4.ToString();
                e.Row.Cells[9].Text = r.PrintColorOther.ToString();
                e.Row.Cells[10].Text = r.PrintColorMoneySummary.ToString();
                e.Row.Cells[11].Text = r.PrintColorCountSummary.ToString();
                e.Row.Cells[12].Text = r.CopyMonoA3.ToString();
                e.Row.Cells[13].Text = r.CopyMonoA4.ToString();
                e.Row.Cells[14].Text = r.CopyMonoOther.ToString();
                e.Row.Cells[15].Text = r.CopyMonoMoneySummary.ToString();
                e.Row.Cells[16].Text = r.CopyMonoCountSummary.ToString();
                e.Row.Cells[17].Text = r.CopyColorA3.ToString();
                e.Row.Cells[18].Text = r.CopyColorA4.ToString();
                e.Row.Cells[19].Text = r.CopyColorOther.ToString();
                e.Row.Cells[20].Text = r.CopyColorMoneySummary.ToString();
                e.Row.Cells[21].Text = r.CopyColorCountSummary.ToString();
                e.Row.Cells[22].Text = r.ScanMonoA3.ToString();
                e.Row.Cells[23].Text = r.ScanMonoA4.ToString();
                e.Row.Cells[24].Text = r.ScanMonoOther.ToString();
                e.Row.Cells[25].Text = r.ScanMonoMoneySummary.ToString();
                e.Row.Cells[26].Text = r.ScanMonoCountSummary.ToString();
                e.Row.Cells[27].Text = r.ScanColorA3.ToString();
                e.Row.Cells[28].Text = r.ScanColorA4.ToString();
                e.Row.Cells[29].Text = r.ScanColorOther.ToString();
                e.Row.Cells[30].Text = r.ScanColorMoneySummary.ToString();
                e.Row.Cells[31].Text = r.ScanColorCountSummary.ToString();
                e.Row.Cells[32].Text = r.FaxMonoA3.ToString();
                e.Row.Cells[33].Text = r.FaxMonoA4.ToString();
                e.Row.Cells[34].Text = r.FaxMonoOther.ToString();
                e.Row.Cells[35].Text = r.FaxMonoMoneySummary.ToString();
                e.Row.Cells[36].Text = r.FaxMonoCountSummary.ToString();
                e.Row.Cells[37].Text = r.FaxColorA3.ToString();
                e.Row.Cells[38].Text = r.FaxColorA4.ToString();
                e.Row.Cells[39].Text = r.FaxColorOther.ToString();
                e.Row.Cells[40].Text = r.FaxColorMoneySummary.ToString();
                e.Row.Cells[41].Text = r.FaxColorCountSummary.ToString();
                e.Row.Cells[42].Text = r.PaperCostSummary.ToString();
                e.Row.Cells[43].Text = r.MoneyTotal.ToString();
            }

        }

        /// <summary>
        /// Paging reruns the summary query from the current filter controls.
        /// </summary>
        protected void gvLogData2_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvLogData2.PageIndex = e.NewPageIndex;
            FillLogData2();
        }

        /// <summary>
        /// Changing the summary kind only shows or hides and refills the group controls; it runs no
        /// query.
        /// </summary>
        protected void ddlCharType_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindCheckBoxContainSubSector();
        }

        /// <summary>
        /// Hides the sub-group checkbox, the label and the tree first. The checkbox is then shown
        /// only when multiple groups are enabled and GroupSum is selected; for GroupSum the label
        /// and tree are shown and the tree is refilled.
        /// </summary>
        private void BindCheckBoxContainSubSector()
        {
            chkIsAdvGroup.Visible = false;
            LblSelectGroup.Visible = false;
            ddlGroups.Visible = false;
            if (OptionBLL.EnableMultipleGroup() && ddlCharType.SelectedValue == "GroupSum")
            {
                chkIsAdvGroup.Visible = true;
            }

            if (ddlCharType.SelectedValue == "GroupSum")
            {
                LblSelectGroup.Visible = true;
                ddlGroups.Visible = true;
                BindDepartmentTree(true);
            }
            else
            {
                LblSelectGroup.Visible = false;
                ddlGroups.Visible = false;
            }
        }

        /// <summary>
        /// With false, it only hides the label and tree. With true, it clears the tree, attaches
        /// the client click handlers, loads the groups the user may view and builds the tree from
        /// them.
        /// </summary>
        private void BindDepartmentTree(bool blnFlag)
        {

            if (!blnFlag)
            {
                LblSelectGroup.Visible = false;
                ddlGroups.Visible = false;
                return;
            }

            ddlGroups.ClearNode();

            // CheckEvent and MakeResizable are client script functions that must be defined on the
            // page or its master.
            ddlGroups.TreeviewLoaded.Attributes.Add("onclick", "CheckEvent(event)");
            ddlGroups.TreeviewShowDiv.Attributes.Add("onclick", "MakeResizable(event)");
            List<GroupsEntity> lstgroup = new List<GroupsEntity>();
            //条件Filter
            List<Param> filter = new List<Param>();
            //Filter Group
            if (!IsSysAdmin)
            {
                // Non-administrators are limited to RightsInfo.GroupView. One ID gives an equality
                // filter, several IDs give an IN list, and a null or empty list gives the value
                // -1. IDs 3, 7 and 9 build the text (3,7,9) with a trailing space.
                List<int> templstGroup = RightsInfo.GroupView;

                if (templstGroup != null && templstGroup.Count() == 1)
                {
                    filter.Add(new Param { Name = "GroupID", Value = templstGroup[0] });
                }
                else if (templstGroup != null && templstGroup.Count() > 1)
                {
                    StringBuilder sb_groupid = new StringBuilder("(");
                    templstGroup.ToList().ForEach(q => sb_groupid.Append("").Append(q).Append(","));
                    sb_groupid.Remove(sb_groupid.Length - 1, 1);
                    sb_groupid.Append(") ");
                    filter.Add(new Param()
                    {
                        Name = "GroupID",
                        Value = sb_groupid,
                        Type = "IN"
                    });
                }
                else
                {
                    filter.Add(new Param { Name = "GroupID", Value = -1 });
                }
            }
            lstgroup = GroupsBLL.GetGroupsByFilter(filter,0);

            if (!IsSysAdmin)
            {
                // For a restricted user, the group with the lowest Uda03 is passed as the root ID,
                // and the groups are passed in GroupID order. With no groups, the tree stays
                // empty.
                if (lstgroup.Count > 0)
                {
                    var minlevelGrp = lstgroup.OrderBy(q => q.Uda03).FirstOrDefault();
                    ddlGroups.GeneratePartGroupTreeRoleRights(lstgroup.OrderBy(p => p.GroupID).ToList(), null,
                                                              minlevelGrp.GroupID);
                }
            }
            else
            {
                // Administrators get every group returned by the unfiltered query; an empty result
                // leaves the tree empty.
                if (lstgroup.Count > 0)
                {
                    ddlGroups.AddGroupTreeNodes(lstgroup, null, 0);
                }
            }
        }

        /// <summary>
        /// Returns true only for GroupSum with the sub-group checkbox both visible and checked, and
        /// the checkbox is visible only when multiple groups are enabled. A true result selects the
        /// GroupWithSubGroup key and hides the first grid's footer.
        /// </summary>
        private bool CheckMultipleGroups()
        {
            if (ddlCharType.SelectedItem.Value == "GroupSum" && chkIsAdvGroup.Visible && chkIsAdvGroup.Checked)
            {
                return true;
            }
            return false;
        }
    }
}
