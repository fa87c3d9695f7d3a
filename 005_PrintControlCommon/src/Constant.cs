namespace PrintControl.Common
{
    /// <summary>
    /// 公共常量
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// 分页大小
        /// </summary>
        public const int PageSize = 15;

        /// <summary>
        /// 模板类型 - 用户组
        /// </summary>
        public const string TemplateTypeGroup = "G";

        /// <summary>
        /// 模板类型 - 打印机
        /// </summary>
        public const string TemplateTypePrinter = "P";

        /// <summary>
        /// 模板类型 - 服务器
        /// </summary>
        public const string TemplateTypeServer = "S";

        /// <summary>
        /// 模板类型 - 用户
        /// </summary>
        public const string TemplateTypeUser = "U";

        /// <summary>
        /// 作业日志类型 - 打印
        /// </summary>
        public const string LogTypePrint = "P";

        /// <summary>
        /// 作业日志类型 - 复印
        /// </summary>
        public const string LogTypeCopy = "C";

        /// <summary>
        /// 作业日志类型 - 扫描
        /// </summary>
        public const string LogTypeScan = "S";

        /// <summary>
        /// 作业日志类型 - 发传真
        /// </summary>
        public const string LogTypeFax = "F";

        /// <summary>
        /// 作业日志类型 - 收传真
        /// </summary>
        public const string LogTypeFaxR = "R";

        /// <summary>
        /// 双面打印
        /// </summary>
        public const string Duplex = "D";

        /// <summary>
        /// 队列状态-挂起
        /// </summary>
        public const string QueueStatusClient = "W";

        /// <summary>
        /// 队列状态-挂起，等待审核
        /// </summary>
        public const string QueueStatusManualAudit = "A";

        /// <summary>
        /// 队列状态-挂起，等待刷卡
        /// </summary>
        public const string QueueStatusCardRelease = "C";

        /// <summary>
        /// 队列状态-挂起，等待Followme
        /// </summary>
        public const string QueueStatusFollowMe = "F";

        /// <summary>
        /// 队列状态-打印被拒绝
        /// </summary>
        public const string QueueStatusDeny = "D";

        /// <summary>
        /// 队列状态-打印被允许
        /// </summary>
        public const string QueueStatusPass = "P";

        /// <summary>
        /// 队列状态-挂起，等待刷卡加Followme
        /// </summary>
        public const string QueueStatusCardReleaseAndFollowMe = "CF";

        /// <summary>
        /// 消息类型-打印
        /// </summary>
        public const string MsgTypeRelease = "release_job";

        /// <summary>
        /// 消息类型-删除
        /// </summary>
        public const string MsgTypeDelete = "delete_job";

        /// <summary>
        /// 消息类型-FollowMe打印
        /// </summary>
        public const string MsgTypeFollowMe = "followme_job";

        /// <summary>
        /// 消息类型-FollowMe打印（多打印机类型）
        /// </summary>
        public const string MsgTypeFollowMeShared = "followme_job_shared";

        /// <summary>
        /// 消息类型-高可用的FollowMe打印
        /// </summary>
        public const string MsgTypeFollowMeHA = "followme_job_HA";

        /// <summary>
        /// 打印结果-等待
        /// </summary>
        public const string PrintLog_Result_WAITMFP = "WAITMFP";

        /// <summary>
        /// Http Result True
        /// </summary>
        public const string HttpResultY = "\"Y\"";

        /// <summary>
        /// 文件类型 - Spl
        /// </summary>
        public const string FileTypeSpl = "Spl";

        /// <summary>
        /// 文件类型 - Shd
        /// </summary>
        public const string FileTypeShd = "Shd";

        /// <summary>
        /// 文件类型 - 内容文件
        /// </summary>
        public const string FileTypeContent = "Content";

        /// <summary>
        /// 文件类型 - xps文件生成本地清除原有图片
        /// </summary>
        public const string XpsFileTypeContent = "XpsContent";
        
        /// <summary>
        /// 文件类型 - pdf内容文件
        /// </summary>
        public const string PdfFileTypeContent = "PdfContent";

        /// <summary>
        /// File type value for Toshiba content. It is compared as a plain string, so it must match
        /// what the other side sends.
        /// </summary>
        public const string ToshibaContent = "ToshibaContent";

        /// <summary>
        /// 文件类型 - 删除文件
        /// </summary>
        public const string FileTypeDelete = "Delete";

        /// <summary>
        /// 服务器状态-运行
        /// </summary>
        public const string ServerStatusRun = "RUN";

        /// <summary>
        /// 服务器状态-停止
        /// </summary>
        public const string ServerStatusStop = "STOP";

        /// <summary>
        /// 服务器控制-启动
        /// </summary>
        public const string ServerControlStart = "START";

        /// <summary>
        /// 服务器控制-停止
        /// </summary>
        public const string ServerControlStop = "STOP";

        /// <summary>
        /// 服务器控制-重启
        /// </summary>
        public const string ServerControlRestart = "RESTART";

        /// <summary>
        /// 权限 - 服务器类型
        /// </summary>
        public const string RightsTypeServer = "S";
        
        /// <summary>
        /// 权限 - 打印机类型
        /// </summary>
        public const string RightsTypePrinter = "P";
        
        /// <summary>
        /// 权限 - 组类型
        /// </summary>
        public const string RightsTypeGroup = "G";
        
        /// <summary>
        /// 权限 - 审核类型
        /// </summary>
        public const string RightsTypeAudit = "A";

        /// <summary>
        /// 权限 - 报表类型
        /// </summary>
        public const string RightsTypeReport = "R";
        
        /// <summary>
        /// 权限 - 内容类型
        /// </summary>
        public const string RightsTypeContent = "C";
        
        /// <summary>
        /// 权限明细 - 查看
        /// </summary>
        public const string RightsDetailView = "V";
        
        /// <summary>
        /// 权限明细 - 编辑
        /// </summary>
        public const string RightsDetailEdit = "E";

        /// <summary>
        /// 侦听端口
        /// </summary>
        public static int PortHttpService = 8100;

        /// <summary>
        /// Http文件类型 - Spl
        /// </summary>
        public const string HttpFileTypeSpl = "Spl";

        /// <summary>
        /// Http文件类型 - Shd
        /// </summary>
        public const string HttpFileTypeShd = "Shd";

        /// <summary>
        /// Http文件类型 - Img
        /// </summary>
        public const string HttpFileTypeImg = "Content";

        /// <summary>
        /// Name before the page number of the page images of a job's content (ContentViewer)
        /// </summary>
        public static readonly string TiffImageName = "TiffImage";

        /// <summary>
        /// 管理员
        /// </summary>
        public static readonly string AdminName = "admin";

        /// <summary>
        /// 默认横幅
        /// </summary>
        public static readonly string BannerDefault = "CompanyName User:%User% Submit time:%SubmitTime%";

        /// <summary>
        /// 领用卡最大数目
        /// </summary>
        public static readonly int LimitMax = 10000;

        /// <summary>
        /// 打印（彩色）单价默认值
        /// </summary>
        public static readonly decimal ChargingColorDefault = 0.500m;

        /// <summary>
        /// 打印（灰度）单价默认值
        /// </summary>
        public static readonly decimal ChargingGrayDefault = 0.100m;

        /// <summary>
        /// 双面打印加价单价默认值
        /// </summary>
        public static readonly decimal ChargingPaperDefault = 0.000m;

        /// <summary>
        /// 打印（灰度）单价默认值
        /// </summary>
        public static readonly decimal ChargingPrintGrayDefault = 0.100m;

        /// <summary>
        /// 打印（彩色）单价默认值
        /// </summary>
        public static readonly decimal ChargingPrintColorDefault = 0.500m;

        /// <summary>
        /// 复印（灰度）单价默认值
        /// </summary>
        public static readonly decimal ChargingCopyGrayDefault = 0.100m;

        /// <summary>
        /// 复印（彩色）单价默认值
        /// </summary>
        public static readonly decimal ChargingCopyColorDefault = 0.500m;
        
        /// <summary>
        /// 扫描（灰度）单价默认值
        /// </summary>
        public static readonly decimal ChargingScanGrayDefault = 0.000m;

        /// <summary>
        /// 扫描（彩色）单价默认值
        /// </summary>
        public static readonly decimal ChargingScanColorDefault = 0.000m;

        /// <summary>
        /// 传真收单价默认值
        /// </summary>
        public static readonly decimal ChargingFaxReceiveDefault = 0.000m;

        /// <summary>
        /// 传真发单价默认值
        /// </summary>
        public static readonly decimal ChargingFaxSendDefault = 0.000m;

        /// <summary>
        /// 单价值0
        /// </summary>
        public static readonly decimal ChargingDecimalZero = 0.000m;

        /// <summary>
        /// 单价字符串0
        /// </summary>
        public static readonly string ChargingStringZero = "0.000";

        /// <summary>
        /// 用户配额标准值
        /// </summary>
        public static readonly decimal QuotaDefault = 100;

        /// <summary>
        /// 默认打印机模板语言
        /// </summary>
        public static readonly string ClientlanguageDefault = "ENG";

        /// <summary>
        /// 默认纸张类型
        /// </summary>
        public static readonly string DefaultPaperType = "A4";

        #region 模块名（普通权限有效）

        /// <summary>
        /// 端末模块名
        /// </summary>
        public static readonly string ModuleNameGroup = "Group";

        /// <summary>
        /// 打印机模块名
        /// </summary>
        public static readonly string ModuleNamePrinter = "Printer";

        /// <summary>
        /// 服务器模块名
        /// </summary>
        public static readonly string ModuleNameServer = "Server";

        /// <summary>
        /// 统计报告上层模块名
        /// </summary>
        public static readonly string ModuleNameTop = "Top";

        #endregion 模块名（普通权限有效）

        #region 插件名

        /// <summary>
        /// 夏普
        /// </summary>
        public static readonly string PluginSharp = "SHARP";

        /// <summary>
        /// 东芝
        /// </summary>
        public static readonly string PluginToshiba = "TOSHIBA";

        #endregion 插件名

        #region 打印机型号

        /// <summary>
        /// 利盟打印机
        /// </summary>
        public static readonly string PrinterModelLexmark = "Lexmark";

        /// <summary>
        /// 夏普打印机
        /// </summary>
        public static readonly string PrinterModelSharp = "Sharp";

        /// <summary>
        /// 东芝打印机（2.0）
        /// </summary>
        public static readonly string PrinterModelToshibaEb2 = "TOSHIBA(eBridge 2)";

        /// <summary>
        /// 东芝打印机（3.0）
        /// </summary>
        public static readonly string PrinterModelToshibaEb3 = "TOSHIBA(eBridge 3)";

        /// <summary>
        /// 京瓷打印机
        /// </summary>
        public static readonly string PrinterModelKyocera = "Kyocera";

        /// <summary>
        /// Konica Minolta
        /// </summary>
        public static readonly string PrinterModelKonicaMinolta = "KonicaMinolta";
        
        /// <summary>
        /// Ricoh
        /// </summary>
        public static readonly string PrinterModelRicoh = "Ricoh";

        #endregion 打印机型号

        /// <summary>
        /// RSA 公钥
        /// </summary>
        public static readonly string PublicKey = "TP5nWU1RjsAU27h4lt+vzHR8AMLJnk/1GXUwyBh6p6Uftp3tnMSVlJ+mYyNRCr8rOyzFUJUQKpqMpBPuyLEgxd+Icmz1wygFHqLDBNwICHAJiW2wB/Egc3c=";

        /// <summary>
        /// 卡正反面
        /// </summary>
        public static readonly string SettingCardOpposite = "CARD_OPPOSITE";

        /// <summary>
        /// 卡刷新间隔时间
        /// </summary>
        public static readonly string SettingCardRefresh = "CardRefresh";

        /// <summary>
        /// 原卡无效时间
        /// </summary>
        public static readonly string SettingOriginalCardRefresh = "OriginalCardRefresh";

        /// <summary>
        /// 详细记录标示
        /// </summary>
        public static readonly string SettingDetailRecord = "UseDetailRecord";

        /// <summary>
        /// 详细计量标示
        /// </summary>
        public static readonly string SettingDetailCharging = "UseDetailCharging";

        /// <summary>
        /// 挂起作业自动清除时间
        /// </summary>
        public static readonly string SettingPauseJobOverTime = "FollowMeTimeOut";

        /// <summary>
        /// 作业码计时标示
        /// </summary>
        public static readonly string SettingJobidCounted = "JobIDCounted";

        /// <summary>
        /// 启用agent标示
        /// </summary>
        public static readonly string SettingEnableAgent = "EnableAgent";

        /// <summary>
        /// 启用成本中心标示
        /// </summary>
        public static readonly string SettingEnableCostCenter = "EnableCostCenter";

        /// <summary>
        /// 启用客户端标示
        /// </summary>
        public static readonly string SettingEnableClient = "EnableClient";

        /// <summary>
        /// 启用客户端Reminder
        /// </summary>
        public static readonly string SettingEnableClientReminder = "EnableClientReminder";
        
        /// <summary>
        /// 启用通用驱动审核
        /// </summary>
        public static readonly string SettingEnableUniversalDriverUserAudit = "EnableUniversalDriverUserAudit";

        /// <summary>
        /// 启用项目
        /// </summary>
        public static readonly string SettingEnableProject = "EnableProject";

        /// <summary>
        /// 启用补打印标示
        /// </summary>
        public static readonly string SettingEnableRePrint = "EnableRePrint";

        /// <summary>
        /// 仅对项目计费
        /// </summary>
        public static readonly string SettingEnableChargeOnlyOnProject = "EnableChargeOnlyOnProject";

        /// <summary>
        /// 货币符号
        /// </summary>
        public static readonly string SettingCurrencySymbols = "CurrencySymbols";
        
        /// <summary>
        /// 启用域验证标示
        /// </summary>
        public static readonly string SettingDomainAuth = "DomainAuth";

        /// <summary>
        /// 启用系统认证标示
        /// </summary>
        public static readonly string SettingSystemAuth = "SystemAuth";

        /// <summary>
        /// 设定域名
        /// </summary>
        public static readonly string SettingDomain = "Domain";

        /// <summary>
        /// 设定客户代码
        /// </summary>
        public static readonly string SettingCustomerCode = "CustomerCode";

        /// <summary>
        /// 设定OpenLdap地址
        /// </summary>
        public static readonly string SettingOpenLdapAddress = "OpenLdap";

        /// <summary>
        /// 计费外接读卡器端口
        /// </summary>
        public static readonly string SettingCardReaderForCharge = "CardReaderForCharge";

        /// <summary>
        /// 报表是否全名
        /// </summary>
        public static readonly string SettingReportIsFullName = "ReportIsFullName";

        /// <summary>
        /// 外接读卡器端口
        /// </summary>
        public static readonly string SettingCardReaderPort = "CardReaderPort";

        /// <summary>
        /// SYS记录名
        /// </summary>
        public static readonly string SettingSys = "SYS";

        /// <summary>
        /// 用户注册方式
        /// </summary>
        public static readonly string SettingRegType = "RegType";

        /// <summary>
        /// 警告邮件
        /// </summary>
        public static readonly string SettingNotifyMail = "NOTIFY";

        /// <summary>
        /// 启用多归属
        /// </summary>
        public static readonly string SettingMultipleGroup = "MultipleGroup";

        /// <summary>
        /// 启用SSL
        /// </summary>
        public static readonly string SettingEnableSsl = "EnableSsl";

        /// <summary>
        /// 是否根据MFP认证输出帐号
        /// </summary>
        public static readonly string SettingUserNameBaseOnMFP = "UserNameBaseOnMFP";

        /// <summary>
        /// 输出帐号置换
        /// </summary>
        public static readonly string SettingCardExchange = "CardExchange";

        /// <summary>
        /// 设置报表是否需要合计
        /// </summary>
        public static readonly string SettingReportSummary = "ReportSummary";

        /// <summary>
        /// 启用查看内容标示
        /// </summary>
        public static readonly string SettingEnableViewContent = "EnableViewContent";

        /// <summary>
        /// 启用缩略内容标示
        /// </summary>
        public static readonly string SettingEnableThumbnailContent = "EnableThumbnailContent";

        /// <summary>
        /// 主服务器IP名
        /// </summary>
        public static readonly string SettingMasterServerPrimaryIp = "MasterServerPrimaryIp";

        /// <summary>
        /// 从属服务器IP名
        /// </summary>
        public static readonly string SettingMasterServerSecondaryIp = "MasterServerSecondaryIp";

        /// <summary>
        /// 启用HA标示
        /// </summary>
        public static readonly string SettingEnableHA = "EnableHighAvailability";

        /// <summary>
        /// Sharp OSA Url
        /// </summary>
        public static readonly string SettingSharpOsaUrl = "SharpOsaUrl";

        /// <summary>
        /// Get Shared Folder
        /// </summary>
        public static readonly string SettingFTPServer = "FTPSettings";


        /// <summary>
        /// 接口设置 -- 开启自动
        /// </summary>
        public static readonly string Impt_AutoSyncOn = "Impt_AutoSyncOn";

        /// <summary>
        /// 接口设置 -- 自动模式 0为按时间定期执行，1为指定日期
        /// </summary>
        public static readonly string Impt_AutoSyncMode = "Impt_AutoSyncMode";

        /// <summary>
        /// 自动同步设置周期
        /// </summary>
        public static readonly int[] ImptPeriod = new int[] { 0, 1, 2, 3, 4 };

        /// <summary>
        /// 导入周期
        /// </summary>
        public static readonly string Impt_PeriodSet = "Impt_PeriodSet";

        /// <summary>
        /// 自动同步时间
        /// </summary>
        public static readonly string AutoSyncTime = "Impt_AutoSyncTime";

        /// <summary>
        /// 导入选择的表格列名数组（表名及UserName,FullName,GroupName,CardID,Email,MfpID各字段的列索引）
        /// </summary>
        public static readonly string[] ImptTableCol = new string[] { "TableName", "UserNameCol", "FullNameCol", "GroupNameCol", "CardIdCol", "EmailCol", "MfpIdCol" };

        /// <summary>
        /// 导入模式字符串值
        /// </summary>
        public static readonly string Impt_Mode = "Impt_Mode";

        /// <summary>
        /// 导入卡号的属性名称，选择AD导入卡号时生效，用来控制获取AD中什么字段作为卡号
        /// </summary>
        public static readonly string Impt_PropNameOfCardID = "Impt_PropNameOfCardID";

        /// <summary>
        /// 导入员工ID的属性名称
        /// </summary>
        public static readonly string Impt_PropNameOfEmployeeID = "Impt_PropNameOfEmployeeID";

        /// <summary>
        /// 导入属于的岗位的属性名称
        /// </summary>
        public static readonly string Impt_PropNameOfDepartment = "Impt_PropNameOfDepartment";

        /// <summary>
        /// 导入AD域服务器验证模式（简单或密码）
        /// </summary>
        public static readonly string Imp_AuthMode = "Imp_AuthMode";

        /// <summary>
        /// 导入是否更新已存在的用户（如果已经存在，则更新已存在用户的其他属性）
        /// </summary>
        public static readonly string Imp_UpdateExistsUser = "Imp_UpdateExistsUser";

        /// <summary>
        /// 创建从表AD域列名（用于创建从表AD域字段配置）
        /// </summary>
        public static readonly string[] ImptCardIDFromOuterTableCol = new string[] { "Impt_OuterDB_TableName", "Impt_OuterDB_EmployeeIdCol", "Impt_OuterDB_CardIdCol" };

        /// <summary>
        /// 是否导入子域数据
        /// </summary>
        public static readonly string Imp_ImportSubdomainData = "Imp_ImportSubdomainData";

        /// <summary>
        /// 导入子域名
        /// </summary>
        public static readonly string Imp_ImportSubdomainNames = "Imp_ImportSubdomainNames";

        /// <summary>
        /// 导入子域用户名
        /// </summary>
        public static readonly string Imp_ImportSubdomainUsername = "Imp_ImportSubdomainUsername";

        /// <summary>
        /// 导入子域用户密码
        /// </summary>
        public static readonly string Imp_ImportSubdomainUserpwd = "Imp_ImportSubdomainUserpwd";

        /// <summary>
        /// 从外部数据库导入
        /// </summary>
        public static readonly string[] ImptOuterDbInfo = new string[] { "Impt_OuterDB_ServerName", "Impt_OuterDB_UserName", "Impt_OuterDB_Password", "Impt_OuterDB_Database", "Impt_OuterDB_Port", "Impt_OuterDB_WindowAuth", "Impt_OuterDB_AccessFilePath" };

        /// <summary>
        /// 导入模式（0表示从当前组织，1为从当前机构和下级，2为从NT域全体，3为从数据库导入，4为从文件导入）
        /// </summary>
        public static readonly string[] ImptMode = new string[] { "OuMode", "NtGroupMode", "MixMode", "DbMode", "FileMode" };

        /// <summary>
        /// 导入时导入数据库类型（Access、SqlServer、MySql）
        /// </summary>
        public static readonly string[] ImptDbType = new string[] { "Access", "SqlServer", "MySql" };

        /// <summary>
        /// 数据库导入数据所需信息
        /// </summary>
        public static readonly string[] ImptDbInfo = new string[] { "ServerName", "UserName", "Password", "Database", "Port", "WindowAuth", "AccessFilePath" };

        /// <summary>
        /// 导入中，异常用户信息的Key（在Settings中是否需要通知管理员、发生异常时是选择哪种模式进行导入Access、文本文件、邮件)
        /// </summary>
        public static readonly string[] ImptHasException = new string[] { "Impt_HasException", "Impt_ExceptionMode", "Impt_ExceptionKeyword" };

        /// <summary>
        /// Namespace of the web service. It must match the service's namespace text exactly, or
        /// message elements will not be recognised.
        /// </summary>
        public static readonly string NameSpace = "http://kyoceramita.co.jp/services/ws/NewEraService";

        public static readonly string EndPoint = "http://{0}:8080/services/ws/NewEraService";

        /// <summary>
        /// XPS 驱动类型
        /// </summary>
        public static readonly string XPSDriverType = "XPS";

        /// <summary>
        /// 传输并删除作业状态
        /// </summary>
        public static readonly string TransferAndDelete = "TransferAndDelete";

        /// <summary>
        /// Suffix added to backup file names. Changing it stops existing backups from being matched
        /// by this suffix.
        /// </summary>
        public static readonly string BackFileSuffix = ".gzip";

        /// <summary>
        /// Key name used to look up this setting. It must equal the stored key text.
        /// </summary>
        public static readonly string TopAccessEWBMainPage = "TopAccessEWBMainPage";

        /// <summary>
        /// 柯尼卡美能达 认证端口
        /// </summary>
        public static readonly string KonicaMinoltaAuthPort = "KonicaMinoltaAuthPort";

        /// <summary>
        /// 柯尼卡美能达 扫描端口
        /// </summary>
        public static readonly string KonicaMinoltaScanPort = "KonicaMinoltaScanPort";

        /// <summary>
        /// 柯尼卡美能达 PullPrint端口
        /// </summary>
        public static readonly string KonicaMinoltaPullPrintPort = "KonicaMinoltaPullPrintPort";

        /// <summary>
        /// 柯尼卡美能达 JobManagement 端口
        /// </summary>
        public static readonly string KonicaMiniltaJobManagementPort = "KonicaMiniltaJobManagementPort";
    }
}
