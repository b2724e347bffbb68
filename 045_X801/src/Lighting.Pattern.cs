using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace X801
{
    // The Wave/Ripple colour-bar editing of the Lighting page (its pieces wire these handlers in CreateRadioBtn,
    // ColorPattern_LoadProfile and call them from the pattern colour code): the same members as Customize_Effect's
    // ColorBarStops, ColorBarSlide, ColorBarButtons and RippleBrush pieces, which work on this page's own controls
    // and m_setting.
    public partial class Lighting : UserControl
    {
        //拖曳時
        void PreviewMouseDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                rbbtnColorBar_Ripple[i].IsChecked = false;
            }

            Color[] clrcolor = new Color[7];
            Brush radioBackground;
            if (sender == rbbtnColorBar_Ripple[0])
            {
                iSelectedRadiobtn = 1;
                slideLimit_Ripple(Canvas.GetLeft(rbbtnColorBar_Ripple[0]), iSelectedRadiobtn);
                radioBackground = rbbtnColorBar_Ripple[0].Background;
                if (radioBackground is SolidColorBrush)
                {
                    string colorcode = ((SolidColorBrush)radioBackground).Color.ToString();
                    clrcolor[0] = (Color)ColorConverter.ConvertFromString(colorcode);
                    m_setting.SeparateColor_Ripple[0, 0] = Convert.ToByte(clrcolor[0].R);
                    m_setting.SeparateColor_Ripple[0, 1] = Convert.ToByte(clrcolor[0].G);
                    m_setting.SeparateColor_Ripple[0, 2] = Convert.ToByte(clrcolor[0].B);
                }
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 0]),
                                        Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 1]),
                                        Convert.ToInt32(m_setting.SeparateColor_Ripple[0, 2]));

                rbbtnColorBar_Ripple[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]),
                                                                              Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2])));
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2]));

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
            else if (sender == rbbtnColorBar_Ripple[1])
            {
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
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]));
                ucColorG_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]));
                ucColorB_Ripple.setValue(Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2]));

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
        void OnChecked(object sender, RoutedEventArgs e)
        {
        }
        bool AddPositionCheck(int iSelected)
        {
            bool bDopositionAdd = false;
            bool bLessPosition = false;
            double dLimit = 0;
            double dCombineposition;
            double[] dPosition = new double[7];
            int iInsertIndex = 1;

#region add coursor position check  変更
            dCombineposition = Canvas.GetLeft(rbbtnColorBar[iSelected - 1]);
            dLimit = 140;
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                if (i == iSelected - 1)
                    continue;

                dPosition[i] = 0;
                dPosition[i] = Canvas.GetLeft(rbbtnColorBar[i]);

                if (dPosition[i] > dCombineposition)
                {
                    bLessPosition = true;
                    if (dPosition[i] - dCombineposition < dLimit)
                    {
                        dLimit = dPosition[i] - dCombineposition;
                        iInsertIndex = i;
                    }
                }
            }

            if (!bLessPosition)
            {
                bLessPosition = true;
                dLimit -= dCombineposition;
            }

            if (!bLessPosition)
                dLimit = 32;

            if (dLimit > 31)
                bDopositionAdd = true;
            else
                bDopositionAdd = false;
#endregion

            return bDopositionAdd;
        }

        bool AddPositionCheck_Ripple(int iSelected)
        {
            bool bDopositionAdd = false;
            bool bLessPosition = false;
            double dLimit = 0;
            double dCombineposition;
            double[] dPosition = new double[7];
            int iInsertIndex = 1;

            #region add coursor position check  変更
            dCombineposition = Canvas.GetLeft(rbbtnColorBar_Ripple[iSelected - 1]);
            dLimit = 140;
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                if (i == iSelected - 1)
                    continue;

                dPosition[i] = 0;
                dPosition[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);

                if (dPosition[i] > dCombineposition)
                {
                    bLessPosition = true;
                    if (dPosition[i] - dCombineposition < dLimit)
                    {
                        dLimit = dPosition[i] - dCombineposition;
                        iInsertIndex = i;
                    }
                }
            }

            if (!bLessPosition)
            {
                bLessPosition = true;
                dLimit -= dCombineposition;
            }

            if (!bLessPosition)
                dLimit = 32;

            if (dLimit > 31)
                bDopositionAdd = true;
            else
                bDopositionAdd = false;
            #endregion

            return bDopositionAdd;
        }


        void lineGradientBrush(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            double dOffset = 0;

            switch (iSelected)
            {
                case 1:
                    {
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[0]) + 16 + 8) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];


                        SaveColorSliderInfo(count, bColorR, bColorG, bColorB, dOffset);
                        break;
                    }
                case 2:
                    {
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[1]) + 16 + 8) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];

                        break;
                    }
                case 3:
                    {
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[2]) + 16) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        break;
                    }
                case 4:
                    {
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[3]) + 16) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        break;
                    }
                case 5:
                    {
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[4]) + 16) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        break;
                    }
                case 6:
                    {
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[5]) + 16) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        break;
                    }
                case 7:
                    {
                        dOffset = (Canvas.GetLeft(rbbtnColorBar[6]) + 16) / 140;
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dOffset));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        break;
                    }
            }
        }


        void lineGradientBrush_Ripple(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            double dColorProporty = 0;

            // 0
            if (iSelected == 1)
            {
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[0]) + 16 + 8) / 140;  // Visual Studio 的固定邊距 -> 一格 8 Pixel

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值

                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;

                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];

                SaveColorSliderInfo(count, bColorR, bColorG, bColorB, dColorProporty);
            }
            if (iSelected == 2)
            {
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[1]) + 16 + 8) / 140;

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            // 2
            if (iSelected == 3)
            {
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[2]) + 16) / 140;

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            // 3
            if (iSelected == 4)
            {
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[3]) + 16) / 140;  

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            // 4
            if (iSelected == 5)
            {
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[4]) + 16) / 140;

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            // 5
            if (iSelected == 6)
            {
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[5]) + 16) / 140;

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            // 6
            if (iSelected == 7)
            {
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[6]) + 16) / 140;                

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }
        }

        // Wave - 2/4

        void slideLimit(double dTarget, int iRadioSelected)
        {
            m_bMoveFlag = true;
            double[] dLeftPiont = new double[] { -99, -99, -99, -99, -99, -99, -99 };
            double[] dRightPiont = new double[] { -99, -99, -99, -99, -99, -99, -99 };

            double dLeft, dRight;
           
            iLeftBorder = -2;
            iRightBorder = -2;

            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                if (Canvas.GetLeft(rbbtnColorBar[i]) > dTarget)
                    dRightPiont[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                else
                    dLeftPiont[i] = Canvas.GetLeft(rbbtnColorBar[i]);
            }
            
            if (iRadioSelected == 1)
                dLeftPiont[0] = -99;
            if (iRadioSelected == 2)
                dLeftPiont[1] = -99;
            if (iRadioSelected == 3)
                dLeftPiont[2] = -99;

            if (iRadioSelected == 4)
                dLeftPiont[3] = -99;
            if (iRadioSelected == 5)
                dLeftPiont[4] = -99;
            if (iRadioSelected == 6)
                dLeftPiont[5] = -99;
            if (iRadioSelected == 7)
                dLeftPiont[6] = -99;

            dRight = 140;
            dLeft = 140;

            if (rbbtnColorBar.Count > 7)  // rbbtnColorBar 會自動多出一項 = 7
                rbbtnColorBar.RemoveAt(7);

            for (int i = 0; i < rbbtnColorBar.Count; i++)
            {
                if ((Math.Abs(dRightPiont[i] - dTarget) < dRight) && (dRightPiont[i] > -1))
                {
                    dRight = Math.Abs(dRightPiont[i] - dTarget);
                    iRightBorder = i;
                }
                else if (iRightBorder < -1)
                {
                    iRightBorder = -99;
                }

                if ((Math.Abs(dLeftPiont[i] - dTarget) < dLeft) && (dLeftPiont[i] > -1))
                {
                    dLeft = Math.Abs(dLeftPiont[i] - dTarget);
                    iLeftBorder = i;
                }
                else if (iLeftBorder < -1)
                {
                    iLeftBorder = -99;
                }
            }
        }

        // Wave - 4/4

        void slideLimit_Ripple(double dTarget, int iRadioSelected)
        {
            m_bMoveFlag = true;
            double[] dLeftPiont = new double[] { -99, -99, -99, -99, -99, -99, -99 };
            double[] dRightPiont = new double[] { -99, -99, -99, -99, -99, -99, -99 };

            double dLeft, dRight;

            iLeftBorder = -2;
            iRightBorder = -2;

            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                if (Canvas.GetLeft(rbbtnColorBar_Ripple[i]) > dTarget)
                    dRightPiont[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                else
                    dLeftPiont[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
            }

            if (iRadioSelected == 1)
                dLeftPiont[0] = -99;
            if (iRadioSelected == 2)
                dLeftPiont[1] = -99;
            if (iRadioSelected == 3)
                dLeftPiont[2] = -99;

            if (iRadioSelected == 4)
                dLeftPiont[3] = -99;
            if (iRadioSelected == 5)
                dLeftPiont[4] = -99;
            if (iRadioSelected == 6)
                dLeftPiont[5] = -99;
            if (iRadioSelected == 7)
                dLeftPiont[6] = -99;

            dRight = 140;
            dLeft = 140;

            if (rbbtnColorBar_Ripple.Count > 7)  // rbbtnColorBar 會自動多出一項 = 7
                rbbtnColorBar_Ripple.RemoveAt(7);

            for (int i = 0; i < rbbtnColorBar_Ripple.Count; i++)
            {
                if ((Math.Abs(dRightPiont[i] - dTarget) < dRight) && (dRightPiont[i] > -1))
                {
                    dRight = Math.Abs(dRightPiont[i] - dTarget);
                    iRightBorder = i;
                }
                else if (iRightBorder < -1)
                {
                    iRightBorder = -99;
                }

                if ((Math.Abs(dLeftPiont[i] - dTarget) < dLeft) && (dLeftPiont[i] > -1))
                {
                    dLeft = Math.Abs(dLeftPiont[i] - dTarget);
                    iLeftBorder = i;
                }
                else if (iLeftBorder < -1)
                {
                    iLeftBorder = -99;
                }
            }
        }

        private void SaveColorSliderInfo(int iIndex, byte bColorR, byte bColorG, byte bColorB, double dColorproporty)
        {
            for (int i = iIndex; i < 7; i++)
            {
                StructLineBrush[i].dproporty = -1;
            }

            if (iSelectedCombobox == 0)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0;
            }
            if (iSelectedCombobox == 1)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0.5;

                StructLineBrush[1].bColorR = 10;
                StructLineBrush[1].bColorG = 255;
                StructLineBrush[1].bColorB = 240;
                StructLineBrush[1].dproporty = 1;

                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
            if (iSelectedCombobox == 2)
            {
                StructLineBrush[0].bColorR = 100;
                StructLineBrush[0].bColorG = 25;
                StructLineBrush[0].bColorB = 255;
                StructLineBrush[0].dproporty = 0;

                StructLineBrush[1].bColorR = 235;
                StructLineBrush[1].bColorG = 70;
                StructLineBrush[1].bColorB = 0;
                StructLineBrush[1].dproporty = 0.28;

                StructLineBrush[2].bColorR = 80;
                StructLineBrush[2].bColorG = 25;
                StructLineBrush[2].bColorB = 255;
                StructLineBrush[2].dproporty = 1;

                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
            if (iSelectedCombobox == 3)
            {
                StructLineBrush[0].bColorR = 10;
                StructLineBrush[0].bColorG = 10;
                StructLineBrush[0].bColorB = 240;
                StructLineBrush[0].dproporty = 0;

                StructLineBrush[1].bColorR = 235;
                StructLineBrush[1].bColorG = 10;
                StructLineBrush[1].bColorB = 210;
                StructLineBrush[1].dproporty = 0.26;

                StructLineBrush[2].bColorR = 235;
                StructLineBrush[2].bColorG = 200;
                StructLineBrush[2].bColorB = 100;
                StructLineBrush[2].dproporty = 0.48;

                StructLineBrush[3].bColorR = 70;
                StructLineBrush[3].bColorG = 25;
                StructLineBrush[3].bColorB = 255;
                StructLineBrush[3].dproporty = 1;

                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
            if (iSelectedCombobox == 4)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0;

                StructLineBrush[1].bColorR = 255;
                StructLineBrush[1].bColorG = 0;
                StructLineBrush[1].bColorB = 255;
                StructLineBrush[1].dproporty = 0.17;

                StructLineBrush[2].bColorR = 0;
                StructLineBrush[2].bColorG = 0;
                StructLineBrush[2].bColorB = 255;
                StructLineBrush[2].dproporty = 0.34;

                StructLineBrush[3].bColorR = 0;
                StructLineBrush[3].bColorG = 255;
                StructLineBrush[3].bColorB = 255;
                StructLineBrush[3].dproporty = 0.51;

                StructLineBrush[4].bColorR = 0;
                StructLineBrush[4].bColorG = 255;
                StructLineBrush[4].bColorB = 0;
                StructLineBrush[4].dproporty = 0.68;

                StructLineBrush[5].bColorR = 255;
                StructLineBrush[5].bColorG = 255;
                StructLineBrush[5].bColorB = 0;
                StructLineBrush[5].dproporty = 0.85;

                StructLineBrush[6].bColorR = 255;
                StructLineBrush[6].bColorG = 0;
                StructLineBrush[6].bColorB = 0;
                StructLineBrush[6].dproporty = 1;


                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
        }

        void LineBrushSlider()
        {
            Color[] gradientcolor;
            double[] proportion;
            
            for (int i = 0; i < linearBrush.Length; i++)
                    linearBrush[iSelectedCombobox] = new LinearGradientBrush();

            gradientcolor = new Color[7];
            proportion = new double[7];

            if (PatternWaveCanvas.Children.Count > 0)
            {
                for (int a = 0; a < PatternWaveCanvas.Children.Count; a++)
                {
                    proportion[a] = Canvas.GetLeft(rbbtnColorBar[a]);

                    var brush = rbbtnColorBar[a].Background;

                    if (brush is SolidColorBrush)
                    {
                        Color color = ((SolidColorBrush)brush).Color;
                        String gg = color.ToString();

                        gradientcolor[a] = (Color)ColorConverter.ConvertFromString(gg);
                    }
                }

                switch (PatternWaveCanvas.Children.Count)
                {
                    case 1:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 2:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[1].R), Convert.ToByte(gradientcolor[1].G), Convert.ToByte(gradientcolor[1].B)), (proportion[1] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 3:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[1].R), Convert.ToByte(gradientcolor[1].G), Convert.ToByte(gradientcolor[1].B)), (proportion[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[2].R), Convert.ToByte(gradientcolor[2].G), Convert.ToByte(gradientcolor[2].B)), (proportion[2] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 4:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[1].R), Convert.ToByte(gradientcolor[1].G), Convert.ToByte(gradientcolor[1].B)), (proportion[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[2].R), Convert.ToByte(gradientcolor[2].G), Convert.ToByte(gradientcolor[2].B)), (proportion[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[3].R), Convert.ToByte(gradientcolor[3].G), Convert.ToByte(gradientcolor[3].B)), (proportion[3] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 5:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[1].R), Convert.ToByte(gradientcolor[1].G), Convert.ToByte(gradientcolor[1].B)), (proportion[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[2].R), Convert.ToByte(gradientcolor[2].G), Convert.ToByte(gradientcolor[2].B)), (proportion[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[3].R), Convert.ToByte(gradientcolor[3].G), Convert.ToByte(gradientcolor[3].B)), (proportion[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[4].R), Convert.ToByte(gradientcolor[4].G), Convert.ToByte(gradientcolor[4].B)), (proportion[4] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 6:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[1].R), Convert.ToByte(gradientcolor[1].G), Convert.ToByte(gradientcolor[1].B)), (proportion[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[2].R), Convert.ToByte(gradientcolor[2].G), Convert.ToByte(gradientcolor[2].B)), (proportion[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[3].R), Convert.ToByte(gradientcolor[3].G), Convert.ToByte(gradientcolor[3].B)), (proportion[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[4].R), Convert.ToByte(gradientcolor[4].G), Convert.ToByte(gradientcolor[4].B)), (proportion[4] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[5].R), Convert.ToByte(gradientcolor[5].G), Convert.ToByte(gradientcolor[5].B)), (proportion[5] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 7:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[1].R), Convert.ToByte(gradientcolor[1].G), Convert.ToByte(gradientcolor[1].B)), (proportion[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[2].R), Convert.ToByte(gradientcolor[2].G), Convert.ToByte(gradientcolor[2].B)), (proportion[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[3].R), Convert.ToByte(gradientcolor[3].G), Convert.ToByte(gradientcolor[3].B)), (proportion[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[4].R), Convert.ToByte(gradientcolor[4].G), Convert.ToByte(gradientcolor[4].B)), (proportion[4] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[5].R), Convert.ToByte(gradientcolor[5].G), Convert.ToByte(gradientcolor[5].B)), (proportion[5] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[6].R), Convert.ToByte(gradientcolor[6].G), Convert.ToByte(gradientcolor[6].B)), (proportion[6] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;                    
                    default:
                        break;
                }
            }
        }

        void PreviewMouseDown(Object sender, MouseButtonEventArgs e)
        {
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                rbbtnColorBar[i].IsChecked = false;
            }

            Color[] c = new Color[7];
            if ((RadioButton)sender == rbbtnColorBar[0])
            {
                iSelectedRadiobtn = 1;
                slideLimit(Canvas.GetLeft(rbbtnColorBar[0]), iSelectedRadiobtn);
                Brush brushTemp = rbbtnColorBar[0].Background;
                if (brushTemp is SolidColorBrush)
                {
                    string sBrush = ((SolidColorBrush)brushTemp).Color.ToString();
                    c[0] = (Color)ColorConverter.ConvertFromString(sBrush);
                    m_setting.SeparateColor[0, 0] = Convert.ToByte(c[0].R);
                    m_setting.SeparateColor[0, 1] = Convert.ToByte(c[0].G);
                    m_setting.SeparateColor[0, 2] = Convert.ToByte(c[0].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[0, 0]), Convert.ToInt32(m_setting.SeparateColor[0, 1]), Convert.ToInt32(m_setting.SeparateColor[0, 2]));

                rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[0, 0]), Convert.ToByte(m_setting.SeparateColor[0, 1]), Convert.ToByte(m_setting.SeparateColor[0, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[0, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[0, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[0, 2]));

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
            else if ((RadioButton)sender == rbbtnColorBar[1])
            {
                iSelectedRadiobtn = 2;
                slideLimit(Canvas.GetLeft(rbbtnColorBar[1]), iSelectedRadiobtn);
                Brush brushTemp = rbbtnColorBar[1].Background;
                if (brushTemp is SolidColorBrush)
                {
                    string sBrush = ((SolidColorBrush)brushTemp).Color.ToString();
                    c[1] = (Color)ColorConverter.ConvertFromString(sBrush);
                    m_setting.SeparateColor[1, 0] = Convert.ToByte(c[1].R);
                    m_setting.SeparateColor[1, 1] = Convert.ToByte(c[1].G);
                    m_setting.SeparateColor[1, 2] = Convert.ToByte(c[1].B);
                }

                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[1, 0]), Convert.ToInt32(m_setting.SeparateColor[1, 1]), Convert.ToInt32(m_setting.SeparateColor[1, 2]));

                rbbtnColorBar[1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[1, 0]), Convert.ToByte(m_setting.SeparateColor[1, 1]), Convert.ToByte(m_setting.SeparateColor[1, 2])));

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[1, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[1, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[1, 2]));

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

        //스와치, 효과 아이템
        private void LineBrushSlider_Ripple()
        {
            for(int i = 0; i < linearBrush_Ripple.Length; i++)
            linearBrush_Ripple[0] = new LinearGradientBrush();
            Color [] color = new Color [7];
            double [] canvasLeft = new double[7];

            if (PatternRippleCanvas.Children.Count > 0)
            {

                for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
                {
                    canvasLeft[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                    var brush = rbbtnColorBar_Ripple[i].Background;

                    if (brush is SolidColorBrush)
                    {
                        string R;
                        R = ((SolidColorBrush)brush).Color.ToString();
                        color[i] = (Color)ColorConverter.ConvertFromString(R);
                    }

                }
                switch (PatternRippleCanvas.Children.Count)
                {
                    case 1:
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[0].R),
                              Convert.ToByte(color[0].G),
                              Convert.ToByte(color[0].B)), (canvasLeft[0] + 10) / 140));

                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                        break;

                    case 2:
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[0].R),
                              Convert.ToByte(color[0].G),
                              Convert.ToByte(color[0].B)), (canvasLeft[0] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[1].R),
                              Convert.ToByte(color[1].G),
                              Convert.ToByte(color[1].B)), (canvasLeft[1] + 10) / 140));

                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                        break;

                    case 3:
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[0].R),
                              Convert.ToByte(color[0].G),
                              Convert.ToByte(color[0].B)), (canvasLeft[0] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[1].R),
                              Convert.ToByte(color[1].G),
                              Convert.ToByte(color[1].B)), (canvasLeft[1] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[2].R),
                              Convert.ToByte(color[2].G),
                              Convert.ToByte(color[2].B)), (canvasLeft[2] + 10) / 140));

                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                        break;

                    case 4:
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[0].R),
                              Convert.ToByte(color[0].G),
                              Convert.ToByte(color[0].B)), (canvasLeft[0] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[1].R),
                              Convert.ToByte(color[1].G),
                              Convert.ToByte(color[1].B)), (canvasLeft[1] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[2].R),
                              Convert.ToByte(color[2].G),
                              Convert.ToByte(color[2].B)), (canvasLeft[2] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[3].R),
                              Convert.ToByte(color[3].G),
                              Convert.ToByte(color[3].B)), (canvasLeft[3] + 10) / 140));

                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                        break;

                    case 5:
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[0].R),
                              Convert.ToByte(color[0].G),
                              Convert.ToByte(color[0].B)), (canvasLeft[0] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[1].R),
                              Convert.ToByte(color[1].G),
                              Convert.ToByte(color[1].B)), (canvasLeft[1] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[2].R),
                              Convert.ToByte(color[2].G),
                              Convert.ToByte(color[2].B)), (canvasLeft[2] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[3].R),
                              Convert.ToByte(color[3].G),
                              Convert.ToByte(color[3].B)), (canvasLeft[3] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[4].R),
                              Convert.ToByte(color[4].G),
                              Convert.ToByte(color[4].B)), (canvasLeft[4] + 10) / 140));

                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                        break;

                    case 6:
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[0].R),
                              Convert.ToByte(color[0].G),
                              Convert.ToByte(color[0].B)), (canvasLeft[0] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[1].R),
                              Convert.ToByte(color[1].G),
                              Convert.ToByte(color[1].B)), (canvasLeft[1] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[2].R),
                              Convert.ToByte(color[2].G),
                              Convert.ToByte(color[2].B)), (canvasLeft[2] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[3].R),
                              Convert.ToByte(color[3].G),
                              Convert.ToByte(color[3].B)), (canvasLeft[3] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[4].R),
                              Convert.ToByte(color[4].G),
                              Convert.ToByte(color[4].B)), (canvasLeft[4] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[5].R),
                              Convert.ToByte(color[5].G),
                              Convert.ToByte(color[5].B)), (canvasLeft[5] + 10) / 140));


                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                        break;

                    case 7:
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[0].R),
                              Convert.ToByte(color[0].G),
                              Convert.ToByte(color[0].B)), (canvasLeft[0] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[1].R),
                              Convert.ToByte(color[1].G),
                              Convert.ToByte(color[1].B)), (canvasLeft[1] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[2].R),
                              Convert.ToByte(color[2].G),
                              Convert.ToByte(color[2].B)), (canvasLeft[2] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[3].R),
                              Convert.ToByte(color[3].G),
                              Convert.ToByte(color[3].B)), (canvasLeft[3] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[4].R),
                              Convert.ToByte(color[4].G),
                              Convert.ToByte(color[4].B)), (canvasLeft[4] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[5].R),
                              Convert.ToByte(color[5].G),
                              Convert.ToByte(color[5].B)), (canvasLeft[5] + 10) / 140));

                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[6].R),
                              Convert.ToByte(color[6].G),
                              Convert.ToByte(color[6].B)), (canvasLeft[6] + 10) / 140));


                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                        break;
                }
            }
            else
            {
            }
        }
    }
}
