namespace PrintControl.Web.Control {
    
    
    public partial class AlertSetting {
        
        /// <summary>
        /// UpdatePanel4 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        
        /// <summary>
        /// lblMsg control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMsg;
        
        /// <summary>
        /// Label1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        /// lblTemplateName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblTemplateName;
        
        /// <summary>
        /// UpdatePanel1 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// Label14 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label14;
        
        /// <summary>
        /// ddlAlertDuration control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlAlertDuration;
        
        /// <summary>
        /// Label7 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label7;
        
        /// <summary>
        /// ddlAlertType control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlAlertType;
        
        /// <summary>
        /// Label22 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label22;
        
        /// <summary>
        /// ddlReportDuration control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlReportDuration;
        
        /// <summary>
        /// Label8 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label8;
        
        /// <summary>
        /// ddlReportType control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlReportType;
        
        /// <summary>
        /// Label3 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label3;
        
        /// <summary>
        /// UpdatePanel2 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        
        /// <summary>
        /// GridViewEmptyDataTest control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView GridViewEmptyDataTest;
        
        /// <summary>
        /// GridView1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView GridView1;
        
        /// <summary>
        /// btnSave control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
