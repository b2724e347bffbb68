/*
 * Repaints the tracks of the saturation and brightness sliders so they preview the chosen color.
 * GradientSlider reads the effect picked in cbEffect and works out a small offset for each slider
 * from its current value. It builds two diagonal linear gradient brushes from that effect's three
 * color channel controls and assigns them to the Rectangle named RectSlider inside each slider's
 * template. The rect member is overwritten on each lookup, so after a call it holds the last track
 * painted. The brushes are fixed snapshots, so a track only follows a change in a slider or a
 * color channel when the method is called again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Management;
namespace MousePad_DALLATEC {
    public partial class Lighting : UserControl {
        /// <summary>
        /// Picks one branch by cbEffect.SelectedIndex. Indices 0, 1, 3, 5, 6, 7 and 8 each own a
        /// separate set of sliders and color controls. Any other index, including -1 when nothing
        /// is selected, returns without touching a slider. Every branch follows the same steps with
        /// its own effect's controls, so a change to the banding, stop colors or direction has to
        /// be made in all seven to keep the tracks alike.
        /// </summary>
        public void GradientSlider() {
            // Index 0 paints the sliders and reads the color controls whose names end in _Static.
            if (cbEffect.SelectedIndex == 0) {
                // The offset added to the stop position depends on the band the slider value falls
                // in. Below 0.35 it is 0.07, from 0.35 up to but not including 0.65 it is 0.03,
                // and 0.65 or more gets 0. A value below 0 fails both range tests and also gets 0.
                // For example, 0.2 gives a stop at 0.27, 0.5 gives 0.53 and 0.8 stays at 0.8.
                double left_rate_Static, right_rate_Static;
                if (slider_Saturation_Static.Value >= 0 && slider_Saturation_Static.Value < 0.35) { left_rate_Static = 0.07; } 
                else if (slider_Saturation_Static.Value >= 0.35 && slider_Saturation_Static.Value < 0.65) { left_rate_Static = 0.03; }
                else { left_rate_Static = 0; }
                // The brightness offset uses the same bands but is computed from the brightness
                // slider alone, so the two tracks can be shifted by different amounts in one call.
                if (slider_Brightness_Static.Value >= 0 && slider_Brightness_Static.Value < 0.35) { right_rate_Static = 0.07; }
                else if (slider_Brightness_Static.Value >= 0.35 && slider_Brightness_Static.Value < 0.65) { right_rate_Static = 0.03; } 
                else { right_rate_Static = 0.00; }
                // Fresh brushes are built on every call rather than edited in place, so the
                // previous fill is simply replaced when the rectangle's Fill is reassigned.
                LinearGradientBrush gd_Saturation_Static = new LinearGradientBrush();
                LinearGradientBrush gd_Brightness_Static = new LinearGradientBrush();
                // With the brush's default relative mapping, these points run the gradient from
                // the rectangle's top-left corner to its bottom-right corner. Stop positions are
                // therefore fractions of that diagonal, and the color boundary is slanted rather
                // than vertical.
                gd_Saturation_Static.StartPoint = new Point(0, 0);
                gd_Saturation_Static.EndPoint = new Point(1, 1);
                // The saturation track starts from white at offset 0, so the part before the edge
                // blends from white into the full color.
                gd_Saturation_Static.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // The effect's red, green and blue controls are read here on each call and
                // converted to bytes. A value outside 0 to 255 makes Convert.ToByte throw before
                // any Fill is assigned, so the track keeps its earlier brush.
                gd_Saturation_Static.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_Saturation_Static.Value + left_rate_Static));
                // Putting the dark gray stop at exactly the same offset as the color stop gives a
                // hard edge with no blend. The track switches straight from the color to gray at
                // value plus offset.
                gd_Saturation_Static.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Static.Value + left_rate_Static));
                // The final gray stop at 1.0 keeps the rest of the track a flat RGB 60,60,60. When
                // the value is 1.0 and the offset 0, the last three stops all sit at 1.0 and no
                // gray shows.
                gd_Saturation_Static.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                // FindName searches this slider's applied template, so the template must define a
                // Rectangle named RectSlider and must already be applied. The as-cast result is
                // used with no null check.
                rect = slider_Saturation_Static.Template.FindName("RectSlider", slider_Saturation_Static) as Rectangle;
                rect.Fill = gd_Saturation_Static;					
				// The brightness brush repeats the same layout except that it starts from black,
				// so its track blends from black at the left into the color.
				gd_Brightness_Static.StartPoint = new Point(0, 0);
                gd_Brightness_Static.EndPoint = new Point(1, 1);
                gd_Brightness_Static.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                // The color is the same as in the saturation stop, placed at the brightness value
                // plus right_rate_Static, which does not depend on the saturation offset.
                gd_Brightness_Static.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_Brightness_Static.Value + right_rate_Static));
                gd_Brightness_Static.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brightness_Static.Value + right_rate_Static));
                gd_Brightness_Static.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                // Reassigning rect drops the reference to the saturation track, which keeps its
                // fill because the brush was already assigned.
                rect = slider_Brightness_Static.Template.FindName("RectSlider", slider_Brightness_Static) as Rectangle;
                rect.Fill = gd_Brightness_Static;
            } else if (cbEffect.SelectedIndex == 1) {
                // Index 1 repeats the Static steps with the _Breathing sliders and color controls,
                // using the same 0.35 and 0.65 bands and 0.07 and 0.03 offsets.
                double left_rate_Breathing, right_rate_Breathing;
                if (slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35) { left_rate_Breathing = 0.07; }
                else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65) { left_rate_Breathing = 0.03; }
                else { left_rate_Breathing = 0; }
                if (slider_Brightness_Breathing.Value >= 0 && slider_Brightness_Breathing.Value < 0.35) { right_rate_Breathing = 0.07; }
                else if (slider_Brightness_Breathing.Value >= 0.35 && slider_Brightness_Breathing.Value < 0.65) { right_rate_Breathing = 0.03; }
                else { right_rate_Breathing = 0.00; }
                LinearGradientBrush gd_Saturation_Breathing = new LinearGradientBrush();
                LinearGradientBrush gd_Brightness_Breathing = new LinearGradientBrush();
                gd_Saturation_Breathing.StartPoint = new Point(0, 0);
                gd_Saturation_Breathing.EndPoint = new Point(1, 1);
                gd_Saturation_Breathing.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // The Breathing color stop sits at saturation value plus left_rate_Breathing. A
                // value of 0.4 falls in the middle band and lands at 0.43.
                gd_Saturation_Breathing.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + left_rate_Breathing));
                gd_Saturation_Breathing.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + left_rate_Breathing));
                gd_Saturation_Breathing.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                // Each effect has its own slider instance, so this lookup searches the Breathing
                // slider's template, not the Static one.
                rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as Rectangle;
                rect.Fill = gd_Saturation_Breathing;
                gd_Brightness_Breathing.StartPoint = new Point(0, 0);
                gd_Brightness_Breathing.EndPoint = new Point(1, 1);
                // Black start stop, as in every brightness track.
                gd_Brightness_Breathing.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                gd_Brightness_Breathing.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brightness_Breathing.Value + right_rate_Breathing));
                gd_Brightness_Breathing.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brightness_Breathing.Value + right_rate_Breathing));
                gd_Brightness_Breathing.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Brightness_Breathing.Template.FindName("RectSlider", slider_Brightness_Breathing) as Rectangle;
                rect.Fill = gd_Brightness_Breathing;
            } else if (cbEffect.SelectedIndex == 3) {
                // Index 3 handles the _Wave controls. Indices 2 and 4 have no branch, so choosing
                // them leaves every track as it was.
                double left_rate_Wave, right_rate_Wave;
                if (slider_Saturation_Wave.Value >= 0 && slider_Saturation_Wave.Value < 0.35) { left_rate_Wave = 0.07; }
                else if (slider_Saturation_Wave.Value >= 0.35 && slider_Saturation_Wave.Value < 0.65) { left_rate_Wave = 0.03; }
                else { left_rate_Wave = 0; }
                if (slider_Brightness_Wave.Value >= 0 && slider_Brightness_Wave.Value < 0.35) { right_rate_Wave = 0.07; }
                else if (slider_Brightness_Wave.Value >= 0.35 && slider_Brightness_Wave.Value < 0.65) { right_rate_Wave = 0.03; }
                else { right_rate_Wave = 0.00; }
                //Wave
                LinearGradientBrush gd_Saturation_Wave = new LinearGradientBrush();
                LinearGradientBrush gd_Brightness_Wave = new LinearGradientBrush();
                gd_Saturation_Wave.StartPoint = new Point(0, 0);
                gd_Saturation_Wave.EndPoint = new Point(1, 1);
                gd_Saturation_Wave.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // At a saturation of exactly 0.35 the first test fails and the second passes, so
                // the stop goes to 0.38, not 0.42.
                gd_Saturation_Wave.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Saturation_Wave.Value + left_rate_Wave));
                gd_Saturation_Wave.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Wave.Value + left_rate_Wave));
                gd_Saturation_Wave.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Saturation_Wave.Template.FindName("RectSlider", slider_Saturation_Wave) as Rectangle;
                rect.Fill = gd_Saturation_Wave;
                gd_Brightness_Wave.StartPoint = new Point(0, 0);
                gd_Brightness_Wave.EndPoint = new Point(1, 1);
                gd_Brightness_Wave.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                // A Wave brightness of 0.7 is in the top band, so this stop and the gray stop
                // after it both sit at 0.7, unshifted.
                gd_Brightness_Wave.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Brightness_Wave.Value + right_rate_Wave));
                gd_Brightness_Wave.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brightness_Wave.Value + right_rate_Wave));
                gd_Brightness_Wave.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Brightness_Wave.Template.FindName("RectSlider", slider_Brightness_Wave) as Rectangle;
                rect.Fill = gd_Brightness_Wave;
            } else if (cbEffect.SelectedIndex == 6) {
                //GlowingYoyo 淡入淡出
                double left_rate_GlowingYoyo, right_rate_GlowingYoyo;
                // Index 6 is tested before index 5, but each index matches only one branch, so the
                // order of the else-if chain does not change which sliders are painted.
                if (slider_Saturation_GlowingYoyo.Value >= 0 && slider_Saturation_GlowingYoyo.Value < 0.35) { left_rate_GlowingYoyo = 0.07; }
                else if (slider_Saturation_GlowingYoyo.Value >= 0.35 && slider_Saturation_GlowingYoyo.Value < 0.65) { left_rate_GlowingYoyo = 0.03; }
                else { left_rate_GlowingYoyo = 0; }
                if (slider_Brightness_GlowingYoyo.Value >= 0 && slider_Brightness_GlowingYoyo.Value < 0.35) { right_rate_GlowingYoyo = 0.07; }
                else if (slider_Brightness_GlowingYoyo.Value >= 0.35 && slider_Brightness_GlowingYoyo.Value < 0.65) { right_rate_GlowingYoyo = 0.03; }
                else { right_rate_GlowingYoyo = 0.00; }
                LinearGradientBrush gd_Saturation_GlowingYoyo = new LinearGradientBrush();
                LinearGradientBrush gd_Brightness_GlowingYoyo = new LinearGradientBrush();
                gd_Saturation_GlowingYoyo.StartPoint = new Point(0, 0);
                gd_Saturation_GlowingYoyo.EndPoint = new Point(1, 1);
                gd_Saturation_GlowingYoyo.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // At a GlowingYoyo saturation of 0.1 the color stop sits at 0.17, so even a thumb
                // at the far left shows a short colored segment.
                gd_Saturation_GlowingYoyo.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_GlowingYoyo.getValue()), Convert.ToByte(ucColorG_GlowingYoyo.getValue()), Convert.ToByte(ucColorB_GlowingYoyo.getValue())), slider_Saturation_GlowingYoyo.Value + left_rate_GlowingYoyo));
                gd_Saturation_GlowingYoyo.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_GlowingYoyo.Value + left_rate_GlowingYoyo));
                gd_Saturation_GlowingYoyo.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Saturation_GlowingYoyo.Template.FindName("RectSlider", slider_Saturation_GlowingYoyo) as Rectangle;
                rect.Fill = gd_Saturation_GlowingYoyo;
                gd_Brightness_GlowingYoyo.StartPoint = new Point(0, 0);
                gd_Brightness_GlowingYoyo.EndPoint = new Point(1, 1);
                gd_Brightness_GlowingYoyo.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                gd_Brightness_GlowingYoyo.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_GlowingYoyo.getValue()), Convert.ToByte(ucColorG_GlowingYoyo.getValue()), Convert.ToByte(ucColorB_GlowingYoyo.getValue())), slider_Brightness_GlowingYoyo.Value + right_rate_GlowingYoyo));
                gd_Brightness_GlowingYoyo.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brightness_GlowingYoyo.Value + right_rate_GlowingYoyo));
                gd_Brightness_GlowingYoyo.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Brightness_GlowingYoyo.Template.FindName("RectSlider", slider_Brightness_GlowingYoyo) as Rectangle;
                rect.Fill = gd_Brightness_GlowingYoyo;
            } else if (cbEffect.SelectedIndex == 5) {
                // Comet 彗星
                double left_rate_Comet, right_rate_Comet;
                // Index 5 reads the _Comet sliders with the same two bands and offsets.
                if (slider_Saturation_Comet.Value >= 0 && slider_Saturation_Comet.Value < 0.35) { left_rate_Comet = 0.07; }
                else if (slider_Saturation_Comet.Value >= 0.35 && slider_Saturation_Comet.Value < 0.65) { left_rate_Comet = 0.03; }
                else { left_rate_Comet = 0; }
                if (slider_Brightness_Comet.Value >= 0 && slider_Brightness_Comet.Value < 0.35) { right_rate_Comet = 0.07; }
                else if (slider_Brightness_Comet.Value >= 0.35 && slider_Brightness_Comet.Value < 0.65) { right_rate_Comet = 0.03; }
                else { right_rate_Comet = 0.00; }
                LinearGradientBrush gd_Saturation_Comet = new LinearGradientBrush();
                LinearGradientBrush gd_Brightness_Comet = new LinearGradientBrush();
                gd_Saturation_Comet.StartPoint = new Point(0, 0);
                gd_Saturation_Comet.EndPoint = new Point(1, 1);
                gd_Saturation_Comet.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // Comet's color comes from its own three channel controls, so changing the
                // channels of another effect does not alter these tracks.
                gd_Saturation_Comet.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Comet.getValue()), Convert.ToByte(ucColorG_Comet.getValue()), Convert.ToByte(ucColorB_Comet.getValue())), slider_Saturation_Comet.Value + left_rate_Comet));
                gd_Saturation_Comet.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Comet.Value + left_rate_Comet));
                gd_Saturation_Comet.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Saturation_Comet.Template.FindName("RectSlider", slider_Saturation_Comet) as Rectangle;
                rect.Fill = gd_Saturation_Comet;
                gd_Brightness_Comet.StartPoint = new Point(0, 0);
                gd_Brightness_Comet.EndPoint = new Point(1, 1);
                gd_Brightness_Comet.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                // A Comet brightness of 0.64 is still in the middle band and yields 0.67, while
                // 0.65 gives only 0.65. The edge therefore moves slightly left as the value
                // crosses that band boundary.
                gd_Brightness_Comet.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Comet.getValue()), Convert.ToByte(ucColorG_Comet.getValue()), Convert.ToByte(ucColorB_Comet.getValue())), slider_Brightness_Comet.Value + right_rate_Comet));
                gd_Brightness_Comet.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brightness_Comet.Value + right_rate_Comet));
                gd_Brightness_Comet.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Brightness_Comet.Template.FindName("RectSlider", slider_Brightness_Comet) as Rectangle;
                rect.Fill = gd_Brightness_Comet;
            } else if (cbEffect.SelectedIndex == 7) {
                // Index 7 paints the _Cross sliders.
                double left_rate_Cross, right_rate_Cross;
                if (slider_Saturation_Cross.Value >= 0 && slider_Saturation_Cross.Value < 0.35) { left_rate_Cross = 0.07; }
                else if (slider_Saturation_Cross.Value >= 0.35 && slider_Saturation_Cross.Value < 0.65) { left_rate_Cross = 0.03; }
                else { left_rate_Cross = 0; }
                if (slider_Brightness_Cross.Value >= 0 && slider_Brightness_Cross.Value < 0.35) { right_rate_Cross = 0.07; }
                else if (slider_Brightness_Cross.Value >= 0.35 && slider_Brightness_Cross.Value < 0.65) { right_rate_Cross = 0.03; }
                else { right_rate_Cross = 0.00; }
                LinearGradientBrush gd_Saturation_Cross = new LinearGradientBrush();
                LinearGradientBrush gd_Brightness_Cross = new LinearGradientBrush();
                gd_Saturation_Cross.StartPoint = new Point(0, 0);
                gd_Saturation_Cross.EndPoint = new Point(1, 1);
                gd_Saturation_Cross.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // As in every branch, the color stop and the gray stop that follows share one
                // offset: value plus left_rate_Cross.
                gd_Saturation_Cross.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Cross.getValue()), Convert.ToByte(ucColorG_Cross.getValue()), Convert.ToByte(ucColorB_Cross.getValue())), slider_Saturation_Cross.Value + left_rate_Cross));
                gd_Saturation_Cross.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Cross.Value + left_rate_Cross));
                gd_Saturation_Cross.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Saturation_Cross.Template.FindName("RectSlider", slider_Saturation_Cross) as Rectangle;
                rect.Fill = gd_Saturation_Cross;
                gd_Brightness_Cross.StartPoint = new Point(0, 0);
                gd_Brightness_Cross.EndPoint = new Point(1, 1);
                gd_Brightness_Cross.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                gd_Brightness_Cross.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Cross.getValue()), Convert.ToByte(ucColorG_Cross.getValue()), Convert.ToByte(ucColorB_Cross.getValue())), slider_Brightness_Cross.Value + right_rate_Cross));
                gd_Brightness_Cross.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brightness_Cross.Value + right_rate_Cross));
                gd_Brightness_Cross.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                // This is the last lookup in the Cross branch, so rect is left pointing at the
                // Cross brightness track.
                rect = slider_Brightness_Cross.Template.FindName("RectSlider", slider_Brightness_Cross) as Rectangle;
                rect.Fill = gd_Brightness_Cross;
            } else if (cbEffect.SelectedIndex == 8) {
                // Index 8 is the highest handled index and paints the _StarryNight sliders. Any
                // index above 8 matches no branch.
                double left_rate_StarryNight, right_rate_StarryNight;
                if (slider_Saturation_StarryNight.Value >= 0 && slider_Saturation_StarryNight.Value < 0.35) { left_rate_StarryNight = 0.07; }
                else if (slider_Saturation_StarryNight.Value >= 0.35 && slider_Saturation_StarryNight.Value < 0.65) { left_rate_StarryNight = 0.03; }
                else { left_rate_StarryNight = 0; }
                if (slider_Brightness_StarryNight.Value >= 0 && slider_Brightness_StarryNight.Value < 0.35) { right_rate_StarryNight = 0.07; }
                else if (slider_Brightness_StarryNight.Value >= 0.35 && slider_Brightness_StarryNight.Value < 0.65) { right_rate_StarryNight = 0.03; }
                else { right_rate_StarryNight = 0.00; }
                LinearGradientBrush gd_Saturation_StarryNight = new LinearGradientBrush();
                LinearGradientBrush gd_Brightness_StarryNight = new LinearGradientBrush();
                gd_Saturation_StarryNight.StartPoint = new Point(0, 0);
                gd_Saturation_StarryNight.EndPoint = new Point(1, 1);
                gd_Saturation_StarryNight.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // A StarryNight saturation of 0.34 gives 0.41, but 0.35 gives only 0.38. The
                // colored edge steps back a little as the value crosses into the middle band.
                gd_Saturation_StarryNight.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Saturation_StarryNight.Value + left_rate_StarryNight));
                gd_Saturation_StarryNight.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_StarryNight.Value + left_rate_StarryNight));
                gd_Saturation_StarryNight.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Saturation_StarryNight.Template.FindName("RectSlider", slider_Saturation_StarryNight) as Rectangle;
                rect.Fill = gd_Saturation_StarryNight;
                gd_Brightness_StarryNight.StartPoint = new Point(0, 0);
                gd_Brightness_StarryNight.EndPoint = new Point(1, 1);
                gd_Brightness_StarryNight.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                // The track blends from black to the StarryNight color up to brightness value plus
                // right_rate_StarryNight, then turns dark gray.
                gd_Brightness_StarryNight.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Brightness_StarryNight.Value + right_rate_StarryNight));
                gd_Brightness_StarryNight.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brightness_StarryNight.Value + right_rate_StarryNight));
                gd_Brightness_StarryNight.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                // After this assignment rect references the StarryNight brightness track, which is
                // what the member holds when the method returns through this branch.
                rect = slider_Brightness_StarryNight.Template.FindName("RectSlider", slider_Brightness_StarryNight) as Rectangle;
                rect.Fill = gd_Brightness_StarryNight;
            }
        }
    }
}
