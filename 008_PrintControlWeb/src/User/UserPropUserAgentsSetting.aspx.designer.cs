namespace PrintControl.Web.User
{
    public partial class UserPropUserAgentsSetting
    {
        protected global::System.Web.UI.WebControls.Label lblUserPropTitle;

        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.TextBox txtUserFullName;

        protected global::System.Web.UI.WebControls.TextBox txtAgent;

        protected global::System.Web.UI.WebControls.TextBox txtAgentFullName;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.GridView gvAgents;

        protected global::System.Web.UI.WebControls.HiddenField hiddenField_Msg;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnDelete;

        protected global::System.Web.UI.WebControls.Button btnDeleteAll;
    }
}
