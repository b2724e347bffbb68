using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace XA02
{
    /// <summary>
    /// The page the host shows, written from its callers: the profile the pages read and write
    /// (iProfileIndex, one profile: nothing in the plug-in switches it), the host's language, the Lighting page with the
    /// custom-effect editor in its place while it is open, the key-assignment page with the device's macro slots, the
    /// firmware update, and the agent (XA02Agent.exe beside the plug-in), started when its window is not there.
    /// </summary>
    public partial class MainPage : UserControl
    {
        public int iProfileIndex = 1;
        public int m_iLanguageCode = 0x409;

        private static MainPage m_instance = null;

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
            IniHelper.getInstance().setProfileIndex(iProfileIndex);

            // First run: the key map (XmlHelper's Config_BribetorKB\profile<n>.xml) starts as the default one.
            string strXmlDir = Path.GetDirectoryName(typeof(MainPage).Assembly.Location) + @"\Config_BribetorKB\";
            Directory.CreateDirectory(strXmlDir);
            if (!File.Exists(strXmlDir + "profile" + iProfileIndex + ".xml"))
                XmlHelper.getInstance().CreateDefaultProfile(iProfileIndex);

            if (SendDataToAgent.FindWindow(SendDataToAgent.XA02_AGENT_CLASS, SendDataToAgent.XA02_AGENT_NAME) == IntPtr.Zero)
                Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\XA02Agent.exe");

            gridLighting.Children.Add(Lighting.getInstance());
            gridLighting.Children.Add(Customize_Effect.getInstance());
            ShowCustomEffect(false);
            gridCustomize.Children.Add(Customize.getInstance());

            // The profile's last macro slots hold the Windows shortcuts (Customize.execueChange).
            IxdaDex.ProtocolInfo info;
            if (Protocol.getInstance().getConstantValue((int)Command.GetConstantValue_All, out info))
                Customize.getInstance().SIZE_MACRO_EACH_PROFILE = info.constantValue.byteSizeMacroEachProfile;

            Lighting.getInstance().Choice(0);
        }

        // The custom-effect editor in the Lighting page's place, or back.
        public void ShowCustomEffect(bool bShow)
        {
            Customize_Effect.getInstance().Visibility = bShow ? Visibility.Visible : Visibility.Hidden;
            Lighting.getInstance().Visibility = bShow ? Visibility.Hidden : Visibility.Visible;
        }

        public void LoadMultiLanguages(int iLanguageCode)
        {
            m_iLanguageCode = iLanguageCode;
            MultiLang lang = MultiLang.getInstance();
            tabLighting.Header = lang.getLanguageString(iLanguageCode, "Lighting");
            tabCustomize.Header = lang.getLanguageString(iLanguageCode, "Key Assignment");
            btnUpgrade.Content = lang.getLanguageString(iLanguageCode, "Firmware Update");
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            if (sender == btnUpgrade)
                new Upgrade().ShowDialog();
        }
    }
}
