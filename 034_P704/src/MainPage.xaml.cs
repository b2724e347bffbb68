using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace P704
{
    // The plug-in's page, shown by the host in its sub-frame: the three profiles and the Lighting page. Shown, it checks
    // the firmware (Update_Warning, the mouse into its bootloader, Update), then selects the mouse's current profile; a
    // profile chosen goes to the mouse and Lighting reads its effects again. A wireless mouse that sleeps is masked, and
    // the host's sync mode puts the sync mask over the page.
    public partial class MainPage : UserControl
    {
        private static MainPage m_instance;
        public static int LANGUAGE_CODE = 0;
        public bool bSync = false;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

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
            CvFunction.Children.Add(Lighting.getInstance());
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
        }

        // In the bootloader the mouse is updated at once; else when the firmware beside the plug-in is newer, unless the
        // user chose to skip the check (Update_Warning writes that choice).
        private bool CheckFW()
        {
            if (Protocol.getInstance().bUpdating)
                return false;
            if (DeviceInfo.getInstance().bBootloaderMode || DeviceInfo.getInstance().bWirelessBootloaderMode)
                return true;

            using (RegistryKey reg = Registry.CurrentUser.CreateSubKey("Software\\BRIVERIA\\ELVAVEL Armoury"))
                if (reg.GetValue("CheckFirmware") != null && reg.GetValue("CheckFirmware").ToString() == "FALSE")
                    return false;
            return Protocol.getInstance().CheckLocalFwVersion();
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue == false)
                    return;

                bool bAsleep = DeviceInfo.getInstance().bWirelessMode && !DeviceInfo.getInstance().bMouseIsAlive;
                CvDeviceMask.Visibility = bAsleep ? Visibility.Visible : Visibility.Hidden;
                if (bAsleep || DeviceInfo.getInstance().bNoDevice)
                    return;

                if (!bSync && CheckFW())
                {
                    if (!DeviceInfo.getInstance().bBootloaderMode && !DeviceInfo.getInstance().bWirelessBootloaderMode)
                    {
                        if (new Update_Warning().ShowDialog() != true)
                            return;
                        if (!Protocol.getInstance().EnableBootloaderMode())
                        {
                            new Warning(MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Firmware update failed. Please try again by reconnecting ELVAVEL Chakram.")).ShowDialog();
                            return;
                        }
                        DeviceInfo.getInstance().bBootloaderMode = true;
                    }

                    Protocol.getInstance().bUpdating = true;
                    Update updateWindow = new Update(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                    updateWindow.ShowDialog();
                    DeviceInfo.getInstance().bBootloaderMode = false;
                    DeviceInfo.getInstance().bWirelessBootloaderMode = false;
                    if (!updateWindow.bSuccessful)
                        return;
                }

                LoadMultiLanguages(LANGUAGE_CODE);
                DeviceState state = Protocol.getInstance().GetDeviceInfo();
                if (state != null)
                    LvProfile.SelectedIndex = state.iCurrentProfileIndex;
            }
            catch (Exception f)
            {
                OutputDebugString("[P704][MainPage_VisibleChanged] Exception: " + f.Message);
            }
        }

        private void Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (LvProfile.SelectedIndex < 0)
                    return;
                Protocol.getInstance().ChangeProfile(LvProfile.SelectedIndex);
                IniHelper.getInstance().ChangeConfigIndex(LvProfile.SelectedIndex);
                Lighting.getInstance().LoadEffectSettings();
            }
            catch (Exception f)
            {
                OutputDebugString("[P704][MainPage_Profile_SelectionChanged] Exception: " + f.Message);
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
            TbSyncInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "All the Armoury devices are in lighting synchronization mode. Please disable this in the SYNC section before customizing the lighting effects on each individual device.");
            TbDeviceInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Unable to detect device! Ensure that your device is turned on and set to RF mode.");
            Lighting.getInstance().LoadMultiLanguages();
        }
    }
}
