/*
 * Hosts the screen that remaps nine mouse buttons, each shown as a big and a small label button
 * and edited through its own KeyAssignment dialog. When the control becomes visible,
 * CreateLabelButton reads the current key codes from Protocol into m_keyCode. It then runs several
 * passes that fill each dialog and label: device codes against the mouse, multimedia and keyboard
 * tables, then ini entries for keyboard, macro and Windows shortcut. A later pass overwrites an
 * earlier one for the same button. On save, each dialog's choice goes to the ini file, and
 * ChangeKey is sent for buttons flagged in m_bkeyAssignmentChange, or for all nine after Default
 * set m_bLoadDefault.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.IO;

namespace P305
{
    /// <summary>
    /// Interaction logic for Buttons.xaml
    /// </summary>
    public partial class Buttons : UserControl
    {
        /// <summary>
        /// Last key codes read from the device. The Check* passes compare against it, and
        /// SaveChanged refreshes it after writing.
        /// </summary>
        private KeyCode m_keyCode;
        /// <summary>
        /// Instance returned by getInstance. The constructor also assigns it, so the most recently
        /// constructed control replaces any earlier one.
        /// </summary>
        private static Buttons m_instance;
        /// <summary>
        /// Set by the Default button so the next save sends ChangeKey for every button, changed or
        /// not. It is cleared after a save and each time the control becomes visible.
        /// </summary>
        private bool m_bLoadDefault = false;

        /// <summary>
        /// Native debug-output call used by every catch block in this class to log exception
        /// messages instead of rethrowing.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Lazily creates a Buttons when none exists yet. If the XAML has already built one, its
        /// constructor has set m_instance, and that control is returned instead.
        /// </summary>
        public static Buttons getInstance()
        {
            // The null check is not locked, so it relies on being called from the UI thread.
            if (m_instance == null)
                m_instance = new Buttons();
            return m_instance;
        }

        /// <summary>
        /// One reusable dialog per mouse button. Index 0..8 matches BtnBig/BtnSmallLabelButton1..9
        /// and ini section "Button 1".."Button 9".
        /// </summary>
        public KeyAssignment[] keyAssignment = new KeyAssignment[9];
        /// <summary>
        /// Per-button flag set when that button's dialog is opened. SaveChanged sends ChangeKey for
        /// a button only while its flag (or m_bLoadDefault) is true, then clears it.
        /// </summary>
        private bool[] m_bkeyAssignmentChange = new bool[9];
        /// <summary>
        /// Builds the XAML tree, hooks visibility, and creates the nine dialogs. Any failure is
        /// logged and swallowed, leaving a partly built control.
        /// </summary>
        public Buttons()
        {
            try
            {
                // Must run first so the named buttons exist before BtnSave is touched below.
                InitializeComponent();

                // Device data is loaded in _IsVisibleChanged rather than here, so every time the
                // control is shown it rereads the device state.
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // Registers this XAML-created control as the singleton, so getInstance does not
                // build a second, unparented copy.
                m_instance = this;

                // The dialogs must exist before any Check* pass runs, because those passes write
                // straight into the dialogs' combo boxes.
                CreateKeyAssignment();

                // Save starts disabled. Here it is enabled by the Default button.
                BtnSave.IsEnabled = false;

            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so a constructor failure does not stop the caller.
                OutputDebugString("[P305][Buttons] Exception: " + ex.Message.ToString());
            }
        }

         /// <summary>
         /// Reapplies localized text for the Default and Save captions. It rebuilds the button
         /// labels only when DeviceInfo reports a device query has happened, because the labels
         /// come from device data.
         /// </summary>
         public void LoadMultiLanguages()
        {
            // Lookups go through MultiLang using the current MainPage.LANGUAGE_CODE, so calling
            // this again after a language switch retranslates them.
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");

            // When bQuery is false, CreateLabelButton is skipped, so no device read is attempted
            // before a query.
            if(DeviceInfo.getInstance().bQuery)
                CreateLabelButton();

           
        }
        
        /// <summary>
        /// Makes nine dialog windows up front and keeps them hidden. Button_Click later shows the
        /// same instance for a button each time, so its selections persist between openings.
        /// </summary>
        private void CreateKeyAssignment()
        {
            try
            {
                // Uses keyAssignment.Length (9), so the dialog count stays in step with the array
                // size.
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    keyAssignment[i] = new KeyAssignment();
                    // Topmost keeps each dialog above the main window when it is shown.
                    keyAssignment[i].Topmost = true;
                    // Collapsed until ShowDialog is called from Button_Click.
                    keyAssignment[i].Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P305][Buttons][CreateKeyAssignment] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Full reload from the device: it refreshes m_keyCode, rebuilds labels and dialog
        /// selections, reloads macro settings, then disables Save. Any unsaved choices made in the
        /// dialogs are replaced by what the device and ini now hold.
        /// </summary>
        public void CreateLabelButton()
        {
            // Must come before CreateLabelButton_Big, because every Check pass reads m_keyCode.
            m_keyCode = Protocol.getInstance().GetKeyInfo();
            // The big pass also fills the dialogs. The small pass only numbers the small buttons,
            // whose text here is the serial number.
            CreateLabelButton_Big();
            CreateLabelButton_Small();

            // Done after the labels are built. The display labels come from the device codes and
            // ini, not from macro settings.
            Protocol.getInstance().LoadMacroSetting();
            // A fresh load counts as unchanged, so Save stays off until the Default button enables
            // it.
            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// Numbers the nine big buttons and then runs the six mapping passes in a fixed order. The
        /// last pass that matches a button decides its label and dialog state. An exception in any
        /// step is logged and skips every later step, including the remaining passes.
        /// </summary>
        private void CreateLabelButton_Big()
        {
            try
            {
                // ApplyTemplate forces each button's template to be built now, so
                // Template.FindName below can find the TbSerialNumber part even if the button has
                // not been rendered yet.
                BtnBigLabelButton1.ApplyTemplate();
                BtnBigLabelButton2.ApplyTemplate();
                BtnBigLabelButton3.ApplyTemplate();
                BtnBigLabelButton4.ApplyTemplate();
                BtnBigLabelButton5.ApplyTemplate();
                BtnBigLabelButton6.ApplyTemplate();
                BtnBigLabelButton7.ApplyTemplate();
                BtnBigLabelButton8.ApplyTemplate();
                BtnBigLabelButton9.ApplyTemplate();

                // If the template has no part named TbSerialNumber, the as-cast yields null and
                // setting Text throws. The catch below then skips all the mapping passes.
                TextBlock TbSerialNumber1 = BtnBigLabelButton1.Template.FindName("TbSerialNumber", BtnBigLabelButton1) as TextBlock;
                TbSerialNumber1.Text = "1";

                TextBlock TbSerialNumber2 = BtnBigLabelButton2.Template.FindName("TbSerialNumber", BtnBigLabelButton2) as TextBlock;
                TbSerialNumber2.Text = "2";

                TextBlock TbSerialNumber3 = BtnBigLabelButton3.Template.FindName("TbSerialNumber", BtnBigLabelButton3) as TextBlock;
                TbSerialNumber3.Text = "3";

                TextBlock TbSerialNumber4 = BtnBigLabelButton4.Template.FindName("TbSerialNumber", BtnBigLabelButton4) as TextBlock;
                TbSerialNumber4.Text = "4";

                TextBlock TbSerialNumber5 = BtnBigLabelButton5.Template.FindName("TbSerialNumber", BtnBigLabelButton5) as TextBlock;
                TbSerialNumber5.Text = "5";

                TextBlock TbSerialNumber6 = BtnBigLabelButton6.Template.FindName("TbSerialNumber", BtnBigLabelButton6) as TextBlock;
                TbSerialNumber6.Text = "6";

                TextBlock TbSerialNumber7 = BtnBigLabelButton7.Template.FindName("TbSerialNumber", BtnBigLabelButton7) as TextBlock;
                TbSerialNumber7.Text = "7";

                TextBlock TbSerialNumber8 = BtnBigLabelButton8.Template.FindName("TbSerialNumber", BtnBigLabelButton8) as TextBlock;
                TbSerialNumber8.Text = "8";

                TextBlock TbSerialNumber9 = BtnBigLabelButton9.Template.FindName("TbSerialNumber", BtnBigLabelButton9) as TextBlock;
                TbSerialNumber9.Text = "9";

                // The order matters: the device-code passes (mouse, multimedia, key table) run
                // first, then the ini-driven passes (keyboard, macro, shortcut) overwrite them.
                // For example, if button 3's device code matches a mouse entry but its ini
                // Function Index is 2, CheckMacroOptions sets CbFunction to 2 and the label to the
                // macro name.
                CheckMouseOptions();
                CheckMultimediaOptions();
                CheckKeyboardOptions_Key();
                CheckKeyboardOptions();
                CheckMacroOptions();
                CheckWindowsShortcutsOptions();
            }
            catch (Exception ex)
            {
                OutputDebugString("[P305][Buttons][CreateLabelButton_Big] Exception: " + ex.Message.ToString());
            }
        }

      

        /// <summary>
        /// Matches each button's device code against MOUSE_KEY_CODE. On a hit it shows the
        /// localized MOUSE_NAME at the same index, sets function 0 and selects that index in the
        /// mouse-function list.
        /// </summary>
        private void CheckMouseOptions()
        {
            try
            {
                // The outer loop runs over table entries and each of the nine buttons is tested
                // inside it. If a table held the same code twice, the later index would win.
                for (int i = 0; i < Define.KeyTable.MOUSE_KEY_CODE.Length; i++)
                {
                    // For example, if iLeftButton equals MOUSE_KEY_CODE[2], button 1 is labelled
                    // with the translation of MOUSE_NAME[2] and CbMouseFunction gets index 2.
                    if (m_keyCode.iLeftButton == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        // Function index 0 is the mouse-function mode, which SaveChanged reads
                        // back through CbMouseFunction.
                        keyAssignment[0].CbFunction.SelectedIndex = 0;
                        keyAssignment[0].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iRightButton == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[1].CbFunction.SelectedIndex = 0;
                        keyAssignment[1].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iMiddleButton == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[2].CbFunction.SelectedIndex = 0;
                        keyAssignment[2].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iScrollUp == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[3].CbFunction.SelectedIndex = 0;
                        keyAssignment[3].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iScrollDown == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[4].CbFunction.SelectedIndex = 0;
                        keyAssignment[4].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iDPI1 == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[5].CbFunction.SelectedIndex = 0;
                        keyAssignment[5].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iDPI2 == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[6].CbFunction.SelectedIndex = 0;
                        keyAssignment[6].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton4 == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[7].CbFunction.SelectedIndex = 0;
                        keyAssignment[7].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton5 == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[8].CbFunction.SelectedIndex = 0;
                        keyAssignment[8].CbMouseFunction.SelectedIndex = i;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P305][Buttons][CheckMouseOptions] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Applies ini-stored keyboard assignments. For each button whose "Function Index" is 1, it
        /// restores the "display" text into the dialog and label. It overwrites whatever
        /// CheckKeyboardOptions_Key set for that button.
        /// </summary>
        private void CheckKeyboardOptions()
        {
            try
            {
                // Ini sections are numbered from 1, so index i uses section "Button " + (i + 1).
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    // Convert.ToInt32 throws on a non-numeric value. That aborts this pass for all
                    // later buttons, and the catch only logs it.
                    int index = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1), "Function Index"));

                    // Only buttons saved as keyboard (1) are touched here. Other function indexes
                    // are left for the other passes.
                    if (index == 1)
                    {
                        keyAssignment[i].CbFunction.SelectedIndex = index;
                        string sName = IniHelper.getInstance().getConfig("Button " + (i + 1), "display");

                        // The stored display text is used as-is for both the dialog and the big
                        // label, so it shows the combination recorded at save time.
                        keyAssignment[i].TbKeyboardName.Text = sName;
                        // Lets the dialog clear or rebuild its pending combined-key state after
                        // the display text is restored.
                        keyAssignment[i].reSetCombinedKey();
                        // The big buttons are separate named fields, so the index is mapped to a
                        // control through this if-chain. Any change to the button count must be
                        // repeated here.
                        if (i == 0)
                            BtnBigLabelButton1.Content = sName;
                        else if (i == 1)
                            BtnBigLabelButton2.Content = sName;
                        else if (i == 2)
                            BtnBigLabelButton3.Content = sName;
                        else if (i == 3)
                            BtnBigLabelButton4.Content = sName;
                        else if (i == 4)
                            BtnBigLabelButton5.Content = sName;
                        else if (i == 5)
                            BtnBigLabelButton6.Content = sName;
                        else if (i == 6)
                            BtnBigLabelButton7.Content = sName;
                        else if (i == 7)
                            BtnBigLabelButton8.Content = sName;
                        else if (i == 8)
                            BtnBigLabelButton9.Content = sName;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P305][Buttons][CheckKeyboardOptions] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Maps device codes that fall in the 16x8 KEY_CODE table to keyboard mode (function 1) and
        /// shows the matching KEY_NAME. Unlike the other passes it has no try/catch, so an
        /// exception goes to CreateLabelButton_Big's catch and skips the passes after it.
        /// </summary>
        private void CheckKeyboardOptions_Key()
        {
            // The 16 rows and 8 columns are fixed here and in SaveChanged, and must match the
            // dimensions of KEY_CODE, KEY_NAME and VIRTUAL_KEY_CODE.
            for (int row = 0; row < 16; row++)
            {
                for (int col = 0; col < 8; col++)
                {
                    // Every cell is checked against all nine buttons. A device code present in
                    // both the mouse and key tables ends up as keyboard, because this pass runs
                    // after CheckMouseOptions.
                    if (m_keyCode.iLeftButton == Define.KeyTable.KEY_CODE[row, col])
                    {
                        // The KEY_NAME text is not localized, unlike the mouse and multimedia
                        // names.
                        keyAssignment[0].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton1.Content = Define.KeyTable.KEY_NAME[row, col];
                        keyAssignment[0].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[row, col];
                    }
                    if (m_keyCode.iRightButton == Define.KeyTable.KEY_CODE[row, col])
                    {
                        keyAssignment[1].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton2.Content = Define.KeyTable.KEY_NAME[row, col];
                        keyAssignment[1].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[row, col];
                    }
                    if (m_keyCode.iMiddleButton == Define.KeyTable.KEY_CODE[row, col])
                    {
                        keyAssignment[2].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton3.Content = Define.KeyTable.KEY_NAME[row, col];
                        keyAssignment[2].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[row, col];
                    }
                    if (m_keyCode.iScrollUp == Define.KeyTable.KEY_CODE[row, col])
                    {
                        keyAssignment[3].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton4.Content = Define.KeyTable.KEY_NAME[row, col];
                        keyAssignment[3].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[row, col];
                    }
                    if (m_keyCode.iScrollDown == Define.KeyTable.KEY_CODE[row, col])
                    {
                        keyAssignment[4].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton5.Content = Define.KeyTable.KEY_NAME[row, col];
                        keyAssignment[4].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[row, col];
                    }
                    if (m_keyCode.iDPI1 == Define.KeyTable.KEY_CODE[row, col])
                    {
                        keyAssignment[5].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton6.Content = Define.KeyTable.KEY_NAME[row, col];
                        keyAssignment[5].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[row, col];
                    }
                    if (m_keyCode.iDPI2 == Define.KeyTable.KEY_CODE[row, col])
                    {
                        keyAssignment[6].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton7.Content = Define.KeyTable.KEY_NAME[row, col];
                        keyAssignment[6].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[row, col];
                    }
                    if (m_keyCode.iButton4 == Define.KeyTable.KEY_CODE[row, col])
                    {
                        keyAssignment[7].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton8.Content = Define.KeyTable.KEY_NAME[row, col];
                        keyAssignment[7].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[row, col];
                    }
                    if (m_keyCode.iButton5 == Define.KeyTable.KEY_CODE[row, col])
                    {
                        keyAssignment[8].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton9.Content = Define.KeyTable.KEY_NAME[row, col];
                        keyAssignment[8].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[row, col];
                    }
                }
            }
        }

        /// <summary>
        /// Restores macro assignments. For each button with ini "Function Index" 2, it looks up the
        /// saved "Macro Name" among the *.GMAC files in MACRO_DIR and selects that file's position
        /// in CbMacro. If the file is gone, it clears the selection, the label and the ini name.
        /// </summary>
        private void CheckMacroOptions()
        {
            try
            {
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    // Function Index is reread per button, because each pass reads the ini
                    // independently.
                    int index = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i+1), "Function Index"));
                    if(index == 2)
                    {
                        keyAssignment[i].CbFunction.SelectedIndex = index;
                        // This is the file name without its extension, as written by SaveChanged
                        // from CbMacro's displayed item.
                        string sName = IniHelper.getInstance().getConfig("Button " + (i+1), "Macro Name");
                        // index2 counts entries in the directory's enumeration order. The
                        // selection is correct only if CbMacro lists the macros in that same
                        // order.
                        int index2 = 0;
                        bool isfind = false;
                        // If the directory is missing, isfind stays false, and the saved macro is
                        // cleared below.
                        if (Directory.Exists(ElteVex.Define.MACRO_DIR))
                        {
                            // The pattern matches the .GMAC extension. Subdirectories whose names
                            // fit the pattern are returned by GetFileSystemEntries too, and they
                            // count toward index2.
                            foreach (var file in Directory.GetFileSystemEntries(ElteVex.Define.MACRO_DIR, "*.GMAC"))
                            {
                                if (Path.GetFileNameWithoutExtension(file).Equals(sName))
                                {
                                    isfind = true;
                                    break;
                                }
                                // Incremented only after a non-match, so on a hit index2 is the
                                // zero-based position of the matching file. For example, if the
                                // entries are A, B, C and the name is "B", then index2 is 1.
                                index2++;
                            }
                        }

                        // On a match, the CbMacro selection is set to the file's position found
                        // above.
                        if (isfind)
                            keyAssignment[i].CbMacro.SelectedIndex = index2;
                        else
                        {
                            // -1 clears the combo selection, so the dialog shows no macro for this
                            // button.
                            keyAssignment[i].CbMacro.SelectedIndex = -1;

                            sName = "";
                            // Clearing the ini name makes the missing macro stay cleared on later
                            // loads, even if a file of that name appears again.
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");
                            
                        }

                        // The label shows the macro name, or an empty string when the file was not
                        // found.
                        if (i == 0)
                            BtnBigLabelButton1.Content = sName;
                        else if (i == 1)
                            BtnBigLabelButton2.Content = sName;
                        else if (i == 2)
                            BtnBigLabelButton3.Content = sName;
                        else if (i == 3)
                            BtnBigLabelButton4.Content = sName;
                        else if (i == 4)
                            BtnBigLabelButton5.Content = sName;
                        else if (i == 5)
                            BtnBigLabelButton6.Content = sName;
                        else if (i == 6)
                            BtnBigLabelButton7.Content = sName;
                        else if (i == 7)
                            BtnBigLabelButton8.Content = sName;
                        else if (i == 8)
                            BtnBigLabelButton9.Content = sName;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P305][Buttons][CheckMacroOptions] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Restores Windows shortcut assignments (ini "Function Index" 3). It selects the saved
        /// "Windows shortcut Index" in CbWindowsShortcuts and labels the button with the localized
        /// text of the selected item.
        /// </summary>
        private void CheckWindowsShortcutsOptions()
        {
            try
            {
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    int index = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1), "Function Index"));
                    // Buttons saved with any other function index are skipped by this pass.
                    if (index == 3)
                    {
                        keyAssignment[i].CbFunction.SelectedIndex = index;
                        // SaveChanged writes this key from CbWindowsShortcuts.SelectedIndex, and
                        // writes -1 for every other function.
                        int sIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1), "Windows shortcut Index"));
                        keyAssignment[i].CbWindowsShortcuts.SelectedIndex = sIndex;

                        // The label is built from SelectionBoxItem, the item just selected. Its
                        // text is used as the MultiLang key, so combo item texts double as
                        // translation keys.
                        if (i == 0)
                            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 1)
                            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 2)
                            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 3)
                            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 4)
                            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 5)
                            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 6)
                            BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 7)
                            BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 8)
                            BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P305][Buttons][CheckWindowsShortcutsOptions] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Matches each button's device code against MULTIMEDIA_KEY_CODE. On a hit it shows the
        /// localized MULTIMEDIA name at the same index, sets function 4 and selects that index in
        /// CbMultimedia.
        /// </summary>
        private void CheckMultimediaOptions()
        {
            try
            {
                // It runs after CheckMouseOptions, so a code found in both tables leaves the
                // button in multimedia mode.
                for (int i = 0; i < Define.KeyTable.MULTIMEDIA_KEY_CODE.Length; i++)
                {
                    if (m_keyCode.iLeftButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        // Function index 4 is the multimedia mode, which SaveChanged reads back
                        // through CbMultimedia.
                        keyAssignment[0].CbFunction.SelectedIndex = 4;
                        keyAssignment[0].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iRightButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[1].CbFunction.SelectedIndex = 4;
                        keyAssignment[1].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iMiddleButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[2].CbFunction.SelectedIndex = 4;
                        keyAssignment[2].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iScrollUp == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[3].CbFunction.SelectedIndex = 4;
                        keyAssignment[3].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iScrollDown == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[4].CbFunction.SelectedIndex = 4;
                        keyAssignment[4].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iDPI1 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[5].CbFunction.SelectedIndex = 4;
                        keyAssignment[5].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iDPI2 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[6].CbFunction.SelectedIndex = 4;
                        keyAssignment[6].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton4 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[7].CbFunction.SelectedIndex = 4;
                        keyAssignment[7].CbMultimedia.SelectedIndex = i;

                    }
                    if (m_keyCode.iButton5 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[8].CbFunction.SelectedIndex = 4;
                        keyAssignment[8].CbMultimedia.SelectedIndex = i;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P305][Buttons][CheckMultimediaOptions] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Numbers the nine small buttons 1..9 through the TbSerialNumber part of their template.
        /// Their mapping text is not set here.
        /// </summary>
        private void CreateLabelButton_Small()
        {
            try
            {
                // ApplyTemplate is needed before FindName, as with the big buttons, so the
                // template parts exist even before first render.
                BtnSmallLabelButton1.ApplyTemplate();
                BtnSmallLabelButton2.ApplyTemplate();
                BtnSmallLabelButton3.ApplyTemplate();
                BtnSmallLabelButton4.ApplyTemplate();
                BtnSmallLabelButton5.ApplyTemplate();
                BtnSmallLabelButton6.ApplyTemplate();
                BtnSmallLabelButton7.ApplyTemplate();
                BtnSmallLabelButton8.ApplyTemplate();
                BtnSmallLabelButton9.ApplyTemplate();

                // A missing TbSerialNumber part makes this null. The exception is logged and the
                // remaining small buttons stay unnumbered.
                TextBlock TbSerialNumber1 = BtnSmallLabelButton1.Template.FindName("TbSerialNumber", BtnSmallLabelButton1) as TextBlock;
                TbSerialNumber1.Text = "1";

                TextBlock TbSerialNumber2 = BtnSmallLabelButton2.Template.FindName("TbSerialNumber", BtnSmallLabelButton2) as TextBlock;
                TbSerialNumber2.Text = "2";

                TextBlock TbSerialNumber3 = BtnSmallLabelButton3.Template.FindName("TbSerialNumber", BtnSmallLabelButton3) as TextBlock;
                TbSerialNumber3.Text = "3";

                TextBlock TbSerialNumber4 = BtnSmallLabelButton4.Template.FindName("TbSerialNumber", BtnSmallLabelButton4) as TextBlock;
                TbSerialNumber4.Text = "4";

                TextBlock TbSerialNumber5 = BtnSmallLabelButton5.Template.FindName("TbSerialNumber", BtnSmallLabelButton5) as TextBlock;
                TbSerialNumber5.Text = "5";

                TextBlock TbSerialNumber6 = BtnSmallLabelButton6.Template.FindName("TbSerialNumber", BtnSmallLabelButton6) as TextBlock;
                TbSerialNumber6.Text = "6";

                TextBlock TbSerialNumber7 = BtnSmallLabelButton7.Template.FindName("TbSerialNumber", BtnSmallLabelButton7) as TextBlock;
                TbSerialNumber7.Text = "7";

                TextBlock TbSerialNumber8 = BtnSmallLabelButton8.Template.FindName("TbSerialNumber", BtnSmallLabelButton8) as TextBlock;
                TbSerialNumber8.Text = "8";

                TextBlock TbSerialNumber9 = BtnSmallLabelButton9.Template.FindName("TbSerialNumber", BtnSmallLabelButton9) as TextBlock;
                TbSerialNumber9.Text = "9";
            }
            catch (Exception ex)
            {
                OutputDebugString("[P305][Buttons][CreateLabelButton_Small] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// For each of the nine device fields, sends ChangeKey(code, code) when the field differs
        /// from the fixed value checked here, then saves the profile. The check uses the last
        /// m_keyCode read, so it sends only the fields that differ.
        /// </summary>
        private void ResetKeyChange()
        {
            try
            {
                // Each comparison pairs one m_keyCode field with one literal, and the call passes
                // that same literal twice.
                if (m_keyCode.iLeftButton != 496)
                    Protocol.getInstance().ChangeKey(496, 496);
                if (m_keyCode.iRightButton != 497)
                    Protocol.getInstance().ChangeKey(497, 497);
                if (m_keyCode.iMiddleButton != 498)
                    Protocol.getInstance().ChangeKey(498, 498);
                if (m_keyCode.iScrollUp != 488)
                    Protocol.getInstance().ChangeKey(488, 488);
                if (m_keyCode.iScrollDown != 489)
                    Protocol.getInstance().ChangeKey(489, 489);
                if (m_keyCode.iDPI1 != 486)
                    Protocol.getInstance().ChangeKey(486, 486);
                if (m_keyCode.iDPI2 != 487)
                    Protocol.getInstance().ChangeKey(487, 487);
                if (m_keyCode.iButton4 != 484)
                    Protocol.getInstance().ChangeKey(484, 484);
                if (m_keyCode.iButton5 != 485)
                    Protocol.getInstance().ChangeKey(485, 485);

                // Saved once after all the ChangeKey calls, even if none was sent.
                Protocol.getInstance().SaveProfile();
            }
            catch (Exception ex)
            {
                OutputDebugString("[P305][Buttons][ResetKeyChange] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes every button's choice in its dialog to the ini file and sends ChangeKey to the
        /// device for buttons that were opened, or for all nine after Default. It then saves the
        /// profile, reloads macros and rereads m_keyCode. Exceptions are logged and rethrown to
        /// Button_Click.
        /// </summary>
        private void SaveChanged()
        {
            try
            {
                // iMouseFunction holds the code identifying the button being changed. digital
                // holds the code it is changed to.
                int iMouseFunction = 0;
                int digital = 0;
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    // The button is identified by the i-th MOUSE_KEY_CODE entry. This relies on
                    // the first nine entries of that table being in button order 1..9.
                    iMouseFunction = Define.KeyTable.MOUSE_KEY_CODE[i];
                    // CbFunction.SelectedIndex picks the branch: 0 mouse, 1 keyboard, 2 macro, 3
                    // Windows shortcut, 4 multimedia. Any other value, such as -1, writes nothing
                    // for that button.
                    if (keyAssignment[i].CbFunction.SelectedIndex == 0)
                    {
                        // A CbMouseFunction index of -1 would throw here and abort the save for
                        // all later buttons. The catch rethrows it.
                        digital = Define.KeyTable.MOUSE_KEY_CODE[keyAssignment[i].CbMouseFunction.SelectedIndex];
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Function Index", "0");
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut Index", "-1");
                        // The ini is updated whatever the flag says, but the device is written
                        // only for buttons that were opened or after a Default reset.
                        if (m_bkeyAssignmentChange[i] || m_bLoadDefault)
                        {
                            Protocol.getInstance().ChangeKey(iMouseFunction, digital);
                            m_bkeyAssignmentChange[i] = false;
                        }

                    }
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 1)
                    {
                        // Only a single key gets a device code of its own. A combination of two or
                        // three keys sends 511, as macros and shortcuts do.
                        if (keyAssignment[i].keyboard_count == 1)
                        {
                            bool bflag = false;
                            // Preset to 511 so that, if no table cell matches, 511 is sent.
                            digital = 511;
                            for (int row = 0; row < 16; row++)
                            {
                                if (bflag)
                                    break;
                                for (int col = 0; col < 8; col++)
                                {
                                    // The dialog's captured virtual-key code is looked up in
                                    // VIRTUAL_KEY_CODE, and the KEY_CODE cell at the same row and
                                    // column is the device value. bflag ends the outer loop after
                                    // the first match.
                                    if (Define.KeyTable.VIRTUAL_KEY_CODE[row, col] == keyAssignment[i].sBuffer_code[0])
                                    {
                                        digital = Define.KeyTable.KEY_CODE[row, col];
                                        bflag = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The value 511 is used for keyboard_count values other than 1,
                            // including 0.
                            digital = 511;
                        }

                        // Unlike the other branches, keyboard ini entries are written only inside
                        // this flag check. An unflagged keyboard button keeps its previous ini
                        // data.
                        if (m_bkeyAssignmentChange[i] || m_bLoadDefault)
                        {
                            Protocol.getInstance().ChangeKey(iMouseFunction, digital);
                            // The profile is saved per keyboard button here, as well as once after
                            // the loop.
                            Protocol.getInstance().SaveProfile();

                            IniHelper.getInstance().setConfig("Button " + (i + 1), "Function Index", "1");

                            IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");

                            IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "Select Index", "-1");
                            // The display text and the three captured codes are stored so that
                            // CheckKeyboardOptions can restore the label on the next load.
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "display", keyAssignment[i].TbKeyboardName.Text);
                            // "code" records the identifying code of the button, not the key it
                            // sends.
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "code", Convert.ToString(iMouseFunction));
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "KeyboardKeyCount", keyAssignment[i].keyboard_count.ToString());
                            // All three buffer slots are written whatever keyboard_count is, so
                            // sBuffer_code must hold at least three entries.
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "KeyboardKeyCode_1", keyAssignment[i].sBuffer_code[0].ToString());
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "KeyboardKeyCode_2", keyAssignment[i].sBuffer_code[1].ToString());
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "KeyboardKeyCode_3", keyAssignment[i].sBuffer_code[2].ToString());
                            m_bkeyAssignmentChange[i] = false;

                        }
                    }
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 2)
                    {
                        // Macro and shortcut data are mutually exclusive in the ini. Selecting one
                        // clears the other's key.
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut Index", "-1");

                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Function Index", "2");
                        // The macro is saved by its displayed name. CheckMacroOptions later
                        // resolves that name back to a position in the directory listing.
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", keyAssignment[i].CbMacro.SelectionBoxItem.ToString());
                        if (m_bkeyAssignmentChange[i] || m_bLoadDefault)
                        {
                            // The device receives 511 for a macro button, so the key itself sends
                            // no code of its own.
                            Protocol.getInstance().ChangeKey(iMouseFunction, 511);
                            m_bkeyAssignmentChange[i] = false;
                        }
                    }
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 3)
                    {
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");

                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Function Index", "3");
                        // SelectedIndex is stored as-is. A -1 selection is saved as -1 and later
                        // restored as no selection.
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut Index", keyAssignment[i].CbWindowsShortcuts.SelectedIndex.ToString());
                        if (m_bkeyAssignmentChange[i] || m_bLoadDefault)
                        {
                            // Windows shortcut buttons also send 511 to the device, like macro
                            // buttons.
                            Protocol.getInstance().ChangeKey(iMouseFunction, 511);
                            m_bkeyAssignmentChange[i] = false;
                        }
                    }
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 4)
                    {
                        // As with the mouse branch, a CbMultimedia index of -1 would throw and
                        // abort the rest of the save.
                        digital = Define.KeyTable.MULTIMEDIA_KEY_CODE[keyAssignment[i].CbMultimedia.SelectedIndex];
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Function Index", "4");
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut Index", "-1");
                        if (m_bkeyAssignmentChange[i] || m_bLoadDefault)
                        {
                            Protocol.getInstance().ChangeKey(iMouseFunction, digital);
                            m_bkeyAssignmentChange[i] = false;
                        }
                    }
                }

                // save button setting
                Protocol.getInstance().SaveProfile();
                // The macro settings are reloaded after the profile save, so that the macro names
                // just written to the ini are picked up.
                Protocol.getInstance().LoadMacroSetting();
             
                // Rereading from the device keeps m_keyCode in step with what was just written,
                // for the comparisons in ResetKeyChange and the Check passes.
                m_keyCode = Protocol.getInstance().GetKeyInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[P305][Buttons][SaveChanged] Exception: " + ex.Message.ToString());
                // Rethrown so Button_Click skips clearing m_bLoadDefault and disabling Save. The
                // user can then retry.
                throw;
            }
        }

        /// <summary>
        /// Puts the dialogs and big labels into the default layout without touching the ini or the
        /// device. The change takes effect only when Save runs with m_bLoadDefault set.
        /// </summary>
        private void LoadDefaultUI()
        {
            for (int i = 0; i < keyAssignment.Length; i++)
            {
                // Every button is forced into mouse-function mode.
                keyAssignment[i].CbFunction.SelectedIndex = 0;
                // Button i gets the i-th mouse function, matching the i-th MOUSE_KEY_CODE that
                // SaveChanged uses to identify the button. For example, button 1 gets entry 0, and
                // button 9 gets entry 8.
                keyAssignment[i].CbMouseFunction.SelectedIndex = i;
                keyAssignment[i].TbKeyboardName.Text = "";
            }

            // The labels mirror the selections above, so that GetTheNumberOfLeftKeys counts the
            // default left button.
            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]);
            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[1]);
            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[2]);
            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[3]);
            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[4]);
            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[5]);
            BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[6]);
            BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[7]);
            BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[8]);
        }

        /// <summary>
        /// On becoming visible it drops any pending Default reset and reloads everything from the
        /// device. Hiding does nothing. The per-button change flags are not cleared here.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the new IsVisible value, so this branch runs on each show, including
                // the first.
                if ((bool)e.NewValue)
                {
                    // Cleared before the reload, so a Default click followed by leaving the screen
                    // without saving is discarded.
                    m_bLoadDefault = false;

                    // Any exception from CreateLabelButton is logged below.
                    CreateLabelButton();
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P305][Buttons][Buttons_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Counts big buttons whose label equals the localized MOUSE_NAME[0]. The count is based on
        /// label text, so any button whose label text matches counts, whatever its function.
        /// </summary>
        private int GetTheNumberOfLeftKeys()
        {
            int iCount = 0;
            // Each comparison uses ToString on Content. A null Content would throw, and
            // Button_Click's catch would swallow it.
            if (BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) iCount += 1;
            if (BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) iCount += 1;
            if (BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) iCount += 1;
            if (BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) iCount += 1;
            if (BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) iCount += 1;
            if (BtnBigLabelButton6.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) iCount += 1;
            if (BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) iCount += 1;
            if (BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) iCount += 1;
            if (BtnBigLabelButton9.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) iCount += 1;
            return iCount;
        }

        /// <summary>
        /// Shared click handler for the 18 label buttons, Save and Default. A big or small button
        /// with the same number opens the same dialog, labelled through the big button.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // The warning dialog is built on every click, even when it is not shown.
                Warning warningDialog = new Warning(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,"Must have left-click button"));

                // The count is taken before any dialog opens, from the labels as they are now.
                int leftKeyCount = GetTheNumberOfLeftKeys();

                // The sender is cast to Button without a check. A non-Button sender throws and the
                // catch logs it.
                if (((Button)sender == BtnBigLabelButton1) || ((Button)sender == BtnSmallLabelButton1))
                {
                    // This guard stops the last button showing MOUSE_NAME[0] from being opened.
                    // For example, if only button 1 shows it, the count is 1 and the warning
                    // appears. If buttons 1 and 4 both show it, the count is 2 and the dialog
                    // opens.
                    if (BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (leftKeyCount <= 1))
                    {
                        warningDialog.ShowDialog();
                        return;
                    }
                    // The flag is set before the dialog opens, so the button is sent to the device
                    // on the next save even if the dialog is closed unchanged.
                    m_bkeyAssignmentChange[0] = true;
                    // The big button is passed in, so the dialog can update the label it edits.
                    // The name matches the ini section for this button.
                    keyAssignment[0].SetButtonName(BtnBigLabelButton1, "Button 1");
                    // ShowDialog blocks until the dialog closes, and the same dialog instance is
                    // reused on each click.
                    keyAssignment[0].ShowDialog();
                }
                else if (((Button)sender == BtnBigLabelButton2) || ((Button)sender == BtnSmallLabelButton2))
                {
                    if (BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (leftKeyCount <= 1))
                    {
                        warningDialog.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[1] = true;
                    keyAssignment[1].SetButtonName(BtnBigLabelButton2, "Button 2");
                    keyAssignment[1].ShowDialog();
                }
                else if (((Button)sender == BtnBigLabelButton3) || ((Button)sender == BtnSmallLabelButton3))
                {
                    if (BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (leftKeyCount <= 1))
                    {
                        warningDialog.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[2] = true;
                    keyAssignment[2].SetButtonName(BtnBigLabelButton3, "Button 3");
                    keyAssignment[2].ShowDialog();
                }

                else if (((Button)sender == BtnBigLabelButton4) || ((Button)sender == BtnSmallLabelButton4))
                {
                    if (BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (leftKeyCount <= 1))
                    {
                        warningDialog.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[3] = true;
                    keyAssignment[3].SetButtonName(BtnBigLabelButton4, "Button 4");
                    keyAssignment[3].ShowDialog();
                }

                else if (((Button)sender == BtnBigLabelButton5) || ((Button)sender == BtnSmallLabelButton5))
                {
                    if (BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (leftKeyCount <= 1))
                    {
                        warningDialog.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[4] = true;
                    keyAssignment[4].SetButtonName(BtnBigLabelButton5, "Button 5");
                    keyAssignment[4].ShowDialog();
                }

                else if (((Button)sender == BtnBigLabelButton6) || ((Button)sender == BtnSmallLabelButton6))
                {
                    if (BtnBigLabelButton6.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (leftKeyCount <= 1))
                    {
                        warningDialog.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[5] = true;
                    keyAssignment[5].SetButtonName(BtnBigLabelButton6, "Button 6");
                    keyAssignment[5].ShowDialog();
                }

                else if (((Button)sender == BtnBigLabelButton7) || ((Button)sender == BtnSmallLabelButton7))
                {
                    if (BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (leftKeyCount <= 1))
                    {
                        warningDialog.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[6] = true;
                    keyAssignment[6].SetButtonName(BtnBigLabelButton7, "Button 7");
                    keyAssignment[6].ShowDialog();
                }

                else if (((Button)sender == BtnBigLabelButton8) || ((Button)sender == BtnSmallLabelButton8))
                {
                    if (BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (leftKeyCount <= 1))
                    {
                        warningDialog.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[7] = true;
                    keyAssignment[7].SetButtonName(BtnBigLabelButton8, "Button 8");
                    keyAssignment[7].ShowDialog();
                }

                else if (((Button)sender == BtnBigLabelButton9) || ((Button)sender == BtnSmallLabelButton9))
                {
                    if (BtnBigLabelButton9.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (leftKeyCount <= 1))
                    {
                        warningDialog.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[8] = true;
                    keyAssignment[8].SetButtonName(BtnBigLabelButton9, "Button 9");
                    keyAssignment[8].ShowDialog();
                }

                else if ((Button)sender == BtnSave)
                {
                    // If SaveChanged throws, the two lines after it are skipped, so Default mode
                    // and the enabled Save button remain.
                    SaveChanged();

                    // After a successful save, only buttons opened again will be sent on the next
                    // save.
                    m_bLoadDefault = false;

                    // Save stays disabled until Default is pressed or the control reloads.
                    BtnSave.IsEnabled = false;
                }
                else if ((Button)sender == BtnDefault)
                {
                    // Must be set before saving. It makes SaveChanged send ChangeKey for every
                    // button.
                    m_bLoadDefault = true;
                    // Only the UI changes here. The device and ini stay as they were until Save is
                    // pressed.
                    LoadDefaultUI();
                    
                    // Enables Save so the default layout can be written.
                    BtnSave.IsEnabled = true;
                }
                else
                {
                    // Reached by a click from any other button wired to this handler. It cancels a
                    // pending Default reset.
                    m_bLoadDefault = false;
                }
            }
            catch (Exception ex)
            {
                // All click errors, including ones rethrown by SaveChanged, end here and are only
                // logged.
                OutputDebugString("[P305][Buttons][Button_Click] Exception: " + ex.Message.ToString());
            }
        }
    }
}
