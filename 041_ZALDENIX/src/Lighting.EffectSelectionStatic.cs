/*
 * Handles the lighting page's effect choice and keeps the Static and Breathing color controls in
 * sync. cbEffect_SelectionChanged serves the effect combo box and the Wave and Ripple pattern
 * combo boxes, telling them apart by sender; it shows one effect canvas, or redraws a pattern and
 * remembers its index so it can be restored when that effect is chosen again. For Static and
 * Breathing, typed R/G/B values, the triangle picker and the saturation and brightness sliders
 * write into one another. Shared flags (m_bUsingPicker, m_bBreathingClick, the slider mouse-down
 * flags) decide which handler may react to a change, and m_iLastColor* hold the last accepted
 * color for rollback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ZALDENIX
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        #region  EffectCanvas
        /// <summary>
        /// One handler for three combo boxes. The three sender checks are separate ifs, not
        /// else-ifs, and GradientSlider runs at the end for every sender, including one that
        /// matches none of them.
        /// </summary>
        private void cbEffect_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Holds the preview image for the chosen pattern. It stays null when the sender is
            // cbEffect.
            System.Windows.Media.Imaging.BitmapImage bitmap = null;
            if (sender == cbEffect)
            {
                // All ten canvases are hidden first so that only the one matching the new index is
                // visible afterwards. Without this, the previous effect's canvas would stay on
                // screen under or over the new one.
                Canvas_Static.Visibility = System.Windows.Visibility.Hidden ;
                Canvas_Breathing.Visibility = System.Windows.Visibility.Hidden ;
                Canvas_ColorCycle.Visibility = System.Windows.Visibility.Hidden ;
                Canvas_Wave.Visibility = System.Windows.Visibility.Hidden ;
                Canvas_Reactive.Visibility = System.Windows.Visibility.Hidden ;
                Canvas_Ripple.Visibility = System.Windows.Visibility.Hidden ;
                Canvas_StarryNight.Visibility = System.Windows.Visibility.Hidden ;
                Canvas_Quicksand.Visibility = System.Windows.Visibility.Hidden ;
                Canvas_Current.Visibility = System.Windows.Visibility.Hidden ;
                Canvas_RainDrop.Visibility = System.Windows.Visibility.Hidden ;
                // Indexes 0 to 9 each enable BtnSave and show one canvas. Index 10 shows no canvas
                // and leaves BtnSave as it was. Any other index, such as -1 when the selection is
                // cleared, leaves every canvas hidden.
                if (cbEffect.SelectedIndex == 0)
                {
                    BtnSave.IsEnabled = true;
                    Canvas_Static.Visibility = System.Windows.Visibility.Visible ;
                }
                else if (cbEffect.SelectedIndex == 1)
                {
                    BtnSave.IsEnabled = true;
                    Canvas_Breathing.Visibility = System.Windows.Visibility.Visible ;
                }
                else if (cbEffect.SelectedIndex == 2)
                {
                    BtnSave.IsEnabled = true;
                    Canvas_ColorCycle.Visibility = System.Windows.Visibility.Visible ;
                }
                else if (cbEffect.SelectedIndex == 3)
                {
                    BtnSave.IsEnabled = true;
                    // Restores the Wave pattern stored in iWaveSelectedPattern by the
                    // cbColorPattern_Wave branch below. The slider brush is redrawn before the
                    // canvas becomes visible.
                    cbColorPattern_Wave.SelectedIndex = iWaveSelectedPattern;
                    LineBrushSlider();
                    Canvas_Wave.Visibility = System.Windows.Visibility.Visible ;
                }
                else if (cbEffect.SelectedIndex == 4)
                {
                    BtnSave.IsEnabled = true;
                    // Same restore for Ripple, using iRippleSelectedPattern and the Ripple slider
                    // brush.
                    cbColorPattern_Ripple.SelectedIndex = iRippleSelectedPattern;
                    LineBrushSlider_Ripple();
                    Canvas_Ripple.Visibility = System.Windows.Visibility.Visible ;
                }
                else if (cbEffect.SelectedIndex == 5)
                {
                    BtnSave.IsEnabled = true;
                    Canvas_Reactive.Visibility = System.Windows.Visibility.Visible ;
                }
                else if (cbEffect.SelectedIndex == 6)
                {
                    BtnSave.IsEnabled = true;
                    Canvas_StarryNight.Visibility = System.Windows.Visibility.Visible ;
                }
                else if (cbEffect.SelectedIndex == 7)
                {
                    BtnSave.IsEnabled = true;
                    Canvas_Quicksand.Visibility = System.Windows.Visibility.Visible ;
                }
                else if (cbEffect.SelectedIndex == 8)
                {
                    BtnSave.IsEnabled = true;
                    Canvas_Current.Visibility = System.Windows.Visibility.Visible ;
                }
                else if (cbEffect.SelectedIndex == 9)
                {
                    BtnSave.IsEnabled = true;
                    Canvas_RainDrop.Visibility = System.Windows.Visibility.Visible ;
                }
                else if (cbEffect.SelectedIndex == 10)
                {
                    // Reads two integer keys from the "Profile" section. If "Customize Effect" is
                    // 1, the custom effect starts and its profile loads only when "Default" is 0;
                    // with "Default" nonzero nothing happens. Any other "Customize Effect" value
                    // starts the custom effect without loading a profile. A non-numeric value
                    // makes Convert.ToInt32 throw, and this handler has no catch.
                    if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Customize Effect")) == 1)
                    {
                        if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Default")) == 0)
                        {
                            MainPage.getInstance().StartCustomEffect();
                            Customize_Effect.getInstance().LoadProfile();
                        }
                    }
                    else
                    {
                        MainPage.getInstance().StartCustomEffect();
                    }
                }
            }

            // A new Wave pattern clears the drawn pattern and resets count. It then resets the
            // color-bar radio buttons before the selected pattern is drawn again.
            if (sender == cbColorPattern_Wave)
            {
                BtnSave.IsEnabled = true;
                PatternWaveCanvas.Children.Clear();
                count = 0;
                // Pads rbbtnColorBar to seven entries so that indexes 0 to 6 below are valid. For
                // example, a list of 3 gets 4 new RadioButtons. A list longer than 7 is left as it
                // is, because the loop starts at Count.
                if (rbbtnColorBar.Count != 7)
                {
                    for (int i = rbbtnColorBar.Count; i < 7; i++)
                    {
                        rbbtnColorBar.Add(new RadioButton(){ });
                    }
                }
                // The selected bar index goes back to 0 and all seven buttons are unchecked, so no
                // earlier bar choice carries over to the new pattern.
                iSelectedRadiobtn = 0;
                rbbtnColorBar[0].IsChecked = false;
                rbbtnColorBar[1].IsChecked = false;
                rbbtnColorBar[2].IsChecked = false;
                rbbtnColorBar[3].IsChecked = false;
                rbbtnColorBar[4].IsChecked = false;
                rbbtnColorBar[5].IsChecked = false;
                rbbtnColorBar[6].IsChecked = false;

                #region  select
                // Each item is tested on its own. Only the selected item's block runs, and it sets
                // iSelectedCombobox, the remembered pattern, the preview image, the brush at the
                // same index in linearBrush and the matching rbSelected value.
                if (cbColorPattern00_Wave.IsSelected == true)
                {
                    iSelectedCombobox = 0;
                    iWaveSelectedPattern = 0;
                    // The preview image is loaded from a pack site-of-origin URI, so the file is
                    // read from the application's folder tree rather than from an embedded
                    // resource.
                    bitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri ("pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_2_list_1n.png"));
                    ImgWaveComboboxitem.Source = bitmap;
                    // rect is a shared field. After this line, code that uses rect works on the
                    // Wave preview rectangle until another branch points it elsewhere.
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[0];
                    // Draws the pattern from the current Wave R/G/B. Convert.ToByte throws
                    // OverflowException if any getValue result is outside 0 to 255, and this
                    // handler does not catch it.
                    ColorPatternSlide(rbSelected.rb0Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), this.dSelectElement);

                }
                if (cbColorPattern01_Wave.IsSelected == true)
                {
                    iSelectedCombobox = 1;
                    iWaveSelectedPattern = 1;
                    bitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri ("pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_3_list_2n.png"));
                    ImgWaveComboboxitem.Source = bitmap;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[1];
                    ColorPatternSlide(rbSelected.rb1Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), this.dSelectElement);
                }
                if (cbColorPattern02_Wave.IsSelected == true)
                {
                    iSelectedCombobox = 2;
                    iWaveSelectedPattern = 2;
                    bitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri ("pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_4_list_3n.png"));
                    ImgWaveComboboxitem.Source = bitmap;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[2];
                    ColorPatternSlide(rbSelected.rb2Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), this.dSelectElement);
                }
                if (cbColorPattern03_Wave.IsSelected == true)
                {
                    iSelectedCombobox = 3;
                    iWaveSelectedPattern = 3;
                    bitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri ("pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_5_list_4n.png"));
                    ImgWaveComboboxitem.Source = bitmap;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[3];
                    ColorPatternSlide(rbSelected.rb3Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), this.dSelectElement);
                }
                if (cbColorPattern04_Wave.IsSelected == true)
                {
                    iSelectedCombobox = 4;
                    iWaveSelectedPattern = 4;
                    bitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri ("pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_6_list_5n.png"));
                    ImgWaveComboboxitem.Source = bitmap;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[4];
                    ColorPatternSlide(rbSelected.rb4Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), this.dSelectElement);
                }
                if (cbColorPattern05_Wave.IsSelected == true)
                {
                    iSelectedCombobox = 5;
                    iWaveSelectedPattern = 5;
                    bitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri ("pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_7_list_4n.png"));
                    ImgWaveComboboxitem.Source = bitmap;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[5];
                    ColorPatternSlide(rbSelected.rb5Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), this.dSelectElement);
                }
                #endregion
                // Redraws the Wave slider brush once, after whichever pattern block ran.
                LineBrushSlider();
            }

            // Mirrors the Wave branch with the Ripple list, canvas, brushes and
            // iRippleSelectedPattern. It shares iSelectedCombobox, iSelectedRadiobtn, count and
            // rect with the Wave branch, so whichever branch ran last sets them.
            if (sender == cbColorPattern_Ripple)
            {
                BtnSave.IsEnabled = true;
                PatternRippleCanvas.Children.Clear();
                count = 0;
                // Pads rbbtnColorBar_Ripple to seven entries, so indexes 0 to 6 exist before they
                // are unchecked.
                if (rbbtnColorBar_Ripple.Count != 7)
                {
                    for (int i = rbbtnColorBar_Ripple.Count; i < 7; i++)
                    {
                        rbbtnColorBar_Ripple.Add(new RadioButton(){ });
                    }
                }
                iSelectedRadiobtn = 0;
                rbbtnColorBar_Ripple[0].IsChecked = false;
                rbbtnColorBar_Ripple[1].IsChecked = false;
                rbbtnColorBar_Ripple[2].IsChecked = false;
                rbbtnColorBar_Ripple[3].IsChecked = false;
                rbbtnColorBar_Ripple[4].IsChecked = false;
                rbbtnColorBar_Ripple[5].IsChecked = false;
                rbbtnColorBar_Ripple[6].IsChecked = false;

                #region  select
                // Same per-item selection as the Wave branch. linearBrush_Ripple is indexed with
                // the pattern number, 0 to 5.
                if (cbColorPattern00_Ripple.IsSelected == true)
                {
                    iSelectedCombobox = 0;
                    iRippleSelectedPattern = 0;
                    bitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri ("pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_2_list_1n.png"));
                    ImgRippleComboboxitem.Source = bitmap;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[0];
                    ColorPatternSlide_Ripple(rbSelected.rb0Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), this.dSelectElement);

                }
                if (cbColorPattern01_Ripple.IsSelected == true)
                {
                    iSelectedCombobox = 1;
                    iRippleSelectedPattern = 1;
                    bitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri ("pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_3_list_2n.png"));
                    ImgRippleComboboxitem.Source = bitmap;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[1];
                    ColorPatternSlide_Ripple(rbSelected.rb1Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), this.dSelectElement);
                }
                if (cbColorPattern02_Ripple.IsSelected == true)
                {
                    iSelectedCombobox = 2;
                    iRippleSelectedPattern = 2;
                    bitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri ("pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_4_list_3n.png"));
                    ImgRippleComboboxitem.Source = bitmap;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[2];
                    ColorPatternSlide_Ripple(rbSelected.rb2Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), this.dSelectElement);
                }
                if (cbColorPattern03_Ripple.IsSelected == true)
                {
                    iSelectedCombobox = 3;
                    iRippleSelectedPattern = 3;
                    bitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri ("pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_5_list_4n.png"));
                    ImgRippleComboboxitem.Source = bitmap;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[3];
                    ColorPatternSlide_Ripple(rbSelected.rb3Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), this.dSelectElement);
                }
                if (cbColorPattern04_Ripple.IsSelected == true)
                {
                    iSelectedCombobox = 4;
                    iRippleSelectedPattern = 4;
                    bitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri ("pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_6_list_5n.png"));
                    ImgRippleComboboxitem.Source = bitmap;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[4];
                    ColorPatternSlide_Ripple(rbSelected.rb4Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), this.dSelectElement);
                }
                if (cbColorPattern05_Ripple.IsSelected == true)
                {
                    iSelectedCombobox = 5;
                    iRippleSelectedPattern = 5;
                    bitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri ("pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_7_list_4n.png"));
                    ImgRippleComboboxitem.Source = bitmap;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[5];
                    ColorPatternSlide_Ripple(rbSelected.rb5Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), this.dSelectElement);
                }
                #endregion
                // Redraws the Ripple slider brush after the selected pattern is drawn.
                LineBrushSlider_Ripple();
            }

            // Refreshes the gradient for every call, whichever combo box raised it.
            GradientSlider();
        }
        #endregion

        #region  Static
        // Color changed
        private void OnTextChanged_Static(object Sender, TextChangedEventArgs e)
        {
            // Runs on each R/G/B text change. Save is enabled only when m_bLoadProfile is set.
            // When the change does not come from the picker, the color is checked and either kept
            // as the new last-good color or rolled back to the previous one. Any exception is
            // written to the debug output and swallowed.
            try
            {
                if (m_bLoadProfile == true)
                {
                    BtnSave.IsEnabled = true;
                }
                GradientSlider();
                // Picker handlers set m_bUsingPicker while they write R/G/B, so their own writes
                // skip the rollback logic below.
                if (!m_bUsingPicker)
                {
                    // Any channel below zero puts all three channels back to the last accepted
                    // color before the position check runs.
                    if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0 || ucColorB_Static.getValue() < 0)
                    {
                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }

                    // Only the Y of the picker position is tested. For example, with a
                    // TriangleGrid height of 200, Y = 150 is accepted and stored as last-good,
                    // while Y = 250 or a negative Y is rolled back.
                    Point pPointer = ucColorPicker_Static.RGBtoHSL((double)ucColorR_Static.getValue(), (double)ucColorG_Static.getValue(), (double)ucColorB_Static.getValue());
                    if (pPointer.Y >= 0 && pPointer.Y <= ucColorPicker_Static.TriangleGrid.Height)
                    {
                        m_iLastColorR_Static = ucColorR_Static.getValue();
                        m_iLastColorG_Static = ucColorG_Static.getValue();
                        m_iLastColorB_Static = ucColorB_Static.getValue();
                    }
                    else
                    {
                        // When the R control's bDoNotTriggerTextChange is set, an out-of-range
                        // color is left in the boxes instead of being restored.
                        if (ucColorR_Static.bDoNotTriggerTextChange)
                            return;

                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }
                }
            }
            catch (Exception e1)
            {
                // Conversion or picker errors only reach the debug output, and the text boxes keep
                // whatever they hold.
                OutputDebugString("[ZALDENIX][Lighting][OnTextChanged_Static] Exception: " + e1.Message.ToString());
            }
        }

        //Color Picker
        private void OnMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            // A click on the picker turns its position, with the current saturation and brightness
            // slider values, into RGB. It writes the three channels and passes the same rounded
            // values to SetHSLParamsFromRGB. m_bUsingPicker is true for the duration, so any
            // TextChanged raised by these writes skips the checks in OnTextChanged_Static.
            try
            {
                m_bUsingPicker = true;
                ColorElements ElementRGB = this.ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);
                ucColorR_Static.setValue(Convert.ToInt32(ElementRGB.R));
                ucColorG_Static.setValue(Convert.ToInt32(ElementRGB.G));
                ucColorB_Static.setValue(Convert.ToInt32(ElementRGB.B));
                SetHSLParamsFromRGB(Convert.ToInt32(ElementRGB.R), Convert.ToInt32(ElementRGB.G), Convert.ToInt32(ElementRGB.B));
                m_bUsingPicker = false;
            }
            catch (Exception e1)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnMouseLeftButtonDown_Static] Exception: " + e1.Message.ToString());
            }
        }
        private void OnPreviewMouseMove_Static(object sender, MouseEventArgs e)
        {
            try
            {
                // Only drags with the left button held update the color. Plain mouse movement over
                // the picker does nothing.
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                m_bUsingPicker = true;
                ColorElements ElementRGB = this.ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);
                ucColorR_Static.setValue(Convert.ToInt32(ElementRGB.R));
                ucColorG_Static.setValue(Convert.ToInt32(ElementRGB.G));
                ucColorB_Static.setValue(Convert.ToInt32(ElementRGB.B));
                SetHSLParamsFromRGB(Convert.ToInt32(ElementRGB.R), Convert.ToInt32(ElementRGB.G), Convert.ToInt32(ElementRGB.B));
                m_bUsingPicker = false;
            }
            catch (Exception e1)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnPreviewMouseMove_Static] Exception: " + e1.Message.ToString());
            }
        }
        private void OnPreivewLeftButtonUp_Static(object sender, MouseButtonEventArgs e)
        { }
        private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = false;
        }

        /// <summary>
        /// Together with the button-up handler, this flag limits slider_S_ValueChanged to changes
        /// made while the user is pressing the slider. Value changes set by code while the flag is
        /// false are ignored.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = true;
        }

        /// <summary>
        /// m_bColorPicker is cleared on every value change. The hue comes from the text of
        /// ucColorH_Static; if that text is not a number, the method returns without changing RGB.
        /// Convert.ToInt32 rounds half to even, so a hue of 12.5 is shown as 12 and 13.5 as 14.
        /// </summary>
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown)
            {
                GradientSlider();
                double dHue;
                if (!double.TryParse(this.ucColorH_Static.tbColor.Text, out dHue))
                    return;
                SetRGBParamsFromHSL(dHue, slider_S.Value, slider_B.Value);
                int dHue_1 = Convert.ToInt32(dHue);
                TbStaticHue.Text = Convert.ToString(dHue_1);
                // Equal channels, such as (128,128,128), are a gray with no hue. The picker is
                // disabled and its circle hidden until the slider produces a colored value again.
                if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                {
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Static.IsEnabled = true;
                    ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible ;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = false;
        }

        private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = true;
        }

        /// <summary>
        /// Works like slider_S_ValueChanged, gated by its own mouse-down flag, but it does not call
        /// GradientSlider.
        /// </summary>
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown)
            {
                double dHue;
                if (!double.TryParse(this.ucColorH_Static.tbColor.Text, out dHue))
                    return;
                SetRGBParamsFromHSL(dHue, slider_S.Value, slider_B.Value);
                int dHue_1 = Convert.ToInt32(dHue);
                TbStaticHue.Text = Convert.ToString(dHue_1);
                // Pure white (255,255,255) or pure black (0,0,0) has no usable saturation, so the
                // saturation slider is disabled as well as the picker. Any other result enables
                // the saturation slider and applies the same gray check as for the S slider.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) ||
                    (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }                    
                }
            }
        }

        /// <summary>
        /// Any brightness option being checked counts as an unsaved change.
        /// </summary>
        private void StaticBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Samples 100 saturations from 0.00 to about 0.99 in steps of 0.01 at the current
        /// brightness and counts the distinct colors they produce. An even count n gives 1/(n-1)
        /// and an odd count gives 1/(n-2). For example, 6 colors give 0.2 and 5 give 1/3; 3 colors
        /// give 1.0. With one color, TickFrequency is left unchanged.
        /// </summary>
        private void CalculateSaturationSteps_Static()
        {
            double dSaturation = 0.0;
            // Used as a set of distinct colors; its bool values are never read here.
            Dictionary<System.Windows.Media.Color, bool> dicColors = new Dictionary<System.Windows.Media.Color, bool>();
            for (int i = 0; i < 100; i++)
            {
                ColorElements ElementRGB = this.ucColorPicker_Static.HSLtoRGB(dSaturation, slider_B.Value);
                System.Windows.Media.Color StaticColor = System.Windows.Media.Color.FromRgb(ElementRGB.R, ElementRGB.G, ElementRGB.B);
                if (!dicColors.Keys.Contains(StaticColor))
                {
                    dicColors.Add(StaticColor, true);
                }
                // Repeated addition of 0.01 gathers floating-point error, so the samples are close
                // to, not exactly, multiples of 0.01.
                dSaturation = dSaturation + 0.01;
            }
            if (dicColors.Count() > 1)
            {
                if ((dicColors.Count()) % 2 == 0)
                {
                    slider_S.TickFrequency = 1.0 / (dicColors.Count() - 1);
                }
                else
                {
                    slider_S.TickFrequency = 1.0 / (dicColors.Count() - 2);
                }
            }
        }
        #endregion

        #region  Breathing

        #region [Color Number]

        private void OnTextChanged_Breathing(object Sender, TextChangedEventArgs e)
        {
            // Breathing version of the Static text handler. It is gated by m_bBreathingClick
            // instead of m_bUsingPicker. An accepted color also becomes the background of each
            // checked color button and is stored in that button's m_setting array as [0]=R, [1]=G,
            // [2]=B.
            try
            {
                if (m_bLoadProfile == true)
                {
                    BtnSave.IsEnabled = true;
                }
                GradientSlider();
                if (!m_bBreathingClick)
                {
                    if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0 || ucColorB_Breathing.getValue() < 0)
                    {
                        ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                        ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                        ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                    }

                    Point pPointer = ucColorPicker_Breathing.RGBtoHSL((double)ucColorR_Breathing.getValue(), (double)ucColorG_Breathing.getValue(), (double)ucColorB_Breathing.getValue());
                    if (pPointer.Y >= 0 && pPointer.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
                    {
                        m_iLastColorR_Breathing = ucColorR_Breathing.getValue();
                        m_iLastColorG_Breathing = ucColorG_Breathing.getValue();
                        m_iLastColorB_Breathing = ucColorB_Breathing.getValue();

                        // The three checks are separate ifs, so every checked button among them is
                        // updated. Each one also sets the R control's bDoNotTriggerTextChange.
                        // Only true is assigned to it in this file, so until other code clears it,
                        // later out-of-range input is left in place instead of rolled back.
                        if (RbtnSingle_Breathing.IsChecked == true)
                        {
                            // Convert.ToByte throws for a stored value above 255. The exception is
                            // caught below, and the button and m_setting then keep their previous
                            // color.
                            RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Breathing), Convert.ToByte(m_iLastColorG_Breathing), Convert.ToByte(m_iLastColorB_Breathing)));
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            m_setting.BreathingColor_Single[0] = m_iLastColorR_Breathing;
                            m_setting.BreathingColor_Single[1] = m_iLastColorG_Breathing;
                            m_setting.BreathingColor_Single[2] = m_iLastColorB_Breathing;
                        }
                        if (RbtnDoubleColor01_Breathing.IsChecked == true)
                        {
                            RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Breathing), Convert.ToByte(m_iLastColorG_Breathing), Convert.ToByte(m_iLastColorB_Breathing)));
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            m_setting.BreathingColor_Double01[0] = m_iLastColorR_Breathing;
                            m_setting.BreathingColor_Double01[1] = m_iLastColorG_Breathing;
                            m_setting.BreathingColor_Double01[2] = m_iLastColorB_Breathing;
                        }
                        if (RbtnDoubleColor02_Breathing.IsChecked == true)
                        {
                            RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Breathing), Convert.ToByte(m_iLastColorG_Breathing), Convert.ToByte(m_iLastColorB_Breathing)));
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            m_setting.BreathingColor_Double02[0] = m_iLastColorR_Breathing;
                            m_setting.BreathingColor_Double02[1] = m_iLastColorG_Breathing;
                            m_setting.BreathingColor_Double02[2] = m_iLastColorB_Breathing;
                        }
                    }
                    else
                    {
                        // Same rule as in the Static handler: with the flag set, no rollback
                        // happens.
                        if (ucColorR_Breathing.bDoNotTriggerTextChange == true)
                            return;

                        ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                        ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                        ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                    }
                }
            }
            catch (Exception e1)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnTextChanged_Breathing] Exception: " + e1.Message.ToString());
            }
        }
        #endregion

        #region [Sat & Brightness Color Picker]

        private void OnMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // OnTextChanged_Breathing checks m_bBreathingClick, not this flag. The writes
                // below still go through its position check and color-button updates.
                m_bUsingPicker = true;
                // Uses the Breathing saturation and brightness sliders, so the picker position is
                // combined with the Breathing slider values rather than the Static ones.
                ColorElements ElementRGB = this.ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(ElementRGB.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(ElementRGB.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(ElementRGB.B));
                SetHSLParamsFromRGB(Convert.ToInt32(ElementRGB.R), Convert.ToInt32(ElementRGB.G), Convert.ToInt32(ElementRGB.B));
                m_bUsingPicker = false;
            }
            catch (Exception e1)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnMouseLeftButtonDown_Breathing] Exception: " + e1.Message.ToString());
            }
        }
        private void OnPreviewMouseMove_Breathing(object sender, MouseEventArgs e)
        {
            try
            {
                // Only drags with the left button held update the Breathing color.
                if ((e.LeftButton != MouseButtonState.Pressed))
                    return;

                m_bUsingPicker = true;
                ColorElements ElementRGB = this.ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(ElementRGB.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(ElementRGB.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(ElementRGB.B));
                SetHSLParamsFromRGB(Convert.ToInt32(ElementRGB.R), Convert.ToInt32(ElementRGB.G), Convert.ToInt32(ElementRGB.B));
                m_bUsingPicker = false;
            }
            catch (Exception e1)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnPreviewMouseMove_Breathing] Exception: " + e1.Message.ToString());
            }
        }

        /// <summary>
        /// Marks the Breathing saturation slider as pressed, in the same way
        /// slider_S_PreviewMouseLeftButtonDown does for the Static slider.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }
        #endregion -- Breathing Sat & Brightness Color Picker

        #endregion --Breathing
    }
}
