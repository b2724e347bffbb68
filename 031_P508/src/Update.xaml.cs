using System;
using System.Windows;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Timers;
using System.Threading;
using System.Diagnostics;

namespace P508
{
    public partial class Update : Window
    {
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        private delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);
        private UpgradeCallback m_upgradeCallback;
        private System.Timers.Timer m_tUpdateFwProgress = null;
        private int m_iReturnCode = 0;
        private int m_nUpdateProgress = 0;

        public bool bSuccessful = false;
        private string m_strFileDir = string.Empty;
        private bool m_bUpdateDongle = true;

        public Update(string strFileDir, bool bDongle)
        {
            InitializeComponent();

            bSuccessful = false;
            m_upgradeCallback = this.upgradeKbCallBack;
            m_strFileDir = strFileDir;
            m_bUpdateDongle = bDongle;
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
                if (sender == btnFinish)
                    DialogResult = true;
            }
            catch (Exception) { }
        }

        private void UpdateFW()
        {
            m_iReturnCode = -99;

            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Finished");            
            if (m_bUpdateDongle)
            {
                lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool") + " (DG)";
                Thread newUpgrade = new Thread(UpdateDGFwThread);
                newUpgrade.Start();
            }
            else
            {
                lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool") + " (MS)";
                bool bBootLoader = DeviceInfo.getInstance().bBootloaderMode;
                if (bBootLoader)
                {
                    Thread newUpgrade = new Thread(UpdateMSFwThread);
                    newUpgrade.Start();
                }
            }
        }

        private void UpdateMSFwThread( Object obj )
        {
            if (m_tUpdateFwProgress != null)
                m_tUpdateFwProgress.Stop();
            else
                m_tUpdateFwProgress = new System.Timers.Timer();

            m_tUpdateFwProgress.Interval = 1000;
            m_tUpdateFwProgress.Elapsed += new ElapsedEventHandler(UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();

            try
            {
                Process p = Process.Start(m_strFileDir + "\\Upgrade_P508\\mouse\\P508_MOU_FWUpdateTool.exe", "-s");
                if (p != null)
                {
                    p.WaitForExit();
                    m_iReturnCode = p.ExitCode;
                    p.Dispose();
                }
                else
                {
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

        private void UpdateDGFwThread(Object obj)
        {
            if (m_tUpdateFwProgress != null)
                m_tUpdateFwProgress.Stop();
            else
                m_tUpdateFwProgress = new System.Timers.Timer();

            m_tUpdateFwProgress.Interval = 1000;
            m_tUpdateFwProgress.Elapsed += new ElapsedEventHandler(UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();

            try
            {
                Process p = Process.Start(m_strFileDir + "\\Upgrade_P508\\dongle\\P508_DG_FWUpdateTool.exe", "-s");

                if (p != null)
                {
                    p.WaitForExit();
                    m_iReturnCode = p.ExitCode;
                    p.Dispose();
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
            if (m_iReturnCode == -99)
            {
                if (m_nUpdateProgress < 99)
                {
                    m_nUpdateProgress += 5;
                    m_upgradeCallback(m_nUpdateProgress, 48);
                }
            }
            else if (m_iReturnCode == 1)
            {
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(100, 1);
            }
            else
            {
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(100, -1);
            }
        }

        private void upgradeKbCallBack(int iPercentage, int iUpgradeStatus)
        {
            if (iUpgradeStatus == 48)
            {
                ThreadPool.QueueUserWorkItem(o => {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        pbPercentage.Value = iPercentage;
                    }));
                });
            }
            else if (iUpgradeStatus == 1)
            {
                Protocol.getInstance().bUpdating = false;
                bSuccessful = true;
                if (m_bUpdateDongle)
                {
                    Thread.Sleep(5000);
                    bool bIsDongleFound = Protocol.getInstance().GetHandle(DeviceInfo.VID, DeviceInfo.PID, DeviceInfo.USAGE, DeviceInfo.USAGE_PAGE);
                    if (!bIsDongleFound) {
                        MessageBox.Show(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "No device found. Please make sure your device is connected."));
                    }
                }

                ThreadPool.QueueUserWorkItem(o => {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        pbPercentage.Value = iPercentage;
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update is completed!");
                        btnFinish.Visibility = System.Windows.Visibility.Visible;
                    }));
                });               
            }
            else
            {
                Process[] myProcess = Process.GetProcesses();
                foreach (Process pi in myProcess)
                {
                    if (pi.ProcessName == "P508_MOU_FWUpdateTool" ||
                        pi.ProcessName == "P508_DG_FWUpdateTool")
                    {
                        pi.Kill();
                        break;
                    }
                }

                Protocol.getInstance().bUpdating = false;
                bSuccessful = false;

                ThreadPool.QueueUserWorkItem(o => {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update failed. Please try again.") + " (" + m_iReturnCode.ToString() + ")";
                        btnFinish.Visibility = System.Windows.Visibility.Visible;
                    }));
                });
            }
        }
    }
}
