namespace PrintControl.Web.Control
{
    public partial class UcReportSummary
    {
        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.UpdatePanel x;

        protected global::System.Web.UI.WebControls.Panel Panel1;

        protected global::System.Web.UI.WebControls.DropDownList ddlSumType;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.UpdatePanel UpdatePanel4;

        protected global::System.Web.UI.WebControls.DropDownList ddlYearsLst;

        protected global::System.Web.UI.WebControls.DropDownList ddlCyclesLst;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.DropDownList ddlStyle;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Button btnExport;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblDate;

        protected global::System.Web.UI.UpdatePanel UpdatePanel3;

        protected global::System.Web.UI.DataVisualization.Charting.Chart chart;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.WebControls.GridView gvData;
    }
}
