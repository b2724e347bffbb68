using System.Windows.Controls;

namespace DordeLix
{
    // The plug-in page the host shows: the keyboard's profile list (lvProfileOnKb), which the protocol's
    // interface-3 reader moves when a profile key is pressed on the keyboard, and the lighting page of the
    // chosen profile (profile<N>.ini, N = iProfileIndex).
    public partial class MainPage : UserControl
    {
        internal static MainPage m_instance = null;

        public static MainPage getInstance()
        {
            if (m_instance == null)
                m_instance = new MainPage();
            return m_instance;
        }

        public int iProfileIndex = 1;   // 1-based (Lighting.INDEX_PROFILE); lvProfileOnKb's item iProfileIndex - 1
        public int m_iLanguageCode = 1033;

        public MainPage()
        {
            m_instance = this;
            InitializeComponent();
            gridLighting.Children.Add(Lighting.getInstance());
            lvProfileOnKb.SelectedIndex = iProfileIndex - 1;
            Protocol.getInstance().LoadLibraryAP_inter03();
        }

        // A profile chosen here or by the keyboard's profile key: the lighting page loads it.
        private void lvProfileOnKb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            iProfileIndex = lvProfileOnKb.SelectedIndex + 1;
            IniHelper.getInstance().setProfileIndex(iProfileIndex);
            Lighting.getInstance().Choice(0);
        }
    }
}
