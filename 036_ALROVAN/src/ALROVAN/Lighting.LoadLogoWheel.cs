/*
 * Copies one zone's saved lighting settings, either the logo's or the mouse wheel's, from the
 * shared m_effectInfo object into the Lighting control's effect combo box, radio buttons and
 * colour panels. Both methods take the same path. They pick the combo item from the stored effect
 * index, then check the brightness, speed and direction radio buttons for that effect. Last, they
 * fill the Static, Breathing, Reactive and Comet colour controls. A stored colour is used when any
 * channel is nonzero, while an all-zero colour is replaced by a preset chosen from the profile
 * list selection on MainPage. m_effectInfo is only read here, and any exception is caught and sent
 * to OutputDebugString, leaving whatever controls were already set as they are.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Security.Principal;

namespace ALROVAN
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Loads the logo zone into the page from iLogoEffectIndex, iLogoBrightness and
        /// iLogoColorR/G/B. Speed and direction come from the shared iSpeed and iDirection fields,
        /// not from logo-specific ones. It writes the same controls as LoadEffectSettings_Wheel, so
        /// whichever of the two runs last decides what the page shows.
        /// </summary>
        private void LoadEffectSettings_Logo()
        {
            try
            {
                // Checked before the null test, so the Static 100 button is the fallback. It stays
                // selected when m_effectInfo is null, or when the stored effect is Static with a
                // brightness outside 0 to 4, because nothing else in its group is then checked.
                RBtnStaticBrightness_100.IsChecked = true;

                // Without effect data there is nothing to map, so the method stops after the
                // default button. The combo box and colour panels keep whatever an earlier load
                // put in them.
                if (m_effectInfo == null)
                {
                    return;
                }

                // Indices 3 and 4 are swapped between the stored value and the combo box position,
                // and every other index is used as is. A stored 3 selects item 4, a stored 4
                // selects item 3, and a stored 5 selects item 5.
                cbEffect.SelectedIndex = m_effectInfo.iLogoEffectIndex == 3 ? 4 : m_effectInfo.iLogoEffectIndex == 4 ? 3 : m_effectInfo.iLogoEffectIndex;

                // The switch runs on the raw stored index, not the swapped combo position, which
                // is why case 4 is labelled Reactive and case 3 Wave. An index outside 0 to 6
                // matches no case, so no radio button is touched, but the colour step below still
                // runs.
                switch (m_effectInfo.iLogoEffectIndex)
                {
                    case 0: //Static
                        // Brightness levels 0 to 4 pick the 0, 25, 50, 75 and 100 buttons in turn,
                        // so a stored 2 checks the 50 button. Any other value checks nothing. The
                        // same ladder is repeated for every effect below, each against that
                        // effect's own button set.
                        if (m_effectInfo.iLogoBrightness == 0)
                            RBtnStaticBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)
                            RBtnStaticBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)
                            RBtnStaticBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)
                            RBtnStaticBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)
                            RBtnStaticBrightness_100.IsChecked = true;

                        break;

                    case 1: //Breathing
                        if (m_effectInfo.iLogoBrightness == 0)
                            RBtnBreathingBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)
                            RBtnBreathingBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)
                            RBtnBreathingBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)
                            RBtnBreathingBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)
                            RBtnBreathingBrightness_100.IsChecked = true;

                        break;

                    case 2: //Color Cycle
                        if (m_effectInfo.iLogoBrightness == 0)
                            RBtnColorCycleBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)
                            RBtnColorCycleBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)
                            RBtnColorCycleBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)
                            RBtnColorCycleBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)
                            RBtnColorCycleBrightness_100.IsChecked = true;

                        break;

                    case 4: //Reactive
                        if (m_effectInfo.iLogoBrightness == 0)
                            RBtnReactiveBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)
                            RBtnReactiveBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)
                            RBtnReactiveBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)
                            RBtnReactiveBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)
                            RBtnReactiveBrightness_100.IsChecked = true;

                        break;

                    // Wave is the only effect here that restores a speed as well as brightness and
                    // direction.
                    case 3: //Wave
                        if (m_effectInfo.iLogoBrightness == 0)
                            RBtnWaveBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)
                            RBtnWaveBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)
                            RBtnWaveBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)
                            RBtnWaveBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)
                            RBtnWaveBrightness_100.IsChecked = true;

                        // Speed is matched only on the three values 9, 7 and 5, for Low, Medium
                        // and Fast. Any other stored speed, such as 6, leaves the speed buttons as
                        // they were.
                        if (m_effectInfo.iSpeed == 9)
                            RBtnWaveSpeed_Low.IsChecked = true;
                        else if (m_effectInfo.iSpeed == 7)
                            RBtnWaveSpeed_Medium.IsChecked = true;
                        else if (m_effectInfo.iSpeed == 5)
                            RBtnWaveSpeed_Fast.IsChecked = true;

                        // Direction 0 checks clockwise, and every other value, negatives included,
                        // checks counterclockwise, so one of the two is selected whenever this
                        // case runs.
                        if (m_effectInfo.iDirection == 0)
                            RBtnWaveClockwise.IsChecked = true;
                        else
                            RBtnWaveCounterclockwise.IsChecked = true;

                        break;

                    // Comet has no speed buttons, only brightness and the same iDirection rule as
                    // Wave.
                    case 5: //Comet
                        if (m_effectInfo.iLogoBrightness == 0)
                            RBtnCometBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)
                            RBtnCometBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)
                            RBtnCometBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)
                            RBtnCometBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)
                            RBtnCometBrightness_100.IsChecked = true;

                        if (m_effectInfo.iDirection == 0)
                            RBtnCometClockwise.IsChecked = true;
                        else
                            RBtnCometCounterclockwise.IsChecked = true;

                        break;

                    // Battery Mode, like Color Cycle and Wave, has no panel among the four colour
                    // panels filled below; only its brightness is restored here.
                    case 6: //Battery Mode
                        if (m_effectInfo.iLogoBrightness == 0)
                            RBtnBattery_ModeBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)
                            RBtnBattery_ModeBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)
                            RBtnBattery_ModeBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)
                            RBtnBattery_ModeBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)
                            RBtnBattery_ModeBrightness_100.IsChecked = true;

                        break;
                }

                //Colors
                if (m_effectInfo.iLogoColorR != 0 || m_effectInfo.iLogoColorG != 0 || m_effectInfo.iLogoColorB != 0)
                {
                    // The stored colour is written into all four colour panels, not only the one
                    // for the current effect. Each panel goes through the same steps. First the
                    // red control's bDoNotTriggerTextChange flag is raised and R, G and B are
                    // written. Then the values go to SetHSLParamsFromRGB and to the panel's
                    // picker, GradientSlider is called, and the flag is lowered. The flag is set
                    // on the red control only.
                    ucColorR_Static.bDoNotTriggerTextChange = true;

                    ucColorR_Static.setValue(m_effectInfo.iLogoColorR);
                    ucColorG_Static.setValue(m_effectInfo.iLogoColorG);
                    ucColorB_Static.setValue(m_effectInfo.iLogoColorB);
                    // SetHSLParamsFromRGB reads the numbers back from the text boxes, so it relies
                    // on setValue having already put the new values into TbColor.Text. Text that
                    // is not a whole number makes Convert.ToInt32 throw. The method then ends in
                    // the catch below with the red flag still true and the later panels not
                    // filled.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                    // The picker gets the same colour read through getValue and widened to double,
                    // rather than parsed from the text boxes.
                    ucColorPicker_Static.RGBtoHSL((double)ucColorR_Static.getValue(), (double)ucColorG_Static.getValue(), (double)ucColorB_Static.getValue());
                    // GradientSlider takes no arguments and is called once per panel, four times
                    // in this branch, after that panel's HSL values are set.
                    GradientSlider();

                    // Lowered only after every write and conversion for this panel has finished,
                    // so the whole block runs with the flag raised.
                    ucColorR_Static.bDoNotTriggerTextChange = false;


                    // Breathing repeats the Static steps with its own controls and picker, from
                    // the same stored logo colour.
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;

                    ucColorR_Breathing.setValue(m_effectInfo.iLogoColorR);
                    ucColorG_Breathing.setValue(m_effectInfo.iLogoColorG);
                    ucColorB_Breathing.setValue(m_effectInfo.iLogoColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                    ucColorPicker_Breathing.RGBtoHSL((double)ucColorR_Breathing.getValue(), (double)ucColorG_Breathing.getValue(), (double)ucColorB_Breathing.getValue());
                    GradientSlider();

                    ucColorR_Breathing.bDoNotTriggerTextChange = false;


                    // Reactive, same steps and same colour.
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;

                    ucColorR_Reactive.setValue(m_effectInfo.iLogoColorR);
                    ucColorG_Reactive.setValue(m_effectInfo.iLogoColorG);
                    ucColorB_Reactive.setValue(m_effectInfo.iLogoColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                    ucColorPicker_Reactive.RGBtoHSL((double)ucColorR_Reactive.getValue(), (double)ucColorG_Reactive.getValue(), (double)ucColorB_Reactive.getValue());
                    GradientSlider();

                    ucColorR_Reactive.bDoNotTriggerTextChange = false;


                    // Comet, the last of the four panels. A failure in an earlier panel means this
                    // one is never reached.
                    ucColorR_Comet.bDoNotTriggerTextChange = true;

                    ucColorR_Comet.setValue(m_effectInfo.iLogoColorR);
                    ucColorG_Comet.setValue(m_effectInfo.iLogoColorG);
                    ucColorB_Comet.setValue(m_effectInfo.iLogoColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Comet.TbColor.Text), Convert.ToInt32(ucColorG_Comet.TbColor.Text), Convert.ToInt32(ucColorB_Comet.TbColor.Text));
                    ucColorPicker_Comet.RGBtoHSL((double)ucColorR_Comet.getValue(), (double)ucColorG_Comet.getValue(), (double)ucColorB_Comet.getValue());
                    GradientSlider();

                    ucColorR_Comet.bDoNotTriggerTextChange = false;
                }
                else
                {
                    // An all-zero stored colour comes here, and a preset is chosen by the selected
                    // position in MainPage's LvProfile. Position 0 gives 255,0,0, 1 gives
                    // 255,0,255 and 2 gives 0,0,255. Any other position matches no case and leaves
                    // the panels unchanged.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        case 0://Red
                            // Unlike the stored-colour branch, presets are only written into the
                            // controls. SetHSLParamsFromRGB, the pickers' RGBtoHSL and
                            // GradientSlider are not called, so the pickers keep their earlier
                            // state.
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

                        // Same four panels as case 0, with red and blue at 255 and green at 0.
                        case 1://Purple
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

                        // Only blue at 255 in all four panels.
                        case 2://Blue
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
            catch (Exception e)
            {
                // Any exception thrown above lands here. Only its message is logged, tagged with
                // this method's name, and controls already set before the failure stay set.
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][LoadEffectSettings_Logo] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the mouse wheel zone with the same mapping as the logo method, from
        /// iMouseWheelEffectIndex, iMouseWheelBrightness and iMouseWheelColorR/G/B plus the shared
        /// iSpeed and iDirection. Unlike the logo method, it checks no default brightness button
        /// first. A null m_effectInfo or an out-of-range brightness therefore leaves the radio
        /// buttons as the previous load left them.
        /// </summary>
        private void LoadEffectSettings_Wheel()
        {
            try
            {
                // Returns before touching any control, so with no effect data nothing on the page
                // is reset.
                if (m_effectInfo == null)
                {
                    return;
                }

                // Same swap as the logo method: a stored wheel index 4 selects combo item 3, a
                // stored 3 selects item 4, and 0 to 2, 5 and 6 pass through.
                cbEffect.SelectedIndex = m_effectInfo.iMouseWheelEffectIndex == 3 ? 4 : m_effectInfo.iMouseWheelEffectIndex == 4 ? 3 : m_effectInfo.iMouseWheelEffectIndex;

                // Switch on the raw stored index. The cases and button sets match the logo method
                // one for one, and only the brightness field read differs.
                switch (m_effectInfo.iMouseWheelEffectIndex)
                {
                    case 0: //Static
                        if (m_effectInfo.iMouseWheelBrightness == 0)
                            RBtnStaticBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                            RBtnStaticBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                            RBtnStaticBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                            RBtnStaticBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 4)
                            RBtnStaticBrightness_100.IsChecked = true;

                        break;

                    case 1: //Breathing
                        if (m_effectInfo.iMouseWheelBrightness == 0)
                            RBtnBreathingBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                            RBtnBreathingBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                            RBtnBreathingBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                            RBtnBreathingBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 4)
                            RBtnBreathingBrightness_100.IsChecked = true;

                        break;

                    case 2: //Color Cycle
                        if (m_effectInfo.iMouseWheelBrightness == 0)
                            RBtnColorCycleBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                            RBtnColorCycleBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                            RBtnColorCycleBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                            RBtnColorCycleBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 4)
                            RBtnColorCycleBrightness_100.IsChecked = true;

                        break;

                    case 4: //Reactive
                        if (m_effectInfo.iMouseWheelBrightness == 0)
                            RBtnReactiveBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                            RBtnReactiveBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                            RBtnReactiveBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                            RBtnReactiveBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 4)
                            RBtnReactiveBrightness_100.IsChecked = true;

                        break;

                    case 3: //Wave
                        if (m_effectInfo.iMouseWheelBrightness == 0)
                            RBtnWaveBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                            RBtnWaveBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                            RBtnWaveBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                            RBtnWaveBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 4)
                            RBtnWaveBrightness_100.IsChecked = true;

                        // Speed and direction come from the same fields the logo method reads, so
                        // both zones display the same stored wave speed and direction. Only 9, 7
                        // and 5 select a speed button.
                        if (m_effectInfo.iSpeed == 9)
                            RBtnWaveSpeed_Low.IsChecked = true;
                        else if (m_effectInfo.iSpeed == 7)
                            RBtnWaveSpeed_Medium.IsChecked = true;
                        else if (m_effectInfo.iSpeed == 5)
                            RBtnWaveSpeed_Fast.IsChecked = true;

                        // Zero checks clockwise, and every other value checks counterclockwise.
                        if (m_effectInfo.iDirection == 0)
                            RBtnWaveClockwise.IsChecked = true;
                        else
                            RBtnWaveCounterclockwise.IsChecked = true;

                        break;

                    case 5: //Comet
                        if (m_effectInfo.iMouseWheelBrightness == 0)
                            RBtnCometBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                            RBtnCometBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                            RBtnCometBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                            RBtnCometBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 4)
                            RBtnCometBrightness_100.IsChecked = true;

                        // Comet reuses the shared iDirection, matched as for Wave.
                        if (m_effectInfo.iDirection == 0)
                            RBtnCometClockwise.IsChecked = true;
                        else
                            RBtnCometCounterclockwise.IsChecked = true;

                        break;

                    case 6: //Battery Mode
                        if (m_effectInfo.iMouseWheelBrightness == 0)
                            RBtnBattery_ModeBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                            RBtnBattery_ModeBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                            RBtnBattery_ModeBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                            RBtnBattery_ModeBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 4)
                            RBtnBattery_ModeBrightness_100.IsChecked = true;

                        break;
                }

                //Colors
                if (m_effectInfo.iMouseWheelColorR != 0 || m_effectInfo.iMouseWheelColorG != 0 || m_effectInfo.iMouseWheelColorB != 0)
                {
                    // An all-zero wheel colour counts as unset and goes to the preset branch
                    // below. Any nonzero channel keeps the stored colour, so even 0,0,1 is written
                    // as is.
                    ucColorR_Static.bDoNotTriggerTextChange = true;

                    ucColorR_Static.setValue(m_effectInfo.iMouseWheelColorR);
                    ucColorG_Static.setValue(m_effectInfo.iMouseWheelColorG);
                    ucColorB_Static.setValue(m_effectInfo.iMouseWheelColorB);
                    // Same read-back from TbColor.Text as in the logo method. A parse failure here
                    // also leaves the red flag raised and skips the remaining panels.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                    ucColorPicker_Static.RGBtoHSL((double)ucColorR_Static.getValue(), (double)ucColorG_Static.getValue(), (double)ucColorB_Static.getValue());
                    GradientSlider();

                    ucColorR_Static.bDoNotTriggerTextChange = false;


                    // Breathing panel, filled from the wheel colour with the same steps as Static.
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;

                    ucColorR_Breathing.setValue(m_effectInfo.iMouseWheelColorR);
                    ucColorG_Breathing.setValue(m_effectInfo.iMouseWheelColorG);
                    ucColorB_Breathing.setValue(m_effectInfo.iMouseWheelColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                    ucColorPicker_Breathing.RGBtoHSL((double)ucColorR_Breathing.getValue(), (double)ucColorG_Breathing.getValue(), (double)ucColorB_Breathing.getValue());
                    GradientSlider();

                    ucColorR_Breathing.bDoNotTriggerTextChange = false;


                    ucColorR_Reactive.bDoNotTriggerTextChange = true;

                    ucColorR_Reactive.setValue(m_effectInfo.iMouseWheelColorR);
                    ucColorG_Reactive.setValue(m_effectInfo.iMouseWheelColorG);
                    ucColorB_Reactive.setValue(m_effectInfo.iMouseWheelColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                    ucColorPicker_Reactive.RGBtoHSL((double)ucColorR_Reactive.getValue(), (double)ucColorG_Reactive.getValue(), (double)ucColorB_Reactive.getValue());
                    GradientSlider();

                    ucColorR_Reactive.bDoNotTriggerTextChange = false;


                    ucColorR_Comet.bDoNotTriggerTextChange = true;

                    ucColorR_Comet.setValue(m_effectInfo.iMouseWheelColorR);
                    ucColorG_Comet.setValue(m_effectInfo.iMouseWheelColorG);
                    ucColorB_Comet.setValue(m_effectInfo.iMouseWheelColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Comet.TbColor.Text), Convert.ToInt32(ucColorG_Comet.TbColor.Text), Convert.ToInt32(ucColorB_Comet.TbColor.Text));
                    ucColorPicker_Comet.RGBtoHSL((double)ucColorR_Comet.getValue(), (double)ucColorG_Comet.getValue(), (double)ucColorB_Comet.getValue());
                    GradientSlider();

                    ucColorR_Comet.bDoNotTriggerTextChange = false;
                }
                else
                {
                    // Presets come from the same LvProfile position as for the logo, so with
                    // all-zero colours the wheel and logo get identical panel values. As there, no
                    // HSL or gradient update follows.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        case 0://Red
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

                        case 1://Purple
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

                        case 2://Blue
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
            catch (Exception e)
            {
                // Logged with the wheel method's tag, so failures from the two loaders can be told
                // apart in the debug output.
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][LoadEffectSettings_Wheel] Exception: " + e.Message.ToString());
            }
        }
    }
}
