/*
 * Repaints the track rectangles of a saturation slider and a brightness slider so that each
 * previews the currently chosen RGB colour. The effect number picks which slider pair and which
 * three colour controls are used. For each slider a diagonal LinearGradientBrush is built. It
 * starts at white or black, fades into the chosen colour up to the slider's value, then switches
 * sharply to flat grey for the rest of the track. Each brush is placed on the element named
 * "RectSlider" inside that slider's control template, looked up through the shared rect field.
 * Effect numbers 0, 1, 3, 5, 6, 7 and 8 each have a branch with the same steps, and any other
 * number changes nothing.
 */
using System;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MousePad_DALLATEC
{
    public partial class Lighting : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		/// <summary>
		/// Reads the slider values and colour control values at the moment of the call, so it has
		/// to be called again whenever one of them changes for the tracks to stay in step. Nothing
		/// is returned. The lasting effects are the Fill assignments and the rect field, which is
		/// left pointing at the last rectangle looked up.
		/// </summary>
		public void GradientSliderALL(int iEffect)
		{
			// Effect 0 works on the _Static slider pair and the ucColorR/G/B_Static controls.
			if (iEffect == 0)
			{
				// The offset moves the colour stop past the slider value by an amount that shrinks
				// as the value grows. Values in [0, 0.35) get 0.07 and values in [0.35, 0.65) get
				// 0.03. Anything else, including 0.65 and above or a negative value, gets 0. For
				// example, 0.2 puts the stop at 0.27, 0.5 at 0.53, and 0.8 stays at 0.8.
				double saturationOffset;
				if (slider_Saturation_Static.Value >= 0.0 && slider_Saturation_Static.Value < 0.35)
				{
					saturationOffset = 0.07;
				}
				else if (slider_Saturation_Static.Value >= 0.35 && slider_Saturation_Static.Value < 0.65)
				{
					saturationOffset = 0.03;
				}
				else
				{
					saturationOffset = 0.0;
				}
				// Uses the same bands as the saturation offset but reads the brightness slider, so
				// the two tracks can be shifted by different amounts in one call.
				double brightnessOffset;
				if (slider_Brightness_Static.Value >= 0.0 && slider_Brightness_Static.Value < 0.35)
				{
					brightnessOffset = 0.07;
				}
				else if (slider_Brightness_Static.Value >= 0.35 && slider_Brightness_Static.Value < 0.65)
				{
					brightnessOffset = 0.03;
				}
				else
				{
					brightnessOffset = 0.0;
				}
				// Both brushes are created fresh on every call and are never shared between the
				// two rectangles. Their stops are added in ascending offset order.
				LinearGradientBrush saturationBrush = new LinearGradientBrush();
				LinearGradientBrush brightnessBrush = new LinearGradientBrush();
				// StartPoint (0,0) and EndPoint (1,1) are in the brush's relative coordinate
				// space, so the gradient runs corner to corner across the rectangle rather than
				// straight left to right.
				saturationBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				saturationBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				// White at offset 0 makes the saturation track fade from white into the chosen
				// colour.
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
				// The colour stop sits at the slider value plus the offset. Convert.ToByte throws
				// if a colour control yields a number outside 0 to 255, which ends the call before
				// any Fill is set.
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Static.getValue()), Convert.ToByte(this.ucColorG_Static.getValue()), Convert.ToByte(this.ucColorB_Static.getValue())), this.slider_Saturation_Static.Value + saturationOffset));
				// This grey stop has the same offset as the colour stop, so nothing is blended
				// between them and the track past that point is flat grey. For a value of 0.2:
				// white at 0, colour at 0.27, then grey from 0.27 to 1.0.
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Saturation_Static.Value + saturationOffset));
				// The closing grey stop at 1.0 keeps the remainder of the track one uniform grey
				// out to its end.
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				// Template.FindName searches the slider's applied template with the slider as
				// templated parent. It gives null if the template is not applied yet or has no
				// element of that name. The as-cast also gives null if the element is not a
				// Rectangle.
				this.rect = (this.slider_Saturation_Static.Template.FindName("RectSlider", this.slider_Saturation_Static) as Rectangle);
				// When no rectangle is found, the saturation track keeps its old fill, but the
				// brightness track is still processed below.
				if (this.rect != null)
				{
					this.rect.Fill = saturationBrush;
				}
				// The brightness brush uses the same geometry and stop layout but starts from
				// black, so its track fades from black into the chosen colour.
				brightnessBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				brightnessBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
				// The colour is read again from the same three controls and placed at the
				// brightness value plus the brightness offset. For example, a value of 0.4 puts it
				// at 0.43.
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Static.getValue()), Convert.ToByte(this.ucColorG_Static.getValue()), Convert.ToByte(this.ucColorB_Static.getValue())), this.slider_Brightness_Static.Value + brightnessOffset));
				// Grey again begins exactly where the colour stop sits, giving a hard edge at the
				// brightness value.
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Brightness_Static.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				// Overwrites the shared rect field, so after the call it refers to the brightness
				// rectangle if one was found, or holds null otherwise.
				this.rect = (this.slider_Brightness_Static.Template.FindName("RectSlider", this.slider_Brightness_Static) as Rectangle);
				if (this.rect != null)
				{
					this.rect.Fill = brightnessBrush;
					// Leaves the method once the brightness fill is set. When the rectangle is
					// null, control instead falls past the other else-if branches to the end, so
					// both paths finish the call with nothing more done.
					return;
				}
			}
			else if (iEffect == 1)
			{
				// Effect 1 repeats the effect 0 steps against the _Breathing sliders and
				// ucColorR/G/B_Breathing controls. Every branch has its own copy of the thresholds
				// 0.35 and 0.65 and the offsets 0.07 and 0.03, so changing the bands means editing
				// each copy alike.
				double saturationOffset;
				if (slider_Saturation_Breathing.Value >= 0.0 && slider_Saturation_Breathing.Value < 0.35)
				{
					saturationOffset = 0.07;
				}
				else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
				{
					saturationOffset = 0.03;
				}
				else
				{
					saturationOffset = 0.0;
				}
				// The brightness band is chosen independently of the saturation band. For example,
				// saturation 0.7 with brightness 0.1 gives offsets 0 and 0.07.
				double brightnessOffset;
				if (slider_Brightness_Breathing.Value >= 0.0 && slider_Brightness_Breathing.Value < 0.35)
				{
					brightnessOffset = 0.07;
				}
				else if (slider_Brightness_Breathing.Value >= 0.35 && slider_Brightness_Breathing.Value < 0.65)
				{
					brightnessOffset = 0.03;
				}
				else
				{
					brightnessOffset = 0.0;
				}
				// The breathing brushes get the same white-to-colour-to-grey and
				// black-to-colour-to-grey layouts as the static ones.
				LinearGradientBrush saturationBrush = new LinearGradientBrush();
				LinearGradientBrush brightnessBrush = new LinearGradientBrush();
				saturationBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				saturationBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Breathing.getValue()), Convert.ToByte(this.ucColorG_Breathing.getValue()), Convert.ToByte(this.ucColorB_Breathing.getValue())), this.slider_Saturation_Breathing.Value + saturationOffset));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Saturation_Breathing.Value + saturationOffset));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				// A missing saturation rectangle here only skips that fill; the brightness lookup
				// below still runs.
				this.rect = (this.slider_Saturation_Breathing.Template.FindName("RectSlider", this.slider_Saturation_Breathing) as Rectangle);
				if (this.rect != null)
				{
					this.rect.Fill = saturationBrush;
				}
				brightnessBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				brightnessBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Breathing.getValue()), Convert.ToByte(this.ucColorG_Breathing.getValue()), Convert.ToByte(this.ucColorB_Breathing.getValue())), this.slider_Brightness_Breathing.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Brightness_Breathing.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				// The rect field now holds the breathing brightness rectangle, or null.
				this.rect = (this.slider_Brightness_Breathing.Template.FindName("RectSlider", this.slider_Brightness_Breathing) as Rectangle);
				if (this.rect != null)
				{
					this.rect.Fill = brightnessBrush;
					return;
				}
			}
			else if (iEffect == 3)
			{
				// Effect 3 uses the _Wave slider pair and ucColorR/G/B_Wave controls. There are no
				// branches for 2 or 4, so those numbers fall through without touching any slider.
				double saturationOffset;
				if (this.slider_Saturation_Wave.Value >= 0.0 && this.slider_Saturation_Wave.Value < 0.35)
				{
					saturationOffset = 0.07;
				}
				else if (this.slider_Saturation_Wave.Value >= 0.35 && this.slider_Saturation_Wave.Value < 0.65)
				{
					saturationOffset = 0.03;
				}
				else
				{
					saturationOffset = 0.0;
				}
				// A wave brightness value of exactly 0.35 lands in the middle band, so its stop is
				// placed at 0.38 rather than 0.42.
				double brightnessOffset;
				if (this.slider_Brightness_Wave.Value >= 0.0 && this.slider_Brightness_Wave.Value < 0.35)
				{
					brightnessOffset = 0.07;
				}
				else if (this.slider_Brightness_Wave.Value >= 0.35 && this.slider_Brightness_Wave.Value < 0.65)
				{
					brightnessOffset = 0.03;
				}
				else
				{
					brightnessOffset = 0.0;
				}
				LinearGradientBrush saturationBrush = new LinearGradientBrush();
				LinearGradientBrush brightnessBrush = new LinearGradientBrush();
				saturationBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				saturationBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
				// The wave colour stop follows the saturation slider. For example, a value of 0.64
				// takes the middle band and sits at 0.67, while 0.65 takes the top band and sits
				// at 0.65.
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Wave.getValue()), Convert.ToByte(this.ucColorG_Wave.getValue()), Convert.ToByte(this.ucColorB_Wave.getValue())), this.slider_Saturation_Wave.Value + saturationOffset));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Saturation_Wave.Value + saturationOffset));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				// The wave saturation lookup is made against that slider's own template, so each
				// slider must expose its own "RectSlider" element.
				this.rect = (this.slider_Saturation_Wave.Template.FindName("RectSlider", this.slider_Saturation_Wave) as Rectangle);
				if (this.rect != null)
				{
					this.rect.Fill = saturationBrush;
				}
				brightnessBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				brightnessBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Wave.getValue()), Convert.ToByte(this.ucColorG_Wave.getValue()), Convert.ToByte(this.ucColorB_Wave.getValue())), this.slider_Brightness_Wave.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Brightness_Wave.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				// Reuses the shared field for the wave brightness rectangle, replacing the
				// saturation one looked up just before.
				this.rect = (this.slider_Brightness_Wave.Template.FindName("RectSlider", this.slider_Brightness_Wave) as Rectangle);
				if (this.rect != null)
				{
					this.rect.Fill = brightnessBrush;
					return;
				}
			}
			else if (iEffect == 6)
			{
				// Effect 6 uses the _GlowingYoyo sliders and colour controls. It is tested before
				// 5, but each test is an exact equality, so the order of the branches does not
				// change the outcome.
				double saturationOffset;
				if (this.slider_Saturation_GlowingYoyo.Value >= 0.0 && this.slider_Saturation_GlowingYoyo.Value < 0.35)
				{
					saturationOffset = 0.07;
				}
				else if (this.slider_Saturation_GlowingYoyo.Value >= 0.35 && this.slider_Saturation_GlowingYoyo.Value < 0.65)
				{
					saturationOffset = 0.03;
				}
				else
				{
					saturationOffset = 0.0;
				}
				// Same three bands for the GlowingYoyo brightness slider.
				double brightnessOffset;
				if (this.slider_Brightness_GlowingYoyo.Value >= 0.0 && this.slider_Brightness_GlowingYoyo.Value < 0.35)
				{
					brightnessOffset = 0.07;
				}
				else if (this.slider_Brightness_GlowingYoyo.Value >= 0.35 && this.slider_Brightness_GlowingYoyo.Value < 0.65)
				{
					brightnessOffset = 0.03;
				}
				else
				{
					brightnessOffset = 0.0;
				}
				// Two new GlowingYoyo brushes are built, with the same stop layout as the other
				// branches.
				LinearGradientBrush saturationBrush = new LinearGradientBrush();
				LinearGradientBrush brightnessBrush = new LinearGradientBrush();
				saturationBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				saturationBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_GlowingYoyo.getValue()), Convert.ToByte(this.ucColorG_GlowingYoyo.getValue()), Convert.ToByte(this.ucColorB_GlowingYoyo.getValue())), this.slider_Saturation_GlowingYoyo.Value + saturationOffset));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Saturation_GlowingYoyo.Value + saturationOffset));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				// When the GlowingYoyo saturation template holds no Rectangle named "RectSlider",
				// its track keeps whatever fill it had.
				this.rect = (this.slider_Saturation_GlowingYoyo.Template.FindName("RectSlider", this.slider_Saturation_GlowingYoyo) as Rectangle);
				if (this.rect != null)
				{
					this.rect.Fill = saturationBrush;
				}
				brightnessBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				brightnessBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
				// Colour stop for the GlowingYoyo brightness track: the brightness value plus its
				// offset, with grey starting at the same point.
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_GlowingYoyo.getValue()), Convert.ToByte(this.ucColorG_GlowingYoyo.getValue()), Convert.ToByte(this.ucColorB_GlowingYoyo.getValue())), this.slider_Brightness_GlowingYoyo.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Brightness_GlowingYoyo.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				this.rect = (this.slider_Brightness_GlowingYoyo.Template.FindName("RectSlider", this.slider_Brightness_GlowingYoyo) as Rectangle);
				if (this.rect != null)
				{
					this.rect.Fill = brightnessBrush;
					return;
				}
			}
			else if (iEffect == 5)
			{
				// Effect 5 uses the _Comet sliders and ucColorR/G/B_Comet controls, with the same
				// offsets and stop layout.
				double saturationOffset;
				if (this.slider_Saturation_Comet.Value >= 0.0 && this.slider_Saturation_Comet.Value < 0.35)
				{
					saturationOffset = 0.07;
				}
				else if (this.slider_Saturation_Comet.Value >= 0.35 && this.slider_Saturation_Comet.Value < 0.65)
				{
					saturationOffset = 0.03;
				}
				else
				{
					saturationOffset = 0.0;
				}
				double brightnessOffset;
				if (this.slider_Brightness_Comet.Value >= 0.0 && this.slider_Brightness_Comet.Value < 0.35)
				{
					brightnessOffset = 0.07;
				}
				else if (this.slider_Brightness_Comet.Value >= 0.35 && this.slider_Brightness_Comet.Value < 0.65)
				{
					brightnessOffset = 0.03;
				}
				else
				{
					brightnessOffset = 0.0;
				}
				// A Comet saturation value of 0 gives offset 0.07. White then fades into the
				// colour over the first 7 percent of the diagonal, and grey fills the rest.
				LinearGradientBrush saturationBrush = new LinearGradientBrush();
				LinearGradientBrush brightnessBrush = new LinearGradientBrush();
				saturationBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				saturationBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Comet.getValue()), Convert.ToByte(this.ucColorG_Comet.getValue()), Convert.ToByte(this.ucColorB_Comet.getValue())), this.slider_Saturation_Comet.Value + saturationOffset));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Saturation_Comet.Value + saturationOffset));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				this.rect = (this.slider_Saturation_Comet.Template.FindName("RectSlider", this.slider_Saturation_Comet) as Rectangle);
				if (this.rect != null)
				{
					this.rect.Fill = saturationBrush;
				}
				brightnessBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				brightnessBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Comet.getValue()), Convert.ToByte(this.ucColorG_Comet.getValue()), Convert.ToByte(this.ucColorB_Comet.getValue())), this.slider_Brightness_Comet.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Brightness_Comet.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				// Same lookup-then-fill order as the other branches; the brightness rectangle is
				// fetched only after the saturation fill is done.
				this.rect = (this.slider_Brightness_Comet.Template.FindName("RectSlider", this.slider_Brightness_Comet) as Rectangle);
				if (this.rect != null)
				{
					this.rect.Fill = brightnessBrush;
					return;
				}
			}
			else if (iEffect == 7)
			{
				// Effect 7 uses the _Cross sliders and ucColorR/G/B_Cross controls.
				double saturationOffset;
				if (this.slider_Saturation_Cross.Value >= 0.0 && this.slider_Saturation_Cross.Value < 0.35)
				{
					saturationOffset = 0.07;
				}
				else if (this.slider_Saturation_Cross.Value >= 0.35 && this.slider_Saturation_Cross.Value < 0.65)
				{
					saturationOffset = 0.03;
				}
				else
				{
					saturationOffset = 0.0;
				}
				double brightnessOffset;
				if (this.slider_Brightness_Cross.Value >= 0.0 && this.slider_Brightness_Cross.Value < 0.35)
				{
					brightnessOffset = 0.07;
				}
				else if (this.slider_Brightness_Cross.Value >= 0.35 && this.slider_Brightness_Cross.Value < 0.65)
				{
					brightnessOffset = 0.03;
				}
				else
				{
					brightnessOffset = 0.0;
				}
				// Cross brushes follow the same geometry; only the source sliders and colour
				// controls differ.
				LinearGradientBrush saturationBrush = new LinearGradientBrush();
				LinearGradientBrush brightnessBrush = new LinearGradientBrush();
				saturationBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				saturationBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Cross.getValue()), Convert.ToByte(this.ucColorG_Cross.getValue()), Convert.ToByte(this.ucColorB_Cross.getValue())), this.slider_Saturation_Cross.Value + saturationOffset));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Saturation_Cross.Value + saturationOffset));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				this.rect = (this.slider_Saturation_Cross.Template.FindName("RectSlider", this.slider_Saturation_Cross) as Rectangle);
				if (this.rect != null)
				{
					this.rect.Fill = saturationBrush;
				}
				brightnessBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				brightnessBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
				// Black fades into the Cross colour up to the brightness value plus its offset,
				// and grey follows from there to 1.0.
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Cross.getValue()), Convert.ToByte(this.ucColorG_Cross.getValue()), Convert.ToByte(this.ucColorB_Cross.getValue())), this.slider_Brightness_Cross.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Brightness_Cross.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				this.rect = (this.slider_Brightness_Cross.Template.FindName("RectSlider", this.slider_Brightness_Cross) as Rectangle);
				if (this.rect != null)
				{
					this.rect.Fill = brightnessBrush;
					return;
				}
			}
			else if (iEffect == 8)
			{
				// Effect 8 uses the _StarryNight sliders and colour controls. As the last branch
				// it needs no return, since the method ends right after its brightness fill.
				double saturationOffset;
				if (this.slider_Saturation_StarryNight.Value >= 0.0 && this.slider_Saturation_StarryNight.Value < 0.35)
				{
					saturationOffset = 0.07;
				}
				else if (this.slider_Saturation_StarryNight.Value >= 0.35 && this.slider_Saturation_StarryNight.Value < 0.65)
				{
					saturationOffset = 0.03;
				}
				else
				{
					saturationOffset = 0.0;
				}
				double brightnessOffset;
				if (this.slider_Brightness_StarryNight.Value >= 0.0 && this.slider_Brightness_StarryNight.Value < 0.35)
				{
					brightnessOffset = 0.07;
				}
				else if (this.slider_Brightness_StarryNight.Value >= 0.35 && this.slider_Brightness_StarryNight.Value < 0.65)
				{
					brightnessOffset = 0.03;
				}
				else
				{
					brightnessOffset = 0.0;
				}
				// StarryNight brushes use the same stop order: start colour at 0, chosen colour
				// and grey at the same offset, then grey at 1.0.
				LinearGradientBrush saturationBrush = new LinearGradientBrush();
				LinearGradientBrush brightnessBrush = new LinearGradientBrush();
				saturationBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				saturationBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_StarryNight.getValue()), Convert.ToByte(this.ucColorG_StarryNight.getValue()), Convert.ToByte(this.ucColorB_StarryNight.getValue())), this.slider_Saturation_StarryNight.Value + saturationOffset));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Saturation_StarryNight.Value + saturationOffset));
				saturationBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				this.rect = (this.slider_Saturation_StarryNight.Template.FindName("RectSlider", this.slider_Saturation_StarryNight) as Rectangle);
				if (this.rect != null)
				{
					this.rect.Fill = saturationBrush;
				}
				brightnessBrush.StartPoint = new System.Windows.Point(0.0, 0.0);
				brightnessBrush.EndPoint = new System.Windows.Point(1.0, 1.0);
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_StarryNight.getValue()), Convert.ToByte(this.ucColorG_StarryNight.getValue()), Convert.ToByte(this.ucColorB_StarryNight.getValue())), this.slider_Brightness_StarryNight.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_Brightness_StarryNight.Value + brightnessOffset));
				brightnessBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));
				// The rect field ends up holding the StarryNight brightness rectangle, or null if
				// the template has none.
				this.rect = (this.slider_Brightness_StarryNight.Template.FindName("RectSlider", this.slider_Brightness_StarryNight) as Rectangle);
				if (this.rect != null)
				{
					// Sets the StarryNight brightness fill; with a null rectangle this step is
					// skipped and the call ends the same way.
					this.rect.Fill = brightnessBrush;
				}
			}
		}
	}
}
