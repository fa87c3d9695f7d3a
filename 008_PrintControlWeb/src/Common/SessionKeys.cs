namespace PrintControl.Web.Common
{
    using System.Web.SessionState;

    /// <summary>
    /// Session中的Key，避免Key重名和不一致
    /// </summary>
    public class SessionKeys
    {
        /// <summary>
        /// These strings are the real keys stored in session state and cookies, so changing a value
        /// orphans entries saved under the old text. The constant names can be renamed freely.
        /// </summary>
        public const string LoginUser = "LoginUser";
        public const string IsSysAdmin = "IsSysAdmin";

        /// <summary>
        /// 标识用户是否有权限
        /// </summary>
        public const string RightsInfo = "RightsInfo";

        /// <summary>
        /// 标识用户是否使用域账户登录
        /// </summary>
        public const string LoginByDomainAccount = "LoginByDomainAccount";

        public const string Language = "Language";

        /// <summary>
        /// Cookie存放名
        /// </summary>
        public const string CookieName = "Avalon";   
        
        /// <summary>
        /// 用于产品使用的信息。
        /// </summary>
        public const string ProductInfo = "ProductInfo";

        /// <summary>
        /// ContentExport参数存放
        /// </summary>
        public const string ContentExportParam = "ContentExportParam";

        /// <summary>
        /// ThumbnailExport参数存放
        /// </summary>
        public const string ThumbnailExportParam = "ThumbnailExportParam";

        /// <summary>
        /// Avalon客户端记住的登陆名称
        /// </summary>
        public const string AvalonLoginUserNameCookie = "AvalonLoginUserCookie";

        /// <summary>
        /// 标识是否记住登录用户的用户名及密码
        /// </summary>
        public const string IsRememberName = "IsRememberName";

        /// <summary>
        /// 1.使用默认Internet Infomation Server，不使用域账户认证；
        /// 2.使用默认Internet Infomation Server，使用域账户认证；
        /// 3.使用自带Http服务器，不使用域账户认证；
        /// 4.使用自带Http服务器，使用域账户认证。
        /// </summary>
        public const string Authentication = "Athentication";
    }
}
