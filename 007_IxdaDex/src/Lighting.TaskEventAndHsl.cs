/*
 * Backs part of the lighting page with three jobs: loading the saved custom-effect profile,
 * dragging colour-bar thumbs along the wave and ripple canvases, and keeping RGB and HSL controls
 * in step for the effect picked in cbEffect. Dragging relies on fields shared between handlers:
 * canvas_MouseDown stores the grab point in targetPoint, and canvas_MouseMove reads it together
 * with m_bMoveFlag, iLeftBorder and iRightBorder to clamp the new thumb position. The two colour
 * methods convert in opposite directions through the selected effect's colour-picker control and
 * write the result into that effect's R/G/B, H/S/L and hue controls, swallowing any exception.
 */
using System;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;


namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Hands profile loading to the UI dispatcher by way of a thread-pool item; the method
        /// returns at once, before the profile is loaded.
        /// </summary>
        private void TaskEvent()
        {
            // The pool thread only queues a dispatcher call, so LoadProfile, StartCustomEffect and
            // the visibility change all run on the control's UI thread, after the current UI work
            // has finished.
            System.Threading.ThreadPool.QueueUserWorkItem(o =>
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // These run in this order. The loading animation is hidden only after both
                    // calls return; if either throws, the hide line is not reached and the
                    // animation stays visible.
                    Customize_Effect.getInstance().LoadProfile();
                    MainPage.getInstance().StartCustomEffect();
                    loadingAnimation.Visibility = System.Windows.Visibility.Hidden;
                }));

            });
        }

        /// <summary>
        /// Records where the press landed relative to the element that raised the event, such as a
        /// thumb. canvas_MouseMove subtracts this offset, so a dragged thumb keeps the same spot
        /// under the pointer instead of jumping its left edge to the cursor.
        /// </summary>
        private void canvas_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.IInputElement currentElement = e.Source as System.Windows.IInputElement;
            // When the event source is not an IInputElement, targetPoint is left unchanged and the
            // next drag uses the offset from the previous press.
            if (currentElement != null)
            {
                targetPoint = e.GetPosition(currentElement);
            }
        }

        /// <summary>
        /// Moves the thumb that holds mouse capture on either the wave or the ripple canvas,
        /// clamping its Canvas.Left into range before redrawing. Both branches follow the same
        /// rules and differ only in which thumb array supplies neighbour positions and which redraw
        /// method is called.
        /// </summary>
        private void canvas_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sender == PatternWaveCanvas)
            {
                // Nothing moves unless some element currently holds mouse capture and the left
                // button is down, so plain hovering over the canvas does nothing.
                System.Windows.UIElement dragged_device_wave = System.Windows.Input.Mouse.Captured as System.Windows.UIElement;

                if (e.LeftButton == MouseButtonState.Pressed && dragged_device_wave != null)
                {
                    System.Windows.Point curPoint = e.GetPosition(PatternWaveCanvas);

                    // dSelectElement keeps the raw pointer X on the canvas, while dColorLenght
                    // below becomes the thumb's new left edge.
                    dSelectElement = curPoint.X;
                    // Example: a thumb grabbed 5 px from its left edge (targetPoint.X = 5) with
                    // the pointer at canvas X 60 gives a left edge of 55 before clamping.
                    dColorLenght = (curPoint.X - targetPoint.X);

                    // With m_bMoveFlag set, a thumb cannot pass its neighbours, found at indexes
                    // iLeftBorder and iRightBorder; -1 means no neighbour on that side, and the
                    // canvas limits 0 and 130 apply instead.
                    if (m_bMoveFlag == true)
                    {
                        // Keeps at least 16 px from the left neighbour. Example: a neighbour at
                        // Left 40 and a raw position of 30 (below 56) snap to 56. If the neighbour
                        // sits left of -16, the result is raised to 0.
                        if (iLeftBorder > -1)
                        {
                            if ((curPoint.X - targetPoint.X) < (System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar[iLeftBorder]) + 16))
                            {
                                dColorLenght = System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar[iLeftBorder]) + 16;
                                if (dColorLenght < 0) dColorLenght = 0;
                            }
                        }
                        else if ((curPoint.X - targetPoint.X) < 0) dColorLenght = 0;

                        // Keeps at least 16 px from the right neighbour. Example: a neighbour at
                        // Left 100 and a raw position of 90 (above 84) snap to 84, and anything
                        // above 130 is cut to 130. This check runs after the left one, so when
                        // both neighbours constrain the thumb, the right-hand limit wins.
                        if (iRightBorder > -1)
                        {
                            if ((curPoint.X - targetPoint.X) > (System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar[iRightBorder]) - 16))
                            {
                                dColorLenght = System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar[iRightBorder]) - 16;
                                if (dColorLenght > 130) dColorLenght = 130;
                            }
                        }
                        else if ((curPoint.X - targetPoint.X) > 130) dColorLenght = 130;

                    }
                    else
                    {
                        // Without the neighbour rule the thumb is only kept in the 0 to 130 track.
                        // Example: targetPoint.X = 10 and pointer X = 150 give 140, which becomes
                        // 130; pointer X = 4 gives -6, which becomes 0.
                        if ((curPoint.X - targetPoint.X) < 0) dColorLenght = 0;
                        else if ((curPoint.X - targetPoint.X) > 130) dColorLenght = 130;
                    }


                    // Runs before SetLeft, so while it executes the thumb's Canvas.Left still
                    // holds the previous position, whereas dColorLenght and dSelectElement already
                    // hold the new values.
                    LineBrushSlider();

                    // The clamped value is written to whichever element holds capture, not to a
                    // specific entry of rbbtnColorBar.
                    System.Windows.Controls.Canvas.SetLeft(dragged_device_wave, dColorLenght);
                }
            }

            // Same clamping as the wave branch, but neighbour positions come from
            // rbbtnColorBar_Ripple. iLeftBorder, iRightBorder and m_bMoveFlag are the same fields
            // the wave branch uses, so they must describe the ripple thumbs while a ripple drag is
            // active.
            if (sender == PatternRippleCanvas)
            {
                System.Windows.UIElement dragged_device_ripple = System.Windows.Input.Mouse.Captured as System.Windows.UIElement;

                if (e.LeftButton == MouseButtonState.Pressed && dragged_device_ripple != null)
                {
                    System.Windows.Point curPoint = e.GetPosition(PatternRippleCanvas);

                    dSelectElement = curPoint.X;
                    dColorLenght = (curPoint.X - targetPoint.X);

                    if (m_bMoveFlag == true)
                    {
                        if (iLeftBorder > -1)
                        {
                            if ((curPoint.X - targetPoint.X) < (System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar_Ripple[iLeftBorder]) + 16))
                            {
                                dColorLenght = System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar_Ripple[iLeftBorder]) + 16;
                                if (dColorLenght < 0) dColorLenght = 0;
                            }
                        }
                        else if ((curPoint.X - targetPoint.X) < 0) dColorLenght = 0;

                        if (iRightBorder > -1)
                        {
                            if ((curPoint.X - targetPoint.X) > (System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar_Ripple[iRightBorder]) - 16))
                            {
                                dColorLenght = System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar_Ripple[iRightBorder]) - 16;
                                if (dColorLenght > 130) dColorLenght = 130;
                            }
                        }
                        else if ((curPoint.X - targetPoint.X) > 130) dColorLenght = 130;

                    }
                    else
                    {
                        if ((curPoint.X - targetPoint.X) < 0) dColorLenght = 0;
                        else if ((curPoint.X - targetPoint.X) > 130) dColorLenght = 130;
                    }


                    // As on the wave canvas, the redraw happens before the captured thumb is
                    // moved.
                    LineBrushSlider_Ripple();

                    System.Windows.Controls.Canvas.SetLeft(dragged_device_ripple, dColorLenght);
                }
            }
        }

        private void OnCheck_CheckBox(object sender, System.Windows.RoutedEventArgs e)
        {
        }


        /// <summary>
        /// Converts an RGB triple to HSL with the selected effect's colour picker and pushes the
        /// result into that effect's H, S and L boxes, its saturation and brightness sliders, its
        /// hue text and its colour wheel. The R, G and B boxes themselves are not written here.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double dH = 0;
                double dS = 0;
                double dL = 0;

                // Indexes 0, 1 and 3 to 9 each map to one effect's set of controls. Index 2, and
                // any other value such as -1 when nothing is selected, leaves every control
                // unchanged.
                switch (this.cbEffect.SelectedIndex)
                {
                    case 0:
                        // The flag on the R box stays raised while the other controls are written,
                        // which suppresses that box's own text-change handling during the update.
                        // It is cleared only on the normal path; the catch block leaves it as it
                        // was.
                        this.ucColorR_Static.bDoNotTriggerTextChange = true;
                        // dH, dS and dL start at 0 and are filled through the ref parameters, so
                        // if the picker leaves one untouched, 0 is what reaches the controls.
                        this.ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        this.ucColorH_Static.setValue(dH);
                        this.ucColorS_Static.setValue(dS);
                        this.ucColorL_Static.setValue(dL);

                        // The sliders receive the unrounded saturation and lightness, while the
                        // hue text and colour wheel below get a rounded integer.
                        this.slider_S.Value = dS;
                        this.slider_B.Value = dL;

                        // Convert.ToInt32 rounds to the nearest integer, and halves go to the even
                        // neighbour: 120.5 becomes 120 and 121.5 becomes 122.
                        int hue = System.Convert.ToInt32(dH);
                        this.TbStaticHue.Text = System.Convert.ToString(hue);

                        this.ucColorPicker_Static.ColorWheelSlider.Value = hue;
                        // Clearing the flag last lets later user edits in the R box be handled
                        // normally again.
                        this.ucColorR_Static.bDoNotTriggerTextChange = false;

                        break;
                    case 1:
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        this.ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        this.ucColorH_Breathing.setValue(dH);
                        this.ucColorS_Breathing.setValue(dS);
                        this.ucColorL_Breathing.setValue(dL);

                        this.slider_Saturation_Breathing.Value = dS;
                        this.slider_Brighness_Breathing.Value = dL;

                        int hue_breathing = System.Convert.ToInt32(dH);
                        this.TbBreathingHue.Text = System.Convert.ToString(hue_breathing);

                        this.ucColorPicker_Breathing.ColorWheelSlider.Value = hue_breathing;
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;
                    case 2:

                        break;
                    // Each remaining case repeats the static steps for its own effect's controls
                    // in the same order: raise the flag, convert, set H/S/L, set the sliders, set
                    // the hue text, set the wheel, clear the flag.
                    case 3: //wave

                        this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                        this.ucColorPicker_Wave.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        this.ucColorH_Wave.setValue(dH);
                        this.ucColorS_Wave.setValue(dS);
                        this.ucColorL_Wave.setValue(dL);

                        this.slider_Saturation_Wave.Value = dS;
                        this.slider_Brighness_Wave.Value = dL;

                        int hue_wave = System.Convert.ToInt32(dH);
                        this.TbWaveHue.Text = System.Convert.ToString(hue_wave);

                        this.ucColorPicker_Wave.ColorWheelSlider.Value = hue_wave;
                        this.ucColorR_Wave.bDoNotTriggerTextChange = false;
                        break;
                    case 4: //reactive
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        this.ucColorPicker_Reactive.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        this.ucColorH_Reactive.setValue(dH);
                        this.ucColorS_Reactive.setValue(dS);
                        this.ucColorL_Reactive.setValue(dL);

                        this.slider_Saturation_Reactive.Value = dS;
                        this.slider_Brighness_Reactive.Value = dL;

                        int hue_reactive = System.Convert.ToInt32(dH);
                        this.TbReactiveHue.Text = System.Convert.ToString(hue_reactive);

                        this.ucColorPicker_Reactive.ColorWheelSlider.Value = hue_reactive;
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;
                    case 5: //ripple

                        this.ucColorR_Ripple.bDoNotTriggerTextChange = true;
                        this.ucColorPicker_Ripple.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        this.ucColorH_Ripple.setValue(dH);
                        this.ucColorS_Ripple.setValue(dS);
                        this.ucColorL_Ripple.setValue(dL);

                        this.slider_Saturation_Ripple.Value = dS;
                        this.slider_Brighness_Ripple.Value = dL;

                        int hue_ripple = System.Convert.ToInt32(dH);
                        this.TbRippleHue.Text = System.Convert.ToString(hue_ripple);

                        this.ucColorPicker_Ripple.ColorWheelSlider.Value = hue_ripple;
                        this.ucColorR_Ripple.bDoNotTriggerTextChange = false;
                        break;
                    case 6: //starrynight
                        this.ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                        this.ucColorPicker_StarryNight.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        this.ucColorH_StarryNight.setValue(dH);
                        this.ucColorS_StarryNight.setValue(dS);
                        this.ucColorL_StarryNight.setValue(dL);

                        this.slider_Saturation_StarryNight.Value = dS;
                        this.slider_Brighness_StarryNight.Value = dL;

                        int hue_starrynight = System.Convert.ToInt32(dH);
                        this.TbStarryNightHue.Text = System.Convert.ToString(hue_starrynight);

                        this.ucColorPicker_StarryNight.ColorWheelSlider.Value = hue_starrynight;
                        this.ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                        break;
                    case 7://quicksand
                        this.ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        this.ucColorPicker_Quicksand.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        this.ucColorH_Quicksand.setValue(dH);
                        this.ucColorS_Quicksand.setValue(dS);
                        this.ucColorL_Quicksand.setValue(dL);

                        this.slider_Saturation_Quicksand.Value = dS;
                        this.slider_Brighness_Quicksand.Value = dL;

                        int hue_quicksand = System.Convert.ToInt32(dH);
                        this.TbQuicksandHue.Text = System.Convert.ToString(hue_quicksand);

                        this.ucColorPicker_Quicksand.ColorWheelSlider.Value = hue_quicksand;
                        this.ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                        break;
                    case 8: //current
                        this.ucColorR_Current.bDoNotTriggerTextChange = true;
                        this.ucColorPicker_Current.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        this.ucColorH_Current.setValue(dH);
                        this.ucColorS_Current.setValue(dS);
                        this.ucColorL_Current.setValue(dL);

                        this.slider_Saturation_Current.Value = dS;
                        this.slider_Brighness_Current.Value = dL;

                        int hue_current = System.Convert.ToInt32(dH);
                        this.TbCurrentHue.Text = System.Convert.ToString(hue_current);

                        this.ucColorPicker_Current.ColorWheelSlider.Value = hue_current;
                        this.ucColorR_Current.bDoNotTriggerTextChange = false;
                        break;
                    case 9://Raindrop
                        this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                        this.ucColorPicker_RainDrop.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        this.ucColorH_RainDrop.setValue(dH);
                        this.ucColorS_RainDrop.setValue(dS);
                        this.ucColorL_RainDrop.setValue(dL);

                        this.slider_Saturation_RainDrop.Value = dS;
                        this.slider_Brighness_RainDrop.Value = dL;

                        int hue_rainDrop = System.Convert.ToInt32(dH);
                        this.TbRainDropHue.Text = System.Convert.ToString(hue_rainDrop);

                        this.ucColorPicker_RainDrop.ColorWheelSlider.Value = hue_rainDrop;
                        this.ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                        break;
                }

            }
            catch (System.Exception e)
            {
                // Any exception is only passed to OutputDebugString and the method returns
                // normally. Controls set before the failure keep their new values, and the rest
                // keep their old ones.
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// The reverse of SetHSLParamsFromRGB: it computes RGB from the given HSL with the selected
        /// effect's picker, then writes R, G and B and echoes H, S and L back into their boxes.
        /// Unlike the RGB-to-HSL direction, it sets no saturation or brightness slider and no
        /// colour wheel value.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {

                // Shared by all cases; each case assigns it before use.
                int hue;

                // Same index-to-effect mapping as in SetHSLParamsFromRGB; index 2 and unmatched
                // indexes change nothing.
                switch (this.cbEffect.SelectedIndex)
                {
                    case 0:
                        // The conversion runs before the flag is raised, so an exception thrown
                        // here leaves the flag and every control untouched.
                        ColorElements color_Static = this.ucColorPicker_Static.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Static.bDoNotTriggerTextChange = true;
                        // Each channel of the returned ColorElements goes through Convert.ToInt32
                        // before it reaches its box.
                        this.ucColorR_Static.setValue(System.Convert.ToInt32(color_Static.R));
                        this.ucColorG_Static.setValue(System.Convert.ToInt32(color_Static.G));
                        this.ucColorB_Static.setValue(System.Convert.ToInt32(color_Static.B));

                        // H, S and L are written back unrounded, exactly as passed in.
                        this.ucColorH_Static.setValue(dH);
                        this.ucColorS_Static.setValue(dS);
                        this.ucColorL_Static.setValue(dL);

                        // The hue text is rounded to the nearest integer, with halves going to the
                        // even value.
                        hue = System.Convert.ToInt32(dH);
                        this.TbStaticHue.Text = System.Convert.ToString(hue);
                        // Clearing the flag after all boxes are written re-enables the R box's own
                        // text-change handling.
                        this.ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;
                    case 1:
                        ColorElements color_breathing = this.ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        this.ucColorR_Breathing.setValue(System.Convert.ToInt32(color_breathing.R));
                        this.ucColorG_Breathing.setValue(System.Convert.ToInt32(color_breathing.G));
                        this.ucColorB_Breathing.setValue(System.Convert.ToInt32(color_breathing.B));

                        this.ucColorH_Breathing.setValue(dH);
                        this.ucColorS_Breathing.setValue(dS);
                        this.ucColorL_Breathing.setValue(dL);

                        hue = System.Convert.ToInt32(dH);
                        this.TbBreathingHue.Text = System.Convert.ToString(hue);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;
                    case 2:

                        break;
                    // Cases 3 to 9 follow the static case step for step, each using its own
                    // effect's picker and boxes.
                    case 3://wave
                        ColorElements color_wave = this.ucColorPicker_Wave.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                        this.ucColorR_Wave.setValue(System.Convert.ToInt32(color_wave.R));
                        this.ucColorG_Wave.setValue(System.Convert.ToInt32(color_wave.G));
                        this.ucColorB_Wave.setValue(System.Convert.ToInt32(color_wave.B));

                        this.ucColorH_Wave.setValue(dH);
                        this.ucColorS_Wave.setValue(dS);
                        this.ucColorL_Wave.setValue(dL);

                        hue = System.Convert.ToInt32(dH);
                        this.TbWaveHue.Text = System.Convert.ToString(hue);
                        this.ucColorR_Wave.bDoNotTriggerTextChange = false;
                        break;
                    case 4:
                        ColorElements color_reactive = this.ucColorPicker_Reactive.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        this.ucColorR_Reactive.setValue(System.Convert.ToInt32(color_reactive.R));
                        this.ucColorG_Reactive.setValue(System.Convert.ToInt32(color_reactive.G));
                        this.ucColorB_Reactive.setValue(System.Convert.ToInt32(color_reactive.B));

                        this.ucColorH_Reactive.setValue(dH);
                        this.ucColorS_Reactive.setValue(dS);
                        this.ucColorL_Reactive.setValue(dL);

                        hue = System.Convert.ToInt32(dH);
                        this.TbReactiveHue.Text = System.Convert.ToString(hue);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;
                    case 5: //ripple
                        ColorElements color_ripple = this.ucColorPicker_Ripple.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Ripple.bDoNotTriggerTextChange = true;
                        this.ucColorR_Ripple.setValue(System.Convert.ToInt32(color_ripple.R));
                        this.ucColorG_Ripple.setValue(System.Convert.ToInt32(color_ripple.G));
                        this.ucColorB_Ripple.setValue(System.Convert.ToInt32(color_ripple.B));

                        this.ucColorH_Ripple.setValue(dH);
                        this.ucColorS_Ripple.setValue(dS);
                        this.ucColorL_Ripple.setValue(dL);

                        hue = System.Convert.ToInt32(dH);
                        this.TbRippleHue.Text = System.Convert.ToString(hue);
                        this.ucColorR_Ripple.bDoNotTriggerTextChange = false;
                        break;
                    case 6: //starrynight
                        ColorElements color_starrynight = this.ucColorPicker_StarryNight.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                        this.ucColorR_StarryNight.setValue(System.Convert.ToInt32(color_starrynight.R));
                        this.ucColorG_StarryNight.setValue(System.Convert.ToInt32(color_starrynight.G));
                        this.ucColorB_StarryNight.setValue(System.Convert.ToInt32(color_starrynight.B));

                        this.ucColorH_StarryNight.setValue(dH);
                        this.ucColorS_StarryNight.setValue(dS);
                        this.ucColorL_StarryNight.setValue(dL);

                        hue = System.Convert.ToInt32(dH);
                        this.TbStarryNightHue.Text = System.Convert.ToString(hue);
                        this.ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                        break;
                    case 7: //quicksand
                        ColorElements color_quicksand = this.ucColorPicker_Quicksand.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        this.ucColorR_Quicksand.setValue(System.Convert.ToInt32(color_quicksand.R));
                        this.ucColorG_Quicksand.setValue(System.Convert.ToInt32(color_quicksand.G));
                        this.ucColorB_Quicksand.setValue(System.Convert.ToInt32(color_quicksand.B));

                        this.ucColorH_Quicksand.setValue(dH);
                        this.ucColorS_Quicksand.setValue(dS);
                        this.ucColorL_Quicksand.setValue(dL);

                        hue = System.Convert.ToInt32(dH);
                        this.TbQuicksandHue.Text = System.Convert.ToString(hue);
                        this.ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                        break;
                    case 8://current

                        ColorElements color_current = this.ucColorPicker_Current.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Current.bDoNotTriggerTextChange = true;
                        this.ucColorR_Current.setValue(System.Convert.ToInt32(color_current.R));
                        this.ucColorG_Current.setValue(System.Convert.ToInt32(color_current.G));
                        this.ucColorB_Current.setValue(System.Convert.ToInt32(color_current.B));

                        this.ucColorH_Current.setValue(dH);
                        this.ucColorS_Current.setValue(dS);
                        this.ucColorL_Current.setValue(dL);

                        hue = System.Convert.ToInt32(dH);
                        this.TbCurrentHue.Text = System.Convert.ToString(hue);
                        this.ucColorR_Current.bDoNotTriggerTextChange = false;
                        break;
                    case 9://raindrop

                        ColorElements color_rainDrop = this.ucColorPicker_RainDrop.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                        this.ucColorR_RainDrop.setValue(System.Convert.ToInt32(color_rainDrop.R));
                        this.ucColorG_RainDrop.setValue(System.Convert.ToInt32(color_rainDrop.G));
                        this.ucColorB_RainDrop.setValue(System.Convert.ToInt32(color_rainDrop.B));

                        this.ucColorH_RainDrop.setValue(dH);
                        this.ucColorS_RainDrop.setValue(dS);
                        this.ucColorL_RainDrop.setValue(dL);

                        hue = System.Convert.ToInt32(dH);
                        this.TbRainDropHue.Text = System.Convert.ToString(hue);
                        this.ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                        break;
                }

            }
            catch (System.Exception e)
            {
                // As in the other direction, the exception is only logged. A failure after the
                // flag was raised leaves it set and that effect's boxes partly updated.
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + e.Message.ToString());
            }
        }
    }
}
