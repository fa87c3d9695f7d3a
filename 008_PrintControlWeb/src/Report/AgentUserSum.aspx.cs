/*
 * Shows a cost summary per cost center for a range of months in a grid, with a totals footer and
 * an Excel export. The first request fills both month boxes with the current month and binds the
 * grid. Submit binds again with the chosen range and criteria, and each bind fires the row
 * handler, which fills the footer from the same list.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Entity;
using PrintControl.Business;
using PrintControl.Web.Common;
using Resources;

using PrintControl.Common.DataStructure;

namespace PrintControl.Web.Report
{
    public partial class AgentUserSum : BasePage
    {
        #region Protected

        /// <summary>
        /// The master page can only be switched in PreInit, so the layout follows the
        /// multiple-group option before any controls load.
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
                txtStart.Text = DateTime.Now.ToString("yyyy/MM");
                txtEnd.Text = DateTime.Now.ToString("yyyy/MM");

                InitCostSummary();
            } 
        }


        #endregion

        #region InitData

        private void InitCostSummary()
        {
            // Month text such as YYYY/MM gets "/01" added, so both ends parse as the first day of
            // their month.
            gvData.DataSource = AgentBLL.GetCostCenterSummary(DateTime.Parse(txtStart.Text + "/01"), DateTime.Parse(txtEnd.Text + "/01"), ddlCriteria.SelectedValue);
            gvData.DataBind();
        }

        #endregion

        #region Button

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            InitCostSummary();
        }


        #endregion

        protected void gvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // DataSource still holds the list from InitCostSummary, because rows bind only
                // inside its DataBind call. Cells 1 to 5 get the print, copy, fax, scan and
                // overall totals.
                CostCenterSummary sum = AgentBLL.GetSummary((List<CostCenterSummary>)gvData.DataSource);

                e.Row.Cells[0].Text = Resources.Report.Sum_Sum;
                e.Row.Cells[1].Text = sum.PrintSum.ToString();
                e.Row.Cells[2].Text = sum.CopySum.ToString();
                e.Row.Cells[3].Text = sum.FaxSum.ToString();
                e.Row.Cells[4].Text = sum.ScanSum.ToString();
                e.Row.Cells[5].Text = sum.Total.ToString();
            }
        }

        /// <summary>
        /// The empty override skips ASP.NET's check that controls render inside a server form, so
        /// the grid can be rendered by itself for the export.
        /// </summary>
        public override void VerifyRenderingInServerForm(System.Web.UI.Control control)
        {
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            // The file name joins the criteria value with both months, slashes removed: YYYY/MM
            // becomes YYYYMM.
            WebUtility.ToMIME(gvData, string.Format("AgentUserSummary_{0}_{1}_{2}.xls", ddlCriteria.SelectedValue ,txtStart.Text.Replace("/",""),txtEnd.Text.Replace("/", "")));
        }
    }
}
