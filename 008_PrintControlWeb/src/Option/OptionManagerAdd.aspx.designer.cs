namespace PrintControl.Web.Option
{
    public partial class OptionManagerAdd
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::PrintControl.Web.Control.UserSelect userSelect;

        protected global::PrintControl.Web.Control.UserSelectInMultiGroupMode userSelectM;

        protected global::System.Web.UI.WebControls.Label Label7;

        protected global::System.Web.UI.WebControls.RadioButton rbIsAdmin;

        protected global::System.Web.UI.WebControls.RadioButton rbNotAdmin;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Button btnCancel;

        protected global::System.Web.UI.WebControls.Label Label5;
    }
}
