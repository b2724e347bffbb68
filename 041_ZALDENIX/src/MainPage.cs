using System.Windows;
using System.Windows.Controls;

namespace ZALDENIX
{
    /// <summary>
    /// The page the host shows: the Lighting page, or the Customize_Effect editor while a custom effect is edited.
    /// </summary>
    public class MainPage : UserControl
    {
        public static int LANGUAGECODE = 1033;
        public int iProfileIndex = 1; // 1-based; ProtocolDefine.iProfile is the same profile 0-based

        private static MainPage m_instance = null;
        public static MainPage getInstance()
        {
            if (m_instance == null)
                m_instance = new MainPage();
            return m_instance;
        }

        private readonly Grid m_grid = new Grid();

        public MainPage()
        {
            m_instance = this;
            IniHelper.getInstance().setProfileIndex(iProfileIndex);
            IniHelper.getInstance().setCEProfileIndex(iProfileIndex);
            ProtocolDefine.iProfile = iProfileIndex - 1;
            Content = m_grid;
            Customize_Effect.getInstance().Visibility = Visibility.Hidden;
            m_grid.Children.Add(Lighting.getInstance());
            m_grid.Children.Add(Customize_Effect.getInstance());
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

        public void LoadMultiLanguages(int iLanguageCode)
        {
            LANGUAGECODE = iLanguageCode;
        }
    }
}
