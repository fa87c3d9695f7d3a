/*
 * Edits an administrator's roles as a repeater with one checkbox per role. On the first request
 * every role is bound, and the admin name from the query string is kept in ViewState. The boxes
 * for roles the admin already has are then checked. The repeater must be bound before that step
 * because it walks the bound items. Saving collects the checked role IDs, hands the whole set to
 * the business layer and returns to the manager list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Option
{
    public partial class OptionManagerRole : BasePage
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
                FillRoles();
                string adminName = Request.QueryString["adminName"];
                ViewState["adminName"] = adminName;
                InitAdminsRole(adminName);
            }

        }

        private void FillRoles()
        {
            List<RoleInfoEntity> lstRoles = OptionBLL.GetRoleInfo();
            rptRoles.DataSource = lstRoles;
            rptRoles.DataBind();
        }

        /// <summary>
        /// Copies the checkbox's state to the chkRole box in every row. Changing any one of them
        /// sets all roles to the same state.
        /// </summary>
        protected void chkRole_CheckedChanged(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.CheckBox chk = sender as System.Web.UI.WebControls.CheckBox;
            foreach (System.Web.UI.WebControls.RepeaterItem item in rptRoles.Items)
            {
                System.Web.UI.WebControls.CheckBox chkRole = item.FindControl("chkRole") as System.Web.UI.WebControls.CheckBox;
                chkRole.Checked = chk.Checked;
            }
        }

        /// <summary>
        /// Compares the string form of each RoleID with the row's hidden field. A role the admin
        /// holds but that is not listed is ignored. Rows are only ever checked here, never
        /// unchecked.
        /// </summary>
        private void InitAdminsRole(string adminName)
        {
            List<AdminsRoleEntity> adminsRoles = AdminsBLL.GetAdminsRoleByAdminName(adminName);
            foreach (System.Web.UI.WebControls.RepeaterItem item in rptRoles.Items)
            {
                System.Web.UI.WebControls.HiddenField hfRoleID = item.FindControl("hfRoleID") as System.Web.UI.WebControls.HiddenField;
                if (hfRoleID != null)
                {
                    List<AdminsRoleEntity> roles = adminsRoles.Where(adminsRole => adminsRole.RoleID.ToString() == hfRoleID.Value).ToList();
                    if (roles.Count > 0)
                    {
                        System.Web.UI.WebControls.CheckBox chkRole = (System.Web.UI.WebControls.CheckBox)item.FindControl("chkRole");
                        chkRole.Checked = true;
                    }
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // ViewState keeps the name from the first request, so the query string is not read
            // again on postback.
            string adminName = ViewState["adminName"] as string;
            List<AdminsRoleEntity> adminsRoles = new List<AdminsRoleEntity>();
            foreach (System.Web.UI.WebControls.RepeaterItem item in rptRoles.Items)
            {
                System.Web.UI.WebControls.HiddenField hfRoleID = item.FindControl("hfRoleID") as System.Web.UI.WebControls.HiddenField;
                System.Web.UI.WebControls.CheckBox chkRole = (System.Web.UI.WebControls.CheckBox)item.FindControl("chkRole");
                // Only checked rows are collected. With none checked, an empty list is passed
                // along with the admin name.
                if (chkRole.Checked)
                {
                    AdminsRoleEntity ar = new AdminsRoleEntity();
                    ar.AdminName = adminName;
                    // int.Parse throws if the hidden field does not hold a whole number.
                    ar.RoleID = int.Parse(hfRoleID.Value);
                    adminsRoles.Add(ar);
                }
            }
            AdminsBLL.UpdateAdminsRole(adminsRoles, adminName);
            Response.Redirect("~/Option/OptionManager.aspx");
        }
    }
}
