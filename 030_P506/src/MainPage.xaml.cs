/*
 * Builds the main settings page for a device with three profiles and a lookup of translated UI
 * strings from per-language INI files. On construction the page loads the protocol DLL, hosts the
 * Buttons, Performance, Lighting and Animation panels, and fills the profile list from common INI
 * settings. Each time the page becomes visible it checks for a device and firmware state, may run
 * an update dialog, then reveals the main canvas, applies the language and selects the device's
 * current profile. Selecting a profile switches the profile index on Protocol and IniHelper and
 * reloads every panel, with the loading animation shown until that finishes. MultiLang turns an
 * English key into the text for a language code, falling back to the key itself.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using Microsoft.Win32;


namespace P506
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Number of profiles; it sizes the per-profile control arrays, and profile i is stored
        /// under the 1-based INI key i+1 (profile 0 uses key "1").
        /// </summary>
        public const int PROFILE_SIZE = 3;

        /// <summary>
        /// Lazily created on first getInstance call; the constructor also assigns it, so the page
        /// most recently constructed becomes the shared instance.
        /// </summary>
        private static MainPage m_instance = null;
        public static MainPage getInstance()
        {
            if ( m_instance == null )
                m_instance = new MainPage();

            return m_instance;
        }

        /// <summary>
        /// Set by ShowSyncMask and cleared by HideSyncMask; while true, the visibility handler
        /// skips the firmware check entirely.
        /// </summary>
        public bool bSync = false;
        /// <summary>
        /// Profile index chosen in ChangeProfile and read later by dowork on the worker path, so it
        /// must be set before the BackgroundWorker starts.
        /// </summary>
        public int iProfileIndex = 0;
        /// <summary>
        /// When true, CreateProfileList clears the list before rebuilding it; when false, new items
        /// are appended to whatever the list already holds.
        /// </summary>
        public bool m_bLink = false;
        /// <summary>
        /// Controls taken from each profile item's template by CreateProfileList; other handlers
        /// index these arrays by profile, so they stay null until that method has run.
        /// </summary>
        private ToolTip[] m_tipProfileLink = new ToolTip[PROFILE_SIZE];
        private Button[] m_btnProfileLink = new Button[PROFILE_SIZE];
        private TextBox[] m_tbProfileName = new TextBox[PROFILE_SIZE];
        private TextBox[] m_tbProfileHotKey = new TextBox[PROFILE_SIZE];
        private Image m_imgSyncMask = new Image();

        /// <summary>
        /// Filled from Protocol each time the page becomes visible; its current profile index
        /// decides which list entry is selected.
        /// </summary>
        public DeviceState deviceState;

        public bool bFilterDriverExist = false;

        /// <summary>
        /// Native debug output, used by every catch block in this file as the only error report.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Language code passed to MultiLang lookups; 0 matches no case there and so gives English.
        /// </summary>
        public static int LANGUAGE_CODE = 0;

        /// <summary>
        /// Any exception during setup is logged and swallowed, leaving the page partly built rather
        /// than failing construction.
        /// </summary>
        public MainPage()
        {
            try
            {
                InitializeComponent();

                // Kept collapsed until the visibility handler has checked for a device and
                // firmware.
                CvMain.Visibility = Visibility.Collapsed;

                // Initial Profile List
                Protocol.getInstance().LoadDll();
                // The panels are added once here; FunctionTab_Checked later only toggles their
                // Visibility.
                CvFunction.Children.Add(Buttons.getInstance());
                CvFunction.Children.Add(Performance.getInstance());
                CvFunction.Children.Add(Lighting.getInstance());
                CvMain.Children.Add(Animation.getInstance());
                Canvas.SetLeft(Animation.getInstance(), 5);

                // Shown at startup; it stays up until a profile change completes and
                // dowork_completed hides it.
                Animation.getInstance().ShowAnimation("");

                // Show Main on Visibity changed
                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // Registers this page as the singleton before CreateProfileList, so code reached
                // from there through getInstance gets this object.
                m_instance = this;

                CreateProfileList();
            }
            catch (Exception ex)
            {
                OutputDebugString("P506_Wire][MainPage] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Builds one list item per profile from the "LvItemStyle_Profile" template, fills its
        /// name, hotkey label and link button, and tells LinkProgram which program name belongs to
        /// each profile.
        /// </summary>
        public void CreateProfileList()
        {
            try
            {
                if (m_bLink)
                {
                    LvProfile.Items.Clear();
                }


                for (int i = 0; i < PROFILE_SIZE; ++i)
                {
                    ListViewItem item = new ListViewItem();
                    // ApplyTemplate must run before Template.FindName, because the named parts do
                    // not exist until the template has been applied.
                    item.Style = (Style)this.FindResource("LvItemStyle_Profile");
                    item.ApplyTemplate();

                    m_tbProfileName[i] = item.Template.FindName("TbProfileName", item) as TextBox;
                    // The stored name is assigned before the TextChanged handler is attached, so
                    // loading it does not write it straight back to the INI.
                    m_tbProfileName[i].Text = IniHelper.getInstance().getCommonConfig("Profile Name", (i + 1).ToString());
                    m_tbProfileName[i].MouseDoubleClick += new MouseButtonEventHandler(ProfileName_MouseDoubleClick);
                    m_tbProfileName[i].TextChanged += new TextChangedEventHandler(ProfileName_TextChanged);
                    m_tbProfileHotKey[i] = item.Template.FindName("TbProfileHotKey", item) as TextBox;
                    if (i == 0)
                        m_tbProfileHotKey[i].Text = "DPI + Btn6";
                    else if (i == 1)
                        m_tbProfileHotKey[i].Text = "DPI + Btn7";
                    else if (i == 2)
                        m_tbProfileHotKey[i].Text = "DPI + Btn3";
                    // An empty "Link Program" entry means no program is linked: the link button is
                    // hidden and the unlink button is shown instead.
                    if (IniHelper.getInstance().getCommonConfig("Link Program", Convert.ToString(i + 1)) == "")
                    {
                        m_btnProfileLink[i] = item.Template.FindName("btnLink", item) as Button;
                        m_btnProfileLink[i].Visibility = Visibility.Collapsed;

                        // The array slot is overwritten with the visible button, so
                        // ProfileLink_Click compares the sender against whichever button the user
                        // can actually click.
                        m_btnProfileLink[i] = item.Template.FindName("btnunLink", item) as Button;
                        m_btnProfileLink[i].Visibility = Visibility.Visible;
                        m_btnProfileLink[i].Click += new System.Windows.RoutedEventHandler(ProfileLink_Click);
                        m_tipProfileLink[i] = item.Template.FindName("tipunLink", item) as ToolTip;
                        m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");
                    }
                    else
                    {
                        m_btnProfileLink[i] = item.Template.FindName("btnLink", item) as Button;
                        m_btnProfileLink[i].Visibility = Visibility.Visible;
                        m_btnProfileLink[i].Click += new System.Windows.RoutedEventHandler(ProfileLink_Click);
                        m_tipProfileLink[i] = item.Template.FindName("tipLink", item) as ToolTip;
                        m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");
                    }

                    LvProfile.Items.Add(item);

                    // set link program and profile
                    string strPath = IniHelper.getInstance().getCommonConfig("Link Program", (i + 1).ToString());
                    // Only the bare name is kept, e.g. a stored "game.exe" gives "game"; an empty
                    // entry gives an empty name.
                    string filename = Path.GetFileNameWithoutExtension(strPath);
                    LinkProgram.getInstance().SetLinkProgram(i, filename);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("P506][CreateProfileList] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Returns true only when the device is in bootloader mode and no update is in progress;
        /// the visibility handler treats true as a reason to run the firmware update.
        /// </summary>
        private bool CheckFW()
        {
            if (Protocol.getInstance().bUpdating)
            { 
                return false;
            }

            // Outside bootloader mode the key chain is created if needed, reopened from the root,
            // and the CheckFirmware value is read; this branch then ends by returning false.
            if ( !DeviceInfo.getInstance().bBootloaderMode )
            {
                // Each CloseAndReturn call closes the key opened by the previous step and hands on
                // the next one, so at most one subkey stays open at a time.
                RegistryKey myregkey = Registry.CurrentUser;
                myregkey = CloseAndReturn(myregkey, myregkey.OpenSubKey("Software", true));
                myregkey = CloseAndReturn(myregkey, myregkey.CreateSubKey("BRIVERIA"));
                // Going back to the root key starts a fresh walk down the path, which lets the
                // next level be created under a newly opened parent.
                myregkey = CloseAndReturn(myregkey, Registry.CurrentUser);
                myregkey = CloseAndReturn(myregkey, myregkey.OpenSubKey("Software", true));
                myregkey = CloseAndReturn(myregkey, myregkey.OpenSubKey("BRIVERIA", true));
                myregkey = CloseAndReturn(myregkey, myregkey.CreateSubKey("CysaTo"));
                myregkey = CloseAndReturn(myregkey, Registry.CurrentUser);
                myregkey = CloseAndReturn(myregkey, myregkey.OpenSubKey("Software", true));
                myregkey = CloseAndReturn(myregkey, myregkey.OpenSubKey("BRIVERIA", true));
                myregkey = CloseAndReturn(myregkey, myregkey.OpenSubKey("CysaTo", true));
                myregkey = CloseAndReturn(myregkey, Registry.CurrentUser);
                myregkey = CloseAndReturn(myregkey, myregkey.OpenSubKey("Software", true));
                myregkey = CloseAndReturn(myregkey, myregkey.OpenSubKey("BRIVERIA", true));
                myregkey = CloseAndReturn(myregkey, myregkey.OpenSubKey("CysaTo", true));
                // The value is read from the deepest key; the following call closes that key and
                // returns null.
                object checkFirmware = myregkey.GetValue("CheckFirmware");
                CloseAndReturn(myregkey, null);

                if (checkFirmware != null)
                {
                    if (checkFirmware.ToString() == "FALSE")
                    {
                        return false;
                    }
                }
            }
            else
            {
                // Bootloader mode always asks for the update, whatever the registry holds.
                return true;
            }

            return false;
        }
        /// <summary>
        /// Closes oldKey unless it is the HKCU root, which is shared and must stay open, then
        /// returns newKey for the next step in the chain.
        /// </summary>
        private static RegistryKey CloseAndReturn(RegistryKey oldKey, RegistryKey newKey)
        {
            if (oldKey != Registry.CurrentUser)
                oldKey.Close();
            return newKey;
        }
        /// <summary>
        /// Runs the startup checks each time the page becomes visible; returning early leaves
        /// CvMain collapsed, so the page stays blank when there is no device or a required update
        /// fails.
        /// </summary>
        void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    // Both canvases are hidden first, so a return partway through never leaves a
                    // stale view on screen.
                    CvMain.Visibility = Visibility.Collapsed;

                    // Scan Device Not Exist
                    CvDeviceMask.Visibility = Visibility.Collapsed;
                    if (DeviceInfo.getInstance().bNoDevice)
                    {
                        return;
                    }

                    bool bFWUpdateProcessRunning = false;
                    // If an updater process is already running, the firmware check is skipped so a
                    // second update is not started.
                    Process[] processes = Process.GetProcesses();
                    foreach (Process p in processes)
                    {
                        if (p.ProcessName == "My_FW_Update_P506" || p.ProcessName == "My_FW_Update_P506")
                        {
                            bFWUpdateProcessRunning = true;
                            break;
                        }
                    }
                    if (bFWUpdateProcessRunning == false)
                    {
                        // Check Firmware
                        if (!bSync)
                        {
                            // Skipped while sync is active; in bootloader mode the update is
                            // mandatory, otherwise the user accepts or declines it in a warning
                            // dialog.
                            if (CheckFW())
                            {
                                // FW Version problem
                                if (DeviceInfo.getInstance().bBootloaderMode)
                                {
                                    Update dlg = new Update(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                                    dlg.ShowDialog();
                                    // A failed or cancelled update leaves the main canvas hidden
                                    // and stops the rest of the setup.
                                    if (dlg.bSuccessful != true)
                                        return;
                                }
                                else
                                {
                                    // pop warning dialog with reset and continue button
                                    OutputDebugString("P506][Update_Warning]...");
                                    P506.Update_Warning warning_dlg = new P506.Update_Warning();
                                    if (warning_dlg.ShowDialog() == true)
                                    {
                                        Update dlg = new Update(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                                        dlg.ShowDialog();
                                        if (dlg.bSuccessful != true)
                                            return;
                                    }
                                }
                            }
                        }
                    }

                    // After the canvas is shown, a default tab is picked: Buttons when nothing is
                    // checked and the device count flag is off, and Lighting is forced whenever
                    // that flag is on.
                    CvMain.Visibility = Visibility.Visible;

                    // Save Default Function Tab
                    if (RBtnButtons.IsChecked == false && RBtnPerfotmance.IsChecked == false && RBtnLighting.IsChecked == false && !DeviceInfo.m_bDEVICE_COUNT)
                        RBtnButtons.IsChecked = true;
                    else if (DeviceInfo.m_bDEVICE_COUNT)
                        RBtnLighting.IsChecked = true;

                    // Load MultiLanguages
                    LoadMultiLanguages(LANGUAGE_CODE);

                    // Device State
                    deviceState = Protocol.getInstance().GetDeviceInfo();
                    //temp work around, setkeylog 0; for if device only be power on.
                    if (Protocol.Setstat_flag.bSetstat_1 || !Protocol.Setstat_flag.bSetstat)
                    {
                        // The flag is cleared first so that the key log reset happens only once
                        // for that trigger.
                        Protocol.Setstat_flag.bSetstat_1 = false;
                        Protocol.getInstance().SetKeyLog(0, true);
                    }
                    // Changing the selection raises Profile_SelectionChanged, which shows the
                    // animation and loads that profile's settings.
                    LvProfile.SelectedIndex = deviceState.iCurrentProfileIndex;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("P506][MainPage_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The thread-pool hop only posts back to the UI dispatcher with BeginInvoke, so all the
        /// list and control work still runs on the UI thread, but after the caller has returned.
        /// </summary>
        public void ChangeProfile(int index)
        {
            ThreadPool.QueueUserWorkItem(
                delegate
                {
                    this.Dispatcher.BeginInvoke(
                    new Action(
                    delegate
                     {
                         // select profile index to change profile
                         LvProfile.SelectedIndex = index;
                         // Read back from the list rather than taken from index, so it holds
                         // whatever selection the ListView accepted.
                         iProfileIndex = LvProfile.SelectedIndex;
                         // A negative index (no selection) stops here, before any profile is
                         // loaded.
                         if (index < 0)
                         {
                             return;
                         }
                         // Every name box is locked again, which ends any rename that a
                         // double-click started.
                         for (int i = 0; i < PROFILE_SIZE; ++i)
                         {
                             m_tbProfileName[i].IsReadOnly = true;
                             m_tbProfileName[i].Focusable = false;

                             m_tbProfileName[i].Cursor = Cursors.Hand;
                         }

                         // Created on the UI thread, so its RunWorkerCompleted handler is raised
                         // back on that thread.
                         var bgChangeProfile = new BackgroundWorker();
                         bgChangeProfile.DoWork += new DoWorkEventHandler(dowork);
                         bgChangeProfile.RunWorkerCompleted += new RunWorkerCompletedEventHandler(dowork_completed);
                         bgChangeProfile.RunWorkerAsync();
                         
                     }));
                });
        }
 
        /// <summary>
        /// Runs on a worker thread but does all its work synchronously through Dispatcher.Invoke,
        /// because the panels are UI objects; the worker only waits until that work finishes.
        /// </summary>
        private void dowork(object sender, DoWorkEventArgs e)
        {
                    // Protocol and IniHelper are switched to the new profile first, and only then
                    // do the three panels reload.
                    this.Dispatcher.Invoke(
                    new Action(
                    delegate
                         {
                            // change ini path 
                            Protocol.getInstance().ChangeProfile(iProfileIndex);
                            IniHelper.getInstance().ChangeConfigIndex(iProfileIndex);

                            // Load Device State Setting
                            Lighting.getInstance().LoadEffectSettings();
                            Buttons.getInstance().CreateLabelButton();
                            Performance.getInstance().LoadPerformanceSettings();
                        }));
                  
        }
        /// <summary>
        /// Exceptions thrown inside dowork come back in e.Error; they are logged, and the animation
        /// is hidden either way.
        /// </summary>
        private void dowork_completed(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                // this won't happen

            }
            else
            {
                if (e.Error != null)
                {
                    OutputDebugString("P506][MainPage_dowork] Exception: " + e.Error.Message.ToString());
                }
                // Update UI
                Animation.getInstance().HideAnimation();
            }
        }
        /// <summary>
        /// Can be called from any thread; the change is marshalled to the UI dispatcher and shows
        /// the main canvas while removing the no-device mask.
        /// </summary>
        public void Show()
        {
            ThreadPool.QueueUserWorkItem(
                delegate
                {
                    this.Dispatcher.BeginInvoke(
                    new Action(
                    delegate
                        {
                        // Goes through the singleton; this is the same canvas whenever this page
                        // is the registered instance.
                        MainPage.getInstance().CvMain.Visibility = Visibility.Visible;

                        // Device Exist
                        CvDeviceMask.Visibility = Visibility.Collapsed;
                    }
                    ));
                });
        }
        /// <summary>
        /// The mirror of Show: collapses the main canvas and shows the no-device mask, also through
        /// the dispatcher.
        /// </summary>
        public void Hide()
        {
            ThreadPool.QueueUserWorkItem(
                delegate
                {
                    this.Dispatcher.BeginInvoke(
                    new Action(
                    delegate
                        {
                        MainPage.getInstance().CvMain.Visibility = Visibility.Collapsed;

                        // Device Not Exist
                        CvDeviceMask.Visibility = Visibility.Visible;
                    }
                    ));
                });
        }

        /// <summary>
        /// Posts a copy-data message with fixed values through SendDataToMainFrame, on the UI
        /// thread.
        /// </summary>
        public void NotifyMainFrame()
        {
            ThreadPool.QueueUserWorkItem(
                delegate
                {
                    this.Dispatcher.BeginInvoke(
                    new Action(
                    delegate
                    {
                        // Notify DashBoard
                        SendDataToMainFrame.getInstance().SendCopyData(0x30ff, Convert.ToString(0x18e1));
                    }
                    ));
                });
        }
        private void Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            try
            {
                // The animation shown here is hidden by dowork_completed once the profile has
                // loaded.
                Animation.getInstance().ShowAnimation("");

                ChangeProfile(LvProfile.SelectedIndex);
            }
            catch (Exception ex)
            {
                OutputDebugString("P506][MainPage_Profile_SelectionChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Unlocks the name box of the selected profile rather than the box that was clicked; with
        /// no selection the index is -1 and the resulting exception is caught and logged.
        /// </summary>
        private void ProfileName_MouseDoubleClick(Object sender, MouseButtonEventArgs e)
        {
            try
            {
                m_tbProfileName[LvProfile.SelectedIndex].IsReadOnly = false;
                m_tbProfileName[LvProfile.SelectedIndex].Focusable = true;

                m_tbProfileName[LvProfile.SelectedIndex].Cursor = Cursors.IBeam;

                // Selecting all the text lets typing replace the old name at once.
                m_tbProfileName[LvProfile.SelectedIndex].SelectAll();
            }
            catch (Exception ex)
            {
                OutputDebugString("P506][MainPage_ProfileName_MouseDoubleClick] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Saves each edit straight away under the selected profile's 1-based key, e.g. profile
        /// index 2 writes key "3".
        /// </summary>
        private void ProfileName_TextChanged(Object Sender, TextChangedEventArgs e)
        {
            try
            {
                IniHelper.getInstance().setCommonConfig("Profile Name", (LvProfile.SelectedIndex + 1).ToString(), m_tbProfileName[LvProfile.SelectedIndex].Text);
            }
            catch (Exception ex)
            {
                OutputDebugString("P506][MainPage_ProfileName_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Finds which profile's link button was clicked by comparing references; if none matches,
        /// profile 0 is used.
        /// </summary>
        private void ProfileLink_Click(object sender, EventArgs e)
        {
            try
            {
                int iProLink = 0;

                for (int i = 0; i < PROFILE_SIZE; i++)
                {
                    if (sender as Button == m_btnProfileLink[i])
                    {
                        iProLink = i;
                        break;
                    }
                }
                // LinkProgram is given the profile's current display name and index before its
                // dialog is opened.
                LinkProgram.getInstance().SetProfile(m_tbProfileName[iProLink].Text, iProLink);
                LinkProgram.getInstance().ShowDialog();
            }
            catch (Exception ex)
            {
                OutputDebugString("P506][MainPage_ProfileLink_Click] Exception: " + ex.Message.ToString());
            }
        }
        private void FunctionTab_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // All three panels are collapsed first, so at most one is visible after the
                // handler runs, and none if the sender was unchecked.
                Buttons.getInstance().Visibility = Visibility.Collapsed;
                Performance.getInstance().Visibility = Visibility.Collapsed;
                Lighting.getInstance().Visibility = Visibility.Collapsed;

                if (sender as RadioButton == RBtnButtons)
                {
                    if (RBtnButtons.IsChecked == true)
                    {
                        Buttons.getInstance().Visibility = Visibility.Visible;
                    }
                }
                else if (sender as RadioButton == RBtnPerfotmance)
                {
                    if (RBtnPerfotmance.IsChecked == true)
                    {
                        Performance.getInstance().Visibility = Visibility.Visible;
                    }
                }
                else if (sender as RadioButton == RBtnLighting)
                {
                    if (RBtnLighting.IsChecked == true)
                    {
                        Lighting.getInstance().Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("P506][MainPage_FunctionTab_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Only stores the code; the visible text changes when LoadMultiLanguages runs.
        /// </summary>
        public void SetLanguage(int iLanguageCode)
        {
            LANGUAGE_CODE = iLanguageCode;
        }
        /// <summary>
        /// Only sets the sync flag; nothing on screen changes here.
        /// </summary>
        public void ShowSyncMask()
        {
            bSync = true;
        }
        public void HideSyncMask()
        {
            bSync = false;
        }

        /// <summary>
        /// Each section has its own try/catch, so a failure in one section does not stop the later
        /// sections from being translated.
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

        /// <summary>
        /// Runs the tooltip loop first; if CreateProfileList has not filled the tooltip array, the
        /// exception skips the remaining texts in this method.
        /// </summary>
        private void LoadMultiLanguages_MainPage()
        {
            try
            {
                for (int i = 0; i < PROFILE_SIZE; ++i)
                    m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");

                TbSyncInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "All the Armoury devices are in lighting synchronization mode. Please disable this in the SYNC section before customizing the lighting effects on each individual device.");

                RBtnButtons.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Buttons");
                RBtnPerfotmance.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Performance");
                RBtnLighting.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Lighting");

                TbDeviceInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Unable to detect device! Ensure that your device is turned on and set to RF mode.");
            }
            catch (Exception ex)
            {
                OutputDebugString("P506][MainPage_LoadMultiLanguages_MainPage] Exception: " + ex.Message.ToString());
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
                OutputDebugString("P506][MainPage_LoadMultiLanguages_Buttons] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Currently has an empty body, so nothing is translated here.
        /// </summary>
        private void LoadMultiLanguages_KeyAssignment()
        {
            try
            {
            }
            catch (Exception ex)
            {
                OutputDebugString("P506][MainPage_LoadMultiLanguages_KeyAssignment] Exception: " + ex.Message.ToString());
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
                OutputDebugString("P506][MainPage_LoadMultiLanguages_Performance] Exception: " + ex.Message.ToString());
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
                OutputDebugString("P506][MainPage_LoadMultiLanguages_Lighting] Exception: " + ex.Message.ToString());
            }
        }
    }

    /// <summary>
    /// Looks up translated strings in INI files stored in a folder next to the running assembly,
    /// using one section per language named like the file.
    /// </summary>
    public class MultiLang
    {
        private static MultiLang m_instance = null;
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]//the ini file operating operator
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Same lazy singleton pattern as MainPage; the constructor also registers itself, so the
        /// last instance created wins.
        /// </summary>
        public static MultiLang getInstance()
        {
            if (m_instance == null)
                m_instance = new MultiLang();

            return m_instance;
        }

        int m_iLanguage = 0;

        public MultiLang()
        {
            m_instance = this;
        }

        /// <summary>
        /// The English text serves both as the INI key and as the default, so a missing key or file
        /// returns the input unchanged.
        /// </summary>
        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            // Lookups are limited to 512 characters, including the terminator; longer values come
            // back truncated.
            StringBuilder res = new StringBuilder(512); 

            switch (iLanguage)
            {
                // English
                case 0x0409:
                    // Each case reads the section with the same name as its file, e.g. the
                    // "French" section of French.ini.
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "English.ini");
                    break;
                // Chinese - R.O.C.
                case 0x0404:
                    GetPrivateProfileString("Traditional Chinese", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "Traditional Chinese.ini");
                    break;
                // Chinese - P.R.C.
                case 0x0804:
                    GetPrivateProfileString("Simplified Chinese", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "Simplified Chinese.ini");
                    break;
                // French
                case 0x040C:
                    GetPrivateProfileString("French", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "French.ini");
                    break;
                // Japanese
                case 0x0411:
                    GetPrivateProfileString("Japanese", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "Japanese.ini");
                    break;
                // German
                case 0x0407:
                    GetPrivateProfileString("Geman", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "Geman.ini");
                    break;
                // Italian
                case 0x0410:
                    GetPrivateProfileString("Italian", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "Italian.ini");
                    break;
                // Korean
                case 0x0412:
                    GetPrivateProfileString("Korean", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "Korean.ini");
                    break;
                // Portuguese
                case 0x0416:
                    GetPrivateProfileString("Portuguese", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "Portuguese.ini");
                    break;
                // Russian
                case 0x0419:
                    GetPrivateProfileString("Russian", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "Russian.ini");
                    break;
                // Spanish
                case 0x0C0A:
                    GetPrivateProfileString("Spanish", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "Spanish.ini");
                    break;
                // Turkis
                case 0x041F:
                    GetPrivateProfileString("Turkish", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "Turkish.ini");
                    break;
                // An unknown code, including the default LANGUAGE_CODE of 0, falls back to the
                // English file.
                default:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, res, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\" + "English.ini");
                    break;
            }

            // A key that is present but set to an empty value returns empty rather than the
            // default; this check turns that case back into the original text.
            if (res.ToString().Equals(""))
                return strOriginalString;
            else
                return res.ToString();
        }
    }
}
