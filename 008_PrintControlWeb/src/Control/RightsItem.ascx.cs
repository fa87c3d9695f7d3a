/*
 * Renders one row of a role-rights tree: a name, a type label, view and edit checkboxes, and
 * expand/collapse image buttons. Its properties store their values in ViewState and, when set,
 * change child controls: label text, indentation, checkbox enablement and which expand button
 * shows. GroupLevel must be set after RightsType and RightsExpandStatus, because its indentation
 * reads both. Checkbox changes keep edit implying view and then notify the parent through
 * OnItemClick, and image clicks are passed on through OnImageClick.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PrintControl.Common.DataStructure;
using System.Security.Cryptography;
using PrintControl.Business;
using PrintControl.Web.Common;

namespace PrintControl.Web.Control
{
    public partial class RightsItem : System.Web.UI.UserControl
    {
        /// <summary>
        /// These are public delegate fields, not events. They stay null until the parent assigns a
        /// handler, which is why each raise checks for null first.
        /// </summary>
        public EventHandler OnItemClick;
        public ImageClickEventHandler OnImageClick;

        /// <summary>
        /// Right Type
        /// </summary>
        public string RightsType
        {
            get { return ViewState["RightsType"] == null ? string.Empty : ViewState["RightsType"].ToString(); }
            // Known codes set the type label; "P" also indents the row by 20px. "C" or "R" disable
            // the edit checkbox and leave the label alone. Every value, unknown codes included, is
            // still stored in ViewState.
            set
            {
                if (value == "S")
                    ltDesc.Text = Resources.Option.OptionRoleRights_Type_Server;
                else if (value == "P")
                {
                    divDetail.Style.Add("padding-left", "20px");
                    ltDesc.Text = Resources.Option.OptionRoleRights_Type_Printer;
                }
                else if (value == "G")
                    ltDesc.Text = Resources.Option.OptionRoleRights_Type_Group;
                else if (value == "C" || value == "R")
                    chkEdit.Enabled = false;

                ViewState["RightsType"] = value;
            }
        }

        /// <summary>
        /// Right Name
        /// </summary>
        public string RightsName
        {
            get { return ltItemName.Text; }
            set { ltItemName.Text = value; }
        }

        /// <summary>
        /// Right ID
        /// </summary>
        public int RightsID
        {
            // An unset ID reads as 0. ViewState keeps the value across postbacks, so handlers can
            // identify the row from the sender.
            get { return ViewState["RightsID"] == null ? 0 : Convert.ToInt32(ViewState["RightsID"]); }
            set { ViewState["RightsID"] = value; }
        }

        /// <summary>
        /// Right Parent ID
        /// </summary>
        public int RightsParentID
        {
            get { return ViewState["RightsParentID"] == null ? 0 : Convert.ToInt32(ViewState["RightsParentID"]); }
            set { ViewState["RightsParentID"] = value; }
        }

        /// <summary>
        /// Right Expand Status
        /// </summary>
        public int RightsExpandStatus
        {
            get { return ViewState["RightsExpandStatus"] == null ? (int)0 : Convert.ToInt16(ViewState["RightsExpandStatus"]); }
            set
            {
                // At most one of the two image buttons shows: Minimize shows the minimize button,
                // Maximize shows the maximize button, and None hides both. A value outside these
                // cases leaves visibility unchanged but is still stored.
                switch (value)
                {
                    case (int)ExpandStatus.None:
                        imgBtnMaximize.Visible = false;
                        imgBtnMinimize.Visible = false;
                        break;
                    case (int)ExpandStatus.Minimize:
                        imgBtnMaximize.Visible = false;
                        imgBtnMinimize.Visible = true;
                        break;
                    case (int)ExpandStatus.Maximize:
                        imgBtnMaximize.Visible = true;
                        imgBtnMinimize.Visible = false;
                        break;
                }
                ViewState["RightsExpandStatus"] = value;
            }
        }

        /// <summary>
        /// Group Level
        /// </summary>
        public int GroupLevel
        {
            get { return ViewState["GroupLevel"] == null ? (int)1 : Convert.ToInt16(ViewState["GroupLevel"]); }
            set
            {
                // Only group rows are indented here, so RightsType must already be "G" when this
                // runs. Each level past the first adds 20px, and a nested row with status None
                // gets 20px more. For example, level 3 with None gives (3-1)*20+20 = 60px, and
                // level 1 gives 0px.
                if (RightsType == "G")
                {
                    int padding_left = (value - 1) * 20;
                    if (value > 1 && RightsExpandStatus == (int)ExpandStatus.None)
                        padding_left += 20;
                    divDetail.Style.Add("padding-left", padding_left + "px");
                }
                ViewState["GroupLevel"] = value;
            }
        }

        /// <summary>
        /// Right Detail (Format: V, E, Empty)
        /// V means view authority, E means view and edit authority
        /// </summary>
        public string RightsDetail
        {
            get
            {
                // Edit wins over view, so a row with both boxes ticked reports "E". Neither ticked
                // gives an empty string.
                if (chkEdit.Checked)
                    return "E";
                else if (chkView.Checked)
                    return "V";

                return string.Empty;
            }
            set
            {
                // "E" ticks both boxes. Any value other than "V" or "E", null or empty included,
                // clears both.
                switch (value)
                {
                    case "V":
                        chkView.Checked = true;
                        chkEdit.Checked = false;
                        break;
                    case "E":
                        chkView.Checked = true;
                        chkEdit.Checked = true;
                        break;
                    default:
                        chkView.Checked = false;
                        chkEdit.Checked = false;
                        break;
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void chkView_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            // Unticking view also unticks edit, so edit never stands without view. The parent then
            // gets this row as sender.
            if (!chk.Checked)
                chkEdit.Checked = false;

            if (OnItemClick != null)
                OnItemClick(this, e);
        }

        protected void chkEdit_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            // Ticking edit forces view on. Unticking edit leaves view as it was.
            if (chk.Checked)
                chkView.Checked = true;

            if (OnItemClick != null)
                OnItemClick(this, e);
        }

        protected void imgBtnMaximize_Click(object sender, ImageClickEventArgs e)
        {
            // Both image buttons raise the same OnImageClick with this control as sender, not the
            // clicked button.
            if (OnImageClick != null)
                OnImageClick(this, e);
        }

        protected void imgBtnMinimize_Click(object sender, ImageClickEventArgs e)
        {
            if (OnImageClick != null)
                OnImageClick(this, e);
        }
    }
}
