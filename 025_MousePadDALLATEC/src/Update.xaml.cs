/*
 * Runs the external firmware updater behind a progress window. The constructor starts a worker
 * thread that launches the updater executable and blocks until it exits, storing the exit code in
 * a shared field. Meanwhile a one-second timer polls that field: while it is still 0 the bar
 * creeps up by one per tick, and once it changes the timer stops and the callback shows success or
 * failure. UI writes are posted to the window's Dispatcher because the timer fires off the UI
 * thread. On success the device handle is reopened, and bSuccessful tells the caller how the
 * update ended.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;

namespace MousePad_DALLATEC
{
    public partial class Update : Window
    {
        private delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);

        private System.Timers.Timer m_tUpdateFwProgress;
        private UpgradeCallback m_upgradeCallback;
        private String m_strFileDir = String.Empty;
        private int m_iReturnCode;
        /// <summary>
        /// Progress is driven by time: it advances one per timer tick and is not read from the
        /// updater.
        /// </summary>
        private int m_nUpdateProgress;
        public bool bSuccessful;

        public Update(String strFileDir)
        {
            InitializeComponent();
            bSuccessful = false;
            m_upgradeCallback += new UpgradeCallback(upgradeKbCallBack);
            m_strFileDir = strFileDir;

            // The update starts as soon as the window is constructed, before it is shown.
            UpdateFW();
        }

        private void DragWindow(object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            DragMove();
        }

        void OnClick(object sender, EventArgs e)
        {
            // Only the Finish button closes the dialog, and always with DialogResult true, so the
            // caller must read bSuccessful for the outcome.
            if (
                (Button)sender == btnFinish
               )
                this.DialogResult = true;
        }

        private void UpdateFW()
        {
            m_iReturnCode = 0;
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Finished");

            Thread store_thread = new Thread(new ParameterizedThreadStart(UpdateFwThread));
            store_thread.Start();
        }

        private void UpdateFwThread(object obj)
        {
            // Reuses a timer left from an earlier run rather than creating a second one.
            if (m_tUpdateFwProgress != null)
                m_tUpdateFwProgress.Stop();
            else
                m_tUpdateFwProgress = new System.Timers.Timer();

            m_tUpdateFwProgress.Interval = 1000;
            m_tUpdateFwProgress.Elapsed += new ElapsedEventHandler(UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();

            try
            {
                // Blocks this worker thread until the updater, in the Upgrade subfolder of the
                // given directory, exits. Its exit code becomes the value the timer checks.
                using (Process p = Process.Start(m_strFileDir + "\\Upgrade\\FWUpdateTool.exe", "-Local"))
                {
                    p.WaitForExit();
                    m_iReturnCode = p.ExitCode;
                }
            }
            catch (Exception ex)
            {
                // A launch failure stores the exception's HRESULT, which is nonzero, so the next
                // tick takes the default branch and reports a failure with that number.
                m_iReturnCode = Marshal.GetHRForException(ex);
            }
        }

        private void UpdateFwProgressTimer(object sender, ElapsedEventArgs e)
        {
            switch (m_iReturnCode)
            {
                case 0:
                    // Reports the current value and then increments it, so ticks show 0, 1, ... 98
                    // and the bar stays at 98 until the updater exits. For example, after 30 ticks
                    // the bar reads 29.
                    if (m_nUpdateProgress < 99)
                        m_upgradeCallback(m_nUpdateProgress++, LiveUpdateUI.ReturnCodes.INSTALLING);
                    break;
                case LiveUpdateUI.ReturnCodes.APP_BLOCK_OK:
                    m_tUpdateFwProgress.Stop();
                    m_upgradeCallback(100, LiveUpdateUI.ReturnCodes.APP_BLOCK_OK);
                    break;
                default:
                    m_tUpdateFwProgress.Stop();
                    // Any other exit code, including an HRESULT from a failed launch, is shown as
                    // a failure together with the progress reached so far.
                    m_upgradeCallback(m_nUpdateProgress, m_iReturnCode);
                    break;
            }
        }

        /// <summary>
        /// Runs on the timer's thread pool thread, so every UI write is posted through
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private void upgradeKbCallBack(int iPercentage, int iUpgradeStatus)
        {
            if (iUpgradeStatus == LiveUpdateUI.ReturnCodes.INSTALLING)
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        pbPercentage.Value = iPercentage;
                    }));
                });
            }
            else if (iUpgradeStatus == LiveUpdateUI.ReturnCodes.APP_BLOCK_OK)
            {
                Protocol.getInstance().bUpdating = false;
                bSuccessful = true;
                // Disconnect and connect. clear buffer
                System.Threading.Thread.Sleep(5000);
                // After the five-second wait on this thread, reopens the device using the
                // application PID, not BOOTLOADER_PID.
                bool bConnected = Protocol.getInstance().GetHandle(Define.VID, Define.PID, Define.USAGE, Define.USAGEPAGE);
                if (!bConnected)
                    System.Windows.MessageBox.Show(MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "No device found. Please make sure your device is connected."));

                ThreadPool.QueueUserWorkItem(o =>
                {
                    this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        this.pbPercentage.Value = iPercentage;
                        this.tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Firmware update is completed!");
                        this.btnFinish.Visibility = Visibility.Visible;
                    }));
                });
            }
            else
            {
                // On failure the updater may still be running, so the first process with its name
                // is killed before the error and its code are shown.
                Process[] p = Process.GetProcesses();
                foreach (Process p_i in p)
                {
                    if (p_i.ProcessName == "FWUpdateTool")
                    {
                        p_i.Kill();
                        break;
                    }
                }

                Protocol.getInstance().bUpdating = false;
                bSuccessful = false;
                ThreadPool.QueueUserWorkItem(o =>
                {
                    this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        this.tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Firmware update failed. Please try again by reconnecting ELVAVEL Device.") + " (" + iUpgradeStatus + ")";
                        this.btnFinish.Visibility = Visibility.Visible;
                    }));
                });
            }

        }
    }
}
