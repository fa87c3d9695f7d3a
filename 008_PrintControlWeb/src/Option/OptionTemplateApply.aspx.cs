/*
 * Assigns a template configuration to users, groups, servers or printers, chosen by the config's
 * ConfigType "U", "G", "S" or "P". The first request loads the config named by the configID query
 * value and keeps its ID in ViewState. It fills lstApplyList with the entities already using the
 * config. It also fills the picker lists, or in multiple-group mode a group tree. Add, Remove,
 * tree checks and list selections only move items between the pickers and lstApplyList on the
 * page. Nothing is stored until Save, which rewrites each entity's ConfigID to match lstApplyList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Business;
using PrintControl.Web.Common;
using PrintControl.Entity;

namespace PrintControl.Web.Option
{
    public partial class OptionTemplateApply : BasePage
    {
        /// <summary>
        /// PreInit is the only stage where MasterPageFile may be set.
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
            if (!IsPostBack)
            {
                // The config is loaded only on the first request; on postbacks the lists keep
                // their items through view state. int.Parse throws on a value that is not a whole
                // number.
                string configID = Request.QueryString["configID"];
                if (!string.IsNullOrEmpty(configID))
                {
                    InitSetting(int.Parse(configID));
                }
            }
        }

        private void InitSetting(int configID)
        {
            ConfigsEntity curConfig = ConfigsBLL.GetConfigByConfigID(configID);
            // Stored before the template check, so postback handlers can reload this config even
            // when it is not a template.
            ViewState["configID"] = configID;
            lblTempName.Text = curConfig.ConfigName;

            // A config whose IsTemplate is not "Y" shows only its name, and every list stays
            // empty.
            if (curConfig.IsTemplate != "Y") return;
            // For "S", lstApplyList gets the servers already on this config and lstSubSelect gets
            // all servers. lstMainSelect stays unbound, so btnRemove_Click puts removed servers
            // straight back into lstSubSelect.
            if (curConfig.ConfigType == "S")
            {
                List<ServersEntity> lstServers = ServersBLL.GetServersByConfigID(curConfig.ConfigID);
                lstApplyList.DataValueField = "ServerID";
                lstApplyList.DataTextField = "ServerName";
                lstApplyList.DataSource = lstServers;
                lstApplyList.DataBind();

                List<ServersEntity> servers = ServersBLL.GetServers();
                lstSubSelect.DataValueField = "ServerID";
                lstSubSelect.DataTextField = "ServerName";
                lstSubSelect.DataSource = servers;
                lstSubSelect.DataBind();
                // The early returns here and below leave the whole method. ConfigType matches only
                // one branch, so no other branch's work is skipped.
                if (servers.Count <= 0) return;
                lstSubSelect.SelectedIndex = 0;
            }

            // For "P", servers fill lstMainSelect and the printers of the first server fill
            // lstSubSelect. Picking another server in lstMainSelect_SelectedIndexChanged swaps the
            // printer list.
            if (curConfig.ConfigType == "P")
            {
                List<PrintersEntity> lstPrinters = PrintersBLL.GetPrintersByConfigID(curConfig.ConfigID);
                lstApplyList.DataValueField = "PrinterID";
                lstApplyList.DataTextField = "PrinterName";
                lstApplyList.DataSource = lstPrinters;
                lstApplyList.DataBind();

                List<ServersEntity> servers = ServersBLL.GetServers();
                lstMainSelect.DataValueField = "ServerID";
                lstMainSelect.DataTextField = "ServerName";
                lstMainSelect.DataSource = servers;
                lstMainSelect.DataBind();
                if (servers.Count <= 0) return;

                lstMainSelect.SelectedIndex = 0;
                List<PrintersEntity> printers = PrintersBLL.GetPrintersByServerID(int.Parse(lstMainSelect.SelectedValue));
                lstSubSelect.DataValueField = "PrinterID";
                lstSubSelect.DataTextField = "PrinterName";
                lstSubSelect.DataSource = printers;
                lstSubSelect.DataBind();
            }

            // For "G", lstMainSelect is hidden. In multiple-group mode a checkbox tree
            // (tviewGroup) replaces the sub list and the Add and Remove buttons, and client-side
            // CheckEvent handles its clicks. Otherwise groups are picked from lstSubSelect, as for
            // the other types.
            if (curConfig.ConfigType == "G")
            {
                lstMainSelect.Visible = false;
                if (OptionBLL.EnableMultipleGroup())
                {
                    lstSubSelect.Visible = false;
                    btnAdd.Enabled = false;
                    btnRemove.Enabled = false;
                    lstApplyList.Width = 400;
                    treeviewDiv.Visible = true;
                    tviewGroup.Attributes.Add("onclick", "CheckEvent(event)");
                }
                else
                {
                    lstSubSelect.Visible = true;
                    btnAdd.Enabled = true;
                    btnRemove.Enabled = true;
                    lstSubSelect.Width = 400;
                    lstApplyList.Width = 400;
                    treeviewDiv.Visible = false;
                }
                List<GroupsEntity> lstGrous = GroupsBLL.GetGroupsByConfigID(curConfig.ConfigID);
                lstApplyList.DataValueField = "GroupID";
                lstApplyList.DataTextField = "GroupName";
                lstApplyList.DataSource = lstGrous;
                lstApplyList.DataBind();

                // The title attribute shows the full group name as a tooltip. btnAdd_Click and
                // tviewGroup_TreeNodeCheckChanged set it again on items they add or move.
                foreach (System.Web.UI.WebControls.ListItem li in lstApplyList.Items)
                {
                    li.Attributes.Add("title", li.Text);
                }

                if (lstSubSelect.Visible)
                {
                    List<GroupsEntity> groups = GroupsBLL.GetGroups();
                    lstSubSelect.DataValueField = "GroupID";
                    lstSubSelect.DataTextField = "GroupName";
                    lstSubSelect.DataSource = groups;
                    lstSubSelect.DataBind();
                    if (groups.Count <= 0) return;
                    lstSubSelect.SelectedIndex = 0;
                }
                else
                {
                    List<GroupsEntity> groups = GroupsBLL.GetGroups();
                    // Must run after lstApplyList is bound, because AddGroupTreeNodes pre-checks
                    // the nodes whose group names are already in that list.
                    AddGroupTreeNodes(groups, null, 0);
                    if (tviewGroup.Nodes.Count == 0) return;
                }
            }

            // For "U", lstApplyList gets the users already on this config. Groups then fill either
            // lstMainSelect or the tviewGroupCollection tree. Either way, lstSubSelect starts with
            // the users of the first group.
            if (curConfig.ConfigType == "U")
            {
                List<UsersEntity> lstUsers = UsersBLL.GetUsersByConfigID(curConfig.ConfigID);
                lstApplyList.DataValueField = "UserID";
                lstApplyList.DataTextField = "UserName";
                lstApplyList.DataSource = lstUsers;
                lstApplyList.DataBind();

                if (OptionBLL.EnableMultipleGroup())
                {
                    lstMainSelect.Visible = false;
                    tviewGroupDiv.Visible = true;
                }
                else
                {
                    lstMainSelect.Visible = true;
                    tviewGroupDiv.Visible = false;
                }

                if (lstMainSelect.Visible)
                {
                    List<GroupsEntity> groups = GroupsBLL.GetGroups();
                    lstMainSelect.DataValueField = "GroupID";
                    lstMainSelect.DataTextField = "GroupName";
                    lstMainSelect.DataSource = groups;
                    lstMainSelect.DataBind();
                    if (groups.Count <= 0) return;
                    lstMainSelect.SelectedIndex = 0;
                    // Uses SelectedIndex 0, the first group.
                    InitUsers(int.Parse(lstMainSelect.SelectedValue));
                }
                else
                {
                    List<GroupsEntity> groups = GroupsBLL.GetGroups();
                    AddGroupCollectionTreeNodes(groups, null, 0);
                    if (tviewGroupCollection.Nodes.Count == 0) return;
                    // Nodes[0] is the first root group, so its users show before any node is
                    // picked.
                    InitUsers(int.Parse(tviewGroupCollection.Nodes[0].Value));
                    tviewGroupCollection.Attributes.Add("onclick ", "GetNode(event)");
                }
            }
        }

        /// <summary>
        /// Rebinds lstSubSelect with the users of one group. A user with a full name is shown as
        /// "name (full name)": UserName "abc" with UserFullName "A B" gives "abc (A B)". The item
        /// value stays the UserID, so Save is unaffected by the changed text. Binding raises
        /// lstSubSelect_DataBound, which drops users already in lstApplyList.
        /// </summary>
        private void InitUsers(int curGroupID)
        {
            List<UsersEntity> users = UsersBLL.GetUsersByGroupID(curGroupID);
            foreach (var v in users)
            {
                v.UserName = string.IsNullOrEmpty(v.UserFullName) ? v.UserName : (v.UserName + " (" + v.UserFullName + ")");
            }
            lstSubSelect.DataValueField = "UserID";
            lstSubSelect.DataTextField = "UserName";
            lstSubSelect.DataSource = users;
            lstSubSelect.DataBind();
        }

        /// <summary>
        /// Builds tviewGroup recursively from a flat list. Each call takes the groups whose Uda01
        /// equals pid as text, starting from "0" for the roots, and recurses with each group's ID
        /// to find its children. The node text is Uda02, while NavigateUrl carries GroupName, which
        /// tviewGroup_TreeNodeCheckChanged uses as the list item text. A node starts checked when
        /// lstApplyList already has an item whose text is exactly that group name.
        /// </summary>
        public void AddGroupTreeNodes(List<GroupsEntity> groups, System.Web.UI.WebControls.TreeNode node, int pid)
        {
            List<GroupsEntity> result = groups.Where(p => p.Uda01 == pid.ToString()).ToList();
            foreach (GroupsEntity g in result)
            {
                System.Web.UI.WebControls.TreeNode nodeN = new System.Web.UI.WebControls.TreeNode();
                nodeN.Value = g.GroupID.ToString();
                nodeN.Text = g.Uda02;
                nodeN.NavigateUrl = g.GroupName;
                if (lstApplyList.Items.Count > 0)
                {
                    foreach (System.Web.UI.WebControls.ListItem li in lstApplyList.Items)
                    {
                        if (li.Text.Equals(g.GroupName))
                        {
                            nodeN.Checked = true;
                            break;
                        }
                    }
                }

                nodeN.Expanded = false;
                // With SelectAction None, clicking a node's text raises no selection event; only
                // the checkbox matters.
                nodeN.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.None;
                // Children are attached to nodeN before nodeN itself is placed under its parent or
                // among the roots.
                AddGroupTreeNodes(groups, nodeN, g.GroupID);
                // Nodes from the top call (pid 0) become roots; deeper nodes go under the node
                // passed down.
                if (node == null || pid == 0)
                {
                    tviewGroup.Nodes.Add(nodeN);
                }
                else
                {
                    node.ChildNodes.Add(nodeN);
                }
            }
        }

        /// <summary>
        /// Same recursion as AddGroupTreeNodes but for tviewGroupCollection, with no pre-checking
        /// and no NavigateUrl. Its Select action makes picking a node raise
        /// tviewGroupCollection_SelectedNodeChanged.
        /// </summary>
        public void AddGroupCollectionTreeNodes(List<GroupsEntity> groups, System.Web.UI.WebControls.TreeNode node, int pid)
        {
            List<GroupsEntity> result = groups.Where(p => p.Uda01 == pid.ToString()).ToList();
            foreach (GroupsEntity g in result)
            {
                System.Web.UI.WebControls.TreeNode nodeN = new System.Web.UI.WebControls.TreeNode();
                nodeN.Value = g.GroupID.ToString();
                nodeN.Text = g.Uda02;

                nodeN.Expanded = false;
                nodeN.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Select;
                AddGroupCollectionTreeNodes(groups, nodeN, g.GroupID);
                if (node == null || pid == 0)
                {
                    tviewGroupCollection.Nodes.Add(nodeN);
                }
                else
                {
                    node.ChildNodes.Add(nodeN);
                }
            }
        }

        /// <summary>
        /// The config is reloaded from the ID kept in ViewState to tell whether lstMainSelect holds
        /// groups ("U") or servers ("P"). An empty selection changes nothing.
        /// </summary>
        protected void lstMainSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigsEntity curConfig = ConfigsBLL.GetConfigByConfigID(Convert.ToInt32(ViewState["configID"]));
            if (lstMainSelect.SelectedValue == string.Empty) return;

            if (curConfig.ConfigType == "U")
            {
                InitUsers(int.Parse(lstMainSelect.SelectedValue));
            }

            if (curConfig.ConfigType == "P")
            {
                List<PrintersEntity> printers = PrintersBLL.GetPrintersByServerID(int.Parse(lstMainSelect.SelectedValue));
                lstSubSelect.DataValueField = "PrinterID";
                lstSubSelect.DataTextField = "PrinterName";
                lstSubSelect.DataSource = printers;
                lstSubSelect.DataBind();
            }
        }

        /// <summary>
        /// Moves selected picker entries to the top of lstApplyList. Walking backwards keeps
        /// RemoveAt from shifting the indexes still to visit. Inserting each at 0 keeps the
        /// original order: items at indexes 1 and 3 are inserted as 3, then 1, and end up as 1, 3.
        /// In tree mode lstSubSelect is hidden and nothing happens.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            if (lstSubSelect.Visible)
            {
                for (int i = lstSubSelect.Items.Count - 1; i >= 0; i--)
                {
                    if (lstSubSelect.Items[i].Selected)
                    {
                        lstApplyList.Items.Insert(0, new System.Web.UI.WebControls.ListItem(lstSubSelect.Items[i].Text, lstSubSelect.Items[i].Value));
                        lstSubSelect.Items.RemoveAt(i);
                    }
                }

                // This reads configID from the query string, which stays on the URL across
                // postbacks, and then restores the group-name tooltips.
                string configID = Request.QueryString["configID"];
                if (!string.IsNullOrEmpty(configID))
                {
                    var config = ConfigsBLL.GetConfigByConfigID(int.Parse(configID));
                    if (config.ConfigType == "G")
                    {
                        foreach (System.Web.UI.WebControls.ListItem li in lstApplyList.Items)
                        {
                            li.Attributes.Add("title", li.Text);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected items from lstApplyList. When lstMainSelect has no items, as with
        /// servers, groups or tree-picked users, each removed item is appended straight to
        /// lstSubSelect. Otherwise lstSubSelect is rebound below for the current main selection,
        /// and lstSubSelect_DataBound lets the removed item reappear there.
        /// </summary>
        protected void btnRemove_Click(object sender, EventArgs e)
        {
            for (int i = lstApplyList.Items.Count - 1; i >= 0; i--)
            {
                if (lstApplyList.Items[i].Selected)
                {
                    if (lstMainSelect.Items.Count <= 0)
                    {
                        lstSubSelect.Items.Add(new System.Web.UI.WebControls.ListItem(lstApplyList.Items[i].Text, lstApplyList.Items[i].Value));
                    }
                    lstApplyList.Items.RemoveAt(i);
                }
            }

            // With nothing selected in lstMainSelect, the method stops after the move.
            if (lstMainSelect.SelectedValue == string.Empty) return;
            ConfigsEntity curConfig = ConfigsBLL.GetConfigByConfigID(Convert.ToInt32(ViewState["configID"]));

            if (curConfig.ConfigType == "U")
            {
                InitUsers(int.Parse(lstMainSelect.SelectedValue));
            }

            if (curConfig.ConfigType == "P")
            {
                List<PrintersEntity> printers = PrintersBLL.GetPrintersByServerID(int.Parse(lstMainSelect.SelectedValue));
                lstSubSelect.DataValueField = "PrinterID";
                lstSubSelect.DataTextField = "PrinterName";
                lstSubSelect.DataSource = printers;
                lstSubSelect.DataBind();
            }
        }

        /// <summary>
        /// Saving runs in two passes. First, every entity linked to this config but no longer in
        /// lstApplyList gets ConfigID 0. Then each listed entity not yet linked is pointed at this
        /// config. If that entity's previous config has IsTemplate "N", the old config is deleted
        /// along with its user, printer, time, file, fee, quota and function records. The page
        /// stays open and shows a success alert.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            int configID = Convert.ToInt32(ViewState["configID"]);
            ConfigsEntity curConfig = ConfigsBLL.GetConfigByConfigID(configID);

            if (curConfig.ConfigType == "U")
            {
                foreach (UsersEntity oldUser in UsersBLL.GetUsersByConfigID(configID))
                {
                    if (lstApplyList.Items.FindByValue(oldUser.UserID.ToString()) == null)
                    {
                        oldUser.ConfigID = 0;
                        UsersBLL.UpdateUser(oldUser);
                    }
                }
            }
            else if (curConfig.ConfigType == "G")
            {
                foreach (GroupsEntity oldGroup in GroupsBLL.GetGroupsByConfigID(configID))
                {
                    if (lstApplyList.Items.FindByValue(oldGroup.GroupID.ToString()) == null)
                    {
                        oldGroup.ConfigID = 0;
                        GroupsBLL.UpdateGroup(oldGroup);
                    }
                }
            }
            else if (curConfig.ConfigType == "S")
            {
                foreach (ServersEntity oldServer in ServersBLL.GetServersByConfigID(configID))
                {
                    if (lstApplyList.Items.FindByValue(oldServer.ServerID.ToString()) == null)
                    {
                        oldServer.ConfigID = 0;
                        ServersBLL.UpdateServer(oldServer);
                    }
                }
            }
            else if (curConfig.ConfigType == "P")
            {
                foreach (PrintersEntity oldPrinter in PrintersBLL.GetPrintersByConfigID(configID))
                {
                    if (lstApplyList.Items.FindByValue(oldPrinter.PrinterID.ToString()) == null)
                    {
                        oldPrinter.ConfigID = 0;
                        PrintersBLL.UpdatePrinter(oldPrinter, null, null);
                    }
                }
            }

            foreach (System.Web.UI.WebControls.ListItem li in lstApplyList.Items)
            {
                // Reset for each item, so any deletion below concerns only the current entity's
                // previous config.
                int deleteConfigID = 0;
                if (curConfig.ConfigType == "U")
                {
                    UsersEntity user = UsersBLL.GetUserByID(int.Parse(li.Value));
                    // Entities already on this config are skipped, so saving again without changes
                    // writes nothing in this pass.
                    if (user.ConfigID != configID)
                    {
                        if (user.ConfigID != 0)
                        {
                            ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(user.ConfigID);
                            // A previous config that is a template, or that is not found, is kept;
                            // only a non-template one is deleted.
                            if ((config != null) && (config.IsTemplate == "N"))
                            {
                                deleteConfigID = user.ConfigID;
                            }
                        }
                        user.ConfigID = curConfig.ConfigID;
                        UsersBLL.UpdateUser(user);
                    }
                }

                else if (curConfig.ConfigType == "G")
                {
                    GroupsEntity group = GroupsBLL.GetGroupByID(int.Parse(li.Value));
                    if (group.ConfigID != configID)
                    {
                        if (group.ConfigID != 0)
                        {
                            ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(group.ConfigID);
                            if ((config != null) && (config.IsTemplate == "N"))
                            {
                                deleteConfigID = group.ConfigID;
                            }
                        }
                        group.ConfigID = curConfig.ConfigID;
                        GroupsBLL.UpdateGroup(group);
                    }
                }

                else if (curConfig.ConfigType == "S")
                {
                    ServersEntity server = ServersBLL.GetServerByServerID(int.Parse(li.Value));
                    if (server.ConfigID != configID)
                    {
                        if (server.ConfigID != 0)
                        {
                            ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(server.ConfigID);
                            if ((config != null) && (config.IsTemplate == "N"))
                            {
                                deleteConfigID = server.ConfigID;
                            }
                        }
                        server.ConfigID = curConfig.ConfigID;
                        ServersBLL.UpdateServer(server);
                    }
                }

                else if (curConfig.ConfigType == "P")
                {
                    PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(int.Parse(li.Value));
                    if (printer.ConfigID != configID)
                    {
                        if (printer.ConfigID != 0)
                        {
                            ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(printer.ConfigID);
                            if ((config != null) && (config.IsTemplate == "N"))
                            {
                                deleteConfigID = printer.ConfigID;
                            }
                        }
                        printer.ConfigID = curConfig.ConfigID;
                        XpsBannerConfigEntity banner = null;
                        XpsWaterMarkConfigEntity waterMark = null;
                        // Both extra arguments are null, as in the unlinking pass above.
                        PrintersBLL.UpdatePrinter(printer, banner, waterMark);
                    }
                }

                if (deleteConfigID != 0)
                {
                    ConfigsBLL.DeleteConfigByID(deleteConfigID);
                    ConfigsBLL.DeleteConfigUserByID(deleteConfigID);
                    ConfigsBLL.DeleteConfigUserItemsByID(deleteConfigID);

                    ConfigsBLL.DeleteConfigPrinterByConfigID(deleteConfigID);
                    ConfigsBLL.DeleteConfigPrinterItemsByConfigID(deleteConfigID);

                    ConfigsBLL.DeleteConfigTimeByConfigID(deleteConfigID);
                    ConfigsBLL.DeleteConfigTimeItemsByConfigID(deleteConfigID);

                    ConfigsBLL.DeleteConfigFileByConfigID(deleteConfigID);
                    ConfigsBLL.DeleteConfigFileItemsByConfigID(deleteConfigID);

                    ConfigsBLL.DeleteConfigFeeByConfigID(deleteConfigID);
                    ConfigsBLL.DeleteConfigFeeItemsByConfigID(deleteConfigID);

                    ConfigsBLL.DeleteConfigQuotaByConfigID(deleteConfigID);

                    ConfigsBLL.DeleteConfigFunctionByCongfigID(deleteConfigID);
                }
            }
            // Shown through ScriptManager so the alert also runs after a partial postback.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionTemplateList.aspx");
        }

        /// <summary>
        /// Runs after every DataBind of lstSubSelect. It drops entries whose value is already in
        /// lstApplyList, walking backwards so removals skip nothing. It then selects the first
        /// remaining entry, if any.
        /// </summary>
        protected void lstSubSelect_DataBound(object sender, EventArgs e)
        {
            for (int i = lstSubSelect.Items.Count - 1; i >= 0; i--)
            {
                if (lstApplyList.Items.FindByValue(lstSubSelect.Items[i].Value) != null)
                {
                    lstSubSelect.Items.RemoveAt(i);
                }
            }
            if (lstSubSelect.Items.Count > 0)
            {
                lstSubSelect.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// In multiple-group mode, checking a group node inserts an item at the top of
        /// lstApplyList, with the group name from NavigateUrl as text and the GroupID as value.
        /// Unchecking removes the item equal to a newly built one. ListItem equality compares both
        /// text and value, so this finds the entry bound for the same group.
        /// </summary>
        protected void tviewGroup_TreeNodeCheckChanged(object sender, System.Web.UI.WebControls.TreeNodeEventArgs e)
        {
            System.Web.UI.WebControls.TreeNode thisNode = e.Node;
            if (thisNode != null && thisNode.Checked)
            {
                System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem(thisNode.NavigateUrl, thisNode.Value);
                item.Attributes.Add("title", item.Text);
                lstApplyList.Items.Insert(0, item);
            }
            else if (thisNode != null && !thisNode.Checked)
            {
                System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem(thisNode.NavigateUrl, thisNode.Value);
                lstApplyList.Items.Remove(item);
            }

            //保存树滚动条位置
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "SetScrollTop(1,'ctl00_ContentPlaceHolder_treeviewDiv','ctl00_ContentPlaceHolder_PanelScroll');", true);
        }

        /// <summary>
        /// Rebinds the user list for the chosen group. The node's Value holds the GroupID set in
        /// AddGroupCollectionTreeNodes.
        /// </summary>
        protected void tviewGroupCollection_SelectedNodeChanged(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.TreeNode curNode = (sender as System.Web.UI.WebControls.TreeView).SelectedNode;
            if (string.IsNullOrEmpty(curNode.Value)) return;
            InitUsers(int.Parse(curNode.Value));
            curNode.Select();
        }
    }
}
