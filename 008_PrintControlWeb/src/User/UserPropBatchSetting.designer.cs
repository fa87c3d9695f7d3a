namespace PrintControl.Web.User
{
    public partial class UserPropBatchSetting
    {
        protected global::System.Web.UI.WebControls.Label lblUserPropTitle;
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
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divNotifyLan;
        protected global::System.Web.UI.WebControls.Label lblUserLanguageTitle;
        protected global::System.Web.UI.WebControls.DropDownList ddlLng;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divImage;
        protected global::System.Web.UI.WebControls.Label lblSaveContentTitle;
        protected global::System.Web.UI.WebControls.CheckBox chkCaptureContent;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divAcceptNotify;
        protected global::System.Web.UI.WebControls.Label lblRecieveNotifyTtile;
        protected global::System.Web.UI.WebControls.CheckBox chkReceiveNotify;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divAudit;
        protected global::System.Web.UI.WebControls.Label Label24;
        protected global::System.Web.UI.WebControls.DropDownList ddlAudit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divCardAudit;
        protected global::System.Web.UI.WebControls.Label Label27;
        protected global::System.Web.UI.WebControls.DropDownList ddlCard;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divClientAudit;
        protected global::System.Web.UI.WebControls.Label Label28;
        protected global::System.Web.UI.WebControls.DropDownList ddlClient;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divUniversalDriverUserAudit;
        protected global::System.Web.UI.WebControls.Label Label128;
        protected global::System.Web.UI.WebControls.DropDownList ddlUniversalDriverUserAudit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divFollowMe;
        protected global::System.Web.UI.WebControls.Label Label29;
        protected global::System.Web.UI.WebControls.DropDownList ddlFollowMe;
        protected global::System.Web.UI.WebControls.Label lblBalanceIncrement;
        protected global::System.Web.UI.WebControls.TextBox txtBalanceIncrement;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
