/*
 * Lays out the ripple pattern's colour-bar radio buttons on PatternRippleCanvas.
 * CreateRadioBtn_Ripple maps iNum 0 to 4 onto 1, 2, 3, 4 or 7 buttons taken from
 * rbbtnColorBar_Ripple. Each button gets the "rbbtnColorBar" style, a 20 by 15 size, one shared
 * group name, a left offset and a fixed background colour. Its Checked event is wired to OnChecked
 * and PreviewMouseDown to PreviewMouseDown_Ripple before it is added to the canvas. The shared
 * field count is reset first and ends as the number of buttons placed.
 */
namespace IxdaDex
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Controls.Primitives;

    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Produce radio buttons for Ripple pattern
        /// </summary>
        /// <param name="iNum">radio button number</param>
        private void CreateRadioBtn_Ripple(int iNum , byte bColorR , byte bColorG , byte bColorB)
        {
            // Any exception raised while placing buttons is caught below and logged rather than
            // thrown to the caller. Causes include a missing "rbbtnColorBar" resource, an index
            // past the array, or adding a button that already has a parent panel.
            try
            {
                // Count starts at zero, so an iNum outside 0 to 4 matches no case, adds nothing
                // and leaves count at 0.
                count = 0;
                switch (iNum)
                {
                    // A single button sits at left 40 with a pure red background, and count is set
                    // to 1 directly.
                    case 0:
                        rbbtnColorBar_Ripple[0].Visibility = Visibility.Visible;
                        rbbtnColorBar_Ripple[0].Style = FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[0].Height = 20;
                        rbbtnColorBar_Ripple[0].Width = 15;
                        // Giving every button the same GroupName makes them one exclusive set, so
                        // checking one clears the others.
                        rbbtnColorBar_Ripple[0].GroupName = "RipplePattern_Checkbox";
                        Canvas.SetLeft(rbbtnColorBar_Ripple[0], 40);
                        rbbtnColorBar_Ripple[0].Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        rbbtnColorBar_Ripple[0].Checked += OnChecked;
                        rbbtnColorBar_Ripple[0].PreviewMouseDown += PreviewMouseDown_Ripple;
                        PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[0]);
                        count = 1;
                        break;
                    case 1:
                        // For two buttons, left is 20 + i * 80, which places them at 20 and 100.
                        for (int i = 0; i < 2; i++)
                        {
                            rbbtnColorBar_Ripple[i].Visibility = Visibility.Visible;
                            rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[i].Height = 20;
                            rbbtnColorBar_Ripple[i].Width = 15;
                            rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";
                            Canvas.SetLeft(rbbtnColorBar_Ripple[i], 20 + (i * 80));
                            if (i == 0)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                            else if (i == 1)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(03, 94, 22));

                            rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);
                            // Count is updated after each Add. After a full loop it equals the
                            // loop bound. If an exception stops the loop, it holds how many
                            // buttons were added before the failure.
                            count = i + 1;
                        }
                        break;
                    case 2:
                        // Three buttons are placed, so rbbtnColorBar_Ripple must hold at least
                        // indexes 0 to 2.
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar_Ripple[i].Visibility = Visibility.Visible;
                            rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[i].Height = 20;
                            rbbtnColorBar_Ripple[i].Width = 15;
                            rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";
                            // For three buttons, left is 10 + i * 55, which gives 10, 65 and 120.
                            Canvas.SetLeft(rbbtnColorBar_Ripple[i], 10 + (i * 55));
                            if (i == 0)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(13, 0, 175));
                            else if (i == 1)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(255, 04, 00));
                            else if (i == 2)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(255, 248, 00));

                            rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);
                            count = i + 1;
                        }
                        break;
                    case 3:
                        // Four buttons are placed, so indexes 0 to 3 of rbbtnColorBar_Ripple are
                        // used.
                        for (int i = 0; i < 4; i++)
                        {
                            rbbtnColorBar_Ripple[i].Visibility = Visibility.Visible;
                            rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[i].Height = 20;
                            rbbtnColorBar_Ripple[i].Width = 15;
                            rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";
                            // For four buttons, left is i * 41, which gives 0, 41, 82 and 123.
                            Canvas.SetLeft(rbbtnColorBar_Ripple[i], 0 + (i * 41));
                            if (i == 0)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(249, 230, 00));
                            else if (i == 1)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(112, 25, 107));
                            else if (i == 2)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(251, 124, 01));
                            else if (i == 3)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(00, 40, 116));

                            rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);
                            count = i + 1;
                        }
                        break;
                    case 4:
                        // Case 4 jumps from four buttons to seven, so the array needs at least
                        // seven entries. A shorter array throws IndexOutOfRangeException into the
                        // catch, after earlier buttons are already on the canvas.
                        for (int i = 0; i < 7; i++)
                        {
                            rbbtnColorBar_Ripple[i].Visibility = Visibility.Visible;
                            rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[i].Height = 20;
                            rbbtnColorBar_Ripple[i].Width = 15;
                            rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";
                            // A fractional step of 21.80 fits seven buttons across. The lefts are
                            // 0, 21.8, 43.6 and so on up to 130.8 for i = 6.
                            Canvas.SetLeft(rbbtnColorBar_Ripple[i], i * 21.80);
                            // The seven colours run from red through magenta, blue, cyan, green
                            // and yellow, then back to a red-orange.
                            if (i == 0)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(255, 0, 16));
                            else if (i == 1)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(232, 0, 255));
                            else if (i == 2)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(0, 2, 255));
                            else if (i == 3)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(0, 255, 249));
                            else if (i == 4)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(0, 255, 8));
                            else if (i == 5)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(233, 255, 0));
                            else if (i == 6)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(255, 20, 0));
                            
                            // The handlers are added with +=, so each call adds one more
                            // subscription for the same button.
                            rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);
                            count = i + 1;
                        }
                        break;
                }
            }
            catch (Exception excep)
            {
                // Only the exception message is logged, under a fixed tag. The method then returns
                // normally, so callers learn of a partial layout only through count.
                OutputDebugString("[Bribetor][Lighting][CreaterbBtn_Ripple] Exception: " + excep.Message.ToString());
            }
        }
    }
}
