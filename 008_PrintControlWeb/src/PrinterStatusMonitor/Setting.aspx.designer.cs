namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class Setting
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.GridView GridViewEmptyDataTest;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button ButtonStartMonitor;
        protected global::System.Web.UI.WebControls.Button ButtonStopMonitor;
        protected global::PrintControl.Web.Control.AlertSetting AlertSetting1;
        protected global::PrintControl.Web.Control.PrintCountSetting PrintCountSetting1;
        protected global::PrintControl.Web.Control.SuppliesSetting SuppliesSetting1;
        protected global::PrintControl.Web.Control.InputSetting InputSetting1;
    }
}
