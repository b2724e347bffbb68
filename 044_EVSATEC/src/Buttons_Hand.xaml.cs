/*
 * Drives a settings page that shows what each of eight mouse buttons is mapped to and lets the
 * user remap it to a mouse action, a keyboard key, a macro, a Windows shortcut or a multimedia
 * key. Building the page reads the device's current key codes through Protocol and the per-button
 * INI sections through IniHelper, fills eight KeyAssignment dialogs and labels eight big buttons
 * with localized names; eight small buttons only get numbers and open the same dialogs. Index i
 * ties together keyAssignment[i], BtnBigLabelButton(i+1), INI section "Button i+1" and
 * MOUSE_KEY_CODE[i]. Saving first puts every button's code back on the device, then pushes each
 * dialog's choice with ChangeKey and SaveProfile and records it in the INI file. Showing the page
 * or changing language rebuilds it from device and INI, dropping unsaved edits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Runtime.InteropServices;
using System.IO;

namespace EVSATEC
{ 
    public partial class Buttons : UserControl
    {
        /// <summary> Output debug message to Visual Studio output window. </summary>
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);

        //keep the amount of top buttons as 8
        private const int NUMBER_OF_TOP_BUTTONS = 8;

        /// <summary>
        /// Last key codes read from the device, one field per physical button; null until
        /// GetKeyInfo first returns a value. The Check*Options methods and ResetKeyChange read it,
        /// and SaveChanged refreshes it after writing.
        /// </summary>
        private KeyCode m_keyCode;
        /// <summary>
        /// Shared instance handed out by getInstance; the constructor overwrites it once
        /// InitializeComponent has succeeded, so it points at the latest such Buttons.
        /// </summary>
        private static Buttons m_instance;
        /// <summary>
        /// Set true when Default is clicked and false when the page becomes visible or an
        /// unrecognised sender reaches Button_Click.
        /// </summary>
        private Boolean m_bLoadDefault = false;

        /// <summary>
        /// Builds a new control only when no instance has been registered yet; otherwise returns
        /// whichever Buttons last ran its constructor far enough to register itself.
        /// </summary>
        public static Buttons getInstance()
        {
            // If there is no instance available, create a new one
            if (m_instance == null) 
                 m_instance = new Buttons(); 

            return m_instance;
        }

        /// <summary> Save key setting from KeyAssignment. </summary>
        public KeyAssignment[] keyAssignment = new KeyAssignment[Buttons.NUMBER_OF_TOP_BUTTONS];

        /// <summary>
        /// Builds the UI, hooks visibility so the page reloads each time it is shown, registers
        /// itself as the shared instance and creates the eight dialogs. Any exception is logged and
        /// every step after the failing one is skipped, so a failed InitializeComponent leaves all
        /// keyAssignment entries null.
        /// </summary>
        public Buttons()
        {
            try
            {
                InitializeComponent(); 

                // Showing the control calls CreateLabelButton through _IsVisibleChanged, so every
                // display reflects the device and INI file rather than earlier edits.
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                //setup a global instance.
                m_instance = this;

                // Must run before any CreateLabelButton call, because every label routine writes
                // into keyAssignment[i] and a null entry would throw.
                CreateKeyAssignment();
                // Disabled until something changes; CreateLabelButton disables it again on each
                // rebuild.
                BtnSave.IsEnabled = false;

            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary> Reset MultiLanguages if language changed. </summary>
        public void LoadMultiLanguages()
        {
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");

            // The big-button labels are localized when they are built, so they are rebuilt here;
            // this also re-reads the device and disables Save, so unsaved edits are lost on a
            // language change.
            CreateLabelButton();
        }

        /// <summary>
        /// Fills keyAssignment with one KeyAssignment per top button; entry i serves both big and
        /// small button i+1.
        /// </summary>
        private void CreateKeyAssignment()
        {
            try
            {
                for (int i = 0; i < Buttons.NUMBER_OF_TOP_BUTTONS; i++)
                {
                    keyAssignment[i] = new KeyAssignment();
                }
            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons][CreateKeyAssignment] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary> Add label buttons for button functions. </summary>
        public void CreateLabelButton()
        {
            // Keeps the previous m_keyCode when GetKeyInfo returns null. On the very first call a
            // null result leaves m_keyCode null; the mouse and multimedia checks then throw inside
            // their own try and log, and SetDefaultValue fills whatever the INI-driven checks left
            // unlabelled.
            KeyCode keyCodeInfo = null;
            keyCodeInfo = Protocol.getInstance().GetKeyInfo();
            if (keyCodeInfo != null) m_keyCode = keyCodeInfo;

            // Big buttons first: they carry the labels and set each dialog's selections, while the
            // small buttons only get their numbers.
            CreateLabelButton_Big();
            CreateLabelButton_Small();

            //reset the Macro Setting
            Protocol.getInstance().LoadMacroSetting();
            // The page now mirrors saved state, so there is nothing to save until a dialog or
            // Default changes something.
            BtnSave.IsEnabled = false;
        }

        /// <summary> Create button for mouse hand. </summary>
        private void CreateLabelButton_Big()
        {
            try
            {
                // ApplyTemplate builds each button's template tree so that Template.FindName below
                // can reach TbSerialNumber inside it.
                BtnBigLabelButton1.ApplyTemplate();
                BtnBigLabelButton2.ApplyTemplate();
                BtnBigLabelButton3.ApplyTemplate();
                BtnBigLabelButton4.ApplyTemplate();
                BtnBigLabelButton5.ApplyTemplate();
                BtnBigLabelButton6.ApplyTemplate();
                BtnBigLabelButton7.ApplyTemplate();
                BtnBigLabelButton8.ApplyTemplate();

                // Each lookup is cast with as, so a template lacking TbSerialNumber gives null and
                // the Text assignment throws, ending this method in the catch before any label is
                // filled.
                TextBlock tbSerialNumber1 = BtnBigLabelButton1.Template.FindName("TbSerialNumber", BtnBigLabelButton1) as TextBlock;
                tbSerialNumber1.Text = "1";
                TextBlock tbSerialNumber2 = BtnBigLabelButton2.Template.FindName("TbSerialNumber", BtnBigLabelButton2) as TextBlock;
                tbSerialNumber2.Text = "2";
                TextBlock tbSerialNumber3 = BtnBigLabelButton3.Template.FindName("TbSerialNumber", BtnBigLabelButton3) as TextBlock;
                tbSerialNumber3.Text = "3";
                TextBlock tbSerialNumber4 = BtnBigLabelButton4.Template.FindName("TbSerialNumber", BtnBigLabelButton4) as TextBlock;
                tbSerialNumber4.Text = "4";
                TextBlock tbSerialNumber5 = BtnBigLabelButton5.Template.FindName("TbSerialNumber", BtnBigLabelButton5) as TextBlock;
                tbSerialNumber5.Text = "5";
                TextBlock tbSerialNumber6 = BtnBigLabelButton6.Template.FindName("TbSerialNumber", BtnBigLabelButton6) as TextBlock;
                tbSerialNumber6.Text = "6";
                TextBlock tbSerialNumber7 = BtnBigLabelButton7.Template.FindName("TbSerialNumber", BtnBigLabelButton7) as TextBlock;
                tbSerialNumber7.Text = "7";
                TextBlock tbSerialNumber8 = BtnBigLabelButton8.Template.FindName("TbSerialNumber", BtnBigLabelButton8) as TextBlock;
                tbSerialNumber8.Text = "8";

                //read config file to show 8 top buttons

                //mouse
                CheckMouseOptions();

                //keyboard
                CheckKeyboardOptions();

                //Multimedia
                CheckMultimediaOptions();

                //macro
                CheckMacroOptions();

                //windows shortcut
                CheckWindowsShortcutsOptions();  

                // The five checks above run in the order mouse, keyboard, multimedia, macro,
                // shortcut; when more than one claims a button, the later one's label and
                // selections win. This call then fills only buttons that still have no Content.
                SetDefaultValue();

            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons][CreateLabelButton_Big] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Matches each button's current device code against MOUSE_KEY_CODE; on a hit the label
        /// becomes the localized MOUSE_NAME at the same position and the dialog selects function 0
        /// with that position in CbMouseFunction. SaveChanged maps CbMouseFunction back through the
        /// same table, so the two lists must keep the same order. A code found in no entry leaves
        /// the button untouched. Example: iRightButton equal to MOUSE_KEY_CODE[3] labels button 2
        /// with MOUSE_NAME[3] and selects index 3.
        /// </summary>
        private void CheckMouseOptions()
        {
            try
            {
                // The loop runs over table entries, not buttons, so each button is tested against
                // every entry and, if a code appears twice in the table, the later position wins.
                for (int iCnt = 0; iCnt < Define.KeyTable.MOUSE_KEY_CODE.Length; iCnt++)
                {

                    // Fields and buttons pair up in fixed order: left, right, middle, scroll up,
                    // scroll down, DPI1, button 4 and button 5 go to big buttons 1 to 8 and
                    // keyAssignment[0] to [7].
                    if (m_keyCode.iLeftButton == Define.KeyTable.MOUSE_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[iCnt]);
                        keyAssignment[0].CbFunction.SelectedIndex = 0;
                        keyAssignment[0].CbMouseFunction.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iRightButton == Define.KeyTable.MOUSE_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[iCnt]);
                        keyAssignment[1].CbFunction.SelectedIndex = 0;
                        keyAssignment[1].CbMouseFunction.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iMiddleButton == Define.KeyTable.MOUSE_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[iCnt]);
                        keyAssignment[2].CbFunction.SelectedIndex = 0;
                        keyAssignment[2].CbMouseFunction.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iScrollUp == Define.KeyTable.MOUSE_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[iCnt]);
                        keyAssignment[3].CbFunction.SelectedIndex = 0;
                        keyAssignment[3].CbMouseFunction.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iScrollDown == Define.KeyTable.MOUSE_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[iCnt]);
                        keyAssignment[4].CbFunction.SelectedIndex = 0;
                        keyAssignment[4].CbMouseFunction.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iDPI1 == Define.KeyTable.MOUSE_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[iCnt]);
                        keyAssignment[5].CbFunction.SelectedIndex = 0;
                        keyAssignment[5].CbMouseFunction.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iButton4 == Define.KeyTable.MOUSE_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[iCnt]);
                        keyAssignment[6].CbFunction.SelectedIndex = 0;
                        keyAssignment[6].CbMouseFunction.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iButton5 == Define.KeyTable.MOUSE_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[iCnt]);
                        keyAssignment[7].CbFunction.SelectedIndex = 0;
                        keyAssignment[7].CbMouseFunction.SelectedIndex = iCnt;
                    }
                }
            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons][CheckMouseOptions] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Unlike the mouse and multimedia checks, keyboard assignments come only from the INI
        /// file: a section whose Function Index is 1 gets function 1, its Display text as the key
        /// name, and that text as the button label. A Function Index that is not an integer throws,
        /// ending the loop and leaving later buttons to the following checks and SetDefaultValue.
        /// </summary>
        private void CheckKeyboardOptions()
        {
            try
            {
                for (int iCnt = 0; iCnt < Buttons.NUMBER_OF_TOP_BUTTONS; iCnt++)
                {
                   
                    // Section names are 1-based: iCnt 0 reads "Button 1".
                    int iFuncIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Function Index"));
                   
                    if (iFuncIndex == 1)
                    {
                        // Index 1 is the keyboard entry, the same number SaveChanged writes as
                        // Function Index for keyboard assignments.
                        keyAssignment[iCnt].CbFunction.SelectedIndex = iFuncIndex;
                        keyAssignment[iCnt].TbKeyboardName.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Display"));
                        keyAssignment[iCnt].reSetCombinedKey();

                        // Same localized Display value as TbKeyboardName, read again for the label
                        // of the matching big button.
                        if (iCnt == 0) BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Display"));
                        if (iCnt == 1) BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Display"));
                        if (iCnt == 2) BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Display"));
                        if (iCnt == 3) BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Display"));
                        if (iCnt == 4) BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Display"));
                        if (iCnt == 5) BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Display"));
                        if (iCnt == 6) BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Display"));
                        if (iCnt == 7) BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Display"));
                    }
                }
            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons][CheckKeyboardOptions] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// For sections with Function Index 2, looks the stored Macro Name up among the *.GMAC
        /// entries of the macro folder and selects the matching position in CbMacro; that index is
        /// right only if CbMacro lists the same entries in the same order. A name not found, or a
        /// missing folder, clears the selection, the label and the INI Macro Name.
        /// </summary>
        private void CheckMacroOptions()
        {
            try
            {
                for (int iCnt = 0; iCnt < Buttons.NUMBER_OF_TOP_BUTTONS; iCnt++)
                {
                  
                    // Function Index is parsed again in each INI-driven check, so the three checks
                    // read every section independently.
                    int iFuncIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Function Index"));
                    
                    if (iFuncIndex == 2)
                    {
                        keyAssignment[iCnt].CbFunction.SelectedIndex = iFuncIndex;
                        string sSearchStr = IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Macro Name");

                       
                        // iNumOfMacro counts entries skipped before the match and becomes the
                        // index. Example: entries A, B, C with name "C" count A and B, then break
                        // at C with iNumOfMacro 2.
                        int iNumOfMacro = 0;
                        bool bIsFound = false;
                        // A missing folder skips the search and falls into the not-found path
                        // below.
                        if (System.IO.Directory.Exists(ElteVex.Define.MACRO_DIR) == true)
                        {
                            foreach (string item in System.IO.Directory.GetFileSystemEntries(ElteVex.Define.MACRO_DIR, "*.GMAC"))
                            {
                                // Compares the base name without extension by ordinal string
                                // equality, so case must match exactly.
                                if (System.IO.Path.GetFileNameWithoutExtension(item).Equals(sSearchStr))
                                {
                                    bIsFound = true;
                                    break;
                                }
                                iNumOfMacro++;
                            }
                        }

                        if (bIsFound)
                            keyAssignment[iCnt].CbMacro.SelectedIndex = iNumOfMacro;
                        else
                        {
                            keyAssignment[iCnt].CbMacro.SelectedIndex = -1;
                            sSearchStr = "";
                            // Writes back an empty Macro Name so the stale reference is dropped
                            // from the file, not only from the screen.
                            IniHelper.getInstance().setConfig("Button " + (iCnt + 1).ToString(), "Macro Name", "");
                        }

                        // The label shows the raw macro name, not a localized string; after a
                        // failed lookup it is the empty string, which is non-null and so is not
                        // replaced by SetDefaultValue.
                        if (iCnt == 0) BtnBigLabelButton1.Content = sSearchStr;
                        else if (iCnt == 1) BtnBigLabelButton2.Content = sSearchStr;
                        else if (iCnt == 2) BtnBigLabelButton3.Content = sSearchStr;
                        else if (iCnt == 3) BtnBigLabelButton4.Content = sSearchStr;
                        else if (iCnt == 4) BtnBigLabelButton5.Content = sSearchStr;
                        else if (iCnt == 5) BtnBigLabelButton6.Content = sSearchStr;
                        else if (iCnt == 6) BtnBigLabelButton7.Content = sSearchStr;
                        else if (iCnt == 7) BtnBigLabelButton8.Content = sSearchStr;
                    }
                }
            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons][CheckMacroOptions] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// For sections with Function Index 3, selects the stored Windows shortcut Index in
        /// CbWindowsShortcuts and labels the button with the localized text of the selected item. A
        /// non-integer index throws and ends the loop for the remaining buttons.
        /// </summary>
        private void CheckWindowsShortcutsOptions()
        {
            try
            {
                for (int iCnt = 0; iCnt < Buttons.NUMBER_OF_TOP_BUTTONS; iCnt++)
                {
                   
                    int iFuncIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Function Index"));

                    if (iFuncIndex == 3)
                    {
                        keyAssignment[iCnt].CbFunction.SelectedIndex = iFuncIndex;
                        int iWindowsShortCutIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (iCnt + 1).ToString(), "Windows shortcut Index"));
                        keyAssignment[iCnt].CbWindowsShortcuts.SelectedIndex = iWindowsShortCutIndex;

                        // SelectionBoxItem is read right after SelectedIndex is set, so the label
                        // follows the item at the stored index; its ToString text is the key
                        // passed to getLanguageString.
                        if (iCnt == 0) BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iCnt].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (iCnt == 1) BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iCnt].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (iCnt == 2) BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iCnt].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (iCnt == 3) BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iCnt].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (iCnt == 4) BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iCnt].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (iCnt == 5) BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iCnt].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (iCnt == 6) BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iCnt].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (iCnt == 7) BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iCnt].CbWindowsShortcuts.SelectionBoxItem.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons][CheckWindowsShortcutsOptions] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same scan as CheckMouseOptions but against MULTIMEDIA_KEY_CODE, selecting function 4 and
        /// the matching CbMultimedia position, which SaveChanged maps back through the same table.
        /// It runs after the keyboard check, so a device code found here overrides a keyboard label
        /// from the INI file for the same button.
        /// </summary>
        private void CheckMultimediaOptions()
        {
            try
            {
                for (int iCnt = 0; iCnt < Define.KeyTable.MULTIMEDIA_KEY_CODE.Length; iCnt++)
                {
                    if (m_keyCode.iLeftButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[iCnt]);
                        keyAssignment[0].CbFunction.SelectedIndex = 4;
                        keyAssignment[0].CbMultimedia.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iRightButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[iCnt]);
                        keyAssignment[1].CbFunction.SelectedIndex = 4;
                        keyAssignment[1].CbMultimedia.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iMiddleButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[iCnt]);
                        keyAssignment[2].CbFunction.SelectedIndex = 4;
                        keyAssignment[2].CbMultimedia.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iScrollUp == Define.KeyTable.MULTIMEDIA_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[iCnt]);
                        keyAssignment[3].CbFunction.SelectedIndex = 4;
                        keyAssignment[3].CbMultimedia.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iScrollDown == Define.KeyTable.MULTIMEDIA_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[iCnt]);
                        keyAssignment[4].CbFunction.SelectedIndex = 4;
                        keyAssignment[4].CbMultimedia.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iDPI1 == Define.KeyTable.MULTIMEDIA_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[iCnt]);
                        keyAssignment[5].CbFunction.SelectedIndex = 4;
                        keyAssignment[5].CbMultimedia.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iButton4 == Define.KeyTable.MULTIMEDIA_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[iCnt]);
                        keyAssignment[6].CbFunction.SelectedIndex = 4;
                        keyAssignment[6].CbMultimedia.SelectedIndex = iCnt;
                    }
                    if (m_keyCode.iButton5 == Define.KeyTable.MULTIMEDIA_KEY_CODE[iCnt])
                    {
                        BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[iCnt]);
                        keyAssignment[7].CbFunction.SelectedIndex = 4;
                        keyAssignment[7].CbMultimedia.SelectedIndex = iCnt;
                    }
                }
            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons][CheckMultimediaOptions] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Gives each big button whose Content is still null the identity mouse mapping: button N
        /// shows MOUSE_NAME[N-1] and its dialog selects function 0 with CbMouseFunction N-1, the
        /// same values LoadDefaultUI uses. Content left from an earlier build, including an empty
        /// macro label, counts as present and is not replaced. It has no try of its own; exceptions
        /// reach the catch in CreateLabelButton_Big.
        /// </summary>
        private void SetDefaultValue()
        {
            if (BtnBigLabelButton1.Content == null)
            {
                BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]);
                keyAssignment[0].CbFunction.SelectedIndex = 0;
                keyAssignment[0].CbMouseFunction.SelectedIndex = 0;
            }
            if (BtnBigLabelButton2.Content == null)
            {
                BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[1]);
                keyAssignment[1].CbFunction.SelectedIndex = 0;
                keyAssignment[1].CbMouseFunction.SelectedIndex = 1;
            }
            if (BtnBigLabelButton3.Content == null)
            {
                BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[2]);
                keyAssignment[2].CbFunction.SelectedIndex = 0;
                keyAssignment[2].CbMouseFunction.SelectedIndex = 2;
            }
            if (BtnBigLabelButton4.Content == null)
            {
                BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[3]);
                keyAssignment[3].CbFunction.SelectedIndex = 0;
                keyAssignment[3].CbMouseFunction.SelectedIndex = 3;
            }
            if (BtnBigLabelButton5.Content == null)
            {
                BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[4]);
                keyAssignment[4].CbFunction.SelectedIndex = 0;
                keyAssignment[4].CbMouseFunction.SelectedIndex = 4;
            }
            if (BtnBigLabelButton6.Content == null)
            {
                BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[5]);
                keyAssignment[5].CbFunction.SelectedIndex = 0;
                keyAssignment[5].CbMouseFunction.SelectedIndex = 5;
            }
            if (BtnBigLabelButton7.Content == null)
            {
                BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[6]);
                keyAssignment[6].CbFunction.SelectedIndex = 0;
                keyAssignment[6].CbMouseFunction.SelectedIndex = 6;
            }
            if (BtnBigLabelButton8.Content == null)
            {
                BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[7]);
                keyAssignment[7].CbFunction.SelectedIndex = 0;
                keyAssignment[7].CbMouseFunction.SelectedIndex = 7;
            }
        }

        /// <summary> Create button for mouse dpi. </summary>
        private void CreateLabelButton_Small()
        {
            // Only numbers the eight small buttons 1 to 8; they get no content and act as second
            // click targets for the same dialogs in Button_Click.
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

                TextBlock tbSerialNumber1 = BtnSmallLabelButton1.Template.FindName("TbSerialNumber", BtnSmallLabelButton1) as TextBlock;
                tbSerialNumber1.Text = "1";
                TextBlock tbSerialNumber2 = BtnSmallLabelButton2.Template.FindName("TbSerialNumber", BtnSmallLabelButton2) as TextBlock;
                tbSerialNumber2.Text = "2";
                TextBlock tbSerialNumber3 = BtnSmallLabelButton3.Template.FindName("TbSerialNumber", BtnSmallLabelButton3) as TextBlock;
                tbSerialNumber3.Text = "3";
                TextBlock tbSerialNumber4 = BtnSmallLabelButton4.Template.FindName("TbSerialNumber", BtnSmallLabelButton4) as TextBlock;
                tbSerialNumber4.Text = "4";
                TextBlock tbSerialNumber5 = BtnSmallLabelButton5.Template.FindName("TbSerialNumber", BtnSmallLabelButton5) as TextBlock;
                tbSerialNumber5.Text = "5";
                TextBlock tbSerialNumber6 = BtnSmallLabelButton6.Template.FindName("TbSerialNumber", BtnSmallLabelButton6) as TextBlock;
                tbSerialNumber6.Text = "6";
                TextBlock tbSerialNumber7 = BtnSmallLabelButton7.Template.FindName("TbSerialNumber", BtnSmallLabelButton7) as TextBlock;
                tbSerialNumber7.Text = "7";
                TextBlock tbSerialNumber8 = BtnSmallLabelButton8.Template.FindName("TbSerialNumber", BtnSmallLabelButton8) as TextBlock;
                tbSerialNumber8.Text = "8";
            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons][CreateLabelButton_Small] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary> Reset key to orginal if save or load default </summary>
        private void ResetKeyChange()
        {
            // Before new assignments are written, each m_keyCode field that differs from its
            // button's fixed code gets ChangeKey with that code as both old and new value, then
            // one SaveProfile follows. It compares against m_keyCode as last read, not a fresh
            // query, so that field must be current; SaveChanged refreshes it at its end.
            try
            {
                if (m_keyCode.iLeftButton != 496) Protocol.getInstance().ChangeKey(496, 496);
                if (m_keyCode.iRightButton != 497) Protocol.getInstance().ChangeKey(497, 497);
                if (m_keyCode.iMiddleButton != 498) Protocol.getInstance().ChangeKey(498, 498);
                if (m_keyCode.iScrollUp != 488) Protocol.getInstance().ChangeKey(488, 488);
                if (m_keyCode.iScrollDown != 489) Protocol.getInstance().ChangeKey(489, 489);
                if (m_keyCode.iDPI1 != 486) Protocol.getInstance().ChangeKey(486, 486);
                if (m_keyCode.iButton4 != 484) Protocol.getInstance().ChangeKey(484, 484);
                if (m_keyCode.iButton5 != 485) Protocol.getInstance().ChangeKey(485, 485);
                // Saved once after all eight checks, even when no ChangeKey was sent.
                Protocol.getInstance().SaveProfile();
            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons][ResetKeyChange] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary> Save changed button settings to Keyboard and ini file. </summary>
        private void SaveChanged()
        {
            // Writes every dialog's choice to device and INI file. ResetKeyChange runs first so
            // each ChangeKey below starts from the button's own code; then for button i the source
            // code is MOUSE_KEY_CODE[i] and the target depends on CbFunction: 0 mouse, 1 keyboard,
            // 2 macro, 3 Windows shortcut, 4 multimedia. SaveProfile follows each ChangeKey, so
            // buttons before a failure stay written. Errors are logged and rethrown.
            try
            {
                int iOldIndex = 0;
                int iNewIndex = 0;

                ResetKeyChange();

                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    // The device identifies button i by MOUSE_KEY_CODE[i], so the first eight
                    // table entries must line up with buttons 1 to 8.
                    iOldIndex = Define.KeyTable.MOUSE_KEY_CODE[i];

                    //function = Mouse
                    if (keyAssignment[i].CbFunction.SelectedIndex == 0)
                    {
                        // Maps the dialog's position back through the table CheckMouseOptions
                        // used; a SelectedIndex of -1 throws here and, through the rethrow, stops
                        // the whole save.
                        iNewIndex = Define.KeyTable.MOUSE_KEY_CODE[keyAssignment[i].CbMouseFunction.SelectedIndex];
                        
                        // Function Index 0 keeps the INI-driven checks from claiming this button
                        // on the next load; the macro name and shortcut index are blanked as well.
                        IniHelper.getInstance().setConfig("Button " + (i+1).ToString(), "Function Index", "0");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");

                        Protocol.getInstance().ChangeKey(iOldIndex, iNewIndex);
                        Protocol.getInstance().SaveProfile();
                    }
                    //Function = Keyboard
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 1)
                    {
                        iOldIndex = Define.KeyTable.MOUSE_KEY_CODE[i];

                        // A single recorded key is translated to a device code; zero or several
                        // keys fall back to MOUSE_KEY_CODE[9]. The translation finds
                        // sBuffer_code[0] in the 16 by 8 VIRTUAL_KEY_CODE grid and takes KEY_CODE
                        // at the same row and column; example: a match at [2,5] gives
                        // KEY_CODE[2,5]. With no match the fallback stays.
                        if (keyAssignment[i].keyboard_count == 1)
                        {
                            Boolean findit = false;
                            iNewIndex = Define.KeyTable.MOUSE_KEY_CODE[9];

                            for (int iCnt1 = 0; iCnt1 < 16; iCnt1++)
                            {
                                // findit carries the inner break out of the outer loop, so the
                                // first match in row order wins.
                                if (findit == true)
                                    break;

                                for (int iCnt2 = 0; iCnt2 < 8; iCnt2++)
                                {
                                    if (Define.KeyTable.VIRTUAL_KEY_CODE[iCnt1, iCnt2] == keyAssignment[i].sBuffer_code[0])
                                    {
                                        iNewIndex = Define.KeyTable.KEY_CODE[iCnt1, iCnt2];
                                        findit = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            iNewIndex = Define.KeyTable.MOUSE_KEY_CODE[9];
                        }

                        // Unlike the mouse branch, the device is changed before the INI writes, so
                        // an INI failure leaves the new key on the device while the file keeps its
                        // old entries.
                        Protocol.getInstance().ChangeKey(iOldIndex, iNewIndex);
                        Protocol.getInstance().SaveProfile();

                        // Besides the function, the section keeps the key name, the source code,
                        // the key count and the first three recorded codes, so sBuffer_code must
                        // hold at least three entries.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", "1");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Index", "-1");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Select Index", "-1");

                        // The display value is stored as TbKeyboardName holds it, and
                        // CheckKeyboardOptions passes it through getLanguageString when reading it
                        // back.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "display", keyAssignment[i].TbKeyboardName.Text);
                        // code holds the source code MOUSE_KEY_CODE[i], not the translated target;
                        // the target goes to Target key at the end of the loop.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "code", Convert.ToString(iOldIndex));
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCount", keyAssignment[i].keyboard_count.ToString());
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCode_1", keyAssignment[i].sBuffer_code[0].ToString());
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCode_2", keyAssignment[i].sBuffer_code[1].ToString());
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCode_3", keyAssignment[i].sBuffer_code[2].ToString());
                    }
                    //Function = Macro
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 2)
                    {
                        // The device gets the fixed target 511 instead of a table code; iNewIndex
                        // is set only for the Target key entry written after the branches. The
                        // macro is recorded by the name shown in CbMacro, which CheckMacroOptions
                        // later searches for among the macro files.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function index", "2");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", keyAssignment[i].CbMacro.SelectionBoxItem.ToString());
                        iNewIndex = Define.KeyTable.MOUSE_KEY_CODE[9];
                        Protocol.getInstance().ChangeKey(iOldIndex, 511);
                        Protocol.getInstance().SaveProfile();
                        
                    }
                    //Function = Windows Shortcuts
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 3)
                    {
                        // Same device handling as the macro branch; the shortcut is recorded as
                        // CbWindowsShortcuts' position, which CheckWindowsShortcutsOptions selects
                        // again on load.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function index", "3");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut index", keyAssignment[i].CbWindowsShortcuts.SelectedIndex.ToString());
                        iNewIndex = Define.KeyTable.MOUSE_KEY_CODE[9];
                        Protocol.getInstance().ChangeKey(iOldIndex, 511);
                        Protocol.getInstance().SaveProfile();
                    }
                    //Multimedia
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 4)
                    {
                        // Position in CbMultimedia maps back through MULTIMEDIA_KEY_CODE,
                        // mirroring CheckMultimediaOptions; -1 throws and stops the save.
                        iNewIndex = Define.KeyTable.MULTIMEDIA_KEY_CODE[keyAssignment[i].CbMultimedia.SelectedIndex];

                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", "4");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                       
                        Protocol.getInstance().ChangeKey(iOldIndex, iNewIndex);
                        Protocol.getInstance().SaveProfile();
                    }

                    // Written for every button; when CbFunction is outside 0 to 4, iNewIndex still
                    // holds the previous button's value, or 0 for the first button.
                    IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Target key", iNewIndex.ToString());
                    
                }

                // Reloads macro settings and re-reads key codes so m_keyCode matches the device
                // for the next ResetKeyChange and the next label build.
                Protocol.getInstance().LoadMacroSetting();
                m_keyCode = Protocol.getInstance().GetKeyInfo();
            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons][SaveChanged] Exception: " + ex.Message.ToString());
                // Rethrown after logging so the caller sees the failure; Button_Click then skips
                // disabling Save.
                throw;
            }
        }

        /// <summary> Load and set mouse buttons settings to orginal value. </summary>
        private void LoadDefault()
        {
            // Puts device and INI back to the identity mapping at once: ResetKeyChange restores
            // the device, every section gets Function Index 0 with macro and shortcut cleared, and
            // CreateLabelButton rebuilds the page from that state. Unlike LoadDefaultUI it does
            // not wait for Save.
            try
            {
                ResetKeyChange();

                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    IniHelper.getInstance().setConfig("Button " + (i+1).ToString(), "Function Index", "0");
                    IniHelper.getInstance().setConfig("Button " + (i+1).ToString(), "Macro Name", "");
                    IniHelper.getInstance().setConfig("Button " + (i+1).ToString(), "Windows shortcut Index", "-1");
                }

                CreateLabelButton();
            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons][LoadDefault] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shows the default mapping without touching device or INI: dialog i selects function 0
        /// and mouse position i, and button N shows MOUSE_NAME[N-1]. It takes effect only when Save
        /// runs SaveChanged, which then sends MOUSE_KEY_CODE[i] as both source and target for each
        /// button.
        /// </summary>
        private void LoadDefaultUI()
        {
            for (int i = 0; i < keyAssignment.Length; i++)
            {
                keyAssignment[i].CbFunction.SelectedIndex = 0;
                keyAssignment[i].CbMouseFunction.SelectedIndex = i;
            }

            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]);
            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[1]);
            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[2]);
            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[3]);
            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[4]);
            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[5]);
            BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[6]);
            BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[7]);
        }

        /// <summary>
        /// e.NewValue carries the new IsVisible value; only the change to visible rebuilds the
        /// page, clearing m_bLoadDefault and any unsaved edits, and hiding does nothing.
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
                else
                {
                }
            }
            catch (Exception ex)
            {
                Buttons.OutputDebugString("[EVSATEC][Buttons][Buttons_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Counts big buttons whose label equals the localized MOUSE_NAME[0], the name
        /// CheckMouseOptions and SetDefaultValue give the first table entry. Because it compares
        /// display text, labels must have been built in the current LANGUAGE_CODE to match. A null
        /// Content throws here and is caught by Button_Click.
        /// </summary>
        private int GetTheNumberOfLeftKeys()
        {
            int count = 0;

            if (BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) count++;
            if (BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) count++;
            if (BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) count++;
            if (BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) count++;
            if (BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) count++;
            if (BtnBigLabelButton6.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) count++;
            if (BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) count++;
            if (BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))) count++;

            return count;
        }

        /// <summary>
        /// Handles the sixteen label buttons, Save and Default. A big or small button N opens
        /// keyAssignment[N-1] modally for big button N, unless that button shows the left-click
        /// name and no other button does; then the warning is shown so at least one button keeps
        /// that function. Example: count 1 with button 1 showing it gives the warning; with count 2
        /// the dialog opens.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // The warning is created on every click, though it is shown only when the
                // left-click guard trips.
                Warning warning = new Warning(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Must have left-click button"));
                // Counted before the branch, so the guard sees the labels as they stand before
                // this dialog changes anything.
                int count = GetTheNumberOfLeftKeys();
	

                if (sender == BtnBigLabelButton1 || sender == BtnSmallLabelButton1)
                {
                    // Both conditions are needed: the clicked button must carry the left-click
                    // name and the count must be at most 1, which means it is the only such
                    // button.
                    if (BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) &&
                        count<=1)
                        {
                          warning.ShowDialog();
                          return;
                        }
                    // The big button is passed even for a small-button click, since only big
                    // buttons carry labels; the name string matches the INI section this slot
                    // uses.
                    keyAssignment[0].SetButtonName(BtnBigLabelButton1, "Button 1");
                    // ShowDialog blocks until the dialog closes, so the click returns only after
                    // the user is done with this button.
                    keyAssignment[0].ShowDialog();
                }
                else if (sender == BtnBigLabelButton2 || sender == BtnSmallLabelButton2)
                {
                    if (BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) &&
                          count<=1)
                        {
                          warning.ShowDialog();
                          return;
                        }
                    keyAssignment[1].SetButtonName(BtnBigLabelButton2, "Button 2");
                    keyAssignment[1].ShowDialog();
                }
                else if (sender == BtnBigLabelButton3 || sender == BtnSmallLabelButton3)
                {
                    if (BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) &&
                         count<=1)
                        {
                          warning.ShowDialog();
                          return;
                        }
                    keyAssignment[2].SetButtonName(BtnBigLabelButton3, "Button 3");
                    keyAssignment[2].ShowDialog();
                }
                else if (sender == BtnBigLabelButton4 || sender == BtnSmallLabelButton4)
                {
                     if (BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) &&
                         count<=1)
                        {
                          warning.ShowDialog();
                          return;
                        }
                    keyAssignment[3].SetButtonName(BtnBigLabelButton4, "Button 4");
                    keyAssignment[3].ShowDialog();
                }
                else if (sender == BtnBigLabelButton5 || sender == BtnSmallLabelButton5)
                {
                     if (BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) &&
                         count<=1)
                        {
                          warning.ShowDialog();
                          return;
                        }
                    keyAssignment[4].SetButtonName(BtnBigLabelButton5, "Button 5");
                    keyAssignment[4].ShowDialog();
                }
                 else if (sender == BtnBigLabelButton6 || sender == BtnSmallLabelButton6)
                {
                     if (BtnBigLabelButton6.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) &&
                         count<=1)
                        {
                          warning.ShowDialog();
                          return;
                        }
                    keyAssignment[5].SetButtonName(BtnBigLabelButton6, "Button 6");
                    keyAssignment[5].ShowDialog();
                }
                else if (sender == BtnBigLabelButton7 || sender == BtnSmallLabelButton7)
                {
                     if (BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) &&
                         count<=1)
                        {
                          warning.ShowDialog();
                          return;
                        }
                    keyAssignment[6].SetButtonName(BtnBigLabelButton7, "Button 7");
                    keyAssignment[6].ShowDialog();
                }
                else if (sender == BtnBigLabelButton8 || sender == BtnSmallLabelButton8)
                {
                     if (BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) &&
                         count<=1)
                        {
                          warning.ShowDialog();
                          return;
                        }
                    keyAssignment[7].SetButtonName(BtnBigLabelButton8, "Button 8");
                    keyAssignment[7].ShowDialog();
                }
                else if (sender == BtnSave)
                {
                    // If SaveChanged throws, the exception skips the next line and Save stays
                    // enabled for another try.
                    SaveChanged();
                    BtnSave.IsEnabled = false;
                }
                else if (sender == BtnDefault)
                {
                    m_bLoadDefault = true;
                    // Only the UI is reset here; Save is enabled so the defaults reach device and
                    // INI file through SaveChanged.
                    LoadDefaultUI();
                    BtnSave.IsEnabled = true;
                }
                else
                {
                    // Any other sender just clears the default flag.
                    m_bLoadDefault = false;
                }
            }
            catch (Exception ex)
            {
                // Logs guard, dialog and rethrown save exceptions to the debug output instead of
                // letting them leave the handler.
                Buttons.OutputDebugString("[EVSATEC][Buttons][Button_Click] Exception: " + ex.Message.ToString());
            }
        }
    }
}
