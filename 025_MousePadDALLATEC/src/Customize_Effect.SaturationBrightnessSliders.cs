/*
 * Handles value changes of the per-effect saturation and brightness sliders on the
 * Customize_Effect control. Each change turns the current hue text and the two slider values into
 * RGB through SetRGBParamsFromHSL, for whichever effect is selected in lvEffect. The effect is
 * chosen by m_settings[lvEffect.SelectedIndex].iWhichEffect: codes 0, 1, 3, 5, 6, 7 and 8 each
 * have their own hue text box, sliders, RGB controls and color picker. Both handlers act only
 * while their mouse-down flag is true, and the brightness slider's preview mouse handlers here
 * raise and lower its flag and enable BtnSave. After converting, a branch rewrites the hue text as
 * an integer, enables or dims the color picker (and, for brightness, the saturation slider) from
 * the resulting RGB, then calls ReflashUI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Timers;
using System.Management;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Recomputes RGB after a saturation slider change. Lighting's m_bColorPicker is cleared on
        /// every call, even when the m_sliderS_LMouseDown gate below is false, so any value change
        /// of this slider clears it. Effect codes with no branch here, for example 2 or 4, skip
        /// straight to the final reset and ReflashUI.
        /// </summary>
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            // Changes that arrive while m_sliderS_LMouseDown is false, such as values set from
            // code, stop here after only the flag reset above.
            if (m_sliderS_LMouseDown)
            {
                #region -------- Static ---------
                // Static effect, code 0. The hue comes from the text box, not a slider, so it must
                // parse as a double, using the current culture's number format. If it does not
                // parse, as with "abc" or an empty box, the handler returns at once and neither
                // the conversion nor ReflashUI runs.
                if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 0)
                {
                    double Hue;
                    if (!double.TryParse(this.TbHue_Static.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_Static.Value, this.slider_Brightness_Static.Value);

                    // Rounding happens after the conversion, so SetRGBParamsFromHSL used the
                    // unrounded hue. Convert.ToInt32 rounds half to even: a typed 37.6 becomes 38,
                    // 120.5 becomes 120 and 121.5 becomes 122. The box is rewritten with that
                    // integer, and the next event parses it.
                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_Static.Text = Convert.ToString(HueInt);

                    // This check runs after SetRGBParamsFromHSL, so it tests whatever RGB values
                    // that call left in the three controls. Equal channels mean a gray, black or
                    // white, where hue has no visible effect in HSL, so the picker is disabled and
                    // dimmed to 30% opacity. Otherwise the picker is re-enabled at full opacity.
                    if (this.ucColorR_Static.getValue() == this.ucColorG_Static.getValue() && this.ucColorG_Static.getValue() == this.ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.Opacity = 1;
                    }
                }
                #endregion
                #region ------- Breathing --------
                else if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 1)
                {
                    // Breathing, code 1, repeats the Static steps with its own hue box, sliders,
                    // RGB controls and picker. An unparseable hue again returns before any
                    // refresh.
                    double Hue;
                    if (!double.TryParse(this.TbHue_Breathing.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_Breathing.Value, this.slider_Brightness_Breathing.Value);

                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_Breathing.Text = Convert.ToString(HueInt);

                    if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.Opacity = 1;
                    }
                }
                #endregion
                #region ------- Wave -----------
                else if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 3)
                {
                    // Wave is code 3. Code 2 has no branch in this chain, so for it only the final
                    // reset and ReflashUI run.
                    double Hue;
                    if (!double.TryParse(this.TbHue_Wave.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_Wave.Value, this.slider_Brightness_Wave.Value);

                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_Wave.Text = Convert.ToString(HueInt);

                    if (this.ucColorR_Wave.getValue() == this.ucColorG_Wave.getValue() && this.ucColorG_Wave.getValue() == this.ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.Opacity = 1;
                    }
                }
                #endregion
                #region ------- Comet ----------
                else if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 5)
                {
                    // Comet, code 5, follows the same parse, convert, round and gray-check
                    // sequence. Code 4 has no branch and falls through like code 2.
                    double Hue;
                    if (!double.TryParse(this.TbHue_Comet.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_Comet.Value, this.slider_Brightness_Comet.Value);

                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_Comet.Text = Convert.ToString(HueInt);

                    if (this.ucColorR_Comet.getValue() == this.ucColorG_Comet.getValue() && this.ucColorG_Comet.getValue() == this.ucColorB_Comet.getValue())
                    {
                        this.ucColorPicker_Comet.IsEnabled = false;
                        this.ucColorPicker_Comet.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Comet.IsEnabled = true;
                        this.ucColorPicker_Comet.Opacity = 1;
                    }
                }
                #endregion
                #region -------- GlowingYoyo ----------
                else if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 6)
                {
                    // GlowingYoyo, code 6, uses its own controls in the same sequence. Rounding
                    // follows the same half-to-even rule, so 45.5 is written back as 46.
                    double Hue;
                    if (!double.TryParse(this.TbHue_GlowingYoyo.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_GlowingYoyo.Value, this.slider_Brightness_GlowingYoyo.Value);

                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_GlowingYoyo.Text = Convert.ToString(HueInt);

                    if (this.ucColorR_GlowingYoyo.getValue() == this.ucColorG_GlowingYoyo.getValue() && this.ucColorG_GlowingYoyo.getValue() == this.ucColorB_GlowingYoyo.getValue())
                    {
                        this.ucColorPicker_GlowingYoyo.IsEnabled = false;
                        this.ucColorPicker_GlowingYoyo.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_GlowingYoyo.IsEnabled = true;
                        this.ucColorPicker_GlowingYoyo.Opacity = 1;
                    }
                }
                #endregion
                #region ------- Cross -----------
                else if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 7)
                {
                    // Cross, code 7, follows the same sequence. A hue text that fails to parse
                    // leaves the box and the Cross RGB controls as they were.
                    double Hue;
                    if (!double.TryParse(this.TbHue_Cross.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_Cross.Value, this.slider_Brightness_Cross.Value);

                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_Cross.Text = Convert.ToString(HueInt);

                    if (this.ucColorR_Cross.getValue() == this.ucColorG_Cross.getValue() && this.ucColorG_Cross.getValue() == this.ucColorB_Cross.getValue())
                    {
                        this.ucColorPicker_Cross.IsEnabled = false;
                        this.ucColorPicker_Cross.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Cross.IsEnabled = true;
                        this.ucColorPicker_Cross.Opacity = 1;
                    }
                }
                #endregion
                #region -------- StarryNight ----------
                else if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 8)
                {
                    // StarryNight, code 8, is the last case checked. Any other code reaches the
                    // end of the chain without converting anything.
                    double Hue;
                    if (!double.TryParse(this.TbHue_StarryNight.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_StarryNight.Value, this.slider_Brightness_StarryNight.Value);

                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_StarryNight.Text = Convert.ToString(HueInt);

                    if (this.ucColorR_StarryNight.getValue() == this.ucColorG_StarryNight.getValue() && this.ucColorG_StarryNight.getValue() == this.ucColorB_StarryNight.getValue())
                    {
                        this.ucColorPicker_StarryNight.IsEnabled = false;
                        this.ucColorPicker_StarryNight.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_StarryNight.IsEnabled = true;
                        this.ucColorPicker_StarryNight.Opacity = 1;
                    }
                }
                #endregion
                // This point is reached after any branch completes and also when the effect code
                // matches none of the seven branches, so ReflashUI runs even then. The flag is set
                // false once more just before the refresh.
                Lighting.getInstance().m_bColorPicker = false;
                ReflashUI();
            }
        }

        /// <summary>
        /// Pressing on a brightness slider enables BtnSave and opens the gate checked in
        /// slider_B_ValueChanged. As a preview (tunneling) event it fires before the slider's own
        /// handling of the press, so the flag is already set when the value changes that follow the
        /// press arrive.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.BtnSave.IsEnabled = true;
            m_sliderB_LMouseDown = true;
        }

        /// <summary>
        /// Releasing the button closes the gate, so later brightness value changes made from code
        /// do not recompute RGB or change any enable state.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = false;
        }

        /// <summary>
        /// Brightness counterpart of slider_S_ValueChanged. Unlike that handler, every branch calls
        /// GradientSlider after the conversion, decides whether the saturation slider is usable,
        /// and ends with its own ReflashUI and return. When the effect code matches no branch,
        /// nothing is refreshed and only m_bColorPicker is cleared.
        /// </summary>
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            // Gate set by slider_B_PreviewMouseLeftButtonDown and cleared on button up. Changes
            // outside a press do nothing past the flag reset above.
            if (m_sliderB_LMouseDown)
            {
                #region --------- Static ---------
                // Static, code 0. A hue text that does not parse returns here, so GradientSlider,
                // the enable checks and ReflashUI are all skipped for that event.
                if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 0)
                {
                    double Hue;
                    if (!double.TryParse(this.TbHue_Static.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_Static.Value, this.slider_Brightness_Static.Value);
                    // Conversion uses the raw hue, and only then is the text rewritten rounded,
                    // for example 200.4 to 200 and 10.5 to 10.
                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_Static.Text = Convert.ToString(HueInt);
                    // GradientSlider runs after the RGB update and before the enable checks. This
                    // handler calls it; the saturation handler does not.
                    GradientSlider();
                    // Pure white (255,255,255) and pure black (0,0,0) are what brightness at its
                    // extremes gives in HSL, and there saturation changes nothing, so the
                    // saturation slider is disabled along with the picker. The test uses exact
                    // values: 254,255,255 does not match and goes to the else path.
                    if ((this.ucColorR_Static.getValue() == 255 && this.ucColorG_Static.getValue() == 255 && this.ucColorB_Static.getValue() == 255) ||
                        (this.ucColorR_Static.getValue() == 0 && this.ucColorG_Static.getValue() == 0 && this.ucColorB_Static.getValue() == 0))
                    {
                        this.slider_Saturation_Static.IsEnabled = false;
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.Opacity = 0.3;
                    }
                    else
                    {
                        // Any other color re-enables the saturation slider, then applies the same
                        // gray test as the saturation handler. Equal channels such as 128,128,128
                        // dim the picker; unequal ones such as 200,40,40 restore it.
                        this.slider_Saturation_Static.IsEnabled = true;
                        if (this.ucColorR_Static.getValue() == this.ucColorG_Static.getValue() && this.ucColorG_Static.getValue() == this.ucColorB_Static.getValue())
                        {
                            this.ucColorPicker_Static.IsEnabled = false;
                            this.ucColorPicker_Static.Opacity = 0.3;
                        }
                        else
                        {
                            this.ucColorPicker_Static.IsEnabled = true;
                            this.ucColorPicker_Static.Opacity = 1;
                        }
                    }
                    // Each branch refreshes and returns on its own, so at most one branch runs per
                    // event and the later effect-code checks are never evaluated.
                    ReflashUI();
                    return;
                }
                #endregion
                #region --------- Breathing ---------
                // Breathing, code 1, follows the same sequence with its own controls, with one
                // extra step in the else path below.
                if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 1)
                {
                    double Hue;
                    if (!double.TryParse(this.TbHue_Breathing.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_Breathing.Value, this.slider_Brightness_Breathing.Value);
                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_Breathing.Text = Convert.ToString(HueInt);
                    GradientSlider();
                    if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255) ||
                        (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
                    {
                        this.slider_Saturation_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.Opacity = 0.3;
                    }
                    else
                    {
                        this.slider_Saturation_Breathing.IsEnabled = true;
                        // Only the Breathing branch also re-enables its brightness slider here.
                        // The other effects leave their brightness slider's IsEnabled as it was.
                        this.slider_Brightness_Breathing.IsEnabled = true;
                        if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
                        {
                            this.ucColorPicker_Breathing.IsEnabled = false;
                            this.ucColorPicker_Breathing.Opacity = 0.3;
                        }
                        else
                        {
                            this.ucColorPicker_Breathing.IsEnabled = true;
                            this.ucColorPicker_Breathing.Opacity = 1;
                        }
                    }
                    ReflashUI();
                    return;
                }
                #endregion
                #region --------- Wave ---------
                // Wave, code 3. As with the other codes, white or black disables saturation, and
                // other grays only dim the picker.
                if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 3)
                {
                    double Hue;
                    if (!double.TryParse(this.TbHue_Wave.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_Wave.Value, this.slider_Brightness_Wave.Value);
                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_Wave.Text = Convert.ToString(HueInt);
                    GradientSlider();
                    if ((this.ucColorR_Wave.getValue() == 255 && this.ucColorG_Wave.getValue() == 255 && this.ucColorB_Wave.getValue() == 255) ||
                        (this.ucColorR_Wave.getValue() == 0 && this.ucColorG_Wave.getValue() == 0 && this.ucColorB_Wave.getValue() == 0))
                    {
                        this.slider_Saturation_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.slider_Saturation_Wave.IsEnabled = true;
                        if (this.ucColorR_Wave.getValue() == this.ucColorG_Wave.getValue() && this.ucColorG_Wave.getValue() == this.ucColorB_Wave.getValue())
                        {
                            this.ucColorPicker_Wave.IsEnabled = false;
                            this.ucColorPicker_Wave.Opacity = 0.3;
                        }
                        else
                        {
                            this.ucColorPicker_Wave.IsEnabled = true;
                            this.ucColorPicker_Wave.Opacity = 1;
                        }
                    }
                    ReflashUI();
                    return;
                }
                #endregion
                #region ------- Comet ---------
                // Comet, code 5, uses its own hue box and controls. An unparseable hue returns
                // before GradientSlider.
                if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 5)
                {
                    double Hue;
                    if (!double.TryParse(this.TbHue_Comet.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_Comet.Value, this.slider_Brightness_Comet.Value);
                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_Comet.Text = Convert.ToString(HueInt);
                    GradientSlider();
                    if ((this.ucColorR_Comet.getValue() == 255 && this.ucColorG_Comet.getValue() == 255 && this.ucColorB_Comet.getValue() == 255) ||
                        (this.ucColorR_Comet.getValue() == 0 && this.ucColorG_Comet.getValue() == 0 && this.ucColorB_Comet.getValue() == 0))
                    {
                        this.slider_Saturation_Comet.IsEnabled = false;
                        this.ucColorPicker_Comet.IsEnabled = false;
                        this.ucColorPicker_Comet.Opacity = 0.3;
                    }
                    else
                    {
                        this.slider_Saturation_Comet.IsEnabled = true;
                        if (this.ucColorR_Comet.getValue() == this.ucColorG_Comet.getValue() && this.ucColorG_Comet.getValue() == this.ucColorB_Comet.getValue())
                        {
                            this.ucColorPicker_Comet.IsEnabled = false;
                            this.ucColorPicker_Comet.Opacity = 0.3;
                        }
                        else
                        {
                            this.ucColorPicker_Comet.IsEnabled = true;
                            this.ucColorPicker_Comet.Opacity = 1;
                        }
                    }
                    ReflashUI();
                    return;
                }
                #endregion
                #region -------- GlowingYoyo ---------
                // GlowingYoyo, code 6. Its saturation slider is disabled for exact white or black
                // and enabled for every other result.
                if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 6)
                {
                    double Hue;
                    if (!double.TryParse(this.TbHue_GlowingYoyo.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_GlowingYoyo.Value, this.slider_Brightness_GlowingYoyo.Value);
                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_GlowingYoyo.Text = Convert.ToString(HueInt);
                    GradientSlider();
                    if ((this.ucColorR_GlowingYoyo.getValue() == 255 && this.ucColorG_GlowingYoyo.getValue() == 255 && this.ucColorB_GlowingYoyo.getValue() == 255) ||
                        (this.ucColorR_GlowingYoyo.getValue() == 0 && this.ucColorG_GlowingYoyo.getValue() == 0 && this.ucColorB_GlowingYoyo.getValue() == 0))
                    {
                        this.slider_Saturation_GlowingYoyo.IsEnabled = false;
                        this.ucColorPicker_GlowingYoyo.IsEnabled = false;
                        this.ucColorPicker_GlowingYoyo.Opacity = 0.3;
                    }
                    else
                    {
                        this.slider_Saturation_GlowingYoyo.IsEnabled = true;
                        if (this.ucColorR_GlowingYoyo.getValue() == this.ucColorG_GlowingYoyo.getValue() && this.ucColorG_GlowingYoyo.getValue() == this.ucColorB_GlowingYoyo.getValue())
                        {
                            this.ucColorPicker_GlowingYoyo.IsEnabled = false;
                            this.ucColorPicker_GlowingYoyo.Opacity = 0.3;
                        }
                        else
                        {
                            this.ucColorPicker_GlowingYoyo.IsEnabled = true;
                            this.ucColorPicker_GlowingYoyo.Opacity = 1;
                        }
                    }
                    ReflashUI();
                    return;
                }
                #endregion
                #region --------- Cross ---------
                // Cross, code 7, repeats the parse, convert, round, GradientSlider, enable and
                // refresh steps.
                if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 7)
                {
                    double Hue;
                    if (!double.TryParse(this.TbHue_Cross.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_Cross.Value, this.slider_Brightness_Cross.Value);
                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_Cross.Text = Convert.ToString(HueInt);
                    GradientSlider();
                    if ((this.ucColorR_Cross.getValue() == 255 && this.ucColorG_Cross.getValue() == 255 && this.ucColorB_Cross.getValue() == 255) ||
                        (this.ucColorR_Cross.getValue() == 0 && this.ucColorG_Cross.getValue() == 0 && this.ucColorB_Cross.getValue() == 0))
                    {
                        this.slider_Saturation_Cross.IsEnabled = false;
                        this.ucColorPicker_Cross.IsEnabled = false;
                        this.ucColorPicker_Cross.Opacity = 0.3;
                    }
                    else
                    {
                        this.slider_Saturation_Cross.IsEnabled = true;
                        if (this.ucColorR_Cross.getValue() == this.ucColorG_Cross.getValue() && this.ucColorG_Cross.getValue() == this.ucColorB_Cross.getValue())
                        {
                            this.ucColorPicker_Cross.IsEnabled = false;
                            this.ucColorPicker_Cross.Opacity = 0.3;
                        }
                        else
                        {
                            this.ucColorPicker_Cross.IsEnabled = true;
                            this.ucColorPicker_Cross.Opacity = 1;
                        }
                    }
                    ReflashUI();
                    return;
                }
                #endregion
                #region ----------- StarryNight ---------
                // StarryNight, code 8, is the last case. If the effect code matched none of the
                // seven checks, control leaves the method here with no conversion and no ReflashUI
                // call.
                if (m_settings[this.lvEffect.SelectedIndex].iWhichEffect == 8)
                {
                    double Hue;
                    if (!double.TryParse(this.TbHue_StarryNight.Text, out Hue))
                        return;
                    //HSL 2 RGB
                    SetRGBParamsFromHSL(Hue, this.slider_Saturation_StarryNight.Value, this.slider_Brightness_StarryNight.Value);
                    int HueInt = Convert.ToInt32(Hue);
                    this.TbHue_StarryNight.Text = Convert.ToString(HueInt);
                    GradientSlider();
                    if ((this.ucColorR_StarryNight.getValue() == 255 && this.ucColorG_StarryNight.getValue() == 255 && this.ucColorB_StarryNight.getValue() == 255) ||
                        (this.ucColorR_StarryNight.getValue() == 0 && this.ucColorG_StarryNight.getValue() == 0 && this.ucColorB_StarryNight.getValue() == 0))
                    {
                        this.slider_Saturation_StarryNight.IsEnabled = false;
                        this.ucColorPicker_StarryNight.IsEnabled = false;
                        this.ucColorPicker_StarryNight.Opacity = 0.3;
                    }
                    else
                    {
                        this.slider_Saturation_StarryNight.IsEnabled = true;
                        if (this.ucColorR_StarryNight.getValue() == this.ucColorG_StarryNight.getValue() && this.ucColorG_StarryNight.getValue() == this.ucColorB_StarryNight.getValue())
                        {
                            this.ucColorPicker_StarryNight.IsEnabled = false;
                            this.ucColorPicker_StarryNight.Opacity = 0.3;
                        }
                        else
                        {
                            this.ucColorPicker_StarryNight.IsEnabled = true;
                            this.ucColorPicker_StarryNight.Opacity = 1;
                        }
                    }
                    ReflashUI();
                    return;
                }
                #endregion
            }
        }
    }
}
