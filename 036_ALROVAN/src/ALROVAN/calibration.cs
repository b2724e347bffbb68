/*
 * Lets the user choose a low or high lift-off distance and persist it through the Protocol
 * singleton. Each time the control becomes visible, it reloads the stored value into the radio
 * buttons. Choosing a distance or pressing Default enables Save and swaps the preview image. Save
 * sends the value and saves the profile. Save stays disabled until the selection changes after a
 * load or a successful save.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace ALROVAN
{
    public partial class Calibration : UserControl
    {
        #region OutputDebugString
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        #endregion OutputDebugString
        #region Public Function
        /// <summary>
        /// Shared instance, set both by getInstance and by every constructor call, so the most
        /// recently constructed control replaces any earlier one.
        /// </summary>
        private static Calibration m_instance;
        public static Calibration getInstance()
        {
            if (m_instance == null) m_instance = new Calibration();
            return m_instance;
        }
        #endregion Public Function
        #region Private Variables
        private bool m_bLoadDefault = false;
        private int m_iDistance = 0;
        #endregion Private Variables
        #region Main
        public Calibration()
        {
            try
            {
                this.InitializeComponent();
                // Registers this object as the shared instance even when it was constructed
                // directly rather than through getInstance.
                m_instance = this;
                this.IsVisibleChanged += _IsVisibleChanged;
                BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failure here can leave a partly initialized
                // control.
                Calibration.OutputDebugString("[ELVAVEL PUGIO II][Calibration] Exception: " + ex.Message.ToString());
            }
        }
        public void LoadMultiLanguages()
        {
            #region DIAL
            RBtnDistance_Low.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Low");
            RBtnDistance_High.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "High");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
            #endregion DIAL
        }
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Settings are reloaded on every show, so a selection that was not saved before
                // hiding is discarded.
                if ((bool)e.NewValue == true)
                {
                    LoadSettings();
                    BtnSave.IsEnabled = false;
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                Calibration.OutputDebugString("[ELVAVEL PUGIO II][Calibration][Calibration_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }
        public void LoadSettings()
        {
            CalibrationInfo calibrationInfo = Protocol.getInstance().GetCalibrationInfo();
            
            // Only 0 (low) and 1 (high) are mapped; any other stored value leaves both radio
            // buttons as they were.
            if (calibrationInfo.iDistance == 0) RBtnDistance_Low.IsChecked = true;
            else if (calibrationInfo.iDistance == 1) RBtnDistance_High.IsChecked = true;
            
            // Checking a radio button above can raise Distance_Checked, which enables Save;
            // disabling it afterwards means a freshly loaded value does not count as an unsaved
            // change.
            BtnSave.IsEnabled = false;
        }
        private void LoadDefaultUI()
        {
            RBtnDistance_High.IsChecked = true;
        }
        private void SaveChanged()
        {
            try
            {
                // Falls back to 0 when neither button is checked; for example, High checked gives
                // 1, while Low checked or neither gives 0.
                int iDistance = 0;
                if (RBtnDistance_Low.IsChecked == true) iDistance = 0;
                else if (RBtnDistance_High.IsChecked == true) iDistance = 1;
                m_iDistance = iDistance;
                Protocol.getInstance().SetCalibration(m_iDistance);
                // The value is first sent with SetCalibration and only then saved to the profile.
                Protocol.getInstance().SaveProfile();
            }
            catch (Exception ex)
            {

                Calibration.OutputDebugString("[ELVAVEL PUGIO II][Calibration][SaveChanged] Exception: " + ex.Message.ToString());
                // Rethrowing lets Button_Click skip disabling Save, so Save stays enabled and the
                // user can retry after a failure.
                throw;
            }
        }
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                if ((Button)sender == BtnDefault)
                {
                    BtnSave.IsEnabled = true;
                    // Default only moves the UI to High; nothing is sent to Protocol until Save is
                    // pressed.
                    LoadDefaultUI();
                }
                else if((Button)sender == BtnSave)
                {
                    SaveChanged();
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {

                Calibration.OutputDebugString("[ELVAVEL PUGIO II][Calibration][Button_Click] Exception: " + ex.Message.ToString());
            }
        }
        private void Distance_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any check change that reaches this handler, including one made by LoadSettings
                // or LoadDefaultUI, marks the settings as unsaved.
                BtnSave.IsEnabled = true;
                if (RBtnDistance_Low.IsChecked == true)
                {
                    // A siteoforigin URI loads the image from files relative to the application's
                    // site of origin rather than from embedded resources.
                    var uri = new Uri(@"pack://siteoforigin:,,,/Mouse/ELVAVEL PUGIO II/Resource_Pugio_II/Image/lift_off_distance_low.png");
                    ImgLiftOffDistance.Source = new System.Windows.Media.Imaging.BitmapImage(uri);
                }
                else if (RBtnDistance_High.IsChecked == true)
                {
                    var uri = new Uri(@"pack://siteoforigin:,,,/Mouse/ELVAVEL PUGIO II/Resource_Pugio_II/Image/lift_off_distance_high.png");
                    ImgLiftOffDistance.Source = new System.Windows.Media.Imaging.BitmapImage(uri);
                }
            }
            catch (Exception ex)
            {

                Calibration.OutputDebugString("[ELVAVEL PUGIO II][Calibration][Distance_Checked] Exception: " + ex.Message.ToString());
            }
        }

        #endregion
    }
}
