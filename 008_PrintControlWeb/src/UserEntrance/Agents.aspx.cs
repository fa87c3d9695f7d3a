/*
 * Lets the logged-in user view and edit agent links. gvAgent lists the user's own agents, and
 * gvAgentBy lists links where the user is the agent. Every typed name is first checked for slash
 * characters, then found with UsersBLL.GetUserByName. Submit and both grid refreshes also require
 * the user-name field to equal Session["LoginUser"], ignoring case. The RowDataBound handlers
 * write each link's AgentId into cell 0 and put the row index on the delete link. The RowCommand
 * handlers read those back to delete, then rebuild both grids.
 */
using System;
using System.Linq;
using PrintControl.Business;
using PrintControl.Web.Common;
using PrintControl.Entity;
using System.Collections.Generic;
using PrintControl.Common.DataStructure;
using PrintControl.Common;

namespace PrintControl.Web.UserEntrance
{
    public partial class Agents : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The user-name box starts out holding the session login name, which later checks
                // compare against.
                string loginUser = Session["LoginUser"] as string;
                txtUserName.Text = loginUser;
                Form.DefaultFocus = txtAgent.ClientID;

                if (txtUserName.Text.Contains(ConfigurationUtility.SpecialCharacterBackSlash) || txtUserName.Text.Contains(ConfigurationUtility.SpecialCharacterSlashMark))
                {
                    lblUserInfo.Text = Resources.Common.Msg_Warning_TextFormatWrong;
                    return;
                }


                UsersEntity user = UsersBLL.GetUserByName(txtUserName.Text);
                if (user == null)
                {
                    lblUserInfo.Text = Resources.User.UserAgent_UserDoesnotExist;
                    return;
                }

                // Shows e.g. "Test User , Card Id:1234" for a found user.
                lblUserInfo.Text = string.Format("{0} , Card Id:{1}", user.UserFullName, user.CardID);

                FillCurrentUserAgents();
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/UserEntrance/PrintingJob.aspx");
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (txtUserName.Text.Contains(ConfigurationUtility.SpecialCharacterBackSlash) || txtUserName.Text.Contains(ConfigurationUtility.SpecialCharacterSlashMark))
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", string.Format("alert('{0}');$('#{1}').select();", Resources.Common.Msg_Warning_TextFormatWrong, txtUserName.ClientID), true);
                return;
            }

            UsersEntity user = UsersBLL.GetUserByName(txtUserName.Text);
            // Rejects a name that is unknown or differs from the session login, e.g. "Bob" passes
            // for login "bob" but "other" does not.
            if (user == null || !string.Equals(txtUserName.Text, Session["LoginUser"] as string, StringComparison.OrdinalIgnoreCase))
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "UserName", string.Format("alert('{0}:{1}');$('#{2}').select();", Resources.User.UserProp_UserName, Resources.User.UserAgent_UserDoesnotExist, txtUserName.ClientID), true);
                return;
            }

            if (txtAgent.Text.Contains(ConfigurationUtility.SpecialCharacterBackSlash) || txtAgent.Text.Contains(ConfigurationUtility.SpecialCharacterSlashMark))
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", string.Format("alert('{0}');$('#{1}').select();", Resources.Common.Msg_Warning_TextFormatWrong, txtAgent.ClientID), true);
                return;
            }

            UsersEntity agent = UsersBLL.GetUserByName(txtAgent.Text);
            if (agent == null)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "UserName", string.Format("alert('{0}:{1}');$('#{2}').select();", Resources.User.UserProp_Agent, Resources.User.UserAgent_UserDoesnotExist, txtAgent.ClientID), true);
                return;
            }

            // Links the checked user to the checked agent through UserAgentsBLL.UpdateUserAgents,
            // then rebinds both grids for that user id.
            UserAgentsEntity userAgent = new UserAgentsEntity();
            userAgent.Userid = user.UserID;
            userAgent.AgentUserId = agent.UserID;
            UserAgentsBLL.UpdateUserAgents(userAgent);

            // 重新填充用户的代替人。
            FillCurrentUserAgents(user.UserID);
        }

        /// <summary>
        /// Binds gvAgent to links where userId is the user and gvAgentBy to links where userId is
        /// the agent. An empty list leaves a grid with no rows.
        /// </summary>
        private void FillCurrentUserAgents(int userId)
        {
            List<UserAgentsData> userAgents = UserAgentsBLL.GetAllUserAgentsDatasByUserId(userId);
            gvAgent.DataSource = userAgents;
            gvAgent.DataBind();

            // 显示谁是该用户的代替人
            List<UserAgentsData> userAgentsBy = UserAgentsBLL.GetAllUserAgentsDatasByAgentUserId(userId);
            gvAgentBy.DataSource = userAgentsBy;
            gvAgentBy.DataBind();
        }


        /// <summary>
        /// Turns txtUserName back into a user id with the same checks as submit, showing alerts
        /// instead of label text. Both grids are left unbound when a check fails.
        /// </summary>
        private void FillCurrentUserAgents()
        {
            if (txtUserName.Text.Contains(ConfigurationUtility.SpecialCharacterBackSlash) || txtUserName.Text.Contains(ConfigurationUtility.SpecialCharacterSlashMark))
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", string.Format("alert('{0}')", Resources.Common.Msg_Warning_TextFormatWrong), true);
                return;
            }

            UsersEntity user = UsersBLL.GetUserByName(txtUserName.Text);
            if (user == null || !string.Equals(txtUserName.Text, Session["LoginUser"] as string, StringComparison.OrdinalIgnoreCase))
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "UserName", string.Format("alert('{0}');$('#{1}').select();", Resources.User.UserAgent_UserDoesnotExist, txtUserName.ClientID), true);
                return;
            }

            FillCurrentUserAgents(user.UserID);
        }


        protected void gvAgent_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            // ToLower makes the match case-insensitive, so "DeleteAgent" also matches. Other
            // commands skip to the refresh below.
            switch (e.CommandName.ToLower())
            {
                case "deleteagent":
                    try
                    {
                        // CommandArgument is the row index set in gvAgent_RowDataBound, and cell 0
                        // holds the AgentId written there. Both depend on that handler having run
                        // for the row.
                        int index = Convert.ToInt32(e.CommandArgument);
                        System.Web.UI.WebControls.GridViewRow row = gvAgent.Rows[index];
                        string agentName = this.Server.HtmlDecode(row.Cells[0].Text);

                        int userid;

                        if (!int.TryParse(agentName, out userid))
                        {
                            lblInfo.Text = "Get Agent id error. Please try again.";
                            // A break here leaves the switch, so the grids are still refreshed
                            // after the message is set.
                            break;
                        }
                        UserAgentsBLL.DeleteUserAgentsByAgentId(userid);
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the lookup or delete is shown in lblInfo instead of
                        // escaping the event.
                        lblInfo.Text = ex.Message;
                    }
                    break;
            }
            FillCurrentUserAgents();
        }

        protected void gvAgent_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            UserAgentsData userAgent = (UserAgentsData)e.Row.DataItem;
            // Header and footer rows have no DataItem, so they are skipped.
            if (userAgent == null)
            {
                return;
            }

            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                e.Row.Cells[0].Text = userAgent.AgentId.ToString();

                // Assumes column 4 holds the delete link as its first control, so reordering
                // columns in the markup breaks this cast. The onclick returns delItem's result,
                // and a false result cancels the postback.
                System.Web.UI.WebControls.LinkButton lb = (System.Web.UI.WebControls.LinkButton)e.Row.Cells[4].Controls[0];
                lb.CommandArgument = e.Row.RowIndex.ToString();
                lb.Attributes.Add("onclick", string.Format("return delItem('{0} {1}');", Resources.Common.Msg_Confirm, userAgent.AgentFullName));

            }
        }
        /// <summary>
        /// Checks the typed user name the same way as submit, writes the result to lblUserInfo and
        /// rebinds both grids when it passes.
        /// </summary>
        protected void btnSearchUser_Click(object sender, EventArgs e)
        {
            if (txtUserName.Text.Contains(ConfigurationUtility.SpecialCharacterBackSlash) || txtUserName.Text.Contains(ConfigurationUtility.SpecialCharacterSlashMark))
            {
                lblUserInfo.Text = Resources.Common.Msg_Warning_TextFormatWrong;
                return;
            }


            UsersEntity user = UsersBLL.GetUserByName(txtUserName.Text);
            if (user == null || !string.Equals(txtUserName.Text, Session["LoginUser"] as string, StringComparison.OrdinalIgnoreCase))
            {
                lblUserInfo.Text = Resources.User.UserAgent_UserDoesnotExist;
                return;
            }

            lblUserInfo.Text = string.Format("{0} , Card Id:{1}", user.UserFullName, user.CardID);

            FillCurrentUserAgents();
        }
        /// <summary>
        /// Only previews the agent's full name and card id. Nothing is saved, and no session match
        /// is required.
        /// </summary>
        protected void butSearchUserForAgent_Click(object sender, EventArgs e)
        {
            if (txtAgent.Text.Contains(ConfigurationUtility.SpecialCharacterBackSlash) || txtAgent.Text.Contains(ConfigurationUtility.SpecialCharacterSlashMark))
            {
                lblUserAgentInfo.Text = Resources.Common.Msg_Warning_TextFormatWrong;
                return;
            }


            UsersEntity agent = UsersBLL.GetUserByName(txtAgent.Text);
            if (agent == null)
            {
                lblUserAgentInfo.Text = Resources.User.UserAgent_UserDoesnotExist;
                return;
            }

            lblUserAgentInfo.Text = string.Format("{0} , Card Id:{1}", agent.UserFullName, agent.CardID);
        }
        /// <summary>
        /// Mirrors gvAgent_RowCommand for gvAgentBy rows, reading the AgentId that
        /// gvAgentBy_RowDataBound wrote into cell 0 and deleting by that id.
        /// </summary>
        protected void gvAgentBy_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                case "deleteagentby":
                    try
                    {
                        int index = Convert.ToInt32(e.CommandArgument);
                        System.Web.UI.WebControls.GridViewRow row = gvAgentBy.Rows[index];
                        string agentName = this.Server.HtmlDecode(row.Cells[0].Text);

                        int userid;

                        if (!int.TryParse(agentName, out userid))
                        {
                            lblInfo.Text = "Get Agent id error. Please try again.";
                            break;
                        }
                        UserAgentsBLL.DeleteUserAgentsByAgentId(userid);
                    }
                    catch (Exception ex)
                    {
                        lblInfo.Text = ex.Message;
                    }
                    break;
            }
            FillCurrentUserAgents();
        }
        /// <summary>
        /// Binds the same way as gvAgent, but the confirm prompt names the link's UserFullName
        /// instead of the agent's name.
        /// </summary>
        protected void gvAgentBy_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            UserAgentsData userAgentBy = (UserAgentsData)e.Row.DataItem;
            if (userAgentBy == null)
            {
                return;
            }

            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                e.Row.Cells[0].Text = userAgentBy.AgentId.ToString();

                System.Web.UI.WebControls.LinkButton lb = (System.Web.UI.WebControls.LinkButton)e.Row.Cells[4].Controls[0];
                lb.CommandArgument = e.Row.RowIndex.ToString();
                lb.Attributes.Add("onclick", string.Format("return delItem('{0} {1}');", Resources.Common.Msg_Confirm, userAgentBy.UserFullName));

            }
        }
    }
}
