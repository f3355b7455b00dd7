/*
 * Builds a MainForm, paints one of its graphs into a bitmap and counts pixels of a given colour in
 * chosen rectangles to check what the cursors draw. The checks cover bands, labels, empty or
 * too-short plots, and a Plot that survives a null assignment. Each expected rectangle comes from
 * PointAt, which uses the same MapDataPoint and PlotAreaBounds that the graph paints with.
 */
using System;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Xunit;

namespace zalreRia.Tests {
    public class CursorTests {
        private static Bitmap Draw(Graph graph) {
            Bitmap bitmap = new Bitmap(graph.Width, graph.Height);
            graph.DrawToBitmap(bitmap, new Rectangle(0, 0, graph.Width, graph.Height));
            return bitmap;
        }

        //Counts the pixels in area that are within 3 of color in each channel
        private static int Count(Bitmap bitmap, Rectangle area, Color color) {
            int count = 0;
            // Clipping keeps GetPixel in range when a rectangle reaches past an edge; with no
            // overlap the area becomes empty and the count is 0.
            area.Intersect(new Rectangle(Point.Empty, bitmap.Size));
            for (int x = area.Left; x < area.Right; x++) {
                for (int y = area.Top; y < area.Bottom; y++) {
                    Color pixel = bitmap.GetPixel(x, y);
                    if (Math.Abs(pixel.R - color.R) <= 3 && Math.Abs(pixel.G - color.G) <= 3 && Math.Abs(pixel.B - color.B) <= 3) {
                        count++;
                    }
                }
            }
            return count;
        }

        private static PointF PointAt(XYPlot plot, int index) {
            double x, y;
            plot.GetDataPoint(index, out x, out y);
            return plot.MapDataPoint(plot.Owner.PlotAreaBounds, x, y);
        }

        //The colour of plot's band: its LineColor at alpha 100 over the black plot area
        private static Color Band(XYPlot plot) {
            Color c = plot.LineColor;
            // With integer division, Lime (0,255,0) gives (0,100,0) and DeepSkyBlue (0,191,255)
            // gives (0,74,100).
            return Color.FromArgb(c.R * 100 / 255, c.G * 100 / 255, c.B * 100 / 255);
        }

        [Fact]
        public void WaveformCursorDrawsABandAcrossThePlotAreaAtPlot2sSample() {
            MainForm form = new MainForm();
            form.waveformCursor.XPosition = 30;
            WaveformPlot plot2 = form.waveformGraph.Plots[1];
            Rectangle area = form.waveformGraph.PlotAreaBounds;
            // This is a one-pixel row through plot2's sample 30, spanning the plot area, and more
            // than half of it must be in plot2's band colour.
            Rectangle row = new Rectangle(area.Left, (int)Math.Round(PointAt(plot2, 30).Y), area.Width, 1);

            Assert.True(Count(Draw(form.waveformGraph), row, Band(plot2)) > area.Width / 2);
        }

        [Fact]
        public void ScatterCursorLabelsEveryPlotAboveItsPointAtTheCursorIndex() {
            MainForm form = new MainForm();
            // At 50 the cursor sits on index 5, which gives a baseline; comparing it with index 30
            // cancels the pixels that a plot's own line puts inside the label rectangle.
            form.scatterCursor.XPosition = 50;
            Bitmap away = Draw(form.scatterGraph);
            form.scatterCursor.XPosition = 300;
            Bitmap at = Draw(form.scatterGraph);

            foreach (ScatterPlot plot in form.scatterGraph.Plots) {
                PointF point = PointAt(plot, 30);
                // The label is sought in a 90 by 14 box whose top is 20 pixels above the point,
                // and it must add more than 10 pixels of the line colour.
                Rectangle label = new Rectangle((int)point.X, (int)point.Y - 20, 90, 14);
                Assert.True(Count(at, label, plot.LineColor) > Count(away, label, plot.LineColor) + 10);
            }
        }

        [Fact]
        public void WaveformCursorGivesAPlotWithNoPointsNoBandOrLabel() {
            MainForm form = new MainForm();
            // A plot with no points draws no line, because the graph draws only for more than one
            // point, so any red or band pixel could come only from the cursor.
            WaveformPlot empty = new WaveformPlot { LineColor = Color.Red };
            form.waveformGraph.Plots.Add(empty);
            form.waveformCursor.AddPlotToGraph(empty);

            Bitmap bitmap = Draw(form.waveformGraph);
            Rectangle all = new Rectangle(Point.Empty, bitmap.Size);
            Assert.Equal(0, Count(bitmap, all, Color.Red) + Count(bitmap, all, Band(empty)));
        }

        [Fact]
        public void WaveformCursorPastAShorterPlotsEndDrawsNoBandForIt() {
            MainForm form = new MainForm();
            WaveformPlot shorter = new WaveformPlot { LineColor = Color.Red };
            // Samples at X 0, 1 and 2 leave XPosition 30 far past this plot's last point.
            shorter.SetData(new double[] { 0, 1, 2 });
            form.waveformGraph.Plots.Add(shorter);
            form.waveformCursor.AddPlotToGraph(shorter);
            form.waveformCursor.XPosition = 30;

            Bitmap bitmap = null;
            // Record.Exception returns whatever drawing throws, so this also requires drawing to
            // finish before the band count.
            Assert.Null(Record.Exception(() => bitmap = Draw(form.waveformGraph)));
            Assert.Equal(0, Count(bitmap, new Rectangle(Point.Empty, bitmap.Size), Band(shorter)));
        }

        [Fact]
        public void AssigningNullToACursorsPlotKeepsItsPlot() {
            MainForm form = new MainForm();
            // Expects each cursor to keep its graph's first plot; for the scatter cursor, that
            // plot came only through AddPlotsToGraph.
            form.waveformCursor.Plot = null;
            form.scatterCursor.Plot = null;

            Assert.Same(form.waveformGraph.Plots[0], form.waveformCursor.Plot);
            Assert.Same(form.scatterGraph.Plots[0], form.scatterCursor.Plot);
        }

        [Fact]
        public void ScatterCursorPastAShorterPlotsEndDrawsNoLabelForIt() {
            MainForm form = new MainForm();
            ScatterPlot shorter = new ScatterPlot { LineColor = Color.Red };
            // Points at X 0, 10 and 20 end far left of the cursor, which stays at 300.
            shorter.SetData(new double[] { 0, 10, 20 }, new double[] { 0, 1, 2 });
            form.scatterGraph.Plots.Add(shorter);
            form.scatterCursor.AddPlotToGraph(shorter);

            Bitmap bitmap = null;
            Assert.Null(Record.Exception(() => bitmap = Draw(form.scatterGraph)));
            // The 2-pixel margin keeps the end of the red line itself out of the counted strip.
            int end = (int)PointAt(shorter, 2).X + 2;
            Assert.Equal(0, Count(bitmap, new Rectangle(end, 0, bitmap.Width - end, bitmap.Height), Color.Red));
        }
    }
}
