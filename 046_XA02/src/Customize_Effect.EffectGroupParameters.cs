/*
 * Turns the current state of the effect-customization controls into protocol bytes. It reads which
 * entry is selected in lvEffect, which radio buttons are checked, and the per-effect colour arrays
 * in m_settings, then writes the results into m_protocolInfo.groupMap.effectModeData at the
 * selected index. Each pass runs two else-if chains over the same selection. The first fills
 * colour data: background, two colour levels, six Quicksand rows, and Wave/Ripple separator
 * positions and colours. The second fills the effect code, brightness, speed, direction, width,
 * single/double mode and random-colour flag. All state lives in fields of the partial class, and
 * m_protocolInfo is both written and returned, so any byte a branch skips keeps its earlier value.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using System.Windows.Resources;

namespace XA02
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Builds the protocol data for the effect currently selected in lvEffect and returns
        /// m_protocolInfo. Precondition: an item must be selected. Every branch test calls
        /// lvEffect.SelectedValue.ToString(), which throws NullReferenceException when nothing is
        /// selected. lvEffect.SelectedIndex indexes both effectModeData and m_settings, so the two
        /// must have an entry at that index. An effect is recognised when the selected item's text
        /// contains the localized name that MultiLang returns for the English key and MainPage's
        /// current language code.
        /// </summary>
        private ProtocolInfo SetEffectGroupParameters()
        {
            #region Static Color Select
            // The static-colour selection array is attached before any effect logic and does not
            // depend on the selected effect. It is therefore set even when the loop below runs
            // zero times.
            m_protocolInfo.groupMap.byteSelectEffect = m_byteSelectEffectArray;
            #endregion

            #region Commom Set
            // The group index is fixed at 1 on every call, whatever effect or list entry is
            // selected.
            m_protocolInfo.groupMap.iEffectGroupIndex = 1;
            // The multi-colour setting is copied into the protocol object before
            // SetMultiStaticColor runs and before any per-effect data is written.
            m_protocolInfo.multiColor = m_multiColor;
            // SetMultiStaticColor runs once per call, after the common fields and before the loop.
            // Any effectModeData byte it writes that a branch below also writes is overwritten by
            // that branch.
            SetMultiStaticColor();
            // The loop runs lvEffect.Items.Count times, but its body never reads i. Every pass
            // tests the selected item and writes to lvEffect.SelectedIndex, so all passes target
            // one slot. For example, 9 list items with SelectedIndex 4 give nine passes over
            // effectModeData[4]. With an empty list the body is skipped and only the common fields
            // above change.
            for (int i = 0; i < lvEffect.Items.Count; i++)
            {
                //星空
                #region Starry Night
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")))
                {
                    #region Starry Night
                    //天空
                    if (RbtnSingle_SkyStarryNight.IsChecked.GetValueOrDefault() && RbtnSingle_SkyStarryNight.IsChecked.HasValue)
                    {
                        // Reached when the selected text contains the localized "Starry Night"
                        // name and the single sky-colour radio is checked. StarryNight_Sky
                        // supplies the background, with index 0 going to R, 1 to G and 2 to B. A
                        // null IsChecked counts as unchecked because GetValueOrDefault returns
                        // false for it. A component outside 0–255 makes Convert.ToByte throw
                        // OverflowException.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2]);
                    }
                    else
                    {
                        // When the single sky radio is not checked, the background is written as
                        // black rather than left alone. A sky colour stored in this slot by an
                        // earlier call is cleared.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0x00;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0x00;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0x00;
                    }


                    // The star colours form an if/else-if ladder tested in the order single,
                    // double, random, and only the first checked radio is used. If none of the
                    // three is checked, byteColorLevel1 and byteColorLevel2 keep whatever they
                    // held before this call.
                    if (RbtnSingle_StarsStarryNight.IsChecked.GetValueOrDefault() && RbtnSingle_StarsStarryNight.IsChecked.HasValue)
                    {
                        // In single mode, level 1 takes StarryNight_Stars_Single element for
                        // element: index 0 to byteColorLevel1[0], 1 to [1], 2 to [2].
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2]);
                        // Level 2 is zeroed in single mode, so a second colour from an earlier
                        // double-colour setting does not stay in the slot. The second chain
                        // records the mode as byteSingleDouble = 0.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0;
                    }
                    else if (RbtnDouble_StarsStarryNight.IsChecked.GetValueOrDefault() && RbtnDouble_StarsStarryNight.IsChecked.HasValue)
                    {
                        // In double mode, level 1 comes from StarryNight_Stars_Double01 and level
                        // 2 from StarryNight_Stars_Double02, each copied index for index. Each
                        // component must fit in a byte or Convert.ToByte throws.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2]);
                    }
                    else if (RbtnRandom_StarStarryNight.IsChecked.GetValueOrDefault() && RbtnRandom_StarStarryNight.IsChecked.HasValue)
                    {
                        // Random stars write zero to both colour levels. The random request itself
                        // travels in byteRandColor, which the Starry Night block of the second
                        // chain sets to 1 when this radio is checked.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0;
                    }
                    #endregion
                }
                #endregion

                #region Quicksand
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")))
                {
                    #region Quicksand
                    // Quicksand uses six per-row colours instead of the two colour levels and
                    // never writes the background bytes. Single and random are two separate ifs,
                    // not an else-if pair. If neither radio is checked, all eighteen row bytes
                    // keep their previous values.
                    if (RbtnSingle_Quicksand.IsChecked.GetValueOrDefault() && RbtnSingle_Quicksand.IsChecked.HasValue)
                    {
                        // Row n takes its colour from iQuicksandColor0n, with index 0 going to the
                        // R byte, 1 to G and 2 to B. For example, iQuicksandColor03 = {255, 128,
                        // 0} gives byteColorR_Row3 = 255, byteColorG_Row3 = 128 and
                        // byteColorB_Row3 = 0.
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

                    // Random Quicksand overwrites every row byte with 0: six rows times R, G and
                    // B, eighteen writes in all. The random flag is carried separately by
                    // byteRandColor, set in the Quicksand block of the second chain.
                    if (RbtnRandom_Quicksand.IsChecked.GetValueOrDefault() && RbtnRandom_Quicksand.IsChecked.HasValue)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row1 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row1 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row1 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row2 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row2 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row2 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row3 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row3 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row3 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row4 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row4 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row4 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row5 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row5 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row5 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row6 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row6 = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row6 = 0;
                    }
                    #endregion
                }
                #endregion

                #region Breathing
                else if(lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                {
                    #region Breathing
                    // Breathing offers only single and double here. When neither is checked, for
                    // example with the random radio selected, the colour levels are not written
                    // and keep earlier values. The background below is still cleared.
                    if(RbtnSingle_Breathing.IsChecked.GetValueOrDefault() && RbtnSingle_Breathing.IsChecked.HasValue)
                    {
                        // Single breathing colour fills level 1 from BreathingColor_Single, index
                        // for index.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2]);
                        // Level 2 is cleared in single mode. The second chain marks this case as
                        // byteSingleDouble = 0.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0;
                    }

                    else if(RbtnDouble_Breathing.IsChecked.GetValueOrDefault() && RbtnDouble_Breathing.IsChecked.HasValue)
                    {
                        // Double breathing takes level 1 from BreathingColor_Double01 and level 2
                        // from BreathingColor_Double02. The second chain marks this case as
                        // byteSingleDouble = 1.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2]);
                    }

                    // These three writes sit outside the single/double tests, so the Breathing
                    // background is zeroed whatever colour mode is chosen, random included.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0;
                    #endregion
                }
                #endregion

                #region Color Cycle
                else if(lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
                {
                    #region Color Cycle
                    // Color Cycle takes no user colours. Both levels are zeroed unconditionally,
                    // so the slot never keeps colours written by an earlier call.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = 0;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = 0;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = 0;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0;

                    // The background is also forced to 0 for Color Cycle, independent of any radio
                    // button.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0;
                    #endregion
                }
                #endregion

                #region Wave
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                {
                    #region Wave
                    #region init Setting
                    // waveColorPatternData runs before PatternWaveCanvas.Children is counted, so
                    // the count below reflects the canvas as that call leaves it.
                    waveColorPatternData();
                    #endregion
                    // The number of children on the wave pattern canvas becomes the separator
                    // count. It is written in every Wave case, random as well as single. A count
                    // above 255 makes Convert.ToByte throw OverflowException.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateCount = Convert.ToByte(PatternWaveCanvas.Children.Count);

                    // Only the single-colour Wave case copies separator positions, separator
                    // colours and background. In random mode those bytes keep their earlier values
                    // and only byteSeparateCount changes in this chain.
                    if (RbtnSingle_Wave.IsChecked.GetValueOrDefault() && RbtnSingle_Wave.IsChecked.HasValue)
                    {
                        // All seven positions, SeparateLocation indices 0 to 6, are copied
                        // whatever the canvas count is. Entries past the count are still written
                        // into byteSeparateLocation, and each value must fit in a byte.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[3] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[3]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[4] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[4]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[5] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[5]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[6] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation[6]);
                        // SeparateColor is indexed [row, component], and row k goes to
                        // byteSeparateColor row k for k from 0 to 6, which makes 21 bytes in all.
                        // The component order matches the background writes elsewhere only as far
                        // as index order goes.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[0, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[0, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[0, 2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[1, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[1, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[1, 2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[2, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[2, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[2, 2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[3, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[3, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[3, 2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[4, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[4, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[4, 2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[5, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[5, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[5, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[5, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[5, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[5, 2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[6, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[6, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[6, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[6, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[6, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[6, 2]);

                        // After the copy, the entry at Children.Count − 1 is overwritten with 100,
                        // so the last entry in use always holds 100 whatever m_settings stored.
                        // With 3 canvas children, byteSeparateLocation[2] becomes 100 while
                        // indices 3 to 6 keep their copied values. With an empty canvas the index
                        // is −1 and the write throws.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[PatternWaveCanvas.Children.Count - 1] = 100;

                        // The background is cleared only in the single-colour Wave case. Random
                        // Wave leaves it untouched.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0;
                    }
                    #endregion
                }
                #endregion

                #region Ripple
                else if(lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
                {
                    #region Ripple
                    #region init Setting
                    // Ripple repeats the Wave sequence with its own canvas and its own _Ripple
                    // settings. RippleColorPatternData runs first, so the canvas count that
                    // follows reflects what that call leaves.
                    RippleColorPatternData();
                    #endregion

                    // The separator count comes from the ripple canvas, not the wave canvas. It is
                    // written for single and random Ripple alike and must not exceed 255.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateCount = Convert.ToByte(PatternRippleCanvas.Children.Count);

                    // As with Wave, random Ripple skips this block. Positions, colours and
                    // background from earlier calls stay in the slot.
                    if(RbtnSingle_Ripple.IsChecked.GetValueOrDefault() && RbtnSingle_Ripple.IsChecked.HasValue)
                    {
                        // Ripple positions come from SeparateLocation_Ripple, a different settings
                        // array from Wave's. They are written into the same byteSeparateLocation
                        // field the Wave branch uses.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[3] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[3]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[4] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[4]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[5] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[5]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[6] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[6]);
                        // Seven colour rows are copied, SeparateColor_Ripple[k, 0..2] into
                        // byteSeparateColor[k, 0..2] for k = 0 to 6.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[0, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0, 2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[1, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[1, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[1, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[1, 2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[2, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[2, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[2, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[2, 2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[3, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[3, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[3, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[3, 2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[4, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[4, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[4, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[4, 2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[5, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[5, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[5, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[5, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[5, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[5, 2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[6, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[6, 0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[6, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[6, 1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateColor[6, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[6, 2]);

                        // The same end-marker rule as Wave applies: the entry at
                        // PatternRippleCanvas.Children.Count − 1 becomes 100. With 5 ripple
                        // children that is byteSeparateLocation[4]. An empty canvas gives index −1
                        // and the write throws.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSeparateLocation[PatternRippleCanvas.Children.Count - 1] = 100;

                        // The background is zeroed only when single colour is chosen for Ripple.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0;
                    }
                    #endregion
                }
                #endregion

                #region Reactive
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")))
                {
                    #region Reactive
                    // Reactive follows the Breathing layout: single or double colour from the
                    // ReactiveColor_ arrays, and no colour write when random is selected.
                    if(RbtnSingle_Reactive.IsChecked.GetValueOrDefault() && RbtnSingle_Reactive.IsChecked.HasValue)
                    {
                        // Single reactive colour fills level 1 from ReactiveColor_Single, and
                        // level 2 is zeroed just below.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0;
                    }

                    else if(RbtnDouble_Reactive.IsChecked.GetValueOrDefault() && RbtnDouble_Reactive.IsChecked.HasValue)
                    {
                        // Double reactive copies ReactiveColor_Double01 into level 1 and
                        // ReactiveColor_Double02 into level 2, index for index.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2]);
                    }

                    // These writes follow both colour tests, so the background is zeroed for every
                    // Reactive mode.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0;
                    #endregion
                }
                #endregion

                #region Current
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current")))
                {
                    #region Current
                    // Current has the same sky/stars layout as Starry Night but reads the Current_
                    // settings. Its sky colour is used only when RbtnSingle_SkyCurrent is checked.
                    if (RbtnSingle_SkyCurrent.IsChecked.GetValueOrDefault() && RbtnSingle_SkyCurrent.IsChecked.HasValue)
                    {
                        // Current_Sky indices 0, 1 and 2 go to the R, G and B background bytes.
                        // Each must be within 0–255.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Sky[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Sky[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Sky[2]);
                    }
                    else
                    {
                        // With the sky radio unchecked, including a null IsChecked, the background
                        // is written as zero rather than kept.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0x00;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0x00;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0x00;
                    }

                    // The Current star ladder is tested in the order single, double, random, and
                    // the first checked radio wins. With none checked, both levels stay as they
                    // were.
                    if (RbtnSingle_StarsCurrent.IsChecked.GetValueOrDefault() && RbtnSingle_StarsCurrent.IsChecked.HasValue)
                    {
                        // Single mode copies Current_Stars_Single into level 1, and the three
                        // level 2 bytes are zeroed below it.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0;
                    }
                    else if (RbtnDouble_StarsCurrent.IsChecked.GetValueOrDefault() && RbtnDouble_StarsCurrent.IsChecked.HasValue)
                    {
                        // Double mode copies Current_Stars_Double01 into level 1 and
                        // Current_Stars_Double02 into level 2.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[2]);
                    }
                    else if (RbtnRandom_StarCurrent.IsChecked.GetValueOrDefault() && RbtnRandom_StarCurrent.IsChecked.HasValue)
                    {
                        // Random mode zeroes both levels. The second chain sets byteRandColor to 1
                        // for this radio.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0;
                    }
                    #endregion
                }
                #endregion

                #region Rain Drop
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop")))
                {
                    #region Rain Drop
                    // The Rain Drop sky radio selects RainDrop_Sky as the background. The else
                    // branch writes zeros, so the slot has a defined background after every Rain
                    // Drop call.
                    if (RbtnSingle_SkyRainDrop.IsChecked.GetValueOrDefault() && RbtnSingle_SkyRainDrop.IsChecked.HasValue)
                    {
                        // RainDrop_Sky index 0 goes to R, 1 to G and 2 to B.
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

                    //水滴
                    if (RbtnSingle_StarsRainDrop.IsChecked.GetValueOrDefault() && RbtnSingle_StarsRainDrop.IsChecked.HasValue)
                    {
                        // The drop colours are read from the RainDrop_Stars_ arrays. In single
                        // mode RainDrop_Stars_Single fills level 1 and level 2 is cleared,
                        // matching byteSingleDouble = 0 in the second chain.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0;
                    }
                    else if (RbtnDouble_StarsRainDrop.IsChecked.GetValueOrDefault() && RbtnDouble_StarsRainDrop.IsChecked.HasValue)
                    {
                        // Double mode copies RainDrop_Stars_Double01 into level 1 and
                        // RainDrop_Stars_Double02 into level 2.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1]);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2]);
                    }
                    else if (RbtnRandom_StarRainDrop.IsChecked.GetValueOrDefault() && RbtnRandom_StarRainDrop.IsChecked.HasValue)
                    {
                        // Random mode zeroes both levels, the same as Starry Night and Current.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[0] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[1] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel1[2] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[0] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[1] = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorLevel2[2] = 0;
                    }
                    #endregion
                }
                #endregion

                #region 共用属性值初始化
                #region Breathing
                // The second chain runs after the colour chain in the same pass and writes the
                // mode bytes. It tests the names in a different order, Breathing first and Rain
                // Drop last. The order only matters if an item's text contains more than one
                // localized name; then each chain takes its own first match, which may differ
                // between the two.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                {
                    // Breathing gets effect code 1. Across this chain the codes are Breathing 1,
                    // Color Cycle 2, Reactive 3, Wave 4, Ripple 5, Starry Night 6, Quicksand 7,
                    // Current 8 and Rain Drop 9.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(1);
                    // Breathing writes 0xFF into width and direction. It is the only branch in
                    // this chain that writes 0xFF to either byte; the others that set them use 0
                    // to 8.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0xFF;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0xFF;

                    // Brightness ladder: 0% writes 0x00 directly, and 25% to 100% write the class
                    // constants Brightness_25 to Brightness_100. The first checked radio wins, and
                    // with none checked byteLightness is unchanged.
                    if (RBtnBreathingBrightness_0.IsChecked.GetValueOrDefault() && RBtnBreathingBrightness_0.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;

                    else if (RBtnBreathingBrightness_25.IsChecked.GetValueOrDefault() && RBtnBreathingBrightness_25.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;

                    else if (RBtnBreathingBrightness_50.IsChecked.GetValueOrDefault() && RBtnBreathingBrightness_50.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;

                    else if (RBtnBreathingBrightness_75.IsChecked.GetValueOrDefault() && RBtnBreathingBrightness_75.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;

                    else if (RBtnBreathingBrightness_100.IsChecked.GetValueOrDefault() && RBtnBreathingBrightness_100.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;

                    // Breathing speed comes from the duration radios: short 4, medium 12, long 20.
                    // A longer duration gives a larger byte. With no duration radio checked,
                    // byteSpeed keeps its earlier value.
                    if (RbtnSpeedShort_DURATION_Breathing.IsChecked.GetValueOrDefault() && RbtnSpeedShort_DURATION_Breathing.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 4;

                    else if (RbtnSpeedMedium_DURATION_Breathing.IsChecked.GetValueOrDefault() && RbtnSpeedMedium_DURATION_Breathing.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 12;

                    else if (RbtnSpeedLong_DURATION_Breathing.IsChecked.GetValueOrDefault() && RbtnSpeedLong_DURATION_Breathing.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 20;

                    // Single and double are tested with two independent ifs, not else-if. If both
                    // were checked, the double test runs later and leaves 0x01.
                    if (RbtnSingle_Breathing.IsChecked.GetValueOrDefault() && RbtnSingle_Breathing.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x00;

                    // Double mode writes 1, matching the two colour levels copied from
                    // BreathingColor_Double01 and BreathingColor_Double02 in the first chain.
                    if (RbtnDouble_Breathing.IsChecked.GetValueOrDefault() && RbtnDouble_Breathing.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x01;

                    // A checked random radio writes 1 and an unchecked one (IsChecked false)
                    // writes 0. A null IsChecked fails both tests and leaves byteRandColor as it
                    // was.
                    if (RbtnRandom_Breathing.IsChecked.GetValueOrDefault() && RbtnRandom_Breathing.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;

                    else if (!RbtnRandom_Breathing.IsChecked.GetValueOrDefault() && RbtnRandom_Breathing.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;
                }
                #endregion

                #region Color Cycle
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
                {
                    // Color Cycle gets effect code 2. It writes no width, direction, single/double
                    // or random byte, so those keep earlier values in the slot.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(2);

                    // The same five-step brightness ladder as Breathing, driven by the Color Cycle
                    // radios, with 0% written as 0x00.
                    if (RBtnColorCycleBrightness_0.IsChecked.GetValueOrDefault() && RBtnColorCycleBrightness_0.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;

                    else if (RBtnColorCycleBrightness_25.IsChecked.GetValueOrDefault() && RBtnColorCycleBrightness_25.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;

                    else if (RBtnColorCycleBrightness_50.IsChecked.GetValueOrDefault() && RBtnColorCycleBrightness_50.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;

                    else if (RBtnColorCycleBrightness_75.IsChecked.GetValueOrDefault() && RBtnColorCycleBrightness_75.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;

                    else if (RBtnColorCycleBrightness_100.IsChecked.GetValueOrDefault() && RBtnColorCycleBrightness_100.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;

                    // Color Cycle speed: slow 56, normal 25, fast 9. The faster choice gets the
                    // smaller number, and with none checked byteSpeed is unchanged.
                    if (rbSpeed_Slow_ColorCycle.IsChecked.GetValueOrDefault() && rbSpeed_Slow_ColorCycle.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 56;

                    else if (rbSpeed_Normal_ColorCycle.IsChecked.GetValueOrDefault() && rbSpeed_Normal_ColorCycle.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 25;

                    else if (rbSpeed_Fast_ColorCycle.IsChecked.GetValueOrDefault() && rbSpeed_Fast_ColorCycle.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 9;
                }
                #endregion

                #region Wave
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                {
                    // Wave gets effect code 4. Unlike Breathing, it sets direction and width from
                    // radios and never writes byteSingleDouble.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(4);

                    // The Wave brightness ladder uses the same 0x00 and Brightness_ constant
                    // mapping as the other effects.
                    if (RBtnWaveBrightness_0.IsChecked.GetValueOrDefault() && RBtnWaveBrightness_0.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;

                    else if (RBtnWaveBrightness_25.IsChecked.GetValueOrDefault() && RBtnWaveBrightness_25.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;

                    else if (RBtnWaveBrightness_50.IsChecked.GetValueOrDefault() && RBtnWaveBrightness_50.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;

                    else if (RBtnWaveBrightness_75.IsChecked.GetValueOrDefault() && RBtnWaveBrightness_75.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;

                    else if (RBtnWaveBrightness_100.IsChecked.GetValueOrDefault() && RBtnWaveBrightness_100.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;

                    // Wave speed: slow 112, medium 72, fast 32. As in the other speed ladders with
                    // three literal values here, the slower choice gets the larger number.
                    if (RbtnSpeedSlow_Wave.IsChecked.GetValueOrDefault() && RbtnSpeedSlow_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 112;

                    else if (RbtnSpeedMedium_Wave.IsChecked.GetValueOrDefault() && RbtnSpeedMedium_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 72;

                    else if (RbtnSpeedFast_Wave.IsChecked.GetValueOrDefault() && RbtnSpeedFast_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 32;

                    // Nine direction radios map to codes 0 to 8 in ladder order: Left 0, Dr 1,
                    // Down 2, Dl 3, Right 4, Ul 5, Up 6, Ur 7, Split 8. Quicksand reuses 2 for
                    // Down and 6 for Up. With none checked, byteDirection keeps its earlier value.
                    if (RbtnDiractionLeft_Wave.IsChecked.GetValueOrDefault() && RbtnDiractionLeft_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 0;

                    else if (RbtnDiractionDr_Wave.IsChecked.GetValueOrDefault() && RbtnDiractionDr_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 1;

                    else if (RbtnDiractionDown_Wave.IsChecked.GetValueOrDefault() && RbtnDiractionDown_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 2;

                    else if (RbtnDiractionDl_Wave.IsChecked.GetValueOrDefault() && RbtnDiractionDl_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 3;

                    else if (RbtnDiractionRight_Wave.IsChecked.GetValueOrDefault() && RbtnDiractionRight_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 4;

                    else if (RbtnDiractionUl_Wave.IsChecked.GetValueOrDefault() && RbtnDiractionUl_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 5;

                    else if (RbtnDiractionUp_Wave.IsChecked.GetValueOrDefault() && RbtnDiractionUp_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 6;

                    else if (RbtnDiractionUr_Wave.IsChecked.GetValueOrDefault() && RbtnDiractionUr_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 7;

                    else if (RbtnDiractionSplit_Wave.IsChecked.GetValueOrDefault() && RbtnDiractionSplit_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 8;

                    // Width uses three separate ifs: narrow 0x00, medium 0x01 and
                    // RbtnWidthWidth_Wave 0x02. If several were checked the last true test would
                    // win; with none checked byteWidth is unchanged.
                    if (RbtnWidthNarrow_Wave.IsChecked.GetValueOrDefault() && RbtnWidthNarrow_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0x00;

                    if (RbtnWidthMedium_Wave.IsChecked.GetValueOrDefault() && RbtnWidthMedium_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0x01;

                    if (RbtnWidthWidth_Wave.IsChecked.GetValueOrDefault() && RbtnWidthWidth_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0x02;

                    // Random writes 1 and single writes 0 through two separate tests. With neither
                    // checked, byteRandColor keeps its earlier value.
                    if (RbtnRandom_Wave.IsChecked.GetValueOrDefault() && RbtnRandom_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;

                    if(RbtnSingle_Wave.IsChecked.GetValueOrDefault() && RbtnSingle_Wave.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;
                }
                #endregion

                #region Ripple
                else if(lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
                {
                    // Ripple gets effect code 5 and follows the Wave layout without direction:
                    // brightness, speed, width and random flag. byteDirection and byteSingleDouble
                    // are not written for Ripple.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(5);

                    // The Ripple brightness ladder uses the RBtnRipple radios with the shared 0x00
                    // and Brightness_ mapping.
                    if (RBtnRippleBrightness_0.IsChecked.GetValueOrDefault() && RBtnRippleBrightness_0.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;

                    else if (RBtnRippleBrightness_25.IsChecked.GetValueOrDefault() && RBtnRippleBrightness_25.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;

                    else if (RBtnRippleBrightness_50.IsChecked.GetValueOrDefault() && RBtnRippleBrightness_50.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;

                    else if (RBtnRippleBrightness_75.IsChecked.GetValueOrDefault() && RBtnRippleBrightness_75.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;

                    else if (RBtnRippleBrightness_100.IsChecked.GetValueOrDefault() && RBtnRippleBrightness_100.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;

                    // Ripple speed: slow 66, medium 56, fast 38.
                    if (RbtnSpeedSlow_Ripple.IsChecked.GetValueOrDefault() && RbtnSpeedSlow_Ripple.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 66;

                    else if (RbtnSpeedMedium_Ripple.IsChecked.GetValueOrDefault() && RbtnSpeedMedium_Ripple.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 56;

                    else if (RbtnSpeedFast_Ripple.IsChecked.GetValueOrDefault() && RbtnSpeedFast_Ripple.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 38;

                    // Ripple width uses the same three independent tests and the codes 0, 1 and 2
                    // as Wave.
                    if (RbtnWidthNarrow_Ripple.IsChecked.GetValueOrDefault() && RbtnWidthNarrow_Ripple.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0x00;

                    if (RbtnWidthMedium_Ripple.IsChecked.GetValueOrDefault() && RbtnWidthMedium_Ripple.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0x01;

                    if (RbtnWidthWidth_Ripple.IsChecked.GetValueOrDefault() && RbtnWidthWidth_Ripple.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteWidth = 0x02;

                    // As with Wave, random sets 1, single sets 0, and neither leaves byteRandColor
                    // unchanged.
                    if (RbtnRandom_Ripple.IsChecked.GetValueOrDefault() && RbtnRandom_Ripple.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;

                    if (RbtnSingle_Ripple.IsChecked.GetValueOrDefault() && RbtnSingle_Ripple.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;
                }
                #endregion

                #region Reactive
                else if(lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")))
                {
                    // Reactive gets effect code 3. Its mode bytes pair with the colour levels
                    // written in the Reactive block of the first chain.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(3);

                    // Here the random test has an else branch. Any state other than checked,
                    // including null, writes 0, unlike the Breathing, Wave and Ripple blocks.
                    if (RbtnRandom_Reactive.IsChecked.GetValueOrDefault() && RbtnRandom_Reactive.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                    else
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;

                    // Single writes 0 and double writes 1, as an else-if pair. With neither
                    // checked, byteSingleDouble keeps its earlier value.
                    if (RbtnSingle_Reactive.IsChecked.GetValueOrDefault() && RbtnSingle_Reactive.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x00;

                    else if (RbtnDouble_Reactive.IsChecked.GetValueOrDefault() && RbtnDouble_Reactive.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x01;

                    // The Reactive brightness ladder follows the same mapping: 0x00 at 0%, then
                    // Brightness_25 to Brightness_100.
                    if (RBtnReactiveBrightness_0.IsChecked.GetValueOrDefault() && RBtnReactiveBrightness_0.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;

                    else if (RBtnReactiveBrightness_25.IsChecked.GetValueOrDefault() && RBtnReactiveBrightness_25.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;

                    else if (RBtnReactiveBrightness_50.IsChecked.GetValueOrDefault() && RBtnReactiveBrightness_50.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;

                    else if (RBtnReactiveBrightness_75.IsChecked.GetValueOrDefault() && RBtnReactiveBrightness_75.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;

                    else if (RBtnReactiveBrightness_100.IsChecked.GetValueOrDefault() && RBtnReactiveBrightness_100.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;

                    // Reactive duration: short 26, medium 38, long 50. A longer duration gives a
                    // larger byte.
                    if (RbtnSpeedShort_DURATION_Reactive.IsChecked.GetValueOrDefault() && RbtnSpeedShort_DURATION_Reactive.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 26;

                    else if (RbtnSpeedMedium_DURATION_Reactive.IsChecked.GetValueOrDefault() && RbtnSpeedMedium_DURATION_Reactive.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 38;

                    else if (RbtnSpeedLong_DURATION_Reactive.IsChecked.GetValueOrDefault() && RbtnSpeedLong_DURATION_Reactive.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 50;
                }
                #endregion

                #region Starry Night
                else if(lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")))
                {
                    // Starry Night gets effect code 6. It writes single/double, brightness, random
                    // flag and speed but no width or direction.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(6);

                    // Single or double is taken from the star radios whose colours the first chain
                    // already copied. The random star radio matches neither test, so
                    // byteSingleDouble is left as it was.
                    if (RbtnSingle_StarsStarryNight.IsChecked.GetValueOrDefault() && RbtnSingle_StarsStarryNight.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x00;

                    else if (RbtnDouble_StarsStarryNight.IsChecked.GetValueOrDefault() && RbtnDouble_StarsStarryNight.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x01;

                    // The Starry Night brightness ladder uses the same 0x00 and Brightness_
                    // mapping.
                    if (RBtnStarryNightBrightness_0.IsChecked.GetValueOrDefault() && RBtnStarryNightBrightness_0.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;

                    else if (RBtnStarryNightBrightness_25.IsChecked.GetValueOrDefault() && RBtnStarryNightBrightness_25.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;

                    else if (RBtnStarryNightBrightness_50.IsChecked.GetValueOrDefault() && RBtnStarryNightBrightness_50.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;

                    else if (RBtnStarryNightBrightness_75.IsChecked.GetValueOrDefault() && RBtnStarryNightBrightness_75.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;

                    else if (RBtnStarryNightBrightness_100.IsChecked.GetValueOrDefault() && RBtnStarryNightBrightness_100.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;

                    // The random star radio drives byteRandColor with an else, so anything but
                    // checked writes 0.
                    if (RbtnRandom_StarStarryNight.IsChecked.GetValueOrDefault() && RbtnRandom_StarStarryNight.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                    else
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;

                    // Starry Night duration: short 6, medium 10, long COL, where COL is a class
                    // member not assigned in this method. Rain Drop's short duration uses the same
                    // COL.
                    if (RbtnSpeedShort_DURATION_StarryNight.IsChecked.GetValueOrDefault() && RbtnSpeedShort_DURATION_StarryNight.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 6;

                    else if (RbtnSpeedMedium_DURATION_StarryNight.IsChecked.GetValueOrDefault() && RbtnSpeedMedium_DURATION_StarryNight.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 10;

                    else if (RbtnSpeedLong_DURATION_StarryNight.IsChecked.GetValueOrDefault() && RbtnSpeedLong_DURATION_StarryNight.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = COL;
                }
                #endregion

                #region Quicksand
                else if(lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")))
                {
                    // Quicksand gets effect code 7. Its colours are the six row bytes written in
                    // the first chain, not the colour levels.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(7);

                    // A checked random radio writes 1; otherwise 0 is written, null included. This
                    // pairs with the row bytes zeroed by the random branch of the first chain.
                    if (RbtnRandom_Quicksand.IsChecked.GetValueOrDefault() && RbtnRandom_Quicksand.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                    else
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;

                    // The Quicksand brightness ladder uses the same 0x00 and Brightness_ mapping.
                    if (RBtnQuicksandBrightness_0.IsChecked.GetValueOrDefault() && RBtnQuicksandBrightness_0.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;

                    else if (RBtnQuicksandBrightness_25.IsChecked.GetValueOrDefault() && RBtnQuicksandBrightness_25.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;

                    else if (RBtnQuicksandBrightness_50.IsChecked.GetValueOrDefault() && RBtnQuicksandBrightness_50.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;

                    else if (RBtnQuicksandBrightness_75.IsChecked.GetValueOrDefault() && RBtnQuicksandBrightness_75.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;

                    else if (RBtnQuicksandBrightness_100.IsChecked.GetValueOrDefault() && RBtnQuicksandBrightness_100.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;

                    // Quicksand speed: slow 14, medium 12, fast 6.
                    if (RbtnSpeedSlow_Quicksand.IsChecked.GetValueOrDefault() && RbtnSpeedSlow_Quicksand.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 14;

                    else if (RbtnSpeedMedium_Quicksand.IsChecked.GetValueOrDefault() && RbtnSpeedMedium_Quicksand.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 12;

                    else if (RbtnSpeedFast_Quicksand.IsChecked.GetValueOrDefault() && RbtnSpeedFast_Quicksand.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 6;

                    // Only two directions are offered, down as 2 and up as 6, the same codes Wave
                    // uses for Down and Up. With neither checked, byteDirection keeps its earlier
                    // value.
                    if (RbtnDiractionDown_Quicksand.IsChecked.GetValueOrDefault() && RbtnDiractionDown_Quicksand.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 2;

                    else if (RbtnDiractionUp_Quicksand.IsChecked.GetValueOrDefault() && RbtnDiractionUp_Quicksand.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteDirection = 6;
                }
                #endregion

                #region Current
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current")))
                {
                    // Current gets effect code 8. It writes the same set of mode bytes as Starry
                    // Night, read from the Current radios.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(8);

                    // Single writes 0 and double writes 1. The random star radio leaves
                    // byteSingleDouble unchanged.
                    if (RbtnSingle_StarsCurrent.IsChecked.GetValueOrDefault() && RbtnSingle_StarsCurrent.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x00;

                    else if (RbtnDouble_StarsCurrent.IsChecked.GetValueOrDefault() && RbtnDouble_StarsCurrent.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x01;

                    // The Current brightness ladder uses the same 0x00 and Brightness_ mapping.
                    if (RBtnCurrentBrightness_0.IsChecked.GetValueOrDefault() && RBtnCurrentBrightness_0.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;

                    else if (RBtnCurrentBrightness_25.IsChecked.GetValueOrDefault() && RBtnCurrentBrightness_25.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;

                    else if (RBtnCurrentBrightness_50.IsChecked.GetValueOrDefault() && RBtnCurrentBrightness_50.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;

                    else if (RBtnCurrentBrightness_75.IsChecked.GetValueOrDefault() && RBtnCurrentBrightness_75.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;

                    else if (RBtnCurrentBrightness_100.IsChecked.GetValueOrDefault() && RBtnCurrentBrightness_100.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;

                    // The random flag uses an else, so anything but a checked
                    // RbtnRandom_StarCurrent writes 0.
                    if (RbtnRandom_StarCurrent.IsChecked.GetValueOrDefault() && RbtnRandom_StarCurrent.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                    else
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;

                    // Current duration: short 5, medium 9, long 15.
                    if (RbtnSpeedShort_DURATION_Current.IsChecked.GetValueOrDefault() && RbtnSpeedShort_DURATION_Current.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 5;

                    else if (RbtnSpeedMedium_DURATION_Current.IsChecked.GetValueOrDefault() && RbtnSpeedMedium_DURATION_Current.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 9;

                    else if (RbtnSpeedLong_DURATION_Current.IsChecked.GetValueOrDefault() && RbtnSpeedLong_DURATION_Current.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 15;
                }
                #endregion

                #region Rain Drop
                else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop")))
                {
                    // Rain Drop gets effect code 9, the last entry in both chains.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(9);

                    // Single writes 0 and double writes 1. Random drops leave byteSingleDouble as
                    // it was.
                    if (RbtnSingle_StarsRainDrop.IsChecked.GetValueOrDefault() && RbtnSingle_StarsRainDrop.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x00;

                    else if (RbtnDouble_StarsRainDrop.IsChecked.GetValueOrDefault() && RbtnDouble_StarsRainDrop.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSingleDouble = 0x01;

                    // The Rain Drop brightness ladder uses the same 0x00 and Brightness_ mapping.
                    if (RBtnRainDropBrightness_0.IsChecked.GetValueOrDefault() && RBtnRainDropBrightness_0.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = 0x00;

                    else if (RBtnRainDropBrightness_25.IsChecked.GetValueOrDefault() && RBtnRainDropBrightness_25.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_25;

                    else if (RBtnRainDropBrightness_50.IsChecked.GetValueOrDefault() && RBtnRainDropBrightness_50.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_50;

                    else if (RBtnRainDropBrightness_75.IsChecked.GetValueOrDefault() && RBtnRainDropBrightness_75.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_75;

                    else if (RBtnRainDropBrightness_100.IsChecked.GetValueOrDefault() && RBtnRainDropBrightness_100.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = Brightness_100;

                    // A checked random drop radio writes 1; otherwise 0 is written.
                    if (RbtnRandom_StarRainDrop.IsChecked.GetValueOrDefault() && RbtnRandom_StarRainDrop.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x01;
                    else
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteRandColor = 0x00;

                    // Rain Drop duration: short uses COL, medium 20 and long 24. COL is the same
                    // member used for Starry Night's long duration.
                    if (RbtnSpeedShort_DURATION_RainDrop.IsChecked.GetValueOrDefault() && RbtnSpeedShort_DURATION_RainDrop.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = COL;

                    else if (RbtnSpeedMedium_DURATION_RainDrop.IsChecked.GetValueOrDefault() && RbtnSpeedMedium_DURATION_RainDrop.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 20;

                    else if (RbtnSpeedLong_DURATION_RainDrop.IsChecked.GetValueOrDefault() && RbtnSpeedLong_DURATION_RainDrop.IsChecked.HasValue)
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 24;
                }
                #endregion
                #endregion
            }
            #endregion

            // Returns m_protocolInfo after the writes. Nothing in this method resets it first, so
            // any byte not written on this call, such as a skipped background or an unchanged
            // speed, carries its value from earlier calls.
            return m_protocolInfo;
        }
    }
}
