namespace PrintControl.Web.Option
{
    public partial class OptionProjectDetail
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox txtProjectName;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revProjectName;

        protected global::System.Web.UI.WebControls.HiddenField hfProjectID;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox txtProjectDesc;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
