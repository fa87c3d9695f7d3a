namespace PrintControl.Web.Control
{
    public partial class PropQuota
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;

        protected global::System.Web.UI.WebControls.Label lblMsg;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label lblTemplateName;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox txtQuota;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revQuotaValidator;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanColorBalance;

        protected global::System.Web.UI.WebControls.Label Label7;

        protected global::System.Web.UI.WebControls.TextBox txtColorQuota;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revtxtColorBalance;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.RadioButtonList rblCycle;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.CheckBox chkAllowQuota;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.DropDownList ddlOverType;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::System.Web.UI.WebControls.TextBox txtMaxOver;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaxOver;

        protected global::System.Web.UI.WebControls.CheckBox chkInherit;

        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
