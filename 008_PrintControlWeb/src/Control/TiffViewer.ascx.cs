/*
 * Shows one page image of a multi-page print job and pages through it with previous and next
 * buttons. A caller first calls one of the SetImageUrl overloads with a folder, file name, page
 * count and image type. Those values live in ViewState, so the parameterless SetImageUrl can
 * rebuild the URL on later postbacks after the buttons change CurrentPage. PNG pages are first
 * requested through ShowContent.GetPrintContentImageForCopy. Other types point straight at a file
 * whose name is the first 32 characters of the image name followed by the page number.
 */
using System;
using PrintControl.Business;
using System.Web.UI;
using PrintControl.Common;
using PrintControl.Web.Common;
using System.Web.UI.WebControls;

namespace PrintControl.Web.Control
{
    public partial class TiffViewer : System.Web.UI.UserControl
    {
        #region PropertySet

        /// <summary>
        /// Each property below is kept in ViewState so it survives postbacks; a missing key reads
        /// back as an empty string or 0.
        /// </summary>
        public string FolderName
        {
            get
            {
                if (ViewState["FolderName"] != null)
                {
                    return ViewState["FolderName"].ToString();
                }
                return string.Empty;
            }
            set
            {
                ViewState["FolderName"] = value;
            }
        }
        public string ImageFileName
        {
            get
            {
                if (ViewState["ImageFileName"] != null)
                {
                    return ViewState["ImageFileName"].ToString();
                }
                return string.Empty;
            }
            set { ViewState["ImageFileName"] = value; }
        }
        public int TotalPages
        {
            get
            {
                if (ViewState["TotalPages"] != null)
                {
                    return Convert.ToInt32(ViewState["TotalPages"]);
                }
                return 0;
            }
            set { ViewState["TotalPages"] = value; }
        }
        public int CurrentPage
        {
            get
            {
                if (ViewState["CurrentPage"] != null)
                {
                    return Convert.ToInt32(ViewState["CurrentPage"]);
                }
                return 0;
            }
            set { ViewState["CurrentPage"] = value; }
        }
        public string ImgType
        {
            get
            {
                if (ViewState["ImgType"] != null)
                {
                    return ViewState["ImgType"].ToString();
                }
                return string.Empty;
            }
            set { ViewState["ImgType"] = value; }
        }
        public string ServerName
        {
            get
            {
                if (ViewState["ServerName"] != null)
                {
                    return ViewState["ServerName"].ToString();
                }
                return string.Empty;
            }
            set { ViewState["ServerName"] = value; }
        }
        public string HttpPort
        {
            get
            {
                if (ViewState["HttpPort"] != null)
                {
                    return ViewState["HttpPort"].ToString();
                }
                return string.Empty;
            }
            set { ViewState["HttpPort"] = value; }
        }

        #endregion

        #region PublicMethod
        public void SetImageUrl()
        {
            // Without pages or a folder there is nothing to show, so the current image URL is left
            // unchanged.
            if (TotalPages == 0 || string.IsNullOrEmpty(FolderName))
            {
                return;
            }

            if (ImgType == "PNG")
            {
                // Passes the first segment of the folder before a backslash, for example "AB" from
                // "AB\x".
                string strFolderChangeFlag = FolderName.Split("\\".ToCharArray())[0];
                // The URL is set only when this call returns true; on false the image keeps its
                // previous URL.
                if (ShowContent.GetPrintContentImageForCopy(ServerName, HttpPort, ImageFileName, strFolderChangeFlag, CurrentPage))
                {
                    imgContent.ImageUrl = string.Format(@"~\Export\PrintImage\{0}\{1}-{2}.{3}", FolderName, ImageFileName, CurrentPage, ImgType);
                }
            }
            else
            {
                // ImageFileName must have at least 32 characters or Substring throws; page 3 of a
                // JPG gives the first 32 characters followed by "3.JPG", with no separator.
                imgContent.ImageUrl = string.Format(@"~\Export\PrintImage\{0}\{1}{2}.{3}", FolderName, ImageFileName.Substring(0, 32), CurrentPage, ImgType);
            }
        }
        public void SetImageUrl(string imageFileName, int pages)
        {
            // The folder is taken as the first two characters of the file name, so the name needs
            // at least 32 characters for the URL below.
            FolderName = imageFileName.Substring(0, 2);
            ImageFileName = imageFileName;
            TotalPages = pages;
            if (TotalPages == 0)
            {
                return;
            }
            // Lower-case "jpg" never equals "PNG", so later paging through the parameterless
            // overload takes the 32-character branch.
            ImgType = "jpg";
            imgContent.ImageUrl = string.Format(@"~\Export\PrintImage\{0}\{1}{2}.jpg", FolderName, ImageFileName.Substring(0, 32), CurrentPage);
        }
        public void SetImageUrl(string folderName, string imageFileName, int pages, string imgType)
        {
            FolderName = folderName;
            ImageFileName = imageFileName;
            TotalPages = pages;
            // Upper-casing lets "png" or "Png" match the PNG test; other types also end up with an
            // upper-case extension, such as ".JPG".
            ImgType = imgType.ToUpper();
            if (TotalPages == 0 || string.IsNullOrEmpty(FolderName))
            {
                return;
            }
            if (ImgType == "PNG")
            {
                // PNG pages use the full name, a hyphen and the page, for example "job-3.PNG" in
                // folder "AB".
                imgContent.ImageUrl = string.Format(@"~\Export\PrintImage\{0}\{1}-{2}.{3}", FolderName, ImageFileName, CurrentPage, ImgType);
            }
            else
            {
                imgContent.ImageUrl = string.Format(@"~\Export\PrintImage\{0}\{1}{2}.{3}", FolderName, ImageFileName.Substring(0, 32), CurrentPage, ImgType);
            }
        }
        #endregion

        #region PageEvent
        /// <summary>
        /// The labels are filled only on the first request; after that the buttons keep
        /// lblCurrentPage current.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }
            lblCurrentPage.Text = CurrentPage.ToString();
            lblTotalPage.Text = TotalPages.ToString();
        }
        /// <summary>
        /// Page 1 is treated as the first page, so going back stops there.
        /// </summary>
        protected void btnPre_Click(object sender, EventArgs e)
        {
            if (CurrentPage == 1)
            {
                return;
            }
            CurrentPage -= 1;
            lblCurrentPage.Text = CurrentPage.ToString();
            SetImageUrl();
        }
        /// <summary>
        /// Going forward stops at TotalPages; the new page is stored before SetImageUrl reads it.
        /// </summary>
        protected void btnNext_Click(object sender, EventArgs e)
        {
            if (CurrentPage == TotalPages)
            {
                return;
            }
            CurrentPage += 1;
            lblCurrentPage.Text = CurrentPage.ToString();
            SetImageUrl();
        }

        #endregion
    }
}
