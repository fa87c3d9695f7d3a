/*
 * Edits a template config's name and description and hosts six property controls bound to the same
 * config ID. The first request reads configID from the query string, passes it to every property
 * control, keeps it in ViewState and fills the text boxes. btnSave_Click later reads the ID back
 * from ViewState to update the config.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;
using PrintControl.Web.Control;

namespace PrintControl.Web.Option
{
    public partial class OptionTemplateServer : BasePage
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks keep the values already in the
            // controls.
            if (IsPostBack)
            {
                return;
            }

            // Without configID, the controls are left unset and saving only shows the alert.
            if (string.IsNullOrEmpty(Request.QueryString["configID"]))
            {
                return;
            }

            int configID = int.Parse(Request.QueryString["configID"]);
            propUsers.ConfigID = propTime.ConfigID = propFileType.ConfigID = propCharging.ConfigID = propDetailCharging.ConfigID = propFunction.ConfigID = configID;
            ViewState["configID"] = configID;

            ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(configID);
            txtName.Text = config.ConfigName;
            txtDesc.Text = config.ConfigDesc;

            // Only one of the two charging controls is shown, depending on EnableDetailCharging.
            if (WebUtility.EnableDetailCharging())
            {
                propDetailCharging.Visible = true;
                propCharging.Visible = false;
            }
            else
            {
                propDetailCharging.Visible = false;
                propCharging.Visible = true;
            }

            propUsers.IsTemplateSetting = propTime.IsTemplateSetting = propFileType.IsTemplateSetting = propCharging.IsTemplateSetting = propDetailCharging.IsTemplateSetting = propFunction.IsTemplateSetting = true;

            string result = Request.QueryString["result"];
            // Any non-empty result value shows the success message.
            if (!string.IsNullOrEmpty(result))
            {
                lblMsg.Text = Resources.Common.Msg_Save_Success;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (ViewState["configID"] != null)
            {
                int configID = Convert.ToInt32(ViewState["configID"]);
                ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(configID);
                config.ConfigName = txtName.Text;
                config.ConfigDesc = txtDesc.Text;
                ConfigsBLL.UpdateConfig(config);
            }
            // The alert is registered even when no configID was stored, in which case nothing was
            // updated.
            ScriptManager.RegisterStartupScript(this, GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
        }
    }
}
