namespace PrintControl.Web.Control
{
    public partial class PropChangeUserPwd
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;

        protected global::System.Web.UI.WebControls.Label lblMsg;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label lblTemplateName;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.Label lbUserName;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox txtPwd;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.TextBox txtPwdC;

        protected global::System.Web.UI.WebControls.CompareValidator cvPassword;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
