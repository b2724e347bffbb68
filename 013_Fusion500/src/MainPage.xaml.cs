using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace Fusion500
{
    // The plug-in page the host shows: the Lighting, Sonic Studio and Configuration pages under tab buttons, the
    // language of all pages and the sync mask (the plug-ins' MainPage).
    public partial class MainPage : UserControl
    {
        private static MainPage m_instance;

        public static MainPage getInstance()
        {
            if (m_instance == null)
                m_instance = new MainPage();

            return m_instance;
        }

        public static int LANGUAGE_CODE = 0;
        public bool bSync = false;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        public MainPage()
        {
            InitializeComponent();
            m_instance = this;

            CvPage.Children.Add(Lighting.getInstance());
            CvPage.Children.Add(SonicStudio.getInstance());
            CvPage.Children.Add(Configuration.getInstance());
            ShowPage(Lighting.getInstance());
            SonicStudio.getInstance().CreateAudioProfilesList(null);
            LoadMultiLanguages(LANGUAGE_CODE);
        }

        private void ShowPage(UserControl page)
        {
            foreach (UIElement child in CvPage.Children)
                child.Visibility = (child == page) ? Visibility.Visible : Visibility.Hidden;
        }

        private void TabButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == BtnLighting)
                    ShowPage(Lighting.getInstance());
                else if (sender == BtnSonicStudio)
                    ShowPage(SonicStudio.getInstance());
                else if (sender == BtnConfiguration)
                    ShowPage(Configuration.getInstance());
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][MainPage][TabButton_Click] Exception: " + ex.Message);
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
            BtnLighting.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "LIGHTING");
            BtnSonicStudio.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "SONIC STUDIO");
            BtnConfiguration.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "CONFIGURATION");
            TbSyncInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Sync mode is on.");

            Lighting.getInstance().CreateEffectList(LANGUAGE_CODE);
            Lighting.getInstance().LoadMultiLanguages();
            SonicStudio.getInstance().LoadMultiLanguages();
        }
    }
}
