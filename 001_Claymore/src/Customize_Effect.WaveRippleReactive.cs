/*
 * Event handlers for the Wave, Ripple, Reactive and StarryNight panels of the effect editor, each
 * acting on the entry in m_settings chosen by lvEffect.SelectedIndex. Radio-button handlers write
 * speed, direction, color-or-pattern and random choices into that entry and show or hide the _Mask
 * elements. Text-changed handlers test the typed RGB values against the bounds of the picker's
 * TriangleGrid and restore the last accepted values when the test fails. Mouse handlers convert
 * the picker's current HSL to RGB and push it into the per-effect R/G/B controls and the settings.
 * They set m_bUsingPicker around those writes so the text-changed handlers skip validation, and
 * every handler enables btnSave and logs caught exceptions through OutputDebugString.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Timers;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using System.Windows.Input;

namespace Claymore
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Handles every Wave radio button. The color and pattern blocks read the controls' current
        /// states whatever the sender is, while the speed and direction blocks act only on the
        /// button that raised the event.
        /// </summary>
        private void OnCheck_RadioButton_Wave(Object sender, RoutedEventArgs e)
        {
            try
            {
                // With solid color chosen, the four _Mask elements for the color spin controls are
                // hidden and the three pattern _Mask elements are shown; the pattern block below
                // does the reverse.
                if (rbColor_Wave.IsChecked==true)
                {
                    ucColorUpDown_Wave_MaSK.Visibility = System.Windows.Visibility.Hidden;
                    ucColorR_Wave_Mask.Visibility = System.Windows.Visibility.Hidden;
                    ucColorG_Wave_Mask.Visibility = System.Windows.Visibility.Hidden;
                    ucColorB_Wave_Mask.Visibility = System.Windows.Visibility.Hidden;

                    rbColorPattern0_Wave_Mask.Visibility = System.Windows.Visibility.Visible;
                    rbColorPattern1_Wave_Mask.Visibility = System.Windows.Visibility.Visible;
                    rbColorPattern2_Wave_Mask.Visibility = System.Windows.Visibility.Visible;
                }
                if (rbColor_Wave.IsChecked == true)
                {
                    // Reloads the per-effect R/G/B controls from the stored iColor so they show
                    // the saved color, then calls SetEffectArray before SetEffectGroupParameters.
                    // This branch does not write iType1_ColorOrPattern itself; that field is set
                    // to 0 in the else branch below.
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[2]);

                    SetEffectArray();
                    SetEffectGroupParameters();
                }
                if (rbColorPattern_Wave.IsChecked == true)
                {
                    ucColorUpDown_Wave_MaSK.Visibility = System.Windows.Visibility.Visible;
                    ucColorR_Wave_Mask.Visibility = System.Windows.Visibility.Visible;
                    ucColorG_Wave_Mask.Visibility = System.Windows.Visibility.Visible;
                    ucColorB_Wave_Mask.Visibility = System.Windows.Visibility.Visible;

                    rbColorPattern0_Wave_Mask.Visibility = System.Windows.Visibility.Hidden;
                    rbColorPattern1_Wave_Mask.Visibility = System.Windows.Visibility.Hidden;
                    rbColorPattern2_Wave_Mask.Visibility = System.Windows.Visibility.Hidden;
                }
                if (rbColorPattern_Wave.IsChecked == true)
                {
                    // iType1_ColorOrPattern is 1 while pattern mode is checked and 0 in every
                    // other case.
                    m_settings[lvEffect.SelectedIndex].iType1_ColorOrPattern = 1;
                    // At most one pattern is taken: the first checked button in the order 0, 1, 2
                    // sets iColorPatternIndex, so it only ever holds 0, 1 or 2.
                    if(rbColorPattern0_Wave.IsChecked == true || rbColorPattern1_Wave.IsChecked == true || rbColorPattern2_Wave.IsChecked == true)
                    {
                        if (rbColorPattern0_Wave.IsChecked == true)
                            iColorPatternIndex = 0;
                        else if (rbColorPattern1_Wave.IsChecked == true)
                            iColorPatternIndex = 1;
                        else if (rbColorPattern2_Wave.IsChecked == true)
                            iColorPatternIndex = 2;

                        SetEffectArray();
                        SetEffectGroupParameters();
                    }
                    else
                    {
                        // When no pattern is checked yet, pattern 0 is checked here. In this call,
                        // iColorPatternIndex is left alone and SetEffectArray is not called.
                        rbColorPattern0_Wave.IsChecked = true;
                    }
                }
                else
                {
                    m_settings[lvEffect.SelectedIndex].iType1_ColorOrPattern = 0;
                }
                // Speed maps slow to 0, normal to 1 and fast to 2. The IsChecked test means that a
                // call for a button that has just been cleared writes nothing.
                if (sender == rbSpeed_Slow_Wave)
                {
                    if (rbSpeed_Slow_Wave.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 0;
                    }
                }
                else if (sender == rbSpeed_Normal_Wave)
                {
                    if (rbSpeed_Normal_Wave.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 1;
                    }
                }
                else if (sender == rbSpeed_Fast_Wave)
                {
                    if (rbSpeed_Fast_Wave.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 2;
                    }
                }

                // Direction maps right to 0, left to 1, down to 2 and up to 3. This chain is
                // separate from the speed chain, but a sender can match at most one button across
                // both.
                if (sender == rbDirection_Right_Wave)
                {
                    if (rbDirection_Right_Wave.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iDirection = 0;
                    }
                }
                else if (sender == rbDirection_Left_Wave)
                {
                    if (rbDirection_Left_Wave.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iDirection = 1;
                    }
                }
                else if (sender == rbDirection_Down_Wave)
                {
                    if (rbDirection_Down_Wave.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iDirection = 2;
                    }
                }
                else if (sender == rbDirection_Up_Wave)
                {
                    if (rbDirection_Up_Wave.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iDirection = 3;
                    }
                }

                // Reached after any of the branches, even when none of them matched the sender, so
                // any call here marks the settings as changed.
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // Any exception, for example from indexing with lvEffect.SelectedIndex, is only
                // logged. Changes made before the throw are kept and btnSave is not enabled.
                OutputDebugString("[Claymore][Customize_Effect][OnCheck_RadioButton_Wave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Has no body; click events routed here change nothing.
        /// </summary>
        private void OnClick_Wave(Object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Validates the Wave RGB spin boxes after each text change. The last accepted triple is
        /// stored in m_iLastColor*_Wave and restored whenever the new values fail the checks.
        /// </summary>
        private void OnTextChanged_Wave(Object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // The mouse handlers set m_bUsingPicker while writing picker output. Any text
                // change raised during that window returns here without validation or rollback.
                if (m_bUsingPicker)
                    return;
                if (m_bUsingPicker == false)
                {
                    // A negative component is treated as invalid, and all three boxes are put back
                    // to the last accepted values before the HSL test runs.
                    if (ucColorR_Wave.getValue() < 0 || ucColorG_Wave.getValue() < 0 || ucColorB_Wave.getValue() < 0)
                    {
                        ucColorR_Wave.setValue(m_iLastColorR_Wave);
                        ucColorG_Wave.setValue(m_iLastColorG_Wave);
                        ucColorB_Wave.setValue(m_iLastColorB_Wave);
                    }
                    // RGBtoHSL returns a Point whose X and Y are tested as a position inside a
                    // wedge that widens as Y grows. At Y = 0, both bounds round to 47, so only X =
                    // 47 passes. At Y = 81.4, the lower bound is round(0) = 0 and the upper bound
                    // is round(162.804 / 1.732) = 94. Y must also lie between 0 and
                    // TriangleGrid.Height.
                    Point currentHSL = ucColorPicker_Wave.RGBtoHSL(ucColorR_Wave.getValue(), ucColorG_Wave.getValue(), ucColorB_Wave.getValue());
                    if (currentHSL.X>= Math.Round((81.4 - currentHSL.Y) / 1.732, 0)
                        && currentHSL.X <=Math.Round((currentHSL.Y + 81.404) / 1.732, 0) 
                        && currentHSL.Y >= 0
                        && currentHSL.Y <= ucColorPicker_Wave.TriangleGrid.Height)
                    {
                        // The values inside the allowed region become the new fallback for later
                        // rollbacks.
                        m_iLastColorR_Wave = ucColorR_Wave.getValue();
                        m_iLastColorG_Wave = ucColorG_Wave.getValue();
                        m_iLastColorB_Wave = ucColorB_Wave.getValue();
                    }
                    else
                    {
                        // When the R control's bDoNotTriggerTextChange is set, the out-of-range
                        // values are left in place and the method returns without enabling
                        // btnSave. Only the R control's flag is consulted.
                        if (ucColorR_Wave.bDoNotTriggerTextChange == true)
                            return;
                        ucColorR_Wave.setValue(m_iLastColorR_Wave);
                        ucColorG_Wave.setValue(m_iLastColorG_Wave);
                        ucColorB_Wave.setValue(m_iLastColorB_Wave);

                    }
                } 
                // Runs after both an accepted change and a rollback.
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnTextChanged_Wave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Called on a left click in the Ripple picker. It works through the per-effect arrays
        /// m_colorPicker and m_colorR/G/B rather than the named Ripple controls, so the color goes
        /// to whichever effect lvEffect selects. The same RGB is written both to the spin controls
        /// and to iColor in the settings.
        /// </summary>
        private void OnMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
        {

            try
            {
                // Raised before the setValue calls so the text-changed handlers return early
                // instead of validating picker output, and lowered once all six writes are done.
                m_bUsingPicker = true;
                ColorElements ce = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB();
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.B));
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(ce.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(ce.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(ce.B);
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnMouseLeftButtonDown_Ripple] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// The drag version of the click handler. Moves with the left button up return at once, so
        /// hovering over the picker changes nothing.
        /// </summary>
        private void OnPreviewMouseMove_Ripple(object sender, MouseEventArgs e)
        {

            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;
                m_bUsingPicker = true;
                ColorElements ce = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB();
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.B));
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(ce.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(ce.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(ce.B);
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnPreviewMouseMove_Ripple] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Dispatches on the sender. The color and random blocks toggle the four Ripple _Mask
        /// elements, and the speed block writes iSpeed with the same 0, 1, 2 mapping as Wave.
        /// </summary>
        private void OnCheck_RadioButton_Ripple(Object sender, RoutedEventArgs e)
        {
            try
            {
                // Checking solid color only hides the masks. bRandom is cleared by the else branch
                // below when the event comes from rbRandom_Ripple being cleared.
                if (sender == rbColor_Ripple)
                {
                    if (rbColor_Ripple.IsChecked == true)
                    {
                        ucColorUpDown_Ripple_MaSK.Visibility = System.Windows.Visibility.Hidden;
                        ucColorR_Ripple_Mask.Visibility = System.Windows.Visibility.Hidden;
                        ucColorG_Ripple_Mask.Visibility = System.Windows.Visibility.Hidden;
                        ucColorB_Ripple_Mask.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                if (sender == rbRandom_Ripple)
                {
                    if (rbRandom_Ripple.IsChecked == true)
                    {
                        // With random on, bRandom is true and the four _Mask elements over the
                        // color controls are shown.
                        m_settings[lvEffect.SelectedIndex].bRandom = true;
                        ucColorUpDown_Ripple_MaSK.Visibility = System.Windows.Visibility.Visible;
                        ucColorR_Ripple_Mask.Visibility = System.Windows.Visibility.Visible;
                        ucColorG_Ripple_Mask.Visibility = System.Windows.Visibility.Visible;
                        ucColorB_Ripple_Mask.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        // Reached only when rbRandom_Ripple itself raises the event while not
                        // checked. It clears bRandom and hides the masks again.
                        m_settings[lvEffect.SelectedIndex].bRandom = false;
                        ucColorUpDown_Ripple_MaSK.Visibility = System.Windows.Visibility.Hidden;
                        ucColorR_Ripple_Mask.Visibility = System.Windows.Visibility.Hidden;
                        ucColorG_Ripple_Mask.Visibility = System.Windows.Visibility.Hidden;
                        ucColorB_Ripple_Mask.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                // The speed chain is checked separately from the color and random ifs; each sender
                // matches at most one of them.
                if (sender == rbSpeed_Slow_Ripple)
                {
                    if (rbSpeed_Slow_Ripple.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 0;
                    }
                }
                else if (sender == rbSpeed_Normal_Ripple)
                {
                    if (rbSpeed_Normal_Ripple.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 1;
                    }
                }
                else if (sender == rbSpeed_Fast_Ripple)
                {
                    if (rbSpeed_Fast_Ripple.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 2;
                    }
                }
                // btnSave is enabled whenever no exception occurs, even if the sender matched none
                // of the branches.
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnCheck_RadioButton_Ripple] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Has no body; click events routed here change nothing.
        /// </summary>
        private void OnClick_Ripple(Object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Applies the same negative-value check, HSL wedge test, bDoNotTriggerTextChange check and
        /// rollback as OnTextChanged_Wave. It uses the Ripple spin boxes, ucColorPicker_Ripple and
        /// the m_iLastColor*_Ripple fallback.
        /// </summary>
        private void OnTextChanged_Ripple(Object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                if (m_bUsingPicker)
                    return;

                if (m_bUsingPicker == false)
                {
                    // Any negative component restores all three boxes to the last accepted Ripple
                    // values.
                    if (ucColorR_Ripple.getValue() < 0 || ucColorG_Ripple.getValue() < 0 || ucColorB_Ripple.getValue() < 0)
                    {
                        ucColorR_Ripple.setValue(m_iLastColorR_Ripple);
                        ucColorG_Ripple.setValue(m_iLastColorG_Ripple);
                        ucColorB_Ripple.setValue(m_iLastColorB_Ripple);
                    }
                    Point currentHSL = ucColorPicker_Ripple.RGBtoHSL(ucColorR_Ripple.getValue(), ucColorG_Ripple.getValue(), ucColorB_Ripple.getValue());
                    // Same bounds as the Wave test. For example, Y = 40 allows X from round(41.4 /
                    // 1.732) = 24 to round(121.404 / 1.732) = 70.
                    if (currentHSL.X >= Math.Round((81.4 - currentHSL.Y) / 1.732, 0)
                        && currentHSL.X <= Math.Round((currentHSL.Y + 81.404) / 1.732, 0)
                        && currentHSL.Y >= 0
                        && currentHSL.Y <= ucColorPicker_Ripple.TriangleGrid.Height)
                    {
                        m_iLastColorR_Ripple = ucColorR_Ripple.getValue();
                        m_iLastColorG_Ripple = ucColorG_Ripple.getValue();
                        m_iLastColorB_Ripple = ucColorB_Ripple.getValue();
                    }
                    else
                    {
                        // Leaves the rejected values in place and skips btnSave when the R
                        // control's bDoNotTriggerTextChange is set.
                        if (ucColorR_Ripple.bDoNotTriggerTextChange == true)
                            return;
                        ucColorR_Ripple.setValue(m_iLastColorR_Ripple);
                        ucColorG_Ripple.setValue(m_iLastColorG_Ripple);
                        ucColorB_Ripple.setValue(m_iLastColorB_Ripple);

                    }
                }
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnTextChanged_Ripple] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same steps as the Ripple click handler. It reads m_colorPicker for the selected effect,
        /// writes the RGB into the per-effect spin controls and iColor, and holds m_bUsingPicker
        /// during the writes.
        /// </summary>
        private void OnMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;
                ColorElements ce = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB();
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.B));
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(ce.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(ce.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(ce.B);
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnMouseLeftButtonDown_Reactive] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Updates the color only while the left button is held, so each mouse move during a drag
        /// writes the picker's current color.
        /// </summary>
        private void OnPreviewMouseMove_Reactive(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;
                m_bUsingPicker = true;
                ColorElements ce = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB();
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.B));
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(ce.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(ce.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(ce.B);
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnPreviewMouseMove_Reactive] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The Reactive panel has only speed choices, with slow, normal and fast mapped to iSpeed
        /// 0, 1 and 2.
        /// </summary>
        private void OnCheck_RadioButton_Reactive(Object sender, RoutedEventArgs e)
        {
            try
            {
                // The IsChecked test keeps a call for a cleared button from overwriting the speed.
                if (sender == rbSpeed_Slow_Reactive)
                {
                    if (rbSpeed_Slow_Reactive.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 0;
                    }
                }
                else if (sender == rbSpeed_Normal_Reactive)
                {
                    if (rbSpeed_Normal_Reactive.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 1;
                    }
                }
                else if (sender == rbSpeed_Fast_Reactive)
                {
                    if (rbSpeed_Fast_Reactive.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 2;
                    }
                }
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnCheck_RadioButton_Reactive] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Has no body; click events routed here change nothing.
        /// </summary>
        private void OnClick_Reactive(Object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Same validation and rollback as the Wave handler, using the Reactive spin boxes,
        /// ucColorPicker_Reactive and the m_iLastColor*_Reactive fallback.
        /// </summary>
        private void OnTextChanged_Reactive(Object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                if (m_bUsingPicker)
                    return;

                if (m_bUsingPicker == false)
                {
                    // Any negative component restores all three boxes before the picker test runs.
                    if (ucColorR_Reactive.getValue() < 0 || ucColorG_Reactive.getValue() < 0 || ucColorB_Reactive.getValue() < 0)
                    {
                        ucColorR_Reactive.setValue(m_iLastColorR_Reactive);
                        ucColorG_Reactive.setValue(m_iLastColorG_Reactive);
                        ucColorB_Reactive.setValue(m_iLastColorB_Reactive);
                    }
                    Point currentHSL = ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                    // At Y = 81.4, X may range from 0 to 94; at Y = 0, only X = 47 passes. Y is
                    // also capped by the Reactive picker's TriangleGrid.Height.
                    if (currentHSL.X >= Math.Round((81.4 - currentHSL.Y) / 1.732, 0)
                        && currentHSL.X <= Math.Round((currentHSL.Y + 81.404) / 1.732, 0)
                        && currentHSL.Y >= 0
                        && currentHSL.Y <= ucColorPicker_Reactive.TriangleGrid.Height)
                    {
                        m_iLastColorR_Reactive = ucColorR_Reactive.getValue();
                        m_iLastColorG_Reactive = ucColorG_Reactive.getValue();
                        m_iLastColorB_Reactive = ucColorB_Reactive.getValue();
                    }
                    else
                    {
                        // As in the other handlers, a set bDoNotTriggerTextChange on the R control
                        // skips the rollback and the btnSave update.
                        if (ucColorR_Reactive.bDoNotTriggerTextChange == true)
                            return;
                        ucColorR_Reactive.setValue(m_iLastColorR_Reactive);
                        ucColorG_Reactive.setValue(m_iLastColorG_Reactive);
                        ucColorB_Reactive.setValue(m_iLastColorB_Reactive);

                    }
                }
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnTextChanged_Reactive] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// On a click, the picked color goes to whichever StarryNight target is checked. Sky fills
        /// its swatch and iBackground; star fills its swatch and iColor.
        /// </summary>
        private void OnMouseLeftButtonDown_StarryNight(object sender, MouseButtonEventArgs e)
        {
            try
            {
                m_bUsingPicker = true;
                ColorElements ce = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB();
                

                if (rbSkyColor_StarryNight.IsChecked == true)
                {
                    // Looks up the element named Rect in the radio button's applied template. If
                    // no Rectangle by that name is found, the as-cast yields null, the Fill
                    // assignment throws, and the catch logs it.
                    Rectangle Rect = rbSkyColor_StarryNight.Template.FindName("Rect", rbSkyColor_StarryNight) as Rectangle;
                    Rect.Fill = new SolidColorBrush(Color.FromRgb(ce.R, ce.G, ce.B));
                    Brush bt = Rect.Fill;

                    // The channels are read back from the brush just created, so they are the same
                    // R, G and B bytes passed to Color.FromRgb.
                    m_settings[lvEffect.SelectedIndex].iBackground[0] = ((Color)bt.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iBackground[1] = ((Color)bt.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iBackground[2] = ((Color)bt.GetValue(SolidColorBrush.ColorProperty)).B;


                }
                else if (rbStarColor_StarryNight.IsChecked == true)
                {
                    Rectangle Rect = rbStarColor_StarryNight.Template.FindName("Rect", rbStarColor_StarryNight) as Rectangle;
                    Rect.Fill = new SolidColorBrush(Color.FromRgb(ce.R, ce.G, ce.B));
                    Brush bt = Rect.Fill;

                    // Star color uses iColor, the same field the Ripple and Reactive handlers
                    // write.
                    m_settings[lvEffect.SelectedIndex].iColor[0] = ((Color)bt.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iColor[1] = ((Color)bt.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iColor[2] = ((Color)bt.GetValue(SolidColorBrush.ColorProperty)).B;
                }


                // The spin controls receive the picked color even when neither target is checked.
                // In that case the settings stay unchanged.
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.B));
                // Cleared only after the swatch and spin-control writes, so text changes raised by
                // setValue return early in the text-changed handlers.
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnMouseLeftButtonDown_StarryNight] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// The drag counterpart of the StarryNight click handler. It returns unless the left button
        /// is pressed.
        /// </summary>
        private void OnPreviewMouseMove_StarryNight(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                m_bUsingPicker = true;
                ColorElements ce = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB();

                if (rbSkyColor_StarryNight.IsChecked == true)
                {
                    // Refills the sky swatch on each move so it follows the drag, and stores the
                    // same color in iBackground.
                    Rectangle Rect = rbSkyColor_StarryNight.Template.FindName("Rect", rbSkyColor_StarryNight) as Rectangle;
                    Rect.Fill = new SolidColorBrush(Color.FromRgb(ce.R, ce.G, ce.B));
                    Brush bt = Rect.Fill;

                    m_settings[lvEffect.SelectedIndex].iBackground[0] = ((Color)bt.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iBackground[1] = ((Color)bt.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iBackground[2] = ((Color)bt.GetValue(SolidColorBrush.ColorProperty)).B;


                }
                else if (rbStarColor_StarryNight.IsChecked == true)
                {
                    // Refills the star swatch and stores its channels in iColor for the selected
                    // effect.
                    Rectangle Rect = rbStarColor_StarryNight.Template.FindName("Rect", rbStarColor_StarryNight) as Rectangle;
                    Rect.Fill = new SolidColorBrush(Color.FromRgb(ce.R, ce.G, ce.B));
                    Brush bt = Rect.Fill;

                    m_settings[lvEffect.SelectedIndex].iColor[0] = ((Color)bt.GetValue(SolidColorBrush.ColorProperty)).R;
                    m_settings[lvEffect.SelectedIndex].iColor[1] = ((Color)bt.GetValue(SolidColorBrush.ColorProperty)).G;
                    m_settings[lvEffect.SelectedIndex].iColor[2] = ((Color)bt.GetValue(SolidColorBrush.ColorProperty)).B;
                }


                
                // Keeps the per-effect R/G/B spin controls showing the picked color during the
                // drag, whichever target is active.
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(ce.B));
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnPreviewMouseMove_StarryNight] Exception: " + ex.Message.ToString());
            }
        }

    }
}
