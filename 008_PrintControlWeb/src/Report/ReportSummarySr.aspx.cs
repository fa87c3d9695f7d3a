/*
 * Edits the report summary setting stored under Constant.SettingReportSummary: a client mode, a
 * push cycle, and a server mode of FTP, LAN or MQ with its address and, for FTP, its credentials.
 * FillSummarySettings loads the saved record into the static _reportSumSetting and into the form.
 * btnSave_Click later compares the new schedule against that static copy to decide whether to
 * warn. Because the field is static, every user and request shares it, so the comparison uses the
 * most recent load by anyone. On each mode change and save, the client function HideIPRowOfTable
 * is registered with the mode index 0, 1 or 2. Saving builds a fresh entity, validates it,
 * computes the current and next period start, stores it and redirects.
 */
using System;
using System.Web.UI;

using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Business;

namespace PrintControl.Web.Report
{
    public partial class ReportSummarySr : PrintControl.Web.Common.BasePage
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {

            if (PrintControl.Business.OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        public static SettingsEntity _reportSumSetting = null;
        protected void Page_Load(object sender, EventArgs e)
        {

            // The menu accordion on the master opens pane 3 on every request.
            AjaxControlToolkit.Accordion acc =
                    (AjaxControlToolkit.Accordion)Master.FindControl("accMenu");
            acc.SelectedIndex = 3;

            if (!IsPostBack)
            {
                FillSummarySettings();

                // Pressing Enter submits through btnSave and the client mode list gets focus; both
                // are set only on the first load.
                Master.Page.Form.DefaultButton = btnSave.UniqueID;
                Form.DefaultFocus = ddlClientMode.ClientID;
            }
        }

        private void FillSummarySettings()
        {

            // A null result means nothing has been saved yet, so FTP mode is preselected and the
            // other fields keep their markup defaults.
            _reportSumSetting = OptionBLL.GetSettingByF0(Constant.SettingReportSummary);
            if (_reportSumSetting == null)
            {
                rblServerMode.SelectedIndex = 0;
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(" + 0 + ");", true);
            }
            else
            {
                // An empty F10 is treated as FTP. F1 holds the client mode, F2 the server address
                // and F3 the cycle code, while F8 and F9 hold the FTP user and password. The
                // password fills both boxes so that the confirmation matches on the next save.
                if ((string.IsNullOrEmpty(_reportSumSetting.F10)) || _reportSumSetting.F10 == "FTP")
                {
                    rblServerMode.SelectedIndex = 0;
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(" + 0 + ");", true);
                    ddlClientMode.SelectedValue = _reportSumSetting.F1;
                    txtFtpServerIP.Text = _reportSumSetting.F2;
                    rblCycle.SelectedValue = _reportSumSetting.F3;
                    txtUserName.Text = _reportSumSetting.F8;
                    txtPwd.Text = _reportSumSetting.F9;
                    txtPwdC.Text = _reportSumSetting.F9;
                }
                else if ((!string.IsNullOrEmpty(_reportSumSetting.F10)) && _reportSumSetting.F10 == "LAN")
                {
                    rblServerMode.SelectedIndex = 1;
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(" + 1 + ");", true);
                    ddlClientMode.SelectedValue = _reportSumSetting.F1;
                    txtServerclientIP.Text = _reportSumSetting.F2;
                    rblCycle.SelectedValue = _reportSumSetting.F3;
                }

                else if ((!string.IsNullOrEmpty(_reportSumSetting.F10)) && _reportSumSetting.F10 == "MQ")
                {
                    rblServerMode.SelectedIndex = 2;
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(" + 2 + ");", true);
                    ddlClientMode.SelectedValue = _reportSumSetting.F1;
                    txtMQServerIP.Text = _reportSumSetting.F2;
                    rblCycle.SelectedValue = _reportSumSetting.F3;                                            
                }

                       
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {

            // The mode script is registered first so that it stays in the response even when a
            // validation below returns early.
            String flag = this.rblServerMode.SelectedValue;
            this.runjsscriptByFlag(flag);

            SettingsEntity entity = new SettingsEntity();
            entity.F0 = Constant.SettingReportSummary;
            entity.F1 = ddlClientMode.SelectedValue;
            entity.F3 = rblCycle.SelectedValue;
            // The time part is fixed at midnight and appended to every computed date string below.
            entity.F4 = "00:00:00";
            entity.F10 = rblServerMode.SelectedValue;
            
            // Index 0 is FTP, which requires a server address and a user name. The confirmation is
            // only compared when a password is entered, so an empty password is saved as empty
            // without any comparison.
            if (rblServerMode.SelectedIndex==0)
            {
                if (string.IsNullOrEmpty(txtFtpServerIP.Text.Trim()))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Report.Report_Sum_WarningFtpMsg), true);
                    return;
                }

                if (string.IsNullOrEmpty(txtUserName.Text.Trim()))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Report.Report_Sum_WarningUserMsg), true);
                    return;
                }  

                string pwd = txtPwd.Text;
                string pwdComfirm = txtPwdC.Text;
                // When a password is given, the confirmation must match it.
                if (!string.IsNullOrEmpty(pwd) && pwd != pwdComfirm)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", string.Format("alert('{0}');", Resources.Common.Msg_ComparePassword), true);
                    return;
                }

                // The address is stored untrimmed here, while the user name is trimmed.
                entity.F2 = txtFtpServerIP.Text;
                entity.F8 = txtUserName.Text.Trim();
                entity.F9 = pwd;
            }
            else if (rblServerMode.SelectedIndex == 2)
            {
                if (string.IsNullOrEmpty(txtMQServerIP.Text.Trim()))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Report.Report_Sum_WarningMQMsg), true);
                    return;
                }
                entity.F2 = txtMQServerIP.Text.Trim();
            }
            else
            {
                entity.F2 = txtServerclientIP.Text;
            }                    

            //start times logic
            DateTime currenTime = DateTime.Now;
            // F6 is the start of the current period and F5 the start of the next, each in the form
            // "yyyy-MM-dd 00:00:00". For a day in May, "M" gives the 1st of May and the 1st of
            // June.
            switch (entity.F3)
            {
                case "M":
                    string nextPushTimeM = currenTime.AddMonths(1).ToString("yyyy-MM-01") + " " + entity.F4;
                    entity.F5 = nextPushTimeM;
                    entity.F6 = currenTime.ToString("yyyy-MM-01") + " " + entity.F4;
                    break;
                case "W":
                    // A weekly cycle runs from this week's Monday to the Monday seven days later.
                    string nextPushTimeW = GetMondayDate(currenTime).AddDays(7).ToString("yyyy-MM-dd") + " " + entity.F4;
                    entity.F5 = nextPushTimeW;
                    entity.F6 = GetMondayDate(currenTime).ToString("yyyy-MM-dd") + " " + entity.F4;
                    break;
                case "Q":
                    // AddDays(1 - Day) moves to the 1st of the month, and the month is then
                    // shifted to a quarter boundary. In May, (5 - 1) % 3 = 1, so F5 adds 3 - 1 = 2
                    // months to reach the 1st of July and F6 subtracts 1 month to reach the 1st of
                    // April. In January the offsets are 3 and 0, giving April and January.
                    string nextPushTimeQ = currenTime.AddDays(1 - currenTime.Day).AddMonths(3 - ((currenTime.Month - 1) % 3)).ToString("yyyy-MM-dd") + " " + entity.F4;
                    entity.F5 = nextPushTimeQ;
                    entity.F6 = currenTime.AddDays(1 - currenTime.Day).AddMonths(0 - (currenTime.Month - 1) % 3).ToString("yyyy-MM-dd") + " " + entity.F4;
                    break;
                case "Y":
                    // A yearly cycle uses the 1st of January of next year and of this year.
                    string nextPushTimeY = new DateTime(currenTime.AddYears(1).Year, 1, 1).ToString("yyyy-MM-dd");
                    string nextPushTimeY2 = nextPushTimeY + " " + entity.F4;
                    entity.F5 = nextPushTimeY2;
                    entity.F6 = new DateTime(currenTime.Year,1,1).ToString("yyyy-MM-dd") + " " + entity.F4;
                    break;
                default:
                    // An unknown cycle code is saved as monthly.
                    entity.F3 = "M";
                    entity.F5 = currenTime.AddMonths(1).ToString("yyyy-MM-01") + " " + entity.F4;
                    entity.F6 = currenTime.ToString("yyyy-MM-01") + " " + entity.F4;
                    break;
            }

            // The warning is shown when no setting existed at load time or when the next push time
            // differs. For example, switching from monthly to weekly warns, while saving the same
            // cycle within the same period does not.
            if (_reportSumSetting == null)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Report.Report_Sum_WarningMsg), true);
            }
            else
            {
                if (_reportSumSetting.F5 != entity.F5)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Report.Report_Sum_WarningMsg), true);
                }
            }

            // F7 starts out equal to the current period start.
            entity.F7 = entity.F6;
            OptionBLL.SaveSetting(entity);

            ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
            // After saving, the redirect depends on the client mode: "PU Client" goes to the Pu
            // page and every other value reloads this page.
            if (entity.F1 == "PU Client")
            {
                Response.Redirect("~/Report/ReportSummaryPu.aspx");
            }
            else
            {
                Response.Redirect("~/Report/ReportSummarySr.aspx");
            }
        }

       

        /// <summary>
        /// Maps a mode value to the row index passed to HideIPRowOfTable; a value other than FTP,
        /// LAN or MQ registers nothing.
        /// </summary>
        private void runjsscriptByFlag(String strFlag)
        {   
            if (strFlag == "FTP")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(" + 0 + ");", true);
            }
            else if (strFlag == "LAN")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(" + 1 + ");", true);
            }
            else if (strFlag == "MQ")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideIPRowOfTable(" + 2 + ");", true);
            }
        }

        /// <summary>
        /// The script is registered again on the round trip that follows a mode change, this time
        /// for the new mode.
        /// </summary>
        protected void rblServerMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            String flag = this.rblServerMode.SelectedValue;
            this.runjsscriptByFlag(flag);
        }        



        /// <summary>
        /// Returns the Monday of someDate's week, treating Monday as the first day. DayOfWeek
        /// counts Sunday as 0, so Sunday is remapped to 6 and goes back six days. A Wednesday (3)
        /// gives i = 2 and moves back two days, and the time of day is kept.
        /// </summary>
        private DateTime GetMondayDate(DateTime someDate)
        {
            int i = (int)someDate.DayOfWeek - 1;
            if (i == -1) i = 6;
            TimeSpan ts = new TimeSpan(i, 0, 0, 0);
            return someDate.Subtract(ts);
        }

    }
}
