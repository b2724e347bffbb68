/*
 * Handles the WPF events for the Lighting control's "Current" and "RainDrop" colour editors: the
 * saturation and brightness sliders, the colour-picker surface, the R/G/B boxes, and the radio
 * buttons that pick a sky or star colour slot. Each slider recomputes RGB only while its
 * PreviewMouseLeftButtonDown/Up pair has set a drag flag. The colour-level radio buttons (off,
 * single, double, random) check or clear the matching swatch buttons. Checking a Current swatch
 * loads that swatch's stored RGB from m_setting into the shared Current editor. For RainDrop,
 * edits in the RGB boxes are written back into the m_setting array of every checked swatch.
 */
namespace IxdaDex
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;

    using Image = System.Windows.Controls.Image;


    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Turns a saturation drag on the Current editor into new RGB values. The hue is read from
        /// the H box and combined with the current saturation and brightness slider values, then
        /// passed to SetRGBParamsFromHSL. m_bColorPicker is cleared first; the level and swatch
        /// handlers below set it back to true.
        /// </summary>
        private void slider_Saturation_Current_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            // The flag is true only between the mouse-down and mouse-up handlers for this slider.
            // Value changes made from code outside a drag therefore skip the recalculation.
            if (m_sliderS_LMouseDown_Current == true)
            {
                double dH;
                // If the hue text is not a number, such as "abc", the handler returns before any
                // colour or hue label changes.
                if (!double.TryParse(ucColorH_Current.tbColor.Text, out dH)) return;
                SetRGBParamsFromHSL(dH, slider_Saturation_Current.Value, slider_Brighness_Current.Value);
                // Convert.ToInt32 rounds to the nearest even integer on a .5 tie, so a hue of
                // 120.5 shows as 120 and 121.5 shows as 122.
                int iColor = Convert.ToInt32(dH);
                TbCurrentHue.Text = Convert.ToString(iColor);

                // Equal R, G and B values make a grey, which has no hue, so the picker is disabled
                // and its marker hidden. For example, 128,128,128 disables the picker, while
                // 128,128,129 enables it again.
                if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                {
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Current.IsEnabled = true;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                }
            }            
        }

        /// <summary>
        /// Marks the start of a brightness drag, which lets slider_Brighness_Current_ValueChanged
        /// act; the mouse-up handler below clears the mark.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Current(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Current = true;
        }
        private void slider_B_PreviewMouseLeftButtonUp_Current(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Current = false;
        }
        /// <summary>
        /// Counterpart of the saturation handler for the Current brightness slider. It also decides
        /// whether the saturation slider stays usable once the new RGB is known.
        /// </summary>
        private void slider_Brighness_Current_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderB_LMouseDown_Current == true)
            {
                double dH;
                if (!double.TryParse(ucColorH_Current.tbColor.Text, out dH)) return;
                SetRGBParamsFromHSL(dH, slider_Saturation_Current.Value, slider_Brighness_Current.Value);
                int iColor = Convert.ToInt32(dH);
                TbCurrentHue.Text = Convert.ToString(iColor);

                // Pure white (255,255,255) and pure black (0,0,0) disable the saturation slider
                // and the picker, because in HSL saturation has no effect at either lightness
                // extreme.
                if (ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255)
                {
                    slider_Saturation_Current.IsEnabled = false;
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else if (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0)
                {
                    slider_Saturation_Current.IsEnabled = false;
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any other colour re-enables saturation. A non-extreme grey such as
                    // 100,100,100 still disables the picker, since it has no hue to point at.
                    slider_Saturation_Current.IsEnabled = true;
                    if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                    {
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Current.IsEnabled = true;
                        ucColorPicker_Current.CircleRGB.Visibility = this.Visibility;
                    }
                }
            }
        }


        /// <summary>
        /// Reacts to the Current sky level radio buttons. The Save button is enabled only when
        /// m_bLoadProfile is true, which is the same rule the other level and swatch handlers
        /// follow.
        /// </summary>
        private void CurrentSky_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true;
            if (m_bLoadProfile == true) BtnSave.IsEnabled = true;


            // Single selects the sky swatch. Off unchecks all four Current swatches, the star ones
            // included. Any other sky level leaves the swatch selection as it is.
            if (RbtnSingle_SkyCurrent.IsChecked == true)
            {
                RbtnSingleColor_StarsCurrent_Sky.IsChecked = true;
            }
            else if (RbtnOff_SkyCurrent.IsChecked == true)
            {
                RbtnSingleColor_StarsCurrent_Sky.IsChecked = false;
                RbtnSingleColor_StarsCurrent_Stars.IsChecked = false;
                RbtnDoubleColor01_StarsCurrent.IsChecked = false;
                RbtnDoubleColor02_StarsCurrent.IsChecked = false;
            }
        }

        /// <summary>
        /// Reacts to the Current stars level radio buttons. Single selects the single star swatch,
        /// Double selects the first of the two double swatches, and Random clears the three star
        /// swatches but leaves the sky swatch alone.
        /// </summary>
        private void CurrentStars_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                m_bColorPicker = true;
                if (m_bLoadProfile == true) BtnSave.IsEnabled = true;

                if (RbtnSingle_StarsCurrent.IsChecked == true)
                {
                    RbtnSingleColor_StarsCurrent_Stars.IsChecked = true;
                }
                else if (RbtnDouble_StarsCurrent.IsChecked == true)
                {
                    RbtnDoubleColor01_StarsCurrent.IsChecked = true;
                }
                else if (RbtnRandom_StarCurrent.IsChecked == true)
                {
                    RbtnSingleColor_StarsCurrent_Stars.IsChecked = false;
                    RbtnDoubleColor01_StarsCurrent.IsChecked = false;
                    RbtnDoubleColor02_StarsCurrent.IsChecked = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to debug output and are not rethrown, so a failing check leaves
                // the UI in whatever state it reached.
                OutputDebugString("[CybeLio][Lighting][OnCheck_RadioButton_StarryNight] Exception: " + ex.Message.ToString());
            }            
        }


        /// <summary>
        /// One handler shared by the four Current swatch radio buttons, and the sender decides
        /// which branch runs. Each branch does the same steps: it checks the matching level button,
        /// feeds the stored RGB to SetHSLParamsFromRGB, paints the swatch, fills the R/G/B boxes,
        /// and then enables or disables the saturation slider and picker.
        /// </summary>
        private void StarsCurrentColor_Checked(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true;
            if (m_bLoadProfile == true) BtnSave.IsEnabled = true;

            // m_bCurrentClick is true only while a branch is loading a swatch. Handlers that run
            // during the setValue calls below see it as true, and it is reset to false at the end
            // of the method.
            m_bCurrentClick = false;

            // Checks IsChecked again, so a call for a button that is not currently checked changes
            // nothing.
            if (sender == RbtnSingleColor_StarsCurrent_Sky)
            {
                if (RbtnSingleColor_StarsCurrent_Sky.IsChecked == true)
                {
                    RbtnSingle_SkyCurrent.IsChecked = true;
                    m_bCurrentClick = true;

                    m_bColorPicker = true;
                    // The stored components are cast to int here but converted with Convert.ToByte
                    // below. A value outside 0–255 makes Convert.ToByte throw OverflowException,
                    // and this method has no catch.
                    SetHSLParamsFromRGB((int)m_setting.Current_Sky[0], (int)m_setting.Current_Sky[1], (int)m_setting.Current_Sky[2]);
                    RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.Current_Sky[0]), Convert.ToByte(m_setting.Current_Sky[1]), Convert.ToByte(m_setting.Current_Sky[2])));

                    // The flag is set only on the R box, before all three boxes receive the
                    // swatch's values.
                    ucColorR_Current.bDoNotTriggerTextChange = true;

                    ucColorR_Current.setValue((int)Convert.ToByte(m_setting.Current_Sky[0]));
                    ucColorG_Current.setValue((int)Convert.ToByte(m_setting.Current_Sky[1]));
                    ucColorB_Current.setValue((int)Convert.ToByte(m_setting.Current_Sky[2]));

                    // The rules match the brightness handler. White and black lock both the
                    // saturation slider and the picker, other greys lock only the picker, and any
                    // other colour unlocks both.
                    if (ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255)
                    {
                        slider_Saturation_Current.IsEnabled = false;
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else if (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0)
                    {
                        slider_Saturation_Current.IsEnabled = false;
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Current.IsEnabled = true;
                        if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                        {
                            ucColorPicker_Current.IsEnabled = false;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Current.IsEnabled = true;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
            }

            // Same sequence for the single star swatch, using m_setting.Current_Stars_Single. It
            // selects RbtnSingle_StarsCurrent so the level buttons agree with the swatch.
            if (sender == RbtnSingleColor_StarsCurrent_Stars)
            {
                if (RbtnSingleColor_StarsCurrent_Stars.IsChecked == true)
                {
                    RbtnSingle_StarsCurrent.IsChecked = true;
                    m_bCurrentClick = true;


                    m_bColorPicker = true;
                    SetHSLParamsFromRGB((int)m_setting.Current_Stars_Single[0], (int)m_setting.Current_Stars_Single[1], (int)m_setting.Current_Stars_Single[2]);
                    RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.Current_Stars_Single[0]), Convert.ToByte(m_setting.Current_Stars_Single[1]), Convert.ToByte(m_setting.Current_Stars_Single[2])));

                    ucColorR_Current.bDoNotTriggerTextChange = true;

                    ucColorR_Current.setValue((int)Convert.ToByte(m_setting.Current_Stars_Single[0]));
                    ucColorG_Current.setValue((int)Convert.ToByte(m_setting.Current_Stars_Single[1]));
                    ucColorB_Current.setValue((int)Convert.ToByte(m_setting.Current_Stars_Single[2]));

                    if (ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255)
                    {
                        slider_Saturation_Current.IsEnabled = false;
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else if (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0)
                    {
                        slider_Saturation_Current.IsEnabled = false;
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Current.IsEnabled = true;
                        if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                        {
                            ucColorPicker_Current.IsEnabled = false;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Current.IsEnabled = true;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
            }

            // Same sequence for the first double-star swatch, reading
            // m_setting.Current_Stars_Double01 and selecting the Double level button.
            if (sender == RbtnDoubleColor01_StarsCurrent)
            {
                if (RbtnDoubleColor01_StarsCurrent.IsChecked == true)
                {
                    RbtnDouble_StarsCurrent.IsChecked = true;
                    m_bCurrentClick = true;


                    m_bColorPicker = true;
                    SetHSLParamsFromRGB((int)m_setting.Current_Stars_Double01[0], (int)m_setting.Current_Stars_Double01[1], (int)m_setting.Current_Stars_Double01[2]);
                    RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.Current_Stars_Double01[0]), Convert.ToByte(m_setting.Current_Stars_Double01[1]), Convert.ToByte(m_setting.Current_Stars_Double01[2])));

                    ucColorR_Current.bDoNotTriggerTextChange = true;

                    ucColorR_Current.setValue((int)Convert.ToByte(m_setting.Current_Stars_Double01[0]));
                    ucColorG_Current.setValue((int)Convert.ToByte(m_setting.Current_Stars_Double01[1]));
                    ucColorB_Current.setValue((int)Convert.ToByte(m_setting.Current_Stars_Double01[2]));

                    if (ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255)
                    {
                        slider_Saturation_Current.IsEnabled = false;
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else if (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0)
                    {
                        slider_Saturation_Current.IsEnabled = false;
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Current.IsEnabled = true;
                        if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                        {
                            ucColorPicker_Current.IsEnabled = false;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Current.IsEnabled = true;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
            }

            // Same sequence for the second double-star swatch. It also selects
            // RbtnDouble_StarsCurrent, so either double swatch implies the Double level.
            if (sender == RbtnDoubleColor02_StarsCurrent)
            {
                if (RbtnDoubleColor02_StarsCurrent.IsChecked == true)
                {
                    RbtnDouble_StarsCurrent.IsChecked = true;
                    m_bCurrentClick = true;


                    m_bColorPicker = true;
                    SetHSLParamsFromRGB((int)m_setting.Current_Stars_Double02[0], (int)m_setting.Current_Stars_Double02[1], (int)m_setting.Current_Stars_Double02[2]);
                    RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.Current_Stars_Double02[0]), Convert.ToByte(m_setting.Current_Stars_Double02[1]), Convert.ToByte(m_setting.Current_Stars_Double02[2])));

                    ucColorR_Current.bDoNotTriggerTextChange = true;

                    ucColorR_Current.setValue((int)Convert.ToByte(m_setting.Current_Stars_Double02[0]));
                    ucColorG_Current.setValue((int)Convert.ToByte(m_setting.Current_Stars_Double02[1]));
                    ucColorB_Current.setValue((int)Convert.ToByte(m_setting.Current_Stars_Double02[2]));
                    if (ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255)
                    {
                        slider_Saturation_Current.IsEnabled = false;
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else if (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0)
                    {
                        slider_Saturation_Current.IsEnabled = false;
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Current.IsEnabled = true;
                        if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                        {
                            ucColorPicker_Current.IsEnabled = false;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Current.IsEnabled = true;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
            }
            // Cleared after all four branches, so the flag is false again whichever sender ran or
            // whether any branch matched.
            m_bCurrentClick = false;
        }

        /// <summary>
        /// Unlike the level and swatch handlers, enables Save without checking m_bLoadProfile.
        /// </summary>
        private void CurrentSpeed_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }


        /// <summary>
        /// Also enables Save without checking m_bLoadProfile.
        /// </summary>
        private void CurrentBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Validates RainDrop R/G/B box edits and stores accepted values. GradientSlider runs on
        /// every change before any filtering. The rest runs only while m_bRainDropClick is false.
        /// </summary>
        private void OnTextChanged_RainDrop(object Sender, TextChangedEventArgs e)
        {
            try
            {
                if (m_bLoadProfile == true) BtnSave.IsEnabled = true;
                GradientSlider();

                if (m_bRainDropClick == false)
                {
                    // If any component is below zero, all three boxes are restored to the last
                    // accepted colour before converting. For example, R=-1 with a last colour of
                    // 10,20,30 resets the boxes to 10,20,30.
                    if (ucColorR_RainDrop.getValue() < 0 || ucColorG_RainDrop.getValue() < 0 || ucColorB_RainDrop.getValue() < 0)
                    {
                        ucColorR_RainDrop.setValue(m_iLastColorR_RainDrop);
                        ucColorG_RainDrop.setValue(m_iLastColorG_RainDrop);
                        ucColorB_RainDrop.setValue(m_iLastColorB_RainDrop);
                    }

                    // RGBtoHSL returns a point on the picker. Its Y value decides whether the
                    // colour is accepted.
                    System.Windows.Point CBPoint = ucColorPicker_RainDrop.RGBtoHSL(ucColorR_RainDrop.getValue(), ucColorG_RainDrop.getValue(), ucColorB_RainDrop.getValue());

                    // A colour is accepted only when Y lies between 0 and TriangleGrid.Height
                    // inclusive. Acceptance makes it the new fallback colour for later rejections.
                    if (CBPoint.Y >= 0 && CBPoint.Y <= ucColorPicker_Current.TriangleGrid.Height)
                    {
                        m_iLastColorR_RainDrop = ucColorR_RainDrop.getValue();
                        m_iLastColorG_RainDrop = ucColorG_RainDrop.getValue();
                        m_iLastColorB_RainDrop = ucColorB_RainDrop.getValue();

                        // The four swatch checks are independent ifs, so every checked swatch gets
                        // the colour and its own m_setting array is overwritten.
                        if (RbtnSingleColor_StarsRainDrop_Sky.IsChecked == true)
                        {
                            // A component above 255 makes Convert.ToByte throw. The catch at the
                            // end logs it, but the m_iLast values have already been updated by
                            // then.
                            RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_RainDrop), Convert.ToByte(m_iLastColorG_RainDrop), Convert.ToByte(m_iLastColorB_RainDrop)));
                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;

                            m_setting.RainDrop_Sky[0] = m_iLastColorR_RainDrop;
                            m_setting.RainDrop_Sky[1] = m_iLastColorG_RainDrop;
                            m_setting.RainDrop_Sky[2] = m_iLastColorB_RainDrop;
                        }

                        if (RbtnSingleColor_StarsRainDrop_Stars.IsChecked == true)
                        {
                            RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_RainDrop), Convert.ToByte(m_iLastColorG_RainDrop), Convert.ToByte(m_iLastColorB_RainDrop)));
                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;


                            m_setting.RainDrop_Stars_Single[0] = m_iLastColorR_RainDrop;
                            m_setting.RainDrop_Stars_Single[1] = m_iLastColorG_RainDrop;
                            m_setting.RainDrop_Stars_Single[2] = m_iLastColorB_RainDrop;
                        }

                        if (RbtnDoubleColor01_StarsRainDrop.IsChecked == true)
                        {
                            RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_RainDrop), Convert.ToByte(m_iLastColorG_RainDrop), Convert.ToByte(m_iLastColorB_RainDrop)));
                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;

                            m_setting.RainDrop_Stars_Double01[0] = m_iLastColorR_RainDrop;
                            m_setting.RainDrop_Stars_Double01[1] = m_iLastColorG_RainDrop;
                            m_setting.RainDrop_Stars_Double01[2] = m_iLastColorB_RainDrop;
                        }

                        if (RbtnDoubleColor02_StarsRainDrop.IsChecked == true)
                        {
                            RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_RainDrop), Convert.ToByte(m_iLastColorG_RainDrop), Convert.ToByte(m_iLastColorB_RainDrop)));
                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;


                            m_setting.RainDrop_Stars_Double02[0] = m_iLastColorR_RainDrop;
                            m_setting.RainDrop_Stars_Double02[1] = m_iLastColorG_RainDrop;
                            m_setting.RainDrop_Stars_Double02[2] = m_iLastColorB_RainDrop;
                        }
                    }
                    else
                    {
                        // A rejected colour is left in the boxes when the R box's
                        // bDoNotTriggerTextChange is set. Otherwise the boxes revert to the last
                        // accepted colour. This handler does not clear the flag.
                        if (ucColorR_RainDrop.bDoNotTriggerTextChange == true) return;

                        ucColorR_RainDrop.setValue(m_iLastColorR_RainDrop);
                        ucColorG_RainDrop.setValue(m_iLastColorG_RainDrop);
                        ucColorB_RainDrop.setValue(m_iLastColorB_RainDrop);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnTextChanged_RainDrop] Exception: " + ex.Message.ToString());
            }            
        }
        /// <summary>
        /// Clicking the RainDrop picker asks it for RGB at the current saturation and brightness
        /// slider values. It writes the result to the three boxes and then derives HSL from the
        /// same values. m_bUsingPicker is true only for the span of these calls.
        /// </summary>
        private void OnMouseLeftButtonDown_RainDrop(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;
                ColorElements colorElements;
                colorElements = ucColorPicker_RainDrop.HSLtoRGB(slider_Saturation_RainDrop.Value, slider_Brighness_RainDrop.Value);
                ucColorR_RainDrop.setValue(Convert.ToInt32(colorElements.R));
                ucColorG_RainDrop.setValue(Convert.ToInt32(colorElements.G));
                ucColorB_RainDrop.setValue(Convert.ToInt32(colorElements.B));
                // The values are converted from the same colorElements used for the boxes, so the
                // HSL side matches what the boxes received.
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_RainDrop] Exception: " + ex.Message.ToString());
            }            
        }
        /// <summary>
        /// Repeats the click behaviour while the mouse is dragged over the picker. Movement without
        /// the left button pressed returns immediately and changes nothing.
        /// </summary>
        private void OnPreviewMouseMove_RainDrop(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;
                m_bUsingPicker = true;
                ColorElements colorElements;
                colorElements = ucColorPicker_RainDrop.HSLtoRGB(slider_Saturation_RainDrop.Value, slider_Brighness_RainDrop.Value);
                ucColorR_RainDrop.setValue(Convert.ToInt32(colorElements.R));
                ucColorG_RainDrop.setValue(Convert.ToInt32(colorElements.G));
                ucColorB_RainDrop.setValue(Convert.ToInt32(colorElements.B));
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_RainDrop] Exception: " + ex.Message.ToString());
            }            
        }

        /// <summary>
        /// Starts a RainDrop saturation drag, which lets slider_Saturation_RainDrop_ValueChanged
        /// recompute RGB until mouse-up clears the flag.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_RainDrop(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_RainDrop = true;
        }
        private void slider_S_PreviewMouseLeftButtonUp_RainDrop(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_RainDrop = false;
        }
        /// <summary>
        /// RainDrop counterpart of the Current saturation handler. It reads the hue from
        /// ucColorH_RainDrop and writes the rounded hue to TbRainDropHue.
        /// </summary>
        private void slider_Saturation_RainDrop_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderS_LMouseDown_RainDrop == true)
            {
                double dH;
                // Non-numeric hue text ends the handler with no colour change.
                if (!double.TryParse(ucColorH_RainDrop.tbColor.Text, out dH)) return;
                SetRGBParamsFromHSL(dH, slider_Saturation_RainDrop.Value, slider_Brighness_RainDrop.Value);
                int iColor = Convert.ToInt32(dH);
                TbRainDropHue.Text = Convert.ToString(iColor);


                // A grey result (R = G = B) disables the RainDrop picker and hides its marker, and
                // any other colour restores both.
                if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
                {
                    ucColorPicker_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_RainDrop.IsEnabled = true;
                    ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Starts a RainDrop brightness drag; the matching mouse-up handler ends it.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_RainDrop(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_RainDrop = true;
        }
        private void slider_B_PreviewMouseLeftButtonUp_RainDrop(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_RainDrop = false;
        }
        /// <summary>
        /// RainDrop counterpart of the Current brightness handler. It recomputes RGB during a drag,
        /// then decides whether saturation and the picker stay available.
        /// </summary>
        private void slider_Brighness_RainDrop_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderB_LMouseDown_RainDrop == true)
            {
                double dH;
                if (!double.TryParse(ucColorH_RainDrop.tbColor.Text, out dH)) return;
                SetRGBParamsFromHSL(dH, slider_Saturation_RainDrop.Value, slider_Brighness_RainDrop.Value);
                int iColor = Convert.ToInt32(dH);
                TbRainDropHue.Text = Convert.ToString(iColor);

                // White and black lock the saturation slider and picker. Other greys, such as
                // 50,50,50, keep saturation enabled but hide the picker marker.
                if (ucColorR_RainDrop.getValue() == 255 && ucColorG_RainDrop.getValue() == 255 && ucColorB_RainDrop.getValue() == 255)
                {
                    slider_Saturation_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                }
                else if (ucColorR_RainDrop.getValue() == 0 && ucColorG_RainDrop.getValue() == 0 && ucColorB_RainDrop.getValue() == 0)
                {
                    slider_Saturation_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_RainDrop.IsEnabled = true;
                    if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
                    {
                        ucColorPicker_RainDrop.IsEnabled = false;
                        ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_RainDrop.IsEnabled = true;
                        ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Reacts to the RainDrop sky level buttons. Single selects the sky swatch, and Off clears
        /// all four RainDrop swatches, star swatches included.
        /// </summary>
        private void RainDropSky_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true;
            if (m_bLoadProfile == true) BtnSave.IsEnabled = true;


            if (RbtnSingle_SkyRainDrop.IsChecked == true)
            {
                RbtnSingleColor_StarsRainDrop_Sky.IsChecked = true;
            }
            else if (RbtnOff_SkyRainDrop.IsChecked == true)
            {
                RbtnSingleColor_StarsRainDrop_Sky.IsChecked = false;
                RbtnSingleColor_StarsRainDrop_Stars.IsChecked = false;
                RbtnDoubleColor01_StarsRainDrop.IsChecked = false;
                RbtnDoubleColor02_StarsRainDrop.IsChecked = false;
            }
        }

        /// <summary>
        /// Reacts to the RainDrop stars level buttons. Single and Double select their first star
        /// swatch, Random clears the three star swatches and keeps the sky swatch, and exceptions
        /// are only logged to debug output.
        /// </summary>
        private void RainDropStars_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                m_bColorPicker = true;
                if (m_bLoadProfile == true) BtnSave.IsEnabled = true;

                if (RbtnSingle_StarsRainDrop.IsChecked == true)
                {
                    RbtnSingleColor_StarsRainDrop_Stars.IsChecked = true;
                }
                else if (RbtnDouble_StarsRainDrop.IsChecked == true)
                {
                    RbtnDoubleColor01_StarsRainDrop.IsChecked = true;
                }
                else if (RbtnRandom_StarRainDrop.IsChecked == true)
                {
                    RbtnSingleColor_StarsRainDrop_Stars.IsChecked = false;
                    RbtnDoubleColor01_StarsRainDrop.IsChecked = false;
                    RbtnDoubleColor02_StarsRainDrop.IsChecked = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnCheck_RadioButton_StarryNight] Exception: " + ex.Message.ToString());
            }
        }
    }

}
