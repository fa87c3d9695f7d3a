namespace PrintControl.Web.User
{
    public partial class UserList
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.DropDownList ddlGroupName;

        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.TextBox txtUserFullName;

        protected global::System.Web.UI.WebControls.TextBox txtCardID;

        protected global::System.Web.UI.WebControls.TextBox txtMFPLoginID;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.GridView gvUsers;

        protected global::System.Web.UI.WebControls.HiddenField hiddenField_Msg;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnDelete;

        protected global::System.Web.UI.WebControls.Button btnExport;

        protected global::System.Web.UI.WebControls.Button btnDeleteAll;

        protected global::System.Web.UI.WebControls.Button btnBatchSetting;

        protected global::System.Web.UI.WebControls.Button btnUserAgentSetting;
    }
}
