/*
 * Converts the draggable color bars of the single-color Wave and Ripple patterns into the shared
 * m_setting arrays, and rebuilds those bars from m_setting when a profile loads. The save path
 * reads each bar's Canvas left position and brush and orders the bars left to right. It then fills
 * seven color slots and boundary locations: each boundary is the midpoint between neighboring bars
 * scaled by 100/140, and 255 marks the last bar and every unused slot. Colors are also written to
 * the "Lighting" section of the INI profile. The edit path paints the checked bar with the current
 * R, G and B control values and then calls LineBrushSlider or LineBrushSlider_Ripple, while the
 * load path clears a canvas, re-adds bars, positions and colors them, and wires their event
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace IxdaDex
{
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        #region Color Pattern (Wave)

        #region Function
        /// <summary>
        /// Does nothing unless the single-color Wave option is checked. Slots are filled in
        /// on-screen left-to-right order rather than in rbbtnColorBar index order, so dragging bars
        /// past each other changes which color lands in which slot.
        /// </summary>
        private void waveColorPatternData()
        {
            // IsChecked is a nullable bool, and the cast throws if it is null, so a two-state
            // radio button is expected here.
            if ((bool)this.RbtnSingle_Wave.IsChecked)
            {
                this.m_setting.iTypeRandom = 0;
                // Both arrays hold seven entries, one per possible bar, and the canvas child count
                // is used as the bar count.
                Color[] colorFromString = new Color[7];
                double[] midpoints = new double[7];
                List<double> doubleList = new List<double>();
                // Reads bars 0 through count - 1, so the canvas children are taken to be the first
                // count entries of rbbtnColorBar.
                for (int index = 0; index < this.PatternWaveCanvas.Children.Count; ++index)
                {
                    midpoints[index] = 
Canvas.GetLeft(this.rbbtnColorBar[index]);
                    doubleList.Add(midpoints[index]);
                }
                // Pairs each left position with its original bar index (stored as a double) and
                // sorts by position. OrderBy is stable, so ties keep index order. Example: lefts
                // 90, 10 and 50 give (10,1), (50,2), (90,0).
                List<KeyValuePair<double, double>> sortedPairs = 
doubleList.Select((x, i) => new KeyValuePair<double, double>(x, i)).OrderBy(x => x.Key).ToList();
                // allMidPoints holds the sorted positions used for boundaries, and allIndices
                // holds the matching bar indices used to fetch each slot's brush.
                List<double> allMidPoints = 
sortedPairs.Select(x => x.Key).ToList();
                List<double> allIndices = 
sortedPairs.Select(x => x.Value).ToList();
                // All seven slots are rewritten on every call, so slots beyond the current bar
                // count are reset rather than keeping values from an earlier layout.
                for (int index = 0; index < 7; ++index)
                {
                    // A lone bar spans the whole strip. Its location is the 255 end marker, and
                    // the boundary loop below never runs because count - 1 is 0.
                    if (this.PatternWaveCanvas.Children.Count == 1 && index == 0)
                    {
                        this.m_setting.SeparateLocation[0] = (double)byte.MaxValue;
                        Brush background = this.rbbtnColorBar[0].Background;
                        // Only a SolidColorBrush yields a color. Any other brush leaves this
                        // slot's color and the INI keys as they were.
                        if (background is SolidColorBrush)
                        {
                            // The color is turned into its string form and parsed back by
                            // ColorConverter, giving the same ARGB value. Only R, G and B are
                            // kept, so alpha is dropped.
                            string str = ((SolidColorBrush)background).Color.ToString();
                            colorFromString[0] = 
(Color)ColorConverter.ConvertFromString(str);
                            this.m_setting.SeparateColor[0, 0] = 
System.Convert.ToByte(colorFromString[0].R);
                            this.m_setting.SeparateColor[0, 1] = 
System.Convert.ToByte(colorFromString[0].G);
                            this.m_setting.SeparateColor[0, 2] = 
System.Convert.ToByte(colorFromString[0].B);
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 
colorFromString[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 
colorFromString[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 
colorFromString[0].B.ToString());
                        }
                    }
                    else if (this.PatternWaveCanvas.Children.Count <= 
index)
                    {
                        // Unused slots get the 255 location marker and a zero color.
                        this.m_setting.SeparateLocation[index] = (double)byte.MaxValue;
                        this.m_setting.SeparateColor[index, 0] = 0.0;
                        this.m_setting.SeparateColor[index, 1] = 0.0;
                        this.m_setting.SeparateColor[index, 2] = 0.0;
                        // The INI colors are reset to zero only when there are no bars at all.
                        // With one or more bars, unused slots leave the INI values from the real
                        // bars in place.
                        if (this.PatternWaveCanvas.Children.Count == 0)
                        {
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());
                        }
                    }
                    else if (this.PatternWaveCanvas.Children.Count > 
index)
                    {
                        // allIndices maps this left-to-right slot back to the bar's index in
                        // rbbtnColorBar. The index was stored as a double, so it is converted back
                        // to int.
                        Brush background = this.rbbtnColorBar[System.Convert.ToInt32(allIndices[index])].Background;
                        if (background is SolidColorBrush)
                        {
                            string str = ((SolidColorBrush)background).Color.ToString();
                            colorFromString[index] = 
(Color)ColorConverter.ConvertFromString(str);
                            this.m_setting.SeparateColor[index, 0] = 
System.Convert.ToByte(colorFromString[index].R);
                            this.m_setting.SeparateColor[index, 1] = 
System.Convert.ToByte(colorFromString[index].G);
                            this.m_setting.SeparateColor[index, 2] = 
System.Convert.ToByte(colorFromString[index].B);
                            // Each real slot overwrites these keys, and unused slots skip them
                            // when bars exist. After the loop, the INI therefore holds the
                            // rightmost bar's color.
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 
colorFromString[index].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 
colorFromString[index].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 
colorFromString[index].B.ToString());
                        }
                    }
                }
                // Produces count - 1 boundaries, one between each pair of neighboring bars. With
                // zero or one bar the body never runs, and the earlier loop has already set the
                // 255 markers.
                for (int index = 0; index < this.PatternWaveCanvas.Children.Count - 1; 
++index)
                {
                    // allMidPoints is ascending, so |b - a| * 0.5 + a is the midpoint (a + b) / 2,
                    // which is then scaled by 100/140. Example: bars at 28 and 84 give a midpoint
                    // of 56, and 56 * 100 / 140 = 40.
                    double convertMidpoint = (Math.Abs(allMidPoints[index] - 
allMidPoints[index + 1]) * 0.5 + allMidPoints[index]) * 100.0 / 140.0;
                    // Convert.ToByte rounds to the nearest integer, with ties going to even, and
                    // throws OverflowException outside 0..255. The byte is widened back to double
                    // when stored.
                    this.m_setting.SeparateLocation[index] = System.Convert.ToByte(convertMidpoint);
                    // Writes the same value on every iteration. It marks slot count - 1, the
                    // rightmost bar, as running to the end of the strip.
                    this.m_setting.SeparateLocation[this.PatternWaveCanvas.Children.Count - 
1] = (double)byte.MaxValue;
                }
            }
        }

        /// <summary>
        /// Repeats waveColorPatternData's steps on the Ripple canvas, rbbtnColorBar_Ripple and the
        /// _Ripple arrays of m_setting. It writes the same "Lighting" INI keys as the Wave version,
        /// so whichever of the two runs last leaves its colors there.
        /// </summary>
        private void RippleColorPatternData()
        {
            if ((bool)this.RbtnSingle_Ripple.IsChecked)
            {
                this.m_setting.iTypeRandom = 0;
                Color[] colorFromString = new Color[7];
                double[] midpoints = new double[7];
                List<double> doubleList = new List<double>();
                // Positions come from rbbtnColorBar_Ripple entries 0 through count - 1, matching
                // the canvas child count.
                for (int index = 0; index < this.PatternRippleCanvas.Children.Count; ++index)
                {
                    midpoints[index] = 
Canvas.GetLeft(this.rbbtnColorBar_Ripple[index]);
                    doubleList.Add(midpoints[index]);
                }
                // Same sort as the Wave path: each left position is paired with its bar index and
                // the pairs are ordered left to right.
                List<KeyValuePair<double, double>> sortedPairs = 
doubleList.Select((x, i) => new KeyValuePair<double, double>(x, i)).OrderBy(x => x.Key).ToList();
                List<double> allMidPoints = 
sortedPairs.Select(x => x.Key).ToList();
                List<double> allIndices = 
sortedPairs.Select(x => x.Value).ToList();
                // All seven _Ripple slots are rewritten. Slots at or beyond the bar count get 255
                // and a zero color.
                for (int index = 0; index < 7; ++index)
                {
                    if (this.PatternRippleCanvas.Children.Count == 1 && index == 0)
                    {
                        // A single Ripple bar takes slot 0 with the 255 end marker and the color
                        // of bar 0.
                        this.m_setting.SeparateLocation_Ripple[0] = (double)byte.MaxValue;
                        Brush background = this.rbbtnColorBar_Ripple[0].Background;
                        if (background is SolidColorBrush)
                        {
                            string str = ((SolidColorBrush)background).Color.ToString();
                            colorFromString[0] = 
(Color)ColorConverter.ConvertFromString(str);
                            this.m_setting.SeparateColor_Ripple[0, 0] = 
System.Convert.ToByte(colorFromString[0].R);
                            this.m_setting.SeparateColor_Ripple[0, 1] = 
System.Convert.ToByte(colorFromString[0].G);
                            this.m_setting.SeparateColor_Ripple[0, 2] = 
System.Convert.ToByte(colorFromString[0].B);
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 
colorFromString[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 
colorFromString[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 
colorFromString[0].B.ToString());
                        }
                    }
                    else if (this.PatternRippleCanvas.Children.Count <= 
index)
                    {
                        this.m_setting.SeparateLocation_Ripple[index] = (double)byte.MaxValue;
                        this.m_setting.SeparateColor_Ripple[index, 0] = 0.0;
                        this.m_setting.SeparateColor_Ripple[index, 1] = 0.0;
                        this.m_setting.SeparateColor_Ripple[index, 2] = 0.0;
                        // Zeroes the INI colors only when the Ripple canvas has no bars.
                        if (this.PatternRippleCanvas.Children.Count == 0)
                        {
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());
                        }
                    }
                    else if (this.PatternRippleCanvas.Children.Count > 
index)
                    {
                        // The brush comes from the bar sitting at this slot's sorted position, so
                        // slot order follows screen order.
                        Brush background = this.rbbtnColorBar_Ripple[System.Convert.ToInt32(allIndices[index])].Background;
                        if (background is SolidColorBrush)
                        {
                            string str = ((SolidColorBrush)background).Color.ToString();
                            colorFromString[index] = 
(Color)ColorConverter.ConvertFromString(str);
                            this.m_setting.SeparateColor_Ripple[index, 0] = 
System.Convert.ToByte(colorFromString[index].R);
                            this.m_setting.SeparateColor_Ripple[index, 1] = 
System.Convert.ToByte(colorFromString[index].G);
                            this.m_setting.SeparateColor_Ripple[index, 2] = 
System.Convert.ToByte(colorFromString[index].B);
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", 
colorFromString[index].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", 
colorFromString[index].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", 
colorFromString[index].B.ToString());
                        }
                    }
                }
                for (int index = 0; index < this.PatternRippleCanvas.Children.Count - 1; 
++index)
                {
                    // Midpoint between neighboring sorted bars, scaled by 100/140. Example: bars
                    // at 0 and 140 give 70, and 70 * 100 / 140 = 50.
                    double convertMidpoint = (Math.Abs(allMidPoints[index] - 
allMidPoints[index + 1]) * 0.5 + allMidPoints[index]) * 100.0 / 140.0;
                    m_setting.SeparateLocation_Ripple[index] = System.Convert.ToByte(convertMidpoint);
                    // Marks the rightmost bar with 255. With one bar this line is not reached, and
                    // slot 0 keeps the 255 set in the slot loop.
                    m_setting.SeparateLocation_Ripple[PatternRippleCanvas.Children.Count - 
1] = (double)byte.MaxValue;
                }
            }
        }

        /// <summary>
        /// Tests bars 0 to 6 in order and repaints only the first checked one, using the Wave R, G
        /// and B control values, then redraws through LineBrushSlider. If no bar is checked,
        /// nothing is repainted and LineBrushSlider is not called.
        /// </summary>
        private void waveColorPatternRBtnColor()
        {
            if ((bool)this.rbbtnColorBar[0].IsChecked)
            {
                // Each getValue result passes through Convert.ToByte, so a value outside 0..255
                // throws instead of wrapping.
                this.rbbtnColorBar[0].Background = (Brush)new SolidColorBrush(Color.FromRgb(
                    System.Convert.ToByte(this.ucColorR_Wave.getValue()), 
                    System.Convert.ToByte(this.ucColorG_Wave.getValue()), 
System.Convert.ToByte(this.ucColorB_Wave.getValue())));
                // Called after the background is replaced, so it sees the new brush.
                LineBrushSlider();
            }
            else if ((bool)this.rbbtnColorBar[1].IsChecked)
            {
                this.rbbtnColorBar[1].Background = (Brush)new SolidColorBrush(Color.FromRgb(
                    System.Convert.ToByte(ucColorR_Wave.getValue()), 
                    System.Convert.ToByte(ucColorG_Wave.getValue()), 
System.Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if ((bool)this.rbbtnColorBar[2].IsChecked)
            {
                this.rbbtnColorBar[2].Background = (Brush)new SolidColorBrush(Color.FromRgb(
                    System.Convert.ToByte(ucColorR_Wave.getValue()), 
                    System.Convert.ToByte(ucColorG_Wave.getValue()), 
System.Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if ((bool)this.rbbtnColorBar[3].IsChecked)
            {
                this.rbbtnColorBar[3].Background = (Brush)new SolidColorBrush(Color.FromRgb(
                    System.Convert.ToByte(ucColorR_Wave.getValue()), 
                    System.Convert.ToByte(ucColorG_Wave.getValue()), 
System.Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if ((bool)this.rbbtnColorBar[4].IsChecked)
            {
                this.rbbtnColorBar[4].Background = (Brush)new SolidColorBrush(Color.FromRgb(
                    System.Convert.ToByte(ucColorR_Wave.getValue()), 
                    System.Convert.ToByte(ucColorG_Wave.getValue()), 
System.Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else if ((bool)this.rbbtnColorBar[5].IsChecked)
            {
                this.rbbtnColorBar[5].Background = (Brush)new SolidColorBrush(Color.FromRgb(
                    System.Convert.ToByte(ucColorR_Wave.getValue()), 
                    System.Convert.ToByte(ucColorG_Wave.getValue()), 
System.Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
            else
            {
                // Reaching here means bars 0 to 5 are unchecked. If bar 6 is unchecked too, the
                // method returns without changes.
                if (!(bool)this.rbbtnColorBar[6].IsChecked)
                    return;
                this.rbbtnColorBar[6].Background = (Brush)new SolidColorBrush(Color.FromRgb(
                    System.Convert.ToByte(ucColorR_Wave.getValue()), 
                    System.Convert.ToByte(ucColorG_Wave.getValue()), 
System.Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }
        }

        /// <summary>
        /// Ripple counterpart of waveColorPatternRBtnColor. It paints the first checked Ripple bar
        /// from the Ripple R, G and B controls, then calls LineBrushSlider_Ripple, and does nothing
        /// if no bar is checked.
        /// </summary>
        private void RippleColorPatternRBtnColor()
        {
            if ((bool)this.rbbtnColorBar_Ripple[0].IsChecked)
            {
                this.rbbtnColorBar_Ripple[0].Background = (Brush)new SolidColorBrush(
                    Color.FromRgb(System.Convert.ToByte(ucColorR_Ripple.getValue()), 
                    System.Convert.ToByte(ucColorG_Ripple.getValue()), 
System.Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if ((bool)this.rbbtnColorBar_Ripple[1].IsChecked)
            {
                this.rbbtnColorBar_Ripple[1].Background = (Brush)new SolidColorBrush(
                    Color.FromRgb(System.Convert.ToByte(ucColorR_Ripple.getValue()), 
                    System.Convert.ToByte(ucColorG_Ripple.getValue()), 
System.Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if ((bool)this.rbbtnColorBar_Ripple[2].IsChecked)
            {
                this.rbbtnColorBar_Ripple[2].Background = (Brush)new SolidColorBrush(
                    Color.FromRgb(System.Convert.ToByte(ucColorR_Ripple.getValue()), 
                    System.Convert.ToByte(ucColorG_Ripple.getValue()), 
System.Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if ((bool)this.rbbtnColorBar_Ripple[3].IsChecked)
            {
                this.rbbtnColorBar_Ripple[3].Background = (Brush)new SolidColorBrush(
                    Color.FromRgb(System.Convert.ToByte(ucColorR_Ripple.getValue()), 
                    System.Convert.ToByte(ucColorG_Ripple.getValue()), 
System.Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if ((bool)this.rbbtnColorBar_Ripple[4].IsChecked)
            {
                this.rbbtnColorBar_Ripple[4].Background = (Brush)new SolidColorBrush(
                    Color.FromRgb(System.Convert.ToByte(ucColorR_Ripple.getValue()), 
                    System.Convert.ToByte(ucColorG_Ripple.getValue()), 
System.Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else if ((bool)this.rbbtnColorBar_Ripple[5].IsChecked)
            {
                this.rbbtnColorBar_Ripple[5].Background = (Brush)new SolidColorBrush(
                    Color.FromRgb(System.Convert.ToByte(ucColorR_Ripple.getValue()), 
                    System.Convert.ToByte(ucColorG_Ripple.getValue()), 
System.Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
            else
            {
                // Bars 0 to 5 are unchecked at this point. The method returns unless bar 6 is
                // checked.
                if (!(bool)this.rbbtnColorBar_Ripple[6].IsChecked)
                    return;
                this.rbbtnColorBar_Ripple[6].Background = (Brush)new SolidColorBrush(
                    Color.FromRgb(System.Convert.ToByte(ucColorR_Ripple.getValue()), 
                    System.Convert.ToByte(ucColorG_Ripple.getValue()), 
System.Convert.ToByte(ucColorB_Ripple.getValue())));
                LineBrushSlider_Ripple();
            }
        }

        /// <summary>
        /// Rebuilds one pattern's bars from m_setting. iEffect 3 targets the Wave controls, 5 the
        /// Ripple controls, and any other value returns without changes. PATTERN_COUNT is how many
        /// bars are re-added starting from bar 0, and PATTERN_CB_INDEX is written to the pattern
        /// combo box.
        /// </summary>
        private void ColorPattern_LoadProfile(int iEffect, int PATTERN_COUNT, int 
PATTERN_CB_INDEX)
        {
            if (iEffect == 3)
            {
                this.cbColorPattern_Wave.SelectedIndex = PATTERN_CB_INDEX;
                // Clearing first leaves the canvas holding exactly PATTERN_COUNT bars, which is
                // the count the save path later reads from Children.Count.
                this.PatternWaveCanvas.Children.Clear();
                for (int index = 0; index < PATTERN_COUNT; ++index)
                {
                    this.PatternWaveCanvas.Children.Add((UIElement)this.rbbtnColorBar[index]);
                    // Maps a stored location to a left position: subtract 10, then scale by
                    // 140/100. Example: location 60 gives (60 - 10) / 100 * 140 = 70.
                    Canvas.SetLeft((UIElement)this.rbbtnColorBar[index], (m_setting.SeparateLocation[index] - 
10.0) / 100.0 * 140.0);
                    this.rbbtnColorBar[index].Checked += new RoutedEventHandler(this.OnChecked);
                    this.rbbtnColorBar[index].PreviewMouseDown += new 
MouseButtonEventHandler(this.PreviewMouseDown);
                    // FindResource throws if no resource named "rbbtnColorBar" is found, and the
                    // as cast yields null if the resource is not a Style.
                    this.rbbtnColorBar[index].Style = this.FindResource((object)"rbbtnColorBar") 
as Style;
                    // SeparateColor holds doubles, and Convert.ToByte rounds each one and requires
                    // it to lie within 0..255.
                    this.rbbtnColorBar[index].Background = (Brush)new 
SolidColorBrush(Color.FromRgb(
                        System.Convert.ToByte(m_setting.SeparateColor[index, 0]), 
                        System.Convert.ToByte(m_setting.SeparateColor[index, 1]), 
System.Convert.ToByte(m_setting.SeparateColor[index, 2])));
                    // Uses the left position just set by SetLeft, so the gradient stop is placed
                    // where the bar is drawn.
                    this.lineGradientBrush(this.iSelectedRadiobtn, Canvas.GetLeft((UIElement)this.rbbtnColorBar[index]),
                         
System.Convert.ToByte(m_setting.SeparateColor[index, 0]), 
System.Convert.ToByte(m_setting.SeparateColor[index, 1]), 
System.Convert.ToByte(m_setting.SeparateColor[index, 2]), 0.0);
                    // count rises once per bar added, and this method never resets it.
                    ++this.count;
                }
                // Redraws the Wave gradient once, after every bar has been placed.
                this.LineBrushSlider();
            }
            else
            {
                // Any iEffect other than 3 or 5 leaves both canvases untouched.
                if (iEffect != 5)
                    return;
                this.cbColorPattern_Ripple.SelectedIndex = PATTERN_CB_INDEX;
                this.PatternRippleCanvas.Children.Clear();
                for (int index = 0; index < PATTERN_COUNT; ++index)
                {
                    this.PatternRippleCanvas.Children.Add((UIElement)this.rbbtnColorBar_Ripple[index]);
                    // Uses the same location-to-left mapping as the Wave branch, reading
                    // m_setting.SeparateLocation.
                    Canvas.SetLeft((UIElement)this.rbbtnColorBar_Ripple[index], 
(m_setting.SeparateLocation[index] - 10.0) / 100.0 * 140.0);
                    this.rbbtnColorBar_Ripple[index].Checked += new RoutedEventHandler(OnChecked);
                    // Mouse presses go to the Ripple-specific handler, while Checked shares
                    // OnChecked with the Wave bars.
                    this.rbbtnColorBar_Ripple[index].PreviewMouseDown += new 
MouseButtonEventHandler(this.PreviewMouseDown_Ripple);
                    this.rbbtnColorBar_Ripple[index].Style = 
(this.FindResource((object)"rbbtnColorBar") as Style);
                    this.rbbtnColorBar_Ripple[index].Background = (Brush)new 
SolidColorBrush(
                        Color.FromRgb(System.Convert.ToByte(m_setting.SeparateColor[index, 0]), 
                        System.Convert.ToByte(m_setting.SeparateColor[index, 1]), 
System.Convert.ToByte(m_setting.SeparateColor[index, 2])));
                    // Same gradient update as the Wave branch, through lineGradientBrush_Ripple,
                    // using the left position just applied.
                    this.lineGradientBrush_Ripple(this.iSelectedRadiobtn, 
Canvas.GetLeft((UIElement)this.rbbtnColorBar_Ripple[index]), 
System.Convert.ToByte(m_setting.SeparateColor[index, 0]), 
System.Convert.ToByte(m_setting.SeparateColor[index, 1]), 
System.Convert.ToByte(m_setting.SeparateColor[index, 2]), 0.0);
                    ++this.count;
                }
                // Redraws the Ripple gradient once, after every bar has been placed.
                this.LineBrushSlider_Ripple();
            }
        }
        #endregion
        #endregion
    }
}
