/*
 * Handles the Ripple and Reactive lighting panels: saturation and brightness slider drags,
 * colour-picker clicks and drags, RGB text-box edits, and mode radio buttons. Mouse-down and
 * mouse-up handlers set per-slider flags, and the ValueChanged handlers only recompute colour
 * while their flag is set. A recompute takes hue from the hue text box and the two slider values,
 * then locks or unlocks the hue picker (and, for brightness, the saturation slider) according to
 * whether R, G and B are equal or pure white or black. Reactive colour edits are copied into the
 * m_setting array of whichever colour swatch is checked. m_bReactiveClick blocks that copy while a
 * mode switch loads a stored colour, and Random modes grey out the controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Management;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Xml.Serialization;

namespace ZALDENIX
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        //RIPPLE--------------------------------------------------------

        #region slider_Saturation_Ripple_ValueChanged
        private void slider_Saturation_Ripple_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false; //使用顏色滑桿插換顏色，所以非使用_Color_PreviewMouse的方法
            // Reacts only while the left button is held on the saturation slider. Value changes
            // made from code leave the colour as it is.
            if (m_sliderS_LMouseDown_Ripple)
            {
                GradientSlider();
                double dHValue;
                // Hue is read from the hue box text, not from a slider. If that text does not
                // parse as a number (for example while the box is empty), the handler returns
                // without recomputing anything.
                if (!double.TryParse(ucColorH_Ripple.tbColor.Text, out dHValue))
                    return;
                double dSValue = slider_Saturation_Ripple.Value;
                double dLValue = slider_Brighness_Ripple.Value;
                // Hue from the text box is combined with the two slider values. The grey test
                // below reads the R, G and B boxes after this call.
                SetRGBParamsFromHSL(dHValue, dSValue, dLValue);

                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // neighbour. For example, a hue text of 200.7 shows as 201, 120.5 shows as 120,
                // and 121.5 shows as 122.
                int iHValue = System.Convert.ToInt32(dHValue);
                TbRippleHue.Text = System.Convert.ToString(iHValue);

                //BUG-REAQ-1525
                //BUG-REAQ-2460
                if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                {
                    // Equal channels, for example 128,128,128, form a grey with no hue. In that
                    // case the picker is disabled and its circle marker hidden. Any unequal mix
                    // re-enables the picker and shows the marker.
                    this.ucColorPicker_Ripple.IsEnabled = false;
                    this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Ripple.IsEnabled = true;
                    this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                }
                //===== BUG-REAQ-1525 =====
            }
        }
        #endregion

        #region slider_B_PreviewMouseLeftButtonDown_Ripple
        /// <summary>
        /// Sets the flag that lets the Ripple brightness ValueChanged handler recompute colour. The
        /// mouse-up handler below clears it again.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Ripple = true;
        }
        #endregion

        #region slider_B_PreviewMouseLeftButtonUp_Ripple
        private void slider_B_PreviewMouseLeftButtonUp_Ripple(object sender, MouseButtonEventArgs e)
        {
            // Once this flag is cleared, further brightness value changes (such as those set from
            // code) are ignored by the recompute below.
            m_sliderB_LMouseDown_Ripple = false;
        }
        #endregion

        #region slider_Brighness_Ripple_ValueChanged
        private void slider_Brighness_Ripple_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false; //使用顏色滑桿插換顏色，所以非使用_Color_PreviewMouse的方法
            // Same gating as saturation: only a drag with the left button down on the brightness
            // slider rebuilds the colour.
            if (m_sliderB_LMouseDown_Ripple)
            {
            double dHValue;
            // A non-numeric hue text ends the handler here, before any colour or lock state is
            // touched.
            if (!double.TryParse(ucColorH_Ripple.tbColor.Text, out dHValue))
                return;
            double dSValue = slider_Saturation_Ripple.Value;
            double dLValue = slider_Brighness_Ripple.Value;
            SetRGBParamsFromHSL(dHValue, dSValue, dLValue);

            int iHValue = System.Convert.ToInt32(dHValue);
            // Mirrors the rounded hue into TbRippleHue, so the label shows an integer even if the
            // hue box holds a fraction.
            TbRippleHue.Text = System.Convert.ToString(iHValue);

            //BUG-REAQ-1525
            //BUG-REAQ-2460
            if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255 ||
                ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
            {
                // Pure white (255,255,255) and pure black (0,0,0) are tested first. For those,
                // both the saturation slider and the picker are locked. Any other colour unlocks
                // saturation and then falls through to the grey test.
                slider_Saturation_Ripple.IsEnabled = false;
                this.ucColorPicker_Ripple.IsEnabled = false;
                this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
            }
            else
            {
                slider_Saturation_Ripple.IsEnabled = true;
                // Other greys, such as 60,60,60, keep saturation usable but still disable the
                // picker and hide its marker.
                if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                {
                    this.ucColorPicker_Ripple.IsEnabled = false;
                    this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Ripple.IsEnabled = true;
                    this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                }
            }
            //===== BUG-REAQ-1525 =====
            }
        }
        #endregion

        #region RippleColorLevel_Checked
        private void RippleColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            // Any exception is written to the debug output and swallowed. Control states already
            // changed before the failure keep their new values.
            try
            {
                // Set to true here, whereas the slider ValueChanged handlers set it to false, so
                // it tracks which kind of control last changed the colour.
                m_bColorPicker = true;

                // Save is enabled only when m_bLoadProfile is set. Otherwise the Save button keeps
                // its current state.
                if (m_bLoadProfile)
                {
                    BtnSave.IsEnabled = true;
                }

                // Single mode unlocks the pattern combo box, hides the three mask overlays,
                // enables add/delete, the picker, the r/g/b buttons and both sliders, and uses
                // LightGray for the value text. If neither Single nor Random is checked, no branch
                // runs.
                if (RbtnSingle_Ripple.IsChecked == true)
                {
                    this.cbColorPattern_Ripple.IsEnabled = true;

                    this.RectCombox_Mask.Visibility = Visibility.Hidden;
                    this.sliderColorBar_Ripple_Mask.Visibility = Visibility.Hidden;
                    this.PatternRippleCanvas_Mask.Visibility = Visibility.Hidden;
                    this.BtnAdd_Ripple.IsEnabled = true;
                    this.BtnDel_Ripple.IsEnabled = true;

                    this.ucColorPicker_Ripple.IsEnabled = true;
                    this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    //Button color light
                    this.BtnRippleImglight_r.IsEnabled = true;
                    this.BtnRippleImglight_g.IsEnabled = true;
                    this.BtnRippleImglight_b.IsEnabled = true;
                    // S & L ctrl
                    this.slider_Saturation_Ripple.IsEnabled = true;
                    this.slider_Brighness_Ripple.IsEnabled = true;
                    // Textbox  value color
                    TbRippleHue.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorR_Ripple.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorG_Ripple.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorB_Ripple.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                }
                else if (RbtnRandom_Ripple.IsChecked == true)
                {
                    // Set Merge value
                    m_setting.SeparateLocation_Ripple[0] = 255;
                    // In Random mode, all seven separation locations (indices 0 to 6) are set to
                    // 255. The loop below then clears the separation colours, so the stored
                    // gradient is overwritten, not just hidden.
                    m_setting.SeparateLocation_Ripple[1] = 255;
                    m_setting.SeparateLocation_Ripple[2] = 255;
                    m_setting.SeparateLocation_Ripple[3] = 255;
                    m_setting.SeparateLocation_Ripple[4] = 255;
                    m_setting.SeparateLocation_Ripple[5] = 255;
                    m_setting.SeparateLocation_Ripple[6] = 255;


                    // Each pass zeroes channel i for all seven separation rows. Three passes
                    // therefore clear 7 × 3 = 21 entries.
                    for (int i = 0; i < 3; i++)
                    {
                        m_setting.SeparateColor_Ripple[0, i] = 0;
                        m_setting.SeparateColor_Ripple[1, i] = 0;
                        m_setting.SeparateColor_Ripple[2, i] = 0;
                        m_setting.SeparateColor_Ripple[3, i] = 0;
                        m_setting.SeparateColor_Ripple[4, i] = 0;
                        m_setting.SeparateColor_Ripple[5, i] = 0;
                        m_setting.SeparateColor_Ripple[6, i] = 0;
                    }

                    // Random mode is the reverse of Single: it locks the pattern combo, shows the
                    // masks over the combo, colour bar and pattern canvas, and disables
                    // add/delete, the picker, the r/g/b buttons and both sliders. The value text
                    // turns Gray.
                    this.cbColorPattern_Ripple.IsEnabled = false;

                    this.RectCombox_Mask.Visibility = Visibility.Visible;
                    this.sliderColorBar_Ripple_Mask.Visibility = Visibility.Visible;
                    this.PatternRippleCanvas_Mask.Visibility = Visibility.Visible;
                    this.BtnAdd_Ripple.IsEnabled = false;
                    this.BtnDel_Ripple.IsEnabled = false;

                    this.ucColorPicker_Ripple.IsEnabled = false;
                    this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    //Button color light
                    this.BtnRippleImglight_r.IsEnabled = false;
                    this.BtnRippleImglight_g.IsEnabled = false;
                    this.BtnRippleImglight_b.IsEnabled = false;
                    // S & L ctrl
                    this.slider_Saturation_Ripple.IsEnabled = false;
                    this.slider_Brighness_Ripple.IsEnabled = false;
                    // Textbox  value color
                    TbRippleHue.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorR_Ripple.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorG_Ripple.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorB_Ripple.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][RippleColorLevel_Checked] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        #region RippleBrightness_Checked
        private void RippleBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // Unlike RippleColorLevel_Checked, this enables Save without checking m_bLoadProfile.
            BtnSave.IsEnabled = true;
        }
        #endregion

        #region RippleSpeed_Checked
        private void RippleSpeed_Checked(object sender, RoutedEventArgs e)
        {
            // Enables Save on every Checked event of these speed options, with no profile check.
            BtnSave.IsEnabled = true;
        }
        #endregion

        #region RippleWidth_Checked
        private void RippleWidth_Checked(object sender, RoutedEventArgs e)
        {
            // Enables Save on every Checked event of these width options, with no profile check.
            BtnSave.IsEnabled = true;
        }
        #endregion

        //REACTIVE--------------------------------------------------------

        #region OnTextChanged_Reactive
        /// <summary>
        /// 1. 自動跳色, 加上一個背景轉換
        /// 2. 切換and執行時, 顏色與滑桿保持一致
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void OnTextChanged_Reactive(object Sender, TextChangedEventArgs e)
        {
            // Failures, including byte conversion of out-of-range channels, are caught and logged
            // to the debug output, so the text edit itself is never blocked.
            try
            {
                if (m_bLoadProfile)
                {
                    BtnSave.IsEnabled = true;
                }
                // GradientSlider runs on every text change, before the m_bReactiveClick test, so
                // it also runs while a mode switch is loading a stored colour.
                GradientSlider();    //color calibration
                // ReactiveColorLevel_Checked sets m_bReactiveClick while it writes the stored
                // Single colour into the boxes. Skipping the rest here keeps those writes from
                // being copied back into m_setting.
                if (!m_bReactiveClick)
                {
                    #region 輸入 RGB 數值調整成親和的格式
                    // If any box reads a negative value, all three boxes go back to the last
                    // accepted colour. For example, R=10, G=-1, B=30 is replaced by
                    // m_iLastColorR/G/B_Reactive as a set.
                    if (ucColorR_Reactive.getValue() < 0 || ucColorG_Reactive.getValue() < 0 || ucColorB_Reactive.getValue() < 0)
                    {
                        ucColorR_Reactive.setValue(m_iLastColorR_Reactive);
                        ucColorG_Reactive.setValue(m_iLastColorG_Reactive);
                        ucColorB_Reactive.setValue(m_iLastColorB_Reactive);
                    }                    
                    #endregion

                    // RGBtoHSL returns a Point. Only its Y coordinate is used, as an acceptance
                    // test against the picker triangle's height.
                    Point ptHSL = ucColorPicker_Reactive.RGBtoHSL(
                        System.Convert.ToDouble(ucColorR_Reactive.getValue()),
                        System.Convert.ToDouble(ucColorG_Reactive.getValue()),
                        System.Convert.ToDouble(ucColorB_Reactive.getValue()));

                    // A colour is accepted when 0 ≤ Y ≤ TriangleGrid.Height. It becomes the new
                    // last-known-good colour and is written to the swatch whose radio is checked.
                    if (ptHSL.Y >= 0 && ptHSL.Y <= ucColorPicker_Reactive.TriangleGrid.Height)
                    {
                        m_iLastColorR_Reactive = ucColorR_Reactive.getValue();
                        m_iLastColorG_Reactive = ucColorG_Reactive.getValue();
                        m_iLastColorB_Reactive = ucColorB_Reactive.getValue();
                        // The three swatch tests are independent ifs, so every checked swatch gets
                        // the colour. If none is checked, as in Random mode, nothing is stored in
                        // m_setting.
                        if (RbtnSingle_Reactive.IsChecked == true)
                        {
                            // Convert.ToByte throws for values above 255. The catch then logs the
                            // error, but m_iLastColor*_Reactive already hold the new values by
                            // that point.
                            RbtnSingleColor_Reactive.Background =
                                new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_iLastColorR_Reactive),
                                System.Convert.ToByte(m_iLastColorG_Reactive), System.Convert.ToByte(m_iLastColorB_Reactive)));
                            // This flag is read in this handler only in the rejection branch
                            // below. There it stops the rollback to the last accepted colour.
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;

                            // Indices 0, 1 and 2 of ReactiveColor_Single hold R, G and B, in the
                            // same order as the boxes.
                            m_setting.ReactiveColor_Single[0] = m_iLastColorR_Reactive;
                            m_setting.ReactiveColor_Single[1] = m_iLastColorG_Reactive;
                            m_setting.ReactiveColor_Single[2] = m_iLastColorB_Reactive;
                        }
                        if (RbtnDoubleColor01_Reactive.IsChecked == true)
                        {
                            RbtnDoubleColor01_Reactive.Background =
                            new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_iLastColorR_Reactive),
                            System.Convert.ToByte(m_iLastColorG_Reactive), System.Convert.ToByte(m_iLastColorB_Reactive)));
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;

                            // The first colour of the Double mode is stored in
                            // ReactiveColor_Double01, with the same R, G, B index layout.
                            m_setting.ReactiveColor_Double01[0] = m_iLastColorR_Reactive;
                            m_setting.ReactiveColor_Double01[1] = m_iLastColorG_Reactive;
                            m_setting.ReactiveColor_Double01[2] = m_iLastColorB_Reactive;
                        }
                        if (RbtnDoubleColor02_Reactive.IsChecked == true)
                        {
                            RbtnDoubleColor02_Reactive.Background =
                            new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_iLastColorR_Reactive),
                            System.Convert.ToByte(m_iLastColorG_Reactive), System.Convert.ToByte(m_iLastColorB_Reactive)));
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;

                            // The second Double colour goes to ReactiveColor_Double02. It is
                            // independent of Double01, so editing one swatch leaves the other
                            // unchanged.
                            m_setting.ReactiveColor_Double02[0] = m_iLastColorR_Reactive;
                            m_setting.ReactiveColor_Double02[1] = m_iLastColorG_Reactive;
                            m_setting.ReactiveColor_Double02[2] = m_iLastColorB_Reactive;
                        }
                    }
                    else
                    {
                        // When the R box's flag is set, a rejected colour is left in the boxes as
                        // entered, and neither the last-known-good values nor m_setting change.
                        if (ucColorR_Reactive.bDoNotTriggerTextChange)
                        {
                            return;
                        }
                        // Otherwise the boxes roll back to the last accepted colour, so an
                        // out-of-range entry never stays visible.
                        ucColorR_Reactive.setValue(m_iLastColorR_Reactive);
                        ucColorG_Reactive.setValue(m_iLastColorG_Reactive);
                        ucColorB_Reactive.setValue(m_iLastColorB_Reactive);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnTextChanged_Reactive] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        #region OnMouseLeftButtonDown_Reactive
        private void OnMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // m_bUsingPicker is true only for the span in which the picker's colour is pushed
                // into the R, G and B boxes, and is cleared at the end.
                m_bUsingPicker = true;
                // HSLtoRGB gets the current saturation and brightness slider values and returns R,
                // G and B as doubles.
                ColorElements cl = ucColorPicker_Reactive.HSLtoRGB(this.slider_Saturation_Reactive.Value, this.slider_Brighness_Reactive.Value);
                // The doubles are rounded with Convert.ToInt32, halves going to even. For example,
                // 127.5 becomes 128 and 126.5 becomes 126.
                ucColorR_Reactive.setValue(System.Convert.ToInt32(cl.R));
                ucColorG_Reactive.setValue(System.Convert.ToInt32(cl.G));
                ucColorB_Reactive.setValue(System.Convert.ToInt32(cl.B));
                // The same rounded integers are passed to SetHSLParamsFromRGB, so the HSL
                // parameters match the values now shown in the boxes.
                SetHSLParamsFromRGB(System.Convert.ToInt32(cl.R), System.Convert.ToInt32(cl.G), System.Convert.ToInt32(cl.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnMouseLeftButtonDown_Reactive] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        #region OnPreviewMouseMove_Reactive
        private void OnPreviewMouseMove_Reactive(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Hovering with the button up returns at once. Only a drag with the left button
                // held recomputes the colour.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }

                // Repeats the click sequence on each move event during a drag, so the boxes follow
                // the pointer continuously.
                this.m_bUsingPicker = true;
                ColorElements cl = ucColorPicker_Reactive.HSLtoRGB(this.slider_Saturation_Reactive.Value, this.slider_Brighness_Reactive.Value);
                ucColorR_Reactive.setValue(System.Convert.ToInt32(cl.R));
                ucColorG_Reactive.setValue(System.Convert.ToInt32(cl.G));
                ucColorB_Reactive.setValue(System.Convert.ToInt32(cl.B));
                SetHSLParamsFromRGB(System.Convert.ToInt32(cl.R), System.Convert.ToInt32(cl.G), System.Convert.ToInt32(cl.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnPreviewMouseMove_Reactive] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        #region slider_S_PreviewMouseLeftButtonDown_Reactive
        private void slider_S_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            // Lets the Reactive saturation ValueChanged handler rebuild colour until the matching
            // mouse-up clears it.
            m_sliderS_LMouseDown_Reactive = true;
        }
        #endregion

        #region slider_S_PreviewMouseLeftButtonUp_Reactive
        private void slider_S_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = false;
        }
        #endregion

        #region slider_Saultation_LevelingChanged_Reactive
        private void slider_Saturation_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false; //使用顏色滑桿插換顏色，所以非使用_Color_PreviewMouse的方法

            // Only a user drag on the saturation slider recomputes colour. Value changes from code
            // are ignored here.
            if (m_sliderS_LMouseDown_Reactive)
            {
                GradientSlider();
                double dHValue;
                // An unparsable hue text ends the handler before GradientSlider's result is
                // followed by any colour change.
                if (!double.TryParse(ucColorH_Reactive.tbColor.Text, out dHValue))
                    return;
                double dSValue = slider_Saturation_Reactive.Value;
                double dLValue = slider_Brighness_Reactive.Value;
                SetRGBParamsFromHSL(dHValue, dSValue, dLValue);

                int iHValue = System.Convert.ToInt32(dHValue);
                // Shows the rounded hue in TbReactiveHue. For example, a hue text of 45.6 displays
                // as 46.
                TbReactiveHue.Text = System.Convert.ToString(iHValue);

                //BUG-REAQ-1525
                //BUG-REAQ-2460
                if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                {
                    // R = G = B is a grey with no hue, so the picker is disabled and its marker
                    // hidden. Any other mix re-enables it.
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Reactive.IsEnabled = true;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                }
                //===== BUG-REAQ-1525 =====
            }
        }
        #endregion

        #region slider_B_PreviewMouseLeftButtonDown_Reactive
        private void slider_B_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            // Lets the Reactive brightness ValueChanged handler recompute colour while the button
            // is held.
            m_sliderB_LMouseDown_Reactive = true;
        }
        #endregion

        #region slider_B_PreviewMouseLeftButtonUp_Reactive
        private void slider_B_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = false;
        }
        #endregion

        #region slider_Brighness_Reactive_ValueChanged
        private void slider_Brighness_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false; //使用顏色滑桿插換顏色，所以非使用_Color_PreviewMouse的方法

            // Only a drag on the brightness slider triggers the recompute. Unlike the saturation
            // handler, this path does not call GradientSlider.
            if (m_sliderB_LMouseDown_Reactive)
            {
                double dHValue;
                if (!double.TryParse(ucColorH_Reactive.tbColor.Text, out dHValue))
                    return;
                double dSValue = slider_Saturation_Reactive.Value;
                double dLValue = slider_Brighness_Reactive.Value;
                SetRGBParamsFromHSL(dHValue, dSValue, dLValue);

                int iHValue = System.Convert.ToInt32(dHValue);
                TbReactiveHue.Text = System.Convert.ToString(iHValue);

                //BUG-REAQ-1525
                //BUG-REAQ-2460
                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255 ||
                    ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
                {
                    // Pure white or pure black locks both the saturation slider and the picker.
                    // Any other colour unlocks saturation and then applies the grey test.
                    slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Reactive.IsEnabled = true;
                    // Non-extreme greys, such as 200,200,200, keep saturation enabled but still
                    // disable and hide the picker.
                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        this.ucColorPicker_Reactive.IsEnabled = false;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Reactive.IsEnabled = true;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                //===== BUG-REAQ-1525 =====
            }
        }
        #endregion

        #region ReactiveColorLevel_Checked
        private void ReactiveColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            // Exceptions, such as a stored channel above 255 failing Convert.ToByte, are logged
            // and swallowed. Control states set before the failure stay as they are.
            try
            {
                m_bColorPicker = true;

                if (m_bLoadProfile)
                {
                    BtnSave.IsEnabled = true;
                }
                // Cleared first so that a Checked event from any control other than the Single
                // mode radio never suppresses OnTextChanged_Reactive.
                m_bReactiveClick = false;

                #region When Single mode is checked
                // The stored colour is loaded only when the sender is the Single radio and it is
                // checked. Double and Random switches skip this block.
                if (sender == this.RbtnSingle_Reactive)
                {
                    if (RbtnSingle_Reactive.IsChecked == true)
                    {
                        // While m_bReactiveClick is true, OnTextChanged_Reactive returns right
                        // after GradientSlider. The box writes below therefore do not overwrite
                        // ReactiveColor_Single with partly updated values.
                        m_bReactiveClick = true;
                        m_bColorPicker = true;

                        // The HSL parameters are set from the stored Single colour before the
                        // boxes change, so both show the same colour.
                        SetHSLParamsFromRGB(m_setting.ReactiveColor_Single[0], m_setting.ReactiveColor_Single[1], m_setting.ReactiveColor_Single[2]);
                        RbtnSingleColor_Reactive.Background =
                            new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_setting.ReactiveColor_Single[0]),
                            System.Convert.ToByte(m_setting.ReactiveColor_Single[1]), System.Convert.ToByte(m_setting.ReactiveColor_Single[2])));

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;    //It case OnTextChanged_Ripple to do four event (TextChanged * 3 ValueChanged * 1)

                        // Each stored channel goes through Convert.ToByte before setValue, so
                        // values from 0 to 255 pass and anything larger throws into the catch.
                        ucColorR_Reactive.setValue(System.Convert.ToByte(m_setting.ReactiveColor_Single[0]));
                        ucColorG_Reactive.setValue(System.Convert.ToByte(m_setting.ReactiveColor_Single[1]));
                        ucColorB_Reactive.setValue(System.Convert.ToByte(m_setting.ReactiveColor_Single[2]));

                        //BUG-REAQ-1525
                        //BUG-REAQ-2460
                        if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255 ||
                            ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
                        {
                            // White and black lock saturation and the picker. Other greys lock
                            // only the picker, as in the brightness handler.
                            slider_Saturation_Reactive.IsEnabled = false;
                            this.ucColorPicker_Reactive.IsEnabled = false;
                            this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Reactive.IsEnabled = true;
                            if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                            {
                                this.ucColorPicker_Reactive.IsEnabled = false;
                                this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                this.ucColorPicker_Reactive.IsEnabled = true;
                                this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                        //===== BUG-REAQ-1525 =====
                    }
                }
                #endregion

                // Reset so that later user edits in the boxes are again stored in m_setting.
                m_bReactiveClick = false;

                // The mode blocks that follow run for whichever mode radio is checked, whatever
                // the sender was. Single checks its own swatch and unchecks both Double swatches.
                if (RbtnSingle_Reactive.IsChecked == true)
                {
                    RbtnSingleColor_Reactive.IsChecked = true;
                    RbtnDoubleColor01_Reactive.IsChecked = false;
                    RbtnDoubleColor02_Reactive.IsChecked = false;

                    this.ucColorPicker_Reactive.IsEnabled = true;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;

                    slider_Brighness_Reactive.IsEnabled = true;
                    slider_Saturation_Reactive.IsEnabled = true;
                    BtnReactiveImglight_r.IsEnabled = true;
                    BtnReactiveImglight_g.IsEnabled = true;
                    BtnReactiveImglight_b.IsEnabled = true;
                    TbReactiveHue.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorR_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorG_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorB_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                }

                if (RbtnDouble_Reactive.IsChecked == true)
                {
                    // Double mode checks only the first Double swatch, so the first colour
                    // receives edits until the user picks the second.
                    RbtnDoubleColor01_Reactive.IsChecked = true;

                    this.ucColorPicker_Reactive.IsEnabled = true;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;

                    slider_Brighness_Reactive.IsEnabled = true;
                    slider_Saturation_Reactive.IsEnabled = true;
                    BtnReactiveImglight_r.IsEnabled = true;
                    BtnReactiveImglight_g.IsEnabled = true;
                    BtnReactiveImglight_b.IsEnabled = true;
                    TbReactiveHue.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorR_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorG_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorB_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                }

                // Random unchecks all three swatches, so OnTextChanged_Reactive stores no colour.
                // It also disables the picker, sliders and r/g/b buttons and turns the value text
                // Gray.
                if (RbtnRandom_Reactive.IsChecked == true)
                {
                    RbtnSingleColor_Reactive.IsChecked = false;
                    RbtnDoubleColor01_Reactive.IsChecked = false;
                    RbtnDoubleColor02_Reactive.IsChecked = false;

                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;

                    slider_Brighness_Reactive.IsEnabled = false;
                    slider_Saturation_Reactive.IsEnabled = false;
                    BtnReactiveImglight_r.IsEnabled = false;
                    BtnReactiveImglight_g.IsEnabled = false;
                    BtnReactiveImglight_b.IsEnabled = false;
                    TbReactiveHue.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorR_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorG_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorB_Reactive.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][ReactiveColorLevel_Checked] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

    }
}
