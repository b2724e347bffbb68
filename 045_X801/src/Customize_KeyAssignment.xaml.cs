/*
 * A dialog window for editing what one key position in a 16-by-8 key grid does, with the settings
 * kept in per-position arrays on the shared KeyAssignment object. SetKeyInfo records which
 * position is being edited and loads that position's stored values into the controls. Choosing an
 * entry in cbKeyMode shows the one panel that belongs to that mode. The OK button writes the
 * visible panel back into the arrays, refreshes the key on the Customize page and enables its Save
 * button; Close and Cancel only hide this window and the page's mask. The window is shared through
 * getInstance, and mouse handlers swap the combo box images and text colours between two image
 * sets.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Runtime.InteropServices;

namespace X801
{
    /// <summary>
    /// Interaction logic for Customize_KeyAssignment.xaml
    /// </summary>
    public partial class Customize_KeyAssignment : System.Windows.Window
    {
        /// <summary>
        /// Win32 call that writes a string to an attached debugger. Every catch block in this
        /// window reports its exception message through it and does not rethrow, so a failing
        /// handler stops quietly after whatever steps it had already finished.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// The shared window returned by getInstance. It is set either lazily by getInstance or by
        /// the first constructor that completes, and every later getInstance call returns that same
        /// object.
        /// </summary>
        private static Customize_KeyAssignment m_instance = null;

        [DllImport("user32.dll")]
        private static extern uint MapVirtualKey(uint uCode, uint uMapType);

        /// <summary>
        /// Creates the window on the first call. The constructor then finds the field still null
        /// and stores itself, which leaves the same object in the field. Later calls return the
        /// stored window without creating another.
        /// </summary>
        public static Customize_KeyAssignment getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize_KeyAssignment();
            return m_instance;
        }

        /// <summary>
        /// Bounds for every scan over key positions: columns 0 to 15 and rows 0 to 7, used as the
        /// first and second index into the [col,row] arrays of KeyAssignment and KeyTable.
        /// </summary>
        private const int COL = 16;
        private const int ROW = 8;
        /// <summary>
        /// Position of the key being edited. SetKeyInfo sets it and the OK branch of OnClick reads
        /// it, so SetKeyInfo has to run before OK is pressed, or the write goes to position (0,0).
        /// </summary>
        private int m_iCol = 0, m_iRow = 0;
        /// <summary>
        /// Key name captured by SetKeyInfo and shown in the default-mode panel when mode 0 is
        /// selected.
        /// </summary>
        private string m_strKeyName = string.Empty;
        /// <summary>
        /// Builds the controls, fills the combo boxes and registers itself as the shared instance
        /// if none exists yet. Any exception is logged and swallowed, so a window whose setup
        /// failed part-way can still be returned.
        /// </summary>
        public Customize_KeyAssignment()
        {
            try
            {
                // Must come first, since InitComboBox and the event hookup use controls created by
                // the XAML load.
                this.InitializeComponent();                
                
                this.InitComboBox();
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // A window created with new before any getInstance call becomes the shared one
                // here. A later window created with new does not replace it.
                if (m_instance==null)
                    m_instance = this;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Window.DragMove only works while the primary mouse button is down, so this handler
        /// belongs on a mouse-down event of the window's drag area.
        /// </summary>
        public void DragWindow(Object sender, MouseButtonEventArgs args)
        {
            this.DragMove();
        }
        protected bool _isDragging = false;
        private System.Windows.Point _mouseLocationWithinMe;
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)(e.NewValue) == true)
                {

                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][_IsVisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the macro list from the .GMAC entries in the macro directory, keeping only each
        /// file name without its extension. It also puts the mouse, multimedia and shortcut lists
        /// on their first entry so that each starts with a valid selection.
        /// </summary>
        private void InitComboBox()
        {
            cbAssignMacro.Items.Clear();
            // If the directory is missing, the macro list stays empty and its SelectedIndex stays
            // -1.
            if (Directory.Exists(ElteVex.Define.MACRO_DIR))
            {
                foreach (string file in Directory.GetFileSystemEntries(ElteVex.Define.MACRO_DIR, "*.GMAC"))
                {                
                    cbAssignMacro.Items.Add(System.IO.Path.GetFileNameWithoutExtension(file));
                    // Set inside the loop, so it only happens when at least one macro file exists.
                    // With no files, no macro is selected.
                    cbAssignMacro.SelectedIndex = 0;
                }
            }

            cbMouseFunc.SelectedIndex = 0;
            cbMultimedia.SelectedIndex = 0;
            cbWinShortcut.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads the stored settings of key (iCol, iRow) into the controls. strKey and size set the
        /// caption and font size of the key label. The position is remembered for the OK handler,
        /// and each control receives the value from the KeyAssignment array of the same name at
        /// that position.
        /// </summary>
        public void SetKeyInfo(string strKeyName, int iCol, int iRow, string strKey, int size)
        {
            m_strKeyName = strKeyName;
            m_iCol = iCol;
            m_iRow = iRow;
            lblKey.Content = strKey;
            lblKey.FontSize = size;

            // Resetting to -1 first makes the next assignment a real change even when the stored
            // mode equals the current index. This causes OnSelectionChanged to run, so the title
            // and visible panel always match the loaded mode.
            cbKeyMode.SelectedIndex = -1;
            // This line has to stay before the macro line below. Selecting mode 3 makes
            // OnSelectionChanged clear and reload the macro list, and only after that is the
            // stored macro index applied to the reloaded list.
            cbKeyMode.SelectedIndex = KeyAssignment.getInstance().iSelectedMode[iCol,iRow];

            Customize_KeyAssignment.getInstance().tbKeyboardFunc.Text = KeyAssignment.getInstance().strKbFunc[iCol, iRow];

            Customize_KeyAssignment.getInstance().cbMouseFunc.SelectedIndex = KeyAssignment.getInstance().iMsFunc[iCol, iRow];

            Customize_KeyAssignment.getInstance().cbAssignMacro.SelectedIndex = KeyAssignment.getInstance().iAssignedMacro[iCol, iRow];

            // The stored launch value picks the radio button: 0 checks the program option, 1
            // checks the website option, and any other value unchecks both.
            if (KeyAssignment.getInstance().iLaunch[iCol, iRow] == 0)
                Customize_KeyAssignment.getInstance().rbLaunchPro.IsChecked = true;
            else if (KeyAssignment.getInstance().iLaunch[iCol, iRow] == 1)
                Customize_KeyAssignment.getInstance().rbLaunchWeb.IsChecked = true;
            else
            {
                Customize_KeyAssignment.getInstance().rbLaunchPro.IsChecked = false;
                Customize_KeyAssignment.getInstance().rbLaunchWeb.IsChecked = false;
            }            
            // Both the path and the URL are loaded regardless of which radio button is checked,
            // since both are stored per key.
            Customize_KeyAssignment.getInstance().tbProgramPath.Text = KeyAssignment.getInstance().strLaunchProgram[iCol, iRow];
            Customize_KeyAssignment.getInstance().tbWebUrl.Text = KeyAssignment.getInstance().strLaunchWebsite[iCol, iRow];

            Customize_KeyAssignment.getInstance().cbMultimedia.SelectedIndex = KeyAssignment.getInstance().iMultimedia[iCol, iRow];

            Customize_KeyAssignment.getInstance().cbWinShortcut.SelectedIndex = KeyAssignment.getInstance().iWindowsShortcuts[iCol, iRow];

        }

        /// <summary>
        /// Shared click handler that dispatches on the sender. Close and Cancel hide this window
        /// and the Customize page's popup mask. OK saves the edited key, and the program button
        /// opens a file picker. Any exception is logged, and the remaining steps of that click are
        /// skipped.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == btnClose)
                {
                    this.Visibility = System.Windows.Visibility.Hidden;
                    Customize.getInstance().ImPopup_mask.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (sender == btnOK)
                {
                    // The chosen mode is stored first, and the switch below reads it back from the
                    // store, so the mode index and the saved details always refer to the same
                    // entry.
                    KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow] = this.cbKeyMode.SelectedIndex;
                    // The case numbers follow the item order of cbKeyMode: 0 default, 1 keyboard,
                    // 2 mouse, 3 macro, 4 launch, 5 multimedia, 6 shortcuts and 7 disable.
                    switch (KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow])
                    {
                        case 0: //default
                            break;
                        case 1: //keyboard function
                            // Looks up the typed key name across the whole grid by comparing the
                            // text box with each position's display name. On a match, it saves
                            // that name and the KeyTable code at the matching position for the
                            // edited key. If the text matches no name, the previous keyboard
                            // function is kept.
                            for (int i = 0; i < COL; i++)
                            {
                                for (int j = 0; j < ROW; j++)
                                {
                                    string strKey = Customize.getInstance().ConvertKeyName(i, j);
                                    int iKeyCode = KeyTable.KEY_CODE[i,j];
                                    if (tbKeyboardFunc.Text.Equals(strKey))
                                    {
                                        KeyAssignment.getInstance().strKbFunc[m_iCol,m_iRow] = strKey;
                                        KeyAssignment.getInstance().iKbFuncKeyCode[m_iCol, m_iRow] = iKeyCode;
                                        break;
                                    }
                                }

                            }                        

                            break;
                        case 2: //mouse function
                            // Stores the list index and the mouse code at that index in
                            // KeyTable.MOUSE_KEY_CODE. If nothing is selected, index -1 makes the
                            // lookup throw, and the catch skips the refresh and hide steps.
                            KeyAssignment.getInstance().iMsFunc[m_iCol, m_iRow] = Customize_KeyAssignment.getInstance().cbMouseFunc.SelectedIndex;
                            KeyAssignment.getInstance().iMsFuncKeyCode[m_iCol, m_iRow] = KeyTable.MOUSE_KEY_CODE[Customize_KeyAssignment.getInstance().cbMouseFunc.SelectedIndex];
                            break;
                        case 3: //assign macro
                            // A macro can be bound to only one key. Selecting one saves its index
                            // and name here, and the loop below takes it away from any other key.
                            if (Customize_KeyAssignment.getInstance().cbAssignMacro.SelectedIndex > -1)
                            {
                                KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow] = Customize_KeyAssignment.getInstance().cbAssignMacro.SelectedIndex;
                                KeyAssignment.getInstance().strAssignedMacroName[m_iCol, m_iRow] = Customize_KeyAssignment.getInstance().cbAssignMacro.SelectedValue.ToString();

                                // Any other key that is in macro mode with the same macro index is
                                // reset to default mode, with index -1 and an empty name, and its
                                // display is refreshed. For example, if (2,3) holds macro 0 and
                                // macro 0 is now given to (5,1), then (2,3) goes back to default.
                                for (int i = 0; i < COL; i++)
                                {                                    
                                    for (int j = 0; j < ROW; j++)
                                    {
                                        if (i == m_iCol && j == m_iRow)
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
                                // No macro is selected, for example because the list was empty or
                                // was just reloaded by choosing mode 3. The key's previous macro
                                // is cancelled through Interface, and the key falls back to
                                // default mode.
                                Interface.getInstance().cancelMacro(KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow]);
                                KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow] = -1;
                                KeyAssignment.getInstance().strAssignedMacroName[m_iCol, m_iRow] = "";
                                KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow] = 0;                                
                                Customize.getInstance().updateSelectedMode(m_iCol, m_iRow);
                            }
                            break;
                        case 4: //Launch program or website
                            // If neither radio button is checked, iLaunch keeps its old value. The
                            // path and URL texts are saved either way.
                            if (Customize_KeyAssignment.getInstance().rbLaunchPro.IsChecked == true)
                                KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] = 0;
                            else if (Customize_KeyAssignment.getInstance().rbLaunchWeb.IsChecked == true)
                                KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] = 1;

                            KeyAssignment.getInstance().strLaunchProgram[m_iCol, m_iRow] = Customize_KeyAssignment.getInstance().tbProgramPath.Text;
                            KeyAssignment.getInstance().strLaunchWebsite[m_iCol, m_iRow] = Customize_KeyAssignment.getInstance().tbWebUrl.Text;
                            break;
                        case 5: //Multimedia
                            // Same scheme as the mouse case: the list index and the code at that
                            // index in KeyTable.MULTIMEDIA_KEY_CODE are stored together.
                            KeyAssignment.getInstance().iMultimedia[m_iCol, m_iRow] = Customize_KeyAssignment.getInstance().cbMultimedia.SelectedIndex;
                            KeyAssignment.getInstance().iMultimediaKeyCode[m_iCol, m_iRow] = KeyTable.MULTIMEDIA_KEY_CODE[Customize_KeyAssignment.getInstance().cbMultimedia.SelectedIndex];
                            break;
                        case 6: //Winsows Shortcuts
                            // Only the list index is stored for this mode, and no key code is
                            // looked up.
                            KeyAssignment.getInstance().iWindowsShortcuts[m_iCol, m_iRow] = Customize_KeyAssignment.getInstance().cbWinShortcut.SelectedIndex;
                            break;
                        case 7: //Disable
                            // Marks the position in iDisable, alongside the mode value 7 already
                            // stored above.
                            KeyAssignment.getInstance().iDisable[m_iCol, m_iRow] = 1;
                            break;
                    }


					// These steps run for every mode once the switch completes. The Customize page
					// redraws the key, Save becomes available and both this window and the mask
					// are hidden.
					Customize.getInstance().updateSelectedMode(m_iCol, m_iRow);
					Customize.getInstance().btnSave.IsEnabled = true;
					this.Visibility = System.Windows.Visibility.Hidden;
                    Customize.getInstance().ImPopup_mask.Visibility = System.Windows.Visibility.Hidden;
                    }
                else if (sender == btnCancel)
                {
                    this.Visibility = System.Windows.Visibility.Hidden;
                    Customize.getInstance().ImPopup_mask.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (sender == this.btnProgram)
                {
                    // Uses the Windows Forms file dialog, starting in the folder of the running
                    // assembly. RestoreDirectory puts the process's current directory back after
                    // the dialog closes. Only a confirmed choice is copied into the path box, and
                    // it is not saved until OK.
                    System.Windows.Forms.OpenFileDialog openFileDlg = new System.Windows.Forms.OpenFileDialog();
                    openFileDlg.RestoreDirectory = true;
                    openFileDlg.InitialDirectory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    openFileDlg.Filter = "All files (*.*)|*.*";
                    if (openFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        tbProgramPath.Text = openFileDlg.FileName;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnClick] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Hover handler for the items in the mode drop-down. The sender picks the item, and that
        /// item's text block and image are looked up by name in cbKeyMode's name scope. The text
        /// turns white and the image is switched to the "_o" variant.
        /// </summary>
        private void OnMouseMove_CbItem(object sender, MouseEventArgs e)
        {
            try
            {
                Image img = null;
                Label lbl = null;
                BitmapImage bitmapImage = null;
                TextBlock tb = null;

                OnMouseLeave_CbItem(null, null);

                // Each branch names an image, a text block and a picture for one of the eight
                // items. A sender that matches none of them leaves every local null, so nothing
                // changes.
                if (sender == cbItemDefault)
                {
                    img = cbKeyMode.FindName("imgDefault") as Image;
                    tb = cbKeyMode.FindName("tbDefault") as TextBlock;
                    // FindName returns null when the name is not in scope, so a missing text block
                    // throws here and ends up in the catch.
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/default_o.png"));
                }
                else if (sender == cbItemKbFunc)
                {
                    img = cbKeyMode.FindName("imgKbFunc") as Image;
                    tb = cbKeyMode.FindName("tbKbFunc") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/key_o.png"));
                }
                else if (sender == cbItemMsFunc)
                {
                    img = cbKeyMode.FindName("imgMsFunc") as Image; 
                    tb = cbKeyMode.FindName("tbMsFunc") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/mouse_o.png"));
                }
                else if (sender == cbItemMacro)
                {
                    img = cbKeyMode.FindName("imgMacro") as Image;
                    tb = cbKeyMode.FindName("tbMacro") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/macro_o.png"));
                }
                else if (sender == cbItemLaunchProgram)
                {
                    img = cbKeyMode.FindName("imgLaunchProgram") as Image;
                    tb = cbKeyMode.FindName("tbLaunchProgram") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/launch_o.png"));
                }
                else if (sender == cbItemMultiMedia)
                {
                    img = cbKeyMode.FindName("imgMultiMedia") as Image;
                    tb = cbKeyMode.FindName("tbMultiMedia") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/media_o.png"));
                }
                else if (sender == cbItemWinShortcuts)
                {
                    img = cbKeyMode.FindName("imgWinShortcuts") as Image;
                    tb = cbKeyMode.FindName("tbWinShortcuts") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/shortcut_o.png"));
                }
                else if (sender == cbItemDisable)
                {
                    img = cbKeyMode.FindName("imgDisable") as Image;
                    tb = cbKeyMode.FindName("tbDisable") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/disable_o.png"));
                }

                // The image is swapped only when both the image control and the picture were
                // found.
                if (img != null && bitmapImage != null)
                    img.Source = bitmapImage;

            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseMove_CbItem] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Counterpart of the hover handler for when the mouse leaves a drop-down item. It restores
        /// the light grey #c8c8c8 text and the "_n" variant image for the item that sent the event.
        /// </summary>
        private void OnMouseLeave_CbItem(object sender, MouseEventArgs e)
        {
            try
            {
                Image img = null;
                Label lbl = null;
                BitmapImage bitmapImage = null;
                TextBlock tb = null;

                if (sender == cbItemDefault)
                {
                    img = cbKeyMode.FindName("imgDefault") as Image;
                    tb = cbKeyMode.FindName("tbDefault") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/default_n.png"));
                }
                else if (sender == cbItemKbFunc)
                {
                    img = cbKeyMode.FindName("imgKbFunc") as Image;
                    tb = cbKeyMode.FindName("tbKbFunc") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/key_n.png"));
                }
                else if (sender == cbItemMsFunc)
                {
                    img = cbKeyMode.FindName("imgMsFunc") as Image;
                    tb = cbKeyMode.FindName("tbMsFunc") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/mouse_n.png"));
                }
                else if (sender == cbItemMacro)
                {
                    img = cbKeyMode.FindName("imgMacro") as Image;
                    tb = cbKeyMode.FindName("tbMacro") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/macro_n.png"));
                }
                else if (sender == cbItemLaunchProgram)
                {
                    img = cbKeyMode.FindName("imgLaunchProgram") as Image;
                    tb = cbKeyMode.FindName("tbLaunchProgram") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/launch_n.png"));
                }
                else if (sender == cbItemMultiMedia)
                {
                    img = cbKeyMode.FindName("imgMultiMedia") as Image;
                    tb = cbKeyMode.FindName("tbMultiMedia") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/media_n.png"));
                }
                else if (sender == cbItemWinShortcuts)
                {
                    img = cbKeyMode.FindName("imgWinShortcuts") as Image;
                    tb = cbKeyMode.FindName("tbWinShortcuts") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/shortcut_n.png"));
                }
                else if (sender == cbItemDisable)
                {
                    img = cbKeyMode.FindName("imgDisable") as Image;
                    tb = cbKeyMode.FindName("tbDisable") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/disable_n.png"));
                }

                if (img != null && bitmapImage != null)
                    img.Source = bitmapImage;

            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseLeave_CbItem] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Hover handler for the closed combo box itself. It swaps the image named ItemN, where N
        /// is the selected index plus one, to its "_o" variant.
        /// </summary>
        private void OnMouseMove_Cb(object sender, MouseEventArgs e)
        {
            try
            {
                Image img = null;
                BitmapImage bitmapImage = null;
                // While the drop-down is open, the item handlers above manage the images, so this
                // handler does nothing.
                if (cbKeyMode.IsDropDownOpen) return;
                if (cbKeyMode.SelectedIndex == 0)
                {
                    img = cbKeyMode.FindName("Item1") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/default_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 1)
                {
                    img = cbKeyMode.FindName("Item2") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/key_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 2)
                {
                    img = cbKeyMode.FindName("Item3") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/mouse_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 3)
                {
                    img = cbKeyMode.FindName("Item4") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/macro_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 4)
                {
                    img = cbKeyMode.FindName("Item5") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/launch_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 5)
                {
                    img = cbKeyMode.FindName("Item6") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/media_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 6)
                {
                    img = cbKeyMode.FindName("Item7") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/shortcut_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 7)
                {
                    img = cbKeyMode.FindName("Item8") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/disable_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 8)
                {
                    // Index 8 maps to Item9 and reuses the disable picture. With no selection
                    // (-1), no branch matches and nothing changes.
                    img = cbKeyMode.FindName("Item9") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/disable_o.png"));
                }

                if (img != null && bitmapImage != null)
                    img.Source = bitmapImage;

            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseMove_Cb] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Restores the "_n" image for the selected entry when the mouse leaves the combo box. It
        /// uses the same index-to-ItemN mapping as OnMouseMove_Cb, but it runs even while the
        /// drop-down is open.
        /// </summary>
        private void OnMouseLeave_Cb(object sender, MouseEventArgs e)
        {
            try
            {
                Image img = null;
                BitmapImage bitmapImage = null;
                if (cbKeyMode.SelectedIndex == 0)
                {
                    img = cbKeyMode.FindName("Item1") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/default_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 1)
                {
                    img = cbKeyMode.FindName("Item2") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/key_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 2)
                {
                    img = cbKeyMode.FindName("Item3") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/mouse_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 3)
                {
                    img = cbKeyMode.FindName("Item4") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/macro_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 4)
                {
                    img = cbKeyMode.FindName("Item5") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/launch_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 5)
                {
                    img = cbKeyMode.FindName("Item6") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/media_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 6)
                {
                    img = cbKeyMode.FindName("Item7") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/shortcut_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 7)
                {
                    img = cbKeyMode.FindName("Item8") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/disable_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 8)
                {
                    img = cbKeyMode.FindName("Item9") as Image;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/disable_n.png"));
                }

                if (img != null && bitmapImage != null)
                    img.Source = bitmapImage;

            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseLeave_Cb] Exception: " + ex.Message.ToString());
            }
        }
        private void OnTextChanged(Object Sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Only selection changes of cbKeyMode act here. Each mode sets the localized title from
        /// MultiLang in the current language of MainPage and shows exactly one of the seven panels.
        /// Changes in the other lists are read only when OK is pressed.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (sender == cbKeyMode)
                {
                    if (cbKeyMode.SelectedIndex == 0)//default
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "DEFAULT KEY") + ":";
                        // Only the default mode shows the key name, which SetKeyInfo captured.
                        tbKeyName.Content = m_strKeyName;
                        cvDefault.Visibility = System.Windows.Visibility.Visible;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 1)//keyboard function
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "KEYBOARD FUNCTION") + ":";
                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Visible;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;

                        //focus off and on for triggering KeyDown event
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() =>
                        {
                            tbKeyboardFunc.Focus();
                        }));
                    }
                    else if (cbKeyMode.SelectedIndex == 2)//mouse function
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "MOUSE FUNCTION") + ":";
                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Visible;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 3)//asingn macro
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "ASSIGN MACRO") + ":";
                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Visible;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;

                        // The macro list is rebuilt from disk each time this mode is chosen, and
                        // no entry is selected afterwards. Unless a macro is picked, or SetKeyInfo
                        // applies the stored index, pressing OK takes the no-macro path and clears
                        // the key.
                        cbAssignMacro.Items.Clear();
                        if (Directory.Exists(ElteVex.Define.MACRO_DIR))
                        {
                            foreach (string file in Directory.GetFileSystemEntries(ElteVex.Define.MACRO_DIR, "*.GMAC"))
                            {                             
                                cbAssignMacro.Items.Add(System.IO.Path.GetFileNameWithoutExtension(file));
                            }
                        }
                    }
                    else if (cbKeyMode.SelectedIndex == 4)//launch program or website
                    {
                        // The launch and disable modes set an empty title.
                        lblTitle.Content = "";
                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Visible;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 5) //multimedia
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "MULTIMEDIA") + ":"; ;
                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Visible;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 6) // windows shortcuts
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "WINDOWS SHORTCUTS") + ":"; ;
                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Visible;
                    }
                    else if (cbKeyMode.SelectedIndex == 7)//Disabled
                    {
                        // Disable has no settings panel, so every panel is hidden.
                        lblTitle.Content = "";
                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                else if (sender == cbMouseFunc || sender == cbMultimedia || sender == cbAssignMacro || sender == cbWinShortcut)
                {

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
        /// Key down and key up both go through ShowKeyName, so a key whose down event was missed is
        /// still caught on its release.
        /// </summary>
        private void Keyboard_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            ShowKeyName(e);
        }

        private void Keyboard_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            ShowKeyName(e);
        }

        /// <summary>
        /// Turns a pressed key into the display name of the grid position with the same virtual-key
        /// code and puts that name in the keyboard-function box. If no position matches, nothing
        /// changes and the key event continues to the text box.
        /// </summary>
        private void ShowKeyName(KeyEventArgs e)
        {
            int iCode = 0;
            // WPF reports keys pressed with Alt (and F10) as Key.System and puts the real key in
            // SystemKey, so that property is converted instead.
            if (e.Key.ToString().Equals("System"))
            {
                iCode = KeyInterop.VirtualKeyFromKey(e.SystemKey);
            }
            else
            {
                iCode = KeyInterop.VirtualKeyFromKey(e.Key);
            }

            // Scans the 16-by-8 grid for a virtual-key code equal to iCode. For example, if the
            // pressed key's code matches position (3,2), the box receives the name of (3,2). The
            // method returns at the first match in column-then-row order.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    if (Customize.getInstance().ConvertVirtualKeyCode(i, j) == iCode)
                    {
                        tbKeyboardFunc.Text = Customize.getInstance().ConvertKeyName(i, j);

                        //focus off and on for triggering KeyDown event
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() =>
                        {
                            tbKeyboardFunc.Focus();
                        }));
                        // Marking the event handled stops the text box from also inserting or
                        // removing characters, so the box keeps only the key name written above.
                        e.Handled = true;

                        return;
                    }


                }
            }
        }
    }
}
