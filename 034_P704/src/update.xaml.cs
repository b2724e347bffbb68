using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Timers;
using System.Windows.Interop;

namespace P704
{
    /// <summary> 
    /// Interaction logic for update.xaml  
    /// </summary> 

    public partial class Update : Window
    {
        #region Private declarations...
        private int m_iReturnCode = -1;
        private int m_nUpdateProgress = -1;
        private System.Timers.Timer m_tUpdateFwProgress;
        private string m_strFileDir = string.Empty;
        private delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);
        private Update.UpgradeCallback m_upgradeCallback;
        #endregion
        
        public bool bSuccessful;

        #region Constructor...
        public Update(string strFileDir)
        {
            InitializeComponent();
            bSuccessful = false;

            m_upgradeCallback += new Update.UpgradeCallback(upgradeKbCallBack);

            m_strFileDir = strFileDir;

            UpdateFW();
        }
        #endregion

        #region DragWindow in order to move form...
        /// <summary> 
        /// DragWindow in order to move form... 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="args"></param> 
        private void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }
        #endregion

        #region OnClick...
        /// <summary> 
        /// OnClick 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="e"></param> 
        private void OnClick(Object sender, System.EventArgs e)
        {
            if ((Button)sender == this.btnFinish)
            {
                this.DialogResult = true;
            }
        }
        #endregion

        private void UpdateFW()
        {
            lblTitle.Content = (object)MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            btnFinish.Content = (object)MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Finished");

            if (DeviceInfo.getInstance().bWirelessBootloaderMode)
            {
                System.Threading.Thread UpdateDGFw = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(UpdateDGFwThread));
                UpdateDGFw.Start();
            }
            else if(DeviceInfo.getInstance().bBootloaderMode)
            {
                System.Threading.Thread UpdateMSFw = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(UpdateMSFwThread));
                UpdateMSFw.Start();
            }
        }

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
            m_tUpdateFwProgress.Interval = 500;
            m_tUpdateFwProgress.Elapsed += new System.Timers.ElapsedEventHandler(UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();

            try
            {
                using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(m_strFileDir + "\\Upgrade\\Mouse\\FW_Update_Tool_P704_Mouse.exe", "-s"))
                {
                    p.WaitForExit();
                    m_iReturnCode = p.ExitCode;
                }
            }
            catch (Exception ex)
            {
                m_iReturnCode = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
            }
        }

        private void UpdateDGFwThread(object obj)
        {
            if (m_tUpdateFwProgress != null)
            {
                m_tUpdateFwProgress.Stop();
            }
            else
            {
                m_tUpdateFwProgress = new System.Timers.Timer();                
            }
            m_tUpdateFwProgress.Interval = 400;
            m_tUpdateFwProgress.Elapsed += new System.Timers.ElapsedEventHandler(UpdateFwProgressTimer);
            m_tUpdateFwProgress.Start();

            try
            {
                using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(m_strFileDir + "\\Upgrade\\Mouse\\FW_Update_Tool_P704_Dongle.exe", "-s"))
                {
                    p.WaitForExit();
                    m_iReturnCode = p.ExitCode;
                }
            }
            catch (Exception ex)
            {
                m_iReturnCode = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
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
                if (m_iReturnCode == 0)
                {
                    m_tUpdateFwProgress.Stop();
                    m_upgradeCallback(100, 1);
                }
                else
                {
                    m_tUpdateFwProgress.Stop();
                    m_upgradeCallback(m_nUpdateProgress, -1);
                }
            }
        }

        private void upgradeKbCallBack(int iPercentage, int iUpgradeStatus)
        {
            if (iUpgradeStatus == 48)
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        pbPercentage.Value = iPercentage;
                    }));
                });
            }
            else
            {
                if (iUpgradeStatus == 1) //success.
                {
                    Protocol.getInstance().bUpdating = false;

                    bSuccessful = true;

                    Thread.Sleep(5000);

                    bool bDeviceFound = Protocol.getInstance().GetHandle(2821, 6371, 1, 0xFF01);
                    if (!bDeviceFound)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            System.Threading.Thread.Sleep(1000);
                            if (!bDeviceFound)
                            {
                                bDeviceFound = Protocol.getInstance().GetHandle(2821, 6371, 1, 0xFF01);
                            }
                        }

                        if (!bDeviceFound)
                        {
                            MessageBox.Show(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "No device found. Please make sure your device is connected."));
                        }
                    }

                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            pbPercentage.Value = iPercentage;
                            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update is completed!");
                            btnFinish.Visibility = System.Windows.Visibility.Visible;
                        }));
                    });
                }
                else
                {
                    //kill the update process.
                    Process[] arrayProcess = Process.GetProcesses();
                    for (int i = 0; i < arrayProcess.Length; i++)
                    {
                        if (arrayProcess[i].ProcessName == "FW_Update_Tool_P704_Dongle" || arrayProcess[i].ProcessName == "FW_Update_Tool_P704_Mouse")
                        {
                            arrayProcess[i].Kill();
                            break;
                        }
                    }

                    Protocol.getInstance().bUpdating = false;

                    bSuccessful = false;
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update failed. Please try again by reconnecting ELVAVEL Chakram.") + " (" + m_iReturnCode.ToString() + ")";
                            btnFinish.Visibility = System.Windows.Visibility.Visible;
                        }));
                    });
                }
            }
        }
    }
}
