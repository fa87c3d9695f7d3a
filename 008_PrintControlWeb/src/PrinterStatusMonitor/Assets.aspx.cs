/*
 * Serves a printer asset page. On first load and on search it reads the printers from PrintersBLL,
 * filters them by the IP, name, vendor and device-state controls, and sorts them by the column and
 * direction kept in view state. It then binds them to a grid whose device fields hold placeholder
 * text and registers client script calls for those fields. Export repeats the same filters on a
 * freshly loaded list, reads each printer's data right away through SNMP and the supplies and
 * count tables, and sends an HTML table as an Excel download. Both paths are gated on the
 * registration info enabling printer status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using PrintControl.Entity;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Web.Common;
using PrintControl.Common.DataStructure;

namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class Assets : BasePage
    {
        /// <summary>
        /// Shared by every request and user of the page because it is static. The fill and the
        /// export each load their own list from PrintersBLL rather than using this one.
        /// </summary>
        public static List<PrinterWithServerInfo> _psinfoLst = new List<PrinterWithServerInfo>();
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs before the IsPostBack check, so the master page's accordion gets the same
            // fixed selected pane on every request, postbacks included.
            AjaxControlToolkit.Accordion accMenu = (AjaxControlToolkit.Accordion)Master.FindControl("accMenu");
            accMenu.SelectedIndex = 6;
            // On postbacks the printer list is not reloaded here; FillPrinterList runs again only
            // from btnSearch_Click.
            if (IsPostBack)
            {
                return;
            }
            FillPrinterList();
        }

        /// <summary>
        /// Kept in view state so it survives postbacks, and reads as Ascending until something
        /// stores a value. FillPrinterList uses it to choose between OrderBy and OrderByDescending.
        /// </summary>
        public SortDirection GridViewSortDirection
        {

            get
            {
                if (ViewState["sort"] != null)
                    return (SortDirection)ViewState["sort"];
                return SortDirection.Ascending;
            }
            set { ViewState["sort"] = value; }
        }

        /// <summary>
        /// Kept in view state and defaults to PrinterName. The name is looked up as a property of
        /// MonitoredPrintersEntity to learn its type, and it is also passed to
        /// Utility.DynamicLambda to build a key selector over PrinterWithServerInfo.
        /// </summary>
        private string SortColumn
        {
            get
            {
                if (ViewState["sortColumn"] != null)
                    return (string)ViewState["sortColumn"];
                return "PrinterName";
            }
            set { ViewState["sortColumn"] = value; }
        }

        /// <summary>
        /// ASP.NET accepts a MasterPageFile change only during PreInit, before the master is
        /// applied, so the choice between the two masters must be made here and not in Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (PrintControl.Business.OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        /// <summary>
        /// Builds the grid rows. The order is: load, filter by IP and name, sort, then filter per
        /// printer by type, vendor and live device state. The result is stored in view state and
        /// bound, and then the client calls are registered.
        /// </summary>
        private void FillPrinterList()
        {
            // When registration info is missing or does not enable printer status, the method
            // returns before binding, so the grid keeps whatever it showed before (nothing on
            // first load).
            if (ProductInfo.RegInfo == null || ProductInfo.RegInfo.IsPrinterStatus != "Y")
                return;
            PrinterInforHelper phelper = new PrinterInforHelper();
            // This local has the same name as the static field and hides it, so all filtering and
            // sorting below work on this per-call list only.
            List<PrinterWithServerInfo> _psinfoLst = PrintersBLL.GetPrintersWithServer();

            string printerIp = txtPrinterIp.Text;
            // The IP and name filters are case-sensitive substring matches. For example, the name
            // text "Lab" keeps "Lab-1" and "MainLab" but drops "lab-2". An empty box applies no
            // filter.
            if (!string.IsNullOrEmpty(printerIp))
            {
                _psinfoLst = _psinfoLst.Where(q => q.PrinterIp.Contains(printerIp)).ToList();
            }

            string printerName = txtPrinterName.Text;
            if (!string.IsNullOrEmpty(printerName))
            {
                _psinfoLst = _psinfoLst.Where(q => q.PrinterName.Contains(printerName)).ToList();
            }

            // Only the property's type is taken from MonitoredPrintersEntity; it decides which key
            // type the sort lambda is built with.
            var persTyeps = typeof(PrintControl.Entity.MonitoredPrintersEntity);
            var prosTypesPer = persTyeps.GetProperty(SortColumn).PropertyType;

            // A string property gets a string key, an int property gets an int key, and any other
            // type falls to a decimal key. For example, the default PrinterName is a string, so
            // the first branch's OrderBy runs.
            if (GridViewSortDirection == SortDirection.Ascending)
            {
                if (prosTypesPer == typeof(string))
                {
                    _psinfoLst = _psinfoLst.OrderBy(PrintControl.Common.Utility.DynamicLambda<PrinterWithServerInfo, string>(SortColumn)).ToList();
                }
                else if (prosTypesPer == typeof(int))
                {
                    _psinfoLst = _psinfoLst.OrderBy(PrintControl.Common.Utility.DynamicLambda<PrinterWithServerInfo, int>(SortColumn)).ToList();
                }
                else
                {
                    _psinfoLst = _psinfoLst.OrderBy(PrintControl.Common.Utility.DynamicLambda<PrinterWithServerInfo, decimal>(SortColumn)).ToList();
                }
            }
            else
            {
                if (prosTypesPer == typeof(string))
                {
                    _psinfoLst = _psinfoLst.OrderByDescending(PrintControl.Common.Utility.DynamicLambda<PrinterWithServerInfo, string>(SortColumn)).ToList();
                }
                else if (prosTypesPer == typeof(int))
                {
                    _psinfoLst = _psinfoLst.OrderByDescending(PrintControl.Common.Utility.DynamicLambda<PrinterWithServerInfo, int>(SortColumn)).ToList();
                }
                else
                {
                    _psinfoLst = _psinfoLst.OrderByDescending(PrintControl.Common.Utility.DynamicLambda<PrinterWithServerInfo, decimal>(SortColumn)).ToList();
                }
            }

            // Columns are added without a type, so each holds string values. The grid's markup
            // binds to these column names.
            DataTable dtPrinters = new DataTable();
            dtPrinters.Columns.Add("temple_id");
            dtPrinters.Columns.Add("PtrDeviceStatus");
            dtPrinters.Columns.Add("printer_name");
            dtPrinters.Columns.Add("ip");
            dtPrinters.Columns.Add("SerialNumber");
            dtPrinters.Columns.Add("MacAddress");
            dtPrinters.Columns.Add("PtrVendor");
            dtPrinters.Columns.Add("PtrModel");
            dtPrinters.Columns.Add("PtrIsColorful");
            dtPrinters.Columns.Add("PtrTotalCount");
            dtPrinters.Columns.Add("PtrMonoTotalCount");
            dtPrinters.Columns.Add("PtrColorTotalCount");
            dtPrinters.Columns.Add("PtrColorBlack");
            dtPrinters.Columns.Add("PtrColorCyan");
            dtPrinters.Columns.Add("PtrColorMagenta");
            dtPrinters.Columns.Add("PtrColorYellow");

            foreach (var psinfo in _psinfoLst)
            {
                // Only an exactly empty IP is skipped; a null IP passes this check.
                if (psinfo.PrinterIp == string.Empty)
                {
                    continue;
                }
                // Only printers whose isVirtual is exactly "N" are shown; any other value,
                // including lowercase "n", is skipped.
                if (psinfo.isVirtual != "N")
                {
                    continue;
                }
                // NewRow only creates a row with this table's schema. The row joins the table only
                // at Rows.Add, so a continue further down simply drops it.
                DataRow dr = dtPrinters.NewRow();
                // These fields show placeholder text at bind time. Only the name, IP and vendor
                // are filled with real data on the server.
                dr["PtrDeviceStatus"] = "正在加载中...";
                string printerNameFmt = psinfo.PrinterName;
                dr["printer_name"] = printerNameFmt;
                dr["ip"] = psinfo.PrinterIp;
                dr["SerialNumber"] = "正在加载中...";
                dr["MacAddress"] = "正在加载中...";
                // This is one PrintersBLL lookup per printer, by IP, to get the type shown as the
                // vendor.
                PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(psinfo.PrinterIp);
                dr["PtrVendor"] = printer.PrinterType;
                string selectedVendor = this.DropDownList1.SelectedValue;
                // The vendor filter is a case-insensitive substring match on PrinterType. For
                // example, a selected value "canon" keeps a type "Canon iR". An empty selected
                // value keeps every printer.
                if (!string.IsNullOrEmpty(selectedVendor) && !printer.PrinterType.ToLower().Contains(selectedVendor.ToLower()))
                {
                    continue;
                }
                dr["PtrModel"] = "正在加载中...";     
                dr["PtrIsColorful"] = "正在加载中...";
                dr["PtrTotalCount"] = "正在加载中...";
                dr["PtrMonoTotalCount"] = "正在加载中...";
                dr["PtrColorTotalCount"] = "正在加载中...";
                dr["PtrColorMagenta"] = "正在加载中...";
                dr["PtrColorYellow"] = "正在加载中...";
                dr["PtrColorBlack"] = "正在加载中...";
                dr["PtrColorCyan"] = "正在加载中...";

                // The state filter is keyed on the selected item's text, not its value. An empty
                // text disables it, and then no SNMP query is made here.
                string deviceStatus = this.ddlDeviceState.SelectedItem.Text;
                if (!string.IsNullOrEmpty(deviceStatus))
                {
                    // This is a live SNMP read for each remaining printer, made only while a state
                    // is selected, so filtering by state costs one network query per row.
                    int status = phelper.getOidValueIntBySNMP(psinfo.PrinterIp, "1.3.6.1.2.1.25.3.2.1.5.1");
                    string monitorStatus;

                    // Codes 2 to 5 get their own resource text; 1 and any other value, including
                    // an unexpected or failed read, fall to the Unknown text.
                    switch (status)
                    {
                        //1="unknown"
                        //2="running"
                        //3="warning"
                        //4="testing"
                        //5="down"
                        case 2:
                            monitorStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Running").ToString();
                            break;
                        case 3:
                            monitorStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Warning").ToString();
                            break;
                        case 4:
                            monitorStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Testing").ToString();
                            break;
                        case 5:
                            monitorStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Closed").ToString();
                            break;
                        default:
                            monitorStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                            break;
                    }
                    // The localized text is compared with the dropdown's item text, so the two
                    // must match exactly. For example, a reading of 5 yields the Closed text, and
                    // with the Running item selected that row is skipped.
                    if (monitorStatus != deviceStatus)
                    {
                        continue;
                    }
                }

                dtPrinters.Rows.Add(dr);
            }
            // The DataTable is kept in view state and then bound from there, which makes the whole
            // table part of the page's view state.
            ViewState["ViewDT"] = dtPrinters;
            GridViewEmptyDataTest.DataSource = ViewState["ViewDT"] as DataTable;
            GridViewEmptyDataTest.DataBind();
            // Each call is registered under its own key, so each runs once per response. Going
            // through ScriptManager lets them run after an UpdatePanel partial postback as well as
            // a full load. Their names match the placeholder columns filled above.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getPrinterStatus", "getPrinterStatus();", true);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getPrinterModel", "getPrinterModel();", true);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getColorful", "getColorful();", true);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getPrinterSerialNumber", "getPrinterSerialNumber();", true);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getPrinterMacAddress", "getPrinterMacAddress();", true);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getPrinterTotalCount", "getPrinterTotalCount();", true);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getPrinterMonoTotalCount", "getPrinterMonoTotalCount();", true);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getPrinterColorTotalCount", "getPrinterColorTotalCount();", true);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getBlackLevel", "getBlackLevel();", true);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getCyanLevel", "getCyanLevel();", true);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getMagentaLevel", "getMagentaLevel();", true);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "getYellowLevel", "getYellowLevel();", true);
        }

        /// <summary>
        /// This is the only postback path that rebuilds the grid. It uses the current filter boxes
        /// and the sort kept in view state.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            FillPrinterList();
        }

        /// <summary>
        /// Writes a 15-column HTML table sent as an .xls attachment. Unlike the grid, every value
        /// comes from live SNMP reads or database tables, and the rows are not sorted, so they keep
        /// the order GetPrintersWithServer returned.
        /// </summary>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder strOrders = new System.Text.StringBuilder();
            // The header cells are localized resource strings. Every data row below must append
            // exactly 15 cells in this same order, or the columns shift.
            strOrders.Append("<table border='1' style='border-collapse: collapse;'>");
            strOrders.Append("<tr>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "DeviceStatus").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterName").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "IPAddress").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "SerialNumber").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "MacAddress").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterVendor").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterModel").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterColor").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "TotalCount").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "MonoTotalCount").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "ColorTotalCount").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Black").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Cyan").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Magenta").ToString()).Append("</td>");
            strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Yellow").ToString()).Append("</td>");
            strOrders.Append("</tr>");
            PrinterInforHelper phelper = new PrinterInforHelper();
            string printerIp = txtPrinterIp.Text;
            // These filters run on a list loaded for this request only.
            List<PrinterWithServerInfo> exportLst = (ProductInfo.RegInfo == null || ProductInfo.RegInfo.IsPrinterStatus != "Y") ? new List<PrinterWithServerInfo>() : PrintersBLL.GetPrintersWithServer();
            if (!string.IsNullOrEmpty(printerIp))
            {
                exportLst = exportLst.Where(q => q.PrinterIp.Contains(printerIp)).ToList();
            }

            string printerName = txtPrinterName.Text;
            if (!string.IsNullOrEmpty(printerName))
            {
                exportLst = exportLst.Where(q => q.PrinterName.Contains(printerName)).ToList();
            }
            // The skip rules for empty IP, non-"N" isVirtual, vendor and device state match
            // FillPrinterList. Here, though, the state filter is applied only after the model,
            // serial and MAC have been read.
            foreach (PrinterWithServerInfo printer in exportLst)
            {
                if (printer.PrinterIp == string.Empty)
                {
                    continue;
                }
                if (printer.isVirtual != "N")
                {
                    continue;
                }

                string printerNameFmt = printer.PrinterName;
                PrintersEntity pentity = PrintersBLL.GetPrinterByPrinterIP(printer.PrinterIp);
                string vendor = "";
                // A PrinterType of exactly empty leaves vendor as "", so when any vendor is
                // selected such printers are dropped by the filter below.
                if (printer != null && pentity.PrinterType != string.Empty)
                {
                    vendor = pentity.PrinterType;
                }
                string selectedVendor = this.DropDownList1.SelectedValue;
                // As in the grid, the vendor filter is a case-insensitive substring match.
                if (!string.IsNullOrEmpty(selectedVendor) && !vendor.ToLower().Contains(selectedVendor.ToLower()))
                {
                    continue;
                }
                // Model and serial number come from SNMP string reads, one network query each per
                // exported printer.
                string printerModel = phelper.getOidValueStringBySNMP(printer.PrinterIp, "1.3.6.1.2.1.25.3.2.1.3.1");
                string sn = phelper.getOidValueStringBySNMP(printer.PrinterIp, "1.3.6.1.2.1.43.5.1.1.17.1");
                string printerMac;
                // When the vendor id read over SNMP equals "1129", the MAC is read from the OID
                // ending in .2 instead of the one ending in .1.
                if (phelper.GetVendorIdBySNMP(printer.PrinterIp) == "1129")
                {
                    printerMac = phelper.getOidValueStringBySNMP(printer.PrinterIp, "1.3.6.1.2.1.2.2.1.6.2");
                }
                else
                {
                    printerMac = phelper.getOidValueStringBySNMP(printer.PrinterIp, "1.3.6.1.2.1.2.2.1.6.1");
                }
                string monitorStatus = "";
                // Uses the same code-to-text mapping as FillPrinterList, so the exported status
                // text matches what the dropdown compares against.
                int temp = phelper.getOidValueIntBySNMP(printer.PrinterIp, "1.3.6.1.2.1.25.3.2.1.5.1");

                switch (temp)
                {
                    case 2:
                        monitorStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Running").ToString();
                        break;
                    case 3:
                        monitorStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Warning").ToString();
                        break;
                    case 4:
                        monitorStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Testing").ToString();
                        break;
                    case 5:
                        monitorStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Closed").ToString();
                        break;
                    default:
                        monitorStatus = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                        break;
                }

                string deviceStatus = this.ddlDeviceState.SelectedItem.Text;
                // Unlike in the grid, the state filter applies even though the status was always
                // read; an empty item text still disables it.
                if (!string.IsNullOrEmpty(deviceStatus) && monitorStatus != deviceStatus)
                {
                    continue;
                }
                // The first seven cells are status, name, IP, serial, MAC, vendor and model,
                // matching the header order.
                strOrders.Append("<tr>");
                strOrders.Append("<td>").Append(monitorStatus).Append("</td>");
                strOrders.Append("<td>").Append(printerNameFmt).Append("</td>");
                strOrders.Append("<td>").Append(printer.PrinterIp).Append("</td>");
                strOrders.Append("<td>").Append(sn).Append("</td>");
                strOrders.Append("<td>").Append(printerMac).Append("</td>");
                strOrders.Append("<td>").Append(vendor).Append("</td>");
                strOrders.Append("<td>").Append(printerModel).Append("</td>");
                bool isColorful = false;
                List<string> colorInfo = new List<string>();
                // Walks an SNMP table of strings. If any entry is not exactly "black" the printer
                // is Colorful; an empty list gives Mono, and a null result gives Unknown. For
                // example, ["black","cyan"] gives Colorful and ["black"] gives Mono.
                colorInfo = phelper.getWalkStringValue(printer.PrinterIp, "1.3.6.1.2.1.43.12.1.1.4");//how many colors
                if (colorInfo != null)
                {
                    for (int i = 0; i < colorInfo.Count; i++)
                    {
                        if (colorInfo[i] != "black")
                        {
                            isColorful = true;
                            break;
                        }
                    }
                    if (isColorful)
                    {
                        strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Colorful").ToString()).Append("</td>");
                    }
                    else
                    {
                        strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Mono").ToString()).Append("</td>");
                    }
                }
                else
                {
                    strOrders.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString()).Append("</td>");
                }
                // The total count is read live over SNMP, while the mono and color totals come
                // from the stored PrintCountInfo for this IP.
                string total2 = phelper.getOidValueStringBySNMP(printer.PrinterIp, "1.3.6.1.2.1.43.10.2.1.4.1.1");
                strOrders.Append("<td>").Append(total2).Append("</td>");
                PrintCountInfoEntity printCountInfo = PrintCountInfoBLL.GetPrintCountInfoByIP(printer.PrinterIp);
                if (printCountInfo != null)
                {
                    strOrders.Append("<td>").Append(printCountInfo.PtrMonoTotalCount.ToString()).Append("</td>");
                    strOrders.Append("<td>").Append(printCountInfo.PtrColorTotalCount.ToString()).Append("</td>");
                }
                else
                {
                    // With no stored count record, both mono and color totals are written as 0 so
                    // the row keeps its 15 cells.
                    strOrders.Append("<td>").Append("0").Append("</td>");
                    strOrders.Append("<td>").Append("0").Append("</td>");
                }
                // The whole supplies list is loaded again inside the loop, once for each exported
                // printer.
                List<SuppliesInfoEntity> suppInfoLst = SuppliesInfoBLL.GetSuppliesInfos();
                if (suppInfoLst != null)
                {
                    // A supply matches on exact IP, a case-sensitive substring of its description,
                    // and a type of 3. Magenta is matched by "Magent".
                    List<SuppliesInfoEntity> lst = suppInfoLst.Where(q => q.PrinterIP == printer.PrinterIp && q.PtrMarkerSuppliesDescription.Contains("Black") && q.PtrMarkerSuppliesType == 3).ToList();
                    List<SuppliesInfoEntity> lstCyan = suppInfoLst.Where(q => q.PrinterIP == printer.PrinterIp && q.PtrMarkerSuppliesDescription.Contains("Cyan") && q.PtrMarkerSuppliesType == 3).ToList();
                    List<SuppliesInfoEntity> lstMagenaa = suppInfoLst.Where(q => q.PrinterIP == printer.PrinterIp && q.PtrMarkerSuppliesDescription.Contains("Magent") && q.PtrMarkerSuppliesType == 3).ToList();
                    List<SuppliesInfoEntity> lstYellow = suppInfoLst.Where(q => q.PrinterIP == printer.PrinterIp && q.PtrMarkerSuppliesDescription.Contains("Yellow") && q.PtrMarkerSuppliesType == 3).ToList();
                    // When several supplies match, only the first in list order is used.
                    SuppliesInfoEntity black = lst.Count() > 0 ? lst.First() : null;
                    SuppliesInfoEntity cyan = lstCyan.Count() > 0 ? lstCyan.First() : null;
                    SuppliesInfoEntity magenta = lstMagenaa.Count() > 0 ? lstMagenaa.First() : null;
                    SuppliesInfoEntity yellow = lstYellow.Count() > 0 ? lstYellow.First() : null;
                    if (black != null)
                    {
                        int blackLevelInt = 0;
                        // A negative level is counted as 0 before the division.
                        if (black.PtrMarkerSuppliesLevel >= 0)
                        {
                            blackLevelInt = black.PtrMarkerSuppliesLevel;
                        }
                        // A max capacity of zero or less gives 0.00% instead of dividing.
                        if (black.PtrMarkerSuppliesMaxCapacity <= 0)
                        {
                            strOrders.Append("<td>").Append("0.00%").Append("</td>");
                        }
                        else
                        {
                            // The percent format multiplies by 100 and keeps two decimals. For
                            // example, level 45 with max 180 gives 0.25, written as 25.00%.
                            double blackLevel = Convert.ToDouble(blackLevelInt) / Convert.ToDouble(black.PtrMarkerSuppliesMaxCapacity);

                            strOrders.Append("<td>").Append(string.Format("{0:0.00%}", blackLevel)).Append("</td>");
                        }
                    }
                    else
                    {
                        // A missing black supply also writes 0.00%, so the cell count stays fixed.
                        strOrders.Append("<td>").Append("0.00%").Append("</td>");
                    }
                    if (cyan != null)
                    {
                        int cyanLevelInt = 0;
                        if (cyan.PtrMarkerSuppliesLevel >= 0)
                        {
                            cyanLevelInt = cyan.PtrMarkerSuppliesLevel;
                        }
                        if (cyan.PtrMarkerSuppliesMaxCapacity <= 0)
                        {
                            strOrders.Append("<td>").Append("0.00%").Append("</td>");
                        }
                        else
                        {
                            double cyanLevel = Convert.ToDouble(cyanLevelInt) / Convert.ToDouble(cyan.PtrMarkerSuppliesMaxCapacity);

                            strOrders.Append("<td>").Append(string.Format("{0:0.00%}", cyanLevel)).Append("</td>");
                        }
                    }
                    else
                    {
                        strOrders.Append("<td>").Append("0.00%").Append("</td>");
                    }

                    if (magenta != null)
                    {

                        int magentaLevelInt = 0;
                        if (magenta.PtrMarkerSuppliesLevel >= 0)
                        {
                            magentaLevelInt = magenta.PtrMarkerSuppliesLevel;
                        }
                        if (magenta.PtrMarkerSuppliesMaxCapacity <= 0)
                        {
                            strOrders.Append("<td>").Append("0.00%").Append("</td>");
                        }
                        else
                        {
                            double magentaLevel = Convert.ToDouble(magentaLevelInt) / Convert.ToDouble(magenta.PtrMarkerSuppliesMaxCapacity);
                            strOrders.Append("<td>").Append(string.Format("{0:0.00%}", magentaLevel)).Append("</td>");
                        }
                    }
                    else
                    {
                        strOrders.Append("<td>").Append("0.00%").Append("</td>");
                    }
                    if (yellow != null)
                    {
                        int yellowLevelInt = 0;
                        if (yellow.PtrMarkerSuppliesLevel >= 0)
                        {
                            yellowLevelInt = yellow.PtrMarkerSuppliesLevel;
                        }
                        if (yellow.PtrMarkerSuppliesMaxCapacity <= 0)
                        {
                            strOrders.Append("<td>").Append("0.00%").Append("</td>");

                        }
                        else
                        {
                            double yellowLevel = Convert.ToDouble(yellowLevelInt) / Convert.ToDouble(yellow.PtrMarkerSuppliesMaxCapacity);
                            strOrders.Append("<td>").Append(string.Format("{0:0.00%}", yellowLevel)).Append("</td>");
                        }

                    }
                    else
                    {
                        strOrders.Append("<td>").Append("0.00%").Append("</td>");
                    }
                }
                else
                {
                    // With no supplies list at all, all four ink cells are written as 0.00%.
                    strOrders.Append("<td>").Append("0.00%").Append("</td>");
                    strOrders.Append("<td>").Append("0.00%").Append("</td>");
                    strOrders.Append("<td>").Append("0.00%").Append("</td>");
                    strOrders.Append("<td>").Append("0.00%").Append("</td>");
                }
                strOrders.Append("</tr>");
            }
            strOrders.Append("</table>");
            // Clearing the response drops the page markup buffered so far, so only the table below
            // is sent.
            Response.Clear();
            Response.Buffer = true;
            // The charset header, the content encoding and the meta tag all declare GB2312, so the
            // bytes and their declared encoding agree.
            Response.Charset = "GB2312";
            HttpContext.Current.Response.ContentType = "application/ms-excel";
            DateTime t = DateTime.Now;
            string timeStr = t.ToString("yyyy-MM-dd HH:mm:ss");
            // The file name carries the local time of the export.
            HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename=Assets_{0}.xls", timeStr));
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            Response.Write("<html><head><meta http-equiv=Content-Type content=\"text/html; charset=GB2312\">");
            Response.Write(strOrders);
            Response.Write("</body></html>");
            // Response.End stops the request right here, so the page itself is not rendered after
            // the download.
            Response.End();
        }

        /// <summary>
        /// For each data row it sets the status image in the second cell (index 1) to one fixed
        /// image.
        /// </summary>
        protected void gvPrinters_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                string temp = e.Row.Cells[1].Text.Trim();

                // FindControl searches the cell for the image control; the cast assumes
                // btnImgStatus is an Image.
                Image btnImt = (Image)e.Row.Cells[1].FindControl("btnImgStatus");
                btnImt.ImageUrl = "~/Images/servicepulse_notexist.gif";
            }
        }
    }
}
