/*
 * Handles user input on the lighting page, keeping each mode's RGB channel controls, hue text box,
 * saturation and brightness sliders and triangle colour picker in step, and enabling BtnSave from
 * the Checked, text and picker handlers. The saturation and brightness sliders recompute RGB
 * through SetRGBParamsFromHSL only while a left-press flag is true; PreviewMouseLeftButtonDown/Up
 * handlers set and clear that flag. Picker clicks and drags work the other way. HSLtoRGB yields
 * channel values, which are written into the channel controls and passed to SetHSLParamsFromRGB,
 * with m_bUsingBreathingColorPicker or its comet or reactive counterpart raised around the writes.
 * The TextChanged handlers skip validation while that flag is up; otherwise they map the typed RGB
 * to a picker point and either remember it as the last accepted colour or restore the previous
 * one. Equal channels (grey) hide and disable the picker, and pure black or white also disable the
 * saturation slider.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Gladius_II_Wireless
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Colour Slider Events
        /// </summary>
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Cleared on every value change, including changes made from code, before the
            // mouse-down gate is checked.
            m_bColorPicker = false;
            // Only a change that happens between a left press and release on the slider recomputes
            // the colour. Value changes made any other way, such as by code or by keys, stop after
            // clearing m_bColorPicker.
            if (m_sliderS_LMouseDown)
            {
                // Update RGB Parameters.
                double dHue = Convert.ToDouble(ucColorH_Static.TbColor.Text);
                this.SetRGBParamsFromHSL(dHue, slider_S.Value, slider_B.Value);
                // Convert.ToInt32 rounds to the nearest integer, with ties going to the even
                // value. For example, 120.5 shows as 120 and 121.5 shows as 122.
                int iHue = Convert.ToInt32(dHue);
                TbStaticHue.Text = Convert.ToString(iHue);

                // When all three channels match, the colour is grey and has no hue to pick. The
                // picker is therefore disabled and its selection circle hidden until the channels
                // differ again.
                if ((ucColorR_Static.getValue() == ucColorG_Static.getValue()) && (ucColorG_Static.getValue() == ucColorB_Static.getValue()))
                {
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Static.IsEnabled = true;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Clears the flag that slider_B_ValueChanged checks, so later brightness changes no longer
        /// rewrite the RGB values.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = false;
        }

        /// <summary>
        /// Set on a left press over the brightness slider, so the ValueChanged events that follow
        /// during the drag recompute the colour.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = true;
        }

        /// <summary>
        /// Brightness counterpart of the saturation handler above. It also decides whether the
        /// saturation slider can be used at the new brightness.
        /// </summary>
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown)
            {
                // Update RGB Parameters.
                double dHue = Convert.ToDouble(ucColorH_Static.TbColor.Text);
                this.SetRGBParamsFromHSL(dHue, slider_S.Value, slider_B.Value);
                int iHue = Convert.ToInt32(dHue);
                TbStaticHue.Text = Convert.ToString(iHue);

                // && binds tighter than ||, so this test is (all channels 255) or (all channels
                // 0). Pure white and pure black are the two cases where saturation has no visible
                // effect.
                if ((ucColorR_Static.getValue() == 255) && (ucColorG_Static.getValue() == 255) && (ucColorB_Static.getValue() == 255) ||
                    (ucColorR_Static.getValue() == 0) && (ucColorG_Static.getValue() == 0) && (ucColorB_Static.getValue() == 0))
                {
                    // The saturation slider stays disabled until a brightness change produces some
                    // other colour.
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S.IsEnabled = true;

                    // If the colour is not white or black but still grey (for example
                    // 128,128,128), the saturation slider stays usable but the picker is hidden,
                    // as in the saturation handler.
                    if ((ucColorR_Static.getValue() == ucColorG_Static.getValue()) && (ucColorG_Static.getValue() == ucColorB_Static.getValue()))
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Breathing Lighting Events
        /// </summary>
        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // Like the other Checked handlers here, this one only marks the settings as changed so
            // they can be saved. Any exception is written to the debug output instead of being
            // raised.
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][BreathingBrightness_Checked] Exception: " + ex.Message.ToString());
            }

        }
        /// <summary>
        /// Runs whenever a breathing R, G or B channel control's text changes. It keeps the
        /// channels on a colour that lies inside the picker's triangle, using
        /// m_iLastBreathingColorR/G/B as the last accepted colour.
        /// </summary>
        private void BreathingColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // GradientSlider runs on every text change, including those caused by picker
                // writes, before the validation gate below.
                GradientSlider();

                // While a picker handler is writing the channels, its intermediate values (for
                // example new R with old G and B) are not validated or stored.
                if (!m_bUsingBreathingColorPicker)
                {
                    // A negative channel puts back all three last accepted values. The reads below
                    // then see whatever the controls hold after that restore.
                    if ((ucColorR_Breathing.getValue() < 0) || (ucColorG_Breathing.getValue() < 0) || (ucColorB_Breathing.getValue() < 0))
                    {
                        ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                        ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                        ucColorB_Breathing.setValue(m_iLastBreathingColorB);            
                    }

                    // RGBtoHSL returns a Point, whose X and Y are compared below against the
                    // limits of the picker triangle.
                    Point p = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    // The left limit widens as Y grows. At Y = 0 it is round(81.40 / 1.732) = 47,
                    // at Y = 20 it is round(61.4 / 1.732) = 35, and at Y = 81.4 it is 0.
                    double dBottomWhiteLeftLimitX = (Math.Round(((81.40 - p.Y) / 1.732), 0));
                    // The right limit mirrors the left one. At Y = 0 it is round(81.404 / 1.732) =
                    // 47, so only X = 47 is accepted there. At Y = 20 it is round(101.404 / 1.732)
                    // = 59, giving an accepted X range of 35 to 59.
                    double dBottomWhiteRightLimitX = (Math.Round(((p.Y + 81.404) / 1.732), 0));
                    double dTipWhiteLimitY = 0;
                    // The vertical range runs from 0 to the height of the picker's TriangleGrid,
                    // so changing that height changes which colours are accepted.
                    double dBottomWhiteLimitY = ucColorPicker_Breathing.TriangleGrid.Height;

                    // The point is accepted only if it lies on or between both slanted limits and
                    // within the vertical range.
                    if ((p.X >= dBottomWhiteLeftLimitX) && (p.X <= dBottomWhiteRightLimitX) &&
                        (p.Y >= dTipWhiteLimitY)        && (p.Y <= dBottomWhiteLimitY) )
                    {
                        // An accepted colour becomes the fallback for later rejected or negative
                        // input.
                        m_iLastBreathingColorR = ucColorR_Breathing.getValue();
                        m_iLastBreathingColorG = ucColorG_Breathing.getValue();
                        m_iLastBreathingColorB = ucColorB_Breathing.getValue();
                    }
                    else
                    {
                        // If the R control's bDoNotTriggerTextChange flag is set, the rejected
                        // values stay in place and the handler returns without restoring.
                        if (ucColorR_Breathing.bDoNotTriggerTextChange)
                        {
                            return;
                        }
                        // A rejected colour is replaced by all three channels of the last accepted
                        // colour, not only the channel that was edited.
                        ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                        ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                        ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log text names the handler, which helps tell apart failures from the
                // near-identical handlers of the other modes.
                OutputDebugString("[GladiusII Wireless][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// A click on the breathing picker turns the picker's current position into RGB, using the
        /// breathing saturation and brightness slider values.
        /// </summary>
        private void BreathingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Raised so that the channel writes below do not pass through the triangle check
                // in BreathingColorNumUpDown_TextChanged.
                m_bUsingBreathingColorPicker = true;
                ColorElements Ce;
                // HSLtoRGB takes only saturation and brightness. The hue comes from the picker
                // itself.
                Ce = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                // The ColorElements components are rounded by Convert.ToInt32 to the nearest
                // integer, with ties to even. The same rounded values are written to the controls
                // and passed on below.
                ucColorR_Breathing.setValue(Convert.ToInt32(Ce.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(Ce.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(Ce.B));
                // Runs after all three channels are written, so the HSL-side controls are updated
                // from the complete new colour.
                SetHSLParamsFromRGB(Convert.ToInt32(Ce.R), Convert.ToInt32(Ce.G), Convert.ToInt32(Ce.B));
                // Lowered only after every write, so typed input is validated again from here on.
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Dragging over the breathing picker repeats the click handler's conversion on each move
        /// while the left button is held.
        /// </summary>
        private void BreathingColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // This runs before the button check, so any mouse movement over the picker enables
                // Save, even with no button pressed.
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    // Do not proceed if LMB is not pressed.
                    return;
                }
                m_bUsingBreathingColorPicker = true;
                ColorElements Ce;
                Ce = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(Ce.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(Ce.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(Ce.B));
                SetHSLParamsFromRGB(Convert.ToInt32(Ce.R), Convert.ToInt32(Ce.G), Convert.ToInt32(Ce.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Ends the breathing saturation drag, so later value changes no longer rewrite the
        /// breathing RGB values.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Starts a breathing saturation drag, enabling the recompute in
        /// slider_Saturation_Breathing_ValueChanged.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }

        /// <summary>
        /// Breathing version of the static saturation handler. It reads hue from ucColorH_Breathing
        /// and writes the rounded hue to TbBreathingHue.
        /// </summary>
        private void slider_Saturation_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Breathing)
            {
                // Update RGB Parameters.
                double dHue = Convert.ToDouble(ucColorH_Breathing.TbColor.Text);
                this.SetRGBParamsFromHSL(dHue, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                int iHue = Convert.ToInt32(dHue);
                TbBreathingHue.Text = Convert.ToString(iHue);

                // Equal breathing channels mean grey, so the breathing picker is disabled and its
                // circle hidden.
                if ((ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue()) && (ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue()))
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

        /// <summary>
        /// Starts a breathing brightness drag, which slider_Brighness_Breathing_ValueChanged
        /// checks.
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
        /// Breathing version of the static brightness handler, with the same white and black rule
        /// for the saturation slider.
        /// </summary>
        private void slider_Brighness_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Breathing)
            {
                // Update RGB Parameters.
                double dHue = Convert.ToDouble(ucColorH_Breathing.TbColor.Text);
                this.SetRGBParamsFromHSL(dHue, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                int iHue = Convert.ToInt32(dHue);
                TbBreathingHue.Text = Convert.ToString(iHue);

                // Grouped as (all 255) or (all 0), because && takes precedence over ||.
                if ((ucColorR_Breathing.getValue() == 255) && (ucColorG_Breathing.getValue() == 255) && (ucColorB_Breathing.getValue() == 255) ||
                    (ucColorR_Breathing.getValue() == 0) && (ucColorG_Breathing.getValue() == 0) && (ucColorB_Breathing.getValue() == 0))
                {
                    // At pure white or black, the breathing saturation slider is disabled along
                    // with the picker.
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;

                    // A non-extreme grey such as 64,64,64 keeps saturation usable but still hides
                    // the picker.
                    if ((ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue()) && (ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue()))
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
        /// Colour Cycle Lighting Events
        /// </summary>
        private void ColorCycleBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // Colour cycle has only this handler in this file, and it does nothing beyond enabling
            // Save.
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][ColorCycleBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Wave Lighting Events
        /// </summary>
        private void WaveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // Wave brightness choice only enables Save.
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][WaveBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Wave direction choice only enables Save. The choice is read elsewhere when the settings
        /// are saved.
        /// </summary>
        private void WaveDirection_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][WaveDirection_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Comet Lighting Events
        /// </summary>
        private void CometBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // Comet brightness choice only enables Save, with exceptions logged to the debug
            // output.
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][CometBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Comet copy of the breathing TextChanged validation, using m_iLastCometColorR/G/B as the
        /// fallback colour and m_bUsingCometColorPicker as the skip flag.
        /// </summary>
        private void CometColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();

                // Picker-driven writes to the comet channels skip the checks below.
                if (!m_bUsingCometColorPicker)
                {
                    // Any negative comet channel restores all three last accepted comet values.
                    if ((ucColorR_Comet.getValue() < 0) || (ucColorG_Comet.getValue() < 0) || (ucColorB_Comet.getValue() < 0))
                    {
                        ucColorR_Comet.setValue(m_iLastCometColorR);
                        ucColorG_Comet.setValue(m_iLastCometColorG);
                        ucColorB_Comet.setValue(m_iLastCometColorB);
                    }

                    // The comet picker computes the point, so its TriangleGrid height sets the
                    // vertical limit below.
                    Point p = ucColorPicker_Comet.RGBtoHSL(ucColorR_Comet.getValue(), ucColorG_Comet.getValue(), ucColorB_Comet.getValue());
                    // The limits follow the same numbers as the breathing check. For example, Y =
                    // 40 gives a left limit of round(41.4 / 1.732) = 24 and a right limit of
                    // round(121.404 / 1.732) = 70.
                    double dBottomWhiteLeftLimitX = (Math.Round(((81.40 - p.Y) / 1.732), 0));
                    double dBottomWhiteRightLimitX = (Math.Round(((p.Y + 81.404) / 1.732), 0));
                    double dTipWhiteLimitY = 0;
                    double dBottomWhiteLimitY = ucColorPicker_Comet.TriangleGrid.Height;

                    // Inside the limits, the comet colour is kept and remembered. Outside them, it
                    // is reverted unless suppressed.
                    if ((p.X >= dBottomWhiteLeftLimitX) && (p.X <= dBottomWhiteRightLimitX) &&
                        (p.Y >= dTipWhiteLimitY) && (p.Y <= dBottomWhiteLimitY))
                    {
                        m_iLastCometColorR = ucColorR_Comet.getValue();
                        m_iLastCometColorG = ucColorG_Comet.getValue();
                        m_iLastCometColorB = ucColorB_Comet.getValue();
                    }
                    else
                    {
                        // The suppression flag is read only from the R control, even when G or B
                        // was the channel edited.
                        if (ucColorR_Comet.bDoNotTriggerTextChange)
                        {
                            return;
                        }
                        ucColorR_Comet.setValue(m_iLastCometColorR);
                        ucColorG_Comet.setValue(m_iLastCometColorG);
                        ucColorB_Comet.setValue(m_iLastCometColorB);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][CometColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Comet direction choice only enables Save.
        /// </summary>
        private void CometDirection_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][CometDirection_Checked] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// A click on the comet picker converts its position to RGB, using the comet saturation and
        /// brightness sliders.
        /// </summary>
        private void CometColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Suppresses comet validation while the three channels are written one by one.
                m_bUsingCometColorPicker = true;
                ColorElements Ce;
                Ce = ucColorPicker_Comet.HSLtoRGB(slider_Saturation_Comet.Value, slider_Brighness_Comet.Value);
                ucColorR_Comet.setValue(Convert.ToInt32(Ce.R));
                ucColorG_Comet.setValue(Convert.ToInt32(Ce.G));
                ucColorB_Comet.setValue(Convert.ToInt32(Ce.B));
                SetHSLParamsFromRGB(Convert.ToInt32(Ce.R), Convert.ToInt32(Ce.G), Convert.ToInt32(Ce.B));
                m_bUsingCometColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][CometColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Comet drag handler. Each move with the left button held re-reads the picker and rewrites
        /// the comet channels.
        /// </summary>
        private void CometColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Save is already enabled by this point, even if the move turns out to be a hover
                // without a press.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    // Do not proceed if LMB is not pressed.
                    return;
                }
                m_bUsingCometColorPicker = true;
                ColorElements Ce;
                Ce = ucColorPicker_Comet.HSLtoRGB(slider_Saturation_Comet.Value, slider_Brighness_Comet.Value);
                ucColorR_Comet.setValue(Convert.ToInt32(Ce.R));
                ucColorG_Comet.setValue(Convert.ToInt32(Ce.G));
                ucColorB_Comet.setValue(Convert.ToInt32(Ce.B));
                SetHSLParamsFromRGB(Convert.ToInt32(Ce.R), Convert.ToInt32(Ce.G), Convert.ToInt32(Ce.B));
                m_bUsingCometColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][CometColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Unlike the other Checked handlers, this one has no try/catch and only enables Save.
        /// </summary>
        private void CometColor_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }
        /// <summary>
        /// Ends a comet saturation drag.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Comet(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Comet = false;
        }

        /// <summary>
        /// Starts a comet saturation drag, checked by slider_Saturation_Comet_ValueChanged.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Comet(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Comet = true;
        }

        /// <summary>
        /// Comet version of the saturation handler. It reads hue from ucColorH_Comet and updates
        /// TbCometHue.
        /// </summary>
        private void slider_Saturation_Comet_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Comet)
            {
                // Update RGB Parameters.
                double dHue = Convert.ToDouble(ucColorH_Comet.TbColor.Text);
                this.SetRGBParamsFromHSL(dHue, slider_Saturation_Comet.Value, slider_Brighness_Comet.Value);
                int iHue = Convert.ToInt32(dHue);
                TbCometHue.Text = Convert.ToString(iHue);

                // Grey comet colours disable and hide the comet picker.
                if ((ucColorR_Comet.getValue() == ucColorG_Comet.getValue()) && (ucColorG_Comet.getValue() == ucColorB_Comet.getValue()))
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
        /// Starts a comet brightness drag.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Comet(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Comet = true;
        }

        /// <summary>
        /// Ends a comet brightness drag.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp_Comet(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Comet = false;
        }

        /// <summary>
        /// Comet version of the brightness handler, which can also disable the comet saturation
        /// slider.
        /// </summary>
        private void slider_Brighness_Comet_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Comet)
            {
                // Update RGB Parameters.
                double dHue = Convert.ToDouble(ucColorH_Comet.TbColor.Text);
                this.SetRGBParamsFromHSL(dHue, slider_Saturation_Comet.Value, slider_Brighness_Comet.Value);
                int iHue = Convert.ToInt32(dHue);
                TbCometHue.Text = Convert.ToString(iHue);

                // The test is (all channels 255) or (all channels 0), by operator precedence.
                if ((ucColorR_Comet.getValue() == 255) && (ucColorG_Comet.getValue() == 255) && (ucColorB_Comet.getValue() == 255) ||
                    (ucColorR_Comet.getValue() == 0) && (ucColorG_Comet.getValue() == 0) && (ucColorB_Comet.getValue() == 0))
                {
                    // Disables comet saturation and the picker together at pure white or black.
                    slider_Saturation_Comet.IsEnabled = false;
                    ucColorPicker_Comet.IsEnabled = false;
                    ucColorPicker_Comet.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Comet.IsEnabled = true;

                    // Other greys keep comet saturation enabled but hide the picker.
                    if ((ucColorR_Comet.getValue() == ucColorG_Comet.getValue()) && (ucColorG_Comet.getValue() == ucColorB_Comet.getValue()))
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
        /// Reactive Lighting Events
        /// </summary>
        private void ReactiveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // Reactive brightness choice only enables Save.
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][ReactiveBrightness_Checked] Exception: " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Reactive copy of the channel validation, with m_iLastReactiveColorR/G/B as the fallback
        /// and m_bUsingReactiveColorPicker as the skip flag.
        /// </summary>
        private void ReactiveColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();

                // Writes made by the reactive picker handlers are not validated.
                if (!m_bUsingReactiveColorPicker)
                {
                    if ((ucColorR_Reactive.getValue() < 0) || (ucColorG_Reactive.getValue() < 0) || (ucColorB_Reactive.getValue() < 0))
                    {
                        ucColorR_Reactive.setValue(m_iLastReactiveColorR);
                        ucColorG_Reactive.setValue(m_iLastReactiveColorG);
                        ucColorB_Reactive.setValue(m_iLastReactiveColorB);
                    }

                    // The point comes from the reactive picker, and the vertical limit uses its
                    // TriangleGrid height.
                    Point p = ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                    // For example, Y = 60 gives a left limit of round(21.4 / 1.732) = 12 and a
                    // right limit of round(141.404 / 1.732) = 82.
                    double dBottomWhiteLeftLimitX = (Math.Round(((81.40 - p.Y) / 1.732), 0));
                    double dBottomWhiteRightLimitX = (Math.Round(((p.Y + 81.404) / 1.732), 0));
                    double dTipWhiteLimitY = 0;
                    double dBottomWhiteLimitY = ucColorPicker_Reactive.TriangleGrid.Height;

                    // Accepted reactive colours are stored as the new fallback. Others fall
                    // through to the restore.
                    if ((p.X >= dBottomWhiteLeftLimitX) && (p.X <= dBottomWhiteRightLimitX) &&
                        (p.Y >= dTipWhiteLimitY) && (p.Y <= dBottomWhiteLimitY))
                    {
                        m_iLastReactiveColorR = ucColorR_Reactive.getValue();
                        m_iLastReactiveColorG = ucColorG_Reactive.getValue();
                        m_iLastReactiveColorB = ucColorB_Reactive.getValue();
                    }
                    else
                    {
                        // When the R control's suppression flag is set, a rejected reactive colour
                        // is left as typed.
                        if (ucColorR_Reactive.bDoNotTriggerTextChange)
                        {
                            return;
                        }
                        ucColorR_Reactive.setValue(m_iLastReactiveColorR);
                        ucColorG_Reactive.setValue(m_iLastReactiveColorG);
                        ucColorB_Reactive.setValue(m_iLastReactiveColorB);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][ReactiveColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// A click on the reactive picker converts its position to RGB, using the reactive
        /// saturation and brightness sliders.
        /// </summary>
        private void ReactiveColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Keeps ReactiveColorNumUpDown_TextChanged from validating during the three
                // channel writes.
                m_bUsingReactiveColorPicker = true;
                ColorElements Ce;
                Ce = ucColorPicker_Reactive.HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                ucColorR_Reactive.setValue(Convert.ToInt32(Ce.R));
                ucColorG_Reactive.setValue(Convert.ToInt32(Ce.G));
                ucColorB_Reactive.setValue(Convert.ToInt32(Ce.B));
                SetHSLParamsFromRGB(Convert.ToInt32(Ce.R), Convert.ToInt32(Ce.G), Convert.ToInt32(Ce.B));
                m_bUsingReactiveColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][ReactiveColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reactive drag handler. It only converts while the left button is held.
        /// </summary>
        private void ReactiveColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    // Do not proceed if LMB is not pressed.
                    return;
                }
                // Same raise, write and lower sequence as the click handler.
                m_bUsingReactiveColorPicker = true;
                ColorElements Ce;
                Ce = ucColorPicker_Reactive.HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                ucColorR_Reactive.setValue(Convert.ToInt32(Ce.R));
                ucColorG_Reactive.setValue(Convert.ToInt32(Ce.G));
                ucColorB_Reactive.setValue(Convert.ToInt32(Ce.B));
                SetHSLParamsFromRGB(Convert.ToInt32(Ce.R), Convert.ToInt32(Ce.G), Convert.ToInt32(Ce.B));
                m_bUsingReactiveColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][ReactiveColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Ends a reactive saturation drag.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = false;
        }

        /// <summary>
        /// Starts a reactive saturation drag, checked by slider_Saturation_Reactive_ValueChanged.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = true;
        }

        /// <summary>
        /// Reactive version of the saturation handler. It reads hue from ucColorH_Reactive and
        /// updates TbReactiveHue.
        /// </summary>
        private void slider_Saturation_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Reactive)
            {
                // Update RGB Parameters.
                double dHue = Convert.ToDouble(ucColorH_Reactive.TbColor.Text);
                this.SetRGBParamsFromHSL(dHue, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                int iHue = Convert.ToInt32(dHue);
                TbReactiveHue.Text = Convert.ToString(iHue);

                // Grey reactive colours disable and hide the reactive picker.
                if ((ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue()) && (ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue()))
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

        /// <summary>
        /// Starts a reactive brightness drag.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = true;
        }

        /// <summary>
        /// Ends a reactive brightness drag.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = false;
        }

        /// <summary>
        /// Reactive version of the brightness handler, with the white and black rule for the
        /// saturation slider.
        /// </summary>
        private void slider_Brighness_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Reactive)
            {
                // Update RGB Parameters.
                double dHue = Convert.ToDouble(ucColorH_Reactive.TbColor.Text);
                this.SetRGBParamsFromHSL(dHue, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                int iHue = Convert.ToInt32(dHue);
                TbReactiveHue.Text = Convert.ToString(iHue);

                // The test is (all 255) or (all 0), because && binds before ||.
                if ((ucColorR_Reactive.getValue() == 255) && (ucColorG_Reactive.getValue() == 255) && (ucColorB_Reactive.getValue() == 255) ||
                    (ucColorR_Reactive.getValue() == 0) && (ucColorG_Reactive.getValue() == 0) && (ucColorB_Reactive.getValue() == 0))
                {
                    // At pure white or black, reactive saturation and the picker are both
                    // disabled.
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Reactive.IsEnabled = true;

                    if ((ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue()) && (ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue()))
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
        /// Battery Lighting Events
        /// </summary>
        private void Battery_ModeBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // Battery mode brightness choice only enables Save.
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // The message carries the ReactiveBrightness_Checked tag, so failures here appear
                // in the debug output under that handler's name.
                OutputDebugString("[GladiusII Wireless][Lighting][ReactiveBrightness_Checked] Exception: " + ex.Message.ToString());
            }

        }
    }
}
