/*
 * Lists the file types in a grid and deletes the ticked rows on request. Each checkbox change
 * posts back and adds or removes that row's id in a selection kept in ViewState, so the selection
 * survives later postbacks. Delete removes every selected id through the business layer, rebinds
 * the grid and resets the selection.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using PrintControl.Entity;
using PrintControl.Business;

namespace PrintControl.Web.Option
{
    public partial class OptionFileType : PrintControl.Web.Common.BasePage
    {
        /// <summary>
        /// Ids of the ticked rows, stored in ViewState between postbacks.
        /// </summary>
        private List<int> SelectIds
        {
            get
            {
                if (ViewState["SelectIds"] != null)
                    return (List<int>)ViewState["SelectIds"];
                // This fresh list is not stored, so changes to it must be written back through the
                // setter.
                return new List<int>();
            }
            set
            {
                ViewState["SelectIds"] = value;
            }
        }
        /// <summary>
        /// The master page can only be chosen in PreInit, before the page builds its control tree.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if(OptionBLL.EnableMultipleGroup())
            {
                Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        /// <summary>
        /// The grid is bound only on the first request; on postbacks it is rebuilt from ViewState,
        /// which keeps checkbox events working.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindFileType();
                btnDelete.OnClientClick = string.Format("javascript:return NewConfirm('{0}');", Resources.Common.Msg_Confirm);
            }
            Form.DefaultFocus = btnAdd.ClientID;
        }

        private void BindFileType()
        {
            List<FileTypesEntity> fileTypeList = OptionBLL.GetFileTypes();
            gvFileType.DataSource = fileTypeList;
            gvFileType.DataBind();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionFileTypeAdd.aspx");
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // With nothing ticked, an alert is queued and no delete runs.
            if (SelectIds.Count == 0)
            {
                ScriptManager.RegisterStartupScript(this,GetType(),"btnDelete",string.Format("alert('{0}')",Resources.Common.Msg_Delete_AtLeastOneFileType),true);
                return;
            }
            SelectIds.ForEach(q => 
            { 
                OptionBLL.DeleteFileType(q); 
            });
            BindFileType();
            // Deleted ids would otherwise stay selected against rows that no longer exist.
            SelectIds = new List<int>();
            hiddenField_Msg.Value = "";
        }


        protected void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            HiddenField hf = chk.Parent.FindControl("hfFileTypeId") as HiddenField;
            int fileTypeId = 0;
            List<int> selectIds = SelectIds;
            // A row whose hidden value is not an integer changes nothing in the selection.
            if (int.TryParse(hf.Value, out fileTypeId))
            {
                if (chk.Checked)
                {
                    if (!selectIds.Contains(fileTypeId))
                        selectIds.Add(fileTypeId);
                }
                else if(selectIds.Contains(fileTypeId))
                {
                    selectIds.Remove(fileTypeId);
                }
            }
            // Writes the list back so a selection started from an empty ViewState is kept.
            SelectIds = selectIds;

            // Non-empty only while at least one row is ticked.
            hiddenField_Msg.Value = SelectIds.Count > 0 ? "yao yao,check nao" : "";
        }
    }
}
