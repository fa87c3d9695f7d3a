using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Entity;
using PrintControl.Business;

namespace PrintControl.Web.PrinterGroup
{
    /// <summary>
    /// 打印机组的设置类
    /// </summary>
    public partial class PrinterGroupProp : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            //初始化母版页
            if (OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        /// <summary>
        /// Events the on page load.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Lists are filled only on first load; postbacks keep the user's add/remove edits in
            // view state instead of reloading them.
            if (!IsPostBack)
            {
                if (Request.Params["PrinterGroupId"] != null)
                {
                    // A non-numeric id throws here; a numeric id with no matching group leaves the
                    // page empty.
                    int pid = Convert.ToInt32(Request.Params["PrinterGroupId"]);
                    var prtgroup = PrintersBLL.GetPrinterGroupByPgroupID(pid);
                    if (prtgroup != null)
                    {
                        hfPrinterGroupId.Value = prtgroup.PrinterGroupID.ToString();
                        txtPrintGroupName.Text = prtgroup.PrinterGroupName;
                        //打印机组从存储在ViewState中以便需要时读取
                        ViewState["PrinterGroup"] = prtgroup;

                        // The server list is bound before the printers because both depend on the
                        // group's stored server name.
                        InitAllServersLst(prtgroup.ServerName);
                        InitAllPrintersIndb(prtgroup.ServerName);
                        InitAllSelectedPrintersinfo(prtgroup.PrinterGroupID);
                    }
                }
                else
                {
                    //如果url中没有组的参数则重定向至组列表
                    Response.Redirect("~/PrinterGroup/PrinterGroupList.aspx");
                }
            }
        }

        /// <summary>
        /// Ini tall selected printers (from database).
        /// </summary>
        /// <param name="p">组ID</param>
        private void InitAllSelectedPrintersinfo(int p)
        {
            var prtsel = PrintersBLL.GetPrintersByPgroupID(p);
            if (prtsel == null)
            {
                return;
            }
            lstPrintersSelected.DataValueField = "PrinterID";
            lstPrintersSelected.DataTextField = "PrinterName";
            lstPrintersSelected.DataSource = prtsel;

            lstPrintersSelected.DataBind();
            foreach (ListItem item in lstPrintersSelected.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }

        /// <summary>
        /// Ini tall printers in list box.(From database).
        /// </summary>
        /// <param name="p"></param>
        private void InitAllPrintersIndb(string p)
        {

            var server = ServersBLL.GetServerByServerName(p);
            if (server == null)
            {
                return;
            }
            //服务器上打印机的集合
            List<PrintersEntity> prtserver =
                PrintersBLL.GetPrintersByServerID(server.ServerID)
                    .Where(t => string.IsNullOrEmpty(t.IsVirtualPrinter)
                                || t.IsVirtualPrinter == "N")
                                .ToList();

            if (prtserver == null)
            {
                return;
            }

            lstPrinters.DataValueField = "PrinterID";
            lstPrinters.DataTextField = "PrinterName";
            lstPrinters.DataSource = prtserver;

            lstPrinters.DataBind();
            foreach (ListItem item in lstPrinters.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }

        /// <summary>
        /// Ini tall servers in list box.
        /// </summary>
        /// <param name="srname">The srname.</param>
        private void InitAllServersLst(string srname)
        {
            List<string> lstwithoutchoose = new List<string>();
            List<ServersEntity> lstservers =
                PrintControl.Business.ServersBLL.GetServers();
            if (lstservers != null && lstservers.Count > 0)
            {
                lstwithoutchoose.AddRange(lstservers.Select(q => q.ServerName).ToList());
            }
            // The "choose" entry is added only when the group's server is not among the known
            // servers, so the dropdown never shows a preselected server that does not exist.
            if (!lstwithoutchoose.Contains(srname))
            {

                lstwithoutchoose.Insert(0, Resources.Common.Choose);
            }
            ddlServers.DataSource = lstwithoutchoose;
            ddlServers.DataBind();
            // With no matching server, the first item ("choose") stays selected by default.
            if (!lstwithoutchoose.Contains(srname))
            {
                return;
            }
            foreach (ListItem item in ddlServers.Items)
            {

                if (item.Text == srname)
                {
                    item.Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Shows the tool tip both listbox.(Fix bug:Can't display title,when using function's add/remove.)
        /// </summary>
        private void ShowToolTipBothLstbox()
        {
            foreach (ListItem item in lstPrintersSelected.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
            foreach (ListItem item in lstPrinters.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnAdd control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Walking backwards and inserting at index 0 keeps the added items in the same order
            // as in the source list.
            for (int i = lstPrinters.Items.Count - 1; i >= 0; i--)
            {
                // Printers already in the selected list are skipped, so adding the same printer
                // twice leaves one entry.
                if (lstPrinters.Items[i].Selected && lstPrintersSelected.Items.FindByValue(lstPrinters.Items[i].Value) == null)
                {
                    lstPrintersSelected.Items.Insert(0, new ListItem(lstPrinters.Items[i].Text, lstPrinters.Items[i].Value));
                }
            }

            // Attributes on ListItems are not kept in view state, so tooltips vanish after a
            // postback and must be set again on both lists.
            ShowToolTipBothLstbox();
        }

        /// <summary>
        /// Handles the Click event of the btnRemove control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void btnRemove_Click(object sender, EventArgs e)
        {
            // Removing by index from the end keeps the remaining indexes valid while the loop
            // runs.
            for (int i = lstPrintersSelected.Items.Count - 1; i >= 0; i--)
            {
                if (lstPrintersSelected.Items[i].Selected)
                {
                    lstPrintersSelected.Items.RemoveAt(i);
                }
            }

            ShowToolTipBothLstbox();
        }

        /// <summary>
        /// Handles the Click event of the btnSubmit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //取得组名与组的服务器名
            string prgpname = txtPrintGroupName.Text.Trim();
            if (string.IsNullOrEmpty(prgpname))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", string.Format("alert('{0}');", Resources.PrinterGroup.PrinterGroupList_NameNull), true);
                return;
            }

            #region Fetch Information
            string svname = ddlServers.SelectedValue;

            // The group was stored in ViewState on first load, so the entity type must be
            // serializable, and this read assumes the page was opened with a valid group id.
            PrinterGroupsEntity pgrpChanged = (PrinterGroupsEntity)ViewState["PrinterGroup"];
            pgrpChanged.PrinterGroupName = prgpname;
            //获取对应组下所有打印机集合
            var prtbelong = PrintersBLL.GetPrintersByPgroupID(pgrpChanged.PrinterGroupID);
            #endregion

            #region Update Information
            //更改组的打印机集合属性为无所属
            if (prtbelong != null && prtbelong.Count > 0)
            {
                UnbindPrinterUnderPgrp(prtbelong.Select(p => p.PrinterID).ToList(), pgrpChanged.PrinterGroupID);
            }

            // The server name is taken from the dropdown as is; if nothing matched on load, this
            // can be the localized "choose" entry.
            pgrpChanged.ServerName = svname;
            PrintersBLL.UpdatePrinterGroup(pgrpChanged);
            //更改选中打印机的属性
            UpdateSelectedPrinters(pgrpChanged.PrinterGroupID);

            #endregion
            Response.Redirect("~/PrinterGroup/PrinterGroupList.aspx");
        }

        private void UnbindPrinterUnderPgrp(List<int> pids, int pgid)
        {
            PrintersBLL.UpdatePrintersPgroupid(pids, pgid, false);
        }

        /// <summary>
        /// Updates the selected printers.
        /// </summary>
        /// <param name="pgid">The pgid.</param>
        private void UpdateSelectedPrinters(int pgid)
        {
            //获取选中的打印机集合
            List<int> lstidsel = new List<int>();
            foreach (ListItem item in lstPrintersSelected.Items)
            {
                // Item values come from PrinterID when bound, so they parse as integers.
                lstidsel.Add(int.Parse(item.Value));
            }
            List<int> lstidInDb = new List<int>();
            //搜获组下打印机（数据库）
            List<int> lstprtidin = PrintersBLL.GetPrintersByPgroupID(pgid)
                                .Select(p => p.PrinterID).ToList();

            if (lstprtidin != null && lstprtidin.Count > 0)
            {
                //移除键表的加入数据库无主键表
                foreach (int pid in lstprtidin)
                {
                    // Ids already in the group are dropped from the list to bind; with the unbind
                    // done first this list is normally empty, so every selected id is bound.
                    if (lstidsel.Contains(pid))
                    {
                        lstidsel.Remove(pid);
                    }
                    else
                    {
                        lstidInDb.Add(pid);
                    }
                }
            }
            //加入组信息到选中的打印机
            PrintersBLL.UpdatePrintersPgroupid(lstidsel, pgid, true);

        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/PrinterGroup/PrinterGroupList.aspx");
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the ddlServers control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void ddlServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Get server.
            string svname = ddlServers.SelectedValue;
            //Fetch (database) printers information and bind to servers
            if (svname == Resources.Common.Choose)
            {
                lstPrinters.Items.Clear();
            }
            else
            {
                //按服务器绑定打印机
                InitAllPrintersIndb(svname);
            }

            // ViewState holds the group as loaded, not as edited, so switching back to its
            // original server restores the printers saved in the database.
            PrinterGroupsEntity prtgrpy = (PrinterGroupsEntity)ViewState["PrinterGroup"];

            if (svname == prtgrpy.ServerName)
            {
                //恢复原来绑定的打印状态
                InitAllSelectedPrintersinfo(prtgrpy.PrinterGroupID);
            }
            else
            {
                //原绑定的打印机状态为不存在
                lstPrintersSelected.Items.Clear();
            }
        }
    }
}
