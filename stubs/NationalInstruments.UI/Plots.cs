// Stand-in for the plots, cursor and helper types of the graph library that the cursors in src/
// build on: written from this project's callers only, a plain version that draws and maps points.
using System;
using System.Collections;
using System.Drawing;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments {
    public static class DataConverter {
        //A double is read as seconds counted from DateTime's zero
        public static object Convert(object value, Type conversionType) {
            if (conversionType == typeof(DateTime)) {
                return DateTime.MinValue.AddSeconds(System.Convert.ToDouble(value));
            }
            return System.Convert.ChangeType(value, conversionType);
        }
    }
}

namespace NationalInstruments.UI {
    public enum GraphDefaultInteractionMode {
        None, PanEither, PanHorizontal, PanVertical, ConstantZoom, ZoomToGivenRectangle, ZoomHorizontal, ZoomVertical
    }

    public enum CursorCrosshairMode { Full, Disabled }

    public enum PointStyle { Square, None }

    public class BeforeDrawXYCursorEventArgs : EventArgs {
        public BeforeDrawXYCursorEventArgs(Graphics graphics) {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }
    }

    public class XYPlot {
        protected double[] xData = new double[0];
        protected double[] yData = new double[0];

        public Graph Owner { get; internal set; }

        public Color LineColor { get; set; } = Color.White;

        public int HistoryCount {
            get { return yData.Length; }
        }

        public void GetDataPoint(int index, out double x, out double y) {
            x = xData[index];
            y = yData[index];
        }

        //Maps linearly from the owning graph's data range onto bounds, Y upwards
        public PointF MapDataPoint(Rectangle bounds, double x, double y) {
            // Unlike the library, which maps through the plot's axes, this stub scales by the
            // minimum and maximum over every point of every plot in the owning graph, so all plots
            // share one scale and adding a plot can shift the others.
            double x0 = double.MaxValue, y0 = double.MaxValue, x1 = double.MinValue, y1 = double.MinValue;
            foreach (XYPlot plot in Owner.PlotItems) {
                for (int i = 0; i < plot.HistoryCount; i++) {
                    x0 = Math.Min(x0, plot.xData[i]);
                    x1 = Math.Max(x1, plot.xData[i]);
                    y0 = Math.Min(y0, plot.yData[i]);
                    y1 = Math.Max(y1, plot.yData[i]);
                }
            }
            return new PointF(
                (float)(bounds.Left + (x - x0) / (x1 - x0) * bounds.Width),
                (float)(bounds.Bottom - (y - y0) / (y1 - y0) * bounds.Height));
        }
    }

    public class WaveformPlot : XYPlot {
        //The X of sample i is i
        public void SetData(double[] samples) {
            xData = new double[samples.Length];
            for (int i = 0; i < samples.Length; i++) {
                xData[i] = i;
            }
            yData = samples;
        }
    }

    public class ScatterPlot : XYPlot {
        public void SetData(double[] x, double[] y) {
            xData = x;
            yData = y;
        }
    }

    public class PlotCollection<T> : CollectionBase where T : XYPlot {
        private readonly Graph owner;

        internal PlotCollection(Graph owner) {
            this.owner = owner;
        }

        public T this[int index] {
            get { return (T)InnerList[index]; }
        }

        public void Add(T plot) {
            plot.Owner = owner;
            InnerList.Add(plot);
        }
    }

    public class ScatterPlotCollection : PlotCollection<ScatterPlot> {
        internal ScatterPlotCollection(Graph owner) : base(owner) {
        }
    }

    public class XYCursor {
        public XYPlot Plot { get; set; }

        public double XPosition { get; set; }

        public CursorCrosshairMode HorizontalCrosshairMode { get; set; }

        public Color Color { get; set; } = Color.Orange;

        public PointStyle PointStyle { get; set; }

        //The index of the plot's point nearest XPosition
        public int GetCurrentIndex() {
            return Nearest((x, y) => Math.Abs(x - XPosition));
        }

        //Moves the cursor to its plot's point nearest the pointer
        internal void MoveTo(Point pointer, Rectangle area) {
            int index = Nearest((x, y) => {
                PointF point = Plot.MapDataPoint(area, x, y);
                return Math.Pow(point.X - pointer.X, 2) + Math.Pow(point.Y - pointer.Y, 2);
            });
            if (index >= 0) {
                double x, y;
                Plot.GetDataPoint(index, out x, out y);
                XPosition = x;
            }
        }

        private int Nearest(Func<double, double, double> distance) {
            int nearest = -1;
            double best = double.MaxValue;
            for (int i = 0; i < Plot.HistoryCount; i++) {
                double x, y;
                Plot.GetDataPoint(i, out x, out y);
                double d = distance(x, y);
                if (d < best) {
                    best = d;
                    nearest = i;
                }
            }
            return nearest;
        }

        internal void Draw(Graphics graphics) {
            OnBeforeDraw(new BeforeDrawXYCursorEventArgs(graphics));
        }

        //Draws a vertical line at XPosition, and a horizontal line and a marker at the current point
        protected virtual void OnBeforeDraw(BeforeDrawXYCursorEventArgs e) {
            int index = GetCurrentIndex();
            if (index < 0) {
                return;
            }
            double x, y;
            Plot.GetDataPoint(index, out x, out y);
            Rectangle area = Plot.Owner.PlotAreaBounds;
            PointF point = Plot.MapDataPoint(area, XPosition, y);
            using (Pen pen = new Pen(Color)) {
                e.Graphics.DrawLine(pen, point.X, area.Top, point.X, area.Bottom);
                if (HorizontalCrosshairMode != CursorCrosshairMode.Disabled) {
                    e.Graphics.DrawLine(pen, area.Left, point.Y, area.Right, point.Y);
                }
                if (PointStyle != PointStyle.None) {
                    e.Graphics.DrawRectangle(pen, point.X - 3, point.Y - 3, 6, 6);
                }
            }
        }
    }
}
