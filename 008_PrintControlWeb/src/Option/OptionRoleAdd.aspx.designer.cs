namespace PrintControl.Web.Option
{
    public partial class OptionRoleAdd
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox txtRoleName;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvRoleName;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revRoleNameValidator;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox txtRoleDesc;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revRoleDescValidator;

        protected global::System.Web.UI.WebControls.CheckBox cbRoleLevel;

        protected global::System.Web.UI.WebControls.DropDownList ddlRoleLevel;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
