/*
 * Turns the user's surface-calibration choices into two 64-byte device reports and into four bytes
 * of the current profile, and turns those profile bytes back into control states. SaveChanged
 * builds and sends the reports with ReadData as the reply callback, then save_profile writes the
 * same choice into MainPage's profile_info. LoadCalibrationData and LoadSettings read that layout
 * back: byte 4 is the enable flag, 5 the mode, 6 the surface code and 7 the lift-off distance. The
 * list shows surfaces in a different order from PRESET_SURFACE, so one display-to-code mapping
 * recurs in saving, storing, relabelling and loading, and all copies must change together. The
 * control handlers toggle panels and re-enable BtnSave, and LoadSettings disables it last so that
 * its own programmatic changes leave nothing marked unsaved.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Spatha
{
    /// <summary>
    /// Calibration.xaml 的互動邏輯
    /// </summary>
    public partial class Calibration : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Holds the instance handed out by getInstance; the constructor overwrites it as well, so
        /// it points at the most recently constructed control, not necessarily one created by
        /// getInstance.
        /// </summary>
        private static Calibration m_instance;
        /// <summary>
        /// Surface names in device-code order: the array index is the byte sent to the device and
        /// stored in the profile. The list view shows entries 9, 10, 7, 8 first and then 0 to 6, so
        /// display index 0 means code 9 and display index 4 means code 0.
        /// </summary>
        public static string[] PRESET_SURFACE = { "ELVAVEL Whetstone", "ELVAVEL Sheath", "Cloth mousepad", "Plastic mousepad", "Glass mousepad", "Metal mousepad", "Wood Skin" ,  "ELVAVEL Scabbard", "ELVAVEL Bribetor Edge", "ELVAVEL Balteus Qi", "ELVAVEL Balteus"};
        /// <summary>
        /// Refreshed from DeviceInfo on each save and used as the target of both WriteData calls.
        /// </summary>
        private string strDevicePath;
        private ArrayList[] DeviceTemp = SPATHALib.HIDFunction.ListForHidDevice();
        /// <summary>
        /// Profile calibration bytes read by LoadSettings. Until LoadCalibrationData replaces it,
        /// all 64 bytes are zero, which loads as calibration off, preset mode, surface code 0
        /// (display index 4) and distance 0.
        /// </summary>
        private byte[] CalibrationData = new byte[64];

        /// <summary>
        /// Creates the control on the first call only; later calls return whichever instance last
        /// ran the constructor.
        /// </summary>
        public static Calibration getInstance()
        {
            if (m_instance == null)
                m_instance = new Calibration();
            return m_instance;
        }

        /// <summary>
        /// Registers the visibility handler so that every time the panel is shown it reloads from
        /// CalibrationData, and starts with saving disabled. Any exception from loading the XAML is
        /// swallowed, leaving a partly built control.
        /// </summary>
        public Calibration()
        {
            try
            {
                InitializeComponent();
                m_instance = this;
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                BtnSave.IsEnabled = false;
                
                
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Relabels every visible text through MultiLang for MainPage.LANGUAGE_CODE, then
        /// CreatePresetSurfaceList relabels the surface list; that call also resets the selection
        /// to display index 0.
        /// </summary>
        public void LoadMultiLanguages()
        {
            CkEnableSurfaceCalibration.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enable surface calibration");
            RBtnPresetSurfaces.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,"Preset Surfaces");
            RBtnManualCalibration.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Manual Calibration");
            TbLiftOffDistance.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Lift off distance");
            TbManualCalibration_Title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Manual Calibration");
            TbManualCalibration_Content.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "For mousepad calibration, keep moving your mouse across the surface until the mouse cursor starts to move.");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
            CreatePresetSurfaceList();
        }
        /// <summary>
        /// Reply callback for both reports sent by SaveChanged. A second byte of 0x01 counts as
        /// success and hides the animation shown for manual calibration; any other value leaves the
        /// animation as it is.
        /// </summary>
        public void ReadData(string strDevicePath, byte[] byteIn)
        {

            if (byteIn[1] == 0x01)
            {
                

                //傳輸成功

                //停止play animation
                Animation.getInstance().HideAnimation();

            }
            else
            {
                //傳輸失敗

            }
        }


        /// <summary>
        /// Restores the controls to their defaults without sending anything; each assignment can
        /// fire its change handler, which updates panel visibility and re-enables BtnSave. The
        /// surface selection is left unchanged.
        /// </summary>
        private void LoadDefaultUI()
        {
            //enable surface calibration
            CkEnableSurfaceCalibration.IsChecked = false;
            //surface options
            RBtnPresetSurfaces.IsChecked = true;
            // lift off distance
            SdDistance.Value = 0;
        }

        /// <summary>
        /// Sends the current choice to the device as two reports and then stores it in the active
        /// profile. If any step throws, Button_Click swallows the exception and the remaining
        /// steps, including the profile update, do not run.
        /// </summary>
        private void SaveChanged()
        {
            //先確定devicepath
            if (DeviceInfo.getInstance().strDevicePath != null)
                strDevicePath = DeviceInfo.getInstance().strDevicePath;
            else
                strDevicePath = null;
            
            
            // First report, command byte 0x50. Byte 2 is the mode: 0xff for off, 0x00 for preset,
            // 0x01 for manual; bytes 4 and 5 carry the surface code and distance only in preset
            // mode.
            byte[] byteSetCalibration = new byte[64];
            byteSetCalibration[0] = 0x50;


            // enable surface calibration
            if (CkEnableSurfaceCalibration.IsChecked == false)
                byteSetCalibration[2] = 0xff;
            else
            {
                // Preset mousepad or manual calibration
                if (RBtnPresetSurfaces.IsChecked == true)
                {
                    int iNow;
                    // Turns the list's display index back into a PRESET_SURFACE index; for example
                    // display index 6 gives 6 - 4 = 2. With no selection (-1) the result is -5 and
                    // Convert.ToByte throws an OverflowException.
                    if (LvPresetSurface.SelectedIndex == 0) // ELVAVEL Balteus Qi
                        iNow = 9;
                    else if (LvPresetSurface.SelectedIndex == 1) // ELVAVEL Balteus
                        iNow = 10;
                    else if (LvPresetSurface.SelectedIndex == 2) // ELVAVEL Scabbard
                        iNow = 7;
                    else if (LvPresetSurface.SelectedIndex == 3) // ELVAVEL Bribetor Edge
                        iNow = 8;
                    else
                        iNow = LvPresetSurface.SelectedIndex - 4;
                    
                    byteSetCalibration[2] = 0x00 ;
                    byteSetCalibration[4] = System.Convert.ToByte(iNow);
                    // A slider value of 9 is sent as 8; other values go through Convert.ToByte,
                    // which rounds a fractional double to the nearest integer.
                    if (SdDistance.Value == 9)
                        byteSetCalibration[5] = 0x08;
                    else
                        byteSetCalibration[5] = System.Convert.ToByte(SdDistance.Value);
                }
                else if (RBtnManualCalibration.IsChecked == true)
                {
                    // Manual mode sends no surface or distance; the animation shown here is hidden
                    // by ReadData once a reply reports success.
                    byteSetCalibration[2] = 0x01;
                    //開起animation讓使用者知道
                    Animation.getInstance().ShowAnimation(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Calibration") + "...");

                }
               
            }
            SPATHALib.Lib.WriteData(strDevicePath, byteSetCalibration, new SPATHALib.Lib.ReadData(ReadData));


            // Reuses the same buffer for a second report with command byte 0x72. Bytes 1 to 8 are
            // cleared because the first report may have set 2, 4 and 5; bytes 9 onward were never
            // written and are still zero, so this report is 0x72 followed by zeros.
            byteSetCalibration[0] = 0x72;
            byteSetCalibration[1] = 0;
            byteSetCalibration[2] = 0;
            byteSetCalibration[3] = 0;
            byteSetCalibration[4] = 0;
            byteSetCalibration[5] = 0;
            byteSetCalibration[6] = 0;
            byteSetCalibration[7] = 0;
            byteSetCalibration[8] = 0;

            // ReadData also receives this reply, so a success in either reply hides the animation.
            SPATHALib.Lib.WriteData(strDevicePath, byteSetCalibration, new SPATHALib.Lib.ReadData(ReadData));

            
            // The profile is updated from the same control states once both WriteData calls have
            // returned; nothing here checks the replies.
            save_profile();
            

        }


        /// <summary>
        /// Writes the choice into bytes 4 to 7 of the active profile's byteCalibrationInfo in the
        /// layout LoadSettings reads: 4 enable flag, 5 mode (0x00 preset, 0x01 manual, 0xff off), 6
        /// surface code, 7 distance. Unlike the device report, the distance is stored as the raw
        /// slider value, so 9 stays 9.
        /// </summary>
        private void save_profile()
        {
            // Off is stored as 0x00, 0xff, 0x00, 0x01; reloading that unchecks calibration, puts
            // the slider at 1 and selects display index 4.
            if( CkEnableSurfaceCalibration.IsChecked == false)
            {
                MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteCalibrationInfo[4] = 0x00;
                MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteCalibrationInfo[5] = 0xff;
                MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteCalibrationInfo[6] = 0x00;
                MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteCalibrationInfo[7] = 0x01;
            }
            else
            {
                MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteCalibrationInfo[4] = 0x01;

                if (RBtnPresetSurfaces.IsChecked == true)
                {                   
                    int iNow;
                    // Same display-to-code mapping as in SaveChanged, and the inverse of the one
                    // in LoadSettings; keep all three in step.
                    if (LvPresetSurface.SelectedIndex == 0)
                        iNow = 9;
                    else if (LvPresetSurface.SelectedIndex == 1)
                        iNow = 10;
                    else if (LvPresetSurface.SelectedIndex == 2)
                        iNow = 7;
                    else if (LvPresetSurface.SelectedIndex == 3)
                        iNow = 8;
                    else
                        iNow = LvPresetSurface.SelectedIndex - 4;
                    
                    
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteCalibrationInfo[5] = 0x00;
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteCalibrationInfo[6] = System.Convert.ToByte(iNow);
                }
                else
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteCalibrationInfo[5] = 0x01;
                
                    // Runs in both preset and manual mode despite its indentation; in manual mode
                    // byte 6 keeps whatever surface code was stored before.
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteCalibrationInfo[7] = System.Convert.ToByte(SdDistance.Value);
            }
        }




        /// <summary>
        /// Shared click handler; the cast assumes a Button sender, and any exception, whether from
        /// the cast or from saving, is swallowed.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                if ((System.Windows.Controls.Button)sender == BtnDefault)
                {
                    // Default only marks the page unsaved; the defaults reach the device when Save
                    // is pressed.
                    BtnSave.IsEnabled = true;
                    //profile name 改變
                    MainPage.getInstance().m_tbProfileName[MainPage.getInstance().profile].Text = "Profile " + (MainPage.getInstance().profile + 1).ToString(); ;
                    LoadDefaultUI();
                }
                else if ((System.Windows.Controls.Button)sender == BtnSave)
                {
                    SaveChanged();
                    // Reached only when SaveChanged returns normally, so a failed save leaves Save
                    // enabled.
                    BtnSave.IsEnabled = false;
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Matches the panels to the checkbox. When enabling, only the sub-panel for the checked
        /// radio button is made visible; the other one is not collapsed here.
        /// </summary>
        private void Calibration_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (CkEnableSurfaceCalibration.IsChecked == true)
                {
                    CvCalibration.Visibility = Visibility.Visible;

                    //preset surface & manual calibration
                    if (RBtnPresetSurfaces.IsChecked == true)
                        CvPresetSurface.Visibility = Visibility.Visible;
                    else if (RBtnManualCalibration.IsChecked == true)
                        CvManualCalibration.Visibility = Visibility.Visible;
                }
                else
                {
                    CvCalibration.Visibility = Visibility.Collapsed;
                    CvPresetSurface.Visibility = Visibility.Collapsed;
                    CvManualCalibration.Visibility = Visibility.Collapsed;
                }

                // Any change, including those made by LoadSettings, re-enables Save; LoadSettings
                // turns it off again at its end.
                BtnSave.IsEnabled = true;

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Each slider change swaps the illustration to g_N.png with N one above the rounded value,
        /// e.g. value 0 shows g_1.png and value 9 shows g_10.png. Convert.ToInt32 rounds ties to
        /// even, so 2.5 gives 2 and shows g_3.png. The siteoforigin pack URI loads the file from
        /// beside the application, not from embedded resources.
        /// </summary>
        public void Distance_ValueChanged(Object sender, RoutedPropertyChangedEventArgs<double> e)
        {

            BtnSave.IsEnabled = true;

            System.Windows.Media.Imaging.BitmapImage NewImage = null;

            int iOption = System.Convert.ToInt32(SdDistance.Value) + 1;
            NewImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/g_" + iOption + ".png"));
            
            ImgLiftOffDistance.Source = NewImage;




        }

        /// <summary>
        /// Manual mode has no lift-off setting, so the slider, its background image and its label
        /// are hidden, and they reappear when the radio button is unchecked. SaveChanged sends no
        /// distance in this mode, though save_profile still stores the slider value.
        /// </summary>
        private void ManualCalibration_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (RBtnManualCalibration.IsChecked == true)
                {
                    CvManualCalibration.Visibility = Visibility.Visible;
                    SdDistance.Visibility = ImgLiftOffDistance_bg.Visibility = TbLiftOffDistance.Visibility = Visibility.Collapsed;

                }
                else
                {
                    CvManualCalibration.Visibility = Visibility.Collapsed;
                    SdDistance.Visibility = ImgLiftOffDistance_bg.Visibility = TbLiftOffDistance.Visibility = Visibility.Visible;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The preset panel is shown only when calibration is enabled and preset mode is chosen;
        /// either condition being false collapses it.
        /// </summary>
        private void PresetSurface_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (CkEnableSurfaceCalibration.IsChecked == true && RBtnPresetSurfaces.IsChecked == true)
                {

                    CvPresetSurface.Visibility = Visibility.Visible;
                }
                else
                {
                    CvPresetSurface.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Picks the illustration by display index in the order CreatePresetSurfaceList builds (0
        /// to 3 are the four entries moved to the front, 4 to 10 follow PRESET_SURFACE from 0). Any
        /// other index, such as -1 for no selection, hides the image and clears its source. The
        /// null test lets the handler run while BtnSave is still unassigned.
        /// </summary>
        private void PresetSurface_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (BtnSave != null)
                BtnSave.IsEnabled = true;
            System.Windows.Media.Imaging.BitmapImage NewImage = null;
            ImgSurface.Visibility = System.Windows.Visibility.Visible;
            if (LvPresetSurface.SelectedIndex == 4)
                NewImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/elvavel_whetstone.png"));
            else if (LvPresetSurface.SelectedIndex == 5)
                NewImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/elvavel_sheath.png"));
            else if (LvPresetSurface.SelectedIndex == 6)
                NewImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/cloth.png"));
            else if (LvPresetSurface.SelectedIndex == 7)
                NewImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/plastic.png"));
            else if (LvPresetSurface.SelectedIndex == 8)
                NewImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/glass.png"));
            else if (LvPresetSurface.SelectedIndex == 9)
                NewImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/metal.png"));
            else if (LvPresetSurface.SelectedIndex == 10)
                NewImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/wood.png"));
            else if (LvPresetSurface.SelectedIndex == 2)
                NewImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/Scabbard.png"));
            else if (LvPresetSurface.SelectedIndex == 3)
                NewImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/Bribetor Edge.png"));
            else if (LvPresetSurface.SelectedIndex == 0)
                NewImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/balteus_qi.png"));
            else if (LvPresetSurface.SelectedIndex == 1)
                NewImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/balteus.png"));
            else
                ImgSurface.Visibility = System.Windows.Visibility.Collapsed;

            ImgSurface.Source = NewImage;

        }

        /// <summary>
        /// Fills the list once in display order; on later calls it only relabels the existing
        /// items, so a language change keeps the same item objects. Either way it ends by selecting
        /// display index 0, which fires PresetSurface_SelectionChanged.
        /// </summary>
        public void CreatePresetSurfaceList() //將設定值寫入dropdown list中
        {
            try
            {

                if (LvPresetSurface.Items.Count <= 0)
                {
                    LvPresetSurface.Items.Add(new System.Windows.Controls.ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[9]) });
                    LvPresetSurface.Items.Add(new System.Windows.Controls.ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[10]) });
                    LvPresetSurface.Items.Add(new System.Windows.Controls.ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[7]) });
                    LvPresetSurface.Items.Add(new System.Windows.Controls.ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[8]) });


                    LvPresetSurface.Items.Add(new System.Windows.Controls.ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[0]) });
                    LvPresetSurface.Items.Add(new System.Windows.Controls.ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[1]) });

                    LvPresetSurface.Items.Add(new System.Windows.Controls.ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[2]) });
                    LvPresetSurface.Items.Add(new System.Windows.Controls.ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[3]) });
                    LvPresetSurface.Items.Add(new System.Windows.Controls.ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[4]) });
                    LvPresetSurface.Items.Add(new System.Windows.Controls.ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[5]) });
                    LvPresetSurface.Items.Add(new System.Windows.Controls.ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[6]) });
                    
                    
                }
                else
                {
                    // Walks display indices 0 to 10 and maps each to its PRESET_SURFACE entry,
                    // e.g. i = 5 gives iNow 1. It needs at least PRESET_SURFACE.Length
                    // ListViewItems in the list; a missing or differently typed item throws and
                    // the catch below ends the pass.
                    for (int i = 0; i < PRESET_SURFACE.Length; i++)
                    {
                        int iNow;
                        if (i == 0)
                            iNow = 9;
                        else if (i == 1)
                            iNow = 10;

                        else if (i == 2)
                            iNow = 7;
                        else if (i == 3)
                            iNow = 8;
                       
                        else
                            iNow = i - 4;
                        
                        System.Windows.Controls.ListViewItem item = LvPresetSurface.Items[i] as System.Windows.Controls.ListViewItem;
                        item.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[iNow]);
                    }
                }

                // Resets the selection; LoadSettings sets the stored selection right after calling
                // this.
                LvPresetSurface.SelectedIndex = 0;
            }

            catch (Exception) { }

        }

        /// <summary>
        /// Keeps a reference to the caller's array, not a copy, so later changes the caller makes
        /// to it are seen by the next LoadSettings.
        /// </summary>
        public void LoadCalibrationData(byte[] byteCalibrationInfo)
        {
            CalibrationData = byteCalibrationInfo;
            LoadSettings();
        }

        /// <summary>
        /// Maps profile bytes back onto the controls, the inverse of save_profile. Setting each
        /// control fires its handler, so the panels and images follow; the slider receives byte 7
        /// directly.
        /// </summary>
        private void LoadSettings()
        {
            //enable surface calibration
            if (CalibrationData[4] == 0x00)
                CkEnableSurfaceCalibration.IsChecked = false;
            else
                CkEnableSurfaceCalibration.IsChecked = true;
            //surface options            
            if (CalibrationData[5] == 0x00) // ELVAVEL MousePad
                RBtnPresetSurfaces.IsChecked = true;
            else if (CalibrationData[5] == 0x01) // Manual Calibration 
                RBtnManualCalibration.IsChecked = true;
            else if (CalibrationData[5] == 0xff) // not surface caliibration 
            {
                // Mode 0xff overrides byte 4 and unchecks calibration; a mode value not listed
                // here leaves the radio buttons as they were.
                CkEnableSurfaceCalibration.IsChecked = false;
            }
            // lift off distance
            SdDistance.Value = System.Convert.ToInt32(CalibrationData[7]);
            // Preset Surface
            CreatePresetSurfaceList();

            // Inverse of the display mapping: codes 9, 10, 7 and 8 go to display 0 to 3, and any
            // other code c goes to c + 4, e.g. code 2 selects display index 6.
            if (CalibrationData[6] == 9) // ELVAVEL Balteus Qi
                LvPresetSurface.SelectedIndex = 0;
            else if (CalibrationData[6] == 10) // ELVAVEL Balteus
                LvPresetSurface.SelectedIndex = 1;
            else if (CalibrationData[6] == 7) // ELVAVEL Scabbard
                LvPresetSurface.SelectedIndex = 2;
            else if (CalibrationData[6] == 8) // ELVAVEL Bribetor Edge
                LvPresetSurface.SelectedIndex = 3;
            else
                LvPresetSurface.SelectedIndex = System.Convert.ToInt32(CalibrationData[6] + 4);


            // Cleared last because the control updates above fire handlers that enable Save, so a
            // freshly loaded profile starts out unchanged.
            BtnSave.IsEnabled = false;

        }


        /// <summary>
        /// On becoming visible the panel reloads from CalibrationData and then enables Save anyway,
        /// overriding the disable at the end of LoadSettings; becoming hidden does nothing.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue) //如果當前頁面是Visible, 則先RELOAD處理器內的訊息到VIEW
                {
                    // 讀取data
                    LoadSettings();
                    BtnSave.IsEnabled = true;
                       
                    
                   
                }
                else
                {
                }
            }
            catch (Exception) { }
        }
    }
}
