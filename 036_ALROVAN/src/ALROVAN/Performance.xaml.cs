/*
 * Shows and edits the performance settings held by the Protocol singleton (four DPI levels,
 * polling rate, button response, angle snapping, acceleration and deceleration), exchanging them
 * through numbered slots. Each time the control becomes visible, it pulls the values from
 * Protocol.GetPerformanceInfo into sliders and radio buttons, disables Save and lights the
 * indicator for the active DPI index. User edits fire handlers that re-enable Save and redraw the
 * bar fills and preview images. Save writes every control back through SetPerformance slots 0 to
 * 8, rereads the info and calls SaveProfile. Default only resets the controls, so its values reach
 * Protocol when Save is clicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Runtime.InteropServices;
using System.Threading;
namespace ALROVAN
{
    /// <summary>
    /// Performance.xaml 的互動邏輯
    /// </summary>
    public partial class Performance : UserControl
    {
        /// <summary>
        /// Shared instance returned by getInstance; the constructor overwrites it, so it refers to
        /// the most recently created Performance.
        /// </summary>
        private static Performance m_instance;

        /// <summary>
        /// Creates a control only when none has been constructed yet; otherwise returns the
        /// existing one.
        /// </summary>
        public static Performance getInstance()
        {
            if (m_instance == null)
                 m_instance = new Performance();
            return m_instance;
        }

        /// <summary>
        /// Win32 call that sends a text line to an attached debugger; GradientSlider uses it to
        /// report errors without showing a dialog.
        /// </summary>
        [DllImport("kernel32.dll")]
        static public extern void OutputDebugString(string message);

        Rectangle rect = new Rectangle();
        /// <summary>
        /// Last snapshot read from Protocol, refreshed on each load and after each save.
        /// </summary>
        PerformanceInfo m_performanceInfo = null;
        /// <summary>
        /// Set when Default has staged values in the controls, and cleared on Save or when the
        /// control is shown again.
        /// </summary>
        bool m_bLoadDefault = false;

        /// <summary>
        /// Registers the visibility handler and starts with Save disabled, since nothing has been
        /// edited yet.
        /// </summary>
        public Performance()
        {
            InitializeComponent();
            m_instance = this;

            this.IsVisibleChanged += _IsVisibleChanged;

            BtnSave.IsEnabled = false;
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only the change to visible reloads; hiding does nothing, so unsaved edits are
                // not written anywhere and are replaced on the next show.
                if ((bool)e.NewValue == true)
                {
                    LoadPerformanceSettings();

                    // Cleared again here together with the staged-Default flag, so a page that has
                    // just been shown never offers Save.
                    BtnSave.IsEnabled = false;
                    m_bLoadDefault = false;

                    //Light the DPI Dot
                    getInstance().ChangeDPILed(Protocol.getInstance().GetDPIIndex());
                }
                else
                {

                } 
            }
            catch (Exception e1)
            {
                // Any failure during the load or the indicator update is shown in a message box
                // rather than passed on to WPF.
                MessageBox.Show("[ELVAVEL PUGIO II][Performance_VisibleChanged] Exception: " + e1.Message.ToString());
            }
        }

        public void LoadPerformanceSettings()
        {
            m_performanceInfo = Protocol.getInstance().GetPerformanceInfo();

            // Sliders hold raw level codes, not DPI; DPI_ValueChanged turns, for example, code 7
            // into 7*100+100 = 800 for the label.
            this.SdDPI1.Value = Convert.ToDouble(m_performanceInfo.iDPI1);
            this.SdDPI2.Value = Convert.ToDouble(m_performanceInfo.iDPI2);
            this.SdDPI3.Value = Convert.ToDouble(m_performanceInfo.iDPI3);
            this.SdDPI4.Value = Convert.ToDouble(m_performanceInfo.iDPI4);

            // Polling codes 3, 2, 1 and 0 select the 1000, 500, 250 and 125 radio buttons; any
            // other code leaves the previous selection in place.
            if (m_performanceInfo.iPollingRate == 3) RBtnPollingRate_1000.IsChecked = true;
            else if (m_performanceInfo.iPollingRate == 2) RBtnPollingRate_500.IsChecked = true;
            else if (m_performanceInfo.iPollingRate == 1) RBtnPollingRate_250.IsChecked = true;
            else if (m_performanceInfo.iPollingRate == 0) RBtnPollingRate_125.IsChecked = true;

            // Button-response codes 7 down to 0 each select one of eight radio buttons; an
            // unmatched code leaves the old selection.
            if (m_performanceInfo.iButtonResponse == 7) RBtnBtnResponce_32.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 6) RBtnBtnResponce_28.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 5) RBtnBtnResponce_24.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 4) RBtnBtnResponce_20.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 3) RBtnBtnResponce_16.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 2) RBtnBtnResponce_12.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 1) RBtnBtnResponce_8.IsChecked = true;
            else if (m_performanceInfo.iButtonResponse == 0) RBtnBtnResponce_4.IsChecked = true;

            // Snap code 0 selects curve; every other value selects straight.
            if (m_performanceInfo.iSnap == 0) RBtnAngleSnapping_Curve.IsChecked = true;
            else RBtnAngleSnapping_Straight.IsChecked = true;

            this.SdAcceleration.Value = Convert.ToDouble(m_performanceInfo.iAcceleration);
            this.SdDeceleration.Value = Convert.ToDouble(m_performanceInfo.iDeceleration);

            // Runs last because the assignments above can raise change handlers that enable Save.
            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// Pushes the controls back to Protocol by slot: 0–3 the DPI sliders, 4 polling rate, 5
        /// button response, 6 angle snapping, 7 acceleration, 8 deceleration. Radio choices use the
        /// same codes that LoadPerformanceSettings decodes, so a save followed by a load gives back
        /// the same selection.
        /// </summary>
        private void SaveChanged()
        {
            // Convert.ToInt32 rounds the double slider value to the nearest whole code before it
            // is sent.
            Protocol.getInstance().SetPerformance(0, Convert.ToInt32(SdDPI1.Value));
            Protocol.getInstance().SetPerformance(1, Convert.ToInt32(SdDPI2.Value));
            Protocol.getInstance().SetPerformance(2, Convert.ToInt32(SdDPI3.Value));
            Protocol.getInstance().SetPerformance(3, Convert.ToInt32(SdDPI4.Value));

            // If no polling radio is checked, slot 4 is not written and keeps its previous value;
            // the same holds for slot 5 below.
            if (RBtnPollingRate_1000.IsChecked == true) Protocol.getInstance().SetPerformance(4, 3);
            else if (RBtnPollingRate_500.IsChecked == true) Protocol.getInstance().SetPerformance(4, 2);
            else if (RBtnPollingRate_250.IsChecked == true) Protocol.getInstance().SetPerformance(4, 1);
            else if (RBtnPollingRate_125.IsChecked == true) Protocol.getInstance().SetPerformance(4, 0);

            if (RBtnBtnResponce_32.IsChecked == true) Protocol.getInstance().SetPerformance(5, 7);
            else if (RBtnBtnResponce_28.IsChecked == true) Protocol.getInstance().SetPerformance(5, 6);
            else if (RBtnBtnResponce_24.IsChecked == true) Protocol.getInstance().SetPerformance(5, 5);
            else if (RBtnBtnResponce_20.IsChecked == true) Protocol.getInstance().SetPerformance(5, 4);
            else if (RBtnBtnResponce_16.IsChecked == true) Protocol.getInstance().SetPerformance(5, 3);
            else if (RBtnBtnResponce_12.IsChecked == true) Protocol.getInstance().SetPerformance(5, 2);
            else if (RBtnBtnResponce_8.IsChecked == true) Protocol.getInstance().SetPerformance(5, 1);
            else if (RBtnBtnResponce_4.IsChecked == true) Protocol.getInstance().SetPerformance(5, 0);

            if (RBtnAngleSnapping_Curve.IsChecked == true) Protocol.getInstance().SetPerformance(6, 0);
            else Protocol.getInstance().SetPerformance(6, 1);

            Protocol.getInstance().SetPerformance(7, Convert.ToInt32(SdAcceleration.Value));
            Protocol.getInstance().SetPerformance(8, Convert.ToInt32(SdDeceleration.Value));

            // Rereads after all slots are set, so the cached snapshot matches what Protocol now
            // holds.
            m_performanceInfo = Protocol.getInstance().GetPerformanceInfo();

            // Saving comes last so the profile includes every slot written above.
            Protocol.getInstance().SaveProfile();
        }

        /// <summary>
        /// Writes default codes straight into Protocol, refreshes the controls and saves. DPI codes
        /// 3, 7, 15 and 31 show as 400, 800, 1600 and 3200; polling code 2 selects
        /// RBtnPollingRate_500 and response code 2 selects RBtnBtnResponce_12.
        /// </summary>
        private void LoadDefault()
        {
            Protocol.getInstance().SetPerformance(0, 3);
            Protocol.getInstance().SetPerformance(1, 7);
            Protocol.getInstance().SetPerformance(2, 15);
            Protocol.getInstance().SetPerformance(3, 31);

            Protocol.getInstance().SetPerformance(4, 2);
            Protocol.getInstance().SetPerformance(5, 2);
            Protocol.getInstance().SetPerformance(6, 0);
            Protocol.getInstance().SetPerformance(7, 0);
            Protocol.getInstance().SetPerformance(8, 0);

            LoadPerformanceSettings();

            Protocol.getInstance().SaveProfile();
        }

        /// <summary>
        /// Sets the controls to the same defaults as LoadDefault without touching Protocol. The
        /// resulting change handlers update the labels, bars and images, and the values are written
        /// only when Save runs SaveChanged.
        /// </summary>
        private void LoadDefaultUI()
        {
            SdDPI1.Value = 3;
            SdDPI2.Value = 7;
            SdDPI3.Value = 15;
            SdDPI4.Value = 31;

            RBtnPollingRate_500.IsChecked = true;
            RBtnBtnResponce_12.IsChecked = true;
            RBtnAngleSnapping_Curve.IsChecked = true;
            SdAcceleration.Value = 0;
            SdDeceleration.Value = 0;
        }

        /// <summary>
        /// Replaces each title and button caption with the string for MainPage.LANGUAGE_CODE,
        /// looked up by its English key.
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
        /// Shared click handler for Default and Save, which are told apart by comparing the sender
        /// reference.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            if (sender == BtnDefault)
            {
                lock (new object())
                {
                    // Default only stages values in the UI and enables Save; nothing reaches
                    // Protocol until Save is clicked.
                    m_bLoadDefault = true;
                    LoadDefaultUI();
                    BtnSave.IsEnabled = true;
                }
            }
            else if (sender == BtnSave)
            {
                // Both paths save and then disable Save; this one clears the staged-Default flag
                // first.
                if (m_bLoadDefault == true)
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
        /// Any polling radio change marks the page as edited.
        /// </summary>
        private void RBtnPollingRate_Checked(object sender, RoutedEventArgs e)
        {
            this.BtnSave.IsEnabled = true;
            
        }

        private void RBtnButtonResponse_Checked(object sender, RoutedEventArgs e)
        {
            this.BtnSave.IsEnabled = true;
        }

        public void Acceleration_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Slider events can fire while InitializeComponent is still applying XAML values and
            // BtnSave may not be assigned yet; the null check avoids a NullReferenceException
            // then.
            if (this.BtnSave != null) this.BtnSave.IsEnabled = true;

            // Truncates the slider value; 3 loads acc_3.png and fills the bar to 3/9.
            int i = (int)SdAcceleration.Value;

            // The image comes from a folder next to the application (siteoforigin), so a file for
            // each whole step is expected there.
            BitmapImage Img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL PUGIO II/Resource_Pugio_II/Image/acc_" + i.ToString() + ".png"));
            ImgAcceleration.Source = Img;

            GradientSlider("SdAcceleration", i);

        }

        public void Deceleration_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (this.BtnSave != null) this.BtnSave.IsEnabled = true;

            // Same scheme as acceleration with dec_ images: value 9 loads dec_9.png and fills the
            // whole bar.
            int i = (int)SdDeceleration.Value;
            BitmapImage Img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL PUGIO II/Resource_Pugio_II/Image/dec_" + i.ToString() + ".png"));
            ImgDeceleration.Source = Img;

            GradientSlider("SdDeceleration", i);            
        }

        public void ButtonResponse_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (this.BtnSave != null) this.BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Shared by the four DPI sliders; the sender decides which label and bar are updated.
        /// </summary>
        public void DPI_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (this.BtnSave != null) this.BtnSave.IsEnabled = true;

            if (sender == SdDPI1)
            {
                
                // Code to DPI: code 0 gives 100, code 15 gives 15*100+100 = 1600. The cast binds
                // before the multiplication, so a fractional slider value is truncated first.
                int DPI = (int)SdDPI1.Value * 100 + 100;
                
                TbDPI1.Text = DPI.ToString();
                // The key must match one of the strings GradientSlider tests for; the fill is
                // computed from the slider itself, not from the DPI passed here.
                GradientSlider("SdPI1", DPI);

            }
            else if (sender == SdDPI2)
            {
                int DPI = (int)SdDPI2.Value * 100 + 100;
                TbDPI2.Text = DPI.ToString();
                GradientSlider("SdPI2", DPI);
            }
            else if (sender == SdDPI3)
            {
                int DPI = (int)SdDPI3.Value * 100 + 100;
                TbDPI3.Text = DPI.ToString();
                GradientSlider("SdPI3", DPI);            
            }
            else if (sender == SdDPI4)
            {
                int DPI = (int)SdDPI4.Value * 100 + 100;
                TbDPI4.Text = DPI.ToString();
                GradientSlider("SdPI4", DPI);     
            }
        }

        /// <summary>
        /// Shared by both snapping radios; shows the image for whichever one is now checked, and
        /// leaves the image unchanged if neither is.
        /// </summary>
        private void AngleSnapping_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;

            BitmapImage Img = null;

            if (RBtnAngleSnapping_Curve.IsChecked == true)
            {
                Img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL PUGIO II/Resource_Pugio_II/Image/angle_curve.png"));
                ImgAngleSnapping.Source = Img;
            }
            else if (RBtnAngleSnapping_Straight.IsChecked == true)
            {
                Img = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL PUGIO II/Resource_Pugio_II/Image/angle_snapping_straight.png"));
                ImgAngleSnapping.Source = Img;
            }
        }

        /// <summary>
        /// Paints a two-tone fill on the rectangle paired with the named slider. Dark red at 0
        /// rises to brighter red at the fraction, then grey runs from that same fraction to 1, so
        /// the colour switches sharply at the slider position. An unrecognised key leaves every
        /// rectangle unchanged.
        /// </summary>
        public void GradientSlider(string strDPI, int DPI)
        {
            try
            {
                LinearGradientBrush background_LinearGradientBrush = new LinearGradientBrush();

                if (strDPI == "SdPI1")
                {
                    // The DPI fill fraction is the slider value over 159; code 31 gives 31/159 ≈
                    // 0.195, and 159 fills the bar.
                    double actualvalue = SdDPI1.Value / 159;
                
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(128, 17, 22), 0));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(207, 10, 44), actualvalue));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), actualvalue));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                    RectDPI1.Fill = background_LinearGradientBrush;
                }
                else if (strDPI == "SdPI2")
                {
                    double actualvalue = SdDPI2.Value / 159;

                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(128, 17, 22), 0));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(207, 10, 44), actualvalue));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), actualvalue));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                    RectDPI2.Fill = background_LinearGradientBrush;
                }
                else if (strDPI == "SdPI3")
                {
                    double actualvalue = SdDPI3.Value / 159;

                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(128, 17, 22), 0));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(207, 10, 44), actualvalue));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), actualvalue));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                    RectDPI3.Fill = background_LinearGradientBrush;
                }
                else if (strDPI == "SdPI4")
                {
                    double actualvalue = SdDPI4.Value / 159;

                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(128, 17, 22), 0));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(207, 10, 44), actualvalue));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), actualvalue));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                    RectDPI4.Fill = background_LinearGradientBrush;
                }
                else if (strDPI == "SdAcceleration")
                {
                    // Acceleration and deceleration use 9 as full scale; a value of 4 gives about
                    // 0.444.
                    double actualvalue = SdAcceleration.Value / 9;

                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(128, 17, 22), 0));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(207, 10, 44), actualvalue));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), actualvalue));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                    RectAcceleration.Fill = background_LinearGradientBrush;
                }
                else if (strDPI == "SdDeceleration")
                {
                    double actualvalue = SdDeceleration.Value / 9;

                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(128, 17, 22), 0));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(207, 10, 44), actualvalue));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), actualvalue));
                    background_LinearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(61, 61, 61), 1));
                    RectDeceleration.Fill = background_LinearGradientBrush;
                }   
            }
            catch (Exception e1)
            {
                // Errors go only to debugger output, so a failed fill is invisible to the user.
                OutputDebugString("[ELVAVEL PUGIO II][Performance][GradientSlider] Exception: " + e1.Message.ToString());
            }

        }

        /// <summary>
        /// Shows the indicator image for DPI index 1–4 and hides the other three; any other index
        /// leaves all four unchanged.
        /// </summary>
        public  void ChangeDPILed(int index)
        {
            // The work item only posts back to the control's Dispatcher. The change therefore
            // happens later on the UI thread, and this method returns before any visibility
            // changes, so callers on other threads can use it.
            ThreadPool.QueueUserWorkItem(new WaitCallback(o =>
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (index == 1)
                    {
                        ImgDPI1.Visibility = System.Windows.Visibility.Visible;
                        ImgDPI2.Visibility = System.Windows.Visibility.Hidden;
                        ImgDPI3.Visibility = System.Windows.Visibility.Hidden;
                        ImgDPI4.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if (index == 2)
                    {
                        ImgDPI1.Visibility = System.Windows.Visibility.Hidden;
                        ImgDPI2.Visibility = System.Windows.Visibility.Visible;
                        ImgDPI3.Visibility = System.Windows.Visibility.Hidden;
                        ImgDPI4.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if (index == 3)
                    {
                        ImgDPI1.Visibility = System.Windows.Visibility.Hidden;
                        ImgDPI2.Visibility = System.Windows.Visibility.Hidden;
                        ImgDPI3.Visibility = System.Windows.Visibility.Visible;
                        ImgDPI4.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if (index == 4)
                    {
                        ImgDPI1.Visibility = System.Windows.Visibility.Hidden;
                        ImgDPI2.Visibility = System.Windows.Visibility.Hidden;
                        ImgDPI3.Visibility = System.Windows.Visibility.Hidden;
                        ImgDPI4.Visibility = System.Windows.Visibility.Visible;
                    }
                }));
            }));

            
        }

        
    }
}
