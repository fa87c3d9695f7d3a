/*
 * Lists the non-virtual network printers that can be watched for status and lets the user start or
 * stop the status monitor on every server. On first load the printer list is fetched into the
 * static _psinfoLst. FillPrinterList turns that list into a DataTable for the grid on every
 * rebind, including paging and start or stop postbacks. Because the list is static, it is shared
 * by every request in the application. Monitor state is read by asking each server through
 * CommonBLL.SendHttpMessageToSNMPService, and the two buttons are enabled so that only the action
 * that changes the current state is offered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.ServiceModel;
using System.Web.UI;
using System.Web.UI.WebControls;

using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Business;

namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class Setting : PrintControl.Web.Common.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The menu accordion on the master opens pane 6 on every request, postbacks included.
            AjaxControlToolkit.Accordion acc = (AjaxControlToolkit.Accordion)Master.FindControl("accMenu");
            acc.SelectedIndex = 6;
            if (!IsPostBack)
            {
                // The list is populated only on the first load; later postbacks rebind from
                // whatever this static list holds at that moment.
                _psinfoLst = PrintControl.Business.PrintersBLL.GetPrintersWithServer();
                FillPrinterList();
                if (CheckMonitorIsStarted())
                {
                    ButtonStartMonitor.Enabled = false;
                    ButtonStopMonitor.Enabled = true;
                }
                else
                {
                    ButtonStartMonitor.Enabled = true;
                    ButtonStopMonitor.Enabled = false;
                }
            }
        }

        public static List<PrintControl.Common.DataStructure.PrinterWithServerInfo> _psinfoLst = new List<PrintControl.Common.DataStructure.PrinterWithServerInfo>() { };

        /// <summary>
        /// MasterPageFile must be chosen in PreInit, before the master page is applied.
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

        private bool CheckMonitorIsStarted()
        {
            // The monitor counts as started as soon as one server answers "Started", and the loop
            // stops there. With no servers, or none answering that, the result is false.
            List<ServersEntity> severList = ServersBLL.GetServers();
            bool check = false;
            String resultStr;
            foreach (ServersEntity item in severList)
            {
                resultStr = CommonBLL.SendHttpMessageToSNMPService("CheckMonitor", item);
                if (resultStr == "Started")
                {
                    check = true;
                    break;
                }
            }
            return check;
        }

        private void FillPrinterList()
        {
            // Without registration info, or when IsPrinterStatus is not "Y", nothing is bound and
            // no scripts are registered.
            if (ProductInfo.RegInfo != null && ProductInfo.RegInfo.IsPrinterStatus == "Y")
            {
                DataTable dTable = new DataTable();
                // Every column is an untyped string column, and temple_id is not filled here.
                dTable.Columns.Add("temple_id");
                dTable.Columns.Add("printer_name");
                dTable.Columns.Add("ip");
                dTable.Columns.Add("PtrModel");
                dTable.Columns.Add("IsMinitored");

                PrinterInforHelper c = new PrinterInforHelper();
                DataRow drRow;
                foreach (PrinterWithServerInfo item in _psinfoLst)
                {
                    // Only printers marked "N" for virtual that have an IP get a row, because the
                    // monitored flag is looked up by IP and name.
                    if (item.PrinterIp != string.Empty && item.isVirtual == "N")
                    {
                        drRow = dTable.NewRow();
                        drRow["printer_name"] = item.PrinterName;
                        drRow["ip"] = item.PrinterIp;
                        // The model column starts with a fixed placeholder text, because the grid
                        // is bound before any model value is known here.
                        drRow["PtrModel"] = "正在加载中...";

                        // This runs one lookup per printer row, so the cost grows with the number
                        // of printers.
                        drRow["IsMinitored"] = PrintControl.Business.MonitoredPrintersBLL.GetMinitoredByIPandName(item.PrinterIp, item.PrinterName);

                        dTable.Rows.Add(drRow);
                    }
                }
                GridViewEmptyDataTest.DataSource = dTable;
                GridViewEmptyDataTest.DataBind();

                //因为数据较多，所以放到JAVAS在前端执行。
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getPrinterModel", "getPrinterModel();", true);

                //显示监控中信息
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "freshAll", "freshAll();", true);
            }
        }

        protected void GridViewEmptyDataTest_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The DataTable is not kept across postbacks, so moving to a new page index needs the
            // table to be rebuilt and bound again.
            GridViewEmptyDataTest.PageIndex = e.NewPageIndex;
            FillPrinterList();
        }

        protected void gvPrinters_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                string gridPtrip = e.Row.Cells[2].Text.Trim();
                string gridPtrname = e.Row.Cells[1].Text.Trim();
            }             
        }

        protected void GridViewEmptyDataTest_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void ButtonStartMonitor_Click(object sender, EventArgs e)
        {
            // The result starts as success and turns false if any server returns an empty reply,
            // yet every server is still contacted. With no servers it stays true and success is
            // reported.
            bool check = true;
            List<ServersEntity> serverList = ServersBLL.GetServers();          
            String resultStr;
            foreach (ServersEntity item in serverList)
            {
                resultStr = CommonBLL.SendHttpMessageToSNMPService("StartPrinterStatusMonitor", item);
                if (resultStr == "")
                {
                    check = false;
                }
            }

            // Rebinding refreshes the grid and registers its startup scripts again for this
            // postback.
            FillPrinterList();

            if (check)
            {
                this.ButtonStartMonitor.Enabled = false;
                this.ButtonStopMonitor.Enabled = true;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_StartMonitorSuccess), true);
            }
            else
            {
                this.ButtonStartMonitor.Enabled = true;
                this.ButtonStopMonitor.Enabled = false;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_StartMonitorError), true);
            }
        }

        protected void ButtonStopMonitor_Click(object sender, EventArgs e)
        {
            // Replies are ignored here, so stopping always reports success. The script then
            // reloads the page from the current URL.
            List<ServersEntity> serverList = ServersBLL.GetServers();
            foreach (ServersEntity item in serverList)
            {
                CommonBLL.SendHttpMessageToSNMPService("StopPrinterStatusMonitor", item);
            }

            FillPrinterList();

            this.ButtonStartMonitor.Enabled = true;
            this.ButtonStopMonitor.Enabled = false;
            ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');window.location.href=document.URL;", Resources.Common.Msg_StopMonitorSuccess), true);
        }
    }
}
