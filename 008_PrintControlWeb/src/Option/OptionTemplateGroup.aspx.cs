/*
 * Edits the name and description of one template group (a config record) and hosts five property
 * controls that all receive the same config ID. The master page is chosen in PreInit from
 * OptionBLL.EnableMultipleGroup, before Load runs. On the first request the configID query value
 * is passed to the child controls and kept in ViewState. On postback the save handler reads that
 * ID from ViewState, not from the query string, to reload and update the record.
 */
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Web.Control;

namespace PrintControl.Web.Option
{
    public class OptionTemplateGroup : Common.BasePage
    {
        protected Label Label1;
        protected Label Label7;
        protected Label Label9;
        protected Label Label11;
        protected Label Label13;
        protected Label Label15;
        protected Label Label6;
        protected UpdatePanel UpdatePanel4;
        protected Label lblMsg;
        protected UpdatePanel UpdatePanel1;
        protected Label Label2;
        protected TextBox txtName;
        protected RequiredFieldValidator rfvName;
        protected RegularExpressionValidator revNameValidator;
        protected Label Label3;
        protected TextBox txtDesc;
        protected RegularExpressionValidator revDescValidator;
        protected Label Label4;
        protected Label Label5;
        protected Button btnSave;
        protected PropPrinters propPrinter;
        protected PropTime propTime;
        protected PropFileType propFileType;
        protected PropQuota propQuota;
        protected PropMFP propMFP;

        /// <summary>
        /// The master page can only be set during PreInit; assigning MasterPageFile at a later
        /// stage throws InvalidOperationException.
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
            // Runs only on the first request, so on postback the text boxes keep what the user
            // typed instead of being overwritten from the database.
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["configID"]))
                {
                    // int.Parse throws FormatException when the value is not an integer, for
                    // example "abc".
                    int configID = int.Parse(Request.QueryString["configID"]);
                    //设置子控件
                    propPrinter.ConfigID = propTime.ConfigID = propFileType.ConfigID = propQuota.ConfigID = propMFP.ConfigID = configID;
                    //本地缓冲configID
                    this.ViewState["configID"] = configID;

                    // The boxes are filled only here; a request without configID leaves both
                    // empty.
                    ConfigsEntity entity = ConfigsBLL.GetConfigByConfigID(configID);
                    this.txtName.Text = entity.ConfigName;
                    this.txtDesc.Text = entity.ConfigDesc;
                }
                //模板设置
                propPrinter.IsTemplateSetting = true;
                propTime.IsTemplateSetting = true;
                propFileType.IsTemplateSetting = true;
                propQuota.IsTemplateSetting = true;
                propMFP.IsTemplateSetting = true;

                // Any non-empty result value shows the saved message; its content is not
                // inspected.
                string result = Request.QueryString["result"];
                if (!string.IsNullOrEmpty(result))
                {
                    lblMsg.Text = Resources.Common.Msg_Save_Success;
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Only an existing config is updated. With no configID in ViewState nothing is
            // written, yet the success alert below is still registered.
            if (this.ViewState["configID"] != null)
            {
                //编辑
                int configID = Convert.ToInt32(this.ViewState["configID"]);
                // Re-reading the record keeps every field other than name and description at its
                // stored value when UpdateConfig writes it back.
                var group = ConfigsBLL.GetConfigByConfigID(configID);
                group.ConfigName = this.txtName.Text;
                group.ConfigDesc = this.txtDesc.Text;
                ConfigsBLL.UpdateConfig(group);
            }

            // The "success" key registers the script once per response, and the final true wraps
            // it in script tags.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "success",
                string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
        }
    }
}
