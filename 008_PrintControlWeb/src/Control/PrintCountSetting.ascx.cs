/*
 * User control that shows three print-count settings as drop-down lists and saves them. On first
 * load it copies the stored values from PrintCountSettingBLL into the lists as selected indexes,
 * so each stored number is a position in its list. On save it sends the three indexes back and
 * reloads the page with a startup script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PrintControl.Entity;
using PrintControl.Business;

namespace PrintControl.Web.Control
{
    public partial class PrintCountSetting : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PrintCountEntity tmpPrintCountEntity= PrintCountSettingBLL.GetPrintCountEntity();

                // The stored numbers are used directly as list positions, so each one must fall
                // inside its list's items as declared in the markup.
                DropDownList12.SelectedIndex = tmpPrintCountEntity.GetDataDuration;
                DropDownList1.SelectedIndex = tmpPrintCountEntity.DeliverReportDuration;
                DropDownList2.SelectedIndex = tmpPrintCountEntity.DeliverReportType;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            PrintCountSettingBLL.SavePrintCountSetting(DropDownList12.SelectedIndex, DropDownList1.SelectedIndex,DropDownList2.SelectedIndex);
            // After the alert, setting location.href to document.URL navigates again, so the
            // reload is a fresh request and the saved values come back through the first-load
            // path.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');window.location.href=document.URL;", Resources.Common.Msg_Save_Success), true);
        }
    }
}
