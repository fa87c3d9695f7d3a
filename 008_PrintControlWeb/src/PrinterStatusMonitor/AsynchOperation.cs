/*
 * Answers a request on a thread-pool thread. Each request parameter it recognises carries a
 * printer IP, and for each one present it writes a value plus the row index to the response.
 * Values come either live from the printer over SNMP through PrinterInforHelper, or from stored
 * count, supply and monitoring data in the business classes. The caller first constructs the
 * object with its callback and HttpContext, then calls StartAsyncWork. The worker sets a thread
 * culture from the "Avalon" cookie so resource strings are localised. Whether the queries succeed
 * or throw, it finally marks the operation complete and invokes the callback once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PrintControl.Common;

namespace PrintControl.Web.PrinterStatusMonitor
{
    /// <summary>
    /// Completion is reported only through the callback: there is no wait handle, and the operation
    /// never claims to have completed synchronously.
    /// </summary>
    class AsynchOperation : IAsyncResult
    {
        /// <summary>
        /// Written by the worker thread just before the callback and read through
        /// IAsyncResult.IsCompleted.
        /// </summary>
        private bool _completed;
        private Object _state;
        private AsyncCallback _callback;
        /// <summary>
        /// The context is held because HttpContext.Current is not set on a thread-pool thread, yet
        /// the worker still needs this request and response.
        /// </summary>
        private HttpContext _context;

        bool IAsyncResult.IsCompleted { get { return _completed; } }
        WaitHandle IAsyncResult.AsyncWaitHandle { get { return null; } }
        Object IAsyncResult.AsyncState { get { return _state; } }
        bool IAsyncResult.CompletedSynchronously { get { return false; } }

        /// <summary>
        /// Constructing the object starts no work; it begins only when StartAsyncWork is called.
        /// </summary>
        public AsynchOperation(AsyncCallback callback, HttpContext context, Object state)
        {
            _callback = callback;
            _context = context;
            _state = state;
            _completed = false;
        }

        /// <summary>
        /// Queues the work and returns at once; the request stays open until the worker calls the
        /// callback.
        /// </summary>
        public void StartAsyncWork()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(StartAsyncTask), null);
        }

        private void StartAsyncTask(Object workItemState)
        {
            try
            {
            // Each parameter is null when absent, so only the queries named in the request run.
            // Several can be combined, and their fragments are written one after another with no
            // separator between them. For example, GetPrinterModel with rowindex=3 writes
            // "model&3".
            string IsGetColorfulProc = _context.Request["GetColorfulbyIP"];
            string IsGetPrinterModel = _context.Request["GetPrinterModel"];
            string IsGetPrinterStatus = _context.Request["GetPrinterStatus"];
            string IsGetSerialNumber = _context.Request["GetSerialNumber"];

            string IsGetMacAddress = _context.Request["GetMacAddress"];
            string IsGetPrinterTotalCount = _context.Request["GetPrinterTotalCount"];
            string IsGetPrinterMonoTotalCount = _context.Request["GetPrinterMonoTotalCount"];
            string IsGetPrinterColorTotalCount = _context.Request["GetPrinterColorTotalCount"];

            string IsGetBlackLevel = _context.Request["GetBlackLevel"];
            string IsGetCyanLevel = _context.Request["GetCyanLevel"];
            string IsGetMagentaLevel = _context.Request["GetMagentaLevel"];
            string IsGetYellowLevel = _context.Request["GetYellowLevel"];
            string IsGetAlert = _context.Request["GetPrinterIsAlertByIP"];
            string IsGetAlertByName = _context.Request["GetPrinterIsAlertByName"];

            // The row index is HTML-encoded and echoed back after "&" so the client can tell which
            // grid row a reply belongs to.
            string RowIndex = HttpUtility.HtmlEncode(_context.Request["rowindex"]);
            HttpCookie myCookie = _context.Request.Cookies["Avalon"];

            string preferredCulture;

            // A missing cookie counts as zh-CN.
            if (myCookie == null)
            {
                preferredCulture = "Language=zh-CN";
            }
            else
            {
                preferredCulture = myCookie.Value;
            }

            // The cookie value must equal "Language=zh-CN" or "Language=zh-TW" exactly; any other
            // value falls to en-US. Both cultures are set so the resource lookups and the percent
            // formatting below use the chosen language.
            if (preferredCulture == "Language=zh-CN")
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            }
            else if (preferredCulture == "Language=zh-TW")
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-TW");
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            }
            else
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            }

            if (IsGetColorfulProc != null)
            {
                _context.Response.Write(GetPrinterColorful(IsGetColorfulProc) + "&" + RowIndex);
            }

            if (IsGetPrinterModel != null)
            {
                _context.Response.Write(GetPrinterModel(IsGetPrinterModel) + "&" + RowIndex);
            }

            // A status reply has three "&"-separated parts: the text, the row index and an image
            // path. An unreachable printer gets the Unknown text and the notexist image.
            if (IsGetPrinterStatus != null)
            {
                PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();
                bool NetWorkStatus = PrinterDataCollector.CheckNetworkStatus(IsGetPrinterStatus);
                if (!NetWorkStatus)
                {
                    _context.Response.Write(HttpContext.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString() + "&" + RowIndex + "&" + "/Images/servicepulse_notexist.gif");
                }
                else
                {
                    _context.Response.Write(GetPrinterStatus(IsGetPrinterStatus) + "&" + RowIndex + "&" + GetPrinterStatusSrc(IsGetPrinterStatus));
                }
            }
            if (IsGetSerialNumber != null)
            {
                _context.Response.Write(GetSerialNumber(IsGetSerialNumber) + "&" + RowIndex);
            }
            if (IsGetMacAddress != null)
            {
                _context.Response.Write(GetMacAddress(IsGetMacAddress) + "&" + RowIndex);
            }
            if (IsGetPrinterTotalCount != null)
            {
                _context.Response.Write(GetPrinterTotalCount(IsGetPrinterTotalCount) + "&" + RowIndex);
            }
            if (IsGetPrinterMonoTotalCount != null)
            {
                _context.Response.Write(GetPrinterMonoTotalCount(IsGetPrinterMonoTotalCount) + "&" + RowIndex);
            }
            if (IsGetPrinterColorTotalCount != null)
            {
                _context.Response.Write(GetPrinterColorTotalCount(IsGetPrinterColorTotalCount) + "&" + RowIndex);
            }
            if (IsGetAlert != null)
            {
                // The name parameter may be null here, because only the IP parameter decides
                // whether this branch runs.
                _context.Response.Write(this.GetPrinterIsAlert(IsGetAlert, IsGetAlertByName) + "&" + RowIndex);
            }
            if (IsGetBlackLevel != null)
            {
                _context.Response.Write(GetBlackLevel(IsGetBlackLevel) + "&" + RowIndex);
            }
            if (IsGetCyanLevel != null)
            {
                _context.Response.Write(GetCyanLevel(IsGetCyanLevel) + "&" + RowIndex);
            }
            if (IsGetMagentaLevel != null)
            {
                _context.Response.Write(GetMagentLevel(IsGetMagentaLevel) + "&" + RowIndex);
            }
            if (IsGetYellowLevel != null)
            {
                _context.Response.Write(this.GetYellowLevel(IsGetYellowLevel) + "&" + RowIndex);
            }

            }
            catch (Exception)
            {
                // A failed query leaves the reply incomplete, but the request is still ended below.
            }
            finally
            {
                // Running these steps in finally guarantees the request is ended even when a query
                // throws. The flag is set first, so IsCompleted already reads true inside the
                // callback.
                _completed = true;
                _callback(this);
            }
        }

        /// <summary>
        /// Returns an empty string when the printer fails the network check; otherwise it returns
        /// the string value read at the given SNMP OID.
        /// </summary>
        private string GetPrinterModel(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();
            bool NetWorkStatus = PrinterDataCollector.CheckNetworkStatus(printerIP);
            if (!NetWorkStatus)
            {
                return "";
            }

            return PrinterDataCollector.getOidValueStringBySNMP(printerIP, "1.3.6.1.2.1.25.3.2.1.3.1");
        }

        /// <summary>
        /// Reads an SNMP column of strings. Any entry other than exactly "black" (case-sensitive)
        /// marks the printer Colorful, so ["black","cyan"] gives Colorful. An empty list gives
        /// Mono, while a null list or an unreachable printer gives Unknown.
        /// </summary>
        private string GetPrinterColorful(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();
            bool NetWorkStatus = PrinterDataCollector.CheckNetworkStatus(printerIP);
            if (!NetWorkStatus)
            {
                return HttpContext.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
            }

            bool result = false;

            List<string> listColor = new List<string>();

            listColor = PrinterDataCollector.getWalkStringValue(printerIP, "1.3.6.1.2.1.43.12.1.1.4");
            if (listColor != null)
            {
                for (int i = 0; i < listColor.Count; i++)
                {
                    if (listColor[i] != "black")
                    {
                        result = true;
                        break;
                    }
                }

                if (result)
                {
                    return HttpContext.GetGlobalResourceObject("PrinterStatusMonitor", "Colorful").ToString();
                }
                else
                {
                    return HttpContext.GetGlobalResourceObject("PrinterStatusMonitor", "Mono").ToString();
                }
            }

            return HttpContext.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
        }

        /// <summary>
        /// Makes no network check of its own; the caller checks first. The SNMP integer maps 2 to
        /// Running, 3 to Warning, 4 to Testing and 5 to Closed, and any other value to Unknown.
        /// </summary>
        protected string GetPrinterStatus(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();

            int printerstatus = PrinterDataCollector.getOidValueIntBySNMP(printerIP, "1.3.6.1.2.1.25.3.2.1.5.1");

            switch (printerstatus)
            {
                case 2:
                    return HttpContext.GetGlobalResourceObject("PrinterStatusMonitor", "Running").ToString();
                case 3:
                    return HttpContext.GetGlobalResourceObject("PrinterStatusMonitor", "Warning").ToString();
                case 4:
                    return HttpContext.GetGlobalResourceObject("PrinterStatusMonitor", "Testing").ToString();
                case 5:
                    return HttpContext.GetGlobalResourceObject("PrinterStatusMonitor", "Closed").ToString();
                default:
                    return HttpContext.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();

            }
        }


        /// <summary>
        /// Repeats the same SNMP query to pick an image path: 3 and 4 share the failed image, and
        /// anything outside 2 to 5 gets the notexist image.
        /// </summary>
        private string GetPrinterStatusSrc(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();

            int printerstatus = PrinterDataCollector.getOidValueIntBySNMP(printerIP, "1.3.6.1.2.1.25.3.2.1.5.1");

            switch (printerstatus)
            {
                case 2:
                    return "/Images/servicepulse_running.gif";
                case 3:
                    return "/Images/servicepulse_failed.gif";
                case 4:
                    return "/Images/servicepulse_failed.gif";
                case 5:
                    return "/Images/servicepulse_stoped.gif";
                default:
                    return "/Images/servicepulse_notexist.gif";
            }
        }


        /// <summary>
        /// An unreachable printer yields an empty serial number rather than an error.
        /// </summary>
        private string GetSerialNumber(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();
            bool NetWorkStatus = PrinterDataCollector.CheckNetworkStatus(printerIP);
            if (!NetWorkStatus)
            {
                return "";
            }

            return PrinterDataCollector.getOidValueStringBySNMP(printerIP, "1.3.6.1.2.1.43.5.1.1.17.1");
        }

        private string GetMacAddress(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();
            bool NetWorkStatus = PrinterDataCollector.CheckNetworkStatus(printerIP);
            if (!NetWorkStatus)
            {
                return "";
            }

            // The vendor id returned over SNMP selects between two OIDs that differ only in their
            // last component; a vendor id of "1129" takes the one ending in 2.
            if (PrinterDataCollector.GetVendorIdBySNMP(printerIP) == "1129")
            {
                return PrinterDataCollector.getOidValueStringBySNMP(printerIP, "1.3.6.1.2.1.2.2.1.6.2");
            }

            return PrinterDataCollector.getOidValueStringBySNMP(printerIP, "1.3.6.1.2.1.2.2.1.6.1");
        }

        /// <summary>
        /// Unreachable printers report "0". This total is read live over SNMP, while the mono and
        /// color totals below come from stored PrintCountInfo records.
        /// </summary>
        private string GetPrinterTotalCount(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();
            bool NetWorkStatus = PrinterDataCollector.CheckNetworkStatus(printerIP);
            if (!NetWorkStatus)
            {
                return "0";
            }

            return PrinterDataCollector.getOidValueStringBySNMP(printerIP, "1.3.6.1.2.1.43.10.2.1.4.1.1");
        }

        /// <summary>
        /// The network check still gates this stored value, so an offline printer shows "0" even
        /// when a record exists. A missing record also gives "0".
        /// </summary>
        private string GetPrinterMonoTotalCount(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();
            bool NetWorkStatus = PrinterDataCollector.CheckNetworkStatus(printerIP);
            if (!NetWorkStatus)
            {
                return "0";
            }

            Entity.PrintCountInfoEntity result = Business.PrintCountInfoBLL.GetPrintCountInfoByIP(printerIP);
            if (result != null)
            {
                return result.PtrMonoTotalCount.ToString();
            }
            else
            {

                return "0";
            }
        }

        /// <summary>
        /// Same rule as the mono count, returning the stored color total instead.
        /// </summary>
        private string GetPrinterColorTotalCount(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();
            bool NetWorkStatus = PrinterDataCollector.CheckNetworkStatus(printerIP);
            if (!NetWorkStatus)
            {
                return "0";
            }

            Entity.PrintCountInfoEntity result = Business.PrintCountInfoBLL.GetPrintCountInfoByIP(printerIP);
            if (result != null)
            {
                return result.PtrColorTotalCount.ToString();
            }
            else
            {

                return "0";
            }
        }

        /// <summary>
        /// Makes no network check; it returns the string form of whatever the monitored-printer
        /// lookup gives for this IP and name.
        /// </summary>
        private string GetPrinterIsAlert(string printerIP, string printerName)
        {
            return Business.MonitoredPrintersBLL.GetMinitoredByIPandName(printerIP, printerName).ToString();
        }

        /// <summary>
        /// Loads all supply records, then keeps those with this IP, type 3 and a description
        /// containing "Black", and uses the first match. A negative level counts as 0, and a
        /// capacity of 0 or less gives "0.00%". The "0.00%" format multiplies by 100, so level 45
        /// of 60 gives 0.75, shown as "75.00%" in en-US. A failed network check, a null list or no
        /// match also gives "0.00%".
        /// </summary>
        private string GetBlackLevel(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();
            bool NetWorkStatus = PrinterDataCollector.CheckNetworkStatus(printerIP);
            if (!NetWorkStatus)
            {
                return "0.00%";
            }

            List<PrintControl.Entity.SuppliesInfoEntity> list = Business.SuppliesInfoBLL.GetSuppliesInfos();
            if (list == null)
            {
                return "0.00%";
            }

            list = list.Where(q => q.PrinterIP == printerIP && q.PtrMarkerSuppliesDescription.Contains("Black") && q.PtrMarkerSuppliesType == 3).ToList();
            Entity.SuppliesInfoEntity lresult = list.Count() > 0 ? list.First() : null;

            if (lresult != null)
            {
                int levnum = 0;
                if (lresult.PtrMarkerSuppliesLevel >= 0)
                {
                    levnum = lresult.PtrMarkerSuppliesLevel;
                }

                if (lresult.PtrMarkerSuppliesMaxCapacity <= 0)
                {
                    return "0.00%";
                }

                double result = Convert.ToDouble(levnum) / Convert.ToDouble(lresult.PtrMarkerSuppliesMaxCapacity);

                return string.Format("{0:0.00%}", result);
            }
            else
            {
                return "0.00%";
            }
        }

        /// <summary>
        /// Same rules as the black level, matching descriptions that contain "Cyan"; the substring
        /// test is case-sensitive.
        /// </summary>
        private string GetCyanLevel(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();
            bool NetWorkStatus = PrinterDataCollector.CheckNetworkStatus(printerIP);
            if (!NetWorkStatus)
            {
                return "0.00%";
            }

            List<PrintControl.Entity.SuppliesInfoEntity> list = PrintControl.Business.SuppliesInfoBLL.GetSuppliesInfos();
            if (list == null)
            {
                return "0.00%";
            }

            list = list.Where(q => q.PrinterIP == printerIP && q.PtrMarkerSuppliesDescription.Contains("Cyan") && q.PtrMarkerSuppliesType == 3).ToList();
            Entity.SuppliesInfoEntity lresult = list.Count() > 0 ? list.First() : null;

            if (lresult != null)
            {
                int levnum = 0;
                if (lresult.PtrMarkerSuppliesLevel >= 0)
                {
                    levnum = lresult.PtrMarkerSuppliesLevel;
                }

                if (lresult.PtrMarkerSuppliesMaxCapacity <= 0)
                {
                    return "0.00%";
                }

                double result = Convert.ToDouble(levnum) / Convert.ToDouble(lresult.PtrMarkerSuppliesMaxCapacity);

                return string.Format("{0:0.00%}", result);
            }
            else
            {

                return "0.00%";
            }


        }

        /// <summary>
        /// Same rules as the black level. The substring "Magent" also matches descriptions
        /// containing "Magenta".
        /// </summary>
        private string GetMagentLevel(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();
            bool NetWorkStatus = PrinterDataCollector.CheckNetworkStatus(printerIP);
            if (!NetWorkStatus)
            {
                return "0.00%";
            }

            List<PrintControl.Entity.SuppliesInfoEntity> list = Business.SuppliesInfoBLL.GetSuppliesInfos();
            if (list == null)
            {
                return "0.00%";
            }

            list = list.Where(q => q.PrinterIP == printerIP && q.PtrMarkerSuppliesDescription.Contains("Magent") && q.PtrMarkerSuppliesType == 3).ToList();
            Entity.SuppliesInfoEntity lresult = list.Count() > 0 ? list.First() : null;

            if (lresult != null)
            {
                int levnum = 0;
                if (lresult.PtrMarkerSuppliesLevel >= 0)
                {
                    levnum = lresult.PtrMarkerSuppliesLevel;
                }

                if (lresult.PtrMarkerSuppliesMaxCapacity <= 0)
                {
                    return "0.00%";
                }

                double result = Convert.ToDouble(levnum) / Convert.ToDouble(lresult.PtrMarkerSuppliesMaxCapacity);

                return string.Format("{0:0.00%}", result);
            }
            else
            {

                return "0.00%";
            }
        }

        /// <summary>
        /// Same rules as the black level, matching descriptions that contain "Yellow"; a negative
        /// level still counts as 0.
        /// </summary>
        private string GetYellowLevel(string printerIP)
        {
            PrinterInforHelper PrinterDataCollector = new PrinterInforHelper();
            bool NetWorkStatus = PrinterDataCollector.CheckNetworkStatus(printerIP);
            if (!NetWorkStatus)
            {
                return "0.00%";
            }

            List<PrintControl.Entity.SuppliesInfoEntity> list = Business.SuppliesInfoBLL.GetSuppliesInfos();
            if (list == null)
            {
                return "0.00%";
            }

            list = list.Where(q => q.PrinterIP == printerIP && q.PtrMarkerSuppliesDescription.Contains("Yellow") && q.PtrMarkerSuppliesType == 3).ToList();
            Entity.SuppliesInfoEntity lresult = list.Count() > 0 ? list.First() : null;

            if (lresult != null)
            {
                int levnum = 0;
                if (lresult.PtrMarkerSuppliesLevel >= 0)
                {
                    levnum = lresult.PtrMarkerSuppliesLevel;
                }

                if (lresult.PtrMarkerSuppliesMaxCapacity <= 0)
                {
                    return "0.00%";
                }

                double result = Convert.ToDouble(levnum) / Convert.ToDouble(lresult.PtrMarkerSuppliesMaxCapacity);

                return string.Format("{0:0.00%}", result);
            }
            else
            {
                return "0.00%";
            }
        }
    }
}
