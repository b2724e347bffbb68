/*
 * Shows and edits a device's performance settings: four DPI levels, polling rate, button response,
 * angle snapping, and acceleration and deceleration. Each time the control becomes visible it
 * reads the values from the Protocol singleton into sliders and radio buttons and disables Save.
 * The change handlers re-enable Save and redraw labels, preview images and gradient fills through
 * GradientSlider. Save writes every control back through SetPerformance using indices 0 to 8,
 * reads the values back and calls SaveProfile. Default resets only the controls, so nothing
 * reaches Protocol until Save is pressed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Threading;
using System.Windows.Input;
using System.Media;
using System.Timers;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Media;
using System.IO.Ports;
using System.Windows.Shapes;

namespace P506
{
    public partial class Performance : UserControl
    {
        //=============================================================
        //  2. Private Member Variables/Objects declaration
        //=============================================================
        private static Performance m_instance = null;
        Rectangle rect = new Rectangle();

        //=============================================================
        //  3. Private Member Struct
        //=============================================================
        PerformanceInfo m_performanceInfo = null;
        /// <summary>
        /// Set when Default has reset the controls, and cleared on Save or when the view is shown
        /// again; both Save branches do the same work whichever value it holds.
        /// </summary>
        bool m_bLoadDefault = false;
        //=============================================================
        //  4. Public function
        //=============================================================
        public static Performance getInstance()
        {
            // Lazily creates an instance. Because the constructor also assigns m_instance, the
            // most recently constructed Performance replaces any earlier one.
            if (m_instance == null)
                m_instance = new Performance();
            return m_instance;
        }
        //=============================================================
        //  5. Contructor
        //=============================================================
        public Performance()
        {
            InitializeComponent();

            m_instance = this;

            // Settings are reloaded on every show rather than once at construction, so values
            // changed elsewhere appear the next time the panel opens.
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

            // Save stays disabled until a change handler enables it.
            BtnSave.IsEnabled = false;
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only the transition to visible does work; hiding the control changes nothing.
                if ((bool)e.NewValue == true)
                {
                    LoadPerformanceSettings();
                    BtnSave.IsEnabled = false;
                    m_bLoadDefault = false;

                    // Marks the currently active DPI level, using the index reported by Protocol.
                    getInstance().ChangeDPILed(Protocol.getInstance().GetDPIIndex());
                }//if ((bool)e.NewValue == true)
            }//try
            catch (Exception ce)
            {
                // Exceptions from loading are shown in a message box and not rethrown, so a failed
                // read leaves the controls as they were.
                MessageBox.Show("[P506][Performance_VisibleChanged] Exception: " +
                    ce.Message.ToString());
            }//catch (Exception ce)
        }

        public void LoadPerformanceSettings()
        {
            // Replaces the cached info with a fresh read before any control is set from it.
            m_performanceInfo = Protocol.getInstance().GetPerformanceInfo();

            // Sliders hold raw step values, not DPI; DPI_ValueChanged converts them for display,
            // for example a step of 2 shows as 400.
            SdDPI1.Value = Convert.ToDouble(m_performanceInfo.iDPI1);
            SdDPI2.Value = Convert.ToDouble(m_performanceInfo.iDPI2);
            SdDPI3.Value = Convert.ToDouble(m_performanceInfo.iDPI3);
            SdDPI4.Value = Convert.ToDouble(m_performanceInfo.iDPI4);

            // Polling codes 3, 2, 1 and 0 select 1000, 500, 250 and 125. Any other code leaves
            // every polling radio button as it was.
            if (m_performanceInfo.iPollingRate == 3)
                RBtnPollingRate_1000.IsChecked = true;
            else if (m_performanceInfo.iPollingRate == 2)
                RBtnPollingRate_500.IsChecked = true;
            else if (m_performanceInfo.iPollingRate == 1)
                RBtnPollingRate_250.IsChecked = true;
            else if (m_performanceInfo.iPollingRate == 0)
                RBtnPollingRate_125.IsChecked = true;

            // Button response code n selects the radio button for 4*(n+1); for example code 2
            // gives 12. Codes outside 0 to 7 change no radio button.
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
            else if (m_performanceInfo.iButtonResponse == 1)
                RBtnBtnResponce_8.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 0)
                RBtnBtnResponce_4.IsChecked = true;

            // A snap code of 0 selects Curve, and any nonzero code selects Straight.
            if (m_performanceInfo.iSnap == 0)
                RBtnAngleSnapping_Curve.IsChecked = true;
            else
                RBtnAngleSnapping_Straight.IsChecked = true;

            SdAcceleration.Value = Convert.ToDouble(m_performanceInfo.iAcceleration);
            SdDeceleration.Value = Convert.ToDouble(m_performanceInfo.iDeceleration);

            // Setting the values above can fire the change handlers, which enable Save, so it is
            // disabled again once the controls match the stored values.
            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// Writes each control through SetPerformance using the inverse of the mappings in
        /// LoadPerformanceSettings: indices 0 to 3 for the DPI steps, 4 for polling, 5 for button
        /// response, 6 for snapping, 7 for acceleration and 8 for deceleration. Convert.ToInt32
        /// rounds to the nearest integer, with ties going to even, so 2.5 becomes 2.
        /// </summary>
        private void SaveChanged()
        {
            Protocol.getInstance().SetPerformance(0, Convert.ToInt32(SdDPI1.Value));
            Protocol.getInstance().SetPerformance(1, Convert.ToInt32(SdDPI2.Value));
            Protocol.getInstance().SetPerformance(2, Convert.ToInt32(SdDPI3.Value));
            Protocol.getInstance().SetPerformance(3, Convert.ToInt32(SdDPI4.Value));

            // If no polling radio button is checked, index 4 is not written and keeps its previous
            // value. The same holds for index 5 below.
            if (RBtnPollingRate_1000.IsChecked == true)
                Protocol.getInstance().SetPerformance(4, 3);
            else if (RBtnPollingRate_500.IsChecked == true)
                Protocol.getInstance().SetPerformance(4, 2);
            else if (RBtnPollingRate_250.IsChecked == true)
                Protocol.getInstance().SetPerformance(4, 1);
            else if (RBtnPollingRate_125.IsChecked == true)
                Protocol.getInstance().SetPerformance(4, 0);

            if (RBtnBtnResponce_32.IsChecked == true)
                Protocol.getInstance().SetPerformance(5, 7);
            else if (RBtnBtnResponce_28.IsChecked == true)
                Protocol.getInstance().SetPerformance(5, 6);
            else if (RBtnBtnResponce_24.IsChecked == true)
                Protocol.getInstance().SetPerformance(5, 5);
            else if (RBtnBtnResponce_20.IsChecked == true)
                Protocol.getInstance().SetPerformance(5, 4);
            else if (RBtnBtnResponce_16.IsChecked == true)
                Protocol.getInstance().SetPerformance(5, 3);
            else if (RBtnBtnResponce_12.IsChecked == true)
                Protocol.getInstance().SetPerformance(5, 2);
            else if (RBtnBtnResponce_8.IsChecked == true)
                Protocol.getInstance().SetPerformance(5, 1);
            else if (RBtnBtnResponce_4.IsChecked == true)
                Protocol.getInstance().SetPerformance(5, 0);

            // Any state other than Curve checked, including neither button being checked, writes
            // 1.
            if (RBtnAngleSnapping_Curve.IsChecked == true)
                Protocol.getInstance().SetPerformance(6, 0);
            else
                Protocol.getInstance().SetPerformance(6, 1);

            Protocol.getInstance().SetPerformance(7, Convert.ToInt32(SdAcceleration.Value));
            Protocol.getInstance().SetPerformance(8, Convert.ToInt32(SdDeceleration.Value));

            // The cache is refreshed from Protocol after all writes, so it reflects what Protocol
            // now holds, and only then is the profile persisted.
            m_performanceInfo = Protocol.getInstance().GetPerformanceInfo();

            Protocol.getInstance().SaveProfile();
        }

        /// <summary>
        /// Writes the same defaults that LoadDefaultUI puts in the controls straight to Protocol,
        /// then reloads the controls from Protocol and saves the profile.
        /// </summary>
        private void LoadDefault()
        {
            Protocol.getInstance().SetPerformance(0, 2);
            Protocol.getInstance().SetPerformance(1, 6);
            Protocol.getInstance().SetPerformance(2, 14);
            Protocol.getInstance().SetPerformance(3, 30);
            Protocol.getInstance().SetPerformance(4, 3);
            Protocol.getInstance().SetPerformance(5, 2);
            Protocol.getInstance().SetPerformance(6, 0);
            Protocol.getInstance().SetPerformance(7, 0);
            Protocol.getInstance().SetPerformance(8, 0);

            // Reading back also disables Save, since the controls now match the stored values.
            LoadPerformanceSettings();

            Protocol.getInstance().SaveProfile();
        }

        private void LoadDefaultUI()
        {
            // These step values, polling 1000 (code 3), response 12 (code 2), Curve (code 0) and
            // zero acceleration and deceleration match what LoadDefault writes. Here only the
            // controls change, and nothing is written until Save.
            SdDPI1.Value = 2; //400    
            SdDPI2.Value = 6; //800    
            SdDPI3.Value = 14; //1600   
            SdDPI4.Value = 30; //3200   
            RBtnPollingRate_1000.IsChecked = true;
            RBtnBtnResponce_12.IsChecked = true;
            RBtnAngleSnapping_Curve.IsChecked = true;
            SdAcceleration.Value = 0;
            SdDeceleration.Value = 0;
        }

        /// <summary>
        /// Looks up each caption by its English key under MainPage.LANGUAGE_CODE. Call it again to
        /// refresh the captions after the language code changes.
        /// </summary>
        public void LoadMultiLanguages()
        {
            TbDPI1_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 1");
            TbDPI2_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 2");
            TbDPI3_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 3");
            TbDPI4_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 4");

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
        /// Default only resets the controls and enables Save. Save sends the current control values
        /// through SaveChanged and disables Save until the next change.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            if ((Button)sender == BtnDefault)
            {
                lock (new Object())
                {
                    m_bLoadDefault = true;
                    LoadDefaultUI();

                    BtnSave.IsEnabled = true;
                }
            }
            else if ((Button)sender == BtnSave)
            {
                if (m_bLoadDefault)
                {
                    m_bLoadDefault = false;

                    SaveChanged();
                    BtnSave.IsEnabled = false;
                }
                else
                {
                    SaveChanged();
                    BtnSave.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Any polling-rate selection marks the settings as changed.
        /// </summary>
        private void RBtnPollingRate_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Any button-response selection marks the settings as changed.
        /// </summary>
        private void RBtnButtonResponse_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// The null check matters because slider events can fire while InitializeComponent is still
        /// building the tree, before BtnSave has been assigned.
        /// </summary>
        public void Acceleration_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
                BtnSave.IsEnabled = true;

            // The cast truncates toward zero, so a value of 3.7 loads acc_3.png and the gradient
            // reflects the slider's own value.
            int int_value = (int)SdAcceleration.Value;


            // The siteoforigin pack URI resolves against the application's launch location, so the
            // image must exist on disk for each whole slider value.
            BitmapImage bi3 = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/Sample Device/" +
                "Resource_P506/Image/acc_" + int_value + ".png"));

            ImgAcceleration.Source = bi3;

            GradientSlider("SdAcceleration", int_value);
        }

        public void Deceleration_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
                BtnSave.IsEnabled = true;

            // Works the same way as acceleration, loading dec_<n>.png and filling
            // RectDeceleration.
            int int_value = (int)SdDeceleration.Value;

            BitmapImage bi3 = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/Sample Device/" +
                "Resource_P506/Image/dec_" + int_value + ".png"));

            ImgDeceleration.Source = bi3;

            GradientSlider("SdDeceleration", int_value);
        }

        /// <summary>
        /// Only enables Save, with the same null check as the other value handlers.
        /// </summary>
        public void PollingRate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
                BtnSave.IsEnabled = true;
        }

        public void ButtonResponse_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
                BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Identifies which DPI slider changed by comparing the sender, then updates that slider's
        /// label and fill.
        /// </summary>
        public void DPI_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
                BtnSave.IsEnabled = true;

            if ((Slider)sender == SdDPI1)
            {
                // The cast applies to the slider value before multiplying, so the label is
                // truncated step*100+200; steps 2, 6, 14 and 30 show 400, 800, 1600 and 3200.
                int int_value = (int)SdDPI1.Value* 100 - 1000 + 1200;
                TbDPI1.Text = int_value.ToString();
                // The key must match the strings tested in GradientSlider exactly, or no fill is
                // applied.
                GradientSlider("SdPI1", int_value);
            }

            else if ((Slider)sender == SdDPI2)
            {
                int int_value = (int)SdDPI2.Value * 100 - 1000 + 1200;
                TbDPI2.Text = int_value.ToString();
                GradientSlider("SdPI2", int_value);
            }

            else if ((Slider)sender == SdDPI3)
            {
                int int_value = (int)SdDPI3.Value * 100 - 1000 + 1200;
                TbDPI3.Text = int_value.ToString();
                GradientSlider("SdPI3", int_value);
            }

            else if ((Slider)sender == SdDPI4)
            {
                int int_value = (int)SdDPI4.Value * 100 - 1000 + 1200;
                TbDPI4.Text = int_value.ToString();
                GradientSlider("SdPI4", int_value);
            }
        }

        /// <summary>
        /// Swaps the preview image for the checked snapping mode. If neither button is checked, the
        /// image stays as it was.
        /// </summary>
        private void AngleSnapping_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;

            BitmapImage bi3 = null;

            if (RBtnAngleSnapping_Curve.IsChecked == true)
            {
                bi3 = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/Sample Device/" +
                   "Resource_P506/Image/angle_curve.png"));
                ImgAngleSnapping.Source = bi3;
            }
            else if (RBtnAngleSnapping_Straight.IsChecked == true)
            {
                bi3 = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/Sample Device/" +
                   "Resource_P506/Image/angle_straight.png"));
                ImgAngleSnapping.Source = bi3;
            }
        }

        /// <summary>
        /// Picks the target rectangle by key and fills it with a four-stop brush. The brush runs
        /// from dark red at 0 to bright red at the slider's fraction, then grey from that same
        /// fraction to 1. The fraction is the slider value read directly from the slider, divided
        /// by 60 for DPI or by 9 for acceleration and deceleration; for example a DPI step of 30
        /// fills half the rectangle. A key that matches no branch leaves every fill unchanged.
        /// </summary>
        public void GradientSlider(string strDPI, int DPI)
        {
            LinearGradientBrush linearGradientBrush_DPI = new LinearGradientBrush();

            if (strDPI == "SdPI1")
            {
                //Convert to range[0,1] for LinearGradientBrush GradientStop control
                double sliderValue = SdDPI1.Value / 60;
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(128, 17, 22), 0.0));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(207, 10, 44), sliderValue));
                // Two stops at the same offset create a hard edge between red and grey instead of
                // a blend.
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), sliderValue));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                RectDPI1.Fill = linearGradientBrush_DPI;
            }

            else if (strDPI == "SdPI2")
            {
                //Convert to range[0,1] for LinearGradientBrush GradientStop control
                double sliderValue = SdDPI2.Value / 60;
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(128, 17, 22), 0.0));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(207, 10, 44), sliderValue));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), sliderValue));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                RectDPI2.Fill = linearGradientBrush_DPI;
            }
            else if (strDPI == "SdPI3")
            {
                //Convert to range[0,1] for LinearGradientBrush GradientStop control
                double sliderValue = SdDPI3.Value / 60;
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(128, 17, 22), 0.0));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(207, 10, 44), sliderValue));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), sliderValue));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                RectDPI3.Fill = linearGradientBrush_DPI;
            }
            else if (strDPI == "SdPI4")
            {
                //Convert to range[0,1] for LinearGradientBrush GradientStop control
                double sliderValue = SdDPI4.Value / 60;
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(128, 17, 22), 0.0));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(207, 10, 44), sliderValue));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), sliderValue));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                RectDPI4.Fill = linearGradientBrush_DPI;
            }
            else if (strDPI == "SdAcceleration")
            {
                //Convert to range[0,1] for LinearGradientBrush GradientStop control
                double sliderValue = SdAcceleration.Value / 9;
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(128, 17, 22), 0.0));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(207, 10, 44), sliderValue));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), sliderValue));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                RectAcceleration.Fill = linearGradientBrush_DPI;
            }
            else if (strDPI == "SdDeceleration")
            {
                //Convert to range[0,1] for LinearGradientBrush GradientStop control
                double sliderValue = SdDeceleration.Value / 9;
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(128, 17, 22), 0.0));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(207, 10, 44), sliderValue));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), sliderValue));
                linearGradientBrush_DPI.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                RectDeceleration.Fill = linearGradientBrush_DPI;
            }
        }
        /// <summary>
        /// Queues work to the thread pool, which marshals back to the UI thread through
        /// BeginInvoke, so the visibility changes happen later on the dispatcher and the method
        /// returns before the images update.
        /// </summary>
        public void ChangeDPILed(int index)
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Indices 1 to 4 show exactly one indicator and hide the rest. Any other index
                    // leaves all four as they were. Hidden keeps the layout space, so the
                    // surrounding layout does not shift.
                    if (index == 1)
                    {
                        ImgDPI1.Visibility = Visibility.Visible;
                        ImgDPI2.Visibility = Visibility.Hidden;
                        ImgDPI3.Visibility = Visibility.Hidden;
                        ImgDPI4.Visibility = Visibility.Hidden;
                    }
                    else if (index == 2)
                    {
                        ImgDPI1.Visibility = Visibility.Hidden;
                        ImgDPI2.Visibility = Visibility.Visible;
                        ImgDPI3.Visibility = Visibility.Hidden;
                        ImgDPI4.Visibility = Visibility.Hidden;
                    }
                    else if (index == 3)
                    {
                        ImgDPI1.Visibility = Visibility.Hidden;
                        ImgDPI2.Visibility = Visibility.Hidden;
                        ImgDPI3.Visibility = Visibility.Visible;
                        ImgDPI4.Visibility = Visibility.Hidden;
                    }
                    else if (index == 4)
                    {
                        ImgDPI1.Visibility = Visibility.Hidden;
                        ImgDPI2.Visibility = Visibility.Hidden;
                        ImgDPI3.Visibility = Visibility.Hidden;
                        ImgDPI4.Visibility = Visibility.Visible;
                    }

                }));
            });
        }
    }//public partial class Performance : UserControl
}
