/*
 * A firmware update dialog that starts working as soon as it is constructed. A foreground thread
 * runs the wired or wireless updater executable with "-s", waits for it and stores its exit code
 * in m_iReturnCode. A one-second System.Timers.Timer polls that shared field on pool threads.
 * While the code is still -1 it reports rising progress; a code of 1 means completion and any
 * other value means failure. upgradeKbCallBack pushes UI changes through the Dispatcher, sets
 * bSuccessful, reveals the Finish button and clears DeviceInfo.update.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace Spatha
{
    public partial class Update : Window
    {
        /// <summary>
        /// Status values passed to the callback; the failure path passes -1.
        /// </summary>
        private const int UPGRADE_IN_PROGRESS = 48;
        private const int UPGRADE_COMPLETED = 35;

        private delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);

        private UpgradeCallback m_upgradeCallback;
        private System.Timers.Timer m_tUpdateFwProgress = null;
        /// <summary>
        /// -1 means the updater has not finished. It is later replaced by the process exit code or
        /// by an HRESULT.
        /// </summary>
        private int m_iReturnCode = -1;
        /// <summary>
        /// Only grows while the updater runs and is passed to the progress bar before each
        /// increment.
        /// </summary>
        private int m_nUpdateProgress = 0;
        public bool bSuccessful = false;
        private string m_strFileDir = string.Empty;

        public Update(string strFileDir)
        {
            InitializeComponent();
            bSuccessful = false;
            m_upgradeCallback += new UpgradeCallback(upgradeKbCallBack);
            m_strFileDir = strFileDir;
            // The update begins inside the constructor, before the window is shown.
            UpdateFW();
        }

        private void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (sender == btnFinish)
            {
                DialogResult = true;
            }
        }

        private void UpdateFW()
        {
            m_iReturnCode = -1;
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Finished");

            // A new Thread is a foreground thread, so the process stays alive until the updater
            // exits.
            Thread updateThread = new Thread(new ParameterizedThreadStart(UpdateFwThread));
            updateThread.Start();
        }

        private void UpdateFwThread(object obj)
        {
            // An existing timer is stopped and reused. Each call still adds another Elapsed
            // handler.
            if (m_tUpdateFwProgress != null)
                m_tUpdateFwProgress.Stop();
            else
                m_tUpdateFwProgress = new System.Timers.Timer();

            m_tUpdateFwProgress.Interval = 1000;
            // Without a SynchronizingObject, Elapsed runs on thread-pool threads, which is why the
            // callback marshals UI work through the Dispatcher.
            m_tUpdateFwProgress.Elapsed += new System.Timers.ElapsedEventHandler(UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();

            if (DeviceInfo.getInstance().iWireMode == 0)
                WireModeUpdate();
            else
                WirelessModeUpdate();
        }

        private void WireModeUpdate()
        {
            // The flag stays true until the callback's completion or failure branch clears it on
            // the UI thread.
            DeviceInfo.getInstance().update = true;
            try
            {
                using (Process process = Process.Start(m_strFileDir + "\\SPATHA Mouse Firmware Update.exe", "-s"))
                {
                    // Blocks this updater thread, not the UI, until the external process ends.
                    process.WaitForExit();
                    m_iReturnCode = process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                // When the updater cannot be started, the exception's HRESULT is stored as the
                // return code and later appears in the failure text.
                m_iReturnCode = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
            }
        }

        private void WirelessModeUpdate()
        {
            DeviceInfo.getInstance().update = true;
            try
            {
                using (Process process = Process.Start(m_strFileDir + "\\SPATHAReceiverFirmwareUpdate.exe", "-s"))
                {
                    process.WaitForExit();
                    m_iReturnCode = process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                m_iReturnCode = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
            }
        }

        private void UpdateFwProgressTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (m_iReturnCode == -1)
            {
                // Passes the value before incrementing, so the bar climbs 0, 1, …, 98 and then
                // holds at 98 until the updater finishes.
                if (m_nUpdateProgress < 99)
                    m_upgradeCallback(m_nUpdateProgress++, UPGRADE_IN_PROGRESS);
            }
            else if (m_iReturnCode == 1)
            {
                // The timer is stopped before the callback, because the completion branch sleeps
                // for 5 seconds and further ticks would otherwise arrive during that time.
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(100, UPGRADE_COMPLETED);
            }
            else
            {
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(m_nUpdateProgress, -1);
            }
        }

        private void upgradeKbCallBack(int iPercentage, int iUpgradeStatus)
        {
            if (iUpgradeStatus == UPGRADE_IN_PROGRESS)
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        pbPercentage.Value = iPercentage;
                    }));
                });
            }
            else if (iUpgradeStatus == UPGRADE_COMPLETED)
            {
                // This branch runs on the timer thread. It waits 5 seconds before checking the
                // device, and it reports completion even when no device is found.
                bSuccessful = true;
                Thread.Sleep(5000);

                bool bExist = DeviceInfo.getInstance().CheckSpathaExist();
                if (!bExist)
                {
                    MessageBox.Show(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "No device found. Please make sure your device is connected."));
                }

                ThreadPool.QueueUserWorkItem(o =>
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        pbPercentage.Value = iPercentage;
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update is completed!");
                        btnFinish.Visibility = Visibility.Visible;
                        DeviceInfo.getInstance().update = false;
                    }));
                });
            }
            else
            {
                // Kills the first running process named after either updater executable
                // (ProcessName excludes ".exe").
                foreach (Process process in Process.GetProcesses())
                {
                    if (process.ProcessName == "SPATHA Mouse Firmware Update" || process.ProcessName == "SPATHAReceiverFirmwareUpdate")
                    {
                        process.Kill();
                        break;
                    }
                }

                bSuccessful = false;
                ThreadPool.QueueUserWorkItem(o =>
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Appends the return code, so an exit code of 2 ends the message with "
                        // (2)".
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update failed. Please try again by reconnecting ELVAVEL Spatha.") + " (" + m_iReturnCode.ToString() + ")";
                        btnFinish.Visibility = Visibility.Visible;
                        DeviceInfo.getInstance().update = false;
                    }));
                });
            }
        }
    }
}
