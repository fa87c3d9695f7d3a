namespace PrintControl.Web.Option
{
    public partial class OptionWebSite
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.GridView gvWebSite;
        protected global::System.Web.UI.UpdatePanel upAddDeleteWebSite;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
