/*
 * Lists the logged-in user's held print jobs for the queue type chosen in a radio list, and lets
 * the user deny selected jobs or download a job's content. BindQueueList picks the queue type (on
 * first load, from user and group settings), clears the two ViewState lists and binds the grid.
 * gvAudits_RowDataBound then records each bound row's queue ID and, when the content link stays
 * visible, its name|printer key. Deny and download accept only values found in these lists, so
 * values posted for rows not bound in the last binding are ignored.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.UserEntrance
{
    public partial class PrintingJob : BasePage
    {
        /// <summary>
        /// Queue IDs of the rows produced by the last grid binding; btnDenyAll_Click denies only
        /// IDs found here.
        /// </summary>
        private List<string> BoundQueueIds
        {
            get { return ViewStateList("QueueIds"); }
        }

        /// <summary>
        /// The content files (name|printer) of the rows bound on this page, the only ones it downloads.
        /// </summary>
        private List<string> ContentKeys
        {
            get { return ViewStateList("ContentKeys"); }
        }

        /// <summary>
        /// The list kept in ViewState under the key, created empty the first time.
        /// </summary>
        private List<string> ViewStateList(string key)
        {
            List<string> items = ViewState[key] as List<string>;
            if (items == null)
            {
                items = new List<string>();
                // The same list object is stored in ViewState, so items added to the returned list
                // are saved with the page state.
                ViewState[key] = items;
            }
            return items;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks are handled by the event handlers, each of which rebinds as needed.
            if (IsPostBack)
            {
                return;
            }

            // The browser confirm dialog cancels the postback when the user answers no.
            btnDenyAll.OnClientClick = string.Format("javascript:return confirm('{0}');", Resources.Common.Msg_Confirm);

            //set query result datasource
            BindQueueList(true);
        }

        /// <summary>
        /// blnflag is true only on the first load, when the default queue type is chosen; later
        /// rebinds keep the user's radio selection.
        /// </summary>
        private void BindQueueList(bool blnflag = false)
        {
            // Radio items are addressed by position 0 to 3, and the default choice below uses the
            // same positions. Their enabled state is recomputed on each bind.
            rbtListQueueType.Items[1].Enabled = OptionBLL.EnableClient();
            rbtListQueueType.Items[2].Enabled = ProductInfo.RegInfo.IsCard == "Y";

            string strUserName = Session["LoginUser"] as string;
            UsersEntity loginUser = UsersBLL.GetUserByName(strUserName);
            // With no matching user, nothing is bound and the grid and both lists keep their
            // previous state.
            if (loginUser == null)
            {
                return;
            }

            if (blnflag)
            {
                // The first matching type wins, in this order: FollowMe (item 3), Client (1),
                // Manual (0), Card (2). A user value "Y" selects the type, "N" blocks it, and any
                // other value defers to the group setting; user "A" with group follow-me "Y"
                // selects item 3. With no match, the markup's selection stands.
                if (loginUser.IsFollowMe == "Y" ||
                    (loginUser.IsFollowMe != "N" && CommonBLL.GetGroupFollowMeSetting(loginUser.GroupID) == "Y")
                    )
                {
                    rbtListQueueType.Items[0].Selected = false;
                    rbtListQueueType.Items[1].Selected = false;
                    rbtListQueueType.Items[2].Selected = false;
                    rbtListQueueType.Items[3].Selected = true;
                }
                else if (
                    loginUser.IsClientAudit == "Y" ||
                    (loginUser.IsClientAudit != "N" && CommonBLL.GetGroupClientAuditSetting(loginUser.GroupID) == "Y")
                    )
                {
                    rbtListQueueType.Items[0].Selected = false;
                    rbtListQueueType.Items[1].Selected = true;
                    rbtListQueueType.Items[2].Selected = false;
                    rbtListQueueType.Items[3].Selected = false;
                }
                else if (loginUser.IsAudit == "Y" ||
                         (loginUser.IsAudit != "N" && CommonBLL.GetGroupIsAuditSetting(loginUser.GroupID) == "Y")
                    )
                {
                    rbtListQueueType.Items[0].Selected = true;
                    rbtListQueueType.Items[1].Selected = false;
                    rbtListQueueType.Items[2].Selected = false;
                    rbtListQueueType.Items[3].Selected = false;
                }
                else if (
                    loginUser.IsCardAudit == "Y" ||
                    (loginUser.IsCardAudit != "N" && CommonBLL.GetGroupCardAuditSetting(loginUser.GroupID) == "Y")
                   )
                {
                    rbtListQueueType.Items[0].Selected = false;
                    rbtListQueueType.Items[1].Selected = false;
                    rbtListQueueType.Items[2].Selected = true;
                    rbtListQueueType.Items[3].Selected = false;

                }

            }

            List<PrintQueueEntity> auditQueues = new List<PrintQueueEntity>();
            // A selected value other than these four strings leaves the list empty. FollowMe joins
            // two separate job lists.
            switch (rbtListQueueType.SelectedValue)
            {
                case "Manual":
                    auditQueues = PrintQueueBLL.GetAuditPrintQueueByUserName(strUserName);
                    // These Enabled settings are overridden by gvAudits_DataBound, which enables
                    // the button only when rows exist.
                    btnDenyAll.Enabled = true;
                    break;
                case "Client":
                    auditQueues = PrintQueueBLL.GetClientAuditPrintQueueByUserName(strUserName);
                    btnDenyAll.Enabled = true;
                    break;
                case "Card":
                    auditQueues = PrintQueueBLL.GetCardReleaseQueue(strUserName);
                    btnDenyAll.Enabled = true;
                    break;
                case "FollowMe":
                    auditQueues.AddRange(PrintQueueBLL.GetFollowMeQueue(strUserName));
                    auditQueues.AddRange(PrintQueueBLL.GetFollowMeAndCardReleasePrintJobs(strUserName));
                    btnDenyAll.Enabled = true;
                    break;
            }

            // Both lists are replaced before DataBind, so RowDataBound refills them with only the
            // rows of this binding, the current grid page.
            ViewState["QueueIds"] = new List<string>();
            ViewState["ContentKeys"] = new List<string>();
            gvAudits.DataSource = auditQueues;
            gvAudits.DataBind();
        }

        protected void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the chkSelect box in the first cell of every grid row to the header box's
            // state.
            CheckBox ck = (CheckBox)sender;
            foreach (GridViewRow row in gvAudits.Rows)
            {
                CheckBox chk = (CheckBox)row.Cells[0].FindControl("chkSelect");
                chk.Checked = ck.Checked;
            }
        }

        protected void gvAudits_DataBound(object sender, EventArgs e)
        {
            //Professional hide printcontent
            if (ProductInfo.RegInfo.IsProfessional == "Y")
            {
                // Column 6 holds the content link; it is hidden for professional registrations.
                gvAudits.Columns[6].Visible = false;
            }

            if (gvAudits.Rows.Count > 0)
            {
                btnDenyAll.Enabled = true;
            }
            else
            {
                btnDenyAll.Enabled = false;
            }
        }

        protected void gvAudits_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Paging rebinds with blnflag false, so the selected queue type is kept.
            gvAudits.PageIndex = e.NewPageIndex;
            BindQueueList();
        }

        protected void btnDenyAll_Click(object sender, EventArgs e)
        {
            List<string> queueids = new List<string>();
            foreach (GridViewRow row in gvAudits.Rows)
            {
                CheckBox chk = (CheckBox)row.Cells[0].FindControl("chkSelect");
                if (chk.Checked)
                {
                    HiddenField hf = (row.Cells[0].FindControl("hfQueueId") as HiddenField);
                    // A checked row counts only if its hidden ID is in BoundQueueIds.
                    // DenyPrintQueues is called even when the list ends up empty.
                    if (hf != null && BoundQueueIds.Contains(hf.Value))
                    {
                        queueids.Add(hf.Value);
                    }
                }
            }
            PrintQueueBLL.DenyPrintQueues(queueids, "Manual Deny");
            BindQueueList();
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            BindQueueList();
        }

        protected void btnContent_Click(object sender, EventArgs e)
        {
            ImageButton imgBtn = (ImageButton)sender;
            HiddenField hfImgFileName = (HiddenField)imgBtn.Parent.FindControl("hfImgFileName");
            HiddenField hfPrinterID = (HiddenField)imgBtn.Parent.FindControl("hfPrinterID");
            // The request is ignored unless the name|printer pair was recorded for a row with a
            // visible content link.
            if (!ContentKeys.Contains(hfImgFileName.Value + "|" + hfPrinterID.Value))
            {
                return;
            }
            PrintersEntity curPrinter = PrintersBLL.GetPrinterByPrinterID(int.Parse(hfPrinterID.Value));
            ServersEntity curServer = ServersBLL.GetServerByServerID(curPrinter.ServerID);
            // The file name is cut before its first dot, so "abc.tmp" is passed as "abc". A false
            // result shows the not-found alert.
            if (!WebUtility.DownLoadPrintContent(hfImgFileName.Value.Substring(0, hfImgFileName.Value.IndexOf(".")), curServer.ServerName, curServer.Uda04, "Content", 0, "M"))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "NotFound", string.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
            }
        }

        protected void gvAudits_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                PrintQueueEntity queue = (PrintQueueEntity)e.Row.DataItem;
                HiddenField hfQueueId = e.Row.Cells[0].FindControl("hfQueueId") as HiddenField;
                if (hfQueueId != null)
                {
                    // Each bound row adds its ID to the list cleared just before DataBind.
                    BoundQueueIds.Add(hfQueueId.Value);
                }
                // The content link is hidden for a blank file name. It is also hidden when the
                // printer exists and the job's user exists with IsSaveImg other than "Y". If the
                // printer or the user is missing, the link stays visible.
                if (queue.ImgFileName.Trim() == string.Empty)
                {
                    e.Row.Cells[6].FindControl("anchorContent").Visible = false;
                }
                else
                {
                    //judge the user whether can save content
                    PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(queue.PRINTERID);
                    if (printer != null)
                    {
                        UsersEntity user = UsersBLL.GetUserByID(queue.USERID);
                        if (user != null && user.IsSaveImg != "Y")
                        {
                            e.Row.Cells[6].FindControl("anchorContent").Visible = false;

                        }
                    }
                }

                // Only rows whose link stays visible get a key, so btnContent_Click refuses the
                // others.
                if (e.Row.Cells[6].FindControl("anchorContent").Visible)
                {
                    HiddenField hfImgFileName = e.Row.FindControl("hfImgFileName") as HiddenField;
                    HiddenField hfPrinterID = e.Row.FindControl("hfPrinterID") as HiddenField;
                    if (hfImgFileName != null && hfPrinterID != null)
                    {
                        ContentKeys.Add(hfImgFileName.Value + "|" + hfPrinterID.Value);
                    }
                }

                Label lblDocument = (e.Row.Cells[5].FindControl("lblDocument") as Label);
                // Document names longer than 15 characters are cut to their first 15 characters
                // plus "..."; a 20-character name shows 15 characters and the dots.
                if (lblDocument.Text.Length > 15)
                {
                    lblDocument.Text = lblDocument.Text.Substring(0, 15) + "...";
                }

                // The cell text is used as part of a resource key, for example "Duplex_" plus the
                // bound value. ResourceManager returns null for a missing key, which leaves the
                // cell empty.
                e.Row.Cells[10].Text = Resources.Common.ResourceManager.GetString("Duplex_" + e.Row.Cells[10].Text);
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindQueueList();
        }
    }
}
