namespace PrintControl.Web.Printer
{
    public partial class PrinterXpsBanner
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.CheckBox chkXpsBannerEnabled;

        protected global::PrintControl.Web.Control.UctrlPrinterXpsBanner ucPrinterXpsBanner;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;

        protected global::PrintControl.Web.Control.XpsBannerWmarkTemplateBar tempBar;
    }
}
