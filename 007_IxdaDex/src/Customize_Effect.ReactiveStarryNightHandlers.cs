/*
 * Handles the reactive and starry-night colour controls of the effect editor for the effect row
 * chosen in lvEffect. Each handler reads or writes the m_settings entry at lvEffect.SelectedIndex.
 * Slider handlers run only while a left-button flag set by their preview mouse-down handler is
 * true; they turn the H text plus the S and L slider values into RGB through SetRGBParamsFromHSL.
 * Radio-button handlers store mode, brightness and duration choices and load saved colours back
 * into the controls. Picker mouse handlers and the starry-night text handler turn the chosen
 * colour into RGB, paint the swatch inside the checked slot button's template, and copy the values
 * into settings. The slider handlers set the shared Lighting.getInstance().m_bColorPicker flag to
 * false and the radio-button handlers set it to true.
 */
#region Using directives

using System;
using System.Net.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Management;
using System.Windows.Shell;
using Microsoft.Win32;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using MessageBox = System.Windows.MessageBox;
using Image = System.Windows.Controls.Image;

#endregion

namespace IxdaDex
{
    public partial class Customize_Effect
    {
        #region ReactiveColor Events

        // Reactive - Continuous events S slider
        private void slider_Saturation_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // A slider change clears the shared picker flag on the Lighting singleton and marks
            // the reactive colour as edited. The radio-button handlers below set the picker flag
            // back to true, so it tells which kind of input came last.
            Lighting.getInstance().m_bColorPicker = false;
            m_bReactiveColor = true;

            // The colour is recomputed only while m_sliderS_LMouseDown_Reactive is true. A value
            // change that arrives while the flag is false only updates the two flags above.
            if (m_sliderS_LMouseDown_Reactive)
            {
                double tempHue01;
                // The hue comes from the H text box, not from a slider. If that text does not
                // parse as a number (for example, when it is empty), the handler returns before
                // any RGB work and the previous colour stays.
                if (!double.TryParse(ucColorH_Reactive.tbColor.Text, out tempHue01))
                    return;
                // The R, G and B values tested below are read after this call.
                SetRGBParamsFromHSL(tempHue01, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);

                // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
                // neighbour. For example, 120.5 shows as 120 and 121.5 shows as 122 in the hue
                // label.
                int tempHue02 = Convert.ToInt32(tempHue01);
                TbReactiveHue.Text = Convert.ToString(tempHue02);

                // Equal R, G and B is a grey, for example 128,128,128, and on a grey the hue has
                // no effect. The picker is disabled and its marker collapsed until the components
                // differ again.
                if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                {
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    ucColorPicker_Reactive.IsEnabled = true;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        // Reactive - Continuous events L slider mouse down event
        private void slider_B_PreviewMouseLeftButtonDown_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e) { m_sliderB_LMouseDown_Reactive = true; }

        // Reactive - Continuous events L slider mouse up event
        private void slider_B_PreviewMouseLeftButtonUp_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e) { m_sliderB_LMouseDown_Reactive = false; }

        // Reactive - Continuous events L slider
        private void slider_Brighness_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // This handler follows the S-slider handler, but it is gated by the L slider's own
            // flag, which the two one-line handlers above set on left press and clear on release.
            Lighting.getInstance().m_bColorPicker = false;
            m_bReactiveColor = true;

            if (m_sliderB_LMouseDown_Reactive)
            {
                double tempHue01;
                if (!double.TryParse(ucColorH_Reactive.tbColor.Text, out tempHue01))
                    return;
                // SetRGBParamsFromHSL receives the same three arguments as in the S handler; only
                // the slider that moved differs.
                SetRGBParamsFromHSL(tempHue01, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);

                int tempHue02 = Convert.ToInt32(tempHue01);
                TbReactiveHue.Text = Convert.ToString(tempHue02);

                // Pure white (255,255,255) and pure black (0,0,0) are the only triples caught
                // here. For these two the saturation slider is disabled along with the picker.
                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255)
                    || (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
                {                
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // Any other colour re-enables saturation. The picker then goes through the
                    // same grey test as in the S-slider handler.
                    slider_Saturation_Reactive.IsEnabled = true;

                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Reactive.IsEnabled = true;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }        
        }

        // Reactive - Checked events ColorLevel
        private void ReactiveColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            // Any exception thrown in this block, including one from indexing m_settings with the
            // selected row, goes to the debug output and does not reach WPF.
            try
            {
                Lighting.getInstance().m_bColorPicker = true;

                // Here Save is enabled only when m_bLoadProfile is set, while most other handlers
                // in this file enable it unconditionally.
                if (m_bLoadProfile) btnSave.IsEnabled = true;

                // The three mode buttons are checked in order: random, double, single. If none is
                // checked, nothing but the picker flag and Save change.
                if (RbtnRandom_Reactive.IsChecked == true)
                {
                    // Random mode sets iTypeRandom to 1, unchecks every colour-slot button,
                    // disables the picker and both sliders, and greys the hue and RGB text.
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                    RbtnDoubleColor01_Reactive.IsChecked = false;
                    RbtnDoubleColor02_Reactive.IsChecked = false;
                    RbtnSingle_Reactive.IsChecked = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Collapsed;
                    slider_Brighness_Reactive.IsEnabled = false;
                    slider_Saturation_Reactive.IsEnabled = false;
                    TbReactiveHue.Foreground = Brushes.Gray;
                    ucColorR_Reactive.tbColor.Foreground = Brushes.Gray;
                    ucColorG_Reactive.tbColor.Foreground = Brushes.Gray;
                    ucColorB_Reactive.tbColor.Foreground = Brushes.Gray;
                }
                else if (RbtnDouble_Reactive.IsChecked == true)
                {
                    // Double mode checks the first of its two slots by default, clears iTypeRandom
                    // and stores byteSingleDouble 1. It then re-enables the inputs and restores
                    // the LightGray text that random mode greyed out.
                    RbtnDoubleColor01_Reactive.IsChecked = true;
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 1;
                    ucColorPicker_Reactive.IsEnabled = true;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    slider_Brighness_Reactive.IsEnabled = true;
                    slider_Saturation_Reactive.IsEnabled = true;
                    TbReactiveHue.Foreground = Brushes.LightGray;
                    ucColorR_Reactive.tbColor.Foreground = Brushes.LightGray;
                    ucColorG_Reactive.tbColor.Foreground = Brushes.LightGray;
                    ucColorB_Reactive.tbColor.Foreground = Brushes.LightGray;
                }
                else if (RbtnSingle_Reactive.IsChecked == true)
                {
                    // Single mode mirrors double mode with its one slot checked and
                    // byteSingleDouble 0.
                    RbtnSingleColor_Reactive.IsChecked = true;
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    m_settings[lvEffect.SelectedIndex].byteSingleDouble = 0;
                    ucColorPicker_Reactive.IsEnabled = true;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    slider_Brighness_Reactive.IsEnabled = true;
                    slider_Saturation_Reactive.IsEnabled = true;
                    TbReactiveHue.Foreground = Brushes.LightGray;
                    ucColorR_Reactive.tbColor.Foreground = Brushes.LightGray;
                    ucColorG_Reactive.tbColor.Foreground = Brushes.LightGray;
                    ucColorB_Reactive.tbColor.Foreground = Brushes.LightGray;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][ReactiveColorLevel_Checked] Exception: " + ex.Message.ToString());
            }
        }

        // Reactive - Checked events Color
        private void ReactiveDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            // This handler clears m_bReactiveColor while the slider handlers set it, so the flag
            // shows whether the colour last came from a slider or from selecting a slot.
            Lighting.getInstance().m_bColorPicker = true;
            m_bReactiveColor = false;
            btnSave.IsEnabled = true;

            // Set the colour slider
            GradientSlider();

            // The single and double branches are separate if statements, not else-if. Each branch
            // that matches loads its stored colour.
            if (RbtnSingle_Reactive.IsChecked == true)
            {
                // The saved triple goes to three places in turn: the selected row's R/G/B
                // controls, the first iCEColorLevel1 row for this effect, and the HSL controls
                // through SetHSLParamsFromRGB.
                m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0]);
                m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1]);
                m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2]);
                iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0];
                iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1];
                iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2];
                SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0], m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1], m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2]);
                // The swatch is the template part named "Rect" inside the radio button's control
                // template. The as-cast gives null if no such Rectangle is found.
                var rectangleSingle = RbtnSingleColor_Reactive.Template.FindName("Rect", RbtnSingleColor_Reactive) as System.Windows.Shapes.Rectangle;
                // Convert.ToByte throws OverflowException for values outside 0–255, so stored
                // colour components must stay in byte range for this line to succeed.
                rectangleSingle.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Single[2])));
            }   

            if (RbtnDouble_Reactive.IsChecked == true)
            {
                // The checked slot decides which triple loads. Slot 01 fills iCEColorLevel1 and
                // slot 02 fills iCEColorLevel2, but both show in the same R/G/B controls.
                if (RbtnDoubleColor01_Reactive.IsChecked == true)
                {
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2]);
                    iCEColorLevel1[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0];
                    iCEColorLevel1[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1];
                    iCEColorLevel1[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0], m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1], m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2]);
                    var rectangleDouble = RbtnDoubleColor01_Reactive.Template.FindName("Rect", RbtnDoubleColor01_Reactive) as System.Windows.Shapes.Rectangle;
                    rectangleDouble.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double01[2])));
                }
                else if (RbtnDoubleColor02_Reactive.IsChecked == true)
                {
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2]);
                    iCEColorLevel2[lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0];
                    iCEColorLevel2[lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1];
                    iCEColorLevel2[lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2];
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0], m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1], m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2]);
                    var rectangleDouble = RbtnDoubleColor02_Reactive.Template.FindName("Rect", RbtnDoubleColor02_Reactive) as System.Windows.Shapes.Rectangle;
                    rectangleDouble.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].ReactiveColor_Double02[2])));     
                }
            }
        }

        // Reactive - Checked events Brightness
        private void ReactiveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // The brightness buttons are tested in independent ifs, so if more than one reported
            // checked, the last one tested would win. Zero is stored as a literal; the other
            // levels use the named Brightness_* constants.
            btnSave.IsEnabled = true;
            if (RBtnReactiveBrightness_0.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            if (RBtnReactiveBrightness_25.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            if (RBtnReactiveBrightness_50.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            if (RBtnReactiveBrightness_75.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            if (RBtnReactiveBrightness_100.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }

        // Reactive - Checked events Duration
        private void ReactiveDuration_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            // Duration maps to iSpeed as 0 for short, 1 for medium and 2 for long. If no button is
            // checked, iSpeed keeps its earlier value.
            if (RbtnSpeedShort_DURATION_Reactive.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 0;
            if (RbtnSpeedMedium_DURATION_Reactive.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 1;
            if (RbtnSpeedLong_DURATION_Reactive.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 2;
        }

        #endregion

        #region StarryNight Events

        // StarryNight - Mouse down events
        private void OnMouseLeftButtonDown_StarryNight(object sender, MouseButtonEventArgs e)
        {
            // Exceptions in this handler are logged to the debug output and do not propagate.
            try
            {
                // Raising m_bStarryNightColor lets OnTextChanged_StarryNight write the text-box
                // colour into the starry-night settings slots. That handler skips those writes
                // while the flag is false.
                m_bStarryNightColor = true;

                // Only the saturation and brightness slider values are passed. The picker object
                // stored for the selected row supplies the rest of the conversion into the
                // returned R, G and B bytes.
                ColorElements colorTriangle = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);
                System.Windows.Shapes.Rectangle tempRectangle;
                System.Windows.Media.Brush tempBrush;

                // The sky slot stores into iBackground and the stars slot into iColor. If neither
                // is checked, only the controls below are updated.
                if (RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                {
                    tempRectangle = RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Sky) as System.Windows.Shapes.Rectangle;
                    tempRectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorTriangle.R, colorTriangle.G, colorTriangle.B));
                    // The components are read back from the brush just painted. They equal
                    // colorTriangle's R, G and B bytes.
                    tempBrush = tempRectangle.Fill;
                    m_settings[lvEffect.SelectedIndex].iBackground[0] = ((Color)tempBrush.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iBackground[1] = ((Color)tempBrush.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iBackground[2] = ((Color)tempBrush.GetValue(SolidColorBrush.ColorProperty)).B;
                    SetHSLParamsFromRGB(Convert.ToInt32(colorTriangle.R), Convert.ToInt32(colorTriangle.G), Convert.ToInt32(colorTriangle.B));
                }
                else if (RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                {
                    tempRectangle = RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Stars) as System.Windows.Shapes.Rectangle;
                    tempRectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorTriangle.R, colorTriangle.G, colorTriangle.B));
                    tempBrush = tempRectangle.Fill;
                    m_settings[lvEffect.SelectedIndex].iColor[0] = ((Color)tempBrush.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iColor[1] = ((Color)tempBrush.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iColor[2] = ((Color)tempBrush.GetValue(SolidColorBrush.ColorProperty)).B;
                }

                // Whichever slot is checked, the picked colour is mirrored into the selected row's
                // R/G/B controls and the HSL display.
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorTriangle.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorTriangle.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorTriangle.B));
                SetHSLParamsFromRGB(Convert.ToInt32(colorTriangle.R), Convert.ToInt32(colorTriangle.G), Convert.ToInt32(colorTriangle.B));
                // m_bUsingPicker is cleared and Save enabled after every successful pick.
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnMouseLeftButtonDown_StarryNight] Exception: " + ex.Message.ToString());
            }
        }

        // StarryNight - Mouse move events
        private void OnPreviewMouseMove_StarryNight(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Movement without the left button held is ignored, so hovering does not change
                // colour. A drag repeats the mouse-down work on each move.
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                {
                    return;
                }

                m_bStarryNightColor = true;

                // From here the body matches the mouse-down handler, except that the sky branch
                // has no separate SetHSLParamsFromRGB call; the shared call after the branches
                // covers it.
                ColorElements colorTriangle = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);
                System.Windows.Shapes.Rectangle tempRectangle;
                System.Windows.Media.Brush tempBrush;

                if (RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                {
                    tempRectangle = RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Sky) as System.Windows.Shapes.Rectangle;
                    tempRectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorTriangle.R, colorTriangle.G, colorTriangle.B));
                    tempBrush = tempRectangle.Fill;
                    m_settings[lvEffect.SelectedIndex].iBackground[0] = ((Color)tempBrush.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iBackground[1] = ((Color)tempBrush.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iBackground[2] = ((Color)tempBrush.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else if (RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                {
                    tempRectangle = RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Stars) as System.Windows.Shapes.Rectangle;
                    tempRectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorTriangle.R, colorTriangle.G, colorTriangle.B));
                    tempBrush = tempRectangle.Fill;
                    m_settings[lvEffect.SelectedIndex].iColor[0] = ((Color)tempBrush.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iColor[1] = ((Color)tempBrush.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iColor[2] = ((Color)tempBrush.GetValue(SolidColorBrush.ColorProperty)).B;
                }

                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorTriangle.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorTriangle.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorTriangle.B));
                SetHSLParamsFromRGB(Convert.ToInt32(colorTriangle.R), Convert.ToInt32(colorTriangle.G), Convert.ToInt32(colorTriangle.B));
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnPreviewMouseMove_StarryNight] Exception: " + ex.Message.ToString());
            }
        }

        private void OnClick_StarryNight(object sender, EventArgs e)
        {

        }

        private void OnTextChanged_StarryNight(Object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Save ends up enabled on every text change that reaches this point.
                if (m_bLoadProfile) btnSave.IsEnabled = true;

                btnSave.IsEnabled = true;
                // GradientSlider runs before validation, so it sees the boxes as typed, even if
                // they are reverted below.
                GradientSlider();

                // A negative value in any box restores all three boxes to the last accepted
                // triple. This keeps R, G and B consistent with each other.
                if (ucColorR_StarryNight.getValue() < 0 || ucColorG_StarryNight.getValue() < 0 || ucColorB_StarryNight.getValue() < 0)
                {
                    ucColorR_StarryNight.setValue(m_iLastColorR_StarryNight);
                    ucColorG_StarryNight.setValue(m_iLastColorG_StarryNight);
                    ucColorB_StarryNight.setValue(m_iLastColorB_StarryNight);
                }

                // RGBtoHSL maps the colour to a point on the picker, and its Y is compared with
                // the height of the triangle grid. For example, with a height of 200, Y 150 is
                // accepted and becomes the last good triple, while Y 250 is rejected.
                if (ucColorPicker_StarryNight.RGBtoHSL(ucColorR_StarryNight.getValue(), ucColorG_StarryNight.getValue(), ucColorB_StarryNight.getValue()).Y <= ucColorPicker_StarryNight.TriangleGrid.Height)
                {
                    m_iLastColorR_StarryNight = ucColorR_StarryNight.getValue();
                    m_iLastColorG_StarryNight = ucColorG_StarryNight.getValue();
                    m_iLastColorB_StarryNight = ucColorB_StarryNight.getValue();
                }
                else
                {
                    // When the R box reports bDoNotTriggerTextChange, a rejected colour returns at
                    // once. Nothing is reverted and no settings are written.
                    if (ucColorR_StarryNight.bDoNotTriggerTextChange) return;
                    ucColorR_StarryNight.setValue(m_iLastColorR_StarryNight);
                    ucColorG_StarryNight.setValue(m_iLastColorG_StarryNight);
                    ucColorB_StarryNight.setValue(m_iLastColorB_StarryNight);
                }

                // Settings are written only after a picker or slider interaction has raised
                // m_bStarryNightColor. Each slot receives the last accepted triple, never the raw
                // text.
                if (m_bStarryNightColor == true)
                {
                    // The sky, single-star and double-star groups are tested in separate ifs, so
                    // one text change can write to more than one group if several are checked.
                    if (RbtnSingle_SkyStarryNight.IsChecked == true)
                    {
                        if (RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                        {
                            // The sky slot writes StarryNight_Sky and repaints its swatch. The
                            // mouse handlers write the same colour to iBackground instead.
                            m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0] = m_iLastColorR_StarryNight;
                            m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1] = m_iLastColorG_StarryNight;
                            m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2] = m_iLastColorB_StarryNight;
                            var rectangle = RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Sky) as System.Windows.Shapes.Rectangle;
                            // Convert.ToByte requires each stored last-good component to lie in
                            // 0–255.
                            rectangle.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));
                        }
                    }

                    if (RbtnSingle_StarsStarryNight.IsChecked == true)
                    {
                        if (RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                        {
                            // The single-star colour goes to StarryNight_Stars_Single, with its
                            // swatch repainted from the same triple.
                            m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0] = m_iLastColorR_StarryNight;
                            m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1] = m_iLastColorG_StarryNight;
                            m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2] = m_iLastColorB_StarryNight;
                            var rectangle = RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Stars) as System.Windows.Shapes.Rectangle;
                            rectangle.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));
                        }
                    }

                    if (RbtnDouble_StarsStarryNight.IsChecked == true)
                    {
                        // In the double-star group, only the checked slot, 01 or 02, receives the
                        // colour and has its swatch repainted.
                        if (RbtnDoubleColor01_StarsStarryNight.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0] = m_iLastColorR_StarryNight;
                            m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1] = m_iLastColorG_StarryNight;
                            m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2] = m_iLastColorB_StarryNight;
                            var rectangle = RbtnDoubleColor01_StarsStarryNight.Template.FindName("Rect", RbtnDoubleColor01_StarsStarryNight) as System.Windows.Shapes.Rectangle;
                            rectangle.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));
                        }
                        else if (RbtnDoubleColor02_StarsStarryNight.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0] = m_iLastColorR_StarryNight;
                            m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1] = m_iLastColorG_StarryNight;
                            m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2] = m_iLastColorB_StarryNight;
                            var rectangle = RbtnDoubleColor02_StarsStarryNight.Template.FindName("Rect", RbtnDoubleColor02_StarsStarryNight) as System.Windows.Shapes.Rectangle;
                            rectangle.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnTextChanged_StarryNight] Exception: " + ex.Message.ToString());
            }
        }

        // StarryNight - Continuous events S slider mouse down event
        private void slider_S_PreviewMouseLeftButtonDown_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Pressing the S slider opens its ValueChanged gate and raises m_bStarryNightColor, so
            // the text changes caused by dragging are stored into settings.
            m_sliderS_LMouseDown_StarryNight = true;
            m_bStarryNightColor = true;
        }

        // StarryNight - Continuous events S slider mouse up event
        private void slider_S_PreviewMouseLeftButtonUp_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Releasing the slider closes the gate but leaves the colour flag raised, so later
            // text edits still write to settings.
            m_sliderS_LMouseDown_StarryNight = false;
            m_bStarryNightColor = true;
        }

        // StarryNight - Continuous events S slider
        private void slider_Saturation_StarryNight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Unlike the reactive S handler, this one only clears the picker flag. It does not set
            // m_bReactiveColor or m_bStarryNightColor.
            Lighting.getInstance().m_bColorPicker = false;

            if (m_sliderS_LMouseDown_StarryNight)
            {
                double tempHue01;
                // If the hue text is not a number, the handler returns and the starry-night colour
                // is left unchanged.
                if (!double.TryParse(ucColorH_StarryNight.tbColor.Text, out tempHue01))
                    return;
                SetRGBParamsFromHSL(tempHue01, slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);

                int tempHue02 = Convert.ToInt32(tempHue01);
                // The label shows the hue rounded with Convert.ToInt32's halves-to-even rule, as
                // in the reactive handlers.
                TbStarryNightHue.Text = Convert.ToString(tempHue02);

                // A grey result, where R, G and B are equal, disables the starry-night picker and
                // hides its marker. Any other colour brings them back.
                if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                {
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    ucColorPicker_StarryNight.IsEnabled = true;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        // StarryNight - Continuous events L slider mouse down event
        private void slider_B_PreviewMouseLeftButtonDown_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The L slider's press flag pairs with this handler, and the press also raises
            // m_bStarryNightColor, as the S slider's press does.
            m_sliderB_LMouseDown_StarryNight = true;
            m_bStarryNightColor = true;
        }

        // StarryNight - Continuous events L slider mouse up event
        private void slider_B_PreviewMouseLeftButtonUp_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Releasing clears only the press flag; m_bStarryNightColor stays true.
            m_sliderB_LMouseDown_StarryNight = false;
            m_bStarryNightColor = true;
        }
        #endregion
    }
}
