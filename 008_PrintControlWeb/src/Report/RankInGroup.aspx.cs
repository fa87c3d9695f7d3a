using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Configuration;

using AjaxControlToolkit;

using System.Web.UI.DataVisualization.Charting;
using PrintControl.BO;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Web.Common;
using System.Text;

namespace PrintControl.Web.Report
{
    public partial class RankInGroup : BasePage
    {
        private List<Summary> _summary = new List<Summary>();

        /// <summary>
        /// MasterPageFile can only be changed in PreInit. Later stages throw.
        /// </summary>
        protected new void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                Page.MasterPageFile = "~/Site.Master";
            }
            else
                Page.MasterPageFile = "~/OldSite.Master";
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Accordion accMenu = (Accordion)Master.FindControl("accMenu");
            accMenu.SelectedIndex = 3;

            if (!Page.IsPostBack)
            {

                string isAutologon = Request.QueryString["isAutologon"] ?? "null";
                if (!string.IsNullOrEmpty(isAutologon) && isAutologon != "null")
                {
                    AutoLogonByUserName("admin", "");
                }

                GetCurrentRequestInfo();
                SortColumn = "Pu_TotalPages";
                this.CreateChart(true);
                // Enter in the form triggers the export button.
                Master.Page.Form.DefaultButton = this.btnExport.UniqueID;
                this.Form.DefaultFocus = this.btnExport.ClientID;
            }
        }

        protected void AutoLogonByUserName(string strLogonUser, string strLogonPwd)
        {
            string customerCode = OptionBLL.GetCustomerCode();
            // Code "D" always blocks login, "W" blocks on Mondays and "M" blocks on the first day
            // of the month. In those cases an alert is shown and no login is tried.
            if ((customerCode == "D") ||
                (customerCode == "W" && DateTime.Now.DayOfWeek == DayOfWeek.Monday) ||
                (customerCode == "M" && DateTime.Now.Day == 1))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Error",
                    string.Format("alert('{0}');", Resources.Common.Msg_LisenceError), true);
                return;
            }

            // Names found among admins are checked against the admin store. Any other name goes
            // through the user login.
            if (AdminsBLL.GetAdminsByName(strLogonUser) != null)
            {
                if (AdminsBLL.Validate(strLogonUser, strLogonPwd))
                {
                    OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_LoginSuccess, strLogonUser));
                    Session.Add("LoginUser", strLogonUser.ToLower());
                    Session.Add("IsSysAdmin", true);
                    // With no query string, redirect with the default status and job type filters.
                    // Otherwise rebuild the URL from the incoming parameters.
                    if (string.IsNullOrEmpty(Request.QueryString.ToString()))
                    {
                        String url = "~/Report/RankInGroup.aspx?startDate=&endDate=&status=P,D&jobType=P,C,S,F";
                        Response.Redirect(url);
                    }

                    else
                    {
                        startDate = Request.QueryString["startDate"] ?? "null";
                        endDate = Request.QueryString["endDate"] ?? "null";
                        string status = Request.QueryString["status"] ?? "null";
                        string jobType = Request.QueryString["jobType"] ?? "null";
                        string groupID = Request.QueryString["groupID"] ?? "null";
                        StringBuilder sb = new StringBuilder();
                        string url = "~/Report/RankInGroup.aspx?startDate={0}&endDate={1}&status={2}&jobType={3}";
                        sb.Append(string.Format(url, startDate, endDate, status, jobType));
                        // groupID is added only when it was present, since "null" marks a missing
                        // value.
                        if (!string.IsNullOrEmpty(groupID) && groupID != "null")
                        {
                            sb.Append("&groupID=" + groupID);
                        }
                        Response.Redirect(sb.ToString());
                    }
                }
                else
                {
                    OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_LoginFailed, strLogonUser));
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning",
                        string.Format("alert('{0}');", Resources.Default.Default_LoginFailed), true);
                }
            }
            else
            {
                UserLogin(strLogonUser, strLogonPwd);
            }
        }

        protected void UserLogin(string username, string password)
        {
            bool isUserNet;
            bool isAdministrator;
            RightsInfo rightsInfo;
            bool result = UsersBLL.Validate(username, password, out isUserNet, out isAdministrator, out rightsInfo, false);

            if (!result)
            {
                OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_LoginFailed, username));
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning",
                    string.Format("alert('{0}');", Resources.Default.Default_LoginFailed), true);
                return;
            }

            // Keep only the part after a backslash, so "X\name" becomes "name". A leading
            // backslash (index 0) is trimmed instead.
            username = username.IndexOf('\\') > 0 ? username.Substring((username.IndexOf('\\') + 1)) : username.TrimStart('\\');
            UsersEntity user = UsersBLL.GetUserByName(username);
            user.LoginDttm = DateTime.Now;
            user.LoginIP = Request.UserHostAddress;
            user.LoginTimes = user.LoginTimes + 1;
            UsersBLL.UpdateUser(user);

            OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_LoginSuccess, username));
            Session.Add("LoginUser", username.ToLower());
            Session.Add("IsSysAdmin", isAdministrator);
            Session.Add("RightsInfo", rightsInfo);

            // Only users with isUserNet reach this report. Others go to their own printed job
            // page.
            if (isUserNet)
            {
                if (string.IsNullOrEmpty(Request.QueryString["url"]))
                {
                    String url = "~/Report/RankInGroup.aspx?startDate=&endDate=&status=P,D&jobType=P,C,S,F";
                    Response.Redirect(url);
                }
                else
                {
                    startDate = Request.QueryString["startDate"] ?? "null";
                    endDate = Request.QueryString["endDate"] ?? "null";
                    string status = Request.QueryString["status"] ?? "null";
                    string jobType = Request.QueryString["jobType"] ?? "null";
                    string groupID = Request.QueryString["groupID"] ?? "null";
                    StringBuilder sb = new StringBuilder();
                    string url = "~/Report/RankInGroup.aspx?startDate={0}&endDate={1}&status={2}&jobType={3}";
                    sb.Append(string.Format(url, startDate, endDate, status, jobType));
                    if (!string.IsNullOrEmpty(groupID) && groupID != "null")
                    {
                        sb.Append("&groupID=" + groupID);
                    }
                    Response.Redirect(sb.ToString());
                }
            }
            else
            {
                Response.Redirect("~/UserEntrance/PrintedJob.aspx");
            }
        }
        protected void GetCurrentRequestInfo()
        {
            startDate = Request.QueryString["startDate"] ?? "null";
            endDate = Request.QueryString["endDate"] ?? "null";
            string groupID = Request.QueryString["groupID"] ?? "null";
            string status = Request.QueryString["status"] ?? "null";
            string jobType = Request.QueryString["jobType"] ?? "null";
            string dataType = Request.QueryString["dataType"];
            string style = Request.QueryString["ddlStyle"];
            string color = Request.QueryString["color"] ?? "null";
            string duplex = Request.QueryString["duplex"] ?? "null";

            if (!string.IsNullOrEmpty(groupID) && groupID != "null")
            {
                GroupsEntity group = GroupsBLL.GetGroupByID(Convert.ToInt32(groupID));
                if (group != null)
                {
                    this.lblRankInGroupTitle.Text = group.GroupName + "--->>>" + Resources.Report.Rank_Title;
                }
                else
                {
                    this.lblRankInGroupTitle.Text = Resources.Report.Rank_Title;
                }
                
            }
            else
            {
                this.lblRankInGroupTitle.Text = Resources.Report.Rank_Title;
            }

            string[] statusArray = status.Split(',');
            string[] jobTypeArray = jobType.Split(',');

            // Map the color words to codes without regard to case. Any other value passes through
            // unchanged.
            if (color.ToLower() == "color")
            {
                color = "C";
            }
            else if (color.ToLower() == "mono")
            {
                color = "M";
            }
            else if (color.ToLower() == "auto")
            {
                color = "A";
            }
            // Single and duplex words become "S" and "H". Other values are left as given.
            if (duplex.ToLower() == "single")
            {
                duplex = "S";
            }
            else if (duplex.ToLower() == "duplex")
            {
                duplex = "H";
            }
            List<int> visibleGroups = new List<int>();

            if (!IsSysAdmin)
            {
                if (OptionBLL.EnableMultipleGroup())
                {
                    // Non-admins in multiple-group mode see their sub-groups.
                    visibleGroups = GroupsBLL.GetSubGroupsByUsername(Session["LoginUser"].ToString()).Select(q => q.GroupID).ToList();
                }
                else
                {
                    if (RightsInfo.GroupView.Count > 0)
                    {
                    }
                }
            }
        }

        private void CreateChart(bool isSort)
        {
            startDate = Request.QueryString["startDate"] ?? "null";
            endDate = Request.QueryString["endDate"] ?? "null";
            string groupID = Request.QueryString["groupID"] ?? "null";
            // "null" marks a missing parameter. Without both dates, nothing is bound and the grid
            // and chart stay empty.
            if (startDate == "null" || endDate == "null")
            {
                return;
            }
            lblDate.Text = DateTime.Parse(startDate).ToShortDateString() + "--" +
                          DateTime.Parse(endDate).ToShortDateString();
            string style = Request.QueryString["ddlStyle"] ?? "Column";
            string type = style;
            string topType = "Pu_UserID";
            string status = Request.QueryString["status"] ?? "null";
            string jobType = Request.QueryString["jobType"] ?? "null";
            string dataType = Request.QueryString["dataType"];

            // Splitting "P,D," gives a trailing empty entry. The loops below drop empty items
            // before they reach the query.
            string[] statusArray = status.Split(',');
            string[] jobTypeArray = jobType.Split(',');

            List<string> t_statusArray = new List<string>();
            foreach (string item in statusArray)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    t_statusArray.Add(item);
                }
            }
            List<string> t_jobTypeArray = new List<string>();
            foreach (var item in jobTypeArray)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    t_jobTypeArray.Add(item);
                }
            }

            DateTime fromDttm = DateTime.Parse(startDate);
            // Stretch the end date to the last second of that day so the whole day is included. An
            // end date at midnight plus one day minus one second gives 23:59:59.
            DateTime toDttm = DateTime.Parse(endDate).AddDays(1).AddSeconds(-1);
            string strWhere = GetFilterByLoginUserName(Session["LoginUser"].ToString());
            if (!String.IsNullOrEmpty(groupID) && groupID != "null")
            {
                // The group ID is parsed to an int before it enters the filter text. A non-numeric
                // value throws a FormatException.
                strWhere += string.Format("and Pu_GroupID = {0} ", Convert.ToInt32(groupID));
            } 
            // The direction sent to the query and the stored one are kept opposite. With no stored
            // value (Descending), the first load queries "DESC" and stores Ascending, so the next
            // sort click queries "ASC". Paging passes isSort false, which reads the stored value
            // inverted and queries "DESC" again, repeating the order last used.
            List<Summary> result = ReportBLL.GetSummary(fromDttm, toDttm, topType, t_jobTypeArray, t_statusArray, SortColumn,
                                                         isSort ? GridViewSortDirection == SortDirection.Ascending ? "ASC" : "DESC" : GridViewSortDirection == SortDirection.Ascending ? "DESC" : "ASC", strWhere);
            // Flip the stored direction only on a sort, so the next header click reverses the
            // order. Paging leaves it unchanged.
            GridViewSortDirection = (isSort ? GridViewSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending : GridViewSortDirection);
            this.gvData.DataSource = _summary = result;
            // The page instance and its _summary field are new on each request, so the export
            // postback reads the bound list from session instead.
            Session["RankInGroupSummary"] = result;
            this.gvData.DataBind();
            int maxColumnCount = int.Parse(ConfigurationManager.AppSettings["MaxColumm"]);
            // Cap the chart at MaxColumm points. With MaxColumm 10, 25 rows chart the first 10 and
            // 4 rows chart all 4. GetRange would throw if asked for more rows than exist.
            maxColumnCount = result.Count > maxColumnCount ? maxColumnCount : result.Count;
            chart.DataSource = result.GetRange(0, maxColumnCount);
            chart.DataBind();
            chart.ChartAreas["chartArea"].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            chart.ChartAreas["chartArea"].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

            switch (type)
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
                    // A pie shows one series, so only series 1 is left enabled.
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

        protected void btnExport_Click(object sender, EventArgs e)
        {
            string startDate = Request.QueryString["startDate"] ?? "null";
            string endDate = Request.QueryString["endDate"] ?? "null";

            // This evaluates to "Top User".
            string title = "Top " + "Pu_UserID".Replace("Pu_", "").Replace("ID", "");

            // Fall back to the field when the session has no list, e.g. if it expired.
            List<Summary> summary = Session["RankInGroupSummary"] as List<Summary> ?? _summary;
            WebUtility.ExportReport(summary, title, DateTime.Parse(startDate), DateTime.Parse(endDate), Resources.Report.Rank_Filter_SumType_User);
        }

        protected void gvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            #region add the hypernavigate url for filtered user

            string groupID = Request.QueryString["groupID"] ?? "null";
            string status = Request.QueryString["status"] ?? "null";
            string jobType = Request.QueryString["jobType"] ?? "null";

            if (e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Cells[0].Text = Resources.Report.Rank_Filter_SumType_User;
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                StringBuilder url = new StringBuilder();
                HyperLink hlk = (HyperLink)e.Row.Cells[0].FindControl("hylName");
                url.Append("~/Report/PrintLogReport.aspx?" + "userID");
                // Drop one trailing comma from the link values, e.g. "P,D," becomes "P,D".
                if (status.EndsWith(","))
                {
                    status = status.Remove(status.Length - 1);
                }
                if (jobType.EndsWith(","))
                {
                    jobType = jobType.Remove(jobType.Length - 1);
                }
                hlk.NavigateUrl = url + "=" +
                                  ((Label)e.Row.Cells[0].FindControl("lblID")).Text +
                                  "&startDate=" + Server.HtmlEncode(startDate) +
                                  "&endDate=" + endDate +
                                  "&status=" + status +
                                  "&jobType=" + jobType;
                // groupID is always appended, as the literal "null" when the query string lacks
                // it.
                hlk.NavigateUrl += string.Format("&groupID={0}", groupID);
            }
            #endregion
            #region rows footer
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // The footer totals the whole bound list, not just the rows on the current grid
                // page.
                List<Summary> tempSummary = (List<Summary>)this.gvData.DataSource;
                Summary sum = new Summary();
                sum.TotalPages = tempSummary.Sum(q => q.TotalPages);
                sum.TotalMonoPages = tempSummary.Sum(q => q.TotalMonoPages);
                sum.TotalColorPages = tempSummary.Sum(q => q.TotalColorPages);
                sum.TotalCost = tempSummary.Sum(q => q.TotalCost);
                sum.TotalJobs = tempSummary.Sum(q => q.TotalJobs);

                e.Row.Cells[0].Text = Resources.Report.Sum_Sum;
                e.Row.Cells[1].Text = sum.TotalPages.ToString();
                e.Row.Cells[2].Text = sum.TotalMonoPages.ToString();
                e.Row.Cells[3].Text = sum.TotalColorPages.ToString();
                e.Row.Cells[4].Text = OptionBLL.GetCurrencySymbol() + sum.TotalCost;
                e.Row.Cells[5].Text = sum.TotalJobs.ToString();
            }
            #endregion
        }
        /// <summary>
        /// Store the new sort column in ViewState, then rebind with isSort true so the direction
        /// flips.
        /// </summary>
        protected void gvData_Sorting(object sender, GridViewSortEventArgs e)
        {
            this.SortColumn = e.SortExpression;
            this.CreateChart(true);
        }

        public SortDirection GridViewSortDirection
        {
            get
            {
                if (ViewState["sort"] != null)
                {
                    return (SortDirection)ViewState["sort"];
                }
                // Descending is the default until a direction has been stored.
                return SortDirection.Descending;
            }

            set
            {
                ViewState["sort"] = value;
            }
        }

        public string SortColumn
        {
            get
            {
                if (ViewState["SortColumn"] != null)
                {
                    return ViewState["SortColumn"].ToString();
                }
                // This default applies only until Page_Load stores "Pu_TotalPages" on the first
                // request.
                return "Pu_TotalCost";
            }
            set
            {
                ViewState["SortColumn"] = value;
            }
        }

        protected void gvData_DataBound(object sender, EventArgs e)
        {
            // Columns 2 and 3 hold the mono and color page counts and are hidden unless detail
            // records are enabled.
            if (!OptionBLL.IsDetailRecord())
            {
                this.gvData.Columns[2].Visible = false;
                this.gvData.Columns[3].Visible = false;
            }
        }
        /// <summary>
        /// Rebind with isSort false so the current order is kept across pages.
        /// </summary>
        protected void gvData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvData.PageIndex = e.NewPageIndex;
            this.CreateChart(false);

        }

        /// <summary>
        /// These are set from the query string by several methods and read during row binding.
        /// </summary>
        private string endDate = "";
        private string startDate = "";
    }
}
