using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace EVSATEC
{
    // Runs the mouse's firmware tool (Upgrade_EVSATEC\FW_UPDATE.exe -s, the process MainPage looks for) and shows its
    // progress until it exits; exit code 0 is success, after which the mouse is opened again and MainPage.WriteBack
    // restores the profiles saved in Config_EVSATEC (after 036_ALROVAN's Update).
    public partial class Update : Window
    {
        public bool bSuccessful = false;
        private string m_strFileDir = String.Empty;
        private int m_iReturnCode = -1;
        private int m_nUpdateProgress = 0;
        private System.Timers.Timer m_tUpdateFwProgress = new System.Timers.Timer(500);

        public Update(string strFileDir)
        {
            InitializeComponent();
            m_strFileDir = strFileDir;
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Finished");

            Protocol.getInstance().bUpdating = true;
            m_tUpdateFwProgress.Elapsed += UpdateFwProgressTimer;
            m_tUpdateFwProgress.Start();
            new Thread(UpdateFwThread).Start();
        }

        private void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (sender == btnFinish)
                DialogResult = true;
        }

        private void UpdateFwThread()
        {
            try
            {
                Process p = Process.Start(m_strFileDir + "\\Upgrade_EVSATEC\\FW_UPDATE.exe", "-s");
                p.WaitForExit();
                m_iReturnCode = p.ExitCode;
                p.Dispose();
            }
            catch (Exception ex)
            {
                Protocol.OutputDebugString("[EVSATEC][Update] Exception: " + ex.Message);
                m_iReturnCode = -2;
            }
        }

        private void UpdateFwProgressTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (m_iReturnCode == -1)
            {
                if (m_nUpdateProgress < 99)
                    m_nUpdateProgress++;
                Dispatcher.BeginInvoke(new Action(() => pbPercentage.Value = m_nUpdateProgress));
                return;
            }

            m_tUpdateFwProgress.Stop();
            Protocol.getInstance().bUpdating = false;
            bSuccessful = m_iReturnCode == 0;
            if (bSuccessful)
            {
                // Wait for the mouse to come back with its new firmware, then give it the saved settings of its profiles.
                Thread.Sleep(3000);
                if (Protocol.getInstance().LoadDll())
                    MainPage.getInstance().WriteBack();
            }
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (bSuccessful)
                {
                    pbPercentage.Value = 100;
                    tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update is completed!");
                }
                else
                    tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update failed. Please try again by reconnecting the mouse.") + " (" + m_iReturnCode + ")";
                btnFinish.Visibility = Visibility.Visible;
            }));
        }
    }
}
