/*
 * Shows a firmware update dialog that runs an external update tool and reports its progress and
 * result. The constructor sets the translated texts and starts a worker thread, which launches
 * My_FW_Update.exe with "-s" from the Upgrade_XA03 folder, waits for it to exit and stores the
 * exit code. Meanwhile a 300 ms timer on a pool thread advances a simulated percentage until that
 * code is set, then passes the result to upgradeKbCallBack. That method updates the window through
 * the Dispatcher and records the outcome in bSuccessful.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using XA03;
using System.IO.Ports;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Security;
using System.Diagnostics;
using System.Windows.Interop;
namespace XA03
{
    /// <summary>
    /// Upgrade.xaml
    /// </summary>
    public partial class Upgrade : Window
    {
        string UPGRADE_INI_PATH;
        string PROGRESS_PATH;
        public bool bSuccessful = false;
        private UpgradeCallback m_upgradeCallback;
        private string strCurrentFW;
        public bool m_bCheckUpdate = false;
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Status 48 means a progress step and 0 means success; every other value is handled as a
        /// failure.
        /// </summary>
        private delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);

        private Process m_updateToolProc = null;

        /// <summary>
        /// The update starts as soon as the window is constructed, on a new foreground thread, so
        /// it runs whether or not the window is ever shown.
        /// </summary>
        public Upgrade()
        {
            InitializeComponent();
            this.bSuccessful = false;
            this.lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "ELVAVEL Update Tool");
            this.tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            this.btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Finished");
            this.m_upgradeCallback += new UpgradeCallback(this.upgradeKbCallBack);
            Thread thread_update = new Thread(new ThreadStart(UpgradeThreadProc));
            thread_update.Start();
        }

        private void UpgradeThreadProc()
        {
            upgradefunction();
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        /// <summary>
        /// Setting DialogResult closes a window opened with ShowDialog and makes that call return
        /// true.
        /// </summary>
        void OnClick(object sender, EventArgs e)
        {
            if (sender == this.btnFinish)
            {
                this.DialogResult = true;
            }
        }

        public void iniPath(string iniPath, string excutePath, bool bCheckUpdate)
        {
            UPGRADE_INI_PATH = iniPath;
            PROGRESS_PATH = excutePath;
            m_bCheckUpdate = bCheckUpdate;
        }

        
        /// <summary>
        /// Runs on the timer's thread, so every control change is posted to the window's Dispatcher
        /// rather than made directly.
        /// </summary>
        void upgradeKbCallBack(int iPercentage, int iUpgradeStatus)
        {
            if (iUpgradeStatus == 48)
            {
                ThreadPool.QueueUserWorkItem(delegate(object o)
                {
                    this.Dispatcher.BeginInvoke(new Action(delegate()
                    {
                        this.pbPercentage.Value = iPercentage;
                    }));
                });
            }else if (iUpgradeStatus == 0)
            {
                this.bSuccessful = true;
                Thread.Sleep(100);
                ThreadPool.QueueUserWorkItem(delegate(object o)
                {
                    this.Dispatcher.BeginInvoke(new Action(delegate()
                    {
                        this.pbPercentage.Value = 100;
                        this.tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Firmware update is completed!");
                        this.btnFinish.Visibility = System.Windows.Visibility.Visible;
                    }));
                });
            }
            else
            {
                // On failure, the first running process named My_FW_Update is ended, and then the
                // error text is shown with the status number appended in parentheses.
                Process[] processes;
                
                    processes = Process.GetProcesses();
                    foreach (Process p in processes)
                    {
                        if (p.ProcessName.Equals("My_FW_Update"))
                        {
                            p.Kill();
                            break;
                        }
                    }
                this.bSuccessful = false;
                ThreadPool.QueueUserWorkItem(delegate(object o)
                {
                    this.Dispatcher.BeginInvoke(new Action(delegate()
                    {
                        this.tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Firmware update failed. Please try again by reconnecting ELVAVEL CTRL.") + " (" + iUpgradeStatus.ToString() + ")";
                        this.btnFinish.Visibility = System.Windows.Visibility.Visible;
                    }));
                });
            }
        }

        private System.Timers.Timer m_tUpdateFwProgress = null;
        private int m_iReturnCode = -1;
        private string m_strFileDir = string.Empty;
        private int m_nUpdateProgress = 0;

        public void upgradefunction()
        {
            // A timer left from an earlier run is stopped and reused, and the Elapsed handler is
            // attached again each time this method runs.
            if (m_tUpdateFwProgress != null)
                m_tUpdateFwProgress.Stop();
            else
                m_tUpdateFwProgress = new System.Timers.Timer();
            m_tUpdateFwProgress.Interval = 300;
            m_tUpdateFwProgress.Elapsed += new System.Timers.ElapsedEventHandler(this.UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();
            this.m_strFileDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            this.m_updateToolProc = System.Diagnostics.Process.Start(this.m_strFileDir + "\\Upgrade_XA03\\My_FW_Update.exe", "-s");
            // Blocks this worker thread until the tool ends. Until then m_iReturnCode stays -1 and
            // the timer keeps reporting progress.
            this.m_updateToolProc.WaitForExit();
            this.m_iReturnCode = m_updateToolProc.ExitCode;
        }

        private void UpdateFwProgressTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            // While the tool runs, each tick passes the current count and then adds one. The bar
            // shows 0, 1, and so on up to 98, then holds after 99 ticks, about 30 seconds.
            if (this.m_iReturnCode == -1)
            {
                if (this.m_nUpdateProgress < 99)
                    this.m_upgradeCallback(this.m_nUpdateProgress++, 48);
            }
            else if (this.m_iReturnCode == 1)
            {
                // Exit code 1 stops the timer and reports status 1 at 100 percent, which
                // upgradeKbCallBack handles as a failure.
                this.m_tUpdateFwProgress.Stop();
                this.m_upgradeCallback(100, 1);
            }
            else
            {
                // Any other exit code is passed through as the status. Code 0 reaches the success
                // branch and shows 100 percent; other codes show the failure text with that
                // number.
                this.m_tUpdateFwProgress.Stop();
                this.m_upgradeCallback(this.m_nUpdateProgress, this.m_iReturnCode);
            }
        }

        public void upgradeKbPercentage(int iPercentage)
        {
            
        }

        int iPercent = 0;
    }
}
