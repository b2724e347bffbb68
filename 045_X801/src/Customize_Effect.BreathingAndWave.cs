/*
 * Event handlers for the breathing, color-cycle and wave panels of the effect customization
 * control. They turn user input into values on the effect settings entry at
 * lvEffect.SelectedIndex, and most paths enable btnSave. Typed R/G/B values are checked against
 * the color picker's geometry and rolled back to the last accepted triple when they fail. Slider
 * ValueChanged handlers only recompute colors while a flag set by the matching
 * PreviewMouseLeftButtonDown handler is true, so that handler must run first. Other shared flags
 * decide whether breathing text edits reach m_settings (m_bBreathingColor) and whether wave text
 * edits are checked at all (m_bUsingPicker).
 */
namespace X801
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    public partial class Customize_Effect : UserControl, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Runs on every text change in the breathing R/G/B boxes. It checks the typed color, rolls
        /// back to the last accepted triple if the check fails, and copies the accepted color into
        /// whichever swatch is active. Any exception is logged and swallowed, so a bad value never
        /// escapes the handler.
        /// </summary>
        private void OnTextChanged_Breathing(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // While a profile is loading, save is enabled before validation, so it stays
                // enabled even when a later step returns early or throws.
                if (this.m_bLoadProfile)
                {
                    this.btnSave.IsEnabled = true;
                }
                // Runs before validation, so it also sees values that are about to be rolled back.
                this.GradientSlider();
                // A negative reading from any channel box restores all three channels together,
                // keeping the triple consistent.
                if (((this.ucColorR_Breathing.getValue() < 0) || (this.ucColorG_Breathing.getValue() < 0)) || (this.ucColorB_Breathing.getValue() < 0))
                {
                    this.ucColorR_Breathing.setValue(this.m_iLastColorR_Breathing);
                    this.ucColorG_Breathing.setValue(this.m_iLastColorG_Breathing);
                    this.ucColorB_Breathing.setValue(this.m_iLastColorB_Breathing);
                }
                // Maps the current RGB to a point on the picker's triangle; the point's
                // coordinates decide whether the color is accepted.
                Point position = this.ucColorPicker_Breathing.RGBtoHSL((double) this.ucColorR_Breathing.getValue(), (double) this.ucColorG_Breathing.getValue(), (double) this.ucColorB_Breathing.getValue());
                // Only the vertical coordinate is tested here, against the triangle grid height.
                // The wave handler also bounds the horizontal coordinate.
                if ((position.Y >= 0.0) && (position.Y <= this.ucColorPicker_Breathing.TriangleGrid.Height))
                {
                    // The accepted triple becomes the rollback target for later invalid edits.
                    this.m_iLastColorR_Breathing = this.ucColorR_Breathing.getValue();
                    this.m_iLastColorG_Breathing = this.ucColorG_Breathing.getValue();
                    this.m_iLastColorB_Breathing = this.ucColorB_Breathing.getValue();
                }
                else
                {
                    // When the red box has this flag set, an out-of-range color is left in place
                    // rather than restored. The handler then returns, so save is not re-enabled on
                    // this path.
                    if (this.ucColorR_Breathing.bDoNotTriggerTextChange)
                    {
                        return;
                    }
                    // The restored triple is the last one that passed the check, or whatever the
                    // m_iLastColor fields held before any edit was accepted.
                    this.ucColorR_Breathing.setValue(this.m_iLastColorR_Breathing);
                    this.ucColorG_Breathing.setValue(this.m_iLastColorG_Breathing);
                    this.ucColorB_Breathing.setValue(this.m_iLastColorB_Breathing);
                }
                this.btnSave.IsEnabled = true;
                // Within this file, m_bBreathingColor is set true by the saturation and brightness
                // slider handlers and false when a swatch is selected. Text changes write into
                // m_settings only after slider use.
                if (this.m_bBreathingColor)
                {
                    // GetValueOrDefault plus HasValue treats a null IsChecked as unchecked, the
                    // same as comparing to true.
                    bool? isChecked = this.RbtnSingle_Breathing.IsChecked;
                    if ((isChecked.GetValueOrDefault() == true) &&
                        isChecked.HasValue)
                    {
                        // Channel order in the settings arrays is fixed: index 0 red, 1 green, 2
                        // blue.
                        this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[0] = this.m_iLastColorR_Breathing;
                        this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[1] = this.m_iLastColorG_Breathing;
                        this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[2] = this.m_iLastColorB_Breathing;
                        // The swatch's template must already be applied and must contain an
                        // element named Rect. Otherwise the cast yields null and setting Fill
                        // throws, which the catch below logs.
                        System.Windows.Shapes.Rectangle rectangle1 = this.RbtnSingleColor_Breathing.Template.FindName("Rect", this.RbtnSingleColor_Breathing) as System.Windows.Shapes.Rectangle;
                        // Convert.ToByte throws OverflowException for values outside 0–255. Here
                        // that is caught and logged, so the swatch is not repainted.
                        rectangle1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_iLastColorR_Breathing), System.Convert.ToByte(this.m_iLastColorG_Breathing), System.Convert.ToByte(this.m_iLastColorB_Breathing)));
                    }
                    // This is a separate test, not an else, so the single and double blocks can
                    // both run if both mode buttons report checked.
                    isChecked = this.RbtnDouble_Breathing.IsChecked;
                    if ((isChecked.GetValueOrDefault() == true) &&
                        isChecked.HasValue)
                    {
                        // The first double swatch takes priority: the second is only considered
                        // when the first is not checked.
                        isChecked = this.RbtnDoubleColor01_Breathing.IsChecked;
                        if ((isChecked.GetValueOrDefault() == true) &&
                            isChecked.HasValue)
                        {
                            // Double-mode first color is stored separately from the single color,
                            // so switching modes keeps each mode's color.
                            this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[0] = this.m_iLastColorR_Breathing;
                            this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[1] = this.m_iLastColorG_Breathing;
                            this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[2] = this.m_iLastColorB_Breathing;
                            System.Windows.Shapes.Rectangle rectangle4 = this.RbtnDoubleColor01_Breathing.Template.FindName("Rect", this.RbtnDoubleColor01_Breathing) as System.Windows.Shapes.Rectangle;
                            rectangle4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_iLastColorR_Breathing), System.Convert.ToByte(this.m_iLastColorG_Breathing), System.Convert.ToByte(this.m_iLastColorB_Breathing)));
                        }
                        else
                        {
                            isChecked = this.RbtnDoubleColor02_Breathing.IsChecked;
                            if ((isChecked.GetValueOrDefault() == true) &&
                                isChecked.HasValue)
                            {
                                // The second double color gets its own array, and the second
                                // swatch's Rect is repainted to match.
                                this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[0] = this.m_iLastColorR_Breathing;
                                this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[1] = this.m_iLastColorG_Breathing;
                                this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[2] = this.m_iLastColorB_Breathing;
                                System.Windows.Shapes.Rectangle rectangle7 = this.RbtnDoubleColor02_Breathing.Template.FindName("Rect", this.RbtnDoubleColor02_Breathing) as System.Windows.Shapes.Rectangle;
                                rectangle7.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_iLastColorR_Breathing), System.Convert.ToByte(this.m_iLastColorG_Breathing), System.Convert.ToByte(this.m_iLastColorB_Breathing)));
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors go only to the debug output, and the text box keeps whatever value was
                // last set.
                OutputDebugString("[CybeLio][Lighting][OnTextChanged_Breathing] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Marks that the user is dragging the saturation slider.
        /// slider_Saturation_Breathing_ValueChanged acts only while this is true.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Breathing = true;
        }

        /// <summary>
        /// Cleared on release, so later ValueChanged events from code or keyboard no longer
        /// recompute the color.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Recomputes the breathing RGB from the current hue text and both slider values while the
        /// saturation slider is dragged. It then hides the picker's marker for grey colors.
        /// </summary>
        private void slider_Saturation_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // These two flags are set before the drag check and the hue parse, so they change even
            // when nothing is recomputed.
            X801.Lighting.getInstance().m_bColorPicker = false;
            this.m_bBreathingColor = true;
            if (this.m_sliderS_LMouseDown_Breathing)
            {
                double hue;
                // A hue box that does not parse as a double aborts the update; the sliders keep
                // moving but the color stays as it was.
                if (!double.TryParse(this.ucColorH_Breathing.tbColor.Text, out hue))
                    return;
                // Saturation and brightness are always read from both sliders, so moving one keeps
                // the other's current value.
                this.SetRGBParamsFromHSL(hue, this.slider_Saturation_Breathing.Value, this.slider_Brighness_Breathing.Value);
                // Convert.ToInt32 rounds halves to even. For example, 120.5 shows as 120 and 121.5
                // shows as 122.
                int iHue = Convert.ToInt32(hue);
                this.TbBreathingHue.Text = Convert.ToString(iHue);
                // Equal channels mean a grey with no hue, so the picker is disabled and its marker
                // hidden. For example, 128,128,128 disables it and 128,128,129 does not.
                if ((this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue()) && (this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue()))
                {
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Breathing.IsEnabled = true;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Marks a brightness drag; slider_Brighness_Breathing_ValueChanged recomputes only while
        /// this is set.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Breathing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Same recomputation as the saturation handler, driven by the brightness slider. It also
        /// disables the saturation slider at the white and black extremes.
        /// </summary>
        private void slider_Brighness_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            X801.Lighting.getInstance().m_bColorPicker = false;
            this.m_bBreathingColor = true;
            if (this.m_sliderB_LMouseDown_Breathing)
            {
                double hue;
                if (!double.TryParse(this.ucColorH_Breathing.tbColor.Text, out hue))
                    return;
                this.SetRGBParamsFromHSL(hue, this.slider_Saturation_Breathing.Value, this.slider_Brighness_Breathing.Value);
                int iHue = Convert.ToInt32(hue);
                this.TbBreathingHue.Text = Convert.ToString(iHue);
                // Pure white and pure black are handled alike: saturation has no effect there, so
                // its slider and the picker are both disabled.
                if (((this.ucColorR_Breathing.getValue() == 0xff) && (this.ucColorG_Breathing.getValue() == 0xff)) && (this.ucColorB_Breathing.getValue() == 0xff))
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else if ((this.ucColorR_Breathing.getValue() == 0) && (this.ucColorG_Breathing.getValue() == 0) && (this.ucColorB_Breathing.getValue() == 0))
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Leaving an extreme re-enables saturation first; the picker then follows the
                    // same grey rule as the saturation handler.
                    this.slider_Saturation_Breathing.IsEnabled = true;
                    if ((this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue()) && (this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue()))
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the chosen breathing color mode (random, double or single) to the selected
        /// effect. It also enables or greys out the color editing controls to match.
        /// </summary>
        private void BreathingColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            this.btnSave.IsEnabled = true;
            // Random mode sets iTypeRandom to 1 and leaves byteSingleDouble at its previous value.
            bool? isChecked = this.RbtnRandom_Breathing.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].iTypeRandom = 1;
                // Unchecking the swatch buttons leaves no color selected, so no swatch handler
                // writes a color while random is active.
                this.RbtnDoubleColor01_Breathing.IsChecked = false;
                this.RbtnDoubleColor02_Breathing.IsChecked = false;
                this.RbtnSingle_Breathing.IsChecked = false;
                this.ucColorPicker_Breathing.IsEnabled = false;
                this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                this.slider_Brighness_Breathing.IsEnabled = false;
                this.slider_Saturation_Breathing.IsEnabled = false;
                this.BtnBreathingImglight_r.IsEnabled = false;
                this.BtnBreathingImglight_g.IsEnabled = false;
                this.BtnBreathingImglight_b.IsEnabled = false;
                // Gray text marks the values as inactive; the two other modes restore LightGray.
                this.TbBreathingHue.Foreground = System.Windows.Media.Brushes.Gray;
                this.ucColorR_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                this.ucColorG_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                this.ucColorB_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
            }
            // The mode tests are independent ifs, so each checked mode button applies its own
            // block in order.
            isChecked = this.RbtnDouble_Breathing.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                // Setting IsChecked to true raises that button's Checked event if it was
                // unchecked, so any handler on it runs before the lines below.
                this.RbtnDoubleColor01_Breathing.IsChecked = true;
                this.m_settings[this.lvEffect.SelectedIndex].iTypeRandom = 0;
                // byteSingleDouble is 1 for double mode and 0 for single mode. iTypeRandom is
                // cleared in both.
                this.m_settings[this.lvEffect.SelectedIndex].byteSingleDouble = 1;
                this.ucColorPicker_Breathing.IsEnabled = true;
                this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                this.slider_Brighness_Breathing.IsEnabled = true;
                this.slider_Saturation_Breathing.IsEnabled = true;
                this.BtnBreathingImglight_r.IsEnabled = true;
                this.BtnBreathingImglight_g.IsEnabled = true;
                this.BtnBreathingImglight_b.IsEnabled = true;
                this.TbBreathingHue.Foreground = System.Windows.Media.Brushes.LightGray;
                this.ucColorR_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                this.ucColorG_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                this.ucColorB_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
            }
            isChecked = this.RbtnSingle_Breathing.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                // Single mode auto-selects its only swatch, just as double mode selects the first
                // of its two.
                this.RbtnSingleColor_Breathing.IsChecked = true;
                this.m_settings[this.lvEffect.SelectedIndex].iTypeRandom = 0;
                this.m_settings[this.lvEffect.SelectedIndex].byteSingleDouble = 0;
                this.ucColorPicker_Breathing.IsEnabled = true;
                this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                this.slider_Brighness_Breathing.IsEnabled = true;
                this.slider_Saturation_Breathing.IsEnabled = true;
                this.BtnBreathingImglight_r.IsEnabled = true;
                this.BtnBreathingImglight_g.IsEnabled = true;
                this.BtnBreathingImglight_b.IsEnabled = true;
                this.TbBreathingHue.Foreground = System.Windows.Media.Brushes.LightGray;
                this.ucColorR_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                this.ucColorG_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                this.ucColorB_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
            }
        }

        /// <summary>
        /// Runs when a breathing swatch is selected. It loads that swatch's stored color into the
        /// per-effect RGB controls, the color-level table, the HSL controls and the swatch fill.
        /// </summary>
        private void BreathingDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            // m_bColorPicker on the shared Lighting instance is set true here and false by the
            // slider handlers.
            X801.Lighting.getInstance().m_bColorPicker = true;
            // Clearing m_bBreathingColor before the setValue calls means any
            // OnTextChanged_Breathing they trigger does not write into m_settings.
            this.m_bBreathingColor = false;
            this.btnSave.IsEnabled = true;
            this.GradientSlider();
            bool? isChecked = this.RbtnSingle_Breathing.IsChecked;
            // Either the mode button or its swatch counts. Checking the swatch also checks the
            // single mode button so the two stay in step.
            if (((isChecked.GetValueOrDefault() == true) &&
                 isChecked.HasValue) ||
                (this.RbtnSingleColor_Breathing.IsChecked == true))
            {
                this.RbtnSingle_Breathing.IsChecked = true;
                // m_colorR, m_colorG and m_colorB are arrays with one entry per effect, indexed
                // like m_settings.
                this.m_colorR[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[0]);
                this.m_colorG[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[1]);
                this.m_colorB[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[2]);
                // The single color and the first double color share row SelectedIndex of
                // iCEColorLevel1; the second double color uses iCEColorLevel2.
                this.iCEColorLevel1[this.lvEffect.SelectedIndex, 0] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[0];
                this.iCEColorLevel1[this.lvEffect.SelectedIndex, 1] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[1];
                this.iCEColorLevel1[this.lvEffect.SelectedIndex, 2] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[2];
                // Sets the HSL controls from the stored RGB so they show the swatch's color.
                this.SetHSLParamsFromRGB(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[0], this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[1], this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[2]);
                System.Windows.Shapes.Rectangle rectangle1 = this.RbtnSingleColor_Breathing.Template.FindName("Rect", this.RbtnSingleColor_Breathing) as System.Windows.Shapes.Rectangle;
                // Unlike OnTextChanged_Breathing, this method has no try/catch. A stored channel
                // outside 0–255, or a missing Rect, throws out of the handler.
                rectangle1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[0]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[1]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[2])));
            }
            // This is a second independent test, so a single and a double block can both run in
            // one call.
            isChecked = this.RbtnDouble_Breathing.IsChecked;
            bool? nullable2 = this.RbtnDoubleColor01_Breathing.IsChecked;
            // Entered when the mode button or either swatch is checked, but only a checked swatch
            // loads a color. With just the mode button checked, nothing changes.
            if (((
                        ((isChecked.GetValueOrDefault() == true) &&
                        isChecked.HasValue)) ||
                        ((nullable2.GetValueOrDefault() == true) &&
                        nullable2.HasValue)) ||
                    (this.RbtnDoubleColor02_Breathing.IsChecked == true))
            {
                // The first swatch wins when both report checked.
                nullable2 = this.RbtnDoubleColor01_Breathing.IsChecked;
                if ((nullable2.GetValueOrDefault() == true) &&
                    nullable2.HasValue)
                {
                    this.RbtnDouble_Breathing.IsChecked = true;
                    this.m_colorR[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[0]);
                    this.m_colorG[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[1]);
                    this.m_colorB[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[2]);
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 0] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[0];
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 1] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[1];
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 2] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[2];
                    this.SetHSLParamsFromRGB(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[0], this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[1], this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[2]);
                    System.Windows.Shapes.Rectangle rectangle4 = this.RbtnDoubleColor01_Breathing.Template.FindName("Rect", this.RbtnDoubleColor01_Breathing) as System.Windows.Shapes.Rectangle;
                    rectangle4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[0]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[1]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[2])));
                }
                else
                {
                    nullable2 = this.RbtnDoubleColor02_Breathing.IsChecked;
                    if ((nullable2.GetValueOrDefault() == true) &&
                        nullable2.HasValue)
                    {
                        this.RbtnDouble_Breathing.IsChecked = true;
                        this.m_colorR[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[0]);
                        this.m_colorG[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[1]);
                        this.m_colorB[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[2]);
                        // The second color goes into iCEColorLevel2, not iCEColorLevel1.
                        this.iCEColorLevel2[this.lvEffect.SelectedIndex, 0] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[0];
                        this.iCEColorLevel2[this.lvEffect.SelectedIndex, 1] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[1];
                        this.iCEColorLevel2[this.lvEffect.SelectedIndex, 2] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[2];
                        this.SetHSLParamsFromRGB(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[0], this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[1], this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[2]);
                        System.Windows.Shapes.Rectangle rectangle7 = this.RbtnDoubleColor02_Breathing.Template.FindName("Rect", this.RbtnDoubleColor02_Breathing) as System.Windows.Shapes.Rectangle;
                        rectangle7.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[0]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[1]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[2])));
                    }
                }
            }
        }

        /// <summary>
        /// Stores the chosen breathing brightness for the selected effect. The buttons are tested
        /// in ascending order, so if several report checked the highest one is stored.
        /// </summary>
        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            this.btnSave.IsEnabled = true;
            bool? isChecked = this.RBtnBreathingBrightness_0.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = 0;
            }
            isChecked = this.RBtnBreathingBrightness_25.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                // Brightness_25, Brightness_50, Brightness_75 and Brightness_100 are class
                // constants; only the 0% case is a literal.
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            }
            isChecked = this.RBtnBreathingBrightness_50.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            }
            isChecked = this.RBtnBreathingBrightness_75.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            }
            isChecked = this.RBtnBreathingBrightness_100.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_100;
            }
        }

        /// <summary>
        /// Maps the duration buttons to iSpeed values 15, 30 and 42 for short, medium and long. If
        /// several report checked, the last tested wins.
        /// </summary>
        private void BreathingDuration_Checked(object sender, RoutedEventArgs e)
        {
            this.btnSave.IsEnabled = true;
            bool? isChecked = this.RbtnSpeedShort_DURATION_Breathing.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 15;
            }
            isChecked = this.RbtnSpeedMedium_DURATION_Breathing.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 30;
            }
            isChecked = this.RbtnSpeedLong_DURATION_Breathing.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 42;
            }
        }

        /// <summary>
        /// Handles every color-cycle radio button. Speed is taken only from the button that raised
        /// the event, while brightness is re-read from all five buttons on every call.
        /// </summary>
        private void OnCheck_RadioButton_ColorCycle(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? isChecked = null;
                // Comparing sender by reference means a brightness click never changes speed.
                // Color cycle stores 0, 1 and 2 in the same iSpeed field that breathing fills with
                // 15, 30 and 42.
                if (sender == this.rbSpeed_Slow_ColorCycle)
                {
                    isChecked = this.rbSpeed_Slow_ColorCycle.IsChecked;
                    if ((isChecked.GetValueOrDefault() == true) &&
                        isChecked.HasValue)
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 0;
                    }
                }
                else if (sender == this.rbSpeed_Normal_ColorCycle)
                {
                    isChecked = this.rbSpeed_Normal_ColorCycle.IsChecked;
                    if ((isChecked.GetValueOrDefault() == true) &&
                        isChecked.HasValue)
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 1;
                    }
                }
                else if (sender == this.rbSpeed_Fast_ColorCycle)
                {
                    isChecked = this.rbSpeed_Fast_ColorCycle.IsChecked;
                    if ((isChecked.GetValueOrDefault() == true) && isChecked.HasValue)
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 2;
                    }
                }

                // Brightness selections
                isChecked = this.RBtnColorCycleBrightness_0.IsChecked;
                // This does not depend on sender, so a speed click also re-applies the current
                // brightness choice.
                if ((isChecked.GetValueOrDefault() == true) &&
                    isChecked.HasValue)
                {
                    this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = 0;
                }
                isChecked = this.RBtnColorCycleBrightness_25.IsChecked;
                if ((isChecked.GetValueOrDefault() == true) &&
                    isChecked.HasValue)
                {
                    this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_25;
                }
                isChecked = this.RBtnColorCycleBrightness_50.IsChecked;
                if ((isChecked.GetValueOrDefault() == true) &&
                    isChecked.HasValue)
                {
                    this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_50;
                }
                isChecked = this.RBtnColorCycleBrightness_75.IsChecked;
                if ((isChecked.GetValueOrDefault() == true) &&
                    isChecked.HasValue)
                {
                    this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_75;
                }
                isChecked = this.RBtnColorCycleBrightness_100.IsChecked;
                if ((isChecked.GetValueOrDefault() == true) &&
                    isChecked.HasValue)
                {
                    this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_100;
                }

                // Reached only when nothing above threw.
                this.btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnCheck_RadioButton_ColorCycle] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Takes the color under the wave picker on click and writes it to the RGB controls, the
        /// settings and the HSL controls.
        /// </summary>
        private void OnMouseLeftButtonDown_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // While m_bUsingPicker is true, OnTextChanged_Wave skips its range check, so
                // picker colors are not rolled back by the setValue calls below.
                this.m_bUsingPicker = true;
                // Only the two slider values are passed in; everything else that decides the color
                // is held by the picker instance for the selected effect.
                ColorElements elements = this.m_colorPicker[this.lvEffect.SelectedIndex].HSLtoRGB(this.slider_Saturation_Wave.Value, this.slider_Brighness_Wave.Value);
                this.m_colorR[this.lvEffect.SelectedIndex].setValue(Convert.ToInt32(elements.R));
                this.m_colorG[this.lvEffect.SelectedIndex].setValue(Convert.ToInt32(elements.G));
                this.m_colorB[this.lvEffect.SelectedIndex].setValue(Convert.ToInt32(elements.B));
                // The wave color is stored in iColor, again in red, green, blue order.
                this.m_settings[this.lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(elements.R);
                this.m_settings[this.lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(elements.G);
                this.m_settings[this.lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(elements.B);
                this.SetHSLParamsFromRGB(Convert.ToInt32(elements.R), Convert.ToInt32(elements.G), Convert.ToInt32(elements.B));
                // Cleared before enabling save, so text edits made after the picker update are
                // checked again.
                this.m_bUsingPicker = false;
                this.btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnMouseLeftButtonDown_Wave] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Same update as OnMouseLeftButtonDown_Wave, repeated on each move while the left button
        /// is held, so dragging across the picker updates the color continuously.
        /// </summary>
        private void OnPreviewMouseMove_Wave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Moves without the left button pressed are ignored.
                if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                {
                    this.m_bUsingPicker = true;
                    ColorElements elements = this.m_colorPicker[this.lvEffect.SelectedIndex].HSLtoRGB(this.slider_Saturation_Wave.Value, this.slider_Brighness_Wave.Value);
                    this.m_colorR[this.lvEffect.SelectedIndex].setValue(Convert.ToInt32(elements.R));
                    this.m_colorG[this.lvEffect.SelectedIndex].setValue(Convert.ToInt32(elements.G));
                    this.m_colorB[this.lvEffect.SelectedIndex].setValue(Convert.ToInt32(elements.B));
                    this.m_settings[this.lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(elements.R);
                    this.m_settings[this.lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(elements.G);
                    this.m_settings[this.lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(elements.B);
                    this.SetHSLParamsFromRGB(Convert.ToInt32(elements.R), Convert.ToInt32(elements.G), Convert.ToInt32(elements.B));
                    this.m_bUsingPicker = false;
                    this.btnSave.IsEnabled = true;
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnPreviewMouseMove_Wave] Exception: " + exception.Message.ToString());
            }
        }

        private void OnClick_Wave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every text change in the wave R/G/B boxes. It repaints the pattern swatches and
        /// gradient first, then checks typed values unless the picker is writing them.
        /// </summary>
        private void OnTextChanged_Wave(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Both refreshes run before the m_bUsingPicker test, so picker-driven changes also
                // update the swatches and gradient.
                this.waveColorPatternRBtnColor();
                this.GradientSlider();
                if (!this.m_bUsingPicker)
                {
                    // Any negative channel restores the whole last accepted triple before the
                    // position check.
                    if (((this.ucColorR_Wave.getValue() < 0) || (this.ucColorG_Wave.getValue() < 0)) || (this.ucColorB_Wave.getValue() < 0))
                    {
                        this.ucColorR_Wave.setValue(this.m_iLastColorR_Wave);
                        this.ucColorG_Wave.setValue(this.m_iLastColorG_Wave);
                        this.ucColorB_Wave.setValue(this.m_iLastColorB_Wave);
                    }
                    Point position = this.ucColorPicker_Wave.RGBtoHSL((double)this.ucColorR_Wave.getValue(), (double)this.ucColorG_Wave.getValue(), (double)this.ucColorB_Wave.getValue());
                    // The point must lie between two horizontal bounds derived from Y and within
                    // the grid height. For example, Y = 40 gives bounds round(41.4/1.732) = 24 and
                    // round(121.404/1.732) = 70, so X from 24 to 70 is accepted.
                    if ((((position.X >= Math.Round(((double)((81.4 - position.Y) / 1.732)), 0)) && (position.X <= Math.Round(((double)((position.Y + 81.404) / 1.732)), 0))) && (position.Y >= 0.0)) && (position.Y <= this.ucColorPicker_Wave.TriangleGrid.Height))
                    {
                        // Only a color that passes the check becomes the rollback target.
                        this.m_iLastColorR_Wave = this.ucColorR_Wave.getValue();
                        this.m_iLastColorG_Wave = this.ucColorG_Wave.getValue();
                        this.m_iLastColorB_Wave = this.ucColorB_Wave.getValue();
                    }
                    else
                    {
                        // With this flag set on the red box, a failing color is left as typed and
                        // save is not enabled.
                        if (this.ucColorR_Wave.bDoNotTriggerTextChange)
                        {
                            return;
                        }
                        // Restores the last triple that passed the check.
                        this.ucColorR_Wave.setValue(this.m_iLastColorR_Wave);
                        this.ucColorG_Wave.setValue(this.m_iLastColorG_Wave);
                        this.ucColorB_Wave.setValue(this.m_iLastColorB_Wave);
                    }
                }
                // Runs for accepted colors and for picker-driven updates alike.
                this.btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                // Exceptions are logged to debug output and swallowed.
                OutputDebugString("[CybeLio][Customize_Effect][OnTextChanged_Wave] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Marks a saturation drag on the wave panel; slider_Saturation_Wave_ValueChanged acts only
        /// while this is true.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Wave = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Wave = false;
        }

        /// <summary>
        /// Wave counterpart of the breathing saturation handler. It recomputes RGB from the hue
        /// text and both wave sliders, updates TbWaveHue, and hides the picker marker for grey
        /// colors.
        /// </summary>
        private void slider_Saturation_Wave_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Clears m_bColorPicker but leaves m_bBreathingColor alone, so breathing text edits
            // are unaffected by wave slider use.
            X801.Lighting.getInstance().m_bColorPicker = false;
            if (this.m_sliderS_LMouseDown_Wave)
            {
                double hue;
                // An unparsable hue aborts the update after m_bColorPicker has already been
                // cleared.
                if (!double.TryParse(this.ucColorH_Wave.tbColor.Text, out hue))
                    return;
                this.SetRGBParamsFromHSL(hue, this.slider_Saturation_Wave.Value, this.slider_Brighness_Wave.Value);
                // Half values round to even, so a hue of 60.5 shows as 60.
                int iHue = Convert.ToInt32(hue);
                this.TbWaveHue.Text = Convert.ToString(iHue);
                // Equal channels give a grey with no hue, so the picker and its marker are
                // disabled.
                if ((this.ucColorR_Wave.getValue() == this.ucColorG_Wave.getValue()) && (this.ucColorG_Wave.getValue() == this.ucColorB_Wave.getValue()))
                {
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Wave.IsEnabled = true;
                    this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Marks a brightness drag on the wave panel until the matching button-up handler clears
        /// it.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Wave = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Wave = false;
        }
    }
}
