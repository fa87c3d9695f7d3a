namespace PrintControl.Web.Home
{
    public partial class Welcome
    {
        protected global::System.Web.UI.WebControls.GridView gvPrinters;
        protected global::System.Web.UI.HtmlControls.HtmlTable divSummary;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblUserCount;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lblGroupCount;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label lblServerCount;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label lblPrinterCount;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblTotalJobs;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label lblTotalPages;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label lblTotalCost;
        protected global::System.Web.UI.DataVisualization.Charting.Chart chartUsers;
        protected global::System.Web.UI.WebControls.GridView gvUser;
        protected global::System.Web.UI.DataVisualization.Charting.Chart chartGroups;
        protected global::System.Web.UI.WebControls.GridView gvGroup;
        protected global::System.Web.UI.DataVisualization.Charting.Chart chartPrinters;
        protected global::System.Web.UI.WebControls.GridView gvPrinter;
        protected global::System.Web.UI.Timer Timer1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Panel pnlServiceDeadlineNotify;
        protected global::System.Web.UI.WebControls.Label lblSdnTitle;
        protected global::System.Web.UI.WebControls.Label lblSdnContent1;
        protected global::System.Web.UI.WebControls.Label lblSdnContent2;
    }
}
