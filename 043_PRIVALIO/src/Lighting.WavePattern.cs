/*
 * Drives the wave colour-pattern controls of the lighting panel. ColorPatternSlide paints one of
 * four preset gradients on the wave slider's track and calls CreateRadioBtn, which lays 2 to 5
 * coloured radio markers across PatternWaveCanvas. Pressing a marker copies its colour into a row
 * of m_setting.SeparateColor, converts it to HSL and loads the R, G and B boxes. Dragging the
 * brightness slider goes the other way, from HSL back to RGB. Both paths apply the same rule for
 * enabling the saturation slider and colour picker. The checked handlers set m_bColorPicker or
 * enable the save button.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Security.Permissions;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;

namespace PRIVALIO
{
    public partial class Lighting : UserControl
    {
        #region private

        /// <summary>
        /// Turns the hue box, the saturation slider and the brightness slider into RGB, then
        /// refreshes the hue text and gradient and re-applies the enable rule for the saturation
        /// slider and colour picker. It does this only while m_sliderB_LMouseDown_Wave is set.
        /// </summary>
        private void slider_Brighness_Wave_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // This runs on every value change, even when the flag below is false and nothing else
            // happens.
            m_bColorPicker = false;

            // A value change while m_sliderB_LMouseDown_Wave is false leaves every colour control
            // as it was.
            if (m_sliderB_LMouseDown_Wave)
            {
                double H;
                // Empty or non-numeric hue text, parsed with the current culture, ends the handler
                // here, so no colour or enable state is touched.
                if (!double.TryParse(ucColorH_Wave.tbColor.Text, out H))
                    return;

                // The arguments are in H, S, L order: hue from the text box, saturation and
                // brightness from the two sliders.
                this.SetRGBParamsFromHSL(H, this.slider_Saturation_Wave.Value, this.slider_Brighness_Wave.Value);

                // Convert.ToInt32 rounds to the nearest whole number and sends ties to the even
                // one, so 120.4 gives 120, 120.5 gives 120 and 121.5 gives 122.
                int iH = Convert.ToInt32(H);
                this.TbWaveHue.Text = Convert.ToString(iH);
                // This runs after TbWaveHue is rewritten, so GradientSlider sees the rounded hue
                // text.
                this.GradientSlider();

                // The test uses the values the R, G and B boxes hold after the conversion above.
                // Pure white (255,255,255) or pure black (0,0,0) disables both the saturation
                // slider and the picker, and the picker is dimmed to 0.3 opacity.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                    (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    this.slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    this.slider_Saturation_Wave.IsEnabled = true;
                    // Any other grey, for example 128,128,128, keeps saturation enabled but still
                    // disables and dims the picker. A colour such as 128,64,0 enables both at full
                    // opacity.
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                         ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.Opacity = 1;
                    }
                }
            }
        }

        // Colour Pattern - colour level
        private void WaveColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            // Sets m_bColorPicker before the save-button check, so the flag is already true if
            // that check throws.
            try
            {
                this.m_bColorPicker = true;

                // Unlike the direction, brightness and speed handlers below, this one enables
                // saving only while m_bLoadProfile is set.
                if (m_bLoadProfile)
                    this.BtnSave.IsEnabled = true;

            }
            catch (Exception ex)
            {
                // The exception message goes to the debug output and is swallowed, so the radio
                // button stays checked.
                OutputDebugString("[PRIVALIO][Lighting][OnCheck_RadioButton_Wave] Exception: " + ex.Message.ToString());
            }
        }

        // Colour Pattern - colour direction
        private void WaveDiraction_Checked(object sender, RoutedEventArgs e)
        {
            // Enables saving whatever the state of m_bLoadProfile.
            this.BtnSave.IsEnabled = true;
        }

        // Colour Pattern - brightness of color
        private void WaveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            this.BtnSave.IsEnabled = true;
        }

        // Colour Pattern - rate of shift to next color
        private void WaveSpeed_Checked(object sender, RoutedEventArgs e)
        {
            this.BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Picks one of four preset wave patterns by iSelected (0 to 3). It first sets up the
        /// matching markers through CreateRadioBtn, then appends the pattern's stops to
        /// linearBrush[iSelected] and paints the slider track with that brush. Any other value
        /// matches no case and does nothing. dpCavas is not read here.
        /// </summary>
        private void ColorPatternSlide(int iSelected, byte bColorR, byte bColorG, byte bColorB, double dpCavas)
        {
            switch (iSelected)
            {
                // Two-colour pattern: stops at offsets 0.5 and 1, in the same colours as the two
                // markers CreateRadioBtn(0) places.
                case 0:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Stops are added to whatever linearBrush[0] already holds. linearBrush needs
                    // at least iSelected + 1 brushes.
                    this.linearBrush[0].GradientStops.Add(new GradientStop(Color.FromRgb(255, 170, 0), 0.5));
                    this.linearBrush[0].GradientStops.Add(new GradientStop(Color.FromRgb(78, 0, 153), 1));
                    // FindName searches the slider's applied template, so the template must
                    // already be applied and contain a part named RectSlider for the fill to be
                    // set.
                    this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    this.rect.Fill = this.linearBrush[0];
                    break;
                case 1:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Three-colour pattern with stops at roughly thirds (0.32, 0.64, 1), matching
                    // the three markers of case 1.
                    this.linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(254, 190, 63), 0.32));
                    this.linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(254, 63, 125), 0.64));
                    this.linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(249, 29, 29), 1));
                    this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    this.rect.Fill = this.linearBrush[1];
                    break;
                case 2:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Four stops at quarter offsets that alternate between two colours. The four
                    // markers of case 2 also alternate between two colours in this order.
                    this.linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(254, 74, 63), 0.25));
                    this.linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(65, 0, 255), 0.5));
                    this.linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(254, 74, 63), 0.75));
                    this.linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(65, 0, 255), 1));
                    this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    this.rect.Fill = this.linearBrush[2];
                    break;
                case 3:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Five stops at fifths (0.2 to 1), in the same colours and order as the five
                    // markers of case 3.
                    this.linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(200, 0, 255), 0.2));
                    this.linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(0, 118, 255), 0.4));
                    this.linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(0, 250, 255), 0.6));
                    this.linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(255, 242, 0), 0.8));
                    this.linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(255, 62, 0), 1));
                    this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                    this.rect.Fill = this.linearBrush[3];
                    break;
            }
           
        }

        /// <summary>
        /// Reuses the first iNum + 2 entries of rbbtnColorBar as pattern markers. For each one it
        /// applies the shared style, size and radio group, places it evenly along the canvas,
        /// colours it, hooks its events and adds it to PatternWaveCanvas. It does not create new
        /// RadioButtons, so rbbtnColorBar must already hold at least that many. An iNum outside 0
        /// to 3 adds nothing and leaves count at 0. The colour arguments are not read.
        /// </summary>
        private void CreateRadioBtn(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            try
            {
                // count ends as the number of markers placed (2 to 5). After an exception it holds
                // how many markers were fully added before the failure.
                this.count = 0;
                switch (iNum)
                {
                    case 0:
                        for (int i = 0; i < 2; i++)
                        {
                            this.rbbtnColorBar[i].Visibility = Visibility.Visible;
                            // FindResource throws when the rbbtnColorBar style key cannot be found
                            // from this control. That lands in the catch below.
                            this.rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar[i].Height = 20;
                            this.rbbtnColorBar[i].Width = 15;
                            // A shared GroupName makes the markers one mutually exclusive radio
                            // group.
                            this.rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // Markers are spaced evenly from 0 to 125 units, 125 / (n − 1) apart.
                            // With two markers they sit at 0 and 125.
                            Canvas.SetLeft(this.rbbtnColorBar[i], (i * 125));
                            if (i == 0)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 170, 0));
                            else if (i == 1)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(78, 0, 153));
                            // Checked goes to the empty OnChecked. The preview mouse-down carries
                            // the actual selection logic.
                            this.rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            this.PatternWaveCanvas.Children.Add(this.rbbtnColorBar[i]);
                            // Set after the child is added, so count only counts markers that made
                            // it onto the canvas.
                            this.count = (i + 1);
                        }
                        break;
                    case 1:
                        for (int i = 0; i < 3; i++)
                        {
                            this.rbbtnColorBar[i].Visibility = Visibility.Visible;
                            this.rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar[i].Height = 20;
                            this.rbbtnColorBar[i].Width = 15;
                            this.rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // With three markers, 62.5 apart, they sit at 0, 62.5 and 125.
                            Canvas.SetLeft(this.rbbtnColorBar[i], 0 + (i * 62.5));
                            if (i == 0)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(254, 190, 63));
                            else if (i == 1)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(254, 63, 125));
                            else if (i == 2)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(249, 29, 29));
                            this.rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            this.PatternWaveCanvas.Children.Add(this.rbbtnColorBar[i]);
                            this.count = (i + 1);
                        }
                        break;
                    case 2:
                        for (int i = 0; i < 4; i++)
                        {
                            this.rbbtnColorBar[i].Visibility = Visibility.Visible;
                            this.rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar[i].Height = 20;
                            this.rbbtnColorBar[i].Width = 15;
                            this.rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // With four markers, 41.6 apart, they sit at 0, 41.6, 83.2 and 124.8.
                            Canvas.SetLeft(this.rbbtnColorBar[i], 0 + (i * 41.6));
                            if (i == 0)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(254, 73, 63));
                            else if (i == 1)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(65, 0, 255));
                            else if (i == 2)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(254, 73, 63));
                            else if (i == 3)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(65, 0, 255));
                            this.rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            this.PatternWaveCanvas.Children.Add(this.rbbtnColorBar[i]);
                            this.count = (i + 1);
                        }
                        break;
                    case 3:
                        for (int i = 0; i < 5; i++)
                        {
                            this.rbbtnColorBar[i].Visibility = Visibility.Visible;
                            this.rbbtnColorBar[i].Style = this.FindResource("rbbtnColorBar") as Style;
                            this.rbbtnColorBar[i].Height = 20;
                            this.rbbtnColorBar[i].Width = 15;
                            this.rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // With five markers, 31.25 apart, they sit at 0, 31.25, 62.5, 93.75
                            // and 125.
                            Canvas.SetLeft(this.rbbtnColorBar[i], 0 + (i * 31.25));
                            if (i == 0)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(200, 0, 255));
                            else if (i == 1)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0, 118, 255));
                            else if (i == 2)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0, 250, 255));
                            else if (i == 3)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 242, 0));
                            else if (i == 4)
                                this.rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(255, 62, 0));
                            this.rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                            this.rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            this.PatternWaveCanvas.Children.Add(this.rbbtnColorBar[i]);
                            this.count = (i + 1);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error is logged to debug output and swallowed. Markers already added stay on
                // the canvas and count reflects them.
                OutputDebugString("[PRIVALIO][Lighting][CreaterbBtn] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles a press on a marker. It stores the marker's colour in the matching row of
        /// m_setting.SeparateColor, derives HSL from it and loads the R, G and B boxes, then
        /// applies the saturation and picker enable rule. Marker k sets iSelectedRadiobtn to k + 1
        /// and uses row k. Being a preview (tunnelling) handler, it runs before the radio button
        /// handles the press itself.
        /// </summary>
        private void PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Indexes rbbtnColorBar by the canvas child count, so it relies on the canvas holding
            // only these markers, in the same order as the array.
            for (int i = 0; i < this.PatternWaveCanvas.Children.Count; i++)
            {
                this.rbbtnColorBar[i].IsChecked = false;

            }
            // A scratch array. Each branch writes and reads only its own slot.
            Color[] clr = new Color[5];
            
            // The hard cast throws if the sender is not a RadioButton. A RadioButton that is none
            // of the five markers matches no branch and only gets the unchecking above.
            if ((RadioButton)sender == this.rbbtnColorBar[0])
            {
                this.iSelectedRadiobtn = 1;
                // If the background is not a SolidColorBrush, row 0 of SeparateColor keeps its
                // previous values and the rest of the branch uses those.
                Brush brush = this.rbbtnColorBar[0].Background;
                if (brush is SolidColorBrush)
                {
                    // The colour is turned into its "#AARRGGBB" text and parsed back. For example,
                    // 255,170,0 becomes "#FFFFAA00" and returns R=255, G=170, B=0.
                    var color = ((SolidColorBrush)brush).Color.ToString();
                    clr[0] = (Color)ColorConverter.ConvertFromString(color);
                    this.m_setting.SeparateColor[0, 0] = Convert.ToByte(clr[0].R);
                    this.m_setting.SeparateColor[0, 1] = Convert.ToByte(clr[0].G);
                    this.m_setting.SeparateColor[0, 2] = Convert.ToByte(clr[0].B);

                }
                // m_bColorPicker stays true for the whole update below and is cleared at the end
                // of the branch.
                this.m_bColorPicker = true;
                // HSL parameters are derived from the stored RGB before the RGB boxes are written.
                this.SetHSLParamsFromRGB(Convert.ToInt32(this.m_setting.SeparateColor[0, 0]), Convert.ToInt32(this.m_setting.SeparateColor[0, 1]), Convert.ToInt32(this.m_setting.SeparateColor[0, 2]));
                // The background is rebuilt from the stored bytes. FromRgb fixes alpha at 255, so
                // any transparency in the old brush is dropped.
                this.rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(this.m_setting.SeparateColor[0, 0]), Convert.ToByte(this.m_setting.SeparateColor[0, 1]), Convert.ToByte(this.m_setting.SeparateColor[0, 2])));

                // Only the R box's flag is raised, before all three setValue calls. It is lowered
                // again once the enable rule has run.
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;

                // Loads row 0 into the R, G and B boxes. The enable test below reads these boxes
                // back.
                this.ucColorR_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[0, 0]));
                this.ucColorG_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[0, 1]));
                this.ucColorB_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[0, 2]));

                // The same rule as the brightness handler: white or black disables both controls,
                // another grey disables only the picker, and any other colour enables both.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                    (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    this.slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    this.slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                         ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.Opacity = 1;
                    }
                }
                this.m_bColorPicker = false;
                this.ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if ((RadioButton)sender == this.rbbtnColorBar[1])
            {
                // Marker 1 sets iSelectedRadiobtn to 2 and row 1. The steps are the same as for
                // marker 0.
                this.iSelectedRadiobtn = 2;
                Brush brush = this.rbbtnColorBar[1].Background;
                if (brush is SolidColorBrush)
                {
                    var color = ((SolidColorBrush)brush).Color.ToString();
                    clr[1] = (Color)ColorConverter.ConvertFromString(color);
                    this.m_setting.SeparateColor[1, 0] = Convert.ToByte(clr[1].R);
                    this.m_setting.SeparateColor[1, 1] = Convert.ToByte(clr[1].G);
                    this.m_setting.SeparateColor[1, 2] = Convert.ToByte(clr[1].B);

                }
                this.m_bColorPicker = true;
                this.SetHSLParamsFromRGB(Convert.ToInt32(this.m_setting.SeparateColor[1, 0]), Convert.ToInt32(this.m_setting.SeparateColor[1, 1]), Convert.ToInt32(this.m_setting.SeparateColor[1, 2]));
                this.rbbtnColorBar[1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(this.m_setting.SeparateColor[1, 0]), Convert.ToByte(this.m_setting.SeparateColor[1, 1]), Convert.ToByte(this.m_setting.SeparateColor[1, 2])));
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;

                this.ucColorR_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[1, 0]));
                this.ucColorG_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[1, 1]));
                this.ucColorB_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[1, 2]));

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                    (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    this.slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    this.slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                         ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.Opacity = 1;
                    }
                }
                this.m_bColorPicker = false;
                this.ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if ((RadioButton)sender == this.rbbtnColorBar[2])
            {
                // Marker 2 sets iSelectedRadiobtn to 3 and uses row 2 of SeparateColor.
                this.iSelectedRadiobtn = 3;
                Brush brush = this.rbbtnColorBar[2].Background;
                if (brush is SolidColorBrush)
                {
                    var color = ((SolidColorBrush)brush).Color.ToString();
                    clr[2] = (Color)ColorConverter.ConvertFromString(color);
                    this.m_setting.SeparateColor[2, 0] = Convert.ToByte(clr[2].R);
                    this.m_setting.SeparateColor[2, 1] = Convert.ToByte(clr[2].G);
                    this.m_setting.SeparateColor[2, 2] = Convert.ToByte(clr[2].B);

                }
                this.m_bColorPicker = true;
                this.SetHSLParamsFromRGB(Convert.ToInt32(this.m_setting.SeparateColor[2, 0]), Convert.ToInt32(this.m_setting.SeparateColor[2, 1]), Convert.ToInt32(this.m_setting.SeparateColor[2, 2]));
                this.rbbtnColorBar[2].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(this.m_setting.SeparateColor[2, 0]), Convert.ToByte(this.m_setting.SeparateColor[2, 1]), Convert.ToByte(this.m_setting.SeparateColor[2, 2])));

                this.ucColorR_Wave.bDoNotTriggerTextChange = true;

                this.ucColorR_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[2, 0]));
                this.ucColorG_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[2, 1]));
                this.ucColorB_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[2, 2]));

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                    (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    this.slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    this.slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                         ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.Opacity = 1;
                    }
                }
                this.m_bColorPicker = false;
                this.ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if ((RadioButton)sender == this.rbbtnColorBar[3])
            {
                // Marker 3 sets iSelectedRadiobtn to 4 and uses row 3 of SeparateColor.
                this.iSelectedRadiobtn = 4;
                Brush brush = this.rbbtnColorBar[3].Background;
                if (brush is SolidColorBrush)
                {
                    var color = ((SolidColorBrush)brush).Color.ToString();
                    clr[3] = (Color)ColorConverter.ConvertFromString(color);
                    this.m_setting.SeparateColor[3, 0] = Convert.ToByte(clr[3].R);
                    this.m_setting.SeparateColor[3, 1] = Convert.ToByte(clr[3].G);
                    this.m_setting.SeparateColor[3, 2] = Convert.ToByte(clr[3].B);

                }
                this.m_bColorPicker = true;
                this.SetHSLParamsFromRGB(Convert.ToInt32(this.m_setting.SeparateColor[3, 0]), Convert.ToInt32(this.m_setting.SeparateColor[3, 1]), Convert.ToInt32(this.m_setting.SeparateColor[3, 2]));
                this.rbbtnColorBar[3].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(this.m_setting.SeparateColor[3, 0]), Convert.ToByte(this.m_setting.SeparateColor[3, 1]), Convert.ToByte(this.m_setting.SeparateColor[3, 2])));

                this.ucColorR_Wave.bDoNotTriggerTextChange = true;

                this.ucColorR_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[3, 0]));
                this.ucColorG_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[3, 1]));
                this.ucColorB_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[3, 2]));

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                    (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    this.slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    this.slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                         ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.Opacity = 1;
                    }
                }
                this.m_bColorPicker = false;
                this.ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if ((RadioButton)sender == this.rbbtnColorBar[4])
            {
                // Marker 4, placed only by the five-colour pattern, sets iSelectedRadiobtn to 5
                // and uses row 4.
                this.iSelectedRadiobtn = 5;
                Brush brush = this.rbbtnColorBar[4].Background;
                if (brush is SolidColorBrush)
                {
                    var color = ((SolidColorBrush)brush).Color.ToString();
                    clr[4] = (Color)ColorConverter.ConvertFromString(color);
                    this.m_setting.SeparateColor[4, 0] = Convert.ToByte(clr[4].R);
                    this.m_setting.SeparateColor[4, 1] = Convert.ToByte(clr[4].G);
                    this.m_setting.SeparateColor[4, 2] = Convert.ToByte(clr[4].B);

                }
                this.m_bColorPicker = true;
                this.SetHSLParamsFromRGB(Convert.ToInt32(this.m_setting.SeparateColor[4, 0]), Convert.ToInt32(this.m_setting.SeparateColor[4, 1]), Convert.ToInt32(this.m_setting.SeparateColor[4, 2]));
                this.rbbtnColorBar[4].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(this.m_setting.SeparateColor[4, 0]), Convert.ToByte(this.m_setting.SeparateColor[4, 1]), Convert.ToByte(this.m_setting.SeparateColor[4, 2])));

                this.ucColorR_Wave.bDoNotTriggerTextChange = true;

                this.ucColorR_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[4, 0]));
                this.ucColorG_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[4, 1]));
                this.ucColorB_Wave.setValue(Convert.ToByte(this.m_setting.SeparateColor[4, 2]));

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                    (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    this.slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.Opacity = 0.3;
                }
                else
                {
                    this.slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                         ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.Opacity = 0.3;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.Opacity = 1;
                    }
                }
                this.m_bColorPicker = false;
                this.ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
        }

        /// <summary>
        /// CreateRadioBtn subscribes every marker here. The body is empty, so checking a marker has
        /// no effect beyond its radio group, and selection is handled in PreviewMouseDown.
        /// </summary>
        private void OnChecked(object sender, RoutedEventArgs e)
        {

        }

        #endregion

    }
}
