/*
 * Handles the lighting page's colour controls for the Comet and Reactive effects, the Breathing
 * brightness slider, and the option buttons that only enable BtnSave. Clicking or dragging a
 * colour picker turns its point into RGB through HSLtoRGB, writes the R, G and B boxes, and calls
 * SetHSLParamsFromRGB. A per-effect flag makes the boxes' TextChanged handler skip its checks
 * during that write. Typing into the boxes runs the other way: the values are mapped back to a
 * picker position and reverted to the last accepted triple if they fall outside the allowed band.
 * Saturation and brightness sliders recompute RGB from the hue text only while their left button
 * is held, which the Preview mouse up and down handlers track. GradientSlider repaints the slider
 * tracks of whichever effect cbEffect selects.
 */
using System;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using Point = System.Windows.Point;

namespace ALROVAN
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Recomputes the Breathing colour from the hue box and both sliders, but only while
        /// m_sliderB_LMouseDown_Breathing is set. Changes made while that flag is clear, including
        /// ones set from code, only clear m_bColorPicker.
        /// </summary>
        private void slider_Brighness_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Cleared on every value change, before the mouse check, so a change made from code
            // resets it as well.
            m_bColorPicker = false;

            if (m_sliderB_LMouseDown_Breathing == true)
            {
                double dHSL = 0;
                // If the hue text doesn't parse as a double, the handler stops here and leaves RGB
                // and the hue label unchanged.
                if (!double.TryParse(ucColorH_Breathing.TbColor.Text, out dHSL))
                    return;
                // Runs before the checks below, which read the R, G and B boxes to decide which
                // controls stay enabled.
                SetRGBParamsFromHSL(dHSL, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);

                // Convert.ToInt32 rounds to the nearest integer with ties to even, so a hue of
                // 120.5 shows as 120 and 121.5 shows as 122.
                int iHue = Convert.ToInt32(dHSL);
                TbBreathingHue.Text = Convert.ToString(iHue);

                // In HSL, white and black are the same whatever the saturation. So for either one,
                // the saturation slider and the picker are both disabled and the picker marker is
                // hidden.
                if (ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255 )
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else if (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any colour other than white or black re-enables saturation. The picker still
                    // depends on whether all three channels are equal.
                    slider_Saturation_Breathing.IsEnabled = true;

                    // Equal channels make a grey with no hue, so the picker is disabled and its
                    // marker hidden. For example, (128,128,128) hides it and (128,128,129) shows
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

        /// <summary>
        /// Only marks the settings as changed by enabling BtnSave. A failure is written to the
        /// debugger output through OutputDebugString and does not propagate.
        /// </summary>
        private void ColorCycleBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][ColorCycleBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same save-enabling pattern, for the Wave brightness option.
        /// </summary>
        private void WaveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][WaveBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same pattern, for the Wave direction option.
        /// </summary>
        private void WaveDirection_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][WaveDirection_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same pattern, for the Comet brightness option.
        /// </summary>
        private void CometBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][CometBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Validates the Comet R, G and B boxes whenever one of them changes. It first repaints the
        /// slider gradients. It skips validation while a picker handler is writing the boxes.
        /// Otherwise it stores the triple in m_iLastCometColor* if its picker position lies inside
        /// the allowed band, and restores the last accepted triple if it doesn't.
        /// </summary>
        private void CometColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;

                // Runs before the picker flag is checked, so the gradients are repainted even for
                // values written by the picker handlers. Any exception from GradientSlider lands
                // in the catch below.
                GradientSlider();

                // CometColorPicker_MouseLeftButtonDown and CometColorPicker_PreviewMouseMove set
                // this flag around their setValue calls, so values coming from the picker skip the
                // range test and restore below.
                if (m_bUsingCometColorPicker == true)
                {
                    return;
                }

                // A negative channel causes all three boxes to be reset to the last accepted
                // triple before the position test. The test below then reads the boxes again.
                if (ucColorR_Comet.getValue() < 0 || ucColorG_Comet.getValue() < 0 || ucColorB_Comet.getValue() < 0)
                {
                    ucColorR_Comet.setValue(m_iLastCometColorR);
                    ucColorG_Comet.setValue(m_iLastCometColorG);
                    ucColorB_Comet.setValue(m_iLastCometColorB);
                }

                // Maps the current box values to a point on the picker. The X and Y of that point
                // are tested below against a band whose width grows with Y.
                var m_bCometHSLPos = ucColorPicker_Comet.RGBtoHSL(Convert.ToDouble(ucColorR_Comet.getValue()), Convert.ToDouble(ucColorG_Comet.getValue()), Convert.ToDouble(ucColorB_Comet.getValue()));

                // The colour is accepted when Y lies between 0 and the TriangleGrid height, and X
                // lies between round((81.4 - Y) / 1.732) and round((Y + 81.404) / 1.732). At Y =
                // 10 that range is 41 to 53; at Y = 0 it narrows to 47 to 47. Math.Round here
                // rounds ties to even.
                if (m_bCometHSLPos.X >= Math.Round((81.4 - m_bCometHSLPos.Y) / 1.732, 0) && m_bCometHSLPos.X <= Math.Round((m_bCometHSLPos.Y + 81.404) / 1.732, 0) && m_bCometHSLPos.Y >= 0 && m_bCometHSLPos.Y <= ucColorPicker_Comet.TriangleGrid.Height)
                {
                    // Only a triple that passes the test becomes the fallback used by both restore
                    // paths in this handler.
                    m_iLastCometColorR = ucColorR_Comet.getValue();
                    m_iLastCometColorG = ucColorG_Comet.getValue();
                    m_iLastCometColorB = ucColorB_Comet.getValue();
                }
                else
                {
                    // Only the R box's flag is read, and it decides for all three boxes. When it
                    // is set, out-of-band values are left in the boxes untouched.
                    if (ucColorR_Comet.bDoNotTriggerTextChange)
                    {
                        return;
                    }

                    // Reverts the boxes to the last accepted colour. If setValue raises
                    // TextChanged, the handler runs again on the restored triple.
                    ucColorR_Comet.setValue(m_iLastCometColorR);
                    ucColorG_Comet.setValue(m_iLastCometColorG);
                    ucColorB_Comet.setValue(m_iLastCometColorB);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][CometColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Enables saving for a Comet direction choice, using the same guarded pattern as the
        /// option handlers above.
        /// </summary>
        private void CometDirection_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][CometDirection_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Turns a click on the Comet picker into RGB. HSLtoRGB takes the current saturation and
        /// brightness slider values. The result is written to the three boxes and passed to
        /// SetHSLParamsFromRGB.
        /// </summary>
        private void CometColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;

                // Set before the boxes are written, so CometColorNumUpDown_TextChanged skips its
                // band test and restore for these values.
                m_bUsingCometColorPicker = true;

                var m_bCurRGBColor = ucColorPicker_Comet.HSLtoRGB(slider_Saturation_Comet.Value, slider_Brighness_Comet.Value);
                // The boxes and SetHSLParamsFromRGB receive the same converted integers, so both
                // are given one colour.
                ucColorR_Comet.setValue(Convert.ToInt32(m_bCurRGBColor.R));
                ucColorG_Comet.setValue(Convert.ToInt32(m_bCurRGBColor.G));
                ucColorB_Comet.setValue(Convert.ToInt32(m_bCurRGBColor.B));

                SetHSLParamsFromRGB(Convert.ToInt32(m_bCurRGBColor.R), Convert.ToInt32(m_bCurRGBColor.G), Convert.ToInt32(m_bCurRGBColor.B));

                // Cleared only after SetHSLParamsFromRGB returns. Anything that call triggers in
                // the box handler is therefore also treated as picker input.
                m_bUsingCometColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][CometColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Repeats the click handler's conversion on each mouse move while the left button is held,
        /// so the boxes follow a drag across the picker.
        /// </summary>
        private void CometColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Runs before the button check, so moving over the picker without pressing still
                // enables Save.
                BtnSave.IsEnabled = true;

                // With the left button released, a move changes nothing else.
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                m_bUsingCometColorPicker = true;

                var m_bCurRGBColor = ucColorPicker_Comet.HSLtoRGB(slider_Saturation_Comet.Value, slider_Brighness_Comet.Value);
                ucColorR_Comet.setValue(Convert.ToInt32(m_bCurRGBColor.R));
                ucColorG_Comet.setValue(Convert.ToInt32(m_bCurRGBColor.G));
                ucColorB_Comet.setValue(Convert.ToInt32(m_bCurRGBColor.B));
                SetHSLParamsFromRGB(Convert.ToInt32(m_bCurRGBColor.R), Convert.ToInt32(m_bCurRGBColor.G), Convert.ToInt32(m_bCurRGBColor.B));

                m_bUsingCometColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][CometColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Enables Save with no try/catch, so an exception here is not logged the way the
        /// neighbouring handlers log theirs.
        /// </summary>
        private void CometColor_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Comet(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Comet = false;
        }

        /// <summary>
        /// Pairs with slider_S_PreviewMouseLeftButtonUp_Comet. The flag set here and cleared there
        /// is what lets slider_Saturation_Comet_ValueChanged recompute the colour during a drag.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Comet(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Comet = true;
        }

        /// <summary>
        /// Recomputes the Comet colour while the saturation slider is dragged, then enables or
        /// disables the picker depending on whether the result is grey. Unlike the brightness
        /// handler, it never changes whether the saturation slider itself is enabled.
        /// </summary>
        private void slider_Saturation_Comet_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderS_LMouseDown_Comet == true)
            {
                double dHSL = 0;
                // The hue comes from the hue box text, not from a slider. Unparseable text ends
                // the handler here.
                if (!double.TryParse(ucColorH_Comet.TbColor.Text, out dHSL))
                    return;
                SetRGBParamsFromHSL(dHSL, slider_Saturation_Comet.Value, slider_Brighness_Comet.Value);

                int iHue = Convert.ToInt32(dHSL);
                TbCometHue.Text = Convert.ToString(iHue);

                // White and black also have equal channels, so they hide the picker here too.
                if (ucColorR_Comet.getValue() == ucColorG_Comet.getValue() && ucColorG_Comet.getValue() == ucColorB_Comet.getValue())
                {
                    ucColorPicker_Comet.IsEnabled = false;
                    ucColorPicker_Comet.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Comet.IsEnabled = true;
                    ucColorPicker_Comet.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Set on button down and cleared on button up; slider_Brighness_Comet_ValueChanged acts
        /// only in between.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Comet(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Comet = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Comet(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Comet = false;
        }

        /// <summary>
        /// Brightness counterpart of the Comet saturation handler. Besides the picker, it also
        /// switches the saturation slider: off for white or black, on for anything else.
        /// </summary>
        private void slider_Brighness_Comet_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderB_LMouseDown_Comet == true)
            {
                double dHSL = 0;
                if (!double.TryParse(ucColorH_Comet.TbColor.Text, out dHSL))
                    return;
                SetRGBParamsFromHSL(dHSL, slider_Saturation_Comet.Value, slider_Brighness_Comet.Value);

                int iHue = Convert.ToInt32(dHSL);
                TbCometHue.Text = Convert.ToString(iHue);

                // Checked before the grey test because white and black are also grey. For example,
                // (255,255,255) disables saturation, while (200,200,200) keeps saturation enabled
                // but hides the picker.
                if (ucColorR_Comet.getValue() == 255 && ucColorG_Comet.getValue() == 255 && ucColorB_Comet.getValue() == 255)
                {
                    slider_Saturation_Comet.IsEnabled = false;
                    ucColorPicker_Comet.IsEnabled = false;
                    ucColorPicker_Comet.CircleRGB.Visibility = Visibility.Hidden;
                }
                else if (ucColorR_Comet.getValue() == 0 && ucColorG_Comet.getValue() == 0 && ucColorB_Comet.getValue() == 0)
                {
                    slider_Saturation_Comet.IsEnabled = false;
                    ucColorPicker_Comet.IsEnabled = false;
                    ucColorPicker_Comet.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Comet.IsEnabled = true;

                    if (ucColorR_Comet.getValue() == ucColorG_Comet.getValue() && ucColorG_Comet.getValue() == ucColorB_Comet.getValue())
                    {
                        ucColorPicker_Comet.IsEnabled = false;
                        ucColorPicker_Comet.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Comet.IsEnabled = true;
                        ucColorPicker_Comet.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Enables Save for the Reactive brightness option, logging any failure to the debugger
        /// output.
        /// </summary>
        private void ReactiveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][ReactiveBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same validation as CometColorNumUpDown_TextChanged, applied to the Reactive boxes, with
        /// the m_iLastReactiveColor* fallback and the m_bUsingReactiveColorPicker skip flag.
        /// </summary>
        private void ReactiveColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;

                GradientSlider();

                // True only while a Reactive picker handler is writing the boxes.
                if (m_bUsingReactiveColorPicker == true)
                {
                    return;
                }

                // Negative input is reset to the last accepted Reactive triple before the band
                // test.
                if (ucColorR_Reactive.getValue() < 0 || ucColorG_Reactive.getValue() < 0 || ucColorB_Reactive.getValue() < 0)
                {
                    ucColorR_Reactive.setValue(m_iLastReactiveColorR);
                    ucColorG_Reactive.setValue(m_iLastReactiveColorG);
                    ucColorB_Reactive.setValue(m_iLastReactiveColorB);
                }

                var m_bReactiveHSLPos = ucColorPicker_Reactive.RGBtoHSL(Convert.ToDouble(ucColorR_Reactive.getValue()), Convert.ToDouble(ucColorG_Reactive.getValue()), Convert.ToDouble(ucColorB_Reactive.getValue()));

                // Same band as the Comet check. At Y = 40, X must lie between round(41.4 / 1.732)
                // = 24 and round(121.404 / 1.732) = 70.
                if (m_bReactiveHSLPos.X >= Math.Round((81.4 - m_bReactiveHSLPos.Y) / 1.732, 0) && m_bReactiveHSLPos.X <= Math.Round((m_bReactiveHSLPos.Y + 81.404) / 1.732, 0) && m_bReactiveHSLPos.Y >= 0 && m_bReactiveHSLPos.Y <= ucColorPicker_Reactive.TriangleGrid.Height)
                {
                    // This is the only place that updates the Reactive fallback colour.
                    m_iLastReactiveColorR = ucColorR_Reactive.getValue();
                    m_iLastReactiveColorG = ucColorG_Reactive.getValue();
                    m_iLastReactiveColorB = ucColorB_Reactive.getValue();
                }
                else
                {
                    // The R box's flag alone decides for the whole triple.
                    if (ucColorR_Reactive.bDoNotTriggerTextChange)
                    {
                        return;
                    }

                    ucColorR_Reactive.setValue(m_iLastReactiveColorR);
                    ucColorG_Reactive.setValue(m_iLastReactiveColorG);
                    ucColorB_Reactive.setValue(m_iLastReactiveColorB);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][ReactiveColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reactive version of the picker click. It converts the picker point with the Reactive
        /// sliders, fills the Reactive boxes and calls SetHSLParamsFromRGB.
        /// </summary>
        private void ReactiveColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;

                // Makes ReactiveColorNumUpDown_TextChanged return right after repainting gradients
                // while these values are written.
                m_bUsingReactiveColorPicker = true;

                var m_bCurRGBColor = ucColorPicker_Reactive.HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                ucColorR_Reactive.setValue(Convert.ToInt32(m_bCurRGBColor.R));
                ucColorG_Reactive.setValue(Convert.ToInt32(m_bCurRGBColor.G));
                ucColorB_Reactive.setValue(Convert.ToInt32(m_bCurRGBColor.B));

                SetHSLParamsFromRGB(Convert.ToInt32(m_bCurRGBColor.R), Convert.ToInt32(m_bCurRGBColor.G), Convert.ToInt32(m_bCurRGBColor.B));

                // Cleared after SetHSLParamsFromRGB, so the box handler's checks resume for typed
                // input.
                m_bUsingReactiveColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][ReactiveColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reactive version of the drag handler; it acts only while the left button is pressed.
        /// </summary>
        private void ReactiveColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;

                // Without the left button held, only Save is enabled; the colour is left alone.
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                m_bUsingReactiveColorPicker = true;

                var m_bCurRGBColor = ucColorPicker_Reactive.HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                ucColorR_Reactive.setValue(Convert.ToInt32(m_bCurRGBColor.R));
                ucColorG_Reactive.setValue(Convert.ToInt32(m_bCurRGBColor.G));
                ucColorB_Reactive.setValue(Convert.ToInt32(m_bCurRGBColor.B));
                SetHSLParamsFromRGB(Convert.ToInt32(m_bCurRGBColor.R), Convert.ToInt32(m_bCurRGBColor.G), Convert.ToInt32(m_bCurRGBColor.B));

                m_bUsingReactiveColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][ReactiveColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        private void slider_S_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = false;
        }

        /// <summary>
        /// Sets the flag that slider_Saturation_Reactive_ValueChanged requires.
        /// slider_S_PreviewMouseLeftButtonUp_Reactive clears it.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = true;
        }

        /// <summary>
        /// Recomputes the Reactive colour from the hue text while the saturation slider is dragged,
        /// and shows the picker only when the channels differ.
        /// </summary>
        private void slider_Saturation_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderS_LMouseDown_Reactive == true)
            {
                double dHSL = 0;
                // A hue text that doesn't parse ends the handler without touching RGB.
                if (!double.TryParse(ucColorH_Reactive.TbColor.Text, out dHSL))
                    return;
                SetRGBParamsFromHSL(dHSL, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);

                int iHue = Convert.ToInt32(dHSL);
                TbReactiveHue.Text = Convert.ToString(iHue);

                // Grey, white and black all match here and hide the picker.
                if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                {
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Reactive.IsEnabled = true;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            // Brightness drag flag for the Reactive sliders, cleared by
            // slider_B_PreviewMouseLeftButtonUp_Reactive.
            m_sliderB_LMouseDown_Reactive = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = false;
        }

        /// <summary>
        /// Brightness counterpart for Reactive. It also disables the saturation slider when the
        /// result is pure white or pure black.
        /// </summary>
        private void slider_Brighness_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderB_LMouseDown_Reactive == true)
            {
                double dHSL = 0;
                if (!double.TryParse(ucColorH_Reactive.TbColor.Text, out dHSL))
                    return;
                SetRGBParamsFromHSL(dHSL, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);

                int iHue = Convert.ToInt32(dHSL);
                TbReactiveHue.Text = Convert.ToString(iHue);

                // Tested before the grey case, since white and black also have equal channels.
                if (ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255 )
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else if (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any non-extreme colour re-enables saturation; whether the colour is grey
                    // then decides the picker.
                    slider_Saturation_Reactive.IsEnabled = true;

                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Reactive.IsEnabled = true;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }
        /// <summary>
        /// Enables Save for the battery-mode brightness option. It logs under the same tag text as
        /// ReactiveBrightness_Checked.
        /// </summary>
        private void Battery_ModeBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][ReactiveBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Repaints the saturation and brightness slider tracks for the effect selected in
        /// cbEffect. Index 0 uses slider_S and slider_B with the Static boxes, 1 uses Breathing, 5
        /// uses Comet and 3 uses Reactive; any other index changes nothing. Each track gets a fresh
        /// four-stop LinearGradientBrush whose coloured part ends at the slider value plus a small
        /// offset.
        /// </summary>
        public void GradientSlider()
        {
            if (cbEffect.SelectedIndex == 0)
            {
                double dS_Slider_Brightness_Value = 0;
                double dB_Slider_Brightness_Value = 0;

                // The offset depends on the slider's band: below 0.35 it adds 0.07, from 0.35 up
                // to 0.65 it adds 0.03, and above that nothing. For example, 0.2 puts the edge at
                // 0.27, 0.5 at 0.53 and 0.8 at 0.8. A value below 0 matches no band and falls to
                // the last branch, which adds 0.
                if (slider_S.Value >= 0 && slider_S.Value < 0.35)
                {
                    dS_Slider_Brightness_Value = 0.07;
                }
                else if (slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                {
                    dS_Slider_Brightness_Value = 0.03;
                }
                else
                {
                    dS_Slider_Brightness_Value = 0;
                }

                if (slider_B.Value >= 0 && slider_B.Value < 0.35)
                {
                    dB_Slider_Brightness_Value = 0.07;
                }
                else if (slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                {
                    dB_Slider_Brightness_Value = 0.03;
                }
                else
                {
                    dB_Slider_Brightness_Value = 0;
                }

                // New brushes are built on every call, so no earlier brush is modified.
                var m_bLinearGrad_S = new LinearGradientBrush();
                var m_bLinearGrad_B = new LinearGradientBrush();

                // These are relative coordinates from the top-left to the bottom-right corner, so
                // the stops run along the track's diagonal.
                m_bLinearGrad_S.StartPoint = new Point(0, 0);
                m_bLinearGrad_S.EndPoint = new Point(1, 1);

                // The track fades from white at 0 to the current colour at the edge, then turns
                // dark grey from that same offset to 1. Two stops at one offset give a hard step
                // instead of a blend.
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromArgb(255, 255, 255, 255), 0));
                // Convert.ToByte throws OverflowException for a channel outside 0 to 255.
                // GradientSlider has no catch of its own, so that exception reaches the caller.
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S.Value + dS_Slider_Brightness_Value));
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), slider_S.Value + dS_Slider_Brightness_Value));
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), 1));

                // The template's RectSlider part is looked up on each call and kept in the shared
                // field rect, which every branch overwrites.
                rect = slider_S.Template.FindName("RectSlider", slider_S) as System.Windows.Shapes.Rectangle;
                rect.Fill = m_bLinearGrad_S;

                m_bLinearGrad_B.StartPoint = new Point(0, 0);
                m_bLinearGrad_B.EndPoint = new Point(1, 1);

                // The brightness track starts from black instead of white; its other stops match
                // the saturation track.
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 0));
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B.Value + dB_Slider_Brightness_Value));
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), slider_B.Value + dB_Slider_Brightness_Value));
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), 1));

                rect = slider_B.Template.FindName("RectSlider", slider_B) as System.Windows.Shapes.Rectangle;
                rect.Fill = m_bLinearGrad_B;
            }

            // The effect checks are separate ifs, but cbEffect holds a single index, so at most
            // one branch runs per call.
            if (cbEffect.SelectedIndex == 1)
            {
                double dS_Slider_Brightness_Value = 0;
                double dB_Slider_Brightness_Value = 0;

                if (slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35)
                {
                    dS_Slider_Brightness_Value = 0.07;
                }
                else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                {
                    dS_Slider_Brightness_Value = 0.03;
                }
                else
                {
                    dS_Slider_Brightness_Value = 0;
                }

                if (slider_Brighness_Breathing.Value >= 0 && slider_Brighness_Breathing.Value < 0.35)
                {
                    dB_Slider_Brightness_Value = 0.07;
                }
                else if (slider_Brighness_Breathing.Value >= 0.35 && slider_Brighness_Breathing.Value < 0.65)
                {
                    dB_Slider_Brightness_Value = 0.03;
                }
                else
                {
                    dB_Slider_Brightness_Value = 0;
                }

                var m_bLinearGrad_S = new LinearGradientBrush();
                var m_bLinearGrad_B = new LinearGradientBrush();

                m_bLinearGrad_S.StartPoint = new Point(0, 0);
                m_bLinearGrad_S.EndPoint = new Point(1, 1);

                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromArgb(255, 255, 255, 255), 0));
                // The Breathing branch takes its colour from the Breathing boxes, so the track
                // matches that effect's current colour.
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + dS_Slider_Brightness_Value));
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), slider_Saturation_Breathing.Value + dS_Slider_Brightness_Value));
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), 1));

                rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as System.Windows.Shapes.Rectangle;
                rect.Fill = m_bLinearGrad_S;

                m_bLinearGrad_B.StartPoint = new Point(0, 0);
                m_bLinearGrad_B.EndPoint = new Point(1, 1);

                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 0));
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brighness_Breathing.Value + dB_Slider_Brightness_Value));
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), slider_Brighness_Breathing.Value + dB_Slider_Brightness_Value));
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), 1));

                rect = slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as System.Windows.Shapes.Rectangle;
                rect.Fill = m_bLinearGrad_B;
            }

            // Comet branch. The order of these ifs has no effect on the result.
            if (cbEffect.SelectedIndex == 5)
            {
                double dS_Slider_Brightness_Value = 0;
                double dB_Slider_Brightness_Value = 0;

                if (slider_Saturation_Comet.Value >= 0 && slider_Saturation_Comet.Value < 0.35)
                {
                    dS_Slider_Brightness_Value = 0.07;
                }
                else if (slider_Saturation_Comet.Value >= 0.35 && slider_Saturation_Comet.Value < 0.65)
                {
                    dS_Slider_Brightness_Value = 0.03;
                }
                else
                {
                    dS_Slider_Brightness_Value = 0;
                }

                if (slider_Brighness_Comet.Value >= 0 && slider_Brighness_Comet.Value < 0.35)
                {
                    dB_Slider_Brightness_Value = 0.07;
                }
                else if (slider_Brighness_Comet.Value >= 0.35 && slider_Brighness_Comet.Value < 0.65)
                {
                    dB_Slider_Brightness_Value = 0.03;
                }
                else
                {
                    dB_Slider_Brightness_Value = 0;
                }

                var m_bLinearGrad_S = new LinearGradientBrush();
                var m_bLinearGrad_B = new LinearGradientBrush();

                m_bLinearGrad_S.StartPoint = new Point(0, 0);
                m_bLinearGrad_S.EndPoint = new Point(1, 1);

                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromArgb(255, 255, 255, 255), 0));
                // The coloured stop uses the Comet boxes, which the Comet picker handlers and the
                // box validation keep updated.
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Comet.getValue()), Convert.ToByte(ucColorG_Comet.getValue()), Convert.ToByte(ucColorB_Comet.getValue())), slider_Saturation_Comet.Value + dS_Slider_Brightness_Value));
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), slider_Saturation_Comet.Value + dS_Slider_Brightness_Value));
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), 1));

                rect = slider_Saturation_Comet.Template.FindName("RectSlider", slider_Saturation_Comet) as System.Windows.Shapes.Rectangle;
                rect.Fill = m_bLinearGrad_S;

                m_bLinearGrad_B.StartPoint = new Point(0, 0);
                m_bLinearGrad_B.EndPoint = new Point(1, 1);

                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 0));
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Comet.getValue()), Convert.ToByte(ucColorG_Comet.getValue()), Convert.ToByte(ucColorB_Comet.getValue())), slider_Brighness_Comet.Value + dB_Slider_Brightness_Value));
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), slider_Brighness_Comet.Value + dB_Slider_Brightness_Value));
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), 1));

                rect = slider_Brighness_Comet.Template.FindName("RectSlider", slider_Brighness_Comet) as System.Windows.Shapes.Rectangle;
                rect.Fill = m_bLinearGrad_B;
            }

            // Reactive branch, built the same way from the Reactive sliders and boxes.
            if (cbEffect.SelectedIndex == 3)
            {
                double dS_Slider_Brightness_Value = 0;
                double dB_Slider_Brightness_Value = 0;

                if (slider_Saturation_Reactive.Value >= 0 && slider_Saturation_Reactive.Value < 0.35)
                {
                    dS_Slider_Brightness_Value = 0.07;
                }
                else if (slider_Saturation_Reactive.Value >= 0.35 && slider_Saturation_Reactive.Value < 0.65)
                {
                    dS_Slider_Brightness_Value = 0.03;
                }
                else
                {
                    dS_Slider_Brightness_Value = 0;
                }

                if (slider_Brighness_Reactive.Value >= 0 && slider_Brighness_Reactive.Value < 0.35)
                {
                    dB_Slider_Brightness_Value = 0.07;
                }
                else if (slider_Brighness_Reactive.Value >= 0.35 && slider_Brighness_Reactive.Value < 0.65)
                {
                    dB_Slider_Brightness_Value = 0.03;
                }
                else
                {
                    dB_Slider_Brightness_Value = 0;
                }

                var m_bLinearGrad_S = new LinearGradientBrush();
                var m_bLinearGrad_B = new LinearGradientBrush();

                m_bLinearGrad_S.StartPoint = new Point(0, 0);
                m_bLinearGrad_S.EndPoint = new Point(1, 1);

                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromArgb(255, 255, 255, 255), 0));
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Saturation_Reactive.Value + dS_Slider_Brightness_Value));
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), slider_Saturation_Reactive.Value + dS_Slider_Brightness_Value));
                m_bLinearGrad_S.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), 1));

                rect = slider_Saturation_Reactive.Template.FindName("RectSlider", slider_Saturation_Reactive) as System.Windows.Shapes.Rectangle;
                rect.Fill = m_bLinearGrad_S;

                m_bLinearGrad_B.StartPoint = new Point(0, 0);
                m_bLinearGrad_B.EndPoint = new Point(1, 1);

                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 0));
                // The brightness edge sits at the Reactive brightness value plus its band offset.
                // For example, 0.4 puts it at 0.43.
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Brighness_Reactive.Value + dB_Slider_Brightness_Value));
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), slider_Brighness_Reactive.Value + dB_Slider_Brightness_Value));
                m_bLinearGrad_B.GradientStops.Add(new GradientStop(Color.FromArgb(255, 60, 60, 60), 1));

                rect = slider_Brighness_Reactive.Template.FindName("RectSlider", slider_Brighness_Reactive) as System.Windows.Shapes.Rectangle;
                rect.Fill = m_bLinearGrad_B;
            }
        }
    }
}
