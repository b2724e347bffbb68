/*
 * Repaints the track of each saturation and brightness slider for the effect chosen in lvEffect,
 * so the track previews that effect's colour up to the slider position. For each localized effect
 * name that the selection's text contains, it picks a small offset from the slider's value and
 * builds a diagonal gradient. The gradient runs from white (saturation) or black (brightness) to
 * the effect's RGB colour, then switches to flat grey. Each brush is assigned as the Fill of the
 * RectSlider rectangle inside that slider's template, through the shared rect field. Any failure
 * is caught and written to debug output.
 */
using System;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interop;

namespace ZALDENIX
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its only effect is the Fill of slider track
        /// rectangles, rebuilt from new brushes on every call. The selection is re-read from
        /// lvEffect, and each effect name is looked up through MultiLang for the current
        /// MainPage.LANGUAGECODE on every call. So calling it again after a slider, colour or
        /// language change repaints with current values. Slider templates must already be applied,
        /// because the track is found inside them.
        /// </summary>
        public void GradientSlider()
        {
            // Every failure below lands in the single catch: a null selection, a missing template
            // part, or a channel value Convert.ToByte rejects. Brushes assigned before the failure
            // stay on screen, and later effects are skipped for this call.
            try
            {
                // The test is a substring match of SelectedValue's text against the localized
                // name. The nine tests are separate ifs rather than else-ifs, so a selection whose
                // text contains more than one name repaints every matching pair. A null
                // SelectedValue throws on ToString and ends the method in the catch.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Static")))
                {
                    // Offset added to the saturation value to place the colour edge: 0.07 below
                    // 0.35, 0.03 from 0.35 up to 0.65, and 0 from 0.65 upward. A negative value
                    // fails both tested ranges and also gets 0. For a value of 0.2 the edge lands
                    // at 0.27, for 0.5 at 0.53, and for 0.8 at 0.8.
                    double SOffset;
                    if (slider_S.Value >= 0.0 && slider_S.Value < 0.35)
                    {
                        SOffset = 0.07;
                    }
                    else if (slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                    {
                        SOffset = 0.03;
                    }
                    else
                    {
                        SOffset = 0.0;
                    }
                    // Same three bands as the saturation offset, applied to the brightness slider
                    // on its own. The two tracks of one effect can therefore carry different
                    // offsets, for example 0.07 on saturation and 0 on brightness.
                    double BOffset;
                    if (slider_B.Value >= 0.0 && slider_B.Value < 0.35)
                    {
                        BOffset = 0.07;
                    }
                    else if (slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                    {
                        BOffset = 0.03;
                    }
                    else
                    {
                        BOffset = 0.0;
                    }
                    // One brush per track. Fresh brushes are created on each call rather than
                    // edited in place, so no gradient stop list grows across repeated calls.
                    LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush2 = new LinearGradientBrush();
                    // Start (0,0) and end (1,1) are in the brush's default coordinates relative to
                    // the rectangle's bounding box. The gradient therefore runs diagonally from
                    // top-left to bottom-right at any track size.
                    linearGradientBrush.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush.EndPoint = new Point(1.0, 1.0);
                    // The saturation track starts white at offset 0 and fades toward the effect
                    // colour placed at the edge.
                    linearGradientBrush.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    // The colour is built from the three Static channel controls. Convert.ToByte
                    // throws for a value outside 0 to 255, which skips the rest of the method
                    // through the catch.
                    linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S.Value + SOffset));
                    // This grey stop shares the colour stop's offset, so the colour ends and dark
                    // grey starts at one point with no blend. Past the slider value the track is
                    // flat grey.
                    linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S.Value + SOffset));
                    // Holds the grey to the far end. With the edge at 0.27, the last 0.73 of the
                    // diagonal is solid grey.
                    linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    // rect is a class field reused for each lookup. The track is found by the name
                    // RectSlider inside this slider's applied template. If the template isn't
                    // applied, or the named part isn't a Rectangle, the as-cast yields null and
                    // the next line throws into the catch.
                    rect = (slider_S.Template.FindName("RectSlider", slider_S) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush;
                    // The brightness brush mirrors the saturation brush, except that it starts
                    // from black, so this track reads from black to the effect colour.
                    linearGradientBrush2.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush2.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush2.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    // Same Static colour, placed at the brightness value plus its offset. A
                    // brightness of 0.4 falls in the middle band, so this stop sits at 0.43.
                    linearGradientBrush2.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B.Value + BOffset));
                    linearGradientBrush2.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B.Value + BOffset));
                    linearGradientBrush2.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    // Reassigns the shared rect field. After the method returns, rect refers to
                    // the last track rectangle looked up.
                    rect = (slider_B.Template.FindName("RectSlider", slider_B) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush2;
                }
                // Breathing repeats the Static steps with its own two sliders and the Breathing
                // channel controls. Its tracks never read the Static colour.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")))
                {
                    double SOffset_Breathing;
                    // Boundary values fall into the upper band: exactly 0.35 gives 0.03 and
                    // exactly 0.65 gives 0. A saturation of 0.34 puts the edge at 0.41, while 0.35
                    // puts it at 0.38, so the edge steps back by 0.03 at that boundary.
                    if (slider_Saturation_Breathing.Value >= 0.0 && slider_Saturation_Breathing.Value < 0.35)
                    {
                        SOffset_Breathing = 0.07;
                    }
                    else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                    {
                        SOffset_Breathing = 0.03;
                    }
                    else
                    {
                        SOffset_Breathing = 0.0;
                    }
                    double BOffset_Breathing;
                    // At the upper boundary, 0.64 gives an edge at 0.67 and 0.65 gives 0.65,
                    // another step back of 0.02.
                    if (slider_Brighness_Breathing.Value >= 0.0 && slider_Brighness_Breathing.Value < 0.35)
                    {
                        BOffset_Breathing = 0.07;
                    }
                    else if (slider_Brighness_Breathing.Value >= 0.35 && slider_Brighness_Breathing.Value < 0.65)
                    {
                        BOffset_Breathing = 0.03;
                    }
                    else
                    {
                        BOffset_Breathing = 0.0;
                    }
                    // Brush 3 feeds the Breathing saturation track and brush 4 the Breathing
                    // brightness track. The numbering continues two per effect, up to brush 18 for
                    // Rain Drop.
                    LinearGradientBrush linearGradientBrush3 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush4 = new LinearGradientBrush();
                    linearGradientBrush3.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush3.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush3.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    // The Breathing colour is placed at the saturation value plus its offset. With
                    // the saturation at 0.1, the edge sits at 0.17, so most of the track is grey.
                    linearGradientBrush3.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + SOffset_Breathing));
                    linearGradientBrush3.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + SOffset_Breathing));
                    linearGradientBrush3.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    // The track is looked up through this slider's own template. Each slider
                    // therefore needs a template with a Rectangle named RectSlider, or this
                    // effect's repaint stops here.
                    rect = (slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush3;
                    linearGradientBrush4.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush4.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush4.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    // The brightness edge for Breathing uses the Breathing brightness offset,
                    // independent of the saturation offset chosen above.
                    linearGradientBrush4.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brighness_Breathing.Value + BOffset_Breathing));
                    linearGradientBrush4.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Breathing.Value + BOffset_Breathing));
                    linearGradientBrush4.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush4;
                }
                // Wave follows the same steps with the Wave sliders and the ucColorR_Wave,
                // ucColorG_Wave and ucColorB_Wave channels, and paints brushes 5 and 6.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
                {
                    double SOffset_Wave;
                    if (slider_Saturation_Wave.Value >= 0.0 && slider_Saturation_Wave.Value < 0.35)
                    {
                        SOffset_Wave = 0.07;
                    }
                    else if (slider_Saturation_Wave.Value >= 0.35 && slider_Saturation_Wave.Value < 0.65)
                    {
                        SOffset_Wave = 0.03;
                    }
                    else
                    {
                        SOffset_Wave = 0.0;
                    }
                    double BOffset_Wave;
                    // A Wave brightness of 0.65 or more gets no offset. At 0.9 the colour edge
                    // sits at 0.9, and grey fills only the last tenth of the diagonal.
                    if (slider_Brighness_Wave.Value >= 0.0 && slider_Brighness_Wave.Value < 0.35)
                    {
                        BOffset_Wave = 0.07;
                    }
                    else if (slider_Brighness_Wave.Value >= 0.35 && slider_Brighness_Wave.Value < 0.65)
                    {
                        BOffset_Wave = 0.03;
                    }
                    else
                    {
                        BOffset_Wave = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush5 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush6 = new LinearGradientBrush();
                    linearGradientBrush5.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush5.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush5.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    // If this conversion throws, neither Wave track is repainted in this call, and
                    // every effect tested after Wave is skipped as well.
                    linearGradientBrush5.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Saturation_Wave.Value + SOffset_Wave));
                    linearGradientBrush5.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Wave.Value + SOffset_Wave));
                    linearGradientBrush5.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    // The saturation fill is assigned before the brightness brush is finished. A
                    // failure on the brightness side therefore leaves the saturation track already
                    // updated.
                    rect = (slider_Saturation_Wave.Template.FindName("RectSlider", slider_Saturation_Wave) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush5;
                    linearGradientBrush6.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush6.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush6.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush6.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Brighness_Wave.Value + BOffset_Wave));
                    linearGradientBrush6.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Wave.Value + BOffset_Wave));
                    linearGradientBrush6.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_Wave.Template.FindName("RectSlider", slider_Brighness_Wave) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush6;
                }
                // Reactive follows the same steps with its own sliders and ucColor channels,
                // producing brushes 7 and 8.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")))
                {
                    double SOffset_Reactive;
                    if (slider_Saturation_Reactive.Value >= 0.0 && slider_Saturation_Reactive.Value < 0.35)
                    {
                        SOffset_Reactive = 0.07;
                    }
                    else if (slider_Saturation_Reactive.Value >= 0.35 && slider_Saturation_Reactive.Value < 0.65)
                    {
                        SOffset_Reactive = 0.03;
                    }
                    else
                    {
                        SOffset_Reactive = 0.0;
                    }
                    double BOffset_Reactive;
                    // With the Reactive brightness at 0, the offset is 0.07, so a short band of
                    // colour still shows near the start of an empty track.
                    if (slider_Brighness_Reactive.Value >= 0.0 && slider_Brighness_Reactive.Value < 0.35)
                    {
                        BOffset_Reactive = 0.07;
                    }
                    else if (slider_Brighness_Reactive.Value >= 0.35 && slider_Brighness_Reactive.Value < 0.65)
                    {
                        BOffset_Reactive = 0.03;
                    }
                    else
                    {
                        BOffset_Reactive = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush7 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush8 = new LinearGradientBrush();
                    linearGradientBrush7.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush7.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush7.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    // Black is not used here. The saturation brush always starts at white,
                    // regardless of the Reactive colour.
                    linearGradientBrush7.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Saturation_Reactive.Value + SOffset_Reactive));
                    linearGradientBrush7.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Reactive.Value + SOffset_Reactive));
                    linearGradientBrush7.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_Reactive.Template.FindName("RectSlider", slider_Saturation_Reactive) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush7;
                    linearGradientBrush8.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush8.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush8.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush8.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Brighness_Reactive.Value + BOffset_Reactive));
                    linearGradientBrush8.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Reactive.Value + BOffset_Reactive));
                    linearGradientBrush8.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_Reactive.Template.FindName("RectSlider", slider_Brighness_Reactive) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush8;
                }
                // Ripple follows the same steps, reading the Ripple sliders and channels into
                // brushes 9 and 10.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
                {
                    double SOffset_Ripple;
                    if (slider_Saturation_Ripple.Value >= 0.0 && slider_Saturation_Ripple.Value < 0.35)
                    {
                        SOffset_Ripple = 0.07;
                    }
                    else if (slider_Saturation_Ripple.Value >= 0.35 && slider_Saturation_Ripple.Value < 0.65)
                    {
                        SOffset_Ripple = 0.03;
                    }
                    else
                    {
                        SOffset_Ripple = 0.0;
                    }
                    double BOffset_Ripple;
                    // Worked case: a Ripple brightness of 0.6 is below 0.65, so it takes 0.03 and
                    // the edge lands at 0.63.
                    if (slider_Brighness_Ripple.Value >= 0.0 && slider_Brighness_Ripple.Value < 0.35)
                    {
                        BOffset_Ripple = 0.07;
                    }
                    else if (slider_Brighness_Ripple.Value >= 0.35 && slider_Brighness_Ripple.Value < 0.65)
                    {
                        BOffset_Ripple = 0.03;
                    }
                    else
                    {
                        BOffset_Ripple = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush9 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush10 = new LinearGradientBrush();
                    linearGradientBrush9.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush9.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush9.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    linearGradientBrush9.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())), slider_Saturation_Ripple.Value + SOffset_Ripple));
                    linearGradientBrush9.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Ripple.Value + SOffset_Ripple));
                    linearGradientBrush9.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    // As with every effect, the rectangle name RectSlider is fixed. Renaming that
                    // element in the slider template stops every repaint in this method.
                    rect = (slider_Saturation_Ripple.Template.FindName("RectSlider", slider_Saturation_Ripple) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush9;
                    linearGradientBrush10.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush10.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush10.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush10.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())), slider_Brighness_Ripple.Value + BOffset_Ripple));
                    linearGradientBrush10.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Ripple.Value + BOffset_Ripple));
                    linearGradientBrush10.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_Ripple.Template.FindName("RectSlider", slider_Brighness_Ripple) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush10;
                }
                // This localized name contains a space. The test compares against the full
                // two-word text returned by getLanguageString, not against each word.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")))
                {
                    double SOffset_StarryNight;
                    if (slider_Saturation_StarryNight.Value >= 0.0 && slider_Saturation_StarryNight.Value < 0.35)
                    {
                        SOffset_StarryNight = 0.07;
                    }
                    else if (slider_Saturation_StarryNight.Value >= 0.35 && slider_Saturation_StarryNight.Value < 0.65)
                    {
                        SOffset_StarryNight = 0.03;
                    }
                    else
                    {
                        SOffset_StarryNight = 0.0;
                    }
                    double BOffset_StarryNight;
                    if (slider_Brighness_StarryNight.Value >= 0.0 && slider_Brighness_StarryNight.Value < 0.35)
                    {
                        BOffset_StarryNight = 0.07;
                    }
                    else if (slider_Brighness_StarryNight.Value >= 0.35 && slider_Brighness_StarryNight.Value < 0.65)
                    {
                        BOffset_StarryNight = 0.03;
                    }
                    else
                    {
                        BOffset_StarryNight = 0.0;
                    }
                    // Brushes 11 and 12 belong to Starry Night and are built from the Starry Night
                    // sliders and colour controls.
                    LinearGradientBrush linearGradientBrush11 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush12 = new LinearGradientBrush();
                    linearGradientBrush11.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush11.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush11.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    linearGradientBrush11.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Saturation_StarryNight.Value + SOffset_StarryNight));
                    linearGradientBrush11.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_StarryNight.Value + SOffset_StarryNight));
                    linearGradientBrush11.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_StarryNight.Template.FindName("RectSlider", slider_Saturation_StarryNight) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush11;
                    linearGradientBrush12.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush12.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush12.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    // Starry Night's brightness edge sits at the brightness value plus its band
                    // offset. For example, 0.5 gives 0.53.
                    linearGradientBrush12.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Brighness_StarryNight.Value + BOffset_StarryNight));
                    linearGradientBrush12.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_StarryNight.Value + BOffset_StarryNight));
                    linearGradientBrush12.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_StarryNight.Template.FindName("RectSlider", slider_Brighness_StarryNight) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush12;
                }
                // Quicksand follows the same steps with its own sliders, channels and brushes 13
                // and 14.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")))
                {
                    double SOffset_Quicksand;
                    if (slider_Saturation_Quicksand.Value >= 0.0 && slider_Saturation_Quicksand.Value < 0.35)
                    {
                        SOffset_Quicksand = 0.07;
                    }
                    else if (slider_Saturation_Quicksand.Value >= 0.35 && slider_Saturation_Quicksand.Value < 0.65)
                    {
                        SOffset_Quicksand = 0.03;
                    }
                    else
                    {
                        SOffset_Quicksand = 0.0;
                    }
                    double BOffset_Quicksand;
                    if (slider_Brighness_Quicksand.Value >= 0.0 && slider_Brighness_Quicksand.Value < 0.35)
                    {
                        BOffset_Quicksand = 0.07;
                    }
                    else if (slider_Brighness_Quicksand.Value >= 0.35 && slider_Brighness_Quicksand.Value < 0.65)
                    {
                        BOffset_Quicksand = 0.03;
                    }
                    else
                    {
                        BOffset_Quicksand = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush13 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush14 = new LinearGradientBrush();
                    linearGradientBrush13.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush13.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush13.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    // A channel control returning a value Convert.ToByte can't hold, such as 256,
                    // throws here. That leaves both Quicksand tracks and the two effects after it
                    // unpainted for this call.
                    linearGradientBrush13.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Quicksand.getValue()), Convert.ToByte(ucColorG_Quicksand.getValue()), Convert.ToByte(ucColorB_Quicksand.getValue())), slider_Saturation_Quicksand.Value + SOffset_Quicksand));
                    linearGradientBrush13.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Quicksand.Value + SOffset_Quicksand));
                    linearGradientBrush13.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_Quicksand.Template.FindName("RectSlider", slider_Saturation_Quicksand) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush13;
                    linearGradientBrush14.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush14.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush14.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush14.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Quicksand.getValue()), Convert.ToByte(ucColorG_Quicksand.getValue()), Convert.ToByte(ucColorB_Quicksand.getValue())), slider_Brighness_Quicksand.Value + BOffset_Quicksand));
                    linearGradientBrush14.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Quicksand.Value + BOffset_Quicksand));
                    linearGradientBrush14.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_Quicksand.Template.FindName("RectSlider", slider_Brighness_Quicksand) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush14;
                }
                // Current follows the same steps with its own sliders and channel controls,
                // producing brushes 15 and 16.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")))
                {
                    double SOffset_Current;
                    if (slider_Saturation_Current.Value >= 0.0 && slider_Saturation_Current.Value < 0.35)
                    {
                        SOffset_Current = 0.07;
                    }
                    else if (slider_Saturation_Current.Value >= 0.3 && slider_Saturation_Current.Value < 0.65)
                    {
                        SOffset_Current = 0.03;
                    }
                    else
                    {
                        SOffset_Current = 0.0;
                    }
                    double BOffset_Current;
                    if (slider_Brighness_Current.Value >= 0.0 && slider_Brighness_Current.Value < 0.35)
                    {
                        BOffset_Current = 0.07;
                    }
                    else if (slider_Brighness_Current.Value >= 0.3 && slider_Brighness_Current.Value < 0.65)
                    {
                        BOffset_Current = 0.03;
                    }
                    else
                    {
                        BOffset_Current = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush15 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush16 = new LinearGradientBrush();
                    linearGradientBrush15.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush15.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush15.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    // Saturation edge for Current. A value of 0.1 gives an edge at 0.17; a value
                    // of 0.7 gives 0.7.
                    linearGradientBrush15.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Current.getValue()), Convert.ToByte(ucColorG_Current.getValue()), Convert.ToByte(ucColorB_Current.getValue())), slider_Saturation_Current.Value + SOffset_Current));
                    linearGradientBrush15.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Current.Value + SOffset_Current));
                    linearGradientBrush15.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_Current.Template.FindName("RectSlider", slider_Saturation_Current) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush15;
                    linearGradientBrush16.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush16.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush16.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush16.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Current.getValue()), Convert.ToByte(ucColorG_Current.getValue()), Convert.ToByte(ucColorB_Current.getValue())), slider_Brighness_Current.Value + BOffset_Current));
                    linearGradientBrush16.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Current.Value + BOffset_Current));
                    linearGradientBrush16.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_Current.Template.FindName("RectSlider", slider_Brighness_Current) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush16;
                }
                // Rain Drop is the last name tested. Its failure or success doesn't affect tracks
                // already painted for earlier matches in this call.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")))
                {
                    double SOffset_RainDrop;
                    if (slider_Saturation_RainDrop.Value >= 0.0 && slider_Saturation_RainDrop.Value < 0.35)
                    {
                        SOffset_RainDrop = 0.07;
                    }
                    else if (slider_Saturation_RainDrop.Value >= 0.35 && slider_Saturation_RainDrop.Value < 0.65)
                    {
                        SOffset_RainDrop = 0.03;
                    }
                    else
                    {
                        SOffset_RainDrop = 0.0;
                    }
                    double BOffset_RainDrop;
                    if (slider_Brighness_RainDrop.Value >= 0.0 && slider_Brighness_RainDrop.Value < 0.35)
                    {
                        BOffset_RainDrop = 0.07;
                    }
                    else if (slider_Brighness_RainDrop.Value >= 0.35 && slider_Brighness_RainDrop.Value < 0.65)
                    {
                        BOffset_RainDrop = 0.03;
                    }
                    else
                    {
                        BOffset_RainDrop = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush17 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush18 = new LinearGradientBrush();
                    linearGradientBrush17.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush17.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush17.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    // Rain Drop's saturation track fades from white to the Rain Drop colour up to
                    // the slider value plus its offset.
                    linearGradientBrush17.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_RainDrop.getValue()), Convert.ToByte(ucColorG_RainDrop.getValue()), Convert.ToByte(ucColorB_RainDrop.getValue())), slider_Saturation_RainDrop.Value + SOffset_RainDrop));
                    linearGradientBrush17.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_RainDrop.Value + SOffset_RainDrop));
                    linearGradientBrush17.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_RainDrop.Template.FindName("RectSlider", slider_Saturation_RainDrop) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush17;
                    linearGradientBrush18.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush18.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush18.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    // Rain Drop's brightness track fades from black to the same colour. The edge
                    // is at 0.43 for a brightness of 0.4, or exactly at the value from 0.65
                    // upward.
                    linearGradientBrush18.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_RainDrop.getValue()), Convert.ToByte(ucColorG_RainDrop.getValue()), Convert.ToByte(ucColorB_RainDrop.getValue())), slider_Brighness_RainDrop.Value + BOffset_RainDrop));
                    linearGradientBrush18.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_RainDrop.Value + BOffset_RainDrop));
                    linearGradientBrush18.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    // The last lookup of the method, so on a full Rain Drop pass the rect field is
                    // left pointing at this brightness track.
                    rect = (slider_Brighness_RainDrop.Template.FindName("RectSlider", slider_Brighness_RainDrop) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush18;
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after its message is written to the debugger output
                // through OutputDebugString. Nothing is rethrown, so callers can't tell whether
                // all, some or none of the tracks were repainted.
                OutputDebugString("[ZALDENIX][Customize_Effect][GradentSlider] Exception: " + ex.Message.ToString());
            }
        }
    }
}
