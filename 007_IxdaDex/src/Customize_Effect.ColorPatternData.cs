/*
 * Converts the colour bars placed on the wave and ripple pattern canvases into the selected
 * effect's stored separator locations and RGB colours, and rebuilds those canvases from the stored
 * settings. On save, the bars are sorted by their left edge so colour slots run left to right.
 * Each boundary between neighbouring bars becomes a byte location, and unused slots are padded up
 * to seven. The RBtnColor methods recolour the checked bar from the RGB controls, while
 * ColorPattern_LoadProfile clears and refills the canvas for whichever effect the list selection
 * names. Both the save and the recolour path end by refreshing the gradient line through
 * LineBrushSlider or LineBrushSlider_Ripple.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;
using System.Linq;
using System.Windows.Threading;

namespace IxdaDex
{
    /// <summary>
    /// Customize_Effect.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Saves the wave canvas bars into m_settings for the effect selected in lvEffect and
        /// mirrors colours into the "Lighting" INI section; it does nothing unless single-colour
        /// wave mode is checked.
        /// </summary>
        private void waveColorPatternData()
        {
            // IsChecked is a bool?, so the cast throws InvalidOperationException if the button is
            // ever in its null, indeterminate state.
            if ((bool)RbtnSingle_Wave.IsChecked)
            {
                m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                Color[] SeparateColor = new Color[7];
                double[] midpoints = new double[7];

                // Bar positions are read from rbbtnColorBar[0] to rbbtnColorBar[Count-1], so the
                // canvas is expected to hold exactly the first Count bars, which is how
                // ColorPattern_LoadProfile fills it; more than seven children would overrun the
                // seven-entry midpoints array.
                List<double> y = new List<double>();
                for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
                {
                    midpoints[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    y.Add(midpoints[i]);
                }
                // Each left edge is paired with its original bar index and the pairs are sorted by
                // position; OrderBy is stable, so tied bars keep their index order. Example: lefts
                // [100, 20, 60] give sorted keys [20, 60, 100] and indices [1, 2, 0].
                var list = y
       .Select((x, i) => new KeyValuePair<double, double>(x, i))
       .OrderBy(x => x.Key)
       .ToList();
                List<double> allMidPoints = list.Select(x => x.Key).ToList();
                List<double> allIndicies = list.Select(x => x.Value).ToList();

                Brush bg;
                // All seven slots are always written: occupied slots get a bar colour, and slots
                // past the bar count are blanked so stale data from a longer pattern cannot
                // survive.
                for (int i = 0; i < 7; i++)
                {
                    // A lone bar fills slot 0 with location 255 and its own colour; bar 0 is read
                    // directly because sorting a single entry changes nothing.
                    if (PatternWaveCanvas.Children.Count == 1 && i == 0)
                    {
                        m_settings[lvEffect.SelectedIndex].SeparateLocation[0] = 255;
                        bg = rbbtnColorBar[0].Background;
                        if (bg is SolidColorBrush)
                        {
                            // The colour is round-tripped through its "#AARRGGBB" string form, and
                            // only R, G and B are kept, so alpha is dropped.
                            var color = ((SolidColorBrush)bg).Color.ToString();
                            SeparateColor[0] = (Color)ColorConverter.ConvertFromString(color);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[0, 0] = Convert.ToByte(SeparateColor[0].R);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[0, 1] = Convert.ToByte(SeparateColor[0].G);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[0, 2] = Convert.ToByte(SeparateColor[0].B);

                            // The INI keys are overwritten for every slot that is filled, so after
                            // the loop they hold the last colour written, which is the rightmost
                            // bar with a solid brush.
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", SeparateColor[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", SeparateColor[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", SeparateColor[0].B.ToString());
                        }
                    }
                    else if (PatternWaveCanvas.Children.Count <= i)
                    {
                        // Unused slots get location 255 and black. The INI colour is zeroed only
                        // when the canvas is empty, so a one-bar pattern keeps the colour written
                        // in slot 0.
                        m_settings[lvEffect.SelectedIndex].SeparateLocation[i] = 255;
                        m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0] = 0;
                        m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1] = 0;
                        m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2] = 0;
                        if (PatternWaveCanvas.Children.Count == 0)
                        {
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());
                        }
                    }
                    else if (PatternWaveCanvas.Children.Count > i)
                    {
                        // allIndicies maps slot i to the i-th bar from the left, so the stored
                        // colours follow screen order, not bar creation order.
                        bg = rbbtnColorBar[Convert.ToInt32(allIndicies[i])].Background;
                        // A bar whose background is not a SolidColorBrush leaves this slot's
                        // stored colour unchanged.
                        if (bg is SolidColorBrush)
                        {
                            var color = ((SolidColorBrush)bg).Color.ToString();
                            SeparateColor[i] = (Color)ColorConverter.ConvertFromString(color);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0] = Convert.ToByte(SeparateColor[i].R);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1] = Convert.ToByte(SeparateColor[i].G);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2] = Convert.ToByte(SeparateColor[i].B);

                            IniHelper.getInstance().setProfile("Lighting", "ColorR", SeparateColor[i].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", SeparateColor[i].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", SeparateColor[i].B.ToString());
                        }
                    }
                }

                // Each of the first Count-1 slots stores the point halfway between a bar and its
                // right-hand neighbour, scaled by 100/140; with one bar or none this loop does not
                // run.
                for (int i = 0; i < PatternWaveCanvas.Children.Count - 1; i++)
                {
                    // Only the left value is clamped, but because the list is sorted, the earlier
                    // clamped values are never larger than the later ones.
                    if (allMidPoints[i] < 0) allMidPoints[i] = 0;
                    // Because the list is sorted, this is (left + right) / 2 * 100 / 140. Example:
                    // lefts 0 and 70 give a midpoint of 35, and 35 * 100 / 140 = 25.
                    // Convert.ToByte rounds to the nearest byte (ties go to even) and throws
                    // OverflowException once the midpoint passes about 357 px.
                    double convertMidpoint = ((Math.Abs(allMidPoints[i] - allMidPoints[i + 1]) * 0.5 + allMidPoints[i]) * 100) / 140;
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[i] = Convert.ToByte(convertMidpoint);
                    // The slot of the last bar is always 255, closing the final band; it is
                    // rewritten on every pass with the same value.
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[PatternWaveCanvas.Children.Count - 1] = 255;
                }
            }
        }

        /// <summary>
        /// Performs the same save as waveColorPatternData for the ripple effect. It reads
        /// PatternRippleCanvas and rbbtnColorBar_Ripple, writes SeparateLocation_Ripple and
        /// SeparateColor_Ripple, and runs only when single-colour ripple mode is checked.
        /// </summary>
        private void RippleColorPatternData()
        {
            if ((bool)RbtnSingle_Ripple.IsChecked)
            {
                m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                Color[] SeparateColor = new Color[7];
                double[] midpoints = new double[7];

                List<double> y = new List<double>();
                for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
                {
                    midpoints[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                    y.Add(midpoints[i]);
                }
                // The bars are sorted by left edge with their original indices so colour slots
                // follow screen order; see the worked example in waveColorPatternData.
                var list = y
       .Select((x, i) => new KeyValuePair<double, double>(x, i))
       .OrderBy(x => x.Key)
       .ToList();
                List<double> allMidPoints = list.Select(x => x.Key).ToList();
                List<double> allIndicies = list.Select(x => x.Value).ToList();

                Brush bg;
                for (int i = 0; i < 7; i++)
                {
                    if (PatternRippleCanvas.Children.Count == 1 && i == 0)
                    {
                        m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[0] = 255;
                        bg = rbbtnColorBar_Ripple[0].Background;
                        if (bg is SolidColorBrush)
                        {
                            var color = ((SolidColorBrush)bg).Color.ToString();
                            SeparateColor[0] = (Color)ColorConverter.ConvertFromString(color);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0, 0] = Convert.ToByte(SeparateColor[0].R);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0, 1] = Convert.ToByte(SeparateColor[0].G);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[0, 2] = Convert.ToByte(SeparateColor[0].B);

                            IniHelper.getInstance().setProfile("Lighting", "ColorR", SeparateColor[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", SeparateColor[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", SeparateColor[0].B.ToString());
                        }
                    }
                    else if (PatternRippleCanvas.Children.Count <= i)
                    {
                        // Slots past the bar count become location 255 and black; the INI colour
                        // is zeroed only for an empty canvas.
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
                        bg = rbbtnColorBar_Ripple[Convert.ToInt32(allIndicies[i])].Background;
                        if (bg is SolidColorBrush)
                        {
                            var color = ((SolidColorBrush)bg).Color.ToString();
                            SeparateColor[i] = (Color)ColorConverter.ConvertFromString(color);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 0] = Convert.ToByte(SeparateColor[i].R);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 1] = Convert.ToByte(SeparateColor[i].G);
                            m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple[i, 2] = Convert.ToByte(SeparateColor[i].B);

                            IniHelper.getInstance().setProfile("Lighting", "ColorR", SeparateColor[i].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", SeparateColor[i].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", SeparateColor[i].B.ToString());
                        }
                    }
                }

                // The boundary between bars i and i+1 is their midpoint times 100/140, rounded to
                // a byte; the last bar's slot is fixed at 255.
                for (int i = 0; i < PatternRippleCanvas.Children.Count - 1; i++)
                {
                    if (allMidPoints[i] < 0) allMidPoints[i] = 0;
                    double convertMidpoint = ((Math.Abs(allMidPoints[i] - allMidPoints[i + 1]) * 0.5 + allMidPoints[i]) * 100) / 140;
                    m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[i] = Convert.ToByte(convertMidpoint);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple[PatternRippleCanvas.Children.Count - 1] = 255;
                }
            }
        }

        /// <summary>
        /// Applies the current wave RGB control values to the first checked bar among the seven and
        /// refreshes the gradient line; the else-if chain means at most one bar changes, and if no
        /// bar is checked nothing happens.
        /// </summary>
        private void waveColorPatternRBtnColor()
        {
            if ((bool)rbbtnColorBar[0].IsChecked)
            {
                // Convert.ToByte throws OverflowException if a control returns a value outside
                // 0–255, before any brush is assigned.
                rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb(
                    Convert.ToByte(ucColorR_Wave.getValue()),
                    Convert.ToByte(ucColorG_Wave.getValue()),
                    Convert.ToByte(ucColorB_Wave.getValue())));
                // The new background is what waveColorPatternData later reads back as this bar's
                // stored colour, so it must stay a SolidColorBrush.
                LineBrushSlider();
            }
            else if ((bool)rbbtnColorBar[1].IsChecked)
            {
                rbbtnColorBar[1].Background = new SolidColorBrush(Color.FromRgb(
                    Convert.ToByte(ucColorR_Wave.getValue()),
                    Convert.ToByte(ucColorG_Wave.getValue()),
                    Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if ((bool)rbbtnColorBar[2].IsChecked)
            {
                rbbtnColorBar[2].Background = new SolidColorBrush(Color.FromRgb(
                    Convert.ToByte(ucColorR_Wave.getValue()),
                    Convert.ToByte(ucColorG_Wave.getValue()),
                    Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if ((bool)rbbtnColorBar[3].IsChecked)
            {
                rbbtnColorBar[3].Background = new SolidColorBrush(Color.FromRgb(
                    Convert.ToByte(ucColorR_Wave.getValue()),
                    Convert.ToByte(ucColorG_Wave.getValue()),
                    Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if ((bool)rbbtnColorBar[4].IsChecked)
            {
                rbbtnColorBar[4].Background = new SolidColorBrush(Color.FromRgb(
                    Convert.ToByte(ucColorR_Wave.getValue()),
                    Convert.ToByte(ucColorG_Wave.getValue()),
                    Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if ((bool)rbbtnColorBar[5].IsChecked)
            {
                rbbtnColorBar[5].Background = new SolidColorBrush(Color.FromRgb(
                    Convert.ToByte(ucColorR_Wave.getValue()),
                    Convert.ToByte(ucColorG_Wave.getValue()),
                    Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if ((bool)rbbtnColorBar[6].IsChecked)
            {
                rbbtnColorBar[6].Background = new SolidColorBrush(Color.FromRgb(
                    Convert.ToByte(ucColorR_Wave.getValue()),
                    Convert.ToByte(ucColorG_Wave.getValue()),
                    Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
        }

        /// <summary>
        /// Ripple counterpart of waveColorPatternRBtnColor: the first checked ripple bar takes the
        /// ripple RGB control values, and LineBrushSlider_Ripple is then refreshed.
        /// </summary>
        private void RippleColorPatternRBtnColor()
        {
            if ((bool)rbbtnColorBar_Ripple[0].IsChecked)
            {
                rbbtnColorBar_Ripple[0].Background = new SolidColorBrush(Color.FromRgb(
                Convert.ToByte(ucColorR_Ripple.getValue()),
                Convert.ToByte(ucColorG_Ripple.getValue()),
                Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if ((bool)rbbtnColorBar_Ripple[1].IsChecked)
            {
                rbbtnColorBar_Ripple[1].Background = new SolidColorBrush(Color.FromRgb(
                Convert.ToByte(ucColorR_Ripple.getValue()),
                Convert.ToByte(ucColorG_Ripple.getValue()),
                Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if ((bool)rbbtnColorBar_Ripple[2].IsChecked)
            {
                rbbtnColorBar_Ripple[2].Background = new SolidColorBrush(Color.FromRgb(
                Convert.ToByte(ucColorR_Ripple.getValue()),
                Convert.ToByte(ucColorG_Ripple.getValue()),
                Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if ((bool)rbbtnColorBar_Ripple[3].IsChecked)
            {
                rbbtnColorBar_Ripple[3].Background = new SolidColorBrush(Color.FromRgb(
                Convert.ToByte(ucColorR_Ripple.getValue()),
                Convert.ToByte(ucColorG_Ripple.getValue()),
                Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if ((bool)rbbtnColorBar_Ripple[4].IsChecked)
            {
                rbbtnColorBar_Ripple[4].Background = new SolidColorBrush(Color.FromRgb(
                Convert.ToByte(ucColorR_Ripple.getValue()),
                Convert.ToByte(ucColorG_Ripple.getValue()),
                Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if ((bool)rbbtnColorBar_Ripple[5].IsChecked)
            {
                rbbtnColorBar_Ripple[5].Background = new SolidColorBrush(Color.FromRgb(
                Convert.ToByte(ucColorR_Ripple.getValue()),
                Convert.ToByte(ucColorG_Ripple.getValue()),
                Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if ((bool)rbbtnColorBar_Ripple[6].IsChecked)
            {
                rbbtnColorBar_Ripple[6].Background = new SolidColorBrush(Color.FromRgb(
                Convert.ToByte(ucColorR_Ripple.getValue()),
                Convert.ToByte(ucColorG_Ripple.getValue()),
                Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
        }

        /// <summary>
        /// Rebuilds the bar canvas of the selected effect from m_settings: PATTERN_CB_INDEX selects
        /// the pattern combo entry, and PATTERN_COUNT bars are placed, coloured and wired to
        /// handlers.
        /// </summary>
        private void ColorPattern_LoadProfile(int PATTERN_COUNT, int PATTERN_CB_INDEX)
        {
            // The effect kind is chosen by whether the selected item's text contains the localized
            // "Wave" or "Ripple" string; a null SelectedValue throws here, and text matching
            // neither leaves both canvases untouched.
            if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
            {
                cbColorPattern_Wave.SelectedIndex = PATTERN_CB_INDEX;
                // A WPF element can have only one parent, so the canvas must be emptied before the
                // reused bar buttons are added again.
                PatternWaveCanvas.Children.Clear();
                // PATTERN_COUNT must not exceed the length of rbbtnColorBar or the settings
                // arrays, or indexing throws.
                for (int j = 0; j < PATTERN_COUNT; j++)
                {
                    // The stored location is shifted down by 16 and scaled by 140/100 to get a
                    // pixel offset, the reverse direction of the 100/140 scaling used on save.
                    Canvas.SetLeft(rbbtnColorBar[j], ((m_settings[lvEffect.SelectedIndex].SeparateLocation[j] - 16) / 100) * 140);
                    rbbtnColorBar[j].Checked += OnChecked;
                    rbbtnColorBar[j].PreviewMouseDown += PreviewMouseDown;
                    rbbtnColorBar[j].Style = this.FindResource("rbbtnColorBar") as Style;
                    PatternWaveCanvas.Children.Add(rbbtnColorBar[j]);
                    // The stored RGB becomes the bar's solid background, which is the form the
                    // save and recolour methods expect.
                    rbbtnColorBar[j].Background = new SolidColorBrush(Color.FromRgb(
                    Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[j, 0]),
                    Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[j, 1]),
                    Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[j, 2])));

                    // The bar's position and colour are passed to lineGradientBrush for the slot
                    // tracked by iSelectedRadiobtn.
                    lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[j]),
                    Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[j, 0]),
                    Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[j, 1]),
                    Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[j, 2]), 0);
                    // count is a field incremented once per placed bar; it is not reset in this
                    // method.
                    count++;
                }
                // After every bar is placed, the gradient line is refreshed once.
                LineBrushSlider();
            }
            else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
            {
                // The ripple branch mirrors the wave branch on PatternRippleCanvas, with
                // PreviewMouseDown_Ripple as the mouse handler and LineBrushSlider_Ripple as the
                // refresh.
                cbColorPattern_Ripple.SelectedIndex = PATTERN_CB_INDEX;
                PatternRippleCanvas.Children.Clear();
                for (int j = 0; j < PATTERN_COUNT; j++)
                {
                    // Here the bar is added before Canvas.SetLeft; because Left is an attached
                    // property, that ordering gives the same result as in the wave branch.
                    PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[j]);
                    Canvas.SetLeft(rbbtnColorBar_Ripple[j], ((m_settings[lvEffect.SelectedIndex].SeparateLocation[j] - 16) / 100) * 140);
                    rbbtnColorBar_Ripple[j].Checked += OnChecked;
                    rbbtnColorBar_Ripple[j].PreviewMouseDown += PreviewMouseDown_Ripple;
                    rbbtnColorBar_Ripple[j].Style = this.FindResource("rbbtnColorBar") as Style;
                    rbbtnColorBar_Ripple[j].Background = new SolidColorBrush(Color.FromRgb(
                    Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[j, 0]),
                    Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[j, 1]),
                    Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[j, 2])));

                    lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[j]),
                    Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[j, 0]),
                    Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[j, 1]),
                    Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[j, 2]), 0);
                    count++;
                }
                LineBrushSlider_Ripple();
            }
        }
    }
}
