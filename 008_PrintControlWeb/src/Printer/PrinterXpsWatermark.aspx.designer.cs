namespace PrintControl.Web.Printer
{
    public partial class PrinterXpsWatermark
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.CheckBox chkXpsWatermarkEnabled;

        protected global::PrintControl.Web.Control.UctrlPrinterXpsWatermark ucPrinterXpsWatermark;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;

        protected global::PrintControl.Web.Control.XpsBannerWmarkTemplateBar tempBar;
    }
}
