/*
 * Runs the login page. On first load it clears the session when asked to log out, shows a
 * session-timeout message when a return url is given, and prefills the user name from the "Name"
 * cookie. A login click checks that a name was entered and checks the customer-code day rule. It
 * then tries the name as an administrator, and otherwise as a user through UserLogin. Both paths
 * end in SignIn, which stores the session keys that later pages read and sets or expires the
 * cookie, and then redirect.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using PrintControl.BO;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web
{
    /// <summary>
    /// 登录页：管理员与用户登录，?logout=1 注销
    /// </summary>
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = Resources.Default.Default_LoginTitle;
            // The auth-mode row is visible only when domain authentication is on; UserLogin later
            // reads this visibility, not the option, to decide on domain validation.
            trAuthMode.Visible = OptionBLL.IsDomainAuth();
            if (!IsPostBack)
            {
                if (Request.QueryString["logout"] == "1")
                {
                    // Clear empties the session now, so the rest of this request sees no login;
                    // Abandon ends the session itself after the request.
                    Session.Clear();
                    Session.Abandon();
                }
                else if (!string.IsNullOrEmpty(Request.QueryString["url"]))
                {
                    lblMsg.Text = Resources.Default.Default_SessionOut;
                }

                HttpCookie nameCookie = Request.Cookies["Name"];
                // SignIn stores the name URL-encoded, so it is decoded here, and a present cookie
                // means "remember" was ticked last time.
                if (nameCookie != null && !string.IsNullOrEmpty(nameCookie.Value))
                {
                    txtUserName.Text = HttpUtility.UrlDecode(nameCookie.Value);
                    chkRemember.Checked = true;
                }
            }
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            string userName = txtUserName.Text.Trim();
            string password = txtPassword.Text;
            if (string.IsNullOrEmpty(userName))
            {
                Alert(Resources.Default.Default_LoginFailedNoUser);
                return;
            }

            string customerCode = OptionBLL.GetCustomerCode();
            // Login is refused for customer code "D" on every day, for "W" on Mondays and for "M"
            // on the first day of a month, all by the server's local clock.
            if ((customerCode == "D") ||
                (customerCode == "W" && DateTime.Now.DayOfWeek == DayOfWeek.Monday) ||
                (customerCode == "M" && DateTime.Now.Day == 1))
            {
                Alert(Resources.Common.Msg_LisenceError);
                return;
            }

            // A name found among administrators is never tried as a user, so a wrong admin
            // password ends here with a failure.
            if (AdminsBLL.GetAdminsByName(userName) != null)
            {
                if (AdminsBLL.Validate(userName, password))
                {
                    OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_LoginSuccess, userName));
                    // Administrators sign in as system administrators with no RightsInfo and no
                    // domain flag.
                    SignIn(userName, true, null, false);
                    string url = Request.QueryString["url"];
                    Response.Redirect(string.IsNullOrEmpty(url) ? "~/Home/Welcome.aspx" : url);
                }
                else
                {
                    OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_LoginFailed, userName));
                    Alert(Resources.Default.Default_LoginFailed);
                }
            }
            else
            {
                UserLogin(userName, password);
            }
        }

        /// <summary>
        /// 用户登录（域账户时按域验证）
        /// </summary>
        private void UserLogin(string username, string password)
        {
            bool isAdmin;
            bool isSysAdmin;
            RightsInfo rightsInfo;
            // Domain validation applies only when the row is shown and the option with value "2"
            // is chosen.
            bool byDomain = trAuthMode.Visible && rblAuthMode.SelectedValue == "2";
            bool flag = UsersBLL.Validate(username, password, out isAdmin, out isSysAdmin, out rightsInfo, byDomain);
            if (!flag)
            {
                OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_LoginFailed, username));
                Alert(Resources.Default.Default_LoginFailed);
                return;
            }

            // This strips a domain prefix: "dom\alice" gives slash 3 and "alice"; "\alice" gives
            // slash 0, so TrimStart yields "alice"; "alice" stays unchanged.
            int slash = username.IndexOf('\\');
            string u = slash > 0 ? username.Substring(slash + 1) : username.TrimStart('\\');

            //获取登录用户信息，修改登录信息
            UsersEntity user = UsersBLL.GetUserByName(u);
            // Login time, client address and login count are written back before the session is
            // set.
            user.LoginDttm = DateTime.Now;
            user.LoginIP = Request.UserHostAddress;
            user.LoginTimes = user.LoginTimes + 1;
            UsersBLL.UpdateUser(user);

            OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_LoginSuccess, u));
            // The session and cookie get the name without its domain prefix.
            SignIn(u, isSysAdmin, rightsInfo, byDomain);

            // The isAdmin flag from Validate picks the landing page, and only this branch honours
            // the return url.
            if (isAdmin)//管理员跳转到首页
            {
                string url = Request.QueryString["url"];
                Response.Redirect(string.IsNullOrEmpty(url) ? "~/Home/Welcome.aspx" : url);
            }
            else//用户跳转到“任务管理”
            {
                Response.Redirect("~/UserEntrance/PrintedJob.aspx");
            }
        }

        /// <summary>
        /// 写入登录会话与“记住用户名”Cookie
        /// </summary>
        private void SignIn(string userName, bool isSysAdmin, RightsInfo rightsInfo, bool byDomain)
        {
            // These four keys make up the login state; the name is lower-cased, so later
            // comparisons see one spelling.
            Session.Add("LoginUser", userName.ToLower());
            Session.Add("IsSysAdmin", isSysAdmin);
            Session.Add("RightsInfo", rightsInfo);
            Session.Add("LoginByDomainAccount", byDomain);

            HttpCookie nameCookie = new HttpCookie("Name", HttpUtility.UrlEncode(userName));
            // When the box is unticked, an expiry a month in the past makes the browser drop any
            // stored name.
            nameCookie.Expires = chkRemember.Checked ? DateTime.Now.AddMonths(1) : DateTime.Now.AddMonths(-1);
            Response.Cookies.Add(nameCookie);
        }

        private void Alert(string message)
        {
            // Registering under the fixed key "Warning" keeps one alert per response for this page
            // type.
            ClientScript.RegisterStartupScript(GetType(), "Warning", string.Format("alert('{0}');", message), true);
        }
    }
}
