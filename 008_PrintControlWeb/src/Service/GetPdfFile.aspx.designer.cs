namespace PrintControl.Web.Service {
    
    
    public partial class GetPdfFile {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
