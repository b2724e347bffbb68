/*
 * Manages the coloured stop buttons of two gradient editors. Each editor is a row of up to seven
 * buttons placed on a canvas, and button positions are divided by 140 to get gradient offsets.
 * PreviewMouseDown_Ripple runs when a ripple stop is pressed: it unchecks every stop, copies the
 * pressed stop's colour into the matching row of m_setting.SeparateColor_Ripple, pushes that
 * colour into the HSL state and the R/G/B fields, and enables or disables the saturation slider
 * and colour picker. AddPositionCheck and AddPositionCheck_Ripple report whether a stop has more
 * than 31 units of free space to its right. lineGradientBrush adds a stop to
 * linearBrush[iSelectedCombobox] and repaints the slider rectangle. Stop numbers passed in and
 * stored in iSelectedRadiobtn are 1-based, while the button arrays are 0-based.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Media.Effects;
using Microsoft.Win32;

namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        #region InitializationComplete

        /// <summary>
        /// Handles a press on one of the seven ripple stop buttons. The seven branches do the same
        /// work and differ only in the button index k and the settings row k. Each branch records
        /// k+1 as the selected stop, refreshes the slider limits, and reads the button's colour
        /// into the settings. It then rebuilds the button's brush from those settings, loads the
        /// colour into the HSL and R/G/B controls, and chooses which colour controls stay usable.
        /// If the sender matches none of the seven buttons, the method only unchecks the stops.
        /// </summary>
        private void PreviewMouseDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            // Unchecks the stops before the branch below runs, so the pressed stop is not left
            // checked together with a stale one. The loop bound is the ripple canvas's child
            // count, not the array length, so it assumes the canvas holds no more children than
            // rbbtnColorBar_Ripple has entries.
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++) rbbtnColorBar_Ripple[i].IsChecked = false;

            // Each branch fills only the slot of the pressed button. The array is local, so its
            // values are lost when the method returns; the lasting copy is
            // m_setting.SeparateColor_Ripple.
            Color[] cBarColor = new Color[7];
            Brush brushColor;
            object objConverter;
            string strTemp;

            // The first button (array index 0) is stored as stop 1 in iSelectedRadiobtn, so later
            // code that uses that field as an index has to subtract one.
            if (sender == rbbtnColorBar_Ripple[0])
            {
                iSelectedRadiobtn = 1;
                // Passes the button's current Canvas.Left and its 1-based stop number, so the
                // slider limits follow the stop that was just selected.
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[0]), iSelectedRadiobtn);

                brushColor = rbbtnColorBar_Ripple[0].Background;
                // When the background is not a SolidColorBrush (for example a gradient, or no
                // brush at all), this block is skipped and the values already in settings row 0
                // are used unchanged in the steps below.
                if (brushColor is SolidColorBrush)
                {
                    // Color.ToString gives a hex form such as #FF336699, and ColorConverter parses
                    // it back into a Color, so cBarColor[0] holds the same ARGB as the brush.
                    strTemp = ((SolidColorBrush)brushColor).Color.ToString();
                    objConverter = ColorConverter.ConvertFromString(strTemp);
                    cBarColor[0] = (Color)objConverter;
                    // Only R, G and B are kept. The alpha channel is dropped here, and the brush
                    // rebuilt below is opaque.
                    m_setting.SeparateColor_Ripple[0, 0] = Convert.ToByte(cBarColor[0].R);
                    m_setting.SeparateColor_Ripple[0, 1] = Convert.ToByte(cBarColor[0].G);
                    m_setting.SeparateColor_Ripple[0, 2] = Convert.ToByte(cBarColor[0].B);
                }

                // Feeds the stored RGB into the shared HSL state, so the hue and saturation
                // controls match this stop before the R/G/B fields are updated.
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 2]));

                // Color.FromRgb always gives alpha 255, so after this line the background is an
                // opaque SolidColorBrush. Because of this, the next press on the same button
                // always takes the read path above.
                rbbtnColorBar_Ripple[0].Background
                         = new SolidColorBrush(Color.FromRgb
                         (Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2])));

                // The flag is raised on the red field before the three values are written into the
                // R, G and B fields below.
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2]));

                // Pure white (255,255,255) or pure black (0,0,0) has no hue or saturation to
                // adjust, so both the saturation slider and the colour picker are disabled and the
                // picker's marker circle is hidden.
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) ||
                (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    // Any other grey, such as (128,128,128), keeps the saturation slider usable
                    // but has no hue, so only the picker is disabled and its circle is hidden.
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // A colour with at least two different channels, for example (200,40,40),
                        // enables the picker and shows its circle.
                        ucColorPicker_Ripple.IsEnabled = true;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }

            else if (sender == rbbtnColorBar_Ripple[1])
            {
                // Same steps as the first branch, for the second button (index 1), stored as stop
                // 2 and written to settings row 1.
                iSelectedRadiobtn = 2;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[1]), iSelectedRadiobtn);

                brushColor = rbbtnColorBar_Ripple[1].Background;
                // A non-solid background leaves row 1 unchanged, and the HSL state and R/G/B
                // fields then take the values already stored there.
                if (brushColor is SolidColorBrush)
                {
                    strTemp = ((SolidColorBrush)brushColor).Color.ToString();
                    objConverter = ColorConverter.ConvertFromString(strTemp);
                    cBarColor[1] = (Color)objConverter;
                    m_setting.SeparateColor_Ripple[1, 0] = Convert.ToByte(cBarColor[1].R);
                    m_setting.SeparateColor_Ripple[1, 1] = Convert.ToByte(cBarColor[1].G);
                    m_setting.SeparateColor_Ripple[1, 2] = Convert.ToByte(cBarColor[1].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 2]));

                rbbtnColorBar_Ripple[1].Background
                         = new SolidColorBrush(Color.FromRgb
                         (Convert.ToByte(m_setting.SeparateColor_Ripple[1, 0]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[1, 1]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[1, 2])));

                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[1, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[1, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[1, 2]));

                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) ||
                (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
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
                // Third button: stop 3, settings row 2.
                iSelectedRadiobtn = 3;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[2]), iSelectedRadiobtn);

                brushColor = rbbtnColorBar_Ripple[2].Background;
                if (brushColor is SolidColorBrush)
                {
                    strTemp = ((SolidColorBrush)brushColor).Color.ToString();
                    objConverter = ColorConverter.ConvertFromString(strTemp);
                    cBarColor[2] = (Color)objConverter;
                    m_setting.SeparateColor_Ripple[2, 0] = Convert.ToByte(cBarColor[2].R);
                    m_setting.SeparateColor_Ripple[2, 1] = Convert.ToByte(cBarColor[2].G);
                    m_setting.SeparateColor_Ripple[2, 2] = Convert.ToByte(cBarColor[2].B);
                }
                // Row 2 is read back from the settings rather than from cBarColor, so the
                // skipped-brush case and the solid-brush case feed HSL the same way.
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 2]));

                rbbtnColorBar_Ripple[2].Background
                         = new SolidColorBrush(Color.FromRgb
                         (Convert.ToByte(m_setting.SeparateColor_Ripple[2, 0]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[2, 1]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[2, 2])));

                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[2, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[2, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[2, 2]));

                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) ||
                (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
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
                // Fourth button: stop 4, settings row 3.
                iSelectedRadiobtn = 4;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[3]), iSelectedRadiobtn);

                brushColor = rbbtnColorBar_Ripple[3].Background;
                if (brushColor is SolidColorBrush)
                {
                    strTemp = ((SolidColorBrush)brushColor).Color.ToString();
                    objConverter = ColorConverter.ConvertFromString(strTemp);
                    cBarColor[3] = (Color)objConverter;
                    m_setting.SeparateColor_Ripple[3, 0] = Convert.ToByte(cBarColor[3].R);
                    m_setting.SeparateColor_Ripple[3, 1] = Convert.ToByte(cBarColor[3].G);
                    m_setting.SeparateColor_Ripple[3, 2] = Convert.ToByte(cBarColor[3].B);
                }
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 2]));

                rbbtnColorBar_Ripple[3].Background
                         = new SolidColorBrush(Color.FromRgb
                         (Convert.ToByte(m_setting.SeparateColor_Ripple[3, 0]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[3, 1]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[3, 2])));

                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[3, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[3, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[3, 2]));

                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) ||
                (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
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
                // Fifth button: stop 5, settings row 4.
                iSelectedRadiobtn = 5;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[4]), iSelectedRadiobtn);

                brushColor = rbbtnColorBar_Ripple[4].Background;
                if (brushColor is SolidColorBrush)
                {
                    strTemp = ((SolidColorBrush)brushColor).Color.ToString();
                    objConverter = ColorConverter.ConvertFromString(strTemp);
                    cBarColor[4] = (Color)objConverter;
                    m_setting.SeparateColor_Ripple[4, 0] = Convert.ToByte(cBarColor[4].R);
                    m_setting.SeparateColor_Ripple[4, 1] = Convert.ToByte(cBarColor[4].G);
                    m_setting.SeparateColor_Ripple[4, 2] = Convert.ToByte(cBarColor[4].B);
                }
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 2]));

                rbbtnColorBar_Ripple[4].Background
                         = new SolidColorBrush(Color.FromRgb
                         (Convert.ToByte(m_setting.SeparateColor_Ripple[4, 0]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[4, 1]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[4, 2])));

                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[4, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[4, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[4, 2]));

                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) ||
                (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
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
                // Sixth button: stop 6, settings row 5.
                iSelectedRadiobtn = 6;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[5]), iSelectedRadiobtn);

                brushColor = rbbtnColorBar_Ripple[5].Background;
                if (brushColor is SolidColorBrush)
                {
                    strTemp = ((SolidColorBrush)brushColor).Color.ToString();
                    objConverter = ColorConverter.ConvertFromString(strTemp);
                    cBarColor[5] = (Color)objConverter;
                    m_setting.SeparateColor_Ripple[5, 0] = Convert.ToByte(cBarColor[5].R);
                    m_setting.SeparateColor_Ripple[5, 1] = Convert.ToByte(cBarColor[5].G);
                    m_setting.SeparateColor_Ripple[5, 2] = Convert.ToByte(cBarColor[5].B);
                }
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 2]));

                rbbtnColorBar_Ripple[5].Background
                         = new SolidColorBrush(Color.FromRgb
                         (Convert.ToByte(m_setting.SeparateColor_Ripple[5, 0]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[5, 1]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[5, 2])));

                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[5, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[5, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[5, 2]));

                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) ||
                (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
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
                // Seventh and last button: stop 7, settings row 6. Any sender past this branch
                // changes only the checked state.
                iSelectedRadiobtn = 7;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[6]), iSelectedRadiobtn);

                brushColor = rbbtnColorBar_Ripple[6].Background;
                if (brushColor is SolidColorBrush)
                {
                    strTemp = ((SolidColorBrush)brushColor).Color.ToString();
                    objConverter = ColorConverter.ConvertFromString(strTemp);
                    cBarColor[6] = (Color)objConverter;
                    m_setting.SeparateColor_Ripple[6, 0] = Convert.ToByte(cBarColor[6].R);
                    m_setting.SeparateColor_Ripple[6, 1] = Convert.ToByte(cBarColor[6].G);
                    m_setting.SeparateColor_Ripple[6, 2] = Convert.ToByte(cBarColor[6].B);
                }
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 2]));

                rbbtnColorBar_Ripple[6].Background
                         = new SolidColorBrush(Color.FromRgb
                         (Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]),
                         Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2])));

                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2]));

                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) ||
                (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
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

        private void OnChecked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Decides whether the wave stop numbered iSelected (1-based) has room for a new stop on
        /// its right. It measures the gap from the stop's left edge to the nearest other stop to
        /// the right, or to the 140-unit end if no stop lies further right. The method returns true
        /// only when that gap is greater than 31.
        /// </summary>
        private bool AddPositionCheck(int iSelected)
        {
            bool bPositionOK = false;
            bool bLeftCompareSuccessful = false;
            double minDistance = 0;
            double dSelected;
            double[] distance = new double[7];
            int iNumber = 1;

            // Index 0 of rbbtnColorBar is stop 1. An iSelected of 0 or less would index outside
            // the array.
            dSelected = Canvas.GetLeft(rbbtnColorBar[iSelected - 1]);
            // 140 is the same width used to turn positions into gradient offsets, and it is the
            // largest gap the search below can report.
            minDistance = 140.0f;
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                // Skips the selected stop itself, so it is never measured against its own
                // position.
                if (i == iSelected - 1) continue;
                else
                {
                    distance[i] = 0.0f;
                    distance[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    // Only stops strictly to the right count. A stop at exactly the same
                    // Canvas.Left as the selected one is ignored rather than treated as a zero
                    // gap.
                    if (distance[i] > dSelected)
                    {
                        bLeftCompareSuccessful = true;
                        // Keeps the smallest gap found so far. For a selected stop at 20 with
                        // others at 40 and 100, the gaps are 20 and 80, so minDistance becomes 20.
                        if (distance[i] - dSelected < minDistance)
                        {
                            minDistance = distance[i] - dSelected;
                            iNumber = i;
                        }
                    }
                }
            }

            // If no stop lies to the right, the gap becomes the distance to the end of the
            // 140-unit track. A stop at 100 gives 140 - 100 = 40.
            if (!bLeftCompareSuccessful)
            {
                bLeftCompareSuccessful = true;
                minDistance -= dSelected;
            }

            if (!bLeftCompareSuccessful) minDistance = 32;

            // Example: a gap of 40 passes and the method returns true, while a gap of 20 fails and
            // it returns false. Exactly 31 also fails, because the test is strict.
            if (minDistance > (31.0f)) bPositionOK = true;
            else bPositionOK = false;
            return bPositionOK;
        }

        /// <summary>
        /// Ripple counterpart of AddPositionCheck. It uses the same 140-unit track and the same
        /// greater-than-31 rule, but measures rbbtnColorBar_Ripple buttons and stops at the ripple
        /// canvas's child count.
        /// </summary>
        private bool AddPositionCheck_Ripple(int iSelected)
        {
            bool bPositionOK = false;
            bool bLeftCompareSuccessful = false;
            double minDistance = 0;
            double dSelected;
            double[] distance = new double[7];
            int iNumber = 1;

            // iSelected is 1-based here too, so stop 1 is read from index 0 of
            // rbbtnColorBar_Ripple.
            dSelected = Canvas.GetLeft(rbbtnColorBar_Ripple[iSelected - 1]);
            minDistance = 140.0f;
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                if (i == iSelected - 1) continue;
                else
                {
                    distance[i] = 0.0f;
                    distance[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                    // A ripple stop sharing the selected stop's exact left position is not
                    // counted, just as in the wave check.
                    if (distance[i] > dSelected)
                    {
                        bLeftCompareSuccessful = true;
                        // Narrows minDistance to the closest stop on the right. Stops at 60 and 90
                        // measured from 50 leave a gap of 10.
                        if (distance[i] - dSelected < minDistance)
                        {
                            minDistance = distance[i] - dSelected;
                            iNumber = i;
                        }
                    }
                }
            }

            if (!bLeftCompareSuccessful)
            {
                bLeftCompareSuccessful = true;
                // With nothing to the right, the free space runs to the track end. A stop at 120
                // leaves 20, which is too little.
                minDistance -= dSelected;
            }

            if (!bLeftCompareSuccessful) minDistance = 32;

            // A gap of 32 or more returns true. A gap of 31 or less returns false.
            if (minDistance > (31.0f)) bPositionOK = true;
            else bPositionOK = false;
            return bPositionOK;
        }

        /// <summary>
        /// Appends one stop with colour (bColorR, bColorG, bColorB) to the wave gradient brush
        /// linearBrush[iSelectedCombobox], then repaints the slider's RectSlider rectangle with
        /// that brush. The offset comes from the position of the button numbered iSelected
        /// (1-based), divided by the 140-unit width. Each call adds a stop and never removes one.
        /// An iSelected outside 1 to 7 changes nothing.
        /// </summary>
        private void lineGradientBrush(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            double dTemp = 0;

            // Stops 1 and 2 add 24 units (16 + 8) to the button's left edge before dividing. Stops
            // 3 to 7 add only 16.
            if (iSelected == 1)
            {
                // Example: a first button at Canvas.Left 46 gives (46 + 24) / 140 = 0.5.
                dTemp = (Canvas.GetLeft(rbbtnColorBar[0]) + 16.0 + 8.0) / 140.0;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                // FindName searches the applied template of sliderColorBar_Wave. The template must
                // already be applied, or the lookup gives no rectangle and the Fill assignment
                // fails. The result is kept in the shared rect field.
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
                // Only stop 1 records its colour and offset through SaveColorSliderInfo, under the
                // current value of count. Stops 2 to 7 only change the brush.
                SaveColorSliderInfo(count, bColorR, bColorG, bColorB, dTemp);
            }

            // Second button: same +24 offset rule as the first. A left of 32 gives (32 + 24) / 140
            // = 0.4.
            if (iSelected == 2)
            {
                dTemp = (Canvas.GetLeft(rbbtnColorBar[1]) + 16.0 + 8.0) / 140.0;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }

            if (iSelected == 3)
            {
                // Third button: +16 rule. A left of 54 gives (54 + 16) / 140 = 0.5.
                dTemp = (Canvas.GetLeft(rbbtnColorBar[2]) + 16.0) / 140.0;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }

            // Fourth button: +16 rule, with the offset taken from rbbtnColorBar[3].
            if (iSelected == 4)
            {
                dTemp = (Canvas.GetLeft(rbbtnColorBar[3]) + 16.0) / 140.0;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            // Fifth button: +16 rule. A left of 96 gives (96 + 16) / 140 = 0.8.
            if (iSelected == 5)
            {
                dTemp = (Canvas.GetLeft(rbbtnColorBar[4]) + 16.0) / 140.0;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            // Sixth button: +16 rule, with the offset taken from rbbtnColorBar[5].
            if (iSelected == 6)
            {
                dTemp = (Canvas.GetLeft(rbbtnColorBar[5]) + 16.0) / 140.0;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            // Seventh button: +16 rule. A left of 124 gives (124 + 16) / 140 = 1.0, the right end
            // of the gradient.
            if (iSelected == 7)
            {
                dTemp = (Canvas.GetLeft(rbbtnColorBar[6]) + 16.0) / 140.0;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
        }
        #endregion InitializationComplete
    }
}
