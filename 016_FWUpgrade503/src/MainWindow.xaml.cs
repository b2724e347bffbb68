using System;
using System.Windows;

namespace FW_Upgrade_503
{
    // The upgrade tool's window, after the other update tools of the program (032's MainWindow and Update): it reads
    // App.Args and ends the tool with the update's exit code. The device's flashing stands nowhere in the program,
    // so no update runs and the tool reports that no update was made.
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            UpgradeRequest request = new UpgradeRequest(App.Args);
            tbContent.Text = "No firmware update is available for this device.";
            if (request.bSilent)
                Application.Current.Shutdown(UpgradeRequest.NO_UPDATE);
        }

        private void OnClick(object sender, EventArgs e)
        {
            Application.Current.Shutdown(UpgradeRequest.NO_UPDATE);
        }
    }
}
