/*
 * Runs the button-assignment page of a WPF settings screen for an eight-button device. It reads
 * current key codes through Protocol and per-button INI entries, then shows them on eight large
 * and eight small numbered buttons and in one KeyAssignment dialog per button. Loading goes
 * through CreateLabelButton: it fetches m_keyCode and then runs several Check passes in a fixed
 * order, and a later pass overwrites what an earlier one set for a slot. Clicking a button marks
 * its slot changed and opens its dialog. Save walks all eight dialogs, calls ChangeKey for the
 * marked slots (or for all slots after Default), writes INI entries, saves the profile and
 * re-reads the key codes.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Runtime.InteropServices;

namespace P508
{
    public partial class Buttons : UserControl
    {
        /// <summary>
        /// Set by the Default button and cleared on Save, on becoming visible and on any other
        /// unmatched click. While it is true, SaveChanged sends ChangeKey for every slot, not just
        /// the slots marked in m_bkeyAssignmentChange.
        /// </summary>
        private bool m_bLoadDefault = false;
        /// <summary>
        /// Snapshot of the device's current code for each physical button, taken from
        /// Protocol.GetKeyInfo in CreateLabelButton and again at the end of SaveChanged. The mouse,
        /// device-keyboard and multimedia passes compare against it, so it must be fetched before
        /// they run.
        /// </summary>
        private KeyCode m_keyCode;

        /// <summary>
        /// One dialog per slot, indexed 0 to 7 for Button 1 to Button 8. The same instances are
        /// reused on every click, so their combo selections are the state that SaveChanged reads.
        /// </summary>
        public KeyAssignment[] keyAssignment = new KeyAssignment[8];
        /// <summary>
        /// Per-slot dirty flags. A flag is set when that slot's dialog is opened, even if nothing
        /// is changed in it, and is cleared only after SaveChanged sends ChangeKey for that slot.
        /// </summary>
        private bool[] m_bkeyAssignmentChange = new bool[8];

        /// <summary>
        /// Win32 call that hands a string to an attached debugger. Every catch block in this class
        /// reports through it rather than showing the user anything.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        /// <summary>
        /// Holds the last Buttons built, because the constructor assigns it as well.
        /// </summary>
        private static Buttons m_instance = null;

        /// <summary>
        /// Builds the control only when none exists yet. Because the constructor also assigns
        /// m_instance, an instance created from XAML is the one returned afterwards, and any later
        /// new Buttons replaces it.
        /// </summary>
        public static Buttons getInstance()
        {
            if (m_instance == null)
                m_instance = new Buttons();
            return m_instance;
        }

        public Buttons()
        {
            // InitializeComponent must run first, because the visibility handler, the dialogs and
            // BtnSave all rely on the fields it generates. Any failure is only logged, which
            // leaves a partly built control.
            try
            {
                InitializeComponent();
                //add event handler for visible changed
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // Assigned here as well as in getInstance, so a control created by the XAML loader
                // becomes the shared instance.
                m_instance = this;

                // The dialogs are built once here, before any Check pass can write into their
                // combo boxes.
                CreateKeyAssignment();

                // Save starts disabled; in this class only the Default button enables it.
                BtnSave.IsEnabled = false;
            }catch(Exception e)
            {
                OutputDebugString("[P508][Buttons] Exception: " + e.Message.ToString());
            }
        }

        public void LoadMultiLanguages()
        {
            // The captions are looked up by key in the current language code.
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");

            // Rebuilding the labels also re-reads the device state and disables Save, so switching
            // language discards unsaved edits.
            CreateLabelButton();
        }

        private void CreateKeyAssignment()
        {
            try
            {
                // Each dialog starts hidden and topmost, so ShowDialog in Button_Click later
                // raises it above other windows. If a failure occurs partway, the remaining slots
                // stay null and the Check passes throw when they reach those slots.
                for (int index = 0; index < keyAssignment.Length; index++)
                {
                    keyAssignment[index] = new KeyAssignment();
                    keyAssignment[index].Topmost = true;
                    keyAssignment[index].Visibility = Visibility.Hidden;
                }
            }catch(Exception e)
            {
                OutputDebugString("[P508][Buttons][CreateKeyAssignment] Exception: " + e.Message.ToString());
            }
        }

        public void CreateLabelButton()
        {
            // Order matters here: m_keyCode is refreshed before the large-label pass, which reads
            // it. The small labels only get their numbers.
            m_keyCode = Protocol.getInstance().GetKeyInfo();
            CreateLabelButton_Big();
            CreateLabelButton_Small();

            Protocol.getInstance().LoadMacroSetting();

            // Save is disabled because the UI now matches the device and INI state again.
            BtnSave.IsEnabled = false;
        }

        private void CreateLabelButton_Big()
        {
            // Numbers the eight large buttons, then runs six passes that may each overwrite a
            // slot's label and its dialog's function: mouse codes, INI keyboard entries, device
            // keyboard codes, multimedia codes, INI macro entries and INI shortcut entries. The
            // last pass that matches a slot decides what it shows. For example, a slot whose INI
            // says macro ends up showing the macro name even if its device code matched the mouse
            // table.
            try
            {
                // ApplyTemplate forces each template to be built now. Before that,
                // Template.FindName finds nothing, the as-cast gives null, and setting Text
                // throws, which would skip every later step in this try block.
                BtnBigLabelButton1.ApplyTemplate();
                BtnBigLabelButton2.ApplyTemplate();
                BtnBigLabelButton3.ApplyTemplate();
                BtnBigLabelButton4.ApplyTemplate();
                BtnBigLabelButton5.ApplyTemplate();
                BtnBigLabelButton6.ApplyTemplate();
                BtnBigLabelButton7.ApplyTemplate();
                BtnBigLabelButton8.ApplyTemplate();

                // TbSerialNumber is a named part inside the button template, so it is reached
                // through the template and not as a field of this class.
                TextBlock TbButton1 = BtnBigLabelButton1.Template.FindName("TbSerialNumber", BtnBigLabelButton1) as TextBlock;
                TbButton1.Text = "1";
                TextBlock TbButton2 = BtnBigLabelButton2.Template.FindName("TbSerialNumber", BtnBigLabelButton2) as TextBlock;
                TbButton2.Text = "2";
                TextBlock TbButton3 = BtnBigLabelButton3.Template.FindName("TbSerialNumber", BtnBigLabelButton3) as TextBlock;
                TbButton3.Text = "3";
                TextBlock TbButton4 = BtnBigLabelButton4.Template.FindName("TbSerialNumber", BtnBigLabelButton4) as TextBlock;
                TbButton4.Text = "4";
                TextBlock TbButton5 = BtnBigLabelButton5.Template.FindName("TbSerialNumber", BtnBigLabelButton5) as TextBlock;
                TbButton5.Text = "5";
                TextBlock TbButton6 = BtnBigLabelButton6.Template.FindName("TbSerialNumber", BtnBigLabelButton6) as TextBlock;
                TbButton6.Text = "6";
                TextBlock TbButton7 = BtnBigLabelButton7.Template.FindName("TbSerialNumber", BtnBigLabelButton7) as TextBlock;
                TbButton7.Text = "7";
                TextBlock TbButton8 = BtnBigLabelButton8.Template.FindName("TbSerialNumber", BtnBigLabelButton8) as TextBlock;
                TbButton8.Text = "8";

                // An exception in any pass ends this try block, so the later passes do not run for
                // any slot. CheckKeyboardOptions_Key has no handler of its own, so an exception
                // there stops the rest in the same way.
                CheckMouseOptions();
                CheckKeyboardOptions();
                CheckKeyboardOptions_Key();
                CheckMultimediaOptions();
                CheckMacroOptions();
                CheckWindowsShortcutsOptions();
            }catch(Exception e)
            {
                OutputDebugString("[P508][Buttons][CreateLabelButton_Big] Exception: " + e.Message.ToString());
            }
        }

        private void CheckMouseOptions()
        {
            try
            {
                // For each entry of the mouse table, checks all eight device codes. A slot whose
                // code equals MOUSE_KEY_CODE[i] shows the localized MOUSE_NAME[i] and gets
                // function 0 with mouse entry i selected. For instance, if iDPI equals
                // MOUSE_KEY_CODE[2], button 6 shows MOUSE_NAME[2] and its mouse combo is set to 2.
                // A slot with no match is left untouched, and if the table held a code twice, the
                // later index would win.
                for (int index = 0; index < Define.KeyTable.MOUSE_KEY_CODE.Length; index++)
                {
                    // The eight fields map in order to dialog slots 0 to 7 and to
                    // BtnBigLabelButton1 to 8; every pass below repeats this same mapping.
                    if (m_keyCode.iLeftButton == Define.KeyTable.MOUSE_KEY_CODE[index])
                    {
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[index]);
                        keyAssignment[0].CbFunction.SelectedIndex = 0;
                        keyAssignment[0].CbMouseFunction.SelectedIndex = index;
                    }

                    if (m_keyCode.iRightButton == Define.KeyTable.MOUSE_KEY_CODE[index])
                    {
                        BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[index]);
                        keyAssignment[1].CbFunction.SelectedIndex = 0;
                        keyAssignment[1].CbMouseFunction.SelectedIndex = index;
                    }

                    if (m_keyCode.iMiddleButton == Define.KeyTable.MOUSE_KEY_CODE[index])
                    {
                        BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[index]);
                        keyAssignment[2].CbFunction.SelectedIndex = 0;
                        keyAssignment[2].CbMouseFunction.SelectedIndex = index;
                    }

                    if (m_keyCode.iScrollUp == Define.KeyTable.MOUSE_KEY_CODE[index])
                    {
                        BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[index]);
                        keyAssignment[3].CbFunction.SelectedIndex = 0;
                        keyAssignment[3].CbMouseFunction.SelectedIndex = index;
                    }

                    if (m_keyCode.iScrollDown == Define.KeyTable.MOUSE_KEY_CODE[index])
                    {
                        BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[index]);
                        keyAssignment[4].CbFunction.SelectedIndex = 0;
                        keyAssignment[4].CbMouseFunction.SelectedIndex = index;
                    }

                    if (m_keyCode.iDPI == Define.KeyTable.MOUSE_KEY_CODE[index])
                    {
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[index]);
                        keyAssignment[5].CbFunction.SelectedIndex = 0;
                        keyAssignment[5].CbMouseFunction.SelectedIndex = index;
                    }

                    if (m_keyCode.iLeftBack == Define.KeyTable.MOUSE_KEY_CODE[index])
                    {
                        BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[index]);
                        keyAssignment[6].CbFunction.SelectedIndex = 0;
                        keyAssignment[6].CbMouseFunction.SelectedIndex = index;
                    }

                    if (m_keyCode.iLeftFront == Define.KeyTable.MOUSE_KEY_CODE[index])
                    {
                        BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[index]);
                        keyAssignment[7].CbFunction.SelectedIndex = 0;
                        keyAssignment[7].CbMouseFunction.SelectedIndex = index;
                    }
                }
            }catch(Exception e)
            {
                OutputDebugString("[P508][Buttons][CheckMouseOptions] Exception: " + e.Message.ToString());
            }
        }

        private void CheckKeyboardOptions()
        {
            try
            {
                // Restores keyboard assignments from the INI file, not from the device. For each
                // slot whose section Button N has Function Index 1, it selects the keyboard
                // function and shows the Display entry, looked up as a language key, in both the
                // dialog and the large button. It also calls reSetCombinedKey on the dialog. Slot
                // index 0 reads section Button 1, and so on.
                for (int index = 0; index < keyAssignment.Length; index++)
                {
                    // Convert.ToInt32 throws on text that is not a number. The catch then ends the
                    // loop, so the later slots keep whatever the mouse pass set.
                    int iFunctionIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Function Index"));

                    if (iFunctionIndex == 1) //is keyboard
                    {
                        keyAssignment[index].CbFunction.SelectedIndex = iFunctionIndex;
                        keyAssignment[index].TbKeyboardName.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Display"));
                        keyAssignment[index].reSetCombinedKey();

                        // At most one of these eight lines matches per iteration, and each
                        // re-reads Display from the INI file.
                        if (index == 0) BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Display"));
                        if (index == 1) BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Display"));
                        if (index == 2) BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Display"));
                        if (index == 3) BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Display"));
                        if (index == 4) BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Display"));
                        if (index == 5) BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Display"));
                        if (index == 6) BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Display"));
                        if (index == 7) BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Display"));
                    }
                }
            }catch(Exception e)
            {
                OutputDebugString("[P508][Buttons][CheckKeyboardOptions] Exception: " + e.Message.ToString());
            }
        }

        private void CheckKeyboardOptions_Key()
        {
            // Scans the 16 by 8 KEY_CODE table. For each slot whose device code equals a cell, it
            // selects the keyboard function and shows that cell's KEY_NAME, unlocalized, in both
            // the large button and the dialog. It runs after CheckKeyboardOptions, so a device
            // code found in the table replaces the INI Display text for that slot. The bounds 16
            // and 8 are fixed here and must match the table's shape.
            for (int indexH = 0; indexH < 16; indexH++)
            {
                for (int indexW = 0; indexW < 8; indexW++)
                {
                    if (m_keyCode.iLeftButton == Define.KeyTable.KEY_CODE[indexH, indexW])
                    {
                        keyAssignment[0].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton1.Content = Define.KeyTable.KEY_NAME[indexH, indexW];
                        keyAssignment[0].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[indexH, indexW];
                    }

                    if (m_keyCode.iRightButton == Define.KeyTable.KEY_CODE[indexH, indexW])
                    {
                        keyAssignment[1].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton2.Content = Define.KeyTable.KEY_NAME[indexH, indexW];
                        keyAssignment[1].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[indexH, indexW];
                    }

                    if (m_keyCode.iMiddleButton == Define.KeyTable.KEY_CODE[indexH, indexW])
                    {
                        keyAssignment[2].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton3.Content = Define.KeyTable.KEY_NAME[indexH, indexW];
                        keyAssignment[2].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[indexH, indexW];
                    }

                    if (m_keyCode.iScrollUp == Define.KeyTable.KEY_CODE[indexH, indexW])
                    {
                        keyAssignment[3].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton4.Content = Define.KeyTable.KEY_NAME[indexH, indexW];
                        keyAssignment[3].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[indexH, indexW];
                    }

                    if (m_keyCode.iScrollDown == Define.KeyTable.KEY_CODE[indexH, indexW])
                    {
                        keyAssignment[4].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton5.Content = Define.KeyTable.KEY_NAME[indexH, indexW];
                        keyAssignment[4].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[indexH, indexW];
                    }

                    if (m_keyCode.iDPI == Define.KeyTable.KEY_CODE[indexH, indexW])
                    {
                        keyAssignment[5].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton6.Content = Define.KeyTable.KEY_NAME[indexH, indexW];
                        keyAssignment[5].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[indexH, indexW];
                    }

                    if (m_keyCode.iLeftBack == Define.KeyTable.KEY_CODE[indexH, indexW])
                    {
                        keyAssignment[6].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton7.Content = Define.KeyTable.KEY_NAME[indexH, indexW];
                        keyAssignment[6].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[indexH, indexW];
                    }

                    if (m_keyCode.iLeftFront == Define.KeyTable.KEY_CODE[indexH, indexW])
                    {
                        keyAssignment[7].CbFunction.SelectedIndex = 1;
                        BtnBigLabelButton8.Content = Define.KeyTable.KEY_NAME[indexH, indexW];
                        keyAssignment[7].TbKeyboardName.Text = Define.KeyTable.KEY_NAME[indexH, indexW];
                    }
                }
            }
        }

        private void CheckMacroOptions()
        {
            try
            {
                // For each slot whose INI Function Index is 2, selects the macro function and
                // looks up its Macro Name among the .GMAC files in the macro folder.
                for (int index = 0; index < keyAssignment.Length; index++)
                {
                    int iFunctionIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Function Index"));
                    if (iFunctionIndex == 2) //is macro
                    {
                        keyAssignment[index].CbFunction.SelectedIndex = iFunctionIndex;
                        string sMacroName = IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Macro Name");
                        // The position of the matching file in the folder listing becomes the
                        // macro combo index, so the combo's items must be in the same order as
                        // this listing. With files A.GMAC and B.GMAC and Macro Name B, the loop
                        // counts past A and selects index 1.
                        int iMacroNameIndex = 0;
                        bool bFindMacroName = false;
                        // Without the macro folder the search is skipped, and the slot is treated
                        // as not found.
                        if (System.IO.Directory.Exists(ElteVex.Define.MACRO_DIR))
                        {
                            foreach (string sFile in System.IO.Directory.GetFileSystemEntries(ElteVex.Define.MACRO_DIR, "*.GMAC"))
                            {
                                // String.Equals here is an exact, case-sensitive comparison of the
                                // file name without its extension.
                                if (System.IO.Path.GetFileNameWithoutExtension(sFile).Equals(sMacroName))
                                {
                                    bFindMacroName = true;
                                    break;
                                }

                                iMacroNameIndex++;
                            }

                        }
                        
                        // When the folder is missing or no file matches, the selection is cleared,
                        // the label becomes empty, and the stale Macro Name is erased from the INI
                        // file, so the next load finds nothing to look up.
                        if (bFindMacroName)
                            keyAssignment[index].CbMacro.SelectedIndex = iMacroNameIndex;
                        else
                        {
                            keyAssignment[index].CbMacro.SelectedIndex = -1;
                            sMacroName = "";
                            //delete ini info
                            IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Macro Name", "");
                        }

                        if (index == 0) BtnBigLabelButton1.Content = sMacroName;
                        else if (index == 1) BtnBigLabelButton2.Content = sMacroName;
                        else if (index == 2) BtnBigLabelButton3.Content = sMacroName;
                        else if (index == 3) BtnBigLabelButton4.Content = sMacroName;
                        else if (index == 4) BtnBigLabelButton5.Content = sMacroName;
                        else if (index == 5) BtnBigLabelButton6.Content = sMacroName;
                        else if (index == 6) BtnBigLabelButton7.Content = sMacroName;
                        else if (index == 7) BtnBigLabelButton8.Content = sMacroName;
                    }
                    
                }
            }catch(Exception e)
            {
                OutputDebugString("[P508][Buttons][CheckMacroOptions] Exception: " + e.Message.ToString());
            }
        }

        private void CheckWindowsShortcutsOptions()
        {
            try
            {
                // For each slot whose INI Function Index is 3, selects the shortcut function,
                // restores the combo index from Windows shortcut Index, and shows the selected
                // item's text, looked up as a language key, on the large button.
                for (int index = 0; index < keyAssignment.Length; index++)
                {
                    int FunctionIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Function Index"));
                    if (FunctionIndex == 3) //is Windows shortcuts
                    {
                        keyAssignment[index].CbFunction.SelectedIndex = FunctionIndex;
                        // SaveChanged writes -1 to this entry for mouse and multimedia slots, and
                        // for keyboard slots it sends, so it is read only for slots of function 3.
                        int FunctionShortcutsIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (index + 1).ToString(), "Windows shortcut Index"));
                        keyAssignment[index].CbWindowsShortcuts.SelectedIndex = FunctionShortcutsIndex;

                        // The label reads back the item chosen just above, so the stored index and
                        // the combo's item order must agree.
                        if (index == 0) BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[index].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (index == 1) BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[index].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (index == 2) BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[index].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (index == 3) BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[index].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (index == 4) BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[index].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (index == 5) BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[index].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (index == 6) BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[index].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        else if (index == 7) BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[index].CbWindowsShortcuts.SelectionBoxItem.ToString());
                    }

                }
            }
            catch (Exception e)
            {
                OutputDebugString("[P508][Buttons][CheckWindowsShortcutsOptions] Exception: " + e.Message.ToString());
            }
        }
        private void CheckMultimediaOptions()
        {
            try
            {
                // Works like the mouse pass, but against the multimedia table. A slot whose device
                // code equals MULTIMEDIA_KEY_CODE[i] shows the localized MULTIMEDIA[i] and gets
                // function 4 with multimedia entry i selected. It runs after both keyboard passes,
                // so a code found here replaces their label for that slot.
                for (int index = 0; index < Define.KeyTable.MULTIMEDIA_KEY_CODE.Length; index++)
                {
                    if (m_keyCode.iLeftButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[index])
                    {
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[index]);
                        keyAssignment[0].CbFunction.SelectedIndex = 4;
                        keyAssignment[0].CbMultimedia.SelectedIndex = index;
                    }

                    if (m_keyCode.iRightButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[index])
                    {
                        BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[index]);
                        keyAssignment[1].CbFunction.SelectedIndex = 4;
                        keyAssignment[1].CbMultimedia.SelectedIndex = index;
                    }

                    if (m_keyCode.iMiddleButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[index])
                    {
                        BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[index]);
                        keyAssignment[2].CbFunction.SelectedIndex = 4;
                        keyAssignment[2].CbMultimedia.SelectedIndex = index;
                    }

                    if (m_keyCode.iScrollUp == Define.KeyTable.MULTIMEDIA_KEY_CODE[index])
                    {
                        BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[index]);
                        keyAssignment[3].CbFunction.SelectedIndex = 4;
                        keyAssignment[3].CbMultimedia.SelectedIndex = index;
                    }

                    if (m_keyCode.iScrollDown == Define.KeyTable.MULTIMEDIA_KEY_CODE[index])
                    {
                        BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[index]);
                        keyAssignment[4].CbFunction.SelectedIndex = 4;
                        keyAssignment[4].CbMultimedia.SelectedIndex = index;
                    }

                    if (m_keyCode.iDPI == Define.KeyTable.MULTIMEDIA_KEY_CODE[index])
                    {
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[index]);
                        keyAssignment[5].CbFunction.SelectedIndex = 4;
                        keyAssignment[5].CbMultimedia.SelectedIndex = index;
                    }

                    if (m_keyCode.iLeftBack == Define.KeyTable.MULTIMEDIA_KEY_CODE[index])
                    {
                        BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[index]);
                        keyAssignment[6].CbFunction.SelectedIndex = 4;
                        keyAssignment[6].CbMultimedia.SelectedIndex = index;
                    }

                    if (m_keyCode.iLeftFront == Define.KeyTable.MULTIMEDIA_KEY_CODE[index])
                    {
                        BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[index]);
                        keyAssignment[7].CbFunction.SelectedIndex = 4;
                        keyAssignment[7].CbMultimedia.SelectedIndex = index;
                    }
                }

            }
            catch (Exception e)
            {
                OutputDebugString("[P508][Buttons][CheckMultimediaOptions] Exception: " + e.Message.ToString());
            }
        }

        private void CreateLabelButton_Small()
        {
            try
            {
                // Gives the eight small buttons the same serial numbers as the large ones. Their
                // labels are never set here, and Button_Click routes a click on one of them to the
                // same slot as the matching large button.
                BtnSmallLabelButton1.ApplyTemplate();
                BtnSmallLabelButton2.ApplyTemplate();
                BtnSmallLabelButton3.ApplyTemplate();
                BtnSmallLabelButton4.ApplyTemplate();
                BtnSmallLabelButton5.ApplyTemplate();
                BtnSmallLabelButton6.ApplyTemplate();
                BtnSmallLabelButton7.ApplyTemplate();
                BtnSmallLabelButton8.ApplyTemplate();

                TextBlock TbButton1 = BtnSmallLabelButton1.Template.FindName("TbSerialNumber", BtnSmallLabelButton1) as TextBlock;
                TbButton1.Text = "1";
                TextBlock TbButton2 = BtnSmallLabelButton2.Template.FindName("TbSerialNumber", BtnSmallLabelButton2) as TextBlock;
                TbButton2.Text = "2";
                TextBlock TbButton3 = BtnSmallLabelButton3.Template.FindName("TbSerialNumber", BtnSmallLabelButton3) as TextBlock;
                TbButton3.Text = "3";
                TextBlock TbButton4 = BtnSmallLabelButton4.Template.FindName("TbSerialNumber", BtnSmallLabelButton4) as TextBlock;
                TbButton4.Text = "4";
                TextBlock TbButton5 = BtnSmallLabelButton5.Template.FindName("TbSerialNumber", BtnSmallLabelButton5) as TextBlock;
                TbButton5.Text = "5";
                TextBlock TbButton6 = BtnSmallLabelButton6.Template.FindName("TbSerialNumber", BtnSmallLabelButton6) as TextBlock;
                TbButton6.Text = "6";
                TextBlock TbButton7 = BtnSmallLabelButton7.Template.FindName("TbSerialNumber", BtnSmallLabelButton7) as TextBlock;
                TbButton7.Text = "7";
                TextBlock TbButton8 = BtnSmallLabelButton8.Template.FindName("TbSerialNumber", BtnSmallLabelButton8) as TextBlock;
                TbButton8.Text = "8";
            }catch(Exception e)
            {
                OutputDebugString("[P508][Buttons][CreateLabelButton_Small] Exception: " + e.Message.ToString());
            }
        }

        private void ResetKeyChange()
        {
            try
            {
                // Sends ChangeKey with a fixed code as both source and target for each button
                // whose current code differs from that code, then saves the profile. The
                // comparison uses the m_keyCode snapshot, so it reflects the device state at the
                // last load or save.
                if (m_keyCode.iLeftButton != 0x1F0)
                    Protocol.getInstance().ChangeKey(0x1F0, 0x1F0);
                if (m_keyCode.iRightButton != 0x1F1)
                    Protocol.getInstance().ChangeKey(0x1F1, 0x1F1);
                if (m_keyCode.iMiddleButton != 0x1F2)
                    Protocol.getInstance().ChangeKey(0x1F2, 0x1F2);
                if (m_keyCode.iScrollUp != 0x1E8)
                    Protocol.getInstance().ChangeKey(0x1E8, 0x1E8);
                if (m_keyCode.iScrollDown != 0x1E9)
                    Protocol.getInstance().ChangeKey(0x1E9, 0x1E9);
                if (m_keyCode.iDPI != 0x1E6)
                    Protocol.getInstance().ChangeKey(0x1E6, 0x1E6);
                if (m_keyCode.iLeftBack != 0x1E4)
                    Protocol.getInstance().ChangeKey(0x1E4, 0x1E4);
                if (m_keyCode.iLeftFront != 0x1E5)
                    Protocol.getInstance().ChangeKey(0x1E5, 0x1E5);

                // The profile is saved once after all eight checks, even when none of them sent
                // anything.
                Protocol.getInstance().SaveProfile();
            }catch(Exception e)
            {
                OutputDebugString("[P508][Buttons][ResetKeyChange] Exception: " + e.Message.ToString());
            }
        }

        private void SaveChanged()
        {
            try
            {
                // Writes the dialog selections back. For each slot it builds a target code from
                // the chosen function, updates the slot's INI section, and calls ChangeKey only
                // when the slot is marked changed or defaults were loaded. It then saves the
                // profile, reloads the macro settings and refreshes m_keyCode. Unlike the other
                // methods here, it rethrows after logging, so Button_Click skips disabling Save.
                int iOriginValue = 0;
                int iChangeValue = 0;
                for (int index = 0; index < keyAssignment.Length; index++)
                {
                    // The slot index doubles as the position of that button's own code in the
                    // mouse table, so the first eight MOUSE_KEY_CODE entries must follow the
                    // button order. Slot 3, for example, always sends MOUSE_KEY_CODE[3] as its
                    // source.
                    iOriginValue = Define.KeyTable.MOUSE_KEY_CODE[index];
                    if (keyAssignment[index].CbFunction.SelectedIndex == 0) //default as mouse
                    {
                        // A mouse combo with no selection (-1) makes this index throw. That ends
                        // the loop, skips SaveProfile, and passes the exception to the caller.
                        iChangeValue = Define.KeyTable.MOUSE_KEY_CODE[keyAssignment[index].CbMouseFunction.SelectedIndex];
                        // The INI entries for a mouse slot are rewritten on every save, whether or
                        // not the slot was marked changed.
                        IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Function Index", "0");
                        IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Windows shortcut Index", "-1");

                        if (m_bkeyAssignmentChange[index] || m_bLoadDefault)
                        {
                            Protocol.getInstance().ChangeKey(iOriginValue, iChangeValue);
                            // Clearing the flag after ChangeKey keeps the next save from resending
                            // this slot.
                            m_bkeyAssignmentChange[index] = false;
                        }
                    }
                    else if (keyAssignment[index].CbFunction.SelectedIndex == 1) //keyboard
                    {
                        iOriginValue = Define.KeyTable.MOUSE_KEY_CODE[index];

                        // A single key is translated by finding its virtual-key value in
                        // VIRTUAL_KEY_CODE and taking KEY_CODE at the same row and column. For
                        // example, a match at [3,5] sends KEY_CODE[3,5]. If nothing matches, the
                        // target stays MOUSE_KEY_CODE[9].
                        if (keyAssignment[index].keyboard_count == 1)
                        {
                            bool bFind = false;
                            iChangeValue = Define.KeyTable.MOUSE_KEY_CODE[9];
                            for (int indexH = 0; indexH < 16; indexH++)
                            {
                                // bFind lets the outer loop stop as soon as the inner loop has
                                // found the first matching cell.
                                if (bFind)
                                    break;
                                for (int indexW = 0; indexW < 8; indexW++)
                                {
                                    if (Define.KeyTable.VIRTUAL_KEY_CODE[indexH, indexW] == keyAssignment[index].sBuffer_code[0])
                                    {
                                        iChangeValue = Define.KeyTable.KEY_CODE[indexH, indexW];
                                        bFind = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else //combined key
                        {
                            // Any key count other than one, including zero, sends this same code.
                            // The individual keys are kept only in the INI KeyboardKeyCode entries
                            // written below.
                            iChangeValue = Define.KeyTable.MOUSE_KEY_CODE[9]; //combined key
                        }

                        // Unlike the mouse branch, this branch writes the INI section only when
                        // the slot is sent, including the key count and the three buffered key
                        // codes.
                        if (m_bkeyAssignmentChange[index] || m_bLoadDefault)
                        {
                            Protocol.getInstance().ChangeKey(iOriginValue, iChangeValue);
                            IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Function Index", "1");
                            IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Macro Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Macro Name", "");
                            IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Windows shortcut Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Select Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "display", keyAssignment[index].TbKeyboardName.Text);
                            // code stores the slot's source value, not the target value.
                            IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "code", Convert.ToString(iOriginValue));
                            IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "KeyboardKeyCount", keyAssignment[index].keyboard_count.ToString());
                            IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "KeyboardKeyCode_1", keyAssignment[index].sBuffer_code[0].ToString());
                            IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "KeyboardKeyCode_2", keyAssignment[index].sBuffer_code[1].ToString());
                            IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "KeyboardKeyCode_3", keyAssignment[index].sBuffer_code[2].ToString());
                            
                            m_bkeyAssignmentChange[index] = false;
                        }
                    
                    }
                    else if (keyAssignment[index].CbFunction.SelectedIndex == 2) //macro
                    {
                        IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Windows shortcut Index", "-1");
                        IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Function index", "2");
                        // Stores the name shown in the macro combo, which CheckMacroOptions later
                        // matches against the .GMAC file names.
                        IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Macro Name", keyAssignment[index].CbMacro.SelectionBoxItem.ToString());

                        if (m_bkeyAssignmentChange[index] || m_bLoadDefault)
                        {
                            // Macro and shortcut slots both send the same fixed target 0x1FF, so
                            // only the INI entries record which of the two was chosen.
                            Protocol.getInstance().ChangeKey(iOriginValue, 0x1FF);
                            m_bkeyAssignmentChange[index] = false;
                        }
                    }
                    else if (keyAssignment[index].CbFunction.SelectedIndex == 3) //Windows shortcuts
                    {
                        IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Function index", "3");
                        IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Windows shortcut index", keyAssignment[index].CbWindowsShortcuts.SelectedIndex.ToString());

                        if (m_bkeyAssignmentChange[index] || m_bLoadDefault)
                        {
                            Protocol.getInstance().ChangeKey(iOriginValue, 0x1FF);
                            m_bkeyAssignmentChange[index] = false;
                        }
                    }
                    else if (keyAssignment[index].CbFunction.SelectedIndex == 4) //multmedia
                    {
                        // The multimedia combo index picks the target code; CheckMultimediaOptions
                        // maps a device code back to the same index.
                        iChangeValue = Define.KeyTable.MULTIMEDIA_KEY_CODE[keyAssignment[index].CbMultimedia.SelectedIndex];
                        IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Function Index", "4");
                        IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (index + 1).ToString(), "Windows shortcut Index", "-1");

                        if (m_bkeyAssignmentChange[index] || m_bLoadDefault)
                        {
                            Protocol.getInstance().ChangeKey(iOriginValue, iChangeValue);
                            m_bkeyAssignmentChange[index] = false;
                        }
                    }
                    
                }
                // These calls run once, after the loop. If the loop throws, ChangeKey calls
                // already sent for earlier slots are not followed by SaveProfile.
                Protocol.getInstance().SaveProfile();
                Protocol.getInstance().LoadMacroSetting();

                // Refreshing the snapshot keeps later loads and ResetKeyChange comparisons in line
                // with what was just written.
                m_keyCode = Protocol.getInstance().GetKeyInfo();
            }
            catch (Exception e)
            {
                OutputDebugString("[P508][Buttons][SaveChanged] Exception: " + e.Message.ToString());
                throw;
            }
        }

        private void LoadDefaultUI()
        {
            // Resets only the UI. Every slot gets the mouse function, with the mouse entry equal
            // to its own index, and the large labels show MOUSE_NAME 0 to 7. Nothing reaches the
            // device until Save, where m_bLoadDefault forces all eight slots to be sent; slot 2,
            // for example, then sends MOUSE_KEY_CODE[2] onto itself. The small labels and the INI
            // file are not touched here.
            for (int index = 0; index < keyAssignment.Length; index++)
            {
                keyAssignment[index].CbFunction.SelectedIndex = 0; //set default as mouse
                keyAssignment[index].CbMouseFunction.SelectedIndex = index;
                keyAssignment[index].TbKeyboardName.Text = "";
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

        private void _IsVisibleChanged(System.Object sender, DependencyPropertyChangedEventArgs e)
        {
            // On becoming visible, the page drops any pending default load and reloads from the
            // device, so edits not saved before the page was hidden are lost. The per-slot flags
            // in m_bkeyAssignmentChange are not cleared, so a slot opened earlier is still sent on
            // the next save.
            try
            {
                // NewValue carries the new IsVisible value as a boxed bool.
                if ((bool)e.NewValue == true) //visible
                {
                    m_bLoadDefault = false;
                    CreateLabelButton();
                }
                else //invisible
                {
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][Buttons][Buttons_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        private int GetTheNumberOfLeftKeys()
        {
            // Counts large buttons whose label equals the localized first mouse name. It works on
            // the displayed text, so a slot counts only if its label is exactly that string. If
            // all eight show it, the result is 8.
            int iLeftKeys = 0;
            if (BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKeys++;
            if (BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKeys++;
            if (BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKeys++;
            if (BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKeys++;
            if (BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKeys++;
            if (BtnBigLabelButton6.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKeys++;
            if (BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKeys++;
            if (BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                iLeftKeys++;
            return iLeftKeys;
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // Shared click handler for every button on the page, dispatching on the sender. The
            // small and large buttons with the same number open the same dialog.
            try
            {
                // The warning is built on every click but shown only when the guard below fires.
                Warning frmWarning = new Warning(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Must have left-click button"));

                int iLeftKeys = GetTheNumberOfLeftKeys();
                // Each slot applies the same guard: if the slot shows the first mouse name and no
                // other slot does, its dialog is not opened, so at least one button keeps that
                // assignment. With only button 1 showing it, the count is 1 and the click is
                // refused. Once button 3 also shows it, the count is 2 and button 1 may be edited.
                if (sender == BtnBigLabelButton1 || sender == BtnSmallLabelButton1)
                {
                    // The guard reads the large label even when the small button was clicked.
                    if ((BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                        && (iLeftKeys <= 1))
                    {
                        frmWarning.ShowDialog();
                        return;
                    }
                        

                    // The flag is set before the modal dialog opens, so closing the dialog without
                    // changes still marks the slot for sending on the next save.
                    m_bkeyAssignmentChange[0] = true;
                    // Both the large and the small button of a number pass the large button here.
                    keyAssignment[0].SetButtonName(BtnBigLabelButton1, "Button 1");
                    keyAssignment[0].ShowDialog();
                }
                else if (sender == BtnBigLabelButton2 || sender == BtnSmallLabelButton2)
                {
                    if ((BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                        && (iLeftKeys <= 1))
                    {
                        frmWarning.ShowDialog();
                        return;
                    }
                        
                    m_bkeyAssignmentChange[1] = true;
                    keyAssignment[1].SetButtonName(BtnBigLabelButton2, "Button 2");
                    keyAssignment[1].ShowDialog();
                }
                else if (sender == BtnBigLabelButton3 || sender == BtnSmallLabelButton3)
                {
                    if ((BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                        && (iLeftKeys <= 1))
                    {
                        frmWarning.ShowDialog();
                        return;
                    }

                    m_bkeyAssignmentChange[2] = true;
                    keyAssignment[2].SetButtonName(BtnBigLabelButton3, "Button 3");
                    keyAssignment[2].ShowDialog();
                }
                else if (sender == BtnBigLabelButton4 || sender == BtnSmallLabelButton4)
                {
                    if ((BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                        && (iLeftKeys <= 1))
                    {
                        frmWarning.ShowDialog();
                        return;
                    }

                    m_bkeyAssignmentChange[3] = true;
                    keyAssignment[3].SetButtonName(BtnBigLabelButton4, "Button 4");
                    keyAssignment[3].ShowDialog();
                }
                else if (sender == BtnBigLabelButton5 || sender == BtnSmallLabelButton5)
                {
                    if ((BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                        && (iLeftKeys <= 1))
                    {
                        frmWarning.ShowDialog();
                        return;
                    }

                    m_bkeyAssignmentChange[4] = true;
                    keyAssignment[4].SetButtonName(BtnBigLabelButton5, "Button 5");
                    keyAssignment[4].ShowDialog();
                }
                else if (sender == BtnBigLabelButton6 || sender == BtnSmallLabelButton6)
                {
                    if ((BtnBigLabelButton6.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                        && (iLeftKeys <= 1))
                    { 
                        frmWarning.ShowDialog();
                        return;
                    }

                    m_bkeyAssignmentChange[5] = true;
                    keyAssignment[5].SetButtonName(BtnBigLabelButton6, "Button 6");
                    keyAssignment[5].ShowDialog();
                }
                else if (sender == BtnBigLabelButton7 || sender == BtnSmallLabelButton7)
                {
                    if ((BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]))
                        && (iLeftKeys <= 1)))
                    {
                        frmWarning.ShowDialog();
                        return;
                    }

                    m_bkeyAssignmentChange[6] = true;
                    keyAssignment[6].SetButtonName(BtnBigLabelButton7, "Button 7");
                    keyAssignment[6].ShowDialog();
                }
                else if (sender == BtnBigLabelButton8 || sender == BtnSmallLabelButton8)
                {
                    if ((BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                        && (iLeftKeys <= 1))
                    {
                        frmWarning.ShowDialog();
                        return;
                    }


                    m_bkeyAssignmentChange[7] = true;
                    keyAssignment[7].SetButtonName(BtnBigLabelButton8, "Button 8");
                    keyAssignment[7].ShowDialog();
                }
                else if (sender == BtnSave)
                {
                    // If SaveChanged throws, control jumps to the catch below. Save then stays
                    // enabled and a pending default load stays set for another attempt.
                    SaveChanged();
                    BtnSave.IsEnabled = false;
                    m_bLoadDefault = false;
                }
                else if (sender == BtnDefault)
                {
                    // Default only changes the UI and enables Save; the device is updated when
                    // Save is pressed.
                    m_bLoadDefault = true;
                    LoadDefaultUI();
                    BtnSave.IsEnabled = true;
                }
                else
                {
                    // Any other sender cancels a pending default load, so a later Save sends only
                    // the slots marked changed.
                    m_bLoadDefault = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][Buttons][Button_Click] Exception: " + ex.Message.ToString());
            }
        }
    }
}
