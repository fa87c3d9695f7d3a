namespace PrintControl.Web.Printer
{
    public partial class PrinterKeyWord
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trKeywordAudit;
        protected global::System.Web.UI.WebControls.Label Label39;
        protected global::System.Web.UI.WebControls.TextBox txtKeywordContent;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revKeywordContentValidator;
        protected global::System.Web.UI.WebControls.Label Label41;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.TextBox txtDenyContent;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revContentValidator;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
