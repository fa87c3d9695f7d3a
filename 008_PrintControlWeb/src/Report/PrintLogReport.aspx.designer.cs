namespace PrintControl.Web.Report
{
    public partial class PrintLogReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.GridView gvPrintLogs;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pager;

        protected global::System.Web.UI.WebControls.LinkButton btnFirst;

        protected global::System.Web.UI.WebControls.LinkButton btnPre;

        protected global::System.Web.UI.WebControls.TextBox txtPageIndex;

        protected global::System.Web.UI.WebControls.Label lblPageCount;

        protected global::System.Web.UI.WebControls.Button btnGo;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender ftxte;

        protected global::System.Web.UI.WebControls.LinkButton btnNext;

        protected global::System.Web.UI.WebControls.LinkButton btnLast;

        protected global::System.Web.UI.WebControls.Button btnExport;
    }
}
