/*
 * Event handlers for the breathing, color cycle, wave and ripple sections of the Lighting control.
 * They respond to radio button checks, edits in the RGB boxes, mouse use on the color pickers and
 * slider drags. In response they enable Save, copy stored or picked colors into the RGB boxes, and
 * turn the saturation slider and picker on or off depending on whether the color is gray. The
 * handlers coordinate through shared fields. m_bColorPicker, m_bBreathingClick and m_bUsingPicker
 * are raised while other handlers may run, the slider mouse-down flags gate the ValueChanged
 * handlers, and m_iLastColor* hold the last accepted wave and ripple colors. A slider's
 * PreviewMouseLeftButtonDown has to set its flag before ValueChanged will push the slider value
 * into RGB.
 */
namespace IxdaDex
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Microsoft.Win32;
    
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        #region IDLE Light Level

        /// <summary>
        /// Handles the Single, Double and Random mode buttons for breathing. The first block runs
        /// only when the sender is RbtnSingle_Breathing and it is checked, and it loads the stored
        /// single color into the editor. The three mode blocks after it run for any sender and set
        /// which controls are enabled for whichever mode is checked.
        /// </summary>
        private void BreathingColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            // Raised here for every sender. The wave and ripple slider ValueChanged handlers in
            // this file set it back to false.
            m_bColorPicker = true;

            // Save is enabled only when m_bLoadProfile is true; otherwise this handler leaves Save
            // as it was.
            if (m_bLoadProfile)
                BtnSave.IsEnabled = true;

            // Cleared first and set again only inside the block that writes the stored color into
            // the controls. It is cleared again afterwards, so it is true only while that block
            // runs.
            m_bBreathingClick = false;

            if (sender == RbtnSingle_Breathing)
            {
                if (RbtnSingle_Breathing.IsChecked == true)
                {
                    m_bBreathingClick = true;
                    m_bColorPicker = true;

                    // The stored single color goes to SetHSLParamsFromRGB before the RGB boxes are
                    // written, so that call sees the stored values rather than the boxes' current
                    // text.
                    SetHSLParamsFromRGB(m_setting.BreathingColor_Single[0], m_setting.BreathingColor_Single[1], m_setting.BreathingColor_Single[2]);

                    // Convert.ToByte throws OverflowException for a component outside 0 to 255.
                    // This handler has no try/catch, so such a stored value ends the handler at
                    // this line.
                    RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.BreathingColor_Single[0]), Convert.ToByte(m_setting.BreathingColor_Single[1]), Convert.ToByte(m_setting.BreathingColor_Single[2])));

                    // Only the R box gets this flag, and nothing in this handler clears it. The
                    // wave and ripple text handlers read the same kind of flag, on their own R
                    // boxes only.
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Single[0]));
                    ucColorG_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Single[1]));
                    ucColorB_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Single[2]));

                    // Pure white (255,255,255) and pure black (0,0,0) disable both the saturation
                    // slider and the picker, and hide the picker's circle.
                    if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                        (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                    {
                        slider_Saturation_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Breathing.IsEnabled = true;

                        // Any other gray, for example (128,128,128), keeps saturation enabled but
                        // disables the picker, because an equal R, G and B has no hue to place on
                        // it.
                        if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                        {
                            ucColorPicker_Breathing.IsEnabled = false;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Breathing.IsEnabled = true;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
            }

            m_bBreathingClick = false;

            // The single-mode settings are recomputed from the stored values rather than from the
            // boxes. For (0,0,0), both the picker and saturation end up disabled. For
            // (128,128,128), the picker is disabled and saturation is enabled. For (255,0,0), both
            // are enabled.
            if (RbtnSingle_Breathing.IsChecked == true)
            {
                // Checks the single swatch and unchecks both double swatches, so only one swatch
                // stays selected while in single mode.
                RbtnSingleColor_Breathing.IsChecked = true;
                RbtnDoubleColor01_Breathing.IsChecked = false;
                RbtnDoubleColor02_Breathing.IsChecked = false;
                int iSingleR = Convert.ToInt32(m_setting.BreathingColor_Single[0]);
                int iSingleG = Convert.ToInt32(m_setting.BreathingColor_Single[1]);
                int iSingleB = Convert.ToInt32(m_setting.BreathingColor_Single[2]);
                bool bSingleGray = (iSingleR == iSingleG && iSingleG == iSingleB);
                ucColorPicker_Breathing.IsEnabled = !bSingleGray;
                ucColorPicker_Breathing.CircleRGB.Visibility = bSingleGray ? Visibility.Hidden : Visibility.Visible;

                slider_Brighness_Breathing.IsEnabled = true;
                // Saturation is disabled only for a gray at an extreme. For 0 or 255 with R=G=B it
                // is disabled; for 128 with R=G=B it stays enabled.
                slider_Saturation_Breathing.IsEnabled = !(bSingleGray && (iSingleR == 0 || iSingleR == 255));

                BtnBreathingImglight_r.IsEnabled = true;
                BtnBreathingImglight_g.IsEnabled = true;
                BtnBreathingImglight_b.IsEnabled = true;

                // LightGray marks the hue and RGB text as active; random mode below switches them
                // to Gray.
                TbBreathingHue.Foreground = System.Windows.Media.Brushes.LightGray;

                ucColorR_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                ucColorG_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                ucColorB_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
            }

            // Double mode selects the first double swatch and enables the picker and saturation
            // without any gray test. A gray stored double color therefore still leaves the picker
            // enabled here.
            if (RbtnDouble_Breathing.IsChecked == true)
            {
                // The second double swatch is not unchecked here, unlike the swatches in the
                // single branch.
                RbtnDoubleColor01_Breathing.IsChecked = true;
                ucColorPicker_Breathing.IsEnabled = true;
                ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;

                slider_Brighness_Breathing.IsEnabled = true;
                slider_Saturation_Breathing.IsEnabled = true;

                BtnBreathingImglight_r.IsEnabled = true;
                BtnBreathingImglight_g.IsEnabled = true;
                BtnBreathingImglight_b.IsEnabled = true;
                
                TbBreathingHue.Foreground = System.Windows.Media.Brushes.LightGray;

                ucColorR_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                ucColorG_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                ucColorB_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
            }

            // Random mode unchecks every swatch, disables the picker, both sliders and the r/g/b
            // image buttons, and dims the text to Gray.
            if (RbtnRandom_Breathing.IsChecked == true)
            {
                RbtnSingleColor_Breathing.IsChecked = false;
                RbtnDoubleColor01_Breathing.IsChecked = false;
                RbtnDoubleColor02_Breathing.IsChecked = false;
                ucColorPicker_Breathing.IsEnabled = false;
                ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;

                slider_Brighness_Breathing.IsEnabled = false;
                slider_Saturation_Breathing.IsEnabled = false;

                BtnBreathingImglight_r.IsEnabled = false;
                BtnBreathingImglight_g.IsEnabled = false;
                BtnBreathingImglight_b.IsEnabled = false;

                TbBreathingHue.Foreground = System.Windows.Media.Brushes.Gray;

                ucColorR_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                ucColorG_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                ucColorB_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
            }
        }

        /// <summary>
        /// Handles the three breathing color swatches. Each checked swatch first checks its mode
        /// button (Single for the single swatch, Double for both double swatches). It then loads
        /// its own stored color through the same steps as the single branch of
        /// BreathingColorLevel_Checked. Only the array read differs between the three blocks.
        /// </summary>
        private void BreathingColor_Checked(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true;

            if (m_bLoadProfile)
                BtnSave.IsEnabled = true;

            m_bBreathingClick = false;

            if (sender == RbtnSingleColor_Breathing)
            {
                if (RbtnSingleColor_Breathing.IsChecked == true)
                {
                    // Setting IsChecked to true raises that button's Checked event when it was not
                    // already checked, so any handler attached to it runs before the rest of this
                    // block.
                    RbtnSingle_Breathing.IsChecked = true;
                    m_bBreathingClick = true;
                    m_bColorPicker = true;

                    // The colors and gray rules below mirror the single-mode load: white or black
                    // disables saturation and the picker, and another gray disables only the
                    // picker.
                    SetHSLParamsFromRGB(m_setting.BreathingColor_Single[0], m_setting.BreathingColor_Single[1], m_setting.BreathingColor_Single[2]);

                    RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.BreathingColor_Single[0]), Convert.ToByte(m_setting.BreathingColor_Single[1]), Convert.ToByte(m_setting.BreathingColor_Single[2])));

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Single[0]));
                    ucColorG_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Single[1]));
                    ucColorB_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Single[2]));

                    if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                        (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                    {
                        slider_Saturation_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Breathing.IsEnabled = true;

                        if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                        {
                            ucColorPicker_Breathing.IsEnabled = false;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Breathing.IsEnabled = true;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
            }

            if (sender == RbtnDoubleColor01_Breathing)
            {
                if (RbtnDoubleColor01_Breathing.IsChecked == true)
                {
                    // Both double swatches check RbtnDouble_Breathing, so picking either one
                    // switches the section to double mode.
                    RbtnDouble_Breathing.IsChecked = true;
                    m_bBreathingClick = true;
                    m_bColorPicker = true;

                    // The first double swatch reads BreathingColor_Double01. Each component must
                    // fit in a byte for the Convert.ToByte calls below.
                    SetHSLParamsFromRGB(m_setting.BreathingColor_Double01[0], m_setting.BreathingColor_Double01[1], m_setting.BreathingColor_Double01[2]);

                    RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.BreathingColor_Double01[0]), Convert.ToByte(m_setting.BreathingColor_Double01[1]), Convert.ToByte(m_setting.BreathingColor_Double01[2])));

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Double01[0]));
                    ucColorG_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Double01[1]));
                    ucColorB_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Double01[2]));

                    if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                        (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                    {
                        slider_Saturation_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Breathing.IsEnabled = true;

                        if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                        {
                            ucColorPicker_Breathing.IsEnabled = false;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Breathing.IsEnabled = true;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
            }

            if (sender == RbtnDoubleColor02_Breathing)
            {
                if (RbtnDoubleColor02_Breathing.IsChecked == true)
                {
                    // The second double swatch takes the same path, reading
                    // BreathingColor_Double02 instead.
                    RbtnDouble_Breathing.IsChecked = true;
                    m_bBreathingClick = true;
                    m_bColorPicker = true;

                    SetHSLParamsFromRGB(m_setting.BreathingColor_Double02[0], m_setting.BreathingColor_Double02[1], m_setting.BreathingColor_Double02[2]);

                    RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.BreathingColor_Double02[0]), Convert.ToByte(m_setting.BreathingColor_Double02[1]), Convert.ToByte(m_setting.BreathingColor_Double02[2])));

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Double02[0]));
                    ucColorG_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Double02[1]));
                    ucColorB_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Double02[2]));

                    if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                        (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                    {
                        slider_Saturation_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Breathing.IsEnabled = true;

                        if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                        {
                            ucColorPicker_Breathing.IsEnabled = false;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Breathing.IsEnabled = true;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
            }


            // Cleared after whichever swatch block ran, so m_bBreathingClick is true only while a
            // stored color is being written into the controls.
            m_bBreathingClick = false;
        }

        /// <summary>
        /// Brightness and duration choices enable Save without checking m_bLoadProfile, unlike the
        /// color handlers above.
        /// </summary>
        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        private void BreathingDuration_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        #endregion IDLE Light Level

        #region Color Cycle

        /// <summary>
        /// Color cycle brightness and speed choices also enable Save unconditionally.
        /// </summary>
        private void ColorCycleBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        private void ColorCycleSpeed_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        #endregion

        // Wave

        #region Type of Color Options

        private void OnTextChanged_Wave(object Sender, TextChangedEventArgs e)
        {
            // Runs on each change in the wave RGB boxes. It refreshes the swatch and gradient,
            // then checks the typed color against the picker. A color that maps inside the picker
            // is remembered; one that maps outside is replaced by the last remembered color. Any
            // exception is written to the debug output and otherwise ignored.
            try
            {
                if(m_bLoadProfile)
                    BtnSave.IsEnabled = true;

                // The swatch and gradient refresh before the check below, so they are drawn from
                // the values as typed, even ones that are then reverted.
                waveColorPatternRBtnColor();
                GradientSlider();

                // While m_bUsingPicker is true the picker handlers are writing the boxes, and
                // these checks are skipped.
                if (m_bUsingPicker == false)
                {
                    // A negative value from any box restores all three boxes from the last
                    // accepted wave color.
                    if (ucColorR_Wave.getValue() < 0 || ucColorG_Wave.getValue() < 0 || ucColorB_Wave.getValue() < 0)
                    {
                        ucColorR_Wave.setValue(m_iLastColorR_Wave);
                        ucColorG_Wave.setValue(m_iLastColorG_Wave);
                        ucColorB_Wave.setValue(m_iLastColorB_Wave);
                    }

                    Point Pos = new Point();

                    // RGBtoHSL returns a Point in the picker's space. Only its Y coordinate is
                    // tested against the height of TriangleGrid.
                    Pos = ucColorPicker_Wave.RGBtoHSL(Convert.ToInt32(ucColorR_Wave.getValue()), Convert.ToInt32(ucColorG_Wave.getValue()), Convert.ToInt32(ucColorB_Wave.getValue()));

                    // A Y from 0 up to and including TriangleGrid.Height is accepted, and the
                    // current values become the fallback for later rejected edits.
                    if (Pos.Y >= 0d && Pos.Y <= ucColorPicker_Wave.TriangleGrid.Height)
                    {
                        m_iLastColorR_Wave = ucColorR_Wave.getValue();
                        m_iLastColorG_Wave = ucColorG_Wave.getValue();
                        m_iLastColorB_Wave = ucColorB_Wave.getValue();                                                      
                    }
                    else
                    {
                        // When the R box carries bDoNotTriggerTextChange, an out-of-range color is
                        // left in the boxes instead of being reverted.
                        if (ucColorR_Wave.bDoNotTriggerTextChange)
                            return;

                        ucColorR_Wave.setValue(m_iLastColorR_Wave);
                        ucColorG_Wave.setValue(m_iLastColorG_Wave);
                        ucColorB_Wave.setValue(m_iLastColorB_Wave);
                    }
                }

            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnTextChanged_Wave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the color under the picker into the wave RGB boxes. m_bUsingPicker is held true
        /// around the writes so OnTextChanged_Wave skips its checks. If a call throws, control goes
        /// to the catch and m_bUsingPicker stays true.
        /// </summary>
        private void OnMouseLeftButtonDown_Wave(object sender, MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;

                // HSLtoRGB receives only saturation and brightness from the sliders; any hue comes
                // from the picker control itself.
                ColorElements color = ucColorPicker_Wave.HSLtoRGB(slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);
                ucColorR_Wave.setValue(Convert.ToInt32(color.R));
                ucColorG_Wave.setValue(Convert.ToInt32(color.G));
                ucColorB_Wave.setValue(Convert.ToInt32(color.B));
                
                // Passes the picked color to SetHSLParamsFromRGB after the boxes are written.
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_Wave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Does the same as the mouse-down handler on each move, but only while the left button is
        /// held. A move with the button up returns before touching m_bUsingPicker.
        /// </summary>
        private void OnPreviewMouseMove_Wave(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }

                m_bUsingPicker = true;

                ColorElements color = ucColorPicker_Wave.HSLtoRGB(slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);
                ucColorR_Wave.setValue(Convert.ToInt32(color.R));
                ucColorG_Wave.setValue(Convert.ToInt32(color.G));
                ucColorB_Wave.setValue(Convert.ToInt32(color.B));

                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_Wave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The slider mouse-down and mouse-up handlers bracket a drag. The matching ValueChanged
        /// handler recomputes RGB only while the flag is true, so setting Value in code does not
        /// rewrite the boxes.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Wave(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Wave = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Wave(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Wave = false;
        }

        /// <summary>
        /// Clears m_bColorPicker on every value change, including changes made in code. Only during
        /// a drag does it rebuild RGB from the hue box and both sliders.
        /// </summary>
        private void slider_Saturation_Wave_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Double> e)
        {
            m_bColorPicker = false;

            if (m_sliderS_LMouseDown_Wave == true)
            {
                double h;
                // If the hue box text does not parse as a double, the handler returns and the RGB
                // boxes keep their values.
                if (!double.TryParse(ucColorH_Wave.tbColor.Text, out h)) return;
                SetRGBParamsFromHSL(h, slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);

                // Convert.ToInt32 on a double rounds to the nearest integer, with halves going to
                // the even one. A hue of 120.5 shows as 120, and 121.5 shows as 122.
                int iH = Convert.ToInt32(h);
                TbWaveHue.Text = Convert.ToString(iH);

                // This handler tests only for gray. The white/black rule that also disables
                // saturation lives in the brightness handler below.
                if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                {
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Wave.IsEnabled = true;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Wave(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Wave = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Wave(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Wave = false;
        }

        /// <summary>
        /// Brightness drags rebuild RGB the same way as saturation drags and then apply the full
        /// gray rules to the result.
        /// </summary>
        private void slider_Brighness_Wave_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Double> e)
        {
            m_bColorPicker = false;

            if (m_sliderB_LMouseDown_Wave == true)
            {
               double h;
               if (!double.TryParse(ucColorH_Wave.tbColor.Text, out h)) return;
                SetRGBParamsFromHSL(h, slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);

                int iH = Convert.ToInt32(h);
                TbWaveHue.Text = Convert.ToString(iH);

                // Dragging brightness to a value that yields (255,255,255) or (0,0,0) disables the
                // saturation slider and the picker. Moving back to a non-gray color re-enables
                // both.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                            (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;

                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }
        #endregion

        #region Radio Button Check Event in CheckBox
        /// <summary>
        /// Wave mode check: sets m_bColorPicker and enables Save when m_bLoadProfile is true. Only
        /// Single mode hides mask_Wave; the other modes leave its visibility unchanged here.
        /// </summary>
        private void WaveColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                m_bColorPicker = true;

                if(m_bLoadProfile)
                    BtnSave.IsEnabled = true;

                if (RbtnSingle_Wave.IsChecked == true)
                {                
                    mask_Wave.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnCheck_RadioButton_Wave] Exception: " + ex.Message.ToString());
            }
        }

        #region Select Wave Direction
        /// <summary>
        /// Direction, brightness, speed and width choices for wave each enable Save without
        /// checking m_bLoadProfile.
        /// </summary>
        private void WaveDiraction_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }
        #endregion

        #region Set Wave Brightness
        private void WaveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }
        #endregion

        #region Set Wave Speed
        private void WaveSpeed_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }
        #endregion

        #region Set Wave Width
        private void WaveWidth_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }
        #endregion
        #endregion

        //Ripple
        #region Type of Color Options

        private void OnTextChanged_Ripple(object Sender, TextChangedEventArgs e)
        {
            // Ripple counterpart of OnTextChanged_Wave. It uses the ripple boxes,
            // RippleColorPatternRBtnColor, ucColorPicker_Ripple and the m_iLastColor*_Ripple
            // fallback. m_bUsingPicker is the same flag the wave handlers use.
            try
            {
                if(m_bLoadProfile)
                    BtnSave.IsEnabled = true;

                // Like the wave version, it also calls GradientSlider before validating.
                RippleColorPatternRBtnColor();
                GradientSlider();

                if (m_bUsingPicker == false)
                {
                    // A negative component restores all three ripple boxes from the last accepted
                    // ripple color.
                    if (ucColorR_Ripple.getValue() < 0 || ucColorG_Ripple.getValue() < 0 || ucColorB_Ripple.getValue() < 0)
                    {
                        ucColorR_Ripple.setValue(m_iLastColorR_Ripple);
                        ucColorG_Ripple.setValue(m_iLastColorG_Ripple);
                        ucColorB_Ripple.setValue(m_iLastColorB_Ripple);
                    }

                    Point Pos = new Point();

                    Pos = ucColorPicker_Ripple.RGBtoHSL(Convert.ToInt32(ucColorR_Ripple.getValue()), Convert.ToInt32(ucColorG_Ripple.getValue()), Convert.ToInt32(ucColorB_Ripple.getValue()));

                    // A Y inside 0 to TriangleGrid.Height records the ripple fallback color. A Y
                    // outside that range reverts to it, unless the ripple R box has
                    // bDoNotTriggerTextChange set.
                    if (Pos.Y >= 0d && Pos.Y <= ucColorPicker_Ripple.TriangleGrid.Height)
                    {
                        m_iLastColorR_Ripple = ucColorR_Ripple.getValue();
                        m_iLastColorG_Ripple = ucColorG_Ripple.getValue();
                        m_iLastColorB_Ripple = ucColorB_Ripple.getValue();
                    }
                    else
                    {
                        if (ucColorR_Ripple.bDoNotTriggerTextChange)
                            return;

                        ucColorR_Ripple.setValue(m_iLastColorR_Ripple);
                        ucColorG_Ripple.setValue(m_iLastColorG_Ripple);
                        ucColorB_Ripple.setValue(m_iLastColorB_Ripple);
                    }                    
                }
            }
            catch (Exception ex)
            {
                // Exceptions are written to the debug output and the edit is otherwise left as it
                // stands.
                OutputDebugString("[CybeLio][Lighting][OnTextChanged_Ripple] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the ripple picker's color into the ripple boxes, with m_bUsingPicker raised so
        /// OnTextChanged_Ripple skips its checks. If a call throws before the end, the flag stays
        /// true.
        /// </summary>
        private void OnMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;

                ColorElements color = ucColorPicker_Ripple.HSLtoRGB(slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);
                ucColorR_Ripple.setValue(Convert.ToInt32(color.R));
                ucColorG_Ripple.setValue(Convert.ToInt32(color.G));
                ucColorB_Ripple.setValue(Convert.ToInt32(color.B));

                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_Ripple] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Repeats the mouse-down update on each move, but only while the left button is pressed.
        /// </summary>
        private void OnPreviewMouseMove_Ripple(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }

                m_bUsingPicker = true;

                ColorElements color = ucColorPicker_Ripple.HSLtoRGB(slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);
                ucColorR_Ripple.setValue(Convert.ToInt32(color.R));
                ucColorG_Ripple.setValue(Convert.ToInt32(color.G));
                ucColorB_Ripple.setValue(Convert.ToInt32(color.B));

                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_Ripple] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Drag flags for the ripple saturation slider. They are separate from the wave flags, so a
        /// drag in one section does not enable updates in the other.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Ripple = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Ripple = false;
        }

        /// <summary>
        /// Recomputes ripple RGB from the ripple hue box and both ripple sliders only during a
        /// drag. An unparsable hue leaves everything unchanged.
        /// </summary>
        private void slider_Saturation_Ripple_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Double> e)
        {
            m_bColorPicker = false;

            if (m_sliderS_LMouseDown_Ripple == true)
            {
                double h;
                if (!double.TryParse(ucColorH_Ripple.tbColor.Text, out h)) return;
                SetRGBParamsFromHSL(h, slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);

                int iH = Convert.ToInt32(h);
                TbRippleHue.Text = Convert.ToString(iH);

                // Only the gray test is applied here: equal R, G and B disables the ripple picker
                // and hides its circle.
                if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                {
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Drag flags for the ripple brightness slider, read by
        /// slider_Brighness_Ripple_ValueChanged.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Ripple = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Ripple = false;
        }

        /// <summary>
        /// Ripple brightness drag. It rebuilds RGB and writes the rounded hue into TbRippleHue,
        /// then applies the same white/black and gray rules as the wave brightness handler.
        /// </summary>
        private void slider_Brighness_Ripple_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Double> e)
        {
            m_bColorPicker = false;

            if (m_sliderB_LMouseDown_Ripple == true)
            {
                double h;
                if (!double.TryParse(ucColorH_Ripple.tbColor.Text, out h)) return;
                SetRGBParamsFromHSL(h, slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);

                int iH = Convert.ToInt32(h);
                TbRippleHue.Text = Convert.ToString(iH);
                
                // White or black disables the ripple saturation slider and picker. Other grays
                // disable only the picker.
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) ||
                            (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;

                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Ripple.IsEnabled = true;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }
        #endregion
    }
}
