/*
 * Handles the quick red, green and blue buttons for every lighting effect on the page. Each button
 * writes a fixed primary colour into that effect's R, G, B and H, S, L value controls and resets
 * its saturation and brightness sliders. One handler serves all twenty-seven buttons: it compares
 * the sender against each button in turn and runs the matching block. Every block keeps the same
 * order: value writes, a call to HSLtoRGB on that effect's picker, the page-level
 * SetHSLParamsFromRGB and GradientSlider calls, then a read-back of the RGB values that decides
 * whether the saturation slider and colour wheel stay usable. Each block raises
 * bDoNotTriggerTextChange on the effect's R control before its writes and lowers it afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Shared Click handler; the sender alone picks the effect and the primary. The checks are
        /// separate if statements, not else-if, so all twenty-seven comparisons run on every click,
        /// but each compares against a different button, so at most one block executes. The
        /// (Button) cast throws InvalidCastException if a non-Button object reaches this handler. A
        /// null sender casts to null and matches no block.
        /// </summary>
        private void rgbButton_Click(object sender, RoutedEventArgs e)
        {
            // Set on every call before any sender test, so it becomes true even when the sender
            // matches none of the buttons. Nothing in this method sets it back to false.
            m_bColorPicker = true;
            // Holds the HSLtoRGB result of whichever block runs. It is declared once and reused,
            // and is read only inside the blocks that assign it, so it stays unassigned without
            // harm when no block matches.
            ColorElements rgb;
            // Static effect, red. The static blocks are the only ones that drive slider_S and
            // slider_B; every other effect uses a slider_Saturation_ and slider_Brighness_ pair.
            if ((Button)sender == BtnStaticImglight_r)
            {
                // Raised before any write and lowered only at the end of the block, so every
                // setValue, slider assignment and helper call below runs while the flag is true.
                // Anything that reads it during that span sees true. Only the R control's flag is
                // changed.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                // The RGB triple is written first: 0xff, 0, 0, pure red at full intensity on the 0
                // to 255 channel scale.
                ucColorR_Static.setValue(0xff);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(0);

                // Hue 0 degrees, saturation 1 and lightness 0.5 are the HSL coordinates of the
                // same pure red, so the HSL fields agree with the RGB fields just written. In HSL,
                // saturation 1 with lightness 0.5 gives the fully saturated colour; lightness 0 or
                // 1 would give black or white whatever the hue.
                ucColorH_Static.setValue(0);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                // The static sliders are reset to the same saturation 1 and brightness 0.5 as the
                // S and L fields. Assigning a WPF Slider a Value equal to its current one raises
                // no ValueChanged event, so a repeat click leaves the sliders silent.
                slider_S.Value = 1;
                slider_B.Value = 0.5;
                // HSLtoRGB is given only saturation 1 and lightness 0.5; this call passes no hue.
                // Each returned component goes through Convert.ToInt32 before reaching
                // SetHSLParamsFromRGB. If a component is a fractional double, Convert.ToInt32
                // rounds to the nearest integer with halves going to the even neighbour: 127.5
                // becomes 128 and 126.5 becomes 126. A double outside the int range would throw
                // OverflowException.
                rgb = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                // Called only after all the value and slider writes above, so anything it reads
                // from the page's controls already holds the new colour. It takes three integers
                // and nothing that names the effect.
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                // GradientSlider follows SetHSLParamsFromRGB in this block and in every block
                // below. Both run before the enable checks.
                GradientSlider();

                // The state check reads the values back through getValue instead of reusing the
                // constants. Its result therefore reflects whatever the controls hold after the
                // two helper calls. The first test matches all three channels at 0xff (white) or
                // all at 0x00 (black). For red, 255, 0, 0 fails both, so control falls to the else
                // branch.
                if ((ucColorR_Static.getValue() == 0xff && ucColorG_Static.getValue() == 0xff && ucColorB_Static.getValue() == 0xff) || (ucColorR_Static.getValue() == 0x00 && ucColorG_Static.getValue() == 0x00 && ucColorB_Static.getValue() == 0x00))
                {
                    // For white or black, the saturation slider, the picker and its CircleRGB
                    // marker are all switched off. In HSL, black and white sit at lightness 0 or
                    // 1, where neither saturation nor hue changes the colour.
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    // Visibility.Hidden stops the marker being drawn but keeps its layout space,
                    // unlike Collapsed.
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                
                }
                else
                {
                    // Any colour that is not exactly white or black leaves saturation adjustable.
                    slider_S.IsEnabled = true;
                    // Equal channels that are neither 0 nor 0xff, such as 128, 128, 128, are mid
                    // greys. Saturation stays enabled, but the wheel and its marker are turned
                    // off, since a grey has no hue to point at.
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // The channels differ, as with 255, 0, 0 after this button, so the wheel
                        // is enabled and its marker shown again, even if an earlier grey or black
                        // had hidden it.
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                // Lowered last, after the enable checks, so the flag is false again before the
                // handler returns.
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // Static effect, green: the same sequence as red, with the full channel moved to G.
            if ((Button)sender == BtnStaticImglight_g)
            {
                ucColorR_Static.bDoNotTriggerTextChange = true;
                // R is written as 0x00 while its own suppression flag is already up, exactly as in
                // the red block, where it was written as 0xff.
                ucColorR_Static.setValue(0x00);
                ucColorG_Static.setValue(0xff);
                ucColorB_Static.setValue(0x00);

                // Hue 120 degrees is pure green in HSL. With saturation 1 and lightness 0.5,
                // chroma is 1, and hue 120 lies where G is at maximum and R and B are zero,
                // matching 0, 255, 0.
                ucColorH_Static.setValue(120);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S.Value = 1;
                slider_B.Value = 0.5;
                rgb = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                // For the read-back 0, 255, 0, neither the white nor the black test matches and
                // the channels are unequal, so this block also ends with the slider and wheel
                // enabled.
                if ((ucColorR_Static.getValue() == 0xff && ucColorG_Static.getValue() == 0xff && ucColorB_Static.getValue() == 0xff) || (ucColorR_Static.getValue() == 0x00 && ucColorG_Static.getValue() == 0x00 && ucColorB_Static.getValue() == 0x00))
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // Static effect, blue, the last of the three static primaries.
            if ((Button)sender == BtnStaticImglight_b)
            {
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0x00);
                ucColorG_Static.setValue(0x00);
                ucColorB_Static.setValue(0xff);

                // Hue 240 degrees, two thirds of the way round the wheel, is pure blue. The three
                // buttons sit 120 degrees apart at 0, 120 and 240, and all use the same saturation
                // and lightness.
                ucColorH_Static.setValue(240);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S.Value = 1;
                slider_B.Value = 0.5;
                rgb = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                // The read-back 0, 0, 255 again takes the colour path, so the wheel is visible
                // after any of the three static buttons.
                if ((ucColorR_Static.getValue() == 0xff && ucColorG_Static.getValue() == 0xff && ucColorB_Static.getValue() == 0xff) || (ucColorR_Static.getValue() == 0x00 && ucColorG_Static.getValue() == 0x00 && ucColorB_Static.getValue() == 0x00))
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }

            //breathing

            if ((Button)sender == BtnBreathingImglight_r)
            {
                // Breathing effect, red. The _Breathing controls form their own set of six value
                // fields, two sliders and one picker, separate from the static set. Pressing this
                // button therefore leaves the static colour untouched.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0xff);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(0);

                ucColorH_Breathing.setValue(0);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                // The breathing pair is slider_Saturation_Breathing and
                // slider_Brighness_Breathing, named as they stand. They take the same 1 and 0.5 as
                // the S and L fields.
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;
                // The conversion runs on ucColorPicker_Breathing, so each effect goes through its
                // own picker instance. The result still feeds the same page-wide
                // SetHSLParamsFromRGB as every other effect.
                rgb = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                // Read-back 255, 0, 0 here: the white/black test is false, then the equal-channel
                // test is false, so the breathing wheel ends up visible.
                if ((ucColorR_Breathing.getValue() == 0xff && ucColorG_Breathing.getValue() == 0xff && ucColorB_Breathing.getValue() == 0xff) || (ucColorR_Breathing.getValue() == 0x00 && ucColorG_Breathing.getValue() == 0x00 && ucColorB_Breathing.getValue() == 0x00))
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnBreathingImglight_g)
            {
                // Breathing, green. The suppression flag goes up on ucColorR_Breathing, not on the
                // green field that receives 0xff.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0x00);
                ucColorG_Breathing.setValue(0xff);
                ucColorB_Breathing.setValue(0x00);

                // Hue 120 pairs with the 0, 255, 0 written just above.
                ucColorH_Breathing.setValue(120);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;
                rgb = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 0xff && ucColorG_Breathing.getValue() == 0xff && ucColorB_Breathing.getValue() == 0xff) || (ucColorR_Breathing.getValue() == 0x00 && ucColorG_Breathing.getValue() == 0x00 && ucColorB_Breathing.getValue() == 0x00))
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnBreathingImglight_b)
            {
                // Breathing, blue.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0x00);
                ucColorG_Breathing.setValue(0x00);
                ucColorB_Breathing.setValue(0xff);

                // Hue 240 pairs with 0, 0, 255. Saturation and lightness are the same 1 and 0.5
                // for every primary.
                ucColorH_Breathing.setValue(240);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;
                rgb = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 0xff && ucColorG_Breathing.getValue() == 0xff && ucColorB_Breathing.getValue() == 0xff) || (ucColorR_Breathing.getValue() == 0x00 && ucColorG_Breathing.getValue() == 0x00 && ucColorB_Breathing.getValue() == 0x00))
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }

            //reactive



            if ((Button)sender == BtnReactiveImglight_r)
            {
                // Reactive effect, red: the same sequence, addressed through the _Reactive
                // controls. Each block names its controls directly, so an additional effect would
                // need its own three blocks here.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(0xff);
                ucColorG_Reactive.setValue(0);
                ucColorB_Reactive.setValue(0);

                ucColorH_Reactive.setValue(0);
                ucColorS_Reactive.setValue(1);
                ucColorL_Reactive.setValue(0.5);

                slider_Saturation_Reactive.Value = 1;
                slider_Brighness_Reactive.Value = 0.5;
                // rgb is computed on ucColorPicker_Reactive but read only by the
                // SetHSLParamsFromRGB call on the next line; nothing else in the block uses it.
                rgb = ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                // If the reactive fields read back 0, 0, 0, the black test would match and disable
                // the slider and wheel. With 255, 0, 0 it does not.
                if ((ucColorR_Reactive.getValue() == 0xff && ucColorG_Reactive.getValue() == 0xff && ucColorB_Reactive.getValue() == 0xff) || (ucColorR_Reactive.getValue() == 0x00 && ucColorG_Reactive.getValue() == 0x00 && ucColorB_Reactive.getValue() == 0x00))
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Reactive.IsEnabled = true;
                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Reactive.IsEnabled = true;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnReactiveImglight_g)
            {
                // Reactive, green.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(0x00);
                ucColorG_Reactive.setValue(0xff);
                ucColorB_Reactive.setValue(0x00);

                // The hue field takes 120 while the RGB fields hold 0, 255, 0, keeping both
                // representations in step.
                ucColorH_Reactive.setValue(120);
                ucColorS_Reactive.setValue(1);
                ucColorL_Reactive.setValue(0.5);

                slider_Saturation_Reactive.Value = 1;
                slider_Brighness_Reactive.Value = 0.5;
                rgb = ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_Reactive.getValue() == 0xff && ucColorG_Reactive.getValue() == 0xff && ucColorB_Reactive.getValue() == 0xff) || (ucColorR_Reactive.getValue() == 0x00 && ucColorG_Reactive.getValue() == 0x00 && ucColorB_Reactive.getValue() == 0x00))
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Reactive.IsEnabled = true;
                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Reactive.IsEnabled = true;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnReactiveImglight_b)
            {
                // Reactive, blue.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(0x00);
                ucColorG_Reactive.setValue(0x00);
                ucColorB_Reactive.setValue(0xff);

                // Hue 240, with the same saturation and lightness as the other primaries.
                ucColorH_Reactive.setValue(240);
                ucColorS_Reactive.setValue(1);
                ucColorL_Reactive.setValue(0.5);

                slider_Saturation_Reactive.Value = 1;
                slider_Brighness_Reactive.Value = 0.5;
                rgb = ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_Reactive.getValue() == 0xff && ucColorG_Reactive.getValue() == 0xff && ucColorB_Reactive.getValue() == 0xff) || (ucColorR_Reactive.getValue() == 0x00 && ucColorG_Reactive.getValue() == 0x00 && ucColorB_Reactive.getValue() == 0x00))
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Reactive.IsEnabled = true;
                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Reactive.IsEnabled = true;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            //wave 


            if ((Button)sender == BtnWaveImglight_r)
            {
                // Wave effect, red.
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(0xff);
                ucColorG_Wave.setValue(0);
                ucColorB_Wave.setValue(0);

                ucColorH_Wave.setValue(0);
                ucColorS_Wave.setValue(1);
                ucColorL_Wave.setValue(0.5);

                // The saturation slider is set to 1 before the enable test. If the test then
                // disables it, the slider keeps showing 1 while disabled.
                slider_Saturation_Wave.Value = 1;
                slider_Brighness_Wave.Value = 0.5;
                rgb = ucColorPicker_Wave.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                // The wave fields are compared with exact equality on the values returned by
                // getValue, so only the exact triples 255, 255, 255 and 0, 0, 0 select the first
                // branch.
                if ((ucColorR_Wave.getValue() == 0xff && ucColorG_Wave.getValue() == 0xff && ucColorB_Wave.getValue() == 0xff) || (ucColorR_Wave.getValue() == 0x00 && ucColorG_Wave.getValue() == 0x00 && ucColorB_Wave.getValue() == 0x00))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnWaveImglight_g)
            {
                // Wave, green.
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(0x00);
                ucColorG_Wave.setValue(0xff);
                ucColorB_Wave.setValue(0x00);

                // Green hue, 120 degrees.
                ucColorH_Wave.setValue(120);
                ucColorS_Wave.setValue(1);
                ucColorL_Wave.setValue(0.5);

                slider_Saturation_Wave.Value = 1;
                slider_Brighness_Wave.Value = 0.5;
                rgb = ucColorPicker_Wave.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_Wave.getValue() == 0xff && ucColorG_Wave.getValue() == 0xff && ucColorB_Wave.getValue() == 0xff) || (ucColorR_Wave.getValue() == 0x00 && ucColorG_Wave.getValue() == 0x00 && ucColorB_Wave.getValue() == 0x00))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnWaveImglight_b)
            {
                // Wave, blue.
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(0x00);
                ucColorG_Wave.setValue(0x00);
                ucColorB_Wave.setValue(0xff);

                // Blue hue, 240 degrees.
                ucColorH_Wave.setValue(240);
                ucColorS_Wave.setValue(1);
                ucColorL_Wave.setValue(0.5);

                slider_Saturation_Wave.Value = 1;
                slider_Brighness_Wave.Value = 0.5;
                rgb = ucColorPicker_Wave.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_Wave.getValue() == 0xff && ucColorG_Wave.getValue() == 0xff && ucColorB_Wave.getValue() == 0xff) || (ucColorR_Wave.getValue() == 0x00 && ucColorG_Wave.getValue() == 0x00 && ucColorB_Wave.getValue() == 0x00))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }

            //ripple  


            if ((Button)sender == BtnRippleImglight_r)
            {
                // Ripple effect, red.
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(0xff);
                ucColorG_Ripple.setValue(0);
                ucColorB_Ripple.setValue(0);

                ucColorH_Ripple.setValue(0);
                ucColorS_Ripple.setValue(1);
                ucColorL_Ripple.setValue(0.5);

                slider_Saturation_Ripple.Value = 1;
                slider_Brighness_Ripple.Value = 0.5;
                // The hue used by this conversion is not taken from the 0 written to
                // ucColorH_Ripple; only saturation 1 and lightness 0.5 are passed.
                rgb = ucColorPicker_Ripple.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                // A near-white such as 254, 254, 254 misses the exact white test and lands in the
                // grey branch: the saturation slider stays on while the wheel is hidden. Only
                // exact 255 or exact 0 on all channels turns saturation off too.
                if ((ucColorR_Ripple.getValue() == 0xff && ucColorG_Ripple.getValue() == 0xff && ucColorB_Ripple.getValue() == 0xff) || (ucColorR_Ripple.getValue() == 0x00 && ucColorG_Ripple.getValue() == 0x00 && ucColorB_Ripple.getValue() == 0x00))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Ripple.IsEnabled = true;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Ripple.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnRippleImglight_g)
            {
                // Ripple, green.
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(0x00);
                ucColorG_Ripple.setValue(0xff);
                ucColorB_Ripple.setValue(0x00);

                // Green hue, 120 degrees, with lightness 0.5 to match 0, 255, 0.
                ucColorH_Ripple.setValue(120);
                ucColorS_Ripple.setValue(1);
                ucColorL_Ripple.setValue(0.5);

                slider_Saturation_Ripple.Value = 1;
                slider_Brighness_Ripple.Value = 0.5;
                rgb = ucColorPicker_Ripple.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_Ripple.getValue() == 0xff && ucColorG_Ripple.getValue() == 0xff && ucColorB_Ripple.getValue() == 0xff) || (ucColorR_Ripple.getValue() == 0x00 && ucColorG_Ripple.getValue() == 0x00 && ucColorB_Ripple.getValue() == 0x00))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Ripple.IsEnabled = true;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Ripple.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnRippleImglight_b)
            {
                // Ripple, blue.
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                ucColorR_Ripple.setValue(0x00);
                ucColorG_Ripple.setValue(0x00);
                ucColorB_Ripple.setValue(0xff);

                // Blue hue, 240 degrees.
                ucColorH_Ripple.setValue(240);
                ucColorS_Ripple.setValue(1);
                ucColorL_Ripple.setValue(0.5);

                slider_Saturation_Ripple.Value = 1;
                slider_Brighness_Ripple.Value = 0.5;
                rgb = ucColorPicker_Ripple.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_Ripple.getValue() == 0xff && ucColorG_Ripple.getValue() == 0xff && ucColorB_Ripple.getValue() == 0xff) || (ucColorR_Ripple.getValue() == 0x00 && ucColorG_Ripple.getValue() == 0x00 && ucColorB_Ripple.getValue() == 0x00))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Ripple.IsEnabled = true;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Ripple.bDoNotTriggerTextChange = false;
            }

            //star 


            if ((Button)sender == BtnStarryNightImglight_r)
            {
                // Starry night effect, red.
                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                ucColorR_StarryNight.setValue(0xff);
                ucColorG_StarryNight.setValue(0);
                ucColorB_StarryNight.setValue(0);

                ucColorH_StarryNight.setValue(0);
                ucColorS_StarryNight.setValue(1);
                ucColorL_StarryNight.setValue(0.5);

                slider_Saturation_StarryNight.Value = 1;
                slider_Brighness_StarryNight.Value = 0.5;
                // The conversion goes through ucColorPicker_StarryNight, the same picker whose
                // IsEnabled and CircleRGB are set a few lines below.
                rgb = ucColorPicker_StarryNight.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                // A triple such as 255, 255, 254 is neither white nor fully equal, so it counts as
                // a colour and leaves the wheel shown. The decision depends on exact channel
                // values, not on closeness.
                if ((ucColorR_StarryNight.getValue() == 0xff && ucColorG_StarryNight.getValue() == 0xff && ucColorB_StarryNight.getValue() == 0xff) || (ucColorR_StarryNight.getValue() == 0x00 && ucColorG_StarryNight.getValue() == 0x00 && ucColorB_StarryNight.getValue() == 0x00))
                {
                    slider_Saturation_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_StarryNight.IsEnabled = true;
                    if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                    {
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_StarryNight.IsEnabled = true;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                // The flag returns to false only after the wheel visibility is settled.
                ucColorR_StarryNight.bDoNotTriggerTextChange = false;
            }

            if ((Button)sender == BtnStarryNightImglight_g)
            {
                // Starry night, green.
                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                ucColorR_StarryNight.setValue(0x00);
                ucColorG_StarryNight.setValue(0xff);
                ucColorB_StarryNight.setValue(0x00);

                // Green hue, 120 degrees.
                ucColorH_StarryNight.setValue(120);
                ucColorS_StarryNight.setValue(1);
                ucColorL_StarryNight.setValue(0.5);

                slider_Saturation_StarryNight.Value = 1;
                slider_Brighness_StarryNight.Value = 0.5;
                rgb = ucColorPicker_StarryNight.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_StarryNight.getValue() == 0xff && ucColorG_StarryNight.getValue() == 0xff && ucColorB_StarryNight.getValue() == 0xff) || (ucColorR_StarryNight.getValue() == 0x00 && ucColorG_StarryNight.getValue() == 0x00 && ucColorB_StarryNight.getValue() == 0x00))
                {
                    slider_Saturation_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_StarryNight.IsEnabled = true;
                    if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                    {
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_StarryNight.IsEnabled = true;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_StarryNight.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnStarryNightImglight_b)
            {
                // Starry night, blue.
                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                ucColorR_StarryNight.setValue(0x00);
                ucColorG_StarryNight.setValue(0x00);
                ucColorB_StarryNight.setValue(0xff);

                // Blue hue, 240 degrees.
                ucColorH_StarryNight.setValue(240);
                ucColorS_StarryNight.setValue(1);
                ucColorL_StarryNight.setValue(0.5);

                slider_Saturation_StarryNight.Value = 1;
                slider_Brighness_StarryNight.Value = 0.5;
                rgb = ucColorPicker_StarryNight.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_StarryNight.getValue() == 0xff && ucColorG_StarryNight.getValue() == 0xff && ucColorB_StarryNight.getValue() == 0xff) || (ucColorR_StarryNight.getValue() == 0x00 && ucColorG_StarryNight.getValue() == 0x00 && ucColorB_StarryNight.getValue() == 0x00))
                {
                    slider_Saturation_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_StarryNight.IsEnabled = true;
                    if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                    {
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_StarryNight.IsEnabled = true;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_StarryNight.bDoNotTriggerTextChange = false;
            }

            //quicksand


            if ((Button)sender == BtnQuicksandImglight_r)
            {
                // Quicksand effect, red.
                ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                ucColorR_Quicksand.setValue(0xff);
                ucColorG_Quicksand.setValue(0);
                ucColorB_Quicksand.setValue(0);

                ucColorH_Quicksand.setValue(0);
                ucColorS_Quicksand.setValue(1);
                ucColorL_Quicksand.setValue(0.5);

                // slider_Saturation_Quicksand and slider_Brighness_Quicksand take 1 and 0.5, the
                // slider counterparts of ucColorS_Quicksand and ucColorL_Quicksand.
                slider_Saturation_Quicksand.Value = 1;
                slider_Brighness_Quicksand.Value = 0.5;
                rgb = ucColorPicker_Quicksand.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                // Same three-way decision on the quicksand fields: exact white or black turns
                // everything off, equal channels hide only the wheel, and differing channels turn
                // everything on.
                if ((ucColorR_Quicksand.getValue() == 0xff && ucColorG_Quicksand.getValue() == 0xff && ucColorB_Quicksand.getValue() == 0xff) || (ucColorR_Quicksand.getValue() == 0x00 && ucColorG_Quicksand.getValue() == 0x00 && ucColorB_Quicksand.getValue() == 0x00))
                {
                    slider_Saturation_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Quicksand.IsEnabled = true;
                    if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                    {
                        ucColorPicker_Quicksand.IsEnabled = false;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Quicksand.IsEnabled = true;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Quicksand.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnQuicksandImglight_g)
            {
                // Quicksand, green.
                ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                ucColorR_Quicksand.setValue(0x00);
                ucColorG_Quicksand.setValue(0xff);
                ucColorB_Quicksand.setValue(0x00);

                // Green hue, 120 degrees.
                ucColorH_Quicksand.setValue(120);
                ucColorS_Quicksand.setValue(1);
                ucColorL_Quicksand.setValue(0.5);

                slider_Saturation_Quicksand.Value = 1;
                slider_Brighness_Quicksand.Value = 0.5;
                rgb = ucColorPicker_Quicksand.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_Quicksand.getValue() == 0xff && ucColorG_Quicksand.getValue() == 0xff && ucColorB_Quicksand.getValue() == 0xff) || (ucColorR_Quicksand.getValue() == 0x00 && ucColorG_Quicksand.getValue() == 0x00 && ucColorB_Quicksand.getValue() == 0x00))
                {
                    slider_Saturation_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Quicksand.IsEnabled = true;
                    if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                    {
                        ucColorPicker_Quicksand.IsEnabled = false;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Quicksand.IsEnabled = true;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Quicksand.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnQuicksandImglight_b)
            {
                // Quicksand, blue.
                ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                ucColorR_Quicksand.setValue(0x00);
                ucColorG_Quicksand.setValue(0x00);
                ucColorB_Quicksand.setValue(0xff);

                // Blue hue, 240 degrees.
                ucColorH_Quicksand.setValue(240);
                ucColorS_Quicksand.setValue(1);
                ucColorL_Quicksand.setValue(0.5);

                slider_Saturation_Quicksand.Value = 1;
                slider_Brighness_Quicksand.Value = 0.5;
                rgb = ucColorPicker_Quicksand.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_Quicksand.getValue() == 0xff && ucColorG_Quicksand.getValue() == 0xff && ucColorB_Quicksand.getValue() == 0xff) || (ucColorR_Quicksand.getValue() == 0x00 && ucColorG_Quicksand.getValue() == 0x00 && ucColorB_Quicksand.getValue() == 0x00))
                {
                    slider_Saturation_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Quicksand.IsEnabled = true;
                    if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                    {
                        ucColorPicker_Quicksand.IsEnabled = false;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Quicksand.IsEnabled = true;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Quicksand.bDoNotTriggerTextChange = false;
            }


            //current

            if ((Button)sender == BtnCurrentImglight_r)
            {
                // Current effect, red.
                ucColorR_Current.bDoNotTriggerTextChange = true;
                ucColorR_Current.setValue(0xff);
                ucColorG_Current.setValue(0);
                ucColorB_Current.setValue(0);

                ucColorH_Current.setValue(0);
                ucColorS_Current.setValue(1);
                ucColorL_Current.setValue(0.5);

                slider_Saturation_Current.Value = 1;
                slider_Brighness_Current.Value = 0.5;
                // Saturation 1 and lightness 0.5 are passed as literals, not read from the sliders
                // just set, so the call gets these values whatever the sliders hold.
                rgb = ucColorPicker_Current.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                // After this button, the current fields read back 255, 0, 0, so the slider and
                // wheel are both enabled.
                if ((ucColorR_Current.getValue() == 0xff && ucColorG_Current.getValue() == 0xff && ucColorB_Current.getValue() == 0xff) || (ucColorR_Current.getValue() == 0x00 && ucColorG_Current.getValue() == 0x00 && ucColorB_Current.getValue() == 0x00))
                {
                    slider_Saturation_Current.IsEnabled = false;
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Current.IsEnabled = true;
                    if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                    {
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Current.IsEnabled = true;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Current.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnCurrentImglight_g)
            {
                // Current, green.
                ucColorR_Current.bDoNotTriggerTextChange = true;
                ucColorR_Current.setValue(0x00);
                ucColorG_Current.setValue(0xff);
                ucColorB_Current.setValue(0x00);

                // Green hue, 120 degrees.
                ucColorH_Current.setValue(120);
                ucColorS_Current.setValue(1);
                ucColorL_Current.setValue(0.5);

                slider_Saturation_Current.Value = 1;
                slider_Brighness_Current.Value = 0.5;
                rgb = ucColorPicker_Current.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_Current.getValue() == 0xff && ucColorG_Current.getValue() == 0xff && ucColorB_Current.getValue() == 0xff) || (ucColorR_Current.getValue() == 0x00 && ucColorG_Current.getValue() == 0x00 && ucColorB_Current.getValue() == 0x00))
                {
                    slider_Saturation_Current.IsEnabled = false;
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Current.IsEnabled = true;
                    if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                    {
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Current.IsEnabled = true;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Current.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnCurrentImglight_b)
            {
                // Current, blue.
                ucColorR_Current.bDoNotTriggerTextChange = true;
                ucColorR_Current.setValue(0x00);
                ucColorG_Current.setValue(0x00);
                ucColorB_Current.setValue(0xff);

                // Blue hue, 240 degrees.
                ucColorH_Current.setValue(240);
                ucColorS_Current.setValue(1);
                ucColorL_Current.setValue(0.5);

                slider_Saturation_Current.Value = 1;
                slider_Brighness_Current.Value = 0.5;
                rgb = ucColorPicker_Current.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_Current.getValue() == 0xff && ucColorG_Current.getValue() == 0xff && ucColorB_Current.getValue() == 0xff) || (ucColorR_Current.getValue() == 0x00 && ucColorG_Current.getValue() == 0x00 && ucColorB_Current.getValue() == 0x00))
                {
                    slider_Saturation_Current.IsEnabled = false;
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Current.IsEnabled = true;
                    if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                    {
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Current.IsEnabled = true;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Current.bDoNotTriggerTextChange = false;
            }

            //raindrop

            if ((Button)sender == BtnRainDropImglight_r)
            {
                // Raindrop effect, red, the first of the last three blocks.
                ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                ucColorR_RainDrop.setValue(0xff);
                ucColorG_RainDrop.setValue(0);
                ucColorB_RainDrop.setValue(0);

                ucColorH_RainDrop.setValue(0);
                ucColorS_RainDrop.setValue(1);
                ucColorL_RainDrop.setValue(0.5);

                slider_Saturation_RainDrop.Value = 1;
                slider_Brighness_RainDrop.Value = 0.5;
                // As in every block, the rgb result is converted channel by channel with
                // Convert.ToInt32 before SetHSLParamsFromRGB receives it.
                rgb = ucColorPicker_RainDrop.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                // Read-back check on the raindrop fields; 255, 0, 0 leads to the branch that
                // enables the wheel.
                if ((ucColorR_RainDrop.getValue() == 0xff && ucColorG_RainDrop.getValue() == 0xff && ucColorB_RainDrop.getValue() == 0xff) || (ucColorR_RainDrop.getValue() == 0x00 && ucColorG_RainDrop.getValue() == 0x00 && ucColorB_RainDrop.getValue() == 0x00))
                {
                    slider_Saturation_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_RainDrop.IsEnabled = true;
                    if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
                    {
                        ucColorPicker_RainDrop.IsEnabled = false;
                        ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_RainDrop.IsEnabled = true;
                        ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_RainDrop.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnRainDropImglight_g)
            {
                // Raindrop, green.
                ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                ucColorR_RainDrop.setValue(0x00);
                ucColorG_RainDrop.setValue(0xff);
                ucColorB_RainDrop.setValue(0x00);

                // Green hue, 120 degrees.
                ucColorH_RainDrop.setValue(120);
                ucColorS_RainDrop.setValue(1);
                ucColorL_RainDrop.setValue(0.5);

                slider_Saturation_RainDrop.Value = 1;
                slider_Brighness_RainDrop.Value = 0.5;
                rgb = ucColorPicker_RainDrop.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_RainDrop.getValue() == 0xff && ucColorG_RainDrop.getValue() == 0xff && ucColorB_RainDrop.getValue() == 0xff) || (ucColorR_RainDrop.getValue() == 0x00 && ucColorG_RainDrop.getValue() == 0x00 && ucColorB_RainDrop.getValue() == 0x00))
                {
                    slider_Saturation_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_RainDrop.IsEnabled = true;
                    if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
                    {
                        ucColorPicker_RainDrop.IsEnabled = false;
                        ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_RainDrop.IsEnabled = true;
                        ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_RainDrop.bDoNotTriggerTextChange = false;
            }
            if ((Button)sender == BtnRainDropImglight_b)
            {
                // Raindrop, blue.
                ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                ucColorR_RainDrop.setValue(0x00);
                ucColorG_RainDrop.setValue(0x00);
                ucColorB_RainDrop.setValue(0xff);

                // Blue hue, 240 degrees.
                ucColorH_RainDrop.setValue(240);
                ucColorS_RainDrop.setValue(1);
                ucColorL_RainDrop.setValue(0.5);

                slider_Saturation_RainDrop.Value = 1;
                slider_Brighness_RainDrop.Value = 0.5;
                rgb = ucColorPicker_RainDrop.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
                GradientSlider();

                if ((ucColorR_RainDrop.getValue() == 0xff && ucColorG_RainDrop.getValue() == 0xff && ucColorB_RainDrop.getValue() == 0xff) || (ucColorR_RainDrop.getValue() == 0x00 && ucColorG_RainDrop.getValue() == 0x00 && ucColorB_RainDrop.getValue() == 0x00))
                {
                    slider_Saturation_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_RainDrop.IsEnabled = true;
                    if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
                    {
                        ucColorPicker_RainDrop.IsEnabled = false;
                        ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_RainDrop.IsEnabled = true;
                        ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                // Last block. If none of the comparisons above matched, the method returns having
                // changed only m_bColorPicker.
                ucColorR_RainDrop.bDoNotTriggerTextChange = false;
            }
        }
    }
}
