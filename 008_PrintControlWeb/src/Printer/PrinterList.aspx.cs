/*
 * Code-behind for the printer list page. It loads every printer with its server into the session,
 * then filters that cached list on each request by the user's view rights, name text, server, IP
 * and monitor mode. It caps physical printers at the licence limit, sorts the result, and binds it
 * to the grid with a live status looked up per printer IP. Search, refresh, timer, paging and
 * sorting all rebuild the grid through FillPrinterList. Checkbox selections are kept in ViewState
 * across postbacks and drive delete and batch setting. Clicking a status icon queries that printer
 * again and shows its status and warnings in a detail panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Web.Common;

/// <summary>
/// 打印机管理模块-界面代码
/// </summary>
namespace PrintControl.Web.Printer
{
    /// <summary>
    /// 打印机列表页面
    /// </summary>
    public partial class PrinterList : BasePage
    {
        /// <summary>
        /// The search and the printers found, kept in the session so each administrator works on their own.
        /// </summary>
        public static string _curServerID
        {
            // Although static, the value lives in the current user's session, so each user keeps
            // their own server filter; it reads as empty rather than null when never set.
            get { return System.Web.HttpContext.Current.Session["PrinterList_ServerID"] as string ?? ""; }
            set { System.Web.HttpContext.Current.Session["PrinterList_ServerID"] = value; }
        }
        public static string _curSearchText
        {
            // Holds the last name search so the timer and refresh button can rebuild the grid with
            // the same text.
            get { return System.Web.HttpContext.Current.Session["PrinterList_SearchText"] as string ?? ""; }
            set { System.Web.HttpContext.Current.Session["PrinterList_SearchText"] = value; }
        }
        public static List<PrintControl.Common.DataStructure.PrinterWithServerInfo> _psinfoLst
        {
            // When the session holds no list, a new empty list is returned without being stored;
            // only the setter puts a list into the session.
            get { return System.Web.HttpContext.Current.Session["PrinterList_Printers"] as List<PrintControl.Common.DataStructure.PrinterWithServerInfo> ?? new List<PrintControl.Common.DataStructure.PrinterWithServerInfo>(); }
            set { System.Web.HttpContext.Current.Session["PrinterList_Printers"] = value; }
        }

        /// <summary>
        /// 属性：GridView的排序方式(升序/降序)
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            // 获取排序方式(默认是升序)
            get
            {
                // Direction lives in ViewState, so it survives postbacks of this page but resets
                // on a fresh visit.
                if (ViewState["sort"] != null)
                {
                    return (SortDirection)ViewState["sort"];
                }
                return SortDirection.Ascending;
            }

            // 设置排序方式
            set { ViewState["sort"] = value; }
        }

        /// <summary>
        /// 属性：排序列名称
        /// </summary>
        private string SortColumn
        {
            // 获取排序列名称
            get
            {
                // Must name a public property of PrinterWithServerInfo, because FillPrinterList
                // looks it up by reflection to pick the sort key type.
                if (ViewState["sortColumn"] != null)
                {
                    return (string)ViewState["sortColumn"];
                }
                return "PrinterName";
            }

            // 设置排序列的名称
            set { ViewState["sortColumn"] = value; }
        }

        /// <summary>
        /// 属性：CheckBox选中的Id集合,用于页面回传时保存选中的Ids
        /// </summary>
        private List<int> SelectIds
        {
            // 获取保存的集合
            get
            {
                // When nothing is stored yet, a new list is returned, so callers must assign the
                // changed list back to this property to keep it.
                return ViewState["SelectIds"] != null ? (List<int>)ViewState["SelectIds"] : new List<int>();
            }
            // 设置选中的集合
            set { ViewState["SelectIds"] = value; }
        }

        /// <summary>
        /// 页面初始化事件
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page can only be changed in PreInit, before the page's controls are
            // built, which is why this choice is made here and not in Page_Load.
            if (OptionBLL.EnableMultipleGroup())
            {
                // 指定备用的母版页
                this.Page.MasterPageFile = @"~/Site.Master";
            }
            else
            {
                // 指定备用的母版页
                this.Page.MasterPageFile = @"~/OldSite.Master";
            }
        }



        /// <summary>
        /// 页面初始化事件
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // 设置主页菜单栏上的索引，加载打印服务器管理界面展开打印机栏,索引从0开始
            // 查找母版页中的accMenu菜单栏
            Accordion accordionMenu = (Accordion)Master.FindControl("accMenu");
            // Index 1 is the printer pane of the master page's menu, counted from 0.
            accordionMenu.SelectedIndex = 1;

            // The session cache and the server list are rebuilt only on a first GET; postbacks
            // reuse both.
            if (!IsPostBack)
            {
                var queryServerID = Request.QueryString["serverID"];
                // 填充打印服务器下拉列表
                FillServer();
                // Preselects the server passed in the query string, so links from the server page
                // open filtered to that server.
                ddlServer.SelectedValue = queryServerID;

                // Empties any list left from an earlier visit before a fresh copy is loaded from
                // the business layer.
                if (_psinfoLst.Count != 0)
                {
                    _psinfoLst.Clear();
                }
                _psinfoLst = PrintersBLL.GetPrintersWithServer();

                // The first bind uses no name search but does apply the server from the query
                // string.
                FillPrinterList(String.Empty, queryServerID);
                // 给删除按钮添加客户端确认框
                btnDelete.OnClientClick = String.Format("javascript:return confirm('{0}');", Resources.Common.Msg_Confirm);
                btnDeleteAll.OnClientClick = String.Format("javascript:return confirm('{0}');", Resources.Common.Msg_Confirm);
            }

            // Pressing Enter anywhere in the form triggers the search button, and focus starts in
            // the search box.
            Master.Page.Form.DefaultButton = btnSearch.UniqueID;
            Form.DefaultFocus = txtSearch.ClientID;
        }

        /// <summary>
        /// 填充打印机服务器下拉列表
        /// </summary>
        private void FillServer()
        {
            // Non-administrators only see servers whose IDs are in their view rights.
            var serverLst = ServersBLL.GetServers();
            if (!IsSysAdmin)
            {
                serverLst = serverLst.Where(q => RightsInfo.ServerView.Contains(q.ServerID)).ToList();
            }
            ddlServer.DataTextField = "ServerName";
            ddlServer.DataValueField = "ServerID";
            ddlServer.DataSource = serverLst;
            ddlServer.DataBind();
            // 向下拉框中添加一个空项
            ddlServer.Items.Insert(0, new ListItem("", ""));
        }

        /// <summary>
        /// 填充打印机列表
        /// </summary>
        private void FillPrinterList(string searchText, string serverID)
        {
            List<PrintControl.Common.DataStructure.PrinterWithServerInfo> printerList = new List<PrintControl.Common.DataStructure.PrinterWithServerInfo>();
            // Saves the criteria so the refresh button and timer can repeat this search.
            _curServerID = serverID;
            _curSearchText = searchText;
            //根据打印服务器ID查询打印机列表
            if (IsSysAdmin)
            {
                printerList = _psinfoLst;
            }
            else
            {


                // Non-administrators see only printers in their view rights, and every add and
                // delete button is hidden on each rebuild.
                printerList = _psinfoLst.Where(printer => RightsInfo.PrinterView.Contains(printer.PrinterID)).ToList();
                btnAdd.Visible = false;
                btnDelete.Visible = false;
                btnAddManual.Visible = false;
                btnDeleteAll.Visible = false;
            }

            // Case-insensitive substring match: a search for "hp" keeps "HP LaserJet".
            if (!String.IsNullOrEmpty(searchText))
            {
                printerList = printerList
                        .Where(printerWithServerInfo => printerWithServerInfo.PrinterName.ToUpper().Contains(searchText.ToUpper()))
                        .ToList();
            }
            if (!String.IsNullOrEmpty(serverID))
            {
                // The selected value must parse as an integer, since the dropdown is bound to
                // ServerID.
                printerList = printerList
                        .Where(printerWithServerInfo => printerWithServerInfo.ServerID == int.Parse(serverID))
                        .ToList();
            }
            // IP and monitor mode are read straight from the controls on every call, so they
            // always use the current control values, not saved ones.
            var printerIp = txtPrinterIp.Text;
            if (!String.IsNullOrEmpty(printerIp))
            {
                // IP must match exactly; a partial address matches nothing.
                printerList = printerList
                        .Where(q => q.PrinterIp == printerIp)
                        .ToList();
            }
            var monitorMode = ddlMonitorMode.SelectedValue;
            if (!String.IsNullOrEmpty(monitorMode))
            {
                printerList = printerList
                        .Where(q => q.MonitorMode == monitorMode)
                        .ToList();
            }
            //如果是试用版的程序只显示指定个数的打印机
            var regInfoEntity = OptionBLL.GetRegInfo();
            var regInfo = Utility.GetRegInfo(regInfoEntity.RegCode);
            var maxPrinters = regInfo.MaxPrinters;
            // A limit of 0 means no cap. Only physical printers ("N") count toward the cap and
            // virtual ones ("Y") are always added after them. Example: limit 3 with 5 physical and
            // 2 virtual printers gives the first 3 physical plus both virtual, 5 rows; printers
            // whose flag is neither value are dropped.
            if (maxPrinters != 0)
            {
                var psinfoLst = printerList.Where(q => q.isVirtual == "N").ToList();
                var virtualPsinfoLst = printerList.Where(q => q.isVirtual == "Y").ToList();
                if (psinfoLst.Count > maxPrinters)
                {
                    printerList = psinfoLst.GetRange(0, maxPrinters);
                }
                else
                {
                    printerList = psinfoLst;
                }
                if (virtualPsinfoLst.Count > 0)
                {
                    printerList.AddRange(virtualPsinfoLst);
                }

            }
            //获取字段的类型
            Type asboardType = typeof(PrintControl.Common.DataStructure.PrinterWithServerInfo);
            // The property type picks the key type for the lambda; string and int get their own
            // selectors and any other type is sorted through a decimal selector.
            System.Type condition = asboardType.GetProperty(SortColumn).PropertyType;
            // Sorting runs after the licence cap, so the cap keeps printers in their cached order,
            // not in display order.
            if (GridViewSortDirection == SortDirection.Ascending)
            {
                if (condition == typeof(string))
                {
                    printerList = printerList.OrderBy(Utility.DynamicLambda<PrintControl.Common.DataStructure.PrinterWithServerInfo, string>(SortColumn)).ToList();
                }
                else if (condition == typeof(int))
                {
                    printerList = printerList.OrderBy(Utility.DynamicLambda<PrintControl.Common.DataStructure.PrinterWithServerInfo, int>(SortColumn)).ToList();
                }
                else
                {
                    printerList = printerList.OrderBy(Utility.DynamicLambda<PrintControl.Common.DataStructure.PrinterWithServerInfo, decimal>(SortColumn)).ToList();
                }
            }
            else
            {
                if (condition == typeof(string))
                {
                    printerList = printerList.OrderByDescending(Utility.DynamicLambda<PrintControl.Common.DataStructure.PrinterWithServerInfo, string>(SortColumn)).ToList();
                }
                else if (condition == typeof(int))
                {
                    printerList = printerList.OrderByDescending(Utility.DynamicLambda<PrintControl.Common.DataStructure.PrinterWithServerInfo, int>(SortColumn)).ToList();
                }
                else
                {
                    printerList = printerList.OrderByDescending(Utility.DynamicLambda<PrintControl.Common.DataStructure.PrinterWithServerInfo, decimal>(SortColumn)).ToList();
                }
            }


            // Copies each printer into the grid row type and adds its live device status, which
            // makes one status query per printer every time the grid is rebuilt.
            List<PrintControl.Common.DataStructure.PstatusInfoWithServerInfo> pstatusInfoWithServerLst = printerList.Select(p => new PrintControl.Common.DataStructure.PstatusInfoWithServerInfo
                                                                                          {
                                                                                              Color = p.Color,
                                                                                              DPI = p.DPI,
                                                                                              IsSaveImg = p.IsSaveImg,
                                                                                              IsSaveRaw = p.IsSaveRaw,
                                                                                              MonitorMode = p.MonitorMode,
                                                                                              PrinterID = p.PrinterID,
                                                                                              PrinterIp = p.PrinterIp,
                                                                                              PrinterName = p.PrinterName,
                                                                                              ServerID = p.ServerID,
                                                                                              ServerName = p.ServerName,
                                                                                              TotalCost = p.TotalCost,
                                                                                              TotalJobs = p.TotalJobs,
                                                                                              TotalPages = p.TotalPages,
                                                                                              PrinterDeviceStatus = GetCurPrinterMainStatus(p.PrinterIp)
                                                                                          }).ToList();

            // The whole filtered list is bound and the GridView pages it itself using PageIndex.
            gvPrinters.DataSource = pstatusInfoWithServerLst;
            gvPrinters.DataBind();

        }

        /// <summary>
        /// 获取指定打印机IP主状态
        /// </summary>
        public string GetCurPrinterMainStatus(string strPrinterIP)
        {

            // Falls back to the unknown state name when no status value is read or an exception is
            // caught.
            string deviceStatus = PrintControl.Common.PrinterInforHelper.EnumDeviceStatus.DEVSTAT_UNKNOWN.ToString();
            try
            {
                // Professional editions without the printer status feature return "NoSupport",
                // which the grid shows with the failed icon.
                if (ProductInfo.RegInfo.IsProfessional == "Y" && ProductInfo.RegInfo != null)
                {
                    if (ProductInfo.RegInfo.IsPrinterStatus != "Y")
                    {
                        return "NoSupport";
                    }
                }
                // Printers without an IP cannot be queried, so they get the "not exist" icon.
                if (String.IsNullOrEmpty(strPrinterIP))
                {
                    return "NoPrinterIP";
                }
                PrinterInforHelper pHelper = new PrinterInforHelper();
                // Queries the printer over SNMP version 1; the returned table holds "DeviceStatus"
                // and may hold other keys.
                Hashtable psRes = pHelper.GetPrinterStatus(strPrinterIP, PrintControl.Common.PrinterInforHelper.SnmpVer.Ver1);

                // An empty or null reply is shown the same as a missing IP.
                if (psRes == null || psRes.Count == 0)
                {
                    deviceStatus = "NoPrinterIP";
                    return deviceStatus;
                }
                // 获取打印机工作状态及警告消息
                if (psRes.ContainsKey("DeviceStatus"))
                {
                    // 工作状态
                    deviceStatus = pHelper.GetDeviceStatusEnumValue(Convert.ToInt32(psRes["DeviceStatus"].ToString())).ToString();
                }
                return deviceStatus;
            }
            catch (Exception ce)
            {
                log.Error(ce);
                return deviceStatus;
            }
        }

        /// <summary>
        /// 是否选择全部checkbox改变事件
        /// </summary>
        protected void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only rows on the current grid page are changed; IDs chosen on other pages stay in
            // the selection.
            CheckBox chkAll = (CheckBox)sender;
            bool ischecked = chkAll.Checked;
            var selectIdsList = SelectIds;
            //修改所有checkbox状态
            foreach (GridViewRow row in gvPrinters.Rows)
            {
                CheckBox chkSelect = (CheckBox)row.Cells[0].FindControl("chkSelect");
                chkSelect.Checked = ischecked;
                var labelPrinterId = chkSelect.Parent.FindControl("lblPrinterID") as Label;
                int intPrinterId = 0;
                // Rows whose ID label does not parse as an integer are left out of the selection
                // list.
                if (int.TryParse(labelPrinterId.Text, out intPrinterId))
                {
                    if (ischecked)
                    {
                        if (!selectIdsList.Contains(intPrinterId))
                        {
                            selectIdsList.Add(intPrinterId);
                        }
                    }
                    else
                    {
                        if (selectIdsList.Contains(intPrinterId))
                        {
                            selectIdsList.Remove(intPrinterId);
                        }

                    }
                }
            }
            // Writes the list back to ViewState, which is needed because the getter may have
            // returned a new list.
            SelectIds = selectIdsList;
        }


        /// <summary>
        /// 选择checkbox改变事件
        /// </summary>
        protected void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkSelect = (CheckBox)sender;
            var labelPrinterId = chkSelect.Parent.FindControl("lblPrinterID") as Label;
            int intPrinterId = 0;
            var selectIdsList = SelectIds;

            if (int.TryParse(labelPrinterId.Text, out intPrinterId))
            {
                if (chkSelect.Checked)
                {
                    if (!selectIdsList.Contains(intPrinterId))
                    {
                        selectIdsList.Add(intPrinterId);
                    }
                }
                else
                {
                    // Removing an ID that is not in the list leaves it unchanged.
                    selectIdsList.Remove(intPrinterId);
                }
            }


            SelectIds = selectIdsList;
        }

        /// <summary>
        /// GridView的RowDataBound事件
        /// </summary>
        protected void gvPrinters_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // The header hides the same cells as the data rows below so that columns stay aligned:
            // without the status feature cells 1, 4 and 6 are hidden, and with it only 4 and 6.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    if (ProductInfo.RegInfo != null)
                    {
                        if (ProductInfo.RegInfo.IsPrinterStatus != "Y")
                        {
                            e.Row.Cells[1].Visible = false;
                            e.Row.Cells[4].Visible = false;
                            e.Row.Cells[6].Visible = false;
                        }
                        else
                        {
                            e.Row.Cells[1].Visible = true;
                            e.Row.Cells[4].Visible = false;
                            e.Row.Cells[6].Visible = false;
                        }
                    }

                }
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // DataItem is the row type that FillPrinterList binds.
                var curRow = (PrintControl.Common.DataStructure.PstatusInfoWithServerInfo)e.Row.DataItem;
                CheckBox chkSelect = (CheckBox)e.Row.Cells[0].FindControl("chkSelect");
                // Restores the checkbox from the saved selection so ticks survive paging, sorting
                // and timer refreshes.
                chkSelect.Checked = SelectIds.Contains(curRow.PrinterID);
                Image printerStatus = (Image)e.Row.Cells[1].FindControl("btnImgStatus");
                // Only "NoPrinterIP", running and down have their own icons; unknown, warning,
                // testing and "NoSupport" all show the failed icon.
                switch (curRow.PrinterDeviceStatus)
                {
                    case "NoPrinterIP":
                        printerStatus.ImageUrl = "~/Images/servicepulse_notexist.gif";
                        break;
                    case "DEVSTAT_RUNNING":
                        printerStatus.ImageUrl = "~/Images/servicepulse_running.gif";
                        break;
                    case "DEVSTAT_DOWN":
                        printerStatus.ImageUrl = "~/Images/servicepulse_stoped.gif";
                        break;
                    default:
                        printerStatus.ImageUrl = "~/Images/servicepulse_failed.gif";
                        break;
                }
                if (curRow.IsSaveImg == "Y")
                {
                    e.Row.Cells[4].Text = Resources.Printer.PrinterList_List_Image;
                }
                else
                {
                    e.Row.Cells[4].Text = Resources.Printer.PrinterList_List_None;
                }
                // The colour resource key is "Color_" followed by the stored colour value.
                e.Row.Cells[5].Text = Resources.Common.ResourceManager.GetString("Color_" + curRow.Color);
                Label labelDPI = (Label)e.Row.Cells[4].FindControl("lblDPI");
                // Adds the DPI unit text after the value already bound into the label.
                labelDPI.Text = labelDPI.Text + " " + Resources.Printer.PrinterList_List_DPI;

                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    if (ProductInfo.RegInfo != null)
                    {
                        if (ProductInfo.RegInfo.IsPrinterStatus != "Y")
                        {
                            e.Row.Cells[1].Visible = false;
                            e.Row.Cells[4].Visible = false;
                            e.Row.Cells[6].Visible = false;
                        }
                        else
                        {
                            e.Row.Cells[1].Visible = true;
                            e.Row.Cells[4].Visible = false;
                            e.Row.Cells[6].Visible = false;
                        }
                    }

                }
            }
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // DataSource is still the bound list while DataBind raises this event, so the
                // totals cover every filtered row, not just the page on screen.
                var pagedprinters = (List<PrintControl.Common.DataStructure.PstatusInfoWithServerInfo>)gvPrinters.DataSource;
                e.Row.Cells[0].Text = Resources.Printer.PrinterList_List_Total + String.Format(" ({0})", pagedprinters.Count);

                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    if (ProductInfo.RegInfo != null)
                    {
                        // The label cell spans 4, 5 or 6 columns depending on the edition; the
                        // cells it covers are hidden below.
                        if (ProductInfo.RegInfo.IsPrinterStatus != "Y")
                        {
                            e.Row.Cells[0].ColumnSpan = 4;
                        }
                        else
                        {
                            e.Row.Cells[0].ColumnSpan = 5;
                        }
                    }

                }
                else
                {
                    e.Row.Cells[0].ColumnSpan = 6;
                }

                e.Row.Cells[1].Visible = false;
                e.Row.Cells[2].Visible = false;
                e.Row.Cells[3].Visible = false;
                e.Row.Cells[4].Visible = false;
                e.Row.Cells[5].Visible = false;
                e.Row.Cells[6].Visible = false;
                // Jobs and pages are summed and shown as whole numbers; the cost sum gets the
                // currency prefix from WebUtility.
                e.Row.Cells[7].Text = Convert.ToInt32(pagedprinters.Sum(q => q.TotalJobs)).ToString();
                e.Row.Cells[8].Text = Convert.ToInt32(pagedprinters.Sum(q => q.TotalPages)).ToString();
                e.Row.Cells[9].Text = WebUtility.GetCurrency() + pagedprinters.Sum(q => q.TotalCost).ToString();
            }
        }

        /// <summary>
        /// 搜索按钮点击事件
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Runs a new search with the current name text and server, which also saves them for
            // the refresh button and timer.
            FillPrinterList(txtSearch.Text, ddlServer.SelectedValue);
        }

        /// <summary>
        /// 删除按钮点击事件
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // Non-administrators are silently ignored here as well as having the button hidden.
            if (!IsSysAdmin)
            {
                return;
            }
            if (SelectIds == null || SelectIds.Count == 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "btnDelete", String.Format("alert('{0}')", Resources.Common.Msg_Delete_AtLeastOnePrinter), true);
                return;
            }
            var printers = SelectIds.Select(q => PrintersBLL.GetPrinterByPrinterID(q)).ToList();
            // Log lines are written before deleting because they read each printer's name from its
            // stored record.
            printers.ForEach(q => OptionBLL.SaveSysLog(String.Format(Resources.SysLog.SysLog_PrinterDelete, q.PrinterName, LoginUserName)));
            //删除数据
            PrintersBLL.DeletePrinters(SelectIds);
            //清空缓存列表

            foreach (var item in SelectIds)
            {
                // Removes the deleted printers from the session cache so the rebuild below does
                // not show them without a database reload.
                PrintControl.Common.DataStructure.PrinterWithServerInfo _psInfo = _psinfoLst.Where(p => p.PrinterID == item).FirstOrDefault();
                _psinfoLst.Remove(_psInfo);
            }

            //刷新列表
            FillPrinterList(txtSearch.Text, ddlServer.SelectedValue);
            // The selection is cleared after the rebuild, since the deleted IDs no longer exist.
            SelectIds = new List<int>();

        }

        /// <summary>
        /// 添加按钮点击事件
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Printer/PrinterAdd.aspx");
        }

        /// <summary>
        /// 排序 事件
        /// </summary>
        protected void gvPrinters_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Clicking the current sort column flips the direction; clicking another column sorts
            // it ascending. Example: clicking PrinterName twice on a new page gives descending
            // order.
            if (SortColumn == e.SortExpression)
            {
                GridViewSortDirection = GridViewSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                SortColumn = e.SortExpression;
                GridViewSortDirection = SortDirection.Ascending;
            }
            FillPrinterList(txtSearch.Text, ddlServer.SelectedValue);
        }
        /// <summary>
        /// 手动添加按钮点击事件
        /// </summary>
        protected void btnAddManual_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Printer/PrinterAddManual.aspx");
        }

        /// <summary>
        /// 分页改变事件
        /// </summary>
        protected void gvPrinters_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index must be set before rebinding so the grid shows the right slice.
            gvPrinters.PageIndex = e.NewPageIndex;
            FillPrinterList(txtSearch.Text, ddlServer.SelectedValue);
        }

        /// <summary>
        /// 删除所有按钮点击事件
        /// </summary>
        protected void btnDeleteAll_Click(object sender, EventArgs e)
        {
            if (!IsSysAdmin)
            {
                return;
            }
            // Reloads the cache if it is empty so the filters below have data to work on.
            if (_psinfoLst.Count == 0)
            {
                _psinfoLst = PrintControl.Business.PrintersBLL.GetPrintersWithServer();
            }
            //根据搜索条件过滤打印集
            var searchText = txtSearch.Text.Trim();
            if (!String.IsNullOrEmpty(searchText))
            {
                // Applies the same filters as FillPrinterList, overwriting the session cache with
                // the matching printers, which are exactly the ones deleted below.
                _psinfoLst = _psinfoLst
                        .Where(printerWithServerInfo => printerWithServerInfo.PrinterName.ToUpper().Contains(searchText.ToUpper()))
                        .ToList();
            }
            var serverID = ddlServer.SelectedValue;
            if (!String.IsNullOrEmpty(serverID))
            {
                _psinfoLst = _psinfoLst
                        .Where(printerWithServerInfo => printerWithServerInfo.ServerID == int.Parse(serverID))
                        .ToList();
            }
            var printerIp = txtPrinterIp.Text;
            if (!String.IsNullOrEmpty(printerIp))
            {
                _psinfoLst = _psinfoLst
                        .Where(q => q.PrinterIp == printerIp)
                        .ToList();
            }
            var monitorMode = ddlMonitorMode.SelectedValue;
            if (!String.IsNullOrEmpty(monitorMode))
            {
                _psinfoLst = _psinfoLst
                        .Where(q => q.MonitorMode == monitorMode)
                        .ToList();
            }
            //删除数据
            _psinfoLst.ForEach(q => PrintersBLL.DeletePrinterByID(q.PrinterID));
            //重新加载缓存列表
            _psinfoLst = PrintersBLL.GetPrintersWithServer();
            //刷新列表
            FillPrinterList(txtSearch.Text, ddlServer.SelectedValue);



        }

        /// <summary>
        /// 更新任务栏打印机状态
        /// </summary>
        protected void btnRefreshPstatus_Click(object sender, EventArgs e)
        {
            // Repeats the last saved search, with the IP and monitor mode filters read from the
            // controls as usual, so device status icons are queried again.
            FillPrinterList(_curSearchText, _curServerID);
        }
        protected void timerRefresh_Tick(object sender, EventArgs e)
        {
            // Does the same on each timer tick, keeping statuses current without a full page
            // reload.
            FillPrinterList(_curSearchText, _curServerID);
        }
        protected void btnImgStatus_Click(object sender, EventArgs e)
        {
            pnlPrinterDetailStatus.Visible = true;
            var btn = (ImageButton)sender;
            // The button sits in a cell whose parent is the grid row, which holds the printer ID
            // label in its first cell.
            var gvr = (GridViewRow)btn.Parent.Parent;
            var prinerId = (Label)gvr.Cells[0].FindControl("lblPrinterID");
            var strPrinterId = prinerId.Text;
            // Reads the printer fresh from the business layer, not the cache, to get its current
            // name and IP.
            var printerEntity = PrintersBLL.GetPrinterByPrinterID(Convert.ToInt32(strPrinterId));
            if (printerEntity == null)
            {
                return;
            }
            var printerName = printerEntity.PrinterName;
            lblCurPrinterName.Text = String.IsNullOrEmpty(printerName) ? String.Empty : printerName;
            var strPrinterIp = printerEntity.PrinterIP;
            var errorStr = String.Format(Resources.Printer.PrinterIpNotExist_WarnMsg, printerEntity.PrinterName);
            if (String.IsNullOrEmpty(strPrinterIp))
            {
                lblCurPrinterIp.Text = errorStr;
            }
            else
            {
                lblCurPrinterIp.Text = String.IsNullOrEmpty(strPrinterIp) ? String.Empty : strPrinterIp;
            }
            PrinterInforHelper pHelper = new PrinterInforHelper();
            var devStatus = btn.ImageUrl;
            // Uses the icon set during binding to skip an SNMP query for printers already known to
            // have no IP.
            if (String.IsNullOrEmpty(strPrinterIp) || devStatus.EndsWith("servicepulse_notexist.gif"))
            {
                lblCurDevStatus.Text = "";
                lblStatusWarningMsg.Text = "";
                return;
            }
            Hashtable psRes = pHelper.GetPrinterStatus(strPrinterIp, PrintControl.Common.PrinterInforHelper.SnmpVer.Ver1);
            if (psRes == null || psRes.Count == 0)
            {
                lblCurDevStatus.Text = "";
                lblStatusWarningMsg.Text = "";
                return;
            }

            // An SNMP error or exception reply shows the unknown state, clears warnings and is
            // logged.
            if (psRes.ContainsKey("SnmpError"))
            {
                lblCurDevStatus.Text = TransferDevstatusAsGlobal(PrintControl.Common.PrinterInforHelper.EnumDeviceStatus.DEVSTAT_UNKNOWN.ToString());
                lblStatusWarningMsg.Text = "";
                log.Error(psRes["SnmpError"].ToString());
                return;
            }
            if (psRes.ContainsKey("Exception"))
            {
                lblCurDevStatus.Text = TransferDevstatusAsGlobal(PrintControl.Common.PrinterInforHelper.EnumDeviceStatus.DEVSTAT_UNKNOWN.ToString());
                lblStatusWarningMsg.Text = "";
                log.Error(psRes["Exception"].ToString());
                return;
            }
            // 获取打印机工作状态及警告消息
            if (psRes.ContainsKey("DeviceStatus"))
            {
                // 获取 System.Threading.Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName
                CultureInfo cultureInfo = GetCurCultrueInfo(System.Threading.Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName);
                // 工作状态
                var deviceStatus = pHelper.GetDeviceStatusEnumValue(Convert.ToInt32(psRes["DeviceStatus"].ToString())).ToString();
                lblCurDevStatus.Text = TransferDevstatusAsGlobal(deviceStatus);
                var warningMsg = String.Empty;
                // Every key apart from the three control keys is treated as a warning message.
                foreach (object item in psRes.Keys)
                {
                    if (item.ToString() != "SnmpError" && item.ToString() != "Exception" && item.ToString() != "DeviceStatus")
                    {
                        // Each message is HTML-encoded and only then are line breaks turned into
                        // <br/>, so the inserted breaks are the only markup in the label.
                        warningMsg += Server.HtmlEncode(TransferWarnmsgAsGlobal(psRes[item].ToString(), cultureInfo)) + "\r\n";
                    }
                }
                lblStatusWarningMsg.Text = warningMsg.Replace("\r\n", "<br/>");
                if (psRes.ContainsKey("SnmpError"))
                {
                    log.Error(psRes["SnmpError"].ToString());
                    return;
                }
                else if (psRes.ContainsKey("Exception"))
                {
                    log.Error(psRes["Exception"].ToString());
                    return;
                }
            }
        }

        private string TransferWarnmsgAsGlobal(string warnmsg, CultureInfo curCultureInfo)
        {
            // Builds the resource key by trimming the message and removing its spaces; for example
            // "Paper Jam " becomes "WarnMsg_PaperJam". If no resource exists or lookup fails, the
            // raw message is shown.
            var key = "WarnMsg_" + warnmsg.Trim().Replace(" ", "");
            string outMsg = string.Empty;
            try
            {

                outMsg = Resources.Printer.ResourceManager.GetString(key, curCultureInfo) ?? warnmsg;
            }
            catch (Exception)
            {

                outMsg = warnmsg;
            }

            return outMsg;


        }

        /// <summary>
        /// 获取当前语言CultureInfo对象
        /// </summary>

        public CultureInfo GetCurCultrueInfo(string language)
        {
            // Case-insensitive: "CHS" maps to zh-CN, "CHT" to zh-TW, and every other language
            // falls back to en-US.
            switch (language.ToUpper())
            {
                case "CHS":
                    return new CultureInfo("zh-CN");

                case "CHT":
                    return new CultureInfo("zh-TW");

                default:
                    return new CultureInfo("en-US");
            }

        }

        protected void btnClose_Click(object sender, ImageClickEventArgs e)
        {
            pnlPrinterDetailStatus.Visible = false;
        }

        protected string TransferDevstatusAsGlobal(string devstatus)
        {
            // Maps the device status enum names to localized labels; any unlisted name shows as
            // unknown.
            switch (devstatus)
            {
                case "DEVSTAT_UNKNOWN":
                    return Resources.Printer.Printer_DeviceStatus_Unknown;

                case "DEVSTAT_RUNNING":
                    return Resources.Printer.Printer_DeviceStatus_Running;

                case "DEVSTAT_WARNING":
                    return Resources.Printer.Printer_DeviceStatus_Warning;

                case "DEVSTAT_TESTING":
                    return Resources.Printer.Printer_DeviceStatus_Testing;

                case "DEVSTAT_DOWN":
                    return Resources.Printer.Printer_DeviceStatus_Down;

                default:
                    return Resources.Printer.Printer_DeviceStatus_Unknown;
            }


        }
        protected void btnBatchSetting_Click(object sender, EventArgs e)
        {
            // Does nothing when no printer is ticked.
            if (SelectIds == null || SelectIds.Count == 0)
            {
                return;
            }
            // The selection is handed over before the redirect, because Response.Redirect ends the
            // current response.
            PrinterBatchSetting.selectIds = SelectIds;
            Response.Redirect("~/Printer/PrinterBatchSetting.aspx");
        }

    }
}
