/*
 * Implements the color-editing handlers of the Lighting control: one-click red, green and blue
 * presets, choosing which stored color slot of an effect is being edited, and choosing an effect's
 * color pattern. The handlers branch on cbEffect.SelectedIndex, so each one touches only the
 * controls whose names end in that effect's suffix (_Static, _Breathing, _Wave, _Comet, _Cross or
 * _StarryNight). After the R/G/B controls change, most paths run the same gate: for pure white or
 * black they dim the picker and lock saturation; for gray they lock only the picker; for a real
 * hue they unlock both and set m_bColorPicker. The shared state is m_settings, indexed by effect
 * and holding each effect's color rows and iLightPattern, together with the m_bColorPicker flag
 * and the save button.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Windows.Ink;
using System.IO.Ports;
using System.Management;
using System.Windows.Automation;
using System.Windows.Threading;

namespace MousePad_DALLATEC
{
    public partial class Lighting : UserControl
    {
        #region Private method
        /// <summary>
        /// Handles the three preset buttons of each effect panel. It writes fixed RGB and HSL
        /// values into that panel's controls, then recomputes which controls are usable and, for a
        /// colored result, refreshes the HSL state through HSLtoRGB and SetHSLParamsFromRGB.
        /// Because of the (Button) casts, it must be wired only to Button controls; any other
        /// sender makes the cast throw InvalidCastException.
        /// </summary>
        private void rgbButton_Click(object sender, RoutedEventArgs e)
        {
            // Any preset click enables saving, even when the selected effect index matches none of
            // the branches below.
            BtnSave.IsEnabled = true;

            /*----------------------------------------------
            rgb button color setting
            ----------------------------------------------*/
            m_bColorPicker = false;
            // Assigned only in the colored-value branches below; the white, black and unmatched
            // paths never read it.
            ColorElements colorTemp;
            // Only effect indexes 0, 1, 3, 5, 7 and 8 have preset handling; for any other index
            // the method stops after enabling save and clearing m_bColorPicker.
            if (cbEffect.SelectedIndex == 0)
            {
                // If the sender is none of this panel's three buttons, no values change, but the
                // gate below still runs on whatever the R/G/B controls already hold.
                if ((Button)sender == BtnRed_Static)
                {
                    // Red preset, traced: RGB 255,0,0 is neither white nor black and its channels
                    // differ, so the gate below enables the picker and sets m_bColorPicker to
                    // true.
                    ucColorR_Static.setValue(255);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(0);

                    // The HSL fields are set by hand so they match the RGB preset: red is hue 0
                    // with full saturation and half lightness.
                    ucColorH_Static.setValue(0);
                    ucColorS_Static.setValue(1);
                    ucColorL_Static.setValue(0.5);

                    // Saturation 1 and brightness 0.5 are the slider values that HSLtoRGB reads
                    // further down. Without them, the recomputed color would keep the previous
                    // slider positions.
                    slider_Saturation_Static.Value = 1;
                    slider_Brightness_Static.Value = 0.5;
                }
                else if((Button)sender == BtnGreen_Static)
                {
                    // Green sits at hue 120; the S, L and slider values are the same as for red.
                    ucColorR_Static.setValue(0);
                    ucColorG_Static.setValue(255);
                    ucColorB_Static.setValue(0);

                    ucColorH_Static.setValue(120);
                    ucColorS_Static.setValue(1);
                    ucColorL_Static.setValue(0.5);

                    slider_Saturation_Static.Value = 1;
                    slider_Brightness_Static.Value = 0.5;
                }
                else if ((Button)sender == BtnBlue_Static)
                {
                    // Blue sits at hue 240, the last of the three evenly spaced primaries.
                    ucColorR_Static.setValue(0);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(255);

                    ucColorH_Static.setValue(240);
                    ucColorS_Static.setValue(1);
                    ucColorL_Static.setValue(0.5);

                    slider_Saturation_Static.Value = 1;
                    slider_Brightness_Static.Value = 0.5;
                }

                // Pure white (255,255,255) or pure black (0,0,0) has no usable hue, so this branch
                // locks the saturation slider and the picker and skips the HSL refresh entirely.
                if((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255)||
                    (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {

                    // Opacity 0.3 is the dimmed look used each time the picker is disabled; 1
                    // restores it.
                    slider_Saturation_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Static.IsEnabled = true;
                    // Equal channels that are not 0 or 255, for example 128,128,128, are a gray.
                    // Saturation stays adjustable, but the hue picker is locked and m_bColorPicker
                    // stays false from the reset at the top.
                    if(ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.Opacity = 0.3;
                    }
                    else
                    {
                        // Only a value with differing channels, such as the red 255,0,0, turns the
                        // picker on and sets m_bColorPicker to true.
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.Opacity = 1;
                        m_bColorPicker = true;
                    }

                    // ReflashUI runs before the conversion here, while Color_Checked runs
                    // SetHSLParamsFromRGB first and ReflashUI after; keep that difference in mind
                    // when merging these paths.
                    ReflashUI();
                    // Converts the picker's current hue with the slider saturation and brightness,
                    // so after a preset it uses the 1 and 0.5 written above.
                    colorTemp = ucColorPicker_Static.HSLtoRGB(slider_Saturation_Static.Value, slider_Brightness_Static.Value);
                    // The converted channels are passed through Convert.ToInt32 because
                    // SetHSLParamsFromRGB is called with int arguments.
                    SetHSLParamsFromRGB(Convert.ToInt32(colorTemp.R), Convert.ToInt32(colorTemp.G), Convert.ToInt32(colorTemp.B));
                }
            }
            else if (cbEffect.SelectedIndex == 1)
            {
                // Breathing (index 1) follows the same preset and gate steps as the static panel,
                // using its own _Breathing controls.
                if ((Button)sender == BtnRed_Breathing)
                {
                    ucColorR_Breathing.setValue(255);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(0);

                    ucColorH_Breathing.setValue(0);
                    ucColorS_Breathing.setValue(1);
                    ucColorL_Breathing.setValue(0.5);

                    slider_Saturation_Breathing.Value = 1;
                    slider_Brightness_Breathing.Value = 0.5;
                }
                else if ((Button)sender == BtnGreen_Breathing)
                {
                    ucColorR_Breathing.setValue(0);
                    ucColorG_Breathing.setValue(255);
                    ucColorB_Breathing.setValue(0);

                    ucColorH_Breathing.setValue(120);
                    ucColorS_Breathing.setValue(1);
                    ucColorL_Breathing.setValue(0.5);

                    slider_Saturation_Breathing.Value = 1;
                    slider_Brightness_Breathing.Value = 0.5;
                }
                else if ((Button)sender == BtnBlue_Breathing)
                {
                    ucColorR_Breathing.setValue(0);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(255);

                    ucColorH_Breathing.setValue(240);
                    ucColorS_Breathing.setValue(1);
                    ucColorL_Breathing.setValue(0.5);

                    slider_Saturation_Breathing.Value = 1;
                    slider_Brightness_Breathing.Value = 0.5;
                }

                // Same white/black test as the static branch, applied to the Breathing R/G/B
                // controls.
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
                    // Unlike the other effects, this branch also re-enables the brightness slider.
                    // That undoes the lock that ColorLevel_Checked applies when the random pattern
                    // is chosen.
                    slider_Brightness_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.Opacity = 1;
                        m_bColorPicker = true;
                    }

                    ReflashUI();
                    colorTemp = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brightness_Breathing.Value);
                    SetHSLParamsFromRGB(Convert.ToInt32(colorTemp.R), Convert.ToInt32(colorTemp.G), Convert.ToInt32(colorTemp.B));
                }
            }
            else if (cbEffect.SelectedIndex == 3)
            {
                // Wave is effect index 3; indexes 2, 4 and 6 have no branch in this method.
                if ((Button)sender == BtnRed_Wave)
                {
                    ucColorR_Wave.setValue(255);
                    ucColorG_Wave.setValue(0);
                    ucColorB_Wave.setValue(0);

                    ucColorH_Wave.setValue(0);
                    ucColorS_Wave.setValue(1);
                    ucColorL_Wave.setValue(0.5);

                    slider_Saturation_Wave.Value = 1;
                    slider_Brightness_Wave.Value = 0.5;
                }
                else if ((Button)sender == BtnGreen_Wave)
                {
                    ucColorR_Wave.setValue(0);
                    ucColorG_Wave.setValue(255);
                    ucColorB_Wave.setValue(0);

                    ucColorH_Wave.setValue(120);
                    ucColorS_Wave.setValue(1);
                    ucColorL_Wave.setValue(0.5);

                    slider_Saturation_Wave.Value = 1;
                    slider_Brightness_Wave.Value = 0.5;
                }
                else if ((Button)sender == BtnBlue_Wave)
                {
                    ucColorR_Wave.setValue(0);
                    ucColorG_Wave.setValue(0);
                    ucColorB_Wave.setValue(255);

                    ucColorH_Wave.setValue(240);
                    ucColorS_Wave.setValue(1);
                    ucColorL_Wave.setValue(0.5);

                    slider_Saturation_Wave.Value = 1;
                    slider_Brightness_Wave.Value = 0.5;
                }

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                    (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {

                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    // This branch, and the gray branch of the Wave panel, clear m_bColorPicker
                    // again on top of the reset at the top of the method.
                    m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        m_bColorPicker = true;
                    }
                    
                    ReflashUI();
                    colorTemp = ucColorPicker_Wave.HSLtoRGB(slider_Saturation_Wave.Value, slider_Brightness_Wave.Value);
                    SetHSLParamsFromRGB(Convert.ToInt32(colorTemp.R), Convert.ToInt32(colorTemp.G), Convert.ToInt32(colorTemp.B));
                }
            }
            else if (cbEffect.SelectedIndex == 5)
            {
                // Comet is effect index 5 and uses its own _Comet controls with the same steps.
                if ((Button)sender == BtnRed_Comet)
                {
                    ucColorR_Comet.setValue(255);
                    ucColorG_Comet.setValue(0);
                    ucColorB_Comet.setValue(0);

                    ucColorH_Comet.setValue(0);
                    ucColorS_Comet.setValue(1);
                    ucColorL_Comet.setValue(0.5);

                    slider_Saturation_Comet.Value = 1;
                    slider_Brightness_Comet.Value = 0.5;
                }
                else if ((Button)sender == BtnGreen_Comet)
                {
                    ucColorR_Comet.setValue(0);
                    ucColorG_Comet.setValue(255);
                    ucColorB_Comet.setValue(0);

                    ucColorH_Comet.setValue(120);
                    ucColorS_Comet.setValue(1);
                    ucColorL_Comet.setValue(0.5);

                    slider_Saturation_Comet.Value = 1;
                    slider_Brightness_Comet.Value = 0.5;
                }
                else if ((Button)sender == BtnBlue_Comet)
                {
                    ucColorR_Comet.setValue(0);
                    ucColorG_Comet.setValue(0);
                    ucColorB_Comet.setValue(255);

                    ucColorH_Comet.setValue(240);
                    ucColorS_Comet.setValue(1);
                    ucColorL_Comet.setValue(0.5);

                    slider_Saturation_Comet.Value = 1;
                    slider_Brightness_Comet.Value = 0.5;
                }

                if ((ucColorR_Comet.getValue() == 255 && ucColorG_Comet.getValue() == 255 && ucColorB_Comet.getValue() == 255) ||
                    (ucColorR_Comet.getValue() == 0 && ucColorG_Comet.getValue() == 0 && ucColorB_Comet.getValue() == 0))
                {

                    slider_Saturation_Comet.IsEnabled = false;
                    ucColorPicker_Comet.IsEnabled = false;
                    ucColorPicker_Comet.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Comet.IsEnabled = true;
                    if (ucColorR_Comet.getValue() == ucColorG_Comet.getValue() && ucColorG_Comet.getValue() == ucColorB_Comet.getValue())
                    {
                        ucColorPicker_Comet.IsEnabled = false;
                        ucColorPicker_Comet.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Comet.IsEnabled = true;
                        ucColorPicker_Comet.Opacity = 1;
                        m_bColorPicker = true;
                    }

                    ReflashUI();
                    colorTemp = ucColorPicker_Comet.HSLtoRGB(slider_Saturation_Comet.Value, slider_Brightness_Comet.Value);
                    SetHSLParamsFromRGB(Convert.ToInt32(colorTemp.R), Convert.ToInt32(colorTemp.G), Convert.ToInt32(colorTemp.B));
                }
            }
            else if (cbEffect.SelectedIndex == 7)
            {
                // Cross is effect index 7.
                if ((Button)sender == BtnRed_Cross)
                {
                    ucColorR_Cross.setValue(255);
                    ucColorG_Cross.setValue(0);
                    ucColorB_Cross.setValue(0);

                    ucColorH_Cross.setValue(0);
                    ucColorS_Cross.setValue(1);
                    ucColorL_Cross.setValue(0.5);

                    slider_Saturation_Cross.Value = 1;
                    slider_Brightness_Cross.Value = 0.5;
                }
                else if ((Button)sender == BtnGreen_Cross)
                {
                    ucColorR_Cross.setValue(0);
                    ucColorG_Cross.setValue(255);
                    ucColorB_Cross.setValue(0);

                    ucColorH_Cross.setValue(120);
                    ucColorS_Cross.setValue(1);
                    ucColorL_Cross.setValue(0.5);

                    slider_Saturation_Cross.Value = 1;
                    slider_Brightness_Cross.Value = 0.5;
                }
                else if ((Button)sender == BtnBlue_Cross)
                {
                    ucColorR_Cross.setValue(0);
                    ucColorG_Cross.setValue(0);
                    ucColorB_Cross.setValue(255);

                    ucColorH_Cross.setValue(240);
                    ucColorS_Cross.setValue(1);
                    ucColorL_Cross.setValue(0.5);

                    slider_Saturation_Cross.Value = 1;
                    slider_Brightness_Cross.Value = 0.5;
                }

                if ((ucColorR_Cross.getValue() == 255 && ucColorG_Cross.getValue() == 255 && ucColorB_Cross.getValue() == 255) ||
                    (ucColorR_Cross.getValue() == 0 && ucColorG_Cross.getValue() == 0 && ucColorB_Cross.getValue() == 0))
                {

                    slider_Saturation_Cross.IsEnabled = false;
                    ucColorPicker_Cross.IsEnabled = false;
                    ucColorPicker_Cross.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Cross.IsEnabled = true;
                    if (ucColorR_Cross.getValue() == ucColorG_Cross.getValue() && ucColorG_Cross.getValue() == ucColorB_Cross.getValue())
                    {
                        ucColorPicker_Cross.IsEnabled = false;
                        ucColorPicker_Cross.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Cross.IsEnabled = true;
                        ucColorPicker_Cross.Opacity = 1;
                        m_bColorPicker = true;
                    }

                    ReflashUI();
                    colorTemp = ucColorPicker_Cross.HSLtoRGB(slider_Saturation_Cross.Value, slider_Brightness_Cross.Value);
                    SetHSLParamsFromRGB(Convert.ToInt32(colorTemp.R), Convert.ToInt32(colorTemp.G), Convert.ToInt32(colorTemp.B));
                }
            }
            else if (cbEffect.SelectedIndex == 8)
            {
                // StarryNight is effect index 8. Presets overwrite whichever of its sky or star
                // color slots the R/G/B controls are currently showing.
                if ((Button)sender == BtnRed_StarryNight)
                {
                    ucColorR_StarryNight.setValue(255);
                    ucColorG_StarryNight.setValue(0);
                    ucColorB_StarryNight.setValue(0);

                    ucColorH_StarryNight.setValue(0);
                    ucColorS_StarryNight.setValue(1);
                    ucColorL_StarryNight.setValue(0.5);

                    slider_Saturation_StarryNight.Value = 1;
                    slider_Brightness_StarryNight.Value = 0.5;
                }
                else if ((Button)sender == BtnGreen_StarryNight)
                {
                    ucColorR_StarryNight.setValue(0);
                    ucColorG_StarryNight.setValue(255);
                    ucColorB_StarryNight.setValue(0);

                    ucColorH_StarryNight.setValue(120);
                    ucColorS_StarryNight.setValue(1);
                    ucColorL_StarryNight.setValue(0.5);

                    slider_Saturation_StarryNight.Value = 1;
                    slider_Brightness_StarryNight.Value = 0.5;
                }
                else if ((Button)sender == BtnBlue_StarryNight)
                {
                    ucColorR_StarryNight.setValue(0);
                    ucColorG_StarryNight.setValue(0);
                    ucColorB_StarryNight.setValue(255);

                    ucColorH_StarryNight.setValue(240);
                    ucColorS_StarryNight.setValue(1);
                    ucColorL_StarryNight.setValue(0.5);

                    slider_Saturation_StarryNight.Value = 1;
                    slider_Brightness_StarryNight.Value = 0.5;
                }

                // Same gate for the StarryNight controls; white or black skips the HSL refresh.
                if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                    (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                {

                    slider_Saturation_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_StarryNight.IsEnabled = true;
                    if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                    {
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_StarryNight.IsEnabled = true;
                        ucColorPicker_StarryNight.Opacity = 1;
                        m_bColorPicker = true;
                    }

                    ReflashUI();
                    // The refreshed color comes from the StarryNight picker and its own sliders,
                    // never from another panel's controls.
                    colorTemp = ucColorPicker_StarryNight.HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brightness_StarryNight.Value);
                    SetHSLParamsFromRGB(Convert.ToInt32(colorTemp.R), Convert.ToInt32(colorTemp.G), Convert.ToInt32(colorTemp.B));
                }
            }

            
        }

        /// <summary>
        /// Handles the radio buttons that choose which stored color of an effect is being edited.
        /// It loads that color row from m_settings[SelectedIndex].Color into the R/G/B controls,
        /// then runs the same white/black/gray/color gate as the preset handler. Only Breathing,
        /// Cross and StarryNight are handled. Each stored channel must be in 0..255, because
        /// Convert.ToByte throws OverflowException for a numeric value outside that range.
        /// </summary>
        private void Color_Checked(object sender, RoutedEventArgs e)
        {
            // The flag starts false on every call and is set back to true only when the loaded
            // color has a real hue.
            m_bColorPicker = false;
            BtnSave.IsEnabled = true;

            #region Breathing
            if (cbEffect.SelectedIndex == 1)
            {
                // Row 0 of the Breathing color table is the single-color slot.
                if ((RadioButton)sender == RBtnSingleColor_Breathing)
                {
                    // Checking the Single pattern button keeps the pattern choice in step with the
                    // color slot. WPF raises that button's Checked event only if it was not
                    // already checked.
                    RBtnSingle_Breathing.IsChecked = true;

                    // Reads column 0, 1 and 2 of the row as R, G and B.
                    ucColorR_Breathing.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 0]));
                    ucColorG_Breathing.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 1]));
                    ucColorB_Breathing.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 2]));
                }
                else if ((RadioButton)sender == RBtnDoubleColor01_Breathing)
                {
                    // A Checked event only fires when a button becomes checked, so this test
                    // matters only when the method is called in some other way.
                    if (RBtnDoubleColor01_Breathing.IsChecked == true)
                    {
                        RBtnDouble_Breathing.IsChecked = true;

                        // Row 1 holds the first of the two Breathing double colors.
                        ucColorR_Breathing.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 0]));
                        ucColorG_Breathing.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 1]));
                        ucColorB_Breathing.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 2]));
                    }
                }
                else if ((RadioButton)sender == RBtnDoubleColor02_Breathing)
                {
                    if (RBtnDoubleColor02_Breathing.IsChecked == true)
                    {
                        // Setting Double only when it is off avoids raising its Checked event
                        // again for no reason.
                        if(RBtnDouble_Breathing.IsChecked == false)
                        {
                            RBtnDouble_Breathing.IsChecked = true;
                        }
                        // Row 2 holds the second double color. With 0,0,0 stored there, for
                        // example, the gate below locks the saturation slider and the picker.
                        ucColorR_Breathing.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 0]));
                        ucColorG_Breathing.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 1]));
                        ucColorB_Breathing.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 2]));
                    }
                }


                // Same white/black test as in rgbButton_Click, here applied to the color just
                // loaded.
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
                    slider_Brightness_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.Opacity = 1;
                        m_bColorPicker = true;
                    }

                    // Here the HSL parameters come straight from the loaded R/G/B values, without
                    // the HSLtoRGB round trip used by the presets.
                    SetHSLParamsFromRGB(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    ReflashUI();
                }
            }
            #endregion

            #region Cross
            else if (cbEffect.SelectedIndex == 7)
            {
                // Cross keeps two colors: row 0 for the first radio button and row 1 for the
                // second.
                if ((RadioButton)sender == RbtnColor01_Cross)
                {
                    ucColorR_Cross.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 0]));
                    ucColorG_Cross.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 1]));
                    ucColorB_Cross.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 2]));
                }
                else if ((RadioButton)sender == RbtnColor02_Cross)
                {
                    // Row 1 loads only when the second radio is actually checked. Otherwise the
                    // controls keep their current values, and the gate still runs on them.
                    if (RbtnColor02_Cross.IsChecked == true)
                    {
                        ucColorR_Cross.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 0]));
                        ucColorG_Cross.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 1]));
                        ucColorB_Cross.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 2]));
                    }
                }

                // Same gate for the Cross controls.
                if ((ucColorR_Cross.getValue() == 255 && ucColorG_Cross.getValue() == 255 && ucColorB_Cross.getValue() == 255) ||
                    (ucColorR_Cross.getValue() == 0 && ucColorG_Cross.getValue() == 0 && ucColorB_Cross.getValue() == 0))
                {

                    slider_Saturation_Cross.IsEnabled = false;
                    ucColorPicker_Cross.IsEnabled = false;
                    ucColorPicker_Cross.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Cross.IsEnabled = true;
                    if (ucColorR_Cross.getValue() == ucColorG_Cross.getValue() && ucColorG_Cross.getValue() == ucColorB_Cross.getValue())
                    {
                        ucColorPicker_Cross.IsEnabled = false;
                        ucColorPicker_Cross.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Cross.IsEnabled = true;
                        ucColorPicker_Cross.Opacity = 1;
                        m_bColorPicker = true;
                    }
                    // As in the Breathing branch, HSL parameters are set before ReflashUI.
                    SetHSLParamsFromRGB(ucColorR_Cross.getValue(), ucColorG_Cross.getValue(), ucColorB_Cross.getValue());
                    ReflashUI();
                }
            }
            #endregion

            #region StarryNight

            else if (cbEffect.SelectedIndex == 8)
            {
                // For StarryNight the sky color is stored in row 1 and the stars color in row 0,
                // which is the reverse of the order the radio names suggest.
                if ((RadioButton)sender == RbtnSingleColor_Sky_StarsStarryNight)
                {
                    // Selecting the sky color slot also forces the sky pattern to Single, so the
                    // edited color is in use.
                    Rbtn_Sky_Single_StarryNight.IsChecked = true;

                    // Loads the sky color from row 1.
                    ucColorR_StarryNight.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 0]));
                    ucColorG_StarryNight.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 1]));
                    ucColorB_StarryNight.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 2]));
                }
                else if ((RadioButton)sender == RbtnSingleColor_Stars_StarsStarryNight)
                {
                    // Selecting the stars color slot forces the stars pattern to Single in the
                    // same way.
                    Rbtn_Stars_Single_StarryNight.IsChecked = true;

                    // Loads the stars color from row 0.
                    ucColorR_StarryNight.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 0]));
                    ucColorG_StarryNight.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 1]));
                    ucColorB_StarryNight.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 2]));
                }


                // Same gate for the StarryNight controls after either slot loads.
                if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                    (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                {

                    slider_Saturation_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_StarryNight.IsEnabled = true;
                    if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                    {
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_StarryNight.IsEnabled = true;
                        ucColorPicker_StarryNight.Opacity = 1;
                        m_bColorPicker = true;
                    }

                    // Updates the HSL parameters from the loaded channels, then refreshes.
                    SetHSLParamsFromRGB(ucColorR_StarryNight.getValue(), ucColorG_StarryNight.getValue(), ucColorB_StarryNight.getValue());
                    ReflashUI();
                }
            }

            #endregion
        }

        /// <summary>
        /// Handles the pattern radio buttons (single, double or random for Breathing; single, off
        /// or random for StarryNight's sky and stars) and keeps the color-slot radios consistent
        /// with the pattern. Only the Breathing branch writes the pattern number into m_settings;
        /// the StarryNight branch changes only radio states.
        /// </summary>
        private void ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            // Any pattern change enables saving, even for effects with no branch here.
            BtnSave.IsEnabled = true;
            #region Breathing
            if (cbEffect.SelectedIndex == 1)
            {
                // Pattern 0 is stored for Single. Checking the single-color slot can then raise
                // Color_Checked, which loads row 0.
                if ((RadioButton)sender == RBtnSingle_Breathing)
                {
                    m_settings[cbEffect.SelectedIndex].iLightPattern = 0;
                    RBtnSingleColor_Breathing.IsChecked = true;
                }
                else if ((RadioButton)sender == RBtnDouble_Breathing)
                {
                    // Pattern 1 is stored for Double.
                    m_settings[cbEffect.SelectedIndex].iLightPattern = 1;
                    // If the second double slot is already checked, it stays selected; otherwise
                    // the first slot becomes the default.
                    if (RBtnDoubleColor02_Breathing.IsChecked == false)
                    {
                        RBtnDoubleColor01_Breathing.IsChecked = true;
                    }
                }
                else if ((RadioButton)sender == RBtnRandom_Breathing)
                {
                    // Random has no editable color, so all three color-slot radios are cleared.
                    RBtnSingleColor_Breathing.IsChecked = false;
                    RBtnDoubleColor01_Breathing.IsChecked = false;
                    RBtnDoubleColor02_Breathing.IsChecked = false;
                    // Pattern 2 is stored for Random.
                    m_settings[cbEffect.SelectedIndex].iLightPattern = 2;

                    // Locks the picker and both sliders. Color_Checked and the Breathing presets
                    // turn them back on when a colored value is loaded.
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.Opacity = 0.3;
                    slider_Brightness_Breathing.IsEnabled = false;
                    slider_Saturation_Breathing.IsEnabled = false;
                    // Grays out the hue label and the R/G/B text boxes, so the panel reads as not
                    // editable.
                    TbHue_Breathing.Foreground = Brushes.Gray;
                    ucColorR_Breathing.TbColor.Foreground = Brushes.Gray;
                    ucColorG_Breathing.TbColor.Foreground = Brushes.Gray;
                    ucColorB_Breathing.TbColor.Foreground = Brushes.Gray;

                }
            }
            #endregion
            #region StarryNight
            else if (cbEffect.SelectedIndex == 8)
            {
                // Sky set to Single: selects the sky color slot, which can load row 1 through
                // Color_Checked.
                if ((RadioButton)sender == Rbtn_Sky_Single_StarryNight)
                {
                    RbtnSingleColor_Sky_StarsStarryNight.IsChecked = true;
                }
                else if((RadioButton)sender == Rbtn_Sky_Off_StarryNight)
                {
                    // Sky turned off: its color slot is cleared.
                    RbtnSingleColor_Sky_StarsStarryNight.IsChecked = false;

                    // Sky turned off with Stars on Single: the editor moves to the stars color
                    // slot, so one editable color stays selected.
                    if(Rbtn_Stars_Single_StarryNight.IsChecked == true)
                    {
                        RbtnSingleColor_Stars_StarsStarryNight.IsChecked = true;
                    }
                }
                else
                {
                    // Any other sender in this panel is treated as one of the stars pattern
                    // buttons.
                    if ((RadioButton)sender == Rbtn_Stars_Single_StarryNight)
                    {
                        RbtnSingleColor_Stars_StarsStarryNight.IsChecked = true;
                    }
                    else if ((RadioButton)sender == Rbtn_Stars_Random_StarryNight)
                    {
                        // Stars set to Random: the stars color slot is cleared.
                        RbtnSingleColor_Stars_StarsStarryNight.IsChecked = false;
                        // Stars set to Random with Sky on Single: the editor moves to the sky
                        // color slot. If the sky is off as well, neither slot stays checked.
                        if (Rbtn_Sky_Single_StarryNight.IsChecked == true)
                        {
                            RbtnSingleColor_Sky_StarsStarryNight.IsChecked = true;
                        }
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Guard wrapper around CreateRadioBtn: it passes on the slot index and the three color
        /// bytes unchanged.
        /// </summary>
        private void ColorPatternSlide(int iSelected, byte bColorR, byte bColorG, byte bColorB)
        {
            // Count() is the LINQ extension. With no settings loaded the call does nothing, so
            // CreateRadioBtn never runs against an empty m_settings.
            if (m_settings.Count() == 0)
                return;
            
            // Reached only when m_settings has at least one entry.
            CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
        }
        #endregion
    }
}
