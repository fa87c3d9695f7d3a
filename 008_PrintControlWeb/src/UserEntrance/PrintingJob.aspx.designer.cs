namespace PrintControl.Web.UserEntrance
{
    public partial class PrintingJob
    {
        protected global::System.Web.UI.WebControls.RadioButtonList rbtListQueueType;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView gvAudits;
        protected global::System.Web.UI.WebControls.Button btnDenyAll;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
    }
}
