namespace PrintControl.Web.Option
{
    public partial class OptionManagerRole
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Repeater rptRoles;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
