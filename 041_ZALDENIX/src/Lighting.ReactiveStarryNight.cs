/*
 * Loads, edits and stores the RGB colors for the reactive and starry-night lighting sections of
 * the Lighting control, keeping the R/G/B number boxes, the hue/saturation/brightness controls and
 * the color picker in step. When a reactive color-slot radio button is checked, the stored triple
 * is read from m_setting and placed into SetHSLParamsFromRGB, the slot's background and the
 * reactive R/G/B boxes. The saturation slider and picker are then enabled or disabled depending on
 * whether the color is black, white or gray. For starry night, picker clicks and drags turn the
 * picker and slider values into RGB, and slider drags rebuild RGB from the hue text box. The
 * text-changed handler checks the resulting triple and copies it into the m_setting array of every
 * checked sky or star slot. Shared flags such as m_bColorPicker, m_bReactiveClick, m_bUsingPicker
 * and the R box's bDoNotTriggerTextChange mark which path is making a change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;

using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;

using System.Management;

using Microsoft.Win32;


using System.Windows.Media.Animation;
using System.Windows.Input;


namespace ZALDENIX
{
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Handles a check on any of the three reactive color slots. The sender is cast to
        /// RadioButton before it is compared, so a sender of another type throws
        /// InvalidCastException, and this method has no catch. Each comparison is by reference, so
        /// only the block whose button raised the event does any work.
        /// </summary>
        private void ReactiveColor_Checked(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true; // onTextChanged can't influence Saturation & Brightness parameters.

            // The save button is enabled here only when m_bLoadProfile is set. The brightness and
            // duration handlers below enable it without that condition.
            if (m_bLoadProfile)
                BtnSave.IsEnabled = true;

            // Clearing it first means it is false on every path that matches no slot or finds the
            // slot unchecked. It is true only while a slot's stored color is being loaded below,
            // and it is cleared again at the end of the method.
            m_bReactiveClick = false; // whatever color is clicked, m_bReactiveClick always set false;

            // The three slot blocks are separate ifs rather than else-ifs, but since sender is a
            // single object at most one of them can match.
            if ((System.Windows.Controls.RadioButton)sender == this.RbtnSingleColor_Reactive)
            {

                // IsChecked is a nullable bool, so comparing it with true treats an indeterminate
                // (null) state the same as unchecked.
                if (this.RbtnSingleColor_Reactive.IsChecked == true)
                {
                    // Checking a color slot also selects its parent Single mode button, so the
                    // mode and the chosen slot always agree.
                    this.RbtnSingle_Reactive.IsChecked = true;

                    m_bReactiveClick = true;
                    m_bColorPicker = true;

                    // Load Setting's Reactive Color to Form's Color Param.
                    SetHSLParamsFromRGB(m_setting.ReactiveColor_Single[0], m_setting.ReactiveColor_Single[1], m_setting.ReactiveColor_Single[2]);

                    // Load Setting's Reactive Color to Form's Color Radio Button RGB Color
                    this.RbtnSingleColor_Reactive.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_setting.ReactiveColor_Single[0]), System.Convert.ToByte(m_setting.ReactiveColor_Single[1]), System.Convert.ToByte(m_setting.ReactiveColor_Single[2])));

                    // Load Setting's Reactive Color info to Form's numeric_updown value.
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    // Only the R box gets bDoNotTriggerTextChange before the three setValue calls.
                    // Convert.ToByte throws OverflowException if a stored channel lies outside 0
                    // to 255.
                    ucColorR_Reactive.setValue(System.Convert.ToByte(m_setting.ReactiveColor_Single[0]));
                    ucColorG_Reactive.setValue(System.Convert.ToByte(m_setting.ReactiveColor_Single[1]));
                    ucColorB_Reactive.setValue(System.Convert.ToByte(m_setting.ReactiveColor_Single[2]));

                    // The test reads the values back from the number boxes rather than from
                    // m_setting. For example, (255,255,255) or (0,0,0) disables both the
                    // saturation slider and the picker and hides the picker circle, because
                    // saturation has no effect on pure white or black.
                    if (
                        (ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) ||
                        (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                       )
                    {
                        // Load Setting's Reactive Color Black or White, Disable Saturation and slider
                        this.slider_Saturation_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // For any other color the saturation slider is enabled. A gray such as
                        // (128,128,128) still disables the picker and hides its circle, because
                        // equal channels have no hue to mark. A color such as (255,0,0) enables
                        // the picker and shows the circle.
                        this.slider_Saturation_Reactive.IsEnabled = true;

                        if (
                        (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue()) &&
                        (ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                       )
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

            // This is the same load sequence as the single slot, using ReactiveColor_Double01. It
            // selects the Double mode button, which is shared with the second double slot.
            if ((System.Windows.Controls.RadioButton)sender == this.RbtnDoubleColor01_Reactive)
            {

                if (this.RbtnDoubleColor01_Reactive.IsChecked == true)
                {
                    this.RbtnDouble_Reactive.IsChecked = true;

                    m_bReactiveClick = true;
                    m_bColorPicker = true;

                    // Load Setting's Reactive Color to Form's Color Param.
                    SetHSLParamsFromRGB(m_setting.ReactiveColor_Double01[0], m_setting.ReactiveColor_Double01[1], m_setting.ReactiveColor_Double01[2]);

                    // Load Setting's Reactive Color to Form's Color Radio Button RGB Color
                    this.RbtnDoubleColor01_Reactive.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_setting.ReactiveColor_Double01[0]), System.Convert.ToByte(m_setting.ReactiveColor_Double01[1]), System.Convert.ToByte(m_setting.ReactiveColor_Double01[2])));

                    // Load Setting's Reactive Color info to Form's numeric_updown value.
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue(System.Convert.ToByte(m_setting.ReactiveColor_Double01[0]));
                    ucColorG_Reactive.setValue(System.Convert.ToByte(m_setting.ReactiveColor_Double01[1]));
                    ucColorB_Reactive.setValue(System.Convert.ToByte(m_setting.ReactiveColor_Double01[2]));

                    if (
                        (ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) ||
                        (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                       )
                    {
                        // Load Setting's Reactive Color Black or White, Disable Saturation and slider
                        this.slider_Saturation_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.slider_Saturation_Reactive.IsEnabled = true;

                        if (
                        (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue()) &&
                        (ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                       )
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

            // The second double slot also selects RbtnDouble_Reactive, so checking either double
            // slot leaves the mode on Double. Its color comes from ReactiveColor_Double02.
            if ((System.Windows.Controls.RadioButton)sender == this.RbtnDoubleColor02_Reactive)
            {

                if (this.RbtnDoubleColor02_Reactive.IsChecked == true)
                {
                    this.RbtnDouble_Reactive.IsChecked = true;

                    m_bReactiveClick = true;
                    m_bColorPicker = true;

                    // Load Setting's Reactive Color to Form's Color Param.
                    SetHSLParamsFromRGB(m_setting.ReactiveColor_Double02[0], m_setting.ReactiveColor_Double02[1], m_setting.ReactiveColor_Double02[2]);

                    // Load Setting's Reactive Color to Form's Color Radio Button RGB Color
                    this.RbtnDoubleColor02_Reactive.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_setting.ReactiveColor_Double02[0]), System.Convert.ToByte(m_setting.ReactiveColor_Double02[1]), System.Convert.ToByte(m_setting.ReactiveColor_Double02[2])));

                    // Load Setting's Reactive Color info to Form's numeric_updown value.
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue(System.Convert.ToByte(m_setting.ReactiveColor_Double02[0]));
                    ucColorG_Reactive.setValue(System.Convert.ToByte(m_setting.ReactiveColor_Double02[1]));
                    ucColorB_Reactive.setValue(System.Convert.ToByte(m_setting.ReactiveColor_Double02[2]));

                    if (
                        (ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) ||
                        (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                       )
                    {
                        // Load Setting's Reactive Color Black or White, Disable Saturation and slider
                        this.slider_Saturation_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.slider_Saturation_Reactive.IsEnabled = true;

                        if (
                        (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue()) &&
                        (ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                       )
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

            // This resets the flag on every path. Code running after this handler sees
            // m_bReactiveClick as false whatever slot was loaded.
            m_bReactiveClick = false;
        }

        /// <summary>
        /// Any brightness choice enables saving right away, whatever the state of m_bLoadProfile.
        /// </summary>
        private void ReactiveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Like the brightness handler, any duration choice enables saving with no profile-loaded
        /// check.
        /// </summary>
        private void ReactiveDuration_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Runs when the starry-night R/G/B text changes. It checks the triple, converts it to a
        /// picker position, and then either accepts the triple into the checked slots or restores
        /// the last accepted one.
        /// </summary>
        private void OnTextChanged_StarryNight(object Sender, TextChangedEventArgs e)
        {

            try
            {
                // The save button is enabled only after a profile has been loaded, which matches
                // the reactive handler.
                if (m_bLoadProfile)
                    BtnSave.IsEnabled = true;

                // Display Gradient Slider bar
                GradientSlider();

                // GradientSlider above still runs while m_bStarryNightClick is true. Only the
                // checking and storing of the color is skipped.
                if (m_bStarryNightClick == false)
                {
                    // Picker Color & Picker Circle
                    {
                        // Out of range illegal parameters restore the last legal color.
                        if (
                            ucColorR_StarryNight.getValue() < 0 ||
                            ucColorG_StarryNight.getValue() < 0 ||
                            ucColorB_StarryNight.getValue() < 0)
                        {
                            // A negative channel is replaced with the last triple that passed the
                            // position check. Values above 255 are not caught here; they are
                            // caught only through the position test that follows or the byte
                            // conversion further down.
                            ucColorR_StarryNight.setValue(m_iLastColorR_StarryNight);
                            ucColorG_StarryNight.setValue(m_iLastColorG_StarryNight);
                            ucColorB_StarryNight.setValue(m_iLastColorB_StarryNight);
                        }

                        // Compute coordinates from RGB to HSL
                        Point pPos = this.ucColorPicker_StarryNight.RGBtoHSL((double)ucColorR_StarryNight.getValue(), (double)ucColorG_StarryNight.getValue(), (double)ucColorB_StarryNight.getValue());

                        #region UpdateCirclerPostition

                        // Update colors when coordinates are legal.
                        if( (pPos.Y >= 0) && (pPos.Y <= this.ucColorPicker_StarryNight.TriangleGrid.Height) )
                        {
                            // When Color pick is triggered by UI, so don't do triggert textChanged again.
                            ucColorR_StarryNight.bDoNotTriggerTextChange = true;

                            // Record a legal value for illegal input return.
                            m_iLastColorR_StarryNight = ucColorR_StarryNight.getValue();
                            // These three fields hold the last accepted color and are what gets
                            // restored after bad input. They are updated only when the picker
                            // position is in range.
                            m_iLastColorG_StarryNight = ucColorG_StarryNight.getValue();
                            m_iLastColorB_StarryNight = ucColorB_StarryNight.getValue();

                            // Each slot is tested with its own if, so the same triple is written
                            // to every slot that is checked at the same time, for example the sky
                            // slot and a star slot.
                            if (RbtnSingleColor_StarsStarryNight_Sky.IsChecked == true)
                            {
                                // Convert.ToByte throws for a channel above 255. The catch at the
                                // end of the method then logs the error, and any slots already
                                // written keep their new value.
                                RbtnSingleColor_StarsStarryNight_Sky.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_iLastColorR_StarryNight), System.Convert.ToByte(m_iLastColorG_StarryNight), System.Convert.ToByte(m_iLastColorB_StarryNight)));

                                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                                // The color goes straight into m_setting, so the stored profile
                                // changes while the user types, before anything is saved.
                                m_setting.StarryNight_Sky[0] = m_iLastColorR_StarryNight;
                                m_setting.StarryNight_Sky[1] = m_iLastColorG_StarryNight;
                                m_setting.StarryNight_Sky[2] = m_iLastColorB_StarryNight;
                            }

                            if (RbtnSingleColor_StarsStarryNight_Stars.IsChecked == true)
                            {
                                RbtnSingleColor_StarsStarryNight_Stars.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_iLastColorR_StarryNight), System.Convert.ToByte(m_iLastColorG_StarryNight), System.Convert.ToByte(m_iLastColorB_StarryNight)));

                                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                                // The single-star slot uses its own array,
                                // StarryNight_Stars_Single, separate from the sky array above.
                                m_setting.StarryNight_Stars_Single[0] = m_iLastColorR_StarryNight;
                                m_setting.StarryNight_Stars_Single[1] = m_iLastColorG_StarryNight;
                                m_setting.StarryNight_Stars_Single[2] = m_iLastColorB_StarryNight;
                            }

                            if (RbtnDoubleColor01_StarsStarryNight.IsChecked == true)
                            {
                                RbtnDoubleColor01_StarsStarryNight.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_iLastColorR_StarryNight), System.Convert.ToByte(m_iLastColorG_StarryNight), System.Convert.ToByte(m_iLastColorB_StarryNight)));

                                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                                // The two double-star slots have separate arrays, so each keeps
                                // its own color while the user switches between them.
                                m_setting.StarryNight_Stars_Double01[0] = m_iLastColorR_StarryNight;
                                m_setting.StarryNight_Stars_Double01[1] = m_iLastColorG_StarryNight;
                                m_setting.StarryNight_Stars_Double01[2] = m_iLastColorB_StarryNight;
                            }

                            if (RbtnDoubleColor02_StarsStarryNight.IsChecked == true)
                            {
                                RbtnDoubleColor02_StarsStarryNight.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_iLastColorR_StarryNight), System.Convert.ToByte(m_iLastColorG_StarryNight), System.Convert.ToByte(m_iLastColorB_StarryNight)));

                                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                                m_setting.StarryNight_Stars_Double02[0] = m_iLastColorR_StarryNight;
                                m_setting.StarryNight_Stars_Double02[1] = m_iLastColorG_StarryNight;
                                m_setting.StarryNight_Stars_Double02[2] = m_iLastColorB_StarryNight;
                            }
                        }
                        else
                        {
                            // When the position is out of range and the R box's
                            // bDoNotTriggerTextChange is set, the handler returns and leaves the
                            // boxes as they are. Otherwise it puts back the last accepted triple.
                            // Nothing in this method clears that flag, so once it is set by the
                            // in-range branch, later out-of-range input also takes the early
                            // return.
                            if (ucColorR_StarryNight.bDoNotTriggerTextChange == true)
                            {
                                return;
                            }
                            else
                            {
                                // The last accepted triple is restored only when the flag is not
                                // set, which undoes input that maps outside the picker triangle.
                                ucColorR_StarryNight.setValue(m_iLastColorR_StarryNight);
                                ucColorG_StarryNight.setValue(m_iLastColorG_StarryNight);
                                ucColorB_StarryNight.setValue(m_iLastColorB_StarryNight);
                            }
                        }
                        #endregion
                    }
                }
            }
            catch (System.Exception excpt)
            {
                // Exceptions are written to the debugger output and then dropped, so the control
                // stays usable and any partial updates made before the failure remain in place.
                OutputDebugString("[ZALDENIX][Lighting][OnTextChanged_StarryNight] Exception: " + excpt.Message.ToString());
            }
        }

        /// <summary>
        /// A click on the starry-night picker reads the color at the picker's current state.
        /// HSLtoRGB is given only the saturation and brightness slider values, and the resulting
        /// channels are pushed into the R/G/B boxes.
        /// </summary>
        private void OnMouseLeftButtonDown_StarryNight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // m_bUsingPicker is set only for the duration of the update. The reset sits inside
                // the try, so an exception leaves the flag set until the next successful click or
                // drag.
                m_bUsingPicker = true;

                {
                    //Get Color by HSL Paramters

                    //parameter S from slider saturation value

                    //parameter L from slider value directly

                    ColorElements Color_RGB = ucColorPicker_StarryNight.HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);
                    // Convert.ToInt32 rounds a fractional value to the nearest integer, with
                    // halves going to the even neighbour. For example, 127.5 becomes 128 and 126.5
                    // becomes 126.
                    ucColorR_StarryNight.setValue(System.Convert.ToInt32 (Color_RGB.R));
                    ucColorG_StarryNight.setValue(System.Convert.ToInt32(Color_RGB.G));
                    ucColorB_StarryNight.setValue(System.Convert.ToInt32(Color_RGB.B));
                    // The same rounded triple is passed back to SetHSLParamsFromRGB, so the shared
                    // hue/saturation/brightness parameters match the values now in the boxes.
                    SetHSLParamsFromRGB(System.Convert.ToInt32(Color_RGB.R), System.Convert.ToInt32(Color_RGB.G), System.Convert.ToInt32(Color_RGB.B) ); // set Hue from circle
                }

                m_bUsingPicker = false;
            }
            catch (System.Exception excpt)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnMouseLeftButtonDown_StarryNight] Exception: " + excpt.Message.ToString());
            }
        }

        /// <summary>
        /// This is the drag version of the click handler. Because it is a preview event it runs for
        /// every mouse move over the picker, but it does work only while the left button is held.
        /// </summary>
        private void OnPreviewMouseMove_StarryNight(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Moving the mouse with the left button up does nothing, so hovering over the
                // picker never changes the color.
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                // The flag is set for this update in the same way as in the click handler, and it
                // is not reset if an exception is thrown.
                m_bUsingPicker = true;

                {
                    //Get Color by HSL Paramters
                    //parameter S from slider saturation value

                    //parameter L from slider value directly

                    ColorElements Color_RGB = ucColorPicker_StarryNight.HSLtoRGB( slider_Saturation_StarryNight.Value, slider_Brighness_StarryNight.Value);
                    ucColorR_StarryNight.setValue(System.Convert.ToInt32(Color_RGB.R));
                    ucColorG_StarryNight.setValue(System.Convert.ToInt32(Color_RGB.G));
                    ucColorB_StarryNight.setValue(System.Convert.ToInt32(Color_RGB.B));
                    SetHSLParamsFromRGB(System.Convert.ToInt32(Color_RGB.R), System.Convert.ToInt32(Color_RGB.G), System.Convert.ToInt32(Color_RGB.B)); // set Hue from circle

                }

                m_bUsingPicker = false;
            }
            catch (System.Exception excpt)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnPreviewMouseMove_StarryNight] Exception: " + excpt.Message.ToString());
            }

        }

        private void slider_S_PreviewMouseLeftButtonDown_StarryNight(object sender, MouseButtonEventArgs e)
        {
            // This flag limits the saturation ValueChanged handler so that it recomputes the color
            // only while the user is pressing on the slider.
            m_sliderS_LMouseDown_StarryNight = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_StarryNight(object sender, MouseButtonEventArgs e)
        {
            // Releasing the button clears the flag, so later programmatic changes to the
            // saturation slider do not recompute the RGB values.
            m_sliderS_LMouseDown_StarryNight = false;
        }

        private void slider_Saturation_StarryNight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // m_bColorPicker is cleared on every value change, including changes made by code,
            // even when the mouse flag below stops any further work.
            m_bColorPicker = false;

            if (m_sliderS_LMouseDown_StarryNight == true)
            {
                // The gradient is redrawn before the hue is parsed, so it is refreshed even when
                // the hue text is not a number and the method returns early.
                GradientSlider();

                double fHue; //0
                // The hue comes from the text of the H box. If that text is empty or not a number,
                // the method stops without changing the RGB values.
                if (!double.TryParse(ucColorH_StarryNight.tbColor.Text, out fHue))
                    return;
                double fS = this.slider_Saturation_StarryNight.Value;
                double fL = this.slider_Brighness_StarryNight.Value;

                // The new RGB values are built from the parsed hue and the two slider values as
                // they are at this moment.
                SetRGBParamsFromHSL(fHue, fS, fL);

                // Converting the hue rounds it to the nearest integer, with halves going to even.
                // For example, 120.6 shows as 121 and 120.5 shows as 120 in TbStarryNightHue.
                int iHue = System.Convert.ToInt32(fHue); // double to int
                this.TbStarryNightHue.Text = System.Convert.ToString(iHue); // int to string

                // Only the gray case is checked here, so changing saturation never disables the
                // saturation slider itself. Equal channels such as (90,90,90) hide the picker
                // circle.
                if (
                    (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue()) &&
                    (ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                   )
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

        private void slider_B_PreviewMouseLeftButtonDown_StarryNight(object sender, MouseButtonEventArgs e)
        {
            // This flag limits the brightness ValueChanged handler to changes made while the user
            // is pressing on the brightness slider.
            m_sliderB_LMouseDown_StarryNight = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_StarryNight(object sender, MouseButtonEventArgs e)
        {
            // Releasing the button clears the flag, so brightness values set by code are ignored
            // by the ValueChanged handler.
            m_sliderB_LMouseDown_StarryNight = false;
        }

        // When Brightness mouse moving
        private void slider_Brighness_StarryNight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // As with saturation, m_bColorPicker is cleared on every brightness change, before the
            // mouse-down check.
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_StarryNight == true)
            {
                double fHue;
                // A hue that cannot be parsed ends the method with no RGB update, even though the
                // slider thumb has already moved.
                if (!double.TryParse(ucColorH_StarryNight.tbColor.Text, out fHue))
                    return;

                // The RGB values are rebuilt from the parsed hue and both current slider values.
                SetRGBParamsFromHSL(fHue, this.slider_Saturation_StarryNight.Value, this.slider_Brighness_StarryNight.Value);

                int iHue = System.Convert.ToInt32(fHue);
                this.TbStarryNightHue.Text = System.Convert.ToString(iHue);

                // Unlike the saturation handler, this one also checks the extremes. Moving
                // brightness to pure white (255,255,255) or pure black (0,0,0) disables the
                // saturation slider as well as the picker.
                if (
                    ((ucColorR_StarryNight.getValue() == 255) && (ucColorG_StarryNight.getValue() == 255) && (ucColorB_StarryNight.getValue() == 255)) ||
                    ((ucColorR_StarryNight.getValue() == 0) && (ucColorG_StarryNight.getValue() == 0) && (ucColorB_StarryNight.getValue() == 0))
                    )
                {
                    this.slider_Saturation_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.IsEnabled = false;
                    ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Moving away from white or black enables saturation again. The gray check
                    // below still decides whether the picker can be used.
                    this.slider_Saturation_StarryNight.IsEnabled = true;

                    if (
                    (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue()) &&
                    (ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                    )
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
        /// Handles the sky mode buttons. It picks which target slot, if any, the starry-night
        /// text-changed handler will write colors into.
        /// </summary>
        private void StarryNightSky_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true; // onTextChanged can't influence Saturation & Brightness parameters.

            if (m_bLoadProfile)
                BtnSave.IsEnabled = true;

            // Single checks the sky slot, which sends later color edits to StarryNight_Sky. Off
            // unchecks all four target slots, star slots included, so color edits are stored
            // nowhere until a slot is checked again.
            if (this.RbtnSingle_SkyStarryNight.IsChecked == true)
                this.RbtnSingleColor_StarsStarryNight_Sky.IsChecked = true;
            else if (this.RbtnOff_SkyStarryNight.IsChecked == true)
            {
                this.RbtnSingleColor_StarsStarryNight_Sky.IsChecked = false;
                this.RbtnSingleColor_StarsStarryNight_Stars.IsChecked = false;
                this.RbtnDoubleColor01_StarsStarryNight.IsChecked = false;
                this.RbtnDoubleColor02_StarsStarryNight.IsChecked = false;
            }
        }

        /// <summary>
        /// Handles the star mode buttons. Single or Double hides mask_StarryNight and selects that
        /// mode's first color slot.
        /// </summary>
        private void StarryNightStars_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                m_bColorPicker = true; // onTextChanged can't influence Saturation & Brightness parameters.

                if (m_bLoadProfile)
                    BtnSave.IsEnabled = true;

                {
                    // Selecting Single checks the single-star slot, so color edits are then
                    // written to StarryNight_Stars_Single.
                    if (this.RbtnSingle_StarsStarryNight.IsChecked == true)
                    {
                        mask_StarryNight.Visibility = Visibility.Hidden;
                        this.RbtnSingleColor_StarsStarryNight_Stars.IsChecked = true;
                    }
                    else if (this.RbtnDouble_StarsStarryNight.IsChecked == true)
                    {
                        // Double always starts on the first double slot, even if the second one
                        // was last in use.
                        mask_StarryNight.Visibility = Visibility.Hidden;
                        this.RbtnDoubleColor01_StarsStarryNight.IsChecked = true;
                    }
                    else if (this.RbtnRandom_StarStarryNight.IsChecked == true)
                    {
                        // Random unchecks both double slots, the Single mode button and the
                        // single-star slot. The mask visibility is not changed in this branch.
                        this.RbtnDoubleColor01_StarsStarryNight.IsChecked = false;
                        this.RbtnDoubleColor02_StarsStarryNight.IsChecked = false;
                        this.RbtnSingle_StarsStarryNight.IsChecked = false;
                        this.RbtnSingleColor_StarsStarryNight_Stars.IsChecked = false;
                    }
                }
            }
            catch (System.Exception excpt)
            {
                // Errors are logged under the tag OnCheck_RadioButton_StarryNight instead of this
                // method's name, which matters when searching the debug output.
                OutputDebugString("[ZALDENIX][Lighting][OnCheck_RadioButton_StarryNight] Exception: " + excpt.Message.ToString());
            }
        }
    }
}
