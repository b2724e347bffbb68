/*
 * Hosts the main device page. It builds a three-row profile list whose names and linked programs
 * come from the common config. It holds the Buttons, Performance, Calibration and Power panels in
 * one canvas and shows one at a time by tab, with a device mask shown instead when the mouse is
 * not reported alive. When the page becomes visible it may offer a firmware update and exit;
 * otherwise it loads language strings, reads the device state and selects the device's current
 * profile, which reaches ChangeProfile and makes every panel reload. ChangeProfile, Show, Hide and
 * NotifyMainFrame post their work through the thread pool back onto the UI dispatcher, so it runs
 * later, not inline. CreateProfileList fills the per-row control arrays and must run before any
 * handler indexes them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;

namespace P508
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Writes a message to the Windows debug output. Every catch block in this class reports
        /// through it instead of rethrowing, so failures are logged and otherwise ignored.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message); //輸出內部訊息變數

        /// <summary>
        /// Number of profile rows. It sizes the four per-row control arrays and bounds every loop
        /// over them, and the fixed hot-key captions and config keys "1" to "3" assume it stays 3.
        /// </summary>
        public const int PROFILE_SIZE = 3;
        /// <summary>
        /// The first constructed page, returned by getInstance. It is null until a MainPage is
        /// constructed, and later instances do not replace it.
        /// </summary>
        private static MainPage m_instance;
        /// <summary>
        /// Device state read from Protocol whenever the page is shown; its current profile index
        /// decides which list row gets selected.
        /// </summary>
        public DeviceState deviceState;
        /// <summary>
        /// Static language code used for every MultiLang lookup on this page. SetLanguage sets it,
        /// and the tooltips and tab labels read it when they are filled.
        /// </summary>
        public static int LANGUAGE_CODE = (int)0;

        public static MainPage getInstance()
        {
            return m_instance;
        }

        public MainPage()
        {
            try
            {
                // InitializeComponent must run first so that the named canvases, tabs and list
                // exist before they are touched below.
                InitializeComponent();

                if (m_instance == null)
                    m_instance = this;

                // The main canvas starts hidden and becomes visible only once the visibility
                // handler or Show finds a live device.
                CvMain.Visibility = Visibility.Hidden;

                Protocol.getInstance().LoadDll();

                // Add children.
                CvFunction.Children.Add(Buttons.getInstance());
                // All four panels share the one function canvas; FunctionTab_Checked shows one at
                // a time by toggling their Visibility.
                CvFunction.Children.Add(Performance.getInstance());
                CvFunction.Children.Add(Calibration.getInstance());
                CvFunction.Children.Add(Power.getInstance());

                CvMain.Children.Add(Animation.getInstance());

                // Hide animation.
                Animation.getInstance().HideAnimation();

                // Visibility changed.
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // Builds the profile rows now, so that m_tbProfileName, m_btnProfileLink and
                // m_tipProfileLink are filled before any handler indexes them.
                CreateProfileList();

                
            }
            catch (Exception ex)
            {
                // A failure anywhere above skips the rest of construction. For example, if LoadDll
                // throws, no panels are added and the profile list is not built; the error is only
                // logged.
                OutputDebugString("[P508][MainPage] Exception: " + ex.Message.ToString());
            }
        }

        // Lazy loading  
        //===================================
        public void LazyLoad_Constructor_MainPage(bool m_bWndInput)
        {
            // Stores the flag that the tab sync in the visibility handler and in Show reads; when
            // it is true, the Buttons tab is always forced on.
            DeviceInfo.m_bDEVICE_COUNT=m_bWndInput;

            

            // Repeats the constructor's setup so that it can run again. Each Contains check keeps
            // an element from being added a second time, since a WPF element that already has a
            // parent cannot be added to another collection.
            CvMain.Visibility = System.Windows.Visibility.Hidden;

            // Add children.
            if (!CvFunction.Children.Contains(Buttons.getInstance()))
                CvFunction.Children.Add(Buttons.getInstance());
            if (!CvFunction.Children.Contains(Performance.getInstance()))
                CvFunction.Children.Add(Performance.getInstance());
            if (!CvFunction.Children.Contains(Calibration.getInstance()))
                CvFunction.Children.Add(Calibration.getInstance());
            if (!CvFunction.Children.Contains(Power.getInstance()))
                CvFunction.Children.Add(Power.getInstance());

            // Stores Canvas position values, 230 by 100 on the link dialog and a left of 7 on the
            // animation. These only take effect while the element sits inside a Canvas.
            Canvas.SetLeft(LinkProgram.getInstance(), 230);
            Canvas.SetTop(LinkProgram.getInstance(), 100);

            Canvas.SetLeft(Animation.getInstance(), 7);
            if (!CvMain.Children.Contains(Animation.getInstance()))
                CvMain.Children.Add(Animation.getInstance());

            // Hide animation.
            Animation.getInstance().HideAnimation();

            // The list is rebuilt only when it is empty, so rows already made by the constructor
            // are kept and not duplicated.
            if (LvProfile.Items.Count == 0)
                CreateProfileList();
            
        }
        //===================================



        //===================================
        // Functions
        //===================================
        public int iProfileIndex = 0;
        /// <summary>
        /// When true, CreateProfileList clears the existing rows first; when false, each call
        /// appends another PROFILE_SIZE rows.
        /// </summary>
        public bool m_bLink = false;
        /// <summary>
        /// Per-row controls taken from each row's template, indexed by profile row 0 to
        /// PROFILE_SIZE-1. The link arrays hold only the button and tooltip that are visible for
        /// that row.
        /// </summary>
        private ToolTip[] m_tipProfileLink = new ToolTip[PROFILE_SIZE];
        private Button[] m_btnProfileLink = new Button[PROFILE_SIZE];
        private TextBox[] m_tbProfileName = new TextBox[PROFILE_SIZE];
        private TextBox[] m_tbProfileHotKey = new TextBox[PROFILE_SIZE];

        /// <summary>
        /// Builds one ListViewItem per profile. It reads each row's name and linked program from
        /// the common config under keys "1" to "3" and passes the program's bare name to
        /// LinkProgram, so the list and the link dialog use the same row order.
        /// </summary>
        public void CreateProfileList()
        {
            try
            {
                if (m_bLink)
                {
                    LvProfile.Items.Clear();
                }

                // Create ListViewItem for Profile firstly.
                for (int i = 0; i < PROFILE_SIZE; ++i)
                {
                    ListViewItem lvItem = new ListViewItem();
                    lvItem.Style = (Style)this.FindResource("LvItemStyle_Profile");
                    // ApplyTemplate creates the template parts now, before the item is in the
                    // list. Without it, Template.FindName would find no parts and the casts below
                    // would yield null.
                    lvItem.ApplyTemplate();

                    // Name
                    m_tbProfileName[i] = lvItem.Template.FindName("TbProfileName", lvItem) as System.Windows.Controls.TextBox;
                    // Row i reads key i+1; for example, row 0 reads "1". The text is set before
                    // the TextChanged handler is attached, so loading a name does not write it
                    // straight back to the config.
                    m_tbProfileName[i].Text = IniHelper.getInstance().getCommonConfig("Profile Name", (i + 1).ToString());
                    m_tbProfileName[i].MouseDoubleClick += new MouseButtonEventHandler(ProfileName_MouseDoubleClick);
                    m_tbProfileName[i].TextChanged += new TextChangedEventHandler(ProfileName_TextChanged);

                    // HotKey
                    m_tbProfileHotKey[i] = lvItem.Template.FindName("TbProfileHotKey", lvItem) as System.Windows.Controls.TextBox;
                    // The hot-key captions are fixed per row and are not read from config.
                    if (i == 0)
                        m_tbProfileHotKey[i].Text = "DPI + Btn7";
                    else if (i == 1)
                        m_tbProfileHotKey[i].Text = "DPI + Btn8";
                    else if (i == 2)
                        m_tbProfileHotKey[i].Text = "DPI + Btn3";

                    // Link or UnLink
                    if (IniHelper.getInstance().getCommonConfig("Link Program", Convert.ToString(i + 1)) == "")
                    {
                        // An empty "Link Program" entry means no program is linked, so BtnLink is
                        // hidden and BtnUnlink shown. The array slot is overwritten so that it
                        // ends up holding the shown button; that button alone gets the Click
                        // handler, and ProfileLink_Click matches against it.
                        m_btnProfileLink[i] = lvItem.Template.FindName("BtnLink", lvItem) as System.Windows.Controls.Button;
                        m_btnProfileLink[i].Visibility = System.Windows.Visibility.Hidden;
                        m_btnProfileLink[i] = lvItem.Template.FindName("BtnUnlink", lvItem) as System.Windows.Controls.Button;
                        m_btnProfileLink[i].Visibility = System.Windows.Visibility.Visible;
                        m_btnProfileLink[i].Click += new RoutedEventHandler(ProfileLink_Click);

                        m_tipProfileLink[i] = lvItem.Template.FindName("TipUnlink", lvItem) as System.Windows.Controls.ToolTip;
                        m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");
                    }
                    else
                    {
                        // A linked program shows BtnLink instead, with the same slot overwrite so
                        // that the array holds the visible button.
                        m_btnProfileLink[i] = lvItem.Template.FindName("BtnUnlink", lvItem) as System.Windows.Controls.Button;
                        m_btnProfileLink[i].Visibility = System.Windows.Visibility.Hidden;
                        m_btnProfileLink[i] = lvItem.Template.FindName("BtnLink", lvItem) as System.Windows.Controls.Button;
                        m_btnProfileLink[i].Visibility = System.Windows.Visibility.Visible;
                        m_btnProfileLink[i].Click += new RoutedEventHandler(ProfileLink_Click);

                        // Both branches set the same tooltip text; they differ only in which
                        // tooltip object is stored, and LoadMultiLanguages_MainPage later updates
                        // that stored one.
                        m_tipProfileLink[i] = lvItem.Template.FindName("TipLink", lvItem) as System.Windows.Controls.ToolTip;
                        m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");
                    }
                    LvProfile.Items.Add(lvItem);


                    // The stored path is reduced to its file name without extension, so "game.exe"
                    // in any folder becomes "game"; an empty entry stays empty.
                    string strLinkProgram = IniHelper.getInstance().getCommonConfig("Link Program", (i + 1).ToString());
                    string strLinkProgramName = System.IO.Path.GetFileNameWithoutExtension(strLinkProgram);
                    LinkProgram.getInstance().SetLinkProgram(i, strLinkProgramName);
                }
            }
            catch (Exception ex)
            {
                // A failure in one row ends the loop, leaving the later rows unbuilt and their
                // array slots unfilled.
                OutputDebugString("[P508][CreateProfileList] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Decides whether the firmware update warning may be offered. It returns false while
        /// Protocol reports an update in progress and true only when the device is in bootloader
        /// mode.
        /// </summary>
        private bool CheckFW()
        {
            if (Protocol.getInstance().bUpdating == true)
                return false;

            if (DeviceInfo.getInstance().bBootloaderMode == false)
            {
                // Outside bootloader mode, the per-user key is opened (CreateSubKey creates it if
                // absent) and its CheckFirmware value is read; every path out of this branch
                // returns false.
                using (Microsoft.Win32.RegistryKey RegistryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIVERIA\CysaTo"))
                {
                    if (RegistryKey.GetValue("CheckFirmware") != null)
                    {
                        if (RegistryKey.GetValue("CheckFirmware").ToString() == "FALSE")
                            return false;
                    }
                }
            }
            else
                return true;

            return false;
        }

        // Visibility changed.
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Visible or Invisible.
                if ((bool)e.NewValue)
                {
                    // The panels stay hidden until the checks below decide that a device is
                    // present.
                    CvMain.Visibility = Visibility.Hidden;

                    if (Protocol.getInstance().bUpdating == true)
                        return;

                    // Load Update Firmware Warning
                    bool bFWTool = false;
                    // If either firmware update tool process is already running, the update prompt
                    // below is skipped.
                    Process[] processList = Process.GetProcesses();
                    foreach (Process p in processList)
                    {
                        if (p.ProcessName == "P508_DG_FWUpdateTool" || p.ProcessName == "P508_MOU_FWUpdateTool")
                        {
                            bFWTool = true;
                            break;
                        }
                    }

                    if (!bFWTool)
                    {
                        if (CheckFW())
                        {
                            if (DeviceInfo.getInstance().bBootloaderMode)
                            {
                                Update_Warning uw = new Update_Warning();
                                if (uw.ShowDialog() == true)
                                {
                                    // When the warning is accepted, the local updater executable
                                    // beside this assembly is started and the whole process exits
                                    // at once, so nothing after this runs.
                                    Process FW_Local_Process = Process.Start(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\P508LocalUpdate.exe");
                                    Environment.Exit(0);
                                    return;
                                }
                            }
                            else
                            {
                            }
                        }
                    }

                    // Device mask.
                    if (!DeviceInfo.getInstance().bMouseIsAlive)
                    {
                        // With no live mouse the mask is shown, and the languages, device state
                        // and profile selection below are skipped until the page becomes visible
                        // again.
                        CvDeviceMask.Visibility = Visibility.Visible;
                        return;
                    }
                    else
                    {
                        // With a device present the panels show. The tab sync below checks the
                        // Buttons tab when the Buttons, Performance and Calibration tabs are all
                        // unchecked, or always when DeviceInfo.m_bDEVICE_COUNT is true.
                        CvDeviceMask.Visibility = Visibility.Hidden;
                        CvMain.Visibility = Visibility.Visible;
                    }

                    // Tab sync.
                    if (RBtnButtons.IsChecked == false && RBtnPerfotmance.IsChecked == false && RBtnCalibration.IsChecked == false && DeviceInfo.m_bDEVICE_COUNT == false)
                        RBtnButtons.IsChecked = true;
                    else if (DeviceInfo.m_bDEVICE_COUNT == true)
                        RBtnButtons.IsChecked = true;

                    // Language strings load before the device state is read, so the labels are
                    // already set even if GetDeviceInfo throws.
                    LoadMultiLanguages(LANGUAGE_CODE);
                    deviceState = Protocol.getInstance().GetDeviceInfo();
                    // SetKeyLog(0, true) runs when bSetstat_1 is set or bSetstat is clear;
                    // clearing bSetstat_1 stops that first trigger from firing again.
                    if ((Protocol.Setstat_flag.bSetstat_1 == true)|| (Protocol.Setstat_flag.bSetstat == false))
                    {
                        Protocol.Setstat_flag.bSetstat_1 = false;
                        Protocol.getInstance().SetKeyLog(0, true);
                    }
                    // Selecting the device's current profile raises Profile_SelectionChanged when
                    // the index differs, and that reloads every panel through ChangeProfile.
                    LvProfile.SelectedIndex = deviceState.iCurrentProfileIndex;
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][MainPage_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        // Change profile
        public void ChangeProfile(int index)
        {
            // The work item goes to the thread pool only to post back to the UI dispatcher, so any
            // thread can call this and the work runs later, after the caller returns.
            ThreadPool.QueueUserWorkItem(new WaitCallback(
                delegate
                {
                    this.Dispatcher.BeginInvoke(
                        new Action(
                        delegate
                        {
                            // Setting the index that is already selected raises no
                            // SelectionChanged, so a call that comes from Profile_SelectionChanged
                            // does not loop.
                            LvProfile.SelectedIndex = index;
                            iProfileIndex = LvProfile.SelectedIndex;

                            // A negative index means nothing is selected. It is stored in
                            // iProfileIndex and nothing else changes.
                            if (index < 0)
                                return;

                            // Switching profile ends any rename in progress: every name becomes
                            // read-only and unfocusable, with a hand cursor.
                            for (int i = 0; i < PROFILE_SIZE; ++i)
                            {
                                m_tbProfileName[i].IsReadOnly = true;
                                m_tbProfileName[i].Focusable = false;
                                m_tbProfileName[i].Cursor = Cursors.Hand;
                            }

                            // Protocol and IniHelper receive the new index before the four panels
                            // reload their settings.
                            Protocol.getInstance().ChangeProfile(index);
                            IniHelper.getInstance().ChangeConfigIndex(index);
                            Buttons.getInstance().CreateLabelButton();
                            Performance.getInstance().LoadPerformanceSettings();
                            Calibration.getInstance().LoadSettings();
                            Power.getInstance().LoadPowerSettings();

                        }));
                }
            ));
        }

        /// <summary>
        /// Repeats the device-present steps of the visibility handler without the update-tool,
        /// firmware and mouse-alive checks. Like ChangeProfile, it is posted to run later on the UI
        /// thread.
        /// </summary>
        public void Show()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(
                delegate
                {
                    this.Dispatcher.BeginInvoke(
                        new Action(
                        delegate
                        {
                            CvDeviceMask.Visibility = Visibility.Hidden;
                            CvMain.Visibility = Visibility.Visible;

                            // Tab sync.
                            if (RBtnButtons.IsChecked == false && RBtnPerfotmance.IsChecked == false && RBtnCalibration.IsChecked == false && DeviceInfo.m_bDEVICE_COUNT == false)
                                RBtnButtons.IsChecked = true;
                            else if (DeviceInfo.m_bDEVICE_COUNT == true)
                                RBtnButtons.IsChecked = true;
                            

                            LoadMultiLanguages(LANGUAGE_CODE);
                            deviceState = Protocol.getInstance().GetDeviceInfo();
                            if ((Protocol.Setstat_flag.bSetstat_1 == true) || (Protocol.Setstat_flag.bSetstat == false))
                            {
                                Protocol.Setstat_flag.bSetstat_1 = false;
                                Protocol.getInstance().SetKeyLog(0, true);
                            }
                            LvProfile.SelectedIndex = deviceState.iCurrentProfileIndex;
                        }));
                }
            ));
        }

        /// <summary>
        /// The reverse of Show: the mask goes on and the panels are hidden, also posted to run
        /// later on the UI thread.
        /// </summary>
        public void Hide()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(
                delegate
                {
                    this.Dispatcher.BeginInvoke(
                        new Action(
                        delegate
                        {
                            CvDeviceMask.Visibility = Visibility.Visible;
                            CvMain.Visibility = Visibility.Hidden;
                        }));
                }
            ));
        }

        /// <summary>
        /// Sends a fixed message code and payload through SendDataToMainFrame on the UI thread. The
        /// payload is the decimal text of the hex constant, not its hex digits.
        /// </summary>
        public void NotifyMainFrame()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(
                delegate
                {
                    this.Dispatcher.BeginInvoke(
                        new Action(
                        delegate
                        {
                            SendDataToMainFrame.getInstance().SendCopyData(0x30FF, 0x18B4.ToString());
                        }));
                }
            ));
        }
        //===================================


        //===================================
        // Events
        //===================================
        // Profile select_changed.
        private void Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when the selection is cleared; ChangeProfile returns before
                // touching any profile in that case.
                ChangeProfile(LvProfile.SelectedIndex);
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][MainPage_Profile_SelectionChanged] Exception: " + ex.Message.ToString());
            }
        }

        // Rename profile name
        private void ProfileName_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Unlocks the name in the selected row, which is not necessarily the row that was
                // clicked. With no selection the index is -1, and the resulting exception is only
                // logged.
                m_tbProfileName[LvProfile.SelectedIndex].IsReadOnly = false;
                m_tbProfileName[LvProfile.SelectedIndex].Focusable = true;
                m_tbProfileName[LvProfile.SelectedIndex].Cursor = Cursors.IBeam;
                m_tbProfileName[LvProfile.SelectedIndex].SelectAll();
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][MainPage_ProfileName_MouseDoubleClick] Exception: " + ex.Message.ToString());
            }
        }

        private void ProfileName_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Saves on every keystroke under the selected row's key; for example, row 2 writes
                // key "3". The text is taken from the selected row's box, not from the sender.
                IniHelper.getInstance().setCommonConfig("Profile Name", (LvProfile.SelectedIndex + 1).ToString(), m_tbProfileName[LvProfile.SelectedIndex].Text);
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][MainPage_ProfileName_TextChanged] Exception: " + ex.Message.ToString());
            }
        }

        // Profile link click
        private void ProfileLink_Click(object sender, EventArgs e)
        {
            try
            {
                // Finds the row whose stored button is the sender; if none matches, row 0 is used.
                int i = 0;
                for (int j = 0; j < PROFILE_SIZE; j++)
                {
                    if (sender == m_btnProfileLink[j])
                    {
                        i = j;
                        break;
                    }
                }

                LinkProgram.getInstance().SetProfile(m_tbProfileName[i].Text, i);
                // Passes the row's current name and index to the dialog, then opens it modally.
                LinkProgram.getInstance().ShowDialog();
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][MainPage_ProfileLink_Click] Exception: " + ex.Message.ToString());
            }
        }

        // Function tab checked.
        private void FunctionTab_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // All four panels are hidden first, and then only the panel whose tab is both the
                // sender and checked is shown. A sender that matches no tab leaves all four
                // hidden.
                Buttons.getInstance().Visibility = System.Windows.Visibility.Hidden;
                Performance.getInstance().Visibility = System.Windows.Visibility.Hidden;
                Calibration.getInstance().Visibility = System.Windows.Visibility.Hidden;
                Power.getInstance().Visibility = System.Windows.Visibility.Hidden;

                if (sender == this.RBtnButtons)
                {
                    if (RBtnButtons.IsChecked == true)
                    {
                        Buttons.getInstance().Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                    }
                }
                else if (sender == this.RBtnPerfotmance)
                {
                    if (RBtnPerfotmance.IsChecked == true)
                    {
                        Performance.getInstance().Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                    }
                }
                else if (sender == this.RBtnCalibration)
                {
                    if (RBtnCalibration.IsChecked == true)
                    {
                        Calibration.getInstance().Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                    }
                }
                else if (sender == this.RBtnPower)
                {
                    if (RBtnPower.IsChecked == true)
                    {
                        Power.getInstance().Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][MainPage_FunctionTab_Checked] Exception: " + ex.Message.ToString());
            }
        }
        //===================================
        public void SetLanguage(int iLanguageCode)
        {
            // Changes only the static code; the visible text updates when LoadMultiLanguages runs.
            LANGUAGE_CODE = iLanguageCode;
        }

        public void LoadMultiLanguages(int iLanguageCode)
        {
            // Stores the code, then refreshes this page and each panel. Each step has its own try
            // block, so one failing panel does not stop the others.
            SetLanguage(iLanguageCode);
            LoadMultiLanguages_MainPage();
            LoadMultiLanguages_Buttons();
            LoadMultiLanguages_KeyAssignment();
            LoadMultiLanguages_Performance();
            LoadMultiLanguages_Calibration();
            LoadMultiLanguages_Power();
        }

        private void LoadMultiLanguages_MainPage()
        {
            try
            { 
                // Needs CreateProfileList to have filled every tooltip slot. An empty slot throws
                // here, and then the tab labels and device text below are not updated.
                for (int i = 0; i < PROFILE_SIZE; ++i)
                    m_tipProfileLink[i].Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Link to program");

                RBtnButtons.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Buttons");
                RBtnPerfotmance.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Performance");
                RBtnCalibration.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Calibration");
                RBtnPower.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "POWER");

                TbDeviceInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Unable to detect device! Ensure that your device is turned on and set to RF mode.");
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][MainPage_LoadMultiLanguages_MainPage] Exception: " + ex.Message.ToString());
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
                OutputDebugString("[P508][MainPage_LoadMultiLanguages_Buttons] Exception: " + ex.Message.ToString());
            }
        }

        private void LoadMultiLanguages_KeyAssignment()
        {
            try
            {
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][MainPage_LoadMultiLanguages_KeyAssignment] Exception: " + ex.Message.ToString());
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
                OutputDebugString("[P508][MainPage_LoadMultiLanguages_Performance] Exception: " + ex.Message.ToString());
            }
        }

        private void LoadMultiLanguages_Calibration()
        {
            try
            {
                Calibration.getInstance().LoadMultiLanguages();
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][MainPage_LoadMultiLanguages_Calibration] Exception: " + ex.Message.ToString());
            }
        }

        private void LoadMultiLanguages_Power()
        {
            try
            {
                Power.getInstance().LoadMultiLanguages();
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][MainPage_LoadMultiLanguages_Power] Exception: " + ex.Message.ToString());
            }
        }

}
}
