/*
 * Receives an uploaded PDF for a print job and files it as that job's image. Page_Load takes the
 * first posted file, keeps only its last path segment and saves it under the content IMG folder.
 * It then gets a job name by dropping the extension and looks up the print log with that document
 * name. When a log is found, the file is moved into a two-character subfolder taken from the log's
 * FunctionGuid, renamed to GUID&.tiff, and the log is updated. Every step and failure is written
 * to a daily text log through RecordLogInfo.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Business;

namespace PrintControl.Web.Service
{
    public partial class GetPdfFile : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Files.Count > 0)
            {
                try
                {
                    HttpPostedFile postedFile = Request.Files[0];
                    // The extension is lower-cased and accepted when it appears anywhere in
                    // allowedExtensions, so .PDF passes as .pdf. A name without an extension gives
                    // an empty string and is rejected.
                    string fileExtension = System.IO.Path.GetExtension(Request.Files[0].FileName).ToLower();
                    string allowedExtensions = ".pdf|......";
                    if (fileExtension.Length > 0 && allowedExtensions.IndexOf(fileExtension) > -1)
                    {
                        RecordLogInfo("recieve file name is: " + postedFile.FileName);
                        Uri calledUrl = Request.Url;
                        if (calledUrl == null)
                        {
                            RecordLogInfo("recieve Request.Url is null!");
                            return;
                        }
                        else
                        {
                            RecordLogInfo("recieve Request.Url.Host is : " + calledUrl.Host);
                        }
                        string fileName = GetFileNameByFilePath(postedFile.FileName);
                        string storePath = PrintControl.Common.Utility.GetContentPath() + "/IMG/";
                        if (!Directory.Exists(storePath))
                        {
                            Directory.CreateDirectory(storePath);
                        }
                        string localFilename = storePath + fileName;
                        // Rejects any name whose resolved full path falls outside the store
                        // folder, compared case-insensitively.
                        if (!Path.GetFullPath(localFilename).StartsWith(Path.GetFullPath(storePath), StringComparison.OrdinalIgnoreCase))
                        {
                            RecordLogInfo("recieve file name is invalid.->" + postedFile.FileName);
                            return;
                        }
                        // The file is saved under its uploaded name first, which replaces any file
                        // of that name already in the folder.
                        postedFile.SaveAs(localFilename);
                        RecordLogInfo("save file into local folder success, local path: " + localFilename);
                        string jobname = GetJobNameByFileName(fileName);
                        RecordLogInfo("jobname is: " + jobname);
                        // When no log matches, the file stays where it was saved and nothing
                        // further happens.
                        PrintLogsEntity existedLog = PrintLogsBLL.GetPrintLogByDocumentName(jobname);
                        if (existedLog != null)
                        {
                            // Format N gives 32 hex digits without dashes. The first two become
                            // the subfolder, which spreads files over at most 256 folders.
                            string guid = Guid.NewGuid().ToString("N");
                            string folder = guid.Substring(0, 2);
                            if (string.IsNullOrEmpty(existedLog.FunctionGuid.Trim()))
                            {
                                RecordLogInfo("existed printlog.FunctionGuid is empty!");
                            }
                            else
                            {
                                RecordLogInfo("existed printlog.FunctionGuid is: " + existedLog.FunctionGuid);
                            }
                            // A blank FunctionGuid gets the new GUID and matching image and raw
                            // file names. An existing one is kept, and only ImgFileName is brought
                            // back into line with it.
                            if (string.IsNullOrEmpty(existedLog.FunctionGuid.Trim()))
                            {
                                existedLog.FunctionGuid = guid;
                                existedLog.ImgFileName = guid + "&.tiff";
                                // guid is never empty here, so RawFileName is always the GUID
                                // followed by $.prn.
                                existedLog.RawFileName = string.IsNullOrEmpty(guid) ? string.Empty : string.Format("{0}$.prn", guid);
                                try
                                {
                                    if (!Directory.Exists(storePath + folder))
                                    {
                                        Directory.CreateDirectory(storePath + folder);
                                    }
                                    // File.Move throws if the target already exists. The catch
                                    // then logs and returns before UpdatePrintLog, so the log is
                                    // only updated once the file is in place.
                                    System.IO.File.Move(localFilename, storePath + folder + "/" + existedLog.ImgFileName);
                                    PrintLogsBLL.UpdatePrintLog(existedLog);
                                    RecordLogInfo("rename file successfully, local file is: " + storePath + folder + "/" + existedLog.ImgFileName);
                                }
                                catch (Exception readLocalFileEx)
                                {
                                    RecordLogInfo(readLocalFileEx.Message);
                                    return;
                                }
                            }
                            else
                            {
                                // The folder follows the same first-two-characters rule, applied
                                // to the stored GUID.
                                folder = existedLog.FunctionGuid.Substring(0, 2);
                                if (existedLog.ImgFileName != existedLog.FunctionGuid + "&.tiff")
                                {
                                    existedLog.ImgFileName = existedLog.FunctionGuid + "&.tiff";
                                }
                                try
                                {
                                    if (!Directory.Exists(storePath + folder))
                                    {
                                        Directory.CreateDirectory(storePath + folder);
                                    }
                                    System.IO.File.Move(localFilename, storePath + folder + "/" + existedLog.ImgFileName);
                                    PrintLogsBLL.UpdatePrintLog(existedLog);
                                    RecordLogInfo("rename file successfully, local file is: " + storePath + folder + "/" + existedLog.ImgFileName);
                                }
                                catch (Exception readLocalFileEx)
                                {
                                    RecordLogInfo(readLocalFileEx.Message);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        RecordLogInfo("recieve file extension is not pdf.->" + postedFile.FileName);
                    }
                }
                catch (Exception refreshEx)
                {
                    // Any other failure, including lookup or save errors, is only logged, and the
                    // request still ends normally.
                    RecordLogInfo(refreshEx.Message);
                }
            }
            
        }
        /// <summary>
        /// Shared by all requests so that concurrent writes to the same daily log file do not
        /// interleave.
        /// </summary>
        private static object thislockobj = new object();
        private void RecordLogInfo(string loginfo)
        {
            lock (thislockobj)
            {
                try
                {
                    string pathDir = PrintControl.Common.Utility.GetInstallPath() + "/content";
                    if (!Directory.Exists(pathDir))
                    {
                        Directory.CreateDirectory(pathDir);
                    }
                    // One file per day, named GetPdfFile_ followed by the date as yyyy-MM-dd.
                    string filename = string.Format("GetPdfFile_{0}.txt", System.DateTime.Now.ToString("yyyy-MM-dd"));
                    string filepath = pathDir + "/" + filename;
                    if (!File.Exists(filepath))
                    {
                        FileInfo fi = new FileInfo(filepath);
                        FileStream fs = fi.Create();
                        fs.Close();
                    }
                    StreamWriter sw = File.AppendText(filepath);
                    sw.WriteLine(string.Format("{0}->{1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), loginfo));
                    sw.Flush();
                    sw.Close();
                }
                catch (Exception)
                {
                    // Logging failures are swallowed so that they cannot break the upload path.
                    return; 
                }
            }
        }
        /// <summary>
        /// Drops the last extension, so report.v2.pdf gives report.v2. The dot must come after
        /// position 0, so .pdf and names without a dot come back unchanged.
        /// </summary>
        private string GetJobNameByFileName(string filename)
        {
            string result = filename;
            int indexOfLast = filename.LastIndexOf(".");
            if (indexOfLast > 0)
            {
                result = filename.Substring(0,indexOfLast);
            }
            return result;
        }
        /// <summary>
        /// Keeps the text after the last backslash or slash, since the posted name can include a
        /// client path: C:\scans\job.pdf gives job.pdf. Null or empty input gives an empty string,
        /// and so does a name that ends in a separator.
        /// </summary>
        private string GetFileNameByFilePath(string filepath)
        {
            if (string.IsNullOrEmpty(filepath))
                return string.Empty;
            string result = filepath;
            if (filepath.Contains("\\")||filepath.Contains("/"))
            {
                int lastSeparator = filepath.LastIndexOfAny(new char[] { '\\', '/' });
                if (lastSeparator >= 0)
                {
                    result = filepath.Substring(lastSeparator + 1, filepath.Length - lastSeparator - 1);
                }
            }
            return result;
        }
    }
}
