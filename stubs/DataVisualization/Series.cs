// Stands in for Series, SeriesCollection, DataPoint, DataPointCollection and SeriesChartType of
// System.Web.UI.DataVisualization.Charting (System.Web.DataVisualization.dll: not served by NuGet,
// not part of Mono), with the members the site's pages use.
using System;
using System.Collections.ObjectModel;

namespace System.Web.UI.DataVisualization.Charting
{
    /// <summary>
    /// How a series is drawn.
    /// </summary>
    public enum SeriesChartType
    {
        Point,
        Line,
        Bar,
        Column,
        Area,
        Pie
    }

    /// <summary>
    /// A named list of points.
    /// </summary>
    public class Series
    {
        private readonly DataPointCollection points = new DataPointCollection();

        public Series()
        {
            ChartType = SeriesChartType.Column;
            Enabled = true;
        }

        public Series(string name)
            : this()
        {
            Name = name;
        }

        public string Name { get; set; }

        public SeriesChartType ChartType { get; set; }

        /// <summary>
        /// Name of the chart area the series belongs to.
        /// </summary>
        public string ChartArea { get; set; }

        /// <summary>
        /// A disabled series is not shown.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Text that names the series to the reader (the series name when empty).
        /// </summary>
        public string LegendText { get; set; }

        /// <summary>
        /// Field of the bound rows that gives each point's X value or label.
        /// </summary>
        public string XValueMember { get; set; }

        /// <summary>
        /// Comma-separated fields of the bound rows that give each point's Y values.
        /// </summary>
        public string YValueMembers { get; set; }

        public DataPointCollection Points
        {
            get { return points; }
        }
    }

    /// <summary>
    /// The series of a chart, by position or by name (names are unique).
    /// </summary>
    public class SeriesCollection : Collection<Series>
    {
        public Series this[string name]
        {
            get
            {
                foreach (Series item in this)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
                throw new ArgumentException(string.Format("The chart has no series named '{0}'.", name));
            }
        }

        protected override void InsertItem(int index, Series item)
        {
            foreach (Series existing in this)
            {
                if (existing.Name == item.Name)
                {
                    throw new ArgumentException(string.Format("The chart already has a series named '{0}'.", item.Name));
                }
            }
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// One point: an X value or an axis label, and its Y values.
    /// </summary>
    public class DataPoint
    {
        public DataPoint()
        {
            YValues = new double[] { 0 };
        }

        public double XValue { get; set; }

        public double[] YValues { get; set; }

        /// <summary>
        /// Text shown on the category axis for this point.
        /// </summary>
        public string AxisLabel { get; set; }

        /// <summary>
        /// Text shown at the point itself.
        /// </summary>
        public string Label { get; set; }
    }

    /// <summary>
    /// The points of a series.
    /// </summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>
        /// Adds a point from an X value (a number or date gives XValue, any other value the axis
        /// label) and its Y values (null or DBNull count as 0); returns its index.
        /// </summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint();
            if (xValue is DateTime)
            {
                point.XValue = ((DateTime)xValue).ToOADate();
                point.AxisLabel = ((DateTime)xValue).ToShortDateString();
            }
            else if (xValue != null && !(xValue is DBNull) && !(xValue is string) && xValue is IConvertible)
            {
                point.XValue = Convert.ToDouble(xValue);
            }
            else if (xValue != null && !(xValue is DBNull))
            {
                point.AxisLabel = xValue.ToString();
            }
            point.YValues = new double[yValue.Length];
            for (int i = 0; i < yValue.Length; i++)
            {
                point.YValues[i] = yValue[i] == null || yValue[i] is DBNull ? 0 : Convert.ToDouble(yValue[i]);
            }
            Add(point);
            return Count - 1;
        }
    }
}
