/*
 * Handles the Lighting control's events for two effects, Starry Night and Quicksand. The Starry
 * Night color radio buttons load a stored RGB triple from m_setting into the shared R, G and B
 * inputs and the HSL state. They then enable or disable the saturation slider and the color picker
 * depending on whether the color is white, black or gray. Quicksand edits flow the other way: a
 * text change in the R, G and B inputs is checked against the picker triangle and written into
 * whichever color slot is checked. Picker clicks, picker drags and slider drags turn HSL back into
 * RGB for those same inputs. The flags m_bLoadProfile, m_bQuicksandClick and m_bColorPicker, plus
 * the slider mouse-down flags, decide which of these steps run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;
using System.Management;

namespace ZALDENIX
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        /** Starry Night**/
        private void StarsStarryNightColor_Checked(object sender, RoutedEventArgs e)
        {
            // Shared Checked handler for the four Starry Night color radio buttons. Each block
            // below compares against one sender, so at most one block runs per call, and that
            // block loads the button's stored RGB from m_setting into the shared inputs.
            if (m_bLoadProfile) // User can only click on 'Save' Button when changing Radio Buttons
            {
                BtnSave.IsEnabled = true;
            }

            // The flag is cleared on entry and again at the end. It therefore reads true only
            // while a matched block is loading its color, including during the SetHSLParamsFromRGB
            // and setValue calls made inside that block.
            m_bStarryNightClick = false;

            //StarryNightColor

            if (sender == this.RbtnSingleColor_StarsStarryNight_Sky)
            {
                // IsChecked is a nullable bool, so comparing it to true skips both the unchecked
                // and the indeterminate state; in those cases this sender changes nothing.
                if (RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                {
                    /*** Logic ***/

                    RbtnSingle_SkyStarryNight.IsChecked = true;

                    // Both flags are raised before SetHSLParamsFromRGB and the input updates run.
                    // m_bStarryNightClick is cleared when the handler ends, but m_bColorPicker
                    // stays true until one of the Quicksand slider handlers below sets it back to
                    // false.
                    m_bStarryNightClick = true;
                    m_bColorPicker = true;

                    // Indexes 0, 1 and 2 of the stored array are used as R, G and B, the same
                    // order in which they are fed to Color.FromRgb and to the three inputs below.
                    SetHSLParamsFromRGB(m_setting.StarryNight_Sky[0], m_setting.StarryNight_Sky[1], m_setting.StarryNight_Sky[2]);

                    /*** UI ***/
                    this.RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.StarryNight_Sky[0]), Convert.ToByte(m_setting.StarryNight_Sky[1]), Convert.ToByte(m_setting.StarryNight_Sky[2])));
                    // Only the R input's flag is raised before the three setValue calls, and it is
                    // not lowered again in this handler. In the Quicksand text handler below, that
                    // same flag on the R input alone makes the handler return before it stores
                    // anything. Convert.ToByte throws OverflowException for a stored value above
                    // 255 or below 0.
                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue(Convert.ToByte(m_setting.StarryNight_Sky[0]));
                    ucColorG_StarryNight.setValue(Convert.ToByte(m_setting.StarryNight_Sky[1]));
                    ucColorB_StarryNight.setValue(Convert.ToByte(m_setting.StarryNight_Sky[2]));

                    // White (255,255,255) and black (0,0,0) are tested first because they also
                    // have R == G == B. For them the saturation slider is disabled as well, while
                    // other grays such as (128,128,128) keep the slider and only lose the picker.
                    if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                        (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                    {
                        slider_Saturation_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_StarryNight.IsEnabled = true;

                        // gray color
                        if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                        {
                            ucColorPicker_StarryNight.IsEnabled = false;
                            ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            // Any color with unequal channels, for example (200,40,40), re-enables
                            // the picker and shows its selection circle.
                            ucColorPicker_StarryNight.IsEnabled = true;
                            ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                        }

                    }
                }

            }

            // The Stars single-color block repeats the Sky logic, but it reads
            // StarryNight_Stars_Single and checks the single-color Stars mode button.
            if (sender == this.RbtnSingleColor_StarsStarryNight_Stars)
            {
                if (RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                {
                    /*** Logic ***/
                    RbtnSingle_StarsStarryNight.IsChecked = true;

                    m_bStarryNightClick = true;
                    m_bColorPicker = true;

                    SetHSLParamsFromRGB(m_setting.StarryNight_Stars_Single[0], m_setting.StarryNight_Stars_Single[1], m_setting.StarryNight_Stars_Single[2]);

                    /*** UI ***/
                    this.RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.StarryNight_Stars_Single[0]), Convert.ToByte(m_setting.StarryNight_Stars_Single[1]), Convert.ToByte(m_setting.StarryNight_Stars_Single[2])));
                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue(Convert.ToByte(m_setting.StarryNight_Stars_Single[0]));
                    ucColorG_StarryNight.setValue(Convert.ToByte(m_setting.StarryNight_Stars_Single[1]));
                    ucColorB_StarryNight.setValue(Convert.ToByte(m_setting.StarryNight_Stars_Single[2]));

                    if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                        (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                    {
                        slider_Saturation_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_StarryNight.IsEnabled = true;

                        // gray color
                        if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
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


            // Both double-color buttons check the same RbtnDouble_StarsStarryNight mode button.
            // They differ only in the slot they load, Double01 or Double02.
            if (sender == this.RbtnDoubleColor01_StarsStarryNight)
            {
                if (RbtnDoubleColor01_StarsStarryNight.IsChecked == true)
                {
                    /*** Logic ***/
                    RbtnDouble_StarsStarryNight.IsChecked = true;

                    m_bStarryNightClick = true;
                    m_bColorPicker = true;

                    SetHSLParamsFromRGB(m_setting.StarryNight_Stars_Double01[0], m_setting.StarryNight_Stars_Double01[1], m_setting.StarryNight_Stars_Double01[2]);

                    /*** UI ***/
                    this.RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.StarryNight_Stars_Double01[0]), Convert.ToByte(m_setting.StarryNight_Stars_Double01[1]), Convert.ToByte(m_setting.StarryNight_Stars_Double01[2])));
                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue(Convert.ToByte(m_setting.StarryNight_Stars_Double01[0]));
                    ucColorG_StarryNight.setValue(Convert.ToByte(m_setting.StarryNight_Stars_Double01[1]));
                    ucColorB_StarryNight.setValue(Convert.ToByte(m_setting.StarryNight_Stars_Double01[2]));

                    if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                        (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                    {
                        slider_Saturation_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_StarryNight.IsEnabled = true;

                        // gray color
                        if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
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


            if (sender == this.RbtnDoubleColor02_StarsStarryNight)
            {
                if (RbtnDoubleColor02_StarsStarryNight.IsChecked == true)
                {
                    /*** Logic ***/
                    RbtnDouble_StarsStarryNight.IsChecked = true;

                    m_bStarryNightClick = true;
                    m_bColorPicker = true;

                    SetHSLParamsFromRGB(m_setting.StarryNight_Stars_Double02[0], m_setting.StarryNight_Stars_Double02[1], m_setting.StarryNight_Stars_Double02[2]);

                    /*** UI ***/
                    this.RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.StarryNight_Stars_Double02[0]), Convert.ToByte(m_setting.StarryNight_Stars_Double02[1]), Convert.ToByte(m_setting.StarryNight_Stars_Double02[2])));
                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue(Convert.ToByte(m_setting.StarryNight_Stars_Double02[0]));
                    ucColorG_StarryNight.setValue(Convert.ToByte(m_setting.StarryNight_Stars_Double02[1]));
                    ucColorB_StarryNight.setValue(Convert.ToByte(m_setting.StarryNight_Stars_Double02[2]));

                    if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                        (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                    {
                        slider_Saturation_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_StarryNight.IsEnabled = true;

                        // gray color
                        if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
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

            // Cleared whichever branch ran, including when no sender matched.
            m_bStarryNightClick = false;
        }

        /// <summary>
        /// Unlike the color handler, a brightness change enables Save without testing
        /// m_bLoadProfile, so Save is enabled whatever that flag holds.
        /// </summary>
        private void StarryNightBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Speed changes follow the same rule as brightness.
        /// </summary>
        private void StarryNightSpeed_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /** Quicksand **/
        /// <summary>
        /// ucColorPicker's OnTextChanged Event
        /// </summary>
        private void OnTextChanged_Quicksand(object Sender, TextChangedEventArgs e)
        {
            // Text-change handler for the Quicksand R, G and B inputs. A value accepted by the
            // picker becomes the new last-good color and is copied into every checked color slot,
            // while a rejected value is replaced by the last-good color. Any exception is only
            // logged, so steps already taken stay applied.
            try
            {
                if (m_bLoadProfile) // User can only click on 'Save' Button when inputing numbers in the textbox instead of loading profile
                {
                    BtnSave.IsEnabled = true;
                }

                GradientSlider();

                // While m_bQuicksandClick is true, a text change only enables Save and calls
                // GradientSlider; no validation or storing happens.
                if (m_bQuicksandClick == false)
                {
                    // A negative channel restores all three inputs from the last accepted color,
                    // and processing then continues below.
                    if (ucColorR_Quicksand.getValue() < 0 || ucColorG_Quicksand.getValue() < 0 || ucColorB_Quicksand.getValue() < 0)
                    {
                        ucColorR_Quicksand.setValue(m_iLastColorR_Quicksand);
                        ucColorG_Quicksand.setValue(m_iLastColorG_Quicksand);
                        ucColorB_Quicksand.setValue(m_iLastColorB_Quicksand);
                    }

                    // Returns before validation when the R input's suppress flag is set, as the
                    // Starry Night color handler above leaves it.
                    if (ucColorR_Quicksand.bDoNotTriggerTextChange)
                        return;

                    // RGBtoHSL maps the color to a point on the picker. Only a Y between 0 and
                    // TriangleGrid.Height, inclusive, is accepted.
                    Point point = ucColorPicker_Quicksand.RGBtoHSL((double)ucColorR_Quicksand.getValue(), (double)ucColorG_Quicksand.getValue(), (double)ucColorB_Quicksand.getValue());
                    if (point.Y >= 0 && point.Y <= ucColorPicker_Quicksand.TriangleGrid.Height)
                    {
                        // Example: typing R=255, G=0, B=0 with an in-range point stores (255,0,0)
                        // as last-good. If RbtnQuicksand_Color3 is checked, its background turns
                        // red and QuicksandColor03 becomes {255,0,0}.
                        m_iLastColorR_Quicksand = ucColorR_Quicksand.getValue();
                        m_iLastColorG_Quicksand = ucColorG_Quicksand.getValue();
                        m_iLastColorB_Quicksand = ucColorB_Quicksand.getValue();

                        // The six slot checks are independent, so every checked slot receives the
                        // color. If no slot is checked, none is written, though the last-good
                        // values are still updated.
                        if(RbtnQuicksand_Color1.IsChecked == true)
                        {
                            RbtnQuicksand_Color1.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_setting.QuicksandColor01[0] = m_iLastColorR_Quicksand;
                            m_setting.QuicksandColor01[1] = m_iLastColorG_Quicksand;
                            m_setting.QuicksandColor01[2] = m_iLastColorB_Quicksand;
                        }

                        if (RbtnQuicksand_Color2.IsChecked == true)
                        {
                            RbtnQuicksand_Color2.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_setting.QuicksandColor02[0] = m_iLastColorR_Quicksand;
                            m_setting.QuicksandColor02[1] = m_iLastColorG_Quicksand;
                            m_setting.QuicksandColor02[2] = m_iLastColorB_Quicksand;
                        }

                        if (RbtnQuicksand_Color3.IsChecked == true)
                        {
                            RbtnQuicksand_Color3.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_setting.QuicksandColor03[0] = m_iLastColorR_Quicksand;
                            m_setting.QuicksandColor03[1] = m_iLastColorG_Quicksand;
                            m_setting.QuicksandColor03[2] = m_iLastColorB_Quicksand;
                        }

                        if (RbtnQuicksand_Color4.IsChecked == true)
                        {
                            RbtnQuicksand_Color4.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_setting.QuicksandColor04[0] = m_iLastColorR_Quicksand;
                            m_setting.QuicksandColor04[1] = m_iLastColorG_Quicksand;
                            m_setting.QuicksandColor04[2] = m_iLastColorB_Quicksand;
                        }

                        if (RbtnQuicksand_Color5.IsChecked == true)
                        {
                            RbtnQuicksand_Color5.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_setting.QuicksandColor05[0] = m_iLastColorR_Quicksand;
                            m_setting.QuicksandColor05[1] = m_iLastColorG_Quicksand;
                            m_setting.QuicksandColor05[2] = m_iLastColorB_Quicksand;
                        }

                        if (RbtnQuicksand_Color6.IsChecked == true)
                        {
                            RbtnQuicksand_Color6.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_setting.QuicksandColor06[0] = m_iLastColorR_Quicksand;
                            m_setting.QuicksandColor06[1] = m_iLastColorG_Quicksand;
                            m_setting.QuicksandColor06[2] = m_iLastColorB_Quicksand;
                        }
                    }
                    else
                    {
                        if (ucColorR_Quicksand.bDoNotTriggerTextChange)
                            return;

                        // For an out-of-range point the inputs revert to the last accepted color,
                        // for example back to (255,0,0) from the example above.
                        ucColorR_Quicksand.setValue(m_iLastColorR_Quicksand);
                        ucColorG_Quicksand.setValue(m_iLastColorG_Quicksand);
                        ucColorB_Quicksand.setValue(m_iLastColorB_Quicksand);
                    }
                }

            }
            catch (Exception ex)
            {

                // Logs the message with OutputDebugString and ends without rethrowing, so any slot
                // already written keeps its new value.
                OutputDebugString("[ZALDENIX][Lighting][OnTextChanged_Quicksand] Exception: " + ex.Message.ToString());
                return; //do nothing
            }
        }



        /// <summary>
        /// ucColorPicker's OnmouseLeftButtonDown Event
        /// </summary>
        private void OnMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Picker click: combines the picker's hue with the saturation and brightness
                // slider values to get RGB, fills the three inputs, then resyncs the HSL state
                // from the same integers. m_bUsingPicker is true only while these updates run.
                m_bUsingPicker = true;
                ColorElements ColorRGB = ucColorPicker_Quicksand.HSLtoRGB(slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);
                // Each channel goes through Convert.ToInt32 before both setValue and
                // SetHSLParamsFromRGB, so the inputs and the HSL state receive identical values.
                ucColorR_Quicksand.setValue(Convert.ToInt32(ColorRGB.R));
                ucColorG_Quicksand.setValue(Convert.ToInt32(ColorRGB.G));
                ucColorB_Quicksand.setValue(Convert.ToInt32(ColorRGB.B));
                SetHSLParamsFromRGB(Convert.ToInt32(ColorRGB.R), Convert.ToInt32(ColorRGB.G), Convert.ToInt32(ColorRGB.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {

                OutputDebugString("[ZALDENIX][Lighting][OnMouseLeftButtonDown_Quicksand] Exception: " + ex.Message.ToString());
                // Errors are logged and swallowed, and inputs already set keep their values.
                return; //do nothing
            }
        }

        /// <summary>
        /// ucColorPicker's OnMouseMove Event
        /// </summary>
        private void OnPreviewMouseMove_Quicksand(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Only drags with the left button held update the color; plain hovering returns at
                // once.
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                // Same conversion as the click handler, repeated for each move event during a
                // drag.
                m_bUsingPicker = true;
                ColorElements ColorRGB = ucColorPicker_Quicksand.HSLtoRGB(slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);
                ucColorR_Quicksand.setValue(Convert.ToInt32(ColorRGB.R));
                ucColorG_Quicksand.setValue(Convert.ToInt32(ColorRGB.G));
                ucColorB_Quicksand.setValue(Convert.ToInt32(ColorRGB.B));
                SetHSLParamsFromRGB(Convert.ToInt32(ColorRGB.R), Convert.ToInt32(ColorRGB.G), Convert.ToInt32(ColorRGB.B));
                m_bUsingPicker = false;

            }
            catch (Exception ex)
            {

                OutputDebugString("[ZALDENIX][Lighting][OnPreviewMouseMove_Quicksand] Exception: " + ex.Message.ToString());
                return; //do nothing
            }
        }


        private void slider_S_PreviewMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
        {
            // Marks a mouse drag on the saturation slider.
            // slider_Saturation_Quicksand_ValueChanged acts only while this is true, so Value
            // changes made from code or by keyboard skip the recalculation.
            m_sliderS_LMouseDown_Quicksand = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Quicksand(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Quicksand = false;
        }

        /// <summary>
        /// slider_Saturation's Value Changed Event
        /// </summary>
        private void slider_Saturation_Quicksand_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            // Cleared on every value change, dragged or not, which undoes the true set by the
            // Starry Night color handler.
            m_bColorPicker = false;

            if (m_sliderS_LMouseDown_Quicksand)
            {
                // GradientSlider runs before the hue is parsed, so it still runs when the hue text
                // is not a number and the method returns.
                GradientSlider();
                double dHue;
                // Hue comes from the H input's text. Non-numeric text leaves the RGB inputs and
                // the hue display unchanged.
                if (!double.TryParse(ucColorH_Quicksand.tbColor.Text, out dHue))
                    return;
                SetRGBParamsFromHSL(dHue, slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);

                // Convert.ToInt32 rounds to the nearest integer with ties to even, so a hue of
                // 12.5 shows as 12 and 13.5 shows as 14 in TbQuicksandHue.
                int iHue = Convert.ToInt32(dHue);
                TbQuicksandHue.Text = Convert.ToString(iHue);

                // gray color
                if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                {
                    // Equal channels after the recalculation, such as (90,90,90), disable the
                    // picker. Unlike the brightness handler, this one does not test for white or
                    // black, so the saturation slider being dragged stays enabled.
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
            // Same drag gating as the saturation slider, applied to brightness.
            m_sliderB_LMouseDown_Quicksand = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Quicksand(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Quicksand = false;
        }

        /// <summary>
        /// slider_Brighness's Value Changed Event
        /// </summary>
        private void slider_Brighness_Quicksand_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            // Unlike the saturation handler, this handler makes no GradientSlider call.
            if (m_sliderB_LMouseDown_Quicksand)
            {
                double dHue;
                if (!double.TryParse(ucColorH_Quicksand.tbColor.Text, out dHue))
                    return;
                SetRGBParamsFromHSL(dHue, slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);

                int iHue = Convert.ToInt32(dHue);
                TbQuicksandHue.Text = Convert.ToString(iHue);

                // white or black color
                if ((ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255) ||
                    (ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0))
                {
                    // Dragging brightness to white (255,255,255) or black (0,0,0) disables the
                    // saturation slider and the picker. Any other result re-enables the slider in
                    // the branch below.
                    slider_Saturation_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Quicksand.IsEnabled = true;

                    // gray color
                    if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                    {
                        ucColorPicker_Quicksand.IsEnabled = false;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // Colored results, for example (30,120,200), restore the picker and its
                        // selection circle.
                        ucColorPicker_Quicksand.IsEnabled = true;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

            }
        }

    }
}
