using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace P506
{
    // Runs the firmware tool (Upgrade_P506\My_FW_Update_P506.exe -s, exit code 1 = updated, as the My_FW_Update tools
    // of 046_XA02 answer) while a progress bar moves; once updated, the host is told to read the mouse again.
    public partial class Update : Window
    {
        public const string TOOL = "My_FW_Update_P506";
        public const int UPDATE_OK = 1;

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
                using (Process process = Process.Start(m_strFileDir + "\\Upgrade_P506\\" + TOOL + ".exe", "-s"))
                {
                    while (!process.WaitForExit(1000))
                        Dispatcher.BeginInvoke(new Action(() => pbPercentage.Value = Math.Min(pbPercentage.Value + 5, 99)));
                    iReturnCode = process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                Protocol.OutputDebugString("[P506][Update] Exception: " + ex.Message);
            }

            bSuccessful = iReturnCode == UPDATE_OK;
            Protocol.getInstance().bUpdating = false;
            if (bSuccessful)
                MainPage.getInstance().NotifyMainFrame();
            Dispatcher.BeginInvoke(new Action(() =>
            {
                pbPercentage.Value = 100;
                tbContent.Text = bSuccessful ? MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update is completed!")
                    : MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update failed. Please try again.") + " (" + iReturnCode + ")";
                btnFinish.Visibility = Visibility.Visible;
            }));
        }

        private void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void OnClick(object sender, EventArgs e)
        {
            DialogResult = true;
        }
    }
}
