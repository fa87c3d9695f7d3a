/*
 * Edits a print-settings template. On first load it reads a configID from the query string, passes
 * it to the five property user controls, shows the stored name and description, and keeps the ID
 * in ViewState. btnSave_Click later reads that ID back to write the edited name and description.
 * The master page is chosen beforehand from the multiple-group option.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;


namespace PrintControl.Web.Option
{
    public partial class OptionTemplateUser : Common.BasePage
    {

        /// <summary>
        /// MasterPageFile may only be changed during PreInit, so the layout has to be chosen here
        /// rather than in Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)//母版选择
        {
            if (OptionBLL.EnableMultipleGroup())
                this.Page.MasterPageFile = "~/Site.Master";
            else
                this.Page.MasterPageFile = "~/OldSite.Master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["configID"]))
                {
                    int configID = int.Parse(Request.QueryString["configID"]);
                    propPrinter.ConfigID = propTime.ConfigID = propFileType.ConfigID = propQuota.ConfigID = propMFP.ConfigID = configID;
                    this.ViewState["configID"] = configID;

                    ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(configID);
                    txtName.Text = config.ConfigName;
                    txtDesc.Text = config.ConfigDesc;
                }
                // Every property control is put in template mode on first load, whether or not a
                // configID was supplied.
                propPrinter.IsTemplateSetting = true;
                propTime.IsTemplateSetting = true;
                propFileType.IsTemplateSetting = true;
                propQuota.IsTemplateSetting = true;
                propMFP.IsTemplateSetting = true;

                string result = Request.QueryString["result"];
                // Any non-empty result value shows the save-success message, whatever its text.
                if (!string.IsNullOrEmpty(result))
                {
                    lblMsg.Text = Resources.Common.Msg_Save_Success;
                }
            }
        }
        /// <summary>
        /// 保存模板属性
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (this.ViewState["configID"] != null)
            {
                int configID = Convert.ToInt32(this.ViewState["configID"]);
                ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(configID);

                config.ConfigName = txtName.Text;
                config.ConfigDesc = txtDesc.Text;
                ConfigsBLL.UpdateConfig(config);
            }
            ScriptManager.RegisterStartupScript(this, GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
        }
    }

}
