/*
 * Event handlers for two lighting effect color editors, StarryNight and Quicksand, keep several
 * controls in step with the m_setting color arrays: the R, G and B boxes, a color picker,
 * saturation and brightness sliders, and per-slot color radio buttons. Picker mouse handlers and
 * slider ValueChanged handlers turn HSL into RGB and push the values into the boxes. The
 * TextChanged handlers then test each RGB against the picker triangle and copy accepted values
 * into every checked slot's button background and m_setting array. Slot radio handlers go the
 * other way: they load a stored color into the boxes while m_bStarryNightClick is true, so
 * TextChanged skips its write-back. The m_iLastColor fields hold the last accepted color so that
 * rejected input can be restored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.IO.Ports;
using System.Windows.Resources;
using IxdaDex;
using System.Windows.Interop;
using System.Management;

namespace IxdaDex
{
    /// <summary>
    /// Lighting.xaml σχόλια
    /// </summary>
    /// 
    public partial class Lighting : UserControl
    {
        #region [TextChanged] control
        /// <summary>
        /// Runs for each change in the StarryNight R, G or B box. It enables Save once a profile
        /// has loaded and refreshes the slider gradients. Then, unless a slot radio handler is
        /// loading a stored color, it checks the new RGB and copies it into every checked slot.
        /// </summary>
        private void OnTextChanged_StarryNight(object Sender,TextChangedEventArgs e)
        {
            try
            {
                // Save is enabled only after a profile has loaded, so changes made while
                // m_bLoadProfile is false leave the Save button as it is.
                if (m_bLoadProfile) BtnSave.IsEnabled = true;

                // GradientSlider runs before the click check, so the gradients also refresh while
                // a stored color is being loaded into the boxes.
                GradientSlider();

                // m_bStarryNightClick is true only inside StarsStarryNightColor_Checked while it
                // writes a stored color into the boxes; skipping here keeps that load from being
                // checked or written back into m_setting.
                if (!m_bStarryNightClick)
                {
                    // A negative reading in any channel, such as -1, counts as invalid, and all
                    // three boxes revert to the last accepted color before the triangle test
                    // below.
                    if (ucColorR_StarryNight.getValue() < 0 || ucColorG_StarryNight.getValue() < 0 || ucColorB_StarryNight.getValue() < 0)
                    {
                        //Step1: Last color restore
                        ucColorR_StarryNight.setValue(m_iLastColorR_StarryNight);
                        ucColorG_StarryNight.setValue(m_iLastColorG_StarryNight);
                        ucColorB_StarryNight.setValue(m_iLastColorB_StarryNight);
                    }

                    //Step2: New Color HSL이 아니라면  - >   [ucColorPicker.HslTriangle.Y] 에서 조절해야하는 값이다.
                    Point CurrentCoordinate = ucColorPicker_StarryNight.RGBtoHSL(ucColorR_StarryNight.getValue(),ucColorG_StarryNight.getValue(),ucColorB_StarryNight.getValue());

                    // RGBtoHSL maps the color to a point on the picker; the color is accepted only
                    // when that point's Y lies between 0 and the TriangleGrid height, inclusive.
                    // Example: with a grid 200 high, a Y of 150 is accepted and stored, while a Y
                    // of 230 goes to the else branch, which puts back the last accepted color.
                    if(CurrentCoordinate.Y >= 0 && CurrentCoordinate.Y <= ucColorPicker_StarryNight.TriangleGrid.Height)
                    {
                        //Ucb_ColorPicker에서 HSL Y를 이동시킬수 있는 구간이 아니라면  -> RGBtoHSL 색상 변경을 허용하지 않는다.
                        ucColorR_StarryNight.bDoNotTriggerTextChange = true;

                        //Step3: 다음번 에러 발생에 대비해서 현재 값을 기억하도록 한다.        
                        m_iLastColorR_StarryNight = ucColorR_StarryNight.getValue();
                        m_iLastColorG_StarryNight = ucColorG_StarryNight.getValue();
                        m_iLastColorB_StarryNight = ucColorB_StarryNight.getValue();

                        //[커스텀 색상 업데이트]

                        //1. Sky 일루전 - 싱글 컬러
                        if (RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                        {
                            // The four slot checks are independent ifs, so every slot whose button
                            // is checked gets the accepted color. Convert.ToByte throws
                            // OverflowException for values above 255; the catch then logs it after
                            // the last-color fields have already been updated.
                            RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));

                            // The R box flag is set here and again in each slot branch. The else
                            // branch below returns early whenever it is set.
                            ucColorR_StarryNight.bDoNotTriggerTextChange = true;

                            // Indexes 0, 1 and 2 of each m_setting array hold R, G and B. The
                            // button brush and the stored array are built from the same three
                            // values, so the button always shows what is stored for it here.
                            m_setting.StarryNight_Sky[0] = m_iLastColorR_StarryNight;
                            m_setting.StarryNight_Sky[1] = m_iLastColorG_StarryNight;
                            m_setting.StarryNight_Sky[2] = m_iLastColorB_StarryNight;
                        }

                        //2. Stars 일루전 - 싱글 컬러
                        if (RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                        {
                            // The single Stars slot follows the same pattern and stores into
                            // StarryNight_Stars_Single.
                            RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));

                            ucColorR_StarryNight.bDoNotTriggerTextChange = true;

                            m_setting.StarryNight_Stars_Single[0] = m_iLastColorR_StarryNight;
                            m_setting.StarryNight_Stars_Single[1] = m_iLastColorG_StarryNight;
                            m_setting.StarryNight_Stars_Single[2] = m_iLastColorB_StarryNight;
                        }

                        //3. Stars 일루전 - 더블 컬러 01
                        if (RbtnDoubleColor01_StarsStarryNight.IsChecked == true)
                        {
                            // Double01 and Double02 are the two Stars colors of double mode.
                            // StarryNightStars_ColorLevel_Checked selects Double01 when that mode
                            // is chosen.
                            RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));

                            ucColorR_StarryNight.bDoNotTriggerTextChange = true;

                            m_setting.StarryNight_Stars_Double01[0] = m_iLastColorR_StarryNight;
                            m_setting.StarryNight_Stars_Double01[1] = m_iLastColorG_StarryNight;
                            m_setting.StarryNight_Stars_Double01[2] = m_iLastColorB_StarryNight;
                        }

                        //4. Stars 일루전 - 더블 컬러 02
                        if (RbtnDoubleColor02_StarsStarryNight.IsChecked == true)
                        {
                            // The second double-mode slot stores into StarryNight_Stars_Double02
                            // in the same R, G, B order.
                            RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_StarryNight), Convert.ToByte(m_iLastColorG_StarryNight), Convert.ToByte(m_iLastColorB_StarryNight)));

                            ucColorR_StarryNight.bDoNotTriggerTextChange = true;

                            m_setting.StarryNight_Stars_Double02[0] = m_iLastColorR_StarryNight;
                            m_setting.StarryNight_Stars_Double02[1] = m_iLastColorG_StarryNight;
                            m_setting.StarryNight_Stars_Double02[2] = m_iLastColorB_StarryNight;
                        }
                    }
                    else
                    {
                        //[RGB 색상 고정]
                        if (ucColorR_StarryNight.bDoNotTriggerTextChange) return;

                        // This is reached only when the R box flag is clear. The rejected color is
                        // replaced with the last accepted one, so the boxes show a color that
                        // passed the triangle test.
                        ucColorR_StarryNight.setValue(m_iLastColorR_StarryNight);
                        ucColorG_StarryNight.setValue(m_iLastColorG_StarryNight);
                        ucColorB_StarryNight.setValue(m_iLastColorB_StarryNight);
                    }
                }
            }
            catch (Exception error)
            {
                // Any exception, including an OverflowException from Convert.ToByte, is only
                // written to the debug output. Fields assigned before the throw keep their new
                // values.
                OutputDebugString("[CybeLio][Lighting][OnTextChanged_StarryNight] Exception: " + error.Message.ToString());
            }           
        }
        #endregion

        #region [Color Picker] control   

        #region OnMouseLeftButtonDown 에서는 Circle 커서 이동 및 slider 위치설정을 모두 담당한다.
        /// <summary>
        /// A click on the picker reads the saturation and brightness slider values and converts
        /// them to RGB through the picker's HSLtoRGB. It writes the three channels to the boxes,
        /// then sets the HSL parameters from that RGB. m_bUsingPicker is true while these calls
        /// run.
        /// </summary>
        private void OnMouseLeftButtonDown_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;

                // If R, G and B come back fractional, Convert.ToInt32 rounds to nearest with ties
                // to even. For example, 127.5 becomes 128 and 126.5 becomes 126.
                ColorElements hslToRgb = ucColorPicker_StarryNight.HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);

                ucColorR_StarryNight.setValue(Convert.ToInt32(hslToRgb.R));
                ucColorG_StarryNight.setValue(Convert.ToInt32(hslToRgb.G));
                ucColorB_StarryNight.setValue(Convert.ToInt32(hslToRgb.B));

                // SetHSLParamsFromRGB gets the same rounded values that went into the boxes, so
                // the HSL controls match the RGB shown.
                SetHSLParamsFromRGB(Convert.ToInt32(hslToRgb.R), Convert.ToInt32(hslToRgb.G), Convert.ToInt32(hslToRgb.B));

                // Cleared after both the box updates and the HSL update, so anything that reads
                // m_bUsingPicker during those calls sees it as true.
                m_bUsingPicker = false;
            }
            catch (Exception error)
            {
                OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_StarryNight] Exception: " + error.Message.ToString());
            }
        }
        /// <summary>
        /// Repeats the click handler's conversion on every mouse move while the left button is
        /// held, so dragging across the picker updates the color continuously.
        /// </summary>
        private void OnPreviewMouseMove_StarryNight(object sender, System.Windows.Input.MouseEventArgs e)
        {          
            try
            {
                // Moves without the left button pressed are ignored, so hovering over the picker
                // changes nothing.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                // The body matches the click handler, so a click followed by a drag gives the same
                // result at each position.
                m_bUsingPicker = true;

                ColorElements hslToRgb = ucColorPicker_StarryNight.HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);

                ucColorR_StarryNight.setValue(Convert.ToInt32(hslToRgb.R));
                ucColorG_StarryNight.setValue(Convert.ToInt32(hslToRgb.G));
                ucColorB_StarryNight.setValue(Convert.ToInt32(hslToRgb.B));

                SetHSLParamsFromRGB(Convert.ToInt32(hslToRgb.R), Convert.ToInt32(hslToRgb.G), Convert.ToInt32(hslToRgb.B));

                m_bUsingPicker = false;
            }
            catch (Exception error)
            {
                OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_StarryNight] Exception: " + error.Message.ToString());
            }
            
        }

        #endregion
        #region slider_PreviewMouseLeftButtonUp control
        /// <summary>
        /// Together with the Up handler, this brackets a press on the saturation slider. Its
        /// ValueChanged handler recalculates RGB only while this flag is true.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_StarryNight = true;
        }
        private void slider_S_PreviewMouseLeftButtonUp_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_StarryNight = false;
        }
        /// <summary>
        /// m_bColorPicker is cleared on every value change, including changes made in code. RGB is
        /// rebuilt only while the slider is held, so values set while the button is up change
        /// nothing else here.
        /// </summary>
        private void slider_Saturation_StarryNight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false; //Picker를 조절했는지 슬라이드로 조절했는지 판단한다.

            if (m_sliderS_LMouseDown_StarryNight)
            {
                double hue;
                // Hue is taken from the text of the H box rather than from the picker. If that
                // text does not parse as a number, the handler stops without recalculating.
                if (!double.TryParse(ucColorH_StarryNight.tbColor.Text, out hue)) return; //Hue는 Picker에서 적용이 되지 않기 때문에 및 밝기반영이 문제되기 때문에 현재 ucColorH 창에 기재된 Hue 값을 Picker 인수로 사용하여 문제를 일으키지 않도록 재계산한다.

                // Saturation and brightness come straight from the two sliders, so all three HSL
                // inputs are current when RGB is rebuilt.
                SetRGBParamsFromHSL(hue, slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);

                // The hue label shows a rounded integer. Convert.ToInt32 rounds half to even, so
                // 30.5 shows as 30 and 31.5 as 32.
                int iHue = Convert.ToInt32(hue);
                TbStarryNightHue.Text = Convert.ToString(iHue);

                // Equal R, G and B is a gray, so the picker is disabled and its circle hidden; any
                // other color enables it again. For example, 128,128,128 hides the circle while
                // 128,128,129 shows it.
                if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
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
        /// <summary>
        /// Same press-and-release bracket as the saturation slider, but it gates the brightness
        /// ValueChanged handler.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_StarryNight = true;
        }
        private void slider_B_PreviewMouseLeftButtonUp_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_StarryNight = false;
        }
        /// <summary>
        /// Works like the saturation handler, and also switches the saturation slider itself on or
        /// off depending on the resulting color.
        /// </summary>
        private void slider_Brighness_StarryNight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false; //Picker를 조절했는지 슬라이드로 조절했는지 판단한다.

            if (m_sliderB_LMouseDown_StarryNight)
            {
                double hue;
                if (!double.TryParse(ucColorH_StarryNight.tbColor.Text, out hue)) return; //Hue는 Picker에서 적용이 되지 않기 때문에 및 밝기반영이 문제되기 때문에 현재 ucColorH 창에 기재된 Hue 값을 Picker 인수로 사용하여 문제를 일으키지 않도록 재계산한다.

                SetRGBParamsFromHSL(hue, slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);

                int iHue = Convert.ToInt32(hue);
                TbStarryNightHue.Text = Convert.ToString(iHue);

                // Pure white 255,255,255 and pure black 0,0,0 disable the saturation slider as
                // well as the picker. Other grays, such as 100,100,100, keep saturation enabled
                // and disable only the picker.
                if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                    (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                {
                    slider_Saturation_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Saturation is enabled again whenever the color is neither pure white nor
                    // pure black, before the gray test decides on the picker.
                    slider_Saturation_StarryNight.IsEnabled = true;

                    if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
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
        #endregion
        #endregion

        #region RadioButton_StarryNight Change Event   

        #region RbtnColor버튼을 클릭했을때 바로 보이지 않고 배경색이 변하는 경우 [보완]은 "StarsStarryNightColor_Checked" 함수 속에서 적용되있다.
        /// <summary>
        /// Sky mode radio handler. Single selects the Sky color slot button so the editor works on
        /// the Sky color. Off clears all four slot buttons, including the three Stars slots, so no
        /// slot receives edits from the RGB boxes.
        /// </summary>
        private void StarryNightSky_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true;
            if (m_bLoadProfile) BtnSave.IsEnabled = true;

            // Checking the Sky slot button also runs StarsStarryNightColor_Checked if it is wired
            // to it, which loads the stored Sky color into the boxes.
            if (RbtnSingle_SkyStarryNight.IsChecked == true)
            {
                RbtnSingleColor_StarsStarryNight_Sky.IsChecked = true;
            }
            else if (RbtnOff_SkyStarryNight.IsChecked == true)
            {
                RbtnSingleColor_StarsStarryNight_Sky.IsChecked = false;
                RbtnSingleColor_StarsStarryNight_Stars.IsChecked = false;
                RbtnDoubleColor01_StarsStarryNight.IsChecked = false;
                RbtnDoubleColor02_StarsStarryNight.IsChecked = false;
            }
            return;
        }
        /// <summary>
        /// Stars mode radio handler. Single and Double hide mask_StarryNight and select the first
        /// slot button for that mode. Random clears the Stars slot buttons, so edits in the RGB
        /// boxes no longer reach any Stars slot.
        /// </summary>
        private void StarryNightStars_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                m_bColorPicker = true;
                if (m_bLoadProfile) BtnSave.IsEnabled = true;


                if (RbtnSingle_StarsStarryNight.IsChecked == true)
                {
                    mask_StarryNight.Visibility = Visibility.Hidden;
                    RbtnSingleColor_StarsStarryNight_Stars.IsChecked = true;
                }
                else if (RbtnDouble_StarsStarryNight.IsChecked == true)
                {
                    mask_StarryNight.Visibility = Visibility.Hidden;
                    RbtnDoubleColor01_StarsStarryNight.IsChecked = true;
                }
                else if (RbtnRandom_StarStarryNight.IsChecked == true)
                {
                    // The Random branch leaves mask_StarryNight as it is and also unchecks the
                    // Single mode button.
                    RbtnDoubleColor01_StarsStarryNight.IsChecked = false;
                    RbtnDoubleColor02_StarsStarryNight.IsChecked = false;
                    RbtnSingle_StarsStarryNight.IsChecked = false;
                    RbtnSingleColor_StarsStarryNight_Stars.IsChecked = false;
                }         
            }
            catch (Exception error)
            {
                // Failures are only logged, so a partly applied change of mode stays as far as it
                // got.
                OutputDebugString("[CybeLio][Lighting][OnCheck_RadioButton_StarryNight] Exception: " + error.Message.ToString());
            }
            
            return;
        }
        /// <summary>
        /// Loads a slot's stored color into the editor when its button becomes checked; the sender
        /// decides which m_setting array is read. The slot's mode radio is checked, the HSL
        /// controls are set from the stored RGB, the button is painted and the boxes get the
        /// values. The picker and saturation slider are then enabled or disabled by the brightness
        /// handler's rules. m_bStarryNightClick is true during this, so OnTextChanged_StarryNight
        /// does not test or store the values being loaded.
        /// </summary>
        private void StarsStarryNightColor_Checked(object sender, RoutedEventArgs e)
        {
            if (m_bLoadProfile) BtnSave.IsEnabled = true;

            // Reset first, so a call whose sender is unchecked or matches no slot leaves the flag
            // false.
            m_bStarryNightClick = false; //클릭이 아니라 어플이 값을 강제로 전달한 경우...

            // Each sender block runs only when its button is checked, so unchecking a slot loads
            // nothing. Sender is a single control, so at most one block runs.
            if (sender == RbtnSingleColor_StarsStarryNight_Sky)
            {
                if (RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                {
                    // Checking the Sky single mode radio keeps the mode consistent with the chosen
                    // slot.
                    RbtnSingle_SkyStarryNight.IsChecked = true;
                    m_bStarryNightClick = true;
                    m_bColorPicker = true;

                    // The HSL controls are set from the stored RGB first; the button and the boxes
                    // then get the same values.
                    SetHSLParamsFromRGB(m_setting.StarryNight_Sky[0], m_setting.StarryNight_Sky[1], m_setting.StarryNight_Sky[2]);

                    RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.StarryNight_Sky[0]), Convert.ToByte(m_setting.StarryNight_Sky[1]), Convert.ToByte(m_setting.StarryNight_Sky[2])));

                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    // Each stored channel must be between 0 and 255, since Convert.ToByte throws
                    // OverflowException otherwise. The int cast then passes the byte to setValue
                    // as an int.
                    ucColorR_StarryNight.setValue((int)Convert.ToByte(m_setting.StarryNight_Sky[0]));
                    ucColorG_StarryNight.setValue((int)Convert.ToByte(m_setting.StarryNight_Sky[1]));
                    ucColorB_StarryNight.setValue((int)Convert.ToByte(m_setting.StarryNight_Sky[2]));

                    // Same rules as the brightness slider handler. For example, a stored 0,0,0
                    // disables both the saturation slider and the picker, while a stored 50,50,50
                    // disables only the picker.
                    if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                    (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                    {
                        slider_Saturation_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_StarryNight.IsEnabled = true;

                        if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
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
            // The single Stars slot, read from StarryNight_Stars_Single.
            if (sender == RbtnSingleColor_StarsStarryNight_Stars)
            {
                if (RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                {
                    // The Stars Single mode radio is checked to match this slot.
                    RbtnSingle_StarsStarryNight.IsChecked = true;
                    m_bStarryNightClick = true;
                    m_bColorPicker = true;

                    SetHSLParamsFromRGB(m_setting.StarryNight_Stars_Single[0], m_setting.StarryNight_Stars_Single[1],  m_setting.StarryNight_Stars_Single[2]);

                    RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.StarryNight_Stars_Single[0]), Convert.ToByte(m_setting.StarryNight_Stars_Single[1]), Convert.ToByte(m_setting.StarryNight_Stars_Single[2])));

                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue((int)Convert.ToByte(m_setting.StarryNight_Stars_Single[0]));
                    ucColorG_StarryNight.setValue((int)Convert.ToByte(m_setting.StarryNight_Stars_Single[1]));
                    ucColorB_StarryNight.setValue((int)Convert.ToByte(m_setting.StarryNight_Stars_Single[2]));

                    if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                    (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                    {
                        slider_Saturation_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_StarryNight.IsEnabled = true;

                        if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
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
            // The first double-mode slot, read from StarryNight_Stars_Double01.
            if (sender == RbtnDoubleColor01_StarsStarryNight)
            {
                if (RbtnDoubleColor01_StarsStarryNight.IsChecked == true)
                {
                    // Both double-mode slots check the same Double mode radio.
                    RbtnDouble_StarsStarryNight.IsChecked = true;
                    m_bStarryNightClick = true;
                    m_bColorPicker = true;

                    SetHSLParamsFromRGB(m_setting.StarryNight_Stars_Double01[0], m_setting.StarryNight_Stars_Double01[1], m_setting.StarryNight_Stars_Double01[2]);

                    RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.StarryNight_Stars_Double01[0]), Convert.ToByte(m_setting.StarryNight_Stars_Double01[1]), Convert.ToByte(m_setting.StarryNight_Stars_Double01[2])));

                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue((int)Convert.ToByte(m_setting.StarryNight_Stars_Double01[0]));
                    ucColorG_StarryNight.setValue((int)Convert.ToByte(m_setting.StarryNight_Stars_Double01[1]));
                    ucColorB_StarryNight.setValue((int)Convert.ToByte(m_setting.StarryNight_Stars_Double01[2]));

                    if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                    (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                    {
                        slider_Saturation_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_StarryNight.IsEnabled = true;

                        if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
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
            // The second double-mode slot, read from StarryNight_Stars_Double02.
            if (sender == RbtnDoubleColor02_StarsStarryNight)
            {
                if (RbtnDoubleColor02_StarsStarryNight.IsChecked == true)
                {
                    RbtnDouble_StarsStarryNight.IsChecked = true;
                    m_bStarryNightClick = true;
                    m_bColorPicker = true;

                    SetHSLParamsFromRGB(m_setting.StarryNight_Stars_Double02[0], m_setting.StarryNight_Stars_Double02[1], m_setting.StarryNight_Stars_Double02[2]);

                    RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.StarryNight_Stars_Double02[0]), Convert.ToByte(m_setting.StarryNight_Stars_Double02[1]), Convert.ToByte(m_setting.StarryNight_Stars_Double02[2])));

                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue((int)Convert.ToByte(m_setting.StarryNight_Stars_Double02[0]));
                    ucColorG_StarryNight.setValue((int)Convert.ToByte(m_setting.StarryNight_Stars_Double02[1]));
                    ucColorB_StarryNight.setValue((int)Convert.ToByte(m_setting.StarryNight_Stars_Double02[2]));

                    if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) ||
                    (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                    {
                        slider_Saturation_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_StarryNight.IsEnabled = true;

                        if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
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
            // Cleared at the end, so later edits in the RGB boxes are tested and stored again.
            m_bStarryNightClick = false; //더이상 클릭이 아님!
        }
        #endregion

        /// <summary>
        /// Brightness and speed choices enable Save without checking m_bLoadProfile, unlike the
        /// color handlers.
        /// </summary>
        private void StarryNightBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }
        private void StarryNightSpeed_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }
        #endregion

        #region [TextChanged] control
        /// <summary>
        /// Quicksand version of the StarryNight text handler, with six color slots and guarded by
        /// m_bQuicksandClick. Here the R box flag is set only inside the branch of a checked slot.
        /// With no slot checked, an accepted color is remembered in the last-color fields without
        /// setting the flag.
        /// </summary>
        private void OnTextChanged_Quicksand(object Sender, TextChangedEventArgs e)
        {
            try
            {


                if (m_bLoadProfile) BtnSave.IsEnabled = true;

                GradientSlider();

                if (!m_bQuicksandClick)
                {
                    // As in StarryNight, a negative reading in any channel restores all three
                    // boxes from the last accepted Quicksand color.
                    if (ucColorR_Quicksand.getValue() < 0 || ucColorG_Quicksand.getValue() < 0 || ucColorB_Quicksand.getValue() < 0)
                    {
                        //Step1: Last color restore
                        ucColorR_Quicksand.setValue(m_iLastColorR_Quicksand);
                        ucColorG_Quicksand.setValue(m_iLastColorG_Quicksand);
                        ucColorB_Quicksand.setValue(m_iLastColorB_Quicksand);
                    }

                    //Step2: New Color HSL이 아니라면  - >   [ucColorPicker.HslTriangle.Y] 에서 조절해야하는 값이다.
                    Point CurrentCoordinate = ucColorPicker_Quicksand.RGBtoHSL(ucColorR_Quicksand.getValue(), ucColorG_Quicksand.getValue(), ucColorB_Quicksand.getValue());

                    // Same acceptance test as StarryNight, against the Quicksand picker's
                    // TriangleGrid height.
                    if (CurrentCoordinate.Y >= 0 && CurrentCoordinate.Y <= ucColorPicker_Quicksand.TriangleGrid.Height)
                    {
                        //Ucb_ColorPicker에서 HSL Y를 이동시킬수 있는 구간이 아니라면  -> RGBtoHSL 색상 변경을 허용하지 않는다.

                        //Step3: 다음번 에러 발생에 대비해서 현재 값을 기억하도록 한다.
                        m_iLastColorR_Quicksand = ucColorR_Quicksand.getValue();
                        m_iLastColorG_Quicksand = ucColorG_Quicksand.getValue();
                        m_iLastColorB_Quicksand = ucColorB_Quicksand.getValue();

                        //[커스텀 색상 업데이트]

                        //1. Foreground - 싱글 컬러
                        if (RbtnQuicksand_Color1.IsChecked == true)
                        {
                            // Example: with Color1 checked and the boxes at 255, 128, 0, the
                            // button turns orange and QuicksandColor01 becomes 255, 128, 0. Color2
                            // to Color6 each get the same color if they are checked too.
                            RbtnQuicksand_Color1.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));

                            ucColorR_Quicksand.bDoNotTriggerTextChange = true;

                            m_setting.QuicksandColor01[0] = m_iLastColorR_Quicksand;
                            m_setting.QuicksandColor01[1] = m_iLastColorG_Quicksand;
                            m_setting.QuicksandColor01[2] = m_iLastColorB_Quicksand;
                        }
                        // Each slot check is a separate if, so every checked Quicksand slot
                        // receives the accepted color.
                        if (RbtnQuicksand_Color2.IsChecked == true)
                        {
                            RbtnQuicksand_Color2.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));

                            ucColorR_Quicksand.bDoNotTriggerTextChange = true;

                            m_setting.QuicksandColor02[0] = m_iLastColorR_Quicksand;
                            m_setting.QuicksandColor02[1] = m_iLastColorG_Quicksand;
                            m_setting.QuicksandColor02[2] = m_iLastColorB_Quicksand;
                        }
                        if (RbtnQuicksand_Color3.IsChecked == true)
                        {
                            RbtnQuicksand_Color3.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));

                            ucColorR_Quicksand.bDoNotTriggerTextChange = true;

                            m_setting.QuicksandColor03[0] = m_iLastColorR_Quicksand;
                            m_setting.QuicksandColor03[1] = m_iLastColorG_Quicksand;
                            m_setting.QuicksandColor03[2] = m_iLastColorB_Quicksand;
                        }
                        if (RbtnQuicksand_Color4.IsChecked == true)
                        {
                            RbtnQuicksand_Color4.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));

                            ucColorR_Quicksand.bDoNotTriggerTextChange = true;

                            m_setting.QuicksandColor04[0] = m_iLastColorR_Quicksand;
                            m_setting.QuicksandColor04[1] = m_iLastColorG_Quicksand;
                            m_setting.QuicksandColor04[2] = m_iLastColorB_Quicksand;
                        }
                        if (RbtnQuicksand_Color5.IsChecked == true)
                        {
                            RbtnQuicksand_Color5.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));

                            ucColorR_Quicksand.bDoNotTriggerTextChange = true;

                            m_setting.QuicksandColor05[0] = m_iLastColorR_Quicksand;
                            m_setting.QuicksandColor05[1] = m_iLastColorG_Quicksand;
                            m_setting.QuicksandColor05[2] = m_iLastColorB_Quicksand;
                        }
                        if (RbtnQuicksand_Color6.IsChecked == true)
                        {
                            RbtnQuicksand_Color6.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand), Convert.ToByte(m_iLastColorG_Quicksand), Convert.ToByte(m_iLastColorB_Quicksand)));

                            ucColorR_Quicksand.bDoNotTriggerTextChange = true;

                            m_setting.QuicksandColor06[0] = m_iLastColorR_Quicksand;
                            m_setting.QuicksandColor06[1] = m_iLastColorG_Quicksand;
                            m_setting.QuicksandColor06[2] = m_iLastColorB_Quicksand;
                        }
                    }
                    else
                    {
                        //[RGB 색상 고정]
                        if (ucColorR_Quicksand.bDoNotTriggerTextChange) return;

                        // Reached when the flag is clear; the rejected color is replaced by the
                        // last accepted Quicksand color.
                        ucColorR_Quicksand.setValue(m_iLastColorR_Quicksand);
                        ucColorG_Quicksand.setValue(m_iLastColorG_Quicksand);
                        ucColorB_Quicksand.setValue(m_iLastColorB_Quicksand);
                    }
                }
            }
            catch (Exception error)
            {
                // Exceptions, such as an OverflowException from Convert.ToByte on a value above
                // 255, are only written to the debug output.
                OutputDebugString("[CybeLio][Lighting][OnTextChanged_Quicksand] Exception: " + error.Message.ToString()); ;
            }
        }
        #endregion

    }

}
