/*
 * Builds a horizontal color preview for the ripple effect from the swatch buttons placed on
 * PatternRippleCanvas. Each swatch's left position on the canvas and its solid background color
 * become one gradient stop. The stops are collected in the shared brush linearBrush_Ripple[0],
 * which then fills both the RectSlider rectangle inside sliderColorBar_Ripple's template and
 * RectRippleComboboxitem. The method relies on rbbtnColorBar_Ripple listing the swatch buttons in
 * the same order as the canvas children. It also needs the slider's template to be applied before
 * it runs.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        //스와치, 효과 아이템
        private void LineBrushSlider_Ripple()
        {
            // The loop body is only the next statement, so the result is that index 0 holds a new
            // LinearGradientBrush with no stops. Stops added below therefore replace those from an
            // earlier call instead of piling up. No StartPoint or EndPoint is set, so the brush
            // keeps WPF's default diagonal from (0,0) to (1,1).
            for(int i = 0; i < linearBrush_Ripple.Length; i++)
            linearBrush_Ripple[0] = new LinearGradientBrush();
            // Both arrays have seven slots, matching the switch cases 1 through 7. The loop below
            // assumes the canvas never holds more than seven children.
            Color [] color = new Color [7];
            double [] canvasLeft = new double[7];

            // With no swatches on the canvas, nothing is painted and the rectangles keep whatever
            // fill they had before.
            if (PatternRippleCanvas.Children.Count > 0)
            {

                // Child index i is used to read rbbtnColorBar_Ripple[i]. The children themselves
                // are only counted, so the button array decides which swatches are read.
                for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
                {
                    // Canvas.GetLeft returns NaN when Left was never set on the button, and that
                    // NaN would carry into the stop's offset.
                    canvasLeft[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                    var brush = rbbtnColorBar_Ripple[i].Background;

                    // A background that is not a SolidColorBrush, such as a gradient or null,
                    // leaves color[i] at its default value. The stop built from it with
                    // Color.FromRgb then comes out as opaque black.
                    if (brush is SolidColorBrush)
                    {
                        string R;
                        // The color is formatted to its #AARRGGBB text and parsed back, which
                        // yields the same ARGB value.
                        R = ((SolidColorBrush)brush).Color.ToString();
                        color[i] = (Color)ColorConverter.ConvertFromString(R);
                    }

                }
                // Each case adds stops for swatches 0 through count minus one, in canvas-child
                // order, then assigns the brush. The cases differ only in how many stops they add.
                switch (PatternRippleCanvas.Children.Count)
                {
                    case 1:
                        // Color.FromRgb drops the swatch's alpha, so every stop is fully opaque.
                        // The offset is (left + 10) / 140: a swatch at left 0 gives 10/140, about
                        // 0.071, and one at left 130 gives exactly 1.0.
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[0].R),
                              Convert.ToByte(color[0].G),
                              Convert.ToByte(color[0].B)), (canvasLeft[0] + 10) / 140));

                        // FindName searches the slider's applied template; before the template is
                        // applied it finds nothing, rect is null, and the next line throws. The
                        // result goes into the shared rect field.
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        // The same brush instance goes to both rectangles, so any later change to
                        // its stops shows in the slider and the combo box item at once.
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                        break;

                    // Two swatches give a two-color gradient; for example, swatches at left 20 and
                    // 90 place stops at 30/140 ≈ 0.214 and 100/140 ≈ 0.714.
                    case 2:
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[0].R),
                              Convert.ToByte(color[0].G),
                              Convert.ToByte(color[0].B)), (canvasLeft[0] + 10) / 140));

                        // The second swatch's stop is built the same way, from color[1] and
                        // canvasLeft[1].
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[1].R),
                              Convert.ToByte(color[1].G),
                              Convert.ToByte(color[1].B)), (canvasLeft[1] + 10) / 140));

                        // The template part is looked up again on every call, not cached.
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                        break;

                    // Three swatches give three stops; a swatch at left 60 lands at 70/140 = 0.5,
                    // the middle of the bar.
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

                    // Four swatches give four stops, each offset derived only from that button's
                    // own left position.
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

                        // The fourth stop comes from color[3] and canvasLeft[3]; a button at left
                        // 130 sits at offset 1.0, the far end.
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[3].R),
                              Convert.ToByte(color[3].G),
                              Convert.ToByte(color[3].B)), (canvasLeft[3] + 10) / 140));

                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                        break;

                    // Five swatches give five stops; their order in the collection follows the
                    // canvas children, not their left positions.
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

                        // The fifth stop uses index 4, the last entry filled by the loop when the
                        // count is five.
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[4].R),
                              Convert.ToByte(color[4].G),
                              Convert.ToByte(color[4].B)), (canvasLeft[4] + 10) / 140));

                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                        break;

                    // Six swatches give six stops built the same way.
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

                        // The sixth stop reads color[5] and canvasLeft[5].
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[5].R),
                              Convert.ToByte(color[5].G),
                              Convert.ToByte(color[5].B)), (canvasLeft[5] + 10) / 140));


                        // The brush is assigned again after all six stops have been added.
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[0];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                        break;

                    // Seven swatches fill every slot of the color and canvasLeft arrays.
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

                        // The last array slot, index 6, supplies the seventh stop.
                        linearBrush_Ripple[0].GradientStops.Add(
                              new GradientStop(Color.FromRgb(
                              Convert.ToByte(color[6].R),
                              Convert.ToByte(color[6].G),
                              Convert.ToByte(color[6].B)), (canvasLeft[6] + 10) / 140));


                        // Both targets receive the finished brush only after all seven stops are
                        // in place.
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
