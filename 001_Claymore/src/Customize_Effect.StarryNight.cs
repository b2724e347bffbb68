/*
 * Handles the editing events of two lighting effects in a shared settings control. Each change is
 * written into m_settings at the index selected in lvEffect, and btnSave is then enabled; the
 * color picker and R/G/B inputs are also per-effect arrays indexed the same way. For StarryNight,
 * radio-button checks choose whether the sky or star color is being edited and load that stored
 * color into the swatch, the picker and the R/G/B inputs; they also set the random and speed
 * fields. Edits to the R/G/B inputs flow back into the swatch and the chosen color. For Quicksand,
 * clicks and drags on the picker convert its HSL position to RGB and store it in the first checked
 * of six color rows. Two shared flags, m_bSwitchSkyAndStar and m_bUsingPicker, make the
 * text-change handler skip its write-back while another handler is filling the inputs, and every
 * handler catches exceptions and only logs them through OutputDebugString.
 */
namespace Claymore
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Management;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;

    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// One handler serves every StarryNight radio button and compares sender against each
        /// button, so independent if blocks each react only to their own button. The "On" buttons
        /// cascade into the matching color buttons; setting a color button's IsChecked there can
        /// raise that button's events, which may re-enter this handler with the color button as
        /// sender.
        /// </summary>
        private void OnCheck_RadioButton_StarryNight(object sender, RoutedEventArgs e)
        {
            try
            {
                // Starts lowered, is raised only in the two color branches and is lowered again at
                // the end, so it is true only while a stored color is being pushed into the R/G/B
                // inputs.
                this.m_bSwitchSkyAndStar = false;
                // Checking Sky On also checks the sky color button, so the editor moves to the sky
                // color; when Sky On is not checked the sky color button is cleared.
                if (sender == this.rbSkyOn_StarryNight)
                {
                    if (this.rbSkyOn_StarryNight.IsChecked == true)
                    {
                        this.rbSkyColor_StarryNight.IsChecked = true;
                    }
                    else
                    {
                        this.rbSkyColor_StarryNight.IsChecked = false;
                    }
                }
                // Same cascade for the star color button.
                if (sender == this.rbStarOn_StarryNight)
                {
                    if (this.rbStarOn_StarryNight.IsChecked == true)
                    {
                        this.rbStarColor_StarryNight.IsChecked = true;
                    }
                    else
                    {
                        this.rbStarColor_StarryNight.IsChecked = false;
                    }
                }
                // Picks which stored color to edit. The flag is raised before the inputs are
                // filled, so if setValue leads into OnTextChanged_StarryNight, that handler leaves
                // the stored color untouched. Without it, the first setValue could pair the new
                // red with the old green and blue and write that mix back before the other two are
                // set.
                if (sender == this.rbSkyColor_StarryNight)
                {
                    this.m_bSwitchSkyAndStar = true;
                    // The swatch is the element named "Rect" inside the button's template. A
                    // stored component outside 0 to 255 makes Convert.ToByte throw, and the catch
                    // then skips the rest of this handler, including enabling btnSave.
                    if (this.rbSkyColor_StarryNight.IsChecked == true)
                    {
                        (this.rbSkyColor_StarryNight.Template.FindName("Rect", this.rbSkyColor_StarryNight) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].iBackground[0]), Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].iBackground[1]), Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].iBackground[2])));
                        // The picker gets the same stored color, then the R, G and B inputs are
                        // set in that order from iBackground indices 0, 1 and 2.
                        this.m_colorPicker[this.lvEffect.SelectedIndex].RGBtoHSL(this.m_settings[this.lvEffect.SelectedIndex].iBackground[0], this.m_settings[this.lvEffect.SelectedIndex].iBackground[1], this.m_settings[this.lvEffect.SelectedIndex].iBackground[2]);
                        this.m_colorR[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].iBackground[0]);
                        this.m_colorG[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].iBackground[1]);
                        this.m_colorB[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].iBackground[2]);
                    }
                }
                else if (sender == this.rbStarColor_StarryNight)
                {
                    // Same loading as the sky branch but from iColor; being an else-if, it is
                    // skipped whenever the sender was the sky color button.
                    this.m_bSwitchSkyAndStar = true;
                    if (this.rbStarColor_StarryNight.IsChecked == true)
                    {
                        (this.rbStarColor_StarryNight.Template.FindName("Rect", this.rbStarColor_StarryNight) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].iColor[0]), Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].iColor[1]), Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].iColor[2])));
                        this.m_colorPicker[this.lvEffect.SelectedIndex].RGBtoHSL(this.m_settings[this.lvEffect.SelectedIndex].iColor[0], this.m_settings[this.lvEffect.SelectedIndex].iColor[1], this.m_settings[this.lvEffect.SelectedIndex].iColor[2]);
                        this.m_colorR[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].iColor[0]);
                        this.m_colorG[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].iColor[1]);
                        this.m_colorB[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].iColor[2]);
                    }
                }
                // bRandom follows the button's current IsChecked, true only when it is exactly
                // true, so a null state counts as false.
                if (sender == this.rbStarRandom_StarryNight)
                {
                    if (this.rbStarRandom_StarryNight.IsChecked == true)
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].bRandom = true;
                    }
                    else
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].bRandom = false;
                    }
                }
                // Speed is stored as 0 for slow, 1 for normal and 2 for fast. Each branch writes
                // only when its button's IsChecked is true, so an event from a button that is not
                // checked leaves iSpeed unchanged.
                if (sender == this.rbSpeed_Slow_StarryNight)
                {
                    if (this.rbSpeed_Slow_StarryNight.IsChecked == true)
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 0;
                    }
                }
                else if (sender == this.rbSpeed_Normal_StarryNight)
                {
                    if (this.rbSpeed_Normal_StarryNight.IsChecked == true)
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 1;
                    }
                }
                else if (sender == this.rbSpeed_Fast_StarryNight)
                {
                    if (this.rbSpeed_Fast_StarryNight.IsChecked == true)
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 2;
                    }
                }
                // Lowered again so that later R/G/B edits by the user reach the write-back in
                // OnTextChanged_StarryNight.
                this.m_bSwitchSkyAndStar = false;
                // Any radio change that completes, the cascades included, marks the settings as
                // having unsaved changes.
                this.btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                // Exceptions are only logged with the handler name as a tag. This covers a null
                // Rect when FindName finds no element of that name, or an index past the end of
                // the per-effect arrays. Any updates made before the throw stay in place.
                Customize_Effect.OutputDebugString("[Claymore][Customize_Effect][OnCheck_RadioButton_StarryNight] Exception: " + exception.Message.ToString());
            }
        }

        private void OnClick_StarryNight(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checks and stores a color typed into the R/G/B inputs. The color is mapped to a picker
        /// point. If the point lies inside the picker's triangle, the color is remembered as the
        /// last good one and written to whichever of the sky or star color buttons is checked.
        /// Otherwise the inputs are reset to the last good color.
        /// </summary>
        private void OnTextChanged_StarryNight(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Returns at once while a Quicksand picker handler is filling the inputs. The
                // picker's color is then neither checked against the triangle nor written to
                // StarryNight fields, and btnSave is left as that handler sets it.
                if (this.m_bUsingPicker)
                {
                    return;
                }
                // While the radio handler is loading a stored color into the inputs, checking and
                // write-back are skipped, but btnSave is still enabled below.
                if (!this.m_bSwitchSkyAndStar)
                {
                    // RGBtoHSL returns the picker point for the three current input values; its X
                    // and Y are tested as coordinates below.
                    System.Windows.Point point = this.m_colorPicker[this.lvEffect.SelectedIndex].RGBtoHSL(this.m_colorR[this.lvEffect.SelectedIndex].getValue(), this.m_colorG[this.lvEffect.SelectedIndex].getValue(), this.m_colorB[this.lvEffect.SelectedIndex].getValue());
                    // The point must lie between two bounds that meet at Y = 0 and widen by
                    // 1/1.732 in X per unit of Y, with Y from 0 to the grid's height. At Y = 0
                    // both bounds round to 47, so only X = 47 passes. At Y = 81.4 they round to 0
                    // and 94, so X from 0 to 94 passes. Only the bounds are rounded, not X, so X =
                    // 46.6 at Y = 0 fails.
                    if ((((point.X >= Math.Round((double) ((81.4 - point.Y) / 1.732), 0)) && (point.X <= Math.Round((double) ((point.Y + 81.404) / 1.732), 0))) && (point.Y >= 0.0)) && (point.Y <= this.m_colorPicker[this.lvEffect.SelectedIndex].TriangleGrid.Height))
                    {
                        // These last accepted values are what the else branch restores when a
                        // later entry falls outside the triangle.
                        this.m_iLastColorR_StarryNight = this.m_colorR[this.lvEffect.SelectedIndex].getValue();
                        this.m_iLastColorG_StarryNight = this.m_colorG[this.lvEffect.SelectedIndex].getValue();
                        this.m_iLastColorB_StarryNight = this.m_colorB[this.lvEffect.SelectedIndex].getValue();
                        // Only the color chosen by the checked button is updated. With neither
                        // button checked, the value is remembered but stored in no setting.
                        if (this.rbSkyColor_StarryNight.IsChecked == true)
                        {
                            (this.rbSkyColor_StarryNight.Template.FindName("Rect", this.rbSkyColor_StarryNight) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(this.m_iLastColorR_StarryNight), Convert.ToByte(this.m_iLastColorG_StarryNight), Convert.ToByte(this.m_iLastColorB_StarryNight)));
                            this.m_settings[this.lvEffect.SelectedIndex].iBackground[0] = this.m_iLastColorR_StarryNight;
                            this.m_settings[this.lvEffect.SelectedIndex].iBackground[1] = this.m_iLastColorG_StarryNight;
                            this.m_settings[this.lvEffect.SelectedIndex].iBackground[2] = this.m_iLastColorB_StarryNight;
                        }
                        else
                        {
                            // Star branch of the same write-back, filling iColor instead of
                            // iBackground.
                            if (this.rbStarColor_StarryNight.IsChecked == true)
                            {
                                (this.rbStarColor_StarryNight.Template.FindName("Rect", this.rbStarColor_StarryNight) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(this.m_iLastColorR_StarryNight), Convert.ToByte(this.m_iLastColorG_StarryNight), Convert.ToByte(this.m_iLastColorB_StarryNight)));
                                this.m_settings[this.lvEffect.SelectedIndex].iColor[0] = this.m_iLastColorR_StarryNight;
                                this.m_settings[this.lvEffect.SelectedIndex].iColor[1] = this.m_iLastColorG_StarryNight;
                                this.m_settings[this.lvEffect.SelectedIndex].iColor[2] = this.m_iLastColorB_StarryNight;
                            }
                        }
                    }
                    else
                    {
                        // Input outside the triangle is undone by writing the last accepted color
                        // back into all three inputs.
                        this.m_colorR[this.lvEffect.SelectedIndex].setValue(this.m_iLastColorR_StarryNight);
                        this.m_colorG[this.lvEffect.SelectedIndex].setValue(this.m_iLastColorG_StarryNight);
                        this.m_colorB[this.lvEffect.SelectedIndex].setValue(this.m_iLastColorB_StarryNight);
                    }
                }
                // Reached on every call not cut short by the picker flag, so even a rejected entry
                // marks the settings as changed.
                this.btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                Customize_Effect.OutputDebugString("[Claymore][Customize_Effect][OnTextChanged_StarryNight] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Applies the color under the Quicksand picker when the left button goes down. HSLtoRGB
        /// gives the picker's current color, which is stored into the first checked of six row
        /// buttons and then shown in the R/G/B inputs.
        /// </summary>
        private void OnMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Raised while the inputs are filled, so OnTextChanged_StarryNight returns at once
                // instead of checking this color against the triangle and writing it into
                // StarryNight fields.
                this.m_bUsingPicker = true;
                // The returned R, G and B are bytes, used directly for the brush and widened with
                // Convert.ToInt32 for the inputs.
                ColorElements elements = this.m_colorPicker[this.lvEffect.SelectedIndex].HSLtoRGB();
                // The else-if chain means only the first checked row, tried from 1 to 6, receives
                // the color. If none is checked, no setting changes, but the inputs are still
                // updated below.
                if (this.rbColorRow1_Quicksand.IsChecked == true)
                {
                    (this.rbColorRow1_Quicksand.Template.FindName("Rect", this.rbColorRow1_Quicksand) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(elements.R, elements.G, elements.B));
                    Brush fill = (this.rbColorRow1_Quicksand.Template.FindName("Rect", this.rbColorRow1_Quicksand) as Rectangle).Fill;
                    // The stored values are read back from the brush just assigned, so they equal
                    // elements.R, G and B; indices 0, 1 and 2 hold red, green and blue.
                    this.m_settings[this.lvEffect.SelectedIndex].iColorRow1[0] = ((Color) fill.GetValue(SolidColorBrush.ColorProperty)).R;
                    this.m_settings[this.lvEffect.SelectedIndex].iColorRow1[1] = ((Color) fill.GetValue(SolidColorBrush.ColorProperty)).G;
                    this.m_settings[this.lvEffect.SelectedIndex].iColorRow1[2] = ((Color) fill.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else
                {
                    if (this.rbColorRow2_Quicksand.IsChecked == true)
                    {
                        (this.rbColorRow2_Quicksand.Template.FindName("Rect", this.rbColorRow2_Quicksand) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(elements.R, elements.G, elements.B));
                        Brush fill2 = (this.rbColorRow2_Quicksand.Template.FindName("Rect", this.rbColorRow2_Quicksand) as Rectangle).Fill;
                        // Row 2 repeats the row 1 steps with its own button and iColorRow2.
                        this.m_settings[this.lvEffect.SelectedIndex].iColorRow2[0] = ((Color) fill2.GetValue(SolidColorBrush.ColorProperty)).R;
                        this.m_settings[this.lvEffect.SelectedIndex].iColorRow2[1] = ((Color) fill2.GetValue(SolidColorBrush.ColorProperty)).G;
                        this.m_settings[this.lvEffect.SelectedIndex].iColorRow2[2] = ((Color) fill2.GetValue(SolidColorBrush.ColorProperty)).B;
                    }
                    else
                    {
                        if (this.rbColorRow3_Quicksand.IsChecked == true)
                        {
                            (this.rbColorRow3_Quicksand.Template.FindName("Rect", this.rbColorRow3_Quicksand) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(elements.R, elements.G, elements.B));
                            Brush fill3 = (this.rbColorRow3_Quicksand.Template.FindName("Rect", this.rbColorRow3_Quicksand) as Rectangle).Fill;
                            this.m_settings[this.lvEffect.SelectedIndex].iColorRow3[0] = ((Color) fill3.GetValue(SolidColorBrush.ColorProperty)).R;
                            this.m_settings[this.lvEffect.SelectedIndex].iColorRow3[1] = ((Color) fill3.GetValue(SolidColorBrush.ColorProperty)).G;
                            this.m_settings[this.lvEffect.SelectedIndex].iColorRow3[2] = ((Color) fill3.GetValue(SolidColorBrush.ColorProperty)).B;
                        }
                        else
                        {
                            if (this.rbColorRow4_Quicksand.IsChecked == true)
                            {
                                (this.rbColorRow4_Quicksand.Template.FindName("Rect", this.rbColorRow4_Quicksand) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(elements.R, elements.G, elements.B));
                                Brush fill4 = (this.rbColorRow4_Quicksand.Template.FindName("Rect", this.rbColorRow4_Quicksand) as Rectangle).Fill;
                                this.m_settings[this.lvEffect.SelectedIndex].iColorRow4[0] = ((Color) fill4.GetValue(SolidColorBrush.ColorProperty)).R;
                                this.m_settings[this.lvEffect.SelectedIndex].iColorRow4[1] = ((Color) fill4.GetValue(SolidColorBrush.ColorProperty)).G;
                                this.m_settings[this.lvEffect.SelectedIndex].iColorRow4[2] = ((Color) fill4.GetValue(SolidColorBrush.ColorProperty)).B;
                            }
                            else
                            {
                                if (this.rbColorRow5_Quicksand.IsChecked == true)
                                {
                                    (this.rbColorRow5_Quicksand.Template.FindName("Rect", this.rbColorRow5_Quicksand) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(elements.R, elements.G, elements.B));
                                    Brush fill5 = (this.rbColorRow5_Quicksand.Template.FindName("Rect", this.rbColorRow5_Quicksand) as Rectangle).Fill;
                                    this.m_settings[this.lvEffect.SelectedIndex].iColorRow5[0] = ((Color) fill5.GetValue(SolidColorBrush.ColorProperty)).R;
                                    this.m_settings[this.lvEffect.SelectedIndex].iColorRow5[1] = ((Color) fill5.GetValue(SolidColorBrush.ColorProperty)).G;
                                    this.m_settings[this.lvEffect.SelectedIndex].iColorRow5[2] = ((Color) fill5.GetValue(SolidColorBrush.ColorProperty)).B;
                                }
                                else
                                {
                                    if (this.rbColorRow6_Quicksand.IsChecked == true)
                                    {
                                        (this.rbColorRow6_Quicksand.Template.FindName("Rect", this.rbColorRow6_Quicksand) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(elements.R, elements.G, elements.B));
                                        Brush fill6 = (this.rbColorRow6_Quicksand.Template.FindName("Rect", this.rbColorRow6_Quicksand) as Rectangle).Fill;
                                        this.m_settings[this.lvEffect.SelectedIndex].iColorRow6[0] = ((Color) fill6.GetValue(SolidColorBrush.ColorProperty)).R;
                                        this.m_settings[this.lvEffect.SelectedIndex].iColorRow6[1] = ((Color) fill6.GetValue(SolidColorBrush.ColorProperty)).G;
                                        this.m_settings[this.lvEffect.SelectedIndex].iColorRow6[2] = ((Color) fill6.GetValue(SolidColorBrush.ColorProperty)).B;
                                    }
                                }
                            }
                        }
                    }
                }
                // Inputs are updated after the row setting, in R, G, B order, while m_bUsingPicker
                // is still raised.
                this.m_colorR[this.lvEffect.SelectedIndex].setValue(Convert.ToInt32(elements.R));
                this.m_colorG[this.lvEffect.SelectedIndex].setValue(Convert.ToInt32(elements.G));
                this.m_colorB[this.lvEffect.SelectedIndex].setValue(Convert.ToInt32(elements.B));
                // Lowered only after all three setValue calls, so none of them is processed by the
                // StarryNight text handler.
                this.m_bUsingPicker = false;
                this.btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                // Errors are logged under this handler's name and otherwise ignored.
                Customize_Effect.OutputDebugString("[Claymore][Customize_Effect][OnMouseLeftButtonDown_Quicksand] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Repeats the mouse-down update on each move while the left button is held, so a drag
        /// across the picker keeps the checked row and the inputs following the picker's color.
        /// </summary>
        private void OnPreviewMouseMove_Quicksand(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Moves without the left button held are ignored, so hovering changes no setting
                // and leaves btnSave as it was.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                // Same guard as on mouse down, keeping the text handler out while the inputs
                // change.
                this.m_bUsingPicker = true;
                ColorElements elements = this.m_colorPicker[this.lvEffect.SelectedIndex].HSLtoRGB();
                // Same first-checked-row selection as on mouse down, with the six rows tried in
                // order.
                if (this.rbColorRow1_Quicksand.IsChecked == true)
                {
                    (this.rbColorRow1_Quicksand.Template.FindName("Rect", this.rbColorRow1_Quicksand) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(elements.R, elements.G, elements.B));
                    Brush fill = (this.rbColorRow1_Quicksand.Template.FindName("Rect", this.rbColorRow1_Quicksand) as Rectangle).Fill;
                    this.m_settings[this.lvEffect.SelectedIndex].iColorRow1[0] = ((Color) fill.GetValue(SolidColorBrush.ColorProperty)).R;
                    this.m_settings[this.lvEffect.SelectedIndex].iColorRow1[1] = ((Color) fill.GetValue(SolidColorBrush.ColorProperty)).G;
                    this.m_settings[this.lvEffect.SelectedIndex].iColorRow1[2] = ((Color) fill.GetValue(SolidColorBrush.ColorProperty)).B;
                }
                else
                {
                    if (this.rbColorRow2_Quicksand.IsChecked == true)
                    {
                        (this.rbColorRow2_Quicksand.Template.FindName("Rect", this.rbColorRow2_Quicksand) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(elements.R, elements.G, elements.B));
                        Brush fill2 = (this.rbColorRow2_Quicksand.Template.FindName("Rect", this.rbColorRow2_Quicksand) as Rectangle).Fill;
                        this.m_settings[this.lvEffect.SelectedIndex].iColorRow2[0] = ((Color) fill2.GetValue(SolidColorBrush.ColorProperty)).R;
                        this.m_settings[this.lvEffect.SelectedIndex].iColorRow2[1] = ((Color) fill2.GetValue(SolidColorBrush.ColorProperty)).G;
                        this.m_settings[this.lvEffect.SelectedIndex].iColorRow2[2] = ((Color) fill2.GetValue(SolidColorBrush.ColorProperty)).B;
                    }
                    else
                    {
                        if (this.rbColorRow3_Quicksand.IsChecked == true)
                        {
                            (this.rbColorRow3_Quicksand.Template.FindName("Rect", this.rbColorRow3_Quicksand) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(elements.R, elements.G, elements.B));
                            Brush fill3 = (this.rbColorRow3_Quicksand.Template.FindName("Rect", this.rbColorRow3_Quicksand) as Rectangle).Fill;
                            this.m_settings[this.lvEffect.SelectedIndex].iColorRow3[0] = ((Color) fill3.GetValue(SolidColorBrush.ColorProperty)).R;
                            this.m_settings[this.lvEffect.SelectedIndex].iColorRow3[1] = ((Color) fill3.GetValue(SolidColorBrush.ColorProperty)).G;
                            this.m_settings[this.lvEffect.SelectedIndex].iColorRow3[2] = ((Color) fill3.GetValue(SolidColorBrush.ColorProperty)).B;
                        }
                        else
                        {
                            if (this.rbColorRow4_Quicksand.IsChecked == true)
                            {
                                (this.rbColorRow4_Quicksand.Template.FindName("Rect", this.rbColorRow4_Quicksand) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(elements.R, elements.G, elements.B));
                                Brush fill4 = (this.rbColorRow4_Quicksand.Template.FindName("Rect", this.rbColorRow4_Quicksand) as Rectangle).Fill;
                                this.m_settings[this.lvEffect.SelectedIndex].iColorRow4[0] = ((Color) fill4.GetValue(SolidColorBrush.ColorProperty)).R;
                                this.m_settings[this.lvEffect.SelectedIndex].iColorRow4[1] = ((Color) fill4.GetValue(SolidColorBrush.ColorProperty)).G;
                                this.m_settings[this.lvEffect.SelectedIndex].iColorRow4[2] = ((Color) fill4.GetValue(SolidColorBrush.ColorProperty)).B;
                            }
                            else
                            {
                                if (this.rbColorRow5_Quicksand.IsChecked == true)
                                {
                                    (this.rbColorRow5_Quicksand.Template.FindName("Rect", this.rbColorRow5_Quicksand) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(elements.R, elements.G, elements.B));
                                    Brush fill5 = (this.rbColorRow5_Quicksand.Template.FindName("Rect", this.rbColorRow5_Quicksand) as Rectangle).Fill;
                                    this.m_settings[this.lvEffect.SelectedIndex].iColorRow5[0] = ((Color) fill5.GetValue(SolidColorBrush.ColorProperty)).R;
                                    this.m_settings[this.lvEffect.SelectedIndex].iColorRow5[1] = ((Color) fill5.GetValue(SolidColorBrush.ColorProperty)).G;
                                    this.m_settings[this.lvEffect.SelectedIndex].iColorRow5[2] = ((Color) fill5.GetValue(SolidColorBrush.ColorProperty)).B;
                                }
                                else
                                {
                                    if (this.rbColorRow6_Quicksand.IsChecked == true)
                                    {
                                        (this.rbColorRow6_Quicksand.Template.FindName("Rect", this.rbColorRow6_Quicksand) as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(elements.R, elements.G, elements.B));
                                        Brush fill6 = (this.rbColorRow6_Quicksand.Template.FindName("Rect", this.rbColorRow6_Quicksand) as Rectangle).Fill;
                                        this.m_settings[this.lvEffect.SelectedIndex].iColorRow6[0] = ((Color) fill6.GetValue(SolidColorBrush.ColorProperty)).R;
                                        this.m_settings[this.lvEffect.SelectedIndex].iColorRow6[1] = ((Color) fill6.GetValue(SolidColorBrush.ColorProperty)).G;
                                        this.m_settings[this.lvEffect.SelectedIndex].iColorRow6[2] = ((Color) fill6.GetValue(SolidColorBrush.ColorProperty)).B;
                                    }
                                }
                            }
                        }
                    }
                }
                // The inputs follow the dragged color in R, G, B order.
                this.m_colorR[this.lvEffect.SelectedIndex].setValue(Convert.ToInt32(elements.R));
                this.m_colorG[this.lvEffect.SelectedIndex].setValue(Convert.ToInt32(elements.G));
                this.m_colorB[this.lvEffect.SelectedIndex].setValue(Convert.ToInt32(elements.B));
                this.m_bUsingPicker = false;
                this.btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                // Errors are logged under this handler's name; a failing move does not stop later
                // moves from running.
                Customize_Effect.OutputDebugString("[Claymore][Customize_Effect][OnPreviewMouseMove_Quicksand] Exception: " + exception.Message.ToString());
            }
        }
    }
}
