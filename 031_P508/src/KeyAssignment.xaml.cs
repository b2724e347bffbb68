using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace P508
{
    /// <summary>
    /// What one button of the Buttons page does (written from the page's calls): the function (CbFunction: mouse,
    /// keyboard, macro, Windows shortcut, multimedia, in the order of the page's "Function Index") and its value.
    /// A key combination of up to three keys is taken from the keyboard as Windows virtual-key codes
    /// (sBuffer_code, keyboard_count). OK labels the page's button and enables its SAVE; CANCEL restores the choice.
    /// </summary>
    public partial class KeyAssignment : Window
    {
        private Button m_button = null;
        private string m_strBtnName = string.Empty;
        private bool m_bNewKeys = true;

        private int m_iLastFunctionIndex = -1;
        private int m_iLastMouseSelectedIndex = -1;
        private string m_strLastKeyboardName = string.Empty;
        private int m_iLastMacroSelectedIndex = -1;
        private int m_iLastWindowsShortcutsSelectedIndex = -1;
        private int m_iLastMultimediaSelectedIndex = -1;
        private int m_iLastKeyboardCount = 0;
        private int[] m_lastCode = new int[3];

        public int keyboard_count = 0;
        public int[] sBuffer_code = new int[3];

        public KeyAssignment()
        {
            InitializeComponent();
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

            foreach (string strName in Define.KeyTable.MOUSE_NAME.Where(s => s != ""))
                CbMouseFunction.Items.Add(new ComboBoxItem());
            foreach (string strName in Define.KeyTable.WINDOWS_SHORTCUTS)
                CbWindowsShortcuts.Items.Add(new ComboBoxItem());
            foreach (string strName in Define.KeyTable.MULTIMEDIA)
                CbMultimedia.Items.Add(new ComboBoxItem());
            LoadMultiLanguages();
            CreateMacroItems();
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        public void SetButtonName(Button sender, string strBtnName)
        {
            m_button = sender;
            m_strBtnName = strBtnName;
        }

        public void reSetCombinedKey()
        {
            keyboard_count = 0;
            Array.Clear(sBuffer_code, 0, sBuffer_code.Length);
        }

        // The macros of the host's macro folder, in the order Buttons.CheckMacroOptions counts them.
        private void CreateMacroItems()
        {
            int iSelectedIndex = CbMacro.SelectedIndex;
            CbMacro.Items.Clear();
            if (System.IO.Directory.Exists(ElteVex.Define.MACRO_DIR))
                foreach (string sFile in System.IO.Directory.GetFileSystemEntries(ElteVex.Define.MACRO_DIR, "*.GMAC"))
                    CbMacro.Items.Add(new ComboBoxItem() { Content = System.IO.Path.GetFileNameWithoutExtension(sFile) });
            CbMacro.SelectedIndex = iSelectedIndex;
        }

        private void LoadMultiLanguages()
        {
            MultiLang lang = MultiLang.getInstance();
            CbItemMsFunc.Content = lang.getLanguageString(MainPage.LANGUAGE_CODE, "Mouse Function");
            CbItemKbFunc.Content = lang.getLanguageString(MainPage.LANGUAGE_CODE, "Keyboard Function");
            CbItemMacro.Content = lang.getLanguageString(MainPage.LANGUAGE_CODE, "Macro");
            CbItemWinShortcuts.Content = lang.getLanguageString(MainPage.LANGUAGE_CODE, "Windows Shortcuts");
            CbItemMultiMedia.Content = lang.getLanguageString(MainPage.LANGUAGE_CODE, "Multi-media");
            for (int i = 0; i < CbMouseFunction.Items.Count; i++)
                ((ComboBoxItem)CbMouseFunction.Items[i]).Content = lang.getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
            for (int i = 0; i < CbWindowsShortcuts.Items.Count; i++)
                ((ComboBoxItem)CbWindowsShortcuts.Items[i]).Content = lang.getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.WINDOWS_SHORTCUTS[i]);
            for (int i = 0; i < CbMultimedia.Items.Count; i++)
                ((ComboBoxItem)CbMultimedia.Items[i]).Content = lang.getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
            BtnCancel.Content = lang.getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
            BtnOK.Content = lang.getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
                return;

            LoadMultiLanguages();
            CreateMacroItems();
            LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, m_strBtnName);
            LblDescription.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, m_strBtnName.Replace(" ", "") + " change to be") + ":";

            m_iLastFunctionIndex = CbFunction.SelectedIndex;
            m_iLastMouseSelectedIndex = CbMouseFunction.SelectedIndex;
            m_strLastKeyboardName = TbKeyboardName.Text;
            m_iLastMacroSelectedIndex = CbMacro.SelectedIndex;
            m_iLastWindowsShortcutsSelectedIndex = CbWindowsShortcuts.SelectedIndex;
            m_iLastMultimediaSelectedIndex = CbMultimedia.SelectedIndex;
            m_iLastKeyboardCount = keyboard_count;
            sBuffer_code.CopyTo(m_lastCode, 0);
            m_bNewKeys = true;
        }

        private void Button_Click(object sender, EventArgs e)
        {
            if (sender == BtnOK)
            {
                Buttons.getInstance().BtnSave.IsEnabled = true;

                ComboBox[] cbValue = { CbMouseFunction, null, CbMacro, CbWindowsShortcuts, CbMultimedia };
                if (CbFunction.SelectedIndex == 1 && TbKeyboardName.Text != string.Empty)
                    m_button.Content = TbKeyboardName.Text;
                else if (CbFunction.SelectedIndex >= 0 && cbValue[CbFunction.SelectedIndex] != null && cbValue[CbFunction.SelectedIndex].SelectedIndex >= 0)
                    m_button.Content = cbValue[CbFunction.SelectedIndex].SelectionBoxItem.ToString();
            }
            else
            {
                CbFunction.SelectedIndex = m_iLastFunctionIndex;
                CbMouseFunction.SelectedIndex = m_iLastMouseSelectedIndex;
                TbKeyboardName.Text = m_strLastKeyboardName;
                CbMacro.SelectedIndex = m_iLastMacroSelectedIndex;
                CbWindowsShortcuts.SelectedIndex = m_iLastWindowsShortcutsSelectedIndex;
                CbMultimedia.SelectedIndex = m_iLastMultimediaSelectedIndex;
                keyboard_count = m_iLastKeyboardCount;
                m_lastCode.CopyTo(sBuffer_code, 0);
            }

            this.Visibility = Visibility.Hidden;
        }

        private void Function_Cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Control[] value = { CbMouseFunction, TbKeyboardName, CbMacro, CbWindowsShortcuts, CbMultimedia };
            for (int i = 0; i < value.Length; i++)
                value[i].Visibility = (i == CbFunction.SelectedIndex) ? Visibility.Visible : Visibility.Hidden;
            if (CbFunction.SelectedIndex == 1)
                TbKeyboardName.Focus();
        }

        // A key of the keyboard tables joins the combination; the first key after all were released starts a new one.
        private void Keyboard_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            int iVirtualKey = KeyInterop.VirtualKeyFromKey(e.Key == Key.System ? e.SystemKey : e.Key);
            string strName = KeyName(iVirtualKey);
            if (strName == null)
                return;

            if (m_bNewKeys)
            {
                reSetCombinedKey();
                TbKeyboardName.Text = string.Empty;
                m_bNewKeys = false;
            }
            if (keyboard_count >= sBuffer_code.Length || Array.IndexOf(sBuffer_code, iVirtualKey, 0, keyboard_count) >= 0)
                return;

            TbKeyboardName.Text += (keyboard_count > 0 ? "+" : "") + strName;
            sBuffer_code[keyboard_count++] = iVirtualKey;
        }

        private void Keyboard_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            m_bNewKeys = !sBuffer_code.Take(keyboard_count).Any(code => Keyboard.IsKeyDown(KeyInterop.KeyFromVirtualKey(code)));
        }

        private static string KeyName(int iVirtualKey)
        {
            for (int row = 0; row < Define.KeyTable.VIRTUAL_KEY_CODE.GetLength(0); row++)
                for (int col = 0; col < Define.KeyTable.VIRTUAL_KEY_CODE.GetLength(1); col++)
                    if (Define.KeyTable.VIRTUAL_KEY_CODE[row, col] == iVirtualKey && Define.KeyTable.KEY_NAME[row, col] != "")
                        return Define.KeyTable.KEY_NAME[row, col];
            return null;
        }
    }
}
