namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class GetStatus
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
