namespace PrintControl.Web.Option
{
    public partial class OptionNotify
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.CheckBoxList cblPrintStart;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtNotifyPrintStart;
        protected global::System.Web.UI.WebControls.Button btnAddStart;
        protected global::System.Web.UI.WebControls.ListBox lbxNotifyProp;
        protected global::System.Web.UI.WebControls.CheckBoxList cblPrintSuccess;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.TextBox txtNotifyPrintSuccess;
        protected global::System.Web.UI.WebControls.Button btnAddSuccess;
        protected global::System.Web.UI.WebControls.CheckBoxList cblPrintFail;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.TextBox txtNotifyPrintFail;
        protected global::System.Web.UI.WebControls.Button btnAddFail;
        protected global::System.Web.UI.WebControls.CheckBoxList cblNeedAudit;
        protected global::System.Web.UI.WebControls.HiddenField HiddenCompareTxt;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        protected global::System.Web.UI.WebControls.TextBox txtNeedAudit;
        protected global::System.Web.UI.WebControls.Button btnAddNeedAudit;
        protected global::System.Web.UI.WebControls.CheckBoxList cblAuditPass;
        protected global::System.Web.UI.UpdatePanel UpdatePanel6;
        protected global::System.Web.UI.WebControls.TextBox txtAuditPass;
        protected global::System.Web.UI.WebControls.Button btnAddAuditPass;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
