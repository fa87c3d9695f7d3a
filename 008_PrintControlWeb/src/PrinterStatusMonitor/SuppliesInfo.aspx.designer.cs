namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class SuppliesInfo
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label lblServerlst;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

        protected global::System.Web.UI.WebControls.Label Label31;

        protected global::System.Web.UI.WebControls.DropDownList ddlMonitorMode;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox txtPrinterName;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox txtPrinterIp;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.WebControls.GridView GridViewEmptyDataTest;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnAddManual;
    }
}
