/*
 * Edits one existing file type. On the first request the record named by the FileTypeId request
 * parameter fills the text boxes, and its id is kept in ViewState. Save reads that id back to
 * check the name, reload the record, copy the edited fields onto it and update it. The suffix is
 * shown with a leading dot but stored without one.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Entity;
using PrintControl.Business;

namespace PrintControl.Web.Option
{
    public partial class OptionFileTypeDetail : PrintControl.Web.Common.BasePage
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
            if (!IsPostBack)
            {
                // Without a FileTypeId the user is sent back to the file type list.
                if (Request.Params["FileTypeId"] != null)
                {
                    int fileTypeId = Convert.ToInt32(Request.Params["FileTypeId"].ToString());
                    FileTypesEntity fileType = OptionBLL.GetFileType(fileTypeId);
                    if (fileType != null)
                    {
                        hfFileTypeId.Value = fileType.FileTypeID.ToString();
                        txtFileTypeName.Text = fileType.FileTypeName;
                        // Shows a stored suffix with a dot, e.g. pdf becomes .pdf.
                        string suffix = fileType.FileTypeSuffix;
                        if (!suffix.StartsWith("."))
                            suffix = string.Format(".{0}", suffix);
                        txtFileTypeSuffix.Text = suffix;
                        txtFileTypeDesc.Text = fileType.FileTypeDesc;

                        // Set only when the record was found; the save handler depends on it.
                        ViewState["FileTypeID"] = fileTypeId;
                    }
                }
                else
                {
                    Response.Redirect("~/Option/OptionFileType.aspx");
                }
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionFileType.aspx");
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string fileTypeName = txtFileTypeName.Text;
            string fileTypeSuffix = txtFileTypeSuffix.Text;

            FileTypesEntity hasSameFileTypeName = OptionBLL.GetFileTypeByName(fileTypeName);           
            // A duplicate name is rejected only when it belongs to a different record, so saving
            // under the record's own name passes.
            if (hasSameFileTypeName != null && hasSameFileTypeName.FileTypeID != Convert.ToInt32(ViewState["FileTypeID"]))
            {
                ScriptManager.RegisterStartupScript(this,GetType(),"same",string.Format("alert('{0}');", Resources.Option.OptionFileTypes_FileTypeNameExists),true);
                return;
            }            

            // Reloads the record so fields not on this form keep their stored values.
            FileTypesEntity fileType = OptionBLL.GetFileType(Convert.ToInt32(ViewState["FileTypeID"]));
            fileType.FileTypeName = txtFileTypeName.Text;
            // Strips every leading dot before storing, e.g. .pdf and ..pdf both become pdf.
            if (fileTypeSuffix.StartsWith("."))
                fileTypeSuffix = fileTypeSuffix.TrimStart(".".ToCharArray());
            fileType.FileTypeSuffix = fileTypeSuffix;
            fileType.FileTypeDesc = txtFileTypeDesc.Text;
            OptionBLL.UpdateFileType(fileType);

            Response.Redirect("~/Option/OptionFileType.aspx");
        }




    }
}
