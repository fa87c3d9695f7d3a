/*
 * Shows and saves a single project's name and description. Page_Load fills the form from the
 * projectID in the query string and keeps that ID in hfProjectID. btnSave_Click then reads the
 * hidden field to decide between creating a new project and updating the existing one, and both
 * the save and the cancel paths go back to the project list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PrintControl.Entity;
using PrintControl.Business;

namespace PrintControl.Web.Option
{
    public partial class OptionProjectDetail : PrintControl.Web.Common.BasePage
    {
        /// <summary>
        /// The master page can only be changed during PreInit, so the layout is chosen here from
        /// the EnableMultipleGroup setting before the controls are built.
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
            if (this.IsPostBack)
                return;
            // If the query string has no projectID, the form stays empty and the page works in
            // create mode.
            InitProject(Request.QueryString["projectID"]);
        }
        private void InitProject(string projectID)
        {
            // When no ID is given, hfProjectID stays empty, and btnSave_Click treats an empty
            // hfProjectID as a new project.
            if (!string.IsNullOrEmpty(projectID))
            {
                ProjectInfoEntity project = ProjectBLL.GetProjectByID(projectID);
                this.txtProjectName.Text = project.ProjectName;
                txtProjectDesc.Text = project.ProjectDesc;
                // The ID is kept in the hidden field so the save postback still knows which
                // project is being edited.
                hfProjectID.Value = project.ProjectID;
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Only new projects are checked here. A blank name stops the save without any message,
            // and an existing name shows an alert. Edits to an existing project skip both checks.
            if (string.IsNullOrEmpty(hfProjectID.Value))
            {
                if (string.IsNullOrEmpty(this.txtProjectName.Text.Trim()))
                {
                    return;
                }
                ProjectInfoEntity createProject = ProjectBLL.GetProjectByName(this.txtProjectName.Text.Trim());
                if (createProject != null)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "same", "alert('" + Resources.Option.OptionProject_Add_Alert + "')", true);
                    return;
                }
            }

            // A new project gets a GUID in "N" format, which is 32 hex digits with no hyphens,
            // converted to upper case. An edited project keeps its stored ID.
            ProjectInfoEntity project_save = new ProjectInfoEntity()
            {
                ProjectID = string.IsNullOrEmpty(hfProjectID.Value) ? Guid.NewGuid().ToString("N").ToUpper() : hfProjectID.Value,
                ProjectName = txtProjectName.Text.Trim(),
                ProjectDesc = txtProjectDesc.Text.Trim(),
                UpdateBy = Session["LoginUser"].ToString(),
                UpdateDttm = DateTime.Now,
                UpdateIP = Request.UserHostAddress
            };

            ProjectBLL.SaveProject(project_save);
            Response.Redirect("~/Option/OptionProject.aspx");
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionProject.aspx");
        }
    }
}
