/*
 * Hosts the device settings screen: one `MainPage` instance holds five singleton panels
 * (`Buttons`, `Performance`, `Lighting`, `Calibration`, `Power`) stacked in `CvFunction`, an
 * `Animation` overlay in `CvMain`, and a three-row profile list. When the control becomes visible
 * it checks for the device and its firmware state, may run update dialogs, then shows `CvMain`,
 * picks a tab, reloads the localized text and selects the device's current profile. A profile
 * switch is posted to the dispatcher, tells `Protocol` to change profile, moves the INI config
 * index and makes each panel reload its settings. The static `LANGUAGE_CODE` is read by every
 * localized lookup here, and `bSync` decides whether the firmware check runs. Most handlers catch
 * exceptions and write them to debug output instead of rethrowing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ALROVAN
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Assigned both lazily by `getInstance` and by the constructor, so the most recently
        /// constructed `MainPage` is the one `getInstance` returns.
        /// </summary>
        private static MainPage m_instance;
        /// <summary>
        /// Sizes the four per-profile control arrays and bounds every profile loop; the hotkey
        /// labels in `CreateProfileList` are only written for indexes 0 to 2.
        /// </summary>
        public const int PROFILE_SIZE = 3;

        /// <summary>
        /// Filled from `Protocol.GetDeviceInfo` each time the page becomes visible; its
        /// `iCurrentProfileIndex` selects the matching row of `LvProfile`.
        /// </summary>
        public DeviceState deviceState;

        /// <summary>
        /// Creates the page on first call; as a WPF control it has to be created on a UI (STA)
        /// thread.
        /// </summary>
        public static MainPage getInstance()
        {
            if (m_instance == null)
                m_instance = new MainPage();

            return m_instance;
        }

        /// <summary>
        /// Set by `ShowSyncMask` and cleared by `HideSyncMask`; while true, `_IsVisibleChanged`
        /// skips the firmware check and its update dialogs.
        /// </summary>
        public bool bSync = false;

        #region variable
        private bool m_bInit = false;
        /// <summary>
        /// Copied from `LvProfile.SelectedIndex` in `ChangeProfile` before `dowork` reads it, so it
        /// can hold -1 when no row is selected.
        /// </summary>
        public int iProfileIndex = 0;
        /// <summary>
        /// When true, `CreateProfileList` empties `LvProfile` before adding its rows.
        /// </summary>
        public bool m_bLink = false;
        /// <summary>
        /// These four arrays are filled by `CreateProfileList` from each row's template, so slot i
        /// belongs to row i and to INI key "i+1" (slot 0 is key "1").
        /// </summary>
        private ToolTip[] m_tipProfileLink = new ToolTip[PROFILE_SIZE];
        /// <summary>
        /// Holds whichever link button is shown for the profile (linked or not linked variant), so
        /// `ProfileLink_Click` can find the row by comparing the sender reference.
        /// </summary>
        private Button[] m_btnProfileLink = new Button[PROFILE_SIZE];
        private TextBox[] m_tbProfileName = new TextBox[PROFILE_SIZE];
        private TextBox[] m_tbProfileHotKey = new TextBox[PROFILE_SIZE];
        private Image m_imgSyncMask = new Image();
        public bool bFilterDriverExist = false;

        #endregion variable

        /// <summary>
        /// Builds the control once: loads the protocol library, attaches the panels and overlay,
        /// hooks visibility changes and builds the profile rows.
        /// </summary>
        public MainPage()
        {
            try
            {
                InitializeComponent();

                // `CvMain` stays hidden until `_IsVisibleChanged` has finished its device and
                // firmware checks.
                CvMain.Visibility = Visibility.Hidden;

                /* load dll   */
                Protocol.getInstance().LoadDll();

                // All five panels share `CvFunction`; `FunctionTab_Checked` decides which one is
                // visible.
                CvFunction.Children.Add(Buttons.getInstance());
                CvFunction.Children.Add(Performance.getInstance());                
                CvFunction.Children.Add(Lighting.getInstance());
                CvFunction.Children.Add(Calibration.getInstance());
                CvFunction.Children.Add(Power.getInstance());

                // The busy overlay sits in `CvMain` at x = 5; `LazyLoad_Constructor_MainPage`
                // later moves it to x = 7.
                CvMain.Children.Add(Animation.getInstance());
                Canvas.SetLeft(Animation.getInstance(), 5.0);

                // Starts the busy overlay; it stays up until `dowork_completed` or `Show` calls
                // `HideAnimation`.
                Animation.getInstance().ShowAnimation("");

                /* set event handler */
                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);


                // Stored before the profile rows are built, so later `getInstance` calls return
                // this object and not a second page.
                m_instance = this;
                
                /* create profile list item  */
                CreateProfileList();
            }
            catch (Exception e)
            {
                // A failure here leaves the control partly built; the message goes only to the
                // debugger output.
                OutputDebugString("[ELVAVEL PUGIO II][MainPage] Exception: " + e.Message.ToString());
            }
        }
        /// <summary>
        /// Win32 call that sends text to an attached debugger or debug-output viewer; it is the
        /// only error reporting in this class.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Re-attaches panels and the overlay after they may have been removed; each `Contains`
        /// check is needed because WPF throws when an element that already has a parent is added
        /// again. The profile rows are only rebuilt when the list is empty, so repeated calls do
        /// not duplicate them. The flag stored first later makes `_IsVisibleChanged` force the
        /// Lighting tab.
        /// </summary>
        public void LazyLoad_Constructor_MainPage(bool m_bWndInput)
        {
            DeviceInfo.m_bDEVICE_COUNT = m_bWndInput;

            CvMain.Visibility = Visibility.Hidden;
            if (!CvFunction.Children.Contains(Buttons.getInstance()))
                CvFunction.Children.Add(Buttons.getInstance());
            if (!CvFunction.Children.Contains(Performance.getInstance()))
                CvFunction.Children.Add(Performance.getInstance());
            if (!CvFunction.Children.Contains(Lighting.getInstance()))
                CvFunction.Children.Add(Lighting.getInstance());
            if (!CvFunction.Children.Contains(Calibration.getInstance()))
                CvFunction.Children.Add(Calibration.getInstance());
            if (!CvFunction.Children.Contains(Power.getInstance()))
                CvFunction.Children.Add(Power.getInstance());

            // `Canvas.Left` is an attached property, so it can be set before the overlay is put
            // back in `CvMain`.
            Canvas.SetLeft(Animation.getInstance(), 7.0);

            if (!CvMain.Children.Contains(Animation.getInstance()))
                CvMain.Children.Add(Animation.getInstance());

            /* create profile list item  */
            if (LvProfile.Items.Count == 0)
                CreateProfileList();
        }

        /// <summary>
        /// Builds one `ListViewItem` per profile from the `LvItemStyle_Profile` template, takes the
        /// named parts out of it, fills them from the INI config and registers each row's linked
        /// program with `LinkProgram`.
        /// </summary>
        public  void CreateProfileList()
        {
            try
            {
                // Prevents a second set of rows when the list is rebuilt in linked mode.
                if (m_bLink)
                {
                    LvProfile.Items.Clear();
                }

                for (int i = 0; i < PROFILE_SIZE; i++)
                {
                    ListViewItem lvItem = new ListViewItem();

                    // `FindResource` throws if the style is missing, which ends the loop in the
                    // catch below.
                    lvItem.Style = (Style)FindResource("LvItemStyle_Profile");
                    // Template parts only exist once the template is applied; without this,
                    // `Template.FindName` returns null and the next lines throw.
                    lvItem.ApplyTemplate();

                    m_tbProfileName[i] = lvItem.Template.FindName("TbProfileName", lvItem) as TextBox;
                    // Reads section "Profile Name", key "1" to "3", so row 0 shows the name saved
                    // for profile 1.
                    m_tbProfileName[i].Text = IniHelper.getInstance().getCommonConfig("Profile Name", (i + 1).ToString());
                    m_tbProfileName[i].MouseDoubleClick += new MouseButtonEventHandler(ProfileName_MouseDoubleClick);
                    // Attached after `Text` is assigned, so loading the stored name does not raise
                    // `ProfileName_TextChanged` and write it straight back.
                    m_tbProfileName[i].TextChanged += new System.Windows.Controls.TextChangedEventHandler(ProfileName_TextChanged);

                    m_tbProfileHotKey[i] = lvItem.Template.FindName("TbProfileHotKey", lvItem) as TextBox;
                    // Hotkey captions are fixed per row and not read from the config.
                    if (i == 0)
                        m_tbProfileHotKey[i].Text = "DPI + Btn6";
                    else if (i == 1)
                        m_tbProfileHotKey[i].Text = "DPI + Btn7";
                    else if (i == 2)
                        m_tbProfileHotKey[i].Text = "DPI + Btn3";

                    // An empty "Link Program" entry means no program is linked to this profile:
                    // the linked button is hidden and the not-linked button is shown and wired
                    // instead.
                    if (IniHelper.getInstance().getCommonConfig("Link Program", Convert.ToString(i + 1)) == "") // not link 
                    {
                        m_btnProfileLink[i] = lvItem.Template.FindName("btnLink", lvItem) as Button;
                        m_btnProfileLink[i].Visibility = Visibility.Hidden;
                        // Overwrites the slot so it holds the visible button, which is the one
                        // `ProfileLink_Click` will receive as sender.
                        m_btnProfileLink[i] = lvItem.Template.FindName("btnunLink", lvItem) as Button;
                        m_btnProfileLink[i].Visibility = Visibility.Visible;
                        m_btnProfileLink[i].Click += new RoutedEventHandler(ProfileLink_Click);

                        m_tipProfileLink[i] = lvItem.Template.FindName("tipunLink", lvItem) as ToolTip;
                        m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");
                    }
                    else
                    {
                        // Linked case: only `btnLink` is shown and wired, and its own tooltip is
                        // used; the text is the same in both cases.
                        m_btnProfileLink[i] = lvItem.Template.FindName("btnLink", lvItem) as Button;
                        m_btnProfileLink[i].Visibility = Visibility.Visible;
                        m_btnProfileLink[i].Click += new RoutedEventHandler(ProfileLink_Click);

                        m_tipProfileLink[i] = lvItem.Template.FindName("tipLink", lvItem) as ToolTip;
                        m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");
                    }

                    // The template parts found above stay valid after the item joins the list, so
                    // the arrays keep pointing at the shown controls.
                    this.LvProfile.Items.Add(lvItem);

                    // Passes only the bare file name, e.g. a path ending in "game.exe" gives
                    // "game"; an empty entry gives an empty name.
                    String fileName = IniHelper.getInstance().getCommonConfig("Link Program", (i + 1).ToString());
                    String getFileName = Path.GetFileNameWithoutExtension(fileName);
                    LinkProgram.getInstance().SetLinkProgram(i, getFileName);
                }

                
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][CreateProfileList] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Decides whether the update flow may run: false while `Protocol` reports an update in
        /// progress, true in bootloader mode, false otherwise.
        /// </summary>
        private bool CheckFW()
        {

            if (Protocol.getInstance().bUpdating)
                return false;

            // Outside bootloader mode the registry value is read (`CreateSubKey` opens the key
            // under HKCU, creating it if absent), and a value of "FALSE" returns early.
            if (DeviceInfo.getInstance().bBootloaderMode == false)
            {
                //Get Value
                using (RegistryKey MyReg = Registry.CurrentUser.CreateSubKey(@"Software\BRIVERIA\ELVAVEL Armoury"))
                {
                    if (MyReg.GetValue("CheckFirmware") != null)
                    {
                        if (MyReg.GetValue("CheckFirmware").ToString() == "FALSE")
                            return false;
                    }
                }

            }
            else
                return true;

            // Also reached when the value is missing or anything other than "FALSE".
            return false;
        }

        /// <summary>
        /// Runs the startup sequence each time the page becomes visible; becoming hidden does
        /// nothing.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue == true)
                {
                    // Kept hidden while the checks run; every early return below leaves it hidden.
                    CvMain.Visibility = Visibility.Hidden;


                    // In wireless mode with no reply from the mouse, the mask shows the detect
                    // message and the rest of the setup is skipped.
                    if (DeviceInfo.getInstance().bWirelessMode == true)
                    {
                        if (DeviceInfo.getInstance().bMouseIsAlive == false)
                        {
                            TbDeviceInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Unable to detect device! Ensure that your device is turned on and set to RF mode.");
                            CvDeviceMask.Visibility = Visibility.Visible;
                            return;
                        }
                    }

                    // Past this point the device answered, so the mask is removed even when the
                    // next check returns.
                    CvDeviceMask.Visibility = Visibility.Hidden;

                    // With no device, both `CvMain` and the mask stay hidden.
                    if (DeviceInfo.getInstance().bNoDevice == true)
                        return;

                    bool bFW_Tool_FWupdate = false;
                    // If either external firmware update tool process is running, the update
                    // prompts are skipped so two updaters do not run at once.
                    Process[] pcslist = Process.GetProcesses();
                    foreach (Process Process1 in pcslist)
                    {
                        if (Process1.ProcessName == "FW_Update_Tool_P705" || Process1.ProcessName == "FW_Update_Tool_P705_Dongle")
                        {
                            bFW_Tool_FWupdate = true;
                            break;
                        }
                    }

                    if (bFW_Tool_FWupdate == false)
                    {
                        // In sync mode no firmware check is done at all.
                        if (!bSync)
                        {
                            if (CheckFW() == true)
                            {
                                // A device in bootloader mode (wired or wireless) goes straight to
                                // the update window, which is given the folder of the running
                                // assembly.
                                if (DeviceInfo.getInstance().bBootloaderMode == true || DeviceInfo.getInstance().bWirelessBootloaderMode == true)
                                {
                                    Update updateWindow = new Update(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                                    updateWindow.ShowDialog();

                                    // A failed update returns with `CvMain` hidden, so the
                                    // settings screen is not shown.
                                    if (updateWindow.bSuccessful == false)
                                        return;
                                }
                                else
                                {
                                    // Otherwise the user is asked first; only an explicit OK
                                    // (`true`) starts the update, while cancel or close (`false`
                                    // or `null`) carries on to the normal screen.
                                    OutputDebugString("[ELVAVEL PUGIO II][Update_Warning]...");
                                    Update_Warning updateWarning = new Update_Warning();
                                    bool? result = updateWarning.ShowDialog();
                                    if (result == true)
                                    {
                                        Update updateWindow = new Update(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                                        updateWindow.ShowDialog();

                                        if (updateWindow.bSuccessful == false)
                                            return;
                                    }
                                }

                            }
                        }
                    }

                    // From here the screen is shown. The tab is kept when one of Buttons,
                    // Performance, Lighting or Calibration is checked, except that
                    // `m_bDEVICE_COUNT` forces Lighting. When none of those four is checked (for
                    // example only Power) and the flag is false, Buttons is checked.
                    CvMain.Visibility = Visibility.Visible;

                    /* tab ui */
                    if ((RBtnButtons.IsChecked == true) || (RBtnPerfotmance.IsChecked == true) || (RBtnLighting.IsChecked == true) || (RBtnCalibration.IsChecked == true) || DeviceInfo.m_bDEVICE_COUNT == true )
                    {
                        if (DeviceInfo.m_bDEVICE_COUNT)
                            RBtnLighting.IsChecked = true;
                    }
                    else
                        RBtnButtons.IsChecked = true;

                    // Reapplies the current language every time the page appears, so text changed
                    // while hidden is picked up.
                    LoadMultiLanguages(LANGUAGE_CODE);

                    
                        // Reads the device state each time, so the selected profile follows
                        // changes made on the device itself.
                        deviceState = Protocol.getInstance().GetDeviceInfo();

                        // Sends `SetKeyLog(0x00, true)` when the one-shot flag is set or the other
                        // flag is clear; the one-shot flag is cleared first so it fires only once.
                        if (Protocol.Setstat_flag.bSetstat_1 || !Protocol.Setstat_flag.bSetstat)
                        {
                            Protocol.Setstat_flag.bSetstat_1 = false;
                            Protocol.getInstance().SetKeyLog(0x00, true);
                        }

                    // Changing `SelectedIndex` raises the list's `SelectionChanged` only when the
                    // value differs, so showing the page on the current profile does not reload
                    // it.
                    this.LvProfile.SelectedIndex = (int)deviceState.iCurrentProfileIndex;

                }
                else
                {

                }
            }
            catch (Exception f)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_VisibleChanged] Exception: " + f.Message.ToString());
            }
        }
        /// <summary>
        /// Static, so shared by every instance; 0 until `SetLanguage` or `LoadMultiLanguages` is
        /// called.
        /// </summary>
        public static int LANGUAGE_CODE = 0;
        /// <summary>
        /// Posts the switch to the UI dispatcher through the thread pool, so the caller returns
        /// before the selection changes.
        /// </summary>
        public void ChangeProfile(int index)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(delegate (object o)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // When called from `Profile_SelectionChanged`, this index is already selected,
                    // so no second selection event is raised.
                    this.LvProfile.SelectedIndex = index;
                    this.iProfileIndex = this.LvProfile.SelectedIndex;
                    // A negative index (no selection) stops here, before the worker starts and
                    // before the name boxes change.
                    if (index < 0)
                        return;

                    // Ends any rename started by a double click: every name box becomes read-only
                    // and unfocusable again.
                    for (int k = 0; k < PROFILE_SIZE; k++)
                    {
                        this.m_tbProfileName[k].IsReadOnly = true;
                        this.m_tbProfileName[k].Focusable = false;
                        this.m_tbProfileName[k].Cursor = Cursors.Hand;
                    }

                    // `RunWorkerCompleted` is raised on the thread that started the worker, here
                    // the UI thread.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += new DoWorkEventHandler(dowork);
                    bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(dowork_completed);
                    bw.RunWorkerAsync();
                }));
            });
        }
        /// <summary>
        /// Runs on a worker thread but marshals the whole switch back onto the UI thread with
        /// `Invoke`, so panels can touch their controls. The worker waits until it finishes, and an
        /// exception thrown inside reaches `dowork_completed` as `e.Error`.
        /// </summary>
        private void dowork(object sender, DoWorkEventArgs e)
        {
                Dispatcher.Invoke(new Action(() =>
                {
                    // Order matters: the device is switched first so the DPI index read next is
                    // the new profile's; the config index moves before the panels reload, so each
                    // panel reads the new profile's settings.
                    Protocol.getInstance().ChangeProfile(iProfileIndex);

                    //Keep DPI index in Firmware
                    Performance.getInstance().ChangeDPILed(Protocol.getInstance().GetDPIIndex());

                    IniHelper.getInstance().ChangeConfigIndex(iProfileIndex);
                    Lighting.getInstance().LoadEffectSettings();
                    Buttons.getInstance().CreateLabelButton();
                    Performance.getInstance().LoadPerformanceSettings();
                    Calibration.getInstance().LoadSettings();
                    Power.getInstance().LoadPowerSettings();             


                }));
        }
        void dowork_completed(object sender, RunWorkerCompletedEventArgs e)
        {
            // On cancellation the method returns before the overlay is hidden.
            if (e.Cancelled)
            {
                return;
            }

            // Errors are only logged; the overlay is still hidden below.
            if (e.Error != null)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_dowork] Exception: " + e.Error.Message.ToString());
            }

            // Closes the overlay shown by `Profile_SelectionChanged` or the constructor.
            Animation.getInstance().HideAnimation();
        }







        #region public

        /// <summary>
        /// Resets the screen on the dispatcher: main canvas shown, device mask removed, first
        /// profile and Buttons tab selected, overlay hidden.
        /// </summary>
        public void Show()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(delegate (object o)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The Buttons panel is not hidden here; checking `RBtnButtons` below selects
                    // that tab.
                    MainPage.getInstance().CvMain.Visibility = Visibility.Visible;
                    Performance.getInstance().Visibility = Visibility.Hidden;       
                    Lighting.getInstance().Visibility = Visibility.Hidden;
                    Calibration.getInstance().Visibility = Visibility.Hidden;
                    Power.getInstance().Visibility = Visibility.Hidden;

                    CvDeviceMask.Visibility = Visibility.Hidden;

                    // Selecting row 0 raises `SelectionChanged` if another row was selected
                    // before.
                    this.LvProfile.SelectedIndex = 0;
                    this.RBtnButtons.IsChecked = true;

                    Animation.getInstance().HideAnimation();
                }));
            });
        }
        public void Hide()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(delegate (object o)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // `TbDeviceInfo` keeps whatever text it last had while the mask is shown.
                    MainPage.getInstance().CvMain.Visibility = Visibility.Hidden;
                    CvDeviceMask.Visibility = Visibility.Visible;
                }));
            });
        }

        /// <summary>
        /// Shows the charging dialog for `iMode` on the dispatcher; the call returns at once while
        /// the dialog itself is modal.
        /// </summary>
        public void ChargeModeDialog(int iMode)
        {

            System.Threading.ThreadPool.QueueUserWorkItem(delegate (object o)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    Charging_Warning dlg2 = new Charging_Warning(iMode);
                    dlg2.ShowDialog();
                }));
            });
        }

        public void NotifyMainFrame()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(delegate (object o)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Both numbers are parsed as hexadecimal; the second is passed to
                    // `SendCopyData` as its decimal text.
                    SendDataToMainFrame.getInstance().SendCopyData(Int32.Parse("30ff", System.Globalization.NumberStyles.AllowHexSpecifier),
                        UInt32.Parse("1906", System.Globalization.NumberStyles.AllowHexSpecifier).ToString());
                }));
            });
        }
        #endregion

        #region event
        private void Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Shown before the switch and hidden by `dowork_completed` once the panels have
                // reloaded.
                Animation.getInstance().ShowAnimation("");
                ChangeProfile(this.LvProfile.SelectedIndex);
            }
            catch (Exception f)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_Profile_SelectionChanged] Exception: " + f.Message.ToString());
            }
        }

        /// <summary>
        /// Unlocks editing of the selected row's name box, not necessarily the one clicked; with no
        /// selection the index is -1 and the array access throws, which the catch logs.
        /// </summary>
        private void ProfileName_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.m_tbProfileName[this.LvProfile.SelectedIndex].IsReadOnly = false;
                this.m_tbProfileName[this.LvProfile.SelectedIndex].Focusable = true;
                this.m_tbProfileName[this.LvProfile.SelectedIndex].Cursor = Cursors.IBeam;
                this.m_tbProfileName[this.LvProfile.SelectedIndex].SelectAll();
            }
            catch (Exception f)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_ProfileName_MouseDoubleClick] Exception: " + f.Message.ToString());
            }
        }

        private void ProfileName_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Saves the selected row's box under key `SelectedIndex + 1`, so editing row 2
                // writes key "3".
                IniHelper.getInstance().setCommonConfig("Profile Name", (this.LvProfile.SelectedIndex + 1).ToString(), this.m_tbProfileName[this.LvProfile.SelectedIndex].Text);
            }
            catch (Exception f)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_ProfileName_TextChanged] Exception: " + f.Message.ToString());
            }
        }

        private void ProfileLink_Click(object sender, EventArgs e)
        {


            try
            {
                // If the sender matches none of the stored buttons, the index stays 0 and the
                // first profile is used.
                int index = 0;
                for (int i = 0; i < PROFILE_SIZE; i++)
                {

                    if (sender == m_btnProfileLink[i])
                    {
                        index = i;
                        break;
                    }

                }

                // The dialog gets the current name and index before it is shown modally.
                LinkProgram.getInstance().SetProfile(m_tbProfileName[index].Text, index);
                LinkProgram.getInstance().ShowDialog();
            }
            catch (Exception f)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_ProfileLink_Click] Exception: " + f.Message.ToString());
            }
        }

        /// <summary>
        /// Hides all five panels, then shows only the one whose radio button raised the event and
        /// is checked; if that button is not checked, all stay hidden.
        /// </summary>
        private void FunctionTab_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Buttons.getInstance().Visibility = Visibility.Hidden;                
                Performance.getInstance().Visibility = Visibility.Hidden;
                Lighting.getInstance().Visibility = Visibility.Hidden;
                Calibration.getInstance().Visibility = Visibility.Hidden;
                Power.getInstance().Visibility = Visibility.Hidden;

                if (sender == RBtnButtons)
                {
                    if (RBtnButtons.IsChecked == true)
                    {
                        Buttons.getInstance().Visibility = Visibility.Visible;
                    }
                }
                else if (sender == RBtnPerfotmance)
                {
                    if (RBtnPerfotmance.IsChecked == true)
                    {
                        Performance.getInstance().Visibility = Visibility.Visible;
                    }

                }
                else if (sender == RBtnLighting)
                {
                    if (RBtnLighting.IsChecked == true)
                    {
                        Lighting.getInstance().Visibility = Visibility.Visible;
                    }
                }
                else if (sender == RBtnCalibration)
                {
                    if (RBtnCalibration.IsChecked == true)
                    {
                        Calibration.getInstance().Visibility = Visibility.Visible;
                    }
                }
                else if (sender == RBtnPower)
                {
                    if (RBtnPower.IsChecked == true)
                    {
                        Power.getInstance().Visibility = Visibility.Visible;
                    }
                }


            }
            catch (Exception f)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_FunctionTab_Checked] Exception: " + f.Message.ToString());
            }
        }
        #endregion event
        #region custom function

        public void SetLanguage(int iLanguageCode)
        {
            // Only stores the code; the text changes when `LoadMultiLanguages` runs.
            LANGUAGE_CODE = iLanguageCode;
        }
        public void ShowSyncMask()
        {
            // Only sets the flag read by `_IsVisibleChanged` on the next show.
            bSync = true;
        }
        public void HideSyncMask()
        {
            bSync = false;
        }

        public void LoadMultiLanguages(int iLanguageCode)
        {
            // The code is stored first because every helper below reads `LANGUAGE_CODE`.
            SetLanguage(iLanguageCode);
            LoadMultiLanguages_MainPage();
            LoadMultiLanguages_Buttons();
            LoadMultiLanguages_KeyAssignment();
            LoadMultiLanguages_Performance();
            LoadMultiLanguages_Lighting();
            LoadMultiLanguages_Calibration();
            LoadMultiLanguages_Power();

        }

        private void LoadMultiLanguages_MainPage()
        {
            try
            {
                // Needs the tooltips found by `CreateProfileList`; a null slot throws here, and
                // the catch then leaves the tab captions and messages below unchanged.
                for (int i = 0; i < PROFILE_SIZE; i++)
                    m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");

                TbSyncInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "All the Armoury devices are in lighting synchronization mode. Please disable this in the SYNC section before customizing the lighting effects on each individual device.");

                RBtnButtons.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Buttons"); ;
                RBtnPerfotmance.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Performance");
                RBtnLighting.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Lighting");
                RBtnCalibration.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Calibration");
                RBtnPower.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "POWER");

                TbDeviceInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Unable to detect device! Ensure that your device is turned on and set to RF mode.");
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_LoadMultiLanguages_MainPage] Exception: " + e.Message.ToString());
            }
        }




        private void LoadMultiLanguages_Buttons()
        {
            try
            {
                // Each panel is updated in its own try block, so one failing panel does not stop
                // the others from being translated.
                Buttons.getInstance().LoadMultiLanguages();
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_LoadMultiLanguages_Buttons] Exception: " + e.Message.ToString());
            }
        }
        private void LoadMultiLanguages_KeyAssignment()
        {
            // Has no work to do, so it never logs.
            try
            {
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_LoadMultiLanguages_KeyAssignment] Exception: " + e.Message.ToString());
            }
        }
        private void LoadMultiLanguages_Performance()
        {
            try
            {
                Performance.getInstance().LoadMultiLanguages();
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_LoadMultiLanguages_Performance] Exception: " + e.Message.ToString());
            }
        }

        private void LoadMultiLanguages_Lighting()
        {
            try
            {
                Lighting.getInstance().LoadMultiLanguages();
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_LoadMultiLanguages_Lighting] Exception: " + e.Message.ToString());
            }
        }

        private void LoadMultiLanguages_Calibration()
        {
            try
            {
                Calibration.getInstance().LoadMultiLanguages();
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_LoadMultiLanguages_Calibration] Exception: " + e.Message.ToString());
            }
        }

        private void LoadMultiLanguages_Power()
        {
            try
            {
                Power.getInstance().LoadMultiLanguages();
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][MainPage_LoadMultiLanguages_Power] Exception: " + e.Message.ToString());
            }
        }
        public void ShowWarningDialog(int type)
        {
            try            
            {
                // Only the low-battery and full-battery values show a dialog, with message and
                // title looked up in the current language; any other value does nothing.
                if (type == (int)WarningDlgIndex.lowBattery) //Betry <= 25%
                {
                    Warning dlg = new Warning(MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Your mouse's battery is below 25%. Charge it soon."), MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Mouse battery below 25%"));
                    dlg.ShowDialog();
                }
                else if (type == (int)WarningDlgIndex.FullBattery) //100%
                {
                    Warning dlg = new Warning(MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Your mouse's battery is fully charged."), MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Mouse battery fully charged"));
                    dlg.ShowDialog();
                }

            }
            catch (Exception e)
            {
                OutputDebugString("[P704][MainPage][ShowWarningDlg_betrry] Exception: " + e.Message.ToString());
            }
        }
        #endregion custom function


    }
}
