// Stand-in for the graph library's WPF interaction palette: a row of toggle buttons, one for each
// interaction that src/GraphInteractionPalette.cs names. Checking one unchecks the others, and
// their clicks bubble as ButtonBase.Click.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Controls
{
   public class GraphInteractionPalette : StackPanel
   {
      public GraphInteractionPalette()
      {
         Orientation = Orientation.Horizontal;
         foreach (string name in new[] { "Pan", "PanHorizontal", "PanVertical", "Zoom", "ZoomHorizontal", "ZoomVertical", "ZoomIn", "ZoomOut" })
         {
            ToggleButton button = new ToggleButton { Content = name };
            button.Checked += (sender, e) =>
            {
               foreach (ToggleButton other in Children)
               {
                  if (other != sender)
                  {
                     other.IsChecked = false;
                  }
               }
            };
            Children.Add(button);
         }
      }
   }
}
