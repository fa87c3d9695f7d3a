/*
 * Builds a dashboard on the first load of the page: a printer list, top-five tables and column
 * charts of users, groups and printers by pages printed, and a summary of counts plus last week's
 * job totals. Page_PreInit picks the master page from the multiple-group option. For users who are
 * not system administrators, each top-five and printer query is limited to the printer or group
 * IDs in RightsInfo. The reporting window is kept in static fields that Page_Load sets before
 * FillSummary reads them. A timer hides the service-deadline notice on its first tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Web.Common;
using System.Text.RegularExpressions;
using System.Security.AccessControl;

namespace PrintControl.Web.Home
{
    public partial class Welcome : BasePage
    {
        //传递参数
        public static DateTime _dtStart = DateTime.Now;
        /// <summary>
        /// These are static, so one value is held per application domain, not per page instance.
        /// Page_Load overwrites both on every first load before FillSummary uses them.
        /// </summary>
        public static DateTime _dtEnd = DateTime.Now;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page can only be switched in PreInit, before the page's control tree is
            // built from it.
            if (OptionBLL.EnableMultipleGroup())
                Page.MasterPageFile = "~/Site.Master";
            else
                Page.MasterPageFile = "~/OldSite.Master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
               
                 //默认上周时段
                    DateTime dtMonday = GetMondayDate(DateTime.Now);
                    DateTime dtLastMonday = dtMonday.AddDays(-7);
                    _dtStart = DateTime.Parse(dtLastMonday.ToString("yyyy-MM-dd 00:00:00"));
                    _dtEnd = DateTime.Parse(dtMonday.ToString("yyyy-MM-dd 00:00:00"));

                FillPrinters();
                FillTopUser();
                FillTopGroup();
                FillTopPrinter();
                // The summary is filled for every user, and the block is only hidden afterwards
                // for non-administrators.
                FillSummary();
                //非管理员，不显示统计信息
                if (!IsSysAdmin)
                    divSummary.Visible = false;

                //Service Deadline 提示
                if (!string.IsNullOrEmpty(ProductInfo.RegInfo.ServiceDeadlineDate))
                {
                    DateTime deadlineDate = DateTime.Parse(ProductInfo.RegInfo.ServiceDeadlineDate);
                    DateTime newDeadlineDate = deadlineDate.Date;
                    // The notice shows when the deadline date is less than 15 days ahead or
                    // already past. A deadline 10 days away triggers it, and one 20 days away does
                    // not.
                    if (DateTime.Now.AddDays(15) > newDeadlineDate)
                    {
                        Timer1.Enabled = true;
                        pnlServiceDeadlineNotify.Visible = true;
                    }
                }
            }
        }

        protected void Timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer on its first tick means the notice stays up for one timer
            // interval only.
            Timer1.Enabled = false;
            pnlServiceDeadlineNotify.Visible = false;
        }

        #region "Printer Information"
        private void FillPrinters()
        {

            List<Param> paramList = new List<Param>();
             //分权管理员权限控制
            if (!IsSysAdmin)
            {
                List<int> sel_PrinterID = new List<int>();
                sel_PrinterID = RightsInfo.PrinterView;
                // Several IDs become one string with Type "IN". For IDs 3, 7 and 9, the loop
                // builds "(3,7,9,", Remove drops the trailing comma, and ") " closes it as
                // "(3,7,9) ".
                if (sel_PrinterID != null && sel_PrinterID.Count() > 1)
                {
                    StringBuilder printerIDs = new StringBuilder("(");
                    sel_PrinterID.ToList().ForEach(q =>
                    {
                        printerIDs.Append("").Append(q + ",");
                    });
                    printerIDs.Remove(printerIDs.Length - 1, 1);
                    printerIDs.Append(") ");
                    paramList.Add(new Param { Name = "PrinterID", Value = printerIDs, Type = "IN" });
                }
                else if (sel_PrinterID != null && sel_PrinterID.Count() == 1)
                {
                    paramList.Add(new Param { Name = "PrinterID", Value = sel_PrinterID[0] });
                }
                else
                {
                    // With no permitted printers, the filter is still added with the value -1
                    // instead of being left out. That way a non-administrator never runs the query
                    // without a printer filter.
                    paramList.Add(new Param { Name = "PrinterID", Value = -1 });
                }
            }
            List<PrinterWithServerInfo> printers = PrintersBLL.GetPrintersWithServerByFilter(paramList, 5);
            // The results are re-sorted by total pages, highest first, before binding.
            gvPrinters.DataSource = printers.OrderByDescending(q => q.TotalPages);
            gvPrinters.DataBind();
        }
        #endregion

        #region "Top 5"
        #region "User"
        private void FillTopUser()
        {
            List<Param> paramList = new List<Param>();
            if (!IsSysAdmin)
            {

                string sel_Account = Session["LoginUser"].ToString();    //当前用户account
                List<int> sel_GroupID = new List<int>();
                sel_GroupID = RightsInfo.GroupView;      //当前用户分权组唯独member权限组
                // This uses the same single-value, IN-list or -1 scheme as the printer filter,
                // applied to the permitted group IDs.
                if (sel_GroupID != null && sel_GroupID.Count() == 1)
                {
                    paramList.Add(new Param { Name = "GroupID", Value = sel_GroupID[0] });
                }
                else if (sel_GroupID != null && sel_GroupID.Count() > 1)
                {
                    StringBuilder sb_groupid = new StringBuilder("(");
                    sel_GroupID.ToList().ForEach(q =>
                    {
                        sb_groupid.Append("").Append(q + ",");
                    });
                    sb_groupid.Remove(sb_groupid.Length - 1, 1);
                    sb_groupid.Append(") ");
                    paramList.Add(new Param { Name = "GroupID", Value = sb_groupid, Type = "IN" });
                }
                else
                {
                    paramList.Add(new Param { Name = "GroupID", Value = -1 });
                }
            }
            List<UsersEntity> users = UsersBLL.GetUsersByFilter(paramList, 5, "");
            users = users.OrderByDescending(q => q.TotalPages).ToList();
            bool IsFullName = OptionBLL.ReportIsFullName();
            // When the report option asks for full names, UserName is overwritten before binding.
            // Both the grid and the chart then show the full name.
            if (IsFullName)
            {
                users.ForEach(p =>
                {
                    p.UserName = p.UserFullName; //fullname
                });
            }
            gvUser.DataSource = users;
            gvUser.DataBind();

            Series users_series = new Series("Series");
            foreach (UsersEntity user in users)
            {
                // A null name becomes empty so the Length check below cannot fail. The axis label
                // keeps only the first 10 characters, and the point label shows pages with no
                // decimals.
                user.UserName = (string.IsNullOrEmpty(user.UserName) ? string.Empty : user.UserName);
                users_series.Points.Add(new DataPoint { YValues = new double[] { Convert.ToDouble(user.TotalPages) }, AxisLabel = (user.UserName.Length > 10 ? user.UserName.Substring(0, 10) : user.UserName), Label = user.TotalPages.ToString("F0") });
            }
            // The series is added under the name "Series" and then configured through that name.
            // The chart area is looked up as "ChartArea".
            chartUsers.Series.Add(users_series);
            chartUsers.Series["Series"].ChartType = SeriesChartType.Column;
            chartUsers.ChartAreas["ChartArea"].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            chartUsers.ChartAreas["ChartArea"].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
        }
        #endregion

        #region "Group"
        private void FillTopGroup()
        {
            List<Param> paramList = new List<Param>();
            if (!IsSysAdmin)
            {

                string sel_Account = Session["LoginUser"].ToString();    //当前用户account
                List<int> sel_GroupID = new List<int>();
                sel_GroupID = RightsInfo.GroupView;      //当前用户分权组唯独member权限组
                // This is the same group filter as in FillTopUser.
                if (sel_GroupID != null && sel_GroupID.Count() == 1)
                {
                    paramList.Add(new Param { Name = "GroupID", Value = sel_GroupID[0] });
                }
                else if (sel_GroupID != null && sel_GroupID.Count() > 1)
                {
                    StringBuilder sb_groupid = new StringBuilder("(");
                    sel_GroupID.ToList().ForEach(q =>
                    {
                        sb_groupid.Append("").Append(q + ",");
                    });
                    sb_groupid.Remove(sb_groupid.Length - 1, 1);
                    sb_groupid.Append(") ");
                    paramList.Add(new Param { Name = "GroupID", Value = sb_groupid, Type = "IN" });
                }
                else
                {
                    paramList.Add(new Param { Name = "GroupID", Value = -1 });
                }
            }
            List<GroupsEntity> groups = GroupsBLL.GetGroupsByFilter(paramList, 5);

            groups = groups.OrderByDescending(q => q.TotalPages).ToList();

            // Group names are shortened only when multiple groups are enabled, and the shortening
            // happens before both the grid and the chart use them.
            if (OptionBLL.EnableMultipleGroup())
            {
                groups.ForEach(p => p.GroupName = this.SubstringGroupName(p.GroupName));
            }

            gvGroup.DataSource = groups;
            gvGroup.DataBind();

            Series users_series = new Series("Series");
            foreach (GroupsEntity group in groups)
            {
                group.GroupName = (string.IsNullOrEmpty(group.GroupName) ? string.Empty : group.GroupName);
                users_series.Points.Add(new DataPoint { YValues = new double[] { Convert.ToDouble(group.TotalPages) }, AxisLabel = (group.GroupName.Length > 10 ? group.GroupName.Substring(0, 10) : group.GroupName), Label = group.TotalPages.ToString("F0") });
            }
            chartGroups.Series.Add(users_series);
            chartGroups.Series["Series"].ChartType = SeriesChartType.Column;
            chartGroups.ChartAreas["ChartArea"].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            chartGroups.ChartAreas["ChartArea"].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
        }

        private string SubstringGroupName(string strGroupName)
        {
            // Null, empty or all-whitespace names return an empty string.
            if (string.IsNullOrEmpty(strGroupName) || string.IsNullOrEmpty(strGroupName.Trim()))
            {
                return "";
            }
            else
            {
                #region
                // A name with at least three backslash-separated parts keeps only its last two
                // parts: "A\B\C\D" gives "C\D". "A\B" stays unchanged because the part before the
                // last backslash has no backslash of its own. A backslash at position 0 is not
                // counted, so "\B" also stays as it is.
                if (strGroupName.LastIndexOf("\\") > 0)
                {
                    int i = strGroupName.LastIndexOf("\\");
                    string TempStr = strGroupName.Substring(0, i);
                    int j = 0;
                    string DeptID = "", TempDeptID = "", str = "";
                    if (TempStr.LastIndexOf("\\") > 0)
                    {
                        j = TempStr.LastIndexOf("\\");
                        TempDeptID = TempStr.Substring(j + 1, TempStr.Length - j - 1);
                        DeptID = strGroupName.Substring(i + 1, strGroupName.Length - i - 1);
                        strGroupName = TempDeptID + "\\" + DeptID;
                    }
                }
                #endregion
            }

            return strGroupName;
        }
        #endregion

        #region "Printer"
        private void FillTopPrinter()
        {
            List<Param> paramList = new List<Param>();
            if (!IsSysAdmin)
            {
                List<int> sel_PrinterID = new List<int>();
                sel_PrinterID = RightsInfo.PrinterView;
                 // This uses the same printer filter scheme as FillPrinters, here for the top-five
                 // printer chart.
                 if (sel_PrinterID != null && sel_PrinterID.Count() > 1)
                {
                    StringBuilder printerIDs = new StringBuilder("(");
                    sel_PrinterID.ToList().ForEach(q =>
                    {
                        printerIDs.Append("").Append(q + ",");
                    });
                    printerIDs.Remove(printerIDs.Length - 1, 1);
                    printerIDs.Append(") ");
                    paramList.Add(new Param { Name = "PrinterID", Value = printerIDs, Type = "IN" });
                }
                else if (sel_PrinterID != null && sel_PrinterID.Count() == 1)
                {
                    paramList.Add(new Param { Name = "PrinterID", Value = sel_PrinterID[0] });
                }
                else
                {
                    paramList.Add(new Param { Name = "PrinterID", Value = -1 });
                }
            }
            List<PrintersEntity> printers = PrintersBLL.GetPrintersByFilter(paramList, 5);
            printers = printers.OrderByDescending(q => q.TotalPages).ToList();
            gvPrinter.DataSource = printers;
            gvPrinter.DataBind();

            Series users_series = new Series("Series");
            foreach (PrintersEntity printer in printers)
            {
                printer.PrinterName = (string.IsNullOrEmpty(printer.PrinterName) ? string.Empty : printer.PrinterName);
                users_series.Points.Add(new DataPoint { YValues = new double[] { Convert.ToDouble(printer.TotalPages) }, AxisLabel = (printer.PrinterName.Length > 10 ? printer.PrinterName.Substring(0, 10) : printer.PrinterName), Label = printer.TotalPages.ToString("F0") });
            }
            chartPrinters.Series.Add(users_series);
            chartPrinters.Series["Series"].ChartType = SeriesChartType.Column;
            chartPrinters.ChartAreas["ChartArea"].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            chartPrinters.ChartAreas["ChartArea"].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
        }
        #endregion
        #endregion

        #region "Summary"
        private void FillSummary()
        {
            // These four counts are not filtered by the user's rights.
            int server_count = ServersBLL.GetServersCount();
            int user_count = UsersBLL.GetUsersCount();
            int group_count = GroupsBLL.GetGroupsCount();
            int printer_count = PrintersBLL.GetPrintersCount();

            lblUserCount.Text = user_count.ToString();
            lblGroupCount.Text = group_count.ToString();
            lblServerCount.Text = server_count.ToString();
            lblPrinterCount.Text = printer_count.ToString();

            //上期统计
            List<WelcomSummary> welcomsummary = PrintLogsBLL.GetWelcomSummary(_dtStart, _dtEnd, "P");

            // The totals are used only when exactly one summary row comes back; no rows or several
            // rows both show zeros. The cost gets the currency prefix and three decimals, so 12.5
            // displays as "12.500" after the symbol.
            if (welcomsummary != null && welcomsummary.Count == 1)
            {
                lblTotalJobs.Text = welcomsummary[0].TotalJobs.ToString("F0");
                lblTotalPages.Text = welcomsummary[0].TotalPages.ToString("F0");
                lblTotalCost.Text = WebUtility.GetCurrency() + welcomsummary[0].TotalCost.ToString("F3");
            }
            else
            {
                lblTotalJobs.Text = "0";
                lblTotalPages.Text = "0";
                lblTotalCost.Text = WebUtility.GetCurrency() + "0.000";
            }
        }
        #endregion

        private DateTime GetMondayDate(DateTime someDate)
        {
            // DayOfWeek counts Sunday as 0, so this gives the number of days since Monday:
            // Wednesday (3) gives 2. Sunday gives -1, which becomes 6 so that the result is the
            // Monday before it. The time of day is kept.
            int i = (int)someDate.DayOfWeek - 1;
            if (i == -1)
            {
                i = 6;
            }
            TimeSpan ts = new TimeSpan(i, 0, 0, 0);
            return someDate.Subtract(ts);
        }
    }
}
