using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace PRIVALIO
{
    /// <summary>
    /// The page the host shows: the keyboard's profiles, the Lighting page (the Customize_Effect editor
    /// stands over it while a custom effect is edited), the key-assignment page, and the masks the host's sync mode
    /// and the plug-in's popups lay over it. Written from its callers.
    /// </summary>
    public partial class MainPage : UserControl
    {
        public static string[] PROFILE = new string[] { "Profile 1", "Profile 2", "Profile 3", "Profile 4" };

        public int iProfileIndex = 1;          // 1-based; ProtocolDefine.iProfile is the same profile 0-based
        public int m_iLanguageCode = 1033;
        public bool bSync = false;
        public bool m_bLink = false;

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
            new Register().RegistFormMessage();

            // A first start has no key-assignment profiles yet (XmlHelper keeps them in Config_BribetorKB beside this plug-in).
            string strXmlDir = Path.GetDirectoryName(typeof(MainPage).Assembly.Location) + "\\Config_BribetorKB";
            Directory.CreateDirectory(strXmlDir);
            for (int i = 1; i <= PROFILE.Length; i++)
            {
                if (!File.Exists(strXmlDir + "\\profile" + i + ".xml"))
                    XmlHelper.getInstance().CreateDefaultProfile(i);
            }

            IniHelper.getInstance().setProfileIndex(iProfileIndex);
            IniHelper.getInstance().setCEProfileIndex(iProfileIndex);
            ProtocolDefine.iProfile = iProfileIndex - 1;

            gridLighting.Children.Add(Lighting.getInstance());
            gridLighting.Children.Add(Customize_Effect.getInstance());
            Customize_Effect.getInstance().Visibility = Visibility.Hidden;
            gridCustomize.Children.Add(Customize.getInstance());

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
                lvProfileOnKb.Items.Add(new ListViewItem { Content = strLink == "" ? PROFILE[i] : PROFILE[i] + " (" + strLink + ")" });
            }
            lvProfileOnKb.SelectedIndex = iSelected;
            lvProfileOnKb.SelectionChanged += lvProfileOnKb_SelectionChanged;
        }

        // A profile chosen here, by the keyboard or by a linked program: the device and the pages switch to it.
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
            int iCEStatus = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Customize Effect"));
            Lighting.getInstance().Choice(iCEStatus == 1 ? (int)EChoosePread.Both : (int)EChoosePread.Preset);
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

        // The texts the pages compare the effect lists with are the language's: renamed here with the page texts.
        public void LoadMultiLanguages(int iLanguageCode)
        {
            m_iLanguageCode = iLanguageCode;
            MultiLang lang = MultiLang.getInstance();
            tabLighting.Header = lang.getLanguageString(iLanguageCode, "Lighting");
            tabCustomize.Header = lang.getLanguageString(iLanguageCode, "Key Assignment");
            btnLinkProgram.Content = lang.getLanguageString(iLanguageCode, "Link Program");
            tbSync.Text = lang.getLanguageString(iLanguageCode, "Sync");
            string[] strEffects = { "Static", "Breathing", "Color Cycle", "Wave", "Customize Effect", "Off" };
            for (int i = 0; i < strEffects.Length; i++)
                ((ComboBoxItem)Lighting.getInstance().cbEffect.Items[i]).Content = lang.getLanguageString(iLanguageCode, strEffects[i]);
            for (int i = 0; i < Customize_Effect.EFFECT.Length; i++)
                ((ListViewItem)Customize_Effect.getInstance().lvAddEffect.Items[i]).Content = lang.getLanguageString(iLanguageCode, Customize_Effect.EFFECT[i]);
        }
    }
}
