namespace Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "14.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class User {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal User() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.User", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddBalance_Add {
            get {
                return ResourceManager.GetString("AddBalance_Add", resourceCulture);
            }
        }
        
        internal static string AddBalance_Load {
            get {
                return ResourceManager.GetString("AddBalance_Load", resourceCulture);
            }
        }
        
        internal static string AddBalance_Title {
            get {
                return ResourceManager.GetString("AddBalance_Title", resourceCulture);
            }
        }
        
        internal static string UserAddAgent_Title {
            get {
                return ResourceManager.GetString("UserAddAgent_Title", resourceCulture);
            }
        }
        
        internal static string UserAdd_CardID {
            get {
                return ResourceManager.GetString("UserAdd_CardID", resourceCulture);
            }
        }
        
        internal static string UserAdd_Email {
            get {
                return ResourceManager.GetString("UserAdd_Email", resourceCulture);
            }
        }
        
        internal static string UserAdd_Group {
            get {
                return ResourceManager.GetString("UserAdd_Group", resourceCulture);
            }
        }
        
        internal static string UserAdd_MaxUsers {
            get {
                return ResourceManager.GetString("UserAdd_MaxUsers", resourceCulture);
            }
        }
        
        internal static string UserAdd_MFPLoginID {
            get {
                return ResourceManager.GetString("UserAdd_MFPLoginID", resourceCulture);
            }
        }
        
        internal static string UserAdd_Password {
            get {
                return ResourceManager.GetString("UserAdd_Password", resourceCulture);
            }
        }
        
        internal static string UserAdd_Same {
            get {
                return ResourceManager.GetString("UserAdd_Same", resourceCulture);
            }
        }
        
        internal static string UserAdd_Same_CardID {
            get {
                return ResourceManager.GetString("UserAdd_Same_CardID", resourceCulture);
            }
        }
        
        internal static string UserAdd_Same_MFPLoginID {
            get {
                return ResourceManager.GetString("UserAdd_Same_MFPLoginID", resourceCulture);
            }
        }
        
        internal static string UserAdd_Same_PINCode {
            get {
                return ResourceManager.GetString("UserAdd_Same_PINCode", resourceCulture);
            }
        }
        
        internal static string UserAdd_Title {
            get {
                return ResourceManager.GetString("UserAdd_Title", resourceCulture);
            }
        }
        
        internal static string UserAdd_UserFullName {
            get {
                return ResourceManager.GetString("UserAdd_UserFullName", resourceCulture);
            }
        }
        
        internal static string UserAdd_UserName {
            get {
                return ResourceManager.GetString("UserAdd_UserName", resourceCulture);
            }
        }
        
        internal static string UserAgent_ThisUsers_agents {
            get {
                return ResourceManager.GetString("UserAgent_ThisUsers_agents", resourceCulture);
            }
        }
        
        internal static string UserAgent_ThisUsers_ByAgents {
            get {
                return ResourceManager.GetString("UserAgent_ThisUsers_ByAgents", resourceCulture);
            }
        }
        
        internal static string UserAgent_UserDoesnotExist {
            get {
                return ResourceManager.GetString("UserAgent_UserDoesnotExist", resourceCulture);
            }
        }
        
        internal static string UserChangePwd_ConfirmPassword {
            get {
                return ResourceManager.GetString("UserChangePwd_ConfirmPassword", resourceCulture);
            }
        }
        
        internal static string UserChangePwd_Password {
            get {
                return ResourceManager.GetString("UserChangePwd_Password", resourceCulture);
            }
        }
        
        internal static string UserChangePwd_Title {
            get {
                return ResourceManager.GetString("UserChangePwd_Title", resourceCulture);
            }
        }
        
        internal static string UserChangePwd_UserName {
            get {
                return ResourceManager.GetString("UserChangePwd_UserName", resourceCulture);
            }
        }
        
        internal static string UserList_List_Balance {
            get {
                return ResourceManager.GetString("UserList_List_Balance", resourceCulture);
            }
        }
        
        internal static string UserList_List_CardID {
            get {
                return ResourceManager.GetString("UserList_List_CardID", resourceCulture);
            }
        }
        
        internal static string UserList_List_ChangePassword {
            get {
                return ResourceManager.GetString("UserList_List_ChangePassword", resourceCulture);
            }
        }
        
        internal static string UserList_List_FullName {
            get {
                return ResourceManager.GetString("UserList_List_FullName", resourceCulture);
            }
        }
        
        internal static string UserList_List_GroupName {
            get {
                return ResourceManager.GetString("UserList_List_GroupName", resourceCulture);
            }
        }
        
        internal static string UserList_List_MFPLoginID {
            get {
                return ResourceManager.GetString("UserList_List_MFPLoginID", resourceCulture);
            }
        }
        
        internal static string UserList_List_NotifyLanguage {
            get {
                return ResourceManager.GetString("UserList_List_NotifyLanguage", resourceCulture);
            }
        }
        
        internal static string UserList_List_OverQuota {
            get {
                return ResourceManager.GetString("UserList_List_OverQuota", resourceCulture);
            }
        }
        
        internal static string UserList_List_Quota {
            get {
                return ResourceManager.GetString("UserList_List_Quota", resourceCulture);
            }
        }
        
        internal static string UserList_List_Select {
            get {
                return ResourceManager.GetString("UserList_List_Select", resourceCulture);
            }
        }
        
        internal static string UserList_List_TotalCost {
            get {
                return ResourceManager.GetString("UserList_List_TotalCost", resourceCulture);
            }
        }
        
        internal static string UserList_List_TotalJobs {
            get {
                return ResourceManager.GetString("UserList_List_TotalJobs", resourceCulture);
            }
        }
        
        internal static string UserList_List_TotalPages {
            get {
                return ResourceManager.GetString("UserList_List_TotalPages", resourceCulture);
            }
        }
        
        internal static string UserList_List_UserName {
            get {
                return ResourceManager.GetString("UserList_List_UserName", resourceCulture);
            }
        }
        
        internal static string UserList_SearchTitle {
            get {
                return ResourceManager.GetString("UserList_SearchTitle", resourceCulture);
            }
        }
        
        internal static string UserList_Title {
            get {
                return ResourceManager.GetString("UserList_Title", resourceCulture);
            }
        }
        
        internal static string UserPropBatchSet_Title {
            get {
                return ResourceManager.GetString("UserPropBatchSet_Title", resourceCulture);
            }
        }
        
        internal static string UserPropUserAgentSet_Title {
            get {
                return ResourceManager.GetString("UserPropUserAgentSet_Title", resourceCulture);
            }
        }
        
        internal static string UserProp_Agent {
            get {
                return ResourceManager.GetString("UserProp_Agent", resourceCulture);
            }
        }
        
        internal static string UserProp_AgentFullName {
            get {
                return ResourceManager.GetString("UserProp_AgentFullName", resourceCulture);
            }
        }
        
        internal static string UserProp_Audit {
            get {
                return ResourceManager.GetString("UserProp_Audit", resourceCulture);
            }
        }
        
        internal static string UserProp_Balance {
            get {
                return ResourceManager.GetString("UserProp_Balance", resourceCulture);
            }
        }
        
        internal static string UserProp_BalanceColor {
            get {
                return ResourceManager.GetString("UserProp_BalanceColor", resourceCulture);
            }
        }
        
        internal static string UserProp_BalanceIncrement {
            get {
                return ResourceManager.GetString("UserProp_BalanceIncrement", resourceCulture);
            }
        }
        
        internal static string UserProp_CaptureContent {
            get {
                return ResourceManager.GetString("UserProp_CaptureContent", resourceCulture);
            }
        }
        
        internal static string UserProp_CardAudit {
            get {
                return ResourceManager.GetString("UserProp_CardAudit", resourceCulture);
            }
        }
        
        internal static string UserProp_CardID {
            get {
                return ResourceManager.GetString("UserProp_CardID", resourceCulture);
            }
        }
        
        internal static string UserProp_ClientAudit {
            get {
                return ResourceManager.GetString("UserProp_ClientAudit", resourceCulture);
            }
        }
        
        internal static string UserProp_CostCenter {
            get {
                return ResourceManager.GetString("UserProp_CostCenter", resourceCulture);
            }
        }
        
        internal static string UserProp_Email {
            get {
                return ResourceManager.GetString("UserProp_Email", resourceCulture);
            }
        }
        
        internal static string UserProp_FollowMe {
            get {
                return ResourceManager.GetString("UserProp_FollowMe", resourceCulture);
            }
        }
        
        internal static string UserProp_GroupName {
            get {
                return ResourceManager.GetString("UserProp_GroupName", resourceCulture);
            }
        }
        
        internal static string UserProp_IsMonitored {
            get {
                return ResourceManager.GetString("UserProp_IsMonitored", resourceCulture);
            }
        }
        
        internal static string UserProp_Language {
            get {
                return ResourceManager.GetString("UserProp_Language", resourceCulture);
            }
        }
        
        internal static string UserProp_MFPLoginID {
            get {
                return ResourceManager.GetString("UserProp_MFPLoginID", resourceCulture);
            }
        }
        
        internal static string UserProp_OverQuota {
            get {
                return ResourceManager.GetString("UserProp_OverQuota", resourceCulture);
            }
        }
        
        internal static string UserProp_PINCode {
            get {
                return ResourceManager.GetString("UserProp_PINCode", resourceCulture);
            }
        }
        
        internal static string UserProp_Quota {
            get {
                return ResourceManager.GetString("UserProp_Quota", resourceCulture);
            }
        }
        
        internal static string UserProp_ReceiveNotify {
            get {
                return ResourceManager.GetString("UserProp_ReceiveNotify", resourceCulture);
            }
        }
        
        internal static string UserProp_Title {
            get {
                return ResourceManager.GetString("UserProp_Title", resourceCulture);
            }
        }
        
        internal static string UserProp_TotalCost {
            get {
                return ResourceManager.GetString("UserProp_TotalCost", resourceCulture);
            }
        }
        
        internal static string UserProp_TotalJobs {
            get {
                return ResourceManager.GetString("UserProp_TotalJobs", resourceCulture);
            }
        }
        
        internal static string UserProp_TotalPages {
            get {
                return ResourceManager.GetString("UserProp_TotalPages", resourceCulture);
            }
        }
        
        internal static string UserProp_UserFullName {
            get {
                return ResourceManager.GetString("UserProp_UserFullName", resourceCulture);
            }
        }
        
        internal static string UserProp_UserName {
            get {
                return ResourceManager.GetString("UserProp_UserName", resourceCulture);
            }
        }
    }
}
