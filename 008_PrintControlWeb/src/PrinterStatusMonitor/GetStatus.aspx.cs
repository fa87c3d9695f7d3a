/*
 * Answers small plain-text status requests about one printer at a time. Page_Load finds the first
 * query-string key it knows, calls the matching helper with that key's value as the printer IP,
 * and writes the result, an ampersand and the caller's row index. Model, serial, MAC, uptime,
 * total count, colour capability and status are read live over SNMP through PrinterInforHelper.
 * Mono and colour counts come from stored count records, and toner levels from stored supplies
 * records, through the business layer.
 */
using System;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Entity;
using PrintControl.Business;

namespace PrintControl.Web.PrinterStatusMonitor
{
public partial class GetStatus : System.Web.UI.Page
{
    /// <summary>
    /// Response.End stops the page after the first branch that matches, so key order decides the
    /// answer. With both GetPrinterModel and GetSerialNumber present, only the model is returned.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            string GetColorfulbyIP = Request.QueryString["GetColorfulbyIP"];//获得IP彩色
            string GetPrinterModel = Request.QueryString["GetPrinterModel"];//获得打印机型号
            string GetSerialNumber = Request.QueryString["GetSerialNumber"];//获得打印机Serial Number
            string GetMacAddress = Request.QueryString["GetMacAddress"];//获得打印机Mac地址
            string GetPrinterAge = Request.QueryString["GetPrinterAge"];//获得打印机运行时间
            string GetPrinterTotalCount = Request.QueryString["GetPrinterTotalCount"];//获得打印机总体打印数
            string GetPrinterMonoTotalCount = Request.QueryString["GetPrinterMonoTotalCount"];//获得打印机黑白打印数
            string GetPrinterColorTotalCount = Request.QueryString["GetPrinterColorTotalCount"];//获得打印机彩色打印数

            string GetBlackLevel = Request.QueryString["GetBlackLevel"];//获得黑墨(toner) 级别
            string GetCyanLevel = Request.QueryString["GetCyanLevel"];//获得青色墨(toner) 级别
            string GetMagentaLevel = Request.QueryString["GetMagentaLevel"];//获得洋红墨(toner) 级别
            string GetYellowLevel = Request.QueryString["GetYellowLevel"];//获得黄墨(toner) 级别

            string GetPrinterStatus = Request.QueryString["GetPrinterStatus"];//获得打印机状态
            string GetPrinterIsAlertByIP = Request.QueryString["GetPrinterIsAlertByIP"];//获得打印机是否警报
            string GetPrinterIsAlertByName = Request.QueryString["GetPrinterIsAlertByName"];//获得打印机是否警报
            // The row index is HTML-encoded before it is echoed back in each reply.
            string rowindex = Server.HtmlEncode(Request.QueryString["rowindex"]);//行号

            if (GetColorfulbyIP != null)
            {
                // Clears any buffered output so the reply holds only the value and row index.
                Response.Clear();
                Response.Write(GetPrinterColorful(GetColorfulbyIP)+"&"+rowindex);
                Response.End();
            }

            if (GetPrinterModel != null)
            {
                Response.Clear();
                Response.Write(this.GetPrinterModel(GetPrinterModel) + "&" + rowindex);
                Response.End();
            }

            if (GetSerialNumber != null)
            {
                Response.Clear();
                Response.Write(this.GetSerialNumber(GetSerialNumber) + "&" + rowindex);
                Response.End();
            }

            if (GetMacAddress != null)
            {
                Response.Clear();
                Response.Write(this.GetMacAddress(GetMacAddress) + "&" + rowindex);
                Response.End();
            }

            if (GetPrinterAge != null)
            {
                Response.Clear();
                Response.Write(this.GetPrinterAge(GetPrinterAge)+"&"+rowindex);
                Response.End();
            }

            if (GetPrinterTotalCount != null)
            {
                Response.Clear();
                Response.Write(this.GetPrinterTotalCount(GetPrinterTotalCount)+"&"+rowindex);
                Response.End();
            }

            if (GetPrinterMonoTotalCount != null)
            {
                Response.Clear();
                Response.Write(this.GetPrinterMonoTotalCount(GetPrinterMonoTotalCount)+"&"+rowindex);
                Response.End();
            }

            if (GetPrinterColorTotalCount != null)
            {
                Response.Clear();
                Response.Write(this.GetPrinterColorTotalCount(GetPrinterColorTotalCount)+"&"+rowindex);
                Response.End();
            }

            if (GetPrinterStatus != null)
            {
                Response.Clear();
                // Status replies have three fields: the localized status text, the row index, and
                // an image path for the same status.
                Response.Write(this.GetPrinterStatus(GetPrinterStatus)+"&"+rowindex +"&"+this.GetPrinterStatusSrc (GetPrinterStatus));
                Response.End();
            }

            if (GetPrinterIsAlertByIP != null)
            {
                Response.Clear();
                // The alert lookup is keyed on the IP parameter and also reads the printer name
                // parameter.
                Response.Write(this.GetPrinterIsAlert(GetPrinterIsAlertByIP, GetPrinterIsAlertByName)+"&"+rowindex);
                Response.End();
            }

            if (GetBlackLevel != null)
            {
                Response.Clear();
                Response.Write(this.GetBlackLevel(GetBlackLevel) + "&" + rowindex);
                Response.End();
            }

            if (GetCyanLevel != null)
            {
                Response.Clear();
                Response.Write(this.GetCyanLevel(GetCyanLevel) + "&" + rowindex);
                Response.End();
            }

            if (GetMagentaLevel != null)
            {
                Response.Clear();
                Response.Write(this.GetMagentLevel(GetMagentaLevel) + "&" + rowindex);
                Response.End();
            }

            if (GetYellowLevel != null)
            {
                Response.Clear();
                Response.Write(this.GetYellowLevel(GetYellowLevel) + "&" + rowindex);
                Response.End();
            }

        }
    }

    /// <summary>
    /// Walks the given SNMP column and reports colour if any returned value is not exactly black.
    /// For example, black and cyan give Colorful, only black gives Mono, an empty list gives Mono,
    /// and a null list gives Unknown. The comparison is case-sensitive, so Black counts as a
    /// colour.
    /// </summary>
    protected string GetPrinterColorful(string printerIP)
    {
        PrintControl.Common.PrinterInforHelper infoHelper = new PrintControl.Common.PrinterInforHelper();
        bool ifColorful =false ;
        List<string> strlist = new List<string>();
        strlist =infoHelper.getWalkStringValue(printerIP, "1.3.6.1.2.1.43.12.1.1.4");
        if (strlist != null)
        {
            for (int i = 0; i < strlist.Count; i++)
            {
                if (strlist[i] != "black")
                {
                    ifColorful = true;
                    break;
                }
            }

            // Each return value is the localized resource text, not the key.
            if (ifColorful == true)
                return this.GetGlobalResourceObject("PrinterStatusMonitor", "Colorful").ToString();
            else
                return this.GetGlobalResourceObject("PrinterStatusMonitor", "Mono").ToString();
        }
        else
            return this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();

    }

    protected string GetPrinterModel(string printerIP)
    {

        PrintControl.Common.PrinterInforHelper infoHelper = new PrintControl.Common.PrinterInforHelper();
        return infoHelper.getOidValueStringBySNMP(printerIP, "1.3.6.1.2.1.25.3.2.1.3.1");
    }

    protected string GetSerialNumber(string printerIP)
    {
        PrintControl.Common.PrinterInforHelper infoHelper = new PrintControl.Common.PrinterInforHelper();
        return infoHelper.getOidValueStringBySNMP(printerIP, "1.3.6.1.2.1.43.5.1.1.17.1");
    }

    protected string GetMacAddress(string printerIP)
    {
        PrintControl.Common.PrinterInforHelper infoHelper = new PrintControl.Common.PrinterInforHelper();
        // Printers whose vendor id reads 1129 are queried at index 2 of the OID; all others at
        // index 1.
        if(infoHelper.GetVendorIdBySNMP(printerIP) == "1129")
        {
            return infoHelper.getOidValueStringBySNMP(printerIP, "1.3.6.1.2.1.2.2.1.6.2");
        }
        return infoHelper.getOidValueStringBySNMP(printerIP, "1.3.6.1.2.1.2.2.1.6.1");
    }

    protected string GetPrinterIsAlert(string printerIP, string printerName)
    {
        return MonitoredPrintersBLL.GetMinitoredByIPandName(printerIP, printerName).ToString();
    }

    /// <summary>
    /// Returns the raw SNMP string for this OID, unconverted.
    /// </summary>
    protected string GetPrinterAge(string printerIP)
    {
        PrintControl.Common.PrinterInforHelper infoHelper = new PrintControl.Common.PrinterInforHelper();
        return infoHelper.getOidValueStringBySNMP(printerIP, "1.3.6.1.2.1.1.3.0");
    }

    protected string GetPrinterTotalCount(string printerIP)
    {
        PrintControl.Common.PrinterInforHelper infoHelper = new PrintControl.Common.PrinterInforHelper();
        return infoHelper.getOidValueStringBySNMP(printerIP, "1.3.6.1.2.1.43.10.2.1.4.1.1");
    }

    /// <summary>
    /// Reads the stored count record rather than the printer, and returns 0 when no record exists
    /// for the IP.
    /// </summary>
    protected string GetPrinterMonoTotalCount(string printerIP)
    {
        PrintCountInfoEntity printCountInfo = PrintCountInfoBLL.GetPrintCountInfoByIP(printerIP);
        if(printCountInfo != null)
        {
            return printCountInfo.PtrMonoTotalCount.ToString();
        }
        return "0";
    }

    /// <summary>
    /// Loads every supplies record, then keeps those for this IP whose description contains Black
    /// and whose type is 3. The first match gives the level as a percentage of maximum capacity.
    /// The Cyan, Magenta and Yellow methods below use the same steps with a different colour word.
    /// </summary>
    protected string GetBlackLevel(string printerIP)
    {
        // A null result from the business layer is reported as 0.00%.
        List<PrintControl.Entity.SuppliesInfoEntity> suppliesInfolist = SuppliesInfoBLL.GetSuppliesInfos();
        if (suppliesInfolist == null)
        {
            return "0.00%";
        }

        suppliesInfolist = suppliesInfolist.Where(q =>
               q.PrinterIP == printerIP &&
               q.PtrMarkerSuppliesDescription.Contains("Black") && q.PtrMarkerSuppliesType == 3).ToList();
        // With several matches, only the first in list order is used.
        SuppliesInfoEntity suppliesInfo = suppliesInfolist.Count() > 0 ? suppliesInfolist.First() : null;
        if (suppliesInfo != null)
        {
            int tmpPtrMarkerSuppliesLevel = 0;
            // A negative level is treated as 0.
            if (suppliesInfo.PtrMarkerSuppliesLevel >= 0)
            {
                tmpPtrMarkerSuppliesLevel = suppliesInfo.PtrMarkerSuppliesLevel;
            }

            // A zero or negative capacity returns 0.00% and avoids dividing by zero.
            if (suppliesInfo.PtrMarkerSuppliesMaxCapacity <= 0)
            {
                return "0.00%";
            }

            // Example: level 1500 and capacity 2000 give 0.75. The percent format multiplies by
            // 100, which shows 75.00% in formats that use a dot for decimals.
            double tmpLevel = Convert.ToDouble(tmpPtrMarkerSuppliesLevel) / Convert.ToDouble(suppliesInfo.PtrMarkerSuppliesMaxCapacity);
            return string.Format("{0:0.00%}", tmpLevel);
        }

        return "0.00%";
    }

     /// <summary>
     /// Same steps as GetBlackLevel, matching descriptions that contain Cyan.
     /// </summary>
     protected string GetCyanLevel(string printerIP)
     {
         List<PrintControl.Entity.SuppliesInfoEntity> suppliesInfolist = SuppliesInfoBLL.GetSuppliesInfos();
        if (suppliesInfolist == null)
        {
            return "0.00%";
        }

         suppliesInfolist = suppliesInfolist.Where(q =>
                 q.PrinterIP == printerIP &&
                 q.PtrMarkerSuppliesDescription.Contains("Cyan") && q.PtrMarkerSuppliesType == 3).ToList();
         SuppliesInfoEntity suppliesInfo = suppliesInfolist.Count() > 0 ? suppliesInfolist.First() : null;
         if (suppliesInfo != null)
         {
             int tmpPtrMarkerSuppliesLevel = 0;
             if (suppliesInfo.PtrMarkerSuppliesLevel >= 0)
            {
                tmpPtrMarkerSuppliesLevel = suppliesInfo.PtrMarkerSuppliesLevel;
            }

            if (suppliesInfo.PtrMarkerSuppliesMaxCapacity <= 0)
            {
                return "0.00%";
            }

            double tmpLevel = Convert.ToDouble(tmpPtrMarkerSuppliesLevel) / Convert.ToDouble(suppliesInfo.PtrMarkerSuppliesMaxCapacity);
            return string.Format("{0:0.00%}", tmpLevel);
         }

         return "0.00%";
     }

     /// <summary>
     /// Same steps as GetBlackLevel; the filter word Magent also matches descriptions containing
     /// Magenta.
     /// </summary>
     protected string GetMagentLevel(string printerIP)
     {
         List<PrintControl.Entity.SuppliesInfoEntity> suppliesInfolist = SuppliesInfoBLL.GetSuppliesInfos();
        if (suppliesInfolist == null)
        {
            return "0.00%";
        }

         suppliesInfolist = suppliesInfolist.Where(q =>
                 q.PrinterIP == printerIP &&
                 q.PtrMarkerSuppliesDescription.Contains("Magent") && q.PtrMarkerSuppliesType == 3).ToList();
         SuppliesInfoEntity suppliesInfo = suppliesInfolist.Count() > 0 ? suppliesInfolist.First() : null;

         if (suppliesInfo != null)
         {
             int tmpPtrMarkerSuppliesLevel = 0;
             if (suppliesInfo.PtrMarkerSuppliesLevel >= 0)
            {
                tmpPtrMarkerSuppliesLevel = suppliesInfo.PtrMarkerSuppliesLevel;
            }

            if (suppliesInfo.PtrMarkerSuppliesMaxCapacity <= 0)
            {
                return "0.00%";
            }

            double tmpLevel = Convert.ToDouble(tmpPtrMarkerSuppliesLevel) / Convert.ToDouble(suppliesInfo.PtrMarkerSuppliesMaxCapacity);
            return string.Format("{0:0.00%}", tmpLevel);
         }

         return "0.00%";
     }

     /// <summary>
     /// Same steps as GetBlackLevel, matching descriptions that contain Yellow.
     /// </summary>
     protected string GetYellowLevel(string printerIP)
     {
         List<PrintControl.Entity.SuppliesInfoEntity> suppliesInfolist = SuppliesInfoBLL.GetSuppliesInfos();
        if (suppliesInfolist == null)
        {
            return "0.00%";
        }

         suppliesInfolist = suppliesInfolist.Where(q =>
                 q.PrinterIP == printerIP &&
                 q.PtrMarkerSuppliesDescription.Contains("Yellow") && q.PtrMarkerSuppliesType == 3).ToList();
         SuppliesInfoEntity suppliesInfo = suppliesInfolist.Count() > 0 ? suppliesInfolist.First() : null;

         if (suppliesInfo != null)
         {
             int tmpPtrMarkerSuppliesLevel = 0;
             if (suppliesInfo.PtrMarkerSuppliesLevel >= 0)
            {
                tmpPtrMarkerSuppliesLevel = suppliesInfo.PtrMarkerSuppliesLevel;
            }

            if (suppliesInfo.PtrMarkerSuppliesMaxCapacity <= 0)
            {
                return "0.00%";
            }

            double tmpLevel = Convert.ToDouble(tmpPtrMarkerSuppliesLevel) / Convert.ToDouble(suppliesInfo.PtrMarkerSuppliesMaxCapacity);
            return string.Format("{0:0.00%}", tmpLevel);
         }

         return "0.00%";
     }

     /// <summary>
     /// Reads the stored count record, like the mono count, and returns 0 when none exists.
     /// </summary>
     protected string GetPrinterColorTotalCount(string printerIP)
     {
         PrintCountInfoEntity printCountInfo = PrintCountInfoBLL.GetPrintCountInfoByIP(printerIP);
         if (printCountInfo != null)
         {
             return printCountInfo.PtrColorTotalCount.ToString();
         }
         return "0";
     }

     /// <summary>
     /// Turns the integer status read over SNMP into localized text. Codes 2 to 5 map to Running,
     /// Warning, Testing and Closed; any other value, including a failed read, maps to Unknown.
     /// </summary>
     protected string GetPrinterStatus(string printerIP)
     {
         PrintControl.Common.PrinterInforHelper infoHelper = new PrintControl.Common.PrinterInforHelper();
         int status = infoHelper.getOidValueIntBySNMP(printerIP, "1.3.6.1.2.1.25.3.2.1.5.1");
         string statusInfo;
         switch (status)
         {
             case 2:
                 statusInfo = this.GetGlobalResourceObject("PrinterStatusMonitor", "Running").ToString();
                 break;
             case 3:
                 statusInfo = this.GetGlobalResourceObject("PrinterStatusMonitor", "Warning").ToString();
                 break;
             case 4:
                 statusInfo = this.GetGlobalResourceObject("PrinterStatusMonitor", "Testing").ToString();
                 break;
             case 5:
                 statusInfo = this.GetGlobalResourceObject("PrinterStatusMonitor", "Closed").ToString();
                 break;
             // Any code outside 2 to 5 shows the Unknown text.
             default:
                 statusInfo = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                 break;
         }

         return statusInfo;
     }

     /// <summary>
     /// Picks the status image for the same OID in a separate SNMP read, so text and image come
     /// from two reads. Codes 3 and 4 share one image.
     /// </summary>
     protected string GetPrinterStatusSrc(string printerIP)
     {
         PrintControl.Common.PrinterInforHelper infoHelper = new PrintControl.Common.PrinterInforHelper();
         int status = infoHelper.getOidValueIntBySNMP(printerIP, "1.3.6.1.2.1.25.3.2.1.5.1");
         string statusInfo;
         switch (status)
         {
             case 2:
                 statusInfo = "/Images/servicepulse_running.gif";
                 break;
             case 3:
                 statusInfo = "/Images/servicepulse_failed.gif";
                 break;
             case 4:
                 statusInfo = "/Images/servicepulse_failed.gif";
                 break;
             case 5:
                 statusInfo = "/Images/servicepulse_stoped.gif";
                 break;
             // Any unmapped code shows the not-exist image.
             default:
                 statusInfo = "/Images/servicepulse_notexist.gif";
                 break;
         }

         return statusInfo;
     }
}
}
