namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class PrintCount
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titleDiv;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl searchDiv;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.TextBox txtPrinterIp;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox txtStart;

        protected global::System.Web.UI.WebControls.TextBox txtStartTime;

        protected global::System.Web.UI.WebControls.TextBox txtEnd;

        protected global::System.Web.UI.WebControls.TextBox txtEndtime;

        protected global::AjaxControlToolkit.CalendarExtender calStart;

        protected global::AjaxControlToolkit.CalendarExtender calEnd;

        protected global::AjaxControlToolkit.MaskedEditExtender maskStart;

        protected global::AjaxControlToolkit.MaskedEditExtender maskEnd;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.TextBox txtPrinterName;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl controlDiv;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.WebControls.GridView GridViewEmptyDataTest;

        protected global::System.Web.UI.WebControls.Button btnRefresh;

        protected global::System.Web.UI.WebControls.Button btnExport;
    }
}
