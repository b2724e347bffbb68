/*
 * Handles the ripple colour bar's markers and the gradient on the wave colour bar. A mouse press
 * on a ripple marker unchecks every marker and reads that marker's solid colour into row k of
 * m_setting.SeparateColor_Ripple. It then passes the colour to SetHSLParamsFromRGB and to the R, G
 * and B controls, and enables or disables the saturation slider and colour picker.
 * AddPositionCheck and AddPositionCheck_Ripple measure whether there is more than 31 units of room
 * to the right of a marker on a 140-wide canvas. lineGradientBrush appends a gradient stop at a
 * marker's position to linearBrush[iSelectedCombobox] and puts that brush on the wave slider's
 * RectSlider rectangle. The shared state is iSelectedRadiobtn, m_bColorPicker, m_setting,
 * linearBrush and rect.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Runs on a mouse press, before the radio button handles it. The sender is matched by
        /// reference against the seven ripple markers, and the first match decides which marker
        /// becomes the current one. If the sender matches no marker, the only effect is that every
        /// marker is left unchecked.
        /// </summary>
        private void PreviewMouseDown_Ripple(object sender, MouseButtonEventArgs e) 
        {
            //Uncheck every radio button
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                // The loop bound comes from PatternRippleCanvas.Children.Count but indexes
                // rbbtnColorBar_Ripple, so the array must hold at least as many markers as the
                // canvas has children.
                rbbtnColorBar_Ripple[i].IsChecked = false;
            }

            // There is one slot per marker. Each branch writes only its own slot, and the array is
            // local, so nothing in it outlives this call.
            Color[] color = new Color[7];
            // Branch for the marker at array index 0. In every branch, index k becomes the 1-based
            // number k+1 and uses row k of SeparateColor_Ripple.
            if (sender == rbbtnColorBar_Ripple[0])//if clicked radio button is 1
            {
                // iSelectedRadiobtn is 1-based, so the marker at index 0 becomes 1.
                // AddPositionCheck_Ripple takes the same kind of number and subtracts 1 before
                // indexing.
                iSelectedRadiobtn = 1;
                // The marker's Left on the canvas and its 1-based number go to slideLimit_Ripple
                // before the colour is read.
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[0]), iSelectedRadiobtn);//Slider limit

                //get the selected radio button background color
                Brush brush = rbbtnColorBar_Ripple[0].Background;
                // Only a SolidColorBrush updates the setting. With any other brush, row 0 keeps
                // its earlier bytes, and the rest of the branch still runs with those bytes.
                if (brush is SolidColorBrush)
                {
                    // Color.ToString gives the #AARRGGBB hex form, and ColorConverter parses it
                    // back into a Color.
                    String strColor = ((SolidColorBrush)brush).Color.ToString(); //#..
                    // SeparateColor_Ripple is indexed as [marker, channel], with column 0 for R, 1
                    // for G and 2 for B. Alpha is read but not stored.
                    color[0] = (Color)ColorConverter.ConvertFromString(strColor);//Convert color code to Media Color

                    //Separte color
                    m_setting.SeparateColor_Ripple[0, 0] = Convert.ToByte(color[0].R);
                    m_setting.SeparateColor_Ripple[0, 1] = Convert.ToByte(color[0].G);
                    m_setting.SeparateColor_Ripple[0, 2] = Convert.ToByte(color[0].B);
                }

                
                // The flag is raised just before the HSL parameters are rebuilt from the stored
                // colour.
                m_bColorPicker = true;
                // The HSL state is built from the stored bytes rather than from the brush, so it
                // matches row 0 even when the brush was not solid.
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 2]));
                // Color.FromRgb always gives alpha 255, so the marker is repainted fully opaque
                // with exactly the stored R, G and B.
                rbbtnColorBar_Ripple[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]), Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]), Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2])));


                //Change Color picker slider and textbox 
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                // bDoNotTriggerTextChange is set on the R control only, and it is set before the
                // three setValue calls.
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2]));

                // The values are read back from the controls after setValue. Pure white
                // (255,255,255) or pure black (0,0,0) disables the saturation slider and the
                // picker and hides the picker's circle.
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) ||
                    (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any colour other than pure white or black re-enables the saturation slider.
                    slider_Saturation_Ripple.IsEnabled = true;
                    // A grey with equal channels, such as 128,128,128, has zero saturation and so
                    // no hue to point at, so the picker is disabled and its circle hidden. A
                    // colour such as 200,100,50 enables the picker and shows the circle.
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())// 128 128 128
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
                // The marker at index 1 becomes number 2, and its colour goes into row 1.
                iSelectedRadiobtn = 2;
                // The slider limit is set from this marker's own Left before any colour work.
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[1]), iSelectedRadiobtn);

                // The brush on marker 1 is the source for row 1. A brush that is not solid leaves
                // row 1 as it was.
                Brush brush = rbbtnColorBar_Ripple[1].Background;
                if (brush is SolidColorBrush)
                {
                    String strColor = ((SolidColorBrush)brush).Color.ToString(); //#..
                    color[1] = (Color)ColorConverter.ConvertFromString(strColor);//Convert color code to Media Color

                    m_setting.SeparateColor_Ripple[1, 0] = Convert.ToByte(color[1].R);
                    m_setting.SeparateColor_Ripple[1, 1] = Convert.ToByte(color[1].G);
                    m_setting.SeparateColor_Ripple[1, 2] = Convert.ToByte(color[1].B);
                }
                // The flag is raised, and then HSL and the marker are refreshed from row 1 as in
                // the first branch.
                m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[1, 2]));
                // The marker is repainted opaque from row 1.
                rbbtnColorBar_Ripple[1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[1, 0]), Convert.ToByte(m_setting.SeparateColor_Ripple[1, 1]), Convert.ToByte(m_setting.SeparateColor_Ripple[1, 2])));

                //Change Color picker slider and textbox 
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                // The R, G and B controls now show row 1, with the flag set on the R control
                // first.
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[1, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[1, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[1, 2]));

                // The same white, black and grey rules decide the slider, picker and circle state
                // for this marker's colour.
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
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())// 128 128 128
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
                // The marker at index 2 becomes number 3, and row 2 is used.
                iSelectedRadiobtn = 3;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[2]), iSelectedRadiobtn);

                // The colour is taken only when marker 2's background is a SolidColorBrush.
                Brush brush = rbbtnColorBar_Ripple[2].Background;
                if (brush is SolidColorBrush)
                {
                    String strColor = ((SolidColorBrush)brush).Color.ToString(); //#..
                    color[2] = (Color)ColorConverter.ConvertFromString(strColor);//Convert color code to Media Color

                    m_setting.SeparateColor_Ripple[2, 0] = Convert.ToByte(color[2].R);
                    m_setting.SeparateColor_Ripple[2, 1] = Convert.ToByte(color[2].G);
                    m_setting.SeparateColor_Ripple[2, 2] = Convert.ToByte(color[2].B);
                }
                // Row 2 feeds the HSL parameters, the repainted marker and the three channel
                // controls, in that order.
                m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[2, 2]));
                rbbtnColorBar_Ripple[2].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[2, 0]), Convert.ToByte(m_setting.SeparateColor_Ripple[2, 1]), Convert.ToByte(m_setting.SeparateColor_Ripple[2, 2])));

                //Change Color picker slider and textbox 
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[2, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[2, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[2, 2]));

                // Pure white or black disables both the slider and the picker.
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
                    // Equal channels short of white or black keep the slider enabled but disable
                    // the picker.
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())// 128 128 128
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
                // The marker at index 3 becomes number 4, and row 3 is used.
                iSelectedRadiobtn = 4;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[3]), iSelectedRadiobtn);

                // A brush on marker 3 that is not solid leaves row 3 unchanged.
                Brush brush = rbbtnColorBar_Ripple[3].Background;
                if (brush is SolidColorBrush)
                {
                    String strColor = ((SolidColorBrush)brush).Color.ToString(); //#..
                    color[3] = (Color)ColorConverter.ConvertFromString(strColor);//Convert color code to Media Color

                    m_setting.SeparateColor_Ripple[3, 0] = Convert.ToByte(color[3].R);
                    m_setting.SeparateColor_Ripple[3, 1] = Convert.ToByte(color[3].G);
                    m_setting.SeparateColor_Ripple[3, 2] = Convert.ToByte(color[3].B);
                }
                // HSL state, the marker's fill and the channel controls all come from row 3.
                m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[3, 2]));
                rbbtnColorBar_Ripple[3].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[3, 0]), Convert.ToByte(m_setting.SeparateColor_Ripple[3, 1]), Convert.ToByte(m_setting.SeparateColor_Ripple[3, 2])));

                //Change Color picker slider and textbox 
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[3, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[3, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[3, 2]));

                // The enable rules are applied to the values the controls report after setValue.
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
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())// 128 128 128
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
                // The marker at index 4 becomes number 5, and row 4 is used.
                iSelectedRadiobtn = 5;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[4]), iSelectedRadiobtn);

                // Row 4 is updated only from a solid background.
                Brush brush = rbbtnColorBar_Ripple[4].Background;
                if (brush is SolidColorBrush)
                {
                    String strColor = ((SolidColorBrush)brush).Color.ToString(); //#..
                    color[4] = (Color)ColorConverter.ConvertFromString(strColor);//Convert color code to Media Color

                    m_setting.SeparateColor_Ripple[4, 0] = Convert.ToByte(color[4].R);
                    m_setting.SeparateColor_Ripple[4, 1] = Convert.ToByte(color[4].G);
                    m_setting.SeparateColor_Ripple[4, 2] = Convert.ToByte(color[4].B);
                }
                // Row 4 drives HSL, the opaque repaint and the R, G and B controls.
                m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[4, 2]));
                rbbtnColorBar_Ripple[4].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[4, 0]), Convert.ToByte(m_setting.SeparateColor_Ripple[4, 1]), Convert.ToByte(m_setting.SeparateColor_Ripple[4, 2])));

                //Change Color picker slider and textbox 
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[4, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[4, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[4, 2]));

                // For example, 0,0,0 lands here and hides the picker's circle.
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
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())// 128 128 128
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
                // The marker at index 5 becomes number 6, and row 5 is used.
                iSelectedRadiobtn = 6;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[5]), iSelectedRadiobtn);

                // Row 5 is updated only from a solid background.
                Brush brush = rbbtnColorBar_Ripple[5].Background;
                if (brush is SolidColorBrush)
                {
                    String strColor = ((SolidColorBrush)brush).Color.ToString(); //#..
                    color[5] = (Color)ColorConverter.ConvertFromString(strColor);//Convert color code to Media Color

                    m_setting.SeparateColor_Ripple[5, 0] = Convert.ToByte(color[5].R);
                    m_setting.SeparateColor_Ripple[5, 1] = Convert.ToByte(color[5].G);
                    m_setting.SeparateColor_Ripple[5, 2] = Convert.ToByte(color[5].B);
                }
                // Row 5 drives HSL, the opaque repaint and the channel controls.
                m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[5, 2]));
                rbbtnColorBar_Ripple[5].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[5, 0]), Convert.ToByte(m_setting.SeparateColor_Ripple[5, 1]), Convert.ToByte(m_setting.SeparateColor_Ripple[5, 2])));

                //Change Color picker slider and textbox 
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[5, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[5, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[5, 2]));

                // White or black disables both the saturation slider and the picker.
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
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())// 128 128 128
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
                // The marker at index 6 becomes number 7, which is the last marker handled here.
                // Row 6 is used.
                iSelectedRadiobtn = 7;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[6]), iSelectedRadiobtn);

                // Row 6 is updated only from a solid background.
                Brush brush = rbbtnColorBar_Ripple[6].Background;
                if (brush is SolidColorBrush)
                {
                    String strColor = ((SolidColorBrush)brush).Color.ToString(); //#..
                    color[6] = (Color)ColorConverter.ConvertFromString(strColor);//Convert color code to Media Color

                    m_setting.SeparateColor_Ripple[6, 0] = Convert.ToByte(color[6].R);
                    m_setting.SeparateColor_Ripple[6, 1] = Convert.ToByte(color[6].G);
                    m_setting.SeparateColor_Ripple[6, 2] = Convert.ToByte(color[6].B);
                }
                // Row 6 drives HSL, the opaque repaint and the channel controls.
                m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 0]), Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 1]), Convert.ToInt32(m_setting.SeparateColor_Ripple[6, 2]));
                rbbtnColorBar_Ripple[6].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]), Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]), Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2])));

                //Change Color picker slider and textbox 
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2]));

                // The same white, black and grey rules apply to the last marker.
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
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())// 128 128 128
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
        /// Handler with an empty body. Checking a marker does no work here, because selection and
        /// colour loading happen in PreviewMouseDown_Ripple.
        /// </summary>
        private void OnChecked(object sender, RoutedEventArgs e)
        {
            //Do nothing
        }

        /// <summary>
        /// check whether another radio button can be added behind the clicked radio button (iSelected)
        /// a new radio button needs a distance over 31 on the canvas width
        /// </summary>
        /// <param name="iSelected">selected radio button number </param>
        /// <returns>True if there is room to add the color segment, False if not</returns>
        private bool AddPositionCheck(int iSelected)
        {
            // Starts false and ends true only when the measured room is over 31.
            bool bResult = false;
            bool bCheckSegment = false;
            // Starts at 140, the canvas width used throughout this file. Only smaller gaps replace
            // it, so a lone marker is judged against the right edge.
            double dDistance = 0;
            double dClickedRadiobtnPosition;
            // Holds one position per marker. It has seven slots, so the loop needs the canvas to
            // have at most seven children.
            double[] dEachRadiobtnPosition = new double[7];
            // Records the index of the nearest marker to the right.
            int iNearIndex = 1;

            // iSelected is 1-based, so iSelected - 1 indexes the array. A value of 0 or above 7
            // falls outside the seven markers.
            dClickedRadiobtnPosition = Canvas.GetLeft(this.rbbtnColorBar[iSelected - 1]);//get Clickded radio button X position on the canvas
            dDistance = 140;

            //Find the Nearest Radio button position based on the currently click radio button (iSelected)
            for (int i = 0; i < this.PatternWaveCanvas.Children.Count; i++)
            {
                // The clicked marker is skipped so that it is not compared with itself.
                if (i == iSelected - 1)     // except the same number of the currently clicked radio button which value is always 0
                { }
                else
                {
                    dEachRadiobtnPosition[i] = 0;            //initialize
                    dEachRadiobtnPosition[i] = Canvas.GetLeft(this.rbbtnColorBar[i]);    //get each radio button X position on the canvas
                    // Only markers strictly to the right count. A marker with exactly the same
                    // Left is ignored.
                    if (dEachRadiobtnPosition[i] > dClickedRadiobtnPosition) //Because needs to add behind of the clicked ratio button, compare each ratio button position with the clicked radio button
                    {
                        bCheckSegment = true;
                        // Keeps the smallest gap to the right. For example, with the clicked
                        // marker at 50 and others at 70 and 100, the gaps are 20 and 30... more
                        // precisely 20 and 50, so 20 is kept.
                        if ((dEachRadiobtnPosition[i] - dClickedRadiobtnPosition) < dDistance)//if this ratio button is nearer than previous, save the position
                        {
                            dDistance = (dEachRadiobtnPosition[i] - dClickedRadiobtnPosition);
                            iNearIndex = i;
                        }
                    }
                }
                
            }

            // With no marker to the right, dDistance is still 140 and becomes 140 minus the
            // clicked Left, which is the room up to the canvas edge. For example, a Left of 100
            // gives 40 and a Left of 115 gives 25.
            if (!bCheckSegment) //If there is no ratio button behind of the selected ratio button - compare again
            {
                bCheckSegment = true;
                dDistance -= dClickedRadiobtnPosition;
            }

            // The comparison is strict, so exactly 31 returns false. In the examples, 20 and 25
            // give false and 40 gives true.
            if (dDistance > 31)
                bResult = true;
            else
                bResult = false;

            return bResult;
        }

        /// <summary>
        /// Same room check as AddPositionCheck, but for the ripple markers and PatternRippleCanvas.
        /// The 140 and 31 values must be kept the same in both methods.
        /// </summary>
        private bool AddPositionCheck_Ripple(int iSelected)
        {
            bool bResult = false;
            bool bCheckSegment = false;
            double dDistance = 0;
            double dClickedRadiobtnPosition;
            double[] dEachRadiobtnPosition = new double[7];
            int iNearIndex = 1;

            // iSelected is 1-based, so it is shifted to a 0-based index into the ripple markers.
            dClickedRadiobtnPosition = Canvas.GetLeft(this.rbbtnColorBar_Ripple[iSelected - 1]);//get Clickded radio button X position on the canvas
            dDistance = 140;

            //Find the Nearest Radio button position based on the currently click radio button (iSelected)
            for (int i = 0; i < this.PatternRippleCanvas.Children.Count; i++)
            {
                // The clicked marker is left out of the search.
                if (i == iSelected - 1)     // except the same number of the currently clicked radio button which value is always 0
                { }
                else
                {
                    dEachRadiobtnPosition[i] = 0;            //initialize
                    dEachRadiobtnPosition[i] = Canvas.GetLeft(this.rbbtnColorBar_Ripple[i]);    //get each radio button X position on the canvas
                    // Only markers strictly to the right of the clicked one are compared, and the
                    // smallest gap is kept.
                    if (dEachRadiobtnPosition[i] > dClickedRadiobtnPosition) //Because needs to add behind of the clicked ratio button, compare each ratio button position with the clicked radio button
                    {
                        bCheckSegment = true;
                        if ((dEachRadiobtnPosition[i] - dClickedRadiobtnPosition) < dDistance)//if this ratio button is nearer than previous, save the position
                        {
                            dDistance = (dEachRadiobtnPosition[i] - dClickedRadiobtnPosition);
                            iNearIndex = i;
                        }
                    }
                }

            }

            // With no marker to the right, the room is measured from the clicked marker to the 140
            // edge.
            if (!bCheckSegment) //If there is no ratio button behind of the selected ratio button - compare again
            {
                bCheckSegment = true;
                dDistance -= dClickedRadiobtnPosition;
            }

            // More than 31 units is needed for the check to pass.
            if (dDistance > 31)
                bResult = true;
            else
                bResult = false;

            return bResult;
        }

        /// <summary>
        /// Make LinearBrush and Add at the fill
        /// </summary>
        /// <param name="iSelected">Selected radiobutton number (0 = 1)</param>
        /// <param name="dAddPosition">Radio button additional position from css text changed event</param>
        /// <param name="dCanvasDistance">Total Canvas Distance On the css (140), normally divide with the this value</param>
        private void lineGradientBrush(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            // The gradient offset is the marker's position as a fraction of 140.
            double dColorPosition = 0;

            // Each value of iSelected from 1 to 7 picks marker iSelected - 1. Any other value adds
            // no stop and leaves the fill as it was.
            if (iSelected == 1)
            {
                // Markers 1 and 2 add 16 + 8 to their Left. For example, a Left of 40 gives (40 +
                // 24) / 140 ≈ 0.457.
                dColorPosition = (Canvas.GetLeft(this.rbbtnColorBar[0]) + 16 + 8) / 140;
                // The stop is appended to linearBrush[iSelectedCombobox], which is chosen by the
                // combo-box index rather than by a parameter. Stops build up over repeated calls.
                this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorPosition));//Add the Ratio button position Stop and color

                // RectSlider is looked up inside sliderColorBar_Wave's applied template. If the
                // template has not been applied or holds no Rectangle of that name, rect is null
                // and the next line throws.
                this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                // The rectangle is filled with the same brush instance that now holds the new
                // stop.
                this.rect.Fill = this.linearBrush[iSelectedCombobox];
            }

            if (iSelected == 2)
            {
                // Marker 2 uses the same +24 offset as marker 1.
                dColorPosition = (Canvas.GetLeft(this.rbbtnColorBar[1]) + 16 + 8) / 140;
                this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorPosition));//Add the Ratio button position Stop and color

                // Each branch repeats the template lookup before setting the fill.
                this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                this.rect.Fill = this.linearBrush[iSelectedCombobox];
            }

            if (iSelected == 3)
            {
                // Markers 3 to 7 add only 16. For example, a Left of 40 gives 56 / 140 = 0.4.
                dColorPosition = (Canvas.GetLeft(this.rbbtnColorBar[2]) + 16) / 140;
                this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorPosition));//Add the Ratio button position Stop and color

                this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                this.rect.Fill = this.linearBrush[iSelectedCombobox];
            }

            if (iSelected == 4)
            {
                // Marker 4 uses the +16 offset.
                dColorPosition = (Canvas.GetLeft(this.rbbtnColorBar[3]) + 16) / 140;
                this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorPosition));//Add the Ratio button position Stop and color

                this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                this.rect.Fill = this.linearBrush[iSelectedCombobox];
            }

            if (iSelected == 5)
            {
                // Marker 5 uses the +16 offset.
                dColorPosition = (Canvas.GetLeft(this.rbbtnColorBar[4]) + 16) / 140;
                this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorPosition));//Add the Ratio button position Stop and color

                this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                this.rect.Fill = this.linearBrush[iSelectedCombobox];
            }

            if (iSelected == 6)
            {
                // Marker 6 uses the +16 offset.
                dColorPosition = (Canvas.GetLeft(this.rbbtnColorBar[5]) + 16) / 140;
                this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorPosition));//Add the Ratio button position Stop and color

                this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                this.rect.Fill = this.linearBrush[iSelectedCombobox];
            }

            if (iSelected == 7)
            {
                // Marker 7 uses the +16 offset. A Left above 124 gives an offset over 1.
                dColorPosition = (Canvas.GetLeft(this.rbbtnColorBar[6]) + 16) / 140;
                this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorPosition));//Add the Ratio button position Stop and color

                this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as System.Windows.Shapes.Rectangle;
                this.rect.Fill = this.linearBrush[iSelectedCombobox];
            }  
        }
    }
}
