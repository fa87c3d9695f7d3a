/*
 * Shows paper-tray records for monitored printers when the registration enables printer status,
 * filtered by IP, tray name, description, printer model and tray type. FillPrinterList loads all
 * records, narrows them by the search boxes, sorts them by the column and direction held in view
 * state, and binds only trays whose printer passes a network check; the search, paging and sorting
 * handlers all rebuild through it. btnAddManual repeats the same filtering without sorting and
 * sends the result as an HTML table downloaded as an .xls file. The printer model that is searched
 * and shown comes from a live SNMP query per record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.PrinterStatusMonitor
{
    public partial class InputInfo : BasePage
    {
        /// <summary>
        /// The column to sort by, held in view state across postbacks. FillPrinterList looks it up
        /// by reflection, so it must name a public property of InputInfoEntity. It reads as
        /// PrinterIP until a header is clicked.
        /// </summary>
        private string SortColumn
        {
            get
            {
                if (this.ViewState["sortColumn"] != null)
                    return (string)this.ViewState["sortColumn"];
                else
                    return "PrinterIP";
            }
            set
            {
                this.ViewState["sortColumn"] = value;
            }
        }
        
        /// <summary>
        /// The sort direction, held in view state next to SortColumn; it reads as ascending until
        /// the sorting handler first stores a value.
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            get
            {
                if (this.ViewState["sort"] != null)
                    return (SortDirection)this.ViewState["sort"];
                else
                    return SortDirection.Ascending;
            }
            set { this.ViewState["sort"] = value; }
        }
        
        /// <summary>
        /// ASP.NET allows the master page to be assigned only in PreInit; the multiple-group option
        /// decides which layout wraps the page.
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
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // Selects menu pane 6 on every request, postbacks included, so the chosen master page
            // must contain an Accordion named accMenu.
            AjaxControlToolkit.Accordion accMenu = (AjaxControlToolkit.Accordion)Master.FindControl("accMenu");
            accMenu.SelectedIndex = 6;
            // On postbacks the search, paging and sorting handlers each call FillPrinterList
            // themselves.
            if (IsPostBack)
                return;

            // The text filters are empty on first load, so every record that passes the other
            // checks is bound, sorted by PrinterIP ascending.
            FillPrinterList();
        }
        
        /// <summary>
        /// Rebuilds the grid from scratch on each call. With no registration info, or printer
        /// status not enabled, it returns without binding, so the grid keeps whatever it showed
        /// before. The steps run in this order: the IP, tray name, description and printer-model
        /// filters, then the sort, then the per-record network check and tray-type filter while
        /// rows are built.
        /// </summary>
        private void FillPrinterList()
        {
            if (ProductInfo.RegInfo == null)
            {
                return;
            }
            if (ProductInfo.RegInfo.IsPrinterStatus != "Y")
            {
                return;
            }
            // One helper serves every SNMP query and network check in this call.
            PrinterInforHelper InforHelper = new PrinterInforHelper();
            var inputInfos = InputInfoBLL.GetInputInfos();
            string printerIp = txtPrinterIp.Text;
            if (!string.IsNullOrEmpty(printerIp))
            {
                inputInfos = inputInfos.Where(q => q.PrinterIP.Contains(printerIp)).ToList();
            }
            string inputName = txtInputName.Text;
            if (!string.IsNullOrEmpty(inputName))
            {
                // Both sides are lowercased, so TRAY and tray match the same records; the
                // description filter below works the same way.
                inputInfos = inputInfos.Where(q => q.PtrInputMediaName.ToLower().Contains(inputName.ToLower())).ToList();
            }
            string inputDesc = txtInputDesc.Text;
            if (!string.IsNullOrEmpty(inputDesc))
            {
                inputInfos = inputInfos.Where(q => q.PtrInputDescription.ToLower().Contains(inputDesc.ToLower())).ToList();
            }
            string strPrinterName = txtPrinterName.Text;
            if (!string.IsNullOrEmpty(strPrinterName))//按打印机型号搜索的情况
            {
                // Each record costs one SNMP query. Every printer whose model matches is kept,
                // along with all of that printer's trays.
                HashSet<string> matchedIps = new HashSet<string>();
                for (int i = 0; i < inputInfos.Count; i++)
                {
                    // The value read here is what the page treats as the printer model, and the
                    // match against the search box is case-insensitive.
                    string PrinterModel = InforHelper.getOidValueStringBySNMP(inputInfos[i].PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                    if (PrinterModel.ToLower().Contains(strPrinterName.ToLower()))
                    {
                        // The matching printer is remembered; the list is filtered after the loop.
                        matchedIps.Add(inputInfos[i].PrinterIP);
                    }
                }
                // Trays whose printer model did not match are dropped; if nothing matched, an
                // empty table is bound.
                inputInfos = inputInfos.Where(q => matchedIps.Contains(q.PrinterIP)).ToList();
            }
            //排序操作
            var type = typeof(InputInfoEntity);
            // Type.GetProperty finds the property named by SortColumn, and its type decides which
            // key type the sort lambda is built with. Any property type other than string or int
            // goes through the decimal branch.
            var propertyType = type.GetProperty(SortColumn).PropertyType;
            // The descending branches mirror the ascending ones. OrderBy is stable, so records
            // with equal keys keep the order GetInputInfos returned.
            if (this.GridViewSortDirection == SortDirection.Ascending)
            {
                if (propertyType == typeof(string))
                {
                    inputInfos = inputInfos.OrderBy(Utility.DynamicLambda<InputInfoEntity, string>(SortColumn)).ToList();
                }
                else if (propertyType == typeof(int))
                {
                    inputInfos = inputInfos.OrderBy(Utility.DynamicLambda<InputInfoEntity, int>(SortColumn)).ToList();
                }
                else
                {
                    inputInfos = inputInfos.OrderBy(Utility.DynamicLambda<InputInfoEntity, decimal>(SortColumn)).ToList();
                }
            }
            else
            {
                if (propertyType == typeof(string))
                {
                    inputInfos = inputInfos.OrderByDescending(Utility.DynamicLambda<InputInfoEntity,string>(SortColumn)).ToList();
                }
                else if (propertyType == typeof(int))
                {
                    inputInfos = inputInfos.OrderByDescending(Utility.DynamicLambda<InputInfoEntity, int>(SortColumn)).ToList();
                }
                else
                {
                    inputInfos = inputInfos.OrderByDescending(Utility.DynamicLambda<InputInfoEntity,decimal>(SortColumn)).ToList();
                }
            }
            // Columns added without a type become string columns, so capacity and level are stored
            // as text. Column names must match the grid's bound fields.
            DataTable dt = new DataTable();
            dt.Columns.Add("temple_id");
            dt.Columns.Add("PtrModel");
            dt.Columns.Add("ip");
            dt.Columns.Add("PtrInputMediaName");
            dt.Columns.Add("PtrInputModel");
            dt.Columns.Add("PtrInputDescription");
            dt.Columns.Add("PtrInputType");
            dt.Columns.Add("PtrInputMaxCapacity");
            dt.Columns.Add("PtrInputCurrentLevel");//当前值
            dt.Columns.Add("PtrInputLevelRatio");
            foreach (var inputInfo in inputInfos)
            {
                // Trays of printers that fail the network check are left out of the grid entirely
                // rather than shown as offline.
                bool nResult = InforHelper.CheckNetworkStatus(inputInfo.PrinterIP);
                if (nResult)
                {
                    DataRow row = dt.NewRow();
                    // A second SNMP query for each kept record; when the model filter is used,
                    // each such record was already queried once in the filter loop.
                    row["PtrModel"] = InforHelper.getOidValueStringBySNMP(inputInfo.PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");//根据IP地址查询获取打印机型号
                    row["ip"] = inputInfo.PrinterIP;
                    row["PtrInputMediaName"] = inputInfo.PtrInputMediaName;
                    row["PtrInputModel"] = inputInfo.PtrInputModel;
                    row["PtrInputDescription"] = inputInfo.PtrInputDescription;
                    int PtrInputType = inputInfo.PtrInputType;//加入其他几种类型的中文描述
                    string TransPtrInputType = string.Empty;
                    // Maps the numeric tray type to a localized label. 2 gives Unknown, 3 to 7
                    // each have their own label, and any other value, 1 included, gives Other. C#
                    // switch labels do not depend on position, so case 2 still matches although it
                    // follows default.
                    switch (PtrInputType)
                    {
                        case 3:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "SheetFeedAutoRemovableTray").ToString();
                            break;
                        case 4:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "SheetFeedAutoNonRemovableTray").ToString();
                            break;
                        case 5:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "SheetFeedManual").ToString();
                            break;
                        case 6:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "ContinuousRoll").ToString();
                            break;
                        case 7:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "ContinuousFanFold").ToString();
                            break;
                        default:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "Other").ToString();
                            break;
                        case 2:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                            break;
                            
                    }

                    // The type filter compares display text, so a dropdown item must carry exactly
                    // the localized label built above to match; an empty item text means no type
                    // filter. A skipped row was created by NewRow but never added, so it does not
                    // appear.
                    string strType = ddlMonitorMode.SelectedItem.Text;//查询具体某个类型的情况
                    if (!string.IsNullOrEmpty(strType) && strType != TransPtrInputType)
                    {
                        continue;
                    }
                    row["PtrInputType"] = TransPtrInputType;
                    // A value of -2 in capacity or level is shown as the localized Unknown text
                    // instead of a number.
                    if (inputInfo.PtrInputMaxCapacity == -2)
                    {
                        row["PtrInputMaxCapacity"] = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                    }
                    else
                    {
                        row["PtrInputMaxCapacity"] = inputInfo.PtrInputMaxCapacity; 
                    }
                    if (inputInfo.PtrInputCurrentLevel == -2)
                    {
                        row["PtrInputCurrentLevel"] = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString(); 
                    }
                    else
                    {
                        row["PtrInputCurrentLevel"] = inputInfo.PtrInputCurrentLevel;
                    }
                    // The ratio is current level over capacity as a percentage with two decimals:
                    // level 250 of capacity 500 gives 0.5, shown as 50.00%. Any zero or negative
                    // value, -2 included, shows 0.00%, which also keeps the division from dividing
                    // by zero.
                    if (inputInfo.PtrInputMaxCapacity <= 0 ||
                        inputInfo.PtrInputCurrentLevel <= 0)
                    {
                        row["PtrInputLevelRatio"] = "0.00%";
                    }
                    else
                    {
                        double dTonerRatio = Convert.ToDouble(inputInfo.PtrInputCurrentLevel) / Convert.ToDouble(inputInfo.PtrInputMaxCapacity);
                        row["PtrInputLevelRatio"] = string.Format("{0:0.00%}", dTonerRatio);
                    }
                    dt.Rows.Add(row);
                }
            }
            // The grid pages this table itself, so the whole filtered set is rebuilt and
            // re-queried for every page change.
            GridViewEmptyDataTest.DataSource = dt;
            GridViewEmptyDataTest.DataBind();
        }
        
        protected void GridViewEmptyDataTest_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The index must be set before FillPrinterList binds, so that the bind shows the
            // requested page.
            GridViewEmptyDataTest.PageIndex = e.NewPageIndex;
            FillPrinterList();
        }
        
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Reruns the whole pipeline with the current text boxes and dropdown, including the
            // SNMP queries and network checks.
            FillPrinterList();
        }
        
        /// <summary>
        /// Writes the filtered trays as an HTML table that the browser downloads as an .xls file.
        /// It uses the same registration check as FillPrinterList; when the check fails, the
        /// request carries on to a normal page render.
        /// </summary>
        protected void btnAddManual_Click(object sender, EventArgs e)
        {
            if (ProductInfo.RegInfo == null)
            {
                return;
            }
            if (ProductInfo.RegInfo.IsPrinterStatus != "Y")
            {
                return;
            }
            StringBuilder stringBuilderHTML = new StringBuilder();
            // The header row uses the same captions in the same column order as the data rows
            // appended below.
            stringBuilderHTML.Append("<table border='1' style='border-collapse: collapse;'>");
            stringBuilderHTML.Append("<tr>");
            stringBuilderHTML.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterModel").ToString()).Append("</td>");
            stringBuilderHTML.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "IPAddress").ToString() ).Append("</td>");
            stringBuilderHTML.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "InputName").ToString()).Append("</td>");
            stringBuilderHTML.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "InputModel").ToString()).Append("</td>");
            stringBuilderHTML.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "InputDescription").ToString()).Append("</td>");
            stringBuilderHTML.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "InputType").ToString()).Append("</td>");
            stringBuilderHTML.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "InputMaxCapacity").ToString()).Append("</td>");
            stringBuilderHTML.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "InputCurrentLevel").ToString() ).Append("</td>");
            stringBuilderHTML.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "InputLevelRatio").ToString()).Append("</td>");
            stringBuilderHTML.Append("</tr>");
            PrinterInforHelper InforHelper = new PrinterInforHelper();
            // The filters below repeat those of FillPrinterList. No sort is applied, so rows
            // follow the order GetInputInfos returns, and no page index is applied, so every
            // matching tray is exported.
            var inputInfos = InputInfoBLL.GetInputInfos();
            string printerIp = txtPrinterIp.Text;
            if (!string.IsNullOrEmpty(printerIp))
            {
                inputInfos = inputInfos.Where(q => q.PrinterIP.Contains(printerIp)).ToList();
            }
            string inputName = txtInputName.Text;
            if (!string.IsNullOrEmpty(inputName))
            {
                inputInfos = inputInfos.Where(q => q.PtrInputMediaName.ToLower().Contains(inputName.ToLower())).ToList();
            }
            string inputDesc = txtInputDesc.Text;
            if (!string.IsNullOrEmpty(inputDesc))
            {
                inputInfos = inputInfos.Where(q => q.PtrInputDescription.ToLower().Contains(inputDesc.ToLower())).ToList();
            }
            string strPrinterName = txtPrinterName.Text;
            if (!string.IsNullOrEmpty(strPrinterName))//按打印机型号搜索的情况
            {
                HashSet<string> matchedIps = new HashSet<string>();
                for (int i = 0; i < inputInfos.Count; i++)
                {
                    string PrinterModel = InforHelper.getOidValueStringBySNMP(inputInfos[i].PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");
                    if (PrinterModel.ToLower().Contains(strPrinterName.ToLower()))
                    {
                        matchedIps.Add(inputInfos[i].PrinterIP);
                    }
                }
                inputInfos = inputInfos.Where(q => matchedIps.Contains(q.PrinterIP)).ToList();
            }
            foreach (var inputInfo in inputInfos)
            {
                // As in the grid, only trays whose printer passes the network check are exported.
                bool nResult = InforHelper.CheckNetworkStatus(inputInfo.PrinterIP);
                if (nResult)
                {
                    string strModel = InforHelper.getOidValueStringBySNMP(inputInfo.PrinterIP, "1.3.6.1.2.1.25.3.2.1.3.1");//根据IP地址查询获取打印机型号
                    int PtrInputType = inputInfo.PtrInputType;//加入其他几种类型的中文描述
                    string TransPtrInputType = string.Empty;
                    // The same type-to-label mapping as the grid; the dropdown filter below relies
                    // on the two producing identical text.
                    switch (PtrInputType)
                    {
                        case 3:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "SheetFeedAutoRemovableTray").ToString();
                            break;
                        case 4:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "SheetFeedAutoNonRemovableTray").ToString();
                            break;
                        case 5:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "SheetFeedManual").ToString();
                            break;
                        case 6:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "ContinuousRoll").ToString();
                            break;
                        case 7:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "ContinuousFanFold").ToString();
                            break;
                        default:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "Other").ToString();
                            break;
                        case 2:
                            TransPtrInputType = this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString();
                            break;

                    }

                    string strType = ddlMonitorMode.SelectedItem.Text;//查询具体某个类型的情况
                    // The same display-text type filter as the grid; a skipped tray writes nothing
                    // because its tr is opened only after this check.
                    if (!string.IsNullOrEmpty(strType) && strType != TransPtrInputType)
                    {
                        continue;
                    }
                    stringBuilderHTML.Append("<tr>");
                    stringBuilderHTML.Append("<td>").Append(strModel).Append("</td>");
                    stringBuilderHTML.Append("<td>").Append(inputInfo.PrinterIP).Append("</td>");
                    stringBuilderHTML.Append("<td>").Append(inputInfo.PtrInputMediaName).Append("</td>");
                    stringBuilderHTML.Append("<td>").Append(inputInfo.PtrInputModel).Append("</td>");
                    stringBuilderHTML.Append("<td>").Append(inputInfo.PtrInputDescription).Append("</td>");
                    stringBuilderHTML.Append("<td>").Append(TransPtrInputType).Append("</td>");
                    // The Unknown and ratio rules match the grid: -2 shows Unknown, and any
                    // capacity or level that is zero or less gives 0.00%.
                    if (inputInfo.PtrInputMaxCapacity == -2)
                    {
                        stringBuilderHTML.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString()).Append("</td>");
                    }
                    else
                    {
                        stringBuilderHTML.Append("<td>").Append(inputInfo.PtrInputMaxCapacity).Append("</td>");
                    }
                    if (inputInfo.PtrInputCurrentLevel == -2)
                    {
                        stringBuilderHTML.Append("<td>").Append(this.GetGlobalResourceObject("PrinterStatusMonitor", "Unknown").ToString()).Append("</td>");
                    }
                    else
                    {
                        stringBuilderHTML.Append("<td>").Append(inputInfo.PtrInputCurrentLevel).Append("</td>");
                    }
                    if (inputInfo.PtrInputMaxCapacity <= 0 ||
                        inputInfo.PtrInputCurrentLevel <= 0)
                    {
                        stringBuilderHTML.Append("<td>").Append("0.00%").Append("</td>");
                    }
                    else
                    {
                        double dTonerRatio = Convert.ToDouble(inputInfo.PtrInputCurrentLevel) / Convert.ToDouble(inputInfo.PtrInputMaxCapacity);
                        stringBuilderHTML.Append("<td>").Append(string.Format("{0:0.00%}", dTonerRatio)).Append("</td>");
                    }
                    stringBuilderHTML.Append("</tr>");
                }
            }
            stringBuilderHTML.Append("</table>");
            // Clearing first drops anything already buffered, so the download holds only this
            // table.
            Response.Clear();
            Response.Buffer = true;
            // Charset, content encoding and the meta tag all name GB2312, so the spreadsheet reads
            // the localized text with a single encoding.
            Response.Charset = "GB2312";
            System.Web.HttpContext.Current.Response.ContentType = "application/ms-excel";
            // Each export gets a file name stamped with the current time to the second.
            string filedate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            System.Web.HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename=InputInfos_{0}.xls", filedate));
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            Response.Write("<html><head><meta http-equiv=Content-Type content=\"text/html; charset=GB2312\">");
            Response.Write(stringBuilderHTML);
            Response.Write("</body></html>");
            // Ending the response stops further page processing, so no page markup is appended
            // after the table.
            Response.End();
        }
        
        /// <summary>
        /// The grid's SortExpression is stored as SortColumn, so each sortable column's sort
        /// expression must be an InputInfoEntity property name. Clicking the current column flips
        /// the direction; clicking another column switches to it and starts ascending. For example,
        /// PrinterIP ascending, then a click on PtrInputMediaName, gives PtrInputMediaName
        /// ascending.
        /// </summary>
        protected void GridViewEmptyDataTest_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (SortColumn == e.SortExpression)
            {
                //在一个Column上面第一次单击时一定首先是Ascending，当单击第二次时是Descending
                //当单击第三次时重置为Ascending模式。
                GridViewSortDirection = GridViewSortDirection == SortDirection.Ascending
                                            ? SortDirection.Descending
                                            : SortDirection.Ascending;
            }
            else
            {
                SortColumn = e.SortExpression;
                GridViewSortDirection = SortDirection.Ascending;
            }
            // The rebuild runs after both view-state values are updated, so the grid shows the new
            // order at once.
            FillPrinterList();
        }
    }
}
