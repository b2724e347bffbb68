/*
 * A WPF user control that hosts the three function panels (buttons, performance, lighting) and a
 * three-entry profile list. Showing the control runs a firmware check that may open update
 * dialogs, then reveals the main canvas, picks a tab, applies the current language and selects the
 * device's current profile. Selecting a profile pushes the switch to the device and the ini
 * helper, then reloads every panel. WriteBack copies the saved ini settings of all three profiles
 * back to the device through the protocol singleton. Most state is shared through singletons
 * (Protocol, IniHelper, DeviceInfo and the panels).
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace EVSATEC
{
    /// <summary>
    /// MainPage.xaml 的互動邏輯
    /// </summary>

    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Number of profiles; every profile loop runs to this bound, and the four control arrays
        /// below are sized with a literal 3 that must stay equal to it.
        /// </summary>
        public const int PROFILE_SIZE = 3;
        /// <summary>
        /// Singleton slot, filled by getInstance or by the constructor, so the most recently built
        /// instance is the one returned.
        /// </summary>
        private static MainPage m_instance = null;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Builds an instance on first call only; later calls return the stored one, including one
        /// created by XAML, because the constructor stores itself.
        /// </summary>
        public static MainPage getInstance() {
            if (m_instance == null) m_instance = new MainPage();
            return m_instance;
        }
        /// <summary>
        /// Language shared by every instance; SetLanguage writes it and the localisation methods
        /// read it.
        /// </summary>
        public static int LANGUAGE_CODE = 0;

        /// <summary>
        /// Snapshot from Protocol.GetDeviceInfo, refreshed each time the control becomes visible;
        /// its iCurrentProfileIndex drives the initial list selection.
        /// </summary>
        public DeviceState deviceState;
        /// <summary>
        /// True between ShowSyncMask and HideSyncMask; while set, the visibility handler skips the
        /// firmware check entirely.
        /// </summary>
        public bool bSync = false;
        private bool m_bInit = false;
        /// <summary>
        /// Per-profile parts found inside each list item's template by CreateProfileList; the
        /// button slot holds whichever link button was made visible for that profile.
        /// </summary>
        private ToolTip[] m_tipProfileLink = new ToolTip[3];
        private Button[] m_btnProfileLink = new Button[3];
        private TextBox[] m_tbProfileName = new TextBox[3];
        private TextBox[] m_tbProfileHotKey = new TextBox[3];

        /// <summary>
        /// When true, CreateProfileList clears the list before rebuilding; when false, a repeated
        /// call appends three more items.
        /// </summary>
        public bool m_bLink = false;
        private Image m_imgSyncMask = new Image();
        public bool bFilterDriverExist = false;

        /// <summary>
        /// Last profile pushed to the device; -1 means none, so the first real selection always
        /// triggers a full reload.
        /// </summary>
        private int m_profile = -1;

        /// <summary>
        /// Any exception during construction is only logged, which can leave the control partly
        /// built.
        /// </summary>
        public MainPage()
        {
            try
            {
                // Must run first, since every named element used below is created here.
                InitializeComponent();

                // Kept hidden until the visibility handler has finished its firmware check.
                CvMain.Visibility = Visibility.Hidden;
                // The protocol library is loaded before any panel is created or any device call is
                // made.
                Protocol.getInstance().LoadDll();

                // Each panel is a singleton; LazyLoad_Constructor_MainPage tests membership before
                // adding, because a WPF element can have only one parent.
                CvFunction.Children.Add(Buttons.getInstance());
                CvFunction.Children.Add(Performance.getInstance());
                CvFunction.Children.Add(Lighting.getInstance());
                CvMain.Children.Add(Animation.getInstance());


                Animation.getInstance().HideAnimation();

                // Hooked before the list is built so that the first time the control is shown, the
                // firmware check and profile selection run.
                IsVisibleChanged += _IsVisibleChanged;
                m_instance = this;
                CreateProfileList();
            }
            catch (Exception e) {
                OutputDebugString("[EVSATEC][MainPage] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Re-entry point that rebuilds whatever construction may have skipped; each add is
        /// guarded, so calling it repeatedly is harmless.
        /// </summary>
        public void LazyLoad_Constructor_MainPage(bool m_bWndInput)
        {
            // Passes the caller's flag to the visibility handler, which then opens the Lighting
            // tab instead of Buttons and clears the flag.
            DeviceInfo.m_bDEVICE_COUNT = m_bWndInput;
            CvMain.Visibility = Visibility.Hidden;

			if (!CvFunction.Children.Contains(Buttons.getInstance()))
				CvFunction.Children.Add(Buttons.getInstance());
            if (!CvFunction.Children.Contains(Performance.getInstance()))
                CvFunction.Children.Add(Performance.getInstance());
            if (!CvFunction.Children.Contains(Lighting.getInstance()))
                CvFunction.Children.Add(Lighting.getInstance());


            // Applied on every call, whether or not the animation was already a child.
            Canvas.SetLeft(Animation.getInstance(), 7);
            if (!CvMain.Children.Contains(Animation.getInstance()))
                CvMain.Children.Add(Animation.getInstance());

            Animation.getInstance().HideAnimation();

            // Builds the list only when it is empty, so a second call does not duplicate the three
            // items.
            if (LvProfile.Items.Count == 0)
                CreateProfileList();
        }

        /// <summary>
        /// Builds one templated list item per profile, fills its name from the ini common config,
        /// sets the fixed hotkey label and shows one of two link buttons. The button depends on
        /// whether a program is linked, and each linked program's file name is passed to
        /// LinkProgram.
        /// </summary>
        public void CreateProfileList()
        {
            try
            {
                if (m_bLink)
                {
                    LvProfile.Items.Clear();
                }


                for (int i = 0; i < PROFILE_SIZE; i++)
                {
                    ListViewItem lvItem = new ListViewItem();
                    // The style and ApplyTemplate must come before FindName, because template
                    // parts do not exist until the template is applied.
                    lvItem.Style = this.FindResource("LvItemStyle_170x36_Profile") as Style;
                    lvItem.ApplyTemplate();


                    m_tbProfileName[i] = lvItem.Template.FindName("TbProfileName", lvItem) as TextBox;
                    // Names are stored under section "Profile Name" with one-based keys, so
                    // profile index 0 reads key "1".
                    m_tbProfileName[i].Text = IniHelper.getInstance().getCommonConfig("Profile Name", Convert.ToString(i + 1));
                    m_tbProfileName[i].MouseDoubleClick += ProfileName_MouseDoubleClick;
                    m_tbProfileName[i].TextChanged += ProfileName_TextChanged;
                    m_tbProfileHotKey[i] = lvItem.Template.FindName("TbProfileHotKey", lvItem) as TextBox;

                    // Labels for the device's hardware hotkey combinations; they are not read from
                    // config.
                    if (i == 0) m_tbProfileHotKey[i].Text = "DPI + Btn7";
                    else if (i == 1) m_tbProfileHotKey[i].Text = "DPI + Btn8";
                    else if (i == 2) m_tbProfileHotKey[i].Text = "DPI + Btn3";

                    // An empty "Link Program" entry means no program is linked: the "link" button
                    // is hidden and the "unlink" button and tooltip are shown instead. Only the
                    // button that is shown gets the click handler.
                    if (IniHelper.getInstance().getCommonConfig("Link Program", Convert.ToString(i + 1)) == "")
                    {
                        m_btnProfileLink[i] = lvItem.Template.FindName("btnLink", lvItem) as Button;
                        m_btnProfileLink[i].Visibility = Visibility.Hidden;

                        m_btnProfileLink[i] = lvItem.Template.FindName("btnunLink", lvItem) as Button;
                        m_btnProfileLink[i].Visibility = Visibility.Visible;
                        m_btnProfileLink[i].Click += ProfileLink_Click;

                        m_tipProfileLink[i] = lvItem.Template.FindName("tipunLink", lvItem) as ToolTip;
                        m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");
                    }
                    else
                    {
                        // In this branch the visibility of the "unlink" button is left as the
                        // template sets it.
                        m_btnProfileLink[i] = lvItem.Template.FindName("btnLink", lvItem) as Button;
                        m_btnProfileLink[i].Visibility = Visibility.Visible;
                        m_btnProfileLink[i].Click += ProfileLink_Click;

                        m_tipProfileLink[i] = lvItem.Template.FindName("tipLink", lvItem) as ToolTip;
                        m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");
                    }
                    LvProfile.Items.Add(lvItem);

                    string programName = IniHelper.getInstance().getCommonConfig("Link Program", Convert.ToString(i + 1));
                    string programName_1;
                    // Only the bare file name goes to LinkProgram; for example, a stored path
                    // "C:\\Games\\play.exe" becomes "play", and an empty entry stays empty.
                    programName_1 = System.IO.Path.GetFileNameWithoutExtension(programName);
                    LinkProgram.getInstance().SetLinkProgram(i, programName_1);

                 
                }

            }
            catch (Exception e)
            {
                OutputDebugString("[EVSATEC][CreateProfileList] Exception: " + e.Message.ToString());
            }
        }


        /// <summary>
        /// Decides whether an update prompt should be shown. It returns false while an update is
        /// running, true when the device is in bootloader mode, and otherwise returns the result of
        /// the local firmware version check, unless the user's registry value CheckFirmware is
        /// "FALSE".
        /// </summary>
        private bool CheckFW()
        {
            if (Protocol.getInstance().bUpdating == true)
                return false;

            if (DeviceInfo.getInstance().bBootloaderMode == false)
            {
                // CreateSubKey opens the key or creates it if absent, so rk is a usable key even
                // on first run.
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\BRIVERIA\\ELVAVEL Armoury"))
                {
                    if (rk.GetValue("CheckFirmware") != null)
                    {
                        if (rk.GetValue("CheckFirmware").ToString() == "FALSE") return false;
                    }
                }

                // A true result here leads the caller to show the update warning.
                if (Protocol.getInstance().CheckLocalFwVersion()) return true;
            }
            else return true;

            return false;
        }

        /// <summary>
        /// Runs only when the control becomes visible. Firmware gating happens first; if an update
        /// dialog reports failure the method returns with the canvas still hidden. Otherwise the
        /// canvas is shown and the tab, language, key log and profile selection are applied.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    // Hidden again on each show, so a failed update leaves nothing usable on
                    // screen.
                    CvMain.Visibility = Visibility.Hidden;

                    // With no device attached, the canvas stays hidden and no device calls are
                    // made.
                    if (DeviceInfo.getInstance().bNoDevice) return;


                    bool bCheckUpdate = false;

                    // If any running process has the update tool's name, the firmware check is
                    // skipped so that a second updater is not started.
                    System.Diagnostics.Process[] Processes = System.Diagnostics.Process.GetProcesses();
                    foreach (System.Diagnostics.Process p in Processes)
                    {
                        if (p.ProcessName == "FW_UPDATE")
                        {
                            bCheckUpdate = true;
                            break;
                        }

                    }
                    if (!bCheckUpdate)
                    {
                        if (bSync == false)
                        {
                            if (CheckFW())
                            {
                                // In bootloader mode the update dialog opens directly, without
                                // asking the user.
                                if (DeviceInfo.getInstance().bBootloaderMode)
                                {
                                    Update update;
                                    update = new Update(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                                    update.ShowDialog();
                                    // An unsuccessful update stops here and the main canvas stays
                                    // hidden.
                                    if (update.bSuccessful == false)
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    OutputDebugString("[EVSATEC][Update_Warning]...");
                                    Update_Warning win = new Update_Warning();
                                    // The update runs only if the user accepts the warning;
                                    // declining or closing the warning falls through and shows the
                                    // canvas.
                                    bool? gorupdate = win.ShowDialog();
                                    if (gorupdate == true)
                                    {
                                        Update update = new Update(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                                        
                                        update.ShowDialog();
                                        if (update.bSuccessful == false) {
                                            
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    CvMain.Visibility = Visibility.Visible;

                    // With no tab checked and the flag false, Buttons is chosen; if the flag is
                    // set, Lighting is chosen even when another tab is already checked.
                    if (RBtnButtons.IsChecked == false && RBtnPerfotmance.IsChecked == false && RBtnLighting.IsChecked == false && (!DeviceInfo.m_bDEVICE_COUNT))
                        RBtnButtons.IsChecked = true;
                    else if (DeviceInfo.m_bDEVICE_COUNT)
                        RBtnLighting.IsChecked = true;

                    // Cleared after use so that the next show does not force Lighting again.
                    DeviceInfo.m_bDEVICE_COUNT = false;
                    LoadMultiLanguages(LANGUAGE_CODE);

                    deviceState = Protocol.getInstance().GetDeviceInfo();
                    // Writes the key log setting when either protocol flag requests it, and resets
                    // bSetstat_1 so that flag triggers only once.
                    if (Protocol.Setstat_flag.bSetstat_1 || !Protocol.Setstat_flag.bSetstat)
                    {
                        Protocol.Setstat_flag.bSetstat_1 = false;
                        Protocol.getInstance().SetKeyLog(0, true);
                    }
                    // Setting the selection raises Profile_SelectionChanged, which in turn calls
                    // ChangeProfile and loads the panels.
                    LvProfile.SelectedIndex = deviceState.iCurrentProfileIndex;
                }

            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][MainPage_VisibleChanged] Exception: " + ex.Message.ToString());
            }
            return;
        }
        /// <summary>
        /// Switches to a profile, asynchronously on the UI thread. Passing 0 as from switches the
        /// device, the ini index and all three panels; any other value only updates the list
        /// selection and locks the name boxes.
        /// </summary>
        public void ChangeProfile(int index, int from)
        {
			// The thread-pool hop plus BeginInvoke defers the work until after the current UI
			// event has finished, so the caller returns before the switch happens.
			ThreadPool.QueueUserWorkItem(o => 
			{
				Dispatcher.BeginInvoke(new Action(() =>
				{
		            // This assignment can raise SelectionChanged again; the m_profile check below
		            // stops a second reload for the same index.
		            LvProfile.SelectedIndex = index;
		            // An index of -1 (nothing selected) only clears the selection.
		            if (index < 0) return;
		            for (int i = 0; i < MainPage.PROFILE_SIZE; i++)
		            {
		                // Each name box goes back to read-only, undoing any edit opened by a
		                // double-click.
		                m_tbProfileName[i].IsReadOnly = true;
		                m_tbProfileName[i].Focusable = false;
		                m_tbProfileName[i].Cursor = Cursors.Hand;
		            }

		            // Example: with m_profile 0, choosing index 1 from the list reloads everything
		            // and stores 1; a later call with 1 does nothing further.
		            if (m_profile != index && from == 0)
		            {
		                Protocol.getInstance().ChangeProfile(index);
		                IniHelper.getInstance().ChangeConfigIndex(index);
		                Lighting.getInstance().LoadEffectSettings();
		                Buttons.getInstance().CreateLabelButton();
		                Performance.getInstance().LoadPerformanceSettings();
		                m_profile = index;
		            }
        		} ));
			});
        }

        /// <summary>
        /// Forwards every selection change, including programmatic ones, as a device-level switch.
        /// </summary>
        private void Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ChangeProfile(LvProfile.SelectedIndex, 0);
            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][MainPage_Profile_SelectionChanged] Exception: " + ex.Message.ToString());
            }
            return;
        }

        /// <summary>
        /// Enables in-place editing of the selected profile's name; ChangeProfile makes the box
        /// read-only again on the next switch.
        /// </summary>
        void ProfileName_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Uses the list selection, not the sender, so the box being edited is always the
                // one for the selected profile.
                m_tbProfileName[LvProfile.SelectedIndex].IsReadOnly = false;
                m_tbProfileName[LvProfile.SelectedIndex].Focusable = true;
                m_tbProfileName[LvProfile.SelectedIndex].Cursor = Cursors.IBeam;
                m_tbProfileName[LvProfile.SelectedIndex].SelectAll();
            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][MainPage_ProfileName_MouseDoubleClick] Exception: " + ex.Message.ToString());
            }
            return;
        }

        /// <summary>
        /// Writes each keystroke straight to the common config under the one-based key of the
        /// selected profile.
        /// </summary>
        void ProfileName_TextChanged(Object Sender, TextChangedEventArgs e)
        {
            try
            {
                // With no selection the index is -1, the array access throws, and the exception is
                // logged without anything being saved.
                IniHelper.getInstance().setCommonConfig("Profile Name", Convert.ToString(LvProfile.SelectedIndex + 1),
                  m_tbProfileName[LvProfile.SelectedIndex].Text);
            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][MainPage_ProfileName_TextChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Opens the link dialog for the profile whose button was clicked.
        /// </summary>
        void ProfileLink_Click(object sender, EventArgs e)
        {
            try
            {
                // Defaults to profile 0 when the sender matches none of the stored buttons.
                int index = 0;
                var link = (sender as Button);
                for (int i = 0; i < PROFILE_SIZE; i++)
                {
                    if (link == m_btnProfileLink[i])
                    {
                        index = i;
                        break;
                    }
                }

                // The profile's current displayed name and its index are handed over before the
                // dialog opens.
                LinkProgram.getInstance().SetProfile(m_tbProfileName[index].Text, index);
                LinkProgram.getInstance().ShowDialog();
            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][MainPage_ProfileLink_Click] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shared handler for the three tab buttons: all panels are hidden, then only the one for
        /// the sender is shown, provided that tab is checked.
        /// </summary>
        void FunctionTab_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Buttons.getInstance().Visibility = Visibility.Hidden;
                Performance.getInstance().Visibility = Visibility.Hidden;
                Lighting.getInstance().Visibility = Visibility.Hidden;

                if (sender == RBtnButtons && RBtnButtons.IsChecked == true)
                {
                    Buttons.getInstance().Visibility = Visibility.Visible;
                }
                else if (sender == RBtnPerfotmance && RBtnPerfotmance.IsChecked == true)
                {
                    Performance.getInstance().Visibility = Visibility.Visible;
                }
                else if (sender == RBtnLighting && RBtnLighting.IsChecked == true)
                {
                    Lighting.getInstance().Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][MainPage_FunctionTab_Checked] Exception: " + ex.Message.ToString());
            }
            return;
        }

        /// <summary>
        /// Only stores the code; LoadMultiLanguages applies it.
        /// </summary>
        public void SetLanguage(int iLanguageCode)
        {
            LANGUAGE_CODE = iLanguageCode;
            return;
        }

        /// <summary>
        /// Puts the protocol into sync mode and sets bSync, which makes the next show skip the
        /// firmware check.
        /// </summary>
        public void ShowSyncMask()
        {
            Protocol.getInstance().EnterSyncMode();
            bSync = true;
        }

        /// <summary>
        /// Leaves sync mode and lets the firmware check run again on the next show.
        /// </summary>
        public void HideSyncMask()
        {
            Protocol.getInstance().LeaveSyncMode();
            bSync = false;

        }

        /// <summary>
        /// Stores the code, then refreshes the page and each panel in turn; each step catches its
        /// own exceptions, so one failure does not stop the rest.
        /// </summary>
        public void LoadMultiLanguages(int iLanguageCode)
        {
            SetLanguage(iLanguageCode);
            LoadMultiLanguages_MainPage();
            LoadMultiLanguages_Buttons();
            LoadMultiLanguages_KeyAssignment();
            LoadMultiLanguages_Performance();
            LoadMultiLanguages_Lighting();
        }

        private void LoadMultiLanguages_MainPage()
        {
            try
            {
                for (int i = 0; i < MainPage.PROFILE_SIZE; i++)
                    m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");

                TbSyncInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "All the Armoury devices are in lighting synchronization mode. Please disable this in the SYNC section before customizing the lighting effects on each individual device.");
                RBtnButtons.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Buttons");
                RBtnPerfotmance.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Performance");
                RBtnLighting.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Lighting");
            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][MainPage_LoadMultiLanguages_MainPage] Exception: " + ex.Message.ToString());
            }
        }
        private void LoadMultiLanguages_Buttons()
        {
            try
            {
                Buttons.getInstance().LoadMultiLanguages();
            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][MainPage_LoadMultiLanguages_Buttons] Exception: " + ex.Message.ToString());
            }
        }
        private void LoadMultiLanguages_KeyAssignment()
        {
            try
            {
            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][MainPage_LoadMultiLanguages_KeyAssignment] Exception: " + ex.Message.ToString());
            }
        }
        private void LoadMultiLanguages_Performance()
        {
            try
            {
                Performance.getInstance().LoadMultiLanguages();
            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][MainPage_LoadMultiLanguages_Performance] Exception: " + ex.Message.ToString());
            }
        }
        private void LoadMultiLanguages_Lighting()
        {
            try
            {
                Lighting.getInstance().LoadMultiLanguages();
            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][MainPage_LoadMultiLanguages_Lighting] Exception: " + ex.Message.ToString());
            }
        }
        private void LoadMultiLanguages_Calibration()
        {
        }
        /// <summary>
        /// For each of the three profiles it selects the ini section and device profile, then
        /// pushes button remaps, performance values and lighting to the device. It saves after each
        /// group and finishes on device profile 0.
        /// </summary>
        public void WriteBack()
        {
            String sData = null;
            PerformanceInfo tempPerformance = new PerformanceInfo(); 
            EffectInfo tempEffect = new EffectInfo();

            int Keymap = 0, targetKey = 0;

            // One-based loop; i - 1 gives the zero-based profile index used by both the ini helper
            // and the protocol.
            for (int i = 1; i <= PROFILE_SIZE; i++)
            {
                // The ini index must change first so that every getConfig below reads this
                // profile's values.
                IniHelper.getInstance().ChangeConfigIndex(i - 1);
                Protocol.getInstance().ChangeProfile(i - 1);

                // Buttons 1 to 8 map to MOUSE_KEY_CODE[0] to [7]; a target of 0 leaves that
                // button's mapping untouched, but the profile is saved anyway.
                Keymap = Define.KeyTable.MOUSE_KEY_CODE[0];
                targetKey = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 1", "Target key"));
                if (targetKey != 0)
                    Protocol.getInstance().ChangeKey(Keymap, targetKey);
                Protocol.getInstance().SaveProfile();

                Keymap = Define.KeyTable.MOUSE_KEY_CODE[1];
                targetKey = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 2", "Target key"));
                if (targetKey != 0)
                    Protocol.getInstance().ChangeKey(Keymap, targetKey);
                Protocol.getInstance().SaveProfile();

                Keymap = Define.KeyTable.MOUSE_KEY_CODE[2];
                targetKey = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 3", "Target key"));
                if (targetKey != 0)
                    Protocol.getInstance().ChangeKey(Keymap, targetKey);
                Protocol.getInstance().SaveProfile();

                Keymap = Define.KeyTable.MOUSE_KEY_CODE[3];
                targetKey = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 4", "Target key"));
                if (targetKey != 0)
                    Protocol.getInstance().ChangeKey(Keymap, targetKey);
                Protocol.getInstance().SaveProfile();

                Keymap = Define.KeyTable.MOUSE_KEY_CODE[4];
                targetKey = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 5", "Target key"));
                if (targetKey != 0)
                    Protocol.getInstance().ChangeKey(Keymap, targetKey);
                Protocol.getInstance().SaveProfile();

                Keymap = Define.KeyTable.MOUSE_KEY_CODE[5];
                targetKey = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 6", "Target key"));
                if (targetKey != 0)
                    Protocol.getInstance().ChangeKey(Keymap, targetKey);
                Protocol.getInstance().SaveProfile();

                Keymap = Define.KeyTable.MOUSE_KEY_CODE[6];
                targetKey = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 7", "Target key"));
                if (targetKey != 0)
                    Protocol.getInstance().ChangeKey(Keymap, targetKey);
                Protocol.getInstance().SaveProfile();

                Keymap = Define.KeyTable.MOUSE_KEY_CODE[7];
                targetKey = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 8", "Target key"));
                if (targetKey != 0)
                    Protocol.getInstance().ChangeKey(Keymap, targetKey);
                Protocol.getInstance().SaveProfile();


                // Performance settings are sent by slot: DPI1 is 0, DPI2 is 1, PollingRate is 2,
                // Response is 3 and Snapping is 4. A missing ini value that comes back null
                // converts to 0, while an empty or non-numeric one throws out of this method.
                sData = IniHelper.getInstance().getConfig("Performance", "DPI1");
                tempPerformance.iDPI1 = Convert.ToInt32(sData);
                    Protocol.getInstance().SetPerformance(0, tempPerformance.iDPI1);

                sData = IniHelper.getInstance().getConfig("Performance", "DPI2");
                tempPerformance.iDPI2 = Convert.ToInt32(sData);
                    Protocol.getInstance().SetPerformance(1, tempPerformance.iDPI2);

                sData = IniHelper.getInstance().getConfig("Performance", "Snapping");
                tempPerformance.iSnap = Convert.ToInt32(sData);
                    Protocol.getInstance().SetPerformance(4, tempPerformance.iSnap);

                sData = IniHelper.getInstance().getConfig("Performance", "PollingRate");
                tempPerformance.iPollingRate = Convert.ToInt32(sData);
                Protocol.getInstance().SetPerformance(2, tempPerformance.iPollingRate);

                sData = IniHelper.getInstance().getConfig("Performance", "Response");
                tempPerformance.iButtonResponse = Convert.ToInt32(sData);
                    Protocol.getInstance().SetPerformance(3, tempPerformance.iButtonResponse);
                    Protocol.getInstance().SaveProfile();



                // Lighting values are collected first and sent as one call.
                sData = IniHelper.getInstance().getConfig("Lighting", "Effect");
                tempEffect.iLogoEffectIndex = Convert.ToInt32(sData);


                sData = IniHelper.getInstance().getConfig("Lighting", "R");
                tempEffect.iLogoColorR = Convert.ToInt32(sData);


                sData = IniHelper.getInstance().getConfig("Lighting", "G");
                tempEffect.iLogoColorG = Convert.ToInt32(sData);


                sData = IniHelper.getInstance().getConfig("Lighting", "B");
                tempEffect.iLogoColorB = Convert.ToInt32(sData);


                sData = IniHelper.getInstance().getConfig("Lighting", "Lightness");
                tempEffect.iLogoBrightness = Convert.ToInt32(sData);

                // Skipped only when the effect, R, G, B and brightness are all 0; for example,
                // effect 0 with brightness 50 is still sent.
                if (!(tempEffect.iLogoEffectIndex == 0 && tempEffect.iLogoColorR == 0 && tempEffect.iLogoColorG == 0 && tempEffect.iLogoColorB == 0) || tempEffect.iLogoBrightness != 0)
                        Protocol.getInstance().SetEffct(tempEffect.iLogoEffectIndex, tempEffect.iLogoBrightness, tempEffect.iLogoColorR, tempEffect.iLogoColorG, tempEffect.iLogoColorB);

                Protocol.getInstance().SaveProfile();

            }
            // After the loop the device is returned to profile 0.
            Protocol.getInstance().ChangeProfile(0);
        }
    }


}
