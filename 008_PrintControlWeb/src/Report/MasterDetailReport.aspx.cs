/*
 * Builds a print-usage report that groups print log records by one chosen field (master) and,
 * within each master group, by a second field (detail), then binds both levels to a single grid.
 * CreateReport does all the work: it reads the filter controls, builds a Param list (date range,
 * statuses, job types and, for non-admins, the allowed groups and printers), fetches logs through
 * PrintLogsBLL, and sums pages, cost and job counts per group. Master and detail rows go into one
 * DataTable, with a "M" or "D" flag in the first column that gvData_RowDataBound uses to style
 * master rows. The sort column and direction live in ViewState so they survive postbacks; the
 * Sorting handler stores the column and calls CreateReport(true), which flips the direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PrintControl.BO;
using PrintControl.Web.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Business;
using System.Data;
using System.Text;




namespace PrintControl.Web.Report
{
    public partial class MasterDetailReport : BasePage
    {
        /// <summary>
        /// Sort direction for detail rows, kept in ViewState. The Descending default only applies
        /// before the first set, and every CreateReport call sets it: false resets it to Ascending
        /// and true flips it.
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
        /// Sort expression from the last header click, kept in ViewState. It defaults to
        /// "Pu_TotalPages" so the first report sorts detail rows by total pages. A value that
        /// matches none of the switch cases in CreateReport leaves detail rows in grouping order.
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
            set
            {
                ViewState["SortColumn"] = value;
            }
        }


        /// <summary>
        /// The master page must be chosen in PreInit, because ASP.NET does not allow MasterPageFile
        /// to be changed after this stage. The option flag picks between the two site layouts.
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
            if (!IsPostBack)
            {
                // Defaults the range to the current month. Formatting today as year/month/01 and
                // parsing it back gives the first day, and the next month's first day minus one
                // day gives the last day, so a 30-day month ends on day 30. ToString("d") writes
                // both in the current culture's short date form.
                txtStart.Text = (DateTime.Parse(DateTime.Now.ToString("yyyy/MM/01"))).ToString("d");
                txtEnd.Text = (DateTime.Parse(DateTime.Today.AddMonths(1).ToString("yyyy/MM/01")).AddDays(-1)).ToString("d"); ;
                // This adds the HTML readonly attribute rather than setting the ReadOnly property,
                // so typing is blocked while a value filled in by the calendar extender still
                // posts back and is read by the server.
                txtStart.Attributes.Add("readonly", "true");
                txtEnd.Attributes.Add("readonly", "true");
                // The report is built only on the first request; on later postbacks the button and
                // sort handlers rebuild it.
                CreateReport(false);
            }
            // Runs on every request, postbacks included, so the label always shows the range
            // currently in the boxes.
            lblDate.Text = txtStart.Text + "--" + txtEnd.Text;
        }

        /// <summary>
        /// isSort is true only when a column header was clicked; it controls whether the stored
        /// sort direction is flipped or reset to Ascending.
        /// </summary>
        private void CreateReport(bool isSort)
        {
            bool isShowFullName = OptionBLL.ReportIsFullName();
            string ddlMasterValue = ddlMaster.SelectedValue;
            string ddlDetailValue = ddlDetail.SelectedValue;

            List<string> status_list = new List<string>();
            foreach (ListItem item in chkStatus.Items)
            {
                if (item.Selected)
                {
                    status_list.Add(item.Value);
                }
            }

            List<string> jobType_list = new List<string>();
            foreach (ListItem item in chkJobType.Items)
            {
                if (item.Selected)
                {
                    jobType_list.Add(item.Value);
                }
            }

            // The date and time boxes are joined and parsed together; text that DateTime.Parse
            // cannot read throws a FormatException and stops the report.
            DateTime start = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
            DateTime end = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);

            List<Param> _params = new List<Param>();

            // Both bounds are sent as fixed-format strings, so the result does not depend on the
            // culture used to display the dates.
            _params.Add(new Param { Name = "Pu_SubmitTimeS", Value = start.ToString("yyyy/MM/dd HH:mm:ss") });
            _params.Add(new Param { Name = "Pu_SubmitTimeE", Value = end.ToString("yyyy/MM/dd HH:mm:ss") });


            if (status_list != null)
            {
                // One selected status is sent as a plain value. Two or more are joined into a
                // quoted, parenthesised list with Type "IN"; for example "1" and "3" become
                // "('1','3') ". When nothing is checked, no status parameter is added.
                if (status_list.Count == 1)
                {
                    _params.Add(new Param { Name = "Pu_Status", Value = status_list[0] });
                }
                else if (status_list.Count > 1)
                {
                    StringBuilder sb_status = new StringBuilder("(");
                    foreach (string q in status_list)
                    {
                        sb_status.Append("'").Append(q).Append("',");
                    }
                    // Removes the trailing comma left by the loop before the closing parenthesis
                    // is added.
                    sb_status.Remove(sb_status.Length - 1, 1);
                    sb_status.Append(") ");
                    _params.Add(new Param { Name = "Pu_Status", Value = sb_status, Type = "IN" });
                }
            }

            // Job types follow the same rule as statuses: one value is sent plainly, several
            // become a quoted "IN" list, and none adds nothing.
            if (jobType_list != null)
            {
                if (jobType_list.Count == 1)
                {
                    _params.Add(new Param { Name = "Pu_LogType", Value = jobType_list[0] });
                }
                else if (jobType_list.Count > 1)
                {
                    StringBuilder sb_jobType = new StringBuilder("(");
                    foreach (string q in jobType_list)
                    {
                        sb_jobType.Append("'").Append(q).Append("',");
                    }
                    sb_jobType.Remove(sb_jobType.Length - 1, 1);
                    sb_jobType.Append(") ");
                    _params.Add(new Param { Name = "Pu_LogType", Value = sb_jobType, Type = "IN" });
                }
            }



            List<PrintLogsEntity> list = new List<PrintLogsEntity>();
            // Non-admins are limited to the groups and printers in their RightsInfo; admins skip
            // both filters and get every log in the range.
            if (!IsSysAdmin)
            {
                List<int> group_views = base.RightsInfo.GroupView;
                if (group_views != null && group_views.Count() == 1)
                {
                    _params.Add(new Param { Name = "Pu_GroupID", Value = group_views[0] });
                }
                else if (group_views != null && group_views.Count() > 1)
                {
                    // Group IDs are numeric, so they are listed without quotes; for example IDs 4
                    // and 7 become "(4,7) ".
                    StringBuilder sb_groupid = new StringBuilder("(");
                    group_views.ToList().ForEach(q => sb_groupid.Append("").Append(q).Append(","));
                    sb_groupid.Remove(sb_groupid.Length - 1, 1);
                    sb_groupid.Append(") ");
                    _params.Add(new Param { Name = "Pu_GroupID", Value = sb_groupid, Type = "IN" });
                }
                else
                {
                    // With no group views, -1 is sent as the group ID instead of leaving the
                    // parameter out.
                    _params.Add(new Param { Name = "Pu_GroupID", Value = -1 });
                }

                List<int> printer_views = base.RightsInfo.PrinterView;
                // Printer views use the same rules as groups: several become an unquoted "IN"
                // list, one is sent plainly, and none sends -1.
                if (printer_views != null && printer_views.Count() > 1)
                {
                    StringBuilder printerIDs = new StringBuilder("(");
                    printer_views.ToList().ForEach(q => printerIDs.Append("").Append(q).Append(","));
                    printerIDs.Remove(printerIDs.Length - 1, 1);
                    printerIDs.Append(") ");
                    _params.Add(new Param { Name = "Pu_PrinterID", Value = printerIDs, Type = "IN" });
                }
                else if (printer_views != null && printer_views.Count() == 1)
                {
                    _params.Add(new Param { Name = "Pu_PrinterID", Value = printer_views[0] });
                }
                else
                {
                    _params.Add(new Param { Name = "Pu_PrinterID", Value = -1 });
                }

                list.AddRange(PrintLogsBLL.GetPrintLogs(_params));
            }
            else
            {
                list = PrintLogsBLL.GetPrintLogs(_params);
            }

            // With Group as the master and the charge-only-on-project option on, logs that carry a
            // project ID are dropped, keeping only those whose ProjectID is null or empty.
            if (ddlMasterValue == "Group" && OptionBLL.EnableChargeOnlyOnProject())
            {
                list = list.Where(log => log.ProjectID == "" || log.ProjectID == null).ToList();
            }

            // Groups logs by the field named in the master list. A value matching no branch falls
            // back to FileType, as "File" does. This query is deferred, so it is grouped again
            // each time it is enumerated below.
            var master = from printlog in list
                         group printlog by ddlMasterValue == "Server" ? printlog.PrinterServer
                         : ddlMasterValue == "Printer" ? printlog.PrinterName
                         : ddlMasterValue == "Group" ? printlog.GroupID.ToString()
                         : ddlMasterValue == "User" ? printlog.UserID.ToString()
                         : ddlMasterValue == "Paper" ? printlog.PaperSize
                         : ddlMasterValue == "File" ? printlog.FileType : printlog.FileType;

            // A header click flips the stored direction; any other rebuild resets it to Ascending.
            // After the first load, the first header click therefore sorts descending.
            if (isSort)
            {
                if (GridViewSortDirection == SortDirection.Descending)
                    GridViewSortDirection = SortDirection.Ascending;
                else
                    GridViewSortDirection = SortDirection.Descending;
            }
            else
            {
                GridViewSortDirection = SortDirection.Ascending;
            }
            List<MasterDetailClass> lstMaster = new List<MasterDetailClass>();
            // Group and User masters group by ID and display name together, so Key holds the ID as
            // a string and matches the key of the master query, while Name holds the readable
            // name.
            if(ddlMasterValue == "Group")
            {
                lstMaster = (from printLog in
                                      (from q in list
                                       group q by new { q.GroupID, q.GroupName })
                             select new MasterDetailClass
                             {
                                 // Pages come from TotalPages as stored, but mono and color totals
                                 // are per-copy counts multiplied by Copies. For example, 2 mono
                                 // pages with 3 copies count as 6.
                                 Key = printLog.Key.GroupID.ToString(),
                                 Name = printLog.Key.GroupName,
                                 TotalPages = printLog.Sum(log => (Convert.ToInt32(log.TotalPages))),
                                 TotalMonoPages = printLog.Sum(log => ((log.MonoPages * Convert.ToInt32(log.Copies)))),
                                 TotalColorPages = printLog.Sum(log => ((log.ColorPages * Convert.ToInt32(log.Copies)))),
                                 TotalCost = printLog.Sum(log => ((log.TotalCost))),
                                 TotalJobs = printLog.Count()
                             }
                                ).ToList();
            }
            else if(ddlMasterValue == "User")
            {
                // The report option decides whether master rows show the full name or the User
                // value. Grouping is by ID together with the chosen name.
                if (isShowFullName)
                {
                    lstMaster = (from printLog in
                                              (from q in list
                                               group q by new { q.UserID, q.UserFullName })
                                 select new MasterDetailClass
                                 {
                                     Key = printLog.Key.UserID.ToString(),
                                     Name = printLog.Key.UserFullName,
                                     TotalPages = printLog.Sum(log => (Convert.ToInt32(log.TotalPages))),
                                     TotalMonoPages = printLog.Sum(log => ((log.MonoPages * Convert.ToInt32(log.Copies)))),
                                     TotalColorPages = printLog.Sum(log => ((log.ColorPages * Convert.ToInt32(log.Copies)))),
                                     TotalCost = printLog.Sum(log => ((log.TotalCost))),
                                     TotalJobs = printLog.Count()
                                 }
                         ).ToList();
                }
                else
                {
                    lstMaster = (from printLog in
                                              (from q in list
                                               group q by new { q.UserID, q.User })
                                 select new MasterDetailClass
                                 {
                                     Key = printLog.Key.UserID.ToString(),
                                     Name = printLog.Key.User,
                                     TotalPages = printLog.Sum(log => (Convert.ToInt32(log.TotalPages))),
                                     TotalMonoPages = printLog.Sum(log => ((log.MonoPages * Convert.ToInt32(log.Copies)))),
                                     TotalColorPages = printLog.Sum(log => ((log.ColorPages * Convert.ToInt32(log.Copies)))),
                                     TotalCost = printLog.Sum(log => ((log.TotalCost))),
                                     TotalJobs = printLog.Count()
                                 }
                         ).ToList();
                }
            }
            else
            {
                // For the other master fields, the grouped value is both the key and the name
                // shown.
                lstMaster = (from printLog in master
                             select new MasterDetailClass
                                 {
                                     Key = printLog.Key,
                                     Name = printLog.Key,
                                     TotalPages = printLog.Sum(log => (Convert.ToInt32(log.TotalPages))),
                                     TotalMonoPages = printLog.Sum(log => ((log.MonoPages * Convert.ToInt32(log.Copies)))),
                                     TotalColorPages = printLog.Sum(log => ((log.ColorPages * Convert.ToInt32(log.Copies)))),
                                     TotalCost = printLog.Sum(log => ((log.TotalCost))),
                                     TotalJobs = printLog.Count()
                                 }
                         ).ToList();
            }

            // Only TotalCost gets a declared type (decimal); the other columns use the DataTable
            // default of string. Column 0, "Type", holds "M" or "D" and is read back in
            // gvData_RowDataBound.
            DataTable dt = new DataTable();
            dt.Columns.Add("Type");
            dt.Columns.Add("Name");
            dt.Columns.Add("TotalPages");
            dt.Columns.Add("TotalMonoPages");
            dt.Columns.Add("TotalColorPages");
            dt.Columns.Add("TotalCost", typeof(decimal));
            dt.Columns.Add("TotalJobs");

            foreach (MasterDetailClass sum in lstMaster)
            {
                // Master rows are added in grouping order and are not sorted; only the detail rows
                // under each one are sorted. An empty or null name is shown as "UNKNOWN".
                dt.Rows.Add("M",
                    string.IsNullOrEmpty(sum.Name) ? "UNKNOWN" : sum.Name,
                    sum.TotalPages,
                    sum.TotalMonoPages,
                    sum.TotalColorPages,
                    sum.TotalCost,
                    sum.TotalJobs
                    );

                // Finds the master group whose key equals this row's Key. Group keys are distinct,
                // so this loop runs at most once per master row.
                var details = from p in master where (p.Key == sum.Key) select p;
                foreach (var detail in details)
                {
                    List<MasterDetailClass> lstDetail = new List<MasterDetailClass>();
                    // Pre-groups the master group's logs by the detail field. User and Group are
                    // not in this chain; they are handled separately below with ID and name keys,
                    // and any other value falls back to FileType.
                    var detailGroups = ddlDetailValue == "Server" ? from printlog in detail.ToList() group printlog by printlog.PrinterServer
                                                                                                                             : ddlDetailValue == "Printer" ? from printlog in detail.ToList() group printlog by printlog.PrinterName
                                                                                                                                 : ddlDetailValue == "Paper" ? from printlog in detail.ToList() group printlog by printlog.PaperSize
                                                                                                                                     : ddlDetailValue == "File" ? from printlog in detail.ToList() group printlog by printlog.FileType
                                                                                                                                         : from printlog in detail.ToList() group printlog by printlog.FileType;

                    // A User detail groups by ID together with the name, so two users with the
                    // same name stay separate rows.
                    if (ddlDetailValue == "User")
                    {
                        if (isShowFullName)
                        {
                            lstDetail = (from printLog in
                                              (from printlog in detail.ToList()
                                               group printlog by new { printlog.UserID, printlog.UserFullName })
                                         select new MasterDetailClass
                                         {
                                             Name = printLog.Key.UserFullName,
                                             TotalPages = printLog.Sum(log => (Convert.ToInt32(log.TotalPages))),
                                             TotalMonoPages = printLog.Sum(log => ((log.MonoPages * Convert.ToInt32(log.Copies)))),
                                             TotalColorPages = printLog.Sum(log => ((log.ColorPages * Convert.ToInt32(log.Copies)))),
                                             TotalCost = printLog.Sum(log => ((log.TotalCost))),
                                             TotalJobs = printLog.Count()
                                         }
                         ).ToList();
                        }
                        else
                        {
                            lstDetail = (from printLog in
                                              (from printlog in detail.ToList()
                                               group printlog by new { printlog.UserID, printlog.User })
                                         select new MasterDetailClass
                                         {
                                             Name = printLog.Key.User,
                                             TotalPages = printLog.Sum(log => (Convert.ToInt32(log.TotalPages))),
                                             TotalMonoPages = printLog.Sum(log => ((log.MonoPages * Convert.ToInt32(log.Copies)))),
                                             TotalColorPages = printLog.Sum(log => ((log.ColorPages * Convert.ToInt32(log.Copies)))),
                                             TotalCost = printLog.Sum(log => ((log.TotalCost))),
                                             TotalJobs = printLog.Count()
                                         }
                         ).ToList();
                        }
                    }
                    else if (ddlDetailValue == "Group")
                    {
                        lstDetail = (from printLog in
                                         (from printlog in detail.ToList()
                                          group printlog by new { printlog.GroupID, printlog.GroupName })
                                     select new MasterDetailClass
                                     {
                                         Name = printLog.Key.GroupName,
                                         TotalPages = printLog.Sum(log => (Convert.ToInt32(log.TotalPages))),
                                         TotalMonoPages = printLog.Sum(log => ((log.MonoPages * Convert.ToInt32(log.Copies)))),
                                         TotalColorPages = printLog.Sum(log => ((log.ColorPages * Convert.ToInt32(log.Copies)))),
                                         TotalCost = printLog.Sum(log => ((log.TotalCost))),
                                         TotalJobs = printLog.Count()
                                     }
                         ).ToList();
                    }
                    else
                    {
                        // For Server, Printer, Paper, File or any other value, the pre-grouped
                        // detailGroups supply the rows, named by their key.
                        lstDetail = (from printLog in detailGroups
                                     select new MasterDetailClass
                                     {
                                         Name = printLog.Key,
                                         TotalPages = printLog.Sum(log => (Convert.ToInt32(log.TotalPages))),
                                         TotalMonoPages = printLog.Sum(log => ((log.MonoPages * Convert.ToInt32(log.Copies)))),
                                         TotalColorPages = printLog.Sum(log => ((log.ColorPages * Convert.ToInt32(log.Copies)))),
                                         TotalCost = printLog.Sum(log => ((log.TotalCost))),
                                         TotalJobs = printLog.Count()
                                     }
                         ).ToList();
                    }

                    // Sorts this master group's detail rows by the stored column and direction.
                    // Each case returns a new list, and an unknown column leaves the list
                    // unchanged.
                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        switch (SortColumn)
                        {
                            case "Pu_TotalPages":
                                lstDetail = lstDetail.OrderBy(q => q.TotalPages).ToList<MasterDetailClass>();
                                break;
                            case "Pu_TotalMonoPages":
                                lstDetail = lstDetail.OrderBy(q => q.TotalMonoPages).ToList<MasterDetailClass>();
                                break;
                            case "Pu_TotalColorPages":
                                lstDetail = lstDetail.OrderBy(q => q.TotalColorPages).ToList<MasterDetailClass>();
                                break;
                            case "Pu_TotalCost":
                                lstDetail = lstDetail.OrderBy(q => q.TotalCost).ToList<MasterDetailClass>();
                                break;
                            case "Pu_TotalJobs":
                                lstDetail = lstDetail.OrderBy(q => q.TotalJobs).ToList<MasterDetailClass>();
                                break;
                        }
                    }
                    else
                    {
                        switch (SortColumn)
                        {
                            case "Pu_TotalPages":
                                lstDetail = lstDetail.OrderByDescending(q => q.TotalPages).ToList<MasterDetailClass>();
                                break;
                            case "Pu_TotalMonoPages":
                                lstDetail = lstDetail.OrderByDescending(q => q.TotalMonoPages).ToList<MasterDetailClass>();
                                break;
                            case "Pu_TotalColorPages":
                                lstDetail = lstDetail.OrderByDescending(q => q.TotalColorPages).ToList<MasterDetailClass>();
                                break;
                            case "Pu_TotalCost":
                                lstDetail = lstDetail.OrderByDescending(q => q.TotalCost).ToList<MasterDetailClass>();
                                break;
                            case "Pu_TotalJobs":
                                lstDetail = lstDetail.OrderByDescending(q => q.TotalJobs).ToList<MasterDetailClass>();
                                break;
                        }
                    }
                    foreach (MasterDetailClass data in lstDetail)
                    {
                        // Detail rows follow their master row directly in the table, so the grid
                        // shows each group as a master line followed by its detail lines.
                        dt.Rows.Add("D",
                        string.IsNullOrEmpty(data.Name) ? "UNKNOWN" : data.Name,
                        data.TotalPages,
                        data.TotalMonoPages,
                        data.TotalColorPages,
                        data.TotalCost,
                        data.TotalJobs
                        );
                    }

                }
            }
            // Rebinding raises RowDataBound for each row and then DataBound, where header text,
            // row styling and column visibility are applied.
            gvData.DataSource = dt;
            gvData.DataBind();
        }

        protected void gvData_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The column is stored before the rebuild so CreateReport sorts by it, and passing
            // true flips the direction on each header click.
            SortColumn = e.SortExpression;
            CreateReport(true);
        }

        protected void gvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                // The first header cell shows both chosen levels, such as the master text, a
                // slash, then the detail text.
                e.Row.Cells[0].Text = ddlMaster.SelectedItem.Text + "/" + ddlDetail.SelectedItem.Text;
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                DataRowView drv = (DataRowView)e.Row.DataItem;
                // Master rows are found by the "M" flag in the first DataTable column and get the
                // "master" CSS class.
                if(drv.Row[0].ToString() == "M")
                {
                    e.Row.CssClass = "master";
                }
            }
        }

        /// <summary>
        /// A new submit resets the sort direction to Ascending but keeps the stored sort column.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            CreateReport(false);
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            // The file name is built from the two date boxes with "/" removed, so a box holding
            // "a/b/c" contributes "abc".
            WebUtility.ToMIME(gvData, string.Format("MasterDetail_{0}_{1}.xls", txtStart.Text.Replace("/", ""), txtEnd.Text.Replace("/", "")));
        }

        /// <summary>
        /// An empty override turns off the ASP.NET check that a control must render inside a server
        /// form, which lets the grid be rendered on its own, as the export does.
        /// </summary>
        public override void VerifyRenderingInServerForm(System.Web.UI.Control control)
        {
        }

        protected void gvData_DataBound(object sender, EventArgs e)
        {
            // When the option is off, grid columns at index 2 and 3 are hidden after every bind.
            if (!OptionBLL.IsDetailRecord())
            {
                gvData.Columns[2].Visible = false;
                gvData.Columns[3].Visible = false;
            }
        }
    }
}
