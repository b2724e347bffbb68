using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace Gladius_II_Wireless
{
    /// <summary>
    /// The plug-in's page (036_ALROVAN's MainPage with the one function page this mouse has): the profile list and the
    /// Lighting page; the host shows it and hands on the language through UniversalInterface.ChangeLanguage.
    /// </summary>
    public partial class MainPage : UserControl
    {
        private static MainPage m_instance;
        public static int LANGUAGE_CODE = 0;
        public int iProfileIndex = 0;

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
            try
            {
                InitializeComponent();
                m_instance = this;

                CvFunction.Children.Add(Lighting.getInstance());

                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
            }
            catch (Exception e)
            {
                OutputDebugString("[GladiusII Wireless][MainPage] Exception: " + e.Message.ToString());
            }
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue == true)
                {
                    LoadMultiLanguages(LANGUAGE_CODE);
                    LvProfile.SelectedIndex = Protocol.getInstance().GetDeviceInfo().iCurrentProfileIndex;
                }
            }
            catch (Exception f)
            {
                OutputDebugString("[GladiusII Wireless][MainPage_VisibleChanged] Exception: " + f.Message.ToString());
            }
        }

        private void Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                iProfileIndex = LvProfile.SelectedIndex;
                if (iProfileIndex < 0)
                    return;

                Protocol.getInstance().ChangeProfile(iProfileIndex);
                Lighting.getInstance().LoadEffectSettings();
            }
            catch (Exception f)
            {
                OutputDebugString("[GladiusII Wireless][MainPage_Profile_SelectionChanged] Exception: " + f.Message.ToString());
            }
        }

        public void SetLanguage(int iLanguageCode)
        {
            LANGUAGE_CODE = iLanguageCode;
        }

        public void LoadMultiLanguages(int iLanguageCode)
        {
            SetLanguage(iLanguageCode);
            Lighting.getInstance().LoadMultiLanguages();
        }
    }
}
