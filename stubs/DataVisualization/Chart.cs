// Stands in for System.Web.UI.DataVisualization.Charting (absent on Mono): the Chart control with its series, points, chart areas
// (axis custom labels), legends and titles as the code sets them, rendered plainly as one HTML table per series (X, Y values).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line, Spline, Bar, StackedBar, Column, StackedColumn, Area, StackedArea, Pie, Doughnut }
    public enum LabelOutsidePlotAreaStyle { Partial, Yes, No }
    public enum Docking { Top, Right, Bottom, Left }

    public class NamedCollection<T> : Collection<T> where T : class
    {
        /// <summary>
        /// An unknown name gives null in this stub, where the real Chart collections throw
        /// ArgumentException.
        /// </summary>
        public T this[string name] { get { return this.FirstOrDefault(x => (string)x.GetType().GetProperty("Name").GetValue(x, null) == name); } }
    }

    public class CustomLabel
    {
        public string Text { get; set; }
        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
    }

    public class Axis
    {
        public Collection<CustomLabel> CustomLabels { get; } = new Collection<CustomLabel>();
    }

    public class ChartArea
    {
        public string Name { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Axis AxisX { get; } = new Axis();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend
    {
        public string Name { get; set; }
        public Docking Docking { get; set; }
    }

    public class Title
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public ContentAlignment Alignment { get; set; }
    }

    public class SmartLabelStyle
    {
        public LabelOutsidePlotAreaStyle AllowOutsidePlotArea { get; set; }
        public bool IsMarkerOverlappingAllowed { get; set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public string AxisLabel { get; set; }
        public string ToolTip { get; set; }
        public Color Color { get; set; }
        public Color LabelForeColor { get; set; }
        public string CustomProperties { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public int AddXY(object xValue, params object[] yValue)
        {
            var point = new DataPoint { YValues = yValue.Select(Convert.ToDouble).ToArray() };
            if (xValue is string) { point.AxisLabel = (string)xValue; point.XValue = Count + 1; }
            else point.XValue = Convert.ToDouble(xValue);
            Add(point);
            return Count - 1;
        }

        public int AddY(params object[] yValue) { return AddXY(Count + 1, yValue); }
    }

    public class Series
    {
        readonly Dictionary<string, string> properties = new Dictionary<string, string>();
        public Series() { }
        public Series(string name) { Name = name; }
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public Color LabelForeColor { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public string CustomProperties { get; set; }
        public SmartLabelStyle SmartLabelStyle { get; } = new SmartLabelStyle();
        public DataPointCollection Points { get; } = new DataPointCollection();
        public string this[string name] { get { string v; properties.TryGetValue(name, out v); return v; } set { properties[name] = value; } }
    }

    public class SeriesCollection : NamedCollection<Series>
    {
        public Series Add(string name) { var s = new Series(name); Add(s); return s; }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class Chart : WebControl
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SeriesCollection Series { get; } = new SeriesCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public NamedCollection<ChartArea> ChartAreas { get; } = new NamedCollection<ChartArea>();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public NamedCollection<Legend> Legends { get; } = new NamedCollection<Legend>();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public NamedCollection<Title> Titles { get; } = new NamedCollection<Title>();

        public Chart() : base(HtmlTextWriterTag.Div) { }

        // X shows as the point's axis label, else as the custom label of the chart area's X axis covering it, else as the number.
        string XText(Series series, DataPoint point)
        {
            if (!string.IsNullOrEmpty(point.AxisLabel)) return point.AxisLabel;
            ChartArea area = ChartAreas[series.ChartArea ?? ""] ?? ChartAreas.FirstOrDefault();
            CustomLabel label = area == null ? null : area.AxisX.CustomLabels.FirstOrDefault(l => l.FromPosition <= point.XValue && point.XValue <= l.ToPosition);
            return label != null ? label.Text : point.XValue.ToString();
        }

        /// <summary>
        /// ChartType, colors, legends, label styles and tooltips are stored but not used in this
        /// stub, which writes a table per series; the real Chart draws the series as an image.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (Title t in Titles) writer.Write("<div><b>{0}</b></div>", HttpUtility.HtmlEncode(t.Text));
            foreach (Series s in Series)
            {
                writer.Write("<table border=\"1\" cellpadding=\"3\" style=\"border-collapse:collapse;display:inline-table;margin:4px;vertical-align:top\"><caption>{0}</caption><tr><th>X</th><th>Y</th></tr>", HttpUtility.HtmlEncode(s.Name));
                foreach (DataPoint p in s.Points)
                    writer.Write("<tr><td>{0}</td><td>{1}</td></tr>", HttpUtility.HtmlEncode(XText(s, p)), HttpUtility.HtmlEncode(string.Join(", ", p.YValues)));
                writer.Write("</table>");
            }
        }
    }
}
