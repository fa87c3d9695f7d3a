namespace PrintControl.Web.Control
{
    public partial class XpsBannerWmarkTemplateBar
    {
        protected global::System.Web.UI.WebControls.Button btnSaveAsTemp;

        protected global::System.Web.UI.WebControls.DropDownList ddlTemplate;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTemplate;

        protected global::System.Web.UI.WebControls.Button btnApplyTemp;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTempName;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.TextBox txtTempName;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTempName;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
