/*
 * Applies preset colours and area-selection changes on the lighting page. ColorButton_Click
 * handles the red, green and blue preset buttons of four effect panels: Static, Breathing, Comet
 * and Reactive. Each branch writes matching RGB and HSL values into that panel's value controls
 * and sliders. It then calls the shared SetHSLParamsFromRGB and GradientSlider, and enables or
 * disables the saturation slider and colour picker based on the resulting channels. Sync_Checked
 * and AreaEffect_Checked keep the Logo, Base and Wheel area checkboxes consistent with sync mode.
 * They load the chosen area's effect settings and turn the effect-list entries at indexes 4 and 5
 * on or off.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;



namespace ALROVAN
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Picks the branch by comparing sender by reference against the twelve preset buttons; a
        /// sender that matches none of them changes nothing except m_bColorPicker. Every branch
        /// runs the same steps: raise the guard flag, set RGB and HSL fields, mirror S and L onto
        /// the sliders, recompute through the picker, refresh the gradient, decide what stays
        /// enabled, and drop the flag.
        /// </summary>
        private void ColorButton_Click(object sender, System.EventArgs e)
        {
            // Set before any branch is chosen and never cleared in this method, so it stays true
            // after any preset click, including one from an unmatched sender.
            m_bColorPicker = true;

            // Assigned in every branch from the picker's HSLtoRGB result and used only to feed
            // SetHSLParamsFromRGB.
            ColorElements ce;

            if (sender == BtnStaticRed)
            { //Red
                // Only the R control's flag is raised, and it stays raised across all six setValue
                // calls and the enabling logic below, until it is lowered as the last step of the
                // branch.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(255);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(0);
                // Hue 0 with saturation 1 and lightness 0.5 is fully saturated pure red in HSL;
                // the green and blue branches use hue 120 and 240 with the same S and L.
                ucColorH_Static.setValue(0);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);
                // The saturation and brightness sliders receive the same 1 and 0.5 just written to
                // the S and L fields, so the sliders and text fields agree.
                slider_S.Value = 1;
                slider_B.Value = 0.5;
                // HSLtoRGB gets the same saturation 1 and lightness 0.5. Its R, G and B go through
                // Convert.ToInt32 into SetHSLParamsFromRGB, and GradientSlider is called only
                // after that.
                ce = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                GradientSlider();
                // Reads the channels back after the updates rather than trusting the preset
                // numbers. For red, if they still read 255, 0, 0, the channels are neither all 255
                // nor all 0, so the else branch runs.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    // Pure white or pure black has no meaningful hue or saturation in HSL. The
                    // saturation slider and the picker are therefore disabled, and the picker's
                    // marker circle is hidden.
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any colour other than white or black gets a working saturation slider, even
                    // a grey one.
                    slider_S.IsEnabled = true;
                    // Equal channels, such as 128, 128, 128, mean a grey with no hue, so only the
                    // picker is switched off. With 255, 0, 0 the test fails because 255 differs
                    // from 0, and the picker is enabled with its circle shown.
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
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
                // Lowered only after every control in this branch has been updated.
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnStaticGreen)
            { //Green
                // Green preset for the Static panel: the same sequence as red with G at 255, hue
                // 120, and the same Static sliders and picker.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(255);
                ucColorB_Static.setValue(0);
                ucColorH_Static.setValue(120);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);
                slider_S.Value = 1;
                slider_B.Value = 0.5;
                ce = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                GradientSlider();
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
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
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnStaticBlue)
            { //Blue
                // Blue preset for the Static panel: B at 255 and hue 240, otherwise identical to
                // the red branch.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(255);
                ucColorH_Static.setValue(240);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);
                slider_S.Value = 1;
                slider_B.Value = 0.5;
                ce = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                GradientSlider();
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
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
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }


            else if (sender == BtnBreathingRed)
            { //Red
                // Breathing panel presets repeat the Static sequence against the Breathing value
                // controls, slider_Saturation_Breathing, slider_Brighness_Breathing and
                // ucColorPicker_Breathing. SetHSLParamsFromRGB and GradientSlider are the same
                // shared calls used by the Static branches.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(255);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(0);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;
                ce = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                GradientSlider();
                // Same white-or-black test as the Static panel, read from the Breathing R, G and B
                // controls.
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;
                    // Equal Breathing channels mean grey: the picker is disabled, but the
                    // saturation slider stays enabled.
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
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnBreathingGreen)
            { //Green
                // Breathing green: G at 255 and hue 120.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(255);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(120);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;
                ce = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                GradientSlider();
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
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
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnBreathingBlue)
            { //Blue
                // Breathing blue: B at 255 and hue 240.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(255);
                ucColorH_Breathing.setValue(240);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;
                ce = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                GradientSlider();
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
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
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }


            else if (sender == BtnCometRed)
            { //Red
                // Comet panel presets repeat the same sequence against the Comet value controls,
                // slider_Saturation_Comet, slider_Brighness_Comet and ucColorPicker_Comet.
                ucColorR_Comet.bDoNotTriggerTextChange = true;
                ucColorR_Comet.setValue(255);
                ucColorG_Comet.setValue(0);
                ucColorB_Comet.setValue(0);
                ucColorH_Comet.setValue(0);
                ucColorS_Comet.setValue(1);
                ucColorL_Comet.setValue(0.5);
                slider_Saturation_Comet.Value = 1;
                slider_Brighness_Comet.Value = 0.5;
                ce = ucColorPicker_Comet.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                GradientSlider();
                // White or black read back from the Comet controls disables both the Comet
                // saturation slider and the Comet picker.
                if ((ucColorR_Comet.getValue() == 255 && ucColorG_Comet.getValue() == 255 && ucColorB_Comet.getValue() == 255) || (ucColorR_Comet.getValue() == 0 && ucColorG_Comet.getValue() == 0 && ucColorB_Comet.getValue() == 0))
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
                ucColorR_Comet.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnCometGreen)
            { //Green
                // Comet green: G at 255 and hue 120.
                ucColorR_Comet.bDoNotTriggerTextChange = true;
                ucColorR_Comet.setValue(0);
                ucColorG_Comet.setValue(255);
                ucColorB_Comet.setValue(0);
                ucColorH_Comet.setValue(120);
                ucColorS_Comet.setValue(1);
                ucColorL_Comet.setValue(0.5);
                slider_Saturation_Comet.Value = 1;
                slider_Brighness_Comet.Value = 0.5;
                ce = ucColorPicker_Comet.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                GradientSlider();
                if ((ucColorR_Comet.getValue() == 255 && ucColorG_Comet.getValue() == 255 && ucColorB_Comet.getValue() == 255) || (ucColorR_Comet.getValue() == 0 && ucColorG_Comet.getValue() == 0 && ucColorB_Comet.getValue() == 0))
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
                ucColorR_Comet.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnCometBlue)
            { //Blue
                // Comet blue: B at 255 and hue 240.
                ucColorR_Comet.bDoNotTriggerTextChange = true;
                ucColorR_Comet.setValue(0);
                ucColorG_Comet.setValue(0);
                ucColorB_Comet.setValue(255);
                ucColorH_Comet.setValue(240);
                ucColorS_Comet.setValue(1);
                ucColorL_Comet.setValue(0.5);
                slider_Saturation_Comet.Value = 1;
                slider_Brighness_Comet.Value = 0.5;
                ce = ucColorPicker_Comet.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                GradientSlider();
                if ((ucColorR_Comet.getValue() == 255 && ucColorG_Comet.getValue() == 255 && ucColorB_Comet.getValue() == 255) || (ucColorR_Comet.getValue() == 0 && ucColorG_Comet.getValue() == 0 && ucColorB_Comet.getValue() == 0))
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
                ucColorR_Comet.bDoNotTriggerTextChange = false;
            }

            else if (sender == BtnReactiveRed)
            { //Red
                // Reactive panel presets repeat the same sequence against the Reactive value
                // controls, slider_Saturation_Reactive, slider_Brighness_Reactive and
                // ucColorPicker_Reactive.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(255);
                ucColorG_Reactive.setValue(0);
                ucColorB_Reactive.setValue(0);
                ucColorH_Reactive.setValue(0);
                ucColorS_Reactive.setValue(1);
                ucColorL_Reactive.setValue(0.5);
                slider_Saturation_Reactive.Value = 1;
                slider_Brighness_Reactive.Value = 0.5;
                ce = ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                GradientSlider();
                // Same white-or-black test, applied to the Reactive channels.
                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) || (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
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
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnReactiveGreen)
            { //Green
                // Reactive green: G at 255 and hue 120.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(0);
                ucColorG_Reactive.setValue(255);
                ucColorB_Reactive.setValue(0);
                ucColorH_Reactive.setValue(120);
                ucColorS_Reactive.setValue(1);
                ucColorL_Reactive.setValue(0.5);
                slider_Saturation_Reactive.Value = 1;
                slider_Brighness_Reactive.Value = 0.5;
                ce = ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                GradientSlider();
                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) || (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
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
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnReactiveBlue)
            { //Blue
                // Reactive blue: B at 255 and hue 240.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(0);
                ucColorG_Reactive.setValue(0);
                ucColorB_Reactive.setValue(255);
                ucColorH_Reactive.setValue(240);
                ucColorS_Reactive.setValue(1);
                ucColorL_Reactive.setValue(0.5);
                slider_Saturation_Reactive.Value = 1;
                slider_Brighness_Reactive.Value = 0.5;
                ce = ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                GradientSlider();
                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) || (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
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
                // Ends the last branch; the same guard-flag rule holds for every panel.
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
        }



        /// <summary>
        /// Handles the sync checkbox. When it is checked, all three areas are ticked and locked,
        /// and the list entries at indexes 4 and 5 are offered. When it is cleared, only the logo
        /// area stays ticked, the areas are unlocked, and those two entries are withdrawn.
        /// </summary>
        private void Sync_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Parses "#AARRGGBB" strings into brushes for greying the list entries in and out.
                BrushConverter bc = new BrushConverter();
                // Save is enabled for any sender, before the sender is checked, so even a call
                // from another control marks the page as changed.
                BtnSave.IsEnabled = true;

                // Only CkSync drives the rest; a comparison with true or false means any other
                // IsChecked value falls into neither branch below.
                if (sender == CkSync)
                {
                    if (CkSync.IsChecked == true)
                    {
                        // While synced, all three areas are ticked and disabled so no single area
                        // can be chosen on its own.
                        CkLogoArea.IsChecked = true;
                        CkBaseArea.IsChecked = true;
                        CkWheelArea.IsChecked = true;
                        CkLogoArea.IsEnabled = false;
                        CkBaseArea.IsEnabled = false;
                        CkWheelArea.IsEnabled = false;

                        // Loads the settings of every area, in the order base, wheel, logo.
                        LoadEffectSettings_Base();
                        LoadEffectSettings_Wheel();
                        LoadEffectSettings_Logo();
                        // The guard only ensures the list is not empty. Reading indexes 4 and 5
                        // still needs at least six items; fewer throw, and the catch logs it.
                        if (cbEffect.Items.Count > 0)
                        {
                            // A non-ComboBoxItem entry makes the as cast give null, and the next
                            // line then throws into the catch.
                            ComboBoxItem it_Audio = cbEffect.Items[4] as ComboBoxItem;
                            it_Audio.IsEnabled = true;
                            // Opaque light grey foreground marks the entry as available again.
                            it_Audio.Foreground = (Brush)bc.ConvertFrom("#FFcecece");
                            ComboBoxItem it_Party = cbEffect.Items[5] as ComboBoxItem;
                            it_Party.IsEnabled = true;
                            it_Party.Foreground = (Brush)bc.ConvertFrom("#FFcecece");
                        }
                    }
                    else
                    {
                        // Leaving sync mode falls back to the logo area alone, with all three
                        // boxes re-enabled for a single-area choice.
                        CkLogoArea.IsChecked = true;
                        CkBaseArea.IsChecked = false;
                        CkWheelArea.IsChecked = false;
                        CkLogoArea.IsEnabled = true;
                        CkBaseArea.IsEnabled = true;
                        CkWheelArea.IsEnabled = true;

                        // The list is reached through getInstance() here, and there is no count
                        // guard; the same six-item requirement holds.
                        ComboBoxItem it_Audio = getInstance().cbEffect.Items[4] as ComboBoxItem;
                        it_Audio.IsEnabled = false;
                        // Opaque dark grey foreground marks the entry as unavailable.
                        it_Audio.Foreground = (Brush)bc.ConvertFrom("#FF505050");
                        ComboBoxItem it_Party = getInstance().cbEffect.Items[5] as ComboBoxItem;
                        it_Party.IsEnabled = false;
                        it_Party.Foreground = (Brush)bc.ConvertFrom("#FF505050");
                        // Moves the selection off an entry that has just been disabled. For
                        // example, index 5 becomes 1, while index 3 is left alone.
                        if (cbEffect.SelectedIndex >= 4) cbEffect.SelectedIndex = 1;
                    }
                }
            }
            catch (Exception Ex)
            {
                // Failures are only written to the debug output. Any checkbox or item changes made
                // before the exception remain in place.
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][Sync_Checked] Exception: " + Ex.Message.ToString());
            }
        }

        /// <summary>
        /// Makes the three area boxes act as a single choice when sync is off, and loads the chosen
        /// area's settings.
        /// </summary>
        private void AreaEffect_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Save is enabled even when sync is on and nothing else changes.
                BtnSave.IsEnabled = true;

                // While sync is on, Sync_Checked has ticked and disabled all three boxes, so
                // nothing is done here.
                if (CkSync.IsChecked == false)
                {
                    if (sender == CkLogoArea)
                    {
                        // Ticking the logo box clears the other two before loading logo settings.
                        // Nothing in this method reacts to a box becoming unticked.
                        if (CkLogoArea.IsChecked == true)
                        {
                            CkWheelArea.IsChecked = false;
                            CkBaseArea.IsChecked = false;
                            LoadEffectSettings_Logo();
                        }
                    }
                    else if (sender == CkWheelArea)
                    {
                        // Ticking the wheel box clears the logo and base boxes, then loads the
                        // wheel settings.
                        if (CkWheelArea.IsChecked == true)
                        {
                            CkLogoArea.IsChecked = false;
                            CkBaseArea.IsChecked = false;
                            LoadEffectSettings_Wheel();
                        }
                    }
                    else if (sender == CkBaseArea)
                    {
                        // Ticking the base box clears the logo and wheel boxes, then loads the
                        // base settings.
                        if (CkBaseArea.IsChecked == true)
                        {
                            CkLogoArea.IsChecked = false;
                            CkWheelArea.IsChecked = false;
                            LoadEffectSettings_Base();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // As in Sync_Checked, an exception is only logged, and any boxes already changed
                // stay changed.
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][AreaEffect_Checked] Exception: " + Ex.Message.ToString());
            }
        }
    }
}
