namespace PrintControl.Web.Log
{
    public partial class ViewContent
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.LinkButton lbtnDownload;
        protected global::System.Web.UI.WebControls.Literal ltMsg;
        protected global::PrintControl.Web.Control.TiffViewer tiffViewer;
    }
}
