using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

//This cursor shows the values of multiple plots of the same graph
public class MultiScatterPlotCursor : XYCursor {
    //collection of the ScatterPlot objects
    private readonly ArrayList plots = new ArrayList();

    public MultiScatterPlotCursor() {
    }

    //This method add a plot to the plot ArrayList
    public void AddPlotToGraph(ScatterPlot plot) {
        plots.Add(plot);
    }

    //This methods add a plot to the plot ArrayList
    //It then sets the plot of the cursor to plots[0]
    public void AddPlotsToGraph(ScatterPlot[] plot) {
        plots.AddRange(plot);
        // Throws if the array is empty, because element 0 becomes the cursor's plot.
        base.Plot = plot[0];
    } //end method AddPlotToGraph(ScatterPlot[] plot)

    //This methods add a plot to the plot ArrayList
    //It then sets the plot of the cursor to plots[0]
    public void AddPlotsToGraph(ScatterPlotCollection plot) {
        plots.AddRange(plot);
        base.Plot = plot[0];

    } //end method AddPlotToGraph(ScatterPlotCollection plot)

    //This methods add a plot to the plot ArrayList
    //It then sets the plot of the cursor to plots[0]
    public void AddPlotsToGraph(ScatterGraph graph) {
        plots.AddRange(graph.Plots);
        // The graph needs at least one plot, because the first one becomes the cursor's plot.
        base.Plot = graph.Plots[0];

    } //end method AddPlotToGraph(ScatterGraph graph)

    //This method adds a plot to the graph and the plot ArrayList
    //It calls, AddPlotToGraph
    public new ScatterPlot Plot {
        get {
            return base.Plot as ScatterPlot;
        }
        set {
            if (value != null) {
                AddPlotToGraph(value);
                base.Plot = value;
            }
        }
    }

    //Override this method to do all the drawing of the cursors
    protected override void OnBeforeDraw(BeforeDrawXYCursorEventArgs e) {
        DrawMultiPlotCursors(e);
    }

    //This method draws the cursors for all the plots
    private void DrawMultiPlotCursors(BeforeDrawXYCursorEventArgs e) {
        DrawCursorForCurrentPlot(e);
        DrawCursorForOtherPlots(e);
    } //end method DrawMultiPlotCursors(BeforeDrawXYCursorEventArgs e)
    //====================================================================================

    private ScatterGraph MyGraph {
        get {
            if (Plot != null && Plot.Owner != null) {
                return Plot.Owner as ScatterGraph;
            }
            return null;
        }
    }
    //This method draws the cursor for each plot
    private void DrawCursorForOtherPlots(BeforeDrawXYCursorEventArgs e) {
        //loop through the plot collection
        if (plots.Count > 0) {
            // This starts at 0, so the cursor's own plot also gets a label.
            for (int plotindex = 0; plotindex < plots.Count; plotindex++) {
                ScatterPlot graphplot = plots[plotindex] as ScatterPlot;
                if (graphplot.HistoryCount > 0) {
                    try {
                        // The sample index comes from the cursor's current position on its own
                        // plot and is applied to every plot.
                        int data = GetCurrentIndex();
                        double currentXData;
                        double currentYData;
                        graphplot.GetDataPoint(data, out currentXData, out currentYData);
                        //this is the pointf of the plot that the mouse is currently on
                        PointF pixelpoint = graphplot.MapDataPoint(MyGraph.PlotAreaBounds, currentXData, currentYData);
                        //draw the current position value on the plot

                        (CursorBrush as SolidBrush).Color = graphplot.LineColor;

                        // DateTime from the X value
                        DateTime dt = (DateTime)DataConverter.Convert(currentXData, typeof(DateTime));
                        // X is read as a DateTime and shown as minutes and seconds. For example,
                        // plot 2 at 01:05 with Y 3.14 gives "([02] 01:05 ▶ 3.1)".
                        string XYAxisData = string.Format("([{0:00}] {1:mm:ss} ▶ {2:F1})", plotindex+1, dt, currentYData);

                        //Position the drawstring above the plot point
                        Point Position = new Point(
                            (int)(pixelpoint.X),
                            (int)pixelpoint.Y - 20);
                        e.Graphics.DrawString(XYAxisData, MyGraph.Font, CursorBrush, Position);
                    } catch {
                        //Run times error 35601
                        //valid data range does not overlay waveform data range:
                        //Error code (-35601) in ni.graphs:MapTime.
                    }
                } // end IF
            } //end FOR
        } // end IF count>0
          //End of DrawCursorForOtherPlots(BeforeDrawXYCursorEventArgs e)
    }

    //This method draws the cursor for the present plot
    private void DrawCursorForCurrentPlot(BeforeDrawXYCursorEventArgs e) {
        // The horizontal crosshair is switched off and the point style hidden, so only the
        // vertical line marks the position and the labels carry the values.
        HorizontalCrosshairMode = CursorCrosshairMode.Disabled;
        Color = Color.White;
        PointStyle = PointStyle.None;
        base.OnBeforeDraw(e);
    }

    private static readonly Color DefaultHorizontalCursorColor = Color.FromArgb(100, Color.White);
    private static readonly Pen CursorPen = new Pen(new SolidBrush(DefaultHorizontalCursorColor), 1);
    private static readonly Brush CursorBrush = new SolidBrush(DefaultHorizontalCursorColor);
} //end class MultiScatterPlotCursor
