/*
 * Runs a settings page for a wireless device's power options: sleep timeout, low-battery blinking
 * level, power saving and dongle pairing. Radio and check handlers turn the UI choices into codes
 * on one shared PowerSetting object, which Save sends through Protocol's SetPower and SaveProfile,
 * while showing the page reads the device's current state back into the radio buttons. While the
 * page is visible, a 2-second WinForms timer polls the device to refresh a battery icon and
 * percentage text. Pairing calls SetPower on a background thread under m_lockPower, and Save joins
 * that thread and takes the same lock, so the two writes never overlap.
 */
namespace ALROVAN
{
    using System;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using System.Threading;    
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using System.Windows.Interop;

    /// <summary>
    /// Interaction Power
    /// </summary>
    public partial class Power : UserControl
    {
        /// <summary>
        /// Worker started by RBtn_DonglePairing_Check and joined by the Save branch of
        /// Button_Click; it stays null until the first pairing attempt.
        /// </summary>
        private Thread threadDonglePair;

        /// <summary>
        /// Cached instance returned by getInstance.
        /// </summary>
        private static Power m_instance;

        public int count;
        /// <summary>
        /// Static, so every Power instance shares this one timer; _IsVisibleChanged starts and
        /// stops it.
        /// </summary>
        private static System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();
        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static Power getInstance()
        {
            if (m_instance == null)
                m_instance = new Power();

            return m_instance;
        }

        /// <summary>
        /// Latest device snapshot, overwritten by LoadPowerSettings, SaveChanged and each timer
        /// tick; the reads return early when it comes back null.
        /// </summary>
        private Power_WirelessInfo m_power_WirelessInfo = null;
        private bool m_bLoadDefault = false;

        /// <summary>
        /// Codes later sent by SetPower. Sleep_Mode is 0x00 to 0x04 for 1, 2, 3, 5 and 10 minutes,
        /// or 0xFF for never, and Blinking_Lighting is 0x00 to 0x04 for 0% to 100%.
        /// bDonglePairExcept is false for a pairing write and true for a save.
        /// </summary>
        public class PowerSetting
        {
            public int Sleep_Mode;
            public int Blinking_Lighting;
            public int Dongle_Pairing = 0;
            public int Power_Saving = 0;
            public int BLE_Mode = 0;

           public bool bDonglePairExcept = true;
        }

        private PowerSetting mPowerSetting = new PowerSetting();
        /// <summary>
        /// Serialises SetPower calls between the pairing thread and the UI-thread DEFAULT and SAVE
        /// handlers.
        /// </summary>
        private readonly Object m_lockPower = new Object();
        /// <summary>
        /// Field initialisers run before this body, so mPowerSetting already exists if checking the
        /// default radio buttons raises their Checked handlers. The timer's Interval is in
        /// milliseconds, so it ticks every 2 seconds.
        /// </summary>
        public Power()
        {
            InitializeComponent();

            LoadDefault();
            this.IsVisibleChanged += _IsVisibleChanged;

            timer1.Tick += new EventHandler(power_WirelessProc);
            timer1.Interval = 2000;
        }

        /// <summary>
        /// Showing the page enables Save, reloads values from the device, hides the Lighting page's
        /// saturation and brightness labels and starts polling. Hiding the page reverses each of
        /// these steps except the reload.
        /// </summary>
        void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                BtnSave.IsEnabled = true;
                LoadPowerSettings();

                Lighting.getInstance().LblSaturation.Visibility = Visibility.Hidden;
                Lighting.getInstance().LblBrightness.Visibility = Visibility.Hidden;

                timer1.Enabled = true;
                count = 0;
            }
            else
            {
                timer1.Enabled = false;
                count = 0;

                Lighting.getInstance().LblSaturation.Visibility = Visibility.Visible;
                Lighting.getInstance().LblBrightness.Visibility = Visibility.Visible;              
            }
        }

        /// <summary>
        /// Inverse of the Checked handlers: each device code selects its radio button, for example
        /// iSleepMode 0x03 checks the 5-minute button. A code outside the listed values leaves the
        /// previous selection in place, and a null read leaves the whole UI unchanged.
        /// </summary>
        public void LoadPowerSettings()
        {
            m_power_WirelessInfo = Protocol.getInstance().GetPower_WirelessInfo();

            if (m_power_WirelessInfo == null)
                return;

            // Sleep
            if (m_power_WirelessInfo.iSleepMode == 0x00)
                RBtn_sleep_1m.IsChecked = true;
            else if (m_power_WirelessInfo.iSleepMode == 0x01)
                RBtn_sleep_2m.IsChecked = true;
            else if (m_power_WirelessInfo.iSleepMode == 0x02)
                RBtn_sleep_3m.IsChecked = true;
            else if (m_power_WirelessInfo.iSleepMode == 0x03)
                RBtn_sleep_5m.IsChecked = true;
            else if (m_power_WirelessInfo.iSleepMode == 0x04)
                RBtn_sleep_10m.IsChecked = true;
            else if (m_power_WirelessInfo.iSleepMode == 0xFF)
                RBtn_sleep_never.IsChecked = true;

            // Blinking
            if (m_power_WirelessInfo.iLowPower == 0x00)
                RBtnBlinkingBrightness_0.IsChecked = true;
            else if (m_power_WirelessInfo.iLowPower == 0x01)
                RBtnBlinkingBrightness_25.IsChecked = true;
            else if (m_power_WirelessInfo.iLowPower == 0x02)
                RBtnBlinkingBrightness_50.IsChecked = true;
            else if (m_power_WirelessInfo.iLowPower == 0x03)
                RBtnBlinkingBrightness_75.IsChecked = true;
            else if (m_power_WirelessInfo.iLowPower == 0x04)
                RBtnBlinkingBrightness_100.IsChecked = true;
        }

        /// <summary>
        /// Defaults are 3 minutes of sleep and 25% blinking; LoadDefaultUI sets the same two
        /// buttons.
        /// </summary>
        private void LoadDefault()
        {
            // Sleep
            RBtn_sleep_3m.IsChecked = true;

            // Blinking
            RBtnBlinkingBrightness_25.IsChecked = true;            
        }

        private void LoadDefaultUI()
        {
            // Sleep
            RBtn_sleep_3m.IsChecked = true;

            // Blinking
            RBtnBlinkingBrightness_25.IsChecked = true;
        }

        /// <summary>
        /// Writes the settings, persists the profile, then reads the device again so
        /// m_power_WirelessInfo reflects what the device now holds.
        /// </summary>
        private void SaveChanged()
        {
            Protocol.getInstance().SetPower(mPowerSetting);
            Protocol.getInstance().SaveProfile();

            m_power_WirelessInfo = Protocol.getInstance().GetPower_WirelessInfo();
        }
        /// <summary>
        /// Shared by every sleep radio button. The first checked button in the chain decides the
        /// code, so choosing 10 minutes stores 0x04.
        /// </summary>
        private void RBtn_Sleep_Checked(object sender, EventArgs e)
        {
            BtnSave.IsEnabled = true;

            if (RBtn_sleep_1m.IsChecked == true)
                mPowerSetting.Sleep_Mode = 0x00;
            else if (RBtn_sleep_2m.IsChecked == true)
                mPowerSetting.Sleep_Mode = 0x01;
            else if (RBtn_sleep_3m.IsChecked == true)
                mPowerSetting.Sleep_Mode = 0x02;
            else if (RBtn_sleep_5m.IsChecked == true)
                mPowerSetting.Sleep_Mode = 0x03;
            else if (RBtn_sleep_10m.IsChecked == true)
                mPowerSetting.Sleep_Mode = 0x04;
            else if (RBtn_sleep_never.IsChecked == true)
                mPowerSetting.Sleep_Mode = 0xFF;
        }

        /// <summary>
        /// Same scheme for blinking brightness; choosing 75% stores 0x03.
        /// </summary>
        private void RBtn_Blinking_Checked(object sender, EventArgs e)
        {
            BtnSave.IsEnabled = true;

            if (RBtnBlinkingBrightness_0.IsChecked == true)
                mPowerSetting.Blinking_Lighting = 0x00;
            else if (RBtnBlinkingBrightness_25.IsChecked == true)
                mPowerSetting.Blinking_Lighting = 0x01;
            else if (RBtnBlinkingBrightness_50.IsChecked == true)
                mPowerSetting.Blinking_Lighting = 0x02;
            else if (RBtnBlinkingBrightness_75.IsChecked == true)
                mPowerSetting.Blinking_Lighting = 0x03;
            else if (RBtnBlinkingBrightness_100.IsChecked == true)
                mPowerSetting.Blinking_Lighting = 0x04;
        }

        /// <summary>
        /// Stores 1 when the checkbox is ticked and 0 otherwise; it is sent only on Save.
        /// </summary>
        private void PowerSavingMode_Checked(object sender, EventArgs e)
        {
            BtnSave.IsEnabled = true;

            if (CkEnablePowerSavingMode.IsChecked == true)
                mPowerSetting.Power_Saving = 1;
            else
                mPowerSetting.Power_Saving = 0;
        }

        /// <summary>
        /// Starts the busy animation, then blocks on the modal instructions until the user closes
        /// them, and only after that reads the checkbox. Clearing bDonglePairExcept marks the next
        /// SetPower as a pairing write.
        /// </summary>
        private void RBtn_DonglePairing_Check(object sender, EventArgs e)
        {
            Animation.getInstance().ShowAnimation("");
            mPowerSetting.bDonglePairExcept = false;

            Warning win = new Warning("Please press-and-hold left button and DPI switch for 3 seconds to pair.", MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Warning"));
            win.ShowDialog();

            if (CkDongle.IsChecked == true)
                mPowerSetting.Dongle_Pairing = 1;
            else
                mPowerSetting.Dongle_Pairing = 0;

            // A new thread is made on every click, and the field then points to the latest one.
            threadDonglePair = new Thread(Task);
            threadDonglePair.Start();
        }

        /// <summary>
        /// SetPower's return value, taken under the lock, counts as the pairing result. The
        /// checkbox belongs to the UI thread, so a failed pairing unchecks it through
        /// Dispatcher.BeginInvoke.
        /// </summary>
        void Task()
        {
            var m_bDongleIsPair = false;
            lock (m_lockPower)
            {
                m_bDongleIsPair = Protocol.getInstance().SetPower(mPowerSetting);
            }

            Animation.getInstance().HideAnimation();

            ThreadPool.QueueUserWorkItem((o) =>
            {
                Dispatcher.BeginInvoke((Action)(() => 
                {

                    if (!m_bDongleIsPair)
                        CkDongle.IsChecked = false;
                }));
            });
        }

        /// <summary>
        /// Runs on each timer tick. The remainder of iBattery modulo 5 picks a level: iBattery 7
        /// gives 7 % 5 = 2, which shows the 50% icon and the text "50%".
        /// </summary>
        private void power_WirelessProc(object sender, EventArgs e)
        {
            m_power_WirelessInfo = Protocol.getInstance().GetPower_WirelessInfo();
            BitmapImage BitmImg = null;

            if (m_power_WirelessInfo == null)
                return;

            // Battry icon
            if (DeviceInfo.getInstance().bWirelessMode == true)
            {
                if (m_power_WirelessInfo.iBattery % 5 == 0x00)
                    BitmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL PUGIO II/Resource_Pugio_II/Image/g_0.png"));
                if (m_power_WirelessInfo.iBattery % 5 == 0x01)
                    BitmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL PUGIO II/Resource_Pugio_II/Image/g_25.png"));
                if (m_power_WirelessInfo.iBattery % 5 == 0x02)
                    BitmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL PUGIO II/Resource_Pugio_II/Image/g_50.png"));
                if (m_power_WirelessInfo.iBattery % 5 == 0x03)
                    BitmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL PUGIO II/Resource_Pugio_II/Image/g_75.png"));
                if (m_power_WirelessInfo.iBattery % 5 == 0x04)
                    BitmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL PUGIO II/Resource_Pugio_II/Image/g_100.png"));

                ImgBettry.Source = BitmImg;
            }
            else
            {
                // Outside wireless mode the charging icon replaces the level icon.
                BitmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL PUGIO II/Resource_Pugio_II/Image/g_charging.png"));
                ImgBettry.Source = BitmImg;
            }

            // The percentage text comes from the same remainder whether or not the device is in
            // wireless mode.
            if (m_power_WirelessInfo.iBattery % 5 == 0x00)
                Bettry_Tile.Text = "0%";
            if (m_power_WirelessInfo.iBattery % 5 == 0x01)
                Bettry_Tile.Text = "25%";
            if (m_power_WirelessInfo.iBattery % 5 == 0x02)
                Bettry_Tile.Text = "50%";
            if (m_power_WirelessInfo.iBattery % 5 == 0x03)
                Bettry_Tile.Text = "75%";
            if (m_power_WirelessInfo.iBattery % 5 == 0x04)
                Bettry_Tile.Text = "100%";
        }

        /// <summary>
        /// One handler serves both buttons and tells them apart by sender. DEFAULT only resets the
        /// radio buttons, and nothing reaches the device until SAVE.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            if (sender == BtnDefault)
            {
                lock (m_lockPower)
                {
                    m_bLoadDefault = true;
                    LoadDefaultUI();
                    BtnSave.IsEnabled = true;
                }
            }
            else if (sender == BtnSave)
            {
                // Waits for any pairing write to finish, blocking the UI thread meanwhile, so the
                // save cannot run before the pairing result is known.
                if(threadDonglePair != null)
                    threadDonglePair.Join();

                lock (m_lockPower)
                {
                    // Marks this write as a regular save rather than pairing before SaveChanged
                    // sends it.
                    mPowerSetting.bDonglePairExcept = true;
                    SaveChanged();
                    BtnSave.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Each label and button text is looked up by its English key for the current
        /// MainPage.LANGUAGE_CODE.
        /// </summary>
        public void LoadMultiLanguages()
        {
            tbWirelessMode.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Power saving options under wireless mode");

            tbSleep.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enter Sleep mode after being idle for:");
            tbPowerBlinking.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Blinking lights, when the power reaches:");

            // Sleep
            RBtn_sleep_1m.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "1min");
            RBtn_sleep_2m.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "2mins");
            RBtn_sleep_3m.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "3mins");
            RBtn_sleep_5m.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "5mins");
            RBtn_sleep_10m.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "10mins");
            RBtn_sleep_never.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "never");
            
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE"); 
        }
    }
}
