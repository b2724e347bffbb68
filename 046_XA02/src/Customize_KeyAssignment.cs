/*
 * Edits the action bound to one key of a 16 by 8 key grid in a popup dialog. A caller passes the
 * key's position and label to SetKeyInfo, which reads that key's stored settings from the
 * KeyAssignment arrays into the controls. Picking a mode in cbKeyMode then shows the matching
 * panel through OnSelectionChanged. Pressing OK writes the controls back into the same arrays at
 * the remembered position, redraws the key on the Customize page and enables its save button,
 * while Close and Cancel only hide the dialog and its mask. Hover handlers swap icon images and
 * text colors, and the key preview handlers turn a pressed key into a key name for the
 * keyboard-function mode.
 */
namespace XA02 {
    using System;
    using System.Windows;
    using System.Runtime.InteropServices;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using System.Windows.Interop;

    /// <summary>
    /// Customize_KeyAssignment.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_KeyAssignment : Window
    {
        /// <summary>
        /// Sends text to an attached debugger; every handler here reports caught exceptions through
        /// it instead of letting them escape the UI event.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        [DllImport("user32.dll")]
        private static extern uint MapVirtualKey(uint uCode, uint uMapType);
        
        /// <summary>
        /// Returns the shared dialog, creating it on first use. SetKeyInfo and OnClick reach their
        /// controls through this instance, so whichever instance registered first is the one they
        /// fill and read.
        /// </summary>
        public static Customize_KeyAssignment getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize_KeyAssignment();

            return m_instance;
        }

        /// <summary>
        /// Grid dimensions used by every scan over the KeyAssignment and KeyTable arrays, which are
        /// indexed [column, row]; column runs 0 to 15 and row 0 to 7, giving 128 positions.
        /// </summary>
        private const int COL = 16;
        private const int ROW = 8;
        /// <summary>
        /// Position of the key being edited. SetKeyInfo sets it, and the OK branch of OnClick uses
        /// it as the array index for every stored value.
        /// </summary>
        private int m_iCol = 0, m_iRow = 0;
        /// <summary>
        /// Display name of the edited key, shown in tbKeyName only when the Default mode is
        /// selected.
        /// </summary>
        string m_strKeyName = string.Empty;
        protected bool _isDragging;
        private Point _mouseLocationWithinMe;
        /// <summary>
        /// Set by getInstance, or by the constructor's registration step for the first window
        /// built.
        /// </summary>
        private static Customize_KeyAssignment m_instance = null;

        /// <summary>
        /// The whole setup is inside one try block. If InitializeComponent or InitComboBox throws,
        /// the remaining steps, including the event hookup and self-registration, are skipped and
        /// only a debug message remains; getInstance still stores the new object.
        /// </summary>
        public Customize_KeyAssignment()
        {
            try {
                InitializeComponent();
                InitComboBox();
                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // A window built with new outside getInstance becomes the shared instance if none
                // exists yet, so later getInstance calls return it instead of creating a second
                // dialog.
                if (m_instance == null)
                    m_instance = this;
            }
            catch (Exception e)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// DragMove works only while the left mouse button is down, so this handler belongs on a
        /// left-button-down event; elsewhere WPF throws InvalidOperationException, which is not
        /// caught here.
        /// </summary>
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try {
                if ((bool)e.NewValue) {}
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][_IsVisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Fills the macro list from the .GMAC files in the Macro folder under the user's Personal
        /// folder, showing each file name without its extension. A macro is later identified by its
        /// position in this list, not by its name.
        /// </summary>
        private void InitComboBox()
        {
            cbAssignMacro.Items.Clear();
            string[] allfiles;
            if (System.IO.Directory.Exists(Environment.GetFolderPath
                (Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro")) {
                allfiles = System.IO.Directory.GetFileSystemEntries(Environment.GetFolderPath
                (Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro", "*.GMAC");
                foreach (string filename in allfiles) {
                    cbAssignMacro.Items.Add(System.IO.Path.GetFileNameWithoutExtension(filename));
                    // Set inside the loop, so the first macro is selected only when at least one
                    // file exists. With a missing or empty folder SelectedIndex stays -1, which
                    // the macro branch of OnClick treats as no macro chosen.
                    cbAssignMacro.SelectedIndex = 0;
                }
            }

            // These three lists start on their first entry; their items are not added in this
            // method.
            cbMouseFunc.SelectedIndex = 0;
            cbMultimedia.SelectedIndex = 0;
            cbWinShortcut.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads one key's stored settings into the dialog before it is shown. iCol and iRow must
        /// lie within the 16 by 8 KeyAssignment arrays, strKey is the label drawn in lblKey at the
        /// given font size, and strKeyName is kept for the Default panel. Every value is read from
        /// the arrays at [iCol, iRow], so the dialog shows what was last saved with OK, not what
        /// was last typed.
        /// </summary>
        public void SetKeyInfo(string strKeyName, int iCol, int iRow, string strKey, int size)
        {
            m_strKeyName = strKeyName;
            m_iCol = iCol;
            m_iRow = iRow;
            lblKey.Content = strKey;
            lblKey.FontSize = size;
            // Clearing the selection first makes the next assignment a real change even when the
            // stored mode equals the previous key's mode. SelectionChanged therefore always fires
            // and the panel, title and key name are refreshed for this key; the -1 step itself
            // matches no branch in OnSelectionChanged.
            cbKeyMode.SelectedIndex = -1;
            
            // Must come before the macro index is restored: selecting mode 3 runs
            // OnSelectionChanged, which clears and reloads cbAssignMacro and drops its selection,
            // so this order lets the stored macro index survive.
            cbKeyMode.SelectedIndex = KeyAssignment.getInstance().iSelectedMode[iCol, iRow];
            getInstance().tbKeyboardFunc.Text = KeyAssignment.getInstance().strKbFunc[iCol, iRow];
            getInstance().cbMouseFunc.SelectedIndex = KeyAssignment.getInstance().iMsFunc[iCol, iRow];
            getInstance().cbAssignMacro.SelectedIndex = KeyAssignment.getInstance().iAssignedMacro[iCol, iRow];
            // iLaunch holds 0 for program and 1 for website; any other value leaves both radio
            // buttons unchecked.
            if (KeyAssignment.getInstance().iLaunch[iCol, iRow] == 0)
                getInstance().rbLaunchPro.IsChecked = true;
            else if (KeyAssignment.getInstance().iLaunch[iCol, iRow] == 1)
                getInstance().rbLaunchWeb.IsChecked = true;
            else {
                getInstance().rbLaunchPro.IsChecked = false;
                getInstance().rbLaunchWeb.IsChecked = false;
            }
            // Path and URL are loaded regardless of iLaunch, so both boxes show their stored text.
            getInstance().tbProgramPath.Text = KeyAssignment.getInstance().strLaunchProgram[iCol, iRow];
            getInstance().tbWebUrl.Text = KeyAssignment.getInstance().strLaunchWebsite[iCol, iRow];
            getInstance().cbMultimedia.SelectedIndex = KeyAssignment.getInstance().iMultimedia[iCol, iRow];
            getInstance().cbWinShortcut.SelectedIndex = KeyAssignment.getInstance().iWindowsShortcuts[iCol, iRow];            
        }

        /// <summary>
        /// Shared click handler for the dialog buttons, dispatching on which button raised the
        /// event. A sender that is not a Button makes the cast throw, and the exception is only
        /// logged. Close and Cancel discard edits, OK commits them, and btnProgram only fills the
        /// path box.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            try {
                if ((Button)sender == btnClose) {
                    this.Visibility = Visibility.Hidden;
                    // Hiding the dialog alone leaves the Customize page's popup mask visible, so
                    // every closing path hides both.
                    Customize.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
                }
                else {
                    if ((Button)sender == btnOK) {
                        // The mode is stored before its settings are checked, so if a later step
                        // throws, the key keeps the new mode while the dialog stays open and the
                        // Customize page is not redrawn.
                        KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow] = cbKeyMode.SelectedIndex;
                        // Mode numbers follow the item order of cbKeyMode: 0 default, 1 keyboard
                        // function, 2 mouse, 3 macro, 4 launch, 5 multimedia, 6 Windows shortcut,
                        // 7 disable.
                        switch (KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow])
                        {
                            case 0:   // Default
                                break;
                            case 1:   // Keyboard Function
                                // Looks up the typed key name among all grid positions to find its
                                // key code. If no name matches, the previous strKbFunc and
                                // iKbFuncKeyCode stay as they were.
                                for (int i = 0; i < COL;i++ )
                                {
                                    for (int j = 0; j < ROW; j++)
                                    {
                                        string strKey = Customize.getInstance().ConvertKeyName(i, j);
                                        // The key code comes from KeyTable at the same grid
                                        // position as the matched name.
                                        int iKeyCode = KeyTable.KEY_CODE[i, j];
                                        if (tbKeyboardFunc.Text.Equals(strKey)) 
                                        {
                                            KeyAssignment.getInstance().strKbFunc[m_iCol, m_iRow] = strKey;
                                            KeyAssignment.getInstance().iKbFuncKeyCode[m_iCol, m_iRow] = iKeyCode;              
                                            // This break leaves only the inner loop, so the scan
                                            // continues with the next column, and a later position
                                            // with the same name would overwrite the stored code.
                                            break;
                                        }
                                    }
                                }
                                break;
                            case 2:   // Mouse Function
                                KeyAssignment.getInstance().iMsFunc[m_iCol, m_iRow] = getInstance().cbMouseFunc.SelectedIndex;
                                // MOUSE_KEY_CODE is indexed by list position, so cbMouseFunc's
                                // items must stay in the same order as that table. A selection of
                                // -1 throws, which is logged and leaves the dialog open.
                                KeyAssignment.getInstance().iMsFuncKeyCode[m_iCol, m_iRow] = KeyTable.MOUSE_KEY_CODE[getInstance().cbMouseFunc.SelectedIndex];
                                break;
                            case 3:   // Assign Macro
                                // A selection of -1 means the list was empty or nothing was
                                // chosen; the else branch then turns the key back to default
                                // instead of assigning a macro.
                                if (getInstance().cbAssignMacro.SelectedIndex > -1)
                                {
                                    KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow] = getInstance().cbAssignMacro.SelectedIndex;
                                    // The list items are plain file-name strings, so the selected
                                    // value is the macro's name without the .GMAC extension.
                                    KeyAssignment.getInstance().strAssignedMacroName[m_iCol, m_iRow] = getInstance().cbAssignMacro.SelectedValue.ToString();

                                    // Keeps each macro on at most one key: any other key in macro
                                    // mode holding the same list index is reset to default and
                                    // redrawn. For example, assigning macro 2 to [3, 1] while [5,
                                    // 4] also holds macro 2 leaves only [3, 1] with it.
                                    for (int i = 0; i < COL;i++)
                                    {
                                        for (int j = 0; j < ROW; j++)
                                        {
                                            // Skips the edited key itself, which matches its own
                                            // index and would otherwise be reset.
                                            if ((i == m_iCol) && (j == m_iRow))
                                                continue;

                                            if (KeyAssignment.getInstance().iSelectedMode[i, j] == 3 && KeyAssignment.getInstance().iAssignedMacro[i, j] == KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow])
                                            {
                                                KeyAssignment.getInstance().iAssignedMacro[i, j] = -1;
                                                KeyAssignment.getInstance().strAssignedMacroName[i, j] = "";
                                                KeyAssignment.getInstance().iSelectedMode[i, j] = 0;
                                                Customize.getInstance().updateSelectedMode(i, j);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The old macro index is passed before the next line
                                    // overwrites it with -1, so these lines must stay in this
                                    // order.
                                    Interface.getInstance().cancelMacro(KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow]);

                                    KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow] = -1;
                                    KeyAssignment.getInstance().strAssignedMacroName[m_iCol, m_iRow] = "";
                                    KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow] = 0;
                                    // Redraws the key in its new default mode; the call after the
                                    // switch repeats this.
                                    Customize.getInstance().updateSelectedMode(m_iCol, m_iRow);
                                }

                                break;
                            case 4:   // Launch Program
                                // If neither radio button is checked, iLaunch keeps its previous
                                // value.
                                if (getInstance().rbLaunchPro.IsChecked == true)
                                    KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] = 0;
                                else if (getInstance().rbLaunchWeb.IsChecked == true)
                                    KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] = 1;

                                // Both the path and the URL are stored whichever radio button is
                                // chosen, so switching between them later brings back the other
                                // text.
                                KeyAssignment.getInstance().strLaunchProgram[m_iCol, m_iRow] = getInstance().tbProgramPath.Text;
                                KeyAssignment.getInstance().strLaunchWebsite[m_iCol, m_iRow] = getInstance().tbWebUrl.Text;
                                break;
                            case 5:   //  Multimedia
                                KeyAssignment.getInstance().iMultimedia[m_iCol, m_iRow] = getInstance().cbMultimedia.SelectedIndex;
                                // Same index rule as the mouse table: the multimedia list order
                                // must match MULTIMEDIA_KEY_CODE.
                                KeyAssignment.getInstance().iMultimediaKeyCode[m_iCol, m_iRow] = KeyTable.MULTIMEDIA_KEY_CODE[getInstance().cbMultimedia.SelectedIndex];
                                break;
                            case 6:   // Windows Shortcut
                                // Only the list index is kept for this mode; no key code is looked
                                // up here.
                                KeyAssignment.getInstance().iWindowsShortcuts[m_iCol, m_iRow] = getInstance().cbWinShortcut.SelectedIndex;
                                break;
                            case 7:   // Disable
                                KeyAssignment.getInstance().iDisable[m_iCol, m_iRow] = 1;
                                break;
                        }

                        // Runs for every mode, so the Customize page redraws this key and the save
                        // button is enabled even when the settings are unchanged.
                        Customize.getInstance().updateSelectedMode(m_iCol, m_iRow);
                        Customize.getInstance().btnSave.IsEnabled = true;

                        // Reached only when every store above succeeded; an exception in the
                        // switch skips the hiding and leaves the dialog open.
                        this.Visibility = Visibility.Hidden;
                        Customize.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
                    }
                    else if ((Button)sender == btnCancel) {
                        // Nothing is written back; the arrays still hold the values SetKeyInfo
                        // loaded.
                        this.Visibility = Visibility.Hidden;
                        Customize.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
                    }
                    else if ((Button)sender == btnProgram) {
                        System.Windows.Forms.OpenFileDialog OFD =  new System.Windows.Forms.OpenFileDialog();
                        OFD.RestoreDirectory = true;
                        // Browsing starts in the folder of the running assembly; RestoreDirectory
                        // puts the process working directory back after the dialog closes.
                        OFD.InitialDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        OFD.Filter = "All files (*.*)|*.*";
                        if (OFD.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                            // The path is only shown here; it reaches strLaunchProgram when OK is
                            // pressed with the launch mode selected.
                            tbProgramPath.Text = OFD.FileName;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnClick] Exception: " + ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// Hover effect for one entry of the open mode list. The entry's TextBlock turns white and
        /// its Image switches to the file ending in _o, both found by name in cbKeyMode's name
        /// scope.
        /// </summary>
        private void OnMouseMove_CbItem(object sender, MouseEventArgs e)
        {
            try
            {
                Image img = null;
                BitmapImage bi = null;
                TextBlock tb = null;
                OnMouseLeave_CbItem(null, null);

                // Each branch needs its named TextBlock; if FindName returns null, the Foreground
                // assignment throws and the exception is logged, leaving the image unchanged.
                if ((ComboBoxItem)sender == cbItemDefault) {
                    img = cbKeyMode.FindName("imgDefault") as Image;
                    tb = cbKeyMode.FindName("tbDefault") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    // siteoforigin URIs resolve against the application's launch folder, so these
                    // images are read from files on disk next to the program, not from embedded
                    // resources.
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/default_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemKbFunc) {
                    img = cbKeyMode.FindName("imgKbFunc") as Image;
                    tb = cbKeyMode.FindName("tbKbFunc") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/key_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMsFunc) {
                    img = cbKeyMode.FindName("imgMsFunc") as Image;
                    tb = cbKeyMode.FindName("tbMsFunc") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/mouse_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMacro) {
                    img = cbKeyMode.FindName("imgMacro") as Image;
                    tb = cbKeyMode.FindName("tbMacro") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/macro_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemLaunchProgram) {
                    img = cbKeyMode.FindName("imgLaunchProgram") as Image;
                    tb = cbKeyMode.FindName("tbLaunchProgram") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/launch_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMultiMedia) {
                    img = cbKeyMode.FindName("imgMultiMedia") as Image;
                    tb = cbKeyMode.FindName("tbMultiMedia") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/media_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemWinShortcuts) {
                    img = cbKeyMode.FindName("imgWinShortcuts") as Image;
                    tb = cbKeyMode.FindName("tbWinShortcuts") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/shortcut_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemDisable) {
                    img = cbKeyMode.FindName("imgDisable") as Image;
                    tb = cbKeyMode.FindName("tbDisable") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/disable_o.png"));
                }

                // Senders that match no entry leave img and bi null, and nothing changes.
                if (img != null && bi != null)
                    img.Source = bi;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseMove_CbItem] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Undoes the hover effect of OnMouseMove_CbItem for the same entry: gray text (#c8c8c8)
        /// and the _n image, found by the same names.
        /// </summary>
        private void OnMouseLeave_CbItem(object sender, MouseEventArgs e)
        {
            try
            {
                Image img = null;
                BitmapImage bi = null;
                TextBlock tb = null;

                if ((ComboBoxItem)sender == cbItemDefault) {
                    img = cbKeyMode.FindName("imgDefault") as Image;
                    tb = cbKeyMode.FindName("tbDefault") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/default_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemKbFunc) {
                    img = cbKeyMode.FindName("imgKbFunc") as Image;
                    tb = cbKeyMode.FindName("tbKbFunc") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/key_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMsFunc) {
                    img = cbKeyMode.FindName("imgMsFunc") as Image;
                    tb = cbKeyMode.FindName("tbMsFunc") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/mouse_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMacro) {
                    img = cbKeyMode.FindName("imgMacro") as Image;
                    tb = cbKeyMode.FindName("tbMacro") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/macro_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemLaunchProgram) {
                    img = cbKeyMode.FindName("imgLaunchProgram") as Image;
                    tb = cbKeyMode.FindName("tbLaunchProgram") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/launch_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMultiMedia) {
                    img = cbKeyMode.FindName("imgMultiMedia") as Image;
                    tb = cbKeyMode.FindName("tbMultiMedia") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/media_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemWinShortcuts) {
                    img = cbKeyMode.FindName("imgWinShortcuts") as Image;
                    tb = cbKeyMode.FindName("tbWinShortcuts") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/shortcut_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemDisable) {
                    img = cbKeyMode.FindName("imgDisable") as Image;
                    tb = cbKeyMode.FindName("tbDisable") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/disable_n.png"));
                }

                if (img != null && bi != null)
                    img.Source = bi;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseLeave_CbItem] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Highlights the icon in the closed combo box for the current selection, using images
        /// named Item1 to Item9 for indices 0 to 8; index 8 reuses the disable image. A selection
        /// of -1 or above 8 changes nothing.
        /// </summary>
        private void OnMouseMove_Cb(object sender, MouseEventArgs e)
        {
            try
            {
                Image img = null;
                BitmapImage bi = null;

                // While the drop-down is open, the per-entry handlers do the highlighting, so this
                // one returns without changing anything.
                if (cbKeyMode.IsDropDownOpen)
                    return;

                if (cbKeyMode.SelectedIndex == 0) {
                    img = cbKeyMode.FindName("Item1") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/default_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 1) {
                    img = cbKeyMode.FindName("Item2") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/key_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 2) {
                    img = cbKeyMode.FindName("Item3") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/mouse_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 3) {
                    img = cbKeyMode.FindName("Item4") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/macro_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 4) {
                    img = cbKeyMode.FindName("Item5") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/launch_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 5) {
                    img = cbKeyMode.FindName("Item6") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/media_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 6) {
                    img = cbKeyMode.FindName("Item7") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/shortcut_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 7) {
                    img = cbKeyMode.FindName("Item8") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/disable_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 8) {
                    img = cbKeyMode.FindName("Item9") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/disable_o.png"));
                }

                if (img != null && bi != null)
                    img.Source = bi;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseMove_Cb] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Restores the _n image in the closed combo box for the current selection. Unlike
        /// OnMouseMove_Cb, it also runs while the drop-down is open.
        /// </summary>
        private void OnMouseLeave_Cb(object sender, MouseEventArgs e)
        {
            try
            {
                Image img = null;
                BitmapImage bi = null;
                if (cbKeyMode.SelectedIndex == 0) {
                    img = cbKeyMode.FindName("Item1") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/default_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 1) {
                    img = cbKeyMode.FindName("Item2") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/key_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 2) {
                    img = cbKeyMode.FindName("Item3") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/mouse_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 3) {
                    img = cbKeyMode.FindName("Item4") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/macro_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 4) {
                    img = cbKeyMode.FindName("Item5") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/launch_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 5) {
                    img = cbKeyMode.FindName("Item6") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/media_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 6) {
                    img = cbKeyMode.FindName("Item7") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/shortcut_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 7) {
                    img = cbKeyMode.FindName("Item8") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/disable_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 8) {
                    img = cbKeyMode.FindName("Item9") as Image;
                    bi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE/Resource_XA02/ComboBox/disable_n.png"));
                }

                if (img != null && bi != null)
                    img.Source = bi;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseLeave_Cb] Exception: " + ex.Message.ToString());
            }
        }
        
        private void OnTextChanged(object Sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Switches the panel under the mode list. For each mode index it sets the localized title
        /// from MultiLang using MainPage's language code, shows that mode's canvas and hides the
        /// other six. Indices 4 and 7 clear the title, and index 7 shows no canvas at all.
        /// Selections in the other lists need no action here.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if ((ComboBox)sender == cbKeyMode) {
                    if (cbKeyMode.SelectedIndex == 0) {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "DEFAULT KEY") + ":";
                        // The key name is written only for the Default panel.
                        tbKeyName.Content = m_strKeyName;
                        cvDefault.Visibility = Visibility.Visible;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 1) {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "KEYBOARD FUNCTION") + ":";
                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Visible;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;

                        // Focus is deferred to Render priority because the canvas has only just
                        // been made visible, and WPF gives focus only to visible elements.
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Render,
                        new Action(delegate {
                            tbKeyboardFunc.Focus();
                        }));
                    }
                    else if (cbKeyMode.SelectedIndex == 2) {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "MOUSE FUNCTION") + ":";
                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Visible;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 3) {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "ASSIGN MACRO") + ":";
                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Visible;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;

                        // Reloads the macro files every time this mode is chosen, so macros saved
                        // since the dialog opened appear. Clear drops the selection and, unlike
                        // InitComboBox, nothing is reselected here, which is why SetKeyInfo
                        // restores the macro index after setting the mode.
                        cbAssignMacro.Items.Clear();
                        string[] allfiles;
                        if (System.IO.Directory.Exists(Environment.GetFolderPath
                            (Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro"))
                        {
                            allfiles = System.IO.Directory.GetFileSystemEntries(Environment.GetFolderPath
                            (Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro", "*.GMAC");
                            foreach (string filename in allfiles)
                            {
                                cbAssignMacro.Items.Add(System.IO.Path.GetFileNameWithoutExtension(filename));
                            }
                        }
                    }
                    else if (cbKeyMode.SelectedIndex == 4) {
                        lblTitle.Content = "";
                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Visible;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 5) {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "MULTIMEDIA") + ":";
                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Visible;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 6) {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "WINDOWS SHORTCUTS") + ":";
                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Visible;
                    }
                    else if (cbKeyMode.SelectedIndex == 7) {
                        lblTitle.Content = "";
                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                    }
                }
                else if ((ComboBox)sender == cbMouseFunc
                    || (ComboBox)sender == cbMultimedia
                    || (ComboBox)sender == cbAssignMacro
                    || (ComboBox)sender == cbWinShortcut) {
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnSelectionChanged] Exception: " + ex.Message.ToString());
            }
        }

        private void OnCheck(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Both key-down and key-up previews go through ShowKeyName, so a key whose name is found
        /// is captured before ordinary handling sees it.
        /// </summary>
        private void Keyboard_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            ShowKeyName(e);
        }

        private void Keyboard_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            ShowKeyName(e);
        }

        /// <summary>
        /// Turns a pressed key into the grid's key name and puts it in tbKeyboardFunc, which
        /// OnClick later matches against the grid to get the key code. For Alt combinations and
        /// F10, WPF reports Key.System and carries the real key in SystemKey, so that case is
        /// unwrapped first. The result is a Win32 virtual-key code, compared against
        /// ConvertVirtualKeyCode for each grid position.
        /// </summary>
        private void ShowKeyName(KeyEventArgs e)
        {
            int vkey = 0;
            if (e.Key.ToString().Equals("System")) {
                vkey = KeyInterop.VirtualKeyFromKey(e.SystemKey);
            }
            else {
                vkey = KeyInterop.VirtualKeyFromKey(e.Key);
            }
            
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    // The first matching position wins, scanning column by column.
                    if (Customize.getInstance().ConvertVirtualKeyCode(i, j) == vkey)
                    {
                        tbKeyboardFunc.Text = Customize.getInstance().ConvertKeyName(i, j);
                        // Focus is put back on the text box after rendering so the next key press
                        // arrives there again.
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Render,
                        new Action(delegate {
                            tbKeyboardFunc.Focus();
                        }));

                        // Marking the event handled keeps the key from reaching later handlers,
                        // such as text entry in the box or Tab moving focus. Keys with no match in
                        // the grid pass through untouched.
                        e.Handled = true;
                        return;
                    }
                }
            }
        }
    }
}
