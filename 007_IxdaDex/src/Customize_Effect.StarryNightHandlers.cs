/*
 * These handlers keep the settings record of the effect selected in lvEffect in step with the
 * Starry Night and Quicksand controls. Every handler indexes m_settings, m_colorR/G/B and the
 * cached color arrays by lvEffect.SelectedIndex, so an effect row must be selected before any of
 * them runs. The radio handlers write enum values (cast to int) or byte codes into that record.
 * The swatch handler does the reverse: it loads a stored RGB triple into the shared R/G/B
 * controls, the HSL sliders and the swatch rectangle. The Quicksand picker click turns the current
 * HSL slider values into RGB and stores them in the checked slot.
 * Lighting.getInstance().m_bColorPicker is shared state: it is set true by the selection handlers
 * and cleared by the brightness slider.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        //=============================================
        //============= For Starry Night ==============
        //=============================================

        private void slider_Brighness_StarryNight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The flag is cleared on every value change, before the drag check, so changes made
            // while the mouse flag is false still reset it.
            Lighting.getInstance().m_bColorPicker = false;

            // The color is recomputed only while m_sliderB_LMouseDown_StarryNight is true. Other
            // value changes do nothing beyond the flag reset above.
            if (m_sliderB_LMouseDown_StarryNight == true)
            {
                double color_H;
                // The hue comes from the text box, not from a slider. If the text does not parse
                // as a double (for example an empty box), the handler returns before any RGB or
                // enable state changes.
                if (!double.TryParse(ucColorH_StarryNight.tbColor.Text, out color_H))
                    return;
                // Builds the RGB from the parsed hue and the current saturation and brightness
                // slider values, and writes it into the R/G/B controls that the checks below read
                // back.
                SetRGBParamsFromHSL(color_H, slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);

                // Convert.ToInt32 rounds half to even, so a hue of 120.5 shows as 120 and 121.5
                // shows as 122 in TbStarryNightHue.
                int j = Convert.ToInt32(color_H);
                TbStarryNightHue.Text = Convert.ToString(j);

                // These checks run after SetRGBParamsFromHSL, so they test the color just
                // computed. Pure white (255,255,255) or pure black (0,0,0) disables both the
                // saturation slider and the picker and hides the picker marker.
                if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                    (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                {
                    this.slider_Saturation_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_StarryNight.IsEnabled = true;
                    // A gray such as 128,128,128 keeps the saturation slider enabled but still
                    // disables the picker and hides its marker. Any unequal triple, such as
                    // 200,50,50, falls to the else branch.
                    if ((ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue()) && (ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue()))
                    {
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_StarryNight.IsEnabled = true;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the sky on/off choice and enables btnSave unconditionally.
        /// </summary>
        private void StarryNightSky_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            Lighting.getInstance().m_bColorPicker = true;
            this.btnSave.IsEnabled = true;

            // The two checks are independent ifs. If neither radio is checked,
            // iType3_SkyOnOrSkyOff keeps its old value.
            if (true == RbtnOff_SkyStarryNight.IsChecked)
            {
                m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = (int)(Lighting.Type3_SkyOnOrSkyOff.OFF);
                // Turning the sky off also unchecks the sky color swatch radio, so the swatch
                // handler below no longer treats the sky color as the slot being edited.
                RbtnSingleColor_StarsStarryNight_Sky.IsChecked = false;
            }

            if (true == RbtnSingle_SkyStarryNight.IsChecked)
            {
                m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = (int)(Lighting.Type3_SkyOnOrSkyOff.ON);
                // Turning the sky on checks the sky swatch radio, making the sky color the slot
                // that StarsStarryNightDoubleColor_Checked loads.
                RbtnSingleColor_StarsStarryNight_Sky.IsChecked = true;                
            }
        }

        private void StarryNightStars_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            // The try block covers the whole handler. Any exception, such as an out-of-range index
            // when no effect is selected, is only logged through OutputDebugString.
            try
            {
                Lighting.getInstance().m_bColorPicker = true;
                // Unlike the sky handler, save is enabled here only when m_bLoadProfile is true.
                if (true == this.m_bLoadProfile)
                    this.btnSave.IsEnabled = true;

                if (true == RbtnSingle_StarsStarryNight.IsChecked)
                {
                    // Single mode stores random OFF with byteSingleDouble 0x00 and checks the
                    // single stars swatch.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = (int)(Lighting.Type4_OnOrOff.OFF);
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 0x00;
                    RbtnSingleColor_StarsStarryNight_Stars.IsChecked = true;
                }
                else if (true == RbtnDouble_StarsStarryNight.IsChecked)
                {
                    // Double mode stores random OFF with byteSingleDouble 0x01 and selects the
                    // first of the two double swatches.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = (int)(Lighting.Type4_OnOrOff.OFF);
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 0x01;
                    RbtnDoubleColor01_StarsStarryNight.IsChecked = true;
                }
                else if (true == RbtnRandom_StarStarryNight.IsChecked)
                {
                    // Random mode stores random ON and leaves byteSingleDouble at whatever the
                    // last single or double choice wrote. It then unchecks all three stars
                    // swatches so none is being edited.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = (int)(Lighting.Type4_OnOrOff.ON);
                    RbtnSingleColor_StarsStarryNight_Stars.IsChecked = false;
                    RbtnDoubleColor01_StarsStarryNight.IsChecked = false;
                    RbtnDoubleColor02_StarsStarryNight.IsChecked = false;
                }
            }
            catch (Exception e1)
            {
                OutputDebugString("[CybeLio][Lighting][OnCheck_RadioButton_StarryNight] Exception: " + e1.Message.ToString());
            }
        }

        private void StarryNightBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // Save is enabled even if no brightness radio turns out to be checked.
            this.btnSave.IsEnabled = true;

            // Five independent ifs map the checked radio to a byte: 0x00 here, the Brightness_
            // constants for the others. If none is checked, byteBrightness is left unchanged.
            if (true == this.RBtnStarryNightBrightness_0.IsChecked)
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0x00;

            if (true == this.RBtnStarryNightBrightness_25.IsChecked)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;

            if (true == this.RBtnStarryNightBrightness_50.IsChecked)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;

            if (true == this.RBtnStarryNightBrightness_75.IsChecked)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;

            if (true == this.RBtnStarryNightBrightness_100.IsChecked)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }

        private void StarryNightSpeed_Checked(object sender, RoutedEventArgs e)
        {
            // Save is enabled even if no speed radio turns out to be checked.
            this.btnSave.IsEnabled = true;

            // Each checked radio writes its Lighting.Type4_Speed value as an int. If none is
            // checked, iSpeed stays as it was.
            if (true == this.RbtnSpeedShort_DURATION_StarryNight.IsChecked)
                m_settings[lvEffect.SelectedIndex].iSpeed = (int)(Lighting.Type4_Speed.SHORT);

            if (true == this.RbtnSpeedMedium_DURATION_StarryNight.IsChecked)
                m_settings[lvEffect.SelectedIndex].iSpeed = (int)(Lighting.Type4_Speed.MEDIUM);

            if (true == this.RbtnSpeedLong_DURATION_StarryNight.IsChecked)
                m_settings[lvEffect.SelectedIndex].iSpeed = (int)(Lighting.Type4_Speed.LONG);
        }

        private void StarsStarryNightDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            // Loads the stored color of whichever swatch radio is checked so that it can be
            // edited.
            Lighting.getInstance().m_bColorPicker = true;
            GradientSlider();
            this.btnSave.IsEnabled = true;
            // m_bStarryNightColor is reset here, while the Quicksand handler sets
            // m_bQuicksandColor true.
            this.m_bStarryNightColor = false;

            Rectangle rec;

            // Only the inner swatch test does any work; the outer test merely groups it. The sky,
            // single-stars and double-stars blocks are separate ifs, so several can run in one
            // call. The last one to run decides what the shared R/G/B controls and HSL sliders end
            // up showing. For example, with both the sky swatch and the single stars swatch
            // checked, they show the stars color.
            if ((this.RbtnSingle_SkyStarryNight.IsChecked == true) || (this.RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true))
            {
                if (this.RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                {
                    // Checking the swatch also checks its mode radio, keeping the sky ON choice
                    // consistent with the color being edited.
                    this.RbtnSingle_SkyStarryNight.IsChecked = true;

                    // Stored channels go into the shared R/G/B controls at indices 0, 1 and 2 for
                    // R, G and B.
                    this.m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0]);
                    this.m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1]);
                    this.m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2]);

                    // The sky color is cached in iCEBackgroundColor for this effect row.
                    this.iCEBackgroundColor[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0];
                    this.iCEBackgroundColor[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1];
                    this.iCEBackgroundColor[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2];

                    // Moves the HSL controls to match the loaded RGB so that further slider edits
                    // start from this color.
                    this.SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0], m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1], m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2]);
                    // The swatch's visible rectangle is the element named "Rect" inside the radio
                    // button's control template.
                    rec = this.RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Sky) as Rectangle;
                    // Stored channel values must lie in 0–255, since Convert.ToByte throws
                    // OverflowException on a value such as 256. No try block surrounds this
                    // handler.
                    rec.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2])));
                }
            }

            if ((this.RbtnSingle_StarsStarryNight.IsChecked == true) || (this.RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true))
            {
                if (this.RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                {
                    // Selecting the single stars swatch forces the single stars mode radio on as
                    // well.
                    this.RbtnSingle_StarsStarryNight.IsChecked = true;

                    this.m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0]);
                    this.m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1]);
                    this.m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2]);

                    // The single stars color is cached in iCEColorLevel1, the same array the first
                    // double color uses, so whichever of the two loads last overwrites the cache.
                    this.iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0];
                    this.iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1];
                    this.iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2];

                    this.SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2]);
                    rec = this.RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Stars) as Rectangle;
                    rec.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2])));
                }
            }

            if ((this.RbtnDouble_StarsStarryNight.IsChecked == true) ||
                (this.RbtnDoubleColor01_StarsStarryNight.IsChecked == true) || (this.RbtnDoubleColor02_StarsStarryNight.IsChecked == true))
            {
                // This is an else-if, so if both double swatches are checked only Double01 is
                // loaded.
                if (this.RbtnDoubleColor01_StarsStarryNight.IsChecked == true)
                {
                    // Either double swatch forces the double stars mode radio on.
                    this.RbtnDouble_StarsStarryNight.IsChecked = true;

                    this.m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0]);
                    this.m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1]);
                    this.m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2]);

                    // The first double color is cached in iCEColorLevel1 for this row.
                    this.iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0];
                    this.iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1];
                    this.iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2];

                    this.SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2]);
                    rec = this.RbtnDoubleColor01_StarsStarryNight.Template.FindName("Rect", RbtnDoubleColor01_StarsStarryNight) as Rectangle;
                    rec.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2])));
                }
                else if (this.RbtnDoubleColor02_StarsStarryNight.IsChecked == true)
                {
                    // The second double swatch also forces the double stars mode radio on.
                    this.RbtnDouble_StarsStarryNight.IsChecked = true;

                    this.m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0]);
                    this.m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1]);
                    this.m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2]);

                    // The second double color is cached in iCEColorLevel2, separately from the
                    // first.
                    this.iCEColorLevel2[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0];
                    this.iCEColorLevel2[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1];
                    this.iCEColorLevel2[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2];

                    this.SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1], m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2]);
                    rec = this.RbtnDoubleColor02_StarsStarryNight.Template.FindName("Rect", RbtnDoubleColor02_StarsStarryNight) as Rectangle;
                    // The rectangle of the second double swatch shows the loaded color, so the
                    // user can see which slot is active.
                    rec.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2])));
                }
            }
        }

        //=============================================
        //================ For Quicksand ==============
        //=============================================

        private void OnMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
        {
            // Stores the color now under the picker into whichever Quicksand slot radio is
            // checked, then syncs the R/G/B and HSL controls. Any exception is only logged.
            try
            {
                // m_bUsingPicker stays true while the controls are being updated and is reset
                // after the sync below.
                this.m_bUsingPicker = true;
                this.m_bQuicksandColor = true;

                // Only saturation and brightness are passed, so the hue comes from the picker
                // object stored for this effect row.
                ColorElements colorelement = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);

                Rectangle rec;
                Brush b;
                // An else-if chain over six slot radios, so only the first checked slot is
                // written. If none is checked, no slot changes, but the R/G/B controls below are
                // still updated.
                if (true == RbtnQuicksand_Color1.IsChecked)
                {
                    rec = this.RbtnQuicksand_Color1.Template.FindName("Rect", RbtnQuicksand_Color1) as Rectangle;
                    rec.Fill = new SolidColorBrush(Color.FromRgb(colorelement.R, colorelement.G, colorelement.B));
                    // The fill is read back from the brush, so the stored channels equal
                    // colorelement's bytes and go to indices 0, 1 and 2 as R, G and B.
                    b = rec.Fill;

                    m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (true == RbtnQuicksand_Color2.IsChecked)
                {
                    rec = this.RbtnQuicksand_Color2.Template.FindName("Rect", RbtnQuicksand_Color2) as Rectangle;
                    rec.Fill = new SolidColorBrush(Color.FromRgb(colorelement.R, colorelement.G, colorelement.B));
                    b = rec.Fill;

                    m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (true == RbtnQuicksand_Color3.IsChecked)
                {
                    rec = this.RbtnQuicksand_Color3.Template.FindName("Rect", RbtnQuicksand_Color3) as Rectangle;
                    rec.Fill = new SolidColorBrush(Color.FromRgb(colorelement.R, colorelement.G, colorelement.B));
                    b = rec.Fill;

                    m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (true == RbtnQuicksand_Color4.IsChecked)
                {
                    rec = this.RbtnQuicksand_Color4.Template.FindName("Rect", RbtnQuicksand_Color4) as Rectangle;
                    rec.Fill = new SolidColorBrush(Color.FromRgb(colorelement.R, colorelement.G, colorelement.B));
                    b = rec.Fill;

                    m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (true == RbtnQuicksand_Color5.IsChecked)
                {
                    rec = this.RbtnQuicksand_Color5.Template.FindName("Rect", RbtnQuicksand_Color5) as Rectangle;
                    rec.Fill = new SolidColorBrush(Color.FromRgb(colorelement.R, colorelement.G, colorelement.B));
                    b = rec.Fill;

                    m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (true == RbtnQuicksand_Color6.IsChecked)
                {
                    rec = this.RbtnQuicksand_Color6.Template.FindName("Rect", RbtnQuicksand_Color6) as Rectangle;
                    rec.Fill = new SolidColorBrush(Color.FromRgb(colorelement.R, colorelement.G, colorelement.B));
                    b = rec.Fill;

                    m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2] = ((Color)b.GetValue(SolidColorBrush.ColorProperty)).B;
                }

                // The shared R/G/B controls get the same color, whether or not any slot was
                // written.
                this.m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorelement.R));
                this.m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorelement.G));
                this.m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorelement.B));
                // Resyncs the HSL controls from the RGB just produced, keeping both
                // representations consistent.
                SetHSLParamsFromRGB(Convert.ToInt32(colorelement.R), Convert.ToInt32(colorelement.G), Convert.ToInt32(colorelement.B));

                // These two lines are reached only if nothing above threw, so an exception leaves
                // save disabled and m_bUsingPicker set.
                this.m_bUsingPicker = false;
                this.btnSave.IsEnabled = true;
            }
            catch (Exception e1)
            {
                // The exception message is logged with the handler name as a tag. Nothing is
                // rethrown.
                OutputDebugString("[CybeLio][Customize_Effect][OnMouseLeftButtonDown_Quicksand] Exception: " + e1.Message.ToString());
            }
        }
    }
}
