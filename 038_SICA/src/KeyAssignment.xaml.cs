/*
 * Shows a pop-up window where the user picks what a chosen button should do: a mouse function, a
 * typed key combination, a macro file, a Windows shortcut or a multimedia action. A caller passes
 * the target button through SetButtonName and then shows the window. Each time it becomes visible
 * it localises its labels, rebuilds the option lists and snapshots the current choices, so Cancel
 * or Close can restore them while OK copies the chosen label onto the target button. Key presses
 * in the keyboard text box go through ParserKey, which builds a combination of at most three keys
 * and records its names and codes in the public arrays. The remaining handlers only swap item
 * backgrounds, text colours and icons for the press, hover and leave states.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.IO;


namespace SICA
{
    public partial class KeyAssignment : Window
    {
        /// <summary>
        /// True between a left-button press and its release on this element; while it is set,
        /// MouseMove repositions the element.
        /// </summary>
        private bool _isDragging = false;
        /// <summary>
        /// Where the pointer was inside this element at press time. It is subtracted on each move
        /// so the grabbed point stays under the pointer.
        /// </summary>
        private Point _mouseLocationWithinMe;
        /// <summary>
        /// Text key of the button being reassigned, set by SetButtonName. It is the lookup key for
        /// the localised title and description when the window is shown.
        /// </summary>
        private string m_strBtnName = string.Empty;
        /// <summary>
        /// The control that OK relabels. Button_Click casts it to Button, so SetButtonName must
        /// have passed a Button before OK is pressed.
        /// </summary>
        private object m_sender = null;
        /// <summary>
        /// The single shared window. Both getInstance and every constructor call set it, so the
        /// most recently built window is the one returned.
        /// </summary>
        private static KeyAssignment m_instance;
        /// <summary>
        /// Snapshot of the selections, taken each time the window becomes visible; Cancel and Close
        /// put these back. OK refreshes all of them except the function index.
        /// </summary>
        private int m_iLastFunctionIndex = -1;
        private int m_iLastMouseSelectedIndex = -1;
        private string m_strLastKeyboardSelectedName = string.Empty;
        private int m_iLastMultimediaSelectedIndex = -1;
        private int m_iLastWindowsShortcutsSelectedIndex = -1;
        private int m_iLastMacroSelectedIndex = -1;
        /// <summary>
        /// Copy of My_code taken at show time. It is copied back into My_code on Cancel or Close,
        /// so a discarded key capture leaves the codes as they were.
        /// </summary>
        private int[] m_iLastMyCode = new int[3];

        /// <summary>
        /// Number of modifier-key names currently held in sBuffer_sys, from 0 to 3.
        /// </summary>
        int sys_count = 0;
        /// <summary>
        /// Total keys in the combination last shown in TbKeyboardName: the modifiers, plus one if a
        /// normal key is set.
        /// </summary>
        public int keyboard_count = 0;
        /// <summary>
        /// Zero means the next captured key starts a new combination. ParserKey sets it to
        /// keyboard_count after each accepted key, and OK, Cancel and Close set it back to 0.
        /// </summary>
        private int keyboard_count_temp = 0;
        /// <summary>
        /// Display name of the single non-modifier key. A later normal key replaces it rather than
        /// adding a second one.
        /// </summary>
        string sBuffer_normal = string.Empty;
        /// <summary>
        /// Modifier names in the order they were pressed. They are always shown ahead of the normal
        /// key, whatever the press order.
        /// </summary>
        public string[] sBuffer_sys = { string.Empty, string.Empty, string.Empty };
        /// <summary>
        /// Code of the normal key from KEY_CODE_COMBINE_KEY_NORMAL. It is held until the display is
        /// rebuilt, so it can be placed after the modifiers in sBuffer_code.
        /// </summary>
        int sBuffer_normal_code = 0;
        /// <summary>
        /// Codes in display order: the modifier codes at indexes 0 to sys_count-1, then the normal
        /// key's code at index sys_count.
        /// </summary>
        public int[] sBuffer_code = new int[3];
        /// <summary>
        /// Counterpart of sBuffer_normal_code, taken from MY_KEYBOARD_KEY.
        /// </summary>
        int mycode = 0;
        /// <summary>
        /// Same layout as sBuffer_code, filled from the MY_ tables. Cancel and Close restore it
        /// from m_iLastMyCode.
        /// </summary>
        public int[] My_code = new int[3];

        /// <summary>
        /// Registers itself as the shared instance and hooks visibility, so each showing refreshes
        /// and snapshots the dialog. It also fills the option lists once up front.
        /// </summary>
        public KeyAssignment()
        {
            InitializeComponent();

            m_instance = this;

            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

            CreateFunctionItem();
            CreateMacroItems();
        }

        /// <summary>
        /// Returns the shared window, building it on first use. Because the constructor also stores
        /// itself, an instance created directly is returned here too.
        /// </summary>
        public static KeyAssignment getInstance()
        {
            if (m_instance == null)
                m_instance = new KeyAssignment();
            return m_instance;
        }

        /// <summary>
        /// Moves the whole window with the pointer. WPF's DragMove needs the left mouse button to
        /// be down, so this belongs on a left-button-down handler.
        /// </summary>
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            this.DragMove();
        }

        /// <summary>
        /// Begins a manual drag. It records the grab offset and captures the mouse, so move and
        /// release events still arrive after the pointer leaves this element.
        /// </summary>
        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _isDragging = true;
            _mouseLocationWithinMe = e.GetPosition(this);
            this.CaptureMouse();
        }

        /// <summary>
        /// Ends the drag and releases the capture taken at press time; without the release, other
        /// elements would stop receiving mouse input.
        /// </summary>
        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isDragging = false;
            this.ReleaseMouseCapture();
        }

        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragging)
            {
                // Places the element through Canvas attached properties at the pointer position
                // minus the grab offset. For example, grabbed at (10,5) with the pointer at
                // (110,55) in the parent gives Left 100 and Top 50. These properties only affect
                // layout when the parent is a Canvas.
                Point mouseLocationWithinParent = e.GetPosition(this.Parent as UIElement);
                Canvas.SetLeft(this, mouseLocationWithinParent.X - _mouseLocationWithinMe.X);
                Canvas.SetTop(this, mouseLocationWithinParent.Y - _mouseLocationWithinMe.Y);
            }
        }

        /// <summary>
        /// Rebuilds the macro list from the *.GMAC entries in MACRO_DIR. Each item is labelled with
        /// the localised lookup of its file name without extension and gets the same press, hover
        /// and leave handlers as the other lists. If the directory is missing, the list is left
        /// empty.
        /// </summary>
        public void CreateMacroItems()
        {
            // The selection is kept by position and restored after the rebuild. If macro files
            // were added or removed, the same index may now name a different macro.
            m_iLastMacroSelectedIndex = CbMacro.SelectedIndex;
            CbMacro.Items.Clear();

            if (Directory.Exists(ElteVex.Define.MACRO_DIR))
            {
                string[] MacroAll;
                MacroAll = Directory.GetFileSystemEntries(ElteVex.Define.MACRO_DIR, "*.GMAC");
                for (int i = 0; i < MacroAll.Length; i++)
                {
                    ComboBoxItem MacroContentItem = new ComboBoxItem();
                    MacroContentItem.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, System.IO.Path.GetFileNameWithoutExtension(MacroAll[i]));
                    // These handlers locate the item by searching CbMouseFunction,
                    // CbWindowsShortcuts, CbMultimedia and CbMacro, so an item must sit in one of
                    // those lists to be restyled.
                    MacroContentItem.PreviewMouseLeftButtonDown += Function_PreviewMouseLeftButtonDown;
                    MacroContentItem.PreviewMouseLeftButtonUp += Function_PreviewMouseLeftButtonUp;
                    MacroContentItem.MouseMove += Function_MouseMove;
                    MacroContentItem.MouseLeave += Function_MouseLeave;
                    CbMacro.Items.Add(MacroContentItem);
                }
            }

            CbMacro.SelectedIndex = m_iLastMacroSelectedIndex;
        }

        /// <summary>
        /// Clears the modifier names, their codes, the normal key name and both counts, so the next
        /// key starts a fresh combination. It does not touch My_code, sBuffer_normal_code or
        /// mycode.
        /// </summary>
        public void reSetCombinedKey()
        {
            sys_count = 0;
            keyboard_count = 0;
            sBuffer_normal = string.Empty;

            for (int i = 0; i < 3; i++)
            {
                sBuffer_sys[i] = string.Empty;
                sBuffer_code[i] = 0;
            }
        }

        /// <summary>
        /// Runs on every show and hide, but only acts when the window becomes visible.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool bFlag = (bool)e.NewValue;

                if (bFlag)
                {
                    // Title and description are looked up with the name set by SetButtonName. The
                    // description key drops the spaces and adds ' change to be', so 'Left Button'
                    // becomes 'LeftButton change to be'; a colon is then appended to the result.
                    LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, m_strBtnName);
                    LblDescription.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, m_strBtnName.Replace(" ", "") + " change to be") + ":";

                    // The lists are rebuilt on each showing, so their labels follow the current
                    // MainPage.LANGUAGE_CODE and the macro list picks up new or removed files.
                    CreateFunctionItem();
                    CreateMacroItems();

                    // This snapshot is taken after the rebuild, which puts back each previous
                    // index, so Cancel returns to exactly what was shown on opening.
                    m_iLastFunctionIndex = CbFunction.SelectedIndex;
                    m_iLastMouseSelectedIndex = CbMouseFunction.SelectedIndex;
                    m_strLastKeyboardSelectedName = TbKeyboardName.Text;
                    m_iLastMultimediaSelectedIndex = CbMultimedia.SelectedIndex;
                    m_iLastWindowsShortcutsSelectedIndex = CbWindowsShortcuts.SelectedIndex;
                    m_iLastMacroSelectedIndex = CbMacro.SelectedIndex;
                    My_code.CopyTo(m_iLastMyCode, 0);

                    BtnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
                    BtnOK.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
                }
            }
            catch (Exception ex)
            {
                // Any failure while preparing the window is reported in a message box instead of
                // escaping the event handler.
                MessageBox.Show("[SICA][KeyAssignment_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Must be called before showing. It sets the text key used for the title and description,
        /// and the button that OK relabels.
        /// </summary>
        public void SetButtonName(object sender, string strBtnName)
        {
            m_strBtnName = strBtnName;
            m_sender = sender;
        }

        /// <summary>
        /// Localises the five category labels in CbFunction and rebuilds the mouse, Windows
        /// shortcut and multimedia lists from their Define.KeyTable name arrays, translating each
        /// entry. Each list's selected index is read before clearing, because clearing drops the
        /// selection, and is put back afterwards so the chosen position survives a language change.
        /// </summary>
        public void CreateFunctionItem()
        {
            int iLastIndex = -1;

            string il;
            il = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mouse Function");
            TbMsFunc.Text = il;

            il = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Keyboard Function");
            TbKbFunc.Text = il;

            il = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Macro");
            TbMacro.Text = il;

            il = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Windows Shortcuts");
            TbWinShortcuts.Text = il;

            il = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Multi-media");
            TbMultiMedia.Text = il;

            iLastIndex = CbMouseFunction.SelectedIndex;
            CbMouseFunction.Items.Clear();
            for (int i = 0; i < Define.KeyTable.MOUSE_NAME.Length; i++)
            {
                ComboBoxItem MouseContentItem = new ComboBoxItem();
                il = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                MouseContentItem.Content = il;
                MouseContentItem.PreviewMouseLeftButtonDown += Function_PreviewMouseLeftButtonDown;
                MouseContentItem.PreviewMouseLeftButtonUp += Function_PreviewMouseLeftButtonUp;
                MouseContentItem.MouseMove += Function_MouseMove;
                MouseContentItem.MouseLeave += Function_MouseLeave;
                CbMouseFunction.Items.Add(MouseContentItem);
            }
            CbMouseFunction.SelectedIndex = iLastIndex;

            iLastIndex = CbWindowsShortcuts.SelectedIndex;
            CbWindowsShortcuts.Items.Clear();
            for (int i = 0; i < Define.KeyTable.WINDOWS_SHORTCUTS.Length; i++)
            {
                ComboBoxItem WinShortcutsContentItem = new ComboBoxItem();
                il = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.WINDOWS_SHORTCUTS[i]);
                WinShortcutsContentItem.Content = il;
                WinShortcutsContentItem.PreviewMouseLeftButtonDown += Function_PreviewMouseLeftButtonDown;
                WinShortcutsContentItem.PreviewMouseLeftButtonUp += Function_PreviewMouseLeftButtonUp;
                WinShortcutsContentItem.MouseMove += Function_MouseMove;
                WinShortcutsContentItem.MouseLeave += Function_MouseLeave;
                CbWindowsShortcuts.Items.Add(WinShortcutsContentItem);
            }
            CbWindowsShortcuts.SelectedIndex = iLastIndex;

            iLastIndex = CbMultimedia.SelectedIndex;
            CbMultimedia.Items.Clear();
            for (int i = 0; i < Define.KeyTable.MULTIMEDIA.Length; i++)
            {
                ComboBoxItem MultimediaContentItem = new ComboBoxItem();
                il = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                MultimediaContentItem.Content = il;
                MultimediaContentItem.PreviewMouseLeftButtonDown += Function_PreviewMouseLeftButtonDown;
                MultimediaContentItem.PreviewMouseLeftButtonUp += Function_PreviewMouseLeftButtonUp;
                MultimediaContentItem.MouseMove += Function_MouseMove;
                MultimediaContentItem.MouseLeave += Function_MouseLeave;
                CbMultimedia.Items.Add(MultimediaContentItem);
            }
            CbMultimedia.SelectedIndex = iLastIndex;
        }

        /// <summary>
        /// Shared click handler for OK, Cancel and Close. Every path ends by hiding the window.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            if ((Button)sender == BtnOK)
            {
                // Enables the save button on the Buttons singleton so the new assignment can be
                // saved.
                Buttons.getInstance().BtnSave.IsEnabled = true;

                // The new selections become the baseline that a later Cancel returns to.
                m_iLastMouseSelectedIndex = CbMouseFunction.SelectedIndex;
                m_strLastKeyboardSelectedName = TbKeyboardName.Text;
                m_iLastMultimediaSelectedIndex = CbMultimedia.SelectedIndex;
                m_iLastWindowsShortcutsSelectedIndex = CbWindowsShortcuts.SelectedIndex;
                m_iLastMacroSelectedIndex = CbMacro.SelectedIndex;

                Button tButton = (Button)m_sender;

                // The target gets a new label only when the chosen category has a usable value: a
                // selected item for the lists, or non-empty text for the keyboard box. Otherwise
                // its content is left unchanged. The CbFunction indexes are 0 mouse, 1 keyboard, 2
                // macro, 3 Windows shortcuts and 4 multimedia.
                if (CbFunction.SelectedIndex == 0 && CbMouseFunction.SelectedIndex >= 0)
                    tButton.Content = CbMouseFunction.SelectionBoxItem.ToString();
                else if (CbFunction.SelectedIndex == 1 && !TbKeyboardName.Text.Equals(""))
                    tButton.Content = TbKeyboardName.Text;
                else if (CbFunction.SelectedIndex == 2 && CbMacro.SelectedIndex >= 0)
                    tButton.Content = CbMacro.SelectionBoxItem.ToString();
                else if (CbFunction.SelectedIndex == 3 && CbWindowsShortcuts.SelectedIndex >= 0)
                    tButton.Content = CbWindowsShortcuts.SelectionBoxItem.ToString();
                else if (CbFunction.SelectedIndex == 4 && CbMultimedia.SelectedIndex >= 0)
                    tButton.Content = CbMultimedia.SelectionBoxItem.ToString();
                // Makes the next key press start a new combination rather than extend the accepted
                // one.
                keyboard_count_temp = 0;
            }
            else if ((Button)sender == BtnCancel || (Button)sender == BtnClose)
            {
                // Puts back every choice captured when the window was shown, including the key
                // codes, and clears the capture buffers.
                CbFunction.SelectedIndex = m_iLastFunctionIndex;
                CbMouseFunction.SelectedIndex = m_iLastMouseSelectedIndex;
                TbKeyboardName.Text = m_strLastKeyboardSelectedName;
                CbMultimedia.SelectedIndex = m_iLastMultimediaSelectedIndex;
                CbWindowsShortcuts.SelectedIndex = m_iLastWindowsShortcutsSelectedIndex;
                CbMacro.SelectedIndex = m_iLastMacroSelectedIndex;
                keyboard_count_temp = 0;
                reSetCombinedKey();
                m_iLastMyCode.CopyTo(My_code, 0);
            }
            // Hiding rather than closing keeps the single instance usable for the next showing.
            this.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Press styling for the five fixed category items of CbFunction. The item's 'item' grid
        /// gets the pressed background, and the matching category's text turns white while its icon
        /// switches to the highlighted image. The sender must be one of CbFunction's items whose
        /// template contains an 'item' element, because the grid found there is used without a
        /// check.
        /// </summary>
        private void Function_CbItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image Img = null;
            ImageBrush Brush = new ImageBrush();
            BitmapImage Bmp = null;
            BitmapImage BmpR = null;

            TextBlock content_text = null;
            Grid item_Grid = null;
            // siteoforigin pack URIs resolve against the application's launch location rather than
            // embedded resources, so these image files must exist on disk there.
            BmpR = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/185x26_cb_item_d.png"));

            for (int i = 0;i<CbFunction.Items.Count;i++)
            {
                ComboBoxItem item = CbFunction.Items[i] as ComboBoxItem;
                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    break;
                }
            }
            
            Brush.ImageSource = BmpR;
            item_Grid.Background = Brush;

            // Only the five category items named in XAML are matched here; any other sender keeps
            // its icon and text colour.
            if ((ComboBoxItem)sender == CbItemMsFunc)
            {
                content_text = CbFunction.FindName("TbMsFunc") as TextBlock;
                content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                Img = CbFunction.FindName("ImgMsFunc") as Image;
                Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/mouse_o.png"));
            }
            else if ((ComboBoxItem)sender == CbItemKbFunc)
            {
                content_text = CbFunction.FindName("TbKbFunc") as TextBlock;
                content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                Img = CbFunction.FindName("ImgKbFunc") as Image;
                Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/key_o.png"));
            }
            else if ((ComboBoxItem)sender == CbItemMacro)
            {
                content_text = CbFunction.FindName("TbMacro") as TextBlock;
                content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                Img = CbFunction.FindName("ImgMacro") as Image;
                Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/macro_o.png"));
            }
            else if ((ComboBoxItem)sender == CbItemMultiMedia)
            {
                content_text = CbFunction.FindName("TbMultiMedia") as TextBlock;
                content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                Img = CbFunction.FindName("ImgMultiMedia") as Image;
                Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/media_o.png"));
            }
            else if ((ComboBoxItem)sender == CbItemWinShortcuts)
            {
                content_text = CbFunction.FindName("TbWinShortcuts") as TextBlock;
                content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                Img = CbFunction.FindName("ImgWinShortcuts") as Image;
                Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/shortcut_o.png"));
            }

            if (Img != null && Bmp != null)
                Img.Source = Bmp;
        }

        /// <summary>
        /// Release counterpart of the press handler. It restores the normal background, the grey
        /// #8c8c8c text and the normal icon for the category item that was released.
        /// </summary>
        private void Function_CbItem_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Image Img = null;
            ImageBrush Brush = new ImageBrush();
            BitmapImage Bmp = null;
            BitmapImage BmpR = null;

            TextBlock content_text = null;
            Grid item_Grid = null;
            BmpR = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/185x26_cb_item_n.png"));

            for (int i = 0; i < CbFunction.Items.Count; i++)
            {
                ComboBoxItem item = CbFunction.Items[i] as ComboBoxItem;
                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid ;
                    break;
                }
            }

            Brush.ImageSource = BmpR;
            item_Grid.Background = Brush;

            if ((ComboBoxItem)sender == CbItemMsFunc)
            {
                content_text = CbFunction.FindName("TbMsFunc") as TextBlock;
                content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                Img = CbFunction.FindName("ImgMsFunc") as Image;
                Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/mouse_n.png"));
            }
            else if ((ComboBoxItem)sender == CbItemKbFunc)
            {
                content_text = CbFunction.FindName("TbKbFunc") as TextBlock;
                content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                Img = CbFunction.FindName("ImgKbFunc") as Image;
                Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/key_n.png"));
            }
            else if ((ComboBoxItem)sender == CbItemMacro)
            {
                content_text = CbFunction.FindName("TbMacro") as TextBlock;
                content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                Img = CbFunction.FindName("ImgMacro") as Image;
                Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/macro_n.png"));
            }
            else if ((ComboBoxItem)sender == CbItemMultiMedia)
            {
                content_text = CbFunction.FindName("TbMultiMedia") as TextBlock;
                content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                Img = CbFunction.FindName("ImgMultiMedia") as Image;
                Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/media_n.png"));
            }
            else if ((ComboBoxItem)sender == CbItemWinShortcuts)
            {
                content_text = CbFunction.FindName("TbWinShortcuts") as TextBlock;
                content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                Img = CbFunction.FindName("ImgWinShortcuts") as Image;
                Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/shortcut_n.png"));
            }

            if (Img != null && Bmp != null)
                Img.Source = Bmp;
        }

        /// <summary>
        /// Press styling for items of the four option lists. The sender is searched for in every
        /// list; its 'Content' text turns white and its 'item' grid gets the pressed background.
        /// The sender must be an item of one of these lists, since the grid found here is then used
        /// unchecked.
        /// </summary>
        private void Function_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock content_text = null;
            BitmapImage Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/185x26_cb_item_d.png"));
            ImageBrush Brush = new ImageBrush();
            Grid item_Grid = null;

            // The loops do not stop at a match, but each item belongs to a single list, so only
            // one assignment happens.
            for (int i = 0; i < CbMouseFunction.Items.Count; i++)
            {
                ComboBoxItem item = CbMouseFunction.Items[i] as ComboBoxItem;
                
                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
            }

            for (int i = 0; i < CbWindowsShortcuts.Items.Count; i++)
            {
                ComboBoxItem item = CbWindowsShortcuts.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
            }

            for (int i = 0; i < CbMultimedia.Items.Count; i++)
            {
                ComboBoxItem item = CbMultimedia.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
            }

            for (int i = 0; i < CbMacro.Items.Count; i++)
            {
                ComboBoxItem item = CbMacro.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
            }

            Brush.ImageSource = Bmp;
            item_Grid.Background = Brush;
        }

        /// <summary>
        /// Release styling: the released item gets the normal background and grey text, the same
        /// look the leave handler applies.
        /// </summary>
        private void Function_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TextBlock content_text = null;
            BitmapImage Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/185x26_cb_item_n.png"));
            ImageBrush Brush = new ImageBrush();
            Grid item_Grid = null;

            for (int i = 0; i < CbMouseFunction.Items.Count; i++)
            {
                ComboBoxItem item = CbMouseFunction.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                }
            }

            for (int i = 0; i < CbWindowsShortcuts.Items.Count; i++)
            {
                ComboBoxItem item = CbWindowsShortcuts.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                }
            }

            for (int i = 0; i < CbMultimedia.Items.Count; i++)
            {
                ComboBoxItem item = CbMultimedia.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                }
            }

            for (int i = 0; i < CbMacro.Items.Count; i++)
            {
                ComboBoxItem item = CbMacro.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                }
            }

            Brush.ImageSource = Bmp;
            item_Grid.Background = Brush;
        }

        /// <summary>
        /// Hover styling: the item under the pointer gets the hover background while its text stays
        /// grey. MouseMove fires repeatedly, so the bitmap and brush are rebuilt on every move.
        /// </summary>
        private void Function_MouseMove(object sender, MouseEventArgs e)
        {
            TextBlock content_text = null;
            BitmapImage Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/185x26_cb_item_o.png"));
            ImageBrush Brush = new ImageBrush();
            Grid item_Grid = null;

            for (int i = 0; i < CbMouseFunction.Items.Count; i++)
            {
                ComboBoxItem item = CbMouseFunction.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                }
            }

            for (int i = 0; i < CbWindowsShortcuts.Items.Count; i++)
            {
                ComboBoxItem item = CbWindowsShortcuts.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                }
            }

            for (int i = 0; i < CbMultimedia.Items.Count; i++)
            {
                ComboBoxItem item = CbMultimedia.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                }
            }

            for (int i = 0; i < CbMacro.Items.Count; i++)
            {
                ComboBoxItem item = CbMacro.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                }
            }

            Brush.ImageSource = Bmp;
            item_Grid.Background = Brush;
        }

        /// <summary>
        /// Restores the normal background and grey text once the pointer leaves an item, undoing
        /// the hover or pressed look.
        /// </summary>
        private void Function_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock content_text = null;
            BitmapImage Bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/ComboBox/185x26_cb_item_n.png"));
            ImageBrush Brush = new ImageBrush();
            Grid item_Grid = null;

            for (int i = 0; i < CbMouseFunction.Items.Count; i++)
            {
                ComboBoxItem item = CbMouseFunction.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                }
            }

            for (int i = 0; i < CbWindowsShortcuts.Items.Count; i++)
            {
                ComboBoxItem item = CbWindowsShortcuts.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                }
            }

            for (int i = 0; i < CbMultimedia.Items.Count; i++)
            {
                ComboBoxItem item = CbMultimedia.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                }
            }

            for (int i = 0; i < CbMacro.Items.Count; i++)
            {
                ComboBoxItem item = CbMacro.Items[i] as ComboBoxItem;

                if ((ComboBoxItem)sender == item)
                {
                    item_Grid = item.Template.FindName("item", item) as Grid;
                    content_text = item.Template.FindName("Content", item) as TextBlock;
                    content_text.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
                }
            }

            Brush.ImageSource = Bmp;
            item_Grid.Background = Brush;
        }

        /// <summary>
        /// Shows only the value control that matches the chosen category. All five are hidden
        /// first, so a previous choice never stays visible; with no category selected (index -1),
        /// all of them stay hidden.
        /// </summary>
        private void Function_Cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CbMouseFunction.Visibility = System.Windows.Visibility.Hidden;
            TbKeyboardName.Visibility = System.Windows.Visibility.Hidden;
            CbMacro.Visibility = System.Windows.Visibility.Hidden;
            CbWindowsShortcuts.Visibility = System.Windows.Visibility.Hidden;
            CbMultimedia.Visibility = System.Windows.Visibility.Hidden;

            if (CbFunction.SelectedIndex == 0)
                CbMouseFunction.Visibility = System.Windows.Visibility.Visible;
            else if (CbFunction.SelectedIndex == 1)
            {
                TbKeyboardName.Visibility = System.Windows.Visibility.Visible;
                // Focus goes to the text box so key presses reach Keyboard_PreviewKeyDown straight
                // away.
                TbKeyboardName.Focus();
            }
            else if (CbFunction.SelectedIndex == 2)
                CbMacro.Visibility = System.Windows.Visibility.Visible;
            else if (CbFunction.SelectedIndex == 3)
                CbWindowsShortcuts.Visibility = System.Windows.Visibility.Visible;

            // A separate if rather than else-if, but the indexes are exclusive, so the result is
            // the same.
            if (CbFunction.SelectedIndex == 4)
                CbMultimedia.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Every key press in the keyboard box is parsed into the combination. It is marked handled
        /// so the text box never types the character itself; only ParserKey sets the text.
        /// </summary>
        private void Keyboard_PreviewKeyDown(object sender, KeyEventArgs e) 
        {
            ParserKey(e);
            TbKeyboardName.Focus();
            e.Handled = true;
        }
        
        /// <summary>
        /// Only the Snapshot key is parsed on release; all other keys are parsed on key down.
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
        /// Adds one key to the combination being captured. The key is looked up first in the
        /// 25-entry system-key tables, and only if none is added there, in the 79-entry normal-key
        /// tables. When a key is accepted, the display string and the code arrays are rebuilt from
        /// the buffers, modifiers first. At most three keys fit: three modifiers, or up to two
        /// modifiers plus one normal key.
        /// </summary>
        private void ParserKey(KeyEventArgs e)
        {
            bool bKeyAdded = false;
            
            // The limit is checked on the buffers as they stand, before the fresh-start reset
            // below. With no normal key, three modifiers fill the combination; with a normal key
            // set, two modifiers do.
            if (sBuffer_normal == "")
            {
                if (sys_count >= 3)
                    return;
            }
            else
            {
                if (sys_count >= 2)
                    return;
            }
            
            // For the first key after construction, OK, Cancel or Close, the old combination is
            // discarded before this key is added.
            if (keyboard_count_temp == 0)
                reSetCombinedKey();

            // KEY_NAME_SYSTEM_KEY_S holds the names matched against the Key enum's text.
            // KEY_NAME_SYSTEM_KEY, KEY_CODE_SYSTEM_KEY and MY_SYSTEM_KEYBOARD_KEY hold the shown
            // name and the two codes at the same index.
            for (int i = 0; i < 25; i++)
            {
                if (Define.KeyTable.KEY_NAME_SYSTEM_KEY_S[i].Equals(e.Key.ToString()))
                {
                    // While Alt is held, WPF reports Key.System with the real key in SystemKey.
                    // This branch handles left or right Alt for the matched entry.
                    if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
                    {
                        // A modifier already in the combination is not added twice. In that case
                        // bKeyAdded stays false and the key goes on to the normal-key lookup.
                        bool bExist = false;
                        for (int j = 0; j < sys_count; j++)
                        {
                            if (sBuffer_sys[j] == Define.KeyTable.KEY_NAME_SYSTEM_KEY[i])
                                bExist = true;
                        }
                        if (!bExist)
                        {
                            bKeyAdded = true;
                            sBuffer_code[sys_count] = Define.KeyTable.KEY_CODE_SYSTEM_KEY[i];
                            My_code[sys_count] = Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY[i];
                            sBuffer_sys[sys_count++] = Define.KeyTable.KEY_NAME_SYSTEM_KEY[i];
                        }
                    }
                    else if (e.Key.ToString().Equals("System"))
                    {
                        // For a System key that is not Alt, the entry is added only when it also
                        // matches the SystemKey's name.
                        if (Define.KeyTable.KEY_NAME_SYSTEM_KEY_S[i].Equals(e.SystemKey.ToString()))
                        {
                            bool bExist = false;
                            for (int j = 0; j < sys_count; j++)
                            {
                                if (sBuffer_sys[j] == Define.KeyTable.KEY_NAME_SYSTEM_KEY[i])
                                    bExist = true;
                            }
                            if (!bExist)
                            {
                                bKeyAdded = true;
                                sBuffer_code[sys_count] = Define.KeyTable.KEY_CODE_SYSTEM_KEY[i];
                                My_code[sys_count] = Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY[i];
                                sBuffer_sys[sys_count++] =Define.KeyTable.KEY_NAME_SYSTEM_KEY[i];
                            }
                        }
                    }
                    else
                    {
                        bool bExist = false;
                        for (int j = 0; j < sys_count; j++)
                        {
                            if (sBuffer_sys[j] == Define.KeyTable.KEY_NAME_SYSTEM_KEY[i])
                                bExist = true;
                        }
                        if (!bExist)
                        {
                            bKeyAdded = true;
                            sBuffer_code[sys_count] = Define.KeyTable.KEY_CODE_SYSTEM_KEY[i];
                            My_code[sys_count] = Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY[i];
                            sBuffer_sys[sys_count++] = Define.KeyTable.KEY_NAME_SYSTEM_KEY[i];
                        }
                    }
                    // Stops at the first table entry whose name matches, whether or not a key was
                    // added.
                    break;
                }
            }

            if (!bKeyAdded)
            {
                // Both Key and SystemKey are compared, so a normal key pressed while Alt is held
                // (reported as Key.System) is still recognised.
                for (int i = 0; i < 79; i++)
                {
                    if (Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL_S[i].Equals(e.Key.ToString()) || Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL_S[i].Equals(e.SystemKey.ToString()))
                    {
                        // A second normal key replaces the first, so the combination never holds
                        // more than one.
                        sBuffer_normal = Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[i];
                        sBuffer_normal_code = Define.KeyTable.KEY_CODE_COMBINE_KEY_NORMAL[i];
                        mycode = Define.KeyTable.MY_KEYBOARD_KEY[i];
                        bKeyAdded = true;
                        break;
                    }
                }
            }

            if (bKeyAdded)
            {
                // The display is rebuilt from scratch: the modifiers joined by '+', then '+' and
                // the normal key. For example, a modifier pressed after a normal key still shows
                // modifier+key, with the modifier's codes at index 0 and the normal key's codes at
                // index 1.
                TbKeyboardName.Text = string.Empty;
                keyboard_count = 0;
                for (int i = 0; i < sys_count; i++)
                {
                    if (i > 0)
                        TbKeyboardName.Text = TbKeyboardName.Text + "+";
                    TbKeyboardName.Text = TbKeyboardName.Text + sBuffer_sys[i];
                    keyboard_count++;
                }
                if (sBuffer_normal != "")
                {
                    if (TbKeyboardName.Text != string.Empty)
                        TbKeyboardName.Text = TbKeyboardName.Text + "+";
                    TbKeyboardName.Text = TbKeyboardName.Text + sBuffer_normal;
                    // With no modifiers, all three My_code slots are zeroed first, so codes from
                    // an earlier combination do not linger beside the lone normal key.
                    if (keyboard_count == 0)
                    {
                        My_code[0] = 0;
                        My_code[1] = 0;
                        My_code[2] = 0;
                    }
                    // The normal key's codes go right after the modifiers, at index sys_count,
                    // which the limit check keeps at 2 or less.
                    My_code[keyboard_count] = mycode;
                    sBuffer_code[keyboard_count++] = sBuffer_normal_code;
                }
                
                // Non-zero from here on, so later keys extend this combination until OK, Cancel or
                // Close sets it back to 0.
                keyboard_count_temp = keyboard_count;
                TbKeyboardName.Focus();
            }
        }
    }
}
