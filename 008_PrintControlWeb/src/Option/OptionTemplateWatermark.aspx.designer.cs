namespace PrintControl.Web.Option
{
    public partial class OptionTemplateWatermark
    {
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtDesc;
        protected global::PrintControl.Web.Control.UctrlPrinterXpsWatermark ucPrinterXpsWatermark;
    }
}
