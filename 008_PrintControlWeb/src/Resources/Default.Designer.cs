namespace Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "14.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Default {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Default() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Default", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Default_Copyright {
            get {
                return ResourceManager.GetString("Default_Copyright", resourceCulture);
            }
        }
        
        internal static string Default_CopyrightH {
            get {
                return ResourceManager.GetString("Default_CopyrightH", resourceCulture);
            }
        }
        
        internal static string Default_DownloadClient {
            get {
                return ResourceManager.GetString("Default_DownloadClient", resourceCulture);
            }
        }
        
        internal static string Default_KeyFeatures_Content {
            get {
                return ResourceManager.GetString("Default_KeyFeatures_Content", resourceCulture);
            }
        }
        
        internal static string Default_KeyFeatures_Title {
            get {
                return ResourceManager.GetString("Default_KeyFeatures_Title", resourceCulture);
            }
        }
        
        internal static string Default_Language {
            get {
                return ResourceManager.GetString("Default_Language", resourceCulture);
            }
        }
        
        internal static string Default_LoginFailed {
            get {
                return ResourceManager.GetString("Default_LoginFailed", resourceCulture);
            }
        }
        
        internal static string Default_LoginFailedNoUser {
            get {
                return ResourceManager.GetString("Default_LoginFailedNoUser", resourceCulture);
            }
        }
        
        internal static string Default_LoginTitle {
            get {
                return ResourceManager.GetString("Default_LoginTitle", resourceCulture);
            }
        }
        
        internal static string Default_Password {
            get {
                return ResourceManager.GetString("Default_Password", resourceCulture);
            }
        }
        
        internal static string Default_RemenberUserName {
            get {
                return ResourceManager.GetString("Default_RemenberUserName", resourceCulture);
            }
        }
        
        internal static string Default_SelectAuthMode1 {
            get {
                return ResourceManager.GetString("Default_SelectAuthMode1", resourceCulture);
            }
        }
        
        internal static string Default_SelectAuthMode2 {
            get {
                return ResourceManager.GetString("Default_SelectAuthMode2", resourceCulture);
            }
        }
        
        internal static string Default_SelectWebSite {
            get {
                return ResourceManager.GetString("Default_SelectWebSite", resourceCulture);
            }
        }
        
        internal static string Default_SessionOut {
            get {
                return ResourceManager.GetString("Default_SessionOut", resourceCulture);
            }
        }
        
        internal static string Default_Sum_TotalCost {
            get {
                return ResourceManager.GetString("Default_Sum_TotalCost", resourceCulture);
            }
        }
        
        internal static string Default_Sum_TotalJobs {
            get {
                return ResourceManager.GetString("Default_Sum_TotalJobs", resourceCulture);
            }
        }
        
        internal static string Default_Sum_TotalPages {
            get {
                return ResourceManager.GetString("Default_Sum_TotalPages", resourceCulture);
            }
        }
        
        internal static string Default_Support {
            get {
                return ResourceManager.GetString("Default_Support", resourceCulture);
            }
        }
        
        internal static string Default_TitleAuthentication {
            get {
                return ResourceManager.GetString("Default_TitleAuthentication", resourceCulture);
            }
        }
        
        internal static string Default_UninstallClient {
            get {
                return ResourceManager.GetString("Default_UninstallClient", resourceCulture);
            }
        }
        
        internal static string Default_UserEntrance {
            get {
                return ResourceManager.GetString("Default_UserEntrance", resourceCulture);
            }
        }
        
        internal static string Default_UserEntrance_Balance {
            get {
                return ResourceManager.GetString("Default_UserEntrance_Balance", resourceCulture);
            }
        }
        
        internal static string Default_UserEntrance_ChangePwb {
            get {
                return ResourceManager.GetString("Default_UserEntrance_ChangePwb", resourceCulture);
            }
        }
        
        internal static string Default_UserEntrance_Date {
            get {
                return ResourceManager.GetString("Default_UserEntrance_Date", resourceCulture);
            }
        }
        
        internal static string Default_UserEntrance_JobType {
            get {
                return ResourceManager.GetString("Default_UserEntrance_JobType", resourceCulture);
            }
        }
        
        internal static string Default_UserEntrance_Quota {
            get {
                return ResourceManager.GetString("Default_UserEntrance_Quota", resourceCulture);
            }
        }
        
        internal static string Default_UserEntrance_QuotaType {
            get {
                return ResourceManager.GetString("Default_UserEntrance_QuotaType", resourceCulture);
            }
        }
        
        internal static string Default_UserEntrance_Title {
            get {
                return ResourceManager.GetString("Default_UserEntrance_Title", resourceCulture);
            }
        }
        
        internal static string Default_UserEntrance_UserName {
            get {
                return ResourceManager.GetString("Default_UserEntrance_UserName", resourceCulture);
            }
        }
        
        internal static string Default_UserName {
            get {
                return ResourceManager.GetString("Default_UserName", resourceCulture);
            }
        }
        
        internal static string Default_Version_IsNew {
            get {
                return ResourceManager.GetString("Default_Version_IsNew", resourceCulture);
            }
        }
        
        internal static string Default_Version_IsOld {
            get {
                return ResourceManager.GetString("Default_Version_IsOld", resourceCulture);
            }
        }
    }
}
