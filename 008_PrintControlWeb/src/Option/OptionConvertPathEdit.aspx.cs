/*
 * Edits one file-type folder: a folder name plus a list of chosen file types, moved in from a list
 * of all file types. A fileTypeFolder query value opens an existing folder and prefills both the
 * name and its chosen types; without it the page creates a new folder. Add and Remove change only
 * the chosen list, which the page keeps across postbacks. Save checks that no chosen type already
 * belongs to another folder before storing and returning to the folder list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Option
{
    public partial class OptionConvertPathEdit : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.InitFileTypes();
                // The query value names the folder being edited; Save reads it again to tell an
                // edit from a new folder.
                var oldFileTypeFolder = Request.QueryString["fileTypeFolder"] ?? string.Empty;
                if (!string.IsNullOrEmpty(oldFileTypeFolder))
                {
                    this.txtFolderName.Text = oldFileTypeFolder;
                    this.lboxSelectFiles.DataSource = from q in OptionBLL.GetFileTypeFolders()
                                                      where q.FolderName == oldFileTypeFolder
                                                      select OptionBLL.GetFileType(q.FileTypeID);
                    this.lboxSelectFiles.DataValueField = "FileTypeID";
                    this.lboxSelectFiles.DataTextField = "FileTypeName";
                    this.lboxSelectFiles.DataBind();
                }
            }
        }

        private void InitFileTypes()
        {
            var fileTypes = OptionBLL.GetFileTypes();
            this.lboxFileTypes.DataSource = fileTypes;
            this.lboxFileTypes.DataValueField = "FileTypeID";
            this.lboxFileTypes.DataTextField = "FileTypeName";
            this.lboxFileTypes.DataBind();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            foreach (ListItem li in this.lboxFileTypes.Items)
            {
                // Skips types already chosen, so adding the same type twice keeps one entry.
                if (li.Selected && this.lboxSelectFiles.Items.FindByValue(li.Value) == null)
                {
                    this.lboxSelectFiles.Items.Add(new ListItem(li.Text, li.Value));
                }
            }
        }

        protected void btnRemove_Click(object sender, EventArgs e)
        {
            // Runs from the end so that RemoveAt does not shift items not yet visited.
            for (int i = this.lboxSelectFiles.Items.Count-1; i >=0; i--)
            {
                if (this.lboxSelectFiles.Items[i].Selected)
                {
                    this.lboxSelectFiles.Items.RemoveAt(i);
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            var oldFileTypeFolder = Request.QueryString["fileTypeFolder"] ?? string.Empty;
            var oldFileTypes = new List<int>();

            if (!string.IsNullOrEmpty(oldFileTypeFolder))
            {
                oldFileTypes = OptionBLL.GetFileTypeFolders()
                    .Where(q => q.FolderName == oldFileTypeFolder)
                    .Select(q => q.FileTypeID).ToList();
            }

            // Item values are the FileTypeID numbers bound on load or copied from the full list.
            var fileTypes = this.lboxSelectFiles.Items.Cast<System.Web.UI.WebControls.ListItem>().ToList()
                .Select(q => int.Parse(q.Value));

            var allFileTypes = OptionBLL.GetFileTypeFolders().Select(q => q.FileTypeID);

            foreach (int fileType in fileTypes)
            {
                // A type is rejected only if some folder already uses it and it was not in this
                // folder before. Editing Docs, which holds 1, and adding 2, which belongs to
                // Images, fails, while keeping 1 passes. The first conflict shows an alert with
                // that type's name and stops without saving.
                if (allFileTypes.Contains(fileType) && !oldFileTypes.Contains(fileType))
                {
                    var items = OptionBLL.GetFileType(fileType);
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Error",
                        string.Format("alert('{0}');", string.Format(Resources.Option.OptionConvert_FileTypeUsed, items.FileTypeName)), true);
                    return;
                }
            }

            // Receives the old folder name, empty for a new folder, together with the possibly
            // changed new name and the chosen type IDs.
            OptionBLL.SaveFileTypeFolder(oldFileTypeFolder, this.txtFolderName.Text, fileTypes);

            Response.Redirect("~/Option/OptionConvertPath.aspx");
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionConvertPath.aspx");
        }
    }
}
