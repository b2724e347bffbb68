/*
 * Repaints the tracks of one lighting effect's saturation and brightness sliders so that each
 * track shows the colour currently set. GradientSliderALL uses the effect number to pick that
 * effect's sliders and its red, green and blue controls. It builds one diagonal
 * LinearGradientBrush per slider and assigns it to the Rectangle named RectSlider inside that
 * slider's template. The rect field is shared scratch state that each assignment overwrites, so
 * after a call it refers to the last track painted. The sliders' templates must already be applied
 * before any call, because the rectangles are looked up from them.
 */
using System;
using System.Management;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Effects;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Handles effect numbers 0, 1, 3, 5, 6, 7 and 8, and each number has its own sliders and
        /// colour controls. The numbers 2 and 4, and any other number, match no branch, so the
        /// method returns without changing anything. Every branch runs the same steps on different
        /// controls, so a change to one branch usually needs the same change in the other six.
        /// </summary>
        public void GradientSliderALL(int iEffect)
        {
            if(0 == iEffect)
            {
                // The gap moves the hard colour-to-grey edge a little past the slider value, and
                // the gap is wider when the value is low. A value of 0.2 gives a gap of 0.07 and
                // an edge at 0.27. A value of 0.5 gives 0.03 and an edge at 0.53. A value of 0.8
                // gives 0, so the edge sits exactly at 0.8.
                double iWhiteGap_Static, iBlackGap_Static;
                // The bands are half-open, so exactly 0.35 falls in the middle band and exactly
                // 0.65 in the last. A negative value passes neither test and also gets a gap of 0.
                if (slider_Saturation_Static.Value >= 0 && slider_Saturation_Static.Value < 0.35)
                {
                    iWhiteGap_Static = 0.07;
                }
                else if (slider_Saturation_Static.Value >= 0.35 && slider_Saturation_Static.Value < 0.65)
                {
                    iWhiteGap_Static = 0.03;
                }
                else
                {
                    iWhiteGap_Static = 0;
                }
            
                // Uses the same thresholds as the saturation gap but reads its own slider, so the
                // two tracks can have different edge positions in the same call.
                if (slider_Brightness_Static.Value >= 0 && slider_Brightness_Static.Value < 0.35)
                {
                    iBlackGap_Static = 0.07;
                }
                else if (slider_Brightness_Static.Value >= 0.35 && slider_Brightness_Static.Value < 0.65)
                {
                    iBlackGap_Static = 0.03;
                }
                else
                {
                    iBlackGap_Static = 0;
                }
            
                // New brushes are created on every call instead of editing the old ones, so each
                // call fully replaces whatever Fill the two track rectangles had before.
                LinearGradientBrush lgbSaturation_Static = new LinearGradientBrush();
                LinearGradientBrush lgbBrightness_Static = new LinearGradientBrush();
                // By default these points are relative to the rectangle's bounding box, so the
                // gradient runs from the top-left corner to the bottom-right corner whatever size
                // the track is.
                lgbSaturation_Static.StartPoint = new Point(0, 0);
                lgbSaturation_Static.EndPoint = new Point(1, 1);
                // White at offset 0 blends into the selected colour, so the track up to the edge
                // shows a ramp from white to that colour.
                lgbSaturation_Static.GradientStops.Add(new GradientStop(Colors.White, 0));
                // All three channel values go through Convert.ToByte, which throws if a value lies
                // outside 0 to 255 or cannot be converted. The colour controls must therefore hold
                // byte-range values before this runs.
                lgbSaturation_Static.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_Saturation_Static.Value + iWhiteGap_Static));
                // This grey stop has the same offset as the colour stop, and two stops at one
                // offset give a sharp edge instead of a blend. The grey stop at offset 1 then
                // keeps everything past the edge flat grey.
                lgbSaturation_Static.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Static.Value + iWhiteGap_Static));
                lgbSaturation_Static.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                // FindName returns null when the template is not applied yet or has no element
                // named RectSlider, and the cast gives null for a non-Rectangle. In either case
                // the Fill assignment on the next line throws a NullReferenceException.
                rect = slider_Saturation_Static.Template.FindName("RectSlider", slider_Saturation_Static) as Rectangle;
                rect.Fill = lgbSaturation_Static;
            
                // Builds the same four stops as the saturation brush, but with black at offset 0,
                // so this track ramps from black to the colour before the grey edge.
                lgbBrightness_Static.StartPoint = new Point(0, 0);
                lgbBrightness_Static.EndPoint = new Point(1, 1);
                lgbBrightness_Static.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // Reads the channel controls again instead of reusing the saturation colour, so
                // both tracks show whatever the controls hold at the moment each brush is built.
                lgbBrightness_Static.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_Brightness_Static.Value + iBlackGap_Static));
                lgbBrightness_Static.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_Static.Value + iBlackGap_Static));
                lgbBrightness_Static.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                // Reassigning rect here leaves the shared field pointing at the brightness track
                // when the branch ends, and any later reader of rect sees that rectangle.
                rect = slider_Brightness_Static.Template.FindName("RectSlider", slider_Brightness_Static) as Rectangle;
                rect.Fill = lgbBrightness_Static;
            }
            else if (1 == iEffect)
            {
                // Effect 1 repeats the steps of effect 0 with the Breathing sliders and the
                // Breathing colour controls, and only the control names differ.
                double iWhiteGap_Breathing, iBlackGap_Breathing;
                if (slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35)
                {
                    iWhiteGap_Breathing = 0.07;
                }
                else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                {
                    iWhiteGap_Breathing = 0.03;
                }
                else
                {
                    iWhiteGap_Breathing = 0;
                }
            
                // The thresholds make the edge jump back as the value crosses a band. A brightness
                // of 0.64 gets a gap of 0.03 and an edge at 0.67, while 0.65 gets a gap of 0 and
                // an edge at 0.65. Likewise 0.34 puts the edge at 0.41, and 0.35 puts it at 0.38.
                if (slider_Brightness_Breathing.Value >= 0 && slider_Brightness_Breathing.Value < 0.35)
                {
                    iBlackGap_Breathing = 0.07;
                }
                else if (slider_Brightness_Breathing.Value >= 0.35 && slider_Brightness_Breathing.Value < 0.65)
                {
                    iBlackGap_Breathing = 0.03;
                }
                else
                {
                    iBlackGap_Breathing = 0;
                }
            
                LinearGradientBrush lgbSaturation_Breathing = new LinearGradientBrush();
                LinearGradientBrush lgbBrightness_Breathing = new LinearGradientBrush();
                lgbSaturation_Breathing.StartPoint = new Point(0, 0);
                lgbSaturation_Breathing.EndPoint = new Point(1, 1);
                lgbSaturation_Breathing.GradientStops.Add(new GradientStop(Colors.White, 0));
                // Nothing here clamps the offset, so it stays within 0 to 1 only as long as the
                // slider's range keeps value plus gap inside that interval.
                lgbSaturation_Breathing.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + iWhiteGap_Breathing));
                lgbSaturation_Breathing.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + iWhiteGap_Breathing));
                lgbSaturation_Breathing.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                // Each slider is searched within its own template instance. Finding RectSlider in
                // one slider gives no guarantee that another slider's template has it.
                rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as Rectangle;
                rect.Fill = lgbSaturation_Breathing;
            
                lgbBrightness_Breathing.StartPoint = new Point(0, 0);
                lgbBrightness_Breathing.EndPoint = new Point(1, 1);
                lgbBrightness_Breathing.GradientStops.Add(new GradientStop(Colors.Black, 0));
                lgbBrightness_Breathing.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brightness_Breathing.Value + iBlackGap_Breathing));
                lgbBrightness_Breathing.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_Breathing.Value + iBlackGap_Breathing));
                lgbBrightness_Breathing.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brightness_Breathing.Template.FindName("RectSlider", slider_Brightness_Breathing) as Rectangle;
                rect.Fill = lgbBrightness_Breathing;
            }
            else if (3 == iEffect)
            {
                // Effect 3 uses the Wave sliders and colour controls with the same gap bands and
                // stop layout.
                double iWhiteGap_Wave, iBlackGap_Wave;
                if (slider_Saturation_Wave.Value >= 0 && slider_Saturation_Wave.Value < 0.35)
                {
                    iWhiteGap_Wave = 0.07;
                }
                else if (slider_Saturation_Wave.Value >= 0.35 && slider_Saturation_Wave.Value < 0.65)
                {
                    iWhiteGap_Wave = 0.03;
                }
                else
                {
                    iWhiteGap_Wave = 0;
                }
            
                if (slider_Brightness_Wave.Value >= 0 && slider_Brightness_Wave.Value < 0.35)
                {
                    iBlackGap_Wave = 0.07;
                }
                else if (slider_Brightness_Wave.Value >= 0.35 && slider_Brightness_Wave.Value < 0.65)
                {
                    iBlackGap_Wave = 0.03;
                }
                else
                {
                    iBlackGap_Wave = 0;
                }
            
                // Both Wave brushes are local and are only attached to the rectangles, so nothing
                // here keeps them after the method returns.
                LinearGradientBrush lgbSaturation_Wave = new LinearGradientBrush();
                LinearGradientBrush lgbBrightness_Wave = new LinearGradientBrush();
                lgbSaturation_Wave.StartPoint = new Point(0, 0);
                lgbSaturation_Wave.EndPoint = new Point(1, 1);
                lgbSaturation_Wave.GradientStops.Add(new GradientStop(Colors.White, 0));
                // If the saturation value is 0, the gap of 0.07 still places the colour at offset
                // 0.07. The track then shows a short white-to-colour ramp before the grey begins.
                lgbSaturation_Wave.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Saturation_Wave.Value + iWhiteGap_Wave));
                lgbSaturation_Wave.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Wave.Value + iWhiteGap_Wave));
                lgbSaturation_Wave.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Wave.Template.FindName("RectSlider", slider_Saturation_Wave) as Rectangle;
                rect.Fill = lgbSaturation_Wave;
            
                lgbBrightness_Wave.StartPoint = new Point(0, 0);
                lgbBrightness_Wave.EndPoint = new Point(1, 1);
                // With a brightness of 0, the black-to-colour ramp covers only the first 0.07 of
                // the diagonal, and the remaining track is grey.
                lgbBrightness_Wave.GradientStops.Add(new GradientStop(Colors.Black, 0));
                lgbBrightness_Wave.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Brightness_Wave.Value + iBlackGap_Wave));
                lgbBrightness_Wave.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_Wave.Value + iBlackGap_Wave));
                lgbBrightness_Wave.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brightness_Wave.Template.FindName("RectSlider", slider_Brightness_Wave) as Rectangle;
                rect.Fill = lgbBrightness_Wave;
            }
            else if (6 == iEffect)
            {
                // Effect 6 comes before effect 5 in this chain. The order has no effect, because
                // each test compares the number for equality with a distinct constant.
                double iWhiteGap_GlowingYoyo, iBlackGap_GlowingYoyo;
                if (slider_Saturation_GlowingYoyo.Value >= 0 && slider_Saturation_GlowingYoyo.Value < 0.35)
                {
                    iWhiteGap_GlowingYoyo = 0.07;
                }
                else if (slider_Saturation_GlowingYoyo.Value >= 0.35 && slider_Saturation_GlowingYoyo.Value < 0.65)
                {
                    iWhiteGap_GlowingYoyo = 0.03;
                }
                else
                {
                    iWhiteGap_GlowingYoyo = 0;
                }
            
                if (slider_Brightness_GlowingYoyo.Value >= 0 && slider_Brightness_GlowingYoyo.Value < 0.35)
                {
                    iBlackGap_GlowingYoyo = 0.07;
                }
                else if (slider_Brightness_GlowingYoyo.Value >= 0.35 && slider_Brightness_GlowingYoyo.Value < 0.65)
                {
                    iBlackGap_GlowingYoyo = 0.03;
                }
                else
                {
                    iBlackGap_GlowingYoyo = 0;
                }
            
                LinearGradientBrush lgbSaturation_GlowingYoyo = new LinearGradientBrush();
                LinearGradientBrush lgbBrightness_GlowingYoyo = new LinearGradientBrush();
                lgbSaturation_GlowingYoyo.StartPoint = new Point(0, 0);
                lgbSaturation_GlowingYoyo.EndPoint = new Point(1, 1);
                lgbSaturation_GlowingYoyo.GradientStops.Add(new GradientStop(Colors.White, 0));
                // Color.FromRgb produces a fully opaque colour, so the track never shows
                // transparency, whatever values the controls hold.
                lgbSaturation_GlowingYoyo.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_GlowingYoyo.getValue()), Convert.ToByte(ucColorG_GlowingYoyo.getValue()), Convert.ToByte(ucColorB_GlowingYoyo.getValue())), slider_Saturation_GlowingYoyo.Value + iWhiteGap_GlowingYoyo));
                lgbSaturation_GlowingYoyo.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_GlowingYoyo.Value + iWhiteGap_GlowingYoyo));
                lgbSaturation_GlowingYoyo.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                // As in the other branches, a missing or non-Rectangle RectSlider in this slider's
                // template makes the next line throw.
                rect = slider_Saturation_GlowingYoyo.Template.FindName("RectSlider", slider_Saturation_GlowingYoyo) as Rectangle;
                rect.Fill = lgbSaturation_GlowingYoyo;
            
                lgbBrightness_GlowingYoyo.StartPoint = new Point(0, 0);
                lgbBrightness_GlowingYoyo.EndPoint = new Point(1, 1);
                lgbBrightness_GlowingYoyo.GradientStops.Add(new GradientStop(Colors.Black, 0));
                lgbBrightness_GlowingYoyo.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_GlowingYoyo.getValue()), Convert.ToByte(ucColorG_GlowingYoyo.getValue()), Convert.ToByte(ucColorB_GlowingYoyo.getValue())), slider_Brightness_GlowingYoyo.Value + iBlackGap_GlowingYoyo));
                lgbBrightness_GlowingYoyo.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_GlowingYoyo.Value + iBlackGap_GlowingYoyo));
                lgbBrightness_GlowingYoyo.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brightness_GlowingYoyo.Template.FindName("RectSlider", slider_Brightness_GlowingYoyo) as Rectangle;
                rect.Fill = lgbBrightness_GlowingYoyo;
            }
            else if (5 == iEffect)
            {
                // Effect 5 uses the Comet sliders and colour controls, and every constant matches
                // the other branches.
                double iWhiteGap_Comet, iBlackGap_Comet;
                if (slider_Saturation_Comet.Value >= 0 && slider_Saturation_Comet.Value < 0.35)
                {
                    iWhiteGap_Comet = 0.07;
                }
                else if (slider_Saturation_Comet.Value >= 0.35 && slider_Saturation_Comet.Value < 0.65)
                {
                    iWhiteGap_Comet = 0.03;
                }
                else
                {
                    iWhiteGap_Comet = 0;
                }
            
                if (slider_Brightness_Comet.Value >= 0 && slider_Brightness_Comet.Value < 0.35)
                {
                    iBlackGap_Comet = 0.07;
                }
                else if (slider_Brightness_Comet.Value >= 0.35 && slider_Brightness_Comet.Value < 0.65)
                {
                    iBlackGap_Comet = 0.03;
                }
                else
                {
                    iBlackGap_Comet = 0;
                }
            
                LinearGradientBrush lgbSaturation_Comet = new LinearGradientBrush();
                LinearGradientBrush lgbBrightness_Comet = new LinearGradientBrush();
                lgbSaturation_Comet.StartPoint = new Point(0, 0);
                lgbSaturation_Comet.EndPoint = new Point(1, 1);
                lgbSaturation_Comet.GradientStops.Add(new GradientStop(Colors.White, 0));
                // The same three Comet channel values also feed the brightness brush below, so
                // both Comet tracks show one colour.
                lgbSaturation_Comet.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Comet.getValue()), Convert.ToByte(ucColorG_Comet.getValue()), Convert.ToByte(ucColorB_Comet.getValue())), slider_Saturation_Comet.Value + iWhiteGap_Comet));
                lgbSaturation_Comet.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Comet.Value + iWhiteGap_Comet));
                lgbSaturation_Comet.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Comet.Template.FindName("RectSlider", slider_Saturation_Comet) as Rectangle;
                rect.Fill = lgbSaturation_Comet;
            
                lgbBrightness_Comet.StartPoint = new Point(0, 0);
                lgbBrightness_Comet.EndPoint = new Point(1, 1);
                lgbBrightness_Comet.GradientStops.Add(new GradientStop(Colors.Black, 0));
                lgbBrightness_Comet.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Comet.getValue()), Convert.ToByte(ucColorG_Comet.getValue()), Convert.ToByte(ucColorB_Comet.getValue())), slider_Brightness_Comet.Value + iBlackGap_Comet));
                lgbBrightness_Comet.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_Comet.Value + iBlackGap_Comet));
                lgbBrightness_Comet.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brightness_Comet.Template.FindName("RectSlider", slider_Brightness_Comet) as Rectangle;
                rect.Fill = lgbBrightness_Comet;
            }
            else if (7 == iEffect)
            {
                // Effect 7 uses the Cross sliders and colour controls.
                double iWhiteGap_Cross, iBlackGap_Cross;
                if (slider_Saturation_Cross.Value >= 0 && slider_Saturation_Cross.Value < 0.35)
                {
                    iWhiteGap_Cross = 0.07;
                }
                else if (slider_Saturation_Cross.Value >= 0.35 && slider_Saturation_Cross.Value < 0.65)
                {
                    iWhiteGap_Cross = 0.03;
                }
                else
                {
                    iWhiteGap_Cross = 0;
                }
            
                if (slider_Brightness_Cross.Value >= 0 && slider_Brightness_Cross.Value < 0.35)
                {
                    iBlackGap_Cross = 0.07;
                }
                else if (slider_Brightness_Cross.Value >= 0.35 && slider_Brightness_Cross.Value < 0.65)
                {
                    iBlackGap_Cross = 0.03;
                }
                else
                {
                    iBlackGap_Cross = 0;
                }
            
                LinearGradientBrush lgbSaturation_Cross = new LinearGradientBrush();
                LinearGradientBrush lgbBrightness_Cross = new LinearGradientBrush();
                lgbSaturation_Cross.StartPoint = new Point(0, 0);
                lgbSaturation_Cross.EndPoint = new Point(1, 1);
                lgbSaturation_Cross.GradientStops.Add(new GradientStop(Colors.White, 0));
                // The colour and grey stops for Cross share one offset, value plus gap. For a
                // value of 0.4 that offset is 0.43, and the grey fills from 0.43 to the end.
                lgbSaturation_Cross.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Cross.getValue()), Convert.ToByte(ucColorG_Cross.getValue()), Convert.ToByte(ucColorB_Cross.getValue())), slider_Saturation_Cross.Value + iWhiteGap_Cross));
                lgbSaturation_Cross.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Cross.Value + iWhiteGap_Cross));
                lgbSaturation_Cross.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Cross.Template.FindName("RectSlider", slider_Saturation_Cross) as Rectangle;
                rect.Fill = lgbSaturation_Cross;
            
                lgbBrightness_Cross.StartPoint = new Point(0, 0);
                lgbBrightness_Cross.EndPoint = new Point(1, 1);
                lgbBrightness_Cross.GradientStops.Add(new GradientStop(Colors.Black, 0));
                lgbBrightness_Cross.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Cross.getValue()), Convert.ToByte(ucColorG_Cross.getValue()), Convert.ToByte(ucColorB_Cross.getValue())), slider_Brightness_Cross.Value + iBlackGap_Cross));
                lgbBrightness_Cross.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_Cross.Value + iBlackGap_Cross));
                lgbBrightness_Cross.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                // After this line rect refers to the Cross brightness track.
                rect = slider_Brightness_Cross.Template.FindName("RectSlider", slider_Brightness_Cross) as Rectangle;
                rect.Fill = lgbBrightness_Cross;
            }
            else if (8 == iEffect)
            {
                // Effect 8 uses the StarryNight controls. This is the last test in the chain, and
                // it has no else, so unmatched numbers fall through silently.
                double iWhiteGap_StarryNight, iBlackGap_StarryNight;
                if (slider_Saturation_StarryNight.Value >= 0 && slider_Saturation_StarryNight.Value < 0.35)
                {
                    iWhiteGap_StarryNight = 0.07;
                }
                else if (slider_Saturation_StarryNight.Value >= 0.35 && slider_Saturation_StarryNight.Value < 0.65)
                {
                    iWhiteGap_StarryNight = 0.03;
                }
                else
                {
                    iWhiteGap_StarryNight = 0;
                }
            
                if (slider_Brightness_StarryNight.Value >= 0 && slider_Brightness_StarryNight.Value < 0.35)
                {
                    iBlackGap_StarryNight = 0.07;
                }
                else if (slider_Brightness_StarryNight.Value >= 0.35 && slider_Brightness_StarryNight.Value < 0.65)
                {
                    iBlackGap_StarryNight = 0.03;
                }
                else
                {
                    iBlackGap_StarryNight = 0;
                }
            
                LinearGradientBrush lgbSaturation_StarryNight = new LinearGradientBrush();
                LinearGradientBrush lgbBrightness_StarryNight = new LinearGradientBrush();
                lgbSaturation_StarryNight.StartPoint = new Point(0, 0);
                lgbSaturation_StarryNight.EndPoint = new Point(1, 1);
                lgbSaturation_StarryNight.GradientStops.Add(new GradientStop(Colors.White, 0));
                // The colour controls are read three times for this brush and three more times for
                // the brightness brush below, six reads in all for this effect.
                lgbSaturation_StarryNight.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Saturation_StarryNight.Value + iWhiteGap_StarryNight));
                lgbSaturation_StarryNight.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_StarryNight.Value + iWhiteGap_StarryNight));
                lgbSaturation_StarryNight.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_StarryNight.Template.FindName("RectSlider", slider_Saturation_StarryNight) as Rectangle;
                rect.Fill = lgbSaturation_StarryNight;
            
                lgbBrightness_StarryNight.StartPoint = new Point(0, 0);
                lgbBrightness_StarryNight.EndPoint = new Point(1, 1);
                lgbBrightness_StarryNight.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // The brightness brush for StarryNight reuses the channel controls of the
                // saturation brush, so both of its tracks end in the same colour.
                lgbBrightness_StarryNight.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Brightness_StarryNight.Value + iBlackGap_StarryNight));
                lgbBrightness_StarryNight.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_StarryNight.Value + iBlackGap_StarryNight));
                lgbBrightness_StarryNight.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                // After the last assignment, rect holds the StarryNight brightness rectangle until
                // the next call changes it.
                rect = slider_Brightness_StarryNight.Template.FindName("RectSlider", slider_Brightness_StarryNight) as Rectangle;
                rect.Fill = lgbBrightness_StarryNight;
            }
        }
    }
}
