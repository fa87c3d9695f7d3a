using PrintControl.Business;
using System;
using System.Text.RegularExpressions;
using System.Web.UI;

namespace PrintControl.Web.Control
{
    /// <summary>
    /// The paper-tray (input) monitoring settings: polling interval, level threshold in percent
    /// and how the report is delivered.
    /// </summary>
    public partial class InputSetting : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The dropdowns are set by position, so the stored values are the indexes of the list
            // items.
            if (!IsPostBack)
            {
                ShowInputSetting();
            }
        }

        private void ShowInputSetting()
        {
            var inputSetting = InputSettingBLL.GetInputSettingEntity();

            DropDownList2.SelectedIndex = inputSetting.GetDataDuration;
            TextBox2.Text = inputSetting.Threshold.ToString();
            DropDownList1.SelectedIndex = inputSetting.DeliverReportType;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Whole numbers from 0 to 100 only, as SuppliesSetting takes its threshold.
            if (!Regex.IsMatch(TextBox2.Text, "^(\\d|[1-9]\\d|100)$"))
            {
                ShowInputSetting();
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning",
                            string.Format("alert('{0}');", Resources.Common.Msg_NumberLimit), true);
                return;
            }

            InputSettingBLL.SaveInputSetting(DropDownList2.SelectedIndex, int.Parse(TextBox2.Text), DropDownList1.SelectedIndex);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "success",
                            string.Format("alert('{0}');window.location.href=document.URL;", Resources.Common.Msg_Save_Success), true);
        }
    }
}
