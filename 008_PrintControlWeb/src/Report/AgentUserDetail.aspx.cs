/*
 * Shows a per-cost-center detail report over a range of months. On first load both month boxes get
 * the current month as year/month text. The cost-center list is filled and the grid is bound.
 * Submit rebinds with the current filters. During binding each data row's fifth cell is swapped
 * for localized log-type text. The footer collapses its first five cells into a sum label and
 * shows the mono, color and overall totals that AgentBLL.GetSummary computes from the bound list.
 * Export sends the grid as an .xls file named after the filters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Web.Common;
using Resources;
using PrintControl.Common.DataStructure;

namespace PrintControl.Web.Report
{
    public partial class AgentUserDetail : BasePage
    {
        #region Job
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
                txtStart.Text = DateTime.Now.ToString("yyyy/MM");
                txtEnd.Text = DateTime.Now.ToString("yyyy/MM");
                // InitCostCenter must run first because InitDetail reads
                // ddlCostCenter.SelectedItem, which needs at least one item.
                InitCostCenter();
                InitDetail();
            }
        }

        private void InitCostCenter()
        {
            // The blank first entry is selected by default, so the first query passes an empty
            // cost-center text.
            ddlCostCenter.Items.Add("");
            CostCenterBLL.GetCostCenter().ForEach(q => ddlCostCenter.Items.Add(q));
        }

        private void InitDetail()
        {

            // "/01" turns each year/month text into the first day of that month before parsing.
            gvData.DataSource = AgentBLL.GetCostCenterDetail(DateTime.Parse(txtStart.Text + "/01"), DateTime.Parse(txtEnd.Text + "/01"), ddlCriteria.SelectedValue, ddlCostCenter.SelectedItem.Text);
            gvData.DataBind();
        }
        #endregion

        #region Event
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            InitDetail();
        }

        protected void gvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.Footer))
            {
                // The cast depends on DataSource still holding the list that InitDetail bound in
                // this same request.
                CostCenterDetail detail = AgentBLL.GetSummary((List<CostCenterDetail>)gvData.DataSource);
                e.Row.Cells[0].Text = Resources.Report.Sum_Sum;
                // The merged cell spans five columns and cells 1 to 4 are hidden, so the footer
                // lines up with the eight data columns.
                e.Row.Cells[0].ColumnSpan = 5;
                e.Row.Cells[1].Visible = e.Row.Cells[2].Visible = e.Row.Cells[3].Visible = e.Row.Cells[4].Visible = false;
                e.Row.Cells[5].Text = detail.MonoSum.ToString();
                e.Row.Cells[6].Text = detail.ColorSum.ToString();
                e.Row.Cells[7].Text = detail.Total.ToString();
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // A cell holding X is replaced by the Common resource named "LogType_X".
                e.Row.Cells[4].Text = Resources.Common.ResourceManager.GetString(string.Format("LogType_{0}", e.Row.Cells[4].Text));
            }
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            // Slashes are stripped from the month texts so they can be used in the file name.
            WebUtility.ToMIME(gvData, string.Format("AgentUserDetail_{0}_{1}_{2}_{3}.xls", ddlCriteria.SelectedValue, ddlCostCenter.SelectedItem.Text, txtStart.Text.Replace("/", ""), txtEnd.Text.Replace("/", "")));
        }
        #endregion

        #region Protected
        public override void VerifyRenderingInServerForm(System.Web.UI.Control control)
        {
            // 不執行server-side form control檢查-以使用export excel功能
        }
        #endregion
    }
}
