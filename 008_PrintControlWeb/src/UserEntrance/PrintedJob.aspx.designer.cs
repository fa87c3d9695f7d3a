namespace PrintControl.Web.UserEntrance {
    
    
    public partial class PrintedJob {
        
        protected global::System.Web.UI.WebControls.Label ReminderLabelTxt;
        
        protected global::System.Web.UI.WebControls.Label Label3;
        
        protected global::System.Web.UI.WebControls.TextBox txtStart;
        
        protected global::System.Web.UI.WebControls.TextBox txtStartTime;
        
        protected global::System.Web.UI.WebControls.TextBox txtEnd;
        
        protected global::System.Web.UI.WebControls.TextBox txtEndtime;
        
        protected global::AjaxControlToolkit.CalendarExtender calStart;
        
        protected global::AjaxControlToolkit.CalendarExtender calEnd;
        
        protected global::AjaxControlToolkit.MaskedEditExtender maskStart;
        
        protected global::AjaxControlToolkit.MaskedEditExtender maskEnd;
        
        protected global::System.Web.UI.WebControls.Label Label2;
        
        protected global::System.Web.UI.WebControls.CheckBoxList chkJobType;
        
        protected global::System.Web.UI.WebControls.Button btnSearch;
        
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        protected global::System.Web.UI.WebControls.GridView gvPrintLogs;
    }
}
