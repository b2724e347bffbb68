/*
 * Manages the color stops of the Ripple and Wave color bars, each a set of up to seven radio
 * buttons placed along a canvas. The two position checks measure the free room to the right of a
 * chosen button, either up to the next button or up to 169, and report whether more than 31 units
 * remain. The Ripple mouse-down handler makes one button current: it saves that button's color
 * into row `iSelectedRadiobtn - 1` of `m_setting.SeparateColor_Ripple`, repaints the button and
 * updates the RGB boxes, HSL state, picker and saturation slider. `lineGradientBrush` turns a Wave
 * button's position into a gradient offset and repaints the slider rectangle with the brush that
 * `iSelectedCombobox` picks.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;

using System.Xml.Serialization;
using System.Management;
namespace ZALDENIX
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Tells whether the Ripple button at 1-based position `iSelected` has more than 31 units
        /// of free room on its right. It finds the smallest gap to any button further right; if
        /// there is none, it uses the distance from the button to 169. Example: selected at 40 and
        /// others at 100 and 60 give gaps 60 and 20, so the smallest is 20 and the result is false.
        /// Selected at 100 with nothing to its right gives 169 - 100 = 69, so the result is true.
        /// </summary>
        bool AddPositionCheck_Ripple(int iSelected)
        {

            bool bResult = false;
            bool bPositionStatus = false;
            double dAddPosition = 0;
            double dNumber_1;
            double[] dNumber_2 = new double[7];

            // `iSelected` is 1-based, as set by the mouse-down handler, so the button is at index
            // `iSelected - 1`.
            dNumber_1 = Canvas.GetLeft(rbbtnColorBar_Ripple[(iSelected - 1)]);
            // 169 is the starting value for the smallest-gap search, so only gaps below 169 can
            // replace it; it is also the end point used when no button lies to the right.
            dAddPosition = 169;
            // The loop count comes from the canvas's children, but the positions are read from
            // `rbbtnColorBar_Ripple` at the same index k, so the two are used as parallel lists.
            for (int k = 0; k < PatternRippleCanvas.Children.Count; k++)
            {
                // The selected button is skipped, so its own position never produces a zero gap.
                if (k != (iSelected - 1))
                {
                    dNumber_2[k] = 0;
                    dNumber_2[k] = Canvas.GetLeft(rbbtnColorBar_Ripple[k]);
                    // Only buttons strictly to the right count; a button at exactly the same left
                    // position, or to the left, leaves the gap unchanged.
                    if (dNumber_2[k] > dNumber_1)
                    {
                        bPositionStatus = true;
                        // Keeps the nearest neighbour on the right: each closer button lowers
                        // `dAddPosition` to its distance.
                        if (dNumber_2[k] - dNumber_1 < dAddPosition)
                        {
                            dAddPosition = dNumber_2[k] - dNumber_1;
                        }
                    }
                }
            }

            // No button lies to the right, so the room is measured to the end: `dAddPosition` is
            // still 169 and becomes 169 minus the button's left position. Example: left 150 gives
            // 19.
            if (!bPositionStatus)
            {
                bPositionStatus = true;
                dAddPosition = dAddPosition - dNumber_1;
            }
            if (!bPositionStatus)
            {
                dAddPosition = 32;
            }
            // More than 31 units of room gives true. A gap of exactly 31 gives false, and so does
            // a negative value, which occurs when the button sits beyond 169 with nothing to its
            // right.
            if (dAddPosition > 31)
            {
                bResult = true;
            }
            else
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Mouse-down handler for the seven Ripple color buttons. It clears every check, finds
        /// which button sent the event, makes it current through `iSelectedRadiobtn` and
        /// `slideLimit_Ripple`, and then syncs the stored color, HSL state, RGB boxes and picker
        /// controls from that button. Each of the seven branches runs the same steps with its own
        /// array index.
        /// </summary>
        void PreviewMouseDown_Ripple(object sender, MouseButtonEventArgs e)
        {

            // Clears the check on every button in the canvas's child count. None is checked again
            // here, so any checked state the user sees comes from elsewhere.
            for (int k = 0; k < PatternRippleCanvas.Children.Count; k++)
            {
                rbbtnColorBar_Ripple[k].IsChecked = false;
            }
            // Scratch buffer with one color slot per button; only the slot of the matched button
            // is written.
            Color[] RBtnColor = new Color[7];

            Brush brush;

            // Each branch compares `sender` by reference with one array entry. The checks are
            // separate `if`s, not `else if`, so all seven comparisons run on every click.
            if (sender == rbbtnColorBar_Ripple[0])
            {
                // `iSelectedRadiobtn` holds the 1-based number of the current button; here button
                // 0 becomes 1.
                iSelectedRadiobtn = 1;
                // `slideLimit_Ripple` receives the button's left position and its 1-based number
                // before its color is read.
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[0]), iSelectedRadiobtn);
                brush = rbbtnColorBar_Ripple[0].Background;
                // Only a `SolidColorBrush` background updates the stored color. With any other
                // brush, row 0 of `SeparateColor_Ripple` keeps its previous values, and those
                // values are then used for everything below.
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    // The color goes to its string form and is parsed back with `ColorConverter`,
                    // which returns the same ARGB color. Only R, G and B are then stored, so alpha
                    // is dropped.
                    string color2 = ((System.Windows.Media.SolidColorBrush)brush).Color.ToString();
                    RBtnColor[0] = (Color)System.Windows.Media.ColorConverter.ConvertFromString(color2);
                    m_setting.SeparateColor_Ripple[0, 0] = Convert.ToByte(RBtnColor[0].R);
                    m_setting.SeparateColor_Ripple[0, 1] = Convert.ToByte(RBtnColor[0].G);
                    m_setting.SeparateColor_Ripple[0, 2] = Convert.ToByte(RBtnColor[0].B);
                }
                // `m_bColorPicker` is set to true before `SetHSLParamsFromRGB` runs, so that call
                // sees the flag already set.
                m_bColorPicker = true;
                // The stored RGB bytes go to the HSL state as ints in 0..255.
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 2]));
                // The button is repainted from the stored bytes with `Color.FromRgb`, which always
                // gives a fully opaque brush. If the old background was not a solid brush, it is
                // replaced with a solid brush of the previously stored color.
                rbbtnColorBar_Ripple[0].Background =
                        new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2])));

                // The flag is set only on the red control, and only before the three values are
                // written; the green and blue controls are not flagged here.
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]));
                ucColorG_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]));
                ucColorB_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2]));
                // Pure white (255,255,255) or pure black (0,0,0) disables both the saturation
                // slider and the picker, and hides the picker's circle.
                if (ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255 ||
                    ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0)
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    // Any other gray, such as 128,128,128, keeps saturation enabled but disables
                    // the picker and hides its circle. Any color whose channels differ, such as
                    // 200,40,40, enables the picker and shows the circle.
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Ripple.IsEnabled = true;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }

                }
            }

            // Same steps for the second button: `iSelectedRadiobtn` becomes 2 and the color goes
            // to row 1.
            if (sender == rbbtnColorBar_Ripple[1])
            {
                iSelectedRadiobtn = 2;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[1]), iSelectedRadiobtn);
                brush = rbbtnColorBar_Ripple[1].Background;
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    // Same string round trip as the first branch; alpha is again dropped when the
                    // channels are stored in row 1.
                    string color2 = ((System.Windows.Media.SolidColorBrush)brush).Color.ToString();
                    RBtnColor[1] = (Color)System.Windows.Media.ColorConverter.ConvertFromString(color2);
                    m_setting.SeparateColor_Ripple[1, 0] = Convert.ToByte(RBtnColor[1].R);
                    m_setting.SeparateColor_Ripple[1, 1] = Convert.ToByte(RBtnColor[1].G);
                    m_setting.SeparateColor_Ripple[1, 2] = Convert.ToByte(RBtnColor[1].B);
                }

                // The flag is set before the HSL update, in the same order as the first branch.
                m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 2]));
                rbbtnColorBar_Ripple[1].Background =
                        new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[1, 0]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[1, 1]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[1, 2])));

                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[1, 0]));
                ucColorG_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[1, 1]));
                ucColorB_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[1, 2]));
                // The same white/black rule, and then the same gray rule, decide whether the
                // picker and slider are enabled.
                if (ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255 ||
                    ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0)
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Ripple.IsEnabled = true;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
            // Third button: number 3, stored in row 2.
            if (sender == rbbtnColorBar_Ripple[2])
            {
                iSelectedRadiobtn = 3;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[2]), iSelectedRadiobtn);
                brush = rbbtnColorBar_Ripple[2].Background;
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    string color2 = ((System.Windows.Media.SolidColorBrush)brush).Color.ToString();
                    RBtnColor[2] = (Color)System.Windows.Media.ColorConverter.ConvertFromString(color2);
                    m_setting.SeparateColor_Ripple[2, 0] = Convert.ToByte(RBtnColor[2].R);
                    // R, G and B land in columns 0, 1 and 2 of the button's row, and the rest of
                    // the branch reads them back from there.
                    m_setting.SeparateColor_Ripple[2, 1] = Convert.ToByte(RBtnColor[2].G);
                    m_setting.SeparateColor_Ripple[2, 2] = Convert.ToByte(RBtnColor[2].B);
                }
                m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 2]));
                rbbtnColorBar_Ripple[2].Background =
                        new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[2, 0]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[2, 1]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[2, 2])));

                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[2, 0]));
                ucColorG_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[2, 1]));
                ucColorB_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[2, 2]));
                if (ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255 ||
                    ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0)
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Ripple.IsEnabled = true;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
            // Fourth button: number 4, stored in row 3.
            if (sender == rbbtnColorBar_Ripple[3])
            {
                iSelectedRadiobtn = 4;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[3]), iSelectedRadiobtn);
                brush = rbbtnColorBar_Ripple[3].Background;
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    string color2 = ((System.Windows.Media.SolidColorBrush)brush).Color.ToString();
                    RBtnColor[3] = (Color)System.Windows.Media.ColorConverter.ConvertFromString(color2);
                    m_setting.SeparateColor_Ripple[3, 0] = Convert.ToByte(RBtnColor[3].R);
                    m_setting.SeparateColor_Ripple[3, 1] = Convert.ToByte(RBtnColor[3].G);
                    m_setting.SeparateColor_Ripple[3, 2] = Convert.ToByte(RBtnColor[3].B);
                }
                m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 2]));
                rbbtnColorBar_Ripple[3].Background =
                        new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[3, 0]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[3, 1]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[3, 2])));

                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[3, 0]));
                ucColorG_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[3, 1]));
                ucColorB_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[3, 2]));
                // Same enabling rules, read back from the three RGB controls after `setValue`.
                if (ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255 ||
                    ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0)
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Ripple.IsEnabled = true;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
            // Fifth button: number 5, stored in row 4.
            if (sender == rbbtnColorBar_Ripple[4])
            {
                iSelectedRadiobtn = 5;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[4]), iSelectedRadiobtn);
                brush = rbbtnColorBar_Ripple[4].Background;
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    string color2 = ((System.Windows.Media.SolidColorBrush)brush).Color.ToString();
                    RBtnColor[4] = (Color)System.Windows.Media.ColorConverter.ConvertFromString(color2);
                    m_setting.SeparateColor_Ripple[4, 0] = Convert.ToByte(RBtnColor[4].R);
                    m_setting.SeparateColor_Ripple[4, 1] = Convert.ToByte(RBtnColor[4].G);
                    m_setting.SeparateColor_Ripple[4, 2] = Convert.ToByte(RBtnColor[4].B);
                }
                m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 2]));
                // The repaint uses row 4 even when the background was not a solid brush.
                rbbtnColorBar_Ripple[4].Background =
                        new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[4, 0]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[4, 1]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[4, 2])));

                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[4, 0]));
                ucColorG_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[4, 1]));
                ucColorB_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[4, 2]));
                if (ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255 ||
                    ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0)
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Ripple.IsEnabled = true;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
            // Sixth button: number 6, stored in row 5.
            if (sender == rbbtnColorBar_Ripple[5])
            {
                iSelectedRadiobtn = 6;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[5]), iSelectedRadiobtn);
                brush = rbbtnColorBar_Ripple[5].Background;
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    string color2 = ((System.Windows.Media.SolidColorBrush)brush).Color.ToString();
                    RBtnColor[5] = (Color)System.Windows.Media.ColorConverter.ConvertFromString(color2);
                    m_setting.SeparateColor_Ripple[5, 0] = Convert.ToByte(RBtnColor[5].R);
                    m_setting.SeparateColor_Ripple[5, 1] = Convert.ToByte(RBtnColor[5].G);
                    m_setting.SeparateColor_Ripple[5, 2] = Convert.ToByte(RBtnColor[5].B);
                }
                m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 2]));
                rbbtnColorBar_Ripple[5].Background =
                        new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[5, 0]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[5, 1]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[5, 2])));

                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[5, 0]));
                ucColorG_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[5, 1]));
                ucColorB_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[5, 2]));
                // White or black disables both controls; otherwise the gray test decides whether
                // the picker is enabled.
                if (ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255 ||
                    ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0)
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Ripple.IsEnabled = true;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
            // Seventh button: number 7, stored in row 6, the last row the seven branches cover.
            if (sender == rbbtnColorBar_Ripple[6])
            {
                iSelectedRadiobtn = 7;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[6]), iSelectedRadiobtn);
                brush = rbbtnColorBar_Ripple[6].Background;
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    string color2 = ((System.Windows.Media.SolidColorBrush)brush).Color.ToString();
                    RBtnColor[6] = (Color)System.Windows.Media.ColorConverter.ConvertFromString(color2);
                    m_setting.SeparateColor_Ripple[6, 0] = Convert.ToByte(RBtnColor[6].R);
                    m_setting.SeparateColor_Ripple[6, 1] = Convert.ToByte(RBtnColor[6].G);
                    m_setting.SeparateColor_Ripple[6, 2] = Convert.ToByte(RBtnColor[6].B);
                }
                m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 2]));
                rbbtnColorBar_Ripple[6].Background =
                        new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]),
                                                          Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2])));

                // As in every branch, only the red control's flag is set before the three
                // `setValue` calls.
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]));
                ucColorG_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]));
                ucColorB_Ripple.setValue((int)Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2]));
                if (ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255 ||
                    ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0)
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Ripple.IsEnabled = true;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }

        }
        /// <summary>
        /// The body is empty, so a `Checked` event routed here changes no state.
        /// </summary>
        void OnChecked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Wave version of the room check. It works the same way but reads positions from
        /// `rbbtnColorBar` and takes its count from `PatternWaveCanvas`. Example: selected at 120
        /// with others at 130 and 20 gives a smallest right-hand gap of 10, so the result is false.
        /// </summary>
        bool AddPositionCheck(int iSelected)
        {

            bool bResult = false;
            bool bPositionStatus = false;
            double dAddPosition = 0;
            double dNumber_1;
            double[] dNumber_2 = new double[7];

            // Here too `iSelected` is 1-based and is turned into an array index.
            dNumber_1 = Canvas.GetLeft(rbbtnColorBar[(iSelected - 1)]);
            dAddPosition = 169;
            // As in the Ripple version, the loop count comes from the canvas while positions are
            // read from the button array at the same index.
            for (int k = 0; k < PatternWaveCanvas.Children.Count; k++)
            {
                if (k != (iSelected - 1))
                {
                    dNumber_2[k] = 0;
                    dNumber_2[k] = Canvas.GetLeft(rbbtnColorBar[k]);
                    // Buttons at or left of the selected one are ignored; only positions strictly
                    // greater can set the gap.
                    if (dNumber_2[k] > dNumber_1)
                    {
                        bPositionStatus = true;
                        if (dNumber_2[k] - dNumber_1 < dAddPosition)
                        {
                            dAddPosition = dNumber_2[k] - dNumber_1;
                        }
                    }
                }
            }

            // Without a right-hand neighbour, the room runs from the button to 169. Example: left
            // 120 gives 49, which passes the check below.
            if (!bPositionStatus)
            {
                bPositionStatus = true;
                dAddPosition = dAddPosition - dNumber_1;
            }
            if (!bPositionStatus)
            {
                dAddPosition = 32;
            }
            // The room must exceed 31, so 32 passes and 31 fails.
            if (dAddPosition > 31)
            {
                bResult = true;
            }
            else
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Adds one gradient stop for the Wave button numbered `iSelected` (1 to 7) to
        /// `linearBrush[iSelectedCombobox]`, then fills the slider's `RectSlider` rectangle with
        /// that brush. The offset is the button's left position plus a fixed amount, divided by
        /// 169. Any other `iSelected` value adds nothing and leaves the rectangle unchanged.
        /// </summary>
        void lineGradientBrush(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            double dPosition = 0;
            // Buttons 1 and 2 add 24 (16 + 8) to their left position. Example: left 40 gives 64 /
            // 169 ≈ 0.379.
            if (iSelected == 1)
            {
                dPosition = (Canvas.GetLeft(rbbtnColorBar[0]) + 16 + 8) / 169;
                // `GradientStops.Add` appends a new stop, so each call adds one more stop to the
                // brush selected by `iSelectedCombobox`; existing stops stay in place.
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                // `FindName` looks up `RectSlider` inside the slider's template. The result goes
                // into the shared `rect` field, which each call overwrites.
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            if (iSelected == 2)
            {
                dPosition = (Canvas.GetLeft(rbbtnColorBar[1]) + 16 + 8) / 169;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            // Buttons 3 to 7 add only 16 to their left position. Example: left 40 gives 56 / 169 ≈
            // 0.331, and left 153 gives exactly 1.0.
            if (iSelected == 3)
            {
                dPosition = (Canvas.GetLeft(rbbtnColorBar[2]) + 16) / 169;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            // Fourth button: the same +16 offset rule, read from index 3.
            if (iSelected == 4)
            {
                dPosition = (Canvas.GetLeft(rbbtnColorBar[3]) + 16) / 169;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            if (iSelected == 5)
            {
                dPosition = (Canvas.GetLeft(rbbtnColorBar[4]) + 16) / 169;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            // Sixth button: offset (left + 16) / 169, read from index 5.
            if (iSelected == 6)
            {
                dPosition = (Canvas.GetLeft(rbbtnColorBar[5]) + 16) / 169;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            // Seventh and last button, index 6. Like every branch, it repaints the rectangle right
            // after adding its stop.
            if (iSelected == 7)
            {
                dPosition = (Canvas.GetLeft(rbbtnColorBar[6]) + 16) / 169;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
        }

    }
}
