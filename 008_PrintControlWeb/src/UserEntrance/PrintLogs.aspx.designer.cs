namespace PrintControl.Web.UserEntrance
{
    public partial class PrintLogs
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label lblUserName;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.Label lblBalance;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.Label lblQuota;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::System.Web.UI.WebControls.Label lblQuotaType;

        protected global::System.Web.UI.WebControls.Label Label7;

        protected global::System.Web.UI.WebControls.Label lblTotalJobs;

        protected global::System.Web.UI.WebControls.Label Label9;

        protected global::System.Web.UI.WebControls.Label lblTotalPages;

        protected global::System.Web.UI.WebControls.Label Label11;

        protected global::System.Web.UI.WebControls.Label lblTotalCost;

        protected global::System.Web.UI.WebControls.HyperLink hylChangePwd;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox txtStart;

        protected global::System.Web.UI.WebControls.TextBox txtEnd;

        protected global::AjaxControlToolkit.CalendarExtender calStart;

        protected global::AjaxControlToolkit.CalendarExtender calEnd;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.CheckBoxList chkJobType;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.GridView gvPrintLogs;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink6;
    }
}
