/*
 * Switches the lighting-effect editor between its eight effect panels and fills their controls
 * from stored effect data. When the effect combo box changes, cbEffect_SelectionChanged hides
 * every effect canvas and resets the shared controls. It then calls LoadEffectSettings_Default and
 * shows and configures only the panel for the chosen index, disabling color controls for effects
 * that take no color. LoadEffectSettings_AllArea reads m_effectInfo to tick the brightness, speed
 * and direction radio buttons for the selected index. It loads that effect's RGB fields, or falls
 * back to per-profile colors when the stored color is all zero. Wherever a color is set, HSL
 * values are recomputed from the RGB text and GradientSlider is called so the sliders match.
 */
using System;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace P704
{
    public partial class Lighting : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Rebuilds the effect panel for the newly selected index: index 0 is OFF, 1 Static, 2
        /// Breathing, 3 Color Cycle, 4 Reactive, 5 Wave, 6 Comet and 7 Battery Mode. Any index
        /// above 7 leaves every canvas hidden.
        /// </summary>
        private void cbEffect_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example while items are being
            // cleared. There is no panel to show then, so the method returns before touching any
            // control.
            if (this.cbEffect.SelectedIndex == -1)
                return;

            // Puts the brightness block back at its usual top of 157. Wave and Comet move it to
            // 215, so without this reset it would stay low after switching from them to another
            // effect.
            Canvas.SetTop(this.TbBrightness, 157);

            // The panel switching runs only when the event came from cbEffect itself. For any
            // other sender only the position reset above and the final GradientSlider call take
            // effect.
            if (sender as System.Windows.Controls.ComboBox == cbEffect)
            {
                // Battery Mode disables and dims the sync checkbox. Every new selection restores
                // it first, and index 7 turns it off again below.
                CkSync.IsEnabled = true;
                CkSync.Opacity = 1;

                // Shown by default for every effect. OFF hides it again further down.
                TbBrightness.Visibility = System.Windows.Visibility.Visible;

                // All eight effect canvases are hidden first, so at most one is visible after the
                // index branch below shows its own.
                CvOff.Visibility = System.Windows.Visibility.Hidden;
                CvStatic.Visibility = System.Windows.Visibility.Hidden;
                CvBreathing.Visibility = System.Windows.Visibility.Hidden;
                CvColorCycle.Visibility = System.Windows.Visibility.Hidden;
                CvReactive.Visibility = System.Windows.Visibility.Hidden;
                CvWave.Visibility = System.Windows.Visibility.Hidden;
                CvComet.Visibility = System.Windows.Visibility.Hidden;
                CvBattery_Mode.Visibility = System.Windows.Visibility.Hidden;

                // Battery Mode hides these two labels, so they are restored here for every other
                // effect.
                LblSaturation.Visibility = System.Windows.Visibility.Visible;
                LblBrightness.Visibility = System.Windows.Visibility.Visible;

                BtnSave.IsEnabled = true;

                // Called before the per-index branches. Where it and a branch touch the same
                // control, the branch's setting is the one left in place.
                LoadEffectSettings_Default();

                // OFF dims its color picker and RGB buttons to 0.3 opacity and disables them along
                // with both sliders. Nothing in this method enables them again.
                if (this.cbEffect.SelectedIndex == 0)       // OFF
                {
                    ucColorPicker_Off.IsEnabled = false;
                    ucColorPicker_Off.CircleRGB.Opacity = 0.3;
                    slider_Saturation_Off.IsEnabled = false;
                    slider_Brighness_Off.IsEnabled = false;
                    BtnOffRed.IsEnabled = false;
                    BtnOffRed.Opacity = 0.3;
                    BtnOffGreen.IsEnabled = false;
                    BtnOffGreen.Opacity = 0.3;
                    BtnOffBlue.IsEnabled = false;
                    BtnOffBlue.Opacity = 0.3;

                    TbBrightness.Visibility = System.Windows.Visibility.Hidden;
                    CvOff.Visibility = System.Windows.Visibility.Visible;
                }
                else if (this.cbEffect.SelectedIndex == 1)  // Static
                {
                    // Static is the only effect whose brightness can be forced here, and the
                    // config key depends on which area checkbox is ticked. Wheel is checked first,
                    // then base, and logo is the fallback when neither is ticked.
                    CvStatic.Visibility = System.Windows.Visibility.Visible;
                    TbBrightness.Visibility = System.Windows.Visibility.Visible;
                    if (CkWheelArea.IsChecked == true)
                    {
                        // Only the exact value "Y" forces the 100% radio button. Any other value
                        // leaves whatever brightness is already checked.
                        if (IniHelper.getInstance().getConfig("Config", "LightOff_Wheel") == "Y")
                        {
                            RBtnStaticBrightness_100.IsChecked = true;
                        }
                    }
                    else if (CkBaseArea.IsChecked == true)
                    {
                        if (IniHelper.getInstance().getConfig("Config", "LightOff_Base") == "Y")
                        {
                            RBtnStaticBrightness_100.IsChecked = true;
                        }
                    }
                    else
                    {
                        if (IniHelper.getInstance().getConfig("Config", "LightOff_Logo") == "Y")
                        {
                            RBtnStaticBrightness_100.IsChecked = true;
                        }
                    }

                    // The RGB text is parsed with Convert.ToInt32, so empty or non-numeric text
                    // throws FormatException. This handler has no try block around it. The HSL
                    // parameters are set first, then the picker converts the same three values,
                    // and GradientSlider redraws the slider gradients from the result.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                    ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    GradientSlider();
                }
                else if (this.cbEffect.SelectedIndex == 2)  // Breathing
                {
                    CvBreathing.Visibility = System.Windows.Visibility.Visible;
                    TbBrightness.Visibility = System.Windows.Visibility.Visible;

                    // Same RGB-to-HSL refresh as Static, using the Breathing color fields and
                    // picker.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                    ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    GradientSlider();
                }
                else if (this.cbEffect.SelectedIndex == 3)  // Color Cycle
                {
                    // Color Cycle takes no user color, so its picker, sliders and RGB buttons are
                    // disabled and dimmed the same way as OFF. No HSL refresh is done here.
                    TbBrightness.Visibility = System.Windows.Visibility.Visible;
                    ucColorPicker_ColorCycle.IsEnabled = false;
                    ucColorPicker_ColorCycle.CircleRGB.Opacity = 0.3;
                    slider_Saturation_ColorCycle.IsEnabled = false;
                    slider_Brighness_ColorCycle.IsEnabled = false;
                    BtnColorCycleRed.IsEnabled = false;
                    BtnColorCycleRed.Opacity = 0.3;
                    BtnColorCycleGreen.IsEnabled = false;
                    BtnColorCycleGreen.Opacity = 0.3;
                    BtnColorCycleBlue.IsEnabled = false;
                    BtnColorCycleBlue.Opacity = 0.3;

                    CvColorCycle.Visibility = System.Windows.Visibility.Visible;
                }
                else if (this.cbEffect.SelectedIndex == 4)  // Reactive
                {
                    CvReactive.Visibility = System.Windows.Visibility.Visible;
                    TbBrightness.Visibility = System.Windows.Visibility.Visible;

                    // Same RGB-to-HSL refresh as Static, using the Reactive color fields and
                    // picker.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                    ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                    GradientSlider();
                }
                else if (this.cbEffect.SelectedIndex == 5)  // Wave
                {
                    CvWave.Visibility = System.Windows.Visibility.Visible;
                    TbBrightness.Visibility = System.Windows.Visibility.Visible;

                    // Wave's panel is taller, so the brightness block moves down to 215 instead of
                    // 157.
                    Canvas.SetTop(this.TbBrightness, 215);

                    // Wave takes no user color either, so its color controls are disabled and
                    // dimmed like Color Cycle's.
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Opacity = 0.3;
                    slider_Saturation_Wave.IsEnabled = false;
                    slider_Brighness_Wave.IsEnabled = false;
                    BtnWaveRed.IsEnabled = false;
                    BtnWaveRed.Opacity = 0.3;
                    BtnWaveGreen.IsEnabled = false;
                    BtnWaveGreen.Opacity = 0.3;
                    BtnWaveBlue.IsEnabled = false;
                    BtnWaveBlue.Opacity = 0.3;
                }
                else if (this.cbEffect.SelectedIndex == 6)  // Comet
                {
                    CvComet.Visibility = System.Windows.Visibility.Visible;
                    TbBrightness.Visibility = System.Windows.Visibility.Visible;

                    // Comet also moves the brightness block to 215. Unlike Wave, it leaves its
                    // color controls enabled. Its colors are not refreshed in this handler.
                    Canvas.SetTop(this.TbBrightness, 215);
                }
                else if (this.cbEffect.SelectedIndex == 7)  // Battery Mode
                {
                    // Battery Mode turns sync off and hides the saturation and brightness labels.
                    // The brightness block itself stays visible from the default set earlier.
                    CkSync.IsEnabled = false;
                    CkSync.Opacity = 0.3;

                    LblSaturation.Visibility = System.Windows.Visibility.Hidden;
                    LblBrightness.Visibility = System.Windows.Visibility.Hidden;
                    CvBattery_Mode.Visibility = System.Windows.Visibility.Visible;
                }
            }

            // Runs for every call that gets past the -1 check, including when the sender is not
            // cbEffect. For Static, Breathing and Reactive this is the second GradientSlider call
            // in the same pass.
            GradientSlider();
        }

        /// <summary>
        /// Copies the stored settings in m_effectInfo onto the controls of the currently selected
        /// effect. Brightness and color come from the Logo fields for every effect.
        /// </summary>
        private void LoadEffectSettings_AllArea()
        {
            // Without stored effect data there is nothing to load, so every control keeps its
            // current state.
            if (m_effectInfo == null)
                return;

            // Any exception in the body, such as a FormatException from parsing RGB text, is
            // logged by the catch below. The steps after the failing line are skipped.
            try
            {
                // Visible by default. Only OFF hides it in the switch below.
                TbBrightness.Visibility = System.Windows.Visibility.Visible;

                switch (cbEffect.SelectedIndex)
                {
                    case 0:     // OFF
                        TbBrightness.Visibility = System.Windows.Visibility.Hidden;
                        break;

                    case 1:     // Static
                        // Brightness levels map 0→0%, 1→25%, 2→50% and 3→75%. Every other value,
                        // including negatives and anything above 3, selects 100%. The same mapping
                        // is repeated for each effect below with that effect's own radio buttons.
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnStaticBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnStaticBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnStaticBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnStaticBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnStaticBrightness_100.IsChecked = true;
                        }
                        break;

                    case 2:     // Breathing
                        // Breathing uses the same brightness mapping as Static.
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnBreathingBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnBreathingBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnBreathingBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnBreathingBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnBreathingBrightness_100.IsChecked = true;
                        }
                        break;

                    case 3:     // Color Cycle
                        // Color Cycle uses the same brightness mapping.
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnColorCycleBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnColorCycleBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnColorCycleBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnColorCycleBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnColorCycleBrightness_100.IsChecked = true;
                        }
                        break;

                    case 4:     // Reactive
                        // Reactive uses the same brightness mapping.
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnReactiveBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnReactiveBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnReactiveBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnReactiveBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnReactiveBrightness_100.IsChecked = true;
                        }
                        break;

                    case 5:     // Wave
                        // Wave uses the same brightness mapping, followed by speed and direction.
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnWaveBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnWaveBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnWaveBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnWaveBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnWaveBrightness_100.IsChecked = true;
                        }

                        // Speed 9 selects Low and 5 selects Fast. Every other value, such as 7 or
                        // 0, falls to Medium.
                        if (m_effectInfo.iSpeed == 9)
                        {
                            RBtnWaveSpeed_Low.IsChecked = true;
                        }
                        else if (m_effectInfo.iSpeed == 5)
                        {
                            RBtnWaveSpeed_Fast.IsChecked = true;
                        }
                        else
                        {
                            RBtnWaveSpeed_Medium.IsChecked = true;
                        }

                        // The stored direction is honoured only when iLogoEffectIndex is 3. In
                        // that case 0 means clockwise and any other value counterclockwise. For
                        // every other stored effect index the radio defaults to counterclockwise.
                        if (m_effectInfo.iLogoEffectIndex == 3)
                        {
                            if (m_effectInfo.iDirection == 0)
                            {
                                RBtnWaveClockwise.IsChecked = true;
                            }
                            else
                            {
                                RBtnWaveCounterclockwise.IsChecked = true;
                            }
                        }
                        else
                        {
                            RBtnWaveCounterclockwise.IsChecked = true;
                        }
                        break;

                    case 6:     // Comet
                        // Comet uses the same brightness mapping, followed by direction.
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnCometBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnCometBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnCometBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnCometBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnCometBrightness_100.IsChecked = true;
                        }

                        // Same direction rule as Wave, but gated on iLogoEffectIndex 5. Any other
                        // stored index leaves counterclockwise checked.
                        if (m_effectInfo.iLogoEffectIndex == 5)
                        {
                            if (m_effectInfo.iDirection == 0)
                            {
                                RBtnCometClockwise.IsChecked = true;
                            }
                            else
                            {
                                RBtnCometCounterclockwise.IsChecked = true;
                            }
                        }
                        else
                        {
                            RBtnCometCounterclockwise.IsChecked = true;
                        }
                        break;

                    case 7:     // Battery Mode
                        // Battery Mode gets brightness only. It has no speed, direction or color
                        // to load.
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnBattery_ModeBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnBattery_ModeBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnBattery_ModeBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnBattery_ModeBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnBattery_ModeBrightness_100.IsChecked = true;
                        }
                        break;
                }

                // A stored color of exactly 0,0,0 is treated as unset and sends control to the
                // profile fallback below. Any non-zero channel, for example 0,0,1, loads the
                // stored color instead.
                if (m_effectInfo.iLogoColorR != 0 || m_effectInfo.iLogoColorG != 0 || m_effectInfo.iLogoColorB != 0)
                {
                    // Only Static, Breathing, Reactive and Comet have color fields to load. OFF,
                    // Color Cycle, Wave and Battery Mode skip this switch.
                    switch (cbEffect.SelectedIndex)
                    {
                        case 1:     // Static
                            // The R control's bDoNotTriggerTextChange is held true while all three
                            // channels are written. It is cleared only after the HSL refresh, so
                            // it must be reset at the end of each case. If an exception skips that
                            // reset, the flag stays true.
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(m_effectInfo.iLogoColorR);
                            ucColorG_Static.setValue(m_effectInfo.iLogoColorG);
                            ucColorB_Static.setValue(m_effectInfo.iLogoColorB);
                            // The values just written are read back from the text boxes, parsed,
                            // and converted to HSL for the picker. GradientSlider then runs so the
                            // sliders match the loaded color.
                            SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                            ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                            GradientSlider();
                            ucColorR_Static.bDoNotTriggerTextChange = false;
                            break;

                        case 2:     // Breathing
                            // Same load-and-refresh sequence as Static, using the Breathing
                            // controls.
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(m_effectInfo.iLogoColorR);
                            ucColorG_Breathing.setValue(m_effectInfo.iLogoColorG);
                            ucColorB_Breathing.setValue(m_effectInfo.iLogoColorB);
                            SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                            ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                            GradientSlider();
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;
                            break;

                        case 4:     // Reactive
                            // Same load-and-refresh sequence as Static, using the Reactive
                            // controls.
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(m_effectInfo.iLogoColorR);
                            ucColorG_Reactive.setValue(m_effectInfo.iLogoColorG);
                            ucColorB_Reactive.setValue(m_effectInfo.iLogoColorB);
                            SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                            ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                            GradientSlider();
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            break;

                        case 6:     // Comet
                            // Same load-and-refresh sequence as Static, using the Comet controls.
                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(m_effectInfo.iLogoColorR);
                            ucColorG_Comet.setValue(m_effectInfo.iLogoColorG);
                            ucColorB_Comet.setValue(m_effectInfo.iLogoColorB);
                            SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Comet.TbColor.Text), Convert.ToInt32(ucColorG_Comet.TbColor.Text), Convert.ToInt32(ucColorB_Comet.TbColor.Text));
                            ucColorPicker_Comet.RGBtoHSL(ucColorR_Comet.getValue(), ucColorG_Comet.getValue(), ucColorB_Comet.getValue());
                            GradientSlider();
                            ucColorR_Comet.bDoNotTriggerTextChange = false;
                            break;
                    }
                }
                else
                {
                    // The fallback colors depend on the selected profile, not on the selected
                    // effect. All four color-bearing effects are filled at once, so switching
                    // effects later finds them already set. A profile index outside 0–2, including
                    // -1, leaves every color unchanged.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        // Profile 0 sets all four effects to 255,0,0. No HSL refresh or
                        // GradientSlider call follows, so the picker and sliders keep their
                        // previous state until something else refreshes them.
                        case 0:
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(0);
                            ucColorR_Static.bDoNotTriggerTextChange = false;

                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(255);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(0);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(255);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(0);
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;

                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(255);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(0);
                            ucColorR_Comet.bDoNotTriggerTextChange = false;
                            break;

                        // Profile 1 sets all four effects to 255,0,255. As with profile 0, no HSL
                        // refresh follows.
                        case 1:
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                            ucColorR_Static.bDoNotTriggerTextChange = false;

                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(255);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(255);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(255);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(255);
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;

                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(255);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(255);
                            ucColorR_Comet.bDoNotTriggerTextChange = false;
                            break;

                        // Profile 2 keeps Static at 255,0,0 and sets Breathing, Reactive and Comet
                        // to 0,0,255.
                        case 2:
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(0);
                            ucColorR_Static.bDoNotTriggerTextChange = false;

                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(0);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(255);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(0);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(255);
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;

                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(0);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(255);
                            // In this fallback only Comet under profile 2 recomputes HSL and
                            // redraws the slider gradients. It does so from the 0,0,255 just
                            // written, regardless of which effect is selected.
                            SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Comet.TbColor.Text), Convert.ToInt32(ucColorG_Comet.TbColor.Text), Convert.ToInt32(ucColorB_Comet.TbColor.Text));
                            ucColorPicker_Comet.RGBtoHSL(ucColorR_Comet.getValue(), ucColorG_Comet.getValue(), ucColorB_Comet.getValue());
                            GradientSlider();
                            ucColorR_Comet.bDoNotTriggerTextChange = false;
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures are only written to the debug output with the method name as prefix.
                // The exception is not rethrown, so callers cannot tell that loading stopped
                // partway.
                OutputDebugString("[P704][Lighting][LoadEffectSettings_AllArea] Exception: " + ex.Message.ToString());
            }
        }
    }
}
