namespace PrintControl.Web.PrinterGroup
{
    public partial class PrinterGroupAdd
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox txtPrintGroupName;

        protected global::System.Web.UI.WebControls.Label lblIsExist;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revFileTypeNameValidator;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFileTypeName;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.DropDownList ddlServers;

        protected global::System.Web.UI.WebControls.Label lblIsExist0;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
