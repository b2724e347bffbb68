/*
 * Loads a saved per-key lighting profile into the custom effect editor. LoadProfile reads the
 * stored key records for the current profile slot and replays the saved group list from an
 * INI-backed store. It then walks the key grid column by column and, for each key whose effect
 * code matches a handled type, copies that key's parameters into shared scalar fields and
 * per-group settings arrays. Marked keys get their checkbox ticked and move the effect list
 * selection to their group. Preset checkboxes are restored last, and a completion flag is raised
 * only after every step has run.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Input.StylusPlugIns;
using Microsoft.Win32;
using System.Windows.Ink;
using System.Xml.Serialization;
using System.Windows.Media.Effects;

namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Rebuilds the editor from storage in a fixed order: reload the key records, replay the
        /// saved group list, clear the effect selection, scan all 8 * COL key records, apply
        /// presets, then mark the load complete. Any Convert call that meets non-numeric text
        /// throws FormatException and leaves the method early. In that case the completion flag at
        /// the end is not set, and the fields already written keep their partial values.
        /// </summary>
        public void LoadProfile()
        {
            // The profile slot comes from MainPage's iProfileIndex. The returned object replaces
            // the reference held in m_customEffectInfo, so every later read in this method sees
            // the newly loaded records.
            m_customEffectInfo = XmlHelper.getInstance().ReadCustomEffectProfile(MainPage.getInstance().iProfileIndex);

            // Per-effect group cursors, one per effect block below, each used as the row index
            // into m_settings, iCEColorLevel1/2 and iCEBackgroundColor. The non-static cursors are
            // re-read for every key of their effect. i_ListView_Static changes only when the
            // static group switches, so consecutive static keys in one group keep pointing at the
            // same entry.
            int i_ListView_Static = 0, // Init
                iListView_Agiro = 0,
                iListView_Agimix = 0,
                iListView_Wave = 0,
                iListView_Ripple = 0,
                iListView_Quick = 0,
                iListView_Star = 0,
                iListView_Reactive = 0,
                iListView_Current = 0,
                iListView_RainDrop = 0;
            // col and row walk the key grid, and the record index is 8 * col + row. With eight
            // rows per column, col 2, row 3 reads record 19.
            int col = 0, row = 0;

            // Holds the raw text of each saved list entry while the group list is replayed.
            string strListView_index = null;
            // Number of saved group list entries. If the stored text is null, Convert.ToInt32
            // yields 0. A count of 0 skips the replay loop and also skips every color copy guarded
            // by ListView_count != 0 further down.
            int ListView_count = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            // Seeds the static group tracker from record 0's static group before any key is
            // scanned. This seed lets the (col == 0 && row == 0 && groupSwap != 0) test below pick
            // up a nonzero group on the very first record, even though that group equals the seed.
            int groupSwap = Convert.ToInt32(m_customEffectInfo.customEffectSettings[0].strGroup_Static);

            // Replays the saved entries one by one into lvAddEffect. Each iteration reassigns
            // SelectedIndex, so the selection left afterwards comes from the last entry that
            // matched a known code. Text other than "0" to "9" leaves the previous selection in
            // place.
            for (int i = 0; i < ListView_count; i++)
            {
                // Entries are stored under keys Index1, Index2 and so on, so i + 1 turns the
                // zero-based loop counter into the stored key number.
                strListView_index = IniHelper.getInstance().getCEProfile("List View", "Index" + (i + 1).ToString());
                // Codes map straight to list positions except 3, 4 and 5: code 4 selects position
                // 3, code 5 selects position 4, and code 3 selects position 5. For example, a
                // saved "4" puts the selection on index 3, not index 4.
                if (strListView_index == "0")
                    lvAddEffect.SelectedIndex = 0;
                if (strListView_index == "1")
                    lvAddEffect.SelectedIndex = 1;
                if (strListView_index == "2")
                    lvAddEffect.SelectedIndex = 2;
                // The tests are independent and only one string can match per entry, so the order
                // in which the codes are listed does not change the result.
                if (strListView_index == "4")
                    lvAddEffect.SelectedIndex = 3;
                if (strListView_index == "5")
                    lvAddEffect.SelectedIndex = 4;
                // Code 3 lands at position 5, after the items chosen by codes 4 and 5.
                if (strListView_index == "3")
                    lvAddEffect.SelectedIndex = 5;
                if (strListView_index == "6")
                    lvAddEffect.SelectedIndex = 6;
                if (strListView_index == "7")
                    lvAddEffect.SelectedIndex = 7;
                if (strListView_index == "8")
                    lvAddEffect.SelectedIndex = 8;
                if (strListView_index == "9")
                    lvAddEffect.SelectedIndex = 9;
            }

            // Clears the effect list selection before the key scan. If no key is marked and no
            // preset is active, the list ends with nothing selected. Assigning SelectedIndex on a
            // WPF selector raises SelectionChanged whenever the selection actually changes.
            lvEffect.SelectedIndex = -1;

            // Column-major scan: row runs 0 to 7 inside each column, so records are visited in
            // increasing index order 0, 1, ..., 8 * COL - 1. The record list therefore needs at
            // least 8 * COL entries, and later keys overwrite the shared scalar fields set by
            // earlier ones.
            for (col = 0; col < COL; col++)
            {
                // The eight rows per column must agree with the 8 in every 8 * col + row index and
                // with the second dimension of ckKey.
                for (row = 0; row < 8; row++)
                {
                    // Effect code of this key, compared against the TYPE enum values to choose
                    // which block loads its parameters. A null string converts to 0.
                    i_effect = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strEffect);
                    // Marked flag for this key. Only the value 1 ticks the key's checkbox and
                    // moves the effect list selection; any other number leaves both alone,
                    // although the key's parameters are still copied.
                    i_ischeck = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strIscheck);


                    #region Static
                    // Static keys store their group one-based and convert it with - 1. The other
                    // effects use their stored group number directly as the index.
                    if (i_effect == (int)TYPE.INDEX_STATIC)
                    {
                        // load_i and load_j are overwritten by every effect block, so after the
                        // scan they hold the column and row of the last handled key in scan order.
                        load_i = col;
                        load_j = row;

                        // Raised for each static key and lowered again when a marked static key
                        // sets the selection or an INDEX_NON key is read. After the scan it is
                        // true only if the latest of those events was an unmarked static key.
                        m_bLoadStatic = true;
                        // Convert.ToByte throws OverflowException for text outside 0 to 255, so a
                        // static key's lightness must fit a byte. iBrightness is shared by every
                        // effect block, so its final value comes from the last key of any handled
                        // effect.
                        iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strLightness);
                        // Switches the static group cursor when this key's group differs from the
                        // last one seen, or on record 0 when the seeded group is nonzero. Example:
                        // records 0 and 1 both store group 2 and the seed is 2. Record 0 passes
                        // the second clause and sets the cursor to 1; record 1 fails both clauses
                        // and keeps 1. A later static record with group 3 then sets it to 2.
                        if (groupSwap != Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_Static) ||
                            (col == 0 && row == 0 && groupSwap != 0))
                        {
                            // groupSwap now holds this key's group, so the next static key in the
                            // same group skips this branch.
                            groupSwap = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_Static);
                            // Group 1 maps to m_settings entry 0, group 2 to entry 1, and so on.
                            i_ListView_Static =  groupSwap - 1;
                        }

                        // The static R, G and B controls have bDoNotTriggerTextChange raised for
                        // the duration of the color copy and lowered right after, whether or not
                        // the copy runs.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorG_Static.bDoNotTriggerTextChange = true;
                        ucColorB_Static.bDoNotTriggerTextChange = true;

                        // Colors are copied only when at least one group list entry was saved.
                        // With a count of 0, the m_settings entry keeps whatever colors it held
                        // before.
                        if (ListView_count != 0)
                        {
                            // The key's level 1 color goes into iColor[0..2] as R, G, B of the
                            // group entry. Later static keys in the same group overwrite it, so
                            // the entry ends with the last such key's color.
                            m_settings[i_ListView_Static].iColor[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1R);
                            m_settings[i_ListView_Static].iColor[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1G);
                            m_settings[i_ListView_Static].iColor[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1B);
                        }
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        ucColorG_Static.bDoNotTriggerTextChange = false;
                        ucColorB_Static.bDoNotTriggerTextChange = false;

                        // Marked static key: select its group in the effect list and tick its
                        // checkbox.
                        if (i_ischeck == 1)
                        {
                            // By this point groupSwap already equals this key's group from the
                            // test above, so the first clause cannot hold; the second still holds
                            // on record 0 with a nonzero group. Both branches end with the same
                            // selection index and the same flag value.
                            if (groupSwap != Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_Static) ||
                                (col == 0 && row == 0 && groupSwap != 0))
                            {
                                groupSwap = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_Static);
                                i_ListView_Static = (groupSwap - 1);
                                // The effect list index is the zero-based group, so stored group 2
                                // selects item 1.
                                lvEffect.SelectedIndex = i_ListView_Static;
                                m_bLoadStatic = false;
                            }
                            else
                            {
                                // Same group as the earlier static key: reuse the cursor already
                                // computed.
                                lvEffect.SelectedIndex = i_ListView_Static;
                                m_bLoadStatic = false;
                            }

                            // Setting IsChecked raises the checkbox's Checked event when its state
                            // changes, so any handler attached to the key boxes runs during
                            // loading.
                            ckKey[col, row].IsChecked = true; //Select key
                        }
                    }
                    else if (i_effect == (int)TYPE.INDEX_NON)
                    {
                        // INDEX_NON keys lower the static load flag. This else-if is tied only to
                        // the static test; each effect block below tests i_effect on its own.
                        m_bLoadStatic = false;
                    }
                    #endregion Static

                    #region Breathing
                    // Breathing keys use the stored group number directly as the index into
                    // m_settings, iCEColorLevel1/2 and lvEffect.
                    if (i_effect == (int)TYPE.INDEX_BREATHING)
                    {
                        load_i = col;
                        load_j = row;

                        // Speed, random flag and single/double mode go into shared fields. iRandom
                        // is also written by the Ripple, Reactive, Star, Quick, Current and
                        // RainDrop blocks, and iSingleDouble by Reactive, Star, Current and
                        // RainDrop. Their final values therefore come from the last key whose
                        // block set them.
                        iSpeed_Breath = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSpeed);
                        iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_Random);
                        iSingleDouble = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSingleDouble);
                        iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strLightness);

                        // The flag has just been set, so the following test always passes and the
                        // group is read for every breathing key.
                        m_bLoadBreathing = true;
                        if (m_bLoadBreathing == true)
                        {
                            // The group must be a valid index for m_settings and the iCEColorLevel
                            // arrays, because it is used as one in the writes below.
                            iListView_Agiro = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_Breath);
                        }

                        // The breathing R, G, B controls are bracketed the same way as the static
                        // ones.
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorG_Breathing.bDoNotTriggerTextChange = true;
                        ucColorB_Breathing.bDoNotTriggerTextChange = true;
                        if (ListView_count != 0)
                        {
                            // The mode is matched as text. "0" loads the single color and "1"
                            // loads both double colors. Any other text, even "01", loads neither,
                            // although iSingleDouble above still parses it to a number.
                            if (m_customEffectInfo.customEffectSettings[8 * col + row].strSingleDouble == "0")
                            {
                                // Chained assignment: the converted value is stored in the group's
                                // BreathingColor_Single, and that same value in iCEColorLevel1, so
                                // both hold identical R, G, B.
                                iCEColorLevel1[iListView_Agiro, 0] = 
                                    m_settings[iListView_Agiro].BreathingColor_Single[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1R);
                                iCEColorLevel1[iListView_Agiro, 1] = 
                                    m_settings[iListView_Agiro].BreathingColor_Single[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1G);
                                iCEColorLevel1[iListView_Agiro, 2] = 
                                    m_settings[iListView_Agiro].BreathingColor_Single[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1B);
                            }
                            else if (m_customEffectInfo.customEffectSettings[8 * col + row].strSingleDouble == "1")
                            {
                                // Double mode puts the key's level 1 color in Double01 and
                                // iCEColorLevel1, and its level 2 color in Double02 and
                                // iCEColorLevel2.
                                iCEColorLevel1[iListView_Agiro, 0] =
                                    m_settings[iListView_Agiro].BreathingColor_Double01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1R);
                                iCEColorLevel1[iListView_Agiro, 1] =
                                    m_settings[iListView_Agiro].BreathingColor_Double01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1G);
                                iCEColorLevel1[iListView_Agiro, 2] =
                                    m_settings[iListView_Agiro].BreathingColor_Double01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1B);

                                iCEColorLevel2[iListView_Agiro, 0] =
                                    m_settings[iListView_Agiro].BreathingColor_Double02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2R);
                                iCEColorLevel2[iListView_Agiro, 1] =
                                    m_settings[iListView_Agiro].BreathingColor_Double02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2G);
                                iCEColorLevel2[iListView_Agiro, 2] =
                                    m_settings[iListView_Agiro].BreathingColor_Double02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2B);
                            }

                            // Random mode runs after the mode branch and zeroes both double colors
                            // and both level arrays. BreathingColor_Single is not touched, so in
                            // single mode with random on, iCEColorLevel1 ends at 0 while the
                            // single color keeps the loaded value.
                            if (m_customEffectInfo.customEffectSettings[8 * col + row].strColor_Random == "1")
                            {
                                iCEColorLevel1[iListView_Agiro, 0] =
                                    m_settings[iListView_Agiro].BreathingColor_Double01[0] = 0;
                                iCEColorLevel1[iListView_Agiro, 1] =
                                    m_settings[iListView_Agiro].BreathingColor_Double01[1] = 0;
                                iCEColorLevel1[iListView_Agiro, 2] =
                                    m_settings[iListView_Agiro].BreathingColor_Double01[2] = 0;

                                iCEColorLevel2[iListView_Agiro, 0] =
                                    m_settings[iListView_Agiro].BreathingColor_Double02[0] = 0;
                                iCEColorLevel2[iListView_Agiro, 1] =
                                    m_settings[iListView_Agiro].BreathingColor_Double02[1] = 0;
                                iCEColorLevel2[iListView_Agiro, 2] =
                                    m_settings[iListView_Agiro].BreathingColor_Double02[2] = 0;
                            }
                        }
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        ucColorG_Breathing.bDoNotTriggerTextChange = false;
                        ucColorB_Breathing.bDoNotTriggerTextChange = false;

                        // Marked breathing key: select its group and tick it. The flag is lowered
                        // here, so only an unmarked breathing key leaves it raised.
                        if (i_ischeck == 1)
                        {
                            // Used as is, so breathing group 2 selects item 2, whereas a static
                            // group 2 selects item 1.
                            lvEffect.SelectedIndex = iListView_Agiro;

                            m_bLoadBreathing = false;

                            ckKey[col, row].IsChecked = true; //Select key
                        }
                    }
                    #endregion Breathing

                    #region Color Cycle
                    // Color cycle keys carry no colors in this method; only speed, lightness and
                    // the group are read.
                    if (i_effect == (int)TYPE.INDEX_COLORCYCLE)
                    {
                        load_i = col;
                        load_j = row;

                        // Speed goes into a field used only by color cycle keys, so it holds the
                        // last such key's value.
                        iSpeed_ColorCycle = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSpeed);
                        iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strLightness);

                        // The test after setting the flag always passes, so the group is read for
                        // every color cycle key.
                        m_bLoadColorCycle = true;
                        if (m_bLoadColorCycle == true)
                        {
                            iListView_Agimix = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_Colorcycle);
                        }

                        if (i_ischeck == 1)
                        {
                            // Marked color cycle key: the stored group selects the list item
                            // directly.
                            lvEffect.SelectedIndex = iListView_Agimix;

                            m_bLoadColorCycle = false;

                            ckKey[col, row].IsChecked = true; //Select key
                        }
                    }
                    #endregion Color Cycle

                    #region Wave
                    // Wave keys load pattern settings plus seven pattern stops, each with a
                    // position and a color, into their group's entry.
                    if (i_effect == (int)TYPE.INDEX_WAVE)
                    {
                        load_i = col;
                        load_j = row;

                        // The pattern model and color count fields are also written by Ripple
                        // keys, so after the scan they hold the values of the last wave or ripple
                        // key.
                        iColorPatternIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern_Model_No);
                        iColorPatternRbtnCount = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern_Color_Count);
                        // Direction is also written by Quick keys, with a byte conversion there.
                        iDirection = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strDirection);
                        iSpeed_Wave = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSpeed);
                        // Lightness is converted with ToInt32 here, unlike the other blocks, so
                        // values above 255 are accepted without OverflowException.
                        iBrightness = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strLightness);
                        // Thickness becomes the shared width field, which only wave keys set.
                        iWidth = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strThickness);

                        m_bLoadWave = true;
                        if (m_bLoadWave == true)
                        {
                            // The group read here indexes m_settings for both the stop positions
                            // and the stop colors.
                            iListView_Wave = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_Wave);
                        }

                        // The seven stop positions sit outside the ListView_count guard, so they
                        // are copied even when no list entries were saved. Stop k is read from the
                        // record's strPattern0(k+1)_Color_Proporty.
                        m_settings[iListView_Wave].SeparateLocation[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern01_Color_Proporty);
                        m_settings[iListView_Wave].SeparateLocation[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern02_Color_Proporty);
                        m_settings[iListView_Wave].SeparateLocation[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern03_Color_Proporty);
                        m_settings[iListView_Wave].SeparateLocation[3] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern04_Color_Proporty);
                        m_settings[iListView_Wave].SeparateLocation[4] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern05_Color_Proporty);
                        m_settings[iListView_Wave].SeparateLocation[5] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern06_Color_Proporty);
                        m_settings[iListView_Wave].SeparateLocation[6] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern07_Color_Proporty);

                        // The wave R, G, B controls are bracketed around the stop color copy only.
                        ucColorR_Wave.bDoNotTriggerTextChange = true;
                        ucColorG_Wave.bDoNotTriggerTextChange = true;
                        ucColorB_Wave.bDoNotTriggerTextChange = true;

                        if (ListView_count != 0)
                        {
                            // SeparateColor is indexed [stop, channel], with channel 0 = R, 1 = G
                            // and 2 = B. For example, strPattern03_ColorG lands in [2, 1].
                            m_settings[iListView_Wave].SeparateColor[0, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern01_ColorR);
                            m_settings[iListView_Wave].SeparateColor[0, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern01_ColorG);
                            m_settings[iListView_Wave].SeparateColor[0, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern01_ColorB);
                            m_settings[iListView_Wave].SeparateColor[1, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern02_ColorR);
                            m_settings[iListView_Wave].SeparateColor[1, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern02_ColorG);
                            m_settings[iListView_Wave].SeparateColor[1, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern02_ColorB);
                            m_settings[iListView_Wave].SeparateColor[2, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern03_ColorR);
                            m_settings[iListView_Wave].SeparateColor[2, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern03_ColorG);
                            m_settings[iListView_Wave].SeparateColor[2, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern03_ColorB);
                            m_settings[iListView_Wave].SeparateColor[3, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern04_ColorR);
                            m_settings[iListView_Wave].SeparateColor[3, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern04_ColorG);
                            m_settings[iListView_Wave].SeparateColor[3, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern04_ColorB);
                            m_settings[iListView_Wave].SeparateColor[4, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern05_ColorR);
                            m_settings[iListView_Wave].SeparateColor[4, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern05_ColorG);
                            m_settings[iListView_Wave].SeparateColor[4, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern05_ColorB);
                            m_settings[iListView_Wave].SeparateColor[5, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern06_ColorR);
                            m_settings[iListView_Wave].SeparateColor[5, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern06_ColorG);
                            m_settings[iListView_Wave].SeparateColor[5, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern06_ColorB);
                            m_settings[iListView_Wave].SeparateColor[6, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern07_ColorR);
                            m_settings[iListView_Wave].SeparateColor[6, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern07_ColorG);
                            m_settings[iListView_Wave].SeparateColor[6, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern07_ColorB);
                        }

                        ucColorR_Wave.bDoNotTriggerTextChange = false;
                        ucColorG_Wave.bDoNotTriggerTextChange = false;
                        ucColorB_Wave.bDoNotTriggerTextChange = false;

                        // The wave color pattern combo is cleared after loading, so it shows no
                        // choice regardless of the loaded model number.
                        cbColorPattern_Wave.SelectedIndex = -1;

                        if (i_ischeck == 1)
                        {
                            // Marked wave key: select its group, lower the wave flag and tick the
                            // key.
                            lvEffect.SelectedIndex = iListView_Wave;

                            m_bLoadWave = false;

                            ckKey[col, row].IsChecked = true; //Select key
                        }
                    }
                    #endregion Wave

                    #region Ripple
                    // Ripple keys read the same pattern fields as Wave into their own group's
                    // entry, without direction or thickness.
                    if (i_effect == (int)TYPE.INDEX_RIPPLE)
                    {
                        load_i = col;
                        load_j = row;

                        iColorPatternIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern_Model_No);
                        iColorPatternRbtnCount = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern_Color_Count);
                        // Ripple speed has its own field; only ripple keys set it.
                        iSpeed_Ripple = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSpeed);
                        iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strLightness);
                        // iRandom goes through Convert.ToByte here, so a random value outside 0 to
                        // 255 throws OverflowException in this block.
                        iRandom = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColor_Random);

                        m_bLoadRipple = true;
                        if (m_bLoadRipple == true)
                        {
                            // The stored group is used directly as the m_settings index and the
                            // list item.
                            iListView_Ripple = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_Ripple);
                        }

                        // As for Wave, the stop positions are copied outside the ListView_count
                        // guard.
                        m_settings[iListView_Ripple].SeparateLocation[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern01_Color_Proporty);
                        m_settings[iListView_Ripple].SeparateLocation[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern02_Color_Proporty);
                        m_settings[iListView_Ripple].SeparateLocation[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern03_Color_Proporty);
                        m_settings[iListView_Ripple].SeparateLocation[3] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern04_Color_Proporty);
                        m_settings[iListView_Ripple].SeparateLocation[4] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern05_Color_Proporty);
                        m_settings[iListView_Ripple].SeparateLocation[5] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern06_Color_Proporty);
                        m_settings[iListView_Ripple].SeparateLocation[6] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern07_Color_Proporty);

                        ucColorR_Ripple.bDoNotTriggerTextChange = true;
                        ucColorG_Ripple.bDoNotTriggerTextChange = true;
                        ucColorB_Ripple.bDoNotTriggerTextChange = true;

                        if (ListView_count != 0)
                        {
                            // Same [stop, channel] layout as the wave colors, written into the
                            // ripple group's entry.
                            m_settings[iListView_Ripple].SeparateColor[0, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern01_ColorR);
                            m_settings[iListView_Ripple].SeparateColor[0, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern01_ColorG);
                            m_settings[iListView_Ripple].SeparateColor[0, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern01_ColorB);
                            m_settings[iListView_Ripple].SeparateColor[1, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern02_ColorR);
                            m_settings[iListView_Ripple].SeparateColor[1, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern02_ColorG);
                            m_settings[iListView_Ripple].SeparateColor[1, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern02_ColorB);
                            m_settings[iListView_Ripple].SeparateColor[2, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern03_ColorR);
                            m_settings[iListView_Ripple].SeparateColor[2, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern03_ColorG);
                            m_settings[iListView_Ripple].SeparateColor[2, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern03_ColorB);
                            m_settings[iListView_Ripple].SeparateColor[3, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern04_ColorR);
                            m_settings[iListView_Ripple].SeparateColor[3, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern04_ColorG);
                            m_settings[iListView_Ripple].SeparateColor[3, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern04_ColorB);
                            m_settings[iListView_Ripple].SeparateColor[4, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern05_ColorR);
                            m_settings[iListView_Ripple].SeparateColor[4, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern05_ColorG);
                            m_settings[iListView_Ripple].SeparateColor[4, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern05_ColorB);
                            m_settings[iListView_Ripple].SeparateColor[5, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern06_ColorR);
                            m_settings[iListView_Ripple].SeparateColor[5, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern06_ColorG);
                            m_settings[iListView_Ripple].SeparateColor[5, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern06_ColorB);
                            m_settings[iListView_Ripple].SeparateColor[6, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern07_ColorR);
                            m_settings[iListView_Ripple].SeparateColor[6, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern07_ColorG);
                            m_settings[iListView_Ripple].SeparateColor[6, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strPattern07_ColorB);
                        }

                        ucColorR_Ripple.bDoNotTriggerTextChange = false;
                        ucColorG_Ripple.bDoNotTriggerTextChange = false;
                        ucColorB_Ripple.bDoNotTriggerTextChange = false;

                        // The ripple color pattern combo is cleared just like the wave one.
                        cbColorPattern_Ripple.SelectedIndex = -1;

                        if (i_ischeck == 1)
                        {
                            // Marked ripple key: select its group, lower the ripple flag and tick
                            // the key.
                            lvEffect.SelectedIndex = iListView_Ripple;

                            m_bLoadRipple = false;

                            ckKey[col, row].IsChecked = true; //Select key
                        }
                    }
                    #endregion Ripple

                    #region Reactive
                    // Reactive keys follow the breathing layout but write the ReactiveColor_
                    // arrays.
                    if (i_effect == (int)TYPE.INDEX_REACTIVE)
                    {
                        load_i = col;
                        load_j = row;

                        // Reactive speed, random flag and mode overwrite the shared fields left by
                        // earlier keys of any effect that sets them.
                        iSpeed_Reactive = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSpeed);
                        iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_Random);
                        iSingleDouble = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSingleDouble);
                        iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strLightness);

                        m_bLoadReactive = true;
                        if (m_bLoadReactive == true)
                        {
                            // The reactive group indexes m_settings and the shared iCEColorLevel
                            // arrays, which other effects also write by their own group index.
                            iListView_Reactive = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_Reactive);
                        }

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorG_Reactive.bDoNotTriggerTextChange = true;
                        ucColorB_Reactive.bDoNotTriggerTextChange = true;
                        if (ListView_count != 0)
                        {
                            // As in the breathing block, the mode is matched as exact text "0" or
                            // "1".
                            if (m_customEffectInfo.customEffectSettings[8 * col + row].strSingleDouble == "0")
                            {
                                iCEColorLevel1[iListView_Reactive, 0] =
                                    m_settings[iListView_Reactive].ReactiveColor_Single[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1R);
                                iCEColorLevel1[iListView_Reactive, 1] =
                                    m_settings[iListView_Reactive].ReactiveColor_Single[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1G);
                                iCEColorLevel1[iListView_Reactive, 2] =
                                    m_settings[iListView_Reactive].ReactiveColor_Single[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1B);
                            }
                            else if (m_customEffectInfo.customEffectSettings[8 * col + row].strSingleDouble == "1")
                            {
                                iCEColorLevel1[iListView_Reactive, 0] =
                                    m_settings[iListView_Reactive].ReactiveColor_Double01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1R);
                                iCEColorLevel1[iListView_Reactive, 1] =
                                    m_settings[iListView_Reactive].ReactiveColor_Double01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1G);
                                iCEColorLevel1[iListView_Reactive, 2] =
                                    m_settings[iListView_Reactive].ReactiveColor_Double01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1B);

                                iCEColorLevel2[iListView_Reactive, 0] =
                                    m_settings[iListView_Reactive].ReactiveColor_Double02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2R);
                                iCEColorLevel2[iListView_Reactive, 1] =
                                    m_settings[iListView_Reactive].ReactiveColor_Double02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2G);
                                iCEColorLevel2[iListView_Reactive, 2] =
                                    m_settings[iListView_Reactive].ReactiveColor_Double02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2B);
                            }

                            // Random mode zeroes both double colors and both level arrays, but
                            // leaves ReactiveColor_Single as loaded.
                            if (m_customEffectInfo.customEffectSettings[8 * col + row].strColor_Random == "1")
                            {
                                iCEColorLevel1[iListView_Reactive, 0] =
                                    m_settings[iListView_Reactive].ReactiveColor_Double01[0] = 0;
                                iCEColorLevel1[iListView_Reactive, 1] =
                                    m_settings[iListView_Reactive].ReactiveColor_Double01[1] = 0;
                                iCEColorLevel1[iListView_Reactive, 2] =
                                    m_settings[iListView_Reactive].ReactiveColor_Double01[2] = 0;

                                iCEColorLevel2[iListView_Reactive, 0] =
                                    m_settings[iListView_Reactive].ReactiveColor_Double02[0] = 0;
                                iCEColorLevel2[iListView_Reactive, 1] =
                                    m_settings[iListView_Reactive].ReactiveColor_Double02[1] = 0;
                                iCEColorLevel2[iListView_Reactive, 2] =
                                    m_settings[iListView_Reactive].ReactiveColor_Double02[2] = 0;
                            }
                        }
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        ucColorG_Reactive.bDoNotTriggerTextChange = false;
                        ucColorB_Reactive.bDoNotTriggerTextChange = false;

                        if (i_ischeck == 1)
                        {
                            // Marked reactive key: select its group, lower the reactive flag and
                            // tick the key.
                            lvEffect.SelectedIndex = iListView_Reactive;

                            m_bLoadReactive = false;

                            ckKey[col, row].IsChecked = true; //Select key
                        }
                    }
                    #endregion Reactive

                    #region Star
                    // Starry night keys add a background color, gated by the sky switch, to the
                    // single or double star colors.
                    if (i_effect == (int)TYPE.INDEX_STAR)
                    {
                        load_i = col;
                        load_j = row;

                        iSpeed_Starrynight = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSpeed);
                        // The sky switch is stored per effect: starry night, current and rain drop
                        // each keep their own field.
                        iStarryswitch_Sky = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_Sky_ON_OFF);
                        iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_Random);
                        iSingleDouble = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSingleDouble);
                        // The lightness byte conversion applies here as in the other blocks.
                        iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strLightness);

                        m_bLoadStarrynight = true;
                        if (m_bLoadStarrynight == true)
                        {
                            // The group read here indexes iCEBackgroundColor as well as the color
                            // arrays.
                            iListView_Star = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_Starrynight);
                        }

                        ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                        ucColorG_StarryNight.bDoNotTriggerTextChange = true;
                        ucColorB_StarryNight.bDoNotTriggerTextChange = true;

                        if (ListView_count != 0)
                        {
                            // A switch of 0 loads the stored background into both StarryNight_Sky
                            // and iCEBackgroundColor. Any other value zeroes only
                            // iCEBackgroundColor, leaving StarryNight_Sky with whatever it held,
                            // so the two can differ afterwards.
                            if (iStarryswitch_Sky == 0)
                            {
                                iCEBackgroundColor[iListView_Star, 0] =
                                    m_settings[iListView_Star].StarryNight_Sky[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strBackGroundColorR);
                                iCEBackgroundColor[iListView_Star, 1] =
                                    m_settings[iListView_Star].StarryNight_Sky[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strBackGroundColorG);
                                iCEBackgroundColor[iListView_Star, 2] =
                                    m_settings[iListView_Star].StarryNight_Sky[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strBackGroundColorB);
                            }
                            else
                            {
                                iCEBackgroundColor[iListView_Star, 0] = 0;
                                iCEBackgroundColor[iListView_Star, 1] = 0;
                                iCEBackgroundColor[iListView_Star, 2] = 0;
                            }

                            // Here the mode is compared as the parsed integer, so text such as
                            // "01" counts as double mode, unlike the text test in the breathing
                            // and reactive blocks.
                            if (iSingleDouble == 0)
                            {
                                iCEColorLevel1[iListView_Star, 0] =
                                    m_settings[iListView_Star].StarryNight_Stars_Single[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1R);
                                iCEColorLevel1[iListView_Star, 1] =
                                    m_settings[iListView_Star].StarryNight_Stars_Single[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1G);
                                iCEColorLevel1[iListView_Star, 2] =
                                    m_settings[iListView_Star].StarryNight_Stars_Single[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1B);
                            }
                            else if (iSingleDouble == 1)
                            {
                                iCEColorLevel1[iListView_Star, 0] =
                                    m_settings[iListView_Star].StarryNight_Stars_Double01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1R);
                                iCEColorLevel1[iListView_Star, 1] =
                                    m_settings[iListView_Star].StarryNight_Stars_Double01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1G);
                                iCEColorLevel1[iListView_Star, 2] =
                                    m_settings[iListView_Star].StarryNight_Stars_Double01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1B);

                                iCEColorLevel2[iListView_Star, 0] =
                                    m_settings[iListView_Star].StarryNight_Stars_Double02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2R);
                                iCEColorLevel2[iListView_Star, 1] =
                                    m_settings[iListView_Star].StarryNight_Stars_Double02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2G);
                                iCEColorLevel2[iListView_Star, 2] =
                                    m_settings[iListView_Star].StarryNight_Stars_Double02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2B);
                            }

                            // Random mode zeroes the double star colors and both level arrays;
                            // StarryNight_Stars_Single keeps its loaded value.
                            if (iRandom == 1)
                            {
                                iCEColorLevel1[iListView_Star, 0] =
                                    m_settings[iListView_Star].StarryNight_Stars_Double01[0] = 0;
                                iCEColorLevel1[iListView_Star, 1] =
                                    m_settings[iListView_Star].StarryNight_Stars_Double01[1] = 0;
                                iCEColorLevel1[iListView_Star, 2] =
                                    m_settings[iListView_Star].StarryNight_Stars_Double01[2] = 0;

                                iCEColorLevel2[iListView_Star, 0] =
                                    m_settings[iListView_Star].StarryNight_Stars_Double02[0] = 0;
                                iCEColorLevel2[iListView_Star, 1] =
                                    m_settings[iListView_Star].StarryNight_Stars_Double02[1] = 0;
                                iCEColorLevel2[iListView_Star, 2] =
                                    m_settings[iListView_Star].StarryNight_Stars_Double02[2] = 0;
                            }
                        }

                        ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                        ucColorG_StarryNight.bDoNotTriggerTextChange = false;
                        ucColorB_StarryNight.bDoNotTriggerTextChange = false;

                        if (i_ischeck == 1)
                        {
                            // Marked starry night key: select its group, lower the flag and tick
                            // the key.
                            lvEffect.SelectedIndex = iListView_Star;

                            m_bLoadStarrynight = false;

                            ckKey[col, row].IsChecked = true; //Select key
                        }
                    }
                    #endregion Star

                    #region Quick
                    // Quicksand keys carry six row colors per group and no single/double mode.
                    if (i_effect == (int)TYPE.INDEX_QUICK)
                    {
                        load_i = col;
                        load_j = row;

                        iSpeed_Quicksand = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSpeed);
                        // The random flag is read into the shared field but does not change the
                        // row colors copied below.
                        iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_Random);
                        iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strLightness);
                        // Direction is parsed with ToByte here, so it must fit 0 to 255. It
                        // overwrites any value left by an earlier wave key.
                        iDirection = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strDirection);

                        m_bLoadQuicksand = true;
                        if (m_bLoadQuicksand == true)
                        {
                            // The stored group is used directly as the m_settings index and the
                            // list item.
                            iListView_Quick = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_Quicksand);
                        }

                        ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorG_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorB_Quicksand.bDoNotTriggerTextChange = true;

                        if (ListView_count != 0)
                        {
                            // The six sand row colors map to iQuicksandColor01 through
                            // iQuicksandColor06, each an R, G, B triple taken from the matching
                            // strColor_sandrowN fields.
                            m_settings[iListView_Quick].iQuicksandColor01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow1_ColorR);
                            m_settings[iListView_Quick].iQuicksandColor01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow1_ColorG);
                            m_settings[iListView_Quick].iQuicksandColor01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow1_ColorB);
                            m_settings[iListView_Quick].iQuicksandColor02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow2_ColorR);
                            m_settings[iListView_Quick].iQuicksandColor02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow2_ColorG);
                            m_settings[iListView_Quick].iQuicksandColor02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow2_ColorB);
                            m_settings[iListView_Quick].iQuicksandColor03[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow3_ColorR);
                            m_settings[iListView_Quick].iQuicksandColor03[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow3_ColorG);
                            m_settings[iListView_Quick].iQuicksandColor03[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow3_ColorB);
                            m_settings[iListView_Quick].iQuicksandColor04[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow4_ColorR);
                            m_settings[iListView_Quick].iQuicksandColor04[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow4_ColorG);
                            m_settings[iListView_Quick].iQuicksandColor04[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow4_ColorB);
                            m_settings[iListView_Quick].iQuicksandColor05[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow5_ColorR);
                            m_settings[iListView_Quick].iQuicksandColor05[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow5_ColorG);
                            m_settings[iListView_Quick].iQuicksandColor05[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow5_ColorB);
                            m_settings[iListView_Quick].iQuicksandColor06[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow6_ColorR);
                            m_settings[iListView_Quick].iQuicksandColor06[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow6_ColorG);
                            m_settings[iListView_Quick].iQuicksandColor06[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_sandrow6_ColorB);
                        }

                        ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                        ucColorG_Quicksand.bDoNotTriggerTextChange = false;
                        ucColorB_Quicksand.bDoNotTriggerTextChange = false;

                        if (i_ischeck == 1)
                        {
                            // Marked quicksand key: select its group, lower the flag and tick the
                            // key.
                            lvEffect.SelectedIndex = iListView_Quick;

                            m_bLoadQuicksand = false;

                            ckKey[col, row].IsChecked = true; //Select key
                        }
                    }
                    #endregion Quick

                    #region Current
                    // Current keys mirror the starry night layout: a sky switch, a background
                    // color and single or double colors, written into the Current_ arrays.
                    if (i_effect == (int)TYPE.INDEX_CURRENT)
                    {
                        load_i = col;
                        load_j = row;

                        iSpeed_Current = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSpeed);
                        // A separate sky switch field, so a current key does not change the starry
                        // night or rain drop switch.
                        iCurrentswitch_Sky = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_Sky_ON_OFF);
                        iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_Random);
                        iSingleDouble = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSingleDouble);
                        iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strLightness);

                        m_bLoadCurrent = true;
                        if (m_bLoadCurrent == true)
                        {
                            // The current group indexes the shared iCEBackgroundColor and
                            // iCEColorLevel arrays.
                            iListView_Current = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_Current);
                        }
                        ucColorR_Current.bDoNotTriggerTextChange = true;
                        ucColorG_Current.bDoNotTriggerTextChange = true;
                        ucColorB_Current.bDoNotTriggerTextChange = true;
                        if (ListView_count != 0)
                        {
                            // A switch of 0 loads Current_Sky and the background row together.
                            // Otherwise only the background row is zeroed and Current_Sky keeps
                            // its earlier value.
                            if (iCurrentswitch_Sky == 0)
                            {
                                iCEBackgroundColor[iListView_Current, 0] =
                                    m_settings[iListView_Current].Current_Sky[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strBackGroundColorR);
                                iCEBackgroundColor[iListView_Current, 1] =
                                    m_settings[iListView_Current].Current_Sky[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strBackGroundColorG);
                                iCEBackgroundColor[iListView_Current, 2] =
                                    m_settings[iListView_Current].Current_Sky[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strBackGroundColorB);
                            }
                            else
                            {
                                iCEBackgroundColor[iListView_Current, 0] = 0;
                                iCEBackgroundColor[iListView_Current, 1] = 0;
                                iCEBackgroundColor[iListView_Current, 2] = 0;
                            }

                            // The mode is compared as an integer, as in the starry night block.
                            if (iSingleDouble == 0)
                            {
                                iCEColorLevel1[iListView_Current, 0] =
                                    m_settings[iListView_Current].Current_Stars_Single[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1R);
                                iCEColorLevel1[iListView_Current, 1] =
                                    m_settings[iListView_Current].Current_Stars_Single[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1G);
                                iCEColorLevel1[iListView_Current, 2] =
                                    m_settings[iListView_Current].Current_Stars_Single[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1B);
                            }
                            else if (iSingleDouble == 1)
                            {
                                iCEColorLevel1[iListView_Current, 0] =
                                    m_settings[iListView_Current].Current_Stars_Double01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1R);
                                iCEColorLevel1[iListView_Current, 1] =
                                    m_settings[iListView_Current].Current_Stars_Double01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1G);
                                iCEColorLevel1[iListView_Current, 2] =
                                    m_settings[iListView_Current].Current_Stars_Double01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1B);

                                iCEColorLevel2[iListView_Current, 0] =
                                    m_settings[iListView_Current].Current_Stars_Double02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2R);
                                iCEColorLevel2[iListView_Current, 1] =
                                    m_settings[iListView_Current].Current_Stars_Double02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2G);
                                iCEColorLevel2[iListView_Current, 2] =
                                    m_settings[iListView_Current].Current_Stars_Double02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2B);
                            }

                            // Random mode zeroes the double colors and both level arrays;
                            // Current_Stars_Single is untouched.
                            if (iRandom == 1)
                            {
                                iCEColorLevel1[iListView_Current, 0] =
                                    m_settings[iListView_Current].Current_Stars_Double01[0] = 0;
                                iCEColorLevel1[iListView_Current, 1] =
                                    m_settings[iListView_Current].Current_Stars_Double01[1] = 0;
                                iCEColorLevel1[iListView_Current, 2] =
                                    m_settings[iListView_Current].Current_Stars_Double01[2] = 0;

                                iCEColorLevel2[iListView_Current, 0] =
                                    m_settings[iListView_Current].Current_Stars_Double02[0] = 0;
                                iCEColorLevel2[iListView_Current, 1] =
                                    m_settings[iListView_Current].Current_Stars_Double02[1] = 0;
                                iCEColorLevel2[iListView_Current, 2] =
                                    m_settings[iListView_Current].Current_Stars_Double02[2] = 0;
                            }
                        }
                        ucColorR_Current.bDoNotTriggerTextChange = false;
                        ucColorG_Current.bDoNotTriggerTextChange = false;
                        ucColorB_Current.bDoNotTriggerTextChange = false;

                        if (i_ischeck == 1)
                        {
                            // Marked current key: select its group, lower the flag and tick the
                            // key.
                            lvEffect.SelectedIndex = iListView_Current;

                            m_bLoadCurrent = false;

                            ckKey[col, row].IsChecked = true; //Select key
                        }
                    }
                    #endregion Current

                    #region Rain Drop
                    // Rain drop keys follow the same layout as Current, written into the RainDrop_
                    // arrays.
                    if (i_effect == (int)TYPE.INDEX_RAINDROP)
                    {
                        load_i = col;
                        load_j = row;

                        iSpeed_RainDrop = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSpeed);
                        // Rain drop's own sky switch, read before the background decision below.
                        iRainDropswitch_Sky = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_Sky_ON_OFF);
                        iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColor_Random);
                        iSingleDouble = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strSingleDouble);
                        iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strLightness);

                        m_bLoadRainDrop = true;
                        if (m_bLoadRainDrop == true)
                        {
                            // The stored group is used directly as the index and the list item.
                            iListView_RainDrop = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strGroup_RainDrop);
                        }
                        ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                        ucColorG_RainDrop.bDoNotTriggerTextChange = true;
                        ucColorB_RainDrop.bDoNotTriggerTextChange = true;
                        if (ListView_count != 0)
                        {
                            // A switch of 0 loads RainDrop_Sky and the background row together;
                            // any other value zeroes only the background row.
                            if (iRainDropswitch_Sky == 0)
                            {
                                iCEBackgroundColor[iListView_RainDrop, 0] =
                                    m_settings[iListView_RainDrop].RainDrop_Sky[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strBackGroundColorR);
                                iCEBackgroundColor[iListView_RainDrop, 1] =
                                    m_settings[iListView_RainDrop].RainDrop_Sky[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strBackGroundColorG);
                                iCEBackgroundColor[iListView_RainDrop, 2] =
                                    m_settings[iListView_RainDrop].RainDrop_Sky[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strBackGroundColorB);
                            }
                            else
                            {
                                iCEBackgroundColor[iListView_RainDrop, 0] = 0;
                                iCEBackgroundColor[iListView_RainDrop, 1] = 0;
                                iCEBackgroundColor[iListView_RainDrop, 2] = 0;
                            }

                            // Integer mode test: 0 loads the single color, 1 loads both double
                            // colors, and other numbers load neither.
                            if (iSingleDouble == 0)
                            {
                                iCEColorLevel1[iListView_RainDrop, 0] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Single[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1R);
                                iCEColorLevel1[iListView_RainDrop, 1] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Single[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1G);
                                iCEColorLevel1[iListView_RainDrop, 2] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Single[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1B);
                            }
                            else if (iSingleDouble == 1)
                            {
                                iCEColorLevel1[iListView_RainDrop, 0] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Double01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1R);
                                iCEColorLevel1[iListView_RainDrop, 1] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Double01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1G);
                                iCEColorLevel1[iListView_RainDrop, 2] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Double01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel1B);

                                iCEColorLevel2[iListView_RainDrop, 0] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Double02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2R);
                                iCEColorLevel2[iListView_RainDrop, 1] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Double02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2G);
                                iCEColorLevel2[iListView_RainDrop, 2] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Double02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * col + row].strColorLevel2B);
                            }

                            // Random mode zeroes the double colors and both level arrays, leaving
                            // RainDrop_Stars_Single as loaded.
                            if (iRandom == 1)
                            {
                                iCEColorLevel1[iListView_RainDrop, 0] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Double01[0] = 0;
                                iCEColorLevel1[iListView_RainDrop, 1] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Double01[1] = 0;
                                iCEColorLevel1[iListView_RainDrop, 2] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Double01[2] = 0;

                                iCEColorLevel2[iListView_RainDrop, 0] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Double02[0] = 0;
                                iCEColorLevel2[iListView_RainDrop, 1] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Double02[1] = 0;
                                iCEColorLevel2[iListView_RainDrop, 2] =
                                    m_settings[iListView_RainDrop].RainDrop_Stars_Double02[2] = 0;
                            }
                        }
                        ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                        ucColorG_RainDrop.bDoNotTriggerTextChange = false;
                        ucColorB_RainDrop.bDoNotTriggerTextChange = false;

                        if (i_ischeck == 1)
                        {
                            // Marked rain drop key: select its group, lower the flag and tick the
                            // key. It is the last block in the scan, so for a marked rain drop key
                            // this is the final selection before presets.
                            lvEffect.SelectedIndex = iListView_RainDrop;

                            m_bLoadRainDrop = false;

                            ckKey[col, row].IsChecked = true; //Select key
                        }
                    }
                    #endregion Rain Drop
                }
            }

            #region Presets
            // Presets are applied after the key scan, so a positive preset value overrides
            // whatever selection the marked keys left. Each stored value is a one-based group, so
            // 3 selects item 2. The six presets are checked in a fixed order and each positive one
            // reassigns the selection, so the last positive one wins. For example, ckQWER = 3 and
            // ckAll = 2 leave index 1 selected with both boxes ticked.
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckWASD")) > 0)
            {
                // The value is read a second time for the index; zero or negative values never
                // reach this point, so SelectedIndex stays at 0 or above.
                int index = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckWASD"));
                lvEffect.SelectedIndex = index - 1;
                // Setting IsChecked raises the box's Checked event if it was not already checked,
                // so any handler attached to the preset box runs during loading.
                ckWASD.IsChecked = true;
            }
            // A positive QWER preset overrides the WASD selection when both are set.
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckQWER")) > 0)
            {
                int index = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckQWER"));
                lvEffect.SelectedIndex = index - 1;
                ckQWER.IsChecked = true;
            }
            // Same one-based conversion for the numbers preset.
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckNumbers")) > 0)
            {
                int index = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckNumbers"));
                lvEffect.SelectedIndex = index - 1;
                ckNumbers.IsChecked = true;
            }
            // Same one-based conversion for the function key preset.
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckFnKeys")) > 0)
            {
                int index = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckFnKeys"));
                lvEffect.SelectedIndex = index - 1;
                ckFnKeys.IsChecked = true;
            }
            // Same one-based conversion for the arrow key preset.
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckArrowKeys")) > 0)
            {
                int index = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckArrowKeys"));
                lvEffect.SelectedIndex = index - 1;
                ckArrowKeys.IsChecked = true;
            }
            // ckAll is tested last, so when its value is positive it decides the final selection.
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckAll")) > 0)
            {
                int index = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckAll"));
                lvEffect.SelectedIndex = index - 1;
                ckAll.IsChecked = true;
            }
            #endregion Presets

            // Raised only after every step above finished without an exception. It is never
            // lowered in this method.
            m_bLoadProfile_or_Not = true;   // complete CE user profile
        }
    }
}
