// Stands in for the Chart control of System.Web.UI.DataVisualization.Charting
// (System.Web.DataVisualization.dll: not served by NuGet, not part of Mono). Written from the site's
// callers (Home/Welcome, Report/*, Printer/Alerts, Control/UcReportSummary). There is no image
// renderer: the chart binds its series to the data source and writes the points it holds as HTML
// tables, one per enabled series, one row per point (label and value).
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    /// <summary>
    /// A chart: series of points and the chart areas they are drawn in.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class Chart : WebControl
    {
        private readonly SeriesCollection series = new SeriesCollection();
        private readonly ChartAreaCollection chartAreas = new ChartAreaCollection();

        public Chart()
            : base(HtmlTextWriterTag.Div)
        {
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SeriesCollection Series
        {
            get { return series; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ChartAreaCollection ChartAreas
        {
            get { return chartAreas; }
        }

        /// <summary>
        /// Rows for DataBind: a DataTable (or other IListSource) or any enumerable of objects.
        /// </summary>
        [Browsable(false)]
        public object DataSource { get; set; }

        /// <summary>
        /// On DataBind, each series that names YValueMembers gets one point per row of DataSource:
        /// X from XValueMember (a label when it is not a number), Y from the comma-separated YValueMembers.
        /// </summary>
        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            if (DataSource == null)
            {
                return;
            }
            IListSource listSource = DataSource as IListSource;
            IEnumerable rows = listSource != null ? listSource.GetList() : DataSource as IEnumerable;
            if (rows == null)
            {
                throw new ArgumentException("Chart.DataSource must be an IEnumerable or an IListSource.");
            }
            foreach (Series item in series)
            {
                if (string.IsNullOrEmpty(item.YValueMembers))
                {
                    continue;
                }
                string[] yMembers = item.YValueMembers.Split(',').Select(m => m.Trim()).ToArray();
                item.Points.Clear();
                foreach (object row in rows)
                {
                    object x = string.IsNullOrEmpty(item.XValueMember) ? null : DataBinder.GetPropertyValue(row, item.XValueMember);
                    object[] y = yMembers.Select(m => DataBinder.GetPropertyValue(row, m)).ToArray();
                    item.Points.AddXY(x, y);
                }
            }
        }

        /// <summary>
        /// Writes one table per enabled series: the caption is the series' legend text (or name),
        /// each row is a point's label and its Y value(s).
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (Series item in series)
            {
                if (!item.Enabled)
                {
                    continue;
                }
                writer.AddAttribute("data-series", item.Name);
                writer.AddAttribute("data-charttype", item.ChartType.ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Caption);
                writer.WriteEncodedText(string.IsNullOrEmpty(item.LegendText) ? item.Name : item.LegendText);
                writer.RenderEndTag();
                foreach (DataPoint point in item.Points)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.WriteEncodedText(string.IsNullOrEmpty(point.AxisLabel) ? point.XValue.ToString(CultureInfo.CurrentCulture) : point.AxisLabel);
                    writer.RenderEndTag();
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    double[] values = point.YValues ?? new double[0];
                    writer.WriteEncodedText(string.Join(" ", values.Select(v => v.ToString(CultureInfo.CurrentCulture))));
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
        }
    }
}
