/*
 * The plug-in's page in the host: the 6 profiles and the Buttons, Lighting, Calibration and Power tabs.
 * Selecting a profile makes it the mouse's current one, reads its settings into profile_info and loads the
 * tabs from them; the tabs' Save writes to the mouse and back into profile_info.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using SPATHALib;

namespace Spatha
{
    public class ProfileInfo
    {
        public byte[] byteButtonsInfo1 = new byte[64];
        public byte[] byteButtonsInfo2 = new byte[64];
        public byte[] byteLightingInfo_Logo = new byte[64];
        public byte[] byteLightingInfo_ScrollWheel = new byte[64];
        public byte[] byteLightingInfo_SideButton = new byte[64];
        public byte[] byteCalibrationInfo = new byte[64];
        public byte[] bytePowerInfo = new byte[64];
    }

    public partial class MainPage : UserControl
    {
        public const int PROFILE_SIZE = 6;
        public static int LANGUAGE_CODE = 0x0409;

        private static MainPage m_instance;

        public int profile = 0;
        public ProfileInfo[] profile_info = new ProfileInfo[PROFILE_SIZE];
        public TextBox[] m_tbProfileName = new TextBox[PROFILE_SIZE];
        private Button[] m_btnProfileLink = new Button[PROFILE_SIZE];
        private ToolTip[] m_tipProfileLink = new ToolTip[PROFILE_SIZE];
        public bool m_bLink = false;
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
            m_instance = this;
            for (int i = 0; i < PROFILE_SIZE; i++)
                profile_info[i] = new ProfileInfo();
            try
            {
                InitializeComponent();
                CvMain.Visibility = Visibility.Hidden;

                CvFunction.Children.Add(Buttons.getInstance());
                CvFunction.Children.Add(Lighting.getInstance());
                CvFunction.Children.Add(Calibration.getInstance());
                CvFunction.Children.Add(Power.getInstance());
                CvMain.Children.Add(Animation.getInstance());

                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                CreateProfileList();
            }
            catch (Exception e)
            {
                OutputDebugString("[Spatha][MainPage] Exception: " + e.Message);
            }
        }

        public void CreateProfileList()
        {
            try
            {
                int iSelected = LvProfile.SelectedIndex;
                LvProfile.Items.Clear();

                for (int i = 0; i < PROFILE_SIZE; i++)
                {
                    ListViewItem lvItem = new ListViewItem();
                    lvItem.Style = (Style)FindResource("LvItemStyle_Profile");
                    lvItem.ApplyTemplate();

                    m_tbProfileName[i] = lvItem.Template.FindName("TbProfileName", lvItem) as TextBox;
                    m_tbProfileName[i].Text = IniHelper.getInstance().getCommonConfig("Profile Name", (i + 1).ToString());
                    m_tbProfileName[i].MouseDoubleClick += new MouseButtonEventHandler(ProfileName_MouseDoubleClick);
                    m_tbProfileName[i].TextChanged += new TextChangedEventHandler(ProfileName_TextChanged);

                    m_btnProfileLink[i] = lvItem.Template.FindName("btnLink", lvItem) as Button;
                    m_btnProfileLink[i].Click += new RoutedEventHandler(ProfileLink_Click);
                    m_tipProfileLink[i] = lvItem.Template.FindName("tipLink", lvItem) as ToolTip;
                    m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");

                    LvProfile.Items.Add(lvItem);

                    string strLink = IniHelper.getInstance().getCommonConfig("Link Program", (i + 1).ToString());
                    LinkProgram.getInstance().SetLinkProgram(i, Path.GetFileNameWithoutExtension(strLink));
                }

                m_bLink = false;
                if (iSelected >= 0)
                    LvProfile.SelectedIndex = iSelected;
            }
            catch (Exception e)
            {
                OutputDebugString("[Spatha][CreateProfileList] Exception: " + e.Message);
            }
        }

        private bool CheckFW()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\BRIVERIA\\CysaTo"))
                if (key != null && "FALSE".Equals(key.GetValue("CheckFirmware")))
                    return false;

            // An update is offered where GetFwInfo marks the device's firmware with AVAILABLE 2 and Update's tool is there.
            ElteVex.FwInfo fwInfo = new UniversalInterface().GetFwInfo();
            string strTool = DeviceInfo.getInstance().iWireMode == 0 ? "SPATHA Mouse Firmware Update.exe" : "SPATHAReceiverFirmwareUpdate.exe";
            return fwInfo.AVAILABLE[fwInfo.AVAILABLE.Length - 1] == 2
                && File.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), strTool));
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (!(bool)e.NewValue)
                    return;

                CvMain.Visibility = Visibility.Hidden;
                DeviceInfo.getInstance().Query();
                if (DeviceInfo.getInstance().strDevicePath == null)
                {
                    CvDeviceMask.Visibility = Visibility.Visible;
                    return;
                }
                CvDeviceMask.Visibility = Visibility.Hidden;

                if (!bSync && !DeviceInfo.getInstance().update && CheckFW())
                {
                    Update_Warning updateWarning = new Update_Warning();
                    if (updateWarning.ShowDialog() == true)
                    {
                        Update updateWindow = new Update(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                        updateWindow.ShowDialog();
                        if (!updateWindow.bSuccessful)
                            return;
                    }
                }

                CvMain.Visibility = Visibility.Visible;
                if (RBtnButtons.IsChecked != true && RBtnLighting.IsChecked != true && RBtnCalibration.IsChecked != true && RBtnPower.IsChecked != true)
                    RBtnButtons.IsChecked = true;
                LoadMultiLanguages(LANGUAGE_CODE);

                if (LvProfile.SelectedIndex == -1)
                    LvProfile.SelectedIndex = 0;
                else
                    LoadProfile(LvProfile.SelectedIndex);
            }
            catch (Exception f)
            {
                OutputDebugString("[Spatha][MainPage_VisibleChanged] Exception: " + f.Message);
            }
        }

        // Makes the profile the mouse's current one and loads its settings into profile_info and the tabs.
        public void LoadProfile(int index)
        {
            profile = index;
            IniHelper.getInstance().ChangeConfigIndex(index);

            string strDevicePath = DeviceInfo.getInstance().strDevicePath;
            byte[] byteOut = new byte[64];
            byteOut[0] = 0x71;
            byteOut[3] = (byte)index;
            Lib.WriteData(strDevicePath, byteOut, new Lib.ReadData(ReadData));

            ProfileInfo info = profile_info[index];
            Lib.LoadSettings(strDevicePath, out info.byteButtonsInfo1, out info.byteButtonsInfo2, out info.byteLightingInfo_Logo,
                out info.byteLightingInfo_ScrollWheel, out info.byteLightingInfo_SideButton, out info.byteCalibrationInfo, out info.bytePowerInfo);

            Buttons.getInstance().LoadButtonSetting(info.byteButtonsInfo1, info.byteButtonsInfo2);
            Lighting.getInstance().LoadEffectSettings(info.byteLightingInfo_Logo, info.byteLightingInfo_ScrollWheel, info.byteLightingInfo_SideButton);
            Calibration.getInstance().LoadCalibrationData(info.byteCalibrationInfo);
            Power.getInstance().LoadPowerSetting(info.bytePowerInfo[4], info.bytePowerInfo[5]);
        }

        public void ReadData(string strDevicePath, byte[] byteIn)
        {
        }

        private void Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (LvProfile.SelectedIndex < 0 || !IsVisible)
                    return;
                Animation.getInstance().ShowAnimation("");
                LoadProfile(LvProfile.SelectedIndex);
                Animation.getInstance().HideAnimation();
            }
            catch (Exception f)
            {
                OutputDebugString("[Spatha][MainPage_Profile_SelectionChanged] Exception: " + f.Message);
            }
        }

        private void ProfileName_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox tbName = (TextBox)sender;
            tbName.IsReadOnly = false;
            tbName.Focusable = true;
            tbName.SelectAll();
        }

        private void ProfileName_TextChanged(object sender, TextChangedEventArgs e)
        {
            int index = Array.IndexOf(m_tbProfileName, sender);
            if (index >= 0)
                IniHelper.getInstance().setCommonConfig("Profile Name", (index + 1).ToString(), m_tbProfileName[index].Text);
        }

        private void ProfileLink_Click(object sender, RoutedEventArgs e)
        {
            int index = Array.IndexOf(m_btnProfileLink, sender);
            LinkProgram.getInstance().SetProfile(m_tbProfileName[index].Text, index);
            LinkProgram.getInstance().ShowDialog();
        }

        private void FunctionTab_Checked(object sender, RoutedEventArgs e)
        {
            Buttons.getInstance().Visibility = RBtnButtons.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            Lighting.getInstance().Visibility = RBtnLighting.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            Calibration.getInstance().Visibility = RBtnCalibration.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            Power.getInstance().Visibility = RBtnPower.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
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
            try
            {
                RBtnButtons.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Buttons");
                RBtnLighting.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Lighting");
                RBtnCalibration.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Calibration");
                RBtnPower.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "POWER");
                TbSyncInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "All the Armoury devices are in lighting synchronization mode. Please disable this in the SYNC section before customizing the lighting effects on each individual device.");
                TbDeviceInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "No device found. Please make sure your device is connected.");
                for (int i = 0; i < PROFILE_SIZE; i++)
                    m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");

                Buttons.getInstance().LoadMultiLanguages();
                Lighting.getInstance().LoadMultiLanguages();
                Calibration.getInstance().LoadMultiLanguages();
                Power.getInstance().LoadMultiLanguages();
            }
            catch (Exception e)
            {
                OutputDebugString("[Spatha][MainPage_LoadMultiLanguages] Exception: " + e.Message);
            }
        }
    }
}
