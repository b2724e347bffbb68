/*
 * Runs a firmware update in a dialog window. The constructor localizes the texts and starts a
 * worker thread, which launches the updater executable and waits for it to exit. Meanwhile a 300
 * ms timer reports a rising progress value until an exit code arrives, then reports the result
 * once. Every report goes through upgradeKbCallBack, which sets bSuccessful, moves UI changes onto
 * the dispatcher and shows the Finish button when the update ends. Clicking that button closes the
 * dialog with a true result.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Threading;
using System.Timers;

namespace X801
{
    /// <summary>
    /// Upgrade.xaml 的互動邏輯
    /// </summary>
    public partial class Upgrade : Window
    {
        
        public bool m_bCheckUpdate = false;

        String UPGRADE_INI_PATH = "";
        String PROGRESS_PATH = "";

        /// <summary>
        /// Becomes true only when the callback receives status 0.
        /// </summary>
        public bool bSuccessful = false; 

        private UpgradeCallback m_upgradeCallback;
        private int iPercent = 0;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public Upgrade()
        {
            InitializeComponent();
            bSuccessful = false;
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Finished");
            // Hooked before the thread starts, because the timer that thread starts calls
            // m_upgradeCallback and would throw on a null delegate.
            m_upgradeCallback += upgradeKbCallBack;
            // The update begins as soon as the window is constructed, on its own thread, so
            // WaitForExit does not block the UI.
            Thread t1 = new Thread(task1); //创建线程的实例
            t1.Start();

        }

        void task1()
        {
            upgradefunction();
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        void OnClick(object sender, EventArgs e)
        {
            if (sender == btnFinish)
            {
                // Setting DialogResult closes a window shown with ShowDialog and makes ShowDialog
                // return true.
                this.DialogResult = true;
            }
        }
        public void iniPath(String iniPath, String excutePath,bool bCheckUpdate)
        {
            UPGRADE_INI_PATH = iniPath;
            PROGRESS_PATH = excutePath;
            m_bCheckUpdate = bCheckUpdate;
        }

        private delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);

        /// <summary>
        /// Status 48 means progress, 0 means success, and any other value means failure with that
        /// code. The timer calls this from a thread-pool thread, so every UI change goes through
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private void upgradeKbCallBack(int iPercentage, int iUpgradeStatus)
        {
            if (iUpgradeStatus == 48)
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        pbPercentage.Value = iPercentage;
                    }));
                });
            }
            else if (iUpgradeStatus == 0)
            {
                bSuccessful = true;
                // Pauses the timer thread 100 ms before the bar is set to 100 and the completion
                // text is shown.
                Thread.Sleep(100);
                ThreadPool.QueueUserWorkItem(o =>
                {
                    this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        pbPercentage.Value = 100;
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Firmware update is completed!");
                        btnFinish.Visibility = Visibility.Visible;
                    }));
                });
            }
            else
            {
                // On failure, ends the first running process named like the updater, so it does
                // not keep running, then marks the update as unsuccessful.
                Process[] FPorcess = Process.GetProcesses();
                foreach (Process process in FPorcess)
                {
                    if (process.ProcessName == "My_FW_Update_X801") //To be  hang
                    {
                        process.Kill();
                        break;
                    }
                }
                bSuccessful = false;

                ThreadPool.QueueUserWorkItem(o =>
                {
                    this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // The status is appended to the message; an exit code of 5, for example,
                        // shows as "(5)".
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Firmware update failed. Please try again by reconnecting ELVAVEL CTRL.") + " (" + iUpgradeStatus.ToString() + ")";
                        btnFinish.Visibility = Visibility.Visible;
                    }));
                });
            }
        }

        #region Set kb function
        String strCurrentFW;

        Process m_updateToolProc = null;
        /// <summary>
        /// A value of -1 means the updater has not exited yet; the timer checks this on every tick
        /// to choose between progress and result.
        /// </summary>
        int m_iReturnCode = -1;
        String m_strFileDir = string.Empty;
        private System.Timers.Timer m_tUpdateFwProgress = null;
        int m_nUpdateProgress = 0;

        public void upgradefunction()
        {
            // An existing timer is stopped and reused instead of being recreated.
            if (m_tUpdateFwProgress == null)
                m_tUpdateFwProgress = new System.Timers.Timer();
            else
                m_tUpdateFwProgress.Stop();

            // Started before the updater so progress appears while it runs; Elapsed fires on
            // thread-pool threads.
            m_tUpdateFwProgress.Interval = 300;
            m_tUpdateFwProgress.Elapsed += new ElapsedEventHandler(UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();

            m_strFileDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            try
            {
                // Runs the updater from Upgrade_X801 beside the assembly with "-s"; using disposes
                // the Process object after its exit code is read.
                using (m_updateToolProc = Process.Start(m_strFileDir + "\\Upgrade_X801\\My_FW_Update_X801.exe", "-s"))
                {
                    m_updateToolProc.WaitForExit();
                    m_iReturnCode = m_updateToolProc.ExitCode;
                }
            }
            catch (Exception ex)
            {
                // A launch failure is stored as the exception's HRESULT, which the timer then
                // passes on as the status.
                m_iReturnCode = Marshal.GetHRForException(ex);
            }
        }

        private void UpdateFwProgressTimer(object sender, ElapsedEventArgs e)
        {
            if (m_iReturnCode == -1)
            {
                // Progress rises by one per tick, reporting 0 through 98 over about 30 seconds,
                // then holds while the updater is still running.
                if (m_nUpdateProgress < 99)
                    m_upgradeCallback(m_nUpdateProgress++, 48);
            }
            else if (m_iReturnCode == 1)
            {
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(100, 1);
            }
            else
            {
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(m_nUpdateProgress, m_iReturnCode);
            }
        }

        public void upgradeKbPercentage(int iPercentage)
        {
        }
        #endregion 

    }
}
