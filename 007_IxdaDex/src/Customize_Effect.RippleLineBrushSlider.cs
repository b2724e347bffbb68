/*
 * Builds a gradient brush from the colored marker buttons on a ripple color bar and paints it onto
 * the slider's track rectangle and a combo box item rectangle. Each marker's horizontal position
 * on PatternRippleCanvas becomes a gradient stop offset, and its solid background color becomes
 * the stop color. The stops go into linearBrush_Ripple[0], which is replaced with an empty brush
 * first, so it holds only stops from the current call. The rbbtnColorBar_Ripple array has to line
 * up index for index with the canvas children. The slider's template has to be applied before the
 * call, since the track rectangle is looked up inside it.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using Application = System.Windows.Application;

namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        #region ***ColorBarSlider

        /// <summary>
        /// Rebuilds the ripple gradient from the markers now on the canvas. With no canvas children
        /// it only replaces the brush, so both rectangles keep whatever fill they had before.
        /// </summary>
        private void LineBrushSlider_Ripple()
        {
            // Every pass assigns element 0, so after the loop linearBrush_Ripple[0] is a new brush
            // with no stops and earlier stops are gone. Other elements are not touched, and an
            // empty array skips the loop.
            for (int i = 0; i < linearBrush_Ripple.Length; i++)
            {

                linearBrush_Ripple[0] = new LinearGradientBrush();
            }


            // Seven slots cap how many markers this method can read; an eighth canvas child would
            // index past these arrays and throw.
            Color[] color = new Color[7];
            double[] doubleX = new double[7];

            // Zero markers skip the rebuild entirely. Both rectangles then keep their previous
            // brush object, not the fresh empty one created above.
            if (PatternRippleCanvas.Children.Count > 0)
            {
                for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
                {
                    // The index comes from the canvas child count but reads rbbtnColorBar_Ripple,
                    // so the array must hold at least as many markers as the canvas has children.
                    // A marker with no Left set gives NaN here, and NaN then becomes its stop
                    // offset.
                    doubleX[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);

                    // Only a SolidColorBrush background yields a color. Any other brush leaves
                    // color[i] at its default of all-zero channels, which becomes an opaque black
                    // stop below.
                    Brush br = rbbtnColorBar_Ripple[i].Background;
                    if (br is SolidColorBrush)
                    {
                        // Round-trips the color through its #AARRGGBB text form, which parses back
                        // to the same ARGB values.
                        string hc = ((SolidColorBrush)br).Color.ToString();
                        color[i] = (Color)ColorConverter.ConvertFromString(hc);
                    }
                }


                // Each case adds one stop per marker, in marker order. It then assigns the same
                // brush to both rectangles.
                switch (PatternRippleCanvas.Children.Count)
                {
                    // One marker gives a single stop, so the whole rectangle shows that one color.
                    case 1:
                        // The offset is (left + 10) / 140. A marker at left 60 gives 70 / 140 =
                        // 0.5, one at -10 gives 0, and one at 130 gives 1. Color.FromRgb keeps R,
                        // G and B but sets alpha to 255, so any marker transparency is dropped.
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                            (Convert.ToByte(color[0].R), Convert.ToByte(color[0].G),
                            Convert.ToByte(color[0].B)), (doubleX[0] + 10) / 140));

                        // rect is a field, so this lookup overwrites it for later use. FindName
                        // returns null when the applied template has no RectSlider or the template
                        // is not applied yet, and the Fill assignment then throws.
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        // Both targets reference the same brush object, so until the next rebuild
                        // any change to its stops shows in both places.
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];

                        break;
                    // Two markers: stops for markers 0 and 1, each offset computed the same way as
                    // above.
                    case 2:
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                            (Convert.ToByte(color[0].R), Convert.ToByte(color[0].G),
                            Convert.ToByte(color[0].B)), (doubleX[0] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                            (Convert.ToByte(color[1].R), Convert.ToByte(color[1].G),
                            Convert.ToByte(color[1].B)), (doubleX[1] + 10) / 140));

                        // Same template lookup and shared fill step as the single-marker case.
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];

                        break;

                    // Three markers: stops for markers 0 through 2.
                    case 3:
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                            (Convert.ToByte(color[0].R), Convert.ToByte(color[0].G),
                            Convert.ToByte(color[0].B)), (doubleX[0] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                            (Convert.ToByte(color[1].R), Convert.ToByte(color[1].G),
                            Convert.ToByte(color[1].B)), (doubleX[1] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                            (Convert.ToByte(color[2].R), Convert.ToByte(color[2].G),
                            Convert.ToByte(color[2].B)), (doubleX[2] + 10) / 140));

                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];

                        break;
                    // Four markers: stops for markers 0 through 3.
                    case 4:
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                            (Convert.ToByte(color[0].R), Convert.ToByte(color[0].G),
                            Convert.ToByte(color[0].B)), (doubleX[0] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[1].R), Convert.ToByte(color[1].G),
                           Convert.ToByte(color[1].B)), (doubleX[1] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[2].R), Convert.ToByte(color[2].G),
                           Convert.ToByte(color[2].B)), (doubleX[2] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[3].R), Convert.ToByte(color[3].G),
                           Convert.ToByte(color[3].B)), (doubleX[3] + 10) / 140));

                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];

                        break;
                    // Five markers: stops for markers 0 through 4.
                    case 5:
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                            (Convert.ToByte(color[0].R), Convert.ToByte(color[0].G),
                            Convert.ToByte(color[0].B)), (doubleX[0] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[1].R), Convert.ToByte(color[1].G),
                           Convert.ToByte(color[1].B)), (doubleX[1] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[2].R), Convert.ToByte(color[2].G),
                           Convert.ToByte(color[2].B)), (doubleX[2] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[3].R), Convert.ToByte(color[3].G),
                           Convert.ToByte(color[3].B)), (doubleX[3] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[4].R), Convert.ToByte(color[4].G),
                           Convert.ToByte(color[4].B)), (doubleX[4] + 10) / 140));

                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];

                        break;
                    // Six markers: stops for markers 0 through 5.
                    case 6:
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                            (Convert.ToByte(color[0].R), Convert.ToByte(color[0].G),
                            Convert.ToByte(color[0].B)), (doubleX[0] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[1].R), Convert.ToByte(color[1].G),
                           Convert.ToByte(color[1].B)), (doubleX[1] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[2].R), Convert.ToByte(color[2].G),
                           Convert.ToByte(color[2].B)), (doubleX[2] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[3].R), Convert.ToByte(color[3].G),
                           Convert.ToByte(color[3].B)), (doubleX[3] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[4].R), Convert.ToByte(color[4].G),
                           Convert.ToByte(color[4].B)), (doubleX[4] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[5].R), Convert.ToByte(color[5].G),
                           Convert.ToByte(color[5].B)), (doubleX[5] + 10) / 140));

                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];

                        break;
                    // Seven markers, the most the color and doubleX arrays hold, fill every slot
                    // and add seven stops.
                    case 7:
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                            (Convert.ToByte(color[0].R), Convert.ToByte(color[0].G),
                            Convert.ToByte(color[0].B)), (doubleX[0] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[1].R), Convert.ToByte(color[1].G),
                           Convert.ToByte(color[1].B)), (doubleX[1] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[2].R), Convert.ToByte(color[2].G),
                           Convert.ToByte(color[2].B)), (doubleX[2] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[3].R), Convert.ToByte(color[3].G),
                           Convert.ToByte(color[3].B)), (doubleX[3] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[4].R), Convert.ToByte(color[4].G),
                           Convert.ToByte(color[4].B)), (doubleX[4] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[5].R), Convert.ToByte(color[5].G),
                           Convert.ToByte(color[5].B)), (doubleX[5] + 10) / 140));
                        linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb
                           (Convert.ToByte(color[6].R), Convert.ToByte(color[6].G),
                           Convert.ToByte(color[6].B)), (doubleX[6] + 10) / 140));

                        // Same lookup and shared assignment as every other case. Any count that
                        // reaches the switch is between 1 and 7, so one case always runs.
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];

                        break;
                }

            }

        }

        #endregion
    }
}
