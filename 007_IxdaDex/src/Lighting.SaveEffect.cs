/*
 * Collects the Lighting page's current settings into an effect record, saves them to the profile
 * through IniHelper, and passes the record to Interface.setEffect. The effect is picked by testing
 * the combo box text against each effect name, localized through MultiLang for the current
 * language code, in a fixed else-if order, so only the first matching branch runs. Each branch
 * fills entry 0 of a fresh five-entry EffectModeData array from radio buttons, color controls and
 * color arrays kept in m_setting. It then writes the shared "Lighting" keys and any
 * effect-specific sections, sets byteSelectedEffect, and calls setEffect last. The Wave and Ripple
 * branches also read how many children the pattern canvas holds and write the last separation
 * location back into m_setting before saving it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Media.Effects;
using Microsoft.Win32;

namespace IxdaDex
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its effects are the profile writes and the
        /// single setEffect call. It reads WPF controls directly, so it has to run on the thread
        /// that owns them. An item must be selected in cbEffect, because every branch test calls
        /// ToString on the selection. If no branch's name matches the selected text, only the index
        /// written on the next line is saved and setEffect is never called.
        /// </summary>
        public void SaveEffect()
        {
            // The combo box index is saved before any branch is chosen, so it is written even for
            // "Off" and even when no effect name matches. For example, picking the fourth entry
            // stores "3" whether or not a branch runs afterwards.
            IniHelper.getInstance().setProfile("Lighting", "Effect", cbEffect.SelectedIndex.ToString());
            // Holds the record handed to Interface.setEffect; it is local, so nothing from an
            // earlier call carries over.
            EffectModeData[] m_effectMode = null;

            // Five entries are created, but every branch below fills only index 0. Entries 1 to 4
            // are sent to setEffect as freshly constructed objects. Because each entry is new, any
            // field a branch leaves alone keeps the initial value EffectModeData gives it, not a
            // value from an earlier save.
            m_effectMode = new EffectModeData[5];
            for (int i = 0; i < 5; i++) m_effectMode[i] = new EffectModeData();

            // The Static test reads SelectedItem, while every later test reads SelectedValue; each
            // one checks whether that text contains the localized name. Because the chain is
            // else-if and uses Contains, order decides the match: if an entry's text contained two
            // effect names, the earlier branch would win. A null selection makes ToString throw
            // before any branch runs.
            if (cbEffect.SelectedItem.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
            {
                // Five radio buttons map to lightness 0, 25, 50, 75 or 100. They are separate ifs,
                // so if several were checked the last one tested wins. If none is checked,
                // byteLightness keeps its initial value.
                if (RBtnStaticBrightness_0.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 0;
                if (RBtnStaticBrightness_25.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 25;
                if (RBtnStaticBrightness_50.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 50;
                if (RBtnStaticBrightness_75.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 75;
                if (RBtnStaticBrightness_100.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 100;

                // Static offers no speed, direction or width controls. It sets all three to 255,
                // the same constant other branches use for settings their controls do not offer.
                m_effectMode[0].byteSpeed = 255;
                m_effectMode[0].byteDirection = 255;
                m_effectMode[0].byteWidth = 255;

                // Color comes straight from the three Static color controls. Convert.ToByte throws
                // OverflowException for any value outside 0 to 255, so a bad control value aborts
                // the save before anything below is written or sent.
                m_effectMode[0].byteColorR = System.Convert.ToByte(ucColorR_Static.getValue());
                m_effectMode[0].byteColorG = System.Convert.ToByte(ucColorG_Static.getValue());
                m_effectMode[0].byteColorB = System.Convert.ToByte(ucColorB_Static.getValue());

                // Static saves byteSpeed (255) under the Speed key. Every other branch saves
                // iSpeed, so the number stored here is not on the same scale as theirs.
                IniHelper.getInstance().setProfile("Lighting", "Speed", m_effectMode[0].byteSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", m_effectMode[0].byteLightness.ToString());
                // Static has no random-color mode, so RandColor is written as the literal "0"
                // rather than read from the record.
                IniHelper.getInstance().setProfile("Lighting", "RandColor", "0");
                IniHelper.getInstance().setProfile("Lighting", "Direction", m_effectMode[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", m_effectMode[0].byteWidth.ToString());
                // The Static section is filled by calling getValue on the controls a second time,
                // not from the bytes stored above. The saved text is whatever getValue returns,
                // converted with ToString.
                IniHelper.getInstance().setProfile("Static", "ColorR", ucColorR_Static.getValue().ToString());
                IniHelper.getInstance().setProfile("Static", "ColorG", ucColorG_Static.getValue().ToString());
                IniHelper.getInstance().setProfile("Static", "ColorB", ucColorB_Static.getValue().ToString());

                // The debug trace is written only in the Static branch; no other effect logs here.
                OutputDebugString("[CybeLio][Lighting][OnClick] Static");
                // The effect id is placed in the record itself before the call, and the same
                // EFFECT value is passed as the first argument to setEffect.
                m_effectMode[0].byteSelectedEffect = System.Convert.ToByte(IxdaDex.EFFECT.STATIC);
                // setEffect gets the whole five-entry array, with only entry 0 filled in by this
                // branch.
                Interface.getInstance().setEffect(IxdaDex.EFFECT.STATIC, m_effectMode);
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
            {
                // Breathing duration maps Short, Medium and Long to iSpeed 0, 1 and 2. This field
                // is iSpeed, not the byteSpeed Static uses, and it is what the Speed key saves
                // below.
                if (RbtnSpeedShort_DURATION_Breathing.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 0;
                if (RbtnSpeedMedium_DURATION_Breathing.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 1;
                if (RbtnSpeedLong_DURATION_Breathing.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 2;

                // Same five-step lightness ladder as Static, read from the Breathing buttons. The
                // last checked button wins, and the initial value stays if none is checked.
                if (RBtnBreathingBrightness_0.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 0;
                if (RBtnBreathingBrightness_25.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 25;
                if (RBtnBreathingBrightness_50.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 50;
                if (RBtnBreathingBrightness_75.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 75;
                if (RBtnBreathingBrightness_100.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 100;

                // Breathing has no direction or width choice, so both are set to 255, as in
                // Static.
                m_effectMode[0].byteDirection = 255;
                m_effectMode[0].byteWidth = 255;

                // Single, Double and Random are three separate ifs, not an else-if chain. If none
                // is checked, the colors, byteRandColor and byteSingleDouble keep their initial
                // values, yet the RandColor key below is still written from the record.
                if (RbtnSingle_Breathing.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 0;
                    m_effectMode[0].byteSingleDouble = 0;

                    // Single mode takes its color from m_setting.BreathingColor_Single, elements 0
                    // to 2 as R, G, B. These values must fit a byte or Convert.ToByte throws.
                    m_effectMode[0].byteColorR = System.Convert.ToByte(m_setting.BreathingColor_Single[0]);
                    m_effectMode[0].byteColorG = System.Convert.ToByte(m_setting.BreathingColor_Single[1]);
                    m_effectMode[0].byteColorB = System.Convert.ToByte(m_setting.BreathingColor_Single[2]);

                    // The background is forced to black in Single mode, so a second color left
                    // over from Double mode is not sent.
                    m_effectMode[0].byteBackgroundR = System.Convert.ToByte(0);
                    m_effectMode[0].byteBackgroundG = System.Convert.ToByte(0);
                    m_effectMode[0].byteBackgroundB = System.Convert.ToByte(0);

                    // Single mode saves under lowercase colorR/colorG/colorB keys and sets Single
                    // to "1". Double mode uses separate Color_Double keys, so saving one mode
                    // leaves the other mode's stored colors unchanged.
                    IniHelper.getInstance().setProfile("Breathing", "colorR", m_effectMode[0].byteColorR.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "colorG", m_effectMode[0].byteColorG.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "colorB", m_effectMode[0].byteColorB.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Single", "1");
                }
                // Double mode sends the first color of m_setting.BreathingColor_Double01 in the
                // color fields and the second, BreathingColor_Double02, in the background fields.
                // byteSingleDouble becomes 1.
                if (RbtnDouble_Breathing.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 0;
                    m_effectMode[0].byteSingleDouble = 1;

                    m_effectMode[0].byteColorR = System.Convert.ToByte(m_setting.BreathingColor_Double01[0]);
                    m_effectMode[0].byteColorG = System.Convert.ToByte(m_setting.BreathingColor_Double01[1]);
                    m_effectMode[0].byteColorB = System.Convert.ToByte(m_setting.BreathingColor_Double01[2]);

                    m_effectMode[0].byteBackgroundR = System.Convert.ToByte(m_setting.BreathingColor_Double02[0]);
                    m_effectMode[0].byteBackgroundG = System.Convert.ToByte(m_setting.BreathingColor_Double02[1]);
                    m_effectMode[0].byteBackgroundB = System.Convert.ToByte(m_setting.BreathingColor_Double02[2]);

                    // The saved double colors come from the record bytes just converted, so they
                    // match what is sent to setEffect.
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double01_R", m_effectMode[0].byteColorR.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double01_G", m_effectMode[0].byteColorG.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double01_B", m_effectMode[0].byteColorB.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double02_R", m_effectMode[0].byteBackgroundR.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double02_G", m_effectMode[0].byteBackgroundG.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double02_B", m_effectMode[0].byteBackgroundB.ToString());
                    // Single is "0" for both Double and Random. A reader can tell them apart only
                    // through the RandColor key written further down.
                    IniHelper.getInstance().setProfile("Breathing", "Single", "0");

                }
                // Random sets byteRandColor to 1 and zeroes both colors. byteSingleDouble is not
                // touched here, so it keeps its initial value.
                if (RbtnRandom_Breathing.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 1;

                    // Convert.ToByte on the string "0" parses it to 0, the same result as the
                    // integer form used in other branches.
                    m_effectMode[0].byteColorR = System.Convert.ToByte("0");
                    m_effectMode[0].byteColorG = System.Convert.ToByte("0");
                    m_effectMode[0].byteColorB = System.Convert.ToByte("0");
                    m_effectMode[0].byteBackgroundR = System.Convert.ToByte("0");
                    m_effectMode[0].byteBackgroundG = System.Convert.ToByte("0");
                    m_effectMode[0].byteBackgroundB = System.Convert.ToByte("0");

                    // Random mode stores only Single = "0" in the Breathing section and leaves
                    // that section's saved colors as they were.
                    IniHelper.getInstance().setProfile("Breathing", "Single", "0");
                }

                // The shared Lighting keys are written after the mode blocks, so RandColor records
                // the final byteRandColor (0 for Single or Double, 1 for Random). Direction and
                // Width store 255.
                IniHelper.getInstance().setProfile("Lighting", "Speed", m_effectMode[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", m_effectMode[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", m_effectMode[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", m_effectMode[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", m_effectMode[0].byteWidth.ToString());

                // Breathing's id is placed in the record, then the record is sent; all fields are
                // filled before the call.
                m_effectMode[0].byteSelectedEffect = System.Convert.ToByte(IxdaDex.EFFECT.BREATHING);
                Interface.getInstance().setEffect(IxdaDex.EFFECT.BREATHING, m_effectMode);
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
            {
                // Color Cycle maps Slow to iSpeed 4 and Medium to iSpeed 2.
                if (RbtnSpeedSlow_ColorCycle.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 4;
                if (RbtnSpeedMedium_ColorCycle.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 2;
                if (RbtnSpeedFast_ColorCycle.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteSpeed = 0;

                // The Color Cycle lightness buttons use the same 0 to 100 ladder in steps of 25.
                if (RBtnColorCycleBrightness_0.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 0;
                if (RBtnColorCycleBrightness_25.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 25;
                if (RBtnColorCycleBrightness_50.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 50;
                if (RBtnColorCycleBrightness_75.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 75;
                if (RBtnColorCycleBrightness_100.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 100;

                // Color Cycle has no color or mode choice here. Random, single/double, direction,
                // width, both colors and the background are all fixed, so nothing from another
                // effect's settings reaches this record.
                m_effectMode[0].byteRandColor = 0;
                m_effectMode[0].byteSingleDouble = 0;
                m_effectMode[0].byteDirection = 255;
                m_effectMode[0].byteWidth = 255;

                m_effectMode[0].byteColorR = 0;
                m_effectMode[0].byteColorG = 0;
                m_effectMode[0].byteColorB = 0;
                m_effectMode[0].byteBackgroundR = 0;
                m_effectMode[0].byteBackgroundG = 0;
                m_effectMode[0].byteBackgroundB = 0;

                // Direction and Width are saved as the literal "0", while the record sent to
                // setEffect carries 255 in those fields. RandColor is saved as "0".
                IniHelper.getInstance().setProfile("Lighting", "Speed", m_effectMode[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", m_effectMode[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", "0");
                IniHelper.getInstance().setProfile("Lighting", "Direction", "0");
                IniHelper.getInstance().setProfile("Lighting", "Width", "0");
                // COLORCYCLEW is the id used both in the record and as the setEffect argument.
                m_effectMode[0].byteSelectedEffect = System.Convert.ToByte(IxdaDex.EFFECT.COLORCYCLEW);
                Interface.getInstance().setEffect(IxdaDex.EFFECT.COLORCYCLEW, m_effectMode);
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
            {
                // Wave maps Slow, Medium and Fast to iSpeed 14, 9 and 4, so the slowest choice has
                // the largest number.
                if (RbtnSpeedSlow_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 14;
                if (RbtnSpeedMedium_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 9;
                if (RbtnSpeedFast_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 4;

                // The Wave lightness buttons follow the same five-step ladder; the last checked
                // button wins.
                if (RBtnWaveBrightness_0.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 0;
                if (RBtnWaveBrightness_25.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 25;
                if (RBtnWaveBrightness_50.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 50;
                if (RBtnWaveBrightness_75.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 75;
                if (RBtnWaveBrightness_100.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 100;

                // Nine direction buttons give values 0 to 8; the trailing comments show each value
                // in binary. If no direction button is checked, byteDirection keeps its initial
                // value, not 255.
                if (RbtnDiractionUp_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteDirection = 6;         //0110
                if (RbtnDiractionDown_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteDirection = 2;       //0010
                if (RbtnDiractionRight_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteDirection = 0;      //0000
                if (RbtnDiractionLeft_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteDirection = 4;       //0100
                if (RbtnDiractionSplit_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteDirection = 8;       //1000
                if (RbtnDiractionDl_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteDirection = 3;         //0011
                if (RbtnDiractionDr_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteDirection = 1;         //0001
                if (RbtnDiractionUr_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteDirection = 7;         //0111
                if (RbtnDiractionUl_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteDirection = 5;         //0101

                // Width maps Narrow, Medium and Wide to 0, 1 and 2; Ripple uses the same mapping.
                if (RbtnWidthNarrow_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteWidth = 0;
                if (RbtnWidthMedium_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteWidth = 1;
                if (RbtnWidthWidth_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteWidth = 2;

                // Called before the separation locations and colors are read from m_setting below,
                // so whatever it leaves in that shared state is what gets copied, sent and saved.
                waveColorPatternData();

                // A first setting of byteRandColor from the two mode buttons. The block that
                // follows sets it again for whichever button is checked, so the final value is the
                // same either way.
                if (RbtnRandom_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteRandColor = 1;
                if (RbtnSingle_Wave.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteRandColor = 0;

                m_effectMode[0].byteSelectedEffect = System.Convert.ToByte(IxdaDex.EFFECT.WAVE);
                // The number of children on the Wave pattern canvas becomes the separation count.
                // Convert.ToByte throws if the count exceeds 255. The same count also picks the
                // slot forced to 100 below.
                m_effectMode[0].byteSeparateCount = System.Convert.ToByte(PatternWaveCanvas.Children.Count);
                // Single-color Wave sends the full custom pattern: seven separation locations and
                // seven RGB colors copied from m_setting.
                if (RbtnSingle_Wave.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 0;
                    m_effectMode[0].byteSingleDouble = 0;
                    // All seven location slots are copied whatever the canvas count is. Slots past
                    // the count are sent with whatever m_setting holds for them.
                    m_effectMode[0].byteSeparateLocation[0] = System.Convert.ToByte(m_setting.SeparateLocation[0]);
                    m_effectMode[0].byteSeparateLocation[1] = System.Convert.ToByte(m_setting.SeparateLocation[1]);
                    m_effectMode[0].byteSeparateLocation[2] = System.Convert.ToByte(m_setting.SeparateLocation[2]);
                    m_effectMode[0].byteSeparateLocation[3] = System.Convert.ToByte(m_setting.SeparateLocation[3]);
                    m_effectMode[0].byteSeparateLocation[4] = System.Convert.ToByte(m_setting.SeparateLocation[4]);
                    m_effectMode[0].byteSeparateLocation[5] = System.Convert.ToByte(m_setting.SeparateLocation[5]);
                    m_effectMode[0].byteSeparateLocation[6] = System.Convert.ToByte(m_setting.SeparateLocation[6]);

                    // SeparateColor is indexed [slot, channel], with channel 0, 1, 2 as R, G, B.
                    // Each value must fit a byte or Convert.ToByte throws.
                    m_effectMode[0].byteSeparateColor[0, 0] = System.Convert.ToByte(m_setting.SeparateColor[0, 0]);
                    m_effectMode[0].byteSeparateColor[0, 1] = System.Convert.ToByte(m_setting.SeparateColor[0, 1]);
                    m_effectMode[0].byteSeparateColor[0, 2] = System.Convert.ToByte(m_setting.SeparateColor[0, 2]);
                    m_effectMode[0].byteSeparateColor[1, 0] = System.Convert.ToByte(m_setting.SeparateColor[1, 0]);
                    m_effectMode[0].byteSeparateColor[1, 1] = System.Convert.ToByte(m_setting.SeparateColor[1, 1]);
                    m_effectMode[0].byteSeparateColor[1, 2] = System.Convert.ToByte(m_setting.SeparateColor[1, 2]);
                    m_effectMode[0].byteSeparateColor[2, 0] = System.Convert.ToByte(m_setting.SeparateColor[2, 0]);
                    m_effectMode[0].byteSeparateColor[2, 1] = System.Convert.ToByte(m_setting.SeparateColor[2, 1]);
                    m_effectMode[0].byteSeparateColor[2, 2] = System.Convert.ToByte(m_setting.SeparateColor[2, 2]);
                    m_effectMode[0].byteSeparateColor[3, 0] = System.Convert.ToByte(m_setting.SeparateColor[3, 0]);
                    m_effectMode[0].byteSeparateColor[3, 1] = System.Convert.ToByte(m_setting.SeparateColor[3, 1]);
                    m_effectMode[0].byteSeparateColor[3, 2] = System.Convert.ToByte(m_setting.SeparateColor[3, 2]);
                    m_effectMode[0].byteSeparateColor[4, 0] = System.Convert.ToByte(m_setting.SeparateColor[4, 0]);
                    m_effectMode[0].byteSeparateColor[4, 1] = System.Convert.ToByte(m_setting.SeparateColor[4, 1]);
                    m_effectMode[0].byteSeparateColor[4, 2] = System.Convert.ToByte(m_setting.SeparateColor[4, 2]);
                    m_effectMode[0].byteSeparateColor[5, 0] = System.Convert.ToByte(m_setting.SeparateColor[5, 0]);
                    m_effectMode[0].byteSeparateColor[5, 1] = System.Convert.ToByte(m_setting.SeparateColor[5, 1]);
                    m_effectMode[0].byteSeparateColor[5, 2] = System.Convert.ToByte(m_setting.SeparateColor[5, 2]);
                    m_effectMode[0].byteSeparateColor[6, 0] = System.Convert.ToByte(m_setting.SeparateColor[6, 0]);
                    m_effectMode[0].byteSeparateColor[6, 1] = System.Convert.ToByte(m_setting.SeparateColor[6, 1]);
                    m_effectMode[0].byteSeparateColor[6, 2] = System.Convert.ToByte(m_setting.SeparateColor[6, 2]);
                    // The assignment runs right to left. The record's slot Count-1 becomes 100,
                    // then the same byte is stored into m_setting. With 3 canvas children, slot 2
                    // becomes 100 in both places, replacing the value copied a few lines up, and
                    // the SeparateLocation3 key saved below also reads 100. The canvas must hold
                    // at least one child, since Count-1 must be a valid index.
                    m_setting.SeparateLocation[PatternWaveCanvas.Children.Count - 1] = m_effectMode[0].byteSeparateLocation[PatternWaveCanvas.Children.Count - 1] = System.Convert.ToByte(100);
                    // Wave uses no background color, so it is zeroed for the single-color pattern.
                    m_effectMode[0].byteBackgroundR = 0;
                    m_effectMode[0].byteBackgroundG = 0;
                    m_effectMode[0].byteBackgroundB = 0;
                }
                else
                {
                    // In Random mode only byteRandColor is set. The locations, colors and
                    // background are left at their initial values, but the m_setting pattern is
                    // still saved below.
                    if (RbtnRandom_Wave.IsChecked.GetValueOrDefault() == true)
                    {
                        m_effectMode[0].byteRandColor = 1;
                    }
                }

                // These profile writes run for both Single and Random Wave. In Random mode the
                // pattern keys still store m_setting's values, and the Count-1 override above does
                // not run.
                IniHelper.getInstance().setProfile("Lighting", "Speed", m_effectMode[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", m_effectMode[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", m_effectMode[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", m_effectMode[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", m_effectMode[0].byteWidth.ToString());
                // PatternIndex saves iSelectedCombobox, a field kept elsewhere in this class.
                IniHelper.getInstance().setProfile("SeparateLocation", "PatternIndex", iSelectedCombobox.ToString());
                // SeparateCount saves the canvas child count as placed in the record.
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateCount", m_effectMode[0].byteSeparateCount.ToString());
                // Locations are saved from m_setting, not from the record. After the Count-1
                // override both hold the same value for that slot.
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation1", m_setting.SeparateLocation[0].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation2", m_setting.SeparateLocation[1].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation3", m_setting.SeparateLocation[2].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation4", m_setting.SeparateLocation[3].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation5", m_setting.SeparateLocation[4].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation6", m_setting.SeparateLocation[5].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation7", m_setting.SeparateLocation[6].ToString());

                // Wave and Ripple write the same section and key names ("SeparateLocation" and
                // "Wave&Ripple"), so whichever of the two was saved last decides the stored
                // pattern.
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color01_R", m_setting.SeparateColor[0, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color01_G", m_setting.SeparateColor[0, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color01_B", m_setting.SeparateColor[0, 2].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color02_R", m_setting.SeparateColor[1, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color02_G", m_setting.SeparateColor[1, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color02_B", m_setting.SeparateColor[1, 2].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color03_R", m_setting.SeparateColor[2, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color03_G", m_setting.SeparateColor[2, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color03_B", m_setting.SeparateColor[2, 2].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color04_R", m_setting.SeparateColor[3, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color04_G", m_setting.SeparateColor[3, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color04_B", m_setting.SeparateColor[3, 2].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color05_R", m_setting.SeparateColor[4, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color05_G", m_setting.SeparateColor[4, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color05_B", m_setting.SeparateColor[4, 2].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color06_R", m_setting.SeparateColor[5, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color06_G", m_setting.SeparateColor[5, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color06_B", m_setting.SeparateColor[5, 2].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color07_R", m_setting.SeparateColor[6, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color07_G", m_setting.SeparateColor[6, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color07_B", m_setting.SeparateColor[6, 2].ToString());

                // Wave sends its record only after every profile write. byteSelectedEffect was
                // already set, before the separation count.
                Interface.getInstance().setEffect(IxdaDex.EFFECT.WAVE, m_effectMode);
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")))
            {
                // Reactive duration maps Short, Medium and Long to iSpeed 0, 1 and 2, the same as
                // Breathing.
                if (RbtnSpeedShort_DURATION_Reactive.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 0;
                if (RbtnSpeedMedium_DURATION_Reactive.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 1;
                if (RbtnSpeedLong_DURATION_Reactive.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 2;

                // The Reactive lightness buttons use the 0 to 100 ladder; the last checked button
                // wins.
                if (RBtnReactiveBrightness_0.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 0;
                if (RBtnReactiveBrightness_25.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 25;
                if (RBtnReactiveBrightness_50.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 50;
                if (RBtnReactiveBrightness_75.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 75;
                if (RBtnReactiveBrightness_100.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 100;

                // Reactive has no direction or width setting, so both are 255.
                m_effectMode[0].byteDirection = 255;
                m_effectMode[0].byteWidth = 255;

                // Reactive mirrors Breathing. Single takes ReactiveColor_Single, zeroes the
                // background, and saves colorR/G/B with Single = "1".
                if (RbtnSingle_Reactive.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 0;
                    m_effectMode[0].byteSingleDouble = 0;

                    m_effectMode[0].byteColorR = System.Convert.ToByte(m_setting.ReactiveColor_Single[0]);
                    m_effectMode[0].byteColorG = System.Convert.ToByte(m_setting.ReactiveColor_Single[1]);
                    m_effectMode[0].byteColorB = System.Convert.ToByte(m_setting.ReactiveColor_Single[2]);

                    m_effectMode[0].byteBackgroundR = System.Convert.ToByte(0);
                    m_effectMode[0].byteBackgroundG = System.Convert.ToByte(0);
                    m_effectMode[0].byteBackgroundB = System.Convert.ToByte(0);

                    IniHelper.getInstance().setProfile("Reactive", "colorR", m_effectMode[0].byteColorR.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "colorG", m_effectMode[0].byteColorG.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "colorB", m_effectMode[0].byteColorB.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Single", "1");
                }
                // Double sends ReactiveColor_Double01 as the color and ReactiveColor_Double02 as
                // the background, with byteSingleDouble set to 1. Its colors are saved under the
                // Color_Double keys.
                if (RbtnDouble_Reactive.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 0;
                    m_effectMode[0].byteSingleDouble = 1;

                    m_effectMode[0].byteColorR = System.Convert.ToByte(m_setting.ReactiveColor_Double01[0]);
                    m_effectMode[0].byteColorG = System.Convert.ToByte(m_setting.ReactiveColor_Double01[1]);
                    m_effectMode[0].byteColorB = System.Convert.ToByte(m_setting.ReactiveColor_Double01[2]);

                    m_effectMode[0].byteBackgroundR = System.Convert.ToByte(m_setting.ReactiveColor_Double02[0]);
                    m_effectMode[0].byteBackgroundG = System.Convert.ToByte(m_setting.ReactiveColor_Double02[1]);
                    m_effectMode[0].byteBackgroundB = System.Convert.ToByte(m_setting.ReactiveColor_Double02[2]);

                    IniHelper.getInstance().setProfile("Reactive", "Color_Double01_R", m_effectMode[0].byteColorR.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Color_Double01_G", m_effectMode[0].byteColorG.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Color_Double01_B", m_effectMode[0].byteColorB.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Color_Double02_R", m_effectMode[0].byteBackgroundR.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Color_Double02_G", m_effectMode[0].byteBackgroundG.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Color_Double02_B", m_effectMode[0].byteBackgroundB.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Single", "0");
                }
                // Random zeroes the colors and background and sets byteRandColor to 1. Like
                // Breathing, it saves Single = "0" and leaves the stored Reactive colors
                // untouched.
                if (RbtnRandom_Reactive.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 1;

                    m_effectMode[0].byteColorR = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorG = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorB = System.Convert.ToByte(0);

                    m_effectMode[0].byteBackgroundR = System.Convert.ToByte(0);
                    m_effectMode[0].byteBackgroundG = System.Convert.ToByte(0);
                    m_effectMode[0].byteBackgroundB = System.Convert.ToByte(0);

                    IniHelper.getInstance().setProfile("Reactive", "Single", "0");
                }

                // The shared Lighting keys are written after the mode blocks, so RandColor
                // reflects whichever mode block ran last.
                IniHelper.getInstance().setProfile("Lighting", "Speed", m_effectMode[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", m_effectMode[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", m_effectMode[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", m_effectMode[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", m_effectMode[0].byteWidth.ToString());

                // REACTIVE is both the record's byteSelectedEffect and the setEffect argument.
                m_effectMode[0].byteSelectedEffect = System.Convert.ToByte(IxdaDex.EFFECT.REACTIVE);
                Interface.getInstance().setEffect(IxdaDex.EFFECT.REACTIVE, m_effectMode);
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
            {
                // Ripple reads lightness before speed, unlike the other branches. The order makes
                // no difference because the two fields are independent.
                if (RBtnRippleBrightness_0.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 0;
                if (RBtnRippleBrightness_25.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 25;
                if (RBtnRippleBrightness_50.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 50;
                if (RBtnRippleBrightness_75.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 75;
                if (RBtnRippleBrightness_100.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 100;

                // Ripple maps Slow, Medium and Fast to iSpeed 2, 1 and 0.
                if (RbtnSpeedSlow_Ripple.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 2;
                if (RbtnSpeedMedium_Ripple.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 1;
                if (RbtnSpeedFast_Ripple.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 0;

                // Width uses the same 0, 1, 2 mapping as Wave.
                if (RbtnWidthNarrow_Ripple.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteWidth = 0;
                if (RbtnWidthMedium_Ripple.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteWidth = 1;
                if (RbtnWidthWidth_Ripple.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteWidth = 2;

                // Runs before m_setting's Ripple location and color arrays are read in the
                // non-random path, so what it leaves in shared state is what gets sent and saved.
                RippleColorPatternData();

                // Direction is fixed at 255 for Ripple. The separation count comes from the Ripple
                // canvas, and Convert.ToByte throws if it exceeds 255.
                m_effectMode[0].byteDirection = 255;
                m_effectMode[0].byteSeparateCount = System.Convert.ToByte(PatternRippleCanvas.Children.Count);
                m_effectMode[0].byteSelectedEffect = System.Convert.ToByte(IxdaDex.EFFECT.RIPPLE);
                // The Random path saves only the five Lighting keys. The SeparateLocation and
                // Wave&Ripple sections keep whatever was saved last, possibly by Wave.
                if (RbtnRandom_Ripple.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 1;

                    IniHelper.getInstance().setProfile("Lighting", "Speed", m_effectMode[0].iSpeed.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "Lightness", m_effectMode[0].byteLightness.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "RandColor", m_effectMode[0].byteRandColor.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "Direction", m_effectMode[0].byteDirection.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "Width", m_effectMode[0].byteWidth.ToString());
                }
                else
                {
                    // Any choice other than Random sends the custom Ripple pattern. This includes
                    // the case where no mode button is checked, because the test is an if/else on
                    // Random alone.
                    m_effectMode[0].byteRandColor = 0;
                    m_effectMode[0].byteSingleDouble = 0;
                    // Ripple copies from its own arrays, SeparateLocation_Ripple and
                    // SeparateColor_Ripple, into the same record fields Wave uses.
                    m_effectMode[0].byteSeparateLocation[0] = System.Convert.ToByte(m_setting.SeparateLocation_Ripple[0]);
                    m_effectMode[0].byteSeparateLocation[1] = System.Convert.ToByte(m_setting.SeparateLocation_Ripple[1]);
                    m_effectMode[0].byteSeparateLocation[2] = System.Convert.ToByte(m_setting.SeparateLocation_Ripple[2]);
                    m_effectMode[0].byteSeparateLocation[3] = System.Convert.ToByte(m_setting.SeparateLocation_Ripple[3]);
                    m_effectMode[0].byteSeparateLocation[4] = System.Convert.ToByte(m_setting.SeparateLocation_Ripple[4]);
                    m_effectMode[0].byteSeparateLocation[5] = System.Convert.ToByte(m_setting.SeparateLocation_Ripple[5]);
                    m_effectMode[0].byteSeparateLocation[6] = System.Convert.ToByte(m_setting.SeparateLocation_Ripple[6]);

                    // Colors are [slot, channel] with R, G, B channels. All seven slots are copied
                    // regardless of the canvas count.
                    m_effectMode[0].byteSeparateColor[0, 0] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]);
                    m_effectMode[0].byteSeparateColor[0, 1] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]);
                    m_effectMode[0].byteSeparateColor[0, 2] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2]);
                    m_effectMode[0].byteSeparateColor[1, 0] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[1, 0]);
                    m_effectMode[0].byteSeparateColor[1, 1] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[1, 1]);
                    m_effectMode[0].byteSeparateColor[1, 2] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[1, 2]);
                    m_effectMode[0].byteSeparateColor[2, 0] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[2, 0]);
                    m_effectMode[0].byteSeparateColor[2, 1] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[2, 1]);
                    m_effectMode[0].byteSeparateColor[2, 2] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[2, 2]);
                    m_effectMode[0].byteSeparateColor[3, 0] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[3, 0]);
                    m_effectMode[0].byteSeparateColor[3, 1] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[3, 1]);
                    m_effectMode[0].byteSeparateColor[3, 2] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[3, 2]);
                    m_effectMode[0].byteSeparateColor[4, 0] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[4, 0]);
                    m_effectMode[0].byteSeparateColor[4, 1] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[4, 1]);
                    m_effectMode[0].byteSeparateColor[4, 2] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[4, 2]);
                    m_effectMode[0].byteSeparateColor[5, 0] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[5, 0]);
                    m_effectMode[0].byteSeparateColor[5, 1] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[5, 1]);
                    m_effectMode[0].byteSeparateColor[5, 2] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[5, 2]);
                    m_effectMode[0].byteSeparateColor[6, 0] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]);
                    m_effectMode[0].byteSeparateColor[6, 1] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]);
                    m_effectMode[0].byteSeparateColor[6, 2] = System.Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2]);
                    // Same right-to-left chained assignment as Wave. With 4 Ripple canvas
                    // children, slot 3 becomes 100 in both the record and
                    // m_setting.SeparateLocation_Ripple, so SeparateLocation4 below saves 100. The
                    // canvas must not be empty.
                    m_setting.SeparateLocation_Ripple[PatternRippleCanvas.Children.Count - 1] = m_effectMode[0].byteSeparateLocation[PatternRippleCanvas.Children.Count - 1] = System.Convert.ToByte(100);
                    // The background is zeroed for the custom Ripple pattern.
                    m_effectMode[0].byteBackgroundR = 0;
                    m_effectMode[0].byteBackgroundG = 0;
                    m_effectMode[0].byteBackgroundB = 0;

                    IniHelper.getInstance().setProfile("Lighting", "Speed", m_effectMode[0].iSpeed.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "Lightness", m_effectMode[0].byteLightness.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "RandColor", m_effectMode[0].byteRandColor.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "Direction", m_effectMode[0].byteDirection.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "Width", m_effectMode[0].byteWidth.ToString());
                    // These writes reuse Wave's section and key names with Ripple's values, so a
                    // Ripple save replaces the stored Wave pattern.
                    IniHelper.getInstance().setProfile("SeparateLocation", "PatternIndex", iSelectedCombobox.ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateCount", m_effectMode[0].byteSeparateCount.ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation1", m_setting.SeparateLocation_Ripple[0].ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation2", m_setting.SeparateLocation_Ripple[1].ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation3", m_setting.SeparateLocation_Ripple[2].ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation4", m_setting.SeparateLocation_Ripple[3].ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation5", m_setting.SeparateLocation_Ripple[4].ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation6", m_setting.SeparateLocation_Ripple[5].ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation7", m_setting.SeparateLocation_Ripple[6].ToString());

                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color01_R", m_setting.SeparateColor_Ripple[0, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color01_G", m_setting.SeparateColor_Ripple[0, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color01_B", m_setting.SeparateColor_Ripple[0, 2].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color02_R", m_setting.SeparateColor_Ripple[1, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color02_G", m_setting.SeparateColor_Ripple[1, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color02_B", m_setting.SeparateColor_Ripple[1, 2].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color03_R", m_setting.SeparateColor_Ripple[2, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color03_G", m_setting.SeparateColor_Ripple[2, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color03_B", m_setting.SeparateColor_Ripple[2, 2].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color04_R", m_setting.SeparateColor_Ripple[3, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color04_G", m_setting.SeparateColor_Ripple[3, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color04_B", m_setting.SeparateColor_Ripple[3, 2].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color05_R", m_setting.SeparateColor_Ripple[4, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color05_G", m_setting.SeparateColor_Ripple[4, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color05_B", m_setting.SeparateColor_Ripple[4, 2].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color06_R", m_setting.SeparateColor_Ripple[5, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color06_G", m_setting.SeparateColor_Ripple[5, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color06_B", m_setting.SeparateColor_Ripple[5, 2].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color07_R", m_setting.SeparateColor_Ripple[6, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color07_G", m_setting.SeparateColor_Ripple[6, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color07_B", m_setting.SeparateColor_Ripple[6, 2].ToString());

                    // byteExt1 is set to 0xFF only in the non-random Ripple path. In every other
                    // branch it keeps its initial value.
                    m_effectMode[0].byteExt1 = 0xFF;
                }
                // The call sits outside the if/else, so Ripple sends its record in both modes.
                Interface.getInstance().setEffect(IxdaDex.EFFECT.RIPPLE, m_effectMode);
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")))
            {
                // Starry Night duration maps Short, Medium and Long to iSpeed 0, 1 and 2.
                if (RbtnSpeedShort_DURATION_StarryNight.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 0;
                if (RbtnSpeedMedium_DURATION_StarryNight.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 1;
                if (RbtnSpeedLong_DURATION_StarryNight.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 2;

                // The Starry Night lightness buttons use the same five-step ladder.
                if (RBtnStarryNightBrightness_0.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 0;
                if (RBtnStarryNightBrightness_25.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 25;
                if (RBtnStarryNightBrightness_50.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 50;
                if (RBtnStarryNightBrightness_75.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 75;
                if (RBtnStarryNightBrightness_100.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 100;

                // byteRandColor starts from m_setting.iTypeRandom. Any of the three star buttons
                // replaces it below; if none is checked, the iTypeRandom value is sent and saved.
                m_effectMode[0].byteRandColor = System.Convert.ToByte(m_setting.iTypeRandom);
                m_effectMode[0].byteDirection = 255;
                m_effectMode[0].byteWidth = 255;

                // The sky color is used only when its Single button is checked; the Off key
                // records which of the two cases applied.
                if (RbtnSingle_SkyStarryNight.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteBackgroundR = System.Convert.ToByte(m_setting.StarryNight_Sky[0]);
                    m_effectMode[0].byteBackgroundG = System.Convert.ToByte(m_setting.StarryNight_Sky[1]);
                    m_effectMode[0].byteBackgroundB = System.Convert.ToByte(m_setting.StarryNight_Sky[2]);
                    IniHelper.getInstance().setProfile("StarryNight", "BackgroundR", m_effectMode[0].byteBackgroundR.ToString());
                    IniHelper.getInstance().setProfile("StarryNight", "BackgroundG", m_effectMode[0].byteBackgroundG.ToString());
                    IniHelper.getInstance().setProfile("StarryNight", "BackgroundB", m_effectMode[0].byteBackgroundB.ToString());
                    IniHelper.getInstance().setProfile("StarryNight", "Off", "0");
                }
                else
                {
                    // Otherwise the background is black and Off is "1". The saved sky color keys
                    // keep their previous values.
                    m_effectMode[0].byteBackgroundR = 0;
                    m_effectMode[0].byteBackgroundG = 0;
                    m_effectMode[0].byteBackgroundB = 0;
                    IniHelper.getInstance().setProfile("StarryNight", "Off", "1");
                }

                // The star color choice is a nested else-if, Single, then Double, then Random, so
                // at most one block runs. Single puts StarryNight_Stars_Single into
                // byteColorLevel1 and zeroes byteColorLevel2.
                if (RbtnSingle_StarsStarryNight.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 0;
                    m_effectMode[0].byteSingleDouble = 0;
                    m_effectMode[0].byteColorLevel1[0] = System.Convert.ToByte(m_setting.StarryNight_Stars_Single[0]);
                    m_effectMode[0].byteColorLevel1[1] = System.Convert.ToByte(m_setting.StarryNight_Stars_Single[1]);
                    m_effectMode[0].byteColorLevel1[2] = System.Convert.ToByte(m_setting.StarryNight_Stars_Single[2]);

                    m_effectMode[0].byteColorLevel2[0] = 0;
                    m_effectMode[0].byteColorLevel2[1] = 0;
                    m_effectMode[0].byteColorLevel2[2] = 0;

                    IniHelper.getInstance().setProfile("StarryNight", "ColorR", m_effectMode[0].byteColorLevel1[0].ToString());
                    IniHelper.getInstance().setProfile("StarryNight", "ColorG", m_effectMode[0].byteColorLevel1[1].ToString());
                    IniHelper.getInstance().setProfile("StarryNight", "ColorB", m_effectMode[0].byteColorLevel1[2].ToString());
                    IniHelper.getInstance().setProfile("StarryNight", "Single", "1");
                }
                else
                {
                    // Double fills byteColorLevel1 from Stars_Double01 and byteColorLevel2 from
                    // Stars_Double02, and sets byteSingleDouble to 1.
                    if (RbtnDouble_StarsStarryNight.IsChecked.GetValueOrDefault() == true)
                    {
                        m_effectMode[0].byteRandColor = 0;
                        m_effectMode[0].byteSingleDouble = 1;
                        m_effectMode[0].byteColorLevel1[0] = System.Convert.ToByte(m_setting.StarryNight_Stars_Double01[0]);
                        m_effectMode[0].byteColorLevel1[1] = System.Convert.ToByte(m_setting.StarryNight_Stars_Double01[1]);
                        m_effectMode[0].byteColorLevel1[2] = System.Convert.ToByte(m_setting.StarryNight_Stars_Double01[2]);
                        m_effectMode[0].byteColorLevel2[0] = System.Convert.ToByte(m_setting.StarryNight_Stars_Double02[0]);
                        m_effectMode[0].byteColorLevel2[1] = System.Convert.ToByte(m_setting.StarryNight_Stars_Double02[1]);
                        m_effectMode[0].byteColorLevel2[2] = System.Convert.ToByte(m_setting.StarryNight_Stars_Double02[2]);

                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_R", m_effectMode[0].byteColorLevel1[0].ToString());
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_G", m_effectMode[0].byteColorLevel1[1].ToString());
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_B", m_effectMode[0].byteColorLevel1[2].ToString());
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_R", m_effectMode[0].byteColorLevel2[0].ToString());
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_G", m_effectMode[0].byteColorLevel2[1].ToString());
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_B", m_effectMode[0].byteColorLevel2[2].ToString());
                        IniHelper.getInstance().setProfile("StarryNight", "Single", "0");
                    }
                    else
                    {
                        // Random zeroes both color levels and sets byteRandColor to 1;
                        // byteSingleDouble keeps its initial value.
                        if (RbtnRandom_StarStarryNight.IsChecked.GetValueOrDefault() == true)
                        {
                            m_effectMode[0].byteRandColor = 1;
                            m_effectMode[0].byteColorLevel1[0] = 0;
                            m_effectMode[0].byteColorLevel1[1] = 0;
                            m_effectMode[0].byteColorLevel1[2] = 0;
                            m_effectMode[0].byteColorLevel2[0] = 0;
                            m_effectMode[0].byteColorLevel2[1] = 0;
                            m_effectMode[0].byteColorLevel2[2] = 0;

                            IniHelper.getInstance().setProfile("StarryNight", "Single", "0");
                        }
                    }
                }

                // The Lighting keys follow the star choice, so RandColor stores the final value,
                // including the iTypeRandom value when no star button is checked.
                IniHelper.getInstance().setProfile("Lighting", "Speed", m_effectMode[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", m_effectMode[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", m_effectMode[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", m_effectMode[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", m_effectMode[0].byteWidth.ToString());

                // The id is set after all Starry Night fields, just before the call.
                m_effectMode[0].byteSelectedEffect = System.Convert.ToByte(IxdaDex.EFFECT.STARRYNIGHT);
                Interface.getInstance().setEffect(IxdaDex.EFFECT.STARRYNIGHT, m_effectMode);
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")))
            {
                // Quicksand maps Slow, Medium and Fast to iSpeed 4, 3 and 1.
                if (RbtnSpeedSlow_Quicksand.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 4;
                if (RbtnSpeedMedium_Quicksand.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 3;
                if (RbtnSpeedFast_Quicksand.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 1;

                // The Quicksand lightness buttons use the 0 to 100 ladder in steps of 25.
                if (RBtnQuicksandBrightness_0.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 0;
                if (RBtnQuicksandBrightness_25.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 25;
                if (RBtnQuicksandBrightness_50.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 50;
                if (RBtnQuicksandBrightness_75.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 75;
                if (RBtnQuicksandBrightness_100.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 100;

                // byteRandColor starts from iTypeRandom and is replaced only if the Single or
                // Random button is checked below. byteSingleDouble is always 0 for Quicksand.
                m_effectMode[0].byteRandColor = System.Convert.ToByte(m_setting.iTypeRandom);
                m_effectMode[0].byteSingleDouble = 0;

                // Only Up (6) and Down (2) are offered, the same codes Wave uses for those
                // directions. If neither is checked, byteDirection keeps its initial value.
                if (RbtnDiractionUp_Quicksand.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteDirection = 6;
                if (RbtnDiractionDown_Quicksand.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteDirection = 2;

                // Quicksand has no width choice, so it is 255.
                m_effectMode[0].byteWidth = 255;

                // Single mode sends six row colors, QuicksandColor01 to QuicksandColor06, each
                // taken as R, G, B from elements 0 to 2 into the matching _Row fields.
                if (RbtnSingle_Quicksand.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 0;

                    m_effectMode[0].byteColorR_Row1 = System.Convert.ToByte(m_setting.QuicksandColor01[0]);
                    m_effectMode[0].byteColorG_Row1 = System.Convert.ToByte(m_setting.QuicksandColor01[1]);
                    m_effectMode[0].byteColorB_Row1 = System.Convert.ToByte(m_setting.QuicksandColor01[2]);

                    m_effectMode[0].byteColorR_Row2 = System.Convert.ToByte(m_setting.QuicksandColor02[0]);
                    m_effectMode[0].byteColorG_Row2 = System.Convert.ToByte(m_setting.QuicksandColor02[1]);
                    m_effectMode[0].byteColorB_Row2 = System.Convert.ToByte(m_setting.QuicksandColor02[2]);

                    m_effectMode[0].byteColorR_Row3 = System.Convert.ToByte(m_setting.QuicksandColor03[0]);
                    m_effectMode[0].byteColorG_Row3 = System.Convert.ToByte(m_setting.QuicksandColor03[1]);
                    m_effectMode[0].byteColorB_Row3 = System.Convert.ToByte(m_setting.QuicksandColor03[2]);

                    m_effectMode[0].byteColorR_Row4 = System.Convert.ToByte(m_setting.QuicksandColor04[0]);
                    m_effectMode[0].byteColorG_Row4 = System.Convert.ToByte(m_setting.QuicksandColor04[1]);
                    m_effectMode[0].byteColorB_Row4 = System.Convert.ToByte(m_setting.QuicksandColor04[2]);

                    m_effectMode[0].byteColorR_Row5 = System.Convert.ToByte(m_setting.QuicksandColor05[0]);
                    m_effectMode[0].byteColorG_Row5 = System.Convert.ToByte(m_setting.QuicksandColor05[1]);
                    m_effectMode[0].byteColorB_Row5 = System.Convert.ToByte(m_setting.QuicksandColor05[2]);

                    m_effectMode[0].byteColorR_Row6 = System.Convert.ToByte(m_setting.QuicksandColor06[0]);
                    m_effectMode[0].byteColorG_Row6 = System.Convert.ToByte(m_setting.QuicksandColor06[1]);
                    m_effectMode[0].byteColorB_Row6 = System.Convert.ToByte(m_setting.QuicksandColor06[2]);
                }
                // Random and Single are separate ifs; Random sets byteRandColor to 1 and zeroes
                // all six row colors.
                if (RbtnRandom_Quicksand.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 1;

                    m_effectMode[0].byteColorR_Row1 = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorG_Row1 = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorB_Row1 = System.Convert.ToByte(0);

                    m_effectMode[0].byteColorR_Row2 = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorG_Row2 = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorB_Row2 = System.Convert.ToByte(0);

                    m_effectMode[0].byteColorR_Row3 = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorG_Row3 = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorB_Row3 = System.Convert.ToByte(0);

                    m_effectMode[0].byteColorR_Row4 = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorG_Row4 = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorB_Row4 = System.Convert.ToByte(0);

                    m_effectMode[0].byteColorR_Row5 = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorG_Row5 = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorB_Row5 = System.Convert.ToByte(0);

                    m_effectMode[0].byteColorR_Row6 = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorG_Row6 = System.Convert.ToByte(0);
                    m_effectMode[0].byteColorB_Row6 = System.Convert.ToByte(0);
                }

                // The Lighting keys follow the mode blocks, so RandColor reflects the final value.
                IniHelper.getInstance().setProfile("Lighting", "Speed", m_effectMode[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", m_effectMode[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", m_effectMode[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", m_effectMode[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", m_effectMode[0].byteWidth.ToString());

                // All six row colors are saved from m_setting in every mode, including Random,
                // where the record sends zeros. The key names differ on the first row
                // ("iQuicksandColor01_*") from the other five rows ("QuicksandColor0N_*").
                IniHelper.getInstance().setProfile("Quicksand", "iQuicksandColor01_R", m_setting.QuicksandColor01[0].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "iQuicksandColor01_G", m_setting.QuicksandColor01[1].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "iQuicksandColor01_B", m_setting.QuicksandColor01[2].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor02_R", m_setting.QuicksandColor02[0].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor02_G", m_setting.QuicksandColor02[1].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor02_B", m_setting.QuicksandColor02[2].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor03_R", m_setting.QuicksandColor03[0].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor03_G", m_setting.QuicksandColor03[1].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor03_B", m_setting.QuicksandColor03[2].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor04_R", m_setting.QuicksandColor04[0].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor04_G", m_setting.QuicksandColor04[1].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor04_B", m_setting.QuicksandColor04[2].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor05_R", m_setting.QuicksandColor05[0].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor05_G", m_setting.QuicksandColor05[1].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor05_B", m_setting.QuicksandColor05[2].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor06_R", m_setting.QuicksandColor06[0].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor06_G", m_setting.QuicksandColor06[1].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor06_B", m_setting.QuicksandColor06[2].ToString());

                // QUICKSAND is both the record's id and the setEffect argument.
                m_effectMode[0].byteSelectedEffect = System.Convert.ToByte(IxdaDex.EFFECT.QUICKSAND);
                Interface.getInstance().setEffect(IxdaDex.EFFECT.QUICKSAND, m_effectMode);
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current")))
            {
                // Current maps Short, Medium and Long to iSpeed 1, 4 and 7.
                if (RbtnSpeedShort_DURATION_Current.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 1;
                if (RbtnSpeedMedium_DURATION_Current.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 4;
                if (RbtnSpeedLong_DURATION_Current.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 7;

                // The Current lightness buttons use the same five-step ladder.
                if (RBtnCurrentBrightness_0.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 0;
                if (RBtnCurrentBrightness_25.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 25;
                if (RBtnCurrentBrightness_50.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 50;
                if (RBtnCurrentBrightness_75.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 75;
                if (RBtnCurrentBrightness_100.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 100;

                // Current follows the Starry Night layout: iTypeRandom gives the starting
                // byteRandColor, and direction and width are 255.
                m_effectMode[0].byteRandColor = System.Convert.ToByte(m_setting.iTypeRandom);
                m_effectMode[0].byteDirection = 255;
                m_effectMode[0].byteWidth = 255;

                // A Single sky sends Current_Sky as the background and saves it with Off = "0".
                // Otherwise the background is black and Off = "1".
                if (RbtnSingle_SkyCurrent.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteBackgroundR = System.Convert.ToByte(m_setting.Current_Sky[0]);
                    m_effectMode[0].byteBackgroundG = System.Convert.ToByte(m_setting.Current_Sky[1]);
                    m_effectMode[0].byteBackgroundB = System.Convert.ToByte(m_setting.Current_Sky[2]);
                    IniHelper.getInstance().setProfile("Current", "BackgroundR", m_effectMode[0].byteBackgroundR.ToString());
                    IniHelper.getInstance().setProfile("Current", "BackgroundG", m_effectMode[0].byteBackgroundG.ToString());
                    IniHelper.getInstance().setProfile("Current", "BackgroundB", m_effectMode[0].byteBackgroundB.ToString());
                    IniHelper.getInstance().setProfile("Current", "Off", "0");
                }
                else
                {
                    m_effectMode[0].byteBackgroundR = 0;
                    m_effectMode[0].byteBackgroundG = 0;
                    m_effectMode[0].byteBackgroundB = 0;
                    IniHelper.getInstance().setProfile("Current", "Off", "1");
                }

                // The star colors use a nested Single/Double/Random chain over the Current_Stars
                // arrays. Single zeroes byteColorLevel2 and saves ColorR/G/B with Single = "1".
                if (RbtnSingle_StarsCurrent.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 0;
                    m_effectMode[0].byteSingleDouble = 0;
                    m_effectMode[0].byteColorLevel1[0] = System.Convert.ToByte(m_setting.Current_Stars_Single[0]);
                    m_effectMode[0].byteColorLevel1[1] = System.Convert.ToByte(m_setting.Current_Stars_Single[1]);
                    m_effectMode[0].byteColorLevel1[2] = System.Convert.ToByte(m_setting.Current_Stars_Single[2]);

                    m_effectMode[0].byteColorLevel2[0] = 0;
                    m_effectMode[0].byteColorLevel2[1] = 0;
                    m_effectMode[0].byteColorLevel2[2] = 0;

                    IniHelper.getInstance().setProfile("Current", "ColorR", m_effectMode[0].byteColorLevel1[0].ToString());
                    IniHelper.getInstance().setProfile("Current", "ColorG", m_effectMode[0].byteColorLevel1[1].ToString());
                    IniHelper.getInstance().setProfile("Current", "ColorB", m_effectMode[0].byteColorLevel1[2].ToString());
                    IniHelper.getInstance().setProfile("Current", "Single", "1");
                }
                else
                {
                    // Double sends both color levels from Current_Stars_Double01 and
                    // Current_Stars_Double02 and sets byteSingleDouble to 1.
                    if (RbtnDouble_StarsCurrent.IsChecked.GetValueOrDefault() == true)
                    {
                        m_effectMode[0].byteRandColor = 0;
                        m_effectMode[0].byteSingleDouble = 1;
                        m_effectMode[0].byteColorLevel1[0] = System.Convert.ToByte(m_setting.Current_Stars_Double01[0]);
                        m_effectMode[0].byteColorLevel1[1] = System.Convert.ToByte(m_setting.Current_Stars_Double01[1]);
                        m_effectMode[0].byteColorLevel1[2] = System.Convert.ToByte(m_setting.Current_Stars_Double01[2]);
                        m_effectMode[0].byteColorLevel2[0] = System.Convert.ToByte(m_setting.Current_Stars_Double02[0]);
                        m_effectMode[0].byteColorLevel2[1] = System.Convert.ToByte(m_setting.Current_Stars_Double02[1]);
                        m_effectMode[0].byteColorLevel2[2] = System.Convert.ToByte(m_setting.Current_Stars_Double02[2]);

                        IniHelper.getInstance().setProfile("Current", "Color_Double01_R", m_effectMode[0].byteColorLevel1[0].ToString());
                        IniHelper.getInstance().setProfile("Current", "Color_Double01_G", m_effectMode[0].byteColorLevel1[1].ToString());
                        IniHelper.getInstance().setProfile("Current", "Color_Double01_B", m_effectMode[0].byteColorLevel1[2].ToString());
                        IniHelper.getInstance().setProfile("Current", "Color_Double02_R", m_effectMode[0].byteColorLevel2[0].ToString());
                        IniHelper.getInstance().setProfile("Current", "Color_Double02_G", m_effectMode[0].byteColorLevel2[1].ToString());
                        IniHelper.getInstance().setProfile("Current", "Color_Double02_B", m_effectMode[0].byteColorLevel2[2].ToString());
                        IniHelper.getInstance().setProfile("Current", "Single", "0");
                    }
                    else
                    {
                        // Random zeroes both levels and sets byteRandColor to 1; only Single = "0"
                        // is saved.
                        if (RbtnRandom_StarCurrent.IsChecked.GetValueOrDefault() == true)
                        {
                            m_effectMode[0].byteRandColor = 1;
                            m_effectMode[0].byteColorLevel1[0] = 0;
                            m_effectMode[0].byteColorLevel1[1] = 0;
                            m_effectMode[0].byteColorLevel1[2] = 0;
                            m_effectMode[0].byteColorLevel2[0] = 0;
                            m_effectMode[0].byteColorLevel2[1] = 0;
                            m_effectMode[0].byteColorLevel2[2] = 0;

                            IniHelper.getInstance().setProfile("Current", "Single", "0");
                        }
                    }
                }
                // Shared Lighting keys; when no star button is checked, RandColor still holds the
                // iTypeRandom value.
                IniHelper.getInstance().setProfile("Lighting", "Speed", m_effectMode[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", m_effectMode[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", m_effectMode[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", m_effectMode[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", m_effectMode[0].byteWidth.ToString());

                // CURRENT is both the record's id and the setEffect argument.
                m_effectMode[0].byteSelectedEffect = System.Convert.ToByte(IxdaDex.EFFECT.CURRENT);
                Interface.getInstance().setEffect(IxdaDex.EFFECT.CURRENT, m_effectMode);
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop")))
            {
                // Rain Drop maps Short, Medium and Long to iSpeed 5, 8 and 11, so the longest
                // duration has the largest number.
                if (RbtnSpeedShort_DURATION_RainDrop.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 5;
                if (RbtnSpeedMedium_DURATION_RainDrop.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 8;
                if (RbtnSpeedLong_DURATION_RainDrop.IsChecked.GetValueOrDefault() == true) m_effectMode[0].iSpeed = 11;

                // The Rain Drop lightness buttons use the same five-step ladder.
                if (RBtnRainDropBrightness_0.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 0;
                if (RBtnRainDropBrightness_25.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 25;
                if (RBtnRainDropBrightness_50.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 50;
                if (RBtnRainDropBrightness_75.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 75;
                if (RBtnRainDropBrightness_100.IsChecked.GetValueOrDefault() == true) m_effectMode[0].byteLightness = 100;

                // The same starting values as Starry Night and Current: random from iTypeRandom,
                // and direction and width 255.
                m_effectMode[0].byteRandColor = System.Convert.ToByte(m_setting.iTypeRandom);
                m_effectMode[0].byteDirection = 255;
                m_effectMode[0].byteWidth = 255;

                // A Single sky sends RainDrop_Sky as the background and saves it under the
                // RainDrop section with Off = "0".
                if (RbtnSingle_SkyRainDrop.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteBackgroundR = System.Convert.ToByte(m_setting.RainDrop_Sky[0]);
                    m_effectMode[0].byteBackgroundG = System.Convert.ToByte(m_setting.RainDrop_Sky[1]);
                    m_effectMode[0].byteBackgroundB = System.Convert.ToByte(m_setting.RainDrop_Sky[2]);

                    IniHelper.getInstance().setProfile("RainDrop", "BackgroundR", m_effectMode[0].byteBackgroundR.ToString());
                    IniHelper.getInstance().setProfile("RainDrop", "BackgroundG", m_effectMode[0].byteBackgroundG.ToString());
                    IniHelper.getInstance().setProfile("RainDrop", "BackgroundB", m_effectMode[0].byteBackgroundB.ToString());
                    IniHelper.getInstance().setProfile("RainDrop", "Off", "0");
                }
                else
                {
                    // With no sky color chosen, the background is black and Off = "1"; the stored
                    // background keys keep their old values.
                    m_effectMode[0].byteBackgroundR = 0;
                    m_effectMode[0].byteBackgroundG = 0;
                    m_effectMode[0].byteBackgroundB = 0;
                    IniHelper.getInstance().setProfile("RainDrop", "Off", "1");
                }

                // The star color chain is Single, else Double, else Random, reading the
                // RainDrop_Stars arrays into byteColorLevel1 and byteColorLevel2.
                if (RbtnSingle_StarsRainDrop.IsChecked.GetValueOrDefault() == true)
                {
                    m_effectMode[0].byteRandColor = 0;
                    m_effectMode[0].byteSingleDouble = 0;
                    m_effectMode[0].byteColorLevel1[0] = System.Convert.ToByte(m_setting.RainDrop_Stars_Single[0]);
                    m_effectMode[0].byteColorLevel1[1] = System.Convert.ToByte(m_setting.RainDrop_Stars_Single[1]);
                    m_effectMode[0].byteColorLevel1[2] = System.Convert.ToByte(m_setting.RainDrop_Stars_Single[2]);

                    m_effectMode[0].byteColorLevel2[0] = 0;
                    m_effectMode[0].byteColorLevel2[1] = 0;
                    m_effectMode[0].byteColorLevel2[2] = 0;

                    IniHelper.getInstance().setProfile("RainDrop", "ColorR", m_effectMode[0].byteColorLevel1[0].ToString());
                    IniHelper.getInstance().setProfile("RainDrop", "ColorG", m_effectMode[0].byteColorLevel1[1].ToString());
                    IniHelper.getInstance().setProfile("RainDrop", "ColorB", m_effectMode[0].byteColorLevel1[2].ToString());
                    IniHelper.getInstance().setProfile("RainDrop", "Single", "1");
                }
                else
                {
                    // Double mode sets byteSingleDouble to 1 and saves both levels under the
                    // Color_Double keys.
                    if (RbtnDouble_StarsRainDrop.IsChecked.GetValueOrDefault() == true)
                    {
                        m_effectMode[0].byteRandColor = 0;
                        m_effectMode[0].byteSingleDouble = 1;
                        m_effectMode[0].byteColorLevel1[0] = System.Convert.ToByte(m_setting.RainDrop_Stars_Double01[0]);
                        m_effectMode[0].byteColorLevel1[1] = System.Convert.ToByte(m_setting.RainDrop_Stars_Double01[1]);
                        m_effectMode[0].byteColorLevel1[2] = System.Convert.ToByte(m_setting.RainDrop_Stars_Double01[2]);
                        m_effectMode[0].byteColorLevel2[0] = System.Convert.ToByte(m_setting.RainDrop_Stars_Double02[0]);
                        m_effectMode[0].byteColorLevel2[1] = System.Convert.ToByte(m_setting.RainDrop_Stars_Double02[1]);
                        m_effectMode[0].byteColorLevel2[2] = System.Convert.ToByte(m_setting.RainDrop_Stars_Double02[2]);

                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_R", m_effectMode[0].byteColorLevel1[0].ToString());
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_G", m_effectMode[0].byteColorLevel1[1].ToString());
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_B", m_effectMode[0].byteColorLevel1[2].ToString());
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_R", m_effectMode[0].byteColorLevel2[0].ToString());
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_G", m_effectMode[0].byteColorLevel2[1].ToString());
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_B", m_effectMode[0].byteColorLevel2[2].ToString());
                        IniHelper.getInstance().setProfile("RainDrop", "Single", "0");
                    }
                    else
                    {
                        // Random zeroes both color levels and saves only Single = "0".
                        if (RbtnRandom_StarRainDrop.IsChecked.GetValueOrDefault() == true)
                        {
                            m_effectMode[0].byteRandColor = 1;
                            m_effectMode[0].byteColorLevel1[0] = 0;
                            m_effectMode[0].byteColorLevel1[1] = 0;
                            m_effectMode[0].byteColorLevel1[2] = 0;
                            m_effectMode[0].byteColorLevel2[0] = 0;
                            m_effectMode[0].byteColorLevel2[1] = 0;
                            m_effectMode[0].byteColorLevel2[2] = 0;

                            IniHelper.getInstance().setProfile("RainDrop", "Single", "0");
                        }
                    }
                }
                // The Lighting keys are written after the color choice, so RandColor matches what
                // is sent.
                IniHelper.getInstance().setProfile("Lighting", "Speed", m_effectMode[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", m_effectMode[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", m_effectMode[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", m_effectMode[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", m_effectMode[0].byteWidth.ToString());

                // RAINDROP is both the record's id and the setEffect argument.
                m_effectMode[0].byteSelectedEffect = System.Convert.ToByte(IxdaDex.EFFECT.RAINDROP);
                Interface.getInstance().setEffect(IxdaDex.EFFECT.RAINDROP, m_effectMode);
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Off")))
            {
                // Off is the last test in the chain, so it runs only when no earlier name matched
                // the selection. byteSelectedEffect is 0xFE here, and no profile key other than
                // the index is written.
                m_effectMode[0].byteSelectedEffect = 0xFE;
                // The integer 0xFF is cast to EFFECT and passed as the effect argument; C# allows
                // this cast whether or not EFFECT names that value. The array is sent with only
                // byteSelectedEffect set in entry 0.
                Interface.getInstance().setEffect((EFFECT)0xFF, m_effectMode);
            }
        }
    }
}
