using System;

using System.Runtime.InteropServices;
using System.Windows.Input;
using System.Threading;
using System.Timers;

using System.Diagnostics;
using System.Windows.Controls;

namespace ZENDEVIA
{
    public partial class Update
    {
        #region "Parameter"
        //Update
        private System.Timers.Timer m_tUpdateFwProgress = null;

        //Upgrade Callback
        private UpgradeCallback m_upgradeCallback;
        public bool bSuccessful = false;
        private int m_iReturnCode = -1;
        private int m_nUpdateProgress = -1;

        private string m_strFileDir = String.Empty;
        #endregion

        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);

        public Update(string strFileDir)
        {
            InitializeComponent();
            bSuccessful = false;
            //Upgrade Callback
            m_upgradeCallback += new UpgradeCallback(upgradeKbCallBack);
            m_strFileDir = strFileDir;
            UpdateFW();
        }

        private void DragWindow(object sender, MouseButtonEventArgs args)
        {
            //try to catch left button down event to do about dragging
            DragMove();
        }

        private void OnClick(Object sender, EventArgs e)
        {
            //Check Button
            if (sender as Button == btnFinish)
            {
                DialogResult = true;
            }
        }

        private void UpdateFW()
        {
            //button
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Finished");

            if (DeviceInfo.getInstance().bBootloaderMode)
            {
                Thread thdUpdateX = new Thread(UpdateMSFwThread);
                thdUpdateX.Start();
            }
        }

        //FW update MS device
        private void UpdateMSFwThread(object obj)
        {
            if (m_tUpdateFwProgress != null)
            {
                m_tUpdateFwProgress.Stop();
            }
            else
            {
                m_tUpdateFwProgress = new System.Timers.Timer();
            }
            m_tUpdateFwProgress.Interval = 200;
            m_tUpdateFwProgress.Elapsed += new ElapsedEventHandler(UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();

            try
            {
                using (Process proc = System.Diagnostics.Process.Start(m_strFileDir + "\\Upgrade_GladiusII_Core\\FW_Update_Tool_P507.exe", "-s"))
                {
                    proc.WaitForExit();
                    m_iReturnCode = proc.ExitCode;
                }
            }
            catch (Exception ex)
            {
                m_iReturnCode = Marshal.GetHRForException(ex);
            }
        }

        private void UpdateFwProgressTimer(object sender, ElapsedEventArgs e)
        {
            if (m_iReturnCode == -1)
            {
                if (m_nUpdateProgress < 99)
                {
                    m_upgradeCallback(m_nUpdateProgress++, 48);
                }

            }
            else
            {
                if (0 == m_iReturnCode)     // Update successful
                {
                    m_tUpdateFwProgress.Stop();
                    m_upgradeCallback(100, 1);
                }
                else        // Update failed
                {
                    m_tUpdateFwProgress.Stop();
                    m_upgradeCallback(m_nUpdateProgress, -1);
                }
            }
        }


        //Firmware upgrade call back
        private void upgradeKbCallBack(int iPercentage, int iUpgradeStatus)
        {
            if (iUpgradeStatus == 48)
            {
                //Update Status
                ThreadPool.QueueUserWorkItem((o) =>
                    this.Dispatcher.BeginInvoke(new Action(
                    () =>
                    {
                        pbPercentage.Value = iPercentage;

                    }), new object[] { }));
            }
            else if (iUpgradeStatus == 1)
            {
                Protocol.getInstance().bUpdating = false;
                bSuccessful = true;
                Thread.Sleep(1000);
                bool bStatus = Protocol.getInstance().GetHandle(0x0B05, 0x18DD, 1, 0xFF01);
                if (bStatus == false)
                {
                    OutputDebugString("[ELVAVEL GLADIUS II CORE][MainPage] Exception: No device found. Please make sure your device is connected.");
                }

                ThreadPool.QueueUserWorkItem((o) =>
                    this.Dispatcher.BeginInvoke(new Action(
                    () =>
                    {
                        pbPercentage.Value = iPercentage;
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update is completed!");
                        btnFinish.Visibility = System.Windows.Visibility.Visible;

                    }), new object[] { }));
            }
            else
            {
                //kill process ,incase ptoces is still working
                Process[] procs = Process.GetProcesses();
                foreach (Process p in procs)
                {
                    if (p.ProcessName == "FW_Update_Tool_P507" || p.ProcessName == "FW_Update_Tool_P507")
                    {
                        p.Kill();
                        break;
                    }
                }

                Protocol.getInstance().bUpdating = false;
                bSuccessful = false;
                ThreadPool.QueueUserWorkItem((o) =>
                    this.Dispatcher.BeginInvoke(new Action(
                    () =>
                    {
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update failed. Please try again by reconnecting ELVAVEL GLADIUS II CORE.") + " (" + m_iReturnCode.ToString() + ")";
                        btnFinish.Visibility = System.Windows.Visibility.Visible;
                    }), new object[] { }));

            }

        }
        private delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);
    }

}
