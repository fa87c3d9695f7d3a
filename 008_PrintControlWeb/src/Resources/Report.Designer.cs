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
    internal class Report {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Report() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Report", global::System.Reflection.Assembly.Load("App_GlobalResources"));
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
        
        internal static string CrossTabReport_Title {
            get {
                return ResourceManager.GetString("CrossTabReport_Title", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Criteria {
            get {
                return ResourceManager.GetString("Cross_Filter_Criteria", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Criteria_Cost {
            get {
                return ResourceManager.GetString("Cross_Filter_Criteria_Cost", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Criteria_Day {
            get {
                return ResourceManager.GetString("Cross_Filter_Criteria_Day", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Criteria_Jobs {
            get {
                return ResourceManager.GetString("Cross_Filter_Criteria_Jobs", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Criteria_Month {
            get {
                return ResourceManager.GetString("Cross_Filter_Criteria_Month", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Criteria_Pages {
            get {
                return ResourceManager.GetString("Cross_Filter_Criteria_Pages", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Criteria_Quarter {
            get {
                return ResourceManager.GetString("Cross_Filter_Criteria_Quarter", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Criteria_Week {
            get {
                return ResourceManager.GetString("Cross_Filter_Criteria_Week", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Criteria_Year {
            get {
                return ResourceManager.GetString("Cross_Filter_Criteria_Year", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Status {
            get {
                return ResourceManager.GetString("Cross_Filter_Status", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Status_Allow {
            get {
                return ResourceManager.GetString("Cross_Filter_Status_Allow", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Status_Deny {
            get {
                return ResourceManager.GetString("Cross_Filter_Status_Deny", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Style_TD {
            get {
                return ResourceManager.GetString("Cross_Filter_Style_TD", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Style_TU {
            get {
                return ResourceManager.GetString("Cross_Filter_Style_TU", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_SumType {
            get {
                return ResourceManager.GetString("Cross_Filter_SumType", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_SumType_Group {
            get {
                return ResourceManager.GetString("Cross_Filter_SumType_Group", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_SumType_User {
            get {
                return ResourceManager.GetString("Cross_Filter_SumType_User", resourceCulture);
            }
        }
        
        internal static string Cross_Filter_Time_Range {
            get {
                return ResourceManager.GetString("Cross_Filter_Time_Range", resourceCulture);
            }
        }
        
        internal static string Cross_List_Criteria {
            get {
                return ResourceManager.GetString("Cross_List_Criteria", resourceCulture);
            }
        }
        
        internal static string Cross_Sum {
            get {
                return ResourceManager.GetString("Cross_Sum", resourceCulture);
            }
        }
        
        internal static string Cross_Total {
            get {
                return ResourceManager.GetString("Cross_Total", resourceCulture);
            }
        }
        
        internal static string MasterDetailReport_Detail {
            get {
                return ResourceManager.GetString("MasterDetailReport_Detail", resourceCulture);
            }
        }
        
        internal static string MasterDetailReport_File {
            get {
                return ResourceManager.GetString("MasterDetailReport_File", resourceCulture);
            }
        }
        
        internal static string MasterDetailReport_Group {
            get {
                return ResourceManager.GetString("MasterDetailReport_Group", resourceCulture);
            }
        }
        
        internal static string MasterDetailReport_Master {
            get {
                return ResourceManager.GetString("MasterDetailReport_Master", resourceCulture);
            }
        }
        
        internal static string MasterDetailReport_Paper {
            get {
                return ResourceManager.GetString("MasterDetailReport_Paper", resourceCulture);
            }
        }
        
        internal static string MasterDetailReport_Printer {
            get {
                return ResourceManager.GetString("MasterDetailReport_Printer", resourceCulture);
            }
        }
        
        internal static string MasterDetailReport_Server {
            get {
                return ResourceManager.GetString("MasterDetailReport_Server", resourceCulture);
            }
        }
        
        internal static string MasterDetailReport_Title {
            get {
                return ResourceManager.GetString("MasterDetailReport_Title", resourceCulture);
            }
        }
        
        internal static string MasterDetailReport_User {
            get {
                return ResourceManager.GetString("MasterDetailReport_User", resourceCulture);
            }
        }
        
        internal static string PrinterSum_Title {
            get {
                return ResourceManager.GetString("PrinterSum_Title", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Criteria {
            get {
                return ResourceManager.GetString("Rank_Filter_Criteria", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Criteria_Bytes {
            get {
                return ResourceManager.GetString("Rank_Filter_Criteria_Bytes", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Criteria_Cost {
            get {
                return ResourceManager.GetString("Rank_Filter_Criteria_Cost", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Criteria_Jobs {
            get {
                return ResourceManager.GetString("Rank_Filter_Criteria_Jobs", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Criteria_Pages {
            get {
                return ResourceManager.GetString("Rank_Filter_Criteria_Pages", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Date {
            get {
                return ResourceManager.GetString("Rank_Filter_Date", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_JobType {
            get {
                return ResourceManager.GetString("Rank_Filter_JobType", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Status {
            get {
                return ResourceManager.GetString("Rank_Filter_Status", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Status_Allow {
            get {
                return ResourceManager.GetString("Rank_Filter_Status_Allow", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Status_Deny {
            get {
                return ResourceManager.GetString("Rank_Filter_Status_Deny", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Style {
            get {
                return ResourceManager.GetString("Rank_Filter_Style", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Style_Area {
            get {
                return ResourceManager.GetString("Rank_Filter_Style_Area", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Style_Bar {
            get {
                return ResourceManager.GetString("Rank_Filter_Style_Bar", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Style_Column {
            get {
                return ResourceManager.GetString("Rank_Filter_Style_Column", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Style_Line {
            get {
                return ResourceManager.GetString("Rank_Filter_Style_Line", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Style_Pie {
            get {
                return ResourceManager.GetString("Rank_Filter_Style_Pie", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_Style_Point {
            get {
                return ResourceManager.GetString("Rank_Filter_Style_Point", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_SumType {
            get {
                return ResourceManager.GetString("Rank_Filter_SumType", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_SumType_Group {
            get {
                return ResourceManager.GetString("Rank_Filter_SumType_Group", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_SumType_Printer {
            get {
                return ResourceManager.GetString("Rank_Filter_SumType_Printer", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_SumType_SelectReportGroups {
            get {
                return ResourceManager.GetString("Rank_Filter_SumType_SelectReportGroups", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_SumType_Server {
            get {
                return ResourceManager.GetString("Rank_Filter_SumType_Server", resourceCulture);
            }
        }
        
        internal static string Rank_Filter_SumType_User {
            get {
                return ResourceManager.GetString("Rank_Filter_SumType_User", resourceCulture);
            }
        }
        
        internal static string Rank_List_Criteria {
            get {
                return ResourceManager.GetString("Rank_List_Criteria", resourceCulture);
            }
        }
        
        internal static string Rank_List_TotalBytes {
            get {
                return ResourceManager.GetString("Rank_List_TotalBytes", resourceCulture);
            }
        }
        
        internal static string Rank_List_TotalCost {
            get {
                return ResourceManager.GetString("Rank_List_TotalCost", resourceCulture);
            }
        }
        
        internal static string Rank_List_TotalJobs {
            get {
                return ResourceManager.GetString("Rank_List_TotalJobs", resourceCulture);
            }
        }
        
        internal static string Rank_List_TotalPages {
            get {
                return ResourceManager.GetString("Rank_List_TotalPages", resourceCulture);
            }
        }
        
        internal static string Rank_Title {
            get {
                return ResourceManager.GetString("Rank_Title", resourceCulture);
            }
        }
        
        internal static string ReportIndex_Title {
            get {
                return ResourceManager.GetString("ReportIndex_Title", resourceCulture);
            }
        }
        
        internal static string Report_Filter_CostCenter {
            get {
                return ResourceManager.GetString("Report_Filter_CostCenter", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Criteria {
            get {
                return ResourceManager.GetString("Report_Filter_Criteria", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Criteria_Bytes {
            get {
                return ResourceManager.GetString("Report_Filter_Criteria_Bytes", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Criteria_Cost {
            get {
                return ResourceManager.GetString("Report_Filter_Criteria_Cost", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Criteria_Jobs {
            get {
                return ResourceManager.GetString("Report_Filter_Criteria_Jobs", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Criteria_Pages {
            get {
                return ResourceManager.GetString("Report_Filter_Criteria_Pages", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Date {
            get {
                return ResourceManager.GetString("Report_Filter_Date", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Status {
            get {
                return ResourceManager.GetString("Report_Filter_Status", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Status_Allow {
            get {
                return ResourceManager.GetString("Report_Filter_Status_Allow", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Status_Deny {
            get {
                return ResourceManager.GetString("Report_Filter_Status_Deny", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Style {
            get {
                return ResourceManager.GetString("Report_Filter_Style", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Style_Area {
            get {
                return ResourceManager.GetString("Report_Filter_Style_Area", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Style_Bar {
            get {
                return ResourceManager.GetString("Report_Filter_Style_Bar", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Style_Column {
            get {
                return ResourceManager.GetString("Report_Filter_Style_Column", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Style_Line {
            get {
                return ResourceManager.GetString("Report_Filter_Style_Line", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Style_Pie {
            get {
                return ResourceManager.GetString("Report_Filter_Style_Pie", resourceCulture);
            }
        }
        
        internal static string Report_Filter_Style_Point {
            get {
                return ResourceManager.GetString("Report_Filter_Style_Point", resourceCulture);
            }
        }
        
        internal static string Report_List_TotalColorPages {
            get {
                return ResourceManager.GetString("Report_List_TotalColorPages", resourceCulture);
            }
        }
        
        internal static string Report_List_TotalMonoPages {
            get {
                return ResourceManager.GetString("Report_List_TotalMonoPages", resourceCulture);
            }
        }
        
        internal static string Report_Rank {
            get {
                return ResourceManager.GetString("Report_Rank", resourceCulture);
            }
        }
        
        internal static string Report_Rank_Group {
            get {
                return ResourceManager.GetString("Report_Rank_Group", resourceCulture);
            }
        }
        
        internal static string Report_Rank_Printer {
            get {
                return ResourceManager.GetString("Report_Rank_Printer", resourceCulture);
            }
        }
        
        internal static string Report_Rank_Server {
            get {
                return ResourceManager.GetString("Report_Rank_Server", resourceCulture);
            }
        }
        
        internal static string Report_Rank_User {
            get {
                return ResourceManager.GetString("Report_Rank_User", resourceCulture);
            }
        }
        
        internal static string Report_Sum {
            get {
                return ResourceManager.GetString("Report_Sum", resourceCulture);
            }
        }
        
        internal static string Report_Sum_ClientMode {
            get {
                return ResourceManager.GetString("Report_Sum_ClientMode", resourceCulture);
            }
        }
        
        internal static string Report_Sum_ColMonth {
            get {
                return ResourceManager.GetString("Report_Sum_ColMonth", resourceCulture);
            }
        }
        
        internal static string Report_Sum_ColQuarter {
            get {
                return ResourceManager.GetString("Report_Sum_ColQuarter", resourceCulture);
            }
        }
        
        internal static string Report_Sum_ColWeek {
            get {
                return ResourceManager.GetString("Report_Sum_ColWeek", resourceCulture);
            }
        }
        
        internal static string Report_Sum_ColYear {
            get {
                return ResourceManager.GetString("Report_Sum_ColYear", resourceCulture);
            }
        }
        
        internal static string Report_Sum_Cross {
            get {
                return ResourceManager.GetString("Report_Sum_Cross", resourceCulture);
            }
        }
        
        internal static string Report_Sum_CycleTime {
            get {
                return ResourceManager.GetString("Report_Sum_CycleTime", resourceCulture);
            }
        }
        
        internal static string Report_Sum_CycleType {
            get {
                return ResourceManager.GetString("Report_Sum_CycleType", resourceCulture);
            }
        }
        
        internal static string Report_Sum_Lblmessage {
            get {
                return ResourceManager.GetString("Report_Sum_Lblmessage", resourceCulture);
            }
        }
        
        internal static string Report_Sum_MasterDetail {
            get {
                return ResourceManager.GetString("Report_Sum_MasterDetail", resourceCulture);
            }
        }
        
        internal static string Report_Sum_Mode_Ftp {
            get {
                return ResourceManager.GetString("Report_Sum_Mode_Ftp", resourceCulture);
            }
        }
        
        internal static string Report_Sum_Mode_FtpServerIP {
            get {
                return ResourceManager.GetString("Report_Sum_Mode_FtpServerIP", resourceCulture);
            }
        }
        
        internal static string Report_Sum_Mode_Lan {
            get {
                return ResourceManager.GetString("Report_Sum_Mode_Lan", resourceCulture);
            }
        }
        
        internal static string Report_Sum_Mode_MQ {
            get {
                return ResourceManager.GetString("Report_Sum_Mode_MQ", resourceCulture);
            }
        }
        
        internal static string Report_Sum_Mode_MQServerIP {
            get {
                return ResourceManager.GetString("Report_Sum_Mode_MQServerIP", resourceCulture);
            }
        }
        
        internal static string Report_Sum_Mode_PuClient {
            get {
                return ResourceManager.GetString("Report_Sum_Mode_PuClient", resourceCulture);
            }
        }
        
        internal static string Report_Sum_Mode_SumServer {
            get {
                return ResourceManager.GetString("Report_Sum_Mode_SumServer", resourceCulture);
            }
        }
        
        internal static string Report_Sum_Mode_SumServerIP {
            get {
                return ResourceManager.GetString("Report_Sum_Mode_SumServerIP", resourceCulture);
            }
        }
        
        internal static string Report_Sum_Printer {
            get {
                return ResourceManager.GetString("Report_Sum_Printer", resourceCulture);
            }
        }
        
        internal static string Report_Sum_Settings {
            get {
                return ResourceManager.GetString("Report_Sum_Settings", resourceCulture);
            }
        }
        
        internal static string Report_Sum_SumMode {
            get {
                return ResourceManager.GetString("Report_Sum_SumMode", resourceCulture);
            }
        }
        
        internal static string Report_Sum_User {
            get {
                return ResourceManager.GetString("Report_Sum_User", resourceCulture);
            }
        }
        
        internal static string Report_Sum_WarningFtpMsg {
            get {
                return ResourceManager.GetString("Report_Sum_WarningFtpMsg", resourceCulture);
            }
        }
        
        internal static string Report_Sum_WarningMQMsg {
            get {
                return ResourceManager.GetString("Report_Sum_WarningMQMsg", resourceCulture);
            }
        }
        
        internal static string Report_Sum_WarningMsg {
            get {
                return ResourceManager.GetString("Report_Sum_WarningMsg", resourceCulture);
            }
        }
        
        internal static string Report_Sum_WarningUserMsg {
            get {
                return ResourceManager.GetString("Report_Sum_WarningUserMsg", resourceCulture);
            }
        }
        
        internal static string Report_Task {
            get {
                return ResourceManager.GetString("Report_Task", resourceCulture);
            }
        }
        
        internal static string Report_Task_Color {
            get {
                return ResourceManager.GetString("Report_Task_Color", resourceCulture);
            }
        }
        
        internal static string Report_Task_Duplex {
            get {
                return ResourceManager.GetString("Report_Task_Duplex", resourceCulture);
            }
        }
        
        internal static string Report_Task_FileType {
            get {
                return ResourceManager.GetString("Report_Task_FileType", resourceCulture);
            }
        }
        
        internal static string Report_Task_Pages {
            get {
                return ResourceManager.GetString("Report_Task_Pages", resourceCulture);
            }
        }
        
        internal static string Report_Task_PaperSize {
            get {
                return ResourceManager.GetString("Report_Task_PaperSize", resourceCulture);
            }
        }
        
        internal static string Report_Time {
            get {
                return ResourceManager.GetString("Report_Time", resourceCulture);
            }
        }
        
        internal static string Report_Time_Day {
            get {
                return ResourceManager.GetString("Report_Time_Day", resourceCulture);
            }
        }
        
        internal static string Report_Time_Hour {
            get {
                return ResourceManager.GetString("Report_Time_Hour", resourceCulture);
            }
        }
        
        internal static string Report_Time_Month {
            get {
                return ResourceManager.GetString("Report_Time_Month", resourceCulture);
            }
        }
        
        internal static string Report_Time_Quarter {
            get {
                return ResourceManager.GetString("Report_Time_Quarter", resourceCulture);
            }
        }
        
        internal static string Report_Time_Week {
            get {
                return ResourceManager.GetString("Report_Time_Week", resourceCulture);
            }
        }
        
        internal static string Report_Time_Year {
            get {
                return ResourceManager.GetString("Report_Time_Year", resourceCulture);
            }
        }
        
        internal static string Sum_AllPrinter {
            get {
                return ResourceManager.GetString("Sum_AllPrinter", resourceCulture);
            }
        }
        
        internal static string Sum_AllSharpMFP {
            get {
                return ResourceManager.GetString("Sum_AllSharpMFP", resourceCulture);
            }
        }
        
        internal static string Sum_ChartType {
            get {
                return ResourceManager.GetString("Sum_ChartType", resourceCulture);
            }
        }
        
        internal static string Sum_ChartType_GroupSum {
            get {
                return ResourceManager.GetString("Sum_ChartType_GroupSum", resourceCulture);
            }
        }
        
        internal static string Sum_ChartType_PrinterSum {
            get {
                return ResourceManager.GetString("Sum_ChartType_PrinterSum", resourceCulture);
            }
        }
        
        internal static string Sum_ChartType_ProjectGroupSum {
            get {
                return ResourceManager.GetString("Sum_ChartType_ProjectGroupSum", resourceCulture);
            }
        }
        
        internal static string Sum_ChartType_ProjectSum {
            get {
                return ResourceManager.GetString("Sum_ChartType_ProjectSum", resourceCulture);
            }
        }
        
        internal static string Sum_ChartType_ServerSum {
            get {
                return ResourceManager.GetString("Sum_ChartType_ServerSum", resourceCulture);
            }
        }
        
        internal static string Sum_ChartType_UserDetail {
            get {
                return ResourceManager.GetString("Sum_ChartType_UserDetail", resourceCulture);
            }
        }
        
        internal static string Sum_ChartType_UserSum {
            get {
                return ResourceManager.GetString("Sum_ChartType_UserSum", resourceCulture);
            }
        }
        
        internal static string Sum_CostCenter {
            get {
                return ResourceManager.GetString("Sum_CostCenter", resourceCulture);
            }
        }
        
        internal static string Sum_DataType {
            get {
                return ResourceManager.GetString("Sum_DataType", resourceCulture);
            }
        }
        
        internal static string Sum_DataType_Cost {
            get {
                return ResourceManager.GetString("Sum_DataType_Cost", resourceCulture);
            }
        }
        
        internal static string Sum_DataType_Page {
            get {
                return ResourceManager.GetString("Sum_DataType_Page", resourceCulture);
            }
        }
        
        internal static string Sum_DataType_Summary {
            get {
                return ResourceManager.GetString("Sum_DataType_Summary", resourceCulture);
            }
        }
        
        internal static string Sum_DateTime {
            get {
                return ResourceManager.GetString("Sum_DateTime", resourceCulture);
            }
        }
        
        internal static string Sum_GroupName {
            get {
                return ResourceManager.GetString("Sum_GroupName", resourceCulture);
            }
        }
        
        internal static string Sum_JustOutput {
            get {
                return ResourceManager.GetString("Sum_JustOutput", resourceCulture);
            }
        }
        
        internal static string Sum_LogType {
            get {
                return ResourceManager.GetString("Sum_LogType", resourceCulture);
            }
        }
        
        internal static string Sum_NoLogType {
            get {
                return ResourceManager.GetString("Sum_NoLogType", resourceCulture);
            }
        }
        
        internal static string Sum_Paper {
            get {
                return ResourceManager.GetString("Sum_Paper", resourceCulture);
            }
        }
        
        internal static string Sum_PrinterName {
            get {
                return ResourceManager.GetString("Sum_PrinterName", resourceCulture);
            }
        }
        
        internal static string Sum_ProjectName {
            get {
                return ResourceManager.GetString("Sum_ProjectName", resourceCulture);
            }
        }
        
        internal static string Sum_ServerName {
            get {
                return ResourceManager.GetString("Sum_ServerName", resourceCulture);
            }
        }
        
        internal static string Sum_Sum {
            get {
                return ResourceManager.GetString("Sum_Sum", resourceCulture);
            }
        }
        
        internal static string Sum_UserFullName {
            get {
                return ResourceManager.GetString("Sum_UserFullName", resourceCulture);
            }
        }
        
        internal static string Sum_UserName {
            get {
                return ResourceManager.GetString("Sum_UserName", resourceCulture);
            }
        }
        
        internal static string Task_Filter_SumType_Color {
            get {
                return ResourceManager.GetString("Task_Filter_SumType_Color", resourceCulture);
            }
        }
        
        internal static string Task_Filter_SumType_Duplex {
            get {
                return ResourceManager.GetString("Task_Filter_SumType_Duplex", resourceCulture);
            }
        }
        
        internal static string Task_Filter_SumType_FileType {
            get {
                return ResourceManager.GetString("Task_Filter_SumType_FileType", resourceCulture);
            }
        }
        
        internal static string Task_Filter_SumType_Pages {
            get {
                return ResourceManager.GetString("Task_Filter_SumType_Pages", resourceCulture);
            }
        }
        
        internal static string Task_Filter_SumType_PaperSize {
            get {
                return ResourceManager.GetString("Task_Filter_SumType_PaperSize", resourceCulture);
            }
        }
        
        internal static string Task_Title {
            get {
                return ResourceManager.GetString("Task_Title", resourceCulture);
            }
        }
        
        internal static string Time_12_Month {
            get {
                return ResourceManager.GetString("Time_12_Month", resourceCulture);
            }
        }
        
        internal static string Time_24_Hour {
            get {
                return ResourceManager.GetString("Time_24_Hour", resourceCulture);
            }
        }
        
        internal static string Time_31_Day {
            get {
                return ResourceManager.GetString("Time_31_Day", resourceCulture);
            }
        }
        
        internal static string Time_4_Quarter {
            get {
                return ResourceManager.GetString("Time_4_Quarter", resourceCulture);
            }
        }
        
        internal static string Time_7_Day {
            get {
                return ResourceManager.GetString("Time_7_Day", resourceCulture);
            }
        }
        
        internal static string Time_Column_Day {
            get {
                return ResourceManager.GetString("Time_Column_Day", resourceCulture);
            }
        }
        
        internal static string Time_Column_Hour {
            get {
                return ResourceManager.GetString("Time_Column_Hour", resourceCulture);
            }
        }
        
        internal static string Time_Column_Month {
            get {
                return ResourceManager.GetString("Time_Column_Month", resourceCulture);
            }
        }
        
        internal static string Time_Column_Quarter {
            get {
                return ResourceManager.GetString("Time_Column_Quarter", resourceCulture);
            }
        }
        
        internal static string Time_Column_Week {
            get {
                return ResourceManager.GetString("Time_Column_Week", resourceCulture);
            }
        }
        
        internal static string Time_Column_WeekOfYear {
            get {
                return ResourceManager.GetString("Time_Column_WeekOfYear", resourceCulture);
            }
        }
        
        internal static string Time_Column_Year {
            get {
                return ResourceManager.GetString("Time_Column_Year", resourceCulture);
            }
        }
        
        internal static string Time_Scope {
            get {
                return ResourceManager.GetString("Time_Scope", resourceCulture);
            }
        }
        
        internal static string Time_Title {
            get {
                return ResourceManager.GetString("Time_Title", resourceCulture);
            }
        }
        
        internal static string Time_WeekOfYear {
            get {
                return ResourceManager.GetString("Time_WeekOfYear", resourceCulture);
            }
        }
        
        internal static string Time_Year {
            get {
                return ResourceManager.GetString("Time_Year", resourceCulture);
            }
        }
        
        internal static string UserSum_Title {
            get {
                return ResourceManager.GetString("UserSum_Title", resourceCulture);
            }
        }
    }
}
