/*
 * Reacts to one of seven colour-bar radio buttons being checked. It copies that button's solid
 * background colour into the red, green and blue bytes of the selected effect's settings, then
 * pushes those bytes into the HSL parameters and the three R, G and B wave controls. The sender is
 * matched against rbbtnColorBar by reference, so each branch touches only row i of the Color
 * table, where i is the button's position in the array. After the branch, the control values
 * decide whether the saturation slider and the colour picker stay usable, and GradientSlider is
 * called last so that it sees the updated values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace MousePad_DALLATEC
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Handles a colour-bar button's Checked event. The explicit cast of sender to RadioButton
        /// throws if another control type is wired to this handler. A RadioButton that is not one
        /// of the seven bar entries falls through every branch: the settings stay untouched, but
        /// the enable logic below still runs on the controls' current values. Every branch indexes
        /// m_settings with lvEffect.SelectedIndex, so an effect must already be selected in
        /// lvEffect before a bar button is checked.
        /// </summary>
        private void OnChecked(object sender, RoutedEventArgs e)
        {
            // Scratch colours, one per bar slot. Only the slot of the matched button is written,
            // and the array is discarded when the handler returns.
            Color[] m_color = new Color[7];
            Brush brush;
            // Slot 0. The six branches below repeat the same steps for slots 1 to 6 and differ
            // only in the row index.
            if ((RadioButton)sender == rbbtnColorBar[0])
            {
                // Reads the colour the button currently shows, which becomes the value stored for
                // this slot.
                brush = rbbtnColorBar[0].Background;
                // Only a SolidColorBrush has a single colour to read. For any other brush, the
                // stored bytes for this slot are kept as they were.
                if (brush is SolidColorBrush)
                {
                    // Color.ToString gives a hex string in #AARRGGBB form, and ColorConverter
                    // parses it back into the same Color. The alpha channel travels along but is
                    // never stored.
                    string strColor = ((SolidColorBrush)(brush)).Color.ToString();

                    m_color[0] = (Color)(System.Windows.Media.ColorConverter.ConvertFromString(strColor));

                    // Column 0 holds red, column 1 green and column 2 blue. For example, a
                    // background of #FFFF8000 stores 255, 128 and 0 in row 0.
                    m_settings[lvEffect.SelectedIndex].Color[0, 0] = Convert.ToByte(m_color[0].R);
                    m_settings[lvEffect.SelectedIndex].Color[0, 1] = Convert.ToByte(m_color[0].G);
                    m_settings[lvEffect.SelectedIndex].Color[0, 2] = Convert.ToByte(m_color[0].B);
                }
                // The flag on the Lighting singleton is raised before the HSL and wave-control
                // updates. It stays raised until it is reset near the end of the handler.
                Lighting.getInstance().m_bColorPicker = true;
                // Passes the stored bytes rather than the brush. A non-solid background therefore
                // still feeds the previously stored colour into the HSL parameters.
                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[0, 0]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[0, 1]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[0, 2]));
                // Rebuilds the button background from the stored bytes as an opaque solid brush.
                // Any gradient or other brush on the button is replaced here, so the next check of
                // this button takes the solid path.
                rbbtnColorBar[0].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 2])));
                // Pushes each channel into its wave control. The checks after the branches read
                // the colour back from these controls, not from m_settings.
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[0, 2]));
            }
            else if ((RadioButton)sender == rbbtnColorBar[1])
            {
                brush = rbbtnColorBar[1].Background;
                if (brush is SolidColorBrush)
                {
                    string strColor = ((SolidColorBrush)(brush)).Color.ToString();

                    m_color[1] = (Color)(System.Windows.Media.ColorConverter.ConvertFromString(strColor));

                    m_settings[lvEffect.SelectedIndex].Color[1, 0] = Convert.ToByte(m_color[1].R);
                    m_settings[lvEffect.SelectedIndex].Color[1, 1] = Convert.ToByte(m_color[1].G);
                    m_settings[lvEffect.SelectedIndex].Color[1, 2] = Convert.ToByte(m_color[1].B);
                }


                Lighting.getInstance().m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[1, 0]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[1, 1]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[1, 2]));
                rbbtnColorBar[1].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 2])));
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[1, 2]));
            }
            else if ((RadioButton)sender == rbbtnColorBar[2])
            {
                brush = rbbtnColorBar[2].Background;
                if (brush is SolidColorBrush)
                {
                    string strColor = ((SolidColorBrush)(brush)).Color.ToString();

                    m_color[2] = (Color)(System.Windows.Media.ColorConverter.ConvertFromString(strColor));

                    m_settings[lvEffect.SelectedIndex].Color[2, 0] = Convert.ToByte(m_color[2].R);
                    m_settings[lvEffect.SelectedIndex].Color[2, 1] = Convert.ToByte(m_color[2].G);
                    m_settings[lvEffect.SelectedIndex].Color[2, 2] = Convert.ToByte(m_color[2].B);
                }
                Lighting.getInstance().m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[2, 0]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[2, 1]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[2, 2]));
                rbbtnColorBar[2].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[2, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[2, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[2, 2])));
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[2, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[2, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[2, 2]));
            }
            else if ((RadioButton)sender == rbbtnColorBar[3])
            {
                brush = rbbtnColorBar[3].Background;
                if (brush is SolidColorBrush)
                {
                    string strColor = ((SolidColorBrush)(brush)).Color.ToString();

                    m_color[3] = (Color)(System.Windows.Media.ColorConverter.ConvertFromString(strColor));

                    m_settings[lvEffect.SelectedIndex].Color[3, 0] = Convert.ToByte(m_color[3].R);
                    m_settings[lvEffect.SelectedIndex].Color[3, 1] = Convert.ToByte(m_color[3].G);
                    m_settings[lvEffect.SelectedIndex].Color[3, 2] = Convert.ToByte(m_color[3].B);
                }
                Lighting.getInstance().m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[3, 0]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[3, 1]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[3, 2]));
                rbbtnColorBar[3].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[3, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[3, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[3, 2])));
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[3, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[3, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[3, 2]));
            }
            else if ((RadioButton)sender == rbbtnColorBar[4])
            {
                brush = rbbtnColorBar[4].Background;
                if (brush is SolidColorBrush)
                {
                    string strColor = ((SolidColorBrush)(brush)).Color.ToString();

                    m_color[4] = (Color)(System.Windows.Media.ColorConverter.ConvertFromString(strColor));

                    m_settings[lvEffect.SelectedIndex].Color[4, 0] = Convert.ToByte(m_color[4].R);
                    m_settings[lvEffect.SelectedIndex].Color[4, 1] = Convert.ToByte(m_color[4].G);
                    m_settings[lvEffect.SelectedIndex].Color[4, 2] = Convert.ToByte(m_color[4].B);
                }
                Lighting.getInstance().m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[4, 0]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[4, 1]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[4, 2]));
                rbbtnColorBar[4].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[4, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[4, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[4, 2])));
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[4, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[4, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[4, 2]));
            }
            else if ((RadioButton)sender == rbbtnColorBar[5])
            {
                brush = rbbtnColorBar[5].Background;
                if (brush is SolidColorBrush)
                {
                    string strColor = ((SolidColorBrush)(brush)).Color.ToString();

                    m_color[5] = (Color)(System.Windows.Media.ColorConverter.ConvertFromString(strColor));

                    m_settings[lvEffect.SelectedIndex].Color[5, 0] = Convert.ToByte(m_color[5].R);
                    m_settings[lvEffect.SelectedIndex].Color[5, 1] = Convert.ToByte(m_color[5].G);
                    m_settings[lvEffect.SelectedIndex].Color[5, 2] = Convert.ToByte(m_color[5].B);
                }
                Lighting.getInstance().m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[5, 0]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[5, 1]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[5, 2]));
                rbbtnColorBar[5].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[5, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[5, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[5, 2])));
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[5, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[5, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[5, 2]));
            }
            else if ((RadioButton)sender == rbbtnColorBar[6])
            {
                brush = rbbtnColorBar[6].Background;
                if (brush is SolidColorBrush)
                {
                    string strColor = ((SolidColorBrush)(brush)).Color.ToString();

                    m_color[6] = (Color)(System.Windows.Media.ColorConverter.ConvertFromString(strColor));

                    m_settings[lvEffect.SelectedIndex].Color[6, 0] = Convert.ToByte(m_color[6].R);
                    m_settings[lvEffect.SelectedIndex].Color[6, 1] = Convert.ToByte(m_color[6].G);
                    m_settings[lvEffect.SelectedIndex].Color[6, 2] = Convert.ToByte(m_color[6].B);
                }
                Lighting.getInstance().m_bColorPicker = true;
                SetHSLParamsFromRGB(Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[6, 0]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[6, 1]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].Color[6, 2]));
                rbbtnColorBar[6].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[6, 0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[6, 1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[6, 2])));
                ucColorR_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[6, 0]));
                ucColorG_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[6, 1]));
                ucColorB_Wave.setValue(Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[6, 2]));
            }

            // Pure white (255,255,255) and pure black (0,0,0) are treated alike: both the
            // saturation slider and the picker are switched off.
            if (
    (ucColorR_Wave.getValue() == 255 &&
    ucColorG_Wave.getValue() == 255 &&
    ucColorB_Wave.getValue() == 255) ||
    (ucColorR_Wave.getValue() == 0 &&
    ucColorG_Wave.getValue() == 0 &&
    ucColorB_Wave.getValue() == 0))
            {
                slider_Saturation_Wave.IsEnabled = false;
                ucColorPicker_Wave.IsEnabled = false;
                // An opacity of 0.3 dims the disabled picker. The enabled path further down
                // restores it to 1.
                ucColorPicker_Wave.Opacity = 0.3;
                Lighting.getInstance().m_bColorPicker = false;
            }
            else
            {
                // Any colour other than pure white or pure black re-enables saturation, even when
                // the picker stays off in the nested test below.
                slider_Saturation_Wave.IsEnabled = true;
                // Equal channels that are neither 0 nor 255, such as 128,128,128, form a grey, so
                // the picker is disabled. A colour such as 255,0,0 fails this test and reaches the
                // enabling branch instead.
                if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                    ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                {
                    // Unlike the white or black case, the saturation slider was already enabled
                    // above and stays enabled for a grey.
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    Lighting.getInstance().m_bColorPicker = false;
                }
                else
                {
                    ucColorPicker_Wave.IsEnabled = true;
                    ucColorPicker_Wave.Opacity = 1d;
                    Lighting.getInstance().m_bColorPicker = true;
                }
            }
            // Whatever the branches above assigned, the flag is false from here on. GradientSlider
            // and any later code therefore see it cleared.
            Lighting.getInstance().m_bColorPicker = false;
            // Runs last, after the wave controls hold the new channel values and the enable states
            // are settled.
            GradientSlider();
        }
    }
}
