// Stands in for the Konica Minolta device SDK (assembly PrintControl.KonicaMinolta), which is not
// in the tree: a plain SOAP 1.1 client of the MFP's management web service. The device is not
// here, so the calls go to whatever answers at the printer's address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using log4net;
using PrintControl.Business;
using PrintControl.Common;

namespace PrintControl.KonicaMinolta
{
    /// <summary>
    /// Talks to one Konica Minolta MFP as its administrator.
    /// </summary>
    public class KMHelper
    {
        private static readonly ILog log = LogManager.GetLogger("DataServerLog");

        private readonly string _printerIp;
        private readonly string _password;

        public KMHelper(string printerIp, string password)
        {
            _printerIp = printerIp;
            _password = password;
        }

        /// <summary>
        /// Logs the card's user on at the MFP whose card reader read it. A failure is logged.
        /// </summary>
        public void LoginKonicaMinoltaByCardReader(string cardReaderUri, string cardId)
        {
            try
            {
                KMCommonHelper.Call(_printerIp, _password, "LoginByCardReader",
                    new Dictionary<string, string> { { "CardReader", cardReaderUri }, { "CardId", cardId } });
                log.Info(string.Format("KonicaMinolta card login done, printer:{0}, card reader:{1}", _printerIp, cardReaderUri));
            }
            catch (Exception ex)
            {
                log.Error(string.Format("KonicaMinolta card login failed, printer:{0}, card reader:{1}", _printerIp, cardReaderUri), ex);
            }
        }

        /// <summary>
        /// Removes this server's applications from the MFP, one result per function.
        /// </summary>
        public List<SetupResultInfo> DeleteApplications()
        {
            var results = new List<SetupResultInfo>();
            foreach (SetupFunction function in Enum.GetValues(typeof(SetupFunction)))
            {
                results.Add(Setup(function, "DeleteApplication", new Dictionary<string, string> { { "Function", function.ToString() } }));
            }
            return results;
        }

        /// <summary>
        /// Registers this server's applications on the MFP, each pointing at the port set for it
        /// (OptionBLL.GetKonicaMinoltaPort); a function with no port fails.
        /// </summary>
        public List<SetupResultInfo> SetApplications()
        {
            string serverIp = OptionBLL.GetMasterServerPrimaryIp();
            if (string.IsNullOrEmpty(serverIp))
            {
                serverIp = Utility.GetIPbyHostName(Dns.GetHostName());
            }
            var ports = new Dictionary<SetupFunction, string>
            {
                { SetupFunction.Authentication, Constant.KonicaMinoltaAuthPort },
                { SetupFunction.Scan, Constant.KonicaMinoltaScanPort },
                { SetupFunction.PullPrint, Constant.KonicaMinoltaPullPrintPort },
                { SetupFunction.JobManagement, Constant.KonicaMiniltaJobManagementPort }
            };
            var results = new List<SetupResultInfo>();
            foreach (var item in ports)
            {
                string port = OptionBLL.GetKonicaMinoltaPort(item.Value);
                if (string.IsNullOrEmpty(port))
                {
                    results.Add(new SetupResultInfo { FunctionName = item.Key, Result = SetupResult.Failure });
                    continue;
                }
                results.Add(Setup(item.Key, "SetApplication", new Dictionary<string, string>
                {
                    { "Function", item.Key.ToString() },
                    { "Url", string.Format("http://{0}:{1}/", serverIp, port) }
                }));
            }
            return results;
        }

        private SetupResultInfo Setup(SetupFunction function, string operation, Dictionary<string, string> args)
        {
            try
            {
                KMCommonHelper.Call(_printerIp, _password, operation, args);
                return new SetupResultInfo { FunctionName = function, Result = SetupResult.Success };
            }
            catch (Exception ex)
            {
                log.Error(string.Format("KonicaMinolta {0} {1} failed, printer:{2}", operation, function, _printerIp), ex);
                return new SetupResultInfo { FunctionName = function, Result = SetupResult.Failure };
            }
        }
    }

    /// <summary>
    /// Calls on a Konica Minolta MFP that need no KMHelper state.
    /// </summary>
    public static class KMCommonHelper
    {
        /// <summary>
        /// Port of the MFP's management web service.
        /// </summary>
        private const int DevicePort = 50001;

        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        /// The MFP's serial number. Throws when the device does not answer with one.
        /// </summary>
        public static string GetMFPDeviceSerialNumber(string printerIp, string password)
        {
            XmlDocument reply = Call(printerIp, password, "GetDeviceInfo", new Dictionary<string, string>());
            XmlNode node = reply.SelectSingleNode("//*[local-name()='SerialNumber']");
            if (node == null || string.IsNullOrEmpty(node.InnerText))
            {
                throw new InvalidOperationException("The device sent no serial number.");
            }
            return node.InnerText.Trim();
        }

        /// <summary>
        /// Posts one operation with the administrator password and its arguments, and returns the
        /// reply. Throws on a transport error or a SOAP fault.
        /// </summary>
        internal static XmlDocument Call(string printerIp, string password, string operation, Dictionary<string, string> args)
        {
            var request = new XmlDocument();
            XmlElement envelope = request.CreateElement("soap", "Envelope", SoapNs);
            request.AppendChild(envelope);
            XmlElement body = request.CreateElement("soap", "Body", SoapNs);
            envelope.AppendChild(body);
            XmlElement method = request.CreateElement(operation);
            body.AppendChild(method);
            XmlElement pwd = request.CreateElement("Password");
            pwd.InnerText = password ?? string.Empty;
            method.AppendChild(pwd);
            foreach (var arg in args)
            {
                XmlElement element = request.CreateElement(arg.Key);
                element.InnerText = arg.Value ?? string.Empty;
                method.AppendChild(element);
            }

            byte[] data = Encoding.UTF8.GetBytes(request.OuterXml);
            var http = (HttpWebRequest)WebRequest.Create(string.Format("http://{0}:{1}/", printerIp, DevicePort));
            http.Method = "POST";
            http.ContentType = "text/xml; charset=utf-8";
            http.Headers.Add("SOAPAction", "\"" + operation + "\"");
            http.Timeout = 10000;
            http.ContentLength = data.Length;
            using (Stream stream = http.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }

            var reply = new XmlDocument();
            using (WebResponse response = http.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                reply.Load(stream);
            }
            XmlNode fault = reply.SelectSingleNode("//*[local-name()='Fault']");
            if (fault != null)
            {
                throw new InvalidOperationException(fault.InnerText);
            }
            return reply;
        }
    }

    /// <summary>
    /// The applications this server sets up on an MFP, one per port setting.
    /// </summary>
    public enum SetupFunction
    {
        Authentication,
        Scan,
        PullPrint,
        JobManagement
    }

    public enum SetupResult
    {
        Success,
        Failure
    }

    /// <summary>
    /// The outcome of setting up or removing one application.
    /// </summary>
    public class SetupResultInfo
    {
        public SetupFunction FunctionName { get; set; }

        public SetupResult Result { get; set; }
    }
}
