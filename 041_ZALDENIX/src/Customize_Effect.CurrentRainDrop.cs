/*
 * Event handlers in the Customize_Effect user control edit the settings of the "Current" and
 * "RainDrop" lighting effects, writing into the m_settings entry picked by lvEffect.SelectedIndex.
 * Choosing a Current color swatch loads that slot's stored RGB into the shared R/G/B editors, the
 * iCE color arrays and the HSL state, and repaints the swatch. For RainDrop, the picker's mouse
 * handlers and the two slider handlers compute a color and push it into the R/G/B editors.
 * OnTextChanged_RainDrop then validates that color, remembers the last accepted one and copies it
 * into the checked sky or star slot. These handlers share m_bRainDropColor, m_bUsingPicker, the
 * slider mouse-down flags, the m_iLastColor*_RainDrop fields and the singleton
 * Lighting.getInstance().m_bColorPicker.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ZALDENIX
{
    public partial class Customize_Effect : UserControl
    {
        #region Customize Effect
        #region Current
        /// <summary>
        /// Runs when a Current swatch is checked. Each of the three groups acts only when one of
        /// its swatch buttons is checked, not just its parent option. It re-checks the parent
        /// option and copies the slot's stored RGB into the selected effect's editors. Sky colors
        /// also go into iCEBackgroundColor, single and first double star colors into
        /// iCEColorLevel1, and second double star colors into iCEColorLevel2. The handler then
        /// derives HSL from the same RGB and paints the swatch.
        /// </summary>
        private void StarsCurrentDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            // Set to true here and by the RainDrop option handlers, while both RainDrop slider
            // handlers set it to false.
            Lighting.getInstance().m_bColorPicker = true;
            m_bCurrentColor = false;
            GradientSlider();
            btnSave.IsEnabled = true;
            // The outer test also passes when only RbtnSingle_SkyCurrent is checked, but then the
            // inner test fails and nothing is loaded.
            if (RbtnSingle_SkyCurrent.IsChecked == true || RbtnSingleColor_StarsCurrent_Sky.IsChecked == true)
            {
                if (RbtnSingleColor_StarsCurrent_Sky.IsChecked == true)
                {
                    RbtnSingle_SkyCurrent.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].Current_Sky[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].Current_Sky[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].Current_Sky[2]);
                    iCEBackgroundColor[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].Current_Sky[0];
                    iCEBackgroundColor[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].Current_Sky[1];
                    iCEBackgroundColor[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].Current_Sky[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].Current_Sky[0],
                                        m_settings[lvEffect.SelectedIndex].Current_Sky[1],
                                        m_settings[lvEffect.SelectedIndex].Current_Sky[2]);
                    // FindName searches the swatch's applied control template for an element named
                    // "Rect", and "as" gives null if that element is not a Rectangle.
                    Rectangle rectangle_S = RbtnSingleColor_StarsCurrent_Sky.Template.FindName("Rect", RbtnSingleColor_StarsCurrent_Sky) as Rectangle;
                    // Convert.ToByte throws OverflowException for values outside 0..255, so each
                    // stored component must be in that range for the swatch to be painted.
                    rectangle_S.Fill = new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Sky[0]),
                                                                         System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Sky[1]),
                                                                         System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Sky[2])));
                }
            }
            if (RbtnSingle_StarsCurrent.IsChecked == true || RbtnSingleColor_StarsCurrent_Stars.IsChecked == true)
            {
                if (RbtnSingleColor_StarsCurrent_Stars.IsChecked == true)
                {
                    RbtnSingle_StarsCurrent.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[2]);
                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].Current_Stars_Single[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].Current_Stars_Single[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].Current_Stars_Single[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[0],
                                        m_settings[lvEffect.SelectedIndex].Current_Stars_Single[1],
                                        m_settings[lvEffect.SelectedIndex].Current_Stars_Single[2]);
                    Rectangle rectangle_S = RbtnSingleColor_StarsCurrent_Stars.Template.FindName("Rect", RbtnSingleColor_StarsCurrent_Stars) as Rectangle;
                    rectangle_S.Fill = new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[0]),
                                                                         System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[1]),
                                                                         System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Single[2])));
                }
            }
            // Color01 and Color02 are exclusive through else-if. Color01 shares iCEColorLevel1
            // with the single star color, while Color02 has its own array, iCEColorLevel2.
            if (RbtnDouble_StarsCurrent.IsChecked == true || RbtnDoubleColor01_StarsCurrent.IsChecked == true ||
                                                             RbtnDoubleColor02_StarsCurrent.IsChecked == true)
            {
                if (RbtnDoubleColor01_StarsCurrent.IsChecked == true)
                {
                    RbtnDouble_StarsCurrent.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[2]);
                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[0],
                                        m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[1],
                                        m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[2]);
                    Rectangle rectangle_D01 = RbtnDoubleColor01_StarsCurrent.Template.FindName("Rect", RbtnDoubleColor01_StarsCurrent) as Rectangle;
                    rectangle_D01.Fill = new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[0]),
                                                                         System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[1]),
                                                                         System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[2])));
                }
                else if (RbtnDoubleColor02_StarsCurrent.IsChecked == true)
                {
                    RbtnDouble_StarsCurrent.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[2]);
                    iCEColorLevel2[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[0];
                    iCEColorLevel2[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[1];
                    iCEColorLevel2[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[0],
                                        m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[1],
                                        m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[2]);
                    Rectangle rectangle_D02 = RbtnDoubleColor02_StarsCurrent.Template.FindName("Rect", RbtnDoubleColor02_StarsCurrent) as Rectangle;
                    rectangle_D02.Fill = new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[0]),
                                                                         System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[1]),
                                                                         System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[2])));
                }
            }
        }
        /// <summary>
        /// Maps the checked duration button to iSpeed: Short gives 7, Medium 11 and Long 15. If
        /// none is checked, iSpeed keeps its old value. The tests are separate ifs, so if several
        /// were checked the last one would win.
        /// </summary>
        private void CurrentSpeed_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RbtnSpeedShort_DURATION_Current.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 7;
            }
            if (RbtnSpeedMedium_DURATION_Current.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 11;
            }
            if (RbtnSpeedLong_DURATION_Current.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 15;
            }
        }
        /// <summary>
        /// Stores the checked brightness level in byteBrightness. The 0% level is the literal 0,
        /// and the other levels use the Brightness_25..Brightness_100 constants. With no button
        /// checked the value is left as it was.
        /// </summary>
        private void CurrentBrightness_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RBtnCurrentBrightness_0.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            }
            if (RBtnCurrentBrightness_25.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            }
            if (RBtnCurrentBrightness_50.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            }
            if (RBtnCurrentBrightness_75.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            }
            if (RBtnCurrentBrightness_100.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
            }
        }
        #endregion Current
        #region RainDrop
        /// <summary>
        /// Runs whenever an R/G/B editor's text changes. It first restores the last accepted color
        /// if any component is negative. It accepts the color only if its HSL Y coordinate fits
        /// inside the triangle grid's height, and otherwise reverts. Only when m_bRainDropColor is
        /// set does it store the accepted color into the checked slots.
        /// </summary>
        private void OnTextChanged_RainDrop(object Sender, TextChangedEventArgs e)
        {
            try
            {
                btnSave.IsEnabled = true;
                GradientSlider();
                // A negative component triggers a restore of all three editors together, and the
                // restored values then go through the range test below.
                if (ucColorR_RainDrop.getValue() < 0 ||
                    ucColorG_RainDrop.getValue() < 0 ||
                    ucColorB_RainDrop.getValue() < 0)
                {
                    ucColorR_RainDrop.setValue(m_iLastColorR_RainDrop);
                    ucColorG_RainDrop.setValue(m_iLastColorG_RainDrop);
                    ucColorB_RainDrop.setValue(m_iLastColorB_RainDrop);
                }
                // The Y from RGBtoHSL is compared with the height of ucColorPicker_Current's
                // triangle grid, not the RainDrop picker's grid. A color whose Y is at or below
                // that height becomes the new last accepted color.
                if (ucColorPicker_RainDrop.RGBtoHSL(ucColorR_RainDrop.getValue(),
                                                    ucColorG_RainDrop.getValue(),
                                                    ucColorB_RainDrop.getValue()).Y <= ucColorPicker_Current.TriangleGrid.Height)
                {
                    m_iLastColorR_RainDrop = ucColorR_RainDrop.getValue();
                    m_iLastColorG_RainDrop = ucColorG_RainDrop.getValue();
                    m_iLastColorB_RainDrop = ucColorB_RainDrop.getValue();
                }
                else
                {
                    // While the R editor has bDoNotTriggerTextChange set, a rejected color is
                    // neither reverted nor written to settings, because the handler leaves at this
                    // point.
                    if (ucColorR_RainDrop.bDoNotTriggerTextChange)
                    { return; }

                    ucColorR_RainDrop.setValue(m_iLastColorR_RainDrop);
                    ucColorG_RainDrop.setValue(m_iLastColorG_RainDrop);
                    ucColorB_RainDrop.setValue(m_iLastColorB_RainDrop);
                }
                // m_bRainDropColor is set to true by the picker and slider handlers, and nothing
                // in these handlers sets it back to false. Until one of them runs, typed values
                // only update the last-color fields.
                if (m_bRainDropColor)
                {
                    // The sky block and the star blocks are separate ifs, so one call can write
                    // the same color into both a sky slot and a star slot when both swatches are
                    // checked.
                    if (RbtnSingle_SkyRainDrop.IsChecked == true)
                    {
                        if (RbtnSingleColor_StarsRainDrop_Sky.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0] = m_iLastColorR_RainDrop;
                            m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1] = m_iLastColorG_RainDrop;
                            m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2] = m_iLastColorB_RainDrop;
                            // The swatch is painted with the accepted color. As above, each
                            // component must fit in a byte.
                            Rectangle rectangle_S = RbtnSingleColor_StarsRainDrop_Sky.Template.FindName("Rect", RbtnSingleColor_StarsRainDrop_Sky) as Rectangle;
                            rectangle_S.Fill = new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_iLastColorR_RainDrop),
                                                                         System.Convert.ToByte(m_iLastColorG_RainDrop),
                                                                         System.Convert.ToByte(m_iLastColorB_RainDrop)));
                        }
                    }
                    if (RbtnSingle_StarsRainDrop.IsChecked == true)
                    {
                        if (RbtnSingleColor_StarsRainDrop_Stars.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0] = m_iLastColorR_RainDrop;
                            m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1] = m_iLastColorG_RainDrop;
                            m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2] = m_iLastColorB_RainDrop;
                            Rectangle rectangle_S = RbtnSingleColor_StarsRainDrop_Stars.Template.FindName("Rect", RbtnSingleColor_StarsRainDrop_Stars) as Rectangle;
                            rectangle_S.Fill = new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_iLastColorR_RainDrop),
                                                                         System.Convert.ToByte(m_iLastColorG_RainDrop),
                                                                         System.Convert.ToByte(m_iLastColorB_RainDrop)));
                        }
                    }
                    // Only one double slot is written: Color01 takes priority over Color02 through
                    // else-if.
                    if (RbtnDouble_StarsRainDrop.IsChecked == true)
                    {
                        if (RbtnDoubleColor01_StarsRainDrop.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0] = m_iLastColorR_RainDrop;
                            m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1] = m_iLastColorG_RainDrop;
                            m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2] = m_iLastColorB_RainDrop;
                            Rectangle rectangle_S = RbtnDoubleColor01_StarsRainDrop.Template.FindName("Rect", RbtnDoubleColor01_StarsRainDrop) as Rectangle;
                            rectangle_S.Fill = new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_iLastColorR_RainDrop),
                                                                         System.Convert.ToByte(m_iLastColorG_RainDrop),
                                                                         System.Convert.ToByte(m_iLastColorB_RainDrop)));
                        }
                        else if (RbtnDoubleColor02_StarsRainDrop.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0] = m_iLastColorR_RainDrop;
                            m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1] = m_iLastColorG_RainDrop;
                            m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2] = m_iLastColorB_RainDrop;
                            Rectangle rectangle_S = RbtnDoubleColor02_StarsRainDrop.Template.FindName("Rect", RbtnDoubleColor02_StarsRainDrop) as Rectangle;
                            rectangle_S.Fill = new SolidColorBrush(Color.FromRgb(System.Convert.ToByte(m_iLastColorR_RainDrop),
                                                                         System.Convert.ToByte(m_iLastColorG_RainDrop),
                                                                         System.Convert.ToByte(m_iLastColorB_RainDrop)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a null swatch Rectangle or a byte overflow, is only
                // logged through OutputDebugString. Any settings changed before the failure keep
                // their new values.
                OutputDebugString("[ZALDENIX][Lighting][OnTextChanged_RainDrop] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// A click on the RainDrop picker converts its position plus the saturation and brightness
        /// slider values to RGB through HSLtoRGB. It fills the editors and refreshes the HSL state.
        /// m_bRainDropColor is set first so the resulting color is written to the checked slot, and
        /// m_bUsingPicker is true only while the editors are being updated.
        /// </summary>
        private void OnMouseLeftButtonDown_RainDrop(object sender, MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;
                m_bRainDropColor = true;
                ColorElements colors = ucColorPicker_RainDrop.HSLtoRGB(slider_Saturation_RainDrop.Value, slider_Brighness_RainDrop.Value);
                // Convert.ToInt32(double) rounds to the nearest integer, with halves going to the
                // even value: 127.5 becomes 128, and 126.5 becomes 126.
                ucColorR_RainDrop.setValue(System.Convert.ToInt32(colors.R));
                ucColorG_RainDrop.setValue(System.Convert.ToInt32(colors.G));
                ucColorB_RainDrop.setValue(System.Convert.ToInt32(colors.B));
                SetHSLParamsFromRGB(System.Convert.ToInt32(colors.R), System.Convert.ToInt32(colors.G), System.Convert.ToInt32(colors.B));
                btnSave.IsEnabled = true;
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnMouseLeftButtonDown_RainDrop] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same conversion as the click handler, but only while the left button is held, so
        /// dragging across the picker updates the color continuously. It does not enable btnSave,
        /// since the click that started the drag already did.
        /// </summary>
        private void OnPreviewMouseMove_RainDrop(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                { return; }
                m_bUsingPicker = true;
                m_bRainDropColor = true;
                ColorElements colors = ucColorPicker_RainDrop.HSLtoRGB(slider_Saturation_RainDrop.Value, slider_Brighness_RainDrop.Value);
                ucColorR_RainDrop.setValue(System.Convert.ToInt32(colors.R));
                ucColorG_RainDrop.setValue(System.Convert.ToInt32(colors.G));
                ucColorB_RainDrop.setValue(System.Convert.ToInt32(colors.B));
                SetHSLParamsFromRGB(System.Convert.ToInt32(colors.R), System.Convert.ToInt32(colors.G), System.Convert.ToInt32(colors.B));
                m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnPreviewMouseMove_RainDrop] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Marks that a left-button press started on the saturation slider. The ValueChanged
        /// handler recomputes colors only while this flag is true.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_RainDrop(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_RainDrop = true;
        }
        /// <summary>
        /// Clears the drag flag, so later saturation changes made without a mouse press skip the
        /// recompute.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_RainDrop(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_RainDrop = false;
        }
        /// <summary>
        /// Both flags are set before the drag check, so they change even when the value change does
        /// not come from a drag. During a drag it refreshes the gradient and reads the hue from
        /// ucColorH_RainDrop. It rebuilds RGB from that hue and the two slider values, then shows
        /// the rounded hue in TbRainDropHue.
        /// </summary>
        private void slider_Saturation_RainDrop_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            m_bRainDropColor = true;
            if (m_sliderS_LMouseDown_RainDrop == false)
                return;
            GradientSlider();

            double dColorH;
            // If the hue text is not a number, for example empty, the RGB editors and the hue
            // display are left unchanged.
            if (!double.TryParse(ucColorH_RainDrop.tbColor.Text, out dColorH))
                return;
            SetRGBParamsFromHSL(dColorH, slider_Saturation_RainDrop.Value, slider_Brighness_RainDrop.Value);
            Int32 iColorH = System.Convert.ToInt32(dColorH);
            TbRainDropHue.Text = System.Convert.ToString(iColorH);

            // When R, G and B are equal the color is a gray, and hue has no effect on it. The
            // picker is disabled and its marker circle hidden until the color has a hue again.
            if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() &&
                ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
            {
                ucColorPicker_RainDrop.IsEnabled = false;
                ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
            }
            else
            {
                ucColorPicker_RainDrop.IsEnabled = true;
                ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Marks that a left-button press started on the brightness slider, which the brightness
        /// ValueChanged handler checks before recomputing.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_RainDrop(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_RainDrop = true;
        }
        /// <summary>
        /// Clears the brightness drag flag, so later brightness changes skip the recompute.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp_RainDrop(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_RainDrop = false;
        }
        /// <summary>
        /// Works like the saturation handler, but without the gradient refresh, and it also manages
        /// the saturation slider. At pure white (255,255,255) or pure black (0,0,0), saturation has
        /// no effect, so the saturation slider and the picker are both disabled. Otherwise
        /// saturation is re-enabled and the gray check decides the picker's state.
        /// </summary>
        private void slider_Brighness_RainDrop_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            m_bRainDropColor = true;
            if (m_sliderB_LMouseDown_RainDrop == false)
                return;

            double dColorH;
            if (!double.TryParse(ucColorH_RainDrop.tbColor.Text, out dColorH))
                return;
            SetRGBParamsFromHSL(dColorH, slider_Saturation_RainDrop.Value, slider_Brighness_RainDrop.Value);
            Int32 iColorH = System.Convert.ToInt32(dColorH);
            TbRainDropHue.Text = System.Convert.ToString(iColorH);

            if (   ucColorR_RainDrop.getValue() == 255 &&
                   ucColorG_RainDrop.getValue() == 255 &&
                   ucColorB_RainDrop.getValue() == 255
                ||
                    ucColorR_RainDrop.getValue() == 0 &&
                   ucColorG_RainDrop.getValue() == 0 &&
                   ucColorB_RainDrop.getValue() == 0 )
            {
                slider_Saturation_RainDrop.IsEnabled = false;
                ucColorPicker_RainDrop.IsEnabled = false;
                ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
            }
            else
            {
                slider_Saturation_RainDrop.IsEnabled = true;
                if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() &&
                    ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
                {
                    ucColorPicker_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_RainDrop.IsEnabled = true;
                    ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Choosing Single for the RainDrop sky checks the sky swatch and stores 0 in
        /// iType3_SkyOnOrSkyOff. Choosing Off unchecks the swatch and stores 1. If neither is
        /// checked, nothing is stored.
        /// </summary>
        private void RainDropSky_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            Lighting.getInstance().m_bColorPicker = true;
            btnSave.IsEnabled = true;
            if (RbtnSingle_SkyRainDrop.IsChecked == true)
            {
                RbtnSingleColor_StarsRainDrop_Sky.IsChecked = true;
                m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = 0;
            }
            if (RbtnOff_SkyRainDrop.IsChecked == true)
            {
                RbtnSingleColor_StarsRainDrop_Sky.IsChecked = false;
                m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = 1;
            }
        }
        /// <summary>
        /// Stores the star mode. Single sets iTypeRandom 0 and byteSingleDouble 0 and checks the
        /// single swatch. Double sets iTypeRandom 0 and byteSingleDouble 1 and checks the first
        /// double swatch. Random unchecks all three star swatches and sets iTypeRandom 1, leaving
        /// byteSingleDouble as it was. The if/else-if order gives Single priority over Double, and
        /// Double over Random.
        /// </summary>
        private void RainDropStars_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Lighting.getInstance().m_bColorPicker = true;
                btnSave.IsEnabled = true;
                if (RbtnSingle_StarsRainDrop.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 0;
                    RbtnSingleColor_StarsRainDrop_Stars.IsChecked = true;
                }
                else if (RbtnDouble_StarsRainDrop.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 1;
                    RbtnDoubleColor01_StarsRainDrop.IsChecked = true;
                }
                else if (RbtnRandom_StarRainDrop.IsChecked == true)
                {
                    // With every star swatch unchecked, OnTextChanged_RainDrop finds no star slot
                    // to write, so color edits only affect the sky slot while Random is chosen.
                    RbtnSingleColor_StarsRainDrop_Stars.IsChecked = false;
                    RbtnDoubleColor01_StarsRainDrop.IsChecked = false;
                    RbtnDoubleColor02_StarsRainDrop.IsChecked = false;
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnCheck_RadioButton_StarryNight] Exception: " + ex.Message.ToString());
            }
        }
        #endregion RainDrop
        #endregion Customize Effect
    }
}
