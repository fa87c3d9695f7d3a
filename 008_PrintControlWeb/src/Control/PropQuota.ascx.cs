/*
 * Loads one quota configuration into an edit form and writes the edited values back. The host sets
 * ObjectType, ObjectID, ConfigID and IsTemplateSetting, which live in ViewState so they survive
 * postbacks. On the first request Page_Load resolves which config applies, falling back to a
 * default config and then to a group-level quota, in which case the values are marked as
 * inherited. It stores the loaded quota's config ID as "quotaID", which btnSave_Click uses to
 * reload and overwrite that same record. The remaining handlers only switch controls on or off,
 * with InheritSetting as the common rule.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using PrintControl.Business;
using PrintControl.Entity;

namespace PrintControl.Web.Control
{
    public partial class PropQuota : System.Web.UI.UserControl
    {
        /// <summary>
        /// Returns 0 when unset. In template mode the value set by the host is used as is;
        /// otherwise Page_Load replaces it with the resolved config ID.
        /// </summary>
        public int ConfigID
        {
            get
            {
                if (this.ViewState["configID"] != null)
                {
                    return Convert.ToInt32(this.ViewState["configID"]);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.ViewState["configID"] = value;
            }
        }

        /// <summary>
        /// Returns 0 when unset. For types "G" and "U" it is looked up as a group or user ID.
        /// </summary>
        public int ObjectID
        {
            get
            {
                if (this.ViewState["objectID"] != null)
                {
                    return Convert.ToInt32(this.ViewState["objectID"]);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.ViewState["objectID"] = value;
            }
        }

        /// <summary>
        /// Compared against "G", "U" and "P". The empty default matches none of them, so the
        /// inherit checkbox ends up hidden.
        /// </summary>
        public string ObjectType
        {
            get
            {
                if (this.ViewState["objectType"] != null)
                {
                    return Convert.ToString(this.ViewState["objectType"]);
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                this.ViewState["objectType"] = value;
            }
        }

        /// <summary>
        /// When true, Page_Load skips config resolution and hides the inherit checkbox.
        /// </summary>
        public bool IsTemplateSetting
        {
            get
            {
                if (this.ViewState["isTemplate"] != null)
                {
                    return Convert.ToBoolean(this.ViewState["isTemplate"]);
                }
                else
                {
                    return false;
                }
            }
            set
            {
                this.ViewState["isTemplate"] = value;
            }
        }
        /// <summary>
        /// 用来决定属性项是否可以编辑
        /// </summary>
        public bool Edit
        {
            // Write-only, and it affects only the save button. The input controls keep whatever
            // enabled state the other methods give them.
            set
            {
                this.btnSave.Enabled = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The form is filled only on the first request, because refilling on a postback would
            // overwrite the user's edits.
            if (IsPostBack)
            {
                return;
            }
            // This stays 0 in template mode, so the fallback below would then look up config 0.
            int defaultConfigID = 0;
            if (!IsTemplateSetting)
            {
                // Returns the object's own config ID and passes back the default config ID through
                // the out parameter.
                ConfigID = ConfigsBLL.GetConfigID(ObjectType, ObjectID, out defaultConfigID);
            }
            ConfigQuotaEntity enConfigQuota = ConfigsBLL.GetConfigQuotaByConfigID(ConfigID);
            // With no quota of its own, the fallback order is the default config, then a quota
            // looked up from the group. For a user, the user's own group ID is used.
            if (enConfigQuota == null)
            {
                ConfigID = defaultConfigID;
                enConfigQuota = ConfigsBLL.GetConfigQuotaByConfigID(ConfigID);
                if (enConfigQuota == null && ObjectType == "G")
                {
                    enConfigQuota = ConfigsBLL.GetNotNullQuotaConfigEntity(GroupsBLL.GetGroupByID(ObjectID).GroupID);
                }
                if (enConfigQuota == null && ObjectType == "U")
                {
                    enConfigQuota = ConfigsBLL.GetNotNullQuotaConfigEntity(UsersBLL.GetUserByID(ObjectID).GroupID);
                }
                // For a printer with neither its own quota nor a default quota, enConfigQuota is
                // still null and the form is left unfilled.
                if (enConfigQuota == null)
                {
                    return;
                }
                // Points ConfigID at the config that actually supplied the quota, and marks the
                // values as inherited.
                ConfigID = enConfigQuota.ConfigID;

                this.chkInherit.Checked = true;
            }
            else
            {
                // The quota belongs to this config itself. The config row is loaded only so a
                // template name can be shown.
                ConfigsEntity enConfig = ConfigsBLL.GetConfigByConfigID(ConfigID);
                if (enConfig == null)
                {
                    ConfigID = defaultConfigID;
                    enConfig = ConfigsBLL.GetConfigByConfigID(ConfigID);
                }
                if (enConfig.IsTemplate == "Y")
                {
                    this.lblTemplateName.Text = string.Format(Resources.Control.Prop_Template, enConfig.ConfigName);
                }
            }
            ViewState["quotaID"] = enConfigQuota.ConfigID;

            txtQuota.Text = enConfigQuota.QuotaValue.ToString();
            txtColorQuota.Text = enConfigQuota.ColorPrintValue.ToString();
            // Each code selects a list item by its position, so the order of rblCycle items must
            // match. An unknown code leaves nothing selected.
            switch (enConfigQuota.QuotaType)
            {
                case "N":
                    rblCycle.Items[0].Selected = true;
                    break;
                case "D":
                    rblCycle.Items[1].Selected = true;
                    break;
                case "W":
                    rblCycle.Items[2].Selected = true;
                    break;
                case "M":
                    rblCycle.Items[3].Selected = true;
                    break;
                case "Q":
                    rblCycle.Items[4].Selected = true;
                    break;
                case "Y":
                    rblCycle.Items[5].Selected = true;
                    break;
                case "U":
                    rblCycle.Items[6].Selected = true;
                    chkAllowQuota.Enabled = false;
                    break;
            }

            // "%" maps to the "Per" item and any other type maps to "Value".
            if (enConfigQuota.AllowOver == "Y")
            {
                chkAllowQuota.Checked = true;
                if (enConfigQuota.OverType == "%")
                {
                    ddlOverType.SelectedValue = "Per";
                }
                else
                {
                    ddlOverType.SelectedValue = "Value";
                }
                txtMaxOver.Text = enConfigQuota.MaxOver.ToString();
            }
            else
            {
                ddlOverType.Enabled = false;
                txtMaxOver.Enabled = false;
            }
            // For a real group outside template mode, inheritance is offered only when multiple
            // groups are enabled and the group's Uda01 is not "0".
            if (ObjectType == "G" && ObjectID > 0 && !IsTemplateSetting)
            {
                GroupsEntity en = GroupsBLL.GetGroupByID(ObjectID);
                if (en == null)
                {
                    this.chkInherit.Visible = false;
                }
                else
                {
                    bool isMultipleGroup = OptionBLL.EnableMultipleGroup();
                    string isMultiple = GroupsBLL.GetGroupByID(ObjectID).Uda01;
                    if (isMultipleGroup)
                    {
                        if (isMultiple == "0")
                        {
                            this.chkInherit.Visible = false;
                        }
                        else
                        {
                            this.chkInherit.Visible = true;
                        }
                    }
                    else
                    {
                        this.chkInherit.Visible = false;
                    }
                }
            }
            else
            {
                // Otherwise the checkbox is shown only for "P" and "U" objects outside template
                // mode.
                this.chkInherit.Visible =
                    ((ObjectType == "P" || ObjectType == "U") && !IsTemplateSetting);
            }
            // This runs last and overrides the enabled states set above. For example, a
            // non-inherited quota with AllowOver "N" and cycle "M" gets ddlOverType and txtMaxOver
            // enabled again.
            InheritSetting();
            this.spanColorBalance.Visible = false;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Overwrites the record loaded on first view. decimal.Parse throws on empty or
            // non-numeric text.
            ConfigQuotaEntity enConfigQuota = ConfigsBLL.GetConfigQuotaByConfigID(Convert.ToInt32(ViewState["quotaID"]));
            enConfigQuota.QuotaValue = decimal.Parse(txtQuota.Text);
            enConfigQuota.ColorPrintValue = decimal.Parse(txtColorQuota.Text);
            enConfigQuota.QuotaType = rblCycle.SelectedValue;
            enConfigQuota.AllowOver = chkAllowQuota.Checked ? "Y" : "N";
            // This is the inverse of the load mapping: "Value" is stored as an empty string and
            // anything else as "%".
            enConfigQuota.OverType = (ddlOverType.SelectedValue == "Value") ? string.Empty : "%";
            // A blank box keeps the MaxOver value already stored rather than clearing it.
            if (txtMaxOver.Text != string.Empty)
            {
                enConfigQuota.MaxOver = decimal.Parse(txtMaxOver.Text);
            }

            // The inherit and template flags are handed to the business layer together with the
            // quota.
            ConfigsBLL.SaveConfigQuota(enConfigQuota, ObjectType, ObjectID, this.chkInherit.Checked, IsTemplateSetting);
            string objName = string.Empty;
            // A log entry is written only for groups and users, using the raw form text and the
            // login name from the session.
            if (ObjectType == "G")
            {
                GroupsEntity enGroup = GroupsBLL.GetGroupByID(ObjectID);
                objName = enGroup.GroupName;
                OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_GroupQuotaUpdate, objName, Session["LoginUser"].ToString(), txtQuota.Text, rblCycle.SelectedValue, enConfigQuota.AllowOver, enConfigQuota.OverType, txtMaxOver.Text));
            }
            else if (ObjectType == "U")
            {
                UsersEntity enUser = UsersBLL.GetUserByID(ObjectID);
                objName = enUser.UserName;
                OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_UserQuotaUpdate, objName, Session["LoginUser"].ToString(), txtQuota.Text, rblCycle.SelectedValue, enConfigQuota.AllowOver, enConfigQuota.OverType, txtMaxOver.Text));
            }
            // The marker is appended only if the query does not already contain it. For example,
            // "?id=5" becomes "?id=5&result=success", and a second save leaves it unchanged.
            Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success") ? "" : "&result=success"));
        }

        /// <summary>
        /// This does not check the inherit state, so it can re-enable fields while inherit is
        /// ticked.
        /// </summary>
        protected void chkAllowQuota_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkAllowQuota.Checked)
            {
                this.ddlOverType.Enabled = true;
                this.txtMaxOver.Enabled = true;
            }
            else
            {
                this.ddlOverType.Enabled = false;
                this.txtMaxOver.Enabled = false;
            }
        }
        protected void chkInherit_CheckedChanged(object sender, EventArgs e)
        {
            InheritSetting();
        }

        /// <summary>
        /// When inherited, every quota field is locked. When not inherited, the fields are
        /// unlocked, except that cycle "U" forces over-quota off.
        /// </summary>
        private void InheritSetting()
        {
            if (this.chkInherit.Checked)
            {
                this.txtQuota.Enabled = this.txtColorQuota.Enabled = this.rblCycle.Enabled = this.chkAllowQuota.Enabled
                    = this.ddlOverType.Enabled = this.txtMaxOver.Enabled = false;
            }
            else
            {
                this.txtQuota.Enabled = this.txtColorQuota.Enabled = this.rblCycle.Enabled = this.chkAllowQuota.Enabled
                    = this.ddlOverType.Enabled = this.txtMaxOver.Enabled = true;

                // Cycle "U" does not allow overdraft, so the checkbox is cleared as well as
                // disabled.
                if (rblCycle.SelectedValue == "U")
                {
                    chkAllowQuota.Checked = false;
                    this.chkAllowQuota.Enabled = false;
                    this.ddlOverType.Enabled = false;
                    this.txtMaxOver.Enabled = false;
                }
                else
                {
                    this.chkAllowQuota.Enabled = true;
                    this.ddlOverType.Enabled = true;
                    this.txtMaxOver.Enabled = true;
                }
            }


        }
        /// <summary>
        /// Choosing any other cycle re-enables only the checkbox. ddlOverType and txtMaxOver stay
        /// disabled until chkAllowQuota is changed.
        /// </summary>
        protected void rblCycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rblCycle.SelectedValue == "U")
            {
                chkAllowQuota.Checked = false;
                this.chkAllowQuota.Enabled = false;
                this.ddlOverType.Enabled = false;
                this.txtMaxOver.Enabled = false;
            }
            else
            {
                this.chkAllowQuota.Enabled = true;
            }
        }
    }
}
