namespace PrintControl.Web.Option
{
    public partial class OptionWebSiteAdd
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Lable2;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtWebSite;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvWebSite;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revWebSiteValidator;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtWebSiteDesc;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvWebSiteDesc;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revWebSiteDescValidator;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Label Label5;
    }
}
