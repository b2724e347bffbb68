/*
 * Paints the track of each saturation and brightness slider on the lighting page so that it
 * previews the selected effect's color. A single method reads the effect chosen in cbEffect. It
 * takes that effect's red, green and blue value controls and its two slider values, and builds a
 * diagonal gradient brush for each slider. Each brush is assigned to the rectangle named
 * RectSlider inside that slider's template, which is held in the shared rect field. Effects with
 * indices other than 0, 1, 3 and 5 leave the tracks as they are.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Gladius_II_Wireless
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting
    {
        /// <summary>
        /// Rebuilds both brushes from the current values on every call and keeps nothing between
        /// calls, so it can simply be called again after any color or slider change. It must run
        /// after the slider templates are applied, because FindName searches the applied template.
        /// </summary>
        public void GradientSlider()
        {
            // Each handled effect repeats the same steps with its own controls, so any change to
            // the brush layout has to be made in all four blocks.
            if (cbEffect.SelectedIndex == 0) // Static
            {
                // miss is added to the saturation slider's value to place the color stop: 0.07
                // below 0.35, 0.03 from 0.35 up to 0.65, and nothing from 0.65 up. For a value of
                // 0.2 the stop lands at 0.27, for 0.5 at 0.53, and for 0.8 at 0.8.
                double miss;
                // A negative value fails both range checks and falls through to the last branch,
                // so it gets no offset.
                if (slider_S.Value >= 0 && slider_S.Value < 0.35)
                {
                    miss = 0.07;
                }
                else if (slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                {
                    miss = 0.03;
                }
                else
                {
                    miss = 0;
                }

                // miss2 applies the same bands to the brightness slider, independently of miss.
                double miss2;
                if (slider_B.Value >= 0 && slider_B.Value < 0.35)
                {
                    miss2 = 0.07;
                }
                else if (slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                {
                    miss2 = 0.03;
                }
                else
                {
                    miss2 = 0;
                }

                // Saturation track: white blends into the effect's color up to the shifted value,
                // then switches to flat dark gray up to the end.
                var g = new LinearGradientBrush();
                // The start and end points are relative to the rectangle's bounding box, so the
                // gradient runs corner to corner, from top-left to bottom-right, whatever the
                // rectangle's size.
                g.StartPoint = new System.Windows.Point(0, 0);
                g.EndPoint = new System.Windows.Point(1, 1);
                g.GradientStops.Add(new GradientStop(Colors.White, 0));
                // The color is rebuilt from the three channel controls on each call.
                // Convert.ToByte throws if a channel value doesn't fit in 0 to 255.
                g.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S.Value + miss));
                // This gray stop has the same offset as the color stop, which gives a hard edge
                // instead of a blend, so the part of the track beyond the shifted value shows as
                // plain gray.
                g.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S.Value + miss));
                // The closing stop at 1 keeps the gray flat up to the end of the track.
                g.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // rect is a shared field and is reassigned for each slider, so after the call it
                // points only at the last track painted.
                rect = slider_S.Template.FindName("RectSlider", slider_S) as Rectangle;
                rect.Fill = g;

                // Brightness track: same layout as the saturation brush, but it starts from black,
                // so the track runs from dark up to the full color.
                var g2 = new LinearGradientBrush();
                g2.StartPoint = new System.Windows.Point(0, 0);
                g2.EndPoint = new System.Windows.Point(1, 1);
                g2.GradientStops.Add(new GradientStop(Colors.Black, 0));
                // The offset uses miss2. With a brightness of 0.4, the color ends and the gray
                // begins at 0.43.
                g2.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B.Value + miss2));
                g2.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B.Value + miss2));
                g2.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // The brightness slider has its own template instance, so its RectSlider is looked
                // up separately from the saturation slider's.
                rect = slider_B.Template.FindName("RectSlider", slider_B) as Rectangle;
                rect.Fill = g2;
            }

            // Breathing repeats the same steps with the Breathing color controls and its
            // saturation and brightness sliders.
            if (cbEffect.SelectedIndex == 1) // Breathing
            {
                double miss;
                if (slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35)
                {
                    miss = 0.07;
                }
                else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                {
                    miss = 0.03;
                }
                else
                {
                    miss = 0;
                }

                double miss2;
                if (slider_Brighness_Breathing.Value >= 0 && slider_Brighness_Breathing.Value < 0.35)
                {
                    miss2 = 0.07;
                }
                else if (slider_Brighness_Breathing.Value >= 0.35 && slider_Brighness_Breathing.Value < 0.65)
                {
                    miss2 = 0.03;
                }
                else
                {
                    miss2 = 0;
                }

                // Built from the Breathing saturation slider value plus miss, with white at offset
                // 0 as in the Static block.
                var g = new LinearGradientBrush();
                g.StartPoint = new System.Windows.Point(0, 0);
                g.EndPoint = new System.Windows.Point(1, 1);
                g.GradientStops.Add(new GradientStop(Colors.White, 0));
                g.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + miss));
                g.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + miss));
                g.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as Rectangle;
                rect.Fill = g;

                var g2 = new LinearGradientBrush();
                g2.StartPoint = new System.Windows.Point(0, 0);
                g2.EndPoint = new System.Windows.Point(1, 1);
                g2.GradientStops.Add(new GradientStop(Colors.Black, 0));
                g2.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brighness_Breathing.Value + miss2));
                g2.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Breathing.Value + miss2));
                g2.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as Rectangle;
                rect.Fill = g2;
            }

            // Index 5 is handled before index 3. The blocks are separate ifs on the same index and
            // at most one matches, so their order doesn't change the result.
            if (cbEffect.SelectedIndex == 5) // Comet
            {
                double miss;
                if (slider_Saturation_Comet.Value >= 0 && slider_Saturation_Comet.Value < 0.35)
                {
                    miss = 0.07;
                }
                else if (slider_Saturation_Comet.Value >= 0.35 && slider_Saturation_Comet.Value < 0.65)
                {
                    miss = 0.03;
                }
                else
                {
                    miss = 0;
                }

                double miss2;
                if (slider_Brighness_Comet.Value >= 0 && slider_Brighness_Comet.Value < 0.35)
                {
                    miss2 = 0.07;
                }
                else if (slider_Brighness_Comet.Value >= 0.35 && slider_Brighness_Comet.Value < 0.65)
                {
                    miss2 = 0.03;
                }
                else
                {
                    miss2 = 0;
                }

                var g = new LinearGradientBrush();
                g.StartPoint = new System.Windows.Point(0, 0);
                g.EndPoint = new System.Windows.Point(1, 1);
                g.GradientStops.Add(new GradientStop(Colors.White, 0));
                // The Comet color comes from its own three channel controls, so the Comet tracks
                // can differ from the other effects' tracks.
                g.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Comet.getValue()), Convert.ToByte(ucColorG_Comet.getValue()), Convert.ToByte(ucColorB_Comet.getValue())), slider_Saturation_Comet.Value + miss));
                g.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Comet.Value + miss));
                g.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Comet.Template.FindName("RectSlider", slider_Saturation_Comet) as Rectangle;
                rect.Fill = g;

                var g2 = new LinearGradientBrush();
                g2.StartPoint = new System.Windows.Point(0, 0);
                g2.EndPoint = new System.Windows.Point(1, 1);
                g2.GradientStops.Add(new GradientStop(Colors.Black, 0));
                g2.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Comet.getValue()), Convert.ToByte(ucColorG_Comet.getValue()), Convert.ToByte(ucColorB_Comet.getValue())), slider_Brighness_Comet.Value + miss2));
                g2.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Comet.Value + miss2));
                g2.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brighness_Comet.Template.FindName("RectSlider", slider_Brighness_Comet) as Rectangle;
                rect.Fill = g2;
            }

            // Reactive repeats the same steps with the Reactive controls. Indices 2 and 4 match
            // none of the blocks, so their tracks keep whatever fill they already had.
            if (cbEffect.SelectedIndex == 3) // Reactive
            {
                double miss;
                if (slider_Saturation_Reactive.Value >= 0 && slider_Saturation_Reactive.Value < 0.35)
                {
                    miss = 0.07;
                }
                else if (slider_Saturation_Reactive.Value >= 0.35 && slider_Saturation_Reactive.Value < 0.65)
                {
                    miss = 0.03;
                }
                else
                {
                    miss = 0;
                }

                double miss2;
                if (slider_Brighness_Reactive.Value >= 0 && slider_Brighness_Reactive.Value < 0.35)
                {
                    miss2 = 0.07;
                }
                else if (slider_Brighness_Reactive.Value >= 0.35 && slider_Brighness_Reactive.Value < 0.65)
                {
                    miss2 = 0.03;
                }
                else
                {
                    miss2 = 0;
                }

                var g = new LinearGradientBrush();
                g.StartPoint = new System.Windows.Point(0, 0);
                g.EndPoint = new System.Windows.Point(1, 1);
                g.GradientStops.Add(new GradientStop(Colors.White, 0));
                // As in the other blocks, a saturation of 0.7 gets no offset, so the color meets
                // the gray exactly at 0.7.
                g.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Saturation_Reactive.Value + miss));
                g.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Reactive.Value + miss));
                g.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Reactive.Template.FindName("RectSlider", slider_Saturation_Reactive) as Rectangle;
                rect.Fill = g;

                var g2 = new LinearGradientBrush();
                g2.StartPoint = new System.Windows.Point(0, 0);
                g2.EndPoint = new System.Windows.Point(1, 1);
                g2.GradientStops.Add(new GradientStop(Colors.Black, 0));
                g2.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Brighness_Reactive.Value + miss2));
                g2.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Reactive.Value + miss2));
                g2.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brighness_Reactive.Template.FindName("RectSlider", slider_Brighness_Reactive) as Rectangle;
                // This last assignment leaves rect holding the Reactive brightness track's
                // rectangle whenever the Reactive effect is selected.
                rect.Fill = g2;
            }
        }
    }
}
