using System.Windows;

namespace P508LocalUpdate
{
    /// <summary>
    /// The tool's start: MainWindow runs the mouse's and then the dongle's firmware update and ends the tool
    /// with the result.
    /// </summary>
    public partial class App : Application
    {
    }
}
