/*
 * Keeps the effect editor's per-slot state in step with its controls. That state is the list of
 * added effects, each with a stored effect id, a key mask and settings, plus a grid of key
 * checkboxes of Customize_Effect.COL columns by 8 rows. A slot's position in lvEffect indexes
 * m_iEffectId, m_bCheckedKey, m_settings and the parallel color-control lists m_colorPicker,
 * m_colorR, m_colorG and m_colorB. Removing a slot releases its keys and shifts every later slot
 * down by one, and adding a slot appends that effect type's color controls. Loading reads the
 * selected slot's stored values back into sliders and radio buttons, and group checkboxes are
 * cleared when their keys are no longer all checked. Effect ids 0 to 7 stand for Static,
 * Breathing, Color Cycle, Reactive, Wave, Ripple, Starry Night and Quicksand throughout.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Claymore
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Deletes effect slot iSelectedIndex. It first frees every key that slot had claimed, then
        /// closes the gap so that slot k+1 becomes slot k for all k at or after the removed index,
        /// and leaves the final slot empty.
        /// </summary>
        private void EmptyEffectArray(int iSelectedIndex)
        {
            ((ListViewItem)lvAddEffect.Items[0]).IsEnabled = true;

            // Walks the whole key grid and touches only keys marked in the removed slot's mask.
            // Keys owned by other slots keep their checkbox state and enabled flag.
            for (int i = 0; i < Customize_Effect.COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if (m_bCheckedKey[iSelectedIndex, i, j] == true)
                    {
                        // The released key's cell in the shared selection array is reset to 254,
                        // and the removed slot's mask bit is cleared.
                        m_byteSelectEffectArray[i, j] = 254;
                        m_bCheckedKey[iSelectedIndex, i, j] = false;
                        ckKey[i, j].IsChecked = false;
                        // Re-enabling the checkbox lets the freed key be chosen again.
                        // SetMultiStaticColor skips disabled keys, so this also brings the key
                        // back into its color writes.
                        ckKey[i, j].IsEnabled = true;
                    }
                }
            }

            // Shifts effect ids left from the removed index. Example: ids [0, 4, 5, -1, ...] with
            // slot 1 removed become [0, 5, -1, ..., -1]. Writing back in the same loop is fine
            // because element i+1 is read before iteration i+1 overwrites it.
            int[] m_iEffectIdTemp = new int[EFFECT_SIZE];
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                if (i < iSelectedIndex)
                {
                    m_iEffectIdTemp[i] = m_iEffectId[i];
                }
                else
                {
                    // Nothing lies past the end to shift in, so the last slot is marked empty with
                    // -1.
                    if (i + 1 >= EFFECT_SIZE)
                    {
                        m_iEffectIdTemp[i] = -1;
                    }
                    else
                    {
                        m_iEffectIdTemp[i] = m_iEffectId[i + 1];
                    }
                }
                m_iEffectId[i] = m_iEffectIdTemp[i];
            }

            // Applies the same left shift to the three-dimensional key masks, slot by slot, and
            // clears the last slot's mask. The removed slot's own mask was already cleared above,
            // and here it is overwritten by the next slot's mask.
            bool[, ,] bCheckedKeyTemp = new bool[EFFECT_SIZE, Customize_Effect.COL, 8];
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                for (int j = 0; j < Customize_Effect.COL; j++)
                {
                    for (int k = 0; k < 8; k++)
                    {
                        if (i < iSelectedIndex)
                        {
                            bCheckedKeyTemp[i, j, k] = m_bCheckedKey[i, j, k];
                        }
                        else
                        {
                            if (i + 1 >= EFFECT_SIZE)
                            {
                                bCheckedKeyTemp[i, j, k] = false;
                            }
                            else
                            {
                                bCheckedKeyTemp[i, j, k] = m_bCheckedKey[i + 1, j, k];
                            }
                        }
                        m_bCheckedKey[i, j, k] = bCheckedKeyTemp[i, j, k];
                    }
                }
            }
        }

        /// <summary>
        /// Appends the color picker and the R, G and B controls that belong to the effect type
        /// chosen in lvAddEffect. Each list grows by one entry per added slot, so entry k in every
        /// list serves slot k, and LoadSettings reads them by lvEffect.SelectedIndex.
        /// </summary>
        private void AddColorPicker(ListView listView)
        {
            // Stays -1 when the selected text matches none of the localized names. In that case
            // the switch below appends nothing.
            int index = -1;
            // The selected value's text is tested for each localized effect name by substring, in
            // the order written here. The first name it contains decides the index.
            if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
            {
                index = 0;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
            {
                index = 1;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
            {
                index = 2;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
            {
                index = 4;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
            {
                index = 5;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")))
            {
                index = 3;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")))
            {
                index = 6;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")))
            {
                index = 7;
            }
            // The case numbers follow the effect-id scheme, not the test order above. Reactive is
            // 3, while Wave and Ripple are 4 and 5, matching the cases in LoadSettings.
            switch (index)
            {
                case 0:
                    // All four lists get the same effect's controls together, so that their
                    // positions never drift apart.
                    m_colorPicker.Add(ucColorPicker_Static);
                    m_colorR.Add(ucColorR_Static);
                    m_colorG.Add(ucColorG_Static);
                    m_colorB.Add(ucColorB_Static);
                    break;
                case 1:
                    m_colorPicker.Add(ucColorPicker_Breathing);
                    m_colorR.Add(ucColorR_Breathing);
                    m_colorG.Add(ucColorG_Breathing);
                    m_colorB.Add(ucColorB_Breathing);
                    break;
                case 2:
                    m_colorPicker.Add(ucColorPicker_ColorCycle);
                    m_colorR.Add(ucColorR_ColorCycle);
                    m_colorG.Add(ucColorG_ColorCycle);
                    m_colorB.Add(ucColorB_ColorCycle);
                    break;
                case 4:
                    m_colorPicker.Add(ucColorPicker_Wave);
                    m_colorR.Add(ucColorR_Wave);
                    m_colorG.Add(ucColorG_Wave);
                    m_colorB.Add(ucColorB_Wave);
                    break;
                case 5:
                    m_colorPicker.Add(ucColorPicker_Ripple);
                    m_colorR.Add(ucColorR_Ripple);
                    m_colorG.Add(ucColorG_Ripple);
                    m_colorB.Add(ucColorB_Ripple);
                    break;
                case 3:
                    m_colorPicker.Add(ucColorPicker_Reactive);
                    m_colorR.Add(ucColorR_Reactive);
                    m_colorG.Add(ucColorG_Reactive);
                    m_colorB.Add(ucColorB_Reactive);
                    break;
                case 6:
                    m_colorPicker.Add(ucColorPicker_StarryNight);
                    m_colorR.Add(ucColorR_StarryNight);
                    m_colorG.Add(ucColorG_StarryNight);
                    m_colorB.Add(ucColorB_StarryNight);
                    break;
                case 7:
                    m_colorPicker.Add(ucColorPicker_Quicksand);
                    m_colorR.Add(ucColorR_Quicksand);
                    m_colorG.Add(ucColorG_Quicksand);
                    m_colorB.Add(ucColorB_Quicksand);
                    break;
            }
        }

        /// <summary>
        /// Loads the stored settings of the slot selected in lvEffect into the color sliders and
        /// the option radio buttons for effect iEffectId. The slider controls and the settings are
        /// both indexed by that slot position, so the selection must already point at the slot
        /// being loaded.
        /// </summary>
        private void LoadSettings(int iEffectId)
        {
            // Color Cycle (id 2) has no color to load, so only its speed is set in the switch
            // below.
            if (iEffectId != 2)
            {
                if (iEffectId == 6)
                {
                    // Starry Night stores a sky color and a star color. The two blocks run in
                    // order because the first one checks the radio button that the second one
                    // tests.
                    rbSkyColor_StarryNight.IsChecked = true;
                    if (rbSkyColor_StarryNight.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iBackground[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iBackground[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iBackground[2]);
                        // Checking the star-color radio here is what lets the next block run.
                        rbStarColor_StarryNight.IsChecked = true;
                    }
                    if (rbStarColor_StarryNight.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[2]);
                        // The sliders are left holding the star color from iColor, and the
                        // star-color radio ends unchecked.
                        rbStarColor_StarryNight.IsChecked = false;
                    }
                }
                else if (iEffectId == 7)
                {
                    // Quicksand stores six row colors. Each block loads one row into the same
                    // sliders and checks the next row's radio, so rows 1 to 6 are visited in turn.
                    rbColorRow1_Quicksand.IsChecked = true;
                    if (rbColorRow1_Quicksand.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow1[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow1[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow1[2]);
                        rbColorRow2_Quicksand.IsChecked = true;
                    }
                    if (rbColorRow2_Quicksand.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow2[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow2[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow2[2]);
                        rbColorRow3_Quicksand.IsChecked = true;
                    }
                    if (rbColorRow3_Quicksand.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow3[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow3[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow3[2]);
                        rbColorRow4_Quicksand.IsChecked = true;
                    }
                    if (rbColorRow4_Quicksand.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow4[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow4[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow4[2]);
                        rbColorRow5_Quicksand.IsChecked = true;
                    }
                    if (rbColorRow5_Quicksand.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow5[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow5[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow5[2]);
                        rbColorRow6_Quicksand.IsChecked = true;
                    }
                    if (rbColorRow6_Quicksand.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow6[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow6[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow6[2]);
                        // After the chain, the sliders hold row 6's color and the row 6 radio is
                        // unchecked.
                        rbColorRow6_Quicksand.IsChecked = false;
                    }
                }
                else
                {
                    // Every other effect, Static included, has one color stored in iColor with R,
                    // G and B at indices 0, 1 and 2.
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[2]);
                }
            }

            // Sets the option radios per effect. Static (0) has no case because its only setting
            // is the color loaded above.
            switch (iEffectId)
            {
                case 1:
                    // Speed is stored as 0, 1 or 2 for slow, normal or fast. Any other value
                    // leaves the speed radios as they were.
                    if (m_settings[lvEffect.SelectedIndex].iSpeed == 0)
                    {
                        rbSpeed_Slow_Breathing.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 1)
                    {
                        rbSpeed_Normal_Breathing.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 2)
                    {
                        rbSpeed_Fast_Breathing.IsChecked = true;
                    }
                    break;
                case 2:
                    if (m_settings[lvEffect.SelectedIndex].iSpeed == 0)
                    {
                        rbSpeed_Slow_ColorCycle.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 1)
                    {
                        rbSpeed_Normal_ColorCycle.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 2)
                    {
                        rbSpeed_Fast_ColorCycle.IsChecked = true;
                    }
                    break;
                case 4:
                    // Wave type 0 selects a single color, and 1 selects the color pattern.
                    if (m_settings[lvEffect.SelectedIndex].iType1_ColorOrPattern == 0)
                    {
                        rbColor_Wave.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iType1_ColorOrPattern == 1)
                    {
                        rbColorPattern_Wave.IsChecked = true;
                    }
                    if (m_settings[lvEffect.SelectedIndex].iSpeed == 0)
                    {
                        rbSpeed_Slow_Wave.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 1)
                    {
                        rbSpeed_Normal_Wave.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 2)
                    {
                        rbSpeed_Fast_Wave.IsChecked = true;
                    }
                    // Direction codes are 0 for right, 1 for left, 2 for down and 3 for up.
                    // Unlisted values change no radio.
                    if (m_settings[lvEffect.SelectedIndex].iDirection == 0)
                    {
                        rbDirection_Right_Wave.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iDirection == 1)
                    {
                        rbDirection_Left_Wave.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iDirection == 2)
                    {
                        rbDirection_Down_Wave.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iDirection == 3)
                    {
                        rbDirection_Up_Wave.IsChecked = true;
                    }
                    break;
                case 5:
                    // Ripple type 0 uses the stored color, and 1 uses random colors.
                    if (m_settings[lvEffect.SelectedIndex].iType2_ColorOrRandom == 0)
                    {
                        rbColor_Ripple.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iType2_ColorOrRandom == 1)
                    {
                        rbRandom_Ripple.IsChecked = true;
                    }
                    if (m_settings[lvEffect.SelectedIndex].iSpeed == 0)
                    {
                        rbSpeed_Slow_Ripple.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 1)
                    {
                        rbSpeed_Normal_Ripple.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 2)
                    {
                        rbSpeed_Fast_Ripple.IsChecked = true;
                    }
                    break;
                case 3:
                    if (m_settings[lvEffect.SelectedIndex].iSpeed == 0)
                    {
                        rbSpeed_Slow_Reactive.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 1)
                    {
                        rbSpeed_Normal_Reactive.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 2)
                    {
                        rbSpeed_Fast_Reactive.IsChecked = true;
                    }
                    break;
                case 6:
                    // iType3 set to 0 turns the sky on and 1 turns it off. iType4 set to 0 means
                    // star on and 1 means random.
                    if (m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff == 0)
                    {
                        rbSkyOn_StarryNight.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff == 1)
                    {
                        rbSkyOff_StarryNight.IsChecked = true;
                    }
                    if (m_settings[lvEffect.SelectedIndex].iType4_StarOnOrRandom == 0)
                    {
                        rbStarOn_StarryNight.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iType4_StarOnOrRandom == 1)
                    {
                        rbStarRandom_StarryNight.IsChecked = true;
                    }
                    if (m_settings[lvEffect.SelectedIndex].iSpeed == 0)
                    {
                        rbSpeed_Slow_StarryNight.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 1)
                    {
                        rbSpeed_Normal_StarryNight.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 2)
                    {
                        rbSpeed_Fast_StarryNight.IsChecked = true;
                    }
                    break;
                case 7:
                    // Quicksand shares the color-or-random field with Ripple, using the same 0 and
                    // 1 meanings.
                    if (m_settings[lvEffect.SelectedIndex].iType2_ColorOrRandom == 0)
                    {
                        rbColor_Quicksand.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iType2_ColorOrRandom == 1)
                    {
                        rbRandom_Quicksand.IsChecked = true;
                    }
                    if (m_settings[lvEffect.SelectedIndex].iSpeed == 0)
                    {
                        rbSpeed_Slow_Quicksand.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 1)
                    {
                        rbSpeed_Normal_Quicksand.IsChecked = true;
                    }
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 2)
                    {
                        rbSpeed_Fast_Quicksand.IsChecked = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Unchecks each enabled group shortcut whose member keys are not all checked. It only ever
        /// clears these boxes and never sets one to true, and groups whose checkbox is disabled are
        /// left untouched.
        /// </summary>
        private void EmptyCheckBoxState()
        {
            // Any unchecked key anywhere in the grid clears the all-keys box.
            if (ckAll.IsEnabled)
            {
                for (int i = 0; i < Customize_Effect.COL; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if (ckKey[i, j].IsChecked == false)
                        {
                            ckAll.IsChecked = false;
                            break;
                        }
                    }
                }
            }
            if (ckWASD.IsEnabled)
            {
                // The WASD group counts as complete only when these four grid cells are all
                // checked.
                if (ckKey[2, 6].IsChecked == false || ckKey[1, 3].IsChecked == false || ckKey[1, 7].IsChecked == false || ckKey[2, 7].IsChecked == false)
                {
                    ckWASD.IsChecked = false;
                }
            }
            if (ckQWER.IsEnabled)
            {
                // The QWER group is made of these four cells. One of them, [1, 7], is also a WASD
                // member, so unchecking it clears both groups.
                if (ckKey[1, 6].IsChecked == false || ckKey[1, 7].IsChecked == false || ckKey[1, 2].IsChecked == false || ckKey[2, 2].IsChecked == false)
                {
                    ckQWER.IsChecked = false;
                }
            }
            if (ckNumbers.IsEnabled)
            {
                // The numbers group spans cells [0, 6] and [0, 7] plus row 1 of columns 1 to 8.
                if (ckKey[0, 6].IsChecked == false || ckKey[0, 7].IsChecked == false)
                {
                    ckNumbers.IsChecked = false;
                }
                for (int i = 1; i <= 8; i++)
                {
                    if (ckKey[i, 1].IsChecked == false)
                    {
                        ckNumbers.IsChecked = false;
                        break;
                    }
                }
            }
            if (ckFnKeys.IsEnabled)
            {
                // The function-key group spans row 0 of columns 1 to 10, plus cells [5, 6] and [5,
                // 7] checked separately below.
                for (int i = 1; i <= 10; i++)
                {
                    if (ckKey[i, 0].IsChecked == false)
                    {
                        ckFnKeys.IsChecked = false;
                        break;
                    }
                }
                if (ckKey[5, 6].IsChecked == false || ckKey[5, 7].IsChecked == false)
                {
                    ckFnKeys.IsChecked = false;
                }
            }
            if (ckArrowKeys.IsEnabled)
            {
                // The arrow-key group uses columns 10 and 11, so the grid must have at least 12
                // columns.
                if (ckKey[10, 7].IsChecked == false || ckKey[10, 6].IsChecked == false || ckKey[11, 5].IsChecked == false || ckKey[11, 4].IsChecked == false)
                {
                    ckArrowKeys.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Writes the selected slot's color into the shared per-key color table
        /// m_multiColor.byteColor, laid out as column, row and channel. It only does this when the
        /// selected slot is a Static effect, and ids other than 0 leave the table unchanged.
        /// </summary>
        private void SetMultiStaticColor()
        {
            if (m_iEffectId[lvEffect.SelectedIndex] == 0)
            {
                for (int i = 0; i < Customize_Effect.COL; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        // Only enabled keys are written. Disabled keys are presumably claimed by
                        // other slots, and they keep whatever color the table already holds for
                        // them.
                        if (ckKey[i, j].IsChecked == true && ckKey[i, j].IsEnabled)
                        {
                            // Convert.ToByte throws OverflowException for any stored component
                            // outside 0 to 255. The stored color must therefore be a valid byte
                            // triple.
                            m_multiColor.byteColor[i, j, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]);
                            m_multiColor.byteColor[i, j, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]);
                            m_multiColor.byteColor[i, j, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2]);
                        }
                        // An enabled key that is not checked is written as black (0, 0, 0) rather
                        // than left with an earlier color.
                        if (ckKey[i, j].IsChecked == false && ckKey[i, j].IsEnabled)
                        {
                            m_multiColor.byteColor[i, j, 0] = Convert.ToByte(0);
                            m_multiColor.byteColor[i, j, 1] = Convert.ToByte(0);
                            m_multiColor.byteColor[i, j, 2] = Convert.ToByte(0);
                        }
                    }
                }
                // After the grid pass, cell [6, 5] always takes cell [3, 5]'s color, whatever its
                // own checkbox state. The copy runs after the loop so it sees [3, 5]'s final
                // value.
                m_multiColor.byteColor[6, 5, 0] = m_multiColor.byteColor[3, 5, 0];
                m_multiColor.byteColor[6, 5, 1] = m_multiColor.byteColor[3, 5, 1];
                m_multiColor.byteColor[6, 5, 2] = m_multiColor.byteColor[3, 5, 2];
            }
        }
    }
}
