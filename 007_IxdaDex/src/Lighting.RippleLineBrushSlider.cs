/*
 * Builds the ripple pattern's gradient from marker buttons on a canvas and shows it on two
 * rectangles. LineBrushSlider_Ripple reads each marker's left position and solid background
 * colour. It turns each position into a gradient offset and adds one opaque stop per marker to the
 * brush held in linearBrush_Ripple at index iSelectedCombobox. That one brush instance is then set
 * as the fill of the RectSlider part inside sliderColorBar_Ripple's template and of
 * RectRippleComboboxitem, so both show the same gradient. The brush array, the selected index, the
 * marker array and the rect field are state shared with the rest of the partial class.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Markup;
using System.Runtime.CompilerServices;
using System.Windows.Controls.Primitives;
using System.Windows.Resources;

namespace IxdaDex
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Assumes rbbtnColorBar_Ripple holds the markers in the same order and number as
        /// PatternRippleCanvas.Children, and that iSelectedCombobox is a valid index into
        /// linearBrush_Ripple. It handles one to seven markers. With none, only the brush reset
        /// below takes place.
        /// </summary>
        void LineBrushSlider_Ripple()
        {
            // Every pass writes the same slot, iSelectedCombobox, so afterwards that slot holds a
            // new brush with no stops and the other slots are untouched. Starting from an empty
            // brush keeps stops from an earlier call from piling up. If the array is empty the
            // loop never runs and the previous brush is built on.
            for (int i = 0; i < linearBrush_Ripple.Length; i++)
                linearBrush_Ripple[iSelectedCombobox] = new LinearGradientBrush();
            // Scratch buffers with one entry per marker. Their size of seven caps how many markers
            // can be read, matching switch cases 1 to 7.
            Color[] sliderColor = new Color[7];
            double[] sliderPoint = new double[7];
            if (PatternRippleCanvas.Children.Count > 0)
            {
                for (int j = 0; j < PatternRippleCanvas.Children.Count; j++)
                {
                    // The marker's Canvas.Left becomes its gradient offset further down. A marker
                    // whose Left was never set returns NaN here, and that NaN carries into the
                    // offset.
                    sliderPoint[j] = Canvas.GetLeft(rbbtnColorBar_Ripple[j]);
                    Brush brush = rbbtnColorBar_Ripple[j].Background;
                    // Only solid backgrounds are read. For any other brush, sliderColor[j] stays
                    // default(Color) with every channel zero, and FromRgb below turns that into
                    // opaque black.
                    if (brush is SolidColorBrush)
                    {
                        string color;
                        // The colour's text form is "#AARRGGBB", and converting it back restores
                        // the same value, alpha included.
                        color = ((SolidColorBrush)brush).Color.ToString();
                        sliderColor[j] = (Color)ColorConverter.ConvertFromString(color);
                    }
                }
                // The case is the marker count, and case n adds stops for markers 0 through n-1 in
                // canvas child order. There is no default branch, so a count without a case adds
                // no stops and leaves both rectangles' fills unchanged.
                switch (PatternRippleCanvas.Children.Count)
                {
                    case 1:
                        // Offset is (left + 10) / 140. For example, left -10 gives 0, left 60
                        // gives 0.5 and left 130 gives 1.0. Positions outside -10 to 130 give
                        // offsets below 0 or above 1. FromRgb always sets alpha to 255, so a
                        // marker's transparency is dropped, and Convert.ToByte on a byte channel
                        // keeps its value.
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        // rect is a class field, not a local. FindName searches only the applied
                        // template of sliderColorBar_Ripple, so the template must already be
                        // applied for the part to be found instead of the as-cast giving null.
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        // Both rectangles receive the same brush object, so a later change to its
                        // stops shows in both at once.
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    case 2:
                        // Two markers: the second stop uses the same formula, for example left 130
                        // gives offset 1.0 at the right end.
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    case 3:
                        // Three markers: each stop pairs sliderColor[k] with sliderPoint[k] for
                        // the same k, so colour and position always come from one marker.
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        // Every case repeats this template lookup, so the field rect always refers
                        // to the current RectSlider after a rebuild.
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    case 4:
                        // Four markers: two markers with equal Left values produce stops at the
                        // same offset.
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[3].R), Convert.ToByte(sliderColor[3].G), Convert.ToByte(sliderColor[3].B)), (sliderPoint[3] + 10) / 140));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    case 5:
                        // Five markers: the stop count always equals the marker count because each
                        // case adds exactly n stops.
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[3].R), Convert.ToByte(sliderColor[3].G), Convert.ToByte(sliderColor[3].B)), (sliderPoint[3] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[4].R), Convert.ToByte(sliderColor[4].G), Convert.ToByte(sliderColor[4].B)), (sliderPoint[4] + 10) / 140));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    case 6:
                        // Six markers: the same per-marker conversion continues through index 5.
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[3].R), Convert.ToByte(sliderColor[3].G), Convert.ToByte(sliderColor[3].B)), (sliderPoint[3] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[4].R), Convert.ToByte(sliderColor[4].G), Convert.ToByte(sliderColor[4].B)), (sliderPoint[4] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[5].R), Convert.ToByte(sliderColor[5].G), Convert.ToByte(sliderColor[5].B)), (sliderPoint[5] + 10) / 140));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                    case 7:
                        // Seven markers is the largest case and uses every slot of the seven-entry
                        // buffers.
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[3].R), Convert.ToByte(sliderColor[3].G), Convert.ToByte(sliderColor[3].B)), (sliderPoint[3] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[4].R), Convert.ToByte(sliderColor[4].G), Convert.ToByte(sliderColor[4].B)), (sliderPoint[4] + 10) / 140));
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[5].R), Convert.ToByte(sliderColor[5].G), Convert.ToByte(sliderColor[5].B)), (sliderPoint[5] + 10) / 140));
                        // Index 6 is the last buffer slot, read only when the canvas holds exactly
                        // seven markers.
                        linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[6].R), Convert.ToByte(sliderColor[6].G), Convert.ToByte(sliderColor[6].B)), (sliderPoint[6] + 10) / 140));
                        rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as System.Windows.Shapes.Rectangle;
                        rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                        // The combobox item preview gets the finished brush after all of its stops
                        // are in place.
                        RectRippleComboboxitem.Fill = linearBrush_Ripple[iSelectedCombobox];
                        break;
                }
            }
        }
    }
}
