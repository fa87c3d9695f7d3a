namespace PrintControl.Web.Report
{
    public partial class Rank
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.UpdatePanel x;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.DropDownList ddlSumType;
        protected global::System.Web.UI.WebControls.CheckBox chkIsAdvGroup;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtStart;
        protected global::System.Web.UI.WebControls.TextBox txtStartTime;
        protected global::System.Web.UI.WebControls.TextBox txtEnd;
        protected global::System.Web.UI.WebControls.TextBox txtEndtime;
        protected global::AjaxControlToolkit.CalendarExtender calStart;
        protected global::AjaxControlToolkit.CalendarExtender calEnd;
        protected global::AjaxControlToolkit.MaskedEditExtender maskStart;
        protected global::AjaxControlToolkit.MaskedEditExtender maskEnd;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::PrintControl.Web.Control.DepartTreeWithCheckbox ddlGroups;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.CheckBoxList chkJobType;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.DropDownList ddlStyle;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.CheckBoxList chkStatus;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExport;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblDate;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.DataVisualization.Charting.Chart chart;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.GridView gvData;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
