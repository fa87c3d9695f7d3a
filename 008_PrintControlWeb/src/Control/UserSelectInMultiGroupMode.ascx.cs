/*
 * Shows groups as a tree and the users of the picked group, and keeps a second list of chosen
 * users. Each group's Uda01 holds its parent group id as text, and "0" marks a top-level group. On
 * first load the tree is built once. If groups exist and the multiple-group option is on, the user
 * list is filled from the first top-level node. Picking a node reloads the user list, the add and
 * remove buttons edit the chosen list, and SelectUserIds reads or refills that list by user id.
 */
using PrintControl.Business;
using PrintControl.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PrintControl.Web.Control
{
    public partial class UserSelectInMultiGroupMode : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                var groups = GroupsBLL.GetGroups();
                AddGroupTreeNodes(groups, null, 0);

                if (groups.Count > 0 && OptionBLL.EnableMultipleGroup())
                {
                    InitUsers(int.Parse(tviewGroup.Nodes[0].Value));
                }

                tviewGroup.Attributes.Add("onclick ", "GetNode(event)");
            }
        }

        /// <summary>
        /// Adds to the tree each group whose Uda01 equals pid. A child is built onto its node
        /// before the node is attached. Example: group 1 (Uda01 "0") and group 2 (Uda01 "1"). The
        /// call with pid 0 puts 1 at the root, then recurses with pid 1 to hang 2 under it.
        /// </summary>
        public void AddGroupTreeNodes(List<GroupsEntity> groups, TreeNode node, int pid)
        {

            List<GroupsEntity> filterGroups = groups.Where(p => p.Uda01 == pid.ToString()).ToList();

            foreach (GroupsEntity group in filterGroups)
            {
                TreeNode tn = new TreeNode();

                tn.Value = group.GroupID.ToString();
                tn.Text = group.Uda02;

                tn.Expanded = false;

                tn.SelectAction = TreeNodeSelectAction.Select;

                // Recurses only when some group names this one as its parent, so leaf nodes get no
                // child pass.
                if (groups.Where(q => q.Uda01 == group.GroupID.ToString()).ToList().Count > 0)
                {
                    this.AddGroupTreeNodes(groups, tn, group.GroupID);
                }

                // A pid of 0 sends the node to the tree root even if a parent node was passed.
                if (node == null || pid == 0)
                {
                    tviewGroup.Nodes.Add(tn);
                }
                else
                {
                    node.ChildNodes.Add(tn);
                }
            }
        }

        private void InitUsers(int groupID)
        {
            List<UsersEntity> users = UsersBLL.GetUsersByGroupID(groupID);
            foreach (UsersEntity user in users)
            {
                // The shown text becomes "name (full name)" when a full name exists, e.g. "user1
                // (Test User)". Otherwise it is just the user name. This changes the fetched
                // entities only for binding.
                user.UserName = string.IsNullOrEmpty(user.UserFullName) ? user.UserName : user.UserName + " (" + user.UserFullName + ")";
            }

            lstUser.DataValueField = "UserID";
            lstUser.DataTextField = "UserName";
            lstUser.DataSource = users;
            lstUser.DataBind();
        }

        protected void tviewGroup_SelectedNodeChanged(object sender, EventArgs e)
        {
            var selectNode = (sender as TreeView).SelectedNode;

            // A node with no value carries no group id, so the user list is left as it is.
            if (string.IsNullOrEmpty(selectNode.Value))
            {
                return;
            }

            InitUsers(int.Parse(selectNode.Value));

            selectNode.Select();
        }

        /// <summary>
        /// Walks backwards and inserts each match at index 0, which keeps the source order. With B
        /// and D selected, D goes in first and then B goes in front of it. Items already in the
        /// chosen list, matched by value, are skipped.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            for (var i = lstUser.Items.Count - 1; i >= 0; i--)
            {
                if (lstUser.Items[i].Selected)
                {
                    if (lstUserSelect.Items.FindByValue(lstUser.Items[i].Value) == null)
                    {
                        lstUserSelect.Items.Insert(0, new ListItem(lstUser.Items[i].Text, lstUser.Items[i].Value));
                    }
                }
            }
        }

        protected void btnRemove_Click(object sender, EventArgs e)
        {
            // Removes from the end so RemoveAt does not shift items that have not been checked
            // yet.
            for (var i = lstUserSelect.Items.Count - 1; i >= 0; i--)
            {
                if (lstUserSelect.Items[i].Selected)
                {
                    lstUserSelect.Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Item values are the UserID fields bound by the setter or copied by btnAdd_Click, so each
        /// one parses as an int. The setter looks up each id and replaces the whole chosen list,
        /// using the same "name (full name)" text as InitUsers.
        /// </summary>
        public List<int> SelectUserIds
        {
            get
            {
                var ids = new List<int>();

                foreach (ListItem li in lstUserSelect.Items)
                {
                    ids.Add(int.Parse(li.Value));
                }
                return ids;
            }
            set
            {
                var users = new List<UsersEntity>();
                value.ForEach(q => { users.Add(UsersBLL.GetUserByID(q)); });

                foreach (var user in users)
                {
                    user.UserName = string.IsNullOrEmpty(user.UserFullName) ? user.UserName : user.UserName + " (" + user.UserFullName + ")";
                }

                lstUserSelect.DataValueField = "UserID";
                lstUserSelect.DataTextField = "UserName";
                lstUserSelect.DataSource = users;
                lstUserSelect.DataBind();
            }
        }

    }
}
