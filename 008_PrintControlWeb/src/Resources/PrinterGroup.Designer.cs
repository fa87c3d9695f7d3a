namespace Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // 此類別是配合 StronglyTypedResourceBuilder
    // 類別透過類似 ResGen 或 Visual Studio 的工具自動產生。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (以 /str 作為命令列選項)，或重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "14.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PrinterGroup {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PrinterGroup() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.PrinterGroup", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對所有
        ///   會使用此強類型資源類別的資源查閱執行宣告。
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
        
        internal static string PrinterGroupList_Desc {
            get {
                return ResourceManager.GetString("PrinterGroupList_Desc", resourceCulture);
            }
        }
        
        internal static string PrinterGroupList_GroupNameIsExist {
            get {
                return ResourceManager.GetString("PrinterGroupList_GroupNameIsExist", resourceCulture);
            }
        }
        
        internal static string PrinterGroupList_NameNull {
            get {
                return ResourceManager.GetString("PrinterGroupList_NameNull", resourceCulture);
            }
        }
        
        internal static string PrinterGroupList_PrinterGroupName {
            get {
                return ResourceManager.GetString("PrinterGroupList_PrinterGroupName", resourceCulture);
            }
        }
        
        internal static string PrinterGroupList_PrinterModel {
            get {
                return ResourceManager.GetString("PrinterGroupList_PrinterModel", resourceCulture);
            }
        }
        
        internal static string PrinterGroupList_Title {
            get {
                return ResourceManager.GetString("PrinterGroupList_Title", resourceCulture);
            }
        }
        
        internal static string PrinterGroupProp_Server {
            get {
                return ResourceManager.GetString("PrinterGroupProp_Server", resourceCulture);
            }
        }
        
        internal static string PrinterGroupProp_Title0 {
            get {
                return ResourceManager.GetString("PrinterGroupProp_Title0", resourceCulture);
            }
        }
        
        internal static string PrinterGroupProp_Title1 {
            get {
                return ResourceManager.GetString("PrinterGroupProp_Title1", resourceCulture);
            }
        }
        
        internal static string PrinterGroupProp_Title2 {
            get {
                return ResourceManager.GetString("PrinterGroupProp_Title2", resourceCulture);
            }
        }
    }
}
