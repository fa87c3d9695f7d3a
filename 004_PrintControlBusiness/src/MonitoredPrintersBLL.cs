/*
 * Exposes the monitored-printer store as static methods, each handing its arguments to one shared
 * IMonitoredPrintersDal and returning that result unchanged. No validation or caching happens
 * here. The count and time queries take a printer IP and a start/end window, and all of them are
 * answered by the DAL.
 */
using System;
using System.Collections.Generic;
using PrintControl.Dal;
using PrintControl.Entity;

namespace PrintControl.Business
{
    public class MonitoredPrintersBLL : AbstractBLL
    {
        /// <summary>
        /// Created once per type and shared by all the static methods below.
        /// </summary>
        private static readonly IMonitoredPrintersDal MonitoredPrintersDal = new MonitoredPrintersDal();

        public static bool GetMinitoredByIPandName(string ip, string name)
        {
            return MonitoredPrintersDal.GetMinitoredByIPandName(ip, name);
        }

        /// <summary>
        /// isMonitored is a string rather than a bool, so its accepted values are whatever the DAL
        /// stores.
        /// </summary>
        public static void SaveMinitoredPrinter(string ip, string name, string isMonitored)
        {
            MonitoredPrintersDal.SaveMinitoredPrinter(ip, name, isMonitored);
        }
        /// <summary>
        /// Clears the monitored flag for every printer in one DAL call.
        /// </summary>
        public static void SetAllPrintersUnMonitored()
        {
            MonitoredPrintersDal.SetAllPrintersUnMonitored();
        }
        public static List<MonitoredPrintersEntity> GetMonitoredPrinters()
        {
            return MonitoredPrintersDal.GetMonitoredPrinters();
        }

       

        /// <summary>
        /// The window is passed on exactly as given, so whether each bound is inclusive is decided
        /// in the DAL.
        /// </summary>
        public static int GetPrintCount(string ip, DateTime start, DateTime end)
        {
            return MonitoredPrintersDal.GetPrintCount(ip, start, end);
        }

        public static int GetCritiacalCount(string ip, DateTime start, DateTime end )
        {
            return MonitoredPrintersDal.GetCritiacalCount(ip, start, end);
        }

        public static int GetAlertTime(string ip, DateTime start, DateTime end)
        {
            return MonitoredPrintersDal.GetAlertTime(ip, start, end);
        }

        public static int GetDuplexCount(string ip, DateTime start, DateTime end)
        {
            return MonitoredPrintersDal.GetDuplexCount(ip, start, end);
        }
    }



}
