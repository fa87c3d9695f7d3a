/*
 * Role list page with name search, paging and multi-select delete. Checked role IDs are kept in
 * ViewState, so they survive postbacks and grid page changes. RowDataBound re-checks boxes from
 * that list and chkSelect_CheckedChanged updates it. Delete walks the list, refuses roles that are
 * still assigned to administrators, then rebinds and clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;
using System.Web.UI.HtmlControls;
using Resources;

namespace PrintControl.Web.Option
{
    public partial class OptionRole :BasePage
    {
        /// <summary>
        /// When nothing is stored, the getter returns a new empty list without saving it, so
        /// changes must be written back through the setter, as chkSelect_CheckedChanged does.
        /// </summary>
        private List<Int32> SelectIds
        {
            get
            {
                if (this.ViewState["SelectIds"] != null)
                {
                    return this.ViewState["SelectIds"] as List<Int32>;
                }
                return new List<Int32>();
            }
            set
            {
                this.ViewState["SelectIds"] = value;
            }
        }
        
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            //判断是否是多群组功能
            if (OptionBLL.EnableMultipleGroup())
            {
                //多群组
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                //非多群组
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                FillRole();
                // Set only on the first request; later postbacks keep it through the button's view
                // state.
                btnDelete.OnClientClick = string.Format("javascript:return NewConfirm('{0}');", Resources.Common.Msg_Confirm);
            }
            // Runs on every request, postbacks included.
            Form.DefaultFocus = btnAdd.ClientID;
        }
        
        private void FillRole()
        {
            // The filter is a substring match, which is case-sensitive. An empty box lists all
            // roles; roles with empty names drop out only while a filter is used.
            string sRoleName = this.txtRoleName.Text;
            List<RoleInfoEntity> lstRoleInfo = OptionBLL.GetRoleInfo();
            List<RoleInfoEntity> lstCurrRioleInfo = new List<RoleInfoEntity>();
            if (!String.IsNullOrEmpty(sRoleName))
            {
                lstCurrRioleInfo = lstRoleInfo.Where(p => !string.IsNullOrEmpty(p.RoleName) && p.RoleName.Contains(sRoleName)).ToList();
            }
            else
            {
                lstCurrRioleInfo = lstRoleInfo;
            }
            this.gvRole.DataSource = lstCurrRioleInfo;
            this.gvRole.DataBind();
        }
        
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionRoleAdd.aspx");
        }
        
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            if (SelectIds.Count == 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnDelete", string.Format("alert('{0}')", Resources.Common.Msg_Delete_AtLeastOneRole), true);
                return;
            }
            foreach (int RoleId in SelectIds)
            {
                #region 删除角色要判断管理员是否使用
                //查询是否存在跟角色关联的数据
                List<AdminsRoleEntity> lstAdminsRole = AdminsBLL.GetAdminsRoleByRoleId(RoleId);
                // A role still linked to any administrator is kept, and an alert naming it is
                // registered instead.
                if (lstAdminsRole.Count != 0)
                {
                    ScriptManager.RegisterStartupScript(UpdatePanel1, this.GetType(), "Delete", String.Format("alert('{0}');", String.Format(Resources.Option.OptionRole_Delete_Msg, OptionBLL.GetRoleInfoByRoleID(RoleId).RoleName)), true);
                }
                else
                {
                    OptionBLL.DeleteRoleInfoByRoleID(RoleId);
                    // Both the role record and its rights are removed.
                    OptionBLL.DeleteRoleRights(RoleId);
                }
                #endregion
            }
            FillRole();
            // The selection is cleared even for roles that were blocked from deletion.
            SelectIds = new List<int>();
            hiddenField_Msg.Value = "";
        }
        
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.FillRole();
        }
        
        protected void gvRole_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvRole.PageIndex = e.NewPageIndex;
            // The grid must be rebound after the page index changes, or the new page shows no
            // rows.
            this.FillRole();
        }
        
        protected void gvRole_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                RoleInfoEntity item = e.Row.DataItem as RoleInfoEntity;
                // The checkbox is looked up in the first cell.
                CheckBox chk = (CheckBox)e.Row.Cells[0].FindControl("chkSelect");
                chk.Checked = SelectIds.Contains(item.RoleID);
            }
        }
        
        protected void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            HiddenField hfRoleID = c.Parent.FindControl("hfRoleID") as HiddenField;
            Int32 roleId = 0;
            List<int> lstID = SelectIds;
            // A hidden ID that cannot be parsed leaves the selection unchanged. An ID is added
            // only once and removed only if present.
            if (Int32.TryParse(hfRoleID.Value, out roleId))
            {
                if (c.Checked)
                {
                    if (!lstID.Contains(roleId))
                    {
                        lstID.Add(roleId);
                    }
                }
                else
                {
                    if (lstID.Contains(roleId))
                    {
                        lstID.Remove(roleId);
                    }
                }
            }
            SelectIds = lstID;
            // The hidden field is non-empty exactly when at least one role is selected.
            hiddenField_Msg.Value = SelectIds.Count > 0 ? "yao yao,check nao" : "";
        }
    }
}
