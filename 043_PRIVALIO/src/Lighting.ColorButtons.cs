/*
 * Handles the preset color buttons and keyboard stepping for the lighting control's Static,
 * Breathing and Wave color panels, and repaints the saturation and brightness slider tracks. A
 * preset click writes a fixed RGB and HSL set into one panel's value boxes and sliders, recomputes
 * the HSL parameters, then calls GradientSlider and sets the enabled state of that panel's
 * saturation slider and color picker. GradientSlider reads cbEffect.SelectedIndex to choose which
 * panel's two sliders to paint, drawing each track from that panel's current R, G and B boxes and
 * the slider position. The key handler moves the focused slider by 0.01 and then also calls
 * GradientSlider, so both paths end with the track fills redrawn. State is shared through fields
 * of the partial class such as m_bColorPicker, the mouse-down flags and the rect field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using System.Management;
using System.Windows.Media.Effects;
using System.Windows.Interop;
using System.Xml.Serialization;

namespace PRIVALIO
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {

        /// <summary>
        /// Handles all nine preset buttons: red, green and blue for each of the Static, Breathing
        /// and Wave panels. The sender is compared by reference against each button in nine
        /// separate if blocks, so only the block for the clicked button runs. A sender that is not
        /// a Button makes the cast throw InvalidCastException.
        /// </summary>
        private void rgbButton_Click(object sender, RoutedEventArgs e)
        {
            // Set before any block is tested and not cleared in this method, so it stays true
            // after any click routed here, even one from a button that matches none of the blocks.
            m_bColorPicker = true;
            // Red preset for the Static panel: RGB 255,0,0 and its HSL equivalent of hue 0,
            // saturation 1 and lightness 0.5.
            if (((Button)sender) == BtnStaticImglight_r)
            {
                // The flag is raised on the R box only; the G, B, H, S and L boxes are written
                // without it. It is lowered again only by the last statement of the block.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(255);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(0);
                // Hue is in degrees, 0 here and 120 for green and 240 for blue in the sibling
                // blocks, while saturation and lightness use a 0 to 1 scale.
                ucColorH_Static.setValue(0);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);
                // The sliders take the same saturation 1 and lightness 0.5 as the S and L boxes.
                // GradientSlider then puts the saturation color stop at 1 + 0 = 1 and the
                // brightness stop at 0.5 + 0.03 = 0.53.
                slider_S.Value = 1;
                slider_B.Value = 0.5;
                // HSLtoRGB gets only saturation 1 and lightness 0.5 and no hue, with the same
                // arguments in all nine blocks. The returned R, G and B are converted to int by
                // Convert.ToInt32 and passed to SetHSLParamsFromRGB.
                ColorElements fff = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(fff.R), Convert.ToInt32(fff.G), Convert.ToInt32(fff.B));
                // Called after the boxes and sliders are written because it reads them to paint
                // the tracks. It paints the panel chosen by cbEffect.SelectedIndex, which need not
                // be the panel of the clicked button.
                GradientSlider();
                // The boxes are read back after SetHSLParamsFromRGB and GradientSlider have run,
                // so this test uses their values at that moment. Pure white or pure black disables
                // both the saturation slider and the picker and dims the picker to 30 percent
                // opacity.
                if (ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255 || ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.Opacity = 0.3;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    // Any other gray with equal channels, such as 128,128,128, keeps the
                    // saturation slider enabled but disables and dims the picker. Unequal
                    // channels, such as the preset's 255,0,0 if still unchanged, re-enable the
                    // picker at full opacity.
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.Opacity = 1;
                    }
                }

                // Lowered only after the enable checks, so the flag stays raised over every write
                // and call in the block.
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }

            // Green preset for the Static panel: RGB 0,255,0 with hue 120. The remaining steps
            // match the red block.
            if (((Button)sender) == BtnStaticImglight_g)
            {
                ucColorR_Static.bDoNotTriggerTextChange = true;

                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(255);
                ucColorB_Static.setValue(0);
                ucColorH_Static.setValue(120);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);
                slider_S.Value = 1;
                slider_B.Value = 0.5;
                ColorElements fff = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(fff.R), Convert.ToInt32(fff.G), Convert.ToInt32(fff.B));
                GradientSlider();
                if (ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255 || ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.Opacity = 0.3;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.Opacity = 1;
                    }
                }

                ucColorR_Static.bDoNotTriggerTextChange = false;
            }

            // Blue preset for the Static panel: RGB 0,0,255 with hue 240. The remaining steps
            // match the red block.
            if (((Button)sender) == BtnStaticImglight_b)
            {
                ucColorR_Static.bDoNotTriggerTextChange = true;

                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(255);
                ucColorH_Static.setValue(240);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);
                slider_S.Value = 1;
                slider_B.Value = 0.5;
                ColorElements fff = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(fff.R), Convert.ToInt32(fff.G), Convert.ToInt32(fff.B));
                GradientSlider();
                if (ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255 || ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.Opacity = 0.3;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.Opacity = 1;
                    }
                }

                ucColorR_Static.bDoNotTriggerTextChange = false;
            }

            // Red preset for the Breathing panel. The sequence is the same as the Static red block
            // but uses the Breathing boxes, slider_Saturation_Breathing,
            // slider_Brighness_Breathing and ucColorPicker_Breathing.
            if (((Button)sender) == BtnBreathingImglight_r)
            {
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(255);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(0);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;
                ColorElements fff = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                // SetHSLParamsFromRGB takes no panel argument and is called the same way from the
                // Static, Breathing and Wave blocks.
                SetHSLParamsFromRGB(Convert.ToInt32(fff.R), Convert.ToInt32(fff.G), Convert.ToInt32(fff.B));
                // The Breathing sliders are repainted here only when cbEffect.SelectedIndex is 1.
                GradientSlider();
                if (ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255 || ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.Opacity = 1;
                    }
                }

                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }

            // Green preset for the Breathing panel: RGB 0,255,0 with hue 120.
            if (((Button)sender) == BtnBreathingImglight_g)
            {
                ucColorR_Breathing.bDoNotTriggerTextChange = true;

                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(255);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(120);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;
                ColorElements fff = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(fff.R), Convert.ToInt32(fff.G), Convert.ToInt32(fff.B));
                GradientSlider();
                if (ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255 || ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.Opacity = 1;
                    }
                }

                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }

            // Blue preset for the Breathing panel: RGB 0,0,255 with hue 240.
            if (((Button)sender) == BtnBreathingImglight_b)
            {
                ucColorR_Breathing.bDoNotTriggerTextChange = true;

                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(255);
                ucColorH_Breathing.setValue(240);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;
                ColorElements fff = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(fff.R), Convert.ToInt32(fff.G), Convert.ToInt32(fff.B));
                GradientSlider();
                if (ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255 || ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.Opacity = 1;
                    }
                }

                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }

            // Red preset for the Wave panel. It uses the Wave boxes, slider_Saturation_Wave,
            // slider_Brighness_Wave and ucColorPicker_Wave.
            if (((Button)sender) == BtnWaveImglight_r)
            {
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(255);
                ucColorG_Wave.setValue(0);
                ucColorB_Wave.setValue(0);
                ucColorH_Wave.setValue(0);
                ucColorS_Wave.setValue(1);
                ucColorL_Wave.setValue(0.5);
                slider_Saturation_Wave.Value = 1;
                slider_Brighness_Wave.Value = 0.5;
                ColorElements fff = ucColorPicker_Wave.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(fff.R), Convert.ToInt32(fff.G), Convert.ToInt32(fff.B));
                // The Wave sliders are repainted here only when cbEffect.SelectedIndex is 3.
                GradientSlider();
                if (ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255 || ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0)
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                    }
                }

                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }

            // Green preset for the Wave panel: RGB 0,255,0 with hue 120.
            if (((Button)sender) == BtnWaveImglight_g)
            {
                ucColorR_Wave.bDoNotTriggerTextChange = true;

                ucColorR_Wave.setValue(0);
                ucColorG_Wave.setValue(255);
                ucColorB_Wave.setValue(0);
                ucColorH_Wave.setValue(120);
                ucColorS_Wave.setValue(1);
                ucColorL_Wave.setValue(0.5);
                slider_Saturation_Wave.Value = 1;
                slider_Brighness_Wave.Value = 0.5;
                ColorElements fff = ucColorPicker_Wave.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(fff.R), Convert.ToInt32(fff.G), Convert.ToInt32(fff.B));
                GradientSlider();
                if (ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255 || ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0)
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                    }
                }

                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }

            // Blue preset for the Wave panel: RGB 0,0,255 with hue 240.
            if (((Button)sender) == BtnWaveImglight_b)
            {
                ucColorR_Wave.bDoNotTriggerTextChange = true;

                ucColorR_Wave.setValue(0);
                ucColorG_Wave.setValue(0);
                ucColorB_Wave.setValue(255);
                ucColorH_Wave.setValue(240);
                ucColorS_Wave.setValue(1);
                ucColorL_Wave.setValue(0.5);
                slider_Saturation_Wave.Value = 1;
                slider_Brighness_Wave.Value = 0.5;
                ColorElements fff = ucColorPicker_Wave.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(fff.R), Convert.ToInt32(fff.G), Convert.ToInt32(fff.B));
                GradientSlider();
                if (ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255 || ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0)
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                    }
                }

                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }

        }

        /// <summary>
        /// Repaints the saturation and brightness tracks for the selected effect. Index 0 uses
        /// slider_S and slider_B with the Static boxes, index 1 the Breathing sliders and boxes,
        /// and index 3 the Wave ones. Any other index, including 2 or -1 when nothing is selected,
        /// leaves every track unchanged. Each call builds new LinearGradientBrush objects, so no
        /// brush is shared between calls.
        /// </summary>
        public void GradientSlider()
        {
            // This is the offset added to a slider value to place its color stop: 0.07 below 0.35,
            // 0.03 from 0.35 up to 0.65, and 0 at 0.65 or above. A negative value fails both range
            // tests and also gets 0.
            double sValue, bValue;

            if (cbEffect.SelectedIndex == 0)
            {
                // For example, a saturation of 0.2 gets 0.07, so the color stop sits at 0.27. A
                // value of 0.5 gives 0.53, while 0.8 stays at 0.8 and 1 stays at 1.
                if (slider_S.Value >= 0 && slider_S.Value < 0.35)
                    sValue = 0.07;
                else if (slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                    sValue = 0.03;
                else
                    sValue = 0;

                if (slider_B.Value >= 0 && slider_B.Value < 0.35)
                    bValue = 0.07;
                else if (slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                    bValue = 0.03;
                else
                    bValue = 0;

                LinearGradientBrush sGradient = new LinearGradientBrush();
                LinearGradientBrush bGradient = new LinearGradientBrush();
                // Start (0,0) and end (1,1) in the brush's default relative space run the gradient
                // corner to corner across the rectangle's bounding box.
                sGradient.StartPoint = new Point(0, 0);
                sGradient.EndPoint = new Point(1, 1);
                // The saturation track runs from white at the start to the panel's current color
                // at value plus offset, then flat gray 60,60,60 to the end.
                sGradient.GradientStops.Add(new GradientStop(Colors.White, 0));
                // The color comes from the Static R, G and B boxes, not from the slider values.
                // Convert.ToByte throws OverflowException for a value outside 0 to 255.
                sGradient.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S.Value + sValue));
                // This gray stop shares its offset with the color stop, which makes a hard edge
                // with color up to the thumb position and gray after it. At value 0.5 both stops
                // sit at 0.53.
                sGradient.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S.Value + sValue));
                sGradient.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // FindName looks up the element named RectSlider in the slider's applied control
                // template. If the template is not applied or lacks that name, the as-cast yields
                // null and the Fill assignment throws NullReferenceException, so this must run
                // after the sliders have loaded. rect is a class field reused for each lookup.
                rect = slider_S.Template.FindName("RectSlider", slider_S) as Rectangle;
                rect.Fill = sGradient;

                bGradient.StartPoint = new Point(0, 0);
                bGradient.EndPoint = new Point(1, 1);
                // The brightness track uses the same layout but starts from black instead of
                // white, with its own offset taken from slider_B.
                bGradient.GradientStops.Add(new GradientStop(Colors.Black, 0));
                bGradient.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B.Value + bValue));
                bGradient.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B.Value + bValue));
                bGradient.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_B.Template.FindName("RectSlider", slider_B) as Rectangle;
                rect.Fill = bGradient;
            }
            // For index 1, the Breathing panel is built the same way as index 0, using
            // slider_Saturation_Breathing, slider_Brighness_Breathing and the Breathing boxes.
            if (cbEffect.SelectedIndex == 1)
            {
                if (slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35)
                    sValue = 0.07;
                else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                    sValue = 0.03;
                else
                    sValue = 0;

                if (slider_Brighness_Breathing.Value >= 0 && slider_Brighness_Breathing.Value < 0.35)
                    bValue = 0.07;
                else if (slider_Brighness_Breathing.Value >= 0.35 && slider_Brighness_Breathing.Value < 0.65)
                    bValue = 0.03;
                else
                    bValue = 0;

                LinearGradientBrush sGradient = new LinearGradientBrush();
                LinearGradientBrush bGradient = new LinearGradientBrush();
                sGradient.StartPoint = new Point(0, 0);
                sGradient.EndPoint = new Point(1, 1);
                sGradient.GradientStops.Add(new GradientStop(Colors.White, 0));
                sGradient.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + sValue));
                sGradient.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + sValue));
                sGradient.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as Rectangle;
                rect.Fill = sGradient;

                bGradient.StartPoint = new Point(0, 0);
                bGradient.EndPoint = new Point(1, 1);
                bGradient.GradientStops.Add(new GradientStop(Colors.Black, 0));
                bGradient.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brighness_Breathing.Value + bValue));
                bGradient.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Breathing.Value + bValue));
                bGradient.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as Rectangle;
                rect.Fill = bGradient;
            }
            // For index 3, the Wave panel is built the same way. Index 2 has no branch.
            if (cbEffect.SelectedIndex == 3)
            {
                if (slider_Saturation_Wave.Value >= 0 && slider_Saturation_Wave.Value < 0.35)
                    sValue = 0.07;
                else if (slider_Saturation_Wave.Value >= 0.35 && slider_Saturation_Wave.Value < 0.65)
                    sValue = 0.03;
                else
                    sValue = 0;

                if (slider_Brighness_Wave.Value >= 0 && slider_Brighness_Wave.Value < 0.35)
                    bValue = 0.07;
                else if (slider_Brighness_Wave.Value >= 0.35 && slider_Brighness_Wave.Value < 0.65)
                    bValue = 0.03;
                else
                    bValue = 0;

                LinearGradientBrush sGradient = new LinearGradientBrush();
                LinearGradientBrush bGradient = new LinearGradientBrush();
                sGradient.StartPoint = new Point(0, 0);
                sGradient.EndPoint = new Point(1, 1);
                sGradient.GradientStops.Add(new GradientStop(Colors.White, 0));
                sGradient.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Saturation_Wave.Value + sValue));
                sGradient.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Wave.Value + sValue));
                sGradient.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Wave.Template.FindName("RectSlider", slider_Saturation_Wave) as Rectangle;
                rect.Fill = sGradient;

                bGradient.StartPoint = new Point(0, 0);
                bGradient.EndPoint = new Point(1, 1);
                bGradient.GradientStops.Add(new GradientStop(Colors.Black, 0));
                bGradient.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Brighness_Wave.Value + bValue));
                bGradient.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Wave.Value + bValue));
                bGradient.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brighness_Wave.Template.FindName("RectSlider", slider_Brighness_Wave) as Rectangle;
                rect.Fill = bGradient;
            }
        }

        /// <summary>
        /// Handles PreviewKeyDown for the saturation and brightness sliders of all three panels.
        /// Right adds 0.01 and Left subtracts 0.01 from the sender's Value, but only when the
        /// sender is a slider of the panel selected in cbEffect. Slider coerces the result into its
        /// Minimum to Maximum range. e.Handled is not set, so the routed key event continues past
        /// this tunneling stage.
        /// </summary>
        private void sliderColorBar_Saturation_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // For example, with Static selected and slider_S at 0.50, Right gives 0.51, and
            // GradientSlider then moves the color stop from 0.53 to 0.54.
            if (e.Key == Key.Right)
            {
                if (cbEffect.SelectedIndex == 0)
                {
                    // Both flags of the panel are set, whichever slider got the key, and they are
                    // set before Value changes. Any ValueChanged handler raised by the assignment
                    // therefore already sees them true. Nothing in this method sets them back to
                    // false.
                    m_sliderS_LMouseDown = true;
                    m_sliderB_LMouseDown = true;

                    // The cast throws InvalidCastException if the sender is not a Slider. A slider
                    // from another panel matches neither comparison and keeps its value, though
                    // the flags above are still set.
                    if ((Slider)sender == slider_S)
                        slider_S.Value += 0.01;
                    if ((Slider)sender == slider_B)
                        slider_B.Value += 0.01;
                }
                if (cbEffect.SelectedIndex == 1)
                {
                    m_sliderS_LMouseDown_Breathing = true;
                    m_sliderB_LMouseDown_Breathing = true;

                    if ((Slider)sender == slider_Saturation_Breathing)
                        slider_Saturation_Breathing.Value += 0.01;
                    if ((Slider)sender == slider_Brighness_Breathing)
                        slider_Brighness_Breathing.Value += 0.01;
                }
                // Index 3 is the Wave panel. For index 2 or any other index, no flags or slider
                // values change.
                if (cbEffect.SelectedIndex == 3)
                {
                    m_sliderS_LMouseDown_Wave = true;
                    m_sliderB_LMouseDown_Wave = true;

                    if ((Slider)sender == slider_Saturation_Wave)
                        slider_Saturation_Wave.Value += 0.01;
                    if ((Slider)sender == slider_Brighness_Wave)
                        slider_Brighness_Wave.Value += 0.01;
                }
            }

            // Left mirrors Right with -0.01. For example, 0.50 becomes 0.49, and GradientSlider
            // moves the color stop from 0.53 to 0.52.
            if (e.Key == Key.Left)
            {
                if (cbEffect.SelectedIndex == 0)
                {
                    m_sliderS_LMouseDown = true;
                    m_sliderB_LMouseDown = true;

                    if ((Slider)sender == slider_S)
                        slider_S.Value -= 0.01;
                    if ((Slider)sender == slider_B)
                        slider_B.Value -= 0.01;
                }
                if (cbEffect.SelectedIndex == 1)
                {
                    m_sliderS_LMouseDown_Breathing = true;
                    m_sliderB_LMouseDown_Breathing = true;

                    if ((Slider)sender == slider_Saturation_Breathing)
                        slider_Saturation_Breathing.Value -= 0.01;
                    if ((Slider)sender == slider_Brighness_Breathing)
                        slider_Brighness_Breathing.Value -= 0.01;
                }
                if (cbEffect.SelectedIndex == 3)
                {
                    m_sliderS_LMouseDown_Wave = true;
                    m_sliderB_LMouseDown_Wave = true;

                    if ((Slider)sender == slider_Saturation_Wave)
                        slider_Saturation_Wave.Value -= 0.01;
                    if ((Slider)sender == slider_Brighness_Wave)
                        slider_Brighness_Wave.Value -= 0.01;
                }
            }

            // Runs for every key, including keys other than Left and Right, and repaints the
            // selected panel's tracks from the current slider values.
            GradientSlider();
        }

    }
}
