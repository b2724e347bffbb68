/*
 * Responds to a press on one of seven colour-stop radio buttons, A to G, on a wave colour bar, and
 * helps build the gradient shown in that bar. On a press, PreviewMouseDown clears every check and
 * stores the pressed button's 1-based number in iSelectedRadiobtn. It then copies the button's
 * solid background RGB into the colour table of the current effect in m_settings, and pushes that
 * colour to SetHSLParamsFromRGB and to the R, G and B value controls. It enables or dims the
 * saturation slider and colour picker to match, and ends with GradientSlider. AddPositionCheck
 * measures the free space to the right of a selected stop and reports whether it is wider than 31.
 * lineGradientBrush adds a gradient stop at a selected button's position to
 * linearBrush[iSelectedCombobox] and repaints the slider's RectSlider rectangle with that brush.
 */
using System;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        /**
        * \brief       按下左邊的小圈圈會Call這個func
        * \details     RadioButton A,B,C,D,E,F,G複寫MouseDown事件
        * \param[in]   sender: RadioButton A~G
        * \param[out]  None
        * \return      None
        * \retval      None
        */
        private void PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            int iRBTN_i;
            // Unchecks buttons 0 through PatternWaveCanvas.Children.Count - 1 before anything else
            // runs. The bound comes from the canvas, not from rbbtnColorBar, so the canvas must
            // not hold more children than the array has entries.
            for (iRBTN_i = 0; iRBTN_i < PatternWaveCanvas.Children.Count; iRBTN_i++)
                rbbtnColorBar[iRBTN_i].IsChecked = false;

            // Scratch colours, one slot per button. Only the pressed button's slot is written, and
            // the array is discarded when the handler returns.
            Color[] cColorBar = new Color[7];

            // Cleared first, so a sender that matches none of the seven buttons leaves the picker
            // flag off. Only the colour branch in each button's block sets it back to true.
            m_bColorPicker = false;

            // Each of the seven branches runs the same sequence for one button. They differ only
            // in the array index (0 to 6) and the 1-based number stored in iSelectedRadiobtn.
            if (sender == rbbtnColorBar[0])  //   按下 A的RadioButton
            {
                // One-based: index 0 maps to 1, and so on up to index 6 mapping to 7.
                // AddPositionCheck and lineGradientBrush use the same numbering.
                iSelectedRadiobtn = 1;  //這個值為木馬燈的colorbar position

                // slideLimit gets the pressed button's left offset on its canvas and its 1-based
                // number. It runs before any colour is read from the button.
                slideLimit(Canvas.GetLeft(rbbtnColorBar[0]), iSelectedRadiobtn);

                Brush ucColor0 = rbbtnColorBar[0].Background;
                // A colour is copied into the settings only when the background is a
                // SolidColorBrush. For any other brush, this stop's stored RGB stays as it was,
                // and that stored value repaints the button below.
                if (ucColor0 is SolidColorBrush)
                {
                    Color c0 = ((SolidColorBrush)ucColor0).Color;
                    // The colour is written out in its #AARRGGBB text form and parsed back, which
                    // gives a Color with the same channels.
                    string cs0 = c0.ToString();
                    cColorBar[0] = (Color)ColorConverter.ConvertFromString(cs0);

                    // Row 0 of the current effect's Color table belongs to button A; columns 0, 1
                    // and 2 hold R, G and B. The effect row is chosen by cbEffect.SelectedIndex.
                    m_settings[cbEffect.SelectedIndex].Color[0, 0] = Convert.ToByte(cColorBar[0].R);
                    m_settings[cbEffect.SelectedIndex].Color[0, 1] = Convert.ToByte(cColorBar[0].G);
                    m_settings[cbEffect.SelectedIndex].Color[0, 2] = Convert.ToByte(cColorBar[0].B);
                }

                // The HSL parameters are computed from the stored table, not from the brush. So a
                // button with a non-solid brush still drives the controls with its last saved
                // colour.
                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[0, 0]),
                    Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[0, 1]),
                    Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[0, 2]));

                // Repaints the button from the stored bytes. FromRgb gives full opacity, so any
                // alpha on the old background is dropped.
                rbbtnColorBar[0].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 0]),
                                                                     Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 1]),
                                                                     Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 2])));

                // The suppression flag is raised on the R control only. It stays up through the
                // three setValue calls and the enable check, and is lowered at the end of the
                // branch.
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[0, 2]));
                
                // Pure white or pure black disables both the saturation slider and the colour
                // picker, and dims the picker to 0.3 opacity. For example, (255,255,255) and
                // (0,0,0) land here, but (255,255,254) does not.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    m_bColorPicker = false;
                }
                else
                {
                    // Every other colour keeps the saturation slider enabled; only the colour
                    // picker depends on the next test.
                    slider_Saturation_Wave.IsEnabled = true;
                    // A grey with equal channels, such as (128,128,128), disables and dims the
                    // picker. A colour with any channel different, such as (255,0,0), enables the
                    // picker at full opacity and sets m_bColorPicker.
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }

                // Lowered here, after the enable check, so every value set in this branch ran with
                // text-change handling suppressed on the R control.
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if (sender == rbbtnColorBar[1])  //   按下 B的RadioButton
            {
                // Same steps as for A, for button index 1 at position 2. The colour goes to row 1
                // of the effect's table.
                iSelectedRadiobtn = 2;  //這個值為木馬燈的colorbar position

                slideLimit(Canvas.GetLeft(rbbtnColorBar[1]), iSelectedRadiobtn);

                Brush ucColor1 = rbbtnColorBar[1].Background;
                if (ucColor1 is SolidColorBrush)
                {
                    Color c1 = ((SolidColorBrush)ucColor1).Color;
                    string cs1 = c1.ToString();
                    cColorBar[1] = (Color)ColorConverter.ConvertFromString(cs1);

                    // Row 1 of the table belongs to button B. Only this row changes; the other six
                    // stops keep their stored colours.
                    m_settings[cbEffect.SelectedIndex].Color[1, 0] = Convert.ToByte(cColorBar[1].R);
                    m_settings[cbEffect.SelectedIndex].Color[1, 1] = Convert.ToByte(cColorBar[1].G);
                    m_settings[cbEffect.SelectedIndex].Color[1, 2] = Convert.ToByte(cColorBar[1].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[1, 0]),
                    Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[1, 1]),
                    Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[1, 2]));

                rbbtnColorBar[1].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 0]),
                                                                     Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 1]),
                                                                     Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                // The R, G and B controls show the stop that was just selected. The HSL state
                // above was set from the same three bytes.
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[1, 2]));

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }

                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if (sender == rbbtnColorBar[2])  //   按下 C的RadioButton
            {
                // Same steps for button index 2 at position 3, using row 2 of the table.
                iSelectedRadiobtn = 3;  //這個值為木馬燈的colorbar position

                slideLimit(Canvas.GetLeft(rbbtnColorBar[2]), iSelectedRadiobtn);

                Brush ucColor2 = rbbtnColorBar[2].Background;
                if (ucColor2 is SolidColorBrush)
                {
                    Color c2 = ((SolidColorBrush)ucColor2).Color;
                    string cs2 = c2.ToString();
                    cColorBar[2] = (Color)ColorConverter.ConvertFromString(cs2);

                    m_settings[cbEffect.SelectedIndex].Color[2, 0] = Convert.ToByte(cColorBar[2].R);
                    m_settings[cbEffect.SelectedIndex].Color[2, 1] = Convert.ToByte(cColorBar[2].G);
                    m_settings[cbEffect.SelectedIndex].Color[2, 2] = Convert.ToByte(cColorBar[2].B);
                }

                // Here, as in every branch, the HSL call runs even when the brush was not solid,
                // using the row's earlier contents.
                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[2, 0]),
                   Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[2, 1]),
                   Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[2, 2]));

                rbbtnColorBar[2].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 0]),
                                                                    Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 1]),
                                                                    Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[2, 2]));

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }

                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if (sender == rbbtnColorBar[3])  //   按下 D的RadioButton
            {
                // Same steps for button index 3 at position 4, using row 3 of the table.
                iSelectedRadiobtn = 4;  //這個值為木馬燈的colorbar position

                slideLimit(Canvas.GetLeft(rbbtnColorBar[3]), iSelectedRadiobtn);

                Brush ucColor3 = rbbtnColorBar[3].Background;
                if (ucColor3 is SolidColorBrush)
                {
                    Color c3 = ((SolidColorBrush)ucColor3).Color;
                    string cs3 = c3.ToString();
                    cColorBar[3] = (Color)ColorConverter.ConvertFromString(cs3);

                    m_settings[cbEffect.SelectedIndex].Color[3, 0] = Convert.ToByte(cColorBar[3].R);
                    m_settings[cbEffect.SelectedIndex].Color[3, 1] = Convert.ToByte(cColorBar[3].G);
                    m_settings[cbEffect.SelectedIndex].Color[3, 2] = Convert.ToByte(cColorBar[3].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[3, 0]),
                   Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[3, 1]),
                   Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[3, 2]));

                rbbtnColorBar[3].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[3, 0]),
                                                                     Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[3, 1]),
                                                                     Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[3, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[3, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[3, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[3, 2]));

                // A colour such as (0,0,0) disables the saturation slider, while (10,10,10) keeps
                // it enabled but still disables the picker.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }

                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if (sender == rbbtnColorBar[4])  //   按下 E的RadioButton
            {
                // Same steps for button index 4 at position 5, using row 4 of the table.
                iSelectedRadiobtn = 5;  //這個值為木馬燈的colorbar position

                slideLimit(Canvas.GetLeft(rbbtnColorBar[4]), iSelectedRadiobtn);

                Brush ucColor4 = rbbtnColorBar[4].Background;
                if (ucColor4 is SolidColorBrush)
                {
                    Color c4 = ((SolidColorBrush)ucColor4).Color;
                    string cs4 = c4.ToString();
                    cColorBar[4] = (Color)ColorConverter.ConvertFromString(cs4);

                    m_settings[cbEffect.SelectedIndex].Color[4, 0] = Convert.ToByte(cColorBar[4].R);
                    m_settings[cbEffect.SelectedIndex].Color[4, 1] = Convert.ToByte(cColorBar[4].G);
                    m_settings[cbEffect.SelectedIndex].Color[4, 2] = Convert.ToByte(cColorBar[4].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[4, 0]),
                   Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[4, 1]),
                   Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[4, 2]));

                rbbtnColorBar[4].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[4, 0]),
                                                                     Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[4, 1]),
                                                                     Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[4, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[4, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[4, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[4, 2]));

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }

                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if (sender == rbbtnColorBar[5])  //   按下 F的RadioButton
            {
                // Same steps for button index 5 at position 6, using row 5 of the table.
                iSelectedRadiobtn = 6;  //這個值為木馬燈的colorbar position

                slideLimit(Canvas.GetLeft(rbbtnColorBar[5]), iSelectedRadiobtn);

                Brush ucColor5 = rbbtnColorBar[5].Background;
                if (ucColor5 is SolidColorBrush)
                {
                    Color c5 = ((SolidColorBrush)ucColor5).Color;
                    string cs5 = c5.ToString();
                    cColorBar[5] = (Color)ColorConverter.ConvertFromString(cs5);

                    m_settings[cbEffect.SelectedIndex].Color[5, 0] = Convert.ToByte(cColorBar[5].R);
                    m_settings[cbEffect.SelectedIndex].Color[5, 1] = Convert.ToByte(cColorBar[5].G);
                    m_settings[cbEffect.SelectedIndex].Color[5, 2] = Convert.ToByte(cColorBar[5].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[5, 0]),
                   Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[5, 1]),
                   Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[5, 2]));

                rbbtnColorBar[5].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[5, 0]),
                                                                     Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[5, 1]),
                                                                     Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[5, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[5, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[5, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[5, 2]));

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }

                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if (sender == rbbtnColorBar[6])  //   按下 G的RadioButton
            {
                // Last branch: button index 6 at position 7, using row 6 of the table. A sender
                // that matches none of the seven falls past here with only the unchecking done.
                iSelectedRadiobtn = 7;  //這個值為木馬燈的colorbar position

                slideLimit(Canvas.GetLeft(rbbtnColorBar[6]), iSelectedRadiobtn);

                Brush ucColor6 = rbbtnColorBar[6].Background;
                if (ucColor6 is SolidColorBrush)
                {
                    Color c6 = ((SolidColorBrush)ucColor6).Color;
                    string cs6 = c6.ToString();
                    cColorBar[6] = (Color)ColorConverter.ConvertFromString(cs6);

                    m_settings[cbEffect.SelectedIndex].Color[6, 0] = Convert.ToByte(cColorBar[6].R);
                    m_settings[cbEffect.SelectedIndex].Color[6, 1] = Convert.ToByte(cColorBar[6].G);
                    m_settings[cbEffect.SelectedIndex].Color[6, 2] = Convert.ToByte(cColorBar[6].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[6, 0]),
                   Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[6, 1]),
                   Convert.ToInt32(m_settings[cbEffect.SelectedIndex].Color[6, 2]));

                rbbtnColorBar[6].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[6, 0]),
                                                                     Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[6, 1]),
                                                                     Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[6, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[6, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[6, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[cbEffect.SelectedIndex].Color[6, 2]));

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }

                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }

            // Runs after whichever branch was taken, and also when no branch matched, so the
            // gradient bar is refreshed on every press that reaches this handler.
            GradientSlider();
            return;
        }

        /*
        *  \func    bool AddPositionCheck(int iSelected)
        *  \brief   restrict adding cursor
        *  \param   iSelected ： cursor that is selected
        *  \return  true when the gap after the selected cursor is wider than 31
        */
        bool AddPositionCheck(int iSelected)
        {
            bool bFull = false;
            int iCounter = 0;
            double dDistance = 0;

            // One slot per button, indexed from 0, while iSelected is 1-based, so iSelected - 1 is
            // the selected button. iSelected must be between 1 and 7.
            double[] dPosition = new double[7];
            dPosition[iSelected - 1] = Canvas.GetLeft(rbbtnColorBar[iSelected - 1]);

            // 140 is also the divisor lineGradientBrush uses to turn a left offset into a gradient
            // offset. Here it is the starting bound for the smallest-gap search and the right end
            // used when no button lies further right.
            double dCanvasDistance = 140;

            // Visits every button the canvas holds except the selected one, reading each left
            // offset fresh from the canvas.
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                if (i != iSelected - 1)
                {
                    dPosition[i] = 0;
                    dPosition[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    // Only buttons strictly to the right count, so one at exactly the same offset
                    // is ignored. The smallest such gap is kept, and a gap of 140 or more never
                    // replaces the starting bound.
                    if (dPosition[i] > dPosition[iSelected - 1])
                    {
                        iCounter = 1;
                        if ((dPosition[i] - dPosition[iSelected - 1]) < dCanvasDistance)
                            dCanvasDistance = (dPosition[i] - dPosition[iSelected - 1]);
                    }
                }
            }

            // With no button to the right, the gap is measured to 140 instead. Example: a selected
            // button at 100 with all others to its left gives 140 - 100 = 40.
            if (iCounter == 0)
            {
                iCounter = 1;
                dCanvasDistance = dCanvasDistance - dPosition[iSelected - 1];
            }

            // Strictly greater than 31. Example: a selected button at 20 with others at 40 and 90
            // gives a gap of 20, so false. A gap of exactly 31 is also false, and 32 is true.
            if (dCanvasDistance > 31)
                bFull = true;
            else
                bFull = false;

            return bFull;
        }

        /*
        *  \func    void lineGradientBrush(...)
        *  \brief   adding cursor on the dot clicked
        *  \param   dAddPosition ：the position of the cursor adding to
        *  \return  none
        */
        void lineGradientBrush(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            // Gradient offset for the new stop. If iSelected is outside 1 to 7, no branch runs and
            // the brush is not touched.
            double rectX = 0;

            //將所選取的color用矩形加入 新做 
            if (iSelected == 1)
            {
                // Offset = (left + 16) / 140. Example: left 34 gives 50 / 140 ≈ 0.357, left 0
                // gives ≈ 0.114, and left 124 gives exactly 1.0.
                rectX = (Canvas.GetLeft(rbbtnColorBar[0]) + 16) / 140;
                // Appends a stop in the given RGB to the brush of the current combobox entry.
                // Stops added by earlier calls stay in the collection.
                linearBrush[iSelectedCombobox].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), rectX));
                // Finds the rectangle by name inside the slider's applied template and fills it
                // with the same brush object, so the bar shows that brush with the new stop.
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            else if (iSelected == 2)
            {
                // Same as for 1, using button index 1's left offset.
                rectX = (Canvas.GetLeft(rbbtnColorBar[1]) + 16) / 140;
                linearBrush[iSelectedCombobox].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), rectX));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            else if (iSelected == 3)
            {
                // Same as for 1, using button index 2's left offset.
                rectX = (Canvas.GetLeft(rbbtnColorBar[2]) + 16) / 140;
                linearBrush[iSelectedCombobox].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), rectX));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            else if (iSelected == 4)
            {
                // Same as for 1, using button index 3's left offset.
                rectX = (Canvas.GetLeft(rbbtnColorBar[3]) + 16) / 140;
                linearBrush[iSelectedCombobox].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), rectX));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            else if (iSelected == 5)
            {
                // Same as for 1, using button index 4's left offset.
                rectX = (Canvas.GetLeft(rbbtnColorBar[4]) + 16) / 140;
                linearBrush[iSelectedCombobox].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), rectX));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            else if (iSelected == 6)
            {
                // Same as for 1, using button index 5's left offset.
                rectX = (Canvas.GetLeft(rbbtnColorBar[5]) + 16) / 140;
                linearBrush[iSelectedCombobox].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), rectX));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
            else if (iSelected == 7)
            {
                // Same as for 1, using button index 6's left offset. A button at left 124 puts its
                // stop at offset 1.0, the right end of the gradient.
                rectX = (Canvas.GetLeft(rbbtnColorBar[6]) + 16) / 140;
                linearBrush[iSelectedCombobox].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), rectX));
                rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[iSelectedCombobox];
            }
        }
    }
}
