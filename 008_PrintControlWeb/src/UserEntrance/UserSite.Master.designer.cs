namespace PrintControl.Web.UserEntrance {
    
    
    public partial class UserSite {
        
        /// <summary>
        /// head control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        
        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// ScriptManager1 control.
        /// </summary>
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        /// <summary>
        /// Literal1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal Literal1;
        
        /// <summary>
        /// lblUserName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblUserName;
        
        /// <summary>
        /// hylChangePassword control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink hylChangePassword;
        
        /// <summary>
        /// hlAgent control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink hlAgent;
        
        /// <summary>
        /// HyperLink2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
        
        /// <summary>
        /// divPrintingJob control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell divPrintingJob;
        
        /// <summary>
        /// HyperLink3 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink HyperLink3;
        
        /// <summary>
        /// HyperLink1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
        
        /// <summary>
        /// ltBalance control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal ltBalance;
        
        /// <summary>
        /// Literal2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal Literal2;
        
        /// <summary>
        /// ltTotalJobs control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal ltTotalJobs;
        
        /// <summary>
        /// Literal3 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal Literal3;
        
        /// <summary>
        /// ltQuota control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal ltQuota;
        
        /// <summary>
        /// Literal5 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal Literal5;
        
        /// <summary>
        /// ltTotalPages control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal ltTotalPages;
        
        /// <summary>
        /// Literal7 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal Literal7;
        
        /// <summary>
        /// ltQuotaType control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal ltQuotaType;
        
        /// <summary>
        /// Literal9 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal Literal9;
        
        /// <summary>
        /// ltTotalCost control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal ltTotalCost;
        
        /// <summary>
        /// ContentPlaceHolder1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
