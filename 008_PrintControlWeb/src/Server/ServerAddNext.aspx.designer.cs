namespace PrintControl.Web.Server
{
    public partial class ServerAddNext
    {
        protected global::System.Web.UI.WebControls.GridView gvPrinters;
    }
}
