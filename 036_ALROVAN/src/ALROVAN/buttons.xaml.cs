/*
 * A WPF control for remapping nine device buttons. It reads the current code of each button from
 * the device through Protocol, reads each button's saved settings from IniHelper, and shows the
 * result as labels on a big and a small button plus one hidden KeyAssignment dialog per button.
 * Becoming visible (or LoadMultiLanguages) runs CreateLabelButton, which fetches m_keyCode and
 * then runs a fixed series of Check passes, where a later pass overwrites what an earlier one set
 * for the same button. Clicking a label opens that button's dialog, Default resets only the
 * dialogs and labels, and Save pushes every dialog's choice to the device and the ini, then
 * re-reads the codes. Array index i always pairs with ini section "Button i+1" and with
 * BtnBigLabelButton(i+1) and BtnSmallLabelButton(i+1).
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

using System.Runtime.InteropServices;

namespace ALROVAN
{
    /// <summary>
    /// Interaction logic for buttons.xaml
    /// </summary>
    public partial class Buttons : UserControl
    {
        /// <summary>
        /// Set true only by the Default button and cleared by Save, by becoming visible and by any
        /// click that matches no known button. While true, SaveChanged writes keyboard-type buttons
        /// to the device even if their dialog was never opened.
        /// </summary>
        private bool m_bLoadDefault = false;
        private TextBlock text = new TextBlock();
        /// <summary>
        /// The codes the device reports for its nine physical buttons, taken from GetKeyInfo. Every
        /// Check pass compares against these, so this must be refreshed before labels are rebuilt;
        /// SaveChanged re-reads it at the end.
        /// </summary>
        private KeyCode m_keyCode;
        /// <summary>
        /// Set by the constructor to the newest instance, so getInstance returns the control
        /// created from XAML when one exists.
        /// </summary>
        private static Buttons m_instance;
        
        /// <summary>
        /// One dialog per physical button, created once in the constructor and reused for every
        /// opening; the Check passes preset their combo boxes so that a dialog opens showing the
        /// current mapping.
        /// </summary>
        public KeyAssignment[] keyAssignment = new KeyAssignment[9];
        /// <summary>
        /// Parallel to keyAssignment: an entry becomes true when that button's dialog is opened and
        /// is cleared only after SaveChanged writes a keyboard mapping for it.
        /// </summary>
        private bool[] m_bkeyAssignmentChange = new bool[9];

        /// <summary>
        /// Sends a string to an attached debugger through the Win32 call; every catch block in this
        /// class reports through it and nothing else.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Lazily creates an instance only if none exists yet; because the constructor also assigns
        /// m_instance, a later XAML-created control replaces whatever this returned earlier.
        /// </summary>
        public static Buttons getInstance()
        {
            if (m_instance == null)
                m_instance = new Buttons();
            return m_instance;
        }

        /// <summary>
        /// Any exception during setup is only logged, so a failure in InitializeComponent or
        /// CreateKeyAssignment leaves a partly built control and skips disabling Save.
        /// </summary>
        public Buttons()
        {
            try
            {
                InitializeComponent();
                // Visibility drives reloading: each time the control is shown, labels and dialogs
                // are rebuilt from the device and the ini.
                this.IsVisibleChanged += _IsVisibleChanged;

                m_instance = this;

                // The dialogs must exist before any Check pass or click handler runs, since those
                // index keyAssignment directly.
                CreateKeyAssignment();

                // Save starts disabled; in this class only Default enables it, and a successful
                // save disables it again.
                BtnSave.IsEnabled = false;

            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Buttons] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Refreshes the Default and Save captions for the current language, then rebuilds the
        /// labels only when DeviceInfo reports bQuery, so no device is read when that flag is
        /// false.
        /// </summary>
        public void LoadMultiLanguages()
        {
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");

            if (DeviceInfo.getInstance().bQuery)
                CreateLabelButton();
        }
        
        /// <summary>
        /// Fills all nine slots with topmost, hidden dialogs. A failure while building one stops
        /// the loop, leaving the remaining slots null.
        /// </summary>
        private void CreateKeyAssignment()
        {
            try
            {
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    keyAssignment[i] = new KeyAssignment();
                    keyAssignment[i].Topmost = true;
                    keyAssignment[i].Visibility = Visibility.Hidden;
                }
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Buttons][CreateKeyAssignment] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Fetches the device codes first, since both label passes and every Check pass read
        /// m_keyCode. It then builds the big labels with their mapping names and the small labels
        /// with their numbers, and reloads the macro settings. Save is disabled afterwards because
        /// the shown state now matches the device.
        /// </summary>
        public void CreateLabelButton()
        {
            //get default key code
            m_keyCode = Protocol.getInstance().GetKeyInfo();

            CreateLabelButton_Big();
            CreateLabelButton_Small();
            
            // Runs after the labels are built, so it does not affect the names chosen by the Check
            // passes.
            Protocol.getInstance().LoadMacroSetting();

            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// Numbers the nine big labels 1 to 9 and then sets each label and dialog from the device
        /// codes and the ini. The passes run in this order: mouse, keyboard from the ini, keyboard
        /// from the device code, multimedia, macro, Windows shortcut. For a button matched by more
        /// than one pass, the last match wins. For example, a button whose ini says function 2 ends
        /// up showing its macro name even if its device code also matched a mouse code.
        /// </summary>
        private void CreateLabelButton_Big()
        {
            try
            {
                // FindName on a template only finds named parts after the template has been
                // applied, so every button is templated before any lookup.
                BtnBigLabelButton1.ApplyTemplate();
                BtnBigLabelButton2.ApplyTemplate();
                BtnBigLabelButton3.ApplyTemplate();
                BtnBigLabelButton4.ApplyTemplate();
                BtnBigLabelButton5.ApplyTemplate();
                BtnBigLabelButton6.ApplyTemplate();
                BtnBigLabelButton7.ApplyTemplate();
                BtnBigLabelButton8.ApplyTemplate();
                BtnBigLabelButton9.ApplyTemplate();
                
                // If the template has no element named TbSerialNumber, the cast yields null and
                // setting Text throws; the catch then skips every Check pass below.
                TextBlock ctrlText = BtnBigLabelButton1.Template.FindName("TbSerialNumber", BtnBigLabelButton1) as TextBlock;
                ctrlText.Text = "1";
                 
                TextBlock ctrlText2 = BtnBigLabelButton2.Template.FindName("TbSerialNumber", BtnBigLabelButton2) as TextBlock;
                ctrlText2.Text = "2";

                TextBlock ctrlText3 = BtnBigLabelButton3.Template.FindName("TbSerialNumber", BtnBigLabelButton3) as TextBlock;
                ctrlText3.Text = "3";

                TextBlock ctrlText4 = BtnBigLabelButton4.Template.FindName("TbSerialNumber", BtnBigLabelButton4) as TextBlock;
                ctrlText4.Text = "4";

                TextBlock ctrlText5 = BtnBigLabelButton5.Template.FindName("TbSerialNumber", BtnBigLabelButton5) as TextBlock;
                ctrlText5.Text = "5";

                TextBlock ctrlText6 = BtnBigLabelButton6.Template.FindName("TbSerialNumber", BtnBigLabelButton6) as TextBlock;
                ctrlText6.Text = "6";

                TextBlock ctrlText7 = BtnBigLabelButton7.Template.FindName("TbSerialNumber", BtnBigLabelButton7) as TextBlock;
                ctrlText7.Text = "7";

                TextBlock ctrlText8 = BtnBigLabelButton8.Template.FindName("TbSerialNumber", BtnBigLabelButton8) as TextBlock;
                ctrlText8.Text = "8";

                TextBlock ctrlText9 = BtnBigLabelButton9.Template.FindName("TbSerialNumber", BtnBigLabelButton9) as TextBlock;
                ctrlText9.Text = "9";
                
                // CheckKeyboardOptions_Key has no catch of its own, so an exception in it also
                // ends this try block and skips the multimedia, macro and shortcut passes.
                CheckMouseOptions();
                CheckKeyboardOptions();
                CheckKeyboardOptions_Key();
                CheckMultimediaOptions();
                CheckMacroOptions();
                CheckWindowsShortcutsOptions();
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Buttons][CreateLabelButton_Big] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Only writes the numbers 1 to 9 into the small labels. Their captions and mappings are
        /// never set here, and clicks on them are routed to the same dialog as the big label with
        /// the same number.
        /// </summary>
        private void CreateLabelButton_Small()
        {
            try
            {
                BtnSmallLabelButton1.ApplyTemplate();
                BtnSmallLabelButton2.ApplyTemplate();
                BtnSmallLabelButton3.ApplyTemplate();
                BtnSmallLabelButton4.ApplyTemplate();
                BtnSmallLabelButton5.ApplyTemplate();
                BtnSmallLabelButton6.ApplyTemplate();
                BtnSmallLabelButton7.ApplyTemplate();
                BtnSmallLabelButton8.ApplyTemplate();
                BtnSmallLabelButton9.ApplyTemplate();

                TextBlock ctrlText = BtnSmallLabelButton1.Template.FindName("TbSerialNumber", BtnSmallLabelButton1) as TextBlock;
                ctrlText.Text = "1";

                TextBlock ctrlText2 = BtnSmallLabelButton2.Template.FindName("TbSerialNumber", BtnSmallLabelButton2) as TextBlock;
                ctrlText2.Text = "2";

                TextBlock ctrlText3 = BtnSmallLabelButton3.Template.FindName("TbSerialNumber", BtnSmallLabelButton3) as TextBlock;
                ctrlText3.Text = "3";

                TextBlock ctrlText4 = BtnSmallLabelButton4.Template.FindName("TbSerialNumber", BtnSmallLabelButton4) as TextBlock;
                ctrlText4.Text = "4";

                TextBlock ctrlText5 = BtnSmallLabelButton5.Template.FindName("TbSerialNumber", BtnSmallLabelButton5) as TextBlock;
                ctrlText5.Text = "5";

                TextBlock ctrlText6 = BtnSmallLabelButton6.Template.FindName("TbSerialNumber", BtnSmallLabelButton6) as TextBlock;
                ctrlText6.Text = "6";

                TextBlock ctrlText7 = BtnSmallLabelButton7.Template.FindName("TbSerialNumber", BtnSmallLabelButton7) as TextBlock;
                ctrlText7.Text = "7";

                TextBlock ctrlText8 = BtnSmallLabelButton8.Template.FindName("TbSerialNumber", BtnSmallLabelButton8) as TextBlock;
                ctrlText8.Text = "8";

                TextBlock ctrlText9 = BtnSmallLabelButton9.Template.FindName("TbSerialNumber", BtnSmallLabelButton9) as TextBlock;
                ctrlText9.Text = "9";
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Buttons][CreateLabelButton_Small] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Scans the mouse-function table once and, for each of the nine device codes that equals
        /// the entry at position i, shows that entry's localized name on the matching big label and
        /// selects the mouse function (combo index 0) in that button's dialog. A device code that
        /// matches no entry leaves that button unchanged by this pass.
        /// </summary>
        private void CheckMouseOptions()
        {
            try
            {
                for (int i = 0; i < Define.KeyTable.SOURCE_MOUSE_KEY_CODE.Length; i++)
                {
                    if (m_keyCode.iLeftButton == Define.KeyTable.SOURCE_MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.SOURCE_MOUSE_NAME[i]);

                        keyAssignment[0].CbFunction.SelectedIndex = 0;

                        // Table positions 10 and 11 are shown at mouse-combo indexes 5 and 6. For
                        // example, if iButton4 equals SOURCE_MOUSE_KEY_CODE[10], dialog 6 gets
                        // CbMouseFunction index 5. Every other position i is used as the combo
                        // index unchanged.
                        if (i == 10)
                            keyAssignment[0].CbMouseFunction.SelectedIndex = 5; //mouse only
                        else if (i == 11)
                            keyAssignment[0].CbMouseFunction.SelectedIndex = 6; //mouse only
                        else
                            keyAssignment[0].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iRightButton == Define.KeyTable.SOURCE_MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.SOURCE_MOUSE_NAME[i]);

                        keyAssignment[1].CbFunction.SelectedIndex = 0;

                        if (i == 10)
                            keyAssignment[1].CbMouseFunction.SelectedIndex = 5; //mouse only
                        else if (i == 11)
                            keyAssignment[1].CbMouseFunction.SelectedIndex = 6; //mouse only
                        else
                            keyAssignment[1].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iMiddleButton == Define.KeyTable.SOURCE_MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.SOURCE_MOUSE_NAME[i]);

                        keyAssignment[2].CbFunction.SelectedIndex = 0;
                        
                        if (i == 10)
                            keyAssignment[2].CbMouseFunction.SelectedIndex = 5; //mouse only
                        else if (i == 11)
                            keyAssignment[2].CbMouseFunction.SelectedIndex = 6; //mouse only
                        else
                            keyAssignment[2].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iScrollUp == Define.KeyTable.SOURCE_MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.SOURCE_MOUSE_NAME[i]);

                        keyAssignment[3].CbFunction.SelectedIndex = 0;

                        if (i == 10)
                            keyAssignment[3].CbMouseFunction.SelectedIndex = 5; //mouse only
                        else if (i == 11)
                            keyAssignment[3].CbMouseFunction.SelectedIndex = 6; //mouse only
                        else
                            keyAssignment[3].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iScrollDown == Define.KeyTable.SOURCE_MOUSE_KEY_CODE[i] )
                    {
                        BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.SOURCE_MOUSE_NAME[i]);

                        keyAssignment[4].CbFunction.SelectedIndex = 0;

                        if (i == 10)
                            keyAssignment[4].CbMouseFunction.SelectedIndex = 5; //mouse only
                        else if (i == 11)
                            keyAssignment[4].CbMouseFunction.SelectedIndex = 6; //mouse only
                        else
                            keyAssignment[4].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton4 == Define.KeyTable.SOURCE_MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.SOURCE_MOUSE_NAME[i]);

                        keyAssignment[5].CbFunction.SelectedIndex = 0;

                        if (i == 10)
                            keyAssignment[5].CbMouseFunction.SelectedIndex = 5; //mouse only
                        else if (i == 11)
                            keyAssignment[5].CbMouseFunction.SelectedIndex = 6; //mouse only
                        else
                            keyAssignment[5].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton5 == Define.KeyTable.SOURCE_MOUSE_KEY_CODE[i] )
                    {
                        BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.SOURCE_MOUSE_NAME[i]);
                        
                        keyAssignment[6].CbFunction.SelectedIndex = 0;

                        if (i == 10)
                            keyAssignment[6].CbMouseFunction.SelectedIndex = 5; //mouse only
                        else if (i == 11)
                            keyAssignment[6].CbMouseFunction.SelectedIndex = 6; //mouse only
                        else
                            keyAssignment[6].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton6 == Define.KeyTable.SOURCE_MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.SOURCE_MOUSE_NAME[i]);

                        keyAssignment[7].CbFunction.SelectedIndex = 0;

                        if (i == 10)
                            keyAssignment[7].CbMouseFunction.SelectedIndex = 5; //mouse only
                        else if (i == 11)
                            keyAssignment[7].CbMouseFunction.SelectedIndex = 6; //mouse only
                        else
                            keyAssignment[7].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton7 == Define.KeyTable.SOURCE_MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.SOURCE_MOUSE_NAME[i]);

                        keyAssignment[8].CbFunction.SelectedIndex = 0;

                        if (i == 10)
                            keyAssignment[8].CbMouseFunction.SelectedIndex = 5; //mouse only
                        else if (i == 11)
                            keyAssignment[8].CbMouseFunction.SelectedIndex = 6; //mouse only
                        else
                            keyAssignment[8].CbMouseFunction.SelectedIndex = i;
                    }
                }
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Buttons][CheckMouseOptions] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Applies ini settings for buttons stored with function index 1. The label text and the
        /// dialog's keyboard name come from the ini's Display value passed through the language
        /// lookup. Sections without function index 1 are left to the other passes.
        /// </summary>
        private void CheckKeyboardOptions()
        {
            try
            {
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    // Convert.ToInt32 turns a null string into 0, but throws on text that is not a
                    // number; the throw ends the loop, so later buttons are skipped.
                    int function_index = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1), "Function Index"));

                    if (function_index == 1)
                    {
                        keyAssignment[i].CbFunction.SelectedIndex = function_index;
                        keyAssignment[i].TbKeyboardName.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1), "Display"));
                        keyAssignment[i].reSetCombinedKey();

                        // Only the label whose number equals i + 1 is updated; the chain of ifs
                        // maps the loop index onto the nine named label fields.
                        if (i == 0)
                            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1), "Display"));
                        if (i == 1)
                            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1), "Display"));
                        if (i == 2)
                            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1), "Display"));
                        if (i == 3)
                            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1), "Display"));
                        if (i == 4)
                            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1), "Display"));
                        if (i == 5)
                            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1), "Display"));
                        if (i == 6)
                            BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1), "Display"));
                        if (i == 7)
                            BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1), "Display"));
                        if (i == 8)
                            BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1), "Display"));
                    }
                    
                }
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Buttons][CheckKeyboardOptions] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Walks the whole 16 by 8 key table and, where a device code equals KEY_CODE[i, j],
        /// selects the keyboard function and shows KEY_NAME[i, j] raw, without the language lookup.
        /// Because it runs after CheckKeyboardOptions, it overwrites the ini Display name with the
        /// table name for any button whose device code is found here.
        /// </summary>
        private void CheckKeyboardOptions_Key()
        {
            // The bounds 16 and 8 are written as numbers rather than read from the array, so the
            // table must be at least that large in each dimension. There is no early exit, so if a
            // code appeared twice, the last cell found would decide the name.
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if (m_keyCode.iLeftButton == Define.KeyTable.KEY_CODE[i,j]){
                        keyAssignment[0].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton1.Content = Define.KeyTable.KEY_NAME[i, j];
                        keyAssignment[0].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iRightButton == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[1].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton2.Content = Define.KeyTable.KEY_NAME[i, j];
                        keyAssignment[1].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j]; 
                        
                    }
                    if (m_keyCode.iMiddleButton == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[2].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton3.Content = Define.KeyTable.KEY_NAME[i, j];
                        keyAssignment[2].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iScrollUp == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[3].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton4.Content = Define.KeyTable.KEY_NAME[i, j];
                        keyAssignment[3].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iScrollDown == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[4].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton5.Content = Define.KeyTable.KEY_NAME[i, j];
                        keyAssignment[4].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iButton4 == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[5].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton6.Content = Define.KeyTable.KEY_NAME[i, j];
                        keyAssignment[5].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iButton5 == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[6].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton7.Content = Define.KeyTable.KEY_NAME[i, j];
                        keyAssignment[6].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iButton6 == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[7].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton8.Content = Define.KeyTable.KEY_NAME[i, j];
                        keyAssignment[7].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iButton7 == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[8].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton9.Content = Define.KeyTable.KEY_NAME[i, j];
                        keyAssignment[8].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                }
            }
        }

        /// <summary>
        /// For each button whose ini function index is 2, it selects the macro function and looks
        /// for a .GMAC file whose name without its extension equals the saved Macro Name. The
        /// file's position in the enumeration becomes the macro combo's index, so the combo's items
        /// must list the same files in the same order.
        /// </summary>
        private void CheckMacroOptions()
        {
            try {
                for (int i = 0; i < keyAssignment.Length;i++ )
                {
                    int function_index = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1), "Function Index"));

                    if (function_index == 2)
                    {
                        keyAssignment[i].CbFunction.SelectedIndex = function_index;
                        // The name is compared exactly and case-sensitively by Equals. An empty
                        // saved name matches only a file named just ".GMAC".
                        string macro_name = IniHelper.getInstance().getConfig("Button " + (i + 1), "Macro Name");

                        int index = 0;
                        bool bfound = false;
                        // The folder sits under the user's Documents folder. If it does not exist,
                        // bfound stays false and the button is handled as a missing macro.
                        if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\ELVAVEL Armoury\\Common\\Macro"))
                        {
                            string[] files = Directory.GetFileSystemEntries(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\ELVAVEL Armoury\\Common\\Macro", "*.GMAC");
                            foreach (string sFilename in files)
                            {
                                // index counts only the entries checked before the match. For
                                // example, with files A, B and C and the saved name B, the loop
                                // breaks with index 1.
                                if (System.IO.Path.GetFileNameWithoutExtension(sFilename).Equals(macro_name))
                                {
                                    bfound = true;
                                    break;
                                }
                                index++;
                            }
                        }

                        // A missing macro clears the combo selection, blanks the label and also
                        // erases Macro Name in the ini, so the old name is lost even before the
                        // user saves.
                        if (bfound)
                            keyAssignment[i].CbMacro.SelectedIndex = index;
                        else
                        {
                            keyAssignment[i].CbMacro.SelectedIndex = -1;
                            macro_name = "";
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");
                        }
                        
                        if (i == 0)
                            BtnBigLabelButton1.Content = macro_name;
                        else if (i == 1)
                            BtnBigLabelButton2.Content = macro_name;
                        else if (i == 2)
                            BtnBigLabelButton3.Content = macro_name;
                        else if (i == 3)
                            BtnBigLabelButton4.Content = macro_name;
                        else if (i == 4)
                            BtnBigLabelButton5.Content = macro_name;
                        else if (i == 5)
                            BtnBigLabelButton6.Content = macro_name;
                        else if (i == 6)
                            BtnBigLabelButton7.Content = macro_name;
                        else if (i == 7)
                            BtnBigLabelButton8.Content = macro_name;
                        else if (i == 8)
                            BtnBigLabelButton9.Content = macro_name;
                    }
                }
            }catch(Exception e){
                OutputDebugString("[ELVAVEL PUGIO II][Buttons][CheckMacroOptions] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// For each button whose ini function index is 3, it restores the saved shortcut index into
        /// the dialog. The label then shows the combo's displayed item, passed as a key to the
        /// language lookup.
        /// </summary>
        private void CheckWindowsShortcutsOptions()
        {
            try
            {
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    int function_index = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1), "Function Index"));


                    if (function_index == 3)
                    {
                        keyAssignment[i].CbFunction.SelectedIndex = function_index;
                        // A missing value reads as 0, which selects the first shortcut, while text
                        // that is not a number throws and ends the pass.
                        int windows_shortcut_index = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1), "Windows shortcut Index"));
                        keyAssignment[i].CbWindowsShortcuts.SelectedIndex = windows_shortcut_index;
                        
                        // This reads SelectionBoxItem, which reflects the index just set. If no
                        // item is selected, ToString on it can throw, which the catch below only
                        // logs.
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
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Buttons][CheckWindowsShortcutsOptions] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Scans the multimedia table and, for each device code equal to entry i, shows that
        /// entry's localized name and selects the multimedia function (combo index 4) with item i.
        /// Unlike the mouse pass, the table position is used as the combo index directly, with no
        /// remapping.
        /// </summary>
        private void CheckMultimediaOptions()
        {
            try
            {
                for (int i = 0; i < Define.KeyTable.MULTIMEDIA_KEY_CODE.Length; i++)
                {
                    if (m_keyCode.iLeftButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);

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
                    if (m_keyCode.iButton4 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);

                        keyAssignment[5].CbFunction.SelectedIndex = 4;
                        keyAssignment[5].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton5 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);

                        keyAssignment[6].CbFunction.SelectedIndex = 4;
                        keyAssignment[6].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton6 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);

                        keyAssignment[7].CbFunction.SelectedIndex = 4;
                        keyAssignment[7].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton7 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);

                        keyAssignment[8].CbFunction.SelectedIndex = 4;
                        keyAssignment[8].CbMultimedia.SelectedIndex = i;
                    }
                }
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Buttons][CheckMultimediaOptions] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// For each physical button whose last-read device code differs from its default, it maps
        /// that default code back to itself, then saves the profile once. It decides from
        /// m_keyCode, so that field has to be current, and buttons already at their default are not
        /// sent again.
        /// </summary>
        private void ResetKeyChange()
        {
            try
            {
                if (m_keyCode.iLeftButton != 496)   // mouse left default is 496
                    Protocol.getInstance().ChangeKey(496, 496);
                if (m_keyCode.iRightButton != 497)  // mouse right default is 497
                    Protocol.getInstance().ChangeKey(497, 497);
                if (m_keyCode.iMiddleButton != 498) // mouse middle default is 498
                    Protocol.getInstance().ChangeKey(498, 498);
                if (m_keyCode.iScrollUp != 488)      // mouse scroll up default is 488;
                    Protocol.getInstance().ChangeKey(488, 488);
                if (m_keyCode.iScrollDown != 489)        // mouse scroll down default is 489
                    Protocol.getInstance().ChangeKey(489, 489);
                if (m_keyCode.iButton4 != 484)   // mouse 4 default is 484
                    Protocol.getInstance().ChangeKey(484, 484);
                if (m_keyCode.iButton5 != 485)   // mouse 5 default is 485
                    Protocol.getInstance().ChangeKey(485, 485);
                if (m_keyCode.iButton6 != 481)    // mouse 6 default is 481
                    Protocol.getInstance().ChangeKey(481, 481);
                if (m_keyCode.iButton7 != 482)       // mouse 7 default is 482
                    Protocol.getInstance().ChangeKey(482, 482);

                // A single save after all the ChangeKey calls stores the whole reset.
                Protocol.getInstance().SaveProfile();
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Buttons][ResetKeyChange] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Pushes each dialog's choice to the device and the ini, choosing a branch by CbFunction
        /// index: 0 mouse, 1 keyboard, 2 macro, 3 Windows shortcut, 4 multimedia. Any other index,
        /// including -1, writes nothing for that button. Every branch except keyboard runs on each
        /// save whether or not its dialog was touched. It ends by saving the profile, reloading
        /// macro settings and re-reading m_keyCode. Failures are logged and rethrown, so
        /// Button_Click keeps Save enabled.
        /// </summary>
        private void SaveChanged()
        {
            try
            {
                int mouse_key_code = 0;
                int key_value = 0;

                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    // The source code of physical button i; each ChangeKey below remaps this
                    // source to key_value.
                    mouse_key_code = Define.KeyTable.MOUSE_KEY_CODE[i];

                    if (keyAssignment[i].CbFunction.SelectedIndex == 0)
                    {
                        // The mouse combo's index is looked up in SOURCE_MOUSE_KEY_CODE directly.
                        // An index of -1 throws here, which ends the save for this and every later
                        // button.
                        key_value = Define.KeyTable.SOURCE_MOUSE_KEY_CODE[keyAssignment[i].CbMouseFunction.SelectedIndex];
                        
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Function Index", "0");
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut Index", "-1");

                        Protocol.getInstance().ChangeKey(mouse_key_code, key_value);
                    }
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 1)
                    {
                        mouse_key_code = Define.KeyTable.MOUSE_KEY_CODE[i];

                        // Only a single-key combination is translated: its first captured
                        // virtual-key code is looked up in VIRTUAL_KEY_CODE, and the KEY_CODE from
                        // the same cell becomes key_value. With any other count, or with no
                        // matching cell, key_value stays MOUSE_KEY_CODE[10].
                        if (keyAssignment[i].keyboard_count == 1)
                        {
                            bool bFind = false;
                            key_value = Define.KeyTable.MOUSE_KEY_CODE[10];
                            // bFind stops the outer loop after the inner loop's break, so the
                            // first matching cell in row-major order wins.
                            for (int j = 0; j < 16; j++)
                            {
                                if (bFind)
                                    break;

                                for (int k = 0; k < 8; k++)
                                {
                                    if (Define.KeyTable.VIRTUAL_KEY_CODE[j, k] == keyAssignment[i].sBuffer_code[0])
                                    { 
                                        key_value = Define.KeyTable.KEY_CODE[j, k];
                                        bFind = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        { 
                            key_value = Define.KeyTable.MOUSE_KEY_CODE[10];
                        }

                        // A keyboard mapping is sent only when its dialog was opened since the
                        // last save or Default was pressed; otherwise the device and ini keep
                        // their current values for this button.
                        if (m_bkeyAssignmentChange[i] || m_bLoadDefault)
                        {
                            Protocol.getInstance().ChangeKey(mouse_key_code, key_value);
                            // This saves the profile once per keyboard button that is written, in
                            // addition to the single save after the loop.
                            Protocol.getInstance().SaveProfile();

                            IniHelper.getInstance().setConfig("Button " + (i + 1), "Function Index", "1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "Select Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "display", keyAssignment[i].TbKeyboardName.Text);
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "code", System.Convert.ToString(mouse_key_code));

                            // All three captured codes are stored even when fewer keys were
                            // captured, so sBuffer_code must hold at least three entries.
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "KeyboardKeyCount", keyAssignment[i].keyboard_count.ToString());
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "KeyboardKeyCode_1", keyAssignment[i].sBuffer_code[0].ToString());
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "KeyboardKeyCode_2", keyAssignment[i].sBuffer_code[1].ToString());
                            IniHelper.getInstance().setConfig("Button " + (i + 1), "KeyboardKeyCode_3", keyAssignment[i].sBuffer_code[2].ToString());

                            // Clearing the flag here means reopening the dialog is needed before
                            // this button's keyboard mapping is sent again, unless Default is
                            // pressed.
                            m_bkeyAssignmentChange[i] = false;
                        }
                    }
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 2)
                    {
                        // Macro mode clears the shortcut index and stores the displayed macro
                        // name, which CheckMacroOptions later matches against file names in the
                        // macro folder.
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut Index", "-1");

                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Function index", "2");
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", keyAssignment[i].CbMacro.SelectionBoxItem.ToString());
                        // Macro and Windows shortcut buttons are both sent the same value, 511.
                        // Which action runs is left to the saved ini settings and the macro setup
                        // reloaded after the loop.
                        Protocol.getInstance().ChangeKey(mouse_key_code, 511);
                    }
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 3)
                    {
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");

                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Function index", "3");
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut index", keyAssignment[i].CbWindowsShortcuts.SelectedIndex.ToString());
                        Protocol.getInstance().ChangeKey(mouse_key_code, 511);
                    }
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 4)
                    {
                        // An unselected multimedia combo (-1) throws here and aborts the save, as
                        // in the mouse branch.
                        key_value = Define.KeyTable.MULTIMEDIA_KEY_CODE[keyAssignment[i].CbMultimedia.SelectedIndex];
                        
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Function Index", "4");
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut Index", "-1" );
                        
                        Protocol.getInstance().ChangeKey(mouse_key_code, key_value);
                    }
                }
                // Saving before re-reading means the codes fetched next reflect the new mapping,
                // so later label rebuilds and ResetKeyChange compare against it.
                Protocol.getInstance().SaveProfile();
                Protocol.getInstance().LoadMacroSetting();

                m_keyCode = Protocol.getInstance().GetKeyInfo();//Get pugio II current bottons key.
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Buttons][SaveChanged] Exception: " + e.Message.ToString());
                // Rethrowing lets Button_Click skip disabling Save and skip clearing
                // m_bLoadDefault, so the user can retry.
                throw;
            }
        }
        
        /// <summary>
        /// Resets only the labels and dialogs to mouse functions; the device and ini are untouched
        /// until Save. Each label gets the localized MOUSE_NAME for its own position, while the
        /// mouse-combo index follows the same remapping as CheckMouseOptions: buttons 1 to 7 use
        /// indexes 0 to 6, and buttons 8 and 9 reuse 5 and 6.
        /// </summary>
        private void LoadDefaultUI()
        {
            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]);
            keyAssignment[0].CbFunction.SelectedIndex = 0;
            keyAssignment[0].CbMouseFunction.SelectedIndex = 0;
            keyAssignment[0].TbKeyboardName.Text = "";

            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[1]);
            keyAssignment[1].CbFunction.SelectedIndex = 0;
            keyAssignment[1].CbMouseFunction.SelectedIndex = 1;
            keyAssignment[1].TbKeyboardName.Text = "";

            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[2]);
            keyAssignment[2].CbFunction.SelectedIndex = 0;
            keyAssignment[2].CbMouseFunction.SelectedIndex = 2;
            keyAssignment[2].TbKeyboardName.Text = "";

            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[3]);
            keyAssignment[3].CbFunction.SelectedIndex = 0;
            keyAssignment[3].CbMouseFunction.SelectedIndex = 3;
            keyAssignment[3].TbKeyboardName.Text = "";

            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[4]);
            keyAssignment[4].CbFunction.SelectedIndex = 0;
            keyAssignment[4].CbMouseFunction.SelectedIndex = 4;
            keyAssignment[4].TbKeyboardName.Text = "";

            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[5]);
            keyAssignment[5].CbFunction.SelectedIndex = 0;
            keyAssignment[5].CbMouseFunction.SelectedIndex = 5;
            keyAssignment[5].TbKeyboardName.Text = "";

            BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[6]);
            keyAssignment[6].CbFunction.SelectedIndex = 0;
            keyAssignment[6].CbMouseFunction.SelectedIndex = 6;
            keyAssignment[6].TbKeyboardName.Text = "";

            BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[7]);
            keyAssignment[7].CbFunction.SelectedIndex = 0;
            keyAssignment[7].CbMouseFunction.SelectedIndex = 5;
            keyAssignment[7].TbKeyboardName.Text = "";

            BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[8]);
            keyAssignment[8].CbFunction.SelectedIndex = 0;
            keyAssignment[8].CbMouseFunction.SelectedIndex = 6;
            keyAssignment[8].TbKeyboardName.Text = "";
        }
        
        /// <summary>
        /// Reacts only to becoming visible: it clears the Default state and rebuilds everything
        /// from the device and the ini, so edits made in the dialogs but not saved are replaced
        /// each time the control is shown again.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    m_bLoadDefault = false;
                    CreateLabelButton();
                }
            }
            catch(Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Buttons][Buttons_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Counts how many of the nine big labels currently read the localized name of
        /// MOUSE_NAME[0]. It compares label text, not device codes, so a label set by a later pass
        /// or by a language change affects the result. The result ranges from 0 to 9.
        /// </summary>
        private int GetTheNumberOfLeftKeys()
        {
            int iLeftKey = 0;

            if (BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKey++;
            if (BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKey++;
            if (BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKey++;
            if (BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKey++;
            if (BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKey++;
            if (BtnBigLabelButton6.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKey++;
            if (BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKey++;
            if (BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKey++;
            if (BtnBigLabelButton9.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKey++;

            return iLeftKey;
        }

        /// <summary>
        /// One handler serves every button on the control, telling them apart by reference. A label
        /// click opens that button's dialog, Save writes the changes, and Default resets the UI;
        /// anything else only clears the Default state.
        /// </summary>
        private void Button_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The warning is built on every click, even when it is not shown.
                Warning warning;
                warning = new Warning(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Must have left-click button"), MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Warning"));
 
                // Counted before any dialog opens, so the check below uses the labels as they were
                // before this click.
                int iLeftKey = GetTheNumberOfLeftKeys();

                if (sender as Button == BtnBigLabelButton1 || sender as Button == BtnSmallLabelButton1)
                {
                    // The last button labeled with the left-button name cannot be reassigned. For
                    // example, if only button 1 shows it, iLeftKey is 1 and clicking button 1
                    // shows the warning; if button 3 shows it too, iLeftKey is 2 and the dialog
                    // opens.
                    if (BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))
                        && iLeftKey <= 1)
                    {
                        warning.ShowDialog();
                        return;
                    }
                    else
                    { 
                        // The change flag is set before the dialog opens, so the button counts as
                        // changed even if the dialog is closed without edits.
                        m_bkeyAssignmentChange[0] = true;
                        // Passes the big label to the dialog even when the small label was
                        // clicked, so only the big label can take the new name.
                        keyAssignment[0].SetButtonName(BtnBigLabelButton1, "Button 1");
                        keyAssignment[0].ShowDialog();
                    }
                }
                else if (sender as Button == BtnBigLabelButton2 || sender as Button == BtnSmallLabelButton2)
                {
                    if (BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))
                        && iLeftKey <= 1)
                    {
                        warning.ShowDialog();
                        return;
                    }
                    else 
                    { 
                        m_bkeyAssignmentChange[1] = true;
                        keyAssignment[1].SetButtonName(BtnBigLabelButton2, "Button 2");
                        keyAssignment[1].ShowDialog();
                    }
                }
                else if (sender as Button == BtnBigLabelButton3 || sender as Button == BtnSmallLabelButton3)
                {
                    if (BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))
                        && iLeftKey <= 1)
                    {
                        warning.ShowDialog();
                        return;
                    }
                    else 
                    {
                        m_bkeyAssignmentChange[2] = true;
                        keyAssignment[2].SetButtonName(BtnBigLabelButton3, "Button 3");
                        keyAssignment[2].ShowDialog();
                    }
                }
                else if (sender as Button == BtnBigLabelButton4 || sender as Button == BtnSmallLabelButton4)
                {
                    if (BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))
                        && iLeftKey <= 1)
                    {
                        warning.ShowDialog();
                        return;
                    }
                    else 
                    {
                        m_bkeyAssignmentChange[3] = true;
                        keyAssignment[3].SetButtonName(BtnBigLabelButton4, "Button 4");
                        keyAssignment[3].ShowDialog();
                    }
                }
                else if (sender as Button == BtnBigLabelButton5 || sender as Button == BtnSmallLabelButton5)
                {
                    if (BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))
                        && iLeftKey <= 1)
                    {
                        warning.ShowDialog();
                        return;
                    }
                    else 
                    {
                        m_bkeyAssignmentChange[4] = true;
                        keyAssignment[4].SetButtonName(BtnBigLabelButton5, "Button 5");
                        keyAssignment[4].ShowDialog();
                    }
                }
                else if (sender as Button == BtnBigLabelButton6 || sender as Button == BtnSmallLabelButton6)
                {
                    if (BtnBigLabelButton6.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))
                        && iLeftKey <= 1)
                    {
                        warning.ShowDialog();
                        return;
                    }
                    else 
                    {
                        m_bkeyAssignmentChange[5] = true;
                        keyAssignment[5].SetButtonName(BtnBigLabelButton6, "Button 6");
                        keyAssignment[5].ShowDialog();
                    }
                }
                else if (sender as Button == BtnBigLabelButton7 || sender as Button == BtnSmallLabelButton7)
                {
                    if (BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))
                        && iLeftKey <= 1)
                    {
                        warning.ShowDialog();
                        return;
                    }
                    else 
                    {
                        m_bkeyAssignmentChange[6] = true;
                        keyAssignment[6].SetButtonName(BtnBigLabelButton7, "Button 7");
                        keyAssignment[6].ShowDialog();
                    }
                }
                else if (sender as Button == BtnBigLabelButton8 || sender as Button == BtnSmallLabelButton8)
                {
                    if (BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))
                        && iLeftKey <= 1)
                    {
                        warning.ShowDialog();
                        return;
                    }
                    else 
                    {
                        m_bkeyAssignmentChange[7] = true;
                        keyAssignment[7].SetButtonName(BtnBigLabelButton8, "Button 8");
                        keyAssignment[7].ShowDialog();
                    }
                }
                else if (sender as Button == BtnBigLabelButton9 || sender as Button == BtnSmallLabelButton9)
                {
                    if (BtnBigLabelButton9.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) 
                        && iLeftKey <= 1)
                    {
                        warning.ShowDialog();
                        return;
                    }
                    else 
                    {
                        m_bkeyAssignmentChange[8] = true;
                        keyAssignment[8].SetButtonName(BtnBigLabelButton9, "Button 9");
                        keyAssignment[8].ShowDialog();
                    }
                }
                else if (sender as Button == BtnSave)
                {
                    // If SaveChanged throws, the two lines after it are skipped, so Save stays
                    // enabled and the Default state is kept for a retry.
                    SaveChanged();
                    m_bLoadDefault = false;
                    BtnSave.IsEnabled = false;
                }
                else if (sender as Button == BtnDefault)
                {
                    // While this flag is set, SaveChanged also writes buttons that the user
                    // switches back to keyboard mode, even if their dialogs were not reopened.
                    m_bLoadDefault = true;
                    LoadDefaultUI();
                    BtnSave.IsEnabled = true;
                }
                else
                {
                    // Reached for any sender that is none of the buttons above, which cancels a
                    // pending Default without touching the labels.
                    m_bLoadDefault = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from SaveChanged end up here and are only logged, so a failed save
                // shows no message to the user.
                OutputDebugString("[ELVAVEL PUGIO II][Buttons][Button_Click] Exception: " + ex.Message.ToString());
            }
        }
    }
}
