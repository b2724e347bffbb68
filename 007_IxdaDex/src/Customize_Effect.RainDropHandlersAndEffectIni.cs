/*
 * Keeps the colour, brightness and speed choices for a rain-drop lighting effect in step with the
 * radio buttons, and fills one slot of the colour tables for whichever effect m_Effect() reports.
 * The three handlers write into the m_settings entry for the row selected in lvEffect and enable
 * btnSave. The colour handler loads a stored RGB triple into the shared colour sliders, the HSL
 * controls, the per-row colour tables and the swatch rectangle. inifunction records the effect
 * number in ProtocolDefine.iEffect and iEffect_Number, then copies the selected row's colours into
 * slot iCount of iCEColorLevel1, iCEColorLevel2 and iCEBackgroundColor, or into the six sand-row
 * arrays. Every step indexes by lvEffect.SelectedIndex, so a row must be selected before any of it
 * runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Shell;
using System.Windows.Threading;
using System.Windows.Forms;
using System.Security.Policy;
using System.Security.Permissions;

namespace IxdaDex
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        #region Effect Lights
        /////////////////////// Stars / Rain Drop Section /////////////////////
        private void StarsRainDropDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            // Sets the shared Lighting singleton's colour-picker flag and clears this control's
            // rain-drop colour flag before any branch runs, so both flags change on every call
            // even when no swatch button is checked.
            Lighting.getInstance().m_bColorPicker = true;
            this.m_bRainDropColor = false;
            btnSave.IsEnabled = true;

            // The three blocks below are separate ifs, not an else chain, so one call can run more
            // than one of them. They run in the order sky, single stars, double stars, and the
            // last block that runs decides what the sliders, HSL controls and swatch show. For
            // example, with both the sky swatch and the single-stars swatch checked, the sliders
            // end on the stars colour.
            if (RbtnSingle_SkyRainDrop.IsChecked == true || RbtnSingleColor_StarsRainDrop_Sky.IsChecked == true)
            {
                // Only the swatch button's own state leads to any change here. If only the sky
                // mode button is checked, the outer test passes and nothing happens.
                if (RbtnSingleColor_StarsRainDrop_Sky.IsChecked == true)
                {
                    // Checking the swatch forces its parent mode button on, so the sky
                    // single-colour mode and its swatch stay selected together.
                    RbtnSingle_SkyRainDrop.IsChecked = true;

                    // Loads the stored sky triple into the shared R, G and B slider objects for
                    // the selected row. Index 0 is red, 1 is green and 2 is blue, the same order
                    // used by every triple in this file.
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2]);

                    // Sky colour goes into the background table, indexed here by the list row.
                    // inifunction indexes the same table by iCount.
                    iCEBackgroundColor[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0];
                    iCEBackgroundColor[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1];
                    iCEBackgroundColor[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2];

                    // Derives the HSL control values from the same RGB triple, so the HSL controls
                    // show the colour now loaded into the RGB sliders.
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0],
                                    m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1],
                                    m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2]);

                    // Looks up the element named "Rect" inside the swatch button's control
                    // template. The button's template must be applied and must contain a Rectangle
                    // of that name, or the cast or the Fill assignment fails.
                    Rectangle rectSingleColor = (Rectangle)RbtnSingleColor_StarsRainDrop_Sky.Template.FindName("Rect", RbtnSingleColor_StarsRainDrop_Sky);
                    // Convert.ToByte throws OverflowException for any stored component outside 0
                    // to 255, so stored triples must stay in that range.
                    rectSingleColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0]),
                                                        System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1]),
                                                        System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2])));
                }
            }

            // Single-colour stars follow the same pattern as the sky block, but the colour is
            // written to the level-1 table instead of the background table.
            if (RbtnSingle_StarsRainDrop.IsChecked == true || RbtnSingleColor_StarsRainDrop_Stars.IsChecked == true)
            {
                if (RbtnSingleColor_StarsRainDrop_Stars.IsChecked == true)
                {
                    // Forces the single-stars mode button on to match its checked swatch.
                    RbtnSingle_StarsRainDrop.IsChecked = true;

                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2]);

                    // Single-colour stars and the first double colour both write level 1. Only the
                    // second double colour writes level 2.
                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2];

                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2]);

                    // The swatch rectangle inside the single-stars button is repainted with the
                    // stored single-stars colour.
                    Rectangle rectSingleColor = (Rectangle)RbtnSingleColor_StarsRainDrop_Stars.Template.FindName("Rect", RbtnSingleColor_StarsRainDrop_Stars);
                    rectSingleColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0]),
                                                        System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1]),
                                                        System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2])));
                }
            }

            // Double-colour stars have two swatches. The else-if means that, of the two, only the
            // first swatch is loaded when both report checked.
            if (RbtnDouble_StarsRainDrop.IsChecked == true || RbtnDoubleColor01_StarsRainDrop.IsChecked == true || RbtnDoubleColor02_StarsRainDrop.IsChecked == true)
            {
                // First double swatch: loads RainDrop_Stars_Double01 into the sliders, HSL
                // controls and level 1.
                if (RbtnDoubleColor01_StarsRainDrop.IsChecked == true)
                {
                    // Forces the double-stars mode button on to match its checked swatch.
                    RbtnDouble_StarsRainDrop.IsChecked = true;

                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2]);

                    // Level 1 holds the first colour of the double-stars pair.
                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2];

                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0],
                                    m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1],
                                    m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2]);

                    Rectangle rectSingleColor = (Rectangle)RbtnDoubleColor01_StarsRainDrop.Template.FindName("Rect", RbtnDoubleColor01_StarsRainDrop);
                    rectSingleColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0]),
                                                        System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1]),
                                                        System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2])));
                }
                else if (RbtnDoubleColor02_StarsRainDrop.IsChecked == true)
                {
                    // Second double swatch: same steps as the first, but the colour comes from
                    // RainDrop_Stars_Double02 and goes into level 2.
                    RbtnDouble_StarsRainDrop.IsChecked = true;

                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2]);

                    // Level 2 holds the second colour of the pair. Level 1 is left as it was.
                    iCEColorLevel2[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0];
                    iCEColorLevel2[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1];
                    iCEColorLevel2[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2];

                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0],
                                    m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1],
                                    m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2]);

                    // Repaints only the second swatch's rectangle. The first swatch keeps its
                    // current fill.
                    Rectangle rectSingleColor = (Rectangle)RbtnDoubleColor02_StarsRainDrop.Template.FindName("Rect", RbtnDoubleColor02_StarsRainDrop);
                    rectSingleColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0]),
                                                        System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1]),
                                                        System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2])));
                }
            }
        }

        // Star / Rain Drop Brightness
        private void RainDropBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // Any brightness change enables saving, even if the value written equals the one
            // already stored.
            btnSave.IsEnabled = true;

            // The five tests are independent. When none of the buttons is checked, byteBrightness
            // keeps its previous value, and if more than one were checked the last matching line
            // would win. Zero is written as a literal, while the other four levels come from the
            // Brightness_ constants.
            if (RBtnRainDropBrightness_0.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = (byte)0;
            if (RBtnRainDropBrightness_25.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            if (RBtnRainDropBrightness_50.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            if (RBtnRainDropBrightness_75.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            // Full brightness takes the value of Brightness_100, so the five buttons map to 0 and
            // four constant levels.
            if (RBtnRainDropBrightness_100.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }

        // Star / Rain Drop Speed
        private void RainDropSpeed_Checked(object sender, RoutedEventArgs e)
        {
            // Any speed change enables saving, in the same way as the brightness handler.
            btnSave.IsEnabled = true;

            // For duration  
            if (RbtnSpeedShort_DURATION_RainDrop.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 5;
            // The three duration buttons map to iSpeed values 5, 8 and 11. With none checked,
            // iSpeed keeps its previous value.
            if (RbtnSpeedMedium_DURATION_RainDrop.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 8;
            // The long setting stores 11, three above the medium value of 8.
            if (RbtnSpeedLong_DURATION_RainDrop.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 11;
        }

        /// <summary>
        /// Uses iCount as the slot number in iEffect_Number, iEffect_Group and the three colour
        /// tables, and uses lvEffect.SelectedIndex as the source row in m_settings. The iEffect
        /// argument is overwritten whenever m_Effect() returns a number from 0 to 9. For any other
        /// return value it keeps the caller's value, and that value picks the switch case.
        /// </summary>
        private void inifunction(int iProfile, int iEffect, int iCount)
        {
            // Named zero used for the static-light case, which shows that effect number 0 means no
            // animated effect.
            const int NONE_EFFECT = 0;
            // m_Effect() is called again for each test, in the order 0, 1, 2, 4, 5, 3, 6, 7, 8, 9.
            // Each branch copies the same number into iEffect, the static ProtocolDefine.iEffect
            // and slot iCount of iEffect_Number.
            if (m_Effect() == 0)
            {
                /* Static light */
                iEffect = 0;
                // ProtocolDefine.iEffect is static, so it holds the effect of the most recent
                // call, while iEffect_Number keeps one entry per slot.
                ProtocolDefine.iEffect = NONE_EFFECT;
                iEffect_Number[iCount] = ProtocolDefine.iEffect; //NONE_EFFECT
            }
            else if(m_Effect() == 1)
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

            // Fills slot iCount from the selected row's settings. Each case also stores the row in
            // its own group field and in iEffect_Group[iCount].
            switch (iEffect)
            {
                case 0: // Static

                    // Static is the only case that adds one to the row. Selected row 2 gives a
                    // static group of 3, while breathing on the same row stores 2.
                    iStatic_Group = lvEffect.SelectedIndex + 1;
                    iEffect_Group[iCount] = iStatic_Group;
                    iCEColorLevel1[iCount,0] = m_settings[lvEffect.SelectedIndex].iColor[0];
                    iCEColorLevel1[iCount,1] = m_settings[lvEffect.SelectedIndex].iColor[1];
                    iCEColorLevel1[iCount,2] = m_settings[lvEffect.SelectedIndex].iColor[2];
                    // Static uses a single colour, so it clears level 2 and the background for
                    // this slot, leaving stale values from an earlier effect out of the slot.
                    iCEColorLevel2[iCount, 0] = 0;
                    iCEColorLevel2[iCount, 1] = 0;
                    iCEColorLevel2[iCount, 2] = 0;
                    iCEBackgroundColor[iCount,0] = 0;
                    iCEBackgroundColor[iCount,1] = 0;
                    iCEBackgroundColor[iCount,2] = 0;

                    break;

                case 1: // Breathing 
                    // Breathing stores the row unchanged as its group.
                    iBreath_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iBreath_Group; 

                    // With neither the single nor the double breathing button checked, none of the
                    // three colour tables is written for this slot.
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
                        // Double breathing fills both levels from the two stored breathing colours
                        // and clears the background.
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

                    break;

                // Colour cycle takes no colours from settings, so every table entry for the slot
                // is set to zero.
                case 2: // ColorCycle
                    iColorcycle_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iColorcycle_Group;
                    // The increment at the end of this case changes only the local copy of iCount,
                    // because the parameter is passed by value.
                    iCEColorLevel1[iCount, 0] = 0;
                    iCEColorLevel1[iCount, 1] = 0;
                    iCEColorLevel1[iCount, 2] = 0;
                    iCEColorLevel2[iCount, 0] = 0;
                    iCEColorLevel2[iCount, 1] = 0;
                    iCEColorLevel2[iCount, 2] = 0;
                    iCEBackgroundColor[iCount, 0] = 0;
                    iCEBackgroundColor[iCount, 1] = 0;
                    iCEBackgroundColor[iCount, 2] = 0;                    
                    iCount++;

                    break;

                // Wave reads its colour live from the wave slider controls rather than from
                // m_settings.
                case 4: //Wave
                    iWave_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iWave_Group;
                    // Only level 1 is written for wave. Level 2 and the background in this slot
                    // keep whatever they held before.
                    iCEColorLevel1[iCount, 0] = ucColorR_Wave.getValue();
                    iCEColorLevel1[iCount, 1] = ucColorG_Wave.getValue();
                    iCEColorLevel1[iCount, 2] = ucColorB_Wave.getValue();
         
                    break;

                // Ripple works like wave: level 1 comes from the ripple sliders, and the other two
                // tables in this slot are not written.
                case 5: // Ripple
                    iRipple_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iRipple_Group;
                    iCEColorLevel1[iCount, 0] = ucColorR_Ripple.getValue();
                    iCEColorLevel1[iCount, 1] = ucColorG_Ripple.getValue();
                    iCEColorLevel1[iCount, 2] = ucColorB_Ripple.getValue();
                 
                    break;

                // Reactive follows the breathing layout. Single fills level 1 and clears the rest,
                // double fills both levels, and the background is cleared in both.
                case 3: //Reactive
                    iReactive_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iReactive_Group;

                    // With neither reactive button checked, no colour table entry for the slot is
                    // written.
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
                    break;

                // Starry night sets the background and the star colours on their own, each from
                // its own group of radio buttons.
                case 6: //Starry Night
                    iStarrynight_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iStarrynight_Group;

                    // The sky colour is used only in sky single mode. Otherwise the background for
                    // the slot is set to zero.
                    if (RbtnSingle_SkyStarryNight.IsChecked == true)
                    {
                        iCEBackgroundColor[iCount, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0];
                        iCEBackgroundColor[iCount, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1];
                        iCEBackgroundColor[iCount, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2];
                    }
                    else
                    {
                        // Zero background is written whenever sky single mode is off.
                        iCEBackgroundColor[iCount, 0]=0;
                        iCEBackgroundColor[iCount, 1]=0;
                        iCEBackgroundColor[iCount, 2]=0;
                    }

                    // Single stars write only level 1, so level 2 keeps its earlier value. With
                    // neither stars button checked, both levels are left untouched.
                    if (RbtnSingle_StarsStarryNight.IsChecked == true)
                    {
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2];
                    }
                    else if (RbtnDouble_StarsStarryNight.IsChecked == true)
                    {
                        // Double stars fill level 1 and level 2 from the two stored star colours.
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2];
                        iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0];
                        iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1];
                        iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2];
                    }                  

                    break;

                // Quicksand writes six fixed row arrays instead of the slot tables, so these
                // arrays hold one set of colours, and a later quicksand call overwrites them
                // whatever iCount is.
                case 7: //Quicksand
                    iQuicksand_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iQuicksand_Group;

                    // Only the single mode loads the six stored colours. In any other state all
                    // six rows are zeroed.
                    if (RbtnSingle_Quicksand.IsChecked == true)
                    {
                        // Row n of the sand takes iQuicksandColor0n, for n from 1 to 6, as R, G
                        // and B.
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
                        // Chained assignment sets blue, green and red of each row to zero in one
                        // statement.
                        iColorSandRow1[2] = iColorSandRow1[1] = iColorSandRow1[0] = 0;
                        iColorSandRow2[2] = iColorSandRow2[1] = iColorSandRow2[0] = 0;
                        iColorSandRow3[2] = iColorSandRow3[1] = iColorSandRow3[0] = 0;
                        iColorSandRow4[2] = iColorSandRow4[1] = iColorSandRow4[0] = 0;
                        iColorSandRow5[2] = iColorSandRow5[1] = iColorSandRow5[0] = 0;
                        iColorSandRow6[2] = iColorSandRow6[1] = iColorSandRow6[0] = 0;
                    }
                    break;

                // Current uses the same sky and stars layout as starry night, reading the Current_
                // settings instead.
                case 8: //Current
                    iCurrent_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iCurrent_Group;

                    // The sky colour goes into the background only in sky single mode. Otherwise
                    // the background is zeroed.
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

                    // Single writes level 1 only. Double writes both levels. With neither checked,
                    // both levels are left as they were.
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

                    break;

                // Rain drop reads the same stored triples that StarsRainDropDoubleColor_Checked
                // loads into the sliders. The difference is that here they land in slot iCount
                // rather than in the row given by the list selection.
                case 9: // Rain Drop
                    iRainDrop_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iRainDrop_Group;

                    // Sky single mode puts RainDrop_Sky into the background. Otherwise the
                    // background for the slot is zero.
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

                    // Single stars fill level 1 only. Double stars fill both levels from the two
                    // stored colours.
                    if (RbtnSingle_StarsRainDrop.IsChecked == true)
                    {
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2];
                    }
                    else if (RbtnDouble_StarsRainDrop.IsChecked == true)
                    {
                        // Double01 goes into level 1 and Double02 into level 2, the same pairing
                        // the colour handler uses.
                        iCEColorLevel1[iCount, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0];
                        iCEColorLevel1[iCount, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1];
                        iCEColorLevel1[iCount, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2];
                        iCEColorLevel2[iCount, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0];
                        iCEColorLevel2[iCount, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1];
                        iCEColorLevel2[iCount, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2];
                    }

                    break;
                // Reached only when iEffect is outside 0 to 9. That happens when m_Effect()
                // returns such a value and the caller's iEffect argument is also outside that
                // range.
                default:
                    // Sends a message to the debugger output. No table entry for the slot is
                    // written.
                    OutputDebugString("[CybeLio] Customize no Effect color");
                    break;
            }
        }
        #endregion

    }
}
