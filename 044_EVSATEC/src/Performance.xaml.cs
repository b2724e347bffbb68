/*
 * Shows and edits the performance settings held by the Protocol singleton: two DPI sliders, a
 * polling-rate choice, a button-response choice and an angle-snapping choice. Each time the
 * control becomes visible, LoadPerformanceSettings reads a PerformanceInfo from Protocol and puts
 * its values into the controls, and any later edit enables Save. Save writes each control back
 * with SetPerformance using indices 0 to 4, reads the info again to copy it into the INI config,
 * and then calls SaveProfile. Default only resets the controls, so nothing reaches Protocol until
 * Save is pressed.
 */
using System;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace EVSATEC
{
    public partial class Performance : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Shared instance returned by getInstance. The constructor overwrites it, so it points at
        /// the most recently constructed Performance, including one created from XAML.
        /// </summary>
        private static Performance m_instance;

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Creates an instance only when none has been constructed yet. Otherwise it returns
        /// whichever instance last ran the constructor.
        /// </summary>
        public static Performance getInstance()
        {
            if (m_instance == null)
                m_instance = new Performance();
            return m_instance;
        }

        private PerformanceInfo m_performanceInfo = null;

        /// <summary>
        /// Set true by the Default button and reset to false each time the control becomes visible.
        /// </summary>
        private bool m_bLoadDefault = false;

        public Performance()
        {
            this.InitializeComponent();
            Performance.m_instance = this;
            this.IsVisibleChanged += _IsVisibleChanged;
            // Starts disabled so that Save is only enabled after the user changes a control.
            BtnSave.IsEnabled = false;
        }

        private void _IsVisibleChanged(object sender, 
            DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the new IsVisible. Hiding the control does nothing, so unsaved edits
                // stay in the controls until it is shown again, when Protocol values replace them.
                if ((bool)e.NewValue)
                {
                    LoadPerformanceSettings();
                    BtnSave.IsEnabled = false;
                    m_bLoadDefault = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][Performance][_IsVisibleChanged] "
                    + "Exception: " + ex.Message.ToString());
            }
        }

        public void LoadPerformanceSettings()
        {
            try
            {
                // Reads current values from Protocol on every call. The cached copy is replaced
                // only here and in SaveChanged.
                m_performanceInfo = Protocol.getInstance().GetPerformanceInfo();
                SdDPI1.Value = Convert.ToDouble(m_performanceInfo.iDPI1);
                // GradientSlider reads the slider's Value, so it must run after the value is
                // assigned.
                GradientSlider(1);
                SdDPI2.Value = Convert.ToDouble(m_performanceInfo.iDPI2);
                GradientSlider(2);

                // Index 0 to 3 selects the 125, 250, 500 or 1000 radio button. Any other value
                // leaves the radio buttons as they were.
                if (Convert.ToDouble(m_performanceInfo.iPollingRate) == 0)
                    PollingRate_125.IsChecked = true;
                else if (Convert.ToDouble(m_performanceInfo.iPollingRate) == 1)
                    PollingRate_250.IsChecked = true;
                else if (Convert.ToDouble(m_performanceInfo.iPollingRate) == 2)
                    PollingRate_500.IsChecked = true;
                else if (Convert.ToDouble(m_performanceInfo.iPollingRate) == 3)
                    PollingRate_1000.IsChecked = true;

                // Index 0 to 7 maps in steps of one onto Response_4 through Response_32, the same
                // order SaveChanged writes back. Values outside that range change nothing.
                if (Convert.ToDouble(m_performanceInfo.iButtonResponse) == 0)
                    Response_4.IsChecked = true;
                else if (Convert.ToDouble(m_performanceInfo.iButtonResponse) == 1)
                    Response_8.IsChecked = true;
                else if (Convert.ToDouble(m_performanceInfo.iButtonResponse) == 2)
                    Response_12.IsChecked = true;
                else if (Convert.ToDouble(m_performanceInfo.iButtonResponse) == 3)
                    Response_16.IsChecked = true;
                else if (Convert.ToDouble(m_performanceInfo.iButtonResponse) == 4)
                    Response_20.IsChecked = true;
                else if (Convert.ToDouble(m_performanceInfo.iButtonResponse) == 5)
                    Response_24.IsChecked = true;
                else if (Convert.ToDouble(m_performanceInfo.iButtonResponse) == 6)
                    Response_28.IsChecked = true;
                else if (Convert.ToDouble(m_performanceInfo.iButtonResponse) == 7)
                    Response_32.IsChecked = true;

                // Only 0 selects Curve; every other value selects Straight, not just 1.
                if (m_performanceInfo.iSnap == 0)
                    RBtnAngleSnapping_Curve.IsChecked = true;
                else
                    RBtnAngleSnapping_Straight.IsChecked = true;

                // Setting the sliders and radio buttons above can raise the change handlers below,
                // which enable Save, so Save is turned off again once loading ends.
                BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                // Any exception stops the loading midway, possibly leaving some controls updated
                // and others not, and is only written to the debugger output.
                OutputDebugString("[EVSATEC][Performance][LoadPerformanceSetting] "
                    + "Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// SetPerformance indices are 0 for DPI1, 1 for DPI2, 2 for polling rate, 3 for button
        /// response and 4 for angle snapping, each matching the field read in
        /// LoadPerformanceSettings.
        /// </summary>
        private void SaveChanged()
        {
            // Convert.ToInt32 rounds the double to the nearest integer, with ties going to the
            // even value.
            Protocol.getInstance().SetPerformance(0, 
                Convert.ToInt32(SdDPI1.Value));
            Protocol.getInstance().SetPerformance(1, 
                Convert.ToInt32(SdDPI2.Value));
            // If no polling radio button is checked, index 2 is not written at all. The same holds
            // for index 3 below.
            if (PollingRate_125.IsChecked == true)
                Protocol.getInstance().SetPerformance(2, 0);
            else if (PollingRate_250.IsChecked == true)
                Protocol.getInstance().SetPerformance(2, 1);
            else if (PollingRate_500.IsChecked == true)
                Protocol.getInstance().SetPerformance(2, 2);
            else if (PollingRate_1000.IsChecked == true)
                Protocol.getInstance().SetPerformance(2, 3);
            if (Response_4.IsChecked == true)
                Protocol.getInstance().SetPerformance(3, 0);
            else if (Response_8.IsChecked == true)
                Protocol.getInstance().SetPerformance(3, 1);
            else if (Response_12.IsChecked == true)
                Protocol.getInstance().SetPerformance(3, 2);
            else if (Response_16.IsChecked == true)
                Protocol.getInstance().SetPerformance(3, 3);
            else if (Response_20.IsChecked == true)
                Protocol.getInstance().SetPerformance(3, 4);
            else if (Response_24.IsChecked == true)
                Protocol.getInstance().SetPerformance(3, 5);
            else if (Response_28.IsChecked == true)
                Protocol.getInstance().SetPerformance(3, 6);
            else if (Response_32.IsChecked == true)
                Protocol.getInstance().SetPerformance(3, 7);
            // Anything other than a checked Curve, including neither option checked, is written as
            // 1.
            if (RBtnAngleSnapping_Curve.IsChecked == true)
                Protocol.getInstance().SetPerformance(4, 0);
            else
                Protocol.getInstance().SetPerformance(4, 1);
            // Read back after writing so that the INI file records the values Protocol reports,
            // not the raw control values.
            m_performanceInfo = Protocol.getInstance().GetPerformanceInfo();
            IniHelper.getInstance().setConfig("Performance", "DPI1", 
                m_performanceInfo.iDPI1.ToString());
            IniHelper.getInstance().setConfig("Performance", "DPI2", 
                m_performanceInfo.iDPI2.ToString());
            IniHelper.getInstance().setConfig("Performance", "Snapping", 
                m_performanceInfo.iSnap.ToString());
            IniHelper.getInstance().setConfig("Performance", "PollingRate", 
                m_performanceInfo.iPollingRate.ToString());
            IniHelper.getInstance().setConfig("Performance", "Response",
                m_performanceInfo.iButtonResponse.ToString());
            // SaveProfile runs last, after both the per-setting writes and the INI copy.
            Protocol.getInstance().SaveProfile();
        }

        /// <summary>
        /// Pushes defaults straight into Protocol, refreshes the controls from it, then saves the
        /// profile. The values match LoadDefaultUI: slider steps 15 and 3, polling index 3,
        /// response index 2 and snapping 0.
        /// </summary>
        private void LoadDefault()
        {
            Protocol.getInstance().SetPerformance(0, 15);
            Protocol.getInstance().SetPerformance(1, 3);
            Protocol.getInstance().SetPerformance(2, 3);
            Protocol.getInstance().SetPerformance(3, 2);
            Protocol.getInstance().SetPerformance(4, 0);
            LoadPerformanceSettings();
            Protocol.getInstance().SaveProfile();
        }

        /// <summary>
        /// Changes only the controls, so nothing reaches Protocol until Save runs SaveChanged.
        /// Through DPI_ValueChanged, step 15 shows as 1600 and step 3 as 400.
        /// </summary>
        private void LoadDefaultUI()
        {
            SdDPI1.Value = 15;
            SdDPI2.Value = 3;
            PollingRate_1000.IsChecked = true;
            Response_12.IsChecked = true;
            RBtnAngleSnapping_Curve.IsChecked = true;
        }

        public void LoadMultiLanguages()
        {
            // Each label uses its English text as the lookup key, in the language selected by
            // MainPage.LANGUAGE_CODE.
            TbDPI1_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 1");
            TbDPI2_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 2");
            TbAngleSnapping.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ANGLE SNAPPING");
            TbPollingRate.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "POLLING RATE");
            TbButtonResponse.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "BUTTON RESPONSE");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // One handler serves both buttons and tells them apart by reference comparison on
            // sender.
            if (sender == BtnDefault)
            {
                object obj = new object();
                lock (obj)
                {
                    m_bLoadDefault = true;
                    LoadDefaultUI();
                    // Save is enabled directly so the reset can be committed even when the
                    // controls already held the defaults and raised no change events.
                    BtnSave.IsEnabled = true;
                }
            }
            else if (sender == BtnSave)
            {
                object obj = new object();
                lock (obj)
                {
                    SaveChanged();
                    BtnSave.IsEnabled = false;
                }
            }
        }

        private void RadioButton_check(object sender, RoutedEventArgs e)
        {
            // The null check covers events raised during InitializeComponent, before the BtnSave
            // field is connected.
            if (BtnSave != null)
                BtnSave.IsEnabled = true;
        }

        public void DPI_ValueChanged(object sender, 
            RoutedPropertyChangedEventArgs<double> e)
        {
            if(BtnSave != null)
                BtnSave.IsEnabled = true;
            if(sender == SdDPI1)
            {
                // The cast truncates the slider value before scaling, so a value of 15.7 gives 15
                // * 100 + 100 = 1600.
                int i = ((int)SdDPI1.Value) * 100 + 100;
                TbDPI1.Text = i.ToString();
                GradientSlider(1);
            }
            else if(sender == SdDPI2)
            {
                int i = ((int)SdDPI2.Value) * 100 + 100;
                TbDPI2.Text = i.ToString();
                GradientSlider(2);
            }
        }

        /// <summary>
        /// Swaps the preview image to match whichever snapping option is now checked. siteoforigin
        /// resolves the path against the application's launch location, not against embedded
        /// resources.
        /// </summary>
        private void AngleSnapping_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
            BitmapImage image = null;
            if (RBtnAngleSnapping_Curve.IsChecked == true)
            {
                image = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse" +
                    "/EVSATEC/Resource_EVSATEC/Image/15.png"));
                ImgAngleSnapping.Source = image;
            }
            else if (RBtnAngleSnapping_Straight.IsChecked == true)
            {
                image = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse" +
                    "/EVSATEC/Resource_EVSATEC/Image/1.png"));
                ImgAngleSnapping.Source = image;
            }
        }
        
        /// <summary>
        /// Paints the RectSlider element from the chosen slider's template with a diagonal gradient
        /// that runs from black to orange up to a fill point and is transparent after it. An
        /// argument of 1 selects SdDPI1 and 2 selects SdDPI2.
        /// </summary>
        public void GradientSlider(int a)
        {
            try
            {
                Rectangle rect = new Rectangle();
                double limit = 0.0;
                LinearGradientBrush brush = new LinearGradientBrush();
                LinearGradientBrush Rbrush = new LinearGradientBrush();
                Rbrush.StartPoint = new Point(0, 0);
                Rbrush.EndPoint = new Point(1, 1);

                if (a == 1)
                {
                    rect = SdDPI1.Template.FindName("RectSlider", SdDPI1) as Rectangle;
                    // limit equals V / 61 * 0.98. For V = 15, 15 / 61 ≈ 0.2459 minus 0.3 / 61 ≈
                    // 0.0049 gives about 0.2410.
                    limit = SdDPI1.Value / 61 - (Convert.ToDouble(4) *
                                           SdDPI1.Value / 200) / 61;
                }
                if (a == 2)
                {
                    rect = SdDPI2.Template.FindName("RectSlider", SdDPI2) as Rectangle;
                    limit = SdDPI2.Value / 61 - (Convert.ToDouble(4) *
                                           SdDPI2.Value / 200) / 61;
                }
                Rbrush.GradientStops.Add(new GradientStop(Colors.Black, 0));
                Rbrush.GradientStops.Add(new GradientStop(Color.FromRgb(254, 190, 63), limit));
                // Placing this stop 0.001 past limit gives a hard edge instead of a blend from
                // orange to transparent.
                Rbrush.GradientStops.Add(new GradientStop(Color.FromArgb(0, 60, 60, 60), limit + 0.001));
                Rbrush.GradientStops.Add(new GradientStop(Color.FromArgb(0, 60, 60, 60), 1));
                rect.Fill = Rbrush;
            }
            catch (Exception e)
            {
                // FindName returns null when the template has not been applied or has no
                // RectSlider, and the Fill assignment on null then ends up here.
                OutputDebugString("[EVSATEC][Performance][GradientSlider] "
                    + "Exception: " + e.Message.ToString());
            }
        }
    }
}
