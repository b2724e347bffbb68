/*
 * Colour editing for two lighting effects, Quicksand and Current, kept in sync across a picker,
 * saturation and brightness sliders, R/G/B boxes and a row of preset radio buttons. Pressing or
 * dragging on a picker asks it for an RGB colour from the two slider values, writes that colour
 * into the R/G/B boxes and passes it to SetHSLParamsFromRGB, with m_bUsingPicker raised for the
 * duration. Quicksand slider moves recompute RGB from the hue box only while a mouse-down flag,
 * set and cleared by the slider preview handlers, is true. Choosing a Quicksand preset loads its
 * stored colour from m_setting into the editors, enables or hides controls according to whether
 * the colour is grey, white or black, and then applies the Single/Random mode to the whole panel.
 * Text edits in the Current R/G/B boxes are accepted only when RGBtoHSL maps the colour inside the
 * picker triangle; an accepted colour is written into the checked Current slot, and a rejected one
 * is replaced by the last accepted colour.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Automation.Peers;
using Microsoft.Win32;
namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Turns a click on the Quicksand picker into an RGB colour. The picker's HSLtoRGB receives
        /// only the current saturation and brightness slider values. The result goes first into the
        /// R/G/B boxes and then into SetHSLParamsFromRGB, so the editors show the same integers
        /// that are passed on.
        /// </summary>
        private void OnMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Raised before any box is written and lowered only after SetHSLParamsFromRGB
                // returns, so any code that reads m_bUsingPicker during these calls sees a
                // picker-driven update.
                m_bUsingPicker = true;
                ColorElements hsl_ = ucColorPicker_Quicksand.HSLtoRGB(slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);
                // Convert.ToInt32 rounds a fractional channel to the nearest integer, with halves
                // going to the even neighbour, so each box receives the same integer that
                // SetHSLParamsFromRGB receives below.
                ucColorR_Quicksand.setValue(Convert.ToInt32(hsl_.R));
                ucColorG_Quicksand.setValue(Convert.ToInt32(hsl_.G));
                ucColorB_Quicksand.setValue(Convert.ToInt32(hsl_.B));

                // Runs after the boxes are set, so the HSL parameters are derived from the same
                // three integers now shown in the boxes.
                SetHSLParamsFromRGB(Convert.ToInt32(hsl_.R), Convert.ToInt32(hsl_.G), Convert.ToInt32(hsl_.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged with the method name as a tag. Nothing is rethrown,
                // and any box already updated before the exception keeps its new value.
                OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_Quicksand] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Does the same work as the click handler, but on every preview mouse move. This makes the
        /// colour follow a drag across the picker.
        /// </summary>
        private void OnPreviewMouseMove_Quicksand(object sender, MouseEventArgs e)
        {
            try
            {
                // Moves without the left button held do nothing, so hovering over the picker never
                // changes the colour.
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    m_bUsingPicker = true;
                    ColorElements hsl_ = ucColorPicker_Quicksand.HSLtoRGB(slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);
                    ucColorR_Quicksand.setValue(Convert.ToInt32(hsl_.R));
                    ucColorG_Quicksand.setValue(Convert.ToInt32(hsl_.G));
                    ucColorB_Quicksand.setValue(Convert.ToInt32(hsl_.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(hsl_.R), Convert.ToInt32(hsl_.G), Convert.ToInt32(hsl_.B));
                    m_bUsingPicker = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_Quicksand] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// With its button-up partner, keeps m_sliderS_LMouseDown_Quicksand true only while the
        /// left button is held down on the saturation slider. The ValueChanged handler uses this
        /// flag to decide whether to recompute the colour.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Quicksand = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Quicksand(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Quicksand = false;
        }

        /// <summary>
        /// Recomputes the Quicksand RGB colour from the hue text, the new saturation and the
        /// current brightness. It does this only while the saturation slider is being dragged with
        /// the mouse.
        /// </summary>
        private void slider_Saturation_Quicksand_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Cleared on every value change, including changes made while the mouse flag is false,
            // such as values set from code, and including cases where the hue text fails to parse
            // below.
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Quicksand)
            {
                double value;
                // The hue comes from the H box text, not from a slider. If that text is not a
                // number, nothing is recomputed and the hue label is left unchanged.
                if (!double.TryParse(ucColorH_Quicksand.tbColor.Text, out value))
                    return;

                SetRGBParamsFromHSL(value, slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);

                // Convert.ToInt32 uses banker's rounding for the label: a hue of 12.5 shows as 12,
                // 13.5 shows as 14 and 200.7 shows as 201.
                int value_ = Convert.ToInt32(value);
                TbQuicksandHue.Text = Convert.ToString(value_);

                // When R, G and B are all equal, the colour is grey and has no hue to pick. For
                // example, (128,128,128) disables the picker and hides its circle, while
                // (200,10,10) enables the picker and shows the circle.
                if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() &&
                ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                {
                    ucColorPicker_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Quicksand.IsEnabled = true;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Quicksand = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Quicksand(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Quicksand = false;
        }

        /// <summary>
        /// Brightness counterpart of the saturation handler. It is gated by its own mouse-down flag
        /// and recomputes RGB the same way. It adds a white/black check that can also disable the
        /// saturation slider.
        /// </summary>
        private void slider_Brighness_Quicksand_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Quicksand)
            {
                double value;
                if (!double.TryParse(ucColorH_Quicksand.tbColor.Text, out value))
                    return;

                SetRGBParamsFromHSL(value, slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);

                int value_ = Convert.ToInt32(value);
                TbQuicksandHue.Text = Convert.ToString(value_);

                // Pure white (255,255,255) or pure black (0,0,0) disables saturation as well as
                // the picker. Both channels are read back from the boxes after SetRGBParamsFromHSL
                // has run.
                if ((ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255) ||
                (ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0))
                {
                    slider_Saturation_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any other colour re-enables saturation. The picker is then decided by the
                    // grey test alone, so (128,128,128) keeps saturation enabled but hides the
                    // picker circle.
                    slider_Saturation_Quicksand.IsEnabled = true;

                    if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() &&
                    ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                    {
                        ucColorPicker_Quicksand.IsEnabled = false;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Quicksand.IsEnabled = true;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Handles a Checked event from a Quicksand preset or mode radio button. If the sender is
        /// one of the six preset buttons and is checked, the handler loads that preset's RGB from
        /// m_setting into the HSL parameters, the button background and the R/G/B boxes, and
        /// updates the controls. The Single/Random block at the end then runs for every sender.
        /// </summary>
        private void QuicksandColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Marks the next colour update as coming from a preset or mode choice. The slider
                // handlers clear this flag again.
                m_bColorPicker = true;
                // The Save button is enabled here only when m_bLoadProfile is true.
                if (m_bLoadProfile)
                    BtnSave.IsEnabled = true;
                // Stays false unless a checked preset matches the sender below, and is forced back
                // to false at the end of the try block.
                m_bQuicksandClick = false;
                // If the sender is not a RadioButton, this cast throws and the catch block logs
                // the exception, so the mode block at the end does not run.
                if ((RadioButton)sender == RbtnQuicksand_Color1)
                {
                    // IsChecked is a nullable bool, so comparing it with true treats both false
                    // and null as not checked.
                    if (RbtnQuicksand_Color1.IsChecked == true)
                    {
                        m_bQuicksandClick = true;
                        // Indexes 0, 1 and 2 of each stored preset are passed as red, green and
                        // blue. The HSL parameters are set before the boxes are written.
                        SetHSLParamsFromRGB(m_setting.QuicksandColor01[0], m_setting.QuicksandColor01[1], m_setting.QuicksandColor01[2]);
                        // Convert.ToByte throws OverflowException for a stored value outside 0 to
                        // 255. The catch then logs it, and the boxes and mode block are not
                        // updated.
                        RbtnQuicksand_Color1.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.QuicksandColor01[0])
                                                                                            , Convert.ToByte(m_setting.QuicksandColor01[1])
                                                                                            , Convert.ToByte(m_setting.QuicksandColor01[2])));
                        // Only the red box gets this flag, before its own setValue call.
                        ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorR_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor01[0]));
                        ucColorG_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor01[1]));
                        ucColorB_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor01[2]));

                        // Same white/black and grey tests as the brightness handler, applied to
                        // the colour just loaded. For example, a stored (0,0,0) disables
                        // saturation and the picker.
                        if ((ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255) ||
                                (ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0))
                        {
                            slider_Saturation_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Quicksand.IsEnabled = true;

                            if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() &&
                            ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                            {
                                ucColorPicker_Quicksand.IsEnabled = false;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Quicksand.IsEnabled = true;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }

                // Preset 2 follows the same steps with QuicksandColor02. Because each test
                // compares the sender with a different button, at most one of the six blocks runs.
                if ((RadioButton)sender == RbtnQuicksand_Color2)
                {
                    if (RbtnQuicksand_Color2.IsChecked == true)
                    {
                        m_bQuicksandClick = true;
                        SetHSLParamsFromRGB(m_setting.QuicksandColor02[0], m_setting.QuicksandColor02[1], m_setting.QuicksandColor02[2]);
                        RbtnQuicksand_Color2.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.QuicksandColor02[0])
                                                                                            , Convert.ToByte(m_setting.QuicksandColor02[1])
                                                                                            , Convert.ToByte(m_setting.QuicksandColor02[2])));
                        ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorR_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor02[0]));
                        ucColorG_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor02[1]));
                        ucColorB_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor02[2]));

                        if ((ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255) ||
                                (ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0))
                        {
                            slider_Saturation_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Quicksand.IsEnabled = true;

                            if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() &&
                            ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                            {
                                ucColorPicker_Quicksand.IsEnabled = false;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Quicksand.IsEnabled = true;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }

                // Preset 3 uses QuicksandColor03 and the same enable rules.
                if ((RadioButton)sender == RbtnQuicksand_Color3)
                {
                    if (RbtnQuicksand_Color3.IsChecked == true)
                    {
                        m_bQuicksandClick = true;
                        SetHSLParamsFromRGB(m_setting.QuicksandColor03[0], m_setting.QuicksandColor03[1], m_setting.QuicksandColor03[2]);
                        RbtnQuicksand_Color3.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.QuicksandColor03[0])
                                                                                            , Convert.ToByte(m_setting.QuicksandColor03[1])
                                                                                            , Convert.ToByte(m_setting.QuicksandColor03[2])));
                        ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorR_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor03[0]));
                        ucColorG_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor03[1]));
                        ucColorB_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor03[2]));

                        if ((ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255) ||
                                (ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0))
                        {
                            slider_Saturation_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Quicksand.IsEnabled = true;

                            if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() &&
                            ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                            {
                                ucColorPicker_Quicksand.IsEnabled = false;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Quicksand.IsEnabled = true;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }

                // Preset 4 uses QuicksandColor04 and the same enable rules.
                if ((RadioButton)sender == RbtnQuicksand_Color4)
                {
                    if (RbtnQuicksand_Color4.IsChecked == true)
                    {
                        m_bQuicksandClick = true;
                        SetHSLParamsFromRGB(m_setting.QuicksandColor04[0], m_setting.QuicksandColor04[1], m_setting.QuicksandColor04[2]);
                        RbtnQuicksand_Color4.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.QuicksandColor04[0])
                                                                                            , Convert.ToByte(m_setting.QuicksandColor04[1])
                                                                                            , Convert.ToByte(m_setting.QuicksandColor04[2])));
                        ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorR_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor04[0]));
                        ucColorG_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor04[1]));
                        ucColorB_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor04[2]));

                        if ((ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255) ||
                                (ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0))
                        {
                            slider_Saturation_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Quicksand.IsEnabled = true;

                            if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() &&
                            ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                            {
                                ucColorPicker_Quicksand.IsEnabled = false;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Quicksand.IsEnabled = true;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }

                // Preset 5 uses QuicksandColor05 and the same enable rules.
                if ((RadioButton)sender == RbtnQuicksand_Color5)
                {
                    if (RbtnQuicksand_Color5.IsChecked == true)
                    {
                        m_bQuicksandClick = true;
                        SetHSLParamsFromRGB(m_setting.QuicksandColor05[0], m_setting.QuicksandColor05[1], m_setting.QuicksandColor05[2]);
                        RbtnQuicksand_Color5.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.QuicksandColor05[0])
                                                                                            , Convert.ToByte(m_setting.QuicksandColor05[1])
                                                                                            , Convert.ToByte(m_setting.QuicksandColor05[2])));
                        ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorR_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor05[0]));
                        ucColorG_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor05[1]));
                        ucColorB_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor05[2]));

                        if ((ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255) ||
                                (ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0))
                        {
                            slider_Saturation_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Quicksand.IsEnabled = true;

                            if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() &&
                            ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                            {
                                ucColorPicker_Quicksand.IsEnabled = false;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Quicksand.IsEnabled = true;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }

                // Preset 6 is the last slot. After it, the mode block runs whatever the sender
                // was.
                if ((RadioButton)sender == RbtnQuicksand_Color6)
                {
                    if (RbtnQuicksand_Color6.IsChecked == true)
                    {
                        m_bQuicksandClick = true;
                        SetHSLParamsFromRGB(m_setting.QuicksandColor06[0], m_setting.QuicksandColor06[1], m_setting.QuicksandColor06[2]);
                        RbtnQuicksand_Color6.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.QuicksandColor06[0])
                                                                                            , Convert.ToByte(m_setting.QuicksandColor06[1])
                                                                                            , Convert.ToByte(m_setting.QuicksandColor06[2])));
                        ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorR_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor06[0]));
                        ucColorG_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor06[1]));
                        ucColorB_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor06[2]));

                        if ((ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255) ||
                                (ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0))
                        {
                            slider_Saturation_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Quicksand.IsEnabled = true;

                            if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() &&
                            ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                            {
                                ucColorPicker_Quicksand.IsEnabled = false;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Quicksand.IsEnabled = true;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }

                // In Single mode the whole Quicksand panel is enabled again. The picker and the
                // saturation slider still follow the colour currently in the boxes, not the colour
                // stored for the sender.
                if (RbtnSingle_Quicksand.IsChecked == true)
                {
                    // True when all three channels are equal. For example, (64,64,64) is grey, so
                    // the picker is disabled and its circle is hidden.
                    bool bGrey = ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() &&
                                 ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue();
                    // Because bGrey already makes all channels equal, checking red alone is
                    // enough. Only (255,255,255) and (0,0,0) disable saturation; (64,64,64) keeps
                    // it enabled.
                    bool bWhiteOrBlack = bGrey && (ucColorR_Quicksand.getValue() == 255 || ucColorR_Quicksand.getValue() == 0);
                    ucColorPicker_Quicksand.IsEnabled = !bGrey;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = bGrey ? Visibility.Hidden : Visibility.Visible;
                    RbtnQuicksand_Color1.IsEnabled = true;
                    RbtnQuicksand_Color2.IsEnabled = true;
                    RbtnQuicksand_Color3.IsEnabled = true;
                    RbtnQuicksand_Color4.IsEnabled = true;
                    RbtnQuicksand_Color5.IsEnabled = true;
                    RbtnQuicksand_Color6.IsEnabled = true;
                    BtnQuicksandImglight_r.IsEnabled = true;
                    BtnQuicksandImglight_g.IsEnabled = true;
                    BtnQuicksandImglight_b.IsEnabled = true;
                    slider_Saturation_Quicksand.IsEnabled = !bWhiteOrBlack;
                    slider_Brighness_Quicksand.IsEnabled = true;
                    // LightGray text marks the hue and RGB boxes as active, and Gray marks them as
                    // inactive in Random mode.
                    TbQuicksandHue.Foreground = Brushes.LightGray;
                    ucColorR_Quicksand.tbColor.Foreground = Brushes.LightGray;
                    ucColorG_Quicksand.tbColor.Foreground = Brushes.LightGray;
                    ucColorB_Quicksand.tbColor.Foreground = Brushes.LightGray;

                }
                else if (RbtnRandom_Quicksand.IsChecked == true)
                {
                    // Random mode disables every colour control, including brightness, whatever
                    // colour is currently shown. If neither mode button is checked, enable states
                    // are left as they were.
                    ucColorPicker_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    RbtnQuicksand_Color1.IsEnabled = false;
                    RbtnQuicksand_Color2.IsEnabled = false;
                    RbtnQuicksand_Color3.IsEnabled = false;
                    RbtnQuicksand_Color4.IsEnabled = false;
                    RbtnQuicksand_Color5.IsEnabled = false;
                    RbtnQuicksand_Color6.IsEnabled = false;
                    BtnQuicksandImglight_r.IsEnabled = false;
                    BtnQuicksandImglight_g.IsEnabled = false;
                    BtnQuicksandImglight_b.IsEnabled = false;
                    slider_Saturation_Quicksand.IsEnabled = false;
                    slider_Brighness_Quicksand.IsEnabled = false;
                    TbQuicksandHue.Foreground = Brushes.Gray;
                    ucColorR_Quicksand.tbColor.Foreground = Brushes.Gray;
                    ucColorG_Quicksand.tbColor.Foreground = Brushes.Gray;
                    ucColorB_Quicksand.tbColor.Foreground = Brushes.Gray;
                }
                // Cleared even when a preset block set it, so the flag is true only while this
                // handler is running.
                m_bQuicksandClick = false;

            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][QuicksandColorLevel_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Direction, brightness and speed choices enable Save every time, without the
        /// m_bLoadProfile check used by the colour handlers.
        /// </summary>
        private void QuicksandDiraction_Checked(object sender, RoutedEventArgs e)
        {
          BtnSave.IsEnabled = true;
        }

        private void QuicksandBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        private void QuicksandSpeed_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Checks a typed Current colour and stores it. GradientSlider always runs first. After
        /// that, the checks are skipped entirely while m_bCurrentClick is true.
        /// </summary>
        private void OnTextChanged_Current(Object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // The Save button is enabled here only when a profile is loaded.
                if (m_bLoadProfile)
                    BtnSave.IsEnabled = true;
                GradientSlider();
                if (!m_bCurrentClick)
                {
                    // A negative channel sends all three boxes back to the last accepted colour.
                    // The same event then continues with those restored values.
                    if (ucColorR_Current.getValue() < 0 || ucColorG_Current.getValue() < 0 || ucColorB_Current.getValue() < 0)
                    {
                        ucColorR_Current.setValue(m_iLastColorR_Current);
                        ucColorG_Current.setValue(m_iLastColorG_Current);
                        ucColorB_Current.setValue(m_iLastColorB_Current);
                    }

                    // RGBtoHSL returns a Point. Only its Y value is tested, against the height of
                    // the picker's triangle grid.
                    Point hsl_ = ucColorPicker_Current.RGBtoHSL(ucColorR_Current.getValue(), ucColorG_Current.getValue(), ucColorB_Current.getValue());

                    // The range is inclusive. With a grid height of 200, a Y of 0 or 200 is
                    // accepted and a Y of 201 or -1 is rejected.
                    if (hsl_.Y >= 0 && hsl_.Y <= ucColorPicker_Current.TriangleGrid.Height)
                    {
                        // These fields become the fallback colour used by the negative check and
                        // by the rejected branch below.
                        m_iLastColorR_Current = ucColorR_Current.getValue();
                        m_iLastColorG_Current = ucColorG_Current.getValue();
                        m_iLastColorB_Current = ucColorB_Current.getValue();

                        // Each Current slot button is tested separately. Every checked one gets
                        // the new background and the new values in its m_setting array, with index
                        // 0 holding red, 1 green and 2 blue.
                        if (RbtnSingleColor_StarsCurrent_Sky.IsChecked == true)
                        {
                            RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Current),
                                                                                                            Convert.ToByte(m_iLastColorG_Current),
                                                                                                            Convert.ToByte(m_iLastColorB_Current)));
                            // The red Current box's flag is set whenever a slot accepts a colour.
                            // The rejected branch below reads the same flag to decide whether to
                            // revert.
                            ucColorR_Current.bDoNotTriggerTextChange = true;

                            m_setting.Current_Sky[0] = m_iLastColorR_Current;
                            m_setting.Current_Sky[1] = m_iLastColorG_Current;
                            m_setting.Current_Sky[2] = m_iLastColorB_Current;
                        }

                        if (RbtnSingleColor_StarsCurrent_Stars.IsChecked == true)
                        {
                            RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Current),
                                                                                                            Convert.ToByte(m_iLastColorG_Current),
                                                                                                            Convert.ToByte(m_iLastColorB_Current)));
                            ucColorR_Current.bDoNotTriggerTextChange = true;

                            m_setting.Current_Stars_Single[0] = m_iLastColorR_Current;
                            m_setting.Current_Stars_Single[1] = m_iLastColorG_Current;
                            m_setting.Current_Stars_Single[2] = m_iLastColorB_Current;
                        }

                        if (RbtnDoubleColor01_StarsCurrent.IsChecked == true)
                        {
                            RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Current),
                                                                                                        Convert.ToByte(m_iLastColorG_Current),
                                                                                                        Convert.ToByte(m_iLastColorB_Current)));
                            ucColorR_Current.bDoNotTriggerTextChange = true;

                            m_setting.Current_Stars_Double01[0] = m_iLastColorR_Current;
                            m_setting.Current_Stars_Double01[1] = m_iLastColorG_Current;
                            m_setting.Current_Stars_Double01[2] = m_iLastColorB_Current;
                        }

                        if (RbtnDoubleColor02_StarsCurrent.IsChecked == true)
                        {
                            RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Current),
                                                                                                        Convert.ToByte(m_iLastColorG_Current),
                                                                                                        Convert.ToByte(m_iLastColorB_Current)));
                            ucColorR_Current.bDoNotTriggerTextChange = true;

                            m_setting.Current_Stars_Double02[0] = m_iLastColorR_Current;
                            m_setting.Current_Stars_Double02[1] = m_iLastColorG_Current;
                            m_setting.Current_Stars_Double02[2] = m_iLastColorB_Current;
                        }
                    }
                    else
                    {
                        // When the red box's flag is already set, a rejected colour is left as
                        // typed and the handler returns without reverting.
                        if (ucColorR_Current.bDoNotTriggerTextChange)
                            return;

                        // Otherwise all three boxes go back to the last colour that passed the
                        // triangle check.
                        ucColorR_Current.setValue(m_iLastColorR_Current);
                        ucColorG_Current.setValue(m_iLastColorG_Current);
                        ucColorB_Current.setValue(m_iLastColorB_Current);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnTextChanged_Current] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Current counterpart of the Quicksand click handler. It uses the Current picker and
        /// sliders but the same SetHSLParamsFromRGB call and the same m_bUsingPicker bracketing.
        /// </summary>
        private void OnMouseLeftButtonDown_Current(object sender, MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;
                ColorElements hsl_ = ucColorPicker_Current.HSLtoRGB(slider_Saturation_Current.Value, slider_Brighness_Current.Value);
                ucColorR_Current.setValue(Convert.ToInt32(hsl_.R));
                ucColorG_Current.setValue(Convert.ToInt32(hsl_.G));
                ucColorB_Current.setValue(Convert.ToInt32(hsl_.B));

                SetHSLParamsFromRGB(Convert.ToInt32(hsl_.R), Convert.ToInt32(hsl_.G), Convert.ToInt32(hsl_.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_Current] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Updates the Current colour on each preview mouse move, only while the left button is
        /// held.
        /// </summary>
        private void OnPreviewMouseMove_Current(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    m_bUsingPicker = true;
                    ColorElements hsl_ = ucColorPicker_Current.HSLtoRGB(slider_Saturation_Current.Value, slider_Brighness_Current.Value);
                    ucColorR_Current.setValue(Convert.ToInt32(hsl_.R));
                    ucColorG_Current.setValue(Convert.ToInt32(hsl_.G));
                    ucColorB_Current.setValue(Convert.ToInt32(hsl_.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(hsl_.R), Convert.ToInt32(hsl_.G), Convert.ToInt32(hsl_.B));
                    m_bUsingPicker = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_Current] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// With the handler below, keeps m_sliderS_LMouseDown_Current true only while the left
        /// button is down on the Current saturation slider.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Current(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Current = true;
        }
        private void slider_S_PreviewMouseLeftButtonUp_Current(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Current = false;
        }
    }
}
