/*
 * Restores a saved custom lighting profile into this control. LoadProfile reads the per-key
 * settings for the current profile index from the XML profile store and the group list layout from
 * the INI store, then walks five keys of the key grid. For each key it branches on the stored
 * effect code (0 static, 1 breathing, 2 colour cycle, 4 wave, while 999 only clears
 * m_bLoadStatic). It copies speed, brightness, colours and group into this control's fields and
 * the per-group m_settings entries. For keys stored as checked, it selects that key's group in
 * lvEffect and ticks the key's checkbox. The m_bLoad* flags, the bDoNotTriggerTextChange flags on
 * the colour controls and m_bLoadProfile_or_Not are shared state, set around or after the UI
 * updates in a fixed order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Windows.Ink;

namespace PRIVALIO
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Requires lvAddEffect to hold exactly four entries; otherwise it hides the instance
        /// returned by getInstance and returns before reading anything, leaving
        /// m_bLoadProfile_or_Not untouched. Fields such as iBrightness, load_i and load_j are
        /// overwritten by each matched key, so they end with the values of the last key whose
        /// effect code hit a branch.
        /// </summary>
        public void LoadProfile()
        {
            {
                if (lvAddEffect.Items.Count != 4)

                {
                    Customize_Effect.getInstance().Visibility = Visibility.Hidden;
                    return;
                }
                // 2015/2/5 Important Modify!!! 將Custom Effects Profile改為xml獨立管理
                m_customEffectInfo = XmlHelper.getInstance().ReadCustomEffectProfile(MainPage.getInstance().iProfileIndex);
                // PreGroup_Static is the zero-based static group slot in m_settings, derived as
                // stored group minus one; it starts at 0 and keeps its value across keys until a
                // key's group differs. k_Breath, k_Colorcycle and k_Wave hold stored group numbers
                // used directly as indexes, with no minus one.
                int PreGroup_Static = 0;
                // k_i holds the key's effect code and k_j its checked flag, where 1 means the key
                // was stored as checked.
                int k_i = 0;
                int k_j = 0;
                int k_Breath = 0;
                int k_Colorcycle = 0;
                int k_Wave = 0;

                String iniValue;
                // Number of INI list entries to replay. Convert.ToInt32 returns 0 for a null
                // string, which skips the loop below and every guarded colour copy; it throws
                // FormatException on non-numeric text.
                int m_ListViewCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
                // Seeded from entry 0's group so that later keys can be compared against it to
                // detect a change of static group.
                int m_Group_Static = Convert.ToInt32(m_customEffectInfo.customEffectSettings[0].strGroup_Static);
                for (int count = 0; count < m_ListViewCount; count++)
                {

                    iniValue = (IniHelper.getInstance().getCEProfile("List View", "Index" + (count + 1).ToString()));

                    // Each recognised value overwrites the previous selection, so only the last
                    // recognised index survives. Stored code 4 maps to list position 3, and any
                    // other value leaves the selection as it was. Example: entries "0" then "4"
                    // leave SelectedIndex at 3.
                    if (iniValue == "0") lvAddEffect.SelectedIndex = 0;
                    else if (iniValue == "1") lvAddEffect.SelectedIndex = 1;
                    else if (iniValue == "2") lvAddEffect.SelectedIndex = 2;
                    else if (iniValue == "4") lvAddEffect.SelectedIndex = 3;
                }
                // Clears the group selection so that only keys stored as checked set it below.
                lvEffect.SelectedIndex = -1;

                for (int i = 0; i < COL; i++)                          //進行讀取列數for迴圈 16 
                {
                    for (int j = 0; j < 8; j++)                     //進行讀取行數for迴圈
                    {
                        // Only five keys are read. With eight entries per row, the flat index
                        // 8*i+j gives 0, 40, 72, 88 and 100 for (0,0), (5,0), (9,0), (11,0) and
                        // (12,4). Key (12,4) is visited only if COL exceeds 12.
                        if ((i == 5 && j == 0) || (i == 0 && j == 0) || (i == 9 && j == 0) || (i == 11 && j == 0) || (i == 12 && j == 4))
                        {
                            // 2015/2/11 6012 new UI XML

                            k_i = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strEffect);
                            k_j = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strIscheck);
                            
                            // Codes 0 and 999 form one if/else chain, and 1, 2 and 4 are tested by
                            // separate ifs, so at most one branch runs per key; any other code
                            // changes nothing.
                            if (k_i == 0)           // strEffect                 //進行Static結果存取
                            {
                                load_i = i;
                                load_j = j;

                                m_bLoadStatic = true;
                                // Convert.ToByte throws OverflowException for a stored lightness
                                // above 255.
                                iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                                // 這邊影響Static Profile的正確性
                                // 2015/2/13 實際從Profile_Index.xml去確認讀取的Group index是否正確
                                if (m_Group_Static != Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strGroup_Static)
                                    || ((i == 0 && j == 0) && (m_Group_Static != 0)))
                                {
                                    // This update runs when the key's group differs from the
                                    // current one, and always at key (0,0) when entry 0's group is
                                    // non-zero. Example: entry 0 in group 2 gives PreGroup_Static
                                    // 1; a later key in group 2 keeps 1, a key in group 3 moves it
                                    // to 2, and a key in group 0 moves it to -1, which the colour
                                    // copy below skips.
                                    m_Group_Static = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strGroup_Static);
                                    PreGroup_Static = m_Group_Static - 1; // 讓所有Key在Load ini時正確讀到
                                   
                                }

                                // The three static colour controls' flags are held true while the
                                // stored RGB values are copied and set back to false afterwards,
                                // so any handler that checks the flag sees the copy as part of the
                                // load.
                                ucColorR_Static.bDoNotTriggerTextChange = true;
                                ucColorG_Static.bDoNotTriggerTextChange = true;
                                ucColorB_Static.bDoNotTriggerTextChange = true;
                                
                                // 因為一開始custom effect 裡面什麼都沒有, 所以要排除其未
                                if(m_ListViewCount != 0)
                                {
                                    // 表示不存在的東西不要進來這邊 例如Group = 6, group沒有6這個項目
                                    if(PreGroup_Static == -1)
                                    {
                                        // 不處理
                                    }
                                    else
                                    {
                                        // Writes the static RGB into the group slot at
                                        // PreGroup_Static. When entry 0 is in group 0,
                                        // PreGroup_Static is still its initial 0, so this writes
                                        // slot 0.
                                        m_settings[PreGroup_Static].iColor[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strColorLevel1R);
                                        m_settings[PreGroup_Static].iColor[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strColorLevel1G);
                                        m_settings[PreGroup_Static].iColor[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strColorLevel1B);
                                    }
                                    
                                }

                                ucColorR_Static.bDoNotTriggerTextChange = false;
                                ucColorG_Static.bDoNotTriggerTextChange = false;
                                ucColorB_Static.bDoNotTriggerTextChange = false;
                                
                                // For a checked key the group test repeats. Since m_Group_Static
                                // was already updated above, only the (0,0) case can re-enter the
                                // first branch, and both branches select PreGroup_Static.
                                if (k_j == 1)
                                {
                                    if (m_Group_Static != Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strGroup_Static)
                                    || ((i == 0 && j == 0) && (m_Group_Static != 0)))
                                    {
                                        m_Group_Static = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strGroup_Static);
                                        PreGroup_Static = m_Group_Static - 1; // 讓所有Key在Load ini時正確讀到
                                        // 在ini時確認先讀色碼
                                        lvEffect.SelectedIndex = PreGroup_Static;
                                        // 不做這行會保存颜色會出错，亮度值跟Group不变
                                        m_bLoadStatic = false;
                                    }
                                    else
                                    {
                                        // The selection is set while m_bLoadStatic is still true,
                                        // and the flag is cleared only afterwards. WPF raises
                                        // SelectionChanged synchronously on this assignment, so
                                        // any handler runs with the load flag set.
                                        lvEffect.SelectedIndex = PreGroup_Static;
                                        m_bLoadStatic = false;
                                    }
                                    // Ticks the checkbox only for keys stored with strIscheck 1;
                                    // unchecked keys still load their values into the fields
                                    // above.
                                    ckKey[i, j].IsChecked = true;
                                }

                            }
                            else if (k_i == 999) m_bLoadStatic = false;     //進行Transparent結果存取

                            if (k_i == 1)            // strEffect                      //進行Breathing結果存取
                            {
                                load_i = i;
                                load_j = j;
                                m_bLoadBreathing = true;
                                iSpeed_Breath = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strSpeed);
                                iSingleDouble = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strSingleDouble);
                                iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                                // m_bLoadBreathing was set just above, so the group is always read
                                // here.
                                if (m_bLoadBreathing)
                                {
                                    // Breathing uses the stored group number directly as the row
                                    // of m_settings and iCEColorLevel, unlike the static case,
                                    // which subtracts one.
                                    k_Breath = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strGroup_Breath);
                                }

                                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                                ucColorG_Breathing.bDoNotTriggerTextChange = true;
                                ucColorB_Breathing.bDoNotTriggerTextChange = true;

                                if (m_ListViewCount != 0)
                                {
                                    // strSingleDouble "0" fills the single-colour slot, and "1"
                                    // fills both double-colour slots. Each assignment chain stores
                                    // the same value into iCEColorLevel1/2 and m_settings. Any
                                    // other value copies no colours.
                                    if (m_customEffectInfo.customEffectSettings[(8 * i) + j].strSingleDouble == "0" ) // strSingleDouble == 0 -> single mode
                                    {
                                        iCEColorLevel1[k_Breath, 0] = m_settings[k_Breath].BreathingColor_Single[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strColorLevel1R);
                                        iCEColorLevel1[k_Breath, 1] = m_settings[k_Breath].BreathingColor_Single[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strColorLevel1G);
                                        iCEColorLevel1[k_Breath, 2] = m_settings[k_Breath].BreathingColor_Single[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strColorLevel1B);
                                    }
                                    else if (m_customEffectInfo.customEffectSettings[(8 * i) + j].strSingleDouble == "1") // strSingleDouble == 1 -> double mode
                                    {
                                        // Color1
                                        iCEColorLevel1[k_Breath, 0] = m_settings[k_Breath].BreathingColor_Double01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strColorLevel1R);
                                        iCEColorLevel1[k_Breath, 1] = m_settings[k_Breath].BreathingColor_Double01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strColorLevel1G);
                                        iCEColorLevel1[k_Breath, 2] = m_settings[k_Breath].BreathingColor_Double01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strColorLevel1B);

                                        // Color2
                                        iCEColorLevel2[k_Breath, 0] = m_settings[k_Breath].BreathingColor_Double02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strColorLevel2R);
                                        iCEColorLevel2[k_Breath, 1] = m_settings[k_Breath].BreathingColor_Double02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strColorLevel2G);
                                        iCEColorLevel2[k_Breath, 2] = m_settings[k_Breath].BreathingColor_Double02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strColorLevel2B);
                                    }
                                }

                                ucColorR_Breathing.bDoNotTriggerTextChange = false;
                                ucColorG_Breathing.bDoNotTriggerTextChange = false;
                                ucColorB_Breathing.bDoNotTriggerTextChange = false;

                                if (k_j == 1)
                                {
                                    // As in the static case, the group is selected before
                                    // m_bLoadBreathing is cleared.
                                    lvEffect.SelectedIndex = k_Breath;
                                    m_bLoadBreathing = false;
                                    ckKey[i, j].IsChecked = true;
                                }
                                
                            }

                            if (k_i == 2)   // strEffect                        //進行ColorCycle結果存取
                            {
                                load_i = i;
                                load_j = j;
                                m_bLoadColorCycle = true;
                                // Colour cycle stores only speed, brightness and group; no colours
                                // are copied for it.
                                iSpeed_ColorCycle = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strSpeed);
                                iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                                if (m_bLoadColorCycle)
                                {
                                    k_Colorcycle = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strGroup_Colorcycle);
                                }
                                if(k_j == 1)
                                {
                                    lvEffect.SelectedIndex = k_Colorcycle;
                                    m_bLoadColorCycle = false;
                                    ckKey[i, j].IsChecked = true;
                                }
                            }
                            if (k_i == 4)  // strEffect                       //進行Wave結果存取
                            {
                                load_i = i;
                                load_j = j;
                                m_bLoadWave = true;
                                iColorPatternIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern_Model_No);
                                iColorPatternRbtnCount = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern_Color_Count);
                                iDirection = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strDirection);
                                iSpeed_Wave = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strSpeed);
                                // Lightness here goes through Convert.ToInt32, so no byte range
                                // check applies as it does in the other branches.
                                iBrightness = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                                if(m_bLoadWave)
                                {
                                    k_Wave = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strGroup_Wave);
                                }
                                // 分界
                                m_settings[k_Wave].SeparateLocation[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern01_Color_Proporty);
                                // The five boundary positions are written even when
                                // m_ListViewCount is 0, while the pattern colours below are copied
                                // only when the INI lists groups.
                                m_settings[k_Wave].SeparateLocation[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern02_Color_Proporty);
                                m_settings[k_Wave].SeparateLocation[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern03_Color_Proporty);
                                m_settings[k_Wave].SeparateLocation[3] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern04_Color_Proporty);
                                m_settings[k_Wave].SeparateLocation[4] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern05_Color_Proporty);

                                ucColorR_Wave.bDoNotTriggerTextChange = true;
                                ucColorG_Wave.bDoNotTriggerTextChange = true;
                                ucColorB_Wave.bDoNotTriggerTextChange = true;

                                // 色碼
                                if (m_ListViewCount != 0)
                                {
                                    // SeparateColor rows 0 to 4 take patterns 01 to 05, and
                                    // columns 0, 1 and 2 take R, G and B.
                                    m_settings[k_Wave].SeparateColor[0, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern01_ColorR);
                                    m_settings[k_Wave].SeparateColor[0, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern01_ColorG);
                                    m_settings[k_Wave].SeparateColor[0, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern01_ColorB);

                                    m_settings[k_Wave].SeparateColor[1, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern02_ColorR);
                                    m_settings[k_Wave].SeparateColor[1, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern02_ColorG);
                                    m_settings[k_Wave].SeparateColor[1, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern02_ColorB);

                                    m_settings[k_Wave].SeparateColor[2, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern03_ColorR);
                                    m_settings[k_Wave].SeparateColor[2, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern03_ColorG);
                                    m_settings[k_Wave].SeparateColor[2, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern03_ColorB);

                                    m_settings[k_Wave].SeparateColor[3, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern04_ColorR);
                                    m_settings[k_Wave].SeparateColor[3, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern04_ColorG);
                                    m_settings[k_Wave].SeparateColor[3, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern04_ColorB);

                                    m_settings[k_Wave].SeparateColor[4, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern05_ColorR);
                                    m_settings[k_Wave].SeparateColor[4, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern05_ColorG);
                                    m_settings[k_Wave].SeparateColor[4, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * i) + j].strPattern05_ColorB);
                                }

                                ucColorR_Wave.bDoNotTriggerTextChange = false;
                                ucColorG_Wave.bDoNotTriggerTextChange = false;
                                ucColorB_Wave.bDoNotTriggerTextChange = false;

                                // Clears the pattern combo selection; the chosen pattern is kept
                                // in iColorPatternIndex, read above.
                                cbColorPattern_Wave.SelectedIndex = -1;

                                if (k_j == 1)
                                {
                                    lvEffect.SelectedIndex = k_Wave;
                                    m_bLoadWave = false;
                                    ckKey[i, j].IsChecked = true;
                                }

                            }
                        }
                    }
                }
                // Ticks ckAll when the five sampled entries (0, 40, 72, 88 and the one at
                // Brightness_100) share the same effect text. The comparison is on strings, so "0"
                // and "00" differ. A mismatch leaves ckAll as it was rather than unticking it.
                if (m_customEffectInfo.customEffectSettings[0].strEffect == m_customEffectInfo.customEffectSettings[40].strEffect && m_customEffectInfo.customEffectSettings[40].strEffect == m_customEffectInfo.customEffectSettings[72].strEffect && m_customEffectInfo.customEffectSettings[72].strEffect == m_customEffectInfo.customEffectSettings[88].strEffect && m_customEffectInfo.customEffectSettings[88].strEffect == m_customEffectInfo.customEffectSettings[Brightness_100].strEffect)
                {
                    ckAll.IsChecked = true;
                }
                // Marks the load complete; this line is reached only when lvAddEffect held four
                // entries.
                m_bLoadProfile_or_Not = true;
            }
        }
    }
}
