// Stand-in for the headset's firmware update window that Protocol.UpdateFw opens: no view and no update tool of
// this headset are in the tree, so it only shows the tool folder it was given and ends the update state on close.
using System.Windows;
using System.Windows.Controls;

#if FUSION300
namespace Fusion300
#elif FUSIONWIRELESS
namespace FusionWireless
#elif GHS60
namespace GHS60
#elif DELTA
namespace Delta
#else
namespace Theta
#endif
{
    public class Update : Window
    {
        public Update(string strFileDir)
        {
            Width = 480;
            Height = 160;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Content = new TextBlock { Text = strFileDir, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(16) };
            Closed += (s, e) => Protocol.getInstance().bUpdating = false;
        }
    }
}
