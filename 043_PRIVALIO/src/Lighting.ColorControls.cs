/*
 * Handles the colour-editing controls of the lighting page for three effects: a static colour, a
 * breathing effect with one or two colour slots, and a wave. Typed R/G/B values are mapped to a
 * point with the effect's colour picker and reverted to the last accepted colour when that point
 * falls outside the allowed area. Picker clicks and drags go the other way: they write the picked
 * colour into the R/G/B boxes, then sync the hue side with SetHSLParamsFromRGB, while saturation
 * and brightness slider drags rebuild the colour with SetRGBParamsFromHSL. Shared flags link these
 * paths: m_bUsingPicker and m_bBreathingClick turn off the text validation while code writes
 * colours, per-slider mouse-down flags limit recalculation to mouse drags, and m_bLoadProfile
 * decides whether colour edits enable BtnSave. For breathing, each accepted colour is also stored
 * in the checked slot's m_setting array and shown as that slot button's background.
 */
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System;

namespace PRIVALIO
{
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Runs on each edit of the static R/G/B boxes and keeps them inside the picker's area. The
        /// m_iLastColor*_Static fields hold the last accepted colour: a valid edit updates them,
        /// and an invalid one writes them back into the boxes.
        /// </summary>
        private void OnTextChanged_Static(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Colour edits only enable saving once m_bLoadProfile is set, whereas the option
                // Checked handlers below enable it unconditionally.
                if (m_bLoadProfile)
                    BtnSave.IsEnabled = true;

                // GradientSlider runs before the check, so it also sees values that the code below
                // is about to revert.
                GradientSlider();
                // OnMouseLeftButtonDown_Static and OnPreviewMouseMove_Static raise m_bUsingPicker
                // while they write picked values, so picked colours are accepted here without this
                // check.
                if (!m_bUsingPicker)
                {
                    // A negative component restores all three boxes together, so the conversion
                    // below only works on the last accepted colour in that case.
                    if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0 || ucColorB_Static.getValue() < 0)
                    {
                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }

                    // The result is a position in the picker, with X and Y compared below against
                    // the picker's triangle.
                    Point checkPoint = ucColorPicker_Static.RGBtoHSL(Convert.ToDouble(ucColorR_Static.getValue()), Convert.ToDouble(ucColorG_Static.getValue()), Convert.ToDouble(ucColorB_Static.getValue()));

                    // Y must lie between 0 and the grid height, and X between two bounds that
                    // widen as Y grows, each rounded to a whole number. For example, Y = 40 gives
                    // round(41.4 / 1.732) = 24 and round(121.404 / 1.732) = 70, so X from 24 to 70
                    // passes. At Y = 0 both bounds round to 47, so only X = 47 passes.
                    if (checkPoint.X >= Math.Round((81.4 - checkPoint.Y) / 1.732, 0) && checkPoint.X <= Math.Round((checkPoint.Y + 81.404) / 1.732, 0) && checkPoint.Y >= 0 && checkPoint.Y <= ucColorPicker_Static.TriangleGrid.Height)
                    {
                        // Only values that pass the check become the fallback for later invalid
                        // edits.
                        m_iLastColorR_Static = ucColorR_Static.getValue();
                        m_iLastColorG_Static = ucColorG_Static.getValue();
                        m_iLastColorB_Static = ucColorB_Static.getValue();
                    }
                    else
                    {
                        // While the R box has bDoNotTriggerTextChange set, an out-of-range colour
                        // is left in the boxes instead of being reverted.
                        if (ucColorR_Static.bDoNotTriggerTextChange)
                            return;

                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is only logged with OutputDebugString, so the boxes keep whatever
                // values they held when it was thrown.
                OutputDebugString("[PRIVALIO][Lighting][OnTextChanged_Static] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// A click on the static picker converts the picked position into R/G/B, fills the three
        /// boxes and then syncs the hue/saturation/lightness controls from that same colour.
        /// </summary>
        private void OnMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Raised before the box writes so that OnTextChanged_Static skips its range check
                // for them, and cleared once all three boxes and the HSL controls are updated.
                m_bUsingPicker = true;
                // HSLtoRGB receives only the current saturation and brightness slider values;
                // anything else it uses is held by ucColorPicker_Static.
                ColorElements setColor = ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);
                ucColorR_Static.setValue(Convert.ToInt32(setColor.R));
                ucColorG_Static.setValue(Convert.ToInt32(setColor.G));
                ucColorB_Static.setValue(Convert.ToInt32(setColor.B));
                // Runs after the boxes are filled, so the HSL controls describe the colour that is
                // now in the boxes.
                SetHSLParamsFromRGB(Convert.ToInt32(setColor.R), Convert.ToInt32(setColor.G), Convert.ToInt32(setColor.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Lighting][OnMouseLeftButtonDown_Static] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Repeats the click handling on every mouse move during a left-button drag, so the boxes
        /// follow the cursor across the picker.
        /// </summary>
        private void OnPreviewMouseMove_Static(object sender, MouseEventArgs e)
        {
            try
            {
                // Plain hover moves with the button up change nothing.
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                    return;

                m_bUsingPicker = true;
                ColorElements setColor = ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);
                ucColorR_Static.setValue(Convert.ToInt32(setColor.R));
                ucColorG_Static.setValue(Convert.ToInt32(setColor.G));
                ucColorB_Static.setValue(Convert.ToInt32(setColor.B));
                SetHSLParamsFromRGB(Convert.ToInt32(setColor.R), Convert.ToInt32(setColor.G), Convert.ToInt32(setColor.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Lighting][OnPreviewMouseMove_Static] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Cleared on release, so later value changes of slider_S are ignored by
        /// slider_S_ValueChanged.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = false;
        }

        /// <summary>
        /// Marks a mouse drag on slider_S; slider_S_ValueChanged only rebuilds the colour while
        /// this is true, which keeps changes made in code or by the keyboard from feeding back.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = true;
        }

        /// <summary>
        /// During a mouse drag on the static saturation slider, rebuilds R/G/B from the hue box and
        /// both slider values, then shows the hue as a whole number and greys out the picker for
        /// grey colours.
        /// </summary>
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Cleared on every value change, including changes that are not mouse drags.
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown)
            {
                double hueValue;
                // A hue box that does not parse as a number leaves the colour unchanged.
                if (!double.TryParse(ucColorH_Static.tbColor.Text, out hueValue))
                    return;
                SetRGBParamsFromHSL(hueValue, slider_S.Value, slider_B.Value);
                // Convert.ToInt32 rounds half-way values to the nearest even number, so a hue of
                // 120.5 shows as 120 and 121.5 as 122.
                int iHueValue = Convert.ToInt32(hueValue);
                TbStaticHue.Text = Convert.ToString(iHueValue);

                GradientSlider();

                // When R, G and B are equal the colour is a grey, so the picker is disabled and
                // dimmed to 0.3 opacity; any other colour re-enables it at full opacity.
                if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                {
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.Opacity = 0.3;
                }
                else
                {
                    ucColorPicker_Static.IsEnabled = true;
                    ucColorPicker_Static.Opacity = 1;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = false;
        }

        private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = true;
        }

        /// <summary>
        /// Same rebuild as slider_S_ValueChanged but for the brightness slider, which can also
        /// reach pure white or black.
        /// </summary>
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown)
            {
                double hueValue;
                if (!double.TryParse(ucColorH_Static.tbColor.Text, out hueValue))
                    return;
                SetRGBParamsFromHSL(hueValue, slider_S.Value, slider_B.Value);
                int iHueValue = Convert.ToInt32(hueValue);
                TbStaticHue.Text = Convert.ToString(iHueValue);

                GradientSlider();

                // Pure white (255,255,255) or black (0,0,0) also disables the saturation slider
                // along with the picker; any other colour re-enables it and then applies the grey
                // test for the picker alone.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) ||
                    (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.Opacity = 0.3;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.Opacity = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Any change to the static brightness option enables saving, whether or not a profile is
        /// loaded.
        /// </summary>
        private void StaticBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Breathing counterpart of OnTextChanged_Static: it checks only the Y range, and each
        /// accepted colour is also copied into the colour slot that is checked.
        /// </summary>
        private void OnTextChanged_Breathing(object Sender, TextChangedEventArgs e)
        {
            try
            {
                if (m_bLoadProfile)
                    BtnSave.IsEnabled = true;

                GradientSlider();
                // This handler is guarded by m_bBreathingClick, which BreathingColor_Checked
                // raises while it loads a stored slot; m_bUsingPicker is not tested here, so
                // colours picked on the breathing picker still go through this check.
                if (!m_bBreathingClick)
                {
                    if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0 || ucColorB_Breathing.getValue() < 0)
                    {
                        ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                        ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                        ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                    }

                    Point checkPoint = ucColorPicker_Breathing.RGBtoHSL(Convert.ToDouble(ucColorR_Breathing.getValue()), Convert.ToDouble(ucColorG_Breathing.getValue()), Convert.ToDouble(ucColorB_Breathing.getValue()));

                    // Only the vertical position is bounded here; there is no X test as in the
                    // static handler.
                    if (checkPoint.Y >= 0 && checkPoint.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
                    {
                        m_iLastColorR_Breathing = ucColorR_Breathing.getValue();
                        m_iLastColorG_Breathing = ucColorG_Breathing.getValue();
                        m_iLastColorB_Breathing = ucColorB_Breathing.getValue();

                        // Each slot whose button is checked receives the accepted colour in its
                        // background and in its m_setting array, in the order R, G, B.
                        if (RbtnSingle_Breathing.IsChecked == true)
                        {
                            // Convert.ToByte throws OverflowException for a component above 255;
                            // the catch below logs it, and the slot keeps its previous colour.
                            RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Breathing), Convert.ToByte(m_iLastColorG_Breathing), Convert.ToByte(m_iLastColorB_Breathing)));
                            // Once set, the out-of-range branch below returns without reverting
                            // for as long as the flag stays true.
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;

                            m_setting.BreathingColor_Single[0] = m_iLastColorR_Breathing;
                            m_setting.BreathingColor_Single[1] = m_iLastColorG_Breathing;
                            m_setting.BreathingColor_Single[2] = m_iLastColorB_Breathing;
                        }
                        if (RbtnDoubleColor01_Breathing.IsChecked == true)
                        {
                            RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Breathing), Convert.ToByte(m_iLastColorG_Breathing), Convert.ToByte(m_iLastColorB_Breathing)));
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;

                            m_setting.BreathingColor_Double01[0] = m_iLastColorR_Breathing;
                            m_setting.BreathingColor_Double01[1] = m_iLastColorG_Breathing;
                            m_setting.BreathingColor_Double01[2] = m_iLastColorB_Breathing;
                        }
                        if (RbtnDoubleColor02_Breathing.IsChecked == true)
                        {
                            RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Breathing), Convert.ToByte(m_iLastColorG_Breathing), Convert.ToByte(m_iLastColorB_Breathing)));
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;

                            m_setting.BreathingColor_Double02[0] = m_iLastColorR_Breathing;
                            m_setting.BreathingColor_Double02[1] = m_iLastColorG_Breathing;
                            m_setting.BreathingColor_Double02[2] = m_iLastColorB_Breathing;
                        }
                    }
                    else
                    {
                        // Skips the revert while the R box has bDoNotTriggerTextChange set, as in
                        // the static handler.
                        if (ucColorR_Breathing.bDoNotTriggerTextChange)
                            return;

                        ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                        ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                        ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Lighting][OnTextChanged_Breathing] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Breathing version of the picker click: fills the breathing R/G/B boxes from the picker
        /// at the breathing saturation and brightness sliders, then syncs the HSL controls.
        /// </summary>
        private void OnMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;
                ColorElements setColor = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(setColor.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(setColor.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(setColor.B));
                SetHSLParamsFromRGB(Convert.ToInt32(setColor.R), Convert.ToInt32(setColor.G), Convert.ToInt32(setColor.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Lighting][OnMouseLeftButtonDown_Breathing] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Follows a left-button drag across the breathing picker, repeating the click handling on
        /// each move.
        /// </summary>
        private void OnPreviewMouseMove_Breathing(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                    return;

                m_bUsingPicker = true;
                ColorElements setColor = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(setColor.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(setColor.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(setColor.B));
                SetHSLParamsFromRGB(Convert.ToInt32(setColor.R), Convert.ToInt32(setColor.G), Convert.ToInt32(setColor.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Lighting][OnPreviewMouseMove_Breathing] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Marks a mouse drag on the breathing saturation slider so that its ValueChanged handler
        /// recalculates.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }

        /// <summary>
        /// Ends the drag so that further value changes are ignored.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// While the breathing saturation slider is dragged, rebuilds the colour from the breathing
        /// hue box and both breathing sliders, then greys out the picker for grey colours.
        /// </summary>
        private void slider_Saturation_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Breathing)
            {
                double hueValue;
                if (!double.TryParse(ucColorH_Breathing.tbColor.Text, out hueValue))
                    return;
                SetRGBParamsFromHSL(hueValue, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                int iHueValue = Convert.ToInt32(hueValue);
                TbBreathingHue.Text = Convert.ToString(iHueValue);

                GradientSlider();

                if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                {
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.Opacity = 0.3;
                }
                else
                {
                    ucColorPicker_Breathing.IsEnabled = true;
                    ucColorPicker_Breathing.Opacity = 1;
                }
            }
        }

        /// <summary>
        /// Marks a mouse drag on the breathing brightness slider.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = true;
        }

        /// <summary>
        /// Ends the breathing brightness drag.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing counterpart of slider_B_ValueChanged; the pure-white and pure-black test
        /// controls the breathing saturation slider.
        /// </summary>
        private void slider_Brighness_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Breathing)
            {
                double hueValue;
                if (!double.TryParse(ucColorH_Breathing.tbColor.Text, out hueValue))
                    return;
                SetRGBParamsFromHSL(hueValue, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                int iHueValue = Convert.ToInt32(hueValue);
                TbBreathingHue.Text = Convert.ToString(iHueValue);

                GradientSlider();

                // White or black disables saturation and the picker; otherwise saturation is
                // re-enabled and the picker follows the grey test.
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                    (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.Opacity = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps a colour slot selected whenever the single or double mode changes. Single mode
        /// selects the single slot; double mode keeps slot 02 if it is already checked and
        /// otherwise selects slot 01.
        /// </summary>
        private void BreathingColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            if (RbtnSingle_Breathing.IsChecked == true)
            {
                RbtnSingleColor_Breathing.IsChecked = true;
            }
            else if (RbtnDouble_Breathing.IsChecked == true)
            {
                // Setting an already checked slot to true leaves it as it is, so switching to
                // double mode with slot 02 selected keeps slot 02 rather than jumping to slot 01.
                if (RbtnDoubleColor02_Breathing.IsChecked == true)
                    RbtnDoubleColor02_Breathing.IsChecked = true;
                else
                    RbtnDoubleColor01_Breathing.IsChecked = true;
            }
        }

        /// <summary>
        /// Loads the stored colour of whichever breathing slot button was just checked into the
        /// breathing controls. Checking a slot also selects the matching single or double mode, and
        /// m_bBreathingClick is held while the values are written.
        /// </summary>
        private void BreathingColor_Checked(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true;
            if (m_bLoadProfile)
                BtnSave.IsEnabled = true;

            // Cleared first, so that a sender that matches no slot button, or an unchecked one,
            // leaves the flag down.
            m_bBreathingClick = false;
            // The cast gives null for a sender that is not a RadioButton, and null matches none of
            // the slot buttons.
            if (sender as System.Windows.Controls.RadioButton == RbtnSingleColor_Breathing)
            {
                if (RbtnSingleColor_Breathing.IsChecked == true)
                {
                    // Checking a slot also switches to the matching mode, so a click on the single
                    // slot leaves single mode selected.
                    RbtnSingle_Breathing.IsChecked = true;

                    // Raised before the box writes so that OnTextChanged_Breathing skips
                    // validation and does not copy values back into the slots while the stored
                    // colour is loaded.
                    m_bBreathingClick = true;
                    m_bColorPicker = true;
                    // The HSL controls are set from the stored colour before the R/G/B boxes are
                    // written below.
                    SetHSLParamsFromRGB(m_setting.BreathingColor_Single[0], m_setting.BreathingColor_Single[1], m_setting.BreathingColor_Single[2]);
                    RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.BreathingColor_Single[0]), Convert.ToByte(m_setting.BreathingColor_Single[1]), Convert.ToByte(m_setting.BreathingColor_Single[2])));
                    // Set before the writes, so OnTextChanged_Breathing will not revert an
                    // out-of-range stored colour later on.
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    // Convert.ToByte throws OverflowException for a stored component outside 0 to
                    // 255; this method has no catch, so the exception leaves the handler.
                    ucColorR_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Single[0]));
                    ucColorG_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Single[1]));
                    ucColorB_Breathing.setValue(Convert.ToByte(m_setting.BreathingColor_Single[2]));

                    // Same enabling rules as slider_Brighness_Breathing_ValueChanged: white or
                    // black disables saturation and the picker, greys only disable the picker.
                    if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                        (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                    {
                        slider_Saturation_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        slider_Saturation_Breathing.IsEnabled = true;
                        if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                        {
                            ucColorPicker_Breathing.IsEnabled = false;
                            ucColorPicker_Breathing.Opacity = 0.3;
                        }
                        else
                        {
                            ucColorPicker_Breathing.IsEnabled = true;
                            ucColorPicker_Breathing.Opacity = 1;
                        }
                    }
                }
            }
            // Slot 01 of the double mode, handled like the single slot but with
            // BreathingColor_Double01 and double mode selected.
            if (sender as System.Windows.Controls.RadioButton == RbtnDoubleColor01_Breathing)
            {
                if (RbtnDoubleColor01_Breathing.IsChecked == true)
                {
                    RbtnDouble_Breathing.IsChecked = true;

                    m_bBreathingClick = true;
                    m_bColorPicker = true;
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
                        ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        slider_Saturation_Breathing.IsEnabled = true;
                        if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                        {
                            ucColorPicker_Breathing.IsEnabled = false;
                            ucColorPicker_Breathing.Opacity = 0.3;
                        }
                        else
                        {
                            ucColorPicker_Breathing.IsEnabled = true;
                            ucColorPicker_Breathing.Opacity = 1;
                        }
                    }
                }
            }
            // Slot 02 of the double mode, handled the same way with BreathingColor_Double02.
            if (sender as System.Windows.Controls.RadioButton == RbtnDoubleColor02_Breathing)
            {
                if (RbtnDoubleColor02_Breathing.IsChecked == true)
                {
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
                        ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        slider_Saturation_Breathing.IsEnabled = true;
                        if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                        {
                            ucColorPicker_Breathing.IsEnabled = false;
                            ucColorPicker_Breathing.Opacity = 0.3;
                        }
                        else
                        {
                            ucColorPicker_Breathing.IsEnabled = true;
                            ucColorPicker_Breathing.Opacity = 1;
                        }
                    }
                }
            }
            // Lowered after loading so that later typed edits are validated and stored in the
            // checked slot again.
            m_bBreathingClick = false;
        }

        /// <summary>
        /// Changing the breathing brightness option enables saving unconditionally.
        /// </summary>
        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Changing the breathing duration option enables saving unconditionally.
        /// </summary>
        private void BreathingDuration_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Changing the colour cycle brightness option enables saving unconditionally.
        /// </summary>
        private void ColorCycleBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Changing the colour cycle speed option enables saving unconditionally.
        /// </summary>
        private void ColorCycleSpeed_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Wave counterpart of the static text handler: after updating the pattern buttons and
        /// gradient, it checks only the Y range, keeping m_iLastColor*_Wave as the fallback.
        /// </summary>
        private void OnTextChanged_Wave(object Sender, TextChangedEventArgs e)
        {
            try
            {
                if (m_bLoadProfile)
                    BtnSave.IsEnabled = true;

                // waveColorPatternRBtnColor runs before validation, so it sees the typed value
                // even when the code below reverts it.
                waveColorPatternRBtnColor();
                GradientSlider();

                // The wave picker handlers raise m_bUsingPicker, so picked colours are accepted
                // without this check.
                if (!m_bUsingPicker)
                {
                    if (ucColorR_Wave.getValue() < 0 || ucColorG_Wave.getValue() < 0 || ucColorB_Wave.getValue() < 0)
                    {
                        ucColorR_Wave.setValue(m_iLastColorR_Wave);
                        ucColorG_Wave.setValue(m_iLastColorG_Wave);
                        ucColorB_Wave.setValue(m_iLastColorB_Wave);
                    }
                    Point checkPoint = ucColorPicker_Wave.RGBtoHSL(Convert.ToDouble(ucColorR_Wave.getValue()), Convert.ToDouble(ucColorG_Wave.getValue()), Convert.ToDouble(ucColorB_Wave.getValue()));

                    // Only the vertical position is bounded, as in the breathing handler.
                    if (checkPoint.Y >= 0 && checkPoint.Y <= ucColorPicker_Wave.TriangleGrid.Height)
                    {
                        m_iLastColorR_Wave = ucColorR_Wave.getValue();
                        m_iLastColorG_Wave = ucColorG_Wave.getValue();
                        m_iLastColorB_Wave = ucColorB_Wave.getValue();
                    }
                    else
                    {
                        // Skips the revert while the wave R box has bDoNotTriggerTextChange set.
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
                OutputDebugString("[PRIVALIO][Lighting][OnTextChanged_Wave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Wave version of the picker click, using the wave saturation and brightness sliders and
        /// the wave R/G/B boxes.
        /// </summary>
        private void OnMouseLeftButtonDown_Wave(object sender, MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;
                ColorElements setColor = ucColorPicker_Wave.HSLtoRGB(slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);
                ucColorR_Wave.setValue(Convert.ToInt32(setColor.R));
                ucColorG_Wave.setValue(Convert.ToInt32(setColor.G));
                ucColorB_Wave.setValue(Convert.ToInt32(setColor.B));
                SetHSLParamsFromRGB(Convert.ToInt32(setColor.R), Convert.ToInt32(setColor.G), Convert.ToInt32(setColor.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Lighting][OnMouseLeftButtonDown_Wave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Follows a left-button drag across the wave picker, repeating the click handling on each
        /// move.
        /// </summary>
        private void OnPreviewMouseMove_Wave(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                    return;

                m_bUsingPicker = true;
                ColorElements setColor = ucColorPicker_Wave.HSLtoRGB(slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);
                ucColorR_Wave.setValue(Convert.ToInt32(setColor.R));
                ucColorG_Wave.setValue(Convert.ToInt32(setColor.G));
                ucColorB_Wave.setValue(Convert.ToInt32(setColor.B));
                SetHSLParamsFromRGB(Convert.ToInt32(setColor.R), Convert.ToInt32(setColor.G), Convert.ToInt32(setColor.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Lighting][OnPreviewMouseMove_Wave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Marks a mouse drag on the wave saturation slider so that
        /// slider_Saturation_Wave_ValueChanged recalculates.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Wave(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Wave = true;
        }

        /// <summary>
        /// Ends the wave saturation drag.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Wave(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Wave = false;
        }

        /// <summary>
        /// While the wave saturation slider is dragged, rebuilds the wave colour from the wave hue
        /// box and both wave sliders, shows the rounded hue in TbWaveHue and greys out the picker
        /// for grey colours.
        /// </summary>
        private void slider_Saturation_Wave_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Wave)
            {
                double hueValue;
                // An unparsable wave hue leaves the colour unchanged.
                if (!double.TryParse(ucColorH_Wave.tbColor.Text, out hueValue))
                    return;
                SetRGBParamsFromHSL(hueValue, slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);
                int iHueValue = Convert.ToInt32(hueValue);
                TbWaveHue.Text = Convert.ToString(iHueValue);

                GradientSlider();

                // Equal R, G and B means a grey, which disables and dims the wave picker; any
                // other colour re-enables it.
                if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                {
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    ucColorPicker_Wave.IsEnabled = true;
                    ucColorPicker_Wave.Opacity = 1;
                }
            }
        }

        /// <summary>
        /// Marks a mouse drag on the wave brightness slider.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Wave(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Wave = true;
        }

        /// <summary>
        /// Ends the wave brightness drag.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp_Wave(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Wave = false;
        }
    }
}
