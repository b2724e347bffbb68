/*
 * Runs a popup window that edits what a single key of a 16-column, 8-row keyboard grid does. A
 * caller picks the key through SetKeyInfo, which copies that key's stored settings from the shared
 * KeyAssignment tables into the controls; choosing a mode in cbKeyMode then shows the one panel
 * that belongs to it. Pressing OK writes the mode and that panel's values back into KeyAssignment
 * at the remembered column and row, keeps each macro bound to at most one key, and asks the
 * Customize window to refresh and enable saving. Close, OK and Cancel all hide both this window
 * and the Customize mask, and hover handlers swap the mode icons. Key presses typed while editing
 * a keyboard function are mapped to a grid key name, and one shared instance is reached through
 * getInstance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.IO;

namespace PRIVALIO
{
    /// <summary>
    /// Customize_KeyAssignment.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_KeyAssignment  : Window
    {  
        /// <summary>Get instance of Customize_KeyAssignment</summary>
        public static Customize_KeyAssignment getInstance()
        {
            // Creates the window lazily on first request. Later calls return the same object, so
            // every caller edits the same set of controls.
            if (m_instance == null) m_instance = new Customize_KeyAssignment();
            return m_instance;
        }
        /// <summary>
        /// Set either by getInstance or by the constructor, whichever runs first. After that it is
        /// never replaced, so a second constructed window is not the one that getInstance returns.
        /// </summary>
        private static Customize_KeyAssignment m_instance = null; 

        //keyboard layout
        private const int COL = 16;
        /// <summary>
        /// Bounds of the key grid, 16 columns by 8 rows. Every KeyAssignment table and
        /// KeyTable.KEY_CODE is indexed as [column, row] inside these bounds, and each full scan
        /// below walks all 128 cells.
        /// </summary>
        private const int ROW = 8;
        
        /// <summary>
        /// Column and row of the key being edited. SetKeyInfo sets them and the OK branch of
        /// OnClick uses them as the write target, so SetKeyInfo must run before OK is pressed.
        /// </summary>
        private int m_iCol = 0; 
        private int m_iRow = 0;
        /// <summary>
        /// Display name of the key being edited. It is shown in lblKey and, in default mode, in
        /// tbKeyName.
        /// </summary>
        private string m_strKeyName = String.Empty;
        
        public Customize_KeyAssignment()
        {
            try
            {
                // InitComboBox fills and selects named controls that only exist after
                // InitializeComponent, so this order matters.
                InitializeComponent();

                InitComboBox();             
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged); 

                // Registers the first window built directly with new as the shared instance, so
                // getInstance does not create a second one.
                if(m_instance == null) m_instance = this;
            }
            catch (Exception e)
            {
                // Any failure during construction is only logged, so the caller still gets an
                // object that may be only partly initialised.
                OutputDebugString("[PRIVALIO][Customize_KeyAssignment] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Win32 call that sends text to an attached debugger. Every catch block in this window
        /// reports through it instead of showing an error.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            // DragMove only works while the primary mouse button is held down, so this handler
            // relies on being raised by a button press.
            DragMove();            
        }

        [DllImport("user32.dll")]
        static extern uint MapVirtualKey(uint uCode, uint uMapType);


        protected bool _isDragging;
        private Point _mouseLocationWithinMe;
   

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
                OutputDebugString("[PRIVALIO][Customize_KeyAssignment][_IsVisibleChanged] Exception: " + ex.Message.ToString());
            }
   
        }

      

        /// <summary>
        /// Fills the macro list with the base names of the files matching *.GMAC in a Macro folder
        /// under the user's Documents folder. It also puts the other function lists on their first
        /// entry, so a fresh window never offers an unselected mouse, multimedia or shortcut
        /// choice.
        /// </summary>
        private void InitComboBox()
        {
            cbAssignMacro.Items.Clear();
            // If the folder is missing, the macro list stays empty and has no selection, which is
            // index -1.
            if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro"))
            {
                string[] items = Directory.GetFileSystemEntries(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro", "*.GMAC");
                foreach (string item in items)
                {
                    cbAssignMacro.Items.Add(Path.GetFileNameWithoutExtension(item));
                    // Runs once per file, so the macro list only gets a selection when at least
                    // one file was found. An empty folder leaves it at -1.
                    cbAssignMacro.SelectedIndex = 0;
                }
            }       
            
            cbMouseFunc.SelectedIndex = 0;
            cbMultimedia.SelectedIndex = 0;
            cbWinShortcut.SelectedIndex = 0;
        }
                
        /// <summary>
        /// Loads the stored settings of the key at column iCol and row iRow into every panel, not
        /// just the active one. This lets the user switch modes in the dialog and still see the
        /// earlier value of each. Call it before showing the window; OK writes back to this same
        /// cell.
        /// </summary>
        public void SetKeyInfo(string strKeyName, int iCol, int iRow)
        {
            m_strKeyName = strKeyName;
            m_iCol = iCol;
            m_iRow = iRow;
            lblKey.Content = m_strKeyName;

            cbKeyMode.SelectedIndex = -1;  //fix bug that selectionchanged event is not triggered when selectedindex is the same as last time         
            // Setting the mode raises OnSelectionChanged, which shows the matching panel and, for
            // mode 3, reloads the macro list from disk.
            cbKeyMode.SelectedIndex = KeyAssignment.getInstance().iSelectedMode[iCol, iRow];

            //set each function
            getInstance().tbKeyboardFunc.Text = KeyAssignment.getInstance().strKbFunc[iCol, iRow];
            // Goes through getInstance, which is this window whenever it was the first one
            // created. Each stored index is applied directly, so a stored -1 clears that list's
            // selection.
            getInstance().cbMouseFunc.SelectedIndex = KeyAssignment.getInstance().iMsFunc[iCol, iRow];
            // Runs after the mode is set, so when the mode is 3 the stored macro index is applied
            // to the freshly reloaded file list. The index counts positions in that list, so
            // adding or removing macro files can shift which macro it points to.
            getInstance().cbAssignMacro.SelectedIndex = KeyAssignment.getInstance().iAssignedMacro[iCol, iRow];

            // iLaunch uses 0 for a program and 1 for a website. Any other value, for example one
            // never saved, leaves both radio buttons unchecked.
            if (KeyAssignment.getInstance().iLaunch[iCol, iRow] == 0)
                getInstance().rbLaunchPro.IsChecked = true;
            else if (KeyAssignment.getInstance().iLaunch[iCol, iRow] == 1)
                getInstance().rbLaunchWeb.IsChecked = true;
            else
            {
                getInstance().rbLaunchPro.IsChecked = false;
                getInstance().rbLaunchWeb.IsChecked = false;
            }

            // The program path and the URL are both restored whatever iLaunch holds, because the
            // OK branch saves both fields together.
            getInstance().tbProgramPath.Text = KeyAssignment.getInstance().strLaunchProgram[iCol, iRow];
            getInstance().tbWebUrl.Text = KeyAssignment.getInstance().strLaunchWebsite[iCol, iRow];
            getInstance().cbMultimedia.SelectedIndex = KeyAssignment.getInstance().iMultimedia[iCol, iRow];
            getInstance().cbWinShortcut.SelectedIndex = KeyAssignment.getInstance().iWindowsShortcuts[iCol, iRow];
        }


        /// <summary>
        /// Shared click handler that tells the buttons apart by comparing the sender with each
        /// named button. If a branch throws, the catch logs it and the rest of that branch is
        /// skipped, so the OK branch can leave the window open with only part of the values
        /// written.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                // Close
                if ((Button)sender == btnClose)
                {
                    this.Visibility = Visibility.Hidden;
                    // The mask on the Customize window is shown while this popup is open, so every
                    // path that hides the popup also hides the mask.
                    Customize.getInstance().ImPopup_mask.Visibility = Visibility.Hidden; 
                }
                // Save Keystroke Assignment
                else if ((Button)sender == btnOK)
                {
                    //save selected mode
                    KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow] = cbKeyMode.SelectedIndex;


                    //save each function
                    switch (KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow])
                    {
                        // Default mode saves nothing extra. The other tables keep their earlier
                        // values for this key, so switching back to another mode later shows them
                        // again.
                        case 0:  //default
                            break;
                        case 1:  //keyboard function
                            // Looks for a grid cell whose display name equals the text typed or
                            // captured in tbKeyboardFunc, then stores that name and the KEY_CODE
                            // from the same cell. If no cell matches, both stored values for this
                            // key stay as they were.
                            for (int i = 0; i < COL; i++)
                            {
                                for (int j = 0; j < ROW; j++)
                                {
                                    string strTmp = Customize.getInstance().ConvertKeyName(i, j);
                                    int iTmpKeyCode = KeyTable.KEY_CODE[i, j];
                                    // The comparison is exact and case sensitive, so the text must
                                    // equal what ConvertKeyName returns for that cell. ShowKeyName
                                    // fills the box with exactly that string.
                                    if (tbKeyboardFunc.Text.Equals(strTmp))
                                    {
                                        KeyAssignment.getInstance().strKbFunc[m_iCol, m_iRow] = strTmp;
                                        KeyAssignment.getInstance().iKbFuncKeyCode[m_iCol, m_iRow] = iTmpKeyCode;
                                        break;
                                    }
                                }
                            }
                            break;
                        case 2:  //mouse function
                            // Stores the list position and the matching code from
                            // KeyTable.MOUSE_KEY_CODE, which is indexed by the same position. The
                            // list order and the table order must therefore stay in step.
                            KeyAssignment.getInstance().iMsFunc[m_iCol, m_iRow] = getInstance().cbMouseFunc.SelectedIndex;
                            KeyAssignment.getInstance().iMsFuncKeyCode[m_iCol, m_iRow] = KeyTable.MOUSE_KEY_CODE[getInstance().cbMouseFunc.SelectedIndex];
                            break;
                        case 3:  //macro function
                            // A macro is recorded both by its position in the file list and by its
                            // file name taken from SelectedValue.
                            if (getInstance().cbAssignMacro.SelectedIndex > -1)
                            {
                                KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow] = getInstance().cbAssignMacro.SelectedIndex;
                                KeyAssignment.getInstance().strAssignedMacroName[m_iCol, m_iRow] = getInstance().cbAssignMacro.SelectedValue.ToString();

                                //if the same macro is assigned to other key, cancel assignment for the other key
                                for (int i = 0; i < COL; i++)
                                {
                                    for (int j = 0; j < ROW; j++)
                                    {
                                        // Keeps a rule that a macro belongs to at most one key.
                                        // The key being edited is skipped, and any other key in
                                        // mode 3 with the same macro index is reset. For example,
                                        // giving macro 2 to the key at (3,1) while (7,4) already
                                        // holds macro 2 returns (7,4) to the default mode.
                                        if (i == m_iCol && j == m_iRow)
                                        {
                                            continue;
                                        }
                                        else if (KeyAssignment.getInstance().iSelectedMode[i, j] == 3 && KeyAssignment.getInstance().iAssignedMacro[i, j] == KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow])
                                        {
                                            // -1 with an empty name means no macro, and mode 0 is
                                            // default. Both are the same values the unassign path
                                            // below writes.
                                            KeyAssignment.getInstance().iAssignedMacro[i, j] = -1;
                                            KeyAssignment.getInstance().strAssignedMacroName[i, j] = "";
                                            KeyAssignment.getInstance().iSelectedMode[i, j] = 0;
                                            // Refreshes the Customize view for the key that just
                                            // lost its macro, since it is not the key being
                                            // edited.
                                            Customize.getInstance().updateSelectedMode(i, j);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no macro selected, the key's earlier macro index is passed
                                // to cancelMacro before it is cleared. The key then falls back to
                                // default mode, which replaces the mode 3 stored just above.
                                Interface.getInstance().cancelMacro(KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow]);
                                KeyAssignment.getInstance().iAssignedMacro[m_iCol, m_iRow] = -1;
                                KeyAssignment.getInstance().strAssignedMacroName[m_iCol, m_iRow] = "";
                                KeyAssignment.getInstance().iSelectedMode[m_iCol, m_iRow] = 0;
                                Customize.getInstance().updateSelectedMode(m_iCol, m_iRow);
                            }

                            break;
                        case 4:  //launch program
                            // If neither radio button is checked, iLaunch keeps its earlier value
                            // for this key.
                            if (getInstance().rbLaunchPro.IsChecked == true)
                                KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] = 0;
                            else if (getInstance().rbLaunchWeb.IsChecked == true)
                                KeyAssignment.getInstance().iLaunch[m_iCol, m_iRow] = 1;

                            // The path and the URL are both saved whichever radio button is
                            // chosen, and the text is stored exactly as typed.
                            KeyAssignment.getInstance().strLaunchProgram[m_iCol, m_iRow] = getInstance().tbProgramPath.Text;
                            KeyAssignment.getInstance().strLaunchWebsite[m_iCol, m_iRow] = getInstance().tbWebUrl.Text;
                            break;
                        case 5:  //multimedia
                            // Like the mouse case, the list position also indexes
                            // KeyTable.MULTIMEDIA_KEY_CODE to get the stored code.
                            KeyAssignment.getInstance().iMultimedia[m_iCol, m_iRow] = getInstance().cbMultimedia.SelectedIndex;
                            KeyAssignment.getInstance().iMultimediaKeyCode[m_iCol, m_iRow] = KeyTable.MULTIMEDIA_KEY_CODE[getInstance().cbMultimedia.SelectedIndex];
                            break;
                        case 6:  //windows shortcuts
                            // Only the list position is stored here; this case looks up no
                            // separate key code.
                            KeyAssignment.getInstance().iWindowsShortcuts[m_iCol, m_iRow] = getInstance().cbWinShortcut.SelectedIndex;
                            break;
                        case 7:  //disable hotkey
                            // Marks the key as disabled in its own table. The stored mode of 7 is
                            // what identifies the disabled choice.
                            KeyAssignment.getInstance().iDisable[m_iCol, m_iRow] = 1;
                            break;
                    }

                    // Runs for every mode, so the Customize window shows the key's new assignment.
                    // In the macro case it also repeats the refresh already done on the unassign
                    // path.
                    Customize.getInstance().updateSelectedMode(m_iCol, m_iRow);
                    // Enables the Customize window's save button. The edits so far live only in
                    // the KeyAssignment tables.
                    Customize.getInstance().btnSave.IsEnabled = true;
                    this.Visibility = Visibility.Hidden;
                    Customize.getInstance().ImPopup_mask.Visibility = Visibility.Hidden; 
                 
                }
                // Cancel
                else if ((Button)sender == btnCancel)
                {
                    // Cancel only hides the window; nothing is written back, and the controls keep
                    // their values until the next SetKeyInfo call.
                    this.Visibility = Visibility.Hidden;
                    Customize.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
                }
                // Select launch program
                else if ((Button)sender == btnProgram)
                {
                    // Uses the Windows Forms file dialog to pick a program to launch. It accepts
                    // any file type.
                    System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                    ofd.RestoreDirectory = true;
                    // Starts browsing in the folder of the running assembly. RestoreDirectory puts
                    // the process's current directory back after the dialog closes.
                    ofd.InitialDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    ofd.Filter = "All files (*.*)|*.*";
                    // The path box changes only when the user confirms with OK; cancelling keeps
                    // the earlier text.
                    if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        tbProgramPath.Text = ofd.FileName;
                }
            }
            catch (Exception ex)
            {
                // Logs the failure and leaves the window in whatever state the failing branch
                // reached.
                OutputDebugString("[PRIVALIO][Customize_KeyAssignment][OnClick] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Hover highlight for one item in the open mode list. The sender is matched against each
        /// named item, its image and text block are found by name inside cbKeyMode, and the text
        /// turns white while the icon changes to its *_o.png version.
        /// </summary>
        private void OnMouseMove_CbItem(object sender, MouseEventArgs e)
        {
            try
            {
                //switch mode here
                Image tmpImage = null;
                Label tmpLabel = null;
                BitmapImage bmp = null;
                TextBlock tbTmp = null;

                OnMouseLeave_CbItem(null, null);

                // Each branch follows the same pattern. If a named text block cannot be found, the
                // Foreground assignment throws and the catch logs it, so the icon is left
                // unchanged.
                if ((ComboBoxItem)sender == cbItemDefault)
                {
                    tmpImage = cbKeyMode.FindName("imgDefault") as Image;
                    tbTmp = cbKeyMode.FindName("tbDefault") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    // siteoforigin pack URIs point to files beside the application on disk, not to
                    // embedded resources, so these images must ship in that folder.
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/default_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemKbFunc)
                {
                    tmpImage = cbKeyMode.FindName("imgKbFunc") as Image;
                    tbTmp = cbKeyMode.FindName("tbKbFunc") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/key_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMsFunc)
                {
                    tmpImage = cbKeyMode.FindName("imgMsFunc") as Image;
                    tbTmp = cbKeyMode.FindName("tbMsFunc") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/mouse_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMacro)
                {
                    tmpImage = cbKeyMode.FindName("imgMacro") as Image;
                    tbTmp = cbKeyMode.FindName("tbMacro") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/macro_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemLaunchProgram)
                {
                    tmpImage = cbKeyMode.FindName("imgLaunchProgram") as Image;
                    tbTmp = cbKeyMode.FindName("tbLaunchProgram") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/launch_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMultiMedia)
                {
                    tmpImage = cbKeyMode.FindName("imgMultiMedia") as Image;
                    tbTmp = cbKeyMode.FindName("tbMultiMedia") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/media_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemWinShortcuts)
                {
                    tmpImage = cbKeyMode.FindName("imgWinShortcuts") as Image;
                    tbTmp = cbKeyMode.FindName("tbWinShortcuts") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/shortcut_o.png"));
                }
                else if ((ComboBoxItem)sender == cbItemDisable)
                {
                    tmpImage = cbKeyMode.FindName("imgDisable") as Image;
                    tbTmp = cbKeyMode.FindName("tbDisable") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/disable_o.png"));
                }

                // The new image is assigned only once both the target and the bitmap exist, so a
                // sender that matches no item changes nothing.
                if (tmpImage != null && bmp != null) tmpImage.Source = bmp;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_KeyAssignment][OnMouseMove_CbItem] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Undoes the hover highlight for one list item. It returns the text to #c8c8c8 and the
        /// icon to its *_n.png version, using the same name lookup as the hover handler.
        /// </summary>
        private void OnMouseLeave_CbItem(object sender, MouseEventArgs e)
        {
            try
            {
                //switch mode here
                Image tmpImage = null;
                Label tmpLabel = null;
                BitmapImage bmp = null;
                TextBlock tbTmp = null;
                if ((ComboBoxItem)sender == cbItemDefault)
                {
                    tmpImage = cbKeyMode.FindName("imgDefault") as Image;
                    tbTmp = cbKeyMode.FindName("tbDefault") as TextBlock;
                    // The colour and the file suffix here must pair with the hover handler, or an
                    // item would stay highlighted after the pointer leaves it.
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/default_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemKbFunc)
                {
                    tmpImage = cbKeyMode.FindName("imgKbFunc") as Image;
                    tbTmp = cbKeyMode.FindName("tbKbFunc") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/key_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMsFunc)
                {
                    tmpImage = cbKeyMode.FindName("imgMsFunc") as Image;
                    tbTmp = cbKeyMode.FindName("tbMsFunc") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/mouse_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMacro)
                {
                    tmpImage = cbKeyMode.FindName("imgMacro") as Image;
                    tbTmp = cbKeyMode.FindName("tbMacro") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/macro_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemLaunchProgram)
                {
                    tmpImage = cbKeyMode.FindName("imgLaunchProgram") as Image;
                    tbTmp = cbKeyMode.FindName("tbLaunchProgram") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/launch_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemMultiMedia)
                {
                    tmpImage = cbKeyMode.FindName("imgMultiMedia") as Image;
                    tbTmp = cbKeyMode.FindName("tbMultiMedia") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/media_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemWinShortcuts)
                {
                    tmpImage = cbKeyMode.FindName("imgWinShortcuts") as Image;
                    tbTmp = cbKeyMode.FindName("tbWinShortcuts") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/shortcut_n.png"));
                }
                else if ((ComboBoxItem)sender == cbItemDisable)
                {
                    tmpImage = cbKeyMode.FindName("imgDisable") as Image;
                    tbTmp = cbKeyMode.FindName("tbDisable") as TextBlock;
                    tbTmp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/disable_n.png"));
                }

                // Assigns the image only when the sender matched one of the known items.
                if (tmpImage != null && bmp != null) tmpImage.Source = bmp;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_KeyAssignment][OnMouseLeave_CbItem] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Highlights the icon shown in the closed combo box for the selected mode. The image named
        /// "Item" followed by the selected index plus one is changed to the *_o.png version.
        /// </summary>
        private void OnMouseMove_Cb(object sender, MouseEventArgs e)
        {
            try
            {
                Image tmpImage = null;
                BitmapImage bmp = null;

                // While the list is open, the item handlers manage the hover images, so this
                // handler does nothing.
                if (cbKeyMode.IsDropDownOpen) return;
               
                // With no selection, index -1, no branch matches and the image stays as it was.
                if (cbKeyMode.SelectedIndex == 0)
                {
                    tmpImage = cbKeyMode.FindName("Item1") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/default_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 1)
                {
                    tmpImage = cbKeyMode.FindName("Item2") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/key_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 2)
                {
                    tmpImage = cbKeyMode.FindName("Item3") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/mouse_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 3)
                {
                    tmpImage = cbKeyMode.FindName("Item4") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/macro_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 4)
                {
                    tmpImage = cbKeyMode.FindName("Item5") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/launch_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 5)
                {
                    tmpImage = cbKeyMode.FindName("Item6") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/media_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 6)
                {
                    tmpImage = cbKeyMode.FindName("Item7") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/shortcut_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 7)
                {
                    tmpImage = cbKeyMode.FindName("Item8") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/disable_o.png"));
                }
                else if (cbKeyMode.SelectedIndex == 8)
                {
                    tmpImage = cbKeyMode.FindName("Item9") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/disable_o.png"));
                }
              
                // Nothing changes unless the selected index had a matching branch and named image.
                if (tmpImage != null && bmp != null) tmpImage.Source = bmp;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_KeyAssignment][OnMouseMove_Cb] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Puts the closed combo box's icon for the selected mode back to its *_n.png version. It
        /// applies whether or not the list is open.
        /// </summary>
        private void OnMouseLeave_Cb(object sender, MouseEventArgs e)
        {
            try
            {
                Image tmpImage = null;
                BitmapImage bmp = null;
                
                // Uses the same mapping from index to image name as the hover handler, so the two
                // must stay in step.
                if (cbKeyMode.SelectedIndex == 0)
                {
                    tmpImage = cbKeyMode.FindName("Item1") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/default_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 1)
                {
                    tmpImage = cbKeyMode.FindName("Item2") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/key_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 2)
                {
                    tmpImage = cbKeyMode.FindName("Item3") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/mouse_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 3)
                {
                    tmpImage = cbKeyMode.FindName("Item4") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/macro_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 4)
                {
                    tmpImage = cbKeyMode.FindName("Item5") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/launch_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 5)
                {
                    tmpImage = cbKeyMode.FindName("Item6") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/media_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 6)
                {
                    tmpImage = cbKeyMode.FindName("Item7") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/shortcut_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 7)
                {
                    tmpImage = cbKeyMode.FindName("Item8") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/disable_n.png"));
                }
                else if (cbKeyMode.SelectedIndex == 8)
                {
                    tmpImage = cbKeyMode.FindName("Item9") as Image;
                    bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/disable_n.png"));
                }
                
                if (tmpImage != null && bmp != null) tmpImage.Source = bmp;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_KeyAssignment][OnMouseLeave_Cb] Exception: " + ex.Message.ToString());
            }
        }

        private void OnTextChanged(Object Sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// When cbKeyMode changes, shows only the panel for the chosen mode and sets the localized
        /// title. Selections in the function lists are only read when OK is pressed. Setting the
        /// index to -1 matches no branch, so the panels stay as they were until the next real index
        /// arrives.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if ((ComboBox)sender == cbKeyMode)
                {    
                    if (cbKeyMode.SelectedIndex == 0)  //default
                    {
                        // Titles come from MultiLang using the language code held by MainPage,
                        // with a colon appended.
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "DEFAULT KEY") + ":";
                        tbKeyName.Content = m_strKeyName;

                        // Each mode shows exactly one of the seven panels and hides the other six.
                        cvDefault.Visibility = Visibility.Visible;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;                        
                    }
                    else if (cbKeyMode.SelectedIndex == 1) //keyboard function
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "KEYBOARD FUNCTION") + ":";                       

                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Visible;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;

                        // Focus is deferred to render priority so it runs after this handler
                        // returns and the newly visible text box can receive it, ready for
                        // ShowKeyName.
                        Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() => { this.tbKeyboardFunc.Focus(); }));
                    }
                    else if (cbKeyMode.SelectedIndex == 2) //mouse function
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "MOUSE FUNCTION") + ":";

                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Visible;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 3) //macro
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "ASSIGN MACRO") + ":";

                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Visible;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;

                        // Rebuilds the macro list from the files on disk every time macro mode is
                        // chosen. Unlike InitComboBox it sets no selection, so the list is at -1
                        // until SetKeyInfo or the user picks an entry.
                        cbAssignMacro.Items.Clear();
                        if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro"))
                        {
                            string[] items = Directory.GetFileSystemEntries(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro", "*.GMAC");
                            foreach (string item in items)
                            {
                                cbAssignMacro.Items.Add(Path.GetFileNameWithoutExtension(item));
                            }
                        }
                    }
                    else if (cbKeyMode.SelectedIndex == 4) //launch program
                    {
                        // Launch mode shows an empty title.
                        lblTitle.Content = "";

                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Visible;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Hidden;                        
                    }
                    else if (cbKeyMode.SelectedIndex == 5) //multimedia
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "MULTIMEDIA") + ":";

                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Visible;
                        cvWinShortcut.Visibility = Visibility.Hidden;
                    }
                    else if (cbKeyMode.SelectedIndex == 6) //windows shortcuts
                    {
                        lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "WINDOWS SHORTCUTS") + ":";

                        cvDefault.Visibility = Visibility.Hidden;
                        cvKeyboardFunc.Visibility = Visibility.Hidden;
                        cvMouseFunc.Visibility = Visibility.Hidden;
                        cvMacro.Visibility = Visibility.Hidden;
                        cvLaunchProgram.Visibility = Visibility.Hidden;
                        cvMultimedia.Visibility = Visibility.Hidden;
                        cvWinShortcut.Visibility = Visibility.Visible;
                    }
                    else if (cbKeyMode.SelectedIndex == 7) //disable hotkey
                    {
                        // Disable mode clears the title and hides all seven panels, since it has
                        // nothing to configure.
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
                else if ((ComboBox)sender == cbMouseFunc || (ComboBox)sender == cbMultimedia || (ComboBox)sender == cbAssignMacro || (ComboBox)sender == cbWinShortcut)
                {
                   
                }

            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_KeyAssignment][OnSelectionChanged] Exception: " + ex.Message.ToString());
            }
        }

        private void OnCheck(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Key down and key up both call ShowKeyName, so whichever event reaches the window first
        /// captures the key.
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
        /// Turns a pressed key into the display name of the grid key that has the same Win32
        /// virtual-key code, and writes it into tbKeyboardFunc.
        /// </summary>
        private void ShowKeyName(KeyEventArgs e)
        {
            int iVKCode = 0;
            // When Alt is involved, WPF reports Key.System and puts the real key in SystemKey, so
            // the code is taken from SystemKey in that case.
            if (e.Key.ToString().Equals("System"))
            {
                iVKCode = KeyInterop.VirtualKeyFromKey(e.SystemKey);
            }
            else
            {
                iVKCode = KeyInterop.VirtualKeyFromKey(e.Key);
            }

            
            // Scans the grid column by column and stops at the first cell whose virtual-key code
            // matches. If no cell matches, the event is not marked handled and the key behaves
            // normally.
            for (int i = 0; i < COL; i++)
			{
                for (int j = 0; j < ROW; j++)
                {
                    if (Customize.getInstance().ConvertVirtualKeyCode(i, j) == iVKCode)
                    {
                        tbKeyboardFunc.Text = Customize.getInstance().ConvertKeyName(i, j);
                        Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() => { this.tbKeyboardFunc.Focus(); }));
                        // Marking the event handled stops the text box from also inserting the
                        // typed character, so the box holds only the key name.
                        e.Handled = true;
                        return;
                    }
                }
			}
        }
    }
}
