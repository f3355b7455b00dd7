// Stand-in for the graph library's Windows Forms graphs: a plain control that paints its plots as
// lines and its cursors, and moves the cursors on a left click or drag. It keeps the interaction
// mode and zoom factor as set; no panning or zooming is done.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;

namespace NationalInstruments.UI.WindowsForms {
    public abstract class Graph : Control {
        protected Graph() {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public GraphDefaultInteractionMode InteractionModeDefault { get; set; }

        public float ZoomFactor { get; set; }

        public List<XYCursor> Cursors { get; } = new List<XYCursor>();

        /// <summary>
        /// This stub's plot area is always the client rectangle inset by 20 pixels on each side,
        /// whereas the library lays it out around its axes and captions.
        /// </summary>
        public Rectangle PlotAreaBounds {
            get {
                Rectangle area = ClientRectangle;
                area.Inflate(-20, -20);
                return area;
            }
        }

        internal abstract ICollection PlotItems { get; }

        protected override void OnPaint(PaintEventArgs e) {
            Rectangle area = PlotAreaBounds;
            e.Graphics.FillRectangle(Brushes.Black, area);
            foreach (XYPlot plot in PlotItems) {
                PointF[] points = new PointF[plot.HistoryCount];
                for (int i = 0; i < points.Length; i++) {
                    double x, y;
                    plot.GetDataPoint(i, out x, out y);
                    points[i] = plot.MapDataPoint(area, x, y);
                }
                if (points.Length > 1) {
                    using (Pen pen = new Pen(plot.LineColor)) {
                        e.Graphics.DrawLines(pen, points);
                    }
                }
            }
            foreach (XYCursor cursor in Cursors) {
                cursor.Draw(e.Graphics);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            MoveCursors(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            MoveCursors(e);
            base.OnMouseMove(e);
        }

        private void MoveCursors(MouseEventArgs e) {
            if (e.Button == MouseButtons.Left && PlotAreaBounds.Contains(e.Location)) {
                foreach (XYCursor cursor in Cursors) {
                    cursor.MoveTo(e.Location, PlotAreaBounds);
                }
                Invalidate();
            }
        }
    }

    public class WaveformGraph : Graph {
        public WaveformGraph() {
            Plots = new PlotCollection<WaveformPlot>(this);
        }

        public PlotCollection<WaveformPlot> Plots { get; }

        internal override ICollection PlotItems {
            get { return Plots; }
        }
    }

    public class ScatterGraph : Graph {
        public ScatterGraph() {
            Plots = new ScatterPlotCollection(this);
        }

        public ScatterPlotCollection Plots { get; }

        internal override ICollection PlotItems {
            get { return Plots; }
        }
    }
}
