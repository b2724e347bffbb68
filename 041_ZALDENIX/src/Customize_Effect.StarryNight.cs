/*
 * Event handlers for the starry night effect page of Customize_Effect keep the StarryNight R/G/B
 * editors, the color picker and the saturation and brightness sliders in step. They store the
 * chosen color in the m_settings entry at lvEffect.SelectedIndex, in whichever slot is selected by
 * the swatch radio buttons: sky, single star, or first or second double star. The mouse-down flags
 * let the slider ValueChanged handlers act only during a user drag. m_bStarryNightColor is set by
 * slider presses and cleared when a swatch is selected; while it is false,
 * OnTextChanged_StarryNight still validates the editors but stores nothing. Radio handlers for sky
 * mode, star mode, brightness and speed write numeric codes into the same settings entry and
 * enable Save.
 */
namespace ZALDENIX
{
    using System;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using System.Windows.Input;
    using System.Windows.Media;
    using Microsoft.VisualBasic;

    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Runs on every change to a StarryNight color text field. It enables Save and refreshes
        /// the slider gradients, then validates the triple. A valid triple becomes the fallback in
        /// m_iLastColor*_StarryNight, and an invalid one is replaced by that fallback. Last, if a
        /// slider press has enabled it, the result is written to the checked swatch's settings slot
        /// and swatch fill.
        /// </summary>
        private void OnTextChanged_StarryNight(object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                btnSave.IsEnabled = true;
                GradientSlider();
                // Any negative component reverts all three editors together, so one bad field
                // restores the whole last accepted color, not just that channel.
                if (ucColorR_StarryNight.getValue() < 0 || ucColorG_StarryNight.getValue() < 0 || ucColorB_StarryNight.getValue() < 0)
                {
                    ucColorR_StarryNight.setValue(m_iLastColorR_StarryNight);
                    ucColorG_StarryNight.setValue(m_iLastColorG_StarryNight);
                    ucColorB_StarryNight.setValue(m_iLastColorB_StarryNight);
                }

                // 強制維持顏色在色盤內的最大範圍
                if (ucColorPicker_StarryNight.RGBtoHSL(ucColorR_StarryNight.getValue(), ucColorG_StarryNight.getValue(), ucColorB_StarryNight.getValue()).Y <= ucColorPicker_StarryNight.TriangleGrid.Height)
                {
                    // Only a color the picker check accepts becomes the new fallback, and this
                    // triple is what the settings blocks below store.
                    m_iLastColorR_StarryNight = ucColorR_StarryNight.getValue();
                    m_iLastColorG_StarryNight = ucColorG_StarryNight.getValue();
                    m_iLastColorB_StarryNight = ucColorB_StarryNight.getValue();
                }
                else
                {
                    // With the R editor's bDoNotTriggerTextChange set, a color outside the picker
                    // is neither reverted nor stored, because the handler returns before the
                    // settings blocks.
                    if (ucColorR_StarryNight.bDoNotTriggerTextChange)
                    {
                        return;
                    }

                    // Reverts to the last accepted triple, so the settings below receive that
                    // triple, not the rejected edit.
                    ucColorR_StarryNight.setValue(m_iLastColorR_StarryNight);
                    ucColorG_StarryNight.setValue(m_iLastColorG_StarryNight);
                    ucColorB_StarryNight.setValue(m_iLastColorB_StarryNight);
                }

                // 星空效果
                if (m_bStarryNightColor)
                {
                    // These blocks are separate ifs, so if the sky swatch and a star swatch are
                    // both checked, one edit stores the same color in both slots. Each slot needs
                    // its mode radio and its swatch radio checked.
                    if (this.RbtnSingle_SkyStarryNight.IsChecked == true && RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                    {
                        // Components go in order 0 = R, 1 = G, 2 = B, the same layout
                        // StarsStarryNightDoubleColor_Checked reads back.
                        m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0] = m_iLastColorR_StarryNight;
                        m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1] = m_iLastColorG_StarryNight;
                        m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2] = m_iLastColorB_StarryNight;

                        // The swatch is the element named "Rect" in the radio button's control
                        // template. Convert.ToByte takes each component as a value from 0 to 255
                        // for Color.FromRgb.
                        System.Windows.Shapes.Rectangle rectangle = this.RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", this.RbtnSingleColor_StarsStarryNight_Sky) as System.Windows.Shapes.Rectangle;
                        rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));
                    }

                    if (this.RbtnSingle_StarsStarryNight.IsChecked == true && RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0] = m_iLastColorR_StarryNight;
                        m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1] = m_iLastColorG_StarryNight;
                        m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2] = m_iLastColorB_StarryNight;

                        System.Windows.Shapes.Rectangle rectangle = this.RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", this.RbtnSingleColor_StarsStarryNight_Stars) as System.Windows.Shapes.Rectangle;
                        rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));
                    }

                    // The first double color is tested first, and the else-if means at most one of
                    // the two double slots is written per edit.
                    if (this.RbtnDouble_StarsStarryNight.IsChecked == true && RbtnDoubleColor01_StarsStarryNight.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0] = m_iLastColorR_StarryNight;
                        m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1] = m_iLastColorG_StarryNight;
                        m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2] = m_iLastColorB_StarryNight;

                        System.Windows.Shapes.Rectangle rectangle = this.RbtnDoubleColor01_StarsStarryNight.Template.FindName("Rect", this.RbtnDoubleColor01_StarsStarryNight) as System.Windows.Shapes.Rectangle;
                        rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));
                    }
                    else if (this.RbtnDouble_StarsStarryNight.IsChecked == true && this.RbtnDoubleColor02_StarsStarryNight.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0] = m_iLastColorR_StarryNight;
                        m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1] = m_iLastColorG_StarryNight;
                        m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2] = m_iLastColorB_StarryNight;

                        System.Windows.Shapes.Rectangle rectangle = this.RbtnDoubleColor02_StarsStarryNight.Template.FindName("Rect", this.RbtnDoubleColor02_StarsStarryNight) as System.Windows.Shapes.Rectangle;
                        rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only sent to the debugger output, so the editors and settings stay
                // in whatever partial state was reached.
                OutputDebugString(@"[ZALDENIX][Lighting][OnTextChanged_StarryNight] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Marks a user drag so slider_Saturation_StarryNight_ValueChanged recomputes RGB. It also
        /// enables storing, so the resulting text changes reach the settings.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_StarryNight = true;
            m_bStarryNightColor = true;
        }

        /// <summary>
        /// Ending the drag makes later Value changes (for example set from code) pass through the
        /// ValueChanged handler unprocessed. m_bStarryNightColor stays true.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_StarryNight = false;
            m_bStarryNightColor = true;
        }

        /// <summary>
        /// Clears the shared Lighting flag m_bColorPicker, which the radio handlers set true, to
        /// mark that the color now comes from a slider. The RGB is rebuilt only while the
        /// saturation drag flag is set.
        /// </summary>
        private void slider_Saturation_StarryNight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            if (m_sliderS_LMouseDown_StarryNight == true)
            {
                GradientSlider();
                double dS = slider_Saturation_StarryNight.Value;
                double dH;
                // Hue comes from the H editor's text, not from a slider; unparsable text ends the
                // handler before any RGB change.
                if (!double.TryParse(this.ucColorH_StarryNight.tbColor.Text, out dH))
                    return;
                double dL = slider_Brighness_StarryNight.Value;
                // H from the text and S and L from the two sliders are converted back into the
                // R/G/B editors.
                SetRGBParamsFromHSL(dH, dS, dL);

                // Convert.ToInt32 rounds to the nearest integer, ties to even, so a hue of 12.5
                // shows as 12 and 13.5 as 14.
                int iHue_temp = Convert.ToInt32(dH);
                TbStarryNightHue.Text = Convert.ToString(iHue_temp);

                // R = G = B is a gray with no hue (for example 128,128,128), so picking a hue on
                // the picker would mean nothing. The picker is disabled and its marker hidden
                // until the color has a hue again.
                if (this.ucColorR_StarryNight.getValue() == this.ucColorG_StarryNight.getValue() && this.ucColorG_StarryNight.getValue() == this.ucColorB_StarryNight.getValue())
                {
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_StarryNight.IsEnabled = true;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_StarryNight = true;
            m_bStarryNightColor = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_StarryNight = false;
            m_bStarryNightColor = true;
        }

        /// <summary>
        /// Same drag gating and HSL to RGB rebuild as the saturation handler, but GradientSlider is
        /// not called here.
        /// </summary>
        private void slider_Brighness_StarryNight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            if (m_sliderB_LMouseDown_StarryNight == true)
            {
                double dS = slider_Saturation_StarryNight.Value;
                double dH;
                if (!double.TryParse(this.ucColorH_StarryNight.tbColor.Text, out dH))
                    return;
                double dL = slider_Brighness_StarryNight.Value;
                SetRGBParamsFromHSL(dH, dS, dL);

                int iHue_temp = Convert.ToInt32(dH);
                TbStarryNightHue.Text = Convert.ToString(iHue_temp);

                // At pure white (255,255,255) or black (0,0,0), HSL saturation no longer changes
                // the color. So both the saturation slider and the picker are disabled at these
                // extremes.
                if ((this.ucColorR_StarryNight.getValue() == 255 && this.ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) || (this.ucColorR_StarryNight.getValue() == 0 && this.ucColorG_StarryNight.getValue() == 0 && this.ucColorB_StarryNight.getValue() == 0))
                {
                    slider_Saturation_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.IsEnabled = false;

                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any other lightness makes saturation meaningful again; the picker still
                    // depends on whether the result is gray.
                    slider_Saturation_StarryNight.IsEnabled = true;

                    // A gray such as 100,100,100 keeps saturation usable but has no hue for the
                    // picker, so the picker and its marker are turned off.
                    if (this.ucColorR_StarryNight.getValue() == this.ucColorG_StarryNight.getValue() && this.ucColorG_StarryNight.getValue() == this.ucColorB_StarryNight.getValue())
                    {
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_StarryNight.IsEnabled = true;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Sky mode radios. Off stores iType3_SkyOnOrSkyOff = 1 and Single stores 0. Single also
        /// checks the sky swatch so color edits target the sky slot, and Off unchecks it so edits
        /// stop reaching that slot. If neither radio is checked, the settings are left unchanged.
        /// </summary>
        private void StarryNightSky_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            Lighting.getInstance().m_bColorPicker = true;

            btnSave.IsEnabled = true;
            if (RbtnOff_SkyStarryNight.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = 1;
                this.RbtnSingleColor_StarsStarryNight_Sky.IsChecked = false;
            }

            if (RbtnSingle_SkyStarryNight.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = 0;
                this.RbtnSingleColor_StarsStarryNight_Sky.IsChecked = true;
            }
        }

        /// <summary>
        /// Star mode radios, tested in order Single, Double, Random, so only the first checked one
        /// applies.
        /// </summary>
        private void StarryNightStars_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Lighting.getInstance().m_bColorPicker = true;

                btnSave.IsEnabled = true;
                if (RbtnSingle_StarsStarryNight.IsChecked == true)
                {
                    // Single color: iTypeRandom 0 and byteSingleDouble 0, with the single star
                    // swatch becoming the edit target.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 0;
                    this.RbtnSingleColor_StarsStarryNight_Stars.IsChecked = true;
                }
                else if (RbtnDouble_StarsStarryNight.IsChecked == true)
                {
                    // Double color: byteSingleDouble 1, and the first double swatch is selected so
                    // edits start on color one.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 1;
                    this.RbtnDoubleColor01_StarsStarryNight.IsChecked = true;
                }
                else if (RbtnRandom_StarStarryNight.IsChecked == true)
                {
                    // Random stores iTypeRandom 1 but leaves byteSingleDouble as it was.
                    // Unchecking every star swatch means text edits no longer change any star
                    // slot.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                    this.RbtnSingleColor_StarsStarryNight_Stars.IsChecked = false;
                    this.RbtnDoubleColor01_StarsStarryNight.IsChecked = false;
                    this.RbtnDoubleColor02_StarsStarryNight.IsChecked = false;
                }
            }
            catch (Exception ex)
            {
                // The tag names a different handler; exceptions are only written to debug output.
                OutputDebugString(@"[ZALDENIX][Lighting][OnCheck_RadioButton_StarryNight] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Brightness radios map to byteBrightness: 0 for the first, and the constants
        /// Brightness_25 to Brightness_100 for the rest. The ifs are independent, so if more than
        /// one were checked the last one checked in this order would win.
        /// </summary>
        private void StarryNightBrightness_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RBtnStarryNightBrightness_0.IsChecked == true)
            { m_settings[lvEffect.SelectedIndex].byteBrightness = 0; }
            if (RBtnStarryNightBrightness_25.IsChecked == true)
            { m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25; }
            if (RBtnStarryNightBrightness_50.IsChecked == true)
            { m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50; }
            if (RBtnStarryNightBrightness_75.IsChecked == true)
            { m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75; }
            if (RBtnStarryNightBrightness_100.IsChecked == true)
            { m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100; }
        }

        /// <summary>
        /// Speed radios store iSpeed codes: short 2, medium 5, long 8. No radio checked leaves
        /// iSpeed unchanged.
        /// </summary>
        private void StarryNightSpeed_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RbtnSpeedShort_DURATION_StarryNight.IsChecked == true)
            { m_settings[lvEffect.SelectedIndex].iSpeed = 2; }
            if (RbtnSpeedMedium_DURATION_StarryNight.IsChecked == true)
            { m_settings[lvEffect.SelectedIndex].iSpeed = 5; }
            if (RbtnSpeedLong_DURATION_StarryNight.IsChecked == true)
            { m_settings[lvEffect.SelectedIndex].iSpeed = 8; }
        }

        /// <summary>
        /// Runs when a swatch or mode radio is checked. It loads that slot's stored color into the
        /// editors and HSL controls, which is the reverse of the store path in
        /// OnTextChanged_StarryNight. Storing is disabled first, so the load itself cannot write
        /// back into the settings until a slider is pressed again.
        /// </summary>
        private void StarsStarryNightDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            Lighting.getInstance().m_bColorPicker = true;

            GradientSlider();
            btnSave.IsEnabled = true;
            m_bStarryNightColor = false;

            // Either the mode radio or its swatch enters this block, but only a checked swatch
            // loads a color; the mode radio alone changes nothing here.
            if (RbtnSingle_SkyStarryNight.IsChecked == true || RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
            {
                if (RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                {
                    // Checking the mode radio keeps it consistent with the selected swatch.
                    RbtnSingle_SkyStarryNight.IsChecked = true;
                    // The editors come from the per-effect m_colorR/G/B arrays indexed by the
                    // selected effect, not from ucColorR_StarryNight directly.
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2]);

                    // The sky color is mirrored into iCEBackgroundColor, while star colors go to
                    // iCEColorLevel1 or iCEColorLevel2.
                    iCEBackgroundColor[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0];
                    iCEBackgroundColor[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1];
                    iCEBackgroundColor[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2];
                    // Recomputes hue, saturation and lightness so the sliders and picker match the
                    // loaded color.
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0], m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1], m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2]);

                    System.Windows.Shapes.Rectangle rectangle = this.RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", this.RbtnSingleColor_StarsStarryNight_Sky) as System.Windows.Shapes.Rectangle;
                    rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2])));
                }
            }

            if (RbtnSingle_StarsStarryNight.IsChecked == true || RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
            {
                if (RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                {
                    RbtnSingle_StarsStarryNight.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2]);

                    // The single star color and the first double color share the iCEColorLevel1
                    // row, so whichever was loaded last is what that row holds.
                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2]);

                    System.Windows.Shapes.Rectangle rectangle = this.RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", this.RbtnSingleColor_StarsStarryNight_Stars) as System.Windows.Shapes.Rectangle;
                    rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2])));
                }
            }

            if (RbtnDouble_StarsStarryNight.IsChecked == true || RbtnDoubleColor01_StarsStarryNight.IsChecked == true || RbtnDoubleColor02_StarsStarryNight.IsChecked == true)
            {
                // If both double swatches were checked, only the first double color is loaded,
                // matching the precedence in OnTextChanged_StarryNight.
                if (RbtnDoubleColor01_StarsStarryNight.IsChecked == true)
                {
                    RbtnDouble_StarsStarryNight.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2]);

                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2]);

                    System.Windows.Shapes.Rectangle rectangle = this.RbtnDoubleColor01_StarsStarryNight.Template.FindName("Rect", this.RbtnDoubleColor01_StarsStarryNight) as System.Windows.Shapes.Rectangle;
                    rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2])));
                }
                else if (RbtnDoubleColor02_StarsStarryNight.IsChecked == true)
                {
                    RbtnDouble_StarsStarryNight.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2]);

                    // The second double color is the only one stored in iCEColorLevel2.
                    iCEColorLevel2[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0];
                    iCEColorLevel2[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1];
                    iCEColorLevel2[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2]);

                    System.Windows.Shapes.Rectangle rectangle = this.RbtnDoubleColor02_StarsStarryNight.Template.FindName("Rect", this.RbtnDoubleColor02_StarsStarryNight) as System.Windows.Shapes.Rectangle;
                    rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2])));
                }
            }
        }
    }
}
