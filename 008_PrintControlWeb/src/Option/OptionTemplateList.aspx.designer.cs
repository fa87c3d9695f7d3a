namespace PrintControl.Web.Option
{
    public partial class OptionTemplateList
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView gvTemplate;
        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
