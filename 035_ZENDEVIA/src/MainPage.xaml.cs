using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ZENDEVIA
{
    // The plug-in page the host shows (036_ALROVAN's MainPage: language, sync mask and the firmware check that opens
    // Update_Warning and Update when the page becomes visible). No settings pages of this mouse are in the tree.
    public partial class MainPage : UserControl
    {
        private static MainPage m_instance;

        public static MainPage getInstance()
        {
            if (m_instance == null)
                m_instance = new MainPage();

            return m_instance;
        }

        public static int LANGUAGE_CODE = 0;
        public bool bSync = false;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        public MainPage()
        {
            InitializeComponent();
            m_instance = this;
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
        }

        private bool CheckFW()
        {
            if (Protocol.getInstance().bUpdating)
                return false;

            if (DeviceInfo.getInstance().bBootloaderMode)
                return true;

            using (RegistryKey MyReg = Registry.CurrentUser.CreateSubKey("Software\\BRIVERIA\\CysaTo"))
                if (MyReg.GetValue("CheckFirmware") != null && MyReg.GetValue("CheckFirmware").ToString() == "FALSE")
                    return false;

            return Protocol.getInstance().CheckLocalFwVersion();
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue == false || DeviceInfo.getInstance().bNoDevice)
                    return;

                if (!bSync && CheckFW())
                {
                    if (!DeviceInfo.getInstance().bBootloaderMode)
                    {
                        Update_Warning updateWarning = new Update_Warning();
                        if (updateWarning.ShowDialog() != true)
                            return;

                        if (!Protocol.getInstance().EnableBootloaderMode())
                        {
                            new Warning(MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Firmware update failed. Please try again by reconnecting ELVAVEL GLADIUS II CORE.")).ShowDialog();
                            return;
                        }
                        DeviceInfo.getInstance().bBootloaderMode = true;
                    }

                    Protocol.getInstance().bUpdating = true;
                    Update updateWindow = new Update(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                    updateWindow.ShowDialog();
                    DeviceInfo.getInstance().bBootloaderMode = false;
                }

                LoadMultiLanguages(LANGUAGE_CODE);
            }
            catch (Exception f)
            {
                OutputDebugString("[ELVAVEL GLADIUS II CORE][MainPage_VisibleChanged] Exception: " + f.Message);
            }
        }

        public void SetLanguage(int iLanguageCode)
        {
            LANGUAGE_CODE = iLanguageCode;
        }

        public void ShowSyncMask()
        {
            bSync = true;
            CvSyncMask.Visibility = Visibility.Visible;
        }

        public void HideSyncMask()
        {
            bSync = false;
            CvSyncMask.Visibility = Visibility.Hidden;
        }

        public void LoadMultiLanguages(int iLanguageCode)
        {
            SetLanguage(iLanguageCode);
            TbSyncInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Sync mode is on.");
            TbVersion.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Mouse Firmware Version") + " " + Protocol.getInstance().GetVersion();
        }
    }
}
