/*
 * Runs an external firmware updater silently and shows its progress in a dialog. The constructor
 * sets localized labels, then starts a background thread that starts a 300 ms timer and launches
 * the updater, blocking until it exits and storing its exit code in a field. Each timer tick reads
 * that field: while it is still -1, progress rises by one up to 99; once the tool exits, the timer
 * stops and the result goes to the callback. The callback moves UI changes onto the dispatcher,
 * sets bSuccessful and shows the Finish button when the update ends.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace XA02
{
    /// <summary>
    /// Upgrade.xaml 的互動邏輯
    /// </summary>
    /// 

    public partial class Upgrade : Window 
    {
        private string UPGRADE_INI_PATH;
        private string PROGRESS_PATH;

        /// <summary>
        /// Parameters are a progress value and a status: 48 for a progress tick, 0 for success,
        /// anything else for failure.
        /// </summary>
        private delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);

        private UpgradeCallback m_upgradeCallback;
        private string strCurrentFW;
        public bool bSuccessful = false;
        public bool m_bCheckUpdate = false;
        private Process m_updateToolProc = null;
        /// <summary>
        /// Stays -1 while the updater runs. It is written by the worker thread and read by the
        /// timer thread.
        /// </summary>
        private int m_iReturnCode = -1;
        private string m_strFileDir = string.Empty;
        private int m_nUpdateProgress = 0;
        private System.Timers.Timer m_tUpdateFwProgress = null;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]   //寫入ini路徑函式
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]   //取得ini路徑函式
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public Upgrade()
        {
            //增加callback事件
            InitializeComponent();
            bSuccessful = false;
            lblTitle.Content = (string)(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "ELVAVEL Update Tool"));
            tbContent.Text = (string)(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished."));
            btnFinish.Content = (string)(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Finished"));

            // The timer calls the callback through this delegate, so it must be set before the
            // worker thread starts the timer.
            m_upgradeCallback = new UpgradeCallback(upgradeKbCallBack);

            // The work runs off the UI thread because upgradefunction blocks until the updater
            // exits.
            Thread task = new Thread(task1);
            task.Start();
        }

        private void task1()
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
                // Setting DialogResult closes the window when it was opened with ShowDialog.
                base.DialogResult = true;
            }

        }

        public void iniPath(string iniPath,string excutePath,bool bCheckUpdate)
        {
            this.UPGRADE_INI_PATH = iniPath;
            this.PROGRESS_PATH = excutePath;
            m_bCheckUpdate = bCheckUpdate;
        }

        private void upgradeKbCallBack(int iPercentage, int iUpgradeStatus)
        {

            // Timer ticks arrive here with status 48 and only move the progress bar.
            if(iUpgradeStatus==48)
				ThreadPool.QueueUserWorkItem((o) =>
				{
					this.Dispatcher.BeginInvoke(new Action(() =>
					{
						pbPercentage.Value = iPercentage;
					}));
				});
            else if(iUpgradeStatus == 0)
            {
                this.bSuccessful = true;
                Thread.Sleep(100);
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        pbPercentage.Value = iPercentage;
                            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Firmware update is completed!");
                        btnFinish.Visibility = System.Windows.Visibility.Visible;
                    }));
                });
            }
            else
            {
                // Stops the updater if it is still running. Only the first process with that name
                // is killed.
                Process[] ps = Process.GetProcesses();
                foreach (Process p in ps) {
                    if (p.ProcessName == "My_FW_Update")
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
                        // The status code is added in parentheses to the failure message, for
                        // example "(1)" when the tool exits with code 1.
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Firmware update failed. Please try again by reconnecting ELVAVEL CTRL.") + " (" + iUpgradeStatus.ToString() + ")";
                        btnFinish.Visibility = System.Windows.Visibility.Visible;
                    }));
                });
                
            }
        }

        public void upgradefunction()
        {

            if (m_tUpdateFwProgress != null)
                m_tUpdateFwProgress.Stop();
            else
                m_tUpdateFwProgress = new System.Timers.Timer();

            m_tUpdateFwProgress.Interval = 300;
            m_tUpdateFwProgress.Elapsed += UpdateFwProgressTimer;
            // Ticks come every 300 ms on thread-pool threads. At one percent per tick, the bar
            // reaches 99 after about 30 seconds if the tool has not exited.
            m_tUpdateFwProgress.Start();          

            m_strFileDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // The updater is expected in an Upgrade_XA02 folder next to this assembly and is
            // started with the "-s" argument.
            m_updateToolProc = Process.Start(m_strFileDir + @"\Upgrade_XA02\My_FW_Update.exe", "-s");
            // Blocks only the worker thread. The timer keeps ticking while the updater runs.
            m_updateToolProc.WaitForExit();
            m_iReturnCode = m_updateToolProc.ExitCode;
        }

        private void UpdateFwProgressTimer(object sender, ElapsedEventArgs e)
        {
            if (m_iReturnCode == -1)
            {
                // Post-increment means the first tick reports 0. Progress stops at 99 so the bar
                // never reaches 100 before the tool exits.
                if (m_nUpdateProgress < 99)
                    m_upgradeCallback(m_nUpdateProgress++, 48);
            }
            else if (m_iReturnCode == 1)
            {
                m_tUpdateFwProgress.Stop();
                // Exit code 1 reports 100 with status 1, which the callback treats as a failure.
                m_upgradeCallback(100, 1);
            }
            else
            {
                m_tUpdateFwProgress.Stop();
                // Exit code 0 reaches the callback as status 0 and counts as success. Any other
                // code is shown as a failure.
                m_upgradeCallback(m_nUpdateProgress, m_iReturnCode);
            }
        }

        int iPercent = 0;
        public void upgradeKbPercentage(int iPercentage)
        {
         }
    
    }

}
