namespace PrintControl.Web.Option
{
    public partial class OptionTemplatePrinter
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.Label Label6;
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
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::PrintControl.Web.Control.PropUsers propUsers;
        protected global::PrintControl.Web.Control.PropTime propTime;
        protected global::PrintControl.Web.Control.PropFileType propFileType;
        protected global::PrintControl.Web.Control.PropCharging propCharging;
        protected global::PrintControl.Web.Control.PropDetailCharging propDetailCharging;
        protected global::PrintControl.Web.Control.PropMFP propFunction;
    }
}
