/*
 * Builds a row of coloured buttons on a canvas from a preset index of 0 to 5. The preset sets how
 * many pre-allocated buttons are used (two to seven), their fixed fill colours, and even spacing
 * along a 154-unit strip. The buttons are then wired to input handlers. CreateRadioBtn fills
 * PatternWaveCanvas from rbbtnColorBar, and CreateRadioBtn_Ripple does the same for
 * PatternRippleCanvas from rbbtnColorBar_Ripple, with its own radio group and mouse handler but
 * the same OnChecked handler. Both methods leave the class field count equal to the number of
 * buttons they placed. The button arrays must already hold enough non-null buttons for the chosen
 * preset, and those buttons must not yet belong to a panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Application = System.Windows.Application;
using UserControl = System.Windows.Controls.UserControl;
using Size = System.Windows.Size;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using Label = System.Windows.Controls.Label;
using System.Windows.Forms;
using System.Windows.Threading;

namespace ZALDENIX
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Lays out iNum + 2 buttons from rbbtnColorBar on PatternWaveCanvas; for example, iNum 3
        /// places five buttons. Any iNum outside 0 to 5 matches no case, so no button is touched or
        /// added and the field count stays at 0.
        /// </summary>
        private void CreateRadioBtn(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            // Everything below runs inside one try, so a failure partway through a loop stops the
            // loop but leaves the buttons already added on the canvas.
            try
            {
                // Resets the class field before any button is placed, so if the switch matches
                // nothing or the first button fails, the field reads 0 rather than whatever an
                // earlier call left there.
                count = 0;
                // The preset index picks both the button count and the gap between buttons. In
                // every case the gap is 154 divided by one less than the button count, so the
                // first button sits at 0 and the last at or just under 154.
                switch (iNum)
                {
                    case 0:

                        // The loop variable count hides the field of the same name inside the loop
                        // body, so the field is reached only through this.count at the end of each
                        // pass.
                        for (int count = 0; count < 2; count++)
                        {
                            // Visibility is set explicitly, so the button shows even if it was
                            // collapsed or hidden before this call.
                            this.rbbtnColorBar[count].Visibility = Visibility.Visible;
                            // FindResource looks through this control's resources and then the
                            // application's, and throws if the key is not found. The as cast
                            // yields null if the resource is not a Style, which leaves the button
                            // with its default look.
                            this.rbbtnColorBar[count].Style = this.FindResource("rbbtnColorBar") as Style;
                            // Each button is 15 wide, so one placed at Left 154 reaches to 169;
                            // the row therefore spans about 169 units, not 154.
                            this.rbbtnColorBar[count].Height = 20;
                            this.rbbtnColorBar[count].Width = 15;
                            // All buttons placed by this method share one group name, so checking
                            // one unchecks the others in the wave row. The ripple method uses a
                            // different name, which keeps the two rows independent of each other.
                            this.rbbtnColorBar[count].GroupName = "WavePattern_Checkbox";

                            // With two buttons the gap is the whole 154, so they sit at 0 and 154,
                            // one at each end of the strip.
                            Canvas.SetLeft(this.rbbtnColorBar[count], count * 154);

                            // The two-stop preset is white at the left end and dark grey at the
                            // right.
                            if (count == 0)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                            }
                            else if (count == 1)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(78, 78, 78));
                            }

                            // OnChecked is also used by the ripple row, so it serves both rows.
                            // PreviewMouseDown here belongs to the wave row only, and as a
                            // tunnelling event it runs on a mouse press before the button handles
                            // the click itself.
                            this.rbbtnColorBar[count].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar[count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown);
                            // Children.Add throws if the button already has a parent panel; that
                            // exception goes to the catch below and ends the loop at this button.
                            this.PatternWaveCanvas.Children.Add(this.rbbtnColorBar[count]);
                            // Records how many buttons have been placed so far; after the last
                            // pass of this case it equals 2.
                            this.count = count + 1;
                        }
                        break;

                    // Three stops: the gap is 154 / 2 = 77, so the buttons land at 0, 77 and 154,
                    // each with a different colour.
                    case 1:
                        for (int count = 0; count < 3; count++)
                        {
                            this.rbbtnColorBar[count].Visibility = Visibility.Visible;
                            this.rbbtnColorBar[count].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar[count].Height = 20;
                            this.rbbtnColorBar[count].Width = 15;
                            this.rbbtnColorBar[count].GroupName = "WavePattern_Checkbox";

                            // For example, button 2 gets Left 2 * 77 = 154, the right end of the
                            // strip.
                            Canvas.SetLeft(this.rbbtnColorBar[count], count * 77);

                            if (count == 0)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 190, 63));
                            }
                            else if (count == 1)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 63, 125));
                            }
                            else if (count == 2)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(249, 29, 29));
                            }

                            this.rbbtnColorBar[count].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar[count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown);
                            this.PatternWaveCanvas.Children.Add(this.rbbtnColorBar[count]);
                            this.count = count + 1;
                        }
                        break;

                    // Four stops: 51.3 is 154 / 3 rounded, so the buttons land at 0, 51.3, 102.6
                    // and 153.9, just short of 154.
                    case 2:
                        for (int count = 0; count < 4; count++)
                        {
                            this.rbbtnColorBar[count].Visibility = Visibility.Visible;
                            this.rbbtnColorBar[count].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar[count].Height = 20;
                            this.rbbtnColorBar[count].Width = 15;
                            this.rbbtnColorBar[count].GroupName = "WavePattern_Checkbox";

                            Canvas.SetLeft(this.rbbtnColorBar[count], 0 + count * 51.3);
                            // The colours mirror around the middle: the first and last stops
                            // match, as do the two inner ones, so the row reads the same from
                            // either end.
                            if (count == 0)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(209, 254, 63));
                            }
                            else if (count == 1)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 220, 255));
                            }
                            else if (count == 2)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 220, 255));
                            }
                            else if (count == 3)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(209, 254, 63));
                            }

                            this.rbbtnColorBar[count].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar[count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown);
                            this.PatternWaveCanvas.Children.Add(this.rbbtnColorBar[count]);
                            this.count = count + 1;
                        }
                        break;

                    // Five stops: 154 / 4 = 38.5 exactly, giving positions 0, 38.5, 77, 115.5 and
                    // 154.
                    case 3:
                        for (int count = 0; count < 5; count++)
                        {
                            this.rbbtnColorBar[count].Visibility = Visibility.Visible;
                            this.rbbtnColorBar[count].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar[count].Height = 20;
                            this.rbbtnColorBar[count].Width = 15;
                            this.rbbtnColorBar[count].GroupName = "WavePattern_Checkbox";

                            Canvas.SetLeft(this.rbbtnColorBar[count], 0 + count * 38.5);
                            // Two colours alternate, so the first colour falls on both ends and on
                            // the centre button at 77.
                            if (count == 0)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0));
                            }
                            else if (count == 1)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 237));
                            }
                            else if (count == 2)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0));
                            }
                            else if (count == 3)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 237));
                            }
                            else if (count == 4)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0));
                            }

                            this.rbbtnColorBar[count].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar[count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown);
                            this.PatternWaveCanvas.Children.Add(this.rbbtnColorBar[count]);
                            this.count = count + 1;
                        }
                        break;

                    // Six stops: 154 / 5 = 30.8, giving 0, 30.8, 61.6, 92.4, 123.2 and 154.
                    case 4:
                        for (int count = 0; count < 6; count++)
                        {
                            this.rbbtnColorBar[count].Visibility = Visibility.Visible;
                            this.rbbtnColorBar[count].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar[count].Height = 20;
                            this.rbbtnColorBar[count].Width = 15;
                            this.rbbtnColorBar[count].GroupName = "WavePattern_Checkbox";

                            Canvas.SetLeft(this.rbbtnColorBar[count], 0 + count * 30.8);
                            // The colours mirror again: stops 0 and 5, 1 and 4, and 2 and 3 share
                            // a colour.
                            if (count == 0)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 145));
                            }
                            else if (count == 1)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(140, 0, 255));
                            }
                            else if (count == 2)
                            {
                                // The red channel of the two middle stops comes from
                                // Brightness_75, so they take that field's value at the moment
                                // this method runs. FromRgb needs it to be a byte.
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Brightness_75, 0, 217));
                            }
                            else if (count == 3)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Brightness_75, 0, 217));
                            }
                            else if (count == 4)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(140, 0, 255));
                            }
                            else if (count == 5)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 145));
                            }

                            this.rbbtnColorBar[count].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar[count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown);
                            this.PatternWaveCanvas.Children.Add(this.rbbtnColorBar[count]);
                            this.count = count + 1;
                        }
                        break;

                    // Seven stops: 25.66 is 154 / 6 rounded down, so the last button lands at 6 *
                    // 25.66 = 153.96.
                    case 5:
                        for (int count = 0; count < 7; count++)
                        {
                            this.rbbtnColorBar[count].Visibility = Visibility.Visible;
                            this.rbbtnColorBar[count].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar[count].Height = 20;
                            this.rbbtnColorBar[count].Width = 15;
                            this.rbbtnColorBar[count].GroupName = "WavePattern_Checkbox";

                            Canvas.SetLeft(this.rbbtnColorBar[count], 0 + count * 25.66);
                            // The first and last stops share one colour, so the six distinct
                            // colours run across the row and return to the starting colour at the
                            // right end.
                            if (count == 0)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 13));
                            }
                            else if (count == 1)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(245, 0, 255));
                            }
                            else if (count == 2)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 6, 255));
                            }
                            else if (count == 3)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 250, 255));
                            }
                            else if (count == 4)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(1, 255, 0));
                            }
                            else if (count == 5)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 246, 0));
                            }
                            else if (count == 6)
                            {
                                rbbtnColorBar[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 13));
                            }

                            this.rbbtnColorBar[count].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar[count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown);
                            this.PatternWaveCanvas.Children.Add(this.rbbtnColorBar[count]);
                            this.count = count + 1;
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                // Any failure is written to the debugger output with this method's tag and then
                // swallowed; examples are an index past the end of rbbtnColorBar, a null button, a
                // missing style resource, or a button that already has a parent. Buttons added
                // before the failure stay on the canvas, and this.count holds their number.
                OutputDebugString("[Bribetor][Lighting][CreaterbBtn] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Same layout as CreateRadioBtn, but for rbbtnColorBar_Ripple on PatternRippleCanvas. iNum
        /// 0 to 5 places iNum + 2 buttons with the same colour presets and spacing; any other value
        /// adds nothing.
        /// </summary>
        private void CreateRadioBtn_Ripple(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            try
            {
                // Uses the same class field count as CreateRadioBtn, so calling either method
                // overwrites the total the other one left.
                count = 0;
                switch (iNum)
                {
                    case 0:

                        for (int count = 0; count < 2; count++)
                        {
                            this.rbbtnColorBar_Ripple[count].Visibility = Visibility.Visible;
                            this.rbbtnColorBar_Ripple[count].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar_Ripple[count].Height = 20;
                            this.rbbtnColorBar_Ripple[count].Width = 15;
                            // This group name differs from the wave row's, so selecting a ripple
                            // button never unchecks a wave button, and the reverse also holds.
                            this.rbbtnColorBar_Ripple[count].GroupName = "RipplePattern_Checkbox";

                            // The ripple row uses the same 154-unit strip as the wave row, so its
                            // two buttons sit at 0 and 154.
                            Canvas.SetLeft(rbbtnColorBar_Ripple[count], count * 154);

                            if (count == 0)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                            }
                            else if (count == 1)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(78, 78, 78));
                            }

                            this.rbbtnColorBar_Ripple[count].Checked += new RoutedEventHandler(OnChecked);
                            // Mouse presses go to PreviewMouseDown_Ripple rather than the wave
                            // row's handler, while checking still reaches the shared OnChecked.
                            this.rbbtnColorBar_Ripple[count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            // The same precondition as in the wave method applies: a button that
                            // already belongs to a panel makes Add throw, and the catch then ends
                            // the loop.
                            this.PatternRippleCanvas.Children.Add(this.rbbtnColorBar_Ripple[count]);
                            // After the final pass this holds the number of ripple buttons placed,
                            // for example 2 for this case.
                            this.count = count + 1;
                        }
                        break;

                    case 1:
                        // Three stops at 0, 77 and 154, coloured exactly as in the wave row's
                        // three-stop preset.
                        for (int count = 0; count < 3; count++)
                        {
                            this.rbbtnColorBar_Ripple[count].Visibility = Visibility.Visible;
                            this.rbbtnColorBar_Ripple[count].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar_Ripple[count].Height = 20;
                            this.rbbtnColorBar_Ripple[count].Width = 15;
                            this.rbbtnColorBar_Ripple[count].GroupName = "RipplePattern_Checkbox";

                            Canvas.SetLeft(rbbtnColorBar_Ripple[count], count * 77);

                            if (count == 0)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 190, 63));
                            }
                            else if (count == 1)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 63, 125));
                            }
                            else if (count == 2)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(249, 29, 29));
                            }

                            this.rbbtnColorBar_Ripple[count].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar_Ripple[count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            this.PatternRippleCanvas.Children.Add(this.rbbtnColorBar_Ripple[count]);
                            this.count = count + 1;
                        }
                        break;

                    case 2:
                        // Four stops at multiples of 51.3, ending at 153.9, with the same mirrored
                        // colours as the wave row: the ends match and the inner pair match.
                        for (int count = 0; count < 4; count++)
                        {
                            this.rbbtnColorBar_Ripple[count].Visibility = Visibility.Visible;
                            this.rbbtnColorBar_Ripple[count].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar_Ripple[count].Height = 20;
                            this.rbbtnColorBar_Ripple[count].Width = 15;
                            this.rbbtnColorBar_Ripple[count].GroupName = "RipplePattern_Checkbox";

                            Canvas.SetLeft(this.rbbtnColorBar_Ripple[count], 0 + count * 51.3);
                            if (count == 0)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(209, 254, 63));
                            }
                            else if (count == 1)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 220, 255));
                            }
                            else if (count == 2)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 220, 255));
                            }
                            else if (count == 3)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(209, 254, 63));
                            }

                            this.rbbtnColorBar_Ripple[count].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar_Ripple[count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            this.PatternRippleCanvas.Children.Add(this.rbbtnColorBar_Ripple[count]);
                            this.count = count + 1;
                        }
                        break;

                    case 3:
                        // Five stops at multiples of 38.5, ending exactly at 154 and alternating
                        // two colours so that both ends and the centre share one.
                        for (int count = 0; count < 5; count++)
                        {
                            this.rbbtnColorBar_Ripple[count].Visibility = Visibility.Visible;
                            this.rbbtnColorBar_Ripple[count].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar_Ripple[count].Height = 20;
                            this.rbbtnColorBar_Ripple[count].Width = 15;
                            this.rbbtnColorBar_Ripple[count].GroupName = "RipplePattern_Checkbox";

                            Canvas.SetLeft(this.rbbtnColorBar_Ripple[count], 0 + count * 38.5);
                            if (count == 0)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0));
                            }
                            else if (count == 1)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 237));
                            }
                            else if (count == 2)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0));
                            }
                            else if (count == 3)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 237));
                            }
                            else if (count == 4)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0));
                            }

                            this.rbbtnColorBar_Ripple[count].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar_Ripple[count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            this.PatternRippleCanvas.Children.Add(this.rbbtnColorBar_Ripple[count]);
                            this.count = count + 1;
                        }
                        break;

                    case 4:
                        // Six stops at multiples of 30.8, ending at 154; the colours mirror around
                        // the centre.
                        for (int count = 0; count < 6; count++)
                        {
                            this.rbbtnColorBar_Ripple[count].Visibility = Visibility.Visible;
                            this.rbbtnColorBar_Ripple[count].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar_Ripple[count].Height = 20;
                            this.rbbtnColorBar_Ripple[count].Width = 15;
                            this.rbbtnColorBar_Ripple[count].GroupName = "RipplePattern_Checkbox";

                            Canvas.SetLeft(this.rbbtnColorBar_Ripple[count], 0 + count * 30.8);
                            if (count == 0)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 145));
                            }
                            else if (count == 1)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(140, 0, 255));
                            }
                            else if (count == 2)
                            {
                                // As in the wave row, the red channel of the two middle stops
                                // follows Brightness_75 at the time of the call, so both rows
                                // match only if that field is unchanged between the two calls.
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Brightness_75, 0, 217));
                            }
                            else if (count == 3)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Brightness_75, 0, 217));
                            }
                            else if (count == 4)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(140, 0, 255));
                            }
                            else if (count == 5)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 145));
                            }

                            this.rbbtnColorBar_Ripple[count].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar_Ripple[count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            this.PatternRippleCanvas.Children.Add(this.rbbtnColorBar_Ripple[count]);
                            this.count = count + 1;
                        }
                        break;

                    case 5:
                        // Seven stops at multiples of 25.66, so the last one sits at 153.96, with
                        // the same colour at both ends.
                        for (int count = 0; count < 7; count++)
                        {
                            this.rbbtnColorBar_Ripple[count].Visibility = Visibility.Visible;
                            this.rbbtnColorBar_Ripple[count].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar_Ripple[count].Height = 20;
                            this.rbbtnColorBar_Ripple[count].Width = 15;
                            this.rbbtnColorBar_Ripple[count].GroupName = "RipplePattern_Checkbox";

                            // For example, button 3 lands at 3 * 25.66 = 76.98, just left of the
                            // strip's midpoint at 77.
                            Canvas.SetLeft(this.rbbtnColorBar_Ripple[count], 0 + count * 25.66);
                            if (count == 0)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 13));
                            }
                            else if (count == 1)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(245, 0, 255));
                            }
                            else if (count == 2)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 6, 255));
                            }
                            else if (count == 3)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 250, 255));
                            }
                            else if (count == 4)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(1, 255, 0));
                            }
                            else if (count == 5)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 246, 0));
                            }
                            else if (count == 6)
                            {
                                rbbtnColorBar_Ripple[count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 13));
                            }

                            this.rbbtnColorBar_Ripple[count].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar_Ripple[count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            this.PatternRippleCanvas.Children.Add(this.rbbtnColorBar_Ripple[count]);
                            this.count = count + 1;
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                // Failures are reported to the debugger output under this method's own tag and
                // swallowed. Buttons already added stay on PatternRippleCanvas, and the field
                // count holds how many were added.
                OutputDebugString("[Bribetor][Lighting][CreaterbBtn_Ripple] Exception: " + exception.Message.ToString());
            }
        }
    }
}
