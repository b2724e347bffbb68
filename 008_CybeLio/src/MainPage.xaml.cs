using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace CybeLio
{
    /// <summary>
    /// The page the host shows, written from its callers: the profile the pages read and write
    /// (iProfileIndex, one profile: nothing in the plug-in switches it), the host's language, the sync mask, the Lighting
    /// page with the custom-effect editor in its place while it is open, the key-assignment page, the firmware update,
    /// the message window the agent answers to (Register), and the agent (CybeLioAgent.exe beside the plug-in), started
    /// when its window is not there.
    /// </summary>
    public partial class MainPage : UserControl
    {
        public int iProfileIndex = 1;
        public int m_iLanguageCode = 0x409;

        private Register m_register = new Register();
        private static MainPage m_instance = null;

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
            m_instance = this;
            InitializeComponent();

            // First run: the profile ini (Config_BribetorKB\profile1.ini) and the key map (profile<n>.xml) start as defaults.
            string strDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Directory.CreateDirectory(strDir + @"\Config_BribetorKB");
            if (!File.Exists(strDir + @"\Config_BribetorKB\profile1.ini"))
                IniHelper.getInstance().CreateDefaultIni();
            IniHelper.getInstance().setProfileIndex(iProfileIndex);
            string strXml = strDir + @"\Config_BribetorKB\profile" + iProfileIndex + ".xml";
            if (!File.Exists(strXml))
                XmlHelper.getInstance().CreateDefaultProfile(iProfileIndex);

            if (SendDataToAgent.FindWindow(SendDataToAgent.CYBELIO_AGENT_CLASS, SendDataToAgent.CYBELIO_AGENT_NAME) == IntPtr.Zero)
                Process.Start(strDir + "\\CybeLioAgent.exe");
            m_register.RegistFormMessage();

            gridLighting.Children.Add(Lighting.getInstance());
            gridLighting.Children.Add(Customize_Effect.getInstance());
            ShowCustomEffect(false);
            gridCustomize.Children.Add(Customize.getInstance());
            // Interface finds a macro's keys by this keyboard's layout (Customize.ConvertVirtualKeyCode).
            Interface.ConvertVirtualKeyCode = Customize.getInstance().ConvertVirtualKeyCode;
            Lighting.getInstance().Choice(0);
        }

        // The custom-effect editor in the Lighting page's place, or back.
        public void ShowCustomEffect(bool bShow)
        {
            Customize_Effect.getInstance().Visibility = bShow ? Visibility.Visible : Visibility.Hidden;
            Lighting.getInstance().Visibility = bShow ? Visibility.Hidden : Visibility.Visible;
        }

        public void ShowSyncMask()
        {
            SyncMask.Visibility = Visibility.Visible;
        }

        public void HideSyncMask()
        {
            SyncMask.Visibility = Visibility.Hidden;
        }

        public void LoadMultiLanguages(int iLanguageCode)
        {
            m_iLanguageCode = iLanguageCode;
            MultiLang lang = MultiLang.getInstance();
            tabLighting.Header = lang.getLanguageString(iLanguageCode, "Lighting");
            tabCustomize.Header = lang.getLanguageString(iLanguageCode, "Key Assignment");
            btnUpgrade.Content = lang.getLanguageString(iLanguageCode, "Firmware Update");
            tbSync.Text = lang.getLanguageString(iLanguageCode, "Sync");
        }

        // The firmware update: the updater that setLayout.ini beside the plug-in names ([EXE] NAME, as 045 reads it),
        // which reports its progress in that ini; Upgrade shows it.
        private void OnClick(object sender, RoutedEventArgs e)
        {
            string strIni = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\setLayout.ini";
            StringBuilder sbExe = new StringBuilder(512);
            GetPrivateProfileString("EXE", "NAME", "", sbExe, 512, strIni);
            string strExe = Path.GetDirectoryName(strIni) + "\\" + sbExe + ".exe";
            if (sbExe.Length > 0 && File.Exists(strExe))
                new Upgrade(strIni, strExe, true);
        }
    }
}
