namespace PrintControl.Web.Log
{
    public partial class SysLog
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtKeyWord;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txtStart;
        protected global::System.Web.UI.WebControls.TextBox txtStartTime;
        protected global::System.Web.UI.WebControls.TextBox txtEnd;
        protected global::System.Web.UI.WebControls.TextBox txtEndtime;
        protected global::AjaxControlToolkit.CalendarExtender calStart;
        protected global::AjaxControlToolkit.CalendarExtender calEnd;
        protected global::AjaxControlToolkit.MaskedEditExtender maskStart;
        protected global::AjaxControlToolkit.MaskedEditExtender maskEnd;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.GridView gvSysLog;
        protected global::System.Web.UI.WebControls.Button btnExport;
    }
}
