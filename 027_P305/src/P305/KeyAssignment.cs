/*
 * Shows a single shared dialog that reassigns one button to a mouse function, a captured key
 * combination, a macro file, a Windows shortcut or a multimedia action. A caller passes the target
 * button through SetButtonName and then makes the window visible. The visibility handler relabels
 * the dialog, rebuilds the option lists and takes a snapshot of every current selection. Picking a
 * category in CbFunction reveals its editor; in the keyboard editor each key press goes through
 * ParserKey, which collects system keys and one normal key in shared buffers and shows them as a
 * "+"-joined name. OK writes the chosen label onto the target button, Cancel or Close restores the
 * snapshot, and both hide the window; the remaining handlers swap hover images and text colours.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Runtime.InteropServices;

namespace P305
{
    /// <summary>
    /// KeyAssignment.xaml 的互動邏輯
    /// </summary>
    public partial class KeyAssignment : Window
    {
        /// <summary>
        /// 定義實體物件(Singleton)
        /// </summary>
        static private KeyAssignment m_instance;

        /// <summary>
        /// 除錯輸出
        /// </summary>
        /// <param name="message">顯示的訊息</param>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// 取得定義好的按鈕按下後視窗
        /// </summary>
        /// <returns>視窗物件</returns>
        static public KeyAssignment getInstance()
        {
            // The instance is created lazily on the first request. The constructor also stores
            // itself into m_instance, so any KeyAssignment built directly replaces the one
            // returned here.
            if (m_instance == null)
                m_instance = new KeyAssignment();

            return m_instance;
        }

        /// <summary>
        /// Label key of the button being reassigned, set by SetButtonName. It is looked up in
        /// MultiLang for the title and, with its spaces removed and " change to be" appended, for
        /// the description.
        /// </summary>
        private string m_strBtnName = string.Empty;

        /// <summary>
        /// Button whose Content is overwritten on OK. Button_Click casts it to Button, so
        /// SetButtonName must receive a Button before OK is pressed.
        /// </summary>
        private object m_sender = null;

        /// <summary>
        /// Selections captured when the window is shown and refreshed on OK. Cancel and Close write
        /// them back, which undoes any change made in the dialog; -1 means no selection.
        /// </summary>
        private int m_iLastFunctionIndex = -1;
        private int m_iLastMouseSelectedIndex = -1;
        private string m_strLastKeyboardSelectedName = string.Empty;
        private int m_iLastMultimediaSelectedIndex = -1;
        private int m_iLastWindowsShortcutsSelectedIndex = -1;
        private int m_iLastMacroSelectedIndex = -1;


        /// <summary>
        /// Number of system keys stored in sBuffer_sys. ParserKey appends at this index, so it is
        /// also the next free slot.
        /// </summary>
        private int sys_count = 0;      //系統鍵的數量
        /// <summary>
        /// Number of entries written to sBuffer_code for the current combination: the system keys,
        /// plus one if a normal key is set.
        /// </summary>
        public int keyboard_count = 0; //鍵盤總數量

        /// <summary>
        /// Only one normal key is kept, so a later normal key replaces it instead of being added.
        /// </summary>
        private string sBuffer_normal = string.Empty; //正常鍵
        /// <summary>
        /// Not cleared by reSetCombinedKey. It is only meaningful while sBuffer_normal is
        /// non-empty.
        /// </summary>
        private int sBuffer_normal_code = 0;       //正常鍵的Code

        /// <summary>
        /// The three slots hold the system-key names in press order. sBuffer_code holds their codes
        /// and, after rendering, the normal key's code in the next slot; two system keys and a
        /// normal key fill indices 0, 1 and 2.
        /// </summary>
        public string[] sBuffer_sys = new string[3] { string.Empty, string.Empty, string.Empty };//系統鍵
        public int[] sBuffer_code = new int[3];     //系統鍵的Code

        /// <summary>
        /// Size of the last rendered combination. Zero means the next key press starts a fresh
        /// combination, because ParserKey clears the buffers first; OK sets it back to zero.
        /// </summary>
        private int keyboard_count_temp = 0;

        /// <summary>
        /// KeyAssignment的建構子
        /// </summary>
        public KeyAssignment()
        {
            // Must run first because every later step uses controls declared in the XAML.
            InitializeComponent();
            // 自己本身
            m_instance = this;

            // Per-show setup lives in _IsVisibleChanged, which runs each time the window is shown
            // or hidden.
            this.IsVisibleChanged += _IsVisibleChanged;

            // 加入 ComboBox 的 Items
            CreateFunctionItem();

            // 加入 宏設置 的 Items
            CreateMacroItems();
        }


        /// <summary>
        /// 拖動視窗
        /// </summary>
        /// <param name="sender">視窗物件</param>
        /// <param name="args">滑鼠事件物件</param>
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            // DragMove works only while the left mouse button is held down, so this handler must
            // be wired to a left-button-down event.
            this.DragMove();
        }

        /// <summary>
        /// 加入 宏設置 的 Items
        /// </summary>
        public void CreateMacroItems()
        {
            // Clearing Items resets the selection, so the index is saved first and reapplied after
            // the list is rebuilt from disk. Saving it here also overwrites
            // m_iLastMacroSelectedIndex.
            m_iLastMacroSelectedIndex = CbMacro.SelectedIndex;

            CbMacro.Items.Clear();

            // If the macro folder is missing, the list stays empty. Otherwise each .GMAC file
            // becomes one entry named by its file name without extension, in the order
            // GetFileSystemEntries returns them.
            if (System.IO.Directory.Exists(ElteVex.Define.MACRO_DIR))
            {
                string[] arrayStrFilesPath = System.IO.Directory.GetFileSystemEntries(ElteVex.Define.MACRO_DIR, "*.GMAC");

                foreach (string filePath in arrayStrFilesPath)
                {
                    ComboBoxItem cbItem = new ComboBoxItem();
                    cbItem.Content = System.IO.Path.GetFileNameWithoutExtension(filePath);
                    // Each item gets the same hover handlers as the other function lists. The item
                    // template must therefore define the "item" Grid and "Content" TextBlock those
                    // handlers look up.
                    cbItem.PreviewMouseLeftButtonDown += Function_PreviewMouseLeftButtonDown;
                    cbItem.PreviewMouseLeftButtonUp += Function_PreviewMouseLeftButtonUp;
                    cbItem.MouseMove += Function_MouseMove;
                    cbItem.MouseLeave += Function_MouseLeave;
                    CbMacro.Items.Add(cbItem);
                }
            }

            // The selection is restored by position only. If files were added or removed since the
            // last build, the same index may now point at a different macro.
            CbMacro.SelectedIndex = m_iLastMacroSelectedIndex;
        }

        /// <summary>
        /// Clears the combination state so the next captured key starts a new one;
        /// sBuffer_normal_code and keyboard_count_temp are left unchanged. Called on show, on
        /// Cancel or Close, and by ParserKey when keyboard_count_temp is zero.
        /// </summary>
        public void reSetCombinedKey()
        {
            sys_count = 0;      //系統鍵的數量
            keyboard_count = 0; //鍵盤總數量

            sBuffer_normal = string.Empty; //正常鍵
            for (int i = 0; i < (int)Define.KeyboardComboKeyNumber.COMBO_COUNT; i++)
            {
                sBuffer_sys[i] = string.Empty;//系統鍵
                sBuffer_code[i] = 0;       //系統鍵的Code
            }
        }

        /// <summary>
        /// 當視窗顯示狀態改變時
        /// </summary>
        /// <param name="sender">視窗物件</param>
        /// <param name="e">參數</param>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only the change to visible does any work; hiding leaves all state untouched.
                if ((bool)e.NewValue)
                {
                    // Texts are fetched on every show, so a changed language or a different target
                    // button takes effect without rebuilding the window.
                    LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, m_strBtnName);
                    LblDescription.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, m_strBtnName.Replace(" ", "") + " change to be") + ":";

                    // The lists are rebuilt before the snapshot below so that the snapshot indexes
                    // refer to the rebuilt items. Rebuilding keeps each list's selected index.
                    CreateFunctionItem();
                    CreateMacroItems();

                    // Snapshot that Cancel and Close read back.
                    m_iLastFunctionIndex = CbFunction.SelectedIndex;
                    m_iLastMouseSelectedIndex = CbMouseFunction.SelectedIndex;
                    m_strLastKeyboardSelectedName = TbKeyboardName.Text;
                    m_iLastMultimediaSelectedIndex = CbMultimedia.SelectedIndex;
                    m_iLastWindowsShortcutsSelectedIndex = CbWindowsShortcuts.SelectedIndex;
                    m_iLastMacroSelectedIndex = CbMacro.SelectedIndex;
                    BtnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
                    BtnOK.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");

                    // Clears any leftovers from an earlier capture. TbKeyboardName keeps its text
                    // until a new key is accepted.
                    reSetCombinedKey();
                }
                else
                {

                }
            }

            catch (Exception exception)
            {
                // A failure during setup is only written to the debugger output. The window still
                // appears, possibly with stale labels or lists.
                OutputDebugString("[P305][KeyAssignment_VisibleChanged] Exception: " + exception.Message.ToString());
            }

        }

        /// <summary>
        /// 設置按鈕名稱
        /// </summary>
        /// <param name="sender">視窗物件</param>
        /// <param name="strBtnName">按鈕名稱</param>
        public void SetButtonName(object sender, string strBtnName)
        {
            // Must be called before the window is shown, because the title is built from
            // strBtnName only when visibility changes to true.
            m_strBtnName = strBtnName;
            m_sender = sender;
        }

        /// <summary>
        /// 加入 ComboBox 的 Items
        /// </summary>
        public void CreateFunctionItem()
        {
            // Category labels are refreshed from MultiLang on each call. The three lists below are
            // rebuilt from Define.KeyTable arrays, translated item by item, and each list's
            // selected index is saved before Clear and restored afterwards.
            int selectedIndex = -1;
            TbMsFunc.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mouse Function");
            TbKbFunc.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Keyboard Function");
            TbMacro.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Macro");
            TbWinShortcuts.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Windows Shortcuts");
            TbMultiMedia.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Multi-media");
            

            // CbMouseFunction
            selectedIndex = CbMouseFunction.SelectedIndex;
            CbMouseFunction.Items.Clear();
            // Item i of each list matches entry i of its KeyTable array, so the selected index
            // also serves as the table index.
            for (int i = 0; i < Define.KeyTable.MOUSE_NAME.Length; i++)
            {
                ComboBoxItem cbItem = new ComboBoxItem();
                cbItem.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                cbItem.PreviewMouseLeftButtonDown += Function_PreviewMouseLeftButtonDown;
                cbItem.PreviewMouseLeftButtonUp += Function_PreviewMouseLeftButtonUp;
                cbItem.MouseMove += Function_MouseMove;
                cbItem.MouseLeave += Function_MouseLeave;
                CbMouseFunction.Items.Add(cbItem);
            }
            CbMouseFunction.SelectedIndex = selectedIndex;

            // CbWindowsShortcuts
            selectedIndex = CbWindowsShortcuts.SelectedIndex;
            CbWindowsShortcuts.Items.Clear();
            for (int i = 0; i < Define.KeyTable.WINDOWS_SHORTCUTS.Length; i++)
            {
                ComboBoxItem cbItem = new ComboBoxItem();
                cbItem.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.WINDOWS_SHORTCUTS[i]);
                cbItem.PreviewMouseLeftButtonDown += Function_PreviewMouseLeftButtonDown;
                cbItem.PreviewMouseLeftButtonUp += Function_PreviewMouseLeftButtonUp;
                cbItem.MouseMove += Function_MouseMove;
                cbItem.MouseLeave += Function_MouseLeave;
                CbWindowsShortcuts.Items.Add(cbItem);
            }
            CbWindowsShortcuts.SelectedIndex = selectedIndex;

            // CbMultimedia
            selectedIndex = CbMultimedia.SelectedIndex;
            CbMultimedia.Items.Clear();
            for (int i = 0; i < Define.KeyTable.MULTIMEDIA.Length; i++)
            {
                ComboBoxItem cbItem = new ComboBoxItem();
                cbItem.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                cbItem.PreviewMouseLeftButtonDown += Function_PreviewMouseLeftButtonDown;
                cbItem.PreviewMouseLeftButtonUp += Function_PreviewMouseLeftButtonUp;
                cbItem.MouseMove += Function_MouseMove;
                cbItem.MouseLeave += Function_MouseLeave;
                CbMultimedia.Items.Add(cbItem);
            }
            CbMultimedia.SelectedIndex = selectedIndex;
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // sender is cast to Button, so only buttons may be wired to this handler.
            if ((Button)sender == BtnOK)
            {
                ((Buttons)Buttons.getInstance()).BtnSave.IsEnabled = true;

                // The current choices become the new baseline for a later Cancel.
                m_iLastMouseSelectedIndex = CbMouseFunction.SelectedIndex;
                m_strLastKeyboardSelectedName = TbKeyboardName.Text;
                m_iLastMultimediaSelectedIndex = CbMultimedia.SelectedIndex;
                m_iLastWindowsShortcutsSelectedIndex = CbWindowsShortcuts.SelectedIndex;
                m_iLastMacroSelectedIndex = CbMacro.SelectedIndex;

                // Precondition: m_sender must have been set by SetButtonName before this point.
                Button btn = (Button)m_sender;
                // The label changes only when the chosen category has a usable value: a
                // non-negative list index, or non-empty text for the keyboard. For example, with
                // Keyboard chosen but nothing captured, the button keeps its old label.
                if (CbFunction.SelectedIndex == (int)Define.Function.MOUSE && CbMouseFunction.SelectedIndex >= 0)
                    btn.Content = CbMouseFunction.SelectionBoxItem.ToString();
                else if (CbFunction.SelectedIndex == (int)Define.Function.KEYBOARD && TbKeyboardName.Text != string.Empty)
                    btn.Content = TbKeyboardName.Text;
                else if (CbFunction.SelectedIndex == (int)Define.Function.MACRO && CbMacro.SelectedIndex >= 0)
                    btn.Content = CbMacro.SelectionBoxItem.ToString();
                else if (CbFunction.SelectedIndex == (int)Define.Function.WINDOWS_SHORTCUTS && CbWindowsShortcuts.SelectedIndex >= 0)
                    btn.Content = CbWindowsShortcuts.SelectionBoxItem.ToString();
                else if (CbFunction.SelectedIndex == (int)Define.Function.MULTIMEDIA && CbMultimedia.SelectedIndex >= 0)
                    btn.Content = CbMultimedia.SelectionBoxItem.ToString();
                // Makes the next key captured in a later session start a new combination.
                keyboard_count_temp = 0;
            }
            else if ((Button)sender == BtnCancel || (Button)sender == BtnClose)
            {
                // Restores every snapshot value, dropping changes made while the dialog was open;
                // reSetCombinedKey then clears the capture buffers as well.
                CbFunction.SelectedIndex = m_iLastFunctionIndex;
                CbMouseFunction.SelectedIndex = m_iLastMouseSelectedIndex;
                TbKeyboardName.Text = m_strLastKeyboardSelectedName;
                CbMultimedia.SelectedIndex = m_iLastMultimediaSelectedIndex;
                CbWindowsShortcuts.SelectedIndex = m_iLastWindowsShortcutsSelectedIndex;
                CbMacro.SelectedIndex = m_iLastMacroSelectedIndex;
                reSetCombinedKey();
            }

            // The window is hidden rather than closed, so the shared instance can be shown again.
            this.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// 滑鼠經過時的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseMove_CbItem(object sender, MouseEventArgs e)
        {
            // Finds which of the five category items in CbFunction sent the event, turns its label
            // white and swaps its icon to the hover ("_o") image. A sender that matches none of
            // them leaves the icons unchanged.
            Image currentImage = null;
            ImageBrush ib = new ImageBrush();
            BitmapImage bmpI = null;
            BitmapImage bmpI2 = null;
            TextBlock tb = null;
            Grid item = null;

            OnMouseLeave_CbItem(null, null);

            if ((ComboBoxItem)sender == CbItemMsFunc)
            {
                tb = CbFunction.FindName("TbMsFunc") as TextBlock;
                tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                currentImage = CbFunction.FindName("ImgMsFunc") as Image;
                // siteoforigin URIs resolve relative to the folder the application runs from.
                // These PNG files must therefore exist on disk beside the program.
                bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/mouse_o.png"));
            }
            else if ((ComboBoxItem)sender == CbItemKbFunc)
            {
                tb = CbFunction.FindName("TbKbFunc") as TextBlock;
                tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                currentImage = CbFunction.FindName("ImgKbFunc") as Image;
                bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/key_o.png"));
            }
            else if ((ComboBoxItem)sender == CbItemMacro)
            {
                tb = CbFunction.FindName("TbMacro") as TextBlock;
                tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                currentImage = CbFunction.FindName("ImgMacro") as Image;
                bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/macro_o.png"));
            }
            else if ((ComboBoxItem)sender == CbItemMultiMedia)
            {
                tb = CbFunction.FindName("TbMultiMedia") as TextBlock;
                tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                currentImage = CbFunction.FindName("ImgMultiMedia") as Image;
                bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/media_o.png"));
            }
            else if ((ComboBoxItem)sender == CbItemWinShortcuts)
            {
                tb = CbFunction.FindName("TbWinShortcuts") as TextBlock;
                tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                currentImage = CbFunction.FindName("ImgWinShortcuts") as Image;
                bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/shortcut_o.png"));
            }

            // The source is assigned only when a category matched and the named Image was found.
            if (currentImage != null && bmpI != null)
                currentImage.Source = bmpI;
        }

        /// <summary>
        /// 滑鼠離開時的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseLeave_CbItem(object sender, MouseEventArgs e)
        {
            // Counterpart of OnMouseMove_CbItem: restores the normal ("_n") icon of the matching
            // category item. The label colour is set to the same white used on hover.
            Image currentImage = null;
            ImageBrush ib = new ImageBrush();
            BitmapImage bmpI = null;
            BitmapImage bmpI2 = null;
            TextBlock tb = null;
            Grid item = null;

            if ((ComboBoxItem)sender == CbItemMsFunc)
            {
                tb = CbFunction.FindName("TbMsFunc") as TextBlock;
                tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                currentImage = CbFunction.FindName("ImgMsFunc") as Image;
                bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/mouse_n.png"));
            }
            else if ((ComboBoxItem)sender == CbItemKbFunc)
            {
                tb = CbFunction.FindName("TbKbFunc") as TextBlock;
                tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                currentImage = CbFunction.FindName("ImgKbFunc") as Image;
                bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/key_n.png"));
            }
            else if ((ComboBoxItem)sender == CbItemMacro)
            {
                tb = CbFunction.FindName("TbMacro") as TextBlock;
                tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                currentImage = CbFunction.FindName("ImgMacro") as Image;
                bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/macro_n.png"));
            }
            else if ((ComboBoxItem)sender == CbItemMultiMedia)
            {
                tb = CbFunction.FindName("TbMultiMedia") as TextBlock;
                tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                currentImage = CbFunction.FindName("ImgMultiMedia") as Image;
                bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/media_n.png"));
            }
            else if ((ComboBoxItem)sender == CbItemWinShortcuts)
            {
                tb = CbFunction.FindName("TbWinShortcuts") as TextBlock;
                tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                currentImage = CbFunction.FindName("ImgWinShortcuts") as Image;
                bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/shortcut_n.png"));
            }

            if (currentImage != null && bmpI != null)
                currentImage.Source = bmpI;
        }

        private void OnMouseMove_Cb(object sender, MouseEventArgs e)
        {
            try
            {
                // For the selected category, looks up a named element and gives it the normal
                // image. The 'as Image' cast yields null for anything that is not an Image, and
                // then nothing changes; all exceptions are discarded.
                Image item = null;
                BitmapImage bmpI = null;

                if (CbFunction.IsDropDownOpen) // 若下拉開啟時，停止改圖片
                    return;

                if (CbFunction.SelectedIndex == (int)Define.Function.MOUSE)
                {
                    item = CbFunction.FindName("TbMsFunc") as Image;
                    bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/mouse_n.png"));
                }
                else if (CbFunction.SelectedIndex == (int)Define.Function.KEYBOARD)
                {
                    item = CbFunction.FindName("TbKbFunc") as Image;
                    bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/key_n.png"));
                }
                else if (CbFunction.SelectedIndex == (int)Define.Function.MACRO)
                {
                    item = CbFunction.FindName("TbMacro") as Image;
                    bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/macro_n.png"));
                }
                else if (CbFunction.SelectedIndex == (int)Define.Function.WINDOWS_SHORTCUTS)
                {
                    item = CbFunction.FindName("TbMultiMedia") as Image;
                    bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/media_n.png"));
                }
                else if (CbFunction.SelectedIndex == (int)Define.Function.MULTIMEDIA)
                {
                    item = CbFunction.FindName("TbWinShortcuts") as Image;
                    bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/shortcut_n.png"));
                }

                if (item != null && bmpI != null)
                    item.Source = bmpI;
            }

            catch (Exception)
            {
                 
            }
        }

        private void OnMouseLeave_Cb(object sender, MouseEventArgs e)
        {
            try
            {
                // Same pattern as OnMouseMove_Cb, but it looks up the elements named Item1 to
                // Item5 and also runs while the drop-down is open; any exception is discarded.
                Image item = null;
                BitmapImage bmpI = null;

                if (CbFunction.SelectedIndex == (int)Define.Function.MOUSE)
                {
                    item = CbFunction.FindName("Item1") as Image;
                    bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/mouse_n.png"));
                }
                else if (CbFunction.SelectedIndex == (int)Define.Function.KEYBOARD)
                {
                    item = CbFunction.FindName("Item2") as Image;
                    bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/key_n.png"));
                }
                else if (CbFunction.SelectedIndex == (int)Define.Function.MACRO)
                {
                    item = CbFunction.FindName("Item3") as Image;
                    bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/macro_n.png"));
                }
                else if (CbFunction.SelectedIndex == (int)Define.Function.WINDOWS_SHORTCUTS)
                {
                    item = CbFunction.FindName("Item4") as Image;
                    bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/media_n.png"));
                }
                else if (CbFunction.SelectedIndex == (int)Define.Function.MULTIMEDIA)
                {
                    item = CbFunction.FindName("Item5") as Image;
                    bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/shortcut_n.png"));
                }

                if (item != null && bmpI != null)
                    item.Source = bmpI;
            }

            catch (Exception)
            {
                 
            }
        }

        /// <summary>
        /// 按住滑鼠左鍵時的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Function_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// 放開滑鼠左鍵時的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Function_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// 滑鼠經過處理
        /// </summary>
        /// <param name="sender">物件</param>
        /// <param name="e">滑鼠事件</param>
        private void Function_MouseMove(object sender, MouseEventArgs e)
        {
            // Searches all four option lists for the sender. The matching item's "item" Grid gets
            // the hover background, and its "Content" TextBlock turns white.
            TextBlock tb = null;
            BitmapImage bmpI = null;
            ImageBrush ib = new ImageBrush();
            Grid item = null;

            bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/185x26_cb_item_o.png"));

            // item stays null when the sender belongs to none of these lists. This handler must
            // therefore be attached only to items created by CreateFunctionItem or
            // CreateMacroItems.
            for (int cnt = 0; cnt < CbMouseFunction.Items.Count; cnt++)
            {
                ComboBoxItem cbI = CbMouseFunction.Items[cnt] as ComboBoxItem;

                if ((ComboBoxItem)sender == cbI)
                {
                    item = cbI.Template.FindName("item", cbI) as Grid;
                    tb = cbI.Template.FindName("Content", cbI) as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
            }

            for (int cnt = 0; cnt < CbWindowsShortcuts.Items.Count; cnt++)
            {
                ComboBoxItem cbI = CbWindowsShortcuts.Items[cnt] as ComboBoxItem;

                if ((ComboBoxItem)sender == cbI)
                {
                    item = cbI.Template.FindName("item", cbI) as Grid;
                    tb = cbI.Template.FindName("Content", cbI) as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
            }

            for (int cnt = 0; cnt < CbMultimedia.Items.Count; cnt++)
            {
                ComboBoxItem cbI = CbMultimedia.Items[cnt] as ComboBoxItem;

                if ((ComboBoxItem)sender == cbI)
                {
                    item = cbI.Template.FindName("item", cbI) as Grid;
                    tb = cbI.Template.FindName("Content", cbI) as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
            }

            for (int cnt = 0; cnt < CbMacro.Items.Count; cnt++)
            {
                ComboBoxItem cbI = CbMacro.Items[cnt] as ComboBoxItem;

                if ((ComboBoxItem)sender == cbI)
                {
                    item = cbI.Template.FindName("item", cbI) as Grid;
                    tb = cbI.Template.FindName("Content", cbI) as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
            }

            // The brush is built from the hover image loaded above and applied as the Grid
            // background.
            ib.ImageSource = bmpI;
            item.Background = ib;
        }

        /// <summary>
        /// 滑鼠離開處理
        /// </summary>
        /// <param name="sender">物件</param>
        /// <param name="e">滑鼠事件</param>
        private void Function_MouseLeave(object sender, MouseEventArgs e)
        {
            // Reverses Function_MouseMove for the item the mouse left: restores the normal
            // background image and the grey #c8c8c8 text colour.
            TextBlock tb = null;
            BitmapImage bmpI = null;
            ImageBrush ib = new ImageBrush();
            Grid item = null;

            bmpI = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/ComboBox/185x26_cb_item_n.png"));

            for (int cnt = 0; cnt < CbMouseFunction.Items.Count; cnt++)
            {
                ComboBoxItem cbI = CbMouseFunction.Items[cnt] as ComboBoxItem;

                if ((ComboBoxItem)sender == cbI)
                {
                    item = cbI.Template.FindName("item", cbI) as Grid;
                    tb = cbI.Template.FindName("Content", cbI) as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                }
            }

            for (int cnt = 0; cnt < CbWindowsShortcuts.Items.Count; cnt++)
            {
                ComboBoxItem cbI = CbWindowsShortcuts.Items[cnt] as ComboBoxItem;

                if ((ComboBoxItem)sender == cbI)
                {
                    item = cbI.Template.FindName("item", cbI) as Grid;
                    tb = cbI.Template.FindName("Content", cbI) as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                }
            }

            for (int cnt = 0; cnt < CbMultimedia.Items.Count; cnt++)
            {
                ComboBoxItem cbI = CbMultimedia.Items[cnt] as ComboBoxItem;

                if ((ComboBoxItem)sender == cbI)
                {
                    item = cbI.Template.FindName("item", cbI) as Grid;
                    tb = cbI.Template.FindName("Content", cbI) as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                }
            }

            for (int cnt = 0; cnt < CbMacro.Items.Count; cnt++)
            {
                ComboBoxItem cbI = CbMacro.Items[cnt] as ComboBoxItem;

                if ((ComboBoxItem)sender == cbI)
                {
                    item = cbI.Template.FindName("item", cbI) as Grid;
                    tb = cbI.Template.FindName("Content", cbI) as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                }
            }

            ib.ImageSource = bmpI;
            item.Background = ib;
        }

        /// <summary>
        /// 功能選單改變事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Function_Cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every editor is hidden first, so at most one is visible after the switch. With no
            // selection (-1), all editors stay hidden.
            CbMouseFunction.Visibility = Visibility.Hidden;
            TbKeyboardName.Visibility = Visibility.Hidden;
            CbMacro.Visibility = Visibility.Hidden;
            CbWindowsShortcuts.Visibility = Visibility.Hidden;
            CbMultimedia.Visibility = Visibility.Hidden;
            if (CbFunction.SelectedIndex == (int)Define.Function.MOUSE)
                CbMouseFunction.Visibility = Visibility.Visible;
            else if (CbFunction.SelectedIndex == (int)Define.Function.KEYBOARD)
            {
                TbKeyboardName.Visibility = Visibility.Visible;
                // Focus sends key presses straight to the keyboard editor, whose preview key
                // events feed ParserKey.
                TbKeyboardName.Focus();
            }
               
            else if (CbFunction.SelectedIndex == (int)Define.Function.MACRO)
                CbMacro.Visibility = Visibility.Visible;
            else if (CbFunction.SelectedIndex == (int)Define.Function.WINDOWS_SHORTCUTS)
                CbWindowsShortcuts.Visibility = Visibility.Visible;
            else if (CbFunction.SelectedIndex == (int)Define.Function.MULTIMEDIA)
                CbMultimedia.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Every key press is parsed and then marked handled. This stops the editor's own input
        /// handling from inserting the typed character into TbKeyboardName.
        /// </summary>
        private void Keyboard_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            ParserKey(e);
            TbKeyboardName.Focus();
            e.Handled = true;
        }

        /// <summary>
        /// Only Print Screen (Key.Snapshot) is parsed on release; every other key-up is ignored.
        /// </summary>
        private void Keyboard_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Snapshot)
            {
                ParserKey(e);
                TbKeyboardName.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Adds the pressed key to the current combination and, if the key is accepted, rewrites
        /// TbKeyboardName from the buffers. If no key table entry matches, nothing changes.
        /// </summary>
        private void ParserKey(KeyEventArgs e)
        {
            bool key_ok = false;
            

            //無正常鍵
            if (sBuffer_normal == string.Empty)
            {
                // The buffers allow COMBO_COUNT entries in total. With no normal key yet, a full
                // set of system keys blocks further input; once a normal key is present, one slot
                // is reserved for its code, so capture stops at COMBO_COUNT - 1 system keys.
                if (sys_count >= (int)Define.KeyboardComboKeyNumber.COMBO_COUNT)  //如果已經有三個系統鍵
                    return;
            }
            //有正常鍵
            else
            {
                if (sys_count >= (int)Define.KeyboardComboKeyNumber.COMBO_COUNT - 1)  //如果已經有兩個系統鍵
                    return;
            }

            // keyboard_count_temp is zero for the first key at startup or after OK, so the buffers
            // are cleared and a new combination begins; later keys add to it.
            if (keyboard_count_temp == 0)
                reSetCombinedKey();
            

            // Scans the first 25 entries of the system-key table. A key matches by the string name
            // of e.Key in KEY_NAME_SYSTEM_KEY_S; the stored name and code come from
            // KEY_NAME_SYSTEM_KEY and KEY_CODE_SYSTEM_KEY at the same index.
            for (int i = 0; i < 25; i++)
            {
                if (Define.KeyTable.KEY_NAME_SYSTEM_KEY_S[i].Equals(e.Key.ToString()))
                {
                    // In WPF, a key pressed with Alt held arrives with e.Key set to Key.System and
                    // the real key in e.SystemKey. Three cases are therefore separated: Alt
                    // itself, another key under Alt (matched again on e.SystemKey), and a plain
                    // system key.
                    if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
                    {
                        bool same = false;

                        // A system key already in the buffer is not added twice. key_ok then stays
                        // false, and the key falls through to the normal-key search below.
                        for ( int j = 0; j < sys_count; j++)
                        {
                            if (sBuffer_sys[j] == Define.KeyTable.KEY_NAME_SYSTEM_KEY[i])
                                same = true;
                        }

                        if (same == false)
                        {
                            key_ok = true;
                            // Code and name are written at the same index before sys_count
                            // advances, keeping the two arrays aligned.
                            sBuffer_code[sys_count] = Define.KeyTable.KEY_CODE_SYSTEM_KEY[i];
                            sBuffer_sys[sys_count++] = Define.KeyTable.KEY_NAME_SYSTEM_KEY[i];
                        }
                    }
                    else if (e.Key.ToString().Equals("System"))  // 按住 Alt 時的系統鍵
                    {
                        if (Define.KeyTable.KEY_NAME_SYSTEM_KEY_S[i].Equals(e.SystemKey.ToString()))
                        { 
                            bool same = false;

                            for ( int j = 0; j < sys_count; j++)
                            {
                                if (sBuffer_sys[j] == Define.KeyTable.KEY_NAME_SYSTEM_KEY[i])
                                    same = true;
                            }

                            if ( same == false )
                            {
                                key_ok = true;
                                sBuffer_code[sys_count] = Define.KeyTable.KEY_CODE_SYSTEM_KEY[i];
                                sBuffer_sys[sys_count++] = Define.KeyTable.KEY_NAME_SYSTEM_KEY[i];
                            }
                        }
                    }
                    else // 正常系統鍵
                    {
                        bool same = false;
                        //check same button

                        for ( int j = 0 ; j < sys_count ; j++)
                        {
                            if ( sBuffer_sys[j] == Define.KeyTable.KEY_NAME_SYSTEM_KEY[i] )
                                same = true;
                        }

                        if ( same == false )
                        {
                            key_ok = true;
                            sBuffer_code[sys_count] = Define.KeyTable.KEY_CODE_SYSTEM_KEY[i];
                            sBuffer_sys[sys_count++] = Define.KeyTable.KEY_NAME_SYSTEM_KEY[i];
                        }
                    }
                    // Stops at the first table entry whose name matched, whether or not the key
                    // was added.
                    break;
                }
            }

            // Runs only when no system key was added. It scans the first 79 entries of the
            // normal-key table, matching either e.Key or e.SystemKey so that keys pressed with Alt
            // are found too; the first match replaces any earlier normal key.
            if (!key_ok)
            {
                for (int i = 0; i < 79; i++)
                {
                    if (Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL_S[i].Equals(e.Key.ToString()) || Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL_S[i].Equals(e.SystemKey.ToString()))
                    {
                        sBuffer_normal = Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[i];
                        sBuffer_normal_code = Define.KeyTable.KEY_CODE_COMBINE_KEY_NORMAL[i];
                        key_ok = true;
                        break;
                    }
                }
            }

            // If nothing matched, the display and the buffers stay as they were.
            if (key_ok)
            {
                // The text is rebuilt from scratch on every accepted key: system names in press
                // order joined with "+", then the normal key. For example, system names S1 and S2
                // with normal key N give "S1+S2+N", and keyboard_count becomes 3.
                TbKeyboardName.Text = string.Empty;

                keyboard_count = 0;

                for (int i = 0; i < sys_count; i++)
                {
                    if (i > 0)
                        TbKeyboardName.Text += "+";
                    TbKeyboardName.Text += sBuffer_sys[i];
                    keyboard_count++;
                }
                if (sBuffer_normal != string.Empty)
                {
                    if (TbKeyboardName.Text != string.Empty)
                        TbKeyboardName.Text += "+";

                    TbKeyboardName.Text += sBuffer_normal;
                    // The normal key's code goes into the slot right after the system codes. It is
                    // rewritten on each render, so a replaced normal key overwrites its old code.
                    sBuffer_code[keyboard_count++] = sBuffer_normal_code;

                    
                }

                // Saved so the next call continues this combination instead of clearing it.
                keyboard_count_temp = keyboard_count;

                TbKeyboardName.Focus();
            }

                
              
        }  
    }
}
