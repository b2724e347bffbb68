/*
 * Turns the draggable color-stop buttons on the Wave and Ripple pattern canvases into stored
 * settings for the selected effect, and rebuilds those buttons from the settings.
 * waveColorPatternData and RippleColorPatternData read each button's Canvas.Left and sort the
 * buttons left to right. They then write up to seven RGB stops and byte positions into
 * m_settings[lvEffect.SelectedIndex], and copy one color into the "Lighting" section through
 * IniHelper. ColorPattern_LoadProfile goes the other way: it maps a stored position p back to
 * Canvas.Left p / 100 * 154, so a saved 50 reloads at 77 and saves again as 50. The two RBtnColor
 * methods repaint the checked button from the R, G and B controls, and like the loader they then
 * refresh the gradient through LineBrushSlider or LineBrushSlider_Ripple.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace ZALDENIX
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Saves only while the Single wave option is checked; otherwise m_settings is left as it
        /// was. Slots are filled in left-to-right order of X, not by button index, so button 3
        /// dragged to the far left becomes slot 0.
        /// </summary>
        private void waveColorPatternData() // Dragdrop配置用
        {
            if (RbtnSingle_Wave.IsChecked == true)
            {    // Single模式啟動將Flags設為0                                           
                m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;

                // cc has room for seven X values, so the loop below expects the canvas to hold at
                // most seven children.
                System.Windows.Media.Color[] SeparateColor = new System.Windows.Media.Color[7];
                Brush color;
                double[] cc = new double[7];
                List<double> colorLeftSum = new List<double>();
                // 把rbbtnColorBar的X代入List中
                for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
                {
                    cc[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    colorLeftSum.Add(cc[i]);
                }
                // 排序cc後，並把X值按照cc的排序整理好
                var q = colorLeftSum
                        .Select((x, i) => new KeyValuePair<double, double>(x, i))
                        .OrderBy(x => x.Key)
                        .ToList();
                // sortX holds the X values in ascending order and sortTag holds the original
                // button index of each, stored as a double. For example, lefts [120, 10, 60] give
                // sortX [10, 60, 120] and sortTag [1, 2, 0]. OrderBy is stable, so buttons with
                // equal X keep their index order.
                var sortX = q.Select(x => x.Key).ToList();
                var sortTag = q.Select(x => x.Value).ToList();

                // 將以上整理好的XX值和xxTag值依順序代入ColorData[]中
                for (int i = 0; i < 7; i++)
                {
                    // A lone stop is pinned to position 255 and takes button 0's color directly,
                    // because with one child the sort can only yield index 0.
                    if (PatternWaveCanvas.Children.Count == 1 && i == 0)
                    {
                        m_settings[lvEffect.SelectedIndex].SeparateLocation[0] = 255;
                        color = rbbtnColorBar[0].Background;
                        // If the Background is not a SolidColorBrush, this slot's stored color
                        // keeps its old value and nothing is written to the ini.
                        if (color is SolidColorBrush)
                        {
                            // The color is sent through its text form and parsed back. Only R, G
                            // and B are kept, so alpha is dropped.
                            String brushStr = ((SolidColorBrush)color).Color.ToString();
                            SeparateColor[0] = (Color)ColorConverter.ConvertFromString(brushStr);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[0, 0] = Convert.ToByte(SeparateColor[0].R);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[0, 1] = Convert.ToByte(SeparateColor[0].G);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[0, 2] = Convert.ToByte(SeparateColor[0].B);

                            // The ini keys are overwritten for every filled slot. After the loop
                            // they hold the color of the rightmost stop (slot count-1), provided
                            // its brush is solid.
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", SeparateColor[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", SeparateColor[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", SeparateColor[0].B.ToString());
                        }
                    }   // Canvas超過Pattern數會出錯 所以依Index輸出所點選的物件 因滑鼠會Capture 故不會出錯
                    else if (PatternWaveCanvas.Children.Count <= i)
                    {
                        // Slots past the number of buttons are reset to black at position 255, so
                        // a shorter pattern leaves no stale stops behind.
                        m_settings[lvEffect.SelectedIndex].SeparateLocation[i] = 255;
                        m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0] = 0;
                        m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1] = 0;
                        m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2] = 0;

                        // Black is written to the ini only when the canvas is empty; otherwise the
                        // keys keep the last filled stop's color.
                        if (PatternWaveCanvas.Children.Count == 0)
                        {
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());
                        }
                    }
                    else if (PatternWaveCanvas.Children.Count > i)
                    {
                        // sortTag[i] turns the slot rank back into the index of the button at that
                        // X rank.
                        color = rbbtnColorBar[Convert.ToInt32(sortTag[i])].Background;
                        if (color is SolidColorBrush)
                        {
                            String brushStr = ((SolidColorBrush)color).Color.ToString();
                            SeparateColor[i] = (Color)ColorConverter.ConvertFromString(brushStr);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0] = Convert.ToByte(SeparateColor[i].R);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1] = Convert.ToByte(SeparateColor[i].G);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2] = Convert.ToByte(SeparateColor[i].B);

                            IniHelper.getInstance().setProfile("Lighting", "ColorR", SeparateColor[i].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", SeparateColor[i].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", SeparateColor[i].B.ToString());
                        }
                    }
                }
                // Positions are taken from X only for the first count-1 stops; the last stop is
                // always set to 255. With zero or one child this loop does not run, and the 255
                // written in the loop above stands.
                for (int i = 0; i < PatternWaveCanvas.Children.Count - 1; i++)
                {
                    // ColorPattern的Color位置有限制不得小於0
                    if (sortX[i] < 0)
                    {
                        sortX[i] = 0;
                    }
                    // X is scaled so that 154 maps to 100. X 77 gives 50, and X 100 gives 64.94,
                    // which Convert.ToByte rounds to 65. Convert.ToByte throws OverflowException
                    // for results above 255, which any X over about 392.7 would produce.
                    double c2 = sortX[i] * 100 / 154;
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[i] = Convert.ToByte(c2);
                    // This is set again on every pass with the same value, and marks the rightmost
                    // stop as the end of the pattern.
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[PatternWaveCanvas.Children.Count - 1] = 255;
                }
            }
        }
        /// <summary>
        /// Does the same conversion as waveColorPatternData, but for PatternRippleCanvas,
        /// rbbtnColorBar_Ripple and the _Ripple arrays, and it is gated by RbtnSingle_Ripple. It
        /// writes the same "Lighting" ColorR/G/B keys as the wave path, so whichever method runs
        /// last decides their values.
        /// </summary>
        private void RippleColorPatternData() // Dragdrop配置用
        {
            if (RbtnSingle_Ripple.IsChecked == true)
            {    // Single模式啟動將Flags設為0                                           
                m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;

                System.Windows.Media.Color[] SeparateColor = new System.Windows.Media.Color[7];
                Brush color;
                double[] cc = new double[7];
                List<double> colorLeftSum = new List<double>();
                // 把rbbtnColorBar_Ripple的X代入List中
                for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
                {
                    // cc can hold only seven entries, so more than seven ripple buttons on the
                    // canvas would overrun it.
                    cc[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                    colorLeftSum.Add(cc[i]);
                }
                // 排序cc後，並把X值按照cc的排序整理好
                var q = colorLeftSum
                        .Select((x, i) => new KeyValuePair<double, double>(x, i))
                        .OrderBy(x => x.Key)
                        .ToList();
                var sortX = q.Select(x => x.Key).ToList();
                // Works as in the wave path: lefts [30, 5] give sortX [5, 30] and sortTag [1, 0].
                var sortTag = q.Select(x => x.Value).ToList();

                // 將以上整理好的XX值和xxTag值依順序代入ColorData[]中
                for (int i = 0; i < 7; i++)
                {
                    // A single ripple stop goes to position 255 with button 0's color, the same as
                    // a single wave stop.
                    if (PatternRippleCanvas.Children.Count == 1 && i == 0)
                    {
                        m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[0] = 255;
                        color = rbbtnColorBar_Ripple[0].Background;
                        if (color is SolidColorBrush)
                        {
                            String brushStr = ((SolidColorBrush)color).Color.ToString();
                            SeparateColor[0] = (Color)ColorConverter.ConvertFromString(brushStr);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0, 0] = Convert.ToByte(SeparateColor[0].R);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0, 1] = Convert.ToByte(SeparateColor[0].G);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0, 2] = Convert.ToByte(SeparateColor[0].B);

                            IniHelper.getInstance().setProfile("Lighting", "ColorR", SeparateColor[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", SeparateColor[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", SeparateColor[0].B.ToString());
                        }
                    }   // Canvas超過Pattern數會出錯 所以依Index輸出所點選的物件 因滑鼠會Capture 故不會出錯
                    else if (PatternRippleCanvas.Children.Count <= i)
                    {
                        // Unused ripple slots are reset to black at 255 so that fewer stops than
                        // before leave no old data.
                        m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[i] = 255;
                        m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 0] = 0;
                        m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 1] = 0;
                        m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 2] = 0;

                        if (PatternRippleCanvas.Children.Count == 0)
                        {
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());
                        }
                    }
                    else if (PatternRippleCanvas.Children.Count > i)
                    {
                        // The button at X rank i supplies slot i's color.
                        color = rbbtnColorBar_Ripple[Convert.ToInt32(sortTag[i])].Background;
                        if (color is SolidColorBrush)
                        {
                            String brushStr = ((SolidColorBrush)color).Color.ToString();
                            SeparateColor[i] = (Color)ColorConverter.ConvertFromString(brushStr);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 0] = Convert.ToByte(SeparateColor[i].R);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 1] = Convert.ToByte(SeparateColor[i].G);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 2] = Convert.ToByte(SeparateColor[i].B);

                            IniHelper.getInstance().setProfile("Lighting", "ColorR", SeparateColor[i].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", SeparateColor[i].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", SeparateColor[i].B.ToString());
                        }
                    }
                }

                // Only the first count-1 ripple positions come from X; the rightmost is forced to
                // 255.
                for (int i = 0; i < PatternRippleCanvas.Children.Count - 1; i++)
                {
                    // ColorPattern的Color位置有限制不得小於0
                    if (sortX[i] < 0)
                    {
                        sortX[i] = 0;
                    }
                    // Uses the same 154-to-100 scaling as the wave path: X 154 gives 100, and
                    // results above 255 make Convert.ToByte throw.
                    double c2 = sortX[i] * 100 / 154;
                    m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[i] = Convert.ToByte(c2);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[PatternRippleCanvas.Children.Count - 1] = 255;
                }
            }
        }
        /// <summary>
        /// Paints only the first checked button in index order 0 to 6 with the current R, G and B
        /// control values, then redraws the wave gradient through LineBrushSlider. If no button is
        /// checked, nothing changes. Each getValue result goes through Convert.ToByte, so it must
        /// lie between 0 and 255.
        /// </summary>
        private void waveColorPatternRBtnColor() // Dragdrop配置用
        {
            if (rbbtnColorBar[0].IsChecked == true)
            {
                // A new brush replaces the old one, so the stored colors change only when
                // waveColorPatternData next reads this Background.
                rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Wave.getValue())), (Convert.ToByte(ucColorG_Wave.getValue())), (Convert.ToByte(ucColorB_Wave.getValue()))));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[1].IsChecked == true)
            {
                rbbtnColorBar[1].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Wave.getValue())), (Convert.ToByte(ucColorG_Wave.getValue())), (Convert.ToByte(ucColorB_Wave.getValue()))));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[2].IsChecked == true)
            {
                rbbtnColorBar[2].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Wave.getValue())), (Convert.ToByte(ucColorG_Wave.getValue())), (Convert.ToByte(ucColorB_Wave.getValue()))));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[3].IsChecked == true)
            {
                rbbtnColorBar[3].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Wave.getValue())), (Convert.ToByte(ucColorG_Wave.getValue())), (Convert.ToByte(ucColorB_Wave.getValue()))));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[4].IsChecked == true)
            {
                rbbtnColorBar[4].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Wave.getValue())), (Convert.ToByte(ucColorG_Wave.getValue())), (Convert.ToByte(ucColorB_Wave.getValue()))));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[5].IsChecked == true)
            {
                rbbtnColorBar[5].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Wave.getValue())), (Convert.ToByte(ucColorG_Wave.getValue())), (Convert.ToByte(ucColorB_Wave.getValue()))));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[6].IsChecked == true)
            {
                rbbtnColorBar[6].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Wave.getValue())), (Convert.ToByte(ucColorG_Wave.getValue())), (Convert.ToByte(ucColorB_Wave.getValue()))));
                LineBrushSlider();
            }
        }
        /// <summary>
        /// This is the ripple counterpart of waveColorPatternRBtnColor. It reads
        /// ucColorR/G/B_Ripple, paints the first checked rbbtnColorBar_Ripple button, and refreshes
        /// through LineBrushSlider_Ripple.
        /// </summary>
        private void RippleColorPatternRBtnColor() // Dragdrop配置用
        {
            if (rbbtnColorBar_Ripple[0].IsChecked == true)
            {
                rbbtnColorBar_Ripple[0].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Ripple.getValue())), (Convert.ToByte(ucColorG_Ripple.getValue())), (Convert.ToByte(ucColorB_Ripple.getValue()))));
                LineBrushSlider_Ripple();
            }
            else if (rbbtnColorBar_Ripple[1].IsChecked == true)
            {
                rbbtnColorBar_Ripple[1].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Ripple.getValue())), (Convert.ToByte(ucColorG_Ripple.getValue())), (Convert.ToByte(ucColorB_Ripple.getValue()))));
                LineBrushSlider_Ripple();
            }
            else if (rbbtnColorBar_Ripple[2].IsChecked == true)
            {
                rbbtnColorBar_Ripple[2].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Ripple.getValue())), (Convert.ToByte(ucColorG_Ripple.getValue())), (Convert.ToByte(ucColorB_Ripple.getValue()))));
                LineBrushSlider_Ripple();
            }
            else if (rbbtnColorBar_Ripple[3].IsChecked == true)
            {
                rbbtnColorBar_Ripple[3].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Ripple.getValue())), (Convert.ToByte(ucColorG_Ripple.getValue())), (Convert.ToByte(ucColorB_Ripple.getValue()))));
                LineBrushSlider_Ripple();
            }
            else if (rbbtnColorBar_Ripple[4].IsChecked == true)
            {
                rbbtnColorBar_Ripple[4].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Ripple.getValue())), (Convert.ToByte(ucColorG_Ripple.getValue())), (Convert.ToByte(ucColorB_Ripple.getValue()))));
                LineBrushSlider_Ripple();
            }
            else if (rbbtnColorBar_Ripple[5].IsChecked == true)
            {
                rbbtnColorBar_Ripple[5].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Ripple.getValue())), (Convert.ToByte(ucColorG_Ripple.getValue())), (Convert.ToByte(ucColorB_Ripple.getValue()))));
                LineBrushSlider_Ripple();
            }
            else if (rbbtnColorBar_Ripple[6].IsChecked == true)
            {
                rbbtnColorBar_Ripple[6].Background = new SolidColorBrush(Color.FromRgb((Convert.ToByte(ucColorR_Ripple.getValue())), (Convert.ToByte(ucColorG_Ripple.getValue())), (Convert.ToByte(ucColorB_Ripple.getValue()))));
                LineBrushSlider_Ripple();
            }
        }
        /// <summary>
        /// Rebuilds the pattern buttons for whichever mode the selected lvEffect entry's text
        /// contains, compared against the localized name from MultiLang. Wave is tested first, so
        /// an entry matching both is treated as Wave, and an entry matching neither changes
        /// nothing. PATTERN_COUNT buttons are placed in order from index 0, and PATTERN_CB_INDEX
        /// selects the pattern combo box entry.
        /// </summary>
        private void ColorPattern_LoadProfile(int PATTERN_COUNT, int PATTERN_CB_INDEX) // Dragdrop配置用
        {
            // 左側Combobox用來切換Key的Mode
            if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
            {
                cbColorPattern_Wave.SelectedIndex = PATTERN_CB_INDEX; //PatternMode的Profile
                // The canvas is cleared first so that it ends up holding exactly PATTERN_COUNT
                // buttons. The data methods use that child count as the number of stops.
                PatternWaveCanvas.Children.Clear();
                // 把Key的可拖動Color物件建立出來
                for (int i = 0; i < PATTERN_COUNT; i++)
                {
                    // This reverses the save scaling: a stored 50 gives Left 77, and a stored 255
                    // end stop gives Left 392.7.
                    Canvas.SetLeft(rbbtnColorBar[i], (double)m_settings[lvEffect.SelectedIndex].SeparateLocation[i] / 100 * 154); //上一次關閉設定時Canvas.Left的位置
                    rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                    rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                    // The style is looked up with FindResource, which throws if the
                    // "rbbtnColorBar" key cannot be found.
                    rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                    PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                    // The button is painted from the stored RGB of slot i, which the data methods
                    // wrote in left-to-right order.
                    rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2])));
                    // Each stop's Left and color are passed to lineGradientBrush together with the
                    // current iSelectedRadiobtn; the final argument is 0.
                    lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[i]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2]), 0);
                    // count is a field shared with other members. It grows by one per placed
                    // button and is not reset in this method.
                    count++;
                }
                // The gradient slider is refreshed once, after all the stops are on the canvas.
                LineBrushSlider();
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
            {
                // This is the ripple branch, with the same steps applied to the ripple canvas,
                // combo box and settings.
                cbColorPattern_Ripple.SelectedIndex = PATTERN_CB_INDEX; //PatternMode的Profile
                PatternRippleCanvas.Children.Clear();
                // 把Key的可拖動Color物件建立出來
                for (int i = 0; i < PATTERN_COUNT; i++)
                {
                    // Here the button is added to the canvas before its Left is set, unlike the
                    // wave branch; both orders end with the same Left value.
                    PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);
                    // Uses the same inverse scaling as the wave branch: a stored ripple position
                    // of 100 reloads at Left 154.
                    Canvas.SetLeft(rbbtnColorBar_Ripple[i], (double)m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[i] / 100 * 154); //上一次關閉設定時Canvas.Left的位置
                    rbbtnColorBar_Ripple[i].Checked += new RoutedEventHandler(OnChecked);
                    // Ripple buttons get PreviewMouseDown_Ripple, not the wave handler, so their
                    // presses go to ripple-specific code.
                    rbbtnColorBar_Ripple[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown_Ripple);
                    rbbtnColorBar_Ripple[i].Style = this.FindResource("rbbtnColorBar") as Style;
                    rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 2])));
                    // The ripple gradient is built per stop from the stored ripple color and the
                    // Left just set.
                    lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[i]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 2]), 0);
                    count++;
                }
                // The ripple gradient slider is refreshed once the loop has placed every button.
                LineBrushSlider_Ripple();
            }
        }
    }
}
