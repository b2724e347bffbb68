/*
 * Fills two canvases with rows of small, preset-coloured radio buttons, one row for the wave
 * pattern and one for the ripple pattern, sized by a preset index from 0 to 5. Each method takes
 * buttons from its own pre-built array, styles them the same way, spaces them evenly across about
 * 154 units of canvas width, paints each with a fixed colour for that preset, wires its events and
 * adds it to the canvas. Both methods write the shared count field, so after a call it holds the
 * number of buttons that method placed, and the later of two calls wins. Both rows share the
 * Checked handler but use different PreviewMouseDown handlers and different radio group names, so
 * a selection in one row never clears a selection in the other. Any exception stops the current
 * row where it is and is only written to the debug output, so the row may be left partly built.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Management;

namespace ZALDENIX
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Builds the wave row: iNum picks a preset of 2 to 7 buttons taken from rbbtnColorBar in
        /// index order. Before the call, that array needs at least as many non-null buttons as the
        /// preset uses (seven for iNum 5), and those buttons must not already sit in a panel,
        /// because Canvas.Children.Add throws for an element that already has a parent. The throw
        /// is caught below, and the remaining buttons are left out.
        /// </summary>
        private void CreateRadioBtn(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            try
            {
                // count is reset first so that a run that adds nothing, or fails on the first
                // button, leaves it at 0 rather than at the previous row's size.
                count = 0;
                // Only values 0 to 5 match a case; any other iNum falls through the switch, so no
                // button is shown and count stays 0.
                switch (iNum)
                {
                    case 0://2 color
                        // The first button sits at the left edge and the second at 154; this is
                        // the widest step of any preset, because there is only one gap to fill.
                        for (int i = 0; i < 2; i++)
                        {
                            // Buttons in the array may have been hidden earlier, so each one is
                            // made visible again before it is placed.
                            this.rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
                            // FindResource searches this control and its ancestors, then the
                            // application resources; a missing key throws and lands in the catch
                            // below. The "as" cast gives null when the resource is not a Style,
                            // which clears the style instead of throwing.
                            this.rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as System.Windows.Style;
                            // The fixed 20 by 15 size matters to the spacing: with a width of 15,
                            // the last button's right edge ends about 15 units past its 154
                            // offset.
                            this.rbbtnColorBar[i].Height = 20;
                            this.rbbtnColorBar[i].Width = 15;
                            // Every wave button gets the same group name, so WPF unchecks the
                            // others in the row when one is checked, even though they are separate
                            // objects added one by one.
                            this.rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";

                            // Canvas.SetLeft only takes effect once the button is a child of a
                            // Canvas, which happens at the Add below; the order of these two calls
                            // does not matter.
                            Canvas.SetLeft(this.rbbtnColorBar[i], i * 154);
                            if (i == 0)
                            {
                                // The colours here are fixed per preset and per position. The loop
                                // index picks the branch, so each button gets exactly one brush.
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                            }
                            else if (i == 1)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(78, 78, 78));
                            }

                            // The handler is added with +=, so each call of this method adds
                            // another subscription to the same button; the row's buttons are meant
                            // to be built once, before they are added to a canvas.
                            this.rbbtnColorBar[i].Checked += OnChecked;
                            // Mouse presses on wave buttons go to PreviewMouseDown; the ripple row
                            // uses its own handler for the same event.
                            this.rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            // Adding to PatternWaveCanvas puts the button into the canvas, where
                            // the Canvas.Left value set above takes effect.
                            PatternWaveCanvas.Children.Add(this.rbbtnColorBar[i]);
                            // count is set after the Add succeeds, so it always equals the number
                            // of buttons added so far; if the third Add throws, count is left at
                            // 2.
                            count = i + 1;
                        }
                        break;
                    case 1://3 color
                        // Three buttons land at 0, 77 and 154, so 77 is half of the 154 span used
                        // by every preset.
                        for (int i = 0; i < 3; i++)
                        {
                            this.rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
                            this.rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as System.Windows.Style;
                            this.rbbtnColorBar[i].Height = 20;
                            this.rbbtnColorBar[i].Width = 15;
                            this.rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";

                            // For n buttons, the step is about 154 / (n - 1); here 154 / 2 = 77.
                            Canvas.SetLeft(this.rbbtnColorBar[i], i * 77);
                            if (i == 0)
                            {
                                // In this preset the three colours all differ, with no mirroring,
                                // unlike the presets with four or more buttons.
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 190, 63));
                            }
                            else if (i == 1)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 63, 125));
                            }
                            else if (i == 2)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(249, 29, 29));
                            }
                            this.rbbtnColorBar[i].Checked += OnChecked;
                            this.rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(this.rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    case 2://4 color
                        // Four buttons give three gaps, and 154 / 3 is about 51.3, so the offsets
                        // are 0, 51.3, 102.6 and 153.9.
                        for (int i = 0; i < 4; i++)
                        {
                            this.rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
                            this.rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as System.Windows.Style;
                            this.rbbtnColorBar[i].Height = 20;
                            this.rbbtnColorBar[i].Width = 15;
                            this.rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";

                            // The step is rounded, so the last button lands at 153.9 instead of
                            // exactly 154; the leading 0 + adds nothing.
                            Canvas.SetLeft(this.rbbtnColorBar[i], 0 + (i * 51.3));
                            if (i == 0)
                            {
                                // The four colours mirror each other: the first and fourth are
                                // equal, and so are the second and third.
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(209, 254, 63));
                            }
                            else if (i == 1)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 220, 255));
                            }
                            else if (i == 2)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 220, 255));
                            }
                            else if (i == 3)
                            {
                                // This repeats the first button's colour, so the row starts and
                                // ends on the same stop.
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(209, 254, 63));
                            }
                            this.rbbtnColorBar[i].Checked += OnChecked;
                            this.rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(this.rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    case 3://5 color
                        // Five buttons give four gaps of 154 / 4 = 38.5, so the offsets are 0,
                        // 38.5, 77, 115.5 and 154.
                        for (int i = 0; i < 5; i++)
                        {
                            this.rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
                            this.rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as System.Windows.Style;
                            this.rbbtnColorBar[i].Height = 20;
                            this.rbbtnColorBar[i].Width = 15;
                            this.rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";

                            // In this preset the rounded step happens to give the exact 154 end
                            // point.
                            Canvas.SetLeft(this.rbbtnColorBar[i], 0 + (i * 38.5));
                            if (i == 0)
                            {
                                // The five colours alternate between two values: even indexes (0,
                                // 2, 4) get the first and odd indexes (1, 3) the second.
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0));
                            }
                            else if (i == 1)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 237));
                            }
                            else if (i == 2)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0));
                            }
                            else if (i == 3)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 237));
                            }
                            else if (i == 4)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0));
                            }
                            this.rbbtnColorBar[i].Checked += OnChecked;
                            this.rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(this.rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    case 4://6 color
                        // Six buttons give five gaps of 154 / 5 = 30.8, so the offsets are 0,
                        // 30.8, 61.6, 92.4, 123.2 and 154.
                        for (int i = 0; i < 6; i++)
                        {
                            this.rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
                            this.rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as System.Windows.Style;
                            this.rbbtnColorBar[i].Height = 20;
                            this.rbbtnColorBar[i].Width = 15;
                            this.rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";

                            // 30.8 times 5 is exactly 154, so the last button lines up with the
                            // last button of the 2, 3 and 5 button presets.
                            Canvas.SetLeft(this.rbbtnColorBar[i], 0 + (i * 30.8));
                            if (i == 0)
                            {
                                // The six colours mirror around the centre, so index k and index 5
                                // - k get the same colour: 0 with 5, 1 with 4, 2 with 3.
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 145));
                            }
                            else if (i == 1)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(140, 0, 255));
                            }
                            else if (i == 2)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(75, 0, 217));
                            }
                            else if (i == 3)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(75, 0, 217));
                            }
                            else if (i == 4)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(140, 0, 255));
                            }
                            else if (i == 5)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 145));
                            }
                            this.rbbtnColorBar[i].Checked += OnChecked;
                            this.rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(this.rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    case 5://7 color
                        // Seven buttons give six gaps of 154 / 6, about 25.67; with the 25.66 step
                        // used here, the last button sits at 153.96.
                        for (int i = 0; i < 7; i++)
                        {
                            this.rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
                            this.rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as System.Windows.Style;
                            this.rbbtnColorBar[i].Height = 20;
                            this.rbbtnColorBar[i].Width = 15;
                            this.rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";

                            // This is the smallest step, and it is wider than the 15-unit button
                            // width, so even here neighbouring buttons do not overlap.
                            Canvas.SetLeft(this.rbbtnColorBar[i], 0 + (i * 25.66));
                            if (i == 0)
                            {
                                // Indexes 0 to 5 each get a different colour, and index 6 repeats
                                // index 0, so the row closes on the colour it started with.
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 13));
                            }
                            else if (i == 1)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(245, 0, 255));
                            }
                            else if (i == 2)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 6, 255));
                            }
                            else if (i == 3)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 250, 255));
                            }
                            else if (i == 4)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(1, 255, 0));
                            }
                            else if (i == 5)
                            {
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 246, 0));
                            }
                            else if (i == 6)
                            {
                                // Same colour as the first button in this preset.
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 13));
                            }
                            this.rbbtnColorBar[i].Checked += OnChecked;
                            this.rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(this.rbbtnColorBar[i]);
                            // After the last pass of the loop, count equals the preset's button
                            // total, here 7.
                            count = i + 1;
                        }
                        // Each case ends with break; C# does not allow falling through from one
                        // non-empty case to the next.
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors go only to the debug output through the class's OutputDebugString; the
                // caller is not told and gets no return value, so count is the only sign of how
                // far the row got.
                Lighting.OutputDebugString("[Bribetor][Lighting][CreaterbBtn] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Builds the ripple row. It has the same presets, sizes, offsets and colours as the wave
        /// row, but takes buttons from rbbtnColorBar_Ripple, adds them to PatternRippleCanvas and
        /// uses its own group name and mouse handler. It needs at least seven non-null buttons in
        /// that array for iNum 5, and they must not already have a parent panel.
        /// </summary>
        private void CreateRadioBtn_Ripple(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            try
            {
                // This clears the same count field the wave method uses, so calling this after
                // CreateRadioBtn replaces the wave row's count with the ripple row's count.
                count = 0;
                // As with the wave row, an iNum outside 0 to 5 adds nothing and leaves count at 0.
                switch (iNum)
                {
                    case 0://2 color
                        for (int i = 0; i < 2; i++)
                        {
                            this.rbbtnColorBar_Ripple[i].Visibility = System.Windows.Visibility.Visible;
                            // This reuses the wave row's "rbbtnColorBar" style key, so both rows
                            // look the same unless the buttons are styled elsewhere.
                            this.rbbtnColorBar_Ripple[i].Style = this.FindResource("rbbtnColorBar") as System.Windows.Style;
                            this.rbbtnColorBar_Ripple[i].Height = 20;
                            this.rbbtnColorBar_Ripple[i].Width = 15;
                            // The group name differs from the wave row's, so checking a ripple
                            // button does not uncheck a wave button, and the reverse.
                            this.rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";

                            // The ripple row uses the same two-button offsets, 0 and 154, as the
                            // wave row.
                            Canvas.SetLeft(this.rbbtnColorBar_Ripple[i], i * 154);
                            if (i == 0)
                            {
                                // The two ripple colours match the wave preset's pair in order, so
                                // the two rows show the same stops for the same iNum.
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                            }
                            else if (i == 1)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(78, 78, 78));
                            }

                            // Both rows send Checked to the same OnChecked handler, so that
                            // handler gets events from either group.
                            this.rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            // Mouse presses go to PreviewMouseDown_Ripple instead of the wave
                            // row's handler, which is the one event wiring that sets the rows
                            // apart.
                            this.rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            // The button must not already be a child of another panel, or WPF
                            // throws here and the catch stops the row at this index.
                            PatternRippleCanvas.Children.Add(this.rbbtnColorBar_Ripple[i]);
                            // count is set after the Add, so it tracks ripple buttons actually
                            // added, e.g. 1 if the second Add fails.
                            count = i + 1;
                        }
                        break;
                    case 1://3 color
                        for (int i = 0; i < 3; i++)
                        {
                            this.rbbtnColorBar_Ripple[i].Visibility = System.Windows.Visibility.Visible;
                            this.rbbtnColorBar_Ripple[i].Style = this.FindResource("rbbtnColorBar") as System.Windows.Style;
                            this.rbbtnColorBar_Ripple[i].Height = 20;
                            this.rbbtnColorBar_Ripple[i].Width = 15;
                            this.rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";

                            // 154 / 2 gives the same 77 step the wave row uses.
                            Canvas.SetLeft(this.rbbtnColorBar_Ripple[i], i * 77);
                            if (i == 0)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 190, 63));
                            }
                            else if (i == 1)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 63, 125));
                            }
                            else if (i == 2)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(249, 29, 29));
                            }
                            this.rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            this.rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(this.rbbtnColorBar_Ripple[i]);
                            count = i + 1;
                        }
                        break;
                    case 2://4 color
                        for (int i = 0; i < 4; i++)
                        {
                            this.rbbtnColorBar_Ripple[i].Visibility = System.Windows.Visibility.Visible;
                            this.rbbtnColorBar_Ripple[i].Style = this.FindResource("rbbtnColorBar") as System.Windows.Style;
                            this.rbbtnColorBar_Ripple[i].Height = 20;
                            this.rbbtnColorBar_Ripple[i].Width = 15;
                            this.rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";

                            // The step of 154 / 3, about 51.3, puts the last button at 153.9, as
                            // in the wave row.
                            Canvas.SetLeft(this.rbbtnColorBar_Ripple[i], 0 + (i * 51.3));
                            if (i == 0)
                            {
                                // The colours use the same mirrored pattern as the wave
                                // four-button preset: the outer pair and the inner pair each
                                // match.
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(209, 254, 63));
                            }
                            else if (i == 1)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 220, 255));
                            }
                            else if (i == 2)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 220, 255));
                            }
                            else if (i == 3)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(209, 254, 63));
                            }
                            this.rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            this.rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(this.rbbtnColorBar_Ripple[i]);
                            count = i + 1;
                        }
                        break;
                    case 3://5 color
                        for (int i = 0; i < 5; i++)
                        {
                            this.rbbtnColorBar_Ripple[i].Visibility = System.Windows.Visibility.Visible;
                            this.rbbtnColorBar_Ripple[i].Style = this.FindResource("rbbtnColorBar") as System.Windows.Style;
                            this.rbbtnColorBar_Ripple[i].Height = 20;
                            this.rbbtnColorBar_Ripple[i].Width = 15;
                            this.rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";

                            // Four gaps of 38.5 put the fifth button at exactly 154.
                            Canvas.SetLeft(this.rbbtnColorBar_Ripple[i], 0 + (i * 38.5));
                            if (i == 0)
                            {
                                // The colours alternate between the same two values as the wave
                                // five-button preset, keyed on whether the index is even.
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0));
                            }
                            else if (i == 1)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 237));
                            }
                            else if (i == 2)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0));
                            }
                            else if (i == 3)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 237));
                            }
                            else if (i == 4)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0));
                            }
                            this.rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            this.rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(this.rbbtnColorBar_Ripple[i]);
                            count = i + 1;
                        }
                        break;
                    case 4://6 color
                        for (int i = 0; i < 6; i++)
                        {
                            this.rbbtnColorBar_Ripple[i].Visibility = System.Windows.Visibility.Visible;
                            this.rbbtnColorBar_Ripple[i].Style = this.FindResource("rbbtnColorBar") as System.Windows.Style;
                            this.rbbtnColorBar_Ripple[i].Height = 20;
                            this.rbbtnColorBar_Ripple[i].Width = 15;
                            this.rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";

                            // Five gaps of 30.8 end at exactly 154.
                            Canvas.SetLeft(this.rbbtnColorBar_Ripple[i], 0 + (i * 30.8));
                            if (i == 0)
                            {
                                // The colours are mirrored as in the wave six-button preset: index
                                // k matches index 5 - k.
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 145));
                            }
                            else if (i == 1)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(140, 0, 255));
                            }
                            else if (i == 2)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(75, 0, 217));
                            }
                            else if (i == 3)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(75, 0, 217));
                            }
                            else if (i == 4)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(140, 0, 255));
                            }
                            else if (i == 5)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 145));
                            }
                            this.rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            this.rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(this.rbbtnColorBar_Ripple[i]);
                            count = i + 1;
                        }
                        break;
                    case 5://7 color
                        for (int i = 0; i < 7; i++)
                        {
                            this.rbbtnColorBar_Ripple[i].Visibility = System.Windows.Visibility.Visible;
                            this.rbbtnColorBar_Ripple[i].Style = this.FindResource("rbbtnColorBar") as System.Windows.Style;
                            this.rbbtnColorBar_Ripple[i].Height = 20;
                            this.rbbtnColorBar_Ripple[i].Width = 15;
                            this.rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";

                            // 25.66 times 6 is 153.96, just short of the 154 end used by the other
                            // presets.
                            Canvas.SetLeft(this.rbbtnColorBar_Ripple[i], 0 + (i * 25.66));
                            if (i == 0)
                            {
                                // There are six distinct colours, and index 6 repeats index 0,
                                // matching the wave seven-button preset.
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 13));
                            }
                            else if (i == 1)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(245, 0, 255));
                            }
                            else if (i == 2)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 6, 255));
                            }
                            else if (i == 3)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 250, 255));
                            }
                            else if (i == 4)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(1, 255, 0));
                            }
                            else if (i == 5)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 246, 0));
                            }
                            else if (i == 6)
                            {
                                this.rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 13));
                            }
                            this.rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            this.rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(this.rbbtnColorBar_Ripple[i]);
                            // When the loop completes, count is 7, the ripple row's button total
                            // for this preset.
                            count = i + 1;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The tag differs from the wave method's so the two failures can be told apart in
                // the debug output; as with the wave row, buttons added before the failure stay on
                // the canvas.
                Lighting.OutputDebugString("[Bribetor][Lighting][CreaterbBtn_Ripple] Exception: " + ex.Message.ToString());
            }
        }
    }
}
