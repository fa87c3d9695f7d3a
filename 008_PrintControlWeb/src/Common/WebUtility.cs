/*
 * Static helpers for the web pages that stream files and reports straight into the current HTTP
 * response, read machine-wide settings, and call a registered COM component. The download methods
 * pull bytes from HttpSvcBLL and the export methods build text through ReportExporter or by
 * rendering a control, then share one ending: set the content type and an attachment file name,
 * write the body, and end the response. The registry and option checks are read-only and only
 * report state. The COM helpers, GetPrintContent and GetContentImage log failures through one
 * shared logger and return null, empty, false or 0 instead of throwing.
 */
namespace PrintControl.Web.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.ServiceModel;
    using System.Text;
    using System.Web;
    using Microsoft.Win32;
    using System.Web.UI;
    using AjaxControlToolkit;
    using PrintControl.Business;
    using PrintControl.Common;
    using PrintControl.Common.DataStructure;
    using System.Web.UI.WebControls;
    using log4net;

    /// <summary>
    /// 工具类
    /// </summary>
    public class WebUtility
    {
        /// <summary>
        /// Named log4net logger shared by every method here that catches and logs an exception.
        /// </summary>
        private static ILog log = LogManager.GetLogger("AvalonLog");

        /// <summary>
        /// 读流
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static string Base64Encode(string filePath)
        {
            // Loads the whole file into memory and returns it as one base64 string. ToMIME uses it
            // to embed the image part, so a large image grows the exported document by about a
            // third.
            FileStream fs = File.Open(filePath, FileMode.Open);
            byte[] data = new byte[fs.Length];
            fs.Read(data, 0, data.Length);
            fs.Close();

            return System.Convert.ToBase64String(data);
        }

        /// <summary>
        /// 下载缩略图
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="httpPort"></param>
        public static bool DownloadThumbnail(string serverName, string httpPort, string startDate, string endDate, string userList)
        {
            byte[] stream;
            // Only a true result with a non-empty byte array produces a download. A failed fetch
            // and an empty payload both return false, and nothing is written to the response.
            if (HttpSvcBLL.DownloadThumbnail(serverName, httpPort, startDate, endDate, userList, out stream))
            {
                if (stream.Length == 0)
                    return false;

                // 向用户输出并下载文件
                HttpContext.Current.Response.ContentType = "application/octet-stream";
                // The zip name joins server and range with dashes, so server "srv", start "a" and
                // end "b" give "srv-a-b.zip".
                HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + String.Format("{0}-{1}-{2}.zip", serverName, startDate, endDate));
                HttpContext.Current.Response.BinaryWrite(stream);
                // End stops the response here, so nothing the caller writes afterwards reaches the
                // client.
                HttpContext.Current.Response.End();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 下载打印内容
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="serverName"></param>
        /// <param name="fileType"></param>
        /// <param name="color">下载原始彩色，传M，下载原始黑白，传O，下载压缩黑白传C</param>
        public static bool DownLoadPrintContent(string jobId, string serverName, string httpPort, string fileType, int dpi = 0, string color = "M")
        {
            byte[] stream;
            // dpi and color are passed to HttpSvcBLL.DownloadFile unchanged. The color codes are
            // listed in the parameter doc above.
            if (HttpSvcBLL.DownloadFile(jobId, serverName, httpPort, fileType, dpi, out stream, color))
            {
                if (stream.Length == 0)
                    return false;

                string fileNameAndExt = jobId;

                // The three content types always get ".tiff". Other types take their extension
                // from a marker in the job id.
                if (fileType == "Content" || fileType == "XpsContent" || fileType == "PdfContent")
                {
                    HttpContext.Current.Response.ContentType = "image/tiff";
                    fileNameAndExt = fileNameAndExt + ".tiff";
                }
                else
                {
                    HttpContext.Current.Response.ContentType = "application/octet-stream";

                    if (fileNameAndExt.IndexOf("&") > 0)
                        fileNameAndExt = fileNameAndExt + ".pdf";
                    else if (fileNameAndExt.IndexOf("@") > 0)
                        fileNameAndExt = fileNameAndExt + ".xps";
                    else
                        fileNameAndExt = fileNameAndExt + "." + fileType;
                }

                // 向用户输出并下载文件
                HttpContext.Current.Response.ContentType = "application/octet-stream";
                // The file name goes into the header as is, so any marker characters in the job id
                // appear in the downloaded name.
                HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + fileNameAndExt);
                HttpContext.Current.Response.BinaryWrite(stream);
                HttpContext.Current.Response.End();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 下载系统日志
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="httpPort"></param>
        public static bool DownloadSysLog(string serverName, string httpPort, string date)
        {
            byte[] stream;
            // Same shape as DownloadThumbnail: both a failed fetch and an empty payload return
            // false, and the file name is "<server>-<date>.zip".
            if (HttpSvcBLL.DownloadSysLog(serverName, httpPort, date, out stream))
            {
                if (stream.Length == 0)
                    return false;

                // 向用户输出并下载文件
                HttpContext.Current.Response.ContentType = "application/octet-stream";
                HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + String.Format("{0}-{1}.zip", serverName, date));
                HttpContext.Current.Response.BinaryWrite(stream);
                HttpContext.Current.Response.End();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 当前服务器是东芝打印机服务器
        /// </summary>
        /// <returns></returns>
        public static bool IsToshibaMFP()
        {
            // Only the presence of this vendor key under HKLM matters. It is opened read-only and
            // none of its values are read.
            RegistryKey keyTos = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VelmeLia_MFP_TOSHIBA", false);
            return keyTos != null;
        }

        /// <summary>
        /// 当前服务器是夏普打印机服务器
        /// </summary>
        /// <returns></returns>
        public static bool IsSharpMFP()
        {
            // Same presence test as IsToshibaMFP, against a different vendor key.
            RegistryKey keyTos = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VelmeLia_MFP_SHARP", false);
            return keyTos != null;
        }

        /// <summary>
        /// 按照Web页面格式创建MIME文件
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="fileName"></param>
        public static void ToMIME(Control ctl, string fileName)
        {
            // Convenience overload that exports without an embedded image or header.
            ToMIME(ctl, fileName, string.Empty);
        }

        /// <summary>
        /// 按照Web页面格式创建MIME文件
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="fileName"></param>
        /// <param name="imageFilePath"></param>
        public static void ToMIME(Control ctl, string fileName, string imageFilePath)
        {
            // Convenience overload that exports without a header string.
            ToMIME(ctl, fileName, imageFilePath, string.Empty);
        }

        /// <summary>
        /// 按照Web页面格式创建MIME文件
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="fileName"></param>
        public static void ToMIME(Control ctl, string fileName, string imageFilePath, string headerStr)
        {
            // Builds a multipart/related MIME document that a spreadsheet program can open as a
            // worksheet. The first part is the rendered control as quoted-printable HTML, and an
            // optional second part is a base64 JPG that the HTML references by Content-ID.
            StringBuilder builder = new StringBuilder();
            builder.Append("MIME-Version: 1.0").Append(Environment.NewLine);
            builder.Append("X-Document-Type: Worksheet").Append(Environment.NewLine);
            // The declared boundary is "----=BOUNDARY_9527------". Each part delimiter below is
            // "--" plus that boundary, and the closing line adds a trailing "--". All three
            // strings must stay in step, or the parts will not split.
            builder.Append("Content-Type: multipart/related; boundary=\"----=BOUNDARY_9527------\"").Append(Environment.NewLine);
            builder.Append(Environment.NewLine);
            builder.Append("------=BOUNDARY_9527------").Append(Environment.NewLine);
            builder.Append("Content-Location: file:///C:/A257C953/UserSum.htm").Append(Environment.NewLine);
            builder.Append("Content-Transfer-Encoding: quoted-printable").Append(Environment.NewLine);
            builder.Append("Content-Type: text/html; charset=\"utf-8\"").Append(Environment.NewLine);
            builder.Append(Environment.NewLine);
            // Every "=" in the HTML is written as "=3D" because quoted-printable uses "=" as its
            // escape character.
            builder.Append("<html xmlns:o=3D\"urn:schemas-microsoft-com:office:office\"").Append(Environment.NewLine);
            builder.Append("xmlns:x=3D\"urn:schemas-microsoft-com:office:excel\">").Append(Environment.NewLine);
            builder.Append(Environment.NewLine);
            builder.Append("<head>").Append(Environment.NewLine);
            builder.Append("<META content=3D\"text/html; charset=3DUTF-8\" http-equiv=3Dcontent-type>").Append(Environment.NewLine);
            builder.Append("</head>").Append(Environment.NewLine);

            builder.Append("<body>").Append(Environment.NewLine);

            // View state is turned off only while the control renders, so its hidden field stays
            // out of the export. It is then set back to true, not to whatever value it had before.
            ctl.Page.EnableViewState = false;
            StringWriter writer = new StringWriter();
            HtmlTextWriter html = new HtmlTextWriter(writer);
            ctl.RenderControl(html);
            ctl.Page.EnableViewState = true;

            // The optional header HTML goes above the rendered control and gets the same "="
            // escaping. Without that escaping, its attributes would be read as quoted-printable
            // escapes.
            if (headerStr != string.Empty)
            {
                builder.Append(headerStr.Replace("=", "=3D")).Append(Environment.NewLine);
            }

            // remove ¥
            builder.Append(writer.ToString().Replace("=", "=3D").Replace(WebUtility.GetCurrency(), "")).Append(Environment.NewLine);
            builder.Append("<br/>").Append(Environment.NewLine);
            // The img tag and the image part are both added only when a path is given. Its
            // "cid:image001" must match the Content-ID of the part below.
            if (imageFilePath != string.Empty)
            {
                builder.Append("<img width=3D\"800\" height=3D\"300\" src=3D\"cid:image001\">").Append(Environment.NewLine);
            }

            builder.Append("</body>").Append(Environment.NewLine);

            if (imageFilePath != string.Empty)
            {
                builder.Append("------=BOUNDARY_9527------").Append(Environment.NewLine);
                builder.Append("Content-ID: image001").Append(Environment.NewLine);
                builder.Append("Content-Transfer-Encoding: base64").Append(Environment.NewLine);
                builder.Append("Content-Type: image/jpg").Append(Environment.NewLine);
                builder.Append(Environment.NewLine);
                // The image bytes are embedded as one unbroken base64 line.
                builder.Append(Base64Encode(imageFilePath)).Append(Environment.NewLine);
                builder.Append(Environment.NewLine);
            }

            builder.Append("------=BOUNDARY_9527--------").Append(Environment.NewLine);

            // The whole MIME text goes out as an attachment with the ms-excel content type under
            // the caller's file name, so fileName should carry an extension that a spreadsheet
            // program opens.
            HttpContext.Current.Response.ContentType = "application/ms-excel";
            HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName);
            HttpContext.Current.Response.Write(builder.ToString());
            HttpContext.Current.Response.End();
        }

        public static void ExportReport(List<SpguReportSumClass> summary, string reportName, DateTime start, DateTime end, string criteria)
        {
            // Report text comes from ReportExporter's Solmemex summary layout. This method only
            // handles the HTTP side.
            var reportExporter = new ReportExporter(summary, reportName, start, end, criteria);
            var exportingText = reportExporter.GetSummarySolmemexReportText();

            // The file name is "<reportName>_<start yyyyMMdd>_<end yyyyMMdd>.xls" with every space
            // removed, so "User Sum" becomes "UserSum_..." followed by the two dates.
            string fileName = string.Format("{0}_{1}_{2}.xls", reportName, start.ToString("yyyyMMdd"), end.ToString("yyyyMMdd")).Replace(" ", string.Empty);

            // UTF-8 is set for the body and for header encoding, so a non-ASCII report name in the
            // file name is encoded consistently.
            HttpContext.Current.Response.Charset = Encoding.UTF8.EncodingName;
            HttpContext.Current.Response.HeaderEncoding = Encoding.UTF8;
            HttpContext.Current.Response.ContentEncoding = Encoding.UTF8;
            HttpContext.Current.Response.ContentType = "application/ms-excel";
            HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName);
            HttpContext.Current.Response.Write(exportingText);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 导出报表
        /// </summary>
        public static void ExportReport(List<Summary> summary, string reportName, DateTime start, DateTime end, string criteria)
        {
            var reportExporter = new ReportExporter(summary, reportName, start, end, criteria);
            // Same output path as the overload above, but for plain Summary rows and
            // ReportExporter.GetReportText.
            var exportingText = reportExporter.GetReportText();

            string fileName = string.Format("{0}_{1}_{2}.xls",reportName,start.ToString("yyyyMMdd"),end.ToString("yyyyMMdd")).Replace(" ", string.Empty);
            
            HttpContext.Current.Response.Charset = Encoding.UTF8.EncodingName;
            HttpContext.Current.Response.HeaderEncoding = Encoding.UTF8;
            HttpContext.Current.Response.ContentEncoding = Encoding.UTF8;
            HttpContext.Current.Response.ContentType = "application/ms-excel";
            HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName);
            HttpContext.Current.Response.Write(exportingText);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 分类汇总表，导出报表
        /// </summary>
        public static void ExportReport(List<SummaryTypeGrouped> summary, string reportName,
                                        DateTime start, DateTime end, List<string> logtypes, string tableHeader, bool showPaperCost)
        {
            // Unlike the dated overloads, this one uses reportName itself as the file name with no
            // date or extension added, and leaves the response encodings at their defaults.
            var reportExporter = new ReportExporter(summary, reportName, start, end, logtypes, tableHeader, showPaperCost);
            var exportingText = reportExporter.GetSummaryReportText();

            HttpContext.Current.Response.ContentType = "application/ms-excel";
            HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + reportName);
            HttpContext.Current.Response.Write(exportingText);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 导出分类汇总(字数|行数、金额)
        /// </summary>
        public static void ExportReport(List<SummaryTypeCountAndMoney> summary, string reportName,
                                        DateTime start, DateTime end, List<string> logtypes, string tableHeader)
        {
            // Same handling as the grouped overload above: reportName is the exact file name. The
            // text comes from the count-and-money layout.
            var reportExporter = new ReportExporter(summary, reportName, start, end, logtypes, tableHeader);
            var exportingText = reportExporter.GetSummaryCountAndMoneyReportText();

            HttpContext.Current.Response.ContentType = "application/ms-excel";
            HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + reportName);
            HttpContext.Current.Response.Write(exportingText);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// Renders a control to an HTML string with view state briefly turned off, the same way
        /// ToMIME does, and forces view state back to true afterwards. The result is returned
        /// unescaped.
        /// </summary>
        public static string GetControlInnerHtml(Control ctl)
        {
            ctl.Page.EnableViewState = false;
            System.IO.StringWriter writer = new System.IO.StringWriter();
            System.Web.UI.HtmlTextWriter html = new System.Web.UI.HtmlTextWriter(writer);
            ctl.RenderControl(html);
            ctl.Page.EnableViewState = true;

            return writer.ToString();
        }

        /// <summary>
        /// 启用代理
        /// </summary>
        public static bool EnableAgent()
        {
            // Pure pass-through to OptionBLL. It adds no caching or defaults.
            return OptionBLL.EnableAgent();
        }

        /// <summary>
        /// 启用客户端
        /// </summary>
        public static bool EnableClient()
        {
            return OptionBLL.EnableClient();
        }

        /// <summary>
        /// 启用 UD 用户审计
        /// </summary>
        public static bool EnableUniversalDriverUserAudit()
        {
            return OptionBLL.EnableUniversalDriverUserAudit();
        }

        /// <summary>
        /// 可以进行明细计费
        /// </summary>
        public static bool EnableDetailCharging()
        {
            // Maps to OptionBLL.IsDetailCharging despite the different name.
            return OptionBLL.IsDetailCharging();
        }

        /// <summary>
        /// 启用日志记录选项
        /// </summary>
        public static bool EnableDetailRecord()
        {
            // Maps to OptionBLL.IsDetailRecord.
            return OptionBLL.IsDetailRecord();
        }

        public static string GetCurrency()
        {
            // ToMIME strips exactly this string from exported HTML.
            return OptionBLL.GetCurrencySymbol();
        }

        public static string RegEncrypt(string s)
        {
            try{
                // Late-binds the COM class by ProgID and creates a fresh instance on every call.
                // With throwOnError true, an unregistered ProgID throws and lands in the catch
                // below.
                Type classType = Type.GetTypeFromProgID("VelmeLia.Reg", true);
                Object di = Activator.CreateInstance(classType);

                object[] param = new object[] { s };
                // "Encrypt" is read as a property with the input as its one argument. A null COM
                // result becomes an empty string through Convert.ToString. Any failure is logged
                // and returns null.
                return Convert.ToString(classType.InvokeMember("Encrypt", BindingFlags.GetProperty, null, di, param));
            }
            catch (Exception ex) { 
                log.Error("GetRegInfo Error", ex);
                return null;
            }
        }

        public static string GenMachineCode()
        {
            try
            {
                Type classType = Type.GetTypeFromProgID("VelmeLia.Reg", true);
                Object di = Activator.CreateInstance(classType);
                // Reads the argument-less "MachineCode" property from a new COM instance. Failures
                // are logged and return null, so callers must tell null (error) from empty (a null
                // property value).
                return Convert.ToString(classType.InvokeMember("MachineCode", BindingFlags.GetProperty, null, di, null));
            }
            catch (Exception ex)
            {
                log.Error("GetRegInfo Error", ex);
                return null;
            }
        }

        private static string GetFirstInstallTime()
        {
            try
            {
                RegistryKey hklm = Registry.LocalMachine;

                // A missing key, or a missing SpoolData value, throws a NullReferenceException
                // here. The catch turns that into string.Empty, the same result as a COM failure.
                RegistryKey key = hklm.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Print\Printers", false);
                string value = key.GetValue("SpoolData").ToString();

                Type classType = Type.GetTypeFromProgID("VelmeLia.Reg", true);
                Object di = Activator.CreateInstance(classType);

                object[] param = new object[] { value };
                // The registry string is passed through the COM "Decrypt" property, and its result
                // is returned as text. Unlike the methods above, errors are not logged.
                string r = Convert.ToString(classType.InvokeMember("Decrypt", BindingFlags.GetProperty, null, di, param));

                return r;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 检查配置文件判断是否是企业版
        /// </summary>
        /// <returns></returns>
        public static bool IsEnterprise()
        {
            try
            {
                string strSysConfigPath;
                // Utility.GetSysConfigPath supplies the INI file path. Its out parameter is not
                // read here.
                string iniFilePath = Utility.GetSysConfigPath(out strSysConfigPath);
                IniHelper ini = new IniHelper(iniFilePath);
                var isEp = ini.IniReadValue("Sys", "ProductionEdition");
                // Only the exact value "1" under [Sys] ProductionEdition counts as enterprise.
                // Other values, an absent key, or any exception while reading all give false.
                return isEp == "1";
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Fetches a job's content file (imgFileName) from its print server, reached by address
        /// on the print-server HTTP port, into exportPath\&lt;first two characters&gt;\imgFileName.
        /// True when the file was fetched, so the caller may cut it into page images and later
        /// delete it; false when it could not be had.
        /// </summary>
        public static bool GetPrintContent(string serverName, string serverIP, string exportPath, string imgFileName, string dpi)
        {
            try
            {
                // The folder name is concatenated directly onto exportPath, so exportPath must
                // already end with a path separator. A name shorter than two characters throws,
                // and the catch returns false.
                string folder = exportPath + imgFileName.Substring(0, 2);
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                // An "@" in the file name selects the XPS transfer, and any other name uses the
                // PCL/PS transfer. This matches the "@" convention DownLoadPrintContent uses to
                // pick ".xps".
                ATransfer transfer = imgFileName.Contains("@") ? (ATransfer)new TransferXPS() : new TransferPCLPS();
                // The job id is the text before the first '.'. A name without a dot makes
                // Substring throw, and a non-numeric dpi makes int.Parse throw; both return false
                // through the catch. Content is requested with color code "C" from the server's IP
                // on Constant.PortHttpService. serverName is used only in the log message.
                return transfer.TransferFile(imgFileName.Substring(0, imgFileName.IndexOf('.')), serverIP, Constant.PortHttpService.ToString(),
                    folder + "\\" + imgFileName, "Content", int.Parse(dpi), "C");
            }
            catch (Exception ex)
            {
                log.Error(string.Format("GetPrintContent {0} from {1} error", imgFileName, serverName), ex);
                return false;
            }
        }

        /// <summary>
        /// Cuts a (multi-page) content image into one JPG per page beside it, named
        /// Constant.TiffImageName plus the zero-based page number; returns the page count, 0 when
        /// the file can't be read.
        /// </summary>
        public static int GetContentImage(string imageFilePath)
        {
            try
            {
                // The using block releases the file handle once the pages are saved. Any load or
                // save error is logged and returns 0 instead of a partial count.
                using (System.Drawing.Bitmap img = new System.Drawing.Bitmap(imageFilePath))
                {
                    // Only the first frame dimension is counted, so page images are taken from
                    // that dimension alone.
                    System.Drawing.Imaging.FrameDimension dimension = new System.Drawing.Imaging.FrameDimension(img.FrameDimensionsList[0]);
                    int pages = img.GetFrameCount(dimension);
                    for (int i = 0; i < pages; i++)
                    {
                        img.SelectActiveFrame(dimension, i);
                        // Pages go beside the source file as Constant.TiffImageName plus the
                        // zero-based index, so a three-page file gives names ending "0.jpg",
                        // "1.jpg" and "2.jpg", and the method returns 3.
                        img.Save(Path.Combine(Path.GetDirectoryName(imageFilePath), Constant.TiffImageName + i + ".jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    return pages;
                }
            }
            catch (Exception ex)
            {
                log.Error("GetContentImage error: " + imageFilePath, ex);
                return 0;
            }
        }
    }
}
