using System.Windows;

namespace ElteVex
{
    // The host program's start: the host config.ini (Language, AcBlock), then the main window that scans the plug-ins.
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            PluginManager manager = new PluginManager();
            manager.LoadConfig();
            MainWindow = new MainWindow(manager);
            MainWindow.Show();
        }
    }
}
