using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// The page the host shows: the profile list, the Lighting page or the Customize_Effect page, the sync mask.
    /// </summary>
    public partial class MainPage : UserControl
    {
        public static int m_iLanguageCode = 1033;
        // 1-based, as the custom-effect profile files are numbered
        public static int m_iProfileIndex = 1;

        private static MainPage m_instance = null;

        public static MainPage getInstance()
        {
            if (m_instance == null) m_instance = new MainPage();
            return m_instance;
        }

        public MainPage()
        {
            m_instance = this;
            InitializeComponent();
            for (int i = 1; i <= Define.PROFILE_SIZE; i++)
                LvProfile.Items.Add(new ListViewItem());
            LvProfile.SelectedIndex = 0;
            CvFunction.Children.Add(Lighting.getInstance());
            CvFunction.Children.Add(Customize_Effect.getInstance());
            Customize_Effect.getInstance().Visibility = Visibility.Hidden;
            LoadMultiLanguages(m_iLanguageCode);
        }

        public void LoadMultiLanguages(int iLanguageCode)
        {
            m_iLanguageCode = iLanguageCode;
            for (int i = 0; i < LvProfile.Items.Count; i++)
                ((ListViewItem)LvProfile.Items[i]).Content = MultiLang.getInstance().getLanguageString(m_iLanguageCode, "Profile") + " " + (i + 1);
            TbSync.Text = MultiLang.getInstance().getLanguageString(m_iLanguageCode, "SYNC");
            Lighting.getInstance().LoadMultiLanguages();
            Customize_Effect.getInstance().LoadMultiLanguages();
        }

        public void ShowSyncMask()
        {
            Dispatcher.Invoke(new Action(() => SyncMask.Visibility = Visibility.Visible));
        }

        public void HideSyncMask()
        {
            Dispatcher.Invoke(new Action(() => SyncMask.Visibility = Visibility.Collapsed));
        }

        // Lighting's "Custom Effect" entry: the custom-effect page with this profile's effect list
        public void StartCustomEffect()
        {
            Lighting.getInstance().Visibility = Visibility.Hidden;
            Customize_Effect.getInstance().Visibility = Visibility.Visible;
            Customize_Effect.getInstance().LoadProfile();
        }

        public void StopCustomEffect()
        {
            Customize_Effect.getInstance().Visibility = Visibility.Hidden;
            Lighting.getInstance().Visibility = Visibility.Visible;
        }

        // [Speed] <effect name>=slow,medium,fast in Config_<model>\config.ini replaces that row of Define.SPEED.
        public void LoadSpeedFromIni()
        {
            string strConfig = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Config_" + Define.ModelName, "config.ini");
            for (int i = 0; i < Define.SPEED.GetLength(0); i++)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder(64);
                GetPrivateProfileString("Speed", Define.EFFECTS[i], "", sb, 64, strConfig);
                string[] values = sb.ToString().Split(',');
                if (values.Length != Define.SPEED.GetLength(1))
                    continue;
                for (int j = 0; j < values.Length; j++)
                    Define.SPEED[i, j] = Convert.ToInt32(values[j].Trim());
            }
        }

        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        private void LvProfile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_iProfileIndex = LvProfile.SelectedIndex + 1;
            if (Customize_Effect.getInstance().IsVisible)
                Customize_Effect.getInstance().LoadProfile();
            else if (Lighting.getInstance().IsVisible)
                Lighting.getInstance().LoadEffectSettings();
        }

        // Shown by the host: a pad found in its bootloader is offered the firmware update (Update_Warning, Update).
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue || Protocol.getInstance().bUpdating || !DeviceInfo.getInstance().bBootloaderMode)
                return;
            using (RegistryKey regkey = Registry.CurrentUser.OpenSubKey("Software\\BRIVERIA\\CysaTo"))
            {
                if (regkey != null && "FALSE".Equals(regkey.GetValue("CheckFirmware")))
                    return;
            }
            if (new Update_Warning().ShowDialog() == true)
                new Update(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)).ShowDialog();
        }
    }
}
