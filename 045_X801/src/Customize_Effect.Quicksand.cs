/*
 * Edits the Quicksand effect's colors for the row selected in lvEffect, keeping the swatches, the
 * m_settings entry and the RGB/HSL input boxes in step. Clicking or left-dragging on the picker
 * turns the saturation and brightness slider values into RGB through that row's m_colorPicker. The
 * result is painted on whichever of the six swatch radio buttons is checked and copied into the
 * matching iQuicksandColor array. Typing in the R/G/B boxes is checked against the picker
 * triangle: rejected input rolls back to the last accepted m_iLastColor*_Quicksand values, and
 * accepted input is written to the checked swatch. Slider drags, tracked by mouse-down flags,
 * rebuild RGB from the hue text and enable or disable the picker and saturation slider for grey,
 * white and black. Each handler logs its exceptions through OutputDebugString instead of letting
 * them reach the dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        #region Mouse Event
        /// <summary>
        /// Applies the picked color on a left click: converts the current saturation/brightness
        /// into RGB, paints it on the checked swatch, stores it for the selected row, then pushes
        /// it into the R/G/B boxes and the HSL parameters; lvEffect.SelectedIndex indexes
        /// m_colorPicker, m_settings and m_colorR/G/B alike, so a selection of -1 throws and is
        /// only logged.
        /// </summary>
        private void OnMouseLeftButtonDown_Quicksand(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // m_bUsingPicker is raised for the whole update and lowered at the end of the
                // successful path, so other handlers can tell picker-driven changes from typed
                // ones.
                m_bUsingPicker = true;
                // OnTextChanged_Quicksand only writes swatch settings while this flag is set.
                m_bQuicksandColor = true;
                // Only saturation and brightness are passed; the row's picker object supplies the
                // remaining component itself and returns byte R, G and B.
                ColorElements settings_new = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);
                // The swatch buttons are tested in order 1 to 6 and only the first checked one is
                // updated; if none is checked no settings array changes, but the R/G/B boxes below
                // are still updated.
                if (RbtnQuicksand_Color1.IsChecked == true)
                {
                    // The swatch color lives in a Rectangle named "Rect" inside the radio button's
                    // template; if the lookup returns null the Fill assignment throws and the
                    // catch only logs it.
                    Rectangle rect = RbtnQuicksand_Color1.Template.FindName("Rect", RbtnQuicksand_Color1) as Rectangle;
                    rect.Fill = new SolidColorBrush(Color.FromRgb(settings_new.R, settings_new.G, settings_new.B));
                    Brush br = rect.Fill;
                    // The stored values are read back from the new brush, so index 0, 1 and 2 hold
                    // exactly the R, G and B bytes just painted.
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color2.IsChecked == true)
                {
                    Rectangle rect = RbtnQuicksand_Color2.Template.FindName("Rect", RbtnQuicksand_Color2) as Rectangle;
                    rect.Fill = new SolidColorBrush(Color.FromRgb(settings_new.R, settings_new.G, settings_new.B));
                    Brush br = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color3.IsChecked == true)
                {
                    Rectangle rect = RbtnQuicksand_Color3.Template.FindName("Rect", RbtnQuicksand_Color3) as Rectangle;
                    rect.Fill = new SolidColorBrush(Color.FromRgb(settings_new.R, settings_new.G, settings_new.B));
                    Brush br = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color4.IsChecked == true)
                {
                    Rectangle rect = RbtnQuicksand_Color4.Template.FindName("Rect", RbtnQuicksand_Color4) as Rectangle;
                    rect.Fill = new SolidColorBrush(Color.FromRgb(settings_new.R, settings_new.G, settings_new.B));
                    Brush br = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color5.IsChecked == true)
                {
                    Rectangle rect = RbtnQuicksand_Color5.Template.FindName("Rect", RbtnQuicksand_Color5) as Rectangle;
                    rect.Fill = new SolidColorBrush(Color.FromRgb(settings_new.R, settings_new.G, settings_new.B));
                    Brush br = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color6.IsChecked == true)
                {
                    Rectangle rect = RbtnQuicksand_Color6.Template.FindName("Rect", RbtnQuicksand_Color6) as Rectangle;
                    rect.Fill = new SolidColorBrush(Color.FromRgb(settings_new.R, settings_new.G, settings_new.B));
                    Brush br = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                // Writing the per-row R/G/B boxes may raise their text-change handling, so these
                // calls come after the settings are stored.
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(settings_new.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(settings_new.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(settings_new.B));
                // Recomputes the HSL controls from the same RGB so that hue, saturation and
                // brightness agree with the boxes.
                SetHSLParamsFromRGB(Convert.ToInt32(settings_new.R), Convert.ToInt32(settings_new.G), Convert.ToInt32(settings_new.B));
                m_bUsingPicker = false;
                // Any picker change makes the effect savable.
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnMouseLeftButtonDown_Quicksand] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Same update as the click handler, run on every preview mouse move, so dragging across
        /// the picker recolors the swatch and settings continuously.
        /// </summary>
        private void OnPreviewMouseMove_Quicksand(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Plain hovering is ignored; work is done only while the left button is held,
                // which also keeps moves after release from changing colors.
                if (e.LeftButton != MouseButtonState.Pressed) return;
                m_bUsingPicker = true;
                m_bQuicksandColor = true;
                // The slider values are re-read on every move, so a drag always uses the current
                // saturation and brightness.
                ColorElements settings_new = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);
                // Same swatch selection rule as on click: the first checked button of 1 to 6 wins.
                if (RbtnQuicksand_Color1.IsChecked == true)
                {
                    Rectangle rect = RbtnQuicksand_Color1.Template.FindName("Rect", RbtnQuicksand_Color1) as Rectangle;
                    rect.Fill = new SolidColorBrush(Color.FromRgb(settings_new.R, settings_new.G, settings_new.B));
                    Brush br = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color2.IsChecked == true)
                {
                    Rectangle rect = RbtnQuicksand_Color2.Template.FindName("Rect", RbtnQuicksand_Color2) as Rectangle;
                    rect.Fill = new SolidColorBrush(Color.FromRgb(settings_new.R, settings_new.G, settings_new.B));
                    Brush br = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color3.IsChecked == true)
                {
                    Rectangle rect = RbtnQuicksand_Color3.Template.FindName("Rect", RbtnQuicksand_Color3) as Rectangle;
                    rect.Fill = new SolidColorBrush(Color.FromRgb(settings_new.R, settings_new.G, settings_new.B));
                    Brush br = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color4.IsChecked == true)
                {
                    Rectangle rect = RbtnQuicksand_Color4.Template.FindName("Rect", RbtnQuicksand_Color4) as Rectangle;
                    rect.Fill = new SolidColorBrush(Color.FromRgb(settings_new.R, settings_new.G, settings_new.B));
                    Brush br = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color5.IsChecked == true)
                {
                    Rectangle rect = RbtnQuicksand_Color5.Template.FindName("Rect", RbtnQuicksand_Color5) as Rectangle;
                    rect.Fill = new SolidColorBrush(Color.FromRgb(settings_new.R, settings_new.G, settings_new.B));
                    Brush br = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnQuicksand_Color6.IsChecked == true)
                {
                    Rectangle rect = RbtnQuicksand_Color6.Template.FindName("Rect", RbtnQuicksand_Color6) as Rectangle;
                    rect.Fill = new SolidColorBrush(Color.FromRgb(settings_new.R, settings_new.G, settings_new.B));
                    Brush br = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2] = ((Color)br.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(settings_new.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(settings_new.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(settings_new.B));
                // Keeps the HSL fields in step with each intermediate drag color, not just the
                // last one.
                SetHSLParamsFromRGB(Convert.ToInt32(settings_new.R), Convert.ToInt32(settings_new.G), Convert.ToInt32(settings_new.B));
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnPreviewMouseMove_Quicksand] Exception: " + ex.Message.ToString());
            }
        }
        private void OnCheck_RadioButton_Quicksand(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region OnClick
        private void OnClick_Quicksand(object sender, EventArgs e)
        {
        }
        #endregion

        #region TextBox Event
        /// <summary>
        /// Validates text typed into the Quicksand R/G/B boxes: negative or out-of-triangle colors
        /// are rolled back to the last accepted values, and accepted ones become the new last
        /// values and, when m_bQuicksandColor is set, the checked swatch's color and settings.
        /// </summary>
        private void OnTextChanged_Quicksand(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Slider gradients are refreshed before any checks, so they follow even input that
                // is later rejected.
                GradientSlider();
                // While m_bSwitchRowColor is set, validation and storing are skipped entirely and
                // only the gradient refresh and save enabling happen.
                if (!m_bSwitchRowColor)
                {
                    // A negative value in any box restores all three boxes together, so a channel
                    // is never left half-edited.
                    if ((ucColorR_Quicksand.getValue() < 0) || (ucColorG_Quicksand.getValue() < 0) || (ucColorB_Quicksand.getValue() < 0))
                    {
                        ucColorR_Quicksand.setValue(m_iLastColorR_Quicksand);
                        ucColorG_Quicksand.setValue(m_iLastColorG_Quicksand);
                        ucColorB_Quicksand.setValue(m_iLastColorB_Quicksand);
                    }
                    // The returned Point is read as X/Y coordinates in the picker's triangle and
                    // tested below against its bounds.
                    Point tempPoint = ucColorPicker_Quicksand.RGBtoHSL(ucColorR_Quicksand.getValue(), ucColorG_Quicksand.getValue(), ucColorB_Quicksand.getValue());
                    // Accepts only points inside the triangle: for Y = 0 both bounds round to 47,
                    // so X must be exactly 47; for Y = 50 the bounds are round(31.4/1.732) = 18
                    // and round(131.404/1.732) = 76, so X may run from 18 to 76; Y must also lie
                    // between 0 and the grid height.
                    if ((tempPoint.X >= Math.Round(((81.4 - tempPoint.Y) / 1.732), 0)) && (tempPoint.X <= Math.Round(((tempPoint.Y + 81.404) / 1.732), 0)) && tempPoint.Y >= 0 && tempPoint.Y <= ucColorPicker_Quicksand.TriangleGrid.Height)
                    {
                        // Accepted values become the rollback point for later rejected input.
                        m_iLastColorR_Quicksand = ucColorR_Quicksand.getValue();
                        m_iLastColorG_Quicksand = ucColorG_Quicksand.getValue();
                        m_iLastColorB_Quicksand = ucColorB_Quicksand.getValue();
                    }
                    else
                    {
                        // When the R box has bDoNotTriggerTextChange set, a rejected value is left
                        // in place and the handler returns before storing anything or enabling
                        // Save.
                        if (ucColorR_Quicksand.bDoNotTriggerTextChange) return;
                        // Rolling back writes the last accepted values into the boxes, so the
                        // swatch code below stores those rather than the rejected input.
                        ucColorR_Quicksand.setValue(m_iLastColorR_Quicksand);
                        ucColorG_Quicksand.setValue(m_iLastColorG_Quicksand);
                        ucColorB_Quicksand.setValue(m_iLastColorB_Quicksand);
                    }
                    // Settings are written only after the picker or a slider has set
                    // m_bQuicksandColor, so text changes before that leave m_settings unchanged.
                    if (m_bQuicksandColor)
                    {
                        if (RbtnQuicksand_Color1.IsChecked == true)
                        {
                            // Stores the last accepted values, which after a rollback equal the
                            // restored ones, so the settings never hold a rejected color.
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2] = m_iLastColorB_Quicksand;
                            Rectangle rect = RbtnQuicksand_Color1.Template.FindName("Rect", RbtnQuicksand_Color1) as Rectangle;
                            // Convert.ToByte throws OverflowException for values above 255; that
                            // lands in the catch with the swatch left unpainted, although the
                            // settings above are already written.
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));
                        }
                        else if (RbtnQuicksand_Color2.IsChecked == true)
                        {
                            // Swatches 2 to 6 paint first and store second, the reverse of swatch
                            // 1, so a failed conversion there leaves their settings unchanged.
                            Rectangle rect = RbtnQuicksand_Color2.Template.FindName("Rect", RbtnQuicksand_Color2) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2] = m_iLastColorB_Quicksand;
                        }
                        else if (RbtnQuicksand_Color3.IsChecked == true)
                        {
                            Rectangle rect = RbtnQuicksand_Color3.Template.FindName("Rect", RbtnQuicksand_Color3) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2] = m_iLastColorB_Quicksand;
                        }
                        else if (RbtnQuicksand_Color4.IsChecked == true)
                        {
                            Rectangle rect = RbtnQuicksand_Color4.Template.FindName("Rect", RbtnQuicksand_Color4) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2] = m_iLastColorB_Quicksand;
                        }
                        else if (RbtnQuicksand_Color5.IsChecked == true)
                        {
                            Rectangle rect = RbtnQuicksand_Color5.Template.FindName("Rect", RbtnQuicksand_Color5) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2] = m_iLastColorB_Quicksand;
                        }
                        else if (RbtnQuicksand_Color6.IsChecked == true)
                        {
                            Rectangle rect = RbtnQuicksand_Color6.Template.FindName("Rect", RbtnQuicksand_Color6) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2] = m_iLastColorB_Quicksand;
                        }
                    }
                }
                // Reached for accepted, rolled-back and switch-row changes alike; only the
                // bDoNotTriggerTextChange early return skips it.
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnTextChanged_Quicksand] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        #region Slider Event
        /// <summary>
        /// The flag limits the ValueChanged recomputation to user drags that began with a press on
        /// the slider, not programmatic value changes.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Quicksand = true;
        }
        /// <summary>
        /// Clearing it on release makes later programmatic slider updates only set the color flags.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Quicksand(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Quicksand = false;
        }
        /// <summary>
        /// Rebuilds RGB from the hue box and both sliders while the saturation slider is dragged,
        /// and turns off the picker when the result is grey.
        /// </summary>
        private void slider_Saturation_Quicksand_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Clears the shared Lighting instance's picker flag on every value change, dragged or
            // not.
            Lighting.getInstance().m_bColorPicker = false;
            // Set even for programmatic changes, so a later text change may store the color into
            // the checked swatch's settings.
            m_bQuicksandColor = true;
            if (m_sliderS_LMouseDown_Quicksand)
            {
                double iTemp;
                // The hue comes from the H box's text; if it does not parse as a double the change
                // is ignored and RGB stays as it was.
                if (!double.TryParse(ucColorH_Quicksand.tbColor.Text, out iTemp))
                    return;
                // Updates the R/G/B boxes from the HSL triple, which drives
                // OnTextChanged_Quicksand's validation and storing.
                SetRGBParamsFromHSL(iTemp, slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);
                // Convert.ToInt32 rounds half to even, so a hue of 12.5 shows as 12 and 13.5 as
                // 14.
                int iTemp2 = Convert.ToInt32(iTemp);
                TbQuicksandHue.Text = Convert.ToString(iTemp2);
                // Equal R, G and B means a grey with no hue to pick, so the picker is disabled;
                // e.g. 128,128,128 disables it, 128,128,129 leaves it enabled.
                if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                    ucColorPicker_Quicksand.IsEnabled = false;
                else
                    ucColorPicker_Quicksand.IsEnabled = true;
            }
        }
        /// <summary>
        /// Brightness counterpart of the saturation mouse-down flag; it gates only
        /// slider_Brighness_Quicksand_ValueChanged.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Quicksand = true;
        }
        /// <summary>
        /// Cleared on release so later programmatic brightness changes skip the recomputation.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp_Quicksand(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Quicksand = false;
        }
        /// <summary>
        /// Rebuilds RGB from the hue box and both sliders while the brightness slider is dragged,
        /// then locks controls that have no effect at the extremes.
        /// </summary>
        private void slider_Brighness_Quicksand_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Clears the shared Lighting instance's picker flag and marks the Quicksand color as
            // edited on every value change, dragged or not.
            Lighting.getInstance().m_bColorPicker = false;
            m_bQuicksandColor = true;
            if (m_sliderB_LMouseDown_Quicksand)
            {
                double iTemp;
                // A hue text that does not parse stops the update before any RGB or enable state
                // changes.
                if (!double.TryParse(ucColorH_Quicksand.tbColor.Text, out iTemp))
                    return;
                // Same HSL to RGB path as the saturation handler, using the current value of both
                // sliders.
                SetRGBParamsFromHSL(iTemp, slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);
                int iTemp2 = Convert.ToInt32(iTemp);
                // The hue box is rewritten as a whole number, rounded half to even as in the
                // saturation handler.
                TbQuicksandHue.Text = Convert.ToString(iTemp2);
                // Pure white (255,255,255) or pure black (0,0,0) leaves saturation and the picker
                // without effect, so both are disabled.
                if ((ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255) || (ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0))
                {
                    // The saturation slider is disabled only here and re-enabled in the else
                    // branch, so it follows the brightness drag result.
                    slider_Saturation_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.IsEnabled = false;
                }
                else
                {
                    // Away from the white and black extremes saturation is usable again, but the
                    // picker still stays off for any other grey such as 90,90,90.
                    slider_Saturation_Quicksand.IsEnabled = true;
                    if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                        ucColorPicker_Quicksand.IsEnabled = false;
                    else
                        ucColorPicker_Quicksand.IsEnabled = true;
                }
            }
        }
        #endregion
    }
}
