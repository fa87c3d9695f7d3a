namespace PrintControl.Web.Log
{
    public partial class ContentExport
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label19;

        protected global::System.Web.UI.WebControls.DropDownList ddlConvertColor;

        protected global::System.Web.UI.WebControls.Label Label21;

        protected global::System.Web.UI.WebControls.CheckBox chkConvertSameFolder;

        protected global::System.Web.UI.WebControls.Label Label22;

        protected global::System.Web.UI.WebControls.DropDownList ddlConvertDPI;

        protected global::System.Web.UI.WebControls.Button btnExportContent;
    }
}
