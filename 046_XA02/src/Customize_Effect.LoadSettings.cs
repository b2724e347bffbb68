/*
 * Copies the stored settings of the entry selected in lvEffect into the effect page's controls,
 * for the effect whose id is passed in. LoadSettings reads m_settings and the iCEBackgroundColor,
 * iCEColorLevel1 and iCEColorLevel2 tables at lvEffect.SelectedIndex. It checks the radio buttons
 * that match the stored values and passes colour components to the m_colorR, m_colorG and m_colorB
 * entries at that same index through setValue. A first stage handles colour, a second stage sets
 * speed, brightness, width, direction and stripe mode per effect id, and the method ends by
 * setting m_bLoadProfile. A stored value that matches no known option leaves its buttons as they
 * were.
 */
using System.Windows;
using System.Windows.Controls;

namespace XA02
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// iEffectId chooses the path. Ids 0x01, 0x02, 0x03, 0x06, 0x07, 0x08 and 0x09 take the
        /// colour branch below. 0x04 and 0x05 load no colour, and 0x00 or any other id loads the
        /// entry's single iColor. Every table read here is indexed by lvEffect.SelectedIndex, so
        /// the method relies on lvEffect having a selection.
        /// </summary>
        private void LoadSettings(int iEffectId)
        {
            //雙色區
            if (((0x02 == iEffectId)) ||
                (iEffectId == 0x06) || (iEffectId == 0x09) || (iEffectId == 0x08) ||
                (iEffectId == 0x07) ||
                (iEffectId == 0x01) || (iEffectId == 0x03))
            {
                //星光區
                if ((iEffectId == 0x06) || (iEffectId == 0x09) || (iEffectId == 0x08))
                {
                    // The background colour is loaded only while the sky area's single-colour
                    // button for this same effect is checked. For example, id 0x08 with
                    // RbtnSingle_SkyCurrent unchecked skips straight to the stars block.
                    if (((iEffectId == 0x06) && (RbtnSingle_SkyStarryNight.IsChecked == true)) ||
                        ((iEffectId == 0x08) && (RbtnSingle_SkyCurrent.IsChecked == true)) ||
                        ((iEffectId == 0x09) && (RbtnSingle_SkyRainDrop.IsChecked == true)))
                    { 
                        //繁星區背景顏色
                        if (iEffectId == 0x06)
                        {
                            // Clearing the button first makes the next assignment a change from
                            // false to true, so WPF raises Checked even when the button was
                            // already checked. The RainDrop and Current buttons below are set to
                            // true directly and raise Checked only if they were unchecked.
                            RbtnSingleColor_StarsStarryNight_Sky.IsChecked = false;
                            RbtnSingleColor_StarsStarryNight_Sky.IsChecked = true;
                        }
                        else if (iEffectId == 0x09)
                        { 
                            RbtnSingleColor_StarsRainDrop_Sky.IsChecked = true;
                        }
                        else if(iEffectId == 0x08)
                        { 
                            RbtnSingleColor_StarsCurrent_Sky.IsChecked = true;                        
                        }

                        // Columns 0, 1 and 2 of the background row hold red, green and blue. The
                        // stars block below passes values to the same m_colorR/G/B entries, so
                        // when both blocks run, the stars colour is the last value those entries
                        // receive.
                        m_colorR[lvEffect.SelectedIndex].setValue(iCEBackgroundColor[lvEffect.SelectedIndex, 0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(iCEBackgroundColor[lvEffect.SelectedIndex, 1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(iCEBackgroundColor[lvEffect.SelectedIndex, 2]);
                    }

                    //繁星-----------------------------------------------
                    if (((iEffectId == 0x06) && (RbtnSingle_StarsStarryNight.IsChecked == true)) || ((iEffectId == 0x08) && (RbtnSingle_StarsCurrent.IsChecked == true)) || ((iEffectId == 0x09) && (RbtnSingle_StarsRainDrop.IsChecked == true)))
                    { 
                        // Single-colour stars: the stars colour button of the matching effect is
                        // checked and colour level 1 is loaded.
                        if (iEffectId == 0x06)
                        { 
                            RbtnSingleColor_StarsStarryNight_Stars.IsChecked = true;
                        }
                        else if (iEffectId == 0x09)
                        {
                            RbtnSingleColor_StarsRainDrop_Stars.IsChecked = true;
                        }
                        else if (iEffectId == 0x08)
                        {
                            RbtnSingleColor_StarsCurrent_Stars.IsChecked = true;
                        }

                        m_colorR[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 2]);
                    }
                    else if (((iEffectId == 0x06) && (RbtnDouble_StarsStarryNight.IsChecked == true)) || ((iEffectId == 0x08) && (RbtnDouble_StarsCurrent.IsChecked == true)) || ((iEffectId == 0x09) && (RbtnDouble_StarsRainDrop.IsChecked == true)))
                    { 
                        //色1
                        if (iEffectId == 0x06)
                        {
                            // Two-colour stars: colour 1 is checked and loaded from level 1 first,
                            // then colour 2 from level 2. The m_colorR/G/B entries are therefore
                            // passed level 2 last.
                            RbtnDoubleColor01_StarsStarryNight.IsChecked = true;
                        }
                        else if (iEffectId == 0x09)
                        {
                            RbtnDoubleColor01_StarsRainDrop.IsChecked = true;
                        }
                        else if (iEffectId == 0x08)
                        {
                            RbtnDoubleColor01_StarsCurrent.IsChecked = true;
                        }
                        m_colorR[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 2]);
                        //色2
                        if (iEffectId == 0x06)
                        {
                            // Checking the colour 2 button comes after level 1 has been passed, so
                            // the level 2 values that follow are the final ones this branch hands
                            // to the colour entries.
                            RbtnDoubleColor02_StarsStarryNight.IsChecked = true;
                        }
                        else if (iEffectId == 0x09)
                        {
                            RbtnDoubleColor02_StarsRainDrop.IsChecked = true;
                        }
                        else if (iEffectId == 0x08)
                        {
                            RbtnDoubleColor02_StarsCurrent.IsChecked = true;
                        }

                        m_colorR[lvEffect.SelectedIndex].setValue(iCEColorLevel2[lvEffect.SelectedIndex, 0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(iCEColorLevel2[lvEffect.SelectedIndex, 1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(iCEColorLevel2[lvEffect.SelectedIndex, 2]);
                    }
                }
                else if (iEffectId == 0x07)
                {
                    // Quicksand walks its six colour buttons as a chain. Each block loads one
                    // stored colour and checks the next button, and the following if then finds
                    // that button checked. Once Color1 is checked here, every block runs in order.
                    RbtnQuicksand_Color1.IsChecked = true;
                    // Trace: Color1 checked passes iQuicksandColor01 and checks Color2, which
                    // passes iQuicksandColor02 and checks Color3, and so on up to Color6. Color6
                    // passes iQuicksandColor06 and is then cleared, so the colour entries receive
                    // colour 6's components last.
                    if (RbtnQuicksand_Color1.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2]);
                        // Checking the next button here is what makes the following if true.
                        // Without it, the chain would stop after colour 1.
                        RbtnQuicksand_Color2.IsChecked = true;
                    }
                    if (RbtnQuicksand_Color2.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2]);
                        RbtnQuicksand_Color3.IsChecked = true;
                    }
                    if (RbtnQuicksand_Color3.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2]);
                        RbtnQuicksand_Color4.IsChecked = true;
                    }
                    if (RbtnQuicksand_Color4.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2]);
                        RbtnQuicksand_Color5.IsChecked = true;
                    }
                    if (RbtnQuicksand_Color5.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2]);
                        RbtnQuicksand_Color6.IsChecked = true;
                    }
                    if (RbtnQuicksand_Color6.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2]);
                        // Color6 is the only one of the six that this code sets back to false.
                        // Color1 to Color5 stay as the assignments above left them.
                        RbtnQuicksand_Color6.IsChecked = false;
                    }
                }
                else if ((iEffectId == 0x01) || (iEffectId == 0x03))
                {
                    //呼吸 反應
                    if ((RbtnDouble_Breathing.IsChecked == true) || (RbtnDouble_Reactive.IsChecked == true))
                    {
                        // Breathing and Reactive share one two-colour sequence. The outer test
                        // accepts either effect's two-colour button whatever iEffectId is, and
                        // these inner ifs pick which colour button to check by id.
                        if (iEffectId == 0x01)
                        {
                            RbtnDoubleColor01_Breathing.IsChecked = true;
                        }
                        else if (iEffectId == 0x03)
                        {
                            RbtnDoubleColor01_Reactive.IsChecked = true;
                        }

                        // Either effect's colour 1 button satisfies this test, and the one checked
                        // just above makes it true.
                        if ((RbtnDoubleColor01_Breathing.IsChecked == true) || (RbtnDoubleColor01_Reactive.IsChecked == true))
                        {
                            //色1
                            m_colorR[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 0]);
                            m_colorG[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 1]);
                            m_colorB[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 2]);

                            // Colour 2 is checked only inside the colour 1 block, so level 2 is
                            // always loaded after level 1 and is the last value passed.
                            if (iEffectId == 0x01)
                            {
                                RbtnDoubleColor02_Breathing.IsChecked = true;
                            }
                            else if (iEffectId == 0x03)
                            {
                                RbtnDoubleColor02_Reactive.IsChecked = true;
                            }
                        }

                        // This runs because colour 2 was just checked above. It loads level 2 and
                        // then clears the colour 2 button for the current id.
                        if ((RbtnDoubleColor02_Breathing.IsChecked == true) || (RbtnDoubleColor02_Reactive.IsChecked == true))
                        {
                            m_colorR[lvEffect.SelectedIndex].setValue(iCEColorLevel2[lvEffect.SelectedIndex, 0]);
                            m_colorG[lvEffect.SelectedIndex].setValue(iCEColorLevel2[lvEffect.SelectedIndex, 1]);
                            m_colorB[lvEffect.SelectedIndex].setValue(iCEColorLevel2[lvEffect.SelectedIndex, 2]);

                            // Only the current effect's colour 2 button is cleared. Afterwards
                            // colour 1 remains checked and colour 2 is false.
                            if (iEffectId == 0x01)
                            {
                                RbtnDoubleColor02_Breathing.IsChecked = false;
                            }
                            else if (iEffectId == 0x03)
                            {
                                RbtnDoubleColor02_Reactive.IsChecked = false;
                            }
                        }

                    }
                    else
                    {
                        // Single-colour case: only RbtnSingle_Breathing is tested, for both ids.
                        // When it is checked, colour level 1 is loaded; otherwise no colour is
                        // passed.
                        if (RbtnSingle_Breathing.IsChecked == true)
                        {
                            m_colorR[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 0]);
                            m_colorG[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 1]);
                            m_colorB[lvEffect.SelectedIndex].setValue(iCEColorLevel1[lvEffect.SelectedIndex, 2]);
                        }
                    }
                }                
            }
            else
            { 
                //非波浪 液晶 
                if((iEffectId != 0x04) && (iEffectId != 0x05))
                {
                    // Reached for ids outside the coloured list. 0x04 and 0x05 load no colour at
                    // all, while 0x00 and any other id, for example 0x0A, load iColor components
                    // 0, 1 and 2.
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[2]);
                }
                
            }

            //====亮度區(全用)
            if (iEffectId == 0x00)
            {
                // Brightness is matched by exact value. 0 and the four Brightness_ constants each
                // select one button, and any other stored byte leaves the brightness buttons
                // unchanged. Id 0x00 sets brightness only, with no speed, width or direction.
                if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                {
                    RBtnStaticBrightness_0.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                {
                    RBtnStaticBrightness_25.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                {
                    RBtnStaticBrightness_50.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                {
                    RBtnStaticBrightness_75.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                {
                    RBtnStaticBrightness_100.IsChecked = true;
                }

            }
            else if (iEffectId == 0x01)
            {
                // Breathing speed maps iSpeed 4, 12 and 20 to the short, medium and long duration
                // buttons. Any other value checks none of them.
                if (m_settings[lvEffect.SelectedIndex].iSpeed == 4)
                {
                    RbtnSpeedShort_DURATION_Breathing.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 12)
                {
                    RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 20)
                {
                    RbtnSpeedLong_DURATION_Breathing.IsChecked = true;
                }

                //亮度區  
                if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                {
                    // The brightness mapping is the same as for id 0x00, applied to this effect's
                    // buttons. Every effect id from 0x00 to 0x09 repeats it with its own button
                    // set.
                    RBtnBreathingBrightness_0.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                {
                    RBtnBreathingBrightness_25.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                {
                    RBtnBreathingBrightness_50.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                {
                    RBtnBreathingBrightness_75.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                {
                    RBtnBreathingBrightness_100.IsChecked = true;
                }

            }
            else if (iEffectId == 0x02)
            {
                //速度區 
                if (m_settings[lvEffect.SelectedIndex].iSpeed == 56)
                {
                    // Colour cycle speed codes fall as the speed rises: 56 is slow, 25 normal and
                    // 9 fast. Id 0x02 got no colour in the first stage, because none of the inner
                    // colour branches accepts it.
                    rbSpeed_Slow_ColorCycle.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 25)
                {
                    rbSpeed_Normal_ColorCycle.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 9)
                {
                    rbSpeed_Fast_ColorCycle.IsChecked = true;
                }

                //亮度區
                if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                {
                    RBtnColorCycleBrightness_0.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                {
                    RBtnColorCycleBrightness_25.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                {
                    RBtnColorCycleBrightness_50.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                {
                    RBtnColorCycleBrightness_75.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                {
                    RBtnColorCycleBrightness_100.IsChecked = true;
                }
            }
            else if (iEffectId == 0x04)
            {
                //速度區
                if (m_settings[lvEffect.SelectedIndex].iSpeed == 112)
                {
                    // Wave speeds follow the same falling order: 112 slow, 72 medium, 32 fast.
                    RbtnSpeedSlow_Wave.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 72)
                {
                    RbtnSpeedMedium_Wave.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 32)
                {
                    RbtnSpeedFast_Wave.IsChecked = true;
                }
                //亮度區
                if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                {
                    RBtnWaveBrightness_0.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                {
                    RBtnWaveBrightness_25.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                {
                    RBtnWaveBrightness_50.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                {
                    RBtnWaveBrightness_75.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                {
                    RBtnWaveBrightness_100.IsChecked = true;
                }

                //寬度區
                if (m_settings[lvEffect.SelectedIndex].byteWidth == 0)
                {
                    // Width is stored as 0, 1 or 2 for the narrow, medium and wide buttons. A
                    // value above 2 checks none of them.
                    RbtnWidthNarrow_Wave.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteWidth == 1)
                {
                    RbtnWidthMedium_Wave.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteWidth == 2)
                {
                    RbtnWidthWidth_Wave.IsChecked = true;
                }

                //顯示方向
                if (m_settings[lvEffect.SelectedIndex].byteDirection == 6)
                {
                    // Direction codes run from 0 to 8: 6 up, 2 down, 4 right, 0 left and 8 split,
                    // with 3, 1, 7 and 5 for the Dl, Dr, Ur and Ul buttons. A code above 8 checks
                    // no direction button.
                    RbtnDiractionUp_Wave.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteDirection == 2)
                {
                    RbtnDiractionDown_Wave.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteDirection == 4)
                {
                    RbtnDiractionRight_Wave.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteDirection == 0)
                {
                    RbtnDiractionLeft_Wave.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteDirection == 8)
                {
                    RbtnDiractionSplit_Wave.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteDirection == 3)
                {
                    RbtnDiractionDl_Wave.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteDirection == 1)
                {
                    RbtnDiractionDr_Wave.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteDirection == 7)
                {
                    RbtnDiractionUr_Wave.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteDirection == 5)
                {
                    RbtnDiractionUl_Wave.IsChecked = true;
                }

            }
            else if (iEffectId == 0x05)
            {
                //速度區
                if (m_settings[lvEffect.SelectedIndex].iSpeed == 66)
                {
                    // Ripple speeds are 66 slow, 56 medium and 38 fast. Ripple also reads width
                    // but has no direction setting here.
                    RbtnSpeedSlow_Ripple.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 56)
                {
                    RbtnSpeedMedium_Ripple.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 38)
                {
                    RbtnSpeedFast_Ripple.IsChecked = true;
                }
                //亮度區
                if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                {
                    RBtnRippleBrightness_0.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                {
                    RBtnRippleBrightness_25.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                {
                    RBtnRippleBrightness_50.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                {
                    RBtnRippleBrightness_75.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                {
                    RBtnRippleBrightness_100.IsChecked = true;
                }

                //寬度區
                if (m_settings[lvEffect.SelectedIndex].byteWidth == 0)
                {
                    RbtnWidthNarrow_Ripple.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteWidth == 1)
                {
                    RbtnWidthMedium_Ripple.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteWidth == 2)
                {
                    RbtnWidthWidth_Ripple.IsChecked = true;
                }

            }
            else if (iEffectId == 0x03)
            {
                //速度
                if (m_settings[lvEffect.SelectedIndex].iSpeed == 26)
                {
                    // Reactive durations grow with the stored value: 26 short, 38 medium, 50 long.
                    // Speed codes belong to each effect, so 38 is fast for Ripple but medium for
                    // Reactive.
                    RbtnSpeedShort_DURATION_Reactive.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 38)
                {
                    RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 50)
                {
                    RbtnSpeedLong_DURATION_Reactive.IsChecked = true;
                }

                //亮度區
                if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                {
                    RBtnReactiveBrightness_0.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                {
                    RBtnReactiveBrightness_25.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                {
                    RBtnReactiveBrightness_50.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                {
                    RBtnReactiveBrightness_75.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                {
                    RBtnReactiveBrightness_100.IsChecked = true;
                }
            }
            else if (iEffectId == 0x06)
            {
                //速度
                if (m_settings[lvEffect.SelectedIndex].iSpeed == 6)
                {
                    // Starry night durations are 6 short, 10 medium and 14 long.
                    RbtnSpeedShort_DURATION_StarryNight.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 10)
                {
                    RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 14)
                {
                    RbtnSpeedLong_DURATION_StarryNight.IsChecked = true;
                }

                //亮度區
                if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                {
                    RBtnStarryNightBrightness_0.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                {
                    RBtnStarryNightBrightness_25.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                {
                    RBtnStarryNightBrightness_50.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                {
                    RBtnStarryNightBrightness_75.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                {
                    RBtnStarryNightBrightness_100.IsChecked = true;
                }
            }
            else if (iEffectId == 0x07)
            {
                //條紋設定
                if (m_settings[lvEffect.SelectedIndex].iType2_ColorOrRandom == 0)
                {
                    // iType2_ColorOrRandom chooses the stripe mode: 0 checks the single button and
                    // 1 the random button. The stored Quicksand colours were loaded in the first
                    // stage in either case.
                    RbtnSingle_Quicksand.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iType2_ColorOrRandom == 1)
                {
                    RbtnRandom_Quicksand.IsChecked = true;
                }

                //速度設定
                if (m_settings[lvEffect.SelectedIndex].iSpeed == 14)
                {
                    // Quicksand speeds are 14 slow, 12 medium and 6 fast.
                    RbtnSpeedSlow_Quicksand.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 12)
                {
                    RbtnSpeedMedium_Quicksand.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 6)
                {
                    RbtnSpeedFast_Quicksand.IsChecked = true;
                }

                //顯示方向
                if (m_settings[lvEffect.SelectedIndex].byteDirection == 6)
                {
                    // Quicksand accepts only the up (6) and down (2) codes of the wave direction
                    // set. Any other stored code leaves its direction buttons unchanged.
                    RbtnDiractionUp_Quicksand.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteDirection == 2)
                {
                    RbtnDiractionDown_Quicksand.IsChecked = true;
                }


                //亮度區
                if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                {
                    RBtnQuicksandBrightness_0.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                {
                    RBtnQuicksandBrightness_25.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                {
                    RBtnQuicksandBrightness_50.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                {
                    RBtnQuicksandBrightness_75.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                {
                    RBtnQuicksandBrightness_100.IsChecked = true;
                }

            }
            else if (iEffectId == 0x08)
            {
                //速度
                if (m_settings[lvEffect.SelectedIndex].iSpeed == 5)
                {
                    // Current durations are 5 short, 9 medium and 15 long.
                    RbtnSpeedShort_DURATION_Current.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 9)
                {
                    RbtnSpeedMedium_DURATION_Current.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 15)
                {
                    RbtnSpeedLong_DURATION_Current.IsChecked = true;
                }

                //亮度區
                if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                {
                    RBtnCurrentBrightness_0.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                {
                    RBtnCurrentBrightness_25.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                {
                    RBtnCurrentBrightness_50.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                {
                    RBtnCurrentBrightness_75.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                {
                    RBtnCurrentBrightness_100.IsChecked = true;
                }
            }
            else if (iEffectId == 0x09)
            {
                //速度
                if (m_settings[lvEffect.SelectedIndex].iSpeed == 14)
                {
                    // Rain drop durations are 14 short, 20 medium and 24 long.
                    RbtnSpeedShort_DURATION_RainDrop.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 20)
                {
                    RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].iSpeed == 24)
                {
                    RbtnSpeedLong_DURATION_RainDrop.IsChecked = true;
                }

                //亮度區
                if (m_settings[lvEffect.SelectedIndex].byteBrightness == 0)
                {
                    RBtnRainDropBrightness_0.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_25)
                {
                    RBtnRainDropBrightness_25.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_50)
                {
                    RBtnRainDropBrightness_50.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_75)
                {
                    RBtnRainDropBrightness_75.IsChecked = true;
                }
                else if (m_settings[lvEffect.SelectedIndex].byteBrightness == Brightness_100)
                {
                    RBtnRainDropBrightness_100.IsChecked = true;
                }
            }


            // Set on every path, and only after all the assignments above. Any Checked handlers
            // those assignments raised have already run synchronously before this flag becomes
            // true.
            m_bLoadProfile = true;
        }
    }
}
