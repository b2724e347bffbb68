/*
 * Handlers for the effect-customization control that turn radio button, slider, text box and
 * color-picker events for two effects into values in m_settings, at the index currently selected
 * in lvEffect. They also enable, disable and recolor the related controls. The Quicksand handlers
 * store the color mode, direction, brightness and speed, and load one of six stored colors into
 * the shared R/G/B boxes and its swatch. The Current handlers check each typed RGB value, keep the
 * last accepted triple, and write it into whichever sky or stars swatch is active.
 * m_bCurrentColor, raised by picker and slider interaction, gates that write-back, and the slider
 * mouse-down flags gate slider recomputation. Exceptions inside the try blocks are sent to
 * OutputDebugString instead of being rethrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Security.Principal;
using System.Windows.Shapes;

namespace X801
{
    public partial class Customize_Effect : UserControl
    {
          #region Quicksand...
        //
        // [Radio][Quicksand Color]
        //
        private void QuicksandColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            // Anything thrown in this handler is logged and not rethrown, for example from
            // indexing m_settings with lvEffect.SelectedIndex or from a swatch template lookup
            // that yields null. Whatever was assigned before the throw stays assigned.
            try
            {
                // Raises the Lighting singleton's m_bColorPicker flag. The Current saturation and
                // brightness slider handlers lower it again.
                Lighting.getInstance().m_bColorPicker = true;
                // Save is enabled here only once m_bLoadProfile is set. The direction, brightness
                // and speed handlers below enable it unconditionally.
                if(m_bLoadProfile)
                    btnSave.IsEnabled = true;
                // Cleared before the stored color is pushed into the R/G/B boxes below. Compare
                // m_bCurrentColor, which OnTextChanged_Current checks before writing the boxes
                // back into settings.
                m_bQuicksandColor = false;

                // Random mode locks every color control and Single mode unlocks the same set. If
                // neither button is checked, the settings and controls are left as they were.
                if (RbtnRandom_Quicksand.IsChecked == true)
                {
                    // iTypeRandom is 1 for Random and 0 for Single (set in the branch below).
                    // CurrentStars_ColorLevel_Checked uses the same field for the stars colors.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                    ucColorPicker_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    RbtnQuicksand_Color1.IsEnabled = false;
                    RbtnQuicksand_Color2.IsEnabled = false;
                    RbtnQuicksand_Color3.IsEnabled = false;
                    RbtnQuicksand_Color4.IsEnabled = false;
                    RbtnQuicksand_Color5.IsEnabled = false;
                    RbtnQuicksand_Color6.IsEnabled = false;
                    BtnQuicksandImglight_r.IsEnabled = false;
                    BtnQuicksandImglight_g.IsEnabled = false;
                    BtnQuicksandImglight_b.IsEnabled = false;
                    slider_Saturation_Quicksand.IsEnabled = false;
                    slider_Brighness_Quicksand.IsEnabled = false;
                    // Gray text marks the hue and RGB readouts as inactive. The Single branch
                    // restores LightGray.
                    TbQuicksandHue.Foreground = Brushes.Gray;
                    ucColorR_Quicksand.tbColor.Foreground = Brushes.Gray;
                    ucColorG_Quicksand.tbColor.Foreground = Brushes.Gray;
                    ucColorB_Quicksand.tbColor.Foreground = Brushes.Gray;
                }
                else if (RbtnSingle_Quicksand.IsChecked == true)
                {
                    // Switching back to Single re-enables the same controls that Random disabled,
                    // and then reloads the color of whichever slot is checked.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    ucColorPicker_Quicksand.IsEnabled = true;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    RbtnQuicksand_Color1.IsEnabled = true;
                    RbtnQuicksand_Color2.IsEnabled = true;
                    RbtnQuicksand_Color3.IsEnabled = true;
                    RbtnQuicksand_Color4.IsEnabled = true;
                    RbtnQuicksand_Color5.IsEnabled = true;
                    RbtnQuicksand_Color6.IsEnabled = true;
                    BtnQuicksandImglight_r.IsEnabled = true;
                    BtnQuicksandImglight_g.IsEnabled = true;
                    BtnQuicksandImglight_b.IsEnabled = true;
                    slider_Saturation_Quicksand.IsEnabled = true;
                    slider_Brighness_Quicksand.IsEnabled = true;
                    TbQuicksandHue.Foreground = Brushes.LightGray;
                    ucColorR_Quicksand.tbColor.Foreground = Brushes.LightGray;
                    ucColorG_Quicksand.tbColor.Foreground = Brushes.LightGray;
                    ucColorB_Quicksand.tbColor.Foreground = Brushes.LightGray;

                    //************************************************
                    //Quicksand Color1...
                    //************************************************
                    if (RbtnQuicksand_Color1.IsChecked == true)
                    {
                        // Only the first checked slot in this else-if chain is loaded. Its three
                        // stored channels (index 0, 1, 2 of iQuicksandColor01) go into this
                        // effect's m_colorR/G/B entries at the selected index.
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2]);
                        // The same stored triple is passed to SetHSLParamsFromRGB, so the HSL-side
                        // controls follow the loaded color.
                        SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0], m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1], m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2]);
                        // FindName searches the radio button's applied control template for an
                        // element named Rect. The as-cast yields null if it is missing or is not a
                        // Rectangle, and the next line then throws into the catch.
                        Rectangle rect = RbtnQuicksand_Color1.Template.FindName("Rect", RbtnQuicksand_Color1) as Rectangle;
                        // Convert.ToByte throws OverflowException outside 0..255, so a stored
                        // channel of 256 or -1 leaves the swatch unpainted. The m_colorR/G/B
                        // values set above are kept.
                        rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2])));
                    }
                    //************************************************
                    //Quicksand Color2...
                    //************************************************
                    else if (RbtnQuicksand_Color2.IsChecked == true)
                    {
                        // Same steps as slot 1, reading iQuicksandColor02 and painting
                        // RbtnQuicksand_Color2's swatch.
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2]);
                        SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0], m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1], m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2]);
                        Rectangle rect = RbtnQuicksand_Color2.Template.FindName("Rect", RbtnQuicksand_Color2) as Rectangle;
                        rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2])));
                    }
                    //************************************************
                    //Quicksand Color3...
                    //************************************************
                    else if (RbtnQuicksand_Color3.IsChecked == true)
                    {
                        // Same steps as slot 1, reading iQuicksandColor03 and painting
                        // RbtnQuicksand_Color3's swatch.
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2]);
                        SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0], m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1], m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2]);
                        Rectangle rect = RbtnQuicksand_Color3.Template.FindName("Rect", RbtnQuicksand_Color3) as Rectangle;
                        rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2])));
                    }
                    //************************************************
                    //Quicksand Color4...
                    //************************************************
                    else if (RbtnQuicksand_Color4.IsChecked == true)
                    {
                        // Same steps as slot 1, reading iQuicksandColor04 and painting
                        // RbtnQuicksand_Color4's swatch.
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2]);
                        SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0], m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1], m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2]);
                        Rectangle rect = RbtnQuicksand_Color4.Template.FindName("Rect", RbtnQuicksand_Color4) as Rectangle;
                        rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2])));
                    }
                    //************************************************
                    //Quicksand Color5...
                    //************************************************
                    else if (RbtnQuicksand_Color5.IsChecked == true)
                    {
                        // Same steps as slot 1, reading iQuicksandColor05 and painting
                        // RbtnQuicksand_Color5's swatch.
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2]);
                        SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0], m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1], m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2]);
                        Rectangle rect = RbtnQuicksand_Color5.Template.FindName("Rect", RbtnQuicksand_Color5) as Rectangle;
                        rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2])));
                    }
                    //************************************************
                    //Quicksand Color6...
                    //************************************************
                    else if (RbtnQuicksand_Color6.IsChecked == true)
                    {
                        // Same steps as slot 1, reading iQuicksandColor06 and painting
                        // RbtnQuicksand_Color6's swatch.
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2]);
                        SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0], m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1], m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2]);
                        Rectangle rect = RbtnQuicksand_Color6.Template.FindName("Rect", RbtnQuicksand_Color6) as Rectangle;
                        rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2])));
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, under this method's tag. The handler then
                // returns normally.
                OutputDebugString("[CybeLio][Lighting][QuicksandColorLevel_Checked] Exception: " + ex.Message.ToString());
            }
        }

        //
        // [Radio][Quicksand Diraction]
        //
        private void QuicksandDiraction_Checked(object sender, RoutedEventArgs e)
        {
            // No try block here, so an invalid SelectedIndex propagates out of this handler.
            btnSave.IsEnabled = true;
            // Up stores 6 and Down stores 2. The checks are independent ifs, so with neither
            // button checked byteDirection keeps its previous value.
            if (RbtnDiractionUp_Quicksand.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 6;
            }
            if (RbtnDiractionDown_Quicksand.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteDirection = 2;
            }
        }

        //
        // [Radio][Quicksand Brightness]
        //
        private void QuicksandBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // The 0% button stores a literal 0, and the other levels store the Brightness_25 to
            // Brightness_100 constants. If no button is checked, byteBrightness is unchanged.
            btnSave.IsEnabled = true;
            if (RBtnQuicksandBrightness_0.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            }
            if (RBtnQuicksandBrightness_25.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            }
            if (RBtnQuicksandBrightness_50.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            }
            if (RBtnQuicksandBrightness_75.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            }
            if (RBtnQuicksandBrightness_100.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
            }
        }

        //
        // [Radio][Quicksand Speed]
        //
        private void QuicksandSpeed_Checked(object sender, RoutedEventArgs e)
        {
            // The stored value falls as the chosen speed rises: Slow stores 20, Medium 15 and Fast
            // 12.
            btnSave.IsEnabled = true;
            if (RbtnSpeedSlow_Quicksand.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 20;
            }
            if (RbtnSpeedMedium_Quicksand.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 15;
            }
            if (RbtnSpeedFast_Quicksand.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].iSpeed = 12;
            }
        }
          #endregion

         #region CurrentEffect...
        /// <summary>
        /// Runs when an RGB text box changes. The value is accepted only if every channel is
        /// non-negative and the picker maps it inside its triangle; otherwise the last accepted
        /// triple is restored. When m_bCurrentColor is set, the accepted triple is then copied into
        /// the active sky or stars slot.
        /// </summary>
        private void OnTextChanged_Current(Object Sender, TextChangedEventArgs e)
        {
            try
            {
                if (m_bLoadProfile)
                    btnSave.IsEnabled = true;
                // GradientSlider runs on every change, before the entered values are checked.
                GradientSlider();

                // If any single channel is negative, all three boxes revert together. For example,
                // R=-1, G=10, B=10 brings back the whole last accepted triple, not just R.
                if (ucColorR_Current.getValue() < 0 ||
                    ucColorG_Current.getValue() < 0 ||
                    ucColorB_Current.getValue() < 0)
                {
                    //
                    // 非法值,丟棄它
                    //
                    ucColorR_Current.setValue(m_iLastColorR_Current);
                    ucColorG_Current.setValue(m_iLastColorG_Current);
                    ucColorB_Current.setValue(m_iLastColorB_Current);
                }

                // RGBtoHSL returns a Point, and only its Y is checked. Y is accepted from 0 up to
                // TriangleGrid.Height inclusive: with a height of 200, Y=200 passes and Y=201 is
                // rejected. X is not checked.
                Point p = ucColorPicker_Current.RGBtoHSL(ucColorR_Current.getValue(), ucColorG_Current.getValue(), ucColorB_Current.getValue());
                if (p.Y >= 0 && p.Y <= ucColorPicker_Current.TriangleGrid.Height)
                {
                    //
                    // 是在三角形的範圍內的合法值
                    //
                    m_iLastColorR_Current = ucColorR_Current.getValue();
                    // The m_iLast*_Current fields feed both the restore paths and the write-back
                    // to m_settings below, so this handler only ever stores an accepted triple.
                    m_iLastColorG_Current = ucColorG_Current.getValue();
                    m_iLastColorB_Current = ucColorB_Current.getValue();
                }
                else
                {
                    //
                    // 跑到三角形範圍以外去了
                    //
                    if (ucColorR_Current.bDoNotTriggerTextChange)
                        return;
                    // When the R box's bDoNotTriggerTextChange is set, an out-of-range value
                    // returns early: it is neither restored nor written to settings. Otherwise the
                    // boxes revert and the last accepted triple continues to the write-back.
                    ucColorR_Current.setValue(m_iLastColorR_Current);
                    ucColorG_Current.setValue(m_iLastColorG_Current);
                    ucColorB_Current.setValue(m_iLastColorB_Current);
                }

                // m_bCurrentColor is raised by the picker and slider handlers. Until then, typed
                // values are checked but not stored. The Sky and Stars blocks are independent ifs,
                // so one change can update both a sky slot and a stars slot.
                if (m_bCurrentColor)
                {
                    //
                    // Sky...
                    //
                    if (RbtnSingle_SkyCurrent.IsChecked == true)
                    {
                        // The sky color is stored only in Single sky mode with its swatch checked.
                        // CurrentSky_ColorLevel_Checked checks that swatch whenever Single is
                        // chosen.
                        if (RbtnSingleColor_StarsCurrent_Sky.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].Current_Sky[0] = m_iLastColorR_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Sky[1] = m_iLastColorG_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Sky[2] = m_iLastColorB_Current;
                            Rectangle rect = RbtnSingleColor_StarsCurrent_Sky.Template.FindName("Rect", RbtnSingleColor_StarsCurrent_Sky) as Rectangle;
                            // Settings are written before the swatch is painted. A stored channel
                            // of 300 would reach m_settings and then make Convert.ToByte throw
                            // into the catch, leaving the swatch unpainted.
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Current), Convert.ToByte(m_iLastColorG_Current), Convert.ToByte(m_iLastColorB_Current)));
                        }
                    }

                    //
                    // Stars...
                    //
                    if (RbtnSingle_StarsCurrent.IsChecked == true)
                    {
                        // Single stars mode writes to Current_Stars_Single, but only while its
                        // swatch is checked. Random mode unchecks it, so nothing is stored there.
                        if (RbtnSingleColor_StarsCurrent_Stars.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Single[0] = m_iLastColorR_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Single[1] = m_iLastColorG_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Single[2] = m_iLastColorB_Current;
                            Rectangle rect = RbtnSingleColor_StarsCurrent_Stars.Template.FindName("Rect", RbtnSingleColor_StarsCurrent_Stars) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Current), Convert.ToByte(m_iLastColorG_Current), Convert.ToByte(m_iLastColorB_Current)));
                        }
                    }
                    // In Double mode the color goes to whichever of the two swatches is checked,
                    // with the first one taking precedence.
                    if (RbtnDouble_StarsCurrent.IsChecked == true)
                    {
                        if (RbtnDoubleColor01_StarsCurrent.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[0] = m_iLastColorR_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[1] = m_iLastColorG_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Double01[2] = m_iLastColorB_Current;
                            Rectangle rect = RbtnDoubleColor01_StarsCurrent.Template.FindName("Rect", RbtnDoubleColor01_StarsCurrent) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Current), Convert.ToByte(m_iLastColorG_Current), Convert.ToByte(m_iLastColorB_Current)));
                        }
                        else if (RbtnDoubleColor02_StarsCurrent.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[0] = m_iLastColorR_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[1] = m_iLastColorG_Current;
                            m_settings[lvEffect.SelectedIndex].Current_Stars_Double02[2] = m_iLastColorB_Current;
                            Rectangle rect = RbtnDoubleColor02_StarsCurrent.Template.FindName("Rect", RbtnDoubleColor02_StarsCurrent) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Current), Convert.ToByte(m_iLastColorG_Current), Convert.ToByte(m_iLastColorB_Current)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log tag matches this method, so a failure inside the write-back shows up
                // here.
                OutputDebugString("[CybeLio][Lighting][OnTextChanged_Current] Exception: " + ex.Message.ToString());
            }
        }

        //
        // 按下顏色板
        //
        private void OnMouseLeftButtonDown_Current(object sender, MouseButtonEventArgs e)
        {
            // m_bCurrentColor is raised so that OnTextChanged_Current's write-back to m_settings
            // is enabled. m_bUsingPicker brackets only the box and HSL updates.
            try
            {
                m_bUsingPicker = true;
                m_bCurrentColor = true;

                // Only the saturation and brightness slider values are passed. HSLtoRGB takes no
                // hue argument, so the picker supplies the hue itself.
                ColorElements c = ucColorPicker_Current.HSLtoRGB(slider_Saturation_Current.Value, slider_Brighness_Current.Value);
                ucColorR_Current.setValue(Convert.ToInt32(c.R));
                ucColorG_Current.setValue(Convert.ToInt32(c.G));
                ucColorB_Current.setValue(Convert.ToInt32(c.B));
                SetHSLParamsFromRGB(Convert.ToInt32(c.R), Convert.ToInt32(c.G), Convert.ToInt32(c.B));
                m_bUsingPicker = false;
                // A click enables Save unconditionally. The drag handler below does not touch the
                // Save button.
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_Current] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Repeats the click handler's color update on every preview mouse move, but only while the
        /// left button is held down.
        /// </summary>
        private void OnPreviewMouseMove_Current(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    m_bUsingPicker = true;
                    m_bCurrentColor = true;

                    ColorElements c = ucColorPicker_Current.HSLtoRGB(slider_Saturation_Current.Value, slider_Brighness_Current.Value);
                    ucColorR_Current.setValue(Convert.ToInt32(c.R));
                    ucColorG_Current.setValue(Convert.ToInt32(c.G));
                    ucColorB_Current.setValue(Convert.ToInt32(c.B));
                    SetHSLParamsFromRGB(Convert.ToInt32(c.R), Convert.ToInt32(c.G), Convert.ToInt32(c.B));
                    m_bUsingPicker = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_Current] Exception: " + ex.Message.ToString());
            }
        }

        /*
         * 飽和度...
         * */
        private void slider_S_PreviewMouseLeftButtonDown_Current(object sender, MouseButtonEventArgs e)
        {
            // The flag is set on press and cleared on release of the saturation slider. Only value
            // changes made during a mouse drag recompute RGB; changes set from code skip the
            // recompute.
            m_sliderS_LMouseDown_Current = true;
        }
        private void slider_S_PreviewMouseLeftButtonUp_Current(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Current = false;
        }

        private void slider_Saturation_Current_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Both flag updates happen on every value change, even when the slider is not being
            // dragged.
            Lighting.getInstance().m_bColorPicker = false;
            m_bCurrentColor = true;
            if (m_sliderS_LMouseDown_Current)
            {
                double h;
                // Hue is read from the H text box. If that text does not parse as a number, the
                // handler stops before touching RGB.
                if (!double.TryParse(ucColorH_Current.tbColor.Text, out h))
                    return;
                SetRGBParamsFromHSL(h, slider_Saturation_Current.Value, slider_Brighness_Current.Value);
                // Convert.ToInt32(double) rounds to the nearest integer with ties to even, so
                // 120.5 shows as 120 and 121.5 as 122.
                int nHue = Convert.ToInt32(h);
                TbCurrentHue.Text = Convert.ToString(nHue);

                // Equal channels, such as 128,128,128, form a grey. In that case the picker is
                // disabled and its marker hidden; any other triple re-enables both.
                if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                {
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Current.IsEnabled = true;
                    ucColorPicker_Current.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }



        /*
         * 亮度...
         * */
        private void slider_B_PreviewMouseLeftButtonDown_Current(object sender, MouseButtonEventArgs e)
        {
            // Sets the brightness slider's drag flag, which plays the same gating role as the
            // saturation flag.
            m_sliderB_LMouseDown_Current = true;
        }
        private void slider_B_PreviewMouseLeftButtonUp_Current(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Current = false;
        }

        /// <summary>
        /// Uses the same flag updates, hue parse and RGB recompute as the saturation handler, but
        /// gated by the brightness drag flag.
        /// </summary>
        private void slider_Brighness_Current_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            m_bCurrentColor = true;
            if (m_sliderB_LMouseDown_Current)
            {
                double h;
                if (!double.TryParse(ucColorH_Current.tbColor.Text, out h))
                    return;
                SetRGBParamsFromHSL(h, slider_Saturation_Current.Value, slider_Brighness_Current.Value);
                int nHue = Convert.ToInt32(h);
                TbCurrentHue.Text = Convert.ToString(nHue);

                // Pure white (255,255,255) and pure black (0,0,0) disable the saturation slider as
                // well as the picker.
                if ((ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255) ||
                    ((ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0)))
                {
                    slider_Saturation_Current.IsEnabled = false;
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = System.Windows.Visibility.Hidden;

                }
                else
                {
                    // Any other color re-enables saturation. A mid grey such as 128,128,128 still
                    // disables the picker and hides the marker, as in the saturation handler.
                    slider_Saturation_Current.IsEnabled = true;
                    if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                    {
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Current.IsEnabled = true;
                        ucColorPicker_Current.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }


        //
        // [CurrentEffect - Sky]
        //
        private void CurrentSky_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            // Both Single and Off enable Save unconditionally and set m_bColorPicker.
            Lighting.getInstance().m_bColorPicker = true;
            btnSave.IsEnabled = true;

            // Single checks the sky swatch and stores 0 in iType3_SkyOnOrSkyOff, and Off unchecks
            // it and stores 1. With the swatch unchecked, OnTextChanged_Current stops writing
            // Current_Sky.
            if (RbtnSingle_SkyCurrent.IsChecked == true)
            {
                RbtnSingleColor_StarsCurrent_Sky.IsChecked = true;
                m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = 0;
            }
            if (RbtnOff_SkyCurrent.IsChecked == true)
            {
                RbtnSingleColor_StarsCurrent_Sky.IsChecked = false;
                m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = 1;
            }
        }

        //
        // [CurrentEffect - Stars][Color Level]
        //
        private void CurrentStars_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Lighting.getInstance().m_bColorPicker = true;
                if(m_bLoadProfile)
                    btnSave.IsEnabled = true;

                // Single and Double store iTypeRandom 0, set byteSingleDouble to 0 or 1, and check
                // their first swatch. That swatch then receives colors in OnTextChanged_Current.
                if (RbtnSingle_StarsCurrent.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 0;
                    RbtnSingleColor_StarsCurrent_Stars.IsChecked = true;
                }
                else if (RbtnDouble_StarsCurrent.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 1;
                    RbtnDoubleColor01_StarsCurrent.IsChecked = true;
                }
                else if (RbtnRandom_StarCurrent.IsChecked == true)
                {
                    // Random unchecks all three star swatches, so OnTextChanged_Current writes no
                    // stars color. byteSingleDouble keeps its previous value.
                    RbtnSingleColor_StarsCurrent_Stars.IsChecked = false;
                    RbtnDoubleColor01_StarsCurrent.IsChecked = false;
                    RbtnDoubleColor02_StarsCurrent.IsChecked = false;
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                }
            }
            catch (Exception ex)
            {
                // Logged under the tag OnCheck_RadioButton_StarryNight rather than this method's
                // name; that tag is what to search the debug output for.
                OutputDebugString("[CybeLio][Lighting][OnCheck_RadioButton_StarryNight] Exception: " + ex.Message.ToString());
            }
        }
        #endregion
    }
}
