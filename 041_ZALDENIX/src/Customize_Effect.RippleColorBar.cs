/*
 * Handles a row of up to seven round color buttons on a canvas, in a wave set (rbbtnColorBar on
 * PatternWaveCanvas) and a ripple set (rbbtnColorBar_Ripple on PatternRippleCanvas). Every routine
 * reads each button's horizontal place through Canvas.GetLeft, with 169 used both as the
 * right-hand limit and as the divisor that turns a place into a 0–1 gradient offset. The position
 * checks measure the free gap to the right of a selected button. lineGradientBrush adds a stop to
 * the brush that fills the slider's rectangle. The ripple mouse-down handler copies a button's
 * color into m_setting, the HSL state and the R/G/B boxes, then enables or disables the saturation
 * slider and color picker.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Timers;
using System.Xml.Serialization;
namespace ZALDENIX
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Returns true when the selected wave button has more than 31 units of free space to its
        /// right. The space is the smallest gap to any button further right, or the distance to 169
        /// when none is further right. iSelected is 1-based, so button n is read from
        /// rbbtnColorBar[n - 1]. Example: selected at 40 with others at 60 and 100 gives gaps 20
        /// and 60, a minimum of 20, and false.
        /// </summary>
        private bool AddPositionCheck(int iSelected)
        {
            bool bCheck = false;
            bool bEnter = false;
            double positionLeft = 0;
            double iCheckLeft;
            // Holds one left value per button slot; the loop indexes it up to the canvas child
            // count, so that count must not exceed seven.
            double[] checkLeft = new double[7];
            iCheckLeft = Canvas.GetLeft(rbbtnColorBar[iSelected - 1]);
            // The gap starts at 169, so a neighbour 169 or more to the right never lowers it, and
            // the result stays true.
            positionLeft = 169;
            // The loop bound comes from the canvas child count, not from rbbtnColorBar, so the
            // children are taken to match the button array slot for slot.
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                // The selected button is skipped, so its zero gap to itself is never measured.
                if (i != (iSelected - 1))
                {
                    checkLeft[i] = 0;
                    checkLeft[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    // Only buttons strictly to the right count; a button at exactly the same left
                    // is ignored, as are all buttons to the left.
                    if (checkLeft[i] > iCheckLeft)
                    {
                        bEnter = true;
                        // Keeps the smallest positive gap; with neighbours at gaps 50 and 35 the
                        // result is 35.
                        if ((checkLeft[i] - iCheckLeft) < positionLeft)
                        {
                            positionLeft = checkLeft[i] - iCheckLeft;
                        }
                    }
                }
            }
            // No button lies to the right, so the gap becomes the distance from the selected
            // button to 169. Example: left 100 gives 169 - 100 = 69, which is over 31, so the
            // result is true. Left 150 gives 19 and false.
            if (!bEnter)
            {
                bEnter = true;
                positionLeft = positionLeft - iCheckLeft;
            }
            // The comparison is strict, so a gap of exactly 31 returns false.
            if (positionLeft > 31)
                bCheck = true;
            else
                bCheck = false;
            return bCheck;
        }
        /// <summary>
        /// Same test as AddPositionCheck, applied to the ripple buttons and PatternRippleCanvas. It
        /// returns true when the nearest button to the right, or the 169 limit when none is there,
        /// is more than 31 away from the selected button.
        /// </summary>
        private bool AddPositionCheck_Ripple(int iSelected)
        {
            bool bCheck = false;
            bool bEnter = false;
            double positionLeft = 0;
            double iCheckLeft;
            double[] checkLeft = new double[7];
            // The selected ripple button n is read from slot n - 1 of rbbtnColorBar_Ripple.
            iCheckLeft = Canvas.GetLeft(rbbtnColorBar_Ripple[iSelected - 1]);
            positionLeft = 169;
            // Bounded by the ripple canvas child count, which must not exceed the seven slots of
            // checkLeft and the ripple button array.
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                if (i != (iSelected - 1))
                {
                    checkLeft[i] = 0;
                    checkLeft[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                    // Only ripple buttons strictly to the right of the selected one affect the
                    // gap.
                    if (checkLeft[i] > iCheckLeft)
                    {
                        bEnter = true;
                        if ((checkLeft[i] - iCheckLeft) < positionLeft)
                        {
                            positionLeft = checkLeft[i] - iCheckLeft;
                        }
                    }
                }
            }
            // With no ripple button further right, the gap runs to 169. Example: a selected left
            // of 130 gives 39, so the result is true.
            if (!bEnter)
            {
                bEnter = true;
                positionLeft = positionLeft - iCheckLeft;
            }
            // Gaps from 0 up to and including 31 give false; anything larger gives true.
            if (positionLeft > 31)
                bCheck = true;
            else
                bCheck = false;
            return bCheck;
        }
        /// <summary>
        /// Adds a gradient stop with the given RGB color to linearBrush[iSelectedCombobox], placed
        /// at the wave button's left plus a fixed offset, divided by 169. It then refreshes the
        /// slider template's RectSlider fill with that brush. Only iSelected values 1 to 7 do
        /// anything; other values add no stop and change nothing.
        /// </summary>
        private void lineGradientBrush(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            // The stop offset is meant to lie in 0–1; that holds only while left plus offset stays
            // at or below 169.
            double dPosition = 0;
            // Button 1 is the only case that also records the color through SaveColorSliderInfo.
            if (iSelected == 1)
            {
                // Buttons 1 and 2 add 16 + 8 to their left. Example: a left of 0 gives 24 / 169 ≈
                // 0.142, and a left of 50 gives 74 / 169 ≈ 0.438.
                dPosition = (Canvas.GetLeft(rbbtnColorBar[0]) + 16 + 8) / 169;
                // Stops are added and never removed here, so each call adds one more stop to the
                // shared brush for the current combobox selection.
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                // FindName needs the slider's template to be applied and to contain a Rectangle
                // named RectSlider; otherwise rect is null and the next line throws. The result is
                // kept in the rect field shared with the rest of the class.
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                // The rectangle is handed the same brush object, so it shows every stop added so
                // far, not only this one.
                rect.Fill = linearBrush[iSelectedCombobox];
                // Passes the count field and the computed offset along with the color, so the
                // saved entry matches the stop just added.
                SaveColorSliderInfo(count, bColorR, bColorG, bColorB, dPosition);
            }
            if (iSelected == 2)
            {
                // Button 2 uses the same 16 + 8 offset as button 1. Example: left 100 gives 124 /
                // 169 ≈ 0.734.
                dPosition = (Canvas.GetLeft(rbbtnColorBar[1]) + 16 + 8) / 169;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            if (iSelected == 3)
            {
                // From button 3 onward the offset is 16 alone. Example: left 50 gives 66 / 169 ≈
                // 0.391.
                dPosition = (Canvas.GetLeft(rbbtnColorBar[2]) + 16) / 169;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            if (iSelected == 4)
            {
                // Button 4 reads slot 3. Example: left 120 gives 136 / 169 ≈ 0.805.
                dPosition = (Canvas.GetLeft(rbbtnColorBar[3]) + 16) / 169;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            if (iSelected == 5)
            {
                // Button 5 reads slot 4 with the same +16 offset.
                dPosition = (Canvas.GetLeft(rbbtnColorBar[4]) + 16) / 169;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            if (iSelected == 6)
            {
                dPosition = (Canvas.GetLeft(rbbtnColorBar[5]) + 16) / 169;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            if (iSelected == 7)
            {
                // Button 7 reads slot 6. A left of 153 gives exactly 169 / 169 = 1.0, the end of
                // the gradient.
                dPosition = (Canvas.GetLeft(rbbtnColorBar[6]) + 16) / 169;
                linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
        }
        /// <summary>
        /// Runs on mouse-down over a ripple button. It clears all ripple checks, finds which of the
        /// seven buttons sent the event and records it in iSelectedRadiobtn as 1–7. It then loads
        /// that button's color into m_setting.SeparateColor_Ripple row n - 1, the HSL state and the
        /// R/G/B boxes. If the sender is none of the seven, only the unchecking happens.
        /// </summary>
        private void PreviewMouseDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            // Unchecks each ripple button up to the canvas child count before any branch runs.
            // This count must not exceed the seven array slots.
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                rbbtnColorBar_Ripple[i].IsChecked = false;
            }
            
            // A local scratch array; each branch uses only the slot of its own button.
            System.Windows.Media.Color[] Color_Brush = new System.Windows.Media.Color[7];
            System.Windows.Media.Brush Rect_Color;
            // Button 1 maps to row 0 of SeparateColor_Ripple and to iSelectedRadiobtn 1.
            if (sender == rbbtnColorBar_Ripple[0]) //click circle#=1
            {
                iSelectedRadiobtn = 1;
                // slideLimit_Ripple gets the button's left and its 1-based index before any color
                // is read.
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[0]), iSelectedRadiobtn);
                Rect_Color = rbbtnColorBar_Ripple[0].Background;

                // A background that is not a SolidColorBrush leaves row 0 unchanged, so the
                // previously stored color is used for everything below.
                if (Rect_Color is SolidColorBrush)
                {
                    // The color is turned into its hex string and parsed back with ColorConverter,
                    // giving the same ARGB value; only R, G and B are kept.
                    String strRectRGB = ((SolidColorBrush)Rect_Color).Color.ToString();
                    Color_Brush[0] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(strRectRGB);
                    m_setting.SeparateColor_Ripple[0, 0] = System.Convert.ToByte(Color_Brush[0].R);
                    m_setting.SeparateColor_Ripple[0, 1] = System.Convert.ToByte(Color_Brush[0].G);
                    m_setting.SeparateColor_Ripple[0, 2] = System.Convert.ToByte(Color_Brush[0].B);
                }

                // The HSL parameters are set from the stored table values, not from the brush
                // directly, so they match what is shown next.
                SetHSLParamsFromRGB(
                   System.Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 0]),
                   System.Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 1]),
                   System.Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 2])
               );

                // The background is rebuilt from the table with FromRgb, which is always fully
                // opaque. Any alpha the old brush had is dropped, and a non-solid background is
                // replaced by a solid one.
                rbbtnColorBar_Ripple[0].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(
                    System.Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]),
                    System.Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]),
                    System.Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2])));
                // The flag is set on the red box before the three setValue calls below.
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]));
                ucColorG_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]));
                ucColorB_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2]));

                // The tests read the values back from the three boxes after setValue. Pure white
                // (255,255,255) and pure black (0,0,0) disable both the saturation slider and the
                // color picker.
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255)
                || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    // Returning here skips the gray test below, so the slider stays disabled for
                    // white and black.
                    return;
                }
                else
                {
                    // Any other color re-enables saturation, even if an earlier click had disabled
                    // it.
                    slider_Saturation_Ripple.IsEnabled = true;
                }
                // Equal R, G and B values that are not white or black, for example (128,128,128),
                // keep saturation enabled but disable the picker and hide its circle. A color such
                // as (255,0,0) fails this test and shows the circle.
                if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                {
                    ucColorPicker_Ripple.IsEnabled = false;

                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Visible;

                }
                // Every branch ends with return, so at most one button is handled per event.
                return;
            }
            else if (sender == rbbtnColorBar_Ripple[1])
            {
                // Button 2 maps to row 1 of SeparateColor_Ripple and iSelectedRadiobtn 2.
                iSelectedRadiobtn = 2;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[1]), iSelectedRadiobtn);
                Rect_Color = rbbtnColorBar_Ripple[1].Background;
                // As with button 1, a non-solid background keeps the earlier row 1 values.
                if (Rect_Color is SolidColorBrush)
                {
                    String strRectRGB = ((SolidColorBrush)Rect_Color).Color.ToString();
                    Color_Brush[1] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(strRectRGB);
                    m_setting.SeparateColor_Ripple[1, 0] = System.Convert.ToByte(Color_Brush[1].R);
                    m_setting.SeparateColor_Ripple[1, 1] = System.Convert.ToByte(Color_Brush[1].G);
                    m_setting.SeparateColor_Ripple[1, 2] = System.Convert.ToByte(Color_Brush[1].B);
                }
                SetHSLParamsFromRGB(
                               System.Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 0]),
                               System.Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 1]),
                               System.Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 2])
                           );

                // Row 1 is written back as an opaque solid brush, so the button and the table
                // agree after the click.
                rbbtnColorBar_Ripple[1].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[1, 0]),
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[1, 1]),
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[1, 2])));
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[1, 0]));
                ucColorG_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[1, 1]));
                ucColorB_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[1, 2]));

                // Example: row 1 holding (0,0,0) disables the slider and picker and returns before
                // the gray test.
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255)
                    || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    return;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                }
                if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                {
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Visible;

                }
                return;
            }
            else if (sender == rbbtnColorBar_Ripple[2])
            {
                // Button 3 maps to row 2 of SeparateColor_Ripple.
                iSelectedRadiobtn = 3;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[2]), iSelectedRadiobtn);
                Rect_Color = rbbtnColorBar_Ripple[2].Background;
                if (Rect_Color is SolidColorBrush)
                {
                    String strRectRGB = ((SolidColorBrush)Rect_Color).Color.ToString();
                    Color_Brush[2] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(strRectRGB);

                    m_setting.SeparateColor_Ripple[2, 0] = System.Convert.ToByte(Color_Brush[2].R);
                    m_setting.SeparateColor_Ripple[2, 1] = System.Convert.ToByte(Color_Brush[2].G);
                    m_setting.SeparateColor_Ripple[2, 2] = System.Convert.ToByte(Color_Brush[2].B);
                }

                SetHSLParamsFromRGB(
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 0]),
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 1]),
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 2])
                       );

                // Rebuilding the background makes later clicks on this button always take the
                // SolidColorBrush path.
                rbbtnColorBar_Ripple[2].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[2, 0]),
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[2, 1]),
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[2, 2])));
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[2, 0]));
                ucColorG_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[2, 1]));
                ucColorB_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[2, 2]));

                // Example: (255,255,255) in row 2 hides CircleRGB and leaves saturation disabled.
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255)
                    || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    return;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                }
                // Example: (64,64,64) reaches this test and disables only the picker.
                if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                {
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Visible;

                }
                return;
            }
            else if (sender == rbbtnColorBar_Ripple[3]) //click circle#=4
            {
                // Button 4 maps to row 3 and iSelectedRadiobtn 4.
                iSelectedRadiobtn = 4;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[3]), iSelectedRadiobtn);
                Rect_Color = rbbtnColorBar_Ripple[3].Background;

                if (Rect_Color is SolidColorBrush)
                {
                    String strRectRGB = ((SolidColorBrush)Rect_Color).Color.ToString();
                    Color_Brush[3] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(strRectRGB);
                    m_setting.SeparateColor_Ripple[3, 0] = System.Convert.ToByte(Color_Brush[3].R);
                    m_setting.SeparateColor_Ripple[3, 1] = System.Convert.ToByte(Color_Brush[3].G);
                    m_setting.SeparateColor_Ripple[3, 2] = System.Convert.ToByte(Color_Brush[3].B);

                }
                SetHSLParamsFromRGB(
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 0]),
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 1]),
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 2])
                       );

                rbbtnColorBar_Ripple[3].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(
                                   System.Convert.ToByte(m_setting.SeparateColor_Ripple[3, 0]),
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[3, 1]),
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[3, 2])));
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[3, 0]));
                ucColorG_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[3, 1]));
                ucColorB_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[3, 2]));

                // Only the exact extremes 0 and 255 in all three channels count here;
                // (255,255,254) goes on to the gray test and fails it, so the picker is shown.
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255)
                    || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    return;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                }
                if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                {
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Visible;

                }
                return;
            }
            else if (sender == rbbtnColorBar_Ripple[4])
            {
                // Button 5 maps to row 4 and iSelectedRadiobtn 5.
                iSelectedRadiobtn = 5;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[4]), iSelectedRadiobtn);
                Rect_Color = rbbtnColorBar_Ripple[4].Background;
                if (Rect_Color is SolidColorBrush)
                {
                    String strRectRGB = ((SolidColorBrush)Rect_Color).Color.ToString();
                    Color_Brush[4] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(strRectRGB);
                    m_setting.SeparateColor_Ripple[4, 0] = System.Convert.ToByte(Color_Brush[4].R);
                    m_setting.SeparateColor_Ripple[4, 1] = System.Convert.ToByte(Color_Brush[4].G);
                    m_setting.SeparateColor_Ripple[4, 2] = System.Convert.ToByte(Color_Brush[4].B);

                }

                SetHSLParamsFromRGB(
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 0]),
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 1]),
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 2])
                       );

                rbbtnColorBar_Ripple[4].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[4, 0]),
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[4, 1]),
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[4, 2])));
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[4, 0]));
                ucColorG_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[4, 1]));
                ucColorB_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[4, 2]));
                // Example: (0,128,255) passes neither test, so the slider, the picker and the
                // circle are all enabled.
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255)
                    || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    return;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                }
                if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                {
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Visible;

                }
                return;
            }
            else if (sender == rbbtnColorBar_Ripple[5])
            {
                // Button 6 maps to row 5 and iSelectedRadiobtn 6.
                iSelectedRadiobtn = 6;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[5]), iSelectedRadiobtn);
                Rect_Color = rbbtnColorBar_Ripple[5].Background;
                if (Rect_Color is SolidColorBrush)
                {
                    String strRectRGB = ((SolidColorBrush)Rect_Color).Color.ToString();
                    Color_Brush[5] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(strRectRGB);
                    m_setting.SeparateColor_Ripple[5, 0] = System.Convert.ToByte(Color_Brush[5].R);
                    m_setting.SeparateColor_Ripple[5, 1] = System.Convert.ToByte(Color_Brush[5].G);
                    m_setting.SeparateColor_Ripple[5, 2] = System.Convert.ToByte(Color_Brush[5].B);
                }

                SetHSLParamsFromRGB(
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 0]),
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 1]),
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 2])
                       );

                rbbtnColorBar_Ripple[5].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[5, 0]),
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[5, 1]),
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[5, 2])));
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[5, 0]));
                ucColorG_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[5, 1]));
                ucColorB_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[5, 2]));
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255)
                    || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    return;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                }
                // Example: (200,200,200) enables the saturation slider but hides the picker
                // circle.
                if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                {
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Visible;

                }
                return;
            }
            else if (sender == rbbtnColorBar_Ripple[6])
            {
                // Button 7 maps to row 6, the last row of SeparateColor_Ripple, and
                // iSelectedRadiobtn 7.
                iSelectedRadiobtn = 7;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[6]), iSelectedRadiobtn);
                Rect_Color = rbbtnColorBar_Ripple[6].Background;
                if (Rect_Color is SolidColorBrush)
                {
                    String strRectRGB = ((SolidColorBrush)Rect_Color).Color.ToString();
                    Color_Brush[6] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(strRectRGB);
                    m_setting.SeparateColor_Ripple[6, 0] = System.Convert.ToByte(Color_Brush[6].R);
                    m_setting.SeparateColor_Ripple[6, 1] = System.Convert.ToByte(Color_Brush[6].G);
                    m_setting.SeparateColor_Ripple[6, 2] = System.Convert.ToByte(Color_Brush[6].B);

                }

                // The HSL state always reflects the last clicked button, because each branch sets
                // it from its own row.
                SetHSLParamsFromRGB(
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 0]),
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 1]),
                           System.Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 2])
                       );


                rbbtnColorBar_Ripple[6].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]),
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]),
                                  System.Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2])));
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]));
                ucColorG_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]));
                ucColorB_Ripple.setValue(System.Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2]));
                // The same white/black test as the other branches, applied to row 6 as read back
                // from the boxes.
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255)
                    || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    return;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                }
                // Reached only for colors other than pure white or black; equal channels hide the
                // circle, and unequal ones show it.
                if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                {
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.CircleRGB.Visibility = System.Windows.Visibility.Visible;

                }
                return;
            }
        }
        private void OnChecked(object sender, RoutedEventArgs e)
        {

        }
    }
}
