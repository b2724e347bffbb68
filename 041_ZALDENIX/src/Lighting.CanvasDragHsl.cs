/*
 * Lets the user drag colour markers along two tracks that run from 0 to 154, and keeps each
 * lighting effect's RGB and HSL inputs in step. A press on a canvas stores the grab offset in
 * targetPoint. Each later move, with the left button held and the mouse captured, turns the cursor
 * X into a new left edge in dColorLenght. That edge is clamped to the track and, when m_bMoveFlag
 * is set, to the neighbouring markers named by iLeftBorder and iRightBorder; the bar is then
 * refreshed and the element moved. The two conversion methods pick the control set for the effect
 * chosen in cbEffect, convert through that effect's colour picker and write the results back into
 * its inputs, while TaskEvent reloads and restarts the custom effect on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MessageBox = System.Windows.MessageBox;
using System.Threading;

namespace ZALDENIX
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// The pool work item does nothing but queue a delegate on this control's dispatcher.
        /// Profile loading, effect start and hiding the spinner therefore all run later on the UI
        /// thread, after the caller has returned, rather than inline.
        /// </summary>
        private void TaskEvent()
        {            
            ThreadPool.QueueUserWorkItem(o =>
            {
                // BeginInvoke is needed because loadingAnimation belongs to the dispatcher thread
                // and cannot be touched from the pool thread. The three steps run in this order in
                // one dispatcher call, so the spinner is hidden only after both calls return; if
                // either throws, it stays visible.
                this.Dispatcher.BeginInvoke((Action)(() =>
               {                   
                   Customize_Effect.getInstance().LoadProfile();
                   MainPage.getInstance().StartCustomEffect();
                   loadingAnimation.Visibility = Visibility.Hidden;
               }));
             });
        }

        /// <summary>
        /// GetPosition is taken relative to e.Source, so targetPoint is the cursor's offset inside
        /// the pressed element, not a canvas position. canvas_MouseMove subtracts it so the element
        /// keeps the same grip point while dragged; pressing 5 units into a marker gives
        /// targetPoint.X = 5. If Source is not an IInputElement, targetPoint keeps the value from
        /// the previous press.
        /// </summary>
        private void canvas_MouseDown(object sender, MouseButtonEventArgs e)
        {            
            IInputElement i_element = e.Source as IInputElement;
            if (i_element != null)
            {
                targetPoint = e.GetPosition(i_element);
            }
        }

        /// <summary>
        /// Both canvases share this handler, and sender decides which marker array and refresh
        /// method apply. Only the element that currently holds mouse capture is moved, and only
        /// while the left button is down; with no capture the move is ignored.
        /// </summary>
        private void canvas_MouseMove(object sender, MouseEventArgs e)
        {            
            if (sender == PatternWaveCanvas)
            {
                UIElement target = Mouse.Captured as UIElement;

                if (e.LeftButton == MouseButtonState.Pressed && target != null)
                {                    
                    // The cursor X is relative to the canvas, so subtracting the grab offset gives
                    // the element's proposed left edge. For example, a cursor at 60 with
                    // targetPoint.X = 5 proposes 55.
                    Point currentPosition = e.GetPosition(PatternWaveCanvas);
                    // dSelectElement keeps the raw cursor X, with no grab offset and no clamping.
                    dSelectElement = currentPosition.X;
                    dColorLenght = currentPosition.X - targetPoint.X;
                    // With m_bMoveFlag set, the marker stays at least 16 right of its left
                    // neighbour and at least 16 left of its right neighbour. A value of -1 in
                    // iLeftBorder or iRightBorder means there is no neighbour on that side, so the
                    // track end (0 or 154) is the bound instead.
                    if (m_bMoveFlag)
                    {
                        if (iLeftBorder > -1)//left
                        {
                            // For example, a left neighbour at 40 and a proposed edge of 50 give
                            // 56, keeping the 16-unit gap.
                            if (currentPosition.X - targetPoint.X < Canvas.GetLeft(rbbtnColorBar[iLeftBorder]) + 16)
                            {
                                dColorLenght = Canvas.GetLeft(rbbtnColorBar[iLeftBorder]) + 16;

                                // This is reached only when the left neighbour sits left of -16;
                                // the edge still never goes below 0.
                                if (dColorLenght < 0.0f)
                                    dColorLenght = 0.0f;
                            }
                        }
                        else
                        {
                            // With no left neighbour, the start of the track at 0 is the lower
                            // bound.
                            if (currentPosition.X - targetPoint.X < 0)
                            {
                                dColorLenght = 0.0f;
                            }
                        }

                        if (iRightBorder > -1)//right
                        {
                            // This test uses the unclamped proposal again, not the value set by
                            // the left check. If both bounds trip, which happens when the
                            // neighbours are under 32 apart, the right bound wins. For example, a
                            // right neighbour at 100 and a proposal of 90 give 84.
                            if (currentPosition.X - targetPoint.X > Canvas.GetLeft(rbbtnColorBar[iRightBorder]) - 16)
                            {
                                dColorLenght = Canvas.GetLeft(rbbtnColorBar[iRightBorder]) - 16;

                                // The result is capped at 154 even when the right neighbour minus
                                // 16 is larger.
                                if (dColorLenght > 154.0f)
                                    dColorLenght = 154.0f;
                            }
                        }
                        else
                        {
                            // With no right neighbour, the end of the track at 154 is the upper
                            // bound.
                            if (currentPosition.X - targetPoint.X > 154)
                            {
                                dColorLenght = 154.0f;
                            }
                        }
                    }
                    else
                    {
                        // Without m_bMoveFlag, only the track ends apply. A proposal of -8 becomes
                        // 0 and one of 170 becomes 154.
                        if (currentPosition.X - targetPoint.X < 0)
                        {
                            dColorLenght = 0.0f;
                        }
                        else if (currentPosition.X - targetPoint.X > 154)
                        {
                            dColorLenght = 154.0f;
                        }
                    }
                    // LineBrushSlider is called after dColorLenght and dSelectElement hold their
                    // final values for this move, and before the captured element is repositioned.
                    LineBrushSlider();
                    // SetLeft moves whichever element holds capture, which need not be one of the
                    // rbbtnColorBar markers.
                    Canvas.SetLeft(target, dColorLenght);
                }
            }
            
            // This branch repeats the same clamping for the ripple track. It shares targetPoint,
            // iLeftBorder, iRightBorder and m_bMoveFlag with the wave branch, so those fields must
            // describe ripple markers when this canvas is the sender.
            if ( sender == PatternRippleCanvas)
            {
                UIElement target = Mouse.Captured as UIElement;

                if (e.LeftButton == MouseButtonState.Pressed && target != null)
                {
                    Point currentPosition = e.GetPosition(PatternRippleCanvas);
                    dSelectElement = currentPosition.X;
                    dColorLenght = currentPosition.X - targetPoint.X;
                    if (m_bMoveFlag)
                    {
                        if (iLeftBorder > -1)//left
                        {
                            // Neighbour positions here come from rbbtnColorBar_Ripple rather than
                            // rbbtnColorBar.
                            if (currentPosition.X - targetPoint.X < Canvas.GetLeft(rbbtnColorBar_Ripple[iLeftBorder]) + 16)
                            {
                                dColorLenght = Canvas.GetLeft(rbbtnColorBar_Ripple[iLeftBorder]) + 16;

                                if (dColorLenght < 0.0f)
                                    dColorLenght = 0.0f;
                            }
                        }
                        else
                        {
                            if (currentPosition.X - targetPoint.X < 0)
                            {
                                dColorLenght = 0.0f;
                            }
                        }

                        if (iRightBorder > -1)//right
                        {
                            if (currentPosition.X - targetPoint.X > Canvas.GetLeft(rbbtnColorBar_Ripple[iRightBorder]) - 16)
                            {
                                dColorLenght = Canvas.GetLeft(rbbtnColorBar_Ripple[iRightBorder]) - 16;

                                if (dColorLenght > 154.0f)
                                    dColorLenght = 154.0f;
                            }
                        }
                        else
                        {
                            if (currentPosition.X - targetPoint.X > 154)
                            {
                                dColorLenght = 154.0f;
                            }
                        }
                    }
                    else
                    {
                        if (currentPosition.X - targetPoint.X < 0)
                        {
                            dColorLenght = 0.0f;
                        }
                        else if (currentPosition.X - targetPoint.X > 154)
                        {
                            dColorLenght = 154.0f;
                        }
                    }
                    // The ripple bar is refreshed with the final clamped edge before the element
                    // moves, in the same order as the wave branch.
                    LineBrushSlider_Ripple();
                    Canvas.SetLeft(target, dColorLenght);
                }
            }
        }

        /// <summary>
        /// Converts an RGB colour to HSL with the picker of the effect selected in cbEffect. It
        /// writes H, S and L to that effect's numeric controls, its saturation and brightness
        /// sliders, its hue text box and its colour wheel. An index that matches no case changes
        /// nothing.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double dH = 0, dS = 0, dL = 0;
                int iH;
                // The selected index is compared with CustomEffect values cast to int, so the
                // combo box order must match that enum.
                switch (cbEffect.SelectedIndex)
                {
                    // BREATH drives the controls suffixed _Static and the sliders slider_S and
                    // slider_B, not controls named after the effect.
                    case (int)CustomEffect.BREATH:
                        ucColorPicker_Static.RGBtoHSL(nR, nG, nB, out dH, out dS, out dL);
                        this.ucColorH_Static.setValue(dH);
                        this.ucColorS_Static.setValue(dS);
                        this.ucColorL_Static.setValue(dL);

                        slider_S.Value = dS;
                        slider_B.Value = dL;

                        // Convert.ToInt32 rounds to nearest with ties to even, so a hue of 120.5
                        // shows as 120 and 121.5 as 122. The wheel gets the same integer, while
                        // the H control keeps the unrounded dH.
                        iH = Convert.ToInt32(dH);
                        this.TbStaticHue.Text = Convert.ToString(iH);
                        ucColorPicker_Static.ColorWheelSlider.Value = iH;
                        break;
                    // Each remaining case repeats the same steps with its own effect's picker,
                    // numeric controls, sliders, hue text and wheel.
                    case (int)CustomEffect.BREATH_MULTI:
                        ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, out dH, out dS, out dL);
                        this.ucColorH_Breathing.setValue(dH);
                        this.ucColorS_Breathing.setValue(dS);
                        this.ucColorL_Breathing.setValue(dL);

                        this.slider_Saturation_Breathing.Value = dS;
                        this.slider_Brighness_Breathing.Value = dL;

                        iH = Convert.ToInt32(dH);
                        this.TbBreathingHue.Text = Convert.ToString(iH);
                        this.ucColorPicker_Breathing.ColorWheelSlider.Value = iH;
                        break;
                    case (int)CustomEffect.WAVE:
                        ucColorPicker_Wave.RGBtoHSL(nR, nG, nB, out dH, out dS, out dL);
                        this.ucColorH_Wave.setValue(dH);
                        this.ucColorS_Wave.setValue(dS);
                        this.ucColorL_Wave.setValue(dL);

                        this.slider_Saturation_Wave.Value = dS;
                        this.slider_Brighness_Wave.Value = dL;

                        iH = Convert.ToInt32(dH);
                        this.TbWaveHue.Text = Convert.ToString(iH);
                        this.ucColorPicker_Wave.ColorWheelSlider.Value = iH;
                        break;
                    case (int)CustomEffect.RIPPLE:
                        ucColorPicker_Ripple.RGBtoHSL(nR, nG, nB, out dH, out dS, out dL);
                        this.ucColorH_Ripple.setValue(dH);
                        this.ucColorS_Ripple.setValue(dS);
                        this.ucColorL_Ripple.setValue(dL);

                        this.slider_Saturation_Ripple.Value = dS;
                        this.slider_Brighness_Ripple.Value = dL;

                        iH = Convert.ToInt32(dH);
                        this.TbRippleHue.Text = Convert.ToString(iH);
                        this.ucColorPicker_Ripple.ColorWheelSlider.Value = iH;
                        break;
                    case (int)CustomEffect.REACTIVE:
                        ucColorPicker_Reactive.RGBtoHSL(nR, nG, nB, out dH, out dS, out dL);
                        this.ucColorH_Reactive.setValue(dH);
                        this.ucColorS_Reactive.setValue(dS);
                        this.ucColorL_Reactive.setValue(dL);

                        this.slider_Saturation_Reactive.Value = dS;
                        this.slider_Brighness_Reactive.Value = dL;

                        iH = Convert.ToInt32(dH);
                        this.TbReactiveHue.Text = Convert.ToString(iH);
                        this.ucColorPicker_Reactive.ColorWheelSlider.Value = iH;
                        break;
                    case (int)CustomEffect.STARRY_NIGHT:
                        ucColorPicker_StarryNight.RGBtoHSL(nR, nG, nB, out dH, out dS, out dL);
                        this.ucColorH_StarryNight.setValue(dH);
                        this.ucColorS_StarryNight.setValue(dS);
                        this.ucColorL_StarryNight.setValue(dL);

                        this.slider_Saturation_StarryNight.Value = dS;
                        this.slider_Brighness_StarryNight.Value = dL;

                        iH = Convert.ToInt32(dH);
                        this.TbStarryNightHue.Text = Convert.ToString(iH);
                        this.ucColorPicker_StarryNight.ColorWheelSlider.Value = iH;
                        break;
                    case (int)CustomEffect.QUICKSAND:
                        ucColorPicker_Quicksand.RGBtoHSL(nR, nG, nB, out dH, out dS, out dL);
                        this.ucColorH_Quicksand.setValue(dH);
                        this.ucColorS_Quicksand.setValue(dS);
                        this.ucColorL_Quicksand.setValue(dL);

                        this.slider_Saturation_Quicksand.Value = dS;
                        this.slider_Brighness_Quicksand.Value = dL;

                        iH = Convert.ToInt32(dH);
                        this.TbQuicksandHue.Text = Convert.ToString(iH);
                        this.ucColorPicker_Quicksand.ColorWheelSlider.Value = iH;
                        break;
                    case (int)CustomEffect.CURRENT:
                        ucColorPicker_Current.RGBtoHSL(nR, nG, nB, out dH, out dS, out dL);
                        this.ucColorH_Current.setValue(dH);
                        this.ucColorS_Current.setValue(dS);
                        this.ucColorL_Current.setValue(dL);

                        this.slider_Saturation_Current.Value = dS;
                        this.slider_Brighness_Current.Value = dL;

                        iH = Convert.ToInt32(dH);
                        this.TbCurrentHue.Text = Convert.ToString(iH);
                        this.ucColorPicker_Current.ColorWheelSlider.Value = iH;
                        break;
                    case (int)CustomEffect.RAINDROP:
                        ucColorPicker_RainDrop.RGBtoHSL(nR, nG, nB, out dH, out dS, out dL);
                        this.ucColorH_RainDrop.setValue(dH);
                        this.ucColorS_RainDrop.setValue(dS);
                        this.ucColorL_RainDrop.setValue(dL);

                        this.slider_Saturation_RainDrop.Value = dS;
                        this.slider_Brighness_RainDrop.Value = dL;

                        iH = Convert.ToInt32(dH);
                        this.TbRainDropHue.Text = Convert.ToString(iH);
                        this.ucColorPicker_RainDrop.ColorWheelSlider.Value = iH;
                        break;
                }
            }
            catch (Exception e)
            {
                // Any exception from a conversion or control update skips the rest of this call's
                // updates. It is only passed to OutputDebugString and not rethrown, so controls
                // set before the failure keep their new values.
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Converts HSL to RGB with the selected effect's picker, fills that effect's R, G and B
        /// controls, and writes H, S and L back into the HSL controls and hue text. Unlike
        /// SetHSLParamsFromRGB, it leaves the sliders and colour wheel unchanged. An index that
        /// matches no case changes nothing.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                int iH;
                switch (cbEffect.SelectedIndex)
                {
                    case (int)CustomEffect.BREATH:
                        ColorElements colorTemp1 = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);
                        // Each ColorElements component goes through Convert.ToInt32 before it
                        // reaches setValue.
                        this.ucColorR_Static.setValue(Convert.ToInt32(colorTemp1.R));
                        this.ucColorG_Static.setValue(Convert.ToInt32(colorTemp1.G));
                        this.ucColorB_Static.setValue(Convert.ToInt32(colorTemp1.B));

                        // H, S and L are written back as given, so the HSL controls match the
                        // values that produced the RGB above.
                        this.ucColorH_Static.setValue(dH);
                        this.ucColorS_Static.setValue(dS);
                        this.ucColorL_Static.setValue(dL);

                        // The hue text is rounded as in SetHSLParamsFromRGB, while the H control
                        // keeps the fractional value.
                        iH = Convert.ToInt32(dH);
                        this.TbStaticHue.Text = Convert.ToString(iH);
                        break;
                    case (int)CustomEffect.BREATH_MULTI:
                        ColorElements colorTemp2 = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Breathing.setValue(Convert.ToInt32(colorTemp2.R));
                        this.ucColorG_Breathing.setValue(Convert.ToInt32(colorTemp2.G));
                        this.ucColorB_Breathing.setValue(Convert.ToInt32(colorTemp2.B));

                        this.ucColorH_Breathing.setValue(dH);
                        this.ucColorS_Breathing.setValue(dS);
                        this.ucColorL_Breathing.setValue(dL);
                        iH = Convert.ToInt32(dH);
                        this.TbBreathingHue.Text = Convert.ToString(iH);
                        break;
                    case (int)CustomEffect.WAVE:
                        ColorElements colorTemp3 = ucColorPicker_Wave.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Wave.setValue(Convert.ToInt32(colorTemp3.R));
                        this.ucColorG_Wave.setValue(Convert.ToInt32(colorTemp3.G));
                        this.ucColorB_Wave.setValue(Convert.ToInt32(colorTemp3.B));

                        this.ucColorH_Wave.setValue(dH);
                        this.ucColorS_Wave.setValue(dS);
                        this.ucColorL_Wave.setValue(dL);
                        iH = Convert.ToInt32(dH);
                        this.TbWaveHue.Text = Convert.ToString(iH);
                        break;
                    case (int)CustomEffect.RIPPLE:
                        ColorElements colorTemp4 = ucColorPicker_Ripple.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Ripple.setValue(Convert.ToInt32(colorTemp4.R));
                        this.ucColorG_Ripple.setValue(Convert.ToInt32(colorTemp4.G));
                        this.ucColorB_Ripple.setValue(Convert.ToInt32(colorTemp4.B));

                        this.ucColorH_Ripple.setValue(dH);
                        this.ucColorS_Ripple.setValue(dS);
                        this.ucColorL_Ripple.setValue(dL);
                        iH = Convert.ToInt32(dH);
                        this.TbRippleHue.Text = Convert.ToString(iH);
                        break;
                    case (int)CustomEffect.REACTIVE:
                        ColorElements colorTemp5 = ucColorPicker_Reactive.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Reactive.setValue(Convert.ToInt32(colorTemp5.R));
                        this.ucColorG_Reactive.setValue(Convert.ToInt32(colorTemp5.G));
                        this.ucColorB_Reactive.setValue(Convert.ToInt32(colorTemp5.B));

                        this.ucColorH_Reactive.setValue(dH);
                        this.ucColorS_Reactive.setValue(dS);
                        this.ucColorL_Reactive.setValue(dL);
                        iH = Convert.ToInt32(dH);
                        this.TbReactiveHue.Text = Convert.ToString(iH);
                        break;
                    case (int)CustomEffect.STARRY_NIGHT:
                        ColorElements colorTemp6 = ucColorPicker_StarryNight.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_StarryNight.setValue(Convert.ToInt32(colorTemp6.R));
                        this.ucColorG_StarryNight.setValue(Convert.ToInt32(colorTemp6.G));
                        this.ucColorB_StarryNight.setValue(Convert.ToInt32(colorTemp6.B));

                        this.ucColorH_StarryNight.setValue(dH);
                        this.ucColorS_StarryNight.setValue(dS);
                        this.ucColorL_StarryNight.setValue(dL);
                        iH = Convert.ToInt32(dH);
                        this.TbStarryNightHue.Text = Convert.ToString(iH);
                        break;
                    case (int)CustomEffect.QUICKSAND:
                        ColorElements colorTemp7 = ucColorPicker_Quicksand.HSLtoRGB(dH, dS, dL);
                        // Only in the QUICKSAND case, bDoNotTriggerTextChange is raised on the red
                        // control before any control is updated. It stays true across every R, G,
                        // B, H, S, L and hue-text update of this case.
                        this.ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        this.ucColorR_Quicksand.setValue(Convert.ToInt32(colorTemp7.R));
                        this.ucColorG_Quicksand.setValue(Convert.ToInt32(colorTemp7.G));
                        this.ucColorB_Quicksand.setValue(Convert.ToInt32(colorTemp7.B));

                        this.ucColorH_Quicksand.setValue(dH);
                        this.ucColorS_Quicksand.setValue(dS);
                        this.ucColorL_Quicksand.setValue(dL);
                        iH = Convert.ToInt32(dH);
                        this.TbQuicksandHue.Text = Convert.ToString(iH);
                        // The flag is cleared after the hue text, the last update of the case.
                        this.ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                        break;
                    case (int)CustomEffect.CURRENT:
                        ColorElements colorTemp8 = ucColorPicker_Current.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Current.setValue(Convert.ToInt32(colorTemp8.R));
                        this.ucColorG_Current.setValue(Convert.ToInt32(colorTemp8.G));
                        this.ucColorB_Current.setValue(Convert.ToInt32(colorTemp8.B));

                        this.ucColorH_Current.setValue(dH);
                        this.ucColorS_Current.setValue(dS);
                        this.ucColorL_Current.setValue(dL);
                        iH = Convert.ToInt32(dH);
                        this.TbCurrentHue.Text = Convert.ToString(iH);
                        break;
                    case (int)CustomEffect.RAINDROP:
                        // RAINDROP follows the same steps with its own picker and controls and no
                        // flag handling.
                        ColorElements colorTemp09 = ucColorPicker_RainDrop.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_RainDrop.setValue(Convert.ToInt32(colorTemp09.R));
                        this.ucColorG_RainDrop.setValue(Convert.ToInt32(colorTemp09.G));
                        this.ucColorB_RainDrop.setValue(Convert.ToInt32(colorTemp09.B));

                        this.ucColorH_RainDrop.setValue(dH);
                        this.ucColorS_RainDrop.setValue(dS);
                        this.ucColorL_RainDrop.setValue(dL);
                        iH = Convert.ToInt32(dH);
                        this.TbRainDropHue.Text = Convert.ToString(iH);
                        break;
                }
            }
            catch (Exception e)
            {
                // Failures here get the same handling as the RGB-to-HSL direction: the exception
                // is logged through OutputDebugString, not rethrown, and earlier updates stay in
                // place.
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + e.Message.ToString());
            }
        }
    }
}
