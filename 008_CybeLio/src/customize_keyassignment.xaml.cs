/*
 * Provides the popup window that edits what one cell of a 16 by 8 key grid does. A caller picks a
 * cell and calls SetKeyInfo, which copies that cell's stored settings from the KeyAssignment
 * singleton into the controls. Choosing a mode in cbKeyMode makes OnSelectionChanged show the
 * matching panel, and OK in OnClick writes that panel's values back into the KeyAssignment arrays
 * for the same cell and refreshes the Customize window. Hover handlers swap combo-box images and
 * text colours. Key presses are captured into the keyboard-function box by matching their
 * virtual-key code against the grid.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Xml.XPath;


namespace CybeLio
{
    /// <summary>
    /// Customize_KeyAssignment.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_KeyAssignment : Window
    {
        /// <summary>
        /// Grid size used by every scan in this class: columns 0 to 15 and rows 0 to 7, 128 cells
        /// in all. The KeyAssignment and KeyTable arrays are indexed [column, row] within these
        /// bounds.
        /// </summary>
        private const int COL = 16;
        private const int ROW = 8;

        /// <summary>
        /// Native debug-output call; every catch block in this class logs its exception message
        /// through it and then carries on.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        [DllImport("user32.dll")]
        static extern uint MapVirtualKey(uint uCode, uint uMapType);


        /// <summary>
        /// Lazily creates the shared window on first call. The constructor also registers itself,
        /// so the first instance ever built is the one returned, whether it came from here or from
        /// a plain new.
        /// </summary>
        public static Customize_KeyAssignment getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize_KeyAssignment();
            return m_instance;
        }


        /// <summary>
        /// Column and row of the cell being edited. SetKeyInfo sets them, and OnClick uses them as
        /// the target indices when OK is pressed, so SetKeyInfo must run before the user can
        /// confirm.
        /// </summary>
        private int m_iCol = 0;
        private int m_iRow = 0;
        /// <summary>
        /// Display name of the edited key, shown in lblKey and in the default-mode panel.
        /// </summary>
        private string m_strKeyName = string.Empty;

        protected bool _isDragging = false;
        private Point _mouseLocationWithinMe;

        /// <summary>
        /// Backing field for getInstance; once set it is never replaced.
        /// </summary>
        private static Customize_KeyAssignment m_instance = null;


        /// <summary>
        /// Builds the controls, fills the combo boxes and hooks the visibility event. An exception
        /// here is only logged, so the window can exist with its combo boxes not yet filled.
        /// </summary>
        public Customize_KeyAssignment()
        {
            try
            {
                InitializeComponent();
                InitComboBox();


                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // Registers this window as the shared instance only if none exists, so a second
                // construction does not take over getInstance.
                if (m_instance == null)
                    m_instance = this;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment] Exception: " + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Lets the borderless window be dragged. WPF's DragMove works only while the primary mouse
        /// button is down, so this must be wired to a button-down event.
        /// </summary>
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }


        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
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
        /// Loads macro names from the .GMAC files in the macro folder, in the order the directory
        /// listing returns them. A macro's position in this list is the index later stored per key
        /// in iAssignedMacro.
        /// </summary>
        private void InitComboBox()
        {
            // Clears first so that calling this again does not duplicate entries.
            cbAssignMacro.Items.Clear();

            if (Directory.Exists(ElteVex.Define.MACRO_DIR))
            {
                string[] lines = Directory.GetFileSystemEntries(ElteVex.Define.MACRO_DIR, "*.GMAC");
                foreach (string filename in lines)
                {
                    cbAssignMacro.Items.Add(Path.GetFileNameWithoutExtension(filename));
                    // Runs inside the loop, so after any file is found the first macro ends up
                    // selected. With no files the list stays empty and SelectedIndex stays -1.
                    cbAssignMacro.SelectedIndex = 0;
                }
            }


            // Starts the other option lists at their first entry so that saving without touching
            // them stores index 0 rather than -1.
            cbMouseFunc.SelectedIndex = 0;
            cbMultimedia.SelectedIndex = 0;
            cbWinShortcut.SelectedIndex = 0;
        }


        /// <summary>
        /// Loads one cell's stored settings into the controls. For example, SetKeyInfo("A", 3, 2)
        /// shows "A" and pulls every per-mode value from [3, 2] of the KeyAssignment arrays. It
        /// fills every panel, not just the active one, so switching modes before OK shows the
        /// stored value for each mode.
        /// </summary>
        public void SetKeyInfo(string strKeyName, int iCol, int iRow)
        {                      
            m_strKeyName = strKeyName;
            m_iCol = iCol;
            m_iRow = iRow;

            lblKey.Content = m_strKeyName;

            // Resetting to -1 first guarantees SelectionChanged fires even when the new cell has
            // the same mode as the last one, so OnSelectionChanged always rebuilds the title and
            // panel visibility.
            cbKeyMode.SelectedIndex = -1;
            // This runs OnSelectionChanged synchronously. For mode 3 it reloads the macro list,
            // which is why the macro index is applied only afterwards on the lines below.
            cbKeyMode.SelectedIndex = KeyAssignment.getInstance().iSelectedMode[iCol, iRow];

            // These writes go to the shared instance from getInstance, which is this window
            // whenever this window is the first one created.
            getInstance().tbKeyboardFunc.Text     = KeyAssignment.getInstance().strKbFunc[iCol, iRow];
            getInstance().cbMouseFunc.SelectedIndex   = KeyAssignment.getInstance().iMsFunc[iCol, iRow];          
            // A stored value of -1 leaves no macro selected, and OK then clears the macro
            // assignment.
            getInstance().cbAssignMacro.SelectedIndex = KeyAssignment.getInstance().iAssignedMacro[iCol, iRow];


            // iLaunch 0 selects program launch and 1 selects website launch. Any other value
            // unchecks both radio buttons.
            if(KeyAssignment.getInstance().iLaunch[iCol, iRow] == 0)
                getInstance().rbLaunchPro.IsChecked = true;
            else if(KeyAssignment.getInstance().iLaunch[iCol, iRow] == 1)
                getInstance().rbLaunchWeb.IsChecked = true;
            else
            {
                getInstance().rbLaunchPro.IsChecked = false;
                getInstance().rbLaunchWeb.IsChecked = false;
            }
            getInstance().tbProgramPath.Text = KeyAssignment.getInstance().strLaunchProgram[iCol, iRow];
            getInstance().tbWebUrl.Text      = KeyAssignment.getInstance().strLaunchWebsite[iCol, iRow];

            getInstance().cbMultimedia.SelectedIndex  = KeyAssignment.getInstance().iMultimedia[iCol, iRow];
            getInstance().cbWinShortcut.SelectedIndex = KeyAssignment.getInstance().iWindowsShortcuts[iCol, iRow];
        }


        /// <summary>
        /// Shared click handler for all buttons. The sender is cast to Button, so this must only be
        /// wired to buttons. Close and Cancel hide the popup without writing anything. The edited
        /// control values stay, but the next SetKeyInfo overwrites them. OK saves and hides, and
        /// the program button browses for a file.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                if ((Button)sender == btnClose || (Button)sender == btnCancel)
                {
                    this.Visibility = Visibility.Hidden;
                    // The Customize window's overlay is shown while this popup is open, so it is
                    // hidden together with the popup.
                    Customize.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
                }
                else if ((Button)sender == btnOK)
                {
                    // Save KeyMode
                    KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow] = cbKeyMode.SelectedIndex;
                   

                    // The mode is written before this switch. If any case throws, the outer catch
                    // only logs it, so the new mode stays stored while the refresh and hiding at
                    // the end are skipped and the popup stays open.
                    switch (KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow])
                    {
                        // Default
                        case 0:
                            break;

                        // Keyboard Function
                        case 1:
                            // Turns the typed or captured key name back into a grid cell by
                            // comparing it with every cell's name. On a match it stores both the
                            // name and that cell's code from KeyTable.KEY_CODE.
                            for (int i = 0; i < COL; i++)
                            {
                                for (int j = 0; j < ROW; j++)
                                {
                                    string strKeyName = Customize.getInstance().ConvertKeyName(i, j);
                                    int iKeyCode = KeyTable.KEY_CODE[i, j];

                                    // The match is exact and case-sensitive. Text that names no
                                    // grid cell leaves the previously stored keyboard function
                                    // unchanged.
                                    if (tbKeyboardFunc.Text.Equals(strKeyName))
                                    {                                        
                                        KeyAssignment.getInstance().strKbFunc[m_iCol, m_iRow]     = strKeyName;
                                        KeyAssignment.getInstance().iKbFuncKeyCode[m_iCol, m_iRow] = iKeyCode;

                                        // This break leaves only the row loop, so the column loop
                                        // goes on scanning the remaining columns.
                                        break;
                                    }
                                }
                            }
                            
                        break;

                        // Mouse Function
                        case 2:
                            KeyAssignment.getInstance().iMsFunc[m_iCol, m_iRow]        = getInstance().cbMouseFunc.SelectedIndex;
                            // The combo index also indexes KeyTable.MOUSE_KEY_CODE, so the list
                            // items must stay in the same order as that table. An index of -1
                            // would throw and end up in the catch.
                            KeyAssignment.getInstance().iMsFuncKeyCode[m_iCol, m_iRow] = KeyTable.MOUSE_KEY_CODE[getInstance().cbMouseFunc.SelectedIndex];
                            
                        break;

                        // Assign Macro
                        case 3:
                            // A selected macro is assigned to this key by list index and by name.
                            // With no selection, the key's macro assignment is cancelled and the
                            // key falls back to its original function.
                            if (getInstance().cbAssignMacro.SelectedIndex > -1)
                            {                               
                                KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow] = getInstance().cbAssignMacro.SelectedIndex;
                                // Stores the name as well as the index, because the index alone
                                // only has meaning against the current file listing.
                                KeyAssignment.getInstance().strAssignedMacroName[m_iCol, m_iRow] = getInstance().cbAssignMacro.SelectedValue.ToString();
                                

                                // 重複指配時刪除其餘的指配
                                for (int i = 0; i < COL; i++)
                                {
                                    for (int j = 0; j < ROW; j++)
                                    {
                                        if (i == m_iCol && j == m_iRow)
                                            continue;

                                        // Keeps each macro on at most one key. Any other cell in
                                        // Macro mode holding the same macro index is cleared to
                                        // -1, reset to the original-key mode and redrawn. For
                                        // example, assigning macro 2 to [3, 2] releases macro 2
                                        // from [5, 1].
                                        if (KeyAssignment.getInstance().iSelectedMode[i, j] == (int)KeyAssignment_Mode.Macro && KeyAssignment.getInstance().iAssignedMacro[i, j] == KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow])
                                        {
                                            KeyAssignment.getInstance().iAssignedMacro[i, j] = -1;
                                            KeyAssignment.getInstance().strAssignedMacroName[i, j] = "";
                                            KeyAssignment.getInstance().iSelectedMode[i, j] = (int)KeyAssignment_Mode.Key_Ori;
                                            Customize.getInstance().updateSelectedMode(i, j);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Asks Interface to cancel whatever macro index this cell held,
                                // which may already be -1, before clearing the cell back to the
                                // original-key mode.
                                Interface.getInstance().cancelMacro(KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow]);
                                KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow] = -1;
                                KeyAssignment.getInstance().strAssignedMacroName[m_iCol, m_iRow] = "";

                                KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow] = (int)KeyAssignment_Mode.Key_Ori;
                                Customize.getInstance().updateSelectedMode(m_iCol, m_iRow);
                            }
                            
                        break;

                        // Launch Program
                        case 4:
                            // If neither radio button is checked, iLaunch keeps its old value.
                            // Both the program path and the URL are saved either way.
                            if (getInstance().rbLaunchPro.IsChecked == true)   KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] = 0;
                            else if(getInstance().rbLaunchWeb.IsChecked == true)   KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] = 1;

                            KeyAssignment.getInstance().strLaunchProgram[m_iCol, m_iRow] = getInstance().tbProgramPath.Text;
                            KeyAssignment.getInstance().strLaunchWebsite[m_iCol, m_iRow] = getInstance().tbWebUrl.Text;
                            
                        break;

                        // Multimedia
                        case 5:
                            KeyAssignment.getInstance().iMultimedia[m_iCol, m_iRow] = getInstance().cbMultimedia.SelectedIndex;
                            // As with the mouse table, the multimedia list order must match
                            // KeyTable.MULTIMEDIA_KEY_CODE, because the selected index reads it
                            // directly.
                            KeyAssignment.getInstance().iMultimediaKeyCode[m_iCol, m_iRow] = KeyTable.MULTIMEDIA_KEY_CODE[getInstance().cbMultimedia.SelectedIndex];
                            
                        break;

                        // Windows Shortcuts
                        case 6:
                            // Only the list index is stored for shortcuts. No key code is looked
                            // up here.
                            KeyAssignment.getInstance().iWindowsShortcuts[m_iCol, m_iRow] = getInstance().cbWinShortcut.SelectedIndex;
                        break;

                        // Disable
                        case 7:
                            // Marks the cell disabled in its own array, next to the mode value
                            // already written above.
                            KeyAssignment.getInstance().iDisable[m_iCol, m_iRow] = 1;
                        break;
                    }

                    // Redraws the edited key in the Customize window. It also enables that
                    // window's save button, which marks that there are changes to save.
                    Customize.getInstance().updateSelectedMode(m_iCol, m_iRow);
                    Customize.getInstance().btnSave.IsEnabled = true;

                    this.Visibility = Visibility.Hidden;
                    Customize.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
                }
                else if ((Button)sender == btnProgram)
                {
                    // Lets the user pick a program to launch. The chosen path only fills the text
                    // box and is stored only when OK is later pressed with mode 4.
                    System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                    dialog.RestoreDirectory = true;
                    // Starts browsing in the folder of the running assembly. RestoreDirectory puts
                    // the process's current directory back after the dialog closes.
                    dialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    dialog.Filter = "All files (*.*)|*.*";
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        tbProgramPath.Text = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnClick] Exception: " + ex.Message.ToString());
            }
        }



        /// <summary>
        /// Hover highlight for one entry in the open mode list. The sender identifies which of the
        /// eight items is hovered, and that item's text turns white and its icon switches to the _o
        /// image. The named parts are found through cbKeyMode's name scope.
        /// </summary>
        private void OnMouseMove_CbItem(object sender, MouseEventArgs e)
        {
            try
            {
                Image      imgItem  = null;
                BitmapImage targetBitmap = null;
                TextBlock  tbItem = null;


                OnMouseLeave_CbItem(null, null);


                if ((ComboBoxItem)sender == cbItemDefault)
                {
                    imgItem = cbKeyMode.FindName("imgDefault") as Image;
                    tbItem = cbKeyMode.FindName("tbDefault") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    // siteoforigin URIs resolve against the application's launch location, so
                    // these image files must be deployed beside the program rather than embedded.
                    // Each BitmapImage is created anew on every mouse move.
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/default_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemKbFunc)
                {
                    imgItem = cbKeyMode.FindName("imgKbFunc") as Image;
                    tbItem = cbKeyMode.FindName("tbKbFunc") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/key_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMsFunc)
                {
                    imgItem = cbKeyMode.FindName("imgMsFunc") as Image;
                    tbItem = cbKeyMode.FindName("tbMsFunc") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/mouse_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMacro)
                {
                    imgItem = cbKeyMode.FindName("imgMacro") as Image;
                    tbItem = cbKeyMode.FindName("tbMacro") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/macro_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemLaunchProgram)
                {
                    imgItem = cbKeyMode.FindName("imgLaunchProgram") as Image;
                    tbItem = cbKeyMode.FindName("tbLaunchProgram") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/launch_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMultiMedia)
                {
                    imgItem = cbKeyMode.FindName("imgMultiMedia") as Image;
                    tbItem = cbKeyMode.FindName("tbMultiMedia") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/media_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemWinShortcuts)
                {
                    imgItem = cbKeyMode.FindName("imgWinShortcuts") as Image;
                    tbItem = cbKeyMode.FindName("tbWinShortcuts") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/shortcut_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemDisable)
                {
                    imgItem = cbKeyMode.FindName("imgDisable") as Image;
                    tbItem = cbKeyMode.FindName("tbDisable") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/disable_o.png"));
                }


                // A sender that matches none of the items leaves both variables null, and nothing
                // is changed.
                if (imgItem != null && targetBitmap != null)
                    imgItem.Source = targetBitmap;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseMove_CbItem] Exception: " + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Undoes the hover look for one list entry. It sets the text back to grey #c8c8c8 and the
        /// icon to the _n image, mirroring OnMouseMove_CbItem item for item.
        /// </summary>
        private void OnMouseLeave_CbItem(object sender, MouseEventArgs e)
        {
            try
            {
                Image      imgItem  = null;
                BitmapImage targetBitmap = null;
                TextBlock  tbItem = null;
               
                
                // The cast accepts null, and a null sender matches none of the items, so such a
                // call changes nothing.
                if ((ComboBoxItem)sender == cbItemDefault)
                {
                    imgItem = cbKeyMode.FindName("imgDefault") as Image;
                    tbItem = cbKeyMode.FindName("tbDefault") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/default_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemKbFunc)
                {
                    imgItem = cbKeyMode.FindName("imgKbFunc") as Image;
                    tbItem = cbKeyMode.FindName("tbKbFunc") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/key_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMsFunc)
                {
                    imgItem = cbKeyMode.FindName("imgMsFunc") as Image;
                    tbItem = cbKeyMode.FindName("tbMsFunc") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/mouse_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMacro)
                {
                    imgItem = cbKeyMode.FindName("imgMacro") as Image;
                    tbItem = cbKeyMode.FindName("tbMacro") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/macro_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemLaunchProgram)
                {
                    imgItem = cbKeyMode.FindName("imgLaunchProgram") as Image;
                    tbItem = cbKeyMode.FindName("tbLaunchProgram") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/launch_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMultiMedia)
                {
                    imgItem = cbKeyMode.FindName("imgMultiMedia") as Image;
                    tbItem = cbKeyMode.FindName("tbMultiMedia") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/media_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemWinShortcuts)
                {
                    imgItem = cbKeyMode.FindName("imgWinShortcuts") as Image;
                    tbItem = cbKeyMode.FindName("tbWinShortcuts") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/shortcut_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemDisable)
                {
                    imgItem = cbKeyMode.FindName("imgDisable") as Image;
                    tbItem = cbKeyMode.FindName("tbDisable") as TextBlock;
                    tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/disable_n.png"));
                }


                if (imgItem != null && targetBitmap != null)
                    imgItem.Source = targetBitmap;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseLeave_CbItem] Exception: " + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Hover look for the closed mode box. It shows the _o image for the currently selected
        /// mode on the element named ItemN, where N is the selected index plus one; for example,
        /// index 3 updates Item4 with the macro image.
        /// </summary>
        private void OnMouseMove_Cb(object sender, MouseEventArgs e)
        {
            try
            {
                Image       targetImage  = null;
                BitmapImage targetBitmap = null;


                // While the list is open, the per-item handlers manage the highlighting, so the
                // closed-box image is left alone.
                if (cbKeyMode.IsDropDownOpen)
                    return;


                if (cbKeyMode.SelectedIndex == 0)
                {
                    targetImage  = cbKeyMode.FindName("Item1") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/default_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 1)
                {
                    targetImage  = cbKeyMode.FindName("Item2") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/key_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 2)
                {
                    targetImage  = cbKeyMode.FindName("Item3") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/mouse_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 3)
                {
                    targetImage  = cbKeyMode.FindName("Item4") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/macro_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 4)
                {
                    targetImage  = cbKeyMode.FindName("Item5") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/launch_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 5)
                {
                    targetImage  = cbKeyMode.FindName("Item6") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/media_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 6)
                {
                    targetImage  = cbKeyMode.FindName("Item7") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/shortcut_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 7)
                {
                    targetImage  = cbKeyMode.FindName("Item8") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/disable_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 8)
                {
                    // Index 8 reuses the disable image on Item9.
                    targetImage  = cbKeyMode.FindName("Item9") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/disable_o.png"));
                }


                // A selection of -1 matches no branch, so nothing is updated.
                if(targetImage != null && targetBitmap != null)
                    targetImage.Source = targetBitmap;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_KeyAssignment][OnMouseMove_Cb] Exception: " + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Restores the _n image for the selected mode when the mouse leaves the closed box. It
        /// uses the same index to ItemN mapping as OnMouseMove_Cb but does not check whether the
        /// list is open.
        /// </summary>
        private void OnMouseLeave_Cb(object sender, MouseEventArgs e)
        {
            try
            {
                Image       targetImage  = null;
                BitmapImage targetBitmap = null;


                if (cbKeyMode.SelectedIndex == 0)
                {
                    targetImage  = cbKeyMode.FindName("Item1") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/default_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 1)
                {
                    targetImage  = cbKeyMode.FindName("Item2") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/key_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 2)
                {
                    targetImage  = cbKeyMode.FindName("Item3") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/mouse_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 3)
                {
                    targetImage  = cbKeyMode.FindName("Item4") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/macro_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 4)
                {
                    targetImage  = cbKeyMode.FindName("Item5") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/launch_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 5)
                {
                    targetImage  = cbKeyMode.FindName("Item6") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/media_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 6)
                {
                    targetImage  = cbKeyMode.FindName("Item7") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/shortcut_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 7)
                {
                    targetImage  = cbKeyMode.FindName("Item8") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/disable_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 8)
                {
                    targetImage  = cbKeyMode.FindName("Item9") as Image;
                    targetBitmap = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE/Resource_BribetorKB/ComboBox/disable_n.png"));
                }


                if (targetImage != null && targetBitmap != null)
                    targetImage.Source = targetBitmap;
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
        /// For cbKeyMode, shows exactly the panel that belongs to the chosen mode and sets the
        /// localized title from MainPage's language code. Modes 4 and 7 leave the title empty. Mode
        /// 7 hides every panel. Other combo boxes are accepted but change nothing here.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if ((ComboBox)sender == cbKeyMode)
                {
                    if (cbKeyMode.SelectedIndex == 0)
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "DEFAULT KEY") + ":";
                        // Only the default mode shows the key's own name, taken from m_strKeyName
                        // as set by SetKeyInfo.
                        tbKeyName.Content = m_strKeyName;

                        cvDefault.Visibility        = Visibility.Visible;
                        cvKeyboardFunc.Visibility   = Visibility.Hidden;
                        cvMouseFunc.Visibility      = Visibility.Hidden;
                        cvMacro.Visibility          = Visibility.Hidden;
                        cvLaunchProgram.Visibility  = Visibility.Hidden;
                        cvMultimedia.Visibility     = Visibility.Hidden;
                        cvWinShortcut.Visibility    = Visibility.Hidden;

                    }
                    else if (cbKeyMode.SelectedIndex == 1)
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "KEYBOARD FUNCTION") + ":";                       
                        
                        cvDefault.Visibility        = Visibility.Hidden;
                        cvKeyboardFunc.Visibility   = Visibility.Visible;
                        cvMouseFunc.Visibility      = Visibility.Hidden;
                        cvMacro.Visibility          = Visibility.Hidden;
                        cvLaunchProgram.Visibility  = Visibility.Hidden;
                        cvMultimedia.Visibility     = Visibility.Hidden;
                        cvWinShortcut.Visibility    = Visibility.Hidden;

                        // Focus is deferred to Render priority so it runs after the panel's new
                        // visibility has been processed. Once focused, the text box receives key
                        // presses that ShowKeyName turns into key names.
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(delegate()
                        {
                            tbKeyboardFunc.Focus();
                        })); 
                    }
                    else if (cbKeyMode.SelectedIndex == 2)
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "MOUSE FUNCTION") + ":";

                        cvDefault.Visibility       = Visibility.Hidden;
                        cvKeyboardFunc.Visibility  = Visibility.Hidden;
                        cvMouseFunc.Visibility     = Visibility.Visible;
                        cvMacro.Visibility         = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility    = Visibility.Hidden;
                        cvWinShortcut.Visibility   = Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 3)
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "ASSIGN MACRO") + ":";

                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Visible;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;

                        // The macro list is reloaded from disk each time this mode is chosen, so
                        // files added since construction appear. No entry is selected here;
                        // SetKeyInfo or the user sets the selection afterwards.
                        cbAssignMacro.Items.Clear();

                        if (Directory.Exists(ElteVex.Define.MACRO_DIR))
                        {
                            string[] lines = Directory.GetFileSystemEntries(ElteVex.Define.MACRO_DIR, "*.GMAC");
                            foreach (string filename in lines)
                            {
                                cbAssignMacro.Items.Add(Path.GetFileNameWithoutExtension(filename));
                            }
                        }
                    }
                    else if (cbKeyMode.SelectedIndex == 4)
                    {
                        lblTitle.Content = "";

                        cvDefault.Visibility        = Visibility.Hidden;
                        cvKeyboardFunc.Visibility   = Visibility.Hidden;
                        cvMouseFunc.Visibility      = Visibility.Hidden;
                        cvMacro.Visibility          = Visibility.Hidden;
                        cvLaunchProgram.Visibility  = Visibility.Visible;
                        cvMultimedia.Visibility     = Visibility.Hidden;
                        cvWinShortcut.Visibility    = Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 5)
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "MULTIMEDIA") + ":";

                        cvDefault.Visibility        = Visibility.Hidden;
                        cvKeyboardFunc.Visibility   = Visibility.Hidden;
                        cvMouseFunc.Visibility      = Visibility.Hidden;
                        cvMacro.Visibility          = Visibility.Hidden;
                        cvLaunchProgram.Visibility  = Visibility.Hidden;
                        cvMultimedia.Visibility     = Visibility.Visible;
                        cvWinShortcut.Visibility    = Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 6)
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "WINDOWS SHORTCUTS") + ":";

                        cvDefault.Visibility       = Visibility.Hidden;
                        cvKeyboardFunc.Visibility  = Visibility.Hidden;
                        cvMouseFunc.Visibility     = Visibility.Hidden;
                        cvMacro.Visibility         = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility    = Visibility.Hidden;
                        cvWinShortcut.Visibility   = Visibility.Visible;
                    }
                    else if (cbKeyMode.SelectedIndex == 7)
                    {
                        lblTitle.Content = "";

                        cvDefault.Visibility           = Visibility.Hidden;
                        cvKeyboardFunc.Visibility      = Visibility.Hidden;
                        cvMouseFunc.Visibility         = Visibility.Hidden;
                        cvMacro.Visibility             = Visibility.Hidden;
                        cvLaunchProgram.Visibility     = Visibility.Hidden;
                        cvMultimedia.Visibility        = Visibility.Hidden;
                        cvWinShortcut.Visibility       = Visibility.Hidden;
                    }
                }              
                else if ((ComboBox)sender == cbMouseFunc || (ComboBox)sender == cbMultimedia || (ComboBox)sender == cbAssignMacro || (ComboBox)sender == cbWinShortcut)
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
        /// Both key down and key up route to ShowKeyName, so a key is captured on either edge.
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
        /// Captures a pressed key as a key name. It converts the WPF key to a Win32 virtual-key
        /// code and scans the grid for the first cell whose code from
        /// Customize.ConvertVirtualKeyCode matches. That cell's name goes into tbKeyboardFunc,
        /// which OK later maps back to a cell.
        /// </summary>
        private void ShowKeyName(KeyEventArgs e)
        {
            int iVirtualKey = 0;
            // With Alt held, WPF reports the key as Key.System and puts the real key in SystemKey,
            // so that field is used to get the actual virtual key.
            if (e.Key.ToString().Equals("System"))
            {
                iVirtualKey = KeyInterop.VirtualKeyFromKey(e.SystemKey);
            }
            else
            {
                iVirtualKey = KeyInterop.VirtualKeyFromKey(e.Key);
            }
            // 用來判斷是哪顆鍵
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    if (Customize.getInstance().ConvertVirtualKeyCode(i, j) == iVirtualKey)
                    {
                       tbKeyboardFunc.Text = Customize.getInstance().ConvertKeyName(i, j);

                       this.Dispatcher.BeginInvoke(
                           DispatcherPriority.Render,
                           new System.Action(delegate
                           {
                               tbKeyboardFunc.Focus();
                           })
                        );
                       // Marking the event handled stops the key from also reaching the text box
                       // as typed input. A key that matches no cell is left unhandled and goes on
                       // to the focused control normally.
                       e.Handled = true;
                       return;
                    }
                }
            }
        }
    }
}
