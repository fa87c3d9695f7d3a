/*
 * Shows system log entries filtered by a keyword and a date-time range, and exports the same query
 * as a downloadable spreadsheet. Page_Load fills the range with today on the first load. FillData
 * queries OptionBLL.GetSysLog and binds gvSysLog, and the search and paging handlers just rerun
 * it. The export rebuilds the range from the same four text boxes, so the grid and the file both
 * follow the current inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PrintControl.Common;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;
using System.Text;

namespace PrintControl.Web.Log
{
    public partial class SysLog : BasePage
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page may only be changed in PreInit or earlier, which is why the layout
            // switch sits here and not in Page_Load.
            if (OptionBLL.EnableMultipleGroup())
                this.Page.MasterPageFile = "~/Site.Master";
            else
                this.Page.MasterPageFile = "~/OldSite.Master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
                if (!IsPostBack)
                {
                    // Both dates become today's short date in the server culture. With the end
                    // time at 23:59:59, the default range covers the whole day.
                    this.txtStart.Text = this.txtEnd.Text = DateTime.Now.Date.ToString("d");
                    this.txtEndtime.Text="23:59:59";
                    this.FillData();
                }
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        private void FillData()
        {
            // Each bound is a date text, a space and a time text, for example today's date
            // followed by " 23:59:59" for the end.
            List<SysLogsEntity> sysLogList = OptionBLL.GetSysLog(
                this.txtKeyWord.Text,
                DateTime.Parse(txtStart.Text + " " + txtStartTime.Text),
                DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text));
            this.gvSysLog.DataSource = sysLogList;
            this.gvSysLog.DataBind();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.FillData();
        }

        protected void gvSysLog_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new index is set before FillData rebinds, so the requeried list is shown at the
            // chosen page.
            this.gvSysLog.PageIndex = e.NewPageIndex;
            this.FillData();
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            StringBuilder sbContext = new StringBuilder();

            sbContext.Append(Resources.Log.SysLog_Date).Append("\t"); ;
            sbContext.Append(Resources.Log.SysLog_Desc).Append("\t").Append("\n");

            // Every matching row goes into the file, not only the grid's current page.
            List<SysLogsEntity> sysLogList = OptionBLL.GetSysLog(
                this.txtKeyWord.Text,
                DateTime.Parse(txtStart.Text  + " " + txtStartTime.Text),
                DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text));

            foreach (SysLogsEntity sysLog in sysLogList)
            {
                sbContext.Append(sysLog.LogDate).Append("\t");
                sbContext.Append(sysLog.ActionDesc).Append("\t").Append("\n");
            }

            //输出的内容编码格式          
            Response.Charset = Encoding.Default.EncodingName;
            Response.ContentEncoding = Encoding.Default;
            Response.ContentType = "application/ms-excel";

            // Slashes are removed from the date texts so they can sit in a file name. The
            // attachment disposition makes the browser download the file instead of showing it.
            Response.AppendHeader("Content-Disposition", string.Format("attachment;filename=SystemLogs_{0}_{1}.xls", txtStart.Text.Replace("/", ""), txtEnd.Text.Replace("/", "")));
            Response.Write(sbContext.ToString());
            // Ends the response so the page's own markup is not appended after the tab-separated
            // text.
            Response.End();
        }
    }
}
