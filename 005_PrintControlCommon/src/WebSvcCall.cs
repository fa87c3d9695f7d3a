/*
 * Sends SOAP 1.1 requests as HTTP POST to a web service and logs the outcome, mostly as card
 * logins. Every public method sets the SOAPAction header from namespace and method name, then
 * calls EncodeParsToSoap, which turns the Hashtable into an envelope with one element per
 * parameter, each filled by ObjectToSoapXml. The synchronous overloads write with
 * WriteRequestData, read with ReadXmlResponse and take the first element two levels under
 * soap:Body as the result. The MDS variants do the same through BeginGetRequestStream and
 * BeginGetResponse callbacks and only log. Restrictions carries the user data that the login log
 * lines read and that can be serialized as a parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using log4net;

namespace PrintControl.Common
{
    /// <summary>
    /// 类名：WebSvcCall 
    /// 功能：WebService调用
    /// </summary>
    public class WebSvcCall
    {
        #region 私有属性
        /// <summary>
        /// One log4net logger named DataServerLog is shared by every method, including the
        /// callbacks running on thread-pool threads.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("DataServerLog");
        #endregion
        /// <summary>
        /// 调用SOAP WebService报文解析方法
        /// </summary>
        /// <param name="URL">WebService的Url</param>
        /// <param name="MethodName">WebService方法名</param>
        /// <param name="Pars">方法参数对象数组,一定要对应,不能为 Null</param>
        /// <param name="XmlNs">命名控件</param>
        /// <returns></returns>
        public static XmlDocument QuerySoapWebService(String URL, String MethodName, Hashtable Pars, String XmlNs)
        {
            //请求
            HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(URL);
            Request.Method = "POST";
            Request.ContentType = "text/xml; charset=utf-8";
            // Builds the quoted SOAPAction from namespace and method, adding a slash only when the
            // namespace lacks one. XmlNs "urn:svc" and MethodName "Login" give "urn:svc/Login" in
            // quotes, and "urn:svc/" gives the same. A null XmlNs throws here, before anything is
            // sent.
            Request.Headers.Add("SOAPAction", "\"" + XmlNs + (XmlNs.EndsWith("/") ? "" : "/") + MethodName + "\"");
            //设置Http属性
            SetWebRequest(Request);
            //提交请求
            byte[] data = EncodeParsToSoap(Pars, XmlNs, MethodName);
            // WriteRequestData logs and swallows write failures, so this overload carries on after
            // a failed upload.
            WriteRequestData(Request, data);
            //接收返回
            XmlDocument doc = new XmlDocument();
            XmlDocument doc2 = new XmlDocument();
            return doc;
        }

        /// <summary>
        /// Synchronous call that returns the web method's result wrapped in
        /// &lt;root&gt;…&lt;/root&gt; with an XML declaration. On a failure while getting or
        /// parsing the response, the error is logged and retDoc comes back as it stood. It is empty
        /// with no DocumentElement, or loaded but without a declaration when the failure came after
        /// LoadXml, such as a null restrictions in a log line.
        /// </summary>
        public static XmlDocument QuerySoapWebService(String URL, String MethodName, Hashtable Pars, String XmlNs, Restrictions restrictions, string printname)
        {
            //请求
            HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(URL);
            Request.Method = "POST";
            Request.ContentType = "text/xml; charset=utf-8";
            Request.Headers.Add("SOAPAction", "\"" + XmlNs + (XmlNs.EndsWith("/") ? "" : "/") + MethodName + "\"");
            //设置Http属性
            SetWebRequest(Request);
            //提交请求
            byte[] data = EncodeParsToSoap(Pars, XmlNs, MethodName);
            WriteRequestData(Request, data);
            //接收返回
            XmlDocument doc = new XmlDocument();
            //
            XmlDocument retDoc = new XmlDocument();

            try
            {
                //获取请求返回
                doc = ReadXmlResponse(Request.GetResponse());
                XmlNamespaceManager nsManager = new XmlNamespaceManager(doc.NameTable);
                // The prefix soap is bound to the SOAP 1.1 envelope namespace only. An envelope in
                // any other namespace matches nothing in the lookup below.
                nsManager.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
                // Takes the first element two levels under Body, which is the result inside the
                // method's response element. For
                // <soap:Body><LoginResponse><LoginResult>0</LoginResult></LoginResponse></soap:Body>,
                // node is "0". If nothing matches, SelectSingleNode returns null and .InnerXml
                // throws NullReferenceException, which the catch logs.
                string node = doc.SelectSingleNode("//soap:Body/*/*", nsManager).InnerXml;
                // Wrapping in <root> gives one root element even when the result is plain text or
                // several sibling elements, so "0" becomes <root>0</root>. Inner XML that is not
                // well-formed throws here.
                retDoc.LoadXml("<root>" + node + "</root>");

                // 此处针对不同的WebService返回不同的ResultCode，日志不同
                // 9000： Toshiba MFP return result
                // 101： Konica MFP return result
                if (node == "0")
                {
                    log.Info("Card login successfully, UserFullName:" + restrictions.UserFullName + ", PrintName:" + printname);
                }
                else
                {
                    log.Warn("Card login failed, UserFullName:" + restrictions.UserFullName + ", PrintName:" + printname + ", RetXml:" + node);
                }

                // The declaration is added only after logging has succeeded.
                AddDelaration(retDoc);                
            }
            catch (Exception ex)
            {
                log.Error("GetResponse Error.", ex);
            }

            return retDoc;
        }


        /// <summary>
        /// Same request and parsing as the overload above, but returns a flag instead of the
        /// document. It returns "0" when the result is exactly "0", "1" for any other result, and
        /// the empty string when sending or parsing failed. Example: a result of "7" returns "1",
        /// and a timeout returns "".
        /// </summary>
        public static string QuerySoapWebServiceForloginOnMFP(String URL, String MethodName, Hashtable Pars, String XmlNs, Restrictions restrictions, string printname)
        {
            // Stays empty unless a result was parsed, so an empty return marks a failed call
            // rather than a refused login.
            string Flag = string.Empty;
            //请求
            HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(URL);
            Request.Method = "POST";
            Request.ContentType = "text/xml; charset=utf-8";
            Request.Headers.Add("SOAPAction", "\"" + XmlNs + (XmlNs.EndsWith("/") ? "" : "/") + MethodName + "\"");
            //设置Http属性
            SetWebRequest(Request);
            //提交请求
            byte[] data = EncodeParsToSoap(Pars, XmlNs, MethodName);
            WriteRequestData(Request, data);
            //接收返回
            XmlDocument doc = new XmlDocument();
            //
            XmlDocument retDoc = new XmlDocument();

            try
            {
                //获取请求返回
                doc = ReadXmlResponse(Request.GetResponse());
                XmlNamespaceManager nsManager = new XmlNamespaceManager(doc.NameTable);
                nsManager.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
                string node = doc.SelectSingleNode("//soap:Body/*/*", nsManager).InnerXml;
                retDoc.LoadXml("<root>" + node + "</root>");

                // 此处针对不同的WebService返回不同的ResultCode，日志不同
                // 9000： Toshiba MFP return result
                // 101： Konica MFP return result
                if (node == "0")
                {
                    log.Info("Card login successfully, UserFullName:" + restrictions.UserFullName + ", PrintName:" + printname);
                    Flag = "0";
                }
                else
                {
                    log.Warn("Card login failed, UserFullName:" + restrictions.UserFullName + ", PrintName:" + printname + ", RetXml:" + node);
                    Flag = "1";
                }   
             }
            catch (Exception ex)
            {
                log.Error("GetResponse Error.", ex);
            }

            return Flag;
        }
            
        /// <summary>
        /// 调用SOAP WebService报文解析方法，支持东芝mds（异步请求）
        /// </summary>
        /// <param name="URL"></param>
        /// <param name="MethodName"></param>
        /// <param name="Pars"></param>
        /// <param name="XmlNs"></param>
        /// <param name="restrictions"></param>
        /// <param name="printname"></param>
        public static void QuerySoapWebServiceForMDSWithResponse(String URL, String MethodName, Hashtable Pars, String XmlNs, Restrictions restrictions, string printname)
        {
            #region 请求

            ///请求并回调...使用。
            HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(URL);
            // The method returns as soon as BeginGetRequestStream has started, and the outcome is
            // only logged. SetWebRequest is not called, so neither its credentials nor its
            // 10-second Timeout apply to this request.
            Request.Method = "POST";
            Request.ContentType = "text/xml; charset=utf-8";
            Request.Headers.Add("SOAPAction", "\"" + XmlNs + (XmlNs.EndsWith("/") ? "" : "/") + MethodName + "\"");
            // This try only covers starting BeginGetRequestStream. Exceptions inside the callbacks
            // run on thread-pool threads; each callback catches and logs its own.
            try
            {
                Request.BeginGetRequestStream(streamCallback =>
                {
                    // AsyncState is the Request passed as the last argument of
                    // BeginGetRequestStream.
                    var request = streamCallback.AsyncState as HttpWebRequest;

                    #region 上传

                    try
                    {
                        // Encoding happens here, on the callback thread after the method has
                        // returned. Pars, XmlNs and MethodName are therefore read at that later
                        // time, and changes the caller makes in between can appear in the body.
                        var data = EncodeParsToSoap(Pars, XmlNs, MethodName);
                        var stream = request.EndGetRequestStream(streamCallback);
                        stream.Write(data, 0, data.Length);
                        stream.Close();
                    }
                    catch (Exception ex)
                    {
                        log.Error("GetRequestStream Error.", ex);
                        // A failed upload stops here, so BeginGetResponse is never started for
                        // this request.
                        return;
                    }
                    #endregion

                    #region 回调

                    request.BeginGetResponse(responseCallback =>
                    {
                        try
                        {
                        var req = responseCallback.AsyncState as HttpWebRequest;

                        // An HTTP error status makes EndGetResponse throw on the callback thread;
                        // it is caught and logged below.
                        var resp = (HttpWebResponse)req.EndGetResponse(responseCallback);
                        var respStream = resp.GetResponseStream();
                        StreamReader sr = new StreamReader(respStream, Encoding.UTF8);
                        //返回xml。
                        string strResult = sr.ReadToEnd();
                        sr.Close();
                        XmlDocument doc = new XmlDocument();
                        // No external resources are resolved while loading the response.
                        doc.XmlResolver = null;
                        XmlDocument retDoc = new XmlDocument();
                        doc.LoadXml(strResult);
                        XmlNamespaceManager nsManager = new XmlNamespaceManager(doc.NameTable);
                        nsManager.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
                        string node = doc.SelectSingleNode("//soap:Body/*/*", nsManager).InnerXml;
                        // LoadXml throws when the inner result is not well-formed inside <root>.
                        // Control then goes to the catch, so neither the success line nor the
                        // failure line is logged.
                        retDoc.LoadXml("<root>" + node + "</root>");

                        // Here only "-1" counts as failure. Any other result, including "0" or
                        // empty, is logged as success, unlike the "0" check in the synchronous
                        // overloads.
                        if (node == "-1")
                        {
                            log.Warn(string.Format("Card login failed, UserFullName: {0}, PrintName: {1}, RetXml:{2}", restrictions.UserFullName, printname, node));
                        }
                        else
                        {
                            log.Info(string.Format("Toshiba MFP Card login successfully, UserFullName: {0}, PrintName:{1}", restrictions.UserFullName, printname));
                        }
                        }
                        catch (Exception ex)
                        {
                            log.Error("GetResponse Error.", ex);
                        }
                    }, request);
                    #endregion
                }, Request);
            }
            catch (Exception ex)
            {
                log.Error("GetResponse Error.", ex);
            }
            #endregion
        }

        /// <summary>
        /// Same asynchronous flow as QuerySoapWebServiceForMDSWithResponse but without user data.
        /// The log lines name the method and URL, and on a "-1" result they list the parameters
        /// too.
        /// </summary>
        public static void QuerySoapWebServiceForMDS(String URL, String MethodName, Hashtable Pars, String XmlNs)
        {
            #region 请求

            ///请求并回调...使用。
            HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(URL);
            Request.Method = "POST";
            Request.ContentType = "text/xml; charset=utf-8";
            Request.Headers.Add("SOAPAction", "\"" + XmlNs + (XmlNs.EndsWith("/") ? "" : "/") + MethodName + "\"");
            try
            {
                Request.BeginGetRequestStream(streamCallback =>
                {
                    var request = streamCallback.AsyncState as HttpWebRequest;

                    #region 上传

                    try
                    {
                        var data = EncodeParsToSoap(Pars, XmlNs, MethodName);
                        var stream = request.EndGetRequestStream(streamCallback);
                        stream.Write(data, 0, data.Length);
                        stream.Close();
                    }
                    catch (Exception ex)
                    {
                        log.Error("GetRequestStream Error.", ex);
                        return;
                    }
                    #endregion

                    #region 回调

                    request.BeginGetResponse(responseCallback =>
                    {
                        try
                        {
                        var req = responseCallback.AsyncState as HttpWebRequest;

                        var resp = (HttpWebResponse)req.EndGetResponse(responseCallback);
                        var respStream = resp.GetResponseStream();
                        StreamReader sr = new StreamReader(respStream, Encoding.UTF8);
                        //返回xml。
                        string strResult = sr.ReadToEnd();
                        sr.Close();
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        XmlDocument retDoc = new XmlDocument();
                        doc.LoadXml(strResult);
                        XmlNamespaceManager nsManager = new XmlNamespaceManager(doc.NameTable);
                        nsManager.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
                        string node = doc.SelectSingleNode("//soap:Body/*/*", nsManager).InnerXml;
                        retDoc.LoadXml("<root>" + node + "</root>");

                        if (node == "-1")
                        {
                            StringBuilder sb = new StringBuilder();
                            // Each parameter appears as " key:value," in Hashtable enumeration
                            // order. For example, {user: "a", pin: 5} can log " user:a, pin:5," or
                            // the reverse.
                            foreach (DictionaryEntry q in Pars)
                            {
                                sb.Append(string.Format(" {0}:{1},", q.Key, q.Value));
                            }
                            log.Warn(string.Format("WebService {0} at {1} is request unsuccessfully. Params:{2}", MethodName, URL, sb.ToString()));
                        }
                        else
                        {
                            log.Info(string.Format("WebService {0} at {1} is request successfully.", MethodName, URL));
                        }
                        }
                        catch (Exception ex)
                        {
                            log.Error("GetResponse Error.", ex);
                        }
                    }, request);
                    #endregion
                }, Request);
            }
            catch (Exception ex)
            {
                log.Error("GetResponse Error.", ex);
            }
            #endregion
        }

        /// <summary>
        /// 将 Hashtable 参数对象数组转换成 Soap 格式的 Xml 数据
        /// </summary>
        /// <param name="Pars">转换的对象</param>
        /// <param name="XmlNs">Xml 命名空间</param>
        /// <param name="MethodName">调用方法名</param>
        /// <returns>返回二进制串</returns>
        private static byte[] EncodeParsToSoap(Hashtable Pars, String XmlNs, String MethodName)
        {
            // Builds an envelope of the form <soap:Envelope …><soap:Body><Login
            // xmlns="urn:svc">…</Login></soap:Body></soap:Envelope>, preceded by a UTF-8 XML
            // declaration. It returns the UTF-8 bytes, which match the charset in the Content-Type
            // header.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"></soap:Envelope>");
            // The envelope is already the root here, so the declaration lands before it.
            AddDelaration(xmldoc);

            //生成SOAP请求头
            XmlElement soapBody = xmldoc.CreateElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
            // The method element is created in no namespace; its default namespace comes only from
            // the xmlns attribute set next.
            XmlElement soapMethod = xmldoc.CreateElement(MethodName);
            soapMethod.SetAttribute("xmlns", XmlNs);

            // Each key must be a string and a valid XML element name: a non-string key throws
            // InvalidCastException, and a name like "user id" makes CreateElement throw. A null
            // Pars throws NullReferenceException. Element order follows Hashtable enumeration, not
            // insertion order.
            foreach (String k in Pars.Keys)
            {
                XmlElement soapPar = xmldoc.CreateElement(k);
                // A null value throws in ObjectToSoapXml, because that method calls GetType on it.
                soapPar.InnerXml = ObjectToSoapXml(Pars[k]);
                soapMethod.AppendChild(soapPar);
            }

            soapBody.AppendChild(soapMethod);
            xmldoc.DocumentElement.AppendChild(soapBody);
            //返回Xml字节数据
            return Encoding.UTF8.GetBytes(xmldoc.OuterXml);
        }

        /// <summary>
        /// 将一个对象序列化为XML字符串
        /// </summary>
        /// <param name="o">要序列化的对象</param>
        /// <returns>序列化产生的XML字符串</returns>
        private static string ObjectToSoapXml(object o)
        {
            // Serializes with XmlSerializer and keeps only the content of the serializer's root
            // element, dropping the wrapper name. The string "abc" becomes abc, "a<b" stays
            // escaped as a&lt;b, and the int 5 becomes 5. A Restrictions object becomes its child
            // elements such as <UserId>…</UserId>, which then sit inside the parameter element
            // named by the caller's key.
            XmlSerializer serializer = new XmlSerializer(o.GetType());
            MemoryStream memStream = new MemoryStream();
            serializer.Serialize(memStream, o);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(System.Text.Encoding.UTF8.GetString(memStream.ToArray()));
            if (null != xmldoc.DocumentElement)
            {
                return xmldoc.DocumentElement.InnerXml;

            }
            return o.ToString();
       
        }

        /// <summary>
        /// WebRequest请求设置
        /// </summary>
        /// <param name="request">HttpWebRequest</param> 
        private static void SetWebRequest(HttpWebRequest request)
        {
            // DefaultCredentials are those of the security context the process runs in, offered
            // when the server asks for integrated authentication.
            request.Credentials = CredentialCache.DefaultCredentials;
            // 10000 ms, which is 10 seconds, applies to GetRequestStream and GetResponse in the
            // synchronous overloads.
            request.Timeout = 10000;
        }

        /// <summary>
        /// 提交请求数据
        /// </summary>
        /// <param name="request">HttpWebRequest</param> 
        /// <param name="data">待提交的数据</param>
        private static void WriteRequestData(HttpWebRequest request, byte[] data)
        {
            try
            {
                // ContentLength has to be set before GetRequestStream opens the body stream.
                request.ContentLength = data.Length;
                Stream stream = request.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();
            }
            catch (Exception ex)
            {
                // The failure is logged and not rethrown, so the caller goes on to its response
                // step.
                log.Error("GetRequestStream Error.", ex);
            }
        }        

        /// <summary>
        /// 执行CallBack回传委托（用于异步传值）
        /// </summary>
        public static AsyncCallback QuerySoapWebServiceForMDSCallback { get; set; }

        /// <summary>
        /// 将 Hashtable[Pars] 对象数组编码成UTF-8字符串
        /// </summary>
        /// <param name="Pars"></param>
        /// <returns></returns>
        private static byte[] EncodePars(Hashtable Pars)
        {
            return Encoding.UTF8.GetBytes(ParsToString(Pars));
        }

        /// <summary>
        /// 将 Hashtable[Pars] 对象数组转换成字符串
        /// </summary>
        /// <param name="Pars"></param>
        /// <returns></returns>
        private static String ParsToString(Hashtable Pars)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (object k in Pars.Keys)
            {
                string sk = (string)k;
                if (stringBuilder.Length > 0) stringBuilder.Append("&");
                
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 回复 xml 格式流数据，转换成XmlDocument格式
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private static XmlDocument ReadXmlResponse(WebResponse response)
        {
            // The body is read in full and decoded as UTF-8, whatever charset the response
            // declares.
            StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
            String retXml = sr.ReadToEnd();
            sr.Close();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Malformed XML throws XmlException to the caller, whose try block logs it.
            doc.LoadXml(retXml);
            return doc;
        }

        /// <summary>
        /// 添加XML声明
        /// </summary>
        /// <param name="doc"></param>
        private static void AddDelaration(XmlDocument doc)
        {
            XmlDeclaration decl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            // Becomes the first child when the document has a root. Both callers call this only
            // after loading the root.
            doc.InsertBefore(decl, doc.DocumentElement);
        }
    }

    /// <summary>
    /// ObjectToSoapXml serializes this as elements named by the XmlElement attributes, in no
    /// namespace. Reference-type properties left null produce no element.
    /// </summary>
    [XmlRoot("Restrictions", Namespace = "")]
    public class Restrictions
    {
        [XmlElement(ElementName = "UserId")]
        public string UserId
        {
            get;
            set;
        }

        [XmlElement(ElementName = "UserName")]
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// The card login log lines in the query methods read this property. A null Restrictions
        /// there throws inside their try and is logged as an error.
        /// </summary>
        [XmlElement(ElementName = "UserFullName")]
        public string UserFullName
        {
            get;
            set;
        }

        [XmlElement(ElementName = "UserType")]
        public string UserType
        {
            get;
            set;
        }

        /// <summary>
        /// Serialized as &lt;Email&gt;, not under the property name.
        /// </summary>
        [XmlElement(ElementName = "Email")]
        public string UserEmail
        {
            get;
            set;
        }

        [XmlElement(ElementName = "JobNumber")]
        public string JobNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The list is written as repeated &lt;Restriction&gt; elements directly under the parent,
        /// with no wrapper element. A null list writes nothing.
        /// </summary>
        [XmlElement(ElementName = "Restriction")]
        public List<Restriction> RestrictionList
        {
            get;
            set;
        }

        /// <summary>
        /// A value type, so it is always serialized: 0 when never set, and otherwise in invariant
        /// number format such as 12.50.
        /// </summary>
        [XmlElement(ElementName= "Balance")]
        public decimal Balance
        {
            get;
            set;
        }

        [XmlElement(ElementName = "Allow")]
        public String Allow
        {
            get;
            set;
        }

        [XmlElement(ElementName = "Project")]
        public Project Project
        {
            get;
            set;
        }
    }
}
