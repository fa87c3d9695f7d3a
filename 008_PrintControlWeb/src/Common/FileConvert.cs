/*
 * Turns a print file into one JPEG per page and records how many pages it has. SaveFileToJpg picks
 * a converter from characters in the file name: '@' goes to the XPS path, '&' to the PDF path, and
 * any other name is opened as a multi-frame TIFF bitmap. Every path sets Pages. The XPS and PDF
 * paths catch their errors and set Pages to 0, but TIFF errors reach the caller. FinishConvert
 * becomes true only after the chosen path returns without throwing.
 */
using System;
using PrintControl.Common;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using log4net;
using System.Windows.Xps.Packaging;
using PrintControl.Web.Common;
using System.Drawing;
using System.Text.RegularExpressions;

namespace PrintControl.Web.Common
{
    public class FileConvert
    {
        #region 定义
        protected static ILog log = LogManager.GetLogger("AvalonLog");
        #endregion

        #region properties
        /// <summary>
        /// 被转换的文件完整路径
        /// </summary>
        public string FileFullPath { get; set; }
        /// <summary>
        /// 彩色转灰度
        /// </summary>
        public string strColor { get; set; }

        public int Pages { get; set; }
        public bool FinishConvert { get; set; }
        #endregion


        public void SaveFileToJpg()
        {
            // '@' is tested first, so a name that holds both '@' and '&' takes the XPS path.
            if (Path.GetFileName(FileFullPath).Contains("@"))
            {
                SaveXpsPage(strColor);
            }
            else if (Path.GetFileName(FileFullPath).Contains("&"))
            {
                SavePdfPage();
            }
            else
            {
                SaveTiffPage();
            }
            FinishConvert = true;
        }

        /// <summary>
        /// 存储Pdf的每一页
        /// </summary>
        /// <returns></returns>
        private bool SavePdfPage()
        {
            try
            {
                // The count comes from scanning the raw file text. GetPdfCount handles its own
                // errors, so a failed count leaves Pages at 0 and the conversion still runs.
                GetPdfCount();
                XPSHelper.ConvertPdfToJpg(FileFullPath);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("SavePdfPage Error:", ex);
                // This overwrites any count that GetPdfCount already set, so a failed conversion
                // always reports 0 pages.
                Pages = 0;
                return false;
            }
        }

        private bool SaveXpsPage(string strColor)
        {
            try
            {
                     //获取总页数
                XpsDocument doc = new XpsDocument(FileFullPath, FileAccess.Read);
                var dSequence = doc.GetFixedDocumentSequence();
                // The page count comes from the paginator of the fixed document sequence. The
                // document is closed before the helper is given the same path.
                Pages = dSequence.DocumentPaginator.PageCount;
                doc.Close();

                    XPSHelper.ConvertXpsToJpg(FileFullPath, strColor);
                
                return true;
            }
            catch (Exception)
            {
                Pages = 0;
                return false;
            }
            
        }

        /// <summary>
        /// 存储Tiff的每一页
        /// </summary>
        private void SaveTiffPage()
        {
            using (Bitmap img = new Bitmap(FileFullPath))
            {
                // The first frame dimension is used both to count the frames and to select each
                // one in turn.
                Guid objGuid = (Guid)img.FrameDimensionsList.GetValue(0);
                FrameDimension objDimension = new FrameDimension(objGuid);
                //获取总页数
                Pages = img.GetFrameCount(objDimension);

                // The output prefix is the first 32 characters of the file name without its
                // extension. Shorter names make Substring throw.
                string pdwinprinterkey = Path.GetFileNameWithoutExtension(FileFullPath).Substring(0, 32);

                // If a file numbered 0 already exists for this prefix, no frames are written.
                // Otherwise a 3-frame TIFF produces prefix1.jpg, prefix2.jpg and prefix3.jpg next
                // to the source file.
                string ttname = string.Format(@"{0}\{1}{2}.jpg", Path.GetDirectoryName(FileFullPath), pdwinprinterkey, 0);
                if (!File.Exists(ttname))
                {
                    for (int i = 0; i < Pages; i++)
                    {
                        img.SelectActiveFrame(objDimension, i);
                        string filename = string.Format(@"{0}\{1}{2}.jpg", Path.GetDirectoryName(FileFullPath), pdwinprinterkey, i + 1);
                        using (var fileStream = new FileStream(filename, FileMode.Create))
                        {
                            img.Save(fileStream, ImageFormat.Jpeg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取Pdf文件的总页数
        /// </summary>
        private void GetPdfCount()
        {
            try
            {
                FileStream fs = new FileStream(FileFullPath, FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader m_streamReader = new StreamReader(fs);
                string buffer = m_streamReader.ReadToEnd();
                // The trailing [^s] keeps "/Type /Pages" tree nodes from being counted.
                // "/Type/Page>>" matches, while "/Type /Pages" does not.
                Regex regx = new Regex(@"/Type\s*/Page[^s]");
                MatchCollection mc = regx.Matches(buffer);
                Pages = mc.Count;
                m_streamReader.Close();
                m_streamReader.Dispose();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                // Any failure to open or read the file counts as zero pages.
                Pages = 0;
            }           
        }

    }
}
