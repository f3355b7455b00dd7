using System.Collections;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

/// <summary>
/// Draws the library cursor for the assigned plot and adds a horizontal band and a value label for
/// every other plot that was added.
/// </summary>
internal class MultiWaveformPlotCursor: XYCursor {
    //collection of the plot objects
    private readonly ArrayList plots = new ArrayList();

    public MultiWaveformPlotCursor() {
    }
    
    //This method add a plot to the plot ArrayList
    public void AddPlotToGraph(XYPlot plot) {
        plots.Add(plot);
    }//end method AddPlotToGraph(XYPlot plot)

    //This method adds a plot to the graph and the plot ArrayList
    //It calls, AddPlotToGraph
    public new XYPlot Plot {
        get {
            return base.Plot;
        }
        set {
            // A null assignment is ignored, so the cursor keeps its plot and the list is left
            // unchanged.
            if (value != null) {
                // Each assignment appends to the list, so assigning the same plot twice draws it
                // twice.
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

    private WaveformGraph MyGraph {
        get {
            if (Plot != null && Plot.Owner != null) {
                return Plot.Owner as WaveformGraph;
            }
            return null;
        }
    }
    //This method draws the cursor for each plot
    private void DrawCursorForOtherPlots(BeforeDrawXYCursorEventArgs e) {
        //loop through the plot collection
        if (plots.Count > 1) {
            // Index 0 is skipped on the assumption that the first plot in the list is the cursor's
            // own plot, which the base draw already covers.
            for (int plotindex = 1; plotindex < plots.Count; plotindex++) {
                WaveformPlot graphplot = plots[plotindex] as WaveformPlot;
                // A plot that ends before the cursor index has no point to read there.
                if (graphplot.HistoryCount > (int)XPosition) {
                    // The X position is truncated and used as a sample index. For example, 12.7
                    // reads sample 12 of each plot.
                    int data = (int)XPosition;
                    double currentXData;
                    double currentYData;
                    graphplot.GetDataPoint(data, out currentXData, out currentYData);
                    //this is the pointf of the plot that the mouse is currently on
                    PointF pixelpoint = graphplot.MapDataPoint(MyGraph.PlotAreaBounds, currentXData, currentYData);
                    //Calculate the pointf of the leftmost side of the graph using 
                    //the plot point's pixel Y and graph.plotareabounds.left 
                    PointF leftgraphpoint = new PointF(
                        MyGraph.PlotAreaBounds.Left,
                        pixelpoint.Y);
                    //calculate the pointf of the rightmost side of the graph using 
                    //the plot point's pixel Y
                    PointF rightgraphpoint = new PointF(
                        MyGraph.PlotAreaBounds.Right,
                        pixelpoint.Y);
                    //Draw a horizontal line on the rectangular cursor from the leftmost
                    //side of the plot area to the right most side of the plot area
                    CursorPen.Color = Color.FromArgb(100, graphplot.LineColor);
                    // The pen is static and shared with the other instances, so its color is
                    // changed for every plot just before drawing.
                    e.Graphics.DrawLine(CursorPen, leftgraphpoint, rightgraphpoint);
                    //draw the current position value on the plot inside the rectangular cursor
                    (CursorBrush as SolidBrush).Color = graphplot.LineColor;
                    // X is shown as it stands and Y with three decimals, for example "(12,
                    // 3.142)".
                    string XYAxisData = string.Format("({0}, {1})", currentXData, currentYData.ToString("F3"));
                    //Position the drawstring to the top right corner inside the 
                    //rectangular cursor
                    Point Position = new Point(
                        (int)(pixelpoint.X) + 10,
                        (int)pixelpoint.Y - 20);
                    // The label is placed 10 px to the right of the point and 20 px above it.
                    e.Graphics.DrawString(XYAxisData, MyGraph.Font, CursorBrush, Position);
                } // end IF
            } //end FOR
        } //end if
    //End of DrawCursorForOtherPlots(BeforeDrawXYCursorEventArgs e)
    }

    private void DrawCursorForCurrentPlot(BeforeDrawXYCursorEventArgs e) {
        base.OnBeforeDraw(e);
        //End of DrawCursorForCurrentPlot(BeforeDrawXYCursorEventArgs e)
    }

    private static readonly Color DefaultHorizontalCursorColor = Color.FromArgb(100, Color.White);
    private static readonly Pen CursorPen = new Pen(new SolidBrush(DefaultHorizontalCursorColor), 3);
    private static readonly Brush CursorBrush = new SolidBrush(DefaultHorizontalCursorColor);
} //end class MultiWaveformPlotCursor
