/*
 * Event handlers for the Reactive effect's color, brightness and duration options and for the
 * Starry Night sky and star colors, all writing into m_settings at lvEffect.SelectedIndex. For
 * Reactive color, dragging the saturation or brightness slider recomputes the RGB boxes from HSL
 * and sets m_bReactiveColor; the drag is tracked by the preview mouse-down and mouse-up flags.
 * OnTextChanged_Reactive then checks the RGB boxes against the last accepted triple and, while
 * that flag is set, stores the accepted color in the checked Single or Double slot and repaints
 * its swatch. ReactiveColorLevel_Checked switches between Random, Double and Single modes and
 * enables or disables the color controls to match. ReactiveDoubleColor_Checked clears
 * m_bReactiveColor and loads the stored slot color back into the controls, and the Starry Night
 * handlers turn the picker's output into RGB and store it as a background or star color. Most
 * handlers also enable btnSave.
 */
namespace X801
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Runs when a reactive R, G or B box changes. It first rejects negative components by
        /// restoring the last accepted triple. It then accepts the triple only if its HSL position
        /// from the picker lies within the triangle grid's height, and otherwise restores the last
        /// accepted triple. The accepted triple, held in m_iLastColor*_Reactive, is what gets
        /// written to settings and swatches, not the raw box contents.
        /// </summary>
        private void OnTextChanged_Reactive(object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // Called before any check, so it runs on every text change, including changes that
                // are rejected and reverted below.
                this.GradientSlider();
                // Any negative component rejects the whole triple: the test is true when R or G is
                // below zero, or when B is. For example, (10, -1, 40) restores all three last
                // accepted values.
                if (!(this.ucColorR_Reactive.getValue() >= 0 && this.ucColorG_Reactive.getValue() >= 0) || this.ucColorB_Reactive.getValue() < 0)
                {
                    this.ucColorR_Reactive.setValue(this.m_iLastColorR_Reactive);
                    this.ucColorG_Reactive.setValue(this.m_iLastColorG_Reactive);
                    this.ucColorB_Reactive.setValue(this.m_iLastColorB_Reactive);
                }
                // The Y coordinate of the position RGBtoHSL returns is compared with the triangle
                // grid height to decide whether the color is accepted.
                ColorElements colorElements = this.ucColorPicker_Reactive.RGBtoHSL((double)this.ucColorR_Reactive.getValue(), (double)this.ucColorG_Reactive.getValue(), (double)this.ucColorB_Reactive.getValue());
                if (colorElements.Y <= this.ucColorPicker_Reactive.TriangleGrid.Height)
                {
                    // Accepted: these last-good fields feed both the revert paths and the settings
                    // writes below.
                    this.m_iLastColorR_Reactive = this.ucColorR_Reactive.getValue();
                    this.m_iLastColorG_Reactive = this.ucColorG_Reactive.getValue();
                    this.m_iLastColorB_Reactive = this.ucColorB_Reactive.getValue();
                }
                else
                {
                    // When the R control's bDoNotTriggerTextChange flag is set, a color outside
                    // the triangle is neither reverted nor saved. The handler returns before it
                    // touches settings, swatches or btnSave.
                    if (this.ucColorR_Reactive.bDoNotTriggerTextChange)
                    {
                        return;
                    }
                    // Otherwise the boxes are reset to the last accepted triple, and execution
                    // continues, so that triple is what gets written below.
                    this.ucColorR_Reactive.setValue(this.m_iLastColorR_Reactive);
                    this.ucColorG_Reactive.setValue(this.m_iLastColorG_Reactive);
                    this.ucColorB_Reactive.setValue(this.m_iLastColorB_Reactive);
                }
                // Settings are written only while m_bReactiveColor is set. The saturation and
                // brightness slider handlers turn it on, and ReactiveDoubleColor_Checked turns it
                // off while it loads a stored slot into the controls.
                if (this.m_bReactiveColor)
                {
                    // The Single and Double checks are separate ifs, not an else chain, so each
                    // radio is tested on its own.
                    System.Nullable<bool> isChecked = this.RbtnSingle_Reactive.IsChecked;
                    bool expected = true;
                    if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                    {
                        // Writes go to the entry for the selected effect. lvEffect.SelectedIndex
                        // must be a valid index into m_settings; otherwise the indexer throws and
                        // the catch below logs it.
                        this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[0] = this.m_iLastColorR_Reactive;
                        this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[1] = this.m_iLastColorG_Reactive;
                        this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[2] = this.m_iLastColorB_Reactive;
                        // The swatch is the Rectangle named Rect inside the radio button's
                        // template. If no such element is found, rectangle is null, the Fill
                        // assignment throws, and the handler ends in the catch.
                        System.Windows.Shapes.Rectangle rectangle = (this.RbtnSingleColor_Reactive.Template.FindName("Rect", this.RbtnSingleColor_Reactive) as System.Windows.Shapes.Rectangle);
                        // Convert.ToByte throws for values outside 0 to 255. Such a component ends
                        // the handler in the catch after the settings were already written and
                        // before btnSave is enabled.
                        rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_iLastColorR_Reactive), System.Convert.ToByte(this.m_iLastColorG_Reactive), System.Convert.ToByte(this.m_iLastColorB_Reactive)));
                    }
                    isChecked = this.RbtnDouble_Reactive.IsChecked;
                    expected = true;
                    if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                    {
                        // Within Double mode, slot 01 takes precedence; slot 02 is written only
                        // when slot 01 is not checked.
                        isChecked = this.RbtnDoubleColor01_Reactive.IsChecked;
                        expected = true;
                        if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                        {
                            this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[0] = this.m_iLastColorR_Reactive;
                            this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[1] = this.m_iLastColorG_Reactive;
                            this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[2] = this.m_iLastColorB_Reactive;
                            System.Windows.Shapes.Rectangle rectangle2 = (this.RbtnDoubleColor01_Reactive.Template.FindName("Rect", this.RbtnDoubleColor01_Reactive) as System.Windows.Shapes.Rectangle);
                            rectangle2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_iLastColorR_Reactive), System.Convert.ToByte(this.m_iLastColorG_Reactive), System.Convert.ToByte(this.m_iLastColorB_Reactive)));
                        }
                        else
                        {
                            isChecked = this.RbtnDoubleColor02_Reactive.IsChecked;
                            expected = true;
                            if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                            {
                                this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[0] = this.m_iLastColorR_Reactive;
                                this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[1] = this.m_iLastColorG_Reactive;
                                this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[2] = this.m_iLastColorB_Reactive;
                                System.Windows.Shapes.Rectangle rectangle3 = (this.RbtnDoubleColor02_Reactive.Template.FindName("Rect", this.RbtnDoubleColor02_Reactive) as System.Windows.Shapes.Rectangle);
                                rectangle3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_iLastColorR_Reactive), System.Convert.ToByte(this.m_iLastColorG_Reactive), System.Convert.ToByte(this.m_iLastColorB_Reactive)));
                            }
                        }
                    }
                }
                // Reached on every path that neither returns early nor throws, including paths
                // where the edit was reverted.
                this.btnSave.IsEnabled = true;
            }
            catch (System.Exception ee)
            {
                // Exceptions are logged through OutputDebugString and swallowed; anything written
                // before the throw stays as it is.
                OutputDebugString("[CybeLio][Customize_Effect][OnTextChanged_Reactive] Exception: " + ee.Message.ToString());
            }
        }

        /// <summary>
        /// Paired with the Up handler below, this flag marks a left-button drag on the saturation
        /// slider. Only during such a drag does slider_Saturation_Reactive_ValueChanged recompute
        /// the color. As a Preview event, it fires before the slider itself handles the press.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Reactive = true;
        }

        /// <summary>
        /// Clearing the flag on release means that later Value changes made from code are not
        /// treated as user drags.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Reactive = false;
        }

        /// <summary>
        /// Whether or not a drag is in progress, each Value change clears m_bColorPicker on the
        /// Lighting singleton and sets m_bReactiveColor. Later RGB text changes are therefore saved
        /// to settings.
        /// </summary>
        private void slider_Saturation_Reactive_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            this.m_bReactiveColor = true;
            if (this.m_sliderS_LMouseDown_Reactive)
            {
                double hue;
                // The hue comes from the H box text; if that text does not parse as a number, the
                // color is left unchanged.
                if (!double.TryParse(this.ucColorH_Reactive.tbColor.Text, out hue))
                    return;
                // The gray test below reads the RGB boxes after this call has run.
                this.SetRGBParamsFromHSL(hue, this.slider_Saturation_Reactive.Value, this.slider_Brighness_Reactive.Value);
                // Convert.ToInt32 rounds to the nearest integer with halves going to even, so a
                // hue of 120.5 shows as 120 and 121.5 shows as 122.
                int iHue = System.Convert.ToInt32(hue);
                this.TbReactiveHue.Text = System.Convert.ToString(iHue);
                // Equal R, G and B is a gray such as (128, 128, 128). While the color is gray, the
                // picker is disabled and its marker hidden; any other color re-enables and shows
                // them.
                if (this.ucColorR_Reactive.getValue() == this.ucColorG_Reactive.getValue() && this.ucColorG_Reactive.getValue() == this.ucColorB_Reactive.getValue())
                {
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Reactive.IsEnabled = true;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Reactive = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Reactive = false;
        }

        /// <summary>
        /// Same flow as the saturation handler, gated by m_sliderB_LMouseDown_Reactive, with an
        /// extra rule for pure white and pure black.
        /// </summary>
        private void slider_Brighness_Reactive_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            this.m_bReactiveColor = true;
            if (this.m_sliderB_LMouseDown_Reactive)
            {
                double hue;
                if (!double.TryParse(this.ucColorH_Reactive.tbColor.Text, out hue))
                    return;
                this.SetRGBParamsFromHSL(hue, this.slider_Saturation_Reactive.Value, this.slider_Brighness_Reactive.Value);
                int iHue = System.Convert.ToInt32(hue);
                this.TbReactiveHue.Text = System.Convert.ToString(iHue);
                // Pure white (255, 255, 255) or pure black (0, 0, 0) disables the saturation
                // slider as well as the picker. Any other color re-enables saturation and then
                // applies the gray test, so (200, 200, 200) keeps saturation enabled but the
                // picker disabled.
                if ((this.ucColorR_Reactive.getValue() == 255 && this.ucColorG_Reactive.getValue() == 255 && this.ucColorB_Reactive.getValue() == 255) || (this.ucColorR_Reactive.getValue() == 0 && this.ucColorG_Reactive.getValue() == 0 && this.ucColorB_Reactive.getValue() == 0))
                {
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Reactive.IsEnabled = true;
                    if (this.ucColorR_Reactive.getValue() == this.ucColorG_Reactive.getValue() && this.ucColorG_Reactive.getValue() == this.ucColorB_Reactive.getValue())
                    {
                        this.ucColorPicker_Reactive.IsEnabled = false;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Reactive.IsEnabled = true;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Handles a change among the Random, Double and Single mode radios. Random is tested
        /// first, then Double, then Single, so at most one branch runs. Random sets iTypeRandom to
        /// 1 and leaves byteSingleDouble as it was. Double and Single set iTypeRandom to 0 and
        /// byteSingleDouble to 1 or 0, and each also checks its default color slot.
        /// </summary>
        private void ReactiveColorLevel_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Set to true here, while the slider handlers set it to false.
                Lighting.getInstance().m_bColorPicker = true;
                // Save is enabled here only when m_bLoadProfile is set; the other handlers in this
                // file enable it unconditionally.
                if (this.m_bLoadProfile)
                    this.btnSave.IsEnabled = true;
                System.Nullable<bool> isChecked = this.RbtnRandom_Reactive.IsChecked;
                bool expected = true;
                if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                {
                    this.m_settings[this.lvEffect.SelectedIndex].iTypeRandom = 1;
                    // All color-slot radios are cleared, so no slot is selected while the mode is
                    // Random.
                    this.RbtnDoubleColor01_Reactive.IsChecked = new System.Nullable<bool>(false);
                    this.RbtnDoubleColor02_Reactive.IsChecked = new System.Nullable<bool>(false);
                    this.RbtnSingle_Reactive.IsChecked = new System.Nullable<bool>(false);
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    this.slider_Brighness_Reactive.IsEnabled = false;
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.BtnReactiveImglight_r.IsEnabled = false;
                    this.BtnReactiveImglight_g.IsEnabled = false;
                    this.BtnReactiveImglight_b.IsEnabled = false;
                    // Gray text on the hue and RGB boxes marks them inactive; the Double and
                    // Single branches restore LightGray.
                    this.TbReactiveHue.Foreground = System.Windows.Media.Brushes.Gray;
                    this.ucColorR_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    this.ucColorG_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    this.ucColorB_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                }
                else
                {
                    isChecked = this.RbtnDouble_Reactive.IsChecked;
                    expected = true;
                    if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                    {
                        // Checking slot 01 makes it the slot that OnTextChanged_Reactive writes to
                        // in Double mode.
                        this.RbtnDoubleColor01_Reactive.IsChecked = new System.Nullable<bool>(true);
                        this.m_settings[this.lvEffect.SelectedIndex].iTypeRandom = 0;
                        this.m_settings[this.lvEffect.SelectedIndex].byteSingleDouble = 1;
                        this.ucColorPicker_Reactive.IsEnabled = true;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                        this.slider_Brighness_Reactive.IsEnabled = true;
                        this.slider_Saturation_Reactive.IsEnabled = true;
                        this.BtnReactiveImglight_r.IsEnabled = true;
                        this.BtnReactiveImglight_g.IsEnabled = true;
                        this.BtnReactiveImglight_b.IsEnabled = true;
                        this.TbReactiveHue.Foreground = System.Windows.Media.Brushes.LightGray;
                        this.ucColorR_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                        this.ucColorG_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                        this.ucColorB_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    }
                    else
                    {
                        isChecked = this.RbtnSingle_Reactive.IsChecked;
                        expected = true;
                        if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                        {
                            // Checking the single-color swatch makes it the target that
                            // OnTextChanged_Reactive repaints in Single mode.
                            this.RbtnSingleColor_Reactive.IsChecked = new System.Nullable<bool>(true);
                            this.m_settings[this.lvEffect.SelectedIndex].iTypeRandom = 0;
                            this.m_settings[this.lvEffect.SelectedIndex].byteSingleDouble = 0;
                            this.ucColorPicker_Reactive.IsEnabled = true;
                            this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                            this.slider_Brighness_Reactive.IsEnabled = true;
                            this.slider_Saturation_Reactive.IsEnabled = true;
                            this.BtnReactiveImglight_r.IsEnabled = true;
                            this.BtnReactiveImglight_g.IsEnabled = true;
                            this.BtnReactiveImglight_b.IsEnabled = true;
                            this.TbReactiveHue.Foreground = System.Windows.Media.Brushes.LightGray;
                            this.ucColorR_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                            this.ucColorG_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                            this.ucColorB_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                        }
                    }
                }
            }
            catch (System.Exception ee)
            {
                OutputDebugString("[CybeLio][Lighting][ReactiveColorLevel_Checked] Exception: " + ee.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the stored color of the checked slot for the selected effect into the m_color*
        /// controls, the iCEColorLevel arrays and the HSL controls, and repaints that slot's
        /// swatch. Clearing m_bReactiveColor first keeps OnTextChanged_Reactive from writing into
        /// settings until a slider handler sets the flag again.
        /// </summary>
        private void ReactiveDoubleColor_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            Lighting.getInstance().m_bColorPicker = true;
            this.m_bReactiveColor = false;
            this.btnSave.IsEnabled = true;
            this.GradientSlider();
            System.Nullable<bool> isChecked = this.RbtnSingle_Reactive.IsChecked;
            bool expected = true;
            if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
            {
                // Single mode fills color level 1 from ReactiveColor_Single; the first index of
                // iCEColorLevel1 is the effect and the second is the component, 0 to 2.
                this.m_colorR[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[0]);
                this.m_colorG[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[1]);
                this.m_colorB[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[2]);
                this.iCEColorLevel1[this.lvEffect.SelectedIndex, 0] = this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[0];
                this.iCEColorLevel1[this.lvEffect.SelectedIndex, 1] = this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[1];
                this.iCEColorLevel1[this.lvEffect.SelectedIndex, 2] = this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[2];
                this.SetHSLParamsFromRGB(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[0], this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[1], this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[2]);
                System.Windows.Shapes.Rectangle rectangle = (this.RbtnSingleColor_Reactive.Template.FindName("Rect", this.RbtnSingleColor_Reactive) as System.Windows.Shapes.Rectangle);
                // Convert.ToByte throws for stored values outside 0 to 255. This handler has no
                // catch, so such an exception propagates to the event's caller.
                rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[0]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[1]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[2])));
            }
            // As in OnTextChanged_Reactive, Single and Double are tested independently, and within
            // Double, slot 01 wins over slot 02.
            isChecked = this.RbtnDouble_Reactive.IsChecked;
            expected = true;
            if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
            {
                isChecked = this.RbtnDoubleColor01_Reactive.IsChecked;
                expected = true;
                if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                {
                    this.m_colorR[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[0]);
                    this.m_colorG[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[1]);
                    this.m_colorB[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[2]);
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 0] = this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[0];
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 1] = this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[1];
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 2] = this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[2];
                    this.SetHSLParamsFromRGB(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[0], this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[1], this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[2]);
                    System.Windows.Shapes.Rectangle rectangle2 = (this.RbtnDoubleColor01_Reactive.Template.FindName("Rect", this.RbtnDoubleColor01_Reactive) as System.Windows.Shapes.Rectangle);
                    rectangle2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[0]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[1]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[2])));
                }
                else
                {
                    isChecked = this.RbtnDoubleColor02_Reactive.IsChecked;
                    expected = true;
                    if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                    {
                        this.m_colorR[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[0]);
                        this.m_colorG[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[1]);
                        this.m_colorB[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[2]);
                        // Slot 02 goes to iCEColorLevel2, while Single and slot 01 both use
                        // iCEColorLevel1.
                        this.iCEColorLevel2[this.lvEffect.SelectedIndex, 0] = this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[0];
                        this.iCEColorLevel2[this.lvEffect.SelectedIndex, 1] = this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[1];
                        this.iCEColorLevel2[this.lvEffect.SelectedIndex, 2] = this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[2];
                        this.SetHSLParamsFromRGB(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[0], this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[1], this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[2]);
                        System.Windows.Shapes.Rectangle rectangle3 = (this.RbtnDoubleColor02_Reactive.Template.FindName("Rect", this.RbtnDoubleColor02_Reactive) as System.Windows.Shapes.Rectangle);
                        rectangle3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[0]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[1]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[2])));
                    }
                }
            }
        }

        /// <summary>
        /// Maps the checked brightness radio to byteBrightness for the selected effect. Each radio
        /// is tested on its own with no else, so if several were checked the last tested (100)
        /// would win. If none is checked, the value is unchanged.
        /// </summary>
        private void ReactiveBrightness_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.btnSave.IsEnabled = true;
            System.Nullable<bool> isChecked = this.RBtnReactiveBrightness_0.IsChecked;
            bool expected = true;

            // Comparing the nullable with null is the same HasValue test the other checks use.
            if (isChecked.GetValueOrDefault() == expected & isChecked != null)
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = 0;
            isChecked = this.RBtnReactiveBrightness_25.IsChecked;
            expected = true;
            if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            isChecked = this.RBtnReactiveBrightness_50.IsChecked;
            expected = true;
            if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            isChecked = this.RBtnReactiveBrightness_75.IsChecked;
            expected = true;
            if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            isChecked = this.RBtnReactiveBrightness_100.IsChecked;
            expected = true;
            if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }

        /// <summary>
        /// Maps the Short, Medium and Long duration radios to iSpeed values 8, 15 and 22. If none
        /// is checked, iSpeed keeps its value, and save is enabled either way.
        /// </summary>
        private void ReactiveDuration_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.btnSave.IsEnabled = true;
            System.Nullable<bool> isChecked = this.RbtnSpeedShort_DURATION_Reactive.IsChecked;
            bool expected = true;
            if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 8;
            isChecked = this.RbtnSpeedMedium_DURATION_Reactive.IsChecked;
            expected = true;
            if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 15;
            isChecked = this.RbtnSpeedLong_DURATION_Reactive.IsChecked;
            expected = true;
            if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 22;
        }

        /// <summary>
        /// On a left click, asks the selected effect's picker for an RGB color built from the
        /// Starry Night saturation and brightness slider values. It stores that color as the sky
        /// background (iBackground) or as the star color (iColor), depending on which swatch radio
        /// is checked, and mirrors it into the RGB and HSL controls.
        /// </summary>
        private void OnMouseLeftButtonDown_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                this.m_bStarryNightColor = true;
                ColorElements colorElements = this.m_colorPicker[this.lvEffect.SelectedIndex].HSLtoRGB(this.slider_Saturation_StarryNight.Value, this.slider_Brighness_StarryNight.Value);
                System.Nullable<bool> isChecked = this.RbtnSingleColor_StarsStarryNight_Sky.IsChecked;
                bool expected = true;
                // Sky is tested first, and Stars only when Sky is not checked. With neither
                // checked, no setting is written, but the RGB and HSL controls are still updated
                // below.
                if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                {
                    System.Windows.Shapes.Rectangle rectangle = (this.RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", this.RbtnSingleColor_StarsStarryNight_Sky) as System.Windows.Shapes.Rectangle);
                    // Convert.ToByte rounds any fractional component to the nearest integer, with
                    // halves going to even, and throws for values outside 0 to 255; the catch
                    // below logs that case.
                    rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(colorElements.R), System.Convert.ToByte(colorElements.G), System.Convert.ToByte(colorElements.B)));
                    System.Windows.Media.Brush brush = rectangle.Fill;
                    // Components are read back from the new brush rather than from colorElements,
                    // so settings receive the rounded byte values; for example, 127.6 is stored as
                    // 128.
                    this.m_settings[this.lvEffect.SelectedIndex].iBackground[0] = ((System.Windows.Media.Color)brush.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R;
                    this.m_settings[this.lvEffect.SelectedIndex].iBackground[1] = ((System.Windows.Media.Color)brush.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G;
                    this.m_settings[this.lvEffect.SelectedIndex].iBackground[2] = ((System.Windows.Media.Color)brush.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B;
                    this.SetHSLParamsFromRGB(System.Convert.ToInt32(colorElements.R), System.Convert.ToInt32(colorElements.G), System.Convert.ToInt32(colorElements.B));
                }
                else
                {
                    isChecked = this.RbtnSingleColor_StarsStarryNight_Stars.IsChecked;
                    expected = true;
                    if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                    {
                        System.Windows.Shapes.Rectangle rectangle2 = (this.RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", this.RbtnSingleColor_StarsStarryNight_Stars) as System.Windows.Shapes.Rectangle);
                        rectangle2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(colorElements.R), System.Convert.ToByte(colorElements.G), System.Convert.ToByte(colorElements.B)));
                        System.Windows.Media.Brush brush2 = rectangle2.Fill;
                        this.m_settings[this.lvEffect.SelectedIndex].iColor[0] = ((System.Windows.Media.Color)brush2.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R;
                        this.m_settings[this.lvEffect.SelectedIndex].iColor[1] = ((System.Windows.Media.Color)brush2.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G;
                        this.m_settings[this.lvEffect.SelectedIndex].iColor[2] = ((System.Windows.Media.Color)brush2.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B;
                    }
                }
                // The selected effect's RGB controls and the HSL controls follow the picked color
                // whichever swatch received it, even when neither did.
                this.m_colorR[this.lvEffect.SelectedIndex].setValue(System.Convert.ToInt32(colorElements.R));
                this.m_colorG[this.lvEffect.SelectedIndex].setValue(System.Convert.ToInt32(colorElements.G));
                this.m_colorB[this.lvEffect.SelectedIndex].setValue(System.Convert.ToInt32(colorElements.B));
                this.SetHSLParamsFromRGB(System.Convert.ToInt32(colorElements.R), System.Convert.ToInt32(colorElements.G), System.Convert.ToInt32(colorElements.B));
                // These two steps run only after a pick that did not throw.
                this.m_bUsingPicker = false;
                this.btnSave.IsEnabled = true;
            }
            catch (System.Exception ee)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnMouseLeftButtonDown_StarryNight] Exception: " + ee.Message.ToString());
            }
        }

        /// <summary>
        /// Repeats the click handler's conversion and storage on each preview mouse move while the
        /// left button is held, so dragging updates the color continuously.
        /// </summary>
        private void OnPreviewMouseMove_StarryNight(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Hovering without a pressed left button changes nothing, not even
                // m_bStarryNightColor.
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                {
                    return;
                }
                this.m_bStarryNightColor = true;
                ColorElements colorElements = this.m_colorPicker[this.lvEffect.SelectedIndex].HSLtoRGB(this.slider_Saturation_StarryNight.Value, this.slider_Brighness_StarryNight.Value);
                System.Nullable<bool> isChecked = this.RbtnSingleColor_StarsStarryNight_Sky.IsChecked;
                bool expected = true;
                if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                {
                    System.Windows.Shapes.Rectangle rectangle = (this.RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", this.RbtnSingleColor_StarsStarryNight_Sky) as System.Windows.Shapes.Rectangle);
                    rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(colorElements.R), System.Convert.ToByte(colorElements.G), System.Convert.ToByte(colorElements.B)));
                    System.Windows.Media.Brush brush = rectangle.Fill;
                    this.m_settings[this.lvEffect.SelectedIndex].iBackground[0] = ((System.Windows.Media.Color)brush.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R;
                    this.m_settings[this.lvEffect.SelectedIndex].iBackground[1] = ((System.Windows.Media.Color)brush.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G;
                    this.m_settings[this.lvEffect.SelectedIndex].iBackground[2] = ((System.Windows.Media.Color)brush.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B;
                }
                else
                {
                    isChecked = this.RbtnSingleColor_StarsStarryNight_Stars.IsChecked;
                    expected = true;
                    if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                    {
                        System.Windows.Shapes.Rectangle rectangle2 = (this.RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", this.RbtnSingleColor_StarsStarryNight_Stars) as System.Windows.Shapes.Rectangle);
                        rectangle2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(colorElements.R), System.Convert.ToByte(colorElements.G), System.Convert.ToByte(colorElements.B)));
                        System.Windows.Media.Brush brush2 = rectangle2.Fill;
                        this.m_settings[this.lvEffect.SelectedIndex].iColor[0] = ((System.Windows.Media.Color)brush2.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R;
                        this.m_settings[this.lvEffect.SelectedIndex].iColor[1] = ((System.Windows.Media.Color)brush2.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G;
                        this.m_settings[this.lvEffect.SelectedIndex].iColor[2] = ((System.Windows.Media.Color)brush2.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B;
                    }
                }
                this.m_colorR[this.lvEffect.SelectedIndex].setValue(System.Convert.ToInt32(colorElements.R));
                this.m_colorG[this.lvEffect.SelectedIndex].setValue(System.Convert.ToInt32(colorElements.G));
                this.m_colorB[this.lvEffect.SelectedIndex].setValue(System.Convert.ToInt32(colorElements.B));
                // Unlike the click handler, the Sky branch here makes no SetHSLParamsFromRGB call
                // of its own, so the HSL controls are updated only at this line.
                this.SetHSLParamsFromRGB(System.Convert.ToInt32(colorElements.R), System.Convert.ToInt32(colorElements.G), System.Convert.ToInt32(colorElements.B));
                this.m_bUsingPicker = false;
                this.btnSave.IsEnabled = true;
            }
            catch (System.Exception ee)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnPreviewMouseMove_StarryNight] Exception: " + ee.Message.ToString());
            }
        }

        private void OnClick_StarryNight(object sender, System.EventArgs e)
        {
        }
    }
}
