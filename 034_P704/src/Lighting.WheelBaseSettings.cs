/*
 * Loads a stored lighting profile into the Lighting panel's controls, once for the mouse wheel
 * zone and once for the base zone, through two parallel methods that differ only in which
 * m_effectInfo effect, brightness and color fields and which INI key they read. Each method first
 * picks an effect index, which the sync checkbox and an INI light-off flag may override. It then
 * selects the matching effect combo entry and radio buttons, and fills the RGB color panels from
 * the stored color or from a preset chosen by the profile list. Both methods write into the same
 * controls, so whichever runs last decides what the panel shows, and the speed and direction
 * fields are shared by both zones. Any exception stops the load at that point and is only written
 * to the debug output.
 */
using System;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Windows.Threading;

namespace P704
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Fills the effect, brightness, speed, direction and color controls from the wheel fields
        /// of m_effectInfo in two stages. First, a switch on an adjusted effect index sets the
        /// combo box and radio buttons. Then a second block loads the RGB panels. It returns
        /// without touching any control when m_effectInfo is null, and it can write back into
        /// m_effectInfo when the INI light-off flag is set.
        /// </summary>
        private void LoadEffectSettings_Wheel()
        {
            // Everything below runs inside one try, so a failure in any control update is logged
            // with the method tag instead of reaching the caller. This includes Convert.ToInt32 on
            // non-numeric text. Controls already changed before the failure keep their new values.
            try
            {
                // With no profile data loaded there is nothing to show, so every control keeps
                // whatever it held before the call.
                if (m_effectInfo == null) return;

                // Works on a local copy so the substitutions below change only what is displayed,
                // not the stored index; the stored index is read again later to gate the color
                // stage.
                int iWheelEffectIndex = m_effectInfo.iMouseWheelEffectIndex;

                // IsChecked is a nullable bool, so only an explicit unchecked state enters this
                // branch; a null (indeterminate) state keeps the stored index unchanged.
                if (CkSync.IsChecked == false)
                {
                    // Without sync, stored indices 3 and 5 are displayed as index 1. Example:
                    // stored 5 with sync unchecked gives a local index of 1, while
                    // m_effectInfo.iMouseWheelEffectIndex stays 5.
                    if ((m_effectInfo.iMouseWheelEffectIndex == 3) || (m_effectInfo.iMouseWheelEffectIndex == 5)) // Wave || Comet
                        iWheelEffectIndex = 1;
                }

                // Both brightness controls are made visible again on every load, because only the
                // light-off case hides them and an earlier load may have left them hidden.
                TbBrightness.Visibility = Visibility.Visible;
                LblBrightness.Visibility = Visibility.Visible;

                // This check runs after the sync substitution, so a value of exactly "Y" overrides
                // both the stored index and that substitution. The section name is passed as
                // written, trailing space included.
                if (IniHelper.getInstance().getConfig("Config ", "LightOff_Wheel") == "Y")
                {
                    // Only the local index is forced to 240, and only for the switches below;
                    // m_effectInfo.iMouseWheelEffectIndex is left as stored.
                    iWheelEffectIndex = 240;
                    // Unlike the index, this assignment writes into m_effectInfo itself, so the
                    // brightness stays 4 for any later reader of that object. In the 0-to-3
                    // brightness ladders below, 4 lands in the 100 branch of whichever case is
                    // matched.
                    m_effectInfo.iMouseWheelBrightness = 4;
                }

                // Each case pairs one effect constant with a fixed combo position: light off 0,
                // static 1, breathing 2, color cycle 3, reactive 4, wave 5, comet 6, battery mode
                // 7. An index matched by no case leaves the combo box and radio buttons as they
                // were, and the brightness controls stay visible.
                switch (iWheelEffectIndex)
                {
                    // Static shows brightness only; its color is loaded in the second stage.
                    case Constant.LightingEffect.DEF_EFFECT_STATIC:

                        // These combo positions must stay in step with the order of the items in
                        // cbEffect.
                        cbEffect.SelectedIndex = 1;

                        // Brightness here is a level code, not a percentage. Levels 0, 1, 2 and 3
                        // check the 0, 25, 50 and 75 buttons, and every other value, including 4
                        // or a negative number, checks 100. Example: level 2 checks
                        // RBtnStaticBrightness_50. The same ladder repeats for every effect below.
                        if (m_effectInfo.iMouseWheelBrightness == 0)
                        {
                            RBtnStaticBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                        {
                            RBtnStaticBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                        {
                            RBtnStaticBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                        {
                            RBtnStaticBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            // Any level outside 0 to 3 lands here, so an out-of-range stored value
                            // still checks one button.
                            RBtnStaticBrightness_100.IsChecked = true;
                        }
                        break;

                    // Only the breathing buttons are written in this case; the buttons belonging
                    // to other effects are not set by this method here.
                    case Constant.LightingEffect.DEF_EFFECT_BREATHING:

                        cbEffect.SelectedIndex = 2;

                        if (m_effectInfo.iMouseWheelBrightness == 0)
                        {
                            RBtnBreathingBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                        {
                            RBtnBreathingBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                        {
                            RBtnBreathingBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                        {
                            RBtnBreathingBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnBreathingBrightness_100.IsChecked = true;
                        }
                        break;

                    // Color cycle gets brightness only, and it has no case in the color stage, so
                    // its stored RGB is not loaded into any panel.
                    case Constant.LightingEffect.DEF_EFFECT_COLOR_CYCLE:

                        cbEffect.SelectedIndex = 3;

                        if (m_effectInfo.iMouseWheelBrightness == 0)
                        {
                            RBtnColorCycleBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                        {
                            RBtnColorCycleBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                        {
                            RBtnColorCycleBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                        {
                            RBtnColorCycleBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnColorCycleBrightness_100.IsChecked = true;
                        }
                        break;

                    // Reactive gets brightness here and its color in the second stage.
                    case Constant.LightingEffect.DEF_EFFECT_REACTIVE:

                        cbEffect.SelectedIndex = 4;

                        if (m_effectInfo.iMouseWheelBrightness == 0)
                        {
                            RBtnReactiveBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                        {
                            RBtnReactiveBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                        {
                            RBtnReactiveBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                        {
                            RBtnReactiveBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnReactiveBrightness_100.IsChecked = true;
                        }
                        break;

                    // Wave is the only case that also reads speed, and it reads direction as well.
                    // These come from iSpeed and iDirection, which carry no wheel or base prefix,
                    // so the base loader reads the very same values.
                    case Constant.LightingEffect.DEF_EFFECT_WAVE:

                        cbEffect.SelectedIndex = 5;

                        if (m_effectInfo.iMouseWheelBrightness == 0)
                        {
                            RBtnWaveBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                        {
                            RBtnWaveBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                        {
                            RBtnWaveBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                        {
                            RBtnWaveBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnWaveBrightness_100.IsChecked = true;
                        }

                        // Speed is matched on exact codes: 9 checks Low, 5 checks Fast, and any
                        // other value, such as 7 or 0, checks Medium.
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

                        // Direction 0 checks clockwise; any nonzero value, for example 1 or -1,
                        // checks counterclockwise.
                        if (m_effectInfo.iDirection == 0)
                        {
                            RBtnWaveClockwise.IsChecked = true;
                        }
                        else
                        {
                            RBtnWaveCounterclockwise.IsChecked = true;
                        }
                        break;

                    // Comet sets brightness and direction but not speed, so the wave speed buttons
                    // keep whatever state they already had.
                    case Constant.LightingEffect.DEF_EFFECT_COMET:

                        cbEffect.SelectedIndex = 6;

                        if (m_effectInfo.iMouseWheelBrightness == 0)
                        {
                            RBtnCometBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                        {
                            RBtnCometBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                        {
                            RBtnCometBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                        {
                            RBtnCometBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnCometBrightness_100.IsChecked = true;
                        }

                        // Same direction rule as wave, applied to comet's own pair of buttons.
                        if (m_effectInfo.iDirection == 0)
                        {
                            RBtnCometClockwise.IsChecked = true;
                        }
                        else
                        {
                            RBtnCometCounterclockwise.IsChecked = true;
                        }
                        break;

                    // Battery mode gets brightness only and has no case in the color stage.
                    case Constant.LightingEffect.DEF_EFFECT_BATTERY_MODE:

                        cbEffect.SelectedIndex = 7;

                        if (m_effectInfo.iMouseWheelBrightness == 0)
                        {
                            RBtnBattery_ModeBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                        {
                            RBtnBattery_ModeBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                        {
                            RBtnBattery_ModeBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                        {
                            RBtnBattery_ModeBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnBattery_ModeBrightness_100.IsChecked = true;
                        }
                        break;

                    // Light off is the only case that hides the brightness controls, undoing the
                    // reset near the top of the method. It sets no brightness button.
                    case Constant.LightingEffect.DEF_EFFECT_LIGHT_OFF:

                        cbEffect.SelectedIndex = 0;

                        // Hidden, not Collapsed, so the label and text keep their layout space.
                        TbBrightness.Visibility = Visibility.Hidden;
                        LblBrightness.Visibility = Visibility.Hidden;
                        break;
                }

                // The color stage is gated on the stored index, not the local one. A forced or
                // substituted display index therefore does not skip color loading by itself; only
                // a stored light-off index does.
                if (m_effectInfo.iMouseWheelEffectIndex != Constant.LightingEffect.DEF_EFFECT_LIGHT_OFF)
                {
                    // A stored color of exactly 0,0,0 counts as unset and falls to the preset
                    // branch below. Any single nonzero channel, for example 0,0,1, counts as a
                    // user color.
                    if ((m_effectInfo.iMouseWheelColorR != 0) || (m_effectInfo.iMouseWheelColorG != 0) || (m_effectInfo.iMouseWheelColorB != 0)) // User setting
                    {
                        // Uses the local index unless it equals the light-off constant, in which
                        // case it falls back to the stored index. When the display shows light off
                        // but the stored effect does not, the stored effect's panel still receives
                        // the color. Only static, breathing, reactive and comet have cases, so
                        // other indices load no color here.
                        switch (iWheelEffectIndex == Constant.LightingEffect.DEF_EFFECT_LIGHT_OFF ? m_effectInfo.iMouseWheelEffectIndex : iWheelEffectIndex)
                        {
                            case Constant.LightingEffect.DEF_EFFECT_STATIC:
                                // The flag is raised on the red field only, before the three
                                // setValue calls, and lowered after GradientSlider; what it
                                // suppresses is decided inside that control.
                                ucColorR_Static.bDoNotTriggerTextChange = true;

                                // Each stored channel goes to its own field as it is; this method
                                // does no range check on the values.
                                ucColorR_Static.setValue(m_effectInfo.iMouseWheelColorR);
                                ucColorG_Static.setValue(m_effectInfo.iMouseWheelColorG);
                                ucColorB_Static.setValue(m_effectInfo.iMouseWheelColorB);
                                // The HSL parameters are computed from the text boxes, not from
                                // m_effectInfo, so this call must come after the three setValue
                                // calls. Text that is not a number makes Convert.ToInt32 throw
                                // into the outer catch.
                                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                                // The picker is updated from getValue on the same three fields, so
                                // the picker and the HSL parameters both derive from the color
                                // that was just set.
                                ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                                // Runs after both HSL conversions, once the fields hold the new
                                // color.
                                GradientSlider();

                                // Lowered before leaving the case, so later edits to the red field
                                // are handled normally.
                                ucColorR_Static.bDoNotTriggerTextChange = false;
                                break;
                            // Breathing panel, same sequence as static: raise the flag, set three
                            // channels, derive HSL from the text, update the picker, call
                            // GradientSlider, lower the flag.
                            case Constant.LightingEffect.DEF_EFFECT_BREATHING:
                                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                                ucColorR_Breathing.setValue(m_effectInfo.iMouseWheelColorR);
                                ucColorG_Breathing.setValue(m_effectInfo.iMouseWheelColorG);
                                ucColorB_Breathing.setValue(m_effectInfo.iMouseWheelColorB);
                                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                                ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                                GradientSlider();
                                ucColorR_Breathing.bDoNotTriggerTextChange = false;
                                break;
                            // Reactive follows the identical sequence on its own fields and
                            // picker.
                            case Constant.LightingEffect.DEF_EFFECT_REACTIVE:
                                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                                ucColorR_Reactive.setValue(m_effectInfo.iMouseWheelColorR);
                                ucColorG_Reactive.setValue(m_effectInfo.iMouseWheelColorG);
                                ucColorB_Reactive.setValue(m_effectInfo.iMouseWheelColorB);
                                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                                ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                                GradientSlider();
                                ucColorR_Reactive.bDoNotTriggerTextChange = false;
                                break;

                            // Comet is the last effect with a color case; wave, color cycle and
                            // battery mode have none.
                            case Constant.LightingEffect.DEF_EFFECT_COMET:
                                ucColorR_Comet.bDoNotTriggerTextChange = true;
                                ucColorR_Comet.setValue(m_effectInfo.iMouseWheelColorR);
                                ucColorG_Comet.setValue(m_effectInfo.iMouseWheelColorG);
                                ucColorB_Comet.setValue(m_effectInfo.iMouseWheelColorB);
                                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Comet.TbColor.Text), Convert.ToInt32(ucColorG_Comet.TbColor.Text), Convert.ToInt32(ucColorB_Comet.TbColor.Text));
                                ucColorPicker_Comet.RGBtoHSL(ucColorR_Comet.getValue(), ucColorG_Comet.getValue(), ucColorB_Comet.getValue());
                                GradientSlider();
                                ucColorR_Comet.bDoNotTriggerTextChange = false;
                                break;
                        }
                    }
                    else
                    {
                        // With no stored color, the preset comes from the selected row of the
                        // profile list on MainPage rather than from the effect. A row index other
                        // than KEY.RED, KEY.PINK or KEY.BLUE leaves every color field unchanged.
                        switch (MainPage.getInstance().LvProfile.SelectedIndex)
                        {
                            // set default RGB settings
                            case KEY.RED:
                                // A preset is written to all four color panels, not only to the
                                // panel of the current effect, so each of them holds it
                                // afterwards.
                                ucColorR_Static.bDoNotTriggerTextChange = true;

                                // Red preset: R at KEY.MAX_COLOR_255, G and B at KEY.MIN_COLOR_0.
                                // Unlike the user-color branch, no HSL, picker or GradientSlider
                                // call follows.
                                ucColorR_Static.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Static.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Static.setValue(KEY.MIN_COLOR_0);
                                ucColorR_Static.bDoNotTriggerTextChange = false;

                                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                                ucColorR_Breathing.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Breathing.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Breathing.setValue(KEY.MIN_COLOR_0);
                                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                                ucColorR_Reactive.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Reactive.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Reactive.setValue(KEY.MIN_COLOR_0);
                                ucColorR_Reactive.bDoNotTriggerTextChange = false;

                                ucColorR_Comet.bDoNotTriggerTextChange = true;
                                ucColorR_Comet.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Comet.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Comet.setValue(KEY.MIN_COLOR_0);
                                ucColorR_Comet.bDoNotTriggerTextChange = false;
                                break;

                            // Pink preset: R and B at the maximum and G at the minimum, on each of
                            // the four panels.
                            case KEY.PINK:
                                ucColorR_Static.bDoNotTriggerTextChange = true;

                                ucColorR_Static.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Static.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Static.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Static.bDoNotTriggerTextChange = false;

                                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                                ucColorR_Breathing.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Breathing.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Breathing.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                                ucColorR_Reactive.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Reactive.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Reactive.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Reactive.bDoNotTriggerTextChange = false;

                                ucColorR_Comet.bDoNotTriggerTextChange = true;
                                ucColorR_Comet.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Comet.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Comet.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Comet.bDoNotTriggerTextChange = false;
                                break;

                            // Blue preset: only B at the maximum, R and G at the minimum, on each
                            // panel.
                            case KEY.BLUE:
                                ucColorR_Static.bDoNotTriggerTextChange = true;

                                ucColorR_Static.setValue(KEY.MIN_COLOR_0);
                                ucColorG_Static.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Static.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Static.bDoNotTriggerTextChange = false;

                                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                                ucColorR_Breathing.setValue(KEY.MIN_COLOR_0);
                                ucColorG_Breathing.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Breathing.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                                ucColorR_Reactive.setValue(KEY.MIN_COLOR_0);
                                ucColorG_Reactive.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Reactive.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Reactive.bDoNotTriggerTextChange = false;

                                ucColorR_Comet.bDoNotTriggerTextChange = true;
                                ucColorR_Comet.setValue(KEY.MIN_COLOR_0);
                                ucColorG_Comet.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Comet.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Comet.bDoNotTriggerTextChange = false;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex) { OutputDebugString("[P704][Lighting][LoadEffectSettings_Wheel] Exception: " + ex.Message.ToString()); }
        }

        /// <summary>
        /// Base-zone twin of the wheel loader. It has the same two stages and writes the same
        /// controls, but reads iBaseEffectIndex, iBaseBrightness, the iBaseColor fields and the
        /// LightOff_Base INI key. Because both loaders write into one set of controls, calling them
        /// one after the other leaves the second call's values on screen.
        /// </summary>
        private void LoadEffectSettings_Base()
        {
            try
            {
                // Same null guard: with no profile data the method returns before any control is
                // touched.
                if (m_effectInfo == null) return;

                // Local copy of the base index, so the substitutions below affect only the
                // display.
                int iBaseEffectIndex = m_effectInfo.iBaseEffectIndex;

                // Only an explicit false from the sync checkbox enables the substitution; null
                // does not.
                if (CkSync.IsChecked == false)
                {
                    // Stored 3 or 5 becomes local 1. Example: stored 3 with sync unchecked runs
                    // the switch on 1, while iBaseEffectIndex remains 3.
                    if ((m_effectInfo.iBaseEffectIndex == 3) || (m_effectInfo.iBaseEffectIndex == 5)) // Wave || Comet
                        iBaseEffectIndex = 1;
                }

                // The visibility reset brings back brightness controls hidden by an earlier
                // light-off load of either zone.
                TbBrightness.Visibility = Visibility.Visible;
                LblBrightness.Visibility = Visibility.Visible;

                // The base key must read exactly "Y". Because it is checked after the sync
                // substitution, it overrides it.
                if (IniHelper.getInstance().getConfig("Config ", "LightOff_Base") == "Y")
                {
                    iBaseEffectIndex = 240;
                    // Writes 4 into iBaseBrightness on the shared object, so the value persists
                    // after this call. It maps to the 100 button in any matched brightness ladder.
                    m_effectInfo.iBaseBrightness = 4;
                }

                // Same case table as the wheel loader, with the same combo positions 0 through 7;
                // an unmatched index changes nothing in this stage.
                switch (iBaseEffectIndex)
                {
                    case Constant.LightingEffect.DEF_EFFECT_STATIC:

                        cbEffect.SelectedIndex = 1;

                        // Level ladder over iBaseBrightness: 0 to 3 select 0, 25, 50 and 75, and
                        // any other value selects 100. For example, 3 checks
                        // RBtnStaticBrightness_75.
                        if (m_effectInfo.iBaseBrightness == 0)
                        {
                            RBtnStaticBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 1)
                        {
                            RBtnStaticBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 2)
                        {
                            RBtnStaticBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 3)
                        {
                            RBtnStaticBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            // Levels outside 0 to 3, including the forced 4, end up here.
                            RBtnStaticBrightness_100.IsChecked = true;
                        }
                        break;

                    case Constant.LightingEffect.DEF_EFFECT_BREATHING:

                        cbEffect.SelectedIndex = 2;

                        if (m_effectInfo.iBaseBrightness == 0)
                        {
                            RBtnBreathingBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 1)
                        {
                            RBtnBreathingBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 2)
                        {
                            RBtnBreathingBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 3)
                        {
                            RBtnBreathingBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnBreathingBrightness_100.IsChecked = true;
                        }
                        break;

                    case Constant.LightingEffect.DEF_EFFECT_COLOR_CYCLE:

                        cbEffect.SelectedIndex = 3;

                        if (m_effectInfo.iBaseBrightness == 0)
                        {
                            RBtnColorCycleBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 1)
                        {
                            RBtnColorCycleBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 2)
                        {
                            RBtnColorCycleBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 3)
                        {
                            RBtnColorCycleBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnColorCycleBrightness_100.IsChecked = true;
                        }
                        break;

                    case Constant.LightingEffect.DEF_EFFECT_REACTIVE:

                        cbEffect.SelectedIndex = 4;

                        if (m_effectInfo.iBaseBrightness == 0)
                        {
                            RBtnReactiveBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 1)
                        {
                            RBtnReactiveBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 2)
                        {
                            RBtnReactiveBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 3)
                        {
                            RBtnReactiveBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnReactiveBrightness_100.IsChecked = true;
                        }
                        break;

                    // Wave on the base zone reads the same iSpeed and iDirection as the wheel
                    // zone, so both zones always display one shared speed and direction.
                    case Constant.LightingEffect.DEF_EFFECT_WAVE:

                        cbEffect.SelectedIndex = 5;

                        if (m_effectInfo.iBaseBrightness == 0)
                        {
                            RBtnWaveBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 1)
                        {
                            RBtnWaveBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 2)
                        {
                            RBtnWaveBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 3)
                        {
                            RBtnWaveBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnWaveBrightness_100.IsChecked = true;
                        }

                        // Exact codes again: 9 checks Low, 5 checks Fast, everything else checks
                        // Medium.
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

                        // Direction 0 checks clockwise; any nonzero value checks counterclockwise.
                        if (m_effectInfo.iDirection == 0)
                        {
                            RBtnWaveClockwise.IsChecked = true;
                        }
                        else
                        {
                            RBtnWaveCounterclockwise.IsChecked = true;
                        }
                        break;

                    case Constant.LightingEffect.DEF_EFFECT_COMET:

                        cbEffect.SelectedIndex = 6;

                        if (m_effectInfo.iBaseBrightness == 0)
                        {
                            RBtnCometBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 1)
                        {
                            RBtnCometBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 2)
                        {
                            RBtnCometBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 3)
                        {
                            RBtnCometBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnCometBrightness_100.IsChecked = true;
                        }

                        // Comet direction follows the same zero-versus-nonzero rule.
                        if (m_effectInfo.iDirection == 0)
                        {
                            RBtnCometClockwise.IsChecked = true;
                        }
                        else
                        {
                            RBtnCometCounterclockwise.IsChecked = true;
                        }
                        break;

                    case Constant.LightingEffect.DEF_EFFECT_BATTERY_MODE:

                        cbEffect.SelectedIndex = 7;

                        if (m_effectInfo.iBaseBrightness == 0)
                        {
                            RBtnBattery_ModeBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 1)
                        {
                            RBtnBattery_ModeBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 2)
                        {
                            RBtnBattery_ModeBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iBaseBrightness == 3)
                        {
                            RBtnBattery_ModeBrightness_75.IsChecked = true;
                        }
                        else
                        {
                            RBtnBattery_ModeBrightness_100.IsChecked = true;
                        }
                        break;

                    // Light off selects combo position 0 and hides both brightness controls; no
                    // brightness button is set.
                    case Constant.LightingEffect.DEF_EFFECT_LIGHT_OFF:

                        cbEffect.SelectedIndex = 0;

                        TbBrightness.Visibility = Visibility.Hidden;
                        LblBrightness.Visibility = Visibility.Hidden;
                        break;
                }

                // Gated on the stored base index, so only a stored light-off index skips the color
                // stage.
                if (m_effectInfo.iBaseEffectIndex != Constant.LightingEffect.DEF_EFFECT_LIGHT_OFF)
                {
                    // All three base channels at zero count as no user color and take the preset
                    // branch.
                    if ((m_effectInfo.iBaseColorR != 0) || (m_effectInfo.iBaseColorG != 0) || (m_effectInfo.iBaseColorB != 0)) // User setting
                    {
                        // Falls back to the stored base index when the local one is light off.
                        // Wave, color cycle and battery mode have no color case here either.
                        switch (iBaseEffectIndex == Constant.LightingEffect.DEF_EFFECT_LIGHT_OFF ? m_effectInfo.iBaseEffectIndex : iBaseEffectIndex)
                        {
                            case Constant.LightingEffect.DEF_EFFECT_STATIC:
                                ucColorR_Static.bDoNotTriggerTextChange = true;

                                ucColorR_Static.setValue(m_effectInfo.iBaseColorR);
                                ucColorG_Static.setValue(m_effectInfo.iBaseColorG);
                                ucColorB_Static.setValue(m_effectInfo.iBaseColorB);
                                // Must follow the setValue calls because it parses the text boxes;
                                // a parse failure ends the load in the catch below.
                                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                                ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                                GradientSlider();

                                ucColorR_Static.bDoNotTriggerTextChange = false;
                                break;
                            // Breathing panel: the same raise, set, convert, picker, gradient and
                            // lower sequence as the static case.
                            case Constant.LightingEffect.DEF_EFFECT_BREATHING:
                                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                                ucColorR_Breathing.setValue(m_effectInfo.iBaseColorR);
                                ucColorG_Breathing.setValue(m_effectInfo.iBaseColorG);
                                ucColorB_Breathing.setValue(m_effectInfo.iBaseColorB);
                                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                                ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                                GradientSlider();
                                ucColorR_Breathing.bDoNotTriggerTextChange = false;
                                break;
                            case Constant.LightingEffect.DEF_EFFECT_REACTIVE:
                                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                                ucColorR_Reactive.setValue(m_effectInfo.iBaseColorR);
                                ucColorG_Reactive.setValue(m_effectInfo.iBaseColorG);
                                ucColorB_Reactive.setValue(m_effectInfo.iBaseColorB);
                                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                                ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                                GradientSlider();
                                ucColorR_Reactive.bDoNotTriggerTextChange = false;
                                break;

                            // Comet is the last case that receives the stored base color.
                            case Constant.LightingEffect.DEF_EFFECT_COMET:
                                ucColorR_Comet.bDoNotTriggerTextChange = true;
                                ucColorR_Comet.setValue(m_effectInfo.iBaseColorR);
                                ucColorG_Comet.setValue(m_effectInfo.iBaseColorG);
                                ucColorB_Comet.setValue(m_effectInfo.iBaseColorB);
                                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Comet.TbColor.Text), Convert.ToInt32(ucColorG_Comet.TbColor.Text), Convert.ToInt32(ucColorB_Comet.TbColor.Text));
                                ucColorPicker_Comet.RGBtoHSL(ucColorR_Comet.getValue(), ucColorG_Comet.getValue(), ucColorB_Comet.getValue());
                                GradientSlider();
                                ucColorR_Comet.bDoNotTriggerTextChange = false;
                                break;
                        }
                    }
                    else
                    {
                        // The preset is chosen by the selected profile row, not by the base
                        // effect; unmatched rows leave every color field alone.
                        switch (MainPage.getInstance().LvProfile.SelectedIndex)
                        {
                            // set default RGB settings
                            case KEY.RED:
                                // Red preset goes to all four panels. Each panel's channel writes
                                // are wrapped in raising and lowering the flag on that panel's red
                                // field.
                                ucColorR_Static.bDoNotTriggerTextChange = true;

                                ucColorR_Static.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Static.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Static.setValue(KEY.MIN_COLOR_0);
                                ucColorR_Static.bDoNotTriggerTextChange = false;

                                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                                ucColorR_Breathing.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Breathing.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Breathing.setValue(KEY.MIN_COLOR_0);
                                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                                ucColorR_Reactive.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Reactive.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Reactive.setValue(KEY.MIN_COLOR_0);
                                ucColorR_Reactive.bDoNotTriggerTextChange = false;

                                ucColorR_Comet.bDoNotTriggerTextChange = true;
                                ucColorR_Comet.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Comet.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Comet.setValue(KEY.MIN_COLOR_0);
                                ucColorR_Comet.bDoNotTriggerTextChange = false;
                                break;

                            // Pink preset: R and B at the maximum and G at the minimum, on every
                            // panel.
                            case KEY.PINK:
                                ucColorR_Static.bDoNotTriggerTextChange = true;

                                ucColorR_Static.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Static.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Static.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Static.bDoNotTriggerTextChange = false;

                                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                                ucColorR_Breathing.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Breathing.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Breathing.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                                ucColorR_Reactive.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Reactive.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Reactive.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Reactive.bDoNotTriggerTextChange = false;

                                ucColorR_Comet.bDoNotTriggerTextChange = true;
                                ucColorR_Comet.setValue(KEY.MAX_COLOR_255);
                                ucColorG_Comet.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Comet.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Comet.bDoNotTriggerTextChange = false;
                                break;

                            // Blue preset: only B at the maximum, on every panel.
                            case KEY.BLUE:
                                ucColorR_Static.bDoNotTriggerTextChange = true;

                                ucColorR_Static.setValue(KEY.MIN_COLOR_0);
                                ucColorG_Static.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Static.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Static.bDoNotTriggerTextChange = false;

                                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                                ucColorR_Breathing.setValue(KEY.MIN_COLOR_0);
                                ucColorG_Breathing.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Breathing.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                                ucColorR_Reactive.setValue(KEY.MIN_COLOR_0);
                                ucColorG_Reactive.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Reactive.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Reactive.bDoNotTriggerTextChange = false;

                                ucColorR_Comet.bDoNotTriggerTextChange = true;
                                ucColorR_Comet.setValue(KEY.MIN_COLOR_0);
                                ucColorG_Comet.setValue(KEY.MIN_COLOR_0);
                                ucColorB_Comet.setValue(KEY.MAX_COLOR_255);
                                ucColorR_Comet.bDoNotTriggerTextChange = false;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex) { OutputDebugString("[P704][Lighting][LoadEffectSettings_Base] Exception: " + ex.Message.ToString()); }
        }
    }
}
