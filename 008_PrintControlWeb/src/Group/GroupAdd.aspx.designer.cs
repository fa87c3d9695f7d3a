namespace PrintControl.Web.Group
{
    public partial class GroupAdd
    {
        protected global::System.Web.UI.WebControls.TextBox txtGroupName;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvGroupName;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revGroupNameValidator;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow divParentGroup;

        protected global::System.Web.UI.WebControls.Label Label16;

        protected global::System.Web.UI.WebControls.DropDownList ddlParentGroup;

        protected global::System.Web.UI.WebControls.TextBox txtGroupDesc;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revGroupDescValidator;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
