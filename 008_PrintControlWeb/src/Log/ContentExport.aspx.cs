/*
 * Exports the print content of the logs matching the filter held in session as one zip download.
 * Each log's content is rendered into a fresh temporary folder with the colour, DPI and
 * same-folder options chosen on the page. That folder is zipped into the install path's temp
 * directory and removed, and the zip is written to the response.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Web.Common;

namespace PrintControl.Web.Log
{
    public partial class ContentExport : BasePage
    {
        /// <summary>
        /// The master page can only be set at or before PreInit. Multi-group mode uses Site.Master;
        /// otherwise OldSite.Master is used.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
                Page.MasterPageFile = "~/Site.Master";
            else
                Page.MasterPageFile = "~/OldSite.Master";
        }
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnExportContent_Click(object sender, EventArgs e)
        {
            bool convertAndSave = chkConvertSameFolder.Checked;
            string contentColor = ddlConvertColor.SelectedValue;
            int dpi = ObjectConvertHelper.ToType<int>(ddlConvertDPI.SelectedValue);

            // A GUID in "N" format (32 hex digits, no hyphens) gives each export its own folder,
            // so concurrent exports do not mix files. The trailing separator marks the value as a
            // directory path.
            var exportFolder = Path.Combine(Utility.GetInstallPath(), "temp", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            // The filter list stored in session under "ContentExportParam" decides which logs are
            // exported.
            var param = (System.Collections.Generic.List<Param>)Session["ContentExportParam"];

            var printLogs = PrintLogsBLL.GetPrintLogs(param);
            foreach (var log in printLogs)
            {
                string contentFileType = "Other";
                var showContentFile=  ShowContent.GetPrintContentImage(log, exportFolder, convertAndSave, contentFileType, dpi, contentColor);
                // An empty path means no content file was produced for this log, so it is skipped.
                if (string.IsNullOrEmpty(showContentFile))
                {
                    Thread.Sleep(1);
                    continue;
                }
            }

            // The zip on disk is named with a timestamp down to milliseconds, while the download
            // name in the header uses seconds only.
            var zipFileName = Path.Combine(
                Utility.GetInstallPath(),
                string.Format("temp{0}ExportContent_{1}.zip", Path.DirectorySeparatorChar, DateTime.Now.ToString("yyyyMMddHHmmssfff"))
                );
            var zipFileDir = Path.GetDirectoryName(zipFileName);
            if (!Directory.Exists(zipFileDir)) Directory.CreateDirectory(zipFileDir);
            
            CompressHelper.ZipDir(exportFolder, zipFileName);


            // The rendered files are removed once zipped, so only the zip stays in temp.
            if (Directory.Exists(exportFolder))
                Directory.Delete(exportFolder, true);

            HttpContext.Current.Response.Charset = Encoding.Default.EncodingName;
            HttpContext.Current.Response.ContentEncoding = Encoding.Default;
            HttpContext.Current.Response.ContentType = "application/zip";
            HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename=ExportContent_{0}.zip", DateTime.Now.ToString("yyyyMMddHHmmss")));
            HttpContext.Current.Response.WriteFile(zipFileName);
            // Ending the response stops further page processing, so only the zip file is sent.
            HttpContext.Current.Response.End();
        }
    }
}
