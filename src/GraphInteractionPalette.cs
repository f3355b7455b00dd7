/*
 * Turns a click on a pan/zoom palette toggle button into the interaction mode of one shared graph.
 * gip_Click stores the button's content text and checked state in static fields and then calls
 * gip_Click_helper, which reads only those fields. An unchecked button turns interaction off, and
 * a checked one picks a pan or zoom mode by its text. gip_graph must be set before the first
 * click.
 */
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Windows;
using System.Windows.Controls.Primitives;

public static class GraphInteractionPalette {
   public static Graph gip_graph;   //Internal Global handle to WaveformGraph object. Initialized where palette is rendered.
   private static ToggleButton btn_gi;	//Internal Global: embeds user selection
   private static string str_gi;
   private static bool b_gi=false;
  
   // Subscribed to pan_zoom.gip1_ClickEvent: reads the clicked palette button, then applies it.
   public static void gip_Click(object sender, RoutedEventArgs e)
   {
      btn_gi = (ToggleButton)e.OriginalSource;
      str_gi = btn_gi.Content.ToString();
      // IsChecked is a nullable bool, so comparing it with true treats both unchecked and
      // indeterminate as off.
      b_gi = btn_gi.IsChecked == true;
      gip_Click_helper();
   }

   /// <summary>
   /// Called before any click, b_gi is still false, so this sets the mode to None.
   /// </summary>
   public static void gip_Click_helper()
   {
      if (!b_gi)
      {
         gip_graph.InteractionModeDefault = GraphDefaultInteractionMode.None;
      }
      else
      {
         // Text that matches no case leaves the current mode as it is.
         switch (str_gi)
         {
            case "Pan":
               gip_graph.InteractionModeDefault = GraphDefaultInteractionMode.PanEither;
               break;

            case "PanHorizontal":
               gip_graph.InteractionModeDefault = GraphDefaultInteractionMode.PanHorizontal;
               break;

            case "PanVertical":
               gip_graph.InteractionModeDefault = GraphDefaultInteractionMode.PanVertical;
               break;

            case "ZoomIn":
               // ZoomIn and ZoomOut both use ConstantZoom and differ only in ZoomFactor: 2 for
               // ZoomIn, 0.5 for ZoomOut.
               gip_graph.ZoomFactor = 2;
               gip_graph.InteractionModeDefault = GraphDefaultInteractionMode.ConstantZoom;
               break;

            case "ZoomOut":
               gip_graph.ZoomFactor = 0.5f;
               gip_graph.InteractionModeDefault = GraphDefaultInteractionMode.ConstantZoom;
               break;

            case "Zoom":
               gip_graph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomToGivenRectangle;
               break;

            case "ZoomHorizontal":
               gip_graph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomHorizontal;
               break;

            case "ZoomVertical":
               gip_graph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomVertical;
               break;
         }
      }
   }
}
