using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;

namespace P305
{
    // Runs the firmware tool (028_MG400, Upgrade_P305\P305_FWUpdateTool.exe -s, exit code 1 = updated) while a
    // progress bar moves, as 032_P508LocalUpdate's Update does.
    public partial class Update : Window
    {
        public const string TOOL = "P305_FWUpdateTool";
        public const int APP_BLOCK_OK = 1;

        public bool bSuccessful = false;
        private readonly string m_strFileDir;

        public Update(string strFileDir)
        {
            InitializeComponent();
            m_strFileDir = strFileDir;
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Finished");
            Protocol.getInstance().bUpdating = true;
            new Thread(UpdateFwThread) { IsBackground = true }.Start();
        }

        private void UpdateFwThread()
        {
            int iReturnCode = 10;
            try
            {
                using (Process process = Process.Start(m_strFileDir + "\\Upgrade_P305\\" + TOOL + ".exe", "-s"))
                {
                    while (!process.WaitForExit(1000))
                        Dispatcher.BeginInvoke(new Action(() => pbPercentage.Value = Math.Min(pbPercentage.Value + 5, 99)));
                    iReturnCode = process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                Protocol.OutputDebugString("[P305][Update] Exception: " + ex.Message);
            }

            bSuccessful = iReturnCode == APP_BLOCK_OK;
            Protocol.getInstance().bUpdating = false;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                pbPercentage.Value = 100;
                tbContent.Text = bSuccessful ? MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update is completed!")
                    : MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update failed. Please try again.") + " (" + iReturnCode + ")";
                btnFinish.Visibility = Visibility.Visible;
            }));
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
