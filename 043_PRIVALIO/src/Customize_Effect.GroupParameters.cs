/*
 * Turns the Customize_Effect control's current radio-button and list choices into the effect
 * fields of m_protocolInfo, and keeps the All and zone checkboxes enabled in step with sample key
 * checkboxes. SetEffectGroupParameters first writes the group-wide fields, then, on each loop
 * pass, fills the selected effect's entry in two chains: the first writes colors or wave segments,
 * the second writes the effect code, lightness, speed and direction bytes. Each chain finds the
 * effect by testing the selected list text for the localized names of Breathing, Color Cycle and
 * Wave, in that order. CheckGamingPreset only changes the IsEnabled state of checkboxes that are
 * checked.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PRIVALIO
{
	public partial class Customize_Effect : UserControl
	{
        /// <summary>
        /// жККALLжАїеИЗжПЫжИРsettingжЙАйЬАи≥ЗжЦЩжЧґзЪДparameters
        /// </summary>
        private ProtocolInfo SetEffectGroupParameters()
        {
            // The group-wide fields are set before any per-effect data, and SetMultiStaticColor
            // runs only after multiColor has been stored on m_protocolInfo.
            m_protocolInfo.groupMap.byteSelectEffect = m_byteSelectEffectArray;
            m_protocolInfo.groupMap.iEffectGroupIndex = 1;
            m_protocolInfo.multiColor = m_multiColor;
            SetMultiStaticColor();
            // Every write in the body goes to effectModeData and m_settings at
            // lvEffect.SelectedIndex, so the loop counter only sets how many passes run. If the
            // list is empty, the body never runs and the returned record holds only the group-wide
            // fields set above. The effect names are fetched through MultiLang with MainPage's
            // current language code, so matching follows the language the list is shown in.
            // Because Contains is used, the first name found in the text decides the branch.
            for (int i = 0; i < lvEffect.Items.Count; i++)
            {
                //Breathing
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                {
                    // IsChecked is a nullable bool, so comparing with true treats an unset or
                    // indeterminate button as unchecked. If neither the single nor the double
                    // button is checked, both color levels keep whatever values they already held.
                    if (RbtnSingle_Breathing.IsChecked == true)
                    {
                        //Color One and Color Two;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2]);
                        // Single breathing uses one color, so the second level is set to zero
                        // rather than left with a color from an earlier choice.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0]
                            = 0x00;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1]
                            = 0x00;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2]
                            = 0x00;
                    }
                    else if (RbtnDouble_Breathing.IsChecked == true)
                    {
                        //Color One and Color Two;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2]);
                        // Double breathing takes its second color from BreathingColor_Double02.
                        // Convert.ToByte throws if any stored channel value falls outside 0 to
                        // 255.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2]);

                    }
                }
                //ColorCycle
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
                {
                    // Color Cycle stores no colors here. Both levels are cleared to zero so that
                    // colors from a previous Breathing setup do not remain in this entry.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0]
                        = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1]
                        = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2]
                        = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0]
                        = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1]
                        = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2]
                        = 0x00;
                }
                //Wave
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                {
                    //Update Color Pattern
                    waveColorPatternData();
                    // waveColorPatternData runs first so that PatternWaveCanvas holds the current
                    // pattern before its children are counted. The count becomes the segment
                    // count, for example three children give byteSeparateCount 3. A count above
                    // 255 would make Convert.ToByte throw.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateCount
                        = Convert.ToByte(PatternWaveCanvas.Children.Count);
                    // Segment locations and colors are copied only in single mode. When Random is
                    // chosen they keep their earlier values, and only byteRandColor in the second
                    // chain marks the mode.
                    if (RbtnSingle_Wave.IsChecked == true)
                    {
                        // Five location slots, indexes 0 to 4, are copied one by one whatever the
                        // segment count, so m_settings must hold at least five locations.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[0]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[1]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[2]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[3]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[3]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[4]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[4]);
                        //Color
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0, 0]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[0, 0]);
                        // SeparateColor is read as a five by three table: the first index picks
                        // one of five segments and the second picks one of the three channel
                        // bytes, so every row is copied even when fewer segments are drawn.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0, 1]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[0, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0, 2]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[0, 2]);

                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1, 0]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[1, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1, 1]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[1, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1, 2]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[1, 2]);

                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2, 0]
                             = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[2, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2, 1]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[2, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2, 2]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[2, 2]);

                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3, 0]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[3, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3, 1]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[3, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3, 2]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[3, 2]);

                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4, 0]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[4, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4, 1]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[4, 1]);
                        // After the last color row, the location slot at index child count minus
                        // one is overwritten with 0x05. For example, with three children,
                        // byteSeparateLocation[2] becomes 5 whatever m_settings held there. The
                        // canvas must hold at least one child, or the index becomes minus one and
                        // the array access throws.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4, 2]
                            = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[4, 2]);
                        //Color END

                        //"Update" PatternWaveCanvas.Children.Count
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[PatternWaveCanvas.Children.Count - 1]
                            = 0x05;
                    }
                }
                // This second chain repeats the same name tests, so it runs only after the colors
                // for the same effect have been written. It stores the effect code, which is 1 for
                // Breathing, 2 for Color Cycle and 4 for Wave, together with the timing and
                // brightness bytes.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(1);
                    // Breathing always writes 0xFF as its direction, because no direction choice
                    // is read for this effect.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0xFF;
                    // A 0% choice writes 0x00, and the other levels write the Brightness_
                    // constants. If no brightness button is checked, byteLightness keeps its
                    // earlier value.
                    if (RBtnBreathingBrightness_0.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;
                    else if (RBtnBreathingBrightness_25.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;
                    else if (RBtnBreathingBrightness_50.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;
                    else if (RBtnBreathingBrightness_75.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;
                    else if (RBtnBreathingBrightness_100.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;
                    
                    // Duration maps to speed bytes of 15, 30 and 45 for short, medium and long, so
                    // a longer breath stores a larger value.
                    if (RbtnSpeedShort_DURATION_Breathing.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 0x0F;
                    else if (RbtnSpeedMedium_DURATION_Breathing.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 0x1E;
                    else if (RbtnSpeedLong_DURATION_Breathing.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 0x2D;
                    
                    // Two independent ifs are used here rather than else if. Single writes 0x00
                    // and double writes 0x01, and if neither is checked the byte is left as it
                    // was.
                    if (RbtnSingle_Breathing.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x00;
                    if (RbtnDouble_Breathing.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x01; 
                }
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
                {
                    // Color Cycle writes no direction byte, so byteDirection keeps whatever an
                    // earlier effect left in this entry.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(2);
                    if (RBtnColorCycleBrightness_0.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;
                    else if (RBtnColorCycleBrightness_25.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;
                    else if (RBtnColorCycleBrightness_50.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;
                    else if (RBtnColorCycleBrightness_75.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;
                    else if (RBtnColorCycleBrightness_100.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;

                    // The speed bytes are 45 for slow, 32 for normal and 15 for fast. As with the
                    // breathing durations, a larger value means slower.
                    if (rbSpeed_Slow_ColorCycle.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 0x2D;
                    else if (rbSpeed_Normal_ColorCycle.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 0x20;
                    else if (rbSpeed_Fast_ColorCycle.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 0x0F;
                }
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                {
                    // Wave sets brightness, speed, direction and the random flag. Its segment data
                    // was already written by the first chain.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(4);
                    if (RBtnWaveBrightness_0.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;
                    else if (RBtnWaveBrightness_25.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;
                    else if (RBtnWaveBrightness_50.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;
                    else if (RBtnWaveBrightness_75.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;
                    else if (RBtnWaveBrightness_100.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;

                    // Wave speed bytes are 80 for slow, 50 for medium and 30 for fast, so a larger
                    // value is again slower.
                    if (RbtnSpeedSlow_Wave.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 0x50;
                    else if (RbtnSpeedMedium_Wave.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 0x32;
                    else if (RbtnSpeedFast_Wave.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 0x1E;

                    // The direction bytes are 0x00 for right, 0x04 for left and 0x08 for split. If
                    // none of these is checked, the previous direction stays.
                    if (RbtnDiractionRight_Wave.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x00;
                    else if (RbtnDiractionLeft_Wave.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x04;
                    else if (RbtnDiractionSplit_Wave.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x08;

                    // Random sets the flag to 1 and single sets it to 0. Because both tests run,
                    // the single test decides if both buttons are checked.
                    if (RbtnRandom_Wave.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                    if (RbtnSingle_Wave.IsChecked == true) m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;

                }

            }
            // The same m_protocolInfo field that was changed above is returned, so the changes
            // stay in the field after the call.
            return m_protocolInfo;
        }
        /// <summary>
        /// еОїж™Ґж™ҐжЯ•KeyжШѓеР¶В≤догПайо†
        /// </summary>
        private void CheckGamingPreset()
        {
            // Each checked zone checkbox follows the enabled state of one sample key: ckKey[0,0]
            // for All and Zone1, [5,0] for Zone2, [9,0] for Zone3, [11,0] for Zone4 and [12,4] for
            // Zone5. Checkboxes that are not checked are never touched. While All is checked and
            // its sample key is disabled, All and all five zones are disabled together.
            if (!ckKey[0, 0].IsEnabled && ckAll.IsChecked == true)
            {
                ckAll.IsEnabled = false;
                ckZone1.IsEnabled = false;
                ckZone2.IsEnabled = false;
                ckZone3.IsEnabled = false;
                ckZone4.IsEnabled = false;
                ckZone5.IsEnabled = false;
            }
            else if (ckKey[0, 0].IsEnabled && ckAll.IsChecked == true)
            {
                // All is checked and its sample key is enabled, so All and every zone checkbox are
                // re-enabled, including zones that are not checked.
                ckAll.IsEnabled = true;
                ckZone1.IsEnabled = true;
                ckZone2.IsEnabled = true;
                ckZone3.IsEnabled = true;
                ckZone4.IsEnabled = true;
                ckZone5.IsEnabled = true;

            }
            // The per-zone checks run after the All block, so they can override it. For example,
            // with All and Zone2 both checked, ckKey[0,0] disabled and ckKey[5,0] enabled, the All
            // block disables Zone2 and this sequence then enables it again.
            if (!ckKey[0, 0].IsEnabled && ckZone1.IsChecked == true)
            {
                ckZone1.IsEnabled = false;
            }
            else if (ckKey[0, 0].IsEnabled && ckZone1.IsChecked == true)
            {
                ckZone1.IsEnabled = true;
            }
            if (!ckKey[5, 0].IsEnabled && ckZone2.IsChecked == true)
            {
                ckZone2.IsEnabled = false;
            }
            else if (ckKey[5, 0].IsEnabled && ckZone2.IsChecked == true)
            {
                ckZone2.IsEnabled = true;
            }
            if (!ckKey[9, 0].IsEnabled && ckZone3.IsChecked == true)
            {
                ckZone3.IsEnabled = false;
            }
            else if (ckKey[9, 0].IsEnabled && ckZone3.IsChecked == true)
            {
                ckZone3.IsEnabled = true;
            }
            if (!ckKey[11, 0].IsEnabled && ckZone4.IsChecked == true)
            {
                ckZone4.IsEnabled = false;
            }
            else if (ckKey[11, 0].IsEnabled && ckZone4.IsChecked == true)
            {
                ckZone4.IsEnabled = true;
            }
            // Zone5 is tied to ckKey[12,4], the only sample key outside column 0, so that element
            // must exist in the ckKey array.
            if (!ckKey[12, 4].IsEnabled && ckZone5.IsChecked == true)
            {
                ckZone5.IsEnabled = false;
            }
            else if (ckKey[12, 4].IsEnabled && ckZone5.IsChecked == true)
            {
                ckZone5.IsEnabled = true;
            }

        }
        public void Customize_init()
        {

        }

	}
}
