/*
 * Lists the paper types in a grid on first load and puts a confirmation prompt on the delete
 * button. Delete removes the paper type of each ticked row by the id in that row's hidden field,
 * then redirects to this page, so the grid is rebuilt by a fresh request.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Option
{
    /// <summary>
    /// The paper types; each links to OptionPaperTypeDetail, which saves and cancels back here.
    /// </summary>
    public partial class OptionPaperType : BasePage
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
                List<PaperTypesEntity> paperTypes = OptionBLL.GetPaperTypes();
                gvPaperType.DataSource = paperTypes;
                gvPaperType.DataBind();
                // The browser confirm returns false on cancel, which stops the postback.
                btnDelete.OnClientClick = string.Format("javascript:return confirm('{0}');", Resources.Option.OptionPaperType_SureDeletePaperTypes);
            }
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in gvPaperType.Rows)
            {
                // The checkbox and the hidden id both sit in the first cell of each row.
                CheckBox chkSelect = (CheckBox)row.Cells[0].FindControl("chkSelect");
                if (chkSelect.Checked)
                {
                    HiddenField hfPaperTypeId = (HiddenField)row.Cells[0].FindControl("hfPaperTypeId");
                    OptionBLL.DeletePaperType(int.Parse(hfPaperTypeId.Value));
                }
            }
            // A redirect instead of a rebind reloads the grid from the store, and a browser
            // refresh then repeats a GET instead of the delete post.
            Response.Redirect("~/Option/OptionPaperType.aspx");
        }
    }
}
