/*
 * Paints the track of each colour slider so that it previews the current lighting colour: the part
 * up to the slider's value shows a gradient ending in that colour, and the rest is dark gray.
 * GradientSlider reads the selected effect from cbEffect and handles one pair of sliders (S and B)
 * per effect. It takes the colour from the last-colour fields kept for that effect. Each call
 * builds new brushes and assigns them to the "RectSlider" rectangle inside each slider's template,
 * reusing the rect_temp field as a scratch reference.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Spatha
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Repaints the two slider tracks of the selected effect from their current values. Only
        /// the Static, Breathing and Reactive modes are handled; any other SelectedIndex leaves
        /// every track unchanged. Call it again whenever a slider value or an effect's last colour
        /// changes, because each brush is built from values read at call time.
        /// </summary>
        public void GradientSlider()
        {
            // The Static sliders take their colour from the LastStaticColor_R/G/B fields.
            if (cbEffect.SelectedIndex == (int)EffectModes.Static)
            {
                double value_s, value_b;

                // Picks a small offset that pushes the colour boundary slightly past the thumb,
                // larger for low values: 0.2 gives 0.07 (stop at 0.27), 0.5 gives 0.03 (stop at
                // 0.53), and 0.8 gives 0 (stop at 0.8). A negative value fails both range tests
                // and also gets 0.
                if (slider_S.Value >= 0.0 && slider_S.Value < 0.35)
                    value_s = 0.07;
                else if (slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                    value_s = 0.03;
                else
                    value_s = 0.0;

                // The B slider uses the same bands as the S slider.
                if (slider_B.Value >= 0.0 && slider_B.Value < 0.35)
                    value_b = 0.07;
                else if (slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                    value_b = 0.03;
                else
                    value_b = 0.0;

                // Fresh brushes are created on every call rather than edited in place, so earlier
                // fills are simply replaced.
                System.Windows.Media.LinearGradientBrush linearBrush_s = new System.Windows.Media.LinearGradientBrush();
                System.Windows.Media.LinearGradientBrush linearBrush_b = new System.Windows.Media.LinearGradientBrush();

                // Start (0,0) and end (1,1) run the gradient diagonally across the track's
                // bounding box, so a stop's offset is measured along that diagonal.
                linearBrush_s.StartPoint = new System.Windows.Point(0, 0);
                linearBrush_s.EndPoint = new System.Windows.Point(1, 1);
                // The S track starts from white at the left end.
                linearBrush_s.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.White, 0.0));

                // The colour stop sits at value plus offset. Each channel goes through
                // Convert.ToByte, which throws OverflowException if a stored channel lies outside
                // 0–255.
                linearBrush_s.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(LastStaticColor_R), Convert.ToByte(LastStaticColor_G), Convert.ToByte(LastStaticColor_B)), slider_S.Value + value_s));
                // Placing dark gray at exactly the same offset as the colour makes a hard edge
                // instead of a fade. Everything past the boundary is flat gray.
                linearBrush_s.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_S.Value + value_s)); //dark gray
                // Holds the gray through to the end so that the remainder of the track stays
                // uniform.
                linearBrush_s.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));

                // FindName only finds RectSlider once the slider's template is applied and
                // contains an element with that name. Otherwise the as-cast yields null and the
                // Fill assignment below throws NullReferenceException.
                rect_temp = slider_S.Template.FindName("RectSlider", slider_S) as System.Windows.Shapes.Rectangle;
                rect_temp.Fill = linearBrush_s;

              
                linearBrush_b.StartPoint = new System.Windows.Point(0, 0);
                linearBrush_b.EndPoint = new System.Windows.Point(1, 1);
                // The B track is built like the S track, but its gradient begins at black instead
                // of white.
                linearBrush_b.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Black, 0.0));

                linearBrush_b.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(LastStaticColor_R), Convert.ToByte(LastStaticColor_G), Convert.ToByte(LastStaticColor_B)), slider_B.Value + value_b));
                linearBrush_b.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_B.Value + value_b)); //dark gray
                linearBrush_b.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));

                rect_temp = slider_B.Template.FindName("RectSlider", slider_B) as System.Windows.Shapes.Rectangle;
                rect_temp.Fill = linearBrush_b;

            }           

            // The Breathing branch repeats the Static logic on the Breathing sliders, with the
            // colour from m_iLastBreathingColorR/G/B.
            if (cbEffect.SelectedIndex == (int)EffectModes.Breathing)
            {
                double value_s, value_b;

                // These are the same value bands and offsets as in the Static branch.
                if (slider_S_Breathing.Value >= 0.0 && slider_S_Breathing.Value < 0.35)
                    value_s = 0.07;
                else if (slider_S_Breathing.Value >= 0.35 && slider_S_Breathing.Value < 0.65)
                    value_s = 0.03;
                else
                    value_s = 0.0;

                if (slider_B_Breathing.Value >= 0.0 && slider_B_Breathing.Value < 0.35)
                    value_b = 0.07;
                else if (slider_B_Breathing.Value >= 0.35 && slider_B_Breathing.Value < 0.65)
                    value_b = 0.03;
                else
                    value_b = 0.0;

                System.Windows.Media.LinearGradientBrush linearBrush_s = new System.Windows.Media.LinearGradientBrush();
                System.Windows.Media.LinearGradientBrush linearBrush_b = new System.Windows.Media.LinearGradientBrush();
                
                linearBrush_s.StartPoint = new System.Windows.Point(0, 0);
                linearBrush_s.EndPoint = new System.Windows.Point(1, 1);
                linearBrush_s.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.White, 0.0));

                // The Breathing colour stop has the same 0–255 channel requirement as the Static
                // one.
                linearBrush_s.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastBreathingColorR), Convert.ToByte(m_iLastBreathingColorG), Convert.ToByte(m_iLastBreathingColorB)), slider_S_Breathing.Value + value_s));
                linearBrush_s.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_S_Breathing.Value + value_s)); //dark gray
                linearBrush_s.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));

                // The Breathing sliders must also have an applied template with a RectSlider
                // element.
                rect_temp = slider_S_Breathing.Template.FindName("RectSlider", slider_S_Breathing) as System.Windows.Shapes.Rectangle;
                rect_temp.Fill = linearBrush_s;

                linearBrush_b.StartPoint = new System.Windows.Point(0, 0);
                linearBrush_b.EndPoint = new System.Windows.Point(1, 1);
                linearBrush_b.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Black, 0.0));

                linearBrush_b.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastBreathingColorR), Convert.ToByte(m_iLastBreathingColorG), Convert.ToByte(m_iLastBreathingColorB)), slider_B_Breathing.Value + value_b));
                linearBrush_b.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_B_Breathing.Value + value_b)); //dark gray
                linearBrush_b.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));

                rect_temp = slider_B_Breathing.Template.FindName("RectSlider", slider_B_Breathing) as System.Windows.Shapes.Rectangle;
                rect_temp.Fill = linearBrush_b;
            }

            // The Reactive branch repeats the same steps on the Reactive sliders, using
            // LastReactiveColor_R/G/B. Because SelectedIndex matches at most one mode, only one of
            // the three branches runs per call.
            if (cbEffect.SelectedIndex == (int)EffectModes.Reactive)
            {
                double value_s, value_b;

                // These are the same bands as the other modes: below 0.35 adds 0.07, below 0.65
                // adds 0.03, otherwise nothing.
                if (slider_S_Reactive.Value >= 0.0 && slider_S_Reactive.Value < 0.35)
                    value_s = 0.07;
                else if (slider_S_Reactive.Value >= 0.35 && slider_S_Reactive.Value < 0.65)
                    value_s = 0.03;
                else
                    value_s = 0.0;

                if (slider_B_Reactive.Value >= 0.0 && slider_B_Reactive.Value < 0.35)
                    value_b = 0.07;
                else if (slider_B_Reactive.Value >= 0.35 && slider_B_Reactive.Value < 0.65)
                    value_b = 0.03;
                else
                    value_b = 0.0;

                System.Windows.Media.LinearGradientBrush linearBrush_s = new System.Windows.Media.LinearGradientBrush();
                System.Windows.Media.LinearGradientBrush linearBrush_b = new System.Windows.Media.LinearGradientBrush();

                linearBrush_s.StartPoint = new System.Windows.Point(0, 0);
                linearBrush_s.EndPoint = new System.Windows.Point(1, 1);
                linearBrush_s.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.White, 0.0));

                // This is the Reactive colour stop, with the same hard edge to gray that follows
                // it.
                linearBrush_s.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(LastReactiveColor_R), Convert.ToByte(LastReactiveColor_G), Convert.ToByte(LastReactiveColor_B)), slider_S_Reactive.Value + value_s));
                linearBrush_s.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_S_Reactive.Value + value_s)); //dark gray
                linearBrush_s.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));

                rect_temp = slider_S_Reactive.Template.FindName("RectSlider", slider_S_Reactive) as System.Windows.Shapes.Rectangle;
                rect_temp.Fill = linearBrush_s;

                linearBrush_b.StartPoint = new System.Windows.Point(0, 0);
                linearBrush_b.EndPoint = new System.Windows.Point(1, 1);
                linearBrush_b.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Black, 0.0));

                linearBrush_b.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(LastReactiveColor_R), Convert.ToByte(LastReactiveColor_G), Convert.ToByte(LastReactiveColor_B)), slider_B_Reactive.Value + value_b));
                linearBrush_b.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_B_Reactive.Value + value_b)); //dark gray
                linearBrush_b.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));

                // The B track is written last. When this branch finishes, rect_temp is left
                // pointing at the Reactive B slider's rectangle.
                rect_temp = slider_B_Reactive.Template.FindName("RectSlider", slider_B_Reactive) as System.Windows.Shapes.Rectangle;
                rect_temp.Fill = linearBrush_b;
            }
        }
    }
}
