/*
 * Provides the wireless power page: the user picks an idle sleep timeout and sees the battery
 * level. Each time the control becomes visible, it reads the current sleep mode through Protocol
 * and checks the matching radio button. Checking a button stores a code (0–4 or 255) in
 * mPowerSetting and enables Save. Save sends that code, saves the profile and reads the info back,
 * while Default only reselects the 3-minute button. UpdatePowerLevelUI can be called from any
 * thread, because it hands the image and text change to the dispatcher.
 */
using System;
using System.Threading;

using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;

namespace P508
{
    /// <summary>
    /// Power.xaml 的互動邏輯
    /// </summary>
    public partial class Power : UserControl
    {

        #region static variable defined
        /// <summary>
        /// Shared instance. getInstance sets it, and so does every constructor call, so the most
        /// recently built control is the one returned.
        /// </summary>
        private static Power m_instance;

        /// <summary>
        /// Creates the control lazily on first use without any locking, so it should be called on
        /// the UI thread, since WPF controls need an STA thread.
        /// </summary>
        public static Power getInstance()
        {
            if (m_instance == null)
                m_instance = new Power();

            return m_instance;
        }
        #endregion

        #region public variable defiend

        private Power_WirelessInfo m_power_WirelessInfo = null;
        #endregion


        #region private variable defined
        /// <summary>
        /// Holds the code picked in the UI until Save sends it. It stays 0 until the radio-button
        /// handler runs.
        /// </summary>
        private PowerSetting mPowerSetting = new PowerSetting();

        public class PowerSetting
        {
            /// <summary>
            /// Codes match iSleepMode: the 1m, 2m, 3m, 5m and 10m buttons give 0 to 4, and the
            /// never button gives 255.
            /// </summary>
            public int Sleep_Mode; 
        }


        #endregion

        public Power()
        {
            InitializeComponent();

            m_instance = this;

            // Checks the 3-minute option before anything is read from the device, so the group
            // starts with one selection.
            LoadDefaultUI();

            //IsVisibleChanged
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            // Each time the control is shown, unsaved picks are dropped and the device values are
            // reloaded. Save is disabled after the load because checking a button during the load
            // may itself have enabled it.
            if ((bool)e.NewValue == true)
            {
                LoadPowerSettings();
                BtnSave.IsEnabled = false;
            }
            else
            {
   
            }

        }

        public void LoadPowerSettings()
        {
            m_power_WirelessInfo = Protocol.getInstance().GetPower_WirelessInfo();


            // Any value other than 0–4 or 255 leaves the current selection unchanged.
            if (m_power_WirelessInfo.iSleepMode == 0)
                RBtn_sleep_1m.IsChecked = true;
            else if (m_power_WirelessInfo.iSleepMode == 1)
                RBtn_sleep_2m.IsChecked = true;
            else if (m_power_WirelessInfo.iSleepMode == 2)
                RBtn_sleep_3m.IsChecked = true;
            else if (m_power_WirelessInfo.iSleepMode == 3)
                RBtn_sleep_5m.IsChecked = true;
            else if (m_power_WirelessInfo.iSleepMode == 4)
                RBtn_sleep_10m.IsChecked = true;
            else if (m_power_WirelessInfo.iSleepMode == 255)
                RBtn_sleep_never.IsChecked = true;

        }

        private void LoadDefaultUI()
        {
            RBtn_sleep_3m.IsChecked = true;
        }


        /// <summary>
        /// Sends the setting, then saves the profile, then reads the info again so the cached copy
        /// holds what the device reports after saving.
        /// </summary>
        private void SaveChanged()
        {

            Protocol.getInstance().SetPower(mPowerSetting);

            Protocol.getInstance().SaveProfile();

            m_power_WirelessInfo = Protocol.getInstance().GetPower_WirelessInfo();
        }

        /// <summary>
        /// Reads the whole group instead of the sender, so the button checked at this moment
        /// decides the code; for example, choosing 5m stores 3.
        /// </summary>
        private void RBtn_Sleep_Checked(object sender, EventArgs e)
        {
            //Enable Save Button
            BtnSave.IsEnabled = true;

            if (RBtn_sleep_1m.IsChecked == true)
                mPowerSetting.Sleep_Mode = 0;
            else if (RBtn_sleep_2m.IsChecked == true)
                mPowerSetting.Sleep_Mode = 1;
            else if (RBtn_sleep_3m.IsChecked == true)
                mPowerSetting.Sleep_Mode = 2;
            else if (RBtn_sleep_5m.IsChecked == true)
                mPowerSetting.Sleep_Mode = 3;
            else if (RBtn_sleep_10m.IsChecked == true)
                mPowerSetting.Sleep_Mode = 4;
            else if (RBtn_sleep_never.IsChecked == true)
                mPowerSetting.Sleep_Mode = 255;

        }

        #region Update UI
        /// <summary>
        /// Levels 0 to 4 show 0, 25, 50, 75 or 100 percent. Any other level leaves bmp null, which
        /// clears the image but keeps the old text. Queuing to the thread pool and then calling
        /// BeginInvoke makes the update run later on the UI thread, whatever thread the caller is
        /// on.
        /// </summary>
        public void UpdatePowerLevelUI(int level)
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    BitmapImage bmp = null;

                    if (level == 0)
                    {
                        // siteoforigin URIs resolve against the application's launch folder on
                        // disk, not against embedded resources.
                        bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/g_0.png"));
                        Bettry_Tile.Text = "0 %";
                    }
                    else if (level == 1)
                    {
                        bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/g_25.png"));
                        Bettry_Tile.Text = "25 %";
                    }
                    else if (level == 2)
                    {
                        bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/g_50.png"));
                        Bettry_Tile.Text = "50 %";
                    }
                    else if (level == 3)
                    {
                        bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/g_75.png"));
                        Bettry_Tile.Text = "75 %";
                    }
                    else if (level == 4)
                    {
                        bmp = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL BRIBETOR CARRY/Resource_P508/Image/g_100.png"));
                        Bettry_Tile.Text = "100 %";
                    }

                    ImgBettry.Source = bmp;

                }), null);
            });
        }
        #endregion Update UI


        #region Button Click
        /// <summary>
        /// One handler serves both buttons. Default changes only the UI and enables Save; nothing
        /// reaches the device until Save is pressed.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            if ((Button)sender == BtnDefault)
            {
                lock (new object())
                {
                    LoadDefaultUI();
                    BtnSave.IsEnabled = true;
                }
            }
            else if ((Button)sender == BtnSave)
            {
                lock (new object())
                {
                    SaveChanged();
                    BtnSave.IsEnabled = false;
                }
            }
        }
        #endregion
        /// <summary>
        /// Replaces the labels with strings looked up by English key for the current
        /// MainPage.LANGUAGE_CODE. It must be called again after the language changes, because
        /// nothing here updates them on its own.
        /// </summary>
        public void LoadMultiLanguages()
        {
            //multilanguage
            tbWirelessMode.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Power saving options under wireless mode");
            tbSleep.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enter Sleep mode after being idle for:");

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
