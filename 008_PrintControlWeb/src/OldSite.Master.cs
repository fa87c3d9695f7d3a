using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Web.Common;
using PrintControl.Common;
using PrintControl.Entity;
using System.Web.UI.HtmlControls;
using PrintControl.Business;
using PrintControl.BO;
using System.Threading;
using System.IO;


using log4net;

namespace PrintControl.Web
{
    public partial class OldSite : System.Web.UI.MasterPage
    {
        /// <summary>
        /// This static logger is shared by all requests and only records async postback errors from
        /// signed-in users.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("AvalonLog");

        protected void Page_Init(object sender, EventArgs e)
        {
            // Response.Redirect with its default settings ends the request here, so
            // InitMenuByRight never runs without a session; the current URL is passed as the url
            // parameter.
            if (Session["LoginUser"] == null)
            {
                Response.Redirect("../Default.aspx?url=" + Request.Url);
            }

            InitMenuByRight();
        }

        /// <summary>
        /// Panes are removed rather than hidden, so they are not rendered at all. Non-admins always
        /// lose Option, lose Report without a report right, and lose Group only when multiple
        /// groups are enabled and they lack the group-manager right. Every user loses the printer
        /// status pane unless the license flag IsPrinterStatus is "Y".
        /// </summary>
        private void InitMenuByRight()
        {
            // This is a direct cast, so a missing IsSysAdmin session value throws here; it must be
            // set together with LoginUser.
            bool IsSysAdmin = (bool)Session["IsSysAdmin"];
            RightsInfo rightsInfo = Session["RightsInfo"] as RightsInfo;
            ProductInfo productInfo = Session["ProductInfo"] as ProductInfo;
            //菜单选项
            if (!IsSysAdmin)
            {
                if (rightsInfo.Report == RightsDetail.None)
                {
                    this.accMenu.Panes.Remove(this.divReport);
                }
                if (OptionBLL.EnableMultipleGroup() && rightsInfo.GroupManager == RightsDetail.None)
                {
                    this.accMenu.Panes.Remove(this.divGroup);
                }
                this.accMenu.Panes.Remove(this.divOption);
            }

            if (productInfo.RegInfo.IsPrinterStatus != "Y")
            {
                this.accMenu.Panes.Remove(this.divPrinterStatusMonitor);
            }
            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string loginUser = Session["LoginUser"].ToString();
            bool isSysAdmin = (bool)Session["IsSysAdmin"];
            ProductInfo productInfo = Session["ProductInfo"] as ProductInfo ;
            RightsInfo rightsInfo = Session["RightsInfo"] as RightsInfo;
            string FileName = string.Empty;
            string strFile = string.Empty;

            //版本信息
            lblVersion.Text = productInfo.ProductName + productInfo.ProductVersion;
            lblVersion.Text = Resources.Site.Site_Menu_Help_About_Version;
            lblBuild.Text = "Bulid " + productInfo.ProductBuildNo;
            switch (productInfo.ProductName)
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

            Page.Title = productInfo.PageTitle;
            lblLoginUser.Text = loginUser;

            // The language selector is hidden for exactly one product name.
            lng.Visible = productInfo.ProductName != "VelmeLiaPro";

            A1.InnerText = Resources.Site.Site_Menu_UserGuide;
            A2.InnerText = Resources.Site.Site_Menu_UserGuideChm;
            A3.InnerText = Resources.Site.Site_Menu_RapidManual;
            A4.InnerText = Resources.Site.Site_Menu_RapidManualChm;
            // The four help links share one visibility flag, which is false for one product name.
            A1.Visible = (productInfo.ProductName != "PrintManagement");
            A2.Visible = A3.Visible = A4.Visible = A1.Visible;

            // Only an en-US UI culture gets the English guide; every other culture, including
            // other English variants, gets the zh-cn file.
            if (Thread.CurrentThread.CurrentUICulture.Name.ToUpper() == "EN-US")
            {
                strFile = "userguide_en-us.pdf";
            }
            else
            {
                strFile = "userguide_zh-cn.pdf";
            }

            FileName = string.Format("{0}/Avalon/Help/{1}", Utility.GetInstallPath(), strFile);
            // The guide link points into ~/Help only when the file exists under the install path.
            // A missing file sends it to the start page, and a hidden link whose file exists keeps
            // the HRef from its markup.
            if (A1.Visible && File.Exists(FileName))
            {
                A1.HRef = string.Format("~/Help/{0}", strFile);
            }
            else if (!File.Exists(FileName))
            {
                A1.HRef = "~/Default.aspx";
            }


            DateTime expDate = new DateTime();
            //过期提示
            if (DateTime.TryParse(productInfo.RegInfo.ExpDate, out expDate))
            {
                if (expDate < DateTime.Now.Date)
                {
                    lblMsg.Text = Resources.Common.Msg_LicenseExpired;
                }
            }


            //首页版本
            if (divReportSummary != null)
            {
                divReportSummary.Visible = (productInfo.RegInfo.IsReportCollect == "Y");
            }
            //报表统计
            if (isSysAdmin || (!isSysAdmin && rightsInfo.Report != RightsDetail.None))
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

            //专业版
            if (productInfo.RegInfo.IsProfessional == "Y")
            {
                version.Attributes.Remove("class");
                version.Attributes.Add("class", "about-version-pro");

                ////标准版               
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
            
            if (divPrinterGroup!=null)
            {
                this.divPrinterGroup.Visible = isSysAdmin;
            }
            if (divCardAddBalance != null)
            {
                divCardAddBalance.Visible = (productInfo.RegInfo.IsCard == "Y" && isSysAdmin);
            }
            if (divAudit != null)
            {
                this.divAudit.Visible = (productInfo.RegInfo.IsManualAudit == "Y");
            }
            if (divProject != null)
            {
                divProject.Visible = OptionBLL.EnableProject();
            }
            if (divAgentReport != null)
            {
                divAgentReport.Visible = OptionBLL.EnableAgent();
            }            

            // The server list is bound on the first request only. Non-admins see only servers
            // whose IDs are in their ServerView rights and lose the card balance link. Their Audit
            // link follows their audit right, which replaces the license-based value set above.
            if (!IsPostBack)
            {
                List<ServersEntity> list = ServersBLL.GetServers();
                if (!isSysAdmin)
                {
                    this.rptServers.DataSource = list.Where(q => rightsInfo.ServerView.Contains(q.ServerID));
                    if (divCardAddBalance != null)
                    {
                        this.divCardAddBalance.Visible = false;
                    }
                    if (divAudit != null)
                    {
                        this.divAudit.Visible = rightsInfo.Audit != RightsDetail.None;
                    }
                }
                else
                {
                    this.rptServers.DataSource = list;
                }
                this.rptServers.DataBind();
            }
        }

        protected void lbExit_Click(object sender, EventArgs e)
        {
            // The session is cleared and abandoned, and the Name and Password cookies expire
            // because their dates are set a month in the past.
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

        /// <summary>
        /// Without a session the request is transferred to the login page instead of being logged.
        /// For signed-in users the exception is logged, and its message becomes the async error
        /// text.
        /// </summary>
        protected void ScriptManager_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {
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

        /// <summary>
        /// This toggles the header; the changed visibility is kept across postbacks through view
        /// state.
        /// </summary>
        protected void btnHiddenTop_Click(object sender, ImageClickEventArgs e)
        {
            header.Visible = !header.Visible;
        }
    }
}
