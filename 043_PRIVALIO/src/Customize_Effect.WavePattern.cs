/*
 * Builds the wave pattern's color gradient from up to five stop buttons placed on
 * PatternWaveCanvas, each of which carries its color as its background brush. Pressing a stop
 * button makes it the current stop and copies its color into that stop's row of
 * m_setting.SeparateColor. The same press pushes the color into the R, G, B inputs and the HSL
 * parameters, and enables or dims the saturation slider and color picker to suit the color. The
 * other two methods turn button positions and colors into gradient stops on
 * linearBrush[iSelectedCombobox], which is painted on the slider template's RectSlider and on
 * RectWaveComboboxitem. LineBrushSlider rebuilds that brush from nothing, while lineGradientBrush
 * appends one stop to whatever brush is already there, so an append belongs after a rebuild.
 */
#region 命名空間參考
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
#endregion

namespace PRIVALIO
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Handles a press on a stop button by matching the sender by reference against
        /// rbbtnColorBar[0] to [4]. A sender that matches none of them still has the stop buttons
        /// unchecked, but nothing else changes.
        /// </summary>
        private void PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clears the check on each button that has a counterpart child on the canvas.
            // rbbtnColorBar must hold at least as many entries as PatternWaveCanvas has children,
            // or the indexing throws; with no children nothing is cleared.
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                rbbtnColorBar[i].IsChecked = false;
            }

            // Has five slots, one per stop, though each branch below writes only its own slot.
            Color[] cColor = new Color[5];
            if (sender == rbbtnColorBar[0])
            {
                // iSelectedRadiobtn is one-based: button 0 records 1 and button 4 records 5, which
                // are the iSelected values lineGradientBrush accepts.
                iSelectedRadiobtn = 1;
                Brush b = rbbtnColorBar[0].Background;
                // Only a solid brush carries a single color. With any other brush the stop's row
                // in SeparateColor keeps what it held before, and the rest of the branch works
                // from those stored bytes.
                if (b is SolidColorBrush)
                {
                    // The color is written as a #AARRGGBB string and parsed back, which gives the
                    // same color. Only R, G and B are stored, so alpha is dropped. Row 0 of
                    // SeparateColor is the first stop, and columns 0, 1 and 2 hold R, G and B.
                    string color = ((SolidColorBrush)b).Color.ToString();
                    cColor[0] = (Color)ColorConverter.ConvertFromString(color);
                    m_setting.SeparateColor[0, 0] = Convert.ToByte(cColor[0].R);
                    m_setting.SeparateColor[0, 1] = Convert.ToByte(cColor[0].G);
                    m_setting.SeparateColor[0, 2] = Convert.ToByte(cColor[0].B);
                }

                // Raises the color-picker flag on the shared Lighting instance before the HSL and
                // RGB inputs below are updated.
                Lighting.getInstance().m_bColorPicker = true;
                // Takes the HSL parameters from the stored bytes, not from the brush, so the HSL
                // and RGB inputs both reflect the same row.
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[0, 0]), Convert.ToInt32(m_setting.SeparateColor[0, 1]), Convert.ToInt32(m_setting.SeparateColor[0, 2]));
                // Rebuilds the button background from the stored bytes. Color.FromRgb gives a
                // fully opaque color, so a translucent background becomes opaque here.
                rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[0, 0]), Convert.ToByte(m_setting.SeparateColor[0, 1]), Convert.ToByte(m_setting.SeparateColor[0, 2])));
                // Only the R input gets this flag before its value is set. G and B are set without
                // it.
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[0, 0]));
                this.ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[0, 1]));
                this.ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[0, 2]));

                // Pure white (255,255,255) or pure black (0,0,0) disables both the saturation
                // slider and the color picker and dims the picker to 30% opacity.
                if (this.ucColorR_Wave.getValue() == 255 && this.ucColorG_Wave.getValue() == 255 && this.ucColorB_Wave.getValue() == 255
                    || this.ucColorR_Wave.getValue() == 0 && this.ucColorG_Wave.getValue() == 0 && this.ucColorB_Wave.getValue() == 0)
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    // Any other gray, such as (128,128,128), keeps saturation adjustable but
                    // disables and dims the picker. A color such as (200,40,40) enables both at
                    // full opacity.
                    if (this.ucColorR_Wave.getValue() == this.ucColorG_Wave.getValue() && this.ucColorG_Wave.getValue() == this.ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.Opacity = 1;
                    }
                }
            }
            else if (sender == rbbtnColorBar[1])
            {
                // Does the same steps as the first branch for the second button: row 1 of
                // SeparateColor and selection number 2.
                iSelectedRadiobtn = 2;
                Brush b = rbbtnColorBar[1].Background;
                if (b is SolidColorBrush)
                {
                    string color = ((SolidColorBrush)b).Color.ToString();
                    cColor[1] = (Color)ColorConverter.ConvertFromString(color);
                    m_setting.SeparateColor[1, 0] = Convert.ToByte(cColor[1].R);
                    m_setting.SeparateColor[1, 1] = Convert.ToByte(cColor[1].G);
                    m_setting.SeparateColor[1, 2] = Convert.ToByte(cColor[1].B);
                }
                Lighting.getInstance().m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[1, 0]), Convert.ToInt32(m_setting.SeparateColor[1, 1]), Convert.ToInt32(m_setting.SeparateColor[1, 2]));
                rbbtnColorBar[1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[1, 0]), Convert.ToByte(m_setting.SeparateColor[1, 1]), Convert.ToByte(m_setting.SeparateColor[1, 2])));
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[1, 0]));
                this.ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[1, 1]));
                this.ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[1, 2]));

                if (this.ucColorR_Wave.getValue() == 255 && this.ucColorG_Wave.getValue() == 255 && this.ucColorB_Wave.getValue() == 255
                    || this.ucColorR_Wave.getValue() == 0 && this.ucColorG_Wave.getValue() == 0 && this.ucColorB_Wave.getValue() == 0)
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (this.ucColorR_Wave.getValue() == this.ucColorG_Wave.getValue() && this.ucColorG_Wave.getValue() == this.ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.Opacity = 1;
                    }
                }
            }
            else if (sender == rbbtnColorBar[2])
            {
                // Does the same steps for the third button: row 2 of SeparateColor and selection
                // number 3.
                iSelectedRadiobtn = 3;
                Brush b = rbbtnColorBar[2].Background;
                if (b is SolidColorBrush)
                {
                    string color = ((SolidColorBrush)b).Color.ToString();
                    cColor[2] = (Color)ColorConverter.ConvertFromString(color);
                    m_setting.SeparateColor[2, 0] = Convert.ToByte(cColor[2].R);
                    m_setting.SeparateColor[2, 1] = Convert.ToByte(cColor[2].G);
                    m_setting.SeparateColor[2, 2] = Convert.ToByte(cColor[2].B);
                }
                Lighting.getInstance().m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[2, 0]), Convert.ToInt32(m_setting.SeparateColor[2, 1]), Convert.ToInt32(m_setting.SeparateColor[2, 2]));
                rbbtnColorBar[2].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[2, 0]), Convert.ToByte(m_setting.SeparateColor[2, 1]), Convert.ToByte(m_setting.SeparateColor[2, 2])));
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[2, 0]));
                this.ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[2, 1]));
                this.ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[2, 2]));

                if (this.ucColorR_Wave.getValue() == 255 && this.ucColorG_Wave.getValue() == 255 && this.ucColorB_Wave.getValue() == 255
                    || this.ucColorR_Wave.getValue() == 0 && this.ucColorG_Wave.getValue() == 0 && this.ucColorB_Wave.getValue() == 0)
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (this.ucColorR_Wave.getValue() == this.ucColorG_Wave.getValue() && this.ucColorG_Wave.getValue() == this.ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.Opacity = 1;
                    }
                }
            }
            else if (sender == rbbtnColorBar[3])
            {
                // Does the same steps for the fourth button: row 3 of SeparateColor and selection
                // number 4.
                iSelectedRadiobtn = 4;
                Brush b = rbbtnColorBar[3].Background;
                if (b is SolidColorBrush)
                {
                    string color = ((SolidColorBrush)b).Color.ToString();
                    cColor[3] = (Color)ColorConverter.ConvertFromString(color);
                    m_setting.SeparateColor[3, 0] = Convert.ToByte(cColor[3].R);
                    m_setting.SeparateColor[3, 1] = Convert.ToByte(cColor[3].G);
                    m_setting.SeparateColor[3, 2] = Convert.ToByte(cColor[3].B);
                }
                Lighting.getInstance().m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[3, 0]), Convert.ToInt32(m_setting.SeparateColor[3, 1]), Convert.ToInt32(m_setting.SeparateColor[3, 2]));
                rbbtnColorBar[3].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[3, 0]), Convert.ToByte(m_setting.SeparateColor[3, 1]), Convert.ToByte(m_setting.SeparateColor[3, 2])));
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[3, 0]));
                this.ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[3, 1]));
                this.ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[3, 2]));

                if (this.ucColorR_Wave.getValue() == 255 && this.ucColorG_Wave.getValue() == 255 && this.ucColorB_Wave.getValue() == 255
                    || this.ucColorR_Wave.getValue() == 0 && this.ucColorG_Wave.getValue() == 0 && this.ucColorB_Wave.getValue() == 0)
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (this.ucColorR_Wave.getValue() == this.ucColorG_Wave.getValue() && this.ucColorG_Wave.getValue() == this.ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.Opacity = 1;
                    }
                }
            }
            else if (sender == rbbtnColorBar[4])
            {
                // Does the same steps for the fifth button: row 4 of SeparateColor and selection
                // number 5.
                iSelectedRadiobtn = 5;
                Brush b = rbbtnColorBar[4].Background;
                if (b is SolidColorBrush)
                {
                    string color = ((SolidColorBrush)b).Color.ToString();
                    cColor[4] = (Color)ColorConverter.ConvertFromString(color);
                    m_setting.SeparateColor[4, 0] = Convert.ToByte(cColor[4].R);
                    m_setting.SeparateColor[4, 1] = Convert.ToByte(cColor[4].G);
                    m_setting.SeparateColor[4, 2] = Convert.ToByte(cColor[4].B);
                }
                Lighting.getInstance().m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[4, 0]), Convert.ToInt32(m_setting.SeparateColor[4, 1]), Convert.ToInt32(m_setting.SeparateColor[4, 2]));
                rbbtnColorBar[4].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[4, 0]), Convert.ToByte(m_setting.SeparateColor[4, 1]), Convert.ToByte(m_setting.SeparateColor[4, 2])));
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[4, 0]));
                this.ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[4, 1]));
                this.ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[4, 2]));

                if (this.ucColorR_Wave.getValue() == 255 && this.ucColorG_Wave.getValue() == 255 && this.ucColorB_Wave.getValue() == 255
                    || this.ucColorR_Wave.getValue() == 0 && this.ucColorG_Wave.getValue() == 0 && this.ucColorB_Wave.getValue() == 0)
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (this.ucColorR_Wave.getValue() == this.ucColorG_Wave.getValue() && this.ucColorG_Wave.getValue() == this.ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.Opacity = 1;
                    }
                }
            }
        }

        private void OnChecked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Appends one gradient stop of color (bColorR, bColorG, bColorB) to the current combobox
        /// entry's brush, at the position of the button picked by iSelected (1 to 5). Any other
        /// iSelected adds nothing. Existing stops are kept, so this builds on the brush
        /// LineBrushSlider made rather than replacing it.
        /// </summary>
        private void lineGradientBrush(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            // Each branch recomputes this offset from the chosen button's canvas left, divided by
            // 140 to map it into the gradient's offset range.
            double dPosition = 0;
            if (iSelected == 1)
            {
                // For the first two buttons the offset is (left + 16 + 8) / 140. A button at left
                // 46 gives 70 / 140 = 0.5.
                dPosition = (((Canvas.GetLeft(this.rbbtnColorBar[0]) + 16) + 8) / 140);
                linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                // Looks up the rectangle named RectSlider inside the slider's applied template and
                // caches it in the rect field. If the template is not applied or has no such
                // element, the as-cast yields null and the Fill assignment throws.
                this.rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[this.iSelectedCombobox];
            }
            if (iSelected == 2)
            {
                dPosition = (((Canvas.GetLeft(this.rbbtnColorBar[1]) + 16) + 8) / 140);
                linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                this.rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[this.iSelectedCombobox];

            }
            if (iSelected == 3)
            {
                // The third to fifth buttons add only 16 to the left position. A button at left 54
                // gives 70 / 140 = 0.5, so the same left gives a smaller offset than for the first
                // two buttons.
                dPosition = (((Canvas.GetLeft(this.rbbtnColorBar[2]) + 16)) / 140);
                linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                this.rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[this.iSelectedCombobox];
            }
            if (iSelected == 4)
            {
                dPosition = (((Canvas.GetLeft(this.rbbtnColorBar[3]) + 16)) / 140);
                linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                this.rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[this.iSelectedCombobox];
            }
            if (iSelected == 5)
            {
                dPosition = (((Canvas.GetLeft(this.rbbtnColorBar[4]) + 16)) / 140);
                linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));
                this.rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                rect.Fill = linearBrush[this.iSelectedCombobox];
            }
        }

        /// <summary>
        /// Rebuilds the current combobox entry's gradient from the stop buttons, one gradient stop
        /// per canvas child, in button order. It then paints the gradient on the slider's
        /// RectSlider and on RectWaveComboboxitem.
        /// </summary>
        private void LineBrushSlider()
        {
            // Every pass assigns the same slot, linearBrush[iSelectedCombobox]. The net effect is
            // one new empty brush for the current entry, so stops from earlier builds are not
            // carried over and other entries' brushes are left as they were.
            for (int i = 0; i < linearBrush.Length; i++)
                linearBrush[this.iSelectedCombobox] = new LinearGradientBrush();
            Color[] cColor = new Color[5];
            double[] dSPosition = new double[5];

            // With no children the new brush stays empty and neither rectangle's fill is touched.
            if (PatternWaveCanvas.Children.Count > 0)
            {
                // Reads each button's canvas left and color into the five-slot arrays, so more
                // than five canvas children would throw here. A button without a solid background
                // leaves default(Color), which has all channels zero and becomes opaque black in
                // the stops below.
                for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
                {
                    dSPosition[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    Brush b = rbbtnColorBar[i].Background;
                    if (b is SolidColorBrush)
                    {
                        string color = ((SolidColorBrush)b).Color.ToString();
                        cColor[i] = (Color)ColorConverter.ConvertFromString(color);
                    }
                }

                // The child count decides how many stops are added, from button 0 upward. Each
                // count from 1 to 5 then paints the same two rectangles; other counts add nothing
                // and paint nothing.
                switch (PatternWaveCanvas.Children.Count)
                {
                    case 1:
                        // Each stop's offset is (left + 10) / 140. A button at left 60 gets 70 /
                        // 140 = 0.5, and one at left 130 reaches 1.0.
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[0].R), Convert.ToByte(cColor[0].G), Convert.ToByte(cColor[0].B)), ((dSPosition[0] + 10) / 140)));
                        this.rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[this.iSelectedCombobox];
                        // Both rectangles get the same brush instance. While iSelectedCombobox is
                        // unchanged, stops later added by lineGradientBrush therefore show on
                        // both.
                        RectWaveComboboxitem.Fill = linearBrush[this.iSelectedCombobox];
                        break;

                    case 2:
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[0].R), Convert.ToByte(cColor[0].G), Convert.ToByte(cColor[0].B)), ((dSPosition[0] + 10) / 140)));
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[1].R), Convert.ToByte(cColor[1].G), Convert.ToByte(cColor[1].B)), ((dSPosition[1] + 10) / 140)));
                        this.rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[this.iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[this.iSelectedCombobox];
                        break;

                    case 3:
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[0].R), Convert.ToByte(cColor[0].G), Convert.ToByte(cColor[0].B)), ((dSPosition[0] + 10) / 140)));
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[1].R), Convert.ToByte(cColor[1].G), Convert.ToByte(cColor[1].B)), ((dSPosition[1] + 10) / 140)));
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[2].R), Convert.ToByte(cColor[2].G), Convert.ToByte(cColor[2].B)), ((dSPosition[2] + 10) / 140)));
                        this.rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[this.iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[this.iSelectedCombobox];
                        break;

                    case 4:
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[0].R), Convert.ToByte(cColor[0].G), Convert.ToByte(cColor[0].B)), ((dSPosition[0] + 10) / 140)));
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[1].R), Convert.ToByte(cColor[1].G), Convert.ToByte(cColor[1].B)), ((dSPosition[1] + 10) / 140)));
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[2].R), Convert.ToByte(cColor[2].G), Convert.ToByte(cColor[2].B)), ((dSPosition[2] + 10) / 140)));
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[3].R), Convert.ToByte(cColor[3].G), Convert.ToByte(cColor[3].B)), ((dSPosition[3] + 10) / 140)));
                        this.rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[this.iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[this.iSelectedCombobox];
                        break;

                    // Five stops is the largest case, matching the five stop buttons and the five
                    // array slots.
                    case 5:
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[0].R), Convert.ToByte(cColor[0].G), Convert.ToByte(cColor[0].B)), ((dSPosition[0] + 10) / 140)));
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[1].R), Convert.ToByte(cColor[1].G), Convert.ToByte(cColor[1].B)), ((dSPosition[1] + 10) / 140)));
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[2].R), Convert.ToByte(cColor[2].G), Convert.ToByte(cColor[2].B)), ((dSPosition[2] + 10) / 140)));
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[3].R), Convert.ToByte(cColor[3].G), Convert.ToByte(cColor[3].B)), ((dSPosition[3] + 10) / 140)));
                        linearBrush[this.iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(cColor[4].R), Convert.ToByte(cColor[4].G), Convert.ToByte(cColor[4].B)), ((dSPosition[4] + 10) / 140)));
                        this.rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[this.iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[this.iSelectedCombobox];
                        break;
                }
            }
            else
            {

            }
        }
    }
}
