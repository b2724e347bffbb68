/*
 * Repaints the track fills of the two sliders that belong to whichever lighting effect is chosen
 * in cbEffect, so each track shows a colored band up to the thumb and flat dark gray beyond it.
 * GradientSlider reads the effect's three color controls through getValue and turns them into one
 * RGB color. It then builds two diagonal LinearGradientBrush objects, one per slider. Each brush
 * is given to the Rectangle named RectSlider inside that slider's control template, which is found
 * through the shared rect field. The method needs the slider templates to be applied already and
 * the color values to fit in a byte.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace X801
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Rebuilds both track brushes from the current slider values and colors on every call and
        /// replaces any earlier Fill rather than editing it, so it can be called again after any
        /// slider or color change. At most one branch runs for a given SelectedIndex, because each
        /// test compares the same single value. Indices 0, 1 and 3 through 9 each have a branch.
        /// Index 2, -1 (no selection) or any higher index paints nothing and leaves the tracks as
        /// they were.
        /// </summary>
        public void GradientSlider()
        {
            // Index 0 uses the slider_S and slider_B pair with the ucColor*_Static controls; every
            // later branch follows the same steps with its own controls.
            if (cbEffect.SelectedIndex == 0)
            {
                // value_S and value_B push the color/gray boundary a little past the raw slider
                // value. Every path of the if chains below assigns them, so they are never read
                // unset.
                double value_S;
                double value_B;

                // The padding shrinks as the value grows: below 0.35 it is 0.07, from 0.35 up to
                // but not including 0.65 it is 0.03, and from 0.65 on it is 0. For example, a
                // value of 0.2 puts the boundary at 0.27, 0.5 puts it at 0.53 and 0.8 leaves it at
                // 0.8. The bands treat the slider value as a fraction from 0 to 1, the same range
                // as gradient offsets.
                if (slider_S.Value >= 0 && slider_S.Value < 0.35)
                {
                    value_S = 0.07;
                }
                else if (slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                {
                    value_S = 0.03;
                }
                else
                {
                    // A negative value fails both earlier tests and also lands here with no
                    // padding. A value of 1 keeps its boundary at 1, the same offset as the last
                    // gray stop.
                    value_S = 0;
                }

                // The brightness slider gets its own padding from its own value, so the two tracks
                // can end their bands in different places. For example, saturation 0.1 gives a
                // boundary of 0.17 while brightness 0.9 gives 0.9.
                if (slider_B.Value >= 0 && slider_B.Value < 0.35)
                {
                    value_B = 0.07;
                }
                else if (slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                {
                    value_B = 0.03;
                }
                else
                {
                    value_B = 0;
                }

                // Both brushes are created fresh on each call. The two sliders cannot share one
                // brush because each slider has its own stop offsets.
                LinearGradientBrush offSlider = new LinearGradientBrush();
                LinearGradientBrush onSlider = new LinearGradientBrush();

                // StartPoint (0,0) and EndPoint (1,1) are in the brush's relative coordinate
                // space, so the gradient runs corner to corner across the rectangle whatever its
                // pixel size. Each stop offset is a fraction of that diagonal.
                offSlider.StartPoint = new Point(0, 0);
                offSlider.EndPoint = new Point(1, 1);

                // The saturation track fades from white at offset 0 to the chosen color at the
                // boundary.
                offSlider.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // Convert.ToByte throws if any channel value from getValue cannot fit in 0 to 255.
                // The method then stops before this branch assigns either Fill.
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S.Value + value_S));
                // This gray stop sits at exactly the same offset as the color stop, so there is no
                // blend between them and the track switches sharply from color to gray at the
                // boundary. The order of the stops matters here, because stops with equal offsets
                // are taken in collection order.
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S.Value + value_S));
                // The final gray stop at 1 keeps the rest of the track solid gray to its end.
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // FindName searches the slider's applied template. It returns null if the template
                // has not been applied yet (for instance before the control is loaded) or if the
                // template has no element called RectSlider, and the as cast also gives null when
                // that element is not a Rectangle. In each of these cases the next line throws a
                // NullReferenceException. rect is a field that every lookup reuses.
                rect = slider_S.Template.FindName("RectSlider", slider_S) as System.Windows.Shapes.Rectangle;
                rect.Fill = offSlider;

                onSlider.StartPoint = new Point(0, 0);
                onSlider.EndPoint = new Point(1, 1);

                // The brightness track starts from black instead of white, so its band runs from
                // black to the chosen color. The color stop, the gray boundary and the gray end
                // follow the same layout as the saturation brush, using the brightness slider's
                // value and padding.
                onSlider.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // This is the same template lookup, now on slider_B. If it yields null, the
                // saturation track has already been repainted while the brightness track keeps its
                // old fill.
                rect = slider_B.Template.FindName("RectSlider", slider_B) as System.Windows.Shapes.Rectangle;
                rect.Fill = onSlider;
            }

            // Breathing '=================================================
            if (cbEffect.SelectedIndex == 1)
            {
                // Index 1 repeats the index 0 steps with slider_Saturation_Breathing,
                // slider_Brighness_Breathing and the ucColor*_Breathing controls; only the
                // controls differ.
                double value_S;
                double value_B;

                // The same three bands apply. For example, a saturation value of 0.4 gets 0.03
                // padding, so its color/gray boundary falls at 0.43.
                if (slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35)
                {
                    value_S = 0.07;
                }
                else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                {
                    value_S = 0.03;
                }
                else
                {
                    value_S = 0;
                }

                if (slider_Brighness_Breathing.Value >= 0 && slider_Brighness_Breathing.Value < 0.35)
                {
                    value_B = 0.07;
                }
                else if (slider_Brighness_Breathing.Value >= 0.35 && slider_Brighness_Breathing.Value < 0.65)
                {
                    value_B = 0.03;
                }
                else
                {
                    value_B = 0;
                }

                LinearGradientBrush offSlider = new LinearGradientBrush();
                LinearGradientBrush onSlider = new LinearGradientBrush();

                offSlider.StartPoint = new Point(0, 0);
                offSlider.EndPoint = new Point(1, 1);

                offSlider.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // The Breathing color controls supply the channels here. Each getValue result goes
                // through Convert.ToByte, so a value above 255 or below 0 throws before this brush
                // reaches the track.
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as System.Windows.Shapes.Rectangle;
                rect.Fill = offSlider;

                onSlider.StartPoint = new Point(0, 0);
                onSlider.EndPoint = new Point(1, 1);

                onSlider.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                // The brightness brush for this effect uses the same three Breathing color values,
                // so both tracks show one color.
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brighness_Breathing.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Breathing.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as System.Windows.Shapes.Rectangle;
                rect.Fill = onSlider;
            }
            // Breathing '=================================================

            // Wave '=================================================
            if (cbEffect.SelectedIndex == 3)
            {
                // Index 3 paints the Wave sliders from the ucColor*_Wave controls.
                double value_S;
                double value_B;

                // A Wave saturation of exactly 0.35 fails the first test and takes the middle
                // band, so its boundary lands at 0.38.
                if (slider_Saturation_Wave.Value >= 0 && slider_Saturation_Wave.Value < 0.35)
                {
                    value_S = 0.07;
                }
                else if (slider_Saturation_Wave.Value >= 0.35 && slider_Saturation_Wave.Value < 0.65)
                {
                    value_S = 0.03;
                }
                else
                {
                    value_S = 0;
                }

                if (slider_Brighness_Wave.Value >= 0 && slider_Brighness_Wave.Value < 0.35)
                {
                    value_B = 0.07;
                }
                else if (slider_Brighness_Wave.Value >= 0.35 && slider_Brighness_Wave.Value < 0.65)
                {
                    value_B = 0.03;
                }
                else
                {
                    value_B = 0;
                }

                LinearGradientBrush offSlider = new LinearGradientBrush();
                LinearGradientBrush onSlider = new LinearGradientBrush();

                offSlider.StartPoint = new Point(0, 0);
                offSlider.EndPoint = new Point(1, 1);

                offSlider.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Saturation_Wave.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Wave.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // If this lookup returns null, the method throws here and the Wave brightness
                // track is left as it was.
                rect = slider_Saturation_Wave.Template.FindName("RectSlider", slider_Saturation_Wave) as System.Windows.Shapes.Rectangle;
                rect.Fill = offSlider;

                onSlider.StartPoint = new Point(0, 0);
                onSlider.EndPoint = new Point(1, 1);

                onSlider.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Brighness_Wave.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Wave.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_Wave.Template.FindName("RectSlider", slider_Brighness_Wave) as System.Windows.Shapes.Rectangle;
                rect.Fill = onSlider;
            }
            // Wave '=================================================

            // Reactive '=================================================
            if (cbEffect.SelectedIndex == 4)
            {
                // Index 4 paints the Reactive sliders with the ucColor*_Reactive channels, using
                // the same band thresholds and stop layout.
                double value_S;
                double value_B;

                if (slider_Saturation_Reactive.Value >= 0 && slider_Saturation_Reactive.Value < 0.35)
                {
                    value_S = 0.07;
                }
                else if (slider_Saturation_Reactive.Value >= 0.35 && slider_Saturation_Reactive.Value < 0.65)
                {
                    value_S = 0.03;
                }
                else
                {
                    value_S = 0;
                }

                // A Reactive brightness of 0.65 falls outside the middle band, whose upper bound
                // excludes it. The padding is therefore 0 and the boundary stays at 0.65.
                if (slider_Brighness_Reactive.Value >= 0 && slider_Brighness_Reactive.Value < 0.35)
                {
                    value_B = 0.07;
                }
                else if (slider_Brighness_Reactive.Value >= 0.35 && slider_Brighness_Reactive.Value < 0.65)
                {
                    value_B = 0.03;
                }
                else
                {
                    value_B = 0;
                }

                LinearGradientBrush offSlider = new LinearGradientBrush();
                LinearGradientBrush onSlider = new LinearGradientBrush();

                offSlider.StartPoint = new Point(0, 0);
                offSlider.EndPoint = new Point(1, 1);

                offSlider.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Saturation_Reactive.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Reactive.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Saturation_Reactive.Template.FindName("RectSlider", slider_Saturation_Reactive) as System.Windows.Shapes.Rectangle;
                rect.Fill = offSlider;

                onSlider.StartPoint = new Point(0, 0);
                onSlider.EndPoint = new Point(1, 1);

                onSlider.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Brighness_Reactive.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Reactive.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_Reactive.Template.FindName("RectSlider", slider_Brighness_Reactive) as System.Windows.Shapes.Rectangle;
                rect.Fill = onSlider;
            }
            // Reactive '=================================================

            // Ripple '=================================================
            if (cbEffect.SelectedIndex == 5)
            {
                // Index 5 covers the Ripple sliders and their ucColor*_Ripple controls.
                double value_S;
                double value_B;

                if (slider_Saturation_Ripple.Value >= 0 && slider_Saturation_Ripple.Value < 0.35)
                {
                    value_S = 0.07;
                }
                else if (slider_Saturation_Ripple.Value >= 0.35 && slider_Saturation_Ripple.Value < 0.65)
                {
                    value_S = 0.03;
                }
                else
                {
                    value_S = 0;
                }

                if (slider_Brighness_Ripple.Value >= 0 && slider_Brighness_Ripple.Value < 0.35)
                {
                    value_B = 0.07;
                }
                else if (slider_Brighness_Ripple.Value >= 0.35 && slider_Brighness_Ripple.Value < 0.65)
                {
                    value_B = 0.03;
                }
                else
                {
                    value_B = 0;
                }

                LinearGradientBrush offSlider = new LinearGradientBrush();
                LinearGradientBrush onSlider = new LinearGradientBrush();

                offSlider.StartPoint = new Point(0, 0);
                offSlider.EndPoint = new Point(1, 1);

                // As in every branch, the saturation brush begins white and the brightness brush
                // below begins black.
                offSlider.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())), slider_Saturation_Ripple.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Ripple.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Saturation_Ripple.Template.FindName("RectSlider", slider_Saturation_Ripple) as System.Windows.Shapes.Rectangle;
                rect.Fill = offSlider;

                onSlider.StartPoint = new Point(0, 0);
                onSlider.EndPoint = new Point(1, 1);

                onSlider.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())), slider_Brighness_Ripple.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Ripple.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_Ripple.Template.FindName("RectSlider", slider_Brighness_Ripple) as System.Windows.Shapes.Rectangle;
                rect.Fill = onSlider;
            }
            // Ripple '=================================================

            // StarryNight '=================================================
            if (cbEffect.SelectedIndex == 6)
            {
                // Index 6 covers the StarryNight sliders and the ucColor*_StarryNight controls.
                double value_S;
                double value_B;

                if (slider_Saturation_StarryNight.Value >= 0 && slider_Saturation_StarryNight.Value < 0.35)
                {
                    value_S = 0.07;
                }
                else if (slider_Saturation_StarryNight.Value >= 0.35 && slider_Saturation_StarryNight.Value < 0.65)
                {
                    value_S = 0.03;
                }
                else
                {
                    value_S = 0;
                }

                if (slider_Brighness_StarryNight.Value >= 0 && slider_Brighness_StarryNight.Value < 0.35)
                {
                    value_B = 0.07;
                }
                else if (slider_Brighness_StarryNight.Value >= 0.35 && slider_Brighness_StarryNight.Value < 0.65)
                {
                    value_B = 0.03;
                }
                else
                {
                    value_B = 0;
                }

                LinearGradientBrush offSlider = new LinearGradientBrush();
                LinearGradientBrush onSlider = new LinearGradientBrush();

                offSlider.StartPoint = new Point(0, 0);
                offSlider.EndPoint = new Point(1, 1);

                offSlider.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // With a StarryNight saturation of 0 the padding is 0.07, so even at the minimum a
                // thin band from offset 0 to 0.07 stays visible before the gray begins.
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Saturation_StarryNight.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_StarryNight.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Saturation_StarryNight.Template.FindName("RectSlider", slider_Saturation_StarryNight) as System.Windows.Shapes.Rectangle;
                rect.Fill = offSlider;

                onSlider.StartPoint = new Point(0, 0);
                onSlider.EndPoint = new Point(1, 1);

                onSlider.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Brighness_StarryNight.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_StarryNight.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_StarryNight.Template.FindName("RectSlider", slider_Brighness_StarryNight) as System.Windows.Shapes.Rectangle;
                rect.Fill = onSlider;
            }
            // StarryNight '=================================================

            // Quicksand '=================================================
            if (cbEffect.SelectedIndex == 7)
            {
                // Index 7 covers the Quicksand sliders and the ucColor*_Quicksand controls.
                double value_S;
                double value_B;

                if (slider_Saturation_Quicksand.Value >= 0 && slider_Saturation_Quicksand.Value < 0.35)
                {
                    value_S = 0.07;
                }
                else if (slider_Saturation_Quicksand.Value >= 0.35 && slider_Saturation_Quicksand.Value < 0.65)
                {
                    value_S = 0.03;
                }
                else
                {
                    value_S = 0;
                }

                if (slider_Brighness_Quicksand.Value >= 0 && slider_Brighness_Quicksand.Value < 0.35)
                {
                    value_B = 0.07;
                }
                else if (slider_Brighness_Quicksand.Value >= 0.35 && slider_Brighness_Quicksand.Value < 0.65)
                {
                    value_B = 0.03;
                }
                else
                {
                    value_B = 0;
                }

                LinearGradientBrush offSlider = new LinearGradientBrush();
                LinearGradientBrush onSlider = new LinearGradientBrush();

                offSlider.StartPoint = new Point(0, 0);
                offSlider.EndPoint = new Point(1, 1);

                offSlider.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Quicksand.getValue()), Convert.ToByte(ucColorG_Quicksand.getValue()), Convert.ToByte(ucColorB_Quicksand.getValue())), slider_Saturation_Quicksand.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Quicksand.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Saturation_Quicksand.Template.FindName("RectSlider", slider_Saturation_Quicksand) as System.Windows.Shapes.Rectangle;
                rect.Fill = offSlider;

                onSlider.StartPoint = new Point(0, 0);
                onSlider.EndPoint = new Point(1, 1);

                onSlider.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Quicksand.getValue()), Convert.ToByte(ucColorG_Quicksand.getValue()), Convert.ToByte(ucColorB_Quicksand.getValue())), slider_Brighness_Quicksand.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Quicksand.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // rect is overwritten again here. The field holds only the most recently looked-up
                // rectangle, not one rectangle per slider.
                rect = slider_Brighness_Quicksand.Template.FindName("RectSlider", slider_Brighness_Quicksand) as System.Windows.Shapes.Rectangle;
                rect.Fill = onSlider;
            }
            // Quicksand '=================================================

            // Current '=================================================
            if (cbEffect.SelectedIndex == 8)
            {
                // Index 8 covers the Current sliders and the ucColor*_Current controls.
                double value_S;
                double value_B;

                // Here the middle test starts at 0.3, but the first test has already taken any
                // value under 0.35, so the bands work out the same as in the other branches. For
                // example, 0.32 still gets 0.07 padding and a boundary of 0.39.
                if (slider_Saturation_Current.Value >= 0 && slider_Saturation_Current.Value < 0.35)
                {
                    value_S = 0.07;
                }
                else if (slider_Saturation_Current.Value >= 0.3 && slider_Saturation_Current.Value < 0.65)
                {
                    value_S = 0.03;
                }
                else
                {
                    value_S = 0;
                }

                if (slider_Brighness_Current.Value >= 0 && slider_Brighness_Current.Value < 0.35)
                {
                    value_B = 0.07;
                }
                else if (slider_Brighness_Current.Value >= 0.3 && slider_Brighness_Current.Value < 0.65)
                {
                    value_B = 0.03;
                }
                else
                {
                    value_B = 0;
                }

                LinearGradientBrush offSlider = new LinearGradientBrush();
                LinearGradientBrush onSlider = new LinearGradientBrush();

                offSlider.StartPoint = new Point(0, 0);
                offSlider.EndPoint = new Point(1, 1);

                offSlider.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // The Current color channels feed this stop. A second set of getValue calls
                // computes the same RGB color again for the brightness brush below.
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Current.getValue()), Convert.ToByte(ucColorG_Current.getValue()), Convert.ToByte(ucColorB_Current.getValue())), slider_Saturation_Current.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Current.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Saturation_Current.Template.FindName("RectSlider", slider_Saturation_Current) as System.Windows.Shapes.Rectangle;
                rect.Fill = offSlider;

                onSlider.StartPoint = new Point(0, 0);
                onSlider.EndPoint = new Point(1, 1);

                onSlider.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Current.getValue()), Convert.ToByte(ucColorG_Current.getValue()), Convert.ToByte(ucColorB_Current.getValue())), slider_Brighness_Current.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Current.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_Current.Template.FindName("RectSlider", slider_Brighness_Current) as System.Windows.Shapes.Rectangle;
                rect.Fill = onSlider;
            }
            // Current '=================================================

            // RainDrop '=================================================
            if (cbEffect.SelectedIndex == 9)
            {
                // Index 9 is the last branch and covers the RainDrop sliders and the
                // ucColor*_RainDrop controls; no index above 9 is handled.
                double value_S;
                double value_B;

                if (slider_Saturation_RainDrop.Value >= 0 && slider_Saturation_RainDrop.Value < 0.35)
                {
                    value_S = 0.07;
                }
                else if (slider_Saturation_RainDrop.Value >= 0.35 && slider_Saturation_RainDrop.Value < 0.65)
                {
                    value_S = 0.03;
                }
                else
                {
                    value_S = 0;
                }

                if (slider_Brighness_RainDrop.Value >= 0 && slider_Brighness_RainDrop.Value < 0.35)
                {
                    value_B = 0.07;
                }
                else if (slider_Brighness_RainDrop.Value >= 0.35 && slider_Brighness_RainDrop.Value < 0.65)
                {
                    value_B = 0.03;
                }
                else
                {
                    value_B = 0;
                }

                LinearGradientBrush offSlider = new LinearGradientBrush();
                LinearGradientBrush onSlider = new LinearGradientBrush();

                offSlider.StartPoint = new Point(0, 0);
                offSlider.EndPoint = new Point(1, 1);

                offSlider.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // At a RainDrop saturation of 1, the color stop, the gray stop and the end stop
                // all sit at offset 1, so the whole track is the white-to-color gradient with no
                // gray.
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_RainDrop.getValue()), Convert.ToByte(ucColorG_RainDrop.getValue()), Convert.ToByte(ucColorB_RainDrop.getValue())), slider_Saturation_RainDrop.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_RainDrop.Value + value_S));
                offSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Saturation_RainDrop.Template.FindName("RectSlider", slider_Saturation_RainDrop) as System.Windows.Shapes.Rectangle;
                rect.Fill = offSlider;

                onSlider.StartPoint = new Point(0, 0);
                onSlider.EndPoint = new Point(1, 1);

                onSlider.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_RainDrop.getValue()), Convert.ToByte(ucColorG_RainDrop.getValue()), Convert.ToByte(ucColorB_RainDrop.getValue())), slider_Brighness_RainDrop.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_RainDrop.Value + value_B));
                onSlider.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_RainDrop.Template.FindName("RectSlider", slider_Brighness_RainDrop) as System.Windows.Shapes.Rectangle;
                // Nothing is returned. The only effects of a call are the two Fill changes for the
                // selected effect and the new value left in the rect field.
                rect.Fill = onSlider;
            }
            // RainDrop '=================================================
        }
    }
}
