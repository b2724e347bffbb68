/*
 * Code-behind for a settings page that shows a device's DPI, polling rate, button response,
 * acceleration and deceleration on sliders and writes them back. When the page becomes visible it
 * asks Protocol to load settings and copies bytes of Protocol's performanceinfo array onto the
 * sliders. SaveChanged later turns the sliders back into a series of 64-byte reports sent through
 * Protocol.WriteData. Slider handlers enable Save and refresh labels and preview images, the
 * Default button fills fixed values without sending anything, and LoadMultiLanguages sets label
 * text through MultiLang.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace SICA
{
    public partial class Performance : UserControl
    {
	    public static Performance getInstance() 
	    { 
		    if( m_instance == null) 
				m_instance = new Performance(); 
			
			return m_instance; 
	    } 
		
        /// <summary>
        /// Stores itself as the shared instance, so a page created from XAML is the one getInstance
        /// returns.
        /// </summary>
        public Performance()
        {
            InitializeComponent();

			m_instance = this;

			IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
			
            BtnSave.IsEnabled = false;
        }

        private static Performance m_instance;

        private bool m_bLoadDefault = false;

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue == true)
                {
                    Protocol.getInstance().LoadSettings();
					LoadPerformanceSettings(Protocol.getInstance().performanceinfo);

                    // Save is disabled after the sliders are filled, so freshly loaded values
                    // count as unchanged even if filling them raised the ValueChanged handlers.
                    BtnSave.IsEnabled = false;

                    m_bLoadDefault = false;
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("[SICA][Performance_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }
		/// <summary>
		/// Reads fixed offsets: byte 4 DPI, 6 polling rate, 7 acceleration, 8 deceleration and 9
		/// button response, so the array needs at least 10 bytes.
		/// </summary>
		public void LoadPerformanceSettings(byte[] bPerformanceInfo)
		{			
            SdDPI1.Value = Convert.ToDouble(bPerformanceInfo[4]);
            SdPollingRate.Value = Convert.ToDouble(bPerformanceInfo[6]);
			// Stored one higher than the slider shows; a stored 3 puts the slider at 2, and
			// SaveChanged adds the 1 back.
			SdButtonResponse.Value = Convert.ToDouble(bPerformanceInfo[9]) - 1;
            SdAcceleration.Value = Convert.ToDouble(bPerformanceInfo[7]);
            SdDeceleration.Value = Convert.ToDouble(bPerformanceInfo[8]);
			
		}

        private void SaveChanged()
        {
            // One buffer is reused for every report: byte 0 carries the command and bytes 4 and 5
            // the values, and bytes not reset keep earlier values, so byte 5 still holds the DPI
            // when commands 18 and 20 are sent.
            byte[] OutputReportBuffer = new byte[64];

            OutputReportBuffer[0] = 16;

            // Convert.ToByte rounds the slider value to the nearest integer and throws
            // OverflowException outside 0 to 255.
            OutputReportBuffer[4] = Convert.ToByte(SdDPI1.Value);
            OutputReportBuffer[5] = Convert.ToByte(SdDPI1.Value); 
            Protocol.getInstance().WriteData(OutputReportBuffer);


			OutputReportBuffer[0] = 18;
            OutputReportBuffer[4] = Convert.ToByte(SdPollingRate.Value); 
            Protocol.getInstance().WriteData(OutputReportBuffer);


            OutputReportBuffer[0] = 20;
			OutputReportBuffer[4] = Convert.ToByte(SdButtonResponse.Value + 1); 
            Protocol.getInstance().WriteData(OutputReportBuffer);



            OutputReportBuffer[0] = 19;
            OutputReportBuffer[4] = Convert.ToByte(SdAcceleration.Value); 
            OutputReportBuffer[5] = Convert.ToByte(SdDeceleration.Value);
            Protocol.getInstance().WriteData(OutputReportBuffer);


            // Sent last, after the four value reports, with bytes 4 and 5 still holding the
            // acceleration and deceleration.
            OutputReportBuffer[0] = 114;
            Protocol.getInstance().WriteData(OutputReportBuffer);

			
        }
		private void LoadDefault()
		{	
		}
        private void LoadDefaultUI()
        {
            // A DPI slider value of 24 shows as 1200 through DPI_ValueChanged.
            SdDPI1.Value = 24;
            SdPollingRate.Value = 2;
            SdButtonResponse.Value = 0;
            SdAcceleration.Value = 0;
            SdDeceleration.Value = 0;
        }

        public void LoadMultiLanguages()
        {
            // Each key is the English text, which MultiLang returns unchanged when no translation
            // exists.
            TbDPI1_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 1");
            TbSpeedDescription.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Speed of hand movement");

            TbPollingRate.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "POLLING RATE");

            TbSpeed.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ACCELERATION / DECELERATION");

            TbAcceleration.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Acceleration");
            TbDeceleration.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Deceleration");

            TbButtonResponse.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "BUTTON RESPONSE");

            BtnDefault.Content = (object)MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = (object)MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
        }

        void Button_Click(object sender, EventArgs e)
        {
            // Default only fills the sliders and enables Save; nothing reaches the device until
            // Save is pressed.
            if (sender == BtnDefault)
            {
                lock (new object())
                {
                    m_bLoadDefault = true;

                    LoadDefaultUI();
                    
                    BtnSave.IsEnabled = true;
                }
            }
            else if (sender == BtnSave)
            {
                lock (new object())
                {
                    SaveChanged();
                    BtnSave.IsEnabled = false;
                }
            }
        }
        public void Acceleration_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // BtnSave can still be null if this runs while the XAML is loading.
            if (BtnSave != null)
                BtnSave.IsEnabled = true;

            int Value = (int)SdAcceleration.Value;
            // The integer slider value picks the preview image; for example 3 loads
            // acceleration_3.png from the site-of-origin folder.
            var uriSource = new Uri(@"pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/Image/acceleration_" + Value.ToString() + ".png");
            ImgAcceleration.Source = new BitmapImage(uriSource);
        }
        public void Deceleration_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
                BtnSave.IsEnabled = true;

            int Value = (int)SdDeceleration.Value;
            var uriSource = new Uri(@"pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/Image/deceleration_" + Value.ToString() + ".png");
            ImgDeceleration.Source = new BitmapImage(uriSource);
        }
        public void PollingRate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
                BtnSave.IsEnabled = true;

            int Value = (int)SdPollingRate.Value;
            var uriSource = new Uri(@"pack://siteoforigin:,,,/Mouse/ELVAVEL Sica/Resource_SICA/Image/polling_rate_" + Value.ToString() + ".png");
            ImgPollingRate.Source = new BitmapImage(uriSource);
        }
        public void ButtonResponse_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
                BtnSave.IsEnabled = true;
        }

        public void DPI_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
			if (BtnSave != null)
	            BtnSave.IsEnabled = true;

            if (sender == SdDPI1)
            {
                // The cast applies before the multiply, so a value of 24.6 becomes 24 and shows as
                // 1200.
                int Value = (int)SdDPI1.Value * 50;
                TbDPI1.Text = Value.ToString();
            }
        }
    }
}
