/*
 * Renders a group picker tree whose nodes are clickable divs. Clicking one runs client script that
 * copies the node's name and id into treetext and treeid, and Page_Load copies those into the
 * public Text and Value fields. A caller can build the tree in one pass with AddGroupTreeNodes. It
 * can also load it lazily: a "virtual node" placeholder child gives a node an expand icon, and
 * expanding that node swaps the placeholder for children fetched by parent id. Lazy loading only
 * happens when the multiple-group option is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common.DataStructure;

namespace PrintControl.Web.Control
{
    public partial class DepartTree : System.Web.UI.UserControl
    {
        /// <summary>
        /// Exposes the container div so the host page can show or hide the tree.
        /// </summary>
        public System.Web.UI.HtmlControls.HtmlGenericControl TreeviewShowDiv
        {
            get
            {
                return this.resizable;
            }
        }
        /// <summary>
        /// Text and Value are only copied in Page_Load. A later call to setvalue changes the
        /// controls but not these fields.
        /// </summary>
        public string Text;
        public string Value;
        protected void Page_Load(object sender, EventArgs e)
        {
            Text = treetext.Text;
            Value = treeid.Value;
        }
        /// <summary>
        /// Replaces node.Text with markup. Text and value are JavaScript-string-encoded and then
        /// attribute-encoded, because they sit inside single-quoted script arguments within a
        /// double-quoted onclick. The visible text is HTML-encoded. SelectAction None stops the
        /// server-side select postback, so the client script alone handles the click.
        /// </summary>
        public void AddChildNode(ref System.Web.UI.WebControls.TreeNode Pnode, ref System.Web.UI.WebControls.TreeNode node)
        {
            node.Text = "<div onmouseover='setoverstyle(this)' onmouseout='setoutstyle(this)' onclick=\"javascript:setallstyle(this,'" + resizable.ClientID +
                "');jssetvalue('" + EncodeScriptArgument(node.Text) + "','" + EncodeScriptArgument(node.Value) + "','" + treetext.ClientID + "','" + treeid.ClientID + "','" +
                resizable.ClientID + "');return false;\">" + HttpUtility.HtmlEncode(node.Text) + "</div>";
            node.SelectAction = TreeNodeSelectAction.None;
            Pnode.ChildNodes.Add(node);
        }
        /// <summary>
        /// Same wrapping as AddChildNode, but the node goes in as a root of TreeView1.
        /// </summary>
        public void AddTreeNode(ref System.Web.UI.WebControls.TreeNode node)
        {
            node.Text = "<div onmouseover='setoverstyle(this)' onmouseout='setoutstyle(this)' onclick=\"javascript:setallstyle(this,'" + resizable.ClientID +
                "');jssetvalue('" + EncodeScriptArgument(node.Text) + "','" + EncodeScriptArgument(node.Value) + "','" + treetext.ClientID + "','" + treeid.ClientID + "','" +
                resizable.ClientID + "');return false;\">" + HttpUtility.HtmlEncode(node.Text) + "</div>";
            node.SelectAction = TreeNodeSelectAction.None;
            TreeView1.Nodes.Add(node);
        }
        private static string EncodeScriptArgument(string value)
        {
            return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(value ?? string.Empty));
        }
        /// <summary>
        /// Clears root nodes only. Text, Value and the two input controls keep their values.
        /// </summary>
        public void ChearNode()
        {
            TreeView1.Nodes.Clear();
        }
        public void setvalue(string text, string id)
        {
            treetext.Text = text;
            treeid.Value = id;
        }

        /// <summary>
        /// With multiple groups off, expanding a node loads nothing, so the tree shows only what
        /// was built beforehand.
        /// </summary>
        protected void TreeView1_TreeNodeExpanded(object sender, TreeNodeEventArgs e)
        {
            if (!OptionBLL.EnableMultipleGroup())
            {
                return;
            }
            TreeNode curTreenode = e.Node;
            TodoExpandNodeItemsMethod(curTreenode);
        }
        /// <summary>
        /// A node with an empty value is skipped. Any other value must be numeric, because
        /// Convert.ToInt32 parses it as the parent group id.
        /// </summary>
        private void TodoExpandNodeItemsMethod(TreeNode curTreenode)
        {
            if (string.IsNullOrEmpty(curTreenode.Value)
                )
            {
                return;
            }
            // Only a placeholder sitting at index 0 is removed. This happens before loading so it
            // does not appear next to the real children.
            if (curTreenode.ChildNodes.Count > 0 && curTreenode.ChildNodes[0].Value == "virtual node")
            {
                curTreenode.ChildNodes.RemoveAt(0);
            }
            //nodes == childnodes of this node.
            List<MultiGroupsItemInfo> groups = GroupsBLL.GetExistChildGroupsWithParentGroupId(Convert.ToInt32(curTreenode.Value));
            GenerateGroupTreeNodes(groups, curTreenode, Convert.ToInt32(curTreenode.Value));
        }
        /// <summary>
        /// Each new group node gets its own placeholder, so it can be expanded later. Duplicates
        /// are matched on Value. When a group id is already present under node, the method returns,
        /// so groups after it in the list are not added. For example, re-expanding a node whose
        /// first child already exists adds nothing.
        /// </summary>
        private void GenerateGroupTreeNodes(List<MultiGroupsItemInfo> groups, TreeNode node, int pid)
        {
            if (groups != null && groups.Count > 0)
            {
                {
                    foreach (MultiGroupsItemInfo gp in groups)
                    {

                        var newNode = new TreeNode();
                        newNode.SelectAction = TreeNodeSelectAction.SelectExpand;
                        newNode.Expanded = false;
                        newNode.Value = gp.GroupID.ToString();
                        newNode.Text = gp.NickGroupName;


                        TreeNode fake = new TreeNode();
                        fake.SelectAction = TreeNodeSelectAction.SelectExpand;
                        fake.Expanded = false;
                        fake.Value = "virtual node";
                        fake.Text = "";
                        AddChildNode(ref newNode, ref fake);

                        bool isExisted = false;
                        foreach (var existnode in node.ChildNodes)
                        {
                            if (((TreeNode)existnode).Value == newNode.Value)
                            {
                                isExisted = true;
                                break;
                            }
                        }
                        if (isExisted == true)
                        {
                            return;
                        }
                        AddChildNode(ref node, ref newNode);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a subtree from a flat list by selecting the groups whose ParentGroupID equals
        /// pid. Recursion fills each new node's descendants before that node is attached. For
        /// example, with groups 1(parent 0), 2(parent 1) and 3(parent 2), starting at pid 0 gives
        /// node 1, holding node 2, holding node 3.
        /// </summary>
        public void AddGroupTreeNodes(List<MultiGroupsItemInfo> groups, TreeNode node, int pid)
        {

            var curparentnodes = groups.Where(p => p.ParentGroupID == pid).ToList();
            foreach (MultiGroupsItemInfo gp in curparentnodes)
            {

                var newNode = new TreeNode();
                newNode.SelectAction = TreeNodeSelectAction.SelectExpand;
                newNode.Expanded = false;
                newNode.Value = gp.GroupID.ToString();
                newNode.Text = gp.NickGroupName;
                if (groups.Where(q => q.ParentGroupID == gp.GroupID).ToList().Count > 0)
                {
                    AddGroupTreeNodes(groups, newNode, gp.GroupID);
                }
                // Top-level groups (pid 0) are attached without a duplicate check and without a
                // placeholder.
                if (node != null && pid == 0)
                {
                    AddChildNode(ref node, ref newNode);
                }
                else
                {
                    bool isExisted = false;
                    foreach (var existnode in node.ChildNodes)
                    {
                        if (((TreeNode)existnode).Value == newNode.Value)
                        {
                            isExisted = true;
                            break;
                        }
                    }
                    // A duplicate ends the whole call, not just this group, so later siblings are
                    // skipped.
                    if (isExisted == true)
                    {
                        return;
                    }
                    AddChildNode(ref node, ref newNode);
                    // A leaf at a deeper level gets a placeholder, so expanding it can later fetch
                    // children through TreeView1_TreeNodeExpanded. In the example above, node 3
                    // gets one and node 2 does not.
                    if (newNode.ChildNodes == null
                        || newNode.ChildNodes.Count == 0)
                    {
                        TreeNode fake = new TreeNode();
                        fake.SelectAction = TreeNodeSelectAction.SelectExpand;
                        fake.Expanded = false;
                        fake.Value = "virtual node";
                        fake.Text = "";
                        AddChildNode(ref newNode, ref fake);
                    }
                }

            }
        }
    }
}
