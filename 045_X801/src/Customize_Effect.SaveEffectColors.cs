/*
 * Works out which lighting effect is currently chosen and copies its settings into slot iCount of
 * tables that are shared across the partial class. The effect number comes from m_Effect() and is
 * written to ProtocolDefine.iEffect and iEffect_Number[iCount]. That number then picks one switch
 * case. Each case stores the lvEffect selection in iEffect_Group[iCount] and in a per-effect group
 * field. It also fills row iCount of iCEColorLevel1, iCEColorLevel2 and iCEBackgroundColor, using
 * the matching m_settings entry or, for two effects, colour slider controls. Radio buttons decide
 * which stored colour set is used, and some combinations leave parts of the row unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Timers;
using System.Management;

namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的交互逻辑
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        #region 函数

        /// <summary>
        /// 配置灯效
        /// </summary>
        /// <param name="iProfile">档位</param>
        /// <param name="iEffect">灯效</param>
        /// <param name="iCount">计数</param>
        private void inifunction(int iProfile, int iEffect, int iCount)
        {
            #region 1档
            //1档
            if (m_Effect() == 0)
            {
                //灯效数量
                iEffect = 0;
                // Each branch follows one pattern. The local iEffect, which chooses the switch
                // case below, is overwritten with the number returned by m_Effect(). The same
                // number goes into the shared ProtocolDefine.iEffect and into slot iCount of
                // iEffect_Number. m_Effect() is called again for every comparison in this chain,
                // not once.
                ProtocolDefine.iEffect = 0;
                //灯效编号
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 1)
            {
                //灯效数量
                iEffect = 1;
                // A return value of 1 selects the breathing case below. The stored effect number
                // is the value that m_Effect() returned.
                ProtocolDefine.iEffect = 1;
                //灯效编号
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 2)
            {
                //灯效数量
                iEffect = 2;
                ProtocolDefine.iEffect = 2;
                //灯效编号
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 4)
            {
                //灯效数量
                iEffect = 4;
                // The value 4 is tested before 3. The tested values are all different, so this
                // order does not change which branch runs.
                ProtocolDefine.iEffect = 4;
                //灯效编号
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 5)
            {
                //灯效数量
                iEffect = 5;
                ProtocolDefine.iEffect = 5;
                //灯效编号
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 3)
            {
                //灯效数量
                iEffect = 3;
                // The value 3 selects the reactive case. It is handled here, after 4 and 5, by the
                // same pattern.
                ProtocolDefine.iEffect = 3;
                //灯效编号
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 6)
            {
                //灯效数量
                iEffect = 6;
                ProtocolDefine.iEffect = 6;
                //灯效编号
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 7)
            {
                //灯效数量
                iEffect = 7;
                ProtocolDefine.iEffect = 7;
                //灯效编号
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 8)
            {
                //灯效数量
                iEffect = 8;
                ProtocolDefine.iEffect = 8;
                //灯效编号
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 9)
            {
                //灯效数量
                iEffect = 9;
                // This is the last tested value. If m_Effect() returns anything outside 0 to 9, no
                // branch runs. Then ProtocolDefine.iEffect and iEffect_Number[iCount] keep their
                // earlier values, and the switch uses the iEffect the caller passed in.
                ProtocolDefine.iEffect = 9;
                //灯效编号
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }

            #endregion 1档

            #region 2档
            //2档
            switch (iEffect)
            {
                // The switch uses the same numbers as the chain above. Each case writes the
                // lvEffect selection to iEffect_Group[iCount] and fills row iCount of the colour
                // tables. Columns 0, 1 and 2 of each row are the three channels, the same order as
                // the R, G and B sliders read in the wave case. Every case indexes m_settings with
                // lvEffect.SelectedIndex, so it expects lvEffect to have a selection.
                case 0://常亮
                    {
                        // Only the static case adds 1 to the selected index. For example, a
                        // selected index of 2 is stored as group 3, while every other case would
                        // store 2.
                        iStatic_Group = lvEffect.SelectedIndex + 1;
                        iEffect_Group[iCount] = iStatic_Group;

                        // The static effect uses one colour, taken from the selected entry's
                        // iColor. The second colour and the background are zeroed, so values left
                        // in row iCount by an earlier effect do not remain.
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].iColor[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].iColor[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].iColor[2];
                        iCEColorLevel2[iCount, 0] = 0;
                        iCEColorLevel2[iCount, 1] = 0;
                        iCEColorLevel2[iCount, 2] = 0;
                        iCEBackgroundColor[iCount, 0] = 0;
                        iCEBackgroundColor[iCount, 1] = 0;
                        iCEBackgroundColor[iCount, 2] = 0;
                    }
                    break;

                case 1://呼吸
                    {
                        // Breathing stores the selected index without the +1 used by the static
                        // case.
                        iBreath_Group = lvEffect.SelectedIndex;
                        iEffect_Group[iCount] = iBreath_Group;

                        // Single breathing uses one colour and zeroes the rest of the row. If
                        // neither breathing radio button is checked, nothing in the colour row is
                        // written and it keeps its earlier values.
                        if (RbtnSingle_Breathing.IsChecked == true)
                        {
                            iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0];
                            iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1];
                            iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2];
                            iCEColorLevel2[iCount, 0] = 0;
                            iCEColorLevel2[iCount, 1] = 0;
                            iCEColorLevel2[iCount, 2] = 0;
                            iCEBackgroundColor[iCount, 0] = 0;
                            iCEBackgroundColor[iCount, 1] = 0;
                            iCEBackgroundColor[iCount, 2] = 0;
                        }
                        else if (RbtnDouble_Breathing.IsChecked == true)
                        {
                            // Double breathing takes two colours from the entry, Double01 into
                            // level 1 and Double02 into level 2. The background is still zeroed.
                            iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0];
                            iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1];
                            iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2];
                            iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0];
                            iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1];
                            iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2];
                            iCEBackgroundColor[iCount, 0] = 0;
                            iCEBackgroundColor[iCount, 1] = 0;
                            iCEBackgroundColor[iCount, 2] = 0;
                        }
                    }
                    break;

                case 2://色彩循环
                    {
                        // Colour cycle takes no colours from the settings. All nine values of the
                        // row are zeroed.
                        iColorcycle_Group = lvEffect.SelectedIndex;
                        iEffect_Group[iCount] = iColorcycle_Group;

                        iCEColorLevel1[iCount, 0] = 0;
                        iCEColorLevel1[iCount, 1] = 0;
                        iCEColorLevel1[iCount, 2] = 0;
                        iCEColorLevel2[iCount, 0] = 0;
                        iCEColorLevel2[iCount, 1] = 0;
                        iCEColorLevel2[iCount, 2] = 0;
                        iCEBackgroundColor[iCount, 0] = 0;
                        iCEBackgroundColor[iCount, 1] = 0;
                        iCEBackgroundColor[iCount, 2] = 0;

                        iCount = iCount + 1;
                    }
                    break;

                case 4://彩虹波浪
                    {
                        iWave_Group = lvEffect.SelectedIndex;
                        // The wave effect reads its level-1 colour from the three wave sliders
                        // instead of m_settings.
                        iEffect_Group[iCount] = iWave_Group;

                        // Only level 1 is written here. Level 2 and the background of row iCount
                        // are not touched, so they keep whatever an earlier call left there.
                        iCEColorLevel1[iCount, 0] = ucColorR_Wave.getValue();
                        iCEColorLevel1[iCount, 1] = ucColorG_Wave.getValue();
                        iCEColorLevel1[iCount, 2] = ucColorB_Wave.getValue();
                    }
                    break;

                case 5://雨后春笋
                    {
                        iRipple_Group = lvEffect.SelectedIndex;
                        // The ripple effect follows the wave pattern, using its own slider set.
                        iEffect_Group[iCount] = iRipple_Group;

                        // Level 1 comes from the ripple sliders. Level 2 and the background of row
                        // iCount stay as they were.
                        iCEColorLevel1[iCount, 0] = ucColorR_Ripple.getValue();
                        iCEColorLevel1[iCount, 1] = ucColorG_Ripple.getValue();
                        iCEColorLevel1[iCount, 2] = ucColorB_Ripple.getValue();
                    }
                    break;

                case 3://涟漪反复
                    {
                        iReactive_Group = lvEffect.SelectedIndex;
                        iEffect_Group[iCount] = iReactive_Group;

                        // Reactive mirrors breathing. A single colour fills level 1 and zeroes the
                        // rest; a double colour fills levels 1 and 2 from Double01 and Double02.
                        // With neither radio button checked, the row is left unchanged.
                        if (RbtnSingle_Reactive.IsChecked == true)
                        {
                            iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0];
                            iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1];
                            iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2];
                            iCEColorLevel2[iCount, 0] = 0;
                            iCEColorLevel2[iCount, 1] = 0;
                            iCEColorLevel2[iCount, 2] = 0;
                            iCEBackgroundColor[iCount, 0] = 0;
                            iCEBackgroundColor[iCount, 1] = 0;
                            iCEBackgroundColor[iCount, 2] = 0;
                        }
                        else if (RbtnDouble_Reactive.IsChecked == true)
                        {
                            iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0];
                            iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1];
                            iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2];
                            iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0];
                            iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1];
                            iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2];
                            iCEBackgroundColor[iCount, 0] = 0;
                            iCEBackgroundColor[iCount, 1] = 0;
                            iCEBackgroundColor[iCount, 2] = 0;
                        }
                    }
                    break;

                case 6://星光夜语
                    {
                        iStarrynight_Group = lvEffect.SelectedIndex;
                        iEffect_Group[iCount] = iStarrynight_Group;

                        // For this effect the background comes from the stored sky colour when its
                        // single radio button is checked, and is zeroed otherwise. This is set
                        // independently of the star colours below.
                        if (RbtnSingle_SkyStarryNight.IsChecked == true)
                        {
                            iCEBackgroundColor[iCount, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0];
                            iCEBackgroundColor[iCount, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1];
                            iCEBackgroundColor[iCount, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2];
                        }
                        else
                        {
                            iCEBackgroundColor[iCount, 0] = 0;
                            iCEBackgroundColor[iCount, 1] = 0;
                            iCEBackgroundColor[iCount, 2] = 0;
                        }

                        // Single stars write only level 1, so level 2 keeps its earlier value. If
                        // neither stars radio button is checked, level 1 and level 2 both stay as
                        // they were.
                        if (RbtnSingle_StarsStarryNight.IsChecked == true)
                        {
                            iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0];
                            iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1];
                            iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2];
                        }
                        else if (RbtnDouble_StarsStarryNight.IsChecked == true)
                        {
                            // Double stars fill level 1 from Double01 and level 2 from Double02.
                            iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0];
                            iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1];
                            iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2];
                            iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0];
                            iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1];
                            iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2];
                        }
                    }
                    break;

                case 7://流沙
                    {
                        iQuicksand_Group = lvEffect.SelectedIndex;
                        iEffect_Group[iCount] = iQuicksand_Group;

                        // Quicksand does not use the row-iCount tables. It writes six separate row
                        // arrays, iColorSandRow1 to iColorSandRow6, which are not indexed by slot.
                        // A later quicksand call for another slot overwrites the same six colours.
                        if (RbtnSingle_Quicksand.IsChecked == true)
                        {
                            // Each of the six sand rows takes the matching iQuicksandColor01 to 06
                            // of the selected entry, three channels each.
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
                            // If the single radio button is not checked, all six sand rows are
                            // zeroed. The row-iCount colour tables stay as they were for this
                            // effect.
                            iColorSandRow1[0] = 0;
                            iColorSandRow1[1] = 0;
                            iColorSandRow1[2] = 0;
                            iColorSandRow2[0] = 0;
                            iColorSandRow2[1] = 0;
                            iColorSandRow2[2] = 0;
                            iColorSandRow3[0] = 0;
                            iColorSandRow3[1] = 0;
                            iColorSandRow3[2] = 0;
                            iColorSandRow4[0] = 0;
                            iColorSandRow4[1] = 0;
                            iColorSandRow4[2] = 0;
                            iColorSandRow5[0] = 0;
                            iColorSandRow5[1] = 0;
                            iColorSandRow5[2] = 0;
                            iColorSandRow6[0] = 0;
                            iColorSandRow6[1] = 0;
                            iColorSandRow6[2] = 0;
                        }
                    }
                    break;

                case 8://奔流
                    {
                        iCurrent_Group = lvEffect.SelectedIndex;
                        iEffect_Group[iCount] = iCurrent_Group;

                        // Current has the same layout as the starry-night case. The background
                        // comes from the stored sky colour when its radio button is checked and is
                        // zeroed otherwise.
                        if (RbtnSingle_SkyCurrent.IsChecked == true)
                        {
                            iCEBackgroundColor[iCount, 0] = m_settings[lvEffect.SelectedIndex].Current_Sky[0];
                            iCEBackgroundColor[iCount, 1] = m_settings[lvEffect.SelectedIndex].Current_Sky[1];
                            iCEBackgroundColor[iCount, 2] = m_settings[lvEffect.SelectedIndex].Current_Sky[2];
                        }
                        else
                        {
                            iCEBackgroundColor[iCount, 0] = 0;
                            iCEBackgroundColor[iCount, 1] = 0;
                            iCEBackgroundColor[iCount, 2] = 0;
                        }

                        // Single stars set level 1 only, and double stars set levels 1 and 2. With
                        // neither checked, both levels keep their earlier values.
                        if (RbtnSingle_StarsCurrent.IsChecked == true)
                        {
                            iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].Current_Stars_Single[0];
                            iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].Current_Stars_Single[1];
                            iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].Current_Stars_Single[2];
                        }
                        else if (RbtnDouble_StarsCurrent.IsChecked == true)
                        {
                            iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[0];
                            iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[1];
                            iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[2];
                            iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[0];
                            iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[1];
                            iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[2];
                        }
                    }
                    break;

                case 9://雨滴
                    {
                        iRainDrop_Group = lvEffect.SelectedIndex;
                        iEffect_Group[iCount] = iRainDrop_Group;

                        // Raindrop repeats the same layout again. The background comes from
                        // RainDrop_Sky or is zeroed, depending on its radio button.
                        if (RbtnSingle_SkyRainDrop.IsChecked == true)
                        {
                            iCEBackgroundColor[iCount, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0];
                            iCEBackgroundColor[iCount, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1];
                            iCEBackgroundColor[iCount, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2];
                        }
                        else
                        {
                            iCEBackgroundColor[iCount, 0] = 0;
                            iCEBackgroundColor[iCount, 1] = 0;
                            iCEBackgroundColor[iCount, 2] = 0;
                        }

                        // Single or double star colours for raindrop fill level 1, or levels 1 and
                        // 2, in the same way as the current case.
                        if (RbtnSingle_StarsRainDrop.IsChecked == true)
                        {
                            iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0];
                            iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1];
                            iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2];
                        }
                        else if (RbtnDouble_StarsRainDrop.IsChecked == true)
                        {
                            iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0];
                            iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1];
                            iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2];
                            iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0];
                            iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1];
                            iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2];
                        }
                    }
                    break;

                default:
                    // This is reached only when iEffect is outside 0 to 9, meaning m_Effect()
                    // matched no branch and the caller's argument was also outside that range. It
                    // writes a debug message, and no group or colour values are stored.
                    OutputDebugString("[CybeLio] Customize no Effect color");
                    break;
            }

            #endregion 2档
        }//inifunction()

        #endregion 函数
    }//partial class Customize_Effect : UserControl
}//namespace X801
