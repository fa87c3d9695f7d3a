namespace PrintControl.Web.User
{
    public partial class UserAgentAdd
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvServerName;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revUserNameValidator;
        protected global::System.Web.UI.WebControls.Button butSearchUser;
        protected global::System.Web.UI.WebControls.Label lblUserInfo;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtAgent;
        protected global::System.Web.UI.WebControls.Button butSearchUserForAgent;
        protected global::System.Web.UI.WebControls.Label lblUserAgentInfo;
        protected global::System.Web.UI.WebControls.Label lblUserAgentTitle;
        protected global::System.Web.UI.WebControls.GridView gvAgent;
        protected global::System.Web.UI.WebControls.Label lblInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
