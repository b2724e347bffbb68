/*
 * Shows a modal window that runs one external firmware update tool silently and reports its
 * progress and result. The constructor reads the language setting and starts a worker thread for
 * the mouse or dongle tool; that thread starts a one-second timer and then waits for the tool to
 * exit. The shared field m_iReturnCode holds -99 while the tool runs and its exit code afterwards.
 * Each timer tick reads it and either advances a simulated progress bar or stops and passes the
 * final status to upgradeKbCallBack, which sets bSuccessful for the caller to read after
 * ShowDialog returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;

namespace P508LocalUpdate
{
    public partial class Update : Window
    {
        private delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);
        private UpgradeCallback m_upgradeCallback;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        private System.Timers.Timer m_tUpdateFwProgress = null;
        /// <summary>
        /// Holds -99 while the tool runs, and afterwards the tool's exit code, or 10 when the tool
        /// could not be started.
        /// </summary>
        private int m_iReturnCode = 0;

        private int m_nUpdateProgress = 0;
        private int m_iLanguageCode = 1033;
        public bool bSuccessful = false;
        private string m_strFileDir = string.Empty;
        private bool m_bUpdateDongle = true;

        public Update(string strFileDir, bool bDongle)
        {
            InitializeComponent();
            bSuccessful = false;
            this.m_upgradeCallback += new UpgradeCallback(upgradeKbCallBack);

            m_strFileDir = strFileDir;
            m_bUpdateDongle = bDongle;

            // This only starts a background thread, so the constructor returns and ShowDialog can
            // display the window while the tool runs.
            UpdateFW();
        }

        private void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }
        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                // Only the Finished button sets DialogResult, which closes the modal window; a
                // sender that is not a Button makes the cast throw, and the catch ignores it.
                Button btn = (Button)sender;
                if (btn == btnFinish)
                {
                    this.DialogResult = true;
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void UpdateFW()
        {
            // This must be set before the worker thread starts, or the first timer tick would read
            // the initial 0 as a finished, failed run.
            m_iReturnCode = -99;
            // The path is relative to the executable's folder, so this reads config.ini two levels
            // above it. A missing key comes back as the default "0", which the next lines turn
            // into 1033.
            string strLanguage = IniHelper.getInstance().GetProfileString("..\\..\\config.ini", "ELVAVEL Armoury", "Language");
            m_iLanguageCode = int.Parse(strLanguage);
            if (m_iLanguageCode == 0)
                m_iLanguageCode = 1033;

            tbContent.Text = MultiLang.getInstance().getLanguageString(m_iLanguageCode, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            btnFinish.Content = MultiLang.getInstance().getLanguageString(m_iLanguageCode, "Finished");

            if (m_bUpdateDongle)
            {
                lblTitle.Content = MultiLang.getInstance().getLanguageString(m_iLanguageCode, "ELVAVEL Update Tool") + " (Dongle)";
                Thread thread = new Thread(UpdateDGFwThread);
                thread.Start();
            }
            else
            {
                lblTitle.Content = MultiLang.getInstance().getLanguageString(m_iLanguageCode, "ELVAVEL Update Tool") + " (Mouse)";
                Thread thread = new Thread(UpdateMSFwThread);
                thread.Start();
            }
        }

        private void UpdateMSFwThread(object obj)
        {

            if (m_tUpdateFwProgress != null)
                m_tUpdateFwProgress.Stop();
            else
                m_tUpdateFwProgress = new System.Timers.Timer();

            // The timer ticks every second on a thread-pool thread, while this thread blocks in
            // WaitForExit below.
            m_tUpdateFwProgress.Interval = 1000;
            m_tUpdateFwProgress.Elapsed += new System.Timers.ElapsedEventHandler(UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();

            try
            {
                // The worker blocks until the tool exits and stores its exit code for the next
                // timer tick to pick up.
                Process _process = Process.Start(m_strFileDir + "\\Upgrade_P508\\mouse\\P508_MOU_FWUpdateTool.exe", "-s");
                if (_process != null)
                {
                    _process.WaitForExit();
                    m_iReturnCode = _process.ExitCode;
                    _process.Dispose();
                }
                else
                {
                    // The timer treats any value other than -99 and 1 as a failure, so 10 ends the
                    // run on the next tick.
                    m_iReturnCode = 10;
                    OutputDebugString("[P508][UpdateMSFwThread] process = null");
                }
            }
            catch (Exception ex)
            {
                m_iReturnCode = 10;
                OutputDebugString("[P508][UpdateMSFwThread] Exception: " + ex.Message.ToString());
            }
        }

        private void UpdateDGFwThread(object obj)
        {
            if (m_tUpdateFwProgress != null)
                m_tUpdateFwProgress.Stop();
            else
                m_tUpdateFwProgress = new System.Timers.Timer();

            m_tUpdateFwProgress.Interval = 1000;
            m_tUpdateFwProgress.Elapsed += new System.Timers.ElapsedEventHandler(UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();

            try
            {
                Process _process = Process.Start(m_strFileDir + "\\Upgrade_P508\\dongle\\P508_DG_FWUpdateTool.exe", "-s");
                if (_process != null)
                {
                    _process.WaitForExit();
                    m_iReturnCode = _process.ExitCode;
                    _process.Dispose();
                }
                else
                {
                    m_iReturnCode = 10;
                    OutputDebugString("[P508][UpdateDGFwThread] process = null");
                }
            }
            catch (Exception ex)
            {
                m_iReturnCode = 10;
                OutputDebugString("[P508][UpdateDGFwThread] Exception: " + ex.Message.ToString());
            }

        }

        private void UpdateFwProgressTimer(object sender, ElapsedEventArgs e)
        {
            // While the tool runs, progress rises by 5 per tick: 5, 10, … 95, then 100 after 20
            // ticks. The < 99 check then stops further increments until the tool exits.
            if (m_iReturnCode == -99)
            {
                if (m_nUpdateProgress < 99)
                {
                    m_nUpdateProgress += 5;
                    m_upgradeCallback(m_nUpdateProgress, UpdateReturnCodes.INSTALLING);
                }
            }
            else if (m_iReturnCode == UpdateReturnCodes.APP_BLOCK_OK)
            {
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(100, UpdateReturnCodes.APP_BLOCK_OK);
            }
            else
            {
                m_tUpdateFwProgress.Stop();
                // Every other code, including 10 from a failed start, is passed on at 100 percent
                // as the failure status.
                m_upgradeCallback(100, m_iReturnCode);
            }
        }

        private void upgradeKbCallBack(int iPercentage, int iUpgradeStatus)
        {
            if (iUpgradeStatus == UpdateReturnCodes.INSTALLING)
            {
                // This runs on the timer's thread, and WPF controls may only be changed on their
                // own thread, so the update is posted to the Dispatcher.
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        pbPercentage.Value = iPercentage;
                    }));
                });
            }
            else if (iUpgradeStatus == UpdateReturnCodes.APP_BLOCK_OK)
            {
                // The flag is set before the UI change is posted, so it is already true by the
                // time Finished becomes visible and can close the dialog.
                this.bSuccessful = true;
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        pbPercentage.Value = iPercentage;
                        tbContent.Text = MultiLang.getInstance().getLanguageString(m_iLanguageCode, "Firmware update is completed!");
                        btnFinish.Visibility = Visibility.Visible;
                    }));
                });
            }
            else
            {
                //kill process
                Process[] proccess = Process.GetProcesses();
                // Kills the first running process whose name matches either update tool and then
                // stops looking.
                foreach(Process p in proccess)
                {
                    if (p.ProcessName == "P508_MOU_FWUpdateTool" || p.ProcessName == "P508_DG_FWUpdateTool")
                    {
                        p.Kill();
                        break;
                    }
                }
                this.bSuccessful = false;
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // The numeric status is appended to the translated message, so the failing
                        // return code is shown to the user.
                        tbContent.Text = MultiLang.getInstance().getLanguageString(m_iLanguageCode, "Firmware update failed. Please try again.") + " (" + iUpgradeStatus.ToString() + ")";
                        btnFinish.Visibility = Visibility.Visible;
                    }));
                });
            }
        }
    }
}
