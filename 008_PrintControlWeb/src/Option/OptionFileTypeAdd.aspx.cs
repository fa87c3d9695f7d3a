/*
 * Adds a file type from the form if its name is not already taken, then returns to the file type
 * list. Each request first picks one of two master pages from the multiple-group setting. It then
 * makes Add the form's default button and puts focus in the name box. A duplicate name keeps the
 * user on the page and shows an alert.
 */
using System;
using PrintControl.Business;
using PrintControl.Web.Common;
using PrintControl.Entity;

namespace PrintControl.Web.Option
{
    public partial class OptionFileTypeAdd : BasePage
    {
        /// <summary>
        /// The master page can only be assigned during PreInit, so the layout choice is made here,
        /// before the controls are built.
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
            //设置默认焦点
            Master.Page.Form.DefaultButton = this.btnAdd.UniqueID;
            Form.DefaultFocus = this.txtFileTypeName.ClientID;
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionFileType.aspx");
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string name = this.txtFileTypeName.Text;
            string suffix = this.TextFileTypeSuffix.Text;
            string icon = string.Empty;
            string description = this.txtFileTypeDesc.Text;
            if (OptionBLL.GetFileTypeByName(name) == null)
            {
                FileTypesEntity entity = new FileTypesEntity();
                entity.FileTypeName = name;
                // TrimStart removes every leading dot, so ".pdf" and "..pdf" are both stored as
                // "pdf".
                if (suffix.StartsWith("."))
                {
                    suffix = suffix.TrimStart(".".ToCharArray());
                }
                entity.FileTypeSuffix = suffix;
                entity.FileTypeIcon = icon;
                entity.FileTypeDesc = description;
                entity.IsDeleted = "N";

                OptionBLL.InsertFileType(entity);
                Response.Redirect("~/Option/OptionFileType.aspx");
            }
            else
            {
                // Registering through ScriptManager lets the alert run after a partial postback
                // inside the UpdatePanel as well.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "same", string.Format("alert('{0}');", Resources.Option.OptionFileTypes_FileTypeNameExists), true);
            }
        }
    }
}
