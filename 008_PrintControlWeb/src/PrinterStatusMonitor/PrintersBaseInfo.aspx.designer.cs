namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class PrintersBaseInfo
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblServerlst;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.Label Label31;
        protected global::System.Web.UI.WebControls.DropDownList ddlDeviceState;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtPrinterName;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtPrinterIp;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.GridView GridViewEmptyDataTest;
        protected global::System.Web.UI.WebControls.Button btnExport;
        protected global::System.Web.UI.WebControls.Button btnAddManual;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnDeleteAll;
        protected global::System.Web.UI.WebControls.Button btnRefreshPstatus;
        protected global::System.Web.UI.WebControls.Button btnBatchSetting;
        protected global::System.Web.UI.UpdatePanel UpnlPrinterStatusDes;
        protected global::System.Web.UI.WebControls.Panel pnlPrinterDetailStatus;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.ImageButton btnClose;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblCurPrinterName;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label lblCurPrinterIp;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label lblCurDevStatus;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label lblStatusWarningMsg;
    }
}
