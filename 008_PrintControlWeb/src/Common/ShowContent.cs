/*
 * Fetches a print job's content from a print server into a local folder under the install path and
 * turns it into page images. The first public GetPrintContentImage downloads the file unless a
 * copy already exists, adds a keyword watermark to XPS content when one is given, then renders it
 * with SaveFileToJPG, which runs the converter on a separate STA thread and polls until it
 * finishes. GetPrintContentImageForCopy fetches one PNG per page for a device serial number, and
 * the PrintLogsEntity overload saves a snapshot of a logged job into a folder built from its
 * submit time and user. The three private TransferFiles overloads are told apart only by their
 * parameter lists.
 */
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using System;
using System.IO;
using log4net;

namespace PrintControl.Web.Common
{
    public class ShowContent
    {
        static readonly ILog log = LogManager.GetLogger("ShowContent");

        /// <summary>
        /// Returns false with pages set to 0 on any failure. On success newImgFileName names the
        /// file that was actually rendered: the watermarked copy, or the downloaded file itself.
        /// </summary>
        public static bool GetPrintContentImage(string serverName, string httpPort, string fileName, string strColor, int dpi, out int pages, ref string newImgFileName, string keyword = "")
        {
            log.Info(string.Format("GetPrintContentImage  serverName:{0} ,httpPort:{1} ,fileName:{2} , newImgFileName:{3}", serverName, httpPort, fileName, newImgFileName));
            try
            {
                // Files are grouped by the first two characters of the name, so "ab12.spl" goes to
                // ".../PrintImage/ab". A name shorter than two characters, or one with no '.'
                // (used two lines down), throws and ends in the outer catch.
                string folderPath = PrintControl.Common.Utility.GetInstallPath() + "/Avalon/Export/PrintImage/" + fileName.Substring(0, 2);
                string path = folderPath + "/" + fileName;

                string xpsPath = folderPath + "/" + fileName.Substring(0, fileName.LastIndexOf('.')) + ".xps";
                string newPath =  folderPath + "/" + newImgFileName;
                log.Info(string.Format("xpsPath {0}    newPath {1}", xpsPath, newPath));

                // Holds the path to render. It starts as the downloaded file and is replaced only
                // when the watermark step succeeds.
                string newPathTemp = path;

                // Resolves to the (string, string, string, int, string) overload, which reuses a
                // file that is already on disk. Color "C" is fixed here; strColor is used only
                // when rendering.
                if (TransferFiles(serverName, httpPort, fileName, dpi, "C"))
                {
                    log.Info("TransferFiles OK");

                    // A '@' in the name marks XPS content, which is the same test TransferFiles
                    // uses to pick TransferXPS. The watermark is applied only when a keyword is
                    // also supplied.
                    if (fileName.Contains("@") && !string.IsNullOrEmpty(keyword))
                    {
                        log.Info("Is xps and have keyword");
                        #region 包含水印，拷贝、重命名 防止转换大量XPS文件导致 名字被占用，引发服务器繁忙 
                        try
                        {
                            // If the .xps target already exists, nothing is moved and that
                            // existing file becomes the watermark input.
                            if (!File.Exists(xpsPath))
                            {
                                FileInfo t = new FileInfo(path);
                                t.MoveTo(Path.Combine(xpsPath));
                            }
                        }
                        catch (IOException ex)
                        {
                            // If the move fails with an IOException, the file is copied instead
                            // and the downloaded original stays in place.
                            try
                            {
                                if (!File.Exists(xpsPath))
                                {
                                    FileInfo t = new FileInfo(path);
                                    t.CopyTo(Path.Combine(xpsPath));
                                }
                            }
                            catch (IOException exio)
                            {
                                pages = 0;
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            pages = 0;
                            return false;
                        }
                        #endregion

                        try
                        {
                            XPSHelper xpsHelper = new XPSHelper();

                            // When AddBackGroundStart returns false, newPathTemp is left as the
                            // downloaded path.
                            if (xpsHelper.AddBackGroundStart(xpsPath, newPath, keyword))
                            {
                                fileName = newImgFileName;
                                newPathTemp = newPath;
                            }
                        
                        }
                        catch(Exception ex)
                        {
                            pages = 0;
                            return false;
                        }
                    }
                    else
                    {
                        log.Info("not xps or not have keyword");
                        // Passes the unchanged name back through the ref parameter, so callers
                        // always receive the name of the rendered file.
                        newImgFileName = fileName;
                    }
                    return SaveFileToJPG(newPathTemp, strColor, out pages);
                }
                else
                {
                    log.Info("TransferFiles FAIL");
                    pages = 0;
                    return false;
                }
            }
            catch (Exception ex)
            {
                pages = 0;
                return false;
            }
        }

        /// <summary>
        /// Get Print Content Img
        /// </summary>
        public static bool GetPrintContentImageForCopy(string serverName, string httpPort, string fileNameParam, string MFPSN,int currentPages)
        {
            try
            {
                // Uses the per-page PNG overload. Exceptions it rethrows are turned into false
                // here.
                if (TransferFiles(serverName, httpPort, fileNameParam, MFPSN, currentPages))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {                
                return false;
            }
        }

        /// <summary>
        /// 获取打印快照图
        /// </summary>
        public static string GetPrintContentImage(PrintLogsEntity printlog, string basePath, bool isSameFolder,string fileTypeFolder, int dpi, string color)
        {
            try
            {
                string imgFileName = printlog.ImgFileName;
                // The first 32 characters of the image file name go into the folder name below, so
                // shorter names are rejected before any lookup.
                if (imgFileName.Length < 32) return string.Empty;

                DateTime submitTime = printlog.SubmitTime;
                string user = printlog.User;
                string printServerIP = printlog.PrinterServer;

                ServersEntity server = ServersBLL.GetServerByServerID(printlog.ServerID);
                if (server == null)
                {
                    log.Info("Can not find PrintLog's Server");
                    return string.Empty;
                }

                string folderPath = isSameFolder ? Path.Combine(basePath, fileTypeFolder) :
                           Path.Combine(basePath, fileTypeFolder + "\\" + submitTime.ToString("yyyyMMdd") + "\\" + user + "\\" + submitTime.ToString("HHmmss_") + imgFileName.Substring(0, 32));

                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                string path = Path.Combine(folderPath, submitTime.ToString("yyyyMMddHHmmss_") + user + "_" + imgFileName);
                // Uda04 is passed in the port position. The job ID is the image name up to its
                // first '.', and a name with no '.' throws into the catch. The transfer result is
                // not checked, so the path is returned either way.
                TransferFiles(server.ServerName, server.Uda04, path, imgFileName.Substring(0, imgFileName.IndexOf('.')), dpi, color);

                return path;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Transfer File From Server
        /// </summary>
        private static bool TransferFiles(string serverName, string httpPort, string fileName, int dpi, string color = "C")
        {
            // Acts as a cache. When the target file already exists no transfer happens and true is
            // returned. Exceptions are logged and rethrown to the caller.
            log.Info(string.Format("Into TransferFiles Func"));
            bool ok = true;
            try
            {
                string imagePath = PrintControl.Common.Utility.GetInstallPath() + "/Avalon/Export/PrintImage/";
                string path = imagePath + fileName.Substring(0, 2);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                path = path + "\\" + fileName;
                log.Info(string.Format("path:{0}", path));
                if (!System.IO.File.Exists(path))
                {
                    log.Info(string.Format("path is not exsist,begin transferFile"));
                    ATransfer transfer;

                    if (fileName.Contains("@"))
                    {
                        //Content
                        transfer = new TransferXPS();
                    }
                    else
                    {
                        transfer = new TransferPCLPS();
                    }

                    //conn content
                    ok = transfer.TransferFile(fileName.Substring(0, fileName.IndexOf(".")), serverName, httpPort, path, "Content", dpi, color);
                }
            }
            catch (Exception ex)
            {
                log.Info(string.Format("Exception ex"));                
                throw ex;
            }

            return ok;
        }

        /// <summary>
        /// Transfer Toshiba print Img
        /// </summary>
        private static bool TransferFiles(string serverName, string httpPort, string fileNameParm, string mfpSN, int pages)
        {
            bool ok = true;
            string imagePath = PrintControl.Common.Utility.GetInstallPath() + "\\Avalon\\Export\\PrintImage\\";

            // The folder is PrintImage\<mfpSN>\<name up to its first '-'> and the file is
            // "<name>-<pages>.png". For example, "J1-A" with pages 3 gives ...\SN\J1\J1-A-3.png.
            // This runs outside the try block, so a name with no '-' throws straight to the
            // caller.
            string path = string.Format("{0}\\{1}\\{2}", imagePath, mfpSN, fileNameParm.Substring(0, fileNameParm.IndexOf("-")));

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            string filePath = string.Format("{0}\\{1}-{2}.png", path, fileNameParm, pages.ToString());

            try
            {
                if (!File.Exists(filePath))
                {
                    ATransfer transfer;
                    transfer = new TransferPCLPS();
                    ok = transfer.TransferFile(mfpSN, serverName, httpPort, filePath, "ToshibaContent", pages, fileNameParm);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ok;
        }

        /// <summary>
        /// Transfer File From Server
        /// 截屏 去水印用
        /// </summary>
        private static bool TransferFiles(string serverName, string httpPort, string splPath, string jobID, int dpi, string color = "C")
        {
            // Unlike the cached overload, this one performs no existence check: it always
            // downloads XPS content to splPath.
            bool ok = true;
            try
            {
                ATransfer transfer;
                transfer = new TransferXPS();
                ok = transfer.TransferFile(jobID, serverName, httpPort, splPath, "Content", dpi, color);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ok;
        }

        /// <summary>
        /// Save File To Jpg
        /// </summary>
        private static bool SaveFileToJPG(string path, string strColor, out int pages)
        {
            try
            {
                FileConvert proccessor = new FileConvert();
                proccessor.FileFullPath = path;
                proccessor.strColor = strColor;
                // The conversion runs on its own thread set to STA. The request thread then polls
                // FinishConvert every 100 ms, with no timeout, and reads Pages once the flag is
                // set.
                System.Threading.Thread t = new System.Threading.Thread(proccessor.SaveFileToJpg);
                t.SetApartmentState(System.Threading.ApartmentState.STA);
                t.Start();

                while (!proccessor.FinishConvert)
                {
                    System.Threading.Thread.Sleep(100);
                }
                pages = proccessor.Pages;
            }
            catch (Exception ex)
            {
                pages = 0;
                return false;
            }
            return true;
        }

        private static void AddBackGroundRect(string originalPath, string newPath)
        {
        }
    }
}
