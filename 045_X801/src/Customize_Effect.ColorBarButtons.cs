/*
 * Builds the colour-bar radio buttons on the ripple pattern canvas and handles a press on one of
 * the seven wave pattern colour-bar buttons. CreateRadioBtn_Ripple takes a layout number, places a
 * matching set of buttons from rbbtnColorBar_Ripple at fixed positions with fixed colours, and
 * records in count how many it placed. PreviewMouseDown unchecks the wave buttons and copies the
 * pressed button's colour into its row of m_setting.SeparateColor. It then feeds that colour to
 * the HSL parameters and the R, G and B input controls, and enables or disables the saturation
 * slider and colour picker to suit it. Both methods work on fields shared across this partial
 * class, such as count and iSelectedRadiobtn.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Media.Effects;
using MessageBox = System.Windows.MessageBox;
using System.Security.Principal;

using System.Windows.Threading;

namespace X801
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Lays out 1, 2, 3, 4 or 7 ripple colour buttons for iNum 0, 1, 2, 3 or 4. Any other iNum
        /// matches no case, so nothing is added and count stays 0. The buttons are taken from the
        /// rbbtnColorBar_Ripple array rather than created here, so that array must already hold
        /// built buttons, at least seven of them for iNum 4. Colours and positions are fixed per
        /// case; the bColorR, bColorG and bColorB arguments do not change them.
        /// </summary>
        private void CreateRadioBtn_Ripple(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            // Any exception is logged and swallowed. Buttons finished before the failure keep
            // their settings and stay on the canvas, and count holds how many were finished.
            try
            {
                // Reset first so that count only reflects buttons placed by this call; after a
                // full run it equals the number of buttons in the chosen layout.
                count = 0;
                switch (iNum)
                {
                    // One button, placed 40 units from the canvas's left edge and painted pure
                    // red.
                    case 0:
                        rbbtnColorBar_Ripple[0].Visibility = Visibility.Visible;
                        // FindResource throws if the key cannot be found, which lands in the catch
                        // below. The as cast yields null if the resource is not a Style.
                        rbbtnColorBar_Ripple[0].Style = FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[0].Height = 20;
                        rbbtnColorBar_Ripple[0].Width = 15;
                        // Only the horizontal offset is set, so the vertical position comes from
                        // the canvas's default or the style.
                        Canvas.SetLeft(rbbtnColorBar_Ripple[0], 40);
                        rbbtnColorBar_Ripple[0].Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        // OnChecked and PreviewMouseDown_Ripple are the handlers for every button
                        // in every layout; the press handler runs on the tunnelling preview event,
                        // ahead of the button's own mouse handling.
                        rbbtnColorBar_Ripple[0].Checked += OnChecked;
                        rbbtnColorBar_Ripple[0].PreviewMouseDown += PreviewMouseDown_Ripple;
                        // A WPF element can have only one parent, so this Add throws if the button
                        // is already a child of a panel; the exception goes to the catch.
                        PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[0]);
                        count = 1;
                        break;
                    // Two buttons at 20 + i * 80, giving left offsets 20 and 100, coloured red and
                    // dark green.
                    case 1:
                        for (int i = 0; i < 2; i++)
                        {
                            rbbtnColorBar_Ripple[i].Visibility = Visibility.Visible;
                            rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[i].Height = 20;
                            rbbtnColorBar_Ripple[i].Width = 15;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[i], 20 + i * 80);
                            if (i == 0)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                            else if (i == 1)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(3, 94, 22));

                            rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;

                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);
                            // Set inside the loop rather than after it, so a throw part way
                            // through leaves count at the number of buttons actually placed; a
                            // clean run ends at 2.
                            count = i + 1;
                        }
                        break;
                    // Three buttons at 10 + i * 55, giving left offsets 10, 65 and 120, coloured
                    // blue, red and yellow.
                    case 2:
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar_Ripple[i].Visibility = Visibility.Visible;
                            rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[i].Height = 20;
                            rbbtnColorBar_Ripple[i].Width = 15;
                            // With width 15, the last button's right edge lands at 120 + 15 = 135.
                            Canvas.SetLeft(rbbtnColorBar_Ripple[i], 10 + i * 55);

                            if (i == 0)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(13, 0, 175));
                            else if (i == 1)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(255, 4, 0));
                            else if (i == 2)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(255, 248, 0));

                            rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;

                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);
                            count = i + 1;
                        }
                        break;
                    // Four buttons at i * 41, giving left offsets 0, 41, 82 and 123; the last
                    // right edge is at 123 + 15 = 138.
                    case 3:
                        for (int i = 0; i < 4; i++)
                        {
                            rbbtnColorBar_Ripple[i].Visibility = Visibility.Visible;
                            rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[i].Height = 20;
                            rbbtnColorBar_Ripple[i].Width = 15;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[i], i * 41);

                            if (i == 0)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(249, 230, 0));
                            else if (i == 1)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(112, 25, 107));
                            else if (i == 2)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(251, 124, 1));
                            else if (i == 3)
                                rbbtnColorBar_Ripple[i].Background = new SolidColorBrush(Color.FromRgb(0, 40, 116));

                            rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;

                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);
                            count = i + 1;
                        }
                        break;
                    // Seven buttons, the largest layout, so rbbtnColorBar_Ripple needs indexes 0
                    // to 6.
                    case 4:
                        for (int i = 0; i < 7; i++)
                        {
                            rbbtnColorBar_Ripple[i].Visibility = Visibility.Visible;
                            rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[i].Height = 20;
                            rbbtnColorBar_Ripple[i].Width = 15;
                            // The step is a double just under 21.8, so the offsets run about 0,
                            // 21.8, 43.6 and on to about 130.8 for i = 6, whose right edge sits
                            // near 145.8.
                            Canvas.SetLeft(rbbtnColorBar_Ripple[i], i * 21.799999999999997);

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

                            rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;

                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);
                            // A clean run of this loop ends with count at 7.
                            count = i + 1;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Only the exception message goes to the debug output, not the stack trace, and
                // the method then returns normally.
                OutputDebugString("[Bribetor][Lighting][CreaterbBtn_Ripple] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Handles a press on one of the seven wave colour-bar buttons. It first clears every wave
        /// button, then finds which button was pressed by reference comparison against
        /// rbbtnColorBar[0] to [6]. It loads that button's colour into the matching SeparateColor
        /// row, the HSL parameters and the RGB input controls, then sets whether saturation and the
        /// colour picker can be used. A sender that matches none of the seven only gets the
        /// clearing step.
        /// </summary>
        void PreviewMouseDown(Object sender, MouseButtonEventArgs e)
        {
            // The bound comes from the wave canvas's child count, not from the array length. The
            // canvas must therefore hold no more children than rbbtnColorBar has entries, or the
            // index runs past the array.
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                rbbtnColorBar[i].IsChecked = false;
            }

            // Local scratch space; each branch writes only the slot for its own button, and
            // nothing here is kept after the handler returns.
            Color[] c = new Color[7];
            // The explicit cast throws InvalidCastException if the sender is not a RadioButton.
            // Nothing in this method catches it, unlike CreateRadioBtn_Ripple.
            if ((RadioButton)sender == rbbtnColorBar[0])
            {
                // The selection number is one-based: array index 0 maps to 1 and index 6 maps to
                // 7.
                iSelectedRadiobtn = 1;
                // slideLimit receives the pressed button's left offset on the canvas together with
                // its one-based number.
                slideLimit(Canvas.GetLeft(rbbtnColorBar[0]), iSelectedRadiobtn);
                Brush brushTemp = rbbtnColorBar[0].Background;
                // For a brush that is not a SolidColorBrush, this block is skipped. The
                // SeparateColor row then keeps its earlier values, and those old values are used
                // to repaint the button below.
                if (brushTemp is SolidColorBrush)
                {
                    // The colour goes to its hex text form and is parsed straight back by
                    // ColorConverter, so c[0] ends up equal to the brush colour.
                    string sBrush = ((SolidColorBrush)brushTemp).Color.ToString();
                    c[0] = (Color)ColorConverter.ConvertFromString(sBrush);
                    // Row 0 belongs to button 0; columns 0, 1 and 2 hold R, G and B. The alpha
                    // channel is not stored.
                    m_setting.SeparateColor[0, 0] = Convert.ToByte(c[0].R);
                    m_setting.SeparateColor[0, 1] = Convert.ToByte(c[0].G);
                    m_setting.SeparateColor[0, 2] = Convert.ToByte(c[0].B);
                }

                // The HSL parameters are refreshed from the stored RGB before the R, G and B
                // controls receive their new values.
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[0, 0]), Convert.ToInt32(m_setting.SeparateColor[0, 1]), Convert.ToInt32(m_setting.SeparateColor[0, 2]));

                // Color.FromRgb always sets alpha to 255, so a brush of #80FF0000 comes back as
                // opaque #FFFF0000.
                rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[0, 0]), Convert.ToByte(m_setting.SeparateColor[0, 1]), Convert.ToByte(m_setting.SeparateColor[0, 2])));

                // The flag is set only on the R control; the G and B controls receive their values
                // without it being set on them here.
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[0, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[0, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[0, 2]));

                // Pure white or pure black turns off both the saturation slider and the colour
                // picker. For example, 255,255,255 and 0,0,0 both take this branch.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || ((ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0)))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    // A grey with R, G and B all equal, such as 128,128,128, keeps the saturation
                    // slider on but turns off the picker and hides its circle. Any colour with a
                    // channel that differs, such as 255,0,0, turns the picker on and shows the
                    // circle.
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

            }
            else if ((RadioButton)sender == rbbtnColorBar[1])
            {
                // Button 1 maps to selection number 2 and to row 1 of SeparateColor; the rest of
                // the branch follows the same steps as for button 0.
                iSelectedRadiobtn = 2;
                slideLimit(Canvas.GetLeft(rbbtnColorBar[1]), iSelectedRadiobtn);
                Brush brushTemp = rbbtnColorBar[1].Background;
                if (brushTemp is SolidColorBrush)
                {
                    string sBrush = ((SolidColorBrush)brushTemp).Color.ToString();
                    // Only c[1] is written on this path; the other six slots stay at their default
                    // value.
                    c[1] = (Color)ColorConverter.ConvertFromString(sBrush);
                    m_setting.SeparateColor[1, 0] = Convert.ToByte(c[1].R);
                    m_setting.SeparateColor[1, 1] = Convert.ToByte(c[1].G);
                    m_setting.SeparateColor[1, 2] = Convert.ToByte(c[1].B);
                }

                // The HSL update reads from SeparateColor, not from c[1]. For a non-solid brush it
                // therefore uses whatever row 1 held before the press.
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[1, 0]), Convert.ToInt32(m_setting.SeparateColor[1, 1]), Convert.ToInt32(m_setting.SeparateColor[1, 2]));

                rbbtnColorBar[1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[1, 0]), Convert.ToByte(m_setting.SeparateColor[1, 1]), Convert.ToByte(m_setting.SeparateColor[1, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[1, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[1, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[1, 2]));

                // For example, a stored colour of 40,40,40 is neither white nor black, so the
                // slider is enabled, but equal channels then turn off the picker.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || ((ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0)))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

            }
            else if ((RadioButton)sender == rbbtnColorBar[2])
            {
                // Button 2 maps to selection number 3 and row 2; a stored colour of 13,0,175 would
                // enable both the slider and the picker.
                iSelectedRadiobtn = 3;
                slideLimit(Canvas.GetLeft(rbbtnColorBar[2]), iSelectedRadiobtn);
                Brush brushTemp = rbbtnColorBar[2].Background;
                if (brushTemp is SolidColorBrush)
                {
                    string sBrush = ((SolidColorBrush)brushTemp).Color.ToString();
                    c[2] = (Color)ColorConverter.ConvertFromString(sBrush);
                    m_setting.SeparateColor[2, 0] = Convert.ToByte(c[2].R);
                    m_setting.SeparateColor[2, 1] = Convert.ToByte(c[2].G);
                    m_setting.SeparateColor[2, 2] = Convert.ToByte(c[2].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[2, 0]), Convert.ToInt32(m_setting.SeparateColor[2, 1]), Convert.ToInt32(m_setting.SeparateColor[2, 2]));

                // The repaint replaces the brush with a new SolidColorBrush even when the colour
                // is unchanged, so the button always ends this branch with an opaque solid brush.
                rbbtnColorBar[2].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[2, 0]), Convert.ToByte(m_setting.SeparateColor[2, 1]), Convert.ToByte(m_setting.SeparateColor[2, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[2, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[2, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[2, 2]));

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || ((ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0)))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

            }
            else if ((RadioButton)sender == rbbtnColorBar[3])
            {
                // Button 3 maps to selection number 4 and row 3 of SeparateColor.
                iSelectedRadiobtn = 4;
                slideLimit(Canvas.GetLeft(rbbtnColorBar[3]), iSelectedRadiobtn);
                Brush brushTemp = rbbtnColorBar[3].Background;
                if (brushTemp is SolidColorBrush)
                {
                    string sBrush = ((SolidColorBrush)brushTemp).Color.ToString();
                    c[3] = (Color)ColorConverter.ConvertFromString(sBrush);
                    m_setting.SeparateColor[3, 0] = Convert.ToByte(c[3].R);
                    m_setting.SeparateColor[3, 1] = Convert.ToByte(c[3].G);
                    m_setting.SeparateColor[3, 2] = Convert.ToByte(c[3].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[3, 0]), Convert.ToInt32(m_setting.SeparateColor[3, 1]), Convert.ToInt32(m_setting.SeparateColor[3, 2]));

                rbbtnColorBar[3].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[3, 0]), Convert.ToByte(m_setting.SeparateColor[3, 1]), Convert.ToByte(m_setting.SeparateColor[3, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[3, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[3, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[3, 2]));

                // The three checks read the values back from the input controls rather than from
                // SeparateColor, so they test what the controls hold after setValue.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || ((ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0)))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

            }
            else if ((RadioButton)sender == rbbtnColorBar[4])
            {
                // Button 4 maps to selection number 5 and row 4 of SeparateColor.
                iSelectedRadiobtn = 5;
                slideLimit(Canvas.GetLeft(rbbtnColorBar[4]), iSelectedRadiobtn);
                Brush brushTemp = rbbtnColorBar[4].Background;
                if (brushTemp is SolidColorBrush)
                {
                    string sBrush = ((SolidColorBrush)brushTemp).Color.ToString();
                    c[4] = (Color)ColorConverter.ConvertFromString(sBrush);
                    m_setting.SeparateColor[4, 0] = Convert.ToByte(c[4].R);
                    m_setting.SeparateColor[4, 1] = Convert.ToByte(c[4].G);
                    m_setting.SeparateColor[4, 2] = Convert.ToByte(c[4].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[4, 0]), Convert.ToInt32(m_setting.SeparateColor[4, 1]), Convert.ToInt32(m_setting.SeparateColor[4, 2]));

                // Row 4's stored RGB becomes the button's background, so the button and the
                // settings show the same colour after the press.
                rbbtnColorBar[4].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[4, 0]), Convert.ToByte(m_setting.SeparateColor[4, 1]), Convert.ToByte(m_setting.SeparateColor[4, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[4, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[4, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[4, 2]));

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || ((ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0)))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

            }
            else if ((RadioButton)sender == rbbtnColorBar[5])
            {
                // Button 5 maps to selection number 6 and row 5 of SeparateColor.
                iSelectedRadiobtn = 6;
                slideLimit(Canvas.GetLeft(rbbtnColorBar[5]), iSelectedRadiobtn);
                Brush brushTemp = rbbtnColorBar[5].Background;
                if (brushTemp is SolidColorBrush)
                {
                    string sBrush = ((SolidColorBrush)brushTemp).Color.ToString();
                    c[5] = (Color)ColorConverter.ConvertFromString(sBrush);
                    m_setting.SeparateColor[5, 0] = Convert.ToByte(c[5].R);
                    m_setting.SeparateColor[5, 1] = Convert.ToByte(c[5].G);
                    m_setting.SeparateColor[5, 2] = Convert.ToByte(c[5].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[5, 0]), Convert.ToInt32(m_setting.SeparateColor[5, 1]), Convert.ToInt32(m_setting.SeparateColor[5, 2]));

                rbbtnColorBar[5].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[5, 0]), Convert.ToByte(m_setting.SeparateColor[5, 1]), Convert.ToByte(m_setting.SeparateColor[5, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[5, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[5, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[5, 2]));

                // For example, 0,0,0 stored in row 5 disables the slider and the picker and hides
                // the picker's circle.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || ((ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0)))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
            else if ((RadioButton)sender == rbbtnColorBar[6])
            {
                // Button 6 is the last of the seven, so it maps to selection number 7 and row 6,
                // the highest row this handler writes.
                iSelectedRadiobtn = 7;
                slideLimit(Canvas.GetLeft(rbbtnColorBar[6]), iSelectedRadiobtn);
                Brush brushTemp = rbbtnColorBar[6].Background;
                if (brushTemp is SolidColorBrush)
                {
                    string sBrush = ((SolidColorBrush)brushTemp).Color.ToString();
                    c[6] = (Color)ColorConverter.ConvertFromString(sBrush);
                    m_setting.SeparateColor[6, 0] = Convert.ToByte(c[6].R);
                    m_setting.SeparateColor[6, 1] = Convert.ToByte(c[6].G);
                    m_setting.SeparateColor[6, 2] = Convert.ToByte(c[6].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[6, 0]), Convert.ToInt32(m_setting.SeparateColor[6, 1]), Convert.ToInt32(m_setting.SeparateColor[6, 2]));

                rbbtnColorBar[6].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[6, 0]), Convert.ToByte(m_setting.SeparateColor[6, 1]), Convert.ToByte(m_setting.SeparateColor[6, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[6, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[6, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[6, 2]));

                // For example, a stored colour of 255,20,0 has unequal channels and is not black
                // or white, so the slider and the picker are both enabled and the circle is shown.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || ((ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0)))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }
    }

}
