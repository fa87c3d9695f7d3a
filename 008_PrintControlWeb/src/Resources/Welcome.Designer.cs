#pragma warning disable 1591

namespace Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuild" +
        "er", "14.0.0.0")]
    internal class Welcome {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Welcome() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Welcome", global::System.Reflection.Assembly.Load("App_GlobalResources"));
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
        /// <summary>
        ///   Looks up a localized string similar to Group Name.
        /// </summary>
        internal static string Welcome_GroupName {
            get {
                return ResourceManager.GetString("Welcome_GroupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List.
        /// </summary>
        internal static string Welcome_List_Caption {
            get {
                return ResourceManager.GetString("Welcome_List_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer Name.
        /// </summary>
        internal static string Welcome_List_PrinterName {
            get {
                return ResourceManager.GetString("Welcome_List_PrinterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server Name.
        /// </summary>
        internal static string Welcome_List_ServerName {
            get {
                return ResourceManager.GetString("Welcome_List_ServerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cost (USD).
        /// </summary>
        internal static string Welcome_List_TotalCost {
            get {
                return ResourceManager.GetString("Welcome_List_TotalCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Jobs.
        /// </summary>
        internal static string Welcome_List_TotalJobs {
            get {
                return ResourceManager.GetString("Welcome_List_TotalJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Pages.
        /// </summary>
        internal static string Welcome_List_TotalPages {
            get {
                return ResourceManager.GetString("Welcome_List_TotalPages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer Name.
        /// </summary>
        internal static string Welcome_PrinterName {
            get {
                return ResourceManager.GetString("Welcome_PrinterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is received successfully.These are {1} jobs.
        /// </summary>
        internal static string Welcome_SdnotifyContent {
            get {
                return ResourceManager.GetString("Welcome_SdnotifyContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notice of receiving.
        /// </summary>
        internal static string Welcome_SdnotifyTitle {
            get {
                return ResourceManager.GetString("Welcome_SdnotifyTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SUMMARY.
        /// </summary>
        internal static string Welcome_Sum {
            get {
                return ResourceManager.GetString("Welcome_Sum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group Count.
        /// </summary>
        internal static string Welcome_Sum_GroupCount {
            get {
                return ResourceManager.GetString("Welcome_Sum_GroupCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer Count.
        /// </summary>
        internal static string Welcome_Sum_PrinterCount {
            get {
                return ResourceManager.GetString("Welcome_Sum_PrinterCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server Count.
        /// </summary>
        internal static string Welcome_Sum_ServerCount {
            get {
                return ResourceManager.GetString("Welcome_Sum_ServerCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cost (USD).
        /// </summary>
        internal static string Welcome_Sum_TotalCost {
            get {
                return ResourceManager.GetString("Welcome_Sum_TotalCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Jobs.
        /// </summary>
        internal static string Welcome_Sum_TotalJobs {
            get {
                return ResourceManager.GetString("Welcome_Sum_TotalJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Pages.
        /// </summary>
        internal static string Welcome_Sum_TotalPages {
            get {
                return ResourceManager.GetString("Welcome_Sum_TotalPages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Count.
        /// </summary>
        internal static string Welcome_Sum_UserCount {
            get {
                return ResourceManager.GetString("Welcome_Sum_UserCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This a message.
        /// </summary>
        internal static string Welcome_SystemMessage {
            get {
                return ResourceManager.GetString("Welcome_SystemMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TOP 5 Group.
        /// </summary>
        internal static string Welcome_TopGroup {
            get {
                return ResourceManager.GetString("Welcome_TopGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TOP 5 Printers.
        /// </summary>
        internal static string Welcome_TopPrinter {
            get {
                return ResourceManager.GetString("Welcome_TopPrinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TOP 5 Users.
        /// </summary>
        internal static string Welcome_TopUser {
            get {
                return ResourceManager.GetString("Welcome_TopUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Pages.
        /// </summary>
        internal static string Welcome_TotalPages {
            get {
                return ResourceManager.GetString("Welcome_TotalPages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Name.
        /// </summary>
        internal static string Welcome_UserName {
            get {
                return ResourceManager.GetString("Welcome_UserName", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
