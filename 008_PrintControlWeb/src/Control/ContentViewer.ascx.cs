/*
 * Shows a print job's content as page images, three at a time. SetJobID looks up the job's print
 * log, server and printer, fetches and splits the content through WebUtility, then keeps the image
 * count, file name and page index in ViewState so later postbacks can page through it. BindImage
 * rebuilds the list from that state on each bind, and Prev and Next only move the stored index and
 * rebind, so SetJobID must run first.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Control
{
    public class ContentViewer : System.Web.UI.UserControl
    {
        protected Repeater rptImage;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void SetJobID(int jobID)
        {
            // An unknown job ID returns here with the repeater left unbound and no script
            // registered.
            PrintLogsEntity printLog = PrintLogsBLL.GetPrintLogByJobID(jobID);

            if (printLog == null)
            {
                return;
            }

            string exportPath = MapPath("~/Export/PrintImage/");

            ServersEntity server = ServersBLL.GetServerByServerID(printLog.ServerID);
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(printLog.PrinterID);

            bool needToDeleteOriginalFile = WebUtility.GetPrintContent(server.ServerName, server.ServerIP, exportPath, printLog.ImgFileName, printer.DPI.ToString());

            // On true, the file is read from a subfolder named by the first two characters of
            // ImgFileName, so "AB123.tif" is read from Export\PrintImage\AB\AB123.tif.
            if (!needToDeleteOriginalFile)
            {
                return;
            }

            // 執行單色影像的切頁動作
            int intCountOfImages = WebUtility.GetContentImage(exportPath + printLog.ImgFileName.Substring(0, 2) + "\\" + printLog.ImgFileName);

            // 使用ViewState存放單色影像的總頁數
            ViewState["pages"] = intCountOfImages;
            // 使用ViewState存放被切割的影像的檔名
            ViewState["imageFileName"] = printLog.ImgFileName;
            // Each new job starts again at the first group of images.
            ViewState["CurrentPage"] = 0;

            BindImage();
        }

        #region 內容影像預覽相關動作
        public class ContentImage
        {
            public string Folder { get; set; }
            public string FileName { get; set; }
        }

        /// <summary>
        /// Binds the image.
        /// </summary>
        private void BindImage()
        {
            int intImageTotalPage = Convert.ToInt32(ViewState["pages"]);
            string imageFileName = ViewState["imageFileName"].ToString();

            List<ContentImage> images = new List<ContentImage>();

           
            for (int i = 0; i < intImageTotalPage; i++)
            {
                // Image i is Constant.TiffImageName + i + ".jpg" in that same two-character
                // folder, so 4 pages give indexes 0 to 3.
                images.Add(new ContentImage { Folder = imageFileName.Substring(0, 2), FileName = Constant.TiffImageName + i + ".jpg" });
            }

            // With PageSize 3, page index 1 shows images 3 to 5.
            PagedDataSource pageDataSource = new PagedDataSource {
                DataSource = images,
                AllowPaging = true,
                PageSize = 3,
                CurrentPageIndex = ViewState["CurrentPage"] == null ? 0 : Convert.ToInt32(ViewState["CurrentPage"])
            };

            rptImage.DataSource = pageDataSource;
            rptImage.DataBind();

            // 執行JavaScript SHowContent() Function，將Panel Show出來
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Content", "ShowContent()", true);
        }
        #endregion

        #region 內容預覽 Function Buttons
        /// <summary>
        /// Handles the Click event of the btnPrev control.
        /// </summary>
        protected void btnPrev_Click(object sender, EventArgs e)
        {
            int pageIndex = ViewState["CurrentPage"] == null ? 0 : Convert.ToInt32(ViewState["CurrentPage"]);

            // Index 0 is the first group, so Prev stops there.
            if (pageIndex == 0)
            { return; }

            ViewState["CurrentPage"] = pageIndex - 1;
            BindImage();
        }

        /// <summary>
        /// Handles the Click event of the btnNext control.
        /// </summary>
        protected void btnNext_Click(object sender, EventArgs e)
        {
            int pageIndex = ViewState["CurrentPage"] == null ? 0 : Convert.ToInt32(ViewState["CurrentPage"]);


            // The last index is the ceiling of pages/3 minus one: 7 images give (7+2)/3 - 1 = 2,
            // and 0 images give -1, so Next does nothing.
            if (pageIndex >= ((Convert.ToInt32(ViewState["pages"]) + 2) / 3 - 1))
            { return; }

            ViewState["CurrentPage"] = pageIndex + 1;
            BindImage();
        }
        #endregion
    }
}
