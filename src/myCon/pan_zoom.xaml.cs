/*
 * Passes clicks from the palette buttons declared in the XAML on to subscribers of
 * gip1_ClickEvent, with the original sender and event arguments.
 */
using System.Windows;
using System.Windows.Controls;

namespace myCon
{
   public delegate void gipClickEvent(object sender, RoutedEventArgs e);

   public partial class pan_zoom : UserControl
   {
      /*----------------------*/
      #region "DEFINE EVENTS" 
      /*______________________*/

      public event gipClickEvent gip1_ClickEvent;

      /*________________________*/
      #endregion //"DEFINE EVENTS"
      /*________________________*/


      public pan_zoom()
      {
         this.InitializeComponent();
      }

      // Following CLICK event is provided in "pan_zoom.xaml"
      private void gip1_Click(object sender, RoutedEventArgs e)
      {
         // A handler, such as GraphInteractionPalette.gip_Click, must be subscribed before the
         // first click.
         gip1_ClickEvent(sender, e);
      }
   }
}
