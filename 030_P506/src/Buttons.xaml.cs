/*
 * Builds the mouse button assignment page. It has seven labelled buttons, each paired with a
 * KeyAssignment dialog, that show what every physical button currently does and let the user
 * change it. Loading runs through CreateLabelButton: it reads the device key codes from Protocol
 * into m_keyCode, then a chain of Check methods matches those codes and the per-button ini
 * sections against the tables in Define.KeyTable, each later check overwriting labels and
 * selections set by an earlier one. Clicking a label opens its dialog and marks it changed. Save
 * walks all seven dialogs, writes each choice to the ini section and to the device through
 * Protocol.ChangeKey, then saves the profile and rereads the codes. Default only resets the UI and
 * arms m_bLoadDefault until Save, an unhandled sender or the page reappearing clears it.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;

namespace P506
{
    /// <summary>
    /// Buttons.xaml 的互動邏輯
    /// </summary>
    public partial class Buttons : UserControl
    {
        /// <summary>
        /// Snapshot of the device's code for each of the seven buttons, taken by
        /// Protocol.GetKeyInfo in CreateLabelButton and again at the end of SaveChanged; every
        /// Check method and ResetKeyChange compares against this copy.
        /// </summary>
        private KeyCode m_keyCode;
        /// <summary>
        /// Shared instance handed out by getInstance; the constructor also overwrites it, so it
        /// refers to the most recently constructed page.
        /// </summary>
        private static Buttons m_instance;
        /// <summary>
        /// Set only by the Default button. While true, SaveChanged writes a custom keyboard
        /// assignment even for buttons whose dialog was not opened. Cleared by Save, by the page
        /// becoming visible and by any click that reaches the last else branch of Button_Click.
        /// </summary>
        private bool m_bLoadDefault = false;
        private TextBlock text = new TextBlock();
        /// <summary>
        /// One dialog per physical button. Index i maps to ini section "Button i+1" and to big
        /// label buttons 1, 2, 3, 4, 5, 7 and 8 in that order, so index 5 pairs with
        /// BtnBigLabelButton7 and index 6 with BtnBigLabelButton8. The dialogs are created once and
        /// reused, and SaveChanged reads the user's choices straight out of their combo boxes.
        /// </summary>
        public KeyAssignment[] keyAssignment = new KeyAssignment[7];
        /// <summary>
        /// Per-button flag set when that button's dialog is opened from Button_Click; SaveChanged
        /// consults it only for custom keyboard assignments and clears it once that button has been
        /// written.
        /// </summary>
        private bool[] m_bkeyAssignmentChange = new bool[7];
        #region OutputDebugString
        /// <summary>
        /// P/Invoke into kernel32 that sends text to an attached debugger; every catch block in
        /// this class reports through it and shows nothing to the user.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        #endregion
        #region function

        /// <summary>
        /// Lazily creates a page when none exists yet; otherwise returns whatever instance the
        /// constructor last stored.
        /// </summary>
        public static Buttons getInstance()
        {
            if (m_instance == null)
                m_instance = new Buttons();
            return m_instance;
        }
        
        /// <summary>
        /// Builds the XAML tree, hooks visibility so labels are rebuilt each time the page is
        /// shown, registers itself as the shared instance and creates the seven dialogs. An
        /// exception from any step is only logged and the steps after it are skipped, so a failed
        /// InitializeComponent leaves every keyAssignment entry null.
        /// </summary>
        public Buttons()
        {
            try
            {                
                InitializeComponent();
                this.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                m_instance = this;
                CreateKeyAssignment();  //創建設定鍵
                // Save starts disabled; in this class it is enabled only by the Default branch of
                // Button_Click.
                BtnSave.IsEnabled = false;
            }
            catch (Exception e)
            { Buttons.OutputDebugString("[P506][Buttons] Exception: " + e.Message.ToString()); }
            
        }

        public void LoadMultiLanguages()
        {
            //Key assignment             
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");            
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
            // Rebuilding the labels calls Protocol.GetKeyInfo, so it runs only when DeviceInfo
            // reports bQuery as true; otherwise only the two captions change.
            if (DeviceInfo.getInstance().bQuery)
                CreateLabelButton();
        }
        
        
        //建立按鍵指定功能
        void CreateKeyAssignment()
        {
            try
            {
                // Each dialog starts hidden and topmost and is shown later, one at a time, with
                // ShowDialog from Button_Click.
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    keyAssignment[i] = new KeyAssignment();
                    keyAssignment[i].Topmost = true;
                    keyAssignment[i].Visibility = Visibility.Hidden;
                }
            }
            catch (Exception e)
            { Buttons.OutputDebugString("[P506][Buttons][CreateKeyAssignment] Exception: " + e.Message.ToString()); }
            
        }
        
        //設定按鍵名稱
        public void CreateLabelButton()
        {            
            // Order matters: m_keyCode must be refreshed before the label builders run, since
            // every Check method compares against it.
            m_keyCode = Protocol.getInstance().GetKeyInfo();
            CreateLabelButton_Big();
            CreateLabelButton_Small();
            Protocol.getInstance().LoadMacroSetting();
            // Rebuilding reflects the device state, so Save is disabled again until Default is
            // pressed.
            BtnSave.IsEnabled = false;
        }

        void CreateLabelButton_Big()
        {
            try
            {
                // ApplyTemplate forces each button's control template to be built now; without it
                // Template.FindName can return null, the as-cast yields null, and setting Text
                // throws, which the catch below logs while skipping every Check call.
                BtnBigLabelButton1.ApplyTemplate();
                BtnBigLabelButton2.ApplyTemplate();
                BtnBigLabelButton3.ApplyTemplate();
                BtnBigLabelButton4.ApplyTemplate();
                BtnBigLabelButton5.ApplyTemplate();
                BtnBigLabelButton7.ApplyTemplate();
                BtnBigLabelButton8.ApplyTemplate();

                // Writes the on-screen serial number into each template. The XAML names skip 6, so
                // BtnBigLabelButton7 shows "6" and BtnBigLabelButton8 shows "7".
                TextBlock tbNum1 = this.BtnBigLabelButton1.Template.FindName("TbSerialNumber", this.BtnBigLabelButton1) as TextBlock;
                tbNum1.Text = "1";
                TextBlock tbNum2 = this.BtnBigLabelButton2.Template.FindName("TbSerialNumber", this.BtnBigLabelButton2) as TextBlock;
                tbNum2.Text = "2";
                TextBlock tbNum3 = this.BtnBigLabelButton3.Template.FindName("TbSerialNumber", this.BtnBigLabelButton3) as TextBlock;
                tbNum3.Text = "3";
                TextBlock tbNum4 = this.BtnBigLabelButton4.Template.FindName("TbSerialNumber", this.BtnBigLabelButton4) as TextBlock;
                tbNum4.Text = "4";
                TextBlock tbNum5 = this.BtnBigLabelButton5.Template.FindName("TbSerialNumber", this.BtnBigLabelButton5) as TextBlock;
                tbNum5.Text = "5";
                TextBlock tbNum6 = this.BtnBigLabelButton7.Template.FindName("TbSerialNumber", this.BtnBigLabelButton7) as TextBlock;
                tbNum6.Text = "6";
                TextBlock tbNum7 = this.BtnBigLabelButton8.Template.FindName("TbSerialNumber", this.BtnBigLabelButton8) as TextBlock;
                tbNum7.Text = "7";

                // The checks run in a fixed order, and each overwrites the label and CbFunction of
                // any button it matches: device mouse codes, ini custom entries, device keyboard
                // codes, device multimedia codes, then ini macro and shortcut entries, which
                // therefore win. CheckKeyboardOptions_Key has no catch of its own, so an exception
                // there skips the last three checks.
                CheckMouseOptions();
                CheckKeyboardOptions();
                CheckKeyboardOptions_Key();
                CheckMultimediaOptions();
                CheckMacroOptions();
                CheckWindowsShortcutsOptions();                
            }
            catch (Exception e)
            { Buttons.OutputDebugString("[P506][Buttons][CreateLabelButton_Big] Exception: " + e.Message.ToString()); }
            
        }

        //檢查滑鼠目前設定
        void CheckMouseOptions()
        {
            try
            {
                // Scans the mouse table once and tests all seven device codes at every index. A
                // match sets function 0 and selects the mouse entry at the same index: a right
                // button whose code equals MOUSE_KEY_CODE[1] gets MOUSE_NAME[1] as its label and
                // CbMouseFunction index 1. A button whose code is not in the table keeps whatever
                // label and selections it already had, because the dialogs are reused between
                // loads.
                for (int i = 0; i < Define.KeyTable.MOUSE_KEY_CODE.Length; i++)
                {
                    if (m_keyCode.iLeftButton == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        // MOUSE_NAME runs in step with MOUSE_KEY_CODE and holds MultiLang keys,
                        // not display text.
                        this.BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[0].CbFunction.SelectedIndex = 0;
                        keyAssignment[0].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iRightButton == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[1].CbFunction.SelectedIndex = 0;
                        keyAssignment[1].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iMiddleButton == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[2].CbFunction.SelectedIndex = 0;
                        keyAssignment[2].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iScrollUp == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[3].CbFunction.SelectedIndex = 0;
                        keyAssignment[3].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iScrollDown == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[4].CbFunction.SelectedIndex = 0;
                        keyAssignment[4].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton4 == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[5].CbFunction.SelectedIndex = 0;
                        keyAssignment[5].CbMouseFunction.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton5 == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[6].CbFunction.SelectedIndex = 0;
                        keyAssignment[6].CbMouseFunction.SelectedIndex = i;
                    }
                       
                }
            }
            catch (Exception e)
            { Buttons.OutputDebugString("[P506][Buttons][CheckMouseOptions] Exception: " + e.Message.ToString()); }
        }


        //檢查鍵盤目前設定
        void CheckKeyboardOptions()
        {
            try
            {
                for (int i = 0; i < this.keyAssignment.Length; i++)
                {   //如果為自訂
                    // Reads "Function Index" from sections "Button 1" to "Button 7".
                    // Convert.ToInt32 turns a null value into 0, so such buttons are skipped here;
                    // a non-numeric value throws, and the catch abandons the remaining buttons.
                    int iKeyboardFunctionIndex = System.Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Function Index"));
                    // Index 1 is the custom keyboard function: the dialog gets the stored
                    // "Display" text, localized through MultiLang, and reSetCombinedKey is called
                    // once that text is in place.
                    if (iKeyboardFunctionIndex == 1)
                    {
                        this.keyAssignment[i].CbFunction.SelectedIndex = iKeyboardFunctionIndex;
                        this.keyAssignment[i].TbKeyboardName.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));                        
                        this.keyAssignment[i].reSetCombinedKey();

                        // Index i reaches the label buttons in the same skip-6 pattern as
                        // keyAssignment, so i == 5 updates BtnBigLabelButton7.
                        if (i == 0)
                            this.BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        if (i == 1)
                            this.BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        if (i == 2)
                            this.BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        if (i == 3)
                            this.BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        if (i == 4)
                            this.BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        if (i == 5)
                            this.BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        if (i == 6)
                            this.BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                    }
                }
            }
            catch (Exception e)
            { Buttons.OutputDebugString("[P506][Buttons][CheckKeyboardOptions] Exception: " + e.Message.ToString()); }
            
        }

        //檢查目前按下按鍵為何   
        void CheckKeyboardOptions_Key()
        {
            // Walks the whole 16 by 8 key table and compares every cell with all seven device
            // codes. A match sets function 1 and writes the raw KEY_NAME text, not localized, into
            // both the label and the dialog's name box. If a code occurs in several cells, the
            // last one in row-major order wins. The bounds 16 and 8 are fixed here and in
            // SaveChanged, so the tables must be at least that large.
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if (m_keyCode.iLeftButton == Define.KeyTable.KEY_CODE[i, j])
                    {
                        this.keyAssignment[0].CbFunction.SelectedIndex = 1;
                        this.BtnBigLabelButton1.Content = Define.KeyTable.KEY_NAME[i, j];
                        this.keyAssignment[0].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iRightButton == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[1].CbFunction.SelectedIndex = 1;
                        this.BtnBigLabelButton2.Content = Define.KeyTable.KEY_NAME[i, j];
                        this.keyAssignment[1].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iMiddleButton == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[2].CbFunction.SelectedIndex = 1;
                        this.BtnBigLabelButton3.Content = Define.KeyTable.KEY_NAME[i, j];
                        this.keyAssignment[2].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iScrollUp == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[3].CbFunction.SelectedIndex = 1;
                        this.BtnBigLabelButton4.Content = Define.KeyTable.KEY_NAME[i, j];
                        this.keyAssignment[3].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iScrollDown == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[4].CbFunction.SelectedIndex = 1;
                        this.BtnBigLabelButton5.Content = Define.KeyTable.KEY_NAME[i, j];
                        this.keyAssignment[4].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iButton4 == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[5].CbFunction.SelectedIndex = 1;
                        this.BtnBigLabelButton7.Content = Define.KeyTable.KEY_NAME[i, j];
                        this.keyAssignment[5].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                    if (m_keyCode.iButton5 == Define.KeyTable.KEY_CODE[i, j])
                    {
                        keyAssignment[6].CbFunction.SelectedIndex = 1;
                        this.BtnBigLabelButton8.Content = Define.KeyTable.KEY_NAME[i, j];
                        this.keyAssignment[6].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[i, j];
                    }
                }
            }
        }
        
        //檢查目前Macro設定
        void CheckMacroOptions()
        {
            try
            {
                for (int i = 0; i < this.keyAssignment.Length; i++)
                {
                    // Function index 2 means macro. The stored name is looked up among the *.GMAC
                    // files in MACRO_DIR, counting entries in the order GetFileSystemEntries
                    // returns them, and that count becomes CbMacro's SelectedIndex. With A.GMAC
                    // and B.GMAC listed in that order and a stored name B, the loop increments
                    // once and selects index 1.
                    int iKeyboardFunctionIndex = System.Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Function Index"));
                    if (iKeyboardFunctionIndex == 2)
                    {
                        this.keyAssignment[i].CbFunction.SelectedIndex = iKeyboardFunctionIndex;
                        string sMacroName = IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Macro Name");
                        int iListIndex = 0;
                        bool bIsExist = false;
                        if (System.IO.Directory.Exists(ElteVex.Define.MACRO_DIR))
                        {
                            foreach (String sFile in System.IO.Directory.GetFileSystemEntries(ElteVex.Define.MACRO_DIR, "*.GMAC"))
                            {
                                // Equals is an ordinal, case-sensitive comparison with the file
                                // name minus its extension, so a stored name differing only in
                                // case counts as missing.
                                if (System.IO.Path.GetFileNameWithoutExtension(sFile).Equals(sMacroName))
                                {
                                    bIsExist = true;
                                    break;
                                }
                                else
                                    iListIndex++;
                            }
                        }
                        // When the file is missing, or the directory does not exist, the combo is
                        // cleared, the ini name is blanked so later loads also find no macro, and
                        // the label becomes empty.
                        if (bIsExist)
                            this.keyAssignment[i].CbMacro.SelectedIndex = iListIndex;
                        else
                        {
                            this.keyAssignment[i].CbMacro.SelectedIndex = -1;
                            sMacroName = "";
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        }
                        // Empty or not, the macro name is shown as is, without MultiLang lookup.
                        if (i == 0)
                            this.BtnBigLabelButton1.Content = sMacroName;
                        else if (i == 1)
                            this.BtnBigLabelButton2.Content = sMacroName;
                        else if (i == 2)
                            this.BtnBigLabelButton3.Content = sMacroName;
                        else if (i == 3)
                            this.BtnBigLabelButton4.Content = sMacroName;
                        else if (i == 4)
                            this.BtnBigLabelButton5.Content = sMacroName;
                        else if (i == 5)
                            this.BtnBigLabelButton7.Content = sMacroName;
                        else if (i == 6)
                            this.BtnBigLabelButton8.Content = sMacroName;
                            
                    }                    
                }
            }
            catch (Exception e)
            { Buttons.OutputDebugString("[P506][Buttons][CheckMacroOptions] Exception: " + e.Message.ToString()); }

        }
        //檢查目前windows快捷鍵設定
        void CheckWindowsShortcutsOptions()
        {
            try
            {
                for (int i = 0; i < this.keyAssignment.Length; i++)
                {
                    // Function index 3 selects a Windows shortcut. The stored "Windows shortcut
                    // Index" is applied to CbWindowsShortcuts unchanged.
                    int iKeyboardFunctionIndex = System.Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Function Index"));
                    if (iKeyboardFunctionIndex == 3)
                    {
                        this.keyAssignment[i].CbFunction.SelectedIndex = iKeyboardFunctionIndex;
                        int iWindowsShortcutsSelectedIndex = System.Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Windows shortcut Index"));
                        this.keyAssignment[i].CbWindowsShortcuts.SelectedIndex = iWindowsShortcutsSelectedIndex;
                        // The label is the combo's SelectionBoxItem text, passed through MultiLang
                        // as a language key.
                        if (i == 0)
                            this.BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 1)
                            this.BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 2)
                            this.BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 3)
                            this.BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 4)
                            this.BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 5)
                            this.BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (i == 6)
                            this.BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                    }
                }
            }
            catch (Exception e)
            { Buttons.OutputDebugString("[P506][Buttons][CheckWindowsShortcutsOptions] Exception: " + e.Message.ToString()); }
        }
        //檢查多媒體目前設定
        void CheckMultimediaOptions()
        {
            try
            {
                // Same matching scheme as CheckMouseOptions, against MULTIMEDIA_KEY_CODE: a
                // matching button gets function 4 and the multimedia entry at the same index, with
                // MULTIMEDIA[i] as the MultiLang key for its label.
                for (int i = 0; i < Define.KeyTable.MULTIMEDIA_KEY_CODE.Length; i++)
                {
                    if (m_keyCode.iLeftButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[0].CbFunction.SelectedIndex = 4;
                        keyAssignment[0].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iRightButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[1].CbFunction.SelectedIndex = 4;
                        keyAssignment[1].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iMiddleButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[2].CbFunction.SelectedIndex = 4;
                        keyAssignment[2].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iScrollUp == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[3].CbFunction.SelectedIndex = 4;
                        keyAssignment[3].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iScrollDown == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[4].CbFunction.SelectedIndex = 4;
                        keyAssignment[4].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton4 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[5].CbFunction.SelectedIndex = 4;
                        keyAssignment[5].CbMultimedia.SelectedIndex = i;
                    }
                    if (m_keyCode.iButton5 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        this.BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[6].CbFunction.SelectedIndex = 4;
                        keyAssignment[6].CbMultimedia.SelectedIndex = i;
                    }
                }
            }
            catch (Exception e)
            { Buttons.OutputDebugString("[P506][Buttons][CheckMultimediaOptions] Exception: " + e.Message.ToString()); }
            
        }

        //設定側面按鍵SmallLabel
        void CreateLabelButton_Small()
        {
            try
            {
                // Numbers the small side labels like the big ones, and ApplyTemplate must precede
                // FindName for the same reason. Their content is never set in this class;
                // Button_Click routes each small button to the same dialog as its big counterpart.
                BtnSmallLabelButton1.ApplyTemplate();
                BtnSmallLabelButton2.ApplyTemplate();
                BtnSmallLabelButton3.ApplyTemplate();
                BtnSmallLabelButton4.ApplyTemplate();
                BtnSmallLabelButton5.ApplyTemplate();
                BtnSmallLabelButton7.ApplyTemplate();
                BtnSmallLabelButton8.ApplyTemplate();

                TextBlock tbNum1 = this.BtnSmallLabelButton1.Template.FindName("TbSerialNumber", this.BtnSmallLabelButton1) as TextBlock;
                tbNum1.Text = "1";
                TextBlock tbNum2 = this.BtnSmallLabelButton2.Template.FindName("TbSerialNumber", this.BtnSmallLabelButton2) as TextBlock;
                tbNum2.Text = "2";
                TextBlock tbNum3 = this.BtnSmallLabelButton3.Template.FindName("TbSerialNumber", this.BtnSmallLabelButton3) as TextBlock;
                tbNum3.Text = "3";
                TextBlock tbNum4 = this.BtnSmallLabelButton4.Template.FindName("TbSerialNumber", this.BtnSmallLabelButton4) as TextBlock;
                tbNum4.Text = "4";
                TextBlock tbNum5 = this.BtnSmallLabelButton5.Template.FindName("TbSerialNumber", this.BtnSmallLabelButton5) as TextBlock;
                tbNum5.Text = "5";
                // Same skip-6 naming: BtnSmallLabelButton7 is numbered 6.
                TextBlock tbNum6 = this.BtnSmallLabelButton7.Template.FindName("TbSerialNumber", this.BtnSmallLabelButton7) as TextBlock;
                tbNum6.Text = "6";
                TextBlock tbNum7 = this.BtnSmallLabelButton8.Template.FindName("TbSerialNumber", this.BtnSmallLabelButton8) as TextBlock;
                tbNum7.Text = "7";
            }
            catch (Exception e)
            { Buttons.OutputDebugString("[P506][Buttons][CreateLabelButton_Small] Exception: " + e.Message.ToString()); }
        }

        //將按鍵功能重設成AP Default值
        void ResetKeyChange()
        {
            try
            {
                // For each button whose code in m_keyCode differs from its fixed code, ChangeKey
                // is sent with that code as both arguments; buttons already holding it are left
                // alone.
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
                if (m_keyCode.iButton4 != 484)
                    Protocol.getInstance().ChangeKey(484, 484);
                if (m_keyCode.iButton5 != 485)
                    Protocol.getInstance().ChangeKey(485, 485);
                // One SaveProfile follows all the changes.
                Protocol.getInstance().SaveProfile();

            }
            catch (Exception e)
            { Buttons.OutputDebugString("[P506][Buttons][ResetKeyChange] Exception: " + e.Message.ToString()); }
        }

        //儲存按鍵更改
        void SaveChanged()
        {
            
            try
            {
                int iCurrentKeyCode = 0;
                int iMouseKeyCode = 0;
                // For each dialog, iCurrentKeyCode names the physical button being remapped.
                // Indices 0 to 4 take MOUSE_KEY_CODE[0..4]; indices 5 and 6 skip entry 5 and take
                // entries 6 and 7, the same entries LoadDefaultUI uses for their default labels.
                // For example, i = 5 reads MOUSE_KEY_CODE[6].
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    if (i > 4)
                        iCurrentKeyCode = Define.KeyTable.MOUSE_KEY_CODE[i + 1]; //Button 6,7
                    else
                        iCurrentKeyCode = Define.KeyTable.MOUSE_KEY_CODE[i];//Button 1~5

                    //滑鼠設定
                    if (keyAssignment[i].CbFunction.SelectedIndex == 0) //滑鼠
                    {
                        // Mouse function: the CbMouseFunction index picks the target code. An
                        // unselected combo gives -1, which throws IndexOutOfRangeException; the
                        // catch logs and rethrows, so the buttons after it are not saved.
                        iMouseKeyCode = Define.KeyTable.MOUSE_KEY_CODE[keyAssignment[i].CbMouseFunction.SelectedIndex];

                        // Function 0, an empty macro name and shortcut index -1 keep the
                        // ini-driven checks from overriding this mapping on the next load.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", "0");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");

                        Protocol.getInstance().ChangeKey(iCurrentKeyCode, iMouseKeyCode);
                    }
                    //自訂
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 1)
                    {
                        if (i > 4)
                            iCurrentKeyCode = Define.KeyTable.MOUSE_KEY_CODE[i + 1]; //Button 6,7
                        else
                            iCurrentKeyCode = Define.KeyTable.MOUSE_KEY_CODE[i];//Button 1~5

                        // A single captured key is translated by finding its virtual-key code in
                        // VIRTUAL_KEY_CODE and taking KEY_CODE at the same row and column; bFlag
                        // ends the outer loop after the first hit. If nothing matches, or the
                        // dialog holds more than one key, the target stays MOUSE_KEY_CODE[9].
                        if (keyAssignment[i].keyboard_count == 1)
                        {
                            bool bFlag = false;
                            iMouseKeyCode = Define.KeyTable.MOUSE_KEY_CODE[9];
                            for (int x = 0; x < 16; x++)
                            {
                                if (bFlag)
                                    break;
                                for (int y = 0; y < 8; y++)
                                {
                                    if (Define.KeyTable.VIRTUAL_KEY_CODE[x, y] == keyAssignment[i].sBuffer_code[0])
                                    {
                                        iMouseKeyCode = Define.KeyTable.KEY_CODE[x, y];
                                        bFlag = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            iMouseKeyCode = Define.KeyTable.MOUSE_KEY_CODE[9];
                        }
                        
                        // Custom keyboard mappings are sent only for buttons whose dialog was
                        // opened since the last save, or after Default; otherwise device and ini
                        // are left as they were. This branch saves the profile at once.
                        if (m_bkeyAssignmentChange[i] || m_bLoadDefault)
                        {
                            Protocol.getInstance().ChangeKey(iCurrentKeyCode, iMouseKeyCode);
                            Protocol.getInstance().SaveProfile();
                            
                            // Records display text, the button's own code, the key count and three
                            // captured key codes so CheckKeyboardOptions can restore the label and
                            // the dialog can restore its keys; sBuffer_code must hold at least
                            // three entries.
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", "1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Select Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "display", keyAssignment[i].TbKeyboardName.Text);
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "code", System.Convert.ToString(iCurrentKeyCode));
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCount", keyAssignment[i].keyboard_count.ToString());                            
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCode_1", keyAssignment[i].sBuffer_code[0].ToString());
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCode_2", keyAssignment[i].sBuffer_code[1].ToString());
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCode_3", keyAssignment[i].sBuffer_code[2].ToString());
                            // With the flag cleared, a second Save without reopening the dialog
                            // skips this button.
                            m_bkeyAssignmentChange[i] = false;
                        }
                    }
                    //Macro設定
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 2)
                    {
                        // Macro and Windows shortcut assignments send 511 as the target code and
                        // keep the actual choice only in the ini section, where CheckMacroOptions
                        // and CheckWindowsShortcutsOptions read it back.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function index", "2");
                        // The stored macro name is the combo's displayed item text, matched later
                        // against file names in MACRO_DIR.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", keyAssignment[i].CbMacro.SelectionBoxItem.ToString());
                        Protocol.getInstance().ChangeKey(iCurrentKeyCode, 511);
                    }
                    //Windows Short Cuts
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 3)
                    {
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function index", "3");
                        // The selected shortcut index is stored as is and reapplied to the same
                        // combo on load.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut index", keyAssignment[i].CbWindowsShortcuts.SelectedIndex.ToString());

                        Protocol.getInstance().ChangeKey(iCurrentKeyCode, 511);
                    }
                    
                    //多媒體設定
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 4)
                    {                        
                        // Multimedia: the selected index picks the code from MULTIMEDIA_KEY_CODE,
                        // mirroring the lookup CheckMultimediaOptions does when loading.
                        iMouseKeyCode = Define.KeyTable.MULTIMEDIA_KEY_CODE[keyAssignment[i].CbMultimedia.SelectedIndex];
                        
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", "4");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                        
                        Protocol.getInstance().ChangeKey(iCurrentKeyCode, iMouseKeyCode);
                    }
                }
                // After all buttons, the profile is saved, macro settings reloaded and m_keyCode
                // refreshed, so later label rebuilds compare against what the device now reports.
                // This catch rethrows, unlike the others, so Button_Click sees the failure.
                Protocol.getInstance().SaveProfile();
                Protocol.getInstance().LoadMacroSetting();
                m_keyCode = Protocol.getInstance().GetKeyInfo();
            }
            catch (Exception e)
            { Buttons.OutputDebugString("[P506 Origin][Buttons][SaveChanged] Exception: " + e.Message.ToString()); throw; }
        }

        /// <summary>
        /// Resets only the on-screen state: every button shows a mouse function, dialogs 0 to 4
        /// select mouse entries 0 to 4, dialogs 5 and 6 select entries 6 and 7, and custom key
        /// names are blanked. Nothing reaches the device or ini until Save sends these selections
        /// through SaveChanged's function-0 branch.
        /// </summary>
        void LoadDefaultUI()
        {
            this.BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]);
            this.keyAssignment[0].CbFunction.SelectedIndex = 0;
            this.keyAssignment[0].CbMouseFunction.SelectedIndex = 0;
            this.keyAssignment[0].TbKeyboardName.Text = "";

            this.BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[1]);
            this.keyAssignment[1].CbFunction.SelectedIndex = 0;
            this.keyAssignment[1].CbMouseFunction.SelectedIndex = 1;
            this.keyAssignment[1].TbKeyboardName.Text = "";

            this.BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[2]);

            this.keyAssignment[2].CbFunction.SelectedIndex = 0;
            this.keyAssignment[2].CbMouseFunction.SelectedIndex = 2;
            this.keyAssignment[2].TbKeyboardName.Text = "";

            this.BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[3]);

            this.keyAssignment[3].CbFunction.SelectedIndex = 0;
            this.keyAssignment[3].CbMouseFunction.SelectedIndex = 3;
            this.keyAssignment[3].TbKeyboardName.Text = "";

            this.BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[4]);

            this.keyAssignment[4].CbFunction.SelectedIndex = 0;
            this.keyAssignment[4].CbMouseFunction.SelectedIndex = 4;
            this.keyAssignment[4].TbKeyboardName.Text = "";


            this.BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[6]);

            this.keyAssignment[5].CbFunction.SelectedIndex = 0;
            this.keyAssignment[5].CbMouseFunction.SelectedIndex = 6;
            this.keyAssignment[5].TbKeyboardName.Text = "";


            this.BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[7]);

            this.keyAssignment[6].CbFunction.SelectedIndex = 0;
            this.keyAssignment[6].CbMouseFunction.SelectedIndex = 7;
            this.keyAssignment[6].TbKeyboardName.Text = "";
        }
        #endregion
        #region event
        //當視窗顯示時重置LABEL
        void _IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Each time the page becomes visible, a pending Default is dropped and labels are
                // rebuilt from the device, replacing dialog selections for every button a check
                // matches. Hiding does nothing.
                if ((bool)e.NewValue)     // Visible
                {
                    m_bLoadDefault = false;
                    CreateLabelButton();
                }
                else                      // Hidden
                {                    
                }
            }
            catch (Exception ex)
            { Buttons.OutputDebugString("[P506][Buttons][Buttons_VisibleChanged] Exception: " + ex.Message.ToString()); }
        }

        /// <summary>
        /// Counts how many of the seven big labels currently show the localized MOUSE_NAME[0] text,
        /// the entry Button_Click guards. The test is on label text, so it depends on MultiLang
        /// returning the same string for the same key each time.
        /// </summary>
        private int GetTheNumberOfLeftKeys()
        {
            int iNum = 0;
            if (this.BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iNum++;
            if (this.BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iNum++;
            if (this.BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iNum++;
            if (this.BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iNum++;
            if (this.BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iNum++;
            if (this.BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iNum++;
            if (this.BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iNum++;
            return iNum;
        }

        //設定BtnBigLabelButton事件
        void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // Shared handler for the big and small label buttons, Save and Default. The
                // warning is built up front but shown only when the guard trips.
                Warning warn = new Warning(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Must have left-click button"));
                int iLeftClickNum = 0;
                iLeftClickNum = GetTheNumberOfLeftKeys();

                // Guard: a label showing MOUSE_NAME[0] cannot be reassigned unless another label
                // also shows it. With only button 1 showing it, iLeftClickNum is 1 and clicking
                // button 1 shows the warning; with buttons 1 and 3 showing it, the count is 2 and
                // the dialog opens. A sender that is not a Button fails the cast and is only
                // logged.
                if ((Button)sender == BtnBigLabelButton1 || (Button)sender == BtnSmallLabelButton1)
                {
                    if (this.BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && !(iLeftClickNum > 1))
                    {
                        warn.ShowDialog();
                        return;
                    }
                    // The flag is set before the dialog opens, whatever the user then does in it,
                    // so SaveChanged resends this button's custom keyboard mapping if it has one.
                    m_bkeyAssignmentChange[0] = true;
                    // SetButtonName receives the big label and the ini section name for this
                    // index.
                    keyAssignment[0].SetButtonName(this.BtnBigLabelButton1, "Button 1");
                    keyAssignment[0].ShowDialog();
                }
                else if ((Button)sender == BtnBigLabelButton2 || (Button)sender == BtnSmallLabelButton2)
                {
                    if (this.BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && !(iLeftClickNum > 1))
                    {
                        warn.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[1] = true;
                    keyAssignment[1].SetButtonName(this.BtnBigLabelButton2, "Button 2");
                    keyAssignment[1].ShowDialog();
                }
                else if ((Button)sender == BtnBigLabelButton3 || (Button)sender == BtnSmallLabelButton3)
                {
                    if (this.BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && !(iLeftClickNum > 1))
                    {
                        warn.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[2] = true;
                    keyAssignment[2].SetButtonName(this.BtnBigLabelButton3, "Button 3");
                    keyAssignment[2].ShowDialog();
                }
                else if ((Button)sender == BtnBigLabelButton4 || (Button)sender == BtnSmallLabelButton4)
                {
                    if (this.BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && !(iLeftClickNum > 1))
                    {
                        warn.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[3] = true;
                    keyAssignment[3].SetButtonName(this.BtnBigLabelButton4, "Button 4");
                    keyAssignment[3].ShowDialog();
                }
                else if ((Button)sender == BtnBigLabelButton5 || (Button)sender == BtnSmallLabelButton5)
                {
                    if (this.BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && !(iLeftClickNum > 1))
                    {
                        warn.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[4] = true;
                    keyAssignment[4].SetButtonName(this.BtnBigLabelButton5, "Button 5");
                    keyAssignment[4].ShowDialog();
                }                
                else if ((Button)sender == BtnBigLabelButton7 || (Button)sender == BtnSmallLabelButton7)
                {
                    if (this.BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && !(iLeftClickNum > 1))
                    {
                        warn.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[5] = true;
                    // Label button 7 is physical button 6; the section name follows the
                    // keyAssignment index, not the XAML name.
                    keyAssignment[5].SetButtonName(this.BtnBigLabelButton7, "Button 6");
                    keyAssignment[5].ShowDialog();
                }
                else if ((Button)sender == BtnBigLabelButton8 || (Button)sender == BtnSmallLabelButton8)
                {
                    if (this.BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && !(iLeftClickNum > 1))
                    {
                        warn.ShowDialog();
                        return;
                    }
                    m_bkeyAssignmentChange[6] = true;
                    keyAssignment[6].SetButtonName(this.BtnBigLabelButton8, "Button 7");
                    keyAssignment[6].ShowDialog();                    
                }
                else if ((Button)sender == BtnSave)
                {
                    // If SaveChanged throws, the two lines after it are skipped, so Save stays
                    // enabled and a pending Default remains armed.
                    SaveChanged();
                    m_bLoadDefault = false;
                    BtnSave.IsEnabled = false;
                }
                else if ((Button)sender == BtnDefault)
                {
                    // Default only changes the UI and arms m_bLoadDefault; Save must be pressed to
                    // apply it, so Save is enabled here.
                    m_bLoadDefault = true;
                    LoadDefaultUI();
                    BtnSave.IsEnabled = true;
                }
                else
                {
                    // Any other sender clears a pending Default without changing the UI.
                    m_bLoadDefault = false;
                }

            }
            catch (Exception ex)
            { Buttons.OutputDebugString("[P506][Buttons][Button_Click] Exception: " + ex.Message.ToString()); }
            
        }
        
        #endregion



    }

}
