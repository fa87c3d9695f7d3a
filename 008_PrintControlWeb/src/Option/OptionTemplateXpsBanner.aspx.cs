/*
 * Creates or edits one XPS banner template and stores it with IsTemplate "Y". On the first request
 * Page_Load loads the record named by the configID query value and keeps that id in ViewState.
 * Without a record, it gives the banner user control default settings. Because each request builds
 * a new page instance, btnSave_Click re-reads the record by the ViewState id. It checks that the
 * name is unique, copies every banner setting from the user control, validates barcode text or the
 * image path by BannerType, saves, and redirects to the template list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Business;
using System.Net;
using PrintControl.Web.Common;
using System.Data.SqlClient;
using System.Text.RegularExpressions;


namespace PrintControl.Web.Option
{
    public partial class OptionTemplateXpsBanner : BasePage
    {
        /// <summary>
        /// Holds the record only for the current request; it is null at the start of every postback
        /// until btnSave_Click reloads it.
        /// </summary>
        private XpsBannerConfigEntity _curXpsbannerConfig;

        protected void Page_PreInit(Object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = @"~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = @"~/OldSite.Master";
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
     
                // configID must be numeric, because int.Parse throws on any other text.
                if (!string.IsNullOrEmpty(Request.QueryString["configID"]))
                {
                    int configID = int.Parse(Request.QueryString["configID"]);
                    // Stored in ViewState because the field above does not survive postbacks;
                    // btnSave_Click reads the id back from here.
                    this.ViewState["configID"] = configID;
                    _curXpsbannerConfig = PrintersBLL.GetPrinterXpsBannerByID(configID);
                }
                else
                {
                    _curXpsbannerConfig = null;
                }

                // A new template, or an id with no matching record, gets plain text styling and a
                // default picture served from this host's IP and port.
                if (_curXpsbannerConfig == null)
                {
                    string hostname = Dns.GetHostName();
                    string ipAddress = Utility.GetIPbyHostName(hostname);
                    int port = Utility.GetCassiniPort();
                    ucPrinterXpsBanner.CurBannerConfig = null;
                    ucPrinterXpsBanner.IsBold = false;
                    ucPrinterXpsBanner.IsItalic = false;
                    ucPrinterXpsBanner.IsUnderline = false;
                    ucPrinterXpsBanner.DefaultPic = "http://" + ipAddress + ":" + port + "/Images/ImgScaleDiv.jpg";
                    txtName.Text = "XpsBanner Template1";
                    txtDesc.Text = string.Empty;
                }
                else
                {
                    ucPrinterXpsBanner.CurBannerConfig = _curXpsbannerConfig;
                    txtName.Text = string.IsNullOrEmpty(_curXpsbannerConfig.BannerName) ? string.Empty : _curXpsbannerConfig.BannerName;
                    txtDesc.Text = string.IsNullOrEmpty(_curXpsbannerConfig.Uda01) ? string.Empty : _curXpsbannerConfig.Uda01;
                }
                // The control's own banner-name field is hidden because the page edits the name in
                // txtName.
                ucPrinterXpsBanner.IsShowBannerName = false;

                // Any non-empty "result" value shows the save message.
                string re = Request.QueryString["result"];
                if (!string.IsNullOrEmpty(re))
                {
                    lblMsg.Text = Resources.Common.Msg_Save_Success;
                }
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            var configName = txtName.Text;
            var checkEntity = PrintersBLL.GetPrinterXpsBannerByName(configName);
            // A name already used by another record blocks the save, while a match on the record
            // being edited is allowed. Editing id 7 named "A" and saving "A" passes; saving "B"
            // when "B" belongs to id 9 warns.
            if (checkEntity != null && (this.ViewState["configID"] == null || checkEntity.ConfigID != int.Parse(this.ViewState["configID"].ToString())))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Option.OptionTemplate_WarningMsg4), true);
                return;
            }

            // The record is reloaded here because the field is null on a postback.
            if (_curXpsbannerConfig == null && this.ViewState["configID"] != null)
                _curXpsbannerConfig = PrintersBLL.GetPrinterXpsBannerByID(int.Parse(this.ViewState["configID"].ToString()));
            if (_curXpsbannerConfig == null)
                _curXpsbannerConfig = new XpsBannerConfigEntity();

            _curXpsbannerConfig.BannerName = configName;
            _curXpsbannerConfig.Uda01 = txtDesc.Text;
            // The settings come from the user control's CurBannerConfig, which must be non-null
            // when Save is clicked.
            _curXpsbannerConfig.BannerType = ucPrinterXpsBanner.CurBannerConfig.BannerType;
            _curXpsbannerConfig.BannerPosition = ucPrinterXpsBanner.CurBannerConfig.BannerPosition;
            _curXpsbannerConfig.Showpage = ucPrinterXpsBanner.CurBannerConfig.Showpage;
            _curXpsbannerConfig.ShowpageDes = ucPrinterXpsBanner.CurBannerConfig.ShowpageDes;
            _curXpsbannerConfig.Textcontent = ucPrinterXpsBanner.CurBannerConfig.Textcontent;
            _curXpsbannerConfig.TextFont = ucPrinterXpsBanner.CurBannerConfig.TextFont;
            _curXpsbannerConfig.TextFontsize = ucPrinterXpsBanner.CurBannerConfig.TextFontsize;
            _curXpsbannerConfig.TextBold = ucPrinterXpsBanner.CurBannerConfig.TextBold;
            _curXpsbannerConfig.TextItalic = ucPrinterXpsBanner.CurBannerConfig.TextItalic;
            _curXpsbannerConfig.TextUnderline = ucPrinterXpsBanner.CurBannerConfig.TextUnderline;
            _curXpsbannerConfig.TextFontcolor = ucPrinterXpsBanner.CurBannerConfig.TextFontcolor;
            _curXpsbannerConfig.TextTransparency = ucPrinterXpsBanner.CurBannerConfig.TextTransparency;
            _curXpsbannerConfig.PicturePath = ucPrinterXpsBanner.CurBannerConfig.PicturePath;
            _curXpsbannerConfig.Uda02 = ucPrinterXpsBanner.CurBannerConfig.Uda02;
            _curXpsbannerConfig.ImageTransparency = ucPrinterXpsBanner.CurBannerConfig.ImageTransparency;
            _curXpsbannerConfig.Barcodecontent = ucPrinterXpsBanner.CurBannerConfig.Barcodecontent;
            _curXpsbannerConfig.Barcodetype = ucPrinterXpsBanner.CurBannerConfig.Barcodetype;
            _curXpsbannerConfig.IsTemplate = "Y";

            //Banner content only support number when barcodetype is CODE128C
            if (_curXpsbannerConfig.BannerType == "2")
            {
                // Empty content is skipped by the IsNullOrEmpty test, and whitespace-only content
                // trims to "", which "*" accepts. "0123" passes, while "12A" fails.
                string pattern = @"^[0-9]*$";
                if (_curXpsbannerConfig.Barcodetype == "CODE128C" && !string.IsNullOrEmpty(_curXpsbannerConfig.Barcodecontent) &&
                    !Regex.IsMatch(_curXpsbannerConfig.Barcodecontent.Trim(), pattern))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg7), true);
                    return;
                }
                //banner content characters in {a-z A-Z 0-9 -.$/+%, and <space> }
                pattern = @"^[A-Za-z0-9\%/\-\+\$\.\s]+$";
                // "+" needs at least one character, so whitespace-only content trims to "" and
                // fails here, unlike the CODE128C check.
                if (_curXpsbannerConfig.Barcodetype != "CODE128C" && !string.IsNullOrEmpty(_curXpsbannerConfig.Barcodecontent) &&
                    !Regex.IsMatch(_curXpsbannerConfig.Barcodecontent.Trim(), pattern))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg8), true);
                    return;
                }
            }
            //checked image path
            if (_curXpsbannerConfig.BannerType == "1")
            {
                // Uda02 holds the picture for an image banner and must not be blank.
                if (string.IsNullOrEmpty(_curXpsbannerConfig.Uda02) || string.IsNullOrEmpty(_curXpsbannerConfig.Uda02.Trim()))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_WarningMsg9), true);
                    return;
                }
            }
            // If saving throws, the method returns with no message and the page stays open; on
            // success it redirects to the template list.
            try
            {
                PrintersBLL.SavePrinterXpsBannerConfig(_curXpsbannerConfig);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
            }
            catch (Exception)
            {
                return;
            }
            Response.Redirect("~/Option/OptionTemplateList.aspx");
        }
    }
}
