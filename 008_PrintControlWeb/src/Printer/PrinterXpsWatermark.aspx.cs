/*
 * Lets a user view, save and apply the XPS watermark configuration of one printer, chosen by the
 * printerID query string. Page_PreInit picks the master page. On the first request Page_Load loads
 * the printer, keeps its ID in ViewState, and fills the enabled checkbox, the watermark user
 * control and the template bar from the stored config or from blank defaults. Save builds the
 * config entity, pushes a picture watermark's image to the service, stores the config, links the
 * printer to it through a lookup by name, and redirects to PrinterProp.aspx. Apply works from the
 * printer as stored in the database: it needs a virtual printer with a linked config and the
 * checkbox ticked, then pushes the watermark and banner images and calls UpdatePrinter. All three
 * button handlers read the printer ID that Page_Load put in ViewState.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PrintControl.Entity;
using PrintControl.Business;
using Resources;
using PrintControl.Web.Common;
using PrintControl.Common;

namespace PrintControl.Web.Printer
{
    public partial class PrinterXpsWatermark : BasePage
    {
        /// <summary>
        /// The master page can only be changed at PreInit or earlier, so the choice cannot move to
        /// Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // With the multiple-group option on, the page uses Site.Master; otherwise it uses
            // OldSite.Master.
            if (OptionBLL.EnableMultipleGroup())
            {
                //添加母版
                Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on the first request only, because on postbacks the controls keep their values
            // in ViewState and reloading here would overwrite the user's edits.
            if (!IsPostBack)
            {
                string strPrinterID = Request.QueryString["printerID"];
                // Without a printerID, the controls keep their defaults and ViewState["printerID"]
                // is never set; a non-numeric value makes int.Parse throw.
                if (!string.IsNullOrEmpty(strPrinterID))
                {
                    PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(int.Parse(strPrinterID));
                    // Kept as text in ViewState so that save, cancel and apply can find the
                    // printer on later postbacks.
                    this.ViewState["printerID"] = strPrinterID;
                    // Only an empty, all-whitespace or exactly "N" flag leaves the box unchecked;
                    // any other value, for example "Y", ticks it.
                    if (string.IsNullOrEmpty(printer.XpsWaterMarkEnabled) || string.IsNullOrEmpty(printer.XpsWaterMarkEnabled.Trim())
                        || printer.XpsWaterMarkEnabled == "N")
                    {
                        chkXpsWatermarkEnabled.Checked = false;
                    }
                    else
                    {
                        chkXpsWatermarkEnabled.Checked = true;
                    }
                    // XpsWaterMark holds the linked config ID as text, for example " 12 ", which
                    // trims and parses to 12.
                    if (!string.IsNullOrEmpty(printer.XpsWaterMark))
                    {
                        int configId = int.Parse(printer.XpsWaterMark.Trim());
                        // The template bar gets the same config ID, the type "Watermark" and the
                        // printer ID, so it acts on this printer's watermark.
                        tempBar.ConfigID = configId;
                        tempBar.ConfigType = "Watermark";
                        tempBar.ObjectID = printer.PrinterID;
                        //根据ConfigId获取xpsWatermark配置
                        XpsWaterMarkConfigEntity xpsWatermark = PrintersBLL.GetPrinterXpsWatermarkByID(configId);
                        ucPrinterXpsWatermark.CurWatermarkConfig = xpsWatermark;
                    }
                    else
                    {
                        // Without a config, the preview picture is a URL on this host's IP and the
                        // Cassini port.
                        string strHostName = System.Net.Dns.GetHostName();
                        string ip = PrintControl.Common.Utility.GetIPbyHostName(strHostName);
                        int port = PrintControl.Common.Utility.GetCassiniPort();

                        // Config ID 0 and a null config tell the bar and the control that nothing
                        // is linked yet, and the text styles start turned off.
                        tempBar.ConfigID = 0;
                        tempBar.ConfigType = "Watermark";
                        tempBar.ObjectID = printer.PrinterID;
                        ucPrinterXpsWatermark.CurWatermarkConfig = null;
                        ucPrinterXpsWatermark.IsBold = false;
                        ucPrinterXpsWatermark.IsItalic = false;
                        ucPrinterXpsWatermark.IsUnderline = false;
                        ucPrinterXpsWatermark.DefaultPic = "http://" + ip + ":" + port + "/Images/ImgScaleDiv.jpg";
                    }
                    // The watermark name field is hidden whether or not a config exists.
                    ucPrinterXpsWatermark.IsShowWatermarkName = false;
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            XpsWaterMarkConfigEntity xpsWatermark = null;
            // When a template was applied, its values are copied into a new entity; ConfigID is
            // not copied, so the template object itself is not the one that gets saved.
            if (tempBar.IsAppliedTemplateWmark)
            {
                //使用的模板的时候需要重新实例化一个watermark对象
                xpsWatermark = new XpsWaterMarkConfigEntity();
                xpsWatermark.WaterMarkName = ucPrinterXpsWatermark.CurWatermarkConfig.WaterMarkName;
                xpsWatermark.WaterMarkType = ucPrinterXpsWatermark.CurWatermarkConfig.WaterMarkType;
                xpsWatermark.Direction = ucPrinterXpsWatermark.CurWatermarkConfig.Direction;
                xpsWatermark.Transparency = ucPrinterXpsWatermark.CurWatermarkConfig.Transparency;
                xpsWatermark.Showpage = ucPrinterXpsWatermark.CurWatermarkConfig.Showpage;
                xpsWatermark.ShowpageDes = ucPrinterXpsWatermark.CurWatermarkConfig.ShowpageDes;
                xpsWatermark.Textcontent = ucPrinterXpsWatermark.CurWatermarkConfig.Textcontent;
                xpsWatermark.TextFont = ucPrinterXpsWatermark.CurWatermarkConfig.TextFont;
                xpsWatermark.TextFontsize = ucPrinterXpsWatermark.CurWatermarkConfig.TextFontsize;
                xpsWatermark.TextBold = ucPrinterXpsWatermark.CurWatermarkConfig.TextBold;
                xpsWatermark.TextItalic = ucPrinterXpsWatermark.CurWatermarkConfig.TextItalic;
                xpsWatermark.TextUnderline = ucPrinterXpsWatermark.CurWatermarkConfig.TextUnderline;
                xpsWatermark.TextFontcolor = ucPrinterXpsWatermark.CurWatermarkConfig.TextFontcolor;
                xpsWatermark.PicturePath = ucPrinterXpsWatermark.CurWatermarkConfig.PicturePath;
                xpsWatermark.Uda02 = ucPrinterXpsWatermark.CurWatermarkConfig.Uda02;
                xpsWatermark.IsTemplate = ucPrinterXpsWatermark.CurWatermarkConfig.IsTemplate;
                xpsWatermark.Uda03 = ucPrinterXpsWatermark.CurWatermarkConfig.Uda03;
                xpsWatermark.Uda04 = ucPrinterXpsWatermark.CurWatermarkConfig.Uda04;
                xpsWatermark.Uda05 = ucPrinterXpsWatermark.CurWatermarkConfig.Uda05;
            }
            else
            {
                xpsWatermark = ucPrinterXpsWatermark.CurWatermarkConfig;
            }
            // A null config means the control holds nothing to save, so the user is warned and
            // nothing is written.
            if (xpsWatermark == null)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterWatermark_WarningMsg1), true);
                return;
            }

            // Type "1" is a picture watermark, and Uda02 must name its uploaded image file; a
            // blank name stops the save.
            if (xpsWatermark.WaterMarkType == "1")
            {
                if (string.IsNullOrEmpty(xpsWatermark.Uda02) || string.IsNullOrEmpty(xpsWatermark.Uda02.Trim()))
                {
                    //没有上传图片文件
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg9), true);
                    return;
                }
            }
            // The image is sent to the service on the LPD server port before the config is saved;
            // a missing file or a failed send is only logged, and the save still goes on.
            if (xpsWatermark.WaterMarkType == "1")
            {
                //需要将水印图拷贝到画印机下面要求的目录
                string strHostName = System.Net.Dns.GetHostName();
                string ip = PrintControl.Common.Utility.GetIPbyHostName(strHostName);

                //获取contorl服务工作的端口
                int port = PrintControl.Common.Utility.GetLPDServerPort();
                // The folder is created when it is missing, so the path built below always points
                // into an existing directory.
                string sLocalDir = PrintControl.Common.Utility.GetInstallPath() + "/Avalon/ScaleImages/Watermark/";
                if (!System.IO.Directory.Exists(sLocalDir))
                    System.IO.Directory.CreateDirectory(sLocalDir);

                //Uda02记录了这个图片的名字,形如:e7f1368b-ee6a-47db-9a46-e55d72d8a9e1.PNG
                string bannerPic = sLocalDir + xpsWatermark.Uda02;
                try
                {
                    if (System.IO.File.Exists(bannerPic))
                    {
                        XPSHelper.SendImgFileToUservice(ip, port.ToString(), bannerPic, xpsWatermark.Uda02);
                    }
                    else
                    {
                        BasePage.log.Error(string.Format("watermark config exception, image file named: {0} does not exist!", xpsWatermark.Uda02));
                    }
                }
                catch (System.Exception ex)
                {
                    BasePage.log.Error("XPSHelper.SendImgFileToUservice error!", ex);
                }
            }

            // Any failure while saving is logged and reported, and the user stays on this page.
            try
            {
                // The config is saved first and then read back by WaterMarkName to learn its
                // ConfigID, so the printer is linked to whichever row that name returns.
                PrintersBLL.SavePrinterXpsWatermarkConfig(xpsWatermark);

                string strPrinterID = this.ViewState["printerID"].ToString();
                PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(int.Parse(strPrinterID));
                XpsWaterMarkConfigEntity xpsWatermarkToPrinter = PrintersBLL.GetPrinterXpsWatermarkByName(xpsWatermark.WaterMarkName);
                // If the lookup by name finds nothing, the printer's link and enabled flag stay as
                // they were, but the printer is still saved below.
                if (xpsWatermarkToPrinter != null)
                {
                    // For example, ConfigID 12 is stored as "12", and the checkbox becomes "Y" or
                    // "N".
                    printer.XpsWaterMark = xpsWatermarkToPrinter.ConfigID.ToString();
                    printer.XpsWaterMarkEnabled = chkXpsWatermarkEnabled.Checked ? "Y" : "N";
                }

                PrintersBLL.SavePrinterOnlyInDB(printer);
                // PrinterProp.TempPrinterEn is static and so shared by every request; it is
                // updated only when it holds this printer, so the properties page it redirects to
                // shows the new values.
                if (PrinterProp.TempPrinterEn != null && PrinterProp.TempPrinterEn.PrinterID == printer.PrinterID)
                {
                    PrinterProp.TempPrinterEn.XpsWaterMark = printer.XpsWaterMark;
                    PrinterProp.TempPrinterEn.XpsWaterMarkEnabled = printer.XpsWaterMarkEnabled;
                }

                // Response.Redirect ends the request by throwing ThreadAbortException, which the
                // first catch below takes without reporting; ASP.NET rethrows it at the end of the catch, so
                // the redirect still happens.
                Response.Redirect("~/Printer/PrinterProp.aspx?printerID="+ this.ViewState["printerID"] + "&tempPe=2");
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                BasePage.log.Error("save printer watermark config error!", ex);
                // The message is JavaScript-encoded so that quotes or line breaks in it cannot
                // break the alert string.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "error", string.Format("alert('{0}');", HttpUtility.JavaScriptStringEncode(ex.Message)), true);
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Goes back to the same properties page as a successful save, with the same printerID
            // and tempPe=2, and saves nothing.
            Response.Redirect("~/Printer/PrinterProp.aspx?printerID=" + this.ViewState["printerID"] + "&tempPe=2");
        }

        /// <summary>
        /// Apply reads the printer from the database, so unsaved edits in the watermark control are
        /// not used; only the checkbox is read from the page.
        /// </summary>
        protected void btnApplyWatermarkConfig_Click(object sender, EventArgs e)
        {
            string strPrinterID = this.ViewState["printerID"].ToString();
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(int.Parse(strPrinterID));

            //如果不能够启用则直接退出
            if (string.IsNullOrEmpty(printer.IsVirtualPrinter) || printer.IsVirtualPrinter != "Y")
            { 
                //该打印机不是虚拟打印机，不允许启用
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterWatermark_WarningMsg2), true);
                return;
            }
            // With no linked config, the watermark must be saved before it can be applied.
            if (string.IsNullOrEmpty(printer.XpsWaterMark))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterWatermark_WarningMsg3), true);
                return;
            }

            try
            {
                // XpsWaterMark holds the config ID as text; a non-numeric value throws and is
                // logged and reported by the outer catch.
                int xpsWatermarkConfigID = int.Parse(printer.XpsWaterMark.Trim());
                XpsWaterMarkConfigEntity xpsWatermark = PrintersBLL.GetPrinterXpsWatermarkByID(xpsWatermarkConfigID);
                if (xpsWatermark == null)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterWatermark_WarningMsg4), true);
                    return;
                }
                //已经配置了配置，但是启用水印是否选择为启用状态
                if (!chkXpsWatermarkEnabled.Checked)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterWatermark_WarningMsg5), true);
                    return;
                }
                if (xpsWatermark != null && chkXpsWatermarkEnabled.Checked)
                {
                    // A picture watermark's image is pushed the same way as in btnSave_Click;
                    // errors are logged and the apply goes on.
                    if (xpsWatermark.WaterMarkType == "1")
                    {
                        //需要将水印图拷贝到画印机下面要求的目录
                        string strHost = System.Net.Dns.GetHostName();
                        string ip = PrintControl.Common.Utility.GetIPbyHostName(strHost);
                        //获取contorl服务工作的端口
                        int port = PrintControl.Common.Utility.GetLPDServerPort();
                        string sLocalDir = PrintControl.Common.Utility.GetInstallPath() + "/Avalon/ScaleImages/Watermark/";
                        if (!System.IO.Directory.Exists(sLocalDir))
                            System.IO.Directory.CreateDirectory(sLocalDir);

                        //Uda02记录了这个图片的名字,形如:e7f1368b-ee6a-47db-9a46-e55d72d8a9e1.PNG
                        string watermarkPic = sLocalDir + xpsWatermark.Uda02;
                        try
                        {
                            if (System.IO.File.Exists(watermarkPic))
                            {
                                XPSHelper.SendImgFileToUservice(ip, port.ToString(), watermarkPic, xpsWatermark.Uda02);
                            }
                            else
                            {
                                BasePage.log.Error(string.Format("watermark config exception, image file named: {0} does not exist!", xpsWatermark.Uda02));
                            }
                        }
                        catch (System.Exception ex)
                        {
                            BasePage.log.Error("XPSHelper.SendImgFileToUservice error!", ex);
                        }
                    }

                    XpsBannerConfigEntity xpsBanner = null;
                    // If the banner is enabled, its image is pushed as well, because UpdatePrinter
                    // sends the banner and watermark together; a disabled banner is passed as
                    // null. A null XpsBanner or an unknown banner ID makes the code below throw,
                    // and the whole apply is reported as failed.
                    if (!string.IsNullOrEmpty(printer.XpsBannerEnabled) && printer.XpsBannerEnabled == "Y")
                    {
                        // XpsBanner holds the banner config ID as text, parsed the same way as
                        // XpsWaterMark.
                        xpsBanner = PrintersBLL.GetPrinterXpsBannerByID(int.Parse(printer.XpsBanner.Trim()));
                        if (xpsBanner.BannerType == "1")
                        {
                            //需要将图片拷贝到画印机下面要求的目录
                            string strBannerFileName = System.Net.Dns.GetHostName();
                            string ip1 = PrintControl.Common.Utility.GetIPbyHostName(strBannerFileName);
                            //获取contorl服务工作的端口
                            int port1 = PrintControl.Common.Utility.GetLPDServerPort();
                            // Banner images are read from their own XpsBanner folder, next to the
                            // Watermark folder.
                            string sLocalDir1 = PrintControl.Common.Utility.GetInstallPath() + "/Avalon/ScaleImages/XpsBanner/";
                            if (!System.IO.Directory.Exists(sLocalDir1))
                                System.IO.Directory.CreateDirectory(sLocalDir1);

                            //Uda02记录了这个图片的名字,形如:e7f1368b-ee6a-47db-9a46-e55d72d8a9e1.PNG
                            string bannerPic = sLocalDir1 + xpsBanner.Uda02;
                            try
                            {
                                if (System.IO.File.Exists(bannerPic))
                                {
                                    XPSHelper.SendImgFileToUservice(ip1, port1.ToString(), bannerPic, xpsBanner.Uda02);
                                }
                                else
                                {
                                    BasePage.log.Error(string.Format("banner config exception, image file named: {0} does not exist!", xpsBanner.Uda02));
                                }
                            }
                            catch (System.Exception ex)
                            {
                                BasePage.log.Error("XPSHelper.SendImgFileToUservice error!", ex);
                            }
                        }
                    }
                    // IsMonitored "Y" gives true and any other value gives false; xpsBanner is
                    // null when the banner is disabled.
                    PrintersBLL.UpdatePrinter(printer, (printer.IsMonitored == "Y") ? true : false, xpsBanner, xpsWatermark);
                    // The success alert is shown only when UpdatePrinter returns without throwing.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Printer.PrinterWatermark_WarningMsg6), true);
                    return;
                }
            }
            catch (Exception ex)
            {
                // This catch covers the ID parsing, the lookups and UpdatePrinter, so any of them
                // failing ends with a logged error and an alert.
                BasePage.log.Error("apply printer watermark config error!", ex);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "error", string.Format("alert('{0}');", HttpUtility.JavaScriptStringEncode(ex.Message)), true);
            }
        }
    }
}
