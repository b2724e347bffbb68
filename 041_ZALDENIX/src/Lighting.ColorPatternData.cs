/*
 * Moves colour-pattern data between the wave and ripple colour-bar editors and the m_setting
 * arrays. The two ColorPatternData methods read each bar's left position on its canvas and sort
 * the bars from left to right. For seven slots they then write an RGB triple and a location byte,
 * which is the canvas left as a percentage of a 154-unit track, and they also store one colour
 * under the Lighting section of the INI profile. ColorPattern_LoadProfile goes the other way and
 * rebuilds a canvas from stored locations and colours. The RBtnColor methods paint the checked bar
 * from the R, G and B value controls, and the text handler only re-enables saving.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ZALDENIX
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Turns the wave editor's bars into m_setting.SeparateColor and SeparateLocation. Slot i
        /// holds the i-th bar counted from the left, and every one of the seven slots is rewritten,
        /// so a bar that was removed leaves no stale entry behind.
        /// </summary>
        private void waveColorPatternData()
        {
            // Only single-colour mode is handled, so in any other mode m_setting keeps its
            // previous wave data.
            if (RbtnSingle_Wave.IsChecked == true)
            {
                m_setting.iTypeRandom = 0;
                Color[] colorTable = new Color[7];

                Brush b;
                // This scratch array has room for seven entries, so a canvas holding more than
                // seven children throws IndexOutOfRangeException in the loop below.
                double[] mybtn = new double[7];
                List<double> myWidth = new List<double>();
                // Positions are read through rbbtnColorBar[i] and not through Children[i], so this
                // relies on the canvas holding exactly the first Count entries of rbbtnColorBar,
                // which is how ColorPattern_LoadProfile fills it.
                for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
                {
                  
                    mybtn[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    myWidth.Add(mybtn[i]);
                }

                // Pairs each left with its array index and sorts by left. OrderBy is stable, so
                // bars with equal lefts keep their index order. Example: lefts [100, 20, 60] give
                // orderedX [20, 60, 100] and orderedOldIndices [1, 2, 0]. The query is deferred
                // and enumerated twice below, and both passes yield the same order.
                var pairs = myWidth.Select((x, i) => new KeyValuePair<double, double>(x, i)).OrderBy(x => x.Key);

                List<double> orderedX = pairs.Select(x => x.Key).ToList();
                List<double> orderedOldIndices = pairs.Select(x => x.Value).ToList();

                for (int i = 0; i < 7; i++)
                {
                    // With a single bar there is nothing to sort, so slot 0 takes bar 0 directly
                    // and its location is set to 0xFF, the same marker the final bar gets when
                    // there are several bars.
                    if (PatternWaveCanvas.Children.Count == 1 && i == 0)
                    {

                        m_setting.SeparateLocation[0] = 0xFF;
                        b = rbbtnColorBar[0].Background;
                        // A bar whose background is not a SolidColorBrush leaves this slot's
                        // colour at whatever m_setting held before.
                        if (b is SolidColorBrush)
                        {
                            string brushColor = ((SolidColorBrush)b).Color.ToString();
                            // Convert Color from string
                            colorTable[0] = (Color)ColorConverter.ConvertFromString(brushColor);
                            m_setting.SeparateColor[0, 0] = Convert.ToByte(colorTable[0].R);
                            m_setting.SeparateColor[0, 1] = Convert.ToByte(colorTable[0].G);
                            m_setting.SeparateColor[0, 2] = Convert.ToByte(colorTable[0].B);

                            // The same three INI keys are overwritten for each filled slot, so the
                            // last write wins. That makes the stored colour the rightmost bar's
                            // colour, or the only bar's colour when there is one.
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", colorTable[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", colorTable[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", colorTable[0].B.ToString());
                        }
                    }
                    else if (PatternWaveCanvas.Children.Count <= i)
                    {
                        // Slots at or beyond the bar count are marked unused with location 0xFF
                        // and black.
                        m_setting.SeparateLocation[i] = 0xFF;
                        m_setting.SeparateColor[i, 0] = 0;
                        m_setting.SeparateColor[i, 1] = 0;
                        m_setting.SeparateColor[i, 2] = 0;

                        // The INI colour is cleared only when there are no bars at all; otherwise
                        // the value written by the last filled slot stays.
                        if (PatternWaveCanvas.Children.Count == 0)
                        {
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());
                        }
                    }
                    else if (PatternWaveCanvas.Children.Count > i)
                    {
                        // Looks up the bar that sorted into position i. In the example above, slot
                        // 0 takes bar 1, the leftmost bar.
                        b = rbbtnColorBar[Convert.ToInt32(orderedOldIndices[i])].Background;
                        if (b is SolidColorBrush)
                        {
                            string brushColor = ((SolidColorBrush)b).Color.ToString();
                            // Convert Color from string
                            colorTable[i] = (Color)ColorConverter.ConvertFromString(brushColor);
                            m_setting.SeparateColor[i, 0] = Convert.ToByte(colorTable[i].R);
                            m_setting.SeparateColor[i, 1] = Convert.ToByte(colorTable[i].G);
                            m_setting.SeparateColor[i, 2] = Convert.ToByte(colorTable[i].B);

                            IniHelper.getInstance().setProfile("Lighting", "ColorR", colorTable[i].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", colorTable[i].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", colorTable[i].B.ToString());
                        }

                    }
                  
                }
                //Set Index and Location                          
                for (int i = 0; i < PatternWaveCanvas.Children.Count - 1; i++)
                {
                    // Converts the canvas left into a percentage of the 154-unit track (70 × 2.2).
                    // For example, x = 77 gives f = 50. Convert.ToByte rounds to the nearest
                    // value, with ties going to even, and throws OverflowException when f is below
                    // -0.5 or above 255.5, that is, when x is above about 393.5.
                    double f = (orderedX[i] * 100) / (70 * 2.2);
                    // The loop runs Count − 1 times, so every bar except the rightmost one gets a
                    // position byte.
                    m_setting.SeparateLocation[i] = Convert.ToByte(f);
                    // The slot of the rightmost bar is marked 0xFF on each pass instead of storing
                    // its position. When there is only one bar the loop does not run, and slot 0
                    // already got 0xFF above.
                    m_setting.SeparateLocation[PatternWaveCanvas.Children.Count - 1] = 0xFF;
                }

            }
        }

        /// <summary>
        /// Ripple counterpart of waveColorPatternData. It reads PatternRippleCanvas and
        /// rbbtnColorBar_Ripple and writes SeparateColor_Ripple and SeparateLocation_Ripple, using
        /// the same sorting, slot filling and INI writes.
        /// </summary>
        private void RippleColorPatternData()
        {
            // Outside single-colour ripple mode the ripple arrays are left unchanged.
            if (RbtnSingle_Ripple.IsChecked == true)
            {
                m_setting.iTypeRandom = 0;

                Color[] colorTable = new Color[7];

                Brush b;
                // As in the wave version, more than seven canvas children overflow this array.
                double[] mybtn = new double[7];
                List<double> myWidth = new List<double>();
                for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
                {

                    mybtn[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                    myWidth.Add(mybtn[i]);
                }

                // Stable sort of (left, index) pairs, so slot order follows the bars from left to
                // right.
                var pairs = myWidth.Select((x, i) => new KeyValuePair<double, double>(x, i)).OrderBy(x => x.Key);

                List<double> orderedX = pairs.Select(x => x.Key).ToList();
                List<double> orderedOldIndices = pairs.Select(x => x.Value).ToList();

                for (int i = 0; i < 7; i++)
                {
                    if (PatternRippleCanvas.Children.Count == 1 && i == 0)
                    {

                        m_setting.SeparateLocation_Ripple[0] = 0xFF;
                        b = rbbtnColorBar_Ripple[0].Background;
                        if (b is SolidColorBrush)
                        {
                            string brushColor = ((SolidColorBrush)b).Color.ToString();
                            // Convert Color from string
                            colorTable[0] = (Color)ColorConverter.ConvertFromString(brushColor);
                            m_setting.SeparateColor_Ripple[0, 0] = Convert.ToByte(colorTable[0].R);
                            m_setting.SeparateColor_Ripple[0, 1] = Convert.ToByte(colorTable[0].G);
                            m_setting.SeparateColor_Ripple[0, 2] = Convert.ToByte(colorTable[0].B);

                            IniHelper.getInstance().setProfile("Lighting", "ColorR", colorTable[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", colorTable[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", colorTable[0].B.ToString());
                        }
                    }
                    else if (PatternRippleCanvas.Children.Count <= i)
                    {
                        // Unused ripple slots get location 0xFF and black.
                        m_setting.SeparateLocation_Ripple[i] = 0xFF;
                        m_setting.SeparateColor_Ripple[i, 0] = 0;
                        m_setting.SeparateColor_Ripple[i, 1] = 0;
                        m_setting.SeparateColor_Ripple[i, 2] = 0;

                        // The INI colour is zeroed only when the ripple canvas is empty.
                        if (PatternRippleCanvas.Children.Count == 0)
                        {
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());
                        }
                    }
                    else if (PatternRippleCanvas.Children.Count > i)
                    {
                        // Slot i takes the colour of the i-th ripple bar from the left.
                        b = rbbtnColorBar_Ripple[Convert.ToInt32(orderedOldIndices[i])].Background;
                        if (b is SolidColorBrush)
                        {
                            string brushColor = ((SolidColorBrush)b).Color.ToString();
                            // Convert Color from string
                            colorTable[i] = (Color)ColorConverter.ConvertFromString(brushColor);
                            m_setting.SeparateColor_Ripple[i, 0] = Convert.ToByte(colorTable[i].R);
                            m_setting.SeparateColor_Ripple[i, 1] = Convert.ToByte(colorTable[i].G);
                            m_setting.SeparateColor_Ripple[i, 2] = Convert.ToByte(colorTable[i].B);

                            // As in the wave version, the last filled slot's colour is the one
                            // left in the INI.
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", colorTable[i].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", colorTable[i].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", colorTable[i].B.ToString());
                        }

                    }

                }
                //Set Index and Location                          
                for (int i = 0; i < PatternRippleCanvas.Children.Count - 1; i++)
                {
                    // Same mapping as the wave version: percentage of 154 units, so x = 154 gives
                    // 100.
                    double f = (orderedX[i] * 100) / (70 * 2.2);
                    // A result of zero or below is stored as 8 and not 0, so a bar at x = 0 gets
                    // 8. Because of this, a negative left cannot reach the overflow case of
                    // Convert.ToByte.
                    m_setting.SeparateLocation_Ripple[i] = Convert.ToByte(f > 0 ? f : 8);
                    // The rightmost ripple bar's slot is marked 0xFF, as in the wave version.
                    m_setting.SeparateLocation_Ripple[PatternRippleCanvas.Children.Count - 1] = 0xFF;
                }

            }
        }
           
        /// <summary>
        /// Recolours the checked wave bar from the R, G and B value controls and then calls
        /// LineBrushSlider. Bars are tested from index 0 up to 6 and the method returns after the
        /// first checked one, so at most one bar changes. If no bar is checked, nothing happens.
        /// </summary>
        private void waveColorPatternRBtnColor()
        {
            if (rbbtnColorBar[0].IsChecked == true)
            {            
                // Each getValue result is passed to Convert.ToByte, which throws unless it fits in
                // 0–255. A new brush replaces the old one rather than changing it.
                rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()),Convert.ToByte(ucColorG_Wave.getValue()),Convert.ToByte(ucColorB_Wave.getValue())));
                // Refreshes after the brush change so the new colour is picked up, then returns so
                // no later bar is tested.
                LineBrushSlider();
                return;
            }

            if (rbbtnColorBar[1].IsChecked == true)
            {             
                rbbtnColorBar[1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
                return;
            }

            if (rbbtnColorBar[2].IsChecked == true)
            {             
                rbbtnColorBar[2].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
                return;
            }

            if (rbbtnColorBar[3].IsChecked == true)
            {              
                rbbtnColorBar[3].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
                return;
            }

            if (rbbtnColorBar[4].IsChecked == true)
            {                
                rbbtnColorBar[4].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
                return;
            }

            if (rbbtnColorBar[5].IsChecked == true)
            {               
                rbbtnColorBar[5].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
                return;
            }

            if (rbbtnColorBar[6].IsChecked == true)
            {               
                rbbtnColorBar[6].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
                return;
            }
        }

        /// <summary>
        /// Ripple counterpart of waveColorPatternRBtnColor. It reads the Ripple value controls,
        /// paints the first checked rbbtnColorBar_Ripple entry and then calls
        /// LineBrushSlider_Ripple.
        /// </summary>
        private void RippleColorPatternRBtnColor()
        {
            if (rbbtnColorBar_Ripple[0].IsChecked == true)
            {
                // The same byte-range rule applies: Convert.ToByte throws if a control value falls
                // outside 0–255.
                rbbtnColorBar_Ripple[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
                return;
            }

            if (rbbtnColorBar_Ripple[1].IsChecked == true)
            {
                rbbtnColorBar_Ripple[1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
                return;
            }

            if (rbbtnColorBar_Ripple[2].IsChecked == true)
            {
                rbbtnColorBar_Ripple[2].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
                return;
            }

            if (rbbtnColorBar_Ripple[3].IsChecked == true)
            {
                rbbtnColorBar_Ripple[3].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
                return;
            }

            if (rbbtnColorBar_Ripple[4].IsChecked == true)
            {
                rbbtnColorBar_Ripple[4].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
                return;
            }

            if (rbbtnColorBar_Ripple[5].IsChecked == true)
            {
                rbbtnColorBar_Ripple[5].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
                return;
            }

            if (rbbtnColorBar_Ripple[6].IsChecked == true)
            {
                rbbtnColorBar_Ripple[6].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
                return;
            }
        }
        /// <summary>
        /// Rebuilds an editor canvas from stored data. An iEffect of 3 rebuilds the wave editor, 4
        /// rebuilds the ripple editor, and any other value does nothing. PATTERN_COUNT bars are
        /// placed in order, so it must not exceed the length of the bar array.
        /// </summary>
        private void ColorPattern_LoadProfile(int iEffect, int PATTERN_COUNT, int PATTERN_CB_INDEX)
        {
            if (iEffect == 3)
            {
                // The combo box selection is set before the bars are rebuilt.
                cbColorPattern_Wave.SelectedIndex = PATTERN_CB_INDEX;
                // Clearing the canvas first removes earlier bars, so afterwards the canvas holds
                // exactly rbbtnColorBar[0..PATTERN_COUNT-1]. That matches the index-based reads in
                // waveColorPatternData. It also matters because WPF throws when an element that
                // still has a parent is added again.
                PatternWaveCanvas.Children.Clear();

                for (int i = 0; i < PATTERN_COUNT; i++)
                {
                    PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                    // Inverse of the save mapping: the location percentage is scaled back onto the
                    // 154-unit track, so a stored 50 places the bar at x = 77.
                    Canvas.SetLeft(rbbtnColorBar[i], (m_setting.SeparateLocation[i] / 100.0 * (70 * 2.2)));
                    rbbtnColorBar[i].Checked +=new RoutedEventHandler(OnChecked);
                    rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                    // FindResource throws if the rbbtnColorBar style key cannot be found.
                    rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                    // The bar's background is rebuilt from the stored RGB of the same slot.
                    rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[i, 0]), Convert.ToByte(m_setting.SeparateColor[i, 1]), Convert.ToByte(m_setting.SeparateColor[i, 2])));
                    // Passes the bar's new left and stored RGB, so SetLeft must run before this
                    // call.
                    lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[i]), Convert.ToByte(m_setting.SeparateColor[i, 0]), Convert.ToByte(m_setting.SeparateColor[i, 1]), Convert.ToByte(m_setting.SeparateColor[i, 2]), 0);
                    // The count field is only incremented here and is not reset by this method.
                    count++;

                }

                // Called once after all bars are placed.
                LineBrushSlider();
            }
            else if (iEffect == 4)
            {
                cbColorPattern_Ripple.SelectedIndex = PATTERN_CB_INDEX;
                // Clears the ripple canvas for the same reasons as in the wave branch.
                PatternRippleCanvas.Children.Clear();

                for (int i = 0; i < PATTERN_COUNT; i++)
                {
                    PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);
                    // Uses the same percentage-to-x scaling as the wave branch.
                    Canvas.SetLeft(rbbtnColorBar_Ripple[i], (m_setting.SeparateLocation[i] / 100.0 * (70 * 2.2)));
                    rbbtnColorBar_Ripple[i].Checked += new RoutedEventHandler(OnChecked);
                    // Ripple bars use their own mouse-down handler, while Checked shares OnChecked
                    // with the wave bars.
                    rbbtnColorBar_Ripple[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown_Ripple);
                    rbbtnColorBar_Ripple[i].Style = this.FindResource("rbbtnColorBar") as Style;
                    rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[i, 0]), Convert.ToByte(m_setting.SeparateColor[i, 1]), Convert.ToByte(m_setting.SeparateColor[i, 2])));
                    // The left is read back after SetLeft, as in the wave branch.
                    lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[i]), Convert.ToByte(m_setting.SeparateColor[i, 0]), Convert.ToByte(m_setting.SeparateColor[i, 1]), Convert.ToByte(m_setting.SeparateColor[i, 2]), 0);
                    count++;

                }

                // Called once after every ripple bar is placed.
                LineBrushSlider_Ripple();
            }
        }

        /// <summary>
        /// Any change to the speed text enables BtnSave; the text itself is not validated or read
        /// here.
        /// </summary>
        private void OnTextChanged_AdjustSpeed(object sender, TextChangedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }
    }
}
