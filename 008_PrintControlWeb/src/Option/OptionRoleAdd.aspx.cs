/*
 * Creates a new role or edits an existing one, depending on whether a roleID is passed in the
 * query string. Page_Load loads that role on the first request and keeps its ID in ViewState.
 * btnSave_Click uses the presence of that ID to choose between insert and update, then returns to
 * the role list.
 */
using System.Collections.Generic;
using System.Linq;
using PrintControl.Web.Common;
using PrintControl.Entity;
using PrintControl.Business;
using System;
using System.Web.UI;
using PrintControl.Common;

namespace PrintControl.Web.Option
{
    public partial class OptionRoleAdd : BasePage
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            //Add the judgment of multiple mode which is including department mode 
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
            // roleID must parse as an integer. Only the first request reads it; later postbacks
            // rely on the ViewState copy.
            if (!IsPostBack && !string.IsNullOrEmpty(Request.QueryString["roleID"]))
            {
                int roleID = int.Parse(Request.QueryString["roleID"]);
                ViewState["roleID"] = roleID;
                RoleInfoEntity roleEn = OptionBLL.GetRoleInfoByRoleID(roleID);
                txtRoleName.Text = roleEn.RoleName;
                txtRoleDesc.Text = roleEn.RoleDescr;
            }

            // These are set on every request so that Enter submits through Save and the cursor
            // starts in the name box.
            Master.Page.Form.DefaultButton = btnSave.UniqueID;//Pressing enter btable
            Form.DefaultFocus = txtRoleName.ClientID;
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // RoleLevel is fixed at 0 for both new and edited roles.
            RoleInfoEntity roleEn = new RoleInfoEntity() { RoleName = txtRoleName.Text, RoleDescr = txtRoleDesc.Text, RoleLevel = 0 };
            if (ViewState["roleID"] == null)
            {
                if (string.IsNullOrEmpty(txtRoleName.Text.Trim()))
                {
                    return;
                }

                List<RoleInfoEntity> roleInfos = OptionBLL.GetRoleInfo();
                // The duplicate check is an exact, case-sensitive comparison on the untrimmed
                // name, so an existing "Admin" blocks "Admin" but not "admin" or "Admin ".
                List<RoleInfoEntity> resultRoleInfos = roleInfos.Where(p => !string.IsNullOrEmpty(p.RoleName) && p.RoleName == roleEn.RoleName).ToList();
                if (resultRoleInfos != null && resultRoleInfos.Count > 0)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "same", "alert('" + Resources.Option.OptionRole_Add_Alert + "')", true);
                    return;
                }
                OptionBLL.InsertRoleInfo(roleEn);
            }
            else
            {
                // Editing skips both the blank-name and the duplicate checks and overwrites the
                // stored role that has this ID.
                roleEn.RoleID = Convert.ToInt32(ViewState["roleID"]);
                OptionBLL.UpdateRoleInfo(roleEn);
            }
            Response.Redirect("~/Option/OptionRole.aspx");
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionRole.aspx");
        }
    }
}
