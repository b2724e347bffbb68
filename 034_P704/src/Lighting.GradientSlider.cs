/*
 * Repaints the track rectangles of two sliders, one for saturation and one for brightness, for
 * whichever lighting effect the effect combo box currently selects. Each track gets a diagonal
 * four-stop gradient. It runs from white (saturation) or black (brightness) to the effect's chosen
 * RGB colour at the slider's position, then cuts sharply to flat dark grey for the rest of the
 * track. Each branch reads that effect's own sliders and colour pickers and writes the brush into
 * the template's "RectSlider" rectangle through the shared rect field.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace P704
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Recomputes all brushes from the current control values on every call and keeps no state
        /// of its own apart from overwriting rect. Indices other than 1, 2, 4 and 6 fall through
        /// every branch, so no slider is repainted.
        /// </summary>
        public void GradientSlider()
        {
            // Index 1 uses the static-colour controls: slider_S, slider_B and the ucColor*_Static
            // pickers.
            if(cbEffect.SelectedIndex == 1)
            {
                // fC shifts the saturation slider's colour boundary and fD shifts the brightness
                // slider's. Both are added to the slider value to place the edge between colour
                // and grey.
                double fC, fD;

                //段数判定
                if(slider_S.Value >= 0 && slider_S.Value < 0.35)
                {
                    // For values from 0 up to, but not including, 0.35, the edge moves 0.07
                    // further along. A value of 0.2 puts the edge at 0.27.
                    fC = 0.07;
                }
                else if(slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                {
                    // For values from 0.35 up to, but not including, 0.65, the shift shrinks to
                    // 0.03. A value of 0.5 puts the edge at 0.53.
                    fC = 0.03;
                }
                else
                {
                    // Values of 0.65 and above get no shift, so 0.8 puts the edge at exactly 0.8.
                    // Negative values also fail both earlier tests and land here.
                    fC = 0;
                }

                // The same three-band rule as fC, applied separately to the brightness slider so
                // the two sliders can fall in different bands.
                if(slider_B.Value >= 0 && slider_B.Value < 0.35)
                {
                    fD = 0.07;
                }
                else if(slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                {
                    fD = 0.03;
                }
                else
                {
                    fD = 0;
                }

                // New brushes are built on each call instead of editing existing ones, so the
                // stops never pile up across repeated calls.
                LinearGradientBrush _LinearGradientBrush_S = new LinearGradientBrush();
                LinearGradientBrush _LinearGradientBrush_B = new LinearGradientBrush();

                // StartPoint (0,0) and EndPoint (1,1) are relative to the rectangle's bounds, so
                // the gradient runs corner to corner whatever the track size.
                _LinearGradientBrush_S.StartPoint = new System.Windows.Point(0, 0);
                _LinearGradientBrush_S.EndPoint = new System.Windows.Point(1, 1);
                // Offset 0 of the saturation track is white, so the fill fades from white to the
                // picked colour as saturation rises.
                _LinearGradientBrush_S.GradientStops.Add(new System.Windows.Media.GradientStop(Colors.White, 0));
                // The picked colour is built from the three static pickers. A picker value outside
                // 0 to 255 makes Convert.ToByte throw, and the exception stops the whole repaint.
                _LinearGradientBrush_S.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S.Value + fC));
                // This grey stop shares the colour stop's offset. Two stops at one offset make a
                // hard edge with no blend, so the track reads as filled up to the thumb.
                _LinearGradientBrush_S.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_S.Value + fC));
                // The final grey stop at 1 keeps the part of the track past the edge a flat grey
                // instead of repeating the last colour.
                _LinearGradientBrush_S.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));

                // FindName returns null until the slider's template contains an element of that
                // name. The "as" cast also gives null if the element is not a Rectangle.
                rect = slider_S.Template.FindName("RectSlider", slider_S) as Rectangle;
                // If no rectangle is found, the brush is dropped silently and the track keeps its
                // previous fill.
                if(rect != null)
                {
                    rect.Fill = _LinearGradientBrush_S;
                }

                // The brightness brush repeats the saturation layout but starts from black, and
                // its edge is placed with fD.
                _LinearGradientBrush_B.StartPoint = new System.Windows.Point(0, 0);
                _LinearGradientBrush_B.EndPoint = new System.Windows.Point(1, 1);
                // Black at offset 0 means low brightness values show mostly dark, blending toward
                // the picked colour.
                _LinearGradientBrush_B.GradientStops.Add(new System.Windows.Media.GradientStop(Colors.Black, 0));
                // This uses the same static RGB pickers as the saturation track, so both sliders
                // show one shared colour.
                _LinearGradientBrush_B.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B.Value + fD));
                _LinearGradientBrush_B.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_B.Value + fD));
                _LinearGradientBrush_B.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));

                // The shared rect field is reused here, so after this block it points at the
                // brightness slider's rectangle.
                rect = slider_B.Template.FindName("RectSlider", slider_B) as Rectangle;
                if(rect != null)
                {
                    rect.Fill = _LinearGradientBrush_B;
                }
            }
            else if(cbEffect.SelectedIndex == 2)
            {
                // Index 2 repeats the index 1 logic with the Breathing sliders and the
                // ucColor*_Breathing pickers.
                double fC, fD;

                //段数判定
                if(slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35)
                {
                    // Saturation_Breathing values below 0.35 shift the edge by 0.07. For example,
                    // 0.1 gives 0.17.
                    fC = 0.07;
                }
                else if(slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                {
                    // The middle band shifts by 0.03. For example, 0.4 gives 0.43.
                    fC = 0.03;
                }
                else
                {
                    // The top band, and any negative value, adds nothing.
                    fC = 0;
                }

                // The brightness slider for this effect is banded independently of the saturation
                // slider.
                if(slider_Brighness_Breathing.Value >= 0 && slider_Brighness_Breathing.Value < 0.35)
                {
                    fD = 0.07;
                }
                else if(slider_Brighness_Breathing.Value >= 0.35 && slider_Brighness_Breathing.Value < 0.65)
                {
                    fD = 0.03;
                }
                else
                {
                    fD = 0;
                }

                // One saturation brush and one brightness brush are created for the Breathing
                // pair.
                LinearGradientBrush _LinearGradientBrush_Breathing_S = new LinearGradientBrush();
                LinearGradientBrush _LinearGradientBrush_Breathing_B = new LinearGradientBrush();

                _LinearGradientBrush_Breathing_S.StartPoint = new System.Windows.Point(0, 0);
                _LinearGradientBrush_Breathing_S.EndPoint = new System.Windows.Point(1, 1);
                _LinearGradientBrush_Breathing_S.GradientStops.Add(new System.Windows.Media.GradientStop(Colors.White, 0));
                // Colour values come from the Breathing pickers. Out-of-range values throw exactly
                // as in the index 1 branch.
                _LinearGradientBrush_Breathing_S.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + fC));
                // Same offset as the colour stop, giving the hard colour-to-grey edge.
                _LinearGradientBrush_Breathing_S.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + fC));
                _LinearGradientBrush_Breathing_S.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));

                // The rectangle is looked up by name inside this slider's own template.
                rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as Rectangle;
                if(rect != null)
                {
                    // The brush is only assigned when the rectangle exists.
                    rect.Fill = _LinearGradientBrush_Breathing_S;
                }

                // The brightness brush again runs from black to the Breathing colour to grey.
                _LinearGradientBrush_Breathing_B.StartPoint = new System.Windows.Point(0, 0);
                _LinearGradientBrush_Breathing_B.EndPoint = new System.Windows.Point(1, 1);
                _LinearGradientBrush_Breathing_B.GradientStops.Add(new System.Windows.Media.GradientStop(Colors.Black, 0));
                // The edge position is slider_Brighness_Breathing.Value plus fD.
                _LinearGradientBrush_Breathing_B.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brighness_Breathing.Value + fD));
                _LinearGradientBrush_Breathing_B.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brighness_Breathing.Value + fD));
                _LinearGradientBrush_Breathing_B.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));

                // The rect field is overwritten with the Breathing brightness rectangle.
                rect = slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as Rectangle;
                if(rect != null)
                {
                    rect.Fill = _LinearGradientBrush_Breathing_B;
                }
            }
            else if(cbEffect.SelectedIndex == 6)
            {
                // Index 6 applies the same scheme to the Comet sliders and the ucColor*_Comet
                // pickers.
                double fC, fD;

                //段数判定
                if(slider_Saturation_Comet.Value >= 0 && slider_Saturation_Comet.Value < 0.35)
                {
                    // Low band: a Comet saturation value of 0.3 puts the edge at 0.37.
                    fC = 0.07;
                }
                else if(slider_Saturation_Comet.Value >= 0.35 && slider_Saturation_Comet.Value < 0.65)
                {
                    // Middle band: 0.6 puts the edge at 0.63.
                    fC = 0.03;
                }
                else
                {
                    // High band: no shift, so 1.0 puts the edge at offset 1.
                    fC = 0;
                }

                // The Comet brightness band is chosen separately from the saturation band.
                if(slider_Brighness_Comet.Value >= 0 && slider_Brighness_Comet.Value < 0.35)
                {
                    fD = 0.07;
                }
                else if(slider_Brighness_Comet.Value >= 0.35 && slider_Brighness_Comet.Value < 0.65)
                {
                    fD = 0.03;
                }
                else
                {
                    fD = 0;
                }

                // Fresh brushes are made for the Comet pair.
                LinearGradientBrush _LinearGradientBrush_Comet_S = new LinearGradientBrush();
                LinearGradientBrush _LinearGradientBrush_Comet_B = new LinearGradientBrush();

                _LinearGradientBrush_Comet_S.StartPoint = new System.Windows.Point(0, 0);
                _LinearGradientBrush_Comet_S.EndPoint = new System.Windows.Point(1, 1);
                _LinearGradientBrush_Comet_S.GradientStops.Add(new System.Windows.Media.GradientStop(Colors.White, 0));
                // The Comet RGB pickers supply the colour, placed at the saturation value plus fC.
                _LinearGradientBrush_Comet_S.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Comet.getValue()), Convert.ToByte(ucColorG_Comet.getValue()), Convert.ToByte(ucColorB_Comet.getValue())), slider_Saturation_Comet.Value + fC));
                // The grey stop shares the colour stop's offset, producing the sharp edge.
                _LinearGradientBrush_Comet_S.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Comet.Value + fC));
                _LinearGradientBrush_Comet_S.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));

                // Null is returned when the Comet saturation template lacks a rectangle of that
                // name, and the fill is then left untouched.
                rect = slider_Saturation_Comet.Template.FindName("RectSlider", slider_Saturation_Comet) as Rectangle;
                if(rect != null)
                {
                    rect.Fill = _LinearGradientBrush_Comet_S;
                }

                _LinearGradientBrush_Comet_B.StartPoint = new System.Windows.Point(0, 0);
                _LinearGradientBrush_Comet_B.EndPoint = new System.Windows.Point(1, 1);
                _LinearGradientBrush_Comet_B.GradientStops.Add(new System.Windows.Media.GradientStop(Colors.Black, 0));
                // The Comet brightness edge sits at slider_Brighness_Comet.Value plus fD.
                _LinearGradientBrush_Comet_B.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Comet.getValue()), Convert.ToByte(ucColorG_Comet.getValue()), Convert.ToByte(ucColorB_Comet.getValue())), slider_Brighness_Comet.Value + fD));
                _LinearGradientBrush_Comet_B.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brighness_Comet.Value + fD));
                _LinearGradientBrush_Comet_B.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));

                // After this assignment, rect refers to the Comet brightness rectangle.
                rect = slider_Brighness_Comet.Template.FindName("RectSlider", slider_Brighness_Comet) as Rectangle;
                if(rect != null)
                {
                    rect.Fill = _LinearGradientBrush_Comet_B;
                }
            }
            else if(cbEffect.SelectedIndex == 4)
            {
                // Index 4 handles the Reactive sliders and the ucColor*_Reactive pickers with the
                // same banding and stop layout.
                double fC, fD;

                //段数判定
                if(slider_Saturation_Reactive.Value >= 0 && slider_Saturation_Reactive.Value < 0.35)
                {
                    // Low band: a Reactive saturation value of 0 places the edge at 0.07, so a
                    // thin strip of colour still shows.
                    fC = 0.07;
                }
                else if(slider_Saturation_Reactive.Value >= 0.35 && slider_Saturation_Reactive.Value < 0.65)
                {
                    // Middle band adds 0.03.
                    fC = 0.03;
                }
                else
                {
                    // High band adds nothing.
                    fC = 0;
                }

                // The Reactive brightness band is computed independently of saturation.
                if(slider_Brighness_Reactive.Value >= 0 && slider_Brighness_Reactive.Value < 0.35)
                {
                    fD = 0.07;
                }
                else if(slider_Brighness_Reactive.Value >= 0.35 && slider_Brighness_Reactive.Value < 0.65)
                {
                    fD = 0.03;
                }
                else
                {
                    fD = 0;
                }

                // Two new brushes are created for the Reactive pair.
                LinearGradientBrush _LinearGradientBrush_Reactive_S = new LinearGradientBrush();
                LinearGradientBrush _LinearGradientBrush_Reactive_B = new LinearGradientBrush();

                _LinearGradientBrush_Reactive_S.StartPoint = new System.Windows.Point(0, 0);
                _LinearGradientBrush_Reactive_S.EndPoint = new System.Windows.Point(1, 1);
                _LinearGradientBrush_Reactive_S.GradientStops.Add(new System.Windows.Media.GradientStop(Colors.White, 0));
                // The Reactive pickers supply the colour. Any value outside 0 to 255 throws and
                // stops the repaint.
                _LinearGradientBrush_Reactive_S.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Saturation_Reactive.Value + fC));
                _LinearGradientBrush_Reactive_S.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Reactive.Value + fC));
                _LinearGradientBrush_Reactive_S.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));

                // The rectangle is looked up in the Reactive saturation slider's template.
                rect = slider_Saturation_Reactive.Template.FindName("RectSlider", slider_Saturation_Reactive) as Rectangle;
                if(rect != null)
                {
                    rect.Fill = _LinearGradientBrush_Reactive_S;
                }

                _LinearGradientBrush_Reactive_B.StartPoint = new System.Windows.Point(0, 0);
                _LinearGradientBrush_Reactive_B.EndPoint = new System.Windows.Point(1, 1);
                _LinearGradientBrush_Reactive_B.GradientStops.Add(new System.Windows.Media.GradientStop(Colors.Black, 0));
                // The brightness edge sits at slider_Brighness_Reactive.Value plus fD, between
                // black at 0 and grey to 1.
                _LinearGradientBrush_Reactive_B.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Brighness_Reactive.Value + fD));
                _LinearGradientBrush_Reactive_B.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brighness_Reactive.Value + fD));
                _LinearGradientBrush_Reactive_B.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1));

                // The final FindName leaves rect pointing at the Reactive brightness rectangle, or
                // null if none was found.
                rect = slider_Brighness_Reactive.Template.FindName("RectSlider", slider_Brighness_Reactive) as Rectangle;
                if(rect != null)
                {
                    rect.Fill = _LinearGradientBrush_Reactive_B;
                }
            }
        }
    }
}
