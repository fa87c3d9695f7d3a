/*
 * Code-behind for a page that edits the name and description of one configuration template, chosen
 * by the configID query value, and that hosts the property controls for its settings. The first
 * request loads the config and passes its id to each property control in template mode. It also
 * stores the id in view state, so btnSave_Click can reload the config on postback and save the two
 * text fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Option
{
    public partial class OptionTemplatePrinter : BasePage
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
                return;
            }
            this.Page.MasterPageFile = "~/OldSite.Master";
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }

            // Without configID, no id is stored, so a later save skips the update but still shows
            // success.
            if (String.IsNullOrEmpty(Request.QueryString["configID"]) == true)
            {
                return;
            }

            // Int32.Parse throws if the value is not numeric.
            Int32 ConfigID = Int32.Parse(Request.QueryString["configID"]);

            propUsers.ConfigID = propTime.ConfigID = propFileType.ConfigID = propCharging.ConfigID = propDetailCharging.ConfigID = propFunction.ConfigID = ConfigID;
            ViewState["configID"] = ConfigID;

            ConfigsEntity objConfig = ConfigsBLL.GetConfigByConfigID(ConfigID);

            txtName.Text = objConfig.ConfigName;
            txtDesc.Text = objConfig.ConfigDesc;
            // Only one of the two charging controls is shown, depending on whether detail charging
            // is enabled.
            if (WebUtility.EnableDetailCharging())
            {
                this.propDetailCharging.Visible = true;
                this.propCharging.Visible = false;
            }
            else
            {
                this.propDetailCharging.Visible = false;
                this.propCharging.Visible = true;
            }
            propUsers.IsTemplateSetting = propTime.IsTemplateSetting = propFileType.IsTemplateSetting = propCharging.IsTemplateSetting = propDetailCharging.IsTemplateSetting = propFunction.IsTemplateSetting = true;

            // Any non-empty result value shows the save-success message.
            String msg = Request.QueryString["result"];
            if (String.IsNullOrEmpty(msg) == false)
            {
                lblMsg.Text = Resources.Common.Msg_Save_Success;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (ViewState["configID"] != null)
            {
                Int32 ConfigID = Convert.ToInt32(ViewState["configID"]);
                // The config is reloaded before editing, so fields other than name and description
                // keep their stored values when it is updated.
                ConfigsEntity objConfig = ConfigsBLL.GetConfigByConfigID(ConfigID);

                objConfig.ConfigName = txtName.Text;
                objConfig.ConfigDesc = txtDesc.Text;

                ConfigsBLL.UpdateConfig(objConfig);
            }
            ScriptManager.RegisterStartupScript(this, this.GetType(), "success", String.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);            
        }
    }
}
