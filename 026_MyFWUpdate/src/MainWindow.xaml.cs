using System;
using System.Linq;
using System.Threading;
using System.Windows;

namespace My_FW_Update
{
    // The tool's window. The plug-in starts it with -s (silent: it ends by itself, and its exit code is the answer).
    // It opens the mouse (Protocol), reads its firmware version, compares it with Upgrade_GladiusII_Core\Version.ini
    // beside the tool and, when that is newer, puts the mouse into its bootloader. Writing the firmware image in the
    // bootloader stands nowhere in the program, so such a run, or one on a mouse already in its bootloader, ends with
    // NO_UPDATE.
    public partial class MainWindow : Window
    {
        // 0, 1 and 2 as 023_LiveUpdateUI's ReturnCodes; NO_UPDATE as the program's other update tools.
        public const int EXIT = 0, ENABLE_BOOTLOADER_MODE_FAILED = 1, CAN_NOT_GET_HANDLE = 2, NO_UPDATE = 1111;

        private readonly bool m_bSilent = Environment.GetCommandLineArgs().Skip(1).Any(arg => arg.Trim().ToLower() == "-s");
        private int m_iReturnCode = NO_UPDATE;

        public MainWindow()
        {
            InitializeComponent();
            tbContent.Text = "Checking the mouse firmware...";
            new Thread(() =>
            {
                m_iReturnCode = UpdateFw();
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (m_bSilent)
                        Close();
                    tbContent.Text = m_iReturnCode == EXIT ? "The mouse firmware is up to date."
                        : m_iReturnCode == CAN_NOT_GET_HANDLE ? "No device found. Please make sure your device is connected."
                        : m_iReturnCode == ENABLE_BOOTLOADER_MODE_FAILED ? "The mouse did not enter its bootloader."
                        : "No firmware image can be written to the mouse.";
                    btnOk.IsEnabled = true;
                }));
            }).Start();
        }

        private int UpdateFw()
        {
            try
            {
                if (!Protocol.getInstance().LoadDll())
                    return CAN_NOT_GET_HANDLE;
                if (Protocol.getInstance().GetVersion() != null)    // the firmware runs: not in the bootloader yet
                {
                    if (!Protocol.getInstance().CheckLocalFwVersion())
                        return EXIT;
                    if (!Protocol.getInstance().EnableBootloaderMode())
                        return ENABLE_BOOTLOADER_MODE_FAILED;
                }
                return NO_UPDATE;
            }
            catch (Exception)   // InterruptTransfer.dll missing
            {
                return CAN_NOT_GET_HANDLE;
            }
            finally
            {
                Protocol.getInstance().CloseThread();
            }
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Application.Current.Shutdown(m_iReturnCode);
        }
    }
}
