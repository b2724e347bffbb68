using System;
using System.Windows.Controls;

namespace XA03
{
    /// <summary>
    /// The key-assignment page as this plug-in's dialog (Customize_KeyAssignment) and protocol use it: the key names
    /// and virtual-key codes of the keyboard's layout, the keys assigned to microphone mute (multimedia entry 7,
    /// which Protocol's interface-3 reader looks up), the save button the dialog enables and the mask behind it.
    /// 045_X801's Customize page has these members too, but it drives that part's own Interface, MainPage and agent.
    /// </summary>
    public partial class Customize : UserControl
    {
        private const int COL = 16;
        private const int ROW = 8;

        private static Customize m_instance = null;

        public static Customize getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize();
            return m_instance;
        }

        public int[,] Mic_Mute = new int[COL, ROW];

        private string m_strLanguage;

        public Customize()
        {
            m_instance = this;
            InitializeComponent();
            m_strLanguage = new UniversalInterface().GetLayoutInfo().strLanguage;

            // A button per key of the matrix opens the key-assignment dialog for it.
            for (int iCol = 0; iCol < COL; iCol++)
                for (int iRow = 0; iRow < ROW; iRow++)
                {
                    string strName = ConvertKeyName(iCol, iRow);
                    if (string.IsNullOrEmpty(strName))
                        continue;
                    int iKeyCol = iCol, iKeyRow = iRow;
                    Button btnKey = new Button { Content = strName, Width = 50, Height = 30 };
                    btnKey.Click += (s, e) =>
                    {
                        Customize_KeyAssignment.getInstance().SetKeyInfo(strName, iKeyCol, iKeyRow, strName, 12);
                        ImPopup_mask.Visibility = System.Windows.Visibility.Visible;
                        Customize_KeyAssignment.getInstance().Show();
                    };
                    Canvas.SetLeft(btnKey, 50 * iCol);
                    Canvas.SetTop(btnKey, 40 + 30 * iRow);
                    MainCanvas.Children.Add(btnKey);
                }
        }

        // The host library's table of the keyboard's language (KEY_NAME_DE, ...), the US table when it has none.
        private static T[,] LayoutTable<T>(string strTable, string strLanguage)
        {
            System.Reflection.FieldInfo field = typeof(ElteVex.KeyTable).GetField(strTable + "_" + strLanguage) ?? typeof(ElteVex.KeyTable).GetField(strTable);
            return (T[,])field.GetValue(null);
        }

        public string ConvertKeyName(int iCol, int iRow)
        {
            return LayoutTable<string>("KEY_NAME", m_strLanguage)[iCol, iRow];
        }

        public int ConvertVirtualKeyCode(int iCol, int iRow)
        {
            return LayoutTable<int>("VIRTUAL_KEY_CODE", m_strLanguage)[iCol, iRow];
        }

        // SAVE, as 045's: the key map goes to the keyboard and the profile of the keyboard's profile list, then the
        // agent reloads its launches from that profile (UPDATE_LAUNCH_INFO with the profile's number).
        private void OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            btnSave.IsEnabled = false;
            int iProfileIndex = MainPage.getInstance().lvProfileOnKb.SelectedIndex + 1;
            new System.Threading.Thread(() =>
            {
                Interface.getInstance().saveKeyAssignment(iProfileIndex);
                SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.UPDATE_LAUNCH_INFO, iProfileIndex.ToString());
            }).Start();
        }

        public void updateSelectedMode(int iCol, int iRow)
        {
            Mic_Mute[iCol, iRow] = KeyAssignment.getInstance().iSelectedMode[iCol, iRow] == 5 && KeyAssignment.getInstance().iMultimedia[iCol, iRow] == 7 ? 1 : 0;
        }
    }
}
