using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Markup;
using System.Runtime.CompilerServices;
using System.Windows.Controls.Primitives;
using System.Windows.Resources;

namespace IxdaDex
{
    public partial class Lighting : UserControl
    {
        void LineBrushSlider_Ripple()
        {
            for (int minit = 0; minit < linearBrush_Ripple.Length; minit++)
                linearBrush_Ripple[iSelectedCombobox] = new LinearGradientBrush();
            Color[] ab = new Color[7];
            double[] bc = new double[7];
            if (PatternRippleCanvas.Children.Count > 0)
            {
                for (int j = 0; j < PatternRippleCanvas.Children.Count; j++)
                {
                    bc[j] = Canvas.GetLeft(rbbtnColorBar_Ripple[j]);
                    Brush brush = rbbtnColorBar_Ripple[j].Background;
                    if (brush is SolidColorBrush)
                    {
                        string color;
                        color = ((SolidColorBrush)brush).Color.ToString();
                        ab[j] = (Color)ColorConverter.ConvertFromString(color);
                    }
                }
                switch (PatternRippleCanvas.Children.Count)
                {
                    case 1:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[0].R), Convert.ToByte(ab[0].G), Convert.ToByte(ab[0].B)), (bc[0] + 10) / 140));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    case 2:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[0].R), Convert.ToByte(ab[0].G), Convert.ToByte(ab[0].B)), (bc[0] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[1].R), Convert.ToByte(ab[1].G), Convert.ToByte(ab[1].B)), (bc[1] + 10) / 140));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    case 3:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[0].R), Convert.ToByte(ab[0].G), Convert.ToByte(ab[0].B)), (bc[0] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[1].R), Convert.ToByte(ab[1].G), Convert.ToByte(ab[1].B)), (bc[1] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[2].R), Convert.ToByte(ab[2].G), Convert.ToByte(ab[2].B)), (bc[2] + 10) / 140));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    case 4:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[0].R), Convert.ToByte(ab[0].G), Convert.ToByte(ab[0].B)), (bc[0] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[1].R), Convert.ToByte(ab[1].G), Convert.ToByte(ab[1].B)), (bc[1] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[2].R), Convert.ToByte(ab[2].G), Convert.ToByte(ab[2].B)), (bc[2] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[3].R), Convert.ToByte(ab[3].G), Convert.ToByte(ab[3].B)), (bc[3] + 10) / 140));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    case 5:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[0].R), Convert.ToByte(ab[0].G), Convert.ToByte(ab[0].B)), (bc[0] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[1].R), Convert.ToByte(ab[1].G), Convert.ToByte(ab[1].B)), (bc[1] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[2].R), Convert.ToByte(ab[2].G), Convert.ToByte(ab[2].B)), (bc[2] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[3].R), Convert.ToByte(ab[3].G), Convert.ToByte(ab[3].B)), (bc[3] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[4].R), Convert.ToByte(ab[4].G), Convert.ToByte(ab[4].B)), (bc[4] + 10) / 140));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    case 6:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[0].R), Convert.ToByte(ab[0].G), Convert.ToByte(ab[0].B)), (bc[0] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[1].R), Convert.ToByte(ab[1].G), Convert.ToByte(ab[1].B)), (bc[1] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[2].R), Convert.ToByte(ab[2].G), Convert.ToByte(ab[2].B)), (bc[2] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[3].R), Convert.ToByte(ab[3].G), Convert.ToByte(ab[3].B)), (bc[3] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[4].R), Convert.ToByte(ab[4].G), Convert.ToByte(ab[4].B)), (bc[4] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[5].R), Convert.ToByte(ab[5].G), Convert.ToByte(ab[5].B)), (bc[5] + 10) / 140));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    case 7:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[0].R), Convert.ToByte(ab[0].G), Convert.ToByte(ab[0].B)), (bc[0] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[1].R), Convert.ToByte(ab[1].G), Convert.ToByte(ab[1].B)), (bc[1] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[2].R), Convert.ToByte(ab[2].G), Convert.ToByte(ab[2].B)), (bc[2] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[3].R), Convert.ToByte(ab[3].G), Convert.ToByte(ab[3].B)), (bc[3] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[4].R), Convert.ToByte(ab[4].G), Convert.ToByte(ab[4].B)), (bc[4] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[5].R), Convert.ToByte(ab[5].G), Convert.ToByte(ab[5].B)), (bc[5] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ab[6].R), Convert.ToByte(ab[6].G), Convert.ToByte(ab[6].B)), (bc[6] + 10) / 140));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                }
            }
        }
    }
}
