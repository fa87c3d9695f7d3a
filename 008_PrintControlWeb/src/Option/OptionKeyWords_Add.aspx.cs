/*
 * ASP.NET page for adding or editing one keyword configuration record made of a type, a level and
 * a text value. On first load with a KeyWordsId query value, Page_Load fills the form from the
 * stored record and keeps the id in ViewState. btnAdd_Click later reads that id to choose between
 * update and insert. Level is only meaningful for type 1, both in the form and in what gets saved.
 */
namespace PrintControl.Web.Option
{
    using PrintControl.Business;
    using PrintControl.Entity;
    using PrintControl.Web.Common;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class OptionKeyWords_Add : BasePage
    {
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSave;
        protected DropDownList ddlKeyWordsLevel;
        protected DropDownList ddlKeyWordsType;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected System.Web.UI.WebControls.RequiredFieldValidator rftKeyWordsValue;
        protected System.Web.UI.WebControls.RegularExpressionValidator revtKeyWordsValueValidator;
        protected System.Web.UI.WebControls.TextBox txtKeyWordsValue;

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Type and level default to 0, so an unparsable selection saves as 0 rather than
            // failing.
            int num = 0;
            int num2 = 0;
            try
            {
                num = Convert.ToInt32(this.ddlKeyWordsType.SelectedValue);
            }
            catch
            {
                num = 0;
            }
            // Level is read only for type 1; for any other type it is saved as 0 whatever the
            // level list shows.
            if (num == 1)
            {
                try
                {
                    num2 = Convert.ToInt32(this.ddlKeyWordsLevel.SelectedValue);
                }
                catch
                {
                    num2 = 0;
                }
            }
            string keyWordsValue = this.txtKeyWordsValue.Text.ToString();
            ConfigKeyWordsEntity model = new ConfigKeyWordsEntity
            {
                KeyWordsLevel = num2,
                KeyWordsType = num,
                KeyWordsValue = keyWordsValue
            };
            // The id is in ViewState only after Page_Load's edit path ran, so its absence means a
            // new record.
            if (this.ViewState["KeyWordsId"] == null)
            {
                // Insert is skipped when the same type, level and value already exist; the
                // redirect still follows, so the duplicate is dropped without notice.
                if (OptionBLL.GetKeyWords(num, num2, keyWordsValue) == null)
                {
                    OptionBLL.InsertKeyWords(model);
                }
            }
            else
            {
                model.KeyWordsid = Convert.ToInt32(this.ViewState["KeyWordsId"]);
                OptionBLL.UpdateKeyWords(model);
            }
            base.Response.Redirect("OptionKeyWords.aspx");
        }

        /// <summary>
        /// Returns to the list page without changing any data.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("OptionKeyWords.aspx");
        }

        protected void ddlKeyWordsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the save rule: level can be chosen only for type "1".
            if (this.ddlKeyWordsType.SelectedValue == "1")
            {
                this.ddlKeyWordsLevel.Enabled = true;
            }
            else
            {
                this.ddlKeyWordsLevel.Enabled = false;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request that carries a non-empty KeyWordsId; int.Parse throws
            // if it is not numeric.
            if (!(this.IsPostBack || string.IsNullOrEmpty(base.Request.QueryString["KeyWordsId"])))
            {
                // Level stays disabled unless the loaded record is type 1.
                this.ddlKeyWordsLevel.Enabled = false;
                int keyWordsId = int.Parse(base.Request.QueryString["KeyWordsId"]);
                this.ViewState["KeyWordsId"] = keyWordsId;
                ConfigKeyWordsEntity keyWordsByID = OptionBLL.GetKeyWordsByID(keyWordsId);
                this.ddlKeyWordsType.SelectedValue = keyWordsByID.KeyWordsType.ToString();
                if (keyWordsByID.KeyWordsType == 1)
                {
                    this.ddlKeyWordsLevel.Enabled = true;
                    this.ddlKeyWordsLevel.SelectedValue = keyWordsByID.KeyWordsLevel.ToString();
                }
                this.txtKeyWordsValue.Text = keyWordsByID.KeyWordsValue;
            }
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // PreInit is where the master page must be set, so the choice between the two layouts
            // is made here.
            if (OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
        }
    }
}
