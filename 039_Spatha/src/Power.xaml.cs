/*
 * Drives the mouse power page: a single shared control that shows the battery level and edits the
 * idle-sleep and light-blink settings. While the page is visible, a shared WinForms timer fires
 * every 55 seconds, sends a 0x6F query to the device and redraws the battery icon, cycling through
 * four frames while ReadData reports charging. Radio-button changes update SleepSelect and
 * ShineSelect through RTN_Checked, and LoadSettings pushes those codes back onto the buttons.
 * Saving writes the codes to the device in a 0x30 report followed by a 0x72 report, then copies
 * them into the current profile's power bytes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using SPATHALib;
using System.Collections;


namespace Spatha
{
    /// <summary>
    /// Power.xaml 的互動邏輯
    /// </summary>
    public partial class Power : UserControl
    {
        /// <summary>
        /// Refreshed from DeviceInfo before every write; null means no device, in which case the
        /// timer sends no query.
        /// </summary>
        private string strDevicePath;
        /// <summary>
        /// Static, so one timer serves every Power instance; it is enabled only while the page is
        /// visible.
        /// </summary>
        private static System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();
        /// <summary>
        /// Set by the constructor, so getInstance returns the most recently constructed page.
        /// </summary>
        private static Power m_instance = null;

        ArrayList[] DeviceTemp = SPATHALib.HIDFunction.ListForHidDevice();
        /// <summary>
        /// Device codes: 0-4 for 1, 2, 3, 5 or 10 minutes idle, 255 for never.
        /// </summary>
        private byte SleepSelect = 0;
        /// <summary>
        /// Device codes 0-4 for blinking at 10, 15, 20, 25 or 30 percent.
        /// </summary>
        private byte ShineSelect = 0;
        private bool timer = false;
        /// <summary>
        /// Battery percentage from byte 6 of the last accepted 0x6F reply; it stays at 100 until a
        /// reply arrives.
        /// </summary>
        int iPower = 100;
        /// <summary>
        /// True while ReadData reports charging; it switches the icon from level display to the
        /// animation.
        /// </summary>
        bool engery = false;
        /// <summary>
        /// Animation frame counter: it advances only when a device is present and wraps from 20 to
        /// 0, so count % 4 still steps through the four frames in order, because 20 is a multiple
        /// of 4.
        /// </summary>
        int count = 0;

        public Power()
        {
            try{
                this.InitializeComponent();
                m_instance = this;
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                InitializeTimer();
                // Save starts disabled; it is enabled when the page is shown, when a radio changes
                // or when Default is pressed.
                BtnSave.IsEnabled = false;
            }catch(Exception){

            }
        }

        public static Power getInstance()
        {
            if (m_instance == null)
                m_instance = new Power();

            return m_instance;
        }

        private void InitializeTimer()
        {
            count = 0;
            // 55000 ms, so the battery is polled a little under once a minute.
            timer1.Interval = 55000;
            timer1.Enabled = false;
            timer1.Tick += new EventHandler(timer1_Tick);
        }

        /// <summary>
        /// The icon is chosen before the new query is sent, so it reflects state left by an earlier
        /// ReadData reply.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if(DeviceInfo.getInstance().strDevicePath != null)
                strDevicePath = DeviceInfo.getInstance().strDevicePath;
            else
                strDevicePath = null;
            
            BitmapImage pic = null;

            if (engery)
            {
                // Charging: the frame is count % 4; for example, count 6 gives 2 and shows
                // 79_4.png, the third frame.
                if (count % 4 == 0)
                    pic = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/19_2.png"));
                if (count % 4 == 1)
                    pic = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/39_3.png"));
                if (count % 4 == 2)
                    pic = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/79_4.png"));
                if (count % 4 == 3)
                    pic = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/99_5.png"));
            }
            else
            {
                // Not charging: pick by level; for example, iPower 50 fails < 19 and < 39 but
                // passes < 79, giving 79_4.png.
                if (iPower < 19)
                    pic = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/19_2.png"));
                else if (iPower < 39)
                    pic = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/39_3.png"));
                else if (iPower < 79)
                    pic = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/79_4.png"));
                else
                    pic = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/99_5.png"));
            }
            ImgBettry.Source = pic;

            if (strDevicePath!= null)
            {
                byte[] bf = new byte[64];

                count++;
                // 0x6F in byte 0 is the battery query; the other 63 bytes stay zero.
                bf[0] = 0x6F;

                if (count == 20)
                {
                    count = 0;
                }

                // ReadData is passed as the handler for the device's reply to this write.
                SPATHALib.Lib.WriteData(strDevicePath, bf, ReadData);
                Bettry_Tile.Text = iPower.ToString() + "%";
            }
        }


        /// <summary>
        /// Lets another page push stored codes; LoadSettings then checks the matching radios and
        /// queries the battery.
        /// </summary>
        public void LoadPowerSetting(byte sleep, byte shine)
        {
            SleepSelect = sleep;
            ShineSelect = shine;

            LoadSettings();
        }

        /// <summary>
        /// Defaults are 10-minute sleep and blinking at 20 percent; the codes are also assigned
        /// directly alongside the radio changes.
        /// </summary>
        private void LoadDefaultUI()
        {
            sleep_10m.IsChecked = true;
            SleepSelect = 4;

            shine_20.IsChecked = true;
            ShineSelect = 2;

        }

        private void Button_Click(object sender, EventArgs e)
        {
            if (sender == BtnDefault)
            {
                lock (new object())
                {
                    LoadDefaultUI();
                    // Default also resets the current profile's displayed name to "Profile N",
                    // where N is the zero-based profile index plus one.
                    MainPage.getInstance().m_tbProfileName[MainPage.getInstance().profile].Text = "Profile " + (MainPage.getInstance().profile + 1).ToString();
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

        /// <summary>
        /// Bound to both Checked and Unchecked of every radio. Each call recomputes both codes from
        /// whichever buttons are checked, so the result does not depend on which button raised the
        /// event. If no button in a group is checked, that code keeps its previous value.
        /// </summary>
        private void RTN_Checked(object sender, EventArgs e)
        {
            if (sleep_1m.IsChecked == true)
                SleepSelect = 0;
            if (sleep_2m.IsChecked == true)
                SleepSelect = 1;
            if (sleep_3m.IsChecked == true)
                SleepSelect = 2;
            if (sleep_5m.IsChecked == true)
                SleepSelect = 3;
            if (sleep_10m.IsChecked == true)
                SleepSelect = 4;
            if (sleep_never.IsChecked == true)
                SleepSelect = 255;

            if (shine_10.IsChecked == true)
                ShineSelect = 0;
            if (shine_15.IsChecked == true)
                ShineSelect = 1;
            if (shine_20.IsChecked == true)
                ShineSelect = 2;
            if (shine_25.IsChecked == true)
                ShineSelect = 3;
            if (shine_30.IsChecked == true)
                ShineSelect = 4;

            // Any change, including checks made by LoadSettings or LoadDefaultUI, enables Save.
            BtnSave.IsEnabled = true;
        }

        public void LoadMultiLanguages()
        {
            WirelessMode.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Power saving options under wireless mode");
            Sleep.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Sleep mode after being idle for:");
            Sleep_point_never.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "never(minute)");
            Shine.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Blinking lights when power is at:");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
        }


        /// <summary>
        /// Accepts only replies echoing 0x6F with byte 4 equal to 1; others leave iPower and engery
        /// unchanged. Charging is reported only when DeviceInfo's wire mode is 1 and byte 5 is 1.
        /// </summary>
        public void ReadData(string strDevicePath, byte[] byteIn)
        {
            if ((byteIn[0] == 0x6F) && (byteIn[4] == 0x01))
            {
                iPower = Convert.ToInt32(byteIn[6]);
                if (DeviceInfo.getInstance().iWireMode == 1 && byteIn[5] == 0x01)
                    engery = true;
                else
                    engery = false;
            }
        }

        private void SaveChanged()
        {
            if (DeviceInfo.getInstance().strDevicePath != null)
                strDevicePath = DeviceInfo.getInstance().strDevicePath;
            else
                strDevicePath = null;
            
            byte[] byteIn = new byte[64];

            // Report 0x30 carries the sleep code in byte 4 and the blink code in byte 5.
            byteIn[0] = 0x30;
            byteIn[4] = SleepSelect;
            byteIn[5] = ShineSelect;

            SPATHALib.Lib.WriteData(strDevicePath, byteIn, ReadData);

            // The same buffer is reused for a 0x72 report, so bytes 4 and 5 must be cleared; bytes
            // 9-63 were never written and are already zero.
            byteIn[0] = 0x72;
            byteIn[1] = 0x00;
            byteIn[2] = 0x00;
            byteIn[3] = 0x00;
            byteIn[4] = 0x00;
            byteIn[5] = 0x00;
            byteIn[6] = 0x00;
            byteIn[7] = 0x00;
            byteIn[8] = 0x00;
            SPATHALib.Lib.WriteData(strDevicePath, byteIn, ReadData);

            // The profile copy is updated after both writes, at the same offsets 4 and 5 used in
            // the device report.
            save_profile();
        }

        private void save_profile()
        {
            MainPage.getInstance().profile_info[MainPage.getInstance().profile].bytePowerInfo[4] = SleepSelect;
            MainPage.getInstance().profile_info[MainPage.getInstance().profile].bytePowerInfo[5] = ShineSelect;
        }

        /// <summary>
        /// A code outside the listed values leaves that group's radios as they were.
        /// </summary>
        private void LoadSettings()
        {
            if (SleepSelect == 0)
                sleep_1m.IsChecked = true;
            if (SleepSelect == 1)
                sleep_2m.IsChecked = true;
            if (SleepSelect == 2)
                sleep_3m.IsChecked = true;
            if (SleepSelect == 3)
                sleep_5m.IsChecked = true;
            if (SleepSelect == 4)
                sleep_10m.IsChecked = true;
            if (SleepSelect == 0xFF)
                sleep_never.IsChecked = true;

            if (ShineSelect == 0)
                shine_10.IsChecked = true;
            if (ShineSelect == 1)
                shine_15.IsChecked = true;
            if (ShineSelect == 2)
                shine_20.IsChecked = true;
            if (ShineSelect == 3)
                shine_25.IsChecked = true;
            if (ShineSelect == 4)
                shine_30.IsChecked = true;

            byte[] byteIn = new byte[64];
            
            if (DeviceInfo.getInstance().strDevicePath != null)
                strDevicePath = DeviceInfo.getInstance().strDevicePath;
            else
                strDevicePath = null;

            // Same battery query the timer sends, so the percentage text is refreshed whenever
            // settings are loaded.
            byteIn[0] = 0x6F;
            SPATHALib.Lib.WriteData(strDevicePath, byteIn, ReadData);

            Bettry_Tile.Text = iPower.ToString() + "%";
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // On show, reload the radios and query the device, restart the animation at frame
                // 0 and start polling. On hide, the timer stops, so no queries are sent while the
                // page is hidden.
                if ((bool)e.NewValue)
                {
                    LoadSettings();
                    timer1.Enabled = true;
                    count = 0;
                    BtnSave.IsEnabled = true;
                }
                else
                {
                    timer1.Enabled = false;
                }
            }
            catch (Exception)
            {

            }
        }

    }
}
