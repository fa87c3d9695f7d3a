/*
 * Loads and saves which device functions one object or template allows, keeping the object's
 * identifying values in ViewState so they survive postbacks. On the first request, Page_Load
 * resolves the config id and falls back along the chain when the object has no function section of
 * its own. It then ticks the six function boxes and decides whether the inherit box is shown, and
 * InheritSetting locks or unlocks the boxes to match. btnSave_Click turns the boxes into a Y/N
 * entity, passes it with the inherit and template flags to ConfigsBLL.SaveConfigFunction, and
 * reloads the page.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Entity;
using PrintControl.Business;

namespace PrintControl.Web.Control
{
    /// <summary>
    /// The device functions (colour and mono copy and print, scan, fax) a server, printer,
    /// group or user (or a template) allows.
    /// </summary>
    public partial class PropMFP : System.Web.UI.UserControl
    {
        /// <summary>
        /// Kept in ViewState so the id resolved on the first load is the one sent on Save; reads 0
        /// until set. For a template it is never looked up, so the host must set it.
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
        /// False unless explicitly set to true; a template skips the GetConfigID lookup and hides
        /// the inherit box.
        /// </summary>
        public bool IsTemplateSetting
        {
            get
            {
                return ViewState["isTemplate"] != null && Convert.ToBoolean(ViewState["isTemplate"]);
            }
            set
            {
                ViewState["isTemplate"] = value;
            }
        }

        /// <summary>
        /// Write-only; turning it off disables Save alone, and the boxes stay editable.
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
            // Runs only on the first request; on postbacks the boxes keep the user's own ticks.
            if (IsPostBack)
            {
                return;
            }

            // Stays 0 for a template, so the fallback below would look up config 0.
            int ix = 0;

            if (!IsTemplateSetting)
            {
                // Returns the object's own config id and passes a second id back through ix, which
                // the fallbacks below use.
                ConfigID = ConfigsBLL.GetConfigID(ObjectType, ObjectID, out ix);
            }

            // Fallback when the object has no function section of its own: the parent config
            // (ix), then for groups and users the nearest group up the tree that has one.
            ConfigFunctionEntity configFunction = ConfigsBLL.GetConfigFunctionByConfigID(ConfigID);
            if (configFunction == null)
            {
                // ConfigID now points at the config whose values are shown, and btnSave_Click
                // sends this id along with the inherit flag.
                ConfigID = ix;
                configFunction = ConfigsBLL.GetConfigFunctionByConfigID(ConfigID);

                if (configFunction == null && ObjectType == "G")
                {
                    configFunction = ConfigsBLL.GetNotNullFunctionConfigEntity(GroupsBLL.GetGroupByID(ObjectID).GroupID);
                }
                if (configFunction == null && ObjectType == "U")
                {
                    configFunction = ConfigsBLL.GetNotNullFunctionConfigEntity(UsersBLL.GetUserByID(ObjectID).GroupID);
                }
                // When a group config was found, ConfigID follows it; otherwise it stays at ix.
                if (configFunction != null)
                {
                    ConfigID = configFunction.ConfigID;
                }
                // Marked as inherited whenever the object lacks its own section, even when nothing
                // was found up the chain.
                chkInherit.Checked = true;
            }
            else
            {
                ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(ConfigID);
                // If the object's own config record is missing, the ix config supplies the
                // template label.
                if (config == null)
                {
                    ConfigID = ix;
                    config = ConfigsBLL.GetConfigByConfigID(ConfigID);
                }
                if (config != null && config.IsTemplate == "Y")
                {
                    lblTemplateName.Text = string.Format(Resources.Control.Prop_Template, config.ConfigName);
                }
            }

            // With no function section anywhere up the chain every function is allowed, as
            // ConfigsBLL.GetConfigFunctionByUserID and GetConfigFunctionByPrinterID answer.
            chkColorCopy.Checked = configFunction == null || configFunction.ColorCopy == "Y";
            chkMonoCopy.Checked = configFunction == null || configFunction.MonoCopy == "Y";
            chkColorPrint.Checked = configFunction == null || configFunction.ColorPrint == "Y";
            chkMonoPrint.Checked = configFunction == null || configFunction.MonoPrint == "Y";
            chkScan.Checked = configFunction == null || configFunction.Scan == "Y";
            chkFax.Checked = configFunction == null || configFunction.Fax == "Y";

            // Groups follow their own rule. For a template or ObjectID 0, the else branch hides
            // the box, because only types P and U pass it.
            if (ObjectType == "G" && ObjectID > 0 && !IsTemplateSetting)
            {
                GroupsEntity group = GroupsBLL.GetGroupByID(ObjectID);
                if (group == null)
                {
                    chkInherit.Visible = false;
                }
                else
                {
                    // A department inherits only in multiple-group mode and when it has a parent.
                    chkInherit.Visible = OptionBLL.EnableMultipleGroup() && group.Uda01 != "0";
                }
            }
            else
            {
                chkInherit.Visible = (ObjectType == "P" ||
                        ObjectType == "U") && !IsTemplateSetting;
            }
            // Runs after both the ticks and visibility are final, so the boxes start locked or
            // unlocked to match.
            InheritSetting();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            ConfigFunctionEntity configFunction = new ConfigFunctionEntity()
            {
                ConfigID = ConfigID,
                ColorCopy = chkColorCopy.Checked ? "Y" : "N",
                MonoCopy = chkMonoCopy.Checked ? "Y" : "N",
                ColorPrint = chkColorPrint.Checked ? "Y" : "N",
                MonoPrint = chkMonoPrint.Checked ? "Y" : "N",
                Scan = chkScan.Checked ? "Y" : "N",
                Fax = chkFax.Checked ? "Y" : "N"
            };

            ConfigsBLL.SaveConfigFunction(configFunction, ObjectType, ObjectID, chkInherit.Checked, IsTemplateSetting);

            // Redirects to the same URL so the reload runs Page_Load afresh. The flag is appended
            // only once: "?id=3" becomes "?id=3&result=success", and a URL that already has it is
            // reused unchanged.
            Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success") ? "" : "&result=success"));
        }

        protected void chkInherit_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking only unlocks the boxes; they keep the inherited values loaded on the first
            // request.
            InheritSetting();
        }

        private void InheritSetting()
        {
            // Locked while inheriting, so the shown values can be read but not changed.
            chkColorCopy.Enabled = chkMonoCopy.Enabled = chkColorPrint.Enabled = chkMonoPrint.Enabled
                = chkScan.Enabled = chkFax.Enabled = !chkInherit.Checked;
        }
    }
}
