namespace PrintControl.Web.ClientService
{
    public partial class Validate
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
