/*
 * Shows print, copy, fax and scan totals for a month range and a chosen criterion, with a totals
 * footer and spreadsheet export. Page_Load sets both months to the current one and binds the grid,
 * and btnSubmit_Click rebinds it with the user's values.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Web.Common;

namespace PrintControl.Web.Report
{
    /// <summary>
    /// 功能描述:代理商数据统计表
    /// </summary>
    public partial class AgentPrinterSum : BasePage
    {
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
            if (!this.IsPostBack)
            {
                //初始结束日期&开始日期
                this.txtStart.Text = DateTime.Now.ToString("yyyy/MM");
                // Months are kept as "yyyy/MM" text, the shape InitPrinterSummary expects.
                this.txtEnd.Text = DateTime.Now.ToString("yyyy/MM");

                InitPrinterSummary();
            }
        }

        private void InitPrinterSummary()
        {
            // Appending "/01" turns each month into its first day, so "yyyy/MM" parses as
            // "yyyy/MM/01"; text that cannot be parsed throws.
            gvData.DataSource = AgentBLL.GetPrinterSummary(DateTime.Parse(this.txtStart.Text + "/01")
                                                            , DateTime.Parse(this.txtEnd.Text + "/01")
                                                            , this.ddlCriteria.SelectedValue);
            gvData.DataBind();
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            InitPrinterSummary();
        }

        protected void gvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // The footer is bound during DataBind, while DataSource still holds the list just
                // assigned, so the sums come from that same list.
                PrinterSummary ps = AgentBLL.GetSummary((List<PrinterSummary>)gvData.DataSource);

                e.Row.Cells[0].Text = Resources.Report.Sum_Sum;
                e.Row.Cells[1].Text = ps.PrintSum.ToString();
                e.Row.Cells[2].Text = ps.CopySum.ToString();
                e.Row.Cells[3].Text = ps.FaxSum.ToString();
                e.Row.Cells[4].Text = ps.ScanSum.ToString();
                e.Row.Cells[5].Text = ps.Total.ToString();
            }
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            // The file name joins the criterion and both months with the slashes removed, e.g.
            // yyyyMM.
            WebUtility.ToMIME(gvData, string.Format("AgentPrinterSummary_{0}_{1}_{2}.xls", this.ddlCriteria.SelectedValue, this.txtStart.Text.Replace("/", ""), this.txtEnd.Text.Replace("/", "")));
        }

        /// <summary>
        /// Left empty so the base check, which throws when a control renders outside a server-side
        /// form, does not block rendering gvData for export.
        /// </summary>
        public override void VerifyRenderingInServerForm(System.Web.UI.Control control)
        {
        }
    }
}
