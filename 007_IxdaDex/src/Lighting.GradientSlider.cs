/*
 * Repaints the track rectangles of a pair of sliders for whichever lighting effect is selected in
 * cbEffect, so each track shows a gradient up to the slider's value and flat dark grey after it.
 * The single method reads the selected index and picks that effect's two sliders and its three
 * colour controls. It then computes a small pad for each slider from the slider's current value,
 * builds two LinearGradientBrush objects and assigns them to the Rectangle named RectSlider inside
 * each slider's applied template. The shared member rect is reused as a scratch reference and is
 * left pointing at the last rectangle filled. Because parts are looked up by name in templates,
 * the method only works after those templates have been applied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Forms = System.Windows.Forms;

namespace IxdaDex
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Takes no arguments and returns nothing; all input comes from control state on this
        /// UserControl. Each if block is separate and tests a different index, so at most one block
        /// runs per call. Indices 0, 1 and 3 to 9 are handled; any other index, including -1 when
        /// nothing is selected, leaves every slider track as it was. Each call rebuilds the brushes
        /// from the current values, so it can be called again after any slider or colour change.
        /// </summary>
        public void GradientSlider()
        {
            // Each effect has its own pair of pads: the S value shifts the first slider's stop
            // (slider_S, or the slider_Saturation_ one) and the B value the second. They are
            // assigned only inside the matching index block, and each if/else-if/else chain
            // assigns on every path, which satisfies C# definite assignment before they are read.
            double shadowStaticS;
            double shadowStaticB;

            double shadowBreathingS;
            double shadowBreathingB;

            double shadowWaveS;
            double shadowWaveB;

            double shadowReactiveS;
            double shadowReactiveB;

            double shadowRippleS;
            double shadowRippleB;

            double shadowCurrentS;
            double shadowCurrentB;

            double shadowStarryNightS;
            double shadowStarryNightB;

            double shadowQuicksandS;
            double shadowQuicksandB;

            double shadowRainDropS;
            double shadowRainDropB;

            // Index 0 drives slider_S and slider_B with the ucColorR_Static, ucColorG_Static and
            // ucColorB_Static controls; unlike every other block, these two sliders have no effect
            // suffix in their names.
            if(cbEffect.SelectedIndex == 0)
            {
                // The pad shrinks as the value grows: [0, 0.35) gives 0.07, [0.35, 0.65) gives
                // 0.03 and anything else gives 0. For example, a value of 0.2 puts the edge at
                // 0.27, 0.5 puts it at 0.53 and 0.8 leaves it at 0.8. A negative value fails both
                // lower bounds and also falls through to 0.
                if (slider_S.Value >= 0 && slider_S.Value < 0.35)
                    shadowStaticS = 0.07;

                else if (slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                    shadowStaticS = 0.03;

                else
                    shadowStaticS = 0;
                

                // The same three-band rule is applied independently to slider_B, so in one call
                // the two sliders can fall into different bands and get different pads.
                if (slider_B.Value >= 0 && slider_B.Value < 0.35)
                    shadowStaticB = 0.07;

                else if (slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                    shadowStaticB = 0.03;

                else
                    shadowStaticB = 0;

                

                // New brushes are built on every call instead of editing the old ones, so each
                // rectangle ends up with stops that reflect only the current values.
                LinearGradientBrush rectSliderStatic_S = new LinearGradientBrush();
                LinearGradientBrush rectSliderStatic_B = new LinearGradientBrush();

                // With the default relative mapping, (0,0) to (1,1) runs the gradient diagonally
                // across the rectangle's bounding box, from its top-left corner to its
                // bottom-right corner.
                rectSliderStatic_S.StartPoint = new Point(0, 0);
                rectSliderStatic_S.EndPoint = new Point(1, 1);
                // The first track starts at white at offset 0, so its coloured part blends from
                // white toward the effect colour.
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Colors.White, 0));

                // The effect colour is assembled from the three Static colour controls.
                // Convert.ToByte throws OverflowException when a value lies outside 0–255, so
                // those controls must stay in byte range or the repaint stops partway through.
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S.Value + shadowStaticS));
                // This grey stop has the same offset as the colour stop before it, which makes a
                // hard edge: the colour ends abruptly at value plus pad and flat RGB(60,60,60)
                // begins there with no blend.
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S.Value + shadowStaticS));
                // The last stop, grey at 1, keeps everything after the hard edge a single flat
                // grey to the end of the track.
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // FindName searches slider_S's applied template. The as cast yields null if no
                // element with that name exists or it is not a Rectangle, and the Fill assignment
                // below would then throw. The template must therefore define a Rectangle named
                // RectSlider.
                rect = slider_S.Template.FindName("RectSlider", slider_S) as Rectangle;
                rect.Fill = rectSliderStatic_S;

                // The second track uses the same four-stop layout, with slider_B's value plus its
                // own pad placing the hard edge.
                rectSliderStatic_B.StartPoint = new Point(0, 0);
                rectSliderStatic_B.EndPoint = new Point(1, 1);
                // Starting at black instead of white makes this track blend from black toward the
                // effect colour.
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // The three colour controls are read again here rather than reused from the first
                // brush. Both tracks show the same colour unless the controls change between the
                // two reads.
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B.Value + shadowStaticB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B.Value + shadowStaticB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // rect is now pointed at slider_B's part; after this block it refers to that
                // rectangle, not slider_S's.
                rect = slider_B.Template.FindName("RectSlider", slider_B) as Rectangle;
                rect.Fill = rectSliderStatic_B;
            }
            // Index 1 repeats the index 0 steps for slider_Saturation_Breathing and
            // slider_Brighness_Breathing with the Breathing colour controls. The brush variables
            // keep the rectSliderStatic_ names; they are scoped to this block, so the same names
            // in other blocks do not clash.
            if(cbEffect.SelectedIndex == 1)
            {
                // Same bands as index 0: a value of 0.4 gets a pad of 0.03, putting the edge at
                // 0.43.
                if (slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35)
                    shadowBreathingS = 0.07;

                else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                    shadowBreathingS = 0.03;

                else
                    shadowBreathingS = 0;


                // The brightness slider is banded on its own value, separately from the saturation
                // slider above.
                if (slider_Brighness_Breathing.Value >= 0 && slider_Brighness_Breathing.Value < 0.35)
                    shadowBreathingB = 0.07;

                else if (slider_Brighness_Breathing.Value >= 0.35 && slider_Brighness_Breathing.Value < 0.65)
                    shadowBreathingB = 0.03;

                else
                    shadowBreathingB = 0;



                LinearGradientBrush rectSliderStatic_S = new LinearGradientBrush();
                LinearGradientBrush rectSliderStatic_B = new LinearGradientBrush();

                rectSliderStatic_S.StartPoint = new Point(0, 0);
                rectSliderStatic_S.EndPoint = new Point(1, 1);
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Colors.White, 0));

                // Colour comes from the three Breathing colour controls, with the white-to-colour
                // blend ending at the saturation slider's value plus shadowBreathingS.
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + shadowBreathingS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + shadowBreathingS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // Same precondition as index 0: this slider's template must contain a Rectangle
                // named RectSlider, or the Fill assignment fails.
                rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as Rectangle;
                rect.Fill = rectSliderStatic_S;

                rectSliderStatic_B.StartPoint = new Point(0, 0);
                rectSliderStatic_B.EndPoint = new Point(1, 1);
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // Black-to-colour blend ending at the brightness slider's value plus
                // shadowBreathingB, followed by the same hard edge into grey.
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brighness_Breathing.Value + shadowBreathingB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Breathing.Value + shadowBreathingB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as Rectangle;
                rect.Fill = rectSliderStatic_B;
            }
            // Index 3 targets slider_Saturation_Wave and slider_Brighness_Wave with the Wave
            // colour controls.
            if(cbEffect.SelectedIndex == 3)
            {
                // Crossing a band boundary moves the edge backwards slightly. A value of 0.34 gets
                // 0.07, putting the edge at 0.41, while 0.35 gets 0.03, putting it at 0.38.
                if (slider_Saturation_Wave.Value >= 0 && slider_Saturation_Wave.Value < 0.35)
                    shadowWaveS = 0.07;

                else if (slider_Saturation_Wave.Value >= 0.35 && slider_Saturation_Wave.Value < 0.65)
                    shadowWaveS = 0.03;

                else
                    shadowWaveS = 0;


                // Values of 0.65 and above get no pad, so the edge sits exactly at the slider
                // value.
                if (slider_Brighness_Wave.Value >= 0 && slider_Brighness_Wave.Value < 0.35)
                    shadowWaveB = 0.07;

                else if (slider_Brighness_Wave.Value >= 0.35 && slider_Brighness_Wave.Value < 0.65)
                    shadowWaveB = 0.03;

                else
                    shadowWaveB = 0;



                LinearGradientBrush rectSliderStatic_S = new LinearGradientBrush();
                LinearGradientBrush rectSliderStatic_B = new LinearGradientBrush();

                rectSliderStatic_S.StartPoint = new Point(0, 0);
                rectSliderStatic_S.EndPoint = new Point(1, 1);
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Colors.White, 0));

                // Colour comes from the Wave colour controls; the same byte-range rule applies to
                // each of them.
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Saturation_Wave.Value + shadowWaveS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Wave.Value + shadowWaveS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // rect is reused for the Wave saturation slider's part and then repointed at the
                // brightness slider's part below.
                rect = slider_Saturation_Wave.Template.FindName("RectSlider", slider_Saturation_Wave) as Rectangle;
                rect.Fill = rectSliderStatic_S;

                rectSliderStatic_B.StartPoint = new Point(0, 0);
                rectSliderStatic_B.EndPoint = new Point(1, 1);
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // The brightness track uses the same colour read again, starting from black.
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Brighness_Wave.Value + shadowWaveB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Wave.Value + shadowWaveB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_Wave.Template.FindName("RectSlider", slider_Brighness_Wave) as Rectangle;
                rect.Fill = rectSliderStatic_B;
            }
            // Index 4 targets slider_Saturation_Reactive and slider_Brighness_Reactive with the
            // Reactive colour controls.
            if(cbEffect.SelectedIndex == 4)
            {
                // Example: 0.1 gets a pad of 0.07, putting the edge at 0.17; 0.7 gets none and
                // stays at 0.7.
                if (slider_Saturation_Reactive.Value >= 0 && slider_Saturation_Reactive.Value < 0.35)
                    shadowReactiveS = 0.07;

                else if (slider_Saturation_Reactive.Value >= 0.35 && slider_Saturation_Reactive.Value < 0.65)
                    shadowReactiveS = 0.03;

                else
                    shadowReactiveS = 0;


                // Same banding for the Reactive brightness slider, computed independently.
                if (slider_Brighness_Reactive.Value >= 0 && slider_Brighness_Reactive.Value < 0.35)
                    shadowReactiveB = 0.07;

                else if (slider_Brighness_Reactive.Value >= 0.35 && slider_Brighness_Reactive.Value < 0.65)
                    shadowReactiveB = 0.03;

                else
                    shadowReactiveB = 0;



                LinearGradientBrush rectSliderStatic_S = new LinearGradientBrush();
                LinearGradientBrush rectSliderStatic_B = new LinearGradientBrush();

                rectSliderStatic_S.StartPoint = new Point(0, 0);
                rectSliderStatic_S.EndPoint = new Point(1, 1);
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Colors.White, 0));

                // The Reactive colour fills the stretch from white to the hard edge on the
                // saturation track.
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Saturation_Reactive.Value + shadowReactiveS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Reactive.Value + shadowReactiveS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // The named part must exist in this slider's template too; otherwise rect is null
                // and the assignment below throws.
                rect = slider_Saturation_Reactive.Template.FindName("RectSlider", slider_Saturation_Reactive) as Rectangle;
                rect.Fill = rectSliderStatic_S;

                rectSliderStatic_B.StartPoint = new Point(0, 0);
                rectSliderStatic_B.EndPoint = new Point(1, 1);
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // The brightness track's edge is placed by its own slider value plus
                // shadowReactiveB.
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Brighness_Reactive.Value + shadowReactiveB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Reactive.Value + shadowReactiveB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_Reactive.Template.FindName("RectSlider", slider_Brighness_Reactive) as Rectangle;
                rect.Fill = rectSliderStatic_B;
            }
            // Index 5 targets slider_Saturation_Ripple and slider_Brighness_Ripple with the Ripple
            // colour controls.
            if(cbEffect.SelectedIndex == 5)
            {
                // Same three bands; a value of exactly 0.65 fails the second test's upper bound
                // and gets no pad.
                if (slider_Saturation_Ripple.Value >= 0 && slider_Saturation_Ripple.Value < 0.35)
                    shadowRippleS = 0.07;

                else if (slider_Saturation_Ripple.Value >= 0.35 && slider_Saturation_Ripple.Value < 0.65)
                    shadowRippleS = 0.03;

                else
                    shadowRippleS = 0;


                // The Ripple brightness pad is computed on its own slider's value.
                if (slider_Brighness_Ripple.Value >= 0 && slider_Brighness_Ripple.Value < 0.35)
                    shadowRippleB = 0.07;

                else if (slider_Brighness_Ripple.Value >= 0.35 && slider_Brighness_Ripple.Value < 0.65)
                    shadowRippleB = 0.03;

                else
                    shadowRippleB = 0;



                LinearGradientBrush rectSliderStatic_S = new LinearGradientBrush();
                LinearGradientBrush rectSliderStatic_B = new LinearGradientBrush();

                rectSliderStatic_S.StartPoint = new Point(0, 0);
                rectSliderStatic_S.EndPoint = new Point(1, 1);
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Colors.White, 0));

                // The saturation track blends from white to the Ripple colour, then switches
                // sharply to grey at value plus shadowRippleS.
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())), slider_Saturation_Ripple.Value + shadowRippleS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Ripple.Value + shadowRippleS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // rect is repointed at the Ripple saturation slider's template part before its
                // brush is assigned.
                rect = slider_Saturation_Ripple.Template.FindName("RectSlider", slider_Saturation_Ripple) as Rectangle;
                rect.Fill = rectSliderStatic_S;

                rectSliderStatic_B.StartPoint = new Point(0, 0);
                rectSliderStatic_B.EndPoint = new Point(1, 1);
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // The brightness track uses the same Ripple colour starting from black, with its
                // own edge.
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())), slider_Brighness_Ripple.Value + shadowRippleB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Ripple.Value + shadowRippleB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_Ripple.Template.FindName("RectSlider", slider_Brighness_Ripple) as Rectangle;
                rect.Fill = rectSliderStatic_B;
            }
            // Index 6 targets slider_Saturation_StarryNight and slider_Brighness_StarryNight with
            // the StarryNight colour controls.
            if(cbEffect.SelectedIndex == 6)
            {
                // Example: 0.6 falls in the middle band, so its pad is 0.03 and the edge sits at
                // 0.63.
                if (slider_Saturation_StarryNight.Value >= 0 && slider_Saturation_StarryNight.Value < 0.35)
                    shadowStarryNightS = 0.07;

                else if (slider_Saturation_StarryNight.Value >= 0.35 && slider_Saturation_StarryNight.Value < 0.65)
                    shadowStarryNightS = 0.03;

                else
                    shadowStarryNightS = 0;


                // The StarryNight brightness slider is banded separately with the same thresholds.
                if (slider_Brighness_StarryNight.Value >= 0 && slider_Brighness_StarryNight.Value < 0.35)
                    shadowStarryNightB = 0.07;

                else if (slider_Brighness_StarryNight.Value >= 0.35 && slider_Brighness_StarryNight.Value < 0.65)
                    shadowStarryNightB = 0.03;

                else
                    shadowStarryNightB = 0;



                LinearGradientBrush rectSliderStatic_S = new LinearGradientBrush();
                LinearGradientBrush rectSliderStatic_B = new LinearGradientBrush();

                rectSliderStatic_S.StartPoint = new Point(0, 0);
                rectSliderStatic_S.EndPoint = new Point(1, 1);
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Colors.White, 0));

                // The StarryNight colour is built from its three controls; each must return a
                // value in byte range.
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Saturation_StarryNight.Value + shadowStarryNightS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_StarryNight.Value + shadowStarryNightS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // Same template-part lookup; this slider's template must contain a Rectangle named
                // RectSlider.
                rect = slider_Saturation_StarryNight.Template.FindName("RectSlider", slider_Saturation_StarryNight) as Rectangle;
                rect.Fill = rectSliderStatic_S;

                rectSliderStatic_B.StartPoint = new Point(0, 0);
                rectSliderStatic_B.EndPoint = new Point(1, 1);
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // The brightness track blends from black to the same colour, with its edge at the
                // slider value plus shadowStarryNightB.
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Brighness_StarryNight.Value + shadowStarryNightB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_StarryNight.Value + shadowStarryNightB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_StarryNight.Template.FindName("RectSlider", slider_Brighness_StarryNight) as Rectangle;
                rect.Fill = rectSliderStatic_B;
            }
            // Index 7 targets slider_Saturation_Quicksand and slider_Brighness_Quicksand with the
            // Quicksand colour controls.
            if(cbEffect.SelectedIndex == 7)
            {
                // Example: 0 gets the largest pad, 0.07, so even an empty slider shows a short
                // coloured stretch before the grey.
                if (slider_Saturation_Quicksand.Value >= 0 && slider_Saturation_Quicksand.Value < 0.35)
                    shadowQuicksandS = 0.07;

                else if (slider_Saturation_Quicksand.Value >= 0.35 && slider_Saturation_Quicksand.Value < 0.65)
                    shadowQuicksandS = 0.03;

                else
                    shadowQuicksandS = 0;


                // The Quicksand brightness pad follows the same bands and is computed
                // independently.
                if (slider_Brighness_Quicksand.Value >= 0 && slider_Brighness_Quicksand.Value < 0.35)
                    shadowQuicksandB = 0.07;

                else if (slider_Brighness_Quicksand.Value >= 0.35 && slider_Brighness_Quicksand.Value < 0.65)
                    shadowQuicksandB = 0.03;

                else
                    shadowQuicksandB = 0;



                LinearGradientBrush rectSliderStatic_S = new LinearGradientBrush();
                LinearGradientBrush rectSliderStatic_B = new LinearGradientBrush();

                rectSliderStatic_S.StartPoint = new Point(0, 0);
                rectSliderStatic_S.EndPoint = new Point(1, 1);
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Colors.White, 0));

                // The Quicksand colour fills the white-to-edge stretch of the saturation track.
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Quicksand.getValue()), Convert.ToByte(ucColorG_Quicksand.getValue()), Convert.ToByte(ucColorB_Quicksand.getValue())), slider_Saturation_Quicksand.Value + shadowQuicksandS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Quicksand.Value + shadowQuicksandS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Saturation_Quicksand.Template.FindName("RectSlider", slider_Saturation_Quicksand) as Rectangle;
                rect.Fill = rectSliderStatic_S;

                rectSliderStatic_B.StartPoint = new Point(0, 0);
                rectSliderStatic_B.EndPoint = new Point(1, 1);
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // The brightness track uses the same colour from black, with its edge at the
                // slider value plus shadowQuicksandB.
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Quicksand.getValue()), Convert.ToByte(ucColorG_Quicksand.getValue()), Convert.ToByte(ucColorB_Quicksand.getValue())), slider_Brighness_Quicksand.Value + shadowQuicksandB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Quicksand.Value + shadowQuicksandB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_Quicksand.Template.FindName("RectSlider", slider_Brighness_Quicksand) as Rectangle;
                rect.Fill = rectSliderStatic_B;
            }
            // Index 8 targets slider_Saturation_Current and slider_Brighness_Current with the
            // Current colour controls.
            if (cbEffect.SelectedIndex == 8)
            {
                // The middle test's lower bound is 0.30 here, but the first test already catches
                // every value from 0 up to 0.35. A value only reaches the second test when it is
                // at least 0.35 or negative, so the pads work out the same as in the other blocks;
                // for example, 0.32 still gets 0.07.
                if (slider_Saturation_Current.Value >= 0 && slider_Saturation_Current.Value < 0.35)
                    shadowCurrentS = 0.07;

                else if (slider_Saturation_Current.Value >= 0.30 && slider_Saturation_Current.Value < 0.65)
                    shadowCurrentS = 0.03;

                else
                    shadowCurrentS = 0;


                // The same reasoning holds for the brightness slider: a negative value fails both
                // lower bounds and gets no pad.
                if (slider_Brighness_Current.Value >= 0 && slider_Brighness_Current.Value < 0.35)
                    shadowCurrentB = 0.07;

                else if (slider_Brighness_Current.Value >= 0.30 && slider_Brighness_Current.Value < 0.65)
                    shadowCurrentB = 0.03;

                else
                    shadowCurrentB = 0;



                LinearGradientBrush rectSliderStatic_S = new LinearGradientBrush();
                LinearGradientBrush rectSliderStatic_B = new LinearGradientBrush();

                rectSliderStatic_S.StartPoint = new Point(0, 0);
                rectSliderStatic_S.EndPoint = new Point(1, 1);
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Colors.White, 0));

                // The Current colour controls supply the colour, with the saturation track's edge
                // at the slider value plus shadowCurrentS.
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Current.getValue()), Convert.ToByte(ucColorG_Current.getValue()), Convert.ToByte(ucColorB_Current.getValue())), slider_Saturation_Current.Value + shadowCurrentS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Current.Value + shadowCurrentS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Saturation_Current.Template.FindName("RectSlider", slider_Saturation_Current) as Rectangle;
                rect.Fill = rectSliderStatic_S;

                rectSliderStatic_B.StartPoint = new Point(0, 0);
                rectSliderStatic_B.EndPoint = new Point(1, 1);
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // The brightness track blends from black to the same colour, with its edge at the
                // slider value plus shadowCurrentB.
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Current.getValue()), Convert.ToByte(ucColorG_Current.getValue()), Convert.ToByte(ucColorB_Current.getValue())), slider_Brighness_Current.Value + shadowCurrentB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Current.Value + shadowCurrentB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Brighness_Current.Template.FindName("RectSlider", slider_Brighness_Current) as Rectangle;
                rect.Fill = rectSliderStatic_B;
            }
            // Index 9 targets slider_Saturation_RainDrop and slider_Brighness_RainDrop with the
            // RainDrop colour controls.
            if(cbEffect.SelectedIndex == 9)
            {
                // Same bands: 0.5 gets a pad of 0.03, putting the edge at 0.53.
                if (slider_Saturation_RainDrop.Value >= 0 && slider_Saturation_RainDrop.Value < 0.35)
                    shadowRainDropS = 0.07;

                else if (slider_Saturation_RainDrop.Value >= 0.35 && slider_Saturation_RainDrop.Value < 0.65)
                    shadowRainDropS = 0.03;

                else
                    shadowRainDropS = 0;


                // The RainDrop brightness slider is banded independently of the saturation slider.
                if (slider_Brighness_RainDrop.Value >= 0 && slider_Brighness_RainDrop.Value < 0.35)
                    shadowRainDropB = 0.07;

                else if (slider_Brighness_RainDrop.Value >= 0.35 && slider_Brighness_RainDrop.Value < 0.65)
                    shadowRainDropB = 0.03;

                else
                    shadowRainDropB = 0;



                LinearGradientBrush rectSliderStatic_S = new LinearGradientBrush();
                LinearGradientBrush rectSliderStatic_B = new LinearGradientBrush();

                rectSliderStatic_S.StartPoint = new Point(0, 0);
                rectSliderStatic_S.EndPoint = new Point(1, 1);
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Colors.White, 0));

                // The RainDrop colour fills the white-to-edge stretch of the saturation track
                // before the hard switch to grey.
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_RainDrop.getValue()), Convert.ToByte(ucColorG_RainDrop.getValue()), Convert.ToByte(ucColorB_RainDrop.getValue())), slider_Saturation_RainDrop.Value + shadowRainDropS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_RainDrop.Value + shadowRainDropS));
                rectSliderStatic_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_Saturation_RainDrop.Template.FindName("RectSlider", slider_Saturation_RainDrop) as Rectangle;
                rect.Fill = rectSliderStatic_S;

                rectSliderStatic_B.StartPoint = new Point(0, 0);
                rectSliderStatic_B.EndPoint = new Point(1, 1);
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // The brightness track uses the same colour from black, with its edge at the
                // slider value plus shadowRainDropB.
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_RainDrop.getValue()), Convert.ToByte(ucColorG_RainDrop.getValue()), Convert.ToByte(ucColorB_RainDrop.getValue())), slider_Brighness_RainDrop.Value + shadowRainDropB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_RainDrop.Value + shadowRainDropB));
                rectSliderStatic_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // This is the last block, so when index 9 is selected rect is left referring to
                // slider_Brighness_RainDrop's RectSlider after the method returns.
                rect = slider_Brighness_RainDrop.Template.FindName("RectSlider", slider_Brighness_RainDrop) as Rectangle;
                rect.Fill = rectSliderStatic_B;
            }
        }
    }

}
