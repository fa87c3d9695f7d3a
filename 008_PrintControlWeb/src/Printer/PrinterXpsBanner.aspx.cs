/*
 * Edits, saves and applies the XPS banner of one printer, identified by the printerID query
 * string. Page_Load fills the enabled checkbox, the template bar and the banner editor from the
 * stored printer, and keeps the printer ID in ViewState. btnSave_Click builds a config from the
 * editor, validates it by banner type, pushes any image file, saves the config, links it to the
 * printer and copies that link into PrinterProp.TempPrinterEn. btnApplyBannerConfig_Click instead
 * reads the stored printer and sends its saved banner and watermark to UpdatePrinter.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;
using PrintControl.Business;
using PrintControl.Web.Control;
using System.Net;
using System.IO;

namespace PrintControl.Web.Printer
{
    /// <summary>
    /// XPS Banner note: page cs code
    /// </summary>
    public partial class PrinterXpsBanner : BasePage
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            //Add the judgment of multiple mode which is including department mode 
            if (OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Without a printerID nothing is loaded and ViewState holds no printer ID.
                string printerID = Request.QueryString["printerID"];
                if (!String.IsNullOrEmpty(printerID))
                {
                    // printerID must parse as an integer.
                    PrintersEntity curPrinterEn = PrintersBLL.GetPrinterByPrinterID(int.Parse(printerID));
                    // The ID is kept as the raw string, and every later handler reads it back from
                    // here. The checkbox below is unticked when the flag is null, blank or "N",
                    // and ticked for any other value such as "Y".
                    ViewState["printerID"] = printerID;
                    //Set banner enabled
                    if (string.IsNullOrEmpty(curPrinterEn.XpsBannerEnabled) || string.IsNullOrEmpty(curPrinterEn.XpsBannerEnabled.Trim()) || curPrinterEn.XpsBannerEnabled == "N")
                        chkXpsBannerEnabled.Checked = false;
                    else
                        chkXpsBannerEnabled.Checked = true;
                    //Set initial banner template
                    if (!string.IsNullOrEmpty(curPrinterEn.XpsBanner))
                    {
                        // XpsBanner holds the banner config ID as text; for example " 12" trims to
                        // 12. Both the template bar and the editor are pointed at that config.
                        int configId = int.Parse(curPrinterEn.XpsBanner.Trim());
                        tempBar.ConfigID = configId;
                        tempBar.ConfigType = "Banner";
                        tempBar.ObjectID = curPrinterEn.PrinterID;
                        XpsBannerConfigEntity bannerConfig = PrintersBLL.GetPrinterXpsBannerByID(configId);
                        ucPrinterXpsBanner.CurBannerConfig = bannerConfig;
                    }
                    else
                    {
                        // With no banner yet, the editor starts empty with plain styling. Its
                        // default picture is served from this host's IP address at the port
                        // returned by GetCassiniPort.
                        string hostName = Dns.GetHostName();
                        string ip = Utility.GetIPbyHostName(hostName);
                        int cassiniPort = Utility.GetCassiniPort();

                        tempBar.ConfigID = 0;
                        tempBar.ConfigType = "Banner";
                        tempBar.ObjectID = curPrinterEn.PrinterID;

                        ucPrinterXpsBanner.CurBannerConfig = null;
                        ucPrinterXpsBanner.IsBold = false;
                        ucPrinterXpsBanner.IsItalic = false;
                        ucPrinterXpsBanner.IsUnderline = false;
                        ucPrinterXpsBanner.DefaultPic = "http://" + ip + ":" + cassiniPort + "/Images/ImgScaleDiv.jpg";
                    }
                    // The banner name field is hidden in both branches.
                    ucPrinterXpsBanner.IsShowBannerName = false;
                }//end of printerID is not null

            }//end of Page is not postback
        }

        /// <summary>
        /// The order matters: every validation returns before anything is sent or saved, the image
        /// push runs before the config save, and the printer link is written only after the config
        /// has been saved.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // This stays null when no template is applied and the editor holds no config, which
            // triggers the warning below.
            XpsBannerConfigEntity curBannerEn = null;

            //Save banner config
            if (tempBar.IsAppliedTemplate)
            {
                // With a template applied, the editor's values are copied field by field into a
                // new entity. ConfigID is not among the copied fields.
                curBannerEn = new XpsBannerConfigEntity();
                curBannerEn.BannerName =  ucPrinterXpsBanner.CurBannerConfig.BannerName;
                curBannerEn.BannerType =  ucPrinterXpsBanner.CurBannerConfig.BannerType;
                curBannerEn.BannerPosition =  ucPrinterXpsBanner.CurBannerConfig.BannerPosition;
                curBannerEn.Showpage =  ucPrinterXpsBanner.CurBannerConfig.Showpage;
                curBannerEn.ShowpageDes =  ucPrinterXpsBanner.CurBannerConfig.ShowpageDes;
                curBannerEn.Textcontent =  ucPrinterXpsBanner.CurBannerConfig.Textcontent;
                curBannerEn.TextFont =  ucPrinterXpsBanner.CurBannerConfig.TextFont;
                curBannerEn.TextFontsize =  ucPrinterXpsBanner.CurBannerConfig.TextFontsize;
                curBannerEn.TextBold =  ucPrinterXpsBanner.CurBannerConfig.TextBold;
                curBannerEn.TextItalic =  ucPrinterXpsBanner.CurBannerConfig.TextItalic;
                curBannerEn.TextUnderline =  ucPrinterXpsBanner.CurBannerConfig.TextUnderline;
                curBannerEn.TextFontcolor =  ucPrinterXpsBanner.CurBannerConfig.TextFontcolor;
                curBannerEn.TextTransparency =  ucPrinterXpsBanner.CurBannerConfig.TextTransparency;
                curBannerEn.PicturePath =  ucPrinterXpsBanner.CurBannerConfig.PicturePath;
                curBannerEn.Uda02 =  ucPrinterXpsBanner.CurBannerConfig.Uda02;
                curBannerEn.ImageTransparency =  ucPrinterXpsBanner.CurBannerConfig.ImageTransparency;
                curBannerEn.Barcodecontent = ucPrinterXpsBanner.CurBannerConfig.Barcodecontent;
                curBannerEn.Barcodetype = ucPrinterXpsBanner.CurBannerConfig.Barcodetype;
                curBannerEn.IsTemplate =  ucPrinterXpsBanner.CurBannerConfig.IsTemplate;
                curBannerEn.QRcodecontent =  ucPrinterXpsBanner.CurBannerConfig.QRcodecontent;
                curBannerEn.QRcodesize =  ucPrinterXpsBanner.CurBannerConfig.QRcodesize;
            }
            else
            {
                // Without a template, the editor's own config object is saved as it is.
                curBannerEn=  ucPrinterXpsBanner.CurBannerConfig;

            }

            if (curBannerEn == null)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg1), true);
                return;
            }

            #region validate 1, banner bar code content format
            // Banner type "2" is a barcode. CODE128C content must be digits only, while other
            // barcode types allow letters, digits, whitespace and the characters % / - + $ . ;
            // empty content passes both checks. For example, "12345" passes for CODE128C but
            // "12A45" does not, and "AB-12" passes for other types but "AB_12" does not.
            if (curBannerEn.BannerType == "2")//barcode
            {
                string regexPattern = "^[0-9]*$";
                //Must be digits
                if (curBannerEn.Barcodetype == "CODE128C")
                {
                    if(!string.IsNullOrEmpty(curBannerEn.Barcodecontent))
                        if (!System.Text.RegularExpressions.Regex.IsMatch(curBannerEn.Barcodecontent.Trim(), regexPattern))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg7), true);
                            return;
                        }
                }
                regexPattern = "^[A-Za-z0-9\\%/\\-\\+\\$\\.\\s]+$";
                if (curBannerEn.Barcodetype != "CODE128C")
                {
                    if (!string.IsNullOrEmpty(curBannerEn.Barcodecontent))
                        if (!System.Text.RegularExpressions.Regex.IsMatch(curBannerEn.Barcodecontent.Trim(), regexPattern))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg8), true);
                            return;
                        }
                }
            }
            #endregion
            // For a QR-code banner, the content and size are re-read from the editor's current
            // config.
            if (curBannerEn.BannerType == "3")//qrcode
            {
                curBannerEn.QRcodecontent = ucPrinterXpsBanner.CurBannerConfig.QRcodecontent;
                curBannerEn.QRcodesize = ucPrinterXpsBanner.CurBannerConfig.QRcodesize;

            }
            #region send image to uservice
            //Image banner must have an image file
            if (curBannerEn.BannerType == "1")
            {
                // An image banner needs a file name in Uda02; a blank or whitespace-only name
                // stops the save with a warning.
                if (string.IsNullOrEmpty(curBannerEn.Uda02) || string.IsNullOrEmpty(curBannerEn.Uda02.Trim()))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg9), true);
                    return;
                }
            }

            //send image to Uservice
            if (curBannerEn.BannerType == "1")
            {
                // The image is pushed from the Avalon/ScaleImages/XpsBanner/ subfolder of the
                // install path, which is created if it is absent. It goes to the service at this
                // host's IP and LPD server port.
                string hostName = Dns.GetHostName();
                string ip = Utility.GetIPbyHostName(hostName);
                int lpdServerPort = Utility.GetLPDServerPort();
                string saveInstallFolder = Utility.GetInstallPath() + "/Avalon/ScaleImages/XpsBanner/";
                if (!Directory.Exists(saveInstallFolder))
                {
                    Directory.CreateDirectory(saveInstallFolder);
                }
                string fileName = curBannerEn.Uda02;
                string filePath = saveInstallFolder + fileName;

                //send file to uservice to save
                try
                {
                    // A missing file or a failed send is only logged, and the config is still
                    // saved afterwards.
                    if (System.IO.File.Exists(filePath))
                    {
                        XPSHelper.SendImgFileToUservice(ip, lpdServerPort.ToString(), filePath, fileName);
                    }
                    else
                    {
                        log.Error(string.Format("banner config exception, image file named: {0} does not exist!", fileName));
                    }

                }
                catch (Exception ex)
                {
                    log.Error("XPSHelper.SendImgFileToUservice error!", ex);
                }
            }
            #endregion

            try
            {
                // After saving, the config is looked up again by banner name, and that record's
                // ConfigID is what gets stored on the printer.
                PrintersBLL.SavePrinterXpsBannerConfig(curBannerEn);

                // This relies on the printer ID that Page_Load stored on the first request.
                string printerID = ViewState["printerID"].ToString();
                // The printer is reloaded from the database, so only its banner link and enabled
                // flag change here.
                PrintersEntity curPrinterEn = PrintersBLL.GetPrinterByPrinterID(int.Parse(printerID));
                XpsBannerConfigEntity bannerConfig = PrintersBLL.GetPrinterXpsBannerByName(curBannerEn.BannerName);
                // If no config with that name is found, the printer is written back unchanged.
                if(bannerConfig!= null)
                {
                    curPrinterEn.XpsBanner = bannerConfig.ConfigID.ToString();
                    curPrinterEn.XpsBannerEnabled = chkXpsBannerEnabled.Checked ? "Y" : "N";
                }
                PrintersBLL.SavePrinterOnlyInDB(curPrinterEn);
                //Copy the banner settings to TempPrinterEn, so that the PrinterProp page keeps them
                //and writes them to the database when it is finally saved
                if (PrinterProp.TempPrinterEn != null && PrinterProp.TempPrinterEn.PrinterID == curPrinterEn.PrinterID)
                {
                    // This is guarded by PrinterID, so a pending copy that belongs to a different
                    // printer is left alone.
                    PrinterProp.TempPrinterEn.XpsBanner = curPrinterEn.XpsBanner;
                    PrinterProp.TempPrinterEn.XpsBannerEnabled = curPrinterEn.XpsBannerEnabled;
                }
                Response.Redirect("~/Printer/PrinterProp.aspx?printerID=" + ViewState["printerID"] + "&tempPe=1");
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Response.Redirect ends the request by throwing ThreadAbortException. Rethrowing
                // it lets the redirect complete instead of being caught below and shown as an
                // error alert.
                throw;
            }
            catch (Exception ex)
            {
                log.Error("Save printer xps banner config error!", ex);
                // The message is JavaScript-encoded so that quotes in it cannot break the alert
                // script.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "error", string.Format("alert('{0}');", HttpUtility.JavaScriptStringEncode(ex.Message)), true);
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves without saving, passing tempPe=1 just as a successful save does.
            Response.Redirect("~/Printer/PrinterProp.aspx?printerID=" + ViewState["printerID"] + "&tempPe=1");
        }

        /// <summary>               
        /// Apply the saved banner config to the printer
        /// </summary>               
        /// <param name="sender"></param>                  
        /// <param name="e"></param>                   
        protected void btnApplyBannerConfig_Click(object sender, EventArgs e)
        {
            //Step: 1
            string printerID = ViewState["printerID"].ToString();
            // This works from the stored printer record, not from unsaved edits on this page, so a
            // banner must be saved before it can be applied.
            PrintersEntity curPrinterEn = PrintersBLL.GetPrinterByPrinterID(int.Parse(printerID));

            // Applying is allowed only when IsVirtualPrinter is exactly "Y".
            if (string.IsNullOrEmpty(curPrinterEn.IsVirtualPrinter) || curPrinterEn.IsVirtualPrinter != "Y")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg2), true);
                return;
            }

            // A printer with no linked config is stopped here, before the ID is parsed.
            if (string.IsNullOrEmpty(curPrinterEn.XpsBanner))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg3), true);
                return;
            }

            try
            {
                // A non-numeric XpsBanner makes int.Parse throw, which the catch below logs and
                // reports as an alert.
                int configID = int.Parse(curPrinterEn.XpsBanner.Trim());
                XpsBannerConfigEntity curBannerEn = PrintersBLL.GetPrinterXpsBannerByID(configID);
                if (curBannerEn == null)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg4), true);
                    return;
                }
                // The page's checkbox decides here, not the stored XpsBannerEnabled flag, so an
                // unsaved tick is enough to apply.
                if (!chkXpsBannerEnabled.Checked)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg5), true);
                    return;
                }
                if (curBannerEn != null && chkXpsBannerEnabled.Checked)
                {
                    //send image to Uservice
                    if (curBannerEn.BannerType == "1")
                    {
                        // This is the same image push as in btnSave_Click, using the stored
                        // config's Uda02 file name.
                        string hostName = Dns.GetHostName();
                        string ip = Utility.GetIPbyHostName(hostName);
                        int lpdServerPort = Utility.GetLPDServerPort();
                        string saveInstallFolder = Utility.GetInstallPath() + "/Avalon/ScaleImages/XpsBanner/";
                        if (!Directory.Exists(saveInstallFolder))
                        {
                            Directory.CreateDirectory(saveInstallFolder);
                        }
                        string fileName = curBannerEn.Uda02;
                        string filePath = saveInstallFolder + fileName;

                        //send file to uservice to save
                        try
                        {
                            if (System.IO.File.Exists(filePath))
                            {
                                XPSHelper.SendImgFileToUservice(ip, lpdServerPort.ToString(), filePath, fileName);
                            }
                            else
                            {
                                log.Error(string.Format("banner config exception, image file named: {0} does not exist!", fileName));
                            }

                        }
                        catch (Exception ex)
                        {
                            log.Error("XPSHelper.SendImgFileToUservice error!", ex);
                        }
                    }
                    #region send image of watermark to Uservice
                    // This stays null unless the printer has a non-blank watermark ID and
                    // XpsWaterMarkEnabled is "Y"; in that case UpdatePrinter receives null.
                    XpsWaterMarkConfigEntity curWatermarkEn = null;
                    if (!string.IsNullOrEmpty(curPrinterEn.XpsWaterMark) && !string.IsNullOrEmpty(curPrinterEn.XpsWaterMark.Trim()) && !string.IsNullOrEmpty(curPrinterEn.XpsWaterMarkEnabled) && curPrinterEn.XpsWaterMarkEnabled == "Y")
                    {
                        curWatermarkEn = PrintersBLL.GetPrinterXpsWatermarkByID(int.Parse(curPrinterEn.XpsWaterMark.Trim()));
                        // Only watermark type "1" has an image to push, and it is taken from the
                        // Watermark subfolder instead of XpsBanner.
                        if (curWatermarkEn.WaterMarkType == "1")
                        {
                            string hostName = Dns.GetHostName();
                            string ip = Utility.GetIPbyHostName(hostName);
                            int lpdServerPort = Utility.GetLPDServerPort();
                            string saveInstallFolder = Utility.GetInstallPath() + "/Avalon/ScaleImages/Watermark/";
                            if (!Directory.Exists(saveInstallFolder))
                            {
                                Directory.CreateDirectory(saveInstallFolder);
                            }
                            string fileName = curWatermarkEn.Uda02;
                            string filePath = saveInstallFolder + fileName;

                            //send file to uservice to save
                            try
                            {
                                if (System.IO.File.Exists(filePath))
                                {
                                    XPSHelper.SendImgFileToUservice(ip, lpdServerPort.ToString(), filePath, fileName);
                                }
                                else
                                {
                                    log.Error(string.Format("watermark config exception, image file named: {0} does not exist!", fileName));
                                }

                            }
                            catch (Exception ex)
                            {
                                log.Error("XPSHelper.SendImgFileToUservice error!", ex);
                            }
                        }
                    }
                    #endregion
                    // An IsMonitored value of "Y" becomes true for the boolean argument; every
                    // other value passes false.
                    PrintersBLL.UpdatePrinter(curPrinterEn, curPrinterEn.IsMonitored == "Y", curBannerEn, curWatermarkEn);
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg6), true);
                    return;
                }

            }
            catch (Exception ex)
            {
                log.Error("Apply printer xps banner config error!", ex);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "error", string.Format("alert('{0}');", HttpUtility.JavaScriptStringEncode(ex.Message)), true);
            }
        }

    }
}
