/*
 * Lets one object's configuration be saved as a named template, or replaced by an existing
 * template of the same config type. Page_Load fills the template list from ConfigsBLL and stores
 * the found config's ID in ViewState["configID"]. Both click handlers read that value back on
 * postback, so they rely on the first load having found a config. Applying a template deletes the
 * object's own non-template config rows and points the matching server, printer, group or user
 * record at the template's ID. Both handlers then redirect to the same URL with result=success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PrintControl.Business;
using PrintControl.Entity;

namespace PrintControl.Web.Control
{
    public partial class TemplateBar : System.Web.UI.UserControl
    {
        /// <summary>
        /// Config type code kept in ViewState so it survives postbacks, and empty when never set.
        /// Page_Load passes it to GetTemplateByConfigType, and btnApplyTemp_Click switches on it to
        /// pick which record to update.
        /// </summary>
        public string ConfigType
        {
            get { return this.ViewState["ConfigType"] != null ? this.ViewState["ConfigType"].ToString() : string.Empty; }
            set { this.ViewState["ConfigType"] = value; }
        }

        /// <summary>
        /// The current object's config ID, or 0 when unset. btnApplyTemp_Click deletes the config
        /// and its related rows by this value.
        /// </summary>
        public int ConfigID
        {
            get { return this.ViewState["ConfigID"] != null ? Convert.ToInt32(this.ViewState["ConfigID"]) : 0; }
            set { this.ViewState["ConfigID"] = value; }
        }

        /// <summary>
        /// Passed as the owner to SaveAsTemplate, and used as the key of the record whose ConfigID
        /// changes when a template is applied; 0 when unset.
        /// </summary>
        public int ObjectID
        {
            get { return this.ViewState["ObjectID"] != null ? Convert.ToInt32(this.ViewState["ObjectID"]) : 0; }
            set { this.ViewState["ObjectID"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The list binding and button states are set only on the first request, so a postback
            // keeps the user's selection instead of rebuilding the list.
            if (!IsPostBack)
            {
                this.ddlTemplate.DataTextField = "ConfigName";
                this.ddlTemplate.DataValueField = "ConfigID";

                List<ConfigsEntity> list = ConfigsBLL.GetTemplateByConfigType(ConfigType);
                if (list.Count > 0)
                {
                    this.ddlTemplate.DataSource = list;
                    this.ddlTemplate.DataBind();

                    // A blank first item keeps a template from being selected by default. Applying
                    // with it still selected does nothing.
                    this.ddlTemplate.Items.Insert(0, new ListItem("", ""));
                }
                else
                {
                    // With no templates of this type there is nothing to apply, so the list and
                    // the apply button are hidden.
                    ddlTemplate.Visible = btnApplyTemp.Visible = false;
                }

                ConfigsEntity curConfig = ConfigsBLL.GetConfigByConfigID(this.ConfigID);

                // Without a config there is nothing to save as a template, and
                // ViewState["configID"] is left unset for the handlers.
                if (curConfig == null)
                {
                    this.btnSaveAsTemp.Enabled = false;
                    return;
                }

                this.ViewState["configID"] = curConfig.ConfigID;

                // A config that is already a template cannot be saved as one again; instead it is
                // preselected in the list.
                if (curConfig.IsTemplate == "Y")
                {
                    this.btnSaveAsTemp.Enabled = false;
                    try
                    {
                        // FindByValue returns null when this template is not in the list. The
                        // exception that follows is swallowed, so the page still loads with no
                        // preselection.
                        this.ddlTemplate.Items.FindByValue(this.ConfigID.ToString()).Selected = true;
                    }
                    catch
                    { }
                }
            }
        }

        #region 还原成选择的模块

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Reads the ID stored by Page_Load; Convert.ToInt32 turns a missing entry into 0.
            ConfigsEntity curconfig = ConfigsBLL.GetConfigByConfigID(Convert.ToInt32(ViewState["configID"]));

            ConfigsBLL.SaveAsTemplate(curconfig.ConfigID, this.txtTempName.Text, this.ObjectID);

            // Appends result=success only once. For example, a query ending in id=5 becomes
            // id=5&result=success, and a second save leaves it unchanged. The redirect makes the
            // next load a fresh request, so Page_Load rebinds the list.
            Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success") ? "" : "&result=success"));
        }

        protected void btnApplyTemp_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.ddlTemplate.SelectedValue))
            {
                return;
            }

            ConfigsEntity curConfig = ConfigsBLL.GetConfigByConfigID(Convert.ToInt32(ViewState["configID"]));

            // Only a config not flagged as a template is deleted, together with its user, printer,
            // time, file, fee, quota and function rows. A template config is left in place.
            if (curConfig != null && curConfig.IsTemplate != "Y")
            {
                ConfigsBLL.DeleteConfigByID(this.ConfigID);
                ConfigsBLL.DeleteConfigUserByID(this.ConfigID);
                ConfigsBLL.DeleteConfigUserItemsByID(this.ConfigID);
                ConfigsBLL.DeleteConfigPrinterByConfigID(this.ConfigID);
                ConfigsBLL.DeleteConfigPrinterItemsByConfigID(this.ConfigID);
                ConfigsBLL.DeleteConfigTimeByConfigID(this.ConfigID);
                ConfigsBLL.DeleteConfigTimeItemsByConfigID(this.ConfigID);
                ConfigsBLL.DeleteConfigFileByConfigID(this.ConfigID);
                ConfigsBLL.DeleteConfigFileItemsByConfigID(this.ConfigID);
                ConfigsBLL.DeleteConfigFeeByConfigID(this.ConfigID);
                ConfigsBLL.DeleteConfigFeeItemsByConfigID(this.ConfigID);
                ConfigsBLL.DeleteConfigQuotaByConfigID(this.ConfigID);
                ConfigsBLL.DeleteConfigFunctionByCongfigID(this.ConfigID);
            }

            //更新对象的配置
            switch (ConfigType)
            {
                // Each case loads the object by ObjectID, sets its ConfigID to the selected
                // template's ID and saves it. Any other ConfigType updates no record but still
                // redirects.
                case "S":
                    {
                        ServersEntity curServer = ServersBLL.GetServerByServerID(ObjectID);
                        curServer.ConfigID = int.Parse(this.ddlTemplate.SelectedValue);
                        ServersBLL.UpdateServer(curServer);
                    }
                    break;
                case "P":
                    {
                        PrintersEntity curPrinter = PrintersBLL.GetPrinterByPrinterID(ObjectID);
                        curPrinter.ConfigID = int.Parse(this.ddlTemplate.SelectedValue);
                        PrintersBLL.UpdatePrinter(curPrinter, null, null);
                    }
                    break;
                case "G":
                    {
                        GroupsEntity curGroup = GroupsBLL.GetGroupByID(ObjectID);
                        curGroup.ConfigID = int.Parse(this.ddlTemplate.SelectedValue);
                        GroupsBLL.UpdateGroup(curGroup);
                    }
                    break;
                case "U":
                    {
                        UsersEntity curUser = UsersBLL.GetUserByID(ObjectID);
                        curUser.ConfigID = int.Parse(this.ddlTemplate.SelectedValue);
                        UsersBLL.UpdateUser(curUser);
                    }
                    break;
            }
            // This is the same redirect as after a save, so the page reloads showing the newly
            // applied config.
            Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success") ? "" : "&result=success"));
        }

        #endregion
    }
}
