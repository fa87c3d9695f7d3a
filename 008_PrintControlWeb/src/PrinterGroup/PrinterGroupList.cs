/*
 * Lists printer groups in a pageable grid, with a name filter, checkbox multi-delete, a link to
 * the add page and a tooltip per row naming the group's printers. FillPrinterGroupList is the
 * single load path. It fetches all groups from PrintersBLL, filters them by the search text, maps
 * them to PrinterGroupsInfo with a server id looked up by name, keeps the list in ViewState and
 * binds the grid. Search, paging and delete all call it again with the current txtSearch text, so
 * the filter survives those actions. During each bind, RowDataBound runs once per row and makes
 * one further printer query to build that row's tooltip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using PrintControl.Common.DataStructure;

namespace PrintControl.Web.PrinterGroup
{
    public class PrinterGroupList : PrintControl.Web.Common.BasePage
    {
        protected Label Label1;
        protected Label Label2;
        protected TextBox txtSearch;
        protected Button btnSearch;
        protected UpdatePanel UpdatePanel1;
        protected GridView gvPrinterGroups;
        protected Button btnAdd;
        protected Button btnDelete;

        /// <summary>
        /// The master page has to be chosen in PreInit, before the control tree is built.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (Business.OptionBLL.EnableMultipleGroup())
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
                FillPrinterGroupList(string.Empty);

                // The client confirm returns false when the user cancels, which stops the delete
                // postback before it reaches the server.
                btnDelete.OnClientClick = string.Format("javascript:return confirm('{0}');", Resources.Common.Msg_Confirm);
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/PrinterGroup/PrinterGroupAdd.aspx");
        }

        /// <summary>
        /// Only the rows on the current grid page are visited, so checked groups are collected from
        /// that page alone. The id comes from a label in cell 0 and the display name from the
        /// hyperlink in cell 1.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            List<int> liGroupId = new List<int>();
            List<string> liGroupName = new List<string>();

            foreach (GridViewRow item in gvPrinterGroups.Rows)
            {
                CheckBox chkDelete = (CheckBox)item.Cells[0].FindControl("chkSelect");

                if (chkDelete.Checked)
                {
                    Label lblPrinterGroupID = (Label)item.Cells[0].FindControl("lblPrinterGroupID");
                    liGroupId.Add(int.Parse(lblPrinterGroupID.Text));

                    HyperLink hylPrinterGroupName = (HyperLink)item.Cells[1].FindControl("hylPrinterGroupName");
                    liGroupName.Add(hylPrinterGroupName.Text);
                }
            }


            // The list is created above, so only the empty case can apply here: it shows an alert
            // and deletes nothing.
            if (liGroupId == null || liGroupId.Count == 0)
            {
                ////实现产生一个消息框
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnDelete", string.Format("alert('{0}')", Resources.Common.Msg_Delete_AtLeastOneGroup), true);

                return;
            }

            // One system-log entry is written per selected group name, using the resource template
            // with the group name and LoginUserName, and all of them are written before the delete
            // call runs.
            liGroupName.ForEach(q =>
            {
                Business.OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_PrinterDelete, q, LoginUserName));
            });

            Business.PrintersBLL.DeletePrinterGroups(liGroupId);

            // Rebinding with the current search text removes the deleted groups from view and
            // keeps the user's filter.
            FillPrinterGroupList(txtSearch.Text);
        }

        /// <summary>
        /// Copies the header checkbox state onto every row checkbox on the current page only.
        /// </summary>
        protected void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkAll = (CheckBox)sender;

            foreach (GridViewRow item in gvPrinterGroups.Rows)
            {
                CheckBox chkSelect = (CheckBox)item.Cells[0].FindControl("chkSelect");
                chkSelect.Checked = chkAll.Checked;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            FillPrinterGroupList(txtSearch.Text);
        }

        /// <summary>
        /// Every call refetches all groups from the business layer, so paging and search always
        /// show current data rather than a cached copy.
        /// </summary>
        private void FillPrinterGroupList(string searchText)
        {

            List<Entity.PrinterGroupsEntity> all = new List<Entity.PrinterGroupsEntity>();
            all = Business.PrintersBLL.GetPrinterGroups();

            if (!String.IsNullOrEmpty(searchText))
            {
                // Both sides are upper-cased to make the filter case-insensitive, so "lab" matches
                // "Lab-2F".
                all = all.Where(p => p.PrinterGroupName.ToUpper().Contains(searchText.ToUpper())).ToList();
            }

            List<PrinterGroupsInfo> result = new List<PrinterGroupsInfo>();

            if (all != null)
            {
                // Each group triggers its own server lookup by name, so one load makes one
                // ServersBLL call per group.
                result = all.Select(p => new PrinterGroupsInfo
                {
                    PrinterGroupID = p.PrinterGroupID,
                    PrinterGroupName = p.PrinterGroupName,
                    ServerName = p.ServerName,
                    ServerID = GetServerIdByServerName(p.ServerName)
                }).ToList();
            }

            ViewState["printergroups"] = result;

            this.gvPrinterGroups.DataSource = result;
            gvPrinterGroups.DataBind();
        }

        /// <summary>
        /// Returns 0 when no server has that name, so that value stands in the grid's ServerID
        /// field.
        /// </summary>
        private int GetServerIdByServerName(string srName)
        {
            Entity.ServersEntity en = Business.ServersBLL.GetServerByServerName(srName);
            if (en != null)
            {
                return en.ServerID;
            }

            return 0;
        }

        /// <summary>
        /// Only data rows carry a PrinterGroupsInfo in DataItem, and DataItem is filled only while
        /// the grid is binding, so header, footer and pager rows are skipped.
        /// </summary>
        protected void gvPrinterGroups_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                PrinterGroupsInfo dx = (PrinterGroupsInfo)e.Row.DataItem;
                HyperLink hylPrinterGroupName = (HyperLink)e.Row.Cells[1].FindControl("hylPrinterGroupName");

                string tp = GetCurToolTipTxt(dx.PrinterGroupID);
                hylPrinterGroupName.ToolTip = tp;
            }
        }

        /// <summary>
        /// Builds a tooltip from a resource template whose {0} receives the printer count, followed
        /// by up to ten printer names, one per line. For 12 printers the result is the header with
        /// 12, then ten names, then a line of "  ......". For 3 printers it is the header and three
        /// names with no ellipsis.
        /// </summary>
        private string GetCurToolTipTxt(int pgid)
        {
            string tltp = string.Empty;
            string tltpadd = Resources.PrinterGroup.PrinterGroupList_Desc + "\r\n";

            List<Entity.PrintersEntity> li = Business.PrintersBLL.GetPrintersByPgroupID(pgid);
            // With no printers, or a null list, the header is returned with 0 and keeps its
            // trailing line break.
            if (li == null || li.Count <= 0)
            {
                return string.Format(tltpadd, 0);
            }

            // The full count is captured before the list is cut to ten, so the header still
            // reports every printer in the group.
            int tpcount = li.Count;
            tltp = string.Format(tltpadd, tpcount);
            if (li.Count > 10)
            {
                li = li.Take(10).ToList();
            }
            foreach (Entity.PrintersEntity ex in li)
            {
                tltp = tltp + ex.PrinterName + "\r\n";
            }

            // Drops the line break after the last name, so the ellipsis line, when added, is not
            // preceded by a blank line.
            if (tltp.EndsWith("\r\n"))
            {
                tltp = tltp.Substring(0, tltp.Length - "\r\n".Length);
            }

            if (tpcount > 10)
            {
                tltp = tltp + "\r\n" + "  " + "......";
            }

            return tltp;
        }

        /// <summary>
        /// The new page index must be set before rebinding, and the rebind goes back to the
        /// business layer for fresh data.
        /// </summary>
        protected void gvPrinterGroups_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            this.gvPrinterGroups.PageIndex = e.NewPageIndex;
            FillPrinterGroupList(txtSearch.Text);
        }
    }
}
