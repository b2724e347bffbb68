/*
 * Builds a linear gradient from the colored marker buttons on the ripple pattern canvas and paints
 * it onto the ripple slider's track and a combo box item preview. The method reads each marker's
 * left position and solid background color into local arrays, turns each position into a gradient
 * offset, and adds one stop per marker to linearBrush_Ripple[0]. It depends on state shared with
 * the rest of the partial class: the marker buttons in rbbtnColorBar_Ripple, the brush array, and
 * the rect field. The slider's control template has to be applied before this runs, because the
 * track rectangle is looked up by name inside that template.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ZALDENIX
{
    public partial class Customize_Effect : UserControl
    {

        #region 副程式
        /// <summary>
        /// Rebuilds the ripple gradient from scratch on each call. Marker i on the canvas becomes
        /// gradient stop i, so stops are added in marker order rather than sorted by position. Both
        /// targets end up sharing the single brush in linearBrush_Ripple[0].
        /// </summary>
        private void LineBrushSlider_Ripple()
        {

            // When the array is non-empty, this leaves linearBrush_Ripple[0] holding a new, empty
            // brush. Stops from an earlier call are dropped instead of piling up on the old brush.
            for (int i = 0; i < linearBrush_Ripple.Length; i++)
            {
                linearBrush_Ripple[0] = new LinearGradientBrush();
            }

            // Sized for at most seven markers. Slot i holds the color of the marker at child index
            // i. A slot that is never filled keeps the default Color.
            Color[] cColorLineBrsuh = new Color[7];

            // Canvas left coordinates of the markers, indexed the same way as the colors above.
            double[] dbPatternTabletLeft = new double[7];
            // With no children nothing is read, and the switch below leaves both targets painted
            // with whatever brush they already had.
            if (PatternRippleCanvas.Children.Count > 0)
            {

                // The loop is bounded by the canvas child count, but it reads positions and
                // brushes from rbbtnColorBar_Ripple. Marker i is therefore expected to be the i-th
                // entry of that array.
                for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
                {
                    // Canvas.GetLeft returns NaN when Left was never set on the element. A NaN
                    // position would carry straight into the stop offset.
                    dbPatternTabletLeft[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                    Brush brush = rbbtnColorBar_Ripple[i].Background;

                    // Only solid backgrounds contribute a color. A gradient or image background
                    // leaves this slot at its default value.
                    if (brush is SolidColorBrush)
                    {
                        string strColor;
                        // Converting the color to its "#AARRGGBB" text and parsing it back with
                        // ColorConverter gives the same Color value.
                        strColor = ((SolidColorBrush)brush).Color.ToString();
                        cColorLineBrsuh[i] = (Color)ColorConverter.ConvertFromString(strColor);
                    }

                }
            }

            // Each case adds exactly as many stops as there are markers, using the first n slots
            // of both arrays. A count above seven matches no case, but the loop above would
            // already have indexed past the seven-element arrays.
            switch (PatternRippleCanvas.Children.Count)
            {
                // No markers means no stops are added and no fills are reassigned.
                case 0:
                    break;
                // Color.FromRgb builds an opaque color from R, G and B, so marker alpha is
                // dropped. The offset is (left + 10) / 169. For example, left 0 gives about 0.059,
                // left 74.5 gives 0.5, and left 159 gives 1.0; a left of -10 maps to 0.
                case 1:
                    //[0]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[0].R), System.Convert.ToByte(cColorLineBrsuh[0].G), System.Convert.ToByte(cColorLineBrsuh[0].B)), ((dbPatternTabletLeft[0] +10) / 169.0)));
                    // FindName searches the slider's applied template. It returns null if the
                    // template is not applied or has no "RectSlider", and the Fill assignment
                    // below would then throw. The result is stored in the shared rect field.
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    // The track and the preview get the same brush instance. Any later change to
                    // linearBrush_Ripple[0] shows in both places.
                    rect.Fill = linearBrush_Ripple[0];
                    // The preview rectangle mirrors the slider track so the two stay in step.
                    RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                    break;

                // Same steps as the one-marker case, with a second stop taken from slot 1.
                case 2:
                    //[0]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[0].R), System.Convert.ToByte(cColorLineBrsuh[0].G), System.Convert.ToByte(cColorLineBrsuh[0].B)), ((dbPatternTabletLeft[0] + 10) / 169.0)));
                    //[1]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[1].R), System.Convert.ToByte(cColorLineBrsuh[1].G), System.Convert.ToByte(cColorLineBrsuh[1].B)), ((dbPatternTabletLeft[1] + 10) / 169.0)));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[0];
                    RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                    break;

                // Three markers produce three stops, in canvas child order.
                case 3:
                    //[0]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[0].R), System.Convert.ToByte(cColorLineBrsuh[0].G), System.Convert.ToByte(cColorLineBrsuh[0].B)), ((dbPatternTabletLeft[0] + 10) / 169.0)));
                    //[1]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[1].R), System.Convert.ToByte(cColorLineBrsuh[1].G), System.Convert.ToByte(cColorLineBrsuh[1].B)), ((dbPatternTabletLeft[1] + 10) / 169.0)));
                    //[2]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[2].R), System.Convert.ToByte(cColorLineBrsuh[2].G), System.Convert.ToByte(cColorLineBrsuh[2].B)), ((dbPatternTabletLeft[2] + 10) / 169.0)));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[0];
                    RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                    break;

                // Four stops. The offset formula is the same as in every other case.
                case 4:
                    //[0]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[0].R), System.Convert.ToByte(cColorLineBrsuh[0].G), System.Convert.ToByte(cColorLineBrsuh[0].B)), ((dbPatternTabletLeft[0] + 10) / 169.0)));
                    //[1]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[1].R), System.Convert.ToByte(cColorLineBrsuh[1].G), System.Convert.ToByte(cColorLineBrsuh[1].B)), ((dbPatternTabletLeft[1] + 10) / 169.0)));
                    //[2]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[2].R), System.Convert.ToByte(cColorLineBrsuh[2].G), System.Convert.ToByte(cColorLineBrsuh[2].B)), ((dbPatternTabletLeft[2] + 10) / 169.0)));
                    //[3]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[3].R), System.Convert.ToByte(cColorLineBrsuh[3].G), System.Convert.ToByte(cColorLineBrsuh[3].B)), ((dbPatternTabletLeft[3] + 10) / 169.0)));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[0];
                    RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                    break;

                // Five markers, five stops, with the same offset formula.
                case 5:
                    //[0]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[0].R), System.Convert.ToByte(cColorLineBrsuh[0].G), System.Convert.ToByte(cColorLineBrsuh[0].B)), ((dbPatternTabletLeft[0] + 10) / 169.0)));
                    //[1]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[1].R), System.Convert.ToByte(cColorLineBrsuh[1].G), System.Convert.ToByte(cColorLineBrsuh[1].B)), ((dbPatternTabletLeft[1] + 10) / 169.0)));
                    //[2]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[2].R), System.Convert.ToByte(cColorLineBrsuh[2].G), System.Convert.ToByte(cColorLineBrsuh[2].B)), ((dbPatternTabletLeft[2] + 10) / 169.0)));
                    //[3]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[3].R), System.Convert.ToByte(cColorLineBrsuh[3].G), System.Convert.ToByte(cColorLineBrsuh[3].B)), ((dbPatternTabletLeft[3] + 10) / 169.0)));
                    //[4]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[4].R), System.Convert.ToByte(cColorLineBrsuh[4].G), System.Convert.ToByte(cColorLineBrsuh[4].B)), ((dbPatternTabletLeft[4] + 10) / 169.0)));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[0];
                    RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                    break;

                // Six stops, each read from the matching slots of the color and position arrays.
                case 6:
                    //[0]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[0].R), System.Convert.ToByte(cColorLineBrsuh[0].G), System.Convert.ToByte(cColorLineBrsuh[0].B)), ((dbPatternTabletLeft[0] + 10) / 169.0)));
                    //[1]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[1].R), System.Convert.ToByte(cColorLineBrsuh[1].G), System.Convert.ToByte(cColorLineBrsuh[1].B)), ((dbPatternTabletLeft[1] + 10) / 169.0)));
                    //[2]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[2].R), System.Convert.ToByte(cColorLineBrsuh[2].G), System.Convert.ToByte(cColorLineBrsuh[2].B)), ((dbPatternTabletLeft[2] + 10) / 169.0)));
                    //[3]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[3].R), System.Convert.ToByte(cColorLineBrsuh[3].G), System.Convert.ToByte(cColorLineBrsuh[3].B)), ((dbPatternTabletLeft[3] + 10) / 169.0)));
                    //[4]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[4].R), System.Convert.ToByte(cColorLineBrsuh[4].G), System.Convert.ToByte(cColorLineBrsuh[4].B)), ((dbPatternTabletLeft[4] + 10) / 169.0)));
                    //[5]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[5].R), System.Convert.ToByte(cColorLineBrsuh[5].G), System.Convert.ToByte(cColorLineBrsuh[5].B)), ((dbPatternTabletLeft[5] + 10) / 169.0)));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[0];
                    RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                    break;

                // Seven markers fill every slot of the two arrays. This is the largest count the
                // switch handles.
                case 7:
                    //[0]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[0].R), System.Convert.ToByte(cColorLineBrsuh[0].G), System.Convert.ToByte(cColorLineBrsuh[0].B)), ((dbPatternTabletLeft[0] + 10) / 169.0)));
                    //[1]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[1].R), System.Convert.ToByte(cColorLineBrsuh[1].G), System.Convert.ToByte(cColorLineBrsuh[1].B)), ((dbPatternTabletLeft[1] + 10) / 169.0)));
                    //[2]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[2].R), System.Convert.ToByte(cColorLineBrsuh[2].G), System.Convert.ToByte(cColorLineBrsuh[2].B)), ((dbPatternTabletLeft[2] + 10) / 169.0)));
                    //[3]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[3].R), System.Convert.ToByte(cColorLineBrsuh[3].G), System.Convert.ToByte(cColorLineBrsuh[3].B)), ((dbPatternTabletLeft[3] + 10) / 169.0)));
                    //[4]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[4].R), System.Convert.ToByte(cColorLineBrsuh[4].G), System.Convert.ToByte(cColorLineBrsuh[4].B)), ((dbPatternTabletLeft[4] + 10) / 169.0)));
                    //[5]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[5].R), System.Convert.ToByte(cColorLineBrsuh[5].G), System.Convert.ToByte(cColorLineBrsuh[5].B)), ((dbPatternTabletLeft[5] + 10) / 169.0)));
                    //[6]
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(System.Convert.ToByte(cColorLineBrsuh[6].R), System.Convert.ToByte(cColorLineBrsuh[6].G), System.Convert.ToByte(cColorLineBrsuh[6].B)), ((dbPatternTabletLeft[6] + 10) / 169.0)));
                    // Looking up the rectangle again on each call keeps rect pointing at the
                    // element in the slider's current template.
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[0];
                    // The preview is updated last, after the slider track, with the finished
                    // brush.
                    RectRippleComboboxitem.Fill = linearBrush_Ripple[0];
                    break;

            }
        }



        #endregion
    }

}
