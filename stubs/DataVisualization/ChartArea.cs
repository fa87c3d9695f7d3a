// Stands in for ChartArea, ChartAreaCollection, Axis, Grid, LabelStyle and ChartDashStyle of
// System.Web.UI.DataVisualization.Charting (System.Web.DataVisualization.dll: not served by NuGet,
// not part of Mono), with the members the site's pages set. They hold the axis settings; with no
// image renderer nothing draws them.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace System.Web.UI.DataVisualization.Charting
{
    /// <summary>
    /// Line style of a grid.
    /// </summary>
    public enum ChartDashStyle
    {
        NotSet,
        Dot
    }

    /// <summary>
    /// A named plot area with an X and a Y axis.
    /// </summary>
    public class ChartArea
    {
        private readonly Axis axisX = new Axis();
        private readonly Axis axisY = new Axis();

        public ChartArea()
        {
        }

        public ChartArea(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Axis AxisX
        {
            get { return axisX; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Axis AxisY
        {
            get { return axisY; }
        }
    }

    /// <summary>
    /// The chart areas of a chart, by position or by name.
    /// </summary>
    public class ChartAreaCollection : Collection<ChartArea>
    {
        public ChartArea this[string name]
        {
            get
            {
                foreach (ChartArea item in this)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
                throw new ArgumentException(string.Format("The chart has no chart area named '{0}'.", name));
            }
        }
    }

    /// <summary>
    /// An axis: label interval, its grid and its labels.
    /// </summary>
    public class Axis
    {
        private readonly Grid majorGrid = new Grid();
        private readonly LabelStyle labelStyle = new LabelStyle();

        public double Interval { get; set; }

        public double IntervalOffset { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Grid MajorGrid
        {
            get { return majorGrid; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LabelStyle LabelStyle
        {
            get { return labelStyle; }
        }
    }

    /// <summary>
    /// Grid lines of an axis.
    /// </summary>
    public class Grid
    {
        public ChartDashStyle LineDashStyle { get; set; }
    }

    /// <summary>
    /// Labels of an axis.
    /// </summary>
    public class LabelStyle
    {
        /// <summary>
        /// Labels alternate between two rows so long ones do not overlap.
        /// </summary>
        public bool IsStaggered { get; set; }
    }
}
