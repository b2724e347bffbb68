/*
 * Reads the lighting effect currently stored on the mouse pad and mirrors it into this control's
 * settings buffer and its on-screen controls. LoadEffectSettings clears the buffer, asks the
 * Protocol singleton for the effect info, and copies brightness, speed, pattern and colours into
 * the m_settings entry for the reported effect. It then checks the matching brightness, speed,
 * direction and colour controls on that effect's panel. Breathing colours are partly filled from
 * defaults that depend on the profile selected in MainPage. An effect index of 255 skips the
 * buffer copy, may start the custom effect and selects combo entry 9.
 */
using System;
using System.Timers;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// To reload LED setting from device. (TP_EVENT_EFFECT_INFO)
        /// </summary>
        public void LoadEffectSettings()
        {
            // The whole reload runs inside one try block, so a failure at any step stops the rest
            // of the UI update and ends in the catch at the bottom; controls already changed
            // before the failure keep their new state.
            try
            {
                // The settings buffer is reinitialised before the device is read, so every entry
                // not overwritten below holds its initial values rather than values left from an
                // earlier load.
                SettingBufferInitalize();
                // Clearing the selection first means the later assignment of the device's effect
                // index is a real selection change even when the device reports the same effect
                // that was already shown.
                cbEffect.SelectedIndex = -1;

                // The result is kept in the m_effectInfo field; every later step in this method
                // reads from it rather than querying the device again.
                m_effectInfo = Protocol.getInstance().GetEffectInfo();

                // An index of 255 bypasses the whole copy into m_settings, so for that value the
                // buffer stays exactly as SettingBufferInitalize left it. Every other index is
                // used directly both as the combo position and as the m_settings subscript.
                if (m_effectInfo.iEffectIndex != 255)
                {
                    // From here on cbEffect.SelectedIndex doubles as the subscript into
                    // m_settings, so the entry written below is the one for the device's effect.
                    cbEffect.SelectedIndex = m_effectInfo.iEffectIndex;

                    // Brightness, speed and pattern are copied unchanged; only the colour table
                    // gets effect-specific handling below.
                    m_settings[cbEffect.SelectedIndex].iWhichEffect = m_effectInfo.iEffectIndex;
                    m_settings[cbEffect.SelectedIndex].iBrightness = m_effectInfo.iBrightness;
                    m_settings[cbEffect.SelectedIndex].iSpeed = m_effectInfo.iSpeed;
                    m_settings[cbEffect.SelectedIndex].iLightPattern = m_effectInfo.iLightPattern;
                    // Effect 1 keeps three colour slots: slot 0 is shown by the single-colour
                    // swatch and slots 1 and 2 by the two double-colour swatches in the switch
                    // below. The device only reports the colours of the pattern in use, so the
                    // other slots are filled with fixed defaults.
                    if (m_settings[cbEffect.SelectedIndex].iWhichEffect == 1)
                    {
                        // Pattern 0 takes one colour from the device into slot 0, and slots 1 and
                        // 2 get the fixed pair (255,0,0) and (255,0,255).
                        if (m_settings[cbEffect.SelectedIndex].iLightPattern == 0)
                        {
                            m_settings[cbEffect.SelectedIndex].Color[0, 0] = m_effectInfo.byteSeparateColor[0, 0];
                            m_settings[cbEffect.SelectedIndex].Color[0, 1] = m_effectInfo.byteSeparateColor[0, 1];
                            m_settings[cbEffect.SelectedIndex].Color[0, 2] = m_effectInfo.byteSeparateColor[0, 2];

                            m_settings[cbEffect.SelectedIndex].Color[1, 0] = 255;
                            m_settings[cbEffect.SelectedIndex].Color[1, 1] = 0;
                            m_settings[cbEffect.SelectedIndex].Color[1, 2] = 0;

                            m_settings[cbEffect.SelectedIndex].Color[2, 0] = 255;
                            m_settings[cbEffect.SelectedIndex].Color[2, 1] = 0;
                            m_settings[cbEffect.SelectedIndex].Color[2, 2] = 255;
                        }
                        else if (m_settings[cbEffect.SelectedIndex].iLightPattern == 1)
                        {
                            // The default for slot 0 depends on the profile selected in MainPage:
                            // index 1 gives (255,0,255), index 2 gives (0,0,255), and any other
                            // index, including 0 or no selection, gives (255,0,0).
                            if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                            {
                                m_settings[cbEffect.SelectedIndex].Color[0, 0] = 255;
                                m_settings[cbEffect.SelectedIndex].Color[0, 1] = 0;
                                m_settings[cbEffect.SelectedIndex].Color[0, 2] = 255;
                            }
                            else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                            {
                                m_settings[cbEffect.SelectedIndex].Color[0, 0] = 0;
                                m_settings[cbEffect.SelectedIndex].Color[0, 1] = 0;
                                m_settings[cbEffect.SelectedIndex].Color[0, 2] = 255;
                            }
                            else
                            {
                                m_settings[cbEffect.SelectedIndex].Color[0, 0] = 255;
                                m_settings[cbEffect.SelectedIndex].Color[0, 1] = 0;
                                m_settings[cbEffect.SelectedIndex].Color[0, 2] = 0;
                            }
                            // Under pattern 1 the device's first two colour rows go into slots 1
                            // and 2, while slot 0 gets the profile default chosen just above.
                            m_settings[cbEffect.SelectedIndex].Color[1, 0] = m_effectInfo.byteSeparateColor[0, 0];
                            m_settings[cbEffect.SelectedIndex].Color[1, 1] = m_effectInfo.byteSeparateColor[0, 1];
                            m_settings[cbEffect.SelectedIndex].Color[1, 2] = m_effectInfo.byteSeparateColor[0, 2];

                            m_settings[cbEffect.SelectedIndex].Color[2, 0] = m_effectInfo.byteSeparateColor[1, 0];
                            m_settings[cbEffect.SelectedIndex].Color[2, 1] = m_effectInfo.byteSeparateColor[1, 1];
                            m_settings[cbEffect.SelectedIndex].Color[2, 2] = m_effectInfo.byteSeparateColor[1, 2];
                        }
                        else
                        {
                            // Any pattern other than 0 or 1 brings no usable colour from the
                            // device, so slot 0 gets the profile default and slots 1 and 2 the
                            // same fixed pair used under pattern 0.
                            if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                            {
                                m_settings[cbEffect.SelectedIndex].Color[0, 0] = 255;
                                m_settings[cbEffect.SelectedIndex].Color[0, 1] = 0;
                                m_settings[cbEffect.SelectedIndex].Color[0, 2] = 255;
                            }
                            else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                            {
                                m_settings[cbEffect.SelectedIndex].Color[0, 0] = 0;
                                m_settings[cbEffect.SelectedIndex].Color[0, 1] = 0;
                                m_settings[cbEffect.SelectedIndex].Color[0, 2] = 255;
                            }
                            else
                            {
                                m_settings[cbEffect.SelectedIndex].Color[0, 0] = 255;
                                m_settings[cbEffect.SelectedIndex].Color[0, 1] = 0;
                                m_settings[cbEffect.SelectedIndex].Color[0, 2] = 0;
                            }

                            m_settings[cbEffect.SelectedIndex].Color[1, 0] = 255;
                            m_settings[cbEffect.SelectedIndex].Color[1, 1] = 0;
                            m_settings[cbEffect.SelectedIndex].Color[1, 2] = 0;

                            m_settings[cbEffect.SelectedIndex].Color[2, 0] = 255;
                            m_settings[cbEffect.SelectedIndex].Color[2, 1] = 0;
                            m_settings[cbEffect.SelectedIndex].Color[2, 2] = 255;
                        }
                    }
                    else
                    {
                        // Every effect other than 1 copies the first seven colour rows from the
                        // device, three channels each, into the matching rows of the buffer. For
                        // example, row 2 becomes Color[2,0..2] = byteSeparateColor[2,0..2].
                        for (int i = 0; i < 7; i++)
                        {
                            m_settings[cbEffect.SelectedIndex].Color[i, 0] = m_effectInfo.byteSeparateColor[i, 0];
                            m_settings[cbEffect.SelectedIndex].Color[i, 1] = m_effectInfo.byteSeparateColor[i, 1];
                            m_settings[cbEffect.SelectedIndex].Color[i, 2] = m_effectInfo.byteSeparateColor[i, 2];
                        }
                    }
                }

                // Each case sets up one effect's panel; the case number is the raw effect index,
                // not the combo position, which only differ for 255.
                switch (m_effectInfo.iEffectIndex)
                {
                    // Brightness levels 0 to 3 check the 0, 25, 50 and 75 buttons; any other
                    // value, such as 4 or 9, falls through to the 100 button. Every case below
                    // uses this same mapping.
                    case 0:
                        if (m_effectInfo.iBrightness == 0)
                            RBtnBrightness_0_Static.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 1)
                            RBtnBrightness_25_Static.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 2)
                            RBtnBrightness_50_Static.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 3)
                            RBtnBrightness_75_Static.IsChecked = true;
                        else
                            RBtnBrightness_100_Static.IsChecked = true;

                        // The flag is raised only on the R control, yet the G and B setValue calls
                        // also run while it is up; it is lowered again once the HSL values have
                        // been derived.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 0]);
                        ucColorG_Static.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 1]);
                        ucColorB_Static.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 2]);

                        // The HSL values are derived from what the pickers report back through
                        // getValue after setValue, not from the buffer directly, so they match
                        // whatever the pickers actually hold.
                        SetHSLParamsFromRGB(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());

                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;

                    case 1:
                        if (m_effectInfo.iBrightness == 0)
                            RBtnBrightness_0_Breathing.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 1)
                            RBtnBrightness_25_Breathing.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 2)
                            RBtnBrightness_50_Breathing.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 3)
                            RBtnBrightness_75_Breathing.IsChecked = true;
                        else
                            RBtnBrightness_100_Breathing.IsChecked = true;

                        // Speed is compared against that effect's row of Define.SPEED, column 2
                        // first and then column 1, so a larger value counts as slower. With
                        // hypothetical thresholds of 4 in column 1 and 8 in column 2, a speed of 9
                        // checks Slow, 5 checks Medium and 2 checks Fast. Every case with a speed
                        // setting uses this pattern.
                        if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 2])
                            RBtnSpeedSlow_Breathing.IsChecked = true;
                        else if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 1])
                            RBtnSpeedMedium_Breathing.IsChecked = true;
                        else
                            RBtnSpeedFast_Breathing.IsChecked = true;

                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        if (m_effectInfo.iLightPattern == 0)    // double
                        {
                            RBtnDouble_Breathing.IsChecked = true;
                            RBtnSingle_Breathing.IsChecked = true;
                            // With pattern 0 the picker shows slot 0, which was filled from the
                            // device's first colour row above.
                            ucColorR_Breathing.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 0]);
                            ucColorG_Breathing.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 1]);
                            ucColorB_Breathing.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 2]);
                        }
                        else if (m_effectInfo.iLightPattern == 1)       // single
                        {
                            RBtnSingle_Breathing.IsChecked = true;
                            RBtnDouble_Breathing.IsChecked = true;
                            // With pattern 1 the picker shows slot 1, the first of the two device
                            // colours copied above.
                            ucColorR_Breathing.setValue((float)m_settings[cbEffect.SelectedIndex].Color[1, 0]);
                            ucColorG_Breathing.setValue((float)m_settings[cbEffect.SelectedIndex].Color[1, 1]);
                            ucColorB_Breathing.setValue((float)m_settings[cbEffect.SelectedIndex].Color[1, 2]);
                        }
                        else
                        {
                            // For any other pattern the pickers are not given new values, so they
                            // keep whatever they held before and the HSL step below works from
                            // those.
                            RBtnSingle_Breathing.IsChecked = true;
                            RBtnRandom_Breathing.IsChecked = true;
                        }
                        // m_bColorPicker is set here only, in the case for effect 1, and in none
                        // of the other cases.
                        m_bColorPicker = true;

                        SetHSLParamsFromRGB(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());

                        // All three swatches are painted on every load, whichever pattern is
                        // active, so the buttons for the pattern not in use show the default
                        // colours written into slots 1 and 2 or slot 0 above.
                        RBtnSingleColor_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 0]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 1]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 2])));
                        RBtnDoubleColor01_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 0]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 1]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 2])));
                        RBtnDoubleColor02_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 0]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 1]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 2])));

                        // The flag is lowered only after the swatch brushes are built, so every
                        // programmatic change in this case happens while it is raised.
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;

                    case 2:
                        if (m_effectInfo.iBrightness == 0)
                            RBtnBrightness_0_ColorCycle.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 1)
                            RBtnBrightness_25_ColorCycle.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 2)
                            RBtnBrightness_50_ColorCycle.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 3)
                            RBtnBrightness_75_ColorCycle.IsChecked = true;
                        else
                            RBtnBrightness_100_ColorCycle.IsChecked = true;

                        // The case for effect 2 sets only brightness and speed; its colours are
                        // not pushed into any picker or swatch here.
                        if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 2])
                            RBtnSpeedSlow_ColorCycle.IsChecked = true;
                        else if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 1])
                            RBtnSpeedMedium_ColorCycle.IsChecked = true;
                        else
                            RBtnSpeedFast_ColorCycle.IsChecked = true;
                        break;

                    case 3:
                        if (m_effectInfo.iBrightness == 0)
                            RBtnBrightness_0_Wave.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 1)
                            RBtnBrightness_25_Wave.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 2)
                            RBtnBrightness_50_Wave.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 3)
                            RBtnBrightness_75_Wave.IsChecked = true;
                        else
                            RBtnBrightness_100_Wave.IsChecked = true;

                        // The wave picker shows slot 0, which for this effect came straight from
                        // the device's first colour row.
                        ucColorR_Wave.bDoNotTriggerTextChange = true;
                        ucColorR_Wave.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 0]);
                        ucColorG_Wave.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 1]);
                        ucColorB_Wave.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 2]);

                        SetHSLParamsFromRGB(ucColorR_Wave.getValue(), ucColorG_Wave.getValue(), ucColorB_Wave.getValue());

                        ucColorR_Wave.bDoNotTriggerTextChange = false;

                        if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 2])
                            RBtnSpeedSlow_Wave.IsChecked = true;
                        else if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 1])
                            RBtnSpeedMedium_Wave.IsChecked = true;
                        else
                            RBtnSpeedFast_Wave.IsChecked = true;

                        // The pattern byte packs two values: the quotient by 16 is the
                        // colour-pattern combo index and the remainder picks the direction. For
                        // example, 35 gives combo index 2 and remainder 3, which checks
                        // Counterclockwise; 32 gives index 2 and remainder 0, which checks
                        // Clockwise.
                        int _ModResult = m_effectInfo.iLightPattern % 16;

                        cbColorPattern_Wave.SelectedIndex = m_effectInfo.iLightPattern / 16;

                        if (_ModResult == 0)
                            RBtnClockwise_Wave.IsChecked = true;
                        else
                            RBtnCounterclockwise_Wave.IsChecked = true;

                        // The colour buttons are filled for the pattern index just selected, so
                        // this must run after cbColorPattern_Wave.SelectedIndex is set.
                        FillRadioBtnColor(cbColorPattern_Wave.SelectedIndex);
                        break;

                    case 4:
                        if (m_effectInfo.iBrightness == 0)
                            RBtnBrightness_0_WavePlane.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 1)
                            RBtnBrightness_25_WavePlane.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 2)
                            RBtnBrightness_50_WavePlane.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 3)
                            RBtnBrightness_75_WavePlane.IsChecked = true;
                        else
                            RBtnBrightness_100_WavePlane.IsChecked = true;

                        if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 2])
                            RBtnSpeedSlow_WavePlane.IsChecked = true;
                        else if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 1])
                            RBtnSpeedMedium_WavePlane.IsChecked = true;
                        else
                            RBtnSpeedFast_WavePlane.IsChecked = true;

                        // Patterns 1, 2 and 3 map to Down, Left and Right; 0 and any value not
                        // listed fall back to Up.
                        if (m_effectInfo.iLightPattern == 1)
                            RBtnDown_WavePlane.IsChecked = true;
                        else if (m_effectInfo.iLightPattern == 2)
                            RBtnLeft_WavePlane.IsChecked = true;
                        else if (m_effectInfo.iLightPattern == 3)
                            RBtnRight_WavePlane.IsChecked = true;
                        else
                            RBtnUp_WavePlane.IsChecked = true;
                        break;

                    case 5:
                        if (m_effectInfo.iBrightness == 0)
                            RBtnBrightness_0_Comet.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 1)
                            RBtnBrightness_25_Comet.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 2)
                            RBtnBrightness_50_Comet.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 3)
                            RBtnBrightness_75_Comet.IsChecked = true;
                        else
                            RBtnBrightness_100_Comet.IsChecked = true;

                        // The comet picker shows slot 0, copied from the device's first colour row
                        // above.
                        ucColorR_Comet.bDoNotTriggerTextChange = true;
                        ucColorR_Comet.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 0]);
                        ucColorG_Comet.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 1]);
                        ucColorB_Comet.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 2]);

                        SetHSLParamsFromRGB(ucColorR_Comet.getValue(), ucColorG_Comet.getValue(), ucColorB_Comet.getValue());
                        ucColorR_Comet.bDoNotTriggerTextChange = false;

                        if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 2])
                            RBtnSpeedSlow_Comet.IsChecked = true;
                        else if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 1])
                            RBtnSpeedMedium_Comet.IsChecked = true;
                        else
                            RBtnSpeedFast_Comet.IsChecked = true;

                        // Only 0 and 2 have their own buttons; 1 and every other value check
                        // Counterclockwise.
                        if (m_effectInfo.iLightPattern == 0)
                            RBtnClockwise_Comet.IsChecked = true;
                        else if (m_effectInfo.iLightPattern == 2)
                            RBtnBidirectional_Comet.IsChecked = true;
                        else
                            RBtnCounterclockwise_Comet.IsChecked = true;
                        break;

                    case 6:
                        if (m_effectInfo.iBrightness == 0)
                            RBtnBrightness_0_GlowingYoyo.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 1)
                            RBtnBrightness_25_GlowingYoyo.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 2)
                            RBtnBrightness_50_GlowingYoyo.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 3)
                            RBtnBrightness_75_GlowingYoyo.IsChecked = true;
                        else
                            RBtnBrightness_100_GlowingYoyo.IsChecked = true;

                        if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 2])
                            RBtnSpeedSlow_GlowingYoyo.IsChecked = true;
                        else if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 1])
                            RBtnSpeedMedium_GlowingYoyo.IsChecked = true;
                        else
                            RBtnSpeedFast_GlowingYoyo.IsChecked = true;

                        // Pattern 0 checks Clockwise and every other value checks
                        // Counterclockwise.
                        if (m_effectInfo.iLightPattern == 0)
                            RBtnClockwise_GlowingYoyo.IsChecked = true;
                        else
                            RBtnCounterclockwise_GlowingYoyo.IsChecked = true;
                        break;

                    case 7:
                        if (m_effectInfo.iBrightness == 0)
                            RBtnBrightness_0_Cross.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 1)
                            RBtnBrightness_25_Cross.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 2)
                            RBtnBrightness_50_Cross.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 3)
                            RBtnBrightness_75_Cross.IsChecked = true;
                        else
                            RBtnBrightness_100_Cross.IsChecked = true;

                        // The cross picker shows slot 0; slot 1 is only shown as the second swatch
                        // below.
                        ucColorR_Cross.bDoNotTriggerTextChange = true;
                        ucColorR_Cross.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 0]);
                        ucColorG_Cross.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 1]);
                        ucColorB_Cross.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 2]);

                        SetHSLParamsFromRGB(ucColorR_Cross.getValue(), ucColorG_Cross.getValue(), ucColorB_Cross.getValue());
                        ucColorR_Cross.bDoNotTriggerTextChange = false;

                        if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 2])
                            RBtnSpeedSlow_Cross.IsChecked = true;
                        else if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 1])
                            RBtnSpeedMedium_Cross.IsChecked = true;
                        else
                            RBtnSpeedFast_Cross.IsChecked = true;

                        // The two swatches show slots 0 and 1, both copied from the device's first
                        // two colour rows.
                        RbtnColor01_Cross.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 0]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 1]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 2])));
                        RbtnColor02_Cross.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 0]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 1]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 2])));

                        RbtnColor01_Cross.IsChecked = true; // force to select top color
                        break;

                    case 8:
                        if (m_effectInfo.iBrightness == 0)
                            RBtnBrightness_0_StarryNight.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 1)
                            RBtnBrightness_25_StarryNight.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 2)
                            RBtnBrightness_50_StarryNight.IsChecked = true;
                        else if (m_effectInfo.iBrightness == 3)
                            RBtnBrightness_75_StarryNight.IsChecked = true;
                        else
                            RBtnBrightness_100_StarryNight.IsChecked = true;

                        // The flag is raised before the speed and pattern handling and lowered
                        // only after the HSL step at the end of this case.
                        ucColorR_StarryNight.bDoNotTriggerTextChange = true;

                        if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 2])
                            RBtnSpeedSlow_StarryNight.IsChecked = true;
                        else if (m_effectInfo.iSpeed >= Define.SPEED[m_effectInfo.iEffectIndex, 1])
                            RBtnSpeedMedium_StarryNight.IsChecked = true;
                        else
                            RBtnSpeedFast_StarryNight.IsChecked = true;

                        // The pattern value combines a sky part and a stars part: 0 and 1 leave
                        // the sky off, 16 and 17 turn a single-colour sky on, and the low bit
                        // picks single (even) or random (odd) stars. Any other value changes no
                        // radio button, swatch or picker here.
                        if (m_effectInfo.iLightPattern == 0)
                        {
                            // With the sky off, the picker and the stars swatch both show slot 0.
                            Rbtn_Sky_Off_StarryNight.IsChecked = true;
                            Rbtn_Stars_Single_StarryNight.IsChecked = true;
                            RbtnSingleColor_Stars_StarsStarryNight.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 0]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 1]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 2])));
                            ucColorR_StarryNight.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 0]);
                            ucColorG_StarryNight.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 1]);
                            ucColorB_StarryNight.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 2]);
                        }
                        else if (m_effectInfo.iLightPattern == 1)
                        {
                            // Random stars with the sky off still load slot 0 into the picker, but
                            // no swatch brush is painted.
                            Rbtn_Sky_Off_StarryNight.IsChecked = true;
                            Rbtn_Stars_Random_StarryNight.IsChecked = true;
                            ucColorR_StarryNight.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 0]);
                            ucColorG_StarryNight.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 1]);
                            ucColorB_StarryNight.setValue((float)m_settings[cbEffect.SelectedIndex].Color[0, 2]);
                        }
                        else if (m_effectInfo.iLightPattern == 16)
                        {
                            // With the sky on, slot 1 is the sky colour and slot 0 the stars
                            // colour; the picker shows the sky colour.
                            Rbtn_Sky_Single_StarryNight.IsChecked = true;
                            Rbtn_Stars_Single_StarryNight.IsChecked = true;
                            RbtnSingleColor_Sky_StarsStarryNight.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 0]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 1]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 2])));
                            RbtnSingleColor_Stars_StarsStarryNight.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 0]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 1]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 2])));
                            ucColorR_StarryNight.setValue((float)m_settings[cbEffect.SelectedIndex].Color[1, 0]);
                            ucColorG_StarryNight.setValue((float)m_settings[cbEffect.SelectedIndex].Color[1, 1]);
                            ucColorB_StarryNight.setValue((float)m_settings[cbEffect.SelectedIndex].Color[1, 2]);
                        }
                        else if (m_effectInfo.iLightPattern == 17)
                        {
                            // Random stars with the sky on paint only the sky swatch, and the
                            // picker again shows the sky colour from slot 1.
                            Rbtn_Sky_Single_StarryNight.IsChecked = true;
                            RbtnSingleColor_Sky_StarsStarryNight.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 0]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 1]), Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 2])));
                            Rbtn_Stars_Random_StarryNight.IsChecked = true;
                            ucColorR_StarryNight.setValue((float)m_settings[cbEffect.SelectedIndex].Color[1, 0]);
                            ucColorG_StarryNight.setValue((float)m_settings[cbEffect.SelectedIndex].Color[1, 1]);
                            ucColorB_StarryNight.setValue((float)m_settings[cbEffect.SelectedIndex].Color[1, 2]);
                        }
                        // This runs for every pattern, including values not matched above, in
                        // which case it uses whatever the pickers already held.
                        SetHSLParamsFromRGB(ucColorR_StarryNight.getValue(), ucColorG_StarryNight.getValue(), ucColorB_StarryNight.getValue());

                        ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                        break;

                    case 255:
                        {
                            // For 255 nothing in the panels is touched; the custom effect is
                            // started through MainPage only while m_Lighting_Show is true.
                            if (m_Lighting_Show)
                            {
                                MainPage.getInstance().StartCustomEffect();
                            }
                            break;
                        }

                    // Indexes 9 to 254 leave every panel unchanged, but still reach the combo
                    // assignment below with their raw value.
                    default:
                        {
                            break;
                        }
                }

                // Index 255 is shown as combo entry 9, and ReflashUI runs only for the other
                // indexes. For example, a reported index of 3 selects entry 3 and refreshes the
                // UI, while 255 selects entry 9 without a refresh.
                if (m_effectInfo.iEffectIndex == 255)
                    cbEffect.SelectedIndex = 9;
                else
                {
                    // Setting the same index again here comes after every panel control has been
                    // set, so any selection handling sees the loaded values.
                    cbEffect.SelectedIndex = m_effectInfo.iEffectIndex;
                    ReflashUI();
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are only written to the debug output with this prefix, so the method
                // returns normally and the caller cannot tell whether the reload finished.
                OutputDebugString("[MOUSEPAD][Lighting][LoadEffectSettings] Exception: " + ex.Message.ToString());
            }
        }
    }
}
