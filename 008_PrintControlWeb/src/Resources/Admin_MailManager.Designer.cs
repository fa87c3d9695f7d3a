#pragma warning disable 1591

namespace Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuild" +
        "er", "14.0.0.0")]
    internal class Admin_MailManager {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Admin_MailManager() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Admin_MailManager", global::System.Reflection.Assembly.Load("App_GlobalResources"));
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
        
        /// <summary>
        ///   Looks up a localized string similar to Mail List.
        /// </summary>
        internal static string Admin_MailManager_Caption {
            get {
                return ResourceManager.GetString("Admin_MailManager_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-mail.
        /// </summary>
        internal static string Admin_MailManager_ColumnEmail {
            get {
                return ResourceManager.GetString("Admin_MailManager_ColumnEmail", resourceCulture);
            }
        }

        internal static string Admin_MailManager_ColumnNameDepartment
        {
            get
            {
                return ResourceManager.GetString("Admin_MailManager_ColumnNameDepartment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active Folder Name.
        /// </summary>
        internal static string Admin_MailManager_ColumnNameAFname {
            get {
                return ResourceManager.GetString("Admin_MailManager_ColumnNameAFname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-mail.
        /// </summary>
        internal static string Admin_MailManager_ColumnNameEmail {
            get {
                return ResourceManager.GetString("Admin_MailManager_ColumnNameEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string Admin_MailManager_ColumnNameUserName {
            get {
                return ResourceManager.GetString("Admin_MailManager_ColumnNameUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        internal static string Admin_MailManager_Delete {
            get {
                return ResourceManager.GetString("Admin_MailManager_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        internal static string Admin_MailManager_Edit {
            get {
                return ResourceManager.GetString("Admin_MailManager_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail List.
        /// </summary>
        internal static string Admin_MailManager_MailList {
            get {
                return ResourceManager.GetString("Admin_MailManager_MailList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This e-mail already exists.
        /// </summary>
        internal static string Admin_MailManager_MSG_CONFIRM_EMAIL_EXITS {
            get {
                return ResourceManager.GetString("Admin_MailManager_MSG_CONFIRM_EMAIL_EXITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value is not valid.
        /// </summary>
        internal static string Admin_MailManager_Confirm_Email_Invalid {
            get {
                return ResourceManager.GetString("Admin_MailManager_Confirm_Email_Invalid", resourceCulture);
            }
        }

        internal static string Admin_MailManager_Button_Revert
        {
            get
            {
                return ResourceManager.GetString("Admin_MailManager_Button_Revert", resourceCulture);
            }
        }
                /// <summary>
        ///   Looks up a localized string similar to  You need to input an email address.
        /// </summary>
        internal static string Admin_MailManager_Confirm_Email_Required {
            get {
                return ResourceManager.GetString("Admin_MailManager_Confirm_Email_Required", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string Admin_MailManager_Name {
            get {
                return ResourceManager.GetString("Admin_MailManager_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        internal static string Admin_MailManager_New {
            get {
                return ResourceManager.GetString("Admin_MailManager_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string Admin_MailManager_OK {
            get {
                return ResourceManager.GetString("Admin_MailManager_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There isn&apos;t the registered data. Could you register it with New Button.
        /// </summary>
        internal static string Admin_MailManager_Message {
            get {
                return ResourceManager.GetString("Admin_MailManager_Message", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
