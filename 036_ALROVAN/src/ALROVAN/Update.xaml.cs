using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Input;
using System.Threading;
using System.Runtime.InteropServices;
using ALROVAN;

using Window = System.Windows.Window;

namespace ALROVAN
{
    public partial class Update : Window
    {
        private delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);
        private UpgradeCallback m_upgradeCallback;

        private System.Timers.Timer m_tUpdateFwProgress = null;
        private int m_iReturnCode = -1;
        private int m_nUpdateProgress = -1;

        public bool bSuccessful = false;
        private string m_strFileDir = String.Empty;

        public Update(string strFileDir)
        {
            InitializeComponent();
            this.bSuccessful = false;
            m_upgradeCallback += new UpgradeCallback(upgradeKbCallBack);

            m_strFileDir = strFileDir;
            UpdateFW();
        }
        // ===========UI Action=============
        private void DragWindow(object sender, MouseButtonEventArgs args)
        {
            this.DragMove();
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
			this.lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool");
			this.tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
			this.btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Finished");

			if (DeviceInfo.getInstance().bWirelessBootloaderMode)
			{
				Thread thread = new Thread(new ParameterizedThreadStart(UpdateDGFwThread));
				thread.Start();
			}
            else if (DeviceInfo.getInstance().bBootloaderMode)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(UpdateMSFwThread));
                thread.Start();
            }
        }

        private void UpdateMSFwThread(Object obj)
        {
            if (m_tUpdateFwProgress != null)
                m_tUpdateFwProgress.Stop();
            else
                m_tUpdateFwProgress = new System.Timers.Timer();

            m_tUpdateFwProgress.Interval = 500;
            m_tUpdateFwProgress.Elapsed += new System.Timers.ElapsedEventHandler(this.UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();

            try
            {
                using (Process p = Process.Start(m_strFileDir + "\\Upgrade_Pugio_II\\Mouse\\FW_Update_Tool_P705.exe", "-s"))
                {
                    p.WaitForExit();
                    m_iReturnCode = p.ExitCode;
                }
            }
            catch (Exception ex)
            {
                m_iReturnCode = Marshal.GetHRForException(ex);
            }
        }

		private void UpdateDGFwThread(Object obj)
		{
			if (m_tUpdateFwProgress != null)
				m_tUpdateFwProgress.Stop();
			else
				m_tUpdateFwProgress = new System.Timers.Timer();

			m_tUpdateFwProgress.Interval = 400;
			m_tUpdateFwProgress.Elapsed += new System.Timers.ElapsedEventHandler(this.UpdateFwProgressTimer);
			m_tUpdateFwProgress.Start();

			try
			{
				using (Process p = Process.Start(m_strFileDir + "\\Upgrade_Pugio_II\\Mouse\\FW_Update_Tool_P705_Dongle.exe", "-s"))
				{
					p.WaitForExit();
					m_iReturnCode = p.ExitCode;
				}
			}
			catch (Exception ex)
			{
				m_iReturnCode = Marshal.GetHRForException(ex);
			}
		}

        private void UpdateFwProgressTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (m_iReturnCode == -1)
            {
                if (m_nUpdateProgress < 99)
                    m_upgradeCallback(m_nUpdateProgress++, (int)UP_CODE.HID_DESIRED_REPORT);
            }
            else if (m_iReturnCode == (int)UPDATE_RETURN_CODE.QC_OK)
            {
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(100, (int)UP_CODE.UpgradeComplete);
            }
            else
            {
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(m_nUpdateProgress, -1);
            }
        }

        private void upgradeKbCallBack(int iPercentage, int iUpgradeStatus)
        {
            if (iUpgradeStatus == (int)UP_CODE.HID_DESIRED_REPORT)
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        pbPercentage.Value = (double)iPercentage;
                    }));
                });
            }
            else if (iUpgradeStatus == (int)UP_CODE.UpgradeComplete)
            {
                Protocol.getInstance().bUpdating = false;
                this.bSuccessful = true;

                // Wait for MCU to reconnect...
                Thread.Sleep(3000);
                bool first_scan = Protocol.getInstance().GetHandle(Convert.ToInt32("0B05", 16), Convert.ToInt32("1906", 16), 1, Convert.ToInt32("FF01", 16));
                if (first_scan == false)
                {
                    MessageBox.Show(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "No device found. Please make sure your device is connected."));
                }

                ThreadPool.QueueUserWorkItem(o =>
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        pbPercentage.Value = (double)iPercentage;
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update is completed!");
                        btnFinish.Visibility = Visibility.Visible;
                    }));
                });
            }
            else
            {
                Process[] processes = System.Diagnostics.Process.GetProcesses();
                foreach (Process p in processes)
                {
                    if ((p.ProcessName == "FW_Update_Tool_P705") || (p.ProcessName == "FW_Update_Tool_P705_Dongle"))
                    {
                        p.Kill();
                        break;
                    }
                }

                Protocol.getInstance().bUpdating = false;
                this.bSuccessful = false;

                ThreadPool.QueueUserWorkItem(o =>
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update failed. Please try again by reconnecting ELVAVEL PUGIO II.")+" (" + m_iReturnCode+")";
                        btnFinish.Visibility = Visibility.Visible;
                    }));
                });
            }
        }
    }
}
