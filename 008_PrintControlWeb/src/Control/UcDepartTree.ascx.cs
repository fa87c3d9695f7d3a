/*
 * Dropdown-style tree picker. Each node's text is replaced with a div whose client-side click
 * script copies the node's text and value into the text box and hidden field, then closes the
 * panel. Page_Load reads those posted fields back into Text and Value. AddGroupTreeNodes builds
 * the hierarchy recursively from a flat group list, using Uda01 as the parent group ID and Uda02
 * as the label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PrintControl.Entity;

namespace PrintControl.Web.Control
{
    public partial class UcDepartTree : System.Web.UI.UserControl
    {
        public string Text;
        public string Value;

        public HtmlGenericControl TreeviewShowDiv
        {
            get
            {
                return resizable;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Text and Value hold the posted selection only after Page_Load has run.
            Text = this.treetext.Text;
            Value = this.treeid.Value;
        }

        /// <summary>
        /// node.Text is replaced by the HTML wrapper, so callers should pass the plain label text.
        /// </summary>
        public void AddChildNode(ref TreeNode Pnode, ref TreeNode node)
        {
            node.Text = BuildNodeHtml(node.Text, node.Value);
            // SelectAction None stops a server postback on click; selection is handled entirely by
            // the client script.
            node.SelectAction = TreeNodeSelectAction.None;
            Pnode.ChildNodes.Add(node);
        }

        public void AddTreeNode(ref TreeNode node) {
            node.Text = BuildNodeHtml(node.Text, node.Value);
            node.SelectAction = TreeNodeSelectAction.None;
            this.TreeView1.Nodes.Add(node);
        }

        private string BuildNodeHtml(string text, string value)
        {
            // The text sits inside a JavaScript string literal inside an HTML attribute, so it is
            // JavaScript-encoded first and attribute-encoded second. The visible copy is only
            // HTML-encoded.
            string jsText = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(text));
            string jsValue = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(value));
            return "<div onmouseover='setoverstyle(this)' onmouseout='setoutstyle(this)' onclick=\"javascript:setallstyle(this,'" + this.resizable.ClientID + "');jssetvalue('" + jsText + "','" + jsValue + "','" + this.treetext.ClientID + "','" + this.treeid.ClientID + "','" + this.resizable.ClientID + "');return false;\">" + HttpUtility.HtmlEncode(text) + "</div>";
        }

        public void ChearNode()
        {
            this.TreeView1.Nodes.Clear();
        }

        public void setvalue(string text, string id)
        {
            this.treetext.Text = text;
            this.treeid.Value = id;
        }

        /// <summary>
        /// 动态添加treeview节点
        /// </summary>
        /// <param name="groups"></param>
        /// <param name="node"></param>
        /// <param name="pid"></param>
        public void AddGroupTreeNodes(List<GroupsEntity> groups, TreeNode node, int pid)
        {
            // Groups with an empty Uda01 are never placed. A non-empty Uda01 must parse as an int,
            // or int.Parse throws.
            List<GroupsEntity> groupPrgs = groups.Where(p => !string.IsNullOrEmpty(p.Uda01)
                 && int.Parse(p.Uda01) == pid).ToList();
            TreeNode nd;
            foreach (GroupsEntity prg in groupPrgs)
            {
                nd = new TreeNode();
                nd.Value = prg.GroupID.ToString();
                nd.Text = prg.Uda02;
                nd.SelectAction = TreeNodeSelectAction.SelectExpand;
                nd.Expanded = false;
                // Children are attached to nd before nd is attached to its parent. For groups 1
                // (parent 0) and 2 (parent 1), node 1 gets child 2 first and is then added at the
                // top level.
                if (groups.Where(q => !string.IsNullOrEmpty(q.Uda01)
                    && int.Parse(q.Uda01) == prg.GroupID).ToList().Count > 0)
                {
                    AddGroupTreeNodes(groups, nd, prg.GroupID);
                }
                // At the top level (pid 0, node set) children are added without a check. Deeper
                // levels skip a child whose Value already exists under the parent, and node must
                // be non-null there.
                if (node != null && pid == 0)
                {
                    AddChildNode(ref node, ref nd);
                }
                else
                {
                    bool ishad = false;
                    foreach (TreeNode tn in node.ChildNodes)
                    {
                        if (tn.Value == nd.Value)
                        {
                            ishad = true;
                            break;
                        }
                    }
                    if (!ishad)
                        AddChildNode(ref node, ref nd);
                    else
                        continue;
                }
            } 
        }
    }
}
