/*
 * Builds the outgoing lighting-effect record for one effect group. It reads the Customize_Effect
 * radio buttons and the saved per-effect colors in m_settings, writes them into the m_protocolInfo
 * field, and returns that field. The selected lvEffect entry drives everything. Its text is
 * matched with Contains against localized effect names, and its SelectedIndex picks both the
 * effectModeData slot that is written and the m_settings slot that is read. The work runs as five
 * passes over the same effect names: colors, effect code, brightness, speed, then direction,
 * width, random and single/double flags. In each pass the first matching name wins. Any field that
 * a pass does not write for the chosen effect, or that no checked button covers, keeps the value
 * m_protocolInfo already held from earlier calls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
namespace ZALDENIX
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Needs a selected lvEffect item: calling ToString on a null SelectedValue throws
        /// NullReferenceException before any per-effect field is touched. The result is
        /// m_protocolInfo itself after it has been written, and the field keeps these values
        /// afterwards. A later call therefore starts from whatever this call left, and it changes
        /// only the fields it writes for the then-selected effect.
        /// </summary>
        private ProtocolInfo SetEffectGroupParameters()
        {
            // The group-level fields are set first and do not depend on the selected effect.
            // iEffectGroupIndex is fixed at 1 on every call, whichever list entry is chosen.
            m_protocolInfo.groupMap.byteSelectEffect = m_byteSelectEffectArray;
            m_protocolInfo.groupMap.iEffectGroupIndex = 1;

            //全鍵盤共用參數
            m_protocolInfo.multiColor = m_multiColor;
            // Called only after multiColor has been copied in. Anything it reads from
            // m_protocolInfo.multiColor already holds this call's m_multiColor rather than the
            // value from a previous call.
            SetMultiStaticColor();

            //星空之城專用--星空顏色(白)
            if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")))
            {
                // The colour pass tests names in this order: Starry Night, Quicksand, Breathing,
                // Color Cycle, Wave, Ripple, Reactive, Current, Rain Drop. Each name is looked up
                // through MultiLang for MainPage.LANGUAGECODE, so list text in another language
                // matches no branch and no colours are written. Here the sky colour reaches the
                // background bytes only when the single-sky button is checked (IsChecked == true).
                // False and null both fall to the black branch below.
                if (RbtnSingle_SkyStarryNight.IsChecked == true)
                {
                    // SelectedIndex indexes both effectModeData and m_settings, so list position,
                    // outgoing slot and saved settings must line up one to one. Convert.ToByte
                    // throws OverflowException for a component outside 0–255, such as a stored
                    // 256, instead of wrapping it to 0.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2]);
                }
                else
                {
                    // Zeros are written explicitly instead of skipping the fields. A sky colour
                    // stored in this slot by an earlier call is thus not sent again once the
                    // single-sky button is no longer checked.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0x00;
                }

                // The star colour takes one of three layouts: single fills level 1 and clears
                // level 2, double fills both levels, and random clears both. These are else-if
                // checks, so when none of the three buttons is checked, both colour levels keep
                // the values from the previous call.
                if (RbtnSingle_StarsStarryNight.IsChecked == true)
                {
                    // Indices 0, 1 and 2 of every saved colour triple go to the three bytes of the
                    // target in the same order. This holds for all colour copies in this method,
                    // so a triple (10, 20, 30) lands as level1[0]=10, level1[1]=20, level1[2]=30.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2]);
                    // Level 2 is cleared in single mode so a second colour left from an earlier
                    // double-colour call does not stay in the record.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0x00;
                }
                else if (RbtnDouble_StarsStarryNight.IsChecked == true)
                {
                    // Double01 feeds level 1 and Double02 feeds level 2. Exchanging the two
                    // sources exchanges which saved colour lands in which level.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2]);
                }
                else if (RbtnRandom_StarStarryNight.IsChecked == true)
                {
                    // Random mode sends only zeros for both levels here. The random flag itself is
                    // written later, in the flags pass, as byteRandColor for Starry Night.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0x00;
                }
            }
            //流量--自訂義
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")))
            {
                // Quicksand uses six per-row RGB triples instead of the two colour levels, with
                // iQuicksandColor01 through 06 going to Row1 through Row6 in order. The single and
                // random tests are separate ifs, and neither writes the background bytes. With
                // neither button checked, all eighteen row bytes keep their old values.
                if(RbtnSingle_Quicksand.IsChecked == true)
                {
                    // Every row follows the same pattern: index 0 to the R byte, 1 to G, 2 to B of
                    // that row. For example, iQuicksandColor03 = (255, 0, 0) makes Row3 R=255,
                    // G=0, B=0.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row1 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row1 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row1 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row2 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row2 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row2 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row3 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row3 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row3 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row4 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row4 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row4 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row5 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row5 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row5 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row6 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row6 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row6 = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2]);
                }
                // This is a second independent if, not an else. It clears all eighteen bytes (six
                // rows times three channels). The random flag for Quicksand is written later, in
                // the flags pass.
                if (RbtnRandom_Quicksand.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row1 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row1 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row1 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row2 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row2 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row2 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row3 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row3 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row3 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row4 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row4 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row4 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row5 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row5 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row5 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row6 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row6 = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row6 = 0x00;
                }
            }
            //呼吸--自訂義
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")))
            {
                // Breathing has no random branch in the colour pass. With the random button
                // checked, neither block runs and both levels keep earlier values, while
                // byteRandColor is still written in the flags pass.
                if (RbtnSingle_Breathing.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2]);
                    // Clearing level 2 in single mode keeps a second Breathing colour from a
                    // previous double-colour call out of the record.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0x00;

                }
                else if (RbtnDouble_Breathing.IsChecked == true)
                {
                    // Double mode takes level 1 from BreathingColor_Double01 and level 2 from
                    // BreathingColor_Double02.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2]);
                }
                // These three writes sit outside the single/double check. The background is
                // therefore zeroed on every Breathing call, whichever colour option is checked.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0x00;
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0x00;
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0x00;
            }
            //彩色重播--關閉
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Color Cycle")))
            {
                // Color Cycle takes no user colours. All six level bytes and all three background
                // bytes are set to zero, so colours stored in this slot by earlier calls are not
                // sent with it.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = 0x00;
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = 0x00;
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = 0x00;
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0x00;
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0x00;
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0x00;
                // The background is cleared here together with the levels, so Color Cycle always
                // leaves this slot with all nine colour bytes at zero.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0x00;
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0x00;
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0x00;
            }
            //波浪--自訂義
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
            {
                // waveColorPatternData runs before the canvas is counted and before m_settings is
                // read. The count and the settings values below are therefore taken after it
                // returns.
                waveColorPatternData();
                // The stop count is the number of children on PatternWaveCanvas. It is written on
                // every Wave call, random mode included. Convert.ToByte throws OverflowException
                // if the canvas ever holds more than 255 children.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateCount = Convert.ToByte(PatternWaveCanvas.Children.Count);

               
                // Only single-colour mode copies stops. It copies all seven location bytes and all
                // seven colour rows from settings, even when the canvas holds fewer stops. In
                // random mode neither the stops nor the background are written, so they keep
                // earlier values.
                if (RbtnSingle_Wave.IsChecked == true)
                {
                    // Locations come from SeparateLocation in index order 0 to 6. The indices are
                    // kept unchanged, so location i and colour row i are both taken from slot i of
                    // this effect's settings.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[3] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[3]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[4] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[4]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[5] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[5]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[6] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[6]);
                    // SeparateColor is a two-dimensional table. The first index is the stop (0–6)
                    // and the second is the channel (0–2), giving 21 colour bytes in total for the
                    // seven stops.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[0,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[0,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[0,2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[1,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[1,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[1,2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[2,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[2,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[2,2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[3,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[3,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[3,2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[4,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[4,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[4,2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[5,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[5,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[5,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[5,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[5,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[5,2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[6,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[6,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[6,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[6,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[6,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[6,2]);
                    //此筆需設定100%亮度
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[PatternWaveCanvas.Children.Count - 1] = Brightness_100;
                    // For Wave the background is cleared only inside the single-colour block. In
                    // random mode the three background bytes keep what this slot held before.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0x00;
                }
            }
            //水波--自訂義
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
            {
                // This mirrors the Wave step for PatternRippleCanvas. RippleColorPatternData runs
                // first, and the canvas child count is read only after it returns.
                RippleColorPatternData();
                // The Ripple stop count is written on every Ripple call, random mode included, and
                // is limited to 255 by Convert.ToByte.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateCount = Convert.ToByte(PatternRippleCanvas.Children.Count);


                
                // The single-colour copy reads the _Ripple settings arrays, not the Wave ones.
                // Both effects still write the same byteSeparateLocation and byteSeparateColor
                // fields of their own slot. Random mode writes neither.
                if (RbtnSingle_Ripple.IsChecked == true)
                {
                    // Seven locations and a 7×3 colour table are copied as for Wave, index for
                    // index, from SeparateLocation_Ripple and SeparateColor_Ripple.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[3] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[3]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[4] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[4]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[5] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[5]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[6] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[6]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0,2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[1,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[1,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[1,2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[2,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[2,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[2,2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[3,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[3,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[3,2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[4,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[4,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[4,2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[5,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[5,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[5,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[5,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[5,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[5,2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[6,0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[6,0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[6,1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[6,1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[6,2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[6,2]);
                    //此筆需設定100%亮度
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[PatternRippleCanvas.Children.Count - 1] = Brightness_100;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0x00;
                }
            }
            //反應--自訂義
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")))
            {
                // Reactive follows the Breathing pattern. Single fills level 1 and clears level 2,
                // double fills both, and random writes no colours here. The background is zeroed
                // afterwards in every case.
                if (RbtnSingle_Reactive.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0x00;

                }
                else if (RbtnDouble_Reactive.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2]);
                }
                // These writes sit outside the single/double check, so every Reactive call leaves
                // the background black.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0x00;
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0x00;
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0x00;
            }
            //當前時間--自訂義
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")))
            {
                // Current repeats the Starry Night layout with the Current_ settings. The sky
                // colour goes to the background only when single sky is checked, and any other
                // state writes zeros.
                if (RbtnSingle_SkyCurrent.IsChecked == true)
                {
                    // Current_Sky indices 0, 1 and 2 become background R, G and B. A stored (0, 0,
                    // 128) gives a background of R=0, G=0, B=128.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Sky[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Sky[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Sky[2]);

                }
                else
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0x00;
                }

                // The star colours use the same three-way choice as Starry Night. With none of the
                // three buttons checked, both levels keep the previous call's values.
                if (RbtnSingle_StarsCurrent.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0x00;
                }
                else if (RbtnDouble_StarsCurrent.IsChecked == true)
                {
                    // Double mode reads Current_Stars_Double01 into level 1 and
                    // Current_Stars_Double02 into level 2.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[2]);
                }
                else if (RbtnRandom_StarCurrent.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0x00;
                }
            }
            //下雨--自訂義
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")))
            {
                // Rain Drop uses the same sky-and-stars layout, reading RainDrop_Sky and the
                // RainDrop_Stars_ arrays from this slot's settings.
                if (RbtnSingle_SkyRainDrop.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2]);
                }
                else
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0x00;
                }

                // Star colours are single, double or random as in the other sky-and-stars effects.
                // An unchecked group leaves both levels as they were.
                if (RbtnSingle_StarsRainDrop.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0x00;
                }
                else if (RbtnDouble_StarsRainDrop.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2]);
                }
                else if (RbtnRandom_StarRainDrop.IsChecked == true)
                {
                    // Random mode clears both levels. byteRandColor for Rain Drop is set in the
                    // flags pass.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0x00;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0x00;
                }
            }

            // This pass maps the matched effect to byteSelectedEffect: Breathing 1, Color Cycle 2,
            // Reactive 3, Wave 4, Ripple 5, Starry Night 6, Quicksand 7, Current 8, Rain Drop 9.
            // It tests names in a different order from the colour pass. For both passes to pick
            // the same effect, no localized name may contain another effect's name.
            if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")))
            {
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(1);
                // Breathing also sets byteWidth and byteDirection to 0xFF. No later pass writes
                // either field for Breathing, so these values are the ones returned.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0xFF;
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0xFF;
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Color Cycle")))
            {
                // Color Cycle writes only its code in this pass. None of the passes below write
                // its width, direction, random or single/double fields, so those keep earlier
                // values.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(2);
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
            {
                // For Wave, direction and width are written later in the flags pass, and only when
                // a button in those groups is checked.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(4);
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
            {
                // For Ripple, width and the random flag come from the flags pass. Direction is not
                // written for Ripple anywhere in this method.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(5);
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")))
            {
                // For Reactive, the flags pass later writes the random flag and the single/double
                // flag.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(3);
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")))
            {
                // Starry Night's code is written even when its colour pass wrote nothing, for
                // example when no star button was checked.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(6);
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")))
            {
                // Quicksand's direction is written later in the flags pass, using the same codes
                // Wave uses for Down and Up.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(7);
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")))
            {
                // Current has its own code; its flags are written later from the Current stars
                // buttons.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(8);
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")))
            {
                // If no name matches, byteSelectedEffect keeps the slot's previous value, as every
                // other per-effect field does.
                m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(9);
            }

            //亮度
            if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")))
            {
                // Each effect has its own five-button brightness group (0, 25, 50, 75, 100). The 0
                // button writes the literal 0x00, and the others write the constants Brightness_25
                // to Brightness_100. With no button checked, byteLightness is left unchanged.
                if (RBtnBreathingBrightness_0.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;
                }
                else if (RBtnBreathingBrightness_25.IsChecked == true)
                {
                    // For example, with the Breathing 25 button checked, byteLightness becomes
                    // Brightness_25 and the remaining else-if tests are skipped.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;
                }
                else if (RBtnBreathingBrightness_50.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;
                }
                else if (RBtnBreathingBrightness_75.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;
                }
                else if (RBtnBreathingBrightness_100.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Color Cycle")))
            {
                // Only the matched effect's group is consulted. A checked button in another
                // effect's brightness group has no influence on this call.
                if (RBtnColorCycleBrightness_0.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;
                }
                else if (RBtnColorCycleBrightness_25.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;
                }
                else if (RBtnColorCycleBrightness_50.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;
                }
                else if (RBtnColorCycleBrightness_75.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;
                }
                else if (RBtnColorCycleBrightness_100.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
            {
                // This sets byteLightness only. The Brightness_100 written into
                // byteSeparateLocation in the colour pass is a separate field and is not changed
                // by this choice.
                if (RBtnWaveBrightness_0.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;
                }
                else if (RBtnWaveBrightness_25.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;
                }
                else if (RBtnWaveBrightness_50.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;
                }
                else if (RBtnWaveBrightness_75.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;
                }
                else if (RBtnWaveBrightness_100.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
            {
                // Ripple brightness works the same way; the 0 button writes zero rather than
                // leaving the field untouched.
                if (RBtnRippleBrightness_0.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;
                }
                else if (RBtnRippleBrightness_25.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;
                }
                else if (RBtnRippleBrightness_50.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;
                }
                else if (RBtnRippleBrightness_75.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;
                }
                else if (RBtnRippleBrightness_100.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")))
            {
                // Reactive brightness reads the RBtnReactiveBrightness_ group only.
                if (RBtnReactiveBrightness_0.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;
                }
                else if (RBtnReactiveBrightness_25.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;
                }
                else if (RBtnReactiveBrightness_50.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;
                }
                else if (RBtnReactiveBrightness_75.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;
                }
                else if (RBtnReactiveBrightness_100.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")))
            {
                // Starry Night brightness is written regardless of which sky or stars option was
                // picked.
                if (RBtnStarryNightBrightness_0.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;
                }
                else if (RBtnStarryNightBrightness_25.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;
                }
                else if (RBtnStarryNightBrightness_50.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;
                }
                else if (RBtnStarryNightBrightness_75.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;
                }
                else if (RBtnStarryNightBrightness_100.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")))
            {
                // Quicksand brightness applies on top of the eighteen row bytes, which are written
                // separately in the colour pass.
                if (RBtnQuicksandBrightness_0.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;
                }
                else if (RBtnQuicksandBrightness_25.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;
                }
                else if (RBtnQuicksandBrightness_50.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;
                }
                else if (RBtnQuicksandBrightness_75.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;
                }
                else if (RBtnQuicksandBrightness_100.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")))
            {
                // Current brightness reads the RBtnCurrentBrightness_ group only.
                if (RBtnCurrentBrightness_0.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;
                }
                else if (RBtnCurrentBrightness_25.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;
                }
                else if (RBtnCurrentBrightness_50.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;
                }
                else if (RBtnCurrentBrightness_75.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;
                }
                else if (RBtnCurrentBrightness_100.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")))
            {
                // Rain Drop is the last brightness branch. An entry matching no name leaves
                // byteLightness as it was.
                if (RBtnRainDropBrightness_0.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;
                }
                else if (RBtnRainDropBrightness_25.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;
                }
                else if (RBtnRainDropBrightness_50.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;
                }
                else if (RBtnRainDropBrightness_75.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;
                }
                else if (RBtnRainDropBrightness_100.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;
                }
            }

            //速度
            //Breathing
            if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")))
            {
                // Each effect maps three buttons to fixed byteSpeed values, and no checked button
                // leaves byteSpeed unchanged. For Breathing, Short, Medium and Long DURATION give
                // 2, 4 and 7, so a longer duration gives a larger number.
                if (RbtnSpeedShort_DURATION_Breathing.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 2;
                }
                else if (RbtnSpeedMedium_DURATION_Breathing.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 4;
                }
                else if (RbtnSpeedLong_DURATION_Breathing.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 7;
                }
            }
            //ColorCycle
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Color Cycle")))
            {
                // Color Cycle uses Slow, Normal and Fast for 6, 3 and 1. The value falls as the
                // label moves towards Fast, the opposite direction from the DURATION groups'
                // Short-to-Long order.
                if (rbSpeed_Slow_ColorCycle.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 6;
                }
                else if (rbSpeed_Normal_ColorCycle.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 3;
                }
                else if (rbSpeed_Fast_ColorCycle.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 1;
                }
            }
            //Wave
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
            {
                // Wave uses Slow 15, Medium 10 and Fast 5, in steps of five. Quicksand below uses
                // the same three values.
                if (RbtnSpeedSlow_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 15;
                }
                else if (RbtnSpeedMedium_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 10;
                }
                else if (RbtnSpeedFast_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 5;
                }
            }

            //Ripple
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
            {
                // Ripple uses Slow 9, Medium 6 and Fast 3, in steps of three.
                if (RbtnSpeedSlow_Ripple.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 9;
                }
                else if (RbtnSpeedMedium_Ripple.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 6;
                }
                else if (RbtnSpeedFast_Ripple.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 3;
                }
            }
            //Reactive
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")))
            {
                // Reactive uses Short 5, Medium 9 and Long 14. The steps are uneven (4, then 5),
                // so each value has to be read from the code rather than worked out from the
                // button's position.
                if (RbtnSpeedShort_DURATION_Reactive.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 5;
                }
                else if (RbtnSpeedMedium_DURATION_Reactive.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 9;
                }
                else if (RbtnSpeedLong_DURATION_Reactive.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 14;
                }
            }
            //StarryNight
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")))
            {
                // Starry Night uses Short 2, Medium 5 and Long 8, in steps of three.
                if (RbtnSpeedShort_DURATION_StarryNight.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 2;
                }
                else if (RbtnSpeedMedium_DURATION_StarryNight.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 5;
                }
                else if (RbtnSpeedLong_DURATION_StarryNight.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 8;
                }
            }
            //Quicksand
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")))
            {
                // Quicksand uses the same 15, 10 and 5 values as Wave for Slow, Medium and Fast.
                if (RbtnSpeedSlow_Quicksand.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 15;
                }
                else if (RbtnSpeedMedium_Quicksand.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 10;
                }
                else if (RbtnSpeedFast_Quicksand.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 5;
                }
            }
            //Current
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")))
            {
                // Current uses Short 7, Medium 11 and Long 15, in steps of four. Long reaches 15,
                // the same as the Wave and Quicksand Slow value.
                if (RbtnSpeedShort_DURATION_Current.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 7;
                }
                else if (RbtnSpeedMedium_DURATION_Current.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 11;
                }
                else if (RbtnSpeedLong_DURATION_Current.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 15;
                }
            }
            //Raindrop
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")))
            {
                // Rain Drop uses Short 6, Medium 9 and Long 13.
                if (RbtnSpeedShort_DURATION_RainDrop.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 6;
                }
                else if (RbtnSpeedMedium_DURATION_RainDrop.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 9;
                }
                else if (RbtnSpeedLong_DURATION_RainDrop.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 13;
                }
            }

            //改變
            if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")))
            {
                // Breathing writes byteSingleDouble with two separate ifs: 0 for single, 1 for
                // double. When only the random button is checked, neither if runs and the previous
                // single/double value stays in the slot.
                if (RbtnSingle_Breathing.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x00;
                }
                if (RbtnDouble_Breathing.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x01;
                }
                // byteRandColor becomes 1 when random is checked and 0 when it is unchecked.
                if (RbtnRandom_Breathing.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                }
                else if (RbtnRandom_Breathing.IsChecked == false)
                {
                    // The explicit == false test leaves a null IsChecked, which the nullable bool
                    // allows, writing neither value. byteRandColor then keeps its old value.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Color Cycle")))
            {
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
            {
                // Wave direction maps nine buttons to 0x00 to 0x08: Right 0x00, Dr 0x01, Down
                // 0x02, Dl 0x03, Left 0x04, Ul 0x05, Up 0x06, Ur 0x07, Split 0x08. The checks are
                // not written in numeric order. With none checked, byteDirection keeps its old
                // value.
                if (RbtnDiractionLeft_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x04;
                }
                else if (RbtnDiractionDr_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x01;
                }
                else if (RbtnDiractionDown_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x02;
                }
                else if (RbtnDiractionDl_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x03;
                }
                else if (RbtnDiractionRight_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x00;
                }
                else if (RbtnDiractionUl_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x05;
                }
                else if (RbtnDiractionUp_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x06;
                }
                else if (RbtnDiractionUr_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x07;
                }
                else if (RbtnDiractionSplit_Wave.IsChecked == true)
                {
                    // Split is tested last and gets the highest code, 0x08.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x08;
                }

                // Width uses three separate ifs: Narrow 0x00, Medium 0x01, Width 0x02. If more
                // than one were checked, the later one would win. If none is checked, byteWidth
                // keeps its previous value.
                if (RbtnWidthNarrow_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0x00;
                }
                if (RbtnWidthMedium_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0x01;
                }
                if (RbtnWidthWidth_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0x02;
                }


                // Wave writes byteRandColor with two separate ifs, 1 for random and 0 for single,
                // with no else. With neither button checked, the old flag stays.
                if (RbtnRandom_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                }
                if (RbtnSingle_Wave.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
            {
                // Ripple uses if/else, so the flag is always written: 1 when random is checked,
                // and 0 for any other state, including null.
                if (RbtnRandom_Ripple.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                }
                else
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;
                }

                // Ripple width uses the same 0x00, 0x01 and 0x02 codes as Wave, each in its own
                // if, so a group with no checked button leaves byteWidth as it was.
                if (RbtnWidthNarrow_Ripple.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0x00;
                }
                if (RbtnWidthMedium_Ripple.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0x01;
                }
                if (RbtnWidthWidth_Ripple.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0x02;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")))
            {
                // The Reactive random flag is always written through if/else.
                if (RbtnRandom_Reactive.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                }
                else
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;
                }
                // byteSingleDouble uses else-if, so when neither single nor double is checked it
                // keeps its previous value.
                if (RbtnSingle_Reactive.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x00;
                }
                else if (RbtnDouble_Reactive.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x01;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")))
            {
                // Starry Night takes single/double from the stars buttons, not the sky buttons.
                // The sky choice affects only the background bytes in the colour pass.
                if (RbtnSingle_StarsStarryNight.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x00;
                }
                else if (RbtnDouble_StarsStarryNight.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x01;
                }
                // The random flag is always written for Starry Night: 1 for the random stars
                // button and 0 otherwise.
                if (RbtnRandom_StarStarryNight.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                }
                else
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;
                }
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")))
            {
                // Quicksand always writes byteRandColor through if/else. It writes no
                // byteSingleDouble and no byteWidth in this method.
                if (RbtnRandom_Quicksand.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                }
                else
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;
                }
                // There are two direction choices: Down 0x02 and Up 0x06, the same codes as Wave's
                // Down and Up. With neither checked, byteDirection is unchanged.
                if (RbtnDiractionDown_Quicksand.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x02;
                }
                else if (RbtnDiractionUp_Quicksand.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0x06;
                }
            }

            //當前時間
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")))
            {
                // Current reads the stars buttons for single/double, using the same 0 and 1 values
                // as Starry Night.
                if (RbtnSingle_StarsCurrent.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x00;
                }
                else if (RbtnDouble_StarsCurrent.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x01;
                }
                // The Current random flag comes from the random stars button and is always
                // written.
                if (RbtnRandom_StarCurrent.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                }
                else
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;
                }
            }

            //下雨
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")))
            {
                // Rain Drop follows the same flag rules as Starry Night and Current, using its own
                // stars buttons.
                if (RbtnSingle_StarsRainDrop.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x00;
                }
                else if (RbtnDouble_StarsRainDrop.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x01;
                }

                // The if/else here means the random flag is always written for Rain Drop.
                if (RbtnRandom_StarRainDrop.IsChecked == true)
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                }
                else
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;
                }
            }

            // Returned after all five passes have run. If no effect name matched, the only changes
            // this method itself made are the group-level assignments at the top.
            return m_protocolInfo;
        }
    }
}
