namespace PrintControl.Web.Log
{
    public partial class Audit
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.TextBox txtUser;

        protected global::System.Web.UI.WebControls.Literal Literal2;

        protected global::System.Web.UI.WebControls.TextBox txtComputer;

        protected global::System.Web.UI.WebControls.Literal Literal1;

        protected global::System.Web.UI.WebControls.TextBox txtPrinter;

        protected global::System.Web.UI.WebControls.RadioButtonList rbtListQueueType;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.GridView gvAudits;

        protected global::System.Web.UI.WebControls.Button btnAcceptAll;

        protected global::System.Web.UI.WebControls.Button btnDenyAll;

        protected global::System.Web.UI.WebControls.Button btnRefresh;

        protected global::System.Web.UI.WebControls.Panel pnlAuditNote;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAduitNoteTitle;

        protected global::System.Web.UI.WebControls.TextBox txtAuditNote;

        protected global::System.Web.UI.WebControls.Button btnDeny;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
