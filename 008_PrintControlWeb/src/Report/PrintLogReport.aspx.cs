/*
 * Shows a paged, sortable list of print jobs filtered by query-string values, and can export the
 * same filter to a spreadsheet download. On the first request Page_Load can sign in first:
 * AutoLogonByUserName or UserLogin fills Session and redirects back here with a rebuilt query
 * string. FillGridView turns the query-string filters into a list of Param conditions, narrowing
 * printers and groups to RightsInfo for non-system administrators. It asks PrintLogsBLL for the
 * page count and one page of rows, then binds the grid. The Param list is saved in ViewState, so
 * sorting and export reuse it without reading the query string again; the paging buttons change
 * txtPageIndex and refill the grid.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.BO;
using PrintControl.Common;
using PrintControl.Web.Common;

namespace PrintControl.Web.Report
{
    public partial class PrintLogReport : BasePage
    {
        /// <summary>
        /// 排序的方向
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            // The direction is kept in ViewState so it survives postbacks. When nothing is stored
            // yet, Ascending is returned. FillGridView sets Descending whenever it runs with
            // isInit true.
            get { if (ViewState["sort"] != null)return (SortDirection)ViewState["sort"]; return SortDirection.Ascending; }
            set { ViewState["sort"] = value; }
        }
        /// <summary>
        /// 排序的列
        /// </summary>
        public string SortColumn
        {
            // When no column is stored, Pu_SubmitTime is used. gvPrintLogs_Sorting writes the same
            // ViewState key directly with the grid's sort expression.
            get { if (ViewState["SortColumn"] != null)return (string)ViewState["SortColumn"]; return "Pu_SubmitTime"; }
            set { ViewState["SortColumn"] = value; }
        }
        /// <summary>
        /// Being static, this flag is one value shared by every request and every user of the
        /// application. FillGridView reloads it from OptionBLL on each call, and
        /// gvPrintLogs_RowDataBound reads it to show or hide the content cells.
        /// </summary>
        public static bool _isAllowViewContent = true;
        /// <summary>
        /// Rows per page, passed both to the page-count query and to the page fetch so the two
        /// agree.
        /// </summary>
        public static int _pageSize = 15;
        /// <summary>
        /// These are filled from the query string by the login code or by FillGridView during the
        /// same request. btnExport_Click builds the download file name from them, so they are empty
        /// there when neither of those ran in that request.
        /// </summary>
        private string endDate = "";
        private string startDate = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET does login and loading; on postbacks the paging, sort and export
            // handlers do the work.
            if (!IsPostBack)
            {
                // A missing parameter becomes the text "null", so an absent isAutologon and the
                // literal value "null" are both treated as "no auto logon".
                string aul = Request.QueryString["isAutologon"] == null ? "null" : Request.QueryString["isAutologon"];
                if (!string.IsNullOrEmpty(aul) && aul != "null")
                {
                    // A fixed user name "admin" with an empty password is passed. When this leads
                    // to a Response.Redirect, the default redirect ends the response, so
                    // FillGridView below does not run for this request.
                    AutoLogonByUserName("admin", "");
                }
                // Runs with isInit true, so the grid starts on page 1 sorted descending.
                FillGridView();
            }
        }
        protected void AutoLogonByUserName(string strLogonUser, string strLogonPwd)
        {
            // A customer code of "D" always blocks; "W" blocks on Mondays and "M" on the first day
            // of a month, both judged by the server's local clock.
            string customerCode = OptionBLL.GetCustomerCode();
            bool isLisenceError = customerCode == "D"
                || (customerCode == "W" && DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                || (customerCode == "M" && DateTime.Now.Day == 1);
            
            if (isLisenceError)
            {
                // Registers an alert and returns without creating any session entries; Page_Load
                // still goes on to FillGridView.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Error",
                    string.Format("alert('{0}');", Resources.Common.Msg_LisenceError), true);
                return;
            }

            // A name found among admin accounts is checked by AdminsBLL; any other name goes
            // through UserLogin and the users table instead.
            if (AdminsBLL.GetAdminsByName(strLogonUser) != null)
            {
                bool flag = AdminsBLL.Validate(strLogonUser, strLogonPwd);

                if (flag == true)
                {
                    OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_LoginSuccess, strLogonUser));
                    // The name is stored lower-cased, and admin accounts always get IsSysAdmin
                    // true; no RightsInfo entry is stored on this path.
                    Session.Add("LoginUser", strLogonUser.ToLower());
                    Session.Add("IsSysAdmin", true);

                    // With an empty query string the page redirects to itself with empty dates,
                    // status P,D and job types P,C,S,F as the default filter.
                    if (string.IsNullOrEmpty(Request.QueryString.ToString()))
                    {
                        string strUrl = "~/Report/PrintLogReport.aspx?startDate=&endDate=&status=P,D&jobType=P,C,S,F";
                        Response.Redirect(strUrl);
                    }
                    else
                    {
                        // Missing values become the text "null" and are copied into the new URL
                        // that way; FillGridView later treats "null" the same as absent.
                        startDate = Request.QueryString["startDate"] == null ? "null" : Request.QueryString["startDate"];
                        endDate = Request.QueryString["endDate"] == null ? "null" : Request.QueryString["endDate"];
                        string status = Request.QueryString["status"] == null ? "null" : Request.QueryString["status"];
                        string jobType = Request.QueryString["jobType"] == null ? "null" : Request.QueryString["jobType"];
                        string userID = Request.QueryString["userID"] == null ? "null" : Request.QueryString["userID"];
                        string serverID = Request.QueryString["serverID"] == null ? "null" : Request.QueryString["serverID"];
                        string printerName = Request.QueryString["printerName"] == null ? "null" : Request.QueryString["printerName"];

                        StringBuilder urlBuilder = new StringBuilder();
                        string url = "~/Report/PrintLogReport.aspx?startDate={0}&endDate={1}&status={2}&jobType={3}";
                        urlBuilder.Append(string.Format(url, startDate, endDate, status, jobType));
                        // Only one extra filter is carried over, in priority userID, then
                        // serverID, then printerName. With userID=5 and serverID=2, only
                        // "&userID=5" is appended. Every other parameter, isAutologon included, is
                        // dropped, so the redirected request does not log in again.
                        if (!string.IsNullOrEmpty(userID) && userID != "null")
                        {
                            urlBuilder.Append("&userID=" + userID);
                        }
                        else if (!string.IsNullOrEmpty(serverID) && serverID != "null")
                        {
                            urlBuilder.Append("&serverID=" + serverID);
                        }
                        else if (!string.IsNullOrEmpty(printerName) && printerName != "null")
                        {
                            urlBuilder.Append("&printerName=" + printerName);
                        }
                        Response.Redirect(urlBuilder.ToString());
                    }
                }
                else
                {
                    // A failed check is written to the system log and reported by an alert; the
                    // session is left untouched.
                    OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_LoginFailed, strLogonUser));
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning",
                    string.Format("alert('{0}');", Resources.Default.Default_LoginFailed), true);
                }
            }
            else
            {
                // Handles every name that is not an admin account.
                UserLogin(strLogonUser, strLogonPwd);
            }
        }
        protected void UserLogin(string username, string password)
        {
            bool isAdmin;
            bool isSysAdmin;
            RightsInfo rightsInfo;
            // Besides the result, Validate supplies the admin flags and the rights object stored
            // in Session below.
            bool flag = UsersBLL.Validate(username, password, out isAdmin, out isSysAdmin, out rightsInfo, false);

            // On failure, nothing is written to the user record or the session.
            if (flag == false)
            {
                OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_LoginFailed, username));
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning",
                    string.Format("alert('{0}');", Resources.Default.Default_LoginFailed), true);
                return;
            }

            string u = username;
            int slash = u.IndexOf('\\');
            // Strips a domain prefix: "DOMAIN\\name" gives "name". A name that starts with a
            // backslash has slash at 0, so TrimStart is used instead and "\\name" also gives
            // "name".
            u = slash > 0 ? u.Substring(slash + 1) : u.TrimStart('\\');

            //获取登录用户信息
            UsersEntity user = UsersBLL.GetUserByName(u);
            //修改登录信息
            user.LoginDttm = DateTime.Now;
            // The login time, client address and an incremented login count are saved before the
            // session is set up.
            user.LoginIP = Request.UserHostAddress;
            user.LoginTimes = user.LoginTimes + 1;
            //保存
            UsersBLL.UpdateUser(user);

            OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_LoginSuccess, u));
            Session.Add("LoginUser", u.ToLower());
            // Unlike the admin path, the system-admin flag comes from Validate and the rights
            // object is stored too.
            Session.Add("IsSysAdmin", isSysAdmin);
            Session.Add("RightsInfo", rightsInfo);

            // isAdmin decides where to go: administrators come back to this report, all other
            // users go to the printed-job page.
            if (isAdmin)//系统管理员，管理员跳转到“打印日志”
            {
                // This path tests only the "url" parameter, not the whole query string. Without
                // it, the same default filter URL as the admin path is used.
                if (string.IsNullOrEmpty(Request.QueryString["url"]))
                {
                    string strUrl = "~/Report/PrintLogReport.aspx?startDate=&endDate=&status=P,D&jobType=P,C,S,F";
                    Response.Redirect(strUrl);
                }
                else
                {
                    startDate = Request.QueryString["startDate"] == null ? "null" : Request.QueryString["startDate"];
                    endDate = Request.QueryString["endDate"] == null ? "null" : Request.QueryString["endDate"];
                    string status = Request.QueryString["status"] == null ? "null" : Request.QueryString["status"];
                    string jobType = Request.QueryString["jobType"] == null ? "null" : Request.QueryString["jobType"];
                    string userID = Request.QueryString["userID"] == null ? "null" : Request.QueryString["userID"];
                    string serverID = Request.QueryString["serverID"] == null ? "null" : Request.QueryString["serverID"];
                    string printerName = Request.QueryString["printerName"] == null ? "null" : Request.QueryString["printerName"];

                    StringBuilder urlBuilder = new StringBuilder();
                    string url = "~/Report/PrintLogReport.aspx?startDate={0}&endDate={1}&status={2}&jobType={3}";
                    urlBuilder.Append(string.Format(url, startDate, endDate, status, jobType));
                    // The same single-filter priority as the admin path applies: userID, then
                    // serverID, then printerName. All other parameters are dropped.
                    if (!string.IsNullOrEmpty(userID) && userID != "null")
                    {
                        urlBuilder.Append("&userID=" + userID);
                    }
                    else if (!string.IsNullOrEmpty(serverID) && serverID != "null")
                    {
                        urlBuilder.Append("&serverID=" + serverID);
                    }
                    else if (!string.IsNullOrEmpty(printerName) && printerName != "null")
                    {
                        urlBuilder.Append("&printerName=" + printerName);
                    }
                    Response.Redirect(urlBuilder.ToString());
                }
            }
            else//用户，用户跳转到“任务管理-LOG”
                Response.Redirect("~/UserEntrance/PrintedJob.aspx");
        }
        /// <summary>
        /// With isInit true, the method resets to page 1 and descending order. The paging handlers
        /// pass false so the page number in txtPageIndex and the current sort direction are kept.
        /// </summary>
        protected void FillGridView(bool isInit = true)
        {
            // This is reloaded on every fill so the static flag matches the current option before
            // rows bind.
            _isAllowViewContent = OptionBLL.EnableViewContent();
            startDate = Request.QueryString["startDate"] == null ? "null" : Request.QueryString["startDate"]; 
            endDate = Request.QueryString["endDate"] == null ? "null" : Request.QueryString["endDate"]; 
            string userID = Request.QueryString["userID"] == null ? "null" : Request.QueryString["userID"];
            string groupID = Request.QueryString["groupID"] == null ? "null" : Request.QueryString["groupID"];
            string isCheckAdvGroup = Request.QueryString["isCheckAdvGroup"] == null ? "false" : Request.QueryString["isCheckAdvGroup"];
            string serverID = Request.QueryString["serverID"] == null ? "null" : Request.QueryString["serverID"];
            string printerID = Request.QueryString["printerID"] == null ? "null" : Request.QueryString["printerID"];
            string printerName = Request.QueryString["printerName"] == null ? "null" : Request.QueryString["printerName"];
            string computerID = Request.QueryString["computerID"] == null ? "null" : Request.QueryString["computerID"];
            string document = Request.QueryString["document"] == null ? "null" : Request.QueryString["document"];
            string status = Request.QueryString["status"] == null ? "null" : Request.QueryString["status"]; 
            string jobType = Request.QueryString["jobType"] == null ? "null" : Request.QueryString["jobType"]; 
            // The file type is URL-decoded as UTF-8. A missing parameter decodes to null and
            // becomes "null".
            string fileType = HttpUtility.UrlDecode(Request.QueryString["fileType"], Encoding.UTF8) == null ? "null" : HttpUtility.UrlDecode(Request.QueryString["fileType"], Encoding.UTF8);
            string pages = Request.QueryString["pages"] == null ? "null" : Request.QueryString["pages"];
            string paperSize = Request.QueryString["paperSize"] == null ? "null" : Request.QueryString["paperSize"]; 
            // Only the first character is kept, upper-cased, so "yes" is sent as "Y" and "no" as
            // "N".
            string color = Request.QueryString["color"] == null ? "null" : Request.QueryString["color"].ToUpper().Substring(0, 1); 
            string duplex = Request.QueryString["duplex"] == null ? "null" : Request.QueryString["duplex"].ToUpper().Substring(0, 1); 
            string hour = Request.QueryString["hour"] == null ? "null" : Request.QueryString["hour"]; 
            string weekday = Request.QueryString["weekday"] == null ? "null" : Request.QueryString["weekday"]; 
            string day = Request.QueryString["day"] == null ? "null" : Request.QueryString["day"]; 
            string month = Request.QueryString["month"] == null ? "null" : Request.QueryString["month"]; 
            string quarter = Request.QueryString["quarter"] == null ? "null" : Request.QueryString["quarter"]; 
            string year = Request.QueryString["year"] == null ? "null" : Request.QueryString["year"]; 

            #region 状态设置
            // Both strings are split even when they hold "null". "P,D" gives two entries, and
            // "null" gives one entry that the later checks ignore because of the "null" test.
            string[] stasuses = status.Split(',');
            string[] jobTypes = jobType.Split(',');

            // Filled only in advanced-group mode with GroupID values; it later feeds the
            // Pu_GroupID condition.
            List<int> printerIds = new List<int>();
            //选择高级组之后加载部门下面所有子部门权限列表
            if (isCheckAdvGroup == "True")
            {
                // groupID is parsed with int.Parse here, so advanced mode needs a numeric groupID.
                GroupsEntity group = GroupsBLL.GetGroupByID(int.Parse(groupID));
                List<GroupsEntity> findGroups = GroupsBLL.GetSubGroups(group);
                // Users who are not system administrators keep only the subgroups listed in
                // RightsInfo.GroupView.
                if (IsSysAdmin == false)
                {
                    var groupIds=RightsInfo.GroupView;
                    findGroups = findGroups.Where(p=>groupIds.Contains(p.GroupID)).ToList();
                }
                printerIds = findGroups.Select(p => p.GroupID).ToList();
            }
            #endregion

            #region 查询条件赋值
            // Each filter becomes one Param with a Name, a Value and, for some, a Type of "Like"
            // or "IN". Filters that are absent or "null" add nothing.
            List<Param> lstParam = new List<Param>();
            // Dates are parsed with the server culture and re-emitted as "yyyy/MM/dd HH:mm:ss" for
            // the start and end bounds on submit time.
            if (!string.IsNullOrEmpty(startDate) && startDate != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_SubmitTimeS",
                    Value = DateTime.Parse(startDate).ToString("yyyy/MM/dd HH:mm:ss")
                });
            }
            if (!string.IsNullOrEmpty(endDate) && endDate != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_SubmitTimeE",
                    Value = DateTime.Parse(endDate).ToString("yyyy/MM/dd HH:mm:ss")
                });
            }
            if (!string.IsNullOrEmpty(userID) && userID != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_UserID",
                    Value = userID
                });
            }
            if (!string.IsNullOrEmpty(serverID) && serverID != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_ServerID",
                    Value = serverID
                });
            }
            // Printer name, computer and document are "Like" conditions; the other simple filters
            // carry no Type.
            if (!string.IsNullOrEmpty(printerName) && printerName != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_PrinterName",
                    Value = printerName,
                    Type = "Like"
                });
            }
            if (!string.IsNullOrEmpty(computerID) && computerID != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_Computer",
                    Value = computerID,
                    Type = "Like"
                });
            }
            if (!string.IsNullOrEmpty(document) && document != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_Document",
                    Value = document,
                    Type = "Like"
                });
            }
            // The page count is converted to decimal before it is passed on.
            if (!string.IsNullOrEmpty(pages) && pages != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_TotalPages",
                    Value = Convert.ToDecimal(pages)
                });
            }
            if (!string.IsNullOrEmpty(paperSize) && paperSize != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_PaperSize",
                    Value = paperSize
                });
            }
            if (!string.IsNullOrEmpty(color) && color != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_Color",
                    Value = color
                });
            }
            if (!string.IsNullOrEmpty(duplex) && duplex != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_Duplex",
                    Value = duplex
                });
            }
            if (!string.IsNullOrEmpty(hour) && hour != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_LogHour",
                    Value = hour
                });
            }
            if (!string.IsNullOrEmpty(weekday) && weekday != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_WeekDay",
                    Value = weekday
                });
            }
            if (!string.IsNullOrEmpty(day) && day != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_LogDay",
                    Value = day
                });
            }
            if (!string.IsNullOrEmpty(month) && month != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_LogMonth",
                    Value = month
                });
            }
            if (!string.IsNullOrEmpty(quarter) && quarter != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_LogQuarter",
                    Value = quarter
                });
            }
            if (!string.IsNullOrEmpty(year) && year != "null")
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_LogYear",
                    Value = year
                });
            }
            #region 打印机条件 
            // Users who are not system administrators are always limited to
            // RightsInfo.PrinterView, and the printerID parameter is ignored for them.
            if (IsSysAdmin == false)
            {
                var printerIDs = this.RightsInfo.PrinterView;
                // Two or more IDs become an "IN" string such as "(3,7,9) ". Exactly one ID is
                // passed as is, and a null or empty list gives the value -1.
                if (printerIDs != null && printerIDs.Count() > 1)
                {
                    StringBuilder p_printerIDs = new StringBuilder("(");
                    printerIDs.ToList().ForEach(q =>
                    {
                        p_printerIDs.Append("").Append(q).Append(",");
                    });
                    // Drops the comma left after the last ID before the closing parenthesis is
                    // added.
                    p_printerIDs.Remove(p_printerIDs.Length - 1, 1);
                    p_printerIDs.Append(") ");
                    lstParam.Add(new Param()
                    {
                        Name = "Pu_PrinterID",
                        Value = p_printerIDs,
                        Type = "IN"
                    });
                }
                else if (printerIDs != null && printerIDs.Count() == 1)
                {
                    lstParam.Add(new Param()
                    {
                        Name = "Pu_PrinterID",
                        Value = printerIDs[0]
                    });
                }
                else
                {
                    lstParam.Add(new Param()
                    {
                        Name = "Pu_PrinterID",
                        Value = -1
                    });
                }
            }
            else
            {
                // System administrators are filtered by printer only when printerID is given.
                if (!string.IsNullOrEmpty(printerID) && printerID != "null")
                {
                    lstParam.Add(new Param()
                    {
                        Name = "Pu_PrinterID",
                        Value = printerID
                    });
                }
            }
            #endregion
            #region 部门条件 
            // In advanced mode the selected group is added to its subgroups if it is missing and
            // the user may see it. With collected IDs 5 and 6 and groupID=4, the condition becomes
            // "(5,6,4) ". A single ID is passed directly, and an empty list gives -1.
            if (!string.IsNullOrEmpty(groupID) && groupID != "null" && isCheckAdvGroup == "True")
            {
                if (!printerIds.Contains(int.Parse(groupID))
                    && (IsSysAdmin || (RightsInfo.GroupView != null && RightsInfo.GroupView.Contains(int.Parse(groupID)))))
                {
                    printerIds.Add(int.Parse(groupID));
                }

                //设计部门权限列表
                if (printerIds.Count() > 1)
                {
                    StringBuilder p_groupIDs = new StringBuilder("(");
                    printerIds.ToList().ForEach(q =>
                    {
                        p_groupIDs.Append("").Append(q).Append(",");
                    });
                    p_groupIDs.Remove(p_groupIDs.Length - 1, 1);
                    p_groupIDs.Append(") ");
                    lstParam.Add(new Param()
                    {
                        Name = "Pu_GroupID",
                        Value = p_groupIDs,
                        Type = "IN"
                    });
                }
                else if (printerIds.Count() == 1)
                {
                    lstParam.Add(new Param()
                    {
                        Name = "Pu_GroupID",
                        Value = printerIds[0]
                    });
                }
                else
                {
                    lstParam.Add(new Param()
                    {
                        Name = "Pu_GroupID",
                        Value = -1
                    });
                }
            }
            else if (!string.IsNullOrEmpty(groupID) && groupID != "null" && isCheckAdvGroup != "True")
            {
                // Without advanced mode, a user who is not a system administrator gets the group
                // only if it is in GroupView; otherwise the value is -1. System administrators get
                // the group as given.
                if (IsSysAdmin == false)
                {
                    var groupIDs = this.RightsInfo.GroupView;
                    if (groupIDs != null && groupIDs.Count() > 0 && groupIDs.Contains(Convert.ToInt32(groupID)))
                    {
                        lstParam.Add(new Param()
                        {
                            Name = "Pu_GroupID",
                            Value = Convert.ToInt32(groupID)
                        });
                    }
                    else
                    {
                        lstParam.Add(new Param()
                        {
                            Name = "Pu_GroupID",
                            Value = -1
                        });
                    }
                }
                else
                {
                    lstParam.Add(new Param()
                    {
                        Name = "Pu_GroupID",
                        Value = Convert.ToInt32(groupID)
                    });
                }
            }

            #endregion
            #region 状态条件
            // A single status is an equality condition. Several become a quoted "IN" list, so
            // "P,D" yields "('P','D') ".
            if (!string.IsNullOrEmpty(status) && status != "null" && stasuses != null && stasuses.Length == 1)
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_Status",
                    Value = stasuses[0]
                });
            }
            else if (!string.IsNullOrEmpty(status) && status != "null" && stasuses != null && stasuses.Length > 1)
            {
                StringBuilder sb = new StringBuilder("(");
                foreach (string s in stasuses)
                {
                    // Each single quote inside a value is doubled before the value is wrapped in
                    // quotes.
                    sb.Append("'").Append(s.Replace("'", "''")).Append("',");
                }
                sb.Remove(sb.Length - 1, 1);
                sb.Append(") ");
                lstParam.Add(new Param()
                {
                    Name = "Pu_Status",
                    Value = sb,
                    Type = "IN"
                });
            }
            #endregion
            #region 类型条件
            // Job types follow the same rule: one value is an equality condition, several become a
            // quoted IN list such as "('P','C','S','F') ".
            if (!string.IsNullOrEmpty(jobType) && jobType != "null" && jobTypes != null && jobTypes.Length == 1)
            {
                lstParam.Add(new Param()
                {
                    Name = "Pu_LogType",
                    Value = jobTypes[0]
                });
            }
            else if (!string.IsNullOrEmpty(jobType) && jobType != "null" && jobTypes != null && jobTypes.Length > 1)
            {
                StringBuilder sb = new StringBuilder("(");
                foreach (string s in jobTypes)
                {
                    sb.Append("'").Append(s.Replace("'", "''")).Append("',");
                }
                sb.Remove(sb.Length - 1, 1);
                sb.Append(") ");
                lstParam.Add(new Param()
                {
                    Name = "Pu_LogType",
                    Value = sb,
                    Type = "IN"
                });
            }
            #endregion
            #region 其他条件
            if (!string.IsNullOrEmpty(fileType) && fileType != "null")
            {
                // The "[Other]" choice is sent as an empty file type instead of the literal text.
                if (fileType == "[Other]")
                {
                    lstParam.Add(new Param()
                        {
                            Name = "Pu_FileType",
                            Value = string.Empty
                        });
                }
                else
                {
                    lstParam.Add(new Param()
                        {
                            Name = "Pu_FileType",
                            Value = fileType
                        });
                }
            }
            #endregion
            
            #endregion

            #region 查找数据
            int iAllRows;
            // Returns the page count for _pageSize and puts the total matching row count in
            // iAllRows.
            int maxPage = PrintLogsBLL.GetPrintLogsMaxPage(_pageSize, lstParam, out iAllRows);
            ViewState["count"] = iAllRows;
            // The Param list is saved so sorting and export reuse the same filter; the Session
            // copy is stored under the key SessionKeys.ContentExportParam.
            ViewState["param"] = lstParam;
            Session[SessionKeys.ContentExportParam] = lstParam;

            // With no matching rows the grid is hidden and the pager is hidden through
            // display:none, and no page fetch is made.
            if (iAllRows == 0)
            {
                gvPrintLogs.Visible = false;
                pager.Style.Remove("display");
                pager.Style.Add("display", "none");
            }
            else
            {
                gvPrintLogs.Visible = true;
                pager.Style.Remove("display");
                pager.Style.Add("display", "block");
                // The label's page count is also the upper bound used by btnGo, btnNext and
                // btnLast.
                lblPageCount.Text = maxPage.ToString();
                if (isInit)
                {
                    txtPageIndex.Text = "1";
                    GridViewSortDirection = SortDirection.Descending;
                }

                // The page actually shown is recorded here; btnPre and btnNext step from this
                // value rather than from the text box.
                ViewState["pageIndex"] = txtPageIndex.Text;
                // The page number in the text box is parsed with int.Parse, and the stored
                // direction is mapped to "ASC" or "DESC".
                List<PrintLogsEntity> logs = PrintLogsBLL.GetPrintLogs(_pageSize, int.Parse(txtPageIndex.Text), lstParam, SortColumn, GridViewSortDirection == SortDirection.Ascending ? "ASC" : "DESC");

                gvPrintLogs.DataSource = logs;
                gvPrintLogs.DataBind();
            }
            #endregion
        }

        /// <summary>
        /// Cell indexes follow the column order of the grid markup: 1 is group, 5 holds the printer
        /// and document links, 6 is content, 7 is status, 11 is color, 12 is duplex and 14 is job
        /// type. Reordering the columns means updating these numbers.
        /// </summary>
        protected void gvPrintLogs_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)//标题行
            {
                // Header and data cells of the content column are hidden together so the table
                // stays aligned.
                if (_isAllowViewContent == false)
                {
                    e.Row.Cells[6].Visible = false;//隐藏“内容”情况下隐藏容“内容”列
                }
                else
                {
                    e.Row.Cells[6].Visible = true;
                }
            }
            if (e.Row.RowType == DataControlRowType.DataRow)//行数据
            {
                if (_isAllowViewContent == false)
                {
                    e.Row.Cells[6].Visible = false;//隐藏“内容”情况下隐藏容“内容”列
                }
                else
                {
                    e.Row.Cells[6].Visible = true;
                    HtmlAnchor anchorContent = (HtmlAnchor)e.Row.Cells[6].FindControl("anchorContent");//查看
                    HiddenField hfImgFileName = (HiddenField)e.Row.Cells[6].FindControl("hfImgFileName");//图片名称,为空时隐藏“查看”
                    // The view link is hidden when the row has no image file name.
                    if (hfImgFileName.Value == string.Empty)
                    {
                        anchorContent.Visible = false;
                    }
                }
                HyperLink hyperLinkGroup = (HyperLink)e.Row.Cells[1].FindControl("hylGroupName");//部门
                // Text longer than 15 characters is cut to 15 and "..." is added, so a
                // 20-character name shows as 15 characters plus the dots.
                if (hyperLinkGroup.Text.Length > 15)
                    hyperLinkGroup.Text = hyperLinkGroup.Text.Substring(0, 15) + "...";
                HyperLink hyperLinkPrinter = (HyperLink)e.Row.Cells[5].FindControl("hylPrinterName");//打印机
                if (hyperLinkPrinter.Text.Length > 15)
                    hyperLinkPrinter.Text = hyperLinkPrinter.Text.Substring(0, 15) + "...";
                HyperLink hyperLinkDocument = (HyperLink)e.Row.Cells[5].FindControl("hylDocument");//文档名
                if (hyperLinkDocument.Text.Length > 15)
                    hyperLinkDocument.Text = hyperLinkDocument.Text.Substring(0, 15) + "...";

                // Each raw code is replaced by the resource text under a prefix plus the code, for
                // example "Status_" + code. When no such resource exists, GetString returns null
                // and the cell shows empty.
                e.Row.Cells[7].Text = Resources.Common.ResourceManager.GetString("Status_" + e.Row.Cells[7].Text);//状态
                e.Row.Cells[11].Text = Resources.Common.ResourceManager.GetString("Color_" + e.Row.Cells[11].Text);//颜色模式
                e.Row.Cells[12].Text = Resources.Common.ResourceManager.GetString("Duplex_" + e.Row.Cells[12].Text);//双面打印
                e.Row.Cells[14].Text = Resources.Common.ResourceManager.GetString("LogType_" + e.Row.Cells[14].Text);//作业类型
            }
        }
        /// <summary>
        /// Runs after the whole grid is bound and hides column 6 entirely. This happens when a user
        /// who is not a system administrator has no content rights, or when the product is
        /// registered with IsProfessional "Y". It applies on top of the per-cell hiding in
        /// RowDataBound.
        /// </summary>
        protected void gvPrintLogs_DataBound(object sender, EventArgs e)
        {
            if (!IsSysAdmin && RightsInfo.Content == RightsDetail.None)
            {
                gvPrintLogs.Columns[6].Visible = false;
            }
            //专业版隐藏内容列 
            if (ProductInfo.RegInfo.IsProfessional == "Y")//专业版 
            {
                gvPrintLogs.Columns[6].Visible = false;
            }
        }
        protected void gvPrintLogs_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Uses the Param list saved by the last FillGridView and the current page number; the
            // row count and page count are not recomputed.
            var lstParam = ViewState["param"] as List<Param>;
            this.ViewState["SortColumn"] = e.SortExpression;
            // The direction flips on every sort click, even when a different column is chosen. For
            // example, if the current order is ascending, clicking any column makes it descending.
            GridViewSortDirection = GridViewSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;

            List<PrintLogsEntity> logs = PrintLogsBLL.GetPrintLogs(_pageSize, int.Parse(txtPageIndex.Text), lstParam, SortColumn, GridViewSortDirection == SortDirection.Ascending ? "ASC" : "DESC");

            gvPrintLogs.DataSource = logs;
            gvPrintLogs.DataBind();
        }

        /// <summary>
        /// Builds an HTML table and sends it with an Excel content type as an attachment. The
        /// header cells and the row cells must stay in the same order.
        /// </summary>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            StringBuilder sbContent = new StringBuilder();
            sbContent.Append("<table border='1' style='border-collapse: collapse;'>");
            sbContent.Append("<tr>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_User).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_Group).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_Computer).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_SubmitTime).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_Printer).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_Document).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_Status).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_Pages).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_Copies).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_Paper).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_Color).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_Duplex).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_TotalCost).Append("</td>");
            sbContent.Append("<td>").Append(Resources.Log.PrintLogList_List_LogType).Append("</td>");
            sbContent.Append("</tr>");
            // Uses the overload that takes only the saved Param list, with no page size or page
            // index, so export is not limited to the page on screen.
            List<PrintLogsEntity> logs = PrintLogsBLL.GetPrintLogs((List<Param>)this.ViewState["param"]);
            foreach (PrintLogsEntity log in logs)
            {
                sbContent.Append("<tr>");
                sbContent.Append("<td>").Append(log.User).Append("</td>");
                sbContent.Append("<td>").Append(log.GroupName).Append("</td>");
                // The computer name is written with its IP address in parentheses after it.
                sbContent.Append("<td>").Append(log.Computer + "(" + log.IP + ")").Append("</td>");
                // "G" is the general date and time format of the current culture.
                sbContent.Append("<td>").Append(log.SubmitTime.ToString("G")).Append("</td>");
                sbContent.Append("<td>").Append(log.PrinterName).Append("</td>");
                sbContent.Append("<td>").Append(log.Document).Append("</td>");
                sbContent.Append("<td>").Append(Resources.Common.ResourceManager.GetString("Status_" + log.Status)).Append("</td>");
                // Pages and copies are cast to int. Cost is written with three decimals, so 1.5
                // becomes "1.500".
                sbContent.Append("<td>").Append((int)log.PagesPrinted).Append("</td>");
                sbContent.Append("<td>").Append((int)log.Copies).Append("</td>");
                sbContent.Append("<td>").Append(log.PaperSize).Append("</td>");
                sbContent.Append("<td>").Append(Resources.Common.ResourceManager.GetString("Color_" + log.Color)).Append("</td>");
                sbContent.Append("<td>").Append(Resources.Common.ResourceManager.GetString("Duplex_" + log.Duplex)).Append("</td>");
                sbContent.Append("<td>").Append(log.TotalCost.ToString("F3")).Append("</td>");
                sbContent.Append("<td>").Append(Resources.Common.ResourceManager.GetString("LogType_" + log.LogType)).Append("</td>");
                sbContent.Append("</tr>");

            }
            sbContent.Append("</table>");
            HttpContext.Current.Response.ContentType = "application/ms-excel";
            // The file name includes whichever dates are non-empty. If neither is set it is just
            // PrintLogs.xls, and a "null" text would appear in the name as is.
            if (startDate != "" && endDate != "")
            { HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename=PrintLogs_{0}_{1}.xls", startDate, endDate)); }
            else if (startDate != "")
            { HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename=PrintLogs_{0}.xls", startDate)); }
            else if (endDate != "")
            { HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename=PrintLogs_{0}.xls", endDate)); }
            else
            { HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename=PrintLogs.xls")); }
            HttpContext.Current.Response.Write(sbContent.ToString());
            // Ends the response so the page markup is not written after the table.
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnFirst_Click(object sender, EventArgs e)
        {
            // Passing false keeps the current sort direction instead of resetting to descending.
            this.txtPageIndex.Text = "1";
            FillGridView(false);
        }
        /// <summary>
        /// 上页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnPre_Click(object sender, EventArgs e)
        {
            // Steps back from the page last shown, taken from ViewState; on page 1 it stays on 1
            // and simply refills the grid.
            int pageindex = Convert.ToInt32(ViewState["pageIndex"]);
            if (pageindex != 1)
            {
                this.txtPageIndex.Text = (pageindex - 1).ToString();
            }
            FillGridView(false);
        }
        /// <summary>
        /// Go页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnGo_Click(object sender, EventArgs e)
        {
            // A page number of 0 becomes 1, and a number above the page count becomes the last
            // page, before the grid is refilled.
            if (this.txtPageIndex.Text == "0")
            {
                this.txtPageIndex.Text = "1";
            }
            if (int.Parse(this.txtPageIndex.Text) > int.Parse(this.lblPageCount.Text))
            {
                this.txtPageIndex.Text = this.lblPageCount.Text;
            }
            FillGridView(false);
        }
        /// <summary>
        /// 下页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnNext_Click(object sender, EventArgs e)
        {
            // Steps forward from the page last shown until it reaches the count in lblPageCount;
            // on the last page it refills the same page.
            int pageindex = Convert.ToInt32(ViewState["pageIndex"]);
            if (pageindex != Convert.ToInt32(lblPageCount.Text))
            {
                this.txtPageIndex.Text = (pageindex + 1).ToString();
            }
            FillGridView(false);
        }
        /// <summary>
        /// 尾页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnLast_Click(object sender, EventArgs e)
        {
            // Jumps to the page count shown in the label, which FillGridView set on the last fill.
            this.txtPageIndex.Text = this.lblPageCount.Text;
            FillGridView(false);
        }
    }
}
