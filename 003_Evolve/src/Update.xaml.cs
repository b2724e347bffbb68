/*
 * Runs the external firmware updater as a child process and shows its progress in a dialog. The
 * constructor starts a worker thread that launches the updater and waits for its exit code, while
 * an 800 ms timer polls that code: 1 means success, 2 means failure, and anything else keeps the
 * progress bar creeping forward. The timer hands a status to upgradeKbCallBack (48 progress, 35
 * done, other values failure), which posts UI changes through the dispatcher and sets bSuccessful
 * for the caller to read after the dialog closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.Timers;
using System.Threading;
using EvolveLib;

namespace Evolve {
    /// <summary>
    /// Update.xaml 的互動邏輯
    /// </summary>
    public partial class Update : System.Windows.Window
    {
        private delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);
        private System.Timers.Timer    m_tUpdateFwProgress;
        private UpgradeCallback        m_upgradeCallback;
        /// <summary>
        /// Written by the worker thread and polled by the timer thread; 0 until the updater exits,
        /// then its exit code, or 2 if starting or waiting for it threw.
        /// </summary>
        private int m_iReturnCode;
        /// <summary>
        /// Time-based progress, advanced once per timer tick rather than reported by the device.
        /// </summary>
        private int m_nUpdateProgress;
        public bool bSuccessful;


        /// <summary>
        /// strFileDir is the folder holding the Upgrade_Evolve subfolder with the updater
        /// executable; the update starts from the constructor, so the caller only needs to show the
        /// dialog.
        /// </summary>
        public Update(string strFileDir)
        {
            InitializeComponent();
            bSuccessful = false;
            m_upgradeCallback = new UpgradeCallback(upgradeKbCallBack);
            m_strFileDir = strFileDir;
            UpdateFW();
        }

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        //////// Private function
        private void DragWindow(object sender, MouseButtonEventArgs args)
        {
            this.DragMove();
        }

        private void OnClick(object sender, EventArgs e)
        {
            if ((Button)sender == this.btnFinish)
            {
                this.DialogResult = true;
            }
        }


        //////// Private function - Firmware Update
        private string m_strFileDir = string.Empty;

        private void UpdateFW()
        {
            m_iReturnCode = 0;
            this.lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool");
            this.tbContent.Text   = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            this.btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Finished"); ;
            
            // The updater is waited on in a separate thread so WaitForExit does not block the UI
            // thread.
            Thread thread = new Thread(new ParameterizedThreadStart(UpdateFwThread));
            thread.Start();
        }

        private void UpdateFwThread(object obj)
        {
            if (m_tUpdateFwProgress != null)
            {
                m_tUpdateFwProgress.Stop();
            }
            else
            {
                m_tUpdateFwProgress = new System.Timers.Timer();
            }

            m_tUpdateFwProgress.Interval = 800;
            // Elapsed fires on a thread-pool thread, so this handler and the callback it calls do
            // not run on the UI thread.
            m_tUpdateFwProgress.Elapsed += new ElapsedEventHandler(UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();
            
            try
            {
                // The -s argument is passed to the updater; WaitForExit blocks this worker thread
                // until it exits, and the exit code is then published for the timer.
                using (Process p = System.Diagnostics.Process.Start(m_strFileDir + "\\Upgrade_Evolve\\Evolve Firmware Update.exe", "-s"))
                {
                    p.WaitForExit();
                    m_iReturnCode = p.ExitCode;
                }
            }
            catch (Exception)
            {
                // Any exception from starting or waiting for the updater, such as a missing
                // executable, reaches the timer as code 2.
                m_iReturnCode = 2;
            }

        }

        private void UpdateFwProgressTimer(Object sender, System.Timers.ElapsedEventArgs e)
        {
            // Exit code 1 is success: the timer stops and the callback gets 100% with status 35.
            if (m_iReturnCode == 1)
            {
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(100, 35);
            }
            else if (m_iReturnCode == 2)
            {
                // The code itself is passed as the status, so the failure message ends with (2).
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(m_nUpdateProgress, m_iReturnCode);
            }
            else
            {
                // Any other code, including the updater still running, advances progress by one
                // per 800 ms tick; the post-increment passes the old value, so the bar shows 0, 1,
                // up to 98 and then stays there, about 79 seconds after start, until the updater
                // exits.
                if (m_nUpdateProgress < 99)
                {
                    m_upgradeCallback(m_nUpdateProgress++, 48);
                }
            }
        }

        private void upgradeKbCallBack(int iPercentage, int iUpgradeStatus)
        {
            if (iUpgradeStatus == 48)
            {
                 // The queued work item only posts the change to the dispatcher, since
                 // pbPercentage belongs to the UI thread.
                 ThreadPool.QueueUserWorkItem(o =>
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.pbPercentage.Value = iPercentage;
                        }));
                    });
            }
            else if (iUpgradeStatus == 35)
            {
                
                bSuccessful = true;
                // Sleeps 5 seconds on the timer's thread before asking DeviceInfo whether the
                // device exists; a missing device triggers a message box, yet the completed text
                // is still shown afterwards.
                Thread.Sleep(5000);
                bool DeviceExisted = DeviceInfo.getInstance().FwUpdateCheckEvolveExist();
                if (!DeviceExisted)
                    System.Windows.MessageBox.Show(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "No device found. Please make sure your device is connected."));

                ThreadPool.QueueUserWorkItem(o =>
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.pbPercentage.Value = iPercentage;
                        this.tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update is completed!");
                        this.btnFinish.Visibility = Visibility.Visible;
                    }));
                });
            }
            else
            {
                // On failure the first running process named Evolve Firmware Update, if any, is
                // killed before the failure text with the status code is shown.
                Process[] PList = Process.GetProcesses();
                for (int i = 0; i < PList.Length; ++i)
                {
                    Process proc = PList[i];
                    if (proc.ProcessName == "Evolve Firmware Update")
                    {
                        proc.Kill();
                        break;
                    }
                }
                bSuccessful = false;

                ThreadPool.QueueUserWorkItem(o =>
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update failed. Please try again by reconnecting ELVAVEL Evolve.") + " (" + iUpgradeStatus.ToString() + ")";
                        this.btnFinish.Visibility = Visibility.Visible; 
                    }));
                });
            }
        }
    }
}
