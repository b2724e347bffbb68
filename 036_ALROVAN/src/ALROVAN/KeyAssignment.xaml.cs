using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALROVAN
{
    /// <summary>
    /// The remap dialog of one button of the Buttons page (written from what Buttons calls). CbFunction's index is the
    /// function Buttons.SaveChanged stores: 0 mouse, 1 keyboard, 2 macro, 3 Windows shortcut, 4 multimedia. A keyboard
    /// choice is up to three keys pressed together: their virtual-key codes in sBuffer_code, keyboard_count of them.
    /// OK shows the choice on the page's button and lets the page save it; Cancel takes the choice back.
    /// </summary>
    public partial class KeyAssignment : Window
    {
        public int keyboard_count = 0;
        public int[] sBuffer_code = new int[3];

        private Button m_button;
        private bool m_bNewCombination = true;
        private int[] m_lastIndex = new int[5];
        private string m_strLastKeyboardName = string.Empty;
        private int m_iLastKeyboardCount = 0;
        private int[] m_lastCode = new int[3];

        public KeyAssignment()
        {
            InitializeComponent();
            this.IsVisibleChanged += _IsVisibleChanged;

            for (int i = 0; i < 7; i++)
                CbMouseFunction.Items.Add(Define.KeyTable.MOUSE_NAME[i]);
            foreach (string name in Define.KeyTable.WINDOWS_SHORTCUTS)
                CbWindowsShortcuts.Items.Add(name);
            foreach (string name in Define.KeyTable.MULTIMEDIA)
                CbMultimedia.Items.Add(name);
            CreateMacroItems();
        }

        // The macros in the order Buttons.CheckMacroOptions counts them.
        private void CreateMacroItems()
        {
            object selected = CbMacro.SelectedItem;
            CbMacro.Items.Clear();
            if (Directory.Exists(ElteVex.Define.MACRO_DIR))
                foreach (string sFilename in Directory.GetFileSystemEntries(ElteVex.Define.MACRO_DIR, "*.GMAC"))
                    CbMacro.Items.Add(Path.GetFileNameWithoutExtension(sFilename));
            CbMacro.SelectedItem = selected;
        }

        public void SetButtonName(Button button, string strBtnName)
        {
            m_button = button;
            LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, strBtnName);
        }

        public void reSetCombinedKey()
        {
            keyboard_count = 0;
            Array.Clear(sBuffer_code, 0, sBuffer_code.Length);
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
                return;

            CreateMacroItems();
            BtnOK.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
            BtnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");

            m_lastIndex = new int[] { CbFunction.SelectedIndex, CbMouseFunction.SelectedIndex, CbMacro.SelectedIndex,
                                      CbWindowsShortcuts.SelectedIndex, CbMultimedia.SelectedIndex };
            m_strLastKeyboardName = TbKeyboardName.Text;
            m_iLastKeyboardCount = keyboard_count;
            sBuffer_code.CopyTo(m_lastCode, 0);
            m_bNewCombination = true;
        }

        private void CbFunction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Control[] choices = { CbMouseFunction, TbKeyboardName, CbMacro, CbWindowsShortcuts, CbMultimedia };
            for (int i = 0; i < choices.Length; i++)
                choices[i].Visibility = (i == CbFunction.SelectedIndex) ? Visibility.Visible : Visibility.Collapsed;
            if (CbFunction.SelectedIndex == 1)
                TbKeyboardName.Focus();
        }

        private void TbKeyboardName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            Key key = (e.Key == Key.System) ? e.SystemKey : e.Key;
            int vk = KeyInterop.VirtualKeyFromKey(key);

            if (m_bNewCombination)
            {
                reSetCombinedKey();
                TbKeyboardName.Text = string.Empty;
                m_bNewCombination = false;
            }
            if (vk == 0 || keyboard_count >= sBuffer_code.Length || Array.IndexOf(sBuffer_code, vk, 0, keyboard_count) >= 0)
                return;

            sBuffer_code[keyboard_count++] = vk;
            TbKeyboardName.Text += (keyboard_count > 1 ? "+" : "") + KeyName(vk, key);
        }

        // The combination is done once every key is up again; the next key starts a new one.
        private void TbKeyboardName_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            if (Keyboard.Modifiers == ModifierKeys.None)
                m_bNewCombination = true;
        }

        private static string KeyName(int vk, Key key)
        {
            for (int i = 0; i < 16; i++)
                for (int j = 0; j < 8; j++)
                    if (Define.KeyTable.VIRTUAL_KEY_CODE[i, j] == vk && Define.KeyTable.KEY_NAME[i, j] != "")
                        return Define.KeyTable.KEY_NAME[i, j];
            return key.ToString();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (sender == BtnOK)
            {
                object choice = null;
                switch (CbFunction.SelectedIndex)
                {
                    case 0: choice = CbMouseFunction.SelectedItem; break;
                    case 1: choice = TbKeyboardName.Text; break;
                    case 2: choice = CbMacro.SelectedItem; break;
                    case 3: choice = CbWindowsShortcuts.SelectedItem; break;
                    case 4: choice = CbMultimedia.SelectedItem; break;
                }
                if (m_button != null && choice != null && choice.ToString() != "")
                    m_button.Content = (CbFunction.SelectedIndex == 1 || CbFunction.SelectedIndex == 2) ? choice.ToString()
                                       : MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, choice.ToString());
                Buttons.getInstance().BtnSave.IsEnabled = true;
                Hide();
            }
            else
                Cancel();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The page keeps one dialog per button and shows it again: closing only hides it.
            e.Cancel = true;
            Cancel();
        }

        private void Cancel()
        {
            CbFunction.SelectedIndex = m_lastIndex[0];
            CbMouseFunction.SelectedIndex = m_lastIndex[1];
            CbMacro.SelectedIndex = m_lastIndex[2];
            CbWindowsShortcuts.SelectedIndex = m_lastIndex[3];
            CbMultimedia.SelectedIndex = m_lastIndex[4];
            TbKeyboardName.Text = m_strLastKeyboardName;
            keyboard_count = m_iLastKeyboardCount;
            m_lastCode.CopyTo(sBuffer_code, 0);
            Hide();
        }
    }
}
