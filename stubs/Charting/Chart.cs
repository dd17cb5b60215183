// Stand-in for System.Windows.Forms.DataVisualization.Charting, compiled in only where the OS is
// not Windows: Mono's copy throws NotImplementedException on ChartAreas.Add. It has what the
// designer sets (ChartArea.Name, ChartAreas.Add, Series.ChartArea/ChartType/Name, Series.Add,
// BeginInit/EndInit) and what the code uses (ChartAreas[0].AxisX.Maximum, Series[0].Color,
// Points.AddY/Count/RemoveAt). Each series is painted as a line: point i at X = i + 1 over
// 0..AxisX.Maximum (the point count while Maximum is 0), Y over 0..100.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            Series = new SeriesCollection(this);
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle plot = new Rectangle(5, 5, ClientSize.Width - 11, ClientSize.Height - 11);
            if (ChartAreas.Count == 0 || plot.Width <= 0 || plot.Height <= 0)
            {
                return;
            }
            e.Graphics.DrawRectangle(Pens.Gray, plot);
            foreach (Series series in Series)
            {
                ChartArea area = ChartAreas.FirstOrDefault(a => a.Name == series.ChartArea) ?? ChartAreas[0];
                double max_x = area.AxisX.Maximum != 0 ? area.AxisX.Maximum : series.Points.Count;
                if (series.Points.Count < 2 || max_x <= 0)
                {
                    continue;
                }
                PointF[] line = new PointF[series.Points.Count];
                for (int i = 0; i < line.Length; i++)
                {
                    double y = Math.Max(0, Math.Min(100, series.Points[i].YValues[0]));
                    line[i] = new PointF(plot.Left + (float)((i + 1) / max_x * plot.Width), plot.Bottom - (float)(y / 100 * plot.Height));
                }
                using (Pen pen = new Pen(series.Color.IsEmpty ? Color.FromArgb(65, 140, 240) : series.Color))
                {
                    e.Graphics.DrawLines(pen, line);
                }
            }
        }
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
    }

    public class ChartArea
    {
        public string Name { get; set; } = "";
        public Axis AxisX { get; } = new Axis();
    }

    public class Axis
    {
        /// <summary>0: as many as there are points.</summary>
        public double Maximum { get; set; }
    }

    public class SeriesCollection : Collection<Series>
    {
        private Chart chart;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Points.Chart = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }
    }

    public enum SeriesChartType
    {
        Line,
    }

    public class Series
    {
        public string Name { get; set; } = "";
        public string ChartArea { get; set; } = "";
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; } = Color.Empty;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>The chart that shows these points; repainted when they change.</summary>
        internal Chart Chart;

        /// <summary>
        /// Adds a point with this Y value and returns its index.
        /// </summary>
        public int AddY(double yValue)
        {
            Add(new DataPoint { YValues = new[] { yValue } });
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            Chart?.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Chart?.Invalidate();
        }
    }

    public class DataPoint
    {
        public double[] YValues { get; set; }
    }
}
