namespace PrintControl.Web.Option
{
    public partial class OptionRole
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblRoleName;
        protected global::System.Web.UI.WebControls.TextBox txtRoleName;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView gvRole;
        protected global::System.Web.UI.WebControls.HiddenField hiddenField_Msg;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
