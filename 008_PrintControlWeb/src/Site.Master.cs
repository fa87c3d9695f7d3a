/*
 * Master page shared by the signed-in pages. It sends visitors without a LoginUser session value
 * to the login page with a return URL. It then builds the menu from session values set at login:
 * IsSysAdmin, RightsInfo and ProductInfo. Page_Init removes accordion panes the user may not see.
 * Page_Load runs on every request and sets branding, help links, a license-expiry message, the
 * report summary target and section visibility from license flags and options; it binds the server
 * list only on the first load. Logout clears the session and expires the saved name and password
 * cookies.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using AjaxControlToolkit;
using PrintControl.BO;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;
using log4net;

namespace PrintControl.Web
{
    public partial class Site : System.Web.UI.MasterPage
    {
        static readonly ILog log = LogManager.GetLogger("AvalonLog");

        protected void Page_Init(object sender, EventArgs e)
        {
            // Response.Redirect with a single argument ends the response, so the menu setup below
            // is skipped for anonymous requests.
            if (Session["LoginUser"] == null)
            {
                Response.Redirect("../Default.aspx?url=" + Request.Url);
            }
            this.InitMenuByRight();
        }

        private void InitMenuByRight()
        {
            #region AccordionPane
            // The unboxing cast throws if IsSysAdmin is missing. For non-admins, RightsInfo must
            // also be present, because it is dereferenced without a null check.
            bool isAdmin = (bool)Session["IsSysAdmin"];
            RightsInfo right = Session["RightsInfo"] as RightsInfo;
            ProductInfo proInfo = Session["ProductInfo"] as ProductInfo;
            // A non-admin loses the report pane when report access is NoAccess. They lose the
            // group pane only when multiple groups are enabled and they have no group-manager
            // right. The options pane is always removed for non-admins.
            if (!isAdmin)
            {
                if (right.Report == RightsDetail.NoAccess)
                {
                    accMenu.Panes.Remove(divReport);
                }
                #region 多组
                if (OptionBLL.EnableMultipleGroup() &&
                    right.GroupManager == RightsDetail.NoAccess)
                {
                    accMenu.Panes.Remove(divGroup);
                }
                #endregion
                accMenu.Panes.Remove(divOption);
            }
            #region 删除打印机监控
            // Applies to admins as well: the printer-status pane stays only when the license flag
            // is exactly "Y".
            if (proInfo.RegInfo.IsPrinterStatus != "Y")
            {
                accMenu.Panes.Remove(divPrinterStatusMonitor);
            }
            #endregion
            #endregion
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            string account = Session["LoginUser"].ToString();
            bool isAdmin = (bool)Session["IsSysAdmin"];
            ProductInfo proInfo = Session["ProductInfo"] as ProductInfo;
            RightsInfo rightsInfo = Session["RightsInfo"] as RightsInfo;

            #region 更换logo
            lblVersion.Text = Resources.Site.Site_Menu_Help_About_Version;
            lblBuild.Text = "Bulid " + proInfo.ProductBuildNo;
            switch (proInfo.ProductName)
            {
                case "VelmeLia":
                    lblCopyRight.Text = string.Format(Resources.Default.Default_Copyright, Resources.Common.Company_E, "velmelia");
                    break;
                case "VelmeLiaPro":
                    lblCopyRight.Text = string.Format(Resources.Default.Default_Copyright, Resources.Common.Company_P, "velmeliapro");
                    break;
                case "PrintSabay":
                    lblCopyRight.Text = string.Format(Resources.Default.Default_Copyright, Resources.Common.Company_S, "printsabay");
                    break;
                default:
                    lblCopyRight.Visible = false;
                    break;
            }
            #endregion

            Page.Title = proInfo.PageTitle;

            lblLoginUser.Text = account;
            lng.Visible = (proInfo.ProductName != "VelmeLiaPro");

            #region 帮助
            A1.InnerText = Resources.Site.Site_Menu_UserGuide;
            A2.InnerText = Resources.Site.Site_Menu_UserGuideChm;
            A3.InnerText = Resources.Site.Site_Menu_RapidManual;
            A4.InnerText = Resources.Site.Site_Menu_RapidManualChm;
            // All four help links share A1's visibility. They are hidden only for the product
            // named "PrintManagement".
            A1.Visible = (proInfo.ProductName != "PrintManagement");

            A2.Visible = A3.Visible = A4.Visible = A1.Visible;

            string filepath = string.Empty;
            string pdfFile = string.Empty;

            // Only the en-US culture gets the English guide; every other culture falls back to the
            // Chinese one.
            if (Thread.CurrentThread.CurrentCulture.Name.ToUpper() == "EN-US")
            {
                pdfFile = "userguide_en-us.pdf";
            }
            else
            {
                pdfFile = "userguide_zh-cn.pdf";
            }

            {
                filepath = string.Format("{0}/Avalon/Help/{1}", PrintControl.Common.Utility.GetInstallPath(), pdfFile);
                // If the guide file is missing, the link falls back to Default.aspx. When the link
                // is hidden but the file exists, the href is left as it was.
                if (A1.Visible && File.Exists(filepath))
                {
                    A1.HRef = string.Format("~/Help/{0}", pdfFile);
                }
                else if (!File.Exists(filepath))
                {
                    A1.HRef = "~/Default.aspx";
                }
            }
            #endregion

            #region 过期信息
            DateTime expDate;
            // An unparseable ExpDate shows no message. Because the comparison is against today's
            // date, a license that expires today does not count as expired yet.
            if (DateTime.TryParse(proInfo.RegInfo.ExpDate, out expDate))
            {
                if (expDate < DateTime.Now.Date)
                {
                    lblMsg.Text = Resources.Common.Msg_LicenseExpired;
                }
            }
            #endregion

            #region report汇总
            if (divReportSummary != null)
            {
                divReportSummary.Visible = proInfo.RegInfo.IsReportCollect == "Y";
            }
            #endregion
            // Equivalent to isAdmin or report access other than NoAccess. The "Server Client"
            // value of the ReportSummary setting selects the Sr page; any other value, or no
            // setting at all, selects the Pu page.
            if (isAdmin || (!isAdmin && rightsInfo.Report != RightsDetail.NoAccess))
            {
                SettingsEntity setting = OptionBLL.GetSettingByF0("ReportSummary");
                if (setting != null && setting.F1 == "Server Client")
                {
                    this.hylReportSummary.NavigateUrl = "~/Report/ReportSummarySr.aspx";
                }
                else
                {
                    this.hylReportSummary.NavigateUrl = "~/Report/ReportSummaryPu.aspx";
                }
            }

            #region 专业版图片
            // A professional license switches the version block's CSS class to the pro style,
            // shows the std logo and hides the role section.
            if (proInfo.RegInfo.IsProfessional == "Y")
            {
                version.Attributes.Remove("class");//设置CSS样式
                version.Attributes.Add("class", "about-version-pro");

                Image1.ImageUrl = "~/App_Themes/Style/Images/logo_std.png";
                if (divRole != null)
                {
                    divRole.Visible = false;
                }
            }
            else
            {
                Image1.ImageUrl = "~/App_Themes/Style/Images/logo_ent.png";
            }
            #endregion

            if (divPrinterGroup != null)
            {
                divPrinterGroup.Visible = isAdmin;
            }
            if (divCardAddBalance != null)
            {
                divCardAddBalance.Visible = proInfo.RegInfo.IsCard == "Y" && isAdmin;
            }
            if (divAudit != null)
            {
                divAudit.Visible = proInfo.RegInfo.IsManualAudit == "Y";
            }
            if (divProject != null)
            {
                divProject.Visible = OptionBLL.EnableProject();
            }
            if (divAgentReport != null)
            {
                divAgentReport.Visible = OptionBLL.EnableAgent();
            }
            if (!IsPostBack)
            {
                var data = ServersBLL.GetServers();
                if (!isAdmin)
                {
                    // Non-admins see only the servers whose ServerID is listed in their ServerView
                    // right.
                    rptServers.DataSource = data.Where(q => rightsInfo.ServerView.Contains(q.ServerID));

                    #region 隐藏
                    if (divCardAddBalance != null)
                    {
                        divCardAddBalance.Visible = false;
                    }
                    if (divAudit != null)
                    {
                        // On the first load, a non-admin's audit section follows their audit right
                        // instead of the license flag set above.
                        divAudit.Visible = rightsInfo.Audit != RightsDetail.NoAccess;
                    }
                    #endregion
                }
                else
                {
                    rptServers.DataSource = data;
                }
                rptServers.DataBind();
            }
        }

        protected void lbExit_Click(object sender, EventArgs e)
        {
            // Abandoning the session and back-dating the Name and Password cookies by a month
            // makes the browser drop them. The logout=1 query tells the login page the user signed
            // out.
            Session.Clear();
            Session.Abandon();
            if (Response.Cookies["Name"] != null)
            {
                Response.Cookies["Name"].Expires = DateTime.Now.AddMonths(-1);
            }
            if (Response.Cookies["Password"] != null)
            {
                Response.Cookies["Password"].Expires = DateTime.Now.AddMonths(-1);
            }
            Response.Redirect("~/default.aspx?logout=1");
        }

        protected void ScriptManager_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {
            // An async postback that fails after the session has expired goes to the login page.
            // Otherwise the exception is logged, and its message is sent to the client as the
            // error text.
            if (Session["LoginUser"] == null)
            {
                Server.Transfer("../Default.aspx?url=" + Request.Url);
            }
            else
            {
               
                    log.Error("AsyncPostBackError:" + e.Exception);
               
            }
            
            ScriptManager.AsyncPostBackErrorMessage = e.Exception.Message;
        }

        protected void btnHiddenTop_Click(object sender, ImageClickEventArgs e)
        {
            header.Visible = !header.Visible;
        }
    }
}
