/*
 * Repaints the filled part of each saturation and brightness slider track on the effect
 * customization page, so that the track shows the colour picked for the effect selected in
 * lvEffect. GradientSlider compares the selected item's text with the localized name of each
 * effect. For each match it reads that effect's two sliders and its three RGB controls, builds two
 * diagonal LinearGradientBrush objects and assigns them to the "RectSlider" rectangle inside each
 * slider's template. The shared rect field is overwritten by every block and holds the last
 * rectangle painted. Any exception ends the whole pass and is only passed to OutputDebugString.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;

namespace X801
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its only output is the Fill of template
        /// rectangles. Call it after the sliders' templates are applied and whenever a slider or
        /// colour value changes, because nothing here reacts to those changes on its own.
        /// </summary>
        public void GradientSlider()
        {
            // A single try covers every effect block, so an exception in one block also skips
            // every block after it in this call.
            try
            {
                // This is a substring test against the localized name, not an equality test. The
                // blocks are separate ifs rather than else-ifs, so a selected text that contains
                // more than one localized effect name paints several effects' sliders in one call.
                // If SelectedValue is null, ToString throws, the catch takes it and nothing is
                // painted.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                {
                    // i2 is a small padding added to the saturation slider's value to place the
                    // colour edge. Values from 0 up to 0.35 get 0.07, values from 0.35 up to 0.65
                    // get 0.03, and anything else gets 0, including negatives. For example, 0.2
                    // puts the edge at 0.27, 0.5 puts it at 0.53 and 0.8 leaves it at 0.8.
                    double i2;
                    if (slider_S.Value >= 0 && slider_S.Value < 0.35)
                    {
                        i2 = 0.07;
                    }
                    else if (slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                    {
                        i2 = 0.03;
                    }
                    else
                    {
                        i2 = 0;
                    }

                    // j2 follows the same bands as i2 but for the brightness slider, and the two
                    // are computed independently. With saturation at 0.1 and brightness at 0.7,
                    // the edges land at 0.17 and 0.7.
                    double j2;
                    if (slider_B.Value >= 0 && slider_B.Value < 0.35)
                    {
                        j2 = 0.07;
                    }
                    else if (slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                    {
                        j2 = 0.03;
                    }
                    else
                    {
                        j2 = 0;
                    }

                    // Fresh brushes are created on every call instead of editing the ones already
                    // assigned. Each rectangle therefore gets its own brush, and stops from
                    // earlier calls never build up.
                    LinearGradientBrush lg = new LinearGradientBrush();
                    LinearGradientBrush lg2 = new LinearGradientBrush();
                    // The start at (0,0) and end at (1,1) are relative to the rectangle's bounding
                    // box, so the gradient runs corner to corner. On a wide, thin track this reads
                    // mostly left to right.
                    lg.StartPoint = new Point(0, 0);
                    lg.EndPoint = new Point(1, 1);
                    // The saturation track goes from white at its start towards the chosen colour.
                    lg.GradientStops.Add(new GradientStop { Color = Colors.White, Offset = 0 });
                    // The chosen colour comes from the Static RGB controls. Convert.ToByte throws
                    // if a value falls outside 0 to 255, which lands in the catch before this
                    // slider is painted.
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), Offset = slider_S.Value + i2 });
                    // This grey stop shares the colour stop's offset. That gives a hard edge
                    // instead of a blend: the track is graded up to the padded slider value and
                    // flat grey after it.
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_S.Value + i2 });
                    // The final grey stop at 1 holds the rest of the track in flat grey. With a
                    // slider value of 1, all three upper stops sit at 1, so the whole track is the
                    // white-to-colour blend.
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // FindName searches only the named element's template. The explicit cast
                    // throws if "RectSlider" is some other element type. If the template has not
                    // been applied, FindName yields null and the Fill assignment below throws, and
                    // the catch takes either case.
                    rect = (Rectangle)slider_S.Template.FindName("RectSlider", slider_S) as Rectangle;
                    // Assigning Fill replaces the whole previous brush on the template rectangle.
                    rect.Fill = lg;

                    // The brightness brush uses the same diagonal and stop layout as the
                    // saturation brush, but it is positioned by the brightness slider and its j2
                    // padding.
                    lg2.StartPoint = new Point(0, 0);
                    lg2.EndPoint = new Point(1, 1);
                    // The brightness track starts from black instead of white, so it blends from
                    // black to the chosen colour.
                    lg2.GradientStops.Add(new GradientStop { Color = Colors.Black, Offset = 0 });
                    // The same Static RGB controls are read a second time here instead of reusing
                    // the colour from the saturation brush. A value that changes between the two
                    // reads can give the two tracks different colours.
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), Offset = slider_B.Value + j2 });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_B.Value + j2 });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // The rect field is reassigned, so after this block it refers to the
                    // brightness slider's rectangle.
                    rect = (Rectangle)slider_B.Template.FindName("RectSlider", slider_B) as Rectangle;
                    rect.Fill = lg2;
                }

                // The Breathing block repeats the Static layout with its own sliders and RGB
                // controls. It runs independently of whether the Static block matched.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                {
                    // The saturation padding uses the same three bands: 0.07 below 0.35, 0.03
                    // below 0.65, and 0 otherwise. A value of 0.34 gives an edge at 0.41, while
                    // 0.36 gives 0.39. The edge moves backwards across the band boundary.
                    double i;
                    if (slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35)
                    {
                        i = 0.07;
                    }
                    else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                    {
                        i = 0.03;
                    }
                    else
                    {
                        i = 0;
                    }

                    // The brightness padding for Breathing is worked out separately from the
                    // saturation padding, with the same thresholds.
                    double j;
                    if (slider_Brighness_Breathing.Value >= 0 && slider_Brighness_Breathing.Value < 0.35)
                    {
                        j = 0.07;
                    }
                    else if (slider_Brighness_Breathing.Value >= 0.35 && slider_Brighness_Breathing.Value < 0.65)
                    {
                        j = 0.03;
                    }
                    else
                    {
                        j = 0;
                    }

                    // The two Breathing brushes are created new on every call, just like the
                    // Static ones.
                    LinearGradientBrush lg = new LinearGradientBrush();
                    LinearGradientBrush lg2 = new LinearGradientBrush();
                    lg.StartPoint = new Point(0, 0);
                    lg.EndPoint = new Point(1, 1);
                    // The saturation track runs white to colour, then a hard edge into grey at the
                    // padded slider value.
                    lg.GradientStops.Add(new GradientStop { Color = Colors.White, Offset = 0 });
                    // The colour is read from the Breathing RGB controls. An out-of-range value
                    // throws here and stops this block and every later block.
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), Offset = slider_Saturation_Breathing.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Saturation_Breathing.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // The rectangle is looked up by the same template name "RectSlider", so every
                    // slider's template must contain an element with that name.
                    rect = (Rectangle)slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as Rectangle;
                    rect.Fill = lg;

                    lg2.StartPoint = new Point(0, 0);
                    lg2.EndPoint = new Point(1, 1);
                    // The brightness track again starts from black.
                    lg2.GradientStops.Add(new GradientStop { Color = Colors.Black, Offset = 0 });
                    // This offset uses the brightness slider plus j, so the colour edges on the
                    // two tracks move independently.
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), Offset = slider_Brighness_Breathing.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Brighness_Breathing.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // After this assignment, rect holds the Breathing brightness rectangle.
                    rect = (Rectangle)slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as Rectangle;
                    rect.Fill = lg2;
                }
                // The Wave block has the same structure as the blocks above. It is tested
                // separately, so a selection text containing both names paints both sets.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                {
                    // The bands are 0.07, 0.03 and 0 at the 0.35 and 0.65 thresholds. A saturation
                    // of 0.65 falls into the last band and keeps its edge at 0.65.
                    double i;
                    if (slider_Saturation_Wave.Value >= 0 && slider_Saturation_Wave.Value < 0.35)
                    {
                        i = 0.07;
                    }
                    else if (slider_Saturation_Wave.Value >= 0.35 && slider_Saturation_Wave.Value < 0.65)
                    {
                        i = 0.03;
                    }
                    else
                    {
                        i = 0;
                    }

                    // The Wave brightness padding is chosen the same way from its own slider.
                    double j;
                    if (slider_Brighness_Wave.Value >= 0 && slider_Brighness_Wave.Value < 0.35)
                    {
                        j = 0.07;
                    }
                    else if (slider_Brighness_Wave.Value >= 0.35 && slider_Brighness_Wave.Value < 0.65)
                    {
                        j = 0.03;
                    }
                    else
                    {
                        j = 0;
                    }

                    // Both Wave brushes are built new here and are not shared with any other
                    // slider.
                    LinearGradientBrush lg = new LinearGradientBrush();
                    LinearGradientBrush lg2 = new LinearGradientBrush();

                    lg.StartPoint = new Point(0, 0);
                    lg.EndPoint = new Point(1, 1);
                    // The white start and grey end around the Wave colour follow the same stop
                    // order as the other effects.
                    lg.GradientStops.Add(new GradientStop { Color = Colors.White, Offset = 0 });
                    // The colour stop's offset can never be below the padding when the slider is
                    // at 0. A slider at 0 puts the edge at 0.07, so a sliver of blend always
                    // shows.
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), Offset = slider_Saturation_Wave.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Saturation_Wave.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // If the Wave saturation slider has no applied template yet, the lookup fails
                    // and the catch ends the pass here.
                    rect = (Rectangle)slider_Saturation_Wave.Template.FindName("RectSlider", slider_Saturation_Wave) as Rectangle;
                    rect.Fill = lg;

                    lg2.StartPoint = new Point(0, 0);
                    lg2.EndPoint = new Point(1, 1);
                    // The Wave brightness track blends black to colour and then switches to flat
                    // grey after its edge.
                    lg2.GradientStops.Add(new GradientStop { Color = Colors.Black, Offset = 0 });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), Offset = slider_Brighness_Wave.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Brighness_Wave.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // After this assignment, rect holds the Wave brightness rectangle.
                    rect = (Rectangle)slider_Brighness_Wave.Template.FindName("RectSlider", slider_Brighness_Wave) as Rectangle;
                    rect.Fill = lg2;
                }
                // The Reactive block is matched by a substring of the localized name and built
                // like the Static block.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")))
                {
                    // For example, a Reactive saturation of 0.4 takes the middle band, so the edge
                    // sits at 0.43.
                    double i;
                    if (slider_Saturation_Reactive.Value >= 0 && slider_Saturation_Reactive.Value < 0.35)
                    {
                        i = 0.07;
                    }
                    else if (slider_Saturation_Reactive.Value >= 0.35 && slider_Saturation_Reactive.Value < 0.65)
                    {
                        i = 0.03;
                    }
                    else
                    {
                        i = 0;
                    }

                    // The Reactive brightness uses the same bands on its own slider value.
                    double j;
                    if (slider_Brighness_Reactive.Value >= 0 && slider_Brighness_Reactive.Value < 0.35)
                    {
                        j = 0.07;
                    }
                    else if (slider_Brighness_Reactive.Value >= 0.35 && slider_Brighness_Reactive.Value < 0.65)
                    {
                        j = 0.03;
                    }
                    else
                    {
                        j = 0;
                    }

                    // New brushes are made for this effect's pair of tracks.
                    LinearGradientBrush lg = new LinearGradientBrush();
                    LinearGradientBrush lg2 = new LinearGradientBrush();

                    lg.StartPoint = new Point(0, 0);
                    lg.EndPoint = new Point(1, 1);
                    lg.GradientStops.Add(new GradientStop { Color = Colors.White, Offset = 0 });
                    // The colour comes from the Reactive RGB controls, and the edge is at the
                    // padded saturation value.
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), Offset = slider_Saturation_Reactive.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Saturation_Reactive.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // Lookup and cast follow the same pattern, and failures are handled only by
                    // the outer catch.
                    rect = (Rectangle)slider_Saturation_Reactive.Template.FindName("RectSlider", slider_Saturation_Reactive) as Rectangle;
                    rect.Fill = lg;

                    lg2.StartPoint = new Point(0, 0);
                    lg2.EndPoint = new Point(1, 1);
                    // The brightness brush starts black, and its colour and grey stops share the
                    // padded brightness offset.
                    lg2.GradientStops.Add(new GradientStop { Color = Colors.Black, Offset = 0 });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), Offset = slider_Brighness_Reactive.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Brighness_Reactive.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // After this assignment, rect holds the Reactive brightness rectangle.
                    rect = (Rectangle)slider_Brighness_Reactive.Template.FindName("RectSlider", slider_Brighness_Reactive) as Rectangle;
                    rect.Fill = lg2;
                }
                // The Ripple block is tested independently with the same substring match.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
                {
                    // For example, a Ripple saturation of 0.0 gives i of 0.07, so the
                    // white-to-colour blend ends at 0.07.
                    double i;
                    if (slider_Saturation_Ripple.Value >= 0 && slider_Saturation_Ripple.Value < 0.35)
                    {
                        i = 0.07;
                    }
                    else if (slider_Saturation_Ripple.Value >= 0.35 && slider_Saturation_Ripple.Value < 0.65)
                    {
                        i = 0.03;
                    }
                    else
                    {
                        i = 0;
                    }

                    // The Ripple brightness padding is chosen the same way from its own slider.
                    double j;
                    if (slider_Brighness_Ripple.Value >= 0 && slider_Brighness_Ripple.Value < 0.35)
                    {
                        j = 0.07;
                    }
                    else if (slider_Brighness_Ripple.Value >= 0.35 && slider_Brighness_Ripple.Value < 0.65)
                    {
                        j = 0.03;
                    }
                    else
                    {
                        j = 0;
                    }

                    // The two Ripple brushes are freshly created on this call.
                    LinearGradientBrush lg = new LinearGradientBrush();
                    LinearGradientBrush lg2 = new LinearGradientBrush();

                    lg.StartPoint = new Point(0, 0);
                    lg.EndPoint = new Point(1, 1);
                    lg.GradientStops.Add(new GradientStop { Color = Colors.White, Offset = 0 });
                    // The colour is read from the Ripple RGB controls, and the grey stop on the
                    // next line shares its offset for a hard edge.
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())), Offset = slider_Saturation_Ripple.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Saturation_Ripple.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // The lookup uses the Ripple saturation slider's own template, not a shared
                    // one.
                    rect = (Rectangle)slider_Saturation_Ripple.Template.FindName("RectSlider", slider_Saturation_Ripple) as Rectangle;
                    rect.Fill = lg;

                    lg2.StartPoint = new Point(0, 0);
                    lg2.EndPoint = new Point(1, 1);
                    // The brightness brush runs from black to the Ripple colour.
                    lg2.GradientStops.Add(new GradientStop { Color = Colors.Black, Offset = 0 });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())), Offset = slider_Brighness_Ripple.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Brighness_Ripple.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // After this assignment, rect holds the Ripple brightness rectangle.
                    rect = (Rectangle)slider_Brighness_Ripple.Template.FindName("RectSlider", slider_Brighness_Ripple) as Rectangle;
                    rect.Fill = lg2;
                }
                // The localized "Starry Night" name is matched as a substring, like every other
                // effect name.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")))
                {
                    // The saturation padding follows the standard three bands.
                    double i;
                    if (slider_Saturation_StarryNight.Value >= 0 && slider_Saturation_StarryNight.Value < 0.35)
                    {
                        i = 0.07;
                    }
                    else if (slider_Saturation_StarryNight.Value >= 0.35 && slider_Saturation_StarryNight.Value < 0.65)
                    {
                        i = 0.03;
                    }
                    else
                    {
                        i = 0;
                    }

                    // The brightness padding follows the standard three bands.
                    double j;
                    if (slider_Brighness_StarryNight.Value >= 0 && slider_Brighness_StarryNight.Value < 0.35)
                    {
                        j = 0.07;
                    }
                    else if (slider_Brighness_StarryNight.Value >= 0.35 && slider_Brighness_StarryNight.Value < 0.65)
                    {
                        j = 0.03;
                    }
                    else
                    {
                        j = 0;
                    }

                    // New Starry Night brushes are created for this call.
                    LinearGradientBrush lg = new LinearGradientBrush();
                    LinearGradientBrush lg2 = new LinearGradientBrush();

                    lg.StartPoint = new Point(0, 0);
                    lg.EndPoint = new Point(1, 1);
                    lg.GradientStops.Add(new GradientStop { Color = Colors.White, Offset = 0 });
                    // The colour is read from the Starry Night RGB controls, and the offset is the
                    // padded saturation value.
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), Offset = slider_Saturation_StarryNight.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Saturation_StarryNight.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // The lookup runs in the Starry Night saturation slider's template.
                    rect = (Rectangle)slider_Saturation_StarryNight.Template.FindName("RectSlider", slider_Saturation_StarryNight) as Rectangle;
                    rect.Fill = lg;

                    lg2.StartPoint = new Point(0, 0);
                    lg2.EndPoint = new Point(1, 1);
                    // The brightness track begins at black.
                    lg2.GradientStops.Add(new GradientStop { Color = Colors.Black, Offset = 0 });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), Offset = slider_Brighness_StarryNight.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Brighness_StarryNight.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // After this assignment, rect holds the Starry Night brightness rectangle.
                    rect = (Rectangle)slider_Brighness_StarryNight.Template.FindName("RectSlider", slider_Brighness_StarryNight) as Rectangle;
                    rect.Fill = lg2;
                }
                // The Quicksand block is matched and built the same way.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")))
                {
                    // For example, a saturation of 0.6 takes the middle band, so the edge is at
                    // 0.63.
                    double i;
                    if (slider_Saturation_Quicksand.Value >= 0 && slider_Saturation_Quicksand.Value < 0.35)
                    {
                        i = 0.07;
                    }
                    else if (slider_Saturation_Quicksand.Value >= 0.35 && slider_Saturation_Quicksand.Value < 0.65)
                    {
                        i = 0.03;
                    }
                    else
                    {
                        i = 0;
                    }

                    // The brightness padding uses the same thresholds.
                    double j;
                    if (slider_Brighness_Quicksand.Value >= 0 && slider_Brighness_Quicksand.Value < 0.35)
                    {
                        j = 0.07;
                    }
                    else if (slider_Brighness_Quicksand.Value >= 0.35 && slider_Brighness_Quicksand.Value < 0.65)
                    {
                        j = 0.03;
                    }
                    else
                    {
                        j = 0;
                    }

                    // New Quicksand brushes are created for this call.
                    LinearGradientBrush lg = new LinearGradientBrush();
                    LinearGradientBrush lg2 = new LinearGradientBrush();

                    lg.StartPoint = new Point(0, 0);
                    lg.EndPoint = new Point(1, 1);
                    lg.GradientStops.Add(new GradientStop { Color = Colors.White, Offset = 0 });
                    // The colour is read from the Quicksand RGB controls.
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Quicksand.getValue()), Convert.ToByte(ucColorG_Quicksand.getValue()), Convert.ToByte(ucColorB_Quicksand.getValue())), Offset = slider_Saturation_Quicksand.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Saturation_Quicksand.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // The lookup and the Fill replacement follow the same pattern as the blocks
                    // above.
                    rect = (Rectangle)slider_Saturation_Quicksand.Template.FindName("RectSlider", slider_Saturation_Quicksand) as Rectangle;
                    rect.Fill = lg;

                    lg2.StartPoint = new Point(0, 0);
                    lg2.EndPoint = new Point(1, 1);
                    // The brightness track runs black to colour, then grey after its edge.
                    lg2.GradientStops.Add(new GradientStop { Color = Colors.Black, Offset = 0 });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Quicksand.getValue()), Convert.ToByte(ucColorG_Quicksand.getValue()), Convert.ToByte(ucColorB_Quicksand.getValue())), Offset = slider_Brighness_Quicksand.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Brighness_Quicksand.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // After this assignment, rect holds the Quicksand brightness rectangle.
                    rect = (Rectangle)slider_Brighness_Quicksand.Template.FindName("RectSlider", slider_Brighness_Quicksand) as Rectangle;
                    rect.Fill = lg2;

                }
                // The Current block is matched by substring and built like the others.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current")))
                {
                    // The middle branch tests from 0.30, but the first branch already takes every
                    // value below 0.35. In practice the bands are the same as the other effects:
                    // 0.07 below 0.35, 0.03 from 0.35 up to 0.65, and 0 otherwise.
                    double i;
                    if (slider_Saturation_Current.Value >= 0 && slider_Saturation_Current.Value < 0.35)
                    {
                        i = 0.07;
                    }
                    else if (slider_Saturation_Current.Value >= 0.30 && slider_Saturation_Current.Value < 0.65)
                    {
                        i = 0.03;
                    }
                    else
                    {
                        i = 0;
                    }

                    // The brightness padding has the same overlapping test and behaves the same
                    // way, so 0.32 still gets 0.07.
                    double j;
                    if (slider_Brighness_Current.Value >= 0 && slider_Brighness_Current.Value < 0.35)
                    {
                        j = 0.07;
                    }
                    else if (slider_Brighness_Current.Value >= 0.30 && slider_Brighness_Current.Value < 0.65)
                    {
                        j = 0.03;
                    }
                    else
                    {
                        j = 0;
                    }

                    // New Current brushes are created for this call.
                    LinearGradientBrush lg = new LinearGradientBrush();
                    LinearGradientBrush lg2 = new LinearGradientBrush();

                    lg.StartPoint = new Point(0, 0);
                    lg.EndPoint = new Point(1, 1);
                    lg.GradientStops.Add(new GradientStop { Color = Colors.White, Offset = 0 });
                    // The colour is read from the Current RGB controls, and the offset is the
                    // padded saturation value.
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Current.getValue()), Convert.ToByte(ucColorG_Current.getValue()), Convert.ToByte(ucColorB_Current.getValue())), Offset = slider_Saturation_Current.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Saturation_Current.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // The lookup runs in the Current saturation slider's template.
                    rect = (Rectangle)slider_Saturation_Current.Template.FindName("RectSlider", slider_Saturation_Current) as Rectangle;
                    rect.Fill = lg;

                    lg2.StartPoint = new Point(0, 0);
                    lg2.EndPoint = new Point(1, 1);
                    // The brightness track begins at black.
                    lg2.GradientStops.Add(new GradientStop { Color = Colors.Black, Offset = 0 });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Current.getValue()), Convert.ToByte(ucColorG_Current.getValue()), Convert.ToByte(ucColorB_Current.getValue())), Offset = slider_Brighness_Current.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Brighness_Current.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // After this assignment, rect holds the Current brightness rectangle.
                    rect = (Rectangle)slider_Brighness_Current.Template.FindName("RectSlider", slider_Brighness_Current) as Rectangle;
                    rect.Fill = lg2;

                }
                // The Rain Drop block is the last one tested. It uses the same substring match on
                // the localized name.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop")))
                {
                    // The saturation padding follows the standard bands.
                    double i;
                    if (slider_Saturation_RainDrop.Value >= 0 && slider_Saturation_RainDrop.Value < 0.35)
                    {
                        i = 0.07;
                    }
                    else if (slider_Saturation_RainDrop.Value >= 0.35 && slider_Saturation_RainDrop.Value < 0.65)
                    {
                        i = 0.03;
                    }
                    else
                    {
                        i = 0;
                    }

                    // The brightness padding follows the standard bands.
                    double j;
                    if (slider_Brighness_RainDrop.Value >= 0 && slider_Brighness_RainDrop.Value < 0.35)
                    {
                        j = 0.07;
                    }
                    else if (slider_Brighness_RainDrop.Value >= 0.35 && slider_Brighness_RainDrop.Value < 0.65)
                    {
                        j = 0.03;
                    }
                    else
                    {
                        j = 0;
                    }

                    // New Rain Drop brushes are created for this call.
                    LinearGradientBrush lg = new LinearGradientBrush();
                    LinearGradientBrush lg2 = new LinearGradientBrush();

                    lg.StartPoint = new Point(0, 0);
                    lg.EndPoint = new Point(1, 1);
                    lg.GradientStops.Add(new GradientStop { Color = Colors.White, Offset = 0 });
                    // The colour is read from the Rain Drop RGB controls.
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_RainDrop.getValue()), Convert.ToByte(ucColorG_RainDrop.getValue()), Convert.ToByte(ucColorB_RainDrop.getValue())), Offset = slider_Saturation_RainDrop.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Saturation_RainDrop.Value + i });
                    lg.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // The lookup runs in the Rain Drop saturation slider's template.
                    rect = (Rectangle)slider_Saturation_RainDrop.Template.FindName("RectSlider", slider_Saturation_RainDrop) as Rectangle;
                    rect.Fill = lg;

                    lg2.StartPoint = new Point(0, 0);
                    lg2.EndPoint = new Point(1, 1); ;
                    // The brightness track begins at black.
                    lg2.GradientStops.Add(new GradientStop { Color = Colors.Black, Offset = 0 });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_RainDrop.getValue()), Convert.ToByte(ucColorG_RainDrop.getValue()), Convert.ToByte(ucColorB_RainDrop.getValue())), Offset = slider_Brighness_RainDrop.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = slider_Brighness_RainDrop.Value + j });
                    lg2.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb(0x3C, 0x3C, 0x3C), Offset = 1 });

                    // This is the final paint of the pass, and rect ends up pointing at the Rain
                    // Drop brightness rectangle when this block runs.
                    rect = (Rectangle)slider_Brighness_RainDrop.Template.FindName("RectSlider", slider_Brighness_RainDrop) as Rectangle;
                    rect.Fill = lg2;
                }
            }
            catch (Exception ex)
            {
                // Every failure in the method ends here. Brushes that were already assigned
                // earlier in the pass stay in place, and no slider is retried.
                OutputDebugString("[CybeLio][Customize_Effect][GradentSlider] Exception: " + ex.Message.ToString());
            }
        }
    }
}
