/*
 * Shows the signed-in user's print history with an account summary above it. On first load,
 * Page_Load checks the session and sets both date boxes to today. InitUserInfo fills the summary
 * labels and keeps the user entity in ViewState, and FillPrintLogsList binds today's logs. The
 * paging and search handlers read the user name back from that ViewState entry and re-query using
 * the dates in the text boxes, so they depend on the first load having run. RowDataBound shortens
 * document names, hides the content column for the professional edition, and swaps raw status,
 * color, duplex and log-type codes for resource strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.UserEntrance
{
    /// <summary>
    /// 个人记录(用户所有打印操作记录)
    /// </summary>
    public partial class PrintLogs : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Both dates use the current culture's short date pattern, and DateTime.Parse
                // reads them back with the same culture on postback.
                txtStart.Text = DateTime.Now.ToString("d");
                txtEnd.Text = DateTime.Now.ToString("d");
                // The readonly attribute stops typing in the browser, so dates are expected to
                // come from the calendar extenders.
                txtStart.Attributes.Add("readonly", "true");
                txtEnd.Attributes.Add("readonly", "true");
                // Response.Redirect with one argument ends the response, so the session lookup
                // below is not reached without a login.
                if (this.Session["LoginUser"] == null)
                {
                    this.Response.Redirect("~/Default.aspx");
                }
                string userName = this.Session["LoginUser"].ToString();
                // Under domain authentication the change-password link is hidden; otherwise it
                // points to the local change-password page.
                if (PrintControl.Business.OptionBLL.IsDomainAuth())
                {
                    this.hylChangePwd.Visible = false;
                }
                else
                {
                    this.hylChangePwd.NavigateUrl = "~/UserEntrance/ChangePwd.aspx";
                }
                this.InitUserInfo(userName);
                // Today's date is used for both bounds, matching the values just put in the text
                // boxes.
                FillPrintLogsList(userName, DateTime.Now.Date, DateTime.Now.Date);
            }
        }

        /// <summary>
        /// 填充打印记录
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        private void FillPrintLogsList(string userName, DateTime start, DateTime end)
        {
            // If no job type is checked, logTypes stays empty, no log matches, and the grid binds
            // an empty list.
            List<string> logTypes = new List<string>();
            foreach (ListItem item in chkJobType.Items)
            {
                if (item.Selected)
                {
                    logTypes.Add(item.Value);
                }
            }
            // GetPrintLogs receives only the date range; filtering by user and log type happens
            // here in memory, then the newest SubmitTime comes first.
            this.gvPrintLogs.DataSource = PrintLogsBLL.GetPrintLogs(start, end)
                .Where(printlog => printlog.User == userName)
                .Where(printlog => logTypes.Contains(printlog.LogType))
                .OrderByDescending(printlog => printlog.SubmitTime)
                .ToList();
            this.gvPrintLogs.DataBind();
        }

        /// <summary>
        /// UI界面信息
        /// </summary>
        /// <param name="userName"></param>
        private void InitUserInfo(string userName)
        {
            UsersEntity user = UsersBLL.GetUserByName(userName);
            this.ViewState["user"] = user;
            ConfigQuotaEntity quota = ConfigsBLL.GetConfigQuotaByConfigID(user.ConfigID);
            // If the user's own config has no quota, the quota of the user's group config is used
            // instead.
            if (quota == null)
            {
                GroupsEntity group = GroupsBLL.GetGroupByID(user.GroupID);
                quota = ConfigsBLL.GetConfigQuotaByConfigID(group.ConfigID);
            }
            this.lblUserName.Text = userName;
            this.lblBalance.Text = WebUtility.GetCurrency() + user.CurrentQuota; //余额
            this.lblQuota.Text = WebUtility.GetCurrency() + quota.QuotaValue;  //配额
            // The resource key is "PropQuota_QuotaCycle_" followed by the quota type;
            // ResourceManager.GetString returns null for a missing key.
            this.lblQuotaType.Text = Resources.Control.ResourceManager.GetString("PropQuota_QuotaCycle_" + quota.QuotaType);  //配额周期
            this.lblTotalJobs.Text = user.TotalJobs.ToString();   //总作业数量
            this.lblTotalPages.Text = user.TotalPages.ToString(); //总打印页数
            this.lblTotalCost.Text = WebUtility.GetCurrency() + user.TotalCost.ToString("F2");     //总打印费用
        }

        /// <summary>
        /// 改变页码事件
        /// </summary>
        protected void gvPrintLogs_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // PageIndex is set before rebinding so the re-queried list opens at the requested
            // page.
            this.gvPrintLogs.PageIndex = e.NewPageIndex;
            UsersEntity user = (UsersEntity)this.ViewState["user"];
            FillPrintLogsList(user.UserName, DateTime.Parse(this.txtStart.Text), DateTime.Parse(this.txtEnd.Text));
        }

        /// <summary>
        /// RowDataBound事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvPrintLogs_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            //处理表头中的列.
            if (e.Row.RowType == DataControlRowType.Header
                && ProductInfo.RegInfo.IsProfessional == "Y")
            {
                // Header cell 6 is hidden under the same condition as the data cells at the line
                // hiding row cell 6, which keeps the columns aligned.
                e.Row.Cells[6].Visible = false;
            }
            //处理数据行的每列.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                HtmlAnchor anchorContent = (HtmlAnchor)e.Row.Cells[6].FindControl("anchorContent");
                HiddenField hfImgFileName = (HiddenField)e.Row.Cells[6].FindControl("hfImgFileName");

                // The content link is shown only when the row has an image file name.
                if (hfImgFileName.Value == string.Empty)
                {
                    anchorContent.Visible = false;
                }
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    e.Row.Cells[6].Visible = false;
                }
                //如果文档名称大于十五个字符显示为前15个+...
                HyperLink hylDocument = (HyperLink)e.Row.Cells[5].FindControl("hylDocument");
                // A 20-character name becomes its first 15 characters plus "...", 18 characters in
                // all.
                if (hylDocument.Text.Length > 15)
                {
                    hylDocument.Text = hylDocument.Text.Substring(0, 15) + "...";
                }
                //作业状态
                e.Row.Cells[7].Text = Resources.Common.ResourceManager.GetString("Status_" + e.Row.Cells[7].Text);
                //彩色or黑白
                e.Row.Cells[11].Text = Resources.Common.ResourceManager.GetString("Color_" + e.Row.Cells[11].Text);
                //单双面
                e.Row.Cells[12].Text = Resources.Common.ResourceManager.GetString("Duplex_" + e.Row.Cells[12].Text);
                //记录类型Print/Add Quota...
                e.Row.Cells[14].Text = Resources.Common.ResourceManager.GetString("LogType_" + e.Row.Cells[14].Text);
            }
        }

        /// <summary>
        /// 查询事件
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The user comes from the ViewState entry saved by InitUserInfo during the first load.
            UsersEntity user = (UsersEntity)this.ViewState["user"];
            FillPrintLogsList(user.UserName, DateTime.Parse(this.txtStart.Text), DateTime.Parse(this.txtEnd.Text));
        }
    }
}
