namespace PrintControl.Web.Server {
    
    
    public partial class ServerList {
        
        /// <summary>
        /// txtSearch control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        
        /// <summary>
        /// btnSearch control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnSearch;
        
        /// <summary>
        /// UpdatePanel1 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// lblMsg control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMsg;
        
        /// <summary>
        /// gvServers control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gvServers;
        
        /// <summary>
        /// hiddenField_Msg control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hiddenField_Msg;
        
        /// <summary>
        /// btnAdd control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnAdd;
        
        /// <summary>
        /// btnDelete control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnDelete;
        
        /// <summary>
        /// btnDeleteAll control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnDeleteAll;
        
        /// <summary>
        /// UpdateProgress1 control.
        /// </summary>
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
