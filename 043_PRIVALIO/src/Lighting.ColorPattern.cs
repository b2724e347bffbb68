/*
 * Keeps up to five color bars on a wave pattern canvas, the settings record and a gradient preview
 * in step for the color-pattern lighting effect. ColorPattern_LoadProfile rebuilds the canvas from
 * the first N bar buttons, spaced evenly, and colors them from m_setting.SeparateColor.
 * waveColorPatternRBtnColor paints the checked bar from the three wave color value controls. Both
 * then call LineBrushSlider, which turns each bar's horizontal position and color into a gradient
 * stop and fills two preview rectangles with the result. waveColorPatternData goes the other way:
 * it sorts the bars by position and writes their colors, fixed location values and an INI color
 * entry into the settings. Both LineBrushSlider and waveColorPatternData index rbbtnColorBar by
 * canvas child position, so the canvas must hold rbbtnColorBar[0..N-1] in that order, as the load
 * method adds them, with N at most five.
 */
namespace PRIVALIO {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Shapes;
    using System.Windows.Media;
    using System.Windows;
    using System.Windows.Input;


    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl 
    {
        #region ColorPattern
        /// <summary>
        /// Rebuilds the gradient for the currently selected combobox slot from the bars now on the
        /// canvas. With no bars, that slot is left holding a fresh brush with no stops, and neither
        /// preview rectangle is touched.
        /// </summary>
        private void LineBrushSlider() //利用rgb值，灑顏色於縮圖右Slider上
        {
            // Replaces linearBrush[iSelectedCombobox] with a new brush, so the stops added below
            // start from an empty collection instead of piling onto the previous ones. Other slots
            // keep their brushes.
            for (int i = 0; i < linearBrush.Length; i++)
                linearBrush[iSelectedCombobox] = new LinearGradientBrush();

            // Both arrays are sized for at most five bars, and a sixth canvas child would index
            // past them.
            Color[] color = new Color[5];
            double[] widthslider = new double[5];
            if (PatternWaveCanvas.Children.Count > 0)
            {
                for (int cb = 0; cb < PatternWaveCanvas.Children.Count; cb++)
                {
                    // Reads bar cb's Canvas.Left. This assumes canvas child cb is
                    // rbbtnColorBar[cb].
                    widthslider[cb] = Canvas.GetLeft(rbbtnColorBar[cb]);
                    Brush mibrush = rbbtnColorBar[cb].Background as SolidColorBrush;
                    // A background that is not a SolidColorBrush leaves color[cb] at its all-zero
                    // default, which Color.FromRgb below turns into opaque black.
                    if (mibrush is SolidColorBrush)
                    {
                        string color_String = (mibrush as SolidColorBrush).Color.ToString();
                        // Passes the color through its string form, which parses back to the same
                        // ARGB value.
                        color[cb] = (Color)ColorConverter.ConvertFromString(color_String);
                    }
                }

                // Each case adds one stop per bar, in bar index order, for the first N bars. The
                // offset maps a bar's left edge into the brush's 0–1 range as (left + 10) / 140.
                // For example, a bar at left 0 gives 10/140, about 0.071, and one at 125 (the
                // right end used by the load method) gives 135/140, about 0.964. Color.FromRgb
                // drops the alpha, so every stop is opaque.
                switch (PatternWaveCanvas.Children.Count)
                {
                    case 1:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[0].R),
                                                                                                        Convert.ToByte(color[0].G),
                                                                                                        Convert.ToByte(color[0].B)), (widthslider[0] + 10) / 140));
                        break;
                    case 2:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[0].R),
                                                                                                        Convert.ToByte(color[0].G),
                                                                                                        Convert.ToByte(color[0].B)), (widthslider[0] + 10) / 140));


                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[1].R),
                                                                                                        Convert.ToByte(color[1].G),
                                                                                                        Convert.ToByte(color[1].B)), (widthslider[1] + 10) / 140));
                        break;
                    case 3:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[0].R),
                                                                                                        Convert.ToByte(color[0].G),
                                                                                                        Convert.ToByte(color[0].B)), (widthslider[0] + 10) / 140));

                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[1].R),
                                                                                                        Convert.ToByte(color[1].G),
                                                                                                        Convert.ToByte(color[1].B)), (widthslider[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[2].R),
                                                                                                        Convert.ToByte(color[2].G),
                                                                                                        Convert.ToByte(color[2].B)), (widthslider[2] + 10) / 140));
                        break;
                    case 4:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[0].R),
                                                                                                        Convert.ToByte(color[0].G),
                                                                                                        Convert.ToByte(color[0].B)), (widthslider[0] + 10) / 140));

                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[1].R),
                                                                                                        Convert.ToByte(color[1].G),
                                                                                                        Convert.ToByte(color[1].B)), (widthslider[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[2].R),
                                                                                                        Convert.ToByte(color[2].G),
                                                                                                        Convert.ToByte(color[2].B)), (widthslider[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[3].R),
                                                                                                        Convert.ToByte(color[3].G),
                                                                                                        Convert.ToByte(color[3].B)), (widthslider[3] + 10) / 140));
                        break;
                    case 5:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[0].R),
                                                                                                        Convert.ToByte(color[0].G),
                                                                                                        Convert.ToByte(color[0].B)), (widthslider[0] + 10) / 140));

                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[1].R),
                                                                                                        Convert.ToByte(color[1].G),
                                                                                                        Convert.ToByte(color[1].B)), (widthslider[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[2].R),
                                                                                                        Convert.ToByte(color[2].G),
                                                                                                        Convert.ToByte(color[2].B)), (widthslider[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[3].R),
                                                                                                        Convert.ToByte(color[3].G),
                                                                                                        Convert.ToByte(color[3].B)), (widthslider[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(color[4].R),
                                                                                                        Convert.ToByte(color[4].G),
                                                                                                        Convert.ToByte(color[4].B)), (widthslider[4] + 10) / 140));
                        break;
                }
                // The slider's control template must already be applied, because FindName searches
                // inside it and the result is dereferenced on the next line.
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];

                // The slider's track rectangle and the combobox item's preview rectangle are given
                // the same brush object, so both show one gradient.
                RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
            }

        }

        /// <summary>
        /// Writes the canvas bars into m_setting and the INI "Lighting" section. Colors are ordered
        /// by each bar's position on the canvas rather than by its index in rbbtnColorBar.
        /// </summary>
        private void waveColorPatternData()
        {
           

            
            Color[] color = new Color[5];
            Brush mibrush;
            double[] widthslider = new double[5];

            // Pairs each bar's left position with its index, then orders the pairs by position.
            // OrderBy is stable, so bars at equal positions keep index order. For example, lefts
            // [125, 0] sort to bar 1 then bar 0, so slot 0 later gets bar 1's color.
            List<double> Left = new List<double>();

            for (int cb = 0; cb < this.PatternWaveCanvas.Children.Count; cb++) {
                widthslider[cb] = Canvas.GetLeft(rbbtnColorBar[cb]); Left.Add(widthslider[cb]);
            }

            List<KeyValuePair<double, double>> sortedList                 // This gets sorted by Key, ASCENDING
                    = Left.Select((x, i) => new KeyValuePair<double, double>(x, i))
                    .OrderBy(x => x.Key).ToList();
            List<double> sortedListLeft = sortedList.Select(x => x.Key).ToList();
            // sortedListCBIndex[k] holds the index, stored as a double, of the k-th bar from the
            // left. Convert.ToInt32 turns it back into an array index below.
            List<double> sortedListCBIndex = sortedList.Select(x => x.Value).ToList();




            // Fills all five slots. Slots that have a bar get its color, and slots past the bar
            // count are zeroed with location 255. The INI ColorR/G/B keys are overwritten for
            // every slot with a bar, so they end up holding the rightmost bar's color, or 0 when
            // there are no bars.
            for (int cb = 0; cb < 5; cb++)
            {


                // A lone bar goes straight into slot 0, with location 255, without using the
                // sorted order.
                if (PatternWaveCanvas.Children.Count == 1 && cb == 0)
                {
                    m_setting.SeparateLocation[0]= 255;
                    mibrush = rbbtnColorBar[0].Background as SolidColorBrush;
                    if (mibrush is SolidColorBrush)
                    {
                        string color_String = (mibrush as SolidColorBrush).Color.ToString();
                        color[0] = (Color)ColorConverter.ConvertFromString(color_String);
                        m_setting.SeparateColor[0, 0] = Convert.ToByte(color[0].R);
                        m_setting.SeparateColor[0, 1] = Convert.ToByte(color[0].G);
                        m_setting.SeparateColor[0, 2] = Convert.ToByte(color[0].B);
                        IniHelper.getInstance().setProfile("Lighting", "ColorR", color[0].R.ToString());
                        IniHelper.getInstance().setProfile("Lighting", "ColorG", color[0].G.ToString());
                        IniHelper.getInstance().setProfile("Lighting", "ColorB", color[0].B.ToString());
                    }
                }
                else if (!(PatternWaveCanvas.Children.Count > cb))
                {
                    // Any slot past the last bar is set to location 255 and black. This overwrites
                    // colors left over from an earlier pattern that had more bars.
                    m_setting.SeparateLocation[cb] = 255;
                    m_setting.SeparateColor[cb, 0] = 0;
                    m_setting.SeparateColor[cb, 1] = 0;
                    m_setting.SeparateColor[cb, 2] = 0;
                    // With no bars at all, the INI color is reset to 0, rewritten on each of the
                    // five passes.
                    if (PatternWaveCanvas.Children.Count == 0)
                    {
                        IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                        IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                        IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());
                    }
                }
                else if (PatternWaveCanvas.Children.Count > cb)
                {
                    

                    // Slot cb takes the color of the cb-th bar from the left. Its location is not
                    // set here; it comes after the loop, from the bar count alone.
                    mibrush = rbbtnColorBar[Convert.ToInt32(sortedListCBIndex[cb])].Background as SolidColorBrush;
                    if (mibrush is SolidColorBrush)
                    {
                        string color_String = (mibrush as SolidColorBrush).Color.ToString();
                        color[cb] = (Color)ColorConverter.ConvertFromString(color_String);
                        m_setting.SeparateColor[cb, 0] = Convert.ToByte(color[cb].R);
                        m_setting.SeparateColor[cb, 1] = Convert.ToByte(color[cb].G);
                        m_setting.SeparateColor[cb, 2] = Convert.ToByte(color[cb].B);
                        IniHelper.getInstance().setProfile("Lighting", "ColorR", color[cb].R.ToString());
                        IniHelper.getInstance().setProfile("Lighting", "ColorG", color[cb].G.ToString());
                        IniHelper.getInstance().setProfile("Lighting", "ColorB", color[cb].B.ToString());
                    }

                }
            }
            // Locations come from a fixed table per bar count, not from the bars' actual
            // positions. Two bars give {2,5}, three give {2,3,5}, four give {1,2,3,5} and five
            // give {1,2,3,4,5}, with the remaining slots at 255. Counts of 0 and 1 keep the
            // all-255 values set in the loop.
            if (PatternWaveCanvas.Children.Count == 2)
            {
                m_setting.SeparateLocation[0] = Convert.ToByte(2);
                m_setting.SeparateLocation[1] = Convert.ToByte(5);
                m_setting.SeparateLocation[2] = 255;
                m_setting.SeparateLocation[3] = 255;
                m_setting.SeparateLocation[4] = 255;
            }
            if (PatternWaveCanvas.Children.Count == 3)
            {
                m_setting.SeparateLocation[0] = Convert.ToByte(2);
                m_setting.SeparateLocation[1] = Convert.ToByte(3);
                m_setting.SeparateLocation[2] = Convert.ToByte(5);
                m_setting.SeparateLocation[3] = 255;
                m_setting.SeparateLocation[4] = 255;
            }
            if (PatternWaveCanvas.Children.Count == 4)
            {
                m_setting.SeparateLocation[0] = Convert.ToByte(1);
                m_setting.SeparateLocation[1] = Convert.ToByte(2);
                m_setting.SeparateLocation[2] = Convert.ToByte(3);
                m_setting.SeparateLocation[3] = Convert.ToByte(5);
                m_setting.SeparateLocation[4] = 255;
            }
            if (PatternWaveCanvas.Children.Count == 5)
            {
                m_setting.SeparateLocation[0] = Convert.ToByte(1);
                m_setting.SeparateLocation[1] = Convert.ToByte(2);
                m_setting.SeparateLocation[2] = Convert.ToByte(3);
                m_setting.SeparateLocation[3] = Convert.ToByte(4);
                m_setting.SeparateLocation[4] = Convert.ToByte(5);
            }


        }

        /// <summary>
        /// Paints the first checked bar, searching from index 0, with the color read from the three
        /// wave value controls, then rebuilds the gradient. If none is checked, nothing changes.
        /// Indices 0 to 4 are read whatever the canvas holds, so rbbtnColorBar needs at least five
        /// entries. Convert.ToByte throws for a value outside 0–255.
        /// </summary>
        private void waveColorPatternRBtnColor() //將色彩填入Rectengle.Background
        {
            if (rbbtnColorBar[0].IsChecked == true)
            {
                rbbtnColorBar[0].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()),
                                                            Convert.ToByte(ucColorG_Wave.getValue()),
                                                            Convert.ToByte(ucColorB_Wave.getValue())));
                // This runs after the background is set because LineBrushSlider reads the bar
                // backgrounds back to build its stops.
                LineBrushSlider();
            }
            else if (rbbtnColorBar[1].IsChecked == true)
            {
                rbbtnColorBar[1].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()),
                                                            Convert.ToByte(ucColorG_Wave.getValue()),
                                                            Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[2].IsChecked == true)
            {
                rbbtnColorBar[2].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()),
                                                            Convert.ToByte(ucColorG_Wave.getValue()),
                                                            Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[3].IsChecked == true)
            {
                rbbtnColorBar[3].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()),
                                                            Convert.ToByte(ucColorG_Wave.getValue()),
                                                            Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if (rbbtnColorBar[4].IsChecked == true)
            {
                rbbtnColorBar[4].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()),
                                                           Convert.ToByte(ucColorG_Wave.getValue()),
                                                           Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }


        }
        /// <summary>
        /// Restores the color-pattern editor from the saved settings when the effect is
        /// ColorPattern. Any other effect number leaves the editor unchanged.
        /// </summary>
        private void ColorPattern_LoadProfile(int iEffect, int PATTERN_COUNT, int PATTERN_CB_INDEX) 
        {
            if (iEffect == (int)effeceNum.Effect.ColorPattern)
            {
                this.cbColorPattern_Wave.SelectedIndex = PATTERN_CB_INDEX;
                // Clears the canvas before re-adding the bars, so each bar appears once and canvas
                // child i is rbbtnColorBar[i]. LineBrushSlider and waveColorPatternData rely on
                // that order.
                this.PatternWaveCanvas.Children.Clear();
                for (int i = 0; i < PATTERN_COUNT; i++)
                {
                    this.PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                    // Bars are spread evenly from 0 to about 125. Two bars sit at 0 and 125, three
                    // at 0, 62.5 and 125, four at 0, 41.6, 83.2 and 124.8, and five at steps of
                    // 31.25. A single bar gets no SetLeft and keeps whatever Canvas.Left it
                    // already had.
                    if (PATTERN_COUNT == 2)
                        Canvas.SetLeft(rbbtnColorBar[i], i * 125);
                    if (PATTERN_COUNT == 3)
                        Canvas.SetLeft(rbbtnColorBar[i], (double)0 + (i) * 62.5);
                    if (PATTERN_COUNT == 4)
                        Canvas.SetLeft(rbbtnColorBar[i], (double)0 + (i) * 41.6);
                    if (PATTERN_COUNT == 5)
                        Canvas.SetLeft(rbbtnColorBar[i], (double)0 + (i) * 31.25);
                    rbbtnColorBar[i].Checked += this.OnChecked;
                    rbbtnColorBar[i].PreviewMouseDown += this.PreviewMouseDown;
                    rbbtnColorBar[i].Style = (this.FindResource("rbbtnColorBar") as System.Windows.Style);
                    // Slot i was written by waveColorPatternData from the i-th bar from the left,
                    // and bar i is placed i-th from the left above. Saving and then loading
                    // therefore keeps the left-to-right color order. Alpha is fixed at opaque.
                    rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[i, 0]),
                                                                                   Convert.ToByte(m_setting.SeparateColor[i, 1]),
                                                                                   Convert.ToByte(m_setting.SeparateColor[i, 2])));

                    // count rises by one per bar added and is not reset here, so each call adds
                    // PATTERN_COUNT to it.
                    count += 1;
                }
                // This is called after every bar is placed and colored, because it reads each
                // bar's position and background.
                LineBrushSlider(); //load color bar
            }
        }
        #endregion ColorPattern
    }
}
