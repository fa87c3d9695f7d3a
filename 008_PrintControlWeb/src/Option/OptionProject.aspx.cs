/*
 * Lists projects in a paged grid filtered by name and deletes the ones the user ticks. The ticked
 * project IDs live in ViewState through SelectIds, so they survive postbacks and page changes.
 * chkSelect_CheckedChanged adds or removes one ID, gvProject_RowDataBound re-ticks rows from the
 * list whenever the grid rebinds, and btnDelete_Click consumes the list and then clears it.
 * InitProjects is the one place that loads, filters and binds the grid, and search, paging and
 * delete all call it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Web.Common;
using PrintControl.Web.Control;
using PrintControl.Business;
using PrintControl.Entity;
using System.Web.UI;

namespace PrintControl.Web.Option
{
    public partial class OptionProject : BasePage
    {
        /// <summary>
        /// When nothing is stored, the getter returns a fresh list but does not store it. A caller
        /// that changes the list must therefore assign it back through the setter, as
        /// chkSelect_CheckedChanged does.
        /// </summary>
        private List<string> SelectIds
        {
            get
            {
                if (ViewState["SelectIds"] != null)
                {
                    return (List<string>)ViewState["SelectIds"];
                }
                else
                {
                    return new List<string>();
                }
            }
            set
            {
                ViewState["SelectIds"] = value;
            }
        }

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
            // The grid is bound only on the first request; after that it is rebound only through
            // the event handlers.
            if (IsPostBack)
                return;
            InitProjects();
            btnDelete.Attributes.Add("onclick", "javascript:return(confirm('" + Resources.Common.Msg_Confirm + "'))");//Delete confirm box
        }

        private void InitProjects()
        {
            string sPrjName = txtSprjName.Text;
            List<ProjectInfoEntity> projects = ProjectBLL.GetProjects();
            List<ProjectInfoEntity> resultProjects = new List<ProjectInfoEntity>();
            if (!string.IsNullOrEmpty(sPrjName))
            {
                // This is a case-sensitive substring match that skips unnamed projects. With
                // "Print" typed, "PrintRoom" and "Old Print" match but "print lab" does not; an
                // empty box shows every project.
                resultProjects = projects.Where(p => !string.IsNullOrEmpty(p.ProjectName) && p.ProjectName.Contains(sPrjName)).ToList();
            }
            else
            {
                resultProjects = projects;
            }
            gvProject.DataSource = resultProjects;
            gvProject.DataBind();
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionProjectDetail.aspx");
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // When nothing is ticked, an alert is shown and nothing is deleted.
            if (SelectIds.Count == 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnDelete", string.Format("alert('{0}')", Resources.Common.Msg_Delete_AtLeastOneProject), true);
                return;
            }
            foreach (string id in SelectIds)
            {
                // Each project is removed together with its user assignments, one ID at a time.
                ProjectBLL.DeleteProjectByID(id.ToString());
                ProjectBLL.DeleteProjectUsersByID(id.ToString());//Delete all users of the project
            }
            // The grid is rebound while SelectIds still holds the deleted IDs, but those rows no
            // longer exist. The selection and the hidden marker are cleared afterwards.
            InitProjects();
            SelectIds = new List<string>();
            hiddenField_Msg.Value = "";
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            InitProjects();
        }
        protected void gvProject_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            // The new page index must be set before rebinding so that the grid shows that page of
            // the freshly filtered list.
            gvProject.PageIndex = e.NewPageIndex;
            InitProjects();
        }
        protected void gvProject_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                ProjectInfoEntity project = e.Row.DataItem as ProjectInfoEntity;//Project 
                System.Web.UI.WebControls.CheckBox ch = (System.Web.UI.WebControls.CheckBox)e.Row.Cells[0].FindControl("chkSelect"); ;//The first column Check
                // Rows are rebuilt on every bind, so each row's tick is restored from SelectIds;
                // this keeps ticks made on other grid pages.
                ch.Checked = SelectIds.Contains(project.ProjectID);//SelectIds Determine whether the checkbox is checked
            }
        }
        protected void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.CheckBox cb = (System.Web.UI.WebControls.CheckBox)sender;
            System.Web.UI.WebControls.HiddenField hd = cb.Parent.FindControl("hfProjectID") as System.Web.UI.WebControls.HiddenField;//Current row of the ID number hdid
            string id = string.Empty;
            List<string> selectIDs = SelectIds;
            // A row whose hidden ID is empty is tracked under the empty string.
            if (!string.IsNullOrEmpty(hd.Value))
            {
                id = hd.Value;
            }
            if (cb.Checked)//Whether the current line is selected
            {
                if (!selectIDs.Contains(id))
                {
                    selectIDs.Add(id);
                }
            }
            else
            {
                if (selectIDs.Contains(id))
                {
                    selectIDs.Remove(id);
                }
            }
            SelectIds = selectIDs;
            // The hidden field only signals whether anything is selected: it holds a non-empty
            // value when at least one ID is ticked and is empty otherwise.
            hiddenField_Msg.Value = SelectIds.Count > 0 ? "yao yao,check nao" : "";//You have selected one item
        }
    }
}
