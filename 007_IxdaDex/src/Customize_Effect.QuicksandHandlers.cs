/*
 * Event handlers for the Quicksand colour section keep three views of one colour in step: the
 * triangle colour picker with its saturation and brightness sliders, the R, G and B input
 * controls, and six swatch radio buttons whose colour is stored in m_settings under
 * lvEffect.SelectedIndex. Dragging on the picker turns its HSL position into RGB, paints the
 * checked swatch, stores the bytes and pushes the values on to the RGB holders and HSL parameters.
 * Typed RGB values are checked against the picker triangle and rolled back to the last accepted
 * triple when they fall outside it. The slider handlers rebuild RGB only while their mouse-down
 * flags are set, and they enable or disable the picker and saturation slider for greys, white and
 * black. The flags m_bQuicksandColor and m_bSwitchRowColor decide whether typed values reach a
 * swatch, and exceptions in the picker and text handlers are only written to the debug output.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;

namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        //for moving the mouse over the ColorPicker
        private void OnPreviewMouseMove_Quicksand(object sender, MouseEventArgs e)
        {
            // Runs on every preview mouse move but does work only while the left button is held,
            // so hovering changes nothing. Any exception inside is written to the debug output and
            // swallowed, and the steps after the failing one are skipped.
            try
            {
                //mouse is not pressed
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                // Raised here and lowered only at the end of the try block, so it is true while
                // the RGB holders and HSL parameters below are being updated.
                m_bUsingPicker = true;

                // OnTextChanged_Quicksand copies typed RGB values into a swatch only when this
                // flag is set; both slider handlers set it as well.
                m_bQuicksandColor = true;

                // The picker entry for the selected effect combines its current position with the
                // two slider values to produce RGB bytes. The same Colors values then feed the
                // swatch, the R, G and B holders and the HSL parameters below.
                ColorElements Colors = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(
                                                                            slider_Saturation_Quicksand.Value,
                                                                            slider_Brighness_Quicksand.Value);

                Rectangle temp;
                Brush color;

                // Only the first checked swatch button, tested in order 1 to 6, is painted and
                // stored. If none is checked, no swatch changes, but the RGB holders and HSL
                // parameters below are still updated.
                if (RbtnQuicksand_Color1.IsChecked == true)
                {
                    // The swatch rectangle is the template element named Rect. If the template has
                    // no such element, FindName returns null, setting Fill throws, and the catch
                    // handles it.
                    temp = (Rectangle)RbtnQuicksand_Color1.Template.FindName("Rect", RbtnQuicksand_Color1);

                    temp.Fill = new SolidColorBrush(Color.FromRgb(Colors.R, Colors.G, Colors.B));

                    color = temp.Fill;
                    // The bytes are read back from the new brush, so they equal Colors.R, G and B.
                    // Index 0 holds red, 1 green and 2 blue, the layout used by all six
                    // iQuicksandColor arrays.
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color2.IsChecked == true)
                {
                    temp = (Rectangle)RbtnQuicksand_Color2.Template.FindName("Rect", RbtnQuicksand_Color2);

                    temp.Fill = new SolidColorBrush(Color.FromRgb(Colors.R, Colors.G, Colors.B));

                    color = temp.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color3.IsChecked == true)
                {
                    temp = (Rectangle)RbtnQuicksand_Color3.Template.FindName("Rect", RbtnQuicksand_Color3);

                    temp.Fill = new SolidColorBrush(Color.FromRgb(Colors.R, Colors.G, Colors.B));

                    color = temp.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color4.IsChecked == true)
                {
                    temp = (Rectangle)RbtnQuicksand_Color4.Template.FindName("Rect", RbtnQuicksand_Color4);

                    temp.Fill = new SolidColorBrush(Color.FromRgb(Colors.R, Colors.G, Colors.B));

                    color = temp.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color5.IsChecked == true)
                {
                    temp = (Rectangle)RbtnQuicksand_Color5.Template.FindName("Rect", RbtnQuicksand_Color5);

                    temp.Fill = new SolidColorBrush(Color.FromRgb(Colors.R, Colors.G, Colors.B));

                    color = temp.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color6.IsChecked == true)
                {
                    temp = (Rectangle)RbtnQuicksand_Color6.Template.FindName("Rect", RbtnQuicksand_Color6);

                    temp.Fill = new SolidColorBrush(Color.FromRgb(Colors.R, Colors.G, Colors.B));

                    color = temp.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2] = (byte)((Color)color.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                
                // The per-effect R, G and B holders take the picked values, and
                // SetHSLParamsFromRGB then derives the HSL fields from the same three numbers.
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(Colors.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(Colors.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(Colors.B));

                SetHSLParamsFromRGB(Convert.ToInt32(Colors.R), Convert.ToInt32(Colors.G), Convert.ToInt32(Colors.B));

                m_bUsingPicker = false;
                // Every picker edit that completes without an exception makes the settings
                // savable.
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
				OutputDebugString("[CybeLio][Customize_Effect][OnPreviewMouseMove_Quicksand] Exception: " + ex.Message.ToString());
            }
        }

        private void OnCheck_RadioButton_Quicksand(Object sender, RoutedEventArgs e)
        {
        }

        private void OnClick_Quicksand(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on each change to the Quicksand R, G or B text. It checks the new colour against
        /// the picker triangle, keeps or restores the last accepted triple, and copies that triple
        /// into the checked swatch.
        /// </summary>
        private void OnTextChanged_Quicksand(Object Sender, TextChangedEventArgs e)
        {
            try
            {
                // GradientSlider runs on every change, even when m_bSwitchRowColor skips the
                // checks below.
                GradientSlider();

                //when switch the row only, we don't need to call recursively or it will overflow
                if (!m_bSwitchRowColor)
                {
                    // A negative component is replaced at once by the last accepted triple, so the
                    // triangle test below never sees it.
                    if (ucColorR_Quicksand.getValue() < 0 ||
                        ucColorG_Quicksand.getValue() < 0 ||
                        ucColorB_Quicksand.getValue() < 0)
                    {
                        ucColorR_Quicksand.setValue(m_iLastColorR_Quicksand);
                        ucColorG_Quicksand.setValue(m_iLastColorG_Quicksand);
                        ucColorB_Quicksand.setValue(m_iLastColorB_Quicksand);
                    }

                    //check the entered value with the color picker value (in HSL)
                    //and do the error checkoing for invaild value
                    Point m_cursor = ucColorPicker_Quicksand.RGBtoHSL(
                        ucColorR_Quicksand.getValue(),
                        ucColorG_Quicksand.getValue(),
                        ucColorB_Quicksand.getValue());

                    // The HSL point must lie between two sloped edges and within the grid height.
                    // At Y = 0 the lower bound is Math.Round(81.4 / 1.732) = 47 and the upper
                    // bound is Math.Round(81.404 / 1.732) = 47, so only X = 47 passes. At Y = 10
                    // the range runs from 41 (71.4 / 1.732 ≈ 41.22) to 53 (91.404 / 1.732 ≈
                    // 52.77), so it widens as Y grows. A point that passes becomes the new last
                    // accepted triple.
                    if (m_cursor.X >= Math.Round(((81.4 - m_cursor.Y) / 1.732), 0) &&
                        m_cursor.X <= Math.Round((m_cursor.Y + 81.404) / 1.732, 0) &&
                        m_cursor.Y >= 0 &&
                        m_cursor.Y <= ucColorPicker_Quicksand.TriangleGrid.Height)
                    {
                        //for restore the value if entered value is wrong
                        m_iLastColorR_Quicksand = ucColorR_Quicksand.getValue();
                        m_iLastColorG_Quicksand = ucColorG_Quicksand.getValue();
                        m_iLastColorB_Quicksand = ucColorB_Quicksand.getValue();
                    }
                    else
                    {
                        // When the R control is flagged not to trigger text changes, the rejected
                        // value stays in place and the method returns before the swatch update and
                        // before Save is enabled.
                        if (ucColorR_Quicksand.bDoNotTriggerTextChange)
                            return;

                        // Otherwise all three controls are rolled back to the last accepted
                        // triple, so the swatch code below writes that triple and not the rejected
                        // input.
                        ucColorR_Quicksand.setValue(m_iLastColorR_Quicksand);
                        ucColorG_Quicksand.setValue(m_iLastColorG_Quicksand);
                        ucColorB_Quicksand.setValue(m_iLastColorB_Quicksand);
                    }

                    // Typed values reach a swatch only after m_bQuicksandColor has been set by a
                    // picker drag or a slider change. The values written are the last accepted
                    // triple, which equals the input whenever it passed the check.
                    if (m_bQuicksandColor)
                    {
                        Rectangle temp;

                        // As in the picker handler, only the first checked button from 1 to 6 is
                        // updated. Convert.ToByte throws OverflowException for values outside 0 to
                        // 255, and the catch logs it.
                        if (RbtnQuicksand_Color1.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2] = m_iLastColorB_Quicksand;

                            temp = (Rectangle)RbtnQuicksand_Color1.Template.FindName("Rect", RbtnQuicksand_Color1);

                            temp.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                                                        Convert.ToByte(m_iLastColorG_Quicksand),
                                                                        Convert.ToByte(m_iLastColorB_Quicksand)));
                        }
                        else if (RbtnQuicksand_Color2.IsChecked == true)
                        {
                            temp = (Rectangle)RbtnQuicksand_Color2.Template.FindName("Rect", RbtnQuicksand_Color2);

                            temp.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                                                        Convert.ToByte(m_iLastColorG_Quicksand),
                                                                        Convert.ToByte(m_iLastColorB_Quicksand)));

                            m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2] = m_iLastColorB_Quicksand;
                        }
                        else if (RbtnQuicksand_Color3.IsChecked == true)
                        {
                            temp = (Rectangle)RbtnQuicksand_Color3.Template.FindName("Rect", RbtnQuicksand_Color3);

                            temp.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                                                        Convert.ToByte(m_iLastColorG_Quicksand),
                                                                        Convert.ToByte(m_iLastColorB_Quicksand)));

                            m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2] = m_iLastColorB_Quicksand;
                        }
                        else if (RbtnQuicksand_Color4.IsChecked == true)
                        {
                            temp = (Rectangle)RbtnQuicksand_Color4.Template.FindName("Rect", RbtnQuicksand_Color4);

                            temp.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                                                        Convert.ToByte(m_iLastColorG_Quicksand),
                                                                        Convert.ToByte(m_iLastColorB_Quicksand)));

                            m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2] = m_iLastColorB_Quicksand;
                        }
                        else if (RbtnQuicksand_Color5.IsChecked == true)
                        {
                            temp = (Rectangle)RbtnQuicksand_Color5.Template.FindName("Rect", RbtnQuicksand_Color5);

                            temp.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                                                        Convert.ToByte(m_iLastColorG_Quicksand),
                                                                        Convert.ToByte(m_iLastColorB_Quicksand)));

                            m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2] = m_iLastColorB_Quicksand;
                        }
                        else if (RbtnQuicksand_Color6.IsChecked == true)
                        {
                            temp = (Rectangle)RbtnQuicksand_Color6.Template.FindName("Rect", RbtnQuicksand_Color6);

                            temp.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                                                        Convert.ToByte(m_iLastColorG_Quicksand),
                                                                        Convert.ToByte(m_iLastColorB_Quicksand)));

                            m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2] = m_iLastColorB_Quicksand;
                        }
                    }
                }

                // Save is enabled after any text change that gets this far, including changes made
                // while m_bSwitchRowColor is set.
                btnSave.IsEnabled = true;

            }
            catch (Exception ex)
            {
				OutputDebugString("[CybeLio][Customize_Effect][OnTextChanged_Quicksand] Exception: " + ex.Message.ToString());
            }
        }
        
        private void slider_S_PreviewMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
        {
            // slider_Saturation_Quicksand_ValueChanged rebuilds RGB only while this flag is true.
            // Value changes made while it is false, for example from code, only set the shared
            // flags.
            m_sliderS_LMouseDown_Quicksand = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Quicksand(object sender, MouseButtonEventArgs e)
        {
            // Clearing the flag on release stops later value changes from rebuilding RGB.
            m_sliderS_LMouseDown_Quicksand = false;
        }

        private void slider_Saturation_Quicksand_ValueChanged(Object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Runs on every value change, including changes made from code: it clears the Lighting
            // singleton's m_bColorPicker and sets m_bQuicksandColor before the drag test.
            Lighting.getInstance().m_bColorPicker = false;
            m_bQuicksandColor = true;

            if (m_sliderS_LMouseDown_Quicksand)
            {
                double flHue;
                // The hue comes from the H control's text. If the text does not parse as a number,
                // the handler stops without changing RGB.
                if (!double.TryParse(ucColorH_Quicksand.tbColor.Text, out flHue))
                    return;

                // RGB is rebuilt from the parsed hue and both current slider values, so a
                // saturation drag keeps hue and brightness as they are.
                SetRGBParamsFromHSL(flHue, slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);

                // Convert.ToInt32 rounds to the nearest integer and sends ties to the even value,
                // so 120.5 shows as 120 and 121.5 as 122 in TbQuicksandHue.
                int m_iHue = Convert.ToInt32(flHue);

                TbQuicksandHue.Text = Convert.ToString(m_iHue);

                // Reads the R, G and B controls after SetRGBParamsFromHSL. Three equal components,
                // such as 128, 128, 128, disable the picker; any other mix enables it.
                if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue()
                    && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                    ucColorPicker_Quicksand.IsEnabled = false;
                else
                    ucColorPicker_Quicksand.IsEnabled = true;
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
        {
            // This is the brightness version of the saturation flag; it gates the RGB rebuild in
            // slider_Brighness_Quicksand_ValueChanged.
            m_sliderB_LMouseDown_Quicksand = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Quicksand(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Quicksand = false;
        }

        private void slider_Brighness_Quicksand_ValueChanged(Object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Sets the same shared flags as the saturation handler, on every change, whether or
            // not the mouse is down.
            Lighting.getInstance().m_bColorPicker = false;
            m_bQuicksandColor = true;

            if (m_sliderB_LMouseDown_Quicksand)
            {
                double flHue;
                if (!double.TryParse(ucColorH_Quicksand.tbColor.Text, out flHue))
                    return;

                // The parsed hue and the current saturation are combined with the new brightness
                // to rebuild RGB.
                SetRGBParamsFromHSL(flHue, slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);

                int m_iHue = Convert.ToInt32(flHue);

                TbQuicksandHue.Text = Convert.ToString(m_iHue);

                // && binds tighter than ||, so the test means all three are 255 or all three are
                // 0. For pure white or pure black, both the saturation slider and the picker are
                // disabled; for example, 0, 0, 0 disables both.
                if (ucColorR_Quicksand.getValue() == 255 &&
                   ucColorG_Quicksand.getValue() == 255 &&
                   ucColorB_Quicksand.getValue() == 255 ||

                   ucColorR_Quicksand.getValue() == 0 &&
                   ucColorG_Quicksand.getValue() == 0 &&
                   ucColorB_Quicksand.getValue() == 0)
                {
                    slider_Saturation_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.IsEnabled = false;
                }
                else
                {
                    // Any colour other than pure white or black turns the saturation slider back
                    // on, undoing an earlier disable from this handler.
                    slider_Saturation_Quicksand.IsEnabled = true;

                    // A grey such as 128, 128, 128 keeps saturation enabled but disables the
                    // picker, the same rule the saturation handler applies.
                    if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue()
                        && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                        ucColorPicker_Quicksand.IsEnabled = false;
                    else
                        ucColorPicker_Quicksand.IsEnabled = true;
                }
            }
        }
    }
}
