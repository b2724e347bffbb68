using System.Windows.Controls;

namespace DordeLix
{
    // The plug-in page the host shows: the keyboard's profile list (lvProfileOnKb), which the protocol's
    // interface-3 reader moves when a profile key is pressed on the keyboard.
    public partial class MainPage : UserControl
    {
        private static MainPage m_instance = null;

        public static MainPage getInstance()
        {
            if (m_instance == null)
                m_instance = new MainPage();
            return m_instance;
        }

        public int iProfileIndex = 0;
        public int m_iLanguageCode = 1033;

        public MainPage()
        {
            m_instance = this;
            InitializeComponent();
        }

        private void lvProfileOnKb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            iProfileIndex = lvProfileOnKb.SelectedIndex;
        }
    }
}
