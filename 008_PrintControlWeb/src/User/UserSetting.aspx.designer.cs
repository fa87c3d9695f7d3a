namespace PrintControl.Web.User
{
    public partial class UserSetting
    {
        protected global::System.Web.UI.WebControls.ListBox lstGroup;

        protected global::System.Web.UI.WebControls.ListBox lstUser;

        protected global::System.Web.UI.WebControls.ListBox lstSelectUser;
    }
}
