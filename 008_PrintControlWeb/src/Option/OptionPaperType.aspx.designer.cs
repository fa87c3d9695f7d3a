namespace PrintControl.Web.Option
{
    public partial class OptionPaperType
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.GridView gvPaperType;
        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
