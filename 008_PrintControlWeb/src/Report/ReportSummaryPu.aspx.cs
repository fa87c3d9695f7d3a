/*
 * Edits the report summary setting. On first load it reads the stored SettingsEntity into the
 * form. On save it validates the fields for the chosen server mode, works out the current and next
 * report period bounds from the chosen cycle, and stores them through OptionBLL.SaveSetting. The
 * server mode (FTP, LAN or MQ) is kept in F10 and decides which input rows the client script
 * HideIPRowOfTable shows, so each path that sets or restores the mode registers that script again.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using PrintControl.Common;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Report
{
    public partial class ReportSummaryPu : BasePage
    {
        /// <summary>
        /// Holds the setting read by FillSummarySettings, or null when none is stored. Because it
        /// is static, it keeps the value from the latest load in the process, and btnSave_Click
        /// compares its F5 with the newly computed one.
        /// </summary>
        public static SettingsEntity _reportSumSetting;

        /// <summary>
        /// The master page can only be chosen before the control tree is built, so the layout
        /// switch on the multiple-group option happens in PreInit and not in Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup() == true)
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Accordion accMenu = (Accordion)Master.FindControl("accMenu");
            accMenu.SelectedIndex = 3;
            if (!IsPostBack)
            {
                // Filling only on the first GET keeps values the user edits on a postback from
                // being overwritten by stored ones.
                FillSummarySettings();
                Master.Page.Form.DefaultButton = btnSave.UniqueID;
                Form.DefaultFocus = ddlClientMode.ClientID;
            }
        }
        private void FillSummarySettings()
        {
            // Field map used on this page: F1 client mode, F2 server address, F3 cycle, F8 user
            // name, F9 password, F10 server mode.
            _reportSumSetting = PrintControl.Business.OptionBLL.GetSettingByF0(Constant.SettingReportSummary);
            if (_reportSumSetting == null)
            {
                rblServerMode.SelectedIndex = 0;
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(0);", true);
            }
            else
            {
                // An empty F10 falls into the FTP branch, so a setting saved without a mode shows
                // as FTP. An F10 other than FTP, LAN or MQ matches no branch and leaves the form
                // at its markup defaults.
                if (String.IsNullOrEmpty(_reportSumSetting.F10) || _reportSumSetting.F10 == "FTP")
                {
                    rblServerMode.SelectedIndex = 0;
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(0);", true);
                    ddlClientMode.SelectedValue = _reportSumSetting.F1;
                    txtFtpServerIP.Text = _reportSumSetting.F2;
                    rblCycle.SelectedValue = _reportSumSetting.F3;
                    txtUserName.Text = _reportSumSetting.F8;
                    txtPwd.Text = _reportSumSetting.F9;
                    // The stored password fills both boxes, so saving without retyping it passes
                    // the match check in btnSave_Click.
                    txtPwdC.Text = _reportSumSetting.F9;
                }
                else if (!String.IsNullOrEmpty(_reportSumSetting.F10) && _reportSumSetting.F10 == "LAN")
                {
                    rblServerMode.SelectedIndex = 1;
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(1);", true);
                    ddlClientMode.SelectedValue = _reportSumSetting.F1;
                    txtServerclientIP.Text = _reportSumSetting.F2;
                    rblCycle.SelectedValue = _reportSumSetting.F3;

                }
                else if (!String.IsNullOrEmpty(_reportSumSetting.F10) && _reportSumSetting.F10 == "MQ")
                {
                    rblServerMode.SelectedIndex = 2;
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(2);", true);
                    ddlClientMode.SelectedValue = _reportSumSetting.F1;
                    txtMQServerIP.Text = _reportSumSetting.F2;
                    rblCycle.SelectedValue = _reportSumSetting.F3;

                }

            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {           
            string mode = rblServerMode.SelectedValue;
                // Registered before validation so that the right input row stays shown when a
                // check below returns early with an alert.
                runjsscriptByFlag(mode);

            SettingsEntity setting = new SettingsEntity();
            setting.F0 = Constant.SettingReportSummary;
            setting.F1 = ddlClientMode.SelectedValue;
            setting.F3 = rblCycle.SelectedValue;
            // Every boundary time is fixed at midnight, and this text is appended to each computed
            // date below.
            setting.F4 = "00:00:00";
            setting.F10 = rblServerMode.SelectedValue;
            #region Conpute Data
            // The code branches by index but stores the value in F10. FillSummarySettings reads
            // FTP back as index 0, LAN as 1 and MQ as 2.
            if (rblServerMode.SelectedIndex == 0)
            {//FTP Server

                if (string.IsNullOrEmpty(txtFtpServerIP.Text.Trim()))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Report.Report_Sum_WarningFtpMsg), true);
                    return;
                }
                else if (string.IsNullOrEmpty(txtUserName.Text.Trim()))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Report.Report_Sum_WarningUserMsg), true);
                    return;
                }
                else
                {
                    string pwd = txtPwd.Text;
                    string confimedpwd = txtPwdC.Text;
                    // An empty password is accepted without comparison. A non-empty one must equal
                    // the confirmation exactly, with no trimming.
                    if (!string.IsNullOrEmpty(pwd) && pwd != confimedpwd)
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "btnSubmit", string.Format("alert('{0}');", Resources.Common.Msg_ComparePassword), true);
                        return;
                    }

                    setting.F2 = txtFtpServerIP.Text;
                    setting.F8 = txtUserName.Text.Trim();
                    setting.F9 = pwd;

                }
            }
            else if (rblServerMode.SelectedIndex == 2)
            {// use MQ

                if (string.IsNullOrEmpty(txtMQServerIP.Text.Trim()))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Report.Report_Sum_WarningMQMsg), true);
                    return;
                }
                else
                {
                    setting.F2 = txtMQServerIP.Text.Trim();
                }

            }
            else
            {//Server Client
                // Any index other than 0 and 2 lands here and saves the address as typed,
                // untrimmed and unchecked.
                setting.F2 = txtServerclientIP.Text;
            }


            DateTime now = DateTime.Now;
            // F6 becomes the start of the current period and F5 the start of the next one, both as
            // text in the form yyyy-MM-dd 00:00:00.
            switch (setting.F3)
            {
                case "M":
                    string nextmonthFirstDate = now.AddMonths(1).ToString("yyyy-MM-01") + " " + setting.F4;
                    setting.F5 = nextmonthFirstDate;
                    setting.F6 = now.ToString("yyyy-MM-01") + " " + setting.F4;//start date

                    break;
                case "W":
                    // GetMondayDate gives this week's Monday, so F6 is that Monday and F5 is the
                    // Monday seven days later.
                    DateTime nextweekMonday = GetMondayDate(now).AddDays(7);
                    string nextweekMondayW = nextweekMonday.ToString("yyyy-MM-dd") + " " + setting.F4;
                    setting.F5 = nextweekMondayW;

                    setting.F6 = GetMondayDate(now).ToString("yyyy-MM-dd") + " " + setting.F4;
                    break;
                case "Q":
                    // Quarters start in months 1, 4, 7 and 10. For a day in May, (5-1)%3 is 1, so
                    // the date moves to the 1st of May and then forward 3-1=2 months to the 1st of
                    // July. F6 goes back 1 month, to the 1st of April.
                    DateTime nextmonthFirstD = now.AddDays(1 - now.Day).AddMonths(3 - (now.Month - 1) % 3);
                    string next3monthFirstDateQ = nextmonthFirstD.ToString("yyyy-MM-dd") + " " + setting.F4;
                    setting.F5 = next3monthFirstDateQ;

                    setting.F6 = now.AddDays(1 - now.Day).AddMonths(-((now.Month - 1) % 3)).ToString("yyyy-MM-dd") + " " + setting.F4;
                    break;
                case "Y":
                    DateTime nextNianFirstDate = new DateTime(now.AddYears(1).Year, 1, 1);
                    string nextnianFirstDateY = nextNianFirstDate.ToString("yyyy-MM-dd");
                    string nexnytDateY = nextnianFirstDateY + " " + setting.F4;
                    setting.F5 = nexnytDateY;

                    setting.F6 = new DateTime(now.Year, 1, 1).ToString("yyyy-MM-dd") + " " + setting.F4;
                    break;
                default:
                    // An unrecognised or empty cycle is stored as monthly, with the same bounds as
                    // case M.
                    setting.F3 = "M";
                    setting.F5 = now.AddMonths(1).ToString("yyyy-MM-01") + " " + setting.F4;
                    setting.F6 = now.ToString("yyyy-MM-01") + " " + setting.F4;
                    break;
            }
            // Warns when no setting was loaded before or when the next boundary moved, for example
            // after switching from monthly to weekly.
            if (_reportSumSetting == null || _reportSumSetting.F5 != setting.F5)
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Report.Report_Sum_WarningMsg), true);

            setting.F7 = setting.F6;

            #endregion  
                           
            OptionBLL.SaveSetting(setting);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
            // Only the Server Client mode leaves for ReportSummarySr.aspx after saving.
            if (setting.F1 == "Server Client")
            {
                Response.Redirect("~/Report/ReportSummarySr.aspx");
            }
        }
        /// <summary>
        /// Treats Monday as the first day of the week. DayOfWeek numbers Sunday 0, so Sunday maps
        /// to 6 and goes back six days, while Wednesday (3) goes back two. The time of day is kept,
        /// but callers format only the date.
        /// </summary>
        private DateTime GetMondayDate(DateTime someDate)
        {
            int dayOfWeek = (int)someDate.DayOfWeek - 1;
            if (dayOfWeek == -1)
            {
                dayOfWeek = 6;
            }
            TimeSpan ts = new TimeSpan(dayOfWeek, 0, 0, 0);
            return someDate.Subtract(ts);
        }

        /// <summary>
        /// Reapplies the row visibility for the newly picked mode on the postback raised by the
        /// change.
        /// </summary>
        protected void rblServerMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            string mode = rblServerMode.SelectedValue;            
                runjsscriptByFlag(mode);
            
        }

        /// <summary>
        /// Maps the mode text to the row index that HideIPRowOfTable takes. Any other text
        /// registers nothing. Every call here uses the empty key with the page type.
        /// </summary>
        private void runjsscriptByFlag(string strFlag)
        {
            if (strFlag == "FTP")
            {
               ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(0);", true);
            }
            else if (strFlag == "LAN")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(1);", true);
            }
            else if (strFlag == "MQ")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(2);", true);
            }
        
        }
    }
}
