/*
 * Turns the lighting panel's current selections into one effect record and sends it on, and also
 * resets the colour controls of every effect panel. SetEffect reads the effect chosen in cbEffect
 * and gathers that effect's brightness level, speed, pattern code and up to seven RGB colours.
 * These come from its radio buttons, its colour fields or the m_settings entry at the same index.
 * It packs them into an EffectInfo, hands that to the Protocol singleton, saves, and reads the
 * stored info back into m_effectInfo. SetEffctDefault passes a reset straight to Protocol.
 * SetHSLParamsFromRGBAll converts a fixed start colour, picked by the selected profile row, to
 * hue, saturation and lightness and writes them to seven effect panels.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Builds the outgoing effect from the controls of the effect now shown in cbEffect. Every
        /// value starts at 0 and only the selected case overwrites the values that apply to it, so
        /// any field an effect does not use reaches Protocol as 0. Any exception is logged and
        /// rethrown to the caller. This includes the OverflowException that Convert.ToByte raises
        /// for a colour outside 0–255.
        /// </summary>
        private void SetEffect()
        {
            try
            {
                // By the end, iBrightness holds a level from 0 to 4, iSpeed an entry of
                // Define.SPEED and iLightPattern an effect-specific code; each stays 0 when the
                // chosen case does not set it.
                int iBrightness = 0;
                int iLightPattern = 0;
                int iSpeed = 0;
                int iEffectIndex = 0;
                // Seven rows of red, green and blue, one row per colour slot; effects that use
                // fewer slots leave the remaining rows at 0.
                int[,] iSeparateColor = new int[7, 3];

                // Captured once here, but the switch and every m_settings lookup below read
                // cbEffect.SelectedIndex again, so they agree only while the selection does not
                // change during the call.
                iEffectIndex = cbEffect.SelectedIndex;
                // Writes 0 into all 21 entries, the same values a newly created int array already
                // holds.
                for (int i = 0; i < 7; i++)
                {
                    iSeparateColor[i, 0] = Convert.ToByte(0);
                    iSeparateColor[i, 1] = Convert.ToByte(0);
                    iSeparateColor[i, 2] = Convert.ToByte(0);
                }

                // Each case maps one effect's controls onto the shared brightness, speed, pattern
                // and colour values. An index outside 0–8, such as -1 when nothing is selected,
                // falls to default and sends all zeros with that index as the effect number.
                switch (cbEffect.SelectedIndex)
                {
                    // Static: brightness and one colour only; speed stays 0 and the pattern is
                    // 0xFF.
                    case 0:
                        {
                            // The brightness radio buttons map to levels 0 to 4 in order, and the
                            // level is 4 when none of the first four is checked. The same ladder
                            // repeats in the cases below.
                            if (RBtnBrightness_0_Static.IsChecked == true)
                            {
                                iBrightness = 0;
                            }
                            else if (RBtnBrightness_25_Static.IsChecked == true)
                            {
                                iBrightness = 1;
                            }
                            else if (RBtnBrightness_50_Static.IsChecked == true)
                            {
                                iBrightness = 2;
                            }
                            else if (RBtnBrightness_75_Static.IsChecked == true)
                            {
                                iBrightness = 3;
                            }
                            else
                            {
                                iBrightness = 4;
                            }

                            iLightPattern = 0xFF;

                            // The single colour comes from the panel's R, G and B fields;
                            // Convert.ToByte throws if a field returns a value outside 0–255.
                            iSeparateColor[0, 0] = Convert.ToByte(ucColorR_Static.getValue());
                            iSeparateColor[0, 1] = Convert.ToByte(ucColorG_Static.getValue());
                            iSeparateColor[0, 2] = Convert.ToByte(ucColorB_Static.getValue());
                        }
                        break;
                    // Breathing: brightness, speed, and a pattern that also decides which stored
                    // colours in m_settings are sent.
                    case 1:
                        {
                            if (RBtnBrightness_0_Breathing.IsChecked == true)
                            {
                                iBrightness = 0;
                            }
                            else if (RBtnBrightness_25_Breathing.IsChecked == true)
                            {
                                iBrightness = 1;
                            }
                            else if (RBtnBrightness_50_Breathing.IsChecked == true)
                            {
                                iBrightness = 2;
                            }
                            else if (RBtnBrightness_75_Breathing.IsChecked == true)
                            {
                                iBrightness = 3;
                            }
                            else
                            {
                                iBrightness = 4;
                            }

                            // Speed is looked up in Define.SPEED with the effect index as the row:
                            // column 1 for medium, column 2 for slow, and column 0 when neither is
                            // checked. Each later case uses the same columns with its own row.
                            if (RBtnSpeedMedium_Breathing.IsChecked == true)
                            {
                                iSpeed = Define.SPEED[1, 1];
                            }
                            else if (RBtnSpeedSlow_Breathing.IsChecked == true)
                            {
                                iSpeed = Define.SPEED[1, 2];
                            }
                            else
                            {
                                iSpeed = Define.SPEED[1, 0];
                            }

                            // Single sends row 0 of this effect's stored colours as slot 0, with
                            // pattern 0.
                            if (RBtnSingle_Breathing.IsChecked == true)
                            {
                                iLightPattern = 0;
                                iSeparateColor[0, 0] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 0]);
                                iSeparateColor[0, 1] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 1]);
                                iSeparateColor[0, 2] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 2]);
                            }
                            else if (RBtnDouble_Breathing.IsChecked == true)
                            {
                                // Double sends stored rows 1 and 2 as slots 0 and 1, so each
                                // stored row number is one above the slot it fills.
                                iLightPattern = 1;

                                iSeparateColor[0, 0] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 0]); ;
                                iSeparateColor[0, 1] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 1]); ;
                                iSeparateColor[0, 2] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 2]); ;

                                iSeparateColor[1, 0] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 0]); ;
                                iSeparateColor[1, 1] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 1]); ;
                                iSeparateColor[1, 2] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 2]); ;
                            }
                            else if (RBtnRandom_Breathing.IsChecked == true)
                            {
                                // Random sends no colours and all slots stay 0. If none of the
                                // three is checked, the pattern also stays 0 and no colours are
                                // sent.
                                iLightPattern = 2;
                            }
                        }
                        break;
                    // Colour cycle: brightness and speed only; the pattern is 0xFF and no colours
                    // are sent.
                    case 2:
                        {
                            if (RBtnBrightness_0_ColorCycle.IsChecked == true)
                            {
                                iBrightness = 0;
                            }
                            else if (RBtnBrightness_25_ColorCycle.IsChecked == true)
                            {
                                iBrightness = 1;
                            }
                            else if (RBtnBrightness_50_ColorCycle.IsChecked == true)
                            {
                                iBrightness = 2;
                            }
                            else if (RBtnBrightness_75_ColorCycle.IsChecked == true)
                            {
                                iBrightness = 3;
                            }
                            else
                            {
                                iBrightness = 4;
                            }

                            if (RBtnSpeedMedium_ColorCycle.IsChecked == true)
                            {
                                iSpeed = Define.SPEED[2, 1];
                            }
                            else if (RBtnSpeedSlow_ColorCycle.IsChecked == true)
                            {
                                iSpeed = Define.SPEED[2, 2];
                            }
                            else
                            {
                                iSpeed = Define.SPEED[2, 0];
                            }

                            iLightPattern = 0xFF;
                        }
                        break;
                    // Wave: the pattern value packs the colour-pattern index, times 16, with the
                    // direction in the lowest bit, and all seven colour slots are sent.
                    case 3:
                        {
                            if (RBtnBrightness_0_Wave.IsChecked == true)
                            {
                                iBrightness = 0;
                            }
                            else if (RBtnBrightness_25_Wave.IsChecked == true)
                            {
                                iBrightness = 1;
                            }
                            else if (RBtnBrightness_50_Wave.IsChecked == true)
                            {
                                iBrightness = 2;
                            }
                            else if (RBtnBrightness_75_Wave.IsChecked == true)
                            {
                                iBrightness = 3;
                            }
                            else
                            {
                                iBrightness = 4;
                            }

                            if (RBtnSpeedMedium_Wave.IsChecked == true)
                            {
                                iSpeed = Define.SPEED[3, 1];
                            }
                            else if (RBtnSpeedSlow_Wave.IsChecked == true)
                            {
                                iSpeed = Define.SPEED[3, 2];
                            }
                            else
                            {
                                iSpeed = Define.SPEED[3, 0];
                            }


                            // Example: colour-pattern index 2 gives 32 (0x20); with
                            // counterclockwise checked, it becomes 33 (0x21).
                            iLightPattern = cbColorPattern_Wave.SelectedIndex * 16;

                            if (RBtnCounterclockwise_Wave.IsChecked == true)
                            {
                                iLightPattern = iLightPattern + 1;
                            }

                            // Called before the loop below reads this effect's seven stored
                            // colours, so that read sees whatever state this call leaves in
                            // m_settings.
                            waveColorPatternData();

                            // Wave is the only effect that sends all seven slots, copied row for
                            // row from its m_settings entry.
                            for (int i = 0; i < 7; i++)
                            {
                                iSeparateColor[i, 0] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[i, 0]);
                                iSeparateColor[i, 1] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[i, 1]);
                                iSeparateColor[i, 2] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[i, 2]);
                            }

                        }
                        break;
                    // Wave plane: brightness, speed and a direction; no colours are sent.
                    case 4:
                        {
                            if (RBtnBrightness_0_WavePlane.IsChecked == true)
                            {
                                iBrightness = 0;
                            }
                            else if (RBtnBrightness_25_WavePlane.IsChecked == true)
                            {
                                iBrightness = 1;
                            }
                            else if (RBtnBrightness_50_WavePlane.IsChecked == true)
                            {
                                iBrightness = 2;
                            }
                            else if (RBtnBrightness_75_WavePlane.IsChecked == true)
                            {
                                iBrightness = 3;
                            }
                            else
                            {
                                iBrightness = 4;
                            }

                            if (RBtnSpeedMedium_WavePlane.IsChecked == true)
                            {
                                iSpeed = Define.SPEED[4, 1];
                            }
                            else if (RBtnSpeedSlow_WavePlane.IsChecked == true)
                            {
                                iSpeed = Define.SPEED[4, 2];
                            }
                            else
                            {
                                iSpeed = Define.SPEED[4, 0];
                            }
                            // Up gives 0, down 1, left 2 and right 3; with none checked, the
                            // pattern stays 0.
                            if (RBtnUp_WavePlane.IsChecked == true)
                            {
                                iLightPattern = 0;
                            }
                            else if (RBtnDown_WavePlane.IsChecked == true)
                            {
                                iLightPattern = 1;
                            }
                            else if (RBtnLeft_WavePlane.IsChecked == true)
                            {
                                iLightPattern = 2;
                            }
                            else if (RBtnRight_WavePlane.IsChecked == true)
                            {
                                iLightPattern = 3;
                            }

                        }
                        break;
                    // Comet: one colour taken from the panel fields, plus a direction.
                    case 5:
                        {
                            if (RBtnBrightness_0_Comet.IsChecked == true)
                            {
                                iBrightness = 0;
                            }
                            else if (RBtnBrightness_25_Comet.IsChecked == true)
                            {
                                iBrightness = 1;
                            }
                            else if (RBtnBrightness_50_Comet.IsChecked == true)
                            {
                                iBrightness = 2;
                            }
                            else if (RBtnBrightness_75_Comet.IsChecked == true)
                            {
                                iBrightness = 3;
                            }
                            else
                            {
                                iBrightness = 4;
                            }

                            if (RBtnSpeedMedium_Comet.IsChecked == true)
                            {
                                iSpeed = Define.SPEED[5, 1];
                            }
                            else if (RBtnSpeedSlow_Comet.IsChecked == true)
                            {
                                iSpeed = Define.SPEED[5, 2];
                            }
                            else
                            {
                                iSpeed = Define.SPEED[5, 0];
                            }

                            // Clockwise gives 0 and bidirectional gives 2; any other state gives
                            // 1.
                            if (RBtnClockwise_Comet.IsChecked == true)
                            {
                                iLightPattern = 0;
                            }
                            else if (RBtnBidirectional_Comet.IsChecked == true)
                            {
                                iLightPattern = 2;
                            }
                            else
                            {
                                iLightPattern = 1;
                            }

                            iSeparateColor[0, 0] = Convert.ToByte(ucColorR_Comet.getValue());
                            iSeparateColor[0, 1] = Convert.ToByte(ucColorG_Comet.getValue());
                            iSeparateColor[0, 2] = Convert.ToByte(ucColorB_Comet.getValue());
                        }
                        break;
                    // Glowing yoyo: brightness, speed and a direction; all colour slots stay 0.
                    case 6:
                        {
                            if (RBtnBrightness_0_GlowingYoyo.IsChecked == true)
                            {
                                iBrightness = 0;
                            }
                            else if (RBtnBrightness_25_GlowingYoyo.IsChecked == true)
                            {
                                iBrightness = 1;
                            }
                            else if (RBtnBrightness_50_GlowingYoyo.IsChecked == true)
                            {
                                iBrightness = 2;
                            }
                            else if (RBtnBrightness_75_GlowingYoyo.IsChecked == true)
                            {
                                iBrightness = 3;
                            }
                            else
                            {
                                iBrightness = 4;
                            }

                            if (RBtnSpeedMedium_GlowingYoyo.IsChecked == true)
                            {
                                iSpeed = Define.SPEED[6, 1];
                            }
                            else if (RBtnSpeedSlow_GlowingYoyo.IsChecked == true)
                            {
                                iSpeed = Define.SPEED[6, 2];
                            }
                            else
                            {
                                iSpeed = Define.SPEED[6, 0];
                            }

                            // Clockwise gives 0 and counterclockwise 1; if neither is checked, the
                            // pattern stays 0.
                            if (RBtnClockwise_GlowingYoyo.IsChecked == true)
                            {
                                iLightPattern = 0;
                            }
                            else if (RBtnCounterclockwise_GlowingYoyo.IsChecked == true)
                            {
                                iLightPattern = 1;
                            }
                        }
                        break;
                    // Cross: brightness and speed from its own controls, with Define.SPEED row 7;
                    // the pattern is 0xFF and stored rows 0 and 1 fill slots 0 and 1.
                    case 7:
                        if (RBtnBrightness_0_Cross.IsChecked == true)
                        {
                            iBrightness = 0;
                        }
                        else if (RBtnBrightness_25_Cross.IsChecked == true)
                        {
                            iBrightness = 1;
                        }
                        else if (RBtnBrightness_50_Cross.IsChecked == true)
                        {
                            iBrightness = 2;
                        }
                        else if (RBtnBrightness_75_Cross.IsChecked == true)
                        {
                            iBrightness = 3;
                        }
                        else
                        {
                            iBrightness = 4;
                        }

                        if (RBtnSpeedMedium_Cross.IsChecked == true)
                        {
                            iSpeed = Define.SPEED[7, 1];
                        }
                        else if (RBtnSpeedSlow_Cross.IsChecked == true)
                        {
                            iSpeed = Define.SPEED[7, 2];
                        }
                        else
                        {
                            iSpeed = Define.SPEED[7, 0];
                        }
                        {
                            iLightPattern = 0xFF;
                            iSeparateColor[0, 0] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 0]);
                            iSeparateColor[0, 1] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 1]);
                            iSeparateColor[0, 2] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 2]);
                            iSeparateColor[1, 0] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 0]);
                            iSeparateColor[1, 1] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 1]);
                            iSeparateColor[1, 2] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 2]);
                        }
                        break;
                    // Starry night: brightness and speed with Define.SPEED row 8, two stored
                    // colours, and a pattern built from two independent choices.
                    case 8:
                        if (RBtnBrightness_0_StarryNight.IsChecked == true)
                        {
                            iBrightness = 0;
                        }
                        else if (RBtnBrightness_25_StarryNight.IsChecked == true)
                        {
                            iBrightness = 1;
                        }
                        else if (RBtnBrightness_50_StarryNight.IsChecked == true)
                        {
                            iBrightness = 2;
                        }
                        else if (RBtnBrightness_75_StarryNight.IsChecked == true)
                        {
                            iBrightness = 3;
                        }
                        else if (RBtnBrightness_100_StarryNight.IsChecked == true)
                        {
                            iBrightness = 4;
                        }

                        if (RBtnSpeedMedium_StarryNight.IsChecked == true)
                        {
                            iSpeed = Define.SPEED[8, 1];
                        }
                        else if (RBtnSpeedSlow_StarryNight.IsChecked == true)
                        {
                            iSpeed = Define.SPEED[8, 2];
                        }
                        else
                        {
                            iSpeed = Define.SPEED[8, 0];
                        }

                        // 0x10 is added when the sky uses a single colour and 0x01 when the stars
                        // do not. For example, a single-colour sky with non-single stars gives
                        // 0x11, and the opposite gives 0x00.
                        if (Rbtn_Sky_Single_StarryNight.IsChecked == true)
                        {
                            if (Rbtn_Stars_Single_StarryNight.IsChecked == true)
                            {
                                iLightPattern = 0x10;
                            }
                            else
                            {
                                iLightPattern = 0x11;
                            }
                        }
                        else
                        {
                            if (Rbtn_Stars_Single_StarryNight.IsChecked == true)
                            {
                                iLightPattern = 0x00;
                            }
                            else
                            {
                                iLightPattern = 0x01;
                            }
                        }

                        // Rows 0 and 1 of this effect's stored colours fill slots 0 and 1,
                        // whichever pattern was chosen.
                        iSeparateColor[0, 0] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 0]);
                        iSeparateColor[0, 1] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 1]);
                        iSeparateColor[0, 2] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 2]);
                        iSeparateColor[1, 0] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 0]);
                        iSeparateColor[1, 1] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 1]);
                        iSeparateColor[1, 2] = Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 2]);
                        break;
                    default:
                        break;
                }

                // Runs for every index, including the default branch, and before any Protocol
                // call, so if a later step throws, this profile entry is already deleted.
                IniHelper.getInstance().DelCEProfile(MainPage.m_iProfileIndex);

                // A fresh record is built each call; nothing from the previous m_effectInfo is
                // carried into it.
                EffectInfo tmpInfo = new EffectInfo();

                tmpInfo.iBrightness = iBrightness;
                tmpInfo.iSpeed = iSpeed;
                tmpInfo.iLightPattern = iLightPattern;
                tmpInfo.iEffectIndex = iEffectIndex;
                // Copies every slot into the record's byte table, which must have at least 7 rows
                // of 3 or the indexing throws. The values already passed through Convert.ToByte
                // above, so this conversion cannot overflow.
                for (int i = 0; i < 7; i++)
                {
                    tmpInfo.byteSeparateColor[i, 0] = Convert.ToByte(iSeparateColor[i, 0]);
                    tmpInfo.byteSeparateColor[i, 1] = Convert.ToByte(iSeparateColor[i, 1]);
                    tmpInfo.byteSeparateColor[i, 2] = Convert.ToByte(iSeparateColor[i, 2]);
                }

                // The record is handed to Protocol before SaveProfile. m_effectInfo is then read
                // back from Protocol rather than set from tmpInfo, so it reflects what Protocol
                // holds after saving.
                Protocol.getInstance().SetEffctStruct(tmpInfo);
                Protocol.getInstance().SaveProfile();

                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                // Logged and rethrown, so the caller still sees the failure and none of the steps
                // after the failing one run.
                OutputDebugString("[ELVAVEL BALTEUS][Lighting][SetEffect] Exception: " + ex.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Delegates the reset to the Protocol singleton; this method does not touch the controls,
        /// m_settings or m_effectInfo.
        /// </summary>
        private void SetEffctDefault()
        {
            Protocol.getInstance().SetEffctDefault();
        }

        /// <summary>
        /// Resets the colour controls of seven effect panels to a start colour. H, S and L are
        /// shared, but each RGBtoHSL call overwrites them through ref before that panel reads them,
        /// so each panel depends only on its own call. Unlike SetEffect, a failure is logged and
        /// swallowed: panels before the failing one stay updated and those after it are left
        /// unchanged.
        /// </summary>
        private void SetHSLParamsFromRGBAll()
        {
            try
            {
                double H = 0f;
                double S = 0f;
                double L = 0f;


                // The red field's flag is set to true before the panel's values change, and this
                // method never clears it; every panel below does the same.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                // Profile row 1 starts from RGB 255,0,255, row 2 from 0,0,255, and any other row
                // from 255,0,0, including -1 when nothing is selected. Breathing, Comet,
                // GlowingYoyo and StarryNight repeat the same choice.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    ucColorPicker_Static.RGBtoHSL(255f, 0, 255, ref H, ref S, ref L);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    ucColorPicker_Static.RGBtoHSL(0f, 0, 255, ref H, ref S, ref L);
                }
                else
                {
                    ucColorPicker_Static.RGBtoHSL(255f, 0, 0, ref H, ref S, ref L);
                }
                // H, S and L go to the three numeric fields; S and L also go to the sliders, while
                // the hue reaches the text box and wheel only as an integer.
                ucColorH_Static.setValue(H);
                ucColorS_Static.setValue(S);
                ucColorL_Static.setValue(L);
                slider_Saturation_Static.Value = S;
                slider_Brightness_Static.Value = L;
                // Convert.ToInt32 rounds a double to the nearest integer, with ties going to the
                // even value, so a hue of 120.5 becomes 120 and 121.5 becomes 122.
                int iHue = Convert.ToInt32(H);
                TbHue_Static.Text = Convert.ToString(iHue);
                ucColorPicker_Static.ColorWheelSlider.Value = iHue;

                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    ucColorPicker_Breathing.RGBtoHSL(255f, 0, 255, ref H, ref S, ref L);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    ucColorPicker_Breathing.RGBtoHSL(0f, 0, 255, ref H, ref S, ref L);
                }
                else
                {
                    ucColorPicker_Breathing.RGBtoHSL(255f, 0, 0, ref H, ref S, ref L);
                }
                ucColorH_Breathing.setValue(H);
                ucColorS_Breathing.setValue(S);
                ucColorL_Breathing.setValue(L);
                slider_Saturation_Breathing.Value = S;
                slider_Brightness_Breathing.Value = L;
                iHue = Convert.ToInt32(H);
                TbHue_Breathing.Text = Convert.ToString(iHue);
                ucColorPicker_Breathing.ColorWheelSlider.Value = iHue;

                // Wave ignores the profile row and always starts from 255,0,0.
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorPicker_Wave.RGBtoHSL(255f, 0, 0, ref H, ref S, ref L);
                ucColorH_Wave.setValue(H);
                ucColorS_Wave.setValue(S);
                ucColorL_Wave.setValue(L);
                slider_Saturation_Wave.Value = S;
                slider_Brightness_Wave.Value = L;
                iHue = Convert.ToInt32(H);
                TbHue_Wave.Text = Convert.ToString(iHue);
                ucColorPicker_Wave.ColorWheelSlider.Value = iHue;

                ucColorR_Comet.bDoNotTriggerTextChange = true;
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    ucColorPicker_Comet.RGBtoHSL(255f, 0, 255, ref H, ref S, ref L);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    ucColorPicker_Comet.RGBtoHSL(0f, 0, 255, ref H, ref S, ref L);
                }
                else
                {
                    ucColorPicker_Comet.RGBtoHSL(255f, 0, 0, ref H, ref S, ref L);
                }
                ucColorH_Comet.setValue(H);
                ucColorS_Comet.setValue(S);
                ucColorL_Comet.setValue(L);
                slider_Saturation_Comet.Value = S;
                slider_Brightness_Comet.Value = L;
                iHue = Convert.ToInt32(H);
                TbHue_Comet.Text = Convert.ToString(iHue);
                ucColorPicker_Comet.ColorWheelSlider.Value = iHue;

                ucColorR_GlowingYoyo.bDoNotTriggerTextChange = true;
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    ucColorPicker_GlowingYoyo.RGBtoHSL(255f, 0, 255, ref H, ref S, ref L);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    ucColorPicker_GlowingYoyo.RGBtoHSL(0f, 0, 255, ref H, ref S, ref L);
                }
                else
                {
                    ucColorPicker_GlowingYoyo.RGBtoHSL(255f, 0, 0, ref H, ref S, ref L);
                }
                ucColorH_GlowingYoyo.setValue(H);
                ucColorS_GlowingYoyo.setValue(S);
                ucColorL_GlowingYoyo.setValue(L);
                slider_Saturation_GlowingYoyo.Value = S;
                slider_Brightness_GlowingYoyo.Value = L;
                iHue = Convert.ToInt32(H);
                TbHue_GlowingYoyo.Text = Convert.ToString(iHue);
                ucColorPicker_GlowingYoyo.ColorWheelSlider.Value = iHue;

                // Cross also ignores the profile row and always starts from 255,0,0.
                ucColorR_Cross.bDoNotTriggerTextChange = true;
                ucColorPicker_Cross.RGBtoHSL(255f, 0, 0, ref H, ref S, ref L);
                ucColorH_Cross.setValue(H);
                ucColorS_Cross.setValue(S);
                ucColorL_Cross.setValue(L);
                slider_Saturation_Cross.Value = S;
                slider_Brightness_Cross.Value = L;
                iHue = Convert.ToInt32(H);
                TbHue_Cross.Text = Convert.ToString(iHue);
                ucColorPicker_Cross.ColorWheelSlider.Value = iHue;

                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    ucColorPicker_StarryNight.RGBtoHSL(255f, 0, 255, ref H, ref S, ref L);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    ucColorPicker_StarryNight.RGBtoHSL(0f, 0, 255, ref H, ref S, ref L);
                }
                else
                {
                    ucColorPicker_StarryNight.RGBtoHSL(255f, 0, 0, ref H, ref S, ref L);
                }
                ucColorH_StarryNight.setValue(H);
                ucColorS_StarryNight.setValue(S);
                ucColorL_StarryNight.setValue(L);
                slider_Saturation_StarryNight.Value = S;
                slider_Brightness_StarryNight.Value = L;
                iHue = Convert.ToInt32(H);
                TbHue_StarryNight.Text = Convert.ToString(iHue);
                ucColorPicker_StarryNight.ColorWheelSlider.Value = iHue;

            }
            catch (Exception ex)
            {
                // Logged without a rethrow, so callers cannot tell that the reset stopped partway.
                OutputDebugString("[ELVAVEL BALTEUS][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }//SetHSLParamsFromRGBAll()
    }
}
