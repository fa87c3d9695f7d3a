/*
 * Lists file-type folders in a grid, one row per folder name with the names of its file types
 * joined by commas. The user can select rows and delete them, or go to the edit page to add a
 * folder. The grid is built from the folder-to-file-type records only on first load and again
 * after each delete, so checkbox state otherwise survives postbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Option
{
    public partial class OptionConvertPath : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.InitFolders();
                // Delete asks for browser confirmation first; returning false from the script
                // cancels the postback.
                btnDelete.OnClientClick = string.Format("return confirm('{0}');", Resources.Common.Msg_Confirm);
            }
        }

        private void InitFolders()
        {
            var folders = OptionBLL.GetFileTypeFolders();

            // Groups records by folder name: records (Docs, 1) and (Docs, 2) whose types are named
            // PDF and DOC become one row, Docs with "PDF,DOC". The query is lazy, so GetFileType
            // runs per record while the grid binds.
            var source = from q in folders.Select(q => q.FolderName).Distinct()
                         select new
                         {
                             FolderName = q,
                             FileTypes = this.CastAsStr((from x in folders
                                                         where x.FolderName == q
                                                         select OptionBLL.GetFileType(x.FileTypeID).FileTypeName))
                         };

            this.gvFolders.DataSource = source;
            this.gvFolders.DataBind();
        }

        private string CastAsStr(IEnumerable<string> strs)
        {
            // An empty list returns early, since trimming the last comma would otherwise ask for a
            // negative length.
            if (strs.Count() == 0)
            {
                return string.Empty;
            }
            var str = new StringBuilder();
            strs.ToList().ForEach(q => str.Append(q).Append(","));

            return str.ToString(0, str.Length - 1);
        }

        /// <summary>
        /// Copies the header checkbox state to each data row's checkbox.
        /// </summary>
        protected void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            var chk = (CheckBox)sender;
            foreach (GridViewRow row in this.gvFolders.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    var chkSelect = row.Cells[0].FindControl("chkSelect") as CheckBox;
                    chkSelect.Checked = chk.Checked;
                }
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionConvertPathEdit.aspx");
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            var folders = new List<string>();
            foreach (GridViewRow row in this.gvFolders.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    var chkSelect = row.Cells[0].FindControl("chkSelect") as CheckBox;
                    if (chkSelect.Checked)
                    {
                        // The folder name is read back from the row's hyperlink text, so deletion
                        // goes by the displayed name.
                        var hylFolderName = row.Cells[1].FindControl("hylFolderName") as HyperLink;
                        folders.Add(hylFolderName.Text);
                    }
                }
            }
            OptionBLL.DeleteFileTypeFolder(folders);
            this.InitFolders();
        }
    }
}
