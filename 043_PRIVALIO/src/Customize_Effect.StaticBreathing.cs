/*
 * Handles colour editing for the static and breathing lighting effects: clicks and drags on the
 * colour picker, edits to the RGB text fields, drags on the saturation and brightness sliders, and
 * the brightness and colour-mode radio buttons. SetHSLParamsFromRGB and SetRGBParamsFromHSL
 * convert between RGB and HSL. They pick which panel's controls to update by matching the selected
 * list item's text against localized effect names. The picker handlers raise m_bUsingPicker while
 * they write, so the static text handler skips its checks. Each panel's R field also carries a
 * bDoNotTriggerTextChange flag, raised during programmatic writes, so the text handlers do not
 * restore the last colour at those times. Accepted colours go into m_settings at
 * lvEffect.SelectedIndex and enable the save button. The slider handlers only recompute while
 * their own mouse-down flag is set.
 */
using System;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using Microsoft.Win32;





namespace PRIVALIO
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        #region Set HSL Params from RGB.
        /// <summary>
        /// Converts an RGB triple to HSL with the matching panel's picker. It writes H, S and L
        /// into that panel's text fields and its two sliders, and writes the rounded hue into the
        /// hue text box and the wheel slider. The three checks are separate ifs, so every panel
        /// whose localized name occurs in the selected text is updated. Any exception, such as one
        /// from a null SelectedValue, is logged and swallowed.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                // h, s and l are filled through ref by whichever RGBtoHSL call runs; they start at
                // 0 only so that they are definitely assigned.
                Double h = 0, s = 0, l = 0;
                int iTempHue;

                // This is a substring match of the displayed value against the word for the
                // current m_iLanguageCode, so it follows the language currently shown by MainPage.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))//////////////////STATIC
                {
                    // While this flag is up, OnTextChanged_Static returns early instead of
                    // reverting a colour that maps outside the triangle. The block lowers the flag
                    // again at its end.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorPicker_Static.RGBtoHSL( nR, nG, nB, ref h, ref s, ref l );

                    ucColorH_Static.setValue( h );
                    ucColorS_Static.setValue( s );
                    ucColorL_Static.setValue( l );

                    // slider_S and slider_B are the static panel's sliders. The slider handlers
                    // read them back as saturation and lightness, so they must receive S and L in
                    // the same scale that HSLtoRGB expects.
                    slider_S.Value = s;
                    slider_B.Value = l;

                    // Convert.ToInt32 rounds to the nearest integer and sends midpoints to the
                    // even neighbour: a hue of 210.5 becomes 210 and 211.5 becomes 212.
                    iTempHue = Convert.ToInt32(h);
                    TbStaticHue.Text = Convert.ToString(iTempHue);
                    // The wheel slider receives the rounded hue, not the raw h, so it agrees with
                    // the hue text box.
                    ucColorPicker_Static.ColorWheelSlider.Value = Convert.ToDouble(iTempHue);
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                }

                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))//////////////////BREATHING
                {
                    // Same sequence as the static block, aimed at the breathing panel's fields,
                    // its saturation and brightness sliders, and its hue text.
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorPicker_Breathing.RGBtoHSL( nR, nG, nB, ref h, ref s, ref l );

                    ucColorH_Breathing.setValue( h );
                    ucColorS_Breathing.setValue( s );
                    ucColorL_Breathing.setValue( l );

                    slider_Saturation_Breathing.Value = s;
                    slider_Brighness_Breathing.Value = l;

                    iTempHue = Convert.ToInt32(h);
                    TbBreathingHue.Text = Convert.ToString(iTempHue);
                    ucColorPicker_Breathing.ColorWheelSlider.Value = Convert.ToDouble(iTempHue);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }

                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))//////////////////WAVE
                {
                    // Same sequence again, for the wave panel's controls.
                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorPicker_Wave.RGBtoHSL( nR, nG, nB, ref h, ref s, ref l );

                    ucColorH_Wave.setValue( h );
                    ucColorS_Wave.setValue( s );
                    ucColorL_Wave.setValue( l );

                    slider_Saturation_Wave.Value = s;
                    slider_Brighness_Wave.Value = l;

                    iTempHue = Convert.ToInt32(h);
                    TbWaveHue.Text = Convert.ToString(iTempHue);
                    ucColorPicker_Wave.ColorWheelSlider.Value = Convert.ToDouble(iTempHue);
                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        #region Set RGB Params from HSL.
        /// <summary>
        /// Works in the reverse direction. The panel's picker computes RGB from the given H, S and
        /// L. The code writes the rounded R, G and B and the unchanged H, S and L, then sets the
        /// hue text. It leaves the sliders and the wheel slider alone, because its callers are the
        /// slider handlers, whose values are already the source.
        /// </summary>
        private void SetRGBParamsFromHSL(Double dH, Double dS, Double dL)
        {
            try
            {
                int iTempHue;

                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))//////////////////STATIC
                {
                    // The conversion runs before the flag is raised, so a throw here leaves the
                    // flag as it was.
                    ColorElements colorElements = ucColorPicker_Static.HSLtoRGB( dH, dS, dL );
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    // Each component is rounded by Convert.ToInt32, so 127.5 becomes 128 and 126.5
                    // becomes 126.
                    ucColorR_Static.setValue( Convert.ToInt32( colorElements.R ) );
                    ucColorG_Static.setValue( Convert.ToInt32( colorElements.G ) );
                    ucColorB_Static.setValue( Convert.ToInt32( colorElements.B ) );

                    ucColorH_Static.setValue( dH );
                    ucColorS_Static.setValue( dS );
                    ucColorL_Static.setValue( dL );

                    iTempHue = Convert.ToInt32(dH);
                    TbStaticHue.Text = Convert.ToString(iTempHue);

                    ucColorR_Static.bDoNotTriggerTextChange = false;
                }

                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))//////////////////BREATHING
                {
                    ColorElements colorElements = ucColorPicker_Breathing.HSLtoRGB( dH, dS, dL );
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue( Convert.ToInt32( colorElements.R ) );
                    ucColorG_Breathing.setValue( Convert.ToInt32( colorElements.G ) );
                    ucColorB_Breathing.setValue( Convert.ToInt32( colorElements.B ) );

                    ucColorH_Breathing.setValue( dH );
                    ucColorS_Breathing.setValue( dS );
                    ucColorL_Breathing.setValue( dL );

                    iTempHue = Convert.ToInt32(dH);
                    TbBreathingHue.Text = Convert.ToString(iTempHue);

                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }

                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))//////////////////WAVE
                {
                    ColorElements colorElements = ucColorPicker_Wave.HSLtoRGB( dH, dS, dL );
                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorR_Wave.setValue( Convert.ToInt32( colorElements.R ) );
                    ucColorG_Wave.setValue( Convert.ToInt32( colorElements.G ) );
                    ucColorB_Wave.setValue( Convert.ToInt32( colorElements.B ) );

                    ucColorH_Wave.setValue( dH );
                    ucColorS_Wave.setValue( dS );
                    ucColorL_Wave.setValue( dL );

                    iTempHue = Convert.ToInt32(dH);
                    TbWaveHue.Text = Convert.ToString(iTempHue);

                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Handles a click on the static picker. It refreshes the gradient, then builds RGB from
        /// the picker's own hue state combined with slider_S and slider_B. It writes the result
        /// into the R, G and B fields and into the settings for the selected effect, applies it
        /// with SetMultiStaticColor, and finally syncs the HSL controls.
        /// </summary>
        private void OnMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            try
            {
                GradientSlider();
                // Holding m_bUsingPicker true makes OnTextChanged_Static skip its range check and
                // revert, so the three separate R, G and B writes below are not undone part way
                // through.
                m_bUsingPicker = true;

                // m_colorPicker, m_colorR, m_colorG, m_colorB and m_settings are all indexed by
                // the list selection, so each needs an entry for every list item. An index of -1
                // throws, and the catch logs it.
                ColorElements colorElements = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB( slider_S.Value, slider_B.Value );

                m_colorR[lvEffect.SelectedIndex].setValue( Convert.ToInt32( colorElements.R ) );
                m_colorG[lvEffect.SelectedIndex].setValue( Convert.ToInt32( colorElements.G ) );
                m_colorB[lvEffect.SelectedIndex].setValue( Convert.ToInt32( colorElements.B ) );

                // The settings are written directly here because the text handler, which is
                // skipping validation, does not copy the new colour.
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(colorElements.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(colorElements.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(colorElements.B);
                SetMultiStaticColor();
                // HSL is re-derived from the rounded RGB, so the displayed H, S and L match the
                // colour just stored rather than the slider inputs.
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_Effect][OnMouseLeftButtonDown_Static] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Drag version of the click handler, without the gradient refresh. It returns unless the
        /// left button is held, so hovering over the picker changes nothing.
        /// </summary>
        private void OnPreviewMouseMove_Static(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }

                m_bUsingPicker = true;

                ColorElements colorElements = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB( slider_S.Value, slider_B.Value );

                m_colorR[lvEffect.SelectedIndex].setValue( Convert.ToInt32( colorElements.R ) );
                m_colorG[lvEffect.SelectedIndex].setValue( Convert.ToInt32( colorElements.G ) );
                m_colorB[lvEffect.SelectedIndex].setValue( Convert.ToInt32( colorElements.B ) );

                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(colorElements.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(colorElements.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(colorElements.B);
                SetMultiStaticColor();
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_Effect][OnPreviewMouseMove_Static] Exception: " + ex.Message.ToString());
            }
        }

        private void OnClick_Static(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs when a static RGB field's text changes. Outside picker updates it validates the
        /// colour, keeps the last accepted triple in m_iLastColor*_Static, and reverts the fields
        /// when the colour is rejected. If m_bStaticColor is set, it then stores the last accepted
        /// triple, not the raw field values, in the settings.
        /// </summary>
        private void OnTextChanged_Static(object Sender, TextChangedEventArgs e)
        {
            try
            {
                GradientSlider();

                if (!m_bUsingPicker)
                {
                    // If any component is negative, all three fields are restored together. For
                    // example, R = -1 with a last colour of (10, 20, 30) puts (10, 20, 30) back.
                    if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0 || ucColorB_Static.getValue() < 0)
                    {
                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }
                    // The two-argument RGBtoHSL returns a point on the picker. A colour is
                    // accepted only when that point's Y is at most TriangleGrid.Height, and
                    // accepting it makes it the new fallback.
                    if (ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue()).Y <= ucColorPicker_Static.TriangleGrid.Height)
                    {
                        m_iLastColorR_Static = ucColorR_Static.getValue();
                        m_iLastColorG_Static = ucColorG_Static.getValue();
                        m_iLastColorB_Static = ucColorB_Static.getValue();
                    }
                    else
                    {
                        // During a programmatic write with the flag up, an out-of-range colour is
                        // neither accepted nor reverted. The handler returns, which also skips the
                        // settings write and SetMultiStaticColor for this change.
                        if (ucColorR_Static.bDoNotTriggerTextChange == true)
							return;
							
                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }
                }

                // m_bStaticColor is set by the static slider handlers. Only after that does a text
                // edit copy the accepted colour into the settings.
                if (m_bStaticColor == true)
                {
                    m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(m_iLastColorR_Static);
                    m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(m_iLastColorG_Static);
                    m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(m_iLastColorB_Static);
                }
                SetMultiStaticColor();
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_Effect][OnTextChanged_Static] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Together with the matching down handler, this keeps m_sliderS_LMouseDown true only while
        /// the user holds the mouse on the slider. Programmatic changes such as those from
        /// SetHSLParamsFromRGB therefore do not trigger a recompute.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = false;
        }

        private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = true;
        }

        /// <summary>
        /// Any value change clears Lighting's m_bColorPicker and marks the static colour as
        /// changed. RGB is recomputed only during a user drag, using the hue from the H text field.
        /// If that text does not parse as a double, the handler returns without touching the
        /// colour.
        /// </summary>
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            m_bStaticColor = true;
            if (m_sliderS_LMouseDown)
            {
                double dHueTemp;
                if (!double.TryParse(ucColorH_Static.tbColor.Text, out dHueTemp))
                    return;
                SetRGBParamsFromHSL( dHueTemp, slider_S.Value, slider_B.Value );
                int iTempHue = Convert.ToInt32(dHueTemp);
                TbStaticHue.Text = Convert.ToString(iTempHue);

                // A gray result such as (128, 128, 128), where all three components are equal,
                // disables the picker and dims it to 0.3 opacity. Any coloured result re-enables
                // it at full opacity.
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
        }

        #region Slider_B Event
        /// <summary>
        /// Lowers the drag flag that slider_B_ValueChanged checks before recomputing.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = false;
        }

        private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = true;
        }

        /// <summary>
        /// Works like slider_S_ValueChanged. It also handles pure white (255, 255, 255) and pure
        /// black (0, 0, 0): at those lightness extremes saturation has no visible effect, so
        /// slider_S is disabled along with the picker.
        /// </summary>
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            m_bStaticColor = true; 

            if (m_sliderB_LMouseDown)
            {
                double dHueTemp;
                if (!double.TryParse(ucColorH_Static.tbColor.Text, out dHueTemp))
                    return;
                SetRGBParamsFromHSL(dHueTemp, slider_S.Value, slider_B.Value);
                int iTempHue = Convert.ToInt32(dHueTemp);
                TbStaticHue.Text = Convert.ToString(iTempHue);

                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) ||
                    (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.Opacity = 0.3;
                }
                else
                {
                    // Outside those extremes the saturation slider is usable again, and the gray
                    // check decides whether the picker is enabled.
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
            }
        }
        #endregion

        #region Static Brightness
        /// <summary>
        /// Shared Checked handler for the five static brightness radios. The checked one sets
        /// byteBrightness to 0 or to one of the Brightness_* constants for the selected effect.
        /// These are sequential ifs, so if several report checked at once, the last match wins.
        /// </summary>
        private void StaticBrightness_Checked (object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RBtnStaticBrightness_0.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            if (RBtnStaticBrightness_25.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            if (RBtnStaticBrightness_50.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            if (RBtnStaticBrightness_75.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            if (RBtnStaticBrightness_100.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }
        #endregion

        #region Effect_BREATHING
        /// <summary>
        /// Handles a click on the breathing picker. Unlike the static version, it does not refresh
        /// the gradient or call SetMultiStaticColor. It sets m_bBreathingColor, so later text
        /// changes store the colour in the active single or double slot.
        /// </summary>
        private void OnMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;
                m_bBreathingColor = true;

                ColorElements colorElements = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB( slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value );

                m_colorR[lvEffect.SelectedIndex].setValue( Convert.ToInt32( colorElements.R ) );
                m_colorG[lvEffect.SelectedIndex].setValue( Convert.ToInt32( colorElements.G ) );
                m_colorB[lvEffect.SelectedIndex].setValue( Convert.ToInt32( colorElements.B ) );

                // The picker colour is written to iColor here as well. The breathing slots are
                // filled only by OnTextChanged_Breathing.
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(colorElements.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(colorElements.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(colorElements.B);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_Effect][OnMouseLeftButtonDown_Breathing] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Drag version of the breathing click handler. It acts only while the left button is held.
        /// </summary>
        private void OnPreviewMouseMove_Breathing(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }

                m_bUsingPicker = true;
                m_bBreathingColor = true;

                ColorElements colorElements = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB( slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value );

                m_colorR[lvEffect.SelectedIndex].setValue( Convert.ToInt32( colorElements.R ) );
                m_colorG[lvEffect.SelectedIndex].setValue( Convert.ToInt32( colorElements.G ) );
                m_colorB[lvEffect.SelectedIndex].setValue( Convert.ToInt32( colorElements.B ) );

                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(colorElements.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(colorElements.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(colorElements.B);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_Effect][OnPreviewMouseMove_Breathing] Exception: " + ex.Message.ToString());
            }
        }

        private void OnClick_Breathing(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Validates and stores edits to the breathing RGB fields. This handler does not check
        /// m_bUsingPicker, so it also validates while the picker handlers are writing. Once
        /// m_bBreathingColor is set, it copies the last accepted colour into the slot chosen by the
        /// mode radios and paints that radio's swatch.
        /// </summary>
        private void OnTextChanged_Breathing(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Enabling save this early matters on the paths that leave before the
                // unconditional enable further down: the early return for a flagged out-of-range
                // colour, and an exception.
                if (m_bLoadProfile)
                    btnSave.IsEnabled = true;
                GradientSlider();

                if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0 || ucColorB_Breathing.getValue() < 0)
                {
                    ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                    ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                    ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                }

                Point pos =ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                // Both bounds are checked here: Y must lie between 0 and TriangleGrid.Height,
                // inclusive, for the colour to become the new fallback.
                if (pos.Y >= 0 && pos.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
                {
                    m_iLastColorR_Breathing = ucColorR_Breathing.getValue();
                    m_iLastColorG_Breathing = ucColorG_Breathing.getValue();
                    m_iLastColorB_Breathing = ucColorB_Breathing.getValue();
                }
                else
                {
                    // As in the static handler, a programmatic write with the flag up neither
                    // reverts nor stores an out-of-range colour.
                    if (ucColorR_Breathing.bDoNotTriggerTextChange == true)
						return;
                        
                    ucColorR_Breathing.setValue( m_iLastColorR_Breathing );
                    ucColorG_Breathing.setValue( m_iLastColorG_Breathing );
                    ucColorB_Breathing.setValue( m_iLastColorB_Breathing );
                }
                btnSave.IsEnabled = true;
                if (m_bBreathingColor == true)
                {
                    // Single mode stores the colour in BreathingColor_Single. Double mode stores
                    // it in the slot whose radio is checked, and slot 01 takes precedence through
                    // the else-if.
                    if (RbtnSingle_Breathing.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0] = System.Convert.ToInt32(m_iLastColorR_Breathing);
                        m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1] = System.Convert.ToInt32(m_iLastColorG_Breathing);
                        m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2] = System.Convert.ToInt32(m_iLastColorB_Breathing);

                        // The swatch is the element named Rect inside the radio's template. If the
                        // template has no such element, the as-cast gives null, Fill throws, and
                        // the catch logs it.
                        Rectangle Rect = RbtnSingleColor_Breathing.Template.FindName("Rect", RbtnSingleColor_Breathing) as Rectangle;
                        // Convert.ToByte accepts only 0 to 255. A last colour outside that range
                        // throws here and is logged.
                        Rect.Fill = new SolidColorBrush( Color.FromRgb(System.Convert.ToByte(m_iLastColorR_Breathing), System.Convert.ToByte(m_iLastColorG_Breathing), System.Convert.ToByte(m_iLastColorB_Breathing)));
                    }

                    if (RbtnDouble_Breathing.IsChecked == true)
                    {
                        if (RbtnDoubleColor01_Breathing.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0] = System.Convert.ToInt32(m_iLastColorR_Breathing);
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1] = System.Convert.ToInt32(m_iLastColorG_Breathing);
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2] = System.Convert.ToInt32(m_iLastColorB_Breathing);

                            Rectangle Rect = RbtnDoubleColor01_Breathing.Template.FindName("Rect", RbtnDoubleColor01_Breathing) as Rectangle;
                            Rect.Fill = new SolidColorBrush( Color.FromRgb(System.Convert.ToByte(m_iLastColorR_Breathing), System.Convert.ToByte(m_iLastColorG_Breathing), System.Convert.ToByte(m_iLastColorB_Breathing)));
                        }
                        else if (RbtnDoubleColor02_Breathing.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0] = System.Convert.ToInt32(m_iLastColorR_Breathing);
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1] = System.Convert.ToInt32(m_iLastColorG_Breathing); ;
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2] = System.Convert.ToInt32(m_iLastColorB_Breathing); ;

                            Rectangle Rect = RbtnDoubleColor02_Breathing.Template.FindName("Rect", RbtnDoubleColor02_Breathing) as Rectangle;
                            Rect.Fill = new SolidColorBrush( Color.FromRgb(System.Convert.ToByte(m_iLastColorR_Breathing), System.Convert.ToByte(m_iLastColorG_Breathing), System.Convert.ToByte(m_iLastColorB_Breathing)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Lighting][OnTextChanged_Breathing] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        #region Slider_S_Breathing
        /// <summary>
        /// Raises the flag that lets slider_Saturation_Breathing_ValueChanged recompute during a
        /// user drag.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing counterpart of slider_S_ValueChanged. It reads the hue from ucColorH_Breathing
        /// and disables and dims the breathing picker when the result is gray.
        /// </summary>
        private void slider_Saturation_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            m_bBreathingColor = true;

            if (m_sliderS_LMouseDown_Breathing)
            {
                double dHueTemp;
                if (!double.TryParse(ucColorH_Breathing.tbColor.Text, out dHueTemp))
                    return;
                SetRGBParamsFromHSL(dHueTemp, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                int iTempHue = Convert.ToInt32(dHueTemp);
                TbBreathingHue.Text = Convert.ToString(iTempHue);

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
        }
        #endregion

        #region slider_B Breathing
        /// <summary>
        /// Raises the flag that lets slider_Brighness_Breathing_ValueChanged recompute during a
        /// user drag.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing counterpart of slider_B_ValueChanged. Pure white or black disables the
        /// breathing saturation slider and the picker; otherwise the gray check decides the
        /// picker's state.
        /// </summary>
        private void slider_Brighness_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            m_bBreathingColor = true;

            if (m_sliderB_LMouseDown_Breathing)
            {
                double dHueTemp;
                if (!double.TryParse(ucColorH_Breathing.tbColor.Text, out dHueTemp))
                    return;
                SetRGBParamsFromHSL(dHueTemp, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                int iTempHue = Convert.ToInt32(dHueTemp);
                TbBreathingHue.Text = Convert.ToString(iTempHue);

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                    (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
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
            }
        }
        #endregion

        #region Move Code from Static ANd Breathing / Random,Single,Double Color

        /// <summary>
        /// Shared handler for the breathing mode radios. Random sets iTypeRandom to 1, clears the
        /// colour slots, and disables and grays the colour controls. Double and Single set
        /// iTypeRandom to 0 and byteSingleDouble to 1 or 0, select their first colour slot, and
        /// re-enable the controls.
        /// </summary>
        private void BreathingColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RbtnRandom_Breathing.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                

                RbtnDoubleColor01_Breathing.IsChecked = false;
                RbtnDoubleColor02_Breathing.IsChecked = false;
                // Unchecking Single here means the Single block below does not run later in this
                // same call and re-enable the controls.
                RbtnSingle_Breathing.IsChecked = false;
                ucColorPicker_Breathing.IsEnabled = false;
                ucColorPicker_Breathing.Opacity = 0.3;
                slider_Brighness_Breathing.IsEnabled = false;
                slider_Saturation_Breathing.IsEnabled = false;
                TbBreathingHue.Foreground = Brushes.Gray;
                ucColorR_Breathing.tbColor.Foreground = Brushes.Gray;
                ucColorG_Breathing.tbColor.Foreground = Brushes.Gray;
                ucColorB_Breathing.tbColor.Foreground = Brushes.Gray;
            }
			
			if (RbtnDouble_Breathing.IsChecked == true)
            {
                // Checking the first double slot sends the next breathing text edits to
                // BreathingColor_Double01.
                RbtnDoubleColor01_Breathing.IsChecked = true;
                m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                m_settings[lvEffect.SelectedIndex].byteSingleDouble = 1;



                ucColorPicker_Breathing.IsEnabled = true;
                ucColorPicker_Breathing.Opacity = 1;
                slider_Brighness_Breathing.IsEnabled = true;
                slider_Saturation_Breathing.IsEnabled = true;
                TbBreathingHue.Foreground = Brushes.LightGray;
                ucColorR_Breathing.tbColor.Foreground = Brushes.LightGray;
                ucColorG_Breathing.tbColor.Foreground = Brushes.LightGray;
                ucColorB_Breathing.tbColor.Foreground = Brushes.LightGray;
            }

            if (RbtnSingle_Breathing.IsChecked == true)
            {
                // Checking the single swatch radio matches the Single branch in
                // OnTextChanged_Breathing, which stores edits in BreathingColor_Single.
                RbtnSingleColor_Breathing.IsChecked = true;
                m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                m_settings[lvEffect.SelectedIndex].byteSingleDouble = 0;

                ucColorPicker_Breathing.IsEnabled = true;
                ucColorPicker_Breathing.Opacity = 1;
                slider_Brighness_Breathing.IsEnabled = true;
                slider_Saturation_Breathing.IsEnabled = true;
                TbBreathingHue.Foreground = Brushes.LightGray;
                ucColorR_Breathing.tbColor.Foreground = Brushes.LightGray;
                ucColorG_Breathing.tbColor.Foreground = Brushes.LightGray;
                ucColorB_Breathing.tbColor.Foreground = Brushes.LightGray;
            }
        }
        #endregion
    }
}
