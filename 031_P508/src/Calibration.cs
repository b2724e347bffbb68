/*
 * Drives the surface calibration page. It reads the current calibration from Protocol into the
 * check box, radio buttons and list, lets the user edit them, and writes the result back when Save
 * is pressed. LoadSettings turns a device surface code into a list index and SaveChanged turns the
 * index back into the same code, so those two chains, the image chain and PRESET_SURFACE must all
 * keep the same order. The change handlers toggle panel visibility and enable BtnSave, while
 * LoadSettings and a successful Save disable it again. Preset saves run on the calling thread,
 * whereas manual calibration runs on a new thread and hides the progress animation through the
 * Dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using System.Threading;

namespace P508
{
    /// <summary>
    /// Calibration.xaml 的交互逻辑
    /// </summary>
    public partial class Calibration : UserControl
    {
    /// <summary>
    /// Lift-off distance index (0 low, 1 mid, 2 high), copied out of the radio buttons by
    /// SaveChanged so the manual-calibration worker thread can read it without touching WPF
    /// controls, which belong to the UI thread.
    /// </summary>
    int m_iDistance = 0;
    /// <summary>
    /// Set by every constructor call, so it holds whichever Calibration was built last, including
    /// one created from XAML rather than through getInstance.
    /// </summary>
    static Calibration m_instance ;

        // ================== Debug ==================
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        // ================== Debug ==================

        public Calibration()
        {
            // Registers the visibility handler so the page reloads from the device each time it is
            // shown, and starts with Save disabled until a change handler enables it. Failures
            // only go to the debug output, so a failed layout leaves a partly built control
            // instead of throwing.
            try
            {
                InitializeComponent();
                m_instance = this;
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][Calibration] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns the shared page and creates one only when none has been built yet; there is no
        /// locking around the null check.
        /// </summary>
        public static Calibration getInstance()
        {
            if (m_instance == null)
                m_instance = new Calibration();
            return m_instance;
        }

        /// <summary>
        /// Create PresetSurfaceList
        /// </summary>
        public void CreatePresetSurfaceList()
        {
            try
            {
                // The first call adds one item per PRESET_SURFACE entry. Later calls, such as
                // after a language change, relabel the existing items in place so item identity
                // and selection are kept. The else branch indexes items 0 to Length-1, so it
                // relies on the list still holding at least that many items.
                if (LvPresetSurface.Items.Count <= 0)
                {
                    for (int i = 0; i < PRESET_SURFACE.Length; i++)
                    {
                        LvPresetSurface.Items.Add(new ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[i]) });
                    }
                }
                else
                {
                    for (int i = 0; i < PRESET_SURFACE.Length; i++)
                    {
                        ListViewItem item = LvPresetSurface.Items[i] as ListViewItem;
                        item.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[i]);
                    }
                }
                // Reapplies the device settings so the selection matches the stored surface once
                // the list has been built or relabelled.
                LoadSettings();
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][Calibration][CreatePresetSurfaceList] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Load Multi-Languages
        /// </summary>
        public void LoadMultiLanguages()
        {
            // Each label is looked up with its English text as the key for MainPage.LANGUAGE_CODE.
            // The list items are refreshed last through CreatePresetSurfaceList, which also
            // reloads settings.
            CkEnableSurfaceCalibration.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enable surface calibration");
            RBtnPresetSurfaces.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Preset Surfaces");
            RBtnManualCalibration.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Manual Calibration");
            RBtnDistance_Low.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Low");
            RBtnDistance_Middle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mid");
            RBtnDistance_High.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "High");
            TbPresetSurface_Title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Preset Surfaces");
            TbManualCalibration_Title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Manual Calibration");
            TbManualCalibration_Content.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "For mousepad calibration, keep moving your mouse across the surface until the mouse cursor starts to move.");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
            CreatePresetSurfaceList();
        }
        //===============================================================
        // _IsVisibleChanged
        //===============================================================
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is true when the page becomes visible. Reloading at that point discards
                // unsaved edits and shows what the device currently holds; hiding the page does
                // nothing.
                if ((bool)e.NewValue)
                {
                    // Load Settings
                    LoadSettings();
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][Calibration][Calibration_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }
        //===============================================================
        // Load Settings
        //===============================================================
        public void LoadSettings()
        {
            // Copies the device state into the controls. There is no exception handling here, so
            // failures surface in the try blocks of the callers in this class.
            CalibrationInfo info = Protocol.getInstance().GetCalibrationInfo();

            if (info.bEnable == true)
            {
                CkEnableSurfaceCalibration.IsChecked = true;

                // iType 0 selects preset mode and 1 selects manual mode; any other value leaves
                // both radio buttons as they were.
                if (info.iType == 0)
                {
                    RBtnPresetSurfaces.IsChecked = true;

                    // 0xff clears the selection, which in turn hides the surface image in
                    // PresetSurface_SelectionChanged.
                    if (info.iSurface == 0xff)
                        LvPresetSurface.SelectedIndex = -1;
                    else
                    {
                        // Turns the surface code into its list position, the inverse of the table
                        // in SaveChanged: code 0x07 selects index 2 and code 0x00 selects index 4.
                        // A code not in this chain leaves the previous selection untouched.
                        if (info.iSurface == 0x0a)
                        {
                            LvPresetSurface.SelectedIndex = 0;
                        }
                        else if (info.iSurface == 0x0b)
                        {
                            LvPresetSurface.SelectedIndex = 1;
                        }
                        else if (info.iSurface == 0x07)
                        {
                            LvPresetSurface.SelectedIndex = 2;
                        }
                        else if (info.iSurface == 0x08)
                        {
                            LvPresetSurface.SelectedIndex = 3;
                        }
                        else if (info.iSurface == 0x00)
                        {
                            LvPresetSurface.SelectedIndex = 4;
                        }
                        else if (info.iSurface == 0x01)
                        {
                            LvPresetSurface.SelectedIndex = 5;
                        }
                        else if (info.iSurface == 0x02)
                        {
                            LvPresetSurface.SelectedIndex = 6;
                        }
                        else if (info.iSurface == 0x03)
                        {
                            LvPresetSurface.SelectedIndex = 7;
                        }
                        else if (info.iSurface == 0x04)
                        {
                            LvPresetSurface.SelectedIndex = 8;
                        }
                        else if (info.iSurface == 0x05)
                        {
                            LvPresetSurface.SelectedIndex = 9;
                        }
                    }
                }
                else if (info.iType == 1)
                {
                    RBtnManualCalibration.IsChecked = true;
                }
            }
            else
            {
                // With calibration disabled, the stored type and surface are ignored and the UI
                // falls back to preset mode with the first item, the same as LoadDefaultUI except
                // for the distance.
                CkEnableSurfaceCalibration.IsChecked = false;
                RBtnPresetSurfaces.IsChecked = true;
                LvPresetSurface.SelectedIndex = 0;
            }

            // Distance is applied whether or not calibration is enabled. Values other than 0, 1 or
            // 2 leave the radio buttons unchanged.
            if(info.iDistance == 0)
                RBtnDistance_Low.IsChecked = true;
            else if (info.iDistance == 1)
                RBtnDistance_Middle.IsChecked = true;
            else if (info.iDistance == 2)
                RBtnDistance_High.IsChecked = true;

            // Setting the controls above can run the Checked and selection handlers, which enable
            // Save, so it is disabled last to show that no edit is pending.
            BtnSave.IsEnabled = false;
        }
        //===============================================================
        // Load Default UI
        //===============================================================
        private void LoadDefaultUI()
        {
            // Only changes the controls; nothing reaches the device until Save is pressed.
            CkEnableSurfaceCalibration.IsChecked = false;
            RBtnPresetSurfaces.IsChecked = true;
            LvPresetSurface.SelectedIndex = 0;
            RBtnDistance_Low.IsChecked = true;
        }
        //===============================================================
        // Settings Changed
        //===============================================================
        private void SaveChanged()
        {
            try
            {
                // Disabled calibration is written as type 0xff and surface 0xff with distance 1,
                // whichever distance radio is checked.
                if (CkEnableSurfaceCalibration.IsChecked == false)
                {
                    // Disable Calibration
                    Protocol.getInstance().SetCalibration(0xff, 0xff, 1);
                    // Send Profile
                    Protocol.getInstance().SaveProfile();
                    // Hides the animation that Button_Click showed. The preset path does the same
                    // below, while the manual path hides it from its worker thread instead.
                    Animation.getInstance().HideAnimation();
                }
                else
                {
                    // Radio order maps to 0, 1 and 2; if none is checked the index stays 0.
                    int i = 0;
                    if (RBtnDistance_Low.IsChecked == true)
                        i = 0;
                    else if (RBtnDistance_Middle.IsChecked == true)
                        i = 1;
                    else if (RBtnDistance_High.IsChecked == true)
                        i = 2;
                    
                    // Save Lift-off Distance
                    m_iDistance = i;

                    if (RBtnPresetSurfaces.IsChecked == true)
                    {
                        // Index-to-code table, the inverse of LoadSettings: index 0 sends 0x0a and
                        // index 4 sends 0x00, with type 0x00 for preset mode. With no selection
                        // (-1) no SetCalibration call is made, but SaveProfile still runs.
                        if (LvPresetSurface.SelectedIndex == 0)
                        {
                            Protocol.getInstance().SetCalibration(0x00, 0x0a, i);
                        }
                        else if (LvPresetSurface.SelectedIndex == 1)
                        {
                            Protocol.getInstance().SetCalibration(0x00, 0x0b, i);
                        }
                        else if (LvPresetSurface.SelectedIndex == 2)
                        {
                            Protocol.getInstance().SetCalibration(0x00, 0x07, i);
                        }
                        else if (LvPresetSurface.SelectedIndex == 3)
                        {
                            Protocol.getInstance().SetCalibration(0x00, 0x08, i);
                        }
                        else if (LvPresetSurface.SelectedIndex == 4)
                        {
                            Protocol.getInstance().SetCalibration(0x00, 0x00, i);
                        }
                        else if (LvPresetSurface.SelectedIndex == 5)
                        {
                            Protocol.getInstance().SetCalibration(0x00, 0x01, i);
                        }
                        else if (LvPresetSurface.SelectedIndex == 6)
                        {
                            Protocol.getInstance().SetCalibration(0x00, 0x02, i);
                        }
                        else if (LvPresetSurface.SelectedIndex == 7)
                        {
                            Protocol.getInstance().SetCalibration(0x00, 0x03, i);
                        }
                        else if (LvPresetSurface.SelectedIndex == 8)
                        {
                            Protocol.getInstance().SetCalibration(0x00, 0x04, i);
                        }
                        else if (LvPresetSurface.SelectedIndex == 9)
                        {
                            Protocol.getInstance().SetCalibration(0x00, 0x05, i);
                        }
                        // Send Profile
                        Protocol.getInstance().SaveProfile();
                        Animation.getInstance().HideAnimation();
                    }
                    else if (RBtnManualCalibration.IsChecked == true)
                    {
                        // The thread reads m_iDistance, which is assigned just above before Start.
                        // SaveChanged returns at once, so Button_Click disables Save while the
                        // device work is still running. A Thread created this way is a foreground
                        // thread, so it keeps the process alive until it finishes.
                        Thread m_thd = new Thread(SetCalibrationThreadProc);
                        m_thd.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // Hides the animation so a failed save does not leave it on screen, then rethrows.
                // Button_Click catches the exception, which skips disabling Save and leaves the
                // user free to retry.
                OutputDebugString("[P508][Calibration][SaveChanged] Exception: " + ex.Message.ToString());
                Animation.getInstance().HideAnimation();
                throw;
            }
        }

        private void SetCalibrationThreadProc()
        {
            // Type 1 with surface 0xFF, using the distance SaveChanged stored before starting this
            // thread.
            Protocol.getInstance().SetCalibration(1, 0xFF, m_iDistance);
            Protocol.getInstance().SaveProfile();
            // The animation is UI state, so hiding it is marshalled to the page's Dispatcher.
            // BeginInvoke queues the work without waiting, and the thread pool hop only delays
            // that queueing.
            ThreadPool.QueueUserWorkItem(o =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Animation.getInstance().HideAnimation();
                }));
            });
        }

        //===============================================================
        // Button_Click
        //===============================================================
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // Default restores the controls and enables Save; the device is untouched until
                // Save is pressed.
                if ((Button)sender == BtnDefault)
                {
                    BtnSave.IsEnabled = true;
                    LoadDefaultUI();
                }
                else if ((Button)sender == BtnSave)
                {
                    // The animation is shown before saving; SaveChanged or its worker thread is
                    // responsible for hiding it again.
                    Animation.getInstance().ShowAnimation(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Calibration") + "...");
                    SaveChanged();
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][Calibration][Button_Click] Exception: " + ex.Message.ToString());
            }
        }

        //===============================================================
        // PresetSurface_SelectionChanged
        //===============================================================
        private void PresetSurface_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The null check lets this handler run even when BtnSave has not yet been assigned.
            if (BtnSave != null) BtnSave.IsEnabled = true;
            BitmapImage imgSource = null;
            ImgSurface.Visibility = Visibility.Visible;

            // Indices follow PRESET_SURFACE order. A value of -1 (no selection) or any index past
            // 9 hides the image and leaves its source null.
            if (LvPresetSurface.SelectedIndex == 0)
            {
                // siteoforigin URIs resolve against the folder the application was launched from,
                // so these image files must sit beside the executable rather than be embedded.
                imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/balteus_qi.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 1)
            {
                imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/balteus.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 2)
            {
                imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/scabbard.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 3)
            {
                imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/ELVAVEL_Bribetor_edge.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 4)
            {
                imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/ELVAVEL_whetstone.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 5)
            {
                imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/ELVAVEL_Scabbard.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 6)
            {
                imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/cloth.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 7)
            {
                imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/plastic.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 8)
            {
                imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/glass.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 9)
            {
                imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/iron.png"));
            }
            else
                ImgSurface.Visibility = Visibility.Hidden;
            
            // Show Surface Image
            ImgSurface.Source = imgSource;
        }

        #region --- Checked / UnChecked Event ---
        //===============================================================
        // Calibration_Checked
        //===============================================================
        private void Calibration_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Handles both states of the enable box. When it is checked, the outer panel is
                // shown along with the inner panel for the chosen mode, and the other inner panel
                // is left as it was. When it is unchecked, all three panels are hidden.
                if (CkEnableSurfaceCalibration.IsChecked == true)
                {
                    CvCalibration.Visibility = Visibility.Visible;
                    if (RBtnPresetSurfaces.IsChecked == true)
                        CvPresetSurface.Visibility = Visibility.Visible;
                    else if (RBtnManualCalibration.IsChecked == true)
                        CvManualCalibration.Visibility = Visibility.Visible;
                }
                else
                {
                    CvCalibration.Visibility = Visibility.Hidden;
                    CvPresetSurface.Visibility = Visibility.Hidden;
                    CvManualCalibration.Visibility = Visibility.Hidden;
                }
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][Calibration][Calibration_Checked] Exception: " + ex.Message.ToString());
            }
        }

        //===============================================================
        // ManualCalibration_Checked
        //===============================================================
        private void ManualCalibration_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // The manual panel is shown only when calibration is enabled and manual mode is
                // chosen, so unchecking this radio or the enable box hides it.
                if (CkEnableSurfaceCalibration.IsChecked == true && RBtnManualCalibration.IsChecked == true)
                {
                    CvManualCalibration.Visibility = Visibility.Visible;
                }
                else
                {
                    CvManualCalibration.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][Calibration][ManualCalibration_Checked] Exception: " + ex.Message.ToString());
            }
        }

        //===============================================================
        // PresetSurface_Checked
        //===============================================================
        private void PresetSurface_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Mirrors ManualCalibration_Checked for the preset panel: it is visible only with
                // calibration enabled and preset mode chosen.
                if (CkEnableSurfaceCalibration.IsChecked == true && RBtnPresetSurfaces.IsChecked == true)
                {
                    CvPresetSurface.Visibility = Visibility.Visible;
                }
                else
                {
                    CvPresetSurface.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][Calibration][PresetSurface_Checked] Exception: " + ex.Message.ToString());
            }
        }

        //===============================================================
        // Distance_Checked
        //===============================================================
        private void Distance_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Save is enabled only once a mode radio is checked, and the null check covers the
                // case where BtnSave is not yet assigned.
                if (BtnSave != null && (RBtnManualCalibration.IsChecked == true || RBtnPresetSurfaces.IsChecked == true))
                    BtnSave.IsEnabled = true;

                // The preview image follows the selected lift-off distance; with no distance radio
                // checked, the previous image stays.
                if (RBtnDistance_Low.IsChecked == true)
                {
                    BitmapImage imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/lift_off_distance_low.png"));
                    ImgLiftOffDistance.Source = imgSource;
                }
                else if (RBtnDistance_Middle.IsChecked == true)
                {
                    BitmapImage imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/lift_off_distance_mid.png"));
                    ImgLiftOffDistance.Source = imgSource;
                }
                else if (RBtnDistance_High.IsChecked == true)
                {
                    BitmapImage imgSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/lift_off_distance_high.png"));
                    ImgLiftOffDistance.Source = imgSource;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][Calibration][Distance_Checked] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Ten surface names used both as language keys and as list order. Entry n must match index
        /// n in LoadSettings, SaveChanged and PresetSurface_SelectionChanged, so reordering or
        /// inserting an entry means changing all three chains.
        /// </summary>
        public static string[] PRESET_SURFACE = new string[] { "ELVAVEL Balteus Qi", "ELVAVEL Balteus", "ELVAVEL Scabbard", "ELVAVEL Bribetor Edge", "ELVAVEL Whetstone", "ELVAVEL Sheath",
                                                                        "Cloth mousepad", "Plastic mousepad", "Glass mousepad", "Metal mousepad" };
    }
}
