/*
 * Copies the stored settings of the effect selected in lvEffect into the editing controls, and
 * maintains the per-slot key selection grid and the static multi-colour buffer. LoadSettings reads
 * m_settings (and the iCEColorLevel tables when a load flag is set) into the colour objects, radio
 * buttons and wave pattern box. EmptyEffectArray removes one effect slot by freeing its keys and
 * shifting later slots down one place. EmptyCheckBoxState unticks the All and zone boxes whose
 * member keys are no longer all ticked, and SetMultiStaticColor turns the ticked keys plus the
 * static brightness radios into per-key data in m_multiColor. Every method except EmptyEffectArray
 * indexes per-effect data with lvEffect.SelectedIndex, so a row must be selected first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace PRIVALIO
{
    public partial class Customize_Effect
    {
        /// <summary>
        /// Puts the colour objects, HSL values and radio buttons in line with effect id iEffectId
        /// for the selected row. A first block picks where the colour comes from: id 1 checks the
        /// Double/Single breathing mode and m_bLoadBreathing, id 4 only resets the wave pattern, id
        /// 2 loads no colour, and every other id copies the stored colour. A switch then ticks the
        /// speed, brightness and direction radios whose stored values match. Ids without a case,
        /// such as 3, get no radio changes.
        /// </summary>
        private void LoadSettings(int iEffectId)
        {
            if (iEffectId == 1)
            {
                if (RbtnDouble_Breathing.IsChecked == true)
                {
                    // With m_bLoadBreathing set, the colour is taken from the iCEColorLevel1 and
                    // iCEColorLevel2 tables rather than from m_settings, and the level-1 colour is
                    // then written back into m_settings.
                    if (m_bLoadBreathing == true)
                    {
                        // This branch is only reached when iEffectId is 1, so this test and the
                        // two like it below always pass, and Color01 is ticked before it is
                        // tested.
                        if (iEffectId == 1)
                        {
                            RbtnDoubleColor01_Breathing.IsChecked = true;
                        }
                        if (RbtnDoubleColor01_Breathing.IsChecked == true)
                        {
                            // Each of the three tables is indexed as [row, channel], with 0, 1 and
                            // 2 holding red, green and blue.
                            m_colorR[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 0]);
                            m_colorG[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 1]);
                            m_colorB[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 2]);

                            if (iEffectId == 1)
                            {
                                RbtnDoubleColor02_Breathing.IsChecked = true;
                            }
                        }

                        // When this test also passes, the sliders end up holding the level-2
                        // colour and Color01 is ticked again. Meanwhile m_settings still receives
                        // the level-1 colour from the next block, so the stored and shown colours
                        // can differ.
                        if (RbtnDoubleColor02_Breathing.IsChecked == true)
                        {
                            m_colorR[lvEffect.SelectedIndex].setValue(iCEColorLevel2[lvEffect.SelectedIndex, 0]);
                            m_colorG[lvEffect.SelectedIndex].setValue(iCEColorLevel2[lvEffect.SelectedIndex, 1]);
                            m_colorB[lvEffect.SelectedIndex].setValue(iCEColorLevel2[lvEffect.SelectedIndex, 2]);

                            if (iEffectId == 1)
                            {
                                RbtnDoubleColor01_Breathing.IsChecked = true;
                            }
                        }

                        m_settings[lvEffect.SelectedIndex].iColor[0] = iCEColorLevel1[lvEffect.SelectedIndex, 0];
                        m_settings[lvEffect.SelectedIndex].iColor[1] = iCEColorLevel1[lvEffect.SelectedIndex, 1];
                        m_settings[lvEffect.SelectedIndex].iColor[2] = iCEColorLevel1[lvEffect.SelectedIndex, 2];
                    }
                    else
                    {
                        // Without the load flag, the colour that was saved earlier is shown
                        // unchanged.
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[2]);
                    }
                }
                else if (RbtnSingle_Breathing.IsChecked == true)
                {
                    // Single breathing uses only the level-1 colour. It is sent both to the RGB
                    // objects and, as integers, to SetHSLParamsFromRGB so that the HSL parameters
                    // describe the same colour.
                    if (m_bLoadBreathing == true)
                    {
                        
                        m_colorR[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 2]);

                        SetHSLParamsFromRGB(Convert.ToInt32(iCEColorLevel1[lvEffect.SelectedIndex, 0]),
                                        Convert.ToInt32(iCEColorLevel1[lvEffect.SelectedIndex, 1]),
                                        Convert.ToInt32(iCEColorLevel1[lvEffect.SelectedIndex, 2]));

                        // Double is set before Single, so Single is the last one set to checked.
                        RbtnDouble_Breathing.IsChecked = true;
                        RbtnSingle_Breathing.IsChecked = true;
                        

                        m_settings[lvEffect.SelectedIndex].iColor[0] = iCEColorLevel1[lvEffect.SelectedIndex, 0];
                        m_settings[lvEffect.SelectedIndex].iColor[1] = iCEColorLevel1[lvEffect.SelectedIndex, 1];
                        m_settings[lvEffect.SelectedIndex].iColor[2] = iCEColorLevel1[lvEffect.SelectedIndex, 2];
                    }
                    else
                    {
                        // The same Double-then-Single pair is set both before and after the
                        // colours are restored, which leaves Single as the last box set to
                        // checked.
                        RbtnDouble_Breathing.IsChecked = true;
                        RbtnSingle_Breathing.IsChecked = true;

                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[2]);

                        RbtnDouble_Breathing.IsChecked = true;
                        RbtnSingle_Breathing.IsChecked = true;

                    }
                }
            }
            else if (iEffectId == 4)
            {
                if (m_bLoadWave == true)
                {
                    // Going through -1 first makes the move to index 3 a real selection change,
                    // because WPF raises SelectionChanged only when the index actually changes.
                    // Without it, nothing would react when 3 is already selected.
                    cbColorPattern_Wave.SelectedIndex = -1;
                    cbColorPattern_Wave.SelectedIndex = 3;
                }
                
            }
            else if (iEffectId != 2)
            {
                // Reached for ids 0, 3 and any id other than 1, 2 and 4.
                m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[0]);
                m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[1]);
                m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[2]);
            }

            switch (iEffectId)
            {
                case 0:
                    // Only exact matches tick a radio. A brightness that equals none of 0 or the
                    // Brightness_ constants leaves the current radio ticked.
                    if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                        RBtnStaticBrightness_0.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                        RBtnStaticBrightness_25.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                        RBtnStaticBrightness_50.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                        RBtnStaticBrightness_75.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                        RBtnStaticBrightness_100.IsChecked = true;

                    break;

                case 1:
                    // Breathing speed is stored as one of 15, 30 or 45, matching the short, medium
                    // and long duration radios. Any other value changes nothing.
                    if (m_settings[lvEffect.SelectedIndex].iSpeed == 15)
                        RbtnSpeedShort_DURATION_Breathing.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 30)
                        RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 45)
                        RbtnSpeedLong_DURATION_Breathing.IsChecked = true;

                    if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                        RBtnBreathingBrightness_0.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                        RBtnBreathingBrightness_25.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                        RBtnBreathingBrightness_50.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                        RBtnBreathingBrightness_75.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                        RBtnBreathingBrightness_100.IsChecked = true;

                    break;

                case 2:
                    // Colour-cycle speed is stored as 0, 1 or 2, for slow, normal and fast.
                    if (m_settings[lvEffect.SelectedIndex].iSpeed == 0)
                        rbSpeed_Slow_ColorCycle.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 1)
                        rbSpeed_Normal_ColorCycle.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 2)
                        rbSpeed_Fast_ColorCycle.IsChecked = true;

                    if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                        RBtnColorCycleBrightness_0.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                        RBtnColorCycleBrightness_25.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                        RBtnColorCycleBrightness_50.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                        RBtnColorCycleBrightness_75.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                        RBtnColorCycleBrightness_100.IsChecked = true;

                    break;

                case 4:
                    // Wave speed values get smaller as the labels go from Slow to Fast: 14 for
                    // slow, 9 for medium, 4 for fast.
                    if (m_settings[lvEffect.SelectedIndex].iSpeed == 14)
                        RbtnSpeedSlow_Wave.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 9)
                        RbtnSpeedMedium_Wave.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].iSpeed == 4)
                        RbtnSpeedFast_Wave.IsChecked = true;

                    if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                        RBtnWaveBrightness_0.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                        RBtnWaveBrightness_25.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                        RBtnWaveBrightness_50.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                        RBtnWaveBrightness_75.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                        RBtnWaveBrightness_100.IsChecked = true;

                    // Stored direction 4 selects left, 0 selects right and 8 selects split. Any
                    // other value leaves the direction radios as they are.
                    if (m_settings[lvEffect.SelectedIndex].byteDirection == 4)
                        RbtnDiractionLeft_Wave.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteDirection == 0)
                        RbtnDiractionRight_Wave.IsChecked = true;
                    else if (m_settings[lvEffect.SelectedIndex].byteDirection == 8)
                        RbtnDiractionSplit_Wave.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// Removes effect slot iSelectedIndex. It frees the keys that slot had claimed, then moves
        /// every later slot's id and key flags down one place, so slots stay packed from index 0.
        /// An index outside 0 to EFFECT_SIZE-1 throws IndexOutOfRangeException on the first array
        /// access.
        /// </summary>
        private void EmptyEffectArray(int iSelectedIndex)
        {
            // The first item of lvAddEffect is re-enabled because a slot has just been freed.
            ListViewItem lvi = (ListViewItem)this.lvAddEffect.Items[0];
            lvi.IsEnabled = true;

            //輸入的行號
            for (int i = 0; i < COL; i++)
            {
                //輸入的列號
                for (int j = 0; j < 8; j++)
                {
                    // Only the removed slot's keys are released. Their cell in
                    // m_byteSelectEffectArray is set to 254, and their checkbox is unticked and
                    // enabled again so another effect can claim the key.
                    if (m_bCheckedKey[iSelectedIndex, i, j] == true)
                    {
                        m_byteSelectEffectArray[i, j] = 254;
                        m_bCheckedKey[iSelectedIndex, i, j] = false;
                        ckKey[i, j].IsChecked = false;
                        ckKey[i, j].IsEnabled = true;
                    }
                }
            }
            // Example with EFFECT_SIZE 3, ids [0, 1, 4] and iSelectedIndex 1: index 0 keeps 0,
            // index 1 takes 4 from index 2, and index 2 becomes -1, giving [0, 4, -1].
            int[] iChanged = new int[EFFECT_SIZE];

            //單獨整理iEffectId
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                if (i < iSelectedIndex)
                {
                    iChanged[i] = m_iEffectId[i];
                }
                else
                {
                    // The shift can write in place because m_iEffectId[i + 1] is read before the
                    // loop reaches i + 1 and overwrites it. The last slot has no successor and is
                    // marked empty with -1.
                    if (i + 1 < EFFECT_SIZE)
                        iChanged[i] = m_iEffectId[i + 1];
                    else
                        iChanged[i] = -1;
                }
                m_iEffectId[i] = iChanged[i];
            }

            //單獨整理bCheckedKey
            bool[,,] bChanged = new bool[EFFECT_SIZE, COL, 8];
            // The key flags move the same way as the ids: slots after the removed one move down
            // one place and the last slot ends with all flags false. The removed slot's flags,
            // already cleared above, are replaced by its successor's.
            for (int h = 0; h < EFFECT_SIZE; h++)
            {
                for (int i = 0; i < COL; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if (h < iSelectedIndex)
                        {
                            bChanged[h, i, j] = m_bCheckedKey[h, i, j];
                        }
                        else
                        {
                            if (h + 1 < EFFECT_SIZE)
                                bChanged[h, i, j] = m_bCheckedKey[h + 1, i, j];
                            else
                                bChanged[h, i, j] = false;
                        }

                        m_bCheckedKey[h, i, j] = bChanged[h, i, j];
                    }
                }
            }

        }

        /// <summary>
        /// Only ever unticks ckAll and the five zone boxes, and only the ones that are enabled. A
        /// box is unticked as soon as any key in its set is unticked. The method never ticks a box,
        /// even when all of its keys are ticked.
        /// </summary>
        private void EmptyCheckBoxState()
        {
            {
                // break leaves only the inner column loop, so the outer loop keeps scanning and
                // can only repeat the same assignment.
                if (ckAll.IsEnabled == true)
                {
                    for (int i = 0; i < COL; i++)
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

                // Zone 1 covers [0,0..7], [1,0..4] and the eleven single cells listed here.
                if (ckZone1.IsEnabled == true)
                {
                    if (ckKey[1, 6].IsChecked == false ||
                        ckKey[1, 7].IsChecked == false ||
                        ckKey[2, 0].IsChecked == false ||
                        ckKey[2, 1].IsChecked == false ||
                        ckKey[2, 6].IsChecked == false ||
                        ckKey[2, 7].IsChecked == false ||
                        ckKey[3, 0].IsChecked == false ||
                        ckKey[3, 7].IsChecked == false ||
                        ckKey[4, 0].IsChecked == false ||
                        ckKey[4, 6].IsChecked == false ||
                        ckKey[4, 7].IsChecked == false)
                        ckZone1.IsChecked = false;




                    // Cells are addressed as ckKey[first, second], with the second index running 0
                    // to 7 as in the full-grid loops.
                    for (int i = 0; i <= 7; i++)
                    {
                        if (ckKey[0, i].IsChecked == false)
                        {
                            ckZone1.IsChecked = false;
                            break;
                        }
                    }

                    for (int i = 0; i <= 4; i++)
                    {
                        if (ckKey[1, i].IsChecked == false)
                        {
                            ckZone1.IsChecked = false;
                            break;
                        }
                    }
                }

                // Zone 2 covers [2,5] and [3,5] plus runs along the first index: [5..8,0],
                // [3..7,1], [2..6,2], [2..6,3] and [2..5,4].
                if (ckZone2.IsEnabled == true)
                {
                    if (ckKey[2, 5].IsChecked == false ||
                        ckKey[3, 5].IsChecked == false)
                        ckZone2.IsChecked = false;

                    // Unlike zone 1, these loops vary the first index and hold the second fixed.
                    for (int i = 5; i <= 8; i++)
                    {
                        if (ckKey[i, 0].IsChecked == false)
                        {
                            ckZone2.IsChecked = false;
                            break;
                        }
                    }

                    for (int i = 3; i <= 7; i++)
                    {
                        if (ckKey[i, 1].IsChecked == false)
                        {
                            ckZone2.IsChecked = false;
                            break;
                        }
                    }
                    for (int i = 2; i <= 6; i++)
                    {
                        if (ckKey[i, 2].IsChecked == false)
                        {
                            ckZone2.IsChecked = false;
                            break;
                        }
                    }
                    for (int i = 2; i <= 6; i++)
                    {
                        if (ckKey[i, 3].IsChecked == false)
                        {
                            ckZone2.IsChecked = false;
                            break;
                        }
                    }
                    for (int i = 2; i <= 5; i++)
                    {
                        if (ckKey[i, 4].IsChecked == false)
                        {
                            ckZone2.IsChecked = false;
                            break;
                        }
                    }
                }

                // Zone 3 covers [9,0], [10,0], [5,6], [7,6] and [10,4] plus the runs [5..7,7],
                // [8..10,1], [7..10,2], [7..9,3], [6..8,4] and [7..10,5].
                if (ckZone3.IsEnabled == true)
                {
                    if (ckKey[9, 0].IsChecked == false ||
                        ckKey[10, 0].IsChecked == false ||
                        ckKey[5, 6].IsChecked == false ||
                        ckKey[7, 6].IsChecked == false ||
                        ckKey[10, 4].IsChecked == false)
                        ckZone3.IsChecked = false;

                    for (int i = 5; i <= 7; i++)
                    {
                        if (ckKey[i, 7].IsChecked == false)
                        {
                            ckZone3.IsChecked = false;
                            break;
                        }
                    }
                    for (int i = 8; i <= 10; i++)
                    {
                        if (ckKey[i, 1].IsChecked == false)
                        {
                            ckZone3.IsChecked = false;
                            break;
                        }
                    }
                    for (int i = 7; i <= 10; i++)
                    {
                        if (ckKey[i, 2].IsChecked == false)
                        {
                            ckZone3.IsChecked = false;
                            break;
                        }
                    }
                    for (int i = 7; i <= 9; i++)
                    {
                        if (ckKey[i, 3].IsChecked == false)
                        {
                            ckZone3.IsChecked = false;
                            break;
                        }
                    }
                    for (int i = 6; i <= 8; i++)
                    {
                        if (ckKey[i, 4].IsChecked == false)
                        {
                            ckZone3.IsChecked = false;
                            break;
                        }
                    }
                    for (int i = 7; i <= 10; i++)
                    {
                        if (ckKey[i, 5].IsChecked == false)
                        {
                            ckZone3.IsChecked = false;
                            break;
                        }
                    }
                }

                // Zone 4 covers [11,0..2], [11,4] and [11,5] plus [8..11,6] and [8..11,7].
                if (ckZone4.IsEnabled == true)
                {
                    if (ckKey[11, 4].IsChecked == false ||
                        ckKey[11, 5].IsChecked == false)
                        ckZone4.IsChecked = false;

                    for (int i = 0; i <= 2; i++)
                    {
                        if (ckKey[11, i].IsChecked == false)
                        {
                            ckZone4.IsChecked = false;
                            break;
                        }
                    }

                    for (int i = 8; i <= 11; i++)
                    {
                        if (ckKey[i, 6].IsChecked == false)
                        {
                            ckZone4.IsChecked = false;
                            break;
                        }
                    }

                    for (int i = 8; i <= 11; i++)
                    {
                        if (ckKey[i, 7].IsChecked == false)
                        {
                            ckZone4.IsChecked = false;
                            break;
                        }
                    }
                }

                // Zone 5 covers [12,0..2], [12,4], [15,0], [15,2] and [15,4] plus all of [13,0..4]
                // and [14,0..4].
                if (ckZone5.IsEnabled == true)
                {
                    if (ckKey[12, 4].IsChecked == false ||
                        ckKey[15, 0].IsChecked == false ||
                        ckKey[15, 2].IsChecked == false ||
                        ckKey[15, 4].IsChecked == false)
                        ckZone5.IsChecked = false;


                    for (int i = 0; i <= 2; i++)
                    {
                        if (ckKey[12, i].IsChecked == false)
                        {
                            ckZone5.IsChecked = false;
                            break;
                        }
                    }

                    for (int i = 0; i <= 4; i++)
                    {
                        if (ckKey[13, i].IsChecked == false)
                        {
                            ckZone5.IsChecked = false;
                            break;
                        }
                    }

                    for (int i = 0; i <= 4; i++)
                    {
                        if (ckKey[14, i].IsChecked == false)
                        {
                            ckZone5.IsChecked = false;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only acts when the selected slot's effect id is 0. Each ticked and enabled key gets the
        /// current static brightness and the slot's stored colour. Unticked but enabled keys are
        /// blacked out, and disabled keys are left as they are.
        /// </summary>
        private void SetMultiStaticColor()
        {
            if (m_iEffectId[lvEffect.SelectedIndex] == 0)
            {
                //Static Style
                //Zone 1~Zone 5
                for (int i = 0; i < Customize_Effect.COL; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if (ckKey[i, j].IsChecked == true && ckKey[i, j].IsEnabled == true)
                        {
                            // This block runs again for every ticked key and writes the same value
                            // each time. If more than one brightness radio reads as ticked, the
                            // last one tested wins, because the checks run from 0 up to 100.
                            if (RBtnStaticBrightness_0.IsChecked == true)
                                m_settings[lvEffect.SelectedIndex].byteBrightness = 0;

                            if (RBtnStaticBrightness_25.IsChecked == true)
                                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;

                            if (RBtnStaticBrightness_50.IsChecked == true)
                                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;

                            if (RBtnStaticBrightness_75.IsChecked == true)
                                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;

                            if (RBtnStaticBrightness_100.IsChecked == true)
                                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;

                            // The marker values 1 to 5 go only to cells [0,0], [5,0], [9,0],
                            // [11,0] and [12,4], which are members of zones 1 to 5 in
                            // EmptyCheckBoxState. A marker is written only when that cell is
                            // ticked and enabled.
                            if (i == 0 && j == 0)
                                m_multiColor.byteZones[i, j] = 0x01;
                            if (i == 5 && j == 0)
                                m_multiColor.byteZones[i, j] = 0x02;
                            if (i == 9 && j == 0)
                                m_multiColor.byteZones[i, j] = 0x03;
                            if (i == 11 && j == 0)
                                m_multiColor.byteZones[i, j] = 0x04;
                            if (i == 12 && j == 4)
                                m_multiColor.byteZones[i, j] = 0x05;

                            // Convert.ToByte throws OverflowException for values outside 0 to 255,
                            // so the stored brightness and colour must stay in that range.
                            m_multiColor.byteLightness[i, j] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].byteBrightness);
                            m_multiColor.byteColor[i, j, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]);
                            m_multiColor.byteColor[i, j, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]);
                            m_multiColor.byteColor[i, j, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2]);


                        }

                        // An unticked key gets colour 0,0,0, but its lightness and zone marker
                        // keep whatever they held before.
                        if (ckKey[i, j].IsChecked == false && ckKey[i, j].IsEnabled == true)
                        {
                            m_multiColor.byteColor[i, j, 0] = 0;
                            m_multiColor.byteColor[i, j, 1] = 0;
                            m_multiColor.byteColor[i, j, 2] = 0;
                        }
                    }
                }
            }
        }
    }
}
