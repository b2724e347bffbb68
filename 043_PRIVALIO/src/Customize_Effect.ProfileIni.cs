/*
 * Resets a profile's per-key custom effects, writes gaming-preset checkbox states and list-view
 * entries to the INI profile, turns the selected effect list item into an effect code, and builds
 * the wave pattern colour bar with its radio buttons. Per-key settings live in one flat list of
 * COL*8 entries, read at position 8*iKeyCount + j by both CEDefault and shiftIndex.
 * ColorPatternSlide calls CreateRadioBtn first and then fills the matching gradient brush, so one
 * pattern number (0 to 3) drives both the buttons and the bar. All persistence goes through
 * IniHelper, and CEDefault also writes the XML profile.
 */
using System;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Management;
using System.Security.Principal;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls.Primitives;

namespace PRIVALIO
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Clears every key slot's effect to "999" in both the INI file and memory, then saves the
        /// whole m_customEffectInfo to the XML profile at MainPage's current profile index. The INI
        /// and the XML end up agreeing on "999" for every slot.
        /// </summary>
        public void CEDefault()
        {
            // Creates the container on first use so the list checks below never dereference null.
            if (m_customEffectInfo == null)
                m_customEffectInfo = new CustomEffectInfo();

            // Only a null list is rebuilt, so an existing list is kept as it is. The reset loop
            // below needs at least COL*8 entries in it.
            if (m_customEffectInfo.customEffectSettings == null)
            {
                m_customEffectInfo.customEffectSettings = new List<CustomEffectSettings>();

                // Builds COL groups of 8 entries, so a key's slots sit side by side in the flat
                // list.
                for (int iKeyCount = 0; iKeyCount < COL; ++iKeyCount)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        CustomEffectSettings customEffectSettings = new CustomEffectSettings();      //動態生成   
                        m_customEffectInfo.customEffectSettings.Add(customEffectSettings);
                    }
                }
            }

            for (int iKeyCount = 0; iKeyCount < COL; ++iKeyCount)
            {
                for (int j = 0; j < 8; j++)
                {
                    // The flat position of key iKeyCount, slot j is 8*iKeyCount + j. For example,
                    // key 2, slot 3 is entry 19. Convert.ToInt32 returns 0 for a null string and
                    // throws FormatException for text that is not a number.
                    int userValue = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * iKeyCount) + j].strEffect);
                    // Only slots that are not already "999" are written. This skips INI writes for
                    // untouched slots, and the section name for key 2, slot 3 is
                    // "KeyAssignment-2,3".
                    if (userValue != 999)
                    {
                        IniHelper.getInstance().setCEProfile("KeyAssignment-" + iKeyCount + "," + j, "Effect", "999");
                        m_customEffectInfo.customEffectSettings[(8 * iKeyCount) + j].strEffect = "999";
                    }
                }
            }

            // XML
            XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, m_customEffectInfo);
        }

        /// <summary>
        /// Saves the six gaming-preset checkboxes (All and Zone1 to Zone5) under the
        /// "GamingPresets" section. For each one, a set pending flag writes the 1-based key number
        /// and clears the flag, so it fires once. With no flag and the box unchecked, it writes
        /// "0". With no flag but the box checked, the stored value is left unchanged. For example,
        /// iKeyCount 0 with m_bckZone2flag set stores ckZone2 = "1".
        /// </summary>
        private void GamePresetini(int iKeyCount)
        {
            // The six blocks are independent, so any number of entries can be written in one call.
            // Their order does not matter.
            if (m_bckAllflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", (iKeyCount + 1).ToString());
                m_bckAllflag = false;
            }
            else if (!m_bckAllflag && !m_bckAllChecked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
            }

            if (m_bckZone1flag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone1", (iKeyCount + 1).ToString());
                m_bckZone1flag = false;
            }
            else if (!m_bckZone1flag && !m_bckZone1Checked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone1", "0");
            }

            if (m_bckZone2flag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone2", (iKeyCount + 1).ToString());
                m_bckZone2flag = false;
            }
            else if (!m_bckZone2flag && !m_bckZone2Checked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone2", "0");
            }

            if (m_bckZone3flag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone3", (iKeyCount + 1).ToString());
                m_bckZone3flag = false;
            }
            else if (!m_bckZone3flag && !m_bckZone3Checked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone3", "0");
            }

            if (m_bckZone4flag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone4", (iKeyCount + 1).ToString());
                m_bckZone4flag = false;
            }
            else if (!m_bckZone4flag && !m_bckZone4Checked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone4", "0");
            }

            if (m_bckZone5flag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone5", (iKeyCount + 1).ToString());
                m_bckZone5flag = false;
            }
            else if (!m_bckZone5flag && !m_bckZone5Checked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone5", "0");
            }
        }

        /// <summary>
        /// Removes the list-view entry at 0-based position iIndex by moving every later "IndexN"
        /// value down one place. It then scans all key slots that used the removed effect number
        /// and reads that slot's group value.
        /// </summary>
        private void shiftIndex(int iIndex)
        {
            string Index;
            int iIndexNum = 0;
            int iNewIndex = 0;
            int iCount = 0;

            string[] groupName = new string[4] { "Group_Static", "Group_Breath", "Group_Colorcycle", "Group_Wave" };

            // "Group Listview Count" bounds the shift loop, and each "IndexN" key is 1-based.
            iCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            // The effect number is read before the shift so it is captured before the copy loop
            // overwrites its key.
            iIndexNum = Convert.ToInt32(IniHelper.getInstance().getCEProfile("List View", "Index" + (iIndex + 1)));

            // Each step copies Index(i+2) into Index(i+1). For example, with iIndex 1 and iCount
            // 4, the loop sets Index2 from Index3, Index3 from Index4, and Index4 from Index5,
            // which drops the old Index2 value.
            for (int i = (int)iIndex; i < iCount; ++i)
            {
                Index = IniHelper.getInstance().getCEProfile("List View", "Index" + ((i + 1) + 1));
                IniHelper.getInstance().setCEProfile("List View", "Index" + (i + 1), Index);
            }

            for (int iKeyCount = 0; iKeyCount < COL; ++iKeyCount)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Matches every slot whose effect equals the removed entry's number. Slots are
                    // addressed as 8*iKeyCount + j, as in CEDefault.
                    if (iIndexNum == Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * iKeyCount) + j].strEffect))
                    {
                        // The group fields are checked in the order Static, Breath, Colorcycle,
                        // Wave, and the first nonzero one is taken. A slot with all four at 0
                        // leaves iNewIndex unchanged.
                        if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * iKeyCount) + j].strGroup_Static) != 0)
                            iNewIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * iKeyCount) + j].strGroup_Static);

                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * iKeyCount) + j].strGroup_Breath) != 0)
                            iNewIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * iKeyCount) + j].strGroup_Breath);

                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * iKeyCount) + j].strGroup_Colorcycle) != 0)
                            iNewIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * iKeyCount) + j].strGroup_Colorcycle);

                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * iKeyCount) + j].strGroup_Wave) != 0)
                            iNewIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * iKeyCount) + j].strGroup_Wave);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the selected effect list item to an effect code by comparing its text with the
        /// localized names for the current MainPage language: Static is 0, Breathing is 1, Color
        /// Cycle is 2 and Wave is 4. Any other text returns 0.
        /// </summary>
        private int m_Effect()
        {
            string strStatic = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static");
            string strBreathing = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing");
            string strColorCycle = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle");
            string strWave = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave");

            // Contains is a substring test, so the checks run in a fixed order and the first match
            // wins. An item whose text holds both "Static" and "Wave" returns 0.
            if (lvEffect.SelectedValue.ToString().Contains(strStatic))
                return 0;
            else if (lvEffect.SelectedValue.ToString().Contains(strBreathing))
                return 1;
            else if (lvEffect.SelectedValue.ToString().Contains(strColorCycle))
                return 2;
            else if (lvEffect.SelectedValue.ToString().Contains(strWave))
                return 4;
            else
                return 0;
        }

        /// <summary>
        /// Shows the wave colour pattern for iSelected. For patterns 0 to 3 it first places 2, 3, 4
        /// or 5 radio buttons, then adds gradient stops to linearBrush[iSelected] and paints the
        /// slider bar with that brush. Any other value does nothing.
        /// </summary>
        private void ColorPatternSlide(int iSelected, byte bColorR, byte bColorG, byte bColorB, double dpCavas)
        {
            switch (iSelected)
            {
                // Pattern 0 is a two-stop gradient from (255,170,0) at the left edge to (78,0,153)
                // at the right, the same colours as its two buttons.
                case 0:
                    CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    linearBrush[0].GradientStops.Add(new GradientStop(Color.FromRgb(255, 170, 0), 0.0));
                    linearBrush[0].GradientStops.Add(new GradientStop(Color.FromRgb(78, 0, 153), 1.0));
                    // The bar rectangle is the element named "RectSlider" inside
                    // sliderColorBar_Wave's control template, so the template has to be applied
                    // before this lookup can find it.
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[0];
                    break;
                // Pattern 1 has three evenly spaced stops at 0, 0.5 and 1.0, matching its three
                // buttons at 0, 62.5 and 125.
                case 1:
                    CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(254, 190, 63), 0.0));
                    linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(254, 63, 125), 0.5));
                    linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(249, 29, 29), 1.0));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[1];
                    break;
                // Pattern 2 alternates two colours at offsets 0, 0.3, 0.6 and 1.0.
                case 2:
                    CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(254, 74, 63), 0.0));
                    linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(65, 0, 255), 0.3));
                    linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(254, 74, 63), 0.6));
                    linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(65, 0, 255), 1.0));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[2];
                    break;
                // Pattern 3 spreads five colours at quarter steps. This gives the rainbow-like bar
                // used with five buttons.
                case 3:
                    CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(200, 0, 255), 0.0));
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(0, 118, 255), 0.25));
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(0, 250, 255), 0.5));
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(255, 242, 0), 0.75));
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(255, 62, 0), 1.0));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[3];
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets up iNum+2 colour radio buttons on PatternWaveCanvas, spaced evenly across 125
        /// units. The steps are 125, 62.5, 41.6 and 31.25 for 2, 3, 4 and 5 buttons, so the last
        /// button always sits at about 125. All buttons share one GroupName, so only one can be
        /// checked at a time.
        /// </summary>
        private void CreateRadioBtn(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            try
            {
                // count starts at 0 and ends at the number of buttons placed in this call. If an
                // exception stops the loop, it holds the number placed before the failure.
                count = 0; // 將 Count 重置

                switch (iNum)
                {
                    case 0:
                        for (int i = 0; i < 2; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            // The "rbbtnColorBar" style is found through FindResource. That call
                            // throws if the resource is missing, and the catch below would then
                            // stop setup for the remaining buttons.
                            rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // The left offset is i*125, so the two buttons sit at 0 and 125, at
                            // the gradient's two ends.
                            Canvas.SetLeft(rbbtnColorBar[i], 0 + (i * 125));

                            if (i == 0)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 170, 0));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(78, 0, 153));

                            // OnChecked and PreviewMouseDown are attached to each button as it is
                            // set up, so every visible colour stop reacts to checking and
                            // clicking.
                            rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);

                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);

                            // count = i + 1 updates after each button is added, so it always
                            // equals the number of buttons added so far.
                            count = i + 1;
                        }
                        break;

                    case 1:
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // For three buttons the step is 62.5, which places them at 0, 62.5 and
                            // 125.
                            Canvas.SetLeft(rbbtnColorBar[i], 0 + (i * 62.5));

                            if (i == 0)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(254, 190, 63));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(254, 63, 125));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(249, 29, 29));

                            rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);

                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);

                            count = i + 1;
                        }
                        break;

                    case 2:
                        for (int i = 0; i < 4; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // For four buttons the step is 41.6, which places them at about 0,
                            // 41.6, 83.2 and 124.8.
                            Canvas.SetLeft(rbbtnColorBar[i], 0 + (i * 41.6));

                            if (i == 0)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(254, 73, 63));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(65, 0, 255));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(254, 73, 63));
                            else if (i == 3)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(65, 0, 255));

                            rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);

                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);

                            count = i + 1;
                        }
                        break;

                    case 3:
                        for (int i = 0; i < 5; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // For five buttons the step is 31.25, which places them at 0, 31.25,
                            // 62.5, 93.75 and 125.
                            Canvas.SetLeft(rbbtnColorBar[i], 0 + (i * 31.25));

                            if (i == 0)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(200, 0, 255));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0, 118, 255));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0, 250, 255));
                            else if (i == 3)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 242, 0));
                            else if (i == 4)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 62, 0));

                            rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);

                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);

                            count = i + 1;
                        }

                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are written to the debug output with a "[PRIVALIO][Lighting]" prefix
                // and are not passed on, so ColorPatternSlide still goes on to paint the bar.
                OutputDebugString("[PRIVALIO][Lighting][CreaterbBtn] Exception: " + ex.Message.ToString());
            }
        }
    }
}
