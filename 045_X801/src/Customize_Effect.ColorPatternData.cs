/*
 * Converts between the color-stop buttons on the Wave and Ripple pattern canvases and the selected
 * effect's entry in m_settings. waveColorPatternData and RippleColorPatternData read each stop's
 * left offset and brush, order the stops left to right, and store per-slot colors plus separator
 * positions. They also write colors into the "Lighting" section through IniHelper. The *RBtnColor
 * methods repaint whichever stop is checked from the three channel controls, then refresh the
 * gradient. ColorPattern_LoadProfile goes the other way and rebuilds the stops on a canvas from
 * stored settings. Every method indexes m_settings by lvEffect.SelectedIndex, so an effect must be
 * selected before any of them runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace X801 {
    public partial class Customize_Effect  {
        #region Wave
        /*Wave*/
        void waveColorPatternData() {
            // Only single-color mode is stored here; when the single radio button is unchecked the
            // method writes nothing at all.
            if (RbtnSingle_Wave.IsChecked == true)  //single
            {
                // iTypeRandom is set to 0 for the selected effect each time single mode is stored.
                m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                // Both arrays have seven slots, so the canvas may hold at most seven stops; pColor
                // only buffers each color between the brush and the byte writes.
                Color[] pColor = new Color[7];
                Double[] dbRadiobtnCurLoc = new Double[7];
                List<double> left = new List<double>();

                // Positions are read from rbbtnColorBar by index, so the loop assumes the first
                // Children.Count buttons of that array are the ones on the canvas.
                for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
                {
                    dbRadiobtnCurLoc[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    left.Add(dbRadiobtnCurLoc[i]);
                }

                // Pairs each left offset with its original button index and sorts by offset, so
                // slot i below means the i-th stop from the left. Example: offsets 90, 10, 50 give
                // left_tmp 10, 50, 90 and index_number 1, 2, 0. OrderBy is stable, so stops with
                // equal offsets keep their button order.
                var index = left.Select((x, i) => new KeyValuePair<Double, Double>(x, i)).OrderBy(x => x.Key).ToList();
                var left_tmp = index.Select(x => x.Key).ToList();
                var index_number = index.Select(x => x.Value).ToList();

                // All seven slots are written on every call, so slots beyond the current stop
                // count are reset instead of keeping values from an earlier, larger pattern.
                for (int i = 0; i < 7; ++i)
                {
                    // A single stop has no neighbour to separate from, so its location becomes 255
                    // and its color is taken directly from button 0.
                    if (PatternWaveCanvas.Children.Count == 1 && i == 0)
                    {
                        m_settings[lvEffect.SelectedIndex].SeparateLocation[0] = 255;
                        Brush tmp = rbbtnColorBar[0].Background;

                        // A non-solid brush is skipped, which leaves that slot's previous color in
                        // m_settings unchanged.
                        if (tmp is SolidColorBrush)
                        {
                            // Round-tripping the color through its string form gives back the same
                            // value; only R, G and B are stored, so alpha is dropped.
                            String _str = ((SolidColorBrush)tmp).Color.ToString();
                            pColor[0] = (Color)ColorConverter.ConvertFromString(_str);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[0, 0] = Convert.ToByte(pColor[0].R);

                            m_settings[lvEffect.SelectedIndex].SeparateColor[0, 1] = Convert.ToByte(pColor[0].G);

                            m_settings[lvEffect.SelectedIndex].SeparateColor[0, 2] = Convert.ToByte(pColor[0].B);


                            // Every stored stop overwrites the same three Lighting keys. After the
                            // loop the profile therefore holds the color of the last slot written,
                            // which is the rightmost stop.
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", pColor[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", pColor[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", pColor[0].B.ToString());
                        }
                    }
                    else if (PatternWaveCanvas.Children.Count <= i)
                    {
                        // Unused slots are marked with location 255 and black.
                        m_settings[lvEffect.SelectedIndex].SeparateLocation[i] = 255;
                        m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0] = 0;
                        m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1] = 0;
                        m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2] = 0;

                        // Only an empty canvas resets the profile color to black; otherwise the
                        // color written by the last stop remains.
                        if (PatternWaveCanvas.Children.Count == 0)
                        {
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());
                        }
                    }
                    else if (PatternWaveCanvas.Children.Count > i)
                    {
                        // index_number maps the sorted slot back to the button that sits at that
                        // position.
                        Brush tmp = rbbtnColorBar[Convert.ToInt32(index_number[i])].Background;

                        if (tmp is SolidColorBrush)
                        {
                            String _str = ((SolidColorBrush)tmp).Color.ToString();
                            pColor[i] = (Color)ColorConverter.ConvertFromString(_str);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0] = Convert.ToByte(pColor[i].R);

                            m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1] = Convert.ToByte(pColor[i].G);

                            m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2] = Convert.ToByte(pColor[i].B);


                            IniHelper.getInstance().setProfile("Lighting", "ColorR", pColor[i].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", pColor[i].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", pColor[i].B.ToString());
                        }
                    }
                }

                // One separator is computed per gap between neighbouring stops, so N stops yield
                // N-1 separators. With zero or one stop the loop does not run.
                for (int i = 0; i < PatternWaveCanvas.Children.Count - 1; ++i)
                {
                    // A negative offset on the left stop of a pair is clamped to 0 before the
                    // midpoint is taken.
                    if (left_tmp[i] < 0)
                        left_tmp[i] = 0;

                    // Because left_tmp is sorted, this is the midpoint of the two stops scaled by
                    // 100/140. Example: stops at 0 and 70 give (35 + 0) * 100 / 140 = 25, and
                    // stops at 70 and 140 give 75. Convert.ToByte rounds to the nearest value and
                    // throws OverflowException outside 0..255.
                    double _num = ((Math.Abs(left_tmp[i] - left_tmp[i + 1]) * 0.5) + left_tmp[i]) * 100 / 140;
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[i] = Convert.ToByte(_num);
                    // The last stop's location is set to 255 as an end marker; every iteration
                    // rewrites it with the same value.
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[PatternWaveCanvas.Children.Count - 1] = 255;
                }
            }
        }
        /// <summary>
        /// Same steps as waveColorPatternData, applied to PatternRippleCanvas, rbbtnColorBar_Ripple
        /// and the _Ripple settings arrays; it writes the same Lighting profile keys.
        /// </summary>
        void RippleColorPatternData()
        {
            if (RbtnSingle_Ripple.IsChecked == true)  //single
            {
                m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                Color[] pColor = new Color[7];
                Double[] dbRadiobtnCurLoc = new Double[7];
                List<double> left = new List<double>();

                for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
                {
                    dbRadiobtnCurLoc[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                    left.Add(dbRadiobtnCurLoc[i]);
                }

                // Same left-to-right ordering as in the Wave version: left_tmp holds the sorted
                // offsets and index_number the matching button indexes.
                var index = left.Select((x, i) => new KeyValuePair<Double, Double>(x, i)).OrderBy(x => x.Key).ToList();
                var left_tmp = index.Select(x => x.Key).ToList();
                var index_number = index.Select(x => x.Value).ToList();

                for (int i = 0; i < 7; ++i)
                {
                    if (PatternRippleCanvas.Children.Count == 1 && i == 0)
                    {
                        // A lone Ripple stop gets location 255 and takes its color from button 0.
                        m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[0] = 255;
                        Brush tmp = rbbtnColorBar_Ripple[0].Background;

                        if (tmp is SolidColorBrush)
                        {
                            String _str = ((SolidColorBrush)tmp).Color.ToString();
                            pColor[0] = (Color)ColorConverter.ConvertFromString(_str);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0, 0] = Convert.ToByte(pColor[0].R);

                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0, 1] = Convert.ToByte(pColor[0].G);

                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0, 2] = Convert.ToByte(pColor[0].B);


                            IniHelper.getInstance().setProfile("Lighting", "ColorR", pColor[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", pColor[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", pColor[0].B.ToString());
                        }
                    }
                    else if (PatternRippleCanvas.Children.Count <= i)
                    {
                        // Unused Ripple slots are reset to location 255 and black.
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
                        // Reads the brush of the button that is i-th from the left.
                        Brush tmp = rbbtnColorBar_Ripple[Convert.ToInt32(index_number[i])].Background;

                        if (tmp is SolidColorBrush)
                        {
                            String _str = ((SolidColorBrush)tmp).Color.ToString();
                            pColor[i] = (Color)ColorConverter.ConvertFromString(_str);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 0] = Convert.ToByte(pColor[i].R);

                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 1] = Convert.ToByte(pColor[i].G);

                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 2] = Convert.ToByte(pColor[i].B);


                            // As in the Wave version, the last stop written leaves its color in
                            // the profile.
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", pColor[i].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", pColor[i].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", pColor[i].B.ToString());
                        }
                    }
                }

                for (int i = 0; i < PatternRippleCanvas.Children.Count - 1; ++i)
                {
                    if (left_tmp[i] < 0)
                        left_tmp[i] = 0;

                    // Midpoint of neighbouring Ripple stops, scaled by 100/140 exactly as in the
                    // Wave version. Example: stops at 20 and 60 give (20 + 20) * 100 / 140 ≈ 28.6,
                    // which is stored as 29.
                    double _num = ((Math.Abs(left_tmp[i] - left_tmp[i + 1]) * 0.5) + left_tmp[i]) * 100 / 140;
                    m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[i] = Convert.ToByte(_num);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[PatternRippleCanvas.Children.Count - 1] = 255;
                }
            }
        }


        /// <summary>
        /// Repaints only the first checked stop in button order, using the three Wave channel
        /// controls. If no stop is checked, nothing changes. Each getValue result must convert to a
        /// byte, or Convert.ToByte throws.
        /// </summary>
        void waveColorPatternRBtnColor()
        {
            if (rbbtnColorBar[0].IsChecked == true)
            {
                rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                // LineBrushSlider runs after the repaint so the gradient picks up the new color.
                LineBrushSlider();
            }
            else if (rbbtnColorBar[1].IsChecked == true)
            {
                rbbtnColorBar[1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[2].IsChecked == true)
            {
                rbbtnColorBar[2].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[3].IsChecked == true)
            {
                rbbtnColorBar[3].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[4].IsChecked == true)
            {
                rbbtnColorBar[4].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[5].IsChecked == true)
            {
                rbbtnColorBar[5].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[6].IsChecked == true)
            {
                rbbtnColorBar[6].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
        }

        /// <summary>
        /// Ripple counterpart: recolors the first checked Ripple stop from the Ripple channel
        /// controls, then calls LineBrushSlider_Ripple.
        /// </summary>
        void RippleColorPatternRBtnColor()
        {
            if (rbbtnColorBar_Ripple[0].IsChecked == true)
            {
                rbbtnColorBar_Ripple[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if (rbbtnColorBar_Ripple[1].IsChecked == true)
            {
                rbbtnColorBar_Ripple[1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if (rbbtnColorBar_Ripple[2].IsChecked == true)
            {
                rbbtnColorBar_Ripple[2].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if (rbbtnColorBar_Ripple[3].IsChecked == true)
            {
                rbbtnColorBar_Ripple[3].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if (rbbtnColorBar_Ripple[4].IsChecked == true)
            {
                rbbtnColorBar_Ripple[4].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if (rbbtnColorBar_Ripple[5].IsChecked == true)
            {
                rbbtnColorBar_Ripple[5].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if (rbbtnColorBar_Ripple[6].IsChecked == true)
            {
                rbbtnColorBar_Ripple[6].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
        }
        #endregion

        /// <summary>
        /// Load Wave and Ripple Profile
        /// </summary>
        void ColorPattern_LoadProfile(int PATTERN_COUNT, int PATTERN_CB_INDEX)
        {
            // Picks the canvas by whether the selected item's text contains the localized "Wave"
            // or "Ripple" string from MultiLang. Wave is tested first, and an item matching
            // neither leaves the UI untouched.
            if ((lvEffect.SelectedValue.ToString()).Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
            {
                //Init
                cbColorPattern_Wave.SelectedIndex = PATTERN_CB_INDEX;
                // The same button objects are added again below, so they must first be removed;
                // WPF throws when adding an element that is already a panel child. PATTERN_COUNT
                // must not exceed the button array length.
                PatternWaveCanvas.Children.Clear();

                for (int i = 0; i < PATTERN_COUNT; ++i)
                {
                    // Maps the stored location, shifted by 16, back onto the canvas using the same
                    // 100 and 140 factors as the save path.
                    Canvas.SetLeft(rbbtnColorBar[i], ((m_settings[lvEffect.SelectedIndex].SeparateLocation[i] - 16) / 100 * (140)));

                    rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                    rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                    // FindResource throws if no resource named rbbtnColorBar can be found.
                    rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                    PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);

                    // The button's brush is built from the stored R, G and B bytes for slot i.
                    rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2])));

                    // Passes the current iSelectedRadiobtn along with this stop's offset and
                    // color, so the gradient line is built one stop at a time.
                    lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[i]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2]), 0);

                    // count is a class field that is incremented once per stop and is not reset
                    // here.
                    count++;
                }

                // The gradient is refreshed once, after all stops are placed.
                LineBrushSlider();
            }
            else if ((lvEffect.SelectedValue.ToString()).Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
            {
                //Init
                cbColorPattern_Ripple.SelectedIndex = PATTERN_CB_INDEX;
                // Same rebuild for the Ripple canvas, using PreviewMouseDown_Ripple and
                // lineGradientBrush_Ripple.
                PatternRippleCanvas.Children.Clear();

                for (int i = 0; i < PATTERN_COUNT; ++i)
                {
                    // Adding the button before setting its offset makes no difference, because
                    // Canvas.SetLeft is an attached property that Canvas reads at layout.
                    PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);
                    Canvas.SetLeft(rbbtnColorBar_Ripple[i], ((m_settings[lvEffect.SelectedIndex].SeparateLocation[i] - 16) / 100 * (140)));

                    rbbtnColorBar_Ripple[i].Checked += new RoutedEventHandler(OnChecked);
                    rbbtnColorBar_Ripple[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown_Ripple);
                    rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;

                    rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2])));

                    lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[i]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2]), 0);

                    count++;
                }

                // The Ripple gradient is refreshed after all stops are placed.
                LineBrushSlider_Ripple();
            }
        }
    }
}
