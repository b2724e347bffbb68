/*
 * Repaints the tracks of a pair of saturation and brightness sliders so that they show the current
 * lighting color, choosing the pair that belongs to the effect selected in cbEffect.
 * GradientSlider reads the effect index, the matching slider values and the red, green and blue
 * values from that effect's ucColor controls. It then builds two diagonal LinearGradientBrush
 * objects and assigns each one to the Rectangle named RectSlider inside a slider's template. The
 * only shared state it writes is the rect field, which ends up holding the last rectangle painted.
 * Each slider's template must already be applied before a call, because the rectangles are looked
 * up inside those templates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;


namespace ZALDENIX
{
    /// <summary>
    /// Lighting.xaml 的交互逻辑
    /// </summary>
    public partial class Lighting : UserControl
    {
        #region Gradient Slider

        /// <summary>
        /// At most one of the effect blocks below runs, because each one tests a different
        /// cbEffect.SelectedIndex. For index 2, for no selection (-1) or for any index above 9,
        /// nothing is repainted and rect is left as it was. Every call builds new brushes, so
        /// calling it again just replaces each track's old Fill.
        /// </summary>
        public void GradientSlider()
        {
            //静态
            if (cbEffect.SelectedIndex == 0)
            {
                //饱和度
                Double SOffset;
                // Sets how far the color edge is pushed past the slider value. Values in [0, 0.35)
                // get 0.07, values in [0.35, 0.65) get 0.03, and any value from 0.65 up, or any
                // negative value, gets 0. For example, Value 0.2 puts the edge at 0.27, 0.5 puts
                // it at 0.53, and 0.8 leaves it at 0.8. For values in 0–1 the sum never passes 1,
                // since the shifted bands top out just under 0.42 and 0.68.
                if (slider_S.Value >= 0 && slider_S.Value < 0.35)
                    SOffset = 0.07;
                else if (slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                    SOffset = 0.03;
                else SOffset = 0;

                // Brightness uses the same three bands as saturation but is worked out separately
                // from slider_B, so the two tracks can have their edges at different positions.
                Double BOffset;
                if (slider_B.Value >= 0 && slider_B.Value < 0.35)
                    BOffset = 0.07;
                else if (slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                    BOffset = 0.03;
                else BOffset = 0;

                // Two new brushes are built on each call instead of editing the old ones. The
                // saturation brush runs from white to the chosen color, and the lightness brush
                // runs from black to the chosen color.
                LinearGradientBrush SaturationBrush = new LinearGradientBrush();
                LinearGradientBrush LightnessBrush = new LinearGradientBrush();
                // With the default relative mapping, (0,0) to (1,1) lays the gradient along the
                // diagonal of the rectangle's bounding box, from the top-left corner to the
                // bottom-right corner, so stop offsets are fractions of that diagonal.
                SaturationBrush.StartPoint = new System.Windows.Point(0, 0);
                SaturationBrush.EndPoint = new System.Windows.Point(1, 1);
                // The order of the stops matters: white at 0, the chosen color at the edge, dark
                // gray at that same edge, and dark gray at 1. Before the edge the track fades from
                // white into the color; after it the track is flat dark gray.
                SaturationBrush.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // The color is rebuilt from the three static ucColor controls. Convert.ToByte
                // throws an OverflowException if any of them gives a value outside 0–255, which
                // stops the repaint before rect.Fill is set.
                SaturationBrush.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S.Value + SOffset));
                // This stop has the same offset as the color stop above, so nothing is blended
                // between them and the track switches sharply from the color to RGB(60, 60, 60) at
                // value plus offset.
                SaturationBrush.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S.Value + SOffset));
                // Keeps the dark gray going to the end of the gradient, so everything past the
                // edge stays one flat shade.
                SaturationBrush.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // FindName searches the applied template of slider_S for an element named
                // RectSlider. If the template is not applied yet, has no such element, or that
                // element is not a Rectangle, the as cast gives null and the next line throws a
                // NullReferenceException.
                rect = slider_S.Template.FindName("RectSlider", slider_S) as System.Windows.Shapes.Rectangle;
                rect.Fill = SaturationBrush;
                LightnessBrush.StartPoint = new System.Windows.Point(0, 0);
                LightnessBrush.EndPoint = new System.Windows.Point(1, 1);
                // The lightness track starts at black instead of white, so before the edge the
                // color rises from dark to full. The edge and the gray tail follow the same rules
                // as the saturation track.
                LightnessBrush.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // The three static color values are read again instead of reusing the saturation
                // color. The stop offset here is slider_B's value plus BOffset.
                LightnessBrush.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B.Value + BOffset));
                LightnessBrush.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B.Value + BOffset));
                LightnessBrush.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // rect is reassigned here, so after this block it points at the brightness
                // slider's rectangle. The saturation rectangle keeps its brush only through its
                // own Fill.
                rect = slider_B.Template.FindName("RectSlider", slider_B) as System.Windows.Shapes.Rectangle;
                rect.Fill = LightnessBrush;
            }


            // Index 1 repeats the index 0 steps using the breathing sliders and the breathing
            // ucColor controls; only the controls that are read and painted are different.
            if (cbEffect.SelectedIndex == 1)
            {
                /*Set the Offset*/
                //饱和度
                Double SOffset_Breathing;
                // The bands are the same as before: 0.07 below 0.35, 0.03 from 0.35 up to 0.65,
                // and 0 otherwise. For example, Value 0.1 gives an edge at 0.17.
                if (slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35)
                    SOffset_Breathing = 0.07;
                else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                    SOffset_Breathing = 0.03;
                else SOffset_Breathing = 0;

                Double BOffset_Breathing;
                if (slider_Brighness_Breathing.Value >= 0 && slider_Brighness_Breathing.Value < 0.35)
                    BOffset_Breathing = 0.07;
                else if (slider_Brighness_Breathing.Value >= 0.35 && slider_Brighness_Breathing.Value < 0.65)
                    BOffset_Breathing = 0.03;
                else BOffset_Breathing = 0;

                // New saturation and lightness brushes for the breathing tracks, laid out along
                // the diagonal like the static pair.
                LinearGradientBrush SaturationBrushBreathing = new LinearGradientBrush();
                LinearGradientBrush LightnessBrushBreathing = new LinearGradientBrush();
                SaturationBrushBreathing.StartPoint = new System.Windows.Point(0, 0);
                SaturationBrushBreathing.EndPoint = new System.Windows.Point(1, 1);
                SaturationBrushBreathing.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // The breathing color comes from ucColorR/G/B_Breathing. If any of them is outside
                // 0–255, Convert.ToByte throws before either breathing track is repainted.
                SaturationBrushBreathing.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + SOffset_Breathing));
                SaturationBrushBreathing.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + SOffset_Breathing));
                SaturationBrushBreathing.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // The template of slider_Saturation_Breathing must be applied and must hold a
                // Rectangle named RectSlider; otherwise rect is null and the Fill assignment
                // throws.
                rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as System.Windows.Shapes.Rectangle;
                rect.Fill = SaturationBrushBreathing;
                LightnessBrushBreathing.StartPoint = new System.Windows.Point(0, 0);
                LightnessBrushBreathing.EndPoint = new System.Windows.Point(1, 1);
                LightnessBrushBreathing.GradientStops.Add(new GradientStop(Colors.Black, 0));
                LightnessBrushBreathing.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brighness_Breathing.Value + BOffset_Breathing));
                LightnessBrushBreathing.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Breathing.Value + BOffset_Breathing));
                LightnessBrushBreathing.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // The brightness slider is looked up last, so rect ends on its rectangle when
                // index 1 is selected.
                rect = slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as System.Windows.Shapes.Rectangle;
                rect.Fill = LightnessBrushBreathing;
            }
            // Index 3 handles the wave sliders with the same offsets and stops, taking its colors
            // from the wave ucColor controls.
            if (cbEffect.SelectedIndex == 3)
            {
                /*Set the Offset*/
                //饱和度
                Double SOffset_Wave;
                // For example, a wave saturation value of exactly 0.35 falls out of the first band
                // and into the second, which puts the edge at 0.38 instead of 0.42.
                if (slider_Saturation_Wave.Value >= 0 && slider_Saturation_Wave.Value < 0.35)
                    SOffset_Wave = 0.07;
                else if (slider_Saturation_Wave.Value >= 0.35 && slider_Saturation_Wave.Value < 0.65)
                    SOffset_Wave = 0.03;
                else SOffset_Wave = 0;

                Double BOffset_Wave;
                if (slider_Brighness_Wave.Value >= 0 && slider_Brighness_Wave.Value < 0.35)
                    BOffset_Wave = 0.07;
                else if (slider_Brighness_Wave.Value >= 0.35 && slider_Brighness_Wave.Value < 0.65)
                    BOffset_Wave = 0.03;
                else BOffset_Wave = 0;

                LinearGradientBrush SaturationBrushWave = new LinearGradientBrush();
                LinearGradientBrush LightnessBrushWave = new LinearGradientBrush();
                SaturationBrushWave.StartPoint = new System.Windows.Point(0, 0);
                SaturationBrushWave.EndPoint = new System.Windows.Point(1, 1);
                SaturationBrushWave.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // The wave color stop sits at value plus offset. Together with the dark gray stop
                // at the same offset, it makes a hard edge on the wave saturation track.
                SaturationBrushWave.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Saturation_Wave.Value + SOffset_Wave));
                SaturationBrushWave.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Wave.Value + SOffset_Wave));
                SaturationBrushWave.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Wave.Template.FindName("RectSlider", slider_Saturation_Wave) as System.Windows.Shapes.Rectangle;
                rect.Fill = SaturationBrushWave;
                LightnessBrushWave.StartPoint = new System.Windows.Point(0, 0);
                LightnessBrushWave.EndPoint = new System.Windows.Point(1, 1);
                LightnessBrushWave.GradientStops.Add(new GradientStop(Colors.Black, 0));
                LightnessBrushWave.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Brighness_Wave.Value + BOffset_Wave));
                LightnessBrushWave.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Wave.Value + BOffset_Wave));
                LightnessBrushWave.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // After this line rect refers to the rectangle of the wave brightness track.
                rect = slider_Brighness_Wave.Template.FindName("RectSlider", slider_Brighness_Wave) as System.Windows.Shapes.Rectangle;
                rect.Fill = LightnessBrushWave;
            }

            // Index 4 paints the ripple sliders, reading its color from the ripple ucColor
            // controls.
            if (cbEffect.SelectedIndex == 4)
            {
                /*Set the Offset*/
                //饱和度
                Double SOffset_Ripple;
                // A ripple saturation value of exactly 0.65 is outside both bands and gets no
                // offset, so the edge sits at 0.65.
                if (slider_Saturation_Ripple.Value >= 0 && slider_Saturation_Ripple.Value < 0.35)
                    SOffset_Ripple = 0.07;
                else if (slider_Saturation_Ripple.Value >= 0.35 && slider_Saturation_Ripple.Value < 0.65)
                    SOffset_Ripple = 0.03;
                else SOffset_Ripple = 0;

                Double BOffset_Ripple;
                if (slider_Brighness_Ripple.Value >= 0 && slider_Brighness_Ripple.Value < 0.35)
                    BOffset_Ripple = 0.07;
                else if (slider_Brighness_Ripple.Value >= 0.35 && slider_Brighness_Ripple.Value < 0.65)
                    BOffset_Ripple = 0.03;
                else BOffset_Ripple = 0;

                LinearGradientBrush SaturationBrushRipple = new LinearGradientBrush();
                LinearGradientBrush LightnessBrushRipple = new LinearGradientBrush();
                SaturationBrushRipple.StartPoint = new System.Windows.Point(0, 0);
                SaturationBrushRipple.EndPoint = new System.Windows.Point(1, 1);
                SaturationBrushRipple.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // Each brush reads R, G and B on its own, so every getValue of the ripple controls
                // is called twice in this block, once for each brush.
                SaturationBrushRipple.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())), slider_Saturation_Ripple.Value + SOffset_Ripple));
                SaturationBrushRipple.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Ripple.Value + SOffset_Ripple));
                SaturationBrushRipple.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Ripple.Template.FindName("RectSlider", slider_Saturation_Ripple) as System.Windows.Shapes.Rectangle;
                rect.Fill = SaturationBrushRipple;
                LightnessBrushRipple.StartPoint = new System.Windows.Point(0, 0);
                LightnessBrushRipple.EndPoint = new System.Windows.Point(1, 1);
                LightnessBrushRipple.GradientStops.Add(new GradientStop(Colors.Black, 0));
                LightnessBrushRipple.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())), slider_Brighness_Ripple.Value + BOffset_Ripple));
                LightnessBrushRipple.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Ripple.Value + BOffset_Ripple));
                LightnessBrushRipple.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // rect now holds the ripple brightness rectangle. The saturation track has already
                // been painted by this point, so a failed lookup here leaves only the brightness
                // track unchanged.
                rect = slider_Brighness_Ripple.Template.FindName("RectSlider", slider_Brighness_Ripple) as System.Windows.Shapes.Rectangle;
                rect.Fill = LightnessBrushRipple;
            }

            // Index 5 paints the reactive sliders from the reactive ucColor controls, using the
            // same layout.
            if (cbEffect.SelectedIndex == 5)
            {
                /*Set the Offset*/
                //饱和度
                Double SOffset_Reactive;
                // A reactive saturation value of 0.9 is above every band and gets offset 0, so the
                // color ends exactly at 0.9.
                if (slider_Saturation_Reactive.Value >= 0 && slider_Saturation_Reactive.Value < 0.35)
                    SOffset_Reactive = 0.07;
                else if (slider_Saturation_Reactive.Value >= 0.35 && slider_Saturation_Reactive.Value < 0.65)
                    SOffset_Reactive = 0.03;
                else SOffset_Reactive = 0;

                Double BOffset_Reactive;
                if (slider_Brighness_Reactive.Value >= 0 && slider_Brighness_Reactive.Value < 0.35)
                    BOffset_Reactive = 0.07;
                else if (slider_Brighness_Reactive.Value >= 0.35 && slider_Brighness_Reactive.Value < 0.65)
                    BOffset_Reactive = 0.03;
                else BOffset_Reactive = 0;

                LinearGradientBrush SaturationBrushReactive = new LinearGradientBrush();
                LinearGradientBrush LightnessBrushReactive = new LinearGradientBrush();
                SaturationBrushReactive.StartPoint = new System.Windows.Point(0, 0);
                SaturationBrushReactive.EndPoint = new System.Windows.Point(1, 1);
                SaturationBrushReactive.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // The reactive color is built with Color.FromRgb, which sets alpha to 255, so the
                // stop is always fully opaque.
                SaturationBrushReactive.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Saturation_Reactive.Value + SOffset_Reactive));
                SaturationBrushReactive.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Reactive.Value + SOffset_Reactive));
                SaturationBrushReactive.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Reactive.Template.FindName("RectSlider", slider_Saturation_Reactive) as System.Windows.Shapes.Rectangle;
                rect.Fill = SaturationBrushReactive;
                LightnessBrushReactive.StartPoint = new System.Windows.Point(0, 0);
                LightnessBrushReactive.EndPoint = new System.Windows.Point(1, 1);
                LightnessBrushReactive.GradientStops.Add(new GradientStop(Colors.Black, 0));
                LightnessBrushReactive.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Brighness_Reactive.Value + BOffset_Reactive));
                LightnessBrushReactive.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Reactive.Value + BOffset_Reactive));
                LightnessBrushReactive.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // When index 5 is selected, rect is left on the reactive brightness rectangle.
                rect = slider_Brighness_Reactive.Template.FindName("RectSlider", slider_Brighness_Reactive) as System.Windows.Shapes.Rectangle;
                rect.Fill = LightnessBrushReactive;
            }

            // Index 6 paints the starry night sliders using the starry night ucColor controls.
            if (cbEffect.SelectedIndex == 6)
            {
                /*Set the Offset*/
                //饱和度
                Double SOffset_StarryNight;
                // For example, a starry night saturation of 0.64 is still in the second band, so
                // the edge lands at 0.67.
                if (slider_Saturation_StarryNight.Value >= 0 && slider_Saturation_StarryNight.Value < 0.35)
                    SOffset_StarryNight = 0.07;
                else if (slider_Saturation_StarryNight.Value >= 0.35 && slider_Saturation_StarryNight.Value < 0.65)
                    SOffset_StarryNight = 0.03;
                else SOffset_StarryNight = 0;

                Double BOffset_StarryNight;
                if (slider_Brighness_StarryNight.Value >= 0 && slider_Brighness_StarryNight.Value < 0.35)
                    BOffset_StarryNight = 0.07;
                else if (slider_Brighness_StarryNight.Value >= 0.35 && slider_Brighness_StarryNight.Value < 0.65)
                    BOffset_StarryNight = 0.03;
                else BOffset_StarryNight = 0;

                LinearGradientBrush SaturationBrushStarryNight = new LinearGradientBrush();
                LinearGradientBrush LightnessBrushStarryNight = new LinearGradientBrush();
                SaturationBrushStarryNight.StartPoint = new System.Windows.Point(0, 0);
                SaturationBrushStarryNight.EndPoint = new System.Windows.Point(1, 1);
                SaturationBrushStarryNight.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // At a slider value of 0, the 0.07 shift still leaves a short fade from white into
                // the color that ends at 0.07, instead of no color at all.
                SaturationBrushStarryNight.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Saturation_StarryNight.Value + SOffset_StarryNight));
                SaturationBrushStarryNight.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_StarryNight.Value + SOffset_StarryNight));
                SaturationBrushStarryNight.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_StarryNight.Template.FindName("RectSlider", slider_Saturation_StarryNight) as System.Windows.Shapes.Rectangle;
                rect.Fill = SaturationBrushStarryNight;
                LightnessBrushStarryNight.StartPoint = new System.Windows.Point(0, 0);
                LightnessBrushStarryNight.EndPoint = new System.Windows.Point(1, 1);
                LightnessBrushStarryNight.GradientStops.Add(new GradientStop(Colors.Black, 0));
                LightnessBrushStarryNight.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Brighness_StarryNight.Value + BOffset_StarryNight));
                LightnessBrushStarryNight.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_StarryNight.Value + BOffset_StarryNight));
                LightnessBrushStarryNight.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // Leaves rect on the starry night brightness rectangle.
                rect = slider_Brighness_StarryNight.Template.FindName("RectSlider", slider_Brighness_StarryNight) as System.Windows.Shapes.Rectangle;
                rect.Fill = LightnessBrushStarryNight;
            }

            // Index 7 paints the quicksand sliders, reading the quicksand ucColor controls.
            if (cbEffect.SelectedIndex == 7)
            {
                /*Set the Offset*/
                //饱和度
                Double SOffset_Quicksand;
                // The same three bands apply; a quicksand value of 0.3 gives an edge at 0.37.
                if (slider_Saturation_Quicksand.Value >= 0 && slider_Saturation_Quicksand.Value < 0.35)
                    SOffset_Quicksand = 0.07;
                else if (slider_Saturation_Quicksand.Value >= 0.35 && slider_Saturation_Quicksand.Value < 0.65)
                    SOffset_Quicksand = 0.03;
                else SOffset_Quicksand = 0;

                Double BOffset_Quicksand;
                if (slider_Brighness_Quicksand.Value >= 0 && slider_Brighness_Quicksand.Value < 0.35)
                    BOffset_Quicksand = 0.07;
                else if (slider_Brighness_Quicksand.Value >= 0.35 && slider_Brighness_Quicksand.Value < 0.65)
                    BOffset_Quicksand = 0.03;
                else BOffset_Quicksand = 0;

                LinearGradientBrush SaturationBrushQuicksand = new LinearGradientBrush();
                LinearGradientBrush LightnessBrushQuicksand = new LinearGradientBrush();
                SaturationBrushQuicksand.StartPoint = new System.Windows.Point(0, 0);
                SaturationBrushQuicksand.EndPoint = new System.Windows.Point(1, 1);
                SaturationBrushQuicksand.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // The quicksand color stop and the dark gray stop below it share the offset value
                // plus SOffset_Quicksand.
                SaturationBrushQuicksand.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Quicksand.getValue()), Convert.ToByte(ucColorG_Quicksand.getValue()), Convert.ToByte(ucColorB_Quicksand.getValue())), slider_Saturation_Quicksand.Value + SOffset_Quicksand));
                SaturationBrushQuicksand.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Quicksand.Value + SOffset_Quicksand));
                SaturationBrushQuicksand.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Quicksand.Template.FindName("RectSlider", slider_Saturation_Quicksand) as System.Windows.Shapes.Rectangle;
                rect.Fill = SaturationBrushQuicksand;
                LightnessBrushQuicksand.StartPoint = new System.Windows.Point(0, 0);
                LightnessBrushQuicksand.EndPoint = new System.Windows.Point(1, 1);
                LightnessBrushQuicksand.GradientStops.Add(new GradientStop(Colors.Black, 0));
                LightnessBrushQuicksand.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Quicksand.getValue()), Convert.ToByte(ucColorG_Quicksand.getValue()), Convert.ToByte(ucColorB_Quicksand.getValue())), slider_Brighness_Quicksand.Value + BOffset_Quicksand));
                LightnessBrushQuicksand.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Quicksand.Value + BOffset_Quicksand));
                LightnessBrushQuicksand.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // When index 7 is selected, rect ends on the quicksand brightness rectangle.
                rect = slider_Brighness_Quicksand.Template.FindName("RectSlider", slider_Brighness_Quicksand) as System.Windows.Shapes.Rectangle;
                rect.Fill = LightnessBrushQuicksand;
            }

            // Index 8 paints the current sliders from the current ucColor controls.
            if (cbEffect.SelectedIndex == 8)
            {
                /*Set the Offset*/
                //饱和度
                Double SOffset_Current;
                // The second test here starts at 0.30, but values below 0.35 are already taken by
                // the first branch, so the bands come out the same as elsewhere: 0.2 gives 0.27,
                // 0.32 gives 0.39, and 0.5 gives 0.53.
                if (slider_Saturation_Current.Value >= 0 && slider_Saturation_Current.Value < 0.35)
                    SOffset_Current = 0.07;
                else if (slider_Saturation_Current.Value >= 0.30 && slider_Saturation_Current.Value < 0.65)
                    SOffset_Current = 0.03;
                else SOffset_Current = 0;

                Double BOffset_Current;
                // Brightness for index 8 follows the same effective bands: 0.07 under 0.35, 0.03
                // up to 0.65, and 0 beyond that.
                if (slider_Brighness_Current.Value >= 0 && slider_Brighness_Current.Value < 0.35)
                    BOffset_Current = 0.07;
                else if (slider_Brighness_Current.Value >= 0.30 && slider_Brighness_Current.Value < 0.65)
                    BOffset_Current = 0.03;
                else BOffset_Current = 0;

                LinearGradientBrush SaturationBrushCurrent = new LinearGradientBrush();
                LinearGradientBrush LightnessBrushCurrent = new LinearGradientBrush();
                SaturationBrushCurrent.StartPoint = new System.Windows.Point(0, 0);
                SaturationBrushCurrent.EndPoint = new System.Windows.Point(1, 1);
                SaturationBrushCurrent.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // The current color stop, built from ucColorR/G/B_Current at the offset worked out
                // above.
                SaturationBrushCurrent.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Current.getValue()), Convert.ToByte(ucColorG_Current.getValue()), Convert.ToByte(ucColorB_Current.getValue())), slider_Saturation_Current.Value + SOffset_Current));
                SaturationBrushCurrent.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Current.Value + SOffset_Current));
                SaturationBrushCurrent.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Current.Template.FindName("RectSlider", slider_Saturation_Current) as System.Windows.Shapes.Rectangle;
                rect.Fill = SaturationBrushCurrent;
                LightnessBrushCurrent.StartPoint = new System.Windows.Point(0, 0);
                LightnessBrushCurrent.EndPoint = new System.Windows.Point(1, 1);
                LightnessBrushCurrent.GradientStops.Add(new GradientStop(Colors.Black, 0));
                LightnessBrushCurrent.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Current.getValue()), Convert.ToByte(ucColorG_Current.getValue()), Convert.ToByte(ucColorB_Current.getValue())), slider_Brighness_Current.Value + BOffset_Current));
                LightnessBrushCurrent.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Current.Value + BOffset_Current));
                LightnessBrushCurrent.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // For index 8, rect ends on the current brightness rectangle.
                rect = slider_Brighness_Current.Template.FindName("RectSlider", slider_Brighness_Current) as System.Windows.Shapes.Rectangle;
                rect.Fill = LightnessBrushCurrent;

            }

            // Index 9, the highest index handled, paints the rain drop sliders from the rain drop
            // ucColor controls.
            if (cbEffect.SelectedIndex == 9)
            {
                /*Set the Offset*/
                //饱和度
                Double SOffset_RainDrop;
                // Rain drop saturation offsets: 0.07 in [0, 0.35), 0.03 in [0.35, 0.65), and 0
                // otherwise.
                if (slider_Saturation_RainDrop.Value >= 0 && slider_Saturation_RainDrop.Value < 0.35)
                    SOffset_RainDrop = 0.07;
                else if (slider_Saturation_RainDrop.Value >= 0.35 && slider_Saturation_RainDrop.Value < 0.65)
                    SOffset_RainDrop = 0.03;
                else SOffset_RainDrop = 0;

                Double BOffset_RainDrop;
                if (slider_Brighness_RainDrop.Value >= 0 && slider_Brighness_RainDrop.Value < 0.35)
                    BOffset_RainDrop = 0.07;
                else if (slider_Brighness_RainDrop.Value >= 0.35 && slider_Brighness_RainDrop.Value < 0.65)
                    BOffset_RainDrop = 0.03;
                else BOffset_RainDrop = 0;

                LinearGradientBrush SaturationBrushRainDrop = new LinearGradientBrush();
                LinearGradientBrush LightnessBrushRainDrop = new LinearGradientBrush();
                SaturationBrushRainDrop.StartPoint = new System.Windows.Point(0, 0);
                SaturationBrushRainDrop.EndPoint = new System.Windows.Point(1, 1);
                SaturationBrushRainDrop.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // The rain drop color stop sits at value plus SOffset_RainDrop. The gray stop
                // after it uses the same offset, which cuts the fade off sharply.
                SaturationBrushRainDrop.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_RainDrop.getValue()), Convert.ToByte(ucColorG_RainDrop.getValue()), Convert.ToByte(ucColorB_RainDrop.getValue())), slider_Saturation_RainDrop.Value + SOffset_RainDrop));
                SaturationBrushRainDrop.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_RainDrop.Value + SOffset_RainDrop));
                SaturationBrushRainDrop.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_RainDrop.Template.FindName("RectSlider", slider_Saturation_RainDrop) as System.Windows.Shapes.Rectangle;
                rect.Fill = SaturationBrushRainDrop;
                LightnessBrushRainDrop.StartPoint = new System.Windows.Point(0, 0);
                LightnessBrushRainDrop.EndPoint = new System.Windows.Point(1, 1);
                LightnessBrushRainDrop.GradientStops.Add(new GradientStop(Colors.Black, 0));
                LightnessBrushRainDrop.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_RainDrop.getValue()), Convert.ToByte(ucColorG_RainDrop.getValue()), Convert.ToByte(ucColorB_RainDrop.getValue())), slider_Brighness_RainDrop.Value + BOffset_RainDrop));
                LightnessBrushRainDrop.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_RainDrop.Value + BOffset_RainDrop));
                LightnessBrushRainDrop.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // This is the last lookup in the method. When index 9 is selected, rect is left on
                // the rain drop brightness rectangle, and the saturation rectangle has already
                // been painted.
                rect = slider_Brighness_RainDrop.Template.FindName("RectSlider", slider_Brighness_RainDrop) as System.Windows.Shapes.Rectangle;
                rect.Fill = LightnessBrushRainDrop;
            }
        }
        #endregion
    }
}
