/*
 * The remap dialog of one button (Buttons.keyAssignment[i]): a mouse function, a key combination (up to two
 * modifiers and a key; My_code holds their device codes), a macro of the macro folder, a Windows shortcut or a
 * multimedia key. OK hands the choice to the Buttons page, whose Save writes it to the mouse; the dialog is
 * hidden, not closed, so that it can be shown again.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Spatha
{
    public partial class KeyAssignment : Window
    {
        private static readonly string MACRO_DIR = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro";

        private object m_sender = null;
        private string m_strBtnName = string.Empty;
        private int m_iLastFunction, m_iLastMouse, m_iLastMacro, m_iLastShortcut, m_iLastMultimedia;
        private string m_strLastKeyboardName;
        private int[] m_iLastCode = new int[3];

        private string[] m_strKeys = new string[3];
        private int m_iKeyCount = 0;
        public int[] My_code = new int[3];

        public KeyAssignment()
        {
            InitializeComponent();
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
            CreateItems();
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        public void SetButtonName(object sender, string strBtnName)
        {
            m_sender = sender;
            m_strBtnName = strBtnName;
        }

        private static void Fill(ComboBox cb, string[] names)
        {
            int iLast = cb.SelectedIndex;
            cb.Items.Clear();
            foreach (string name in names)
                cb.Items.Add(new ComboBoxItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, name) });
            cb.SelectedIndex = iLast;
        }

        private void CreateItems()
        {
            CbItemMsFunc.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mouse Function");
            CbItemKbFunc.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Keyboard Function");
            CbItemMacro.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Macro");
            CbItemWinShortcuts.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Windows Shortcuts");
            CbItemMultiMedia.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Multi-media");
            BtnOK.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
            BtnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");

            Fill(CbMouseFunction, Define.KeyTable.MOUSE_NAME);
            Fill(CbWindowsShortcuts, Define.KeyTable.WINDOWS_SHORTCUTS);
            Fill(CbMultimedia, Define.KeyTable.MULTIMEDIA);

            // Macros are listed by file name; Buttons reads <name>.GMAC from the same folder.
            int iLast = CbMacro.SelectedIndex;
            CbMacro.Items.Clear();
            if (Directory.Exists(MACRO_DIR))
                foreach (string file in Directory.GetFiles(MACRO_DIR, "*.GMAC"))
                    CbMacro.Items.Add(new ComboBoxItem() { Content = Path.GetFileNameWithoutExtension(file) });
            CbMacro.SelectedIndex = iLast < CbMacro.Items.Count ? iLast : -1;
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
                return;

            CreateItems();
            LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, m_strBtnName);
            m_iLastFunction = CbFunction.SelectedIndex;
            m_iLastMouse = CbMouseFunction.SelectedIndex;
            m_strLastKeyboardName = TbKeyboardName.Text;
            m_iLastMacro = CbMacro.SelectedIndex;
            m_iLastShortcut = CbWindowsShortcuts.SelectedIndex;
            m_iLastMultimedia = CbMultimedia.SelectedIndex;
            My_code.CopyTo(m_iLastCode, 0);
            m_iKeyCount = 0;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }

        private void Function_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CbMouseFunction.Visibility = CbFunction.SelectedIndex == (int)Define.Function.MOUSE ? Visibility.Visible : Visibility.Hidden;
            TbKeyboardName.Visibility = CbFunction.SelectedIndex == (int)Define.Function.KEYBOARD ? Visibility.Visible : Visibility.Hidden;
            CbMacro.Visibility = CbFunction.SelectedIndex == (int)Define.Function.MACRO ? Visibility.Visible : Visibility.Hidden;
            CbWindowsShortcuts.Visibility = CbFunction.SelectedIndex == (int)Define.Function.WINDOWS_SHORTCUTS ? Visibility.Visible : Visibility.Hidden;
            CbMultimedia.Visibility = CbFunction.SelectedIndex == (int)Define.Function.MULTIMEDIA ? Visibility.Visible : Visibility.Hidden;
            if (CbFunction.SelectedIndex == (int)Define.Function.KEYBOARD)
                TbKeyboardName.Focus();
        }

        // Modifiers first, then one key that ends the combination; a key after a finished one starts a new one.
        private void Keyboard_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            int vk = KeyInterop.VirtualKeyFromKey(e.Key == Key.System ? e.SystemKey : e.Key);
            int iSystem = Array.IndexOf(Define.KeyTable.KEY_CODE_SYSTEM_KEY, vk);
            int iNormal = Array.IndexOf(Define.KeyTable.KEY_CODE_COMBINE_KEY_NORMAL, vk);
            if (iSystem < 0 && iNormal < 0)
                return;

            if (m_iKeyCount == 3 || (m_iKeyCount > 0 && Array.IndexOf(Define.KeyTable.MY_KEYBOARD_KEY, My_code[m_iKeyCount - 1]) >= 0))
                m_iKeyCount = 0;
            if (m_iKeyCount == 0)
                Array.Clear(My_code, 0, 3);
            if (iSystem >= 0 && (m_iKeyCount == 2 || Array.IndexOf(My_code, Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY[iSystem], 0, m_iKeyCount) >= 0))
                return;

            My_code[m_iKeyCount] = iSystem >= 0 ? Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY[iSystem] : Define.KeyTable.MY_KEYBOARD_KEY[iNormal];
            m_strKeys[m_iKeyCount++] = iSystem >= 0 ? Define.KeyTable.KEY_NAME_SYSTEM_KEY[iSystem] : Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[iNormal];
            TbKeyboardName.Text = string.Join(" + ", m_strKeys, 0, m_iKeyCount);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (sender == BtnOK)
            {
                Buttons.getInstance().BtnSave.IsEnabled = true;
                Button tButton = (Button)m_sender;
                int iSelection = -1;
                string strText = string.Empty;

                if (CbFunction.SelectedIndex == (int)Define.Function.MOUSE && CbMouseFunction.SelectedIndex >= 0)
                    tButton.Content = CbMouseFunction.SelectionBoxItem.ToString();
                else if (CbFunction.SelectedIndex == (int)Define.Function.KEYBOARD && TbKeyboardName.Text != "")
                    tButton.Content = strText = TbKeyboardName.Text;
                else if (CbFunction.SelectedIndex == (int)Define.Function.MACRO && CbMacro.SelectedIndex >= 0)
                    tButton.Content = strText = CbMacro.SelectionBoxItem.ToString();
                else if (CbFunction.SelectedIndex == (int)Define.Function.WINDOWS_SHORTCUTS && CbWindowsShortcuts.SelectedIndex >= 0)
                    tButton.Content = CbWindowsShortcuts.SelectionBoxItem.ToString();
                else if (CbFunction.SelectedIndex == (int)Define.Function.MULTIMEDIA && CbMultimedia.SelectedIndex >= 0)
                    tButton.Content = CbMultimedia.SelectionBoxItem.ToString();
                else
                {
                    Hide();
                    return;
                }

                if (CbFunction.SelectedIndex == (int)Define.Function.MOUSE)
                    iSelection = CbMouseFunction.SelectedIndex;
                else if (CbFunction.SelectedIndex == (int)Define.Function.WINDOWS_SHORTCUTS)
                    iSelection = CbWindowsShortcuts.SelectedIndex;
                else if (CbFunction.SelectedIndex == (int)Define.Function.MULTIMEDIA)
                    iSelection = CbMultimedia.SelectedIndex;
                Buttons.getInstance().GetKeyNmae(CbFunction.SelectedIndex, iSelection, strText);
            }
            else
            {
                CbFunction.SelectedIndex = m_iLastFunction;
                CbMouseFunction.SelectedIndex = m_iLastMouse;
                TbKeyboardName.Text = m_strLastKeyboardName;
                CbMacro.SelectedIndex = m_iLastMacro;
                CbWindowsShortcuts.SelectedIndex = m_iLastShortcut;
                CbMultimedia.SelectedIndex = m_iLastMultimedia;
                m_iLastCode.CopyTo(My_code, 0);
            }
            Hide();
        }
    }
}
