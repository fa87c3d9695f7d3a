namespace PrintControl.Web.Control
{
    public partial class PropMFP
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblTemplateName;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.CheckBox chkColorPrint;
        protected global::System.Web.UI.WebControls.CheckBox chkMonoPrint;
        protected global::System.Web.UI.WebControls.CheckBox chkColorCopy;
        protected global::System.Web.UI.WebControls.CheckBox chkMonoCopy;
        protected global::System.Web.UI.WebControls.CheckBox chkScan;
        protected global::System.Web.UI.WebControls.CheckBox chkFax;
        protected global::System.Web.UI.WebControls.CheckBox chkInherit;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
