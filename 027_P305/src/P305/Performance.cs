/*
 * Shows and edits a mouse's performance settings: four DPI sliders, a polling rate, a button
 * response and angle snapping. When the control becomes visible it reads the current values from
 * the Protocol singleton and copies them into the controls, and editing a control enables the save
 * button. Save does one of two things: it writes each control's value back through
 * Protocol.SetPerformance and then calls SaveProfile, or, if the default button was pressed last,
 * it writes fixed defaults and reloads them. Slider changes turn the step into a displayed DPI
 * number and repaint a gradient bar. ChangeDPILed switches which indicator image is shown, running
 * that work on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Threading;
using System.Runtime.InteropServices;


namespace P305
{
    /// <summary>
    /// Performance.xaml 的互動邏輯
    /// </summary>
    public partial class Performance : UserControl
    {
        /// <summary>
        /// Holds the shared instance; both getInstance and the constructor assign it, so the most
        /// recently constructed control is the one returned.
        /// </summary>
        private static Performance m_instance = null;
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Creates an instance only when none exists yet; otherwise returns whatever the
        /// constructor or an earlier call stored.
        /// </summary>
        public static Performance getInstance() // 靜態方法
        {
            if (m_instance == null)
                m_instance = new Performance();
            return m_instance;
        }

        private Rectangle rect = new Rectangle();
        /// <summary>
        /// Snapshot of the settings last read from Protocol, refreshed on each load and after each
        /// save.
        /// </summary>
        private PerformanceInfo m_performanceInfo = null;
        /// <summary>
        /// True while default values sit in the controls but have not been written yet; the save
        /// button uses it to choose between LoadDefault and SaveChanged, and any later edit clears
        /// it.
        /// </summary>
        private bool m_bLoadDefault = false;

        public Performance()
        {
            InitializeComponent();
            m_instance = this;
            this.IsVisibleChanged += _IsVisibleChanged;
            // Save starts disabled; change handlers enable it once the user edits something.
            BtnSave.IsEnabled = false;
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Reloads only when the control becomes visible, so each showing reflects the
                // device's current values; loading fires the change handlers, so the flag is
                // cleared again afterwards.
                if ((bool)e.NewValue)
                {
                    LoadPerformanceSettings();
                    m_bLoadDefault = false;
                }
            }
            catch (System.Exception ex)
            {
                // Load failures go to debugger output and a message box instead of escaping the
                // event handler.
                OutputDebugString("[P305][Performance_VisibleChanged] Exception: " + ex.Message.ToString());
                MessageBox.Show(ex.Message);
            }
        }

        public void LoadPerformanceSettings()
        {
            // GetDpiInfo is called ahead of reading the performance info; its result is not used
            // here.
            Protocol.getInstance().GetDpiInfo();
            m_performanceInfo = Protocol.getInstance().GetPerformanceInfo();

            // Slider values are step numbers, not DPI; DPI_ValueChanged converts them for display.
            SdDPI1.Value = Convert.ToDouble(m_performanceInfo.iDPI1);
            SdDPI2.Value = Convert.ToDouble(m_performanceInfo.iDPI2);
            SdDPI3.Value = Convert.ToDouble(m_performanceInfo.iDPI3);
            SdDPI4.Value = Convert.ToDouble(m_performanceInfo.iDPI4);

            // Codes 0 to 3 select the 125, 250, 500 and 1000 buttons; any other code leaves the
            // current selection unchanged.
            if (m_performanceInfo.iPollingRate == 3)
                RBtnPollingRate_1000.IsChecked = true;

            else if (m_performanceInfo.iPollingRate == 2)
                RBtnPollingRate_500.IsChecked = true;

            else if (m_performanceInfo.iPollingRate == 1)
                RBtnPollingRate_250.IsChecked = true;

            else if (m_performanceInfo.iPollingRate == 0)
                RBtnPollingRate_125.IsChecked = true;


            // Codes 2 to 7 select the 12 to 32 buttons in steps of 4; codes outside that range
            // leave the selection unchanged.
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


            // Any snap value other than CURVE selects the straight option.
            if (m_performanceInfo.iSnap == (int)enAngleSnapping.CURVE)
                RBtnAngleSnapping_Curve.IsChecked = true;
            else
                RBtnAngleSnapping_Straight.IsChecked = true;

            // Filling the controls above fires their change handlers, which enable save; disabling
            // it here keeps freshly loaded values from counting as unsaved edits.
            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// Sends one SetPerformance call per setting, then re-reads the info and persists the
        /// profile. Convert.ToInt32 rounds the slider doubles to the nearest integer, with ties
        /// going to even.
        /// </summary>
        private void SaveChanged()
        {
            Protocol.getInstance().SetPerformance((int)enPerformanceType.DPI1, Convert.ToInt32(SdDPI1.Value));
            Protocol.getInstance().SetPerformance((int)enPerformanceType.DPI2, Convert.ToInt32(SdDPI2.Value));
            Protocol.getInstance().SetPerformance((int)enPerformanceType.DPI3, Convert.ToInt32(SdDPI3.Value));
            Protocol.getInstance().SetPerformance((int)enPerformanceType.DPI4, Convert.ToInt32(SdDPI4.Value));

            // If no polling radio button is checked, no polling-rate call is sent; the same holds
            // for button response below.
            if (RBtnPollingRate_1000.IsChecked == true)
                Protocol.getInstance().SetPerformance((int)enPerformanceType.POLLING_RATE, (int)enPollingRate.RATE_1000);

            else if (RBtnPollingRate_500.IsChecked == true)
                Protocol.getInstance().SetPerformance((int)enPerformanceType.POLLING_RATE, (int)enPollingRate.RATE_500);

            else if (RBtnPollingRate_250.IsChecked == true)
                Protocol.getInstance().SetPerformance((int)enPerformanceType.POLLING_RATE, (int)enPollingRate.RATE_250);

            else if (RBtnPollingRate_125.IsChecked == true)
                Protocol.getInstance().SetPerformance((int)enPerformanceType.POLLING_RATE, (int)enPollingRate.RATE_125);


            if (RBtnBtnResponce_32.IsChecked == true)
                Protocol.getInstance().SetPerformance((int)enPerformanceType.BUTTON_RESPONSE, (int)enBtnResponce.RESPONCE_32);

            else if (RBtnBtnResponce_28.IsChecked == true)
                Protocol.getInstance().SetPerformance((int)enPerformanceType.BUTTON_RESPONSE, (int)enBtnResponce.RESPONCE_28);

            else if (RBtnBtnResponce_24.IsChecked == true)
                Protocol.getInstance().SetPerformance((int)enPerformanceType.BUTTON_RESPONSE, (int)enBtnResponce.RESPONCE_24);

            else if (RBtnBtnResponce_20.IsChecked == true)
                Protocol.getInstance().SetPerformance((int)enPerformanceType.BUTTON_RESPONSE, (int)enBtnResponce.RESPONCE_20);

            else if (RBtnBtnResponce_16.IsChecked == true)
                Protocol.getInstance().SetPerformance((int)enPerformanceType.BUTTON_RESPONSE, (int)enBtnResponce.RESPONCE_16);

            else if (RBtnBtnResponce_12.IsChecked == true)
                Protocol.getInstance().SetPerformance((int)enPerformanceType.BUTTON_RESPONSE, (int)enBtnResponce.RESPONCE_12);

            if (RBtnAngleSnapping_Curve.IsChecked == true)
                Protocol.getInstance().SetPerformance((int)enPerformanceType.ANGLE_SNAPPING, (int)enAngleSnapping.CURVE);
            else
                Protocol.getInstance().SetPerformance((int)enPerformanceType.ANGLE_SNAPPING, (int)enAngleSnapping.STRAIGHT_LINE);

            // Refreshes the snapshot from Protocol after the writes and before SaveProfile.
            m_performanceInfo = Protocol.getInstance().GetPerformanceInfo();

            Protocol.getInstance().SaveProfile();
        }

        /// <summary>
        /// Writes the fixed defaults: DPI steps 2, 6, 14 and 30, which show as 400, 800, 1600 and
        /// 3200 (for example 14*100+200 = 1600), plus rate 500, response 12 and curve snapping. It
        /// then reloads the controls and saves the profile.
        /// </summary>
        private void LoadDefault()
        {
            Protocol.getInstance().SetPerformance((int)enPerformanceType.DPI1, 2);
            Protocol.getInstance().SetPerformance((int)enPerformanceType.DPI2, 6);
            Protocol.getInstance().SetPerformance((int)enPerformanceType.DPI3, 14);
            Protocol.getInstance().SetPerformance((int)enPerformanceType.DPI4, 30);

            Protocol.getInstance().SetPerformance((int)enPerformanceType.POLLING_RATE, (int)enPollingRate.RATE_500);
            Protocol.getInstance().SetPerformance((int)enPerformanceType.BUTTON_RESPONSE, (int)enBtnResponce.RESPONCE_12);

            Protocol.getInstance().SetPerformance((int)enPerformanceType.ANGLE_SNAPPING, (int)enAngleSnapping.CURVE);

            // Reloading makes the controls show what Protocol now reports and disables save again.
            LoadPerformanceSettings();

            Protocol.getInstance().SaveProfile();
        }

        /// <summary>
        /// Puts the same defaults as LoadDefault into the controls only, without sending anything;
        /// the next save then writes them through LoadDefault.
        /// </summary>
        private void LoadDefaultUI()
        {
            SdDPI1.Value = 2;
            SdDPI2.Value = 6;
            SdDPI3.Value = 14;
            SdDPI4.Value = 30;

            RBtnPollingRate_500.IsChecked = true;
            RBtnBtnResponce_12.IsChecked = true;
            RBtnAngleSnapping_Curve.IsChecked = true;

            // Set last because assigning the slider and radio values above fires handlers that
            // clear this flag.
            m_bLoadDefault = true;
        }

        /// <summary>
        /// Each label is looked up by its English text as the key, for the current
        /// MainPage.LANGUAGE_CODE.
        /// </summary>
        public void LoadMultiLanguages()
        {
            TbDPI1_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 1");
            TbDPI2_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 2");
            TbDPI3_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 3");
            TbDPI4_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 4");
            TbAngleSnapping.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ANGLE SNAPPING");
            TbPollingRate.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "POLLING RATE");
            TbButtonResponse.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "BUTTON RESPONSE");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
        }


        /// <summary>
        /// Shared click handler for the default and save buttons, told apart by sender.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            if ((Button)sender == BtnDefault)
            {
                lock (new object())
                {
                    LoadDefaultUI();
                    // Enabled explicitly because the defaults may equal the current values, in
                    // which case no change handler fires.
                    BtnSave.IsEnabled = true;
                }
            }

            else if ((Button)sender == BtnSave)
            {
                // The flag is cleared before LoadDefault, so a later plain save goes through
                // SaveChanged.
                if (m_bLoadDefault == true)
                {
                    m_bLoadDefault = false;
                    LoadDefault();
                }
                else
                {
                    SaveChanged();
                }
                // Either save path ends with save disabled until the next edit.
                BtnSave.IsEnabled = false;
            }
        }

        /// <summary>
        /// Any polling-rate selection counts as an edit and cancels pending defaults.
        /// </summary>
        private void RBtnPollingRate_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
            m_bLoadDefault = false;
        }

        /// <summary>
        /// Same rule for button-response selections.
        /// </summary>
        private void RBtnButtonResponse_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
            m_bLoadDefault = false;
        }

        /// <summary>
        /// Maps a slider step to DPI: steps up to 48 give step*100+200 (10 gives 1200, 48 gives
        /// 5000), step 49 gives 6000 and any higher step gives 7000. Negative steps also use the
        /// linear formula.
        /// </summary>
        private int Dpi_StepToValue(int dpi_step)
        {
            if (dpi_step <= 48)
                return (dpi_step * 100 + 200);
            else if (dpi_step == 49)
                return 6000;
            else
                return 7000;
        }

        // Handles the ValueChanged event of the slider.
        public void DPI_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Guards against the event firing before BtnSave has been set.
            if (BtnSave != null)
                BtnSave.IsEnabled = true;
            m_bLoadDefault = false;

            if ((Slider)sender == SdDPI1)
            {
                // The cast truncates any fractional slider value before conversion.
                int iDpi_value = Dpi_StepToValue((int)SdDPI1.Value);
                TbDPI1.Text = iDpi_value.ToString();
                // Indexes 0 to 3 pick which DPI bar GradientSlider repaints.
                GradientSlider(0);
            }

            else if ((Slider)sender == SdDPI2)
            {
                int iDpi_value = Dpi_StepToValue((int)SdDPI2.Value);
                TbDPI2.Text = iDpi_value.ToString();
                GradientSlider(1);
            }

            else if ((Slider)sender == SdDPI3)
            {
                int iDpi_value = Dpi_StepToValue((int)SdDPI3.Value);
                TbDPI3.Text = iDpi_value.ToString();
                GradientSlider(2);
            }

            else if ((Slider)sender == SdDPI4)
            {
                int iDpi_value = Dpi_StepToValue((int)SdDPI4.Value);
                TbDPI4.Text = iDpi_value.ToString();
                GradientSlider(3);
            }
        }

        /// <summary>
        /// Handles both snapping radio buttons: it counts as an edit and swaps the preview image.
        /// </summary>
        private void AngleSnapping_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
            m_bLoadDefault = false;

            BitmapImage imglogo = null;

            if (RBtnAngleSnapping_Curve.IsChecked == true)
            {
                // A siteoforigin pack URI loads the image from files relative to the application's
                // launch location, not from embedded resources.
                imglogo = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/Image/15.png"));
                ImgAngleSnapping.Source = imglogo;
            }
            else if (RBtnAngleSnapping_Straight.IsChecked == true)
            {
                imglogo = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/P305/Resource_P305/Image/1.png"));
                ImgAngleSnapping.Source = imglogo;
            }
        }

        /// <summary>
        /// Fills a bar with a brush whose bright part ends at ratio = step / 50 and is grey after
        /// that; step 30 gives 0.6, so 60% is lit. An index outside 0 to 3 builds a brush but
        /// assigns it nowhere.
        /// </summary>
        public void GradientSlider(int slider_type)
        {
            LinearGradientBrush myBrush = new LinearGradientBrush();

            if (slider_type == 0)
            {
                double ratio = SdDPI1.Value / 50;
                // The gold and grey stops share one offset, which gives a hard edge instead of a
                // blend.
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0x93, 0x67, 0x12), 0.0));
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0xFE, 0xBE, 0x3F), ratio));
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0x3D, 0x3D, 0x3D), ratio));
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0x3D, 0x3D, 0x3D), 1.0));
                RectDPI1.Fill = myBrush;
            }
            else if (slider_type == 1)
            {
                double ratio = SdDPI2.Value / 50;
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0x93, 0x67, 0x12), 0.0));
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0xFE, 0xBE, 0x3F), ratio));
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0x3D, 0x3D, 0x3D), ratio));
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0x3D, 0x3D, 0x3D), 1.0));
                RectDPI2.Fill = myBrush;
            }
            else if (slider_type == 2)
            {
                double ratio = SdDPI3.Value / 50;
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0x93, 0x67, 0x12), 0.0));
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0xFE, 0xBE, 0x3F), ratio));
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0x3D, 0x3D, 0x3D), ratio));
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0x3D, 0x3D, 0x3D), 1.0));
                RectDPI3.Fill = myBrush;
            }
            else if (slider_type == 3)
            {
                double ratio = SdDPI4.Value / 50;
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0x93, 0x67, 0x12), 0.0));
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0xFE, 0xBE, 0x3F), ratio));
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0x3D, 0x3D, 0x3D), ratio));
                myBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0x3D, 0x3D, 0x3D), 1.0));
                RectDPI4.Fill = myBrush;
            }
        }

        /// <summary>
        /// Callable from any thread: it queues work that posts the change to the Dispatcher and
        /// returns at once. Only the indicator matching index is shown, and an index matching no
        /// enDPI_LED value leaves every image as it was.
        /// </summary>
        public void ChangeDPILed(int index)
        {
            ThreadPool.QueueUserWorkItem(o =>
           {
               // UI elements may only be changed on their dispatcher thread, so the visibility
               // updates are marshalled there asynchronously.
               this.Dispatcher.BeginInvoke(new Action(() =>
               {
                   if (index == (int)enDPI_LED.DPI1)
                   {
                       ImgDPI1.Visibility = Visibility.Visible;
                       ImgDPI2.Visibility = Visibility.Hidden;
                       ImgDPI3.Visibility = Visibility.Hidden;
                       ImgDPI4.Visibility = Visibility.Hidden;
                   }
                   else if (index == (int)enDPI_LED.DPI2)
                   {
                       ImgDPI1.Visibility = Visibility.Hidden;
                       ImgDPI2.Visibility = Visibility.Visible;
                       ImgDPI3.Visibility = Visibility.Hidden;
                       ImgDPI4.Visibility = Visibility.Hidden;
                   }
                   else if (index == (int)enDPI_LED.DPI3)
                   {
                       ImgDPI1.Visibility = Visibility.Hidden;
                       ImgDPI2.Visibility = Visibility.Hidden;
                       ImgDPI3.Visibility = Visibility.Visible;
                       ImgDPI4.Visibility = Visibility.Hidden;
                   }
                   else if (index == (int)enDPI_LED.DPI4)
                   {
                       ImgDPI1.Visibility = Visibility.Hidden;
                       ImgDPI2.Visibility = Visibility.Hidden;
                       ImgDPI3.Visibility = Visibility.Hidden;
                       ImgDPI4.Visibility = Visibility.Visible;
                   }
               }));
           });
        }
    }
}
