/*
 * Sets the lighting page's controls to their starting choices and picks which profile to load when
 * the page is shown. initstrixKB checks the 100-brightness, medium-speed and single-mode radio
 * buttons for each effect and paints preset color swatches, taking the six Quicksand swatches from
 * m_setting. The two MakeColorPattern methods prepare the Wave and Ripple pattern combo boxes and
 * refill their gradient brush arrays. On becoming visible, the page reads a stored profile value
 * that decides between loading the normal profile and switching to the customize effect.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace ZALDENIX
{
    public partial class Lighting
    {
        /// <summary>
        /// Each effect section only writes control state. Setting IsChecked to true can raise the
        /// radio buttons' Checked events, so any handlers wired to them run during this call.
        /// </summary>
        public void initstrixKB()
        {
            RBtnStaticBrightness_100.IsChecked = true;

            RbtnSingle_Breathing.IsChecked = true;
            RBtnBreathingBrightness_100.IsChecked = true;
            RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
            // Blue for the single color, and red and magenta for the two double-color swatches;
            // the Reactive, StarryNight, Current and RainDrop sections repeat this same set.
            RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(0, 0, 255));
            RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));

            #region ColorCycle
            RBtnColorCycleBrightness_100.IsChecked = true;
            RbtnSpeedMedium_ColorCycle.IsChecked = true;
            #endregion

            #region Wave
            RbtnSingle_Wave.IsChecked = true;
            RBtnWaveBrightness_100.IsChecked = true;
            RbtnSpeedMedium_Wave.IsChecked = true;
            RbtnWidthMedium_Wave.IsChecked = true;
            RbtnDiractionRight_Wave.IsChecked = true;
            #endregion

            #region Ripple
            RbtnSingle_Ripple.IsChecked = true;
            RBtnRippleBrightness_100.IsChecked = true;
            RbtnSpeedMedium_Ripple.IsChecked = true;
            RbtnWidthMedium_Ripple.IsChecked = true;

            #endregion

            #region Reactive

            RbtnSingle_Reactive.IsChecked = true;
            RBtnReactiveBrightness_100.IsChecked = true;
            RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;
            RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(0, 0, 255));
            RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
            #endregion

            #region StarryNight
            RBtnStarryNightBrightness_100.IsChecked = true;
            RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;
            RbtnSingle_StarsStarryNight.IsChecked = true;
            RbtnSingleColor_StarsStarryNight_Sky.IsChecked = true;
            RbtnOff_SkyStarryNight.IsChecked = true;
            RbtnSingleColor_StarsStarryNight_Stars.IsChecked = true;
            RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(0, 0, 255));
            RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(0, 0, 255));
            RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));

            #endregion

            #region Quicksand
            RbtnSingle_Quicksand.IsChecked = true;
            RBtnQuicksandBrightness_100.IsChecked = true;
            RbtnSpeedMedium_Quicksand.IsChecked = true;
            RbtnDiractionDown_Quicksand.IsChecked = true;
            // Each row is read as red, green and blue at indexes 0 to 2, so a row of {255, 128, 0}
            // gives Color.FromRgb(255, 128, 0). Convert.ToByte throws OverflowException for any
            // value outside 0 to 255, and nothing here catches it, so it reaches the caller.
            RbtnQuicksand_Color1.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.iColorRow1[0]), Convert.ToByte(m_setting.iColorRow1[1]), Convert.ToByte(m_setting.iColorRow1[2])));
            RbtnQuicksand_Color2.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.iColorRow2[0]), Convert.ToByte(m_setting.iColorRow2[1]), Convert.ToByte(m_setting.iColorRow2[2])));
            RbtnQuicksand_Color3.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.iColorRow3[0]), Convert.ToByte(m_setting.iColorRow3[1]), Convert.ToByte(m_setting.iColorRow3[2])));
            RbtnQuicksand_Color4.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.iColorRow4[0]), Convert.ToByte(m_setting.iColorRow4[1]), Convert.ToByte(m_setting.iColorRow4[2])));
            RbtnQuicksand_Color5.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.iColorRow5[0]), Convert.ToByte(m_setting.iColorRow5[1]), Convert.ToByte(m_setting.iColorRow5[2])));
            RbtnQuicksand_Color6.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.iColorRow6[0]), Convert.ToByte(m_setting.iColorRow6[1]), Convert.ToByte(m_setting.iColorRow6[2])));
            #endregion

            #region CurrentStarryNight
            RBtnCurrentBrightness_100.IsChecked = true;
            RbtnSpeedMedium_DURATION_Current.IsChecked = true;
            RbtnSingle_StarsCurrent.IsChecked = true;
            RbtnSingleColor_StarsCurrent_Sky.IsChecked = true;
            RbtnOff_SkyCurrent.IsChecked = true;
            RbtnSingleColor_StarsCurrent_Stars.IsChecked = true;
            RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(0, 0, 255));
            RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(0, 0, 255));
            RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));

            #endregion

            #region RainDrop
            RBtnRainDropBrightness_100.IsChecked = true;
            RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;
            RbtnSingle_StarsRainDrop.IsChecked = true;
            RbtnSingleColor_StarsRainDrop_Sky.IsChecked = true;
            RbtnOff_SkyRainDrop.IsChecked = true;
            RbtnSingleColor_StarsRainDrop_Stars.IsChecked = true;
            RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(0, 0, 255));
            RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(0, 0, 255));
            RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));

            #endregion


        }

        #region MakeColorPattern
        /// <summary>
        /// Only the Wave controls and linearBrush are touched; MakeColorPattern_Ripple does the
        /// same for the Ripple set.
        /// </summary>
        private void MakeColorPattern_Wave()
        {
            
            cbColorPattern_Wave.BorderBrush = new SolidColorBrush(Colors.Black);

            // ApplyTemplate builds each item's control template now if it has not been built yet,
            // so its template visuals exist before the item has ever been displayed.
            cbColorPattern00_Wave.ApplyTemplate();
            cbColorPattern01_Wave.ApplyTemplate();
            cbColorPattern02_Wave.ApplyTemplate();
            cbColorPattern03_Wave.ApplyTemplate();
            cbColorPattern04_Wave.ApplyTemplate();

            // Every slot gets a new brush with no gradient stops, dropping whatever brush was
            // there. The array's length is set elsewhere.
            for (int i = 0; i < linearBrush.Length; ++i)
            {
                linearBrush[i] = new LinearGradientBrush();
            }

        }
        /// <summary>
        /// Mirrors MakeColorPattern_Wave for the Ripple combo box and linearBrush_Ripple.
        /// </summary>
        private void MakeColorPattern_Ripple()
        {
            
            cbColorPattern_Ripple.BorderBrush = new SolidColorBrush(Colors.Black);

            cbColorPattern00_Ripple.ApplyTemplate();
            cbColorPattern01_Ripple.ApplyTemplate();
            cbColorPattern02_Ripple.ApplyTemplate();
            cbColorPattern03_Ripple.ApplyTemplate();
            cbColorPattern04_Ripple.ApplyTemplate();

            for (int i = 0; i < linearBrush_Ripple.Length; ++i)
            {
                linearBrush_Ripple[i] = new LinearGradientBrush();
            }

        }
        #endregion


        /// <summary>
        /// Works only when the page turns visible. Hiding it does nothing.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    // The "Customize Effect" key under "Profile" picks the path. 0 loads the saved
                    // profile, 1 switches to the customize effect, and any other number does
                    // nothing. Text that is not a number makes Convert.ToInt32 throw
                    // FormatException, which the catch below handles.
                    int i = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Customize Effect"));
                    if (i == 0)
                    {
                        LoadProfile();
                    }
                    else if (i == 1)
                    {
                        // The flag is set before SelectedIndex changes, so it is already true when
                        // the combo box raises its selection change. Index 10 selects the combo
                        // box's eleventh entry.
                        m_bLoadProfile = true;
                        cbEffect.SelectedIndex = 10;
                        Customize_Effect.getInstance().Customize_init();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only written to the debug output and not rethrown, so a bad profile
                // value leaves the page shown without any profile loaded.
                OutputDebugString("[ZALDENIX][Lighting][_IsVisibleChanged] Exception: " + ex.Message.ToString());
            }
        }
    }
}
