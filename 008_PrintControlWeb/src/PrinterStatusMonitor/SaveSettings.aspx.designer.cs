namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class SaveSettings
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
