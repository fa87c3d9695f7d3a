/*
 * Edits the charging (per-page fee) settings for one object, identified by ObjectType and
 * ObjectID, or for a template when IsTemplateSetting is true. All identifying state lives in view
 * state. InitCharging runs on the first request. It resolves the config id, falls back to the
 * inherited config when no fee row exists, fills the simple-mode boxes and the per-paper-type
 * grid, and then applies the mode and inherit states. The radios switch between simple and
 * advanced mode. btnSave_Click turns the inputs into fee entities, saves them through
 * ConfigsBLL.SaveConfigFee and redirects back to the same URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Common;
using PrintControl.Common.DataStructure;

namespace PrintControl.Web.Control
{
    public partial class PropDetailCharging : System.Web.UI.UserControl
    {
        /// <summary>
        /// Kept in view state so postbacks keep it; it reads 0 when unset. For template settings
        /// the caller must set it, because InitCharging only resolves it for non-template objects.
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
        /// Kept in view state; it reads 0 when unset. It is passed to GetConfigID and
        /// SaveConfigFee.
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
        /// Only "P" and "U" show the inherit checkbox; it reads an empty string when unset.
        /// </summary>
        public String ObjectType
        {
            get
            {
                if (ViewState["objectType"] != null)
                {
                    return Convert.ToString(ViewState["objectType"]);
                }
                return String.Empty;
            }
            set
            {
                ViewState["objectType"] = value;
            }
        }
        /// <summary>
        /// 是否为策略设置
        /// </summary>
        public bool IsTemplateSetting
        {
            // A missing view-state entry reads as false.
            get { return ViewState["isTemplate"] != null && Convert.ToBoolean(ViewState["isTemplate"]); }
            set { ViewState["isTemplate"] = value; }
        }

        /// <summary>
        /// 编辑按钮使能
        /// </summary>
        public bool Edit { set { btnSave.Enabled = value; } }

        /// <summary>
        /// Initialised on the first request only. Postbacks rely on the controls' own view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitCharging();
            }
        }

        #region Private Method

        private void InitCharging()
        {

            // Stays 0 for templates, because GetConfigID, which supplies it through the out
            // parameter, is skipped.
            int inheritConfigID = 0;
            if (!IsTemplateSetting)
            {
                ConfigID = ConfigsBLL.GetConfigID(ObjectType, ObjectID, out inheritConfigID);
            }
            // When the object has no fee row of its own, the control switches to the inherited
            // config, loads that config's fees and marks chkInherit.
            ConfigFeeEntity configFeeEntity = ConfigsBLL.GetConfigFeeByConfigID(ConfigID);
            //如果没有配置则采用上一层次的配置                
            if (configFeeEntity == null)
            {
                ConfigID = inheritConfigID;
                configFeeEntity = ConfigsBLL.GetConfigFeeByConfigID(ConfigID);
                chkInherit.Checked = true;
            }
            else
            {
                // With a fee row present, the config record is still loaded, falling back to the
                // inherited id when it is missing. This lets the template name be shown when the
                // config is a template.
                ConfigsEntity configsEntity = ConfigsBLL.GetConfigByConfigID(ConfigID);
                if (configsEntity == null)
                {
                    ConfigID = inheritConfigID;
                    configsEntity = ConfigsBLL.GetConfigByConfigID(ConfigID);
                }
                if (configsEntity.IsTemplate == "Y")
                {
                    lblTemplateName.Text = string.Format(Resources.Control.Prop_Template, configsEntity.ConfigName);
                }
            }

            // Each simple box shows its stored value only when the config is in simple mode, "Y".
            // Otherwise it shows the built-in default, even though stored advanced values may
            // exist.
            txtPaperPrice.Text = configFeeEntity.SimpMode == "Y"
                                     ? configFeeEntity.FeePerPage.ToString()
                                     : Constant.ChargingPaperDefault.ToString();
            txtPrintGrayPrice.Text = configFeeEntity.SimpMode == "Y"
                                         ? configFeeEntity.PrintGrayDefault.ToString()
                                         : Constant.ChargingPrintGrayDefault.ToString();
            txtPrintColorPrice.Text = configFeeEntity.SimpMode == "Y"
                                          ? configFeeEntity.PrintColorDefault.ToString()
                                          : Constant.ChargingPrintColorDefault.ToString();
            txtCopyGrayPrice.Text = configFeeEntity.SimpMode == "Y"
                                        ? configFeeEntity.CopyGrayDefault.ToString()
                                        : Constant.ChargingCopyGrayDefault.ToString();
            txtCopyColorPrice.Text = configFeeEntity.SimpMode == "Y"
                                         ? configFeeEntity.CopyColorDefault.ToString()
                                         : Constant.ChargingCopyColorDefault.ToString();
            txtScanGrayPrice.Text = configFeeEntity.SimpMode == "Y"
                                        ? configFeeEntity.ScanGrayDefault.ToString()
                                        : Constant.ChargingScanGrayDefault.ToString();
            txtScanColorPrice.Text = configFeeEntity.SimpMode == "Y"
                                         ? configFeeEntity.ScanColorDefault.ToString()
                                         : Constant.ChargingScanColorDefault.ToString();
            txtFaxRPrice.Text = configFeeEntity.SimpMode == "Y"
                                    ? configFeeEntity.FaxrFee.ToString() : Constant.ChargingFaxReceiveDefault.ToString();
            txtFaxSPrice.Text = configFeeEntity.SimpMode == "Y"
                                    ? configFeeEntity.FaxsFee.ToString() : Constant.ChargingFaxSendDefault.ToString();

            // Grid rows are the config's paper-type fee items plus a synthetic "Other" row with
            // PaperTypeID 0. That row's fees come from the fee item with PaperTypeID 0, or from
            // defaults when there is none.
            List<PaperTypeWithConfigFeeItem> paperTypeWithConfigFeeItems = ConfigsBLL.GetConfigFeeItemsByConfigID(ConfigID);
            ConfigFeeItemEntity otherFeeItem = ConfigsBLL.GetConfigFeeItemEntitiesByConfigID(ConfigID).Where(q => q.PaperTypeID == 0).FirstOrDefault();
            paperTypeWithConfigFeeItems.Add(new PaperTypeWithConfigFeeItem
            {
                ConfigID = 0,
                PaperTypeID = 0,
                PaperTypeName = Resources.Control.PropCharging_List_Other,
                PageFee = otherFeeItem == null ? Constant.ChargingPaperDefault : otherFeeItem.PageFee,
                FaxRFee = otherFeeItem == null ? Constant.ChargingFaxReceiveDefault : otherFeeItem.FaxrFee,
                FaxSFee = otherFeeItem == null ? Constant.ChargingFaxSendDefault : otherFeeItem.FaxsFee,
                PrintGrayFee = otherFeeItem == null ? Constant.ChargingPrintGrayDefault : otherFeeItem.PrintGrayFee,
                PrintColorFee = otherFeeItem == null ? Constant.ChargingPrintColorDefault : otherFeeItem.PrintColorFee,
                CopyGrayFee = otherFeeItem == null ? Constant.ChargingCopyGrayDefault : otherFeeItem.CopyGrayFee,
                CopyColorFee = otherFeeItem == null ? Constant.ChargingCopyColorDefault : otherFeeItem.CopyColorFee,
                ScanGrayFee = otherFeeItem == null ? Constant.ChargingScanGrayDefault : otherFeeItem.ScanGrayFee,
                ScanColorFee = otherFeeItem == null ? Constant.ChargingScanColorDefault : otherFeeItem.ScanColorFee,
                PaperWith = 0,
                PaperHeight = 0
            });
            // Binding raises gvPapers_RowDataBound for each row, and that handler pre-ticks the
            // row checkboxes.
            gvPapers.DataSource = paperTypeWithConfigFeeItems;
            gvPapers.DataBind();

            // Only one of the simple boxes or the grid is shown or editable, depending on
            // SimpMode.
            if (configFeeEntity.SimpMode == "Y")
            {
                radioSimple.Checked = true;
                radioAdv.Checked = false;
                gvPapers.Visible = false;

                EnableSimple();
            }
            else
            {
                radioAdv.Checked = true;
                radioSimple.Checked = false;
                gvPapers.Visible = true;

                DisableSimple();
            }

            // InheritSetting runs last, so its disabling overrides the Enabled state just set by
            // EnableSimple or DisableSimple.
            chkInherit.Visible = (ObjectType == "P" || ObjectType == "U") && !IsTemplateSetting;
            InheritSetting();
        }

        #endregion

        #region Event

        /// <summary>
        /// One handler serves both radios. It tells them apart by ID and acts only for the one that
        /// became checked.
        /// </summary>
        protected void radio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            if (radioButton.ID == "radioSimple" && radioButton.Checked)
            {
                EnableSimple();
                gvPapers.Visible = false;
            }
            else if (radioButton.ID == "radioAdv" && radioButton.Checked)
            {
                DisableSimple();
                gvPapers.Visible = true;
            }
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // decimal.Parse uses the current culture and throws on empty or non-numeric text. The
            // simple values are saved even in advanced mode.
            ConfigFeeEntity configFeeEntity = new ConfigFeeEntity
            {
                ConfigID = ConfigID,
                SimpMode = radioSimple.Checked ? "Y" : "N",
                AdvMode = radioAdv.Checked ? "Y" : "N",
                FeePerPage = decimal.Parse(txtPaperPrice.Text),
                DuplexDown = 0,
                DuplexDownType = string.Empty,
                PrintGrayDefault = decimal.Parse(txtPrintGrayPrice.Text),
                PrintColorDefault = decimal.Parse(txtPrintColorPrice.Text),
                CopyGrayDefault = decimal.Parse(txtCopyGrayPrice.Text),
                CopyColorDefault = decimal.Parse(txtCopyColorPrice.Text),
                ScanGrayDefault = decimal.Parse(txtScanGrayPrice.Text),
                ScanColorDefault = decimal.Parse(txtScanColorPrice.Text),
                FaxrFee = decimal.Parse(txtFaxRPrice.Text),
                FaxsFee = decimal.Parse(txtFaxSPrice.Text)
            };

            List<PaperTypeWithConfigFeeItem> paperTypeWithConfigFeeItems = new List<PaperTypeWithConfigFeeItem>();
            // Per-paper-type rows are collected only in advanced mode, and only for ticked rows.
            // In simple mode an empty list is passed.
            if (radioAdv.Checked)
            {
                foreach (GridViewRow row in gvPapers.Rows)
                {
                    CheckBox checkBox = (CheckBox)row.Cells[0].FindControl("chkSelect");
                    if (checkBox.Checked)
                    {
                        // The hidden field carries the row's paper type id, which is 0 for the
                        // "Other" row.
                        HiddenField hfPaperTypeId = (HiddenField)row.Cells[0].FindControl("hfPaperTypeId");
                        TextBox paperPrice = (TextBox)row.Cells[3].FindControl("txtAdvPaperPrice");
                        TextBox printGrayFee = (TextBox)row.Cells[4].FindControl("txtAdvPrintGrayFee");
                        TextBox printColorFee = (TextBox)row.Cells[5].FindControl("txtAdvPrintColorFee");
                        TextBox copyGrayFee = (TextBox)row.Cells[6].FindControl("txtAdvCopyGrayFee");
                        TextBox copyColorFee = (TextBox)row.Cells[7].FindControl("txtAdvCopyColorFee");
                        TextBox scanGrayFee = (TextBox)row.Cells[8].FindControl("txtAdvScanGrayFee");
                        TextBox scanColorFee = (TextBox)row.Cells[9].FindControl("txtAdvScanColorFee");
                        TextBox faxrFee = (TextBox)row.Cells[10].FindControl("txtAdvFaxRPrice");
                        TextBox faxsFee = (TextBox)row.Cells[11].FindControl("txtAdvFaxSPrice");
                        PaperTypeWithConfigFeeItem paperTypeWithConfigFeeItem = new PaperTypeWithConfigFeeItem
                        {
                            ConfigID = ConfigID,
                            PaperTypeID = int.Parse(hfPaperTypeId.Value),
                            PageFee = decimal.Parse(paperPrice.Text),
                            PrintGrayFee = decimal.Parse(printGrayFee.Text),
                            PrintColorFee = decimal.Parse(printColorFee.Text),
                            CopyGrayFee = decimal.Parse(copyGrayFee.Text),
                            CopyColorFee = decimal.Parse(copyColorFee.Text),
                            ScanGrayFee = decimal.Parse(scanGrayFee.Text),
                            ScanColorFee = decimal.Parse(scanColorFee.Text),
                            FaxRFee = decimal.Parse(faxrFee.Text),
                            FaxSFee = decimal.Parse(faxsFee.Text)
                        };
                        paperTypeWithConfigFeeItems.Add(paperTypeWithConfigFeeItem);
                    }
                }
            }

            // After saving, the control redirects to the same URL with "&result=success" appended
            // only once, so repeated saves do not stack it. For example, "/Props.aspx?id=5"
            // becomes "/Props.aspx?id=5&result=success". The redirect reloads the control, which
            // runs InitCharging again.
            ConfigsBLL.SaveConfigFee(configFeeEntity, paperTypeWithConfigFeeItems, ObjectType, ObjectID, chkInherit.Checked, IsTemplateSetting);
            Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success") ? "" : "&result=success"));
        }

        protected void chkInherit_CheckedChanged(object sender, EventArgs e)
        {
            InheritSetting();
        }

        /// <summary>
        /// When inheriting, both radios and all nine simple boxes are disabled. The grid's own
        /// inputs are not touched here. When not inheriting, the radios are re-enabled and the
        /// boxes follow the selected mode.
        /// </summary>
        private void InheritSetting()
        {
            if (chkInherit.Checked)
            {
                radioSimple.Enabled = radioAdv.Enabled = false;
                txtPaperPrice.Enabled = txtPrintGrayPrice.Enabled =
                    txtPrintColorPrice.Enabled = txtCopyGrayPrice.Enabled = txtCopyColorPrice.Enabled = txtScanGrayPrice.Enabled =
                    txtScanColorPrice.Enabled = txtFaxRPrice.Enabled = txtFaxSPrice.Enabled = false;
            }
            else
            {
                radioSimple.Enabled = radioAdv.Enabled = true;
                if (radioSimple.Checked)
                {
                    EnableSimple();
                }
                else
                {
                    DisableSimple();
                }
            }
        }

        /// <summary>
        /// Fee items are fetched on every row event, header included. A data row is ticked when
        /// ConfigID has a fee item for its paper type, so the "Other" row is ticked only if an item
        /// with PaperTypeID 0 exists.
        /// </summary>
        protected void gvPapers_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            List<ConfigFeeItemEntity> feeItemEntities = ConfigsBLL.GetConfigFeeItemEntitiesByConfigID(ConfigID);
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                var paperTypeWithConfigFeeItem = (PaperTypeWithConfigFeeItem)e.Row.DataItem;
                if (feeItemEntities.Where(configFeeItem => configFeeItem.PaperTypeID == paperTypeWithConfigFeeItem.PaperTypeID).Count() > 0)
                {
                    CheckBox checkBox = (e.Row.Cells[0].FindControl("chkSelect") as CheckBox);
                    checkBox.Checked = true;
                }
            }
        }

        #endregion


        #region Private Method

        /// <summary>
        /// Enables the nine simple-mode price boxes used when a single rate set applies.
        /// </summary>
        private void EnableSimple()
        {
            txtPaperPrice.Enabled = txtPrintGrayPrice.Enabled =
                    txtPrintColorPrice.Enabled = txtCopyGrayPrice.Enabled = txtCopyColorPrice.Enabled = txtScanGrayPrice.Enabled =
                    txtScanColorPrice.Enabled = txtFaxRPrice.Enabled = txtFaxSPrice.Enabled = true;
        }

        /// <summary>
        /// Disables the same nine boxes that EnableSimple enables.
        /// </summary>
        private void DisableSimple()
        {
            txtPaperPrice.Enabled = txtPrintGrayPrice.Enabled =
                    txtPrintColorPrice.Enabled = txtCopyGrayPrice.Enabled = txtCopyColorPrice.Enabled = txtScanGrayPrice.Enabled =
                    txtScanColorPrice.Enabled = txtFaxRPrice.Enabled = txtFaxSPrice.Enabled = false;
        }

        #endregion
    }
}
