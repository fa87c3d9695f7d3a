namespace PrintControl.Web.Report
{
    public partial class RankInGroup
    {
        protected global::System.Web.UI.WebControls.Label lblRankInGroupTitle;

        protected global::System.Web.UI.WebControls.Label lblDate;

        protected global::System.Web.UI.UpdatePanel UpdatePanel3;

        protected global::System.Web.UI.DataVisualization.Charting.Chart chart;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.WebControls.GridView gvData;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Button btnExport;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
