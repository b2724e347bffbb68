/*
 * Handles the rain-drop colour swatches and builds the wave and ripple pattern colour bars of the
 * Lighting control. When a rain-drop swatch radio button is checked, its stored RGB from m_setting
 * is loaded into the HSL state, the swatch background and the shared R, G and B inputs. The
 * saturation slider and colour wheel are then enabled or disabled by whether the colour is black,
 * white, grey or chromatic. For the wave and ripple bars, a pattern index picks a fixed set of
 * colours: CreateRadioBtn or its ripple counterpart places one radio button per colour on a
 * canvas, then matching gradient stops are added to that pattern's brush and painted onto the
 * slider template's RectSlider rectangle. The methods share the fields m_setting, rect, count and
 * the brush and button arrays with the rest of the partial class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.XPath;
namespace IxdaDex
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        #region RainDrop Color

        /// <summary>
        /// Shared Checked handler for the four rain-drop swatch buttons; it compares sender with
        /// each button, so at most one branch runs per event, and a sender that matches none of
        /// them, or is unchecked, only gets the flag changes at the top and bottom.
        /// </summary>
        private void StarsRainDropColor_Checked(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true;
            // Save is enabled here only when m_bLoadProfile is set, unlike the brightness and
            // speed handlers below, which enable it every time.
            if (m_bLoadProfile) this.BtnSave.IsEnabled = true;

            // m_bRainDropClick is cleared first, raised only inside a matching branch and cleared
            // again at the end, so it is true only while a swatch's values are being pushed into
            // the controls.
            m_bRainDropClick = false;

            // Sky single-colour swatch: it also checks the sky single mode button, so the mode
            // selection follows the swatch that was picked.
            if (sender == RbtnSingleColor_StarsRainDrop_Sky && RbtnSingleColor_StarsRainDrop_Sky.IsChecked == true)
            {
                this.RbtnSingle_SkyRainDrop.IsChecked = true;
                this.m_bRainDropClick = true;
                this.m_bColorPicker = true;

                // The HSL parameters are derived from the stored RGB before the inputs are
                // written, so the wheel and saturation state start from this swatch's colour.
                SetHSLParamsFromRGB(m_setting.RainDrop_Sky[0], m_setting.RainDrop_Sky[1], m_setting.RainDrop_Sky[2]);
                // Convert.ToByte throws OverflowException for a stored component outside 0 to 255,
                // and nothing in this handler catches it.
                RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.RainDrop_Sky[0]), Convert.ToByte(m_setting.RainDrop_Sky[1]), Convert.ToByte(m_setting.RainDrop_Sky[2])));

                // The no-text-change flag is set on the R input only, just before the three
                // setValue calls.
                this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                // Each component goes through byte and then int, so the input receives a whole
                // number in 0 to 255.
                this.ucColorR_RainDrop.setValue(Convert.ToInt32(Convert.ToByte(m_setting.RainDrop_Sky[0])));
                this.ucColorG_RainDrop.setValue(Convert.ToInt32(Convert.ToByte(m_setting.RainDrop_Sky[1])));
                this.ucColorB_RainDrop.setValue(Convert.ToInt32(Convert.ToByte(m_setting.RainDrop_Sky[2])));

                // Pure white (255,255,255) or pure black (0,0,0) has no hue or saturation to edit,
                // so the saturation slider and the colour wheel are both disabled and the wheel's
                // marker circle is hidden.
                if ((this.ucColorR_RainDrop.getValue() == 255 &&
                    this.ucColorG_RainDrop.getValue() == 255 &&
                    this.ucColorB_RainDrop.getValue() == 255) ||
                    (this.ucColorR_RainDrop.getValue() == 0 &&
                    this.ucColorG_RainDrop.getValue() == 0 &&
                    this.ucColorB_RainDrop.getValue() == 0))
                {
                    this.slider_Saturation_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.IsEnabled = false;
                    this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Collapsed; ;
                }
                else
                {
                    this.slider_Saturation_RainDrop.IsEnabled = true;

                    // A grey such as (128,128,128) keeps saturation editable but has no hue, so
                    // only the wheel and its marker are switched off; a chromatic colour such as
                    // (255,0,0) enables both the slider and the wheel.
                    if (this.ucColorR_RainDrop.getValue() == this.ucColorG_RainDrop.getValue() &&
                        this.ucColorG_RainDrop.getValue() == this.ucColorB_RainDrop.getValue())
                    {
                        ucColorPicker_RainDrop.IsEnabled = false;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_RainDrop.IsEnabled = true;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
            // Stars single-colour swatch: the same steps as the sky branch, reading
            // RainDrop_Stars_Single and checking the stars single mode button.
            if (sender == RbtnSingleColor_StarsRainDrop_Stars && RbtnSingleColor_StarsRainDrop_Stars.IsChecked == true)
            {
                this.RbtnSingle_StarsRainDrop.IsChecked = true;
                this.m_bRainDropClick = true;
                this.m_bColorPicker = true;

                SetHSLParamsFromRGB(m_setting.RainDrop_Stars_Single[0], m_setting.RainDrop_Stars_Single[1], m_setting.RainDrop_Stars_Single[2]);
                // The swatch background is repainted from the stored colour each time the swatch
                // is selected.
                RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.RainDrop_Stars_Single[0]), Convert.ToByte(m_setting.RainDrop_Stars_Single[1]), Convert.ToByte(m_setting.RainDrop_Stars_Single[2])));

                this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                this.ucColorR_RainDrop.setValue(Convert.ToInt32(Convert.ToByte(m_setting.RainDrop_Stars_Single[0])));
                this.ucColorG_RainDrop.setValue(Convert.ToInt32(Convert.ToByte(m_setting.RainDrop_Stars_Single[1])));
                this.ucColorB_RainDrop.setValue(Convert.ToInt32(Convert.ToByte(m_setting.RainDrop_Stars_Single[2])));

                // Same black or white, grey and chromatic classification as the sky branch,
                // applied to the stars single colour.
                if ((this.ucColorR_RainDrop.getValue() == 255 &&
                    this.ucColorG_RainDrop.getValue() == 255 &&
                    this.ucColorB_RainDrop.getValue() == 255) ||
                    (this.ucColorR_RainDrop.getValue() == 0 &&
                    this.ucColorG_RainDrop.getValue() == 0 &&
                    this.ucColorB_RainDrop.getValue() == 0))
                {
                    this.slider_Saturation_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.IsEnabled = false;
                    this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Collapsed; ;
                }
                else
                {
                    this.slider_Saturation_RainDrop.IsEnabled = true;

                    if (this.ucColorR_RainDrop.getValue() == this.ucColorG_RainDrop.getValue() &&
                        this.ucColorG_RainDrop.getValue() == this.ucColorB_RainDrop.getValue())
                    {
                        ucColorPicker_RainDrop.IsEnabled = false;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_RainDrop.IsEnabled = true;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
            // First colour of the stars double mode: it reads RainDrop_Stars_Double01 and checks
            // the double mode button, which the second colour's branch checks too, so selecting
            // either swatch leaves double mode selected.
            if (sender == RbtnDoubleColor01_StarsRainDrop && RbtnDoubleColor01_StarsRainDrop.IsChecked == true)
            {
                this.RbtnDouble_StarsRainDrop.IsChecked = true;
                this.m_bRainDropClick = true;
                this.m_bColorPicker = true;

                SetHSLParamsFromRGB(m_setting.RainDrop_Stars_Double01[0], m_setting.RainDrop_Stars_Double01[1], m_setting.RainDrop_Stars_Double01[2]);
                RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.RainDrop_Stars_Double01[0]), Convert.ToByte(m_setting.RainDrop_Stars_Double01[1]), Convert.ToByte(m_setting.RainDrop_Stars_Double01[2])));

                this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                this.ucColorR_RainDrop.setValue(Convert.ToInt32(Convert.ToByte(m_setting.RainDrop_Stars_Double01[0])));
                this.ucColorG_RainDrop.setValue(Convert.ToInt32(Convert.ToByte(m_setting.RainDrop_Stars_Double01[1])));
                this.ucColorB_RainDrop.setValue(Convert.ToInt32(Convert.ToByte(m_setting.RainDrop_Stars_Double01[2])));

                if ((this.ucColorR_RainDrop.getValue() == 255 &&
                    this.ucColorG_RainDrop.getValue() == 255 &&
                    this.ucColorB_RainDrop.getValue() == 255) ||
                    (this.ucColorR_RainDrop.getValue() == 0 &&
                    this.ucColorG_RainDrop.getValue() == 0 &&
                    this.ucColorB_RainDrop.getValue() == 0))
                {
                    this.slider_Saturation_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.IsEnabled = false;
                    this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Collapsed; ;
                }
                else
                {
                    this.slider_Saturation_RainDrop.IsEnabled = true;

                    if (this.ucColorR_RainDrop.getValue() == this.ucColorG_RainDrop.getValue() &&
                        this.ucColorG_RainDrop.getValue() == this.ucColorB_RainDrop.getValue())
                    {
                        ucColorPicker_RainDrop.IsEnabled = false;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_RainDrop.IsEnabled = true;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
            // Second colour of the stars double mode, matching the first except that it reads
            // RainDrop_Stars_Double02 and paints its own swatch.
            if (sender == RbtnDoubleColor02_StarsRainDrop && RbtnDoubleColor02_StarsRainDrop.IsChecked == true)
            {
                this.RbtnDouble_StarsRainDrop.IsChecked = true;
                this.m_bRainDropClick = true;
                this.m_bColorPicker = true;

                SetHSLParamsFromRGB(m_setting.RainDrop_Stars_Double02[0], m_setting.RainDrop_Stars_Double02[1], m_setting.RainDrop_Stars_Double02[2]);
                RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.RainDrop_Stars_Double02[0]), Convert.ToByte(m_setting.RainDrop_Stars_Double02[1]), Convert.ToByte(m_setting.RainDrop_Stars_Double02[2])));

                this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                this.ucColorR_RainDrop.setValue(Convert.ToInt32(Convert.ToByte(m_setting.RainDrop_Stars_Double02[0])));
                this.ucColorG_RainDrop.setValue(Convert.ToInt32(Convert.ToByte(m_setting.RainDrop_Stars_Double02[1])));
                this.ucColorB_RainDrop.setValue(Convert.ToInt32(Convert.ToByte(m_setting.RainDrop_Stars_Double02[2])));

                if ((this.ucColorR_RainDrop.getValue() == 255 &&
                    this.ucColorG_RainDrop.getValue() == 255 &&
                    this.ucColorB_RainDrop.getValue() == 255) ||
                    (this.ucColorR_RainDrop.getValue() == 0 &&
                    this.ucColorG_RainDrop.getValue() == 0 &&
                    this.ucColorB_RainDrop.getValue() == 0))
                {
                    this.slider_Saturation_RainDrop.IsEnabled = false;
                    ucColorPicker_RainDrop.IsEnabled = false;
                    this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Collapsed; ;
                }
                else
                {
                    this.slider_Saturation_RainDrop.IsEnabled = true;

                    if (this.ucColorR_RainDrop.getValue() == this.ucColorG_RainDrop.getValue() &&
                        this.ucColorG_RainDrop.getValue() == this.ucColorB_RainDrop.getValue())
                    {
                        ucColorPicker_RainDrop.IsEnabled = false;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_RainDrop.IsEnabled = true;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }

            // Reached after whichever branch ran and also when none matched, so the flag always
            // ends false.
            m_bRainDropClick = false;
        }

        /// <summary>
        /// Any brightness choice enables Save without looking at m_bLoadProfile.
        /// </summary>
        private void RainDropBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Any speed choice enables Save, the same way as brightness.
        /// </summary>
        private void RainDropSpeed_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        #endregion

        #region Wave Color

        /// <summary>
        /// Builds the wave pattern colour bar for pattern iSelected in 0 to 4: CreateRadioBtn first
        /// places one button per colour, then the same colours are appended as gradient stops to
        /// linearBrush[iSelected], which is painted onto the RectSlider rectangle inside
        /// sliderColorBar_Wave's template. Stops are added to whatever the brush already holds.
        /// </summary>
        private void ColorPatternSlide(int iSelected, byte bColorR, byte bColorG, byte bColorB, double dpCavas)
        {
            switch (iSelected)
            {
                case 0:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Pattern 0 has a single red stop at offset 0, so the whole bar is filled
                    // solid red.
                    linearBrush[0].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 0), 0));
                    // FindName needs the slider's template to be applied; if RectSlider is not
                    // found, rect is null and the fill on the next line throws. The result is
                    // stored in the shared rect field.
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[0];
                    break;
                case 1:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Three stops at 0, 0.31 and 1, in the same order as the three buttons
                    // CreateRadioBtn places at x = 10, 65 and 120 (10 + i × 55).
                    linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 0), 0.0));
                    linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(255, 255, 0), 0.31));
                    linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(3, 94, 22), 1));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[1];
                    break;
                case 2:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Blue, red and yellow stops at 0, 0.31 and 1, in the order of pattern 2's
                    // buttons.
                    linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(13, 0, 175), 0.0));
                    linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(255, 4, 0), 0.31));
                    linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(255, 248, 0), 1));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[2];
                    break;
                case 3:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Four stops at 0, 0.26, 0.48 and 1, in the order of the four buttons
                    // CreateRadioBtn places at x = 0, 41, 82 and 123.
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(249, 230, 0), 0));
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(112, 25, 107), 0.26));
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(251, 124, 1), 0.48));
                    linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(0, 40, 116), 1.0));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[3];
                    break;
                case 4:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Seven stops spaced 0.17 apart with the last at 1, in the order of the seven
                    // buttons placed at i × 21.8, from 0 to 130.8.
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 16), 0.0));
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(232, 0, 255), 0.17));
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 2, 255), 0.34));
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 255, 249), 0.51));
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 255, 8), 0.68));
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(222, 255, 0), 0.85));
                    linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(255, 20, 0), 1));
                    rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    rect.Fill = linearBrush[4];
                    break;
                // Indexes outside 0 to 4 add no buttons and no stops and leave the slider fill as
                // it was.
                default:
                    break;
            }
        }
        //ripple
        private void ColorPatternSlide_Ripple(int iSelected, byte bColorR, byte bColorG, byte bColorB, double dpCavas)
        {
            // Ripple counterpart of ColorPatternSlide, with the same index-to-colours selection
            // but using CreateRadioBtn_Ripple, linearBrush_Ripple and sliderColorBar_Ripple.
            // Pattern 1 here has two stops, (224,0,25) at 0 and (3,94,22) at 1, rather than the
            // three used for the wave bar.
            switch (iSelected)
            {
                case 0:
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 0), 0));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[0];
                    // Only patterns 0 and 1 record slider information; the call passes the shared
                    // count field as it stands after CreateRadioBtn_Ripple returns, the three
                    // input bytes and 0 as the last argument.
                    SaveColorSliderInfo(count, bColorR, bColorG, bColorB, 0);
                    break;
                case 1:
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[1].GradientStops.Add(new GradientStop(Color.FromRgb(224, 0, 25), 0.0));
                    linearBrush_Ripple[1].GradientStops.Add(new GradientStop(Color.FromRgb(3, 94, 22), 1));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    // Same save call as pattern 0, made here before the rectangle is filled rather
                    // than after it.
                    SaveColorSliderInfo(count, bColorR, bColorG, bColorB, 0);
                    rect.Fill = linearBrush_Ripple[1];
                    break;
                case 2:
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    // Patterns 2 to 4 repeat the wave bar's colours and offsets and make no
                    // SaveColorSliderInfo call.
                    linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb(13, 0, 175), 0.0));
                    linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb(255, 4, 0), 0.31));
                    linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb(255, 248, 0), 1));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[2];
                    break;
                case 3:
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(249, 230, 0), 0));
                    linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(112, 25, 107), 0.26));
                    linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(251, 124, 1), 0.48));
                    linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(0, 40, 116), 1.0));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[3];
                    break;
                case 4:
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 16), 0.0));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(232, 0, 255), 0.17));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 2, 255), 0.34));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 255, 249), 0.51));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 255, 8), 0.68));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(222, 255, 0), 0.85));
                    linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(255, 20, 0), 1));
                    rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                    rect.Fill = linearBrush_Ripple[4];
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Places the wave pattern's colour buttons on PatternWaveCanvas for pattern iNum in 0 to 4
        /// and sets count to the number placed: 1, 3, 3, 4 or 7. Each button's colour is fixed per
        /// pattern and follows the order of the stops ColorPatternSlide adds afterwards.
        /// </summary>
        private void CreateRadioBtn(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            try
            {
                // count starts at 0 and is raised only after each button is added, so after an
                // exception it holds the number of buttons fully placed.
                count = 0;
                switch (iNum)
                {
                    case 0:
                        // Single-colour pattern: one red button at x = 40.
                        rbbtnColorBar[0].Visibility = Visibility.Visible;
                        // FindResource throws if the rbbtnColorBar style cannot be found; the
                        // catch below logs it and no button is added.
                        rbbtnColorBar[0].Style = FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[0].Height = 20;
                        rbbtnColorBar[0].Width = 15;
                        // Every button gets the same group name, so checking one unchecks the
                        // others in the wave bar.
                        rbbtnColorBar[0].GroupName = "WavePattern_Checkbox";
                        Canvas.SetLeft(rbbtnColorBar[0], 40);
                        rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        rbbtnColorBar[0].Checked += OnChecked;
                        rbbtnColorBar[0].PreviewMouseDown += PreviewMouseDown;
                        // rbbtnColorBar must already hold an element at each index used, up to
                        // index 6 for pattern 4.
                        PatternWaveCanvas.Children.Add(rbbtnColorBar[0]);
                        count = 1;
                        break;

                    case 1:
                        // Three buttons at x = 10, 65 and 120, coloured like linearBrush[1]'s
                        // stops.
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            Canvas.SetLeft(rbbtnColorBar[i], 10 + i * 55);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 255, 0));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(3, 94, 22));

                            rbbtnColorBar[i].Checked += OnChecked;
                            rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;

                    case 2:
                        // Same layout as pattern 1, with the blue, red and yellow of
                        // linearBrush[2].
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            Canvas.SetLeft(rbbtnColorBar[i], 10 + i * 55);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(13, 0, 175));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 4, 0));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 248, 0));
                            rbbtnColorBar[i].Checked += OnChecked;
                            rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;

                    case 3:
                        // Four buttons at i × 41, giving x = 0, 41, 82 and 123.
                        for (int i = 0; i < 4; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            Canvas.SetLeft(rbbtnColorBar[i], i * 41);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(249, 230, 0));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(112, 25, 107));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(251, 124, 1));
                            else if (i == 3)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0, 40, 116));
                            rbbtnColorBar[i].Checked += OnChecked;
                            rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;

                    case 4:
                        // Seven buttons at i × 21.8, giving x = 0, 21.8, 43.6 and so on up to
                        // 130.8, one per gradient stop of linearBrush[4].
                        for (int i = 0; i < 7; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            Canvas.SetLeft(rbbtnColorBar[i], i * 21.8);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 0, 16));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(232, 0, 255));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0, 2, 255));
                            else if (i == 3)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0, 255, 249));
                            else if (i == 4)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0, 255, 8));
                            else if (i == 5)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(233, 255, 0));
                            else if (i == 6)
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 20, 0));
                            rbbtnColorBar[i].Checked += OnChecked;
                            rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    // Other indexes leave count at 0 and add nothing to the canvas.
                    default:
                        break;
                }
            }
            catch (Exception err)
            {
                // Errors are written with OutputDebugString under a tagged prefix and not
                // rethrown, so ColorPatternSlide goes on to fill the gradient even when button
                // creation failed.
                OutputDebugString("[Bribetor][Lighting][CreaterbBtn] Exception: " + err.Message.ToString());
            }
        }
        #endregion
    }
}
