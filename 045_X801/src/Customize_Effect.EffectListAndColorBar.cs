/*
 * Manages the effect list and the colour-bar pattern editors of the custom-effect page, and keeps
 * the profile's INI and XML copies in step with them. The selected row of lvEffect is the shared
 * index into the parallel per-effect lists (settings, colour pickers, R/G/B values and
 * customEffectIndexList), so a row must be removed from every list together. Key settings live in
 * one flat list of COL × 8 entries addressed as 8 * i + j. The pattern builders first call the
 * marker builder, which leaves the number of markers it placed in the count field, and some
 * patterns then read count when saving slider data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;

namespace X801
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Removes the first row of the effect list, not whatever row was selected, because
        /// SelectedIndex is forced to 0 before anything else. lvEffect and each parallel list must
        /// have an entry at index 0.
        /// </summary>
        private void clearLvitems()
        {
            lvEffect.SelectedIndex = 0;

            // The channel values of the first entry are zeroed while they are still reachable at
            // index 0; the same objects are removed from their lists a few steps later.
            m_colorR[lvEffect.SelectedIndex].setValue(0);
            m_colorG[lvEffect.SelectedIndex].setValue(0);
            m_colorB[lvEffect.SelectedIndex].setValue(0);

            // EmptyEffectArray gets index 0 before the parallel lists shrink, so it still sees the
            // row being removed.
            EmptyEffectArray(lvEffect.SelectedIndex);
            // Every per-effect list is trimmed at the same index, so position k in each list stays
            // tied to row k of lvEffect. SelectedIndex stays 0 throughout because the lvEffect row
            // itself is removed only at the end; removing it first would move the selection and
            // misalign these calls.
            m_settings.RemoveAt(lvEffect.SelectedIndex);
            m_colorPicker.RemoveAt(lvEffect.SelectedIndex);
            m_colorR.RemoveAt(lvEffect.SelectedIndex);
            m_colorG.RemoveAt(lvEffect.SelectedIndex);
            m_colorB.RemoveAt(lvEffect.SelectedIndex);

            // Re-enables the matching entry in the add-effect list so that effect can be added
            // again. Matching is by substring: the first add-list item whose text occurs inside
            // the selected row's text wins, and the loop stops there. SelectedValue is read here,
            // while the row still exists.
            for (int i = 0; i < lvAddEffect.Items.Count; i++)
            {
                ListViewItem item = lvAddEffect.Items[i] as ListViewItem;
                if ((lvEffect.SelectedValue.ToString()).Contains(item.Content.ToString()))
                {
                    item.IsEnabled = true;
                    break;
                }
            }
            // customEffectIndexList is trimmed with the other parallel lists, still at index 0.
            customEffectIndexList.RemoveAt(lvEffect.SelectedIndex);
            lvEffect.Items.Remove(lvEffect.SelectedItem);

            // If rows remain, the new first row is selected; if none remain, every effect panel is
            // hidden because there is no effect left to edit.
            if (lvEffect.Items.Count > 0) { lvEffect.SelectedIndex = 0; }
            else
            {
                this.Canvas_Static.Visibility = Visibility.Hidden;
                this.Canvas_Breathing.Visibility = Visibility.Hidden;
                this.Canvas_ColorCycle.Visibility = Visibility.Hidden;
                this.Canvas_Wave.Visibility = Visibility.Hidden;
                this.Canvas_Ripple.Visibility = Visibility.Hidden;
                this.Canvas_Reactive.Visibility = Visibility.Hidden;
                this.Canvas_StarryNight.Visibility = Visibility.Hidden;
                this.Canvas_Quicksand.Visibility = Visibility.Hidden;
                this.Canvas_Current.Visibility = Visibility.Hidden;
                this.Canvas_RainDrop.Visibility = Visibility.Hidden;
            }

            // m_bDeleteEffect is true only while EmptyCheckBoxState runs, so any code that reads
            // it during that call sees a deletion in progress; it is false again on return.
            m_bDeleteEffect = true;
            EmptyCheckBoxState();
            m_bDeleteEffect = false;

        }

        /// <summary>
        /// Sets every key slot's effect code to 999, both in the INI profile and in the in-memory
        /// settings, then writes the whole settings object to the XML file of the current profile.
        /// Only slots whose code differs from 999 are written to the INI, so a second run changes
        /// nothing there.
        /// </summary>
        public void CEDefault()
        {
            #region set all effect to static.
            if (m_customEffectInfo == null)
                m_customEffectInfo = new CustomEffectInfo();
            // A missing settings list is created with COL × 8 fresh entries, one per slot, so the
            // 8 * i + j indexing below stays in range. An existing list is used as it is and must
            // already hold at least COL × 8 entries.
            if (m_customEffectInfo.customEffectSettings == null)
            {
                m_customEffectInfo.customEffectSettings = new List<CustomEffectSettings>();
                for (int i = 0; i < COL; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        CustomEffectSettings setting = new CustomEffectSettings();
                        m_customEffectInfo.customEffectSettings.Add(setting);
                    }
                }
            }

            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Slots are stored row by row, eight per row, so slot i = 2, j = 3 sits at 8 *
                    // 2 + 3 = 19. Convert.ToInt32 turns a null string into 0 and throws on text
                    // that is not a number.
                    int effect = (System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strEffect));

                    if (effect != 999)
                    {
                        // The INI key is built from the slot position, for example
                        // KeyAssignment-2,3 for the slot above.
                        IniHelper.getInstance().setCEProfile("KeyAssignment-" + i + "," + j, "Effect", "999");
                        m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = "999";
                    }
                }
            }

            // The XML copy is written every time, even when no slot changed.
            XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, m_customEffectInfo);

            #endregion

        }

        /// <summary>
        /// Records in the INI, for each of six gaming-preset groups, whether that group was just
        /// applied. A pending flag writes iKeyCount + 1 under the group's key and then clears
        /// itself, so each flag acts once. Without a pending flag, "0" is written only when the
        /// group's checked state is also false. A group that is checked but has no pending flag
        /// keeps whatever value the INI already holds.
        /// </summary>
        private void GamePresetini(int iKeyCount)
        {
            // game preset keys selection
            if (m_bckAllflag)
            {
                // Example: iKeyCount = 4 stores "5".
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", (iKeyCount + 1).ToString());
                m_bckAllflag = false;
            }
            else
            {
                if ((!m_bckAllflag) && (!m_bckAllChecked))
                {
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
                }
            }
            if (m_bckQWERflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", (iKeyCount + 1).ToString());
                m_bckQWERflag = false;
            }
            else
            {
                if (!m_bckQWERflag && !m_bckQWERChecked)
                {
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
                }
            }
            if (m_bckWASDflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", (iKeyCount + 1).ToString());
                m_bckWASDflag = false;
            }
            else
            {
                if (!m_bckWASDflag && !m_bckWASDChecked)
                {
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
                }
            }
            if (m_bckNumbersflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", (iKeyCount + 1).ToString());
                m_bckNumbersflag = false;
            }
            else
            {
                if (!m_bckNumbersflag && !m_bckNumbersChecked)
                {
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
                }
            }
            if (m_bckFnKeysflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", (iKeyCount + 1).ToString());
                m_bckFnKeysflag = false;
            }
            else
            {
                if (!m_bckFnKeysflag && !m_bckFnKeysChecked)
                {
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
                }
            }

            // The arrow-key group follows the same rule as the five groups above.
            if (m_bckArrowKeysflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", (iKeyCount + 1).ToString());
                m_bckArrowKeysflag = false;
            }
            else
            {
                if (!m_bckArrowKeysflag && !m_bckArrowKeysChecked)
                {
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");
                }
            }

        }

        /// <summary>
        /// Deletes position iIndex (0-based) from the INI's 1-based "List View" IndexN sequence by
        /// moving every later entry down one key.
        /// </summary>
        private void shiftIndex(int iIndex)
        {
            string[] strGroupName = { "Group_Static", "Group_Breath", "Group_Colorcycle", "Group_Wave", "Group_Ripple", "Group_Reactive", "Group_Starrynight", "Group_Quicksand" };
            string strCount;
            int iEffectIndex = 0;
            int iGroupIndex = 0;

            // If the count reads as 0 or less, or as no more than iIndex, the shifting loop does
            // not run.
            int iGroupCount = System.Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            // The effect code at the removed position is read before the shift, because the first
            // pass of the loop overwrites that same key.
            iEffectIndex = System.Convert.ToInt32(IniHelper.getInstance().getCEProfile("List View", "Index" + (iIndex + 1)));
            // For each N from iIndex up to the group count minus one, key IndexN+1 takes the value
            // of IndexN+2. Example: iIndex = 1 with a count of 3 copies Index3 into Index2 and
            // Index4 into Index3. The last key is filled from one past the count and is not
            // cleared.
            for (int i = iIndex; i < iGroupCount; i++)
            {
                strCount = IniHelper.getInstance().getCEProfile("List View", "Index" + (i + 2));
                IniHelper.getInstance().setCEProfile("List View", "Index" + (i + 1), strCount);
            }

            // Scans every slot that uses the removed effect code and takes the first non-zero
            // group number among its group fields, checked in the order Static, Breath,
            // Colorcycle, Wave, Ripple, Reactive, Starrynight, Quicksand. When several slots
            // match, the last one scanned sets iGroupIndex; a matching slot whose fields are all
            // zero leaves it unchanged.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if (iEffectIndex == System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strEffect))
                    {
                        if (System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static) != 0)
                            iGroupIndex = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static);

                        else if (System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath) != 0)
                            iGroupIndex = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath);

                        else if (System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle) != 0)
                            iGroupIndex = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle);

                        else if (System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave) != 0)
                            iGroupIndex = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave);

                        else if (System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple) != 0)
                            iGroupIndex = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple);

                        else if (System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive) != 0)
                            iGroupIndex = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive);

                        else if (System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight) != 0)
                            iGroupIndex = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight);

                        else if (System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand) != 0)
                            iGroupIndex = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the selected effect-list row to an effect code by testing whether the row's text
        /// contains each effect name in the current UI language. The tests run in a fixed order and
        /// the first hit wins, and the codes do not follow that order: Reactive is tested sixth but
        /// returns 3, while Wave and Ripple return 4 and 5. Text that matches no name returns 0,
        /// the same code as Static.
        /// </summary>
        private int m_Effect()
        {
            // The names are fetched for the current language code on every call, so the comparison
            // uses whichever language is active at the time of the call.
            string strStatic = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static");
            string strBreathing = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing");
            string strColorCycle = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle");
            string strWave = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave");
            string strRipple = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple");
            string strReactive = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive");
            string strStarryNight = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night");
            string strQuicksand = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand");
            string strCurrent = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current");
            string strRainDrop = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop");

            // SelectedValue must not be null, because ToString is called on it. Contains is used
            // rather than equality, so a name that appears anywhere in the row's text matches, and
            // the earlier test claims the row if its text contains more than one name.
            if ((lvEffect.SelectedValue.ToString()).Contains(strStatic)) return 0;
            else if ((lvEffect.SelectedValue.ToString()).Contains(strBreathing)) return 1;
            else if ((lvEffect.SelectedValue.ToString()).Contains(strColorCycle)) return 2;
            else if ((lvEffect.SelectedValue.ToString()).Contains(strWave)) return 4;
            else if ((lvEffect.SelectedValue.ToString()).Contains(strRipple)) return 5;
            else if ((lvEffect.SelectedValue.ToString()).Contains(strReactive)) return 3;
            else if ((lvEffect.SelectedValue.ToString()).Contains(strStarryNight)) return 6;
            else if ((lvEffect.SelectedValue.ToString()).Contains(strQuicksand)) return 7;
            else if ((lvEffect.SelectedValue.ToString()).Contains(strCurrent)) return 8;
            else if ((lvEffect.SelectedValue.ToString()).Contains(strRainDrop)) return 9;
            else return 0;
        }

        /// <summary>
        /// Builds one of five preset colour patterns (0 to 4) for the wave slider. It places the
        /// marker buttons through CreateRadioBtn, appends the pattern's gradient stops to
        /// linearBrush[iSelected] and paints the slider template's RectSlider rectangle with that
        /// brush. The number of stops matches the number of markers: 1, 3, 3, 4 and 7. Stops are
        /// added to whatever the brush already holds. Any other iSelected does nothing.
        /// </summary>
        private void ColorPatternSlide(int iSelected, byte bColorR, byte bColorG, byte bColorB, double dpCavas)
        {
            switch (iSelected)
            {
                #region#1
                case 0:
                    CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    linearBrush[0].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 0), 0.0));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[0];
                    // count is the marker total that CreateRadioBtn just left, here 1, and it is
                    // saved with the colour passed in at position 0.0. Only patterns 0 and 1 save
                    // slider info.
                    SaveColorSliderInfo(count, bColorR, bColorG, bColorB, 0.0);
                    break;
                #endregion;
                #region#2
                case 1:
                    CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    linearBrush[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 0), 0.0));
                    linearBrush[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 255, 0), 0.31));
                    linearBrush[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(3, 94, 22), 1));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    // Here count is 3, the number of markers placed for this pattern.
                    SaveColorSliderInfo(count, bColorR, bColorG, bColorB, 0.0);
                    rect.Fill = linearBrush[1];
                    break;
                #endregion;
                #region#3
                case 2:
                    CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    linearBrush[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(13, 0, 175), 0.0));
                    linearBrush[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 4, 0), 0.31));
                    linearBrush[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 248, 0), 1));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[2];
                    break;
                #endregion;
                #region#4
                case 3:
                    CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Four stops at 0, 0.26, 0.48 and 1 pair with the four markers that
                    // CreateRadioBtn places at left 0, 41, 82 and 123.
                    linearBrush[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(249, 230, 0), 0.0));
                    linearBrush[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(112, 25, 107), 0.26));
                    linearBrush[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(251, 124, 1), 0.48));
                    linearBrush[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 40, 116), 1));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[3];
                    break;
                #endregion;
                #region#5
                case 4:
                    CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Seven stops advance by 0.17 from 0 to 0.85 and then end at 1.
                    linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 16), 0.0));
                    linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(232, 0, 255), 0.17));
                    linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 2, 255), 0.34));
                    linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 255, 249), 0.51));
                    linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 255, 8), 0.68));
                    linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(222, 255, 0), 0.85));
                    linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 20, 0), 1));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[4];
                    break;
                #endregion;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the same five patterns for the ripple slider, using CreateRadioBtn_Ripple,
        /// linearBrush_Ripple and sliderColorBar_Ripple. Unlike the wave version, pattern 1 here
        /// has two stops, red to green, with no yellow middle. Patterns 0 and 1 save slider info
        /// with whatever value count holds after CreateRadioBtn_Ripple returns.
        /// </summary>
        private void ColorPatternSlide_Ripple(int iSelected, byte bColorR, byte bColorG, byte bColorB, double dpCavas)
        {
            switch (iSelected)
            {
                #region#1
                case 0:
                    CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 0), 0.0));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[0];
                    SaveColorSliderInfo(count, bColorR, bColorG, bColorB, 0.0);
                    break;
                #endregion;
                #region#2
                case 1:
                    CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 0), 0.0));
                    linearBrush_Ripple[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(3, 94, 22), 1));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    SaveColorSliderInfo(count, bColorR, bColorG, bColorB, 0.0);
                    rect.Fill = linearBrush_Ripple[1];
                    break;
                #endregion;
                #region#3
                case 2:
                    CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(13, 0, 175), 0.0));
                    linearBrush_Ripple[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 4, 0), 0.31));
                    linearBrush_Ripple[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 248, 0), 1));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[2];
                    break;
                #endregion;
                #region#4
                case 3:
                    CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(249, 230, 0), 0.0));
                    linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(112, 25, 107), 0.26));
                    linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(251, 124, 1), 0.48));
                    linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 40, 116), 1));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[3];
                    break;
                #endregion;
                #region#5
                case 4:
                    CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 16), 0.0));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(232, 0, 255), 0.17));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 2, 255), 0.34));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 255, 249), 0.51));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 255, 8), 0.68));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(222, 255, 0), 0.85));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 20, 0), 1));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[4];
                    break;
                #endregion;
                default:
                    break;
            }
        }
        /// <summary>
        /// Shows the marker radio buttons for a wave pattern, places them on PatternWaveCanvas and
        /// sets count to the number placed: 1, 3, 3, 4 or 7 for patterns 0 to 4, and 0 for any
        /// other value. Each marker gets the shared rbbtnColorBar style, a 15 × 20 size, a
        /// background equal to its pattern colour, and the Checked and PreviewMouseDown handlers.
        /// </summary>
        private void CreateRadioBtn(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            try
            {
                // count is reset first and raised only after each successful Add, so if an
                // exception stops a loop, count holds the number of markers actually added. For
                // example, a failure on the third marker leaves count at 2.
                count = 0;
                switch (iNum)
                {
                    #region#1
                    case 0:
                        rbbtnColorBar[0].Visibility = Visibility.Visible;
                        rbbtnColorBar[0].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[0].Height = 20;
                        rbbtnColorBar[0].Width = 15;
                        // The single marker sits at left 40.
                        Canvas.SetLeft(rbbtnColorBar[0], 40.0);
                        rbbtnColorBar[0].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 0));
                        rbbtnColorBar[0].Checked += new RoutedEventHandler(OnChecked);
                        rbbtnColorBar[0].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                        // A WPF element can have only one visual parent, so adding a button that
                        // already sits on a canvas throws; the catch below handles any such
                        // failure.
                        PatternWaveCanvas.Children.Add(rbbtnColorBar[0]);
                        count = 1;
                        break;
                    #endregion;
                    #region#2
                    case 1:
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            // Three markers at left 10, 65 and 120.
                            Canvas.SetLeft(rbbtnColorBar[i], 10 + i * 55);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 0));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 0));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(3, 94, 22));
                            rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    #endregion
                    #region#3
                    case 2:
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            Canvas.SetLeft(rbbtnColorBar[i], 10 + i * 55);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(13, 0, 175));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 4, 0));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 248, 0));
                            rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    #endregion;
                    #region#4
                    case 3:
                        for (int i = 0; i < 4; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            // Four markers at left 0, 41, 82 and 123.
                            Canvas.SetLeft(rbbtnColorBar[i], i * 41);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(249, 230, 0));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(112, 25, 107));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(251, 124, 1));
                            else if (i == 3)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 40, 116));
                            rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    #endregion;
                    #region#5
                    case 4:
                        for (int i = 0; i < 7; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            // Seven markers spaced 21.8 apart, from 0 to 6 × 21.8 = 130.8.
                            Canvas.SetLeft(rbbtnColorBar[i], i * 21.8);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 16));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(232, 0, 255));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 2, 255));
                            else if (i == 3)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 255, 249));
                            else if (i == 4)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 255, 8));
                            else if (i == 5)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(233, 255, 0));
                            else if (i == 6)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 20, 0));
                            rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    #endregion;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions are only written to the debug output. The method then returns
                // normally, and ColorPatternSlide goes on to fill the slider brush.
                OutputDebugString("[Bribetor][Lighting][CreaterbBtn] Exception: " + e.Message.ToString());
            }
        }
    }
}
