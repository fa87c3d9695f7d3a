namespace PrintControl.Web.Report {
    
    
    public partial class ReportSummaryPu {
        
        protected global::System.Web.UI.WebControls.Label Label8;
        
        protected global::System.Web.UI.WebControls.Label lblReportSettings;
        
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        protected global::System.Web.UI.WebControls.Label Label6;
        
        protected global::System.Web.UI.UpdatePanel ddlClientModePanel;
        
        protected global::System.Web.UI.WebControls.DropDownList ddlClientMode;
        
        protected global::System.Web.UI.WebControls.Label Label1;
        
        protected global::System.Web.UI.WebControls.RadioButtonList rblCycle;
        
        protected global::System.Web.UI.WebControls.Label Label3;
        
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        
        protected global::System.Web.UI.WebControls.RadioButtonList rblServerMode;
        
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRInputShow0;
        
        protected global::System.Web.UI.WebControls.Label Label5;
        
        protected global::System.Web.UI.WebControls.TextBox txtFtpServerIP;
        
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revServercIPValidator;
        
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRInputShow1;
        
        protected global::System.Web.UI.WebControls.Label lblUserName;
        
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRInputShow2;
        
        protected global::System.Web.UI.WebControls.Label Label2;
        
        protected global::System.Web.UI.WebControls.TextBox txtPwd;
        
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRInputShow3;
        
        protected global::System.Web.UI.WebControls.Label Label4;
        
        protected global::System.Web.UI.WebControls.TextBox txtPwdC;
        
        protected global::System.Web.UI.WebControls.CompareValidator cvPassword;
        
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRInputShow4;
        
        protected global::System.Web.UI.WebControls.Label Label7;
        
        protected global::System.Web.UI.WebControls.TextBox txtServerclientIP;
        
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRInputShow5;
        
        protected global::System.Web.UI.WebControls.Label Label9;
        
        protected global::System.Web.UI.WebControls.TextBox txtMQServerIP;
        
        protected global::System.Web.UI.WebControls.RegularExpressionValidator MQServerIPValidator;
        
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
