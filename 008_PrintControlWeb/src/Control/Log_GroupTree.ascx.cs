/*
 * Backs a user control that shows groups in a checkbox TreeView and, on each load, copies the
 * public Text and Value fields into a text box and a hidden field. Groups are linked through
 * Uda01, which holds the parent GroupID as text. Callers build the first levels from an in-memory
 * group list, giving each child a blank placeholder child so the tree shows it as expandable.
 * Expanding a node swaps that placeholder for children fetched from GroupsBLL by the node's
 * GroupID, and ticked nodes are read back through HasCheckedNodes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PrintControl.Entity;
using PrintControl.Business;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using System.Linq.Expressions;
namespace PrintControl.Web.Control
{
    public partial class DepartTreeWithCheckbox : System.Web.UI.UserControl
    {
        /// <summary>
        /// Read by Page_Load on every request and copied into treetext.
        /// </summary>
        public string Text;
        /// <summary>
        /// Copied into the hidden treeid field by Page_Load on every request, replacing anything
        /// setvalue wrote earlier.
        /// </summary>
        public string Value;
        public TreeView TreeviewLoaded
        {
            get
            {
                return TreeView1;
            }
        }

        public HtmlGenericControl TreeviewShowDiv
        {
            get
            {
                return resizable;
            }
        }


        /// <summary>
        /// Placeholder nodes made by GenerateGroupTreeNodes show a checkbox and copy their parent's
        /// state, so they can appear here too.
        /// </summary>
        public TreeNodeCollection HasCheckedNodes
        {
            get
            {
                return TreeView1.CheckedNodes;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.treetext.Text = this.Text;
            this.treeid.Value = this.Value;
        }

        public void AddGroupTreeNodes(List<GroupsEntity> groups, TreeNode node, int pid)
        {
            List<GroupsEntity> CurrentChildrenNodes = groups.Where(p => !string.IsNullOrEmpty(p.Uda01) && p.Uda01==pid.ToString()).ToList();

            // 加载当前级别组
            foreach (GroupsEntity currentGroup in CurrentChildrenNodes)
            {
                TreeNode newNode = new TreeNode();
                newNode.Value = currentGroup.GroupID.ToString();
                newNode.Text = currentGroup.Uda02;
                newNode.Checked = false;
                newNode.Expanded = false;

                TreeNode virtualNode = new TreeNode();
                virtualNode.Value = "virtual node";
                virtualNode.Text = "";
                virtualNode.ShowCheckBox = false;
                virtualNode.Expanded = false;
                newNode.ChildNodes.Add(virtualNode);

                if (node == null || pid == 0)
                {
                    //在根级别下加载当前级别Node
                    this.TreeView1.Nodes.Add(newNode);
                }
            }
        }


        /// <summary>
        /// Builds a forest while consuming groups: each call makes a root for pid, adds pid's
        /// direct children under it, removes the root, those children and their descendants from
        /// groups, then recurses on a remaining group. Example: A(1, Uda01 "0"), B(2, Uda01 "1"),
        /// C(3, Uda01 "2") with pid 1 gives root A with child B; A is removed, B and C are removed
        /// as subtree, the list is empty and recursion stops.
        /// </summary>
        public void GeneratePartGroupTreeRoleRights(List<GroupsEntity> groups, TreeNode node, int pid)
        {
            List<GroupsEntity> CurrentChildrenNodes = groups.Where(p => !string.IsNullOrEmpty(p.Uda01) && p.Uda01 == pid.ToString()).ToList();

            // pid has no children in the list, so it becomes a root without a placeholder.
            if (CurrentChildrenNodes == null || CurrentChildrenNodes.Count == 0)//已达到最末级
            {
                if (node == null || pid == 0)
                {
                    // If no group has GroupID pid, the node gets empty text and Remove finds
                    // nothing to delete.
                    GroupsEntity leftGroup = groups.Where(p => p.GroupID == pid).FirstOrDefault();
                    TreeNode newNode = new TreeNode();
                    newNode.Value = pid.ToString();
                    newNode.Text = leftGroup != null ? leftGroup.Uda02 : string.Empty;
                    newNode.Checked = false;
                    newNode.ShowCheckBox = true;
                    newNode.Expanded = false;
                    this.TreeView1.Nodes.Add(newNode);
                    groups.Remove(leftGroup);

                    if (groups.Count > 0)
                    {
                        // The next root is the first group in list order; the branch below picks
                        // the lowest GroupID instead.
                        GeneratePartGroupTreeRoleRights(groups, null, groups.FirstOrDefault().GroupID);
                    }
                }
            }
            else
            {
                if (node == null || pid == 0)
                {
                    GroupsEntity leftGroup = groups.Where(p => p.GroupID == pid).FirstOrDefault();
                    node = new TreeNode();
                    node.Value = pid.ToString();
                    node.Text = leftGroup != null ? leftGroup.Uda02 : string.Empty;
                    node.Checked = false;
                    node.ShowCheckBox = true;
                    node.Expanded = false;

                    groups.Remove(leftGroup);
                    this.TreeView1.Nodes.Add(node);
                }

                // 加载当前级别组
                foreach (GroupsEntity currentGroup in CurrentChildrenNodes)
                {

                    TreeNode newNode = new TreeNode();
                    newNode.Value = currentGroup.GroupID.ToString();
                    newNode.Text = currentGroup.Uda02;
                    newNode.Checked = false;

                    newNode.ShowCheckBox = true;
                    newNode.Expanded = false;
                    bool isExist = false;
                    foreach (TreeNode node1 in node.ChildNodes)
                    {
                        if (node1.Value == newNode.Value)
                        {
                            isExist = true;
                            break;
                        }

                    }

                    // A duplicate ends the whole call, not only this loop, so the descendant
                    // removal and recursion below are skipped.
                    if (isExist) //如果已经生成过，则此次不再生成.跳出当前foreach循环。
                    {
                        return;
                    }

                    node.ChildNodes.Add(newNode);

                    // A freshly created node has no children, so each child gets a placeholder
                    // marking it as expandable.
                    if (newNode.ChildNodes == null || newNode.ChildNodes.Count == 0)
                    {
                        TreeNode virtualNode = new TreeNode();
                        virtualNode.Value = "virtual node";
                        virtualNode.Text = "";
                        virtualNode.ShowCheckBox = false;
                        virtualNode.Expanded = false;
                        newNode.ChildNodes.Add(virtualNode);
                    }                   
                }

              
                // Drops each child and its descendants so they do not become separate roots later;
                // grandchildren load on expand instead.
                foreach (GroupsEntity currentGroup in CurrentChildrenNodes)
                {
                    DeleteAllSubgroupsByPgroups(currentGroup, ref groups);  

                }

                if (groups.Count > 0)
                {
                    GeneratePartGroupTreeRoleRights(groups, null, groups.OrderBy(p => p.GroupID).FirstOrDefault().GroupID);
                }
            }

        }


        /// <summary>
        /// Removes curGroup and, depth first, every group below it, matching Uda01 against the
        /// GroupID text.
        /// </summary>
        private void DeleteAllSubgroupsByPgroups(GroupsEntity curGroup, ref List<GroupsEntity> groups)
        {
            List<GroupsEntity> curGroups = groups.Where(p => !string.IsNullOrEmpty(p.Uda01) && p.Uda01 == curGroup.GroupID.ToString()).ToList();

            // Delete the  subgroups
            foreach (GroupsEntity currentGroup in curGroups)
            {
                DeleteAllSubgroupsByPgroups(currentGroup, ref groups);
            }

            groups.Remove(curGroup);
        }


        public void ClearNode()
        {
            TreeView1.Nodes.Clear();
        }

        /// <summary>
        /// Page_Load overwrites this with Value on the next load.
        /// </summary>
        public void setvalue(string idvalue)
        {
            this.treeid.Value = idvalue;
        }
        

        protected void TreeView1_TreeNodeExpanded(object sender, TreeNodeEventArgs e)
        {
            TreeNode curTreenode = e.Node;
            TodoExpandNodeItemsMethod(curTreenode);
        }

        /// <summary>
        /// Removes the placeholder if it is still the first child, then fetches children by the
        /// node's GroupID. A later expansion fetches the same children again, and
        /// GenerateGroupTreeNodes skips those already present.
        /// </summary>
        private void TodoExpandNodeItemsMethod(TreeNode curTreenode)
        {
            if (curTreenode.ChildNodes.Count > 0 && curTreenode.ChildNodes[0].Value == "virtual node")
            {
                curTreenode.ChildNodes.RemoveAt(0);
            }
            // The node's Value must be a numeric GroupID; Convert.ToInt32 throws FormatException
            // otherwise.
            List<MultiGroupsItemInfo> newGroups = GroupsBLL.GetExistChildGroupsWithParentGroupId(Convert.ToInt32(curTreenode.Value));
           
            
            GenerateGroupTreeNodes(newGroups,curTreenode, Convert.ToInt32(curTreenode.Value));
        }

        /// <summary>
        /// Adds each fetched group under node with a checkable placeholder, skipping any GroupID
        /// already among node's children; new nodes start expanded only when pid is 0.
        /// </summary>
        private void GenerateGroupTreeNodes(List<MultiGroupsItemInfo> groups, TreeNode node, int pid)
        {
            if (groups != null && groups.Count > 0)
            {
           
                // 加载当前级别组
                foreach (MultiGroupsItemInfo currentGroup in groups)
                {
                    TreeNode newNode = new TreeNode();
                    newNode.Value = currentGroup.GroupID.ToString();
                    newNode.Text = currentGroup.NickGroupName;
                    // Ticking a parent before expanding it carries the tick to the children loaded
                    // below it and to their placeholders.
                    newNode.Checked = node.Checked;
                    newNode.ShowCheckBox = true;
                    newNode.Expanded = (pid != 0) ? false : true;
                   

                    TreeNode virtualNode = new TreeNode();
                    virtualNode.Value = "virtual node";
                    virtualNode.Text = "";
                    virtualNode.Checked = newNode.Checked;
                    virtualNode.ShowCheckBox = true;
                    virtualNode.Expanded = false;
                    newNode.ChildNodes.Add(virtualNode);

                    bool isExist = false;
                    foreach (TreeNode node1 in node.ChildNodes)
                    {
                        if (node1.Value == newNode.Value)
                        {
                            isExist = true;
                            break;
                        }

                    }

                    if (isExist) //如果已经生成过，则此次不再生成，继续下一个。
                    {
                        continue;
                    }

                    node.ChildNodes.Add(newNode);
                }
            }
        }
    }
}
