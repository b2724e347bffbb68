/*
 * Shows a mouse's performance settings (two DPI sliders, polling rate, button response, angle
 * snapping, acceleration and deceleration) and writes them back through the Protocol singleton.
 * Each time the control becomes visible, it reads the device values and sets the controls from
 * them. Any change to a control enables Save. Save either writes every control value with
 * SetPerformance and then calls SaveProfile, or, after Default was pressed, writes fixed defaults.
 * The m_bLoadDefault flag, shared by all handlers, chooses between those two paths.
 */
using System;
using System.CodeDom;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Runtime.InteropServices;

namespace P508
{
    /// <summary>
    /// Interaction logic for Performance.xaml
    /// </summary>
    public partial class Performance : UserControl
    {
        /// <summary>
        /// Single shared instance handed out by getInstance; the constructor also stores itself
        /// here, so an instance created from XAML becomes the one later returned.
        /// </summary>
        private static Performance m_instance;
        /// <summary>
        /// Native call that sends a text line to an attached debugger; used to log exceptions
        /// caught in the visibility handler.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Creates a Performance only when none exists yet, otherwise returns the stored one.
        /// </summary>
        public static Performance getInstance()
        {
            if(m_instance == null)
                m_instance = new Performance();
            return m_instance;
        }
        private Rectangle rect = new Rectangle();

        /// <summary>
        /// Last PerformanceInfo read from the device; LoadPerformanceSettings fills the controls
        /// from it, and SaveChanged reads it again after writing.
        /// </summary>
        private PerformanceInfo m_performanceInfo = null;
        /// <summary>
        /// True only between pressing Default and the next change to any control; Save then writes
        /// fixed defaults to the device instead of the current control values.
        /// </summary>
        private Boolean m_bLoadDefault = false;

        public Performance()
        {
            InitializeComponent();
            m_instance = this;
            // Settings are reloaded on each show, so values changed elsewhere appear without
            // rebuilding the control.
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
            // Disable save button when Start
            BtnSave.IsEnabled = false;
        }
        
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the new IsVisible value, so the reload runs only when the control is
                // shown, not when it is hidden.
                if ((Boolean)e.NewValue)
                {
                    LoadPerformanceSettings();
                    // A reload replaces any pending Default request, so a later Save writes the
                    // loaded values.
                    m_bLoadDefault = false;
                }
            }
            catch (Exception ex)
            {
                // Failures from the device read or from setting the controls are logged here and
                // not rethrown, so the control still shows with whatever values were already set.
                OutputDebugString("[P508][Performance_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// Copies device values into the controls; the slider and radio assignments fire their
        /// change handlers, which enable Save, so disabling Save has to come last.
        /// </summary>
        public void LoadPerformanceSettings()
        {
            // Each Set-by-code step below leaves a control untouched when its code falls outside
            // the listed values, for example a polling code of 4 or a button-response code of 1.
            m_performanceInfo = Protocol.getInstance().GetPerformanceInfo();
            SdDPI1.Value = Convert.ToDouble(m_performanceInfo.iDPI1);
            SdDPI2.Value = Convert.ToDouble(m_performanceInfo.iDPI2);
            //Polling Rate
            if (m_performanceInfo.iPollingRate == 3)
                RBtnPollingRate_1000.IsChecked = true;
            else if (m_performanceInfo.iPollingRate == 2)
                RBtnPollingRate_500.IsChecked = true;
            else if (m_performanceInfo.iPollingRate == 1)
                RBtnPollingRate_250.IsChecked = true;
            else if (m_performanceInfo.iPollingRate == 0)
                RBtnPollingRate_125.IsChecked = true;
            //Button Responce
            if (m_performanceInfo.iButtonResponse == 7)
                RBtnBtnResponce_32.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 6)
                RBtnBtnResponce_28.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 5)
                RBtnBtnResponce_24.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 4)
                RBtnBtnResponce_20.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 3)
                RBtnBtnResponce_16.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 2)
                RBtnBtnResponce_12.IsChecked = true;
            //Angle Snapping
            if (m_performanceInfo.iSnap == 0)
                RBtnAngleSnapping_Curve.IsChecked = true;
            else
                RBtnAngleSnapping_Straight.IsChecked = true;
            //Acceleration
            SdAcceleration.Value = Convert.ToDouble(m_performanceInfo.iAcceleration);
            SdDeceleration.Value = Convert.ToDouble(m_performanceInfo.iDeceleration);
            // Must stay after every control assignment above, because each of them re-enables Save
            // through its handler.
            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// Writes each setting with SetPerformance(index, value), where index 0 to 6 means DPI1,
        /// DPI2, polling rate, button response, angle snapping, acceleration and deceleration, the
        /// same order LoadDefault uses.
        /// </summary>
        private void SaveChanged()
        {
            //Save DPI 1 and DPI 2
            Protocol.getInstance().SetPerformance(0, Convert.ToInt32(SdDPI1.Value));
            Protocol.getInstance().SetPerformance(1, Convert.ToInt32(SdDPI2.Value));
           
            //Save Polling Rate
            if (RBtnPollingRate_1000.IsChecked == true)
            {
                // Polling rate codes mirror LoadPerformanceSettings: the 1000 button writes 3, 500
                // writes 2, 250 writes 1 and 125 writes 0.
                Protocol.getInstance().SetPerformance(2, 3);
            }
            else if (RBtnPollingRate_500.IsChecked == true)
            {
                Protocol.getInstance().SetPerformance(2, 2);
            }
            else if (RBtnPollingRate_250.IsChecked == true)
            {
                Protocol.getInstance().SetPerformance(2, 1);
            }
            else if (RBtnPollingRate_125.IsChecked == true)
            {
                Protocol.getInstance().SetPerformance(2, 0);
            }
            //Save Button Response
            if (RBtnBtnResponce_32.IsChecked == true)
            {
                // Button response codes run from 7 for the 32 button down to 2 for the 12 button.
                // If no button is checked, nothing is written for index 3.
                Protocol.getInstance().SetPerformance(3, 7);
            }
            else if (RBtnBtnResponce_28.IsChecked == true)
            {
                Protocol.getInstance().SetPerformance(3, 6);
            }
            else if (RBtnBtnResponce_24.IsChecked == true)
            {
                Protocol.getInstance().SetPerformance(3, 5);
            }
            else if (RBtnBtnResponce_20.IsChecked == true)
            {
                Protocol.getInstance().SetPerformance(3, 4);
            }
            else if (RBtnBtnResponce_16.IsChecked == true)
            {
                Protocol.getInstance().SetPerformance(3, 3);
            }
            else if (RBtnBtnResponce_12.IsChecked == true)
            {
                Protocol.getInstance().SetPerformance(3, 2);
            }
            //Save Angle Snapping
            if (RBtnAngleSnapping_Curve.IsChecked == true)
                Protocol.getInstance().SetPerformance(4, 0);
            else
                Protocol.getInstance().SetPerformance(4, 1);

            //Save Acceleration
            Protocol.getInstance().SetPerformance(5, Convert.ToInt32(SdAcceleration.Value));
           
            //Save Deceleration
            Protocol.getInstance().SetPerformance(6, Convert.ToInt32(SdDeceleration.Value));

            //get performance info for check
            m_performanceInfo = Protocol.getInstance().GetPerformanceInfo();

            // SaveProfile runs only after all seven SetPerformance calls, so the profile is stored
            // with the full set of new values.
            Protocol.getInstance().SaveProfile();
        }
        /// <summary>
        /// Default DPI slider values, two per profile: profile p uses entries 2p and 2p+1, so
        /// profile 1 gets 43 and 11.
        /// </summary>
        private static readonly int[] DPI_Default = { 31, 7, 43, 11, 63, 15 };
        private void LoadDefault()
        {
            // Writes defaults straight to the device, reloads the controls from it and saves the
            // profile. A profile index outside 0 to 2 leaves both DPI values unchanged.
            int iCurrentProfile = MainPage.getInstance().iProfileIndex;
            // set DPI by profile
            if (iCurrentProfile >= 0 && iCurrentProfile < 3)
            {
                Protocol.getInstance().SetPerformance(0,Convert.ToInt32(DPI_Default[(iCurrentProfile * 2 + 0)]));
                Protocol.getInstance().SetPerformance(1,Convert.ToInt32(DPI_Default[(iCurrentProfile * 2 + 1)]));
            }
            // Fixed defaults are polling code 2, button response code 2, snapping 0, acceleration
            // 0 and deceleration 0. These match the controls LoadDefaultUI selects.
            Protocol.getInstance().SetPerformance(2, 2);
            Protocol.getInstance().SetPerformance(3, 2);
            Protocol.getInstance().SetPerformance(4, 0);
            Protocol.getInstance().SetPerformance(5, 0);
            Protocol.getInstance().SetPerformance(6, 0);
            // Reloading after the writes shows what the device now reports, and it disables Save
            // again.
            LoadPerformanceSettings();
            Protocol.getInstance().SaveProfile();
        }
        //[按Default就load]
        private void LoadDefaultUI()
        {

            // Only changes the controls and sends nothing to the device; the device write waits
            // for Save, which then calls LoadDefault.
            int iCurrentProfile = MainPage.getInstance().iProfileIndex;
            // set DPI by profile
            if (iCurrentProfile >= 0 && iCurrentProfile < 3)
            {
                SdDPI1.Value = DPI_Default[(iCurrentProfile * 2 + 0)];
                SdDPI2.Value = DPI_Default[(iCurrentProfile * 2 + 1)];
            }
            //Polling Rate
            RBtnPollingRate_500.IsChecked = true;
            //Button Responce
            RBtnBtnResponce_12.IsChecked = true;
            //Angle Snapping
            RBtnAngleSnapping_Curve.IsChecked = true;
            //Acceleration
            SdAcceleration.Value = 0;
            SdDeceleration.Value = 0;
            // Set after all control changes because each of them fires a handler that clears this
            // flag; if this line moved earlier, Save would write the control values instead of
            // calling LoadDefault.
            m_bLoadDefault = true;
        }
        /// <summary>
        /// Replaces the captions with strings looked up by English key for the current
        /// MainPage.LANGUAGE_CODE; call it again after a language change.
        /// </summary>
        public void LoadMultiLanguages()
        {
            TbDPI1_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 1");
            TbDPI2_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 2");
            TbSpeedDescription.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Speed of hand movement");
            TbAngleSnapping.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ANGLE SNAPPING");
            TbPollingRate.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "POLLING RATE");
            TbSpeed.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ACCELERATION / DECELERATION");
            TbAcceleration.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Acceleration");
            TbDeceleration.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Deceleration");
            TbButtonResponse.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "BUTTON RESPONSE");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
        }

        /// <summary>
        /// Shared click handler that tells Default and Save apart by comparing the sender.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            if (sender == BtnDefault)
            {
                lock (new object())
                {
                    LoadDefaultUI();
                    // Enabled after LoadDefaultUI so the default values can be saved even if they
                    // match the current ones.
                    BtnSave.IsEnabled = true;
                }
            }
            else if (sender == BtnSave)
            {
                // The flag is cleared before LoadDefault, so a second Save without a new Default
                // press takes the SaveChanged path.
                if (m_bLoadDefault == true)
                {
                    m_bLoadDefault = false;
                    LoadDefault();
                }
                else
                {
                    SaveChanged();
                }
                // Save is disabled on both paths until a control changes again.
                BtnSave.IsEnabled = false;
            }
        }
        //Enable save button when clicking radiobutton
        private void RBtnPollingRate_Checked(object sender, RoutedEventArgs e)
        {
            // Any radio change cancels a pending Default, so Save writes the shown values.
            BtnSave.IsEnabled = true;
            m_bLoadDefault = false;
        }

        private void RBtnButtonResponse_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
            m_bLoadDefault = false;
        }

        //Enable save button when sliders ValueChanged
        public void Acceleration_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // BtnSave is null-checked because this handler can run before BtnSave is assigned.
            if (BtnSave != null)
                BtnSave.IsEnabled = true;
            m_bLoadDefault = false;
            BitmapImage myBitmapImage = null;
            int n = (int)SdAcceleration.Value;
            // The image file is picked by the whole-number slider value relative to the
            // application's site of origin, so a value of 3 loads acc_3.png; each possible value
            // needs its own file.
            myBitmapImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/acc_" + n + ".png"));
            ImgAcceleration.Source = myBitmapImage;
            // The slider value, not the image, decides how far the track's colored fill reaches.
            GradientSlider("SdAcceleration", n);
        }

        public void Deceleration_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
                BtnSave.IsEnabled = true;
            m_bLoadDefault = false;
            BitmapImage myBitmapImage = null;
            int n = (int)SdDeceleration.Value;
            myBitmapImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/dec_" + n + ".png"));
            ImgDeceleration.Source = myBitmapImage;
            GradientSlider("SdDeceleration", n);
        }

        public void DPI_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
                BtnSave.IsEnabled = true;
            m_bLoadDefault = false;
            //Adjust number to textBlock
            if (sender == SdDPI1)
            {
                // The label shows value × 50 + 50, so a slider value of 10 shows 550; the device
                // gets the raw slider value.
                int n = ((int)SdDPI1.Value) * 50 + 50;
                TbDPI1.Text = n.ToString();
                // "SdPI1" and "SdPI2" are the exact keys GradientSlider compares against; a
                // different string draws nothing.
                GradientSlider("SdPI1", n);
            }
            else if (sender == SdDPI2)
            {
                int n = ((int)SdDPI2.Value) * 50 + 50;
                TbDPI2.Text = n.ToString();
                GradientSlider("SdPI2", n);
            }
        }

        /// <summary>
        /// Shared by both snapping radio buttons; the picture follows whichever button is now
        /// checked.
        /// </summary>
        private void AngleSnapping_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
            m_bLoadDefault = false;
            BitmapImage myBitmapImage = null;
            if (RBtnAngleSnapping_Curve.IsChecked == true)
            {
                myBitmapImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/angle_curve.png"));
                ImgAngleSnapping.Source = myBitmapImage;
            }
            else if (RBtnAngleSnapping_Straight.IsChecked == true)
            {
                myBitmapImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/angle_straight.png"));
                ImgAngleSnapping.Source = myBitmapImage;
            }
        }

        /// <summary>
        /// Fills the named track rectangle with a red gradient up to a split point, and dark gray
        /// from there to the end. The int argument is not read; the split point comes from the
        /// slider's own value. An unknown key leaves every rectangle unchanged.
        /// </summary>
        public void GradientSlider(string strDPI, int DPI)
        {
            LinearGradientBrush purpleGradient = new LinearGradientBrush();

            if (strDPI == "SdPI1")
            {
                // The split point is the slider value divided by 143, so a larger DPI value moves
                // the red and gray boundary further along.
                double test =  SdDPI1.Value / 143 ;
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(128, 017, 022), 0.0));
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(207, 010, 044), test));

                // The gray stop sits at the same offset as the last red stop, which gives a sharp
                // edge instead of a blend.
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), test));
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1.0));
                RectDPI1.Fill = purpleGradient;
            }
            else if (strDPI == "SdPI2")
            {
                double test = SdDPI2.Value / 143;
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(128, 017, 022), 0));
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(207, 010, 044), test));

                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), test));
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                RectDPI2.Fill = purpleGradient;
            }
            else if (strDPI == "SdAcceleration")
            {
                // Acceleration and deceleration divide by 9, so a value of 3 puts the split at
                // about one third of the track.
                double test = SdAcceleration.Value / 9;
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(128, 017, 022), 0));
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(207, 010, 044), test));

                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), test));
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                RectAcceleration.Fill = purpleGradient;
            }
            else if (strDPI == "SdDeceleration")
            {
                double test = SdDeceleration.Value / 9;
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(128, 017, 022), 0));
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(207, 010, 044), test));

                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), test));
                purpleGradient.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                RectDeceleration.Fill = purpleGradient;
            }
        }
    }
}
