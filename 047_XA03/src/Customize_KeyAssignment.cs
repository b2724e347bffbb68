/*
 * Runs a singleton WPF dialog that edits what one key does, chosen by column and row in a 16 by 8
 * grid. SetKeyInfo copies that key's stored settings from the shared KeyAssignment tables into the
 * controls. OnSelectionChanged shows the panel for the chosen mode, and OnClick writes the panel's
 * values back to the tables when OK is pressed. After saving, the dialog tells the Customize
 * window to redraw the key and enable its save button, and it hides both itself and Customize's
 * popup mask. The mouse handlers only swap the images and text colours of the mode combo box.
 * While the keyboard-function panel is in use, key presses are turned into key names from the same
 * grid.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Windows.Media.Imaging;
using System.Resources;

namespace XA03
{
    public partial class Customize_KeyAssignment : System.Windows.Window
    {
        /// <summary>
        /// Shared instance. It is filled either by getInstance or by the first constructor that
        /// runs, and every later lookup returns that first window.
        /// </summary>
        private static Customize_KeyAssignment m_instance = null;
        /// <summary>
        /// Creates the window on first use and returns the same object after that. The code
        /// elsewhere in this class reaches its own controls through this accessor.
        /// </summary>
        public static Customize_KeyAssignment getInstance() { if (m_instance == null) m_instance = new Customize_KeyAssignment(); return m_instance; }

        /// <summary>
        /// Debug log sink used by every catch block in this class. The text goes to an attached
        /// debugger or debug viewer, not to the user.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        [DllImport("user32.dll")]
        static extern uint MapVirtualKey(uint uCode, uint uMapType);

        //Main
        private const int COL = 16, ROW = 8;
        protected bool _isDragging;
        System.Windows.Point _mouseLocationWithinMe;

        /// <summary>
        /// Column and row of the key being edited, set by SetKeyInfo. OnClick uses them as the
        /// index into every KeyAssignment table, so SetKeyInfo must run before OK is pressed. Both
        /// start at 0, so the first key is the default target.
        /// </summary>
        private int m_iCol = 0, m_iRow = 0;
        /// <summary>
        /// Display name of the key being edited. OnSelectionChanged shows it in tbKeyName when the
        /// default mode is chosen.
        /// </summary>
        private string m_strKeyName = string.Empty;
        /// <summary>
        /// Builds the window and fills the combo boxes. If anything fails, the exception is only
        /// logged and the constructor returns normally, so the window can exist with some controls
        /// not yet filled.
        /// </summary>
        public Customize_KeyAssignment()
        {
            try
            {
                InitializeComponent();
                // Must follow InitializeComponent, because it uses the named combo boxes that
                // InitializeComponent creates.
                InitComboBox();

                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                // Registers this window as the singleton only if none exists yet, so a direct
                // `new` and getInstance() lead to the same shared window.
                if (m_instance == null)
                    m_instance = this;
            }
            catch (System.Exception e)
            {
                OutputDebugString("[XA03][Customize_KeyAssignment] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Mouse-button handler that lets the user drag the borderless window. DragMove keeps
        /// moving the window until the button is released, and it needs the left button to be down
        /// when it is called.
        /// </summary>
        public void DragWindow(object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            DragMove();
        }

        /// <summary>
        /// Runs when the window's IsVisible changes. NewValue holds the new boolean, and the branch
        /// for becoming visible does no work.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {

                }
            }
            catch (System.Exception excep)
            {
                OutputDebugString("[XA03][Customize_KeyAssignment][_IsVisibleChanged] Exception: " + excep.Message.ToString());
            }
        }

        /// <summary>
        /// Fills the macro list from the user's Documents macro folder and fills the mouse,
        /// multimedia and shortcut lists from KeyTable, then selects the first entry in each. It
        /// clears the macro list first, so calling it again does not create duplicates.
        /// </summary>
        private void InitComboBox()
        {
            cbAssignMacro.Items.Clear();
            // Macro files are looked up under the Personal (Documents) folder. If the folder is
            // missing, the macro list stays empty and its selection stays at -1.
            if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro"))
            {
                // GetFileSystemEntries returns both files and directories that match *.GMAC. Each
                // entry is shown without its path or extension.
                foreach (string file in Directory.GetFileSystemEntries(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro", "*.GMAC"))
                {
                    cbAssignMacro.Items.Add(Path.GetFileNameWithoutExtension(file));
                    // Runs once per file, so the selection ends at 0 whenever at least one macro
                    // exists.
                    cbAssignMacro.SelectedIndex = 0;
                }
            }
            // The item order in these lists matters. OnClick uses the selected index both as the
            // stored value and as the index into KeyTable.MOUSE_KEY_CODE and
            // KeyTable.MULTIMEDIA_KEY_CODE, so each list must line up position by position with
            // its code table.
            foreach (string strName in KeyTable.MOUSE_NAME) cbMouseFunc.Items.Add(strName);
            foreach (string strName in KeyTable.MULTIMEDIA) cbMultimedia.Items.Add(strName);
            foreach (string strName in KeyTable.WINDOWS_SHORTCUTS) cbWinShortcut.Items.Add(strName);
            cbMouseFunc.SelectedIndex = 0;
            cbMultimedia.SelectedIndex = 0;
            cbWinShortcut.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads the key at (iCol, iRow) into the dialog before it is shown. strKeyName is kept for
        /// the default panel, while strKey and size set the caption label. Every mode's controls
        /// are filled from the stored tables, not just the active mode's, so switching modes in the
        /// dialog shows each mode's saved value.
        /// </summary>
        public void SetKeyInfo(string strKeyName, int iCol, int iRow, string strKey, int size)
        {
            m_strKeyName   = strKeyName;
            m_iCol         = iCol;
            m_iRow         = iRow;
            lblKey.Content = strKey;
            lblKey.FontSize = size;
            // Resetting to -1 first makes sure SelectionChanged fires even when the stored mode
            // equals the current index. Without it, the panel, the title and the default panel's
            // key name would keep showing the previous key.
            cbKeyMode.SelectedIndex = -1;
            // If the stored mode is 3, the selection change reloads and clears the macro list.
            // That is why the macro index is restored afterwards, on the following lines, and not
            // before this one.
            cbKeyMode.SelectedIndex = KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow];

            // These controls are reached through getInstance(), so they belong to the shared
            // window and not necessarily to this object.
            getInstance().tbKeyboardFunc.Text          = KeyAssignment.getInstance().strKbFunc[m_iCol, m_iRow];
            getInstance().cbMouseFunc.SelectedIndex    = KeyAssignment.getInstance().iMsFunc[m_iCol, m_iRow];
            // The stored value is a position in the macro list. It picks the right file only while
            // the folder still lists the same files in the same order.
            getInstance().cbAssignMacro.SelectedIndex  = KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow];

            // A stored launch value of 0 checks the program option and 1 checks the website
            // option. Any other value leaves both options unchecked.
            if    (KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] == 0) getInstance().rbLaunchPro.IsChecked = true;
            else if(KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] == 1) getInstance().rbLaunchWeb.IsChecked = true;
            else
            {
                getInstance().rbLaunchPro.IsChecked = false;
                getInstance().rbLaunchWeb.IsChecked = false;
            }
            // The path and the URL are both loaded every time, whichever launch type is stored, so
            // switching the radio buttons never shows an empty box for a saved value.
            getInstance().tbProgramPath.Text = KeyAssignment.getInstance().strLaunchProgram[m_iCol, m_iRow];
            getInstance().tbWebUrl.Text      = KeyAssignment.getInstance().strLaunchWebsite[m_iCol, m_iRow];
            getInstance().cbMultimedia.SelectedIndex    = KeyAssignment.getInstance().iMultimedia[m_iCol, m_iRow];
            getInstance().cbWinShortcut.SelectedIndex   = KeyAssignment.getInstance().iWindowsShortcuts[m_iCol, m_iRow];
        }
        /// <summary>
        /// Shared click handler for the dialog's buttons, told apart by comparing the sender. A
        /// sender that is not a Button fails the cast and only reaches the log.
        /// </summary>
        private void OnClick(object sender, System.EventArgs e)
        {
            try
            {
                if ((System.Windows.Controls.Button)sender == btnClose)
                {
                    // Close and Cancel write nothing back. Edits are kept only in the controls and
                    // are overwritten by the next SetKeyInfo.
                    Visibility                                 = Visibility.Hidden;
                    Customize.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
                }
                else if ((System.Windows.Controls.Button)sender == btnOK)
                {
                    // The mode is stored before the switch, so the mode changes even when the case
                    // below finds nothing to save, for example when no key name matches in mode 1.
                    KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow] = cbKeyMode.SelectedIndex;
                    switch(KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow])
                    {
                        // Mode 0 (default key) needs only the mode value itself.
                        case 0:
                            break;
                        case 1:
                            // Keyboard function: scans every grid cell for a key whose name equals
                            // the typed text, then stores that name and the KeyTable code found at
                            // the same cell. If the text matches no key, the previous name and
                            // code are kept.
                            for (int j = 0; j < COL; j++)
                                for (int k = 0; k < ROW; k++)
                                {
                                    string strKeymapName = Customize.getInstance().ConvertKeyName(j, k);
                                    int iKeyCode         = KeyTable.KEY_CODE[j, k];
                                    // The comparison is an exact, case-sensitive match.
                                    // ShowKeyName fills the text box from ConvertKeyName, so text
                                    // entered that way always matches.
                                    if(tbKeyboardFunc.Text.Equals(strKeymapName))
                                    {
                                        KeyAssignment.getInstance().strKbFunc[m_iCol, m_iRow]    = strKeymapName;
                                        KeyAssignment.getInstance().iKbFuncKeyCode[m_iCol, m_iRow] = iKeyCode;
                                        // This break ends only the row loop. The column loop goes
                                        // on with the next column.
                                        break;
                                    }
                                }
                            break;
                        // Mouse function: stores the list position and the code at the same
                        // position in KeyTable.MOUSE_KEY_CODE.
                        case 2:
                            KeyAssignment.getInstance().iMsFunc[m_iCol, m_iRow]        = getInstance().cbMouseFunc.SelectedIndex;
                            KeyAssignment.getInstance().iMsFuncKeyCode[m_iCol, m_iRow] = KeyTable.MOUSE_KEY_CODE[getInstance().cbMouseFunc.SelectedIndex];
                            break;
                        case 3:
                            // A selected macro is assigned. With no selection (-1), for example
                            // after the list was reloaded and nothing was picked, the branch
                            // further down removes this key's macro instead.
                            if (getInstance().cbAssignMacro.SelectedIndex > -1)
                            {
                                KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow]    = getInstance().cbAssignMacro.SelectedIndex;
                                // The items are the strings added from file names, so
                                // SelectedValue is the macro's file name without its extension.
                                KeyAssignment.getInstance().strAssignedMacroName[m_iCol, m_iRow] = getInstance().cbAssignMacro.SelectedValue.ToString();

                                // Overwrite same macro value
                                for (int i = 0; i < COL; ++i) for (int j = 0; j < ROW; ++j)
                                    {
                                        // Skips the key being edited, so the assignment just made
                                        // is not cleared.
                                        if (i == m_iCol && j == m_iRow)
                                        {
                                            continue;
                                        }
                                        // Any other key that is in macro mode with the same macro
                                        // index loses it: its index becomes -1, its name is
                                        // emptied and its mode is reset to 0. This keeps each
                                        // macro on at most one key. For example, if macro 2 sits
                                        // on (3,1) and is now assigned to (5,4), then (3,1) goes
                                        // back to default.
                                        if(KeyAssignment.getInstance().iSelectedMode[i, j] == 3 && KeyAssignment.getInstance().iAssignedMacro[i, j] == KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow])
                                        {
                                            KeyAssignment.getInstance().iAssignedMacro[i,j]     = -1;
                                            KeyAssignment.getInstance().strAssignedMacroName[i,j] = "";
                                            KeyAssignment.getInstance().iSelectedMode[i,j]        = 0;

                                            // Tells the Customize window to redraw each key that
                                            // was reset, because only the edited key is redrawn
                                            // after the switch.
                                            Customize.getInstance().updateSelectedMode(i,j);
                                        }
                                    }
                            }
                            else
                            {
                                // The previous macro index is passed to cancelMacro before it is
                                // overwritten with -1. This order matters, because after the reset
                                // there would be no index left to pass.
                                Interface.getInstance().cancelMacro(KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow]);

                                KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow]    = -1;

                                KeyAssignment.getInstance().strAssignedMacroName[m_iCol, m_iRow] = "";
                                KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow]        = 0;

                                // The mode was forced to 0 here, but OnClick stores the combo
                                // box's selection in the mode table before the switch, so the
                                // redraw reflects the reset.
                                Customize.getInstance().updateSelectedMode(m_iCol, m_iRow);
                            }
                            break;
                        case 4:
                            // If neither radio button is checked, the stored launch type stays as
                            // it was. The path and the URL are saved either way.
                            if(getInstance().rbLaunchPro.IsChecked == true)
                                KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] = 0;
                            else if(getInstance().rbLaunchWeb.IsChecked == true)
                                KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] = 1;

                            // Both text boxes are saved even though only one launch type is
                            // active, so the other value is kept for later.
                            KeyAssignment.getInstance().strLaunchProgram[m_iCol, m_iRow] = getInstance().tbProgramPath.Text;
                            KeyAssignment.getInstance().strLaunchWebsite[m_iCol, m_iRow] = getInstance().tbWebUrl.Text;
                            break;
                        // Multimedia: stores the list position and the matching code from
                        // KeyTable.MULTIMEDIA_KEY_CODE, in the same way as mouse mode.
                        case 5:
                            KeyAssignment.getInstance().iMultimedia[m_iCol, m_iRow]        = getInstance().cbMultimedia.SelectedIndex;
                            KeyAssignment.getInstance().iMultimediaKeyCode[m_iCol, m_iRow] = KeyTable.MULTIMEDIA_KEY_CODE[getInstance().cbMultimedia.SelectedIndex];
                            break;
                        // Windows shortcut: only the list position is stored. No separate key code
                        // table is written here.
                        case 6:
                            KeyAssignment.getInstance().iWindowsShortcuts[m_iCol, m_iRow]  = getInstance().cbWinShortcut.SelectedIndex;
                            break;
                        // Disable sets its flag to 1. No other branch here sets it back.
                        case 7:
                            KeyAssignment.getInstance().iDisable[m_iCol, m_iRow] = 1;
                            break;
                    }
                    // Redraws the edited key in the Customize window and enables its Save button.
                    // This means the table changes are only held in memory until the user saves
                    // there.
                    Customize.getInstance().updateSelectedMode(m_iCol, m_iRow);
                    // Any exception in the switch skips these lines, so the dialog stays open and
                    // Save stays as it was.
                    Customize.getInstance().btnSave.IsEnabled = true;
                    Visibility                                     = Visibility.Hidden;
                    Customize.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
                }
                else if ((System.Windows.Controls.Button)sender == btnCancel)
                {
                    Visibility                                     = Visibility.Hidden;
                    Customize.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
                }
                else if ((System.Windows.Controls.Button)sender == btnProgram)
                {
                    // Windows Forms file picker. It opens in the folder of the running executable,
                    // and RestoreDirectory puts the process's current directory back when it
                    // closes.
                    System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                    openFileDialog.RestoreDirectory    = true;
                    openFileDialog.InitialDirectory    = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    openFileDialog.Filter              = "All files (*.*)|*.*";
                    // Only the text box is updated. The path reaches the tables when OK is pressed
                    // in launch mode.
                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        tbProgramPath.Text = openFileDialog.FileName;
                }
            }
            catch (System.Exception excep)
            {
                OutputDebugString("[XA03][Customize_KeyAssignment][OnClick] Exception: " + excep.Message.ToString());
            }
        }

        /// <summary>
        /// Hover look for an item in the open mode list. It finds the item's image and text block
        /// by name, turns the text white and loads the "_o" artwork for that mode.
        /// </summary>
        private void OnMouseMove_CbItem(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Image       ImEntry  = null;
                Label       labelEn  = null;
                BitmapImage img      = null;

				TextBlock tbName = null;

                OnMouseLeave_CbItem(null,null);

                if ((System.Windows.Controls.ComboBoxItem)sender == cbItemDefault)
                {
                    ImEntry = this.cbKeyMode.FindName("imgDefault") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbDefault") as System.Windows.Controls.TextBlock;
					// A name that FindName cannot resolve leaves tbName null, and the resulting
					// exception goes only to the debug log.
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                    // A siteoforigin pack URI loads the image from disk relative to the
                    // application's launch location, not from embedded resources, so these PNG
                    // files must ship next to the program.
                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/default_o.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemKbFunc)
                {
                    ImEntry = this.cbKeyMode.FindName("imgKbFunc") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbKbFunc") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/key_o.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemMsFunc)
                {
                    ImEntry = this.cbKeyMode.FindName("imgMsFunc") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbMsFunc") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/mouse_o.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemMacro)
                {
                    ImEntry = this.cbKeyMode.FindName("imgMacro") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbMacro") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/macro_o.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemLaunchProgram)
                {
                    ImEntry = this.cbKeyMode.FindName("imgLaunchProgram") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbLaunchProgram") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/launch_o.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemMultiMedia)
                {
                    ImEntry = this.cbKeyMode.FindName("imgMultiMedia") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbMultiMedia") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/media_o.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemWinShortcuts)
                {
                    ImEntry = this.cbKeyMode.FindName("imgWinShortcuts") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbWinShortcuts") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/shortcut_o.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemDisable)
                {
                    ImEntry = this.cbKeyMode.FindName("imgDisable") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbDisable") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
					
                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/disable_o.png"));
                }
                // The image is swapped only when both the element and the bitmap were found, so a
                // sender that is not a known item changes nothing.
                if ((ImEntry != null) && (img != null))
                    ImEntry.Source = img;


            }
            catch (System.Exception excep)
            {
                OutputDebugString("[XA03][Customize_KeyAssignment][OnMouseMove_CbItem] Exception: " + excep.Message.ToString());
            }
        }

        /// <summary>
        /// Reverses the hover look for an item in the mode list. It sets the text back to grey
        /// (#c8c8c8) and loads the "_n" artwork, using the same name lookups as OnMouseMove_CbItem.
        /// </summary>
        private void OnMouseLeave_CbItem(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Image       ImEntry = null;
                Label       labelEn = null;
                BitmapImage img     = null;

				TextBlock tbName = null;

                if ((System.Windows.Controls.ComboBoxItem)sender == cbItemDefault)
                {
                    ImEntry = this.cbKeyMode.FindName("imgDefault") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbDefault") as System.Windows.Controls.TextBlock;
					// The grey used here must match the colour the items start with, or an item
					// will look different after the pointer has passed over it once.
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/default_n.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemKbFunc)
                {
                    ImEntry = this.cbKeyMode.FindName("imgKbFunc") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbKbFunc") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/key_n.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemMsFunc)
                {
                    ImEntry = this.cbKeyMode.FindName("imgMsFunc") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbMsFunc") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/mouse_n.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemMacro)
                {
                    ImEntry = this.cbKeyMode.FindName("imgMacro") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbMacro") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/macro_n.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemLaunchProgram)
                {
                    ImEntry = this.cbKeyMode.FindName("imgLaunchProgram") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbLaunchProgram") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/launch_n.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemMultiMedia)
                {
                    ImEntry = this.cbKeyMode.FindName("imgMultiMedia") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbMultiMedia") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/media_n.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemWinShortcuts)
                {
                    ImEntry = this.cbKeyMode.FindName("imgWinShortcuts") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbWinShortcuts") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));

                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/shortcut_n.png"));
                }
                else if ((System.Windows.Controls.ComboBoxItem)sender == cbItemDisable)
                {
                    ImEntry = this.cbKeyMode.FindName("imgDisable") as System.Windows.Controls.Image;
					tbName = this.cbKeyMode.FindName("tbDisable") as System.Windows.Controls.TextBlock;
					tbName.Foreground = new SolidColorBrush((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));
					
                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/disable_n.png"));
                }
                // A sender that matches no list item leaves both values null, so no image is
                // assigned.
                if((ImEntry != null) && (img != null))
                    ImEntry.Source = img;
            }
            catch (System.Exception excep)
            {
                OutputDebugString("[XA03][Customize_KeyAssignment][OnMouseLeave_CbItem] Exception: " + excep.Message.ToString());
            }
        }
        /// <summary>
        /// Hover look for the closed mode combo box. It picks the image named Item1 to Item9 by the
        /// selected index and loads that mode's "_o" artwork.
        /// </summary>
        private void OnMouseMove_Cb(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Image       ImEntry  = null;
                BitmapImage img      = null;
                // While the list is open, the per-item handlers above control the artwork, so this
                // handler does nothing.
                if (cbKeyMode.IsDropDownOpen) return;

                if(cbKeyMode.SelectedIndex == 0)
                {
                    ImEntry = this.cbKeyMode.FindName("Item1") as System.Windows.Controls.Image;
                    img     = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/default_o.png"));
                }
                else if(cbKeyMode.SelectedIndex == 1)
                {
                    ImEntry = this.cbKeyMode.FindName("Item2") as System.Windows.Controls.Image;
                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/key_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 2)
                {
                    ImEntry = this.cbKeyMode.FindName("Item3") as System.Windows.Controls.Image;
                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/mouse_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 3)
                {
                    ImEntry = this.cbKeyMode.FindName("Item4") as System.Windows.Controls.Image;
                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/macro_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 4)
                {
                    ImEntry = this.cbKeyMode.FindName("Item5") as System.Windows.Controls.Image;
                    img     = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/launch_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 5)
                {
                    ImEntry = this.cbKeyMode.FindName("Item6") as System.Windows.Controls.Image;
                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/media_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 6)
                {
                    ImEntry = this.cbKeyMode.FindName("Item7") as System.Windows.Controls.Image;
                    img     = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/shortcut_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 7)
                {
                    // Indices 7 and 8 both use the disable artwork. Only their image names differ.
                    ImEntry = this.cbKeyMode.FindName("Item8") as System.Windows.Controls.Image;
                    img     = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/disable_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 8)
                {
                    ImEntry = this.cbKeyMode.FindName("Item9") as System.Windows.Controls.Image;
                    img     = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/disable_o.png"));
                }
                if((ImEntry != null) && (img != null))
                    ImEntry.Source = img;
            }
            catch (System.Exception excep)
            {
                OutputDebugString("[XA03][Customize_KeyAssignment][OnMouseMove_Cb] Exception: " + excep.Message.ToString());
            }
        }

        /// <summary>
        /// Restores the "_n" artwork of the closed combo box for the selected mode. Unlike
        /// OnMouseMove_Cb, it runs whether or not the list is open.
        /// </summary>
        private void OnMouseLeave_Cb(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Image       ImEntry = null;
                BitmapImage img     = null;
                if (cbKeyMode.SelectedIndex == 0)
                {
                    ImEntry = this.cbKeyMode.FindName("Item1") as System.Windows.Controls.Image;
                    img     = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/default_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 1)
                {
                    ImEntry = this.cbKeyMode.FindName("Item2") as System.Windows.Controls.Image;
                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/key_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 2)
                {
                    ImEntry = this.cbKeyMode.FindName("Item3") as System.Windows.Controls.Image;
                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/mouse_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 3)
                {
                    ImEntry = this.cbKeyMode.FindName("Item4") as System.Windows.Controls.Image;
                    img     = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/macro_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 4)
                {
                    ImEntry = this.cbKeyMode.FindName("Item5") as System.Windows.Controls.Image;
                    img     = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/launch_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 5)
                {
                    ImEntry = this.cbKeyMode.FindName("Item6") as System.Windows.Controls.Image;
                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/media_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 6)
                {
                    ImEntry = this.cbKeyMode.FindName("Item7") as System.Windows.Controls.Image;
                    img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/shortcut_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 7)
                {
                    ImEntry = this.cbKeyMode.FindName("Item8") as System.Windows.Controls.Image;
                    img     = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/disable_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 8)
                {
                    ImEntry = this.cbKeyMode.FindName("Item9") as System.Windows.Controls.Image;
                    img     = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE PBT/Resource_XA03/ComboBox/disable_n.png"));
                }
                if ((ImEntry != null) && (img != null))
                    ImEntry.Source = img;
            }
            catch (System.Exception excep)
            {
                OutputDebugString("[XA03][Customize_KeyAssignment][OnMouseLeave_Cb] Exception: " + excep.Message.ToString());
            }
        }

        private void OnTextChanged(object Sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Shows the panel for the chosen mode and hides the others, and sets the localized title.
        /// The mode order here defines what each index stored in the mode table means: 0 default, 1
        /// keyboard function, 2 mouse, 3 macro, 4 launch, 5 multimedia, 6 Windows shortcut, 7
        /// disable.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Only the mode combo box changes the layout. The other lists share this handler
                // but have no effect here.
                if ((System.Windows.Controls.ComboBox)sender == cbKeyMode)
                {
                    if(cbKeyMode.SelectedIndex == 0)
                    {
                        // The title text comes from MultiLang, using MainPage's current language
                        // code, and a colon is appended.
                        lblTitle.Content       = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "DEFAULT KEY") + ":";
						// Shows the key name stored by SetKeyInfo. For this reason SetKeyInfo
						// forces a selection change even when the mode is already 0.
						tbKeyName.Content      = m_strKeyName;
                        cvDefault.Visibility   = Visibility.Visible;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility     = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                    }
                    else if(cbKeyMode.SelectedIndex == 1)
                    {
                        lblTitle.Content       = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "KEYBOARD FUNCTION") + ":";
                        cvDefault.Visibility   = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Visible;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility     = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                        // Focus is queued on the dispatcher at Render priority, so it runs after
                        // this handler returns and the panel's visibility change has been applied.
                        // The text box then receives the key presses that ShowKeyName turns into
                        // key names.
                        this.Dispatcher.BeginInvoke((Action)(() => { tbKeyboardFunc.Focus(); }), DispatcherPriority.Render);
                    }
                    else if(cbKeyMode.SelectedIndex == 2)
                    {
                        lblTitle.Content       = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "MOUSE FUNCTION") + ":";
                        cvDefault.Visibility   = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Visible;
                        cvMacro.Visibility     = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                    }
                    else if(cbKeyMode.SelectedIndex == 3)
                    {
                        lblTitle.Content       = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "ASSIGN MACRO") + ":";
                        cvDefault.Visibility   = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility     = Visibility.Visible;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                        // Choosing macro mode rebuilds the list from the folder and leaves nothing
                        // selected. OK with no macro picked therefore removes the key's macro,
                        // unless SetKeyInfo or the user selects one afterwards.
                        cbAssignMacro.Items.Clear();
                        if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro"))
                        {
                            foreach(string file in Directory.GetFileSystemEntries(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro", "*.GMAC"))
                            {
                                cbAssignMacro.Items.Add(Path.GetFileNameWithoutExtension(file));

                            }
                        }
                    }
                    else if(cbKeyMode.SelectedIndex == 4)
                    {
                        // Launch mode shows its panel with no title text.
                        lblTitle.Content       = "";
                        cvDefault.Visibility   = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility     = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Visible;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                    }
                    else if(cbKeyMode.SelectedIndex == 5)
                    {
                        lblTitle.Content       = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "MULTIMEDIA") + ":";
                        cvDefault.Visibility   = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility     = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Visible;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                    }
                    else if(cbKeyMode.SelectedIndex == 6)
                    {
                        lblTitle.Content       = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "WINDOWS SHORTCUTS") + ":";
                        cvDefault.Visibility   = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility     = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Visible;
                    }
                    else if(cbKeyMode.SelectedIndex == 7)
                    {
                        // Disable mode hides every panel and clears the title, so the dialog shows
                        // only the mode list and the buttons.
                        lblTitle.Content       = "";
                        cvDefault.Visibility   = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility     = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                    }
                }
                else if ((System.Windows.Controls.ComboBox)sender == cbMouseFunc
                    || (System.Windows.Controls.ComboBox)sender == cbMultimedia
                    || (System.Windows.Controls.ComboBox)sender == cbAssignMacro
                    || (System.Windows.Controls.ComboBox)sender == cbWinShortcut)
                {
                }
            }
            catch (System.Exception excep)
            {
                OutputDebugString("[XA03][Customize_KeyAssignment][OnSelectionChanged] Exception: " + excep.Message.ToString());
            }
        }

        private void OnCheck(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Key down and key up both go through ShowKeyName, so a key that is handled is stopped in
        /// both directions.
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
        /// Converts a pressed key into the name of the grid key with the same virtual-key code and
        /// places it in the text box. If no grid key has that code, the event is left unhandled and
        /// the text box processes the key as usual.
        /// </summary>
        private void ShowKeyName(KeyEventArgs e)
		{
			int iVirtualKeyCode = 0;
			// WPF reports Alt combinations and F10 as Key.System and puts the real key in
			// SystemKey. Without this branch, those keys would never match a grid cell.
			if (e.Key.ToString().Equals("System"))
			{
				iVirtualKeyCode = KeyInterop.VirtualKeyFromKey(e.SystemKey);
			}
			else
			{
				iVirtualKeyCode = KeyInterop.VirtualKeyFromKey(e.Key);
			}
			// The first cell in column-then-row order whose code matches wins. The early return
			// stops the search there, so a later cell with the same code is never used.
			for (int i = 0; i < COL; i++)
				for (int j = 0; j < ROW; j++)
				{
					// ConvertVirtualKeyCode is asked for each cell's code, so the search covers
					// the current layout as the Customize window defines it.
					if(Customize.getInstance().ConvertVirtualKeyCode(i, j) == iVirtualKeyCode)
					{
						tbKeyboardFunc.Text = Customize.getInstance().ConvertKeyName(i, j);
						this.Dispatcher.BeginInvoke((Action)(() => { tbKeyboardFunc.Focus(); }), DispatcherPriority.Render);
						// Marking the event handled keeps the text box from inserting or acting on
						// the typed character, so its text stays exactly the key name.
						e.Handled = true;
						return;
					}
				}
        }
    }
}
