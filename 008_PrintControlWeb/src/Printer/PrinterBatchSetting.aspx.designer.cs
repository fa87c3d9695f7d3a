namespace PrintControl.Web.Printer
{
    public partial class PrinterBatchSetting
    {
        protected global::System.Web.UI.WebControls.Label lblPrinterPropTitle;
        protected global::System.Web.UI.UpdatePanel UpdatePanelMsg;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.ListBox lstSubSelect;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnRemove;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.ListBox lstApplyList;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblMonitorModeTitle;
        protected global::System.Web.UI.WebControls.DropDownList ddlMonitorMode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divAudit;
        protected global::System.Web.UI.WebControls.Label lblAuditTitle;
        protected global::System.Web.UI.WebControls.CheckBox chkAudit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divCardAudit;
        protected global::System.Web.UI.WebControls.Label lblCardAuditTitle;
        protected global::System.Web.UI.WebControls.CheckBox chkCardAudit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divCardLogin;
        protected global::System.Web.UI.WebControls.Label lblCardLoginTitle;
        protected global::System.Web.UI.WebControls.CheckBox chkCardLogin;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divClientAudit;
        protected global::System.Web.UI.WebControls.Label lblClientAuditTitle;
        protected global::System.Web.UI.WebControls.CheckBox chkClientAudit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divFollowMe;
        protected global::System.Web.UI.WebControls.Label lblFollowMeTitle;
        protected global::System.Web.UI.WebControls.CheckBox chkFollowMe;
        protected global::System.Web.UI.WebControls.Label lblPrinterColorTitle;
        protected global::System.Web.UI.WebControls.DropDownList ddlColor;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divDetailAnalysis;
        protected global::System.Web.UI.WebControls.Label lblDetailAnalysisTitle;
        protected global::System.Web.UI.WebControls.CheckBox chkDetailAnalysis;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divImage;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TrSaveContent;
        protected global::System.Web.UI.WebControls.Label lblPrinterContentTitle;
        protected global::System.Web.UI.WebControls.CheckBox chkSaveContent;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TrSaveImgResolution;
        protected global::System.Web.UI.WebControls.Label lblPrinterResolutionTitle;
        protected global::System.Web.UI.WebControls.DropDownList ddlResolution;
        protected global::System.Web.UI.WebControls.CheckBox chkAdvancedFeature;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
