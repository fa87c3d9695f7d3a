namespace PrintControl.Web.Control
{
    public partial class TiffViewer
    {
        protected global::System.Web.UI.WebControls.LinkButton btnPre;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Label lblCurrentPage;
        protected global::System.Web.UI.WebControls.Label lblTotalPage;
        protected global::System.Web.UI.WebControls.LinkButton btnNext;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Image imgContent;
    }
}
