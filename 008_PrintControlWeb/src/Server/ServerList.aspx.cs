/*
 * Lists print servers in a grid with search, per-server start/stop/restart/refresh controls,
 * multi-select deletion and a totals footer. FillServerList loads all servers or those matching a
 * name filter. For non-administrators it also narrows the list and hides the admin buttons
 * according to RightsInfo, then binds the grid and clears the selection. During binding,
 * gvServers_RowDataBound queries each server's status to set icons and button states and counts
 * its printers, while the footer sums the bound list. Checkbox handlers keep the chosen ServerIDs
 * in SelectIds in ViewState for btnDelete_Click, and every action ends by calling FillServerList
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Server
{
    public partial class ServerList : BasePage
    {
        /// <summary>
        /// ServerIDs ticked in gvServers, kept in ViewState across postbacks. When nothing is
        /// stored, the getter returns a fresh list that is not saved until assigned, so handlers
        /// always set the edited list back.
        /// </summary>
        private List<int> SelectIds
        {
            get
            {
                if (ViewState["SelectIds"] != null)
                {
                    return (List<int>)ViewState["SelectIds"];
                }
                return new List<int>();
            }
            set
            {
                ViewState["SelectIds"] = value;
            }
        }
        /// <summary>
        /// page_preinit
        /// 加载母版
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // Picks the master page from the multiple-group option. ASP.NET accepts MasterPageFile
            // only up to PreInit, so this cannot move to Page_Load.
            if (OptionBLL.EnableMultipleGroup())
            {
                Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                Page.MasterPageFile = "~/OldSite.Master";
            }
        }
        /// <summary>
        /// page_load
        /// 第一次运行初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid and the confirm scripts are set only on first load. Later requests rely on
            // ViewState and on the explicit FillServerList calls in the handlers.
            if (!IsPostBack)
            {
                FillServerList(string.Empty);
                btnDelete.OnClientClick = string.Format("javascript:return NewConfirm('{0}');", Resources.Common.Msg_Confirm);
                btnDeleteAll.OnClientClick = string.Format("javascript:return confirm('{0}');", Resources.Common.Msg_Confirm);
            }
            // Set on every request so that pressing Enter triggers the search and the search box
            // gets focus.
            Master.Page.Form.DefaultButton = btnSearch.UniqueID;
            Form.DefaultFocus = txtSearch.ClientID;
        }
        /// <summary>
        /// 获取服务器列表:serverentities，搜索文字为空时取全部服务器
        /// 否则根据服务器名字查找服务器
        /// 非系统管理员只显示有查看权限的服务器，没有删除按钮和添加按钮
        /// 把服务器绑定在GridView上
        /// </summary>
        /// <param name="searchText"></param>
        private void FillServerList(string searchText)
        {
            List<ServersEntity> serverEntities;
            if (string.IsNullOrEmpty(searchText))
            {
                serverEntities = ServersBLL.GetServers();
            }
            else
            {
                serverEntities = ServersBLL.GetServersByFilterName(searchText);
            }

            // Non-administrators see only servers whose ID is in RightsInfo.ServerView. The filter
            // runs after the search, so a search never brings back other servers.
            if (!IsSysAdmin)
            {
                serverEntities = serverEntities.Where(server => RightsInfo.ServerView.Contains(server.ServerID)).ToList();
                btnAdd.Visible = false;
                btnDelete.Visible = false;
                btnDeleteAll.Visible = false;
            }

            // DataBind raises gvServers_RowDataBound for every row and for the footer. The footer
            // reads the list back from DataSource, which is set only for the current request.
            gvServers.DataSource = serverEntities;
            gvServers.DataBind();
            // Rebinding recreates the checkboxes unticked, so the selection and the hidden marker
            // are cleared to match.
            SelectIds = new List<int>();
            hiddenField_Msg.Value = "";
        }
        /// <summary>
        /// source:GridView
        /// HttpSvcBLL.GetServerStatus:通过服务器名字和端口获取服务器的状态
        /// 根据状态设置每一行的状态图标和控制按钮，并显示打印机数量
        /// 页脚显示合计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">GridView</param>
        protected void gvServers_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Cell 0 holds the status image (plus the chkSelect and lblServerID controls used
                // elsewhere), cell 3 the four control buttons, and cell 4 the printer link. These
                // positions must match the grid's column layout.
                Image statusImage = (Image)e.Row.Cells[0].FindControl("imgStatus");
                ImageButton btnStart = (ImageButton)e.Row.Cells[3].FindControl("btnStart");
                ImageButton btnStop = (ImageButton)e.Row.Cells[3].FindControl("btnStop");
                ImageButton btnRestart = (ImageButton)e.Row.Cells[3].FindControl("btnRestart");
                ImageButton btnRefresh = (ImageButton)e.Row.Cells[3].FindControl("btnRefresh");

                ServersEntity currServerEntity = (ServersEntity)e.Row.DataItem;
                // Without edit rights on this server, all four buttons are disabled first. The
                // status branches below only ever disable buttons, so they stay disabled whatever
                // the status.
                if (!IsSysAdmin && !RightsInfo.ServerEdit.Contains(currServerEntity.ServerID))
                {
                    btnStart.Enabled = btnStop.Enabled = btnRestart.Enabled = btnRefresh.Enabled = false;
                }

                string serverStatus; 
                // Status is fetched per row from the server name and its Uda04 value. "RUN"
                // disables Start, and "STOP" disables Stop and Restart. Any other result disables
                // all four buttons and shows the not-exist icon.
                HttpSvcBLL.GetServerStatus(currServerEntity.ServerName, currServerEntity.Uda04, out serverStatus);//serverstatus：运行状态
                if (serverStatus == "RUN")
                {
                    btnStart.Enabled = false; btnStart.ImageUrl = "~/Images/Server_Start_off.gif";
                    statusImage.ImageUrl = "~/Images/servicepulse_running.gif";
                }
                else if (serverStatus == "STOP")
                {
                    btnStop.Enabled = false; btnStop.ImageUrl = "~/Images/Server_Stop_off.gif";
                    btnRestart.Enabled = false; btnRestart.ImageUrl = "~/Images/Server_Restart_off.gif";
                    statusImage.ImageUrl = "~/Images/servicepulse_stoped.gif";
                }
                else
                {
                    btnStart.Enabled = btnStop.Enabled = btnRestart.Enabled = btnRefresh.Enabled = false;
                    statusImage.ImageUrl = "~/Images/servicepulse_notexist.gif";
                    btnStart.ImageUrl = "~/Images/Server_Start_off.gif";
                    btnStop.ImageUrl = "~/Images/Server_Stop_off.gif";
                    btnRefresh.ImageUrl = "~/Images/Server_Refresh_off.gif";
                    btnRestart.ImageUrl = "~/Images/Server_Restart_off.gif";
                }

                HyperLink hyl = (HyperLink)e.Row.Cells[4].FindControl("hylMonitorPrinters");
                // The link text is the number of printers attached to this server.
                hyl.Text = PrintersBLL.GetPrintersByServerID(currServerEntity.ServerID).Count.ToString();
            }

            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // Footer cell 0 spans four columns and cells 1 to 3 are hidden, so cells 4 to 7
                // stay under their columns. The printer total is the sum of per-server counts,
                // queried again: servers with 3 and 5 printers give 8. Jobs and pages are summed
                // and shown with no decimals, and cost gets the currency prefix.
                List<ServersEntity> serverEntities = (List<ServersEntity>)gvServers.DataSource;
                int printerAmount = 0;
                foreach (ServersEntity server in serverEntities)
                {
                    printerAmount += PrintersBLL.GetPrintersByServerID(server.ServerID).Count;
                }
                e.Row.Cells[0].Text = Resources.Server.ServerList_List_Total;
                e.Row.Cells[0].ColumnSpan = 4;
                e.Row.Cells[1].Visible = false;
                e.Row.Cells[2].Visible = false;
                e.Row.Cells[3].Visible = false;
                e.Row.Cells[4].Text = printerAmount.ToString();
                e.Row.Cells[5].Text = serverEntities.Sum(q => q.TotalJobs).ToString("F0");
                e.Row.Cells[6].Text = serverEntities.Sum(q => q.TotalPages).ToString("F0");
                e.Row.Cells[7].Text = WebUtility.GetCurrency() + serverEntities.Sum(q => q.TotalCost).ToString();
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            FillServerList(txtSearch.Text);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Server/ServerAdd.aspx");
        }
        /// <summary>
        /// 删除选中的服务器（是否选中判断）
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // With nothing ticked, a message is shown and the handler returns before any log entry
            // or delete.
            if (SelectIds.Count == 0)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "btnDelete", string.Format("alert('{0}')", Resources.Common.Msg_Delete_AtLeastOneServer), true);
                return;
            }

            // Names for the log come from checked rows on the current grid page, while the delete
            // uses SelectIds. A log line is written for each name before the servers are removed.
            List<string> serverNameList = new List<string>();
            foreach (GridViewRow row in gvServers.Rows)
            {
                CheckBox chkSelect = (CheckBox)row.Cells[0].FindControl("chkSelect");
                if (chkSelect.Checked)
                {
                    HyperLink hylServerName = (HyperLink)row.Cells[2].FindControl("hylServerName");
                    serverNameList.Add(hylServerName.Text);
                }
            }

            serverNameList.ForEach(serverName =>
            {
                OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_ServerDelete, serverName, LoginUserName));
            });
            ServersBLL.DeleteServers(SelectIds);
            FillServerList(string.Empty);
            SelectIds = new List<int>();
            hiddenField_Msg.Value = "";
        }
        protected void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // Only system administrators pass; FillServerList also hides the button for others.
            // Every server matching the trimmed search text (or every server, when the text is
            // empty) is deleted one at a time by ID, and then the list is shown unfiltered.
            if (!IsSysAdmin) return;
            List<ServersEntity> serverEntities;
            string filterName = txtSearch.Text.Trim();
            if (string.IsNullOrEmpty(filterName))
            {
                serverEntities = ServersBLL.GetServers();
            }
            else
            {
                serverEntities = ServersBLL.GetServersByFilterName(filterName);
            }
            serverEntities.ForEach(server =>
            {
                ServersBLL.DeleteServerByID(server.ServerID);
            });
            FillServerList(string.Empty);
            SelectIds = new List<int>();
            hiddenField_Msg.Value = "";
        }
        protected void btnControl_Click(object sender, EventArgs e)
        {
            // The clicked button's parent is the table cell and its grandparent the GridViewRow,
            // so the button must sit directly in a cell. The server ID is read from the row's
            // lblServerID label and must be numeric for Int32.Parse.
            ImageButton btn = (ImageButton)sender;//imagebutton
            GridViewRow gridViewRow = (GridViewRow)btn.Parent.Parent;//gridviewrow
            Label lblServerID = (Label)gridViewRow.Cells[0].FindControl("lblServerID");//找到控件
            ServersEntity serverEntity = ServersBLL.GetServerByServerID(Int32.Parse(lblServerID.Text));//找到Server entity
            string serverStatus;
            bool apisuccess;

            // Success needs both a true result from the service call and the expected status
            // afterwards. START and RESTART must report "RUN", and STOP must report "STOP";
            // anything else shows the error message. Refresh only shows a message.
            switch (btn.ID)
            {
                case "btnStart":
                    apisuccess = HttpSvcBLL.ServerControl(serverEntity.ServerName, serverEntity.Uda04, "START", out serverStatus);//开启
                    if (apisuccess && serverStatus == "RUN")
                        ScriptManager.RegisterStartupScript(this, GetType(), "btnStart", string.Format("alert('{0}')", Resources.Server.ServerList_Start), true);
                    else
                        ScriptManager.RegisterStartupScript(this, GetType(), "Error", string.Format("alert('{0}')", Resources.Server.ServerList_Error), true);
                    break;
                case "btnStop":
                    apisuccess = HttpSvcBLL.ServerControl(serverEntity.ServerName, serverEntity.Uda04, "STOP", out serverStatus);//关闭
                    if (apisuccess && serverStatus == "STOP")
                        ScriptManager.RegisterStartupScript(this, GetType(), "btnStop", string.Format("alert('{0}')", Resources.Server.ServerList_Stop), true);
                    else
                        ScriptManager.RegisterStartupScript(this, GetType(), "Error", string.Format("alert('{0}')", Resources.Server.ServerList_Error), true);
                    break;
                case "btnRestart":
                    apisuccess = HttpSvcBLL.ServerControl(serverEntity.ServerName, serverEntity.Uda04, "RESTART", out serverStatus);//重起
                    if (apisuccess && serverStatus == "RUN")
                        ScriptManager.RegisterStartupScript(this, GetType(), "btnRestart", string.Format("alert('{0}')", Resources.Server.ServerList_Restart), true);
                    else
                        ScriptManager.RegisterStartupScript(this, GetType(), "Error", string.Format("alert('{0}')", Resources.Server.ServerList_Error), true);
                    break;
                case "btnRefresh":
                    ScriptManager.RegisterStartupScript(this, GetType(), "btnRefresh", string.Format("alert('{0}')", Resources.Server.ServerList_Refresh), true);
                    break;
            }
            // Rebinding queries every server's status again, which updates the icons and buttons
            // and also clears the selection.
            FillServerList(txtSearch.Text);
        }
        /// <summary>
        /// Applies the header checkbox to every row on the current grid page. Each row's ServerID
        /// (held in productID, read from lblServerID) is added to or removed from SelectIds,
        /// without duplicates.
        /// </summary>
        protected void chkAll_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            CheckBox chkAll = (CheckBox)sender;
            bool check = chkAll.Checked;
            List<int> idList = SelectIds;
            foreach (GridViewRow row in gvServers.Rows)
            {
                CheckBox chkSelect = (CheckBox)row.Cells[0].FindControl("chkSelect");
                chkSelect.Checked = chkAll.Checked;
                Label lblProducutID = chkSelect.Parent.FindControl("lblServerID") as Label;
                int productID = 0;
                if (Int32.TryParse(lblProducutID.Text, out productID))
                {
                    if (check)
                    {
                        if (!idList.Contains(productID))
                        {
                            idList.Add(productID);
                        }
                    }
                    else
                    {
                        if (idList.Contains(productID))
                        {
                            idList.Remove(productID);
                        }
                    }
                }
            }
            SelectIds = idList;
            // hiddenField_Msg holds a fixed non-empty text while any server is selected, and is
            // empty otherwise.
            hiddenField_Msg.Value = SelectIds.Count > 0 ? "yao yao,check nao" : "";
        }
        /// <summary>
        /// Handles one row's checkbox. The sibling lblServerID gives the ID, which is added to
        /// SelectIds when ticked and removed when cleared; a non-numeric label leaves the list
        /// unchanged.
        /// </summary>
        protected void chkSelect_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            CheckBox chkSingle = (CheckBox)sender;
            Label lblProducutID = chkSingle.Parent.FindControl("lblServerID") as Label;
            int productID = 0;
            List<int> idList = SelectIds;
            if (Int32.TryParse(lblProducutID.Text, out productID))
            {
                if (chkSingle.Checked)
                {
                    if (!idList.Contains(productID))
                    {
                        idList.Add(productID);
                    }
                }
                else
                {
                    if (idList.Contains(productID))
                    {
                        idList.Remove(productID);
                    }
                }
            }
            SelectIds = idList;
            hiddenField_Msg.Value = SelectIds.Count > 0 ? "yao yao,check nao" : "";
        }
    }
}
