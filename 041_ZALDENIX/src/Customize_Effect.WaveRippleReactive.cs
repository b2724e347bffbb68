/*
 * Event handlers for the Wave, Ripple and Reactive panels of the Customize_Effect control. Each
 * handler writes the user's choice into the settings entry at lvEffect.SelectedIndex, and most
 * also enable btnSave. Colour handlers move values between the triangle picker, the saturation and
 * brightness sliders and the R, G, B and H boxes. Two kinds of shared flag control when they run:
 * m_bUsingPicker makes OnTextChanged_Ripple skip its range check while the picker writes the
 * boxes, and the m_slider…_LMouseDown flags let the slider handlers recompute colour only while
 * the left button is held.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

using System.Windows.Input;


namespace ZALDENIX
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        #region WaveEffect
        #region Event handler

        /// <summary>
        /// Rebuilds RGB from the hue box plus both Wave sliders while the brightness slider is
        /// dragged. It then enables or disables the saturation slider and the picker to match the
        /// resulting colour.
        /// </summary>
        private void slider_Brighness_Wave_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Cleared on every value change before the drag test, so it drops even when the change
            // did not come from dragging.
            Lighting.getInstance().m_bColorPicker = false;
            // The flag is true only while the left button is held on the slider. Value changes
            // made any other way, including from code, leave the colour alone.
            if (m_sliderB_LMouseDown_Wave == true)
            {
                double d_H;
                // A hue box that does not parse as a number ends the handler before any colour
                // changes.
                if (!double.TryParse(ucColorH_Wave.tbColor.Text, out d_H))
                    return;
                SetRGBParamsFromHSL(d_H, slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);

                // Convert.ToInt32 rounds half to even, so a hue of 120.5 shows as 120 and 121.5
                // shows as 122.
                int i = Convert.ToInt32(d_H);
                TbWaveHue.Text = Convert.ToString(i);

                // Pure white (255,255,255) or pure black (0,0,0) turns off the saturation slider
                // and the picker and hides the picker's circle. The early return stops the grey
                // test below from running for these two colours.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                    (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    return;
                }

                slider_Saturation_Wave.IsEnabled = true;

                // Any other colour with equal channels, such as 128,128,128, keeps saturation
                // enabled but still disables the picker and hides its circle.
                if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                {
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    return;
                }

                // Only a colour with at least two differing channels reaches this point and
                // re-enables the picker.
                ucColorPicker_Wave.IsEnabled = true;
                ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
            }
        }
        #endregion Event handler


        #region OnCheck_RadioButton_Wave

        /// <summary>
        /// Sets iTypeRandom for the selected Wave entry: 0 for Single and 1 for Random. Any
        /// exception is logged rather than thrown.
        /// </summary>
        private void WaveColorLevel_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                Lighting.getInstance().m_bColorPicker = true;
                btnSave.IsEnabled = true;

                if (RbtnSingle_Wave.IsChecked == true)
                {
                    // The Single branch hides mask_Wave; the Random branch does not change the
                    // mask.
                    mask_Wave.Visibility = Visibility.Hidden;
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                }
                if (RbtnRandom_Wave.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnCheck_RadioButton_Wave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Maps the checked Wave direction button to a byteDirection code. Each test runs in turn,
        /// so if several buttons reported checked, the last one in this order would decide the
        /// value. If none is checked, the stored direction stays as it was.
        /// </summary>
        private void WaveDiraction_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RbtnDiractionUp_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 6;
            }
            if (RbtnDiractionDown_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 2;
            }
            if (RbtnDiractionRight_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 0;
            }
            if (RbtnDiractionLeft_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 4;
            }
            if (RbtnDiractionSplit_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 8;
            }
            if (RbtnDiractionDl_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 3;
            }
            if (RbtnDiractionDr_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 1;
            }
            if (RbtnDiractionUr_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 7;
            }
            if (RbtnDiractionUl_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 5;
            }
        }

        /// <summary>
        /// Stores 0 or one of the Brightness_ constants for the selected Wave entry. An unchecked
        /// group leaves byteBrightness unchanged.
        /// </summary>
        private void WaveBrightness_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RBtnWaveBrightness_0.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            }

            if (RBtnWaveBrightness_25.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            }

            if (RBtnWaveBrightness_50.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            }

            if (RBtnWaveBrightness_75.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            }

            if (RBtnWaveBrightness_100.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
            }
        }

        /// <summary>
        /// In Wave, a slower choice stores a larger iSpeed: Slow 14, Medium 9, Fast 4. Ripple uses
        /// the opposite order.
        /// </summary>
        private void WaveSpeed_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RbtnSpeedSlow_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 14;
            }
            if (RbtnSpeedMedium_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 9;
            }
            if (RbtnSpeedFast_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 4;
            }
        }

        /// <summary>
        /// Width codes run 0, 1, 2 from Narrow to Width and are written to byteWidth of the
        /// selected entry.
        /// </summary>
        private void WaveWidth_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RbtnWidthNarrow_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteWidth = 0;
            }
            if (RbtnWidthMedium_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteWidth = 1;
            }
            if (RbtnWidthWidth_Wave.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteWidth = 2;
            }
        }

        #endregion OnCheck_RadioButton_Wave
        #endregion WaveEffect

        #region RippleEffect
        #region Event handler

        /// <summary>
        /// Handles a click on the Ripple picker. It converts the picker point plus both Ripple
        /// slider values to RGB and writes the result to the R, G, B controls and to iColor of the
        /// selected entry. It then updates the H and slider controls through SetHSLParamsFromRGB.
        /// </summary>
        private void OnMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // While this flag is set, OnTextChanged_Ripple skips its range check and restore
                // step, so the box writes below are not rolled back.
                m_bUsingPicker = true;
                ColorElements hslToRgb;
                // Only the two slider values are passed in; the rest of the conversion comes from
                // the picker instance stored for the selected index.
                hslToRgb = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(hslToRgb.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(hslToRgb.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(hslToRgb.B));
                // iColor holds channels in R, G, B order at indices 0, 1 and 2.
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(hslToRgb.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(hslToRgb.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(hslToRgb.B);

                SetHSLParamsFromRGB(Convert.ToInt32(hslToRgb.R), Convert.ToInt32(hslToRgb.G), Convert.ToInt32(hslToRgb.B));
                // The flag is reset only after all boxes are written. Text changes raised later go
                // back through the range check.
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnMouseLeftButtonDown_Ripple] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Same update as the click handler, repeated on each preview mouse move so dragging across
        /// the picker changes the colour continuously.
        /// </summary>
        private void OnPreviewMouseMove_Ripple(object sender, MouseEventArgs e)
        {
            try
            {
                // Movement without the left button held is ignored, so hovering changes nothing.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                m_bUsingPicker = true;
                ColorElements hslToRgb;
                hslToRgb = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(hslToRgb.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(hslToRgb.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(hslToRgb.B));
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(hslToRgb.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(hslToRgb.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(hslToRgb.B);

                SetHSLParamsFromRGB(Convert.ToInt32(hslToRgb.R), Convert.ToInt32(hslToRgb.G), Convert.ToInt32(hslToRgb.B));
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnPreviewMouseMove_Ripple] Exception: " + ex.Message.ToString());
            }
        }
        private void OnClick_Ripple(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on each edit of the Ripple colour boxes. Unless the picker is writing, it rolls
        /// back to the last accepted colour any value that is negative or that maps outside the
        /// picker's shape.
        /// </summary>
        private void OnTextChanged_Ripple(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // The pattern button colour and the gradient slider are refreshed before
                // validation, so they also reflect a value that is about to be rolled back.
                RippleColorPatternRBtnColor();
                GradientSlider();
                if (!m_bUsingPicker)
                {
                    // A channel below zero restores all three channels from the last accepted
                    // colour, not just the bad one.
                    if (ucColorR_Ripple.getValue() < 0 || ucColorG_Ripple.getValue() < 0 || ucColorB_Ripple.getValue() < 0)
                    {
                        ucColorR_Ripple.setValue(m_iLastColorR_Ripple);
                        ucColorG_Ripple.setValue(m_iLastColorG_Ripple);
                        ucColorB_Ripple.setValue(m_iLastColorB_Ripple);
                    }

                    // Converts the current RGB to a point in picker coordinates; the test below
                    // checks that point against the picker's shape.
                    System.Windows.Point curColorXY = ucColorPicker_Ripple.RGBtoHSL(ucColorR_Ripple.getValue(), ucColorG_Ripple.getValue(), ucColorB_Ripple.getValue());

                    // X must lie between two bounds that move apart as Y grows, and Y must lie
                    // between 0 and the TriangleGrid height. At Y=0 both bounds round to 47, so
                    // only X=47 passes. At Y=81.4 the range is 0 to 94.
                    if (curColorXY.X >= Math.Round((81.4 - curColorXY.Y) / 1.732, 0) &&
                        curColorXY.X <= Math.Round((curColorXY.Y + 81.404) / 1.732, 0) &&
                        curColorXY.Y >= 0 && curColorXY.Y <= ucColorPicker_Ripple.TriangleGrid.Height)
                    {
                        // Only an in-range colour becomes the new fallback used by both restore
                        // paths.
                        m_iLastColorR_Ripple = ucColorR_Ripple.getValue();
                        m_iLastColorG_Ripple = ucColorG_Ripple.getValue();
                        m_iLastColorB_Ripple = ucColorB_Ripple.getValue();
                    }
                    else
                    {
                        // When the R box carries bDoNotTriggerTextChange, an out-of-range colour
                        // is left in place and btnSave is not enabled.
                        if (ucColorR_Ripple.bDoNotTriggerTextChange) return;

                        ucColorR_Ripple.setValue(m_iLastColorR_Ripple);
                        ucColorG_Ripple.setValue(m_iLastColorG_Ripple);
                        ucColorB_Ripple.setValue(m_iLastColorB_Ripple);
                    }
                }
                // Reached after either acceptance or restore, so any edit that gets this far marks
                // the settings as changed.
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnTextChanged_Ripple] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// The saturation slider's down and up handlers set and clear m_sliderS_LMouseDown_Ripple,
        /// which limits slider_Saturation_Ripple_ValueChanged to drags with the left button held.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Ripple = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Ripple = false;
        }

        /// <summary>
        /// Recomputes RGB while the Ripple saturation slider is dragged. It does not test for white
        /// or black, and it does not show or hide CircleRGB.
        /// </summary>
        private void slider_Saturation_Ripple_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Ripple == true)
            {
                // GradientSlider runs before the hue parse, so it is refreshed even when the hue
                // text is invalid.
                GradientSlider();
                double d;
                if (!double.TryParse(ucColorH_Ripple.tbColor.Text, out d))
                    return;
                SetRGBParamsFromHSL(d, slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);
                int i = Convert.ToInt32(d);
                TbRippleHue.Text = Convert.ToString(i);
                // A grey result (all channels equal) disables the Ripple picker; any other result
                // enables it.
                if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                {
                    ucColorPicker_Ripple.IsEnabled = false;
                    return;
                }

                ucColorPicker_Ripple.IsEnabled = true;
            }
        }
        /// <summary>
        /// Sets the brightness drag flag that slider_Brighness_Ripple_ValueChanged requires; the
        /// button-up handler below clears it.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Ripple = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Ripple = false;
        }

        /// <summary>
        /// Ripple counterpart of the Wave brightness handler. It applies the same white, black and
        /// grey tests but only toggles IsEnabled and leaves the picker circle's visibility
        /// unchanged.
        /// </summary>
        private void slider_Brighness_Ripple_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Ripple == true)
            {
                double d;
                if (!double.TryParse(ucColorH_Ripple.tbColor.Text, out d))
                    return;

                SetRGBParamsFromHSL(d, slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);
                int i = Convert.ToInt32(d);
                TbRippleHue.Text = Convert.ToString(i);

                // White or black disables both saturation and the picker and returns, so the grey
                // test below only sees greys between the two.
                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) ||
                    (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    return;
                }

                slider_Saturation_Ripple.IsEnabled = true;

                if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                {
                    ucColorPicker_Ripple.IsEnabled = false;
                    return;
                }

                ucColorPicker_Ripple.IsEnabled = true;
            }
        }
        #endregion Event handler

        #region OnCheck_Radiobutton_Ripple

        /// <summary>
        /// Switches the Ripple panel between Single and Random colour mode. It sets iTypeRandom,
        /// and for Random it also resets the shared separate-colour tables before locking the
        /// colour controls.
        /// </summary>
        private void RippleColorLevel_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                Lighting.getInstance().m_bColorPicker = true;
                btnSave.IsEnabled = true;
                // Single re-enables pattern editing, the picker and both sliders, hides the three
                // masks and draws the hue and RGB text in LightGray.
                if (RbtnSingle_Ripple.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    cbColorPattern_Ripple.IsEnabled = true;
                    RectCombox_Mask.Visibility = Visibility.Hidden;
                    sliderColorBar_Ripple_Mask.Visibility = Visibility.Hidden;
                    PatternRippleCanvas_Mask.Visibility = Visibility.Hidden;
                    BtnAdd_Ripple.IsEnabled = true;
                    BtnDel_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    slider_Saturation_Ripple.IsEnabled = true;
                    slider_Brighness_Ripple.IsEnabled = true;
                    TbRippleHue.Foreground = Brushes.LightGray;
                    ucColorR_Ripple.tbColor.Foreground = Brushes.LightGray;
                    ucColorG_Ripple.tbColor.Foreground = Brushes.LightGray;
                    ucColorB_Ripple.tbColor.Foreground = Brushes.LightGray;
                }
                else if (RbtnRandom_Ripple.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                    // m_setting is not indexed by the list selection, so this reset applies to the
                    // one shared object whichever effect is selected. All seven location slots
                    // become 255.
                    m_setting.SeparateLocation_Ripple[0] = 255;
                    m_setting.SeparateLocation_Ripple[1] = 255;
                    m_setting.SeparateLocation_Ripple[2] = 255;
                    m_setting.SeparateLocation_Ripple[3] = 255;
                    m_setting.SeparateLocation_Ripple[4] = 255;
                    m_setting.SeparateLocation_Ripple[5] = 255;
                    m_setting.SeparateLocation_Ripple[6] = 255;
                    // Clears all three channel columns of the seven colour rows, giving 21 zeros
                    // in total.
                    for (int j = 0; j < 3; j++)
                    {
                        m_setting.SeparateColor_Ripple[0, j] = 0;
                        m_setting.SeparateColor_Ripple[1, j] = 0;
                        m_setting.SeparateColor_Ripple[2, j] = 0;
                        m_setting.SeparateColor_Ripple[3, j] = 0;
                        m_setting.SeparateColor_Ripple[4, j] = 0;
                        m_setting.SeparateColor_Ripple[5, j] = 0;
                        m_setting.SeparateColor_Ripple[6, j] = 0;
                    }

                    // Random disables pattern editing, adding and deleting, the picker and both
                    // sliders, shows the masks and dims the text to Gray. Switching back to Single
                    // restores these controls, but the cleared tables are not refilled.
                    cbColorPattern_Ripple.IsEnabled = false;
                    RectCombox_Mask.Visibility = Visibility.Visible;
                    sliderColorBar_Ripple_Mask.Visibility = Visibility.Visible;
                    PatternRippleCanvas_Mask.Visibility = Visibility.Visible;
                    BtnAdd_Ripple.IsEnabled = false;
                    BtnDel_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    slider_Saturation_Ripple.IsEnabled = false;
                    slider_Brighness_Ripple.IsEnabled = false;
                    TbRippleHue.Foreground = Brushes.Gray;
                    ucColorR_Ripple.tbColor.Foreground = Brushes.Gray;
                    ucColorG_Ripple.tbColor.Foreground = Brushes.Gray;
                    ucColorB_Ripple.tbColor.Foreground = Brushes.Gray;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][RippleColorLevel_Checked] Exception: " + ex.Message.ToString());
            }
        }
       
        /// <summary>
        /// Same brightness mapping as the Wave panel, written to byteBrightness of the selected
        /// entry.
        /// </summary>
        private void RippleBrightness_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RBtnRippleBrightness_0.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            }

            if (RBtnRippleBrightness_25.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            }

            if (RBtnRippleBrightness_50.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            }

            if (RBtnRippleBrightness_75.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            }

            if (RBtnRippleBrightness_100.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
            }
        }
        
        /// <summary>
        /// Ripple stores iSpeed 0, 1 and 2 from Slow to Fast, the reverse of the Wave order.
        /// </summary>
        private void RippleSpeed_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RbtnSpeedSlow_Ripple.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 0;
            }
            if (RbtnSpeedMedium_Ripple.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 1;
            }
            if (RbtnSpeedFast_Ripple.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 2;
            }
        }

        
        /// <summary>
        /// Ripple width codes match Wave: 0 Narrow, 1 Medium, 2 Width.
        /// </summary>
        private void RippleWidth_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RbtnWidthNarrow_Ripple.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteWidth = 0;
            }
            if (RbtnWidthMedium_Ripple.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteWidth = 1;
            }
            if (RbtnWidthWidth_Ripple.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteWidth = 2;
            }
        }
       
        #endregion OnCheck_Radiobutton_Ripple

        #endregion RippleEffect

        #region ReactiveEffect
        #region Event handler
        /// <summary>
        /// Reactive counterpart of the Ripple picker click. It uses the Reactive sliders and also
        /// raises m_bReactiveColor before converting.
        /// </summary>
        private void OnMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;
                // Both Reactive picker handlers only set this flag to true; neither handler clears
                // it.
                m_bReactiveColor = true;
                ColorElements hslToRgb = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(hslToRgb.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(hslToRgb.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(hslToRgb.B));
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(hslToRgb.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(hslToRgb.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(hslToRgb.B);

                SetHSLParamsFromRGB(Convert.ToInt32(hslToRgb.R), Convert.ToInt32(hslToRgb.G), Convert.ToInt32(hslToRgb.B));
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnMouseLeftButtonDown_Reactive] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Drag version of the Reactive picker update. It returns at once unless the left button is
        /// held.
        /// </summary>
        private void OnPreviewMouseMove_Reactive(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                m_bUsingPicker = true;
                m_bReactiveColor = true;
                ColorElements hslToRgb = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(hslToRgb.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(hslToRgb.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(hslToRgb.B));
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(hslToRgb.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(hslToRgb.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(hslToRgb.B);

                SetHSLParamsFromRGB(Convert.ToInt32(hslToRgb.R), Convert.ToInt32(hslToRgb.G), Convert.ToInt32(hslToRgb.B));
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnPreviewMouseMove_Reactive] Exception: " + ex.Message.ToString());
            }
        }

        #endregion Event handler
       
        #region OnCheck_RadioButton_Reactive
        /// <summary>
        /// Unlike the other speed handlers, this one tests only the button that raised the event,
        /// so other buttons' states are never read. Short stores 5, Medium 9 and Long 14.
        /// </summary>
        private void OnCheck_RadioButton_Reactive(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Compares by reference against the three DURATION buttons; a sender matching none
                // of them writes nothing.
                if (sender == RbtnSpeedShort_DURATION_Reactive)
                {

                    if (RbtnSpeedShort_DURATION_Reactive.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 5;
                    }
                }
                else if (sender == RbtnSpeedMedium_DURATION_Reactive)
                {
                    if (RbtnSpeedMedium_DURATION_Reactive.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 9;
                    }
                }
                else if (sender == RbtnSpeedLong_DURATION_Reactive)
                {
                    if (RbtnSpeedLong_DURATION_Reactive.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 14;
                    }
                }
                // Runs even when the sender matched no button or was unchecked, so btnSave is
                // enabled for every event that reaches this handler without an exception.
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnCheck_RadioButton_Reactive] Exception: " + ex.Message.ToString());
            }
        }
        #endregion OnCheck_RadioButton_Reactive


        #endregion ReactiveEffect

        #region Private method

        private void OnClick_Reactive(object sender, EventArgs e)
        {
        }

        #endregion Private method
    }
}
