namespace PrintControl.Web.Option
{
    public partial class OptionConvertPath
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.GridView gvFolders;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
