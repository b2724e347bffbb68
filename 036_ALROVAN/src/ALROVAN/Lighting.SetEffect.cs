/*
 * Turns the lighting page's controls into device commands and keeps each effect's RGB fields, HSL
 * fields, sliders and color picker in step with one another. SetEffect reads the zone checkboxes
 * and the current effect's brightness, speed and direction radio buttons, sends one effect through
 * the Protocol singleton, saves the profile and reloads the cached effect info. Color edits run
 * two ways. Picker clicks and drags produce RGB values, and SetHSLParamsFromRGB then fills the HSL
 * side. Drags on the saturation and brightness sliders go through SetRGBParamsFromHSL to produce
 * RGB. Shared flags stop these paths from feeding back into each other: the m_bUsing…ColorPicker
 * flags make the RGB TextChanged handlers skip validation, bDoNotTriggerTextChange on each R
 * control keeps them from reverting values while conversions are written, and the slider
 * mouse-down flags limit ValueChanged work to user drags.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Runtime.InteropServices; // for OutputDebugString method
using System.Windows;
using System.Windows.Input;

namespace ALROVAN
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Builds one effect command from the current control state, sends it and saves it. The
        /// first SetEffct argument is the device effect code. It matches cbEffect.SelectedIndex
        /// except that Reactive (index 3) sends 4 and Wave (index 4) sends 3. Any exception is
        /// logged and rethrown, so callers see the failure. Casting a null IsChecked to Boolean
        /// throws and takes that path.
        /// </summary>
        private void SetEffect()
        {
            try
            {
                // Each parameter starts at 0 and keeps that value when no matching control is
                // checked, or when the effect has no such setting: Static sends direction 0 and
                // speed 0.
                int iZone = 0;
                int iBrightness = 0;
                int iDirection = 0;
                int iSpeed = 0;

                // The zone is picked in the order Sync, Logo, Wheel, Base. If several boxes are
                // checked, only the first in that order counts. If none is checked, iZone stays 0.
                if ((Boolean)CkSync.IsChecked)
                    iZone = (int)Protocol.ZONE.MAX;
                else if ((Boolean)CkLogoArea.IsChecked)
                    iZone = (int)Protocol.ZONE.LOGO;
                else if ((Boolean)CkWheelArea.IsChecked)
                    iZone = (int)Protocol.ZONE.WHEEL;
                else if ((Boolean)CkBaseArea.IsChecked)
                    iZone = (int)Protocol.ZONE.BASE;

                // Reads the effect info cached at the end of the previous SetEffect call, so this
                // compares against what was last saved, not against the effect now selected.
                if (m_effectInfo.iLogoEffectIndex == 3 || m_effectInfo.iLogoEffectIndex == 5)  // Battery & Off
                {
                    // Before the new effect is sent, a Static command (code 0) goes to ZONE.MAX
                    // with brightness, direction and speed 0, colored from the Static RGB fields.
                    // Only a cached logo index of 3 or 5 triggers it.
                    Protocol.getInstance().SetEffct(0, (int)Protocol.ZONE.MAX, 0, 0, 0, ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                }

                // Indices 0 to 6 are handled. Any other index sends no effect command, but the
                // profile is still saved below.
                switch (cbEffect.SelectedIndex)
                {
                    case 0:// Static
                        // The brightness radios are tested from 0 upward and the first checked one
                        // wins. With none checked, iBrightness keeps its initial 0.
                        if ((Boolean)RBtnStaticBrightness_0.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL0;

                        else if ((Boolean)RBtnStaticBrightness_25.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL25;

                        else if ((Boolean)RBtnStaticBrightness_50.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL50;

                        else if ((Boolean)RBtnStaticBrightness_75.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL75;

                        else if ((Boolean)RBtnStaticBrightness_100.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL100;

                        // Static uses the three Static RGB fields as the color, with direction and
                        // speed still 0.
                        Protocol.getInstance().SetEffct(0, iZone, iBrightness, iDirection, iSpeed, ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                        break;

                    case 1:// Breathing
                        if ((Boolean)RBtnBreathingBrightness_0.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL0;

                        else if ((Boolean)RBtnBreathingBrightness_25.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL25;

                        else if ((Boolean)RBtnBreathingBrightness_50.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL50;

                        else if ((Boolean)RBtnBreathingBrightness_75.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL75;

                        else if ((Boolean)RBtnBreathingBrightness_100.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL100;

                        // Breathing sends code 1 with the Breathing RGB fields as the color.
                        Protocol.getInstance().SetEffct(1, iZone, iBrightness, iDirection, iSpeed, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                        break;

                    case 2:// Color Cycle
                        if ((Boolean)RBtnColorCycleBrightness_0.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL0;

                        else if ((Boolean)RBtnColorCycleBrightness_25.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL25;

                        else if ((Boolean)RBtnColorCycleBrightness_50.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL50;

                        else if ((Boolean)RBtnColorCycleBrightness_75.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL75;

                        else if ((Boolean)RBtnColorCycleBrightness_100.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL100;

                        // Color Cycle ignores the color fields and takes a fixed color from the
                        // selected profile: index 0 sends 255,0,0, index 1 sends 255,0,255 and
                        // index 2 sends 0,0,255. Any other index, such as -1 when nothing is
                        // selected, sends no effect command.
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 0)
                            Protocol.getInstance().SetEffct(2, iZone, iBrightness, iDirection, iSpeed, 255, 0, 0);
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                            Protocol.getInstance().SetEffct(2, iZone, iBrightness, iDirection, iSpeed, 255, 0, 255);
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                            Protocol.getInstance().SetEffct(2, iZone, iBrightness, iDirection, iSpeed, 0, 0, 255);

                        break;

                    case 3:// Reactive
                        if ((Boolean)RBtnReactiveBrightness_0.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL0;

                        else if ((Boolean)RBtnReactiveBrightness_25.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL25;

                        else if ((Boolean)RBtnReactiveBrightness_50.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL50;

                        else if ((Boolean)RBtnReactiveBrightness_75.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL75;

                        else if ((Boolean)RBtnReactiveBrightness_100.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL100;

                        // The Reactive entry sends effect code 4, not its combo index 3, with the
                        // Reactive RGB fields as the color.
                        Protocol.getInstance().SetEffct(4, iZone, iBrightness, iDirection, iSpeed, ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                        break;

                    case 4:// Wave
                        if ((Boolean)RBtnWaveBrightness_0.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL0;

                        else if ((Boolean)RBtnBattery_ModeBrightness_25.IsChecked) // Wave 使用 Battery_Mode 做 25 8/8
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL25;

                        else if ((Boolean)RBtnWaveBrightness_50.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL50;

                        else if ((Boolean)RBtnWaveBrightness_75.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL75;

                        else if ((Boolean)RBtnWaveBrightness_100.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL100;

                        // Speed is 5 for Fast, 7 for Medium and 9 for Low. With none checked,
                        // iSpeed stays 0.
                        if ((Boolean)RBtnWaveSpeed_Fast.IsChecked)
                            iSpeed = 5;

                        else if ((Boolean)RBtnWaveSpeed_Medium.IsChecked)
                            iSpeed = 7;

                        else if ((Boolean)RBtnWaveSpeed_Low.IsChecked)
                            iSpeed = 9;

                        // Clockwise maps to DIRECTION.HL and counterclockwise to DIRECTION.LH.
                        // With neither checked, iDirection stays 0.
                        if ((Boolean)RBtnWaveClockwise.IsChecked)
                            iDirection = (int)Protocol.DIRECTION.HL;
                        else if ((Boolean)RBtnWaveCounterclockwise.IsChecked)
                            iDirection = (int)Protocol.DIRECTION.LH;

                        // Wave sends code 3 with the same profile colors as Color Cycle: 255,0,0,
                        // then 255,0,255, then 0,0,255 for profiles 0, 1 and 2. Other profile
                        // indices send nothing.
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 0)
                            Protocol.getInstance().SetEffct(3, iZone, iBrightness, iDirection, iSpeed, 255, 0, 0);
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                            Protocol.getInstance().SetEffct(3, iZone, iBrightness, iDirection, iSpeed, 255, 0, 255);
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                            Protocol.getInstance().SetEffct(3, iZone, iBrightness, iDirection, iSpeed, 0, 0, 255);

                        break;

                    case 5:// Comet
                        if ((Boolean)RBtnCometBrightness_0.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL0;

                        else if ((Boolean)RBtnCometBrightness_25.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL25;

                        else if ((Boolean)RBtnCometBrightness_50.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL50;

                        else if ((Boolean)RBtnCometBrightness_75.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL75;

                        else if ((Boolean)RBtnCometBrightness_100.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL100;

                        // Same direction mapping as Wave, read from the Comet radio buttons.
                        if ((Boolean)RBtnCometClockwise.IsChecked)
                            iDirection = (int)Protocol.DIRECTION.HL;
                        else if ((Boolean)RBtnCometCounterclockwise.IsChecked)
                            iDirection = (int)Protocol.DIRECTION.LH;

                        // Comet speed is read from the Wave speed radio buttons, with the same 5,
                        // 7 and 9 values.
                        if ((Boolean)RBtnWaveSpeed_Fast.IsChecked)
                            iSpeed = 5;

                        else if ((Boolean)RBtnWaveSpeed_Medium.IsChecked)
                            iSpeed = 7;

                        else if ((Boolean)RBtnWaveSpeed_Low.IsChecked)
                            iSpeed = 9;

                        // Comet sends code 5 with the Comet RGB fields as the color and the
                        // direction and speed found above.
                        Protocol.getInstance().SetEffct(5, iZone, iBrightness, iDirection, iSpeed, ucColorR_Comet.getValue(), ucColorG_Comet.getValue(), ucColorB_Comet.getValue());
                        break;

                    case 6:
                        // Index 6 takes its brightness from the Battery_Mode radio buttons.
                        if ((Boolean)RBtnBattery_ModeBrightness_0.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL0;

                        else if ((Boolean)RBtnBattery_ModeBrightness_25.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL25;

                        else if ((Boolean)RBtnBattery_ModeBrightness_50.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL50;

                        else if ((Boolean)RBtnBattery_ModeBrightness_75.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL75;

                        else if ((Boolean)RBtnBattery_ModeBrightness_100.IsChecked)
                            iBrightness = (int)Protocol.BRIGHTNESS.LEVEL100;

                        // Profiles 0, 1 and 2 each send color 0,0,0 with code 6. Any other profile
                        // index sends no command.
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 0)
                            Protocol.getInstance().SetEffct(6, iZone, iBrightness, iDirection, iSpeed, 0, 0, 0);
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                            Protocol.getInstance().SetEffct(6, iZone, iBrightness, iDirection, iSpeed, 0, 0, 0);
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                            Protocol.getInstance().SetEffct(6, iZone, iBrightness, iDirection, iSpeed, 0, 0, 0);

                        break;
                }
                // Saving runs whichever branch ran, including when no effect command was sent.
                Protocol.getInstance().SaveProfile();
                // Refreshes the cache that the logo-index check near the top reads on the next
                // call.
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][SetEffect] Exception: " + ex.Message.ToString());
                // Rethrows after logging, unlike the other methods in this file, which log and
                // swallow, so the caller must handle the failure.
                throw;
            }
        }
        /// <summary>
        /// Converts an RGB triple to HSL with the current effect's color picker. It writes the
        /// result into that effect's H, S and L fields, its saturation and brightness sliders, its
        /// hue text box and the picker's wheel slider. Only Static, Breathing, Reactive and Comet
        /// have these controls. Color Cycle, Wave and any other index leave everything unchanged.
        /// Exceptions are logged and swallowed, so a partly finished update can remain on screen.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                // RGBtoHSL fills these three values through ref parameters. They start at 0 in
                // case it does not.
                double dH = 0, dS = 0, dL = 0;
                int iDisplayHue;

                // Uses the combo index, not the device code, so Reactive is case 3 here while
                // SetEffect sends it as 4.
                switch (cbEffect.SelectedIndex)
                {
                    case 0:// Static
                        // Raised on the R field while values are written. If the new color lands
                        // outside the picker region, the Static TextChanged handler then returns
                        // instead of reverting it. The flag is cleared at the end of this case.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);
                        // Setting the slider values here does not loop back into RGB. The slider
                        // ValueChanged handlers only recompute while their mouse-down flag is set.
                        slider_S.Value = dS;
                        slider_B.Value = dL;
                        // Convert.ToInt32 rounds to the nearest integer, with halves going to the
                        // even neighbour: 120.5 shows as 120 and 121.5 as 122.
                        iDisplayHue = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(iDisplayHue);
                        // The wheel slider gets the same rounded hue as the text box, while the H
                        // field keeps the unrounded value.
                        ucColorPicker_Static.ColorWheelSlider.Value = iDisplayHue;
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;
                    case 1:// Breathing
                        // Same sequence as Static, using the Breathing picker, fields and sliders.
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);
                        slider_Saturation_Breathing.Value = dS;
                        slider_Brighness_Breathing.Value = dL;
                        iDisplayHue = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(iDisplayHue);
                        ucColorPicker_Breathing.ColorWheelSlider.Value = iDisplayHue;
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;
                    // Color Cycle and Wave have no per-effect color controls to update. SetEffect
                    // sends them fixed profile colors.
                    case 2:// Color Cycle

                        break;
                    case 4:// Wave
                        break;
                    case 3:// Reactive
                        // Same sequence as Static, using the Reactive controls.
                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorPicker_Reactive.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Reactive.setValue(dH);
                        ucColorS_Reactive.setValue(dS);
                        ucColorL_Reactive.setValue(dL);
                        slider_Saturation_Reactive.Value = dS;
                        slider_Brighness_Reactive.Value = dL;
                        iDisplayHue = Convert.ToInt32(dH);
                        TbReactiveHue.Text = Convert.ToString(iDisplayHue);
                        ucColorPicker_Reactive.ColorWheelSlider.Value = iDisplayHue;
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;
                    case 5:// Comet
                        // Same sequence as Static, using the Comet controls.
                        ucColorR_Comet.bDoNotTriggerTextChange = true;
                        ucColorPicker_Comet.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Comet.setValue(dH);
                        ucColorS_Comet.setValue(dS);
                        ucColorL_Comet.setValue(dL);
                        slider_Saturation_Comet.Value = dS;
                        slider_Brighness_Comet.Value = dL;
                        iDisplayHue = Convert.ToInt32(dH);
                        TbCometHue.Text = Convert.ToString(iDisplayHue);
                        ucColorPicker_Comet.ColorWheelSlider.Value = iDisplayHue;
                        ucColorR_Comet.bDoNotTriggerTextChange = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed. A failure here does not reach the picker or slider handler
                // that called it.
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// The reverse of SetHSLParamsFromRGB: converts the given HSL through the current effect's
        /// picker, then writes the RGB fields, the HSL fields and the rounded hue text. The sliders
        /// and wheel are left untouched because the callers are the slider handlers themselves.
        /// Color Cycle, Wave and any other index do nothing, and exceptions are logged and
        /// swallowed.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                int iDisplayHue;
                switch (cbEffect.SelectedIndex)
                {
                    case 0:// Static
                        // The conversion runs before the guard flag is raised. Each ColorElements
                        // channel goes through Convert.ToInt32, so fractional channels round to
                        // the nearest integer, halves to even.
                        ColorElements stColorResult = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);
                        // With the guard raised, StaticColorNumUpDown_TextChanged leaves the
                        // written RGB in place even if it falls outside the picker region.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(Convert.ToInt32(stColorResult.R));
                        ucColorG_Static.setValue(Convert.ToInt32(stColorResult.G));
                        ucColorB_Static.setValue(Convert.ToInt32(stColorResult.B));
                        // The HSL fields keep the unrounded doubles. Only the hue text box shows
                        // the rounded value.
                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);
                        iDisplayHue = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(iDisplayHue);
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;
                    case 1:// Breathing
                        // Same sequence as Static, using the Breathing picker and fields.
                        ColorElements brColorResult = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(Convert.ToInt32(brColorResult.R));
                        ucColorG_Breathing.setValue(Convert.ToInt32(brColorResult.G));
                        ucColorB_Breathing.setValue(Convert.ToInt32(brColorResult.B));
                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);
                        iDisplayHue = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(iDisplayHue);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;
                    case 2:// Color Cycle

                        break;
                    case 4:// Wave
                        break;
                    case 3:// Reactive
                        // Same sequence as Static, using the Reactive picker and fields.
                        ColorElements rtColorResult = ucColorPicker_Reactive.HSLtoRGB(dH, dS, dL);
                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(Convert.ToInt32(rtColorResult.R));
                        ucColorG_Reactive.setValue(Convert.ToInt32(rtColorResult.G));
                        ucColorB_Reactive.setValue(Convert.ToInt32(rtColorResult.B));
                        ucColorH_Reactive.setValue(dH);
                        ucColorS_Reactive.setValue(dS);
                        ucColorL_Reactive.setValue(dL);
                        iDisplayHue = Convert.ToInt32(dH);
                        TbReactiveHue.Text = Convert.ToString(iDisplayHue);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;
                    case 5:// Comet
                        // Same sequence as Static, using the Comet picker and fields.
                        ColorElements cmColorResult = ucColorPicker_Comet.HSLtoRGB(dH, dS, dL);
                        ucColorR_Comet.bDoNotTriggerTextChange = true;
                        ucColorR_Comet.setValue(Convert.ToInt32(cmColorResult.R));
                        ucColorG_Comet.setValue(Convert.ToInt32(cmColorResult.G));
                        ucColorB_Comet.setValue(Convert.ToInt32(cmColorResult.B));
                        ucColorH_Comet.setValue(dH);
                        ucColorS_Comet.setValue(dS);
                        ucColorL_Comet.setValue(dL);
                        iDisplayHue = Convert.ToInt32(dH);
                        TbCometHue.Text = Convert.ToString(iDisplayHue);
                        ucColorR_Comet.bDoNotTriggerTextChange = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Checking any Static brightness radio marks the page as changed by enabling Save. The
        /// device is not updated until SetEffect runs.
        /// </summary>
        private void StaticBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][StaticBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Runs whenever a Static R, G or B field's text changes. It enables Save and refreshes the
        /// gradient slider first. Then, unless a picker handler is writing the values, it validates
        /// the triple: negative channels are replaced by the last accepted triple, and the color is
        /// mapped to a picker point and kept only if that point falls inside the region tested
        /// below.
        /// </summary>
        private void StaticColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();

                // The picker handlers set this flag around their setValue calls. Values coming
                // from the picker are therefore neither checked nor reverted, and they also do not
                // update the last accepted triple.
                if (m_bUsingStaticColorPicker)
                    return;
                // A negative value in any one channel restores all three channels from the last
                // accepted triple, not just the bad one.
                if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0 || ucColorB_Static.getValue() < 0)
                {
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }
                // The three-argument RGBtoHSL returns a point on the picker, unlike the ref
                // overload used in SetHSLParamsFromRGB.
                Point point_RGBtoHSL = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                // Accepts the point when Y is between 0 and the triangle grid's height and X lies
                // between round((81.4 − Y) / 1.732) and round((Y + 81.404) / 1.732). For example,
                // Y = 0 gives bounds of 47 and 47, so only X = 47 passes. Y = 10 gives
                // round(41.22) = 41 and round(52.77) = 53, so X from 41 to 53 passes. The allowed
                // band widens as Y grows.
                if ((point_RGBtoHSL.X >= Math.Round(((81.4 - point_RGBtoHSL.Y) / 1.732), 0)) && (point_RGBtoHSL.X <= Math.Round((point_RGBtoHSL.Y + 81.404) / 1.732, 0)) && point_RGBtoHSL.Y >= 0 && point_RGBtoHSL.Y <= ucColorPicker_Static.TriangleGrid.Height)
                {
                    // The triple inside the region becomes the fallback that later negative or
                    // out-of-region input is reset to.
                    m_iLastStaticColorR = ucColorR_Static.getValue();
                    m_iLastStaticColorG = ucColorG_Static.getValue();
                    m_iLastStaticColorB = ucColorB_Static.getValue();
                }
                else
                {
                    // While SetHSLParamsFromRGB or SetRGBParamsFromHSL hold the guard flag, an
                    // out-of-region triple stays as written instead of being restored.
                    if (ucColorR_Static.bDoNotTriggerTextChange)
                        return;
                    // Otherwise a typed color outside the region is replaced by the last accepted
                    // triple.
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][StaticColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// A click on the Static picker reads a color from the picker using the current saturation
        /// and brightness slider values. It writes that color to the RGB fields and then mirrors it
        /// into the HSL controls.
        /// </summary>
        private void StaticColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Stays true while the RGB fields are written, so StaticColorNumUpDown_TextChanged
                // skips its region check and does not overwrite the picked color. It is cleared
                // after SetHSLParamsFromRGB returns.
                m_bUsingStaticColorPicker = true;
                // This two-argument HSLtoRGB overload takes saturation from slider_S and
                // brightness from slider_B.
                ColorElements stColorResult = ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);
                ucColorR_Static.setValue(Convert.ToInt32(stColorResult.R));
                ucColorG_Static.setValue(Convert.ToInt32(stColorResult.G));
                ucColorB_Static.setValue(Convert.ToInt32(stColorResult.B));
                // The rounded channel values are passed on, so the HSL controls are derived from
                // the integers actually stored in the RGB fields.
                SetHSLParamsFromRGB(Convert.ToInt32(stColorResult.R), Convert.ToInt32(stColorResult.G), Convert.ToInt32(stColorResult.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][StaticColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }
        private void StaticColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Save is enabled on any mouse movement over the picker, even with no button
                // pressed, because this runs before the button check.
                BtnSave.IsEnabled = true;
                // Only a drag with the left button held changes the color. Plain hovering stops
                // here.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                // Same guarded write-then-mirror sequence as the click handler, repeated for each
                // move event during a drag.
                m_bUsingStaticColorPicker = true;
                ColorElements stColorResult = ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);
                ucColorR_Static.setValue(Convert.ToInt32(stColorResult.R));
                ucColorG_Static.setValue(Convert.ToInt32(stColorResult.G));
                ucColorB_Static.setValue(Convert.ToInt32(stColorResult.B));
                SetHSLParamsFromRGB(Convert.ToInt32(stColorResult.R), Convert.ToInt32(stColorResult.G), Convert.ToInt32(stColorResult.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][StaticColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Clears the drag flag when the button is released, so later value changes made from code
        /// leave the RGB fields alone.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = false;
        }
        /// <summary>
        /// Marks a user drag on the saturation slider. slider_S_ValueChanged only recomputes the
        /// color while this is true, so values set from code, as in SetHSLParamsFromRGB, do not
        /// feed back.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = true;
        }
        /// <summary>
        /// During a user drag, recomputes the Static RGB from the current hue field and both
        /// sliders. If the result is gray, meaning all three channels are equal, it disables the
        /// picker and hides its marker; otherwise it enables and shows them.
        /// </summary>
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Cleared on every value change, whether or not a drag is in progress.
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown)
            {
                double dCurrHue;
                // The hue is read back from the H field's text. If that text does not parse as a
                // number, the slider change is ignored and RGB stays as it was.
                if (!double.TryParse(ucColorH_Static.TbColor.Text, out dCurrHue))
                    return;
                SetRGBParamsFromHSL(dCurrHue, slider_S.Value, slider_B.Value);
                int iDisplayHue = Convert.ToInt32(dCurrHue);
                TbStaticHue.Text = Convert.ToString(iDisplayHue);
                // Equal channels such as 128,128,128 disable the picker; 128,128,129 does not.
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
        }
        /// <summary>
        /// Clears the brightness-slider drag flag on release.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = false;
        }
        /// <summary>
        /// Marks a user drag on the brightness slider, which slider_B_ValueChanged requires before
        /// recomputing.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = true;
        }
        /// <summary>
        /// Works like slider_S_ValueChanged, with one more check. Pure white (255,255,255) or pure
        /// black (0,0,0) also disables the saturation slider. Any other gray, such as 90,90,90,
        /// disables only the picker and leaves saturation enabled.
        /// </summary>
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown)
            {
                double dCurrHue;
                if (!double.TryParse(ucColorH_Static.TbColor.Text, out dCurrHue))
                    return;
                SetRGBParamsFromHSL(dCurrHue, slider_S.Value, slider_B.Value);
                int iDisplayHue = Convert.ToInt32(dCurrHue);
                TbStaticHue.Text = Convert.ToString(iDisplayHue);

                // White and black are tested first, so they take this branch rather than the
                // general gray check below.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255)
                    || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Re-enabled for every result that is not pure white or pure black, including
                    // other grays.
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
            }
        }
        #region "Breathing"
        /// <summary>
        /// Checking any Breathing brightness radio enables Save. The device is updated only when
        /// SetEffect runs.
        /// </summary>
        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][BreathingBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Mirrors StaticColorNumUpDown_TextChanged for the Breathing fields, with its own last
        /// accepted triple and picker flag.
        /// </summary>
        private void BreathingColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();

                // Set by the Breathing picker handlers so their own writes skip validation.
                if (m_bUsingBreathingColorPicker)
                    return;
                if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0 || ucColorB_Breathing.getValue() < 0)
                {
                    ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }
                Point point_RGBtoHSL = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                // Uses the same band bounds as the Static check, but with the Breathing picker's
                // point and triangle grid height.
                if ((point_RGBtoHSL.X >= Math.Round(((81.4 - point_RGBtoHSL.Y) / 1.732), 0)) && (point_RGBtoHSL.X <= Math.Round((point_RGBtoHSL.Y + 81.404) / 1.732, 0)) && point_RGBtoHSL.Y >= 0 && point_RGBtoHSL.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
                {
                    m_iLastBreathingColorR = ucColorR_Breathing.getValue();
                    m_iLastBreathingColorG = ucColorG_Breathing.getValue();
                    m_iLastBreathingColorB = ucColorB_Breathing.getValue();
                }
                else
                {
                    // Holding the Breathing guard flag leaves an out-of-region triple in place
                    // instead of restoring it.
                    if (ucColorR_Breathing.bDoNotTriggerTextChange)
                        return;
                    ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Mirrors the Static click handler, taking saturation and brightness from the Breathing
        /// sliders.
        /// </summary>
        private void BreathingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Keeps BreathingColorNumUpDown_TextChanged from validating the three writes
                // below.
                m_bUsingBreathingColorPicker = true;
                ColorElements brColorResult = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(brColorResult.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(brColorResult.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(brColorResult.B));
                SetHSLParamsFromRGB(Convert.ToInt32(brColorResult.R), Convert.ToInt32(brColorResult.G), Convert.ToInt32(brColorResult.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Mirrors the Static drag handler for the Breathing picker. Save is enabled before the
        /// button check, and only left-button drags change the color.
        /// </summary>
        private void BreathingColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                m_bUsingBreathingColorPicker = true;
                ColorElements brColorResult = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(brColorResult.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(brColorResult.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(brColorResult.B));
                SetHSLParamsFromRGB(Convert.ToInt32(brColorResult.R), Convert.ToInt32(brColorResult.G), Convert.ToInt32(brColorResult.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Clears the Breathing saturation drag flag on release.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Marks a user drag on the Breathing saturation slider, which its ValueChanged handler
        /// requires before recomputing.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }

        /// <summary>
        /// Mirrors slider_S_ValueChanged for the Breathing tab: it reads the Breathing hue field,
        /// recomputes RGB through SetRGBParamsFromHSL, and disables the picker when the channels
        /// are equal.
        /// </summary>
        private void slider_Saturation_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Breathing)
            {
                double dCurrHue;
                // An H field that does not parse as a number makes the slider change a no-op.
                if (!double.TryParse(ucColorH_Breathing.TbColor.Text, out dCurrHue))
                    return;
                SetRGBParamsFromHSL(dCurrHue, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                int iDisplayHue = Convert.ToInt32(dCurrHue);
                TbBreathingHue.Text = Convert.ToString(iDisplayHue);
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

        /// <summary>
        /// Marks a user drag on the Breathing brightness slider, the Breathing counterpart of
        /// m_sliderB_LMouseDown.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = true;
        }

        /// <summary>
        /// Clears the Breathing brightness drag flag on release, so value changes made from code do
        /// not recompute RGB.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = false;
        }
        #endregion
    }

}
