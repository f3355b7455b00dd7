/*
 * Builds a window with a waveform graph of three sampled sine curves on top and a scatter graph of
 * three cosine curves below, each with one multi-plot cursor. The graphs and cursors are internal
 * fields, so the tests can move the cursors and draw the graphs. A WPF interaction palette is
 * hosted above the scatter graph when it loads.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace zalreRia
{
   internal class MainForm : Form
   {
      internal readonly WaveformGraph waveformGraph = new WaveformGraph { Dock = DockStyle.Fill };
      internal readonly ScatterGraph scatterGraph = new ScatterGraph { Dock = DockStyle.Fill };
      internal readonly MultiWaveformPlotCursor waveformCursor = new MultiWaveformPlotCursor();
      internal readonly MultiScatterPlotCursor scatterCursor = new MultiScatterPlotCursor();

      public MainForm()
      {
         Text = "zalreRia";
         ClientSize = new Size(800, 640);
         Color[] colors = { Color.Yellow, Color.Lime, Color.DeepSkyBlue };
         for (int p = 0; p < colors.Length; p++)
         {
            double[] samples = new double[100];
            for (int i = 0; i < samples.Length; i++)
            {
               // Each plot is offset by 3 times its index, so with amplitude 1 the plots span
               // -1..1, 2..4 and 5..7 and never overlap.
               samples[i] = 3 * p + Math.Sin(i / 8.0 + p);
            }
            WaveformPlot wave = new WaveformPlot { LineColor = colors[p] };
            wave.SetData(samples);
            waveformGraph.Plots.Add(wave);

            double[] seconds = new double[61], values = new double[61];
            for (int i = 0; i < seconds.Length; i++)
            {
               // 61 points 10 seconds apart cover 0 to 600 seconds, so the scatter cursor's
               // XPosition of 300 falls on index 30.
               seconds[i] = 10 * i;
               values[i] = 3 * p + Math.Cos(seconds[i] / 60 + p);
            }
            ScatterPlot scatter = new ScatterPlot { LineColor = colors[p] };
            scatter.SetData(seconds, values);
            scatterGraph.Plots.Add(scatter);
         }

         // The first plot becomes the cursor's Plot and the other two are added to it; XPosition
         // 50 is sample 50 of 0 to 99.
         waveformCursor.Plot = waveformGraph.Plots[0];
         waveformCursor.AddPlotToGraph(waveformGraph.Plots[1]);
         waveformCursor.AddPlotToGraph(waveformGraph.Plots[2]);
         waveformCursor.XPosition = 50;
         waveformGraph.Cursors.Add(waveformCursor);

         // This cursor is handed the whole graph instead, and its Plot is not set here.
         scatterCursor.AddPlotsToGraph(scatterGraph);
         scatterCursor.XPosition = 300;
         scatterGraph.Cursors.Add(scatterCursor);

         SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
         split.Panel1.Controls.Add(waveformGraph);
         split.Panel2.Controls.Add(scatterGraph);
         Controls.Add(split);
         try
         {
            AddPalette(split.Panel2);
         }
         catch (Exception e) when (e is FileNotFoundException || e is TypeLoadException)
         {
            // WPF can't load under Mono, which reports it either way: the window opens without the
            // palette.
         }
      }

      private void AddPalette(Control parent)
      {
         myCon.pan_zoom palette = new myCon.pan_zoom();
         palette.gip1_ClickEvent += GraphInteractionPalette.gip_Click;
         GraphInteractionPalette.gip_graph = scatterGraph;
         // Because it is added after the fill-docked graph, the 30-pixel strip is docked first and
         // the graph fills the space below it.
         parent.Controls.Add(new ElementHost { Child = palette, Dock = DockStyle.Top, Height = 30 });
      }
   }
}
