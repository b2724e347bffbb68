/*
 * Restores the custom-effect editor from a saved profile. Per-key settings come from XmlHelper for
 * the current MainPage profile index, while the effect-list layout and gaming-preset groups come
 * from IniHelper. LoadProfile first replays the stored effect-list order into lvAddEffect. It then
 * walks every key slot of the grid, and for each slot it sets shared fields (load_i, load_j,
 * speeds, color arrays and the m_bLoad* flags) before it selects the slot's group in lvEffect and
 * ticks that key's ckKey checkbox. The flags are mostly raised before the selection changes and
 * lowered before the key is checked, so the state seen while lvEffect changes describes the slot
 * being loaded. Six preset checkboxes are restored last from 1-based group numbers, so they can
 * override the selection left by the key loop.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Threading;

namespace Claymore
{
    public partial class Customize_Effect : UserControl
    {
        //load profile
        public void LoadProfile()
        {
            // Reads the whole per-key table once; every later index 8 * i + j refers to this
            // object, so it must hold at least 8 * COL entries or the loop fails on an
            // out-of-range index.
            m_customEffectInfo = XmlHelper.getInstance().ReadCustomEffectProfile(MainPage.getInstance().iProfileIndex);

            // Per-effect group indexes; each is overwritten by every slot of its effect, and only
            // iGroup_Static is reused unchanged from an earlier slot when the stored group
            // repeats.
            int iGroup_Static = 0;
            int effect = 0;
            int iIscheck = 0;
            int iGroup_Breath = 0;
            int iGroup_Colorcycle = 0;
            int iGroup_Wave = 0;
            int iGroup_Ripple = 0;
            int iGroup_Reactive = 0;
            int iGroup_Starrynight = 0;
            int iGroup_Quicksand = 0;
            string strLvperferenceIndex = null;

            int iLVIndexCount = 0;
            // Number of stored effect-list entries; Convert.ToInt32 turns a null string into 0, so
            // a null count skips the loop below, while non-numeric text throws FormatException.
            iLVIndexCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            // Seeds the Static-group tracker from slot 0 so the change test in the key loop starts
            // from the first key's own group.
            int iLastGroup = Convert.ToInt32(m_customEffectInfo.customEffectSettings[0].strGroup_Static);

            // Replays the entries in order; each assignment replaces the previous lvAddEffect
            // selection, and text outside "0" to "7" leaves it as it was.
            for (int i = 0; i < iLVIndexCount; i++)
            {
                // INI keys are 1-based: loop pass 0 reads "Index1".
                strLvperferenceIndex = IniHelper.getInstance().getCEProfile("List View", "Index" + ((i + 1)).ToString());
                // Stored codes map to list rows one-to-one except for 3, 4 and 5: stored "4"
                // selects row 3, "5" selects row 4 and "3" selects row 5.
                if (strLvperferenceIndex == "0")
                {
                    lvAddEffect.SelectedIndex = 0;
                }
                else if (strLvperferenceIndex == "1")
                {
                    lvAddEffect.SelectedIndex = 1;
                }
                else if (strLvperferenceIndex == "2")
                {
                    lvAddEffect.SelectedIndex = 2;
                }
                else if (strLvperferenceIndex == "4")
                {
                    lvAddEffect.SelectedIndex = 3;
                }
                else if (strLvperferenceIndex == "5")
                {
                    lvAddEffect.SelectedIndex = 4;
                }
                else if (strLvperferenceIndex == "3")
                {
                    lvAddEffect.SelectedIndex = 5;
                }
                else if (strLvperferenceIndex == "6")
                {
                    lvAddEffect.SelectedIndex = 6;
                }
                else if (strLvperferenceIndex == "7")
                {
                    lvAddEffect.SelectedIndex = 7;
                }
            }

            // Clears the selection (-1) so that the first group selected in the key loop, even row
            // 0, is a change from the current selection.
            lvEffect.SelectedIndex = -1;

            // Walks the grid as COL blocks of 8 slots; slot (i, j) is entry 8 * i + j, e.g. i = 2,
            // j = 3 reads entry 19 and drives ckKey[2, 3].
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    effect = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strEffect);
                    // Only slots whose strIscheck is exactly 1 get their checkbox ticked and, for
                    // every effect except Static, their group selected; other values still load
                    // speeds and colors.
                    iIscheck = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strIscheck);

                    // Code 0 drives the _Static color controls; codes 0 and 999 are chained, while
                    // every other code has its own independent if, which works because each slot
                    // carries one code.
                    if (effect == 0)
                    {
                        // load_i and load_j name the slot being loaded and are set before lvEffect
                        // or ckKey changes.
                        load_i = i;
                        load_j = j;
                        m_bLoadStatic = true;


                        // Static groups are stored 1-based: when the stored group differs from the
                        // last one seen, or the first slot already has a nonzero group,
                        // iGroup_Static becomes group - 1, so a first slot with group 3 selects
                        // row 2. Otherwise the previous iGroup_Static is reused, which is 0 if no
                        // change has happened yet.
                        if ((iLastGroup != Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static))
                            || (i == 0 && j == 0 && iLastGroup != 0))
                        {
                                iLastGroup = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static);
                                iGroup_Static = iLastGroup - 1;
                                lvEffect.SelectedIndex = iGroup_Static;
                        }
                        else
                        {
                            // Unlike the other effects, Static selects its group whether or not
                            // the key is checked.
                            lvEffect.SelectedIndex = iGroup_Static;
                        }
                        
                        if (iIscheck == 1)
                        {
                            this.ckKey[i, j].IsChecked = true;
                        }

                        // m_bLoadStatic stays raised across the selection and the check, then is
                        // lowered before the color controls are written.
                        m_bLoadStatic = false;

                        // bDoNotTriggerTextChange is raised only around setValue and lowered right
                        // after; every code-0 slot writes the colors, so the last such slot in
                        // grid order leaves its values in the controls.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorG_Static.bDoNotTriggerTextChange = true;
                        ucColorB_Static.bDoNotTriggerTextChange = true;

                        ucColorR_Static.setValue(Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColorR));
                        ucColorG_Static.setValue(Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColorG));
                        ucColorB_Static.setValue(Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColorB));

                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        ucColorG_Static.bDoNotTriggerTextChange = false;
                        ucColorB_Static.bDoNotTriggerTextChange = false;
                    }
                    else if (effect == 999)
                    {
                        // Code 999 only lowers m_bLoadStatic and loads nothing else.
                        m_bLoadStatic = false;
                    }


                    // Breathing uses its stored group as is, without the - 1 that Static applies;
                    // the flag is raised before the group is read and is dropped only for a
                    // checked key, so an unchecked slot leaves m_bLoadBreathing true.
                    if (effect == 1)
                    {
                        load_i = i;
                        load_j = j;
                        iSpeed_Breath = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed);
                        m_bLoadBreathing = true;

                        if (m_bLoadBreathing)
                        {
                            iGroup_Breath = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath);
                        }
                        // The selection changes while m_bLoadBreathing is still true, and the flag
                        // is cleared before IsChecked changes.
                        if (iIscheck == 1)
                        {
                            lvEffect.SelectedIndex = iGroup_Breath;
                            m_bLoadBreathing = false;
                            this.ckKey[i, j].IsChecked = true;
                        }
                        
                        // Colors are written for every Breathing slot, checked or not, so the last
                        // one in grid order wins.
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorG_Breathing.bDoNotTriggerTextChange = true;
                        ucColorB_Breathing.bDoNotTriggerTextChange = true;

                        ucColorR_Breathing.setValue(Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColorR));
                        ucColorG_Breathing.setValue(Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColorG));
                        ucColorB_Breathing.setValue(Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColorB));

                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        ucColorG_Breathing.bDoNotTriggerTextChange = false;
                        ucColorB_Breathing.bDoNotTriggerTextChange = false;

                    }

                    // Color cycle follows the Breathing order of steps but stores only speed and
                    // group, no colors.
                    if (effect == 2)
                    {
                        load_i = i;
                        load_j = j;
                        iSpeed_ColorCycle = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed);
                        m_bLoadColorCycle = true;

                        if (m_bLoadColorCycle)
                        {
                            iGroup_Colorcycle = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle);
                        }

                        if (iIscheck == 1)
                        {
                            lvEffect.SelectedIndex = iGroup_Colorcycle;
                            m_bLoadColorCycle = false;
                            this.ckKey[i, j].IsChecked = true;
                        }
                    }

                    // Wave reads pattern, direction, speed and pattern index into shared fields
                    // even before load_i and load_j are set; none of it reaches lvEffect until the
                    // selection below.
                    if (effect == 4)
                    {
                        iColorPattern = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern);
                        iDirection = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strDirection);
                        iSpeed_Wave = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed);
                        iIniColorPatternIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index);

                        load_i = i; load_j = j;
                        m_bLoadWave = true;

                        if (m_bLoadWave)
                        {
                            iGroup_Wave = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave);
                        }

                        if (iIscheck == 1)
                        {
                            // For a checked slot, a stored pattern of 1 becomes iColorPattern -1
                            // with only m_bLoadWave_Pattern raised, and 0 keeps the pattern with
                            // only m_bLoadWave raised; other values leave m_bLoadWave true from
                            // above. Both flags are cleared right after the selection.
                            if (iColorPattern == 1)
                            {
                                iColorPattern = -1;
                                m_bLoadWave_Pattern = true;
                                m_bLoadWave = false;
                            }
                            else if (iColorPattern == 0)
                            {
                                m_bLoadWave_Pattern = false;
                                m_bLoadWave = true;
                            }

                            lvEffect.SelectedIndex = iGroup_Wave;
                            m_bLoadWave = false;
                            m_bLoadWave_Pattern = false;
                            this.ckKey[i, j].IsChecked = true;
                        }
                    }

                    // Ripple stores speed and the random switch; iRandom is a shared field that
                    // Starry night and Quicksand slots also overwrite.
                    if (effect == 5)
                    {
                        load_i = i;
                        load_j = j;
                        iSpeed_Ripple = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed);
                        iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random);
                        m_bLoadRipple = true;

                        if (m_bLoadRipple)
                        {
                            iGroup_Ripple = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple);
                        }

                        // Random 1 raises m_bLoadRipple_Random and picks rbRandom_Ripple, while 0
                        // raises m_bLoadRipple and picks rbColor_Ripple; other values leave both
                        // radios untouched. These radios change before the group selection,
                        // whereas Quicksand's change after it.
                        if (iRandom == 1)
                        {
                            m_bLoadRipple = false;
                            m_bLoadRipple_Random = true;
                            rbRandom_Ripple.IsChecked = true;
                            rbColor_Ripple.IsChecked = false;
                        }
                        else if (iRandom == 0)
                        {
                            m_bLoadRipple = true;
                            m_bLoadRipple_Random = false;
                            rbColor_Ripple.IsChecked = true;
                            rbRandom_Ripple.IsChecked = false;
                        }

                        // Both ripple flags are dropped after the selection, so the key check and
                        // the color writes below run with them cleared; an unchecked slot keeps
                        // whichever flag was raised above.
                        if (iIscheck == 1)
                        {
                            lvEffect.SelectedIndex = iGroup_Ripple;
                            m_bLoadRipple_Random = false;
                            m_bLoadRipple = false;
                            this.ckKey[i, j].IsChecked = true;
                        }

                        // Written for every Ripple slot, checked or not, so the last one in grid
                        // order wins.
                        ucColorR_Ripple.bDoNotTriggerTextChange = true;
                        ucColorG_Ripple.bDoNotTriggerTextChange = true;
                        ucColorB_Ripple.bDoNotTriggerTextChange = true;

                        ucColorR_Ripple.setValue(Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColorR));
                        ucColorG_Ripple.setValue(Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColorG));
                        ucColorB_Ripple.setValue(Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColorB));

                        ucColorR_Ripple.bDoNotTriggerTextChange = false;
                        ucColorG_Ripple.bDoNotTriggerTextChange = false;
                        ucColorB_Ripple.bDoNotTriggerTextChange = false;
                    }

                    // Reactive follows the Breathing steps: speed and group, a selection while
                    // m_bLoadReactive is raised, then colors written for every slot.
                    if (effect == 3)
                    {
                        load_i = i;
                        load_j = j;
                        iSpeed_Reactive = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed);
                        m_bLoadReactive = true;

                        if (m_bLoadReactive)
                        {
                            iGroup_Reactive = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive);
                        }

                        if (iIscheck == 1)
                        {
                            lvEffect.SelectedIndex = iGroup_Reactive;
                            m_bLoadReactive = false;
                            this.ckKey[i, j].IsChecked = true;
                        }

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorG_Reactive.bDoNotTriggerTextChange = true;
                        ucColorB_Reactive.bDoNotTriggerTextChange = true;

                        ucColorR_Reactive.setValue(Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColorR));
                        ucColorG_Reactive.setValue(Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColorG));
                        ucColorB_Reactive.setValue(Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColorB));

                        ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        ucColorG_Reactive.bDoNotTriggerTextChange = false;
                        ucColorB_Reactive.bDoNotTriggerTextChange = false;
                    }

 

                    // Starry night loads speed, the sky switch, the random switch and both RGB
                    // triples into shared arrays (index 0 = R, 1 = G, 2 = B);
                    // m_bStarryNightChangeFlag is set here and never cleared in this method.
                    if (effect == 6)
                    {
                        load_i = i;
                        load_j = j;
                        iSpeed_Starrynight = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed);
                        iStarryswitch_Sky = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ON_OFF);
                        iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random);
                        m_bStarryNightChangeFlag = true;
                        m_bLoadStarrynight = true;

                        if (m_bLoadStarrynight)
                        {
                            iGroup_Starrynight = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight);
                        }

                        iColorStarrySky[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ColorR);
                        iColorStarrySky[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ColorG);
                        iColorStarrySky[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ColorB);

                        iColorStarryStar[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Star_ColorR);
                        iColorStarryStar[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Star_ColorG);
                        iColorStarryStar[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Star_ColorB);

                        if (iIscheck == 1)
                        {
                            // The sky and star flags are set from their switches only for checked
                            // slots and only for values 0 or 1; all three starry flags are cleared
                            // after the selection, so they are raised only while lvEffect changes.
                            if (iStarryswitch_Sky == 0)
                            {
                                m_bLoadStarry_Sky = true;
                            }
                            else if (iStarryswitch_Sky == 1)
                            {
                                m_bLoadStarry_Sky = false;
                            }

                            if (iRandom == 0)
                            {
                                m_bLoadStarry_Star = true;
                            }
                            else if (iRandom == 1)
                            {
                                m_bLoadStarry_Star = false;
                            }

                            lvEffect.SelectedIndex = iGroup_Starrynight;
                            m_bLoadStarry_Sky = false;
                            m_bLoadStarry_Star = false;
                            m_bLoadStarrynight = false;
                            this.ckKey[i, j].IsChecked = true;
                        }
                        }

                    // Quicksand loads six RGB rows into iColorSandRow1 to iColorSandRow6 and
                    // raises m_bQuickSandChangeFlag, which this method does not clear.
                    if (effect == 7)
                    {
                        load_i = i;
                        load_j = j;
                        iSpeed_Quicksand = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed);
                        iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random);
                        m_bQuickSandChangeFlag = true;
                        m_bLoadQuicksand = true;

                        if (m_bLoadQuicksand)
                        {
                            iGroup_Quicksand = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand);
                        }

                        m_bLoadQuicksand_colorRow = true;

                        iColorSandRow1[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorR);
                        iColorSandRow1[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorG);
                        iColorSandRow1[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorB);

                        iColorSandRow2[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorR);
                        iColorSandRow2[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorG);
                        iColorSandRow2[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorB);

                        iColorSandRow3[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorR);
                        iColorSandRow3[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorG);
                        iColorSandRow3[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorB);

                        iColorSandRow4[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorR);
                        iColorSandRow4[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorG);
                        iColorSandRow4[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorB);

                        iColorSandRow5[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorR);
                        iColorSandRow5[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorG);
                        iColorSandRow5[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorB);

                        iColorSandRow6[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorR);
                        iColorSandRow6[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorG);
                        iColorSandRow6[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorB);

                        // The selection happens with m_bLoadQuicksand_colorRow raised, and the
                        // flag is dropped before the key check; the random block below runs
                        // afterwards and leaves it true for random 0 and false for random 1.
                        if (iIscheck == 1)
                        {
                            lvEffect.SelectedIndex = iGroup_Quicksand;
                            m_bLoadQuicksand_colorRow = false;
                            m_bLoadQuicksand = false;
                            this.ckKey[i, j].IsChecked = true;
                        }

                        // m_settings is indexed by the stored Quicksand group even for unchecked
                        // slots, so that group must be a valid m_settings index; e.g. group 2 with
                        // random 1 sets m_settings[2].bRandom to true.
                        if (iRandom == 0)
                        {
                            m_settings[iGroup_Quicksand].bRandom = false;
                            m_bLoadQuicksand_colorRow = true;
                        }
                        else if (iRandom == 1)
                        {
                            m_settings[iGroup_Quicksand].bRandom = true;
                            m_bLoadQuicksand_colorRow = false;
                        }

                        // Quicksand radios are set after the selection and only for random 0 or 1.
                        if (iRandom == 0)
                            rbColor_Quicksand.IsChecked = true;
                        else if (iRandom == 1)
                            rbRandom_Quicksand.IsChecked = true;
                }
            }
            }

            // Gaming presets store a 1-based group, with 0 meaning none: a stored 2 selects
            // lvEffect row 1 and ticks the box. These run after the key loop and in a fixed order,
            // so the last positive preset (ckAll if set) decides the final lvEffect selection;
            // each value is read twice from IniHelper.
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckWASD")) > 0)
            {
                int j = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckWASD"));
                lvEffect.SelectedIndex = j - 1;
                ckWASD.IsChecked = true;
            }
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckQWER")) > 0)
            {
                int j = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckQWER"));
                lvEffect.SelectedIndex = j - 1;
                ckQWER.IsChecked = true;
            }
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckNumbers")) > 0)
            {
                int j = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckNumbers"));
                lvEffect.SelectedIndex = j - 1;
                ckNumbers.IsChecked = true;
            }
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckFnKeys")) > 0)
            {
                int j = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckFnKeys"));
                lvEffect.SelectedIndex = j - 1;
                ckFnKeys.IsChecked = true;
            }
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckArrowKeys")) > 0)
            {
                int j = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckArrowKeys"));
                lvEffect.SelectedIndex = j - 1;
                ckArrowKeys.IsChecked = true;
            }
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckAll")) > 0)
            {
                int j = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckAll"));
                lvEffect.SelectedIndex = j - 1;
                ckAll.IsChecked = true;
            }
        }
    }
}
