/*
 * Handles the lighting page's effect selector and fills its per-effect controls from the stored
 * settings in m_effectInfo. When cbEffect changes, the handler hides every effect canvas. It then
 * runs the logo loader, the wheel loader or both, depending on which area check boxes are ticked.
 * Next it shows the chosen effect's canvas and feeds that canvas's RGB text into the HSL helpers
 * and GradientSlider. Both loaders write the same radio buttons and colour controls, so the loader
 * that runs last decides what the branch reads. Each loader maps stored 0-based codes to radio
 * buttons, and when the stored colour is all zero it uses a colour picked by the selected profile
 * row.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms;

namespace Gladius_II_Wireless
{
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Runs when a combo box's selection changes. Only a change on cbEffect triggers the reset,
        /// the reload and the per-effect branch, but the GradientSlider call at the end runs
        /// whichever combo raised the event.
        /// </summary>
        private void cbEffect_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // A direct cast, so a sender that is not a WPF ComboBox throws InvalidCastException
            // before anything else happens.
            System.Windows.Controls.ComboBox cb = (System.Windows.Controls.ComboBox)sender;
            // Reference comparison against the cbEffect field. Any other sender skips straight to
            // the final GradientSlider call with no reset and no loading.
            if (cb == cbEffect) // cbEffect
            {
                // Puts the page into a neutral state before the chosen effect reveals its own
                // canvas: sync is enabled at full opacity, every effect canvas is hidden and both
                // labels are shown. Without this reset, the canvas from an earlier selection or
                // the Battery_Mode changes to CkSync and the labels would stay on screen.
                CkSync.IsEnabled = true;
                CkSync.Opacity = 1;
                CvStatic.Visibility = System.Windows.Visibility.Hidden;
                CvBreathing.Visibility = System.Windows.Visibility.Hidden;
                CvColorCycle.Visibility = System.Windows.Visibility.Hidden;
                CvWave.Visibility = System.Windows.Visibility.Hidden;
                CvReactive.Visibility = System.Windows.Visibility.Hidden;
                CvComet.Visibility = System.Windows.Visibility.Hidden;
                CvBattery_Mode.Visibility = System.Windows.Visibility.Hidden;
                LblSaturation.Visibility = System.Windows.Visibility.Visible;
                LblBrightness.Visibility = System.Windows.Visibility.Visible;
                // Saving is allowed after every cbEffect change, including a change to
                // Battery_Mode.
                BtnSave.IsEnabled = true;

                // IsChecked is a bool?, so comparing with true treats both false and null as
                // unchecked. Loading has to happen before the branch below, because the branch
                // reads back the colour text boxes that the loaders fill.
                if (CkLogoArea.IsChecked == true)
                {
                    LoadEffectSettings_Logo();
                }

                // Runs after the logo loader and writes to the same radio buttons and colour
                // controls. With both areas ticked, the wheel's stored values are what the branch
                // below sees. For example, a logo colour of 255,0,0 and a wheel colour of 0,0,255
                // leave the Static boxes at 0,0,255.
                if (CkWheelArea.IsChecked == true)
                {
                    LoadEffectSettings_Wheel();
                }

                // The combo uses its own numbering: 0 Static, 1 Breathing, 2 ColorCycle, 3
                // Reactive, 4 Battery_Mode. The loaders' switch uses 3 for Wave, 4 for Reactive
                // and 6 for Battery_Mode. Any other combo index, including -1 when nothing is
                // selected, leaves every canvas hidden after the reset.
                if (cbEffect.SelectedIndex == 0) // Static
                {
                    CvStatic.Visibility = System.Windows.Visibility.Visible;

                    // Convert.ToInt32 parses the text boxes, so text that is not a whole number
                    // raises FormatException, and this handler has no try block around it. The
                    // same colour is then read again through getValue and passed to the Static
                    // picker's RGBtoHSL. As a result, both calls start from the colour the loaders
                    // just wrote.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                    ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());

                    // Called here after the HSL calls and again by the unconditional call at the
                    // end of the handler, so on this path GradientSlider runs twice.
                    GradientSlider();                    
                }
                else if (cbEffect.SelectedIndex == 1) // Breathing
                {
                    // Same three steps as the Static branch: show the canvas, convert the text-box
                    // colour, then update the picker, all reading the Breathing controls.
                    CvBreathing.Visibility = System.Windows.Visibility.Visible;

                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                    ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());

                    GradientSlider();
                }
                else if (cbEffect.SelectedIndex == 2) // ColorCycle
                {
                    // No colour is read for ColorCycle. Instead, its picker, both sliders and the
                    // three colour buttons are disabled, and the picker circle and buttons are
                    // dimmed to 0.3 opacity. The reset at the top of the handler does not touch
                    // these controls.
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
                else if (cbEffect.SelectedIndex == 3) // Reactive
                {
                    // Reactive, which is combo index 3, follows the same steps as Static using the
                    // Reactive colour controls and picker.
                    CvReactive.Visibility = System.Windows.Visibility.Visible;

                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                    ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());

                    GradientSlider();
                }
                else if (cbEffect.SelectedIndex == 4) // Battery_Mode
                {
                    // Battery_Mode overrides part of the reset: CkSync is disabled and dimmed, and
                    // both labels are hidden. No colour is read, and GradientSlider is reached
                    // only through the final call.
                    CkSync.IsEnabled = false;
                    CkSync.Opacity = 0.3;
                    LblSaturation.Visibility = System.Windows.Visibility.Hidden;
                    LblBrightness.Visibility = System.Windows.Visibility.Hidden;
                    CvBattery_Mode.Visibility = System.Windows.Visibility.Visible;
                }
            }

            // Reached on every call, whether or not the sender was cbEffect and whatever index was
            // chosen.
            GradientSlider();
        }

        /// <summary>
        /// Pushes the stored logo settings into the per-effect radio buttons and colour controls.
        /// The stored effect code picks which effect's radio group is set. The colour block below
        /// always writes the Static, Breathing, Reactive and Comet colour controls, whatever effect
        /// is stored. Any exception is caught and only logged, leaving the controls in whatever
        /// state they had reached.
        /// </summary>
        private void LoadEffectSettings_Logo()
        {
            try
            {
                //Brightness
                RBtnStaticBrightness_100.IsChecked = true;

                // By this point RBtnStaticBrightness_100 has already been checked as a baseline,
                // so when m_effectInfo is null that is the only change this method makes.
                if(m_effectInfo == null)
                {
                    // Returning here also skips the colour block, so no profile default colours
                    // are applied when no settings object exists.
                    return;
                }

                // Stored effect codes are 0 Static, 1 Breathing, 2 ColorCycle, 3 Wave, 4 Reactive,
                // 5 Comet and 6 Battery_Mode. A code outside 0 to 6 matches no case, and no radio
                // button beyond the baseline is changed. The case labels list 4 before 3, which
                // has no effect on a switch.
                switch (m_effectInfo.iLogoEffectIndex)
                {
                    case 0: // Static
                        // iLogoBrightness is a 0-based level mapped to five buttons: 0 to 0, 1 to
                        // 25, 2 to 50, 3 to 75 and 4 to 100. For example, a stored 2 checks the
                        // Static 50 button. A value outside 0 to 4 checks nothing in this chain,
                        // so the Static group keeps the 100 baseline set at the top.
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
                        else if(m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnStaticBrightness_75.IsChecked = true;
                        }
                        else if(m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnStaticBrightness_100.IsChecked = true;
                        }

                        break;

                    case 1: // Breathing
                        // Same level mapping for the Breathing group. The baseline touched only
                        // the Static group, so an out-of-range level here leaves the Breathing
                        // radios as they were.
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnBreathingBrightness_100.IsChecked = true;
                        }

                        break;

                    case 2: // ColorCycle
                        // For ColorCycle only brightness is restored. Speed and direction are not
                        // read for this effect.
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnColorCycleBrightness_100.IsChecked = true;
                        }

                        break;

                    case 4: // Reactive
                        // Reactive brightness uses the same 0 to 4 mapping. This is stored code 4,
                        // not the combo's index 4.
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnReactiveBrightness_100.IsChecked = true;
                        }

                        break;

                    // Wave is the only case that also restores speed and direction.
                    case 3: // Wave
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnWaveBrightness_100.IsChecked = true;
                        }

                        // Speed codes are 0 Low, 1 Medium and 2 Fast. Any other value leaves the
                        // speed radios unchanged.
                        if (m_effectInfo.iSpeed == 0) // Low
                        {
                            RBtnWaveSpeed_Low.IsChecked = true;
                        }
                        else if (m_effectInfo.iSpeed == 1)
                        {
                            RBtnWaveSpeed_Medium.IsChecked = true;
                        }
                        else if (m_effectInfo.iSpeed == 2)
                        {
                            RBtnWaveSpeed_Fast.IsChecked = true;
                        }

                        // Direction treats 0 as clockwise and every other value, including
                        // negatives, as counterclockwise. Unlike brightness and speed, one of this
                        // pair is therefore set whenever the case runs.
                        if (m_effectInfo.iDirection == 0) // Clockwise
                        {
                            RBtnWaveClockwise.IsChecked = true;
                        }
                        else // CounterClockwise
                        {
                            RBtnWaveCounterclockwise.IsChecked = true;
                        }

                        break;

                    // Comet restores brightness and direction but not speed.
                    case 5: // Comet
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnCometBrightness_100.IsChecked = true;
                        }

                        // Same direction rule as Wave: a 0 checks the clockwise button and
                        // anything else checks the counterclockwise one.
                        if (m_effectInfo.iDirection == 0) // Clockwise
                        {
                            RBtnCometClockwise.IsChecked = true;
                        }
                        else // CounterClockwise
                        {
                            RBtnCometCounterclockwise.IsChecked = true;
                        }

                        break;

                    case 6: // Battery_Mode
                        // Battery_Mode brightness uses the same 0 to 4 mapping. No speed,
                        // direction or colour is specific to it here.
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnBattery_ModeBrightness_100.IsChecked = true;
                        }

                        break;
                }

                //Color
                if (m_effectInfo.iLogoColorR != 0 || m_effectInfo.iLogoColorG != 0 || m_effectInfo.iLogoColorB != 0)
                {
                    // Static Setting
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    // A stored colour counts as set when any channel is non-zero. Pure black 0,0,0
                    // is treated like an unset colour and goes to the profile defaults below. In
                    // each group, the R control's bDoNotTriggerTextChange flag is raised before
                    // the three setValue calls and lowered after the group's updates.
                    ucColorR_Static.setValue(m_effectInfo.iLogoColorR);
                    ucColorG_Static.setValue(m_effectInfo.iLogoColorG);
                    ucColorB_Static.setValue(m_effectInfo.iLogoColorB);

                    // The channels are read back as text from the boxes just written by setValue
                    // rather than taken from m_effectInfo directly. The conversion therefore
                    // depends on setValue having put a whole number in each box.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                    ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());

                    // GradientSlider runs once per colour group, after that group's HSL calls and
                    // before its flag is lowered.
                    GradientSlider();
                    ucColorR_Static.bDoNotTriggerTextChange = false;

                    // Breathing Setting
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    // Breathing receives the same stored logo colour and the same three-step
                    // update as Static.
                    ucColorR_Breathing.setValue(m_effectInfo.iLogoColorR);
                    ucColorG_Breathing.setValue(m_effectInfo.iLogoColorG);
                    ucColorB_Breathing.setValue(m_effectInfo.iLogoColorB);

                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                    ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());

                    GradientSlider();
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;

                    // Reactive Setting
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    // Reactive likewise gets the stored logo colour, its HSL conversion and a
                    // GradientSlider call.
                    ucColorR_Reactive.setValue(m_effectInfo.iLogoColorR);
                    ucColorG_Reactive.setValue(m_effectInfo.iLogoColorG);
                    ucColorB_Reactive.setValue(m_effectInfo.iLogoColorB);

                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                    ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());

                    GradientSlider();
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;

                    // Comet Setting
                    ucColorR_Comet.bDoNotTriggerTextChange = true;
                    // Comet gets only the raw channel values. No HSL conversion or GradientSlider
                    // call is made for this group.
                    ucColorR_Comet.setValue(m_effectInfo.iLogoColorR);
                    ucColorG_Comet.setValue(m_effectInfo.iLogoColorG);
                    ucColorB_Comet.setValue(m_effectInfo.iLogoColorB);
                    ucColorR_Comet.bDoNotTriggerTextChange = false;
                }
                else
                {
                    // Set default Colors for different Profiles
                    // Set to: PP 1 Red, PP 2 Magenta, PP 3 Blue
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        // Defaults are chosen by the selected row of the main page's profile list,
                        // reached through MainPage.getInstance(). Row 0 gives 255,0,0, row 1 gives
                        // 255,0,255 and row 2 gives 0,0,255. Any other index, such as -1 with no
                        // row selected, matches no case and leaves every colour control untouched.
                        // Unlike the stored-colour branch, this path makes no HSL or
                        // GradientSlider calls; the effect handler does that afterwards for the
                        // visible effect.
                        case 0:
                            // Static Setting
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(0);
                            ucColorR_Static.bDoNotTriggerTextChange = false;

                            // Breathing Setting
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(255);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(0);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            // Reactive Setting
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(255);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(0);
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;

                            // Comet Setting
                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(255);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(0);
                            ucColorR_Comet.bDoNotTriggerTextChange = false;

                            break;

                        // Second profile row: red and blue at 255 with green at 0, written to all
                        // four groups.
                        case 1:
                            // Static Setting
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                            ucColorR_Static.bDoNotTriggerTextChange = false;

                            // Breathing Setting
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(255);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(255);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            // Reactive Setting
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(255);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(255);
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;

                            // Comet Setting
                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(255);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(255);
                            ucColorR_Comet.bDoNotTriggerTextChange = false;

                            break;

                        // Third profile row: blue only, written to all four groups.
                        case 2:
                            // Static Setting
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(0);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                            ucColorR_Static.bDoNotTriggerTextChange = false;

                            // Breathing Setting
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(0);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(255);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            // Reactive Setting
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(0);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(255);
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;

                            // Comet Setting
                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(0);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(255);
                            ucColorR_Comet.bDoNotTriggerTextChange = false;

                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Catches any exception raised while loading, such as a FormatException from
                // Convert.ToInt32, and only logs its message. The caller then carries on as though
                // loading had finished.
                OutputDebugString("[GladiusII Wireless][Lighting][LoadEffectSettings_Logo] Exception: " + e.Message.ToString());
            }   
        }

        /// <summary>
        /// Wheel-area counterpart of the logo loader. The effect code comes from
        /// iMouseWheelEffectIndex and the colour from the iMouseWheelColor fields, and it writes
        /// the same radio buttons and colour controls. The brightness checks in every case read
        /// iLogoBrightness, the same field the logo loader uses. No Static 100 baseline is set
        /// first, so an out-of-range level leaves all radios as they were.
        /// </summary>
        private void LoadEffectSettings_Wheel()
        {
            try
            {
                // With no stored settings the method returns before touching any control,
                // including the colour boxes.
                if (m_effectInfo == null)
                {
                    return;
                }

                // Same stored-code numbering as the logo loader: 3 Wave, 4 Reactive, 5 Comet, 6
                // Battery_Mode. Codes outside 0 to 6 change no radio button.
                switch (m_effectInfo.iMouseWheelEffectIndex)
                {
                    case 0: // Static
                        // Level mapping is 0 to 0, 1 to 25, 2 to 50, 3 to 75 and 4 to 100, taken
                        // from iLogoBrightness. For example, a stored 4 checks the Static 100
                        // button.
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnStaticBrightness_100.IsChecked = true;
                        }

                        break;

                    // Breathing brightness, same mapping and same source field as the Static case.
                    case 1: // Breathing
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnBreathingBrightness_100.IsChecked = true;
                        }

                        break;

                    // ColorCycle restores brightness only.
                    case 2: // ColorCycle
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnColorCycleBrightness_100.IsChecked = true;
                        }

                        break;

                    // Reactive is stored code 4 here as in the logo loader.
                    case 4: // Reactive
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnReactiveBrightness_100.IsChecked = true;
                        }

                        break;

                    // Wave is again the only case that reads speed as well as brightness and
                    // direction.
                    case 3: // Wave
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnWaveBrightness_100.IsChecked = true;
                        }

                        // Speed and direction come from the iSpeed and iDirection fields, which
                        // the logo loader also reads, so both areas restore the same values into
                        // these radios.
                        if (m_effectInfo.iSpeed == 0) // Low
                        {
                            RBtnWaveSpeed_Low.IsChecked = true;
                        }
                        else if (m_effectInfo.iSpeed == 1)
                        {
                            RBtnWaveSpeed_Medium.IsChecked = true;
                        }
                        else if (m_effectInfo.iSpeed == 2)
                        {
                            RBtnWaveSpeed_Fast.IsChecked = true;
                        }

                        if (m_effectInfo.iDirection == 0) // Clockwise
                        {
                            RBtnWaveClockwise.IsChecked = true;
                        }
                        else // CounterClockwise
                        {
                            RBtnWaveCounterclockwise.IsChecked = true;
                        }

                        break;

                    // Comet restores brightness and direction, with no speed.
                    case 5: // Comet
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnCometBrightness_100.IsChecked = true;
                        }

                        // Zero means clockwise and any other value means counterclockwise, as in
                        // the Wave case.
                        if (m_effectInfo.iDirection == 0) // Clockwise
                        {
                            RBtnCometClockwise.IsChecked = true;
                        }
                        else // CounterClockwise
                        {
                            RBtnCometCounterclockwise.IsChecked = true;
                        }

                        break;

                    // Battery_Mode brightness, same 0 to 4 mapping.
                    case 6: // Battery_Mode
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
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnBattery_ModeBrightness_100.IsChecked = true;
                        }

                        break;
                }


                //Color
                if (m_effectInfo.iMouseWheelColorR != 0 || m_effectInfo.iMouseWheelColorG != 0 || m_effectInfo.iMouseWheelColorB != 0)
                {
                    // Static Setting
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    // Wheel colour uses the same non-zero test. A wheel colour of 0,0,0 gets the
                    // profile default even when the logo colour was set. Because the effect
                    // handler runs this loader after the logo loader, these values replace
                    // whatever the logo loader wrote.
                    ucColorR_Static.setValue(m_effectInfo.iMouseWheelColorR);
                    ucColorG_Static.setValue(m_effectInfo.iMouseWheelColorG);
                    ucColorB_Static.setValue(m_effectInfo.iMouseWheelColorB);

                    // Reads the text boxes back after setValue, exactly as the logo loader does,
                    // so a non-numeric box ends in the catch below.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                    ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());

                    GradientSlider();
                    ucColorR_Static.bDoNotTriggerTextChange = false;

                    // Breathing Setting
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    // Breathing gets the same wheel colour, HSL conversion and GradientSlider call
                    // as Static.
                    ucColorR_Breathing.setValue(m_effectInfo.iMouseWheelColorR);
                    ucColorG_Breathing.setValue(m_effectInfo.iMouseWheelColorG);
                    ucColorB_Breathing.setValue(m_effectInfo.iMouseWheelColorB);

                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                    ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());

                    GradientSlider();
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;

                    // Reactive Setting
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    // Reactive gets the same treatment.
                    ucColorR_Reactive.setValue(m_effectInfo.iMouseWheelColorR);
                    ucColorG_Reactive.setValue(m_effectInfo.iMouseWheelColorG);
                    ucColorB_Reactive.setValue(m_effectInfo.iMouseWheelColorB);

                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                    ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());

                    GradientSlider();
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;

                    // Comet Setting
                    ucColorR_Comet.bDoNotTriggerTextChange = true;
                    // As in the logo loader, Comet receives only the raw channels, with no HSL or
                    // GradientSlider call.
                    ucColorR_Comet.setValue(m_effectInfo.iMouseWheelColorR);
                    ucColorG_Comet.setValue(m_effectInfo.iMouseWheelColorG);
                    ucColorB_Comet.setValue(m_effectInfo.iMouseWheelColorB);
                    ucColorR_Comet.bDoNotTriggerTextChange = false;
                }
                else
                {
                    // Set default Colors for different Profiles
                    // Set to: PP 1 Red, PP 2 Magenta, PP 3 Blue
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        // Same profile defaults as the logo loader. The switch is on a 0-based row
                        // index, so case 0 is the first profile row.
                        case 0:   
                            // Static Setting
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(0);
                            ucColorR_Static.bDoNotTriggerTextChange = false;

                            // Breathing Setting
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(255);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(0);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            // Reactive Setting
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(255);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(0);
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;

                            // Comet Setting
                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(255);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(0);
                            ucColorR_Comet.bDoNotTriggerTextChange = false;

                            break;

                        // Second row: 255,0,255 in all four groups.
                        case 1:
                            // Static Setting
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                            ucColorR_Static.bDoNotTriggerTextChange = false;

                            // Breathing Setting
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(255);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(255);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            // Reactive Setting
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(255);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(255);
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;

                            // Comet Setting
                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(255);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(255);
                            ucColorR_Comet.bDoNotTriggerTextChange = false;

                            break;

                        // Third row: 0,0,255 in all four groups. Rows past the third keep their
                        // current colours.
                        case 2:
                            // Static Setting
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(0);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                            ucColorR_Static.bDoNotTriggerTextChange = false;

                            // Breathing Setting
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(0);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(255);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            // Reactive Setting
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(0);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(255);
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;

                            // Comet Setting
                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(0);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(255);
                            ucColorR_Comet.bDoNotTriggerTextChange = false;

                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The log tag names this method. As in the logo loader, the method then returns
                // normally to the effect handler, which goes on to read the colour boxes.
                OutputDebugString("[GladiusII Wireless][Lighting][LoadEffectSettings_Wheel] Exception: " + e.Message.ToString());
            }
        }
    }
}
