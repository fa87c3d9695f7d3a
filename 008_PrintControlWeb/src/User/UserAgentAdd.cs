/*
 * Links a user to an agent user. Search buttons look up each typed name and show the full name and
 * card ID. Submit checks both names, saves the user/agent pair by their IDs, and then rebinds the
 * grid of that user's agents. Each grid row stores the agent ID in its first cell and its own row
 * index in the delete button. The row command reads the ID back, deletes that agent, and refills
 * the grid from the user-name box. The master page is chosen before init from the multiple-group
 * option.
 */
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Web.Common;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PrintControl.Web.User
{
    public partial class UserAgentAdd : BasePage
    {
        /// <summary>
        /// The master page can only be switched in PreInit or earlier, so the choice is made here.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
                Page.MasterPageFile = "~/Site.Master";
            else
                Page.MasterPageFile = "~/OldSite.Master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only on the first load: Enter triggers submit and the cursor starts in the
                // user-name box.
                Form.DefaultButton = btnSubmit.UniqueID;
                Form.DefaultFocus = txtUserName.ClientID;
            }
        }

        /// <summary>
        /// Returns to the agent settings list without saving.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/User/UserPropUserAgentsSetting.aspx");
        }

        /// <summary>
        /// Checks run in order: user-name format, user exists, agent format, agent exists. The
        /// first failure shows an alert, selects the offending text box and stops, so at most one
        /// alert is registered per request.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //check name format
            if (txtUserName.Text.Contains("\\") || txtUserName.Text.Contains("/"))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", 
                    string.Format("alert('{0}');$('#{1}').select();", Resources.Common.Msg_Warning_TextFormatWrong, txtUserName.ClientID), true);
                return;
            }
            //check user exist
            var user = UsersBLL.GetUserByName(txtUserName.Text);
            if (user == null)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "UserName",
                   string.Format("alert('{0}:{1}');$('#{2}').select();", Resources.User.UserProp_UserName, Resources.User.UserAgent_UserDoesnotExist, txtUserName.ClientID), true);
                return;
            }

            if (txtAgent.Text.Contains("\\") || txtAgent.Text.Contains("/"))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", 
                    string.Format("alert('{0}');$('#{1}').select();", Resources.Common.Msg_Warning_TextFormatWrong, txtAgent.ClientID), true);
                return;
            }
            //check agent exist
            var agent = UsersBLL.GetUserByName(txtAgent.Text);
            if (agent == null)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "UserName",
                   string.Format("alert('{0}:{1}');$('#{2}').select();", Resources.User.UserProp_Agent, Resources.User.UserAgent_UserDoesnotExist,  txtAgent.ClientID), true);
                return;
            }
            //save data
            var UserAgentsEntity = new UserAgentsEntity { Userid = user.UserID, AgentUserId = agent.UserID };
            UserAgentsBLL.UpdateUserAgents(UserAgentsEntity);
            //refersh lastest data
            FillCurrentUserAgents(user.UserID);
        }

        /// <summary>
        /// Binds the grid to every agent record for the given user ID.
        /// </summary>
        private void FillCurrentUserAgents(int userId)
        {
            var data = UserAgentsBLL.GetAllUserAgentsDatasByUserId(userId);
            gvAgent.DataSource = data;
            gvAgent.DataBind();
        }

        /// <summary>
        /// Re-resolves the user from the text box. An invalid or unknown name raises an alert and
        /// leaves the grid as it was.
        /// </summary>
        private void FillCurrentUserAgents()
        {
            if (txtUserName.Text.Contains("\\") || txtUserName.Text.Contains("/"))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", string.Format("alert('{0}')", Resources.Common.Msg_Warning_TextFormatWrong), true);
                return;
            }

            //get user data by user name
            var user = UsersBLL.GetUserByName(txtUserName.Text);
            if (user == null)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "UserName",
                   string.Format("alert('{0}');$('#{1}').select();", Resources.User.UserAgent_UserDoesnotExist, txtUserName.ClientID), true);
                return;
            }
            else
            {
                FillCurrentUserAgents(user.UserID);
            }
        }

        protected void gvAgent_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Lower-casing makes "DeleteAgent" and "deleteagent" match the same case.
            string cmdName = e.CommandName.ToLower();
            switch (cmdName)
            {
                case "deleteagent":
                    try
                    {
                        // The command argument is the row index set in gvAgent_RowDataBound, not
                        // the agent ID. The ID is read from cell 0, where that handler wrote it.
                        int rowIndex = Convert.ToInt32(e.CommandArgument);

                        GridViewRow row = gvAgent.Rows[rowIndex];
                        // An empty cell decodes from "&nbsp;" to a non-breaking space, which fails
                        // TryParse and reaches the error message below.
                        string id = this.Server.HtmlDecode(row.Cells[0].Text);
                        int agentId;
                        if (!int.TryParse(id, out agentId))
                        {
                            lblInfo.Text = "Get Agent id error. Please try again.";
                            // Leaves the switch without deleting; the grid is still refilled
                            // below.
                            break;
                        }
                        UserAgentsBLL.DeleteUserAgentsByAgentId(agentId);
                    }
                    catch (Exception ex)
                    { lblInfo.Text = ex.Message; }
                    break;

                default:
                    break;
            }
            // Runs after every command, including unrecognised ones and failed deletes.
            FillCurrentUserAgents();
        }

        protected void gvAgent_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have no data item, so they return here.
            var data = (UserAgentsData)e.Row.DataItem;
            if (data == null)
            {
                return;
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Cells[0].Text = data.AgentId.ToString(); //AgentKey
                //delete button's command argument : row index
                //add JS delete confirmation
                var lkbtnDel = (LinkButton)e.Row.Cells[3].Controls[0];
                lkbtnDel.CommandArgument = e.Row.RowIndex.ToString();
                // Returning false from onclick cancels the postback. The name is
                // JavaScript-encoded so quotes in it cannot end the string literal early.
                lkbtnDel.Attributes.Add("onclick", string.Format("return delItem('{0} {1}');", HttpUtility.JavaScriptStringEncode(Resources.Common.Msg_Confirm), HttpUtility.JavaScriptStringEncode(data.AgentFullName)));
            }
        }

        protected void btnSearchUser_Click(object sender, EventArgs e)
        {
            if (txtUserName.Text.Contains("\\") || txtUserName.Text.Contains("/"))
            {
                lblUserInfo.Text = Resources.Common.Msg_Warning_TextFormatWrong;
                return;
            }
            var user = UsersBLL.GetUserByName(txtUserName.Text);
            if (user == null)
            {
                lblUserInfo.Text = Resources.User.UserAgent_UserDoesnotExist;
                return;
            }
            // HTML-encoded because the label renders its text as markup.
            lblUserInfo.Text = HttpUtility.HtmlEncode(string.Format("{0} , Card Id:{1}", user.UserFullName, user.CardID));
            // Also reloads the agent grid for the found user.
            FillCurrentUserAgents();
        }
        /// <summary>
        /// Only shows the agent's details; the grid is not touched.
        /// </summary>
        protected void butSearchUserForAgent_Click(object sender, EventArgs e)
        {
            if (txtAgent.Text.Contains("\\") || txtAgent.Text.Contains("/"))
            {
                lblUserAgentInfo.Text = Resources.Common.Msg_Warning_TextFormatWrong;
                return;
            }
            var user = UsersBLL.GetUserByName(txtAgent.Text);
            if (user == null)
            {
                lblUserAgentInfo.Text = Resources.User.UserAgent_UserDoesnotExist;
                return;
            }
            lblUserAgentInfo.Text = HttpUtility.HtmlEncode(string.Format("{0} , Card Id:{1}", user.UserFullName, user.CardID));
        }
    }
}
