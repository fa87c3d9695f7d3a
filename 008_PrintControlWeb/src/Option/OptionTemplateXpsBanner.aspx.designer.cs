namespace PrintControl.Web.Option
{
    public partial class OptionTemplateXpsBanner
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblTabGeneralTxt;
        protected global::System.Web.UI.WebControls.Label lblTabXpsbannerTxt;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvName;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revNameValidator;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtDesc;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::PrintControl.Web.Control.UctrlPrinterXpsBanner ucPrinterXpsBanner;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
