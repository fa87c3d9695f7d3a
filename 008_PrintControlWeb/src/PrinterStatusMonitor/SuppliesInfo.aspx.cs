/*
 * Lists printer supplies in a sortable, paged grid and exports the same data as an Excel download.
 * FillPrinterList loads every supply record from SuppliesInfoBLL and narrows it by an IP substring
 * and by a printer model read over SNMP. It then sorts the list by the column and direction kept
 * in ViewState, turns each reachable printer's supplies into display rows filtered by the type and
 * colour drop-downs, and binds the result. Search, paging and sorting all run FillPrinterList
 * again on postback. btnAddManual_Click repeats the same filtering without sorting and writes an
 * HTML table as the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrintControl.Entity;
using PrintControl.Business;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PrintControl.Common;

namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class SuppliesInfo : PrintControl.Web.Common.BasePage
    {
        /// <summary>
        /// Kept in ViewState so the direction survives postbacks. When nothing is stored yet, it
        /// reads as Ascending.
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            get
            {
                if (ViewState["sort"] != null)
                {
                    return (SortDirection)ViewState["sort"];
                }
                return SortDirection.Ascending;

            }
            set
            { ViewState["sort"] = value; }
        }

        /// <summary>
        /// Holds the name of a SuppliesInfoEntity property, because FillPrinterList looks it up by
        /// reflection. When nothing is stored yet, it defaults to "PrinterIP".
        /// </summary>
        private string SortColumn
        {
            get
            {
                if (ViewState["sortColumn"] != null)
                {
                    return (string)ViewState["sortColumn"];
                }
                return "PrinterIP";
            }
            set { ViewState["sortColumn"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // The menu selection is set on every request, postbacks included, so it comes before
            // the IsPostBack return.
            AjaxControlToolkit.Accordion acc = (AjaxControlToolkit.Accordion)this.Page.Master.FindControl("accMenu");
            acc.SelectedIndex = 6;
            // On a postback the grid is refreshed by the event handler that raised it, not here.
            if (this.IsPostBack)
                return;

            FillPrinterList();
        }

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

        private void FillPrinterList()
        {
            // Without registration info, or when IsPrinterStatus is not "Y", nothing is bound and
            // the grid keeps whatever it showed before.
            if (ProductInfo.RegInfo == null || ProductInfo.RegInfo.IsPrinterStatus != "Y")
            {
                return;
            }

            PrinterInforHelper printerInfo = new PrinterInforHelper();

            var suppliesInfos = SuppliesInfoBLL.GetSuppliesInfos();
            var printerip = txtPrinterIp.Text;
            if (!string.IsNullOrEmpty(printerip))
            {
                suppliesInfos = suppliesInfos.Where(q => q.PrinterIP.Contains(printerip)).ToList();
            }

            var printername = txtPrinterName.Text;
            // Model-name search: every reachable printer whose model string contains the text,
            // ignoring case, is kept. If none matches, the list is emptied.
            if (!string.IsNullOrEmpty(printername))
            {
                var matchedIps = new List<string>();
                for (int i = 0; i < suppliesInfos.Count; i++)
                {
                    // A printer that fails CheckNetworkStatus is not queried, so it can never
                    // match a model-name search. A printer with several supply rows is checked
                    // once per row.
                    var isReachable = printerInfo.CheckNetworkStatus(suppliesInfos[i].PrinterIP);
                    if (isReachable)
                    {
                        var printerModel = printerInfo.getOidValueStringBySNMP(suppliesInfos[i].PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                        if (printerModel.ToLower().Contains(printername.ToLower()))
                        {
                            // The matching printer is remembered; the list is filtered after the loop.
                            matchedIps.Add(suppliesInfos[i].PrinterIP);
                        }
                    }

                }
                // Every supply row whose IP is in matchedIps is kept, so all supplies of a
                // matching printer stay. Duplicate IPs in matchedIps make no difference, because
                // only Contains is used.
                suppliesInfos = suppliesInfos.Where(q => matchedIps.Contains(q.PrinterIP)).ToList();

            }
            var modelType = typeof(SuppliesInfoEntity);
            // The property's type decides which key type is passed to DynamicLambda in the sort
            // below.
            var propertyType = modelType.GetProperty(SortColumn).PropertyType;

            #region 按列排序

            // String and int properties are sorted by their own type, and any other property type
            // is read as decimal. The descending branch mirrors the ascending one.
            if (GridViewSortDirection == SortDirection.Ascending)
            {
                if (propertyType == typeof(string))
                {
                    suppliesInfos = suppliesInfos
                                .OrderBy(Utility.DynamicLambda<SuppliesInfoEntity, string>(SortColumn)).ToList();

                }
                else if (propertyType == typeof(int))
                {
                    suppliesInfos = suppliesInfos
                                .OrderBy(Utility.DynamicLambda<SuppliesInfoEntity, int>(SortColumn)).ToList();

                }
                else
                {
                    suppliesInfos = suppliesInfos
                                .OrderBy(Utility.DynamicLambda<SuppliesInfoEntity, decimal>(SortColumn)).ToList();
                }


            }
            else
            {
                if (propertyType == typeof(string))
                {
                    suppliesInfos = suppliesInfos
                                .OrderByDescending(Utility.DynamicLambda<SuppliesInfoEntity, string>(SortColumn)).ToList();

                }
                else if (propertyType == typeof(int))
                {
                    suppliesInfos = suppliesInfos
                                .OrderByDescending(Utility.DynamicLambda<SuppliesInfoEntity, int>(SortColumn)).ToList();

                }
                else
                {
                    suppliesInfos = suppliesInfos
                                .OrderByDescending(Utility.DynamicLambda<SuppliesInfoEntity, decimal>(SortColumn)).ToList();
                }
            }

            #endregion

            #region 搜索

            // Columns added by name alone are string columns, so numbers and localised labels such
            // as Unknown can share a column.
            DataTable dt = new DataTable();
            dt.Columns.Add("temple_id");
            dt.Columns.Add("PtrModel");
            dt.Columns.Add("ip");
            dt.Columns.Add("PtrMarkerSuppliesType");
            dt.Columns.Add("PtrMarkerSuppliesDescription");
            dt.Columns.Add("PtrMarkerSuppliesColor");
            dt.Columns.Add("PtrMarkerSuppliesMaxCapacity");
            dt.Columns.Add("PtrMarkerSuppliesLevel");
            dt.Columns.Add("PtrMarkerSuppliesLevelRatio");
            foreach (SuppliesInfoEntity sp in suppliesInfos)
            {
                // Reachability is checked again here, so a printer that is unreachable now gets no
                // rows even when no name search was given.
                var isReachable = printerInfo.CheckNetworkStatus(sp.PrinterIP);
                if (isReachable)
                {
                    DataRow dr = dt.NewRow();

                    // The model shown in the grid is read live from the printer, not taken from
                    // the stored record.
                    var printerModel = printerInfo.getOidValueStringBySNMP(sp.PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                    dr["PtrModel"] = printerModel;
                    dr["ip"] = sp.PrinterIP;
                    int templateStatus = sp.PtrMarkerSuppliesType;
                    string type;
                    // Each supply-type code is turned into a localised label. Codes 2 to 14 each
                    // have their own resource key, and any other value, 1 included, shows as
                    // Other.
                    switch (templateStatus)
                    {
                        case 2: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString(); break;
                        case 3: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "Toner").ToString(); break;
                        case 4: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "WasteToner").ToString(); break;
                        case 5: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "Ink").ToString(); break;
                        case 6: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "InkCartridge").ToString(); break;
                        case 7: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "InkRibbon").ToString(); break;
                        case 8: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "WasteInk").ToString(); break;
                        case 9: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "OPC").ToString(); break;
                        case 10: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "developer").ToString(); break;
                        case 11: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "FuserOil").ToString(); break;
                        case 12: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "SolidWax").ToString(); break;
                        case 13: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "RibbonWax").ToString(); break;
                        case 14: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "WasteWax").ToString(); break;
                        default: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "Other").ToString(); break;
                    }
                    // The type filter compares the drop-down's text with the localised label, and
                    // empty text turns the filter off. A skipped entry leaves its row unadded, so
                    // the half-filled DataRow is simply dropped.
                    var selectType = ddlMonitorMode.SelectedItem.Text;
                    if (!string.IsNullOrEmpty(selectType))
                    {
                        if (selectType != type) continue;
                    }

                    dr["PtrMarkerSuppliesType"] = type;
                    string Description = sp.PtrMarkerSuppliesDescription;
                    dr["PtrMarkerSuppliesDescription"] = Description;
                    string color = "";
                    // The colour comes from the first English word found in the description,
                    // checked case-sensitively in the order Yellow, Cyan, Magenta, Black. For
                    // example, "Yellow and Black Toner" gives Yellow, and "black toner" gives an
                    // empty colour.
                    if (Description.IndexOf("Yellow") > -1)
                    {
                        color = this.GetGlobalResourceObject("PrinterStatusMonitor", "Yellow").ToString();
                    }
                    else if (Description.IndexOf("Cyan") > -1)
                    {
                        color = this.GetGlobalResourceObject("PrinterStatusMonitor", "Cyan").ToString();
                    }
                    else if (Description.IndexOf("Magenta") > -1)
                    {
                        color = this.GetGlobalResourceObject("PrinterStatusMonitor", "Magenta").ToString();
                    }
                    else if (Description.IndexOf("Black") > -1)
                    {
                        color = this.GetGlobalResourceObject("PrinterStatusMonitor", "Black").ToString();
                    }
                    else
                    {
                        color = "";
                    }
                    dr["PtrMarkerSuppliesColor"] = color;
                    // Once a colour is chosen, rows whose colour stayed empty are filtered out as
                    // well.
                    var selectColor = DropDownList1.SelectedItem.Text;
                    if (!string.IsNullOrEmpty(selectColor))
                    {
                        if (selectColor != color) continue;
                    }
                    // A negative maximum capacity is shown as Unknown, and zero is shown as a
                    // number.
                    if (sp.PtrMarkerSuppliesMaxCapacity < 0)
                    {
                        dr["PtrMarkerSuppliesMaxCapacity"] = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                    }
                    else
                    {
                        dr["PtrMarkerSuppliesMaxCapacity"] = sp.PtrMarkerSuppliesMaxCapacity;
                    }
                    // A level of -2 shows as Unknown. A level of -3 shows as AlmostExhausted and
                    // is reset to 0 so the ratio below comes out as 0.00%. Any other value, other
                    // negatives included, is shown as it is.
                    if (sp.PtrMarkerSuppliesLevel == -2)
                    {
                        dr["PtrMarkerSuppliesLevel"] = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                    }
                    else if (sp.PtrMarkerSuppliesLevel == -3)
                    {
                        sp.PtrMarkerSuppliesLevel = 0;
                        dr["PtrMarkerSuppliesLevel"] = this.GetGlobalResourceObject("PrinterStatusMonitor", "AlmostExhausted").ToString();
                    }
                    else
                    {
                        dr["PtrMarkerSuppliesLevel"] = sp.PtrMarkerSuppliesLevel;
                    }
                    // The ratio is only worked out when the capacity is above zero, which avoids a
                    // division by zero. For example, level 30 and capacity 120 give 0.25, which
                    // the "0.00%" format writes as "25.00%". A level of -2 with a positive
                    // capacity gives a negative percentage.
                    if (sp.PtrMarkerSuppliesMaxCapacity <= 0)
                    {
                        dr["PtrMarkerSuppliesLevelRatio"] = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                    }
                    else
                    {

                        double d = Convert.ToDouble(sp.PtrMarkerSuppliesLevel) / Convert.ToDouble(sp.PtrMarkerSuppliesMaxCapacity);
                        dr["PtrMarkerSuppliesLevelRatio"] = string.Format("{0:0.00%}", d);
                    }
                    dt.Rows.Add(dr);
                }
            }

            // Paging is applied by the GridView to the rows of this table, so every page change
            // rebuilds the whole table.
            this.GridViewEmptyDataTest.DataSource = dt;
            GridViewEmptyDataTest.DataBind();

            #endregion
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            FillPrinterList();
        }
        /// <summary>
        /// The new page index is set before FillPrinterList so that the rebind shows the requested
        /// page.
        /// </summary>
        protected void GridViewEmptyDataTest_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            this.GridViewEmptyDataTest.PageIndex = e.NewPageIndex;
            FillPrinterList();
        }
        /// <summary>
        /// Builds the export from the same filters as the grid, with no sorting and no registration
        /// check, so rows follow the order returned by SuppliesInfoBLL. The header row uses the
        /// localised column titles.
        /// </summary>
        protected void btnAddManual_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<table border='1' style='border-collapse: collapse;'>");
            sb.Append("<tr>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterModel").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "IPAddress").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PtrMarkerSuppliesType").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "SuppliesDescription").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Color").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "SuppliesMaxCapacity").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "SuppliesLevel").ToString()).Append("</td>");
            sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "SuppliesLevelRatio").ToString()).Append("</td>");
            sb.Append("</tr>");

            PrinterInforHelper printerInfo = new PrinterInforHelper();

            var suppliesInfos = SuppliesInfoBLL.GetSuppliesInfos();
            var printerip = txtPrinterIp.Text;
            if (!string.IsNullOrEmpty(printerip))
            {
                suppliesInfos = suppliesInfos.Where(q => q.PrinterIP.Contains(printerip)).ToList();
            }

            var printername = txtPrinterName.Text;
            if (!string.IsNullOrEmpty(printername))
            {
                var matchedIps = new List<string>();
                for (int i = 0; i < suppliesInfos.Count; i++)
                {
                    var isReachable = printerInfo.CheckNetworkStatus(suppliesInfos[i].PrinterIP);
                    if (isReachable)
                    {
                        var printerModel = printerInfo.getOidValueStringBySNMP(suppliesInfos[i].PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                        if (printerModel.ToLower().Contains(printername.ToLower()))
                        {
                            matchedIps.Add(suppliesInfos[i].PrinterIP);
                        }
                    }

                }
                suppliesInfos = suppliesInfos.Where(q => matchedIps.Contains(q.PrinterIP)).ToList();

            }

            foreach (SuppliesInfoEntity sp in suppliesInfos)
            {

                // As in the grid, only printers reachable at export time produce rows.
                var isReachable = printerInfo.CheckNetworkStatus(sp.PrinterIP);
                if (isReachable)
                {
                    var printerModel = printerInfo.getOidValueStringBySNMP(sp.PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                    int templateStatus = sp.PtrMarkerSuppliesType;
                    string type;
                    switch (templateStatus)
                    {
                        case 2: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString(); break;
                        case 3: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "Toner").ToString(); break;
                        case 4: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "WasteToner").ToString(); break;
                        case 5: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "Ink").ToString(); break;
                        case 6: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "InkCartridge").ToString(); break;
                        case 7: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "InkRibbon").ToString(); break;
                        case 8: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "WasteInk").ToString(); break;
                        case 9: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "OPC").ToString(); break;
                        case 10: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "developer").ToString(); break;
                        case 11: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "FuserOil").ToString(); break;
                        case 12: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "SolidWax").ToString(); break;
                        case 13: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "RibbonWax").ToString(); break;
                        case 14: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "WasteWax").ToString(); break;
                        default: type = this.GetGlobalResourceObject("PrinterStatusMonitor", "Other").ToString(); break;
                    }
                    // The type filter works the same way as in FillPrinterList, skipping before
                    // anything is appended for that supply.
                    var selectType = ddlMonitorMode.SelectedItem.Text;
                    if (!string.IsNullOrEmpty(selectType))
                    {
                        if (selectType != type) continue;
                    }


                    string Description = sp.PtrMarkerSuppliesDescription;
                    string color = "";
                    // The colour is found with the same ordered, case-sensitive word search as the
                    // grid, and an empty result fails any selected colour filter.
                    if (Description.IndexOf("Yellow") > -1)
                    {
                        color = this.GetGlobalResourceObject("PrinterStatusMonitor", "Yellow").ToString();
                    }
                    else if (Description.IndexOf("Cyan") > -1)
                    {
                        color = this.GetGlobalResourceObject("PrinterStatusMonitor", "Cyan").ToString();
                    }
                    else if (Description.IndexOf("Magenta") > -1)
                    {
                        color = this.GetGlobalResourceObject("PrinterStatusMonitor", "Magenta").ToString();
                    }
                    else if (Description.IndexOf("Black") > -1)
                    {
                        color = this.GetGlobalResourceObject("PrinterStatusMonitor", "Black").ToString();
                    }
                    else
                    {
                        color = "";
                    }
                    var selectColor = DropDownList1.SelectedItem.Text;
                    if (!string.IsNullOrEmpty(selectColor))
                    {
                        if (selectColor != color) continue;
                    }

                    sb.Append("<tr>");
                    // The model, IP and description are HTML-encoded before they go into the
                    // table. The type and colour cells hold the localised labels as they are.
                    sb.Append("<td>").Append(System.Web.HttpUtility.HtmlEncode(printerModel)).Append("</td>");
                    sb.Append("<td>").Append(System.Web.HttpUtility.HtmlEncode(sp.PrinterIP)).Append("</td>");
                    sb.Append("<td>").Append(type).Append("</td>");
                    sb.Append("<td>").Append(System.Web.HttpUtility.HtmlEncode(Description)).Append("</td>");
                    sb.Append("<td>").Append(color).Append("</td>");

                    // Capacity, level and ratio follow the same display rules as the grid columns.
                    if (sp.PtrMarkerSuppliesMaxCapacity < 0)
                    {
                        sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString()).Append("</td>");
                    }
                    else
                    {
                        sb.Append("<td>").Append(sp.PtrMarkerSuppliesMaxCapacity).Append("</td>");
                    }
                    if (sp.PtrMarkerSuppliesLevel == -2)
                    {
                        sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString()).Append("</td>");
                    }
                    else if (sp.PtrMarkerSuppliesLevel == -3)
                    {
                        // Resetting the level to 0 makes the ratio cell read 0.00% for an
                        // almost-exhausted supply.
                        sp.PtrMarkerSuppliesLevel = 0;
                        sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "AlmostExhausted").ToString()).Append("</td>");
                    }
                    else
                    {
                        sb.Append("<td>").Append(sp.PtrMarkerSuppliesLevel).Append("</td>");
                    }
                    if (sp.PtrMarkerSuppliesMaxCapacity <= 0)
                    {
                        sb.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString()).Append("</td>");
                    }
                    else
                    {
                        // For example, level 45 and capacity 60 give 0.75, written as "75.00%".
                        double d = Convert.ToDouble(sp.PtrMarkerSuppliesLevel) / Convert.ToDouble(sp.PtrMarkerSuppliesMaxCapacity);
                        sb.Append("<td>").Append(string.Format("{0:0.00%}", d)).Append("</td>");
                    }

                    sb.Append("</tr>");

                }

            }

            sb.Append("</table>");
            // The buffered response is cleared so that only the exported table is sent, encoded in
            // GB2312 to match the meta tag written below.
            this.Response.Clear();
            this.Response.Buffer = true;
            this.Response.Charset = "GB2312";
            System.Web.HttpContext.Current.Response.ContentType = "application/ms-excel";
            string strTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The file name carries the current local time, so each export gets its own name.
            System.Web.HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=SuppliesInfos_" + strTime + ".xls");
            this.Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            this.Response.Write("<html><head><meta http-equiv=Content-Type content=\"text/html; charset=GB2312\">");
            this.Response.Write(sb);
            this.Response.Write("</body></html>");
            // Ending the response stops the page's normal markup from being added after the table.
            this.Response.End();
        }

        protected void GridViewEmptyDataTest_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {

            FillPrinterList();
        }
        /// <summary>
        /// Clicking the column that is already sorted flips the direction, and clicking a new
        /// column starts it at Ascending. For example, on first load the sort is PrinterIP
        /// Ascending, so clicking PrinterIP once gives Descending, while clicking another column
        /// gives that column Ascending.
        /// </summary>
        protected void GridViewEmptyDataTest_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (SortColumn == e.SortExpression)
            {
                this.GridViewSortDirection = this.GridViewSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                SortColumn = e.SortExpression;
                GridViewSortDirection = SortDirection.Ascending;
            }
            FillPrinterList();
        }
    }
}
