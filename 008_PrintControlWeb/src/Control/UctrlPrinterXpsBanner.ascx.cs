/*
 * Edits one banner configuration entity (type, position, pages and content) in a web user control,
 * and keeps its state across requests in two stores: Session holds the picture URL and the working
 * entity, and ViewState holds the bold, italic and underline flags. The host sets CurBannerConfig,
 * DefaultPic, IsShowBannerName or the style flags before the first load; on that first request
 * Page_Load fills the pick lists and calls InitShowUI, which copies the held entity into the
 * controls. On later postbacks Page_Load only reapplies row visibility for the chosen type, while
 * the click handlers append placeholder tokens, toggle style flags or store an uploaded picture.
 * Reading CurBannerConfig then gathers the controls back into the held entity and returns it. The
 * Session keys are fixed strings, so every instance of this control in one session shares the same
 * picture URL and working entity.
 */
using System;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows.Markup;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Net;
using PrintControl.Common;
using PrintControl.Entity;

namespace PrintControl.Web.Control
{
    /// <summary>
    /// XpsBanner配置
    /// </summary>
    public partial class UctrlPrinterXpsBanner : System.Web.UI.UserControl
    {
        /// <summary>
        /// 加载图片
        /// </summary>
        public string pic
        {
            get { return Session["UctrlPrinterXpsBanner_Pic"] as string ?? "http://" + Utility.GetIPbyHostName(Dns.GetHostName()) + ":" + Utility.GetCassiniPort() + "/Images/ImgScaleDiv.jpg"; }
            // Any value is stored as given; storing null makes the getter fall back to the
            // placeholder URL again.
            set { Session["UctrlPrinterXpsBanner_Pic"] = value; }
        }
        /// <summary>
        /// 设置默认加载图片
        /// </summary>
        public string DefaultPic
        {
            // This replaces the held picture URL that the getter saves as the image path.
            set { pic = value; } 
        }

        /// <summary>
        /// 当前XpsBanner配置
        /// </summary>
        private XpsBannerConfigEntity _curBannerConfig
        {
            // The entity lives in Session rather than ViewState, so it survives postbacks; the
            // "as" cast yields null when the key is missing, which InitShowUI and both
            // CurBannerConfig accessors treat as no configuration.
            get { return Session["UctrlPrinterXpsBanner_CurBannerConfig"] as XpsBannerConfigEntity; }
            set { Session["UctrlPrinterXpsBanner_CurBannerConfig"] = value; }
        }
        /// <summary>
        /// 是否加粗
        /// </summary>
        private bool _isBold
        {
            // A missing ViewState entry reads as false, so all three style flags start off on the
            // first request unless the host sets them.
            get { return ViewState["IsBold"] != null && (bool)ViewState["IsBold"]; }
            set { ViewState["IsBold"] = value; }
        }
        /// <summary>
        /// 是否斜体
        /// </summary>
        private bool _isItalic
        {
            // Missing reads as false, as for the bold flag.
            get { return ViewState["IsItalic"] != null && (bool)ViewState["IsItalic"]; }
            set { ViewState["IsItalic"] = value; }
        }
        /// <summary>
        /// 是否下划线
        /// </summary>
        private bool _isUnderline
        {
            // Missing reads as false, as for the bold flag.
            get { return ViewState["IsUnderline"] != null && (bool)ViewState["IsUnderline"]; }
            set { ViewState["IsUnderline"] = value; }
        }

        /// <summary>
        /// 是否加粗
        /// </summary>
        public bool IsBold
        {
            // Presetting this only decides the button image in the no-configuration branch of
            // InitShowUI; when the held entity is a text banner, InitShowUI overwrites the flag
            // from TextBold.
            set { _isBold = value; }
        }

        /// <summary>
        /// 是否斜体
        /// </summary>
        public bool IsItalic
        {
            // Same rule as IsBold, for TextItalic.
            set { _isItalic = value; }
        }

        /// <summary>
        /// 是否下划线
        /// </summary>
        public bool IsUnderline
        {
            // Same rule as IsBold, for TextUnderline.
            set { _isUnderline = value; }
        }

        /// <summary>
        /// 当前XpsBanner配置
        /// </summary>
        public XpsBannerConfigEntity CurBannerConfig
        {
            // Reading this is not side-effect free: it creates the held entity in Session if none
            // exists, overwrites its fields from the current controls and returns that same
            // instance, so a caller holding an earlier result sees it change on the next read.
            get
            {
                string bannerName = string.Empty;
                // With the name row hidden, a fresh name is made on each read from the first 10 of
                // the 32 lowercase hex digits of a GUID in "N" format plus "default", for example
                // "3f2a9c01bd" + "default" giving the 17-character "3f2a9c01bddefault".
                if (trShowBannerName.Visible)
                {
                    bannerName = this.txtBannerName.Text;
                }
                else
                {
                    Guid tmpguid = Guid.NewGuid();
                    string tmpguidLowerString = tmpguid.ToString("N");
                    bannerName = tmpguidLowerString.Substring(0, 10) + "default";
                }
                string showPage = string.Empty;
                string showPageDes = string.Empty;
                // Radio buttons 1 to 6 map to Showpage codes "0" to "5", the same codes InitShowUI
                // switches on; only options 2 to 5 carry their text box into ShowpageDes. If no
                // radio is checked, both values stay empty.
                if (this.rbtnShowpage1.Checked)
                {//第一页
                    showPage = "0";
                    showPageDes = string.Empty;
                }
                else if (this.rbtnShowpage2.Checked)
                {//前x页
                    showPage = "1";
                    showPageDes = this.txtShowpage2.Text;
                }
                else if (this.rbtnShowpage3.Checked)
                {//后y页
                    showPage = "2";
                    showPageDes = this.txtShowpage3.Text;
                }
                else if (this.rbtnShowpage4.Checked)
                {//奇数页
                    showPage = "3";
                    showPageDes = this.txtShowpage4.Text;
                }
                else if (this.rbtnShowpage5.Checked)
                {//偶数页
                    showPage = "4";
                    showPageDes = this.txtShowpage5.Text;
                }
                else if (this.rbtnShowpage6.Checked)
                {//全部
                    showPage = "5";
                    showPageDes = string.Empty;
                }
                // SelectedValue is an empty string when nothing is selected, and that empty string
                // is stored as is.
                string bannerPosition = this.rbtnPositionLsts.SelectedValue;
                string bannerType = this.rblBannerTypes.SelectedValue;

                string textFontFamily = string.Empty;
                string textFontSize = string.Empty;
                string textFontColor = string.Empty;
                string textTransparency = string.Empty;
                string imagePath = string.Empty;
                string imagePathShow = string.Empty;
                string barcodeType = string.Empty;
                string barcodeContent = string.Empty;
                string imgTransparency = string.Empty;
                string txtContent = string.Empty;
                string QRcodecontent = string.Empty;
                // 2 is the size stored for every type except "3", which reads it from the size
                // list.
                int QRcodesize = 2;
                // Only the fields of the chosen type are filled; all others stay empty, so each
                // read clears the other types' data in the held entity. An empty or unknown type
                // leaves every content field empty.
                switch (bannerType)
                {
                    case "0":
                        textFontFamily = this.ddlFontfamily.SelectedValue;
                        textFontSize = this.ddlFontsize.SelectedValue;
                        // An empty colour box falls back to "000000", the same six-hex-digit
                        // default InitShowUI writes into the box.
                        if (!string.IsNullOrEmpty(this.tbxColor.Text))
                        {
                            textFontColor = this.tbxColor.Text;
                        }
                        else
                        {
                            textFontColor = "000000";
                        }
                        // Transparency is taken as the raw box text without parsing, so any text
                        // the box holds is stored.
                        textTransparency = this.txtSliderValue.Text;
                        txtContent = this.txtBannerContent.Text;
                        break;
                    case "1":
                        imgTransparency = this.tbxImgSliderValue.Text;
                        // Only a picture other than the default placeholder counts as a chosen
                        // image. The default URL is rebuilt here the same way as in the pic
                        // getter, so while pic still holds it, PicturePath and Uda02 stay
                        // empty.
                        if (!pic.Equals("http://" + Utility.GetIPbyHostName(Dns.GetHostName()) + ":" + Utility.GetCassiniPort() + "/Images/ImgScaleDiv.jpg"))
                        {
                            imagePath = pic;
                            imagePathShow = imagePath.Substring(imagePath.LastIndexOf("/") + 1, imagePath.Length - imagePath.LastIndexOf("/") - 1);
                        }
                        break;
                    case "2":
                        barcodeType = this.ddlBarcodeType.SelectedValue;
                        barcodeContent = this.txtBarcodeContent.Text;
                        break;
                    case "3":
                        // Convert.ToInt32 throws a FormatException when the selected value is not
                        // a number, including the empty string when no size is selected.
                        QRcodesize = Convert.ToInt32(this.rbl2DCodeSize.SelectedValue);
                        QRcodecontent = this.txt2DCodeContent.Text;
                        break;
                }

                // The same held instance is reused and overwritten field by field. ConfigID is
                // never set here, so the value last given to the setter carries through to what
                // the getter returns.
                if (_curBannerConfig == null)
                {
                    _curBannerConfig = new XpsBannerConfigEntity();
                }
                _curBannerConfig.BannerName = bannerName;
                _curBannerConfig.BannerType = bannerType;
                _curBannerConfig.BannerPosition = bannerPosition;
                _curBannerConfig.Showpage = showPage;
                _curBannerConfig.ShowpageDes = showPageDes;
                _curBannerConfig.Textcontent = txtContent;
                _curBannerConfig.TextFont = textFontFamily;
                _curBannerConfig.TextFontsize = textFontSize;
                // The flags are written as "Y" or "N"; InitShowUI treats anything other than empty
                // or "N" as on.
                _curBannerConfig.TextBold = _isBold ? "Y" : "N";
                _curBannerConfig.TextItalic = _isItalic ? "Y" : "N";
                _curBannerConfig.TextUnderline = _isUnderline ? "Y" : "N";
                _curBannerConfig.TextFontcolor = textFontColor;
                _curBannerConfig.TextTransparency = textTransparency;
                _curBannerConfig.PicturePath = imagePath;
                _curBannerConfig.Uda02 = imagePathShow;
                _curBannerConfig.ImageTransparency = imgTransparency;
                _curBannerConfig.Barcodecontent = barcodeContent;
                _curBannerConfig.Barcodetype = barcodeType;
                // IsTemplate is always "N" after a read, whatever value the setter copied in.
                _curBannerConfig.IsTemplate = "N";
                _curBannerConfig.QRcodecontent = QRcodecontent;
                _curBannerConfig.QRcodesize = QRcodesize;
                
                return _curBannerConfig;
            }
            set
            {
                // The setter copies field by field into the held instance instead of storing the
                // given object, so later reads keep mutating the Session copy and never the
                // caller's object.
                if (value != null)
                {
                    XpsBannerConfigEntity bannerEntity = value as XpsBannerConfigEntity;

                    if (_curBannerConfig == null)
                    {
                        _curBannerConfig = new XpsBannerConfigEntity();
                    }
                    // This is the only place ConfigID is written; the getter leaves it untouched.
                    _curBannerConfig.ConfigID = bannerEntity.ConfigID;
                    _curBannerConfig.BannerName = bannerEntity.BannerName;
                    _curBannerConfig.BannerType = bannerEntity.BannerType;
                    _curBannerConfig.BannerPosition = bannerEntity.BannerPosition;
                    _curBannerConfig.Showpage = bannerEntity.Showpage;
                    _curBannerConfig.ShowpageDes = bannerEntity.ShowpageDes;
                    _curBannerConfig.Textcontent = bannerEntity.Textcontent;
                    _curBannerConfig.TextFont = bannerEntity.TextFont;
                    _curBannerConfig.TextFontsize = bannerEntity.TextFontsize;
                    _curBannerConfig.TextBold = bannerEntity.TextBold;
                    _curBannerConfig.TextItalic = bannerEntity.TextItalic;
                    _curBannerConfig.TextUnderline = bannerEntity.TextUnderline;
                    _curBannerConfig.TextFontcolor = bannerEntity.TextFontcolor;
                    _curBannerConfig.TextTransparency = bannerEntity.TextTransparency;
                    _curBannerConfig.PicturePath = bannerEntity.PicturePath;
                    _curBannerConfig.Uda02 = bannerEntity.Uda02;
                    _curBannerConfig.ImageTransparency = bannerEntity.ImageTransparency;
                    _curBannerConfig.Barcodecontent = bannerEntity.Barcodecontent;
                    _curBannerConfig.Barcodetype = bannerEntity.Barcodetype;
                    _curBannerConfig.IsTemplate = bannerEntity.IsTemplate;
                    _curBannerConfig.QRcodesize = bannerEntity.QRcodesize;
                    _curBannerConfig.QRcodecontent = bannerEntity.QRcodecontent;
                }
                else
                {
                    // Passing null stores null under the Session key, so InitShowUI then takes its
                    // no-configuration branch and the next read of the getter starts from a new
                    // entity with an empty ConfigID.
                    _curBannerConfig = value;
                }
            }
        }

        /// <summary>
        /// 是否显示批注名称
        /// </summary>
        public bool IsShowBannerName
        {
            // When hidden, the getter ignores txtBannerName and generates a random name instead.
            set { this.trShowBannerName.Visible = value; }
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The lists are filled before InitShowUI because it selects font family, font size and
            // banner type by value, which needs the matching items to exist.
            if (!IsPostBack)
            {
                InitFontfamily();
                InitFontsize();
                InitBannerItem();
                InitBarcodeItem();
                Init2DcodeItem();
                InitShowUI();
            }
            else
            {
                // ListItem attributes are not kept in ViewState, so the client-side onclick
                // handler is attached again on every postback.
                for (int i = 0; i < this.rblBannerTypes.Items.Count; i++)
                {
                    this.rblBannerTypes.Items[i].Attributes.Add("onclick", "showtr(this.value)");
                }
                // The server re-sends the row display styles for the selected type so the visible
                // rows match that type after the round trip; an empty or unknown type leaves the
                // styles unchanged.
                string bannerType = this.rblBannerTypes.SelectedValue;
                switch (bannerType)
                { 
                    // Exactly one of the four type rows gets display:block and the other three get
                    // none.
                    case "0":
                        this.trBannerTypeTxt.Style.Remove("display");
                        this.trBannerTypeTxt.Style.Add("display", "block");
                        this.trBannerTypeImg.Style.Remove("display");
                        this.trBannerTypeImg.Style.Add("display", "none");
                        this.trBannerTypeBarcode.Style.Remove("display");
                        this.trBannerTypeBarcode.Style.Add("display", "none");
                        this.trBannerType2DCode.Style.Remove("display");
                        this.trBannerType2DCode.Style.Add("display", "none");
                        break;
                    case "1":
                        this.trBannerTypeTxt.Style.Remove("display");
                        this.trBannerTypeTxt.Style.Add("display", "none");
                        this.trBannerTypeImg.Style.Remove("display");
                        this.trBannerTypeImg.Style.Add("display", "block");
                        this.trBannerTypeBarcode.Style.Remove("display");
                        this.trBannerTypeBarcode.Style.Add("display", "none");
                        this.trBannerType2DCode.Style.Remove("display");
                        this.trBannerType2DCode.Style.Add("display", "none");
                        break;
                    case "2":
                        this.trBannerTypeTxt.Style.Remove("display");
                        this.trBannerTypeTxt.Style.Add("display", "none");
                        this.trBannerTypeImg.Style.Remove("display");
                        this.trBannerTypeImg.Style.Add("display", "none");
                        this.trBannerTypeBarcode.Style.Remove("display");
                        this.trBannerTypeBarcode.Style.Add("display", "block");
                        this.trBannerType2DCode.Style.Remove("display");
                        this.trBannerType2DCode.Style.Add("display", "none");
                        break;
                    case "3":
                        this.trBannerTypeTxt.Style.Remove("display");
                        this.trBannerTypeTxt.Style.Add("display", "none");
                        this.trBannerTypeImg.Style.Remove("display");
                        this.trBannerTypeImg.Style.Add("display", "none");
                        this.trBannerTypeBarcode.Style.Remove("display");
                        this.trBannerTypeBarcode.Style.Add("display", "none");
                        this.trBannerType2DCode.Style.Remove("display");
                        this.trBannerType2DCode.Style.Add("display", "block");
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 初始化条码内容项
        /// </summary>
        private void InitBarcodeItem()
        {
            // The item values are the placeholder tokens appended into the barcode text; unlike
            // the text-banner list they carry no label, except the card ID item, whose value keeps
            // its "Card Id:" prefix.
            this.lstBarcodeItems.Items.Clear();
            lstBarcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Printer"), "%PrinterName%"));
            lstBarcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_ServerName"), "%PrinterServer%"));
            lstBarcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Computer"), "%Computer%"));
            lstBarcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_User"), "%User%"));
            lstBarcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_IP"), "%IP%"));
            lstBarcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_MAC"), "%MAC%"));
            lstBarcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Document"), "%Document%"));
            lstBarcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_SubmitTime"), "%SubmitTime%"));
            lstBarcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Copies"), "%Copies%"));
            lstBarcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Pages"), "%Pages%"));
            lstBarcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_CardID"), "Card Id:%CardId%"));
        }

        /// <summary>
        /// 初始化2D条码内容项
        /// </summary>
        private void Init2DcodeItem()
        {
            // Same items and values as the barcode list, appended into the 2D code text instead.
            this.lst2DcodeItems.Items.Clear();
            lst2DcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Printer"), "%PrinterName%"));
            lst2DcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_ServerName"), "%PrinterServer%"));
            lst2DcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Computer"), "%Computer%"));
            lst2DcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_User"), "%User%"));
            lst2DcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_IP"), "%IP%"));
            lst2DcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_MAC"), "%MAC%"));
            lst2DcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Document"), "%Document%"));
            lst2DcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_SubmitTime"), "%SubmitTime%"));
            lst2DcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Copies"), "%Copies%"));
            lst2DcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Pages"), "%Pages%"));
            lst2DcodeItems.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_CardID"), "Card Id:%CardId%"));
        }

        /// <summary>
        /// 初始化批注UI
        /// </summary>
        private void InitShowUI()
        {
            // Each type item calls the client-side showtr with its own value when clicked,
            // switching rows without a postback.
            for (int i = 0; i < this.rblBannerTypes.Items.Count; i++)
            {
                this.rblBannerTypes.Items[i].Attributes.Add("onclick", "showtr(this.value)");
            }

            // With a held entity, the controls are restored from it; otherwise the defaults in the
            // else branch are applied.
            if (_curBannerConfig != null)
            {
                if (!string.IsNullOrEmpty(_curBannerConfig.BannerType))
                {//批注类型
                    // The stored value must match one of the list's items for the selection to
                    // take.
                    this.rblBannerTypes.SelectedValue = _curBannerConfig.BannerType;
                }
                if (!string.IsNullOrEmpty(_curBannerConfig.BannerPosition))
                {//批注位置
                    this.rbtnPositionLsts.SelectedValue = _curBannerConfig.BannerPosition;
                }
                // The name is restored even when the name row is hidden, in which case the getter
                // does not read it back.
                this.txtBannerName.Text = _curBannerConfig.BannerName;
                // An empty Showpage skips this switch, while an unknown non-empty code falls to
                // the first-page option.
                if (!string.IsNullOrEmpty(_curBannerConfig.Showpage))
                {//打印页面
                    switch (_curBannerConfig.Showpage)
                    { 
                        case "0":
                            rbtnShowpage1.Checked = true;
                            break;
                        case "1":
                            rbtnShowpage2.Checked = true;
                            this.txtShowpage2.Text = _curBannerConfig.ShowpageDes;
                            break;
                        case "2":
                            rbtnShowpage3.Checked = true;
                            this.txtShowpage3.Text = _curBannerConfig.ShowpageDes;
                            break;
                        case "3":
                            rbtnShowpage4.Checked = true;
                            this.txtShowpage4.Text = _curBannerConfig.ShowpageDes;
                            break;
                        case "4":
                            rbtnShowpage5.Checked = true;
                            this.txtShowpage5.Text = _curBannerConfig.ShowpageDes;
                            break;
                        case "5":
                            rbtnShowpage6.Checked = true;
                            break;
                        default:
                            rbtnShowpage1.Checked = true;
                            break;  
                    }
                }
                // Each case fills the chosen type's controls and resets the other types' inputs to
                // their defaults: colour "000000", sliders "255" and the first entry of the font
                // and barcode lists.
                switch (_curBannerConfig.BannerType)
                {//如果为文字批注类型
                    case "0":
                        // Empty font values leave the list on whatever item it already shows after
                        // InitFontfamily and InitFontsize.
                        if (!string.IsNullOrEmpty(_curBannerConfig.TextFont))
                        {
                            this.ddlFontfamily.SelectedValue = _curBannerConfig.TextFont;
                        }
                        if (!string.IsNullOrEmpty(_curBannerConfig.TextFontsize))
                        {
                            this.ddlFontsize.SelectedValue = _curBannerConfig.TextFontsize;
                        }
                        this.txtBannerContent.Text = _curBannerConfig.Textcontent;
                        // The style flags are restored along with the button images,
                        // because the getter reads the flags, not the images.
                        if (string.IsNullOrEmpty(_curBannerConfig.TextBold)
                            || _curBannerConfig.TextBold == "N")
                        {
                            this.imgbtnBold.ImageUrl = "~\\Images\\tbtn_bold0.png";
                            _isBold = false;
                        }
                        else
                        {
                            this.imgbtnBold.ImageUrl = "~\\Images\\tbtn_bold1.png";
                            _isBold = true;
                        }
                        if (string.IsNullOrEmpty(_curBannerConfig.TextItalic)
                            || _curBannerConfig.TextItalic == "N")
                        {
                            this.imgbtnItalic.ImageUrl = "~\\Images\\tbtn_italic0.png";
                            _isItalic = false;
                        }
                        else
                        {
                            this.imgbtnItalic.ImageUrl = "~\\Images\\tbtn_italic1.png";
                            _isItalic = true;
                        }
                        if (string.IsNullOrEmpty(_curBannerConfig.TextUnderline)
                            || _curBannerConfig.TextUnderline == "N")
                        {
                            this.imgbtnUnderline.ImageUrl = "~\\Images\\tbtn_underline0.png";
                            _isUnderline = false;
                        }
                        else
                        {
                            this.imgbtnUnderline.ImageUrl = "~\\Images\\tbtn_underline1.png";
                            _isUnderline = true;
                        }
                        // An empty stored colour shows as "000000", matching the getter's
                        // fallback.
                        if (string.IsNullOrEmpty(_curBannerConfig.TextFontcolor))
                        {
                            this.tbxColor.Text = "000000";
                        }
                        else
                        {
                            this.tbxColor.Text = _curBannerConfig.TextFontcolor;
                        }
                        if (string.IsNullOrEmpty(_curBannerConfig.TextTransparency))
                        {
                            // "255" is the default for both sliders, and each slider box and its
                            // value box are set together so they agree; the getter reads only the
                            // value box.
                            this.tbxSliderE.Text = "255";
                            this.txtSliderValue.Text = "255";
                        }
                        else
                        {
                            this.tbxSliderE.Text = _curBannerConfig.TextTransparency;
                            this.txtSliderValue.Text = _curBannerConfig.TextTransparency;
                        }
                        // The image slider and barcode type are reset so that switching to those
                        // types starts from defaults.
                        this.tbxImgSlider.Text = "255";
                        this.tbxImgSliderValue.Text = "255";
                        this.ddlBarcodeType.SelectedIndex = 0;
                        break;
                    //如果为图片批注类型
                    case "1":
                        // The image slider defaults to "255" when no transparency was stored, like
                        // the text slider.
                        if (string.IsNullOrEmpty(_curBannerConfig.ImageTransparency))
                        {
                            this.tbxImgSlider.Text = "255";
                            this.tbxImgSliderValue.Text = "255";
                        }
                        else
                        {
                            this.tbxImgSlider.Text = _curBannerConfig.ImageTransparency;
                            this.tbxImgSliderValue.Text = _curBannerConfig.ImageTransparency;
                        }
                        if (!string.IsNullOrEmpty(_curBannerConfig.PicturePath))
                        {
                            // The stored picture goes into pic, because that is
                            // where the getter reads the image path from. An empty path leaves pic
                            // as it was.
                            pic = _curBannerConfig.PicturePath;
                        }
                        
                        // The text and barcode inputs are reset so that switching type shows
                        // defaults rather than stale values.
                        this.tbxColor.Text = "000000";
                        this.txtSliderValue.Text = "255";
                        this.tbxSliderE.Text = "255";
                        this.ddlBarcodeType.SelectedIndex = 0;
                        this.ddlFontfamily.SelectedIndex = 0;
                        this.ddlFontsize.SelectedIndex = 0;

                        this.trBannerTypeTxt.Style.Remove("display");
                        this.trBannerTypeTxt.Style.Add("display", "none");
                        this.trBannerTypeImg.Style.Remove("display");
                        this.trBannerTypeImg.Style.Add("display", "block");
                        this.trBannerTypeBarcode.Style.Remove("display");
                        this.trBannerTypeBarcode.Style.Add("display", "none");
                        break;
                    case "2":
                        // An empty barcode type keeps the list's current selection.
                        if (!string.IsNullOrEmpty(_curBannerConfig.Barcodetype))
                        {
                            this.ddlBarcodeType.SelectedValue = _curBannerConfig.Barcodetype;
                        }
                        this.txtBarcodeContent.Text = _curBannerConfig.Barcodecontent;
                        this.tbxColor.Text = "000000";
                        this.txtSliderValue.Text = "255";
                        this.tbxSliderE.Text = "255";
                        this.tbxImgSlider.Text = "255";
                        this.tbxImgSliderValue.Text = "255";
                        this.ddlFontfamily.SelectedIndex = 0;
                        this.ddlFontsize.SelectedIndex = 0;

                        this.trBannerTypeTxt.Style.Remove("display");
                        this.trBannerTypeTxt.Style.Add("display", "none");
                        this.trBannerTypeImg.Style.Remove("display");
                        this.trBannerTypeImg.Style.Add("display", "none");
                        this.trBannerTypeBarcode.Style.Remove("display");
                        this.trBannerTypeBarcode.Style.Add("display", "block");
                        break;
                    case "3":
                        // A size of 0 counts as unset and leaves the size list as it is.
                        if (_curBannerConfig.QRcodesize != 0)
                        {
                            this.rbl2DCodeSize.SelectedValue = _curBannerConfig.QRcodesize.ToString();
                        }
                        this.txt2DCodeContent.Text = _curBannerConfig.QRcodecontent;
                        this.tbxColor.Text = "000000";
                        this.txtSliderValue.Text = "255";
                        this.tbxSliderE.Text = "255";
                        this.tbxImgSlider.Text = "255";
                        this.tbxImgSliderValue.Text = "255";
                        this.ddlFontfamily.SelectedIndex = 0;
                        this.ddlFontsize.SelectedIndex = 0;

                        this.trBannerTypeTxt.Style.Remove("display");
                        this.trBannerTypeTxt.Style.Add("display", "none");
                        this.trBannerTypeImg.Style.Remove("display");
                        this.trBannerTypeImg.Style.Add("display", "none");
                        this.trBannerTypeBarcode.Style.Remove("display");
                        this.trBannerTypeBarcode.Style.Add("display", "none");
                        this.trBannerType2DCode.Style.Remove("display");
                        this.trBannerType2DCode.Style.Add("display", "block");
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // With no configuration, the page starts as a text banner at position "TL" on the
                // first page. The style buttons show whatever the flags hold at that
                // moment, not a forced off state.
                this.rblBannerTypes.SelectedValue = "0";
                // "TL" must be one of the position list's values for this selection to take.
                this.rbtnPositionLsts.SelectedValue = "TL";
                this.txtBannerName.Text = string.Empty;
                rbtnShowpage1.Checked = true;
                if (!_isBold)
                {
                    this.imgbtnBold.ImageUrl = "~\\Images\\tbtn_bold0.png";
                }
                else
                {
                    this.imgbtnBold.ImageUrl = "~\\Images\\tbtn_bold1.png";
                }
                if (!_isItalic)
                {
                    this.imgbtnItalic.ImageUrl = "~\\Images\\tbtn_italic0.png";
                }
                else
                {
                    this.imgbtnItalic.ImageUrl = "~\\Images\\tbtn_italic1.png";
                }
                if (!_isUnderline)
                {
                    this.imgbtnUnderline.ImageUrl = "~\\Images\\tbtn_underline0.png";
                }
                else
                {
                    this.imgbtnUnderline.ImageUrl = "~\\Images\\tbtn_underline1.png";
                }

                // The same defaults as the typed branches, so a new banner starts with black text
                // and both sliders at 255.
                this.tbxColor.Text = "000000";
                this.txtSliderValue.Text = "255";
                this.tbxSliderE.Text = "255";
                this.tbxImgSlider.Text = "255";
                this.tbxImgSliderValue.Text = "255";
                this.ddlBarcodeType.SelectedIndex = 0;
                this.ddlFontfamily.SelectedIndex = 0;
                this.ddlFontsize.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 初始化字号
        /// </summary>
        private void InitFontsize()
        {
            // Each size is added with the same text and value, so TextFontsize holds one of these
            // strings, such as "10.5".
            this.ddlFontsize.Items.Clear();
            this.ddlFontsize.Items.Add("5");
            this.ddlFontsize.Items.Add("5.5");
            this.ddlFontsize.Items.Add("6.5");
            this.ddlFontsize.Items.Add("7.5");
            this.ddlFontsize.Items.Add("8");
            this.ddlFontsize.Items.Add("9");
            this.ddlFontsize.Items.Add("10");
            this.ddlFontsize.Items.Add("10.5");
            this.ddlFontsize.Items.Add("11");
            this.ddlFontsize.Items.Add("12");
            this.ddlFontsize.Items.Add("14");
            this.ddlFontsize.Items.Add("16");
            this.ddlFontsize.Items.Add("18");
            this.ddlFontsize.Items.Add("20");
            this.ddlFontsize.Items.Add("22");
            this.ddlFontsize.Items.Add("24");
            this.ddlFontsize.Items.Add("26");
            this.ddlFontsize.Items.Add("28");
            this.ddlFontsize.Items.Add("36");
            this.ddlFontsize.Items.Add("48");
            this.ddlFontsize.Items.Add("72");
        }

        /// <summary>
        /// 初始化字体
        /// </summary>
        private void InitFontfamily()
        {
            // Font names come from the WPF font families installed on the server machine, not the
            // browser's.
            this.ddlFontfamily.Items.Clear();
            List<string> fontnames = new List<string>();
            foreach (FontFamily item in Fonts.SystemFontFamilies)
            {
                // A family's Chinese (zh-cn) name is preferred; otherwise its en-us name is used,
                // and a family with neither is left out.
                LanguageSpecificStringDictionary lssdTypefaceName = item.FamilyNames;
                if (!lssdTypefaceName.ContainsKey(XmlLanguage.GetLanguage("zh-cn")))
                {
                    string tempName = null;
                    if (lssdTypefaceName.TryGetValue(XmlLanguage.GetLanguage("en-us"), out tempName))
                    {
                        fontnames.Add(tempName);
                    }
                }
                else
                {
                    string tempName2 = null;
                    if (lssdTypefaceName.TryGetValue(XmlLanguage.GetLanguage("zh-cn"), out tempName2))
                    {
                        fontnames.Add(tempName2);
                    }
                }
            }
            // The list is sorted with the default string comparison and duplicates are kept, so
            // two families with the same name both appear.
            fontnames.Sort();
            this.ddlFontfamily.DataSource = fontnames;
            this.ddlFontfamily.DataBind();
        }

        /// <summary>
        /// 初始化批注内容
        /// </summary>
        private void InitBannerItem()
        {
            // Unlike the barcode and 2D lists, each value here carries an English label before its
            // token, for example "Printer:%PrinterName%", and the whole value is appended into the
            // banner text.
            this.lstBanner.Items.Clear();
            lstBanner.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Printer"), "Printer:%PrinterName%"));
            lstBanner.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_ServerName"), "Printer server name:%PrinterServer%"));
            lstBanner.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Computer"), "Computer:%Computer%"));
            lstBanner.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_User"), "User:%User%"));
            lstBanner.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_IP"), "IP:%IP%"));
            lstBanner.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_MAC"), "MAC:%MAC%"));
            lstBanner.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Document"), "Document:%Document%"));
            lstBanner.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_SubmitTime"), "Submit time:%SubmitTime%"));
            lstBanner.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Copies"), "Copies:%Copies%"));
            lstBanner.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Pages"), "Pages:%Pages%"));
            lstBanner.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_CardID"), "Card Id:%CardId%"));
        }

        /// <summary>
        /// 加载新图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUploadImgfile_Click(object sender, EventArgs e)
        {
            // Every posted file with content and an allowed extension is saved; pic ends up
            // pointing at the last one saved, and files that fail the checks are skipped without a
            // message.
            Random rd = new Random();
            for (int i = 0; i < Request.Files.Count; i++)
            {
                if (Request.Files[i].ContentLength > 0)
                {
                    // The extension is lowercased so ".JPG" matches ".jpg"; a file with no
                    // extension gives an empty string and is skipped.
                    string filetype = System.IO.Path.GetExtension(Request.Files[i].FileName).ToLower();

                    if (Array.IndexOf(new string[] { ".jpg", ".gif", ".png", ".bmp" }, filetype) >= 0)
                    {
                        DateTime now = DateTime.Now;
                        // The name is the 14-digit yyyyMMddHHmmss time plus a number from 100 to
                        // 998 (Random.Next excludes its upper bound) plus the extension, for
                        // example a 14-digit stamp followed by "517.png".
                        string newfilename = now.ToString("yyyyMMddHHmmss") + (rd.Next(100, 999).ToString()) + filetype;
                        // The file is written under the install path's
                        // Avalon/ScaleImages/XpsBanner folder, while the URL stored in pic uses
                        // /ScaleImages/XpsBanner/ on the Cassini port; the two must keep pointing
                        // at the same folder.
                        string ImgfileInstallPath = Utility.GetInstallPath() + "/Avalon/ScaleImages/XpsBanner/";
                        if (!Directory.Exists(ImgfileInstallPath))
                        {
                            Directory.CreateDirectory(ImgfileInstallPath);
                        }
                        var filepath = ImgfileInstallPath + newfilename;
                        Request.Files[i].SaveAs(filepath);
                        // Storing the URL in pic makes the getter treat it as a chosen image,
                        // since it differs from the placeholder URL.
                        pic = "http://" + Utility.GetIPbyHostName(Dns.GetHostName()) + ":" + Utility.GetCassiniPort() + "/ScaleImages/XpsBanner/" + newfilename;
                        // The script key "message" is the same for every file, so a multi-file
                        // upload registers the alert only once.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "message", string.Format("alert('{0}');", Resources.Control.Uctrl_Banner_WarningMsg4), true);
                    }
                }
            }
        }

        /// <summary>
        /// 添加选中批注内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // The loop walks from the last item to the first, so selected items are appended in
            // reverse list order: selecting Printer and User appends "User:%User%" then
            // "Printer:%PrinterName%". A value already in the text is skipped, so each appears at
            // most once.
            for (int i = lstBanner.Items.Count - 1; i >= 0; i--)
            {
                if (lstBanner.Items[i].Selected)
                {
                    if (!this.txtBannerContent.Text.Contains(lstBanner.Items[i].Value))
                    {
                        this.txtBannerContent.Text += lstBanner.Items[i].Value;
                    }
                }
            }
        }

        /// <summary>
        /// 添加选中条码内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAddBarcodeContent_Click(object sender, EventArgs e)
        {
            // Same reverse-order, no-duplicate append as the text banner, using the bare tokens.
            for (int i = lstBarcodeItems.Items.Count - 1; i >= 0; i--)
            {
                if (lstBarcodeItems.Items[i].Selected)
                {
                    if (!this.txtBarcodeContent.Text.Contains(lstBarcodeItems.Items[i].Value))
                    {
                        this.txtBarcodeContent.Text += lstBarcodeItems.Items[i].Value;
                    }
                }
            }
        }

        /// <summary>
        /// 加粗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgbtnBold_Click(object sender, ImageClickEventArgs e)
        {
            // Each click toggles the flag and swaps the image between "0" (off) and "1"
            // (on). The getter reads the flag.
            if (!_isBold)
            {
                this.imgbtnBold.ImageUrl = "~\\Images\\tbtn_bold1.png";
                _isBold = true;
            }
            else
            {
                this.imgbtnBold.ImageUrl = "~\\Images\\tbtn_bold0.png";
                _isBold = false;
            }
        }

        /// <summary>
        /// 斜体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgbtnItalic_Click(object sender, ImageClickEventArgs e)
        {
            // Toggles like the bold button; the "1" image means on.
            if (!_isItalic)
            {
                this.imgbtnItalic.ImageUrl = "~\\Images\\tbtn_italic1.png";
                _isItalic = true;
            }
            else
            {
                this.imgbtnItalic.ImageUrl = "~\\Images\\tbtn_italic0.png";
                _isItalic = false;
            }
        }

        /// <summary>
        /// 下划线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgbtnUnderline_Click(object sender, ImageClickEventArgs e)
        {
            // Toggles like the bold button; the "1" image means on.
            if (!_isUnderline)
            {
                this.imgbtnUnderline.ImageUrl = "~\\Images\\tbtn_underline1.png";
                _isUnderline = true;
            }
            else
            {
                this.imgbtnUnderline.ImageUrl = "~\\Images\\tbtn_underline0.png";
                _isUnderline = false;
            }
        }

        /// <summary>
        /// 添加选中2D条码内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd2DcodeContent_Click(object sender, EventArgs e)
        {
            // Same reverse-order, no-duplicate append as the barcode list, into the 2D code text.
            for (int i = lst2DcodeItems.Items.Count - 1; i >= 0; i--)
            {
                if (lst2DcodeItems.Items[i].Selected)
                {
                    if (!this.txt2DCodeContent.Text.Contains(lst2DcodeItems.Items[i].Value))
                    {
                        this.txt2DCodeContent.Text += lst2DcodeItems.Items[i].Value;
                    }
                }
            }
        }
    }
}
