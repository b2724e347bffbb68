/*
 * Event handlers for the Breathing and Wave effect panels of this customization control. Each
 * handler edits the entry of m_settings chosen by lvEffect.SelectedIndex. Typed RGB values are
 * checked against the colour picker's triangle and reverted to the last accepted m_iLastColor*
 * values when they fall outside it. The saturation and brightness sliders recompute RGB only while
 * a preview mouse-down flag is set. Radio-button handlers store colour mode, brightness and speed.
 * Two flags decide whether a text change is validated or written back: m_bBreathingColor gates
 * Breathing writes, and m_bUsingPicker skips Wave validation while the picker is being dragged.
 */
using System;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using System.Management;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Windows.Interop;

namespace ZALDENIX
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Runs on every edit of the Breathing RGB boxes. It first repairs bad input, then keeps or
        /// reverts the colour by its picker position. When m_bBreathingColor is set, it stores the
        /// accepted colour in the slot chosen by the radio buttons.
        /// </summary>
        private void OnTextChanged_Breathing(object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                btnSave.IsEnabled = true;

                // The gradient is redrawn before any check, so it also reflects a value that is
                // reverted a few lines below.
                GradientSlider();                
                
                // getValue returns a negative number for input the box cannot use. All three
                // channels are then put back to the last accepted colour, even if only one channel
                // was bad.
                if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0 || ucColorB_Breathing.getValue() < 0) // abnormal input number "00"
                {
                    ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                    ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                    ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                } // abnormal input number "00"

                Point point;
                // RGBtoHSL maps the colour to a Point on the picker. Only the vertical coordinate
                // is tested here: a colour whose Y lies between 0 and the triangle's height
                // becomes the new last accepted colour.
                point = ucColorPicker_Breathing.RGBtoHSL((double)ucColorR_Breathing.getValue(), (double)ucColorG_Breathing.getValue(), (double)ucColorB_Breathing.getValue());
                if (point.Y >= 0 && point.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
                {
                    m_iLastColorR_Breathing = ucColorR_Breathing.getValue();
                    m_iLastColorG_Breathing = ucColorG_Breathing.getValue();
                    m_iLastColorB_Breathing = ucColorB_Breathing.getValue();
                }
                else
                {
                    // While the R box reports bDoNotTriggerTextChange, the handler leaves without
                    // reverting. That also skips the settings write below, so nothing is stored
                    // for that change.
                    if (ucColorR_Breathing.bDoNotTriggerTextChange) return;
                    ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                    ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                    ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                }

                btnSave.IsEnabled = true;
                // Writes happen only after a slider handler has set m_bBreathingColor.
                // BreathingDoubleColor_Checked clears it, so loading a stored slot colour into the
                // boxes is not written back.
                if (m_bBreathingColor == true)
                {
                    if (RbtnSingle_Breathing.IsChecked == true)
                    {
                        // Channels are stored as R, G, B at indices 0, 1, 2. The swatch inside the
                        // button template, named "Rect", is repainted to match. A value outside 0
                        // to 255 makes Convert.ToByte throw, and the catch only logs it.
                        m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0] = m_iLastColorR_Breathing;
                        m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1] = m_iLastColorG_Breathing;
                        m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2] = m_iLastColorB_Breathing;
                        (RbtnSingleColor_Breathing.Template.FindName("Rect", RbtnSingleColor_Breathing) as Rectangle).Fill = (Brush)new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_iLastColorR_Breathing), System.Convert.ToByte(m_iLastColorG_Breathing), System.Convert.ToByte(m_iLastColorB_Breathing)));
                    }
                    if (RbtnDouble_Breathing.IsChecked == true)
                    {
                        // In double mode the first slot is tested first, so if both slot buttons
                        // read checked, only BreathingColor_Double01 is updated.
                        if (RbtnDoubleColor01_Breathing.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0] = m_iLastColorR_Breathing;
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1] = m_iLastColorG_Breathing;
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2] = m_iLastColorB_Breathing;
                            (RbtnDoubleColor01_Breathing.Template.FindName("Rect", RbtnDoubleColor01_Breathing) as Rectangle).Fill = (Brush)new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_iLastColorR_Breathing), System.Convert.ToByte(m_iLastColorG_Breathing), System.Convert.ToByte(m_iLastColorB_Breathing)));
                        }
                        else if (RbtnDoubleColor02_Breathing.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0] = m_iLastColorR_Breathing;
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1] = m_iLastColorG_Breathing;
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2] = m_iLastColorB_Breathing;
                            (RbtnDoubleColor02_Breathing.Template.FindName("Rect", RbtnDoubleColor02_Breathing) as Rectangle).Fill = (Brush)new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_iLastColorR_Breathing), System.Convert.ToByte(m_iLastColorG_Breathing), System.Convert.ToByte(m_iLastColorB_Breathing)));
                        }
                    }
                }
            }
            catch (Exception ex) { OutputDebugString("[ZALDENIX][Lighting][OnTextChanged_Breathing] Exception: " + ex.Message.ToString()); }
        }

        /// <summary>
        /// Marks a user drag on the saturation slider. slider_Saturation_Breathing_ValueChanged
        /// recomputes colour only while this flag is true.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            // Cleared on release, so later value changes that are not part of a drag do not
            // recompute the RGB boxes.
            m_sliderS_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// The two flags are set before the drag test, so even a value change that does nothing
        /// else still enables Breathing write-back in OnTextChanged_Breathing.
        /// </summary>
        private void slider_Saturation_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;

            m_bBreathingColor = true;
            if (m_sliderS_LMouseDown_Breathing)
            {
                GradientSlider();

                double Hue_Degree;
                // The hue comes from the text of the H box. If that text is not a number, the
                // handler returns before RGB is recomputed and before the picker is enabled or
                // disabled.
                if (!double.TryParse(ucColorH_Breathing.tbColor.Text, out Hue_Degree))
                    return;

                // Passes the typed hue and both slider values, with saturation first and
                // brightness second, so the RGB boxes follow the slider.
                SetRGBParamsFromHSL(Hue_Degree, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);

                // Convert.ToInt32 rounds a double to the nearest integer, with halves going to the
                // even one. For example, 120.5 becomes 120 and 121.5 becomes 122 in the hue label.
                int i = Convert.ToInt32(Hue_Degree);
                TbBreathingHue.Text = Convert.ToString(i);

                // if rgb values are the same, disable color picker
                if ((ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue()) && (ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue()))
                {
                    // Equal channels are a grey with no hue, so there is no point on the picker to
                    // show. The picker is disabled and its marker hidden until the channels differ
                    // again.
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Breathing.IsEnabled = true;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Mirrors the saturation handler, but it does not redraw the gradient. It also checks for
        /// pure white and black, which additionally lock the saturation slider.
        /// </summary>
        private void slider_Brighness_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;

            m_bBreathingColor = true;
            if (m_sliderB_LMouseDown_Breathing)
            {
                double Hue_Degree;
                if (!double.TryParse(ucColorH_Breathing.tbColor.Text, out Hue_Degree))
                    return;

                SetRGBParamsFromHSL(Hue_Degree, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);

                int i = Convert.ToInt32(Hue_Degree);
                TbBreathingHue.Text = Convert.ToString(i);

                // if the color is white or black, disable saturation slider and color picker
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255)
                 || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    // At 255,255,255 or 0,0,0 saturation has no effect, so the saturation slider
                    // is disabled along with the picker.
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any other colour re-enables saturation. A grey such as 128,128,128 still
                    // hides the picker, which matches the rule in the saturation handler.
                    slider_Saturation_Breathing.IsEnabled = true;
                    if ((ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue()) && (ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue()))
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Random, Double and Single mode buttons. The three tests are independent, and
        /// each one writes iTypeRandom together with the enabled state and text colour of the
        /// editing controls.
        /// </summary>
        private void BreathingColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RbtnRandom_Breathing.IsChecked == true)
            {
                // Random mode sets iTypeRandom to 1 and leaves byteSingleDouble at its stored
                // value. The colour slot buttons are unchecked, and the picker, sliders and RGB
                // text are greyed out because no fixed colour is used.
                m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;

                RbtnDoubleColor01_Breathing.IsChecked = false;
                RbtnDoubleColor02_Breathing.IsChecked = false;
                RbtnSingle_Breathing.IsChecked = false;

                ucColorPicker_Breathing.IsEnabled = false;
                ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                slider_Brighness_Breathing.IsEnabled = false;
                slider_Saturation_Breathing.IsEnabled = false;

                TbBreathingHue.Foreground = Brushes.Gray;
                ucColorR_Breathing.tbColor.Foreground = Brushes.Gray;
                ucColorG_Breathing.tbColor.Foreground = Brushes.Gray;
                ucColorB_Breathing.tbColor.Foreground = Brushes.Gray;
            }

            if (RbtnDouble_Breathing.IsChecked == true)
            {
                // Entering double mode checks the first colour slot, so OnTextChanged_Breathing
                // has a slot to write into.
                RbtnDoubleColor01_Breathing.IsChecked = true;

                m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                // byteSingleDouble is 1 for two colours and 0 for one, as set in the single branch
                // below.
                m_settings[lvEffect.SelectedIndex].byteSingleDouble = 1;

                ucColorPicker_Breathing.IsEnabled = true;
                ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                slider_Brighness_Breathing.IsEnabled = true;
                slider_Saturation_Breathing.IsEnabled = true;

                TbBreathingHue.Foreground = Brushes.LightGray;
                ucColorR_Breathing.tbColor.Foreground = Brushes.LightGray;
                ucColorG_Breathing.tbColor.Foreground = Brushes.LightGray;
                ucColorB_Breathing.tbColor.Foreground = Brushes.LightGray;
            }

            if (RbtnSingle_Breathing.IsChecked == true)
            {
                // Entering single mode checks the single swatch button for the same reason the
                // double branch checks slot 01.
                RbtnSingleColor_Breathing.IsChecked = true;

                m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                m_settings[lvEffect.SelectedIndex].byteSingleDouble = 0;

                ucColorPicker_Breathing.IsEnabled = true;
                ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                slider_Brighness_Breathing.IsEnabled = true;
                slider_Saturation_Breathing.IsEnabled = true;

                TbBreathingHue.Foreground = Brushes.LightGray;
                ucColorR_Breathing.tbColor.Foreground = Brushes.LightGray;
                ucColorG_Breathing.tbColor.Foreground = Brushes.LightGray;
                ucColorB_Breathing.tbColor.Foreground = Brushes.LightGray;
            }
        }

        /// <summary>
        /// Runs when a colour slot or mode is chosen. It loads that slot's stored colour into the
        /// per-entry RGB controls, the iCEColorLevel table and the HSL controls, then repaints the
        /// slot's swatch.
        /// </summary>
        private void BreathingDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            // m_bColorPicker is raised here, while the slider handlers lower it. m_bBreathingColor
            // is cleared so the text changes caused by loading below are not saved back over the
            // slot.
            Lighting.getInstance().m_bColorPicker = true;
            m_bBreathingColor = false;
            btnSave.IsEnabled = true;

            GradientSlider();

            // Matches when either the mode button or its swatch is checked. Re-checking
            // RbtnSingle_Breathing means clicking the swatch also selects single mode.
            if (RbtnSingle_Breathing.IsChecked == true || RbtnSingleColor_Breathing.IsChecked == true)
            {
                RbtnSingle_Breathing.IsChecked = true;

                m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0]);
                m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1]);
                m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2]);

                // The single colour goes into row SelectedIndex of iCEColorLevel1, the same table
                // used for the first double slot.
                iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0];
                iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1];
                iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2];

                SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0], m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1], m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2]);

                (RbtnSingleColor_Breathing.Template.FindName("Rect", RbtnSingleColor_Breathing) as Rectangle).Fill = (Brush)new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0]), System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1]), System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2])));
            }

            if (RbtnDouble_Breathing.IsChecked == true || RbtnDoubleColor01_Breathing.IsChecked == true || RbtnDoubleColor02_Breathing.IsChecked == true)
            {
                // Slot 01 is tested before slot 02. Each slot also re-checks RbtnDouble_Breathing,
                // so picking a slot switches the mode to double.
                if (RbtnDoubleColor01_Breathing.IsChecked == true)
                {
                    RbtnDouble_Breathing.IsChecked = true;

                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2]);

                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2];

                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0], m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1], m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2]);

                    (RbtnDoubleColor01_Breathing.Template.FindName("Rect", RbtnDoubleColor01_Breathing) as Rectangle).Fill = (Brush)new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[0]), System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[1]), System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double01[2])));
                }
                else if (RbtnDoubleColor02_Breathing.IsChecked == true)
                {
                    RbtnDouble_Breathing.IsChecked = true;

                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2]);

                    // Only the second double slot fills iCEColorLevel2. The single and first slots
                    // share iCEColorLevel1.
                    iCEColorLevel2[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0];
                    iCEColorLevel2[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1];
                    iCEColorLevel2[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2];

                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0], m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1], m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2]);

                    (RbtnDoubleColor02_Breathing.Template.FindName("Rect", RbtnDoubleColor02_Breathing) as Rectangle).Fill = (Brush)new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[0]), System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[1]), System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].BreathingColor_Double02[2])));
                }
            }
        }
        
        /// <summary>
        /// Maps the Breathing brightness buttons to byteBrightness. 0 is written directly, and the
        /// other levels use the Brightness_* constants. If no button is checked, the stored value
        /// stays unchanged.
        /// </summary>
        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RBtnBreathingBrightness_0.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            }
            if (RBtnBreathingBrightness_25.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            }
            if (RBtnBreathingBrightness_50.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            }
            if (RBtnBreathingBrightness_75.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            }
            if (RBtnBreathingBrightness_100.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
            }
        }

        /// <summary>
        /// Breathing duration is stored in iSpeed as 2 for short, 4 for medium and 7 for long. If
        /// none is checked, iSpeed keeps its previous value.
        /// </summary>
        private void BreathingDuration_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            if (RbtnSpeedShort_DURATION_Breathing.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 2;
            if (RbtnSpeedMedium_DURATION_Breathing.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 4;
            if (RbtnSpeedLong_DURATION_Breathing.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 7;
        }

        /// <summary>
        /// Colour Cycle writes the same iSpeed field, but on a 0 to 2 scale. How the value is read
        /// therefore depends on the effect type of the entry.
        /// </summary>
        private void OnCheck_RadioButton_ColorCycle(object sender, RoutedEventArgs e)
        {
            try
            {
                // The speed is chosen by which button raised the event. A sender that is not a
                // RadioButton makes the cast throw, and the catch logs it, which also leaves
                // btnSave unchanged.
                if ((RadioButton)sender == rbSpeed_Slow_ColorCycle)
                {
                    if (rbSpeed_Slow_ColorCycle.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 0;
                }
                else if ((RadioButton)sender == rbSpeed_Normal_ColorCycle)
                {
                    if (rbSpeed_Normal_ColorCycle.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 1;
                }
                else if ((RadioButton)sender == rbSpeed_Fast_ColorCycle)
                {
                    if (rbSpeed_Fast_ColorCycle.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 2;
                }

                // Brightness is re-read from all five Colour Cycle brightness buttons on every
                // call, whatever the sender was. A speed click therefore also reasserts the
                // current brightness.
                if (RBtnColorCycleBrightness_0.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
                }
                if (RBtnColorCycleBrightness_25.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
                }
                if (RBtnColorCycleBrightness_50.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
                }
                if (RBtnColorCycleBrightness_75.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
                }
                if (RBtnColorCycleBrightness_100.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
                }

                btnSave.IsEnabled = true;
            }
            catch (Exception ex) { OutputDebugString("[ZALDENIX][Customize_Effect][OnCheck_RadioButton_ColorCycle] Exception: " + ex.Message.ToString()); }
        }
        #region Wave_UI

        /// <summary>
        /// A click on the Wave picker turns its position, together with the saturation and
        /// brightness sliders, into RGB. That colour is sent to the RGB controls, stored in iColor
        /// and mirrored to the HSL controls.
        /// </summary>
        private void OnMouseLeftButtonDown_Wave(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Set around the updates so that any TextChanged raised by the setValue calls
                // skips the range check and revert in OnTextChanged_Wave. The picker's own colour
                // is accepted as it is.
                m_bUsingPicker = true;

                ColorElements colorSelect = new ColorElements();
                colorSelect = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);

                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorSelect.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorSelect.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorSelect.B));

                // Wave keeps a single colour in iColor, with R, G and B at indices 0, 1 and 2.
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(colorSelect.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(colorSelect.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(colorSelect.B);

                SetHSLParamsFromRGB(Convert.ToInt32(colorSelect.R), Convert.ToInt32(colorSelect.G), Convert.ToInt32(colorSelect.B));

                m_bUsingPicker = false;

                btnSave.IsEnabled = true;
            }
            catch (Exception ex) { OutputDebugString("[ZALDENIX][Customize_Effect][OnMouseLeftButtonDown_Wave] Exception: " + ex.Message.ToString()); }
        }

        /// <summary>
        /// Repeats the click logic for drags. Moves while the left button is up return at once, so
        /// hovering over the picker changes nothing.
        /// </summary>
        private void OnPreviewMouseMove_Wave(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed) return;

                m_bUsingPicker = true;

                ColorElements colorSelect = new ColorElements();
                colorSelect = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);

                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorSelect.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorSelect.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorSelect.B));

                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(colorSelect.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(colorSelect.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(colorSelect.B);

                SetHSLParamsFromRGB(Convert.ToInt32(colorSelect.R), Convert.ToInt32(colorSelect.G), Convert.ToInt32(colorSelect.B));

                m_bUsingPicker = false;

                btnSave.IsEnabled = true;
            }
            catch (Exception ex) { OutputDebugString("[ZALDENIX][Customize_Effect][OnPreviewMouseMove_Wave] Exception: " + ex.Message.ToString()); }
        }

        private void OnClick_Wave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every edit of the Wave RGB boxes. The pattern button colours and the gradient
        /// are refreshed first, even when the change comes from the picker.
        /// </summary>
        private void OnTextChanged_Wave(object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                waveColorPatternRBtnColor();

                GradientSlider();

                // Changes made by the picker handlers skip validation, so the picker's colour is
                // never reverted.
                if (!m_bUsingPicker)
                {
                    if (ucColorR_Wave.getValue() < 0 || ucColorG_Wave.getValue() < 0 || ucColorB_Wave.getValue() < 0) // abnormal input number "00"
                    {
                        ucColorR_Wave.setValue(m_iLastColorR_Wave);
                        ucColorG_Wave.setValue(m_iLastColorG_Wave);
                        ucColorB_Wave.setValue(m_iLastColorB_Wave);
                    } // abnormal input number "00"

                    Point point;
                    point = ucColorPicker_Wave.RGBtoHSL((double)ucColorR_Wave.getValue(), (double)ucColorG_Wave.getValue(), (double)ucColorB_Wave.getValue());
                    // Unlike the Breathing check, this also bounds X by a band that widens with Y.
                    // At Y = 0 both bounds round to 47, so only X = 47 passes. At Y = 40 the
                    // bounds are round(23.90) = 24 and round(70.09) = 70, so X must be from 24 to
                    // 70.
                    if (point.X >= Math.Round((81.4 - point.Y) / 1.732, 0) && point.X <= Math.Round((point.Y + 81.404) / 1.732, 0) && point.Y >= 0 && point.Y <= ucColorPicker_Wave.TriangleGrid.Height)
                    {
                        m_iLastColorR_Wave = ucColorR_Wave.getValue();
                        m_iLastColorG_Wave = ucColorG_Wave.getValue();
                        m_iLastColorB_Wave = ucColorB_Wave.getValue();
                    }
                    else
                    {
                        // As in the Breathing handler, an active bDoNotTriggerTextChange on the R
                        // box stops the revert. Here it also skips enabling btnSave.
                        if (ucColorR_Wave.bDoNotTriggerTextChange) return;
                        ucColorR_Wave.setValue(m_iLastColorR_Wave);
                        ucColorG_Wave.setValue(m_iLastColorG_Wave);
                        ucColorB_Wave.setValue(m_iLastColorB_Wave);
                    }
                }
                btnSave.IsEnabled = true;
            }
            catch (Exception ex) { OutputDebugString("[ZALDENIX][Customize_Effect][OnTextChanged_Wave] Exception: " + ex.Message.ToString()); }
        }

        /// <summary>
        /// Marks a drag on the Wave saturation slider. slider_Saturation_Wave_ValueChanged acts
        /// only while this flag is true.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Wave = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Wave(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Wave = false;
        }

        /// <summary>
        /// Same steps as the Breathing saturation handler, but it uses the Wave controls and
        /// TbWaveHue, and it does not touch m_bBreathingColor.
        /// </summary>
        private void slider_Saturation_Wave_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;

            if (m_sliderS_LMouseDown_Wave)
            {
                GradientSlider();

                double Hue_Degree;
                if (!double.TryParse(ucColorH_Wave.tbColor.Text, out Hue_Degree))
                    return;

                SetRGBParamsFromHSL(Hue_Degree, slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);

                int i = Convert.ToInt32(Hue_Degree);
                TbWaveHue.Text = Convert.ToString(i);

                // if rgb values are the same, disable color picker
                if ((ucColorR_Wave.getValue() == ucColorG_Wave.getValue()) && (ucColorG_Wave.getValue() == ucColorB_Wave.getValue()))
                {
                    // A grey colour has no position on the picker, so the Wave picker is disabled
                    // and its marker hidden until the channels differ.
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Wave.IsEnabled = true;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Marks a drag on the Wave brightness slider and is cleared on release, following the same
        /// pattern as the saturation flags.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Wave = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Wave(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Wave = false;
        }
        #endregion
    }
}
