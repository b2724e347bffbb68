using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Claymore;

// The plug-in's shell, which Customize_Effect names LedApp.MainPage, LedApp.MultiLang and LedApp.Lighting (and its
// other pieces MainPage and MultiLang): none stands in the tree, so they are written from those callers.
namespace LedApp
{
    /// <summary>
    /// The page the host shows (MainPage.getInstance()): the keyboard's lighting page with the button that opens the
    /// per-key custom-effect page in its place with the profile's saved effects (LoadProfile); the custom-effect
    /// page's Back button closes it (StopCustomEffect).
    /// The keyboard has one profile here (iProfileIndex): nothing in the plug-in switches it.
    /// </summary>
    public class MainPage : UserControl
    {
        public int iProfileIndex = 1;          // 1-based, as the profile files are numbered
        public int m_iLanguageCode = 0x409;
        private Button btnCustomEffect = new Button { Content = "Custom Effect", HorizontalAlignment = HorizontalAlignment.Left };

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
            IniHelper.getInstance().setProfileIndex(iProfileIndex);
            IniHelper.getInstance().setCEProfileIndex(iProfileIndex);
            ProtocolDefine.iProfile = iProfileIndex - 1;

            // The profile files' folders beside the plug-in (IniHelper's and XmlHelper's); a first run starts with no
            // key in a custom effect.
            string strDir = Path.GetDirectoryName(typeof(MainPage).Assembly.Location);
            Directory.CreateDirectory(strDir + @"\Config_FlareNORTETIA");
            Directory.CreateDirectory(strDir + @"\Config_BribetorKB");
            if (!File.Exists(strDir + @"\Config_BribetorKB\Customize Effect profile" + iProfileIndex + ".xml"))
                Customize_Effect.getInstance().CEDefault();

            Grid grid = new Grid();
            grid.Children.Add(Lighting.getInstance());
            grid.Children.Add(Customize_Effect.getInstance());
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(btnCustomEffect, Dock.Top);
            panel.Children.Add(btnCustomEffect);
            panel.Children.Add(grid);
            Content = panel;
            btnCustomEffect.Click += OnClick;
            StopCustomEffect();
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            Lighting.getInstance().Visibility = Visibility.Hidden;
            btnCustomEffect.Visibility = Visibility.Hidden;
            Customize_Effect.getInstance().Visibility = Visibility.Visible;
            Customize_Effect.getInstance().LoadProfile();
        }

        public void StopCustomEffect()
        {
            Customize_Effect.getInstance().Visibility = Visibility.Hidden;
            Lighting.getInstance().Visibility = Visibility.Visible;
            btnCustomEffect.Visibility = Visibility.Visible;
        }

        // The custom-effect page compares its effect lists with the language's texts.
        public void LoadMultiLanguages(int iLanguageCode)
        {
            m_iLanguageCode = iLanguageCode;
            btnCustomEffect.Content = MultiLang.getInstance().getLanguageString(iLanguageCode, "Custom Effect");
        }
    }

    /// <summary>
    /// The plug-in's texts: MultiLang_Claymore\&lt;language&gt;.ini beside the plug-in, section = language name; a text the
    /// file lacks is its English key.
    /// </summary>
    public class MultiLang
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        // The host's language codes (LCIDs) and their files.
        private static readonly Dictionary<int, string> LANGUAGE = new Dictionary<int, string>
        {
            { 0x409, "English" }, { 0x404, "Traditional Chinese" }, { 0x804, "Simplified Chinese" }, { 0x40C, "French" },
            { 0x411, "Japanese" }, { 0x407, "German" }, { 0x410, "Italian" }, { 0x412, "Korean" }, { 0x416, "Portuguese" },
            { 0x419, "Russian" }, { 0xC0A, "Spanish" }, { 0x41F, "Turkish" }
        };

        private static MultiLang m_instance = null;
        public static MultiLang getInstance()
        {
            if (m_instance == null)
                m_instance = new MultiLang();
            return m_instance;
        }

        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            string strLanguage;
            if (!LANGUAGE.TryGetValue(iLanguage, out strLanguage))
                strLanguage = "English";
            StringBuilder s = new StringBuilder(512);
            GetPrivateProfileString(strLanguage, strOriginalString, strOriginalString, s, 512,
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Claymore\" + strLanguage + ".ini");
            return s.Length == 0 ? strOriginalString : s.ToString();
        }
    }

    /// <summary>
    /// The keyboard's lighting page stands nowhere in the tree; this is its place under MainPage, with the one member
    /// the custom-effect page calls: LoadDefault (Customize_Effect.Customize_init), the keyboard's default lighting
    /// as the profile defaults name it (IniHelper.CreateDefaultIni's [Lighting]: Static, red).
    /// </summary>
    public class Lighting : UserControl
    {
        private static Lighting m_instance = null;
        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }

        public void LoadDefault()
        {
            IniHelper.getInstance().setProfile("Lighting", "Effect", "0");
            IniHelper.getInstance().setProfile("Lighting", "ColorR", "255");
            IniHelper.getInstance().setProfile("Lighting", "ColorG", "0");
            IniHelper.getInstance().setProfile("Lighting", "ColorB", "0");
            IniHelper.getInstance().setProfile("Lighting", "Random", "0");
            EffectModeData[] data = new EffectModeData[] { new EffectModeData { byteSelectedEffect = 0, byteColorR = 255 } };
            Interface.getInstance().setEffect(0, data);
        }
    }
}
