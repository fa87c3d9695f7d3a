/*
 * Lets a user set which users belong to one project. On the first load it reads the project id
 * from the query string, shows the project name and preselects the project's current users in the
 * picker. On save it writes the picked user ids along with the session login name and the client
 * address.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using PrintControl.Entity;
using PrintControl.Business;
using PrintControl.Web.Common;
using PrintControl.Web.Control;
using Resources;

namespace PrintControl.Web.Option {
	public partial class OptionProjectUser : BasePage {
		/// <summary>
		/// Must run in PreInit because the master page can't be changed after that stage; the
		/// multiple-group option decides which master wraps the page.
		/// </summary>
		protected void Page_PreInit(object sender, EventArgs e) {
			if (PrintControl.Business.OptionBLL.EnableMultipleGroup()) {
				this.Page.MasterPageFile = "~/Site.Master";
			}
			else {
				this.Page.MasterPageFile = "~/OldSite.Master";
			}
		}

		protected void Page_Load(object sender, EventArgs e) {
			if (IsPostBack) {
				return;
			}

			string projectId = Request.QueryString["projectID"];
			if (string.IsNullOrEmpty(projectId)) {
				return;
			}

			ProjectInfoEntity project = ProjectBLL.GetProjectByID(projectId);
			if (project == null) {
				return;
			}

			lblProjectName.Text = project.ProjectName;
			userSelect.SelectUserIds = ProjectBLL.GetUserIdsByProjectID(projectId);
		}

		protected void btnSave_Click(object sender, EventArgs e) {
			string projectId = Request.QueryString["projectID"];
			// Session["LoginUser"] must be set here, since ToString on a missing entry throws.
			string userName = Session["LoginUser"].ToString();
			string userIP = Request.UserHostAddress;
			List<int> selectUserIds = userSelect.SelectUserIds;

			ProjectBLL.SaveProjectUser(projectId, selectUserIds, userName, userIP);

			ScriptManager.RegisterStartupScript(this, GetType(), "success",
				string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
		}

		protected void btnCancel_Click(object sender, EventArgs e) {
			Response.Redirect("~/Option/OptionProject.aspx");
		}
	}
}
