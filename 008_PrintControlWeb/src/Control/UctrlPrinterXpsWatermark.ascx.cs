/*
 * Edits one XPS print-watermark setting, either a text or an image watermark, and keeps it in
 * session state so it survives postbacks. The config entity, the bold, italic and underline flags
 * and the watermark image URL are all stored under fixed session keys, so each user session has
 * its own copy even though the properties are static. On a first, non-postback load, Page_Load
 * fills the font, size, spacing and placeholder lists and then InitShowUI copies the stored config
 * into the controls. On later postbacks it only restores the client click handlers and which of
 * the text or image rows is shown. A host page fills the form by setting CurWatermarkConfig before
 * that first load, and reads it back to gather the form into the session-held entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Entity;
using PrintControl.Common;
using System.IO;
using System.Windows.Media;
using System.Net;

namespace PrintControl.Web.Control
{
    public partial class UctrlPrinterXpsWatermark : System.Web.UI.UserControl
    {
        /// <summary>
        /// Backed by the session, not by a static field, so the value belongs to the current user's
        /// session and needs HttpContext.Current to have a session. It stays null until
        /// CurWatermarkConfig is set with a non-null value or its getter runs.
        /// </summary>
        private static XpsWaterMarkConfigEntity _curWatermarkConfig
        {
            get { return HttpContext.Current.Session["UctrlPrinterXpsWatermark_Config"] as XpsWaterMarkConfigEntity; }
            set { HttpContext.Current.Session["UctrlPrinterXpsWatermark_Config"] = value; }
        }
        /// <summary>
        /// The "as bool? ?? false" pattern returns false when the key is missing or holds something
        /// other than a bool. The italic and underline flags below work the same way.
        /// </summary>
        private static bool _isBold
        {
            get { return HttpContext.Current.Session["UctrlPrinterXpsWatermark_Bold"] as bool? ?? false; }
            set { HttpContext.Current.Session["UctrlPrinterXpsWatermark_Bold"] = value; }
        }
        private static bool _isItalic
        {
            get { return HttpContext.Current.Session["UctrlPrinterXpsWatermark_Italic"] as bool? ?? false; }
            set { HttpContext.Current.Session["UctrlPrinterXpsWatermark_Italic"] = value; }
        }
        private static bool _isUnderline
        {
            get { return HttpContext.Current.Session["UctrlPrinterXpsWatermark_Underline"] as bool? ?? false; }
            set { HttpContext.Current.Session["UctrlPrinterXpsWatermark_Underline"] = value; }
        }
        /// <summary>
        /// When no image has been stored, the getter builds the default placeholder URL on every
        /// read and does not save it. That URL joins the host's resolved IP, the port from
        /// Utility.GetCassiniPort and the ImgScaleDiv.jpg placeholder. The CurWatermarkConfig
        /// getter rebuilds the same string to tell that no real image was chosen.
        /// </summary>
        public static string pic
        {
            get { return HttpContext.Current.Session["UctrlPrinterXpsWatermark_Pic"] as string ?? "http://" + Utility.GetIPbyHostName(Dns.GetHostName()) + ":" + Utility.GetCassiniPort() + "/Images/ImgScaleDiv.jpg"; }
            set { HttpContext.Current.Session["UctrlPrinterXpsWatermark_Pic"] = value; }
        }

        /// <summary>
        /// Writes straight to the session-backed pic, replacing any image URL that was uploaded or
        /// loaded from a config.
        /// </summary>
        public string DefaultPic
        {
            set
            {
                pic = value;
            }
        }

        /// <summary>
        /// These setters only write the session flags. For a text config, InitShowUI later
        /// overwrites the flags from the config's Y/N values. The toolbar icons reflect these flags
        /// directly only when no config is stored.
        /// </summary>
        public bool IsBold
        {
            set
            {
                _isBold = value;
            }
        }

        public bool IsItalic
        {
            set
            {
                _isItalic = value;
            }
        }

        public bool IsUnderline
        {
            set
            {
                _isUnderline = value;
            }
        }

        /// <summary>
        /// Besides showing or hiding the name row, this decides whether the CurWatermarkConfig
        /// getter takes the name from the text box or generates one.
        /// </summary>
        public bool IsShowWatermarkName
        {
            set
            {
                trShowWatermarkName.Visible = value;
            }
        }

        /// <summary>
        /// The getter reads the form into the entity held in session and returns that same
        /// instance, so a caller that changes it is changing session state. Fields that do not
        /// apply to the chosen watermark type are set to empty strings.
        /// </summary>
        public XpsWaterMarkConfigEntity CurWatermarkConfig
        {
            get
            {
                string WaterMarkName = string.Empty;
                if (trShowWatermarkName.Visible)
                {
                    WaterMarkName = txtWatermarkName.Text;
                }
                else
                {
                    // A hidden name row gets a generated name: the first 10 of the 32 hex digits
                    // of a new GUID plus "default", for example "3f2504e04f" + "default" gives
                    // "3f2504e04fdefault". Each read of the getter produces a different name.
                    Guid id = new Guid();
                    id = Guid.NewGuid();
                    string newid = id.ToString("N");
                    WaterMarkName = newid.Substring(0, 10) + "default";
                }
                // Page-range codes "0" to "5" follow the six radio buttons in order, and only
                // codes "1" to "4" carry the text of their matching box. If no button is checked,
                // both values stay empty.
                string ShowPage = string.Empty;
                string ShowPageDes = string.Empty;
                if (rbtnShowpage1.Checked)
                {
                    ShowPage = "0";
                    ShowPageDes = string.Empty;
                }
                else if (rbtnShowpage2.Checked)
                {
                    ShowPage = "1";
                    ShowPageDes = txtShowpage2.Text;
                }
                else if (rbtnShowpage3.Checked)
                {
                    ShowPage = "2";
                    ShowPageDes = txtShowpage3.Text;
                }
                else if (rbtnShowpage4.Checked)
                {
                    ShowPage = "3";
                    ShowPageDes = txtShowpage4.Text;
                }
                else if (rbtnShowpage5.Checked)
                {
                    ShowPage = "4";
                    ShowPageDes = txtShowpage5.Text;
                }
                else if (rbtnShowpage6.Checked)
                {
                    ShowPage = "5";
                    ShowPageDes = string.Empty;
                }

                // Direction codes are "0" for left tilt, "1" for horizontal and "2" for right
                // tilt, the same mapping InitShowUI reverses. If none is checked the value stays
                // empty.
                string Direction = string.Empty;
                if (rbtnLeftTilt.Checked)
                {
                    Direction = "0";
                }
                else if (rbtnHorizon.Checked)
                {
                    Direction = "1";
                }
                else if (rbtnRightTilt.Checked)
                {
                    Direction = "2";
                }

                // Type "0" is a text watermark and "1" is an image watermark, as the switch below
                // shows. Transparency is taken as text from the slider's value box, which
                // InitShowUI fills with 255 when nothing is stored.
                string WatermarkType = rblWatermarkTypes.SelectedValue;
                string Transparency = tbxTransSliderValue.Text;

                string TextFontFamily = string.Empty;
                string TextFontSize = string.Empty;
                string TextFontcolor = string.Empty;
                string TextContent = string.Empty;
                string ImageScale = string.Empty;
                string ImageName = string.Empty;
                string TextLoop = string.Empty;
                string TextSpacing = string.Empty;
                string LineSpacing = string.Empty;

                switch (WatermarkType)
                {
                    // Text watermark: a blank colour box falls back to "000000". The loop checkbox
                    // is stored as "Y" or "N", and the spacings are the selected dropdown values.
                    case "0":
                        TextFontFamily = ddlFontfamily.SelectedValue;
                        TextFontSize = ddlFontsize.SelectedValue;

                        if (string.IsNullOrEmpty(tbxColor.Text))
                        {
                            TextFontcolor = "000000";
                        }
                        else
                        {
                            TextFontcolor = tbxColor.Text;
                        }

                        TextContent = txtWatermarkContent.Text;

                        TextLoop = chkTextLoop.Checked ? "Y" : "N";
                        TextSpacing = ddlTextSpacing.SelectedValue;
                        LineSpacing = ddlLineSpacing.SelectedValue;
                        break;
                    // Image watermark: the URL is kept only when it differs from the placeholder,
                    // so an unchanged placeholder leaves PicturePath empty. ImageName is the text
                    // after the last slash. For "a/b/w123.png" (length 12, last slash at index 3)
                    // it is Substring(4, 12 - 3 - 1 = 8), giving "w123.png". With no slash,
                    // LastIndexOf returns -1 and the whole string is taken.
                    case "1":
                        if (pic != "http://" + Utility.GetIPbyHostName(Dns.GetHostName()) + ":" + Utility.GetCassiniPort() + "/Images/ImgScaleDiv.jpg")
                        {
                            ImageScale = pic;
                            ImageName = ImageScale.Substring(ImageScale.LastIndexOf("/") + 1, ImageScale.Length - ImageScale.LastIndexOf("/") - 1);
                        }
                        break;
                }

                // The entity is reused when present, so ConfigID and any field this getter does
                // not write keep what the setter copied in. An edited config therefore keeps its
                // ID.
                if (_curWatermarkConfig == null)
                {
                    _curWatermarkConfig = new XpsWaterMarkConfigEntity();
                }
                _curWatermarkConfig.WaterMarkName = WaterMarkName;
                _curWatermarkConfig.WaterMarkType = WatermarkType;
                _curWatermarkConfig.Transparency = Transparency;
                _curWatermarkConfig.Direction = Direction;
                _curWatermarkConfig.Showpage = ShowPage;
                _curWatermarkConfig.ShowpageDes = ShowPageDes;
                _curWatermarkConfig.Textcontent = TextContent;
                _curWatermarkConfig.TextFont = TextFontFamily;
                _curWatermarkConfig.TextFontsize = TextFontSize;
                // The style flags come from the session rather than from controls, because bold,
                // italic and underline are toggled by image-button postbacks that only update
                // these flags.
                _curWatermarkConfig.TextBold = _isBold ? "Y" : "N";
                _curWatermarkConfig.TextItalic = _isItalic ? "Y" : "N";
                _curWatermarkConfig.TextUnderline = _isUnderline ? "Y" : "N";
                _curWatermarkConfig.TextFontcolor = TextFontcolor;
                _curWatermarkConfig.PicturePath = ImageScale;

                // The extra Uda slots hold the image file name (Uda02), the text-loop flag
                // (Uda03), the character spacing (Uda04) and the line spacing (Uda05). A config
                // built by this control is always marked as not a template.
                _curWatermarkConfig.Uda02 = ImageName;
                _curWatermarkConfig.IsTemplate = "N";
                _curWatermarkConfig.Uda03 = TextLoop;
                _curWatermarkConfig.Uda04 = TextSpacing;
                _curWatermarkConfig.Uda05 = LineSpacing;
                return _curWatermarkConfig;
            }
            // A non-null value is copied field by field into the session entity, creating one
            // first if needed, so the caller's own object is never what gets stored. Null clears
            // the session entry, and the next getter read then creates a fresh entity. The session
            // style flags are not touched here; InitShowUI sets them from the copied Y/N values.
            set
            {
                if (value != null)
                {
                    XpsWaterMarkConfigEntity configInfo = value;
                    if (_curWatermarkConfig == null)
                    {
                        _curWatermarkConfig = new XpsWaterMarkConfigEntity();
                    }

                    _curWatermarkConfig.ConfigID = configInfo.ConfigID;
                    //watermark name
                    _curWatermarkConfig.WaterMarkName = configInfo.WaterMarkName;
                    //watermark type
                    _curWatermarkConfig.WaterMarkType = configInfo.WaterMarkType;
                    //transparency
                    _curWatermarkConfig.Transparency = configInfo.Transparency;
                    //direction
                    _curWatermarkConfig.Direction = configInfo.Direction;
                    //showpage
                    _curWatermarkConfig.Showpage = configInfo.Showpage;
                    //showpagedes
                    _curWatermarkConfig.ShowpageDes = configInfo.ShowpageDes;
                    //textcontent
                    _curWatermarkConfig.Textcontent = configInfo.Textcontent;
                    //textfont
                    _curWatermarkConfig.TextFont = configInfo.TextFont;

                    _curWatermarkConfig.TextFontsize = configInfo.TextFontsize;

                    _curWatermarkConfig.TextBold = configInfo.TextBold;

                    _curWatermarkConfig.TextItalic = configInfo.TextItalic;

                    _curWatermarkConfig.TextUnderline = configInfo.TextUnderline;

                    _curWatermarkConfig.TextFontcolor = configInfo.TextFontcolor;

                    _curWatermarkConfig.PicturePath = configInfo.PicturePath;

                    _curWatermarkConfig.Uda02 = configInfo.Uda02;
                    _curWatermarkConfig.IsTemplate = configInfo.IsTemplate;
                    _curWatermarkConfig.Uda03 = configInfo.Uda03;
                    _curWatermarkConfig.Uda04 = configInfo.Uda04;
                    _curWatermarkConfig.Uda05 = configInfo.Uda05;
                }
                else
                {
                    _curWatermarkConfig = value;
                }
            }
        }

        #region 页面加载

        /// <summary>
        /// On the first load the dropdowns are filled before InitShowUI, because InitShowUI selects
        /// stored values by SelectedValue and those items must already exist. InitSpacing's
        /// defaults of 20 and 40 can then be overridden by the stored config.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitFontfamily();
                InitFontsize();
                InitSpacing();
                InitWatermarkItem();
                InitShowUI();
            }
            else
            {
                // ASP.NET does not keep ListItem attributes in view state, so the onclick handler
                // has to be added again on every postback. The row display styles are then set
                // from the selected type so the correct row stays visible after the round trip.
                for (int i = 0; i < rblWatermarkTypes.Items.Count; i++)
                {
                    rblWatermarkTypes.Items[i].Attributes.Add("onclick", "showtr(this.value)");
                }
                string watermarkType = rblWatermarkTypes.SelectedValue;
                switch (watermarkType)
                {
                    case "0":
                        trWatermarkTypeTxt.Style.Remove("display");
                        trWatermarkTypeTxt.Style.Add("display", "block");
                        trWatermarkTypeImg.Style.Remove("display");
                        trWatermarkTypeImg.Style.Add("display", "none");
                        break;
                    case "1":
                        trWatermarkTypeTxt.Style.Remove("display");
                        trWatermarkTypeTxt.Style.Add("display", "none");
                        trWatermarkTypeImg.Style.Remove("display");
                        trWatermarkTypeImg.Style.Add("display", "block");
                        break;
                }
            }
        }

        /// <summary>
        /// 初始化页面样式
        /// </summary>
        private void InitShowUI()
        {
            // textloopselected and showtr are client-side functions expected in the page markup.
            // showtr receives the clicked item's value, "0" or "1".
            chkTextLoop.Attributes.Add("onclick", "textloopselected(this.value)");

            for (int i = 0; i < rblWatermarkTypes.Items.Count; i++)
            {
                rblWatermarkTypes.Items[i].Attributes.Add("onclick", "showtr(this.value)");
            }
            // A stored config is pushed into the controls. Empty fields mostly leave each control
            // at its default or at what the Init methods selected.
            if (_curWatermarkConfig != null)
            {
                if (!string.IsNullOrEmpty(_curWatermarkConfig.WaterMarkType))
                {
                    rblWatermarkTypes.SelectedValue = _curWatermarkConfig.WaterMarkType;
                }
                // An empty direction leaves every direction button unchecked. Any non-empty value
                // other than "0", "1" or "2" falls back to left tilt.
                if (!string.IsNullOrEmpty(_curWatermarkConfig.Direction))
                {
                    switch (_curWatermarkConfig.Direction)
                    {
                        case "0":
                            rbtnLeftTilt.Checked = true;
                            break;
                        case "1":
                            rbtnHorizon.Checked = true;
                            break;
                        case "2":
                            rbtnRightTilt.Checked = true;
                            break;
                        default:
                            rbtnLeftTilt.Checked = true;
                            break;
                    }
                }

                // The slider and its value box are kept equal. An empty stored transparency starts
                // both at 255.
                if (string.IsNullOrEmpty(_curWatermarkConfig.Transparency))
                {
                    tbxTransSlider.Text = "255";
                    tbxTransSliderValue.Text = "255";
                }
                else
                {
                    tbxTransSlider.Text = _curWatermarkConfig.Transparency;
                    tbxTransSliderValue.Text = _curWatermarkConfig.Transparency;
                }

                txtWatermarkName.Text = _curWatermarkConfig.WaterMarkName;
                // This reverses the getter's page-range mapping and restores the description only
                // for codes "1" to "4". An unknown code falls back to the first option, and an
                // empty code leaves all six unchecked.
                if (!string.IsNullOrEmpty(_curWatermarkConfig.Showpage))
                {
                    switch (_curWatermarkConfig.Showpage)
                    {
                        case "0":
                            rbtnShowpage1.Checked = true;
                            break;
                        case "1":
                            rbtnShowpage2.Checked = true;
                            txtShowpage2.Text = _curWatermarkConfig.ShowpageDes;
                            break;
                        case "2":
                            rbtnShowpage3.Checked = true;
                            txtShowpage3.Text = _curWatermarkConfig.ShowpageDes;
                            break;
                        case "3":
                            rbtnShowpage4.Checked = true;
                            txtShowpage4.Text = _curWatermarkConfig.ShowpageDes;
                            break;
                        case "4":
                            rbtnShowpage5.Checked = true;
                            txtShowpage5.Text = _curWatermarkConfig.ShowpageDes;
                            break;
                        case "5":
                            rbtnShowpage6.Checked = true;
                            break;
                        default:
                            rbtnShowpage1.Checked = true;
                            break;
                    }
                }

                // For a text config, any value other than empty or exactly "N" turns a style on,
                // so a lowercase "n" counts as bold. Each flag also sets the matching icon ("0"
                // file is off, "1" file is on) and the session flag the getter later reads.
                switch (_curWatermarkConfig.WaterMarkType)
                {
                    case "0":
                        if (!string.IsNullOrEmpty(_curWatermarkConfig.TextFont))
                        {
                            ddlFontfamily.SelectedValue = _curWatermarkConfig.TextFont;
                        }

                        if (!string.IsNullOrEmpty(_curWatermarkConfig.TextFontsize))
                        {
                            ddlFontsize.SelectedValue = _curWatermarkConfig.TextFontsize;
                        }

                        txtWatermarkContent.Text = _curWatermarkConfig.Textcontent;
                        if (string.IsNullOrEmpty(_curWatermarkConfig.TextBold)
                            || _curWatermarkConfig.TextBold == "N")
                        {
                            imgbtnBold.ImageUrl = "~\\Images\\tbtn_bold0.png";
                            _isBold = false;
                        }
                        else
                        {
                            imgbtnBold.ImageUrl = "~\\Images\\tbtn_bold1.png";
                            _isBold = true;
                        }

                        if (string.IsNullOrEmpty(_curWatermarkConfig.TextItalic)
                            || _curWatermarkConfig.TextItalic == "N")
                        {
                            imgbtnItalic.ImageUrl = "~\\Images\\tbtn_italic0.png";
                            _isItalic = false;
                        }
                        else
                        {
                            imgbtnItalic.ImageUrl = "~\\Images\\tbtn_italic1.png";
                            _isItalic = true;
                        }

                        if (string.IsNullOrEmpty(_curWatermarkConfig.TextUnderline)
                            || _curWatermarkConfig.TextUnderline == "N")
                        {
                            imgbtnUnderline.ImageUrl = "~\\Images\\tbtn_underline0.png";
                            _isUnderline = false;
                        }
                        else
                        {
                            imgbtnUnderline.ImageUrl = "~\\Images\\tbtn_underline1.png";
                            _isUnderline = true;
                        }
                        //字体颜色
                        if (string.IsNullOrEmpty(_curWatermarkConfig.TextFontcolor))
                        {
                            tbxColor.Text = "000000";
                        }
                        else
                        {
                            tbxColor.Text = _curWatermarkConfig.TextFontcolor;
                        }
                        //循环打印
                        if (string.IsNullOrEmpty(_curWatermarkConfig.Uda03)
                            || _curWatermarkConfig.Uda03.ToUpper() == "N")
                        {
                            chkTextLoop.Checked = false;
                            divlefttilt.CssClass = "rbtnDivbackground1";
                            divhorizon.CssClass = "rbtnDivbackground2";
                            divrighttilt.CssClass = "rbtnDivbackground3";
                        }
                        else
                        {
                            chkTextLoop.Checked = true;
                            divlefttilt.CssClass = "rbtnDivbackground1Loop";
                            divhorizon.CssClass = "rbtnDivbackground2Loop";
                            divrighttilt.CssClass = "rbtnDivbackground3Loop";
                        }
                        //文字间距
                        if (!string.IsNullOrEmpty(_curWatermarkConfig.Uda04))
                        {
                            ddlTextSpacing.SelectedValue = _curWatermarkConfig.Uda04;
                        }
                        //行间距
                        if (!string.IsNullOrEmpty(_curWatermarkConfig.Uda05))
                        {
                            ddlLineSpacing.SelectedValue = _curWatermarkConfig.Uda05;
                        }
                        break;

                    // For an image config, the stored path becomes pic, which lets the getter
                    // treat it as a real image rather than the placeholder. The text row is hidden
                    // and the image row shown so the form starts on the image fields.
                    case "1":

                        if (!string.IsNullOrEmpty(_curWatermarkConfig.PicturePath))
                        {
                            pic = _curWatermarkConfig.PicturePath;
                        }

                        tbxColor.Text = "000000";
                        trWatermarkTypeTxt.Style.Remove("display");
                        trWatermarkTypeTxt.Style.Add("display", "none");
                        trWatermarkTypeImg.Style.Remove("display");
                        trWatermarkTypeImg.Style.Add("display", "block");
                        break;
                }
            }
            else
            {
                // With no stored config the form starts as a text watermark: left tilt, all pages,
                // black colour, transparency 255 and the first font and size. The style icons
                // follow whatever the session flags hold, which the IsBold, IsItalic and
                // IsUnderline setters may already have set.
                rblWatermarkTypes.SelectedValue = "0";
                rbtnLeftTilt.Checked = true;
                txtWatermarkName.Text = string.Empty;
                rbtnShowpage1.Checked = true;

                if (!_isBold)
                {
                    imgbtnBold.ImageUrl = "~\\Images\\tbtn_bold0.png";
                }
                else
                {
                    imgbtnBold.ImageUrl = "~\\Images\\tbtn_bold1.png";
                }

                if (!_isItalic)
                {
                    imgbtnItalic.ImageUrl = "~\\Images\\tbtn_italic0.png";
                }
                else
                {
                    imgbtnItalic.ImageUrl = "~\\Images\\tbtn_italic1.png";
                }

                if (!_isUnderline)
                {
                    imgbtnUnderline.ImageUrl = "~\\Images\\tbtn_underline0.png";
                }
                else
                {
                    imgbtnUnderline.ImageUrl = "~\\Images\\tbtn_underline1.png";
                }

                tbxColor.Text = "000000";
                tbxTransSlider.Text = "255";
                tbxTransSliderValue.Text = "255";
                ddlFontfamily.SelectedIndex = 0;
                ddlFontsize.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 初始化大小
        /// </summary>
        private void InitFontsize()
        {
            // A fixed list of sizes, where each item's text is also its value. InitShowUI selects
            // a stored size by that value, so only sizes in this list can be restored.
            ddlFontsize.Items.Clear();
            ddlFontsize.Items.Add("5");
            ddlFontsize.Items.Add("5.5");
            ddlFontsize.Items.Add("6.5");
            ddlFontsize.Items.Add("7.5");
            ddlFontsize.Items.Add("8");
            ddlFontsize.Items.Add("9");
            ddlFontsize.Items.Add("10");
            ddlFontsize.Items.Add("10.5");
            ddlFontsize.Items.Add("11");
            ddlFontsize.Items.Add("12");
            ddlFontsize.Items.Add("14");
            ddlFontsize.Items.Add("16");
            ddlFontsize.Items.Add("18");
            ddlFontsize.Items.Add("20");
            ddlFontsize.Items.Add("22");
            ddlFontsize.Items.Add("24");
            ddlFontsize.Items.Add("26");
            ddlFontsize.Items.Add("28");
            ddlFontsize.Items.Add("36");
            ddlFontsize.Items.Add("48");
            ddlFontsize.Items.Add("72");
        }

        /// <summary>
        /// 初始化文字图形间距
        /// </summary>
        private void InitSpacing()
        {
            ddlTextSpacing.Items.Clear();
            ddlLineSpacing.Items.Clear();
            // The loop runs from 10 to 400 in steps of 10 (the bound 401 includes 400), giving 40
            // identical entries in each list. Both selected defaults must be among these values.
            for (int i = 10; i < 401; i = i + 10)
            {
                ddlTextSpacing.Items.Add(i.ToString());
                ddlLineSpacing.Items.Add(i.ToString());
            }
            ddlTextSpacing.SelectedValue = "20";
            ddlLineSpacing.SelectedValue = "40";
        }

        /// <summary>
        /// 初始化Fontfamily
        /// </summary>
        private void InitFontfamily()
        {
            // The fonts listed are those installed on the server machine, read through WPF's
            // Fonts.SystemFontFamilies. A family with a zh-cn name is shown by that name,
            // otherwise by its en-us name, and a family with neither is skipped. The names are
            // sorted before binding.
            ddlFontfamily.Items.Clear();
            List<string> fonts = new List<string>();
            foreach (FontFamily ff in Fonts.SystemFontFamilies)
            {
                LanguageSpecificStringDictionary lssd = ff.FamilyNames;
                if (lssd.ContainsKey(System.Windows.Markup.XmlLanguage.GetLanguage("zh-cn")))
                {
                    string ffName = null;
                    if (lssd.TryGetValue(System.Windows.Markup.XmlLanguage.GetLanguage("zh-cn"), out ffName))
                        fonts.Add(ffName);
                }
                else
                {
                    string ffName = null;
                    if (lssd.TryGetValue(System.Windows.Markup.XmlLanguage.GetLanguage("en-us"), out ffName))
                        fonts.Add(ffName);
                }
            }
            fonts.Sort();
            ddlFontfamily.DataSource = fonts;
            ddlFontfamily.DataBind();
        }

        /// <summary>
        /// 初始化可用项目
        /// </summary>
        private void InitWatermarkItem()
        {
            // Each item shows localised text from the resources, and its value is a label followed
            // by a %...% token, for example "User:%User%". btnAdd_Click appends that value to the
            // watermark text.
            lstWatermark.Items.Clear();
            lstWatermark.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Printer"), "Printer:%PrinterName%"));
            lstWatermark.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_ServerName"), "Printer server name:%PrinterServer%"));
            lstWatermark.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Computer"), "Computer:%Computer%"));
            lstWatermark.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_User"), "User:%User%"));
            lstWatermark.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_IP"), "IP:%IP%"));
            lstWatermark.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_MAC"), "MAC:%MAC%"));
            lstWatermark.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Document"), "Document:%Document%"));
            lstWatermark.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_SubmitTime"), "Submit time:%SubmitTime%"));
            lstWatermark.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Copies"), "Copies:%Copies%"));
            lstWatermark.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Pages"), "Pages:%Pages%"));
            lstWatermark.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_CardID"), "Card Id:%CardId%"));
        }

        #endregion

        /// <summary>
        /// Each non-empty upload whose lower-cased extension is .jpg, .gif, .png or .bmp is saved
        /// under the install path's Avalon/ScaleImages/Watermark folder, which is created if
        /// missing. Other extensions are skipped without a message.
        /// </summary>
        protected void btnUploadImgfile_Click(object sender, EventArgs e)
        {
            Random rd = new Random();
            for (int i = 0; i < Request.Files.Count; i++)
            {
                if (Request.Files[i].ContentLength > 0)
                {
                    string strExt = Path.GetExtension(Request.Files[i].FileName).ToLower();
                    if (".jpg|.gif|.png|.bmp".Split('|').Contains(strExt))
                    {
                        //产生文件名
                        string strFileName = DateTime.Now.ToString("yyyyMMddHHmmss") + rd.Next(100, 999).ToString() + strExt;
                        string strPath = Utility.GetInstallPath() + "/Avalon/ScaleImages/Watermark/";
                        if (!Directory.Exists(strPath))
                        {
                            System.IO.Directory.CreateDirectory(strPath);
                        }
                        strPath += strFileName;
                        Request.Files[i].SaveAs(strPath);
                        // pic is changed to the served URL of the saved file, so the getter no
                        // longer sees the placeholder and records this image. With several valid
                        // files, pic ends at the last one.
                        pic = "http://" + Utility.GetIPbyHostName(Dns.GetHostName()) + ":" + Utility.GetCassiniPort() + "/ScaleImages/Watermark/" + strFileName;
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "message", string.Format("alert('{0}');", Resources.Control.Uctrl_Banner_WarningMsg4), true);
                    }
                }
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // The list is walked from the end, so several selected items are appended in reverse
            // list order. Selecting Printer and User appends "User:%User%" and then
            // "Printer:%PrinterName%". A value already in the text is skipped, so each token is
            // added at most once.
            for (int i = lstWatermark.Items.Count - 1; i >= 0; i--)
            {
                if (lstWatermark.Items[i].Selected && !txtWatermarkContent.Text.Contains(lstWatermark.Items[i].Value))
                {
                    txtWatermarkContent.Text += lstWatermark.Items[i].Value;
                }
            }
        }

        #region 字体样式

        /// <summary>
        /// Each click flips the session flag and swaps between the "0" (off) and "1" (on) icon. The
        /// getter reads the flag, not the icon. The italic and underline handlers below follow the
        /// same pattern.
        /// </summary>
        protected void imgbtnBold_Click(object sender, ImageClickEventArgs e)
        {
            if (!_isBold)
            {
                imgbtnBold.ImageUrl = "~\\Images\\tbtn_bold1.png";
                _isBold = true;
            }
            else
            {
                imgbtnBold.ImageUrl = "~\\Images\\tbtn_bold0.png";
                _isBold = false;
            }
        }

        protected void imgbtnItalic_Click(object sender, ImageClickEventArgs e)
        {
            if (!_isItalic)
            {
                imgbtnItalic.ImageUrl = "~\\Images\\tbtn_italic1.png";
                _isItalic = true;
            }
            else
            {
                imgbtnItalic.ImageUrl = "~\\Images\\tbtn_italic0.png";
                _isItalic = false;
            }
        }

        protected void imgbtnUnderline_Click(object sender, ImageClickEventArgs e)
        {
            if (!_isUnderline)
            {
                imgbtnUnderline.ImageUrl = "~\\Images\\tbtn_underline1.png";
                _isUnderline = true;
            }
            else
            {
                imgbtnUnderline.ImageUrl = "~\\Images\\tbtn_underline0.png";
                _isUnderline = false;
            }
        }

        #endregion
    }
}
