namespace PrintControl.Web.Option
{
    public partial class OptionManager
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserFullName;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView gvAdmin;
        protected global::System.Web.UI.WebControls.HiddenField hiddenField_Msg;
        protected global::System.Web.UI.UpdatePanel upAddDeleteAdmin;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
