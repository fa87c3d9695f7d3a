namespace PrintControl.Web.Report
{
    public partial class TimeAnalysis
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlSumType;
        protected global::System.Web.UI.WebControls.TextBox txtStart;
        protected global::System.Web.UI.WebControls.TextBox txtStartTime;
        protected global::System.Web.UI.WebControls.TextBox txtEnd;
        protected global::System.Web.UI.WebControls.TextBox txtEndtime;
        protected global::System.Web.UI.WebControls.CheckBoxList chkJobType;
        protected global::System.Web.UI.WebControls.DropDownList ddlStyle;
        protected global::System.Web.UI.WebControls.CheckBoxList chkStatus;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Label lblDate;
        protected global::System.Web.UI.DataVisualization.Charting.Chart chart;
        protected global::System.Web.UI.WebControls.GridView gvData;
    }
}
