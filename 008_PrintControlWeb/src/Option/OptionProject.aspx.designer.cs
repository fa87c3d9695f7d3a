namespace PrintControl.Web.Option
{
    public partial class OptionProject
    {
        protected global::System.Web.UI.WebControls.Label lblSprjName;

        protected global::System.Web.UI.WebControls.TextBox txtSprjName;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.GridView gvProject;

        protected global::System.Web.UI.WebControls.HiddenField hiddenField_Msg;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
