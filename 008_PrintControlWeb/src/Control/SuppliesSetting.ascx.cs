/*
 * Shows the supplies settings on first load, two drop-downs and a threshold box, and saves them on
 * click. Both drop-down choices are stored as item indexes, so the order of items in the markup
 * must match the stored values. The threshold must be a whole number from 0 to 100; otherwise the
 * form is reset to the stored values and an alert is shown.
 */
using PrintControl.Business;
using System;
using System.Text.RegularExpressions;
using System.Web.UI;

namespace PrintControl.Web.Control
{
    public partial class SuppliesSetting : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                var suppliesSetting = SuppliesSettingBLL.GetSuppliesSettingEntity();

                // The stored values are used directly as SelectedIndex, so each must fall within
                // the drop-down's item count.
                DropDownList2.SelectedIndex = suppliesSetting.GetDataDuration;
                TextBox2.Text = suppliesSetting.Threshold.ToString();
                DropDownList1.SelectedIndex = suppliesSetting.DeliverReportType;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The pattern accepts whole numbers from 0 to 100 with no leading zeros: "7", "42" and
            // "100" pass, while "07", "101", "-1" and "" fail and leave the stored settings
            // unchanged.
            if (!Regex.IsMatch(TextBox2.Text, "^(\\d|[1-9]\\d|100)$"))
            {
                var suppliesSetting = SuppliesSettingBLL.GetSuppliesSettingEntity();

                DropDownList2.SelectedIndex = suppliesSetting.GetDataDuration;
                TextBox2.Text = suppliesSetting.Threshold.ToString();
                DropDownList1.SelectedIndex = suppliesSetting.DeliverReportType;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning",
                            string.Format("alert('{0}');", Resources.Common.Msg_NumberLimit), true);

                return;
            }

            // After saving, the alert runs and the page reloads from document.URL, so Page_Load
            // shows the saved values.
            SuppliesSettingBLL.SaveSuppliesSetting(DropDownList2.SelectedIndex, int.Parse(TextBox2.Text), DropDownList1.SelectedIndex);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "success",
                            string.Format("alert('{0}');window.location.href=document.URL;", Resources.Common.Msg_Save_Success), true);
        }
    }
}
