/*
 * Builds a horizontal gradient for the selected ripple entry from the color markers placed on a
 * slider's color bar. It reads each marker's Canvas.Left and solid background color and turns them
 * into gradient stops. The finished brush is assigned to both the rectangle inside the slider
 * template and the combobox item preview. It writes into the shared linearBrush_Ripple array at
 * index iSelectedCombobox and into the shared rect field, so iSelectedCombobox must already name
 * the entry being edited, and at most seven markers are handled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
namespace ZALDENIX
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Rebuilds the brush for slot iSelectedCombobox from scratch on every call, so it can run
        /// after any marker is moved, added, removed or recolored without stale stops piling up.
        /// </summary>
        private void LineBrushSlider_Ripple()
        {
            // Every pass assigns to slot iSelectedCombobox, not slot i, so only that slot ends up
            // with a fresh, stop-free brush and the other entries keep their brushes;
            // iSelectedCombobox must be a valid index into the array.
            for (int i = 0; i < linearBrush_Ripple.Length; i++)
            {
                linearBrush_Ripple[iSelectedCombobox] = new LinearGradientBrush();
            }
            // Both arrays hold seven entries, matching the largest case below; the canvas must
            // hold at most seven children, since the loop indexes these arrays by child count.
            Color[] colorRipple = new Color[7];
            double[] left = new double[7];
            // With no markers, nothing is added or assigned, so the previous brush stays on both
            // rectangles even though the slot now holds an empty brush.
            if (PatternRippleCanvas.Children.Count > 0)
            {
                // Markers are read from rbbtnColorBar_Ripple by position, not from the canvas
                // children themselves, so that array must stay aligned with the canvas child
                // count.
                for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
                {
                    // left[i] is the marker's horizontal offset on the canvas and is later mapped
                    // to a gradient offset.
                    left[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                    Brush brush = rbbtnColorBar_Ripple[i].Background;
                    // Only a SolidColorBrush background yields a color; any other brush leaves
                    // colorRipple[i] at default(Color), which has zero in every channel, so that
                    // stop comes out black.
                    if (brush is SolidColorBrush)
                    {
                        // The color passes through its string form and back through
                        // ColorConverter, and the parsed value is what gets stored.
                        string color = ((SolidColorBrush)brush).Color.ToString();
                        colorRipple[i] = (Color)ColorConverter.ConvertFromString(color);
                    }

                }
                switch (PatternRippleCanvas.Children.Count)
                {
                    // Any count outside one to seven adds no stops and leaves both fills
                    // unchanged.
                    default:
                        break;
                    // Each case adds one stop per marker, in marker index order, then applies the
                    // brush; the cases differ only in how many stops they add.
                    case 1:
                        // Color.FromRgb discards the marker's alpha, so each stop is fully opaque.
                        // The offset is (left + 10) / 169: a marker at left 0 gives about 0.059,
                        // at 74.5 gives 0.5, and at 159 gives exactly 1.0.
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[0].R), Convert.ToByte(colorRipple[0].G), Convert.ToByte(colorRipple[0].B)), (left[0] + 10) / 169));
                        // FindName searches the slider's applied template for the element named
                        // RectSlider; the result is kept in the shared rect field.
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                        // The same brush instance goes to both targets, so later changes to its
                        // stops show up in the slider bar and in the combobox preview at once.
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    // Two markers produce a two-stop gradient; between stops WPF interpolates
                    // linearly, and before the first or after the last offset it uses the end
                    // colors.
                    case 2:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[0].R), Convert.ToByte(colorRipple[0].G), Convert.ToByte(colorRipple[0].B)), (left[0] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[1].R), Convert.ToByte(colorRipple[1].G), Convert.ToByte(colorRipple[1].B)), (left[1] + 10) / 169));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    // Three markers, same mapping; for example lefts 0, 74.5 and 159 give offsets
                    // near 0.059, 0.5 and 1.0.
                    case 3:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[0].R), Convert.ToByte(colorRipple[0].G), Convert.ToByte(colorRipple[0].B)), (left[0] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[1].R), Convert.ToByte(colorRipple[1].G), Convert.ToByte(colorRipple[1].B)), (left[1] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[2].R), Convert.ToByte(colorRipple[2].G), Convert.ToByte(colorRipple[2].B)), (left[2] + 10) / 169));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    // Four markers, each offset computed independently from its own Canvas.Left,
                    // so stop order follows marker index rather than position.
                    case 4:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[0].R), Convert.ToByte(colorRipple[0].G), Convert.ToByte(colorRipple[0].B)), (left[0] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[1].R), Convert.ToByte(colorRipple[1].G), Convert.ToByte(colorRipple[1].B)), (left[1] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[2].R), Convert.ToByte(colorRipple[2].G), Convert.ToByte(colorRipple[2].B)), (left[2] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[3].R), Convert.ToByte(colorRipple[3].G), Convert.ToByte(colorRipple[3].B)), (left[3] + 10) / 169));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    // Five markers; the stops for markers zero to three are identical to the
                    // four-marker case, with one more at index four.
                    case 5:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[0].R), Convert.ToByte(colorRipple[0].G), Convert.ToByte(colorRipple[0].B)), (left[0] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[1].R), Convert.ToByte(colorRipple[1].G), Convert.ToByte(colorRipple[1].B)), (left[1] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[2].R), Convert.ToByte(colorRipple[2].G), Convert.ToByte(colorRipple[2].B)), (left[2] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[3].R), Convert.ToByte(colorRipple[3].G), Convert.ToByte(colorRipple[3].B)), (left[3] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[4].R), Convert.ToByte(colorRipple[4].G), Convert.ToByte(colorRipple[4].B)), (left[4] + 10) / 169));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    // Six markers, same mapping and opacity rule as the smaller cases.
                    case 6:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[0].R), Convert.ToByte(colorRipple[0].G), Convert.ToByte(colorRipple[0].B)), (left[0] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[1].R), Convert.ToByte(colorRipple[1].G), Convert.ToByte(colorRipple[1].B)), (left[1] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[2].R), Convert.ToByte(colorRipple[2].G), Convert.ToByte(colorRipple[2].B)), (left[2] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[3].R), Convert.ToByte(colorRipple[3].G), Convert.ToByte(colorRipple[3].B)), (left[3] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[4].R), Convert.ToByte(colorRipple[4].G), Convert.ToByte(colorRipple[4].B)), (left[4] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[5].R), Convert.ToByte(colorRipple[5].G), Convert.ToByte(colorRipple[5].B)), (left[5] + 10) / 169));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    // Seven markers fill every slot of colorRipple and left, the most this method
                    // supports.
                    case 7:
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[0].R), Convert.ToByte(colorRipple[0].G), Convert.ToByte(colorRipple[0].B)), (left[0] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[1].R), Convert.ToByte(colorRipple[1].G), Convert.ToByte(colorRipple[1].B)), (left[1] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[2].R), Convert.ToByte(colorRipple[2].G), Convert.ToByte(colorRipple[2].B)), (left[2] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[3].R), Convert.ToByte(colorRipple[3].G), Convert.ToByte(colorRipple[3].B)), (left[3] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[4].R), Convert.ToByte(colorRipple[4].G), Convert.ToByte(colorRipple[4].B)), (left[4] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[5].R), Convert.ToByte(colorRipple[5].G), Convert.ToByte(colorRipple[5].B)), (left[5] + 10) / 169));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(colorRipple[6].R), Convert.ToByte(colorRipple[6].G), Convert.ToByte(colorRipple[6].B)), (left[6] + 10) / 169));
                        // Looked up again here as in each other case, so the fill always targets
                        // the rectangle in the slider's current template.
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        // The combobox item preview gets the same brush as the slider bar, keeping
                        // the two displays in step for the selected entry.
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                }
            }
        }
    }
}
