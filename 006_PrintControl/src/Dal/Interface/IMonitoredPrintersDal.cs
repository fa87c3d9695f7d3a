/*
 * Declares the monitored flag of printers, keyed by IP and name: a bool read, a save that takes
 * the flag as a string, a reset with no arguments and the full list. It also declares four integer
 * results per IP between a start and an end DateTime.
 */
using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for printers watched by the status monitor; implemented by MonitoredPrintersDal.
    /// </summary>
    public interface IMonitoredPrintersDal
    {
        bool GetMinitoredByIPandName(string ip, string name);
        List<MonitoredPrintersEntity> GetMonitoredPrinters();
        void SetAllPrintersUnMonitored();
        void SaveMinitoredPrinter(string ip, string name, string isMonitored);
        int GetPrintCount(string ip, DateTime start, DateTime end);
        int GetCritiacalCount(string ip, DateTime start, DateTime end);
        int GetAlertTime(string ip, DateTime start, DateTime end);
        int GetDuplexCount(string ip, DateTime start, DateTime end);
    }
}
