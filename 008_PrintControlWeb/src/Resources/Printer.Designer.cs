namespace Resources {
    /// <summary>
    ///   一個強型別的資源類別，用於查詢當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動產生的，是利用類似 StronglyTypedResourceBuilder
    // 的類別透過像是 ResGen 或 Visual Studio 的工具來產生的。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (利用 /str 選項)，或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "14.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Printer {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Printer() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取過的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Printer", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫這個類別的目前執行緒的 CurrentUICulture 屬性。
        ///   覆寫目前執行緒的 CurrentUICulture 屬性。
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
        
        internal static string Button_GetMFPSN {
            get {
                return ResourceManager.GetString("Button_GetMFPSN", resourceCulture);
            }
        }
        
        internal static string Button_RegistKM {
            get {
                return ResourceManager.GetString("Button_RegistKM", resourceCulture);
            }
        }
        
        internal static string PrinterAdd_ServerName {
            get {
                return ResourceManager.GetString("PrinterAdd_ServerName", resourceCulture);
            }
        }
        
        internal static string PrinterAdd_Title {
            get {
                return ResourceManager.GetString("PrinterAdd_Title", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_All {
            get {
                return ResourceManager.GetString("PrinterBanner_All", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_BannerInsertTo {
            get {
                return ResourceManager.GetString("PrinterBanner_BannerInsertTo", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_IsEnabled {
            get {
                return ResourceManager.GetString("PrinterBanner_IsEnabled", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Items {
            get {
                return ResourceManager.GetString("PrinterBanner_Items", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_CardID {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_CardID", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_Computer {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_Computer", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_Copies {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_Copies", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_Document {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_Document", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_FontSize {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_FontSize", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_IP {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_IP", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_MAC {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_MAC", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_Pages {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_Pages", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_Printer {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_Printer", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_PrinterPort {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_PrinterPort", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_ServerName {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_ServerName", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_ShareName {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_ShareName", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_SubmitTime {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_SubmitTime", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Item_User {
            get {
                return ResourceManager.GetString("PrinterBanner_Item_User", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Note {
            get {
                return ResourceManager.GetString("PrinterBanner_Note", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_NoteDetail {
            get {
                return ResourceManager.GetString("PrinterBanner_NoteDetail", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Other {
            get {
                return ResourceManager.GetString("PrinterBanner_Other", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_Title {
            get {
                return ResourceManager.GetString("PrinterBanner_Title", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_WarningMsg1 {
            get {
                return ResourceManager.GetString("PrinterBanner_WarningMsg1", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_WarningMsg2 {
            get {
                return ResourceManager.GetString("PrinterBanner_WarningMsg2", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_WarningMsg3 {
            get {
                return ResourceManager.GetString("PrinterBanner_WarningMsg3", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_WarningMsg4 {
            get {
                return ResourceManager.GetString("PrinterBanner_WarningMsg4", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_WarningMsg5 {
            get {
                return ResourceManager.GetString("PrinterBanner_WarningMsg5", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_WarningMsg6 {
            get {
                return ResourceManager.GetString("PrinterBanner_WarningMsg6", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_WarningMsg7 {
            get {
                return ResourceManager.GetString("PrinterBanner_WarningMsg7", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_WarningMsg8 {
            get {
                return ResourceManager.GetString("PrinterBanner_WarningMsg8", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_WarningMsg9 {
            get {
                return ResourceManager.GetString("PrinterBanner_WarningMsg9", resourceCulture);
            }
        }
        
        internal static string PrinterBanner_WarningMsg_2DLength {
            get {
                return ResourceManager.GetString("PrinterBanner_WarningMsg_2DLength", resourceCulture);
            }
        }
        
        internal static string PrinterBookmark_InsertMethod {
            get {
                return ResourceManager.GetString("PrinterBookmark_InsertMethod", resourceCulture);
            }
        }
        
        internal static string PrinterBookmark_InsertMethod_B {
            get {
                return ResourceManager.GetString("PrinterBookmark_InsertMethod_B", resourceCulture);
            }
        }
        
        internal static string PrinterBookmark_InsertMethod_E {
            get {
                return ResourceManager.GetString("PrinterBookmark_InsertMethod_E", resourceCulture);
            }
        }
        
        internal static string PrinterBookmark_InsertMethod_S {
            get {
                return ResourceManager.GetString("PrinterBookmark_InsertMethod_S", resourceCulture);
            }
        }
        
        internal static string PrinterConsum_Comment {
            get {
                return ResourceManager.GetString("PrinterConsum_Comment", resourceCulture);
            }
        }
        
        internal static string PrinterConsum_Count {
            get {
                return ResourceManager.GetString("PrinterConsum_Count", resourceCulture);
            }
        }
        
        internal static string PrinterConsum_Date {
            get {
                return ResourceManager.GetString("PrinterConsum_Date", resourceCulture);
            }
        }
        
        internal static string PrinterConsum_KeyWord {
            get {
                return ResourceManager.GetString("PrinterConsum_KeyWord", resourceCulture);
            }
        }
        
        internal static string PrinterConsum_Price {
            get {
                return ResourceManager.GetString("PrinterConsum_Price", resourceCulture);
            }
        }
        
        internal static string PrinterConsum_Title {
            get {
                return ResourceManager.GetString("PrinterConsum_Title", resourceCulture);
            }
        }
        
        internal static string PrinterConsum_Type {
            get {
                return ResourceManager.GetString("PrinterConsum_Type", resourceCulture);
            }
        }
        
        internal static string PrinterConsum_Type_Cartridge {
            get {
                return ResourceManager.GetString("PrinterConsum_Type_Cartridge", resourceCulture);
            }
        }
        
        internal static string PrinterConsum_Type_Toner {
            get {
                return ResourceManager.GetString("PrinterConsum_Type_Toner", resourceCulture);
            }
        }
        
        internal static string PrinterIpNotExist_WarnMsg {
            get {
                return ResourceManager.GetString("PrinterIpNotExist_WarnMsg", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_CapturePrintContent {
            get {
                return ResourceManager.GetString("PrinterList_List_CapturePrintContent", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_DPI {
            get {
                return ResourceManager.GetString("PrinterList_List_DPI", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_Image {
            get {
                return ResourceManager.GetString("PrinterList_List_Image", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_None {
            get {
                return ResourceManager.GetString("PrinterList_List_None", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_OverWriteColorAS {
            get {
                return ResourceManager.GetString("PrinterList_List_OverWriteColorAS", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_PrinterName {
            get {
                return ResourceManager.GetString("PrinterList_List_PrinterName", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_Raw {
            get {
                return ResourceManager.GetString("PrinterList_List_Raw", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_Resolution {
            get {
                return ResourceManager.GetString("PrinterList_List_Resolution", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_Select {
            get {
                return ResourceManager.GetString("PrinterList_List_Select", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_ServerName {
            get {
                return ResourceManager.GetString("PrinterList_List_ServerName", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_Total {
            get {
                return ResourceManager.GetString("PrinterList_List_Total", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_TotalCost {
            get {
                return ResourceManager.GetString("PrinterList_List_TotalCost", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_TotalJobs {
            get {
                return ResourceManager.GetString("PrinterList_List_TotalJobs", resourceCulture);
            }
        }
        
        internal static string PrinterList_List_TotalPages {
            get {
                return ResourceManager.GetString("PrinterList_List_TotalPages", resourceCulture);
            }
        }
        
        internal static string PrinterList_SearchTitle {
            get {
                return ResourceManager.GetString("PrinterList_SearchTitle", resourceCulture);
            }
        }
        
        internal static string PrinterList_Search_Server {
            get {
                return ResourceManager.GetString("PrinterList_Search_Server", resourceCulture);
            }
        }
        
        internal static string PrinterList_Title {
            get {
                return ResourceManager.GetString("PrinterList_Title", resourceCulture);
            }
        }
        
        internal static string PrinterPropBatchSet_Title {
            get {
                return ResourceManager.GetString("PrinterPropBatchSet_Title", resourceCulture);
            }
        }
        
        internal static string PrinterProp_Advanced {
            get {
                return ResourceManager.GetString("PrinterProp_Advanced", resourceCulture);
            }
        }
        
        internal static string PrinterProp_AdvancedFeature {
            get {
                return ResourceManager.GetString("PrinterProp_AdvancedFeature", resourceCulture);
            }
        }
        
        internal static string PrinterProp_Audit {
            get {
                return ResourceManager.GetString("PrinterProp_Audit", resourceCulture);
            }
        }
        
        internal static string PrinterProp_AuditKeyword {
            get {
                return ResourceManager.GetString("PrinterProp_AuditKeyword", resourceCulture);
            }
        }
        
        internal static string PrinterProp_BeginDate {
            get {
                return ResourceManager.GetString("PrinterProp_BeginDate", resourceCulture);
            }
        }
        
        internal static string PrinterProp_Bookmark {
            get {
                return ResourceManager.GetString("PrinterProp_Bookmark", resourceCulture);
            }
        }
        
        internal static string PrinterProp_BookmarkType {
            get {
                return ResourceManager.GetString("PrinterProp_BookmarkType", resourceCulture);
            }
        }
        
        internal static string PrinterProp_CardAudit {
            get {
                return ResourceManager.GetString("PrinterProp_CardAudit", resourceCulture);
            }
        }
        
        internal static string PrinterProp_CardLogin {
            get {
                return ResourceManager.GetString("PrinterProp_CardLogin", resourceCulture);
            }
        }
        
        internal static string PrinterProp_CheckAuditKeyword {
            get {
                return ResourceManager.GetString("PrinterProp_CheckAuditKeyword", resourceCulture);
            }
        }
        
        internal static string PrinterProp_ClientAudit {
            get {
                return ResourceManager.GetString("PrinterProp_ClientAudit", resourceCulture);
            }
        }
        
        internal static string PrinterProp_Color {
            get {
                return ResourceManager.GetString("PrinterProp_Color", resourceCulture);
            }
        }
        
        internal static string PrinterProp_Content {
            get {
                return ResourceManager.GetString("PrinterProp_Content", resourceCulture);
            }
        }
        
        internal static string PrinterProp_CopyCharge {
            get {
                return ResourceManager.GetString("PrinterProp_CopyCharge", resourceCulture);
            }
        }
        
        internal static string PrinterProp_CopyTargetPrinter {
            get {
                return ResourceManager.GetString("PrinterProp_CopyTargetPrinter", resourceCulture);
            }
        }
        
        internal static string PrinterProp_CostCenter {
            get {
                return ResourceManager.GetString("PrinterProp_CostCenter", resourceCulture);
            }
        }
        
        internal static string PrinterProp_Desc {
            get {
                return ResourceManager.GetString("PrinterProp_Desc", resourceCulture);
            }
        }
        
        internal static string PrinterProp_DetailAnalysis {
            get {
                return ResourceManager.GetString("PrinterProp_DetailAnalysis", resourceCulture);
            }
        }
        
        internal static string PrinterProp_FilterKeyword {
            get {
                return ResourceManager.GetString("PrinterProp_FilterKeyword", resourceCulture);
            }
        }
        
        internal static string PrinterProp_FollowMe {
            get {
                return ResourceManager.GetString("PrinterProp_FollowMe", resourceCulture);
            }
        }
        
        internal static string PrinterProp_IsMonitored {
            get {
                return ResourceManager.GetString("PrinterProp_IsMonitored", resourceCulture);
            }
        }
        
        internal static string PrinterProp_KeepPrintedDoc {
            get {
                return ResourceManager.GetString("PrinterProp_KeepPrintedDoc", resourceCulture);
            }
        }
        
        internal static string PrinterProp_KMPassword {
            get {
                return ResourceManager.GetString("PrinterProp_KMPassword", resourceCulture);
            }
        }
        
        internal static string PrinterProp_Load {
            get {
                return ResourceManager.GetString("PrinterProp_Load", resourceCulture);
            }
        }
        
        internal static string PrinterProp_MonitorMode {
            get {
                return ResourceManager.GetString("PrinterProp_MonitorMode", resourceCulture);
            }
        }
        
        internal static string PrinterProp_MonitorMode_F {
            get {
                return ResourceManager.GetString("PrinterProp_MonitorMode_F", resourceCulture);
            }
        }
        
        internal static string PrinterProp_MonitorMode_N {
            get {
                return ResourceManager.GetString("PrinterProp_MonitorMode_N", resourceCulture);
            }
        }
        
        internal static string PrinterProp_MonitorMode_S {
            get {
                return ResourceManager.GetString("PrinterProp_MonitorMode_S", resourceCulture);
            }
        }
        
        internal static string PrinterProp_MonitorMode_V {
            get {
                return ResourceManager.GetString("PrinterProp_MonitorMode_V", resourceCulture);
            }
        }
        
        internal static string PrinterProp_Normal {
            get {
                return ResourceManager.GetString("PrinterProp_Normal", resourceCulture);
            }
        }
        
        internal static string PrinterProp_PrinterBanner {
            get {
                return ResourceManager.GetString("PrinterProp_PrinterBanner", resourceCulture);
            }
        }
        
        internal static string PrinterProp_PrinterCardIdParser {
            get {
                return ResourceManager.GetString("PrinterProp_PrinterCardIdParser", resourceCulture);
            }
        }
        
        internal static string PrinterProp_PrinterCardReaderType {
            get {
                return ResourceManager.GetString("PrinterProp_PrinterCardReaderType", resourceCulture);
            }
        }
        
        internal static string PrinterProp_PrinterCardReaderURI {
            get {
                return ResourceManager.GetString("PrinterProp_PrinterCardReaderURI", resourceCulture);
            }
        }
        
        internal static string PrinterProp_PrinterGroup {
            get {
                return ResourceManager.GetString("PrinterProp_PrinterGroup", resourceCulture);
            }
        }
        
        internal static string PrinterProp_PrinterHost {
            get {
                return ResourceManager.GetString("PrinterProp_PrinterHost", resourceCulture);
            }
        }
        
        internal static string PrinterProp_PrinterIP {
            get {
                return ResourceManager.GetString("PrinterProp_PrinterIP", resourceCulture);
            }
        }
        
        internal static string PrinterProp_PrinterMFPSN {
            get {
                return ResourceManager.GetString("PrinterProp_PrinterMFPSN", resourceCulture);
            }
        }
        
        internal static string PrinterProp_PrinterModel {
            get {
                return ResourceManager.GetString("PrinterProp_PrinterModel", resourceCulture);
            }
        }
        
        internal static string PrinterProp_PrinterName {
            get {
                return ResourceManager.GetString("PrinterProp_PrinterName", resourceCulture);
            }
        }
        
        internal static string PrinterProp_PrinterPgHeaderFooter {
            get {
                return ResourceManager.GetString("PrinterProp_PrinterPgHeaderFooter", resourceCulture);
            }
        }
        
        internal static string PrinterProp_PrinterWatermark {
            get {
                return ResourceManager.GetString("PrinterProp_PrinterWatermark", resourceCulture);
            }
        }
        
        internal static string PrinterProp_QueueName {
            get {
                return ResourceManager.GetString("PrinterProp_QueueName", resourceCulture);
            }
        }
        
        internal static string PrinterProp_Resolution {
            get {
                return ResourceManager.GetString("PrinterProp_Resolution", resourceCulture);
            }
        }
        
        internal static string PrinterProp_TargetPrinter {
            get {
                return ResourceManager.GetString("PrinterProp_TargetPrinter", resourceCulture);
            }
        }
        
        internal static string PrinterProp_Title {
            get {
                return ResourceManager.GetString("PrinterProp_Title", resourceCulture);
            }
        }
        
        internal static string PrinterProp_TopAccessPassword {
            get {
                return ResourceManager.GetString("PrinterProp_TopAccessPassword", resourceCulture);
            }
        }
        
        internal static string PrinterProp_TopAccessUserName {
            get {
                return ResourceManager.GetString("PrinterProp_TopAccessUserName", resourceCulture);
            }
        }
        
        internal static string PrinterProp_ToshibaToken {
            get {
                return ResourceManager.GetString("PrinterProp_ToshibaToken", resourceCulture);
            }
        }
        
        internal static string PrinterProp_TotalCost {
            get {
                return ResourceManager.GetString("PrinterProp_TotalCost", resourceCulture);
            }
        }
        
        internal static string PrinterProp_TotalJobs {
            get {
                return ResourceManager.GetString("PrinterProp_TotalJobs", resourceCulture);
            }
        }
        
        internal static string PrinterProp_TotalPages {
            get {
                return ResourceManager.GetString("PrinterProp_TotalPages", resourceCulture);
            }
        }
        
        internal static string PrinterProp_UniversalDriverUserAudit {
            get {
                return ResourceManager.GetString("PrinterProp_UniversalDriverUserAudit", resourceCulture);
            }
        }
        
        internal static string PrinterProp_VerificationMode {
            get {
                return ResourceManager.GetString("PrinterProp_VerificationMode", resourceCulture);
            }
        }
        
        internal static string PrinterProp_VerificationMode_LDAP {
            get {
                return ResourceManager.GetString("PrinterProp_VerificationMode_LDAP", resourceCulture);
            }
        }
        
        internal static string PrinterProp_VerificationMode_MDS {
            get {
                return ResourceManager.GetString("PrinterProp_VerificationMode_MDS", resourceCulture);
            }
        }
        
        internal static string PrinterProp_VirtualPrinter {
            get {
                return ResourceManager.GetString("PrinterProp_VirtualPrinter", resourceCulture);
            }
        }
        
        internal static string PrinterWatermark_WarningMsg1 {
            get {
                return ResourceManager.GetString("PrinterWatermark_WarningMsg1", resourceCulture);
            }
        }
        
        internal static string PrinterWatermark_WarningMsg2 {
            get {
                return ResourceManager.GetString("PrinterWatermark_WarningMsg2", resourceCulture);
            }
        }
        
        internal static string PrinterWatermark_WarningMsg3 {
            get {
                return ResourceManager.GetString("PrinterWatermark_WarningMsg3", resourceCulture);
            }
        }
        
        internal static string PrinterWatermark_WarningMsg4 {
            get {
                return ResourceManager.GetString("PrinterWatermark_WarningMsg4", resourceCulture);
            }
        }
        
        internal static string PrinterWatermark_WarningMsg5 {
            get {
                return ResourceManager.GetString("PrinterWatermark_WarningMsg5", resourceCulture);
            }
        }
        
        internal static string PrinterWatermark_WarningMsg6 {
            get {
                return ResourceManager.GetString("PrinterWatermark_WarningMsg6", resourceCulture);
            }
        }
        
        internal static string Printer_DeviceStatus {
            get {
                return ResourceManager.GetString("Printer_DeviceStatus", resourceCulture);
            }
        }
        
        internal static string Printer_DeviceStatus_Down {
            get {
                return ResourceManager.GetString("Printer_DeviceStatus_Down", resourceCulture);
            }
        }
        
        internal static string Printer_DeviceStatus_Running {
            get {
                return ResourceManager.GetString("Printer_DeviceStatus_Running", resourceCulture);
            }
        }
        
        internal static string Printer_DeviceStatus_Testing {
            get {
                return ResourceManager.GetString("Printer_DeviceStatus_Testing", resourceCulture);
            }
        }
        
        internal static string Printer_DeviceStatus_Unknown {
            get {
                return ResourceManager.GetString("Printer_DeviceStatus_Unknown", resourceCulture);
            }
        }
        
        internal static string Printer_DeviceStatus_Warning {
            get {
                return ResourceManager.GetString("Printer_DeviceStatus_Warning", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_CannotCreateNotVirtualPrinter {
            get {
                return ResourceManager.GetString("Printer_Msg_CannotCreateNotVirtualPrinter", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_Card {
            get {
                return ResourceManager.GetString("Printer_Msg_Card", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_Content {
            get {
                return ResourceManager.GetString("Printer_Msg_Content", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_EmptyFTP {
            get {
                return ResourceManager.GetString("Printer_Msg_EmptyFTP", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_EmptyIP {
            get {
                return ResourceManager.GetString("Printer_Msg_EmptyIP", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_EmptyMail {
            get {
                return ResourceManager.GetString("Printer_Msg_EmptyMail", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_EmptyQueueName {
            get {
                return ResourceManager.GetString("Printer_Msg_EmptyQueueName", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_EmptyTopAccessPassword {
            get {
                return ResourceManager.GetString("Printer_Msg_EmptyTopAccessPassword", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_EmptyTopAccessUserName {
            get {
                return ResourceManager.GetString("Printer_Msg_EmptyTopAccessUserName", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_KMNotRegisted {
            get {
                return ResourceManager.GetString("Printer_Msg_KMNotRegisted", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_KMRegistFailed {
            get {
                return ResourceManager.GetString("Printer_Msg_KMRegistFailed", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_KMRegistSuccess {
            get {
                return ResourceManager.GetString("Printer_Msg_KMRegistSuccess", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_MaxCardReaders {
            get {
                return ResourceManager.GetString("Printer_Msg_MaxCardReaders", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_MaxMFPCount {
            get {
                return ResourceManager.GetString("Printer_Msg_MaxMFPCount", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_MustCheckFollowMe {
            get {
                return ResourceManager.GetString("Printer_Msg_MustCheckFollowMe", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_SameCardReader {
            get {
                return ResourceManager.GetString("Printer_Msg_SameCardReader", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_SameIP {
            get {
                return ResourceManager.GetString("Printer_Msg_SameIP", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_SameName {
            get {
                return ResourceManager.GetString("Printer_Msg_SameName", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_SamePrinterIp {
            get {
                return ResourceManager.GetString("Printer_Msg_SamePrinterIp", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_SameQueueName {
            get {
                return ResourceManager.GetString("Printer_Msg_SameQueueName", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_SameSN {
            get {
                return ResourceManager.GetString("Printer_Msg_SameSN", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_SetValidationMode_Error_LDAP {
            get {
                return ResourceManager.GetString("Printer_Msg_SetValidationMode_Error_LDAP", resourceCulture);
            }
        }
        
        internal static string Printer_Msg_SetValidationMode_Error_MDS {
            get {
                return ResourceManager.GetString("Printer_Msg_SetValidationMode_Error_MDS", resourceCulture);
            }
        }
        
        internal static string Printer_PrinterStatusInfo {
            get {
                return ResourceManager.GetString("Printer_PrinterStatusInfo", resourceCulture);
            }
        }
        
        internal static string Printer_StatusExceptionMsg {
            get {
                return ResourceManager.GetString("Printer_StatusExceptionMsg", resourceCulture);
            }
        }
        
        internal static string Printer_StatusWarningMsg {
            get {
                return ResourceManager.GetString("Printer_StatusWarningMsg", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AutomaticDocumentFeederCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_AutomaticDocumentFeederCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AutomaticDuplexingUnitCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_AutomaticDuplexingUnitCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_BlackTonerCartridgeLow {
            get {
                return ResourceManager.GetString("WarnMsg_BlackTonerCartridgeLow", resourceCulture);
            }
        }
        
        internal static string WarnMsg_BlackTonerEmpty {
            get {
                return ResourceManager.GetString("WarnMsg_BlackTonerEmpty", resourceCulture);
            }
        }
        
        internal static string WarnMsg_BottomDrumUnitDisconnected {
            get {
                return ResourceManager.GetString("WarnMsg_BottomDrumUnitDisconnected", resourceCulture);
            }
        }
        
        internal static string WarnMsg_BypassCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_BypassCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CannotFetchMFPSn {
            get {
                return ResourceManager.GetString("WarnMsg_CannotFetchMFPSn", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CleanerEmpty {
            get {
                return ResourceManager.GetString("WarnMsg_CleanerEmpty", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CleanerNearEmpty {
            get {
                return ResourceManager.GetString("WarnMsg_CleanerNearEmpty", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CyanTonerCartridgeLow {
            get {
                return ResourceManager.GetString("WarnMsg_CyanTonerCartridgeLow", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CyanTonerEmpty {
            get {
                return ResourceManager.GetString("WarnMsg_CyanTonerEmpty", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DataBaseInitializeError {
            get {
                return ResourceManager.GetString("WarnMsg_DataBaseInitializeError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Drawer1Open {
            get {
                return ResourceManager.GetString("WarnMsg_Drawer1Open", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Drawer2Open {
            get {
                return ResourceManager.GetString("WarnMsg_Drawer2Open", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Drawer3Open {
            get {
                return ResourceManager.GetString("WarnMsg_Drawer3Open", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Drawer4Open {
            get {
                return ResourceManager.GetString("WarnMsg_Drawer4Open", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DuplexCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_DuplexCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ExitCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_ExitCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ExternalLargeCapacityFeederDoorOpen {
            get {
                return ResourceManager.GetString("WarnMsg_ExternalLargeCapacityFeederDoorOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ExternalLargeCapacityFeederisDisconnected {
            get {
                return ResourceManager.GetString("WarnMsg_ExternalLargeCapacityFeederisDisconnected", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FaceUpTrayCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_FaceUpTrayCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FinisherDisconnect {
            get {
                return ResourceManager.GetString("WarnMsg_FinisherDisconnect", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FinisherDoorOpen {
            get {
                return ResourceManager.GetString("WarnMsg_FinisherDoorOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FinisherJointLeverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_FinisherJointLeverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FinisherTray1PaperFull {
            get {
                return ResourceManager.GetString("WarnMsg_FinisherTray1PaperFull", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FinisherTray2PaperFull {
            get {
                return ResourceManager.GetString("WarnMsg_FinisherTray2PaperFull", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FinisherTrayPaperFull {
            get {
                return ResourceManager.GetString("WarnMsg_FinisherTrayPaperFull", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Finisher_sLowerTrayStaplesareEmpty {
            get {
                return ResourceManager.GetString("WarnMsg_Finisher\'sLowerTrayStaplesareEmpty", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Finisher_sStaplesError {
            get {
                return ResourceManager.GetString("WarnMsg_Finisher\'sStaplesError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FrontCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_FrontCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FuserUnitError {
            get {
                return ResourceManager.GetString("WarnMsg_FuserUnitError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_HolePunchFullinFinisher {
            get {
                return ResourceManager.GetString("WarnMsg_HolePunchFullinFinisher", resourceCulture);
            }
        }
        
        internal static string WarnMsg_HolePunchJaminFinisher {
            get {
                return ResourceManager.GetString("WarnMsg_HolePunchJaminFinisher", resourceCulture);
            }
        }
        
        internal static string WarnMsg_HolePunchUnitCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_HolePunchUnitCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_HolePunchUnitFrontCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_HolePunchUnitFrontCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_InnerTrayPaperFull {
            get {
                return ResourceManager.GetString("WarnMsg_InnerTrayPaperFull", resourceCulture);
            }
        }
        
        internal static string WarnMsg_InputPositionError {
            get {
                return ResourceManager.GetString("WarnMsg_InputPositionError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_InserterUnitCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_InserterUnitCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_JamAccessCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_JamAccessCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_JobSeparatorCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_JobSeparatorCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_JobSeparatorLowerPaperFull {
            get {
                return ResourceManager.GetString("WarnMsg_JobSeparatorLowerPaperFull", resourceCulture);
            }
        }
        
        internal static string WarnMsg_JobSeparatorUpperPaperFull {
            get {
                return ResourceManager.GetString("WarnMsg_JobSeparatorUpperPaperFull", resourceCulture);
            }
        }
        
        internal static string WarnMsg_KeyCounterDisconnected {
            get {
                return ResourceManager.GetString("WarnMsg_KeyCounterDisconnected", resourceCulture);
            }
        }
        
        internal static string WarnMsg_LargeCapacityFeederisBusy {
            get {
                return ResourceManager.GetString("WarnMsg_LargeCapacityFeederisBusy", resourceCulture);
            }
        }
        
        internal static string WarnMsg_LargeCapacityFeederLeftDoorOpen {
            get {
                return ResourceManager.GetString("WarnMsg_LargeCapacityFeederLeftDoorOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_LargeCapacityFeederOpen {
            get {
                return ResourceManager.GetString("WarnMsg_LargeCapacityFeederOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_LowerSideCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_LowerSideCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_LowerTrayDeliveryCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_LowerTrayDeliveryCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_LowerTrayFrontCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_LowerTrayFrontCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_LowerTrayofFinisherPaperFull {
            get {
                return ResourceManager.GetString("WarnMsg_LowerTrayofFinisherPaperFull", resourceCulture);
            }
        }
        
        internal static string WarnMsg_LowerTrayTransportCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_LowerTrayTransportCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_MagentaTonerCartridgeLow {
            get {
                return ResourceManager.GetString("WarnMsg_MagentaTonerCartridgeLow", resourceCulture);
            }
        }
        
        internal static string WarnMsg_MagentaTonerEmpty {
            get {
                return ResourceManager.GetString("WarnMsg_MagentaTonerEmpty", resourceCulture);
            }
        }
        
        internal static string WarnMsg_MainChargerError {
            get {
                return ResourceManager.GetString("WarnMsg_MainChargerError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_MixedSizedPapernotAllowed {
            get {
                return ResourceManager.GetString("WarnMsg_MixedSizedPapernotAllowed", resourceCulture);
            }
        }
        
        internal static string WarnMsg_OffsetStackerCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_OffsetStackerCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_OffsetTrayPaperFull {
            get {
                return ResourceManager.GetString("WarnMsg_OffsetTrayPaperFull", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Othercoveropen {
            get {
                return ResourceManager.GetString("WarnMsg_Othercoveropen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperEjectionJam {
            get {
                return ResourceManager.GetString("WarnMsg_PaperEjectionJam", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperEmptyinDrawer1 {
            get {
                return ResourceManager.GetString("WarnMsg_PaperEmptyinDrawer1", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperEmptyinDrawer2 {
            get {
                return ResourceManager.GetString("WarnMsg_PaperEmptyinDrawer2", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperEmptyinDrawer3 {
            get {
                return ResourceManager.GetString("WarnMsg_PaperEmptyinDrawer3", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperEmptyinDrawer4 {
            get {
                return ResourceManager.GetString("WarnMsg_PaperEmptyinDrawer4", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperEmptyinExternalLargeCapacityFeeder {
            get {
                return ResourceManager.GetString("WarnMsg_PaperEmptyinExternalLargeCapacityFeeder", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperEmptyinLargeCapacityFeeder {
            get {
                return ResourceManager.GetString("WarnMsg_PaperEmptyinLargeCapacityFeeder", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperExitJam {
            get {
                return ResourceManager.GetString("WarnMsg_PaperExitJam", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperFeedingCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_PaperFeedingCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminAutomaticDocumentFeeder {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminAutomaticDocumentFeeder", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminAutomaticDuplexingUnit {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminAutomaticDuplexingUnit", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminBypassTray {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminBypassTray", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminDrawer1 {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminDrawer1", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminDrawer2 {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminDrawer2", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminDrawer3 {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminDrawer3", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminDrawer4 {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminDrawer4", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminExternalLargeCapacityFeeder {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminExternalLargeCapacityFeeder", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminFinisher {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminFinisher", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminInserterUnit {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminInserterUnit", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminJobSeparator {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminJobSeparator", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminLargeCapacityFeeder {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminLargeCapacityFeeder", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminOffsetStacker {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminOffsetStacker", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PaperJaminPrinter {
            get {
                return ResourceManager.GetString("WarnMsg_PaperJaminPrinter", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ProcessUnitCleaning {
            get {
                return ResourceManager.GetString("WarnMsg_ProcessUnitCleaning", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ProcessUnitControlling {
            get {
                return ResourceManager.GetString("WarnMsg_ProcessUnitControlling", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ProcessUnitError {
            get {
                return ResourceManager.GetString("WarnMsg_ProcessUnitError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RelayUnitCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_RelayUnitCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RightCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_RightCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ScannerWarning {
            get {
                return ResourceManager.GetString("WarnMsg_ScannerWarning", resourceCulture);
            }
        }
        
        internal static string WarnMsg_SecondUsedTonerContainerAlmostFull {
            get {
                return ResourceManager.GetString("WarnMsg_SecondUsedTonerContainerAlmostFull", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StapleDoorOpen {
            get {
                return ResourceManager.GetString("WarnMsg_StapleDoorOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StapleEmpty {
            get {
                return ResourceManager.GetString("WarnMsg_StapleEmpty", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StapleJaminFinisher {
            get {
                return ResourceManager.GetString("WarnMsg_StapleJaminFinisher", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StapleJaminLowerTrayofFinisher {
            get {
                return ResourceManager.GetString("WarnMsg_StapleJaminLowerTrayofFinisher", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StaplerAlarm {
            get {
                return ResourceManager.GetString("WarnMsg_StaplerAlarm", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Stapling {
            get {
                return ResourceManager.GetString("WarnMsg_Stapling", resourceCulture);
            }
        }
        
        internal static string WarnMsg_SwitchBackCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_SwitchBackCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TheTimeforPeriodicMaintenance {
            get {
                return ResourceManager.GetString("WarnMsg_TheTimeforPeriodicMaintenance", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TimeforLEDHeadCleaning {
            get {
                return ResourceManager.GetString("WarnMsg_TimeforLEDHeadCleaning", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TimeforSlitGlassandMainChargerCleaning {
            get {
                return ResourceManager.GetString("WarnMsg_TimeforSlitGlassandMainChargerCleaning", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TonerBagCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_TonerBagCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TonerCartridgeDisconnect {
            get {
                return ResourceManager.GetString("WarnMsg_TonerCartridgeDisconnect", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TonerCartridgeError {
            get {
                return ResourceManager.GetString("WarnMsg_TonerCartridgeError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TonerCartridgeLow {
            get {
                return ResourceManager.GetString("WarnMsg_TonerCartridgeLow", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TonerCartridgeSupplying {
            get {
                return ResourceManager.GetString("WarnMsg_TonerCartridgeSupplying", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TonerCartridgeWarning {
            get {
                return ResourceManager.GetString("WarnMsg_TonerCartridgeWarning", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TonerCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_TonerCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TonerEmpty {
            get {
                return ResourceManager.GetString("WarnMsg_TonerEmpty", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TonerNotRecognized {
            get {
                return ResourceManager.GetString("WarnMsg_TonerNotRecognized", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TopCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_TopCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TransferCoverOpen {
            get {
                return ResourceManager.GetString("WarnMsg_TransferCoverOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_UnitError {
            get {
                return ResourceManager.GetString("WarnMsg_UnitError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_UsedTonerContainerAlmostFull {
            get {
                return ResourceManager.GetString("WarnMsg_UsedTonerContainerAlmostFull", resourceCulture);
            }
        }
        
        internal static string WarnMsg_UsedTonerContainerFull {
            get {
                return ResourceManager.GetString("WarnMsg_UsedTonerContainerFull", resourceCulture);
            }
        }
        
        internal static string WarnMsg_YellowTonerCartridgeLow {
            get {
                return ResourceManager.GetString("WarnMsg_YellowTonerCartridgeLow", resourceCulture);
            }
        }
        
        internal static string WarnMsg_YellowTonerEmpty {
            get {
                return ResourceManager.GetString("WarnMsg_YellowTonerEmpty", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C010_MainMotorError {
            get {
                return ResourceManager.GetString("WarnMsg_(C010)MainMotorError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C020_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C020)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C021_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C021)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C022_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C022)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C023_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C023)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C024_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C024)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C030_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C030)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C040_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C040)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C060_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C060)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C0A1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C0A1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C0A2_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C0A2)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C0A4_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C0A4)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C0A5_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C0A5)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C0A6_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C0A6)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C0A8_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C0A8)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C130_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C130)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C140_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C140)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C150_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C150)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C160_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C160)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C180_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C180)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C1A0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C1A0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C1B0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C1B0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C1C0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C1C0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C1DA_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C1DA)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C1DB_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C1DB)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C260_ScannerError {
            get {
                return ResourceManager.GetString("WarnMsg_(C260)ScannerError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C270_ScannerError {
            get {
                return ResourceManager.GetString("WarnMsg_(C270)ScannerError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C280_ScannerError {
            get {
                return ResourceManager.GetString("WarnMsg_(C280)ScannerError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C290_ScannerError {
            get {
                return ResourceManager.GetString("WarnMsg_(C290)ScannerError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C291_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C291)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C360_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C360)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C370_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C370)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C37A_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C37A)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C37B_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C37B)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C37C_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C37C)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C37D_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C37D)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C380_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C380)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C381_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C381)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C382_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C382)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C383_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C383)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C390_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C390)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C391_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C391)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C392_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C392)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C393_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C393)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3A0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3A0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3A1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3A1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3A2_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3A2)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3A3_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3A3)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3B0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3B0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3B1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3B1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3B2_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3B2)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3B3_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3B3)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3C0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3C0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3D0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3D0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3D1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3D1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3D2_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3D2)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3E0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3E0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3E1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3E1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3E2_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3E2)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3EA_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3EA)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3EB_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3EB)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3EC_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3EC)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C3ED_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C3ED)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C410_FuserError {
            get {
                return ResourceManager.GetString("WarnMsg_(C410)FuserError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C411_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C411)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C412_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C412)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C41A_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C41A)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C41B_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C41B)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C41C_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C41C)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C41D_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C41D)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C41E_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C41E)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C430_FuserError {
            get {
                return ResourceManager.GetString("WarnMsg_(C430)FuserError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C440_FuserError {
            get {
                return ResourceManager.GetString("WarnMsg_(C440)FuserError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C443_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C443)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C445_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C445)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C446_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C446)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C447_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C447)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C448_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C448)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C449_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C449)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C44A_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C44A)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C450_FuserError {
            get {
                return ResourceManager.GetString("WarnMsg_(C450)FuserError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C451_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C451)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C452_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C452)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C453_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C453)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C454_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C454)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C461_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C461)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C462_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C462)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C463_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C463)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C464_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C464)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C465_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C465)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C466_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C466)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C467_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C467)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C468_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C468)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C46A_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C46A)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C46B_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C46B)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C46C_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C46C)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C46D_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C46D)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C46E_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C46E)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C46F_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C46F)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C470_FuserError {
            get {
                return ResourceManager.GetString("WarnMsg_(C470)FuserError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C471_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C471)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C472_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C472)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C473_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C473)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C474_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C474)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C475_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C475)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C476_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C476)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C480_FuserError {
            get {
                return ResourceManager.GetString("WarnMsg_(C480)FuserError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C481_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C481)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C490_FuserError {
            get {
                return ResourceManager.GetString("WarnMsg_(C490)FuserError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4A0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4A0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4B0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4B0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4B1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4B1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4C0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4C0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4D0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4D0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4D1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4D1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4E0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4E0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4E1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4E1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4E2_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4E2)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4E3_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4E3)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4F0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4F0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4F1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4F1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C4FA_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C4FA)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C550_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C550)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C551_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C551)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C560_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C560)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C56A_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C56A)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C56B_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C56B)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C56C_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C56C)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C56D_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C56D)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C56E_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C56E)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C570_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C570)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C580_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C580)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C590_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C590)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5A0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5A0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5A1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5A1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5A2_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5A2)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5A3_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5A3)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5A4_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5A4)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5A5_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5A5)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5A6_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5A6)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5A7_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5A7)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5B0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5B0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5B2_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5B2)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5B3_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5B3)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5B4_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5B4)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C5B5_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C5B5)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C730_AutomaticDocumentFeederError {
            get {
                return ResourceManager.GetString("WarnMsg_(C730)AutomaticDocumentFeederError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C740_AlignmentErrorinAutomaticDocumentFeeder {
            get {
                return ResourceManager.GetString("WarnMsg_(C740)AlignmentErrorinAutomaticDocumentFeeder", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C810_MotorErrorinAutomaticDocumentFeeder {
            get {
                return ResourceManager.GetString("WarnMsg_(C810)MotorErrorinAutomaticDocumentFeeder", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C820_AlignmentErrorinAutomaticDocumentFeeder {
            get {
                return ResourceManager.GetString("WarnMsg_(C820)AlignmentErrorinAutomaticDocumentFeeder", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C830_AlignmentErrorinAutomaticDocumentFeeder {
            get {
                return ResourceManager.GetString("WarnMsg_(C830)AlignmentErrorinAutomaticDocumentFeeder", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C840_AutomaticDocumentFeederError {
            get {
                return ResourceManager.GetString("WarnMsg_(C840)AutomaticDocumentFeederError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C850_AutomaticDocumentFeederError {
            get {
                return ResourceManager.GetString("WarnMsg_(C850)AutomaticDocumentFeederError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C860_AutomaticDocumentFeederError {
            get {
                return ResourceManager.GetString("WarnMsg_(C860)AutomaticDocumentFeederError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C870_AutomaticDocumentFeederError {
            get {
                return ResourceManager.GetString("WarnMsg_(C870)AutomaticDocumentFeederError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C880_AutomaticDocumentFeederError {
            get {
                return ResourceManager.GetString("WarnMsg_(C880)AutomaticDocumentFeederError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C890_AutomaticDocumentFeederError {
            get {
                return ResourceManager.GetString("WarnMsg_(C890)AutomaticDocumentFeederError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C8A0_AutomaticDocumentFeederError {
            get {
                return ResourceManager.GetString("WarnMsg_(C8A0)AutomaticDocumentFeederError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C8B0_AutomaticDocumentFeederError {
            get {
                return ResourceManager.GetString("WarnMsg_(C8B0)AutomaticDocumentFeederError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C8C0_AutomaticDocumentFeederError {
            get {
                return ResourceManager.GetString("WarnMsg_(C8C0)AutomaticDocumentFeederError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C8D0_AutomaticDocumentFeederError {
            get {
                return ResourceManager.GetString("WarnMsg_(C8D0)AutomaticDocumentFeederError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C8E0_AutomaticDocumentFeederError {
            get {
                return ResourceManager.GetString("WarnMsg_(C8E0)AutomaticDocumentFeederError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C900_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C900)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C901_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C901)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C910_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C910)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C911_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C911)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C91A_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C91A)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C91B_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C91B)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C91C_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C91C)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C91D_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C91D)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C921_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C921)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C940_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C940)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C950_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C950)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C960_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C960)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C961_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C961)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C962_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C962)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C963_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C963)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C964_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C964)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C96A_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C96A)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C970_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C970)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C990_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C990)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C9A0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C9A0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__C9E0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(C9E0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA00_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA00)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA10_ScannerError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA10)ScannerError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA20_ScannerError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA20)ScannerError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA30_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA30)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA41_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA41)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA42_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA42)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA43_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA43)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA44_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA44)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA45_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA45)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA46_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA46)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA47_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA47)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA50_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA50)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA60_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA60)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA80_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA80)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CA90_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CA90)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CAA0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CAA0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CAB0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CAB0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CAC0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CAC0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CAF0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CAF0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB00_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB00)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB01_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB01)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB10_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB10)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB11_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB11)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB12_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB12)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB13_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB13)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB14_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB14)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB20_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB20)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB30_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB30)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB31_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB31)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB40_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB40)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB50_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB50)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB51_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB51)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB60_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB60)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB70_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB70)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB80_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB80)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB81_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB81)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB82_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB82)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB83_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB83)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB84_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB84)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB90_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB90)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB91_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB91)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB92_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB92)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB93_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB93)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB94_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB94)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CB95_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CB95)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CBA0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CBA0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CBB0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CBB0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CBC0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CBC0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CBD0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CBD0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CBE0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CBE0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CBF0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CBF0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC00_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC00)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC01_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC01)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC02_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC02)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC03_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC03)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC10_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC10)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC20_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC20)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC21_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC21)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC22_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC22)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC23_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC23)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC30_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC30)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC31_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC31)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC40_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC40)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC41_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC41)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC50_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC50)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC51_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC51)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC52_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC52)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC53_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC53)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC54_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC54)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC60_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC60)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC61_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC61)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC70_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC70)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC71_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC71)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC72_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC72)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC73_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC73)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC74_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC74)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC80_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC80)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC90_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC90)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC91_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC91)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC92_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC92)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC93_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC93)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC94_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC94)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC95_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC95)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CC96_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CC96)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CCA0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CCA0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CCB0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CCB0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CCC0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CCC0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CCC1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CCC1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CCD0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CCD0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CCD1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CCD1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CCE0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CCE0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CCE1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CCE1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CCF0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CCF0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CCF1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CCF1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD00_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD00)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD10_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD10)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD20_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD20)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD30_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD30)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD40_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD40)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD50_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD50)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD60_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD60)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD61_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD61)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD62_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD62)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD63_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD63)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD64_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD64)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD70_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD70)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD71_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD71)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD72_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD72)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD80_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD80)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD81_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD81)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD82_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD82)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CD90_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CD90)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CDA0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CDA0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CDB0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CDB0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CDC0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CDC0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CDD0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CDD0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CDE0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CDE0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CDF0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CDF0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE00_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE00)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE10_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE10)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE20_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE20)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE40_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE40)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE41_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE41)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE42_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE42)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE50_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE50)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE51_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE51)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE52_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE52)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE60_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE60)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE70_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE70)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE71_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE71)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE7A_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE7A)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE80_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE80)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE81_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE81)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE82_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE82)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE83_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE83)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE84_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE84)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE85_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE85)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CE90_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CE90)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CEA0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CEA0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CEB0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CEB0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CEC0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CEC0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CEC1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CEC1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CEC2_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CEC2)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CEC5_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CEC5)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CEE0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CEE0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CEE1_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CEE1)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CEF0_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CEF0)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CF00_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CF00)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CF10_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CF10)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CF20_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CF20)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CF30_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CF30)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CF40_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CF40)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CF50_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CF50)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CF60_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CF60)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CF70_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CF70)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CF80_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CF80)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__CF90_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(CF90)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F031_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F031)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F032_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F032)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F033_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F033)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F034_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F034)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F035_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F035)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F03A_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F03A)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F03B_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F03B)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F03C_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F03C)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F03D_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F03D)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F041_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F041)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F042_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F042)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F070_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F070)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F072_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F072)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F073_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F073)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F090_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F090)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F091_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F091)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F092_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F092)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F100_DeviceMemoryError {
            get {
                return ResourceManager.GetString("WarnMsg_(F100)DeviceMemoryError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F101_DeviceMemoryError {
            get {
                return ResourceManager.GetString("WarnMsg_(F101)DeviceMemoryError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F102_DeviceMemoryError {
            get {
                return ResourceManager.GetString("WarnMsg_(F102)DeviceMemoryError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F103_DeviceMemoryError {
            get {
                return ResourceManager.GetString("WarnMsg_(F103)DeviceMemoryError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F104_DeviceMemoryError {
            get {
                return ResourceManager.GetString("WarnMsg_(F104)DeviceMemoryError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F105_DeviceMemoryError {
            get {
                return ResourceManager.GetString("WarnMsg_(F105)DeviceMemoryError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F106_DeviceMemoryError {
            get {
                return ResourceManager.GetString("WarnMsg_(F106)DeviceMemoryError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F107_DeviceMemoryError {
            get {
                return ResourceManager.GetString("WarnMsg_(F107)DeviceMemoryError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F108_DeviceMemoryError {
            get {
                return ResourceManager.GetString("WarnMsg_(F108)DeviceMemoryError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F110_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F110)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F111_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F111)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F112_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F112)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F113_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F113)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F114_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F114)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F120_DataBaseError {
            get {
                return ResourceManager.GetString("WarnMsg_(F120)DataBaseError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F130_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F130)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F200_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F200)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F350_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F350)FatalError", resourceCulture);
            }
        }
        
        internal static string WarnMsg__F400_FatalError {
            get {
                return ResourceManager.GetString("WarnMsg_(F400)FatalError", resourceCulture);
            }
        }
    }
}
