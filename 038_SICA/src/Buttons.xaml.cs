/*
 * A WPF user control that shows five mouse buttons, reads their current assignments from the
 * device's button buffer into dialog selections and labels, and writes edited assignments back to
 * the device. CreateLabelButton is the central refresh: it decodes Protocol.buttoninfo through
 * LoadButtonSettings, numbers the label templates and disables Save. The constructor, a language
 * change and each time the control becomes visible all call it. Clicking a label opens that
 * button's KeyAssignment dialog. Default fills in mouse functions without writing anything, and
 * Save sends one packet per button through Protocol.WriteData, or a macro through SetMacro, each
 * followed by a 0x72 packet. Macro assignments are remembered in INI sections named "Button N",
 * which loading checks before decoding bytes, and buttons 3 and 4 are crossed between label
 * position and array index everywhere.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Windows.Markup;
using System.IO;
using System.Threading;

namespace SICA
{
    public partial class Buttons : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Win32 call that sends the text to an attached debugger. Every catch block in this class
        /// reports its exception message through it instead of rethrowing, so exceptions inside
        /// those try blocks do not reach the caller.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        //----------------------const--------------------\\
        private const int NUMBER_OF_TOP_BUTTONS = 5;

        //----------------------member-------------------\\
        private KeyCode m_keyCode;
        /// <summary>
        /// Set to true by the Default click, and back to false when the control becomes visible or
        /// a sender that matches no branch is clicked.
        /// </summary>
        private bool m_bLoadDefault = false;
        //----------------------member-------------------\\
        private static Buttons m_instance;
        /// <summary>
        /// Returns the shared instance and creates one on first use. The constructor also stores
        /// itself here, so a control constructed later replaces what this returns.
        /// </summary>
        public static Buttons getInstance()
        {
            if (m_instance == null)
                m_instance = new Buttons();
            return m_instance;
        }
        //----------------------member end---------------\\

        public KeyAssignment[] keyAssignment = new KeyAssignment[NUMBER_OF_TOP_BUTTONS];
        /// <summary>
        /// Display name per array index, rebuilt by LoadButtonSettings and updated by SaveChanged.
        /// Index 2 is shown on label 4 and index 3 on label 3. An entry stays null when nothing in
        /// the button's bytes matched a table.
        /// </summary>
        private string[] keyname = new string[NUMBER_OF_TOP_BUTTONS];

        /// <summary>
        /// Order matters here. The named controls from InitializeComponent and the dialogs from
        /// CreateKeyAssignment must both exist before CreateLabelButton reads and fills them.
        /// </summary>
        public Buttons()
        {
            try
            {
                InitializeComponent();
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                m_instance = this;
                CreateKeyAssignment();
                CreateLabelButton();
                BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[SICA][Buttons] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reloads the localized captions of Default and Save, then rebuilds the labels so the
        /// button names are translated with the current MainPage.LANGUAGE_CODE.
        /// </summary>
        public void LoadMultiLanguages()
        {
            this.BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            this.BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
            CreateLabelButton();
        }
        /// <summary>
        /// Creates one KeyAssignment per button, index-aligned with keyname. They are created once
        /// here and reused by every load, click and save.
        /// </summary>
        private void CreateKeyAssignment()
        {
            try
            {
                for (int i = 0; i < NUMBER_OF_TOP_BUTTONS; ++i)
                {
                    keyAssignment[i] = new KeyAssignment();
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Sica][Buttons][CreateKeyAssignment] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Decodes each button's assignment into its dialog and into keyname, then sets the five
        /// big labels. Button n's data starts at offset 4 + n*6 and holds three two-byte pairs. The
        /// first byte of a pair is looked up in the key tables, and the second is tested as a type
        /// byte: 0x00 for keys and multimedia, 0x01 for Windows shortcuts, and a table value for
        /// mouse codes. For example, button 2 starts at 4 + 2*6 = 16, with pairs at 16, 18 and 20.
        /// </summary>
        public void LoadButtonSettings(byte[] bButtonInfo)
        {
            // Cleared first because the key loops below append to any name that is already
            // non-null.
            for (int iIndex = 0; iIndex < NUMBER_OF_TOP_BUTTONS; ++iIndex) keyname[iIndex] = null;

            for (int iButtonIndex = 0; iButtonIndex < NUMBER_OF_TOP_BUTTONS; ++iButtonIndex)
            {
                int iIndex = iButtonIndex;
                // A stored macro name takes precedence over the device bytes. SaveChanged writes
                // this name for macro assignments and blanks it for every other kind.
                String strMacroName = IniHelper.getInstance().getConfig("Button " + (iIndex + 1).ToString(), "Macro Name");
                int iIndexNum = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (iIndex + 1).ToString(), "Macro Index"));
                if (strMacroName != "")
                {
                    keyname[iIndex] = strMacroName;
                    // Function entry 2 is the macro choice. The saved combo index is restored as
                    // it was written.
                    keyAssignment[iIndex].CbFunction.SelectedIndex = 2;
                    keyAssignment[iIndex].CbMacro.SelectedIndex = iIndexNum;
                }
                else
                {
                    // j walks the three pairs. Each matched pair adds one key to the name, which
                    // builds combinations.
                    for (int j = 0; j < 3; ++j)
                    {
                        // Only the button's first pair is tested, for 00 00 or FF 01. Either value
                        // marks the button disabled and stops decoding it. Because the test
                        // ignores j, it can only end the loop on j == 0.
                        if ((bButtonInfo[iButtonIndex * 6 + 4] == 0x00 && bButtonInfo[iButtonIndex * 6 + 4 + 1] == 0x00)
                            || (bButtonInfo[iButtonIndex * 6 + 4] == 0xff && bButtonInfo[iButtonIndex * 6 + 4 + 1] == 0x01))
                        {
                            // A disabled button is shown as mouse function 0 with mouse entry 15,
                            // and its label gets the localized "DISABLE" string.
                            keyname[iIndex] = "DISABLE";
                            keyAssignment[iIndex].CbFunction.SelectedIndex = 0;
                            keyAssignment[iIndex].CbMouseFunction.SelectedIndex = 15;
                            break;
                        }
                        // The low byte of every decoded pair is kept, even when no table matches
                        // it. SaveChanged writes these three codes back for keyboard assignments.
                        keyAssignment[iIndex].My_code[j] = bButtonInfo[iButtonIndex * 6 + 4 + j * 2];
                        // The 25 system keys are tried first. The first match either starts the
                        // name and selects function 1, or appends " + name". For example, a system
                        // key in pair 0 and a normal key in pair 1 give "X + Y".
                        for (int i = 0; i < 25; ++i)
                        {
                            if (bButtonInfo[iButtonIndex * 6 + 4 + j * 2] == Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY[i]
                                && bButtonInfo[iButtonIndex * 6 + 4 + j * 2 + 1] == 0x00)
                            {
                                if (keyname[iIndex] == null)
                                {
                                    keyname[iIndex] = Define.KeyTable.KEY_NAME_SYSTEM_KEY[i];
                                    keyAssignment[iIndex].CbFunction.SelectedIndex = 1;
                                    keyAssignment[iIndex].TbKeyboardName.Text = keyname[iIndex];
                                    break;
                                }
                                else
                                {
                                    keyname[iIndex] += " + " + Define.KeyTable.KEY_NAME_SYSTEM_KEY[i];
                                    keyAssignment[iIndex].TbKeyboardName.Text = keyname[iIndex];
                                    break;
                                }
                            }
                        }
                        // Applies the same start-or-append rule to the 79 normal keys.
                        for (int i = 0; i < 79; ++i)
                        {
                            if (bButtonInfo[iButtonIndex * 6 + 4 + j * 2] == Define.KeyTable.MY_KEYBOARD_KEY[i]
                                && bButtonInfo[iButtonIndex * 6 + 4 + j * 2 + 1] == 0x00)
                            {
                                if (keyname[iIndex] == null)
                                {
                                    keyname[iIndex] = Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[i];
                                    keyAssignment[iIndex].CbFunction.SelectedIndex = 1;
                                    keyAssignment[iIndex].TbKeyboardName.Text = keyname[iIndex];
                                    break;
                                }
                                else
                                {
                                    keyname[iIndex] += " + " + Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[i];
                                    keyAssignment[iIndex].TbKeyboardName.Text = keyname[iIndex];
                                    break;
                                }
                            }
                        }

                        // Multimedia, Windows shortcut and mouse codes are looked for only in the
                        // first pair, so + j adds nothing here. These loops do not break and they
                        // assign rather than append. A match therefore replaces any keyboard name
                        // set above, and when several entries match, the last one wins.
                        if (j == 0)
                        {
                            for (int i = 0; i < 7; ++i)
                            {
                                if (bButtonInfo[iButtonIndex * 6 + 4 + j] == Define.KeyTable.MULTIMEDIA_KEY_CODE[i]
                                    && bButtonInfo[iButtonIndex * 6 + 4 + j + 1] == 0x00)
                                {
                                    keyname[iIndex] = Define.KeyTable.MULTIMEDIA[i];
                                    keyAssignment[iIndex].CbFunction.SelectedIndex = 4;
                                    keyAssignment[iIndex].CbMultimedia.SelectedIndex = i;
                                }
                            }
                            for (int i = 0; i < 6; ++i)
                            {
                                if (bButtonInfo[iButtonIndex * 6 + 4 + j] == Define.KeyTable.WINDOWS_SHORTCUTS_KEY_CODE[i]
                                    && bButtonInfo[iButtonIndex * 6 + 4 + j + 1] == 0x01)
                                {
                                    keyname[iIndex] = Define.KeyTable.WINDOWS_SHORTCUTS[i];
                                    keyAssignment[iIndex].CbFunction.SelectedIndex = 3;
                                    keyAssignment[iIndex].CbWindowsShortcuts.SelectedIndex = i;
                                }
                            }
                            for (int i = 0; i < 7; ++i)
                            {
                                // Mouse codes compare both bytes against the paired low and high
                                // tables.
                                if (bButtonInfo[iButtonIndex * 6 + 4 + j] == Define.KeyTable.MY_MOUSE_KEY_CODE_LOW[i]
                                    && bButtonInfo[iButtonIndex * 6 + 4 + j + 1] == Define.KeyTable.MY_MOUSE_KEY_CODE_HIGH[i])
                                {
                                    keyname[iIndex] = Define.KeyTable.MOUSE_NAME[i];
                                    keyAssignment[iIndex].CbFunction.SelectedIndex = 0;
                                    keyAssignment[iIndex].CbMouseFunction.SelectedIndex = i;
                                }
                            }
                        }
                    }
                }
            }
            // Labels 3 and 4 are crossed: label 3 shows index 3 and label 4 shows index 2. This
            // matches the mapping in Button_Click and SaveChanged.
            this.BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[0]);
            this.BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[1]);
            this.BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[3]);
            this.BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[2]);
            this.BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[4]);
        }
        /// <summary>
        /// Decodes Protocol.buttoninfo, numbers the templates, and disables Save, since the shown
        /// state has just been reloaded.
        /// </summary>
        public void CreateLabelButton()
        {
            LoadButtonSettings(Protocol.getInstance().buttoninfo);
            CreateLabelButton_Big();
            CreateLabelButton_Small();

            BtnSave.IsEnabled = false;
        }
        /// <summary>
        /// ApplyTemplate builds each button's template tree so that Template.FindName can return
        /// TbSerialNumber. If a lookup comes back null, the Text assignment throws, the catch logs
        /// it, and the remaining buttons go unnumbered.
        /// </summary>
        private void CreateLabelButton_Big()
        {
            try
            {
                this.BtnBigLabelButton1.ApplyTemplate();
                this.BtnBigLabelButton2.ApplyTemplate();
                this.BtnBigLabelButton3.ApplyTemplate();
                this.BtnBigLabelButton4.ApplyTemplate();
                this.BtnBigLabelButton5.ApplyTemplate();
                TextBlock textblock1 = BtnBigLabelButton1.Template.FindName("TbSerialNumber", BtnBigLabelButton1) as TextBlock;
                textblock1.Text = "1";
                TextBlock textblock2 = BtnBigLabelButton2.Template.FindName("TbSerialNumber", BtnBigLabelButton2) as TextBlock;
                textblock2.Text = "2";
                TextBlock textblock3 = BtnBigLabelButton3.Template.FindName("TbSerialNumber", BtnBigLabelButton3) as TextBlock;
                textblock3.Text = "3";
                TextBlock textblock4 = BtnBigLabelButton4.Template.FindName("TbSerialNumber", BtnBigLabelButton4) as TextBlock;
                textblock4.Text = "4";
                TextBlock textblock5 = BtnBigLabelButton5.Template.FindName("TbSerialNumber", BtnBigLabelButton5) as TextBlock;
                textblock5.Text = "5";
            }
            catch (Exception ex)
            {
                OutputDebugString("[Sica][Buttons][CreateLabelButton_Big] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Numbers the small buttons the same way. Big and small button n open the same dialog in
        /// Button_Click.
        /// </summary>
        private void CreateLabelButton_Small()
        {
            try
            {
                this.BtnSmallLabelButton1.ApplyTemplate();
                this.BtnSmallLabelButton2.ApplyTemplate();
                this.BtnSmallLabelButton3.ApplyTemplate();
                this.BtnSmallLabelButton4.ApplyTemplate();
                this.BtnSmallLabelButton5.ApplyTemplate();
                TextBlock textblock1 = BtnSmallLabelButton1.Template.FindName("TbSerialNumber", BtnSmallLabelButton1) as TextBlock;
                textblock1.Text = "1";
                TextBlock textblock2 = BtnSmallLabelButton2.Template.FindName("TbSerialNumber", BtnSmallLabelButton2) as TextBlock;
                textblock2.Text = "2";
                TextBlock textblock3 = BtnSmallLabelButton3.Template.FindName("TbSerialNumber", BtnSmallLabelButton3) as TextBlock;
                textblock3.Text = "3";
                TextBlock textblock4 = BtnSmallLabelButton4.Template.FindName("TbSerialNumber", BtnSmallLabelButton4) as TextBlock;
                textblock4.Text = "4";
                TextBlock textblock5 = BtnSmallLabelButton5.Template.FindName("TbSerialNumber", BtnSmallLabelButton5) as TextBlock;
                textblock5.Text = "5";
            }
            catch (Exception ex)
            {
                OutputDebugString("[Sica][Buttons][CreateLabelButton_Small] Exception: " + ex.Message.ToString());
            }
        }

        private void ResetKeyChange()
        {
            try
            {
            }
            catch (Exception ex)
            {
                OutputDebugString("[Sica][Buttons][ResetKeyChange] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Writes every button's selection to the device, one button at a time. Each pass builds a
        /// 64-byte packet: byte 0 is the command (0x42 for mouse functions, 0x43 otherwise), bytes
        /// 4-5 hold the button's address from MOUSE_KEY_CODE_LOW/HIGH, and the assigned code starts
        /// at byte 6. After that the method sleeps 50 ms and sends a 0x72 packet. Every button gets
        /// the 0x72 packet, even one whose selection wrote nothing.
        /// </summary>
        private void SaveChanged()
        {
            try
            {
                Protocol.getInstance().LoadSettings();
                for (int i = 0; i < NUMBER_OF_TOP_BUTTONS; ++i)
                {
                    // A new zeroed packet per button, so bytes written for one button are not
                    // carried into the next.
                    Byte[] MousePointerButton = new Byte[64];
                    int iIndex = 0;
                    // iIndex is the hardware slot. Array indices 2 and 3 swap, the same crossing
                    // as the labels, so index 2 writes to the address in table entry 3.
                    if (i == 2) iIndex = 3;
                    else if (i == 3) iIndex = 2;
                    else iIndex = i;

                    MousePointerButton[0] = 0x43;
                    MousePointerButton[1] = 0x00;
                    MousePointerButton[2] = 0x00;
                    MousePointerButton[3] = 0x00;

                    // Function 0 puts the two-byte mouse code into bytes 6-7. When no mouse entry
                    // is selected (-1), no packet is written for this function.
                    if (keyAssignment[i].CbFunction.SelectedIndex == 0)
                    {
                        if (keyAssignment[i].CbMouseFunction.SelectedIndex != -1)
                        {
                            MousePointerButton[0] = 0x42;
                            MousePointerButton[4] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_LOW[iIndex]);
                            MousePointerButton[5] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_HIGH[iIndex]);
                            MousePointerButton[6] = Convert.ToByte(Define.KeyTable.MY_MOUSE_KEY_CODE_LOW[keyAssignment[i].CbMouseFunction.SelectedIndex]);
                            MousePointerButton[7] = Convert.ToByte(Define.KeyTable.MY_MOUSE_KEY_CODE_HIGH[keyAssignment[i].CbMouseFunction.SelectedIndex]);
                            Protocol.getInstance().WriteData(MousePointerButton);
                            keyname[i] = Define.KeyTable.MOUSE_NAME[keyAssignment[i].CbMouseFunction.SelectedIndex];
                        }
                    }
                    if (keyAssignment[i].CbFunction.SelectedIndex == 1)
                    {
                        if (!keyAssignment[i].TbKeyboardName.Equals(""))
                        {
                            // A keyboard combination writes its three stored low bytes to bytes 6,
                            // 8 and 10. Bytes 7, 9 and 11 stay zero, which is the 0x00 second byte
                            // that LoadButtonSettings requires for keys.
                            MousePointerButton[4] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_LOW[iIndex]);
                            MousePointerButton[5] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_HIGH[iIndex]);
                            MousePointerButton[6] = Convert.ToByte(keyAssignment[i].My_code[0]);
                            MousePointerButton[8] = Convert.ToByte(keyAssignment[i].My_code[1]);
                            MousePointerButton[10] = Convert.ToByte(keyAssignment[i].My_code[2]);
                            Protocol.getInstance().WriteData(MousePointerButton);
                            keyname[i] = keyAssignment[i].TbKeyboardName.Text;
                        }
                    }
                    if (keyAssignment[i].CbFunction.SelectedIndex == 2)
                    {
                        if (!keyAssignment[i].TbKeyboardName.Equals(""))
                        {
                            #region macro
                            //從macro檔案中讀取巨集指令

                            string[] buffer = new string[1024];
                            string MacroStr, MacroLine;
                            int buf_size = 0;
                            // The macro file name is the text shown in the macro combo box. The
                            // file is read from MACRO_DIR with the .GMAC extension, one line per
                            // buffer slot, and the buffer has 1024 slots.
                            MacroStr = keyAssignment[i].CbMacro.SelectionBoxItem.ToString();

                            StreamReader sReader = new StreamReader(ElteVex.Define.MACRO_DIR + "\\" + MacroStr + ".GMAC");

                            while ((MacroLine = sReader.ReadLine()) != null)
                            {
                                buffer[buf_size] = MacroLine;
                                buf_size++;
                            }

                            if (buf_size > 0)
                            {
                                // Each line is widened by inserting '\0' after every character.
                                // For example, "AB" becomes "A\0B" at nSub00 = 1 (insert at 1),
                                // then "A\0B\0" at nSub00 = 2 (insert at 2+2-1 = 3). An empty line
                                // leaves its entry null, and the array's extra last slot is always
                                // null.
                                string[] forhead = new string[buf_size + 1];
                                int addr;
                                for (int nSub = 0; nSub < buf_size; ++nSub)
                                {
                                    for (int nSub00 = 1; nSub00 < buffer[nSub].Length + 1; nSub00++)
                                    {
                                        if (nSub00 == 1)
                                            forhead[nSub] = buffer[nSub].Insert(nSub00, "\0");
                                        else
                                            forhead[nSub] = forhead[nSub].Insert(nSub00 + nSub00 - 1, "\0");
                                    }
                                }

                                // The address is high * 256 + low for the hardware slot. For
                                // example, high 0x01 and low 0x20 give 288.
                                addr = Convert.ToInt32((Define.KeyTable.MOUSE_KEY_CODE_HIGH[iIndex] * 16 * 16) + Define.KeyTable.MOUSE_KEY_CODE_LOW[iIndex]);
                                Thread.Sleep(500);
                                Protocol.getInstance().SetMacro(addr, forhead);
                            }
                            #endregion
                            // The macro name and combo index are saved even when the file had no
                            // lines. LoadButtonSettings will therefore restore this button as a
                            // macro assignment.
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", MacroStr);
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Index", keyAssignment[i].CbMacro.SelectedIndex.ToString());
                            keyname[i] = MacroStr;

                        }
                    }
                    // Shortcuts write their code with second byte 0x01, and multimedia below
                    // writes 0x00. These mirror the second-byte tests in LoadButtonSettings.
                    if (keyAssignment[i].CbFunction.SelectedIndex == 3)
                    {
                        if (keyAssignment[i].CbWindowsShortcuts.SelectedIndex != -1)
                        {
                            MousePointerButton[4] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_LOW[iIndex]);
                            MousePointerButton[5] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_HIGH[iIndex]);
                            MousePointerButton[6] = Convert.ToByte(Define.KeyTable.WINDOWS_SHORTCUTS_KEY_CODE[keyAssignment[i].CbWindowsShortcuts.SelectedIndex]);
                            MousePointerButton[7] = 0x01;
                            Protocol.getInstance().WriteData(MousePointerButton);
                            keyname[i] = Define.KeyTable.WINDOWS_SHORTCUTS[keyAssignment[i].CbWindowsShortcuts.SelectedIndex];
                        }
                    }
                    if (keyAssignment[i].CbFunction.SelectedIndex == 4)
                    {
                        if (keyAssignment[i].CbMultimedia.SelectedIndex != -1)
                        {
                            MousePointerButton[4] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_LOW[iIndex]);
                            MousePointerButton[5] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_HIGH[iIndex]);
                            MousePointerButton[6] = Convert.ToByte(Define.KeyTable.MULTIMEDIA_KEY_CODE[keyAssignment[i].CbMultimedia.SelectedIndex]);
                            MousePointerButton[7] = 0x00;
                            Protocol.getInstance().WriteData(MousePointerButton);
                            keyname[i] = Define.KeyTable.MULTIMEDIA[keyAssignment[i].CbMultimedia.SelectedIndex];
                        }
                    }
                    // The 0x72 packet reuses the same buffer with bytes 0-8 zeroed. Bytes 9 onward
                    // keep whatever this button's assignment wrote.
                    System.Threading.Thread.Sleep(50);
                    MousePointerButton[0] = 0x72;
                    MousePointerButton[1] = 0x00;
                    MousePointerButton[2] = 0x00;
                    MousePointerButton[3] = 0x00;
                    MousePointerButton[4] = 0x00;
                    MousePointerButton[5] = 0x00;
                    MousePointerButton[6] = 0x00;
                    MousePointerButton[7] = 0x00;
                    MousePointerButton[8] = 0x00;
                    Protocol.getInstance().WriteData(MousePointerButton);
                    // Any non-macro assignment clears the stored macro name. Without this, the
                    // next load would keep showing the old macro instead of decoding the device
                    // bytes.
                    if (!(keyAssignment[i].CbFunction.SelectedIndex == 2))
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Sica][Buttons][SaveChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reloads labels and dialog selections from Protocol.buttoninfo through CreateLabelButton.
        /// </summary>
        private void LoadDefault()
        {
            try
            {
                ResetKeyChange();
                CreateLabelButton();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Sica][Buttons][LoadDefault] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Changes only the UI; nothing reaches the device until Save. Each dialog gets function 0
        /// with a default mouse entry. Indices 2 and 3 get entries 3 and 2, so with the crossed
        /// labels, label n shows MOUSE_NAME[n-1]. For example, label 3 shows index 3, whose entry
        /// is 2.
        /// </summary>
        private void LoadDefaultUI()
        {
            for (int i = 0; i < NUMBER_OF_TOP_BUTTONS; ++i)
            {
                keyAssignment[i].CbFunction.SelectedIndex = 0;
                if (i == 2) keyAssignment[i].CbMouseFunction.SelectedIndex = 3;
                else if (i == 3) keyAssignment[i].CbMouseFunction.SelectedIndex = 2;
                else keyAssignment[i].CbMouseFunction.SelectedIndex = i;
            }
            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]);
            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[1]);
            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[2]);
            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[3]);
            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[4]);
        }
        /// <summary>
        /// When the control becomes visible, it asks Protocol to load settings and then rebuilds
        /// the labels and dialog selections from Protocol.buttoninfo. Hiding the control does
        /// nothing.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    m_bLoadDefault = false;
                    Protocol.getInstance().LoadSettings();
                    CreateLabelButton();
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[SICA][Buttons][Buttons_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Counts the big labels whose displayed text equals the localized MOUSE_NAME[0]. The
        /// comparison is on translated strings, so any name that translates to the same text also
        /// counts. For example, if labels 1 and 4 show it, the result is 2.
        /// </summary>
        private int GetTheNumberOfLeftKeys()
        {
            int number = 0;
            if (BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                number++;
            if (BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                number++;
            if (BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                number++;
            if (BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                number++;
            if (BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                number++;
            return number;
        }

        /// <summary>
        /// Shared click handler for the big and small labels, Save and Default. A sender that is
        /// not a Button throws at the cast, and that exception is only logged.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // The warning is built on every click but shown only when the check below fails.
                Warning warning = new Warning(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Must have left-click button"));
                int number = GetTheNumberOfLeftKeys(); 
                if ((Button)sender == this.BtnBigLabelButton1 || (Button)sender == this.BtnSmallLabelButton1)
                {
                    
                    // Blocks editing the last label showing MOUSE_NAME[0]. If this label shows it
                    // and the count is 1 or less, the warning appears and no dialog opens. The
                    // warning text asks for a left-click button.
                    if (BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (number <= 1))
                    {
                        warning.ShowDialog();
                        return;
                    }
                    keyAssignment[0].SetButtonName(BtnBigLabelButton1, "Button 1");
                    keyAssignment[0].ShowDialog();
                }
                else if ((Button)sender == this.BtnBigLabelButton2 || (Button)sender == this.BtnSmallLabelButton2)
                {
                    if (BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (number <= 1))
                    {
                        warning.ShowDialog();
                        return;
                    }
                    keyAssignment[1].SetButtonName(BtnBigLabelButton2, "Button 2");
                    keyAssignment[1].ShowDialog();
                }
                else if ((Button)sender == BtnBigLabelButton3 || (Button)sender == this.BtnSmallLabelButton3)
                {
                    if (BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (number <= 1))
                    {
                        warning.ShowDialog();
                        return;
                    }
                    // Label 3 edits index 3 under the name "Button 4", and label 4 edits index 2
                    // as "Button 3". This is the same crossing used when loading and saving.
                    keyAssignment[3].SetButtonName(BtnBigLabelButton3, "Button 4");
                    keyAssignment[3].ShowDialog();
                }
                else if ((Button)sender == this.BtnBigLabelButton4 || (Button)sender == this.BtnSmallLabelButton4)
                {
                    if (BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (number <= 1))
                    {
                        warning.ShowDialog();
                        return;
                    }
                    keyAssignment[2].SetButtonName(BtnBigLabelButton4, "Button 3");
                    keyAssignment[2].ShowDialog();
                }
                else if ((Button)sender == BtnBigLabelButton5 || (Button)sender == BtnSmallLabelButton5)
                {
                    if (BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && (number <= 1))
                    {
                        warning.ShowDialog();
                        return;
                    }
                    keyAssignment[4].SetButtonName(BtnBigLabelButton5, "Button 5");
                    keyAssignment[4].ShowDialog();
                }
                else if ((Button)sender == this.BtnSave)
                {
                    // Save writes to the device and then disables itself. In this file, only the
                    // Default click enables it again.
                    SaveChanged();
                    this.BtnSave.IsEnabled = false;
                }
                else if ((Button)sender == this.BtnDefault)
                {
                    // Default fills in the UI only and enables Save, so the defaults reach the
                    // device only after a Save click.
                    m_bLoadDefault = true;
                    LoadDefaultUI();
                    this.BtnSave.IsEnabled = true;
                }
                else {
                    m_bLoadDefault = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[SICA][Buttons][Button_Click] Exception: " + ex.Message.ToString());
            }

        }
    }
}
