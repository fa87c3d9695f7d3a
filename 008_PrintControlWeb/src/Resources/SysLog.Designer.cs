namespace Resources {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "14.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysLog {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysLog() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.SysLog", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string SysLog_DeleteLog {
            get {
                return ResourceManager.GetString("SysLog_DeleteLog", resourceCulture);
            }
        }
        
        internal static string SysLog_DeletePrintPicture {
            get {
                return ResourceManager.GetString("SysLog_DeletePrintPicture", resourceCulture);
            }
        }
        
        internal static string SysLog_GroupAdd {
            get {
                return ResourceManager.GetString("SysLog_GroupAdd", resourceCulture);
            }
        }
        
        internal static string SysLog_GroupDelete {
            get {
                return ResourceManager.GetString("SysLog_GroupDelete", resourceCulture);
            }
        }
        
        internal static string SysLog_GroupQuotaUpdate {
            get {
                return ResourceManager.GetString("SysLog_GroupQuotaUpdate", resourceCulture);
            }
        }
        
        internal static string SysLog_GroupUpdate {
            get {
                return ResourceManager.GetString("SysLog_GroupUpdate", resourceCulture);
            }
        }
        
        internal static string SysLog_LoginFailed {
            get {
                return ResourceManager.GetString("SysLog_LoginFailed", resourceCulture);
            }
        }
        
        internal static string SysLog_LoginSuccess {
            get {
                return ResourceManager.GetString("SysLog_LoginSuccess", resourceCulture);
            }
        }
        
        internal static string SysLog_PrinterAdd {
            get {
                return ResourceManager.GetString("SysLog_PrinterAdd", resourceCulture);
            }
        }
        
        internal static string SysLog_PrinterDelete {
            get {
                return ResourceManager.GetString("SysLog_PrinterDelete", resourceCulture);
            }
        }
        
        internal static string SysLog_PrinterUpdate {
            get {
                return ResourceManager.GetString("SysLog_PrinterUpdate", resourceCulture);
            }
        }
        
        internal static string SysLog_Recalculate {
            get {
                return ResourceManager.GetString("SysLog_Recalculate", resourceCulture);
            }
        }
        
        internal static string SysLog_ServerAdd {
            get {
                return ResourceManager.GetString("SysLog_ServerAdd", resourceCulture);
            }
        }
        
        internal static string SysLog_ServerDelete {
            get {
                return ResourceManager.GetString("SysLog_ServerDelete", resourceCulture);
            }
        }
        
        internal static string SysLog_ServerUpdate {
            get {
                return ResourceManager.GetString("SysLog_ServerUpdate", resourceCulture);
            }
        }
        
        internal static string SysLog_UserAdd {
            get {
                return ResourceManager.GetString("SysLog_UserAdd", resourceCulture);
            }
        }
        
        internal static string SysLog_UserBalanceChange {
            get {
                return ResourceManager.GetString("SysLog_UserBalanceChange", resourceCulture);
            }
        }
        
        internal static string SysLog_UserDelete {
            get {
                return ResourceManager.GetString("SysLog_UserDelete", resourceCulture);
            }
        }
        
        internal static string SysLog_UserQuotaUpdate {
            get {
                return ResourceManager.GetString("SysLog_UserQuotaUpdate", resourceCulture);
            }
        }
        
        internal static string SysLog_UserUpdate {
            get {
                return ResourceManager.GetString("SysLog_UserUpdate", resourceCulture);
            }
        }
    }
}
