/*
 * Loads a saved lighting effect into the lighting page's controls: the effect selector, the
 * per-effect brightness, speed and direction radio buttons, and the red, green and blue values of
 * each effect's color picker. Both methods read the shared m_effectInfo object and return early
 * when it is null. The default loader always sets the brightness radios and the colors of every
 * color group. The logo loader also chooses the effect combo entry, shows wave and comet as
 * breathing when sync is off, and honours a light-off switch from the INI config. When no stored
 * color is set, both fall back to a fixed color chosen by the selected profile on MainPage.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media;
using System.Management;

namespace P704
{
    /// <summary>
    /// Lighting.xaml 的交互逻辑
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Checks the brightness, speed and direction radios for the stored effect without touching
        /// cbEffect. It then copies the stored RGB into the static, breathing, reactive and comet
        /// color groups, or a profile default if the stored color is all zero. Unlike
        /// LoadEffectSettings_Logo, it applies no sync remapping and no light-off check, and it
        /// fills every color group, not only the active effect's.
        /// </summary>
        private void LoadEffectSettings_Default()
        {
            // Every step sits inside the try, so an exception part way through leaves the controls
            // partly updated; the catch only logs it.
            try
            {
                // Checked before the null check, so even with no effect info the static group ends
                // up with a selected brightness.
                RBtnStaticBrightness_100.IsChecked = true;

                if (m_effectInfo == null)
                {
                    return;
                }

                // Effect codes are 0 static, 1 breathing, 2 color cycle, 3 wave, 4 reactive, 5
                // comet and 6 battery; the branches test 4 before 3, but only the value matters.
                // Any other code, such as 240, checks no effect radio, leaving only the static 100
                // radio set above.
                if (m_effectInfo.iLogoEffectIndex == 0)
                {
                    // Brightness codes 0 to 3 select the 0, 25, 50 and 75 radios, and any other
                    // value selects 100. For example, 4 gives 100, and so do 7 and -1.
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
                }
                else if (m_effectInfo.iLogoEffectIndex == 1)
                {
                    // Breathing uses the same brightness table: 0, 1, 2 and 3 give 0, 25, 50 and
                    // 75, and anything else gives 100.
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
                }
                else if (m_effectInfo.iLogoEffectIndex == 2)
                {
                    // Color cycle uses the same brightness table. This effect has no color group,
                    // so the color block below does not depend on it.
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
                }
                else if (m_effectInfo.iLogoEffectIndex == 4)
                {
                    // Code 4 is reactive, the same brightness table applies, and no speed or
                    // direction is read for it.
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
                }
                else if (m_effectInfo.iLogoEffectIndex == 3)
                {
                    // Code 3 is wave, the only effect that reads both speed and direction besides
                    // brightness.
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
                    // Speed code 9 selects Low and 5 selects Fast; every other value falls to
                    // Medium. For example, 7, 0 and 12 all show Medium.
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

                    // Direction 0 means clockwise; any nonzero value, such as 1 or -1, selects
                    // counterclockwise.
                    if (m_effectInfo.iDirection == 0)
                    {
                        RBtnWaveClockwise.IsChecked = true;
                    }
                    else
                    {
                        RBtnWaveCounterclockwise.IsChecked = true;
                    }
                }
                else if (m_effectInfo.iLogoEffectIndex == 5)
                {
                    // Code 5 is comet: brightness uses the shared table and direction is read
                    // below, but speed is not.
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
                    // Same direction rule as wave: only 0 is clockwise.
                    if (m_effectInfo.iDirection == 0)
                    {
                        RBtnCometClockwise.IsChecked = true;
                    }
                    else
                    {
                        RBtnCometCounterclockwise.IsChecked = true;
                    }
                }
                else if (m_effectInfo.iLogoEffectIndex == 6)
                {
                    // Code 6 is battery; only brightness is restored for it.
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
                }

                // A color counts as stored when any channel is nonzero. For example, (0,0,1) is
                // loaded as stored, while (0,0,0) falls through to the per-profile default. Here
                // the stored color goes into all four color groups whatever the effect code is.
                if (m_effectInfo.iLogoColorR != 0 || m_effectInfo.iLogoColorG != 0 || m_effectInfo.iLogoColorB != 0)  //24bit color palette mode
                {
                    // The flag is raised on the red control only and stays true while all three
                    // channels are written. It is lowered at the end of the group; if an exception
                    // is thrown in between, it stays true.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    // The same stored RGB triple is written to each of the four groups in turn,
                    // static first.
                    ucColorR_Static.setValue(m_effectInfo.iLogoColorR);
                    ucColorG_Static.setValue(m_effectInfo.iLogoColorG);
                    ucColorB_Static.setValue(m_effectInfo.iLogoColorB);

                    // The HSL parameters are computed from the text the boxes show after setValue,
                    // parsed with Convert.ToInt32. Non-numeric text would throw a FormatException,
                    // which lands in the catch below.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                    // The picker gets the values through getValue rather than the parsed text, so
                    // both the HSL parameters and the picker are derived from this group's
                    // channels.
                    ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    // GradientSlider takes no arguments and runs right after this group's HSL
                    // parameters are set; each group repeats this order: set RGB, set HSL, call
                    // GradientSlider.
                    GradientSlider();
                    // Lowered only after the HSL and slider updates, so the whole group refresh
                    // runs with the flag set.
                    ucColorR_Static.bDoNotTriggerTextChange = false;

                    // The breathing group gets the same stored color and the same set, HSL and
                    // slider sequence.
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(m_effectInfo.iLogoColorR);
                    ucColorG_Breathing.setValue(m_effectInfo.iLogoColorG);
                    ucColorB_Breathing.setValue(m_effectInfo.iLogoColorB);

                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                    ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    GradientSlider();
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;

                    // The reactive group gets the same stored color and sequence.
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue(m_effectInfo.iLogoColorR);
                    ucColorG_Reactive.setValue(m_effectInfo.iLogoColorG);
                    ucColorB_Reactive.setValue(m_effectInfo.iLogoColorB);

                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                    ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                    GradientSlider();
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;


                    // The comet group is last; after it, all four pickers and GradientSlider
                    // reflect the stored color.
                    ucColorR_Comet.bDoNotTriggerTextChange = true;
                    ucColorR_Comet.setValue(m_effectInfo.iLogoColorR);
                    ucColorG_Comet.setValue(m_effectInfo.iLogoColorG);
                    ucColorB_Comet.setValue(m_effectInfo.iLogoColorB);

                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Comet.TbColor.Text), Convert.ToInt32(ucColorG_Comet.TbColor.Text), Convert.ToInt32(ucColorB_Comet.TbColor.Text));
                    ucColorPicker_Comet.RGBtoHSL(ucColorR_Comet.getValue(), ucColorG_Comet.getValue(), ucColorB_Comet.getValue());
                    GradientSlider();
                    ucColorR_Comet.bDoNotTriggerTextChange = false;
                }
                else
                {
                    // With no stored color, the default depends only on the selected profile row.
                    // Only rows 0, 1 and 2 have a case. Any other index, including -1 when nothing
                    // is selected, leaves every color control unchanged.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        // Profile 0 defaults to (255,0,0) in all four groups.
                        case 0:
                            // In this fallback only the RGB controls are written;
                            // SetHSLParamsFromRGB, RGBtoHSL and GradientSlider are not called
                            // here, unlike the stored-color path.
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

                        // Profile 1 defaults to (255,0,255) in all four groups, with the same
                        // red-control flag bracketing each group.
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

                        // Profile 2 defaults to (0,0,255) in all four groups.
                        case 2:
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(0);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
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
                            ucColorR_Comet.bDoNotTriggerTextChange = false;
                            break;
                    }
                }
            }
            catch (Exception error)
            {
                // The exception is swallowed after its message is sent to the debug output, so
                // callers never see a failure.
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][LoadEffectSettings_Logo] Exception: " + error.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the stored effect into the effect combo and that effect's controls. The effect
        /// shown can differ from the stored one because of the sync checkbox and the light-off
        /// config, so a local index is used for display. The stored index is still read again when
        /// choosing where the colors go.
        /// </summary>
        private void LoadEffectSettings_Logo()
        {
            try
            {
                if (m_effectInfo == null)
                {
                    return;
                }

                // Display decisions use this local copy, so the sync and light-off remapping below
                // never changes m_effectInfo.iLogoEffectIndex itself.
                int iLogoEffectIndex = m_effectInfo.iLogoEffectIndex;
                // IsChecked is a nullable bool, so the remap runs only when the checkbox is
                // explicitly unchecked; an indeterminate (null) state keeps the stored effect.
                if (CkSync.IsChecked == false)
                {
                    // With sync off, wave (3) and comet (5) are shown as breathing (1). For
                    // example, stored 5 displays the Breathing entry with the breathing brightness
                    // radios, and its colors go to the breathing group below.
                    if (m_effectInfo.iLogoEffectIndex == 3 || m_effectInfo.iLogoEffectIndex == 5)
                    {
                        iLogoEffectIndex = 1;
                    }
                }

                // Made visible on every call because the light-off path below hides them; without
                // this reset they would stay hidden after switching back to a lit effect.
                TbBrightness.Visibility = Visibility.Visible;
                LblBrightness.Visibility = Visibility.Visible;
                // The light-off option is on only when the INI value is exactly "Y"; it then
                // overrides any effect, including one remapped from wave or comet.
                if (IniHelper.getInstance().getConfig("Config ", "LightOff_Logo") == "Y")
                {
                    // 240 is the light-off code that the default case of the switch looks for.
                    iLogoEffectIndex = 240;
                    // This writes brightness 4 into the shared m_effectInfo object, not into a
                    // local copy. Later reads of it, such as LoadEffectSettings_Default, see 4,
                    // which the brightness table maps to 100.
                    m_effectInfo.iLogoBrightness = 4;
                }

                // Maps effect codes to combo positions: 0 to 1, 1 to 2, 2 to 3, 4 to 4, 3 to 5, 5
                // to 6 and 6 to 7. Position 0 is used only for light-off.
                switch (iLogoEffectIndex)
                {
                    // Static uses the brightness table: 0 to 3 give 0, 25, 50 and 75, and anything
                    // else gives 100.
                    case 0:
                        cbEffect.SelectedIndex = 1;    //"Static"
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

                    // Breathing also covers stored wave or comet when sync is off, so their
                    // brightness code lands on the breathing radios.
                    case 1:
                        cbEffect.SelectedIndex = 2;    //"Breathing"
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

                    // Color cycle: brightness radios only, and no color group is loaded for it
                    // below.
                    case 2:
                        cbEffect.SelectedIndex = 3;    //"Color Cycle"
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

                    // Reactive is code 4 but combo position 4 as well; the codes and positions
                    // differ for wave and comet.
                    case 4:
                        cbEffect.SelectedIndex = 4;    //"Reactive"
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

                    // Wave is reached only when sync is on, or when the checkbox is indeterminate,
                    // since otherwise code 3 was remapped to breathing.
                    case 3:
                        cbEffect.SelectedIndex = 5;    //"Wave"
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

                        // Same speed rule as the default loader: 9 gives Low, 5 gives Fast, and
                        // any other value gives Medium.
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

                        // Only direction 0 is clockwise.
                        if (m_effectInfo.iDirection == 0)
                        {
                            RBtnWaveClockwise.IsChecked = true;
                        }
                        else
                        {
                            RBtnWaveCounterclockwise.IsChecked = true;
                        }
                        break;

                    // Comet, like wave, is reached only when it was not remapped; brightness and
                    // direction are restored.
                    case 5:
                        cbEffect.SelectedIndex = 6;    //"Comet"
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
                        // Only direction 0 is clockwise.
                        if (m_effectInfo.iDirection == 0)
                        {
                            RBtnCometClockwise.IsChecked = true;
                        }
                        else
                        {
                            RBtnCometCounterclockwise.IsChecked = true;
                        }
                        break;

                    // Battery: brightness radios only, and no color group is loaded for it below.
                    case 6:
                        cbEffect.SelectedIndex = 7;    //"Battery"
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

                    // Only 240 is handled here. Any other unknown code, such as 7, leaves the
                    // combo and all radios as they were, with the brightness label and text
                    // visible.
                    default:
                        if (iLogoEffectIndex == 240)
                        {
                            // Light-off selects combo position 0 and hides the brightness
                            // controls. The brightness radios are not changed, even though the
                            // stored brightness was set to 4.
                            cbEffect.SelectedIndex = 0;
                            TbBrightness.Visibility = Visibility.Hidden;
                            LblBrightness.Visibility = Visibility.Hidden;
                        }
                        break;
                }

                // This tests the stored index, not the local one, so a light-off that comes from
                // the INI config still loads colors. Only a stored code of 240 skips the color
                // step entirely.
                if (m_effectInfo.iLogoEffectIndex != 240)
                {
                    // As in the default loader, any nonzero channel counts as a stored color;
                    // (0,0,0) falls back to the profile default.
                    if (m_effectInfo.iLogoColorR != 0 || m_effectInfo.iLogoColorG != 0 || m_effectInfo.iLogoColorB != 0)  //24bit color palette mode
                    {
                        // Picks the color group. Under INI light-off the local value is 240, so
                        // the stored effect decides; otherwise the local, possibly remapped,
                        // effect decides. For example, stored 5 with sync off selects 1, the
                        // breathing group. Stored 3 with light-off selects 3, and no case matches,
                        // so no color loads. Codes 2, 3 and 6 never load a color here.
                        switch (iLogoEffectIndex == 240 ? m_effectInfo.iLogoEffectIndex : iLogoEffectIndex)
                        {
                            // Static: this group is filled and its HSL parameters, picker and
                            // gradient are refreshed; the other groups keep their previous values.
                            case 0:
                                ucColorR_Static.bDoNotTriggerTextChange = true;
                                ucColorR_Static.setValue(m_effectInfo.iLogoColorR);
                                ucColorG_Static.setValue(m_effectInfo.iLogoColorG);
                                ucColorB_Static.setValue(m_effectInfo.iLogoColorB);

                                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                                ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                                GradientSlider();
                                ucColorR_Static.bDoNotTriggerTextChange = false;
                                break;

                            // Breathing: also receives the color of a stored wave or comet effect
                            // when sync is off.
                            case 1:
                                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                                ucColorR_Breathing.setValue(m_effectInfo.iLogoColorR);
                                ucColorG_Breathing.setValue(m_effectInfo.iLogoColorG);
                                ucColorB_Breathing.setValue(m_effectInfo.iLogoColorB);

                                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                                ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                                GradientSlider();
                                ucColorR_Breathing.bDoNotTriggerTextChange = false;
                                break;

                            // Reactive (code 4) gets the same set, HSL and slider sequence,
                            // bracketed by the red-control flag.
                            case 4:
                                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                                ucColorR_Reactive.setValue(m_effectInfo.iLogoColorR);
                                ucColorG_Reactive.setValue(m_effectInfo.iLogoColorG);
                                ucColorB_Reactive.setValue(m_effectInfo.iLogoColorB);

                                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                                ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                                GradientSlider();
                                ucColorR_Reactive.bDoNotTriggerTextChange = false;
                                break;

                            // Comet is reached only when its code was not remapped to breathing,
                            // or under light-off, where the stored code 5 is used.
                            case 5:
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
                        // The fallback ignores the effect and writes the profile's default to all
                        // four groups, without the HSL or slider refresh. A profile index outside
                        // 0 to 2 changes nothing.
                        switch (MainPage.getInstance().LvProfile.SelectedIndex)
                        {
                            // Profile 0 defaults to (255,0,0).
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

                            // Profile 1 defaults to (255,0,255).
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

                            // Profile 2 defaults to (0,0,255).
                            case 2:
                                ucColorR_Static.bDoNotTriggerTextChange = true;
                                ucColorR_Static.setValue(0);
                                ucColorG_Static.setValue(0);
                                ucColorB_Static.setValue(255);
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
                                ucColorR_Comet.bDoNotTriggerTextChange = false;
                                break;
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // Any exception, such as a failed Convert.ToInt32 parse or a failed MainPage
                // lookup, ends the load at that point. The message is written to the debug output
                // and not rethrown.
                OutputDebugString("[P704][Lighting][LoadEffectSettings_Logo] Exception: " + error.Message.ToString());
            }
        }
    }
}
