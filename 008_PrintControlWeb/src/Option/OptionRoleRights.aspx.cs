/*
 * Builds an editable list of rights items for the role named in the query string, and saves the
 * items that have a detail. Page_Load loads the group dictionary, the tree-ordered group list and
 * the role's stored rights. It caches each of these in ViewState on the first request.
 * InitRightsInfo then recreates every RightsItem in pnlRightsItem on every request: each server
 * followed by its printers, then the groups, then the single A, R and C items. A click on an item
 * runs rightsItem_CheckedChanged, which copies its detail to printers, parent groups or subgroups.
 * The expand image toggles subgroup visibility through Expand and Shrink, and btnSave_Click
 * collects the panel's current state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Entity;
using PrintControl.Business;
using PrintControl.Web.Common;
using PrintControl.Web.Control;

namespace PrintControl.Web.Option
{
    public partial class OptionRoleRights : BasePage
    {
        /// <summary>
        /// Evaluated once per page instance. It decides both the group layout that InitRightsInfo
        /// builds and whether rightsItem_CheckedChanged fills in parent groups.
        /// </summary>
        private bool EnableMultipleGroup = OptionBLL.EnableMultipleGroup();

        /// <summary>
        /// Maps a group name to that group's list of groups with all subgroups.
        /// rightsItem_CheckedChanged looks up the clicked group's name here to find every group it
        /// covers.
        /// </summary>
        private Dictionary<string, List<GroupsEntity>> g;
        /// <summary>
        /// Groups in tree order, then sorted by GroupName. Used to build the group items when
        /// multiple groups are enabled.
        /// </summary>
        private List<GroupsEntity> ges;
        /// <summary>
        /// Rights stored for the role when the page was first loaded. Used only to seed each item's
        /// initial detail.
        /// </summary>
        private List<RoleRightsEntity> roleRights;

        /// <summary>
        /// The master page is chosen here because MasterPageFile can only be set this early in the
        /// page lifecycle.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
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
            // roleID must be present and numeric, or int.Parse throws before anything is built.
            int roleID = int.Parse(Request.QueryString["roleID"]);

            //獲取要顯示的數據和授權數據
            if (ViewState["g"] == null)
            {
                // These are fetched only on the first request. Postbacks reuse the ViewState
                // copies, so changes in the data store during the page's lifetime are not read
                // again.
                g = GroupsBLL.GetGroupsWithAllSubGroups();
                ViewState["g"] = g;
            }
            else
            {
                g = (Dictionary<string, List<GroupsEntity>>)ViewState["g"];
            }

            if (ViewState["ges"] == null)
            {
                ges = new List<GroupsEntity>(GroupsBLL.GetGroupsSubGroupsOrderByTree(0).OrderBy(q => q.GroupName));
                ViewState["ges"] = ges;
            }
            else
            {
                ges = (List<GroupsEntity>)ViewState["ges"];
            }

            if (ViewState["roleRights"] == null)
            {
                roleRights = OptionBLL.GetRoleRightsByRoleID(roleID);
                ViewState["roleRights"] = roleRights;
            }
            else
            {
                roleRights = (List<RoleRightsEntity>)ViewState["roleRights"];
            }

            // Runs on every request, including postbacks. The items are dynamic controls, so they
            // must be recreated with the same IDs before their click events can reach the
            // handlers.
            InitRightsInfo(roleRights);
        }

        /// <summary>
        /// Runs after a server or group item's detail has changed and copies that detail to related
        /// items. Only server and group items have this handler attached.
        /// </summary>
        protected void rightsItem_CheckedChanged(Object sender, EventArgs e)
        {
            RightsItem t = (RightsItem)sender;
            //过滤功能权限的层级关系状态
            if (t.RightsType == "S")
            {
                //加载机组下的打印机信息,在UI上进行同步状态设置
                foreach (System.Web.UI.Control conItem in pnlRightsItem.Controls)
                {
                    RightsItem ri = conItem as RightsItem;
                    // A printer item belongs to the server whose ID is its RightsParentID, as set
                    // in InitRightsInfo.
                    if (ri != null && ri.RightsParentID == t.RightsID && ri.RightsType == "P")
                    {
                        ri.RightsDetail = t.RightsDetail;
                    }
                }
            }
            else if (t.RightsType == "G")
            {
                //获取当前用户组下全部的用户组
                List<GroupsEntity> groups = g[GroupsBLL.GetGroupByID(t.RightsID).GroupName];
                // The groups list comes from g, keyed by the clicked group's name, so that name
                // must be a key of g or the indexer throws. The IDs collected here define the
                // scope of the subgroup updates below.
                List<int> groupIDs = new List<int>();

                groups.ForEach(q => groupIDs.Add(q.GroupID));

                if (EnableMultipleGroup)
                {
                    if (t.RightsDetail == "E" || t.RightsDetail == "V")
                    {
                        //步骤1：获取当前用户组的所有父组
                        List<int> parents = new List<Int32>();
                        // Walks up the tree through Uda01, the parent ID, until it reaches 0.
                        // parents[0] is the immediate parent and the last entry is the topmost
                        // ancestor.
                        for (int parentID = t.RightsParentID; parentID != 0; parentID = int.Parse(GroupsBLL.GetGroupByID(parentID).Uda01))
                        {
                            parents.Add(parentID);
                        }

                        // With only one parent, nothing is filled in.
                        if (parents.Count > 1)
                        {
                            //步骤2：记录父组的所有节点是否有权限
                            Dictionary<int, bool> parentAuth = new Dictionary<int, bool>();
                            // parentAuth[i] records whether parents[i] currently has any detail.
                            // Every parent must have a G item in the panel, or the lookups below
                            // throw KeyNotFoundException.
                            for (int index = 0; index < parents.Count; index++)
                            {
                                foreach (var item in pnlRightsItem.Controls)
                                {
                                    RightsItem rightsItem = item as RightsItem;
                                    if (rightsItem != null && rightsItem.RightsType == "G" && rightsItem.RightsID == parents[index])
                                    {
                                        if (rightsItem.RightsDetail == "")
                                        {
                                            parentAuth.Add(index, false);
                                        }
                                        else
                                        {
                                            parentAuth.Add(index, true);
                                        }
                                    }
                                }
                            }

                            //步骤3：找到最顶端没有授权的机组
                            bool continuity = true;
                            // continuity becomes false when a parent without detail sits below an
                            // ancestor that has one, which is a gap in the chain.
                            for (int index = 0; index < parents.Count; index++)
                            {
                                bool selfAuth = parentAuth[index];
                                for (int subIndex = index + 1; subIndex < parents.Count; subIndex++)
                                {
                                    if (!selfAuth && parentAuth[subIndex])
                                    {
                                        continuity = false;
                                        break;
                                    }
                                }

                                if (!continuity)
                                {
                                    break;
                                }
                            }

                            int maxUnAuth = 0;

                            if (!continuity)
                            {
                                // Scans from the topmost ancestor downward and keeps the farthest
                                // authorized parent index as the upper bound of the fill.
                                for (int index = parents.Count - 1; index >= 0; index--)
                                {
                                    if (parentAuth[index])
                                    {
                                        maxUnAuth = index;
                                        break;
                                    }
                                }
                            }

                            //步骤4：设置父机组没有权限的树节点
                            for (int index = 0; index <= maxUnAuth; index++)
                            {
                                // When the chain is continuous, the bound stays 0 and this guard
                                // skips index 0 if it is unauthorized, so nothing changes.
                                // Otherwise every empty parent from the immediate one up to the
                                // bound takes the clicked detail. Example: parents [A empty, B
                                // set, C empty] give continuity false and bound 1, so A is filled,
                                // B is kept and C stays empty.
                                if (!(index == 0 && maxUnAuth == 0 && !parentAuth[index]))
                                {
                                    foreach (var item in pnlRightsItem.Controls)
                                    {
                                        RightsItem rightsItem = item as RightsItem;
                                        if (rightsItem != null && rightsItem.RightsType == "G" && rightsItem.RightsID == parents[index] && rightsItem.RightsDetail == "")
                                        {
                                            rightsItem.RightsDetail = t.RightsDetail;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (t.RightsDetail == "E" || t.RightsDetail == "V")
                    {
                        List<int> parents = new List<Int32>();
                        for (int parentID = t.RightsParentID; parentID != 0; parentID = int.Parse(GroupsBLL.GetGroupByID(parentID).Uda01))
                        {
                            parents.Add(parentID);
                        }
                    }
                }

                //如果下级存在任一授权,那么授权下级机组
                if (t.RightsDetail == "V")
                {
                    bool setAll = true;

                    // Counts the other groups in scope that are empty versus already set.
                    int existCount = 0, emptyCount = 0;

                    foreach (var item in pnlRightsItem.Controls)
                    {
                        RightsItem rightsItem = item as RightsItem;
                        if (rightsItem != null && rightsItem.RightsType == "G" && rightsItem.RightsID != t.RightsID && groupIDs.Contains(rightsItem.RightsID))
                        {
                            if(rightsItem.RightsDetail == "")
                            {
                                emptyCount++;
                            }
                            else
                            {
                                existCount++;
                            }
                        }
                    }

                    // setAll is false only when the subgroups are mixed. In that case only the set
                    // ones become V and the empty ones stay empty; otherwise every subgroup
                    // becomes V.
                    setAll = !(existCount != 0 && emptyCount != 0);

                    if (setAll)
                    {
                        foreach (var item in pnlRightsItem.Controls)
                        {
                            RightsItem rightsItem = item as RightsItem;
                            if (rightsItem != null && rightsItem.RightsType == "G" && rightsItem.RightsID != t.RightsID && groupIDs.Contains(rightsItem.RightsID))
                            {
                                rightsItem.RightsDetail = t.RightsDetail;
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in pnlRightsItem.Controls)
                        {
                            RightsItem rightsItem = item as RightsItem;
                            if (rightsItem != null && rightsItem.RightsType == "G" && rightsItem.RightsID != t.RightsID && rightsItem.RightsDetail != "" && groupIDs.Contains(rightsItem.RightsID))
                            {
                                rightsItem.RightsDetail = t.RightsDetail;
                            }
                        }
                    }
                }
                //如果当前机组放弃管理，那么下级全部放弃管理
                else
                {
                    // Any detail other than V, including E and an empty one, is pushed to every
                    // group in scope, including the clicked group if groupIDs contains it.
                    foreach (System.Web.UI.Control conItem in pnlRightsItem.Controls)
                    {
                        RightsItem ri = conItem as RightsItem;
                        if (ri != null && ri.RightsType == "G" && groupIDs.Contains(ri.RightsID))
                        {
                            ri.RightsDetail = t.RightsDetail;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles a group's subtree. Status 1 collapses it and becomes 2, status 2 expands it and
        /// becomes 1, and items with status 0 do nothing.
        /// </summary>
        protected void MaxMin_Click(Object sender, ImageClickEventArgs e)
        {
            RightsItem rightsItem = (RightsItem)sender;
            if (rightsItem.RightsType == "G")
            {
                switch (rightsItem.RightsExpandStatus)
                {
                    case 1:
                        rightsItem.RightsExpandStatus = 2;
                        Shrink(rightsItem.RightsID);
                        break;
                    case 2:
                        rightsItem.RightsExpandStatus = 1;
                        Expand(rightsItem.RightsID);
                        break;
                }
            }
        }

        /// <summary>
        /// Recursively shows every descendant group item and resets any non-zero status to 1, so
        /// subgroups that were collapsed reopen as well.
        /// </summary>
        private void Expand(int groupID)
        {
            foreach (object o in pnlRightsItem.Controls)
            {
                RightsItem ri = o as RightsItem;
                if (ri != null && ri.RightsParentID == groupID && ri.RightsType == "G")
                {
                    if (ri.RightsExpandStatus != 0)
                    {
                        ri.RightsExpandStatus = 1;
                    }
                    ri.Visible = true;

                    Expand(ri.RightsID);
                }
            }
        }

        /// <summary>
        /// Recursively hides every descendant group item but leaves their expand status unchanged.
        /// </summary>
        private void Shrink(int groupID)
        {
            foreach (object o in pnlRightsItem.Controls)
            {
                RightsItem ri = o as RightsItem;
                if (ri != null && ri.RightsParentID == groupID && ri.RightsType == "G")
                {
                    ri.Visible = false;

                    Shrink(ri.RightsID);
                }
            }
        }

        /// <summary>
        /// Builds one entity per item whose detail is not empty, giving each a new GUID as 32
        /// uppercase hex digits. The whole list goes with the role ID to UpdateRoleRights; items
        /// with an empty detail are not sent.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            int roleID = int.Parse(Request.QueryString["roleID"]);

            List<RoleRightsEntity> roleRightsEntities = new List<RoleRightsEntity>();
            foreach (System.Web.UI.Control conItem in pnlRightsItem.Controls)
            {
                //处理控制条目的集合
                RightsItem ri = conItem as RightsItem;
                if (ri != null && ri.RightsDetail != string.Empty)
                {
                    roleRightsEntities.Add(new RoleRightsEntity()
                    {
                        RoleRightsid = Guid.NewGuid().ToString("N").ToUpper(),
                        Roleid = roleID,
                        RightsType = ri.RightsType,
                        Rightsid = ri.RightsID,
                        RightsParentid = ri.RightsParentID,
                        RightsDetail = ri.RightsDetail
                    });
                }
            }

            OptionBLL.UpdateRoleRights(roleRightsEntities, roleID);

            // Registered against UpdatePanel1 so the alert also runs after a partial-page
            // postback.
            ScriptManager.RegisterStartupScript(UpdatePanel1, GetType(), "Success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionRole.aspx");
        }

        /// <summary>
        /// Adds one RightsItem per server, printer and group, followed by the A, R and C items.
        /// Each item is seeded with the detail of the first matching stored right, or an empty
        /// string. IDs are the type letter plus the entity ID, so they repeat across requests and
        /// stay distinct between types.
        /// </summary>
        private void InitRightsInfo(List<RoleRightsEntity> roleRightsEntities)
        {
            //生成机组控制项
            foreach (ServersEntity server in ServersBLL.GetServers().OrderBy(q => q.ServerName))
            {
                var res = (from q in roleRightsEntities where q.RightsType == "S" && q.Rightsid == server.ServerID select q);

                string auth = res.Count() == 0 ? string.Empty : res.First().RightsDetail;

                RightsItem ri = (RightsItem)LoadControl("~/Control/RightsItem.ascx");
                ri.ID = "S" + server.ServerID;
                ri.RightsID = server.ServerID;
                ri.RightsParentID = 0;
                ri.RightsType = "S";
                ri.RightsName = server.ServerName;
                ri.RightsDetail = auth;
                ri.RightsExpandStatus = 0;
                //添加事件
                ri.OnItemClick += new EventHandler(rightsItem_CheckedChanged);
                pnlRightsItem.Controls.Add(ri);

                //生成打印机控制列表
                var printers = PrintersBLL.GetPrintersByServerID(server.ServerID).OrderBy(q => q.PrinterName);

                //生成打印机控制项
                foreach (PrintersEntity printer in printers)
                {
                    var resP = (from q in roleRightsEntities where q.RightsType == "P" && q.Rightsid == printer.PrinterID select q);

                    string authP = resP.Count() == 0 ? string.Empty : resP.First().RightsDetail;

                    RightsItem rip = (RightsItem)LoadControl("~/Control/RightsItem.ascx");
                    rip.ID = "P" + printer.PrinterID;
                    rip.RightsID = printer.PrinterID;
                    rip.RightsParentID = server.ServerID;
                    rip.RightsType = "P";
                    rip.RightsName = printer.PrinterName;
                    rip.RightsDetail = authP;
                    rip.RightsExpandStatus = 0;
                    pnlRightsItem.Controls.Add(rip);
                }
            }

            //生成机组控制列表
            if (EnableMultipleGroup)
            {
                // In tree mode, Uda01 holds the parent ID, Uda02 the shown name and Uda03 the
                // level (1 when empty). Uda04 equal to 1 gives expand status 1; any other value
                // gives 0, which MaxMin_Click ignores.
                foreach (var group in ges)
                {
                    var resgp = (from q in roleRightsEntities where q.RightsType == "G" && q.Rightsid == @group.GroupID select q);

                    string auth = resgp.Count() == 0 ? string.Empty : resgp.First().RightsDetail;
                    //生成构架树上节点
                    RightsItem tmpRightsItem = (RightsItem)LoadControl("~/Control/RightsItem.ascx");
                    tmpRightsItem.ID = "G" + group.GroupID;
                    tmpRightsItem.RightsID = group.GroupID;
                    tmpRightsItem.RightsParentID = int.Parse(group.Uda01);
                    tmpRightsItem.RightsType = "G";
                    tmpRightsItem.RightsName = group.Uda02;
                    tmpRightsItem.RightsDetail = auth;
                    tmpRightsItem.RightsExpandStatus = (group.Uda04 == "1") ? 1 : 0;
                    tmpRightsItem.GroupLevel = string.IsNullOrEmpty(group.Uda03) ? 1 : Int32.Parse(group.Uda03);
                    tmpRightsItem.OnItemClick += new EventHandler(rightsItem_CheckedChanged);
                    tmpRightsItem.OnImageClick += new ImageClickEventHandler(MaxMin_Click);
                    pnlRightsItem.Controls.Add(tmpRightsItem);
                }
            }
            else
            {
                // In flat mode, every group is top-level, with expand status 0 and no image click
                // handler.
                var groups = GroupsBLL.GetGroups().OrderBy(q => q.GroupName);
                foreach (var group in groups)
                {
                    var resgp = (from q in roleRightsEntities where q.RightsType == "G" && q.Rightsid == @group.GroupID select q);

                    string auth = resgp.Count() == 0 ? string.Empty : resgp.First().RightsDetail;
                    //生成构架树上节点
                    RightsItem tmpRightsItem = (RightsItem)LoadControl("~/Control/RightsItem.ascx");
                    tmpRightsItem.ID = "G" + group.GroupID;
                    tmpRightsItem.RightsID = group.GroupID;
                    tmpRightsItem.RightsParentID = 0;
                    tmpRightsItem.RightsType = "G";
                    tmpRightsItem.RightsName = group.GroupName;
                    tmpRightsItem.RightsDetail = auth;
                    tmpRightsItem.RightsExpandStatus = 0;
                    tmpRightsItem.OnItemClick += new EventHandler(rightsItem_CheckedChanged);
                    pnlRightsItem.Controls.Add(tmpRightsItem);
                }
            }

            //生成其他控制项
            var resA = (from q in roleRightsEntities where q.RightsType == "A" select q);
            // A, R and C are single items with RightsID 0 and no click handler, so only their own
            // detail is saved.
            string authA = resA.Count() == 0 ? string.Empty : resA.First().RightsDetail;
            RightsItem riA = (RightsItem)LoadControl("~/Control/RightsItem.ascx");
            riA.ID = "A";
            riA.RightsID = 0;
            riA.RightsParentID = 0;
            riA.RightsType = "A";
            riA.RightsName = Resources.Control.Rights_Type_A;
            riA.RightsDetail = authA;
            riA.RightsExpandStatus = 0;
            pnlRightsItem.Controls.Add(riA);

            var resR = (from q in roleRightsEntities where q.RightsType == "R" select q);
            string authR = resR.Count() == 0 ? string.Empty : resR.First().RightsDetail;
            RightsItem riR = (RightsItem)LoadControl("~/Control/RightsItem.ascx");
            riR.ID = "R";
            riR.RightsID = 0;
            riR.RightsParentID = 0;
            riR.RightsType = "R";
            riR.RightsName = Resources.Control.Rights_Type_R;
            riR.RightsDetail = authR;
            riR.RightsExpandStatus = 0;
            pnlRightsItem.Controls.Add(riR);

            var resC = (from q in roleRightsEntities where q.RightsType == "C" select q);
            string authC = resC.Count() == 0 ? string.Empty : resC.First().RightsDetail;
            RightsItem riC = (RightsItem)LoadControl("~/Control/RightsItem.ascx");
            riC.ID = "C";
            riC.RightsID = 0;
            riC.RightsParentID = 0;
            riC.RightsType = "C";
            riC.RightsName = Resources.Control.Rights_Type_C;
            riC.RightsDetail = authC;
            riC.RightsExpandStatus = 0;
            pnlRightsItem.Controls.Add(riC);
        }

    }
}
