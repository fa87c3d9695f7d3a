namespace PrintControl.Web.Service
{
    public partial class Service1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
