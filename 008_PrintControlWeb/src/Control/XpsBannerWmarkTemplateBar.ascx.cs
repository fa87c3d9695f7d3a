/*
 * Lets a user either save the printer's current banner or watermark configuration as a reusable
 * template, or replace it with an existing template. The host page sets ConfigType, ConfigID and
 * ObjectID, which are kept in ViewState so they survive postbacks. On the first request, Page_Load
 * fills the drop-down with configurations flagged IsTemplate "Y" and stores the current
 * configuration's ID under "configID", which both click handlers read back. btnSubmit_Click turns
 * that configuration into a template. btnApplyTemp_Click points the printer at the chosen
 * template. Both then redirect to the same URL with a success marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;

namespace PrintControl.Web.Control
{
    public partial class XpsBannerWmarkTemplateBar : UserControl
    {
        /// <summary>
        /// Chooses the kind of configuration the bar handles. Only "Banner" and "Watermark" are
        /// acted on, so any other value makes Page_Load and both buttons do nothing. That includes
        /// the empty string returned while it is unset.
        /// </summary>
        public string ConfigType
        {
            get
            {
                if (ViewState["ConfigType"] != null)
                    return ViewState["ConfigType"].ToString();
                return string.Empty;
            }
            set
            {
                ViewState["ConfigType"] = value;
            }
        }

        /// <summary>
        /// ID of the banner or watermark configuration being edited, which reads 0 until set.
        /// Page_Load uses it for the lookup and to preselect the matching template in the list.
        /// </summary>
        public int ConfigID
        {
            get
            {
                if (ViewState["ConfigID"] != null)
                    return Convert.ToInt32(ViewState["ConfigID"]);
                return 0;
            }
            set
            {
                ViewState["ConfigID"] = value;
            }
        }

        /// <summary>
        /// ID of the printer whose XpsBanner or XpsWaterMark field btnApplyTemp_Click rewrites; it
        /// reads 0 until set.
        /// </summary>
        public int ObjectID
        {
            get
            {
                if (ViewState["ObjectID"] != null)
                    return Convert.ToInt32(ViewState["ObjectID"]);
                return 0;
            }
            set
            {
                ViewState["ObjectID"] = value;
            }
        }

        /// <summary>
        /// 判断当前所添加的XpsBanner是否已添加为模板
        /// </summary>
        public bool IsAppliedTemplate
        {
            // Queries the business layer on every read, with no caching. The result is true only
            // when IsTemplate is exactly "Y", so a missing record, null, empty, "N" or lowercase
            // "y" all give false.
            get
            {
                bool returnResult = false;

                XpsBannerConfigEntity entity =
                    PrintersBLL.GetPrinterXpsBannerByID(ConfigID);
                if (entity == null)
                    return returnResult;
                if (!string.IsNullOrEmpty(entity.IsTemplate) &&
                    entity.IsTemplate == "Y")
                    returnResult = true;

                return returnResult;
            }
        }

        /// <summary>
        /// 判断当前所添加的XpsWatermark是否已添加为模板
        /// </summary>
        public bool IsAppliedTemplateWmark
        {
            // Same rule as IsAppliedTemplate, checked against the watermark configuration with
            // ConfigID.
            get
            {
                bool returnResult = false;

                XpsWaterMarkConfigEntity entity =
                    PrintersBLL.GetPrinterXpsWatermarkByID(ConfigID);
                if (entity == null)
                    return returnResult;
                if (!string.IsNullOrEmpty(entity.IsTemplate) &&
                    entity.IsTemplate == "Y")
                    returnResult = true;

                return returnResult;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the user's drop-down selection across
            // postbacks, while the items are restored from view state.
            if (!IsPostBack)
            {
                ddlTemplate.DataTextField = "ConfigName";
                ddlTemplate.DataValueField = "ConfigID";
                if (ConfigType == "Banner")
                {
                    // Only configurations flagged "Y" are offered as templates. The full list is
                    // read from the business layer and filtered here.
                    List<XpsBannerConfigEntity> bannerTempLst
                        = PrintersBLL.GetPrinterXpsBannerLst()
                                     .Where(q => q.IsTemplate == "Y")
                                     .ToList();
                    ddlTemplate.DataTextField = "BannerName";
                    ddlTemplate.DataValueField = "ConfigID";
                    if (bannerTempLst.Count > 0)
                    {
                        ddlTemplate.DataSource = bannerTempLst;
                        ddlTemplate.DataBind();
                        // The blank item at index 0 leaves nothing selected by default, so
                        // btnApplyTemp_Click sees an empty SelectedValue and returns until a
                        // template is picked.
                        ddlTemplate.Items.Insert(0, new ListItem("", ""));
                    }
                    else
                    {
                        // With no templates there is nothing to apply, so both the list and the
                        // apply button are hidden.
                        ddlTemplate.Visible = btnApplyTemp.Visible = false;
                    }

                    XpsBannerConfigEntity boolResult =
                        PrintersBLL.GetPrinterXpsBannerByID(ConfigID);
                    // Without a stored configuration there is nothing to save as a template.
                    // Saving is disabled and "configID" is not written to ViewState.
                    if (boolResult == null)
                    {
                        btnSaveAsTemp.Enabled = false;
                        return;
                    }
                    // Stored under "configID" for btnSubmit_Click and btnApplyTemp_Click, which
                    // read this key rather than the ConfigID property.
                    ViewState["configID"] = boolResult.ConfigID;
                    // A configuration that is already a template cannot be saved again. Instead it
                    // is shown as the current choice in the list, where it appears because it
                    // passed the "Y" filter above.
                    if (boolResult.IsTemplate == "Y")
                    {
                        btnSaveAsTemp.Enabled = false;
                        ddlTemplate.Items.FindByValue(ConfigID.ToString()).Selected = true;
                        return;
                    }
                }
                else if (ConfigType == "Watermark")
                {
                    // Mirrors the banner branch with watermark entities, showing WaterMarkName as
                    // the item text.
                    List<XpsWaterMarkConfigEntity> wmarkconfigTempLst
                        = PrintersBLL.GetPrinterXpsWatermarkLst()
                                     .Where(q => q.IsTemplate == "Y")
                                     .ToList();
                    ddlTemplate.DataTextField = "WaterMarkName";
                    ddlTemplate.DataValueField = "ConfigID";
                    if (wmarkconfigTempLst.Count > 0)
                    {
                        ddlTemplate.DataSource = wmarkconfigTempLst;
                        ddlTemplate.DataBind();
                        ddlTemplate.Items.Insert(0, new ListItem("", ""));
                    }
                    else
                    {
                        ddlTemplate.Visible = btnApplyTemp.Visible = false;
                    }

                    XpsWaterMarkConfigEntity boolResult =
                        PrintersBLL.GetPrinterXpsWatermarkByID(ConfigID);
                    if (boolResult == null)
                    {
                        btnSaveAsTemp.Enabled = false;
                        return;
                    }
                    ViewState["configID"] = boolResult.ConfigID;
                    if (boolResult.IsTemplate == "Y")
                    {
                        btnSaveAsTemp.Enabled = false;
                        ddlTemplate.Items.FindByValue(ConfigID.ToString()).Selected = true;
                    }
                }
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (ConfigType == "Banner")
            {
                try
                {
                    // The stored configuration is renamed to the text box value and flagged "Y".
                    // Saving therefore converts it into a template in place rather than copying
                    // it.
                    XpsBannerConfigEntity configEntity =
                        PrintersBLL.GetPrinterXpsBannerByID(
                            Convert.ToInt32(ViewState["configID"]));
                    configEntity.BannerName = txtTempName.Text;
                    configEntity.IsTemplate = "Y";
                    // Name uniqueness check: if a banner with this name already exists, the name
                    // panel is shown again and focused and an alert is raised. Nothing is saved in
                    // that case.
                    XpsBannerConfigEntity hasConfig =
                        PrintersBLL.GetPrinterXpsBannerByName(txtTempName.Text);
                    if (hasConfig != null)
                    {
                        divTempName.Style.Remove("display");
                        divTempName.Style.Add("display", "block");
                        txtTempName.Focus();
                        ScriptManager.RegisterStartupScript(this, GetType(), "warning",
                            string.Format("alert('{0}');",
                                          Resources.Control.Uctrl_BannerTemplate_WarningMsg1), true);
                        return;
                    }
                    PrintersBLL.SavePrinterXpsBannerConfig(configEntity);
                    // Redirects back to the same page, appending the success marker only if the
                    // query does not already contain it. For example, "?id=5" becomes
                    // "?id=5&result=success", and a second save leaves that unchanged.
                    Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success")
                                                                      ? ""
                                                                      : "&result=success"));
                }
                catch (Exception exp)
                {
                    // A failure in the lookup, rename or save is shown as an alert: the resource
                    // text followed by the exception message.
                    ScriptManager.RegisterStartupScript(this, GetType(), "warning",
                                                        string.Format("alert('{0}{1}');",
                                                                      Resources.Control.
                                                                          Uctrl_BannerTemplate_WarningMsg2,
                                                                      exp.Message), true);
                }
            }
            else if (ConfigType == "Watermark")
            {
                try
                {
                    // Same flow as the banner branch, with uniqueness checked against watermark
                    // names.
                    XpsWaterMarkConfigEntity configEntity =
                        PrintersBLL.GetPrinterXpsWatermarkByID(
                            Convert.ToInt32(ViewState["configID"]));
                    configEntity.WaterMarkName = txtTempName.Text;
                    configEntity.IsTemplate = "Y";

                    XpsWaterMarkConfigEntity hasConfig =
                        PrintersBLL.GetPrinterXpsWatermarkByName(txtTempName.Text);
                    if (hasConfig != null)
                    {
                        divTempName.Style.Remove("display");
                        divTempName.Style.Add("display", "block");
                        txtTempName.Focus();
                        ScriptManager.RegisterStartupScript(this, GetType(), "warning",
                            string.Format("alert('{0}');",
                                          Resources.Control.Uctrl_BannerTemplate_WarningMsg1), true);
                        return;
                    }
                    PrintersBLL.SavePrinterXpsWatermarkConfig(configEntity);
                    Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success")
                                                                      ? ""
                                                                      : "&result=success"));
                }
                catch (Exception exp)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "warning",
                                                        string.Format("alert('{0}{1}');",
                                                                      Resources.Control.
                                                                          Uctrl_BannerTemplate_WarningMsg2,
                                                                      exp.Message), true);
                }
            }
        }

        protected void btnApplyTemp_Click(object sender, EventArgs e)
        {
            // The blank first item yields an empty value, so nothing happens until a real template
            // is chosen.
            if (string.IsNullOrEmpty(ddlTemplate.SelectedValue))
                return;
            if (ConfigType == "Banner")
            {
                try
                {//用户选择已有的Banner
                    // The currently attached configuration is deleted only when it is not a
                    // template; template records stay so they remain in the list. A null lookup
                    // skips the delete.
                    XpsBannerConfigEntity boolResult =
                        PrintersBLL.GetPrinterXpsBannerByID(
                            Convert.ToInt32(ViewState["configID"]));
                    if (boolResult != null && boolResult.IsTemplate != "Y")
                        PrintersBLL.DeletePrinterXpsBannerConfig(
                            Convert.ToInt32(ViewState["configID"]));

                    // The printer's XpsBanner field is set to the chosen template's ConfigID,
                    // taken as a string from the list's value field. Then the printer record is
                    // saved to the database.
                    PrintersEntity entity = PrintersBLL.GetPrinterByPrinterID(ObjectID);
                    entity.XpsBanner = ddlTemplate.SelectedValue;
                    PrintersBLL.SavePrinterOnlyInDB(entity);

                    Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success")
                                                                      ? ""
                                                                      : "&result=success"));
                }
                catch (Exception exp)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "warning",
                                                        string.Format("alert('{0}{1}');",
                                                                      Resources.Control.
                                                                          Uctrl_BannerTemplate_WarningMsg3,
                                                                      exp.Message), true);
                }
            }
            else if (ConfigType == "Watermark")
            {
                try
                {//用户选择已有的Watermark
                    // Same rule for watermarks: a non-template configuration is deleted and a
                    // template is kept. Then the printer's XpsWaterMark field is pointed at the
                    // chosen template.
                    XpsWaterMarkConfigEntity boolResult =
                        PrintersBLL.GetPrinterXpsWatermarkByID(
                            Convert.ToInt32(ViewState["configID"]));
                    if (boolResult != null && boolResult.IsTemplate != "Y")
                        PrintersBLL.DeletePrinterXpsWatermarkConfig(
                            Convert.ToInt32(ViewState["configID"]));


                    PrintersEntity entity = PrintersBLL.GetPrinterByPrinterID(ObjectID);
                    entity.XpsWaterMark = ddlTemplate.SelectedValue;
                    PrintersBLL.SavePrinterOnlyInDB(entity);

                    Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success")
                                                                      ? ""
                                                                      : "&result=success"));
                }
                catch (Exception exp)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "warning",
                                                        string.Format("alert('{0}{1}');",
                                                                      Resources.Control.
                                                                          Uctrl_BannerTemplate_WarningMsg3,
                                                                      exp.Message), true);
                }
            }
        }
    }
}
