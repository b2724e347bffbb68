/*
 * Event handlers behind the color-cycle and reactive lighting settings of a WPF lighting control.
 * They keep a color-picker triangle and three numeric R/G/B boxes in step, and write the chosen
 * color into shared state: the LastColorCycleColor arrays and button backgrounds for each checked
 * color-cycle slot, or the LastReactiveColor fields and R1_color. Typed values are checked against
 * the picker's triangle and rolled back to the last accepted values held in the m_iLas…/m_iLast…
 * fields. The m_bUsing…ColorPicker flags are raised while the picker itself pushes values into the
 * boxes, so the text handlers return early instead of validating again. The reactive saturation
 * and brightness sliders recompute RGB only while dragged with the left button, and they disable
 * the picker for gray, white or black results.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using System.Management;
using System.Security.Cryptography;

namespace Spatha
{
    /// <summary>
    /// Lighting.xaml 的交互逻辑
    /// </summary>
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The wired brightness choice for color cycle only enables Save. It stores no brightness
        /// value itself, and the try/catch only logs to the debugger.
        /// </summary>
        private void ColorCycleBrightness_Wire_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][ColorCycleBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Same as the wired handler, and it uses the same log tag, so both write identical debug
        /// lines.
        /// </summary>
        private void ColorCycleBrightness_Wireless_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][ColorCycleBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Validates R/G/B typed into the color-cycle boxes and applies the result to every checked
        /// slot. Values the picker triangle cannot show are rolled back to the last accepted
        /// triple.
        /// </summary>
        private void ColorCycleColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // The flag is true only while a picker handler is writing the boxes. Returning
                // here keeps picker-driven updates from being validated and applied a second time.
                if (m_bUsingColorCycleColorPicker) return;
                // If any channel is negative, all three boxes are reset to the last accepted
                // values. The triangle test below then runs on those restored values.
                if (UcColorCycleColorR.getValue() < 0 || UcColorCycleColorG.getValue() < 0 || UcColorCycleColorB.getValue() < 0)
                {
                    UcColorCycleColorR.setValue(m_iLasColorCycleColorR);
                    UcColorCycleColorG.setValue(m_iLasColorCycleColorG);
                    UcColorCycleColorB.setValue(m_iLasColorCycleColorB);
                }

                // The returned point is in picker coordinates: X is compared against bounds that
                // depend on Y, and Y is compared against the triangle grid height.
                Point pt = UcColorCycleColorPicker.RGBtoHSL((double)UcColorCycleColorR.getValue(), (double)UcColorCycleColorG.getValue(), (double)UcColorCycleColorB.getValue());
                // The horizontal bounds widen as Y grows. At Y = 0 both bounds round to 47, so X
                // must be exactly 47. At Y = 10 the lower bound is round(71.4 / 1.732) = 41 and
                // the upper is round(91.404 / 1.732) = 53, so X may be 41 to 53.
                if ((pt.X >= Math.Round((81.4 - pt.Y) / 1.732, 0)) && (pt.X <= Math.Round((pt.Y + 81.404) / 1.732, 0)) && (pt.Y >= 0) && (pt.Y <= UcColorCycleColorPicker.TriangleGrid.Height))
                {
                    // Inside the triangle, the typed triple becomes the new last accepted color
                    // used for later rollbacks.
                    m_iLasColorCycleColorR = UcColorCycleColorR.getValue();
                    m_iLasColorCycleColorG = UcColorCycleColorG.getValue();
                    m_iLasColorCycleColorB = UcColorCycleColorB.getValue();
                }
                else
                {
                    // Outside the triangle, when the R box has bDoNotTriggerTextChange set, the
                    // handler returns without reverting the boxes or applying any color.
                    if (UcColorCycleColorR.bDoNotTriggerTextChange) return;
                    UcColorCycleColorR.setValue(m_iLasColorCycleColorR);
                    UcColorCycleColorG.setValue(m_iLasColorCycleColorG);
                    UcColorCycleColorB.setValue(m_iLasColorCycleColorB);
                }
                // The last accepted values, not the raw box contents, are applied. Convert.ToByte
                // throws OverflowException for anything outside 0–255, and the catch below only
                // logs it.
                ColorCycleCustomSetting(Convert.ToByte(m_iLasColorCycleColorR), Convert.ToByte(m_iLasColorCycleColorG), Convert.ToByte(m_iLasColorCycleColorB));
            }
            catch (Exception ex)
            {
                // Failures here are logged under the BreathingColorNumUpDown_TextChanged tag, not
                // a ColorCycle one.
                OutputDebugString("[Spatha][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// A click on the picker converts its current position to RGB, copies it into the three
        /// boxes and applies it to the checked color-cycle slots.
        /// </summary>
        private void ColorCycleColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Raising the flag before setValue makes any TextChanged raised by these writes
                // return early, so picker colors are not rechecked against the triangle.
                m_bUsingColorCycleColorPicker = true;
                // This overload takes no saturation or brightness arguments, unlike the reactive
                // picker, which passes its two slider values.
                ColorElements ce = UcColorCycleColorPicker.HSLtoRGB();
                UcColorCycleColorR.setValue(Convert.ToInt32(ce.R));
                UcColorCycleColorG.setValue(Convert.ToInt32(ce.G));
                UcColorCycleColorB.setValue(Convert.ToInt32(ce.B));
                ColorCycleCustomSetting(Convert.ToByte(ce.R), Convert.ToByte(ce.G), Convert.ToByte(ce.B));
                // Cleared only after the color is applied. If an exception occurs earlier, control
                // jumps to the catch without reaching this line.
                m_bUsingColorCycleColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Dragging with the left button held repeats the click behavior, so the slots update
        /// continuously while the marker moves.
        /// </summary>
        private void ColorCycleColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Save is enabled before the button check, so merely moving the mouse over the
                // picker enables Save even when nothing changes.
                BtnSave.IsEnabled = true;
                // Moves without the left button pressed stop here and change no color.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                m_bUsingColorCycleColorPicker = true;
                ColorElements ce = UcColorCycleColorPicker.HSLtoRGB();
                UcColorCycleColorR.setValue(Convert.ToInt32(ce.R));
                UcColorCycleColorG.setValue(Convert.ToInt32(ce.G));
                UcColorCycleColorB.setValue(Convert.ToInt32(ce.B));
                ColorCycleCustomSetting(Convert.ToByte(ce.R), Convert.ToByte(ce.G), Convert.ToByte(ce.B));
                m_bUsingColorCycleColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Fills all twelve color-cycle slots with fixed colors, paints each slot button with its
        /// color, and rebuilds the preview gradient from the same arrays.
        /// </summary>
        private void ColorCycleDefaultSetting()
        {
            LastColorCycleColor_R[0] = 255;
            LastColorCycleColor_G[0] = 0;
            LastColorCycleColor_B[0] = 0;
            // The alpha is fixed at 255, so slot buttons are always fully opaque.
            C1_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, LastColorCycleColor_R[0], LastColorCycleColor_G[0], LastColorCycleColor_B[0]));

            LastColorCycleColor_R[1] = 255;
            LastColorCycleColor_G[1] = 0;
            LastColorCycleColor_B[1] = 159;
            C2_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, LastColorCycleColor_R[1], LastColorCycleColor_G[1], LastColorCycleColor_B[1]));

            LastColorCycleColor_R[2] = 225;
            LastColorCycleColor_G[2] = 0;
            LastColorCycleColor_B[2] = 255;
            C3_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, LastColorCycleColor_R[2], LastColorCycleColor_G[2], LastColorCycleColor_B[2]));

            LastColorCycleColor_R[3] = 76;
            LastColorCycleColor_G[3] = 0;
            LastColorCycleColor_B[3] = 255;
            C4_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, LastColorCycleColor_R[3], LastColorCycleColor_G[3], LastColorCycleColor_B[3]));

            LastColorCycleColor_R[4] = 0;
            LastColorCycleColor_G[4] = 34;
            LastColorCycleColor_B[4] = 255;
            C5_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, LastColorCycleColor_R[4], LastColorCycleColor_G[4], LastColorCycleColor_B[4]));

            LastColorCycleColor_R[5] = 0;
            LastColorCycleColor_G[5] = 202;
            LastColorCycleColor_B[5] = 255;
            C6_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, LastColorCycleColor_R[5], LastColorCycleColor_G[5], LastColorCycleColor_B[5]));

            LastColorCycleColor_R[6] = 0;
            LastColorCycleColor_G[6] = 255;
            LastColorCycleColor_B[6] = 197;
            C7_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, LastColorCycleColor_R[6], LastColorCycleColor_G[6], LastColorCycleColor_B[6]));

            LastColorCycleColor_R[7] = 0;
            LastColorCycleColor_G[7] = 255;
            LastColorCycleColor_B[7] = 47;
            C8_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, LastColorCycleColor_R[7], LastColorCycleColor_G[7], LastColorCycleColor_B[7]));

            LastColorCycleColor_R[8] = 61;
            LastColorCycleColor_G[8] = 255;
            LastColorCycleColor_B[8] = 0;
            C9_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, LastColorCycleColor_R[8], LastColorCycleColor_G[8], LastColorCycleColor_B[8]));

            LastColorCycleColor_R[9] = 219;
            LastColorCycleColor_G[9] = 255;
            LastColorCycleColor_B[9] = 0;
            C10_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, LastColorCycleColor_R[9], LastColorCycleColor_G[9], LastColorCycleColor_B[9]));

            LastColorCycleColor_R[10] = 255;
            LastColorCycleColor_G[10] = 170;
            LastColorCycleColor_B[10] = 0;
            C11_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, LastColorCycleColor_R[10], LastColorCycleColor_G[10], LastColorCycleColor_B[10]));

            LastColorCycleColor_R[11] = 255;
            LastColorCycleColor_G[11] = 6;
            LastColorCycleColor_B[11] = 0;
            C12_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, LastColorCycleColor_R[11], LastColorCycleColor_G[11], LastColorCycleColor_B[11]));

            // The gradient runs horizontally from left (0,0) to right (1,0) across rect.
            LinearGradientBrush hsvGradientBrush = new LinearGradientBrush();
            hsvGradientBrush.StartPoint = new Point(0, 0);
            hsvGradientBrush.EndPoint = new Point(1, 0);
            // Stops are placed at i × 0.09, giving offsets 0, 0.09, … 0.99. Slot 12 sits at 0.99,
            // so its color also fills the last 1% of the rectangle.
            for (int i = 0; i < 12; i++) hsvGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(LastColorCycleColor_R[i], LastColorCycleColor_G[i], LastColorCycleColor_B[i]), i * 0.09));
            rect.Fill = hsvGradientBrush;
        }
        /// <summary>
        /// Writes one RGB triple into every slot whose radio button is checked and repaints that
        /// button. If no slot is checked, nothing changes.
        /// </summary>
        private void ColorCycleCustomSetting(byte rValue, byte gValue, byte bValue)
        {
            // IsChecked is a nullable bool; comparing with true treats null (indeterminate) the
            // same as unchecked.
            if (C1_color.IsChecked == true)
            {
                LastColorCycleColor_R[0] = rValue;
                LastColorCycleColor_G[0] = gValue;
                LastColorCycleColor_B[0] = bValue;
                C1_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
            }

            if (C2_color.IsChecked == true)
            {
                LastColorCycleColor_R[1] = rValue;
                LastColorCycleColor_G[1] = gValue;
                LastColorCycleColor_B[1] = bValue;
                C2_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
            }

            if (C3_color.IsChecked == true)
            {
                LastColorCycleColor_R[2] = rValue;
                LastColorCycleColor_G[2] = gValue;
                LastColorCycleColor_B[2] = bValue;
                C3_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
            }

            if (C4_color.IsChecked == true)
            {
                LastColorCycleColor_R[3] = rValue;
                LastColorCycleColor_G[3] = gValue;
                LastColorCycleColor_B[3] = bValue;
                C4_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
            }

            if (C5_color.IsChecked == true)
            {
                LastColorCycleColor_R[4] = rValue;
                LastColorCycleColor_G[4] = gValue;
                LastColorCycleColor_B[4] = bValue;
                C5_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
            }

            if (C6_color.IsChecked == true)
            {
                LastColorCycleColor_R[5] = rValue;
                LastColorCycleColor_G[5] = gValue;
                LastColorCycleColor_B[5] = bValue;
                C6_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
            }

            if (C7_color.IsChecked == true)
            {
                LastColorCycleColor_R[6] = rValue;
                LastColorCycleColor_G[6] = gValue;
                LastColorCycleColor_B[6] = bValue;
                C7_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
            }

            if (C8_color.IsChecked == true)
            {
                LastColorCycleColor_R[7] = rValue;
                LastColorCycleColor_G[7] = gValue;
                LastColorCycleColor_B[7] = bValue;
                C8_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
            }

            if (C9_color.IsChecked == true)
            {
                LastColorCycleColor_R[8] = rValue;
                LastColorCycleColor_G[8] = gValue;
                LastColorCycleColor_B[8] = bValue;
                C9_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
            }

            if (C10_color.IsChecked == true)
            {
                LastColorCycleColor_R[9] = rValue;
                LastColorCycleColor_G[9] = gValue;
                LastColorCycleColor_B[9] = bValue;
                C10_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
            }

            if (C11_color.IsChecked == true)
            {
                LastColorCycleColor_R[10] = rValue;
                LastColorCycleColor_G[10] = gValue;
                LastColorCycleColor_B[10] = bValue;
                C11_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
            }

            if (C12_color.IsChecked == true)
            {
                LastColorCycleColor_R[11] = rValue;
                LastColorCycleColor_G[11] = gValue;
                LastColorCycleColor_B[11] = bValue;
                C12_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
            }
        }
        /// <summary>
        /// Hides all twelve of C1–C12, then shows only the one paired with the radio button that
        /// raised the event. A sender matching none leaves all twelve hidden.
        /// </summary>
        private void ColorMode_Select(object sender, RoutedEventArgs e)
        {
            C1.Visibility = System.Windows.Visibility.Hidden;
            C2.Visibility = System.Windows.Visibility.Hidden;
            C3.Visibility = System.Windows.Visibility.Hidden;
            C4.Visibility = System.Windows.Visibility.Hidden;
            C5.Visibility = System.Windows.Visibility.Hidden;
            C6.Visibility = System.Windows.Visibility.Hidden;
            C7.Visibility = System.Windows.Visibility.Hidden;
            C8.Visibility = System.Windows.Visibility.Hidden;
            C9.Visibility = System.Windows.Visibility.Hidden;
            C10.Visibility = System.Windows.Visibility.Hidden;
            C11.Visibility = System.Windows.Visibility.Hidden;
            C12.Visibility = System.Windows.Visibility.Hidden;
            // The cast throws InvalidCastException if the sender is not a RadioButton. There is no
            // try/catch in this handler.
            if ((RadioButton)sender == C1_color) C1.Visibility = System.Windows.Visibility.Visible;
            if ((RadioButton)sender == C2_color) C2.Visibility = System.Windows.Visibility.Visible;
            if ((RadioButton)sender == C3_color) C3.Visibility = System.Windows.Visibility.Visible;
            if ((RadioButton)sender == C4_color) C4.Visibility = System.Windows.Visibility.Visible;
            if ((RadioButton)sender == C5_color) C5.Visibility = System.Windows.Visibility.Visible;
            if ((RadioButton)sender == C6_color) C6.Visibility = System.Windows.Visibility.Visible;
            if ((RadioButton)sender == C7_color) C7.Visibility = System.Windows.Visibility.Visible;
            if ((RadioButton)sender == C8_color) C8.Visibility = System.Windows.Visibility.Visible;
            if ((RadioButton)sender == C9_color) C9.Visibility = System.Windows.Visibility.Visible;
            if ((RadioButton)sender == C10_color) C10.Visibility = System.Windows.Visibility.Visible;
            if ((RadioButton)sender == C11_color) C11.Visibility = System.Windows.Visibility.Visible;
            if ((RadioButton)sender == C12_color) C12.Visibility = System.Windows.Visibility.Visible;
        }
        /// <summary>
        /// Only enables Save for the wired brightness choice of the random mode. Its log tag names
        /// WaveBrightness.
        /// </summary>
        private void RandomBrightness_Wire_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][WaveBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Wireless counterpart of the random brightness handler, with the same WaveBrightness log
        /// tag.
        /// </summary>
        private void RandomBrightness_Wireless_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][WaveBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Only enables Save for the wired brightness choice of the power mode. Its log tag names
        /// CometBrightness.
        /// </summary>
        private void PowerBrightness_Wire_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][CometBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Wireless counterpart of the power brightness handler, with the same CometBrightness log
        /// tag.
        /// </summary>
        private void PowerBrightness_Wireless_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][CometBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Only enables Save for the wired reactive brightness choice.
        /// </summary>
        private void ReactiveBrightness_Wire_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][ReactiveBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Wireless counterpart of the reactive brightness handler, logging under the same tag.
        /// </summary>
        private void ReactiveBrightness_Wireless_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][ReactiveBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Stores the single reactive color and paints R1_color with it at full opacity. Unlike the
        /// color-cycle path, no checked state is consulted.
        /// </summary>
        private void ReactiveSetColor(byte rValue, byte gValue, byte bValue)
        {
            LastReactiveColor_R = rValue;
            LastReactiveColor_G = gValue;
            LastReactiveColor_B = bValue;
            R1_color.Background = new SolidColorBrush(Color.FromArgb((byte)255, rValue, gValue, bValue));
        }
        /// <summary>
        /// Mirrors the color-cycle text handler for the reactive boxes. It uses its own flag and
        /// last-accepted fields, and ReactiveSetColor as the sink.
        /// </summary>
        private void ReactiveColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (m_bUsingReactiveColorPicker) return;
                if (UcReactiveColorR.getValue() < 0 || UcReactiveColorG.getValue() < 0 || UcReactiveColorB.getValue() < 0)
                {
                    UcReactiveColorR.setValue(m_iLastReactiveColorR);
                    UcReactiveColorG.setValue(m_iLastReactiveColorG);
                    UcReactiveColorB.setValue(m_iLastReactiveColorB);
                }

                Point pt = UcReactiveColorPicker.RGBtoHSL((double)UcReactiveColorR.getValue(), (double)UcReactiveColorG.getValue(), (double)UcReactiveColorB.getValue());
                // Same triangle bounds as the color-cycle check. At Y = 10, for example, X must
                // lie between 41 and 53.
                if ((pt.X >= Math.Round((81.4 - pt.Y) / 1.732, 0)) && (pt.X <= Math.Round((pt.Y + 81.404) / 1.732, 0)) && (pt.Y >= 0) && (pt.Y <= UcReactiveColorPicker.TriangleGrid.Height))
                {
                    m_iLastReactiveColorR = UcReactiveColorR.getValue();
                    m_iLastReactiveColorG = UcReactiveColorG.getValue();
                    m_iLastReactiveColorB = UcReactiveColorB.getValue();
                }
                else
                {
                    // Out-of-triangle values are neither reverted nor applied while the R box has
                    // bDoNotTriggerTextChange set.
                    if (UcReactiveColorR.bDoNotTriggerTextChange) return;
                    UcReactiveColorR.setValue(m_iLastReactiveColorR);
                    UcReactiveColorG.setValue(m_iLastReactiveColorG);
                    UcReactiveColorB.setValue(m_iLastReactiveColorB);
                }
                // Convert.ToByte throws for values outside 0–255; the catch only logs it, and no
                // color is applied.
                ReactiveSetColor(Convert.ToByte(m_iLastReactiveColorR), Convert.ToByte(m_iLastReactiveColorG), Convert.ToByte(m_iLastReactiveColorB));
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][ReactiveColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// A reactive picker click reads the current saturation and brightness slider values, so
        /// the resulting RGB depends on both sliders as well as the marker position.
        /// </summary>
        private void ReactiveColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingReactiveColorPicker = true;
                ColorElements ce = UcReactiveColorPicker.HSLtoRGB((double)slider_S_Reactive.Value, (double)slider_B_Reactive.Value);
                UcReactiveColorR.setValue(Convert.ToInt32(ce.R));
                UcReactiveColorG.setValue(Convert.ToInt32(ce.G));
                UcReactiveColorB.setValue(Convert.ToInt32(ce.B));
                ReactiveSetColor(Convert.ToByte(ce.R), Convert.ToByte(ce.G), Convert.ToByte(ce.B));
                // After the color is applied, SetHSLParamsFromRGB receives the same triple. It is
                // called while the picker flag is still raised.
                SetHSLParamsFromRGB(Convert.ToByte(ce.R), Convert.ToByte(ce.G), Convert.ToByte(ce.B));
                m_bUsingReactiveColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][ReactiveColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Drag version of the reactive click. Like the color-cycle one, it enables Save before
        /// checking the mouse button.
        /// </summary>
        private void ReactiveColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                m_bUsingReactiveColorPicker = true;
                ColorElements ce = UcReactiveColorPicker.HSLtoRGB((double)slider_S_Reactive.Value, (double)slider_B_Reactive.Value);
                UcReactiveColorR.setValue(Convert.ToInt32(ce.R));
                UcReactiveColorG.setValue(Convert.ToInt32(ce.G));
                UcReactiveColorB.setValue(Convert.ToInt32(ce.B));
                ReactiveSetColor(Convert.ToByte(ce.R), Convert.ToByte(ce.G), Convert.ToByte(ce.B));
                SetHSLParamsFromRGB(Convert.ToByte(ce.R), Convert.ToByte(ce.G), Convert.ToByte(ce.B));
                m_bUsingReactiveColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][ReactiveColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Releasing the left button ends a saturation drag, so later value changes stop
        /// recomputing RGB.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = false;
        }
        /// <summary>
        /// Pressing the left button on the saturation slider starts a drag. The ValueChanged
        /// handler acts only while this flag is true.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = true;
        }
        /// <summary>
        /// Recomputes the reactive RGB from hue, saturation and brightness, but only during a mouse
        /// drag. Other value changes just clear m_bColorPicker.
        /// </summary>
        private void slider_S_ValueChanged_Reactive(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // m_bColorPicker is cleared on every value change, whether or not the slider is being
            // dragged.
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Reactive)
            {
                double hue;
                // The hue comes from the text of ucColorH_Reactive. If it does not parse as a
                // double, the handler stops before touching RGB or Save.
                if (!double.TryParse(ucColorH_Reactive.tbColor.Text, out hue))
                    return;
                SetRGBParamsFromHSL(hue, slider_S_Reactive.Value, slider_B_Reactive.Value);
                // Convert.ToInt32 rounds to nearest, with halves going to the even number: 12.5
                // shows as 12 and 13.5 as 14.
                int currentHue = Convert.ToInt32(hue);
                TbReactiveHue.Text = Convert.ToString(currentHue);
                GradientSlider();
                // Reads the boxes after SetRGBParamsFromHSL. When R = G = B (a gray such as
                // 128,128,128), the picker is disabled and its marker hidden.
                if (UcReactiveColorR.getValue() == UcReactiveColorG.getValue() && UcReactiveColorG.getValue() == UcReactiveColorB.getValue())
                {
                    UcReactiveColorPicker.IsEnabled = false;
                    UcReactiveColorPicker.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    UcReactiveColorPicker.IsEnabled = true;
                    UcReactiveColorPicker.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                }
                BtnSave.IsEnabled = true;
            }
        }
        /// <summary>
        /// Releasing the left button ends a brightness drag.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = false;
        }
        /// <summary>
        /// Pressing the left button on the brightness slider arms recomputation in its ValueChanged
        /// handler.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = true;
        }
        /// <summary>
        /// Same drag-gated recomputation as the saturation slider. It also locks the saturation
        /// slider when the result is pure white or black.
        /// </summary>
        private void slider_B_ValueChanged_Reactive(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Reactive)
            {
                double hue;
                if (!double.TryParse(ucColorH_Reactive.tbColor.Text, out hue))
                    return;
                SetRGBParamsFromHSL(hue, slider_S_Reactive.Value, slider_B_Reactive.Value);
                int currentHue = Convert.ToInt32(hue);
                TbReactiveHue.Text = Convert.ToString(currentHue);
                GradientSlider();
                // At 255,255,255 or 0,0,0, saturation cannot change the color, so both the
                // saturation slider and the picker are disabled.
                if ((UcReactiveColorR.getValue() == 255 && UcReactiveColorG.getValue() == 255 && UcReactiveColorB.getValue() == 255) || (UcReactiveColorR.getValue() == 0 && UcReactiveColorG.getValue() == 0 && UcReactiveColorB.getValue() == 0))
                {
                    slider_S_Reactive.IsEnabled = false;
                    UcReactiveColorPicker.IsEnabled = false;
                    UcReactiveColorPicker.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    // Any other result re-enables saturation. The picker stays disabled for
                    // remaining grays, where R = G = B but the values are neither 0 nor 255.
                    slider_S_Reactive.IsEnabled = true;
                    if (UcReactiveColorR.getValue() == UcReactiveColorG.getValue() && UcReactiveColorG.getValue() == UcReactiveColorB.getValue())
                    {
                        UcReactiveColorPicker.IsEnabled = false;
                        UcReactiveColorPicker.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        UcReactiveColorPicker.IsEnabled = true;
                        UcReactiveColorPicker.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                // Save is enabled only when a drag actually recomputed the color. Parse failures
                // and non-drag changes leave it as it was.
                BtnSave.IsEnabled = true;
            }
        }
    }
}
