namespace PrintControl.Web.Common
{
    /// <summary>
    /// Characters a user or agent name may not contain (UserAdd and UserEntrance/Agents refuse
    /// them with Msg_Warning_TextFormatWrong).
    /// </summary>
    public static class ConfigurationUtility
    {
        /// <summary>
        /// The back slash, which separates a domain from a user name.
        /// </summary>
        public const string SpecialCharacterBackSlash = "\\";

        /// <summary>
        /// The forward slash.
        /// </summary>
        public const string SpecialCharacterSlashMark = "/";
    }
}
