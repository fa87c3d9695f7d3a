using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using log4net;
using PrintControl.Business;

// The customer's ESB calls Service/ImportUserInfo.asmx to push employee records. The server
// interface and the message types were not in the tree: they are written from ImportUserInfo,
// with only the members it uses.
namespace PrintControl.PRISADEX
{
    /// <summary>
    /// The ESB's import binding: one document-literal operation, process, taking the request
    /// element and answering the response element.
    /// </summary>
    [WebServiceBinding(Name = "ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvBinding", Namespace = PRISADEXCommonHelper.Namespace)]
    public interface IESB_ESB_ESB_ImportEmpBasicInfoRouteSrvBinding
    {
        [WebMethod]
        [SoapDocumentMethod("process", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvResponse", Namespace = PRISADEXCommonHelper.Namespace)]
        ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvResponse process(
            [XmlElement("ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvRequest", Namespace = PRISADEXCommonHelper.Namespace)] ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvRequest request);
    }

    /// <summary>
    /// The records to import.
    /// </summary>
    public class ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvRequest
    {
        [XmlArrayItem("ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvInputItem")]
        public ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvInputItem[] ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvInputCollection { get; set; }
    }

    /// <summary>
    /// One employee: the record key, the employee code and the name.
    /// </summary>
    public class ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvInputItem
    {
        public decimal PRI_KEY { get; set; }
        public string C_CODE { get; set; }
        public string C_NAME { get; set; }
    }

    /// <summary>
    /// The outcome: a message, an error level, TRUE/FALSE, and the records imported and failed.
    /// </summary>
    public class ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvResponse
    {
        public string SERVICE_FLAG { get; set; }
        public string SERVICE_MESSAGE { get; set; }
        public string ERROR_LEVEL { get; set; }

        [XmlArrayItem("ResponseItem")]
        public ResponseItem[] ResponseCollection { get; set; }

        [XmlArrayItem("ErrorItem")]
        public ErrorItem[] ErrorCollection { get; set; }
    }

    /// <summary>
    /// A record that was imported.
    /// </summary>
    public class ResponseItem
    {
        public string PRI_KEY { get; set; }
        public string C_CODE { get; set; }
    }

    /// <summary>
    /// A record that failed.
    /// </summary>
    public class ErrorItem
    {
        public string PRI_KEY { get; set; }
        public string C_CODE { get; set; }
    }

    public static class PRISADEXCommonHelper
    {
        /// <summary>
        /// The ESB service's XML namespace, the one ImportUserInfo's WebService attribute names.
        /// </summary>
        public const string Namespace = "http://www.customer.example/ESB_ESB_ESB_ImportEmpBasicInfoRouteSrv/1.0";

        private static readonly ILog log = LogManager.GetLogger("AvalonLog");

        /// <summary>
        /// Adds the employee as a user: the employee code is the user name, the name the full
        /// name, and the new user goes to the temporary group. A user of that name already there
        /// is left as it is and counts as imported. False when the record has no code or the
        /// save fails.
        /// </summary>
        public static bool ImportUser(ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvInputItem item)
        {
            if (item == null || string.IsNullOrEmpty(item.C_CODE))
                return false;
            try
            {
                return UsersBLL.SaveUser(string.Empty, item.C_CODE, item.C_NAME, string.Empty, string.Empty, string.Empty, string.Empty, false, false, string.Empty) > 0;
            }
            catch (Exception ex)
            {
                log.Error("ESB import of user " + item.C_CODE + " failed", ex);
                return false;
            }
        }
    }
}
