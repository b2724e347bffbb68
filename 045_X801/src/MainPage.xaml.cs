using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace X801
{
    /// <summary>
    /// The page the host shows, written from its callers: the keyboard's profiles, the Lighting and
    /// key-assignment pages, the custom-effect editor (opened here, closed by its Back button through
    /// StopCustomEffect), the popup mask of LinkProgram, the firmware update that Interface.CheckLocalUpdate reports
    /// through iniPath, and the message window that the agent talks to (Register).
    /// </summary>
    public partial class MainPage : UserControl
    {
        // The keyboard's profiles (the protocol's profile report numbers them 0-5).
        public static string[] PROFILE = new string[] { "Profile 1", "Profile 2", "Profile 3", "Profile 4", "Profile 5", "Profile 6" };

        public int iProfileIndex = 1;          // 1-based, as the profile files are numbered
        public int m_iLanguageCode = 0x409;
        public bool bSync = false;
        public bool m_bLink = false;

        private string m_strUpgradeIniPath = string.Empty;
        private string m_strUpgradeExePath = string.Empty;
        private bool m_bCheckUpdate = false;
        private Register m_register = new Register();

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
            IniHelper.getInstance().setCEProfileIndex(iProfileIndex);
            ProtocolDefine.iProfile = iProfileIndex - 1;

            // First run: the key-assignment profiles (XmlHelper's Config_BribetorKB\profile<n>.xml) start as defaults.
            string strXmlDir = Path.GetDirectoryName(typeof(MainPage).Assembly.Location) + @"\Config_BribetorKB\";
            Directory.CreateDirectory(strXmlDir);
            for (int i = 1; i <= PROFILE.Length; i++)
                if (!File.Exists(strXmlDir + "profile" + i + ".xml"))
                    XmlHelper.getInstance().CreateDefaultProfile(i);

            gridLighting.Children.Add(Lighting.getInstance());
            gridLighting.Children.Add(Customize_Effect.getInstance());
            Customize_Effect.getInstance().Visibility = Visibility.Hidden;
            gridCustomize.Children.Add(Customize.getInstance());
            m_register.RegistFormMessage();
            Interface.getInstance().ExecuteCybeLioAgent();   // the agent X801Agent.exe beside the plug-in, when its window is not there

            // Programs linked to profiles in earlier runs switch profiles again.
            for (int i = 0; i < PROFILE.Length; i++)
            {
                string strLink = ReadLink(i + 1);
                if (strLink != "")
                {
                    m_bLink = true;
                    LinkProgram.getInstance().SetLinkProgram(i, Path.GetFileNameWithoutExtension(strLink));
                }
            }
            InitProfileOnKb();
            lvProfileOnKb.SelectedIndex = iProfileIndex - 1;
            IsVisibleChanged += _IsVisibleChanged;
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
                return;
            try
            {
                Interface.getInstance().CheckLocalUpdate();
            }
            catch (Exception ex)
            {
                Interface.OutputDebugString("[X801][MainPage][CheckLocalUpdate] Exception: " + ex.Message);
            }
        }

        // The program linked to a profile (1-based), or "".
        private string ReadLink(int iProfile)
        {
            int iCurrent = IniHelper.getInstance().getProfileIndex();
            IniHelper.getInstance().setProfileIndex(iProfile);
            string strLink = IniHelper.getInstance().getProfile("Profile", "Link");
            IniHelper.getInstance().setProfileIndex(iCurrent);
            return strLink == "0" ? "" : strLink;
        }

        // Lists the profiles, each with the program linked to it.
        public void InitProfileOnKb()
        {
            int iSelected = lvProfileOnKb.SelectedIndex;
            lvProfileOnKb.SelectionChanged -= lvProfileOnKb_SelectionChanged;
            lvProfileOnKb.Items.Clear();
            for (int i = 0; i < PROFILE.Length; i++)
            {
                string strLink = m_bLink ? Path.GetFileName(ReadLink(i + 1)) : "";
                lvProfileOnKb.Items.Add(strLink == "" ? PROFILE[i] : PROFILE[i] + " (" + strLink + ")");
            }
            lvProfileOnKb.SelectedIndex = iSelected;
            lvProfileOnKb.SelectionChanged += lvProfileOnKb_SelectionChanged;
        }

        // A profile chosen here or by a linked program: the device and the pages switch to it.
        private void lvProfileOnKb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvProfileOnKb.SelectedIndex < 0)
                return;
            iProfileIndex = lvProfileOnKb.SelectedIndex + 1;
            ProtocolDefine.iProfile = lvProfileOnKb.SelectedIndex;
            IniHelper.getInstance().setProfileIndex(iProfileIndex);
            IniHelper.getInstance().setCEProfileIndex(iProfileIndex);
            Interface.getInstance().applyProfile(ProtocolDefine.iProfile);

            StopCustomEffect();
            Lighting.getInstance().Choice(0);
            Customize.getInstance().LoadProfile();
            if (IniHelper.getInstance().getCEProfile("Profile", "Customize Effect") == "1")
                Customize_Effect.getInstance().LoadProfile();
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            if (sender == btnLinkProgram)
            {
                ImPopup_mask.Visibility = Visibility.Visible;
                LinkProgram.getInstance().SetProfile(PROFILE[iProfileIndex - 1], iProfileIndex);
                LinkProgram.getInstance().Show();
            }
            else if (sender == btnCustomEffect)
            {
                Lighting.getInstance().Visibility = Visibility.Hidden;
                Customize_Effect.getInstance().Visibility = Visibility.Visible;
            }
            else if (sender == btnUpdate)
            {
                Upgrade upgrade = new Upgrade();
                upgrade.iniPath(m_strUpgradeIniPath, m_strUpgradeExePath, m_bCheckUpdate);
                upgrade.ShowDialog();
            }
        }

        public void StopCustomEffect()
        {
            Customize_Effect.getInstance().Visibility = Visibility.Hidden;
            Lighting.getInstance().Visibility = Visibility.Visible;
        }

        // What Interface.CheckLocalUpdate found: the update's setLayout.ini, its tool, and whether the firmware is older.
        public void iniPath(string strIniPath, string strExePath, bool bCheckUpdate)
        {
            m_strUpgradeIniPath = strIniPath;
            m_strUpgradeExePath = strExePath;
            m_bCheckUpdate = bCheckUpdate;
            btnUpdate.Visibility = bCheckUpdate ? Visibility.Visible : Visibility.Collapsed;
        }

        // The pages compare their effect lists with the language's texts: the list and the page texts change with it.
        public void LoadMultiLanguages(int iLanguageCode)
        {
            m_iLanguageCode = iLanguageCode;
            MultiLang lang = MultiLang.getInstance();
            tabLighting.Header = lang.getLanguageString(iLanguageCode, "Lighting");
            tabCustomize.Header = lang.getLanguageString(iLanguageCode, "Key Assignment");
            btnLinkProgram.Content = lang.getLanguageString(iLanguageCode, "Link Program");
            btnCustomEffect.Content = lang.getLanguageString(iLanguageCode, "Custom Effect");
            btnUpdate.Content = lang.getLanguageString(iLanguageCode, "Update");
            Lighting.getInstance().LoadEffectList();
        }
    }
}
