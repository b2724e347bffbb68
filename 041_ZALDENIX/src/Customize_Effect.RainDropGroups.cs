/*
 * Turns the Raindrop panel's radio-button choices into per-effect settings, and turns the selected
 * effect's saved settings into the colour rows used for one effect slot. Every handler and the
 * builder read `m_settings[lvEffect.SelectedIndex]`, so an effect must be selected, and that entry
 * must exist, before any of them runs. The three handlers write the colour, brightness and speed
 * choices into that entry or into the shared colour tables, then enable `btnSave`. `inifunction`
 * reads `m_Effect()` and records the effect number in the local copy, in `ProtocolDefine.iEffect`
 * and in `iEffect_Number[iCount]`. It then fills row `iCount` of `iCEColorLevel1`,
 * `iCEColorLevel2` and `iCEBackgroundColor`, and sets the effect's group field, according to that
 * number and the mode buttons of that effect.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Management;

namespace ZALDENIX
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Loads the stored colour of whichever Raindrop swatch is checked into the picker state
        /// and onto that swatch. The sky swatch and the single-stars swatch are handled in turn,
        /// and both can run in one call. The double-stars block comes last and returns after its
        /// first match. Each `(bool)IsChecked` cast throws if a button's `IsChecked` is null, so
        /// the buttons must not be in the indeterminate state.
        /// </summary>
        private void StarsRainDropDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            // Both flags are set before any branch is tested, so they change even when no swatch
            // is checked and nothing else in the method runs.
            Lighting.getInstance().m_bColorPicker = true;
            m_bRainDropColor = false;
            // Save is enabled on every call, whether or not a colour was loaded.
            btnSave.IsEnabled = true;

            // The outer test accepts either the sky mode button or the sky swatch, but the inner
            // test only passes when the swatch itself is checked. Checking only the mode button
            // does nothing here.
            if ((bool)RbtnSingle_SkyRainDrop.IsChecked || (bool)RbtnSingleColor_StarsRainDrop_Sky.IsChecked)
            {
                if ((bool)RbtnSingleColor_StarsRainDrop_Sky.IsChecked)
                {
                    // Choosing the sky swatch also selects single sky mode. If that button was not
                    // already checked, setting `IsChecked` raises its own `Checked` event before
                    // the colour is loaded.
                    RbtnSingle_SkyRainDrop.IsChecked = true;

                    // The stored red, green and blue of the sky colour go into the selected
                    // effect's `m_colorR`, `m_colorG` and `m_colorB` entries through `setValue`.
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2]);

                    // This writes the background row at `lvEffect.SelectedIndex`. `inifunction`
                    // writes the same table at row `iCount`, so the two only meet when those
                    // indices are equal.
                    iCEBackgroundColor[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0];
                    iCEBackgroundColor[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1];
                    iCEBackgroundColor[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2];

                    // The same three components are passed to `SetHSLParamsFromRGB` and painted on
                    // the swatch's template part named "Rect". Each component must lie in 0–255,
                    // or `Convert.ToByte` throws `OverflowException`. The template must be applied
                    // and must contain a `Rectangle` with that name, otherwise the `as` cast
                    // yields null and setting `Fill` throws.
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0], m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1], m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2]);
                    (RbtnSingleColor_StarsRainDrop_Sky.Template.FindName("Rect", RbtnSingleColor_StarsRainDrop_Sky)
                        as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0]),
                                                                   Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1]),
                                                                   Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2])));
                }
            }

            // The single-stars swatch follows the sky pattern but targets `RainDrop_Stars_Single`
            // and colour level one. Because nothing returns after the sky block, both blocks run
            // when both swatches are checked, and the later `setValue` and `SetHSLParamsFromRGB`
            // calls overwrite the sky values.
            if ((bool)RbtnSingle_StarsRainDrop.IsChecked || (bool)RbtnSingleColor_StarsRainDrop_Stars.IsChecked)
            {
                if ((bool)RbtnSingleColor_StarsRainDrop_Stars.IsChecked)
                {
                    // Selects single-stars mode, which raises that button's `Checked` event if it
                    // was unchecked.
                    RbtnSingle_StarsRainDrop.IsChecked = true;

                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2]);

                    // Level one is written at the selected-effect row, the same table that
                    // `inifunction` fills from `RainDrop_Stars_Single` when single stars is
                    // chosen.
                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2];

                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2]);
                    (RbtnSingleColor_StarsRainDrop_Stars.Template.FindName("Rect", RbtnSingleColor_StarsRainDrop_Stars)
                        as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0]),
                                                                   Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1]),
                                                                   Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2])));
                }
            }

            // The double-stars block is entered for the mode button or for either of its two
            // swatches, but only a checked swatch loads a colour.
            if ((bool)RbtnDouble_StarsRainDrop.IsChecked ||
                (bool)RbtnDoubleColor01_StarsRainDrop.IsChecked ||
                (bool)RbtnDoubleColor02_StarsRainDrop.IsChecked)
            {
                // First colour of the pair. Its values go to level one, the same slot that single
                // stars uses.
                if ((bool)RbtnDoubleColor01_StarsRainDrop.IsChecked)
                {
                    RbtnDouble_StarsRainDrop.IsChecked = true;

                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2]);

                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2];

                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2]);
                    (RbtnDoubleColor01_StarsRainDrop.Template.FindName("Rect", RbtnDoubleColor01_StarsRainDrop)
                        as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0]),
                                                                   Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1]),
                                                                   Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2])));
                    // Returning here means the second swatch is never examined, so when both
                    // double swatches are checked only the first colour is loaded.
                    return;
                }
                // Second colour of the pair. It is reached only when the first swatch is not
                // checked.
                if ((bool)RbtnDoubleColor02_StarsRainDrop.IsChecked)
                {
                    // Selects double-stars mode, with the same event side effect as the other mode
                    // assignments.
                    RbtnDouble_StarsRainDrop.IsChecked = true;

                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2]);

                    // The second colour fills level two at the selected-effect row. This matches
                    // the level-two source that `inifunction` uses for Raindrop in double mode.
                    iCEColorLevel2[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0];
                    iCEColorLevel2[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1];
                    iCEColorLevel2[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2];

                    // The components are handed to `SetHSLParamsFromRGB` and painted on this
                    // swatch's "Rect". The same 0–255 rule and template requirement apply.
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2]);
                    (RbtnDoubleColor02_StarsRainDrop.Template.FindName("Rect", RbtnDoubleColor02_StarsRainDrop)
                        as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0]),
                                                                   Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1]),
                                                                   Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2])));
                    // This is the last statement of the block, so the method would end here
                    // anyway.
                    return;
                }
            }
        }

        /// <summary>
        /// Stores the checked brightness option in the selected effect's `byteBrightness` and
        /// enables save. If no option is checked, the stored value stays as it was.
        /// </summary>
        private void RainDropBrightness_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            // The five checks are separate `if` statements, not a chain. If more than one button
            // were checked, the last one tested (100) would decide the value.
            if ((bool)RBtnRainDropBrightness_0.IsChecked)
            {
                // The off option writes a literal 0, while the other levels take the
                // `Brightness_25`, `Brightness_50`, `Brightness_75` and `Brightness_100` members.
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            }

            if ((bool)RBtnRainDropBrightness_25.IsChecked)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            }

            if ((bool)RBtnRainDropBrightness_50.IsChecked)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            }

            if ((bool)RBtnRainDropBrightness_75.IsChecked)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            }

            if ((bool)RBtnRainDropBrightness_100.IsChecked)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
            }
        }

        /// <summary>
        /// Maps the three duration buttons to an `iSpeed` value on the selected effect and enables
        /// save. With none checked, `iSpeed` is left unchanged.
        /// </summary>
        private void RainDropSpeed_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            // Short, medium and long give 6, 9 and 13. As with brightness, the tests are
            // independent, so a later checked button would override an earlier one.
            if ((bool)RbtnSpeedShort_DURATION_RainDrop.IsChecked)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 6;
            }
            if ((bool)RbtnSpeedMedium_DURATION_RainDrop.IsChecked)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 9;
            }

            if ((bool)RbtnSpeedLong_DURATION_RainDrop.IsChecked)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 13;
            }
        }

        /// <summary>
        /// Builds the colour data of effect slot `iCount` from the settings of the currently
        /// selected list entry. The effect number comes from `m_Effect()` rather than from the
        /// `iEffect` argument whenever that call returns 0–9. Row `iCount` must be within the
        /// bounds of `iEffect_Number`, `iEffect_Group` and the three colour tables.
        /// </summary>
        private void inifunction(int iProfile, int iEffect, int iCount)
        {           
            // `m_Effect()` is called again for each test until one matches. A match copies the
            // number into the local `iEffect`, `ProtocolDefine.iEffect` and
            // `iEffect_Number[iCount]`. For example, a return of 7 sets all three to 7 and runs
            // the Quicksand case. A return of 12 matches nothing: the static field and the array
            // keep their old values, and the switch uses whatever `iEffect` the caller passed.
            if (m_Effect() == 0)
            {
                iEffect = 0;
                ProtocolDefine.iEffect = 0;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 1)
            {
                iEffect = 1;
                ProtocolDefine.iEffect = 1;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 2)
            {
                iEffect = 2;
                ProtocolDefine.iEffect = 2;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 4)
            {
                iEffect = 4;
                ProtocolDefine.iEffect = 4;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 5)
            {
                iEffect = 5;
                ProtocolDefine.iEffect = 5;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 3)
            {
                iEffect = 3;
                ProtocolDefine.iEffect = 3;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 6)
            {
                iEffect = 6;
                ProtocolDefine.iEffect = 6;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 7)
            {
                iEffect = 7;
                ProtocolDefine.iEffect = 7;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 8)
            {
                iEffect = 8;
                ProtocolDefine.iEffect = 8;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 9)
            {
                iEffect = 9;
                ProtocolDefine.iEffect = 9;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }

            // Each case records the selected list index in that effect's group field and in
            // `iEffect_Group[iCount]`, then fills the colour rows for slot `iCount`. Any colour
            // entry a case does not assign keeps its previous value.
            switch (iEffect)
            {
                #region Static
                case 0: //Static
                    // Static stores the list index plus one, while every other case stores the
                    // index itself. With entry 2 selected, Static records group 3 and Breathing
                    // would record 2.
                    iStatic_Group = lvEffect.SelectedIndex + 1;
                    iEffect_Group[iCount] = iStatic_Group;

                    // Static uses one colour from `iColor`. Level two and the background are
                    // cleared to zero, so no data from an earlier use of this row remains.
                    iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].iColor[0];
                    iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].iColor[1];
                    iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].iColor[2];

                    iCEColorLevel2[iCount, 0] = 0x00;
                    iCEColorLevel2[iCount, 1] = 0x00;
                    iCEColorLevel2[iCount, 2] = 0x00;

                    iCEBackgroundColor[iCount, 0] = 0x00;
                    iCEBackgroundColor[iCount, 1] = 0x00;
                    iCEBackgroundColor[iCount, 2] = 0x00;

                    break;
                #endregion
                #region Breathing
                case 1: //Breathing
                    // Breathing records the plain list index as its group.
                    iBreath_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iBreath_Group;

                    // Single mode uses `BreathingColor_Single` as level one and clears level two
                    // and the background.
                    if ((bool)RbtnSingle_Breathing.IsChecked)
                    {
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2];

                        iCEColorLevel2[iCount, 0] = 0x00;
                        iCEColorLevel2[iCount, 1] = 0x00;
                        iCEColorLevel2[iCount, 2] = 0x00;

                        iCEBackgroundColor[iCount, 0] = 0x00;
                        iCEBackgroundColor[iCount, 1] = 0x00;
                        iCEBackgroundColor[iCount, 2] = 0x00;
                    }
                    else if ((bool)RbtnDouble_Breathing.IsChecked)
                    {
                        // Double mode puts the first and second breathing colours into levels one
                        // and two. The background is still cleared.
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2];

                        iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0];
                        iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1];
                        iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2];

                        iCEBackgroundColor[iCount, 0] = 0x00;
                        iCEBackgroundColor[iCount, 1] = 0x00;
                        iCEBackgroundColor[iCount, 2] = 0x00;
                    }
                    // If neither breathing mode button is checked, only the group is recorded and
                    // all three colour rows keep their earlier contents.
                    break;
                #endregion
                #region Colorcycle
                case 2: //Colorcycle
                    // Colour cycle takes no user colours, so all nine components of slot `iCount`
                    // are set to zero.
                    iColorcycle_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iColorcycle_Group;
                    iCEColorLevel1[iCount, 0] = 0x00;
                    iCEColorLevel1[iCount, 1] = 0x00;
                    iCEColorLevel1[iCount, 2] = 0x00;

                    iCEColorLevel2[iCount, 0] = 0x00;
                    iCEColorLevel2[iCount, 1] = 0x00;
                    iCEColorLevel2[iCount, 2] = 0x00;

                    iCEBackgroundColor[iCount, 0] = 0x00;
                    iCEBackgroundColor[iCount, 1] = 0x00;
                    iCEBackgroundColor[iCount, 2] = 0x00;
                    iCount++;
                    break;
                #endregion
                #region Wave
                case 4: //Wave
                    // Wave takes level one from the `ucColorR_Wave`, `ucColorG_Wave` and
                    // `ucColorB_Wave` controls rather than from `m_settings`. It leaves level two
                    // and the background unchanged.
                    iWave_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iWave_Group;

                    iCEColorLevel1[iCount, 0] = ucColorR_Wave.getValue();
                    iCEColorLevel1[iCount, 1] = ucColorG_Wave.getValue();
                    iCEColorLevel1[iCount, 2] = ucColorB_Wave.getValue();
                    break;
                #endregion
                #region Ripple
                case 5: //Ripple
                    // Ripple follows the Wave pattern with its own three controls and also writes
                    // only level one.
                    iRipple_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iRipple_Group;

                    iCEColorLevel1[iCount, 0] = ucColorR_Ripple.getValue();
                    iCEColorLevel1[iCount, 1] = ucColorG_Ripple.getValue();
                    iCEColorLevel1[iCount, 2] = ucColorB_Ripple.getValue();
                    break;
                #endregion
                #region Reactive
                case 3: //Reactive
                    // Reactive mirrors Breathing. The single colour or the double pair comes from
                    // the `ReactiveColor_*` fields, and unused levels are zeroed.
                    iReactive_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iReactive_Group;

                    if ((bool)RbtnSingle_Reactive.IsChecked)
                    {
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2];

                        iCEColorLevel2[iCount, 0] = 0x00;
                        iCEColorLevel2[iCount, 1] = 0x00;
                        iCEColorLevel2[iCount, 2] = 0x00;

                        iCEBackgroundColor[iCount, 0] = 0x00;
                        iCEBackgroundColor[iCount, 1] = 0x00;
                        iCEBackgroundColor[iCount, 2] = 0x00;
                    }
                    else if ((bool)RbtnDouble_Reactive.IsChecked)
                    {
                        // In double mode the first reactive colour goes to level one and the
                        // second to level two.
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2];

                        iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0];
                        iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1];
                        iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2];

                        iCEBackgroundColor[iCount, 0] = 0x00;
                        iCEBackgroundColor[iCount, 1] = 0x00;
                        iCEBackgroundColor[iCount, 2] = 0x00;
                    }
                    // With neither reactive mode checked, only the group is stored.
                    break;
                #endregion
                #region StarryNight
                case 6: //StarryNight
                    // Starry Night sets the background and the stars separately. The sky gets the
                    // stored colour in single sky mode and zero in every other case.
                    iStarrynight_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iStarrynight_Group;

                    if ((bool)RbtnSingle_SkyStarryNight.IsChecked)
                    {
                        iCEBackgroundColor[iCount, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0];
                        iCEBackgroundColor[iCount, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1];
                        iCEBackgroundColor[iCount, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2];
                    }
                    else
                    {
                        iCEBackgroundColor[iCount, 0] = 0x00;
                        iCEBackgroundColor[iCount, 1] = 0x00;
                        iCEBackgroundColor[iCount, 2] = 0x00;
                    }

                    // Single stars sets only level one, so level two keeps its earlier value.
                    // Double stars sets both levels from the two stored colours. If neither is
                    // checked, both levels are left untouched.
                    if ((bool)RbtnSingle_StarsStarryNight.IsChecked)
                    {
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2];
                    }
                    else if ((bool)RbtnDouble_StarsStarryNight.IsChecked)
                    {
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2];

                        iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0];
                        iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1];
                        iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2];
                    }
                    break;
                #endregion
                #region Quicksand
                case 7: //Quicksand
                    // Quicksand does not use the per-slot tables. It fills six three-component row
                    // arrays that are not indexed by `iCount`, so each call overwrites the
                    // previous Quicksand rows.
                    iQuicksand_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iQuicksand_Group;

                    if ((bool)RbtnSingle_Quicksand.IsChecked)
                    {
                        // In single mode the six stored Quicksand colours are copied row by row
                        // into `iColorSandRow1` through `iColorSandRow6`.
                        iColorSandRow1[0] = m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0];
                        iColorSandRow1[1] = m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1];
                        iColorSandRow1[2] = m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2];

                        iColorSandRow2[0] = m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0];
                        iColorSandRow2[1] = m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1];
                        iColorSandRow2[2] = m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2];

                        iColorSandRow3[0] = m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0];
                        iColorSandRow3[1] = m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1];
                        iColorSandRow3[2] = m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2];

                        iColorSandRow4[0] = m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0];
                        iColorSandRow4[1] = m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1];
                        iColorSandRow4[2] = m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2];

                        iColorSandRow5[0] = m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0];
                        iColorSandRow5[1] = m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1];
                        iColorSandRow5[2] = m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2];

                        iColorSandRow6[0] = m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0];
                        iColorSandRow6[1] = m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1];
                        iColorSandRow6[2] = m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2];
                    }
                    else
                    {
                        // In any other mode all eighteen row components are zeroed by chained
                        // assignment.
                        iColorSandRow1[0] = iColorSandRow1[1] = iColorSandRow1[2] = 0x00;
                        iColorSandRow2[0] = iColorSandRow2[1] = iColorSandRow2[2] = 0x00;
                        iColorSandRow3[0] = iColorSandRow3[1] = iColorSandRow3[2] = 0x00;
                        iColorSandRow4[0] = iColorSandRow4[1] = iColorSandRow4[2] = 0x00;
                        iColorSandRow5[0] = iColorSandRow5[1] = iColorSandRow5[2] = 0x00;
                        iColorSandRow6[0] = iColorSandRow6[1] = iColorSandRow6[2] = 0x00;
                    }
                    break;
                #endregion
                #region Current
                case 8: //Current
                    // Current follows the Starry Night layout: a background colour from
                    // `Current_Sky` in single sky mode, and star colours from the
                    // `Current_Stars_*` fields.
                    iCurrent_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iCurrent_Group;

                    if ((bool)RbtnSingle_SkyCurrent.IsChecked)
                    {
                        iCEBackgroundColor[iCount, 0] = m_settings[lvEffect.SelectedIndex].Current_Sky[0];
                        iCEBackgroundColor[iCount, 1] = m_settings[lvEffect.SelectedIndex].Current_Sky[1];
                        iCEBackgroundColor[iCount, 2] = m_settings[lvEffect.SelectedIndex].Current_Sky[2];
                    }
                    else
                    {
                        iCEBackgroundColor[iCount, 0] = 0x00;
                        iCEBackgroundColor[iCount, 1] = 0x00;
                        iCEBackgroundColor[iCount, 2] = 0x00;
                    }

                    // Single stars fills only level one. Double stars fills levels one and two
                    // from the two stored Current colours.
                    if ((bool)RbtnSingle_StarsCurrent.IsChecked)
                    {
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].Current_Stars_Single[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].Current_Stars_Single[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].Current_Stars_Single[2];
                    }
                    else if ((bool)RbtnDouble_StarsCurrent.IsChecked)
                    {
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[2];

                        iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[0];
                        iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[1];
                        iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[2];
                    }
                    break;
                #endregion
                #region Raindrop
                case 9: //Raindrop
                    // Raindrop reads the same `RainDrop_*` settings that
                    // `StarsRainDropDoubleColor_Checked` edits, but writes them to row `iCount`
                    // instead of the selected-index row.
                    iRainDrop_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iRainDrop_Group;

                    // Single sky mode gives the background the stored sky colour; otherwise the
                    // background is zero.
                    if ((bool)RbtnSingle_SkyRainDrop.IsChecked)
                    {
                        iCEBackgroundColor[iCount, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0];
                        iCEBackgroundColor[iCount, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1];
                        iCEBackgroundColor[iCount, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2];
                    }
                    else
                    {
                        iCEBackgroundColor[iCount, 0] = 0x00;
                        iCEBackgroundColor[iCount, 1] = 0x00;
                        iCEBackgroundColor[iCount, 2] = 0x00;
                    }

                    // Single stars writes only level one. Double stars writes the first and second
                    // stored colours to levels one and two. With neither checked, both levels keep
                    // their old values.
                    if ((bool)RbtnSingle_StarsRainDrop.IsChecked)
                    {
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2];
                    }
                    else if ((bool)RbtnDouble_StarsRainDrop.IsChecked)
                    {
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2];

                        iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0];
                        iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1];
                        iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2];
                    }
                    break;
                #endregion
                // This case is reached only when `iEffect` falls outside 0–9, which can only
                // happen when `m_Effect()` also returned a number outside that range.
                default:
                    // No colour or group entry is written for this slot. The only effect is a
                    // debug string sent to the debugger output.
                    OutputDebugString("[ZALDENIX] Customize no Effect color");
                    break;
            }
        }

    }
}
