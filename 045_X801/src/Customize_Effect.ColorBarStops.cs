/*
 * Keeps the colour-bar stops of the Ripple and Wave effect editors in step with their colours and
 * canvas positions. When a Ripple stop is pressed, its colour is copied from its background into
 * m_setting.SeparateColor_Ripple. The same values then go to the HSL state, the red, green and
 * blue input controls, and the enabled state of the saturation slider and colour picker. Two
 * position checks decide whether there is room to the right of a selected Wave or Ripple stop.
 * lineGradientBrush turns a Wave stop's canvas position into a gradient offset and adds a coloured
 * stop to the brush drawn on the Wave slider.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Effects;
using System.Windows.Resources;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.IO.Ports;
namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        //拖曳時
        void PreviewMouseDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            // Clears the checked state of every Ripple stop, then handles the pressed stop. It
            // stores that stop's colour, refreshes the HSL and RGB controls, and enables or
            // disables the saturation slider and colour picker to suit the colour. The loop bound
            // is the Ripple canvas child count, so rbbtnColorBar_Ripple needs at least that many
            // entries.
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                rbbtnColorBar_Ripple[i].IsChecked = false;
            }

            // Scratch storage for parsed colours; each branch writes only the slot for its own
            // stop, and the array is dropped when the handler returns.
            Color[] clrcolor = new Color[7];
            Brush radioBackground;
            // The seven branches run the same steps and differ only in the stop index. If the
            // sender is none of the seven stops, the handler only unchecks the stops and changes
            // nothing else.
            if (sender == rbbtnColorBar_Ripple[0])
            {
                // iSelectedRadiobtn is one-based, so the first stop, at array index 0, is reported
                // as 1.
                iSelectedRadiobtn = 1;
                // Passes the stop's current canvas left and its one-based number to
                // slideLimit_Ripple before any colour work is done.
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[0]), iSelectedRadiobtn);
                radioBackground = rbbtnColorBar_Ripple[0].Background;
                // Only a solid brush is read back. For any other brush, the colour already stored
                // in m_setting is kept, and every later step in the branch uses that stored
                // colour.
                if (radioBackground is SolidColorBrush)
                {
                    // Color.ToString gives a "#AARRGGBB" string, which ColorConverter parses back
                    // into a Color. Only R, G and B are kept, so the alpha byte is dropped.
                    string colorcode = ((SolidColorBrush)radioBackground).Color.ToString();
                    clrcolor[0] = (Color)ColorConverter.ConvertFromString(colorcode);
                    // Row 0 of SeparateColor_Ripple belongs to the first stop; columns 0, 1 and 2
                    // hold red, green and blue.
                    m_setting.SeparateColor_Ripple[0, 0] = Convert.ToByte(clrcolor[0].R);
                    m_setting.SeparateColor_Ripple[0, 1] = Convert.ToByte(clrcolor[0].G);
                    m_setting.SeparateColor_Ripple[0, 2] = Convert.ToByte(clrcolor[0].B);
                }
                // The HSL parameters come from the stored bytes, not from the brush, so they
                // follow the stop even when its background was not a solid brush.
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 0]),
                                        Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 1]),
                                        Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 2]));

                // Color.FromRgb builds a fully opaque colour, so a stop whose brush had partial
                // alpha is repainted opaque with the same RGB.
                rbbtnColorBar_Ripple[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2])));
                // The flag is set before the values change so that it is already in effect for the
                // red control; the green and blue controls are not flagged here.
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2]));

                // Pure white (255,255,255) or pure black (0,0,0) turns off both the saturation
                // slider and the colour picker, and hides the picker's circle marker.
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    // Any other grey has equal channels, for example (128,128,128): saturation
                    // stays enabled but the picker is disabled. A colour such as (255,0,0) enables
                    // both and shows the circle.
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
            else if (sender == rbbtnColorBar_Ripple[1])
            {
                // Second stop, reported as 2; it follows the same steps as the first branch but
                // uses row 1 of SeparateColor_Ripple.
                iSelectedRadiobtn = 2;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[1]), iSelectedRadiobtn);
                radioBackground = rbbtnColorBar_Ripple[1].Background;
                if (radioBackground is SolidColorBrush)
                {
                    string colorcode = ((SolidColorBrush)radioBackground).Color.ToString();
                    clrcolor[1] = (Color)ColorConverter.ConvertFromString(colorcode);
                    m_setting.SeparateColor_Ripple[1, 0] = Convert.ToByte(clrcolor[1].R);
                    m_setting.SeparateColor_Ripple[1, 1] = Convert.ToByte(clrcolor[1].G);
                    m_setting.SeparateColor_Ripple[1, 2] = Convert.ToByte(clrcolor[1].B);
                }
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 0]),
                                       Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 1]),
                                       Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 2]));

                rbbtnColorBar_Ripple[1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[1, 0]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[1, 1]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[1, 2])));
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[1, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[1, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[1, 2]));

                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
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
            else if (sender == rbbtnColorBar_Ripple[2])
            {
                // Third stop, reported as 3, using row 2 of the stored colour table.
                iSelectedRadiobtn = 3;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[2]), iSelectedRadiobtn);
                radioBackground = rbbtnColorBar_Ripple[2].Background;
                if (radioBackground is SolidColorBrush)
                {
                    string colorcode = ((SolidColorBrush)radioBackground).Color.ToString();
                    clrcolor[2] = (Color)ColorConverter.ConvertFromString(colorcode);
                    m_setting.SeparateColor_Ripple[2, 0] = Convert.ToByte(clrcolor[2].R);
                    m_setting.SeparateColor_Ripple[2, 1] = Convert.ToByte(clrcolor[2].G);
                    m_setting.SeparateColor_Ripple[2, 2] = Convert.ToByte(clrcolor[2].B);
                }
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 0]),
                               Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 1]),
                               Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 2]));

                rbbtnColorBar_Ripple[2].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[2, 0]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[2, 1]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[2, 2])));
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[2, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[2, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[2, 2]));

                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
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
            else if (sender == rbbtnColorBar_Ripple[3])
            {
                // Fourth stop, reported as 4, using row 3 of the stored colour table.
                iSelectedRadiobtn = 4;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[3]), iSelectedRadiobtn);
                radioBackground = rbbtnColorBar_Ripple[3].Background;
                if (radioBackground is SolidColorBrush)
                {
                    string colorcode = ((SolidColorBrush)radioBackground).Color.ToString();
                    clrcolor[3] = (Color)ColorConverter.ConvertFromString(colorcode);
                    m_setting.SeparateColor_Ripple[3, 0] = Convert.ToByte(clrcolor[3].R);
                    m_setting.SeparateColor_Ripple[3, 1] = Convert.ToByte(clrcolor[3].G);
                    m_setting.SeparateColor_Ripple[3, 2] = Convert.ToByte(clrcolor[3].B);
                }
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 0]),
                               Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 1]),
                               Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 2]));

                rbbtnColorBar_Ripple[3].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[3, 0]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[3, 1]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[3, 2])));
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[3, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[3, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[3, 2]));

                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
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
            else if (sender == rbbtnColorBar_Ripple[4])
            {
                // Fifth stop, reported as 5, using row 4 of the stored colour table.
                iSelectedRadiobtn = 5;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[4]), iSelectedRadiobtn);
                radioBackground = rbbtnColorBar_Ripple[4].Background;
                if (radioBackground is SolidColorBrush)
                {
                    string colorcode = ((SolidColorBrush)radioBackground).Color.ToString();
                    clrcolor[4] = (Color)ColorConverter.ConvertFromString(colorcode);
                    m_setting.SeparateColor_Ripple[4, 0] = Convert.ToByte(clrcolor[4].R);
                    m_setting.SeparateColor_Ripple[4, 1] = Convert.ToByte(clrcolor[4].G);
                    m_setting.SeparateColor_Ripple[4, 2] = Convert.ToByte(clrcolor[4].B);
                }
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 0]),
                               Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 1]),
                               Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 2]));

                rbbtnColorBar_Ripple[4].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[4, 0]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[4, 1]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[4, 2])));
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[4, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[4, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[4, 2]));

                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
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
            else if (sender == rbbtnColorBar_Ripple[5])
            {
                // Sixth stop, reported as 6, using row 5 of the stored colour table.
                iSelectedRadiobtn = 6;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[5]), iSelectedRadiobtn);
                radioBackground = rbbtnColorBar_Ripple[5].Background;
                if (radioBackground is SolidColorBrush)
                {
                    string colorcode = ((SolidColorBrush)radioBackground).Color.ToString();
                    clrcolor[5] = (Color)ColorConverter.ConvertFromString(colorcode);
                    m_setting.SeparateColor_Ripple[5, 0] = Convert.ToByte(clrcolor[5].R);
                    m_setting.SeparateColor_Ripple[5, 1] = Convert.ToByte(clrcolor[5].G);
                    m_setting.SeparateColor_Ripple[5, 2] = Convert.ToByte(clrcolor[5].B);
                }
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 0]),
                               Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 1]),
                               Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 2]));

                rbbtnColorBar_Ripple[5].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[5, 0]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[5, 1]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[5, 2])));
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[5, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[5, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[5, 2]));

                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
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
            else if (sender == rbbtnColorBar_Ripple[6])
            {
                // Seventh stop, reported as 7, using row 6 of the stored colour table.
                iSelectedRadiobtn = 7;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[6]), iSelectedRadiobtn);
                radioBackground = rbbtnColorBar_Ripple[6].Background;
                if (radioBackground is SolidColorBrush)
                {
                    string colorcode = ((SolidColorBrush)radioBackground).Color.ToString();
                    clrcolor[6] = (Color)ColorConverter.ConvertFromString(colorcode);
                    m_setting.SeparateColor_Ripple[6, 0] = Convert.ToByte(clrcolor[6].R);
                    m_setting.SeparateColor_Ripple[6, 1] = Convert.ToByte(clrcolor[6].G);
                    m_setting.SeparateColor_Ripple[6, 2] = Convert.ToByte(clrcolor[6].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 0]),
                               Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 1]),
                               Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 2]));

                rbbtnColorBar_Ripple[6].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2])));
                // As in the other branches, only the red control is flagged before the three
                // values are written.
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2]));

                // The same white, black, grey and coloured rules apply to the last stop as to the
                // first.
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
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
        /// Handler for the checked event; it performs no work.
        /// </summary>
        void OnChecked(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Reports whether more than 31 units of free space lie to the right of the selected Wave
        /// stop. The free space is the gap to the nearest Wave stop further right or, if none lies
        /// further right, the distance to the right end at 140. iSelected is one-based, like
        /// iSelectedRadiobtn.
        /// </summary>
        bool AddPositionCheck(int iSelected)
        {
            bool bDopositionAdd = false;
            bool bLessPosition = false;
            double dLimit = 0;
            double dCombineposition;
            double[] dPosition = new double[7];
            int iInsertIndex = 1;

#region add coursor position check  変更
            // Convert the one-based iSelected to an array index; the selected stop's left is the
            // reference point for every gap.
            dCombineposition = Canvas.GetLeft(rbbtnColorBar[iSelected - 1]);
            // 140 is both the starting cap for the gap search and the track width that the
            // right-edge case subtracts from.
            dLimit = 140;
            // dPosition has seven slots and is indexed by canvas child position, so the Wave
            // canvas is expected to hold at most seven children, one per stop.
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                // The selected stop is skipped so that it is never measured against itself.
                if (i == iSelected - 1)
                    continue;

                dPosition[i] = 0;
                dPosition[i] = Canvas.GetLeft(rbbtnColorBar[i]);

                // Only stops strictly to the right count; a stop at exactly the same left is
                // ignored, as is any stop further left.
                if (dPosition[i] > dCombineposition)
                {
                    bLessPosition = true;
                    // Keeps the smallest rightward gap. Example: a selected left of 20 with other
                    // stops at 60 and 100 gives gaps of 40 and 80, so dLimit ends at 40.
                    if (dPosition[i] - dCombineposition < dLimit)
                    {
                        dLimit = dPosition[i] - dCombineposition;
                        // iInsertIndex records which stop produced the smallest gap; it is not
                        // part of the result.
                        iInsertIndex = i;
                    }
                }
            }

            // No stop lies to the right, so the space left is the distance to the track end.
            // Example: a selected left of 120 gives 140 − 120 = 20.
            if (!bLessPosition)
            {
                bLessPosition = true;
                dLimit -= dCombineposition;
            }

            if (!bLessPosition)
                dLimit = 32;

            // The test is strictly greater than 31, so a gap of 31 fails and 31.5 or 32 passes.
            // With the examples above, 40 returns true and 20 returns false.
            if (dLimit > 31)
                bDopositionAdd = true;
            else
                bDopositionAdd = false;
#endregion

            return bDopositionAdd;
        }

        /// <summary>
        /// The same gap test as AddPositionCheck, run on the Ripple canvas and the
        /// rbbtnColorBar_Ripple stops. It also caps the gap at 140 and requires more than 31 units
        /// to the right of the one-based iSelected stop.
        /// </summary>
        bool AddPositionCheck_Ripple(int iSelected)
        {
            bool bDopositionAdd = false;
            bool bLessPosition = false;
            double dLimit = 0;
            double dCombineposition;
            double[] dPosition = new double[7];
            int iInsertIndex = 1;

            #region add coursor position check  変更
            // The reference point is the selected Ripple stop's canvas left.
            dCombineposition = Canvas.GetLeft(rbbtnColorBar_Ripple[iSelected - 1]);
            dLimit = 140;
            // The loop bound is the Ripple canvas child count, which indexes both the Ripple stop
            // array and the seven-slot dPosition array.
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                if (i == iSelected - 1)
                    continue;

                dPosition[i] = 0;
                dPosition[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);

                // A stop to the left of the selected one, or at the same left, does not shrink the
                // gap.
                if (dPosition[i] > dCombineposition)
                {
                    bLessPosition = true;
                    if (dPosition[i] - dCombineposition < dLimit)
                    {
                        // Example: a selected left of 50 with another Ripple stop at 70 narrows
                        // dLimit to 20, so the method returns false.
                        dLimit = dPosition[i] - dCombineposition;
                        iInsertIndex = i;
                    }
                }
            }

            // With nothing to the right, a selected left of 100 leaves 140 − 100 = 40, which is
            // more than 31, so the method returns true.
            if (!bLessPosition)
            {
                bLessPosition = true;
                dLimit -= dCombineposition;
            }

            if (!bLessPosition)
                dLimit = 32;

            // The strict greater-than test means a gap of exactly 31 is not enough room.
            if (dLimit > 31)
                bDopositionAdd = true;
            else
                bDopositionAdd = false;
            #endregion

            return bDopositionAdd;
        }


        /// <summary>
        /// Adds a gradient stop of the given colour to linearBrush[iSelectedCombobox] at an offset
        /// taken from the selected Wave stop's canvas left. It then assigns that brush to the
        /// slider template's RectSlider rectangle. iSelected is one-based, and a value outside 1 to
        /// 7 does nothing. Each call appends a stop and leaves earlier ones in place, so repeated
        /// calls build up stops in the brush.
        /// </summary>
        void lineGradientBrush(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            double dOffset = 0;

            // The offset comes only from the stop's current canvas left, not from dAddPosition or
            // dCanvasDistance.
            switch (iSelected)
            {
                case 1:
                    {
                        // Stops 1 and 2 add 24 to the left before dividing by 140. Example: a left
                        // of 40 gives (40 + 16 + 8) / 140 = 64 / 140 ≈ 0.457. A left above 116
                        // gives an offset greater than 1.
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[0]) + 16 + 8) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        // FindName works only after the slider's template has been applied; if no
                        // element named RectSlider is a Rectangle there, rect is null and the Fill
                        // assignment throws.
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];


                        // Only the first stop's colour and offset are passed to
                        // SaveColorSliderInfo, together with the count field.
                        SaveColorSliderInfo(count, bColorR, bColorG, bColorB, dOffset);
                        break;
                    }
                case 2:
                    {
                        // Second stop, with the same 24-unit shift as the first; it does not call
                        // SaveColorSliderInfo.
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[1]) + 16 + 8) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];

                        break;
                    }
                case 3:
                    {
                        // Stops 3 to 7 add only 16. Example: a left of 40 gives 56 / 140 = 0.4, so
                        // the same left yields a smaller offset than for stops 1 and 2.
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[2]) + 16) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        break;
                    }
                case 4:
                    {
                        // Fourth stop: same 16-unit shift and 140 divisor; a left of 84 gives 100
                        // / 140 ≈ 0.714.
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[3]) + 16) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        break;
                    }
                case 5:
                    {
                        // Fifth stop: same formula, read from index 4 of rbbtnColorBar.
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[4]) + 16) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        break;
                    }
                case 6:
                    {
                        // Sixth stop: same formula, read from index 5.
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[5]) + 16) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        break;
                    }
                case 7:
                    {
                        // Seventh stop: same formula; a left of 124 gives exactly 140 / 140 = 1.0.
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[6]) + 16) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        // The rectangle is given the same brush object again, so the newly added
                        // stop appears on the slider along with any stops added earlier.
                        rect.Fill = linearBrush[iSelectedCombobox];
                        break;
                    }
            }
        }
    }
}
