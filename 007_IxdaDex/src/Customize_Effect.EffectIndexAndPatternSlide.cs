/*
 * Manages the custom-effect editor's list of applied effects and its color-pattern bars, keeping
 * ini settings, the XML profile and several index-aligned lists in step. Removing an effect uses
 * lvEffect's selected index to drop the matching entry from m_settings, the color lists,
 * m_colorPicker and customEffectIndexList, so those lists must stay in the same order as
 * lvEffect's items. The reset and preset routines write cell and checkbox state through IniHelper,
 * and CEDefault then saves the whole grid with XmlHelper. The pattern-slide routines call
 * CreateRadioBtn first, because it sets the shared count field that they then pass to
 * SaveColorSliderInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using System.Windows.Ink;
using System.Windows.Controls.Primitives;

using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace IxdaDex
{
    /// <summary>
    /// Customize_Effect.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Removes the first entry of lvEffect rather than the one the user had selected, because
        /// the selection is forced to index 0 before anything else runs, and the list needs at
        /// least one item. Every parallel list is trimmed at that same index, which keeps the
        /// remaining entries aligned with lvEffect. Example: with items [Static, Wave], the Static
        /// entry and its colors, settings and picker are dropped, and Wave moves to index 0 and is
        /// selected again.
        /// </summary>
        private void clearLvitems()
        {
            lvEffect.SelectedIndex = 0;
            // The colors are zeroed while the entry still exists, before the RemoveAt calls below
            // drop it from m_colorR, m_colorG and m_colorB.
            m_colorR[lvEffect.SelectedIndex].setValue(0);
            m_colorG[lvEffect.SelectedIndex].setValue(0);
            m_colorB[lvEffect.SelectedIndex].setValue(0);

            // Runs while every list still holds the entry at this index, ahead of all the RemoveAt
            // calls.
            EmptyEffectArray(lvEffect.SelectedIndex);
            m_settings.RemoveAt(lvEffect.SelectedIndex);

            m_colorPicker.RemoveAt(lvEffect.SelectedIndex);
            m_colorR.RemoveAt(lvEffect.SelectedIndex);
            m_colorG.RemoveAt(lvEffect.SelectedIndex);
            m_colorB.RemoveAt(lvEffect.SelectedIndex);

            // Re-enables the lvAddEffect item whose text occurs in the selected value. The match
            // is by substring, so the first such item wins and the loop stops there. This has to
            // run before the item leaves lvEffect, because it reads SelectedValue. The items must
            // be ListViewItem objects for the cast to succeed.
            for (int i = 0; i < lvAddEffect.Items.Count; i++)
            {
                ListViewItem item = (ListViewItem)lvAddEffect.Items[i];
                if (lvEffect.SelectedValue.ToString().Contains(item.Content.ToString()))
                {
                    item.IsEnabled = true;
                    break;
                }
            }

            // customEffectIndexList is trimmed while SelectedIndex still points at the entry being
            // deleted. Once the item is removed from lvEffect, that index would refer to a
            // different entry or to none.
            customEffectIndexList.RemoveAt(lvEffect.SelectedIndex);
            lvEffect.Items.Remove(lvEffect.SelectedItem);
            // When entries remain, the selection returns to index 0. When none remain, there is no
            // effect to edit, so all ten effect canvases are hidden.
            if (lvEffect.Items.Count > 0)
                lvEffect.SelectedIndex = 0;
            else
            {
                Canvas_Static.Visibility = Visibility.Hidden;
                Canvas_Breathing.Visibility = Visibility.Hidden;
                Canvas_ColorCycle.Visibility = Visibility.Hidden;
                Canvas_Wave.Visibility = Visibility.Hidden;
                Canvas_Ripple.Visibility = Visibility.Hidden;
                Canvas_Reactive.Visibility = Visibility.Hidden;
                Canvas_StarryNight.Visibility = Visibility.Hidden;
                Canvas_Quicksand.Visibility = Visibility.Hidden;
                Canvas_Current.Visibility = Visibility.Hidden;
                Canvas_RainDrop.Visibility = Visibility.Hidden;
            }
            // m_bDeleteEffect is true only while EmptyCheckBoxState runs, so code that reads it
            // during that call can tell that the reset comes from a deletion.
            m_bDeleteEffect = true;
            EmptyCheckBoxState();
            m_bDeleteEffect = false;
        }

        /// <summary>
        /// Sets every cell of the COL-by-8 grid whose effect is not INDEX_NON to "999", both in the
        /// ini and in memory, then writes the whole grid to the XML profile for MainPage's current
        /// profile index. When no settings list exists yet, it first builds COL*8 fresh entries. A
        /// list that already exists must hold at least that many entries for the indexing below.
        /// </summary>
        public void CEDefault()
        {
            if (m_customEffectInfo == null)
                m_customEffectInfo = new CustomEffectInfo();

            if (m_customEffectInfo.customEffectSettings == null)
            {
                m_customEffectInfo.customEffectSettings = new List<CustomEffectSettings>();
                for (int i = 0; i < COL; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        CustomEffectSettings cust = new CustomEffectSettings();
                        m_customEffectInfo.customEffectSettings.Add(cust);
                    }
                }
            }

            //Effect값 CE_none으로 Default 설정.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Cells are stored row by row, eight to a row, so cell (i, j) sits at 8*i + j.
                    // For example, row 2, column 3 is entry 19 and uses ini key
                    // "KeyAssignment-2,3". Convert.ToInt32 gives 0 for a null string and throws
                    // FormatException for text that is not a number.
                    int iEffect = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strEffect);
                    if (iEffect != (int)TYPE.INDEX_NON)
                    {
                        // Only cells that differ from INDEX_NON are written, so cells already at
                        // INDEX_NON keep their ini entry untouched.
                        IniHelper.getInstance().setCEProfile("KeyAssignment-" + i + "," + j, "Effect", "999"); // Custom Effect Ini에 저장
                        m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = "999"; //Map의 해당 셀 eft 셋팅
                    }
                }
            }
            // The XML write happens once, after the loop, so it captures every cell changed above.
            XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, m_customEffectInfo);
        }

        /// <summary>
        /// Writes the state of six gaming-preset checkboxes (All, QWER, WASD, Numbers, FnKeys,
        /// ArrowKeys) to the GamingPresets section. A raised flag is one-shot: it stores iKeyCount
        /// + 1 and is then cleared, so with iKeyCount 4 the key gets "5". With the flag down, an
        /// unchecked box stores "0", while a checked box leaves its stored value as it was.
        /// </summary>
        private void GamePresetini(int iKeyCount)
        {
            if (m_bckAllflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", (iKeyCount + 1).ToString());
                m_bckAllflag = false;
            }
            else if (m_bckAllflag == false && m_bckAllChecked == false)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
            }

            if (m_bckQWERflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", (iKeyCount + 1).ToString());
                m_bckQWERflag = false;
            }
            else if (m_bckQWERflag == false && m_bckQWERChecked == false)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
            }

            if (m_bckWASDflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", (iKeyCount + 1).ToString());
                m_bckWASDflag = false;
            }
            else if (m_bckWASDflag == false && m_bckWASDChecked == false)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
            }

            if (m_bckNumbersflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", (iKeyCount + 1).ToString());
                m_bckNumbersflag = false;
            }
            else if (m_bckNumbersflag == false && m_bckNumbersChecked == false)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
            }

            if (m_bckFnKeysflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", (iKeyCount + 1).ToString());
                m_bckFnKeysflag = false;
            }
            else if (m_bckFnKeysflag == false && m_bckFnKeysChecked == false)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
            }

            if (m_bckArrowKeysflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", (iKeyCount + 1).ToString());
                m_bckArrowKeysflag = false;
            }
            else if (m_bckArrowKeysflag == false && m_bckArrowKeysChecked == false)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");
            }
        }

        /// Custom Effect 중에서 Index 삭제/변경 값 갱신.
        private void shiftIndex(int iIndex)
        {
            // Shifts the ini "List View" entries down by one after the entry at zero-based iIndex
            // is removed. Those keys are one-based, so iIndex 0 corresponds to "Index1".
            string sIndex;
            string[] sGroup = new string[8] { "Group_Static", "Group_Breath", "Group_Colorcycle", "Group_Wave", "Group_Ripple", "Group_Reactive", "Group_Starrynight", "Group_Quicksand" };
            int iDeletedIndex = 0;
            int iGroup = 0;

            int iCountIndex = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            // This value is read before the loop below overwrites the key, and it is then matched
            // against each cell's effect.
            iDeletedIndex = Convert.ToInt32(IniHelper.getInstance().getCEProfile("List View", "Index" + (iIndex + 1))); // 삭제된 Index번호 가져옴.

            // ini의 LitView의 index값을 삭제된 값 다음부터 갱신.
            string sEffectindex;
            // Each key takes the value of the key after it. Example: iIndex 1 with a count of 4
            // copies Index3 into Index2, Index4 into Index3 and Index5 into Index4. The stored
            // count itself is not changed here.
            for (int i = iIndex; i < iCountIndex; i++)
            {
                sEffectindex = IniHelper.getInstance().getCEProfile("List View", "Index" + (i+2)); // 삭제된 Index 다음 Value를 가져옴.
                IniHelper.getInstance().setCEProfile("List View", "Index" + (i + 1), sEffectindex); // 가져온 Index번호를 현재 위치에 세팅.
            }

            // m_customEffectInfo에 LitView의 index값을 삭제된 값 다음부터 갱신.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // For each cell whose effect equals the removed value, the group number comes
                    // from the first nonzero group field, in the order Static, Breath, Colorcycle,
                    // Wave, Ripple, Reactive, Starrynight, Quicksand. When several cells match, a
                    // later cell with a nonzero field replaces the value found earlier.
                    if (iDeletedIndex == Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strEffect)) // 이번에 삭제된 Index이면..
                    {   
                        //delete 된 group 이름 찾기
                        if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static) != 0)
                            iGroup = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static);
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath) != 0)
                            iGroup = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath);
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle) != 0)
                            iGroup = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle);
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave) != 0)
                            iGroup = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave);
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple) != 0)
                            iGroup = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple);
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive) != 0)
                            iGroup = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive);
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight) != 0)
                            iGroup = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight);
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand) != 0)
                            iGroup = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand);
                     }
                }
            }
        }

        // lvEffect 에 Select 된 Item이 무었인지 찾아냄
        private int m_Effect()
        {
            // Maps the selected lvEffect entry to an effect number by testing whether its text
            // contains each effect's name in the current language. The names are looked up on
            // every call, so a change of language takes effect immediately. SelectedValue must be
            // non-null.
            string sStatic = MultiLang.getInstance().getLanguageString((MainPage.getInstance().m_iLanguageCode), "Static");
            string sBreathing = MultiLang.getInstance().getLanguageString((MainPage.getInstance().m_iLanguageCode), "Breathing");
            string sColor_cycle = MultiLang.getInstance().getLanguageString((MainPage.getInstance().m_iLanguageCode), "Color Cycle");
            string sWave = MultiLang.getInstance().getLanguageString((MainPage.getInstance().m_iLanguageCode), "Wave");
            string sRipple = MultiLang.getInstance().getLanguageString((MainPage.getInstance().m_iLanguageCode), "Ripple");
            string sReactive = MultiLang.getInstance().getLanguageString((MainPage.getInstance().m_iLanguageCode), "Reactive");
            string sStarry_night = MultiLang.getInstance().getLanguageString((MainPage.getInstance().m_iLanguageCode), "Starry Night");
            string sQuicksand = MultiLang.getInstance().getLanguageString((MainPage.getInstance().m_iLanguageCode), "Quicksand");
            string sCurrent = MultiLang.getInstance().getLanguageString((MainPage.getInstance().m_iLanguageCode), "Current");
            string sRain_drop = MultiLang.getInstance().getLanguageString((MainPage.getInstance().m_iLanguageCode), "Rain Drop");

            // The tests run in this fixed order and the first match wins, which matters if one
            // localized name contains another. The returned numbers do not follow the test order:
            // Reactive gives 3, Wave 4 and Ripple 5.
            if (lvEffect.SelectedValue.ToString().Contains(sStatic))
                return 0;
            else if (lvEffect.SelectedValue.ToString().Contains(sBreathing))
                return 1;
            else if (lvEffect.SelectedValue.ToString().Contains(sColor_cycle))
                return 2;
            else if (lvEffect.SelectedValue.ToString().Contains(sWave))
                return 4;
            else if (lvEffect.SelectedValue.ToString().Contains(sRipple))
                return 5;
            else if (lvEffect.SelectedValue.ToString().Contains(sReactive))
                return 3;
            else if (lvEffect.SelectedValue.ToString().Contains(sStarry_night))
                return 6;
            else if (lvEffect.SelectedValue.ToString().Contains(sQuicksand))
                return 7;
            else if(lvEffect.SelectedValue.ToString().Contains(sCurrent))
                return 8;
            else if (lvEffect.SelectedValue.ToString().Contains(sRain_drop))
                return 9;

            // Text that matches no name falls back to 0, the same result as Static, so callers
            // cannot tell the two cases apart.
            return 0;
        }

        //color pattern slide를 눌렀을 때, 보이는 slide 발생하는 것
        private void ColorPatternSlide(int iSelected, byte bColorR, byte bColorG, byte bColorB,double dpCavas)
        {
            // Builds the Wave color bar for pattern iSelected, from 0 (mono) to 4 (spectrum).
            // CreateRadioBtn places the marker buttons first, then stops are appended to
            // linearBrush[iSelected], and that brush fills the RectSlider element inside
            // sliderColorBar_Wave's template. Values outside 0 to 4 do nothing.
            switch (iSelected)
            {
                case 0: // [1] Mono Color
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // GradientStops.Add appends, so the brush ends up with these stops plus any it
                    // held before the call. A brush with a single stop paints one solid color.
                    linearBrush[0].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 0), 0));
                    // FindName finds RectSlider only after the slider's template has been applied.
                    // Otherwise the as-cast yields null and setting Fill throws.
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[0];

                    // count was just set by CreateRadioBtn to the number of buttons it added: 1
                    // here and 3 in the two-color case. Only these two cases save slider info.
                    SaveColorSliderInfo(count, bColorR, bColorG, bColorB, 0);                    
                    break;

                case 1: // [2] Two Color
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 0), 0));
                    linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(255, 255, 0), 0.31));
                    linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(3, 94, 22), 1));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;

                    SaveColorSliderInfo(count, bColorR, bColorG, bColorB, 0);

                     rect.Fill = linearBrush[1];
                    break;

                case 2: // [3] Three Color
 
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // These stop colors are the same as the marker colors CreateRadioBtn sets for
                    // case 2, but the two lists are written separately, so a color change needs
                    // both edits.
                    linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(13, 0, 175), 0));
                    linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(255, 4, 0), 0.31));
                    linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(255, 248, 0), 1));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[2];
                    break;

                case 3: // [4] Four Color

                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(249, 230, 0), 0));
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(112, 25, 107), 0.26));
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(251, 124, 1), 0.48));
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(0, 40, 116), 1));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[3];
                    break;

                case 4: // [5] Spectrum

                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Seven stops at steps of 0.17 (0, 0.17 up to 0.85, then 1). CreateRadioBtn
                    // adds seven markers for this case, with colors written out separately there.
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 16), 0));
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(232, 0, 255), 0.17));
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 2, 255), 0.34));
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(00, 255, 249), 0.51));
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 255, 8), 0.68));
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(222, 255, 0), 0.85));
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(255, 20, 0), 1));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[4];
                    break;
            }
        }

        //color pattern slide를 눌렀을 때, 보이는 slide 발생하는 것
        private void ColorPatternSlide_Ripple(int iSelected, byte bColorR, byte bColorG, byte bColorB, double dpCavas)
        {
            // Follows the same flow as ColorPatternSlide, but for the Ripple bar. Markers come
            // from CreateRadioBtn_Ripple, and stops go into linearBrush_Ripple[iSelected] before
            // it fills RectSlider in sliderColorBar_Ripple's template.
            switch (iSelected)
            {
                case 0: // [1] Mono Color
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);

                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 0), 0));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[0];

                    // Passes the shared count field as it stands after CreateRadioBtn_Ripple
                    // returns.
                    SaveColorSliderInfo(count, bColorR, bColorG, bColorB, 0);
                   break;

                case 1: // [2] Two Color
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[1].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 0), 0));
                    // This two-color brush has two stops, at offsets 0 and 1, where the Wave
                    // version has three.
                    linearBrush_Ripple[1].GradientStops.Add(new GradientStop(Color.FromRgb(3, 94, 22), 1));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;

                    SaveColorSliderInfo(count, bColorR, bColorG, bColorB, 0);
                    rect.Fill = linearBrush_Ripple[1];
                    break;

                case 2: // [3] Three Color
 
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb(13, 0, 175), 0));
                    linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb(255, 4, 0), 0.31));
                    linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb(255, 248, 0), 1));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[2];
                    break;

                case 3: // [4] Four Color

                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(249, 230, 0), 0));
                    linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(112, 25, 107), 0.26));
                    linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(251, 124, 1), 0.48));
                    linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(0, 40, 116), 1));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[3];
                    break;

                case 4: // [5] Spectrum

                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 16), 0));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(232, 0, 255), 0.17));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 2, 255), 0.34));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(00, 255, 249), 0.51));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 255, 8), 0.68));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(222, 255, 0), 0.85));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(255, 20, 0), 1));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[4];
                    break;
            }
        }

        // color pattern 버튼 생성
        #region //-------------------------------------------------------slider에 radiobtn 생성-------------------------------------------------------//
        private void CreateRadioBtn(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            // Adds the marker radio buttons for pattern iNum to PatternWaveCanvas, each 15 wide
            // and 20 high, styled from the rbbtnColorBar resource and wired to OnChecked and
            // PreviewMouseDown. It reuses the elements already held in rbbtnColorBar, so iNum 4
            // needs at least seven of them.
            try
            {
                // count is reset first and raised after each button is added, so it ends as the
                // number of buttons placed: 1, 3, 3, 4 or 7 for iNum 0 to 4. If an exception stops
                // the loop, count holds how many were added before it. Any other iNum leaves count
                // at 0.
                count = 0;

                switch (iNum)
                {//-------------------------------------------------------Mono-------------------------------------------------------//
                    #region //-------------------------------------------------------Mono-------------------------------------------------------//
                    case 0:
                        //--------------------------- 1---------------------------
                        rbbtnColorBar[0].Visibility = Visibility.Visible;
                        rbbtnColorBar[0].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[0].Height = 20;
                        rbbtnColorBar[0].Width = 15;
                        Canvas.SetLeft(rbbtnColorBar[0], 40);
                        rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        rbbtnColorBar[0].Checked += OnChecked;
                        rbbtnColorBar[0].PreviewMouseDown += PreviewMouseDown;
                        // A WPF element can have only one parent panel, so these buttons must not
                        // already be in a panel when this runs. Otherwise Add throws and the catch
                        // below logs it.
                        PatternWaveCanvas.Children.Add(rbbtnColorBar[0]);
                        count = 1;
                        break;
                    #endregion
                    //-------------------------------------------------------Two-------------------------------------------------------//
                    #region //-------------------------------------------------------Two-------------------------------------------------------//
                    case 1:
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            // Three markers 55 apart, at x = 10, 65 and 120. The two-color pattern
                            // still gets three markers, matching the three stops that
                            // ColorPatternSlide gives its brush.
                            Canvas.SetLeft(rbbtnColorBar[i], 10 + i * 55);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 255, 0));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(3, 94, 22));
                            rbbtnColorBar[i].Checked += OnChecked;
                            rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;      
                        }
                        break;
                    #endregion
                    //-------------------------------------------------------Three-------------------------------------------------------//
                    #region //-------------------------------------------------------Three-------------------------------------------------------//
                    case 2:
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            Canvas.SetLeft(rbbtnColorBar[i], 10 + i * 55);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(13, 0, 175));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 4, 0));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 248, 0));
                            rbbtnColorBar[i].Checked += OnChecked;
                            rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    #endregion
                    //-------------------------------------------------------Four-------------------------------------------------------//
                    #region //-------------------------------------------------------Four-------------------------------------------------------//
                    case 3:
                        for (int i = 0; i < 4; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            // Four markers 41 apart, at x = 0, 41, 82 and 123.
                            Canvas.SetLeft(rbbtnColorBar[i], 0 + i * 41);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(249, 230, 0));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(112, 25, 107));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(251, 124, 1));
                            else if (i == 3)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0, 40, 116));
                            rbbtnColorBar[i].Checked += OnChecked;
                            rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    #endregion
                    //-------------------------------------------------------Spectrum-------------------------------------------------------//
                    #region //-------------------------------------------------------Spectrum-------------------------------------------------------//
                    case 4:
                        for (int i = 0; i < 7; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            // Seven markers about 21.8 apart, at x = 0, 21.8, 43.6 and so on up to
                            // 130.8 for i = 6.
                            Canvas.SetLeft(rbbtnColorBar[i], 0 + i * 21.799999999999997);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 0, 16));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(232, 0, 255));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0, 2, 255));
                            else if (i == 3)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0, 255, 249));
                            else if (i == 4)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0, 255, 8));
                            else if (i == 5)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(233, 255, 0));
                            else if (i == 6)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 20, 0));
                            rbbtnColorBar[i].Checked += OnChecked;
                            rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    #endregion
                }
            }
            catch(Exception e)
            {
                // Any failure is only written to the debug output and nothing is rethrown, so
                // callers continue with whatever buttons and count were set before it.
                OutputDebugString("[Bribetor][Lighting][CreaterbBtn] Exception: " + e.Message.ToString());                     
            }
        }
        #endregion

    }
}
