/*
 * Converts drags of the per-effect saturation and brightness sliders into colour updates. While
 * the left button is held on a slider, each value change reads the hue text and both slider values
 * of the effect chosen in cbEffect and passes them to SetRGBParamsFromHSL. It then writes the hue
 * back as a whole number and updates which colour controls are usable. m_sliderB_LMouseDown is set
 * on press and cleared on release by the handlers here, and m_sliderS_LMouseDown gates the
 * saturation handler in the same way. Effect indexes 0, 1, 3, 5, 6, 7 and 8 each map to their own
 * set of named controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

using System.Timers;

namespace MousePad_DALLATEC
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Rebuilds the selected effect's colour from its hue text plus its saturation and
        /// brightness sliders. m_bColorPicker is cleared before anything else, so an early return
        /// on a bad hue leaves it false.
        /// </summary>
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            // Only changes that arrive while m_sliderS_LMouseDown is true are handled. Any other
            // change skips the conversion and ReflashUI entirely, so the slider can move without
            // the colour following.
            if (m_sliderS_LMouseDown)
            {
                // Index 0 drives the Static controls. Each later branch repeats the same steps
                // against its own effect's hue box, sliders, R/G/B controls and picker.
                if (cbEffect.SelectedIndex == 0)
                {
                    //HSL to RGB
                    double current_hue;
                    // A hue text that does not parse as a double ends the handler at once, with no
                    // conversion and no ReflashUI. The parse uses the current culture's number
                    // format.
                    if (!double.TryParse(TbHue_Static.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    // Saturation and brightness are taken straight from the sliders' Value, in
                    // whatever range those sliders are set to. The hue is passed as the parsed
                    // double, fraction included.
                    double saturation = slider_Saturation_Static.Value;
                    double brightness = slider_Brightness_Static.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    // hue is a local double passed by value, so this step only normalises the text
                    // box. Convert.ToInt32 rounds to nearest with ties to even: 120.4 gives 120,
                    // 120.5 gives 120 and 121.5 gives 122. A parsed value beyond the int range
                    // throws OverflowException here.
                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_Static.Text = Convert.ToString(changed_hue);

                    //白、黑 不能設定 == R G B都一樣
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        // Equal R, G and B values mean a grey, white or black result. The picker
                        // for this effect is disabled, dimmed to 30% opacity and m_bColorPicker is
                        // set false.
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        // Any channel that differs from the others re-enables the picker at full
                        // opacity.
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }
                else if (cbEffect.SelectedIndex == 1)
                {
                    //HSL to RGB
                    double current_hue;
                    // Index 1 repeats the same steps for the Breathing controls. An unparsable
                    // Breathing hue returns before any of them run.
                    if (!double.TryParse(TbHue_Breathing.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_Breathing.Value;
                    double brightness = slider_Brightness_Breathing.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_Breathing.Text = Convert.ToString(changed_hue);

                    //白、黑 不能設定 == R G B都一樣
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        // For example, a result of 128,128,128 lands here and disables the
                        // Breathing picker, while 128,128,129 would take the enable path below.
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }
                else if (cbEffect.SelectedIndex == 3)
                {
                    //HSL to RGB
                    double current_hue;
                    // Index 3 uses the Wave controls. Indexes 2 and 4 have no branch in either
                    // value handler.
                    if (!double.TryParse(TbHue_Wave.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_Wave.Value;
                    double brightness = slider_Brightness_Wave.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_Wave.Text = Convert.ToString(changed_hue);

                    //白、黑 不能設定 == R G B都一樣
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        // The Wave picker is dimmed and disabled on equal channels, the same as
                        // the other effects.
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        m_bColorPicker = false;
                    }
                }
                else if (cbEffect.SelectedIndex == 5)
                {
                    //HSL to RGB
                    double current_hue;
                    // Index 5 uses the Comet controls, following the same parse, convert, rewrite
                    // and picker steps.
                    if (!double.TryParse(TbHue_Comet.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_Comet.Value;
                    double brightness = slider_Brightness_Comet.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_Comet.Text = Convert.ToString(changed_hue);

                    //白、黑 不能設定 == R G B都一樣
                    if (ucColorR_Comet.getValue() == ucColorG_Comet.getValue() && ucColorG_Comet.getValue() == ucColorB_Comet.getValue())
                    {
                        ucColorPicker_Comet.IsEnabled = false;
                        ucColorPicker_Comet.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Comet.IsEnabled = true;
                        ucColorPicker_Comet.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }
                else if (cbEffect.SelectedIndex == 6)
                {
                    //HSL to RGB
                    double current_hue;
                    // Index 6 uses the GlowingYoyo controls.
                    if (!double.TryParse(TbHue_GlowingYoyo.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_GlowingYoyo.Value;
                    double brightness = slider_Brightness_GlowingYoyo.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_GlowingYoyo.Text = Convert.ToString(changed_hue);

                    //白、黑 不能設定 == R G B都一樣
                    if (ucColorR_GlowingYoyo.getValue() == ucColorG_GlowingYoyo.getValue() && ucColorG_GlowingYoyo.getValue() == ucColorB_GlowingYoyo.getValue())
                    {
                        ucColorPicker_GlowingYoyo.IsEnabled = false;
                        ucColorPicker_GlowingYoyo.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_GlowingYoyo.IsEnabled = true;
                        ucColorPicker_GlowingYoyo.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }
                else if (cbEffect.SelectedIndex == 7)
                {
                    //HSL to RGB
                    double current_hue;
                    // Index 7 uses the Cross controls.
                    if (!double.TryParse(TbHue_Cross.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_Cross.Value;
                    double brightness = slider_Brightness_Cross.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_Cross.Text = Convert.ToString(changed_hue);

                    //白、黑 不能設定 == R G B都一樣
                    if (ucColorR_Cross.getValue() == ucColorG_Cross.getValue() && ucColorG_Cross.getValue() == ucColorB_Cross.getValue())
                    {
                        ucColorPicker_Cross.IsEnabled = false;
                        ucColorPicker_Cross.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Cross.IsEnabled = true;
                        ucColorPicker_Cross.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }
                else if (cbEffect.SelectedIndex == 8)
                {
                    //HSL to RGB
                    double current_hue;
                    // Index 8 uses the StarryNight controls. It is the highest index either value
                    // handler recognises.
                    if (!double.TryParse(TbHue_StarryNight.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_StarryNight.Value;
                    double brightness = slider_Brightness_StarryNight.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_StarryNight.Text = Convert.ToString(changed_hue);

                    //白、黑 不能設定 == R G B都一樣
                    if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                    {
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.Opacity = 0.3;
                        m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_StarryNight.IsEnabled = true;
                        ucColorPicker_StarryNight.Opacity = 1;
                        m_bColorPicker = true;
                    }
                }
                // Whatever a branch set, m_bColorPicker is false again when ReflashUI runs. The
                // same holds for effect indexes with no branch.
                m_bColorPicker = false;
                // Runs once per handled drag step, also for indexes such as 2, 4 or above 8 that
                // matched no branch. It is skipped only when the hue text fails to parse.
                ReflashUI();

            }
        }
        /// <summary>
        /// PreviewMouseLeftButtonDown tunnels, so it fires before the slider handles the press and
        /// moves its value. The flag is therefore already true when the first ValueChanged of a
        /// click or drag arrives. The save button is enabled on every press, even if the value ends
        /// up where it was.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            BtnSave.IsEnabled = true;
            m_sliderB_LMouseDown = true;
        }
        private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clearing the flag on release makes every later value change be ignored until the
            // next press.
            m_sliderB_LMouseDown = false;
        }
        /// <summary>
        /// Does the same HSL conversion as the saturation handler for the selected effect, then
        /// calls GradientSlider. It locks the saturation slider for pure white or black, and
        /// refreshes the UI only inside a matched branch.
        /// </summary>
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            // Only changes made while m_sliderB_LMouseDown is set by the press handler above are
            // handled.
            if (m_sliderB_LMouseDown)
            {
                if (cbEffect.SelectedIndex == 0)
                {
                    //HSL to RGB
                    double current_hue;
                    // A hue text that fails to parse returns before GradientSlider and ReflashUI.
                    // The slider has moved, but this handler leaves the colour controls as they
                    // were.
                    if (!double.TryParse(TbHue_Static.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_Static.Value;
                    double brightness = slider_Brightness_Static.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    // Same rounding as in the saturation handler: a hue of 59.5 is written back as
                    // 60, since ties go to the even neighbour.
                    TbHue_Static.Text = Convert.ToString(changed_hue);


                    // GradientSlider runs after the conversion and hue rewrite and before the
                    // enable states are decided. The same order holds in every branch.
                    GradientSlider();

                    //白、黑 不能設定 Saturation
                    if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                    {
                        // Only exact 255,255,255 or 0,0,0 lock the saturation slider, and they
                        // also disable and dim the picker. For example, 128,128,128 fails this
                        // test and keeps saturation usable.
                        slider_Saturation_Static.IsEnabled = false;
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.Opacity = 0.3;
                    }
                    else
                    {
                        // Any other result re-enables saturation, undoing an earlier lock once
                        // brightness moves off an extreme. The picker still stays dimmed for a
                        // remaining grey where R = G = B, such as 128,128,128.
                        slider_Saturation_Static.IsEnabled = true;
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
                    // ReflashUI is called inside each branch here, so an effect index with no
                    // branch gets no refresh from this handler.
                    ReflashUI();
                }
                else if (cbEffect.SelectedIndex == 1)
                {
                    //HSL to RGB
                    double current_hue;
                    // Index 1 uses the Breathing controls, with the same parse, convert and
                    // rewrite steps.
                    if (!double.TryParse(TbHue_Breathing.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_Breathing.Value;
                    double brightness = slider_Brightness_Breathing.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_Breathing.Text = Convert.ToString(changed_hue);


                    GradientSlider();

                    //白、黑 不能設定 Saturation
                    if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                    {
                        // White or black disables the Breathing saturation slider and dims the
                        // picker.
                        slider_Saturation_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        slider_Saturation_Breathing.IsEnabled = true;
                        // This Breathing branch alone also sets its brightness slider enabled
                        // alongside saturation.
                        slider_Brightness_Breathing.IsEnabled = true;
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
                    ReflashUI();
                }
                else if (cbEffect.SelectedIndex == 3)
                {
                    //HSL to RGB
                    double current_hue;
                    // Index 3 uses the Wave controls.
                    if (!double.TryParse(TbHue_Wave.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_Wave.Value;
                    double brightness = slider_Brightness_Wave.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_Wave.Text = Convert.ToString(changed_hue);


                    GradientSlider();

                    //白、黑 不能設定 Saturation
                    if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                    {
                        // At pure white or black the Wave saturation slider is locked and the
                        // picker dimmed.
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
                    ReflashUI();
                }
                else if (cbEffect.SelectedIndex == 5)
                {
                    //HSL to RGB
                    double current_hue;
                    // Index 5 uses the Comet controls.
                    if (!double.TryParse(TbHue_Comet.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_Comet.Value;
                    double brightness = slider_Brightness_Comet.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_Comet.Text = Convert.ToString(changed_hue);


                    GradientSlider();

                    //白、黑 不能設定 Saturation
                    if ((ucColorR_Comet.getValue() == 255 && ucColorG_Comet.getValue() == 255 && ucColorB_Comet.getValue() == 255) || (ucColorR_Comet.getValue() == 0 && ucColorG_Comet.getValue() == 0 && ucColorB_Comet.getValue() == 0))
                    {
                        slider_Saturation_Comet.IsEnabled = false;
                        ucColorPicker_Comet.IsEnabled = false;
                        ucColorPicker_Comet.Opacity = 0.3;
                    }
                    else
                    {
                        // Saturation unlocks for any non-extreme result. The picker state then
                        // depends only on whether the three channels are equal.
                        slider_Saturation_Comet.IsEnabled = true;
                        if (ucColorR_Comet.getValue() == ucColorG_Comet.getValue() && ucColorG_Comet.getValue() == ucColorB_Comet.getValue())
                        {
                            ucColorPicker_Comet.IsEnabled = false;
                            ucColorPicker_Comet.Opacity = 0.3;
                        }
                        else
                        {
                            ucColorPicker_Comet.IsEnabled = true;
                            ucColorPicker_Comet.Opacity = 1;
                        }
                    }
                    ReflashUI();
                }
                else if (cbEffect.SelectedIndex == 6)
                {
                    //HSL to RGB
                    double current_hue;
                    // Index 6 uses the GlowingYoyo controls.
                    if (!double.TryParse(TbHue_GlowingYoyo.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_GlowingYoyo.Value;
                    double brightness = slider_Brightness_GlowingYoyo.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_GlowingYoyo.Text = Convert.ToString(changed_hue);


                    GradientSlider();

                    //白、黑 不能設定 Saturation
                    if ((ucColorR_GlowingYoyo.getValue() == 255 && ucColorG_GlowingYoyo.getValue() == 255 && ucColorB_GlowingYoyo.getValue() == 255) || (ucColorR_GlowingYoyo.getValue() == 0 && ucColorG_GlowingYoyo.getValue() == 0 && ucColorB_GlowingYoyo.getValue() == 0))
                    {
                        slider_Saturation_GlowingYoyo.IsEnabled = false;
                        ucColorPicker_GlowingYoyo.IsEnabled = false;
                        ucColorPicker_GlowingYoyo.Opacity = 0.3;
                    }
                    else
                    {
                        slider_Saturation_GlowingYoyo.IsEnabled = true;
                        if (ucColorR_GlowingYoyo.getValue() == ucColorG_GlowingYoyo.getValue() && ucColorG_GlowingYoyo.getValue() == ucColorB_GlowingYoyo.getValue())
                        {
                            ucColorPicker_GlowingYoyo.IsEnabled = false;
                            ucColorPicker_GlowingYoyo.Opacity = 0.3;
                        }
                        else
                        {
                            ucColorPicker_GlowingYoyo.IsEnabled = true;
                            ucColorPicker_GlowingYoyo.Opacity = 1;
                        }
                    }
                    ReflashUI();
                }
                else if (cbEffect.SelectedIndex == 7)
                {
                    //HSL to RGB
                    double current_hue;
                    // Index 7 uses the Cross controls.
                    if (!double.TryParse(TbHue_Cross.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_Cross.Value;
                    double brightness = slider_Brightness_Cross.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_Cross.Text = Convert.ToString(changed_hue);


                    GradientSlider();

                    //白、黑 不能設定 Saturation
                    if ((ucColorR_Cross.getValue() == 255 && ucColorG_Cross.getValue() == 255 && ucColorB_Cross.getValue() == 255) || (ucColorR_Cross.getValue() == 0 && ucColorG_Cross.getValue() == 0 && ucColorB_Cross.getValue() == 0))
                    {
                        slider_Saturation_Cross.IsEnabled = false;
                        ucColorPicker_Cross.IsEnabled = false;
                        ucColorPicker_Cross.Opacity = 0.3;
                    }
                    else
                    {
                        slider_Saturation_Cross.IsEnabled = true;
                        if (ucColorR_Cross.getValue() == ucColorG_Cross.getValue() && ucColorG_Cross.getValue() == ucColorB_Cross.getValue())
                        {
                            ucColorPicker_Cross.IsEnabled = false;
                            ucColorPicker_Cross.Opacity = 0.3;
                        }
                        else
                        {
                            ucColorPicker_Cross.IsEnabled = true;
                            ucColorPicker_Cross.Opacity = 1;
                        }
                    }
                    ReflashUI();
                }
                else if (cbEffect.SelectedIndex == 8)
                {
                    //HSL to RGB
                    double current_hue;
                    // Index 8 uses the StarryNight controls, the last branch. Any other index does
                    // nothing beyond clearing m_bColorPicker.
                    if (!double.TryParse(TbHue_StarryNight.Text, out current_hue))
                        return;
                    double hue = current_hue;
                    double saturation = slider_Saturation_StarryNight.Value;
                    double brightness = slider_Brightness_StarryNight.Value;
                    SetRGBParamsFromHSL(hue, saturation, brightness);

                    int changed_hue = Convert.ToInt32(hue);
                    TbHue_StarryNight.Text = Convert.ToString(changed_hue);


                    GradientSlider();

                    //白、黑 不能設定 Saturation
                    if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) || (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                    {
                        slider_Saturation_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.Opacity = 0.3;
                    }
                    else
                    {
                        slider_Saturation_StarryNight.IsEnabled = true;
                        if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                        {
                            ucColorPicker_StarryNight.IsEnabled = false;
                            ucColorPicker_StarryNight.Opacity = 0.3;
                        }
                        else
                        {
                            ucColorPicker_StarryNight.IsEnabled = true;
                            ucColorPicker_StarryNight.Opacity = 1;
                        }
                    }
                    // Refreshes after the StarryNight control states are set, as each branch does
                    // for its own effect.
                    ReflashUI();
                }               
            }
        }
    }
}
