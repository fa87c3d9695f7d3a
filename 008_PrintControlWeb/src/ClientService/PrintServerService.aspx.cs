/*
 * Handles requests that print clients post to this page. Page_Load reads the whole request body as
 * UTF-8 and passes it to GetClientData, which deserializes it as JSON into ClientData. The key in
 * VelmeLia.Validate must pass ValidateKey before anything else happens, and a failed check replies
 * "Validate Error". VelmeLia.RequestType then chooses the reply: "OK" for a speed test, the
 * configured client version, or the upgrade package file. Any other request type gets an empty
 * response.
 */
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using PrintControl.BO;
using PrintControl.Entity;
using PrintControl.Web.Common;
using log4net;
using System;
using System.Collections.Generic;
using System.Configuration;

namespace PrintControl.Web.ClientService
{
    public class PrintServerService : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// These request type values are matched against VelmeLia.RequestType with ==, which is an
        /// ordinal, case-sensitive string comparison.
        /// </summary>
        private static readonly string RequestTypeTestSpeed = "TestSpeed";
        private static readonly string RequestTypePrintLogs = "PrintLogs";
        private static readonly string RequestTypeVersion = "Version";
        private static readonly string RequestTypeUpgrage = "Upgrade";
        private static readonly string RequestTypeCheckJob = "CheckJob";
        protected void Page_Load(object sender, EventArgs e)
        {
            Stream sIn = Request.InputStream;
            StreamReader sRead = new StreamReader(sIn, Encoding.UTF8);
            GetClientData(sRead.ReadToEnd());

        }

        /// <summary>
        /// The key is a three-digit length prefix followed by a number that must equal prefix*3+13.
        /// For example, "005028" gives 5*3+13 = 28, so it passes. Any parse failure counts as a
        /// failed check, including a null key or one shorter than three characters.
        /// </summary>
        private bool ValidateKey(string val)
        {
            try
            {
                int len = int.Parse(val.Substring(0, 3));//头部加密字符串长度
                int compareVal = int.Parse(val.Remove(0, 3));
                if ((len * 3 + 13) == compareVal)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void GetClientData(string requestData)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(ClientData));
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(requestData));
            ClientData _clientData;
            try
            {
                // On malformed JSON the error is logged and the method returns without writing a
                // body.
                _clientData = (ClientData)serializer.ReadObject(ms);
            }
            catch (Exception ex)
            {

                log.Error("DataContractJsonSerializer ReadObject Error.", ex);
                return;
            }

            //Validate 
            if (ValidateKey(_clientData.VelmeLia.Validate))
            {
                //only no error will go next step
            }
            else
            {
                log.Error(string.Format("User Validate Failed:key={0}", _clientData.VelmeLia.Validate));
                Response.Write("Validate Error");
                Response.End();
                return;
            }

            if (_clientData.VelmeLia.RequestType == RequestTypeTestSpeed)
            {
                Response.Write("OK");
                Response.End();
                return;
            }
            if (_clientData.VelmeLia.RequestType == RequestTypeVersion)
            {
                // Falls back to "1.0" when the ClientVersion app setting is missing or empty.
                string _version = System.Configuration.ConfigurationManager.AppSettings["ClientVersion"];
                Response.Write((!string.IsNullOrEmpty(_version)) ? _version : "1.0");
                Response.End();
                return;
            }
            if (_clientData.VelmeLia.RequestType == RequestTypeUpgrage)
            {
                // When the package file is absent, the response ends with an empty body.
                if (System.IO.File.Exists(this.Server.MapPath("~/Upgrade/Pack.up")))
                {
                    Response.WriteFile(this.Server.MapPath("~/Upgrade/Pack.up"));
                    Response.End();
                }
                else
                {
                    Response.End();
                }

            }

            // Any request type not handled above ends here with an empty response.
            Response.End();
        }
    }
}
