/*
 * Handles the Lighting control's color editing for the Current and RainDrop effects. Checking a
 * Current swatch loads its stored RGB triple from m_setting into the shared Current R/G/B editors
 * and HSL state, then enables or hides the saturation slider and picker circle. For RainDrop,
 * picker clicks, picker drags and slider drags turn HSL into RGB and push it into the R/G/B
 * editors. The RainDrop text-change handler checks that RGB, keeps it as the last accepted color
 * and writes it into whichever swatch and m_setting array is checked. Shared flags
 * (m_bColorPicker, m_bCurrentClick, m_bRainDropClick, m_bUsingPicker, the slider mouse-down flags)
 * mark which kind of change is under way.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace ZALDENIX
{
	public partial class Lighting : System.Windows.Controls.UserControl
	{
        /// <summary>
        /// Runs when one of the four Current swatch radio buttons is checked. Exactly one branch
        /// matches, chosen by comparing sender with each swatch. A branch runs only if that swatch
        /// is checked now, so the unchecked half of a radio switch does nothing.
        /// </summary>
        private void StarsCurrentColor_Checked(object sender, RoutedEventArgs e)
        {
            // Save is enabled here only when m_bLoadProfile is set. The speed and brightness
            // handlers below enable it without that condition.
            m_bColorPicker = true;
            
            if (m_bLoadProfile)
                BtnSave.IsEnabled = true;

            // m_bCurrentClick is false on entry and again at exit. The matching branch sets it to
            // true only while it writes the stored color into the editors, so anything running
            // during those setValue calls sees the change as coming from a swatch click.
            m_bCurrentClick = false;

            // The cast assumes sender is a RadioButton. Any other sender type throws
            // InvalidCastException, and this handler does not catch it.
            if ((System.Windows.Controls.RadioButton)sender == RbtnSingleColor_StarsCurrent_Sky && RbtnSingleColor_StarsCurrent_Sky.IsChecked == true)
            {
                // Checks the Sky single-color mode button so the selected mode agrees with the
                // chosen swatch.
                RbtnSingle_SkyCurrent.IsChecked = true;
                m_bCurrentClick = true;
                m_bColorPicker = true;
                // Hue, saturation and brightness are worked out from the stored RGB before the
                // editors change, so the picker and sliders follow the new swatch.
                SetHSLParamsFromRGB(m_setting.Current_Sky[0], m_setting.Current_Sky[1], m_setting.Current_Sky[2]);
                // Convert.ToByte throws OverflowException for any stored channel outside 0–255.
                // Each stored value must therefore already be a valid byte.
                RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.Current_Sky[0]), Convert.ToByte(m_setting.Current_Sky[1]), Convert.ToByte(m_setting.Current_Sky[2])));
                // Only the R editor gets bDoNotTriggerTextChange set, right before the three
                // setValue calls.
                ucColorR_Current.bDoNotTriggerTextChange = true;
                ucColorR_Current.setValue(Convert.ToByte(m_setting.Current_Sky[0]));
                ucColorG_Current.setValue(Convert.ToByte(m_setting.Current_Sky[1]));
                ucColorB_Current.setValue(Convert.ToByte(m_setting.Current_Sky[2]));

                // Pure white (255,255,255) and pure black (0,0,0) have no hue or saturation to
                // edit, so the saturation slider and the picker are both switched off.
                if ((ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255) ||
                    (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0))
                {
                    slider_Saturation_Current.IsEnabled = false;
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any other color leaves saturation editable. Equal channels, such as
                    // (128,128,128), are grey with zero saturation and no defined hue, so only the
                    // picker is disabled.
                    slider_Saturation_Current.IsEnabled = true;
                    if ((ucColorR_Current.getValue() == ucColorG_Current.getValue()) && (ucColorG_Current.getValue() == ucColorB_Current.getValue()))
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

            // Same steps as the Sky branch, but for the single Stars swatch. It checks the Stars
            // single mode button and reads Current_Stars_Single.
            if ((System.Windows.Controls.RadioButton)sender == RbtnSingleColor_StarsCurrent_Stars && RbtnSingleColor_StarsCurrent_Stars.IsChecked == true)
            {
                RbtnSingle_StarsCurrent.IsChecked = true;
                m_bCurrentClick = true;
                m_bColorPicker = true;
                SetHSLParamsFromRGB(m_setting.Current_Stars_Single[0], m_setting.Current_Stars_Single[1], m_setting.Current_Stars_Single[2]);
                RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.Current_Stars_Single[0]), Convert.ToByte(m_setting.Current_Stars_Single[1]), Convert.ToByte(m_setting.Current_Stars_Single[2])));
                ucColorR_Current.bDoNotTriggerTextChange = true;
                ucColorR_Current.setValue(Convert.ToByte(m_setting.Current_Stars_Single[0]));
                ucColorG_Current.setValue(Convert.ToByte(m_setting.Current_Stars_Single[1]));
                ucColorB_Current.setValue(Convert.ToByte(m_setting.Current_Stars_Single[2]));

                if ((ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255) ||
                    (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0))
                {
                    slider_Saturation_Current.IsEnabled = false;
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Current.IsEnabled = true;
                    if ((ucColorR_Current.getValue() == ucColorG_Current.getValue()) && (ucColorG_Current.getValue() == ucColorB_Current.getValue()))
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

            // First double-color swatch. Both double swatches check the same
            // RbtnDouble_StarsCurrent mode button, and this one reads Current_Stars_Double01.
            if ((System.Windows.Controls.RadioButton)sender == RbtnDoubleColor01_StarsCurrent && RbtnDoubleColor01_StarsCurrent.IsChecked == true)
            {
                RbtnDouble_StarsCurrent.IsChecked = true;
                m_bCurrentClick = true;
                m_bColorPicker = true;
                SetHSLParamsFromRGB(m_setting.Current_Stars_Double01[0], m_setting.Current_Stars_Double01[1], m_setting.Current_Stars_Double01[2]);
                RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.Current_Stars_Double01[0]), Convert.ToByte(m_setting.Current_Stars_Double01[1]), Convert.ToByte(m_setting.Current_Stars_Double01[2])));
                ucColorR_Current.bDoNotTriggerTextChange = true;
                ucColorR_Current.setValue(Convert.ToByte(m_setting.Current_Stars_Double01[0]));
                ucColorG_Current.setValue(Convert.ToByte(m_setting.Current_Stars_Double01[1]));
                ucColorB_Current.setValue(Convert.ToByte(m_setting.Current_Stars_Double01[2]));

                if ((ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255) ||
                    (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0))
                {
                    slider_Saturation_Current.IsEnabled = false;
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Current.IsEnabled = true;
                    if ((ucColorR_Current.getValue() == ucColorG_Current.getValue()) && (ucColorG_Current.getValue() == ucColorB_Current.getValue()))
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

            // Second double-color swatch. It reads Current_Stars_Double02 and otherwise repeats
            // the steps of the other branches.
            if ((System.Windows.Controls.RadioButton)sender == RbtnDoubleColor02_StarsCurrent && RbtnDoubleColor02_StarsCurrent.IsChecked == true)
            {
                RbtnDouble_StarsCurrent.IsChecked = true;
                m_bCurrentClick = true;
                m_bColorPicker = true;
                SetHSLParamsFromRGB(m_setting.Current_Stars_Double02[0], m_setting.Current_Stars_Double02[1], m_setting.Current_Stars_Double02[2]);
                RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.Current_Stars_Double02[0]), Convert.ToByte(m_setting.Current_Stars_Double02[1]), Convert.ToByte(m_setting.Current_Stars_Double02[2])));
                ucColorR_Current.bDoNotTriggerTextChange = true;
                ucColorR_Current.setValue(Convert.ToByte(m_setting.Current_Stars_Double02[0]));
                ucColorG_Current.setValue(Convert.ToByte(m_setting.Current_Stars_Double02[1]));
                ucColorB_Current.setValue(Convert.ToByte(m_setting.Current_Stars_Double02[2]));

                if ((ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255) ||
                    (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0))
                {
                    slider_Saturation_Current.IsEnabled = false;
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Current.IsEnabled = true;
                    if ((ucColorR_Current.getValue() == ucColorG_Current.getValue()) && (ucColorG_Current.getValue() == ucColorB_Current.getValue()))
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

            // Clears the flag after the branch so that later edits by the user are not treated as
            // swatch clicks.
            m_bCurrentClick = false;
        }

        /// <summary>
        /// Any speed choice enables Save, whether or not m_bLoadProfile is set.
        /// </summary>
        private void CurrentSpeed_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Any brightness choice enables Save, the same way as speed does.
        /// </summary>
        private void CurrentBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }



        /// <summary>
        /// Checks and stores each change to the RainDrop R/G/B editors. A change is accepted only
        /// if its HSL Y value falls in range. The accepted color is then copied into every checked
        /// RainDrop swatch and its m_setting array. A rejected change puts the last accepted color
        /// back in the editors.
        /// </summary>
        private void OnTextChanged_RainDrop(object Sender, TextChangedEventArgs e)
        {
            try
            {
                if (m_bLoadProfile)
                    BtnSave.IsEnabled = true;

                // The gradient slider is refreshed on every text change, even when
                // m_bRainDropClick skips the checks below.
                GradientSlider();

                // While m_bRainDropClick is set, the editors are being filled by code, so the
                // values are neither checked nor stored.
                if (!m_bRainDropClick)
                {
                    // Avoid neagative value input case
                    if (ucColorR_RainDrop.getValue() < 0 ||
                    ucColorG_RainDrop.getValue() < 0 ||
                    ucColorB_RainDrop.getValue() < 0)
                    {
                        // A negative channel puts all three editors back to the last accepted
                        // color. This happens before the HSL conversion, so the conversion sees
                        // that restored color.
                        ucColorR_RainDrop.setValue(m_iLastColorR_RainDrop);
                        ucColorG_RainDrop.setValue(m_iLastColorG_RainDrop);
                        ucColorB_RainDrop.setValue(m_iLastColorB_RainDrop);
                    }

                    // Y of the returned point is compared with the height of
                    // ucColorPicker_Current's triangle grid. Values from 0 up to that height are
                    // accepted.
                    Point hsl = ucColorPicker_RainDrop.RGBtoHSL(ucColorR_RainDrop.getValue(), ucColorG_RainDrop.getValue(), ucColorB_RainDrop.getValue());

                    if (hsl.Y >= 0 && hsl.Y <= ucColorPicker_Current.TriangleGrid.Height)
                    {
                        // The in-range color becomes the new fallback for the negative-value and
                        // out-of-range cases.
                        m_iLastColorR_RainDrop = ucColorR_RainDrop.getValue();
                        m_iLastColorG_RainDrop = ucColorG_RainDrop.getValue();
                        m_iLastColorB_RainDrop = ucColorB_RainDrop.getValue();

                        // The four swatch checks are separate ifs, so each checked swatch receives
                        // the color. The stored m_setting values are what a later swatch click
                        // reads back.
                        if (RbtnSingleColor_StarsRainDrop_Sky.IsChecked == true)
                        {
                            // Convert.ToByte throws here if a channel is above 255. The exception
                            // goes to the catch below, after m_iLast* has already been set.
                            RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_RainDrop), Convert.ToByte(m_iLastColorG_RainDrop), Convert.ToByte(m_iLastColorB_RainDrop)));
                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                            m_setting.RainDrop_Sky[0] = m_iLastColorR_RainDrop;
                            m_setting.RainDrop_Sky[1] = m_iLastColorG_RainDrop;
                            m_setting.RainDrop_Sky[2] = m_iLastColorB_RainDrop;
                        }
						// Stars single swatch: updates its background and RainDrop_Stars_Single.
						if (RbtnSingleColor_StarsRainDrop_Stars.IsChecked == true)
                        {
                            RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_RainDrop), Convert.ToByte(m_iLastColorG_RainDrop), Convert.ToByte(m_iLastColorB_RainDrop)));
                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                            m_setting.RainDrop_Stars_Single[0] = m_iLastColorR_RainDrop;
                            m_setting.RainDrop_Stars_Single[1] = m_iLastColorG_RainDrop;
                            m_setting.RainDrop_Stars_Single[2] = m_iLastColorB_RainDrop;
                        }
						// First double swatch: updates its background and RainDrop_Stars_Double01.
						if (RbtnDoubleColor01_StarsRainDrop.IsChecked == true)
                        {
                            RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_RainDrop), Convert.ToByte(m_iLastColorG_RainDrop), Convert.ToByte(m_iLastColorB_RainDrop)));
                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                            m_setting.RainDrop_Stars_Double01[0] = m_iLastColorR_RainDrop;
                            m_setting.RainDrop_Stars_Double01[1] = m_iLastColorG_RainDrop;
                            m_setting.RainDrop_Stars_Double01[2] = m_iLastColorB_RainDrop;
                        }
						// Second double swatch: updates its background and
						// RainDrop_Stars_Double02.
						if (RbtnDoubleColor02_StarsRainDrop.IsChecked == true)
                        {
                            RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_RainDrop), Convert.ToByte(m_iLastColorG_RainDrop), Convert.ToByte(m_iLastColorB_RainDrop)));
                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                            m_setting.RainDrop_Stars_Double02[0] = m_iLastColorR_RainDrop;
                            m_setting.RainDrop_Stars_Double02[1] = m_iLastColorG_RainDrop;
                            m_setting.RainDrop_Stars_Double02[2] = m_iLastColorB_RainDrop;
                        }						
                    }
                    else
                    {
                        // If the R editor's bDoNotTriggerTextChange is set, the out-of-range color
                        // is left as it is and the handler returns without restoring.
                        if (ucColorR_RainDrop.bDoNotTriggerTextChange)
                            return;

                        // Otherwise the editors go back to the last accepted color, which undoes
                        // the rejected input.
                        ucColorR_RainDrop.setValue(m_iLastColorR_RainDrop);
                        ucColorG_RainDrop.setValue(m_iLastColorG_RainDrop);
                        ucColorB_RainDrop.setValue(m_iLastColorB_RainDrop);
                    }
                }
            }
            catch (Exception er)
            {
                // Any exception in the handler is only written to the debug output. Editors and
                // settings keep whatever state they had reached.
                OutputDebugString("[ZALDENIX][Lighting][OnTextChanged_RainDrop] Exception: " + er.Message.ToString());
            }
        }
        
        /// <summary>
        /// A click on the RainDrop picker turns the picker's HSL, with saturation and brightness
        /// from the two sliders, into RGB. That RGB is written to the editors, and the HSL state is
        /// worked out from it again.
        /// </summary>
        private void OnMouseLeftButtonDown_RainDrop(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // m_bUsingPicker is true only around the editor and HSL updates, so code run from
                // them can tell a picker-driven change apart.
                m_bUsingPicker = true;

                // Saturation and brightness come from the slider values. HSLtoRGB supplies the
                // rest of the conversion from the picker.
                ColorElements colorElements = ucColorPicker_RainDrop.HSLtoRGB(slider_Saturation_RainDrop.Value, slider_Brighness_RainDrop.Value);

                ucColorR_RainDrop.setValue(Convert.ToInt32(colorElements.R));
                ucColorG_RainDrop.setValue(Convert.ToInt32(colorElements.G));
                ucColorB_RainDrop.setValue(Convert.ToInt32(colorElements.B));

                // Works the HSL state out again from the RGB written to the editors, so HSL
                // follows the rounded RGB values.
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                m_bUsingPicker = false;
            }
            catch (Exception er)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnMouseLeftButtonDown_RainDrop] Exception: " + er.Message.ToString());
            }
        }

        /// <summary>
        /// Does the same work as the mouse-down handler, but for dragging. Moves with the left
        /// button up return at once, so hovering changes nothing.
        /// </summary>
        private void OnPreviewMouseMove_RainDrop(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                m_bUsingPicker = true;

                ColorElements colorElements = ucColorPicker_RainDrop.HSLtoRGB(slider_Saturation_RainDrop.Value, slider_Brighness_RainDrop.Value);

                ucColorR_RainDrop.setValue(Convert.ToInt32(colorElements.R));
                ucColorG_RainDrop.setValue(Convert.ToInt32(colorElements.G));
                ucColorB_RainDrop.setValue(Convert.ToInt32(colorElements.B));

                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                m_bUsingPicker = false;
            }
            catch (Exception er)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnPreviewMouseMove_RainDrop] Exception: " + er.Message.ToString());
            }
        }

        /// <summary>
        /// Marks that the saturation slider is being dragged. Its ValueChanged handler turns values
        /// into RGB only while this is true.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_RainDrop(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_RainDrop = true;
        }

        /// <summary>
        /// Clears the drag flag. Slider values set while the button is up, for example from code,
        /// are not turned back into RGB.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_RainDrop(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_RainDrop = false;
        }

        /// <summary>
        /// Turns a saturation drag into new RGB from the current hue and both slider values.
        /// m_bColorPicker is cleared on every value change, even outside a drag.
        /// </summary>
        private void slider_Saturation_RainDrop_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderS_LMouseDown_RainDrop)
            {
                GradientSlider();

                Double hue;
                // Hue is read from the H editor's text. If the text does not parse, the handler
                // returns and RGB stays the same.
                if (!double.TryParse(ucColorH_RainDrop.tbColor.Text, out hue))
                    return;
                SetRGBParamsFromHSL(hue, slider_Saturation_RainDrop.Value, slider_Brighness_RainDrop.Value);
                // Convert.ToInt32 on a double rounds to the nearest value, with halves going to
                // the even number. For example, 120.5 gives 120 and 121.5 gives 122.
                int hueInt = Convert.ToInt32(hue);
                TbRainDropHue.Text = Convert.ToString(hueInt);

                // Only the grey test is made here; the saturation slider stays enabled. Equal
                // channels, such as (90,90,90), have no hue, so the picker is disabled and its
                // circle hidden.
                if ((ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue()) && (ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue()))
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
        /// Marks that the brightness slider is being dragged, in the same way as the saturation
        /// slider.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_RainDrop(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_RainDrop = true;
        }

        /// <summary>
        /// Clears the brightness drag flag, so brightness values set while the button is up are
        /// ignored.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp_RainDrop(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_RainDrop = false;
        }

        /// <summary>
        /// Turns a brightness drag into new RGB. Unlike the saturation handler, it does not call
        /// GradientSlider, and it can also disable the saturation slider.
        /// </summary>
        private void slider_Brighness_RainDrop_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderB_LMouseDown_RainDrop)
            {
                // Needs a hue that parses, in the same way as the saturation handler. Otherwise
                // nothing changes.
                Double hue;
                if (!double.TryParse(ucColorH_RainDrop.tbColor.Text, out hue))
                    return;
                SetRGBParamsFromHSL(hue, slider_Saturation_RainDrop.Value, slider_Brighness_RainDrop.Value);
                int hueInt = Convert.ToInt32(hue);
                TbRainDropHue.Text = Convert.ToString(hueInt);

                // Dragging brightness to full white or full black makes saturation meaningless, so
                // the saturation slider and the picker are both disabled.
                if ((ucColorR_RainDrop.getValue() == 255 && ucColorG_RainDrop.getValue() == 255 && ucColorB_RainDrop.getValue() == 255) ||
                    (ucColorR_RainDrop.getValue() == 0 && ucColorG_RainDrop.getValue() == 0 && ucColorB_RainDrop.getValue() == 0))
                {
                    slider_Saturation_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Saturation is enabled again once the color leaves pure white or black. The
                    // picker stays disabled while all three channels are equal.
                    slider_Saturation_RainDrop.IsEnabled = true;
                    if ((ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue()) && (ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue()))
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
        /// Keeps the Sky swatch in step with the Sky mode buttons. Single checks the Sky swatch.
        /// Off clears all four RainDrop swatches, including the star ones, so no swatch takes
        /// editor changes.
        /// </summary>
        private void RainDropSky_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true;

            if (m_bLoadProfile)
                BtnSave.IsEnabled = true;

            // If neither Single nor Off is checked, no swatch is changed.
            if (RbtnSingle_SkyRainDrop.IsChecked == true)
                RbtnSingleColor_StarsRainDrop_Sky.IsChecked = true;
            else if (RbtnOff_SkyRainDrop.IsChecked == true)
            {
                RbtnSingleColor_StarsRainDrop_Sky.IsChecked = false;
                RbtnSingleColor_StarsRainDrop_Stars.IsChecked = false;
                RbtnDoubleColor01_StarsRainDrop.IsChecked = false;
                RbtnDoubleColor02_StarsRainDrop.IsChecked = false;
            }
        }

        /// <summary>
        /// Keeps the star swatches in step with the Stars mode buttons. Single selects the single
        /// star swatch, Double selects the first double swatch, and Random clears all three star
        /// swatches but leaves the Sky swatch alone.
        /// </summary>
        private void RainDropStars_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                m_bColorPicker = true;

                if (m_bLoadProfile)
                    BtnSave.IsEnabled = true;

                if (RbtnSingle_StarsRainDrop.IsChecked == true)
                    RbtnSingleColor_StarsRainDrop_Stars.IsChecked = true;
                else if (RbtnDouble_StarsRainDrop.IsChecked == true)
                    RbtnDoubleColor01_StarsRainDrop.IsChecked = true;
                else if (RbtnRandom_StarRainDrop.IsChecked == true)
                {
                    RbtnSingleColor_StarsRainDrop_Stars.IsChecked = false;
                    RbtnDoubleColor01_StarsRainDrop.IsChecked = false;
                    RbtnDoubleColor02_StarsRainDrop.IsChecked = false;
                }
            }
            catch (Exception er)
            {
                // Exceptions from the swatch updates are only logged, so a failure leaves the
                // radio buttons in a partly updated state.
                OutputDebugString("[ZALDENIX][Lighting][OnCheck_RadioButton_StarryNight] Exception: " + er.Message.ToString());
            }
        }
	}
}
