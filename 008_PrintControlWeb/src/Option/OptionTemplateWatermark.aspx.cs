/*
 * Edits or creates one XPS watermark template record. On the first request, Page_Load loads the
 * record named by the configID query value, keeps that ID in ViewState and hands the record to the
 * ucPrinterXpsWatermark control, or sets defaults when there is no record. On save, the record is
 * reloaded from the ViewState ID or created new. It is filled from the name and description boxes
 * and the control's current settings, marked as a template and saved through PrintersBLL. After a
 * successful save the user is sent to the template list.
 */
using System;
using System.Net;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PrintControl.Entity;
using PrintControl.Business;
using PrintControl.Common;

namespace PrintControl.Web.Option
{
    public partial class OptionTemplateWatermark : Web.Common.BasePage
    {
        /// <summary>
        /// Per request. A save reloads the record from the configID kept in ViewState.
        /// </summary>
        private XpsWaterMarkConfigEntity _curWatermarkConfig;

        /// <summary>
        /// The master page can only be set in PreInit or earlier, so the choice based on
        /// EnableMultipleGroup has to be made here.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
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
                // int.Parse throws on a non-numeric configID. Without the parameter, the page
                // starts a new template.
                if (!string.IsNullOrEmpty(Request.QueryString["configID"]))
                {
                    int configID = int.Parse(Request.QueryString["configID"]);

                    // btnSave_Click uses this ID both to reload the record and to tell an edit
                    // from a new template.
                    this.ViewState["configID"] = configID;

                    _curWatermarkConfig = PrintersBLL.GetPrinterXpsWatermarkByID(configID);
                }
                else
                {
                    _curWatermarkConfig = null;
                }

                // This also covers an ID with no matching record. The page then shows new-template
                // defaults, although ViewState still holds the ID.
                if (_curWatermarkConfig == null)
                {
                    var hostName = Dns.GetHostName();
                    string ip = Utility.GetIPbyHostName(hostName);
                    int port = Utility.GetCassiniPort();

                    this.ucPrinterXpsWatermark.CurWatermarkConfig = null;
                    this.ucPrinterXpsWatermark.IsBold = false;
                    this.ucPrinterXpsWatermark.IsItalic = false;
                    this.ucPrinterXpsWatermark.IsUnderline = false;
                    // The preview picture is addressed on this machine, using the IP resolved from
                    // its host name and the port from Utility.GetCassiniPort.
                    this.ucPrinterXpsWatermark.DefaultPic = "http://" + ip + ":" + port + "/" + "Images/ImgScaleDiv.jpg";
                    this.txtName.Text = "WaterMark Template1";
                    this.txtDesc.Text = string.Empty;
                }
                else
                {
                    this.ucPrinterXpsWatermark.CurWatermarkConfig = _curWatermarkConfig;

                    this.txtName.Text = string.IsNullOrEmpty(_curWatermarkConfig.WaterMarkName) ? string.Empty : _curWatermarkConfig.WaterMarkName;
                    this.txtDesc.Text = string.IsNullOrEmpty(_curWatermarkConfig.Uda01) ? string.Empty : _curWatermarkConfig.Uda01;
                }

                this.ucPrinterXpsWatermark.IsShowWatermarkName = false;
                string s = Request.QueryString["result"];
                // Any non-empty result value, not only success, shows the save message.
                if (!string.IsNullOrEmpty(s))
                {
                    this.lblMsg.Text = Resources.Common.Msg_Save_Success;
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string name = txtName.Text;
            XpsWaterMarkConfigEntity curConfig = PrintersBLL.GetPrinterXpsWatermarkByName(name);

            // Names must be unique among watermark records. A match blocks the save when this is a
            // new template or when the match is a different record. For example, when editing ID
            // 7, a name found on ID 7 lets the save go on, but a name found on ID 9 shows the
            // warning.
            if (curConfig != null && (this.ViewState["configID"] == null || curConfig.ConfigID != int.Parse(this.ViewState["configID"].ToString())))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", "alert('" + Resources.Option.OptionTemplate_WarningMsg4 + "');", true);
                return;
            }

            if (this.ViewState["configID"] != null)
            {
                // The field is not kept between requests, so the record is loaded again before its
                // fields are overwritten. If no record is found, the code falls through to a new
                // entity.
                _curWatermarkConfig = PrintersBLL.GetPrinterXpsWatermarkByID(int.Parse(this.ViewState["configID"].ToString()));
            }

            if (_curWatermarkConfig == null)
            {
                _curWatermarkConfig = new XpsWaterMarkConfigEntity();
            }

            _curWatermarkConfig.WaterMarkName = name;
            _curWatermarkConfig.Uda01 = txtDesc.Text;

            // Every watermark setting comes from the user control's current config; only the name
            // and description come from this page's own boxes.
            _curWatermarkConfig.WaterMarkType = ucPrinterXpsWatermark.CurWatermarkConfig.WaterMarkType;
            _curWatermarkConfig.Direction = ucPrinterXpsWatermark.CurWatermarkConfig.Direction;
            _curWatermarkConfig.Transparency = ucPrinterXpsWatermark.CurWatermarkConfig.Transparency;
            _curWatermarkConfig.Showpage = ucPrinterXpsWatermark.CurWatermarkConfig.Showpage;
            _curWatermarkConfig.ShowpageDes = ucPrinterXpsWatermark.CurWatermarkConfig.ShowpageDes;
            _curWatermarkConfig.Textcontent = ucPrinterXpsWatermark.CurWatermarkConfig.Textcontent;
            _curWatermarkConfig.TextFont = ucPrinterXpsWatermark.CurWatermarkConfig.TextFont;
            _curWatermarkConfig.TextFontsize = ucPrinterXpsWatermark.CurWatermarkConfig.TextFontsize;
            _curWatermarkConfig.TextBold = ucPrinterXpsWatermark.CurWatermarkConfig.TextBold;
            _curWatermarkConfig.TextItalic = ucPrinterXpsWatermark.CurWatermarkConfig.TextItalic;
            _curWatermarkConfig.TextUnderline = ucPrinterXpsWatermark.CurWatermarkConfig.TextUnderline;
            _curWatermarkConfig.TextFontcolor = ucPrinterXpsWatermark.CurWatermarkConfig.TextFontcolor;
            _curWatermarkConfig.PicturePath = ucPrinterXpsWatermark.CurWatermarkConfig.PicturePath;
            _curWatermarkConfig.Uda02 = ucPrinterXpsWatermark.CurWatermarkConfig.Uda02;

            // Every record saved here, whether new or edited, is flagged as a template.
            _curWatermarkConfig.IsTemplate = "Y";

            // For WaterMarkType "1", Uda02 must be non-blank, so whitespace alone is rejected.
            if (_curWatermarkConfig.WaterMarkType == "1")
            {
                // The null test comes first, so Trim is never called on null.
                if (string.IsNullOrEmpty(_curWatermarkConfig.Uda02) || string.IsNullOrEmpty(_curWatermarkConfig.Uda02.Trim()))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", "alert('" + Resources.Printer.PrinterBanner_WarningMsg9 + "');", true);
                    return;
                }
            }

            try
            {
                // If saving throws, the handler returns without a message and without redirecting.
                PrintersBLL.SavePrinterXpsWatermarkConfig(_curWatermarkConfig);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "success", "alert('" + Resources.Common.Msg_Save_Success + "');", true);
            }
            catch (Exception)
            {
                return;
            }

            // Only a save that did not throw reaches this redirect to the template list.
            Response.Redirect("~/Option/OptionTemplateList.aspx");
        }
    }
}
