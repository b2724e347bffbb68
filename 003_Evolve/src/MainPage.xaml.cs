using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using EvolveLib;

namespace Evolve
{
    // The plug-in's page in the host: when shown it finds the mouse, offers a firmware update (Update_Warning, then
    // Update) where Upgrade_Evolve holds a newer one, and reads the mouse's settings through Lib; it holds the
    // Lighting page that the host's sync drives, and the sync and no-device masks. The first commit has no
    // settings pages of this mouse, so none are shown.
    public partial class MainPage : UserControl
    {
        public static int LANGUAGE_CODE = 0x0409;

        private static MainPage m_instance;

        public bool bSync = false;
        public bool bLoaded = false;     // Lib has read the mouse: its WriteData needs that first
        public byte[] byteDeviceInfo, byteButtonsInfo, bytePerformanceInfo, byteLightingInfo, byteCalibrationInfo;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public static MainPage getInstance()
        {
            if (m_instance == null)
                m_instance = new MainPage();
            return m_instance;
        }

        public MainPage()
        {
            InitializeComponent();
            m_instance = this;
            CvMain.Children.Add(Lighting.getInstance());
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
        }

        // An update is offered unless the user chose to skip it, where Upgrade_Evolve's Version.ini ([App] Version)
        // is newer than the mouse's firmware.
        private bool CheckFW()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\BRIVERIA\\CysaTo"))
            {
                if (key != null && "FALSE".Equals(key.GetValue("CheckFirmware")))
                    return false;
            }

            string strDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Upgrade_Evolve";
            if (!File.Exists(strDir + "\\Evolve Firmware Update.exe"))
                return false;
            StringBuilder sb = new StringBuilder(32);
            GetPrivateProfileString("App", "Version", "", sb, 32, strDir + "\\Version.ini");
            return string.CompareOrdinal(sb.ToString(), EvolveLibProtocol.getInstance().GetVersion()) > 0;
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (!(bool)e.NewValue)
                    return;

                LoadMultiLanguages(LANGUAGE_CODE);
                DeviceInfo.getInstance().Query();
                CvDeviceMask.Visibility = DeviceInfo.getInstance().strDevicePath == null ? Visibility.Visible : Visibility.Hidden;
                if (DeviceInfo.getInstance().strDevicePath == null)
                    return;

                if (!bSync && CheckFW())
                {
                    Update_Warning updateWarning = new Update_Warning();
                    if (updateWarning.ShowDialog() == true)
                    {
                        new Update(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)).ShowDialog();
                        DeviceInfo.getInstance().Query();
                    }
                }

                LoadDevice();
            }
            catch (Exception f)
            {
                OutputDebugString("[Evolve][MainPage_VisibleChanged] Exception: " + f.Message);
            }
        }

        // Reads the mouse's settings; the blocks hold 0xff 0xaa at [0..1] when it could not be read.
        public void LoadDevice()
        {
            Lib.LoadSettings(DeviceInfo.getInstance().strDevicePath, out byteDeviceInfo, out byteButtonsInfo, out bytePerformanceInfo,
                out byteLightingInfo, out byteCalibrationInfo);
            bLoaded = true;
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
            TbSyncInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "All the Armoury devices are in lighting synchronization mode. Please disable this in the SYNC section before customizing the lighting effects on each individual device.");
            TbDeviceInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "No device found. Please make sure your device is connected.");
        }
    }
}
