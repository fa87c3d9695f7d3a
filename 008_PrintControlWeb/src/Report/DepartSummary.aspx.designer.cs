namespace PrintControl.Web.Report
{
    public partial class UserSum
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.UpdatePanel x;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.DropDownList ddlCharType;
        protected global::System.Web.UI.WebControls.CheckBox chkIsAdvGroup;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::System.Web.UI.WebControls.DropDownList ddlDataType;
        protected global::System.Web.UI.UpdatePanel UpdatePanel6;
        protected global::System.Web.UI.WebControls.Label LblSelectGroup;
        protected global::System.Web.UI.UpdatePanel UpdatePanel7;
        protected global::PrintControl.Web.Control.DepartTreeWithCheckbox ddlGroups;
        protected global::System.Web.UI.WebControls.Literal Literal5;
        protected global::System.Web.UI.WebControls.TextBox txtStart;
        protected global::System.Web.UI.WebControls.TextBox txtStartTime;
        protected global::System.Web.UI.WebControls.TextBox txtEnd;
        protected global::System.Web.UI.WebControls.TextBox txtEndtime;
        protected global::AjaxControlToolkit.CalendarExtender calStart;
        protected global::AjaxControlToolkit.CalendarExtender calEnd;
        protected global::AjaxControlToolkit.MaskedEditExtender maskStart;
        protected global::AjaxControlToolkit.MaskedEditExtender maskEnd;
        protected global::System.Web.UI.WebControls.Literal Literal4;
        protected global::System.Web.UI.WebControls.CheckBox chkJustOutput;
        protected global::System.Web.UI.WebControls.Literal Literal6;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrinters;
        protected global::System.Web.UI.WebControls.Label Literal7;
        protected global::System.Web.UI.WebControls.CheckBoxList chkStatus;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExport;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblDate;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div1;
        protected global::System.Web.UI.DataVisualization.Charting.Chart chart;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div2;
        protected global::System.Web.UI.WebControls.GridView gvLogData;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div3;
        protected global::System.Web.UI.DataVisualization.Charting.Chart chart2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div4;
        protected global::System.Web.UI.WebControls.GridView gvLogData2;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
