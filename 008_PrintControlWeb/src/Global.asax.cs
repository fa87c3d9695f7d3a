/*
 * Sets up the web application. At start it configures log4net, reads the database type from the
 * system INI file and initialises the session factory with the DAL factory, which all later data
 * access needs. Each new session gets a ProductInfo object built from the stored registration code
 * and the assembly version. Each request takes its culture from the "Avalon" cookie, and unhandled
 * errors are logged with the request URL.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Web;
using log4net;
using log4net.Config;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Dal;
using PrintControl.Web.Common;

namespace PrintControl.Web
{
    /// <summary>
    /// 站点启动：日志、数据库连接、按 Cookie 设置语言
    /// </summary>
    public class Global : HttpApplication
    {
        private static readonly ILog log = LogManager.GetLogger("WebLog");

        protected void Application_Start(object sender, EventArgs e)
        {
            // Logging is configured first, so the start message below reaches the configured
            // appenders.
            XmlConfigurator.Configure();

            // 系统配置文件中的数据库类型与连接串
            string configFolder;
            string iniPath = Utility.GetSysConfigPath(out configFolder);
            string dbType = new IniHelper(iniPath).IniReadValue("Database", "DBType");
            // This must finish before any BLL call reaches the database, so it sits in
            // Application_Start.
            SessionFactory.Init(dbType, InitBLL.InitDalFactory());
            log.Info("Application started, DBType " + dbType + ", INI " + iniPath);
        }

        /// <summary>
        /// 每个会话的产品信息（注册信息取自数据库中的注册码），母版页与自动登录的报表页都读它
        /// </summary>
        protected void Session_Start(object sender, EventArgs e)
        {
            // Version.ToString(2) keeps major.minor, so version 3.5.1200.0 gives "3.5", with build
            // number "1200".
            Session.Add("ProductInfo", new ProductInfo
            {
                RegInfo = Utility.GetRegInfo(OptionBLL.GetRegInfo().RegCode),
                ProductName = Utility.GetProductName(),
                ProductVersion = typeof(Global).Assembly.GetName().Version.ToString(2),
                ProductBuildNo = typeof(Global).Assembly.GetName().Version.Build.ToString()
            });
        }

        /// <summary>
        /// 语言取自 Control/Language 写入的 Avalon Cookie
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            HttpCookie cookie = Request.Cookies["Avalon"];
            string language = cookie == null ? null : cookie.Values["Language"];
            if (string.IsNullOrEmpty(language))
            {
                // With no cookie or an empty Language value, the thread keeps its default culture.
                return;
            }
            // An unknown name throws CultureNotFoundException, which is swallowed so the request
            // runs in the default culture; CreateSpecificCulture turns a neutral name such as "en"
            // into a specific one such as "en-US".
            try
            {
                CultureInfo culture = CultureInfo.CreateSpecificCulture(language);
                // CurrentCulture sets number and date formatting, while CurrentUICulture selects
                // which Resources strings the pages load.
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
            catch (CultureNotFoundException)
            {
            }
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            log.Error("Unhandled error at " + Request.Url, Server.GetLastError());
        }
    }
}
