namespace PrintControl.Common
{
    using System;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Runtime.Serialization.Json;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Serialization;
    using log4net;
    using Microsoft.Win32;
    using PrintControl.Common.DataStructure;

    /// <summary>
    /// 工具类: paths and settings of this installation, serialisers, host look-ups, the
    /// registration component and the values derived for a print log row.
    /// </summary>
    public static class Utility
    {
        private static readonly ILog log = LogManager.GetLogger("DataServerLog");

        /// <summary>
        /// ProgID of the registration component
        /// </summary>
        private const string RegProgId = "VelmeLia.Reg";

        #region 路径与设置

        /// <summary>
        /// Path of the system INI file (appSetting SysConfigPath; a relative path is taken from
        /// the application's base directory)
        /// </summary>
        /// <param name="configFolder">the folder of the INI file</param>
        /// <returns>full path of the INI file</returns>
        public static string GetSysConfigPath(out string configFolder)
        {
            string path = GetAppSettingPath("SysConfigPath");
            configFolder = string.IsNullOrEmpty(path) ? string.Empty : Path.GetDirectoryName(path);
            return path;
        }

        /// <summary>
        /// Install root of the program (appSetting InstallPath; a relative path is taken from the
        /// application's base directory)
        /// </summary>
        public static string GetInstallPath()
        {
            return GetAppSettingPath("InstallPath");
        }

        /// <summary>
        /// Root folder of the stored job content (IMG/...), "content" under the install root
        /// </summary>
        public static string GetContentPath()
        {
            return Path.Combine(GetInstallPath(), "content");
        }

        /// <summary>
        /// Name (and namespace) of the ADO provider assembly for the DBType of the system INI
        /// file: 1000 Access, 2000 SQL Server, 4000 MySQL
        /// </summary>
        public static string GetDalPath()
        {
            switch (ReadSysConfig("Database", "DBType"))
            {
                case "1000":
                    return "PrintControl.AccessDAL";
                case "2000":
                    return "PrintControl.SQLServerDAL";
                case "4000":
                    return "PrintControl.MySqlDAL";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Port of this web site, [Sys] CassiniPort of the system INI file; 0 when not set
        /// </summary>
        public static int GetCassiniPort()
        {
            return ReadSysPort("CassiniPort", 0);
        }

        /// <summary>
        /// Port of the print server's LPD/file service, [Sys] LPDServerPort; 0 when not set
        /// </summary>
        public static int GetLPDServerPort()
        {
            return ReadSysPort("LPDServerPort", 0);
        }

        /// <summary>
        /// Port of the master print server's HTTP service, [Sys] HttpServerPort;
        /// Constant.PortHttpService when not set
        /// </summary>
        public static int GetHttpServerPort()
        {
            return ReadSysPort("HttpServerPort", Constant.PortHttpService);
        }

        /// <summary>
        /// Port of the data server, [Sys] DataServerPort; 0 when not set
        /// </summary>
        public static int GetDataServerPort()
        {
            return ReadSysPort("DataServerPort", 0);
        }

        /// <summary>
        /// Host of the master print server, [Sys] MasterServer of the system INI file
        /// </summary>
        public static string GetMasterServer()
        {
            return ReadSysConfig("Sys", "MasterServer");
        }

        /// <summary>
        /// Product name shown in mails, [Sys] ProductName; "PrintControl" when not set
        /// </summary>
        public static string GetProductName()
        {
            string name = ReadSysConfig("Sys", "ProductName");
            return string.IsNullOrEmpty(name) ? "PrintControl" : name;
        }

        /// <summary>
        /// 当前服务器是东芝打印机服务器 (same registry key as WebUtility.IsToshibaMFP)
        /// </summary>
        public static bool EnableToshiba()
        {
            RegistryKey keyTos = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VelmeLia_MFP_TOSHIBA", false);
            return keyTos != null;
        }

        #endregion

        #region 序列化

        /// <summary>
        /// JSON text of an object (DataContractJsonSerializer)
        /// </summary>
        public static string GetSerializerJson<T>(T obj)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, obj);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Object read from JSON text (DataContractJsonSerializer)
        /// </summary>
        public static T DeSerializerFromJson<T>(string json)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// XML text of an object (XmlSerializer, UTF-8)
        /// </summary>
        public static string GetSerializerXml(object obj)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    serializer.Serialize(writer, obj);
                }

                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Object read from XML text (XmlSerializer)
        /// </summary>
        public static T DeSerializerFromXml<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        #endregion

        #region 注册

        /// <summary>
        /// The licence held by a registration code, read through the registration component.
        /// An empty code, or a component that cannot be reached, gives a RegInfo with nothing
        /// set; a code whose text is not a licence gives null.
        /// </summary>
        public static RegInfo GetRegInfo(string regCode)
        {
            if (string.IsNullOrEmpty(regCode))
            {
                return new RegInfo();
            }

            string text;
            try
            {
                text = Convert.ToString(InvokeReg("Decrypt", regCode));
            }
            catch (Exception ex)
            {
                log.Error("GetRegInfo Error", ex);
                return new RegInfo();
            }

            try
            {
                return DeSerializerFromXml<RegInfo>(text);
            }
            catch (Exception ex)
            {
                log.Error("GetRegInfo Error", ex);
                return null;
            }
        }

        /// <summary>
        /// Appends the registration code the registration component holds. Throws when the
        /// component cannot be reached.
        /// </summary>
        public static void GetRegCode(ref StringBuilder regCode)
        {
            regCode.Append(Convert.ToString(InvokeReg("RegCode")));
        }

        /// <summary>
        /// "0" when the machine code is the one the registration component gives for this
        /// machine, "1" when it is not, null when the component cannot be reached
        /// </summary>
        public static string CheckMachineCode(string machineCode)
        {
            try
            {
                string current = Convert.ToString(InvokeReg("MachineCode"));
                return current == machineCode ? "0" : "1";
            }
            catch (Exception ex)
            {
                log.Error("CheckMachineCode Error", ex);
                return null;
            }
        }

        /// <summary>
        /// Reads a property of the registration component (as WebUtility does)
        /// </summary>
        private static object InvokeReg(string name, params object[] args)
        {
            Type classType = Type.GetTypeFromProgID(RegProgId, true);
            object di = Activator.CreateInstance(classType);
            return classType.InvokeMember(name, BindingFlags.GetProperty, null, di, args.Length == 0 ? null : args);
        }

        #endregion

        #region 网络

        /// <summary>
        /// IPv4 address of a host; empty when it cannot be resolved
        /// </summary>
        public static string GetIPbyHostName(string hostName)
        {
            try
            {
                IPAddress address = Dns.GetHostAddresses(hostName).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                return address == null ? string.Empty : address.ToString();
            }
            catch (Exception ex)
            {
                log.Error("GetIPbyHostName Error: " + hostName, ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Host name of an IP address; the address itself when it has none
        /// </summary>
        public static string GetHostNameByIp(string ip)
        {
            try
            {
                return Dns.GetHostEntry(ip).HostName;
            }
            catch (Exception)
            {
                return ip;
            }
        }

        /// <summary>
        /// True for a dotted IPv4 address such as 192.168.0.10
        /// </summary>
        public static bool IsIpAddress(string text)
        {
            IPAddress address;
            return !string.IsNullOrEmpty(text)
                && Regex.IsMatch(text.Trim(), @"^\d{1,3}(\.\d{1,3}){3}$")
                && IPAddress.TryParse(text.Trim(), out address);
        }

        /// <summary>
        /// MAC address of an IP address: a local interface, else the ARP table; empty when
        /// unknown
        /// </summary>
        public static string GetMacByIp(string ip)
        {
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.GetIPProperties().UnicastAddresses.Any(a => a.Address.ToString() == ip))
                    {
                        return FormatMac(nic.GetPhysicalAddress().GetAddressBytes());
                    }
                }

                if (File.Exists("/proc/net/arp"))
                {
                    foreach (string line in File.ReadAllLines("/proc/net/arp").Skip(1))
                    {
                        string[] cols = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (cols.Length > 3 && cols[0] == ip)
                        {
                            return cols[3].Replace(':', '-').ToUpper();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("GetMacByIp Error: " + ip, ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Domain of this computer; empty when it has none
        /// </summary>
        public static string GetComputerDomainName()
        {
            try
            {
                return IPGlobalProperties.GetIPGlobalProperties().DomainName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #endregion

        #region 转换

        /// <summary>
        /// MD5 of a text (UTF-8) as 32 hex digits
        /// </summary>
        public static string GetMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder builder = new StringBuilder();
                foreach (byte b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }

                return builder.ToString();
            }
        }

        /// <summary>
        /// Text of a base64 value (UTF-8)
        /// </summary>
        public static string DecodeBase64(string value)
        {
            return string.IsNullOrEmpty(value) ? value : Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }

        /// <summary>
        /// Turns a decimal card number into 8 hex digits, in place; a value that is not a number
        /// stays as it is
        /// </summary>
        public static void DecimalToHex8(ref string cardId)
        {
            long number;
            if (long.TryParse(cardId, out number))
            {
                cardId = number.ToString("X8");
            }
        }

        /// <summary>
        /// Suffix of a document name without the dot ("docx" for "report.docx"); empty when it
        /// has none
        /// </summary>
        public static string GetFileType(string documentName)
        {
            if (string.IsNullOrEmpty(documentName))
            {
                return string.Empty;
            }

            int index = documentName.LastIndexOf('.');
            return index < 0 ? string.Empty : documentName.Substring(index + 1).Trim();
        }

        /// <summary>
        /// Quarter (1 .. 4) of a month (1 .. 12)
        /// </summary>
        public static int Quarter(int month)
        {
            return (month + 2) / 3;
        }

        /// <summary>
        /// Week of the year: week 1 begins on 1 January and each later week on a Sunday
        /// </summary>
        public static int WeekOfYear(DateTime date)
        {
            return new GregorianCalendar().GetWeekOfYear(date, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
        }

        /// <summary>
        /// Number of a weekday: Sunday 0, Monday 1 .. Saturday 6 (TimeAnalysis names the stored values so)
        /// </summary>
        public static int WeekDay(DayOfWeek dayOfWeek)
        {
            return (int)dayOfWeek;
        }

        /// <summary>
        /// Flag text of a YesNoInherit: "Y", "N", or "A" (inherit from the group)
        /// </summary>
        public static string YesNoInheritToString(YesNoInherit value)
        {
            switch (value)
            {
                case YesNoInherit.Yes:
                    return "Y";
                case YesNoInherit.No:
                    return "N";
                default:
                    return "A";
            }
        }

        /// <summary>
        /// Key selector reading the named property, for sorting a list by a grid column
        /// </summary>
        public static Func<TEntity, TKey> DynamicLambda<TEntity, TKey>(string propertyName)
        {
            ParameterExpression parameter = Expression.Parameter(typeof(TEntity), "p");
            Expression body = Expression.Property(parameter, propertyName);
            if (body.Type != typeof(TKey))
            {
                body = Expression.Convert(body, typeof(TKey));
            }

            return Expression.Lambda<Func<TEntity, TKey>>(body, parameter).Compile();
        }

        #endregion

        #region 私有方法

        private static string GetAppSettingPath(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value));
        }

        private static string ReadSysConfig(string section, string key)
        {
            string folder;
            return IniHelper.IniReadValue(GetSysConfigPath(out folder), section, key);
        }

        private static int ReadSysPort(string key, int defaultPort)
        {
            int port;
            return int.TryParse(ReadSysConfig("Sys", key), out port) ? port : defaultPort;
        }

        private static string FormatMac(byte[] bytes)
        {
            return string.Join("-", bytes.Select(b => b.ToString("X2")).ToArray());
        }

        #endregion
    }
}
