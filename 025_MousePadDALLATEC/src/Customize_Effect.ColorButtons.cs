/*
 * Handles color input for the lighting editor of the effect selected in lvEffect: preset red,
 * green and blue buttons, radio buttons that pick which stored color slot is being edited, and
 * radio buttons that pick a color mode. Each handler reads the selected entry of m_settings,
 * branches on its iWhichEffect, and then touches only that effect's controls, whose names end in
 * _Static, _Breathing, _Wave, _Comet, _Cross or _StarryNight. The two color handlers fill the RGB
 * (and sometimes HSL) inputs, disable or dim the picker and saturation slider for white, black or
 * grey colors, and then call ReflashUI and SetHSLParamsFromRGB so the rest of the editor follows
 * the new color. The mode handler keeps mode radios and slot radios consistent and turns their
 * combination into an iLightPattern value on the selected setting. All three handlers enable
 * BtnSave, and the color handlers also write the shared m_bColorPicker flag on the Lighting
 * singleton.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Applies a preset pure color to the selected effect's inputs. The branch comes from the
        /// selected setting's iWhichEffect, not from the sender, so a preset button from another
        /// effect's panel matches none of the inner sender tests; the RGB inputs then keep their
        /// current values and only the checks and updates below run. Indexing m_settings with
        /// lvEffect.SelectedIndex relies on an effect row being selected.
        /// </summary>
        private void rgbButton_Click(object sender, RoutedEventArgs e)
        {
            // Any preset click counts as an edit, so saving is enabled before any branch runs,
            // including the paths that return early below.
            BtnSave.IsEnabled = true;
            // Raised on the shared Lighting instance at the start and never lowered in this
            // handler, so it stays true on every path, early returns included; Color_Checked is
            // the handler that clears it.
            Lighting.getInstance().m_bColorPicker = true;

            // Static branch. The five branches after it run the same four steps on their own
            // suffixed controls: apply the preset, apply the white/black and grey rules, call
            // ReflashUI, then recompute HSL parameters from the picker.
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == LightingEffect.Static)
            {
                
                // Pure red is hue 0, saturation 1, lightness 0.5 in HSL, so the RGB inputs, the
                // HSL inputs and both sliders are all written to agree before the checks below
                // read them back.
                if (sender == BtnRed_Static)
                {
                    ucColorR_Static.setValue(255.0);
                    ucColorG_Static.setValue(0.0);
                    ucColorB_Static.setValue(0.0);

                    ucColorH_Static.setValue(0);
                    ucColorS_Static.setValue(1);
                    ucColorL_Static.setValue(0.5);

                    slider_Saturation_Static.Value = 1;
                    slider_Brightness_Static.Value = 0.5;

                }
                else if (sender == BtnGreen_Static)
                {
                    // Green: RGB (0,255,0) matches hue 120 at full saturation and half lightness;
                    // the sliders get the same 1 and 0.5.
                    ucColorR_Static.setValue(0.0);
                    ucColorG_Static.setValue(255.0);
                    ucColorB_Static.setValue(0.0);

                    ucColorH_Static.setValue(120);
                    ucColorS_Static.setValue(1);
                    ucColorL_Static.setValue(0.5);

                    slider_Saturation_Static.Value = 1;
                    slider_Brightness_Static.Value = 0.5;
                }
                else if (sender == BtnBlue_Static)
                {
                    // Blue: RGB (0,0,255) matches hue 240, again with saturation 1 and lightness
                    // 0.5.
                    ucColorR_Static.setValue(0.0);
                    ucColorG_Static.setValue(0.0);
                    ucColorB_Static.setValue(255.0);

                    ucColorH_Static.setValue(240);
                    ucColorS_Static.setValue(1);
                    ucColorL_Static.setValue(0.5);

                    slider_Saturation_Static.Value = 1;
                    slider_Brightness_Static.Value = 0.5;
                }

                // White (255,255,255) or black (0,0,0) has no hue or saturation to adjust, so the
                // saturation slider and picker are disabled and the method returns before
                // ReflashUI and SetHSLParamsFromRGB. A preset just applied never reaches this,
                // because each preset has one channel at 255 and two at 0; it fires only when no
                // preset matched and the inputs already held white or black.
                if ((((ucColorR_Static.getValue() == 255) && (ucColorG_Static.getValue() == 255)) && (ucColorB_Static.getValue() == 255)) || (((ucColorR_Static.getValue() == 0) && (ucColorG_Static.getValue() == 0)) && (ucColorB_Static.getValue() == 0)))
                {
                    slider_Saturation_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.Opacity = 0.3;
                    return;
                }
                else
                {
                    // Re-enabled in case an earlier white or black color disabled it. The
                    // brightness slider is left as it is in this branch.
                    slider_Saturation_Static.IsEnabled = true;
                    // Any other grey, e.g. (128,128,128), still has saturation to adjust but no
                    // hue, so only the picker is disabled and dimmed to 0.3 opacity. A color with
                    // any unequal channel, such as the green preset (0,255,0), enables the picker
                    // at full opacity.
                    if ((ucColorR_Static.getValue() == ucColorG_Static.getValue()
                        && ucColorG_Static.getValue() == ucColorB_Static.getValue()))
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


              

                // Here ReflashUI runs before the HSL parameters are recomputed; Color_Checked
                // calls the two in the opposite order.
                ReflashUI();


                // The resulting color is rebuilt by the picker from the saturation and brightness
                // slider values just set, and its R, G and B are converted to int and passed to
                // SetHSLParamsFromRGB, so the HSL state follows the sliders rather than the RGB
                // inputs directly.
                ColorElements ce = ucColorPicker_Static.HSLtoRGB(slider_Saturation_Static.Value, slider_Brightness_Static.Value);
                SetHSLParamsFromRGB(Convert.ToInt32(Convert.ToInt32(ce.R)), Convert.ToInt32(Convert.ToInt32(ce.G)), Convert.ToInt32(Convert.ToInt32(ce.B)));
                            
            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == LightingEffect.Breathing_Light)
            {

                // Breathing branch. The presets match the Static ones, but the non-white,
                // non-black path below also re-enables the brightness slider, which
                // ColorLevel_Checked disables when Breathing Random mode is chosen.
                if (sender == BtnRed_Breathing)
                {
                    ucColorR_Breathing.setValue(255.0);
                    ucColorG_Breathing.setValue(0.0);
                    ucColorB_Breathing.setValue(0.0);

                    ucColorH_Breathing.setValue(0);
                    ucColorS_Breathing.setValue(1);
                    ucColorL_Breathing.setValue(0.5);

                    slider_Saturation_Breathing.Value = 1;
                    slider_Brightness_Breathing.Value = 0.5;

                }
                else if (sender == BtnGreen_Breathing)
                {
                    ucColorR_Breathing.setValue(0.0);
                    ucColorG_Breathing.setValue(255.0);
                    ucColorB_Breathing.setValue(0.0);

                    ucColorH_Breathing.setValue(120);
                    ucColorS_Breathing.setValue(1);
                    ucColorL_Breathing.setValue(0.5);

                    slider_Saturation_Breathing.Value = 1;
                    slider_Brightness_Breathing.Value = 0.5;
                }
                else if (sender == BtnBlue_Breathing)
                {
                    ucColorR_Breathing.setValue(0.0);
                    ucColorG_Breathing.setValue(0.0);
                    ucColorB_Breathing.setValue(255.0);

                    ucColorH_Breathing.setValue(240);
                    ucColorS_Breathing.setValue(1);
                    ucColorL_Breathing.setValue(0.5);

                    slider_Saturation_Breathing.Value = 1;
                    slider_Brightness_Breathing.Value = 0.5;
                }

                // Same white/black exit as in the Static branch; because it returns here, the
                // brightness slider keeps whatever enabled state it had before the click.
                if ((((ucColorR_Breathing.getValue() == 255) && (ucColorG_Breathing.getValue() == 255)) && (ucColorB_Breathing.getValue() == 255)) || (((ucColorR_Breathing.getValue() == 0) && (ucColorG_Breathing.getValue() == 0)) && (ucColorB_Breathing.getValue() == 0)))
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.Opacity = 0.3;
                    return;
                }
                else
                {
                    // Both sliders come back on, undoing the disabling done for Random mode in
                    // ColorLevel_Checked; the grey text brushes set there are not changed here.
                    slider_Saturation_Breathing.IsEnabled = true;
                    slider_Brightness_Breathing.IsEnabled = true;
                    if ((ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue()
                        && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue()))
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }




                // Redraw after the enabled states are settled, then recompute HSL from the picker
                // as in the Static branch.
                ReflashUI();


                // Saturation and brightness come from the Breathing sliders, which the matching
                // preset set to 1 and 0.5 a few lines above.
                ColorElements ce = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brightness_Breathing.Value);
                SetHSLParamsFromRGB(Convert.ToInt32(Convert.ToInt32(ce.R)), Convert.ToInt32(Convert.ToInt32(ce.G)), Convert.ToInt32(Convert.ToInt32(ce.B)));

            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == LightingEffect.Wave)
            {

                // Wave branch: the same preset values, white/black exit and grey rule on the _Wave
                // controls; only saturation, not brightness, is re-enabled.
                if (sender == BtnRed_Wave)
                {
                    ucColorR_Wave.setValue(255.0);
                    ucColorG_Wave.setValue(0.0);
                    ucColorB_Wave.setValue(0.0);

                    ucColorH_Wave.setValue(0);
                    ucColorS_Wave.setValue(1);
                    ucColorL_Wave.setValue(0.5);

                    slider_Saturation_Wave.Value = 1;
                    slider_Brightness_Wave.Value = 0.5;

                }
                else if (sender == BtnGreen_Wave)
                {
                    ucColorR_Wave.setValue(0.0);
                    ucColorG_Wave.setValue(255.0);
                    ucColorB_Wave.setValue(0.0);

                    ucColorH_Wave.setValue(120);
                    ucColorS_Wave.setValue(1);
                    ucColorL_Wave.setValue(0.5);

                    slider_Saturation_Wave.Value = 1;
                    slider_Brightness_Wave.Value = 0.5;
                }
                else if (sender == BtnBlue_Wave)
                {
                    ucColorR_Wave.setValue(0.0);
                    ucColorG_Wave.setValue(0.0);
                    ucColorB_Wave.setValue(255.0);

                    ucColorH_Wave.setValue(240);
                    ucColorS_Wave.setValue(1);
                    ucColorL_Wave.setValue(0.5);

                    slider_Saturation_Wave.Value = 1;
                    slider_Brightness_Wave.Value = 0.5;
                }

                // White or black leaves the Wave saturation slider and picker disabled and skips
                // the redraw and HSL update.
                if ((((ucColorR_Wave.getValue() == 255) && (ucColorG_Wave.getValue() == 255)) && (ucColorB_Wave.getValue() == 255)) || (((ucColorR_Wave.getValue() == 0) && (ucColorG_Wave.getValue() == 0)) && (ucColorB_Wave.getValue() == 0)))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    return;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if ((ucColorR_Wave.getValue() == ucColorG_Wave.getValue()
                        && ucColorG_Wave.getValue() == ucColorB_Wave.getValue()))
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }




                // Reached only for colors other than pure white or black; the picker may still be
                // disabled here if the color is grey.
                ReflashUI();


                // HSL parameters follow the Wave sliders through the picker's conversion, as in
                // the other branches.
                ColorElements ce = ucColorPicker_Wave.HSLtoRGB(slider_Saturation_Wave.Value, slider_Brightness_Wave.Value);
                SetHSLParamsFromRGB(Convert.ToInt32(Convert.ToInt32(ce.R)), Convert.ToInt32(Convert.ToInt32(ce.G)), Convert.ToInt32(Convert.ToInt32(ce.B)));

            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == LightingEffect.Comet)
            {
               
                // Comet branch: same steps as Wave on the _Comet controls, with red, green and
                // blue mapped to hues 0, 120 and 240.
                if (sender == BtnRed_Comet)
                {
                    ucColorR_Comet.setValue(255.0);
                    ucColorG_Comet.setValue(0.0);
                    ucColorB_Comet.setValue(0.0);

                    ucColorH_Comet.setValue(0);
                    ucColorS_Comet.setValue(1);
                    ucColorL_Comet.setValue(0.5);

                    slider_Saturation_Comet.Value = 1;
                    slider_Brightness_Comet.Value = 0.5;

                }
                else if (sender == BtnGreen_Comet)
                {
                    ucColorR_Comet.setValue(0.0);
                    ucColorG_Comet.setValue(255.0);
                    ucColorB_Comet.setValue(0.0);

                    ucColorH_Comet.setValue(120);
                    ucColorS_Comet.setValue(1);
                    ucColorL_Comet.setValue(0.5);

                    slider_Saturation_Comet.Value = 1;
                    slider_Brightness_Comet.Value = 0.5;
                }
                else if (sender == BtnBlue_Comet)
                {
                    ucColorR_Comet.setValue(0.0);
                    ucColorG_Comet.setValue(0.0);
                    ucColorB_Comet.setValue(255.0);

                    ucColorH_Comet.setValue(240);
                    ucColorS_Comet.setValue(1);
                    ucColorL_Comet.setValue(0.5);

                    slider_Saturation_Comet.Value = 1;
                    slider_Brightness_Comet.Value = 0.5;
                }

                // White or black disables the Comet saturation slider and picker and ends the
                // handler early.
                if ((((ucColorR_Comet.getValue() == 255) && (ucColorG_Comet.getValue() == 255)) && (ucColorB_Comet.getValue() == 255)) || (((ucColorR_Comet.getValue() == 0) && (ucColorG_Comet.getValue() == 0)) && (ucColorB_Comet.getValue() == 0)))
                {
                    slider_Saturation_Comet.IsEnabled = false;
                    ucColorPicker_Comet.IsEnabled = false;
                    ucColorPicker_Comet.Opacity = 0.3;
                    return;
                }
                else
                {
                    slider_Saturation_Comet.IsEnabled = true;
                    if ((ucColorR_Comet.getValue() == ucColorG_Comet.getValue()
                        && ucColorG_Comet.getValue() == ucColorB_Comet.getValue()))
                    {
                        ucColorPicker_Comet.IsEnabled = false;
                        ucColorPicker_Comet.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Comet.IsEnabled = true;
                        ucColorPicker_Comet.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }




                // Redraw, then pass the picker's conversion of the Comet slider values to
                // SetHSLParamsFromRGB.
                ReflashUI();


                ColorElements ce = ucColorPicker_Comet.HSLtoRGB(slider_Saturation_Comet.Value, slider_Brightness_Comet.Value);
                SetHSLParamsFromRGB(Convert.ToInt32(Convert.ToInt32(ce.R)), Convert.ToInt32(Convert.ToInt32(ce.G)), Convert.ToInt32(Convert.ToInt32(ce.B)));

            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == LightingEffect.Cross)
            {
               
                // Cross branch: presets act on the single set of _Cross inputs, whichever of the
                // two Cross color slots is shown; Color_Checked decides which stored slot those
                // inputs were loaded from.
                if (sender == BtnRed_Cross)
                {
                    ucColorR_Cross.setValue(255.0);
                    ucColorG_Cross.setValue(0.0);
                    ucColorB_Cross.setValue(0.0);

                    ucColorH_Cross.setValue(0);
                    ucColorS_Cross.setValue(1);
                    ucColorL_Cross.setValue(0.5);

                    slider_Saturation_Cross.Value = 1;
                    slider_Brightness_Cross.Value = 0.5;

                }
                else if (sender == BtnGreen_Cross)
                {
                    ucColorR_Cross.setValue(0.0);
                    ucColorG_Cross.setValue(255.0);
                    ucColorB_Cross.setValue(0.0);

                    ucColorH_Cross.setValue(120);
                    ucColorS_Cross.setValue(1);
                    ucColorL_Cross.setValue(0.5);

                    slider_Saturation_Cross.Value = 1;
                    slider_Brightness_Cross.Value = 0.5;
                }
                else if (sender == BtnBlue_Cross)
                {
                    ucColorR_Cross.setValue(0.0);
                    ucColorG_Cross.setValue(0.0);
                    ucColorB_Cross.setValue(255.0);

                    ucColorH_Cross.setValue(240);
                    ucColorS_Cross.setValue(1);
                    ucColorL_Cross.setValue(0.5);

                    slider_Saturation_Cross.Value = 1;
                    slider_Brightness_Cross.Value = 0.5;
                }

                // White or black disables the Cross saturation slider and picker and returns
                // before the redraw.
                if ((((ucColorR_Cross.getValue() == 255) && (ucColorG_Cross.getValue() == 255)) && (ucColorB_Cross.getValue() == 255)) || (((ucColorR_Cross.getValue() == 0) && (ucColorG_Cross.getValue() == 0)) && (ucColorB_Cross.getValue() == 0)))
                {
                    slider_Saturation_Cross.IsEnabled = false;
                    ucColorPicker_Cross.IsEnabled = false;
                    ucColorPicker_Cross.Opacity = 0.3;
                    return;
                }
                else
                {
                    slider_Saturation_Cross.IsEnabled = true;
                    if ((ucColorR_Cross.getValue() == ucColorG_Cross.getValue()
                        && ucColorG_Cross.getValue() == ucColorB_Cross.getValue()))
                    {
                        ucColorPicker_Cross.IsEnabled = false;
                        ucColorPicker_Cross.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Cross.IsEnabled = true;
                        ucColorPicker_Cross.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }




                // Same redraw and HSL recompute as the other effects, using the Cross picker and
                // sliders.
                ReflashUI();


                ColorElements ce = ucColorPicker_Cross.HSLtoRGB(slider_Saturation_Cross.Value, slider_Brightness_Cross.Value);
                SetHSLParamsFromRGB(Convert.ToInt32(Convert.ToInt32(ce.R)), Convert.ToInt32(Convert.ToInt32(ce.G)), Convert.ToInt32(Convert.ToInt32(ce.B)));

            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == LightingEffect.StarryNight)
            {
                
                // StarryNight branch: presets change the one set of _StarryNight inputs, whether
                // the sky or the stars slot is currently shown.
                if (sender == BtnRed_StarryNight)
                {
                    ucColorR_StarryNight.setValue(255.0);
                    ucColorG_StarryNight.setValue(0.0);
                    ucColorB_StarryNight.setValue(0.0);

                    ucColorH_StarryNight.setValue(0);
                    ucColorS_StarryNight.setValue(1);
                    ucColorL_StarryNight.setValue(0.5);

                    slider_Saturation_StarryNight.Value = 1;
                    slider_Brightness_StarryNight.Value = 0.5;

                }
                else if (sender == BtnGreen_StarryNight)
                {
                    ucColorR_StarryNight.setValue(0.0);
                    ucColorG_StarryNight.setValue(255.0);
                    ucColorB_StarryNight.setValue(0.0);

                    ucColorH_StarryNight.setValue(120);
                    ucColorS_StarryNight.setValue(1);
                    ucColorL_StarryNight.setValue(0.5);

                    slider_Saturation_StarryNight.Value = 1;
                    slider_Brightness_StarryNight.Value = 0.5;
                }
                else if (sender == BtnBlue_StarryNight)
                {
                    ucColorR_StarryNight.setValue(0.0);
                    ucColorG_StarryNight.setValue(0.0);
                    ucColorB_StarryNight.setValue(255.0);

                    ucColorH_StarryNight.setValue(240);
                    ucColorS_StarryNight.setValue(1);
                    ucColorL_StarryNight.setValue(0.5);

                    slider_Saturation_StarryNight.Value = 1;
                    slider_Brightness_StarryNight.Value = 0.5;
                }

                // White or black disables the StarryNight saturation slider and picker and returns
                // early.
                if ((((ucColorR_StarryNight.getValue() == 255) && (ucColorG_StarryNight.getValue() == 255)) && (ucColorB_StarryNight.getValue() == 255)) || (((ucColorR_StarryNight.getValue() == 0) && (ucColorG_StarryNight.getValue() == 0)) && (ucColorB_StarryNight.getValue() == 0)))
                {
                    slider_Saturation_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.Opacity = 0.3;
                    return;
                }
                else
                {
                    slider_Saturation_StarryNight.IsEnabled = true;
                    if ((ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue()
                        && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue()))
                    {
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_StarryNight.IsEnabled = true;
                        ucColorPicker_StarryNight.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }



                // Redraw, then derive HSL parameters from the StarryNight picker and sliders.
                ReflashUI();


                ColorElements ce = ucColorPicker_StarryNight.HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brightness_StarryNight.Value);
                SetHSLParamsFromRGB(Convert.ToInt32(Convert.ToInt32(ce.R)), Convert.ToInt32(Convert.ToInt32(ce.G)), Convert.ToInt32(Convert.ToInt32(ce.B)));

            }

            
        }

        /// <summary>
        /// Switches which stored color slot the selected effect's RGB inputs show. The sender picks
        /// the slot; each slot is a row of the setting's Color array, with columns 0, 1 and 2
        /// holding R, G and B. After loading, it applies the same white/black and grey rules as
        /// rgbButton_Click, then derives HSL from the loaded values and redraws. Only Breathing,
        /// Cross and StarryNight are handled; for any other effect only the flag and the save
        /// button change.
        /// </summary>
        private void Color_Checked(object sender, RoutedEventArgs e)
        {
            // Cleared first, so a slot holding white, black or grey leaves the shared flag false;
            // it is raised again only in the non-grey branches below.
            Lighting.getInstance().m_bColorPicker = false;
            BtnSave.IsEnabled = true;
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == LightingEffect.Breathing_Light)
            {
                if (sender == RBtnSingleColor_Breathing)
                {
                    // Single color shows row 0 of Color. Checking RBtnSingle_Breathing keeps the
                    // mode radio in step with the slot radio, mirroring what ColorLevel_Checked
                    // does when Single mode is picked.
                    m_settings[lvEffect.SelectedIndex].iLightPattern = (int)LightingPattern.Breathing_Single;
                    RBtnSingle_Breathing.IsChecked = true;
                    
                    // Convert.ToByte throws OverflowException for a numeric component that does
                    // not fit in 0 to 255, so each stored channel has to stay in byte range.
                    ucColorR_Breathing.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 0]));
                    ucColorG_Breathing.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 1]));
                    ucColorB_Breathing.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 2]));
                }
                else if (sender == RBtnDoubleColor01_Breathing)
                {
                    // The pattern is set before the IsChecked test, so it changes even when this
                    // radio is not checked; the row 1 values load only while it is checked.
                    m_settings[lvEffect.SelectedIndex].iLightPattern = (int)LightingPattern.Breathing_Double_01;
                    if(RBtnDoubleColor01_Breathing.IsChecked == true)
                    {
                        RBtnDouble_Breathing.IsChecked = true;
                        ucColorR_Breathing.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 0]));
                        ucColorG_Breathing.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 1]));
                        ucColorB_Breathing.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 2]));
                    }
                }
                else if (sender == RBtnDoubleColor02_Breathing)
                {
                    // Both double-color slots set the same Breathing_Double_01 pattern; which slot
                    // is chosen only decides which row is loaded, here row 2.
                    m_settings[lvEffect.SelectedIndex].iLightPattern = (int)LightingPattern.Breathing_Double_01;
                    if (RBtnDoubleColor02_Breathing.IsChecked == true)
                    {
                        // The Double mode radio is only checked when it is not already, so it is
                        // not written again when it is already checked.
                        if(RBtnDouble_Breathing.IsChecked == false)
                        {
                            RBtnDouble_Breathing.IsChecked = true; 
                        }

                        ucColorR_Breathing.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[2, 0]));
                        ucColorG_Breathing.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[2, 1]));
                        ucColorB_Breathing.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[2, 2]));
                    }
                }

                // Same white/black exit as in rgbButton_Click. Returning here skips
                // SetHSLParamsFromRGB and ReflashUI and leaves m_bColorPicker false.
                if ((((ucColorR_Breathing.getValue() == 255) && (ucColorG_Breathing.getValue() == 255)) && (ucColorB_Breathing.getValue() == 255)) || (((ucColorR_Breathing.getValue() == 0) && (ucColorG_Breathing.getValue() == 0)) && (ucColorB_Breathing.getValue() == 0)))
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.Opacity = 0.3;
                    return;
                }
                else
                {
                    // Both Breathing sliders are re-enabled, restoring them after Random mode
                    // disabled them in ColorLevel_Checked.
                    slider_Saturation_Breathing.IsEnabled = true;
                    slider_Brightness_Breathing.IsEnabled = true;
                    // A grey slot such as (128,128,128) dims and disables the picker while keeping
                    // the saturation slider on; m_bColorPicker stays false in that case.
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue()
                        && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }

                // HSL is derived straight from the RGB inputs here, unlike rgbButton_Click which
                // goes through the picker and sliders, and it is computed before ReflashUI rather
                // than after.
                SetHSLParamsFromRGB(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                ReflashUI();
            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == LightingEffect.Cross)
            {
                // Cross first color shows row 0, second color row 1. Neither choice changes
                // iLightPattern, so the Cross pattern is never set here.
                if (sender == RbtnColor01_Cross)
                {
                    ucColorR_Cross.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 0]));
                    ucColorG_Cross.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 1]));
                    ucColorB_Cross.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 2]));
                   
                }
                else if (sender == RbtnColor02_Cross)
                {
                    // Row 1 loads only while the second radio is checked; the first radio has no
                    // such test.
                    if (RbtnColor02_Cross.IsChecked == true)
                    {
                        ucColorR_Cross.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 0]));
                        ucColorG_Cross.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 1]));
                        ucColorB_Cross.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 2]));
                       
                    }
                }

                // White or black disables the Cross saturation slider and picker and skips the HSL
                // update and redraw.
                if ((((ucColorR_Cross.getValue() == 255) && (ucColorG_Cross.getValue() == 255)) && (ucColorB_Cross.getValue() == 255)) || (((ucColorR_Cross.getValue() == 0) && (ucColorG_Cross.getValue() == 0)) && (ucColorB_Cross.getValue() == 0)))
                {
                    slider_Saturation_Cross.IsEnabled = false;
                    ucColorPicker_Cross.IsEnabled = false;
                    ucColorPicker_Cross.Opacity = 0.3;
                    return;
                }
                else
                {
                    slider_Saturation_Cross.IsEnabled = true;
                    if (ucColorR_Cross.getValue() == ucColorG_Cross.getValue()
                        && ucColorG_Cross.getValue() == ucColorB_Cross.getValue())
                    {
                        ucColorPicker_Cross.IsEnabled = false;
                        ucColorPicker_Cross.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Cross.IsEnabled = true;
                        ucColorPicker_Cross.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }

                // HSL follows the loaded Cross RGB values, then the view is redrawn.
                SetHSLParamsFromRGB(ucColorR_Cross.getValue(), ucColorG_Cross.getValue(), ucColorB_Cross.getValue());
                ReflashUI();
            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == LightingEffect.StarryNight)
            {
                // StarryNight keeps the sky color in row 1 and the stars color in row 0. Choosing
                // the sky slot also checks the sky Single mode radio; the stars slot sets no mode.
                if (sender == RbtnSingleColor_Sky_StarsStarryNight)
                {
                    Rbtn_Sky_Single_StarryNight.IsChecked = true;
                    ucColorR_StarryNight.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 0]));
                    ucColorG_StarryNight.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 1]));
                    ucColorB_StarryNight.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 2]));

                }
                else if (sender == RbtnSingleColor_Stars_StarsStarryNight)
                {
                    ucColorR_StarryNight.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 0]));
                    ucColorG_StarryNight.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 1]));
                    ucColorB_StarryNight.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 2]));
                }


                // Same white/black and grey rules as the other effects, applied to the StarryNight
                // inputs after the slot is loaded.
                if ((((ucColorR_StarryNight.getValue() == 255) && (ucColorG_StarryNight.getValue() == 255)) && (ucColorB_StarryNight.getValue() == 255)) || (((ucColorR_StarryNight.getValue() == 0) && (ucColorG_StarryNight.getValue() == 0)) && (ucColorB_StarryNight.getValue() == 0)))
                {
                    slider_Saturation_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.Opacity = 0.3;
                    return;
                }
                else
                {
                    slider_Saturation_StarryNight.IsEnabled = true;
                    if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue()
                        && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                    {
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_StarryNight.IsEnabled = true;
                        ucColorPicker_StarryNight.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }

                // HSL comes from the loaded StarryNight values; reached only for colors other than
                // pure white or black.
                SetHSLParamsFromRGB(ucColorR_StarryNight.getValue(), ucColorG_StarryNight.getValue(), ucColorB_StarryNight.getValue());
                ReflashUI();
            }

        }

        /// <summary>
        /// Handles the color mode radios for Breathing and StarryNight: it keeps the slot radios
        /// used by Color_Checked consistent with the chosen mode and writes the resulting
        /// iLightPattern. For other effects it only enables BtnSave. It does not touch
        /// m_bColorPicker.
        /// </summary>
        private void ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == LightingEffect.Breathing_Light)
            {
                // Single mode checks the single color slot and sets Breathing_Single.
                if (sender == RBtnSingle_Breathing)
                {
                    RBtnSingleColor_Breathing.IsChecked = true;
                    m_settings[lvEffect.SelectedIndex].iLightPattern = (int)LightingPattern.Breathing_Single;

                }
                else if (sender == RBtnDouble_Breathing)
                {
                    // Double mode keeps slot 2 if it is already selected, otherwise falls back to
                    // slot 1; the pattern is Breathing_Double_01 either way.
                    if (RBtnDoubleColor02_Breathing.IsChecked == false)
                    {
                        RBtnDoubleColor01_Breathing.IsChecked = true;
                    }
                    m_settings[lvEffect.SelectedIndex].iLightPattern = (int)LightingPattern.Breathing_Double_01;
                }
                else if (sender == RBtnRandom_Breathing)
                {
                    // Random mode uses no user color, so all three slot radios are cleared, the
                    // pattern becomes Breathing_Rainbow, and the picker, both sliders and the hue
                    // and RGB text are greyed. The sliders come back on through the Breathing
                    // branches of rgbButton_Click and Color_Checked for any color other than white
                    // or black; the picker also needs a non-grey color.
                    RBtnSingleColor_Breathing.IsChecked = false;
                    RBtnDoubleColor01_Breathing.IsChecked = false;
                    RBtnDoubleColor02_Breathing.IsChecked = false;
                    m_settings[lvEffect.SelectedIndex].iLightPattern = (int)LightingPattern.Breathing_Rainbow;

                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.Opacity = 0.3;

                    slider_Brightness_Breathing.IsEnabled = false;
                    slider_Saturation_Breathing.IsEnabled = false;
                    TbHue_Breathing.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorR_Breathing.TbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorG_Breathing.TbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorB_Breathing.TbColor.Foreground = System.Windows.Media.Brushes.Gray;
                }
            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == LightingEffect.StarryNight)
            {
                // Sky and stars each have their own mode pair. Choosing Single for one part checks
                // that part's color slot.
                if (sender == Rbtn_Sky_Single_StarryNight)
                {
                    RbtnSingleColor_Sky_StarsStarryNight.IsChecked = true;
                }
                else if (sender == Rbtn_Sky_Off_StarryNight)
                {
                    // Turning the sky off clears the sky slot and moves the selection to the stars
                    // slot, but only if stars are still Single.
                    RbtnSingleColor_Sky_StarsStarryNight.IsChecked = false;
                    if (Rbtn_Stars_Single_StarryNight.IsChecked == true)
                    {
                        RbtnSingleColor_Stars_StarsStarryNight.IsChecked = true;
                    }
                }
                else if (sender == Rbtn_Stars_Single_StarryNight)
                {
                    RbtnSingleColor_Stars_StarsStarryNight.IsChecked = true;
                }
                else if (sender == Rbtn_Stars_Random_StarryNight)
                {
                    // Stars Random mirrors the sky Off case: it clears the stars slot and moves to
                    // the sky slot only if the sky is still Single.
                    RbtnSingleColor_Stars_StarsStarryNight.IsChecked = false;
                    if (Rbtn_Sky_Single_StarryNight.IsChecked == true)
                    {
                        RbtnSingleColor_Sky_StarsStarryNight.IsChecked = true;
                    }
                }

                // The pattern is a 2x2 table of sky Single against stars Single: both gives
                // STARRY_NIGHT_BOTH_SINGLE, sky only gives
                // STARRY_NIGHT_BACKGROUND_SINGLE_STARS_RANDOM, stars only gives
                // STARRY_NIGHT_STARS_SINGLE, neither gives STARRY_NIGHT_BOTH_RANDOM. For example,
                // sky Off with stars Random takes both else branches and yields BOTH_RANDOM.
                // IsChecked is a nullable bool, so a null state counts as not Single.
                if (Rbtn_Sky_Single_StarryNight.IsChecked == true)
                {
                    if (Rbtn_Stars_Single_StarryNight.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iLightPattern = (int)LightingPattern.STARRY_NIGHT_BOTH_SINGLE;
                    }
                    else
                    {
                        m_settings[lvEffect.SelectedIndex].iLightPattern = (int)LightingPattern.STARRY_NIGHT_BACKGROUND_SINGLE_STARS_RANDOM;
                    }
                }
                else
                {
                    if (Rbtn_Stars_Single_StarryNight.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iLightPattern = (int)LightingPattern.STARRY_NIGHT_STARS_SINGLE;
                    }
                    else
                    {
                        m_settings[lvEffect.SelectedIndex].iLightPattern = (int)LightingPattern.STARRY_NIGHT_BOTH_RANDOM;
                    }
                }
            }
        }
    }
}
