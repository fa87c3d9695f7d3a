/*
 * Edits the charging configuration for one object, identified by ObjectType and ObjectID, or for a
 * template, in one of three modes: simple per-page prices, area prices, or advanced per-paper-type
 * prices. On the first request it resolves the config through ConfigsBLL and falls back to the
 * parent config when the object has no fee record of its own. It then fills the price boxes and
 * the paper grid from that config, and keeps the IDs in ViewState so postback handlers use the
 * same config. The radio buttons, the inherit checkbox and the show/hide link only change which
 * inputs are enabled or visible, and InheritSetting runs last so a ticked inherit box overrides
 * the mode-based enabling. Saving writes the chosen mode's inputs into the fee record remembered
 * as configFeeID, passes it with any ticked paper rows to ConfigsBLL.SaveConfigFee, and redirects
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Control
{
    public partial class PropCharging : System.Web.UI.UserControl
    {
        /// <summary>
        /// The config being edited is kept in ViewState so btnSave_Click and gvPapers_RowDataBound
        /// use the ID resolved on first load; it reads 0 when never set, and for template settings
        /// the hosting page must set it because Page_Load does not resolve it then.
        /// </summary>
        public int ConfigID
        {
            get
            {
                if (ViewState["configID"] != null)
                {
                    return Convert.ToInt32(ViewState["configID"]);
                }
                return 0;
            }
            set
            {
                ViewState["configID"] = value;
            }
        }

        /// <summary>
        /// The object whose charging is edited; it is passed to GetConfigID on first load and to
        /// SaveConfigFee on save, and reads 0 when unset.
        /// </summary>
        public int ObjectID
        {
            get
            {
                if (ViewState["objectID"] != null)
                {
                    return Convert.ToInt32(ViewState["objectID"]);
                }
                return 0;
            }
            set
            {
                ViewState["objectID"] = value;
            }
        }

        /// <summary>
        /// Object type code; "P" and "U" are the only values for which the inherit checkbox is
        /// shown, and an unset value reads as an empty string.
        /// </summary>
        public string ObjectType
        {
            get
            {
                if (ViewState["objectType"] != null)
                {
                    return Convert.ToString(ViewState["objectType"]);
                }
                return string.Empty;
            }
            set
            {
                ViewState["objectType"] = value;
            }
        }

        /// <summary>
        /// True when a template config is edited directly: Page_Load then keeps the ConfigID set by
        /// the host instead of resolving it, and the inherit checkbox stays hidden; an unset value
        /// reads as false.
        /// </summary>
        public bool IsTemplateSetting
        {
            get { return ViewState["isTemplate"] != null && Convert.ToBoolean(ViewState["isTemplate"]); }
            set { ViewState["isTemplate"] = value; }
        }

        /// <summary>
        /// This is write-only and affects just the save button, so passing false leaves every input
        /// editable but prevents saving.
        /// </summary>
        public bool Edit
        {
            set
            {
                btnSave.Enabled = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Session must hold a ProductInfo; when its registration reports professional, the
            // advanced charge area is hidden on every request, postbacks included, because this
            // runs before the postback return.
            ProductInfo info = Session["ProductInfo"] as ProductInfo;
            PrintControl.Common.DataStructure.RegInfo regInfo = info.RegInfo;
            if (regInfo.IsProfessional == "Y")
            {
                divAdvanceCharge.Visible = false;
            }
            // Everything below loads from the store only on the first request; postbacks keep the
            // control values the user sees.
            if (IsPostBack)
            {
                return;
            }
            // GetConfigID returns the object's own config ID and outputs its parent's; for
            // template settings this stays 0.
            int parentConfigID = 0;
            if (!IsTemplateSetting)
            {
                ConfigID = ConfigsBLL.GetConfigID(ObjectType, ObjectID, out parentConfigID);
            }
            var configFee = ConfigsBLL.GetConfigFeeByConfigID(ConfigID);
            // No fee record under the object's own config means the object inherits, so the parent
            // config is loaded and the inherit box is ticked; ConfigID is switched too, so the
            // items and grid below come from the parent.
            if (configFee == null)
            {
                ConfigID = parentConfigID;
                configFee = ConfigsBLL.GetConfigFeeByConfigID(ConfigID);
                chkInherit.Checked = true;
            }
            else
            {
                // The object has its own fees, but if its config record is missing, ConfigID falls
                // back to the parent's, which also changes the fee items loaded below.
                ConfigsEntity configs = ConfigsBLL.GetConfigByConfigID(ConfigID);
                if (configs == null)
                {
                    ConfigID = parentConfigID;
                    configs = ConfigsBLL.GetConfigByConfigID(ConfigID);
                }
                // Only template configs show the template name label.
                if (configs.IsTemplate == "Y")
                {
                    lblTemplateName.Text = string.Format(Resources.Control.Prop_Template, configs.ConfigName);
                }
            }
            // btnSave_Click reloads the fee record by this ID, so the save updates the record
            // shown here.
            ViewState["configFeeID"] = configFee.ConfigID;
            var configFeeItems = ConfigsBLL.GetConfigFeeItemEntitiesByConfigID(ConfigID);
            // SimpMode picks the mode: "Y" is simple, "A" is area, and "N" counts as advanced only
            // when AdvMode is also "Y"; any other combination leaves every radio unchecked and the
            // inputs as the markup set them.
            switch (configFee.SimpMode)
            {
                case "Y":
                    radioSimple.Checked = true;
                    lbtnAdv.Text = Resources.Control.PropCharging_Input_Show;
                    EnableSimple();
                    DisableArea();
                    break;
                case "A":
                    radioArea.Checked = true;
                    lbtnAdv.Text = Resources.Control.PropCharging_Input_Show;
                    EnableArea();
                    DisableSimple();
                    break;
                case "N":
                    if (configFee.AdvMode == "Y")
                    {
                        radioAdv.Checked = true;
                        divAdvance.Visible = true;
                        // This ticks each grid row whose hidden paper type ID matches exactly one
                        // fee item; gvPapers_RowDataBound ticks rows again when FillPapers binds
                        // the grid.
                        foreach (GridViewRow row in gvPapers.Rows)
                        {
                            HiddenField hfPaperTypeId = row.Cells[0].FindControl("hfPaperTypeId") as HiddenField;
                            if (configFeeItems.Where(configFeeItem => configFeeItem.PaperTypeID == int.Parse(hfPaperTypeId.Value)).ToList().Count == 1)
                            {
                                CheckBox ckbo = row.Cells[0].FindControl("chkSelect") as CheckBox;
                                ckbo.Checked = true;
                            }
                        }
                        lbtnAdv.Text = Resources.Control.PropCharging_Input_Hide;
                        DisableSimple();
                        DisableArea();
                    }
                    break;
            }
            // Simple-mode boxes show stored values only when SimpMode is "Y" and constant defaults
            // otherwise, so a mode the user switches to starts from defaults; e.g. with SimpMode
            // "A" and PrintGrayDefault 0.5, txtAreaPrintGrayPrice shows 0.5 while
            // txtPrintGrayPrice shows Constant.ChargingPrintGrayDefault.
            txtPaperPrice.Text = configFee.SimpMode == "Y" ? configFee.FeePerPage.ToString() : Constant.ChargingPaperDefault.ToString();
            txtPrintGrayPrice.Text = configFee.SimpMode == "Y" ? configFee.PrintGrayDefault.ToString() : Constant.ChargingPrintGrayDefault.ToString();
            txtPrintColorPrice.Text = configFee.SimpMode == "Y" ? configFee.PrintColorDefault.ToString() : Constant.ChargingPrintColorDefault.ToString();
            txtCopyGrayPrice.Text = configFee.SimpMode == "Y" ? configFee.CopyGrayDefault.ToString() : Constant.ChargingCopyGrayDefault.ToString();
            txtCopyColorPrice.Text = configFee.SimpMode == "Y" ? configFee.CopyColorDefault.ToString() : Constant.ChargingCopyColorDefault.ToString();
            txtScanGrayPrice.Text = configFee.SimpMode == "Y" ? configFee.ScanGrayDefault.ToString() : Constant.ChargingScanGrayDefault.ToString();
            txtScanColorPrice.Text = configFee.SimpMode == "Y" ? configFee.ScanColorDefault.ToString() : Constant.ChargingScanColorDefault.ToString();
            txtFaxRPrice.Text = configFee.SimpMode == "Y" ? configFee.FaxrFee.ToString() : Constant.ChargingFaxReceiveDefault.ToString();
            txtFaxSPrice.Text = configFee.SimpMode == "Y" ? configFee.FaxsFee.ToString() : Constant.ChargingFaxSendDefault.ToString();
            // Area boxes follow the same rule keyed on "A"; both modes share the same fee fields,
            // so only one set can carry stored values.
            txtAreaPrintGrayPrice.Text = configFee.SimpMode == "A" ? configFee.PrintGrayDefault.ToString() : Constant.ChargingPrintGrayDefault.ToString();
            txtAreaPrintColorPrice.Text = configFee.SimpMode == "A" ? configFee.PrintColorDefault.ToString() : Constant.ChargingPrintColorDefault.ToString();
            txtAreaCopyGrayPrice.Text = configFee.SimpMode == "A" ? configFee.CopyGrayDefault.ToString() : Constant.ChargingCopyGrayDefault.ToString();
            txtAreaCopyColorPrice.Text = configFee.SimpMode == "A" ? configFee.CopyColorDefault.ToString() : Constant.ChargingCopyColorDefault.ToString();
            txtAreaScanGrayPrice.Text = configFee.SimpMode == "A" ? configFee.ScanGrayDefault.ToString() : Constant.ChargingScanGrayDefault.ToString();
            txtAreaScanColorPrice.Text = configFee.SimpMode == "A" ? configFee.ScanColorDefault.ToString() : Constant.ChargingScanColorDefault.ToString();
            txtAreaFaxRPrice.Text = configFee.SimpMode == "A" ? configFee.FaxrFee.ToString() : Constant.ChargingFaxReceiveDefault.ToString();
            txtAreaFaxSPrice.Text = configFee.SimpMode == "A" ? configFee.FaxsFee.ToString() : Constant.ChargingFaxSendDefault.ToString();

            // The duplex discount is shown whatever the mode.
            txtDuplexDown.Text = configFee.DuplexDown.ToString();
            bool IncludeDefault = configFee.SimpMode == "N" && configFee.AdvMode == "Y";
            FillPapers(IncludeDefault);
            // The inherit checkbox is offered only for object types "P" and "U" and never for
            // template settings; InheritSetting then locks the inputs if it is ticked.
            chkInherit.Visible = (this.ObjectType == "P" || this.ObjectType == "U") && !IsTemplateSetting;
            InheritSetting();
        }

        /// <summary>
        /// Binds gvPapers to the config's paper types with their fee items and appends one row with
        /// PaperTypeID 0 for other paper; that row is priced from the fee item stored under paper
        /// type 0, or from the constant defaults when there is none.
        /// </summary>
        private void FillPapers(bool AdvMode)
        {
            var data = ConfigsBLL.GetConfigFeeItemsByConfigID(ConfigID);
            ConfigFeeItemEntity defaultCharge = ConfigsBLL.GetConfigFeeItemEntitiesByConfigID(ConfigID).Where(q => q.PaperTypeID == 0).FirstOrDefault();
            data.Add(new PrintControl.Common.DataStructure.PaperTypeWithConfigFeeItem()
            {
                ConfigID = 0,
                PaperTypeID = 0,
                PaperTypeName = Resources.Control.PropCharging_List_Other,
                PageFee = defaultCharge == null ? Constant.ChargingPaperDefault : defaultCharge.PageFee,
                PrintGrayFee = defaultCharge == null ? Constant.ChargingPrintGrayDefault : defaultCharge.PrintGrayFee,
                PrintColorFee = defaultCharge == null ? Constant.ChargingPrintColorDefault : defaultCharge.PrintColorFee,
                CopyGrayFee = defaultCharge == null ? Constant.ChargingCopyGrayDefault : defaultCharge.CopyGrayFee,
                CopyColorFee = defaultCharge == null ? Constant.ChargingCopyColorDefault : defaultCharge.CopyColorFee,
                ScanGrayFee = defaultCharge == null ? Constant.ChargingScanGrayDefault : defaultCharge.ScanGrayFee,
                ScanColorFee = defaultCharge == null ? Constant.ChargingScanColorDefault : defaultCharge.ScanColorFee,
                FaxRFee = defaultCharge == null ? Constant.ChargingFaxReceiveDefault : defaultCharge.FaxrFee,
                FaxSFee = defaultCharge == null ? Constant.ChargingFaxSendDefault : defaultCharge.FaxsFee,
                PaperWith = 0,
                PaperHeight = 0
            });
            // Binding raises gvPapers_RowDataBound for each row, which ticks the rows that have
            // fee items.
            gvPapers.DataSource = data;
            gvPapers.DataBind();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The fee record is reloaded by the ID kept in ViewState, and only the selected mode's
            // fields are overwritten, so fields used only by other modes keep their stored values;
            // decimal.Parse throws on empty or non-numeric text.
            var configFee = ConfigsBLL.GetConfigFeeByConfigID(Convert.ToInt32(ViewState["configFeeID"]));
            // This list stays empty unless advanced mode is selected, so only advanced saves send
            // per-paper fee items.
            List<PrintControl.Common.DataStructure.PaperTypeWithConfigFeeItem> list = new List<PrintControl.Common.DataStructure.PaperTypeWithConfigFeeItem>();
            if (radioSimple.Checked)
            {
                configFee.SimpMode = "Y";
                configFee.AdvMode = "N";
                configFee.FeePerPage = decimal.Parse(txtPaperPrice.Text);
                configFee.PrintGrayDefault = decimal.Parse(txtPrintGrayPrice.Text);
                configFee.PrintColorDefault = decimal.Parse(txtPrintColorPrice.Text);
                configFee.CopyGrayDefault = decimal.Parse(txtCopyGrayPrice.Text);
                configFee.CopyColorDefault = decimal.Parse(txtCopyColorPrice.Text);
                configFee.ScanGrayDefault = decimal.Parse(txtScanGrayPrice.Text);
                configFee.ScanColorDefault = decimal.Parse(txtScanColorPrice.Text);
                configFee.FaxrFee = decimal.Parse(txtFaxRPrice.Text);
                configFee.FaxsFee = decimal.Parse(txtFaxSPrice.Text);
            }
            else if (radioArea.Checked)
            {
                configFee.SimpMode = "A";
                configFee.AdvMode = "N";
                configFee.PrintGrayDefault = decimal.Parse(txtAreaPrintGrayPrice.Text);
                configFee.PrintColorDefault = decimal.Parse(txtAreaPrintColorPrice.Text);
                configFee.CopyGrayDefault = decimal.Parse(txtAreaCopyGrayPrice.Text);
                configFee.CopyColorDefault = decimal.Parse(txtAreaCopyColorPrice.Text);
                configFee.ScanGrayDefault = decimal.Parse(txtAreaScanGrayPrice.Text);
                configFee.ScanColorDefault = decimal.Parse(txtAreaScanColorPrice.Text);
                configFee.FaxrFee = decimal.Parse(txtAreaFaxRPrice.Text);
                configFee.FaxsFee = decimal.Parse(txtAreaFaxSPrice.Text);
            }
            else if (radioAdv.Checked)
            {
                configFee.SimpMode = "N";
                configFee.AdvMode = "Y";

                // Only ticked rows become fee items, each tagged with the current ConfigID and the
                // row's hidden paper type ID, including the other-paper row with type 0 when it is
                // ticked.
                foreach (GridViewRow row in gvPapers.Rows)
                {
                    CheckBox ckSelect = (CheckBox)row.Cells[0].FindControl("chkSelect");
                    if (ckSelect.Checked)
                    {
                        HiddenField hfPaperTypeId = (HiddenField)row.Cells[0].FindControl("hfPaperTypeId");
                        TextBox txtAdvPaperPrice = (TextBox)row.Cells[4].FindControl("txtAdvPaperPrice");
                        TextBox txtAdvPrintGrayPrice = (TextBox)row.Cells[4].FindControl("txtAdvPrintGrayFee");
                        TextBox txtAdvPrintColorPrice = (TextBox)row.Cells[5].FindControl("txtAdvPrintColorFee");
                        TextBox txtAdvCopyGrayPrice = (TextBox)row.Cells[6].FindControl("txtAdvCopyGrayFee");
                        TextBox txtAdvCopyColorPrice = (TextBox)row.Cells[7].FindControl("txtAdvCopyColorFee");
                        TextBox txtAdvScanGrayPrice = (TextBox)row.Cells[8].FindControl("txtAdvScanGrayFee");
                        TextBox txtAdvScanColorPrice = (TextBox)row.Cells[9].FindControl("txtAdvScanColorFee");
                        TextBox txtAdvFaxRPrice = (TextBox)row.Cells[10].FindControl("txtAdvFaxRPrice");
                        TextBox txtAdvFaxSPrice = (TextBox)row.Cells[11].FindControl("txtAdvFaxSPrice");
                        list.Add(new PrintControl.Common.DataStructure.PaperTypeWithConfigFeeItem()
                        {
                            ConfigID = ConfigID,
                            PaperTypeID = int.Parse(hfPaperTypeId.Value),
                            PageFee = decimal.Parse(txtAdvPaperPrice.Text),
                            PrintGrayFee = decimal.Parse(txtAdvPrintGrayPrice.Text),
                            PrintColorFee = decimal.Parse(txtAdvPrintColorPrice.Text),
                            CopyGrayFee = decimal.Parse(txtAdvCopyGrayPrice.Text),
                            CopyColorFee = decimal.Parse(txtAdvCopyColorPrice.Text),
                            ScanGrayFee = decimal.Parse(txtAdvScanGrayPrice.Text),
                            ScanColorFee = decimal.Parse(txtAdvScanColorPrice.Text),
                            FaxRFee = decimal.Parse(txtAdvFaxRPrice.Text),
                            FaxSFee = decimal.Parse(txtAdvFaxSPrice.Text)
                        });
                    }
                }
            }
            // The duplex discount is always stored as a percentage; an empty box saves 0, so ""
            // gives 0 and "10" gives 10.
            configFee.DuplexDownType = "%";
            configFee.DuplexDown = string.IsNullOrEmpty(txtDuplexDown.Text) ? 0 : decimal.Parse(txtDuplexDown.Text);
            ConfigsBLL.SaveConfigFee(configFee, list, this.ObjectType, this.ObjectID, chkInherit.Checked, IsTemplateSetting);
            // The redirect reloads the page as a fresh request so Page_Load shows the saved
            // values; the success flag is appended only when the query lacks it, so repeated saves
            // do not lengthen the URL.
            Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success") ? "" : "&result=success"));
        }

        /// <summary>
        /// Header, footer and other non-data rows are skipped; for each data row, the select
        /// checkbox is ticked when the config has any fee item for the row's paper type, and the
        /// items are queried again for every row.
        /// </summary>
        protected void gvPapers_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType != DataControlRowType.DataRow) return;
            var configFeeItems = ConfigsBLL.GetConfigFeeItemEntitiesByConfigID(ConfigID);
            HiddenField hfPaperTypeId = e.Row.Cells[0].FindControl("hfPaperTypeId") as HiddenField;
            if (configFeeItems.Select(q => q.PaperTypeID).Contains(int.Parse(hfPaperTypeId.Value)))
            {
                CheckBox ckbo = e.Row.Cells[0].FindControl("chkSelect") as CheckBox;
                ckbo.Checked = true;
            }
        }

        /// <summary>
        /// All three radios share this handler, and the sender's ID picks the mode; the change
        /// event of a button that became unchecked does nothing, and advanced mode shows the grid
        /// and disables both price sets.
        /// </summary>
        protected void radio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.ID == "radioSimple" && rb.Checked)
            {
                divAdvance.Visible = false;
                EnableSimple();
                DisableArea();
            }
            else if (rb.ID == "radioArea" && rb.Checked)
            {
                divAdvance.Visible = false;
                EnableArea();
                DisableSimple();
            }
            else if (rb.ID == "radioAdv" && rb.Checked)
            {
                divAdvance.Visible = true;
                DisableSimple();
                DisableArea();
            }
        }

        /// <summary>
        /// This toggles only the advanced grid's visibility and the link text; the selected mode is
        /// unchanged.
        /// </summary>
        protected void lbtnAdv_Click(object sender, EventArgs e)
        {
            divAdvance.Visible = !divAdvance.Visible;
            lbtnAdv.Text = divAdvance.Visible ? Resources.Control.PropCharging_Input_Hide : Resources.Control.PropCharging_Input_Show;
        }

        protected void chkInherit_CheckedChanged(object sender, EventArgs e)
        {
            InheritSetting();
        }

        /// <summary>
        /// When inherit is ticked, the mode radios, both price sets and the duplex box are locked.
        /// When it is cleared they are re-enabled, and the checked mode's enabling is applied again
        /// as in radio_CheckedChanged, without touching the advanced grid's visibility.
        /// </summary>
        private void InheritSetting()
        {
            if (chkInherit.Checked)
            {
                radioSimple.Enabled = radioAdv.Enabled = radioArea.Enabled = false;
                DisableSimple();
                DisableArea();
                txtDuplexDown.Enabled = false;
            }
            else
            {
                radioSimple.Enabled = radioAdv.Enabled = radioArea.Enabled = true;
                txtDuplexDown.Enabled = true;
                if (radioSimple.Checked)
                {
                    EnableSimple();
                    DisableArea();
                }
                else if (radioArea.Checked)
                {
                    DisableSimple();
                    EnableArea();
                }
                else if (radioAdv.Checked)
                {
                    DisableSimple();
                    DisableArea();
                }
            }
        }

        /// <summary>
        /// The simple set includes the per-page paper price, which the area set lacks.
        /// </summary>
        private void EnableSimple()
        {
            txtPaperPrice.Enabled = txtPrintGrayPrice.Enabled = txtPrintColorPrice.Enabled = txtCopyGrayPrice.Enabled
                = txtCopyColorPrice.Enabled = txtScanGrayPrice.Enabled = txtScanColorPrice.Enabled = txtFaxRPrice.Enabled = txtFaxSPrice.Enabled = true;
        }

        private void DisableSimple()
        {
            txtPaperPrice.Enabled = txtPrintGrayPrice.Enabled = txtPrintColorPrice.Enabled = txtCopyGrayPrice.Enabled
                = txtCopyColorPrice.Enabled = txtScanGrayPrice.Enabled = txtScanColorPrice.Enabled = txtFaxRPrice.Enabled = txtFaxSPrice.Enabled = false;
        }

        private void EnableArea()
        {
            txtAreaPrintGrayPrice.Enabled = txtAreaPrintColorPrice.Enabled = txtAreaCopyGrayPrice.Enabled = txtAreaCopyColorPrice.Enabled
                = txtAreaScanGrayPrice.Enabled = txtAreaScanColorPrice.Enabled = txtAreaFaxRPrice.Enabled = txtAreaFaxSPrice.Enabled = true;
        }

        /// <summary>
        /// The area set has no paper price box, so only eight boxes are switched here.
        /// </summary>
        private void DisableArea()
        {
            txtAreaPrintGrayPrice.Enabled = txtAreaPrintColorPrice.Enabled = txtAreaCopyGrayPrice.Enabled = txtAreaCopyColorPrice.Enabled
                = txtAreaScanGrayPrice.Enabled = txtAreaScanColorPrice.Enabled = txtAreaFaxRPrice.Enabled = txtAreaFaxSPrice.Enabled = false;
        }
    }
}
