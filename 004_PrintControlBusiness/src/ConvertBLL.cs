/*
 * Downloads a print job's spl file over HTTP from the job's print server into a folder under a
 * base path. It then runs an external converter on the file, deletes the source, and can write a
 * text summary beside it. DownloadSplFile returns the saved path, or an empty string on any
 * failure, and that path is what ConvertSpl takes as splPath. IsUnderFolder checks both the built
 * folder and the file name so neither resolves outside its expected parent. ExeCmd blocks until
 * the converter exits, so the delete and summary only happen after conversion.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Text;
using log4net;
using PrintControl.Common;
using PrintControl.Entity;

namespace PrintControl.Business
{
    public class ConvertBLL
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region spl file processing
        /// <summary>
        /// 下载 spl 文件
        /// </summary>
        /// <param name="printlog"></param>
        /// <param name="basePath">pdf folder</param>
        /// <returns>spl file path name</returns>
        public static string DownloadSplFile(PrintLogsEntity printlog, string basePath, bool isSameFolder, string fileTypeFolder)
        {
            try
            {
                // The name and password of this account are sent as the uid and pwd query values
                // of the download URL. A missing account throws below and ends in the catch.
                AdminsEntity entity = AdminsBLL.GetAdminsByName("admin");    // admin user of PrintCache

                WebClient client = new WebClient();

                String splFileName = printlog.ImgFileName;
                // The first 32 characters become part of the per-job folder name, so shorter names
                // are rejected. A null name throws and is caught.
                if (splFileName.Length < 32)
                {
                    return String.Empty;
                }

                DateTime subminTime = printlog.SubmitTime;
                String user = printlog.User;
                String printerServer = printlog.PrinterServer;

                // 按日期/用户名建文件夹
                String finalPath = isSameFolder ? Path.Combine(basePath, fileTypeFolder)
                                                : Path.Combine(basePath,
                                                    fileTypeFolder + @"\" + subminTime.ToString("yyyyMMdd") + @"\" + user + @"\" +
                                                    subminTime.ToString("HHmmss_") + splFileName.Substring(0, 32));

                if (!isSameFolder && !IsUnderFolder(Path.Combine(basePath, fileTypeFolder), finalPath))
                {
                    return String.Empty;
                }

                // CreateDirectory also builds every missing intermediate folder, such as the date
                // and user levels.
                if (!Directory.Exists(finalPath))
                {
                    Directory.CreateDirectory(finalPath);
                }

                // 下载的完整的文件地址
                String upperUrl = String.Format("http://{0}:{1}{2}?uid={3}&pwd={4}", printerServer, Constant.PortHttpService,
                    "/PrintCache/Spl/" + splFileName, entity.AdminName, entity.AdminPWD);

                // 下载的文件名
                String downloadedFile = Path.Combine(finalPath, subminTime.ToString("yyyyMMddHHmmss_") + user + "_" +
                                                     splFileName);

                // The file name is yyyyMMddHHmmss_user_ followed by the full spl name, and it is
                // checked again here. In isSameFolder mode this is the only containment check.
                if (!IsUnderFolder(finalPath, downloadedFile))
                {
                    return String.Empty;
                }

                client.DownloadFile(upperUrl, downloadedFile);

                return downloadedFile;
            }
            catch (Exception ex)
            {
                // Every failure, including download errors, is logged and turned into an empty
                // string, so callers must treat empty as no file.
                log.Error("", ex);
                return String.Empty;
            }

        }

        /// <summary>
        /// 转换 spl 文件
        /// </summary>
        /// <param name="printlog"></param>
        /// <param name="splPath">spl file full path name</param>
        /// <param name="argDpi"></param>
        /// <param name="argColor"></param>
        /// <param name="argSingle"></param>
        public static void ConvertSpl(PrintLogsEntity printlog, string splPath, string argDpi, string argColor, string argSingle, bool isSameFolder)
        {
            String exepath = Path.Combine(Utility.GetInstallPath(), @"bin\print_convert.exe");

            // The output path is splPath with every case-sensitive "tiff" replaced by "jpg",
            // including any in folder names. Both paths are quoted so spaces survive argument
            // parsing.
            String arg = String.Format("-r{0} -c{1} -o\"{2}\" -m{3} \"{4}\"",
                                   argDpi, // 分辨率, 600
                                   argColor, // 6 彩色， 7 灰度
                                   splPath.Replace("tiff", "jpg"),
                                   argSingle, //阶梯模式，1 为不阶梯，0 为阶梯
                                   splPath
                                );

            // If starting the converter fails, the exception is rethrown, so the source file is
            // kept and no summary is written.
            ExeCmd(exepath, arg);

            // The source is deleted whatever exit code the converter returned.
            File.Delete(splPath);


            // DetailInfo.txt has a fixed name and is overwritten, so it is only written into
            // per-job folders, where it cannot replace another job's summary.
            if (!isSameFolder)
            {
                //创建详细信息文本
                WriteTextInfo(printlog, Path.GetDirectoryName(splPath));
            }
        }

        /// <summary>
        /// 判断路径是否位于指定文件夹之下
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="path"></param>
        private static bool IsUnderFolder(String folder, String path)
        {
            // An empty folder resolves against the current directory. Trailing separators are
            // trimmed so exactly one separator can be appended below.
            String root = Path.GetFullPath(String.IsNullOrEmpty(folder) ? "." : folder).TrimEnd('\\', '/');
            String full = Path.GetFullPath(path).TrimEnd('\\', '/');
            // Requiring a separator after the root keeps a sibling such as C:\out2 from matching
            // root C:\out. A path equal to the root itself returns false. The comparison ignores
            // case.
            return full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="arguments"></param>
        private static void ExeCmd(String fileName, String arguments)
        {
            try
            {
                // UseShellExecute must be false for the redirect flags to take effect.
                // CreateNoWindow hides the converter's console.
                ProcessStartInfo info = new ProcessStartInfo
                {
                    FileName = fileName,
                    Arguments = arguments,
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };
                Process proc = Process.Start(info);
                // The wait has no time limit, so a converter that never exits blocks the caller.
                proc.WaitForExit();
                proc.Close();
            }
            catch (Exception ex)
            {
                log.Error("", ex);
                throw;
            }
        }

        /// <summary>
        /// 写入详细信息文本文件
        /// </summary>
        /// <param name="printLog"></param>
        /// <param name="folder"></param>
        private static void WriteTextInfo(PrintLogsEntity printLog, String folder)
        {
            // A null log writes nothing, and the caller still continues normally.
            if (printLog == null)
            {
                return;
            }
            // Passing false overwrites any existing file, and the text is written as UTF-8.
            using (StreamWriter writer = new StreamWriter(Path.Combine(folder, "DetailInfo.txt"), false, Encoding.UTF8))
            {
                // Each label is padded to 20 characters so that the colons line up in a column.
                writer.WriteLine(String.Format("{0}:{1}", "Username".PadRight(20), printLog.User));
                writer.WriteLine(String.Format("{0}:{1}", "User Full Name".PadRight(20), printLog.UserFullName));
                writer.WriteLine(String.Format("{0}:{1}", "Printer Name".PadRight(20), printLog.PrinterName));
                writer.WriteLine(String.Format("{0}:{1}", "Submit Time".PadRight(20), printLog.SubmitTime));
                writer.WriteLine(String.Format("{0}:{1}", "Document Name".PadRight(20), printLog.Document));
                writer.WriteLine(String.Format("{0}:{1}", "Color Pages".PadRight(20), printLog.ColorPages));
                writer.WriteLine(String.Format("{0}:{1}", "Mono Pages".PadRight(20), printLog.MonoPages));
                writer.WriteLine(String.Format("{0}:{1}", "Copies".PadRight(20), printLog.Copies));
                writer.WriteLine(String.Format("{0}:{1}", "Paper Size".PadRight(20), printLog.PaperSize));
                writer.WriteLine(String.Format("{0}:{1}", "Total Cost".PadRight(20), printLog.TotalCost));
            }

        }
        #endregion
    }
}
