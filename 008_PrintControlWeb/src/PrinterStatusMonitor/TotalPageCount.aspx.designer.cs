namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class TotalPageCount
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titleDiv;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl searchDiv;

        protected global::System.Web.UI.WebControls.TextBox txtPrinterIp;

        protected global::System.Web.UI.WebControls.TextBox txtEnd;

        protected global::System.Web.UI.WebControls.TextBox txtEndtime;

        protected global::System.Web.UI.WebControls.TextBox txtPrinterName;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl controlDiv;

        protected global::System.Web.UI.WebControls.GridView GridViewEmptyDataTest;
    }
}
