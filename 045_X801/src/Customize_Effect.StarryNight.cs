/*
 * Handlers for the StarryNight part of the effect customization control, which keep RGB text
 * editors, a color picker and saturation and brightness sliders in step and store the results in
 * m_settings at lvEffect.SelectedIndex. Pressing a slider sets a drag flag, so that the slider's
 * ValueChanged handler recomputes the color only while the mouse is held. The sliders also set
 * m_bStarryNightColor, and only then does OnTextChanged_StarryNight write the validated RGB into
 * whichever color slot's swatch radio button is checked, repainting that swatch's "Rect".
 * StarsStarryNightDoubleColor_Checked goes the other way: it loads a stored slot into the editors
 * and clears m_bStarryNightColor, so later text changes are not written back until a slider is
 * pressed again. The other handlers map radio buttons to sky on/off, star mode, brightness and
 * speed values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;

namespace X801
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        #region OnTextChanged_StarryNight
        /// <summary>
        /// Runs when any StarryNight RGB editor's text changes. It first validates the color
        /// against the last accepted one in m_iLastColor*_StarryNight and then, if allowed, copies
        /// that last accepted color into the active slot of m_settings and onto its swatch.
        /// </summary>
        private void OnTextChanged_StarryNight(object Sender, TextChangedEventArgs e)
        {
            try
            {
                
                    // Save is enabled here only once m_bLoadProfile is set, so changes made while
                    // a profile is being loaded do not enable it.
                    if (m_bLoadProfile) { btnSave.IsEnabled = true; }

                    // StarryNight
                    GradientSlider();

                    // A negative getValue from any channel makes all three editors revert to the
                    // last accepted color, not just the bad channel.
                    if (ucColorR_StarryNight.getValue() < 0 || ucColorG_StarryNight.getValue() < 0 || ucColorB_StarryNight.getValue() < 0)
                    {
                        ucColorR_StarryNight.setValue(m_iLastColorR_StarryNight);
                        ucColorG_StarryNight.setValue(m_iLastColorG_StarryNight);
                        ucColorB_StarryNight.setValue(m_iLastColorB_StarryNight);
                    }

                    // The color is accepted only if the Y of its RGBtoHSL result is within the
                    // picker's TriangleGrid height. An accepted color becomes the new last good
                    // value that the rest of this method stores.
                    if (ucColorPicker_StarryNight.RGBtoHSL(ucColorR_StarryNight.getValue(), ucColorG_StarryNight.getValue(), ucColorB_StarryNight.getValue()).Y
                            <= ucColorPicker_StarryNight.TriangleGrid.Height)
                    {
                        m_iLastColorR_StarryNight = ucColorR_StarryNight.getValue();
                        m_iLastColorG_StarryNight = ucColorG_StarryNight.getValue();
                        m_iLastColorB_StarryNight = ucColorB_StarryNight.getValue();
                    }
                    else
                    {
                        // When the R editor's bDoNotTriggerTextChange is set, the out-of-range
                        // color is left in place and nothing is stored, because the method returns
                        // before the revert and before the settings writes below.
                        if (ucColorR_StarryNight.bDoNotTriggerTextChange) { return; }

                        // Reverting calls setValue on all three editors. The stored values below
                        // still come from the unchanged m_iLastColor* fields, so a rejected color
                        // never reaches m_settings.
                        ucColorR_StarryNight.setValue(m_iLastColorR_StarryNight);
                        ucColorG_StarryNight.setValue(m_iLastColorG_StarryNight);
                        ucColorB_StarryNight.setValue(m_iLastColorB_StarryNight);
                    }

                    // m_bStarryNightColor is set by the slider mouse handlers and cleared by
                    // StarsStarryNightDoubleColor_Checked. This keeps text changes caused by
                    // loading a stored slot from being written back as edits.
                    if (m_bStarryNightColor)
                    {
                        // The sky color is written only when the sky is in single mode and its
                        // swatch radio button is the checked one.
                        if (RbtnSingle_SkyStarryNight.IsChecked == true)
                        {
                            if (RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                            {
                                m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0] = m_iLastColorR_StarryNight;
                                m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1] = m_iLastColorG_StarryNight;
                                m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2] = m_iLastColorB_StarryNight;

                                Rectangle element1 = RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Sky) as Rectangle;
                                // Convert.ToByte throws OverflowException for a value above 255.
                                // The catch block below then logs it after the m_settings writes
                                // above have already happened, and leaves the swatch unpainted.
                                element1.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));
                            }
                        }

                        // Single-color stars keep their color in StarryNight_Stars_Single. The sky
                        // block above and the stars blocks below are separate ifs, so more than
                        // one slot can be written by one text change if more than one swatch is
                        // checked.
                        if (RbtnSingle_StarsStarryNight.IsChecked == true)
                        {
                            if (RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                            {
                                m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0] = m_iLastColorR_StarryNight;
                                m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1] = m_iLastColorG_StarryNight;
                                m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2] = m_iLastColorB_StarryNight;

                                Rectangle element1 = RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Stars) as Rectangle;
                                element1.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));
                            }
                        }

                        // In double mode, only the first or the second star color is written,
                        // chosen by which of the two swatches is checked, with the first taking
                        // precedence.
                        if (RbtnDouble_StarsStarryNight.IsChecked == true)
                        {
                            if (RbtnDoubleColor01_StarsStarryNight.IsChecked == true)
                            {
                                m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0] = m_iLastColorR_StarryNight;
                                m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1] = m_iLastColorG_StarryNight;
                                m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2] = m_iLastColorB_StarryNight;

                                Rectangle element1 = RbtnDoubleColor01_StarsStarryNight.Template.FindName("Rect", RbtnDoubleColor01_StarsStarryNight) as Rectangle;
                                element1.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));
                            }
                            else if (RbtnDoubleColor02_StarsStarryNight.IsChecked == true)
                            {
                                m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0] = m_iLastColorR_StarryNight;
                                m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1] = m_iLastColorG_StarryNight;
                                m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2] = m_iLastColorB_StarryNight;

                                Rectangle element1 = RbtnDoubleColor02_StarsStarryNight.Template.FindName("Rect", RbtnDoubleColor02_StarsStarryNight) as Rectangle;
                                element1.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));
                            }
                        }
                    }
            }
            catch (Exception ee)
            {
                // Any exception, such as an index failure when lvEffect.SelectedIndex is -1 or a
                // byte overflow, is only logged and the handler returns normally.
                OutputDebugString("[CybeLio][Lighting][OnTextChanged_StarryNight] Exception: " + ee.Message.ToString());
            }
        }
        #endregion

        #region StarryNight
        #region slider_S_PreviewMouseLeftButtonDown_StarryNight
        /// <summary>
        /// Pressing the saturation slider arms its ValueChanged handler and lets
        /// OnTextChanged_StarryNight store the resulting colors.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_StarryNight(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_StarryNight = true;
            m_bStarryNightColor = true;
        }
        #endregion

        #region slider_S_PreviewMouseLeftButtonUp_StarryNight
        /// <summary>
        /// Releasing disarms the ValueChanged handler, but m_bStarryNightColor stays true, so later
        /// edits typed into the RGB boxes are still stored.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_StarryNight(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_StarryNight = false;
            m_bStarryNightColor = true;
        }
        #endregion

        #region slider_Saturation_ValueChanged_StarryNight
        /// <summary>
        /// Clears Lighting's m_bColorPicker on every value change, including programmatic ones. The
        /// color itself is recomputed only while the mouse is down on this slider.
        /// </summary>
        private void slider_Saturation_StarryNight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;

            if (m_sliderS_LMouseDown_StarryNight)
            {
                // Saturation slider
                double hue;
                // The hue is read from the H editor's text. If it cannot be parsed, the handler
                // returns and leaves RGB and the hue text untouched.
                if (!double.TryParse(ucColorH_StarryNight.tbColor.Text, out hue))
                    return;
                // Passes the parsed hue together with the current saturation and brightness slider
                // values, so dragging one slider keeps the other two components fixed.
                SetRGBParamsFromHSL(hue, slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);
                // Convert.ToInt32 on a double rounds to the nearest integer with ties to even, so
                // a hue of 120.5 shows as 120 and 121.5 shows as 122.
                Int32 H = Convert.ToInt32(hue);
                TbStarryNightHue.Text = Convert.ToString(H);

                // Equal R, G and B after the recompute mean a grey, for example 128,128,128. The
                // picker is then disabled and its RGB marker hidden; any other color re-enables
                // and shows them.
                if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                {
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    ucColorPicker_StarryNight.IsEnabled = true;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }
        #endregion

        #region slider_B_PreviewMouseLeftButtonDown_StarryNight
        /// <summary>
        /// Pressing the brightness slider arms its ValueChanged handler and enables storing of the
        /// resulting colors, as for the saturation slider.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_StarryNight(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_StarryNight = true;
            m_bStarryNightColor = true;
        }
        #endregion

        #region slider_B_PreviewMouseLeftButtonUp_StarryNight
        /// <summary>
        /// Releasing disarms only the brightness drag flag; m_bStarryNightColor stays true.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp_StarryNight(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_StarryNight = false;
            m_bStarryNightColor = true;
        }
        #endregion

        #region slider_Brighness_ValueChanged_StarryNight
        /// <summary>
        /// Same recompute as the saturation handler, with an extra rule for the two ends of the
        /// brightness range.
        /// </summary>
        private void slider_Brighness_StarryNight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;

            if (m_sliderB_LMouseDown_StarryNight)
            {
                // Brightness slider
                double hue;
                if (!double.TryParse(ucColorH_StarryNight.tbColor.Text, out hue))
                    return;
                SetRGBParamsFromHSL(hue, slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);
                Int32 H = Convert.ToInt32(hue);
                TbStarryNightHue.Text = Convert.ToString(H);

                // At pure white (255,255,255) or pure black (0,0,0), saturation is disabled along
                // with the picker. Any other result re-enables the saturation slider before the
                // grey check below.
                if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                    (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                {
                    slider_Saturation_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_Saturation_StarryNight.IsEnabled = true;

                    // A non-extreme grey such as 64,64,64 keeps saturation enabled but still
                    // disables the picker and hides its marker.
                    if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                    {
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_StarryNight.IsEnabled = true;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }
        #endregion

        #region StarryNightSky_ColorLevel_Checked
        /// <summary>
        /// Sets Lighting's m_bColorPicker and always enables Save, unlike the stars handler, which
        /// checks m_bLoadProfile first.
        /// </summary>
        private void StarryNightSky_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            Lighting.getInstance().m_bColorPicker = true;
            btnSave.IsEnabled = true;

            // Sky off stores 1 in iType3_SkyOnOrSkyOff and unchecks the sky swatch, so
            // OnTextChanged_StarryNight no longer writes the sky color.
            if (RbtnOff_SkyStarryNight.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = 1;
                RbtnSingleColor_StarsStarryNight_Sky.IsChecked = false;
            }

            // Sky single stores 0 and checks the sky swatch, which makes it the slot that slider
            // edits write into.
            if (RbtnSingle_SkyStarryNight.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = 0;
                RbtnSingleColor_StarsStarryNight_Sky.IsChecked = true;
            }
        }
        #endregion

        #region StarryNightStars_ColorLevel_Checked
        /// <summary>
        /// Maps the star mode radio buttons to iTypeRandom and byteSingleDouble, and checks the
        /// matching swatch so the color editors target that slot.
        /// </summary>
        private void StarryNightStars_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Lighting.getInstance().m_bColorPicker = true;
                if (m_bLoadProfile) { btnSave.IsEnabled = true; }

                if (RbtnSingle_StarsStarryNight.IsChecked == true)
                {
                    // Single mode stores byteSingleDouble 0, and double mode stores 1. Both reset
                    // iTypeRandom to 0.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 0;
                    RbtnSingleColor_StarsStarryNight_Stars.IsChecked = true;
                }
                else if (RbtnDouble_StarsStarryNight.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 1;
                    // Double mode always starts on the first color swatch.
                    RbtnDoubleColor01_StarsStarryNight.IsChecked = true;
                }
                else if (RbtnRandom_StarStarryNight.IsChecked == true)
                {
                    // Random mode sets iTypeRandom to 1 but leaves byteSingleDouble at its
                    // previous value.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;

                    // All three star swatches are unchecked, so no star color slot is written
                    // while random is selected.
                    RbtnSingleColor_StarsStarryNight_Stars.IsChecked = false;
                    RbtnDoubleColor01_StarsStarryNight.IsChecked = false;
                    RbtnDoubleColor02_StarsStarryNight.IsChecked = false;
                }
            }
            catch (Exception ee)
            {
                // Exceptions, for example from lvEffect.SelectedIndex being -1, are logged under a
                // different tag from the method name.
                OutputDebugString("[CybeLio][Lighting][OnCheck_RadioButton_StarryNight] Exception: " + ee.Message.ToString());
            }
        }
        #endregion

        #region StarryNightBrightness_Checked
        /// <summary>
        /// Writes the brightness level of whichever radio button is checked. If none is checked,
        /// byteBrightness keeps its old value.
        /// </summary>
        private void StarryNightBrightness_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            // The 0% level stores a literal 0. The other levels use the Brightness_* constants.
            if (RBtnStarryNightBrightness_0.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0;

            if (RBtnStarryNightBrightness_25.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;

            if (RBtnStarryNightBrightness_50.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;

            if (RBtnStarryNightBrightness_75.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;

            if (RBtnStarryNightBrightness_100.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }
        #endregion

        #region StarryNightSpeed_Checked
        /// <summary>
        /// Short, medium and long map to iSpeed 10, 15 and 25. If none is checked, iSpeed is left
        /// unchanged.
        /// </summary>
        private void StarryNightSpeed_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RbtnSpeedShort_DURATION_StarryNight.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].iSpeed = 10;

            if (RbtnSpeedMedium_DURATION_StarryNight.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].iSpeed = 15;

            if (RbtnSpeedLong_DURATION_StarryNight.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].iSpeed = 25;
        }
        #endregion

        #region StarsStarryNightDoubleColor_Checked
        /// <summary>
        /// Runs when a color swatch is checked. It loads that slot's stored RGB into the per-effect
        /// editors, the iCE* color arrays, the HSL controls and the swatch fill.
        /// </summary>
        private void StarsStarryNightDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            Lighting.getInstance().m_bColorPicker = true;
            GradientSlider();

            btnSave.IsEnabled = true;
            // Cleared before the editors are set, so text changes raised by the setValue calls
            // below are validated but not stored as a new color.
            m_bStarryNightColor = false;
            // The outer test also passes when only the mode button is checked, but work is done
            // only when the swatch itself is checked.
            if (RbtnSingle_SkyStarryNight.IsChecked == true || RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
            {
                if (RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                {
                    // Checking the swatch also forces the sky mode to single, keeping mode and
                    // swatch consistent.
                    RbtnSingle_SkyStarryNight.IsChecked = true;
                    // m_colorR, m_colorG and m_colorB hold one editor per effect, indexed like
                    // m_settings by the selected effect.
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2]);

                    // The sky color is mirrored into iCEBackgroundColor, a two-dimensional array
                    // indexed by effect and then by channel 0 to 2.
                    iCEBackgroundColor[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0];
                    iCEBackgroundColor[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1];
                    iCEBackgroundColor[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2];

                    // Moves the HSL controls to match the loaded color, so a following slider drag
                    // starts from the stored color.
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0], m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1], m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2]);

                    Rectangle element1 = RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Sky) as Rectangle;
                    // Convert.ToByte throws for a stored value above 255. Nothing here catches it.
                    element1.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2])));
                }
            }


            if (RbtnSingle_StarsStarryNight.IsChecked == true || RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
            {
                if (RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                {
                    // The single star color forces the stars to single mode and is mirrored into
                    // iCEColorLevel1.
                    RbtnSingle_StarsStarryNight.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2]);

                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2];

                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2]);

                    Rectangle element1 = RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Stars) as Rectangle;
                    element1.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2])));
                }
            }

            // Double mode loads either the first or the second star color, the first taking
            // precedence if both swatches report checked.
            if (RbtnDouble_StarsStarryNight.IsChecked == true || RbtnDoubleColor01_StarsStarryNight.IsChecked == true || RbtnDoubleColor02_StarsStarryNight.IsChecked == true)
            {
                if (RbtnDoubleColor01_StarsStarryNight.IsChecked == true)
                {
                    // The first double color is also mirrored into iCEColorLevel1, the same array
                    // used for the single star color.
                    RbtnDouble_StarsStarryNight.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2]);

                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2];

                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2]);

                    Rectangle element1 = RbtnDoubleColor01_StarsStarryNight.Template.FindName("Rect", RbtnDoubleColor01_StarsStarryNight) as Rectangle;
                    element1.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2])));
                }
                else if (RbtnDoubleColor02_StarsStarryNight.IsChecked == true)
                {
                    // The second double color forces double mode and is mirrored into
                    // iCEColorLevel2.
                    RbtnDouble_StarsStarryNight.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2]);

                    iCEColorLevel2[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0];
                    iCEColorLevel2[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1];
                    iCEColorLevel2[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2];

                    // As with the other slots, the HSL controls follow the loaded color before the
                    // swatch is repainted.
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2]);

                    Rectangle element1 = RbtnDoubleColor02_StarsStarryNight.Template.FindName("Rect", RbtnDoubleColor02_StarsStarryNight) as Rectangle;
                    element1.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2])));
                }
            }
        }
        #endregion
        #endregion
    }
}
