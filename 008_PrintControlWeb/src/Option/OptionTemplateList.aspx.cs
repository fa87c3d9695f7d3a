/*
 * Builds one list of templates from the user, group, server and printer configs and from the XPS
 * banner and watermark configs marked IsTemplate "Y", and binds it to a grid. Each row keeps its
 * TemplateType and ConfigID in hidden fields. Delete reads those fields for each ticked row,
 * checks with IsInUse whether the template is still assigned, and removes unused ones through the
 * store that matches their type. It then rebuilds the list and raises an alert when nothing was
 * ticked or when some templates were kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Option
{
    /// <summary>
    /// The templates by type: the user, group, server and printer configs marked as templates
    /// (made by the TemplateBar of the property pages) and the XPS banner and watermark templates.
    /// Each links to its template page and to its apply page; the template pages save and cancel
    /// back here.
    /// </summary>
    public partial class OptionTemplateList : BasePage
    {
        /// <summary>
        /// One row of the list. TemplateType is the config type ("U", "G", "S", "P"), "Banner" or
        /// "Watermark", as OptionTemplateApplyXpsBnrwmk reads it.
        /// </summary>
        public class TemplateItem
        {
            /// <summary>
            /// Ids come from separate stores (configs, banner configs, watermark configs), so one
            /// number can appear under two types; ConfigID together with TemplateType identifies a
            /// row.
            /// </summary>
            public int ConfigID { get; set; }
            public string ConfigName { get; set; }
            public string ConfigDesc { get; set; }
            public string TemplateType { get; set; }
            public string TypeName { get; set; }
            /// <summary>
            /// EditUrl and ApplyUrl are app-relative "~/" paths.
            /// </summary>
            public string EditUrl { get; set; }
            public string ApplyUrl { get; set; }
        }

        /// <summary>
        /// The master page depends on whether multiple groups are enabled.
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
                FillTemplateList();
                // The prompt is set only on first load and is kept across postbacks by the
                // button's view state.
                btnDelete.OnClientClick = string.Format("javascript:return confirm('{0}');", Resources.Common.Msg_Confirm);
            }
        }

        private void FillTemplateList()
        {
            List<TemplateItem> items = new List<TemplateItem>();
            // Rows come in this order: user, group, server and printer configs, then banners, then
            // watermarks, each in the order its BLL call returns.
            AddConfigTemplates(items, "U", Resources.Option.OptionTemplate_User, "OptionTemplateUser");
            AddConfigTemplates(items, "G", Resources.Option.OptionTemplate_Group, "OptionTemplateGroup");
            AddConfigTemplates(items, "S", Resources.Option.OptionTemplate_Server, "OptionTemplateServer");
            AddConfigTemplates(items, "P", Resources.Option.OptionTemplate_Printer, "OptionTemplatePrinter");

            // Banners and watermarks keep their description in Uda01.
            foreach (XpsBannerConfigEntity banner in PrintersBLL.GetPrinterXpsBannerLst().Where(q => q.IsTemplate == "Y"))
            {
                // The apply url carries templateType, so one apply page serves both banners and
                // watermarks.
                items.Add(new TemplateItem
                {
                    ConfigID = banner.ConfigID,
                    ConfigName = banner.BannerName,
                    ConfigDesc = banner.Uda01,
                    TemplateType = "Banner",
                    TypeName = Resources.Option.OptionTemplate_Headerfooter,
                    EditUrl = "~/Option/OptionTemplateXpsBanner.aspx?configID=" + banner.ConfigID,
                    ApplyUrl = "~/Option/OptionTemplateApplyXpsBnrwmk.aspx?configID=" + banner.ConfigID + "&templateType=Banner"
                });
            }
            foreach (XpsWaterMarkConfigEntity watermark in PrintersBLL.GetPrinterXpsWatermarkLst().Where(q => q.IsTemplate == "Y"))
            {
                items.Add(new TemplateItem
                {
                    ConfigID = watermark.ConfigID,
                    ConfigName = watermark.WaterMarkName,
                    ConfigDesc = watermark.Uda01,
                    TemplateType = "Watermark",
                    TypeName = Resources.Option.OptionTemplate_Watermark,
                    EditUrl = "~/Option/OptionTemplateWatermark.aspx?configID=" + watermark.ConfigID,
                    ApplyUrl = "~/Option/OptionTemplateApplyXpsBnrwmk.aspx?configID=" + watermark.ConfigID + "&templateType=Watermark"
                });
            }

            // The list is rebuilt from scratch on every call, so deletions show up after
            // FillTemplateList runs again.
            gvTemplate.DataSource = items;
            gvTemplate.DataBind();
        }

        /// <summary>
        /// Adds the configs of <paramref name="configType"/> that are templates, each linking to
        /// its page <paramref name="pageName"/> and to OptionTemplateApply.
        /// </summary>
        private static void AddConfigTemplates(List<TemplateItem> items, string configType, string typeName, string pageName)
        {
            // For example, type "G", page "OptionTemplateGroup" and config 12 give
            // "~/Option/OptionTemplateGroup.aspx?configID=12" and
            // "~/Option/OptionTemplateApply.aspx?configID=12".
            foreach (ConfigsEntity config in ConfigsBLL.GetTemplateByConfigType(configType))
            {
                items.Add(new TemplateItem
                {
                    ConfigID = config.ConfigID,
                    ConfigName = config.ConfigName,
                    ConfigDesc = config.ConfigDesc,
                    TemplateType = configType,
                    TypeName = typeName,
                    EditUrl = "~/Option/" + pageName + ".aspx?configID=" + config.ConfigID,
                    ApplyUrl = "~/Option/OptionTemplateApply.aspx?configID=" + config.ConfigID
                });
            }
        }

        /// <summary>
        /// True while a user, group, server or printer still has the template.
        /// </summary>
        private static bool IsInUse(string templateType, int configID)
        {
            // Every type other than the five named here, including "Watermark", is checked against
            // printer watermark use.
            switch (templateType)
            {
                case "U":
                    return UsersBLL.GetUsersByConfigID(configID).Count > 0;
                case "G":
                    return GroupsBLL.GetGroupsByConfigID(configID).Count > 0;
                case "S":
                    return ServersBLL.GetServersByConfigID(configID).Count > 0;
                case "P":
                    return PrintersBLL.GetPrintersByConfigID(configID).Count > 0;
                case "Banner":
                    return PrintersBLL.GetPrintersByBannerConfigId(configID).Count > 0;
                default:
                    return PrintersBLL.GetPrintersByWatermarkConfigId(configID).Count > 0;
            }
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // selected records whether any row was ticked, and inUse records whether any ticked
            // template was skipped.
            bool selected = false;
            bool inUse = false;
            foreach (GridViewRow row in gvTemplate.Rows)
            {
                CheckBox chkSelect = (CheckBox)row.Cells[0].FindControl("chkSelect");
                if (!chkSelect.Checked)
                {
                    continue;
                }
                selected = true;
                string templateType = ((HiddenField)row.Cells[0].FindControl("hfTemplateType")).Value;
                int configID = int.Parse(((HiddenField)row.Cells[0].FindControl("hfConfigID")).Value);

                // A template that objects still use is kept, so none is left on a missing config.
                if (IsInUse(templateType, configID))
                {
                    inUse = true;
                    continue;
                }
                // Banner and watermark templates have their own stores, and the four config types
                // share ConfigsBLL.
                if (templateType == "Banner")
                {
                    PrintersBLL.DeletePrinterXpsBannerConfig(configID);
                }
                else if (templateType == "Watermark")
                {
                    PrintersBLL.DeletePrinterXpsWatermarkConfig(configID);
                }
                else
                {
                    ConfigsBLL.DeleteConfigByID(configID);
                }
            }

            // With no ticked row the list is not reloaded.
            if (!selected)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnDelete", string.Format("alert('{0}');", Resources.Option.OptionTemplate_Delete_Alert), true);
                return;
            }
            // The unused templates are already deleted at this point, so the alert only reports
            // what was kept, and the list still reloads.
            if (inUse)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnDelete", string.Format("alert('{0}');", Resources.Option.OptionTemplate_Delete_Alert2), true);
            }
            FillTemplateList();
        }
    }
}
