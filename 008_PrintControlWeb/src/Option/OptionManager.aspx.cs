/*
 * Code-behind for a page that lists administrator users in a grid, filters them by user name and
 * full name, and deletes the rows that are ticked. BindAdmins is the one path that loads, filters
 * and binds the grid, and it runs on first load, search, paging and after delete. Each row
 * checkbox posts back on its own and adds or removes its user id in view state through SelectIds,
 * which btnDelete_Click uses and then clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;
using System.Text;

namespace PrintControl.Web.Option
{
    public partial class OptionManager : BasePage
    {
        /// <summary>
        /// Holds the ids of ticked rows across postbacks. When nothing is stored, the getter
        /// returns a new empty list without saving it, so changes last only after they are assigned
        /// back through the setter.
        /// </summary>
        private List<Int32> SelectIds
        {
            get
            {
                if (ViewState["SelectIds"] != null)
                {
                    return (List<Int32>)ViewState["SelectIds"];
                }
                return new List<Int32>();
            }
            set
            {
                ViewState["SelectIds"] = value;
            }
        }

        /// <summary>
        /// The master page can only be set during PreInit, so the choice between the two layouts is
        /// made here.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
                return;
            }
            this.Page.MasterPageFile = "~/OldSite.Master";
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindAdmins();

                // The delete postback runs only if the client confirm function returns true.
                btnDelete.OnClientClick = String.Format("javascript:return NewConfirm('{0}');", Resources.Common.Msg_Confirm);
                Master.Page.Form.DefaultButton = btnSearch.UniqueID;
                this.Form.DefaultFocus = this.txtUserName.ClientID;
            }
        }

        protected void gvAdmin_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                UsersEntity user = e.Row.DataItem as UsersEntity;
                // Users flagged "S" are labelled system administrators. Other users get a generic
                // label in the professional edition, or else a list of their role names.
                if (user.Uda03 == "S")
                {
                    e.Row.Cells[4].Text = Resources.Option.OptionManager_SysAdmin;
                }
                else
                {
                    if (ProductInfo.RegInfo.IsProfessional == "Y")
                    {
                        e.Row.Cells[4].Text = Resources.Option.OptionManager_NormalAdmin;
                        return;
                    }
                    
                    List<AdminsRoleEntity> adminRoles = AdminsBLL.GetAdminsRoleByAdminName(user.UserName);
                    if (adminRoles.Count > 0)
                    {
                        StringBuilder roleStr = new StringBuilder();
                        roleStr.Append("(");
                        adminRoles.ForEach(q => roleStr.Append(OptionBLL.GetRoleInfoByRoleID(q.RoleID).RoleName).Append(","));
                        // Drops the trailing comma, so roles A and B give "(A,B)". A user with no
                        // roles leaves the label unchanged.
                        roleStr.Remove(roleStr.Length - 1, 1);
                        roleStr.Append(")");
                        Label label = (e.Row.Cells[4].FindControl("lblRole") as Label);
                        label.Text = roleStr.ToString();
                    }
                }
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("OptionManagerAdd.aspx");
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            if (SelectIds.Count == 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnDelete", String.Format("alert('{0}')", Resources.Common.Msg_Delete_AtLeastOneAdmin), true);
                return;
            }
            UsersBLL.DeleteAdmins(SelectIds);

            // The grid is rebound before the selection is cleared, so deleted users disappear. The
            // emptied list and hidden field then show that nothing is selected.
            BindAdmins();
            SelectIds = new List<Int32>();
            hiddenField_Msg.Value = "";
        }

        protected void gvAdmin_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            BindAdmins(e.NewPageIndex);
        }

        /// <summary>
        /// Filters by case-insensitive substring match. An empty box matches every user, because
        /// every string contains the empty string. The full-name text is trimmed but the user-name
        /// text is not. index is the grid page to show.
        /// </summary>
        private void BindAdmins(Int32 index=0)
        {
            var admins = UsersBLL.GetAdmins().Where(q => q.UserName.ToUpper().Contains(txtUserName.Text.ToUpper())).Where(q => q.UserFullName.ToUpper().Contains(txtUserFullName.Text.Trim().ToUpper())).ToList();
            gvAdmin.PageIndex = index;
            gvAdmin.DataSource = admins;
            gvAdmin.DataBind();
        }

        protected void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkSelect = (CheckBox)sender;

            HiddenField hfUserId = (chkSelect.Parent.FindControl("hfUserId") as HiddenField);
            Int32 iCheckedId = 0;
            List<Int32> selIds = SelectIds;

            // If the hidden value is not an integer, the selection is left unchanged.
            if (Int32.TryParse(hfUserId.Value, out iCheckedId))
            {
                if (chkSelect.Checked == true)
                {
                    if (selIds.Contains(iCheckedId) == false)
                    {
                        selIds.Add(iCheckedId);
                    }
                }
                else
                {
                    if (selIds.Contains(iCheckedId))
                    {
                        selIds.Remove(iCheckedId);
                    }
                }
            }

            // The list must be assigned back, because the getter may have returned a new list that
            // is not stored.
            SelectIds = selIds;
            // The hidden field is non-empty exactly while at least one row is ticked.
            hiddenField_Msg.Value = SelectIds.Count > 0 ? "yao yao,check nao" : "";
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindAdmins();
        }
    }
}
