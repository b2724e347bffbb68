using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace IxdaDex
{
    /// <summary>
    /// The page the host shows, written from its callers: the keyboard's five profiles (the defaults
    /// of Lighting.LoadDefault), the Lighting and key-assignment pages, the custom-effect editor (opened by
    /// StartCustomEffect, closed by its Back button through StopCustomEffect), the popup mask of LinkProgram, the
    /// sync mask, the message window the agent echoes key presses to (Register), and the agent itself.
    /// </summary>
    public partial class MainPage : UserControl
    {
        public static string[] PROFILE = new string[] { "Profile 1", "Profile 2", "Profile 3", "Profile 4", "Profile 5" };

        public int iProfileIndex = 1;          // 1-based, as the profile files are numbered
        public int m_iLanguageCode = 1033;
        public bool bSync = false;
        public bool m_bLink = false;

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
            // Macros name their keys by virtual key code: the key-assignment page knows this keyboard's layout.
            Interface.ConvertVirtualKeyCode = (iCol, iRow) => Customize.getInstance().ConvertVirtualKeyCode(iCol, iRow);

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
            if (SendDataToAgent.FindWindow(SendDataToAgent.FLARENORTETIA_AGENT_CLASS, SendDataToAgent.FLARENORTETIA_AGENT_NAME) == IntPtr.Zero)
                Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\FlareNORTETIAAgent.exe");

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

        // A profile chosen here or by a linked program: the keyboard and the pages switch to it.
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
            Lighting.getInstance().LoadProfile();
            Customize.getInstance().LoadProfile();
        }

        private void btnLinkProgram_Click(object sender, RoutedEventArgs e)
        {
            ImPopup_mask.Visibility = Visibility.Visible;
            LinkProgram.getInstance().SetProfile(PROFILE[iProfileIndex - 1], iProfileIndex);
            LinkProgram.getInstance().Show();
        }

        public void StartCustomEffect()
        {
            Lighting.getInstance().Visibility = Visibility.Hidden;
            Customize_Effect.getInstance().Visibility = Visibility.Visible;
        }

        public void StopCustomEffect()
        {
            Customize_Effect.getInstance().Visibility = Visibility.Hidden;
            Lighting.getInstance().Visibility = Visibility.Visible;
        }

        public void ShowSyncMask()
        {
            bSync = true;
            gridSyncMask.Visibility = Visibility.Visible;
        }

        public void HideSyncMask()
        {
            bSync = false;
            gridSyncMask.Visibility = Visibility.Collapsed;
        }

        // The pages compare their effect lists with the language's texts: the page texts change with it.
        public void LoadMultiLanguages(int iLanguageCode)
        {
            m_iLanguageCode = iLanguageCode;
            MultiLang lang = MultiLang.getInstance();
            tabLighting.Header = lang.getLanguageString(iLanguageCode, "Lighting");
            tabCustomize.Header = lang.getLanguageString(iLanguageCode, "Key Assignment");
            btnLinkProgram.Content = lang.getLanguageString(iLanguageCode, "Link Program");
            Lighting.getInstance().LoadEffectList();
        }
    }
}
