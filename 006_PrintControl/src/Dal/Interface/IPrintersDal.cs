/*
 * Declares printer lookups: lists by config, banner, watermark or server id, MFP printers, and
 * Param-filtered lists with a top count. It also gives single printers by one key each, counts,
 * printer groups by name and a server id for a printer.
 */
using System;
using System.Collections.Generic;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for printers, printer groups and printer counts; implemented by PrintersDal.
    /// </summary>
    public interface IPrintersDal
    {
        /// <summary>
        /// Rows come back as object arrays, not entities, so callers read each column by position
        /// and cast it themselves.
        /// </summary>
        List<object[]> GetPrinterWithServerInfo();
        List<object[]> GetPrinterWithServerInfoByFilter(List<Param> filters, int topnum);
        /// <summary>
        /// Returns a list, so one group name can yield several printer groups.
        /// </summary>
        List<PrinterGroupsEntity> GetPrinterGroupByPrinterGroupName(string pGroupname);
        List<PrintersEntity> GetPrintersByBannerConfigID(int bannerID);
        List<PrintersEntity> GetPrintersByWatermarkConfigID(int watermarkID);
        List<PrintersEntity> GetPrintersByConfigID(int configID);
        List<PrintersEntity> GetPrintersByServerID(int serverID);
        List<PrintersEntity> GetMFPPrinters();
        List<PrintersEntity> GetPrintersByFilter(List<Param> filters, int topNum);
        PrintersEntity GetPrinterByPrinterName(string printerName);
        PrintersEntity GetPrinterByServerIdAndName(int serverid, string printerName);
        PrintersEntity GetPrinterByPrinterIP(string printerIP);
        PrintersEntity GetPrinterByHostName(string hostName);
        PrintersEntity GetPrinterByMfpSn(string mfpSn);
        PrintersEntity GetPrinterByCardReaderUri(string cardReaderUri);
        PrintersEntity GetPrinterByQueueName(string queueName);
        int GetPrintersCount();
        int GetServerIdByPrinterId(int printerId);
    }
}
