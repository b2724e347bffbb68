/*
 * Converts the colour bars on the wave and ripple pattern canvases into the m_setting arrays, and
 * rebuilds those canvases from the arrays. The two PatternData methods read each bar's Canvas.Left
 * and sort the bars left to right. They then copy the bar colours in that order into the
 * separate-colour arrays and store, as locations, the midpoints between neighbouring bars scaled
 * by 100/140, with 255 in the last used slot and in every unused slot. The two RBtnColor methods
 * repaint the first checked bar from the R, G and B value controls and then call the matching
 * LineBrushSlider method. ColorPattern_LoadProfile works in the opposite direction, placing bars
 * on a cleared canvas from the stored locations and colours.
 */
using System;
using System.Linq;
using System.Windows;
using System.Management;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Windows.Threading;
using System.IO.Ports;
using System.Windows.Interop;

namespace X801
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Writes the wave canvas into m_setting.SeparateColor and m_setting.SeparateLocation, and
        /// the last colour handled into the Lighting profile, when the single wave option is
        /// selected.
        /// </summary>
        private void waveColorPatternData()
        {
            #region [ Color Pattern - Wave ]

            // Only the single-colour wave option leads to any change; otherwise m_setting and the
            // profile are left as they were.
            if (RbtnSingle_Wave.IsChecked == true)
            {
                m_setting.iTypeRandom = 0;
                Color[] AllColor = new Color[7];
                var X = new double[7];

                bool bFirstCheck = false;
                var ColorBarLocation = new List<double>();

                // The canvas must hold no more than seven children, the length of X, and bar i of
                // rbbtnColorBar is taken to be the i-th child.
                for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
                {
                    X[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    ColorBarLocation.Add(X[i]);
                }

                // Pairs each position with its original bar index and sorts by position; positions
                // [90, 20, 55] become (20,1), (55,2), (90,0). OrderBy is stable, so bars at equal
                // positions keep their index order.
                var sortPoints = ColorBarLocation
                    .Select((x, i) => new KeyValuePair<double, double>(x, i))
                    .OrderBy(x => x.Key)
                    .ToList();

                List<double> colorBarLocationOrderValue = sortPoints.Select(x => x.Key).ToList();

                // Original bar indices in left-to-right order, kept as doubles and turned back
                // into indices with Convert.ToInt32 below.
                List<double> getSortKey = sortPoints.Select(x => x.Value).ToList();

                // All seven slots are filled: slot i gets the colour of the i-th bar from the
                // left, and slots past the bar count get location 255 and black.
                for (int i = 0; i < 7; i++)
                {
                    // With exactly one bar, slot 0 takes bar 0 and location 255 directly; the
                    // boundary loop below runs zero times for one bar, so this 255 is kept.
                    if (PatternWaveCanvas.Children.Count == 1 && i == 0)
                    {
                        m_setting.SeparateLocation[0] = 255;

                        var colorBarBackGround = rbbtnColorBar[0].Background;
                        // A bar whose background is not a SolidColorBrush is skipped, and its slot
                        // keeps whatever colour it held before.
                        if (colorBarBackGround is SolidColorBrush)
                        {
                            // The colour goes through its "#AARRGGBB" string and ColorConverter;
                            // only R, G and B are stored, so alpha is dropped.
                            string solidColorBrushString = ((SolidColorBrush)colorBarBackGround).Color.ToString();

                            AllColor[0] = (Color)ColorConverter.ConvertFromString(solidColorBrushString);

                            m_setting.SeparateColor[0, 0] = Convert.ToByte(AllColor[0].R);
                            m_setting.SeparateColor[0, 1] = Convert.ToByte(AllColor[0].G);
                            m_setting.SeparateColor[0, 2] = Convert.ToByte(AllColor[0].B);

                            // ColorR, ColorG and ColorB hold a single colour, so each bar written
                            // here overwrites the previous one.
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", AllColor[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", AllColor[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", AllColor[0].B.ToString());
                        }
                    }
                    else if (i >= PatternWaveCanvas.Children.Count)
                    {
                        m_setting.SeparateLocation[i] = 255;
                        m_setting.SeparateColor[i, 0] = 0;
                        m_setting.SeparateColor[i, 1] = 0;
                        m_setting.SeparateColor[i, 2] = 0;

                        // Zeros reach the profile only when the canvas is empty; with any bars,
                        // the profile keeps the colour written by a bar branch.
                        if (PatternWaveCanvas.Children.Count == 0)
                        {
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());
                        }
                    }
                    else if (i < PatternWaveCanvas.Children.Count)
                    {
                        // getSortKey maps the sorted slot back to the bar's own index, so slot 0
                        // always gets the leftmost bar, whatever order the bars were added in.
                        var colorBarBackGround = rbbtnColorBar[Convert.ToInt32(getSortKey[i])].Background;

                        if (colorBarBackGround is SolidColorBrush)
                        {
                            string solidColorBrushString = ((SolidColorBrush)colorBarBackGround).Color.ToString();

                            AllColor[i] = (Color)ColorConverter.ConvertFromString(solidColorBrushString);

                            m_setting.SeparateColor[i, 0] = Convert.ToByte(AllColor[i].R);
                            m_setting.SeparateColor[i, 1] = Convert.ToByte(AllColor[i].G);
                            m_setting.SeparateColor[i, 2] = Convert.ToByte(AllColor[i].B);

                            // Each pass overwrites the profile, so after the loop it holds the
                            // colour of the rightmost bar.
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", AllColor[i].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", AllColor[i].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", AllColor[i].B.ToString());
                        }
                    }
                }

                // Each boundary is the midpoint of two neighbouring sorted bars, expressed as a
                // percentage of 140. Bars at 20 and 90 give 70 * 0.5 + 20 = 55, and 55 * 100 / 140
                // = 39.29, which Convert.ToByte rounds to 39. Convert.ToByte throws
                // OverflowException if the value rounds outside 0 to 255.
                for (int i = 0; i < PatternWaveCanvas.Children.Count - 1; i++)
                {
                    var xxx = Math.Abs(colorBarLocationOrderValue[i] - colorBarLocationOrderValue[i + 1]) * 0.5 + colorBarLocationOrderValue[i];

                    var percentage = xxx * 100 / 140;

                    m_setting.SeparateLocation[i] = Convert.ToByte(percentage);

                    // The last used slot is set to 255 on every pass, so the final boundary slot
                    // always ends as the terminator.
                    m_setting.SeparateLocation[PatternWaveCanvas.Children.Count - 1] = 255;
                }
            }
            #endregion
        }

        /// <summary>
        /// Same steps as waveColorPatternData, but reads rbbtnColorBar_Ripple on
        /// PatternRippleCanvas and writes SeparateColor_Ripple and SeparateLocation_Ripple. It
        /// writes to the same Lighting ColorR, ColorG and ColorB keys as the wave version, so
        /// whichever method runs last decides the stored colour.
        /// </summary>
        private void RippleColorPatternData()
        {
            #region [ Color Pattern - Ripple ]
            if (RbtnSingle_Ripple.IsChecked == true)
            {
                m_setting.iTypeRandom = 0;
                Color[] AllColor = new Color[7];
                var X = new double[7];

                bool bFirstCheck = false;
                var ColorBarLocation = new List<double>();

                // As with the wave canvas, at most seven children fit X, and child i is read
                // through rbbtnColorBar_Ripple[i].
                for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
                {
                    X[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                    ColorBarLocation.Add(X[i]);
                }

                var sortPoints = ColorBarLocation
                    .Select((x, i) => new KeyValuePair<double, double>(x, i))
                    .OrderBy(x => x.Key)
                    .ToList();

                List<double> colorBarLocationOrderValue = sortPoints.Select(x => x.Key).ToList();

                List<double> getSortKey = sortPoints.Select(x => x.Value).ToList();

                for (int i = 0; i < 7; i++)
                {
                    // A lone ripple bar gets colour slot 0 and location 255; the boundary loop
                    // does not run for a single bar.
                    if (PatternRippleCanvas.Children.Count == 1 && i == 0)
                    {
                        m_setting.SeparateLocation_Ripple[0] = 255;

                        var colorBarBackGround = rbbtnColorBar_Ripple[0].Background;
                        if (colorBarBackGround is SolidColorBrush)
                        {
                            string solidColorBrushString = ((SolidColorBrush)colorBarBackGround).Color.ToString();

                            AllColor[0] = (Color)ColorConverter.ConvertFromString(solidColorBrushString);

                            m_setting.SeparateColor_Ripple[0, 0] = Convert.ToByte(AllColor[0].R);
                            m_setting.SeparateColor_Ripple[0, 1] = Convert.ToByte(AllColor[0].G);
                            m_setting.SeparateColor_Ripple[0, 2] = Convert.ToByte(AllColor[0].B);

                            IniHelper.getInstance().setProfile("Lighting", "ColorR", AllColor[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", AllColor[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", AllColor[0].B.ToString());
                        }
                    }
                    else if (i >= PatternRippleCanvas.Children.Count)
                    {
                        m_setting.SeparateLocation_Ripple[i] = 255;
                        m_setting.SeparateColor_Ripple[i, 0] = 0;
                        m_setting.SeparateColor_Ripple[i, 1] = 0;
                        m_setting.SeparateColor_Ripple[i, 2] = 0;

                        if (PatternRippleCanvas.Children.Count == 0)
                        {
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());
                        }
                    }
                    else if (i < PatternRippleCanvas.Children.Count)
                    {
                        // The sorted slot is mapped back to the ripple bar's own index, so colours
                        // are stored left to right.
                        var colorBarBackGround = rbbtnColorBar_Ripple[Convert.ToInt32(getSortKey[i])].Background;

                        if (colorBarBackGround is SolidColorBrush)
                        {
                            string solidColorBrushString = ((SolidColorBrush)colorBarBackGround).Color.ToString();

                            AllColor[i] = (Color)ColorConverter.ConvertFromString(solidColorBrushString);

                            m_setting.SeparateColor_Ripple[i, 0] = Convert.ToByte(AllColor[i].R);
                            m_setting.SeparateColor_Ripple[i, 1] = Convert.ToByte(AllColor[i].G);
                            m_setting.SeparateColor_Ripple[i, 2] = Convert.ToByte(AllColor[i].B);

                            IniHelper.getInstance().setProfile("Lighting", "ColorR", AllColor[i].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", AllColor[i].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", AllColor[i].B.ToString());
                        }
                    }
                }

                // Ripple boundaries use the same midpoint-to-percentage rule; bars at 0 and 140
                // give a boundary of 70 * 100 / 140 = 50.
                for (int i = 0; i < PatternRippleCanvas.Children.Count - 1; i++)
                {
                    var xxx = Math.Abs(colorBarLocationOrderValue[i] - colorBarLocationOrderValue[i + 1]) * 0.5 + colorBarLocationOrderValue[i];

                    var percentage = xxx * 100 / 140;

                    m_setting.SeparateLocation_Ripple[i] = Convert.ToByte(percentage);

                    // The slot after the last boundary is marked 255 on each pass.
                    m_setting.SeparateLocation_Ripple[PatternRippleCanvas.Children.Count - 1] = 255;
                }
            }
            #endregion
        }

        

        /// <summary>
        /// wave color pattern 
        /// </summary>
        private void waveColorPatternRBtnColor()
        {
            // Bars are checked in index order, and only the first checked one is repainted; if
            // none is checked nothing happens. Each getValue result must convert to a byte from 0
            // to 255, or Convert.ToByte throws.
            if (rbbtnColorBar[0].IsChecked == true)
            {
                rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));

                // LineBrushSlider is called only after the new background has been assigned to the
                // bar.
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
        #region [ BUTTON Ripple ]

        private void RippleColorPatternRBtnColor()
        {
            // Ripple counterpart: the first checked ripple bar takes its colour from the ripple R,
            // G and B controls, then LineBrushSlider_Ripple is called.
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
            #endregion
        }

        /// <summary>
        /// Rebuilds one pattern canvas from m_setting. iEffect 3 selects the wave canvas and 5 the
        /// ripple canvas, and any other value changes nothing. PATTERN_COUNT bars are placed, so it
        /// may not exceed the seven bars in each array.
        /// </summary>
        private void ColorPattern_LoadProfile(int iEffect, int PATTERN_COUNT, int PATTERN_CB_INDEX)
        {
            #region [COLOR PATTERN]
            if (iEffect == 3)
            {
                // The pattern combo box is set to PATTERN_CB_INDEX before the canvas is rebuilt.
                cbColorPattern_Wave.SelectedIndex = PATTERN_CB_INDEX;

                // Clearing first leaves the canvas with exactly PATTERN_COUNT bars, bar i taking
                // stored slot i.
                PatternWaveCanvas.Children.Clear();

                for (int i = 0; i < PATTERN_COUNT; i++)
                {
                    PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                    // The stored location minus 10 is scaled by 140/100, the opposite direction of
                    // the 100/140 scaling used when saving.
                    Canvas.SetLeft(rbbtnColorBar[i], ((m_setting.SeparateLocation[i] - 10) / 100) * 140);
                    // Each placed bar gets the shared OnChecked handler and the wave mouse
                    // handler.
                    rbbtnColorBar[i].Checked += OnChecked;
                    rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                    // FindResource throws if no "rbbtnColorBar" resource exists, and the as cast
                    // gives null if the resource is not a Style.
                    rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                    rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[i, 0]), Convert.ToByte(m_setting.SeparateColor[i, 1]), Convert.ToByte(m_setting.SeparateColor[i, 2])));
                    // The bar's left position and stored colour are passed to lineGradientBrush,
                    // together with iSelectedRadiobtn and a final 0.
                    lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[i]), Convert.ToByte(m_setting.SeparateColor[i, 0]), Convert.ToByte(m_setting.SeparateColor[i, 1]), Convert.ToByte(m_setting.SeparateColor[i, 2]), 0);
                    // count is a field, raised once for each bar placed.
                    count++;
                }

                // LineBrushSlider runs once, after every bar is on the canvas.
                LineBrushSlider();
            }
            else if (iEffect == 5)
            {
                // Ripple branch: same steps on PatternRippleCanvas with the ripple combo box and
                // bars.
                cbColorPattern_Ripple.SelectedIndex = PATTERN_CB_INDEX;

                PatternRippleCanvas.Children.Clear();

                for (int i = 0; i < PATTERN_COUNT; i++)
                {
                    PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);

                    // Positions and colours here come from SeparateLocation and SeparateColor, the
                    // arrays the wave branch reads, and not from the _Ripple arrays that
                    // RippleColorPatternData writes.
                    Canvas.SetLeft(rbbtnColorBar_Ripple[i], ((m_setting.SeparateLocation[i] - 10) / 100) * 140);
                    rbbtnColorBar_Ripple[i].Checked += OnChecked;
                    // Ripple bars use PreviewMouseDown_Ripple, while the Checked handler is the
                    // same OnChecked used for the wave bars.
                    rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                    rbbtnColorBar_Ripple[i].Style = this.FindResource("rbbtnColorBar") as Style;
                    rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[i, 0]), Convert.ToByte(m_setting.SeparateColor[i, 1]), Convert.ToByte(m_setting.SeparateColor[i, 2])));
                    // lineGradientBrush_Ripple receives the same kind of arguments as the wave
                    // call: selection index, left position, colour and 0.
                    lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[i]), Convert.ToByte(m_setting.SeparateColor[i, 0]), Convert.ToByte(m_setting.SeparateColor[i, 1]), Convert.ToByte(m_setting.SeparateColor[i, 2]), 0);
                    count++;
                }

                // LineBrushSlider_Ripple runs once after all ripple bars are placed.
                LineBrushSlider_Ripple();
            }
            #endregion
        }

    }
}
