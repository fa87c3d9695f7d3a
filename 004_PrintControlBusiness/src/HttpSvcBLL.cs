using System;
using System.Data;
using System.Linq;
using PrintControl.BO;
using log4net;

namespace PrintControl.Business
{
    public class HttpSvcBLL
    {
        /// <summary>
        /// Only the download path writes to this logger. The text requests log nothing.
        /// </summary>
        static readonly ILog log = LogManager.GetLogger("WebLog");
        public static bool DownloadThumbnail(string serverName, string httpPort, string startDate, string endDate, string userList, out byte[] result)
        {
            log.Info("Begin DownloadThumbnail Func");
            // Thumbnail requests carry a date range and a user list rather than a Value.
            HttpMsg httpMsg = new HttpMsg() { MsgType = "AllContent", StartDate = startDate, EndDate = endDate, UserList = userList };
            bool bResult = Download(httpMsg, serverName, httpPort, out result);
            log.Info("End DownloadThumbnail Func");
            return bResult;
        }

        public static bool DownloadFile(string jobId, string serverName, string httpPort, string fileType, int dpi, out byte[] result, string color = "C")
        {
            log.Info("Into DownloadFile Func");
            // The job id travels in Value, and dpi is sent as text in Params. Color defaults to
            // "C" when the caller leaves it out.
            HttpMsg httpMsg = new HttpMsg() { MsgType = fileType, Value = jobId, Params = dpi.ToString(), Color = color };

            return Download(httpMsg, serverName, httpPort, out result);
        }

        /// <summary>
        /// 下载日志文件
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="httpPort"></param>
        /// <param name="date"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool DownloadSysLog(string serverName, string httpPort, string date, out byte[] result)
        {
            // The requested log date is sent as Value, in whatever format the caller supplies.
            HttpMsg httpMsg = new HttpMsg()
                {
                    MsgType = "Log",
                    Value = date
                };
            return Download(httpMsg, serverName, httpPort, out result);
        }


        /// <summary>
        /// get server running status
        /// </summary>
        /// <returns></returns>
        public static bool GetServerStatus(string serverName, string httpPort, out string result)
        {
            HttpMsg httpMsg = new HttpMsg()
            {
                MsgType = "Status",
                Value = ""
            };
            // A false return means the request itself failed, not that the server reported a bad
            // status. The status text is in result.
            return SendRequest(httpMsg, serverName, httpPort,out result);
        }

        /// <summary>
        /// print service run control
        /// </summary>
        /// <param name="ctlStr"></param>
        /// <returns></returns>
        public static bool ServerControl(string serverName, string httpPort,string ctlStr,out string result)
        {

            HttpMsg httpMsg = new HttpMsg()
            {
                MsgType = "Control",
                Value = ctlStr
            };
            return SendRequest(httpMsg, serverName, httpPort,out result);
        }

        /// <summary>
        /// A generic sender: the caller chooses the MsgType code, so any message the server
        /// understands can go through here.
        /// </summary>
        public static bool SendControl(string serverName, string httpPort, string msgType, string value, out string result)
        {
            HttpMsg httpMsg = new HttpMsg()
            {
                MsgType = msgType,
                Value = value
            };
            return SendRequest(httpMsg, serverName, httpPort, out result);
        }

        public static PrinterList GetPrintersByServer(string serverName, string httpPort)
        {
            HttpMsg httpMsg = new HttpMsg()
            {
                MsgType = "PrinterList",
                Value = string.Empty
            };

            string result;
            // Null is returned both when the request fails and when parsing or Base64 decoding
            // throws, so a null result does not say which step failed.
            if (SendRequest(httpMsg, serverName, httpPort, out result))
            {
                try
                {
                    var printerList = Common.Utility.DeSerializerFromJson<PrinterList>(result);
                    // The server sends each printer's text fields Base64-encoded. Only these five
                    // fields are decoded into new PrinterObj instances, and any other property
                    // keeps its default.
                    var list = printerList.Printers.Select(q => new PrinterObj
                    {
                        PrinterName = Common.Utility.DecodeBase64(q.PrinterName),
                        ShareName = Common.Utility.DecodeBase64(q.ShareName),
                        Comment = Common.Utility.DecodeBase64(q.Comment),
                        DriverName = Common.Utility.DecodeBase64(q.DriverName),
                        Location = Common.Utility.DecodeBase64(q.Location)
                    }).ToList();
                    return new PrinterList { Printers = list };
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return null;
        }

        public static bool RePrint(string serverName, string httpPort,string printerName, string imgFileName, string document, string dataType, out string result)
        {
            // Reprint uses its own message type, so it goes through the RePrintMsg overload of
            // SendRequest.
            RePrintMsg httpMsg = new RePrintMsg()
            {
                MsgType = "Reprint",
                PrinterName = printerName,
                ImgFileName = imgFileName,
                Document = document,
                DataType = dataType
            };
            return SendRequest(httpMsg, serverName, httpPort,out result);
        }

        #region private func
        /// <summary>
        /// This overload matches the HttpMsg one except for the message type it serializes.
        /// </summary>
        private static bool SendRequest(RePrintMsg rePrintJob, string serverName, string httpPort, out string result)
        {
            try
            {
                var jsonData = Common.Utility.GetSerializerJson(rePrintJob);

                // An empty or null httpPort uses the default HTTP service port. Any other text is
                // put into the URL as given.
                Common.HttpHelper httpPost = new Common.HttpHelper()
                {
                    HttpUrl =
                        string.Format("http://{0}:{1}/",
                                      serverName,
                                      string.IsNullOrEmpty(httpPort)
                                          ? Common.Constant.PortHttpService.ToString()
                                          : httpPort),
                    Data = jsonData,
                    Method = "POST"
                };
                result = httpPost.Request();
                return true;
            }
            catch (Exception)
            {
               // Any exception, from serialization or from the request, gives an empty result and
               // false.
               result = string.Empty;
               return false;
            }

        }
        /// <summary>
        /// Returns true with the raw reply text whenever the request completes without an
        /// exception. The content of the reply is not checked here.
        /// </summary>
        private static bool SendRequest(HttpMsg httpMsg, string serverName, string httpPort, out string result)
        {
            try
            {
                var jsonData = Common.Utility.GetSerializerJson(httpMsg);

                Common.HttpHelper httpPost = new Common.HttpHelper()
                {
                    HttpUrl =string.Format("http://{0}:{1}/",
                                      serverName,
                                      string.IsNullOrEmpty(httpPort)
                                      ? Common.Constant.PortHttpService.ToString()
                                      : httpPort),
                    Data = jsonData,
                    Method = "POST"
                };
                result = httpPost.Request();
                return true;
            }
            catch(Exception)
            {
                result = string.Empty;
                return false;
            }
         
        }
        /// <summary>
        /// Like SendRequest, but it reads the reply as bytes through HttpHelper.Dowload. On failure
        /// result is an empty array, not null, so callers may read its length without a null check.
        /// </summary>
        private static bool Download(HttpMsg httpMsg, string serverName, string httpPort, out byte[] result)
        {
            log.Info("Into Download Func");
            try
            {
                var jsonData = Common.Utility.GetSerializerJson(httpMsg);
                // The full JSON request is written to the log at Info level.
                log.Info(string.Format("jsonData:{0}", jsonData));
                Common.HttpHelper httpPost = new Common.HttpHelper()
                {
                    HttpUrl =
                        string.Format("http://{0}:{1}/",
                                      serverName,
                                      string.IsNullOrEmpty(httpPort)
                                          ? Common.Constant.PortHttpService.ToString()
                                          : httpPort)
                    ,
                    Data = jsonData,
                    Method = "POST"
                };
                result = httpPost.Dowload();
                log.Info(" Download Func OK");
                return true;
            }
            catch (Exception)
            {
                result = new byte[] { };
                log.Info(" Download Func Exception");
                return false;
            }
           

        }

        /// <summary>
        /// Unlike the helpers above, this uses httpPort exactly as passed, with no default-port
        /// fallback. Serialization and URL building happen before the try, so only the request and
        /// the reply check are guarded.
        /// </summary>
        public static bool TestConnectUService(string serverName, string httpPort)
        {
            var httpMsg = new HttpMsg()
            {
                MsgType = "test_connection",
                Value = string.Empty
            };

            var jsonData = Common.Utility.GetSerializerJson(httpMsg);

            var httpPost = new Common.HttpHelper() { HttpUrl = string.Format("http://{0}:{1}/", serverName, httpPort), Method = "POST", Data = jsonData };

            try
            {
                var s = httpPost.Request();

                // The reply must be exactly the JSON string "Y", quotes included. A bare Y, or any
                // other text, counts as a failed test.
                if (s != "\"Y\"") return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
