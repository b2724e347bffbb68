/*
 * Event handlers for two lighting effects, Quicksand and Current, on a partial UserControl. Each
 * handler edits the entry of m_settings at lvEffect.SelectedIndex, so an effect must be selected
 * in lvEffect, and most handlers also enable btnSave. The Quicksand handlers turn radio-button
 * choices into settings fields (random or single color, direction, brightness, speed). When single
 * color is chosen, they load the checked color slot back into the shared RGB editors and HSL
 * controls. The Current handlers keep the RGB boxes, color picker and saturation/brightness
 * sliders in step, and OnTextChanged_Current stores the accepted color into the checked sky or
 * stars slot when m_bCurrentColor is set.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;

namespace ZALDENIX
{
    public partial class Customize_Effect : UserControl
    {
        private void QuicksandColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // m_bQuicksandColor is cleared before the slot's color is loaded into the editors
                // below; the Current picker and slider handlers set their own flag,
                // m_bCurrentColor, to true instead.
                Lighting.getInstance().m_bColorPicker = true;
                btnSave.IsEnabled = true;
                m_bQuicksandColor = false;
                // Random mode writes iTypeRandom = 1, locks the picker, the six slot buttons and
                // both sliders, and grays the hue and RGB labels. The stored slot colors are not
                // touched, so choosing single mode again reloads them.
                if (RbtnRandom_Quicksand.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                    ucColorPicker_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    RbtnQuicksand_Color1.IsEnabled = false;
                    RbtnQuicksand_Color2.IsEnabled = false;
                    RbtnQuicksand_Color3.IsEnabled = false;
                    RbtnQuicksand_Color4.IsEnabled = false;
                    RbtnQuicksand_Color5.IsEnabled = false;
                    RbtnQuicksand_Color6.IsEnabled = false;
                    slider_Saturation_Quicksand.IsEnabled = false;
                    slider_Brighness_Quicksand.IsEnabled = false;

                    TbQuicksandHue.Foreground = Brushes.Gray;
                    ucColorR_Quicksand.tbColor.Foreground = Brushes.Gray;
                    ucColorG_Quicksand.tbColor.Foreground = Brushes.Gray;
                    ucColorB_Quicksand.tbColor.Foreground = Brushes.Gray;
                }
                else if (RbtnSingle_Quicksand.IsChecked == true)
                {
                    // Single mode writes iTypeRandom = 0, unlocks the same controls and restores
                    // the LightGray label color, then loads whichever color slot is checked.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    ucColorPicker_Quicksand.IsEnabled = true;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    RbtnQuicksand_Color1.IsEnabled = true;
                    RbtnQuicksand_Color2.IsEnabled = true;
                    RbtnQuicksand_Color3.IsEnabled = true;
                    RbtnQuicksand_Color4.IsEnabled = true;
                    RbtnQuicksand_Color5.IsEnabled = true;
                    RbtnQuicksand_Color6.IsEnabled = true;
                    slider_Saturation_Quicksand.IsEnabled = true;
                    slider_Brighness_Quicksand.IsEnabled = true;

                    TbQuicksandHue.Foreground = Brushes.LightGray;
                    ucColorR_Quicksand.tbColor.Foreground = Brushes.LightGray;
                    ucColorG_Quicksand.tbColor.Foreground = Brushes.LightGray;
                    ucColorB_Quicksand.tbColor.Foreground = Brushes.LightGray;

                    // Slots are tested in order 1 to 6 and only the first checked one is loaded;
                    // if none is checked, the editors keep their previous values. Each slot array
                    // holds R, G, B at indices 0, 1, 2. Convert.ToByte throws OverflowException
                    // for a value outside 0..255, and the catch below only logs it, so the
                    // controls can be left partly updated.
                    if (RbtnQuicksand_Color1.IsChecked == true)
                    {
                        // The Quicksand editors are per-effect arrays indexed by the selected
                        // effect, unlike the Current editors, which are single controls.
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2]);

                        // The HSL side is synced from the same three values. Then the slot
                        // button's swatch is repainted through the Rectangle named "Rect" in its
                        // template; if that lookup gives null, the dereference throws and is
                        // logged by the catch.
                        SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0], m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1], m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2]);
                        (this.RbtnQuicksand_Color1.Template.FindName("Rect", this.RbtnQuicksand_Color1) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2])));
                    }
                    else if (RbtnQuicksand_Color2.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2]);

                        SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0], m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1], m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2]);
                        (this.RbtnQuicksand_Color2.Template.FindName("Rect", this.RbtnQuicksand_Color2) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2])));
                    }
                    else if (RbtnQuicksand_Color3.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2]);

                        SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0], m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1], m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2]);
                        (this.RbtnQuicksand_Color3.Template.FindName("Rect", this.RbtnQuicksand_Color3) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2])));
                    }
                    else if (RbtnQuicksand_Color4.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2]);

                        SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0], m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1], m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2]);
                        (this.RbtnQuicksand_Color4.Template.FindName("Rect", this.RbtnQuicksand_Color4) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2])));
                    }
                    else if (RbtnQuicksand_Color5.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2]);

                        SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0], m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1], m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2]);
                        (this.RbtnQuicksand_Color5.Template.FindName("Rect", this.RbtnQuicksand_Color5) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2])));
                    }
                    else if (RbtnQuicksand_Color6.IsChecked == true)
                    {
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2]);

                        SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0], m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1], m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2]);
                        (this.RbtnQuicksand_Color6.Template.FindName("Rect", this.RbtnQuicksand_Color6) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2])));
                    }
                }
            }
            catch (Exception x)
            {
                // Exceptions are swallowed after logging, so a failure partway leaves the earlier
                // control and settings changes in place.
                OutputDebugString("[ZALDENIX][Lighting][QuicksandColorLevel_Checked] Exception: " + x.Message.ToString());
            }
        }

        /// <summary>
        /// Direction is stored as a code in byteDirection: up writes 6 and down writes 2. If
        /// neither button is checked, the stored value is left unchanged.
        /// </summary>
        private void QuicksandDiraction_Checked(object sender, RoutedEventArgs e)
        {
            // btnSave is enabled even when neither direction button is checked and nothing is
            // written.
            btnSave.IsEnabled = true;
            if (RbtnDiractionUp_Quicksand.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 6;
            }
            if (RbtnDiractionDown_Quicksand.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 2;
            }
        }

        /// <summary>
        /// The 0% option writes 0x00 directly, and the other levels use the Brightness_ constants.
        /// The ifs are independent, so if more than one button were checked, the last one tested
        /// wins. If none is checked, byteBrightness keeps its old value.
        /// </summary>
        private void QuicksandBrightness_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RBtnQuicksandBrightness_0.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0x00;
            if (RBtnQuicksandBrightness_25.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            if (RBtnQuicksandBrightness_50.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            if (RBtnQuicksandBrightness_75.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            if (RBtnQuicksandBrightness_100.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }

        /// <summary>
        /// Speed is stored as slow = 0, medium = 1, fast = 2. As with brightness, the checks are
        /// independent ifs and an unchecked group leaves iSpeed as it was.
        /// </summary>
        private void QuicksandSpeed_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RbtnSpeedSlow_Quicksand.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 0;
            }
            if (RbtnSpeedMedium_Quicksand.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 1;
            }
            if (RbtnSpeedFast_Quicksand.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 2;
            }
        }

        /// <summary>
        /// Runs on every text change in the Current RGB boxes. It first rejects bad input by
        /// reverting to the last accepted color, then accepts the color only if the picker maps it
        /// inside its triangle. When m_bCurrentColor is set, it stores the last accepted color into
        /// the checked sky or stars slot. The m_iLastColor fields are the only memory of the last
        /// valid color.
        /// </summary>
        private void OnTextChanged_Current(Object Sender, TextChangedEventArgs e)
        {
            try
            {
                btnSave.IsEnabled = true;
                // The slider gradients are refreshed on every edit, before any validation.
                GradientSlider();

                // A negative reading in any one channel restores all three channels, so one bad
                // box resets the whole color to the last accepted values.
                if (ucColorR_Current.getValue() < 0 || ucColorG_Current.getValue() < 0 || ucColorB_Current.getValue() < 0)
                {
                    ucColorR_Current.setValue(m_iLastColorR_Current);
                    ucColorG_Current.setValue(m_iLastColorG_Current);
                    ucColorB_Current.setValue(m_iLastColorB_Current);
                }

                // RGBtoHSL returns a position in the picker. Only its Y coordinate is checked,
                // against the range 0 to TriangleGrid.Height inclusive, to decide whether the
                // color is accepted.
                Point tmpPoint = ucColorPicker_Current.RGBtoHSL(ucColorR_Current.getValue(), ucColorG_Current.getValue(), ucColorB_Current.getValue());

                if (tmpPoint.Y >= 0 && tmpPoint.Y <= ucColorPicker_Current.TriangleGrid.Height)
                {
                    // The accepted color becomes the new fallback used by both revert paths above.
                    m_iLastColorR_Current = ucColorR_Current.getValue();
                    m_iLastColorG_Current = ucColorG_Current.getValue();
                    m_iLastColorB_Current = ucColorB_Current.getValue();
                }
                else
                {
                    // Returning here skips both the revert and the store below. The out-of-range
                    // values stay in the boxes, and nothing is written to m_settings on this
                    // change.
                    if (ucColorR_Current.bDoNotTriggerTextChange == true) // Not allow to change color picker
                        return;
                    ucColorR_Current.setValue(m_iLastColorR_Current);
                    ucColorG_Current.setValue(m_iLastColorG_Current);
                    ucColorB_Current.setValue(m_iLastColorB_Current);
                }
                // Colors are stored only after a picker or slider handler has set m_bCurrentColor.
                // The values written are m_iLastColor*, not the raw box values, so after a revert
                // the previous valid color is written again.
                if (m_bCurrentColor == true)
                {
                    // The sky and stars blocks are separate ifs. If the single sky swatch and the
                    // single stars swatch are both checked, the same color is written to both
                    // Current_Sky and Current_Stars_Single.
                    if (RbtnSingle_SkyCurrent.IsChecked == true)
                    {
                        if (RbtnSingleColor_StarsCurrent_Sky.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].Current_Sky[0] = m_iLastColorR_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Sky[1] = m_iLastColorG_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Sky[2] = m_iLastColorB_Current;
                            (this.RbtnSingleColor_StarsCurrent_Sky.Template.FindName("Rect", this.RbtnSingleColor_StarsCurrent_Sky) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Current), Convert.ToByte(m_iLastColorG_Current), Convert.ToByte(m_iLastColorB_Current)));
                        }
                    }
                    if (RbtnSingle_StarsCurrent.IsChecked == true)
                    {
                        if (RbtnSingleColor_StarsCurrent_Stars.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Single[0] = m_iLastColorR_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Single[1] = m_iLastColorG_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Single[2] = m_iLastColorB_Current;
                            (this.RbtnSingleColor_StarsCurrent_Stars.Template.FindName("Rect", this.RbtnSingleColor_StarsCurrent_Stars) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Current), Convert.ToByte(m_iLastColorG_Current), Convert.ToByte(m_iLastColorB_Current)));
                        }
                    }
                    // In double mode, slot 01 takes precedence: slot 02 receives the color only
                    // when slot 01's button is not checked.
                    if (RbtnDouble_StarsCurrent.IsChecked == true)
                    {
                        if (RbtnDoubleColor01_StarsCurrent.IsChecked == true)
                        { 
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[0] = m_iLastColorR_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[1] = m_iLastColorG_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[2] = m_iLastColorB_Current;
                            (this.RbtnDoubleColor01_StarsCurrent.Template.FindName("Rect", this.RbtnDoubleColor01_StarsCurrent) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Current), Convert.ToByte(m_iLastColorG_Current), Convert.ToByte(m_iLastColorB_Current)));
                        }
                        else if (RbtnDoubleColor02_StarsCurrent.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[0] = m_iLastColorR_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[1] = m_iLastColorG_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[2] = m_iLastColorB_Current;
                            (this.RbtnDoubleColor02_StarsCurrent.Template.FindName("Rect", this.RbtnDoubleColor02_StarsCurrent) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Current), Convert.ToByte(m_iLastColorG_Current), Convert.ToByte(m_iLastColorB_Current)));
                        }
                    }
                }
            }
            catch (Exception x)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnTextChanged_Current] Exception: " + x.Message.ToString());
            }
        }

        /// <summary>
        /// A click on the Current picker builds RGB from the picker's position combined with the
        /// current saturation and brightness slider values. The result goes into the RGB boxes,
        /// which OnTextChanged_Current reads, validates and stores. m_bCurrentColor is set so that
        /// handler will store the color. m_bUsingPicker is true only for the duration of the
        /// update, and it is reset only on success, so an exception leaves it true.
        /// </summary>
        private void OnMouseLeftButtonDown_Current(object sender, MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;
                m_bCurrentColor = true;
                ColorElements colorElement = ucColorPicker_Current.HSLtoRGB(slider_Saturation_Current.Value, slider_Brighness_Current.Value);
                ucColorR_Current.setValue(Convert.ToInt32(colorElement.R));
                ucColorG_Current.setValue(Convert.ToInt32(colorElement.G));
                ucColorB_Current.setValue(Convert.ToInt32(colorElement.B));
                // The HSL controls are resynced from the rounded integer RGB, not from the double
                // values that HSLtoRGB returned.
                SetHSLParamsFromRGB(Convert.ToInt32(colorElement.R), Convert.ToInt32(colorElement.G), Convert.ToInt32(colorElement.B));
                btnSave.IsEnabled = true;
                m_bUsingPicker = false;
            }
            catch (Exception x)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnMouseLeftButtonDown_Current] Exception: " + x.Message.ToString());
            }
        }
            
        /// <summary>
        /// Applies the same update as a click, but only while the left button is held, so hovering
        /// does nothing. It does not touch btnSave itself; OnTextChanged_Current enables it when
        /// the boxes change.
        /// </summary>
        private void OnPreviewMouseMove_Current(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;
                m_bUsingPicker = true;
                m_bCurrentColor = true;
                ColorElements colorElement = ucColorPicker_Current.HSLtoRGB(slider_Saturation_Current.Value, slider_Brighness_Current.Value);
                ucColorR_Current.setValue(Convert.ToInt32(colorElement.R));
                ucColorG_Current.setValue(Convert.ToInt32(colorElement.G));
                ucColorB_Current.setValue(Convert.ToInt32(colorElement.B));
                SetHSLParamsFromRGB(Convert.ToInt32(colorElement.R), Convert.ToInt32(colorElement.G), Convert.ToInt32(colorElement.B));
                m_bUsingPicker = false;
            }
            catch (Exception x)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnPreviewMouseMove_Current] Exception: " + x.Message.ToString());
            }
        }

        /// <summary>
        /// Preview events fire before the slider processes the press, so the flag is already set
        /// when the resulting ValueChanged arrives. The value handler recomputes the color only
        /// while this flag is true.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Current(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Current = true;
        }

        /// <summary>
        /// Clearing the flag on release means later programmatic value changes no longer recompute
        /// RGB.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Current(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Current = false;
        }

        /// <summary>
        /// Both flags are set on every value change, dragged or not, but RGB is recomputed only
        /// during a mouse drag on this slider. Hue comes from the ucColorH_Current text box; if
        /// that text does not parse as a number, the handler returns without changing RGB. A hue of
        /// 200.4 is shown as 200, and Convert.ToInt32 rounds halves to even, so 120.5 gives 120 and
        /// 121.5 gives 122.
        /// </summary>
        private void slider_Saturation_Current_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            m_bCurrentColor = true;
            if (m_sliderS_LMouseDown_Current)
            {
                GradientSlider();
                double dHue;
                // double.TryParse uses the current culture's number format.
                if (!double.TryParse(ucColorH_Current.tbColor.Text, out dHue))
                    return;
                SetRGBParamsFromHSL(dHue, slider_Saturation_Current.Value, slider_Brighness_Current.Value);

                int iHue = Convert.ToInt32(dHue);
                TbCurrentHue.Text = Convert.ToString(iHue);

                // When R, G and B are equal the color is a gray, for which hue has no effect. The
                // picker is then disabled and its marker hidden; any other color re-enables both.
                if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                {
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Current.IsEnabled = true;
                    ucColorPicker_Current.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Current(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Current = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Current(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Current = false;
        }

        /// <summary>
        /// Follows the same flag, hue-parsing and rounding rules as the saturation handler, but
        /// reacts to drags on the brightness slider.
        /// </summary>
        private void slider_Brighness_Current_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            m_bCurrentColor = true;
            if (m_sliderB_LMouseDown_Current)
            {
                double dHue;
                if (!double.TryParse(ucColorH_Current.tbColor.Text, out dHue))
                    return;
                SetRGBParamsFromHSL(dHue, slider_Saturation_Current.Value, slider_Brighness_Current.Value);

                int iHue = Convert.ToInt32(dHue);
                TbCurrentHue.Text = Convert.ToString(iHue);
                // Pure white (255,255,255) or pure black (0,0,0) also disables the saturation
                // slider, along with the picker. Any other result re-enables saturation and falls
                // through to the same gray check as the saturation handler.
                if ((ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255) || (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0))
                {
                    slider_Saturation_Current.IsEnabled = false;
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Current.IsEnabled = true;
                    if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                    {
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Current.IsEnabled = true;
                        ucColorPicker_Current.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Turning the sky on checks its swatch button and writes 0 to iType3_SkyOnOrSkyOff.
        /// Turning it off writes 1 and unchecks the swatch, which also stops OnTextChanged_Current
        /// from writing into Current_Sky.
        /// </summary>
        private void CurrentSky_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            Lighting.getInstance().m_bColorPicker = true;
            btnSave.IsEnabled = true;
            if (RbtnSingle_SkyCurrent.IsChecked == true)
            {
                RbtnSingleColor_StarsCurrent_Sky.IsChecked = true;
                m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = 0;
            }
            if (RbtnOff_SkyCurrent.IsChecked == true)
            {
                RbtnSingleColor_StarsCurrent_Sky.IsChecked = false;
                m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = 1;
            }
        }

        /// <summary>
        /// Each stars mode checks a default swatch so that the next picker color has a slot to go
        /// into: single writes byteSingleDouble 0 and checks the single swatch; double writes 1 and
        /// checks slot 01. Random unchecks all three swatches and sets iTypeRandom = 1 but leaves
        /// byteSingleDouble as it was. With no swatch checked, OnTextChanged_Current stores nothing
        /// for the stars.
        /// </summary>
        private void CurrentStars_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Lighting.getInstance().m_bColorPicker = true;
                btnSave.IsEnabled = true;
                if (RbtnSingle_StarsCurrent.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 0;
                    RbtnSingleColor_StarsCurrent_Stars.IsChecked = true;
                }
                else if (RbtnDouble_StarsCurrent.IsChecked == true)
                {
                    // Double mode also resets iTypeRandom to 0, so leaving random through either
                    // single or double clears it.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 1;
                    RbtnDoubleColor01_StarsCurrent.IsChecked = true;
                }
                else if (RbtnRandom_StarCurrent.IsChecked == true)
                {
                    RbtnSingleColor_StarsCurrent_Stars.IsChecked = false;
                    RbtnDoubleColor01_StarsCurrent.IsChecked = false;
                    RbtnDoubleColor02_StarsCurrent.IsChecked = false;
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                }
            }
            catch (Exception x)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnCheck_RadioButton_StarryNight] Exception: " + x.Message.ToString());
            }
        }
    }
} 
