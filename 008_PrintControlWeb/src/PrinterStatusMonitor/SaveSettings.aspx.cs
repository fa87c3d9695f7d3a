/*
 * Acts as a query-string driven endpoint for the printer status monitor rather than a visible
 * page. The Function parameter selects at most one action: clearing all monitored printers,
 * restarting the monitor on every server when any server reports it has started, or saving alert
 * settings. Independently, when all three printer parameters are present, one printer's alerted
 * flag is saved. CheckMonitorIsStarted polls the servers for the restart case.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;

namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class SaveSettings : System.Web.UI.Page
    {
        /// <summary>
        /// Initialize the page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            string setPrinterAlertedByIP = Request.QueryString["SetPrinterAlertedByIP"];
            string setPrinterAlertedByName = Request.QueryString["SetPrinterAlertedByName"];
            string isAlerted = Request.QueryString["isAlerted"];

            string function = Request.QueryString["Function"];
            string alertDuration = Request.QueryString["AlertDuration"];
            string reportDuration = Request.QueryString["ReportDuration"];
            string reportType = Request.QueryString["ReportType"];
            string alertType = Request.QueryString["AlertType"];

            //Reset the status of all monitored printers
            if (function == "SetAllPrintersUnMonitored")
            {
                // Response.End throws ThreadAbortException, so after "success" is written this
                // request stops and the printer block below is not reached.
                MonitoredPrintersBLL.SetAllPrintersUnMonitored();
                Response.Clear();
                Response.Write("success");
                Response.End();
            }
            else if (function == "RestartMonitor")
            {
                //if monitor is started,then restart it
                if (CheckMonitorIsStarted())
                {
                    // The restart goes to every server, even when only one of them reported that
                    // it had started.
                    List<ServersEntity> servers = ServersBLL.GetServers();
                    foreach (ServersEntity server in servers)
                    {
                        CommonBLL.SendHttpMessageToSNMPService("ReStartPrinterStatusMonitor", server);
                    }
                }
            }
            //Save alert setting
            else if (function == "SaveAlertSetting" && alertDuration != null && reportDuration != null && reportType != null && alertType != null)
            {
                // All four values must be present and parse as integers. They are passed in the
                // order alertDuration, alertType, reportDuration, reportType.
                AlertSettingBLL.SaveAlertSetting(int.Parse(alertDuration), int.Parse(alertType), int.Parse(reportDuration), int.Parse(reportType));
            }

            //Save printer
            if (setPrinterAlertedByIP != null && setPrinterAlertedByName != null && isAlerted != null)
            {
                string alerted;
                // Only the exact string "true" gives "Y"; "True", "1" or any other value gives
                // "N".
                if (isAlerted == "true")
                    alerted = "Y";
                else
                    alerted = "N";
                MonitoredPrintersBLL.SaveMinitoredPrinter(setPrinterAlertedByIP, setPrinterAlertedByName, alerted);
                return;
            }

        }

        private bool CheckMonitorIsStarted()
        {
            List<ServersEntity> servers = ServersBLL.GetServers();
            bool flag = false;
            // The loop stops at the first server that answers "Started". With no servers, or none
            // started, the result is false.
            foreach (ServersEntity server in servers)
            {
                string message = CommonBLL.SendHttpMessageToSNMPService("CheckMonitor", server);
                if (message == "Started")
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }
    }
}
