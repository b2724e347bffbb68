/*
 * Dialog window that edits what one key of a 16-by-8 key grid does. A caller first passes the
 * key's name and grid cell to SetKeyInfo, which copies that cell's stored settings from the shared
 * KeyAssignment tables into the controls. Choosing a mode in cbKeyMode then shows the matching
 * panel through OnSelectionChanged. OK writes the controls back into the same cell of the
 * KeyAssignment arrays, redraws the key in the Customize window and enables its save button, while
 * Close and Cancel only hide this window and the Customize mask. Key presses are turned into grid
 * key names, and mouse hover swaps the combo box pictures and text colors.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Media;

namespace IxdaDex
{
    /// <summary>
    /// Customize_KeyAssignment.xaml 的互動邏輯
    /// </summary>

    public partial class Customize_KeyAssignment : Window
    {
        #region Singleton
        /// <summary>
        /// Shared instance returned by getInstance; the constructor also stores the first window
        /// built here, so whichever window is created first becomes the shared one.
        /// </summary>
        private static Customize_KeyAssignment m_instance = null;
        /// <summary>
        /// Creates the window on first use and returns the same object afterwards; SetKeyInfo and
        /// OnClick reach many controls through this instance rather than through this.
        /// </summary>
        public static Customize_KeyAssignment getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize_KeyAssignment();
            return m_instance;
        }
        #endregion
        /// <summary>
        /// Sends a message to an attached debugger or debug viewer; every catch block in this
        /// window logs through it instead of rethrowing, so handler exceptions never reach the
        /// dispatcher.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(String message);

        [DllImport("user32.dll")]
        private static extern uint MapVirtualKey(uint uCode, uint uMapType);

        /// <summary>
        /// Grid width used by every loop that scans the key cells; together with ROW it gives 16 ×
        /// 8 = 128 cells, all indexed as [col, row] in the KeyAssignment and KeyTable arrays.
        /// </summary>
        private const int COL = 16;
        private const int ROW = 8;

        /// <summary>
        /// Grid cell of the key being edited, set by SetKeyInfo; the OK branch of OnClick writes to
        /// this cell, so SetKeyInfo must run before OK is pressed or cell [0, 0] is changed.
        /// </summary>
        private int m_iCol = 0;
        private int m_iRow = 0;
        /// <summary>
        /// Display name of the edited key, shown in lblKey and again on the default-mode panel.
        /// </summary>
        private string m_strKeyName = string.Empty;

        
        public Customize_KeyAssignment()
        {
            try
            {
                // Must come first: InitComboBox and the event handlers use named controls that
                // exist only after the XAML has been loaded.
                InitializeComponent();
                InitComboBox();
                this.IsVisibleChanged += _IsVisibleChanged;

                // Makes a window created with new, outside getInstance, the shared instance when
                // none exists yet.
                if (m_instance == null)
                    m_instance = this;
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the constructor still returns a window that
                // may be partly initialized.
                OutputDebugString("[CybeLio][Customize_KeyAssignment] Exception: " + ex.Message.ToString());
            }
        }
           
        protected bool _isDragging;
		private Point _mouseLocationWithinMe;
        /// <summary>
        /// Moves the window while the mouse is dragged; DragMove throws InvalidOperationException
        /// unless the left mouse button is down, so it works only from a left-button-down event.
        /// </summary>
        public void DragWindow(object sender, MouseButtonEventArgs args)
		{
            DragMove();
		}

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // e.NewValue holds the new IsVisible value, so the inner block runs only when the
                // window becomes shown.
                if ((bool)e.NewValue)
                {

                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][_IsVisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Fills the macro list with the base names of the *.GMAC entries in the Macro folder under
        /// the user's Documents folder, then moves the mouse, multimedia and shortcut lists to
        /// their first item.
        /// </summary>
        private void InitComboBox()
        {
            cbAssignMacro.Items.Clear();
            // If the folder is missing, the macro list stays empty and its selection stays at -1.
            if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro"))
            {
                // Entries are added in the order the file system returns them, and the position in
                // this list is what KeyAssignment.iAssignedMacro stores, so adding or removing a
                // file changes which macro a stored index points to. GetFileSystemEntries also
                // returns folders whose names match the pattern.
                foreach (string strFile in Directory.GetFileSystemEntries(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro", "*.GMAC"))
                {
                    cbAssignMacro.Items.Add(Path.GetFileNameWithoutExtension(strFile));
                    // Runs on every pass, so the first macro ends up selected whenever at least
                    // one entry exists.
                    cbAssignMacro.SelectedIndex = 0;
                }
            }
            cbMouseFunc.SelectedIndex = 0;
            cbMultimedia.SelectedIndex = 0;
            cbWinShortcut.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads the stored settings of grid cell [iCol, iRow] into every control so the dialog
        /// opens on that key's current assignment. All values come from KeyAssignment's per-cell
        /// arrays; a cell outside the arrays throws IndexOutOfRangeException, which is not caught
        /// here and reaches the caller.
        /// </summary>
        public void SetKeyInfo( string strKeyName, int iCol, int iRow )
        {
            m_strKeyName = strKeyName;
            m_iCol = iCol;
            m_iRow = iRow;
            lblKey.Content = m_strKeyName;

                        
            // Resetting to -1 first makes the next assignment raise SelectionChanged even when the
            // stored mode equals the current selection, so OnSelectionChanged always rebuilds the
            // panel and title. For a macro key that handler also refills cbAssignMacro, which has
            // to happen before the stored macro index is applied below.
            cbKeyMode.SelectedIndex = -1;
            cbKeyMode.SelectedIndex = KeyAssignment.getInstance().iSelectedMode[iCol, iRow];
            // The remaining controls are reached through getInstance(); when this window is the
            // shared instance these are its own controls.
            getInstance().tbKeyboardFunc.Text = KeyAssignment.getInstance().strKbFunc[iCol, iRow];
            getInstance().cbMouseFunc.SelectedIndex = KeyAssignment.getInstance().iMsFunc[iCol, iRow];
            getInstance().cbAssignMacro.SelectedIndex = KeyAssignment.getInstance().iAssignedMacro[iCol, iRow];
            // iLaunch 0 checks the program option and 1 the website option; any other value clears
            // both, and OK then leaves iLaunch unchanged unless one option is checked.
            if (KeyAssignment.getInstance().iLaunch[iCol, iRow] == 0)
                getInstance().rbLaunchPro.IsChecked = true;
            else if (KeyAssignment.getInstance().iLaunch[iCol, iRow] == 1)
                getInstance().rbLaunchWeb.IsChecked = true;
            else
            {
                getInstance().rbLaunchPro.IsChecked = false;
                getInstance().rbLaunchWeb.IsChecked = false;
            }
            // Both launch targets are restored whichever option is checked, so switching the radio
            // button keeps the text of the other one.
            getInstance().tbProgramPath.Text = KeyAssignment.getInstance().strLaunchProgram[iCol, iRow];
            getInstance().tbWebUrl.Text = KeyAssignment.getInstance().strLaunchWebsite[iCol, iRow];
            getInstance().cbMultimedia.SelectedIndex = KeyAssignment.getInstance().iMultimedia[iCol, iRow];
            getInstance().cbWinShortcut.SelectedIndex = KeyAssignment.getInstance().iWindowsShortcuts[iCol, iRow];

        }

        #region 
        /// <summary>
        /// One click handler for all buttons, telling them apart by comparing sender with each
        /// named button. A sender that is not a Button throws InvalidCastException, which the catch
        /// block only logs.
        /// </summary>
        private void OnClick(object sender, System.EventArgs e)
        {
            try
            {
                // Close and Cancel both hide this window and the dimming mask of the Customize
                // window without writing anything back.
                if ((Button)sender == btnClose)
                {
                    this.Visibility = System.Windows.Visibility.Hidden;
                    Customize.getInstance().ImPopup_mask.Visibility = System.Windows.Visibility.Hidden;
                }

                else if ((Button)sender == btnOK)
                {
                    // The mode is saved first; the switch then copies only the fields that belong
                    // to that mode, so the values of other modes in this cell keep their old
                    // contents.
                    KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow] = cbKeyMode.SelectedIndex;

                    switch (KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow] )
                    {
                        // Default mode stores nothing beyond the mode itself.
                        case (int)KeyAssignment.tagMode.MODE_DEFAULT:

                            break;
                        case (int)KeyAssignment.tagMode.MODE_KEYBOARD:

                            // Looks for the grid cell whose key name equals the text in the box
                            // and stores both that name and the cell's code from
                            // KeyTable.KEY_CODE. Example: if ConvertKeyName(5, 2) returns the
                            // typed text, strKbFunc and iKbFuncKeyCode of the edited cell receive
                            // that name and KEY_CODE[5, 2]. If no name matches, both keep their
                            // previous values.
                            for (int col = 0; col < COL; col++)
                            {
                                for (int row = 0; row < ROW; row++)
                                {
                                    string strKeyName = Customize.getInstance().ConvertKeyName(col, row);
                                    int iVirtualKeyCode = KeyTable.KEY_CODE[col, row];
                                    if (tbKeyboardFunc.Text.Equals(strKeyName))
                                    {
                                        KeyAssignment.getInstance().strKbFunc[m_iCol, m_iRow] = strKeyName;
                                        KeyAssignment.getInstance().iKbFuncKeyCode[m_iCol, m_iRow] = iVirtualKeyCode;
                                        break;
                                    }
                                }                                
                            }
                            break;
                        case (int)KeyAssignment.tagMode.MODE_MOUSE:
                            // The selected index picks the code from KeyTable.MOUSE_KEY_CODE; with
                            // no selection the index is -1, the lookup throws, the catch logs it,
                            // and the window stays open with the new mode already saved.
                            KeyAssignment.getInstance().iMsFunc[m_iCol, m_iRow] = getInstance().cbMouseFunc.SelectedIndex;
                            KeyAssignment.getInstance().iMsFuncKeyCode[m_iCol, m_iRow] = KeyTable.MOUSE_KEY_CODE[getInstance().cbMouseFunc.SelectedIndex];
                            break;
                        case (int)KeyAssignment.tagMode.MODE_MACRO:
                            // A selected macro is bound to this key and then taken from every
                            // other key, so each macro index is assigned to at most one key.
                            if (getInstance().cbAssignMacro.SelectedIndex > -1)
                            {
                                KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow] = getInstance().cbAssignMacro.SelectedIndex;
                                // The items are the strings added from the folder, so
                                // SelectedValue is the macro's base name without extension.
                                KeyAssignment.getInstance().strAssignedMacroName[m_iCol, m_iRow] = getInstance().cbAssignMacro.SelectedValue.ToString();

                                for (int col = 0; col < COL; col++)
                                {
                                    for (int row = 0; row < ROW; row++)
                                    {
                                        // Skips the edited cell itself, which has just received
                                        // the same macro index and would otherwise be reset.
                                        if (col == m_iCol && row == m_iRow)
                                            continue;
                                        // Any other key in macro mode holding the same index is
                                        // turned back into a default key and redrawn in the
                                        // Customize window.
                                        if (KeyAssignment.getInstance().iSelectedMode[col, row] == (int)KeyAssignment.tagMode.MODE_MACRO && KeyAssignment.getInstance().iAssignedMacro[col, row] == KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow])
                                        {
                                            KeyAssignment.getInstance().iAssignedMacro[col, row] = -1;
                                            KeyAssignment.getInstance().strAssignedMacroName[col, row] = "";
                                            KeyAssignment.getInstance().iSelectedMode[col, row] = (int)KeyAssignment.tagMode.MODE_DEFAULT;
                                            Customize.getInstance().updateSelectedMode(col, row);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no macro selected, the key's previous macro is cancelled
                                // through Interface and the key falls back to default mode; the
                                // refresh after the switch redraws it once more.
                                Interface.getInstance().cancelMacro(KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow]);
                                KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow] = -1;
                                KeyAssignment.getInstance().strAssignedMacroName[m_iCol, m_iRow] = "";
                                KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow] = (int)KeyAssignment.tagMode.MODE_DEFAULT;
                                Customize.getInstance().updateSelectedMode(m_iCol, m_iRow);
                                
                            }
                            break;
                        case (int)KeyAssignment.tagMode.MODE_OPEN:

                            // If neither option is checked, iLaunch keeps its old value; both
                            // texts are saved in any case.
                            if (getInstance().rbLaunchPro.IsChecked == true)
                                KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] = 0;                                
                            else if (getInstance().rbLaunchWeb.IsChecked == true)                               
                                KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] = 1;
                            KeyAssignment.getInstance().strLaunchProgram[m_iCol, m_iRow] = getInstance().tbProgramPath.Text;
                            KeyAssignment.getInstance().strLaunchWebsite[m_iCol, m_iRow] = getInstance().tbWebUrl.Text;
                            break;
                        case (int)KeyAssignment.tagMode.MODE_MULTIMEDIA:

                            KeyAssignment.getInstance().iMultimedia[m_iCol, m_iRow] = getInstance().cbMultimedia.SelectedIndex;
                            // Same index lookup as the mouse case, against
                            // KeyTable.MULTIMEDIA_KEY_CODE, with the same failure when nothing is
                            // selected.
                            KeyAssignment.getInstance().iMultimediaKeyCode[m_iCol, m_iRow] = KeyTable.MULTIMEDIA_KEY_CODE[getInstance().cbMultimedia.SelectedIndex];
                            break;
                        case (int)KeyAssignment.tagMode.MODE_SHORTCUTS:

                            // Only the list index is stored for this mode; no key code is looked
                            // up here.
                            KeyAssignment.getInstance().iWindowsShortcuts[m_iCol, m_iRow] = getInstance().cbWinShortcut.SelectedIndex;
                            break;
                        case (int)KeyAssignment.tagMode.MODE_DISABLE:

                            // Sets this cell's flag to 1; none of the other cases touch iDisable.
                            KeyAssignment.getInstance().iDisable[m_iCol, m_iRow] = 1;
                            break;

                        default:
                            break;
                    }
                    // Runs for every mode, including default: redraws the edited key in the
                    // Customize window and enables its save button so the change can be written
                    // out there.
                    Customize.getInstance().updateSelectedMode(m_iCol, m_iRow);
                    Customize.getInstance().btnSave.IsEnabled = true;

                    // The dialog closes only after the switch finishes; an exception above skips
                    // these lines and leaves the window shown.
                    this.Visibility = System.Windows.Visibility.Hidden;
                    Customize.getInstance().ImPopup_mask.Visibility = System.Windows.Visibility.Hidden;
                }
                else if ((Button)sender == btnCancel)
                {
                    this.Visibility = System.Windows.Visibility.Hidden;
                    Customize.getInstance().ImPopup_mask.Visibility = System.Windows.Visibility.Hidden;
                }
                else if ((Button)sender == btnProgram)
                {
                    // Lets the user pick any file as the program to launch; the chosen full path
                    // goes into tbProgramPath and is stored only when OK is pressed.
                    System.Windows.Forms.OpenFileDialog op = new System.Windows.Forms.OpenFileDialog();
                    op.RestoreDirectory = true;
                    // RestoreDirectory puts the process's current directory back after the dialog,
                    // which opens in the folder of the running executable.
                    op.InitialDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    op.Filter = "All files (*.*)|*.*";
                    // Cancelling the file dialog leaves the previous path in place.
                    if (op.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        tbProgramPath.Text = op.FileName;
                    }

                }
            }
            catch (Exception ex)
            {

                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnClick] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Hover handler for the items of the open mode list: finds the item's picture and text by
        /// name in cbKeyMode's name scope, turns the text white and loads the '_o' picture. The
        /// siteoforigin pack URIs point at files in the application's folder rather than embedded
        /// resources.
        /// </summary>
        private void OnMouseMove_CbItem(object sender, MouseEventArgs e)
        {
            try
            {
                Image im = null;
                Label lb = null;
                BitmapImage bmp = null;
                TextBlock tb = null;
                
                OnMouseLeave_CbItem(null, null);

                // Each branch handles one item; if FindName returns null, the Foreground
                // assignment throws and the catch logs it, so the names here must match those in
                // the XAML.
                if ((ComboBoxItem)sender == cbItemDefault) {

                    im = cbKeyMode.FindName("imgDefault") as Image;
                    tb = cbKeyMode.FindName("tbDefault") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/default_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemKbFunc) {

                    im = cbKeyMode.FindName("imgKbFunc") as Image;
                    tb = cbKeyMode.FindName("tbKbFunc") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/key_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMsFunc) {

                    im = cbKeyMode.FindName("imgMsFunc") as Image;
                    tb = cbKeyMode.FindName("tbMsFunc") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/mouse_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMacro) {

                    im = cbKeyMode.FindName("imgMacro") as Image;
                    tb = cbKeyMode.FindName("tbMacro") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/macro_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemLaunchProgram) {

                    im = cbKeyMode.FindName("imgLaunchProgram") as Image;
                    tb = cbKeyMode.FindName("tbLaunchProgram") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/launch_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMultiMedia) {

                    im = cbKeyMode.FindName("imgMultiMedia") as Image;
                    tb = cbKeyMode.FindName("tbMultiMedia") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/media_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemWinShortcuts) {

                    im = cbKeyMode.FindName("imgWinShortcuts") as Image;
                    tb = cbKeyMode.FindName("tbWinShortcuts") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/shortcut_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemDisable) {

                    im = cbKeyMode.FindName("imgDisable") as Image;
                    tb = cbKeyMode.FindName("tbDisable") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/disable_o.png"));
                }

                // The picture is swapped only when a branch matched, so an unknown sender changes
                // nothing.
                if( im != null && bmp != null )
                    im.Source = bmp;


            }
            catch (Exception ex)
            {

                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseMove_CbItem] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reverse of the item hover handler: restores the item's '_n' picture and the #c8c8c8 text
        /// color when the pointer leaves it.
        /// </summary>
        private void OnMouseLeave_CbItem(object sender, MouseEventArgs e)
        {
            try
            {
                Image im = null;
                Label lb = null;
                BitmapImage bmp = null;
                TextBlock tb = null;

                if ((ComboBoxItem)sender == cbItemDefault)
                {
                    im = cbKeyMode.FindName("imgDefault") as Image;
                    tb = cbKeyMode.FindName("tbDefault") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/default_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemKbFunc)
                {
                    im = cbKeyMode.FindName("imgKbFunc") as Image;
                    tb = cbKeyMode.FindName("tbKbFunc") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/key_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMsFunc)
                {
                    im = cbKeyMode.FindName("imgMsFunc") as Image;
                    tb = cbKeyMode.FindName("tbMsFunc") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/mouse_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMacro)
                {
                    im = cbKeyMode.FindName("imgMacro") as Image;
                    tb = cbKeyMode.FindName("tbMacro") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/macro_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemLaunchProgram)
                {
                    im = cbKeyMode.FindName("imgLaunchProgram") as Image;
                    tb = cbKeyMode.FindName("tbLaunchProgram") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/launch_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMultiMedia)
                {
                    im = cbKeyMode.FindName("imgMultiMedia") as Image;
                    tb = cbKeyMode.FindName("tbMultiMedia") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/media_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemWinShortcuts)
                {
                    im = cbKeyMode.FindName("imgWinShortcuts") as Image;
                    tb = cbKeyMode.FindName("tbWinShortcuts") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/shortcut_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemDisable)
                {
                    im = cbKeyMode.FindName("imgDisable") as Image;
                    tb = cbKeyMode.FindName("tbDisable") as TextBlock;
                    tb.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/disable_n.png"));
                }

                if (im != null && bmp != null)
                    im.Source = bmp;
            }
            catch (Exception ex)
            {

                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseLeave_CbItem] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Hover handler for the closed mode box: shows the '_o' picture of the selected mode in
        /// the image named Item1 to Item9, in the order of KeyAssignment.tagMode.
        /// </summary>
        private void OnMouseMove_Cb(object sender, MouseEventArgs e)
        {
            try
            {
                Image im = null;
                BitmapImage bmp = null;

                // While the list is open the items handle their own hover look, so the closed box
                // picture is left alone.
                if (cbKeyMode.IsDropDownOpen == true)
                    return;

                if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_DEFAULT) {

                    im = cbKeyMode.FindName("Item1") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/default_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_KEYBOARD) {

                    im = cbKeyMode.FindName("Item2") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/key_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_MOUSE) {

                    im = cbKeyMode.FindName("Item3") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/mouse_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_MACRO) {

                    im = cbKeyMode.FindName("Item4") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/macro_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_OPEN) {

                    im = cbKeyMode.FindName("Item5") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/launch_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_MULTIMEDIA) {

                    im = cbKeyMode.FindName("Item6") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/media_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_SHORTCUTS) {

                    im = cbKeyMode.FindName("Item7") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/shortcut_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_DISABLE) {

                    im = cbKeyMode.FindName("Item8") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/disable_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_END) {

                    // MODE_END reuses the disable picture in Item9.
                    im = cbKeyMode.FindName("Item9") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/disable_o.png"));
                }
                    

                // With no selection (-1) no branch matches and nothing changes.
                if (im != null && bmp != null )
                    im.Source = bmp;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseMove_Cb] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Restores the '_n' picture of the selected mode when the pointer leaves the closed box;
        /// unlike the hover handler it also runs while the list is open.
        /// </summary>
        private void OnMouseLeave_Cb(object sender, MouseEventArgs e)
        {
            try
            {
                Image im = null;
                BitmapImage bmp = null;

                if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_DEFAULT)
                {

                    im = cbKeyMode.FindName("Item1") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/default_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_KEYBOARD)
                {

                    im = cbKeyMode.FindName("Item2") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/key_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_MOUSE)
                {

                    im = cbKeyMode.FindName("Item3") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/mouse_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_MACRO)
                {

                    im = cbKeyMode.FindName("Item4") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/macro_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_OPEN)
                {

                    im = cbKeyMode.FindName("Item5") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/launch_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_MULTIMEDIA)
                {

                    im = cbKeyMode.FindName("Item6") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/media_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_SHORTCUTS)
                {

                    im = cbKeyMode.FindName("Item7") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/shortcut_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_DISABLE)
                {

                    im = cbKeyMode.FindName("Item8") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/disable_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_END)
                {

                    im = cbKeyMode.FindName("Item9") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/disable_n.png"));
                }
                if (im != null && bmp != null )
                    im.Source = bmp;                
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
        /// Switches panels when the mode changes: each mode sets a title translated by MultiLang
        /// for MainPage's current language and makes one of the seven canvases visible.
        /// MODE_DISABLE hides all of them, and MODE_OPEN and MODE_DISABLE clear the title.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The same handler serves several combo boxes; only cbKeyMode changes the layout,
                // and the other lists are read when OK is pressed.
                if ((ComboBox)sender == cbKeyMode )
                {
                    if(cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_DEFAULT ) {

                        
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "DEFAULT KEY") + ":";
                        // Only the default panel repeats the key name, taken from the value
                        // SetKeyInfo stored.
                        tbKeyName.Content = m_strKeyName; 
                        cvDefault.Visibility = System.Windows.Visibility.Visible;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if( cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_KEYBOARD ) {

                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "KEYBOARD FUNCTION") + ":";
                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Visible;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;

                        // Focus is queued at Render priority so it runs after the canvas has
                        // become visible; a hidden text box cannot take keyboard focus.
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new System.Action( () => {
                            tbKeyboardFunc.Focus();
                        }));

                    }
                    else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_MOUSE){


                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "MOUSE FUNCTION") + ":";
                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Visible;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_MACRO) {
                        

                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "ASSIGN MACRO") + ":";                        

                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Visible;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;

                        // Rebuilds the macro list from the folder each time macro mode is chosen,
                        // so files added since the window opened appear. Unlike InitComboBox it
                        // leaves no item selected; SetKeyInfo applies the stored index afterwards.
                        cbAssignMacro.Items.Clear();
                        if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro")) {

                            foreach (string strFile in Directory.GetFileSystemEntries(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro", "*.GMAC"))
                            {
                                cbAssignMacro.Items.Add(Path.GetFileNameWithoutExtension(strFile));
                            }
                        }
                    }
                    else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_OPEN) {
                        
                        lblTitle.Content = "";
                       
                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Visible;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_MULTIMEDIA) {

                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "MULTIMEDIA") + ":";
                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Visible;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_SHORTCUTS) {

                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "WINDOWS SHORTCUTS") +":";
                        cvDefault.Visibility = System.Windows.Visibility.Hidden;
                        cvKeyboardFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMouseFunc.Visibility = System.Windows.Visibility.Hidden;
                        cvMacro.Visibility = System.Windows.Visibility.Hidden;
                        cvLaunchProgram.Visibility = System.Windows.Visibility.Hidden;
                        cvMultimedia.Visibility = System.Windows.Visibility.Hidden;
                        cvWinShortcut.Visibility = System.Windows.Visibility.Visible;
                    }
                    else if (cbKeyMode.SelectedIndex == (int)KeyAssignment.tagMode.MODE_DISABLE){

                        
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
                else if( (ComboBox)sender == cbMouseFunc || 
                          (ComboBox)sender == cbMultimedia || 
                          (ComboBox)sender == cbAssignMacro ||
                          (ComboBox)sender == cbWinShortcut
                    )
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

        #endregion

        /// <summary>
        /// Key down and key up both go through ShowKeyName, so the box shows the grid name of the
        /// last key pressed or released.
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
        /// Turns a physical key press into the name of the matching grid key. WPF reports keys
        /// pressed with Alt as Key.System with the real key in SystemKey, so that case is unwrapped
        /// before KeyInterop converts it to a Win32 virtual key code.
        /// </summary>
        private void ShowKeyName(KeyEventArgs e)
        {
            int iVirtualKey = 0;
            // Compares the enum name as text, which is the same as checking for Key.System.
            if (e.Key.ToString().Equals("System"))
            {
                iVirtualKey = KeyInterop.VirtualKeyFromKey(e.SystemKey);
            }
            else
            {
                iVirtualKey = KeyInterop.VirtualKeyFromKey(e.Key);
            }

            // Scans all 128 cells and takes the first one whose virtual key code from Customize
            // equals the pressed one. For example, a press that converts to the code of cell [3,
            // 1] writes ConvertKeyName(3, 1) into the box, and OnClick later maps that name back
            // to a cell.
            for (int col = 0; col < COL; col++)
            {
                for (int row = 0; row < ROW; row++)
                {
                    if (Customize.getInstance().ConvertVirtualKeyCode(col, row) == iVirtualKey)
                    {
                        tbKeyboardFunc.Text = Customize.getInstance().ConvertKeyName(col, row);
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new System.Action(() => {
                            tbKeyboardFunc.Focus();
                        }));
                        // Marking the event handled stops the key from going on to the normal
                        // KeyDown and text input handling. Keys with no grid match are left
                        // unhandled and are processed as ordinary input.
                        e.Handled = true;
                        return;
                    }
                }
            }

        }

    }
}
