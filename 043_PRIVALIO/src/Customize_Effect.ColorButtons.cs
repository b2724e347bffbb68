/*
 * Holds two event handlers of the effect customization control that set colors on three effect
 * panels: static, breathing and wave. The click handler applies a preset pure red, green or blue
 * to the panel that owns the clicked button. It writes that color into the panel's RGB and HSL
 * boxes and sliders, passes the picker's HSLtoRGB output through SetHSLParamsFromRGB, and redraws
 * with GradientSlider. It then enables or greys out the saturation slider and color picker based
 * on what the RGB boxes hold. The key handler moves the saturation or brightness slider of the
 * panel named by the list selection by 0.01 per Left or Right arrow press. The handlers share the
 * Lighting singleton's m_bColorPicker flag, m_settings for the selected list entry, and the
 * per-panel mouse-down flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PRIVALIO
{
    public partial class Customize_Effect : UserControl
    {
        #region " Events "

        /// <summary>
        /// Handles all nine preset buttons: three colors times three panels. Each branch follows
        /// the same order. It raises the R box's bDoNotTriggerTextChange flag, writes RGB, then
        /// HSL, then the slider values, then derives values through the picker, redraws, updates
        /// enabled state, and finally lowers the flag. The blocks are separate ifs rather than
        /// else-ifs, but the sender is one object, so it can match at most one button and at most
        /// one branch runs. A sender that matches no button changes nothing except m_bColorPicker.
        /// </summary>
        private void rgbButton_Click(object sender, RoutedEventArgs e)
        {
            // Set on the Lighting singleton before the sender is examined, so it becomes true for
            // any sender that reaches this handler.
            Lighting.getInstance().m_bColorPicker = true;

            // The cast throws InvalidCastException if the sender is not a Button. This branch
            // handles red on the static panel.
            if ((Button)sender == BtnStaticImglight_r)
            {
                // Only the R box's flag is raised, and it stays raised until the last line of the
                // branch. Every write and check below therefore happens while it is true.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(255);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(0);
                // Only the static branches store the preset into m_settings in this handler. An
                // entry must be selected in lvEffect, because SelectedIndex is -1 when nothing is
                // selected. Index 0, 1 and 2 hold R, G and B in the same order as the boxes.
                m_settings[lvEffect.SelectedIndex].iColor[0] = 255;
                m_settings[lvEffect.SelectedIndex].iColor[1] = 0;
                m_settings[lvEffect.SelectedIndex].iColor[2] = 0;
                // Hue 0, saturation 1.0 and lightness 0.5 are the HSL form of (255, 0, 0). Traced:
                // max = 1, min = 0, so L = (1 + 0) / 2 = 0.5, and S = (max − min) / (1 − |2L − 1|)
                // = 1 / 1 = 1.
                ucColorH_Static.setValue(0);
                ucColorS_Static.setValue(1.0);
                ucColorL_Static.setValue(0.5);
                // The saturation and brightness sliders are set to the same 1 and 0.5 as the S and
                // L boxes, so sliders and boxes agree after the preset.
                slider_S.Value = 1;
                slider_B.Value = 0.5;
                // Only saturation 1 and lightness 0.5 are passed to HSLtoRGB. The returned R, G
                // and B are converted to int and handed to SetHSLParamsFromRGB, and the variable
                // named HSV holds that returned value.
                ColorElements HSV = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(HSV.R), Convert.ToInt32(HSV.G), Convert.ToInt32(HSV.B));
                // Called after every box and slider has its new value, so the redraw reads the
                // preset rather than the previous color.
                GradientSlider();
                // Reads the RGB boxes back instead of using the constants written above, so the
                // result reflects whatever the boxes hold after the calls above. Pure white (255,
                // 255, 255) or pure black (0, 0, 0) disables both the saturation slider and the
                // picker and dims the picker to opacity 0.3.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.Opacity = 0.3;
                }
                else
                {
                    // This branch covers colors that are neither white nor black, and for them the
                    // saturation slider is always re-enabled.
                    slider_S.IsEnabled = true;
                    // Equal channels that are neither 0 nor 255, for example (128, 128, 128),
                    // leave the saturation slider enabled but dim and disable the picker. If the
                    // boxes still hold (255, 0, 0), none of these cases match, and the picker ends
                    // enabled at full opacity.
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
                // Lowered only after the enabled-state checks, so the reads above also happen
                // while the flag is raised.
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }

            // Green on the static panel. The steps match the red branch, with hue 120 as the HSL
            // form of (0, 255, 0) and with m_settings receiving 0, 255, 0.
            if ((Button)sender == BtnStaticImglight_g)
            {
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(255);
                ucColorB_Static.setValue(0);
                m_settings[lvEffect.SelectedIndex].iColor[0] = 0;
                m_settings[lvEffect.SelectedIndex].iColor[1] = 255;
                m_settings[lvEffect.SelectedIndex].iColor[2] = 0;
                ucColorH_Static.setValue(120);
                ucColorS_Static.setValue(1.0);
                ucColorL_Static.setValue(0.5);
                slider_S.Value = 1;
                slider_B.Value = 0.5;
                ColorElements HSV = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(HSV.R), Convert.ToInt32(HSV.G), Convert.ToInt32(HSV.B));
                GradientSlider();
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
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
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }

            // Blue on the static panel. The steps are the same with hue 240, the HSL form of (0,
            // 0, 255), and m_settings receives 0, 0, 255.
            if ((Button)sender == BtnStaticImglight_b)
            {
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(255);
                m_settings[lvEffect.SelectedIndex].iColor[0] = 0;
                m_settings[lvEffect.SelectedIndex].iColor[1] = 0;
                m_settings[lvEffect.SelectedIndex].iColor[2] = 255;
                ucColorH_Static.setValue(240);
                ucColorS_Static.setValue(1.0);
                ucColorL_Static.setValue(0.5);
                slider_S.Value = 1;
                slider_B.Value = 0.5;
                ColorElements HSV = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(HSV.R), Convert.ToInt32(HSV.G), Convert.ToInt32(HSV.B));
                GradientSlider();
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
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
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }

            // Red on the breathing panel. This branch uses the Breathing boxes, sliders and
            // picker, and it does not write m_settings. The unsuffixed SetHSLParamsFromRGB and
            // GradientSlider are the same calls the static branches make.
            if ((Button)sender == BtnBreathingImglight_r)
            {
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(255);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(0);
                ucColorS_Breathing.setValue(1.0);
                ucColorL_Breathing.setValue(0.5);
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;
                // The breathing picker's HSLtoRGB receives the same saturation 1 and lightness 0.5
                // as the static branch.
                ColorElements HSV = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(HSV.R), Convert.ToInt32(HSV.G), Convert.ToInt32(HSV.B));
                GradientSlider();
                // Same white, black and grey rules as the static panel, applied to the breathing
                // boxes, slider_Saturation_Breathing and ucColorPicker_Breathing.
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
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
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }

            // Green on the breathing panel, with hue 120. Otherwise it is identical to the
            // breathing red branch.
            if ((Button)sender == BtnBreathingImglight_g)
            {
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(255);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(120);
                ucColorS_Breathing.setValue(1.0);
                ucColorL_Breathing.setValue(0.5);
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;
                ColorElements HSV = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(HSV.R), Convert.ToInt32(HSV.G), Convert.ToInt32(HSV.B));
                GradientSlider();
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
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
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }

            // Blue on the breathing panel, with hue 240. Otherwise it is identical to the
            // breathing red branch.
            if ((Button)sender == BtnBreathingImglight_b)
            {
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(255);
                ucColorH_Breathing.setValue(240);
                ucColorS_Breathing.setValue(1.0);
                ucColorL_Breathing.setValue(0.5);
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;
                ColorElements HSV = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(HSV.R), Convert.ToInt32(HSV.G), Convert.ToInt32(HSV.B));
                GradientSlider();
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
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
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }

            // Red on the wave panel. This branch uses the Wave boxes, sliders and picker, and like
            // the breathing branches it leaves m_settings untouched.
            if ((Button)sender == BtnWaveImglight_r)
            {
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(255);
                ucColorG_Wave.setValue(0);
                ucColorB_Wave.setValue(0);
                ucColorH_Wave.setValue(0);
                ucColorS_Wave.setValue(1.0);
                ucColorL_Wave.setValue(0.5);
                slider_Saturation_Wave.Value = 1;
                slider_Brighness_Wave.Value = 0.5;
                ColorElements HSV = ucColorPicker_Wave.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(HSV.R), Convert.ToInt32(HSV.G), Convert.ToInt32(HSV.B));
                GradientSlider();
                // Same white, black and grey enabling rules, applied to slider_Saturation_Wave and
                // ucColorPicker_Wave.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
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
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }

            // Green on the wave panel, with hue 120.
            if ((Button)sender == BtnWaveImglight_g)
            {
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(0);
                ucColorG_Wave.setValue(255);
                ucColorB_Wave.setValue(0);
                ucColorH_Wave.setValue(120);
                ucColorS_Wave.setValue(1.0);
                ucColorL_Wave.setValue(0.5);
                slider_Saturation_Wave.Value = 1;
                slider_Brighness_Wave.Value = 0.5;
                ColorElements HSV = ucColorPicker_Wave.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(HSV.R), Convert.ToInt32(HSV.G), Convert.ToInt32(HSV.B));
                GradientSlider();
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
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
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }

            // Blue on the wave panel, with hue 240.
            if ((Button)sender == BtnWaveImglight_b)
            {
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(0);
                ucColorG_Wave.setValue(0);
                ucColorB_Wave.setValue(255);
                ucColorH_Wave.setValue(240);
                ucColorS_Wave.setValue(1.0);
                ucColorL_Wave.setValue(0.5);
                slider_Saturation_Wave.Value = 1;
                slider_Brighness_Wave.Value = 0.5;
                ColorElements HSV = ucColorPicker_Wave.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(HSV.R), Convert.ToInt32(HSV.G), Convert.ToInt32(HSV.B));
                GradientSlider();
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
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
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
        }

        /// <summary>
        /// Steps a saturation or brightness slider by 0.01 for each Left or Right arrow press. The
        /// panel is chosen by whether the selected list value's text contains the localized name
        /// for "Static", "Breathing" or "Wave", looked up in MultiLang with MainPage's language
        /// code. The checks are separate ifs, so a selection whose text contains two of those names
        /// runs both blocks. e.Handled is never set, so the key event continues on to the slider's
        /// own keyboard handling.
        /// </summary>
        private void sliderColorBar_Saturation_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only Right and Left change values. Any other key skips both blocks and still reaches
            // the final GradientSlider call.
            if (e.Key == System.Windows.Input.Key.Right)
            {
                // SelectedValue must be non-null, because ToString on a null value throws
                // NullReferenceException. This line and each of the other five panel checks repeat
                // the lookup for every key press.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                {
                    // Both flags of the panel are raised together, whichever slider sent the key.
                    // They are set before Value changes, so they are already true when the slider
                    // raises ValueChanged, and nothing in this handler lowers them again.
                    m_sliderS_LMouseDown = true;
                    m_sliderB_LMouseDown = true;
                    // The sender is compared with both sliders of the panel, and only the matching
                    // one moves. WPF Slider coerces Value into its Minimum to Maximum range, so
                    // with a Maximum of 1, a value of 1 plus 0.01 stays at 1.
                    if ((Slider)sender == slider_S)
                        slider_S.Value += 0.01;
                    if ((Slider)sender == slider_B)
                        slider_B.Value += 0.01;
                }
                // Breathing panel. It follows the same pattern with its own flags and sliders.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                {
                    m_sliderS_LMouseDown_Breathing = true;
                    m_sliderB_LMouseDown_Breathing = true;
                    if ((Slider)sender == slider_Saturation_Breathing)
                        slider_Saturation_Breathing.Value += 0.01;
                    if ((Slider)sender == slider_Brighness_Breathing)
                        slider_Brighness_Breathing.Value += 0.01;
                }
                // Wave panel. It follows the same pattern with its own flags and sliders.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                {
                    m_sliderS_LMouseDown_Wave = true;
                    m_sliderB_LMouseDown_Wave = true;
                    if ((Slider)sender == slider_Saturation_Wave)
                        slider_Saturation_Wave.Value += 0.01;
                    if ((Slider)sender == slider_Brighness_Wave)
                        slider_Brighness_Wave.Value += 0.01;
                }
            }
            // Left mirrors the Right block, subtracting 0.01 instead. With a Minimum of 0, a value
            // of 0.005 minus 0.01 is coerced back up to 0.
            if (e.Key == System.Windows.Input.Key.Left)
            {
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                {
                    m_sliderS_LMouseDown = true;
                    m_sliderB_LMouseDown = true;
                    if ((Slider)sender == slider_S)
                        slider_S.Value -= 0.01;
                    if ((Slider)sender == slider_B)
                        slider_B.Value -= 0.01;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                {
                    m_sliderS_LMouseDown_Breathing = true;
                    m_sliderB_LMouseDown_Breathing = true;
                    if ((Slider)sender == slider_Saturation_Breathing)
                        slider_Saturation_Breathing.Value -= 0.01;
                    if ((Slider)sender == slider_Brighness_Breathing)
                        slider_Brighness_Breathing.Value -= 0.01;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                {
                    m_sliderS_LMouseDown_Wave = true;
                    m_sliderB_LMouseDown_Wave = true;
                    if ((Slider)sender == slider_Saturation_Wave)
                        slider_Saturation_Wave.Value -= 0.01;
                    if ((Slider)sender == slider_Brighness_Wave)
                        slider_Brighness_Wave.Value -= 0.01;
                }
            }

            // Runs after every key that reaches this handler, whether or not a slider value
            // changed. This keeps the gradient redrawn after each step.
            GradientSlider();
        }

        #endregion " Events "
    }
}
