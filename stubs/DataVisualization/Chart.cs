// Stand-in for System.Windows.Forms.DataVisualization.Charting, which Mono ships only as a shell
// (ChartAreas.Add throws NotImplementedException). It holds the members that frmGraph and its
// designer use: DataBind turns the DataSource rows into points, and the control draws each series
// plainly, as columns for Column and as lines for every other type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// This DataPoint holds a single YValue, while the Charting library's DataPoint holds an array
    /// of Y values.
    /// </summary>
    public enum SeriesChartType { Line, Column, Area, Spline }

    public enum ChartValueType { Auto, Double, DateTime }

    public enum MarkerStyle { None, Circle }

    public class LabelStyle
    {
        public string Format { get; set; }
    }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.LightGray;
    }

    public class Axis
    {
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        /// <summary>NaN leaves the limit to the data.</summary>
        public double Maximum { get; set; } = double.NaN;
        public double Minimum { get; set; } = double.NaN;
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        /// <summary>X then Y.</summary>
        public Axis[] Axes { get { return new[] { AxisX, AxisY }; } }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double YValue { get; set; }
    }

    public class Series
    {
        public string Name { get; set; }
        /// <summary>
        /// Stored but never read: OnPaint draws every series in the first chart area, while the
        /// Charting library places each series in the area this names.
        /// </summary>
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public string XValueMember { get; set; }
        public ChartValueType XValueType { get; set; }
        /// <summary>
        /// DataBind reads this as one property name, while the Charting library takes a
        /// comma-separated list of Y members.
        /// </summary>
        public string YValueMembers { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public string LabelFormat { get; set; }
        public Color Color { get; set; } = Color.SteelBlue;
        public Color MarkerColor { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public List<DataPoint> Points { get; } = new List<DataPoint>();
    }

    public class ChartAreaCollection : Collection<ChartArea> { }

    public class SeriesCollection : Collection<Series> { }

    public class Chart : Control, ISupportInitialize
    {
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        /// <summary>A DataTable, or any list of rows that a binding context can walk.</summary>
        public object DataSource { get; set; }

        public Chart()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Rebuilds every series' points from the DataSource rows, then redraws.</summary>
        public void DataBind()
        {
            var rows = DataSource == null ? (IList)new object[0] : ListRows(DataSource);
            foreach (var series in Series)
            {
                series.Points.Clear();
                foreach (var row in rows)
                {
                    var x = ReadNumber(row, series.XValueMember);
                    var y = ReadNumber(row, series.YValueMembers);
                    if (y.HasValue)
                        series.Points.Add(new DataPoint { XValue = x ?? series.Points.Count, YValue = y.Value });
                }
            }
            Invalidate();
        }

        private static IList ListRows(object source)
        {
            var listSource = source as IListSource;
            var list = listSource != null ? listSource.GetList() : source as IList;
            return list == null ? (IList)new object[0] : list.Cast<object>().ToList();
        }

        private static double? ReadNumber(object row, string member)
        {
            if (string.IsNullOrEmpty(member)) return null;
            var prop = TypeDescriptor.GetProperties(row).Find(member, true);
            var value = prop == null ? null : prop.GetValue(row);
            if (value == null || value is DBNull) return null;
            if (value is DateTime) return ((DateTime)value).ToOADate();
            return Convert.ToDouble(value);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var area = ChartAreas.Count > 0 ? ChartAreas[0] : new ChartArea();
            var plot = new Rectangle(50, 10, Math.Max(1, Width - 60), Math.Max(1, Height - 40));
            using (var back = new SolidBrush(area.BackColor)) e.Graphics.FillRectangle(back, plot);
            using (var grid = new Pen(area.AxisY.MajorGrid.LineColor)) e.Graphics.DrawRectangle(grid, plot);

            var points = Series.SelectMany(s => s.Points).Where(p => !double.IsNaN(p.YValue) && !double.IsInfinity(p.YValue)).ToList();
            if (points.Count == 0) return;
            double minY = double.IsNaN(area.AxisY.Minimum) ? points.Min(p => p.YValue) : area.AxisY.Minimum;
            double maxY = double.IsNaN(area.AxisY.Maximum) ? points.Max(p => p.YValue) : area.AxisY.Maximum;
            if (maxY <= minY) { maxY = minY + 1; }
            e.Graphics.DrawString(maxY.ToString(area.AxisY.LabelStyle.Format), Font, Brushes.Black, 2, plot.Top);
            e.Graphics.DrawString(minY.ToString(area.AxisY.LabelStyle.Format), Font, Brushes.Black, 2, plot.Bottom - Font.Height);

            foreach (var series in Series)
            {
                var shown = series.Points.Where(p => !double.IsNaN(p.YValue) && !double.IsInfinity(p.YValue)).ToList();
                if (shown.Count == 0) continue;
                float step = plot.Width / (float)Math.Max(1, shown.Count);
                // X values are ignored here and points are spaced evenly by their order, unlike
                // the Charting library, which places line points by their XValue.
                var screen = shown.Select((p, i) => new PointF(
                    plot.Left + step * (i + 0.5f),
                    plot.Bottom - (float)((Math.Max(minY, Math.Min(maxY, p.YValue)) - minY) / (maxY - minY) * plot.Height))).ToArray();
                using (var brush = new SolidBrush(series.Color))
                using (var pen = new Pen(series.Color, 2))
                {
                    if (series.ChartType == SeriesChartType.Column)
                        foreach (var p in screen)
                            e.Graphics.FillRectangle(brush, p.X - step * 0.4f, p.Y, step * 0.8f, Math.Max(1, plot.Bottom - p.Y));
                    else if (screen.Length > 1)
                        e.Graphics.DrawLines(pen, screen);
                    if (series.IsValueShownAsLabel)
                        for (int i = 0; i < screen.Length; i++)
                            e.Graphics.DrawString(string.Format(series.LabelFormat ?? "{0}", shown[i].YValue), Font, Brushes.Black, screen[i].X, screen[i].Y - Font.Height);
                }
            }
        }
    }
}
