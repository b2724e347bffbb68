/*
 * Handles the breathing, color cycle and wave controls of an effect customization panel. Each
 * choice is written into the m_settings entry at lvEffect.SelectedIndex, and btnSave is enabled so
 * the change can be saved. Radio button handlers map the checked option to a fixed speed,
 * brightness, direction or color mode value. The wave color handlers keep the R, G and B inputs,
 * the hue text, the saturation and brightness sliders and the triangle picker in step through
 * SetHSLParamsFromRGB and SetRGBParamsFromHSL, with m_bUsingPicker and the slider mouse-down flags
 * marking which side started a change. inifunction then copies the selected entry's colors into
 * slot iCount of iCEColorLevel1, iCEColorLevel2 and iCEBackgroundColor for the effect number that
 * m_Effect() returns.
 */
using Microsoft.Win32;
using System;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace PRIVALIO
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Loads the stored breathing color of whichever breathing color button is checked into the
        /// RGB inputs, the cached color arrays and the HSL controls, and paints it into that
        /// button's swatch. The single and double blocks are tested independently, so if buttons in
        /// both report checked, both run and the double color is applied last.
        /// </summary>
        private void BreathingDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            Lighting.getInstance().m_bColorPicker = true;
            m_bBreathingColor = false;
            btnSave.IsEnabled = true;

            GradientSlider();

            if ((RbtnSingle_Breathing.IsChecked == true) || (RbtnSingleColor_Breathing.IsChecked == true))
            {
                // Checking the mode button ties it to the swatch button, so clicking the single
                // swatch also selects single-color breathing.
                RbtnSingle_Breathing.IsChecked = true;
                // BreathingColor_Single holds R, G and B at indexes 0, 1 and 2, as do the two
                // double color arrays.
                m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0]);
                m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1]);
                m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2]);

                // Here the row of iCEColorLevel1 is the list index, while inifunction writes rows
                // by its iCount argument.
                iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0];
                iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1];
                iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2];
                SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0], m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1], m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2]);

                // The swatch is the element named "Rect" inside the button's control template. If
                // the template has no such Rectangle, `as` gives null and setting Fill throws,
                // because this handler has no try block.
                Rectangle rectBreathingColorBlock_Single = RbtnSingleColor_Breathing.Template.FindName("Rect", RbtnSingleColor_Breathing) as Rectangle;
                // Convert.ToByte throws OverflowException for values outside 0..255, so the stored
                // components must stay in that range.
                rectBreathingColorBlock_Single.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0]),
                                                              Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1]),
                                                              Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2])));
            }
            if ((RbtnDouble_Breathing.IsChecked == true) || (RbtnDoubleColor01_Breathing.IsChecked == true) || (RbtnDoubleColor02_Breathing.IsChecked == true))
            {
                // Only one double color is applied per call, and Double01 takes precedence if both
                // swatches report checked. Color 01 is cached in iCEColorLevel1 and color 02 in
                // iCEColorLevel2.
                if (RbtnDoubleColor01_Breathing.IsChecked == true)
                {
                    RbtnDouble_Breathing.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2]);

                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0], m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1], m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2]);

                    Rectangle rectBreathingColorBlock_Double01 = RbtnDoubleColor01_Breathing.Template.FindName("Rect", RbtnDoubleColor01_Breathing) as Rectangle;
                    rectBreathingColorBlock_Double01.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0]),
                                                              Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1]),
                                                              Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2])));
                }
                else if (RbtnDoubleColor02_Breathing.IsChecked == true)
                {
                    RbtnDouble_Breathing.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2]);

                    // The second breathing color goes into iCEColorLevel2, matching the slot
                    // inifunction fills for double breathing.
                    iCEColorLevel2[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0];
                    iCEColorLevel2[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1];
                    iCEColorLevel2[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0], m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1], m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2]);

                    Rectangle rectBreathingColorBlock_Double02 = RbtnDoubleColor02_Breathing.Template.FindName("Rect", RbtnDoubleColor02_Breathing) as Rectangle;
                    rectBreathingColorBlock_Double02.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0]),
                                                              Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1]),
                                                              Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2])));
                }
            }
        }

        /// <summary>
        /// Each test stands alone, so when several buttons report checked the last match wins. When
        /// none is checked, byteBrightness keeps its old value.
        /// </summary>
        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RBtnBreathingBrightness_0.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            if (RBtnBreathingBrightness_25.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            if (RBtnBreathingBrightness_50.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            if (RBtnBreathingBrightness_75.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            if (RBtnBreathingBrightness_100.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }

        /// <summary>
        /// Breathing duration is stored in iSpeed as 15, 30 or 45, larger for a longer duration.
        /// iSpeed therefore has a different scale for each effect: color cycle uses 0..2 and wave
        /// uses 14..4.
        /// </summary>
        private void BreathingDuration_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RbtnSpeedShort_DURATION_Breathing.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 15;
            if (RbtnSpeedMedium_DURATION_Breathing.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 30;
            if (RbtnSpeedLong_DURATION_Breathing.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 45;
        }

        /// <summary>
        /// The speed changes only when the sender is that speed button and it is checked, so events
        /// from other buttons sharing this handler leave iSpeed alone. Brightness is read again
        /// from the brightness buttons on every call, whatever the sender.
        /// </summary>
        private void OnCheck_RadioButton_ColorCycle(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((sender as RadioButton) == rbSpeed_Slow_ColorCycle)
                {
                    if (rbSpeed_Slow_ColorCycle.IsChecked == true)
                    {
                        // Color cycle speeds are 0 for slow, 1 for normal and 2 for fast, so here
                        // a larger value means faster.
                        m_settings[lvEffect.SelectedIndex].iSpeed = 0;
                    }
                }

                if ((sender as RadioButton) == rbSpeed_Normal_ColorCycle)
                {
                    if (rbSpeed_Normal_ColorCycle.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 1;
                    }
                }

                if ((sender as RadioButton) == rbSpeed_Fast_ColorCycle)
                {
                    if (rbSpeed_Fast_ColorCycle.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 2;
                    }
                }

                if (RBtnColorCycleBrightness_0.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
                if (RBtnColorCycleBrightness_25.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
                if (RBtnColorCycleBrightness_50.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
                if (RBtnColorCycleBrightness_75.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
                if (RBtnColorCycleBrightness_100.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;

                // This line runs only after every assignment above has succeeded. An exception,
                // such as the one indexing m_settings with SelectedIndex -1 when nothing is
                // selected, is logged through OutputDebugString and leaves btnSave as it was.
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_Effect][OnCheck_RadioButton_ColorCycle] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// A click on the wave picker turns the picker's position into RGB: HSLtoRGB on the
        /// selected entry's m_colorPicker is given the saturation and brightness slider values. The
        /// result is written to the RGB inputs, to m_settings iColor and back to the HSL controls.
        /// </summary>
        private void OnMouseLeftButtonDown_Wave(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // While m_bUsingPicker is true, OnTextChanged_Wave skips its negative-value and
                // triangle checks, so values set from the picker are not reverted.
                m_bUsingPicker = true;
                ColorElements pixel = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(pixel.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(pixel.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(pixel.B));

                // iColor keeps R, G and B at indexes 0..2; inifunction reads it for effect 0.
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(pixel.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(pixel.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(pixel.B);

                SetHSLParamsFromRGB(Convert.ToInt32(pixel.R), Convert.ToInt32(pixel.G), Convert.ToInt32(pixel.B));

                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_Effect][OnMouseLeftButtonDown_Wave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Does the same work as the mouse-down handler, but only while the left button is held, so
        /// dragging across the picker updates the color continuously.
        /// </summary>
        private void OnPreviewMouseMove_Wave(object sender, MouseEventArgs e)
        {
            try
            {
                // A move with the button up returns at once and changes nothing.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }

                m_bUsingPicker = true;
                ColorElements pixel = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(pixel.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(pixel.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(pixel.B));

                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(pixel.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(pixel.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(pixel.B);

                SetHSLParamsFromRGB(Convert.ToInt32(pixel.R), Convert.ToInt32(pixel.G), Convert.ToInt32(pixel.B));

                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_Effect][OnPreviewMouseMove_Wave] Exception: " + ex.Message.ToString());
            }
        }

        private void OnClick_Wave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the user types into the wave RGB inputs, the new color is kept only if it maps
        /// inside the picker's triangle. Otherwise the last accepted values m_iLastColorR_Wave, G
        /// and B are restored.
        /// </summary>
        private void OnTextChanged_Wave(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Both refreshes run on every change, including changes from the picker and
                // reverts.
                waveColorPatternRBtnColor();

                GradientSlider();

                if (m_bUsingPicker == false)
                {
                    // A negative component is replaced by the whole last accepted color before the
                    // triangle test.
                    if (ucColorR_Wave.getValue() < 0 || ucColorG_Wave.getValue() < 0 || ucColorB_Wave.getValue() < 0)
                    {
                        ucColorR_Wave.setValue(m_iLastColorR_Wave);
                        ucColorG_Wave.setValue(m_iLastColorG_Wave);
                        ucColorB_Wave.setValue(m_iLastColorB_Wave);
                    }

                    Point pixel = ucColorPicker_Wave.RGBtoHSL(ucColorR_Wave.getValue(), ucColorG_Wave.getValue(), ucColorB_Wave.getValue());
                    // RGBtoHSL gives a point in the picker. X must lie between two bounds that
                    // depend on Y, and Y must lie between 0 and TriangleGrid.Height. Worked
                    // example: at Y = 0, both bounds round to 47, so only X = 47 passes; at Y =
                    // 20, the lower bound is Round(61.4 / 1.732) = 35 and the upper bound is
                    // Round(101.404 / 1.732) = 59, so X must be 35..59.
                    if ((pixel.X >= (Math.Round((81.4 - pixel.Y) / 1.732, 0)))
                        && (pixel.X <= (Math.Round((pixel.Y + 81.404) / 1.732, 0)))
                        && (pixel.Y >= 0)
                        && (pixel.Y <= ucColorPicker_Wave.TriangleGrid.Height))
                    {
                        // Accepted values become the fallback for later negative or
                        // out-of-triangle input.
                        m_iLastColorR_Wave = ucColorR_Wave.getValue();
                        m_iLastColorG_Wave = ucColorG_Wave.getValue();
                        m_iLastColorB_Wave = ucColorB_Wave.getValue();
                    }
                    else
                    {
                        // When bDoNotTriggerTextChange is set on the R input, an out-of-triangle
                        // value stays in place and the return also skips enabling btnSave.
                        if (ucColorR_Wave.bDoNotTriggerTextChange)
                            return;
                        ucColorR_Wave.setValue(m_iLastColorR_Wave);
                        ucColorG_Wave.setValue(m_iLastColorG_Wave);
                        ucColorB_Wave.setValue(m_iLastColorB_Wave);
                    }
                }
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_Effect][OnTextChanged_Wave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The preview mouse flags mark a user drag, so ValueChanged recomputes RGB only while the
        /// left button is down on the slider, not on value changes made while it is up.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Wave(object sender, MouseButtonEventArgs e) { m_sliderS_LMouseDown_Wave = true; }

        private void slider_S_PreviewMouseLeftButtonUp_Wave(object sender, MouseButtonEventArgs e) { m_sliderS_LMouseDown_Wave = false; }

        /// <summary>
        /// During a drag, rebuilds RGB from the hue text and both slider values, then dims the
        /// picker when the result is gray.
        /// </summary>
        private void slider_Saturation_Wave_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The flag is cleared on every value change, even when the slider is not being
            // dragged.
            Lighting.getInstance().m_bColorPicker = false;

            if (m_sliderS_LMouseDown_Wave)
            {
                double H;
                // If the hue text is not a number, nothing is recomputed for this change.
                if (!double.TryParse(ucColorH_Wave.tbColor.Text, out H))
                    return;
                SetRGBParamsFromHSL(H, slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);
                // Convert.ToInt32 rounds half to even, so a hue of 12.5 shows as 12 and 13.5 as
                // 14.
                int iSyncHueValue = Convert.ToInt32(H);
                TbWaveHue.Text = Convert.ToString(iSyncHueValue);

                // When R, G and B are equal the color is gray and has no hue to pick, so the
                // picker is disabled and shown at 0.3 opacity until the color has a hue again.
                if ((ucColorR_Wave.getValue() == ucColorG_Wave.getValue()) && (ucColorG_Wave.getValue() == ucColorB_Wave.getValue()))
                {
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    ucColorPicker_Wave.IsEnabled = true;
                    ucColorPicker_Wave.Opacity = 1.0;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Wave(object sender, MouseButtonEventArgs e) { m_sliderB_LMouseDown_Wave = true; }

        private void slider_B_PreviewMouseLeftButtonUp_Wave(object sender, MouseButtonEventArgs e) { m_sliderB_LMouseDown_Wave = false; }

        /// <summary>
        /// Handles the brightness slider the same way as the saturation slider, and adds a check
        /// for pure white or black.
        /// </summary>
        private void slider_Brighness_Wave_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;

            if (m_sliderB_LMouseDown_Wave)
            {
                double H;
                if (!double.TryParse(ucColorH_Wave.tbColor.Text, out H))
                    return;
                SetRGBParamsFromHSL(H, slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);
                int iSyncHueValue = Convert.ToInt32(H);
                TbWaveHue.Text = Convert.ToString(iSyncHueValue);

                // At 255,255,255 or 0,0,0 saturation cannot change the color, so the saturation
                // slider is disabled as well as the picker. Any other value turns it back on
                // before the gray test.
                if (((ucColorR_Wave.getValue() == 255) && (ucColorG_Wave.getValue() == 255) && (ucColorB_Wave.getValue() == 255))
                    || ((ucColorR_Wave.getValue() == 0) && (ucColorG_Wave.getValue() == 0) && (ucColorB_Wave.getValue() == 0)))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;

                    if ((ucColorR_Wave.getValue() == ucColorG_Wave.getValue()) && (ucColorG_Wave.getValue() == ucColorB_Wave.getValue()))
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1.0;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the wave color mode: iTypeRandom is 0 for single and 1 for random.
        /// </summary>
        private void WaveColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Lighting.getInstance().m_bColorPicker = true;

                // btnSave is enabled only when m_bLoadProfile is true, so selections made while
                // that flag is false do not enable saving.
                if (m_bLoadProfile == true)
                    btnSave.IsEnabled = true;

                if (RbtnSingle_Wave.IsChecked == true)
                {
                    // Only the single choice hides mask_Wave; the random branch leaves the mask's
                    // visibility as it is.
                    mask_Wave.Visibility = System.Windows.Visibility.Hidden;
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                }
                if (RbtnRandom_Wave.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Lighting][OnCheck_RadioButton_Wave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the wave direction code to byteDirection: left is 0x04, right is 0x00 and split
        /// is 0x08.
        /// </summary>
        private void WaveDiraction_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RbtnDiractionLeft_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 0x04;
            if (RbtnDiractionRight_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 0x00;
            if (RbtnDiractionSplit_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 0x08;
        }

        /// <summary>
        /// Same mapping as the breathing brightness handler, with 0 for the lowest option and the
        /// Brightness_ constants for the others.
        /// </summary>
        private void WaveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RBtnWaveBrightness_0.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            if (RBtnWaveBrightness_25.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            if (RBtnWaveBrightness_50.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            if (RBtnWaveBrightness_75.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            if (RBtnWaveBrightness_100.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }

        /// <summary>
        /// Wave speed is stored inverted: slow is 14, medium 9 and fast 4, so a smaller iSpeed
        /// means a faster wave.
        /// </summary>
        private void WaveSpeed_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RbtnSpeedSlow_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 14;
            if (RbtnSpeedMedium_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 9;
            if (RbtnSpeedFast_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 4;
        }

        /// <summary>
        /// Fills slot iCount of the effect and color arrays from the selected list entry. The
        /// effect number comes from m_Effect(), which can be called up to four times. Only 0, 1, 2
        /// and 4 are recognised. For any other value, the incoming iEffect argument picks the
        /// switch case, and ProtocolDefine.iEffect and iEffect_Number are not written.
        /// </summary>
        private void inifunction(int iProfile, int iEffect, int iCount)
        {
            //Select Effect
            if (m_Effect() == 0)
            {
                iEffect = 0;
                ProtocolDefine.iEffect = 0;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 1)
            {
                iEffect = 1;
                ProtocolDefine.iEffect = 1;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 2)
            {
                iEffect = 2;
                ProtocolDefine.iEffect = 2;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 4)
            {
                iEffect = 4;
                ProtocolDefine.iEffect = 4;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }

            //Select Type
            switch (iEffect)
            {
                // Effect 0 stores its group as SelectedIndex + 1, while the other effects store
                // SelectedIndex itself; with entry 2 selected, this case stores 3 and the wave
                // case stores 2.
                case 0:
                    //Select Group
                    iStatic_Group = (lvEffect.SelectedIndex) + 1;
                    iEffect_Group[iCount] = iStatic_Group;

                    // Effect 0 takes its color from m_settings iColor, which the wave picker
                    // handlers also write; the second color and the background are zeroed.
                    iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].iColor[0];
                    iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].iColor[1];
                    iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].iColor[2];
                    iCEColorLevel2[iCount, 0] = 0;
                    iCEColorLevel2[iCount, 1] = 0;
                    iCEColorLevel2[iCount, 2] = 0;
                    iCEBackgroundColor[iCount, 0] = 0;
                    iCEBackgroundColor[iCount, 1] = 0;
                    iCEBackgroundColor[iCount, 2] = 0;
                    break;

                case 1:
                    //Select Group
                    iBreath_Group = (lvEffect.SelectedIndex);
                    iEffect_Group[iCount] = iBreath_Group;

                    // If neither single nor double breathing is checked, only the group is written
                    // and the slot keeps its earlier colors.
                    if (RbtnSingle_Breathing.IsChecked == true)
                    {
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2];
                        iCEColorLevel2[iCount, 0] = 0;
                        iCEColorLevel2[iCount, 1] = 0;
                        iCEColorLevel2[iCount, 2] = 0;
                        iCEBackgroundColor[iCount, 0] = 0;
                        iCEBackgroundColor[iCount, 1] = 0;
                        iCEBackgroundColor[iCount, 2] = 0;
                    }
                    else if (RbtnDouble_Breathing.IsChecked == true)
                    {
                        // Double breathing fills both color levels from the two stored breathing
                        // colors; the background is zeroed.
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2];
                        iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0];
                        iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1];
                        iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2];
                        iCEBackgroundColor[iCount, 0] = 0;
                        iCEBackgroundColor[iCount, 1] = 0;
                        iCEBackgroundColor[iCount, 2] = 0;
                    }
                    break;

                case 2:
                    //Select Group
                    iColorcycle_Group = (lvEffect.SelectedIndex);
                    iEffect_Group[iCount] = iColorcycle_Group;

                    // Color cycle supplies no colors, so all three color triples in the slot are
                    // zeroed.
                    iCEColorLevel1[iCount, 0] = 0;
                    iCEColorLevel1[iCount, 1] = 0;
                    iCEColorLevel1[iCount, 2] = 0;
                    iCEColorLevel2[iCount, 0] = 0;
                    iCEColorLevel2[iCount, 1] = 0;
                    iCEColorLevel2[iCount, 2] = 0;
                    iCEBackgroundColor[iCount, 0] = 0;
                    iCEBackgroundColor[iCount, 1] = 0;
                    iCEBackgroundColor[iCount, 2] = 0;
                    iCount++;
                    break;

                case 4:
                    //Select Group
                    iWave_Group = (lvEffect.SelectedIndex);
                    iEffect_Group[iCount] = iWave_Group;

                    // Wave reads level 1 straight from the wave RGB inputs rather than from
                    // m_settings. Level 2 and the background are not written, so they keep
                    // whatever the slot held before.
                    iCEColorLevel1[iCount, 0] = ucColorR_Wave.getValue();
                    iCEColorLevel1[iCount, 1] = ucColorG_Wave.getValue();
                    iCEColorLevel1[iCount, 2] = ucColorB_Wave.getValue();
                    break;
            }
        }
    }
}
