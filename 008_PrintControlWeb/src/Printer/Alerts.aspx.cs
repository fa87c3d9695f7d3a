/*
 * Shows alert statistics per printer for a date range. For each IP that has alert records and
 * passes a network check, it reads the model over SNMP, applies the IP and model filters, and
 * gathers critical and warning counts, durations, print count and alert rate from AlertInfoBLL.
 * FillPrinterList binds these rows to the grid and fills dtChart, and SetChartStyle then binds
 * dtChart to the chart, so the two must run in that order within one request. The sort column and
 * direction live in ViewState, and the export button repeats the same query into an HTML table
 * sent as an Excel download.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.ToshibaSDK4._0._1;
using PrintControl.Web.Common;

namespace PrintControl.Web.Printer {
	/// <summary>
	/// 异常信息
	/// </summary>
	public partial class Alertss : BasePage {
		/// <summary>
		/// Static fields are shared by every request and user of this page.
		/// </summary>
		private static List<Summary> _summary = new List<Summary>();
		/// <summary>
		/// Built fresh by each FillPrinterList call and read by SetChartStyle; it lives only for
		/// one request, so after a postback it stays null until FillPrinterList runs again.
		/// </summary>
		private DataTable dtChart = null;

		/// <summary>
		/// Passed to SetChartStyle by Page_Load and btnExport_Click1 to pick the series type;
		/// "Column" gives column charts.
		/// </summary>
		private static string _curChartStyle = "Column";

		/// <summary>
		/// Kept in ViewState so a header click can be compared with the previous direction across
		/// postbacks; it is Ascending when nothing is stored yet.
		/// </summary>
		public SortDirection GridViewSortDirection {
			get {
				if (ViewState["sort"] != null) {
					return (SortDirection) ViewState["sort"];
				}
				return SortDirection.Ascending;
			}
			set { ViewState["sort"] = value; }
		}

		/// <summary>
		/// Holds the last sort expression from the grid; the default "PrinterIP" is mapped to the
		/// "ip" data column in FillPrinterList.
		/// </summary>
		private string SortColumn {
			get {
				if (ViewState["sortColumn"] != null) {
					return (string) ViewState["sortColumn"];
				}
				return "PrinterIP";
			}
			set { ViewState["sortColumn"] = value; }
		}

		/// <summary>
		/// Must run in PreInit because the master page can't be changed after that stage; the
		/// multiple-group option picks the master.
		/// </summary>
		protected void Page_PreInit(object sender, EventArgs e) {
			if (PrintControl.Business.OptionBLL.EnableMultipleGroup()) {
				this.Page.MasterPageFile = "~/Site.Master";
			}
			else {
				this.Page.MasterPageFile = "~/OldSite.Master";
			}
		}

		protected void Page_Load(object sender, EventArgs e) {
			if (IsPostBack) {
				return;
			}

			// Opens one pane of the master page's accordion by index; if the master has no control
			// with ID "accMenu", the cast yields null and the assignment throws.
			var accMenu = (AjaxControlToolkit.Accordion)Master.FindControl("accMenu");
			accMenu.SelectedIndex = 6;

			// Defaults the range to the current month: the start is day 1 of this month, and the
			// end is day 1 of next month minus one day, so in April the boxes show April 1 and
			// April 30 in short date format.
			txtStart.Text = DateTime.Parse(DateTime.Now.ToString("yyyy/MM/01")).ToString("d");
			txtEnd.Text = DateTime.Parse(DateTime.Today.AddMonths(1).ToString("yyyy/MM/01")).AddDays(-1).ToString("d");
			// The readonly attribute blocks typing in the boxes, but their values still post back
			// and are parsed in FillPrinterList.
			txtStart.Attributes.Add("readonly", "true");
			txtEnd.Attributes.Add("readonly", "true");
			FillPrinterList();
			SetChartStyle(_curChartStyle);
		}

		private void FillPrinterList() {
			// Does nothing unless registration info exists and enables printer status; in that
			// case nothing is bound and dtChart stays null.
			if (ProductInfo.RegInfo == null || ProductInfo.RegInfo.IsPrinterStatus != "Y") {
				return;
			}

			DataTable dt = new DataTable();
			dtChart = new DataTable();
			dt.Columns.Add("temple_id");
			dt.Columns.Add("PtrModel");
			dt.Columns.Add("ip");
			dt.Columns.Add("AlertCount", typeof(int));
			dt.Columns.Add("AlertTime");
			dt.Columns.Add("WarningCount", typeof(int));
			dt.Columns.Add("WarningTime");
			dt.Columns.Add("PtrCount", typeof(int));
			dt.Columns.Add("AlertRate");
			// Holds one row per listed printer for the chart: the two counts as strings and the
			// SNMP model text.
			dtChart.Columns.Add("CritiacalCount", Type.GetType("System.String"));
			dtChart.Columns.Add("WarningCount", Type.GetType("System.String"));
			dtChart.Columns.Add("PrinterName", Type.GetType("System.String"));
			DateTime tempStartDt = DateTime.MinValue;
			// The date and time boxes are joined with a space and parsed together, and an empty
			// date box leaves DateTime.MinValue as the bound. DateTime.Parse throws if the joined
			// text isn't a valid date.
			if (txtStart.Text != string.Empty) {
				tempStartDt = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
			}

			DateTime tempEndDt = DateTime.MinValue;
			if (txtEnd.Text != string.Empty) {
				tempEndDt = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);
			}

			List<string> iplist = AlertInfoBLL.GetAlertInfosIPList();

			var helper = new PrinterInforHelper();

			var sort = GridViewSortDirection;

			// Each printer costs a network check, an SNMP read and five AlertInfoBLL queries, so
			// paging, sorting and refreshing repeat all of them for every IP.
			foreach (string ip in iplist) {
				bool networkStatus = helper.CheckNetworkStatus(ip);
				if (networkStatus) {
					string ipFiltervalues = txtPrinterIp.Text;
					// The IP filter is a case-sensitive substring test, so "10.0" keeps every
					// address containing that text; an empty box keeps all IPs.
					if (string.IsNullOrEmpty(ipFiltervalues) || ip.Contains(ipFiltervalues)) {
						string asdfasdf = helper.getOidValueStringBySNMP(ip, "1.3.6.1.2.1.25.3.2.1.3.1");
						string things = TextBox1.Text;
						// The model filter lowers both sides, so it ignores case; an empty box
						// keeps every model.
						if (string.IsNullOrEmpty(things) || asdfasdf.ToLower().Contains(things.ToLower())) {
							DataRow dr = dt.NewRow();
							dr["PtrModel"] = asdfasdf;
							dr["ip"] = ip;
							int critiacal = AlertInfoBLL.GetCritiacalCount(ip, tempStartDt, tempEndDt);
							dr["AlertCount"] = critiacal;
							int warning = AlertInfoBLL.GetWariningCount(ip, tempStartDt, tempEndDt);
							dr["WarningCount"] = warning;
							int critiTime = AlertInfoBLL.GetAlertTime(ip, tempStartDt, tempEndDt);
							// Appending seven zeros multiplies the value by 10,000,000 ticks, so
							// it is treated as seconds: 90 becomes 900000000 ticks and shows as
							// 00:01:30.
							long crtTime = long.Parse(critiTime.ToString() + "0000000");
							TimeSpan cts = new TimeSpan(crtTime);
							dr["AlertTime"] = cts.ToString();
							int warningTime = AlertInfoBLL.GetWariningTime(ip, tempStartDt, tempEndDt);
							long wrnTime = long.Parse(warningTime.ToString() + "0000000");
							TimeSpan wts = new TimeSpan(wrnTime);
							dr["WarningTime"] = wts.ToString();
							int count = AlertInfoBLL.GetPrintCount(ip, tempStartDt, tempEndDt);
							dr["PtrCount"] = count;
							// The rate is critical count over print count as a percentage with two
							// decimals: 3 alerts over 200 prints gives 0.015, written "1.50%". A
							// zero or negative value on either side gives "0.00%" and avoids
							// dividing by zero.
							if (count <= 0 || critiacal <= 0) {
								dr["AlertRate"] = "0.00%";
							}
							else {
								double alertRate = Convert.ToDouble(critiacal)/Convert.ToDouble(count);
								dr["AlertRate"] = string.Format("{0:0.00%}", alertRate);
							}
							dt.Rows.Add(dr);

							// A chart row is added only for printers that passed both filters, so
							// the chart and the grid list the same printers.
							DataRow drChart = dtChart.NewRow();
							drChart["WarningCount"] = warning;
							drChart["CritiacalCount"] = critiacal;
							drChart["PrinterName"] = asdfasdf;
							dtChart.Rows.Add(drChart);
						}
					}
				}
			}

			// Rows are sorted by the stored column and direction; the IP column's sort expression
			// "PrinterIP" names the data column "ip".
			string sortColumn = SortColumn == "PrinterIP" ? "ip" : SortColumn;
			// Sorting goes through DefaultView; a stored expression that isn't a column name is
			// ignored, and rows keep their insertion order.
			if (dt.Columns.Contains(sortColumn)) {
				dt.DefaultView.Sort = sortColumn + (sort == SortDirection.Ascending ? " ASC" : " DESC");
			}
			GridViewEmptyDataTest.DataSource = dt.DefaultView;
			GridViewEmptyDataTest.DataBind();
		}

		/// <summary>
		/// The data isn't cached between postbacks, so a page change rebuilds the whole table
		/// before the grid shows the new page.
		/// </summary>
		protected void GridViewEmptyDataTest_PageIndexChanging(object sender, GridViewPageEventArgs e) {
			GridViewEmptyDataTest.PageIndex = e.NewPageIndex;
			FillPrinterList();
		}

		private void CreateChart(bool isSort) {
		}

		private void SetChartStyle(string type) {
			if (ProductInfo.RegInfo == null || ProductInfo.RegInfo.IsPrinterStatus != "Y") {
				return;
			}

			// Binds dtChart as FillPrinterList left it in this request; if that call returned
			// early or didn't run, the chart is bound to null.
			chart.DataSource = dtChart;
			chart.DataBind();
			chart.ChartAreas["chartArea"].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.NotSet; //刻度线样式 
			chart.ChartAreas["chartArea"].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
			// Interval 1 labels every X category, and staggered labels alternate between rows so
			// long model names overlap less.
			chart.ChartAreas["chartArea"].AxisX.Interval = 1;
			chart.ChartAreas["chartArea"].AxisX.IntervalOffset = 1;
			chart.ChartAreas["chartArea"].AxisX.LabelStyle.IsStaggered = true;

			// Only series 0 and 1 get a type; any unrecognized name falls through to Area.
			switch (type) {
				case "Bar":
					chart.Series[0].ChartType = SeriesChartType.Bar;
					chart.Series[1].ChartType = SeriesChartType.Bar;
					break;
				case "Column":
					chart.Series[0].ChartType = SeriesChartType.Column;
					chart.Series[1].ChartType = SeriesChartType.Column;
					break;
				case "Line":
					chart.Series[0].ChartType = SeriesChartType.Line;
					chart.Series[1].ChartType = SeriesChartType.Line;
					break;
				case "Pie":
					chart.Series[0].ChartType = SeriesChartType.Pie;
					chart.Series[1].ChartType = SeriesChartType.Pie;
					// For Pie, all three series are turned off and only series 1 is turned back
					// on, so a single pie is drawn; this needs at least three series on the chart.
					chart.Series[0].Enabled = chart.Series[1].Enabled = chart.Series[2].Enabled = false;
					chart.Series[1].Enabled = true;
					break;
				case "Point":
					chart.Series[0].ChartType = SeriesChartType.Point;
					chart.Series[1].ChartType = SeriesChartType.Point;
					break;
				default:
					chart.Series[0].ChartType = SeriesChartType.Area;
					chart.Series[1].ChartType = SeriesChartType.Area;
					break;
			}
		}

		/// <summary>
		/// Repeats FillPrinterList's filters and queries but writes rows straight into an HTML
		/// table without sorting, then sends it as a file.
		/// </summary>
		protected void btnExport_Click(object sender, EventArgs e) {
			if (ProductInfo.RegInfo == null || ProductInfo.RegInfo.IsPrinterStatus != "Y") {
				return;
			}

			var html = new System.Text.StringBuilder();
			html.Append("<table border='1' style='border-collapse: collapse;'>");
			html.Append("<tr>");
			// Header captions come from the PrinterStatusMonitor global resources, in the same
			// order as the data cells written below.
			html.Append(
				"<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "PrinterModel").ToString() +
				"</td>");
			html.Append(
				"<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "IPAddress").ToString() + "</td>");
			html.Append(
				"<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "AlertCount").ToString() + "</td>");
			html.Append(
				"<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "AlertTime").ToString() + "</td>");
			html.Append(
				"<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "WarningCount").ToString() +
				"</td>");
			html.Append(
				"<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "WarningTime").ToString() + "</td>");
			html.Append(
				"<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "PrintCount").ToString() + "</td>");
			html.Append(
				"<td>" + this.GetGlobalResourceObject("PrinterStatusMonitor", "AlertRatio").ToString() + "</td>");
			html.Append("</tr>");

			DateTime tempStartDt = DateTime.MinValue;
			if (txtStart.Text != string.Empty) {
				tempStartDt = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
			}

			DateTime tempEndDt = DateTime.MinValue;
			if (txtEnd.Text != string.Empty) {
				tempEndDt = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);
			}

			List<string> iplist = AlertInfoBLL.GetAlertInfosIPList();
			var helper = new PrinterInforHelper();
			foreach (string ip in iplist) {
				bool networkStatus = helper.CheckNetworkStatus(ip);
				if (networkStatus) {
					string ipFiltervalues = txtPrinterIp.Text;
					if (string.IsNullOrEmpty(ipFiltervalues) || ip.Contains(ipFiltervalues)) {
						string printerModel = helper.getOidValueStringBySNMP(ip, "1.3.6.1.2.1.25.3.2.1.3.1");
						string things = TextBox1.Text;
						if (string.IsNullOrEmpty(things) || printerModel.ToLower().Contains(things.ToLower())) {
							html.Append("<tr>");
							html.Append("<td>" + printerModel + "</td>");
							html.Append("<td>" + ip + "</td>");
							int critiacal = AlertInfoBLL.GetCritiacalCount(ip, tempStartDt, tempEndDt);
							int warning = AlertInfoBLL.GetWariningCount(ip, tempStartDt, tempEndDt);
							int critiTime = AlertInfoBLL.GetAlertTime(ip, tempStartDt, tempEndDt);
							long crtTime = long.Parse(critiTime.ToString() + "0000000");
							TimeSpan cts = new TimeSpan(crtTime);
							int warningTime = AlertInfoBLL.GetWariningTime(ip, tempStartDt, tempEndDt);
							long wrnTime = long.Parse(warningTime.ToString() + "0000000");
							TimeSpan wts = new TimeSpan(wrnTime);
							int count = AlertInfoBLL.GetPrintCount(ip, tempStartDt, tempEndDt);
							html.Append("<td>" + critiacal + "</td>");
							html.Append("<td>" + cts.ToString() + "</td>");
							html.Append("<td>" + warning + "</td>");
							html.Append("<td>" + wts.ToString() + "</td>");
							html.Append("<td>" + count + "</td>");
							if (count <= 0 || critiacal <= 0) {
								html.Append("<td>" + "0.00%" + "</td>");
							}
							else {
								double alertRate = Convert.ToDouble(critiacal)/Convert.ToDouble(count);
								html.Append("<td>" + string.Format("{0:0.00%}", alertRate) + "</td>");
							}
						}
					}
				}
			}

			html.Append("</tr>");
			html.Append("</table>");

			// Clear drops any page output produced so far, and the GB2312 charset, content
			// encoding and meta tag all agree on the text encoding.
			Response.Clear();
			Response.Buffer = true;
			Response.Charset = "GB2312";
			System.Web.HttpContext.Current.Response.ContentType = "application/ms-excel";
			// The file name carries the current time down to the second.
			System.Web.HttpContext.Current.Response.AppendHeader("Content-Disposition",
				string.Format("attachment;filename=Alerts_{0}.xls",
					DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
			Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
			Response.Write(
				"<html><head><meta http-equiv=Content-Type content=\"text/html; charset=GB2312\">");
			Response.Write(html);
			Response.Write("</body></html>");
			// Response.End stops page processing, so no page markup follows the table.
			Response.End();
		}

		/// <summary>
		/// Reruns the query with the current filters and rebinds both the grid and the chart.
		/// </summary>
		protected void btnExport_Click1(object sender, EventArgs e) {
			FillPrinterList();
			SetChartStyle(_curChartStyle);
		}

		/// <summary>
		/// Clicking the same column again flips the direction, and a new column starts ascending;
		/// the table is rebuilt so the new order applies.
		/// </summary>
		protected void GridViewEmptyDataTest_Sorting(object sender, GridViewSortEventArgs e) {
			if (this.SortColumn == e.SortExpression) {
				this.GridViewSortDirection = this.GridViewSortDirection == SortDirection.Ascending
					? SortDirection.Descending
					: SortDirection.Ascending;
			}
			else {
				this.SortColumn = e.SortExpression;
				this.GridViewSortDirection = SortDirection.Ascending;
			}

			FillPrinterList();
			
		}

		/// <summary>
		/// Points the links in cells 3 to 6 at the alert detail page for the row's IP and the
		/// current date boxes: cells 3 and 4 pass the "crital" level and cells 5 and 6 pass
		/// "warning". Rows in edit mode are skipped, and a cell whose first control isn't a
		/// HyperLink is left alone.
		/// </summary>
		protected void GridViewEmptyDataTest_RowDataBound(object sender, GridViewRowEventArgs e) {
			if (e.Row.RowType == DataControlRowType.DataRow &&
			    GridViewEmptyDataTest.EditIndex != e.Row.DataItemIndex) {
				var row = e.Row.DataItem as DataRowView;
				var hl = e.Row.Cells[3].Controls[0] as HyperLink;
				if (hl != null) {
					hl.NavigateUrl = string.Format("~/PrinterStatusMonitor/AlertInfo.aspx?ip={0}&AlertSeverityLevel=crital&startTime={1}&endTime={2}",
						row["ip"],txtStart.Text,txtEnd.Text);
				}
				var hl2 = e.Row.Cells[4].Controls[0] as HyperLink;
				if (hl2 != null) {
					hl2.NavigateUrl =
						string.Format(
							"~/PrinterStatusMonitor/AlertInfo.aspx?ip={0}&AlertSeverityLevel=crital&startTime={1}&endTime={2}",
							row["ip"], txtStart.Text, txtEnd.Text);
				}
				var hl3 = e.Row.Cells[5].Controls[0] as HyperLink;
				if (hl3 != null) {
					hl3.NavigateUrl =
						string.Format(
							"~/PrinterStatusMonitor/AlertInfo.aspx?ip={0}&AlertSeverityLevel=warning&startTime={1}&endTime={2}",
							row["ip"], txtStart.Text, txtEnd.Text);
				}
				var hl4 = e.Row.Cells[6].Controls[0] as HyperLink;
				if (hl4 != null) {
					hl4.NavigateUrl =
						string.Format(
							"~/PrinterStatusMonitor/AlertInfo.aspx?ip={0}&AlertSeverityLevel=warning&startTime={1}&endTime={2}",
							row["ip"], txtStart.Text, txtEnd.Text);
				}
			}
		}
	}
}
