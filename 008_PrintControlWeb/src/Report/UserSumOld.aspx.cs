/*
 * Builds a usage report of print, copy, scan and fax counts or costs over a date range, grouped
 * per user, per group or per project, and shows it as a grid with a chart and an Excel export. One
 * path (FillLogData → gvLogData, chart) shows one value kind per log type. The "summary" path
 * (FillLogData2 → GetSummaryTypeCountAndMoney → gvLogData2, chart2) runs a page query and a cost
 * query and merges them into count-and-money rows. The last query's results and inputs live in
 * session-backed properties, so postbacks rebind without querying again and the export repeats the
 * last query. The log types found by the query are kept in ViewState. They decide which header
 * cells are built in RowDataBound and which columns DataBound keeps visible; the header HTML is
 * also saved to the session for the export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using PrintControl.Business;
using System.Web.UI.HtmlControls;
using System.Configuration;
using PrintControl.Common;
using PrintControl.Web.Common;
using PrintControl.Common.DataStructure;
using AjaxControlToolkit;

namespace PrintControl.Web.Report
{
    public partial class UserSumOld : PrintControl.Web.Common.BasePage
    {
        /// <summary>
        /// These properties are static, but each one reads and writes HttpContext.Current.Session,
        /// so every value belongs to the current user's session. They only work during a request
        /// that has session state. curSummary holds the rows last bound to gvLogData and feeds the
        /// postback rebind, the chart and the export.
        /// </summary>
        private static List<SummaryTypeGrouped> curSummary
        {
            get { return GetSessionValue("UserSumOld.curSummary", new List<SummaryTypeGrouped>()); }
            set { HttpContext.Current.Session["UserSumOld.curSummary"] = value; }
        }
        /// <summary>
        /// Holds the rows last bound to gvLogData2, the merged count-and-money view. It is read
        /// back on postbacks whenever curDataType is "summary".
        /// </summary>
        private static List<SummaryTypeCountAndMoney> curSummary2
        {
            get { return GetSessionValue("UserSumOld.curSummary2", new List<SummaryTypeCountAndMoney>()); }
            set { HttpContext.Current.Session["UserSumOld.curSummary2"] = value; }
        }
        /// <summary>
        /// Holds the chart type value from the last query. It decides the chart's X member and the
        /// export file prefix. When nothing is stored yet it reads as "ProjectSum".
        /// </summary>
        private static string curCharType
        {
            get { return GetSessionValue("UserSumOld.curCharType", "ProjectSum"); }
            set { HttpContext.Current.Session["UserSumOld.curCharType"] = value; }
        }
        /// <summary>
        /// Holds the data type value of the last query ("page", "cost" or "summary"). Page_Load and
        /// btnExport_Click use it to pick which grid and which export to run. It reads "page" when
        /// unset.
        /// </summary>
        private static string curDataType
        {
            get { return GetSessionValue("UserSumOld.curDataType", "page"); }
            set { HttpContext.Current.Session["UserSumOld.curDataType"] = value; }
        }
        /// <summary>
        /// Stores the status values selected in chkStatus for the last query. Nothing in this class
        /// reads the value back.
        /// </summary>
        private static List<string> curCheckedStatus
        {
            get { return GetSessionValue("UserSumOld.curCheckedStatus", new List<string>()); }
            set { HttpContext.Current.Session["UserSumOld.curCheckedStatus"] = value; }
        }
        /// <summary>
        /// When unset, this reads DateTime.Now, and it is worked out again on every read because
        /// the default is never written back. So two reads before any query can differ.
        /// </summary>
        private static DateTime curStartDtime
        {
            get { return GetSessionValue("UserSumOld.curStartDtime", DateTime.Now); }
            set { HttpContext.Current.Session["UserSumOld.curStartDtime"] = value; }
        }
        private static DateTime curEndDtime
        {
            get { return GetSessionValue("UserSumOld.curEndDtime", DateTime.Now); }
            set { HttpContext.Current.Session["UserSumOld.curEndDtime"] = value; }
        }
        /// <summary>
        /// Holds the display text of the printer chosen for the last query. It is used only in the
        /// export file name, and it defaults to the "all printers" resource text.
        /// </summary>
        private static string curSelectedPrinters
        {
            get { return GetSessionValue("UserSumOld.curSelectedPrinters", Resources.Report.Sum_AllPrinter); }
            set { HttpContext.Current.Session["UserSumOld.curSelectedPrinters"] = value; }
        }

        /// <summary>
        /// Returns the stored value, or defaultValue when the key is missing. The default is not
        /// saved, so changes to a returned default list are lost. A value of another type stored
        /// under the key makes the cast throw InvalidCastException.
        /// </summary>
        private static T GetSessionValue<T>(string key, T defaultValue)
        {
            object value = HttpContext.Current.Session[key];
            return value == null ? defaultValue : (T)value;
        }

        /// <summary>
        /// The master page can only be assigned in PreInit or earlier, so the choice between the
        /// two masters has to happen here and not in Page_Load.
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
            // This runs on every request, postbacks included. Both master pages must contain a
            // control named "accMenu", otherwise FindControl returns null and the cast fails.
            Accordion accMenu = (Accordion)Master.FindControl("accMenu");
            accMenu.SelectedIndex = 3;
            // First load only: this fills the lists, sets the defaults and runs an initial query.
            // Postbacks skip it, so the controls keep their posted state.
            if (!IsPostBack)
            {
                BindCheckBoxContainSubSector();

                //最初は今月１日から月末までの検索結果を表示
                txtStart.Text = DateTime.Parse(DateTime.Now.ToString("yyyy/MM/01")).ToString("d");
                // The end date is worked out by formatting tomorrow's month as day 01 and
                // subtracting one day, which gives the last day of the current month. For any day
                // in a 30-day month the result is day 30; in a 31-day month it is day 31. Both
                // dates use the short date pattern of the current culture, and FillLogData parses
                // them again later.
                txtEnd.Text = DateTime.Parse((DateTime.Today.AddMonths(1)).ToString("yyyy/MM/01")).AddDays(-1).ToString("d");

                chkJustOutput.Checked = true;

                // The printer list is bound from PrintersBLL and then extra entries are inserted
                // at the top. The entry with an empty value at index 0 is the default and stands
                // for every printer in the query.
                ddlPrinters.DataSource = PrintersBLL.GetPrinters();
                ddlPrinters.DataTextField = "PrinterName";
                ddlPrinters.DataValueField = "PrinterID";
                ddlPrinters.DataBind();
                ddlPrinters.Items.Insert(0, new ListItem(Resources.Report.Sum_AllPrinter, ""));
                // The extra entry with value "S" is inserted at index 1, after the all-printers
                // entry. This only happens when the registered MFP count is positive and the
                // WebUtility check passes.
                if (ProductInfo.RegInfo.MFPCount > 0 && WebUtility.IsSharpMFP())
                {
                    ddlPrinters.Items.Insert(1, new ListItem(Resources.Report.Sum_AllSharpMFP, "S"));
                }

                //明細記録時はユーザー印刷区分集計を選択不可にする
                if (OptionBLL.IsDetailRecord())
                {
                    // Items are disabled by position, so reordering the items in the markup of
                    // ddlDataType or ddlCharType changes which choices these lines switch off.
                    ddlDataType.Items[1].Enabled = false;
                }

                //プロジェクト一覧の使用有無
                if (!OptionBLL.EnableProject())
                {
                    // When projects are disabled, ddlCharType items 2 and 3 and ddlDataType item 2
                    // are disabled. These are positions in the markup lists.
                    ddlCharType.Items[2].Enabled = false;
                    ddlCharType.Items[3].Enabled = false;
                    ddlDataType.Items[2].Enabled = false;
                }

                // Pressing Enter in the form triggers the submit button, and focus starts on the
                // chart type list.
                Master.Page.Form.DefaultButton = btnSubmit.UniqueID;
                Form.DefaultFocus = ddlCharType.ClientID;

                // The first query uses whatever data type the markup preselects. That value also
                // decides which of the two grid/chart pairs is filled.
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
                // On postback the grid and chart are rebound from the session cache of the last
                // query, so they render even when no query runs. Button and paging handlers run
                // after Page_Load and may replace this data with a fresh query.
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
        /// Runs a query from the current filter controls and binds the result to gvLogData and
        /// chart. Along the way it records every input in the session properties and the log types
        /// in ViewState, which the export and later postbacks depend on. It shows div1/div2 and
        /// hides the summary containers div3/div4.
        /// </summary>
        private void FillLogData()
        {
            div3.Visible = div4.Visible = false;
            div1.Visible = div2.Visible = true;
            // The selected values are stored in the session and kept in locals in the same
            // statement, so later reads of curDataType and curCharType in this request match this
            // query.
            string dataType = curDataType = ddlDataType.SelectedValue;
            string charType = curCharType = ddlCharType.SelectedValue;
            List<string> checkedStatus = new List<string>();
            foreach (ListItem li in chkStatus.Items)
            {
                if (li.Selected)
                    checkedStatus.Add(li.Value);
            }
            curCheckedStatus = checkedStatus;
            bool justOutput = chkJustOutput.Checked;
            // The date and time texts are joined with a space and parsed with DateTime.Parse. Text
            // that does not parse throws a FormatException, and nothing here catches it.
            DateTime startDate = curStartDtime = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
            DateTime endDate = curEndDtime = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);
            // The label shows only the two date texts, without the time parts.
            lblDate.Text = txtStart.Text + "--" + txtEnd.Text;          
            List<string> logtypes;
            // Session["LoginUser"] must be set; a null value throws here. The filter from the
            // login name is then handed by ref to PrintLogsBLL.GetFilterByProject, which may
            // change it based on the chart type.
            string filter = GetFilterByLoginUserName(Session["LoginUser"].ToString());
            PrintLogsBLL.GetFilterByProject(charType, ref filter);

            string summaryType = string.Empty;
            // Maps the chart type to the summary type passed to ReportBLL. "GroupSum" asks for
            // "GroupWithSubGroup" only when CheckMultipleGroups is true, and otherwise falls back
            // to "User" like any unknown value. Both project views ask for "Project".
            switch (ddlCharType.SelectedItem.Value)
            {
                case "UserSum":
                    summaryType = "User";
                    break;
                case "GroupSum":
                    summaryType = CheckMultipleGroups() ? "GroupWithSubGroup" : "User";
                    break;
                case "ProjectSum":
                    summaryType = "Project";
                    break;
                case "ProjectGroupSum":
                    summaryType = "Project";
                    break;
                default:
                    summaryType = "User";
                    break;
            }

            // The printer display text is saved for the export file name. The printer value
            // itself, which is empty for all printers, goes into the query.
            curSelectedPrinters = ddlPrinters.SelectedItem.Text;
            List<SummaryTypeGrouped> sum = ReportBLL.GetTypedSummary(startDate, endDate, summaryType, dataType, checkedStatus, justOutput, ddlPrinters.SelectedValue, out logtypes, filter);
            // The log types must be in ViewState before DataBind, because the header and column
            // handlers read them during binding and throw when they are missing.
            ViewState["logtypes"] = logtypes;

            // Views other than "UserSum" and "ProjectSum" come back per user, so the rows are
            // collapsed by MainName. All 24 count fields and PaperCost are summed, and SubName is
            // left unset. For example, rows (G1, u1, PrintMonoA4 10) and (G1, u2, PrintMonoA4 5)
            // become one G1 row with 15. The groups appear in the order their keys first occur.
            if (charType != "UserSum" && charType != "ProjectSum")
            {
                sum = sum.GroupBy(q => q.MainName).Select(q => new SummaryTypeGrouped()
                {
                    MainName = q.Key,
                    PrintMonoA3 = q.Sum(x => x.PrintMonoA3),
                    PrintMonoA4 = q.Sum(x => x.PrintMonoA4),
                    PrintMonoOther = q.Sum(x => x.PrintMonoOther),
                    PrintColorA3 = q.Sum(x => x.PrintColorA3),
                    PrintColorA4 = q.Sum(x => x.PrintColorA4),
                    PrintColorOther = q.Sum(x => x.PrintColorOther),
                    CopyMonoA3 = q.Sum(x => x.CopyMonoA3),
                    CopyMonoA4 = q.Sum(x => x.CopyMonoA4),
                    CopyMonoOther = q.Sum(x => x.CopyMonoOther),
                    CopyColorA3 = q.Sum(x => x.CopyColorA3),
                    CopyColorA4 = q.Sum(x => x.CopyColorA4),
                    CopyColorOther = q.Sum(x => x.CopyColorOther),
                    ScanMonoA3 = q.Sum(x => x.ScanMonoA3),
                    ScanMonoA4 = q.Sum(x => x.ScanMonoA4),
                    ScanMonoOther = q.Sum(x => x.ScanMonoOther),
                    ScanColorA3 = q.Sum(x => x.ScanColorA3),
                    ScanColorA4 = q.Sum(x => x.ScanColorA4),
                    ScanColorOther = q.Sum(x => x.ScanColorOther),
                    FaxMonoA3 = q.Sum(x => x.FaxMonoA3),
                    FaxMonoA4 = q.Sum(x => x.FaxMonoA4),
                    FaxMonoOther = q.Sum(x => x.FaxMonoOther),
                    FaxColorA3 = q.Sum(x => x.FaxColorA3),
                    FaxColorA4 = q.Sum(x => x.FaxColorA4),
                    FaxColorOther = q.Sum(x => x.FaxColorOther),
                    PaperCost = q.Sum(x => x.PaperCost)
                }).ToList();
            }

            // The list must be cached before SetChartStyle runs, since that method reads
            // curSummary and not a local.
            curSummary = sum;
            gvLogData.DataSource = sum;
            gvLogData.DataBind();
            SetChartStyle();
        }

        /// <summary>
        /// Binds chart from curSummary. Per-user views label bars by SubName; collapsed views have
        /// no SubName, so they use MainName.
        /// </summary>
        private void SetChartStyle()
        {
            chart.Series[0].YValueMembers = "Total";
            if (curCharType == "UserSum" || curCharType == "ProjectSum")
            {
                chart.Series[0].XValueMember = "SubName";
            }
            else
            {
                chart.Series[0].XValueMember = "MainName";
            }

            // The AppSettings key "MaxColumm" must exist and hold an integer, or int.Parse throws.
            // The bar count is the smaller of that setting and the row count. With a limit of 20,
            // 35 rows give 20 bars and 8 rows give 8. An empty list gives GetRange(0, 0) and an
            // empty chart.
            int maxCount = int.Parse(ConfigurationManager.AppSettings["MaxColumm"]);
            maxCount = (curSummary.Count > maxCount) ? maxCount : curSummary.Count;
            chart.DataSource = curSummary.GetRange(0, maxCount);
            chart.DataBind();

            chart.ChartAreas["chartArea"].AxisX.MajorGrid.LineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.NotSet;
            chart.ChartAreas["chartArea"].AxisY.MajorGrid.LineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;
            // An interval of 1 puts a label on every bar, and staggering moves every other label
            // to a second line so long names don't overlap.
            chart.ChartAreas["chartArea"].AxisX.Interval = 1;
            chart.ChartAreas["chartArea"].AxisX.IntervalOffset = 1;
            chart.ChartAreas["chartArea"].AxisX.LabelStyle.IsStaggered = true;
        }

        /// <summary>
        /// GridView calls this for the header, for each data row and for the footer. It rebuilds
        /// the header as three visual rows from the log types, writes grand totals into the footer,
        /// and formats numbers in data and footer rows according to the selected data type.
        /// </summary>
        protected void gvLogData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                List<string> logtypes = (List<string>)ViewState["logtypes"];

                TableCellCollection tcHeader = e.Row.Cells;
                // The header cells generated from the columns are thrown away and rebuilt, so the
                // column HeaderText in the markup does not show in this grid.
                tcHeader.Clear();
                // The first header cell reads group name for the user and group views and project
                // name otherwise. The user-name cell is added only for views that keep one row per
                // user.
                if (ddlCharType.SelectedValue == "UserSum" || ddlCharType.SelectedValue == "GroupSum")
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Report.Sum_GroupName, RowSpan = 3, CssClass = "string" });
                }
                else {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Report.Sum_ProjectName, RowSpan = 3, CssClass = "string" });
                }

                if (ddlCharType.SelectedValue == "UserSum" || ddlCharType.SelectedValue == "ProjectSum")
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Report.Sum_UserFullName, RowSpan = 3, CssClass = "string" });
                } 
                // Each log type found in the data gets a top-level cell spanning 6 columns: mono
                // and color, each with A3, A4 and Other. Types are tested in the fixed order P, C,
                // S, F, which matches the column order DataBound uses.
                if (logtypes.Contains(PrintLogTypePaperValue.P.ToString()))
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Common.LogType_P, ColumnSpan = 6 });
                }
                if (logtypes.Contains(PrintLogTypePaperValue.C.ToString()))
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Common.LogType_C, ColumnSpan = 6 });
                }
                if (logtypes.Contains(PrintLogTypePaperValue.S.ToString()))
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Common.LogType_S, ColumnSpan = 6 });
                }
                if (logtypes.Contains(PrintLogTypePaperValue.F.ToString()))
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Common.LogType_F, ColumnSpan = 6 });
                }
                // The paper cell exists only in cost mode, matching column 26, which DataBound
                // shows only for "cost".
                if (ddlDataType.SelectedValue == "cost")
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Report.Sum_Paper, RowSpan = 3 });
                }
                // TableCell.Text is rendered without encoding. The markup appended here closes the
                // first header row and opens the second, so one GridView header row renders as
                // three table rows.
                tcHeader.Add(new TableHeaderCell() { Text = Resources.Report.Sum_Sum + "</th></tr><tr>", RowSpan = 3 });

                // The second row gets a mono cell and a color cell, each spanning 3, per log type.
                // The last color cell closes the row. With types {P, C} that is four cells: M, C,
                // M, C.
                for (int i = 0; i < logtypes.Count; i++)
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Common.Color_M, ColumnSpan = 3 });
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Common.Color_C + (i == (logtypes.Count - 1) ? "</th></tr><tr>" : ""), ColumnSpan = 3 });
                }
                // The third row has one A3/A4/Other triple per log type and color. With two types
                // that is 2 × 2 × 3 = 12 cells, one for each visible value column.
                for (int i = 0; i < logtypes.Count * 2; i++)
                {
                    tcHeader.Add(new TableHeaderCell() { Text = "A3" });
                    tcHeader.Add(new TableHeaderCell() { Text = "A4" });
                    tcHeader.Add(new TableHeaderCell() { Text = "Other" });
                }

                // The rebuilt header cells are rendered to HTML one by one and saved in
                // Session["headerStr"] for the export. gvLogData2 writes the same key, so it holds
                // the header of whichever grid was bound last in this session.
                var enumerator = tcHeader.GetEnumerator();
                StringBuilder sb = new StringBuilder("<tr>");
                while (enumerator.MoveNext())
                {
                    sb.Append(WebUtility.GetControlInnerHtml((System.Web.UI.Control)enumerator.Current));
                }
                sb.Append("</tr>");
                Session["headerStr"] = sb.ToString();
            }
            else if (e.Row.RowType == DataControlRowType.Footer)
            {
                // In multi-group mode the footer is built but hidden, so it shows no grand total.
                if (CheckMultipleGroups())
                {
                    e.Row.Visible = false;
                }

                // The totals are taken from the whole DataSource list, not just the current page.
                // On a paged grid the footer therefore shows totals over every row of the query.
                List<SummaryTypeGrouped> sum = (List<SummaryTypeGrouped>)gvLogData.DataSource;
                SummaryTypeGrouped sumTotal = new SummaryTypeGrouped();
                foreach (SummaryTypeGrouped s in sum)
                {
                    sumTotal.PrintMonoA3 += s.PrintMonoA3;
                    sumTotal.PrintMonoA4 += s.PrintMonoA4;
                    sumTotal.PrintMonoOther += s.PrintMonoOther;
                    sumTotal.PrintColorA3 += s.PrintColorA3;
                    sumTotal.PrintColorA4 += s.PrintColorA4;
                    sumTotal.PrintColorOther += s.PrintColorOther;
                    sumTotal.CopyMonoA3 += s.CopyMonoA3;
                    sumTotal.CopyMonoA4 += s.CopyMonoA4;
                    sumTotal.CopyMonoOther += s.CopyMonoOther;
                    sumTotal.CopyColorA3 += s.CopyColorA3;
                    sumTotal.CopyColorA4 += s.CopyColorA4;
                    sumTotal.CopyColorOther += s.CopyColorOther;
                    sumTotal.ScanMonoA3 += s.ScanMonoA3;
                    sumTotal.ScanMonoA4 += s.ScanMonoA4;
                    sumTotal.ScanMonoOther += s.ScanMonoOther;
                    sumTotal.ScanColorA3 += s.ScanColorA3;
                    sumTotal.ScanColorA4 += s.ScanColorA4;
                    sumTotal.ScanColorOther += s.ScanColorOther;
                    sumTotal.FaxMonoA3 += s.FaxMonoA3;
                    sumTotal.FaxMonoA4 += s.FaxMonoA4;
                    sumTotal.FaxMonoOther += s.FaxMonoOther;
                    sumTotal.FaxColorA3 += s.FaxColorA3;
                    sumTotal.FaxColorA4 += s.FaxColorA4;
                    sumTotal.FaxColorOther += s.FaxColorOther;
                    sumTotal.PaperCost += s.PaperCost;
                }
                // The footer labels cell 0 as the sum. In per-user views it spans the name and
                // user columns, and cell 1 is hidden so the row still lines up. In group views
                // column 1 is hidden anyway by DataBound.
                e.Row.Cells[0].Text = Resources.Report.Sum_Sum;
                if (ddlCharType.SelectedValue == "UserSum" || ddlCharType.SelectedValue == "ProjectSum")
                {
                    e.Row.Cells[0].ColumnSpan = 2;
                }
                e.Row.Cells[1].Visible = false;
                e.Row.Cells[2].Text = sumTotal.PrintMonoA3.ToString();
                e.Row.Cells[3].Text = sumTotal.PrintMonoA4.ToString();
                e.Row.Cells[4].Text = sumTotal.PrintMonoOther.ToString();
                e.Row.Cells[5].Text = sumTotal.PrintColorA3.ToString();
                e.Row.Cells[6].Text = sumTotal.PrintColorA4.ToString();
                e.Row.Cells[7].Text = sumTotal.PrintColorOther.ToString();
                e.Row.Cells[8].Text = sumTotal.CopyMonoA3.ToString();
                e.Row.Cells[9].Text = sumTotal.CopyMonoA4.ToString();
                e.Row.Cells[10].Text = sumTotal.CopyMonoOther.ToString();
                e.Row.Cells[11].Text = sumTotal.CopyColorA3.ToString();
                e.Row.Cells[12].Text = sumTotal.CopyColorA4.ToString();
                e.Row.Cells[13].Text = sumTotal.CopyColorOther.ToString();
                e.Row.Cells[14].Text = sumTotal.ScanMonoA3.ToString();
                e.Row.Cells[15].Text = sumTotal.ScanMonoA4.ToString();
                e.Row.Cells[16].Text = sumTotal.ScanMonoOther.ToString();
                e.Row.Cells[17].Text = sumTotal.ScanColorA3.ToString();
                e.Row.Cells[18].Text = sumTotal.ScanColorA4.ToString();
                e.Row.Cells[19].Text = sumTotal.ScanColorOther.ToString();
                e.Row.Cells[20].Text = sumTotal.FaxMonoA3.ToString();
                e.Row.Cells[21].Text = sumTotal.FaxMonoA4.ToString();
                e.Row.Cells[22].Text = sumTotal.FaxMonoOther.ToString();
                e.Row.Cells[23].Text = sumTotal.FaxColorA3.ToString();
                e.Row.Cells[24].Text = sumTotal.FaxColorA4.ToString();
                e.Row.Cells[25].Text = sumTotal.FaxColorOther.ToString();
                // The cell indexes must follow the column order in the markup: 2–7 print, 8–13
                // copy, 14–19 scan, 20–25 fax, 26 paper cost, 27 total.
                e.Row.Cells[26].Text = sumTotal.PaperCost.ToString();
                e.Row.Cells[27].Text = sumTotal.Total.ToString();
            }
            // This formatting runs after the footer block above, so the footer totals are
            // formatted like the data rows. Every cell from 2 to 27 must hold text that
            // Convert.ToDecimal can parse.
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Footer)
            {
                if (ddlDataType.SelectedValue == "page")
                {
                    // Page counts are shown with no decimals. For example, "15.0" becomes "15",
                    // and a fraction such as 12.4 shows as "12".
                    for (int i = 2; i <= 27; i++)
                    {
                        e.Row.Cells[i].Text = Convert.ToDecimal(e.Row.Cells[i].Text).ToString("F0");
                    }
                }
                else if (ddlDataType.SelectedValue == "cost")
                {
                    for (int i = 2; i <= 27; i++)
                    {
                        // Costs are shown with three decimals, and an exact zero is shortened to
                        // "0". For example, 1.2346 shows as "1.235", and 0.0004 rounds to "0.000",
                        // which is then shown as "0".
                        string price = Convert.ToDecimal(e.Row.Cells[i].Text).ToString("F3");
                        e.Row.Cells[i].Text = price == "0.000" ? "0" : price;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after all rows are bound. It hides the six-column block of each log type missing
        /// from the data, shows the paper column only in cost mode, and merges runs of equal
        /// first-column values into one cell with a row span.
        /// </summary>
        protected void gvLogData_DataBound(object sender, EventArgs e)
        {
            List<string> logtypes = (List<string>)ViewState["logtypes"];
            // The blocks of columns 2–7, 8–13, 14–19 and 20–25 belong to P, C, S and F, the same
            // order the header handler adds them in. If logtypes is missing from ViewState, this
            // line throws.
            gvLogData.Columns[2].Visible = gvLogData.Columns[3].Visible = gvLogData.Columns[4].Visible = gvLogData.Columns[5].Visible = gvLogData.Columns[6].Visible = gvLogData.Columns[7].Visible = logtypes.Contains(PrintLogTypePaperValue.P.ToString());
            gvLogData.Columns[8].Visible = gvLogData.Columns[9].Visible = gvLogData.Columns[10].Visible = gvLogData.Columns[11].Visible = gvLogData.Columns[12].Visible = gvLogData.Columns[13].Visible = logtypes.Contains(PrintLogTypePaperValue.C.ToString());
            gvLogData.Columns[14].Visible = gvLogData.Columns[15].Visible = gvLogData.Columns[16].Visible = gvLogData.Columns[17].Visible = gvLogData.Columns[18].Visible = gvLogData.Columns[19].Visible = logtypes.Contains(PrintLogTypePaperValue.S.ToString());
            gvLogData.Columns[20].Visible = gvLogData.Columns[21].Visible = gvLogData.Columns[22].Visible = gvLogData.Columns[23].Visible = gvLogData.Columns[24].Visible = gvLogData.Columns[25].Visible = logtypes.Contains(PrintLogTypePaperValue.F.ToString());
            gvLogData.Columns[26].Visible = ddlDataType.SelectedValue == "cost";
            // The loop walks up from the last row on the current page, comparing each first cell
            // with the one above. A repeated value is hidden and grows the run count, and the top
            // cell of a run takes the count as its RowSpan. Names A, A, B give: row 2 (B) span 1,
            // row 1 hidden, row 0 span 2. With no rows the loop does not run.
            int count = 1;
            for (int i = gvLogData.Rows.Count - 1; i >= 0; i--)
            {
                // Row 0 has no row above it, so it always takes the pending count and ends the
                // loop.
                if (i == 0)
                {
                    gvLogData.Rows[i].Cells[0].RowSpan = count;
                    break;
                }

                if (gvLogData.Rows[i].Cells[0].Text == gvLogData.Rows[i - 1].Cells[0].Text)
                {
                    gvLogData.Rows[i].Cells[0].Visible = false;
                    count++;
                }
                else
                {
                    gvLogData.Rows[i].Cells[0].RowSpan = count;
                    count = 1;
                }
            }

            // 加上子群組欄位，改根據狀況取消隱藏。
            if (ddlCharType.SelectedValue == "GroupSum" || ddlCharType.SelectedValue == "ProjectGroupSum")
            {
                // Collapsed group views have no user name, so the user column is hidden for them.
                gvLogData.Columns[1].Visible = false;
            }
        }

        /// <summary>
        /// DataBinding fires before any row is created. Every column is made visible again first,
        /// so columns hidden for an earlier query don't stay hidden when DataBound works out the
        /// new set.
        /// </summary>
        protected void gvLogData_DataBinding(object sender, EventArgs e)
        {
            for (int i = 0; i < gvLogData.Columns.Count; i++)
            {
                gvLogData.Columns[i].Visible = true;
            }
        }

        /// <summary>
        /// Paging runs a fresh query from the current control values, not the cached summary.
        /// Changed filters therefore take effect when the user turns a page.
        /// </summary>
        protected void gvLogData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvLogData.PageIndex = e.NewPageIndex;
            FillLogData();
        }

        /// <summary>
        /// The visibility set here is overwritten by FillLogData or FillLogData2, which set all
        /// four containers themselves.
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
        /// Exports the cached rows of the last non-summary query. It returns without output when no
        /// header HTML has been saved in this session yet.
        /// </summary>
        private void ExportSummary()
        {
            string headerStr = (string)Session["headerStr"];
            if (headerStr == null)
            {
                return;
            }
            // The log types come from this page's ViewState, not the session. They describe the
            // query last bound on this page.
            List<string> logtypes = (List<string>)ViewState["logtypes"];
            // The file name is the prefix, then the start and end times, then the printer display
            // text with its spaces removed. For example, a printer label "Floor 2 MFP" becomes
            // "Floor2MFP". Both project views use the ProjectSum prefix.
            string userSumType = "UserSum_{0}_{1}_{2}.xls";
            if (curCharType == "ProjectSum" || curCharType == "ProjectGroupSum")
            {
                userSumType = "ProjectSum_{0}_{1}_{2}.xls";
            }
            // The last argument is true for every data type except "page", that is, for cost
            // exports.
            WebUtility.ExportReport(curSummary, string.Format(userSumType, curStartDtime.ToString("yyyy-MM-dd HH:mm:ss"), curEndDtime.ToString("yyyy-MM-dd HH:mm:ss"), curSelectedPrinters.Replace(" ", string.Empty)), curStartDtime, curEndDtime, logtypes, headerStr, curDataType != "page");
        }
        /// <summary>
        /// Does the same for the cached summary rows of gvLogData2. It calls the ExportReport
        /// overload without the cost flag.
        /// </summary>
        private void ExportSummary2()
        {
            string headerStr = (string)Session["headerStr"];
            if (headerStr == null)
            {
                return;
            }
            List<string> logtypes = (List<string>)ViewState["logtypes"];
            string userSumType = "UserSum_{0}_{1}_{2}.xls";
            if (curCharType == "ProjectSum" || curCharType == "ProjectGroupSum")
            {
                userSumType = "ProjectSum_{0}_{1}_{2}.xls";
            }
            WebUtility.ExportReport(curSummary2, string.Format(userSumType, curStartDtime.ToString("yyyy-MM-dd HH:mm:ss"), curEndDtime.ToString("yyyy-MM-dd HH:mm:ss"), curSelectedPrinters.Replace(" ", string.Empty)), curStartDtime, curEndDtime, logtypes, headerStr);
        }

        /// <summary>
        /// Summary-mode counterpart of FillLogData. It records the same inputs in the session,
        /// builds merged count-and-money rows and binds them to gvLogData2 and chart2, and it shows
        /// div3/div4 while hiding div1/div2.
        /// </summary>
        private void FillLogData2()
        {
            div3.Visible = div4.Visible = true;
            div1.Visible = div2.Visible = false;
            string dataType = curDataType = ddlDataType.SelectedValue;
            string charType = curCharType = ddlCharType.SelectedValue;
            List<string> checkedStatus = new List<string>();
            foreach (ListItem li in chkStatus.Items)
            {
                if (li.Selected)
                    checkedStatus.Add(li.Value);
            }
            curCheckedStatus = checkedStatus;
            bool justOutput = chkJustOutput.Checked;
            DateTime startDate = curStartDtime = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
            DateTime endDate = curEndDtime = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);
            lblDate.Text = txtStart.Text + "--" + txtEnd.Text;
            List<string> logtypes;
            string filter = GetFilterByLoginUserName(Session["LoginUser"].ToString());
            PrintLogsBLL.GetFilterByProject(charType, ref filter);
            curSelectedPrinters = ddlPrinters.SelectedItem.Text;
            // The printer selection is read inside GetSummaryTypeCountAndMoney from ddlPrinters,
            // not passed in. That method also stores the log types in ViewState before the bind
            // below.
            List<SummaryTypeCountAndMoney> sumCM = GetSummaryTypeCountAndMoney(startDate, endDate, charType, checkedStatus, justOutput, out logtypes, filter);
            // The list is cached before SetChart2Style runs, because that method reads
            // curSummary2.
            curSummary2 = sumCM;
            gvLogData2.DataSource = sumCM;
            gvLogData2.DataBind();
            SetChart2Style();
        }

        /// <summary>
        /// Binds chart2 from curSummary2, capped at the same "MaxColumm" setting as chart. Only the
        /// X member is set here, and both series are forced to the column chart type.
        /// </summary>
        private void SetChart2Style()
        {
            if (curCharType == "UserSum" || curCharType == "ProjectSum")
            {
                chart2.Series[0].XValueMember = "SubName";
            }
            else
            {
                chart2.Series[0].XValueMember = "MainName";
            }

            // Bar count = min(setting, rows). A limit of 20 with 5 rows shows 5 bars.
            int maxCount = int.Parse(ConfigurationManager.AppSettings["MaxColumm"]);
            maxCount = (curSummary2.Count > maxCount) ? maxCount : curSummary2.Count;
            chart2.DataSource = curSummary2.GetRange(0, maxCount);
            chart2.DataBind();

            chart2.ChartAreas["chartArea"].AxisX.MajorGrid.LineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.NotSet;
            chart2.ChartAreas["chartArea"].AxisY.MajorGrid.LineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;
            chart2.ChartAreas["chartArea"].AxisX.Interval = 1;
            chart2.ChartAreas["chartArea"].AxisX.IntervalOffset = 1;
            chart2.ChartAreas["chartArea"].AxisX.LabelStyle.IsStaggered = true;
            chart2.Series[0].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Column;
            chart2.Series[1].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Column;
        }

        /// <summary>
        /// Runs ReportBLL.GetTypedSummary twice with the same filters, once for "page" and once for
        /// "cost". For views other than per-user it collapses both results by MainName, then pairs
        /// the two lists row by row into count-and-money rows.
        /// </summary>
        private List<SummaryTypeCountAndMoney> GetSummaryTypeCountAndMoney(DateTime startDate, DateTime endDate, string charType, List<string> status, bool justOutput, out List<string> logtypes, string filterStr)
        {
            // This path maps "UserSum" and "GroupSum" to "User" and everything else to "Project".
            // The "GroupWithSubGroup" type used by FillLogData is never requested here.
            List<SummaryTypeGrouped> SumPrint = ReportBLL.GetTypedSummary(startDate, endDate, new string[] { "UserSum", "GroupSum" }.Contains(charType) ? "User" : "Project", "page", status, justOutput, ddlPrinters.SelectedValue,   out logtypes,  filterStr);
            // The second call overwrites logtypes, so the ViewState value comes from the cost
            // query.
            List<SummaryTypeGrouped> SumMoney = ReportBLL.GetTypedSummary(startDate, endDate, new string[] { "UserSum", "GroupSum" }.Contains(charType) ? "User" : "Project", "cost", status, justOutput, ddlPrinters.SelectedValue,  out logtypes,  filterStr);
            ViewState["logtypes"] = logtypes;
            // Both lists are collapsed in the same way. Because GroupBy keeps the order in which
            // keys first appear, equally ordered inputs give equally ordered outputs.
            if (charType != "UserSum" && charType != "ProjectSum")
            {
                SumPrint = SumPrint.GroupBy(q => q.MainName).Select(q => new SummaryTypeGrouped()
                {
                    MainName = q.Key,
                    PrintMonoA3 = q.Sum(x => x.PrintMonoA3),
                    PrintMonoA4 = q.Sum(x => x.PrintMonoA4),
                    PrintMonoOther = q.Sum(x => x.PrintMonoOther),
                    PrintColorA3 = q.Sum(x => x.PrintColorA3),
                    PrintColorA4 = q.Sum(x => x.PrintColorA4),
                    PrintColorOther = q.Sum(x => x.PrintColorOther),
                    CopyMonoA3 = q.Sum(x => x.CopyMonoA3),
                    CopyMonoA4 = q.Sum(x => x.CopyMonoA4),
                    CopyMonoOther = q.Sum(x => x.CopyMonoOther),
                    CopyColorA3 = q.Sum(x => x.CopyColorA3),
                    CopyColorA4 = q.Sum(x => x.CopyColorA4),
                    CopyColorOther = q.Sum(x => x.CopyColorOther),
                    ScanMonoA3 = q.Sum(x => x.ScanMonoA3),
                    ScanMonoA4 = q.Sum(x => x.ScanMonoA4),
                    ScanMonoOther = q.Sum(x => x.ScanMonoOther),
                    ScanColorA3 = q.Sum(x => x.ScanColorA3),
                    ScanColorA4 = q.Sum(x => x.ScanColorA4),
                    ScanColorOther = q.Sum(x => x.ScanColorOther),
                    FaxMonoA3 = q.Sum(x => x.FaxMonoA3),
                    FaxMonoA4 = q.Sum(x => x.FaxMonoA4),
                    FaxMonoOther = q.Sum(x => x.FaxMonoOther),
                    FaxColorA3 = q.Sum(x => x.FaxColorA3),
                    FaxColorA4 = q.Sum(x => x.FaxColorA4),
                    FaxColorOther = q.Sum(x => x.FaxColorOther),
                    PaperCost = q.Sum(x => x.PaperCost)
                }).ToList();
                SumMoney = SumMoney.GroupBy(q => q.MainName).Select(q => new SummaryTypeGrouped()
                {
                    MainName = q.Key,
                    PrintMonoA3 = q.Sum(x => x.PrintMonoA3),
                    PrintMonoA4 = q.Sum(x => x.PrintMonoA4),
                    PrintMonoOther = q.Sum(x => x.PrintMonoOther),
                    PrintColorA3 = q.Sum(x => x.PrintColorA3),
                    PrintColorA4 = q.Sum(x => x.PrintColorA4),
                    PrintColorOther = q.Sum(x => x.PrintColorOther),
                    CopyMonoA3 = q.Sum(x => x.CopyMonoA3),
                    CopyMonoA4 = q.Sum(x => x.CopyMonoA4),
                    CopyMonoOther = q.Sum(x => x.CopyMonoOther),
                    CopyColorA3 = q.Sum(x => x.CopyColorA3),
                    CopyColorA4 = q.Sum(x => x.CopyColorA4),
                    CopyColorOther = q.Sum(x => x.CopyColorOther),
                    ScanMonoA3 = q.Sum(x => x.ScanMonoA3),
                    ScanMonoA4 = q.Sum(x => x.ScanMonoA4),
                    ScanMonoOther = q.Sum(x => x.ScanMonoOther),
                    ScanColorA3 = q.Sum(x => x.ScanColorA3),
                    ScanColorA4 = q.Sum(x => x.ScanColorA4),
                    ScanColorOther = q.Sum(x => x.ScanColorOther),
                    FaxMonoA3 = q.Sum(x => x.FaxMonoA3),
                    FaxMonoA4 = q.Sum(x => x.FaxMonoA4),
                    FaxMonoOther = q.Sum(x => x.FaxMonoOther),
                    FaxColorA3 = q.Sum(x => x.FaxColorA3),
                    FaxColorA4 = q.Sum(x => x.FaxColorA4),
                    FaxColorOther = q.Sum(x => x.FaxColorOther),
                    PaperCost = q.Sum(x => x.PaperCost)
                }).ToList();
            }
            //Add result
            List<SummaryTypeCountAndMoney> SummaryCM = new List<SummaryTypeCountAndMoney>();

            // When the A3 large-paper option is on, every A3 count is doubled in the per-type
            // count summaries and in CountTotal. For PrintMonoA3 10, A4 20 and Other 5 this gives
            // 2×10+20+5 = 45, and without the option 35. Only the count sums are affected; the raw
            // A3 fields and all money values are not.
            bool enableDouble = OptionBLL.IsLargePaper("A3");
            // SumMoney[i] is paired with SumPrint[i] by index. This relies on both queries
            // returning rows in the same order, and SumMoney must have at least as many rows as
            // SumPrint, or the index throws.
            for (int i = 0; i < SumPrint.Count; i++)
            {
                // Each money summary adds the three size costs of one type and color. MoneyTotal
                // adds all 24 cost fields plus PaperCost. CountTotal adds the eight count
                // summaries, so A3 doubling applies, and paper is left out. SummaryTime holds only
                // the two date texts joined by "~".
                var line = new SummaryTypeCountAndMoney
                {
                    MainName = SumPrint[i].MainName,
                     SubName=SumPrint[i].SubName,
                    SummaryTime = txtStart.Text + "~" + txtEnd.Text,
                    PrintMonoA3 = SumPrint[i].PrintMonoA3,
                    PrintMonoA4 = SumPrint[i].PrintMonoA4,
                    PrintMonoOther = SumPrint[i].PrintMonoOther,
                    PrintMonoMoneySummary = SumMoney[i].PrintMonoA3 + SumMoney[i].PrintMonoA4 + SumMoney[i].PrintMonoOther,
                    PrintMonoCountSummary = (enableDouble ? 2 * SumPrint[i].PrintMonoA3 : SumPrint[i].PrintMonoA3) + SumPrint[i].PrintMonoA4 + SumPrint[i].PrintMonoOther,
                    PrintColorA3 = SumPrint[i].PrintColorA3,
                    PrintColorA4 = SumPrint[i].PrintColorA4,
                    PrintColorOther = SumPrint[i].PrintColorOther,
                    PrintColorMoneySummary = SumMoney[i].PrintColorA3 + SumMoney[i].PrintColorA4 + SumMoney[i].PrintColorOther,
                    PrintColorCountSummary = (enableDouble ? 2 * SumPrint[i].PrintColorA3 : SumPrint[i].PrintColorA3) + SumPrint[i].PrintColorA4 + SumPrint[i].PrintColorOther,
                    CopyMonoA3 = SumPrint[i].CopyMonoA3,
                    CopyMonoA4 = SumPrint[i].CopyMonoA4,
                    CopyMonoOther = SumPrint[i].CopyMonoOther,
                    CopyMonoMoneySummary = SumMoney[i].CopyMonoA3 + SumMoney[i].CopyMonoA4 + SumMoney[i].CopyMonoOther,
                    CopyMonoCountSummary = (enableDouble ? 2 * SumPrint[i].CopyMonoA3 : SumPrint[i].CopyMonoA3) + SumPrint[i].CopyMonoA4 + SumPrint[i].CopyMonoOther,
                    CopyColorA3 = SumPrint[i].CopyColorA3,
                    CopyColorA4 = SumPrint[i].CopyColorA4,
                    CopyColorOther = SumPrint[i].CopyColorOther,
                    CopyColorMoneySummary = SumMoney[i].CopyColorA3 + SumMoney[i].CopyColorA4 + SumMoney[i].CopyColorOther,
                    CopyColorCountSummary = (enableDouble ? 2 * SumPrint[i].CopyColorA3 : SumPrint[i].CopyColorA3) + SumPrint[i].CopyColorA4 + SumPrint[i].CopyColorOther,
                    ScanMonoA3 = SumPrint[i].ScanMonoA3,
                    ScanMonoA4 = SumPrint[i].ScanMonoA4,
                    ScanMonoOther = SumPrint[i].ScanMonoOther,
                    ScanMonoMoneySummary = SumMoney[i].ScanMonoA3 + SumMoney[i].ScanMonoA4 + SumMoney[i].ScanMonoOther,
                    ScanMonoCountSummary = (enableDouble ? 2 * SumPrint[i].ScanMonoA3 : SumPrint[i].ScanMonoA3) + SumPrint[i].ScanMonoA4 + SumPrint[i].ScanMonoOther,
                    ScanColorA3 = SumPrint[i].ScanColorA3,
                    ScanColorA4 = SumPrint[i].ScanColorA4,
                    ScanColorOther = SumPrint[i].ScanColorOther,
                    ScanColorMoneySummary = SumMoney[i].ScanColorA3 + SumMoney[i].ScanColorA4 + SumMoney[i].ScanColorOther,
                    ScanColorCountSummary = (enableDouble ? 2 * SumPrint[i].ScanColorA3 : SumPrint[i].ScanColorA3) + SumPrint[i].ScanColorA4 + SumPrint[i].ScanColorOther,
                    FaxMonoA3 = SumPrint[i].FaxMonoA3,
                    FaxMonoA4 = SumPrint[i].FaxMonoA4,
                    FaxMonoOther = SumPrint[i].FaxMonoOther,
                    FaxMonoMoneySummary = SumMoney[i].FaxMonoA3 + SumMoney[i].FaxMonoA4 + SumMoney[i].FaxMonoOther,
                    FaxMonoCountSummary = (enableDouble ? 2 * SumPrint[i].FaxMonoA3 : SumPrint[i].FaxMonoA3) + SumPrint[i].FaxMonoA4 + SumPrint[i].FaxMonoOther,
                    FaxColorA3 = SumPrint[i].FaxColorA3,
                    FaxColorA4 = SumPrint[i].FaxColorA4,
                    FaxColorOther = SumPrint[i].FaxColorOther,
                    FaxColorMoneySummary = SumMoney[i].FaxColorA3 + SumMoney[i].FaxColorA4 + SumMoney[i].FaxColorOther,
                    FaxColorCountSummary = (enableDouble ? 2 * SumPrint[i].FaxColorA3 : SumPrint[i].FaxColorA3) + SumPrint[i].FaxColorA4 + SumPrint[i].FaxColorOther,
                    PaperCostSummary = SumMoney[i].PaperCost,
                    MoneyTotal = SumMoney[i].PrintMonoA3 + SumMoney[i].PrintMonoA4 + SumMoney[i].PrintMonoOther
                    +  SumMoney[i].PrintColorA3  +  SumMoney[i].PrintColorA4 + SumMoney[i].PrintColorOther
                    +  SumMoney[i].CopyMonoA3 + SumMoney[i].CopyMonoA4 + SumMoney[i].CopyMonoOther +
                    SumMoney[i].CopyColorA3 + SumMoney[i].CopyColorA4 + SumMoney[i].CopyColorOther +
                    SumMoney[i].ScanMonoA3 + SumMoney[i].ScanMonoA4 + SumMoney[i].ScanMonoOther +
                    SumMoney[i].ScanColorA3 + SumMoney[i].ScanColorA4 + SumMoney[i].ScanColorOther +
                    SumMoney[i].FaxMonoA3 + SumMoney[i].FaxMonoA4 + SumMoney[i].FaxMonoOther +
                    SumMoney[i].FaxColorA3 + SumMoney[i].FaxColorA4 + SumMoney[i].FaxColorOther +
                    SumMoney[i].PaperCost,
                    CountTotal = (enableDouble ? 2 * SumPrint[i].PrintMonoA3 : SumPrint[i].PrintMonoA3) + SumPrint[i].PrintMonoA4 + SumPrint[i].PrintMonoOther
                    + (enableDouble ? 2 * SumPrint[i].PrintColorA3 : SumPrint[i].PrintColorA3) + SumPrint[i].PrintColorA4 + SumPrint[i].PrintColorOther
                    + (enableDouble ? 2 * SumPrint[i].CopyMonoA3 : SumPrint[i].CopyMonoA3) + SumPrint[i].CopyMonoA4 + SumPrint[i].CopyMonoOther
                    + (enableDouble ? 2 * SumPrint[i].CopyColorA3 : SumPrint[i].CopyColorA3) + SumPrint[i].CopyColorA4 + SumPrint[i].CopyColorOther
                    + (enableDouble ? 2 * SumPrint[i].ScanMonoA3 : SumPrint[i].ScanMonoA3) + SumPrint[i].ScanMonoA4 + SumPrint[i].ScanMonoOther
                    + (enableDouble ? 2 * SumPrint[i].ScanColorA3 : SumPrint[i].ScanColorA3) + SumPrint[i].ScanColorA4 + SumPrint[i].ScanColorOther
                    + (enableDouble ? 2 * SumPrint[i].FaxMonoA3 : SumPrint[i].FaxMonoA3) + SumPrint[i].FaxMonoA4 + SumPrint[i].FaxMonoOther
                    + (enableDouble ? 2 * SumPrint[i].FaxColorA3 : SumPrint[i].FaxColorA3) + SumPrint[i].FaxColorA4 + SumPrint[i].FaxColorOther
                };
                SummaryCM.Add(line);
            }
            return SummaryCM;

        }

        /// <summary>
        /// Same job as gvLogData_DataBound for the summary grid, where each log type has a
        /// ten-column block. Paper and total columns stay visible in every mode.
        /// </summary>
        protected void gvLogData2_DataBound(object sender, EventArgs e)
        {
            List<string> logtypes = (List<string>)ViewState["logtypes"];
            // Blocks of columns 2–11, 12–21, 22–31 and 32–41 belong to P, C, S and F. Each block
            // is mono A3, A4, Other, money, count, followed by the same five for color, matching
            // the footer's cell order.
            gvLogData2.Columns[2].Visible = gvLogData2.Columns[3].Visible = gvLogData2.Columns[4].Visible = gvLogData2.Columns[5].Visible = gvLogData2.Columns[6].Visible = gvLogData2.Columns[7].Visible = gvLogData2.Columns[8].Visible = gvLogData2.Columns[9].Visible = gvLogData2.Columns[10].Visible = gvLogData2.Columns[11].Visible = logtypes.Contains(PrintLogTypePaperValue.P.ToString());
            gvLogData2.Columns[12].Visible = gvLogData2.Columns[13].Visible = gvLogData2.Columns[14].Visible = gvLogData2.Columns[15].Visible = gvLogData2.Columns[16].Visible = gvLogData2.Columns[17].Visible = gvLogData2.Columns[18].Visible = gvLogData2.Columns[19].Visible = gvLogData2.Columns[20].Visible = gvLogData2.Columns[21].Visible = logtypes.Contains(PrintLogTypePaperValue.C.ToString());
            gvLogData2.Columns[22].Visible = gvLogData2.Columns[23].Visible = gvLogData2.Columns[24].Visible = gvLogData2.Columns[25].Visible = gvLogData2.Columns[26].Visible = gvLogData2.Columns[27].Visible = gvLogData2.Columns[28].Visible = gvLogData2.Columns[29].Visible = gvLogData2.Columns[30].Visible = gvLogData2.Columns[31].Visible = logtypes.Contains(PrintLogTypePaperValue.S.ToString());
            gvLogData2.Columns[32].Visible = gvLogData2.Columns[33].Visible = gvLogData2.Columns[34].Visible = gvLogData2.Columns[35].Visible = gvLogData2.Columns[36].Visible = gvLogData2.Columns[37].Visible = gvLogData2.Columns[38].Visible = gvLogData2.Columns[39].Visible = gvLogData2.Columns[40].Visible = gvLogData2.Columns[41].Visible = logtypes.Contains(PrintLogTypePaperValue.F.ToString());

            // Same bottom-up merge of repeated first-column values as in gvLogData_DataBound. A
            // run of equal names ends up as one visible cell whose RowSpan equals the run length.
            int count = 1;
            for (int i = gvLogData2.Rows.Count - 1; i >= 0; i--)
            {
                if (i == 0)
                {
                    gvLogData2.Rows[i].Cells[0].RowSpan = count;
                    break;
                }

                if (gvLogData2.Rows[i].Cells[0].Text == gvLogData2.Rows[i - 1].Cells[0].Text)
                {
                    gvLogData2.Rows[i].Cells[0].Visible = false;
                    count++;
                }
                else
                {
                    gvLogData2.Rows[i].Cells[0].RowSpan = count;
                    count = 1;
                }
            }

            // 加上子群組欄位，改根據狀況取消隱藏。
            if (ddlCharType.SelectedValue == "GroupSum" || ddlCharType.SelectedValue == "ProjectGroupSum")
            {
                // Group-level views carry no user name, so the user column is hidden.
                gvLogData2.Columns[1].Visible = false;
            }
        }

        /// <summary>
        /// Makes every column visible again before binding, so that gvLogData2_DataBound can work
        /// out the hidden set from scratch for the new data.
        /// </summary>
        protected void gvLogData2_DataBinding(object sender, EventArgs e)
        {
            for (int i = 0; i < gvLogData2.Columns.Count; i++)
            {
                gvLogData2.Columns[i].Visible = true;
            }
        }

        /// <summary>
        /// Builds the three-row header for the summary grid in the same way as
        /// gvLogData_RowDataBound, formats numeric cells, and fills the footer with grand totals
        /// over the whole DataSource.
        /// </summary>
        protected void gvLogData2_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                List<string> logtypes = (List<string>)ViewState["logtypes"];

                TableCellCollection tcHeader = e.Row.Cells;
                // The generated header cells are cleared and rebuilt by hand, so the markup's
                // column headers are not used.
                tcHeader.Clear();
            
                if (ddlCharType.SelectedValue == "UserSum" || ddlCharType.SelectedValue == "GroupSum")
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Report.Sum_GroupName, RowSpan = 3, CssClass = "string" });
                }
                else
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Report.Sum_ProjectName, RowSpan = 3, CssClass = "string" });
                }

                if (ddlCharType.SelectedValue == "UserSum" || ddlCharType.SelectedValue == "ProjectSum")
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Report.Sum_UserFullName, RowSpan = 3, CssClass = "string" });
                }
                if (logtypes.Contains(PrintLogTypePaperValue.P.ToString()))
                {
                    // Each present log type spans 10 columns, two colors of five values each, in
                    // the fixed order P, C, S, F.
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Common.LogType_P, ColumnSpan = 10 });
                }
                if (logtypes.Contains(PrintLogTypePaperValue.C.ToString()))
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Common.LogType_C, ColumnSpan = 10 });
                }
                if (logtypes.Contains(PrintLogTypePaperValue.S.ToString()))
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Common.LogType_S, ColumnSpan = 10 });
                }
                if (logtypes.Contains(PrintLogTypePaperValue.F.ToString()))
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Common.LogType_F, ColumnSpan = 10 });
                }
                // The paper and sum cells are always added here. In this grid those columns are
                // never hidden.
                tcHeader.Add(new TableHeaderCell() { Text = Resources.Report.Sum_Paper, RowSpan = 3 });
                tcHeader.Add(new TableHeaderCell() { Text = Resources.Report.Sum_Sum + "</th></tr><tr>", RowSpan = 3 });

                // Row two has a mono and a color cell spanning 5 per log type. The last color cell
                // carries the markup that closes the row.
                for (int i = 0; i < logtypes.Count; i++)
                {
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Common.Color_M, ColumnSpan = 5 });
                    tcHeader.Add(new TableHeaderCell() { Text = Resources.Common.Color_C + (i == (logtypes.Count - 1) ? "</th></tr><tr>" : ""), ColumnSpan = 5 });
                }
                // Row three repeats five labels per log type and color. With types {P, S} that is
                // 2 × 2 × 5 = 20 cells. "Total cost" comes before "Total pages", matching the
                // money-then-count order of the columns.
                for (int i = 0; i < logtypes.Count * 2; i++)
                {
                    tcHeader.Add(new TableHeaderCell() { Text = "A3" });
                    tcHeader.Add(new TableHeaderCell() { Text = "A4" });
                    tcHeader.Add(new TableHeaderCell() { Text = "Other" });
                    tcHeader.Add(new TableHeaderCell() { Text = "Total cost" });
                    tcHeader.Add(new TableHeaderCell() { Text = "Total pages" });
                }

                var enumerator = tcHeader.GetEnumerator();
                StringBuilder sb = new StringBuilder("<tr>");
                while (enumerator.MoveNext())
                {
                    sb.Append(WebUtility.GetControlInnerHtml((System.Web.UI.Control)enumerator.Current));
                }
                sb.Append("</tr>");
                // This overwrites the same session key as gvLogData, so the export always uses the
                // header bound last in this session.
                Session["headerStr"] = sb.ToString();
            }
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Footer)
            {
                // The check is on the session's data type, not on the drop-down. Cells 2 through
                // 42 are rounded to whole numbers only when it is "page".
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
                // The totals cover every row in the DataSource, across all pages of the grid.
                List<SummaryTypeCountAndMoney> sum = (List<SummaryTypeCountAndMoney>)gvLogData2.DataSource;
                SummaryTypeCountAndMoney sumTotal = new SummaryTypeCountAndMoney();
                foreach (SummaryTypeCountAndMoney s in sum)
                {
                    sumTotal.PrintMonoA3 += s.PrintMonoA3;
                    sumTotal.PrintMonoA4 += s.PrintMonoA4;
                    sumTotal.PrintMonoOther += s.PrintMonoOther;
                    sumTotal.PrintMonoCountSummary += s.PrintMonoCountSummary;
                    sumTotal.PrintMonoMoneySummary += s.PrintMonoMoneySummary;
                    sumTotal.PrintColorA3 += s.PrintColorA3;
                    sumTotal.PrintColorA4 += s.PrintColorA4;
                    sumTotal.PrintColorOther += s.PrintColorOther;
                    sumTotal.PrintColorCountSummary += s.PrintColorCountSummary;
                    sumTotal.PrintColorMoneySummary += s.PrintColorMoneySummary;

                    sumTotal.CopyMonoA3 += s.CopyMonoA3;
                    sumTotal.CopyMonoA4 += s.CopyMonoA4;
                    sumTotal.CopyMonoOther += s.CopyMonoOther;
                    sumTotal.CopyMonoCountSummary += s.CopyMonoCountSummary;
                    sumTotal.CopyMonoMoneySummary += s.CopyMonoMoneySummary;
                    sumTotal.CopyColorA3 += s.CopyColorA3;
                    sumTotal.CopyColorA4 += s.CopyColorA4;
                    sumTotal.CopyColorOther += s.CopyColorOther;
                    sumTotal.CopyColorCountSummary += s.CopyColorCountSummary;
                    sumTotal.CopyColorMoneySummary += s.CopyColorMoneySummary;

                    sumTotal.ScanMonoA3 += s.ScanMonoA3;
                    sumTotal.ScanMonoA4 += s.ScanMonoA4;
                    sumTotal.ScanMonoOther += s.ScanMonoOther;
                    sumTotal.ScanMonoCountSummary += s.ScanMonoCountSummary;
                    sumTotal.ScanMonoMoneySummary += s.ScanMonoMoneySummary;
                    sumTotal.ScanColorA3 += s.ScanColorA3;
                    sumTotal.ScanColorA4 += s.ScanColorA4;
                    sumTotal.ScanColorOther += s.ScanColorOther;
                    sumTotal.ScanColorCountSummary += s.ScanColorCountSummary;
                    sumTotal.ScanColorMoneySummary += s.ScanColorMoneySummary;

                    sumTotal.FaxMonoA3 += s.FaxMonoA3;
                    sumTotal.FaxMonoA4 += s.FaxMonoA4;
                    sumTotal.FaxMonoOther += s.FaxMonoOther;
                    sumTotal.FaxMonoCountSummary += s.FaxMonoCountSummary;
                    sumTotal.FaxMonoMoneySummary += s.FaxMonoMoneySummary;
                    sumTotal.FaxColorA3 += s.FaxColorA3;
                    sumTotal.FaxColorA4 += s.FaxColorA4;
                    sumTotal.FaxColorOther += s.FaxColorOther;
                    sumTotal.FaxColorCountSummary += s.FaxColorCountSummary;
                    sumTotal.FaxColorMoneySummary += s.FaxColorMoneySummary;

                    sumTotal.PaperCostSummary += s.PaperCostSummary;

                    sumTotal.CountTotal += s.CountTotal;
                    sumTotal.MoneyTotal += s.MoneyTotal;
                }
                e.Row.Cells[0].Text = Resources.Report.Sum_Sum;
                if (ddlCharType.SelectedValue == "UserSum" || ddlCharType.SelectedValue == "ProjectSum")
                {
                    // In per-user views the label cell spans the group and user columns. Cell 1 is
                    // hidden either way so that the following cells stay in place.
                    e.Row.Cells[0].ColumnSpan = 2;
                }
                e.Row.Cells[1].Visible = false;
                e.Row.Cells[2].Text = sumTotal.PrintMonoA3.ToString();
                e.Row.Cells[3].Text = sumTotal.PrintMonoA4.ToString();
                e.Row.Cells[4].Text = sumTotal.PrintMonoOther.ToString();
                // Within each five-cell block the money summary comes before the count summary,
                // the same order as the "Total cost" and "Total pages" header cells.
                e.Row.Cells[5].Text = sumTotal.PrintMonoMoneySummary.ToString();
                e.Row.Cells[6].Text = sumTotal.PrintMonoCountSummary.ToString();
                e.Row.Cells[7].Text = sumTotal.PrintColorA3.ToString();
                e.Row.Cells[8].Text = sumTotal.PrintColorA4.ToString();
                e.Row.Cells[9].Text = sumTotal.PrintColorOther.ToString();
                e.Row.Cells[10].Text = sumTotal.PrintColorMoneySummary.ToString();
                e.Row.Cells[11].Text = sumTotal.PrintColorCountSummary.ToString();
                e.Row.Cells[12].Text = sumTotal.CopyMonoA3.ToString();
                e.Row.Cells[13].Text = sumTotal.CopyMonoA4.ToString();
                e.Row.Cells[14].Text = sumTotal.CopyMonoOther.ToString();
                e.Row.Cells[15].Text = sumTotal.CopyMonoMoneySummary.ToString();
                e.Row.Cells[16].Text = sumTotal.CopyMonoCountSummary.ToString();
                e.Row.Cells[17].Text = sumTotal.CopyColorA3.ToString();
                e.Row.Cells[18].Text = sumTotal.CopyColorA4.ToString();
                e.Row.Cells[19].Text = sumTotal.CopyColorOther.ToString();
                e.Row.Cells[20].Text = sumTotal.CopyColorMoneySummary.ToString();
                e.Row.Cells[21].Text = sumTotal.CopyColorCountSummary.ToString();
                e.Row.Cells[22].Text = sumTotal.ScanMonoA3.ToString();
                e.Row.Cells[23].Text = sumTotal.ScanMonoA4.ToString();
                e.Row.Cells[24].Text = sumTotal.ScanMonoOther.ToString();
                e.Row.Cells[25].Text = sumTotal.ScanMonoMoneySummary.ToString();
                e.Row.Cells[26].Text = sumTotal.ScanMonoCountSummary.ToString();
                e.Row.Cells[27].Text = sumTotal.ScanColorA3.ToString();
                e.Row.Cells[28].Text = sumTotal.ScanColorA4.ToString();
                e.Row.Cells[29].Text = sumTotal.ScanColorOther.ToString();
                e.Row.Cells[30].Text = sumTotal.ScanColorMoneySummary.ToString();
                e.Row.Cells[31].Text = sumTotal.ScanColorCountSummary.ToString();
                e.Row.Cells[32].Text = sumTotal.FaxMonoA3.ToString();
                e.Row.Cells[33].Text = sumTotal.FaxMonoA4.ToString();
                e.Row.Cells[34].Text = sumTotal.FaxMonoOther.ToString();
                e.Row.Cells[35].Text = sumTotal.FaxMonoMoneySummary.ToString();
                e.Row.Cells[36].Text = sumTotal.FaxMonoCountSummary.ToString();
                e.Row.Cells[37].Text = sumTotal.FaxColorA3.ToString();
                e.Row.Cells[38].Text = sumTotal.FaxColorA4.ToString();
                e.Row.Cells[39].Text = sumTotal.FaxColorOther.ToString();
                e.Row.Cells[40].Text = sumTotal.FaxColorMoneySummary.ToString();
                e.Row.Cells[41].Text = sumTotal.FaxColorCountSummary.ToString();
                e.Row.Cells[42].Text = sumTotal.PaperCostSummary.ToString();
                // Cell 42 gets the paper cost total and cell 43 the money total. Both follow the
                // 40 type cells.
                e.Row.Cells[43].Text = sumTotal.MoneyTotal.ToString();
            }
        }

        /// <summary>
        /// Paging runs FillLogData2 again from the current controls, so both queries are repeated
        /// with any changed filter values.
        /// </summary>
        protected void gvLogData2_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvLogData2.PageIndex = e.NewPageIndex;
            FillLogData2();
        }

        /// <summary>
        /// Re-evaluates whether the sub-group checkbox applies each time the chart type changes.
        /// </summary>
        protected void ddlCharType_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindCheckBoxContainSubSector();
        }

        /// <summary>
        /// The checkbox is hidden by default and shown only when multiple groups are enabled and
        /// "GroupSum" is selected.
        /// </summary>
        private void BindCheckBoxContainSubSector()
        {
            chkIsAdvGroup.Visible = false;
            if (OptionBLL.EnableMultipleGroup() && ddlCharType.SelectedValue == "GroupSum")
            {
                chkIsAdvGroup.Visible = true;
            }
        }

        /// <summary>
        /// Returns true only for "GroupSum" with the checkbox both visible and checked. A box left
        /// checked from an earlier choice is ignored once another chart type hides it.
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
