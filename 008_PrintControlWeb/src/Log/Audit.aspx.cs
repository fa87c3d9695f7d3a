/*
 * Lists print jobs that wait for audit or release, lets the operator tick some of them, and then
 * approves, releases or denies them. BindQueueList loads the queue chosen in rbtListQueueType and
 * cuts it down by the user's audit, printer and group rights and by the three search boxes before
 * binding gvAudits. The row and data-bound handlers then hide the columns, checkboxes and buttons
 * the user may not use. Ticked queue IDs are kept in ViewState through SelectIds, so they survive
 * paging; the action buttons recheck them through GetEditableQueueIds, act on them, clear them and
 * rebind.
 */
using PrintControl.Business;
using PrintControl.BO;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq;


namespace PrintControl.Web.Log
{
    public partial class Audit : BasePage
    {
        /// <summary>
        /// Queue IDs the user has ticked, kept in ViewState across postbacks and grid pages. When
        /// nothing is stored, the getter returns a fresh list that is not saved, so any code that
        /// changes the list must assign it back through the setter, as the checkbox handlers do.
        /// </summary>
        private List<string> SelectIds
        {
            get
            {
                if (ViewState["SelectIds"] != null)
                {
                    return (List<string>)ViewState["SelectIds"];
                }
                return new List<string>();
            }
            set
            {
                ViewState["SelectIds"] = value;
            }
        }
        /// <summary>
        /// Set from OptionBLL.EnableViewContent in Page_Load and BindQueueList, and read by
        /// gvAudits_RowDataBound to show or hide content column 6 and to size the footer span.
        /// </summary>
        public static bool _isAllowViewContent = true;

        /// <summary>
        /// The master page is chosen here because ASP.NET accepts a MasterPageFile change only
        /// during PreInit; multi-group setups get Site.Master and all others get OldSite.Master.
        /// </summary>
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Pressing Enter in the form runs the search, and the cursor starts in the user filter
            // box.
            Master.Page.Form.DefaultButton = this.btnSearch.UniqueID;
            Form.DefaultFocus = txtUser.ClientID;
            _isAllowViewContent = OptionBLL.EnableViewContent();

            // On postbacks the grid keeps its rows from view state, and the event handlers call
            // BindQueueList themselves when the data must be reloaded.
            if (IsPostBack)
            {
                return;
            }

            BindQueueList();
        }

        private void BindQueueList()
        {
            // The second and third queue-type options are enabled only when client printing is on
            // and when RegInfo.IsCard is "Y".
            _isAllowViewContent = OptionBLL.EnableViewContent();
            //不具备client列印功能
            rbtListQueueType.Items[1].Enabled = OptionBLL.EnableClient();
            //不具备读卡器功能
            rbtListQueueType.Items[2].Enabled = ProductInfo.RegInfo.IsCard == "Y";
            List<PrintQueueEntity> list = new List<PrintQueueEntity>();
            // Each queue type maps to its own BLL query. FollowMe merges two sources into one
            // list, and any other value leaves the list empty.
            switch (rbtListQueueType.SelectedValue)
            {

                case "Client":
                    list = PrintQueueBLL.GetClientAuditPrintQueue();
                    break;

                case "Manual":
                    list = PrintQueueBLL.GetAuditPrintQueue();
                    break;

                case "Card":
                    list = PrintQueueBLL.GetCardReleaseQueue();
                    break;

                case "FollowMe":
                    list.AddRange(PrintQueueBLL.GetFollowMeQueue());
                    list.AddRange(PrintQueueBLL.GetFollowMeAndCardReleasePrintJobs());
                    break;

                default:
                    break;
            }
            //如果不是的系统管理员需要过滤
            if (!IsSysAdmin)
            {
                // Non-admins with no audit right see no jobs at all. View-only users keep the list
                // but lose the bulk accept and deny buttons.
                if (RightsInfo.Audit == RightsDetail.null_Rights)
                {
                    list = new List<PrintQueueEntity>();
                }
                else
                {
                    if (RightsInfo.Audit == RightsDetail.view_Only)
                    {
                        this.btnAcceptAll.Visible = false;
                        this.btnDenyAll.Visible = false;
                    }
                    List<int> PrinterIds = RightsInfo.PrinterView;
                    List<int> GroupIds = new List<int>();
                    GroupIds = RightsInfo.GroupView;

                    // A job stays only if its printer is in the user's PrinterView and its owner
                    // belongs to a group in GroupView.
                    IEnumerable<int> UserIds = UsersBLL.GetUsers().Where(q => GroupIds.Contains(q.GroupID)).Select(q => q.UserID);
                    list = list.Where(q => PrinterIds.Contains(q.PRINTERID)).Where(q => UserIds.Contains(q.USERID)).ToList();


                }
            }
            //判断是否显示
            if (OptionBLL.ReportIsFullName())
            {
                // The lambda sets each job's USER_NAME to the owner's full name when the owner is
                // found, and ToList makes it run for every item; the list it returns is not used.
                var l = list.Select(p =>
                {
                    var user = UsersBLL.GetUserByID(p.USERID);
                    return p.USER_NAME = user != null ? user.UserFullName : p.USER_NAME;
                }).ToList();
            }
            // Search is a case-insensitive substring match on user, computer and printer name. An
            // empty box matches every row because Contains of an empty string is true; for
            // example, "lab" matches printer "LAB-2F".
            gvAudits.DataSource = list.Where(q => q.USER_NAME.ToUpper().Contains(txtUser.Text.ToUpper()) && q.COMPUTER.ToUpper().Contains(txtComputer.Text.ToUpper()) && q.PRINTER_NAME.ToUpper().Contains(txtPrinter.Text.ToUpper())).ToList();

            gvAudits.DataBind();
        }

        protected void gvAudits_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and data cells in column 6 follow the same _isAllowViewContent test, so the
            // content column stays aligned.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                if (!_isAllowViewContent)
                {
                    e.Row.Cells[6].Visible = false;
                }
                else
                {
                    e.Row.Cells[6].Visible = true;
                }
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                PrintQueueEntity entity = (PrintQueueEntity)e.Row.DataItem;
                if (!_isAllowViewContent)
                {
                    e.Row.Cells[6].Visible = false;
                }
                else
                {
                    e.Row.Cells[6].Visible = true;
                    //如果没有保存图片
                    if (entity.ImgFileName.Trim() == String.Empty)
                    {
                        // With content shown, the link is hidden when the job saved no image, or
                        // when the printer and owner are both found and the owner's IsSaveImg is
                        // not "Y".
                        e.Row.Cells[6].FindControl("anchorContent").Visible = false;
                    }
                    else
                    {
                        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(entity.PRINTERID);
                        if (printer != null)
                        {
                            UsersEntity user = UsersBLL.GetUserByID(entity.USERID);
                            if (user != null)
                            {
                                if (user.IsSaveImg != "Y")
                                {
                                    e.Row.Cells[6].FindControl("anchorContent").Visible = false;
                                }
                            }
                        }
                    }
                }

                // Long document names are cut to 15 characters plus "...", so a 20-character name
                // shows as 18 characters.
                Label lblDocument = e.Row.Cells[5].FindControl("lblDocument") as Label;
                if (lblDocument.Text.Length > 15)
                {
                    lblDocument.Text = lblDocument.Text.Substring(0, 15) + "...";
                }

                // The raw duplex value is replaced by a localized label read from the Common
                // resources under the key "Duplex_" followed by that value.
                e.Row.Cells[10].Text = Resources.Common.ResourceManager.GetString("Duplex_" + e.Row.Cells[10].Text);
                const int forceSelect = 0;
                if (!IsSysAdmin)
                {
                    int groupID = UsersBLL.GetUserByID(entity.USERID).GroupID;
                    int printerID = entity.PRINTERID;
                    // Non-admins lose the row checkbox when they are view-only or lack edit rights
                    // on the owner's group or on the job's printer, which keeps such jobs out of
                    // SelectIds.
                    if (!RightsInfo.GroupEdit.Contains(groupID) || !RightsInfo.PrinterEdit.Contains(printerID) || RightsInfo.Audit == RightsDetail.view_Only)
                    {
                        e.Row.Cells[forceSelect].FindControl("chkSelect").Visible = false;
                    }
                }

                // Visible checkboxes are re-ticked from SelectIds, so ticks made on another grid
                // page reappear when the user pages back.
                if (e.Row.Cells[forceSelect].FindControl("chkSelect").Visible)
                {
                    CheckBox chkSelect = e.Row.Cells[forceSelect].FindControl("chkSelect") as CheckBox;
                    chkSelect.Checked = SelectIds.Contains(entity.QUEUE_ID);
                }
            }
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // The count covers the whole filtered list in DataSource, not just the current
                // page. Cells 0 to 9 are hidden, and cell 10 spans 10 or 11 columns depending on
                // the content column, which gives one wide footer cell for the total.
                int count = ((List<PrintQueueEntity>)gvAudits.DataSource).Count;
                e.Row.Cells[0].Visible =
                e.Row.Cells[1].Visible =
                e.Row.Cells[2].Visible =
                e.Row.Cells[3].Visible =
                e.Row.Cells[4].Visible =
                e.Row.Cells[5].Visible =
                e.Row.Cells[6].Visible =
                e.Row.Cells[7].Visible =
                e.Row.Cells[8].Visible =
                e.Row.Cells[9].Visible = false;
                if (!_isAllowViewContent)
                {
                    e.Row.Cells[10].ColumnSpan = 10;
                }
                else
                {
                    e.Row.Cells[10].ColumnSpan = 11;
                }
                e.Row.Cells[10].Text = string.Format(Resources.Log.PrintLogList_Count, count);
            }
        }

        protected void gvAudits_PageIndexChanging(Object sender, GridViewPageEventArgs e)
        {
            // Paging reloads the list with the current filters and leaves SelectIds untouched, so
            // ticks on other pages survive.
            gvAudits.PageIndex = e.NewPageIndex;
            BindQueueList();
        }

        protected void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkAll = (CheckBox)sender;
            bool selected = chkAll.Checked;
            List<string> TemSelectIds = SelectIds;
            // Only rows on the current page with a visible checkbox change. IDs ticked on other
            // pages stay in the list, and the Contains checks keep it free of duplicates.
            foreach (GridViewRow gvr in gvAudits.Rows)
            {
                CheckBox chkSelect = (CheckBox)gvr.Cells[0].FindControl("chkSelect");
                if (chkSelect.Visible)
                {
                    chkSelect.Checked = chkAll.Checked;
                    HiddenField hfQueueId = chkSelect.Parent.FindControl("hfQueueId") as HiddenField;
                    string queueId = hfQueueId.Value;
                    if (selected)
                    {
                        if (!TemSelectIds.Contains(queueId))
                        {
                            TemSelectIds.Add(queueId);
                        }
                    }
                    else
                    {
                        if (TemSelectIds.Contains(queueId))
                        {
                            TemSelectIds.Remove(queueId);
                        }

                    }
                }
            }
            SelectIds = TemSelectIds;
        }

        /// <summary>
        /// Adds or removes one row's queue ID, read from the hidden field beside its checkbox, then
        /// stores the list back into ViewState.
        /// </summary>
        protected void chkSelect_CheckedChanged(object sender, EventArgs e)
        {

            CheckBox chkSelect = (CheckBox)sender;
            HiddenField hfQueueId = chkSelect.Parent.FindControl("hfQueueId") as HiddenField;
            string queueId = hfQueueId.Value;
            List<string> TemSelectIds = SelectIds;
            if (chkSelect.Checked)
            {
                if (!TemSelectIds.Contains(queueId))
                {
                    TemSelectIds.Add(queueId);
                }
            }
            else
            {
                if (TemSelectIds.Contains(queueId))
                {
                    TemSelectIds.Remove(queueId);
                }

            }
            SelectIds = TemSelectIds;
        }


        /// <summary>
        /// Rights are checked again at action time because SelectIds may hold IDs picked earlier.
        /// Admins keep every ID, and no-right or view-only users get none. Others keep an ID only
        /// if the job still exists, its owner is found, and both the owner's group and the job's
        /// printer are in their edit lists.
        /// </summary>
        private List<string> GetEditableQueueIds(List<string> queueIds)
        {
            if (IsSysAdmin)
            {
                return queueIds;
            }
            if (RightsInfo.Audit == RightsDetail.null_Rights || RightsInfo.Audit == RightsDetail.view_Only)
            {
                return new List<string>();
            }
            return queueIds.Where(id =>
            {
                PrintQueueEntity queue = PrintQueueBLL.GetPrintQueueByID(id);
                if (queue == null)
                {
                    return false;
                }
                UsersEntity user = UsersBLL.GetUserByID(queue.USERID);
                return user != null && RightsInfo.GroupEdit.Contains(user.GroupID) && RightsInfo.PrinterEdit.Contains(queue.PRINTERID);
            }).ToList();
        }

        /// <summary>
        /// auditor is the plain login name, while loginUser has the full name appended, so "u1"
        /// with full name "User One" becomes "u1 [User One]". The jobs are denied with code "D" and
        /// the note text, then the selection is cleared and the grid reloaded.
        /// </summary>
        protected void btnDeny_Click(object sender, EventArgs e)
        {
            List<string> list = GetEditableQueueIds(SelectIds);
            string loginUser = Convert.ToString(Session["LoginUser"]);
            string auditor = loginUser;
            var ip = Request.UserHostAddress;
            var userInfo = UsersBLL.GetUserByName(loginUser);
            if (userInfo != null && !String.IsNullOrEmpty(userInfo.UserFullName))
            {
                loginUser += " [" + userInfo.UserFullName + "]";
            }
            PrintQueueBLL.AuditJobs(list, auditor, loginUser, ip, txtAuditNote.Text, "D", false);
            SelectIds = new List<string>();
            BindQueueList();
        }

        protected void btnContent_Click(object sender, EventArgs e)
        {
            ImageButton imageButton = (ImageButton)sender;
            HiddenField hfImgFileName = (HiddenField)imageButton.Parent.FindControl("hfImgFileName");
            HiddenField hfPrinterID = (HiddenField)imageButton.Parent.FindControl("hfPrinterID");
            GridViewRow gridRow = (GridViewRow)imageButton.Parent.Parent;
            HiddenField hfQueueId = gridRow.Cells[0].FindControl("hfQueueId") as HiddenField;
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(int.Parse(hfPrinterID.Value));
            ServersEntity server = ServersBLL.GetServerByServerID(printer.ServerID);
            // The image name is cut at its first dot, so "job12.png" yields "job12". That base
            // name is passed to WebUtility.DownLoadPrintContent along with the server, the printer
            // DPI and the job color.
            string PreImgPath = hfImgFileName.Value.Substring(0, hfImgFileName.Value.IndexOf("."));
            PrintQueueEntity Entity = PrintQueueBLL.GetPrintQueueByID(hfQueueId.Value);
            // A startup script shows a not-found alert when the job no longer exists or the
            // download reports failure.
            if (Entity == null || !WebUtility.DownLoadPrintContent(PreImgPath, server.ServerName, server.Uda04, "Content", printer.DPI, Entity.COLOR))
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "NotFound",
                String.Format("alert('{0}');", Resources.Common.Msg_ContentNotFound), true);
            }

        }

        /// <summary>
        /// Refresh and search both drop the selection before reloading, since the visible rows may
        /// change.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            SelectIds = new List<string>();
            BindQueueList();
        }

        /// <summary>
        /// Manual jobs are audited with code "P" and an empty note, and Card and Client jobs are
        /// released through their own calls. For FollowMe, the selection is only cleared.
        /// </summary>
        protected void btnAcceptAll_Click(object sender, EventArgs e)
        {
            List<string> queueIds = GetEditableQueueIds(SelectIds);
            if (rbtListQueueType.SelectedValue == "Manual")
            {
                string loginUser = Convert.ToString(Session["LoginUser"]);
                string auditor = loginUser;
                var ip = Request.UserHostAddress;
                var UserInfo = UsersBLL.GetUserByName(loginUser);
                if (UserInfo != null && !String.IsNullOrEmpty(UserInfo.UserFullName))
                {
                    loginUser += " [" + UserInfo.UserFullName + "]";
                }
                PrintQueueBLL.AuditJobs(queueIds, auditor, loginUser, ip, "", "P", false);
            }
            else if (rbtListQueueType.SelectedValue == "Card")
            {
                PrintQueueBLL.ReleaseCardAuditJob(queueIds);
            }
            else if (rbtListQueueType.SelectedValue == "Client")
            {
                PrintQueueBLL.ReleaseClientJob(queueIds);
            }
            SelectIds = new List<string>();
            BindQueueList();
        }

        /// <summary>
        /// Column 6 is hidden for non-admins with no content right and whenever
        /// RegInfo.IsProfessional is "Y". Both bulk buttons are disabled on an empty grid;
        /// otherwise accept-all is enabled only for the Manual and Card queues, and deny-all stays
        /// on.
        /// </summary>
        protected void gvAudits_DataBound(object sender, EventArgs e)
        {
            if (!IsSysAdmin)
            {
                if (RightsInfo.Content == RightsDetail.null_Rights)
                {
                    gvAudits.Columns[6].Visible = false;
                }
            }
            if (ProductInfo.RegInfo.IsProfessional == "Y")
            {
                gvAudits.Columns[6].Visible = false;
            }

            if (gvAudits.Rows.Count <= 0)
            {
                this.btnAcceptAll.Enabled = false;
                this.btnDenyAll.Enabled = false;
            }
            else
            {
                if (rbtListQueueType.SelectedValue != "Manual" && rbtListQueueType.SelectedValue != "Card")
                {
                    this.btnAcceptAll.Enabled = false;
                }
                else
                {
                    this.btnAcceptAll.Enabled = true;
                }
                this.btnDenyAll.Enabled = true;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            SelectIds = new List<string>();
            BindQueueList();
        }

    }


}
