/*
 * Edits one paper type, chosen by the PaperTypeId request parameter. First load copies the name,
 * height, width and size level into the form and keeps the id in ViewState. Save reloads the
 * entity by that id, overwrites its name, code, width, height and size, and updates it. A missing
 * id, an unknown paper type, cancel and save all return to the paper type list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PrintControl.Business;
using PrintControl.Entity;

namespace PrintControl.Web.Option
{
    public partial class OptionPaperTypeDetail : PrintControl.Web.Common.BasePage
    {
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
                // Request.Params searches the query string, form, cookies and server variables, so
                // the id may arrive through any of them.
                if (Request.Params["PaperTypeId"] != null)
                {
                    int tmpPaperTypeId = Convert.ToInt32(Request.Params["PaperTypeId"]);
                    PaperTypesEntity tmpPaperType = OptionBLL.GetPaperType(tmpPaperTypeId);

                    if (tmpPaperType != null)
                    {
                        txtPaperTypeName.Text = tmpPaperType.PaperTypeName;
                        txtPaperHeight.Text = tmpPaperType.PaperHeight.ToString();
                        txtPaperWidth.Text = tmpPaperType.PaperWidth.ToString();
                        // Setting Text on a DropDownList selects the item whose value equals
                        // SizeLevel.
                        ddlSize.Text = tmpPaperType.SizeLevel;
                        // The id is stored only when the paper type was found, and the save
                        // handler relies on it.
                        ViewState["PaperTypeId"] = tmpPaperTypeId;
                    }
                    else
                    {
                        Response.Redirect("~/Option/OptionPaperType.aspx");
                    }
                }
                else
                {
                    Response.Redirect("~/Option/OptionPaperType.aspx");
                }
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionPaperType.aspx");
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // The save re-reads the record by the cached id instead of keeping the entity loaded
            // earlier, so fields this form does not edit come from the current stored copy.
            PaperTypesEntity tmpPaperType = OptionBLL.GetPaperType(Convert.ToInt32(ViewState["PaperTypeId"]));
            tmpPaperType.PaperTypeName = txtPaperTypeName.Text;
            // The code is overwritten with the name, so the two match after every save.
            tmpPaperType.PaperTypeCode = txtPaperTypeName.Text;
            // Convert.ToDecimal uses the current culture, so the decimal separator typed must
            // match it, e.g. "210.5" needs a culture that uses '.'.
            tmpPaperType.PaperWidth = Convert.ToDecimal(txtPaperWidth.Text);
            tmpPaperType.PaperHeight = Convert.ToDecimal(txtPaperHeight.Text);
            tmpPaperType.SizeLevel = ddlSize.Text;

            OptionBLL.UpdatePaperType(tmpPaperType);

            Response.Redirect("~/Option/OptionPaperType.aspx");
        }
    }
}
