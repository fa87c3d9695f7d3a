namespace PrintControl.Web.Control
{
    public partial class TemplateBar
    {
        protected global::System.Web.UI.WebControls.Button btnSaveAsTemp;

        protected global::System.Web.UI.WebControls.DropDownList ddlTemplate;

        protected global::System.Web.UI.WebControls.Button btnApplyTemp;

        protected global::System.Web.UI.WebControls.TextBox txtTempName;
    }
}
