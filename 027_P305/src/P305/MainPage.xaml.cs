using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace P305
{
    // The page the host shows (after 036_ALROVAN's MainPage): the profile list, the Buttons, Performance and
    // Lighting tabs, the sync mask and the no-device mask; a mouse in bootloader mode is updated first.
    public partial class MainPage : UserControl
    {
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        // The profiles the mouse holds (LinkProgram watches one program per profile).
        public const int PROFILE_SIZE = 1;
        public static int LANGUAGE_CODE = 1033;

        private static MainPage m_instance;
        public static MainPage getInstance()
        {
            if (m_instance == null)
                m_instance = new MainPage();
            return m_instance;
        }

        public DeviceState deviceState = new DeviceState();
        public bool bSync = false;
        public bool m_bLink = false;
        private ToolTip[] m_tipProfileLink = new ToolTip[PROFILE_SIZE];

        public MainPage()
        {
            try
            {
                InitializeComponent();
                m_instance = this;
                CvMain.Visibility = Visibility.Hidden;

                CvFunction.Children.Add(Buttons.getInstance());
                CvFunction.Children.Add(Performance.getInstance());
                CvFunction.Children.Add(Lighting.getInstance());

                IsVisibleChanged += _IsVisibleChanged;
                CreateProfileList();
            }
            catch (Exception e)
            {
                OutputDebugString("[P305][MainPage] Exception: " + e.Message);
            }
        }

        public void CreateProfileList()
        {
            try
            {
                LvProfile.Items.Clear();
                for (int i = 0; i < PROFILE_SIZE; i++)
                {
                    ListViewItem lvItem = new ListViewItem();
                    lvItem.Style = (Style)FindResource("LvItemStyle_Profile");
                    lvItem.ApplyTemplate();

                    TextBox tbProfileName = lvItem.Template.FindName("TbProfileName", lvItem) as TextBox;
                    string strName = IniHelper.getInstance().getCommonConfig("Profile Name", (i + 1).ToString());
                    tbProfileName.Text = strName.Equals("") ? "Profile " + (i + 1) : strName;

                    Button btnLink = lvItem.Template.FindName("btnLink", lvItem) as Button;
                    btnLink.Tag = i;
                    btnLink.Click += ProfileLink_Click;
                    m_tipProfileLink[i] = lvItem.Template.FindName("tipLink", lvItem) as ToolTip;
                    m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");

                    LvProfile.Items.Add(lvItem);

                    string strProgram = IniHelper.getInstance().getCommonConfig("Link Program", (i + 1).ToString());
                    LinkProgram.getInstance().SetLinkProgram(i, Path.GetFileNameWithoutExtension(strProgram));
                }
            }
            catch (Exception e)
            {
                OutputDebugString("[P305][CreateProfileList] Exception: " + e.Message);
            }
        }

        // The host's "check firmware" setting; a mouse in bootloader mode is always updated.
        private bool CheckFW()
        {
            if (Protocol.getInstance().bUpdating || !DeviceInfo.getInstance().bBootloaderMode)
                return false;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\BRIVERIA\\ELVAVEL Armoury"))
                return key == null || !"FALSE".Equals(key.GetValue("CheckFirmware"));
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue == false)
                    return;

                CvMain.Visibility = Visibility.Hidden;
                if (DeviceInfo.getInstance().bNoDevice)
                {
                    CvDeviceMask.Visibility = Visibility.Visible;
                    return;
                }
                CvDeviceMask.Visibility = Visibility.Hidden;

                if (!bSync && Process.GetProcessesByName("P305_FWUpdateTool").Length == 0 && CheckFW())
                {
                    Update updateWindow = new Update(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                    updateWindow.ShowDialog();
                    if (!updateWindow.bSuccessful)
                        return;
                    DeviceInfo.getInstance().Query();
                }

                CvMain.Visibility = Visibility.Visible;
                if (RBtnButtons.IsChecked != true && RBtnPerformance.IsChecked != true && RBtnLighting.IsChecked != true)
                    RBtnButtons.IsChecked = true;

                LoadMultiLanguages(LANGUAGE_CODE);
                DeviceState state = Protocol.getInstance().GetDeviceInfo();
                if (state != null)
                    deviceState = state;
                LvProfile.SelectedIndex = deviceState.iCurrentProfileIndex;
            }
            catch (Exception f)
            {
                OutputDebugString("[P305][MainPage_VisibleChanged] Exception: " + f.Message);
            }
        }

        public void ChangeProfile(int index)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                LvProfile.SelectedIndex = index;
                if (index < 0)
                    return;

                Protocol.getInstance().ChangeProfile(index);
                deviceState.iCurrentProfileIndex = index;
                Lighting.getInstance().LoadEffectSettings();
                Buttons.getInstance().CreateLabelButton();
                Performance.getInstance().LoadPerformanceSettings();
            }));
        }

        private void Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (LvProfile.SelectedIndex >= 0 && LvProfile.SelectedIndex != deviceState.iCurrentProfileIndex)
                ChangeProfile(LvProfile.SelectedIndex);
        }

        private void ProfileLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int index = (int)((Button)sender).Tag;
                LinkProgram.getInstance().SetProfile(((TextBox)((ListViewItem)LvProfile.Items[index]).Template.FindName("TbProfileName", (ListViewItem)LvProfile.Items[index])).Text, index);
                LinkProgram.getInstance().ShowDialog();
            }
            catch (Exception f)
            {
                OutputDebugString("[P305][MainPage_ProfileLink_Click] Exception: " + f.Message);
            }
        }

        private void FunctionTab_Checked(object sender, RoutedEventArgs e)
        {
            Buttons.getInstance().Visibility = RBtnButtons.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            Performance.getInstance().Visibility = RBtnPerformance.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            Lighting.getInstance().Visibility = RBtnLighting.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
        }

        public void SetLanguage(int iLanguageCode)
        {
            LANGUAGE_CODE = iLanguageCode;
        }

        public void ShowSyncMask()
        {
            bSync = true;
            Dispatcher.BeginInvoke(new Action(() => CvSyncMask.Visibility = Visibility.Visible));
        }

        public void HideSyncMask()
        {
            bSync = false;
            Dispatcher.BeginInvoke(new Action(() => CvSyncMask.Visibility = Visibility.Hidden));
        }

        public void LoadMultiLanguages(int iLanguageCode)
        {
            try
            {
                SetLanguage(iLanguageCode);
                for (int i = 0; i < PROFILE_SIZE; i++)
                    m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");
                RBtnButtons.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Buttons");
                RBtnPerformance.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Performance");
                RBtnLighting.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Lighting");
                TbSyncInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "All the Armoury devices are in lighting synchronization mode. Please disable this in the SYNC section before customizing the lighting effects on each individual device.");
                TbDeviceInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Unable to detect device!");

                Buttons.getInstance().LoadMultiLanguages();
                Performance.getInstance().LoadMultiLanguages();
                Lighting.getInstance().LoadMultiLanguages();
            }
            catch (Exception e)
            {
                OutputDebugString("[P305][MainPage_LoadMultiLanguages] Exception: " + e.Message);
            }
        }
    }
}
