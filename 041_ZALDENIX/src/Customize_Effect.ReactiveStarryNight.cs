/*
 * Edits the colors and options of two lighting effects, Reactive and StarryNight, for the effect
 * selected in lvEffect; every value read or written is indexed by lvEffect.SelectedIndex in
 * m_settings and in the per-effect arrays. For Reactive, typed RGB values are checked in
 * OnTextChanged_Reactive, and the last accepted color is copied into the settings slot that the
 * Single/Double radio buttons select. The saturation and brightness slider handlers recompute RGB
 * only while their mouse-down flags are set. The radio handlers pick random, single or double
 * mode, load a stored slot color back into the controls, and map brightness and duration choices
 * to byte and speed values. For StarryNight, pressing or dragging on the picker turns its HSL
 * position into RGB and stores it as the sky (background) or stars color.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ZALDENIX
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Checks the RGB values after each text edit and keeps m_iLastColorR/G/B_Reactive as the
        /// last accepted color; those three fields are the only source copied into the settings
        /// arrays below. Any exception is caught and only logged, so a failed edit leaves settings
        /// unchanged from that point on.
        /// </summary>
        private void OnTextChanged_Reactive(object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {                
                // Called before any validation, so it runs even when the new values are then
                // rejected.
                GradientSlider();
                // A negative value in any one channel rolls back all three channels together, so
                // the three channels always come from the same accepted color. The restored values
                // still pass through the triangle check below.
                if (ucColorR_Reactive.getValue() < 0 || ucColorG_Reactive.getValue() < 0 || ucColorB_Reactive.getValue() < 0)
                {
                    ucColorR_Reactive.setValue(m_iLastColorR_Reactive);
                    ucColorG_Reactive.setValue(m_iLastColorG_Reactive);
                    ucColorB_Reactive.setValue(m_iLastColorB_Reactive);
                }

                // The color is converted to a picker position with RGBtoHSL, and it is accepted
                // only if that position's Y lies within the height of the picker's TriangleGrid.
                // An accepted color becomes the new last-good color; a rejected one is replaced by
                // the previous last-good color.
                if (ucColorPicker_Reactive.RGBtoHSL(Convert.ToDouble(ucColorR_Reactive.getValue()), Convert.ToDouble(ucColorG_Reactive.getValue()), Convert.ToDouble(ucColorB_Reactive.getValue())).Y <= ucColorPicker_Reactive.TriangleGrid.Height)
                {
                    m_iLastColorR_Reactive = ucColorR_Reactive.getValue();
                    m_iLastColorG_Reactive = ucColorG_Reactive.getValue();
                    m_iLastColorB_Reactive = ucColorB_Reactive.getValue();
                }
                else
                {
                    // When the R box has bDoNotTriggerTextChange set, the handler returns at once:
                    // nothing is restored, nothing is saved, and Save is not enabled.
                    if (ucColorR_Reactive.bDoNotTriggerTextChange == true)
                       return;

                    ucColorR_Reactive.setValue(m_iLastColorR_Reactive);
                    ucColorG_Reactive.setValue(m_iLastColorG_Reactive);
                    ucColorB_Reactive.setValue(m_iLastColorB_Reactive);
                }

                // save color data
                if(m_bReactiveColor == true)
                {
                    // IsChecked is a nullable bool, and the explicit cast throws if it is null;
                    // here the catch below would log that.
                    if ((bool)RbtnSingle_Reactive.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0] = m_iLastColorR_Reactive;
                        m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1] = m_iLastColorG_Reactive;
                        m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2] = m_iLastColorB_Reactive;
                        ((Rectangle)RbtnSingleColor_Reactive.Template.FindName("Rect", RbtnSingleColor_Reactive)).Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Reactive), Convert.ToByte(m_iLastColorG_Reactive), Convert.ToByte(m_iLastColorB_Reactive)));
                    }
                    // This check does not depend on the Single check above. If both were checked,
                    // both slots would be written.
                    if ((bool)RbtnDouble_Reactive.IsChecked == true)
                    {
                        // Slot 01 takes precedence: slot 02 is written only when slot 01 is not
                        // checked.
                        if ((bool)RbtnDoubleColor01_Reactive.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0] = m_iLastColorR_Reactive;
                            m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1] = m_iLastColorG_Reactive;
                            m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2] = m_iLastColorB_Reactive;
                            ((Rectangle)RbtnDoubleColor01_Reactive.Template.FindName("Rect", RbtnDoubleColor01_Reactive)).Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Reactive), Convert.ToByte(m_iLastColorG_Reactive), Convert.ToByte(m_iLastColorB_Reactive)));
                        }
                        else if ((bool)RbtnDoubleColor02_Reactive.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0] = m_iLastColorR_Reactive;
                            m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1] = m_iLastColorG_Reactive;
                            m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2] = m_iLastColorB_Reactive;
                            ((Rectangle)RbtnDoubleColor02_Reactive.Template.FindName("Rect", RbtnDoubleColor02_Reactive)).Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Reactive), Convert.ToByte(m_iLastColorG_Reactive), Convert.ToByte(m_iLastColorB_Reactive)));
                        }
                    }
                }

                // enable save button
                btnSave.IsEnabled = true;
            }
            catch (System.Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnTextChanged_Reactive] Exception: " + ex.Message.ToString());
            }     
        }
        /// <summary>
        /// Marks the start of a user drag on the saturation slider.
        /// slider_Saturation_Reactive_ValueChanged recomputes RGB only while this flag is true.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = true;
        }
        /// <summary>
        /// Clearing the flag on release means later Value changes, including ones set from code, no
        /// longer recompute RGB.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = false;
        }
        /// <summary>
        /// Every Value change clears the shared picker flag on the Lighting singleton and arms
        /// m_bReactiveColor, even when no drag is in progress. Only during a drag does it rebuild
        /// RGB from hue, saturation and brightness.
        /// </summary>
        private void slider_Saturation_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The radio Checked handlers set this shared flag to true; the slider handlers set it
            // to false.
            Lighting.getInstance().m_bColorPicker = false;
            m_bReactiveColor = true;

            if (m_sliderS_LMouseDown_Reactive == true)
            {
                GradientSlider();
                double dHue;
                // Hue is read from the H text box. If the text does not parse as a double, the
                // handler stops before any RGB is set.
                if (!double.TryParse(ucColorH_Reactive.tbColor.Text, out dHue))
                    return;
                SetRGBParamsFromHSL(dHue, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);

                // Convert.ToInt32 on a double rounds to the nearest whole number, with ties going
                // to the even number. For example, 120.5 gives 120 and 121.5 gives 122.
                int iHue = Convert.ToInt32(dHue);
                TbReactiveHue.Text = Convert.ToString(iHue);
                // Equal channels mean a gray with no hue, so the picker is disabled and its marker
                // hidden. For example, 128,128,128 disables it, while 128,128,129 enables it
                // again.
                if (ucColorR_Reactive.getValue() == ucColorB_Reactive.getValue() && ucColorB_Reactive.getValue() == ucColorG_Reactive.getValue())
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
        }
        /// <summary>
        /// Brightness counterpart of the saturation drag flag;
        /// slider_Brighness_Reactive_ValueChanged acts only while it is set.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = true;
        }
        private void slider_B_PreviewMouseLeftButtonUp_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = false;
        }
        /// <summary>
        /// Works like the saturation handler. It also disables the saturation slider when
        /// brightness reaches pure white or pure black.
        /// </summary>
        private void slider_Brighness_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            m_bReactiveColor = true;

            // Unlike the saturation handler, this path does not call GradientSlider before
            // rebuilding RGB.
            if (m_sliderB_LMouseDown_Reactive == true)
            {
                double dHue;
                if (!double.TryParse(ucColorH_Reactive.tbColor.Text, out dHue))
                    return;
                SetRGBParamsFromHSL(dHue, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);

                int iHue = Convert.ToInt32(dHue);
                TbReactiveHue.Text = Convert.ToString(iHue);
                // Pure white (255,255,255) and pure black (0,0,0) have no meaningful saturation,
                // so the saturation slider is disabled along with the picker.
                if ((ucColorR_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255) || (ucColorR_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0))
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Reactive.IsEnabled = true;

                    // For the other grays, such as 60,60,60, the saturation slider stays usable,
                    // but the picker is disabled because there is no hue to show.
                    if (ucColorR_Reactive.getValue() == ucColorB_Reactive.getValue() && ucColorB_Reactive.getValue() == ucColorG_Reactive.getValue())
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
            }
        }
        /// <summary>
        /// Applies the selected Reactive color mode. The Random check comes first, then Double,
        /// then Single, so the first checked button wins. The mode's flags are written to the
        /// current effect's settings, and the color controls are enabled or greyed out to match.
        /// </summary>
        private void ReactiveColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Lighting.getInstance().m_bColorPicker = true;
                btnSave.IsEnabled = true;
                if ((bool)RbtnRandom_Reactive.IsChecked == true)
                {
                    // Random mode sets iTypeRandom to 1 and leaves byteSingleDouble at its
                    // previous value. It unchecks the color-slot buttons, so
                    // OnTextChanged_Reactive has no slot to write to.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1; ;
                    RbtnDoubleColor01_Reactive.IsChecked = false;
                    RbtnDoubleColor02_Reactive.IsChecked = false;
                    RbtnSingle_Reactive.IsChecked = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    slider_Brighness_Reactive.IsEnabled = false;
                    slider_Saturation_Reactive.IsEnabled = false;
                    TbReactiveHue.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorR_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorG_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorB_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                }
                else if ((bool)RbtnDouble_Reactive.IsChecked == true)
                {
                    // Checking slot 01 makes it the target that OnTextChanged_Reactive writes to
                    // in double mode.
                    RbtnDoubleColor01_Reactive.IsChecked = true;
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    // byteSingleDouble is 1 for double mode and 0 for single mode (set in the
                    // Single branch below).
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 1;
                    ucColorPicker_Reactive.IsEnabled = true;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    slider_Brighness_Reactive.IsEnabled = true;
                    slider_Saturation_Reactive.IsEnabled = true;
                    TbReactiveHue.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorR_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorG_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorB_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                }
                else if ((bool)RbtnSingle_Reactive.IsChecked == true)
                {
                    RbtnSingleColor_Reactive.IsChecked = true;
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 0;
                    ucColorPicker_Reactive.IsEnabled = true;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    slider_Brighness_Reactive.IsEnabled = true;
                    slider_Saturation_Reactive.IsEnabled = true;
                    TbReactiveHue.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorR_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorG_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorB_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                }
            }
            catch (System.Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][ReactiveColorLevel_Checked] Exception: " + ex.Message.ToString());
            }                
        }
        /// <summary>
        /// Loads the stored color of the selected slot into the current effect's R/G/B controls,
        /// the HSL fields and the slot's swatch. Single and Double01 both go to row 1 of
        /// iCEColorLevel1; Double02 goes to iCEColorLevel2. It has no try/catch, unlike the
        /// handlers around it.
        /// </summary>
        private void ReactiveDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            Lighting.getInstance().m_bColorPicker = true;
            // Stops OnTextChanged_Reactive from saving while the stored color is pushed into the
            // controls. Saving resumes once a slider handler sets the flag back to true.
            m_bReactiveColor = false;
            btnSave.IsEnabled = true;
            // Runs before the color is loaded, so it is based on whatever the controls held
            // before.
            GradientSlider();
            if ((bool)RbtnSingle_Reactive.IsChecked == true)
            {
                m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0]);
                m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1]);
                m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2]);
                // iCEColorLevel1 is a 2-D array with one row per effect and columns 0 to 2 holding
                // R, G and B.
                iCEColorLevel1[lvEffect.SelectedIndex,  0] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0];
                iCEColorLevel1[lvEffect.SelectedIndex,  1] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1];
                iCEColorLevel1[lvEffect.SelectedIndex,  2] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2];
                // Moves the HSL controls so they match the stored RGB, keeping the sliders and the
                // picker in line with the loaded color.
                SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0], m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1], m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2]);
                ((Rectangle)RbtnSingleColor_Reactive.Template.FindName("Rect", RbtnSingleColor_Reactive)).Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2])));
            }
            if ((bool)RbtnDouble_Reactive.IsChecked == true)
            {
                if ((bool)RbtnDoubleColor01_Reactive.IsChecked == true)
                {
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2]);
                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0], m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1], m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2]);
                    ((Rectangle)RbtnDoubleColor01_Reactive.Template.FindName("Rect", RbtnDoubleColor01_Reactive)).Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2])));
                }
                else if ((bool)RbtnDoubleColor02_Reactive.IsChecked == true)
                {
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2]);
                    // The second color of double mode is the only slot stored in iCEColorLevel2.
                    iCEColorLevel2[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0];
                    iCEColorLevel2[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1];
                    iCEColorLevel2[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0], m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1], m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2]);
                    ((Rectangle)RbtnDoubleColor02_Reactive.Template.FindName("Rect", RbtnDoubleColor02_Reactive)).Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2])));
                }
            }
        }
        /// <summary>
        /// Maps the checked brightness button to byteBrightness: 0 for the 0 button, and the
        /// Brightness_* constants for the others. The checks are independent, so if several were
        /// checked, the last one in order (100) would win.
        /// </summary>
        private void ReactiveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if ((bool)RBtnReactiveBrightness_0.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0x00;
            if ((bool)RBtnReactiveBrightness_25.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            if ((bool)RBtnReactiveBrightness_50.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            if ((bool)RBtnReactiveBrightness_75.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            if ((bool)RBtnReactiveBrightness_100.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }
        /// <summary>
        /// Maps the duration buttons to iSpeed: short is 5, medium is 9 and long is 14. A larger
        /// value goes with a longer duration here. With none checked, iSpeed is left unchanged.
        /// </summary>
        private void ReactiveDuration_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if ((bool)RbtnSpeedShort_DURATION_Reactive.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].iSpeed = 5;
            if ((bool)RbtnSpeedMedium_DURATION_Reactive.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].iSpeed = 9;
            if ((bool)RbtnSpeedLong_DURATION_Reactive.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].iSpeed = 14;
        }

        // StarryNight
        void OnMouseLeftButtonDown_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // On press, converts the picker position to RGB by passing HSLtoRGB only the two
            // slider values. The result is stored as the sky or stars color, and the per-effect
            // R/G/B and HSL controls are updated to match.
            try
            {
                // Marks that the StarryNight color has been changed by the picker.
                m_bStarryNightColor = true;
                ColorElements ce = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);

                // Sky is checked before Stars. Sky writes iBackground and Stars writes iColor. If
                // neither is checked, only the R/G/B and HSL controls below change.
                if ((bool)RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                {
                    Rectangle rect = ((Rectangle)RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Sky));
                    rect.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(ce.R, ce.G, ce.B));
                    // Reads the color back from the new brush, so the settings get the same bytes
                    // as ce, stored as int values.
                    var col = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iBackground[0] = (((System.Windows.Media.Color)col.GetValue(SolidColorBrush.ColorProperty))).R;
                    m_settings[lvEffect.SelectedIndex].iBackground[1] = (((System.Windows.Media.Color)col.GetValue(SolidColorBrush.ColorProperty))).G;
                    m_settings[lvEffect.SelectedIndex].iBackground[2] = (((System.Windows.Media.Color)col.GetValue(SolidColorBrush.ColorProperty))).B;
                    SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
                }
                else if ((bool)RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                {
                    Rectangle rect = ((Rectangle)RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Stars));
                    rect.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(ce.R, ce.G, ce.B));
                    var col = rect.Fill;
                    m_settings[lvEffect.SelectedIndex].iColor[0] = (((System.Windows.Media.Color)col.GetValue(SolidColorBrush.ColorProperty))).R;
                    m_settings[lvEffect.SelectedIndex].iColor[1] = (((System.Windows.Media.Color)col.GetValue(SolidColorBrush.ColorProperty))).G;
                    m_settings[lvEffect.SelectedIndex].iColor[2] = (((System.Windows.Media.Color)col.GetValue(SolidColorBrush.ColorProperty))).B; 
                }
                // These run for either target, so the R/G/B boxes always show the last picked
                // color.
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.B));
                SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));

                // Clears m_bUsingPicker after every applied pick, both on press and on drag.
                m_bUsingPicker = false;

                btnSave.IsEnabled = true;
            }
            catch (System.Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnMouseLeftButtonDown_StarryNight] Exception: " + ex.Message.ToString());
            }            
        }

        /// <summary>
        /// Runs the same update as the mouse-down handler, but only while the left button is held.
        /// Dragging across the picker therefore rewrites the sky or stars color on every move
        /// event.
        /// </summary>
        void OnPreviewMouseMove_StarryNight(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                {
                    m_bStarryNightColor = true;
                    ColorElements ce = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);

                    // Unlike the press handler, the Sky branch here makes no extra HSL call; the
                    // single call after the branch covers both targets.
                    if ((bool)RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                    {
                        Rectangle rect = ((Rectangle)RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Sky));
                        rect.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(ce.R, ce.G, ce.B));
                        var col = rect.Fill;
                        m_settings[lvEffect.SelectedIndex].iBackground[0] = (((System.Windows.Media.Color)col.GetValue(SolidColorBrush.ColorProperty))).R;
                        m_settings[lvEffect.SelectedIndex].iBackground[1] = (((System.Windows.Media.Color)col.GetValue(SolidColorBrush.ColorProperty))).G;
                        m_settings[lvEffect.SelectedIndex].iBackground[2] = (((System.Windows.Media.Color)col.GetValue(SolidColorBrush.ColorProperty))).B;                    
                    }
                    else if ((bool)RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                    {
                        Rectangle rect = ((Rectangle)RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Stars));
                        rect.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(ce.R, ce.G, ce.B));
                        var col = rect.Fill;
                        m_settings[lvEffect.SelectedIndex].iColor[0] = (((System.Windows.Media.Color)col.GetValue(SolidColorBrush.ColorProperty))).R;
                        m_settings[lvEffect.SelectedIndex].iColor[1] = (((System.Windows.Media.Color)col.GetValue(SolidColorBrush.ColorProperty))).G;
                        m_settings[lvEffect.SelectedIndex].iColor[2] = (((System.Windows.Media.Color)col.GetValue(SolidColorBrush.ColorProperty))).B; 
                    }
                    m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.R));
                    m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.G));
                    m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.B));
                    SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B)); 
                   
                    m_bUsingPicker = false;

                    btnSave.IsEnabled = true;
                }
            }
            catch (System.Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnPreviewMouseMove_StarryNight] Exception: " + ex.Message.ToString());
            }            
        }
        private void OnClick_StarryNight(object sender, System.EventArgs e)
        {
        }
    }
}
