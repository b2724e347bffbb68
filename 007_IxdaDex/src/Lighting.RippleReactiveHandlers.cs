/*
 * Event handlers for the Ripple and Reactive lighting panels keep the on-screen controls and the
 * color values stored in m_setting in step. The Ripple color-level handler switches between an
 * editable single-color layout and a masked random layout, and on random it wipes the stored
 * ripple stops. For Reactive, the RGB boxes, the color picker and the saturation and brightness
 * sliders feed one another. The checked color radio decides whether ReactiveColor_Single,
 * ReactiveColor_Double01 or ReactiveColor_Double02 receives the color. Shared flags
 * (m_bReactiveClick, m_bColorPicker, m_bUsingPicker and the slider mouse-down flags) decide which
 * handler recomputes colors.
 */
#region Using Directives

using IxdaDex;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Interop;


#endregion Using Directives

namespace IxdaDex
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Runs when a ripple color-level radio is checked. It rebuilds the panel from whichever of
        /// RbtnSingle_Ripple and RbtnRandom_Ripple is now checked, not from the sender. If neither
        /// is checked, only the flag and save-button steps run. Any exception is caught and sent to
        /// the debugger output instead of reaching WPF.
        /// </summary>
        private void RippleColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Marks that the color change came from a radio selection; the Reactive saturation
                // and brightness handlers clear this flag again.
                m_bColorPicker = true;
                // The save button is re-enabled only while m_bLoadProfile is set, unlike the
                // brightness, speed and width handlers below, which enable it unconditionally.
                if (m_bLoadProfile) BtnSave.IsEnabled = true;
                if (RbtnSingle_Ripple.IsChecked == true)
                {
                    // Single color: the masks over the pattern combo, color bar and pattern canvas
                    // are hidden so the user can edit stops.
                    cbColorPattern_Ripple.IsEnabled = true;
                    RectCombox_Mask.Visibility = Visibility.Hidden;
                    sliderColorBar_Ripple_Mask.Visibility = Visibility.Hidden;
                    PatternRippleCanvas_Mask.Visibility = Visibility.Hidden;

                    // The add and delete stop buttons, the picker with its selection circle, the
                    // per-channel buttons and both sliders are all enabled together; the random
                    // branch below turns off the same set.
                    BtnAdd_Ripple.IsEnabled = true;
                    BtnDel_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    BtnRippleImglight_r.IsEnabled = true;
                    BtnRippleImglight_g.IsEnabled = true;
                    BtnRippleImglight_b.IsEnabled = true;
                    slider_Saturation_Ripple.IsEnabled = true;
                    slider_Brighness_Ripple.IsEnabled = true;

                    // LightGray text marks the hue and RGB readouts as active; the random branch
                    // uses Gray for the inactive look.
                    TbRippleHue.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorR_Ripple.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorG_Ripple.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorB_Ripple.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                }
                else if (RbtnRandom_Ripple.IsChecked == true)
                {
                    // Random color: each of the seven separation locations, indices 0 through 6,
                    // is set to 255.
                    m_setting.SeparateLocation_Ripple[0] = 255;
                    m_setting.SeparateLocation_Ripple[1] = 255;
                    m_setting.SeparateLocation_Ripple[2] = 255;
                    m_setting.SeparateLocation_Ripple[3] = 255;
                    m_setting.SeparateLocation_Ripple[4] = 255;
                    m_setting.SeparateLocation_Ripple[5] = 255;
                    m_setting.SeparateLocation_Ripple[6] = 255;
                    // Zeroes the R, G and B channels (i = 0..2) of each of the seven stops, so 7 ×
                    // 3 = 21 color entries end at 0 and earlier single-color stop colors are
                    // overwritten.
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
                    // The combo is disabled and the masks are shown over it, the color bar and the
                    // pattern canvas, so the pattern cannot be edited while random is active.
                    cbColorPattern_Ripple.IsEnabled = false;
                    RectCombox_Mask.Visibility = Visibility.Visible;
                    sliderColorBar_Ripple_Mask.Visibility = Visibility.Visible;
                    PatternRippleCanvas_Mask.Visibility = Visibility.Visible;

                    BtnAdd_Ripple.IsEnabled = false;
                    BtnDel_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    BtnRippleImglight_r.IsEnabled = false;
                    BtnRippleImglight_g.IsEnabled = false;
                    BtnRippleImglight_b.IsEnabled = false;
                    slider_Saturation_Ripple.IsEnabled = false;
                    slider_Brighness_Ripple.IsEnabled = false;

                    TbRippleHue.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorR_Ripple.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorG_Ripple.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorB_Ripple.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                }
            }
            catch (Exception ex)
            {
                // Assignments made before the exception stay in place; nothing is rolled back, and
                // the message goes only to OutputDebugString.
                OutputDebugString("[CybeLio][Lighting][RippleColorLevel_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Each of these three handlers only marks the profile as changed by enabling save, with no
        /// m_bLoadProfile check and no value handling.
        /// </summary>
        private void RippleBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        private void RippleSpeed_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        private void RippleWidth_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        #region Reactive

        /// <summary>
        /// Handles edits to the Reactive RGB boxes. It checks the typed color, stores it as the
        /// last accepted color and copies it into whichever color radio is checked; if the color is
        /// refused, it restores the last accepted one. While m_bReactiveClick is set, only the save
        /// and gradient steps run.
        /// </summary>
        private void OnTextChanged_Reactive(Object Sender, TextChangedEventArgs e)
        {
            try
            {
                if (m_bLoadProfile) BtnSave.IsEnabled = true;

                // GradientSlider runs on every text change before any validation, including
                // changes that are later rolled back.
                GradientSlider();

                // The radio handlers raise m_bReactiveClick around their setValue calls, so the
                // values they load are not written back into m_setting here.
                if (!m_bReactiveClick)
                {
                    // A negative reading from any one box resets all three boxes to the last
                    // accepted triple before conversion, so one bad channel cannot be paired with
                    // two new ones.
                    if (ucColorR_Reactive.getValue() < 0 || ucColorG_Reactive.getValue() < 0 || ucColorB_Reactive.getValue() < 0)
                    {
                        ucColorR_Reactive.setValue(m_iLastColorR_Reactive);
                        ucColorG_Reactive.setValue(m_iLastColorG_Reactive);
                        ucColorB_Reactive.setValue(m_iLastColorB_Reactive);
                    }
                    // The HSL conversion returns a point on the picker. The color is accepted only
                    // if its Y lies within 0 to TriangleGrid.Height; for example, with a grid 200
                    // high, a Y of 210 sends the code to the restore branch.
                    Point p = ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());

                    if (p.Y >= 0 && p.Y <= ucColorPicker_Reactive.TriangleGrid.Height)
                    {
                        // These fields are the fallback used by both restore paths, so they change
                        // only after the point check passes.
                        m_iLastColorR_Reactive = ucColorR_Reactive.getValue();
                        m_iLastColorG_Reactive = ucColorG_Reactive.getValue();
                        m_iLastColorB_Reactive = ucColorB_Reactive.getValue();

                        // Reactive
                        if (RbtnSingle_Reactive.IsChecked == true)
                        {
                            // These are separate ifs, so every checked button among the single,
                            // first double and second double color buttons gets the swatch brush
                            // and the stored triple. Convert.ToByte throws OverflowException for a
                            // channel outside 0..255, which lands in the catch below.
                            RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Reactive), Convert.ToByte(m_iLastColorG_Reactive), Convert.ToByte(m_iLastColorB_Reactive)));
                            // Only ucColorR_Reactive gets bDoNotTriggerTextChange, and the restore
                            // branch below checks only that box's flag.
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            m_setting.ReactiveColor_Single[0] = m_iLastColorR_Reactive;
                            m_setting.ReactiveColor_Single[1] = m_iLastColorG_Reactive;
                            m_setting.ReactiveColor_Single[2] = m_iLastColorB_Reactive;
                        }
                        if (RbtnDoubleColor01_Reactive.IsChecked == true)
                        {
                            RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Reactive), Convert.ToByte(m_iLastColorG_Reactive), Convert.ToByte(m_iLastColorB_Reactive)));
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            m_setting.ReactiveColor_Double01[0] = m_iLastColorR_Reactive;
                            m_setting.ReactiveColor_Double01[1] = m_iLastColorG_Reactive;
                            m_setting.ReactiveColor_Double01[2] = m_iLastColorB_Reactive;
                        }
                        if (RbtnDoubleColor02_Reactive.IsChecked == true)
                        {
                            RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Reactive), Convert.ToByte(m_iLastColorG_Reactive), Convert.ToByte(m_iLastColorB_Reactive)));
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            m_setting.ReactiveColor_Double02[0] = m_iLastColorR_Reactive;
                            m_setting.ReactiveColor_Double02[1] = m_iLastColorG_Reactive;
                            m_setting.ReactiveColor_Double02[2] = m_iLastColorB_Reactive;
                        }
                    }
                    else
                    {
                        // When the R box's bDoNotTriggerTextChange is set, the refused color is
                        // left in the boxes and the last accepted color is not restored.
                        if (ucColorR_Reactive.bDoNotTriggerTextChange) return;
                        ucColorR_Reactive.setValue(m_iLastColorR_Reactive);
                        ucColorG_Reactive.setValue(m_iLastColorG_Reactive);
                        ucColorB_Reactive.setValue(m_iLastColorB_Reactive);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnTextChanged_Reactive] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// A click on the Reactive picker converts the picker position, together with the current
        /// saturation and brightness slider values, into RGB. It then writes the three channels
        /// into the boxes and refreshes the HSL parameters from them.
        /// </summary>
        private void OnMouseLeftButtonDown_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // m_bUsingPicker is true only across the box updates and the HSL refresh below,
                // and is false again once they finish.
                m_bUsingPicker = true;

                ColorElements c = ucColorPicker_Reactive.HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);

                ucColorR_Reactive.setValue(Convert.ToInt32(c.R));
                ucColorG_Reactive.setValue(Convert.ToInt32(c.G));
                ucColorB_Reactive.setValue(Convert.ToInt32(c.B));

                // The HSL parameters are refreshed from the same integers just written to the
                // boxes, so the boxes and the HSL state describe one color.
                SetHSLParamsFromRGB(Convert.ToInt32(c.R), Convert.ToInt32(c.G), Convert.ToInt32(c.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_Reactive] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Repeats the click conversion while the mouse moves, but only with the left button held.
        /// A drag therefore updates the boxes continuously, while plain hovering does nothing.
        /// </summary>
        private void OnPreviewMouseMove_Reactive(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                {
                    return;
                }
                // Same flag bracketing as the click handler: m_bUsingPicker is raised only for the
                // duration of this update.
                m_bUsingPicker = true;

                ColorElements c = ucColorPicker_Reactive.HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);

                ucColorR_Reactive.setValue(Convert.ToInt32(c.R));
                ucColorG_Reactive.setValue(Convert.ToInt32(c.G));
                ucColorB_Reactive.setValue(Convert.ToInt32(c.B));

                SetHSLParamsFromRGB(Convert.ToInt32(c.R), Convert.ToInt32(c.G), Convert.ToInt32(c.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_Reactive] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The S slider mouse-down flag is raised on press and cleared on release.
        /// slider_Saturation_Reactive_ValueChanged recomputes colors only between the two, so value
        /// changes outside a press do not touch RGB.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = false;
        }

        /// <summary>
        /// While the saturation slider is pressed, rebuilds RGB from the hue box and both slider
        /// values, then enables or disables the picker depending on whether the result is gray.
        /// </summary>
        private void slider_Saturation_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // m_bColorPicker is cleared on every value change, whether or not the slider is
            // pressed.
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Reactive == true)
            {
                double dHueColor;
                // If the hue box does not parse as a number, the handler ends without touching RGB
                // or the picker.
                if (!double.TryParse(ucColorH_Reactive.tbColor.Text, out dHueColor)) return;
                SetRGBParamsFromHSL(dHueColor, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                // Convert.ToInt32 on a double rounds to the nearest integer with ties to even: a
                // hue of 120.5 shows as 120, and 121.5 shows as 122.
                int iHueColor = Convert.ToInt32(dHueColor);
                TbReactiveHue.Text = Convert.ToString(iHueColor);
                // Equal R, G and B means gray, where hue has no effect, so the picker is disabled
                // and its circle hidden. For example, 90,90,90 disables it, while 90,91,90 enables
                // it.
                if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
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

        private void slider_B_PreviewMouseLeftButtonDown_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = false;
        }

        /// <summary>
        /// Follows the same path as the saturation handler, gated by the B slider's mouse-down
        /// flag, but it also decides whether the saturation slider stays usable.
        /// </summary>
        private void slider_Brighness_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Reactive == true)
            {
                double dHueColor;
                // A non-numeric hue ends the handler here as well, leaving both the saturation
                // slider and the picker in their previous state.
                if (!double.TryParse(ucColorH_Reactive.tbColor.Text, out dHueColor)) return;
                SetRGBParamsFromHSL(dHueColor, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                int iHueColor = Convert.ToInt32(dHueColor);
                TbReactiveHue.Text = Convert.ToString(iHueColor);
                // && binds tighter than ||, so this reads as "all three 255" or "all three 0".
                // Pure white and pure black leave nothing for saturation to change, so the
                // saturation slider is disabled along with the picker.
                if (ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255 
                    || ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Reactive.IsEnabled = true;
                    // Any other gray, such as 128,128,128, keeps saturation usable but still
                    // disables the picker.
                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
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
        /// Runs when a Reactive mode radio (single, double or random) is checked. If the sender is
        /// the single radio, it first loads ReactiveColor_Single into the boxes and the picker.
        /// Then, regardless of the sender, it sets control availability for each mode radio that is
        /// currently checked.
        /// </summary>
        private void ReactiveColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                m_bColorPicker = true;
                if (m_bLoadProfile) BtnSave.IsEnabled = true;

                // Cleared on entry and raised again only around the stored-color load below.
                m_bReactiveClick = false;
                // Only the single radio triggers a color load here; checks of the double or random
                // radio go straight to the mode blocks.
                if (sender == RbtnSingle_Reactive)
                {
                    if (RbtnSingle_Reactive.IsChecked == true)
                    {
                        // While this flag is true, OnTextChanged_Reactive skips validation and
                        // storing, so the setValue calls below do not write back into m_setting.
                        m_bReactiveClick = true;
                        m_bColorPicker = true;

                        // HSL parameters are derived from the stored triple before the boxes are
                        // filled, and the swatch of the single color button is painted with the
                        // same triple.
                        SetHSLParamsFromRGB(m_setting.ReactiveColor_Single[0], m_setting.ReactiveColor_Single[1], m_setting.ReactiveColor_Single[2]);
                        RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.ReactiveColor_Single[0]), Convert.ToByte(m_setting.ReactiveColor_Single[1]), Convert.ToByte(m_setting.ReactiveColor_Single[2])));

                        // (int)Convert.ToByte keeps each channel as 0..255; a stored value outside
                        // that range throws OverflowException, which is caught below.
                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue((int)Convert.ToByte(m_setting.ReactiveColor_Single[0]));
                        ucColorG_Reactive.setValue((int)Convert.ToByte(m_setting.ReactiveColor_Single[1]));
                        ucColorB_Reactive.setValue((int)Convert.ToByte(m_setting.ReactiveColor_Single[2]));

                        // Same gray rule as the brightness handler: all 0 or all 255 disables both
                        // saturation and the picker, while any other equal triple disables only
                        // the picker.
                        if (ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255 
                            || ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                        {
                            slider_Saturation_Reactive.IsEnabled = false;
                            ucColorPicker_Reactive.IsEnabled = false;
                            ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Reactive.IsEnabled = true;
                            if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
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

                        m_bReactiveClick = false;
                    }
                }

                // The mode blocks are independent ifs keyed on checked state rather than on the
                // sender, so a double or random check also passes through these tests.
                if (RbtnSingle_Reactive.IsChecked == true)
                {
                    // Single mode clears both double color sub-buttons.
                    RbtnDoubleColor01_Reactive.IsChecked = false;
                    RbtnDoubleColor02_Reactive.IsChecked = false;

                    int iSingleR = Convert.ToInt32(m_setting.ReactiveColor_Single[0]);
                    int iSingleG = Convert.ToInt32(m_setting.ReactiveColor_Single[1]);
                    int iSingleB = Convert.ToInt32(m_setting.ReactiveColor_Single[2]);
                    // The gray rule is recomputed from the stored triple rather than from the
                    // boxes. For 255,255,255, bSingleGray is true and saturation is disabled;
                    // 60,60,60 disables the picker but keeps saturation enabled; 200,10,10 enables
                    // both.
                    bool bSingleGray = (iSingleR == iSingleG && iSingleG == iSingleB);
                    ucColorPicker_Reactive.IsEnabled = !bSingleGray;
                    ucColorPicker_Reactive.CircleRGB.Visibility = bSingleGray ? Visibility.Hidden : Visibility.Visible;
                    // In single mode, brightness and the channel buttons are enabled whatever the
                    // color.
                    slider_Brighness_Reactive.IsEnabled = true;
                    slider_Saturation_Reactive.IsEnabled = !(bSingleGray && (iSingleR == 0 || iSingleR == 255));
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
                    // Checking the first double color button in WPF raises its Checked event if it
                    // was unchecked. The picker and both sliders are then enabled without the gray
                    // rule used for single mode.
                    RbtnDoubleColor01_Reactive.IsChecked = true;
                    ucColorPicker_Reactive.IsEnabled = true;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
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
                // Random mode unchecks all three color buttons, disables the picker, both sliders
                // and the channel buttons, and greys out their readouts.
                if (RbtnRandom_Reactive.IsChecked == true)
                {
                    RbtnSingleColor_Reactive.IsChecked = false;
                    RbtnDoubleColor01_Reactive.IsChecked = false;
                    RbtnDoubleColor02_Reactive.IsChecked = false;

                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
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
                OutputDebugString("[CybeLio][Lighting][ReactiveColorLevel_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs when one of the three Reactive color buttons is checked. It selects the matching
        /// mode radio, loads that button's stored triple into the HSL parameters, the swatch and
        /// the RGB boxes, and applies the gray rule. Unlike the other color handlers, it has no
        /// try/catch, so an OverflowException from Convert.ToByte reaches its caller.
        /// </summary>
        private void ReactiveColor_Checked(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true;
            if (m_bLoadProfile) BtnSave.IsEnabled = true;

            // m_bReactiveClick starts false and is set false again at the end, whichever branch
            // runs.
            m_bReactiveClick = false;
            if (sender == RbtnSingleColor_Reactive)
            {
                if (RbtnSingleColor_Reactive.IsChecked == true)
                {
                    // Checking the mode radio can raise its Checked event, and that handler runs
                    // before the next line. If ReactiveColorLevel_Checked handles it, that handler
                    // clears m_bReactiveClick on entry, which is why the flag is raised only after
                    // this line.
                    RbtnSingle_Reactive.IsChecked = true;
                    m_bReactiveClick = true;
                    m_bColorPicker = true;

                    // The stored single color sets the HSL parameters and paints this button's own
                    // swatch before the boxes are filled.
                    SetHSLParamsFromRGB(m_setting.ReactiveColor_Single[0], m_setting.ReactiveColor_Single[1], m_setting.ReactiveColor_Single[2]);
                    RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.ReactiveColor_Single[0]), Convert.ToByte(m_setting.ReactiveColor_Single[1]), Convert.ToByte(m_setting.ReactiveColor_Single[2])));
                    
                    // m_bReactiveClick keeps OnTextChanged_Reactive from validating or storing
                    // these values, so loading a color does not rewrite m_setting.
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue((int)Convert.ToByte(m_setting.ReactiveColor_Single[0]));
                    ucColorG_Reactive.setValue((int)Convert.ToByte(m_setting.ReactiveColor_Single[1]));
                    ucColorB_Reactive.setValue((int)Convert.ToByte(m_setting.ReactiveColor_Single[2]));

                    // Gray rule: 0,0,0 or 255,255,255 disables both saturation and the picker,
                    // while another equal triple such as 77,77,77 disables only the picker.
                    if (ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255
                            || ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                    {
                        slider_Saturation_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Reactive.IsEnabled = true;
                        if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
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
            // The first double color button follows the same steps with ReactiveColor_Double01 and
            // selects the double mode radio.
            if (sender == RbtnDoubleColor01_Reactive)
            {
                if (RbtnDoubleColor01_Reactive.IsChecked == true)
                {
                    // As with the single button, the mode radio is checked before m_bReactiveClick
                    // is raised, so any handler it triggers cannot clear the flag for the loads
                    // below.
                    RbtnDouble_Reactive.IsChecked = true;
                    m_bReactiveClick = true;
                    m_bColorPicker = true;

                    SetHSLParamsFromRGB(m_setting.ReactiveColor_Double01[0], m_setting.ReactiveColor_Double01[1], m_setting.ReactiveColor_Double01[2]);
                    RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.ReactiveColor_Double01[0]), Convert.ToByte(m_setting.ReactiveColor_Double01[1]), Convert.ToByte(m_setting.ReactiveColor_Double01[2])));
                    
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue((int)Convert.ToByte(m_setting.ReactiveColor_Double01[0]));
                    ucColorG_Reactive.setValue((int)Convert.ToByte(m_setting.ReactiveColor_Double01[1]));
                    ucColorB_Reactive.setValue((int)Convert.ToByte(m_setting.ReactiveColor_Double01[2]));

                    if (ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255
                            || ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                    {
                        slider_Saturation_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Reactive.IsEnabled = true;
                        if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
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
            // The second double color button does the same with ReactiveColor_Double02.
            if (sender == RbtnDoubleColor02_Reactive)
            {
                if (RbtnDoubleColor02_Reactive.IsChecked == true)
                {
                    RbtnDouble_Reactive.IsChecked = true;
                    m_bReactiveClick = true;
                    m_bColorPicker = true;

                    SetHSLParamsFromRGB(m_setting.ReactiveColor_Double02[0], m_setting.ReactiveColor_Double02[1], m_setting.ReactiveColor_Double02[2]);
                    RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.ReactiveColor_Double02[0]), Convert.ToByte(m_setting.ReactiveColor_Double02[1]), Convert.ToByte(m_setting.ReactiveColor_Double02[2])));
                    
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue((int)Convert.ToByte(m_setting.ReactiveColor_Double02[0]));
                    ucColorG_Reactive.setValue((int)Convert.ToByte(m_setting.ReactiveColor_Double02[1]));
                    ucColorB_Reactive.setValue((int)Convert.ToByte(m_setting.ReactiveColor_Double02[2]));

                    if (ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255
                            || ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                    {
                        slider_Saturation_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Reactive.IsEnabled = true;
                        if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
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
            // Reset after all three branches, so later text edits are validated and stored again.
            m_bReactiveClick = false;
        }

        /// <summary>
        /// Both handlers only enable the save button, with no m_bLoadProfile check.
        /// </summary>
        private void ReactiveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        private void ReactiveDuration_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }
        #endregion Reactive
    }
}
