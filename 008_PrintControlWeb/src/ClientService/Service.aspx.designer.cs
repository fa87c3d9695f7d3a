namespace PrintControl.Web.ClientService
{
    public partial class Service
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
