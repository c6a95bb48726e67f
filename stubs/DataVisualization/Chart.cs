/*
 * STAND-IN for the chart control (System.Windows.Forms.DataVisualization.Charting). Mono ships
 * one whose BeginInit throws NotImplementedException, which the dialog's designer code calls, so
 * this small replacement holds the members the dialog calls and draws every series as a line
 * over its area's axis ranges (taken from the points where a bound is not set).
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Imitates the chart control's members that the dialog calls; the real enum has many chart
    /// types and a new real Series defaults to Column, but here Line is the only one.
    /// </summary>
    public enum SeriesChartType
    {
        Line,
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;
    }

    public class Axis
    {
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public bool IsReversed { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();

        internal void Range(IEnumerable<double> values, out double lo, out double hi)
        {
            lo = Minimum; hi = Maximum;
            if (double.IsNaN(lo)) lo = values.DefaultIfEmpty(0).Min();
            if (double.IsNaN(hi)) hi = values.DefaultIfEmpty(1).Max();
            if (hi <= lo) hi = lo + 1;
        }
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double YValue { get; set; }
    }

    /// <summary>Points of one series; a change repaints the chart that holds the series.</summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        internal Chart Chart;

        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); Chart?.Invalidate(); }

        protected override void ClearItems() { base.ClearItems(); Chart?.Invalidate(); }

        public int AddXY(double x, double y)
        {
            Add(new DataPoint { XValue = x, YValue = y });
            return Count - 1;
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public string LegendText { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public Color MarkerColor { get; set; } = Color.Blue;
        public int MarkerSize { get; set; } = 5;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart chart;

        internal SeriesCollection(Chart chart) { this.chart = chart; }

        protected override void InsertItem(int index, Series item) { item.Points.Chart = chart; base.InsertItem(index, item); }
    }

    public class Chart : Control, ISupportInitialize
    {
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public List<Legend> Legends { get; } = new List<Legend>();
        public SeriesCollection Series { get; }

        public Chart()
        {
            Series = new SeriesCollection(this);
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Draws every series of the first area as a line in its marker colour.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (0 == ChartAreas.Count)
                return;
            ChartArea area = ChartAreas[0];
            var all = Series.SelectMany(s => s.Points).ToList();
            double x0, x1, y0, y1;
            area.AxisX.Range(all.Select(p => p.XValue), out x0, out x1);
            area.AxisY.Range(all.Select(p => p.YValue), out y0, out y1);
            Rectangle r = Rectangle.Inflate(ClientRectangle, -8, -8);
            e.Graphics.DrawRectangle(Pens.Gray, r);
            Func<DataPoint, PointF> map = p =>
            {
                double fx = (p.XValue - x0) / (x1 - x0), fy = (p.YValue - y0) / (y1 - y0);
                if (area.AxisX.IsReversed) fx = 1 - fx;
                if (!area.AxisY.IsReversed) fy = 1 - fy;
                return new PointF((float)(r.Left + fx * r.Width), (float)(r.Top + fy * r.Height));
            };
            // Every series is drawn as a plain line in its MarkerColor, whatever its ChartType or
            // ChartArea, with no markers, whereas the real chart draws a line series in its Color.
            foreach (Series s in Series)
                if (s.Points.Count > 1)
                    using (var pen = new Pen(s.MarkerColor, 2))
                        e.Graphics.DrawLines(pen, s.Points.Select(map).ToArray());
        }
    }
}
